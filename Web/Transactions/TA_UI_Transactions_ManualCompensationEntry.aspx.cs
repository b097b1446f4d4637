/*
 * Lists manual compensatory-off entries in a DevExpress grid and lets the user open one for
 * editing or delete it. Page_Load builds the localized resource manager and passes alert texts to
 * client script. It also applies column rights through UserRights and picks one of two object data
 * sources by the user's group. The edit and delete link handlers share one path: the clicked
 * button's CommandName gives the entry id, ViewDetails loads that entry into view state, a license
 * and approval-settings check decides whether approval is needed, and a status and user-rights
 * test decides whether to go on. A successful delete also sends a notification mail through
 * SendMail, and the mail result picks the confirmation text.
 */
#region NameSpace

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
using BusinessAccessLayer;
using DevExpress.Web;

#endregion

public partial class Transactions_TA_UI_Transactions_ManualCompensationEntry : Base.BasePage
{
    #region Data_Description

    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    System.Data.DataSet ds_Checkuser = new System.Data.DataSet();
    LeaveApplicationEventData objEmployeeEventData = new LeaveApplicationEventData();
    DataSet dsEmployeeDetails = new DataSet();
    Email_Triggering ObjEmailTrigger = new Email_Triggering();
    DataSet dsCompensation = new DataSet();
    cls_Common objClassCommon = new cls_Common();

    DataTable dt = new DataTable();
    /// <summary>
    /// Set by SendMail from the mail call's result. When SendMail finds no employee row it stays
    /// true, so the delete confirmation then reports the mail as sent.
    /// </summary>
    bool blnCheckEmail = true;

    /// <summary>
    /// Built anew in every Page_Load from the session language. The click handlers below can use it
    /// because postback events run after Page_Load.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Filled by SendMail from the employee details row and then passed to the mail call. The two
    /// authority addresses stay null when their columns are DBNull.
    /// </summary>
    private string strEmpFirstName, strEmpLastName, strEmailIdSanctioningAuthority, strEmailIdReportingTo, strEmployeeCodeId, strEmployeeName, strlevelName, strEmailID, gstrDateFormat;
    private string FromDate, Todate;
    DateTime dtFromDate = new DateTime();
    DateTime dtToDate = new DateTime();
    string source_Language;
    /// <summary>
    /// The edit and delete handlers set CompoffID from the clicked link button, and ViewDetails,
    /// checkCompOffEntry and the delete call read it in that same request. A new page instance is
    /// created per request, so the value does not carry over between postbacks.
    /// </summary>
    int CompoffID, iEmployeeID;
    #endregion

    #region Page_Events

    /// <summary>
    /// Runs on every request, postbacks included, so resources, the startup script, rights and the
    /// data source choice are applied again each time. Only CheckPages and the menu call are
    /// limited to the first load.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        gvCompensationList.Styles.CssFilePath = System.Convert.ToString(Session["GridCSS"]);
        if (!Page.IsPostBack)
        {
            CheckPages(0);
            objClassCommon.menu("OverTime", "254");
        }

