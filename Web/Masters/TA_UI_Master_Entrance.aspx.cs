/*
 * Lists entrance records in a DevExpress grid and lets a user add, edit, soft-delete, restore or
 * permanently delete them. Page_Load runs on every request: it loads the session language into a
 * ResourceManager, sets localized captions and registers the restore-alert script. It then applies
 * rights from UserRights, after which any group other than SuperAdmin loses the restore and
 * permanent-delete buttons. Bulk actions read the comma-separated ids held in hdnSelectRow, while
 * the per-row edit and delete links carry the id in CommandName. Every successful change names
 * this page as the redirect target, so the grid is reloaded.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Practices.EnterpriseLibrary.Validation.Hosting.Web;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Drawing.Imaging;
using System.Threading;
using DevExpress.Web;

using AjaxControlToolkit;
using Securitys;
using DataAccessLayer;

using DataAccessLayer.DataAccessLayerTableAdapters;
using DevExpress.Xpo;
using Base;

public partial class Masters_TA_UI_Master_Entrance : BasePage
{
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Data access for entrances; every delete, restore and dependency check on this page goes
    /// through this one instance.
    /// </summary>
    EntranceEventData objEntrance = new EntranceEventData();
    /// <summary>
    /// Used here only for its commaStringToArray helper, which splits the hdnSelectRow id list.
    /// </summary>
    LeaveEventData objLeave = new LeaveEventData();
    DataSet ds_Checkuser = new DataSet();
    cls_Common objcommon = new cls_Common();
    string strScript = string.Empty;
    string gstrUserGroupName = string.Empty;

    /// <summary>
    /// Set in Page_Load and rebuilt in the row handler; every localized text on the page is read
    /// through rm with culture ci.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    string source_Language;
    /// <summary>
    /// Session EmpAutoID of the current user, passed to deleteEntrances as the acting employee;
    /// Convert.ToInt32 turns a missing session value into 0.
    /// </summary>
    int EmployeeID;

    #region  Page_Load
    protected override void Page_Load(Object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        grv_Entrance.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        //if user is using page for firsttime
        if (!Page.IsPostBack)
        {
            // The page-access check and menu setup happen only on the first request, not on
            // postbacks.
            CheckPages(15);
            objcommon.menu("Device", "15");
        }

        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"]);
        // The resource set's base name is the session language string, loaded from the
        // App_GlobalResources assembly; the culture comes from the current thread.
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        LoadStrings(ci);

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        string restoreAlert = "";
        restoreAlert += "<script language='javascript'>";
        // Passes five localized messages, in this fixed order, to the client-side RestoreAlert
        // function, so the order must match its parameters.
        restoreAlert += "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "','" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','" + rm.GetString("Alert_Selectdatatorestore", ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
        restoreAlert += "</script>";
        // Registered under a single key, so the script is emitted once per page.
        Page.RegisterStartupScript("RestoreAlert", restoreAlert);
        // UserRights must run before the group check below: it may show btn_PermanentDelete, and
        // the check then hides it again for any group other than SuperAdmin.
        UserRights();
        if (Session["UserGroupName"] != null)
        {
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        }
        if (gstrUserGroupName != "SuperAdmin")
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }

        //FOCUS THE CURSOR TO INSERT BUTTON
        btn_add.Focus();

    }
    #endregion


    #region btn_add_Click
    protected void btn_add_Click(object sender, EventArgs e)
    {

        Response.Redirect("TA_UI_Master_EntranceAdd.aspx");
    }

    #endregion
    #region btn_Delete_Click
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            // Soft-deletes every selected id in one call, without the dependency check that the
            // row delete link performs.
            objEntrance.deleteEntrances("TemporaryDelete", hdnSelectRow.Value, EmployeeID);
            MessageWithRedirect(rm.GetString("Alert_Entrancedeletedsuccessfully", ci), "TA_UI_Master_Entrance.aspx");
        }
        else { strScript = ""; strScript += "<script language='javascript'>"; strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')"; strScript += "</script>"; Page.RegisterStartupScript("DelAlert1", strScript); }
    }
    #endregion

    #region btn_Restore_Click
    protected void btn_Restore_Click(object sender, EventArgs e)
    {

        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            string[] commaStringToArray;
            commaStringToArray = objLeave.commaStringToArray(hdnSelectRow.Value);

            // Every selected id is checked before any is restored; one id with dependent data,
            // e.g. "3,7" where 7 returns 1, aborts the whole batch, clears the selection and
            // restores nothing.
            for (int i = 0; i <= commaStringToArray.Length - 1; i++)
            {
                int cnt = objEntrance.CheckRestoreEntrance(Convert.ToInt32(commaStringToArray[i]));
                if (cnt > 0)
                {
                    Message(rm.GetString("Message_Cannot_Restore", ci));
                    hdnSelectRow.Value = "";
                    return;
                }
            }
            // Reached only when all ids passed the check; the whole list is then restored in one
            // call.
            objEntrance.deleteEntrances("Restore", hdnSelectRow.Value, EmployeeID);
            MessageWithRedirect(rm.GetString("Alert_Entrancerestoredsuccessfully", ci), "TA_UI_Master_Entrance.aspx");
        }
        else
        { strScript = ""; strScript += "<script language='javascript'>"; strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')"; strScript += "</script>"; Page.RegisterStartupScript("DelAlert1", strScript); return; }

    }
    #endregion

    #region btn_PermanentDelete_Click
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            // Permanently deletes all selected ids in one call, with no dependency check here.
            objEntrance.deleteEntrances("PermanentDelete", hdnSelectRow.Value, EmployeeID);
            MessageWithRedirect(rm.GetString("Alert_Entrancedeletedsuccessfully", ci), "TA_UI_Master_Entrance.aspx");
        }
        else { strScript = ""; strScript += "<script language='javascript'>"; strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')"; strScript += "</script>"; Page.RegisterStartupScript("DelAlert1", strScript); }
    }
    #endregion


    #region CheckDelete
    private string CheckDelete()
    {
        string extrasw = string.Empty;
        return extrasw;
    }
    #endregion

    /// <summary>
    /// Columns 2 and 3 receive the name and description captions, so these indices must follow the
    /// grid's column order.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_EntranceMaster.Text = rm.GetString("Masters_Entrance_EntranceMaster", ci);
        // The leading non-breaking spaces pad the caption text.
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = rm.GetString("btn_Delete", ci);
        btn_Restore.Text = rm.GetString("btn_Restore", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        grv_Entrance.Columns[2].Caption = rm.GetString("EntranceMaster_Entrance_Name", ci);
        grv_Entrance.Columns[3].Caption = rm.GetString("EntranceMaster_Entrance_Desc", ci);
        lblDataview.Text = rm.GetString("lblDataView", ci);
    }

    private void UserRights()
    {
        // Reads rights for page 15 and the session user group; only the first row is used, and a
        // null or non-1 flag counts as no right.
        ds_Checkuser = objCheckUser.checkRights(15, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_add.Visible = true;
            }
            else
            {
                btn_add.Visible = false;
            }

            // Both branches hide btn_Delete and btn_Restore; the delete right controls only
            // btn_PermanentDelete and grid columns 0 and 6.
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = false;
                grv_Entrance.Columns[0].Visible = true;
                grv_Entrance.Columns[6].Visible = true;

            }
            else
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
                grv_Entrance.Columns[0].Visible = false;
                grv_Entrance.Columns[6].Visible = false;

            }
            // The modify right shows column 5, and the view right below shows column 4.
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                grv_Entrance.Columns[5].Visible = true;
            }
            else
            {
                grv_Entrance.Columns[5].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                grv_Entrance.Columns[4].Visible = true;
            }
            else
            {
                grv_Entrance.Columns[4].Visible = false;
            }
        }
        else
        {
            // No rights row means no access; Response.Redirect ends the request here.
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    protected void grv_Entrance_HtmlRowCreated(Object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            // Rebuilds the resource manager the same way Page_Load does, because this handler
            // fires for every data row while the grid binds.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            Label DelStatus = (Label)grv_Entrance.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");
            HtmlInputCheckBox chkSelect = (HtmlInputCheckBox)grv_Entrance.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");
            LinkButton BtnDelete = (LinkButton)grv_Entrance.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete");
            // A row whose select checkbox is disabled also gets its delete link disabled and its
            // client-side confirm removed; the template must contain btnDelete whenever it
            // contains chkSelect.
            if (chkSelect != null)
            {
                if (chkSelect.Disabled == false)
                {
                    BtnDelete.Enabled = true;
                }
                else
                {
                    BtnDelete.Enabled = false;
                    BtnDelete.OnClientClick = null;
                }
            }
            if (DelStatus != null)
            {
                // lblIsDeleted holds the raw flag text, which is translated for display; deleted
                // rows also add their Entrance_Id to hdnDeletedData.
                if (DelStatus.Text == "True")
                {
                    DelStatus.Text = rm.GetString("Grid_True", ci);
                    if (hdnDeletedData.Value == string.Empty)
                    {
                        hdnDeletedData.Value = Convert.ToString(e.GetValue("Entrance_Id"));
                    }
                    else if (!("," + hdnDeletedData.Value + ",").Contains("," + Convert.ToString(e.GetValue("Entrance_Id")) + ","))
                    {
                        // The Contains test wraps both sides in commas so ids match whole: with
                        // "12,5", id 1 tests ",1," against ",12,5," and is appended, while id 5 is
                        // skipped as a duplicate.
                        hdnDeletedData.Value = hdnDeletedData.Value + "," + Convert.ToString(e.GetValue("Entrance_Id"));
                    }
                }
                else if (DelStatus.Text == "False")
                {
                    DelStatus.Text = rm.GetString("Grid_False", ci);
                }

            }

        }

    }

    #region EditLinkButton_Click
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {

        LinkButton thisLink = sender as LinkButton;
        // CommandName carries the entrance id; a non-numeric value throws here.
        int iEntranceId = System.Convert.ToInt32(thisLink.CommandName);
        Response.Redirect("TA_UI_Master_EntranceModify.aspx?Entrance_Id=" + iEntranceId);


    }
    #endregion


    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        LinkButton linkButton = sender as LinkButton;
        int iID = System.Convert.ToInt32(linkButton.CommandName);
        int count;
        // A count above 0 means the entrance is still referenced, so the message is shown and
        // nothing is deleted.
        count = objEntrance.CheckEntrance_Delete(iID);
        if (count > 0)
        {
            Message(rm.GetString("Masters_Entrance_Cannot_Delete", ci));
            return;
        }
        // The single id goes through the same comma-list call that the bulk actions use.
        objEntrance.deleteEntrances("PermanentDelete", Convert.ToString(iID), EmployeeID);
        MessageWithRedirect(rm.GetString("Alert_Entrancedeletedsuccessfully", ci), "TA_UI_Master_Entrance.aspx");
    }
}
