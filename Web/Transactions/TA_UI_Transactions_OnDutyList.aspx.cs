/*
 * Lists on-duty entries in a DevExpress grid and lets the user search by date range, clear
 * filters, add, edit, delete and export entries. On the first request, Page_Load localizes the
 * labels, registers client alert texts, applies page rights through UserRights, and then calls
 * BindGridView. BindGridView picks one of two object data sources by the viewer's group and stores
 * the result in ViewState["GroupName"], which later postbacks read to pick the same source again.
 * Deleting follows a fixed order: it loads the entry's dates into instance fields, applies the
 * approval-setting and status rules, deletes, fills the employee fields through
 * GetEmployeeDetails, and can then mail through SendMail. Those private fields only carry data
 * between steps of a single request, because ASP.NET builds a new page instance for every request.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text;
using System.Threading;
using System.Net.Mail;
using DevExpress.Web;
using System.Drawing.Printing;

public partial class Transactions_TA_UI_Transactions_OnDutyList : Base.BasePage
{
    /// <summary>
    /// Used only by the delete handler, to read an entry before removing it and then to delete it.
    /// </summary>
    private ManualEntryEventData objManualTimeEntry = new ManualEntryEventData();
    /// <summary>
    /// Serves three lookups here: the group-name query in BindGridView, employee details for mail,
    /// and the email template text.
    /// </summary>
    private LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    cls_Common objClassCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Built fresh in every Page_Load from the session language key, so event handlers can use it
    /// because Page_Load always runs before control events.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;

    /// <summary>
    /// Overwritten by SendMail with the .NET format string used to print in and out times in the
    /// mail body.
    /// </summary>
    string TimeFormatMail = string.Empty;
    /// <summary>
    /// Filled by GetEmployeeDetails and passed to SendMail, where it ends up as the LevelId query
    /// value of the approval link.
    /// </summary>
    private int LevelID;
    /// <summary>
    /// All of these are filled by GetEmployeeDetails; if it finds no row they keep their previous
    /// values, which are null within a fresh request.
    /// </summary>
    private string strEmpFirstName, strEmpLastName, strEmployeeCodeId, strEmployeeName, strlevelName, strEmployeeEmailId, strEmailIdSanctioningAuthority, strEmailIdReportingTo;
    /// <summary>
    /// Set by the delete handler from SelectODEntryById before the delete runs, so the mail can
    /// still describe an entry that no longer exists.
    /// </summary>
    private string strInDate, strInTime, strOutDate, strOutTime, strEntryDate, strReason;
    private string source_Language = "";
    /// <summary>
    /// Set to false when no mail template is found or when building or sending the mail throws.
    /// </summary>
    private bool blnCheckEmail;
    /// <summary>
    /// Collects the startup script markup; a new page instance starts it empty on each request.
    /// </summary>
    string strSetAlert = "";

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }
    /// <summary>
    /// Runs on every request: base setup, styling, resources and site map always; localization,
    /// rights and the first bind only when the request is not a postback.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Grid CSS and the site map provider are reapplied on postbacks as well, taken from
        // session values.
        gvOnduty.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        String strKey1 = Convert.ToString(Session["Session_ActiveLanguage"]);

        // The session's active-language value is the base name of the resource set, loaded from
        // the App_GlobalResources assembly.
        rm = new ResourceManager(strKey1, Assembly.Load("App_GlobalResources"));
        // This local ci holds the request thread's culture and is what LoadStrings and the alert
        // script use.
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        if (!Page.IsPostBack)
        {
            base.CheckPages(0);
            // The same 173 is the page id that UserRights passes to checkRights.
            objClassCommon.menu("OnDuty", "173");
            btn_Add.Focus();

            // The hidden field hands the session date format to client-side date validation.
            this.Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            LoadStrings(ci);


            // Builds one call to SetAlertCheckDate with localized messages as positional
            // arguments; their order must match the client function's parameter list, and some
            // keys appear twice because they fill two positions.
            strSetAlert += "<script language='javascript'>";
            strSetAlert += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Errorinretrivingdetails", ci) + "','" + rm.GetString("Alert_SelectEntranceID", ci) + "');";
            strSetAlert += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strSetAlert);

            // UserRights runs before BindGridView and can redirect away, in which case the grid is
            // never bound.
            UserRights();
            BindGridView();
        }
        // Runs on every request; on the first one BindGridView has just set the value, and on
        // postbacks ViewState restores it, so normal users never see the swipe-card and employee
        // filter rows.
        if (Convert.ToString(ViewState["GroupName"]) == "Normal")
        {
            trSwipeCardNo.Visible = false;
            trEmployeeDetails.Visible = false;
        }

    }
    /// <summary>
    /// Asks for the group name of the session's EmpAutoId. SuperAdmin, or a session
    /// HasSpecialRights of "True", binds ObjectDataSource1 with all columns; anyone else gets
    /// ObjectDataSource2 with the employee columns hidden. For example, a group "Manager" with
    /// HasSpecialRights "False" falls into the Normal branch.
    /// </summary>
    private void BindGridView()
    {
        DataSet RoleUserGrpNameDs = new DataSet();
        RoleUserGrpNameDs = objLeaveApplicationEventData.GetEmployeeGroupName(Convert.ToInt32(Session["EmpAutoId"]));
        // Assumes the query always returns at least one table; only the row count is checked.
        if (RoleUserGrpNameDs.Tables[0].Rows.Count > 0)
        {
            if (Convert.ToString(RoleUserGrpNameDs.Tables[0].Rows[0]["GroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
            {
                //Start Role Management
                gvOnduty.DataSourceID = "";
                gvOnduty.DataSourceID = ObjectDataSource1.ID;
                ViewState["GroupName"] = "SuperAdmin";
                //End Role Management
            }
            else
            {
                gvOnduty.DataSourceID = ObjectDataSource2.ID;
                gvOnduty.Columns[2].Visible = false;
                gvOnduty.Columns[3].Visible = false;
                ViewState["GroupName"] = "Normal";
            }
        }
        else
        {
            // With no group row the viewer is treated as Normal, but unlike the branch above only
            // column 2 is hidden and column 3 stays visible.
            gvOnduty.DataSourceID = ObjectDataSource2.ID;
            gvOnduty.Columns[2].Visible = false;
            ViewState["GroupName"] = "Normal";
        }
    }
    /// <summary>
    /// Column captions are set by index, so these indices must match the column order in the grid
    /// markup; column 0 and the action columns 10 to 12 get no caption here.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        this.lbl_Header.Text = rm.GetString("UserGroups_ManualODEntry", ci);
        this.lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        this.lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        this.lblTimePeriod.Text = rm.GetString("ShiftExchange_DateRange", ci);
        this.lblLeaveStartDate.Text = rm.GetString("email_FromDate", ci);
        this.lblLeaveEndDate.Text = rm.GetString("email_ToDate", ci);
        // The leading non-breaking spaces pad the button text, presumably to leave room for an
        // icon.
        this.btn_Search.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Search", ci);
        this.btn_Clear.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Clear", ci);
        this.btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        this.lblFilter.Text = rm.GetString("lblFilter", ci);
        this.lblDataView.Text = rm.GetString("lblDataView", ci);
        this.lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        this.lblTimePeriod.Text = rm.GetString("ShiftExchange_DateRange", ci);
        this.gvOnduty.Columns[1].Caption = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        this.gvOnduty.Columns[2].Caption = rm.GetString("email_EmployeeId", ci);
        this.gvOnduty.Columns[3].Caption = rm.GetString("email_EmployeeName", ci);
        // The literal "Shift - " prefix is not localized, unlike the rest of the caption.
        this.gvOnduty.Columns[4].Caption = "Shift - " + rm.GetString("OnDuty_InDate", ci);
        this.gvOnduty.Columns[5].Caption = rm.GetString("OnDuty_InTime", ci);
        this.gvOnduty.Columns[6].Caption = "Shift - " + rm.GetString("OnDuty_OutDate", ci);
        this.gvOnduty.Columns[7].Caption = rm.GetString("OnDuty_OutTime", ci);
        this.gvOnduty.Columns[9].Caption = rm.GetString("email_Reason", ci);
        this.gvOnduty.Columns[8].Caption = rm.GetString("email_Status", ci);
    }

    /// <summary>
    /// Reads the rights for page 173 and the session's user group from the first row. A flag counts
    /// as granted only when it is non-null and equal to 1. viewPrv controls column 10, ModifyPrv
    /// column 11 and deletePrv column 12.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(Convert.ToInt32(173), Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_Add.Visible = true;
            }
            else
            {
                btn_Add.Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                gvOnduty.Columns[10].Visible = true;
            }
            else
            {
                gvOnduty.Columns[10].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                gvOnduty.Columns[12].Visible = true;
            }
            else
            {
                gvOnduty.Columns[12].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["ModifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["ModifyPrv"]) == 1)
            {
                gvOnduty.Columns[11].Visible = true;
            }
            else
            {
                gvOnduty.Columns[11].Visible = false;
            }
        }
        else
        {
            // With no rights row the user is sent to the landing page; Response.Redirect ends the
            // response here, so the export-link check below does not run.
            Response.Redirect("TransactionLandingPage.aspx");
        }

        // Export links are only switched on here; for other users they keep whatever visibility
        // the markup gives them.
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            lnktbnexcel.Visible = true;
            lnkbtnpdf.Visible = true;
        }
    }


    /// <summary>
    /// Empties every filter box, goes back to page one and reattaches the data source that matches
    /// the stored group, so the grid rebinds without filters.
    /// </summary>
    private void grid_RestoreDefault()
    {
        txt_EmpName.Text = string.Empty;
        txtEmployeeId.Text = string.Empty;
        txtStartDate.Text = string.Empty;
        txtEndDate.Text = string.Empty;
        txtSwipeCard.Text = string.Empty;
        gvOnduty.PageIndex = 0;
        //Start Role Management
        if (Convert.ToString(ViewState["GroupName"]) == "Normal")
        {
            gvOnduty.DataSourceID = ObjectDataSource2.ID;
        }
        else
        {
            gvOnduty.DataSourceID = ObjectDataSource1.ID;
        }
        //End Role Management
    }



    /// <summary>
    /// Trims the name and id filters and writes them back into the boxes, then converts both dates
    /// to MM/dd/yyyy. If both dates are empty the search runs without a date range. If both are set
    /// and the end date is on or after the start date the search also runs. If the end is earlier,
    /// a message is shown and the grid is unbound. If only one date is filled, the grid is unbound
    /// with no message.
    /// </summary>
    private void FillGrid_Search()
    {
        string strEmpName = txt_EmpName.Text.Trim();
        txt_EmpName.Text = strEmpName;
        string strEmployeeId = txtEmployeeId.Text.Trim();
        txtEmployeeId.Text = strEmployeeId;
        string strStartDate = txtStartDate.Text;
        string strEndDate = txtEndDate.Text;
        Boolean DtFlag = true;

        strStartDate = objClassCommon.DateConvertion("MM/dd/yyyy", txtStartDate.Text);
        strEndDate = objClassCommon.DateConvertion("MM/dd/yyyy", txtEndDate.Text);

        if (strStartDate == string.Empty && strEndDate == string.Empty)
        {
            DtFlag = false;

        }
        else if (strStartDate != string.Empty && strEndDate != string.Empty)
        {

            // Only the Date parts are compared, so a range that starts and ends on the same day is
            // accepted.
            DateTime dt = Convert.ToDateTime(strEndDate);
            if (dt.Date >= Convert.ToDateTime(strStartDate).Date)
            {
                DtFlag = false;
            }
            else
            {
                Message("From Date should be lesser than To date");
                // Clearing DataSourceID leaves the grid without a source, so it shows no rows
                // until a valid search or a clear.
                gvOnduty.DataSourceID = "";
                DtFlag = true;
                return;
            }

        }
        else
        {
            gvOnduty.DataSourceID = "";
            DtFlag = true;
            return;
        }

        if (DtFlag == true)
        {
            //Start Role Management
            grid_RestoreDefault();
            //End Role Management
        }
        else
        {
            // Resetting to page one keeps the grid from staying on a page that the filtered result
            // may not have.
            lbl_Error.Text = string.Empty;
            gvOnduty.PageIndex = 0;
            //Start Role Management
            if (Convert.ToString(ViewState["GroupName"]) == "Normal")
            {
                gvOnduty.DataSourceID = ObjectDataSource2.ID;
            }
            else
            {
                gvOnduty.DataSourceID = ObjectDataSource1.ID;
            }
            //End Role Management
        }
    }

    protected void btn_Search_Click(object sender, EventArgs e)
    {
        FillGrid_Search();
    }

    protected void btn_Clear_Click(object sender, EventArgs e)
    {
        // Clearing also wipes any error message left by a failed search.
        grid_RestoreDefault();
        lbl_Error.Text = string.Empty;
    }
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Transactions/TA_UI_Transactions_OnDutyAdd.aspx");
    }

    /// <summary>
    /// The link's CommandName carries the entry id and its CommandArgument carries the status.
    /// SuperAdmin or special-rights users are always sent to the modify page. Other users are
    /// blocked only for "Approved", so a "Forwarded" entry can be edited here even though it cannot
    /// be deleted.
    /// </summary>
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        LinkButton lnkbutton = sender as LinkButton;
        int OnDutyId = Convert.ToInt32(lnkbutton.CommandName);
        string strStatus = lnkbutton.CommandArgument;

        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            Response.Redirect("../Transactions/TA_UI_Transactions_OnDutyEntryModify.aspx?MID=" + OnDutyId + "");
 
        }// if its not superadmin
        else
        {
            switch (strStatus)
            {
                case "Approved":
                    {
                        Message(rm.GetString("Msg_ApprovedOnDutyEntryCannotbemodified", ci));
                        break;
                    }
                default:
                    Response.Redirect("../Transactions/TA_UI_Transactions_OnDutyEntryModify.aspx?MID=" + OnDutyId + "");
                    break;
            }
        }
    }
    /// <summary>
    /// The link's CommandName holds the entry id, its ValidationGroup holds the integer kept in
    /// iCompanyID, and its CommandArgument holds the status. The session EmpAutoID is passed to the
    /// delete as the acting user.
    /// </summary>
    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        LinkButton btn = sender as LinkButton;
        int iOnDutyID = Convert.ToInt32(btn.CommandName);
        int iCompanyID = Convert.ToInt32(btn.ValidationGroup);
        string OnDutyStatus = btn.CommandArgument;
        int Createdby = int.Parse(Session["EmpAutoID"].ToString());


        DataSet ds = new DataSet();



        string strRequired = string.Empty;
        int xTestStatus = 0;
        // If license page 228 is present, the approval settings decide whether approval applies;
        // otherwise approval is treated as not required.
        xTestStatus = objClassCommon.CheckPageExistsInLicense(228);

        if (xTestStatus == 1)
        {
            // The value from GetCompanyId selects which approval-settings row is read.
            int iLevelID = this.GetCompanyId(iCompanyID);

            DataSet ds_ApprovalSettings = new DataSet();
            ShiftEvenData shiftevendata = new ShiftEvenData();
            ds_ApprovalSettings = shiftevendata.SelectApprovalSettings(iLevelID);
            // A null result, or one with no tables, leaves strRequired empty, so approval is then
            // treated as required.
            if (ds_ApprovalSettings != null)
            {
                if (ds_ApprovalSettings.Tables.Count > 0)
                {
                    if (ds_ApprovalSettings.Tables[0].Rows.Count > 0)
                    {
                        // Only a false ODEntry flag marks approval as not required; true keeps it
                        // required.
                        if (!Convert.ToBoolean(ds_ApprovalSettings.Tables[0].Rows[0]["ODEntry"]))
                        {
                            strRequired = "ApprovalNotRequired";
                        }
                    }
                    else
                    {
                        // With no settings row the handler stops before deleting anything.
                        Message(rm.GetString("Msg_ApprovalSettings", ci));
                        return;
                    }
                }
            }


        }
        else
        {
            strRequired = "ApprovalNotRequired";

        }

        // The entry is read before it is deleted so its dates, times and reason are still
        // available for the mail.
        ds = objManualTimeEntry.SelectODEntryById(iOnDutyID);
        if (ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                strInDate = Convert.ToString(ds.Tables[0].Rows[0]["Onduty_FromDate"]);
                strInTime = Convert.ToString(ds.Tables[0].Rows[0]["Onduty_FromTime"]);
                strOutDate = Convert.ToString(ds.Tables[0].Rows[0]["Onduty_ToDate"]);
                strOutTime = Convert.ToString(ds.Tables[0].Rows[0]["Onduty_ToTime"]);
                strEntryDate = Convert.ToString(ds.Tables[0].Rows[0]["Onduty_EntryDate"]);
                strReason = Convert.ToString(ds.Tables[0].Rows[0]["Onduty_Reason"]);
            }
        }


        // Only users who are neither SuperAdmin nor special-rights are checked against status, and
        // only while approval is required: "Approved" and "Forwarded" are refused with the same
        // message, and any other status is deleted. In every other case the delete runs whatever
        // the status.
        if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin" && Convert.ToString(Session["HasSpecialRights"]) != "True")
        {
            if (strRequired != "ApprovalNotRequired")
            {
                switch (OnDutyStatus)
                {
                    case "Approved":
                        {
                            Message(rm.GetString("Msg_ApprovedOnDutyEntryCannotbeDeleted", ci));
                            break;
                        }
                    case "Forwarded":
                        {
                            Message(rm.GetString("Msg_ApprovedOnDutyEntryCannotbeDeleted", ci));
                            break;
                        }
                    default:

                        objManualTimeEntry.DeleteOndutyEntry(iOnDutyID, Createdby);

                        // Employee details are looked up with the id taken from ValidationGroup;
                        // this also sets LevelID and the mail addresses that SendMail needs.
                        GetEmployeeDetails(iCompanyID);
                        // Mail is sent only when the isRequiredEmail app setting parses to 1; a
                        // missing setting converts to 0, so no mail goes out.
                        if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                        {
                            // This branch, like the approval-not-required branch below, sends an
                            // empty reason; only the privileged branch includes the stored reason.
                            // The level name fills both the subject and the department
                            // placeholder.
                            SendMail(Convert.ToInt32(iOnDutyID), LevelID, strEmployeeEmailId, strEmailIdReportingTo, strEmailIdSanctioningAuthority, strInDate, strInTime, strOutDate, strOutTime, strEntryDate, strEmployeeName, strEmployeeCodeId, "", strlevelName, "Deleted", strlevelName);
                        }

                        Message(rm.GetString("Alert_OnDutyEntryhasbeendeletedsucessfully", ci));
                        // Rebinding removes the deleted row from the grid and re-evaluates the
                        // viewer's group.
                        BindGridView();
                        break;


                }
            }
            else
            {
                objManualTimeEntry.DeleteOndutyEntry(iOnDutyID, Createdby);

                GetEmployeeDetails(iCompanyID);
                if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                {
                    SendMail(Convert.ToInt32(iOnDutyID), LevelID, strEmployeeEmailId, strEmailIdReportingTo, strEmailIdSanctioningAuthority, strInDate, strInTime, strOutDate, strOutTime, strEntryDate, strEmployeeName, strEmployeeCodeId, "", strlevelName, "Deleted", strlevelName);
                }

                Message(rm.GetString("Alert_OnDutyEntryhasbeendeletedsucessfully", ci));
                BindGridView();
            }

        }
        else
        {
            objManualTimeEntry.DeleteOndutyEntry(iOnDutyID, Createdby);

            GetEmployeeDetails(iCompanyID);
            if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
            {
                // The privileged branch is the only one that puts the stored reason into the mail.
                SendMail(Convert.ToInt32(iOnDutyID), LevelID, strEmployeeEmailId, strEmailIdReportingTo, strEmailIdSanctioningAuthority, strInDate, strInTime, strOutDate, strOutTime, strEntryDate, strEmployeeName, strEmployeeCodeId, strReason, strlevelName, "Deleted", strlevelName);
            }

            Message(rm.GetString("Alert_OnDutyEntryhasbeendeletedsucessfully", ci));
            BindGridView();
        }

    }

    /// <summary>
    /// Reads the first row of the details for the given id. The full name is first and last name
    /// joined by a space, so "Ana" and "Ruiz" give "Ana Ruiz". The method assumes the result always
    /// has a table; with no row every field is left unchanged.
    /// </summary>
    private void GetEmployeeDetails(int EmpID)
    {
        DataSet DtsGetEmpReportingManagerId = new DataSet();
        DtsGetEmpReportingManagerId = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(EmpID));

        if (DtsGetEmpReportingManagerId.Tables[0].Rows.Count > 0)
        {
            strEmpFirstName = Convert.ToString(DtsGetEmpReportingManagerId.Tables[0].Rows[0]["Employee_FirstName"]);
            strEmpLastName = Convert.ToString(DtsGetEmpReportingManagerId.Tables[0].Rows[0]["Employee_LastName"]);
            strEmployeeCodeId = Convert.ToString(DtsGetEmpReportingManagerId.Tables[0].Rows[0]["Employee_Code_Id"]);
            strEmployeeName = strEmpFirstName + " " + strEmpLastName;
            strlevelName = Convert.ToString(DtsGetEmpReportingManagerId.Tables[0].Rows[0]["levelName"]);
            strEmployeeEmailId = Convert.ToString(DtsGetEmpReportingManagerId.Tables[0].Rows[0]["EmailID"]);
            strEmailIdSanctioningAuthority = Convert.ToString(DtsGetEmpReportingManagerId.Tables[0].Rows[0]["ApprovalAuthorityEmailID"]);
            strEmailIdReportingTo = Convert.ToString(DtsGetEmpReportingManagerId.Tables[0].Rows[0]["ReportingToEmailID"]);
            LevelID = Convert.ToInt32(DtsGetEmpReportingManagerId.Tables[0].Rows[0]["LevelID"]);
        }
    }

    /// <summary>
    /// Loads the "Onduty Application From" template and replaces its &lt;&lt;...&gt;&gt; tokens
    /// with localized labels and entry values, then hands the message to the common sender.
    /// Recipients are added only for the "Deleted" status: the approval authority goes in To and
    /// the employee in CC. If there is no template, nothing is sent.
    /// </summary>
    private void SendMail(int OnDutyID, int LevelID, string strEmployeeEmailId, string ToMailId, string SanctionMailId, string FromDate, string FromTime, string ToDate, string ToTime, string ApplicationDate, string EmployeeName, string Employee_Code_Id, string strReason, string strlevelName, string OndutyStatus, string Levelname)
    {

        MailMessage fromId = new MailMessage();

        try
        {
            string strSMSRequired;
            string ScriptTemplateTitle = "Onduty Application From";
            DataTable dtTemp = objLeaveApplicationEventData.GetEmailScripts(ScriptTemplateTitle);
            if (dtTemp.Rows.Count > 0)
            {
                strSMSRequired = Convert.ToString(dtTemp.Rows[0]["ScriptText"]);


                // The sender address comes from the FromId app setting.
                fromId.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
                string strfromMailId = Convert.ToString(ConfigurationManager.AppSettings.Get("FromId"));

                string strAction;
                // The "Pending" label is chosen when the reporting-to and sanctioning addresses
                // differ, and "Forwarded" when they are the same.
                if (ToMailId != SanctionMailId)
                {
                    strAction = rm.GetString("btn_Pending", ci);
                }
                else {
                    strAction = rm.GetString("btn_Forwarded", ci);
                }

                #region TO portion
                if (OndutyStatus == "Deleted")
                {
                    // Empty addresses are skipped so that no blank recipient is added.
                    if (SanctionMailId != string.Empty)
                    {
                        fromId.To.Add(new MailAddress(SanctionMailId));
                    }
                    if (strEmployeeEmailId != string.Empty)
                    {
                        fromId.CC.Add(new MailAddress(strEmployeeEmailId));
                    }
                }
                #endregion

                // Only a session format of exactly "HH:mm" gives 24-hour times; any other value,
                // including none, gives "hh:mm tt", so 14:05 prints as "02:05 PM".
                TimeFormatMail = Convert.ToString(Session["ITimeFormat"]);
                if (TimeFormatMail == "HH:mm")
                {
                    TimeFormatMail = "HH:mm";
                }
                else
                {
                    TimeFormatMail = "hh:mm tt";
                }

                // The subject reads: localized title, entry date, employee code and name, level
                // name, then status, with " - " and " | " as separators.
                fromId.Subject = rm.GetString("email_YourOndutyApplicationFor", ci) + " - " + ApplicationDate + " | " + Employee_Code_Id + " - " + EmployeeName + " | " + strlevelName + " - " + OndutyStatus;
                // String.Replace swaps every occurrence of a token, so each line below fills all
                // places that token appears in the template.
                fromId.Body = strSMSRequired.Replace("<<lblOndutyForm>>", rm.GetString("email_OndutyApplicationForm", ci));
                fromId.Body = fromId.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", ci));
                fromId.Body = fromId.Body.Replace("<<lblEmployeeID>>", rm.GetString("email_EmployeeId", ci));
                fromId.Body = fromId.Body.Replace("<<EmployeeID>>", Employee_Code_Id);
                fromId.Body = fromId.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
                fromId.Body = fromId.Body.Replace("<<EmployeeName>>", EmployeeName);
                fromId.Body = fromId.Body.Replace("<<EmployeeName>>", EmployeeName);
                fromId.Body = fromId.Body.Replace("<<lbldepartment>>", "Department");
                fromId.Body = fromId.Body.Replace("<<department>>", Levelname);
                fromId.Body = fromId.Body.Replace("<<lblApplicationDate>>", rm.GetString("ODEntry_ODEntryDate", ci));
                fromId.Body = fromId.Body.Replace("<<ApplicationDate>>", ApplicationDate);
                fromId.Body = fromId.Body.Replace("<<lblODDate>>", rm.GetString("OnDutyDate", ci));
                fromId.Body = fromId.Body.Replace("<<lblFromDate>>", rm.GetString("email_FromDate", ci));
                // The stored time is parsed and reformatted, while the date text is kept as
                // stored; a null time converts to DateTime.MinValue and prints as midnight.
                fromId.Body = fromId.Body.Replace("<<FromDate>>", FromDate + " " + Convert.ToDateTime(FromTime).ToString(TimeFormatMail));
                fromId.Body = fromId.Body.Replace("<<lblToDate>>", rm.GetString("email_ToDate", ci));
                fromId.Body = fromId.Body.Replace("<<ToDate>>", ToDate + " " + Convert.ToDateTime(ToTime).ToString(TimeFormatMail));
                fromId.Body = fromId.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
                fromId.Body = fromId.Body.Replace("<<Status>>", OndutyStatus);
                fromId.Body = fromId.Body.Replace("<<lblReason>>", rm.GetString("email_Reason", ci));
                fromId.Body = fromId.Body.Replace("<<Reason>>", strReason);

                // For "Forwarded" and "Pending", the link token becomes the session HostServerURL
                // plus ODID, LevelId, Status and ApprovalType=Onduty query values.
                if (OndutyStatus == "Forwarded" || OndutyStatus == "Pending")
                {
                    fromId.Body = fromId.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?ODID=" + Convert.ToString(OnDutyID) + "&LevelId=" + (LevelID) + "&Status=" + OndutyStatus + "&ApprovalType=Onduty");
                }
                else
                {
                    // For any other status the whole approval anchor is removed, but only when the
                    // template contains exactly this markup; otherwise the raw token stays in the
                    // body.
                    string strMs = "<font face=\"Arial\" size=\"2\"><a href=\"<<LinkData>>\">Click here for approval </a></font>";
                    fromId.Body = fromId.Body.Replace(strMs, string.Empty);
                }

                objClassCommon.SendMail(fromId);
            }
            else
            {
                blnCheckEmail = false;
            }
        }
        catch
        {
            blnCheckEmail = false;
        }
    }

    /// <summary>
    /// Shared by the export links: the sender's CommandName picks xlsx, pdf or csv, and any other
    /// value writes nothing. The action columns are hidden first so they are left out of the file.
    /// </summary>
    protected void lnktbnexcel_Click(object sender, EventArgs e)
    {
        LinkButton lb = (LinkButton)sender;
        DisableControls();

        //Provide all the Gridview property Settings below
        ASPxGridViewExporter1.Landscape = true;
        ASPxGridViewExporter1.LeftMargin = 10;
        ASPxGridViewExporter1.RightMargin = 10;

        // All rows are exported, not just the grid's current page.
        ASPxGridViewExporter1.ExportedRowType = DevExpress.Web.GridViewExportedRowType.All;

        ASPxGridViewExporter1.MaxColumnWidth = 400;

        //Provide the Filename and remove any spaces from filename
        string FileName = string.Format("ListofOnDutyApplications - {0:d}", DateTime.Now).Replace("/", "-").Replace(" ", "");
        ASPxGridViewExporter1.FileName = FileName;

        //Page Size that can be used in pdf header
        ASPxGridViewExporter1.PaperKind = System.Drawing.Printing.PaperKind.A3;

        switch (lb.CommandName)
        {
            case "excel":
                ASPxGridViewExporter1.WriteXlsxToResponse();
                break;
            case "pdf":
                ASPxGridViewExporter1.WritePdfToResponse();
                break;
            case "csv":
                ASPxGridViewExporter1.WriteCsvToResponse();
                break;
        }

    }

    /// <summary>
    /// Hides the view, modify and delete columns, the same indices UserRights controls, for the
    /// rest of this response.
    /// </summary>
    private void DisableControls()
    {
        gvOnduty.Columns[10].Visible = false;
        gvOnduty.Columns[11].Visible = false;
        gvOnduty.Columns[12].Visible = false;
    }


    /// <summary>
    /// Each tick rebinds the grid, re-running the group lookup so a change in the viewer's group or
    /// rights shows up without reloading the page.
    /// </summary>
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        BindGridView();
    }
}
