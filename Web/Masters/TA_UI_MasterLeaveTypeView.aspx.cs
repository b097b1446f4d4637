/*
 * Shows one leave type read-only and offers modify, soft delete, restore and permanent delete for
 * it. Page_Load reads the employee id, language and user group from session and the leave type id
 * from the "LeaveId" query string. It then applies rights, hides the SuperAdmin-only controls for
 * other groups, and on the first request fills the labels through LoadLeaveType. Each action
 * handler repeats checks on LeaveEventData before it acts, and refuses with a localized message
 * when a check returns a positive count. The ResourceManager built from the session language
 * supplies every caption, message and the page's text direction.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.Resources;

public class Master_TA_UI_MasterLeaveTypeView : Base.BasePage
{
    protected HtmlLink stylebootstrap;
    protected HtmlLink stylefontawesome;
    protected HtmlLink styleAdminLTE;
    protected HtmlLink stylecustom;
    protected HtmlLink stylefonts;
    protected Label Label1;
    protected HtmlHead Head1;
    protected Label lbl_Header;
    protected Button btn_Modify;
    protected Button btn_Delete;
    protected Button btn_Restore;
    protected Button btn_PermanentDelete;
    protected Button btn_Cancel;
    protected Label lbl_Leave;
    protected Label lbl_LeaveType;
    protected Label lbl_Des;
    protected Label lbl_LeaveDescription;
    protected Label lblCountFactor;
    protected Label lblCountFactorData;
    protected HtmlGenericControl trCountFactor;
    protected Label lbl_Status;
    protected Label lbl_RecordStatus;
    protected Label lblEmpCategory;
    protected Label lbl_EmpCategory;
    protected Label lblEmpType;
    protected Label lbl_EmpType;
    protected Label lblGender;
    protected Label lbl_Gender;
    protected Label lblReligion;
    protected Label lbl_Religion;
    protected Label lblProrata;
    protected Label lblProrataValue;
    protected Label lblDocProof;
    protected Label lblDocProofValue;
    protected HtmlForm form1;
    // Mono's System.Web has no HtmlElement; its parser makes an HtmlGenericControl of the <html> tag.
    protected HtmlGenericControl htmlLeaveType;

    /// <summary>
    /// Data access for leave types; every lookup and change on this page goes through it, keyed by
    /// gintLeaveTypeId.
    /// </summary>
    LeaveEventData objLeavetype = new LeaveEventData();

    cls_Common objCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    DataSet ds_Leave = new DataSet();
    /// <summary>
    /// rm and ci are set in Page_Load before any other method reads them; loadcss later replaces rm
    /// with a manager built from the same session language.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Parsed from the query string on every request, postbacks included, so the click handlers act
    /// on the id the page was opened with.
    /// </summary>
    int gintLeaveTypeId;
    string gstrUserGroupName = string.Empty;
    int EmployeeID;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string sSessionLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // If "EmpAutoID" is missing from session, ToString on null throws NullReferenceException
        // before anything is shown.
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"].ToString());
        // The session value is used as the resource base name, so "Resources.Resource_AR" selects
        // the same set that loadcss checks to choose right-to-left stylesheets.
        rm = new ResourceManager(sSessionLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        // LoadStrings must come after rm is created, since it reads every caption from it.
        LoadStrings(ci);
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // UserRights may call Response.Redirect, which ends the request before the query string
        // below is parsed.
        UserRights();
        loadcss();
        // A missing "LeaveId" parameter makes ToString throw, and a non-numeric one makes
        // Convert.ToInt32 throw FormatException.
        gintLeaveTypeId = Convert.ToInt32(Request.QueryString["LeaveId"].ToString());

        int intRes;
        // A positive result disables all four action buttons on top of the visibility UserRights
        // chose; they stay visible but cannot be clicked.
        intRes = objLeavetype.CheckLeaveType(gintLeaveTypeId);
        if (intRes > 0)
        {
            btn_Modify.Enabled = false;
            btn_Delete.Enabled = false;
            btn_PermanentDelete.Enabled = false;
            btn_Restore.Enabled = false;
        }
        // Outside the "SuperAdmin" group the deleted status and the restore and permanent delete
        // buttons are hidden, whatever deletePrv allowed in UserRights.
        if (gstrUserGroupName != "SuperAdmin")
        {
            lbl_Status.Visible = false;
            lbl_RecordStatus.Visible = false;
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }
        // Data labels and confirm prompts are set only on the first request; later postbacks rely
        // on the values already on the controls.
        if (!IsPostBack)
        {
            LoadLeaveType(gintLeaveTypeId);
            // Each confirm returns false when the user cancels, which stops the postback so the
            // click handler never runs.
            btn_Delete.OnClientClick = "return confirm('" + rm.GetString("Alert_ConfirmDelete",ci) + "')";
            btn_Restore.OnClientClick = "return confirm('" + rm.GetString("Alert_Areyousuretorestore",ci) + "')";
            btn_PermanentDelete.OnClientClick = "return confirm('" + rm.GetString("Alert_AreyouwantDeleteRecordPermanently",ci)+ "')";
            // Uses the same page number 195 that UserRights checks rights against.
            objCommon.menu("LeaveMasters", "195");
        }
        trCountFactor.Attributes.Add("style", "display:''");
        btn_Modify.Focus();
    }

    private void LoadLeaveType(Int32 LeaveTypeid)
    {
        // The user group name is passed with the id; when the first table is empty nothing below
        // runs, and lbl_LeaveType keeps the caption LoadStrings gave it.
        ds_Leave = objLeavetype.SelectLeaveTypeDetailsById(LeaveTypeid,gstrUserGroupName);

        if (ds_Leave.Tables[0].Rows.Count > 0)
        {
            lbl_LeaveType.Text = ds_Leave.Tables[0].Rows[0]["LeaveType"].ToString();
            lbl_LeaveDescription.Text = ds_Leave.Tables[0].Rows[0]["LeaveDescription"].ToString();
            lbl_RecordStatus.Text = ds_Leave.Tables[0].Rows[0]["IsDeleted"].ToString();

            // An empty category shows "All"; a DBNull column also turns into an empty string
            // through ToString, so database nulls display as "All" too.
            if (ds_Leave.Tables[0].Rows[0]["EmployeeCategory"].ToString() != string.Empty && ds_Leave.Tables[0].Rows[0]["EmployeeCategory"].ToString() != null)
            {
                lbl_EmpCategory.Text = ds_Leave.Tables[0].Rows[0]["EmployeeCategory"].ToString();
            }
            else if (ds_Leave.Tables[0].Rows[0]["EmployeeCategory"].ToString() == string.Empty || ds_Leave.Tables[0].Rows[0]["EmployeeCategory"].ToString() == null)
            {
                lbl_EmpCategory.Text = "All";
            }

            if (ds_Leave.Tables[0].Rows[0]["EmployeeType"].ToString() != string.Empty && ds_Leave.Tables[0].Rows[0]["EmployeeType"].ToString() != null)
            {
                lbl_EmpType.Text = ds_Leave.Tables[0].Rows[0]["EmployeeType"].ToString();
            }
            else if (ds_Leave.Tables[0].Rows[0]["EmployeeType"].ToString() == string.Empty || ds_Leave.Tables[0].Rows[0]["EmployeeType"].ToString() == null)
            {
                lbl_EmpType.Text = "All";
            }
            // Gender has no "All" fallback; Convert.ToString turns DBNull into an empty label.
            lbl_Gender.Text = Convert.ToString(ds_Leave.Tables[0].Rows[0]["Gender"]);
            if (ds_Leave.Tables[0].Rows[0]["Religion"].ToString() != string.Empty && ds_Leave.Tables[0].Rows[0]["Religion"].ToString() != null)
            {
                lbl_Religion.Text = ds_Leave.Tables[0].Rows[0]["Religion"].ToString();
            }
            else if (ds_Leave.Tables[0].Rows[0]["Religion"].ToString() == null || ds_Leave.Tables[0].Rows[0]["Religion"].ToString() == string.Empty)
            {
                lbl_Religion.Text = "All";
            }
            // Bit columns are compared by their string form "True"; any other value, DBNull
            // included, shows the localized No.
            if (ds_Leave.Tables[0].Rows[0]["CountFactor"].ToString() == "True")
            {
                lblCountFactorData.Text = rm.GetString("ShiftSetting_Yes", ci);
            }
            else
            {
                lblCountFactorData.Text = rm.GetString("ShiftSetting_No", ci);
            }
            // The raw IsDeleted text picks the button to hide: a deleted record loses Delete, an
            // active one loses Restore. The localized comparisons also accept text that has
            // already been translated.
            if (lbl_RecordStatus.Text == "True" || lbl_RecordStatus.Text == rm.GetString("Grid_True", ci))
            {
                btn_Delete.Visible = false;
            }
            else if (lbl_RecordStatus.Text == "False" || lbl_RecordStatus.Text == rm.GetString("Grid_False", ci))
            {
                btn_Restore.Visible = false;
            }
            // Only after the button choice is the raw "True"/"False" replaced by its localized
            // display text.
            if (lbl_RecordStatus.Text == "True")
            {
                lbl_RecordStatus.Text = rm.GetString("Grid_True", ci);
            }
            else if (lbl_RecordStatus.Text == "False")
            {
                lbl_RecordStatus.Text = rm.GetString("Grid_False", ci);
            }
            if (Convert.ToString(ds_Leave.Tables[0].Rows[0]["IsProrataRequired"]) == "True")
            {
                lblProrataValue.Text = rm.GetString("ShiftSetting_Yes", ci); 
            }
            else
            {
                lblProrataValue.Text = rm.GetString("ShiftSetting_No", ci); 
            }
            if (Convert.ToString(ds_Leave.Tables[0].Rows[0]["IsDocProofRequired"]) == "True")
            {
                lblDocProofValue.Text = rm.GetString("ShiftSetting_Yes", ci); 
            }
            else
            {
                lblDocProofValue.Text = rm.GetString("ShiftSetting_No", ci); 
            }

        }
    }

    private void LoadStrings(CultureInfo ci)
    {

        // Runs on every request before LoadLeaveType, so data labels start with captions and are
        // overwritten only when a row is found.
        lbl_Header.Text = rm.GetString("lbl_leavetype", ci);

        lbl_Leave.Text = rm.GetString("lbl_leavetype", ci);
        lbl_Des.Text = rm.GetString("LeaveType_LeaveDesc", ci);
        lbl_Status.Text = rm.GetString("DeleteStatus", ci);
        lblCountFactor.Text = rm.GetString("lblCountFactor", ci);


        btn_Modify.Text = rm.GetString("btn_Modify", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_PermanentDelete", ci);

        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        lblReligion.Text = rm.GetString("EmployeeMaster_Religion", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lbl_LeaveType.Text = rm.GetString("lbl_leavetype", ci);
    }

    private void UserRights()
    {
        // Rights are read for page 195 and the session group; with no row the user is sent to the
        // landing page, and a null or non-1 viewPrv sends them back to the list.
        ds_Checkuser = objCheckUser.checkRights(195, Convert.ToInt32(Session["userGroup_Id"]), "");

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                Response.Redirect("TA_UI_MasterLeaveTypeList.aspx");
            }

            // A DBNull privilege counts as not granted; only the value 1 shows the button.
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                btn_Modify.Visible = true;
            }
            else
            {
                btn_Modify.Visible = false;
            }
            // deletePrv controls all three deletion buttons together; Page_Load and LoadLeaveType
            // may hide or disable some of them again afterwards.
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = true;
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    private void loadcss()
    {
        string sSessionLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Builds a new manager from the session language and uses a local culture that hides the
        // ci field.
        rm = new ResourceManager(sSessionLanguage, Assembly.Load("App_GlobalResources"));
        CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        // The "Direction" resource becomes the dir attribute of the html element, so text
        // direction follows the active resource set.
        htmlLeaveType.Attributes.Add("dir", rm.GetString("Direction", ci));

        // Only the exact base name "Resources.Resource_AR" switches to the right-to-left
        // stylesheet variants; fonts.css is the same in both branches.
        if (sSessionLanguage.Equals("Resources.Resource_AR"))
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";
        }

    }
    protected void btn_Modify_Click(object sender, EventArgs e)
    {
        int intRes, intValue;
        // Page_Load may already have disabled the button, but the click rechecks CheckLeaveType
        // and CheckLeaveType_LeaveApp; a positive result from either shows a message and stays on
        // the page.
        intRes = objLeavetype.CheckLeaveType(gintLeaveTypeId);
        intValue = objLeavetype.CheckLeaveType_LeaveApp(gintLeaveTypeId);
        if (intRes > 0 || intValue > 0)
        {
            Message(rm.GetString("Master_Leave_Type_Cannot_Modify", ci));
            return;
        }
        // The id goes to the modify page in the same "LeaveId" parameter this page reads.
        Response.Redirect("TA_UI_MasterLeaveTypeModify.aspx?LeaveId=" + gintLeaveTypeId);
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterLeaveTypeList.aspx");
    }
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        int intRes, intValue;
        intRes = objLeavetype.CheckLeaveType(gintLeaveTypeId);
        intValue = objLeavetype.CheckLeaveType_LeaveApp(gintLeaveTypeId);
        if (intRes > 0 || intValue > 0)
        {
            Message(rm.GetString("Alert_Cannot_Delete_this_Record_It_is_Already_mapped", ci));
            return;
        }
        // The id is passed as a string together with the session employee id.
        objLeavetype.Delete_LeaveTypes(Convert.ToString(gintLeaveTypeId), EmployeeID);

        MessageWithRedirect(rm.GetString("Alert_LeaveTypedeletedsuccessfully", ci), "TA_UI_MasterLeaveTypeList.aspx");
    }
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        string strLeaveType = lbl_LeaveType.Text.Trim().Replace("'", "''");

        int intRes;
        // Restore uses its own check, CheckRestoreLeaveType, instead of the two checks that guard
        // modify and delete.
        intRes = objLeavetype.CheckRestoreLeaveType(gintLeaveTypeId);

        if (intRes > 0)
        {
            Message(rm.GetString("Message_Cannot_Restore", ci));
            return;
        }

        objLeavetype.RestoreLeaveTypes(Convert.ToString(gintLeaveTypeId), EmployeeID);

        MessageWithRedirect(rm.GetString("Alert_LeaveTyperestoredsuccessfully", ci), "TA_UI_MasterLeaveTypeList.aspx");

    }
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        int intValue, intRes;
        // The same two checks as soft delete guard the permanent delete, with a different refusal
        // message.
        intRes = objLeavetype.CheckLeaveType(gintLeaveTypeId);
        intValue = objLeavetype.CheckLeaveType_LeaveApp(gintLeaveTypeId);
        if (intRes > 0 || intValue > 0)
        {
            Message(rm.GetString("Message_Cannot_Delete", ci));
            return;
        }

        objLeavetype.PermanentDeleteLeaveTypes(Convert.ToString(gintLeaveTypeId), EmployeeID);

        MessageWithRedirect(rm.GetString("Alert_LeaveTypedeletedsuccessfully", ci), "TA_UI_MasterLeaveTypeList.aspx");

    }
}
