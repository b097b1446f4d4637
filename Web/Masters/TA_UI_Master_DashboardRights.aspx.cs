/*
 * Sets which dashboard items a user group may view and how its dashboard is displayed, for the
 * group whose id comes in the gId query string. Every request runs the base page load and then
 * builds the resource manager and culture that all text lookups use. Only the first request sets
 * the captions, registers the client alert texts, and fills the three check box lists, the three
 * display checkboxes and the group name label. Saving first checks that a display option is
 * chosen, then writes every item of the three lists back one call at a time and returns the
 * browser to the group list.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Web.Security;
using System.Web.UI.WebControls.WebParts;

using BusinessAccessLayer.Masters;
using BusinessAccessLayer.General;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Reflection;

using Utility;
using System.Text;
using DataAccessLayer.General;


using System.Data.SqlClient;
using System.Web.Profile;
using ASP;

public partial class Masters_TA_UI_Master_DashboardRights : Base.BasePage
{
    cls_Common objCommon = new cls_Common();
    DataSet ds = new DataSet();
    /// <summary>
    /// A single data-access object is used both to read the rights on first load and to write each
    /// item on save.
    /// </summary>
    userRightsEventData objUserRight = new userRightsEventData();
    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)base.Context.Profile; }
    }
    protected new global_asax ApplicationInstance
    {
        get { return (global_asax)base.Context.ApplicationInstance; }
    }
    /// <summary>
    /// rm and ci are rebuilt in every Page_Load before the postback check, so the click handlers,
    /// which run after Page_Load, can read localized strings.
    /// </summary>
    ResourceManager rm;
    int employeeId;
    CultureInfo ci;
    
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The session's active language is used directly as the resource base name, so each
        // language maps to its own resource set in App_GlobalResources.
        string language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(language, Assembly.Load("App_GlobalResources"));
        // The culture comes from the current thread rather than from the session language; the
        // language itself is chosen through the resource set.
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        if (!Page.IsPostBack)
        {
            objCommon.menu("Previlege", "21");
            LoadStrings(ci);
            string strAlert = "";
            strAlert += "<script language='javascript'>";
            strAlert += "SetAlertMessages('" + rm.GetString("Alert_Are_you_sure_to_Save", ci) + "','" + rm.GetString("Alert_Selectanyonedisplayoption", ci) + "');";
            strAlert += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strAlert);
            // Binding only on the first load matters. On a postback the lists keep their items and
            // ticks through view state, and rebinding here would overwrite the user's choices
            // before btn_save_Click reads them.
            BindBoardDetails();
        }
    }

    /// <summary>
    /// Once any table exists, this method expects five result tables. Tables 0, 1 and 2 hold the
    /// attendance, approval and exception items, each with DataId, BoardChildName and ViewPrev.
    /// Table 3 has one row of display flags, and table 4 holds the group name.
    /// </summary>
    private void BindBoardDetails()
    {
        DataSet dsDashboard = new DataSet();
        // Convert.ToInt32 turns a missing gId into 0 and throws on non-numeric text.
        dsDashboard = objUserRight.SelectDashboardRights(Convert.ToInt32(Request.QueryString["gId"]));
        int AttendanceDataCounter = 0, ApprovalDataCounter = 0, ExceptionDataCounter = 0; 
        if (dsDashboard.Tables.Count > 0)
        {
            //FILL AttendanceData BOARD
            if (dsDashboard.Tables[0].Rows.Count > 0)
            {
                chklstAttendance.DataSource = dsDashboard.Tables[0];
                chklstAttendance.DataValueField = "DataId";
                chklstAttendance.DataTextField = "BoardChildName";
                chklstAttendance.DataBind();

                // Known English names from the database are swapped for localized captions, and
                // any other name keeps its database text. Item values stay DataId, so saving is
                // not affected by the translation.
                foreach (ListItem li in chklstAttendance.Items)
                {
                    if (li.Text == "Present")
                        li.Text = rm.GetString("AttendanceCode_Present", ci);
                    else if (li.Text == "Absent")
                        li.Text = rm.GetString("Dash_Absent", ci);
                    else if (li.Text == "Leave Taken")
                        li.Text = rm.GetString("BonusLeaveAllocation_LeaveTaken", ci);
                    else if (li.Text == "OnDuty")
                        li.Text = rm.GetString("Dash_OnDuty", ci);
                    else if (li.Text == "Punctuality")
                        li.Text = rm.GetString("Dash_Punctuality", ci);
                    else if (li.Text == "Attendance Summary")
                        li.Text = rm.GetString("Dashboard_AttSum", ci);
                    else if (li.Text == "Approved Leave")
                        li.Text = rm.GetString("Dash_ApprovedLeave", ci);
                    else if (li.Text == "Approved Onduty")
                        li.Text = rm.GetString("Dash_ApprovedOnDuty", ci);
                }
                // A row whose ViewPrev reads "1" ticks its item and is counted. Any other value
                // leaves the item unticked, including the empty string that Convert.ToString gives
                // for DBNull.
                for (int i = 0; i < dsDashboard.Tables[0].Rows.Count; i++)
                {
                    ListItem Li = chklstAttendance.Items.FindByValue(Convert.ToString(dsDashboard.Tables[0].Rows[i]["DataId"]));
                    if (Li != null && Convert.ToString(dsDashboard.Tables[0].Rows[i]["ViewPrev"]) == "1")
                    {
                        Li.Selected = true;
                        AttendanceDataCounter++;
                    }
                }
                // The All box is ticked only when every item is selected: 8 items with 8 ticked
                // checks it, while 8 with 7 ticked does not. An empty table skips the whole block,
                // so All stays clear.
                if (AttendanceDataCounter == chklstAttendance.Items.Count) cbAttendanceAll.Checked = true;
            }

            //FILL ApprovalData BOARD
            if (dsDashboard.Tables[1].Rows.Count > 0)
            {
                chklstApproval.DataSource = dsDashboard.Tables[1];
                chklstApproval.DataValueField = "DataId";
                chklstApproval.DataTextField = "BoardChildName";
                chklstApproval.DataBind();
                foreach (ListItem li in chklstApproval.Items)
                {
                    if (li.Text == "Leave")
                        li.Text = rm.GetString("LeaveApplication_Leave", ci);
                    else if (li.Text == "Onduty")
                        li.Text = rm.GetString("Dash_OnDuty", ci);
                    else if (li.Text == "Permission")
                        li.Text = rm.GetString("Dash_Permission", ci);   
                }
                for (int i = 0; i < dsDashboard.Tables[1].Rows.Count; i++)
                {
                    ListItem Li = chklstApproval.Items.FindByValue(Convert.ToString(dsDashboard.Tables[1].Rows[i]["DataId"]));
                    if (Li != null && Convert.ToString(dsDashboard.Tables[1].Rows[i]["ViewPrev"]) == "1")
                    {
                        Li.Selected = true;
                        ApprovalDataCounter++;
                    }
                }
                if (ApprovalDataCounter == chklstApproval.Items.Count) cbApprovalAll.Checked = true;
            }

            //FILL ExceptionData BOARD
            if (dsDashboard.Tables[2].Rows.Count > 0)
            {
                chklstException.DataSource = dsDashboard.Tables[2];
                chklstException.DataValueField = "DataId";
                chklstException.DataTextField = "BoardChildName";
                chklstException.DataBind();
                foreach (ListItem li in chklstException.Items)
                {
                    if (li.Text == "Late Entry")
                        li.Text = rm.GetString("Dashboard_Late", ci);
                    else if (li.Text == "Early Exit")
                        li.Text = rm.GetString("Dash_EarlyExit", ci);
                    else if (li.Text == "Less Hours Worked")
                        li.Text = rm.GetString("Dash_LessHoursWorked", ci);
                    else if (li.Text == "Overtime")
                        li.Text = rm.GetString("Menu_Reports_OverTime", ci);
                    else if (li.Text == "Discrepancy")
                        li.Text = rm.GetString("Report_Discrepancy", ci);
                    else if (li.Text == "Approved Overtime")
                        li.Text = rm.GetString("lbl_ApprovedOvertime", ci);
                    else if (li.Text == "Non Processed Record")
                        li.Text = rm.GetString("Dash_NonProcessedRecord", ci);
                }
                for (int i = 0; i < dsDashboard.Tables[2].Rows.Count; i++)
                {
                    ListItem Li = chklstException.Items.FindByValue(Convert.ToString(dsDashboard.Tables[2].Rows[i]["DataId"]));
                    if (Li != null && Convert.ToString(dsDashboard.Tables[2].Rows[i]["ViewPrev"]) == "1")
                    {
                        Li.Selected = true;
                        ExceptionDataCounter++;
                    }
                }
                if (ExceptionDataCounter == chklstException.Items.Count) cbExcepAll.Checked = true;
            }

            //FILL Display Options
            if (dsDashboard.Tables[3].Rows.Count > 0)
            {
                // Display flags are read by column position: 0 for dashboard, 1 for grid and 2 for
                // chart. Only the value 1 ticks a box; any other number leaves it clear.
                if (Convert.ToInt16(dsDashboard.Tables[3].Rows[0][0]) == 1)
                {
                    chkbxDash.Checked = true;
                }
                if (Convert.ToInt16(dsDashboard.Tables[3].Rows[0][1]) == 1)
                {
                    chkbxGrid.Checked = true;
                }
                if (Convert.ToInt16(dsDashboard.Tables[3].Rows[0][2]) == 1)
                {
                    chkbxChart.Checked = true;
                }
            }
            if (dsDashboard.Tables[4].Rows.Count > 0)
            {
                // btn_save_Click sends this label text as the first argument of every insert, so
                // the value has to survive the postback in the label's view state.
                lblGroupName.Text = Convert.ToString(dsDashboard.Tables[4].Rows[0]["groupName"]);
            }
        }
    }
    /// <summary>
    /// Fixed captions are set once, on first load; the controls keep these texts across postbacks
    /// through view state.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_HeaderUserGroups.Text = rm.GetString("Menu_Masters_UserGroups", ci);
        lbl_UserGroup.Text = rm.GetString("UserGroups_UserGroupName", ci) + " :";
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lblDashboardRights.Text = rm.GetString("lblDashboardRights", ci);
        lblAttendanceBoard.Text = rm.GetString("Dashboard_AttData", ci) ;
        lblApprovalBoard.Text = rm.GetString("Dashboard_AppData", ci) ;
        lblExceptionData.Text = rm.GetString("Dashboard_ExcData", ci) ;
        lblDisplay.Text = rm.GetString("lblDisplay", ci);
        cbAttendanceAll.Text = rm.GetString("cbAll", ci);
        cbApprovalAll.Text = rm.GetString("cbAll", ci);
        cbExcepAll.Text = rm.GetString("cbAll", ci);
        chkbxDash.Text = rm.GetString("Menu_Master_Dashboard", ci);
        chkbxGrid.Text = rm.GetString("Dash_Grid", ci);
        chkbxChart.Text = rm.GetString("Dash_Chart", ci);
    }

    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_groupView.aspx");
    }
    protected void btn_save_Click(object sender, EventArgs e)
    {
        string strAlert = "";
        // At least one display option must be ticked. Otherwise an alert is shown and the method
        // returns before any row is written.
        if (!chkbxDash.Checked && !chkbxGrid.Checked && !chkbxChart.Checked)
        {
            strAlert += "<script language='javascript'>";
            strAlert += "alert('" + rm.GetString("Alert_Selectanyonedisplayoption", ci) + "');";
            strAlert += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, false);
            return;
        }
        // The three lists are written in turn. Every item is sent whether ticked or not, so
        // removing a tick is saved as 0 rather than skipped.
        InsertDashboardRightsDetails(chklstAttendance, "AttendanceData");
        InsertDashboardRightsDetails(chklstApproval, "ApprovalData");
        InsertDashboardRightsDetails(chklstException, "ExceptionData");

        strAlert += "<script language='javascript'>";
        strAlert += "alert('" + rm.GetString("Alert_DashboardRightssavedsuccessfully", ci) + "');";
        // location.replace returns to the group list without leaving this form in the browser
        // history, so Back does not reopen it.
        strAlert += "location.replace('TA_UI_Master_groupView.aspx');";
        strAlert += "</script>";
        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, false);
    }

    /// <summary>
    /// Makes one insert call per item. Each call carries the group name from the label, the item
    /// value as Int16, the same three display flags, the session's EmpAutoId, and 1 or 0 for the
    /// tick. For example, with 8, 3 and 7 items a single save makes 18 calls. A DataId outside the
    /// Int16 range makes Convert.ToInt16 throw partway through the save.
    /// </summary>
    private void InsertDashboardRightsDetails(CheckBoxList chkboxlist, string BoardName)
    {
        for (int i = 0; i < chkboxlist.Items.Count; i++)
        {
            objUserRight.InsertDashboardRightDetails(Convert.ToString(lblGroupName.Text), Convert.ToInt16(chkboxlist.Items[i].Value), chkbxDash.Checked ? 1 : 0, chkbxGrid.Checked ? 1 : 0, chkbxChart.Checked ? 1 : 0, Convert.ToInt32(Session["EmpAutoId"]), chkboxlist.Items[i].Selected ? 1 : 0);
        }
    }
}
