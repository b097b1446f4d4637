/*
 * Lets an approver act on one employee request in two modes. In the first, it changes the status
 * of a permission application. In the second, it approves a late entry, absent or early exit
 * reason whose details arrive through session keys. On the first request, Page_Load checks view
 * rights and localises the labels. It then fills the form either from the permission record
 * (SanctionViewDetails) or from the reason-entry data (ApprovalforEmailtrigger), and enables the
 * status radio buttons according to whether the user is the reporting-to person, the sanction
 * authority or SuperAdmin. btn_Save_Click uses the same session keys to choose a path: the
 * permission path updates the records and sends mail and SMS, while the reason path updates the
 * trigger row and mails through MailSend. Values shown in labels on the first load persist through
 * view state and are read back when saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Data;
using System.Data.SqlClient;
using System.Web.Security;
using System.Text;

using System.Configuration;
using System.Net.Mail;
using System.ComponentModel;

public partial class Transactions_TA_UI_Transactions_PermissionSanctionModify : Base.BasePage
{
    /// <summary>
    /// Rebuilt in Page_Load on every request from the session language name; together with ci it
    /// supplies every localised text on the page and in the permission mail.
    /// </summary>
    ResourceManager rm;
    CultureInfo objCultureInfo;
    /// <summary>
    /// Thread culture captured in Page_Load and passed to every rm.GetString call except those in
    /// MailSend.
    /// </summary>
    CultureInfo ci;
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    PermissionEventData objPermissionEventData = new PermissionEventData();
    cls_Common objClassCommon = new cls_Common();

    /// <summary>
    /// Read from the Permission_Id query parameter on every load; it holds the same value as
    /// Permission_Id and is only used to fetch the reporting-to and sanction authority pair.
    /// </summary>
    int PermissionApplication_Id;
    /// <summary>
    /// Reassigned from the Permission_Id query parameter in SanctionViewDetails,
    /// SendMailToApplicant and btn_Save_Click before each use, so its value never depends on an
    /// earlier request.
    /// </summary>
    int Permission_Id;
    int Employee_Id;
    /// <summary>
    /// During the first load it holds the Status query parameter. During a save it holds the
    /// radio-button choice ("Approved", "Forwarded", "Pending" or "Rejected").
    /// </summary>
    string Status;
    string Remarks;
    /// <summary>
    /// Applicant address, set from the permission record or the trigger data on load and again from
    /// the record on save; passed to SendMailToApplicant as the primary recipient.
    /// </summary>
    string EmployeeEamilId;
    DataSet ds_ReportingToSanctionAuthorityList = new DataSet();
    SMSNotification objsms = new SMSNotification();
    DataSet ds_EmailIdOfSanctionAuthority = new DataSet();
    string strEmailIdSanctionAuthority;
   
    string EmployeeName;
    string Employee_Code_Id;
    string gstrDateFormat;
    string strlevelName;
    string gstrTimeFormat;
    DataSet dsEmailIdOfReportingTo = new DataSet();
    DataSet dsRecordsCount = new DataSet();
    /// <summary>
    /// Receives the result of each SMS send; the last send overwrites earlier results.
    /// </summary>
    bool blnCheckSMS = true;
    /// <summary>
    /// Starts true for each request and is cleared by SendMailToApplicant when the mail could not
    /// be built or sent; btn_Save_Click uses it to choose between the two confirmation alerts.
    /// </summary>
    bool checkEmail = true;
    DataSet dsLeaveConversation = new DataSet();
    /// <summary>
    /// HTML copy of the conversation history, filled by ControlCreation through buildPage only when
    /// there is at least one conversation row.
    /// </summary>
    string strHtml = string.Empty;
    DataTable dtSanctionView = new DataTable();
    /// <summary>
    /// rptEmp fetches reason-entry details, getMail fetches the four trigger addresses, and
    /// EmailEmpUpdate writes the reason approval; all three are GetReports instances.
    /// </summary>
    GetReports rptEmp = new GetReports();
    GetReports getMail = new GetReports();
    GetReports EmailEmpUpdate = new GetReports();
    DataSet ds_RecordsCountLeaveReportingTo = new DataSet();
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string strCurrentCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The base name of the resource set is the session language value, for example
        // "Resources.Resource_AR", which loadMenu checks for right-to-left menus; lookups come
        // from the App_GlobalResources assembly.
        rm = new ResourceManager(strCurrentCulture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Runs on postbacks too, so the static captions are reset on every request; on the first
        // load ApprovalforEmailtrigger may then overwrite the header and time captions for the
        // reason-entry path.
        LoadStrings(ci);

        //Read Message Display 
        string strMessage = "";
        // Passes localised alert texts to the client functions MaxLengthh and SetAlertMessages so
        // that client-side validation shows messages in the active language.
        strMessage += "<script language='javascript'>";
        strMessage += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strMessage += "SetAlertMessages('" + rm.GetString("Alert_LeaveType", ci) + "','" + rm.GetString("Alert_LeaveRestictHoliday", ci) + "','" + rm.GetString("Alert_Fromdate", ci) + "','" + rm.GetString("Alert_ToDate", ci) + "','" + rm.GetString("Alert_FillReasons", ci) + "','" + rm.GetString("Alert_Are_you_sure_to_Save", ci) + "');";
        strMessage += "</script>";
        // Convert.ToInt32 returns 0 when the query parameter is missing, so a page opened without
        // Permission_Id looks up record 0.
        PermissionApplication_Id = Convert.ToInt32(Request.QueryString["Permission_Id"]);

        Page.RegisterStartupScript("SetAlertMessages", strMessage);
        // When the user group has no view right, UserRights redirects, and Response.Redirect ends
        // the response, so nothing below runs.
        UserRights();


        Session["SanctionSelected"] = "2";
        if (!IsPostBack)
        {
            objClassCommon.menu("Approvals", "248");
            if (Session["SanctionUrl"] != null)
            {
                Session["SanctionUrl"] = null;
            }
            // For users other than SuperAdmin, two count queries first disable options. A non-zero
            // reporting-to count disables Approved; a non-zero sanction count disables Forwarded
            // and Pending. The role checks further down can re-enable them. Both queries must
            // return a row, because row 0 is read directly.
            if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin")
            {

                ds_RecordsCountLeaveReportingTo = objLeaveApplicationEventData.GetRecordsCountLeaveReportingTo(Convert.ToInt32(Session["EmpAutoId"]));
                if (Convert.ToInt32(ds_RecordsCountLeaveReportingTo.Tables[0].Rows[0]["RecordsCount"]) > 0)
                {
                    rbApproved.Enabled = false;
                }
                dsRecordsCount = objLeaveApplicationEventData.GetRecordsCountLeaveSanction(Convert.ToInt32(Session["EmpAutoId"]));
                if (Convert.ToInt32(dsRecordsCount.Tables[0].Rows[0]["RecordsCount"]) > 0)
                {
                    rbForwarded.Enabled = false;
                    rbPending.Enabled = false;
                }
            }

            // Status is read only on the first load; on postbacks the field starts empty and
            // btn_Save_Click sets it from the radio buttons.
            Status = Request.QueryString["Status"];
           
            // Each of these session keys must be present, even as an empty string, because
            // ToString on a missing key throws a NullReferenceException before the page renders.
            string strhdnEmpID = Session["hdnEmpID"].ToString();
            string strReportName = Session["HdnReportName"].ToString();
            string strFrom = Session["HdnFrom"].ToString();
            string strTo = Session["HdnTo"].ToString();

            string strReport = Session["HdnReport"].ToString();
            string strAuthority = Session["HdnAuthority"].ToString();

            // The permission path is used only when both HdnReport and HdnAuthority are empty.
            // This branch is also the only place in Page_Load that fills
            // ds_ReportingToSanctionAuthorityList, which the status checks below read at row 0.
            if (strReport=="" & strAuthority=="")
            {

                SanctionViewDetails();

                ds_ReportingToSanctionAuthorityList = objLeaveApplicationEventData.SelectReportingToSanctionAuthorityForPermission(PermissionApplication_Id);
                
            }
               
            // Open applications are matched against the user's EmpAutoId. Example: if the user is
            // both Reporting_To and Leave_Sanc_Authority, Approved is enabled. If the user is only
            // Reporting_To, only Forward is possible, and an already Forwarded item cannot be
            // saved. If the user is only the authority, Approved is enabled.
            if (Status != "Approved" && Status != "Rejected")
            {
                if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin")
                {
                    if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Reporting_To"]) && Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Leave_Sanc_Authority"]))
                    {
                        rbApproved.Enabled = true;
                    }
                    else if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Reporting_To"]))
                    {

                        rbApproved.Enabled = false;
                        rbForwarded.Enabled = true;
                        rbPending.Enabled = false;
                        if (Status == "Forwarded")
                        {
                            btn_Save.Enabled = false;
                            // Clearing OnClientClick removes the client-side confirmation as well
                            // as disabling the button.
                            btn_Save.OnClientClick = null;
                        }
                    }
                    else if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Leave_Sanc_Authority"]))
                    {

                        rbApproved.Enabled = true;
                    }
                }
                else
                {


                    rbApproved.Enabled = true;
                    rbForwarded.Enabled = true;
                    rbPending.Enabled = true;
                    rbRejected.Enabled = true;
                }
            }
            else if (Status == "Approved")
            {
                if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Reporting_To"]))
                {
                    btn_Save.Enabled = false;
                    btn_Save.OnClientClick = null;
                }
                else if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Leave_Sanc_Authority"]))
                {
                    btn_Save.Enabled = false;
                    btn_Save.OnClientClick = null;

                }

            }

            // Menus are built only while TopMenuPrevious is empty; loadMenu sets that key, so they
            // are built once per session.
            if (Convert.ToString(Session["TopMenuPrevious"]) == "")
            {
                LoadYear();
                GenerateMenu();
                loadMenu();
            }
            objClassCommon.menu("Approvals", "248");
            // The conversation table is built only on the first load, because these dynamic
            // controls are not recreated on postback.
            ControlCreation();
            // Runs last so that, on the reason-entry path, its labels and radio states override
            // the permission-based states set above.
            ApprovalforEmailtrigger();
        }
    }
    /// <summary>
    /// Fills the form for a late entry, absent or early exit reason identified by the session keys
    /// hdnEmpID, HdnReportName and HdnFrom. It fetches the reason row, relabels the time fields for
    /// that kind, stores the trigger id in session for the save, and sets the radio buttons from
    /// the trigger status.
    /// </summary>
    private void ApprovalforEmailtrigger()
    {
        string strhdnEmpID = Session["hdnEmpID"].ToString();
        string strReportName = Session["HdnReportName"].ToString();
        string strFrom = Session["HdnFrom"].ToString();
        string strTo = Session["HdnTo"].ToString();

        string strReport = Session["HdnReport"].ToString();
        string strAuthority = Session["HdnAuthority"].ToString();

        // Because & binds tighter than ||, this reads (employee, report name and from-date all
        // set) OR HdnReport set OR HdnAuthority set. Example: an empty hdnEmpID with a non-empty
        // HdnAuthority still enters the block.
        if (strhdnEmpID != "" & strReportName != "" & strFrom != "" || strReport != "" || strAuthority != "")
        {
            DataSet dsMailEmp = new DataSet();
            // Each branch asks SelectAbsentForEmailNotification for one kind ("LateEntryApproval",
            // "AbsentApproval" or "EarlyExitApproval") and expects row 0 to hold that kind's two
            // value columns.
            if (strhdnEmpID != "" & strReportName == "LateEntry" & strFrom != "")
            {

                dsMailEmp = rptEmp.SelectAbsentForEmailNotification(strhdnEmpID, strFrom, "", "LateEntryApproval");
                string strLateEntry = dsMailEmp.Tables[0].Rows[0]["LateEntry"].ToString();
                string strHrs = dsMailEmp.Tables[0].Rows[0]["LateHrs"].ToString();
                // The permission from and to labels are reused to show the entry time and the late
                // duration, and their captions are renamed to match.
                lblPermissionFromTime.Text = dsMailEmp.Tables[0].Rows[0]["LateEntry"].ToString();
                lblPermissionToTime.Text = dsMailEmp.Tables[0].Rows[0]["LateHrs"].ToString();
                lbl_PermissionFromTime.Text = "";
                lbl_PermissionFromTime.Text = "In Time";
                lbl_PermissionToTime.Text = "";
                lbl_PermissionToTime.Text = "Late By";
                lbl_Header.Text = "";
                lbl_Header.Text = "Late Reason Entry Approval Sanction";

            }
            else if (strhdnEmpID != "" & strReportName == "Absent" & strFrom != "")
            {
                dsMailEmp = rptEmp.SelectAbsentForEmailNotification(strhdnEmpID, strFrom, "", "AbsentApproval");
                string strAbsentAN = dsMailEmp.Tables[0].Rows[0]["AbsentAN"].ToString();
                string strAbsentFN = dsMailEmp.Tables[0].Rows[0]["AbsentFN"].ToString();
                // For absences, the two value labels show the AbsentAN and AbsentFN columns under
                // the captions "First Session" and "Secound Session".
                lblPermissionFromTime.Text = dsMailEmp.Tables[0].Rows[0]["AbsentAN"].ToString();
                lblPermissionToTime.Text = dsMailEmp.Tables[0].Rows[0]["AbsentFN"].ToString();
                lbl_PermissionFromTime.Text = "";
                lbl_PermissionFromTime.Text = "First Session";
                lbl_PermissionToTime.Text = "";
                lbl_PermissionToTime.Text = "Secound Session";
                lbl_Header.Text = "";
                lbl_Header.Text = "Absent Reason Entry Approval Sanction";

            }
            else if (strhdnEmpID != "" & strReportName == "EarlyExit" & strFrom != "")
            {
                dsMailEmp = rptEmp.SelectAbsentForEmailNotification(strhdnEmpID, strFrom, "", "EarlyExitApproval");
                string strEarlyLoggout = dsMailEmp.Tables[0].Rows[0]["EarlyExit"].ToString();
                string strEariyHrs = dsMailEmp.Tables[0].Rows[0]["EarlyExitHrs"].ToString();
                // For early exits, the labels show the out time and the amount of time before the
                // shift end, under the captions "Out Time" and "Early By".
                lblPermissionFromTime.Text = dsMailEmp.Tables[0].Rows[0]["EarlyExit"].ToString();
                lblPermissionToTime.Text = dsMailEmp.Tables[0].Rows[0]["EarlyExitHrs"].ToString();
                lbl_PermissionFromTime.Text = "";
                lbl_PermissionFromTime.Text = "Out Time";
                lbl_PermissionToTime.Text = "";
                lbl_PermissionToTime.Text = "Early By";
                lbl_Header.Text = "";
                lbl_Header.Text = "Early Exit Reason Entry Approval Sanction";
            }

            // SelectTriggerEmail must return at least four rows, read by position. Row 0 holds the
            // employee address, row 1 the reporting-to address and code, row 2 the authority
            // address and code, and row 3 the department in the EmployeeEmail column. Only row 0
            // is used here.
            DataSet dsMailtrigr = new DataSet();
            dsMailtrigr = getMail.SelectTriggerEmail(strhdnEmpID);
            string strReportMail = dsMailtrigr.Tables[0].Rows[0]["EmployeeEmail"].ToString();
            string strReportToMail = dsMailtrigr.Tables[0].Rows[1]["EmployeeEmail"].ToString();
            string strApplicatnAuth = dsMailtrigr.Tables[0].Rows[2]["EmployeeEmail"].ToString();
            string strDepartment = dsMailtrigr.Tables[0].Rows[3]["EmployeeEmail"].ToString();
            string strReporttoEmp = dsMailtrigr.Tables[0].Rows[1]["EmployeeCodes"].ToString();
            string strApplicatnAuthEmp = dsMailtrigr.Tables[0].Rows[2]["EmployeeCodes"].ToString();

            // These columns are common to all three kinds, so this block runs after whichever
            // branch filled dsMailEmp.
            string strEmailTrigger = dsMailEmp.Tables[0].Rows[0]["EmailtriggetID"].ToString();
            string strEmpID = dsMailEmp.Tables[0].Rows[0]["EmployeeID"].ToString();
            string strEmpCodeID = dsMailEmp.Tables[0].Rows[0]["Employee_Code_ID"].ToString();
            string strEmpName = dsMailEmp.Tables[0].Rows[0]["Employee_Name"].ToString();
            string strDate = dsMailEmp.Tables[0].Rows[0]["ShiftDate"].ToString();
            string strReason = dsMailEmp.Tables[0].Rows[0]["Reason"].ToString();
            string strStatus = dsMailEmp.Tables[0].Rows[0]["Status"].ToString();

            // btn_Save_Click converts this value with Convert.ToInt32 when saving the reason, so
            // it must be numeric text.
            Session["EmailtriggetID"] = strEmailTrigger;
            lblempid.Text = dsMailEmp.Tables[0].Rows[0]["Employee_Code_ID"].ToString();
            lbl_EmployeeName.Text = dsMailEmp.Tables[0].Rows[0]["Employee_Name"].ToString();
            EmployeeEamilId = dsMailtrigr.Tables[0].Rows[0]["EmployeeEmail"].ToString();
            // The shift date is formatted with the session MDateFormat pattern, which must be a
            // valid .NET date format string.
            lblPermissionDate.Text = Convert.ToDateTime(dsMailEmp.Tables[0].Rows[0]["ShiftDate"]).ToString(Session["MDateFormat"].ToString());
            // The from and to texts are also kept in view state under the same keys that
            // SanctionViewDetails uses.
            ViewState["vPermissionFromTime"] = lblPermissionFromTime.Text.ToString();
            ViewState["vPermissionToTime"] = lblPermissionToTime.Text.ToString();

            // The reason is HTML-encoded because a Label writes its Text to the page without
            // encoding.
            lblReason.Text = HttpUtility.HtmlEncode(dsMailEmp.Tables[0].Rows[0]["Reason"].ToString());
            // The Back button is hidden on the reason-entry path.
            btn_Cancel.Visible = false;
            // Trigger status decides what the approver can do. Pending allows only Forward.
            // Forwarded allows Reject, and leaves Approved in the state set earlier. Approved and
            // Rejected lock every other option.
            if (strStatus == "Pending")
            {
                rbForwarded.Enabled = true;
                rbPending.Checked = true;
                rbApproved.Enabled = false;
                rbRejected.Enabled = false;
            }
            else if (strStatus == "Forwarded")
            {
                rbForwarded.Checked = true;
                rbPending.Enabled = false;
                rbRejected.Enabled = true;
                rbForwarded.Enabled = false;
            }
            else if (strStatus== "Approved")
            {
                rbApproved.Checked = true;
                rbPending.Enabled = false;
                rbRejected.Enabled = false;
                rbForwarded.Enabled = false;
            }
            else if (strStatus == "Rejected")
            {
                rbRejected.Checked = true;
                rbPending.Enabled = false;
                rbForwarded.Enabled = false;
                rbApproved.Enabled = false;
            }
        }
    }
    /// <summary>
    /// Builds the navigation menu HTML for the user's group and stores it in session. Items come
    /// from getUserMenu(parentPageId, group, IsExpress), with parent 0 for the top level and each
    /// row's pageid for its children. Texts, titles and icon names are resource lookups keyed by
    /// displayName.
    /// </summary>
    private void loadMenu()
    {
        System.Globalization.CultureInfo cInfo;
        string strCurrentCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strCurrentCulture, System.Reflection.Assembly.Load("App_GlobalResources"));
        cInfo = Thread.CurrentThread.CurrentCulture;

        // Only the session Demo values "Standard" and "Express" are passed through; any other
        // value, or a missing key, sends an empty string.
        string IsExpress = string.Empty;
        if (Session["Demo"] != null)
        {

            if (Session["Demo"].ToString() == "Standard")
            {
                IsExpress = "Standard";
            }
            else if (Session["Demo"].ToString() == "Express")
            {
                IsExpress = "Express";
            }
        }


        cls_Common objMenu = new cls_Common();
        DataSet dsMenu = new DataSet();
        DataSet dsMenu1 = new DataSet();
        DataSet dsReports = new DataSet();
        DataSet dsReports1 = new DataSet();
        DataSet dsMenu2 = new DataSet();

        int i = 0;
        int j = 0;
        int k = 1;
        string value = string.Empty;


        // The Arabic resource set gets a separate layout using "hasmore" list items, with report
        // dropdowns instead of a fixed third menu level.
        if (strCurrentCulture == "Resources.Resource_AR")
        {
            value += "<ul class='sidebar-menu' id='MainMenu' runat='server'>";
            value = "<ul class='treeview-menu'>";
            // Group id 0, which is also what Convert.ToInt16 gives for a missing session value,
            // produces no menu items.
            if (Convert.ToInt16(Session["userGroup_Id"]) != 0)
            {
                dsMenu = objMenu.getUserMenu(0, Convert.ToInt16(Session["userGroup_Id"]), IsExpress);
                    for (i = 0; i <= dsMenu.Tables[0].Rows.Count - 1; i++)
                    {
                        string strName = dsMenu.Tables[0].Rows[i]["displayName"].ToString();
                        value = value + "<li class='hasmore'><a href='" + dsMenu.Tables[0].Rows[i]["path"] + "' title='" + rm.GetString(strName, cInfo) + " '><span>" + rm.GetString(strName, cInfo) + "</span> </a>";
                        dsMenu1 = objMenu.getUserMenu(Convert.ToInt32(dsMenu.Tables[0].Rows[i]["pageid"]), Convert.ToInt16(Session["userGroup_Id"]), IsExpress);
                        value += "<ul class='treeview-menu'>";
                        for (j = 0; j <= dsMenu1.Tables[0].Rows.Count - 1; j++)
                        {
                            string strName1 = dsMenu1.Tables[0].Rows[j]["displayName"].ToString();
                            string[] strPath = dsMenu.Tables[0].Rows[i]["path"].ToString().Split("/".ToCharArray());
                            if (dsMenu1.Tables[0].Rows[j]["path"].ToString() != string.Empty)
                            {
                                value = value + "<li class='hasmore'><a href='" + dsMenu1.Tables[0].Rows[j]["path"] + "' title='" + rm.GetString(strName1, cInfo) + " '>" + rm.GetString(strName1, cInfo) + " </a>";
                            }
                            else
                            {
                                value = value + "<li class='hasmore'><a title='" + rm.GetString(strName1, cInfo) + " '><span class='nav-arrow'>" + rm.GetString(strName1, cInfo) + " </span></a>";
                            }
                            // The report list is re-read for every second-level item. A report row
                            // whose ParentIdForSubMenu equals that item's pageId opens a dropdown
                            // of the reports under that parent.
                            dsReports = objMenu.getReportMenu("ReportsMenu", Convert.ToInt16(Session["userGroup_Id"]));
                            for (k = 0; k <= dsReports.Tables[0].Rows.Count - 1; k++)
                            {
                                if (dsMenu1.Tables[0].Rows[j]["pageId"].ToString() == dsReports.Tables[0].Rows[k]["ParentIdForSubMenu"].ToString())
                                {
                                    dsReports1 = objMenu.getReportMenu(dsReports.Tables[0].Rows[k]["ParentIdForSubMenu"].ToString(), Convert.ToInt16(Session["userGroup_Id"]));
                                    value += "<ul class='dropdown'>";
                                    for (int l = 0; l <= dsReports1.Tables[0].Rows.Count - 1; l++)
                                    {
                                        string strName2 = dsReports1.Tables[0].Rows[l]["displayName"].ToString();
                                        value = value + "<li class='hasmore'><a href='" + dsReports1.Tables[0].Rows[l]["path"] + "' title='" + rm.GetString(strName2, cInfo) + " '>" + rm.GetString(strName2, cInfo) + "</a></li>";
                                    }
                                    value += "</ul>";
                                }
                            }
                            value += "</li>";
                        }
                        value += "</ul>";
                        value += "</li>";
                        dsMenu1.Dispose();
                        k = k + 1;
                    }
             }
            value += "</ul>";
            value += "</div>";
        }
        else
        {
            // Same group-id rule as above; a zero group leaves value empty, and an empty string is
            // then stored in session.
            if (Convert.ToInt16(Session["userGroup_Id"]) != 0)
            {
                dsMenu = objMenu.getUserMenu(0, Convert.ToInt16(Session["userGroup_Id"]), IsExpress);
                for (i = 0; i <= dsMenu.Tables[0].Rows.Count - 1; i++)
                {
                    string strName = Convert.ToString(dsMenu.Tables[0].Rows[i]["displayName"]);
                    // Resource keys are derived from the display name. For a displayName of
                    // "Reports", the keys are "Reports_Title" and "Reports_Icon", and the icon
                    // text is an image file name under dist/img.
                    string strTitle = strName + "_Title";
                    string strIcon = strName + "_Icon";

                    dsMenu1 = objMenu.getUserMenu(Convert.ToInt32(dsMenu.Tables[0].Rows[i]["pageid"]), Convert.ToInt16(Session["userGroup_Id"]), IsExpress);
                    // A top item with children gets an arrow icon and opens a nested list. A top
                    // item without children is a plain link, and the matching check below decides
                    // whether that nested list is closed.
                    if (dsMenu1.Tables[0].Rows.Count > 0)
                    {

                        value = value + "<li id='" + Convert.ToString(dsMenu.Tables[0].Rows[i]["displayName"]) + "'>" +
                        "<a class='menu-hed' href='" + dsMenu.Tables[0].Rows[i]["path"] + "' id='" + Convert.ToString(dsMenu.Tables[0].Rows[i]["pageid"]) + "' title='" + rm.GetString(strTitle, cInfo) + " '>" +
                        "<img class='icon' src='dist/img/" + rm.GetString(strIcon, cInfo) + "'>" +
                        "<span>" + rm.GetString(strName, cInfo) + "</span>" +
                        "<i class='fa fa-angle-right pull-right'></i></a>";

                        value += "<ul class='treeview-menu'>";
                    }
                    else
                    {
                        value = value + "<li id='" + Convert.ToString(dsMenu.Tables[0].Rows[i]["displayName"]) + "'>" +
                        "<a class='menu-hed' href='" + dsMenu.Tables[0].Rows[i]["path"] + "' id='" + Convert.ToString(dsMenu.Tables[0].Rows[i]["pageid"]) + "' title='" + rm.GetString(strTitle, cInfo) + " '>" +
                        "<img class='icon' src='dist/img/" + rm.GetString(strIcon, cInfo) + "'>" +
                        "<span>" + rm.GetString(strName, cInfo) + "</span>" +
                        "</a>";
                    }
                    for (j = 0; j <= dsMenu1.Tables[0].Rows.Count - 1; j++)
                    {
                        string strName1 = Convert.ToString(dsMenu1.Tables[0].Rows[j]["displayName"]);
                        string strTitle1 = strName1 + "_Title";
                        string[] strPath = Convert.ToString(dsMenu.Tables[0].Rows[i]["path"]).Split("/".ToCharArray());
                        // A second-level item with an empty path is rendered without an href and
                        // with an arrow, so it only expands its own children.
                        if (dsMenu1.Tables[0].Rows[j]["path"].ToString() != string.Empty)
                        {
                            value = value + "<li id='" + Convert.ToString(dsMenu1.Tables[0].Rows[j]["displayName"]) + "'>" +
                            "<a href='" + dsMenu1.Tables[0].Rows[j]["path"] + "' id='" + Convert.ToString(dsMenu1.Tables[0].Rows[j]["pageid"]) + "' title='" + rm.GetString(strTitle1, cInfo) + " '>" +
                                      "<i class='fa fa-circle-o'></i>" + rm.GetString(strName1, cInfo) + " </a>";
                        }
                        else
                        {
                            value = value + "<li id='" + Convert.ToString(dsMenu1.Tables[0].Rows[j]["displayName"]) + "'>" +
                            "<a id='" + Convert.ToString(dsMenu1.Tables[0].Rows[j]["pageid"]) + "' title='" + rm.GetString(strTitle1, cInfo) + " '>" +
                                      "<i class='fa fa-circle-o'></i>" + rm.GetString(strName1, cInfo) + " <i class='fa fa-angle-right pull-right' style='padding-left:10px' ></i></a>";

                        }

                        // Third-level items are fetched separately for every second-level item, so
                        // the number of menu queries grows with the number of items.
                        dsMenu2 = objMenu.getUserMenu(Convert.ToInt32(dsMenu1.Tables[0].Rows[j]["pageId"]), Convert.ToInt16(Session["userGroup_Id"]), IsExpress);

                        if (dsMenu2.Tables[0].Rows.Count > 0)
                        {
                            value = value + "<ul class='treeview-menu' id='" + dsMenu1.Tables[0].Rows[j]["displayname"].ToString() + "' style='padding:10px'>";

                            for (int l = 0; l <= dsMenu2.Tables[0].Rows.Count - 1; l++)
                            {
                                string strName2 = Convert.ToString(dsMenu2.Tables[0].Rows[l]["displayName"]);
                                string strTitle2 = strName2 + "_Title";
                                value = value + "<li class='active' id='" + Convert.ToString(dsMenu2.Tables[0].Rows[l]["displayName"]) + "' style='padding-left:8px'>" +
                                        "<a href='" + dsMenu2.Tables[0].Rows[l]["path"] + "' id='" + Convert.ToString(dsMenu2.Tables[0].Rows[l]["pageid"]) + "' title='" + rm.GetString(strTitle2, cInfo) + " '>" +
                                        "<i class='fa fa-circle-o'></i>" + rm.GetString(strName2, cInfo) + "</a></li>";

                            }
                            // When a third-level list has exactly two entries, a separator item is
                            // appended before the list closes.
                            if (dsMenu2.Tables[0].Rows.Count == 2)
                            {

                                value += "<li class='line-spec'></li>";
                            }
                            value += "</ul>";
                        }


                        value += "</li>";
                    }

                    if (dsMenu1.Tables[0].Rows.Count > 0)
                    {
                        value += "</ul>";
                    }

                    value += "</li>";
                    dsMenu1.Dispose();
                    k++;
                }
            }            
        }
        dsMenu.Clear();
        dsMenu.Dispose();
        // Both keys receive the same HTML. TopMenuPrevious being non-empty is what stops Page_Load
        // and UserRights from rebuilding the menu.
        Session["TopMenu"] = value;
        Session["TopMenuPrevious"] = value;

    }

    /// <summary>
    /// Loads the active year setting and stores its id, its from and to dates, and the search start
    /// date in session. It also keeps the text "StartMonth StartYear - EndMonth EndYear" in the
    /// application cache that LoadYear displays.
    /// </summary>
    protected void GenerateMenu()
    {
        cls_Common clsc = new cls_Common();
        System.Data.DataSet ds;
        ds = clsc.GetYearsetting();
        string strMenu = string.Empty;
        string strStartYear = string.Empty;
        string strEndYear = string.Empty;
        string strStartMonth = string.Empty;
        string strEndMonth = string.Empty;
        if (ds.Tables[0].Rows.Count > 0)
        {
            Session["YearSettingsId"] = Convert.ToInt32(ds.Tables[0].Rows[0]["YearSettings_Id"]);
            Session["YearSettingFromDate"] = Convert.ToString(ds.Tables[0].Rows[0]["YearSettingFromDate"]);
            Session["YearSettingToDate"] = Convert.ToString(ds.Tables[0].Rows[0]["YearSettingToDate"]);

            strStartYear = ds.Tables[0].Rows[0]["StartYear"].ToString();
            strStartMonth = ds.Tables[0].Rows[0]["StartMonth"].ToString();
            strEndYear = ds.Tables[0].Rows[0]["EndYear"].ToString();
            strEndMonth = ds.Tables[0].Rows[0]["EndMonth"].ToString();
            Session["SearchFromDate"] = Convert.ToDateTime(ds.Tables[0].Rows[0]["FromDate"]);

            strMenu = strStartMonth + " " + strStartYear + " - " + strEndMonth + " " + strEndYear;

            // The cache is application-wide, so this text is shared by all users. It is inserted
            // only when missing and replaced only when the computed text differs.
            String cYear = Convert.ToString(Cache["ActiveYearSetting"]);
            if (cYear == null || cYear == String.Empty)
            {
                // The sliding expiration is the session timeout in minutes; for example, a timeout
                // of 20 gives a 20-minute sliding window, with NotRemovable priority and no
                // absolute expiry.
                System.TimeSpan timeOut = new System.TimeSpan(0, 0, System.Web.HttpContext.Current.Session.Timeout, 0, 0);
                System.Web.HttpContext.Current.Cache.Insert("ActiveYearSetting", strMenu, null, System.Web.Caching.Cache.NoAbsoluteExpiration, timeOut, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            }
            else if (strMenu != cYear)
            {
                System.TimeSpan timeOut = new System.TimeSpan(0, 0, System.Web.HttpContext.Current.Session.Timeout, 0, 0);
                //Remove the cache item
                System.Web.HttpContext.Current.Cache.Remove("ActiveYearSetting");
                //Add the cache item again
                System.Web.HttpContext.Current.Cache.Insert("ActiveYearSetting", strMenu, null, System.Web.Caching.Cache.NoAbsoluteExpiration, timeOut, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            }
        }
        else
        {
            // With no year setting row, the cached text becomes empty and SearchFromDate becomes
            // today's date as a string formatted with MDateFormat, whereas the other branch stores
            // a DateTime.
            System.TimeSpan timeOut = new System.TimeSpan(0, 0, System.Web.HttpContext.Current.Session.Timeout, 0, 0);
            //Remove the cache item
            System.Web.HttpContext.Current.Cache.Remove("ActiveYearSetting");
            //Add the cache item again
            System.Web.HttpContext.Current.Cache.Insert("ActiveYearSetting", "", null, System.Web.Caching.Cache.NoAbsoluteExpiration, timeOut, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            Session["SearchFromDate"] = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());

        }
    }

    /// <summary>
    /// Shows the cached year range in the master page labels lblYear and lblYearData, shortening
    /// full month names. For example, "April 2023 - March 2024" becomes "Apr 2023 - Mar 2024".
    /// Page_Load calls it before GenerateMenu, so on the first build it shows whatever the cache
    /// held beforehand.
    /// </summary>
    private void LoadYear()
    {
        Label lblYear = (Label)Master.FindControl("lblYear");
        String cYear = Convert.ToString(Cache["ActiveYearSetting"]);
        Label lblYearData = (Label)Master.FindControl("lblYearData");
        // Convert.ToString turns a missing cache entry into an empty string, so only the empty
        // check matters here; an empty value clears the data label and leaves lblYear unchanged.
        if (cYear != null && cYear != "")
        {
            lblYear.Text = rm.GetString("Year", ci);
            lblYearData.Text = cYear;
            if (lblYearData.Text.Contains("January"))
            {
                lblYearData.Text = lblYearData.Text.Replace("January", "Jan");
            }
            if (lblYearData.Text.Contains("February"))
            {
                lblYearData.Text = lblYearData.Text.Replace("February", "Feb");
            }
            if (lblYearData.Text.Contains("March"))
            {
                lblYearData.Text = lblYearData.Text.Replace("March", "Mar");
            }

            if (lblYearData.Text.Contains("April"))
            {
                lblYearData.Text = lblYearData.Text.Replace("April", "Apr");
            }
            if (lblYearData.Text.Contains("May"))
            {
                lblYearData.Text = lblYearData.Text.Replace("May", "May");
            }
            if (lblYearData.Text.Contains("June"))
            {
                lblYearData.Text = lblYearData.Text.Replace("June", "Jun");
            }
            if (lblYearData.Text.Contains("July"))
            {
                lblYearData.Text = lblYearData.Text.Replace("July", "Jul");
            }
            if (lblYearData.Text.Contains("August"))
            {
                lblYearData.Text = lblYearData.Text.Replace("August", "Aug");
            }
            if (lblYearData.Text.Contains("September"))
            {
                lblYearData.Text = lblYearData.Text.Replace("September", "Sep");
            }
            if (lblYearData.Text.Contains("October"))
            {
                lblYearData.Text = lblYearData.Text.Replace("October", "Oct");
            }
            if (lblYearData.Text.Contains("November"))
            {
                lblYearData.Text = lblYearData.Text.Replace("November", "Nov");
            }
            if (lblYearData.Text.Contains("December"))
            {
                lblYearData.Text = lblYearData.Text.Replace("December", "Dec");
            }



        }
        else
        {
            lblYearData.Text = string.Empty;

        }
    }
    /// <summary>
    /// Fills the form from the permission record named by the Permission_Id query parameter and
    /// pre-selects the radio button for its status. A record already Rejected gets extra role
    /// checks: an approver can act only while the permission date has not passed, and the remarks
    /// become read-only.
    /// </summary>
    private void SanctionViewDetails()
    {
        DataSet ds = new DataSet();
        ds = objLeaveApplicationEventData.GetEmployeeGroupName(Convert.ToInt32(Session["EmpAutoId"]));

        Permission_Id = Convert.ToInt32(Request.QueryString["Permission_Id"]);
        // Row 0 is read without a count check, so the query must return the record.
        dtSanctionView = objPermissionEventData.GetPermissionByPermissionId(Permission_Id);

        string strEmpLastName = "";
        // A null last name gives an empty string, so the displayed name becomes the first name
        // followed by a single space.
        if (dtSanctionView.Rows[0]["Employee_LastName"] != System.DBNull.Value)
        {
            strEmpLastName = dtSanctionView.Rows[0]["Employee_LastName"].ToString();
        }
        lblempid.Text = dtSanctionView.Rows[0]["Employee_code_id"].ToString();
        lbl_EmployeeName.Text = dtSanctionView.Rows[0]["Employee_FirstName"].ToString() + " " + strEmpLastName;
        EmployeeEamilId = dtSanctionView.Rows[0]["EmailId"].ToString();
        lblPermissionDate.Text = Convert.ToDateTime(dtSanctionView.Rows[0]["Permission_Date"]).ToString(Session["MDateFormat"].ToString());

        // The stored from time is split on spaces, and the first two parts (date and time) are
        // joined and parsed again. The value's text form must therefore contain at least one
        // space; fewer parts throws an index error.
        String[] strPermissionFromDateTime = dtSanctionView.Rows[0]["Permission_FromTime"].ToString().Split(" ".ToCharArray());
        string PermissionFromDate = strPermissionFromDateTime[0].ToString() + " " + strPermissionFromDateTime[1].ToString();
        // The display combines the date in MDateFormat with the time in MTimeFormat;
        // btn_Save_Click later converts this same text back using those two formats.
        lblPermissionFromTime.Text = Convert.ToDateTime(strPermissionFromDateTime[0]).ToString(Session["MDateFormat"].ToString()) + " " + DateTime.Parse(PermissionFromDate).ToString(Session["MTimeFormat"].ToString());

        String[] strPermissionToDateTime = dtSanctionView.Rows[0]["Permission_ToTime"].ToString().Split(" ".ToCharArray());
        string strPermissionToDate = strPermissionToDateTime[0].ToString() + " " + strPermissionToDateTime[1].ToString();
        lblPermissionToTime.Text = Convert.ToDateTime(strPermissionToDateTime[0]).ToString(Session["MDateFormat"].ToString()) + " " + DateTime.Parse(strPermissionToDate).ToString(Session["MTimeFormat"].ToString());

        // These view state keys mirror the label texts.
        ViewState["vPermissionFromTime"] = lblPermissionFromTime.Text.ToString();
        ViewState["vPermissionToTime"] = lblPermissionToTime.Text.ToString();

        lblReason.Text = HttpUtility.HtmlEncode(dtSanctionView.Rows[0]["Permission_Reason"].ToString());
        // Records the status the record had when the page was first shown.
        ViewState["StatusOnLoad"] = dtSanctionView.Rows[0]["Permission_Status"].ToString();

        // Pending, Forwarded and Approved records simply check their own radio button. A Rejected
        // record instead takes the radio button named by the Status query parameter, which
        // Page_Load sets before calling this method.
        if (dtSanctionView.Rows[0]["Permission_Status"].ToString() == "Pending")
        {
            rbPending.Checked = true;
        }
        else if (dtSanctionView.Rows[0]["Permission_Status"].ToString() == "Forwarded")
        {
            rbForwarded.Checked = true;
        }
        else if (dtSanctionView.Rows[0]["Permission_Status"].ToString() == "Rejected")
        {
            if (Status == "Approved")
            {
                rbApproved.Checked = true;
            }
            else if (Status == "Forwarded")
            {
                rbForwarded.Checked = true;
            }
            else if (Status == "Pending")
            {
                rbPending.Checked = true;
            }
            else if (Status == "Rejected")
            {
                rbRejected.Checked = true;
            }
            // Fetches the reporting-to and authority pair for the Rejected case; Page_Load fetches
            // it again after this call returns.
            ds_ReportingToSanctionAuthorityList = objLeaveApplicationEventData.SelectReportingToSanctionAuthorityForPermission(PermissionApplication_Id);
            if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin")
            {

                if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Reporting_To"]) && Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Leave_Sanc_Authority"]))
                {
                    // ToShortDateString followed by a parse drops the time of day, so the
                    // comparison is by day. A permission dated today or later can still be
                    // changed; a past one disables Save.
                    DateTime systemDate = System.DateTime.Now;
                    string systemDate1 = systemDate.ToShortDateString();

                    if (Convert.ToDateTime(dtSanctionView.Rows[0]["Permission_Date"]) >= Convert.ToDateTime(systemDate1))
                    {
                        if (Status == "Approved")
                        {
                            rbApproved.Checked = true;
                        }
                        else if (Status == "Forwarded")
                        {
                            rbForwarded.Checked = true;
                        }
                        else if (Status == "Pending")
                        {
                            rbPending.Checked = true;
                        }
                        else if (Status == "Rejected")
                        {
                            rbRejected.Checked = true;
                        }

                        rbApproved.Enabled = true;
                    }
                    else
                    {

                        btn_Save.Enabled = false;

                        btn_Save.OnClientClick = null;
                    }
                }
                else if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Reporting_To"]))
                {
                    DateTime systemDate = System.DateTime.Now;
                    string systemDate1 = systemDate.ToShortDateString();

                    if (Convert.ToDateTime(dtSanctionView.Rows[0]["Permission_Date"]) >= Convert.ToDateTime(systemDate1))
                    {
                        rbForwarded.Enabled = true;
                        rbPending.Enabled = false;
                    }
                    else
                    {

                        btn_Save.Enabled = false;

                        btn_Save.OnClientClick = null;
                    }
                }
                else if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Leave_Sanc_Authority"]))
                {
                    string systemDate1 = System.DateTime.Now.ToShortDateString();

                    if (Convert.ToDateTime(dtSanctionView.Rows[0]["Permission_Date"]) >= Convert.ToDateTime(systemDate1))
                    {
                        rbApproved.Enabled = true;
                        rbPending.Enabled = true;


                        if (Status == "Approved")
                        {
                            rbApproved.Checked = true;
                        }
                        else if (Status == "Forwarded")
                        {
                            rbForwarded.Checked = true;
                        }
                        else if (Status == "Pending")
                        {
                            rbPending.Checked = true;
                        }
                        else if (Status == "Rejected")
                        {
                            rbRejected.Checked = true;
                        }

                    }
                    else
                    {

                        btn_Save.Enabled = false;

                        btn_Save.OnClientClick = null;
                    }
                }


            }
            // Remarks become read-only for every Rejected record, whatever the user's role or the
            // date.
            txtRemarks.ReadOnly = true;
        }

        else if (dtSanctionView.Rows[0]["Permission_Status"].ToString() == "Approved")
        {
            rbApproved.Checked = true;
        }
    }

    /// <summary>
    /// Parses both times, subtracts, and cuts the TimeSpan text at its last colon to drop the
    /// seconds. Example: 09:30 to 11:45 gives "02:15:00", which becomes "02:15". An end time before
    /// the start gives a negative result such as "-01:00", and a span over a day keeps its day
    /// part, such as "1.02:15".
    /// </summary>
    public string CalculateNumberOfHoursApplied(string startTime, string EndTime)
    {
        TimeSpan tsHoursApplied;
        tsHoursApplied =  new TimeSpan();
        DateTime dtStartTime =DateTime.Parse( startTime);
        tsHoursApplied = DateTime.Parse(EndTime).Subtract(dtStartTime);
        string strHoursApplied = tsHoursApplied.ToString();
        int LastIndexOfSemiColan = strHoursApplied.LastIndexOf(':');
        string strTotalHoursCount = strHoursApplied.Remove(LastIndexOfSemiColan);

        return strTotalHoursCount;
    }

    /// <summary>
    /// Builds and sends the permission status mail from the template "Permission Application
    /// Sanction By Reporting to Person", choosing recipients from the status and the logged-in
    /// user's address. If the template is missing or any step throws, the attempt is recorded with
    /// InsertLeaveApplicationDetailsInEmailTrigger and checkEmail is cleared. btn_Save_Click must
    /// set Employee_Code_Id and EmployeeName first, because the subject reads them.
    /// </summary>
    private void SendMailToApplicant(string empEmailId, string strReportingToEmailId, string strSanctionEmailId, string Status, string Remarks, string EmployeeCodeId, string TotalHours, string levelName)
    {
        MailMessage email = new MailMessage();
        string strBody;
        DataTable dtblEmployeeRecord = new DataTable();
        string strFrmID = string.Empty;
        try
        {
            string strScriptCategory = "Permission Application Sanction By Reporting to Person";
            dtblEmployeeRecord = objLeaveApplicationEventData.GetEmailScripts(strScriptCategory);
            if (dtblEmployeeRecord.Rows.Count > 0)
            {

                strBody = dtblEmployeeRecord.Rows[0]["ScriptText"].ToString();
                // The sender address comes from the FromId application setting; it is also kept as
                // text for the failure record.
                email.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
                strFrmID = Convert.ToString(ConfigurationManager.AppSettings.Get("FromId"));
                // A forwarded application goes To the sanction authority, with the applicant in
                // CC.
                if (Status == "Forwarded")
                {
                    if (strSanctionEmailId != string.Empty)
                    {
                        email.To.Add(new MailAddress(strSanctionEmailId));
                    }
                    if (empEmailId != string.Empty)
                    {
                        email.CC.Add(new MailAddress(empEmailId));
                    }
                }
                // For other statuses with a known login address: if the authority and reporting-to
                // addresses differ, a login matching the authority mails the applicant with the
                // reporting-to person in CC, and a login matching the reporting-to person mails
                // only the applicant. Example: the authority approves, so the applicant receives
                // the mail and the reporting-to person is copied.
                if (Session["loginEmailId"] != null && Session["loginEmailId"].ToString() != string.Empty)
                {
                    if (strSanctionEmailId != strReportingToEmailId)
                    {
                        if (Status != "Forwarded")
                        {
                            if (Session["loginEmailId"].ToString() == strSanctionEmailId)
                            {
                                if (empEmailId != string.Empty)
                                {
                                    email.To.Add(new MailAddress(empEmailId));
                                }
                                if (strReportingToEmailId != string.Empty)
                                {
                                    email.CC.Add(new MailAddress(strReportingToEmailId));
                                }
                            }

                            if (Session["loginEmailId"].ToString() == strReportingToEmailId)
                            {
                                if (empEmailId != string.Empty)
                                {
                                    email.To.Add(new MailAddress(empEmailId));
                                }
                            }
                        }
                    }
                    else
                    {
                        if (Status != "Forwarded")
                        {
                            if (empEmailId != string.Empty)
                            {
                                email.To.Add(new MailAddress(empEmailId));
                            }
                        }
                    }
                }
                else
                {
                    if (Status != "Forwarded")
                    {
                        if (empEmailId != string.Empty)
                        {
                            email.To.Add(new MailAddress(empEmailId));
                        }
                    }
                }

                // The raw status code is kept because Status is replaced below by its localised
                // text, and the approval link depends on the code.
                string strStatusCode = Status;

                if (Status == "Approved")
                {
                    Status = rm.GetString("btn_Approved", ci);
                }
                else if (Status == "Forwarded")
                {
                    Status = rm.GetString("btn_Forwarded", ci);
                }
                else if (Status == "Pending")
                {
                    Status = rm.GetString("btn_Pending", ci);
                }
                else if (Status == "Rejected")
                {
                    Status = rm.GetString("btn_Reject", ci);
                }
                // LevelId is taken from the query string when the session has none; ToString on a
                // missing parameter throws, and the catch below then records the mail as unsent.
                if(Convert.ToString(Session["LevelId"]) == string.Empty)
                {
                    Session["LevelId"] = Request.QueryString["LevelId"].ToString();
                }
                Permission_Id = Convert.ToInt32(Request.QueryString["Permission_Id"]);
                // Subject layout: localised prefix, date, then employee code and name, then level
                // name and localised status, separated by " - " and " | ".
                email.Subject = rm.GetString("email_YourPermissionApplicationFor", ci) + " - " + lblPermissionDate.Text + " | " + Employee_Code_Id + " - " + EmployeeName + " | " + levelName + " - " + Status;


                // Template placeholders have the form <<Name>>. Each Replace changes every
                // occurrence, and a placeholder absent from the template is simply left out.
                email.Body = strBody.Replace("<<lblPermissionSanction>>", rm.GetString("email_PermissionForm", ci));

                email.Body = email.Body.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
                email.Body = email.Body.Replace("<<EmployeeId>>", EmployeeCodeId);

                email.Body = email.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
                email.Body = email.Body.Replace("<<EmployeeName>>", lbl_EmployeeName.Text);

                email.Body = email.Body.Replace("<<lblPermissionDate>>", rm.GetString("Permission_PermissionDate", ci));
                email.Body = email.Body.Replace("<<PermissionDate>>", lblPermissionDate.Text);

                email.Body = email.Body.Replace("<<lblNumberOfHoursApplied>>", rm.GetString("email_NumberOfHoursApplied", ci));
                email.Body = email.Body.Replace("<<NumberOfHoursApplied>>", TotalHours);

                email.Body = email.Body.Replace("<<lblPermission>>", rm.GetString("Dash_Permission", ci));

                email.Body = email.Body.Replace("<<lblFromTime>>", rm.GetString("email_FromDate", ci));
                email.Body = email.Body.Replace("<<FromTime>>", lblPermissionFromTime.Text);


                email.Body = email.Body.Replace("<<lblToTime>>", rm.GetString("email_ToDate", ci));
                email.Body = email.Body.Replace("<<ToTime>>", lblPermissionToTime.Text);

                email.Body = email.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
                email.Body = email.Body.Replace("<<Status>>", Status);

                email.Body = email.Body.Replace("<<lblReason>>", rm.GetString("email_Reason", ci));
                // lblReason.Text is already HTML-encoded, so the reason appears in the HTML body
                // as entered.
                email.Body = email.Body.Replace("<<Reason>>", lblReason.Text);

                email.Body = email.Body.Replace("<<lblRemarks>>", rm.GetString("email_Remarks", ci));
                // Remarks here is the untrimmed text box value the caller passes, not the
                // quote-doubled field used for the database.
                email.Body = email.Body.Replace("<<Remarks>>", Remarks);

                // Forwarded and Pending mails carry an approval link built from HostServerURL with
                // Permission_Id, LevelId, Status and ApprovalType=Permission. Other statuses
                // remove the link's opening text, which works only if the template contains that
                // exact string.
                if (strStatusCode == "Forwarded" || strStatusCode == "Pending")
                {
                    email.Body = email.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?Permission_Id=" + Convert.ToString(Permission_Id) + "&LevelId=" + Session["LevelId"] + "&Status=" + strStatusCode + "&ApprovalType=" + "Permission");
                }
                else
                {
                    string strLink = "<a href=<<LinkData>>>" + "<font face=\"Arial\" size=\"2\">Click here for approval</font>";
                    email.Body = email.Body.Replace(strLink, string.Empty);
                }


                objClassCommon.SendMail(email);
            }
            else
            {
                // Without a template, the attempt is recorded with an empty body, and checkEmail
                // selects the "email not sent" alert.
                objLeaveApplicationEventData.InsertLeaveApplicationDetailsInEmailTrigger(Permission_Id, strFrmID, empEmailId, strReportingToEmailId, rm.GetString("email_YourPermissionApplicationFor", ci) + " - " + lblPermissionDate.Text + " | " + Status, email.Body.ToString(), "", "PermissionSanction");
                checkEmail = false;
            }
        }
        catch
        {
            // Any exception in building or sending ends up here; if the recording call itself
            // fails, that exception propagates to btn_Save_Click.
            objLeaveApplicationEventData.InsertLeaveApplicationDetailsInEmailTrigger(Permission_Id, strFrmID, empEmailId, strReportingToEmailId, rm.GetString("email_YourPermissionApplicationFor", ci) + " - " + lblPermissionDate.Text + " | " + Status, email.Body.ToString(), "", "PermissionSanction");
            checkEmail = false;
        }
    }

    #region Methods


    /// <summary>
    /// Sets every static caption from resources. Page_Load calls it on every request, which resets
    /// captions that ApprovalforEmailtrigger changed on an earlier load.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("Transaction_PermissionSanction_PermissionSanction", ci);
        lbl_EmpName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_Permissiondate.Text = rm.GetString("Permission_PermissionDate", ci);
        lbl_PermissionFromTime.Text = rm.GetString("PermissionSanction_PermissionFromTime", ci);
        lbl_PermissionToTime.Text = rm.GetString("PermissionSanction_PermissionToTime", ci);
        lbl_Reason.Text = rm.GetString("email_Reason", ci);
        lbl_Remarks.Text = rm.GetString("email_Remarks", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);

        // The two button captions are prefixed with two non-breaking spaces.
        btn_Save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci); ;
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        lbl_empid.Text = rm.GetString("email_EmployeeId", ci);

        rbApproved.Text = rm.GetString("btn_Approved", ci);
        rbForwarded.Text = rm.GetString("btn_Forwarded", ci);
        rbPending.Text = rm.GetString("btn_Pending", ci);
        rbRejected.Text = rm.GetString("btn_Reject", ci);
        lblLoading.Text = rm.GetString("ProgressBarText", ci);
    }


    /// <summary>
    /// Checks the view right for page 248 for the session user group. With no matching row, it
    /// builds the menu if this session has none yet, sets the "PermissionTransaction" menu and
    /// redirects to the transaction landing page, which ends the response.
    /// </summary>
    private void UserRights()
    {
        DataSet userRights = new DataSet();
        Cls_CheckUser checkUser = new Cls_CheckUser();
        userRights = checkUser.checkRights(248, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (userRights.Tables[0].Rows.Count == 0)
        {
            if (Convert.ToString(Session["TopMenuPrevious"]) == "")
            {
                LoadYear();
                GenerateMenu();
                loadMenu();
            }
            objClassCommon.menu("PermissionTransaction", "25");
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }

    #region Page_Controls

    /// <summary>
    /// Renders the permission conversation as a server table in divLeaveConversation. Each row has
    /// the timestamp in the session date and time formats, the commenter's name and the encoded
    /// comment. It fills a parallel DataTable that buildPage turns into strHtml.
    /// </summary>
    private void ControlCreation()
    {
        DataTable dtblControl = new DataTable();
        dtblControl.TableName = "dtReplyResend";

        DataColumn myDataColumn = new DataColumn("Date");
        DataColumn myDataColumn1 = new DataColumn("Comments By");
        DataColumn myDataColumn2 = new DataColumn("Comments");
        //Add the Columns to the DataTable.
        dtblControl.Columns.Add(myDataColumn);
        dtblControl.Columns.Add(myDataColumn1);
        dtblControl.Columns.Add(myDataColumn2);

        // The container is cleared first, so the table is never duplicated if this method runs
        // twice in one request.
        divLeaveConversation.Controls.Clear();

        System.Data.DataRow drControl;
        DataSet permissionConversation = new DataSet();
        permissionConversation = objPermissionEventData.GetPermissionConversation(Convert.ToInt32(Request.QueryString["Permission_Id"]));
        if (permissionConversation != null)
        {
            if (permissionConversation.Tables[0].Rows.Count > 0)
            {
                //Create a new table object.
                Table tbl = new Table();
                tbl.BorderWidth = 1;
                tbl.CellPadding = 5;
                tbl.CellSpacing = 0;
                tbl.CssClass = "table das-table1";
                tbl.Attributes.Add("border", "1");

                //Create a Header Row.
                TableHeaderRow tblHdr = new TableHeaderRow();
                tblHdr.CssClass = "empheader";

                //Add Table Headers...
                TableHeaderCell tblCell0 = new TableHeaderCell();
                tblCell0.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
                tblCell0.HorizontalAlign = HorizontalAlign.Left;
                tblHdr.Cells.Add(tblCell0);

                TableHeaderCell tblCell1 = new TableHeaderCell();
                tblCell1.Text = rm.GetString("leaveConversationHeading1", ci);
                tblCell1.HorizontalAlign = HorizontalAlign.Left;
                tblHdr.Cells.Add(tblCell1);

                TableHeaderCell tblCell2 = new TableHeaderCell();
                tblCell2.Text = rm.GetString("leaveConversationHeading2", ci);
                tblCell2.HorizontalAlign = HorizontalAlign.Left;
                tblHdr.Cells.Add(tblCell2);



                //Add Header Row to Table.
                tbl.Rows.Add(tblHdr);

                //Add a Row in the table.
                if (permissionConversation.Tables[0].Rows.Count > 0)
                {
                    int i = 0;
                    foreach (DataRow dr in permissionConversation.Tables[0].Rows)
                    {
                        drControl = dtblControl.NewRow();
                        TableRow tr1 = new TableRow();
                        TableCell tc0 = new TableCell();
                        Label lblLeaveConversationRepliedOn = new Label();

                        tc0.BorderWidth = 1;
                        tc0.Width = 200;
                        tc0.BorderColor = System.Drawing.Color.White;
                        // The row index suffix keeps the IDs of the dynamically added labels
                        // unique within the table.
                        lblLeaveConversationRepliedOn.ID = "lblLeaveConversationRepliedOn" + i;
                        lblLeaveConversationRepliedOn.Text = Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MTimeFormat"].ToString());

                        drControl["Date"] = Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MTimeFormat"].ToString());
                        tc0.Controls.Add(lblLeaveConversationRepliedOn);
                        tr1.Cells.Add(tc0);


                        TableCell tc1 = new TableCell();
                        Label lblLeaveConversationCommentsBy = new Label();
                        tc1.Width = 200;
                        lblLeaveConversationCommentsBy.ID = "lblLeaveConversationCommentsBy" + i;
                        // GetEmployeeName runs twice per row, once for the label and once for the
                        // data table, so each row costs two lookups.
                        lblLeaveConversationCommentsBy.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                        drControl["Comments By"] = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                        tc1.Controls.Add(lblLeaveConversationCommentsBy);
                        tr1.Cells.Add(tc1);

                        TableCell tc2 = new TableCell();
                        Label lblLeaveConversationComments = new Label();
                        lblLeaveConversationComments.ID = "lblLeaveConversationComments" + i;
                        // Comments are HTML-encoded for the page label.
                        lblLeaveConversationComments.Text = HttpUtility.HtmlEncode(dr["Comments"].ToString());
                        drControl["Comments"] = dr["Comments"].ToString();
                        tc2.Controls.Add(lblLeaveConversationComments);
                        tr1.Cells.Add(tc2);

                        //Add Row to Table.
                        tbl.Rows.Add(tr1);
                        i = i + 1;
                        dtblControl.Rows.Add(drControl);
                    }
                }

                //Add Table to Placeholder.
                divLeaveConversation.Controls.Add(tbl);
            }
        }
        // The HTML copy is built only when there are conversation rows.
        if (permissionConversation.Tables[0].Rows.Count > 0)
        {
            strHtml = buildPage("Test", dtblControl);
        }
    }

    /// <summary>
    /// Returns a standalone HTML document with one table: the column names of myDT form a header
    /// row, and each data row becomes a row of font-wrapped cells. The third column (index 2) gets
    /// 60% of the width.
    /// </summary>
    public string buildPage(string strPageTitle, DataTable myDT)
    {
        StringBuilder myStrBuilder = new StringBuilder();

        myStrBuilder.Append("<html>");
        myStrBuilder.Append("<head>");
        myStrBuilder.Append("<title>");

        myStrBuilder.Append(strPageTitle);
        myStrBuilder.Append("</title>");
        myStrBuilder.Append(@"<style type='text/css'>");
        myStrBuilder.Append(@".Header {color: #FFFFFF; font-family: Arial;font-size: x-small;font-weight: bold;}");
        myStrBuilder.Append(@".rows {font-family: Arial; font-size: x-small;background-color:#FFE3B9}");
        myStrBuilder.Append(@".rowsNew {font-family: Arial; font-size: x-small;background-color:#FFEED5}");
        myStrBuilder.Append(@"</style>");
        myStrBuilder.Append("</head>");
        myStrBuilder.Append("<body>");
        myStrBuilder.Append("<table border='1' cellpadding='2' style='border-collapse: collapse' bordercolor='#666666' width='700'>");

        //Write the table headings
        myStrBuilder.Append("  <tr bgcolor='#003466'>");

        foreach (DataColumn dCol in myDT.Columns)
        {
            myStrBuilder.Append("<td><span class='Header'>" + dCol.ColumnName.ToString() + "</span></td>");
        }
        myStrBuilder.Append("  </tr>");

        int dataRowIndex = 0;
        int j = 0;

        //Loop through the rows
        foreach (DataRow dRow in myDT.Rows)
        {
            dataRowIndex = 0;

            if ((j % 2 == 0))
            {
                myStrBuilder.Append("  <tr>");
            }
            else
            {
                myStrBuilder.Append("  <tr>");
            }

            foreach (DataColumn dCol in myDT.Columns)
            {
                if (dataRowIndex == 2)
                {
                    myStrBuilder.Append("<td width='60%'><font face='Arial' size='2'>" + dRow[dCol.ColumnName].ToString() + "</font></td>");
                }
                else
                {
                    myStrBuilder.Append("<td><font face='Arial' size='2'>" + dRow[dCol.ColumnName].ToString() + "</font></td>");
                }
                dataRowIndex = dataRowIndex + 1;
            }

            myStrBuilder.Append("  </tr>");

            j++;
        }

        myStrBuilder.Append("</table>");
        myStrBuilder.Append("</body>");
        myStrBuilder.Append("</html>");

        return myStrBuilder.ToString();
    }


    #endregion
    #endregion
    #region Events

    /// <summary>
    /// Saves the approver's decision. With all five reason-entry session values empty, it updates
    /// the permission application, sends mail and SMS, and returns to the sanction list. Otherwise
    /// it records the reason approval on the trigger row and sends MailSend's notification.
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        string strhdnEmpID = Session["hdnEmpID"].ToString();
        string strReportName = Session["HdnReportName"].ToString();
        string strFrom = Session["HdnFrom"].ToString();
        string strTo = Session["HdnTo"].ToString();

        string strReport = Session["HdnReport"].ToString();
        string strAuthority = Session["HdnAuthority"].ToString();

        // Any non-empty value among these five sends the click to the reason-entry branch below.
        if (strhdnEmpID=="" & strReportName=="" & strFrom=="" & strReport == "" & strAuthority == "")
        {
            // When a LevelId is in the query string, it and the sanction list filter values in
            // session are given defaults where empty; the status filter defaults to "All".
            if (Request.QueryString["LevelId"] != null && Request.QueryString["LevelId"] != String.Empty)
            {
                if (Convert.ToString(Session["LevelId"]) == string.Empty)
                {
                    Session["LevelId"] = Request.QueryString["LevelId"].ToString();
                }
                if (Convert.ToString(Session["PermissionFrom_Date"]) == string.Empty)
                {
                    Session["PermissionFrom_Date"] = "";
                }
                if (Convert.ToString(Session["To_Date"]) == string.Empty)
                {
                    Session["To_Date"] = "";
                }
                if (Convert.ToString(Session["PermissionSanctionStatus"]) == string.Empty)
                {
                    Session["PermissionSanctionStatus"] = "All";
                }
                if (Convert.ToString(Session["strSwipeCardNo"]) == string.Empty)
                {
                    Session["strSwipeCardNo"] = "";
                }
                if (Convert.ToString(Session["strEmployeeName"]) == string.Empty)
                {
                    Session["strEmployeeName"] = "";
                }
                if (Convert.ToString(Session["strEmployeeCodeId"]) == string.Empty)
                {
                    Session["strEmployeeCodeId"] = "";
                }
            }
            Permission_Id = Convert.ToInt32(Request.QueryString["Permission_Id"]);

            // The record is reloaded on every save, so the employee details come from the database
            // rather than the labels.
            dtSanctionView = objPermissionEventData.GetPermissionByPermissionId(Permission_Id);
            // The save proceeds unless the user is SuperAdmin and also has HasSpecialRights set to
            // "True", and only if the record exists. Example: SuperAdmin with HasSpecialRights
            // "False" proceeds; SuperAdmin with "True" leaves the click without any effect.
            if ((Convert.ToString(Session["UserGroupName"]) != "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) != "True") && dtSanctionView.Rows.Count > 0)
            {

                // Null columns leave these fields at their defaults: null strings and an
                // Employee_Id of 0.
                if (dtSanctionView.Rows[0]["EmailId"] != System.DBNull.Value)
                {
                    EmployeeEamilId = dtSanctionView.Rows[0]["EmailId"].ToString();
                }
                if (dtSanctionView.Rows[0]["Employee_Id"] != System.DBNull.Value)
                {
                    Employee_Id = Convert.ToInt32(dtSanctionView.Rows[0]["Employee_Id"]);
                }
                if (dtSanctionView.Rows[0]["Employee_Code_Id"] != System.DBNull.Value)
                {
                    Employee_Code_Id = dtSanctionView.Rows[0]["Employee_Code_Id"].ToString();
                }
                if (dtSanctionView.Rows[0]["Employee_FirstName"] != System.DBNull.Value)
                {
                    EmployeeName = dtSanctionView.Rows[0]["Employee_FirstName"].ToString();
                }
                if (dtSanctionView.Rows[0]["name"] != System.DBNull.Value)
                {
                    strlevelName = dtSanctionView.Rows[0]["name"].ToString();
                }
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                gstrTimeFormat = Convert.ToString(Session["MTimeFormat"]);

                string strStartDateTime = string.Empty;
                string strEndDateTime = string.Empty;
                // The displayed from and to texts were written with the session date and time
                // formats, so the same combined pattern is used to convert them for the hour
                // calculation.
                strStartDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, lblPermissionFromTime.Text, "B");
                strEndDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, lblPermissionToTime.Text, "B");


                string strTotalHours = string.Empty;
                strTotalHours = CalculateNumberOfHoursApplied(strStartDateTime, strEndDateTime);
                // No radio button checked leaves Status empty, which shows the "choose an option"
                // alert and stops the save.
                if (rbApproved.Checked)
                {
                    Status = "Approved";
                }
                else if (rbForwarded.Checked)
                {
                    Status = "Forwarded";
                }
                else if (rbPending.Checked)
                {
                    Status = "Pending";
                }
                else if (rbRejected.Checked)
                {
                    Status = "Rejected";
                }
                else
                {
                    Status = string.Empty;
                }
                if (Status=="")
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_ChooseOption", ci) + "');", true);
                    return;
                }
                if (rbApproved.Checked)
                {
                    Status = "Approved";
                }
                else if (rbForwarded.Checked)
                {
                    Status = "Forwarded";
                }
                else if (rbPending.Checked)
                {
                    Status = "Pending";
                }
                else if (rbRejected.Checked)
                {
                    Status = "Rejected";
                }
                else
                {
                    Status = string.Empty;
                }
                // Both branches refuse a save whose chosen status equals the Status query
                // parameter. Example: a page opened with Status=Forwarded and saved with Forwarded
                // still checked shows "select any other option".
                if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
                {
                    if (Request.QueryString["Status"] == Status)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_SelectAnyOtherOption", ci) + "');", true);

                        return;
                    }
                }
                else
                {
                    if (Request.QueryString["Status"] == Status)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_SelectAnyOtherOption", ci) + "');", true);

                        return;
                    }
                }

                // Single quotes are doubled for the data-layer calls below; for example, "it's" is
                // stored as "it''s". The mail receives the untouched text box value instead.
                Remarks = txtRemarks.Text.Trim().Replace("'", "''");
                try
                {
                    // The conversation entry is written before the sanction status update; both
                    // record the current user's EmpAutoId.
                    objPermissionEventData.UpdatePermissionApplicationConversation(Permission_Id, Status, Convert.ToInt32(Session["EmpAutoId"]), Remarks, Convert.ToInt32(Session["EmpAutoId"]));
                    objPermissionEventData.UpdatePermissionSanction(Permission_Id, Status, Remarks, Convert.ToInt32(Session["EmpAutoId"]));
                    cls_Common clscom = new cls_Common();

                    string gstrPunch1;
                    // The permission date label is converted back from MDateFormat, and that
                    // single day is passed as both start and end to UpdateProcessedDataFlag with a
                    // flag of 0.
                    gstrPunch1 = clscom.DateConvertion(gstrDateFormat, lblPermissionDate.Text);

                    objLeaveApplicationEventData.UpdateProcessedDataFlag(Employee_Id, gstrPunch1, gstrPunch1, 0);

                    // The authority and reporting-to addresses are looked up by Employee_Id; a
                    // null or empty column leaves the authority field null and the reporting-to
                    // address empty.
                    ds_EmailIdOfSanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(Employee_Id);
                    if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows.Count > 0)
                    {
                        if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"] != System.DBNull.Value && ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString() != "")
                        {
                            strEmailIdSanctionAuthority = ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString();
                        }
                    }
                    dsEmailIdOfReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(Employee_Id);
                    string strEmailIdReportingTo = string.Empty;
                    if (dsEmailIdOfReportingTo.Tables[0].Rows.Count > 0)
                    {
                        if (dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"] != System.DBNull.Value && dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty)
                        {
                            strEmailIdReportingTo = dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString();
                        }
                    }
                    // Mail is sent only when the isRequiredEmail setting converts to 1; a missing
                    // setting converts to 0 and skips the mail, so checkEmail stays true.
                    if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                    {
                        SendMailToApplicant(EmployeeEamilId, strEmailIdReportingTo, strEmailIdSanctionAuthority, Status, txtRemarks.Text, Employee_Code_Id, strTotalHours, strlevelName);
                    }


                    //*********** SMS Notification **************//

                    try
                    {
                        int i = 0;
                        // The SMS block runs only when CheckPageExistsInLicense(244) returns a
                        // positive value.
                        i = objClassCommon.CheckPageExistsInLicense(244);
                        if (i > 0)
                        {
                            DataSet dsSettings = new DataSet();
                            DataSet dsPages = new DataSet();

                            bool IsReceiverEmployee = false;
                            string Destinationkey = string.Empty;
                            string MessageKey = string.Empty;
                            string Url = string.Empty;
                            string strMobileNo = string.Empty;
                            string strName = string.Empty;
                            string strPageName = string.Empty;
                            bool isEmpFound = false;

                            // Each status maps to the template page name that GetTemplateStauts
                            // and GetReceiversDetails look up; the SMS is sent only when that
                            // template's Status column is true.
                            if (Status == "Pending")
                            {
                                strPageName = "Permission Application - Apply";
                            }
                            else if (Status == "Forwarded")
                            {
                                strPageName = "Permission Application - Forward";
                            }
                            else if (Status == "Approved")
                            {
                                strPageName = "Permission Application - Approved";
                            }
                            else if (Status == "Rejected")
                            {
                                strPageName = "Permission Application - Rejected";
                            }

                            dsPages =objsms.GetTemplateStauts(strPageName);
                            if (dsPages.Tables.Count > 0)
                            {
                                if (dsPages.Tables[0].Rows.Count > 0)
                                {
                                    if (Convert.ToBoolean(dsPages.Tables[0].Rows[0]["Status"]))
                                    {
                                        dsSettings = objsms.SelectGatewayDetails();
                                        if (dsSettings.Tables.Count > 0)
                                        {
                                            if (dsSettings.Tables[0].Rows.Count > 0)
                                            {

                                                // Convert.ToString turns a DBNull column into an
                                                // empty string, so missing gateway values become
                                                // empty URL or key strings.
                                                if (dsSettings.Tables[0].Rows[0]["ServiceUrl"] != null)
                                                {
                                                    Url = Convert.ToString(dsSettings.Tables[0].Rows[0]["ServiceUrl"]);
                                                }
                                                if (dsSettings.Tables[0].Rows[0]["DestinationKey"] != null)
                                                {
                                                    Destinationkey = Convert.ToString(dsSettings.Tables[0].Rows[0]["DestinationKey"]);
                                                }
                                                if (dsSettings.Tables[0].Rows[0]["MessageKey"] != null)
                                                {
                                                    MessageKey = Convert.ToString(dsSettings.Tables[0].Rows[0]["MessageKey"]);
                                                }
                                                // When the template's ToEmployee flag is true, the
                                                // applicant's own mobile number is read so that the
                                                // applicant can also be sent the SMS.
                                                if (dsPages.Tables[0].Rows[0]["ToEmployee"] != null)
                                                {
                                                    IsReceiverEmployee = Convert.ToBoolean(dsPages.Tables[0].Rows[0]["ToEmployee"]);
                                                }
                                                if (IsReceiverEmployee == true)
                                                {
                                                    if (dtSanctionView.Rows.Count > 0)
                                                    {
                                                        if (dtSanctionView.Rows[0]["Mobile_Number"] != null)
                                                        {
                                                            strMobileNo = Convert.ToString(dtSanctionView.Rows[0]["Mobile_Number"]);
                                                        }
                                                    }
                                                }
                                                if (dtSanctionView.Rows.Count > 0)
                                                {
                                                    if (dtSanctionView.Rows[0]["Employee_FirstName"] != null)
                                                    {
                                                        strName = Convert.ToString(dtSanctionView.Rows[0]["Employee_FirstName"]);
                                                    }
                                                }
                                                DataSet ds1 = new DataSet();
                                                // GetReceiversDetails is read as two tables: table 0
                                                // row 0 holds the composed Message, and table 1
                                                // lists receivers with Receivers, Mobile_Number and
                                                // SwipeCardNo. The period text is "from To to".
                                                ds1 = objsms.GetReceiversDetails(strPageName, Employee_Code_Id, strName, Convert.ToString(lblPermissionFromTime.Text) + " To " + Convert.ToString(lblPermissionToTime.Text),"", Convert.ToString(strTotalHours));
                                                if (ds1.Tables.Count > 0)
                                                {
                                                    if (ds1.Tables[1].Rows.Count > 0)
                                                    {
                                                        foreach (DataRow dr in ds1.Tables[1].Rows)
                                                        {
                                                            // Receivers without a mobile number are logged as
                                                            // not configured instead of being sent an SMS.
                                                            if (Convert.ToString(dr["Mobile_Number"])!="")
                                                            {
                                                                blnCheckSMS = objsms.SendSMSNotifications(Url, Destinationkey, MessageKey, Convert.ToString(dr["Receivers"]), Convert.ToString(ds1.Tables[0].Rows[0]["Message"]),
                                                     Convert.ToString(dr["Mobile_Number"]), Employee_Code_Id, strPageName, Convert.ToString(dr["SwipeCardNo"]));
                                                                if (IsReceiverEmployee == true)
                                                                {
                                                                    // A receiver whose SwipeCardNo equals the
                                                                    // applicant's code marks the applicant as already
                                                                    // notified.
                                                                    if (Convert.ToString(dr["SwipeCardNo"]) == Employee_Code_Id)
                                                                    {
                                                                        isEmpFound = true;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                objsms.InsertLogDetails(strPageName, Convert.ToString(dr["SwipeCardNo"]), Employee_Code_Id, false, Convert.ToString(ds1.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        objsms.InsertLogDetails(strPageName, "", Employee_Code_Id, false, Convert.ToString(ds1.Tables[0].Rows[0]["Message"]), "Receivers are not having the configured usergroup");
                                                    }

                                                    // The applicant gets a separate SMS only when no
                                                    // receiver row matched the applicant's code.
                                                    // Example: if the applicant appears among the
                                                    // receivers, no second message is sent. With no
                                                    // mobile number, the failure is logged instead.
                                                    if (IsReceiverEmployee == true)
                                                    {

                                                        if (strMobileNo != string.Empty && isEmpFound == false)
                                                        {
                                                            blnCheckSMS = objsms.SendSMSNotifications(Url, Destinationkey, MessageKey, strName, Convert.ToString(ds1.Tables[0].Rows[0]["Message"]), Convert.ToString(strMobileNo), Employee_Code_Id, strPageName, Convert.ToString(Employee_Code_Id));
                                                        }
                                                        else if (strMobileNo == string.Empty && isEmpFound == false)
                                                        {
                                                            objsms.InsertLogDetails(strPageName, Convert.ToString(Employee_Code_Id), Employee_Code_Id, false, Convert.ToString(ds1.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                                        }
                                                    }

                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }

                    // Both alerts replace the current history entry with the permission sanction
                    // list; only the message differs, depending on whether the mail was sent.
                    if (checkEmail == true)
                    {
                        string strScript = string.Empty;
                        strScript += "<script language='javascript'>";
                        strScript += "alert('" + rm.GetString("Alert_PermissionApplicationsavedSanction", ci) + "');";
                        strScript += "location.replace('TA_UI_Transaction_Sanctions.aspx?Type=Permission');";
                        strScript += "</script>";
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
                    }
                    else
                    {
                        string strScript = string.Empty;
                        strScript += "<script language='javascript'>";
                        strScript += "alert('" + rm.GetString("Alert_PermissionApplicationsavedEmailnotsentSanction", ci) + "');";
                        strScript += "location.replace('TA_UI_Transaction_Sanctions.aspx?Type=Permission');";
                        strScript += "</script>";
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
                    }
                }
                catch (Exception error)
                {
                    throw error;
                }
            }
        }
        else
        {
            // On the reason-entry path, the remarks are mandatory; an empty box shows "Enter the
            // Reason" and nothing is saved.
            if (txtRemarks.Text != "")
            {
                // The trigger id stored in session by ApprovalforEmailtrigger identifies the row
                // to update; a missing key throws.
                int EmailTrigger = Convert.ToInt32(Session["EmailtriggetID"].ToString());
                string presentstatus = "";
                if (rbApproved.Checked)
                {
                    presentstatus = "Approved";
                }
                else if (rbPending.Checked)
                {
                    presentstatus = "Pending";
                }
                else if (rbRejected.Checked)
                {
                    presentstatus = "Rejected";
                }
                // This check is not part of the else-if chain, but the radio handlers keep only
                // one option checked, so at most one status applies.
                if (rbForwarded.Checked)
                {
                    presentstatus = "Forwarded";
                }
                // The mail is sent before the trigger update, so an exception in MailSend leaves
                // the trigger row unchanged.
                MailSend();
                DataSet dsLeaveValid = new DataSet();
                EmailEmpUpdate.ReasonEntry_ApprovalUpdateEmailTrigger(EmailTrigger, presentstatus, txtRemarks.Text);
                // The confirmation text is kept in session across the redirect to the dashboard.
                Session["LateEmailSaves"] = "Reason Save successfully";

                string strScript = string.Empty;
                strScript += "<script language='javascript'>";
                strScript += "alert('Reason Save successfully');";
                strScript += "</script>";
                Page.RegisterStartupScript("Alert", strScript);
                Response.Redirect("../DashBoard.aspx");
            }
            else
            {
                string strScript = "<script language='javascript'>";
                strScript += "alert('Enter the Reason');";
                strScript += "</script>";
                Page.RegisterStartupScript("Alert", strScript);
            }
        }
    }
    /// <summary>
    /// Sends the reason-entry notification for the employee and date held in session. When the
    /// reporting-to person is also the authority, the result goes straight to the employee with its
    /// status. Otherwise the reporting-to person forwards it to the authority, with the employee in
    /// CC, using the "Late IN Reason Approval" template and an approval link. Each address used
    /// must be non-empty, because new MailAddress on an empty string throws.
    /// </summary>
    private void MailSend()
    {
        DataTable dt = new DataTable();
        String strBody = "";
        String strTo = "";
        String fromVal = "";
        DataSet ds1 = new DataSet();

        string strhdnEmpID = Session["hdnEmpID"].ToString();
        string strReportName = Session["HdnReportName"].ToString();
        string strFrom = Session["HdnFrom"].ToString();
        string strTo1 = Session["HdnTo"].ToString();

        string strReport = Session["HdnReport"].ToString();
        string strAuthority = Session["HdnAuthority"].ToString();


        System.Net.Mail.MailMessage email = new System.Net.Mail.MailMessage();

        // Trigger addresses are read by position, as in ApprovalforEmailtrigger: row 0 employee,
        // row 1 reporting-to, row 2 authority, row 3 department.
        ds1 = getMail.SelectTriggerEmail(strhdnEmpID);
        string strReportMail = ds1.Tables[0].Rows[0]["EmployeeEmail"].ToString();
        string strReportToMail = ds1.Tables[0].Rows[1]["EmployeeEmail"].ToString();
        string strApplicatnAuth = ds1.Tables[0].Rows[2]["EmployeeEmail"].ToString();
        string strDepartment = ds1.Tables[0].Rows[3]["EmployeeEmail"].ToString();
        string strReporttoEmp = ds1.Tables[0].Rows[1]["EmployeeCodes"].ToString();
        string strApplicatnAuthEmp = ds1.Tables[0].Rows[2]["EmployeeCodes"].ToString();

        DataSet dsMailEmp = new DataSet();
        // The reason and trigger id are always fetched with the "LateEntryApproval" kind, whatever
        // the report name.
        dsMailEmp = rptEmp.SelectAbsentForEmailNotification(strhdnEmpID, strFrom, "", "LateEntryApproval");
        string strReason = dsMailEmp.Tables[0].Rows[0]["Reason"].ToString();
        string strEmailTrigger = dsMailEmp.Tables[0].Rows[0]["EmailtriggetID"].ToString();
        dt = objLeaveApplicationEventData.GetEmailScripts("Approval Mail Trigger");
        strBody = Convert.ToString(dt.Rows[0]["ScriptText"]);

        string Status = "";
        if (rbApproved.Checked)
        {
            Status = "Approved";
        }
        else if (rbPending.Checked)
        {
            Status = "Pending";
        }
        else if (rbRejected.Checked)
        {
            Status = "Rejected";
        }
        if (rbForwarded.Checked)
        {
            Status = "Forwarded";
        }
        DataTable dtdate = new DataTable();

        // HdnFrom is parsed with the current culture, and date2 holds the same day after a round
        // trip through the "dd/MMM/yyyy" text; that text then appears in the subject and body.
        System.DateTime EntrDate = System.Convert.ToDateTime(strFrom);
        System.DateTime date2 = System.Convert.ToDateTime(EntrDate.ToString("dd/MMM/yyyy"));
        // When the reporting-to and authority addresses match, the subject states the chosen
        // status; otherwise the subject always says Forwarded, because the mail goes to the
        // authority for approval.
        if (strReportToMail == strApplicatnAuth)
        {
            if (rbForwarded.Checked)
            {
                fromVal = lbl_EmployeeName.Text;
                strTo = "Timecheck Notification-Late Entry Reason -Forwarded";
                email.Subject = strTo + " | " + date2.ToString("dd/MMM/yyyy") + " | " + strhdnEmpID + " - " + fromVal;
               
            }
            else if (rbApproved.Checked)
            {
                fromVal = lbl_EmployeeName.Text;
                strTo = "Timecheck Notification-Late Entry Reason -Approved";
                email.Subject = strTo + " | " + date2.ToString("dd/MMM/yyyy") + " | " + strhdnEmpID + " - " + fromVal;
            }
            else if (rbPending.Checked)
            {
                fromVal = lbl_EmployeeName.Text;
                strTo = "Timecheck Notification-Late Entry Reason -Pending";
                email.Subject = strTo + " | " + date2.ToString("dd/MMM/yyyy") + " | " + strhdnEmpID + " - " + fromVal;
            }
            else if (rbRejected.Checked)
            {
                fromVal = lbl_EmployeeName.Text;
                strTo = "Timecheck Notification-Late Entry Reason -Rejected";
                email.Subject = strTo + " | " + date2.ToString("dd/MMM/yyyy") + " | " + strhdnEmpID + " - " + fromVal;
            }
            


        }
        else
        {

            fromVal = lbl_EmployeeName.Text;
            strTo = "Timecheck Notification-Late Entry Reason -Forwarded";
            email.Subject = strTo + " | " + date2.ToString("dd/MMM/yyyy") + " | " + strhdnEmpID + " - " + fromVal;

        }

        // Report names other than "LateEntry", "Absent" and "EarlyExit", or empty employee and
        // date values, send no mail.
        if (strhdnEmpID != "" & strReportName == "LateEntry" & strFrom != "")
        {
            if (strReportToMail == strApplicatnAuth)
            {

                // When one person holds both roles, the mail goes from the authority's address to
                // the employee and includes the status.
                email.From = new MailAddress(strApplicatnAuth);
                email.To.Add(new MailAddress(strReportMail));
                email.Body = email.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", objCultureInfo));
                email.Body = strBody.Replace("<<lblEmailNotificationapplicationform>>", "Notification for the Late IN occurence Form");
                email.Body = email.Body.Replace("<<lblemployeeid>>", "Employee ID");
                email.Body = email.Body.Replace("<<employeeid>>", strhdnEmpID);
                email.Body = email.Body.Replace("<<employeename>>", fromVal);
                email.Body = email.Body.Replace("<<lblemployeename>>", "Employee Name");
                email.Body = email.Body.Replace("<<lblDepartmentname>>", "Department");
                email.Body = email.Body.Replace("<<departmentname>>", strDepartment);
                email.Body = email.Body.Replace("<<lblShiftdate>>", "Shift Date");
                email.Body = email.Body.Replace("<<Shiftdate>>", date2.ToString("dd/MMM/yyyy"));
                email.Body = email.Body.Replace("<<lblPunchtime>>", "Shift In Time");
                email.Body = email.Body.Replace("<<punchtime>>", lblPermissionFromTime.Text);

                email.Body = email.Body.Replace("<<lblhours>>", "Late In Hours");
                email.Body = email.Body.Replace("<<hours>>", lblPermissionToTime.Text);
                email.Body = email.Body.Replace("<<lblReason>>", "Reason");
                email.Body = email.Body.Replace("<<Reason>>", strReason);
                email.Body = email.Body.Replace("<<lblStatus>>", "Status");
                email.Body = email.Body.Replace("<<Status>>", Status);

                objClassCommon.SendMail(email);
            }
            else
            {
                strBody = "";

                dt = objLeaveApplicationEventData.GetEmailScripts("Late IN Reason Approval");
                strBody = Convert.ToString(dt.Rows[0]["ScriptText"]);

                // When the roles are held by different people, the mail goes from the reporting-to
                // address to the authority, with the employee in CC.
                email.From = new MailAddress(strReportToMail);
                email.To.Add(new MailAddress(strApplicatnAuth));
                email.CC.Add(new MailAddress(strReportMail));
                email.Body = email.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", objCultureInfo));
                email.Body = strBody.Replace("<<lblEmailNotificationapplicationform>>", "Notification for the Late IN occurence Form");
                email.Body = email.Body.Replace("<<lblemployeeid>>", "Employee ID");
                email.Body = email.Body.Replace("<<employeeid>>", strhdnEmpID);
                email.Body = email.Body.Replace("<<employeename>>", fromVal);
                email.Body = email.Body.Replace("<<lblemployeename>>", "Employee Name");
                email.Body = email.Body.Replace("<<lblDepartmentname>>", "Department");
                email.Body = email.Body.Replace("<<departmentname>>", strDepartment);
                email.Body = email.Body.Replace("<<lblShiftdate>>", "Shift Date");
                email.Body = email.Body.Replace("<<Shiftdate>>", date2.ToString("dd/MMM/yyyy"));
                email.Body = email.Body.Replace("<<lblPunchtime>>", "Shift In Time");
                email.Body = email.Body.Replace("<<punchtime>>", lblPermissionFromTime.Text);

                email.Body = email.Body.Replace("<<lblhours>>", "Late In Hours");
                email.Body = email.Body.Replace("<<hours>>", lblPermissionToTime.Text);
                email.Body = email.Body.Replace("<<lblReason>>", "Reason");
                email.Body = email.Body.Replace("<<Reason>>", strReason);


                // The approval link carries the employee, report name, from-date and the
                // authority's employee code from trigger row 2 as query parameters on
                // HostServerURL.
                email.Body = email.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?EmpID=" + strhdnEmpID + "&ReportName=" + strReportName + "&From=" + strFrom + "&Authority=" + strApplicatnAuthEmp);

                objClassCommon.SendMail(email);
            }
        }

        else if (strhdnEmpID != "" & strReportName == "Absent" & strFrom != "")
        {
            string strGenderId = string.Empty;


            if (strReportToMail == strApplicatnAuth)
            {
                strGenderId = "";
                strGenderId = "Notification for the Absent occurence Form";

                email.From = new MailAddress(strApplicatnAuth);
                email.To.Add(new MailAddress(strReportMail));
                email.Body = email.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", objCultureInfo));
                email.Body = strBody.Replace("<<lblEmailNotificationapplicationform>>", strGenderId);
                email.Body = email.Body.Replace("<<lblemployeeid>>", "Employee ID");
                email.Body = email.Body.Replace("<<employeeid>>", strhdnEmpID);
                email.Body = email.Body.Replace("<<employeename>>", fromVal);
                email.Body = email.Body.Replace("<<lblemployeename>>", "Employee Name");
                email.Body = email.Body.Replace("<<lblDepartmentname>>", "Department");
                email.Body = email.Body.Replace("<<departmentname>>", strDepartment);
                email.Body = email.Body.Replace("<<lblShiftdate>>", "Shift Date");
                email.Body = email.Body.Replace("<<Shiftdate>>", date2.ToString("dd/MMM/yyyy"));
                email.Body = email.Body.Replace("<<lblPunchtime>>", "First Session");
                email.Body = email.Body.Replace("<<punchtime>>", lblPermissionFromTime.Text);

                email.Body = email.Body.Replace("<<lblhours>>","Secound Session");
                email.Body = email.Body.Replace("<<hours>>", lblPermissionToTime.Text);
                email.Body = email.Body.Replace("<<lblReason>>", "Reason");
                email.Body = email.Body.Replace("<<Reason>>", strReason);
                email.Body = email.Body.Replace("<<lblStatus>>", "Status");
                email.Body = email.Body.Replace("<<Status>>", Status);

                objClassCommon.SendMail(email);
            }
            else
            {
                strBody = "";

                dt = objLeaveApplicationEventData.GetEmailScripts("Late IN Reason Approval");
                strBody = Convert.ToString(dt.Rows[0]["ScriptText"]);

                strGenderId = "";
                strGenderId = "Notification for the Absent occurence Form";

                email.From = new MailAddress(strReportToMail);
                email.To.Add(new MailAddress(strApplicatnAuth));
                email.CC.Add(new MailAddress(strReportMail));
                email.Body = email.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", objCultureInfo));
                email.Body = strBody.Replace("<<lblEmailNotificationapplicationform>>", strGenderId);
                email.Body = email.Body.Replace("<<lblemployeeid>>", "Employee ID");
                email.Body = email.Body.Replace("<<employeeid>>", strhdnEmpID);
                email.Body = email.Body.Replace("<<employeename>>", fromVal);
                email.Body = email.Body.Replace("<<lblemployeename>>", "Employee Name");
                email.Body = email.Body.Replace("<<lblDepartmentname>>", "Department");
                email.Body = email.Body.Replace("<<departmentname>>", strDepartment);
                email.Body = email.Body.Replace("<<lblShiftdate>>", "Shift Date");
                email.Body = email.Body.Replace("<<Shiftdate>>", date2.ToString("dd/MMM/yyyy"));
                email.Body = email.Body.Replace("<<lblPunchtime>>", "First Session");
                email.Body = email.Body.Replace("<<punchtime>>", lblPermissionFromTime.Text);

                email.Body = email.Body.Replace("<<lblhours>>", "Secound Session");
                email.Body = email.Body.Replace("<<hours>>", lblPermissionToTime.Text);
                email.Body = email.Body.Replace("<<lblReason>>", "Reason");
                email.Body = email.Body.Replace("<<Reason>>", strReason);

                email.Body = email.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?EmpID=" + strhdnEmpID + "&ReportName=" + strReportName + "&From=" + strFrom + "&Authority=" + strApplicatnAuthEmp);

                objClassCommon.SendMail(email);
            }
        }
        else if (strhdnEmpID != "" & strReportName == "EarlyExit" & strFrom != "")
        {
            string strGenderId = string.Empty;


            if (strReportToMail == strApplicatnAuth)
            {
                strGenderId = "";
                strGenderId = "Notification for the Early Exit occurence Form";


                email.From = new MailAddress(strApplicatnAuth);
                email.To.Add(new MailAddress(strReportMail));
                email.Body = email.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", objCultureInfo));
                email.Body = strBody.Replace("<<lblEmailNotificationapplicationform>>", strGenderId);
                email.Body = email.Body.Replace("<<lblemployeeid>>", "Employee ID");
                email.Body = email.Body.Replace("<<employeeid>>", strhdnEmpID);
                email.Body = email.Body.Replace("<<employeename>>", fromVal);
                email.Body = email.Body.Replace("<<lblemployeename>>", "Employee Name");
                email.Body = email.Body.Replace("<<lblDepartmentname>>", "Department");
                email.Body = email.Body.Replace("<<departmentname>>", strDepartment);
                email.Body = email.Body.Replace("<<lblShiftdate>>", "Shift Date");
                email.Body = email.Body.Replace("<<Shiftdate>>", date2.ToString("dd/MMM/yyyy"));
                email.Body = email.Body.Replace("<<lblPunchtime>>", "Early Out");
                email.Body = email.Body.Replace("<<punchtime>>", lblPermissionFromTime.Text);

                email.Body = email.Body.Replace("<<lblhours>>", "Early Hrs");
                email.Body = email.Body.Replace("<<hours>>", lblPermissionToTime.Text);
                email.Body = email.Body.Replace("<<lblReason>>", "Reason");
                email.Body = email.Body.Replace("<<Reason>>", strReason);
                email.Body = email.Body.Replace("<<lblStatus>>", "Status");
                email.Body = email.Body.Replace("<<Status>>", Status);

                objClassCommon.SendMail(email);
            }
            else
            {
                strBody = "";

                dt = objLeaveApplicationEventData.GetEmailScripts("Late IN Reason Approval");
                strBody = Convert.ToString(dt.Rows[0]["ScriptText"]);

                strGenderId = "";
                strGenderId = "Notification for the Early Exit occurence Form";

                email.From = new MailAddress(strReportToMail);
                email.To.Add(new MailAddress(strApplicatnAuth));
                email.CC.Add(new MailAddress(strReportMail));
                email.Body = email.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", objCultureInfo));
                email.Body = strBody.Replace("<<lblEmailNotificationapplicationform>>", strGenderId);
                email.Body = email.Body.Replace("<<lblemployeeid>>", "Employee ID");
                email.Body = email.Body.Replace("<<employeeid>>", strhdnEmpID);
                email.Body = email.Body.Replace("<<employeename>>", fromVal);
                email.Body = email.Body.Replace("<<lblemployeename>>", "Employee Name");
                email.Body = email.Body.Replace("<<lblDepartmentname>>", "Department");
                email.Body = email.Body.Replace("<<departmentname>>", strDepartment);
                email.Body = email.Body.Replace("<<lblShiftdate>>", "Shift Date");
                email.Body = email.Body.Replace("<<Shiftdate>>", date2.ToString("dd/MMM/yyyy"));
                email.Body = email.Body.Replace("<<lblPunchtime>>", "Early Out");
                email.Body = email.Body.Replace("<<punchtime>>", lblPermissionFromTime.Text);

                email.Body = email.Body.Replace("<<lblhours>>", "Early Hrs");
                email.Body = email.Body.Replace("<<hours>>", lblPermissionToTime.Text);
                email.Body = email.Body.Replace("<<lblReason>>", "Reason");
                email.Body = email.Body.Replace("<<Reason>>", strReason);

                email.Body = email.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?EmpID=" + strhdnEmpID + "&ReportName=" + strReportName + "&From=" + strFrom + "&Authority=" + strApplicatnAuthEmp) ;

                objClassCommon.SendMail(email);
            }
        }

    }


    
    /// <summary>
    /// Each radio handler checks its own button and clears the other three, so the server sees at
    /// most one chosen status when saving.
    /// </summary>
    protected void rbRejected_OnCheckedChanged(object sender, EventArgs e)
    {
        rbApproved.Checked = false;
        rbForwarded.Checked = false;
        rbPending.Checked = false;
        rbRejected.Checked = true;
    }

    protected void rbPending_OnCheckedChanged(object sender, EventArgs e)
    {
        rbApproved.Checked = false;
        rbForwarded.Checked = false;
        rbPending.Checked = true;
        rbRejected.Checked = false;
    }
    protected void rbForwarded_OnCheckedChanged(object sender, EventArgs e)
    {
        rbApproved.Checked = false;
        rbForwarded.Checked = true;
        rbPending.Checked = false;
        rbRejected.Checked = false;
    }
    protected void rbApproved_OnCheckedChanged(object sender, EventArgs e)
    {
        rbApproved.Checked = true;
        rbForwarded.Checked = false;
        rbPending.Checked = false;
        rbRejected.Checked = false;
    }


    /// <summary>
    /// Fills the same session filter defaults as the save path when a LevelId is present, with
    /// PermissionTo_Date where the save path uses To_Date, then returns to the permission sanction
    /// list.
    /// </summary>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        if (Request.QueryString["LevelId"] != null && Request.QueryString["LevelId"] != String.Empty)
        {
            if (Convert.ToString(Session["LevelId"]) == string.Empty)
            {
                Session["LevelId"] = Request.QueryString["LevelId"].ToString();
            }

            if (Convert.ToString(Session["PermissionSanctionStatus"]) == string.Empty)
            {
                Session["PermissionSanctionStatus"] = "All";
            }
            if (Convert.ToString(Session["strSwipeCardNo"]) == string.Empty)
            {
                Session["strSwipeCardNo"] = "";
            }
            if (Convert.ToString(Session["strEmployeeName"]) == string.Empty)
            {
                Session["strEmployeeName"] = "";
            }
            if (Convert.ToString(Session["strEmployeeCodeId"]) == string.Empty)
            {
                Session["strEmployeeCodeId"] = "";
            }
            if (Convert.ToString(Session["PermissionFrom_Date"]) == string.Empty)
            {
                Session["PermissionFrom_Date"] = "";
            }
            if (Convert.ToString(Session["PermissionTo_Date"]) == string.Empty)
            {
                Session["PermissionTo_Date"] = "";
            }
        }


        Response.Redirect("../Transactions/TA_UI_Transaction_Sanctions.aspx?Type=Permission");
    }




    #endregion

}
