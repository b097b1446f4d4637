/*
 * Lists leave types in a DevExpress grid and handles adding, editing, soft and permanent deletion
 * and restoring them. Page_Load rebuilds the resource manager and culture, registers the restore
 * alert script, localizes the captions and applies the rights returned by checkRights for screen
 * 195 by hiding buttons and grid columns. The action handlers read the selected IDs from
 * hdnSelectRow, ask LeaveEventData whether those leave types are still in use, and then either
 * show a message and rebind or perform the change and redirect back to this list. As each data row
 * is created, the grid translates its deleted flag, gathers deleted IDs into hdnDeletedData and
 * records the CountFactor leave type in session. Page_Load runs before any click handler, so rm,
 * ci and EmployeeID are already set when the handlers use them.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BusinessAccessLayer;
using System.Data;
using DataAccessLayer;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Globalization;
using DevExpress.Web;

public partial class Master_TA_UI_MasterLeaveTypeList : Base.BasePage
{
    /// <summary>
    /// Does every in-use check and every change for leave types, and is created fresh on each
    /// request.
    /// </summary>
    LeaveEventData objLeave = new LeaveEventData();
    cls_Common objCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Filled by UserRights; only the first row of the first table is read.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Compared with "SuperAdmin" to decide whether restore and permanent delete stay available.
    /// </summary>
    string gstrUserGroupName = string.Empty;
    /// <summary>
    /// Shared by the handlers to build alert scripts; Page_Load declares a local of the same name
    /// and does not use this one.
    /// </summary>
    string strScript = string.Empty;
    protected override void Page_Load(object sender, EventArgs e)
    {
        // Reset to "0" on every request before the grid rows are created, so after binding it
        // holds the ID of the last row whose CountFactor is true, or "0" if no row has it.
        Session["CountFactor_LeaveTypeId"] = "0";
        base.Page_Load(sender, e);
        GridView1.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Resources are read under the base name stored as the active language, and LoadStrings,
        // the handlers and the row event all depend on this being set first.
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        string strScript;
        strScript = "";


        strScript += "<script language='javascript'>";
        // Hands five localized messages to the client function RestoreAlert so the browser can
        // show them without another round trip.
        strScript += "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "','" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','" + rm.GetString("Alert_Selectdatatorestore", ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
        strScript += "</script>";
        Page.RegisterStartupScript("RestoreAlert", strScript);

        LoadStrings(ci);
        // A missing session value becomes an empty string, which Convert.ToInt32 rejects with a
        // FormatException.
        EmployeeID = Convert.ToInt32(Convert.ToString(Session["EmpAutoID"]));
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // Rights are applied on postbacks too, and the group check below runs afterwards, so it
        // can only hide the two buttons, never show them again.
        UserRights();

        if (gstrUserGroupName != "SuperAdmin")
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }
        btn_add.Focus();
        if (!IsPostBack)
        {

            // The menu is set up only on the first request and not on postbacks.
            objCommon.menu("LeaveMasters", "195");

        }
    }

    protected void btn_add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterLeaveTypeAdd.aspx");
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterLeaveMain.aspx");
    }

    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        // With nothing selected, no data call is made and only the DeletionRecordAlert message is
        // shown.
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            objLeave.Delete_LeaveTypes(hdnSelectRow.Value, EmployeeID);
            base.MessageWithRedirect(rm.GetString("Alert_LeaveTypedeletedsuccessfully", ci), "TA_UI_MasterLeaveTypeList.aspx");
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            // All three bulk handlers use the key "DelAlert1", but only one of them runs per
            // postback, so the keys never clash.
            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }

    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            // Every ID is checked before anything is restored, so one blocked ID cancels the whole
            // batch. For example, with "4,7,9" selected and 7 in use, none of the three is
            // restored.
            string[] strRestoreAvailability = objLeave.commaStringToArray(hdnSelectRow.Value);

            for (int k = 0; k < strRestoreAvailability.Length; k++)
            {
                int Count = objLeave.CheckRestoreLeaveType(Convert.ToInt32(strRestoreAvailability[k]));
                if (Count > 0)
                {
                    base.Message(rm.GetString("Message_Cannot_Restore", ci));
                    // The grid is rebound and the selection cleared so the page does not keep the
                    // rejected selection checked.
                    GridView1.DataBind();
                    hdnSelectRow.Value = "";
                    return;
                }
            }

            objLeave.RestoreLeaveTypes(hdnSelectRow.Value, EmployeeID);
            base.MessageWithRedirect(rm.GetString("Alert_LeaveTyperestoredsuccessfully", ci), "TA_UI_MasterLeaveTypeList.aspx");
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
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            // Unlike restore, the whole selection string is checked in one call, and any count
            // above zero blocks every ID in it.
            int CheckCount = objLeave.CheckPermanentDeleteLeaveTypes(hdnSelectRow.Value);

            if (CheckCount > 0)
            {
                base.Message(rm.GetString("Message_Cannot_Delete", ci));
                GridView1.DataBind();
                hdnSelectRow.Value = "";
                return;
            }

            objLeave.PermanentDeleteLeaveTypes(hdnSelectRow.Value, EmployeeID);
            base.MessageWithRedirect(rm.GetString("Alert_LeaveTypedeletedsuccessfully", ci), "TA_UI_MasterLeaveTypeList.aspx");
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

    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        LinkButton lnk = sender as LinkButton;
        // The row's leave type ID comes from the link's CommandName and is used in the redirect
        // query string.
        int LeaveId = Convert.ToInt32(lnk.CommandName);
        int Count = objLeave.CheckLeaveType(LeaveId);
        int LeaveApp_Count = objLeave.CheckLeaveType_LeaveApp(LeaveId);
        // The change is refused if either check finds a use, whether by the first check or by
        // leave applications.
        if (Count > 0 || LeaveApp_Count > 0)
        {
            base.Message(rm.GetString("Master_Leave_Type_Cannot_Modify", ci));
            return;
        }
        Response.Redirect("TA_UI_MasterLeaveTypeModify.aspx?LeaveId=" + LeaveId);
    }

    /// <summary>
    /// Removes one row through the permanent delete call and skips the soft delete step; it is
    /// guarded by the same two in-use checks as editing.
    /// </summary>
    protected void btn_delete_Click(object sender, EventArgs e)
    {
        LinkButton lnk = sender as LinkButton;
        int LeaveId = Convert.ToInt32(lnk.CommandName);
        int Count = objLeave.CheckLeaveType(LeaveId);
        int LeaveApp_Count = objLeave.CheckLeaveType_LeaveApp(LeaveId);
        if (Count > 0 || LeaveApp_Count > 0)
        {
            base.Message(rm.GetString("Alert_Cannot_Delete_this_Record_It_is_Already_mapped", ci));
            return;
        }
        objLeave.PermanentDeleteLeaveTypes(Convert.ToString(LeaveId), EmployeeID);
        base.MessageWithRedirect(rm.GetString("Alert_LeaveTypedeletedsuccessfully", ci), "TA_UI_MasterLeaveTypeList.aspx");
    }

    #region Function Defination

    private void LoadStrings(CultureInfo ci)
    {
        lbl_LeaveType.Text = rm.GetString("lbl_leavetype", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);

        // Columns are addressed by position, so reordering the grid's columns in markup would put
        // these captions on the wrong columns.
        GridView1.Columns[2].Caption = rm.GetString("lbl_leavetype", ci);
        GridView1.Columns[3].Caption = rm.GetString("LeaveType_LeaveDesc", ci);
        lblDataView.Text = rm.GetString("lblDataView", ci);
    }

    /// <summary>
    /// A DBNull or any value other than 1 counts as a denied right. Columns 0 and 6 follow the
    /// delete right, 5 follows modify and 4 follows view. If no rights row exists, the user is
    /// redirected to MasterLandingPage.aspx.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(195, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            //New  
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_add.Visible = true; //New  
            }
            else
            {
                btn_add.Visible = false; //New  
            }          
            //Delete  
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = true;
                GridView1.Columns[0].Visible = true;
                GridView1.Columns[6].Visible = true;
                // Restore is hidden in both branches, and the later SuperAdmin check cannot make
                // it visible again.
                btn_Restore.Visible = false;
            }
            else
            {
                btn_Delete.Visible = false;
                GridView1.Columns[0].Visible = false;
                GridView1.Columns[6].Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
            }
            
            //Modify  
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                GridView1.Columns[5].Visible = true; //Modify  
            }
            else
            {
                GridView1.Columns[5].Visible = false; //Modify  
            }
            //View  
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                GridView1.Columns[4].Visible = true; //View  
            }
            else
            {
                GridView1.Columns[4].Visible = false; //View  
            }          
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    #endregion

    protected void GridView1_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        base.Page_Load(sender, e);
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            // The resource manager is rebuilt here because row events can fire during binding, and
            // this handler must not rely on state left by earlier steps.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            Label lblIsDeleted = (Label)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");
            HtmlInputCheckBox chkSmart = (HtmlInputCheckBox)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");
            LinkButton btnIModify = (LinkButton)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete");
            // A disabled selection checkbox also disables the row's delete link and removes its
            // client-side click script, so the row can be neither selected nor deleted.
            if (chkSmart != null)
            {
                if (!chkSmart.Disabled)
                {
                    btnIModify.Enabled = true;
                }
                else
                {
                    btnIModify.Enabled = false;
                    btnIModify.OnClientClick = null;
                }
            }
            if (lblIsDeleted != null)
            {
                // The label holds the raw boolean text bound from data, and this replaces it with
                // the localized wording.
                if (lblIsDeleted.Text == "True")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_True", ci);
                    if (hdnDeletedData.Value == string.Empty)
                    {
                        hdnDeletedData.Value = Convert.ToString(e.GetValue("LeaveType_Id"));
                    }
                    else
                    {
                        // Wrapping both sides in commas matches whole IDs only. With "3,12" stored
                        // and ID 2 arriving, ",3,12," does not contain ",2,", so the value becomes
                        // "3,12,2". A plain substring test would have matched the 2 inside 12.
                        if (!("," + hdnDeletedData.Value + ",").Contains("," + Convert.ToString(e.GetValue("LeaveType_Id")) + ","))
                        {
                            hdnDeletedData.Value = hdnDeletedData.Value + "," + Convert.ToString(e.GetValue("LeaveType_Id"));
                        }
                    }
                }
                else if (lblIsDeleted.Text == "False")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_False", ci);
                }

                // This is evaluated only for rows that have the lblIsDeleted label.
                if (Convert.ToBoolean(e.GetValue("CountFactor")))
                {
                    Session["CountFactor_LeaveTypeId"] = Convert.ToString(e.GetValue("LeaveType_Id"));
                }
            }
        }
    }
    private System.Resources.ResourceManager rm;
    private System.Globalization.CultureInfo ci;
    /// <summary>
    /// Sent with every delete and restore call as the acting employee.
    /// </summary>
    private int EmployeeID;
    private string source_Language;
    protected System.Web.UI.WebControls.Label lbl_LeaveType;
    protected System.Web.UI.WebControls.SiteMapPath site;
    protected System.Web.UI.WebControls.Label lblDataView;
    // Mono's System.Web has no HtmlIframe; its parser makes an HtmlGenericControl of the tag.
    protected System.Web.UI.HtmlControls.HtmlGenericControl iframePopup;
    /// <summary>
    /// Holds the selected leave type IDs as one comma-separated string, which restore splits with
    /// commaStringToArray.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField hdnSelectRow;
    protected System.Web.UI.WebControls.HiddenField hdnGetAllid;
    protected DevExpress.Web.ASPxGridView GridView1;
    protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
    protected System.Web.UI.WebControls.LinkButton btn_add;
    protected System.Web.UI.WebControls.Button btn_Delete;
    protected System.Web.UI.WebControls.LinkButton btn_Restore;
    /// <summary>
    /// Builds up, without duplicates, the IDs of the deleted rows seen while the grid rows are
    /// created.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField hdnDeletedData;
    protected System.Web.UI.WebControls.LinkButton btn_PermanentDelete;
    protected System.Web.UI.WebControls.LinkButton btn_Cancel;
}
