/*
 * Lists religion master records in a DevExpress grid and handles delete, permanent delete and
 * restore for them. Each load localizes the captions, registers the RestoreAlert startup script
 * and reads the session user. It then applies group rights for menu 229, which show or hide
 * buttons and grid columns. Bulk buttons act on the selected IDs held in hdnSelectRow, and row
 * link buttons carry a single ID in CommandName. Every successful change ends in a message and a
 * redirect back to this list. While rows are created, IsDeleted flags are translated and the IDs
 * of deleted rows are gathered into hdnDeletedData.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Globalization;
using System.Threading;

public partial class Masters_TA_UI_Master_ReligionList : Base.BasePage
{
    ResourceManager rm;
    CultureInfo ci;
    int intEmployeeID;
    string strSource_Language;

    ReligionMaster objReligion = new ReligionMaster();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    cls_Common objCommon = new cls_Common();

    /// <summary>
    /// Holds the rights lookup; its first row supplies the addPrv, deletePrv, modifyPrv and viewPrv
    /// flags.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    string gstrUserGroupName = string.Empty;
    string strScript = string.Empty;
    LeaveEventData objLeave = new LeaveEventData();

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        gvReligion.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        if (!IsPostBack)
        {
            // The menu is set up only on the first request, not on postbacks.
            objCommon.menu("EmployeeMaster", "229");
        }
        strSource_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strSource_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        string RestoreMessage = "";
        // LoadStrings reads rm, so it has to follow the ResourceManager and culture setup.
        LoadStrings(ci);
        //Restore Alert Message
        RestoreMessage += "<script language='javascript'>";
        // RestoreAlert receives five localized messages in a fixed order, and this script is
        // registered on every request.
        RestoreMessage += "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "','" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','"
            + rm.GetString("Alert_Selectdatatorestore", ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
        RestoreMessage += "</script>";
        Page.RegisterStartupScript("RestoreAlert", RestoreMessage);
        intEmployeeID = Convert.ToInt32(Session["EmpAutoID"].ToString());
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // UserRights runs before the group check below. That check can only hide the restore and
        // permanent-delete buttons further, never reveal them.
        UserRights();
        if (gstrUserGroupName != "SuperAdmin")
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }

        btn_add.Focus();
    }
    private void LoadStrings(CultureInfo ci)
    {
        lbl_LeaveType.Text = rm.GetString("Master_Religion", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        lblDataView.Text = rm.GetString("lblDataView", ci);
        // Column indexes 2 and 3 must match the grid's markup order.
        this.gvReligion.Columns[2].Caption = rm.GetString("EmployeeMaster_Religion", ci);
        this.gvReligion.Columns[3].Caption = rm.GetString("Caption_ReligionName", ci);

    }
    #region User Defined Function
    /// <summary>
    /// Looks up rights for menu 229 and the session's user group. A flag counts only when it is
    /// non-null and equals 1. With no rights row at all, the user is redirected to the landing
    /// page. The deletePrv flag controls the permanent-delete button and columns 0 and 6, modifyPrv
    /// controls column 5 and viewPrv controls column 4. Both deletePrv branches hide btn_Delete and
    /// btn_Restore.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(229, Convert.ToInt32(Session["userGroup_Id"]), "");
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
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = true;
                gvReligion.Columns[0].Visible = true;
                gvReligion.Columns[6].Visible = true;
                btn_Restore.Visible = false;
            }
            else
            {
                btn_Delete.Visible = false;
                gvReligion.Columns[0].Visible = false;
                gvReligion.Columns[6].Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                gvReligion.Columns[5].Visible = true;
            }
            else
            {
                gvReligion.Columns[5].Visible = false;
            }

            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                gvReligion.Columns[4].Visible = true;
            }
            else
            {
                gvReligion.Columns[4].Visible = false;
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }


    private string CheckDelete()
    {
        string result = string.Empty;
        return result;
    }
    #endregion
    #region Button Events
    protected void btn_add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_ReligionAdd.aspx");
    }
    /// <summary>
    /// hdnSelectRow is passed whole to the data layer; restore splits the same value by commas, so
    /// it holds a comma-separated ID list.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {

        if (hdnSelectRow.Value != String.Empty && hdnSelectRow.Value != null)
        {
            objReligion.Delete_ReligionTypes(hdnSelectRow.Value, intEmployeeID);
            MessageWithRedirect(rm.GetString("Alert_Religiondeletedsuccessfully", ci), "TA_UI_Master_ReligionList.aspx");
        }
        else
        {
            // With nothing selected, the user only gets the DeletionRecordAlert message.
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }

    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != String.Empty && hdnSelectRow.Value != null)
        {
            // Every ID is checked before anything is restored. The first ID with a positive
            // CheckRestoreReligionType count aborts the whole batch, rebinds the grid and clears
            // the selection, so nothing is restored. IDs go through Convert.ToInt16, so a value
            // outside -32768..32767 throws.
            string[] id = objLeave.commaStringToArray(hdnSelectRow.Value);
            for (int i = 0; i < id.Length; i++)
            {
                int row = objReligion.CheckRestoreReligionType(Convert.ToInt16(id[i]));
                if (row > 0)
                {
                    Message(rm.GetString("Message_Cannot_Restore", ci));
                    this.gvReligion.DataBind();
                    hdnSelectRow.Value = "";
                    return;
                }
            }
            // Once every ID has passed, all of them are restored in one call using the original
            // comma string.
            objReligion.RestoreReligionTypes(hdnSelectRow.Value, intEmployeeID);
            MessageWithRedirect(rm.GetString("Alert_Religionrestoredsuccessfully", ci), "TA_UI_Master_ReligionList.aspx");
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != String.Empty && hdnSelectRow.Value != null)
        {
            // Unlike the per-row delete, this path runs no reference check before deleting.
            objReligion.PermanentDeletereligionTypes(hdnSelectRow.Value, intEmployeeID);
            MessageWithRedirect(rm.GetString("Alert_Religiondeletedsuccessfully", ci), "TA_UI_Master_ReligionList.aspx");
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        // Back goes to the generic masters hub.
        Response.Redirect("TA_UI_Masters_Generic_List.aspx");
    }
    #endregion

    #region GridView EVents
    /// <summary>
    /// Runs for each grid row, but only data rows are handled. It rebuilds rm and ci from the
    /// session each time before translating the IsDeleted text.
    /// </summary>
    protected void gvReligion_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {

        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            strSource_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(strSource_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            Label lblIsDeleted = (Label)gvReligion.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");
            HtmlInputCheckBox chkSelect = (HtmlInputCheckBox)gvReligion.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");
            LinkButton LnkbtnDelete = ((LinkButton)gvReligion.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete"));
            // The row's delete link follows the checkbox's enabled state. Disabling it also clears
            // OnClientClick, so no client-side handler runs.
            if (chkSelect != null)
            {
                if (chkSelect.Disabled != true)
                {
                    LnkbtnDelete.Enabled = true;
                }
                else
                {
                    LnkbtnDelete.Enabled = false;
                    LnkbtnDelete.OnClientClick = null;
                }
            }
            if (lblIsDeleted != null)
            {
                // "True" is localized and the row's ID is added to hdnDeletedData at most once.
                // The comma wrapping stops partial matches: with "3,12" and ID 2, ",3,12," does
                // not contain ",2,", so the value becomes "3,12,2".
                if (lblIsDeleted.Text == "True")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_True", ci);
                    if (hdnDeletedData.Value == string.Empty)
                    {
                        hdnDeletedData.Value = e.GetValue("ID").ToString();
                    }
                    else if (!("," + hdnDeletedData.Value + ",").Contains("," + e.GetValue("ID").ToString() + ","))
                    {
                        hdnDeletedData.Value = hdnDeletedData.Value + "," + e.GetValue("ID").ToString();
                    }
                }
                else if (lblIsDeleted.Text == "False")
                    lblIsDeleted.Text = rm.GetString("Grid_False", ci);
            }
        }
    }
    /// <summary>
    /// CommandName carries the religion ID, which is forwarded to the edit page as Id.
    /// </summary>
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        LinkButton lnk = sender as LinkButton;
        int religionID = Convert.ToInt32(lnk.CommandName);
        Response.Redirect("TA_UI_Master_ReligionEdit.aspx?Id=" + religionID);
    }

    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        LinkButton lnk = sender as LinkButton;
        int ReligionID = Convert.ToInt32(lnk.CommandName);
        // A positive reference count blocks deletion with a message. A count of 0 permanently
        // deletes this single ID. Any negative count does nothing.
        int dependencyCounts = objReligion.CheckReligionReferance(ReligionID);
        if (dependencyCounts > 0)
        {
            Message(rm.GetString("Alert_Cannot_Delete_this_Record_It_is_Already_mapped", ci));
            return;
        }
        else if (dependencyCounts == 0)
        {
            objReligion.PermanentDeletereligionTypes(Convert.ToString(ReligionID), intEmployeeID);
            MessageWithRedirect(rm.GetString("Alert_Religiondeletedsuccessfully", ci), "TA_UI_Master_ReligionList.aspx");
        }
    }
    #endregion
}
