/*
 * Returns HTML fragments for asynchronous requests instead of rendering a page. Page_Load reads
 * the query string and uses IsFrom to choose a builder or the close action. It then writes the
 * shared strNotification field to the response and ends the response. loadNotification builds
 * approval-alert list items from one data row, LoadNews builds a list of clickable news titles,
 * and LoadNewsContent builds one news body or a scrolling list of all items. The builders use
 * "*No" to mean there is nothing to show and "~count" as a suffix the caller can split off. They
 * localize labels through rm and ci, which Page_Load must set before any builder runs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.IO;


public partial class MasterFile_GetNotification : Base.BasePage
{
    /// <summary>
    /// Data-access helper that supplies license checks, the notification counts, and news rows to
    /// all three builders.
    /// </summary>
    cls_Common objCommon = new cls_Common();
    GetReports rptEmp = new GetReports();
    HeaderInformation hdrTable = new HeaderInformation();
    Rpt_Common rptcommon = new Rpt_Common();
    EmailConfiguration objEmailConfiguration = new EmailConfiguration();
    /// <summary>
    /// Created in every Page_Load from the session's active language. Every localized label in
    /// loadNotification uses it.
    /// </summary>
    System.Resources.ResourceManager rm;
    System.Globalization.CultureInfo ci;
    /// <summary>
    /// Header guards for the leave, permission and on-duty sections. Each starts at 0 on a fresh
    /// page instance and is set to 1 once its header is written. This keeps the pending and
    /// forwarded branches from writing the same header twice.
    /// </summary>
    int intLeave;
    int intpermission;
    int intOnduty;
    /// <summary>
    /// Counts the news rows LoadNews writes, and becomes the number after "~" in that output.
    /// </summary>
    int intCountValue;
    /// <summary>
    /// License-check results read in loadNotification. If all three are 0, the method returns "*No"
    /// before it queries any counts.
    /// </summary>
    int otApprovalExists;
    int leaveSanctionExists;
    int manualEntryExists;
    /// <summary>
    /// Stays 0 when NewsID is absent. LoadNewsContent treats 0 as a request for the full scrolling
    /// list, not one item.
    /// </summary>
    int intNewsID;
 
    /// <summary>
    /// Name of the page that will show the fragment. Together with the requested file name, it
    /// decides whether generated links start with "Transactions/" or "../Transactions/".
    /// </summary>
    string pathname = "";
    string strIsFrom = "";
    /// <summary>
    /// Single output buffer shared by every builder. Page_Load writes whatever it holds at the end,
    /// including an empty string.
    /// </summary>
    string strNotification = "";
    /// <summary>
    /// A value of 0 selects the plain leave and permission sanction pages. Any other value selects
    /// their "_Angler" variants.
    /// </summary>
    int payrollConfig;

    protected override void Page_Load(object sender, EventArgs e)
    {
       
        GC.Collect();
        // Runs the base page's load logic before this page reads the session or query string.
        base.Page_Load(sender, e);
            //you can continue to do your things here

      

                String _ActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
                // The resource base name comes straight from the session value, so labels follow
                // the user's chosen language. Labels are looked up in ci, the current thread's
                // culture.
                rm = new ResourceManager(_ActiveLanguage, Assembly.Load("App_GlobalResources"));
                ci = Thread.CurrentThread.CurrentCulture;


                // Each query parameter is optional, and a missing one keeps its field default. A
                // NewsID that is not numeric makes Convert.ToInt32 throw a FormatException before
                // anything is written.
                if (Request.QueryString["pathname"] != null)
                {
                    pathname = Convert.ToString(Request.QueryString["pathname"]);
                }
                if (Request.QueryString["IsFrom"] != null)
                {
                    strIsFrom = Convert.ToString(Request.QueryString["IsFrom"]);
                }
                if (Request.QueryString["NewsID"] != null)
                {
                    intNewsID = Convert.ToInt32(Request.QueryString["NewsID"]);
                }

                // Read here so that every branch has the value. loadNotification reads it again
                // along with its other license checks.
                payrollConfig = objCommon.CheckPageExistsInLicense(185);

                // An IsFrom value that is missing or not recognised matches no branch, so
                // strNotification stays empty and the response body is empty.
                if (strIsFrom == "Notification")
                {
                    loadNotification();
                }
                else if (strIsFrom == "News")
                {
                    LoadNews();
                }
                else if (strIsFrom == "NewsContent")
                {
                    LoadNewsContent();
                }
                else if (strIsFrom == "Close")
                {
                    // Only records in session that the news panel was closed. The response for
                    // this case is empty.
                    Session["NewsAndEventStatus"] = "Close";
                    strNotification = "";
                }

                // Writes the fragment as raw text. The caller inserts it into its own markup.
                Response.Write(strNotification);
                // Ending the response here stops the normal page lifecycle, so no page markup
                // follows the fragment.
                Response.End();
        
        
    }



    /// <summary>
    /// Builds the approval dropdown for the current session user, in three sections: leave,
    /// permission and on-duty. Each section gives a header plus one link per nonzero pending or
    /// forwarded count. All values come from row 0 of the first table returned by GetNotification.
    /// The result ends with "~" and TotalNotification when that total is not "0". If the dataset
    /// has no rows, the output stays empty rather than "*No".
    /// </summary>
    private void loadNotification()
    {
        otApprovalExists = objCommon.CheckPageExistsInLicense(97);
        leaveSanctionExists = objCommon.CheckPageExistsInLicense(248);
        manualEntryExists = objCommon.CheckPageExistsInLicense(98);
        payrollConfig = objCommon.CheckPageExistsInLicense(185);
        DataSet ds = new DataSet();
        strNotification = "";

        // SuperAdmin users get "*No" immediately. No license check result or database count is
        // consulted for them.
        if ((Convert.ToString(Session["UserGroupName"]) == "SuperAdmin"))
        {

            strNotification = "*No";
            return;
        }

        // When none of the three licensed pages exists, there is nothing to approve. The method
        // returns "*No" without calling GetNotification.
        if (otApprovalExists == 0 && leaveSanctionExists == 0 && manualEntryExists == 0)
        {
            strNotification = "*No";
            return;
        }


        // Sessions flagged as individual users also get "*No" before any query runs.
        if (Convert.ToString(Session["IndividualUsers"]) == "True")
        {
            strNotification = "*No";
            return;
        }

        // Counts are fetched for the session's employee id and group name. Only the first row of
        // the first table is read below.
        ds = objCommon.GetNotification(Convert.ToInt32(Session["EmpAutoId"]), Convert.ToString(Session["UserGroupName"]));

        strNotification = "";

        if (ds.Tables[0].Rows.Count > 0)
        {

            #region Leave

            // Counts are compared as strings, so only the exact text "0" suppresses an item. For
            // example, PendingLeave "3" writes the leave header and a Pending link showing ": 3".
            if (Convert.ToString(ds.Tables[0].Rows[0]["PendingLeave"]) != "0")
            {
                if (intLeave == 0)
                {
                    strNotification = strNotification + "<li class=\"footer\"><a><i class='fa fa-check-square-o faa-vertical animated-hover' style=\"font-size:16px;color:green;\"></i> " + rm.GetString("Transactions_LeaveApplication", ci) + " </a></li>";
                    intLeave = 1;
                }

                // The file name of the requested URL. When this page is called directly, the name
                // is GetNotification.aspx, so the link prefix then depends only on pathname.
                string fileName = new FileInfo(Request.Url.LocalPath).Name;
                // If pathname is MyCalendar.aspx, DashBoard.aspx or Dashboard_Quavilor.aspx, links
                // start at "Transactions/". Any other pathname on a direct call gets
                // "../Transactions/".
                if (fileName != "GetNotification.aspx" || pathname == "MyCalendar.aspx" || pathname == "DashBoard.aspx" || pathname == "Dashboard_Quavilor.aspx")
                {
                    // LevelID from the same row is passed to the sanction page, together with
                    // Status=Pending and empty filter parameters. isNotification=yes marks that
                    // the page was opened from this dropdown.
                    if (payrollConfig == 0)
                    {
                        strNotification = strNotification + "<li> <a href='Transactions/TA_UI_Transactions_LeaveSanctionView.aspx?LevelId=" + Convert.ToString(ds.Tables[0].Rows[0]["LevelID"]) + "&Status=Pending&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=&isNotification=yes'> <i class='fa fa-exclamation-triangle faa-vertical animated-hover' style='color:#DD4B39'></i> " + rm.GetString("btn_Pending", ci) + " : " + Convert.ToString(ds.Tables[0].Rows[0]["PendingLeave"]) + "</a></li>";
                    }
                    else
                    {
                        strNotification = strNotification + "<li> <a href='Transactions/TA_UI_Transactions_LeaveSanctionView_Angler.aspx?LevelId=" + Convert.ToString(ds.Tables[0].Rows[0]["LevelID"]) + "&Status=Pending&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=&isNotification=yes'> <i class='fa fa-exclamation-triangle faa-vertical animated-hover' style='color:#DD4B39'></i> " + rm.GetString("btn_Pending", ci) + " : " + Convert.ToString(ds.Tables[0].Rows[0]["PendingLeave"]) + "</a></li>";
                    }

                }
                else
                {

                    if (payrollConfig == 0)
                    {
                        strNotification = strNotification + "<li> <a href='../Transactions/TA_UI_Transactions_LeaveSanctionView.aspx?LevelId=" + Convert.ToString(ds.Tables[0].Rows[0]["LevelID"]) + "&Status=Pending&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=&isNotification=yes'> <i class='fa fa-exclamation-triangle faa-vertical animated-hover' style='color:#DD4B39'></i> " + rm.GetString("btn_Pending", ci) + " : " + Convert.ToString(ds.Tables[0].Rows[0]["PendingLeave"]) + "</a></li>";
                    }
                    else
                    {
                        strNotification = strNotification + "<li> <a href='../Transactions/TA_UI_Transactions_LeaveSanctionView_Angler.aspx?LevelId=" + Convert.ToString(ds.Tables[0].Rows[0]["LevelID"]) + "&Status=Pending&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=&isNotification=yes'> <i class='fa fa-exclamation-triangle faa-vertical animated-hover' style='color:#DD4B39'></i> " + rm.GetString("btn_Pending", ci) + " : " + Convert.ToString(ds.Tables[0].Rows[0]["PendingLeave"]) + "</a></li>";
                    }

                }

            }

            // Shares intLeave with the pending branch, so the header is written at most once. For
            // example, PendingLeave "3" and ForwardLeave "2" give one header, a Pending: 3 link,
            // and a Forwarded: 2 link.
            if (Convert.ToString(ds.Tables[0].Rows[0]["ForwardLeave"]) != "0")
            {
                if (intLeave == 0)
                {
                    strNotification = strNotification + "<li class=\"footer\"><a><i class='fa fa-check-square-o faa-vertical animated-hover' style=\"font-size:16px;color:green;\"></i> " + rm.GetString("Transactions_LeaveApplication", ci) + " </a></li>";
                    intLeave = 1;
                }

                string fileName = new FileInfo(Request.Url.LocalPath).Name;
                if (fileName != "GetNotification.aspx" || pathname == "MyCalendar.aspx" || pathname == "DashBoard.aspx" || pathname == "Dashboard_Quavilor.aspx")
                {
                    if (payrollConfig == 0)
                    {
                        strNotification = strNotification + "<li> <a href='Transactions/TA_UI_Transactions_LeaveSanctionView.aspx?LevelId=" + Convert.ToString(ds.Tables[0].Rows[0]["LevelID"]) + "&Status=Forwarded&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=&isNotification=yes'> <i class='fa fa-share faa-vertical animated-hover' style='color:#FF7F00'></i> " + rm.GetString("btn_Forwarded", ci) + " : " + Convert.ToString(ds.Tables[0].Rows[0]["ForwardLeave"]) + "</a></li>";
                    }
                    else
                    {
                        strNotification = strNotification + "<li> <a href='Transactions/TA_UI_Transactions_LeaveSanctionView_Angler.aspx?LevelId=" + Convert.ToString(ds.Tables[0].Rows[0]["LevelID"]) + "&Status=Forwarded&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=&isNotification=yes'> <i class='fa fa-share faa-vertical animated-hover' style='color:#FF7F00'></i> " + rm.GetString("btn_Forwarded", ci) + " : " + Convert.ToString(ds.Tables[0].Rows[0]["ForwardLeave"]) + "</a></li>";
                    }
                }
                else
                {

                    if (payrollConfig == 0)
                    {
                        strNotification = strNotification + "<li> <a href='../Transactions/TA_UI_Transactions_LeaveSanctionView.aspx?LevelId=" + Convert.ToString(ds.Tables[0].Rows[0]["LevelID"]) + "&Status=Forwarded&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=&isNotification=yes'> <i class='fa fa-share faa-vertical animated-hover' style='color:#FF7F00'></i>" + rm.GetString("btn_Forwarded", ci) + " : " + Convert.ToString(ds.Tables[0].Rows[0]["ForwardLeave"]) + "</a></li>";
                    }
                    else
                    {
                        strNotification = strNotification + "<li> <a href='../Transactions/TA_UI_Transactions_LeaveSanctionView_Angler.aspx?LevelId=" + Convert.ToString(ds.Tables[0].Rows[0]["LevelID"]) + "&Status=Forwarded&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=&isNotification=yes'> <i class='fa fa-share faa-vertical animated-hover' style='color:#FF7F00'></i>" + rm.GetString("btn_Forwarded", ci) + " : " + Convert.ToString(ds.Tables[0].Rows[0]["ForwardLeave"]) + "</a></li>";
                    }
                }
            }
            #endregion

            #region Permission

            // Same pattern as leave, with its own header guard intpermission. It targets the
            // permission sanction pages, again choosing the plain or "_Angler" variant by
            // payrollConfig.
            if (Convert.ToString(ds.Tables[0].Rows[0]["PendingPermission"]) != "0")
            {
                if (intpermission == 0)
                {
                    strNotification = strNotification + "<li class=\"footer\"><a><i class='fa fa-calendar faa-vertical animated-hover' style=\"font-size:16px;color:#579AD0;\"></i> " + rm.GetString("Menu_Transactions_Permission", ci) + "</a></li>";
                    intpermission = 1;
                }
                string fileName = new FileInfo(Request.Url.LocalPath).Name;
                if (fileName != "GetNotification.aspx" || pathname == "MyCalendar.aspx" || pathname == "DashBoard.aspx" || pathname == "Dashboard_Quavilor.aspx")
                {
                    if (payrollConfig == 0)
                    {
                        strNotification = strNotification + "<li> <a href='Transactions/TA_UI_Transactions_PermissionSanctionView.aspx?LevelId=" + Convert.ToString(ds.Tables[0].Rows[0]["LevelID"]) + "&Status=Pending&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=&isNotification=yes'> <i class='fa fa-exclamation-triangle faa-vertical animated-hover' style='color:#DD4B39'></i> " + rm.GetString("btn_Pending", ci) + " : " + Convert.ToString(ds.Tables[0].Rows[0]["PendingPermission"]) + "</a></li>";
                    }
                    else
                    {
                        strNotification = strNotification + "<li> <a href='Transactions/TA_UI_Transactions_PermissionSanctionView_Angler.aspx?LevelId=" + Convert.ToString(ds.Tables[0].Rows[0]["LevelID"]) + "&Status=Pending&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=&isNotification=yes'> <i class='fa fa-exclamation-triangle faa-vertical animated-hover' style='color:#DD4B39'></i> " + rm.GetString("btn_Pending", ci) + " : " + Convert.ToString(ds.Tables[0].Rows[0]["PendingPermission"]) + "</a></li>";
                    }

                }
                else
                {
                    if (payrollConfig == 0)
                    {
                        strNotification = strNotification + "<li> <a href='../Transactions/TA_UI_Transactions_PermissionSanctionView.aspx?LevelId=" + Convert.ToString(ds.Tables[0].Rows[0]["LevelID"]) + "&Status=Pending&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=&isNotification=yes'> <i class='fa fa-exclamation-triangle faa-vertical animated-hover' style='color:#DD4B39'></i> " + rm.GetString("btn_Pending", ci) + " : " + Convert.ToString(ds.Tables[0].Rows[0]["PendingPermission"]) + "</a></li>";
                    }
                    else
                    {
                        strNotification = strNotification + "<li> <a href='../Transactions/TA_UI_Transactions_PermissionSanctionView_Angler.aspx?LevelId=" + Convert.ToString(ds.Tables[0].Rows[0]["LevelID"]) + "&Status=Pending&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=&isNotification=yes'> <i class='fa fa-exclamation-triangle faa-vertical animated-hover' style='color:#DD4B39'></i> " + rm.GetString("btn_Pending", ci) + " : " + Convert.ToString(ds.Tables[0].Rows[0]["PendingPermission"]) + "</a></li>";
                    }
                }
            }

            // Uses the intpermission guard, so a permission header already written by the pending
            // branch is not repeated.
            if (Convert.ToString(ds.Tables[0].Rows[0]["ForwardPermission"]) != "0")
            {
                if (intpermission == 0)
                {
                    strNotification = strNotification + "<li class=\"footer\"><a><i class='fa fa-calendar faa-vertical animated-hover' style=\"font-size:16px;color:#579AD0;\"></i> " + rm.GetString("Menu_Transactions_Permission", ci) + "</a></li>";
                    intpermission = 1;
                }
                string fileName = new FileInfo(Request.Url.LocalPath).Name;
                if (fileName != "GetNotification.aspx" || pathname == "MyCalendar.aspx" || pathname == "DashBoard.aspx" || pathname == "Dashboard_Quavilor.aspx")
                {
                    if (payrollConfig == 0)
                    {
                        strNotification = strNotification + "<li> <a href='Transactions/TA_UI_Transactions_PermissionSanctionView.aspx?LevelId=" + Convert.ToString(ds.Tables[0].Rows[0]["LevelID"]) + "&Status=Forwarded&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=&isNotification=yes'> <i class='fa fa-share faa-vertical animated-hover' style='color:#FF7F00'></i> " + rm.GetString("btn_Forwarded", ci) + " : " + Convert.ToString(ds.Tables[0].Rows[0]["ForwardPermission"]) + "</a></li>";
                    }
                    else
                    {
                        strNotification = strNotification + "<li> <a href='Transactions/TA_UI_Transactions_PermissionSanctionView_Angler.aspx?LevelId=" + Convert.ToString(ds.Tables[0].Rows[0]["LevelID"]) + "&Status=Forwarded&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=&isNotification=yes'> <i class='fa fa-share faa-vertical animated-hover' style='color:#FF7F00'></i> " + rm.GetString("btn_Forwarded", ci) + " : " + Convert.ToString(ds.Tables[0].Rows[0]["ForwardPermission"]) + "</a></li>";
                    }
                }
                else
                {
                    if (payrollConfig == 0)
                    {
                        strNotification = strNotification + "<li> <a href='../Transactions/TA_UI_Transactions_PermissionSanctionView.aspx?LevelId=" + Convert.ToString(ds.Tables[0].Rows[0]["LevelID"]) + "&Status=Forwarded&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=&isNotification=yes'> <i class='fa fa-share faa-vertical animated-hover' style='color:#FF7F00'></i> " + rm.GetString("btn_Forwarded", ci) + " : " + Convert.ToString(ds.Tables[0].Rows[0]["ForwardPermission"]) + "</a></li>";
                    }
                    else
                    {
                        strNotification = strNotification + "<li> <a href='../Transactions/TA_UI_Transactions_PermissionSanctionView_Angler.aspx?LevelId=" + Convert.ToString(ds.Tables[0].Rows[0]["LevelID"]) + "&Status=Forwarded&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=&isNotification=yes'> <i class='fa fa-share faa-vertical animated-hover' style='color:#FF7F00'></i> " + rm.GetString("btn_Forwarded", ci) + " : " + Convert.ToString(ds.Tables[0].Rows[0]["ForwardPermission"]) + "</a></li>";
                    }
                }
            }
            #endregion

            #region OnDuty

            // On-duty links have no payrollConfig variant and pass no LevelId. Only the status
            // changes between the pending and forwarded links, and the employee and date filters
            // are sent empty.
            if (Convert.ToString(ds.Tables[0].Rows[0]["PendingOnduty"]) != "0")
            {
                if (intOnduty == 0)
                {
                    strNotification = strNotification + "<li class=\"footer\"><a><i class='fa fa-briefcase faa-vertical animated-hover' style=\"font-size:16px;color:#0088cc;\"></i> " + rm.GetString("Notification_OndutyApplication", ci) + "</a></li>";
                    intOnduty = 1;
                }

                // Recomputed in each branch with the same result. The link-prefix rule matches the
                // leave and permission sections.
                string fileName = new FileInfo(Request.Url.LocalPath).Name;

                if (fileName != "GetNotification.aspx" || pathname == "MyCalendar.aspx" || pathname == "DashBoard.aspx" || pathname == "Dashboard_Quavilor.aspx")
                {
                    strNotification = strNotification + "<li> <a href='Transactions/TA_UI_Transactions_OnDutySanctionView.aspx?EmpId=&EmpName=&EmpCategory=0&EmpType=0&FromDate=&ToDate=&Status=Pending&SwipeCard=&Shift=&isNotification=yes'> <i class='fa fa-exclamation-triangle faa-vertical animated-hover' style='color:#DD4B39'></i> " + rm.GetString("btn_Pending", ci) + " : " + Convert.ToString(ds.Tables[0].Rows[0]["PendingOnduty"]) + "</a></li>";
                }
                else
                {
                    strNotification = strNotification + "<li> <a href='../Transactions/TA_UI_Transactions_OnDutySanctionView.aspx?EmpId=&EmpName=&EmpCategory=0&EmpType=0&FromDate=&ToDate=&Status=Pending&SwipeCard=&Shift=&isNotification=yes'> <i class='fa fa-exclamation-triangle faa-vertical animated-hover' style='color:#DD4B39'></i> " + rm.GetString("btn_Pending", ci) + " : " + Convert.ToString(ds.Tables[0].Rows[0]["PendingOnduty"]) + "</a></li>";
                }
            }

            // Shares the intOnduty guard with the pending on-duty branch, so one header covers
            // both counts.
            if (Convert.ToString(ds.Tables[0].Rows[0]["ForwardOnduty"]) != "0")
            {
                if (intOnduty == 0)
                {
                    strNotification = strNotification + "<li class=\"footer\"><a><i class='fa fa-briefcase faa-vertical animated-hover' style=\"font-size:16px;color:#0088cc;\"></i> " + rm.GetString("Notification_OndutyApplication", ci) + "</a></li>";
                    intOnduty = 1;
                }
                string fileName = new FileInfo(Request.Url.LocalPath).Name;
                if (fileName != "GetNotification.aspx" || pathname == "MyCalendar.aspx" || pathname == "DashBoard.aspx" || pathname == "Dashboard_Quavilor.aspx")
                {
                    strNotification = strNotification + "<li> <a href='Transactions/TA_UI_Transactions_OnDutySanctionView.aspx?EmpId=&EmpName=&EmpCategory=0&EmpType=0&FromDate=&ToDate=&Status=Forwarded&SwipeCard=&Shift=&isNotification=yes'> <i class='fa fa-share faa-vertical animated-hover' style='color:#FF7F00'></i> " + rm.GetString("btn_Forwarded", ci) + " : " + Convert.ToString(ds.Tables[0].Rows[0]["ForwardOnduty"]) + "</a></li>";
                }
                else
                {
                    strNotification = strNotification + "<li> <a href='../Transactions/TA_UI_Transactions_OnDutySanctionView.aspx?EmpId=&EmpName=&EmpCategory=0&EmpType=0&FromDate=&ToDate=&Status=Forwarded&SwipeCard=&Shift=&isNotification=yes'> <i class='fa fa-share faa-vertical animated-hover' style='color:#FF7F00'></i> " + rm.GetString("btn_Forwarded", ci) + " : " + Convert.ToString(ds.Tables[0].Rows[0]["ForwardOnduty"]) + "</a></li>";
                }
            }

            #endregion

            #region Of Cheking in Manual Entry
            // Appends the overall count after "~", for example "…</li>~5", so the caller can
            // separate the list from the total. When the total is "0", no suffix is added even if
            // list items were written.
            if (Convert.ToString(ds.Tables[0].Rows[0]["TotalNotification"]) != "0")
            {
                strNotification = strNotification + "~" + Convert.ToString(ds.Tables[0].Rows[0]["TotalNotification"]);
            }

            

            #endregion

        }
    }

    /// <summary>
    /// Builds a list of news titles from the "LeftNewsEvent" banner set. Each item opens a modal by
    /// calling ajaxGetNewsContent with the row's first column. The output ends with "~" and the row
    /// count, or is "*No" when there are no tables or no rows.
    /// </summary>
    private void LoadNews()
    {
        strNotification = "";
        DataSet ds1 = new DataSet();
        ds1 = objCommon.getNewsBanner("LeftNewsEvent");
        if (ds1.Tables.Count > 0)
        {
            if (ds1.Tables[0].Rows.Count > 0)
            {
               
                // The first column is treated as the item id. It is encoded first as a JavaScript
                // string and then as an HTML attribute, because it sits inside a quoted script
                // argument within an onclick attribute. The title is HTML-encoded as link text.
                for (int i = 0; i <= ds1.Tables[0].Rows.Count - 1; i++)
                {
                    strNotification = strNotification + "<li style=\"cursor: pointer\"> <a data-toggle=\"modal\" data-target=\"#myModalForNewsAndEvent\" " +
                                           "onclick=\"return ajaxGetNewsContent('" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Convert.ToString(ds1.Tables[0].Rows[i][0]))) + "');\"><i class='fa fa-info-circle faa-vertical animated-hover' style='color:#DD4B39'></i> " + HttpUtility.HtmlEncode(Convert.ToString(ds1.Tables[0].Rows[i]["NewsEventTitle"])) + "</a></li>";
                    // intCountValue is not reset here, so it reaches the row count only because a
                    // fresh page instance starts it at 0.
                    intCountValue = intCountValue + 1;

                }
            }
            else {
                // Replaces the empty buffer with "*No" when the table exists but has no rows.
                strNotification = "*No";
            }
            // Checks again so the "~" suffix goes only on a real list. For example, three rows
            // give three items followed by "~3".
            if (ds1.Tables[0].Rows.Count > 0)
            {
                strNotification = strNotification + "~" + Convert.ToString(intCountValue);
            }
        }
        else {
            // When the dataset has no tables at all, the output is also "*No".
            strNotification = "*No";
        }
    }

    /// <summary>
    /// Returns the content for the news modal or panel. A nonzero intNewsID gives one item's title
    /// and description. Zero gives every banner item inside a marquee that scrolls upward. Unlike
    /// LoadNews, a missing item or an empty set leaves the output empty, not "*No".
    /// </summary>
    private void LoadNewsContent()
    {
        strNotification = "";
        DataSet ds2 = new DataSet();
        if (intNewsID != 0)
        {
            // Looks up a single item by the id from the query string. Only the first row of the
            // first table is used.
            ds2 = objCommon.getNewsByID(intNewsID);
            if (ds2.Tables.Count > 0)
            {
                if (ds2.Tables[0].Rows.Count > 0)
                {

                    // The title is HTML-encoded and bolded. The description is inserted as stored,
                    // with line breaks around both.
                    strNotification = "<br>" + "<b>" + HttpUtility.HtmlEncode(Convert.ToString(ds2.Tables[0].Rows[0]["NewsEventTitle"])) + "</b>" + "<br>" + "<br>" + ds2.Tables[0].Rows[0]["NewsEventDescription"] + "<br>" + "<br>";

                }
            }
        }
        else {
            // With no id, it reads the same "LeftNewsEvent" banner set that LoadNews uses.
            ds2 = objCommon.getNewsBanner("LeftNewsEvent");
            strNotification = "";
            if (ds2.Tables.Count > 0)
            {
                if (ds2.Tables[0].Rows.Count > 0)
                {
                    // The marquee is opened only when rows exist. Otherwise the output stays
                    // empty.
                    strNotification = "<marquee direction='up' onmouseover='this.stop();' onmouseout='this.start();' scrollamount='3' height='250'>";
                    for (int i = 0; i <= ds2.Tables[0].Rows.Count - 1; i++)
                    {
                        // Rows whose title or description is database null are skipped. For
                        // example, if one of three rows lacks a description, only two blocks
                        // appear.
                        if (ds2.Tables[0].Rows[i]["NewsEventTitle"] != System.DBNull.Value && ds2.Tables[0].Rows[i]["NewsEventDescription"] != System.DBNull.Value)
                        {
                                // Each block gives the encoded title, the description as stored,
                                // and a grey divider line before the next item.
                                strNotification = strNotification + "<b>Title : </b>" + HttpUtility.HtmlEncode(Convert.ToString(ds2.Tables[0].Rows[i]["NewsEventTitle"])) + "<br>" + "<br>" + ds2.Tables[0].Rows[i]["NewsEventDescription"] + "<br>" + "<br>" + "<div style=\"border-bottom:1px solid #A9A9A9;border-radius: 25px;\"></div>" + "<br>";
                        }                       
                    }
                    // Closes the marquee after the loop. The tag is written even if every row was
                    // skipped, leaving an empty scrolling box.
                    strNotification += " </marquee>";
                }
            }
        }
    }
}