        string strLoginCalenderName = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session's active language string is the resource base name looked up in
        // App_GlobalResources, and ci is the thread's current culture. LoadStrings and every alert
        // below depend on both.
        rm = new ResourceManager(strLoginCalenderName, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = System.Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);
        // Exposes the session date format to client script through a hidden field.
        Hidden1.Value = System.Convert.ToString(Session["IDateFormat"]);
        var strField = "";
        // Passes localized alert texts to client functions, so client-side validation shows
        // messages in the session language. The texts are placed inside single-quoted JavaScript
        // literals.
        strField += "<script language='javascript'>";
        strField = strField + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strField += "SetAlertMessages('" + rm.GetString("Alert_FillDetails", ci) + "','" + rm.GetString("Alert_FillFromToDate", ci) + "');";
        strField += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strField += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strField);
        // UserRights can end the request with a redirect when the user group has no rights row for
        // page 254. In that case the data source choice below is never reached.
        UserRights();
        DataSet dsemployee = new DataSet();
        // Tables[0] is read with no table-count check, so the call must return at least one table.
        dsemployee = objEmployeeEventData.GetEmployeeGroupName((System.Convert.ToInt32(Session["EmpAutoId"])));
        if (dsemployee.Tables[0].Rows.Count > 0)
        {
            // The full data source is used when the group is SuperAdmin or the session is not in
            // individual-users mode. For example, a group other than SuperAdmin with
            // IndividualUsers set to False still gets ObjectDataSource1.
            if ((System.Convert.ToString(dsemployee.Tables[0].Rows[0]["GroupName"]) == "SuperAdmin") || (System.Convert.ToString(Session["IndividualUsers"]) != "True"))
            {
                gvCompensationList.DataSourceID = "";
                gvCompensationList.DataSourceID = ObjectDataSource1.ID;
                ViewState["GroupName"] = "SuperAdmin";
            }
            else
            {
                gvCompensationList.DataSourceID = ObjectDataSource2.ID;
                // Columns 1 to 3 carry the employee id, name and level captions set in
                // LoadStrings, so a normal user sees only the entry's own columns.
                gvCompensationList.Columns[1].Visible = false;
                gvCompensationList.Columns[2].Visible = false;
                gvCompensationList.Columns[3].Visible = false;
                ViewState["GroupName"] = "Normal";
            }
        }
        else
        {
            gvCompensationList.DataSourceID = ObjectDataSource2.ID;
            gvCompensationList.Columns[1].Visible = false;
            gvCompensationList.Columns[2].Visible = false;
            gvCompensationList.Columns[3].Visible = false;
            ViewState["GroupName"] = "Normal";
        }
        // divAdmin is hidden whenever the group resolved above is Normal, including when the group
        // lookup returned no row.
        if (System.Convert.ToString(ViewState["GroupName"]) == "Normal")
        {
            divAdmin.Visible = false;
        }
    }
    #endregion

    #region Local Function

    /// <summary>
    /// Reads the add, view, modify and delete flags for page 254 and the session's user group. A
    /// DBNull flag counts as no right, and only the value 1 grants one. With no rights row the user
    /// is redirected to the transaction landing page.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(254, System.Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {

            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value && System.Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_Add.Visible = true;
            }
            else
            {
                btn_Add.Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != System.DBNull.Value && System.Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                // Columns 8, 9 and 10 are switched by the view, modify and delete flags in that
                // order. These indexes must match the column order in the markup.
                gvCompensationList.Columns[8].Visible = true;
            }
            else
            {
                gvCompensationList.Columns[8].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["ModifyPrv"] != System.DBNull.Value && System.Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["ModifyPrv"]) == 1)
            {
                gvCompensationList.Columns[9].Visible = true;
            }
            else
            {
                gvCompensationList.Columns[9].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && System.Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                gvCompensationList.Columns[10].Visible = true;
            }
            else
            {
                gvCompensationList.Columns[10].Visible = false;
            }
        }
        else
        {
            // Response.Redirect with one argument ends the response, so the rest of Page_Load does
            // not run.
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    /// <summary>
    /// Sets labels, button texts and grid captions from the resource manager, so rm must already
    /// exist, as Page_Load ensures. The leading non-breaking spaces pad the button texts.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("Transaction_CompensationEntry", ci);
        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);

        lblTimePeriod.Text = rm.GetString("ShiftExchange_DateRange", ci);
        lblStartDate.Text = rm.GetString("email_FromDate", ci);
        lblEndDate.Text = rm.GetString("email_ToDate", ci);

        btn_Search.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Search", ci);
        btn_Clear.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Clear", ci);
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        // Caption indexes 0 to 8 follow the grid's column order. Page_Load and UserRights hide
        // columns using the same indexes.
        gvCompensationList.Columns[0].Caption = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        gvCompensationList.Columns[1].Caption = rm.GetString("email_EmployeeId", ci);
        gvCompensationList.Columns[2].Caption = rm.GetString("email_EmployeeName", ci);
        gvCompensationList.Columns[3].Caption = rm.GetString("LevelDetails_LevelName", ci);

        gvCompensationList.Columns[4].Caption = rm.GetString("lbl_DateofDuty", ci);
        gvCompensationList.Columns[5].Caption = rm.GetString("lbl_Dayworked", ci);
        gvCompensationList.Columns[6].Caption = rm.GetString("lbl_ExtraWorkedHrs", ci);

        gvCompensationList.Columns[7].Caption = rm.GetString("email_Status", ci);
        gvCompensationList.Columns[8].Caption = rm.GetString("email_Reason", ci);
    }
    /// <summary>
    /// Keeps the sort direction in view state so it survives postbacks. The first read stores and
    /// returns Ascending.
    /// </summary>
    public SortDirection gridviewsortdirection
    {
        get
        {
            if (ViewState["sortdirection"] == null)
                ViewState["sortdirection"] = SortDirection.Ascending;
            return (SortDirection)ViewState["sortdirection"];
        }
        set { ViewState["sortdirection"] = value; }
    }
    /// <summary>
    /// Sorts the DataTable held in ViewState Compensation through a DataView sort string. For
    /// example, sortexpression FromDate with direction DESC gives "FromDate DESC". The sorted copy
    /// is written back so the next sort starts from it, and the grid is then bound straight to the
    /// view.
    /// </summary>
    public void sortgridview(string sortexpression, string direction)
    {
        DataTable dt = new DataTable();
        dt = ((DataTable)(ViewState["Compensation"]));
        DataView dv = new DataView(dt);
        dv.Sort = sortexpression + " " + direction;
        ViewState["Compensation"] = dv.ToTable();
        gvCompensationList.DataSource = dv;
        gvCompensationList.DataBind();
    }
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Transactions/TA_UI_Transactions_ManualCompensationEntry_Add.aspx");
    }
    /// <summary>
    /// Clears only the filter text boxes and does not rebind the grid.
    /// </summary>
    protected void btn_Clear_Click(object sender, EventArgs e)
    {
        txtEmployeeId.Text = string.Empty;
        txt_EmpName.Text = string.Empty;
        txtStartDate.Text = "";
        txtEndDate.Text = string.Empty;
        txtSwipeCard.Text = string.Empty;
    }
    /// <summary>
    /// Runs the date-range checks in LoadGrid.
    /// </summary>
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        LoadGrid();
    }

    /// <summary>
    /// The row's link button carries the entry id in CommandName, the employee id in
    /// ValidationGroup and the employee name in CommandArgument. ViewDetails must run first,
    /// because it fills the view-state employee id and the status that are read below.
    /// </summary>
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {

        LinkButton lnkEditHide = sender as LinkButton;
        // Convert.ToInt32 throws if CommandName is not numeric.
        CompoffID = System.Convert.ToInt32(lnkEditHide.CommandName);
        ViewDetails();
        ViewState["EmpID"] = lnkEditHide.ValidationGroup.ToString();
        ViewState["EmpName"] = lnkEditHide.CommandArgument;
        string strApprovalNotAllowed = string.Empty;
        DataSet dsTemp = new DataSet();
        int res = 0;
        // If page 228 is licensed, the approval settings of the employee's company decide:
        // LeaveSanction false means approval is not required, and an empty settings table shows a
        // message and stops. If the page is not licensed, approval is not required. A null result,
        // or one with no tables, leaves the flag empty and the code falls through.
        res = objClassCommon.CheckPageExistsInLicense(228);
        if (res == 1)
        {
            // The company comes from the employee id that ViewDetails stored, not from the
            // logged-in user.
            int intCompanyId = base.GetCompanyId(Convert.ToInt32(ViewState["iEmployeeID"]));
            DataSet dsApprovalSetting = new DataSet();
            ShiftEvenData objShiftEvents = new ShiftEvenData();
            dsApprovalSetting = objShiftEvents.SelectApprovalSettings(intCompanyId);
            if (dsApprovalSetting != null && dsApprovalSetting.Tables.Count > 0)
            {
                if (dsApprovalSetting.Tables[0].Rows.Count > 0)
                {
                    if (!Convert.ToBoolean(dsApprovalSetting.Tables[0].Rows[0]["LeaveSanction"]))
                    {
                        strApprovalNotAllowed = "ApprovalNotRequired";
                    }
                }
                else
                {
                    base.Message(rm.GetString("Msg_ApprovalSettings", ci));
                    return;
                }
            }
        }
        else
        {
            strApprovalNotAllowed = "ApprovalNotRequired";
        }

        // A Rejected entry can be opened only by SuperAdmin or special-rights users outside
        // individual-users mode. A Pending entry, or any entry when approval is not required, goes
        // straight on, and any other status needs the same admin condition. Example: status
        // Approved, LeaveSanction true, SuperAdmin with IndividualUsers False reaches
        // checkCompOffEntry.
        if (this.ViewState["StatusOfApplication"].ToString() == "Rejected")
        {
            if (System.Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || System.Convert.ToString(Session["HasSpecialRights"]) == "True")
            {
                if (System.Convert.ToString(Session["IndividualUsers"]) == "True")
                {
                    Page.RegisterStartupScript("statusalert", "<script language='javascript'>alert('" + rm.GetString("Alert_RejectedCompoffApplicationCannotbeModify", ci) + "');</script>");
                }
                else
                {
                    checkCompOffEntry();
                }
            }
            else
            {
                Page.RegisterStartupScript("statusalert", "<script language='javascript'>alert('" + rm.GetString("Alert_RejectedCompoffApplicationCannotbeModify", ci) + "');</script>");
            }

        }
        else if ((this.ViewState["StatusOfApplication"].ToString() == "Pending") || (strApprovalNotAllowed == "ApprovalNotRequired"))
        {
            checkCompOffEntry();
        }
        else if (System.Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || System.Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            if (System.Convert.ToString(Session["IndividualUsers"]) == "True")
            {
                Page.RegisterStartupScript("statusalert", "<script language='javascript'>alert('" + rm.GetString("Alert_CannotEditthisrecorddComp", ci) + "');</script>");
            }
            else
            {
                checkCompOffEntry();
            }
        }
        else
        {
            Page.RegisterStartupScript("statusalert", "<script language='javascript'>alert('" + rm.GetString("Alert_CannotEditthisrecorddComp", ci) + "');</script>");
        }


    }
    /// <summary>
    /// Checks whether the entry in CompoffID may be edited. A first cell of 1 redirects to the edit
    /// page with the id in the CoffId query string, Availed shows an alert and reloads the list,
    /// and any other value does nothing. Rows[0] is read directly, so the call must return a row.
    /// </summary>
    private void checkCompOffEntry()
    {
        DataSet dsLeaveExists = new DataSet();
        dsLeaveExists = objEmployeeEventData.CheckCompensationMapped(CompoffID);

        if (dsLeaveExists.Tables[0].Rows[0][0].ToString() == "1")
        {
            Response.Redirect("../Transactions/TA_UI_Transactions_ManualCompensationEntry_Edit.aspx?CoffId=" + Convert.ToString(CompoffID));

        }
        else if (dsLeaveExists.Tables[0].Rows[0][0].ToString() == "Availed")
        {

            var strAlert = "";
            strAlert += "<script language='javascript'>";
            strAlert = strAlert + "alert('" + rm.GetString("Alert_ComoffEntryisalreadyMappedwithLeave", ci) + "');";
            strAlert += "location.replace('TA_UI_Transactions_ManualCompensationEntry.aspx');";
            strAlert += "</script>";
            Page.RegisterStartupScript("AlertPAdd65507866", strAlert);

        }

    }
    /// <summary>
    /// Converts both filter dates from the session's MDateFormat through DateConvertion and
    /// compares the results with the empty string. If both are empty it returns at once, and if
    /// only one is empty nothing further happens.
    /// </summary>
    private void LoadGrid()
    {
        string dtStartDate, dtEndDate;
        string gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
        dtStartDate = objClassCommon.DateConvertion(gstrDateFormat, System.Convert.ToString(txtStartDate.Text));
        dtEndDate = objClassCommon.DateConvertion(gstrDateFormat, System.Convert.ToString(txtEndDate.Text));
        Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''");
        if (dtStartDate == string.Empty && dtEndDate == string.Empty)
        {

            return;
        }
        else if (dtStartDate != string.Empty && dtEndDate != string.Empty)
        {
            // With both dates present and the end before the start, for example the 10th to the
            // 5th of a month, a message is shown and the grid's data source ID is cleared so it
            // has nothing to bind.
            DateTime dtEtDateChk = Convert.ToDateTime(dtEndDate);
            if (dtEtDateChk.Date < Convert.ToDateTime(dtStartDate).Date)
            {
                // GetString without ci uses the thread's current UI culture instead of ci.
                Message(rm.GetString("Alert_FromDateLessThanToDate"));
                gvCompensationList.DataSourceID = "";
            }
        }
    }
    /// <summary>
    /// Follows the same id extraction, ViewDetails call, license and approval check and status test
    /// as EditLinkButton_Click, but deletes the entry instead of redirecting to the edit page.
    /// </summary>
    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        LinkButton lnkedit = sender as LinkButton;
        CompoffID = System.Convert.ToInt32(lnkedit.CommandName);
        ViewDetails();
        ViewState["EmpID"] = lnkedit.ValidationGroup.ToString();
        ViewState["EmpName"] = lnkedit.CommandArgument;
        string strApprovalNotAllowed = string.Empty;
        DataSet dsCompoffDelete = new DataSet();
        int res = 0;
        res = objClassCommon.CheckPageExistsInLicense(228);
        if (res == 1)
        {
            int intCompanyId = base.GetCompanyId(Convert.ToInt32(ViewState["iEmployeeID"]));
            DataSet dsApprovalSetting = new DataSet();
            ShiftEvenData objShiftEvents = new ShiftEvenData();
            dsApprovalSetting = objShiftEvents.SelectApprovalSettings(intCompanyId);
            if (dsApprovalSetting != null && dsApprovalSetting.Tables.Count > 0)
            {
                if (dsApprovalSetting.Tables[0].Rows.Count > 0)
                {
                    if (!Convert.ToBoolean(dsApprovalSetting.Tables[0].Rows[0]["LeaveSanction"]))
                    {
                        strApprovalNotAllowed = "ApprovalNotRequired";
                    }
                }
                else
                {
                    base.Message(rm.GetString("Msg_ApprovalSettings", ci));
                    return;
                }
            }

        }
        else
        {
            strApprovalNotAllowed = "ApprovalNotRequired";
        }

        if (this.ViewState["StatusOfApplication"].ToString() == "Rejected")
        {
            if (System.Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || System.Convert.ToString(Session["HasSpecialRights"]) == "True")
            {
                if (System.Convert.ToString(Session["IndividualUsers"]) == "True")
                {
                    Page.RegisterStartupScript("statusalert", "<script language='javascript'>alert('" + rm.GetString("Alert_RejectedCompoffApplicationCannotbeDeleted", ci) + "');</script>");
                }
                else
                {
                    // The first cell of the delete result drives the outcome. A 1 means deleted,
                    // so the mail is sent and its result picks the confirmation text. Availed
                    // means the entry is mapped to a leave and was not removed. Both alerts reload
                    // the list through location.replace.
                    dsCompoffDelete = objEmployeeEventData.DeletedCompensationEntrybyID(CompoffID);
                    if (dsCompoffDelete.Tables[0].Rows[0][0].ToString() == "1")
                    {
                        // SendMail reads the view-state values that ViewDetails stored before the
                        // delete, so it still has the removed entry's data.
                        this.SendMail();
                        if (blnCheckEmail == true)
                        {
                            var strAlert = "";
                            strAlert += "<script language='javascript'>";
                            strAlert = strAlert + "alert('" + rm.GetString("Alert_CompoffCreditentrydeleteSuccessfully", ci) + "');";
                            strAlert += "location.replace('TA_UI_Transactions_ManualCompensationEntry.aspx');";
                            strAlert += "</script>";
                            // The success and Availed alerts in all three delete branches share
                            // one script key, and only one branch runs per request, so one alert
                            // is emitted.
                            Page.RegisterStartupScript("AlertPAdd65507866", strAlert);
                        }

                        else
                        {
                            var strAlert = "";
                            strAlert += "<script language='javascript'>";
                            strAlert = strAlert + "alert('" + rm.GetString("Alert_CompoffCreditentrydeleteSuccessfullyEmailNotSend", ci) + "');";
                            strAlert += "location.replace('TA_UI_Transactions_ManualCompensationEntry.aspx');";
                            strAlert += "</script>";
                            Page.RegisterStartupScript("AlertPAdd65507866", strAlert);
                        }


                    }
                    else if (dsCompoffDelete.Tables[0].Rows[0][0].ToString() == "Availed")
                    {
                        var strAlert = "";
                        strAlert += "<script language='javascript'>";
                        strAlert = strAlert + "alert('" + rm.GetString("Alert_ComoffEntryisalreadyMappedwithLeave", ci) + "');";
                        strAlert += "location.replace('TA_UI_Transactions_ManualCompensationEntry.aspx');";
                        strAlert += "</script>";
                        Page.RegisterStartupScript("AlertPAdd65507866", strAlert);
                    }
                }
            }
            else
            {
                Page.RegisterStartupScript("statusalert", "<script language='javascript'>alert('" + rm.GetString("Alert_RejectedCompoffApplicationCannotbeDeleted", ci) + "');</script>");
            }
        }
        else if ((this.ViewState["StatusOfApplication"].ToString() == "Pending") || (strApprovalNotAllowed == "ApprovalNotRequired"))
        {
            // Handles the result the same way as the Rejected branch above.
            dsCompoffDelete = objEmployeeEventData.DeletedCompensationEntrybyID(CompoffID);
            if (dsCompoffDelete.Tables[0].Rows[0][0].ToString() == "1")
            {
                this.SendMail();
                if (blnCheckEmail == true)
                {
                    var strAlert = "";
                    strAlert += "<script language='javascript'>";
                    strAlert = strAlert + "alert('" + rm.GetString("Alert_CompoffCreditentrydeleteSuccessfully", ci) + "');";
                    strAlert += "location.replace('TA_UI_Transactions_ManualCompensationEntry.aspx');";
                    strAlert += "</script>";
                    Page.RegisterStartupScript("AlertPAdd65507866", strAlert);
                }

                else
                {
                    var strAlert = "";
                    strAlert += "<script language='javascript'>";
                    strAlert = strAlert + "alert('" + rm.GetString("Alert_CompoffCreditentrydeleteSuccessfullyEmailNotSend", ci) + "');";
                    strAlert += "location.replace('TA_UI_Transactions_ManualCompensationEntry.aspx');";
                    strAlert += "</script>";
                    Page.RegisterStartupScript("AlertPAdd65507866", strAlert);
                }


            }
            else if (dsCompoffDelete.Tables[0].Rows[0][0].ToString() == "Availed")
            {
                var strAlert = "";
                strAlert += "<script language='javascript'>";
                strAlert = strAlert + "alert('" + rm.GetString("Alert_ComoffEntryisalreadyMappedwithLeave", ci) + "');";
                strAlert += "location.replace('TA_UI_Transactions_ManualCompensationEntry.aspx');";
                strAlert += "</script>";
                Page.RegisterStartupScript("AlertPAdd65507866", strAlert);
            }
        }
        else if (System.Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || System.Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            if (System.Convert.ToString(Session["IndividualUsers"]) == "True")
            {
                Page.RegisterStartupScript("statusalert", "<script language='javascript'>alert('" + rm.GetString("Alert_CannotdeletethisrecorddComp", ci) + "');</script>");
            }
            else
            {
                // Reached only for entries that are neither Rejected nor Pending, when approval is
                // required, and only for SuperAdmin or special-rights users outside
                // individual-users mode.
                dsCompoffDelete = objEmployeeEventData.DeletedCompensationEntrybyID(CompoffID);
                if (dsCompoffDelete.Tables[0].Rows[0][0].ToString() == "1")
                {
                    this.SendMail();

                    if (blnCheckEmail == true)
                    {
                        var strAlert = "";
                        strAlert += "<script language='javascript'>";
                        strAlert = strAlert + "alert('" + rm.GetString("Alert_CompoffCreditentrydeleteSuccessfully", ci) + "');";
                        strAlert += "location.replace('TA_UI_Transactions_ManualCompensationEntry.aspx');";
                        strAlert += "</script>";
                        Page.RegisterStartupScript("AlertPAdd65507866", strAlert);
                    }

                    else
                    {
                        var strAlert = "";
                        strAlert += "<script language='javascript'>";
                        strAlert = strAlert + "alert('" + rm.GetString("Alert_CompoffCreditentrydeleteSuccessfullyEmailNotSend", ci) + "');";
                        strAlert += "location.replace('TA_UI_Transactions_ManualCompensationEntry.aspx');";
                        strAlert += "</script>";
                        Page.RegisterStartupScript("AlertPAdd65507866", strAlert);
                    }



                }
                else if (dsCompoffDelete.Tables[0].Rows[0][0].ToString() == "Availed")
                {
                    var strAlert = "";
                    strAlert += "<script language='javascript'>";
                    strAlert = strAlert + "alert('" + rm.GetString("Alert_ComoffEntryisalreadyMappedwithLeave", ci) + "');";
                    strAlert += "location.replace('TA_UI_Transactions_ManualCompensationEntry.aspx');";
                    strAlert += "</script>";
                    Page.RegisterStartupScript("AlertPAdd65507866", strAlert);

                }
            }
        }
        else
        {
            Page.RegisterStartupScript("statusalert", "<script language='javascript'>alert('" + rm.GetString("Alert_CannotdeletethisrecorddComp", ci) + "');</script>");
        }
    }
    /// <summary>
    /// Loads the entry in CompoffID and copies its employee, status, dates, times, worked hours and
    /// reason into view state. The approval check, the status test and SendMail read them from
    /// there. Rows[0] is read with no count check, so the id must exist.
    /// </summary>
    public void ViewDetails()
    {
        DataSet dsCompensationDetails = new DataSet();
        dsCompensationDetails = objEmployeeEventData.SelectCompensationDatabyid(CompoffID);
        iEmployeeID = Convert.ToInt32(dsCompensationDetails.Tables[0].Rows[0]["E_Employee_Id"]);
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        ViewState["iEmployeeID"] = iEmployeeID.ToString();
        // StatusOfApplication and CompStatus both hold the Comp_Status column; the handlers test
        // the first and SendMail does not use either.
        ViewState["StatusOfApplication"] = dsCompensationDetails.Tables[0].Rows[0]["Comp_Status"].ToString();
        ViewState["Emp_Code_ID"] = dsCompensationDetails.Tables[0].Rows[0]["Employee_Id"].ToString();
        ViewState["strComDate"] = dsCompensationDetails.Tables[0].Rows[0]["FromDate"].ToString();
        ViewState["strAppDate"] = dsCompensationDetails.Tables[0].Rows[0]["ApplicationDate"].ToString();
        ViewState["CompType"] = dsCompensationDetails.Tables[0].Rows[0]["DayWorked"].ToString();
        ViewState["CompIntime"] = dsCompensationDetails.Tables[0].Rows[0]["InTime"].ToString();
        ViewState["CompOuttime"] = dsCompensationDetails.Tables[0].Rows[0]["OutTime"].ToString();
        ViewState["CompWorkedHrs"] = dsCompensationDetails.Tables[0].Rows[0]["WorkedHours"].ToString();
        ViewState["CompStatus"] = dsCompensationDetails.Tables[0].Rows[0]["Comp_Status"].ToString();
        ViewState["CompReason"] = dsCompensationDetails.Tables[0].Rows[0]["Reason"].ToString();
    }
    protected void gvCompensationList_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {

    }
    #endregion

    #region MailSend
    /// <summary>
    /// Loads the employee from the view-state employee id. It then passes the employee's address,
    /// both authority addresses, the name, the level and the entry values saved by ViewDetails to
    /// SendMailCompOff with the Delete action. The returned flag goes to blnCheckEmail; with no
    /// employee row the mail is skipped and the flag keeps its initial true.
    /// </summary>
    public void SendMail()
    {
        dsEmployeeDetails = objEmployeeEventData.GetEmployeeDetails(Convert.ToInt32(ViewState["iEmployeeID"]));

        if ((dsEmployeeDetails.Tables.Count > 0) && (dsEmployeeDetails.Tables[0].Rows.Count > 0))
        {
            // Each authority address is assigned only when its column is not DBNull; otherwise the
            // field keeps its default null.
            if (dsEmployeeDetails.Tables[0].Rows[0]["ReportingToEmailID"] != System.DBNull.Value)
                strEmailIdReportingTo = System.Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["ReportingToEmailID"]);

            if (dsEmployeeDetails.Tables[0].Rows[0]["ApprovalAuthorityEmailID"] != System.DBNull.Value)
                strEmailIdSanctioningAuthority = System.Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["ApprovalAuthorityEmailID"]);

            strEmpFirstName = System.Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_FirstName"]);
            strEmpLastName = System.Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_LastName"]);
            strEmployeeCodeId = System.Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_Code_Id"]);
            // Joins the first and last names with one space. A DBNull last name converts to an
            // empty string and leaves a trailing space.
            strEmployeeName = strEmpFirstName + " " + strEmpLastName;
            strlevelName = System.Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["levelName"]);

            strEmailID = System.Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["EmailId"]);

            blnCheckEmail = ObjEmailTrigger.SendMailCompOff(strEmailID, strEmailIdReportingTo, strEmailIdSanctioningAuthority,
                strEmployeeCodeId, strEmployeeName, Convert.ToString(ViewState["strAppDate"]),
                Convert.ToString(ViewState["strComDate"]), Convert.ToString(ViewState["CompIntime"]),
                Convert.ToString(ViewState["CompOuttime"]), Convert.ToString(ViewState["CompType"]), Convert.ToString(ViewState["CompWorkedHrs"]), Convert.ToString(ViewState["CompReason"]), "Delete", strlevelName, "Add");
        }

    }
    #endregion
}
