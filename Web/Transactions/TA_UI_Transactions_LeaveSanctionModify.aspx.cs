/*
 * Shows one leave application to the employee who must sanction it, and lets that employee change
 * its status to Approved, Forwarded, Pending or Rejected. Page_Load takes the application id from
 * the query string and fills the labels through SanctionViewDetails, which also keeps the stored
 * status and the borrow flag in ViewState. Page_Load then enables the status radio buttons
 * according to whether the session employee is the applicant's reporting-to person, the sanction
 * authority, both, or a SuperAdmin. ControlCreation redraws the comment history on every request.
 * btn_Save_Click reads the row again, adjusts the year-closure balances according to the move from
 * the stored status to the chosen one, writes the status and a conversation entry, sends email
 * through SendMailToApplicant and SMS through SMSNotification, then alerts and returns to the
 * sanction list, while loadMenu, GenerateMenu and LoadYear build the shared menu and year label.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using System.Data.SqlClient; 
using System.Data;
using System.Drawing;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.Configuration;

using System.Net.Mail;



/// <summary>
/// Transactions_TA_UI_Transactions_LeaveSanctionModify
/// </summary>  
/// 

public partial class Transactions_TA_UI_Transactions_LeaveSanctionModify : Base.BasePage
{
    # region Variables

    /// <summary>
    /// Data access used only to look up the email addresses of the applicant's sanction authority
    /// and reporting-to person before the notification mail is built.
    /// </summary>
    PermissionEventData objPermissionEventData = new PermissionEventData();
    /// <summary>
    /// Main data access for this page: it reads the application, the reporting chain and the
    /// conversation, and it writes the sanction status, year-closure adjustments, conversation
    /// entries and email-trigger records.
    /// </summary>
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    /// <summary>
    /// Handles the SMS side of a save: template status, gateway settings, receiver lists, sending,
    /// and logging of receivers that could not be messaged.
    /// </summary>
    SMSNotification objsms = new SMSNotification();  
    /// <summary>
    /// Holds the single application row. SanctionViewDetails fills it on first load and
    /// btn_Save_Click fills it again on save; the SMS block reads Mobile_Number, Employee_code_id
    /// and Employee_FirstName from it, so it must be filled before that block runs.
    /// </summary>
    DataTable dtSanctionView = new DataTable();
    DataSet ds_EmailIdOfSanctionAuthority = new DataSet();
    DataSet dsEmailIdOfReportingTo = new DataSet();
    cls_Common objclscommon = new cls_Common();
    DataSet dsRecordsCount = new DataSet();
    /// <summary>
    /// Both addresses start empty and stay empty when the lookup finds no usable row;
    /// SendMailToApplicant treats an empty address as "do not add this recipient" and compares the
    /// two to decide who receives the mail.
    /// </summary>
    string strEmailIdSanctionAuthority = "";
    string strEmailIdReportingTo = "";
 
    /// <summary>
    /// Set to false only by SendMailToApplicant when the template is missing or sending throws.
    /// Together with blnCheckSMS it picks which of the four final alerts is shown.
    /// </summary>
    bool checkEmail = true;
    /// <summary>
    /// Holds the result of the most recent SendSMSNotifications call only, so an earlier failed SMS
    /// is overwritten by a later success. It starts true, so a save that sends no SMS counts as a
    /// success.
    /// </summary>
    bool blnCheckSMS = true;
    /// <summary>
    /// Both are set at the top of every Page_Load and used for every localized string, including in
    /// postback handlers.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;

    /// <summary>
    /// Filled on first load and used to count pending items for the session employee and to read
    /// the Reporting_To and Leave_Sanc_Authority ids of the application; only the first row is ever
    /// read.
    /// </summary>
    DataSet ds_RecordsCountLeaveReportingTo = new DataSet();
    DataSet ds_ReportingToSanctionAuthorityList = new DataSet();
    DataSet dsLeaveConversation = new DataSet();


    /// <summary>
    /// Read from the query string on every request, so postback handlers such as save and download
    /// see it as well. A missing parameter converts to 0 and a non-numeric one throws.
    /// </summary>
    int LeaveApplication_Id;
    int Employee_Id;
    int LeaveTypeId;
    /// <summary>
    /// Holds the status from the query string on first load, and the status chosen with the radio
    /// buttons during btn_Save_Click. Page fields do not survive between requests, so each request
    /// sets it again.
    /// </summary>
    string Status;
    /// <summary>
    /// Holds the remarks text with every single quote doubled; it is written to both the sanction
    /// record and the conversation.
    /// </summary>
    string Remarks;


    /// <summary>
    /// These values are copied from the application row in btn_Save_Click, each one only when its
    /// column is not empty, and then passed to the year-closure, borrow checks, processed-data
    /// update and notification calls. A field whose column is empty keeps its default (null or 0).
    /// </summary>
    string EmployeeName;
    string EmployeeEamilId;
    string strLeaveApplicationDate;
    string strNoOfDays;
    string Leave_FromDate;
    string Leave_ToDate;
    /// <summary>
    /// Kept as a double so half days, for example 1.5, pass unchanged to
    /// UpdateYearClosureByLeaveSanction.
    /// </summary>
    double NumberOfDays;
    /// <summary>
    /// Session date format passed to cls_Common.DateConvertion whenever a stored date is turned
    /// into text for comparison or for a data call.
    /// </summary>
    string gstrDateFormat;
   
    # endregion

    # region Page Events

    /// <summary>
    /// Runs on every request. First-load work sets up strings, rights, radio states and menus,
    /// while ControlCreation at the end runs on postbacks too.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page runs first so its shared setup happens before this page reads the session.
        base.Page_Load(sender, e);

        //To set the Current Culture
        string strKey = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language key is the base name of a global resource set, for example the
        // Arabic key that loadMenu tests for. Every rm.GetString call on this page depends on this
        // line.
        rm = new ResourceManager(strKey, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        // Points the page's site map control at the provider named in the session.
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // Set on every request, postbacks included, so other pages can read that the sanction view
        // was the last one shown.
        Session["SanctionSelected"] = "1";

        // Done before the IsPostBack test because save, download and ControlCreation all need the
        // id on postbacks.
        LeaveApplication_Id = Convert.ToInt32(Request.QueryString["LeaveApplication_Id"]);

        if (!IsPostBack)
        {

            // Label texts are set only once; view state carries them across postbacks.
            LoadStrings(ci);

            // UserRights redirects away when the group lacks view rights, and the redirect ends
            // the response, so nothing below runs for such users.
            UserRights();


            // Passes localized alert texts into the client functions MaxLengthh and
            // SetAlertMessages. Each text is placed inside single quotes in the script, so it must
            // not contain an unescaped quote.
            string strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strScript += "SetAlertMessages('" + rm.GetString("Alert_LeaveType", ci) + "','" + rm.GetString("Alert_LeaveRestictHoliday", ci) + "','" + rm.GetString("Alert_Fromdate", ci) + "','" + rm.GetString("Alert_ToDate", ci) + "','" + rm.GetString("Alert_FillReasons", ci) + "','" + rm.GetString("Alert_Are_you_sure_to_Save", ci) + "');";
            strScript += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strScript);

           
            // Must be set before SanctionViewDetails, whose date comparisons for rejected
            // applications convert dates with it.
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);


            // Status is only read from the query string further down, so at this point it is unset
            // and this block runs on every first load. Approve is turned off when the session
            // employee has any records counted by GetRecordsCountLeaveReportingTo, and Forward and
            // Pending when GetRecordsCountLeaveSanction counts any; the role checks below can turn
            // them back on.
            if (Status != "Approved" && Status != "Rejected")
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

            // Read here, before SanctionViewDetails, because SanctionViewDetails compares Status
            // when the stored status is Rejected.
            Status = Request.QueryString["Status"];

            SanctionViewDetails();

            // Reads the reporting-to and sanction-authority ids for this application. Rows[0] is
            // used without a count check, so an empty result throws.
            ds_ReportingToSanctionAuthorityList = objLeaveApplicationEventData.SelectReportingToSanctionAuthority(LeaveApplication_Id);

            // For open applications, the role decides the buttons: someone who is both
            // reporting-to and sanction authority may approve or reject but not forward or leave
            // pending; a reporting-to person may only forward; a sanction authority gets Approve
            // turned on; a SuperAdmin gets all four. A button that a branch does not touch keeps
            // whatever state the earlier count checks left it in.
            if (Status != "Approved" && Status != "Rejected")
            {
                if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin")
                {
                    if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Reporting_To"]) && Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Leave_Sanc_Authority"]))
                    {
                        rbApproved.Enabled = true;
                        rbForwarded.Enabled = false;
                        rbPending.Enabled = false;
                        rbRejected.Enabled = true;
                    }
                    else if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Reporting_To"]))
                    {
                        rbApproved.Enabled = false;
                        rbForwarded.Enabled = true;
                        rbPending.Enabled = false;

                        // A reporting-to person cannot act again on an application that is already
                        // forwarded. Clearing OnClientClick also removes the client confirm that
                        // the button would otherwise show.
                        if (Status == "Forwarded")
                        {
                            btn_Save.Enabled = false;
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
                // Once an application is approved, neither the reporting-to person nor the
                // sanction authority can save again; other users, such as a SuperAdmin, keep the
                // button. Rejected applications are handled inside SanctionViewDetails.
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

           // The menu HTML is built only when the session holds none yet. loadMenu stores it in
           // TopMenuPrevious, so later pages in the same session reuse it.
           if (Convert.ToString(Session["TopMenuPrevious"]) == "")
           {
               GenerateMenu();
               loadMenu();
               LoadYear();
           }
            
           // Passes the "Approvals" section name and id "248" to the shared menu helper.
           objclscommon.menu("Approvals", "248");

        }


        // Dynamically added controls are not kept across postbacks, so the conversation table is
        // built again on every request, including the one that handles Save.
        ControlCreation();
    }



    # endregion


    # region Function

    /// <summary>
    /// Builds the whole navigation menu as one HTML string of nested lists, from getUserMenu rows
    /// for the user's group (parent id 0 for the top level, then each row's pageid for its
    /// children), and stores it in the session. The Arabic resource key gets a plain tree with
    /// report dropdowns from getReportMenu; every other language gets icons, titles and a third
    /// level from getUserMenu.
    /// </summary>
    private void loadMenu()
    {
        string strKey = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Resets the page-wide rm field and uses a local culture, so the menu uses the same
        // language as the page.
        rm = new ResourceManager(strKey, System.Reflection.Assembly.Load("App_GlobalResources"));
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;

        string Menutype = string.Empty;

        // Menutype stays empty unless the Demo session value is exactly "Standard" or "Express";
        // getUserMenu receives it to filter the items.
        if (Session["Demo"] != null)
        {

            if (Session["Demo"].ToString() == "Standard")
            {
                Menutype = "Standard";
            }
            else if (Session["Demo"].ToString() == "Express")
            {
                Menutype = "Express";
            }
        }

        cls_Common clsCommon = new cls_Common();

        DataSet ds = new DataSet();
        DataSet dsSubMenu = new DataSet();
        DataSet dsReports = new DataSet();
        DataSet dsChild = new DataSet();
        int i = 0; int j = 0; int k = 1;


        string str = string.Empty;

        // Only the exact key "Resources.Resource_AR" selects this layout.
        if (strKey == "Resources.Resource_AR")
        {
            str = "<ul class='treeview-menu'>";
            // A group id of 0 yields no items, so only the wrapper tags are produced.
            if (Convert.ToInt16(Session["userGroup_Id"]) != 0)
            {
                ds = clsCommon.getUserMenu(0, Convert.ToInt16(Session["userGroup_Id"]), Menutype);


                for (i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                {
                    string strCaption = ds.Tables[0].Rows[i]["displayName"].ToString();

                    // displayName is used as the resource key for both the caption and the
                    // tooltip, and path goes straight into href.
                    str = str + "<li class='hasmore'><a href='" + ds.Tables[0].Rows[i]["path"] + "' title='" + rm.GetString(strCaption, ci) + " '><span>" + rm.GetString(strCaption, ci) + "</span> </a>";
                    dsSubMenu = clsCommon.getUserMenu(Convert.ToInt32(ds.Tables[0].Rows[i]["pageid"]), Convert.ToInt16(Session["userGroup_Id"]), Menutype);
                    str += "<ul class='treeview-menu'>";
                    for (j = 0; j <= dsSubMenu.Tables[0].Rows.Count - 1; j++)
                    {
                        string strChildCpation = dsSubMenu.Tables[0].Rows[j]["displayName"].ToString();

                       // A child with no path gets no link target and is shown as a heading with
                       // an arrow span.
                       if (dsSubMenu.Tables[0].Rows[j]["path"].ToString() != string.Empty)
                       {
                           str = str + "<li class='hasmore'><a href='" + dsSubMenu.Tables[0].Rows[j]["path"] + "' title='" + rm.GetString(strChildCpation, ci) + " '>" + rm.GetString(strChildCpation, ci) + " </a>";
                       }
                       else
                       {
                           str = str + "<li class='hasmore'><a title='" + rm.GetString(strChildCpation, ci) + " '><span class='nav-arrow'>" + rm.GetString(strChildCpation, ci) + " </span></a>";
                       }

                        // The report list is fetched again for every child. For each report row
                        // whose ParentIdForSubMenu equals the child's pageId, a dropdown is filled
                        // with getReportMenu for that id; for example a child with pageId "12" and
                        // a report row with ParentIdForSubMenu "12" gets a nested list of that
                        // parent's reports.
                        dsReports = clsCommon.getReportMenu("ReportsMenu", Convert.ToInt16(Session["userGroup_Id"]));

                        for (k = 0; k <= dsReports.Tables[0].Rows.Count - 1; k++)
                        {

                            if (dsSubMenu.Tables[0].Rows[j]["pageId"].ToString() == dsReports.Tables[0].Rows[k]["ParentIdForSubMenu"].ToString())
                            {
                                dsChild = clsCommon.getReportMenu(dsReports.Tables[0].Rows[k]["ParentIdForSubMenu"].ToString(), Convert.ToInt16(Session["userGroup_Id"]));

                                str += "<ul class='dropdown'>";

                                for (int l = 0; l <= dsChild.Tables[0].Rows.Count - 1; l++)
                                {
                                    string strName1 = dsChild.Tables[0].Rows[l]["displayName"].ToString();

                                    str = str + "<li class='hasmore'><a href='" + dsChild.Tables[0].Rows[l]["path"] + "' title='" + rm.GetString(strName1, ci) + " '>" + rm.GetString(strName1, ci) + "</a></li>";
                                }
                                str += "</ul>";
                            }
                        }

                        str = str + "</li>";
                    }


                    str += "</ul>";


                    str = str + "</li>";

                    dsSubMenu.Dispose();
                    k++;
                }

            }

            str += "</ul>";
            str += "</div>";
        }
        else
        {

            // Non-Arabic layout: each level's resource keys are derived from displayName.
            if (Convert.ToInt16(Session["userGroup_Id"]) != 0)
            {
                ds = clsCommon.getUserMenu(0, Convert.ToInt16(Session["userGroup_Id"]), Menutype);


                for (i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                {
                    string strCaption = Convert.ToString(ds.Tables[0].Rows[i]["displayName"]);
                    // Keys are built by suffixing, so displayName "Reports" looks up "Reports",
                    // "Reports_Title" and "Reports_Icon"; the icon resource holds an image file
                    // name placed under dist/img.
                    string strCaptionTitle = strCaption + "_Title";
                    string strimgname = strCaption + "_Icon";
                    dsSubMenu = clsCommon.getUserMenu(Convert.ToInt32(ds.Tables[0].Rows[i]["pageid"]), Convert.ToInt16(Session["userGroup_Id"]), Menutype);
                    // The right arrow and the opening nested list are written only when the top
                    // item has children; the check at the end of the item closes the list under
                    // the same condition, so the tags stay balanced.
                    if (dsSubMenu.Tables[0].Rows.Count > 0)
                    {
                        str = str + "<li id='" + Convert.ToString(ds.Tables[0].Rows[i]["displayName"]) + "'><a class='menu-hed' href='" + ds.Tables[0].Rows[i]["path"] + "' id='" + Convert.ToString(ds.Tables[0].Rows[i]["pageid"]) + "' title='" + rm.GetString(strCaptionTitle, ci) + " '><img class='icon' src='dist/img/" + rm.GetString(strimgname, ci) + "'><span>" + rm.GetString(strCaption, ci) + "</span><i class='fa fa-angle-right pull-right'></i></a>";
                        str += "<ul class='treeview-menu'>";
                    }
                    else
                    {
                        str = str + "<li id='" + Convert.ToString(ds.Tables[0].Rows[i]["displayName"]) + "'><a class='menu-hed' href='" + ds.Tables[0].Rows[i]["path"] + "' id='" + Convert.ToString(ds.Tables[0].Rows[i]["pageid"]) + "' title='" + rm.GetString(strCaptionTitle, ci) + " '><img class='icon' src='dist/img/" + rm.GetString(strimgname, ci) + "'><span>" + rm.GetString(strCaption, ci) + "</span></a>";
                    }
                    for (j = 0; j <= dsSubMenu.Tables[0].Rows.Count - 1; j++)
                    {
                        string strChildCpation = Convert.ToString(dsSubMenu.Tables[0].Rows[j]["displayName"]);

                        string strChildCaptionTitle = strChildCpation + "_Title";

                        if (dsSubMenu.Tables[0].Rows[j]["path"].ToString() != string.Empty)
                        {
                            str = str + "<li id='" + Convert.ToString(dsSubMenu.Tables[0].Rows[j]["displayName"]) + "'><a href='" + dsSubMenu.Tables[0].Rows[j]["path"] + "' id='" + Convert.ToString(dsSubMenu.Tables[0].Rows[j]["pageid"]) + "' title='" + rm.GetString(strChildCaptionTitle, ci) + " '><i class='fa fa-circle-o'></i>" + rm.GetString(strChildCpation, ci) + " </a>";
                        }
                        else
                        {
                            str = str + "<li id='" + Convert.ToString(dsSubMenu.Tables[0].Rows[j]["displayName"]) + "'><a id='" + Convert.ToString(dsSubMenu.Tables[0].Rows[j]["pageid"]) + "' title='" + rm.GetString(strChildCaptionTitle, ci) + " '><i class='fa fa-circle-o'></i>" + rm.GetString(strChildCpation, ci) + " <i class='fa fa-angle-right pull-right' style='padding-left:10px' ></i></a>";
                        }

                        // The third level is fetched with getUserMenu using the child's pageId as
                        // the parent.
                        dsReports = clsCommon.getUserMenu(Convert.ToInt32(dsSubMenu.Tables[0].Rows[j]["pageId"]), Convert.ToInt16(Session["userGroup_Id"]), Menutype);

                        if (dsReports.Tables[0].Rows.Count > 0)
                        {
                            str = str + "<ul class='treeview-menu' id='" + Convert.ToString(dsSubMenu.Tables[0].Rows[j]["displayname"]) + "' style='padding:10px'>";

                            for (k = 0; k <= dsReports.Tables[0].Rows.Count - 1; k++)
                            {
                                string strName1 = Convert.ToString(dsReports.Tables[0].Rows[k]["displayName"]);
                                string strName2 = strName1 + "_Title";

                                str = str + "<li class='active' id='" + Convert.ToString(dsReports.Tables[0].Rows[k]["displayName"]) + "' style='padding-left:8px'><a href='" + dsReports.Tables[0].Rows[k]["path"] + "' id='" + Convert.ToString(dsReports.Tables[0].Rows[k]["pageid"]) + "' title='" + rm.GetString(strName2, ci) + " '><i class='fa fa-circle-o'></i>" + rm.GetString(strName1, ci) + "</a></li>";
                            }
                            // A third-level list with exactly two entries gets an extra separator
                            // item.
                            if (dsReports.Tables[0].Rows.Count == 2)
                            {
                                str += "<li class='line-spec'></li>";
                            }

                            str += "</ul>";
                        }

                        str = str + "</li>";

                    }

                    if (dsSubMenu.Tables[0].Rows.Count > 0)
                    {
                        str += "</ul>";
                    }
                    str = str + "</li>";

                    dsSubMenu.Dispose();
                    k++;

                }
            }
        }

        ds.Clear();
        ds.Dispose();
        // Both keys hold the same HTML; Page_Load tests TopMenuPrevious to decide whether to build
        // it again.
        Session["TopMenu"] = str;
        Session["TopMenuPrevious"] = str;
    }


    /// <summary>
    /// Returns to the sanction list. The LevelId and LeaveSanctionStatus session values are filled
    /// only when empty, so the list keeps filters already chosen. Convert.ToString on a missing
    /// query value returns null, so each test needs the parameter to be present.
    /// </summary>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        if (Convert.ToString(Request.QueryString["LevelId"]) != null && Convert.ToString(Session["LevelId"]) == string.Empty)
        {
            Session["LevelId"] = Request.QueryString["LevelId"].ToString();
        }

        if (Convert.ToString(Request.QueryString["Status"]) != null && Convert.ToString(Session["LeaveSanctionStatus"]) == string.Empty)
        {
            // Set to "All" whatever status the query string carries, as long as it is present.
            Session["LeaveSanctionStatus"] = "All";
        }

        // Response.Redirect ends the current response, so nothing runs after it.
        Response.Redirect("../Transactions/TA_UI_Transaction_Sanctions.aspx?Type=Leave");
    }

    /// <summary>
    /// The four radio handlers each leave exactly one option checked on the server side, whichever
    /// one raised the event, so btn_Save_Click always sees a single checked option.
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
    /// Saves the chosen status. It reads the application again, maps the radio buttons to a status,
    /// rejects an empty or unchanged choice, adjusts year-closure balances for leave-type records
    /// according to the move from the load-time status, writes the sanction and a conversation
    /// entry, sends email and SMS, and finally shows one of four alerts and redirects. Any
    /// exception inside the inner try is shown to the user instead of the redirect.
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {

        // Convert.ToString keeps a missing parameter as null, which differs from "", so the block
        // is skipped only when the parameter is present but empty.
        if (Convert.ToString(Request.QueryString["LeaveApplication_Id"]) != "")
        {
            // Session values for the list page are filled only when empty, the same rule Cancel
            // follows, so the list reopens with its previous filters.
            if (Convert.ToString(Session["LevelId"]) == string.Empty)
            {
                Session["LevelId"] = Request.QueryString["LevelId"].ToString();
            }

            if (Convert.ToString(Session["LeaveSanctionStatus"]) == string.Empty)
            {
                Session["LeaveSanctionStatus"] = "All";
            }


            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            LeaveApplication_Id = Convert.ToInt32(Request.QueryString["LeaveApplication_Id"]);
            // The row is read again from the database rather than from view state, so the
            // year-closure and notification calls use the values stored now.
            dtSanctionView = objLeaveApplicationEventData.GetLeaveApplicationByLeaveApplicationId(LeaveApplication_Id);

            if (dtSanctionView.Rows.Count > 0)
            {
                if (Convert.ToString(dtSanctionView.Rows[0]["Employee_FirstName"]) != "")
                {
                    EmployeeName = dtSanctionView.Rows[0]["Employee_FirstName"].ToString();
                }

                if (Convert.ToString(dtSanctionView.Rows[0]["Employee_Id"]) != "")
                {
                    Employee_Id = Convert.ToInt32(dtSanctionView.Rows[0]["Employee_Id"]);
                }

                if (Convert.ToString(dtSanctionView.Rows[0]["EmailId"]) != "")
                {
                    EmployeeEamilId = dtSanctionView.Rows[0]["EmailId"].ToString();
                }

                if (Convert.ToString(dtSanctionView.Rows[0]["Leave_ApplicationDate"]) != "")
                {
                    strLeaveApplicationDate = dtSanctionView.Rows[0]["Leave_ApplicationDate"].ToString();
                }

                if (Convert.ToString(dtSanctionView.Rows[0]["NumberOfDays"]) != "")
                {
                    strNoOfDays = dtSanctionView.Rows[0]["NumberOfDays"].ToString();
                    // Both the text and the numeric form are kept: the text goes into the email
                    // and SMS bodies, the double into the year-closure update.
                    NumberOfDays = Convert.ToDouble(dtSanctionView.Rows[0]["NumberOfDays"]);
                }

                if (Convert.ToString(dtSanctionView.Rows[0]["NumberOfDays"]) != "")
                {
                    LeaveTypeId = Convert.ToInt32(dtSanctionView.Rows[0]["LeaveType_id"]);
                }

                if (Convert.ToString(dtSanctionView.Rows[0]["Leave_FromDate"]) != "")
                {
                    // Both dates are turned into text in the session format; these strings are
                    // what CheckBorrowLeaveExists, CheckLeaveExistsBeforeBorrow and
                    // UpdateProcessedDataFlag receive.
                    Leave_FromDate = objclscommon.DateConvertion(gstrDateFormat, dtSanctionView.Rows[0]["Leave_FromDate"].ToString());
                }

                if (Convert.ToString(dtSanctionView.Rows[0]["Leave_ToDate"]) != "")
                {
                    Leave_ToDate = objclscommon.DateConvertion(gstrDateFormat, dtSanctionView.Rows[0]["Leave_ToDate"].ToString());
                }

                if (Convert.ToString(dtSanctionView.Rows[0]["LevelName"]) != "")
                {
                    // Kept in view state so later postbacks can read the level name without
                    // another query.
                    ViewState["LevelName"] = dtSanctionView.Rows[0]["LevelName"].ToString();
                }

                string strType = "";

                if (Convert.ToString(dtSanctionView.Rows[0]["Type"]) != "")
                {
                    strType = dtSanctionView.Rows[0]["Type"].ToString();
                }

                int intYearSettingId = 0;

                if (Convert.ToString(dtSanctionView.Rows[0]["YearSettings_Id"]) != "")
                {
                    // Stored as a 16-bit value, so a YearSettings_Id above 32767 throws
                    // OverflowException here.
                    intYearSettingId = Convert.ToInt16(dtSanctionView.Rows[0]["YearSettings_Id"]);
                }

                // The first checked option in the order Approved, Forwarded, Pending, Rejected
                // wins; the radio handlers normally leave only one checked.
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

                // With no option chosen the method stops before any database write.
                if (Status == string.Empty)
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_ChooseOption", ci) + "');", true);
                    return;
                }

                // The choice is compared with the status in the query string, not with the stored
                // StatusOnLoad, so choosing the status the list link was opened with is refused
                // even if the record has changed since.
                if (Convert.ToString(Request.QueryString["Status"]) == Status)
                {
                    Message(rm.GetString("Alert_SelectAnyOtherOption", ci));
                    return;
                }

                // Single quotes are doubled before the text is stored; the email call further down
                // doubles the raw textbox again separately.
                Remarks = txtRemarks.Text.Trim().Replace("'", "''");

                // checkIt gates the sanction update below; every branch that sets it false also
                // returns immediately.
                bool checkIt = true;

                int checkborrow = 0;
                int checkApprove = 0;

                try
                {
                    // Only records whose Type column is "Leave" adjust year-closure balances;
                    // other types go straight to the status update.
                    if (strType == "Leave")
                    {

                        #region "For borrow type leave exclusion in year closure"

                        // Non-borrow leave: exactly one year-closure call is made per real status
                        // change. Moving to Approved sends "A". Moving from Approved to anything
                        // else, from Rejected to Forwarded or Pending, or from Pending or
                        // Forwarded to Rejected sends "R", after first refusing the change when
                        // CheckBorrowLeaveExists finds borrow leave for the same dates and type.
                        // For example Approved to Rejected runs only the first "R" path, because
                        // the last branch excludes a load-time status of Approved.
                        if (Convert.ToString(ViewState["StatusBorrow"]) == "False")
                        {
                            if (Convert.ToString(ViewState["StatusOnLoad"]) != Status)
                            {
                                if (Status == "Approved")
                                {
                                    objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(NumberOfDays, LeaveTypeId, Employee_Id, "A", Convert.ToInt32(Session["EmpAutoId"]), intYearSettingId);
                                }
                                else
                                {
                                    if (Status == "Rejected" || Status == "Forwarded" || Status == "Pending")
                                    {
                                        if (Convert.ToString(ViewState["StatusOnLoad"]) == "Approved")
                                        {
                                            // A positive borrow count stops the save with an alert
                                            // before anything is written, so the stored status
                                            // stays as it was.
                                            checkborrow = objLeaveApplicationEventData.CheckBorrowLeaveExists(Leave_FromDate, Leave_ToDate, LeaveTypeId, Employee_Id);
                                            if (checkborrow > 0)
                                            {
                                                checkIt = false;
                                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_BorrowLeavesareavailabletoapprovereject", ci) + "');", true);
                                                return;
                                            }

                                            objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(NumberOfDays, LeaveTypeId, Employee_Id, "R", Convert.ToInt32(Session["EmpAutoId"]), intYearSettingId);
                                        }
                                    }
                                    if (Status == "Forwarded" || Status == "Pending")
                                    {
                                        // Reopening a rejected application as Forwarded or Pending
                                        // follows the same borrow check and "R" call as undoing an
                                        // approval.
                                        if (Convert.ToString(ViewState["StatusOnLoad"]) == "Rejected")
                                        {
                                            checkborrow = objLeaveApplicationEventData.CheckBorrowLeaveExists(Leave_FromDate, Leave_ToDate, LeaveTypeId, Employee_Id);
                                            if (checkborrow > 0)
                                            {
                                                checkIt = false;
                                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_BorrowLeavesareavailabletoapprovereject", ci) + "');", true);
                                                return;
                                            }

                                            objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(NumberOfDays, LeaveTypeId, Employee_Id, "R", Convert.ToInt32(Session["EmpAutoId"]), intYearSettingId);
                                        }
                                    }
                                    else if (Status == "Rejected" && Convert.ToString(ViewState["StatusOnLoad"]) != "Approved")
                                    {
                                        // A move to Rejected from Pending or Forwarded also gets
                                        // the borrow check and an "R" call; the move from Approved
                                        // to Rejected was already handled above.
                                        checkborrow = objLeaveApplicationEventData.CheckBorrowLeaveExists(Leave_FromDate, Leave_ToDate, LeaveTypeId, Employee_Id);
                                        if (checkborrow > 0)
                                        {
                                            checkIt = false;
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_BorrowLeavesareavailabletoapprovereject", ci) + "');", true);
                                            return;
                                        }

                                        objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(NumberOfDays, LeaveTypeId, Employee_Id, "R", Convert.ToInt32(Session["EmpAutoId"]), intYearSettingId);

                                    }

                                }
                            }
                        }

                        #endregion

                        #region "For Borrow type leave Yearclosure"

                        // Borrow leave: reopening a rejected application is refused while the
                        // employee still has current-year quota for the type. Approval is refused
                        // if current-year applications exist for the dates
                        // (CheckLeaveExistsBeforeBorrow) or any quota remains, and otherwise sends
                        // "AB". Moving an approved borrow application to any other status sends
                        // "RB".
                        if (Convert.ToString(ViewState["StatusBorrow"]) == "True")
                        {
                            DataSet dsCheckRemainLeaveCount = new DataSet();

                            double intRemainingNoOfLeaves = 0;

                            if (Convert.ToString(ViewState["StatusOnLoad"]) != Status)
                            {
                                if (Status == "Forwarded" || Status == "Pending")
                                {
                                    if (Convert.ToString(ViewState["StatusOnLoad"]) == "Rejected")
                                    {
                                        dsCheckRemainLeaveCount = objLeaveApplicationEventData.GetRemainingNumberOfLeaves(Employee_Id, LeaveTypeId);

                                        // The first table is renamed so the remaining count can be
                                        // read by name; when the row is missing the count stays 0,
                                        // which lets the change through.
                                        dsCheckRemainLeaveCount.Tables[0].TableName = "Details";

                                        if (dsCheckRemainLeaveCount.Tables.Count > 0 && dsCheckRemainLeaveCount.Tables[0].Rows.Count > 0)
                                        {
                                            intRemainingNoOfLeaves = Convert.ToDouble(dsCheckRemainLeaveCount.Tables["Details"].Rows[0]["RemainingNoOfLeaves"]);
                                        }
                                        // Any positive remainder blocks the change, even a half
                                        // day such as 0.5.
                                        if (intRemainingNoOfLeaves > 0)
                                        {
                                            checkIt = false;
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_Currentyearquotaavailableforthisleavetype", ci) + "');", true);
                                            return;

                                        }
                                    }

                                }

                                #region if applicatn status s approved
                                if (Status == "Approved")
                                {

                                    checkApprove = objLeaveApplicationEventData.CheckLeaveExistsBeforeBorrow(Leave_FromDate, Leave_ToDate, LeaveTypeId, Employee_Id);

                                    if (checkApprove > 0)
                                    {
                                        checkIt = false;
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_Alreadycurrentyearleaveapplicationsareavailabletoapprovereject", ci) + "');", true);
                                        return;
                                    }

                                    dsCheckRemainLeaveCount = objLeaveApplicationEventData.GetRemainingNumberOfLeaves(Employee_Id, LeaveTypeId);

                                    dsCheckRemainLeaveCount.Tables[0].TableName = "Details";

                                    if (dsCheckRemainLeaveCount.Tables.Count > 0 && dsCheckRemainLeaveCount.Tables[0].Rows.Count > 0)
                                    {
                                        intRemainingNoOfLeaves = Convert.ToDouble(dsCheckRemainLeaveCount.Tables["Details"].Rows[0]["RemainingNoOfLeaves"]);
                                    }

                                    if (intRemainingNoOfLeaves > 0)
                                    {
                                        checkIt = false;
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_Currentyearquotaavailableforthisleavetype", ci) + "');", true);
                                        return;

                                    }

                                    objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(NumberOfDays, LeaveTypeId, Employee_Id, "AB", Convert.ToInt32(Session["EmpAutoId"]), intYearSettingId);
                                }
                                else if (Status == "Rejected" || Status == "Forwarded" || Status == "Pending")
                                {
                                    if (Convert.ToString(ViewState["StatusOnLoad"]) == "Approved")
                                    {
                                        objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(NumberOfDays, LeaveTypeId, Employee_Id, "RB", Convert.ToInt32(Session["EmpAutoId"]), intYearSettingId);
                                    }
                                }
                                #endregion

                            }

                        }

                        #endregion

                    }

                    if (checkIt == true)
                    {
                        // Stores the new status and remarks with 0 as the third argument and the
                        // session employee as the person who sanctioned it.
                        objLeaveApplicationEventData.UpdateLeaveApplicationSanction(LeaveApplication_Id, Status, 0, Remarks, Convert.ToInt32(Session["EmpAutoId"]));
                    }

                    // Runs even when checkIt is false; the entry appears in the conversation table
                    // that ControlCreation draws on the next load.
                    objLeaveApplicationEventData.UpdateLeaveApplicationConversation(LeaveApplication_Id, Status, Convert.ToInt32(Session["EmpAutoId"]), Remarks, Convert.ToInt32(Session["EmpAutoId"]));


                    // To Generate the Process Data
                    if (Status == "Approved")
                    {
                        // Passes the employee, the converted leave date range and a flag of 0 only
                        // when the new status is Approved.
                        objLeaveApplicationEventData.UpdateProcessedDataFlag(Employee_Id, Leave_FromDate, Leave_ToDate, 0);
                    }

                // Mail goes out only when the status differs from StatusOnLoad, the value stored
                // in view state when the page was first loaded.
                if (Convert.ToString(ViewState["StatusOnLoad"]) != Status)
                {
                    // Only the first row is used, and only when its EmailId is neither a database
                    // null nor empty; otherwise the field keeps its empty default.
                    ds_EmailIdOfSanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(Employee_Id);
                    if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows.Count > 0 && ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value && ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty)
                    {
                        strEmailIdSanctionAuthority = ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString();
                    }

                    dsEmailIdOfReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(Employee_Id);
                    if (dsEmailIdOfReportingTo.Tables[0].Rows.Count > 0 && dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"] != DBNull.Value && dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty)
                    {
                        strEmailIdReportingTo = dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString();
                    }
                    // Mail is sent only when the isRequiredEmail app setting is exactly 1. A
                    // missing setting converts to 0 and skips mail, leaving checkEmail true.
                    if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                    {
                        // The remarks are taken from the textbox again with quotes doubled, and
                        // lblLeaveType.Text supplies the leave type shown in the mail.
                        SendMailToApplicant(Convert.ToInt32(Session["LevelId"]), LeaveApplication_Id, EmployeeEamilId, strEmailIdReportingTo, strEmailIdSanctionAuthority, EmployeeName, Status, txtRemarks.Text.Trim().Replace("'", "''"), strLeaveApplicationDate, strNoOfDays, lblLeaveType.Text);
                    }
                }
                    #region "SMS Triggering Summary"
                    // Start Of SMS generation

                    try
                    {
                        // SMS is attempted only when CheckPageExistsInLicense(244) returns a
                        // positive id. Exceptions from this block are rethrown to the outer catch,
                        // which shows them as a message.
                        int PageId = 0;
                        PageId = objclscommon.CheckPageExistsInLicense(244);
                        if (PageId > 0)
                        {
                            #region "Local Variable Declaration"

                            string strServiceUrl = string.Empty; //|
                            string strDestinationKey = string.Empty; //|--> From service Gateway Configuration
                            string strMessageKey = string.Empty; //|

                            string strSMSTemplateCtitle = string.Empty;
                            string strEmployeeReceivers = string.Empty;
                            string strRecieversCardNos = string.Empty;
                            string strEmployeeName = string.Empty;

                            DataSet dsSMSTemplate = new DataSet();
                            DataSet dsGatewayDetails = new DataSet();

                            bool checkEmpIsReceiver = false;
                            bool employeemobileAdded = false;
                            #endregion

                            // Each status maps to one template title; the template must exist and
                            // its Status flag must be true, otherwise no SMS is sent and
                            // blnCheckSMS keeps its previous value.
                            if (Status == "Pending")
                            {
                                strSMSTemplateCtitle = "Leave Application - Apply";
                            }
                            else if (Status == "Forwarded")
                            {
                                strSMSTemplateCtitle = "Leave Application - Forward";
                            }
                            else if (Status == "Approved")
                            {
                                strSMSTemplateCtitle = "Leave Application - Approved";
                            }
                            else if (Status == "Rejected")
                            {
                                strSMSTemplateCtitle = "Leave Application - Rejected";
                            }

                            dsSMSTemplate = objsms.GetTemplateStauts(strSMSTemplateCtitle);

                            if (dsSMSTemplate.Tables.Count > 0 && dsSMSTemplate.Tables[0].Rows.Count > 0 && Convert.ToBoolean(dsSMSTemplate.Tables[0].Rows[0]["Status"]) == true)
                            {

                                // Gateway settings come from the first configured gateway row
                                // only.
                                dsGatewayDetails = objsms.SelectGatewayDetails();
                                if (dsGatewayDetails.Tables.Count > 0 && dsGatewayDetails.Tables[0].Rows.Count > 0)
                                {
                                    // A database null arrives as DBNull.Value, which
                                    // Convert.ToString turns into an empty string.
                                    if (dsGatewayDetails.Tables[0].Rows[0]["ServiceUrl"] != null)
                                        strServiceUrl = Convert.ToString(dsGatewayDetails.Tables[0].Rows[0]["ServiceUrl"]);
                                    if (dsGatewayDetails.Tables[0].Rows[0]["DestinationKey"] != null)
                                        strDestinationKey = Convert.ToString(dsGatewayDetails.Tables[0].Rows[0]["DestinationKey"]);
                                    if (dsGatewayDetails.Tables[0].Rows[0]["MessageKey"] != null)
                                        strMessageKey = Convert.ToString(dsGatewayDetails.Tables[0].Rows[0]["MessageKey"]);
                                    // The ToEmployee flag decides whether the applicant also
                                    // receives the SMS; when it does, the applicant's mobile, code
                                    // and name come from the application row read earlier.
                                    if (dsSMSTemplate.Tables[0].Rows[0]["ToEmployee"] != null)
                                        checkEmpIsReceiver = Convert.ToBoolean(dsSMSTemplate.Tables[0].Rows[0]["ToEmployee"]);

                                    if (checkEmpIsReceiver && dtSanctionView.Rows.Count > 0)
                                    {
                                        if (dtSanctionView.Rows[0]["Mobile_Number"] != null)
                                            strEmployeeReceivers = Convert.ToString(dtSanctionView.Rows[0]["Mobile_Number"]);
                                        if (dtSanctionView.Rows[0]["Employee_code_id"] != null)
                                            strRecieversCardNos = Convert.ToString(dtSanctionView.Rows[0]["Employee_code_id"]);
                                        if (dtSanctionView.Rows[0]["Employee_FirstName"] != null)
                                            strEmployeeName = Convert.ToString(dtSanctionView.Rows[0]["Employee_FirstName"]);
                                    }
                                    DataSet dsGetReceiversDetails = new DataSet();
                                    // The leave type passed on is the label text before the first
                                    // '/', so "Casual Leave/CL" would become "Casual Leave". The
                                    // result carries the message text in table 0 and one receiver
                                    // per row in table 1.
                                    dsGetReceiversDetails = objsms.GetReceiversDetails(strSMSTemplateCtitle, strRecieversCardNos, EmployeeName, lblFromDate.Text + " To " + lblToDate.Text, lblLeaveType.Text.Split('/')[0], Convert.ToString(strNoOfDays));

                                    if (dsGetReceiversDetails.Tables.Count > 0)
                                    {
                                        if (dsGetReceiversDetails.Tables[1].Rows.Count > 0)
                                        {
                                            foreach (DataRow dr in dsGetReceiversDetails.Tables[1].Rows)
                                            {

                                                // Receivers with a mobile number are sent the
                                                // message; those without one are written to the SMS
                                                // log instead. When a receiver's SwipeCardNo equals
                                                // the applicant's code, the applicant counts as
                                                // already messaged.
                                                if (Convert.ToString(dr["Mobile_Number"]) != "")
                                                {
                                                    blnCheckSMS = objsms.SendSMSNotifications(strServiceUrl, strDestinationKey, strMessageKey, Convert.ToString(dr["Receivers"]), Convert.ToString(dsGetReceiversDetails.Tables[0].Rows[0]["Message"]), Convert.ToString(dr["Mobile_Number"]), strRecieversCardNos, strSMSTemplateCtitle, Convert.ToString(dr["SwipeCardNo"]));
                                                    if (checkEmpIsReceiver && Convert.ToString(dr["SwipeCardNo"]) == strRecieversCardNos)
                                                        employeemobileAdded = true;
                                                }
                                                else
                                                    objsms.InsertLogDetails(strSMSTemplateCtitle, Convert.ToString(dr["SwipeCardNo"]), strRecieversCardNos, false, Convert.ToString(dsGetReceiversDetails.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                            }
                                        }
                                        else
                                            objsms.InsertLogDetails(strSMSTemplateCtitle, "", strRecieversCardNos, false, Convert.ToString(dsGetReceiversDetails.Tables[0].Rows[0]["Message"]), "Receivers are not having the configured usergroup");

                                        // The applicant is messaged separately only when not
                                        // already reached through the receiver list; with no
                                        // mobile number on file, a log entry records that instead.
                                        if (checkEmpIsReceiver)
                                        {
                                            if (strEmployeeReceivers != string.Empty && !employeemobileAdded)
                                                blnCheckSMS = objsms.SendSMSNotifications(strServiceUrl, strDestinationKey, strMessageKey, strEmployeeName, Convert.ToString(dsGetReceiversDetails.Tables[0].Rows[0]["Message"]), Convert.ToString(strEmployeeReceivers), strRecieversCardNos, strSMSTemplateCtitle, Convert.ToString(strRecieversCardNos));
                                            else if (strEmployeeReceivers == string.Empty && !employeemobileAdded)
                                                objsms.InsertLogDetails(strSMSTemplateCtitle, Convert.ToString(strRecieversCardNos), strRecieversCardNos, false, Convert.ToString(dsGetReceiversDetails.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                        }
                                    }
                                }
                            }

                        }
                        #endregion
                    }
                    catch (Exception exsms)
                    {
                        throw exsms;
                    }

                    // Both succeeded, email failed, SMS failed, or both failed each choose a
                    // different alert text; the both-failed case reuses the email-not-sent text.
                    // location.replace swaps the current history entry, so Back does not return to
                    // this form.
                    if (checkEmail && blnCheckSMS)
                    {
                        string strScript = "";
                        strScript += "<script language='javascript'>";
                        strScript = strScript + "alert('" + rm.GetString("Alert_LeaveSanctionApplicationSaved", ci) + "');";
                        strScript += "location.replace('TA_UI_Transaction_Sanctions.aspx?Type=Leave');";
                        strScript += "</script>";
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
                    }
                    else if (!checkEmail && blnCheckSMS)
                    {
                        string strScript = "";
                        strScript += "<script language='javascript'>";
                        strScript = strScript + "alert('" + rm.GetString("Alert_LeaveSanctionApplicationSavedEmailnotsent", ci) + "');";
                        strScript += "location.replace('TA_UI_Transaction_Sanctions.aspx?Type=Leave');";
                        strScript += "</script>";
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
                    }
                    else if (checkEmail && !blnCheckSMS)
                    {
                        string strScript = "";
                        strScript += "<script language='javascript'>";
                        strScript = strScript + "alert('" + rm.GetString("Alert_LeaveApplicationSavedbutSMSisnottriggeredSanction", ci) + "');";
                        strScript += "location.replace('TA_UI_Transaction_Sanctions.aspx?Type=Leave');";
                        strScript += "</script>";
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
                    }
                    else
                    {
                        string strScript = "";
                        strScript += "<script language='javascript'>";
                        strScript = strScript + "alert('" + rm.GetString("Alert_LeaveSanctionApplicationSavedEmailnotsent", ci) + "');";
                        strScript += "location.replace('TA_UI_Transaction_Sanctions.aspx?Type=Leave');";
                        strScript += "</script>";
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
                    }
                }
                catch (Exception ex)
                {
                    // Writes made before the exception are not undone here, so a failure after
                    // UpdateLeaveApplicationSanction leaves the new status stored.
                    Message(ex.ToString());

                }
            }
        }
    }

    /// <summary>
    /// Fills the display labels from the application row, localizes leave type and session names,
    /// keeps the stored status and borrow flag in view state, and checks the radio option for the
    /// stored status. For a rejected application opened with Status=Rejected, it also decides from
    /// the user's role and the leave dates whether the application may be reopened. Rows[0] is read
    /// without a check, so an unknown id throws.
    /// </summary>
    private void SanctionViewDetails()
    {
        dtSanctionView = objLeaveApplicationEventData.GetLeaveApplicationByLeaveApplicationId(LeaveApplication_Id);

        // Kept in view state because SendMailToApplicant needs it on the save postback, when the
        // labels are not reloaded from the database.
        ViewState["Employee_code_Id"] = dtSanctionView.Rows[0]["Employee_code_Id"].ToString();
        lblEmpid.Text = dtSanctionView.Rows[0]["employeeid"].ToString();
        lbl_EmployeeName.Text = dtSanctionView.Rows[0]["Employee_FirstName"].ToString();

        lblFromDate.Text = dtSanctionView.Rows[0]["Leave_FromDate"].ToString();
        lblToDate.Text = dtSanctionView.Rows[0]["Leave_ToDate"].ToString();
        lblNoOfDaysValue.Text = dtSanctionView.Rows[0]["NumberOfDays"].ToString();

        lblLeaveType.Text = dtSanctionView.Rows[0]["LeaveType"].ToString();

        // Exact matches are tested before substring matches and "LOP" before "Leave", so "LOP
        // Leave" only has "LOP" replaced and keeps the English word "Leave".
        if (lblLeaveType.Text == "Restricted Holiday")
        {
            lblLeaveType.Text = rm.GetString("Holiday_RestrictedHoliday", ci);
        }
        else if (lblLeaveType.Text == "Comp Off")
        {
            lblLeaveType.Text = rm.GetString("Caption_CompOff", ci);
        }
        else if (lblLeaveType.Text.Contains("LOP"))
        {
            lblLeaveType.Text = lblLeaveType.Text.Replace("LOP", rm.GetString("lbl_LOP", ci));
        }
        else if (lblLeaveType.Text == "ESI")
        {
            lblLeaveType.Text = rm.GetString("Caption_ESI", ci);
        }
        else if (lblLeaveType.Text.Contains("Leave"))
        {
            lblLeaveType.Text = lblLeaveType.Text.Replace("Leave", rm.GetString("LeaveApplication_Leave", ci));
        }

        lblReason.Text = dtSanctionView.Rows[0]["Reason"].ToString();

        lblSessionFrom.Text = dtSanctionView.Rows[0]["Leave_SessionFrom"].ToString();
        lblSessionTo.Text = dtSanctionView.Rows[0]["Leave_SessionTo"].ToString();

        // The certificate download area is shown only when the row's Result column reads
        // "Download".
        if (Convert.ToString(dtSanctionView.Rows[0]["Result"]) == "Download")
        {
            divDownload.Style.Add("display", "");
        }

        if (lblSessionFrom.Text == "First half")
        {
            lblSessionFrom.Text = rm.GetString("Caption_Firsthalf", ci);
        }
        else if (lblSessionFrom.Text == "Second half")
        {
            lblSessionFrom.Text = rm.GetString("Caption_Secondhalf", ci);
        }

        if (lblSessionTo.Text == "First half")
        {
            lblSessionTo.Text = rm.GetString("Caption_Firsthalf", ci);
        }
        else if (lblSessionTo.Text == "Second half")
        {
            lblSessionTo.Text = rm.GetString("Caption_Secondhalf", ci);
        }

        // btn_Save_Click compares the chosen status with this load-time value instead of
        // re-reading it, so any status change made elsewhere after the page opened is not seen.
        // The IsBorrow text is compared against "True" and "False" there.
        ViewState["StatusOnLoad"] = dtSanctionView.Rows[0]["Status"].ToString();
        ViewState["StatusBorrow"] = dtSanctionView.Rows[0]["IsBorrow"].ToString();

        if (dtSanctionView.Rows[0]["Status"].ToString() == "Pending")
        {
            rbPending.Checked = true;
        }
        else if (dtSanctionView.Rows[0]["Status"].ToString() == "Forwarded")
        {
            rbForwarded.Checked = true;
        }
        else if (dtSanctionView.Rows[0]["Status"].ToString() == "Rejected")
        {
            rbRejected.Checked = true;

            // A rejected application opened from the list with Status=Rejected can be reopened
            // only when both its from and to dates fall on or after today. For example, with today
            // as day 10, a leave for days 12 to 14 re-enables the allowed options, while one for
            // days 8 to 9 disables Save.
            if (Status == "Rejected")
            {
                ds_ReportingToSanctionAuthorityList = objLeaveApplicationEventData.SelectReportingToSanctionAuthority(LeaveApplication_Id);
                if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin")
                {
                    if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Reporting_To"]) && Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Leave_Sanc_Authority"]))
                    {
                        // Today and both leave dates are formatted with DateConvertion and then
                        // parsed with Convert.ToDateTime under the thread culture, so the
                        // comparison depends on the session date format parsing back correctly in
                        // that culture.
                        string strFromDate = objclscommon.DateConvertion(gstrDateFormat, System.DateTime.Now.ToString());
                        if (Convert.ToDateTime(objclscommon.DateConvertion(gstrDateFormat, dtSanctionView.Rows[0]["Leave_FromDate"].ToString())) >= Convert.ToDateTime(strFromDate) && Convert.ToDateTime(objclscommon.DateConvertion(gstrDateFormat, dtSanctionView.Rows[0]["Leave_ToDate"].ToString())) >= Convert.ToDateTime(strFromDate))
                        {
                            if (Status == "Approved")
                                rbApproved.Checked = true;
                            else if (Status == "Forwarded")
                                rbForwarded.Checked = true;
                            else if (Status == "Pending")
                                rbPending.Checked = true;
                            else if (Status == "Rejected")
                                rbRejected.Checked = true;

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
                        string strFromDate = objclscommon.DateConvertion(gstrDateFormat, System.DateTime.Now.ToString());
                        if (Convert.ToDateTime(objclscommon.DateConvertion(gstrDateFormat, dtSanctionView.Rows[0]["Leave_FromDate"].ToString())) >= Convert.ToDateTime(strFromDate) && Convert.ToDateTime(objclscommon.DateConvertion(gstrDateFormat, dtSanctionView.Rows[0]["Leave_ToDate"].ToString())) >= Convert.ToDateTime(strFromDate))
                        {
                            // A reporting-to person who is not also the sanction authority may
                            // only forward the reopened application.
                            rbForwarded.Enabled = true;
                        }
                        else
                        {
                            btn_Save.Enabled = false;
                            btn_Save.OnClientClick = null;
                        }
                    }
                    else if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Leave_Sanc_Authority"]))
                    {
                        // This branch formats today with the session format string directly
                        // instead of through DateConvertion before the same date test.
                        string strFromDate = System.DateTime.Now.ToString(gstrDateFormat);
                        if (Convert.ToDateTime(objclscommon.DateConvertion(gstrDateFormat, dtSanctionView.Rows[0]["Leave_FromDate"].ToString())) >= Convert.ToDateTime(strFromDate) && Convert.ToDateTime(objclscommon.DateConvertion(gstrDateFormat, dtSanctionView.Rows[0]["Leave_ToDate"].ToString())) >= Convert.ToDateTime(strFromDate))
                        {
                            rbApproved.Enabled = true;

                            rbPending.Enabled = true;
                            if (Status == "Approved")
                                rbApproved.Checked = true;
                            else if (Status == "Forwarded")
                                rbForwarded.Checked = true;
                            else if (Status == "Pending")
                                rbPending.Checked = true;
                            else if (Status == "Rejected")
                                rbRejected.Checked = true;
                        }
                        else
                        {
                            btn_Save.Enabled = false;
                            btn_Save.OnClientClick = null;
                        }
                    }
                }
            }
        }
        else if (dtSanctionView.Rows[0]["Status"].ToString() == "Approved")
        {
            rbApproved.Checked = true;
        }
    }

    /// <summary>
    /// Builds and sends the status mail from the "Leave Application Sanction By Reporting to
    /// Person" template. It picks To and CC by status and by which authority the logged-in user is,
    /// localizes the leave type and status, fills the template placeholders, and adds an approval
    /// link for Forwarded and Pending. When the template is missing or anything throws, it records
    /// the mail through InsertLeaveApplicationDetailsInEmailTrigger and sets checkEmail to false.
    /// </summary>
    private void SendMailToApplicant(int LevelID, int LeaveApplication_Id, string EmployeeEamilId, string strEmailIdReportingTo, string strEmailIdSanctionAuthority, string EmployeeName, string Status, string Remarks, string LeaveApplicationDate, string NoOfDays, string strLeaveType)
    {
        MailMessage mailMessage = new MailMessage();
        string strFrom = string.Empty;
        string strMsgHTML;

        DataTable dtScripts = new DataTable();

        try
        {
            string strViewName = "Leave Application Sanction By Reporting to Person";
            dtScripts = objLeaveApplicationEventData.GetEmailScripts(strViewName);

            if (dtScripts.Rows.Count > 0)
            {
                string Link;

                // The "LOP" case matches only the exact text "LOP"; other texts that contain
                // "Leave" have that word replaced in the default branch.
                switch (strLeaveType)
                {
                    case "Restricted Holiday":
                        strLeaveType = rm.GetString("Holiday_RestrictedHoliday", ci);
                        break;

                    case "Comp Off":
                        strLeaveType = rm.GetString("Caption_CompOff", ci);
                        break;

                    case "LOP":
                        strLeaveType = strLeaveType.Replace("LOP", rm.GetString("lbl_LOP", ci));
                        break;

                    case "ESI":
                        strLeaveType = rm.GetString("Caption_ESI", ci);
                        break;

                    default:
                        if (strLeaveType.Contains("Leave"))
                        {
                            strLeaveType = strLeaveType.Replace("Leave", rm.GetString("LeaveApplication_Leave", ci));
                        }
                        break;
                }

                strMsgHTML = dtScripts.Rows[0]["ScriptText"].ToString();
                string Employee_code_Id = Convert.ToString(ViewState["Employee_code_Id"]);

                // The sender comes from the FromId app setting; a missing or malformed value makes
                // MailAddress throw, which leads to the catch block and the trigger record.
                mailMessage.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));

                strFrom = Convert.ToString(ConfigurationManager.AppSettings.Get("FromId"));

                // A forwarded application goes to the sanction authority, with the applicant in
                // CC.
                if (Status == "Forwarded")
                {
                    if (strEmailIdSanctionAuthority != string.Empty)
                    {
                        mailMessage.To.Add(new MailAddress(strEmailIdSanctionAuthority));
                    }

                    if (EmployeeEamilId != string.Empty)
                    {
                        mailMessage.CC.Add(new MailAddress(EmployeeEamilId));
                    }
                }

                // For every other status: when the logged-in user has an email and the two
                // authorities have different addresses, the sanction authority's mail goes to the
                // applicant with the reporting-to person in CC, and the reporting-to person's mail
                // goes to the applicant only; a user matching neither adds no recipient. When both
                // authorities share one address, or the login has no email, the mail goes to the
                // applicant alone.
                if (Session["loginEmailId"] != null && Convert.ToString(Session["loginEmailId"]) != string.Empty)
                {
                    if (strEmailIdSanctionAuthority != strEmailIdReportingTo)
                    {
                        if (Status != "Forwarded")
                        {
                            if (Convert.ToString(Session["loginEmailId"]) == strEmailIdSanctionAuthority)
                            {
                                if (EmployeeEamilId != string.Empty)
                                {
                                    mailMessage.To.Add(new MailAddress(EmployeeEamilId));
                                }

                                if (strEmailIdReportingTo != string.Empty)
                                {
                                    mailMessage.CC.Add(new MailAddress(strEmailIdReportingTo));
                                }
                            }
                            else if (Convert.ToString(Session["loginEmailId"]) == strEmailIdReportingTo)
                            {
                                if (EmployeeEamilId != string.Empty)
                                {
                                    mailMessage.To.Add(new MailAddress(EmployeeEamilId));
                                }
                            }
                        }
                    }
                    else
                    {
                        if (Status != "Forwarded")
                        {
                            if (EmployeeEamilId != string.Empty)
                            {
                                mailMessage.To.Add(new MailAddress(EmployeeEamilId));
                            }
                        }
                    }
                }
                else
                {
                    if (Status != "Forwarded")
                    {
                        if (EmployeeEamilId != string.Empty)
                        {
                            mailMessage.To.Add(new MailAddress(EmployeeEamilId));
                        }
                    }
                }

                // The raw status is kept because Status is overwritten with display text for the
                // subject and body, while the link decision and the link query string need the raw
                // value.
                string strStatusCode = Status;

                switch (Status)
                {
                    case "Approved":
                        Status = rm.GetString("btn_Approved", ci);
                        break;

                    case "Forwarded":
                        Status = rm.GetString("btn_Forwarded", ci);
                        break;

                    case "Pending":
                        Status = rm.GetString("btn_Pending", ci);
                        break;

                    case "Rejected":
                        Status = rm.GetString("btn_Reject", ci);
                        break;
                }


                // The subject is the localized heading, the from date, the employee code and name,
                // and the localized status, joined as "heading - from date | code - name |
                // status".
                mailMessage.Subject = rm.GetString("email_YourLeaveApplicationFor", ci) + " - " + lblFromDate.Text + " | " + Employee_code_Id + " - " + EmployeeName + " | " + Status;

                // Each <<Name>> placeholder is replaced in turn; a placeholder missing from the
                // template is ignored, and one the template has but the code does not replace
                // stays in the mail as written. The reason caption is the fixed word "Reason"
                // rather than a resource string.
                strMsgHTML = strMsgHTML.Replace("<<lblLeaveApplicationForm>>", rm.GetString("email_LeaveApplicationForm", ci));
                strMsgHTML = strMsgHTML.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
                strMsgHTML = strMsgHTML.Replace("<<EmployeeId>>", Employee_code_Id);
                strMsgHTML = strMsgHTML.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
                strMsgHTML = strMsgHTML.Replace("<<EmployeeName>>", EmployeeName);
                strMsgHTML = strMsgHTML.Replace("<<lblApplicationDate>>", rm.GetString("email_LeaveApplicationDate", ci));
                strMsgHTML = strMsgHTML.Replace("<<ApplicationDate>>", LeaveApplicationDate);
                strMsgHTML = strMsgHTML.Replace("<<lblLeaveType>>", rm.GetString("lbl_leavetype", ci));
                strMsgHTML = strMsgHTML.Replace("<<LeaveType>>", strLeaveType);
                strMsgHTML = strMsgHTML.Replace("<<lblLeaveDate>>", rm.GetString("email_LeaveDate", ci));
                strMsgHTML = strMsgHTML.Replace("<<lblFromDate>>", rm.GetString("email_FromDate", ci));
                strMsgHTML = strMsgHTML.Replace("<<FromDate>>", lblFromDate.Text);
                strMsgHTML = strMsgHTML.Replace("<<lblToDate>>", rm.GetString("email_ToDate", ci));
                strMsgHTML = strMsgHTML.Replace("<<ToDate>>", lblToDate.Text);
                strMsgHTML = strMsgHTML.Replace("<<lblSession>>", rm.GetString("email_Session", ci));
                strMsgHTML = strMsgHTML.Replace("<<FromSession>>", lblSessionFrom.Text);
                strMsgHTML = strMsgHTML.Replace("<<lblFromSession>>", rm.GetString("email_FromDate", ci));
                strMsgHTML = strMsgHTML.Replace("<<ToSession>>", lblSessionTo.Text);
                strMsgHTML = strMsgHTML.Replace("<<lblToSession>>", rm.GetString("email_ToDate", ci));
                strMsgHTML = strMsgHTML.Replace("<<lblNumberDaysApplied>>", rm.GetString("email_NumberOfDaysApplied", ci));
                strMsgHTML = strMsgHTML.Replace("<<NumberDaysApplied>>", NoOfDays);
                strMsgHTML = strMsgHTML.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
                strMsgHTML = strMsgHTML.Replace("<<Status>>", Status);
                strMsgHTML = strMsgHTML.Replace("<<lblreason>>", "Reason");
                strMsgHTML = strMsgHTML.Replace("<<reason>>", lblReason.Text);
                strMsgHTML = strMsgHTML.Replace("<<lblRemarks>>", rm.GetString("email_Remarks", ci));
                strMsgHTML = strMsgHTML.Replace("<<Remarks>>", Remarks);

                if (strStatusCode == "Forwarded" || strStatusCode == "Pending")
                {
                    // The link is the HostServerURL session value plus a query string; for
                    // application 57 at level 2 being forwarded it ends in
                    // "?LeaveApplication_Id=57&LevelId=2&Status=Forwarded&ApprovalType=Leave".
                    mailMessage.Body = strMsgHTML.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?LeaveApplication_Id=" + LeaveApplication_Id + "&LevelId=" + LevelID + "&Status=" + strStatusCode + "&ApprovalType=Leave");
                }
                else
                {
                    // For final statuses the anchor markup is removed by exact text match, so a
                    // template whose link markup differs by even one character keeps its link.
                    Link = "<font face=\"Arial\" size=\"2\"><a href=\"<<LinkData>>\">Click here for approval</a></font>";
                    mailMessage.Body = strMsgHTML.Replace(Link, string.Empty);
                }

                objclscommon.SendMail(mailMessage);
            }
            else
            {
                // Without a template, nothing is sent; the details are recorded for later with a
                // subject built from the from and to dates, which differs from the subject of a
                // mail that is sent.
                checkEmail = false;
                objLeaveApplicationEventData.InsertLeaveApplicationDetailsInEmailTrigger(LeaveApplication_Id, strFrom, EmployeeEamilId, strEmailIdReportingTo, rm.GetString("email_YourLeaveApplicationFor", ci) + " - " + lblFromDate.Text + " - " + lblToDate.Text + " | " + Status, mailMessage.Body.ToString(), "", "LeaveSanction");

            }
        }
        catch
        {
            // Any exception, including one thrown while sending, records the same trigger entry,
            // so the mail can be retried from there.
            checkEmail = false;
            objLeaveApplicationEventData.InsertLeaveApplicationDetailsInEmailTrigger(LeaveApplication_Id, strFrom, EmployeeEamilId, strEmailIdReportingTo, rm.GetString("email_YourLeaveApplicationFor", ci) + " - " + lblFromDate.Text + " - " + lblToDate.Text + " | " + Status, mailMessage.Body.ToString(), "", "LeaveSanction");
        }
    }

    #endregion


    # region Language

    /// <summary>
    /// Sets every static caption from resources on first load; view state keeps them across
    /// postbacks. The Save and Back captions start with two non-breaking spaces.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        //For multilanguage support
        lbl_Header.Text = rm.GetString("Menu_Transactions_LeaveSanction", ci);
        lbl_Empid.Text = rm.GetString("email_EmployeeId", ci);
        lbl_LeaveType.Text = rm.GetString("lbl_leavetype", ci);
        lbl_EmpName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_FromDate.Text = rm.GetString("email_FromDate", ci);
        lbl_Todate.Text = rm.GetString("email_ToDate", ci);
        lbl_Reason.Text = rm.GetString("email_Reason", ci);
        lbl_Remarks.Text = rm.GetString("email_Remarks", ci);

        lbl_NoOfDays.Text = rm.GetString("LeaveSanction_NumberOfDays", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        btn_Save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        rbApproved.Text = rm.GetString("btn_Approved", ci);
        rbForwarded.Text = rm.GetString("btn_Forwarded", ci);
        rbPending.Text = rm.GetString("btn_Pending", ci);
        rbRejected.Text = rm.GetString("btn_Reject", ci);

        lblLoading.Text = rm.GetString("ProgressBarText", ci);
        lbl_Status.Text = rm.GetString("email_Status", ci);
    }

    #endregion


    #region User Rights

    /// <summary>
    /// Checks the "viewPrv" right for id 248 and the session user group. With no matching row, it
    /// builds the menu and year label so the landing page has them, then redirects to
    /// TransactionLandingPage, which ends this request.
    /// </summary>
    private void UserRights()
    {
        DataSet dsRights = new DataSet();
        Cls_CheckUser objEdit = new Cls_CheckUser();
        dsRights = objEdit.checkRights(248, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (dsRights.Tables[0].Rows.Count == 0)
        {
            loadMenu();
            LoadYear();
            objclscommon.menu("LeaveTransaction", "22");
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }


    #endregion

    #region ControlCreation




    /// <summary>
    /// Draws the comment history: one table row per conversation entry with the time stamp, the
    /// commenter's name and the comment, and hides the area when there are none. A row count check
    /// precedes the header, so an empty history never leaves a header-only table on the page.
    /// </summary>
    private void ControlCreation()
    {
        DataTable dtReplyResend = new DataTable();

        dtReplyResend.TableName = "dtReplyResend";
        DataColumn colResendReplyDate = new DataColumn("Date");
        DataColumn colResendReplyFrom = new DataColumn("Comments By");
        DataColumn colResendReplyComments = new DataColumn("Comments");
        dtReplyResend.Columns.Add(colResendReplyDate);
        dtReplyResend.Columns.Add(colResendReplyFrom);
        dtReplyResend.Columns.Add(colResendReplyComments);

        // Loaded on every request because the table is a dynamic control that is lost on postback.
        dsLeaveConversation = objLeaveApplicationEventData.GetLeaveConversation(LeaveApplication_Id);

        if (dsLeaveConversation.Tables[0].Rows.Count > 0)
        {

            TableRow Rowfrwd;
            DataRow Rowdne;
            int i = 0;

            Table tbl = new Table();
            tbl.BorderWidth = 1;
            tbl.BorderColor = Color.White;
            tbl.CellPadding = 5;
            tbl.CellSpacing = 0;
            tbl.CssClass = "table das-table1";
            tbl.Attributes.Add("border", "1");

            TableHeaderRow rowheader = new TableHeaderRow();
            rowheader.CssClass = "empheader";

            TableHeaderCell headercellDateAndTime = new TableHeaderCell();
            headercellDateAndTime.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
            headercellDateAndTime.HorizontalAlign = HorizontalAlign.Left;
            rowheader.Cells.Add(headercellDateAndTime);

            TableHeaderCell headercellAppliedBy = new TableHeaderCell();
            headercellAppliedBy.Text = rm.GetString("leaveConversationHeading1", ci);
            headercellAppliedBy.HorizontalAlign = HorizontalAlign.Left;
            rowheader.Cells.Add(headercellAppliedBy);

            TableHeaderCell headercellComments = new TableHeaderCell();
            headercellComments.Text = rm.GetString("leaveConversationHeading2", ci);
            headercellComments.HorizontalAlign = HorizontalAlign.Left;
            rowheader.Cells.Add(headercellComments);

            tbl.Rows.Add(rowheader);

            if (dsLeaveConversation != null && dsLeaveConversation.Tables.Count > 0 && dsLeaveConversation.Tables[0].Rows.Count > 0)
            {
                i = 0;
                foreach (DataRow dr in dsLeaveConversation.Tables[0].Rows)
                {

                    Rowdne = dtReplyResend.NewRow();
                    Rowfrwd = new TableRow();
                    TableCell Cell_Date_and_Time = new TableCell();
                    Label lblDateandTime = new Label();
                    Cell_Date_and_Time.BorderWidth = 1;
                    Cell_Date_and_Time.BorderColor = Color.White;
                    Cell_Date_and_Time.Width = 200;
                    // The time stamp is printed in the session date format followed by the session
                    // time format, separated by a space; both session values must be set or
                    // ToString() on them throws.
                    lblDateandTime.Text = Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MTimeFormat"].ToString());
                    Rowdne["Date"] = (Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MTimeFormat"].ToString()));
                    Cell_Date_and_Time.Controls.Add(lblDateandTime);
                    Rowfrwd.Cells.Add(Cell_Date_and_Time);

                    TableCell Cell_Applied_By = new TableCell();
                    Label lblAppliedBy = new Label();
                    Cell_Applied_By.BorderWidth = 1;
                    Cell_Applied_By.BorderColor = Color.White;
                    Cell_Applied_By.Width = 200;
                    // The name is fetched by employee id from the Emp_Id column, once for the
                    // label and once for the data row, so each entry costs two lookups.
                    lblAppliedBy.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                    Rowdne["Comments By"] = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                    Cell_Applied_By.Controls.Add(lblAppliedBy);
                    Rowfrwd.Cells.Add(Cell_Applied_By);

                    TableCell Cell_Comments = new TableCell();
                    Label lblComments = new Label();
                    Cell_Comments.BorderWidth = 1;
                    Cell_Comments.BorderColor = Color.White;
                    // The comment is HTML-encoded so any markup in it shows as text in the label
                    // instead of being rendered.
                    lblComments.Text = HttpUtility.HtmlEncode(dr["Comments"].ToString());
                    Rowdne["Comments"] = dr["Comments"].ToString();
                    Cell_Comments.Controls.Add(lblComments);
                    Rowfrwd.Cells.Add(Cell_Comments);



                    tbl.Rows.Add(Rowfrwd);
                    i++;
                    dtReplyResend.Rows.Add(Rowdne);
                }
            }

            // The table is added to the container only after all rows are built.
            divLeaveConversation.Controls.Add(tbl);
        }
        else
        {
            divLeaveConversation.Visible = false;
        }
    }


    #endregion

    #region Generate Menu

    /// <summary>
    /// Generate Menu List
    /// </summary>

    protected void GenerateMenu()
    {
        // Reads the first active year-setting row into the session and keeps a "StartMonth
        // StartYear - EndMonth EndYear" label in the application cache under ActiveYearSetting.
        // The cache is shared by all users, so the entry is replaced only when the label differs.
        // With no year setting, the cached label becomes empty and the search start date becomes
        // today in the session format.
        cls_Common objcls = new cls_Common();
        DataSet dsYear = new DataSet();

        string strYearSetting = string.Empty;
        string strFromYear = string.Empty;
        string strToYear = string.Empty;
        string strFromMonth = string.Empty;
        string strToMonth = string.Empty;

        dsYear = objcls.GetYearsetting();

        if (dsYear.Tables[0].Rows.Count > 0)
        {
            Session["YearSettingsId"] = Convert.ToInt32(dsYear.Tables[0].Rows[0]["YearSettings_Id"]);
            Session["YearSettingFromDate"] = Convert.ToString(dsYear.Tables[0].Rows[0]["YearSettingFromDate"]);
            Session["YearSettingToDate"] = Convert.ToString(dsYear.Tables[0].Rows[0]["YearSettingToDate"]);

            strFromYear = dsYear.Tables[0].Rows[0]["StartYear"].ToString();
            strFromMonth = dsYear.Tables[0].Rows[0]["StartMonth"].ToString();
            strToYear = dsYear.Tables[0].Rows[0]["EndYear"].ToString();
            strToMonth = dsYear.Tables[0].Rows[0]["EndMonth"].ToString();
            Session["SearchFromDate"] = System.Convert.ToDateTime(dsYear.Tables[0].Rows[0]["FromDate"]);

            strYearSetting = strFromMonth + " " + strFromYear + " - " + strToMonth + " " + strToYear;

            // A missing cache entry converts to an empty string, which takes the insert path.
            string strActiveYearSetting = Convert.ToString(Cache["ActiveYearSetting"]);

            if (strActiveYearSetting == null || strActiveYearSetting == string.Empty)
            {
                // The span is built as zero days, zero hours and the session timeout in minutes,
                // so a 20-minute timeout gives a 20-minute sliding expiry; the absolute expiry is
                // DateTime.MaxValue and the item is marked NotRemovable.
                TimeSpan cacheexp = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
                HttpContext.Current.Cache.Insert("ActiveYearSetting", strYearSetting, null, DateTime.MaxValue, cacheexp, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            }
            else
            {
                // Replaced only when the label from the database has changed, so most requests
                // leave the cache untouched.
                if (strYearSetting != strActiveYearSetting)
                {
                    TimeSpan cacheexp = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
                    HttpContext.Current.Cache.Remove("ActiveYearSetting");
                    HttpContext.Current.Cache.Insert("ActiveYearSetting", strYearSetting, null, DateTime.MaxValue, cacheexp, System.Web.Caching.CacheItemPriority.NotRemovable, null);
                }
            }

        }
        else
        {
            TimeSpan cacheexp = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
            HttpContext.Current.Cache.Remove("ActiveYearSetting");
            HttpContext.Current.Cache.Insert("ActiveYearSetting", "", null, DateTime.MaxValue, cacheexp, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            // Today's short date is parsed and then written in the session date format.
            Session["SearchFromDate"] = System.Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
        }
        
    }


    #endregion


    #region Load Year

    /// <summary>
    /// Load Year Setting Value in Label
    /// </summary>

    private void LoadYear()
    {
        // Shows the cached year label in the master page's labels, shortening full month names to
        // three letters, for example "September … - August …" becomes "Sep … - Aug …". With no
        // cached label the year text is cleared.
        Label lblYear;
        Label lblYearData;


        // Both labels are looked up on the master page, so this method only works on pages whose
        // master defines them.
        lblYear = (Label)Master.FindControl("lblYear");
        lblYearData = (Label)Master.FindControl("lblYearData");


        // Reads the label cached by GenerateMenu; the master page labels show nothing when the
        // cache is empty.
        string strActiveYearSetting = Convert.ToString(Cache["ActiveYearSetting"]);

        if (strActiveYearSetting != null && strActiveYearSetting != "")
        {
              lblYear.Text = rm.GetString("Year", ci);
              lblYearData.Text = strActiveYearSetting;

              // Each month name is replaced wherever it appears, so both the start and end month
              // of the label are shortened.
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

    #endregion


    #region Medical Certificate Download

    /// <summary>
    /// Both download controls send the id read from the query string in Page_Load on this postback.
    /// </summary>
    protected void btnDownload_Click(object sender, ImageClickEventArgs e)
    {
        Download_MedicalCertificate(LeaveApplication_Id);
    }

    protected void lnkbtnDownload_Click(object sender, EventArgs e)
    {
        Download_MedicalCertificate(LeaveApplication_Id);
    }

    /// <summary>
    /// Looks up the stored certificate path with the "SelectMedicalCertificate" command and sends
    /// the file as an attachment. When the file is not on disk it shows an alert instead; when no
    /// row exists it returns false without a message.
    /// </summary>
    private bool Download_MedicalCertificate(int LeaveApplication_ID)
    {

        string strSelectCommandText = "SelectMedicalCertificate";
        bool returnValue = false;

        int iLoc = LeaveApplication_ID;

        DataSet dsMedicalMemo = new DataSet();
        dsMedicalMemo = objLeaveApplicationEventData.EditLeaveApplication_FileUpload(iLoc, strSelectCommandText);

        if (dsMedicalMemo.Tables[0].Rows.Count > 0)
        {
            string btnPath = dsMedicalMemo.Tables[0].Rows[0]["FilePath"].ToString();

            string strFileName = System.IO.Path.GetFileName(btnPath);

            string filePath = Server.MapPath("~/Transactions/LeaveApplicationUploadFiles/" + strFileName);

            FileInfo file = new FileInfo(filePath);

            if (file.Exists)
            {
                // Clearing the response drops the page output buffered so far, so the download
                // carries only the file bytes and the headers set here.
                Response.Clear();
                Response.AddHeader("Content-Disposition", "attachment; filename=" + file.Name);
                Response.AddHeader("Content-Length", file.Length.ToString());
                Response.ContentType = "application/octet-stream";
                Response.Flush();
                // TransmitFile writes the file without loading it into memory, and Response.End
                // then stops the page from rendering anything after it.
                Response.TransmitFile(file.FullName);
                Response.End();
                returnValue = true;
            }
            else
            {
                // The page renders normally with this alert when the record exists but its file is
                // gone from the upload folder.
                ClientScript.RegisterStartupScript(GetType(), "alert", "alert('" + rm.GetString("Alert_MedicalCertificateNotAvailable", ci) + "');", true);
                returnValue = false;

            }

        }

        return returnValue;
    }





    #endregion

}
