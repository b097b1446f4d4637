/*
 * Lists leave applications in a DevExpress grid and lets the user filter, export, download an
 * attached file and delete an application. On first load, Page_Load localises the page, passes
 * alert texts to client script, applies the user's rights and checks the year setting. It then
 * calls BindLeaveApplication, which picks one of four object data sources from the user's group
 * and the payroll license flag. A delete goes through btn_delete_Click_1, which first calls
 * ViewDetails to copy the record into ViewState. Then, by status and rights, it deletes the
 * record, restores balances, mails the reporting person and removes the uploaded file. Fields such
 * as payrollConfig, iLeaveApplication_Id, YearSettingID, rm and ci hold state for one request
 * only, so ViewDetails must run before the helpers that read them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Data.SqlClient;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using BusinessAccessLayer;
using System.Net.Mail;
using DevExpress.Web;
using System.IO;

public partial class Transactions_TA_UI_Transactions_LeaveApplication : Base.BasePage
{
    #region CLASSES

    /// <summary>
    /// Rights lookup helper used by UserRights; its dataset result is kept in ds_Checkuser for the
    /// rest of that method.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    LeaveApplicationEventData objLeaveHolidays = new LeaveApplicationEventData();
    cls_Common objClassCommon = new cls_Common();
    DataSet dsLeaveHolidays = new DataSet();
    DataSet ds_Year = new DataSet();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    PermissionEventData objPermissionEventData = new PermissionEventData();
    DataSet dsEmailIdOfSanctionAuthority = new DataSet();
    DataSet ds_EmailIdOfReportingTo = new DataSet();
    DataSet ds_EmployeeDetails = new DataSet();
    private String strReason = String.Empty;
    /// <summary>
    /// Resource manager rebuilt on every request from the session language; every localized text on
    /// the page and in the mail is read through it, so it must be set before LoadStrings, the row
    /// handler or SendMail run.
    /// </summary>
    System.Resources.ResourceManager rm;
    /// <summary>
    /// Culture passed to every rm.GetString call; it is taken from the current thread, not derived
    /// from source_Language.
    /// </summary>
    System.Globalization.CultureInfo ci;
    /// <summary>
    /// Filled from the first year-setting row on first load only; they are plain fields, so they
    /// hold no value on postbacks.
    /// </summary>
    int StartYear, EndYear;

    String source_Language;
    /// <summary>
    /// iLeaveApplication_Id comes from the clicked delete button, while iEmployeeID and
    /// YearSettingID are set by ViewDetails. All three live only for the current request, which is
    /// why the employee id is also copied into ViewState.
    /// </summary>
    int iLeaveApplication_Id,iEmployeeID,YearSettingID;
    String strEmailIdReportingTo;
    String gstrDateFormat, gstrTimeFormat;
    String strlevelName, strStatusType;
    Boolean blnCheckEmail = false;
    /// <summary>
    /// Payroll mode flag: 1 selects the multiple-leave add page, data sources 3 and 4, and license
    /// page 110 for the approval check. Any other value selects the single-leave add page, sources
    /// 1 and 2, and page 228.
    /// </summary>
    int payrollConfig;
    /// <summary>
    /// Holds the group-name lookup made by BindLeaveApplication; only its first row's GroupName is
    /// read.
    /// </summary>
    DataSet dsEmployeeGroup = new DataSet();

    #endregion

    protected override void Page_Load(object sender, EventArgs e)
    {
        // Runs the base page's load work before any session-dependent setup here.
        base.Page_Load(sender, e);

        // The session's active language is used as the resource base name, so the whole page
        // follows the user's language choice; resources come from the App_GlobalResources
        // assembly.
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // The block below runs once per visit; on postbacks, grid binding, group name and column
        // visibility rely on ViewState and control state kept from that first pass.
        if (!Page.IsPostBack)
        {
            grv_LeaveApplication.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
            CheckPages(0);
            objClassCommon.menu("LeaveTransaction", "22");
            UserRights();

            LoadStrings(ci);
            btn_Add.Focus();

            // Resets the session level selection to "0" whenever the list page is opened fresh.
            Session["parentLevelId"] = "0";

            // Builds one startup script that hands localized alert texts to the client functions
            // MaxLengthh, SetAlertMessages and SetAlertCheckDate; the arguments are positional, so
            // their order must match those functions' parameter lists.
            string strScriptRegister;
            strScriptRegister = "";
            strScriptRegister += "<script language='javascript'>";
            strScriptRegister += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');" + "SetAlertMessages('" + rm.GetString("Alert_FillDetails", ci) +
                                                                                                "','" + rm.GetString("Alert_FillFromToDate", ci) + "');";

            strScriptRegister += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) +
                                                        "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) +
                                                        "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) +
                                                        "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) +
                                                        "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) +
                                                        "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
            strScriptRegister += "</script>";
            // Registered under a fixed key; ASP.NET ignores a second startup script registered
            // with the same key in one request.
            Page.RegisterStartupScript("SetAlertMessages", strScriptRegister);

            // Only the first row of the year setting is used; an empty table means no year has
            // been defined yet.
            ds_Year = objClassCommon.GetYearsetting();

            // With no year setting the user is alerted and sent to the organization year-setting
            // page; location.replace keeps this page out of browser history so Back does not loop
            // here.
            if (ds_Year.Tables[0].Rows.Count <= 0)
            {
                strScriptRegister = string.Empty;
                strScriptRegister += "<script language='javascript'>";
                strScriptRegister += "alert('" + rm.GetString("Msg_DefineYearSettinginOrganizationSettings", ci) + "');location.replace('../Organization Settings/Organization_YearSetting.aspx')";
                strScriptRegister += "</script>";
                Page.RegisterStartupScript("AlertLeavePolicyYear", strScriptRegister);
            }
            else
            {
                StartYear = Convert.ToInt32(ds_Year.Tables[0].Rows[0]["StartYear"]);
                EndYear = Convert.ToInt32(ds_Year.Tables[0].Rows[0]["EndYear"]);
                // Stored as a string in ViewState so later postbacks can read the year id without
                // querying again.
                ViewState["YearSettings_Id"] = Convert.ToString(ds_Year.Tables[0].Rows[0]["YearSettings_Id"]);
                ds_Year.Dispose();
            }
           

            BindLeaveApplication();

            // Hidden fields give client script the session's input date and time formats for
            // validating the filter boxes.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            Hidden2.Value = Convert.ToString(Session["ITimeFormat"]);

            BindControlsBasedOnLicense();
            
        }

        // Runs on every request using the group stored by BindLeaveApplication; normal users never
        // see the swipe-card filter row or the employee detail filter row.
        if (Convert.ToString(ViewState["GroupName"]) == "Normal")
        {
            trSwipeCardNo.Visible = false;
            trEmployeeDetails.Visible = false;
        }

        // The payroll flag is taken from ViewState when present, otherwise from the license check
        // for page 185; a result of 1 switches the page into payroll mode.
        if (ViewState["vs_payrollConfig"] != null)
            payrollConfig = (int)ViewState["vs_payrollConfig"];
        else
            payrollConfig = objClassCommon.CheckPageExistsInLicense(185);

        // In payroll mode column 11 is shown and columns 10 and 12 hidden; on first load this runs
        // after UserRights, so these settings win over the visibility it chose for columns 11 and
        // 12.
        if (payrollConfig == 1)
        {
            grv_LeaveApplication.Columns[10].Visible = false;
            grv_LeaveApplication.Columns[11].Visible = true;
            grv_LeaveApplication.Columns[12].Visible = false;
        }

    }


    /// <summary>
    /// Adjusts the popup frame height and the import button from the session package id; an empty
    /// package id leaves both untouched. Example: packageID "155" with IndividualUsers not "True"
    /// gives a 600 high frame, and packageID "170" with IndividualUsers "True" hides import. Any
    /// package id other than "155" must be numeric, since Convert.ToInt32 parses it.
    /// </summary>
    private void BindControlsBasedOnLicense()
    {
        if (Convert.ToString(Session["packageID"]) != "")
        {
            if (Convert.ToString(Session["packageID"]) == "155")
            {
                if (Convert.ToString(Session["IndividualUsers"]) != "True")
                {
                    iframePopup.Attributes.Add("height", "600");
                }
            }
            else
            {
                if (Convert.ToInt32(Session["packageID"]) >= 164 && Convert.ToString(Session["IndividualUsers"]) == "True")
                {
                    btnImport.Style.Add("display", "none");
                }
            }
        }
    }

    /// <summary>
    /// Chooses the grid's data source from the logged-in employee's group. SuperAdmin or special
    /// rights get source 4 in payroll mode or 2 otherwise, plus the import button. Everyone else
    /// gets source 3 or 1 with the employee id, name and level columns hidden. The result is saved
    /// as ViewState["GroupName"], which grid_RestoreDefault, FillGrid_Search and Page_Load read
    /// later.
    /// </summary>
    private void BindLeaveApplication()
    {
        dsEmployeeGroup = objLeaveApplicationEventData.GetEmployeeGroupName(Convert.ToInt32(Session["EmpAutoId"]));

        if (dsEmployeeGroup.Tables[0].Rows.Count > 0)
        {
            if (Convert.ToString(dsEmployeeGroup.Tables[0].Rows[0]["GroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True" )
            {
                grv_LeaveApplication.DataSourceID = "";
                grv_LeaveApplication.DataSourceID = payrollConfig == 1 ? ObjectDataSource4.ID : ObjectDataSource2.ID;

                // Bind SuperAdmin to Grid view
                ViewState["GroupName"] = "SuperAdmin";
                // An empty display value removes the inline hide, so the button's normal styling
                // applies.
                btnImport.Style.Add("display", "");
            }
            else
            {
                // Columns 2 to 4 carry the employee id, name and level captions set in
                // LoadStrings, so normal users only see their own application details.
                grv_LeaveApplication.DataSourceID = payrollConfig == 1 ? ObjectDataSource3.ID : ObjectDataSource1.ID;
                // Bind Normal User to Grid view
                grv_LeaveApplication.Columns[2].Visible = false;
                grv_LeaveApplication.Columns[3].Visible = false;
                grv_LeaveApplication.Columns[4].Visible = false;

                ViewState["GroupName"] = "Normal";
                btnImport.Style.Add("display", "none");
            }
        }
        else
        {
            // When no group row is found, the employee is treated exactly like a normal user.
            grv_LeaveApplication.DataSourceID = payrollConfig == 1 ? ObjectDataSource3.ID : ObjectDataSource1.ID;
            // Bind Normal User to Grid view
            grv_LeaveApplication.Columns[2].Visible = false;
            grv_LeaveApplication.Columns[3].Visible = false;
            grv_LeaveApplication.Columns[4].Visible = false;

            ViewState["GroupName"] = "Normal";
            btnImport.Style.Add("display", "none");
        }
    }

    /// <summary>
    /// Opens the multiple-leave add page in payroll mode and the single-leave add page otherwise;
    /// Response.Redirect ends the current request.
    /// </summary>
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        if(payrollConfig == 1)
        {
            Response.Redirect("TA_UI_Transactions_MultipleLeaveApplicationAdd.aspx");
        }
        else
        {
            Response.Redirect("TA_UI_Transactions_LeaveApplicationAdd.aspx");
        }
    }

    /// <summary>
    /// Clears all filter boxes, rebinds the unfiltered source and removes any earlier error text.
    /// </summary>
    protected void btn_Clear_Click(object sender, EventArgs e)
    {
        grid_RestoreDefault();
        lbl_Error.Text = string.Empty;
    }

    protected void btn_Search_Click(object sender, EventArgs e)
    {
        FillGrid_Search();
    }

    # region FUNCTIONS

    /// <summary>
    /// Captions are assigned by column position, so these indexes must follow the column order
    /// defined in the grid markup; the same indexes are used by the visibility code in UserRights,
    /// Page_Load and DisableControls.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("Transactions_LeaveApplication", ci);

        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);

        lblTimePeriod.Text = rm.GetString("ShiftExchange_DateRange", ci);
        lblLeaveStartDate.Text = rm.GetString("email_FromDate", ci);
        lblLeaveEndDate.Text = rm.GetString("email_ToDate", ci);

        lblTimePeriod.Text = rm.GetString("ShiftExchange_DateRange", ci);

        // The two non-breaking spaces give each button label a small leading gap.
        btn_Search.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Search", ci);
        btn_Clear.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Clear", ci);
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);

        grv_LeaveApplication.Columns[1].Caption = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        grv_LeaveApplication.Columns[2].Caption = rm.GetString("email_EmployeeId", ci);
        grv_LeaveApplication.Columns[3].Caption = rm.GetString("email_EmployeeName", ci);
        grv_LeaveApplication.Columns[4].Caption = rm.GetString("LevelDetails_LevelName", ci);
        grv_LeaveApplication.Columns[5].Caption = rm.GetString("Report_Duration", ci);
       
        grv_LeaveApplication.Columns[6].Caption = rm.GetString("Type_Of_Leave", ci);
        grv_LeaveApplication.Columns[7].Caption = rm.GetString("email_Status", ci);
        grv_LeaveApplication.Columns[8].Caption = rm.GetString("email_Reason", ci);
        grv_LeaveApplication.Columns[9].Caption = rm.GetString("email_Remarks", ci);

        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);

        lblFilter.Text = rm.GetString("lblFilter", ci);
        lblDataView.Text = rm.GetString("lblDataView", ci);

        btnImport.Text = rm.GetString("btnImport", ci);
    }

    /// <summary>
    /// Handler for a label's event; the sender must be a Label or the cast throws
    /// InvalidCastException. It fills the grid's empty-data text in the user's language.
    /// </summary>
    public void GetEmptyText(Object sender, EventArgs e)
    {
        System.Web.UI.WebControls.Label LEmptyText = (System.Web.UI.WebControls.Label)sender;
        LEmptyText.Text = rm.GetString("Alert_Norecordsfound", ci);
    }

    /// <summary>
    /// Reads rights for page 22 and the user's group, using only the first row's addPrv, viewPrv
    /// and deletePrv. A DBNull flag counts as no right. Add controls Add and Import, view controls
    /// the details column (12 in payroll mode, 11 otherwise) and delete controls column 13. With no
    /// rights row at all the user is redirected to the transaction landing page.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(22, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_Add.Visible = true;
                btnImport.Visible = true;
            }
            else
            {
                btn_Add.Visible = false;
                btnImport.Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                if(payrollConfig == 1)
                {
                    grv_LeaveApplication.Columns[12].Visible = true;
                    grv_LeaveApplication.Columns[11].Visible = false;
                }
                else
                {
                    grv_LeaveApplication.Columns[12].Visible = false;
                    grv_LeaveApplication.Columns[11].Visible = true;
                }
            }
            else
            {
                if (payrollConfig == 1)
                {
                    grv_LeaveApplication.Columns[12].Visible = false;
                    grv_LeaveApplication.Columns[11].Visible = false;
                }
                else
                {
                    grv_LeaveApplication.Columns[12].Visible = false;
                    grv_LeaveApplication.Columns[11].Visible = false;
                }
                    
            }
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                grv_LeaveApplication.Columns[13].Visible = true;
            }
            else
            {
                grv_LeaveApplication.Columns[13].Visible = false;
            }

            // The redirect needs all three flags to be explicitly 0. Example: addPrv null, viewPrv
            // 0 and deletePrv 0 keeps the user on the page, with Add, Import, the details column
            // and the delete column all hidden.
            if ((ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 0) && (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 0) && (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 0))
            {
                Response.Redirect("TransactionLandingPage.aspx");
            }
        }
        else
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }

        // The export links are switched on only for SuperAdmin or special rights; otherwise they
        // keep the visibility set in markup.
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
            {
                lnktbnexcel.Visible = true;
                lnkbtnpdf.Visible = true;
            }
    }

    /// <summary>
    /// Empties every filter box and resets to the first page, then picks the source by the same
    /// rule as BindLeaveApplication: payroll mode gives 4 for SuperAdmin and 3 otherwise, and
    /// non-payroll mode gives 2 or 1.
    /// </summary>
    private void grid_RestoreDefault()
    {
        txt_EmpName.Text = string.Empty;
        txtEmployeeId.Text = string.Empty;
        txtLeaveStartDate.Text = string.Empty;
        txtLeaveEndDate.Text = string.Empty;
        txtSwipeCard.Text = string.Empty;

        grv_LeaveApplication.PageIndex = 0;
        if (payrollConfig == 1)
        {
            if (Convert.ToString(ViewState["GroupName"]) == "SuperAdmin")
            {
                grv_LeaveApplication.DataSourceID = ObjectDataSource4.ID;
            }
            else
            {
                grv_LeaveApplication.DataSourceID = ObjectDataSource3.ID;
            }
        }
        else
        {
            if (Convert.ToString(ViewState["GroupName"]) == "SuperAdmin")
            {
                grv_LeaveApplication.DataSourceID = ObjectDataSource2.ID;
            }
            else
            {
                grv_LeaveApplication.DataSourceID = ObjectDataSource1.ID;
            }
        }
    }

    private void FillGrid_Search()
    {
        // Trimmed values are written back so the boxes show what the search actually uses.
        String EmpName = txt_EmpName.Text.Trim();
        txt_EmpName.Text = EmpName;
        String EmpID = txtEmployeeId.Text.Trim();
        txtEmployeeId.Text = EmpID;


        String fromdatevalue;
        String ToDateValue;


        bool dateError = true;
        String strDateFormat = Convert.ToString(Session["MDateFormat"]);
        // Dates typed in the session's display format are converted by DateConvertion; an empty
        // result is treated below as no date given.
        fromdatevalue = objClassCommon.DateConvertion(strDateFormat, Convert.ToString(txtLeaveStartDate.Text));
        ToDateValue = objClassCommon.DateConvertion(strDateFormat, Convert.ToString(txtLeaveEndDate.Text));

        String SwipeCard = Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''");


        // The date filter has three cases. Both dates empty means no date filter. Both filled
        // requires the To date not to be earlier than the From date. Only one filled leaves
        // dateError true, so the filters are cleared and the default source is rebound.
        if ((fromdatevalue == string.Empty) && (ToDateValue == string.Empty))
        {
            dateError = false;
        }
        else
        {
            if (fromdatevalue != string.Empty && ToDateValue != string.Empty)
            {

                // Both converted strings are parsed with Convert.ToDateTime under the current
                // culture, and only the date parts are compared.
                DateTime dtTodate = Convert.ToDateTime(ToDateValue);
                // Example: From 10 and To 5 of the same month gives an alert, and clearing
                // DataSourceID leaves the grid unbound for this response.
                if (dtTodate.Date < Convert.ToDateTime(fromdatevalue).Date)
                {
                    // This GetString call has no culture argument, so the resource manager uses
                    // the current UI culture.
                    Message(rm.GetString("Alert_FromDateLessThanToDate"));
                    dateError = true;
                    grv_LeaveApplication.DataSourceID = "";
                    return;
                }
                else
                {
                    dateError = false;
                }
            }
        }

        if(dateError)
        {
            grid_RestoreDefault();
            return;
        }

        // A valid search clears the error label and returns to the first page before rebinding
        // with the same four-way source rule.
        lbl_Error.Text = string.Empty;
        grv_LeaveApplication.PageIndex = 0;
        if (payrollConfig == 1)
        {
            if (Convert.ToString(ViewState["GroupName"]) == "SuperAdmin")
            {
                grv_LeaveApplication.DataSourceID = ObjectDataSource4.ID;
            }
            else
            {
                grv_LeaveApplication.DataSourceID = ObjectDataSource3.ID;
            }
        }
        else
        {
            if (Convert.ToString(ViewState["GroupName"]) == "SuperAdmin")
            {
                grv_LeaveApplication.DataSourceID = ObjectDataSource2.ID;
            }
            else
            {
                grv_LeaveApplication.DataSourceID = ObjectDataSource1.ID;
            }
        }

    }
    /// <summary>
    /// Runs for every grid row the DevExpress grid renders; only data rows are handled. It replaces
    /// the English status and leave-type texts in each row's template labels with resource strings,
    /// and leaves unknown values as they are.
    /// </summary>
    protected void grv_LeaveApplication_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        base.Page_Load(sender, e);

        if (e.RowType == GridViewRowType.Data)
        {
            // The resource manager and culture are rebuilt from the session language before each
            // data row's texts are translated.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new System.Resources.ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

            String Leave_BoardingDate = Convert.ToString(e.GetValue("Leave_ApplicationDate"));
            // FindRowCellTemplateControl returns null when the row has no label with that id, and
            // the null check then skips the translation.
            Label lbl_Status = (Label)grv_LeaveApplication.FindRowCellTemplateControl(e.VisibleIndex, null, "lbl_Status");
            if (lbl_Status != null)
            {
                switch (lbl_Status.Text)
                {
                    case "Approved":
                        lbl_Status.Text = rm.GetString("btn_Approved", ci);
                        break;

                    case "Forwarded":
                        lbl_Status.Text = rm.GetString("btn_Forwarded", ci);
                        break;

                    case "Pending":
                        lbl_Status.Text = rm.GetString("btn_Pending", ci);
                        break;

                    // Stored status "Rejected" maps to the btn_Reject resource key, not to a key
                    // named after the status.
                    case "Rejected":
                        lbl_Status.Text = rm.GetString("btn_Reject", ci);
                        break;
                }
            }
            Label lbl_LeaveType = (Label)grv_LeaveApplication.FindRowCellTemplateControl(e.VisibleIndex, null, "lbl_LeaveType");
            if (lbl_LeaveType != null)
            {
                switch (lbl_LeaveType.Text)
                {
                    case "Restricted Holiday":
                        lbl_LeaveType.Text = rm.GetString("Holiday_RestrictedHoliday", ci);
                        break;

                    case "Comp Off":
                        lbl_LeaveType.Text = rm.GetString("Caption_CompOff", ci);
                        break;

                    case "ESI":
                        lbl_LeaveType.Text = rm.GetString("Caption_ESI", ci);
                        break;

                    // Other leave names are translated piecemeal, and "LOP" is checked before
                    // "Leave". Example: "Casual Leave" becomes "Casual " plus the localized word
                    // for Leave. A name containing both words only has LOP replaced.
                    default:
                        if (lbl_LeaveType.Text.Contains("LOP"))
                        {
                            lbl_LeaveType.Text = lbl_LeaveType.Text.Replace("LOP", rm.GetString("lbl_LOP", ci));
                        }
                        else if (lbl_LeaveType.Text.Contains("Leave"))
                        {
                            lbl_LeaveType.Text = lbl_LeaveType.Text.Replace("Leave", rm.GetString("LeaveApplication_Leave", ci));
                        }
                        break;
                }


                
            }
        }

    }

    /// <summary>
    /// The delete link carries its data in button properties: CommandName holds the application id,
    /// ValidationGroup the employee code and CommandArgument the employee name. ViewDetails must
    /// run first because every later check reads the record's status, dates, type and employee from
    /// ViewState.
    /// </summary>
    protected void btn_delete_Click_1(object sender, EventArgs e)
    {

        LinkButton btndelete = sender as LinkButton;
        iLeaveApplication_Id = Convert.ToInt32(btndelete.CommandName);
        ViewDetails();
        ViewState["EmpID"] = Convert.ToString(btndelete.ValidationGroup);
        ViewState["EmpName"] = Convert.ToString(btndelete.CommandArgument);

        String strLeaveStatus = string.Empty;

        // The approval check depends on the license: page 110 in payroll mode, 228 otherwise. If
        // it is not licensed, the application counts as needing no approval.
        int isleavesanction = 0;
        if (payrollConfig == 1)
        {
            isleavesanction = objClassCommon.CheckPageExistsInLicense(110);
        }
        else
        {
            isleavesanction = objClassCommon.CheckPageExistsInLicense(228);
        }

        if (isleavesanction == 1)
        {
            // When licensed, the company's approval settings decide: LeaveSanction false means no
            // approval is needed, and no settings row stops the delete with a message. A null or
            // table-less result leaves strLeaveStatus empty, so the stored status alone picks the
            // branch.
            int Compid = GetCompanyId(Convert.ToInt32(ViewState["iEmployeeID"]));
            DataSet ds = new DataSet();
            ShiftEvenData Adp = new ShiftEvenData();
            ds = Adp.SelectApprovalSettings(Compid);
            if (ds != null && ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (Convert.ToBoolean(ds.Tables[0].Rows[0]["LeaveSanction"]) == false)
                    {
                        strLeaveStatus = "ApprovalNotRequired";
                    }
                }
                else
                {
                    Message(rm.GetString("Msg_ApprovalSettings", ci));
                    return;
                }
            }
        }
        else
        {
            strLeaveStatus = "ApprovalNotRequired";
        }

        // A rejected application can only be removed by SuperAdmin or special rights, and in
        // non-payroll mode not by individual users. This branch deletes without the borrow check,
        // balance update or mail.
        if (Convert.ToString(ViewState["StatusOfApplication"]) == "Rejected")
        {
            if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
            {
                if (payrollConfig == 1)
                {
                    objLeaveApplicationEventData.Delete_LeaveApplication(iLeaveApplication_Id, Convert.ToInt32(Session["EmpAutoId"]));
                    DeleteAlertMessage();
                }
                else
                {
                    if (Convert.ToString(Session["IndividualUsers"]) == "True")
                    {
                        Page.RegisterStartupScript("statusalert", "<script language='javascript'>alert('Rejected Leave Application Cannot be Deleted');</script>");
                    }
                    else
                    {
                        objLeaveApplicationEventData.Delete_LeaveApplication(iLeaveApplication_Id, Convert.ToInt32(Session["EmpAutoId"]));
                        DeleteAlertMessage();
                    }
                }

                RemoveUploadedFiles(iLeaveApplication_Id);

            }
            else
            {
                Page.RegisterStartupScript("statusalert", "<script language='javascript'>alert('Rejected Leave Application Cannot be Deleted');</script>");
            }
        }
        else if (Convert.ToString(ViewState["StatusOfApplication"]) == "Pending" || strLeaveStatus == "ApprovalNotRequired")
        {
            // A positive count from CheckBorrowLeaveExists for the same dates, type and employee
            // blocks the delete with a message, and nothing is removed.
            int isProcessed = objLeaveApplicationEventData.CheckBorrowLeaveExists(ViewState["LeaveFromDate"].ToString(), ViewState["LeaveToDate"].ToString(), Convert.ToInt32(ViewState["LeaveTypeId"]), Convert.ToInt32(ViewState["iEmployeeID"]));

            if (isProcessed > 0)
            {
                Message(rm.GetString("Msg_BorrowLeavesareavailabletodelete", ci));
                return;
            }
            else
            {
                objLeaveApplicationEventData.Delete_LeaveApplication(iLeaveApplication_Id, Convert.ToInt32(Session["EmpAutoId"]));
            }

            // After the record is deleted, steps run in a fixed order: remove the attachment,
            // restore balances (only when approval is not required), mail the reporting person,
            // then alert and reload.
            RemoveUploadedFiles(iLeaveApplication_Id);

            YearClosureUpdate(strLeaveStatus);
            MailToReportingTo();
            DeleteAlertMessage();
        }
        else              // Else part executed if the status is 'Approved'
        {
            if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
            {
                if (payrollConfig == 1)
                {
                    int isProcessed2 = objLeaveApplicationEventData.CheckBorrowLeaveExists(ViewState["LeaveFromDate"].ToString(), ViewState["LeaveToDate"].ToString(), Convert.ToInt32(ViewState["LeaveTypeId"]), Convert.ToInt32(ViewState["iEmployeeID"]));

                    if (isProcessed2 > 0)
                    {
                        Message(rm.GetString("Msg_BorrowLeavesareavailabletodelete", ci));
                        return;
                    }
                    else
                    {
                        objLeaveApplicationEventData.Delete_LeaveApplication(iLeaveApplication_Id, Convert.ToInt32(Session["EmpAutoId"]));
                    }

                    YearClosureUpdate(strLeaveStatus);
                    MailToReportingTo();
                    DeleteAlertMessage();
                }
                else
                {
                    // In non-payroll mode individual users are refused with an alert, while other
                    // admins follow the same borrow check, delete, balance, mail and alert steps
                    // as payroll mode.
                    if (Convert.ToString(Session["IndividualUsers"]) == "True")
                    {
                        Page.RegisterStartupScript("statusalert", "<script language='javascript'>alert('" + rm.GetString("Alert_Cannotdeletethisrecordd", ci) + "');</script>");
                    }
                    else
                    {
                        int isProcessed3 = objLeaveApplicationEventData.CheckBorrowLeaveExists(ViewState["LeaveFromDate"].ToString(), ViewState["LeaveToDate"].ToString(), Convert.ToInt32(ViewState["LeaveTypeId"]), Convert.ToInt32(ViewState["iEmployeeID"]));

                        if (isProcessed3 > 0)
                        {
                            Message(rm.GetString("Msg_BorrowLeavesareavailabletodelete", ci));
                            return;
                        }
                        else
                        {
                            objLeaveApplicationEventData.Delete_LeaveApplication(iLeaveApplication_Id, Convert.ToInt32(Session["EmpAutoId"]));
                        }

                        YearClosureUpdate(strLeaveStatus);
                        MailToReportingTo();
                        DeleteAlertMessage();
                    }
                }

                RemoveUploadedFiles(iLeaveApplication_Id);

            }
            else
            {
                Page.RegisterStartupScript("statusalert", "<script language='javascript'>alert('" + rm.GetString("Alert_Cannotdeletethisrecordd", ci) + "');</script>");
            }
        }
       
    }

    /// <summary>
    /// Alerts that the application was deleted, then reloads the list with location.replace so the
    /// grid shows fresh data and the postback is not kept in history.
    /// </summary>
    private void DeleteAlertMessage()
    {
        string strScriptRegister;
        strScriptRegister = "";
        strScriptRegister += "<script language='javascript'>";
        strScriptRegister += "alert('" + rm.GetString("Alert_LeaveApplicationDeleted", ci) + "');";
        strScriptRegister += "location.replace('TA_UI_Transactions_LeaveApplication.aspx');";
        strScriptRegister += "</script>";

        Page.RegisterStartupScript("AlertLDel65507866", strScriptRegister);
    }

    /// <summary>
    /// Loads the application by iLeaveApplication_Id and copies its fields into ViewState as
    /// strings, which the delete branches, YearClosureUpdate, MailToReportingTo and SendMail
    /// convert back as needed. If no row comes back, nothing is set. YearSettingID is kept only in
    /// a field, so it is valid just for the current request.
    /// </summary>
    public void ViewDetails()
    {
        DataSet dsLeaveApplication = new DataSet();
        dsLeaveApplication = objLeaveApplicationEventData.SelectLeaveApplication(iLeaveApplication_Id);
        if (dsLeaveApplication.Tables.Count > 0 && dsLeaveApplication.Tables[0].Rows.Count > 0)
        {
            iEmployeeID = Convert.ToInt32(dsLeaveApplication.Tables[0].Rows[0]["Employee_Id"]);
            YearSettingID = Convert.ToInt32(dsLeaveApplication.Tables[0].Rows[0]["YearSettings_Id"]);
            ViewState["iEmployeeID"] = iEmployeeID.ToString();

            ViewState["StatusOfApplication"] = Convert.ToString(dsLeaveApplication.Tables[0].Rows[0]["Status"]);
            ViewState["lblType"] = Convert.ToString(dsLeaveApplication.Tables[0].Rows[0]["Type"]);
            ViewState["LeaveTypeId"] = Convert.ToString(dsLeaveApplication.Tables[0].Rows[0]["LeaveType_Id"]);

            ViewState["LeaveFromDate"] = Convert.ToString(dsLeaveApplication.Tables[0].Rows[0]["Leave_FromDate"]);
            ViewState["LeaveToDate"] = Convert.ToString(dsLeaveApplication.Tables[0].Rows[0]["Leave_ToDate"]);
            ViewState["IsBorrow"] = Convert.ToString(dsLeaveApplication.Tables[0].Rows[0]["IsBorrow"]);
            ViewState["NumberOfDays"] = Convert.ToString(dsLeaveApplication.Tables[0].Rows[0]["NumberOfDays"]);

            ViewState["Application_Date"] = Convert.ToString(dsLeaveApplication.Tables[0].Rows[0]["Leave_ApplicationDate"]);
            ViewState["Leave_Reason"] = Convert.ToString(dsLeaveApplication.Tables[0].Rows[0]["Reason"]);
            ViewState["Leave_Type"] = Convert.ToString(dsLeaveApplication.Tables[0].Rows[0]["LeaveType"]);
            ViewState["From_session"] = Convert.ToString(dsLeaveApplication.Tables[0].Rows[0]["Leave_SessionFrom"]);
            ViewState["To_session"] = Convert.ToString(dsLeaveApplication.Tables[0].Rows[0]["Leave_SessionTo"]);

            ViewState["isWFH"] = Convert.ToString(dsLeaveApplication.Tables[0].Rows[0]["isWFH"]);
        }
    }

    /// <summary>
    /// Acts only when approval is not required. For a "Leave" type it returns the days to the
    /// year-closure balance with "R", or with "RB" for a borrowed leave. For any type it then
    /// resets the processed-data flag for the leave's dates to 0. Example: 2.5 non-borrowed days
    /// gives UpdateYearClosureByLeaveSanction(2.5, typeId, employee, "R", current user,
    /// YearSettingID).
    /// </summary>
    public void YearClosureUpdate(String strLeaveStatus)
    {
        if (strLeaveStatus == "ApprovalNotRequired")
        {
            int iEmployee_Id = Convert.ToInt32(ViewState["iEmployeeID"]);
            String strtype = ViewState["lblType"].ToString();
            if (strtype == "Leave")
            {
                Double lfDays = Convert.ToDouble(ViewState["NumberOfDays"]);
                int strLeaveTypeId = Convert.ToInt32(ViewState["LeaveTypeId"]);

                // IsBorrow must hold "True" or "False" text, since Convert.ToBoolean parses the
                // stored string.
                if (Convert.ToBoolean(ViewState["IsBorrow"]) == false)
                {
                    objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(lfDays, strLeaveTypeId, iEmployee_Id,
                        "R", Convert.ToInt32(Session["EmpAutoId"]), YearSettingID);
                }
                else
                {
                    objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(lfDays, strLeaveTypeId, iEmployee_Id,
                        "RB", Convert.ToInt32(Session["EmpAutoId"]), YearSettingID);
                }

            }
            objLeaveApplicationEventData.UpdateProcessedDataFlag(iEmployee_Id, ViewState["LeaveFromDate"].ToString(), ViewState["LeaveToDate"].ToString(), 0);
        }

    }

    /// <summary>
    /// Collects the employee's address and details, the reporting-to address and the sanction
    /// authority address, then calls SendMail. Mail is sent only when a reporting-to address exists
    /// and AppSettings isRequiredEmail converts to 1. A missing setting converts to 0, so no mail
    /// is sent.
    /// </summary>
    private void MailToReportingTo()
    {
        String strEmployeeEmailID = string.Empty;
        String strSanctionMailId = string.Empty;
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        // Session["MTimeFormat"] must be set, because ToString is called on it directly.
        gstrTimeFormat = Session["MTimeFormat"].ToString();
        strStatusType = "deleted";

        ds_EmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(ViewState["iEmployeeID"]));
        if (ds_EmployeeDetails.Tables[0].Rows.Count > 0)
        {
            strlevelName = ds_EmployeeDetails.Tables[0].Rows[0]["levelName"].ToString();
            strEmployeeEmailID = ds_EmployeeDetails.Tables[0].Rows[0]["emailId"].ToString();
            // When employee details are found, the code and name taken from the delete button are
            // replaced with the database values used in the mail.
            ViewState["EmpID"] = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["Employee_Code_Id"]);
            ViewState["EmpName"] = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["Employee_FirstName"]) + " " + Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["Employee_LastName"]);
            strlevelName = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["levelName"]);
        }

        ds_EmailIdOfReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(Convert.ToInt32(ViewState["iEmployeeID"]));

        dsEmailIdOfSanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(Convert.ToInt32(ViewState["iEmployeeID"]));
        strSanctionMailId = string.Empty;
        // The sanction address stays empty unless the first row has a non-null, non-empty EmailId.
        if (dsEmailIdOfSanctionAuthority != null && dsEmailIdOfSanctionAuthority.Tables.Count > 0 && dsEmailIdOfSanctionAuthority.Tables[0].Rows.Count > 0 && dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value && dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString() != "")
        {
            strSanctionMailId = dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString();
        }

        if ((ds_EmailIdOfReportingTo.Tables[0].Rows.Count > 0) && (ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"] != DBNull.Value) && ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty)
        {
            strEmailIdReportingTo = ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString();

            if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
            {
                SendMail(strEmployeeEmailID, strEmailIdReportingTo, strSanctionMailId, Convert.ToDouble(ViewState["NumberOfDays"]), Convert.ToString(ViewState["LeaveFromDate"]), Convert.ToString(ViewState["LeaveToDate"]), Convert.ToString(ViewState["Application_Date"]), Convert.ToString(ViewState["EmpName"]), Convert.ToString(ViewState["EmpID"]), Convert.ToString(ViewState["Leave_Reason"]), strlevelName, Convert.ToString(ViewState["Leave_Type"]));
            }
        }
    }


    /// <summary>
    /// Sends the deletion notice built from the "New Leave Application Form" template, with the
    /// leave type localized and every placeholder filled in. If the template is missing, or any
    /// step throws, a row is written to the email trigger table instead, with whatever body had
    /// been built so far (empty when no template was found).
    /// </summary>
    private void SendMail(String strEmployeeEmailId, String ToMailId, String SanctionMailId, double NumberOfDaysApplied, String FromDate, String ToDate, String ApplicationDate,
                       String EmployeeName, String Employee_Code_Id, String strReason, String strlevelName, String strLeaveType)
    {

        string strEmailFrom = String.Empty;
        MailMessage message = new MailMessage();
        string strApplicationStatus = "Deleted";
        try
        {
            String script;
            DataTable dt_Emailscript = new DataTable();
            dt_Emailscript = objLeaveApplicationEventData.GetEmailScripts("New Leave Application Form");

            if (dt_Emailscript.Rows.Count > 0)
            {
                // Only the exact type "LOP" hits the LOP case, and that Replace turns the whole
                // value into the translation; other names containing "Leave" have just that word
                // replaced.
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

                script = cls_Common.LowerCaseMarks(Convert.ToString(dt_Emailscript.Rows[0]["ScriptText"]));

                // The sender comes from AppSettings FromId; strEmailFrom is assigned afterwards,
                // so if the address fails to parse, the trigger row is stored with an empty
                // sender.
                message.From = new MailAddress(System.Configuration.ConfigurationManager.AppSettings.Get("FromId"));
                strEmailFrom = System.Configuration.ConfigurationManager.AppSettings.Get("FromId");

                // Empty addresses are skipped, so the message may go out with only a To address,
                // only a CC, or neither.
                if (ToMailId != string.Empty)
                {
                    message.To.Add(new MailAddress(ToMailId));
                }

                if (strEmployeeEmailId != string.Empty)
                {
                    message.CC.Add(new MailAddress(strEmployeeEmailId));
                }


                // An isWFH value of "1" switches the subject and labels to the work-from-home
                // texts; the template itself stays the same.
                if(Convert.ToString(ViewState["isWFH"]) == "1")
                {
                    // Subject layout: label, then " - " and the application date in the session
                    // date format, " | " code " - " name, and " | Deleted". DateTime.Parse reads
                    // the ViewState date string under the current culture.
                    message.Subject = rm.GetString("email_WorkFromHomeApplicationForm", ci) + " - " + DateTime.Parse(ApplicationDate).ToString(Session["MDateFormat"].ToString()) + " | " + Employee_Code_Id + " - " + EmployeeName + " | " + strApplicationStatus;

                    message.Body = script.Replace("<<lblleaveapplicationform>>", rm.GetString("email_WFHApplicationForm", ci));
                    message.Body = message.Body.Replace("<<lblapplicationdate>>", rm.GetString("email_WFHApplicationDate", ci));
                    message.Body = message.Body.Replace("<<lblleavetype>>", rm.GetString("lbl_WFHtype", ci));
                    message.Body = message.Body.Replace("<<lblleavedate>>", rm.GetString("email_WFHDate", ci));
                }
                else
                {
                    message.Subject = rm.GetString("email_YourLeaveApplicationFor", ci) + " - " + DateTime.Parse(ApplicationDate).ToString(Session["MDateFormat"].ToString()) + " | " + Employee_Code_Id + " - " + EmployeeName + " | " + strApplicationStatus;

                    message.Body = script.Replace("<<lblleaveapplicationform>>", rm.GetString("email_LeaveApplicationForm", ci));
                    message.Body = message.Body.Replace("<<lblapplicationdate>>", rm.GetString("email_LeaveApplicationDate", ci));
                    message.Body = message.Body.Replace("<<lblleavetype>>", rm.GetString("lbl_leavetype", ci));
                    message.Body = message.Body.Replace("<<lblleavedate>>", rm.GetString("email_LeaveDate", ci));
                }
                    

                // The text direction placeholder is filled from the "Direction" resource, so
                // right-to-left languages render correctly.
                message.Body = message.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", ci));

                message.Body = message.Body.Replace("<<lblemployeeid>>", rm.GetString("email_EmployeeId", ci));
                message.Body = message.Body.Replace("<<employeeid>>", Employee_Code_Id);
                message.Body = message.Body.Replace("<<employeename>>", EmployeeName);
                message.Body = message.Body.Replace("<<lblemployeename>>", rm.GetString("email_EmployeeName", ci));
                message.Body = message.Body.Replace("<<applicationdate>>", DateTime.Parse(ApplicationDate).ToString(Session["MDateFormat"].ToString()));
                message.Body = message.Body.Replace("<<leavetype>>", strLeaveType);
                message.Body = message.Body.Replace("<<numberdaysapplied>>", Convert.ToString(NumberOfDaysApplied));
                message.Body = message.Body.Replace("<<lblnumberdaysapplied>>", rm.GetString("email_NumberOfDaysApplied", ci));
                message.Body = message.Body.Replace("<<fromdate>>", DateTime.Parse(FromDate).ToString(Session["MDateFormat"].ToString()));
                message.Body = message.Body.Replace("<<lblfromdate>>", rm.GetString("email_FromDate", ci));
                message.Body = message.Body.Replace("<<todate>>", DateTime.Parse(ToDate).ToString(Session["MDateFormat"].ToString()));
                message.Body = message.Body.Replace("<<lbltodate>>", rm.GetString("email_ToDate", ci));
                message.Body = message.Body.Replace("<<lblsession>>", rm.GetString("email_Session", ci));
                message.Body = message.Body.Replace("<<fromsession>>", Convert.ToString(ViewState["From_session"]));
                // The from and to session labels reuse the from and to date resource texts.
                message.Body = message.Body.Replace("<<lblfromsession>>", rm.GetString("email_FromDate", ci));
                message.Body = message.Body.Replace("<<tosession>>", Convert.ToString(ViewState["To_session"]));
                message.Body = message.Body.Replace("<<lbltosession>>", rm.GetString("email_ToDate", ci));
                message.Body = message.Body.Replace("<<reason>>", strReason);
                message.Body = message.Body.Replace("<<lblreason>>", rm.GetString("email_Reason", ci));

                // The approval link is removed only when the template contains this exact markup,
                // since a deleted application has nothing to approve; any other spelling of the
                // link stays in the body.
                String hyperlink = "<a href=<<LinkData>>><font face=\"Arial\" size=\"2\">Click here for approval</font></a>";

                message.Body = message.Body.Replace(hyperlink, string.Empty);

                objClassCommon.SendMail(message);
            }
            else
            {
                // The trigger subject differs from the sent one: it uses the raw ApplicationDate
                // string and adds the level name before the status.
                blnCheckEmail = false;
                objLeaveApplicationEventData.InsertLeaveApplicationDetailsInEmailTrigger(Convert.ToInt32(iLeaveApplication_Id), Convert.ToString(strEmailFrom), Convert.ToString(ToMailId), Convert.ToString(strEmployeeEmailId), rm.GetString("email_LeaveApplicationForm", ci) + " - " + ApplicationDate + " | " + Employee_Code_Id + " - " + EmployeeName + " | " + strlevelName + " - " + strApplicationStatus, Convert.ToString(message.Body), "", "LeaveApplication");
            }
        }

        catch
        {
            // Every exception in building or sending is caught here and recorded in the trigger
            // table, so a mail failure never stops the delete flow.
            blnCheckEmail = false;
            objLeaveApplicationEventData.InsertLeaveApplicationDetailsInEmailTrigger(Convert.ToInt32(iLeaveApplication_Id), Convert.ToString(strEmailFrom), Convert.ToString(ToMailId), Convert.ToString(strEmployeeEmailId), rm.GetString("email_LeaveApplicationForm", ci) + " - " + ApplicationDate + " | " + Employee_Code_Id + " - " + EmployeeName + " | " + strlevelName + " - " + strApplicationStatus, Convert.ToString(message.Body), "", "LeaveApplication");
        }
    }

    protected void btnImport_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Transactions_LeaveImport.aspx");
    }

    #endregion

    /// <summary>
    /// Shared by the export link buttons; CommandName chooses xlsx, pdf or csv, and any other value
    /// writes nothing. Columns 10 and 11 are hidden first so they are left out of the file. Example
    /// of the file name: the short date's slashes become dashes and all spaces are dropped, giving
    /// "ListofLeaveApplications-" followed by the dashed date.
    /// </summary>
    protected void lnktbnexcel_Click(object sender, EventArgs e)
    {
        LinkButton lnk = (LinkButton)sender;
        DisableControls();

        ASPxGridViewExporter1.Landscape = true;
        ASPxGridViewExporter1.LeftMargin = 10;
        ASPxGridViewExporter1.RightMargin = 10;

        // All rows are exported, not just the visible page, on landscape A3 with 10 unit side
        // margins and columns capped at 400 wide.
        ASPxGridViewExporter1.ExportedRowType = GridViewExportedRowType.All;

        ASPxGridViewExporter1.MaxColumnWidth = 400;
        string FileName = String.Format("ListofLeaveApplications - {0:d}", DateTime.Now);
        FileName = FileName.Replace("/", "-").Replace(" ", "");
        ASPxGridViewExporter1.FileName = FileName;
        ASPxGridViewExporter1.PaperKind = System.Drawing.Printing.PaperKind.A3;

        switch (lnk.CommandName)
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
            default:
                break;
        }
    }

    /// <summary>
    /// Hides columns 10 and 11 for this response only; the next request sets visibility again from
    /// Page_Load.
    /// </summary>
    private void DisableControls()
    {
        grv_LeaveApplication.Columns[10].Visible = false;
        grv_LeaveApplication.Columns[11].Visible = false;
    }
    /// <summary>
    /// Rebinds on each timer tick, so a change in the employee's group or special rights is picked
    /// up without reloading the page.
    /// </summary>
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        BindLeaveApplication();
    }


    /// <summary>
    /// The image button's CommandArgument carries the leave application id whose attachment is
    /// downloaded.
    /// </summary>
    protected void btnDownload_Click(object sender, EventArgs e)
    {
        ImageButton btndelete = sender as ImageButton;
        int LeaveApplication_ID = Convert.ToInt32(btndelete.CommandArgument);

        Download_MedicalCertificate(LeaveApplication_ID);

    }

    /// <summary>
    /// Looks up the stored file path but keeps only the file name, mapping it into the fixed
    /// LeaveApplicationUploadFiles folder, so any directory part in the stored path has no effect.
    /// An existing file is streamed as a binary attachment and the response is ended. A missing
    /// file shows an alert, and no database row returns false with no message.
    /// </summary>
    private Boolean Download_MedicalCertificate(int LeaveApplication_ID)
    {
        string command = "SelectMedicalCertificate";
        bool result = false;
        int ID = LeaveApplication_ID;
        DataSet dsfileupload = objLeaveApplicationEventData.EditLeaveApplication_FileUpload(ID, command);

        if (dsfileupload.Tables[0].Rows.Count > 0)
        {
            string savePath = "~/Transactions/LeaveApplicationUploadFiles/";
            string fullpath = dsfileupload.Tables[0].Rows[0]["FilePath"].ToString();
            string filename = Path.GetFileName(fullpath);

            savePath += filename;
            savePath = Server.MapPath(savePath);
            FileInfo file = new FileInfo(savePath);
            if (file.Exists)
            {

                Response.Clear();
                // Content-Length is taken from the file on disk before TransmitFile writes it, so
                // the browser knows the full size in advance.
                Response.AddHeader("Content-Disposition", "attachment; filename=" + file.Name);
                Response.AddHeader("Content-Length", file.Length.ToString());
                Response.ContentType = "application/octet-stream";
                Response.Flush();
                Response.TransmitFile(file.FullName);
                Response.End();
                result = true;
            }
            else
            {
                ClientScript.RegisterStartupScript(GetType(), "alert", "alert('" + rm.GetString("Alert_MedicalCertificateNotAvailable", ci) + "');", true);
                result = false;
            }
        }
        return result;

    }

    /// <summary>
    /// Uses the same lookup and the same fixed folder as Download_MedicalCertificate and deletes
    /// the file if it exists. It returns true only when a file was actually deleted, and false when
    /// there is no row or no file.
    /// </summary>
    private Boolean RemoveUploadedFiles(int LeaveApplication_ID)
    {
        string command = "SelectMedicalCertificate";
        bool result = false;
        int ID = LeaveApplication_ID;
        DataSet dsfileupload = objLeaveApplicationEventData.EditLeaveApplication_FileUpload(ID, command);

        if (dsfileupload.Tables[0].Rows.Count > 0)
        {
            string savePath = "~/Transactions/LeaveApplicationUploadFiles/";
            string fullpath = dsfileupload.Tables[0].Rows[0]["FilePath"].ToString();
            string filename = Path.GetFileName(fullpath);

            savePath += filename;
            savePath = Server.MapPath(savePath);
            FileInfo file = new FileInfo(savePath);
            if (file.Exists)
            {
                System.IO.File.Delete(savePath);
                result = true;
            }
            else
            {
                result = false;
            }
        }
        else
        {
            result = false;
        }
        return result;

    }
}
