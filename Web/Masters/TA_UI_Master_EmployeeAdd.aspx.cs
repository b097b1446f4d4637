/*
 * Serves the page that creates a new employee record. On first load it localizes the labels, binds
 * the lookup lists and clears the selection keys that session kept from an earlier visit. On every
 * postback it restores those selections from session and rebuilds the leave-type balance table.
 * The save handler validates the entered values and checks the employee code for duplicates and
 * the licensed employee count. It then inserts the employee and adds entrance, family, leave
 * policy, year-closure and leave-type rows keyed on the new id, and pushes the swipe card number
 * to the terminal data sources. Separate handlers store and delete up to five uploaded documents
 * inside one upload folder.
 */
using System;
    using System.Data;
using System.Configuration;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Text.RegularExpressions;

public partial class Masters_TA_UI_Master_EmployeeAdd : Base.BasePage
{
    #region Variables

    /// <summary>
    /// Used for almost every lookup and insert on this page. The save path calls it in a fixed
    /// order: the employee row first, then the rows that refer to the id it reads back.
    /// </summary>
    EmployeeEventData objEmployee = new EmployeeEventData();
    AttandanceCodeEventData objAttCode = new AttandanceCodeEventData();
    cls_Common objcommon = new cls_Common();
    LeaveEventData objLeave = new LeaveEventData();
    cls_Master_Transportation objRoute = new cls_Master_Transportation();
    PayrollConfigurationEventData objPayrollData = new PayrollConfigurationEventData();
    YearSettingsEventData objYearsetting = new YearSettingsEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Holds the rights rows returned by UserRights. An empty first table sends the user away
    /// before the rest of the page is prepared.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Set at the start of every Page_Load. Every alert and label text on the page is read through
    /// rm and ci, so no method that uses them may run before Page_Load has assigned them.
    /// </summary>
    System.Resources.ResourceManager rm;
    System.Globalization.CultureInfo ci;
    string strGender = string.Empty;
    int payrollConfig;
    /// <summary>
    /// Id of the active year setting, read in every Page_Load. LoadLeaveType and
    /// InsertLeaveTypeDetails use it, and it stays 0 when no active year row exists.
    /// </summary>
    int intYearSettingsId;
    /// <summary>
    /// Organization level chosen for the new employee. Page_Load copies it from
    /// Session["parentLevelId"] on postback, btn_Save_Click reads it from session again, and
    /// LeavePolicyData passes it to every year-closure insert.
    /// </summary>
    int intLevelID;
    /// <summary>
    /// Balance table built by LoadLeaveType. Each request starts with a new empty instance, so its
    /// rows exist only after LoadLeaveType has run in that request. GetMaxDays,
    /// GetMaxDaysWithoutLeavePolicy, ValidLeaveTypes and InsertLeaveTypeDetails all find their text
    /// boxes through it.
    /// </summary>
    System.Web.UI.WebControls.Table tbLeaveType = new System.Web.UI.WebControls.Table();
    /// <summary>
    /// Leave limits for the chosen policies, taken from Session["Emp_Policy"] on postback and empty
    /// on first load. LeavePolicyData reads its PolicyId, LeaveTypeId, MaxDays, MaxDays_month and
    /// EmployeeID columns to write the detail and year-closure rows.
    /// </summary>
    DataTable dt_EmpPolicy = new DataTable();
    /// <summary>
    /// Integer form of Session["EmpAutoID"], read in Page_Load. It is passed as the last argument
    /// of the employee, family and leave policy inserts. A missing session value converts to 0
    /// instead of failing.
    /// </summary>
    int EmployeeID;
    /// <summary>
    /// These ids for the reporting person, leave-sanctioning person, country, state, native place
    /// and designation stay 0 unless the matching session key is set. Page_Load fills them on
    /// postback, before btn_Save_Click passes them to the employee insert.
    /// </summary>
    int intLeaveSancAuthority;
    int intReporting;
    int intCountry;
    int intState;
    int intNativeplace;
    int intDesignation;
    byte[] inputBytes;
    byte[] hashBytes;
    /// <summary>
    /// Photo bytes taken from fup_Photo in btn_Save_Click. The field stays null when no file was
    /// posted, and that null is passed to the insert.
    /// </summary>
    byte[] image;
    /// <summary>
    /// Reused buffer for the startup scripts in Page_Load. Each block either resets it or appends
    /// to it before registering.
    /// </summary>
    string strScript = string.Empty;
    /// <summary>
    /// Empty until btn_Save_Click copies Session["MDateFormat"] into it. SpouseData, ChildrenData
    /// and LeavePolicyData convert dates with it, so they must only be called after that
    /// assignment.
    /// </summary>
    string gstrDateFormat = "";
    /// <summary>
    /// Reset to true in Page_Load. btn_Save_Click clears it on each validation failure and inserts
    /// only while it stays true.
    /// </summary>
    bool blnNoError = true;

    /// <summary>
    /// Full server paths of the files saved by the five custom upload handlers. Like every field
    /// here they last for one request only. The path is also copied into hdnpdfViewer1 to 5 and
    /// into session, and btn_Save_Click reads the hidden fields, not these fields.
    /// </summary>
    string finalCustomefile1 = string.Empty;
    string finalCustomefile2 = string.Empty;
    string finalCustomefile3 = string.Empty;
    string finalCustomefile4 = string.Empty;
    string finalCustomefile5 = string.Empty;


    #endregion Variables
    
    #region global assax calling to Profile
    // the application code will be able
    // to access it via the example:
    // global_asax.Profile.PropertyName
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            // The cast throws InvalidCastException when the context profile is of another type
            // than DefaultProfile.
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }

    // the application code will be able
    // to access it via the example:
    // ((global_asax)ApplicationInstance).PropertyName
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            // Gives typed access to the running application object in the same way; the cast fails
            // if that object is of another type.
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }
    #endregion global assax calling to Profile

    #region Page_Load
    /// <summary>
    /// Page_Load
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page load runs first, before the language and session checks below.
        base.Page_Load(sender, e);

        GC.Collect();
        string strLG = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session's active language string serves as the resource base name inside the
        // App_GlobalResources assembly. Every rm.GetString call on this page depends on that name
        // resolving.
        rm = new System.Resources.ResourceManager(strLG, System.Reflection.Assembly.Load("App_GlobalResources"));
        // The current thread culture picks which localized variant of each string is returned.
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        //To check whether New Session was Created or Not
        if (Session.IsNewSession)
        {
            // A fresh session gets an alert when the page starts. Page.RegisterStartupScript does
            // not add a second script with the same key in one request.
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("Alert_NewSessionCreated", ci) + "');";
            strScript += "</script>";
            Page.RegisterStartupScript("AlertShiftAllocationEmployeeAdd", strScript);
        }
        try
        {
            // Convert.ToInt32 turns a missing session value into 0, so only a value that is not a
            // number reaches the catch. The redirect there ends the response.
            EmployeeID = Convert.ToInt32(Session["EmpAutoID"]);
        }
        catch (Exception ex)
        {
            Response.Redirect("../Index.aspx");
            Response.Write(ex.ToString());
        }
        #region "Checking User Rights"
        // Runs before any data is loaded, so a user group without the add right is redirected
        // before the rest of the page is built.
        UserRights();
        #endregion
        // The user name box always mirrors the employee ID box. On postback this copies the posted
        // employee ID, so the saved user name equals the saved employee code.
        txt_UserName.Text = txt_EmpID.Text;
        blnNoError = true;
        // The active year supplies both the date range sent to the client and intYearSettingsId.
        // When there is no active row, or no table at all, the page only registers an alert that
        // sends the browser to the year settings page, and intYearSettingsId stays 0.
        DataSet dsYearSettings = objYearsetting.GetActiveYearSettings();
        string FromYearDate = string.Empty;
        string ToYearDate = string.Empty;
        if (dsYearSettings.Tables.Count > 0)
        {
            if (dsYearSettings.Tables[0].Rows.Count > 0)
            {
                FromYearDate = Convert.ToString(dsYearSettings.Tables[0].Rows[0]["FromDate"]);
                ToYearDate = Convert.ToString(dsYearSettings.Tables[0].Rows[0]["ToDate"]);
                DateTime minDate = Convert.ToDateTime(FromYearDate);
                DateTime maxDate = Convert.ToDateTime(ToYearDate);
                // The range goes to the client as two short dates joined by '*', start date first,
                // in the current culture's short date format.
                hdf_PolVal.Value = minDate.ToShortDateString() + "*" + maxDate.ToShortDateString();

                intYearSettingsId = Convert.ToInt32(dsYearSettings.Tables[0].Rows[0]["YearSettings_Id"]);
            }
            else
            {
                strScript = "";
                strScript += "<script language='javascript'>";
                strScript += "alert('" + rm.GetString("Alert_DefineYearSettinginOrganizationSettings", ci) + "');location.replace('../Organization Settings/Organization_YearSetting.aspx')";
                strScript += "</script>";
                Page.RegisterStartupScript("AlertYearSetting", strScript);
            }
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("Alert_DefineYearSettinginOrganizationSettings", ci) + "');location.replace('../Organization Settings/Organization_YearSetting.aspx')";
            strScript += "</script>";
            Page.RegisterStartupScript("AlertYearSetting", strScript);
        }
        // First load only: localize the labels, register the client message texts, bind the lists
        // and clear the selections that session kept from an earlier visit.
        if (!Page.IsPostBack)
        {
            
            // LoadStrings runs before the lists are bound. The Items[0] entries it renames must
            // therefore already exist in those lists at this point.
            LoadStrings(ci);
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "ChMaxLength500Fun('" + rm.GetString("Alert_Maximumlengthis500", ci) + "');";
            // The alert texts reach SetAlertMessages as positional arguments. Their order here
            // decides which text each client check shows, so removing or reordering one shifts all
            // the later messages.
            strScript += "SetAlertMessages('" + rm.GetString("Alert_Entervalid") + "','" + rm.GetString("Alert_number") + "','" + rm.GetString("Alert_Enterchildrendetails") + "','" + rm.GetString("Alert_Enterspousedetails") + "','" + rm.GetString("Alert_SelectorganizationlevelsEmployeeMaster") + "','" + rm.GetString("Alert_EnterEmployeeFirstName") + "'," +
                          "'" + rm.GetString("Alert_EnterEmployeeLastName") + "','" + rm.GetString("Alert_SelectDOB") + "','" + rm.GetString("Alert_InvalidDOB") + "','" + rm.GetString("Alert_InvalidDOBRecord") + "','" + rm.GetString("Alert_EnterContactAddress") + "','" + rm.GetString("Alert_EnterValidEmailId") + "'," +
                          "'" + rm.GetString("Alert_EnterEmployeeID") + "','" + rm.GetString("Alert_EmployeeIdshouldnotexceed15digits") + "','" + rm.GetString("Alert_SelectDOJs") + "','" + rm.GetString("Alert_InvalidDOJ") + "','" + rm.GetString("Alert_SelectDesignation") + "','" + rm.GetString("Alert_EnterPassword") + "'," +
                          "'" + rm.GetString("Alert_Passwordshouldbeatleast5character") + "','" + rm.GetString("Req_confirmpassword") + "','" + rm.GetString("ALert_PasswordAndConfirmNotMatch") + "','" + rm.GetString("Alert_EnterCardNo") + "','" + rm.GetString("Alert_SelectEffectiveDateforLevel") + "','" + rm.GetString("Alert_EnterEmployeeBasicSalary") + "'," +
                          "'" + rm.GetString("Alert_BasicSalaryshouldbegreaterthan0") + "','" + rm.GetString("Alert_SelectDesignationEffectiveDate") + "','" + rm.GetString("Alert_SelectBasicSalaryEffectiveDate") + "','" + rm.GetString("Alert_SelectEmployeeCategory") + "','" + rm.GetString("Alert_SelectEmployeeType") + "','" + rm.GetString("Alert_SelectEffectiveDateforCategory") + "'," +
                          "'" + rm.GetString("Alert_SelectEffectiveDateforEmployeeType") + "','" + rm.GetString("Alert_OrgLeveleffdateshouldbeequaltoDOJ") + "','" + rm.GetString("Alert_DesigeffdateshouldbeequaltoDOJ") + "','" + rm.GetString("Alert_BasicsaleffdateshouldbeequaltoDOJ") + "','" + rm.GetString("Alert_EmpCateffdateshouldbeequaltoDOJ") + "','" + rm.GetString("Alert_EmpTypeeffdateshouldbeequaltoDOJ") + "'," +
                          "'" + rm.GetString("Alert_DOJshouldbegreaterthanDOB") + "','" + rm.GetString("Alert_ClickCalculateButtontocalProrata") + "','" + rm.GetString("Alert_InvalidPassportExpiryDate") + "','" + rm.GetString("Alert_InvalidVisaExpiryDate") + "','" + rm.GetString("Alert_InvalidAnniversaryDate") + "','" + rm.GetString("Alert_SelectLeavePolicy") + "'," +
                          "'" + rm.GetString("Alert_SaveEmployeeInformation") + "','" + rm.GetString("Alert_ErrorretrievingdatafromAuthority") + "','" + rm.GetString("Alert_EmployeeIDalreadyexists") + "','" + rm.GetString("Alert_SwipeCardNumberAlreadyExists") + "','" + rm.GetString("InactiveDateshouldbegreaterthanDOJ") + "','" + rm.GetString("Alert_SelectInActiveDateinOfficalTab") + "');";
            strScript += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry") + "','" + rm.GetString("Alert_Invalidmonthentry") + "','" + rm.GetString("Alert_Invaliddateentry") + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY") + "','" + rm.GetString("Alert_Entertime") + "','" + rm.GetString("Alert_Invalidvalueforhours") + "','" + rm.GetString("Alert_Invalidvalueforminites") + "','" + rm.GetString("Alert_Invalidtimeformat1") + "','" + rm.GetString("Alert_PleaseentervalidDateandTime") + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM") + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT") + "','" + rm.GetString("Alert_PleaseentervalidDateandTime") + "','" + rm.GetString("Alert_Invalidvalueforhours") + "','" + rm.GetString("Alert_Invalidvalueforminites") + "');";
            strScript += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strScript += "SetAlert_AjaxChild('" + rm.GetString("Alert_EntertheChildrenintherangeof1to10", ci) + "','" + rm.GetString("Alert_NoDetailsfoundinChild", ci) + "','" + rm.GetString("Alert_Errorinretrivingdetails", ci) + "','" + rm.GetString("Alert_InvalidChildDOB", ci) + "');";
            strScript += "SetAlert_AjaxSpouse('" + rm.GetString("Alert_EntertheSpouseintherangeof1to4", ci) + "','" + rm.GetString("Alert_NoDetailsfoundinspouse", ci) + "','" + rm.GetString("Alert_Errorinretrivingdetailsfromspouse", ci) + "','" + rm.GetString("Alert_InvalidSpouseDOB", ci) + "'," +
                "'" + rm.GetString("Alert_EntertheSpouseintherangeof1to10", ci) + "');";
            strScript += "SetAlert_LeavePolicy('" + rm.GetString("Alert_FillLeavePolicy") + "','" + rm.GetString("Alert_Leavepolicydurationshouldnotbeempty") + "','" + rm.GetString("ALert_SelectDate") + "','" + rm.GetString("Alert_InValidDate") + "','" + rm.GetString("Alert_PolicyStartDateshouldbegreaterthantheDOJ") + "','" + rm.GetString("Alert_PolicyDatealreadyExists") + "','" + rm.GetString("Alert_FillStartDateandEndDate") + "','" + rm.GetString("Alert_NoDetailsfoundinEmpLeave") + "','" + rm.GetString("Alert_Errorinretrivingdetails") + "','" + rm.GetString("Alert_LeavePolicyNoDetailsfoundinEmpLeave") + "','" + rm.GetString("Alert_LeavePolicyErrorinretrivingdetails") + "','" + rm.GetString("Alert_PolicyDateContinutyMissing") + "');";
            strScript += "Alert_LookUp('" + rm.GetString("Alert_Errorretrievingdatafromlookup", ci) + "','" + rm.GetString("Alert_NoDetailsfoundinLeavePolicy", ci) + "','" + rm.GetString("Alert_ErrorinretrivingdetailsfromLeavepolicy", ci) + "');";
            strScript += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strScript);
            
            txtInActive.Enabled = false;
            // Hidden1 carries the session's date format to the client.
            this.Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            Page.RegisterStartupScript("divshow", "<script>div_show();</script>");
            txt_EmpFirstName.Focus();
            fillLookupddl();
            fillCategoryddl();
            fillTypeddl();
            GetUserGroupDetails();
            GetRouteDetails();
            fillLeavePolicyddl();
            // GetUserGroupDetails, GetPFESIPolicy and fillConveyanceAllowvance cache their DataSet
            // in ViewState. All of the fill calls run only on first load.
            fillConveyanceAllowvance();
            fillTaxPolicy();
            // The children and spouse count boxes accept digits only, through the client
            // number_only handler.
            txt_ChildrenNo.Attributes.Add("onkeypress", "javascript:return number_only(event,this);");
            txt_SpouseNo.Attributes.Add("onkeypress", "javascript:return number_only(event,this);");
            hdf_controlID.Value = "0";
            fillDesignation();

            // This call, like fillConveyanceAllowvance above, runs before the session level keys
            // are cleared below. It therefore filters by whatever Session["parentLevelId"] still
            // holds, or by 0 when the key is absent.
            GetPFESIPolicy();
            // A result of 0 from the license check hides both the entrance label and the entrance
            // list. fillEntrance still binds the list.
            payrollConfig = objcommon.CheckPageExistsInLicense(185);
            if (payrollConfig == 0)
            {
                divlblEntrance.Style.Add("display", "none");
                divddlEntrance.Style.Add("display", "none");
            }

            fillEntrance();
            // Binds ddlReligion. It must run before the default religion selection below, so that
            // the value "1" can match a bound item.
            BindingEmployeeCategoryandType();

            //To Remove Values in Session while new page is post back..
            Session["country"] = null;
            // These keys carry the location, level, designation, reporting and sanctioning choices
            // across postbacks. Clearing them here keeps a previous visit's choices from being
            // restored on this page's postbacks.
            Session["state"] = null;
            Session["city"] = null;

            Session["parentLevelId"] = null;

            Session["Designation"] = null;
            Session["Reporting"] = null;
            Session["LeaveSanc"] = null;
            Session["EmployeeData"] = null; //AutoGeneration

            objcommon.menu("EmployeeMaster", "18");
            //added for Christians can go for holiday or not
            ddlReligion.SelectedValue = "1";
        }

        
        
        Page.RegisterStartupScript("pageload", "<script>var checkPageLoad=1;</script>");
        if (Page.IsPostBack)
        {
            try
            {
                // On postback, each selection is read back only when its session key is set. The
                // keys are cleared on first load, on cancel and after a successful save.
                Page.RegisterStartupScript("divshow", "<script>div_show_Post();</script>");
                if (Session["country"] != null)
                {
                    intCountry = Convert.ToInt32(Session["country"]);
                }
                if (Session["state"] != null)
                {
                    intState = Convert.ToInt32(Session["state"]);
                }
                if (Session["city"] != null)
                {
                    intNativeplace = Convert.ToInt32(Session["city"]);
                }
                if (Session["parentLevelId"] != null)
                {
                    // The level id is trimmed before conversion. The designation, reporting and
                    // sanctioning values are restored only when a level is set.
                    intLevelID = Convert.ToInt32(Convert.ToString(Session["parentLevelId"]).Trim());


                    if (Session["Designation"] != null)
                    {
                        intDesignation = Convert.ToInt32(Convert.ToString(Session["Designation"]).Trim());
                        // The designation is selected and the reporting lists refilled for it
                        // before the reporting and sanctioning selections below. A SelectedValue
                        // can only match an item that is already bound.
                        ddl_Designation.SelectedValue = Convert.ToString(Session["Designation"]);
                        fillReportingddl(intDesignation);
                        // A session value equal to "-Select-" or empty leaves the id at 0 and the
                        // list selection untouched.
                        if (Convert.ToString(Session["Reporting"]) != null && Convert.ToString(Session["Reporting"]) != "-Select-" && Convert.ToString(Session["Reporting"]) != string.Empty)
                        {
                            intReporting = Convert.ToInt32(Convert.ToString(Session["Reporting"]).Trim());
                            ddl_ReportingTo.SelectedValue = Convert.ToString(intReporting);


                        }
                        if (Convert.ToString(Session["LeaveSanc"]) != null && Convert.ToString(Session["LeaveSanc"]) != "-Select-" && Convert.ToString(Session["LeaveSanc"]) != string.Empty)
                        {
                            intLeaveSancAuthority = Convert.ToInt32(Convert.ToString(Session["LeaveSanc"]).Trim());
                            ddl_LeaveSancAuthority.SelectedValue = Convert.ToString(intLeaveSancAuthority);
                        }
                    }
                }
                if (Session["Emp_Policy"] != null)
                {
                    // LeavePolicyData later walks these leave limits. Without this session value
                    // dt_EmpPolicy stays empty, and the year closure falls back to the typed
                    // balances.
                    dt_EmpPolicy = (DataTable)Session["Emp_Policy"];

                }
            }
            catch (Exception ex)
            {
                // Any conversion failure while restoring the selections is shown as an alert, with
                // the full exception text, instead of stopping the page.
                Message(ex.ToString());
            }
        }

        //Get View Status for Designation
        int i = objcommon.CheckPageExistsInLicense(97);
        // The status row is hidden only when none of the three license pages is present.
        int j = objcommon.CheckPageExistsInLicense(248);
        int k = objcommon.CheckPageExistsInLicense(98);

        if (i == 0 && j == 0 && k == 0)
        {
            trStatus.Style.Add("display", "none");
        }
        if(Session["Demo"] != null)
        {
            // Page_Load runs before the postback event handlers. On Express these three boxes are
            // therefore always unchecked and disabled by the time btn_Save_Click reads them,
            // whatever the user posted.
            if (Convert.ToString(Session["Demo"]) == "Express")
            {
                chk_CompOffAndOT.Enabled = false;

                chk_CompOffAndOT.Checked = false;
                chk_OTEligible.Enabled = false;

                chk_OTEligible.Checked = false;
                chk_CompOffEligible.Enabled = false;

                chk_CompOffEligible.Checked = false;
            }
        }
        // The leave-type table holds text boxes created in code, so it is rebuilt on every
        // request, first load and postback alike, to read back the posted balances. It is built
        // only when the Demo value is set and is neither Express nor Standard; otherwise the
        // balance methods find no rows.
        if(Session["Demo"] != null)
        {
            if (Convert.ToString(Session["Demo"]) != "Express")
            {
                if (Convert.ToString(Session["Demo"]) != "Standard")
                {
                    LoadLeaveType();
                }
            }
        }
        
        // The penalty section starts hidden on every request and is shown again only for package
        // 157.
        divPenalty.Style.Add("display", "none");

        int pkgid = Convert.ToInt32(Session["packageID"]);
        // packageID is compared as a string first. A missing session value converts to an empty
        // string, so all three branches are skipped.
        if (Convert.ToString(Session["packageID"]) != "")
        {
            if (Convert.ToString(Session["packageID"]) == "157")
            {
                divPenalty.Style.Add("display", "");
            }
            else if (Convert.ToInt32(Session["packageID"]) == 169 || Convert.ToInt32(Session["packageID"]) == 168)
            {
                //RemoteConfiguration
                divMobileSMS.Style.Add("display", "none");
            }
            else if (Convert.ToInt32(Session["packageID"]) < 159 && Convert.ToInt32(Session["packageID"]) != 169 && Convert.ToInt32(Session["packageID"]) == 168)
            {
                //Standard and Express
                divMobileSMS.Style.Add("display", "none");
            }
        }
        HdnEmployeeMaster.Value = "EmployeeMaster";
    }
    private void fillEntrance()
    {
        // Binds the entrance readers, with Entrance_Name as the text and Terminal_ReaderID as the
        // value. It then always inserts "-Select-" with value "0" at the top, even when nothing
        // was bound, and btn_Save_Click skips the entrance insert while that item is selected.
        DataSet ds = new DataSet();


        ds = objEmployee.LoadInEntrance();
        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {

            ddl_EntranceName.DataSource = ds;
            ddl_EntranceName.DataTextField = "Entrance_Name";
            ddl_EntranceName.DataValueField = "Terminal_ReaderID";
            ddl_EntranceName.DataBind();
        }
        ddl_EntranceName.Items.Insert(0, new ListItem("-Select-", "0"));
        ds.Dispose();
    }
    #endregion

    #region public int GetMaxDays(int LeaveTypeId)
    public decimal GetMaxDays(int LeaveTypeId)
    {
        // Returns the days carried into year closure for one leave type: the prior-year balance
        // minus the leave already taken, plus the MaxDays of every Emp_Policy row for that type. A
        // balance of 5 with 2 taken and one policy row of 12 gives 15. It returns -1 when the id
        // is not positive, the table was not built, or no stored row matches, and LeavePolicyData
        // treats any result of -1 or below as no typed balance.
        decimal dMaxDays = -1;
        decimal dMaxDays1 = -1;

        if (LeaveTypeId > 0 && this.ViewState["LeaveTypes"] != null && tbLeaveType.Rows.Count > 0)
        {
            DataTable dtResult = new DataTable();
            dtResult = (DataTable)this.ViewState["LeaveTypes"];
            TextBox txt = new TextBox();
            TextBox txtNoOffLeaveAvailed = new TextBox();
            if (dtResult.Rows.Count > 0)
            {
                int j = dtResult.Rows.Count;
                decimal dPriorbal = 0;
                decimal dNoofleaveavailed = 0;
                int jRowCount = 1;
                // Select keeps only the stored rows for this leave type. When several rows match,
                // each pass overwrites dMaxDays1, so the last row decides the result.
                foreach (DataRow dr in dtResult.Select("Emp_LeaveType_Id='" + LeaveTypeId + "'"))
                {

                    dPriorbal = 0;
                    dNoofleaveavailed = 0;
                    txt = new TextBox();
                    txtNoOffLeaveAvailed = new TextBox();
                    // The text boxes are found by an id built from the leave type id, the same way
                    // LoadLeaveType names them. Index 1 is the first row after the header row.
                    txt = (TextBox)tbLeaveType.Rows[jRowCount].FindControl("txtPreviousYearBalance" + Convert.ToInt32(dr["Emp_LeaveType_Id"]));
                    txtNoOffLeaveAvailed = (TextBox)tbLeaveType.Rows[jRowCount].FindControl("txtNoOffLeaveAvailed" + Convert.ToInt32(dr["Emp_LeaveType_Id"]));
                    // An empty or missing box counts as 0. A non-empty balance also sets
                    // Session["PreviousYearCount"] to "1".
                    if (txt != null && txt.Text.Trim() != string.Empty)
                    {
                        dPriorbal = Convert.ToDecimal(txt.Text.Trim());
                        Session["PreviousYearCount"] = "1";//add validation for previous year balance
                    }
                    if (txtNoOffLeaveAvailed != null && txtNoOffLeaveAvailed.Text.Trim() != string.Empty)
                    {
                        dNoofleaveavailed = Convert.ToDecimal(txtNoOffLeaveAvailed.Text.Trim());
                    }

                    // Balance minus taken can go below zero: 1 and 3 give -2, which the caller
                    // then treats like -1.
                    dMaxDays1 = Convert.ToDecimal(dPriorbal - dNoofleaveavailed);

                    // Policy days are added only when Session["Emp_Policy"] exists and the row's
                    // MaxDays is not empty. Several policy rows for the same type are summed.
                    if (Session["Emp_Policy"] != null)
                    {
                        DataTable dtEmpPolicy = (DataTable)Session["Emp_Policy"];
                        foreach (DataRow drEmp in dtEmpPolicy.Select("LeaveTypeId=" + Convert.ToInt32(dr["Emp_LeaveType_Id"])))
                        {
                            if (Convert.ToString(drEmp["MaxDays"]) != string.Empty)
                            {
                                dMaxDays1 += Convert.ToDecimal(drEmp["MaxDays"]);
                            }
                        }

                    }
                }
            }
        }
        dMaxDays = dMaxDays1;
        return dMaxDays;
    }
    #endregion

    #region public DataTable GetMaxDaysWithoutLeavePolicy()
    public DataTable GetMaxDaysWithoutLeavePolicy()
    {
        // Builds one row per stored leave type holding the typed prior-year balance minus the
        // leave taken, with no policy days added; a balance of 6 with 1 taken gives 5. The columns
        // are untyped, so callers convert LeaveTypeId and MaxVal back with Convert. The table
        // stays empty when the leave-type table was not built in this request.
        decimal dMaxDays = 0;

        DataTable dtMaxDays = new DataTable();
        dtMaxDays.Columns.Add("LeaveTypeId");
        dtMaxDays.Columns.Add("MaxVal");
        if (this.ViewState["LeaveTypes"] != null && tbLeaveType.Rows.Count > 0)
        {
            DataTable dtResult = new DataTable();
            dtResult = (DataTable)this.ViewState["LeaveTypes"];
            TextBox txt = new TextBox();
            TextBox txtNoOffLeaveAvailed = new TextBox();
            if (dtResult.Rows.Count > 0)
            {
                int j = dtResult.Rows.Count;
                decimal dPriorbal = 0;
                decimal dNoofleaveavailed = 0;
                int jRowCount = 1;
                foreach (DataRow dr in dtResult.Rows)
                {
                    dPriorbal = 0;
                    dNoofleaveavailed = 0;
                    txt = new TextBox();
                    txtNoOffLeaveAvailed = new TextBox();
                    // Uses the same id-based lookup as GetMaxDays; an empty or missing box counts
                    // as 0.
                    txt = (TextBox)tbLeaveType.Rows[jRowCount].FindControl("txtPreviousYearBalance" + Convert.ToInt32(dr["Emp_LeaveType_Id"]));
                    txtNoOffLeaveAvailed = (TextBox)tbLeaveType.Rows[jRowCount].FindControl("txtNoOffLeaveAvailed" + Convert.ToInt32(dr["Emp_LeaveType_Id"]));
                    if (txt != null && txt.Text.Trim() != string.Empty)
                    {
                        dPriorbal = Convert.ToDecimal(txt.Text.Trim());
                    }
                    if (txtNoOffLeaveAvailed != null && txtNoOffLeaveAvailed.Text.Trim() != string.Empty)
                    {
                        dNoofleaveavailed = Convert.ToDecimal(txtNoOffLeaveAvailed.Text.Trim());
                    }

                    dMaxDays = Convert.ToDecimal(dPriorbal - dNoofleaveavailed);

                    DataRow drNew = dtMaxDays.NewRow();
                    drNew["LeaveTypeId"] = Convert.ToInt32(dr["Emp_LeaveType_Id"]);
                    drNew["MaxVal"] = dMaxDays;
                    dtMaxDays.Rows.Add(drNew);
                }
            }
        }
        return dtMaxDays;
    }
    #endregion

    #region public bool ValidLeaveTypes() 
    public bool ValidLeaveTypes()
    {
        // Reset first so the flag reflects only this validation run. btn_Save_Click reads it right
        // after this method returns. The method fails when, for any leave type, the leave taken
        // exceeds the balance plus that type's policy days: a balance of 4 with policy days of 10
        // and 15 taken fails, since 15 > 14. It returns true when no table was built.
        Session["PreviousYearCount"] = "0";//add validation for previous year balance
        bool bValid = true;
        if (this.ViewState["LeaveTypes"] != null && tbLeaveType.Rows.Count > 0)
        {
            DataTable dtResult = new DataTable();
            dtResult = (DataTable)this.ViewState["LeaveTypes"];
            TextBox txt = new TextBox();
            TextBox txtNoOffLeaveAvailed = new TextBox();
            if (dtResult.Rows.Count > 0)
            {
                int j = dtResult.Rows.Count;
                decimal dPriorbal = 0;
                decimal dNoofleaveavailed = 0;
                int jRowCount = 1;
                foreach (DataRow dr in dtResult.Rows)
                {
                    dPriorbal = 0;
                    dNoofleaveavailed = 0;
                    txt = new TextBox();
                    txtNoOffLeaveAvailed = new TextBox();
                    txt = (TextBox)tbLeaveType.Rows[jRowCount].FindControl("txtPreviousYearBalance" + Convert.ToInt32(dr["Emp_LeaveType_Id"]));
                    txtNoOffLeaveAvailed = (TextBox)tbLeaveType.Rows[jRowCount].FindControl("txtNoOffLeaveAvailed" + Convert.ToInt32(dr["Emp_LeaveType_Id"]));
                    // A balance counts only when it is above zero, so a typed 0 leaves the flag
                    // unset. The text is converted before the trimmed check, so text that is not a
                    // number throws here.
                    if (txt != null && txt.Text.Trim() != string.Empty && Convert.ToDecimal(txt.Text)>0)
                    {
                        dPriorbal = Convert.ToDecimal(txt.Text.Trim());
                        Session["PreviousYearCount"] = "1";//add validation for previous year balance
                    }
                    if (txtNoOffLeaveAvailed != null && txtNoOffLeaveAvailed.Text.Trim() != string.Empty)
                    {
                        dNoofleaveavailed = Convert.ToDecimal(txtNoOffLeaveAvailed.Text.Trim());
                    }
                    decimal dval = Convert.ToDecimal(dPriorbal);

                    // When the hidden policy field is empty or holds "undefined", policy days are
                    // not counted, and the balance alone is compared with the leave taken.
                    string policyDate = hdf_Policy.Value;
                    if (Session["Emp_Policy"] != null && policyDate != "" && policyDate != "undefined" )
                    {
                        DataTable dtEmpPolicy = (DataTable)Session["Emp_Policy"];
                        foreach (DataRow drEmp in dtEmpPolicy.Select("LeaveTypeId=" + Convert.ToInt32(dr["Emp_LeaveType_Id"])))
                        {
                            if (Convert.ToString(drEmp["MaxDays"]) != string.Empty)
                            {
                                dval += Convert.ToDecimal(drEmp["MaxDays"]);
                            }
                        }

                    }
                    // The leave taken may equal the balance plus the policy days; only a larger
                    // value fails. The first failing type ends the check.
                    if (dNoofleaveavailed > dval)
                    {
                        return false;
                    }
                }
            }
        }
        return bValid;
    }
    #endregion

    //Validate DOJ against Previous year Balance
    #region public string ValidateDOJPreviousYearBalance(string strDoj) 
    public string ValidateDOJPreviousYearBalance(string strDoj)
    {
        // Returns the localized warning when the joining date is later than one year before the
        // end of the active year, taken from Session["YearSettingToDate"]. It returns an empty
        // string otherwise, or when the date or either session value is missing. If the year ends
        // on day E, any joining date after E minus one year fails, while a joining date exactly on
        // that day passes.
        string strMessage = "";
        string strValidateMsg = rm.GetString("Employee_Master_Alert_DOJGreaterPrevious", ci);
        if (strDoj != "")
        {
            DateTime dtDateOfJoining = Convert.ToDateTime(strDoj);
            if (Session["YearSettingFromDate"] != null && Session["YearSettingToDate"] != null)
            {
                DateTime dtFromDate = DateTime.Parse(Convert.ToString(Session["YearSettingFromDate"]));
                DateTime dtToDate = DateTime.Parse(Convert.ToString(Session["YearSettingToDate"]));
                // AddYears(-1) moves to the same calendar day one year earlier. Convert.ToDateTime
                // and DateTime.Parse both read their strings with the current culture.
                DateTime dtMaxDateOfJoining = dtToDate.AddYears(-1);
                if (dtDateOfJoining > dtMaxDateOfJoining)
                {
                    strMessage = strValidateMsg;

                }
                else
                {
                    strMessage = "";
                }
            }
        }
        return strMessage;
    }
    #endregion

    #region CheckNoOfEmployeeForLicense
    /// <summary>
    /// Check the Number of Employee and no of license
    /// </summary>
    /// <returns></returns>
    private bool CheckNoOfEmployeeForLicense()
    {
        // Returns true when no license file exists, or when DVCheckEmployeeCreation allows another
        // employee for the count read from the license. It returns false after registering an
        // alert in two cases: when the license cannot be decrypted, where the alert also sends the
        // browser to Index.aspx, and when the count is used up.
        DemoVersion objDemo = new DemoVersion();
        bool blnDemo = true;

        // Takes the last .lic file in the order that Directory.GetFiles returns. That order is not
        // guaranteed to be sorted, so with several files present the one read is not fixed.
        string[] licFiles = Directory.GetFiles(Server.MapPath("../LicenseFile"), "*.lic");
        int fileCount = licFiles.Length;
        string fileName = string.Empty;
        if (fileCount > 0)
        {
            string filePath = Convert.ToString(licFiles[fileCount - 1]);
            FileStream objFileStrem = new FileStream(filePath, FileMode.Open);
            StreamReader objStreamReader = new StreamReader(objFileStrem);
            string strPachD = objStreamReader.ReadToEnd();
            objStreamReader.Close();
            objFileStrem.Close();
            string lstrMsg = string.Empty;
            try
            {
                // Any failure to decrypt is reported as incorrect license information and ends the
                // check with false.
                lstrMsg = Encryption.Decrypt(strPachD, "");
            }
            catch
            {
                string Message = "<script language='javascript' type='text/javascript'>";
                Message += "alert('" + rm.GetString("Alert_Licenseinformationarenotcorrect", ci) + "');";
                Message += "location.href='../Index.aspx';";
                Message += " </script>";
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", Message, false);
                return false;
            }
            // The decrypted text is split on '#', and the first part on ','. The fifth value of
            // that part is the employee count. Fewer than five values throws
            // IndexOutOfRangeException, which is not caught here.
            string[] lstsrt = lstrMsg.Split('#');
            string stringPckData = Convert.ToString(lstsrt[0]);
            string[] PackageData = stringPckData.Split(',');
            int EmpCount = Convert.ToInt32(PackageData[4]);
            blnDemo = objDemo.DVCheckEmployeeCreation("License", EmpCount);
            if (blnDemo == true)
            {
                return true;
            }
            else
            {
                string Message = "<script language='javascript' type='text/javascript'>";
                Message += "alert('" + rm.GetString("Alert_LicensenotallowtoAddmoreEmployee", ci) + " ');";
                Message += " </script>";
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", Message, false);
                return false;
            }
        }
        return true;
    }

    #endregion

    #region UpdateBioAdmin
    /// <summary>
    /// Update Employee Master Swipe Card Number to Bio Admin
    /// </summary>
    /// <param name="strSwipecardNo"></param>
    private void updateBioAdmin(string strSwipecardNo)
    {
        // Copies the new swipe card number into every active terminal data source. RDBMS rows are
        // updated directly. MDB rows are updated only when the file named by the connection
        // string's Data Source exists. Rows without a FileType are skipped, and other FileType
        // values do nothing.
        DataTable dt = new DataTable();
        DataSet dsCM = new DataSet();
        string strCM = string.Empty;
        string strTableName = string.Empty;
        string strCardNumber = string.Empty;
        string strFieldName = string.Empty;
        TerminalDatatypeEventData objTerminalDatatype = new TerminalDatatypeEventData();
        dsCM = objTerminalDatatype.Select_TerminalDatatype("AllActive");
        if (dsCM.Tables.Count > 0)
        {
            dt = dsCM.Tables[0].Copy();
        }
        if (dt.Rows.Count > 0)
        {
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["FileType"] != DBNull.Value)
                {
                    // Connection strings are stored encrypted and are decrypted per row. The field
                    // name passed on comes from RDBMS_MDB_Flag for both source types; only the
                    // card-number column differs.
                    strCM = Encryption.Decrypt(Convert.ToString(dr["ConnectionString"]), "");
                    strTableName = Convert.ToString(dr["TableName"]);
                    strFieldName = Convert.ToString(dr["RDBMS_MDB_Flag"]);
                    if (Convert.ToString(dr["FileType"]) == "RDBMS")
                    {
                        strCardNumber = Convert.ToString(dr["RDBMS_CardNo"]);
                        objEmployee.BioAdminUpdate(strCM, strTableName, strFieldName, strCardNumber, strSwipecardNo);
                    }
                    else if (Convert.ToString(dr["FileType"]) == "MDB")
                    {
                        strCardNumber = Convert.ToString(dr["MDB_CardNo"]);
                        // The connection string is split on ';' and each part on '='. The value
                        // whose key equals DATA SOURCE, in any case, is kept. The loop stops
                        // before the last part, which is empty when the string ends with ';':
                        // "Provider=P;Data Source=D;" gives "Provider=P", "Data Source=D" and "",
                        // so D is found. A Data Source written as the final part with no trailing
                        // ';' is not read, and then no update is made.
                        string[] myStrCm = strCM.Split(';');
                        string strC = "Data Source";
                        strC = strC.ToUpper();
                        string MyNewVal = string.Empty;
                        string myDAtaSource = string.Empty;
                        for (int Val = 0; Val < myStrCm.Length - 1; Val++)
                        {
                            string[] myStrExcecute = myStrCm[Val].Split('=');
                            string strMyActualValueInUpperFormat = Convert.ToString(myStrExcecute[0]);
                            strMyActualValueInUpperFormat = strMyActualValueInUpperFormat.ToUpper();
                            if (strC == strMyActualValueInUpperFormat)
                            {
                                myDAtaSource = Convert.ToString(myStrExcecute[1]);
                            }
                        }
                        if (File.Exists(myDAtaSource))
                        {
                            objEmployee.BioAdminUpdate(strCM, strTableName, strFieldName, strCardNumber, strSwipecardNo);
                        }
                        // Cleared so the next MDB row starts without a path from this one.
                        myDAtaSource = string.Empty;
                    }
                }
            }
        }

    }
    #endregion UpdateBioAdmin
    #region btn_Cancel_Click
    /// <summary>
    /// Cancel Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {

        //To Remove Values in Session while cancel page is click
        Session["country"] = null;
        // Cancel clears the same selection keys as first load, including Session["EmployeeData"],
        // so a later visit starts without them. The redirect to the employee list then ends the
        // response.
        Session["state"] = null;
        Session["city"] = null;

        Session["parentLevelId"] = null;

        Session["Designation"] = null;
        Session["Reporting"] = null;
        Session["LeaveSanc"] = null;
        Session["EmployeeData"] = null; //AutoGeneration
        if (dt_EmpPolicy != null)
        {
            dt_EmpPolicy.Dispose();
        }
        Response.Redirect("TA_UI_Master_Employee.aspx");
    }
    #endregion

    #region GetUserGroupDetails
    /// <summary>
    /// Fill the User group to the dropdown list box
    /// </summary>
    private void GetUserGroupDetails()
    {
        // User groups are cached in ViewState after the first query and read from there when
        // present. The list is bound only when the first table has rows, and each item gets a
        // title attribute equal to its text, so long names show on hover.
        DataSet ds = new DataSet();
        if (this.ViewState["vw_ds_Usergroup"] != null)
        {
            ds = (DataSet)this.ViewState["vw_ds_Usergroup"];
        }
        else
        {
            ds = objEmployee.select_Usergroupdetails();
            this.ViewState["vw_ds_Usergroup"] = ds;
        }
        if (ds != null)
        {
            // Tables[0] is indexed without checking the table count, here and in the other fill
            // methods, so a DataSet with no tables throws.
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_UserGroup.DataSource = ds;
                ddl_UserGroup.DataTextField = "groupName";
                ddl_UserGroup.DataValueField = "groupId";
                ddl_UserGroup.DataBind();
            }
            ds.Dispose();
        }
        foreach (ListItem li in ddl_UserGroup.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
    #endregion

    #region PFESI Policy
    private void GetPFESIPolicy()
    {
        // Reads the PFESI policies with tag "S" and the session level id, and caches the result in
        // ViewState under PF_ESI_Policy. PFESI_PolicyName and PFESI_Id fill ddl_PFESI, and
        // btn_Save_Click keeps only the first selected value.
        DataSet ds = new DataSet();
        if (this.ViewState["PF_ESI_Policy"] != null)
        {
            ds = (DataSet)this.ViewState["PF_ESI_Policy"];
        }
        else
        {
            Hashtable htInsertTaxCatagorySetting = new Hashtable();
            htInsertTaxCatagorySetting.Add("@tag", "S");

            htInsertTaxCatagorySetting.Add("@LevelID", Convert.ToInt32(Session["parentLevelId"]));
            ds = objPayrollData.InsertPFESIPolicyDetails(htInsertTaxCatagorySetting);
            this.ViewState["PF_ESI_Policy"] = ds;
        }


        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_PFESI.DataSource = ds;
                ddl_PFESI.DataTextField = "PFESI_PolicyName";
                ddl_PFESI.DataValueField = "PFESI_Id";
                ddl_PFESI.DataBind();
            }
            ds.Dispose();
        }
        foreach (ListItem li1 in ddl_PFESI.Items)
        {
            li1.Attributes.Add("title", li1.Text);
        }

    }
    #endregion
    #region GetRouteDetails
    /// <summary>
    /// Fill the Transportation Route to the dropdown list box
    /// </summary>
    private void GetRouteDetails()
    {
        // An empty route code is passed to get every route. Route_Name is shown and Id is stored;
        // btn_Save_Click converts that id unless the selected value is "-Select-".
        DataSet ds = new DataSet();
        string strRoute_Code = string.Empty;
        ds = objRoute.SelectTransportationRouteDetails(strRoute_Code);
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_BusRouteNo.DataSource = ds;
                ddl_BusRouteNo.DataTextField = "Route_Name";
                ddl_BusRouteNo.DataValueField = "Id";
                ddl_BusRouteNo.DataBind();
            }
            ds.Dispose();
        }
        BindTooltip(ddl_BusRouteNo);

    }
    #endregion
    #region BindTooltip
    /// <summary>
    /// Mouse Over Problem while displaying data(tooltip)
    /// </summary>
    private void BindTooltip(DropDownList ddl)
    {
        // Sets each item's title to its text, so the browser shows the full text on hover. It must
        // run after binding, because items added later get no title.
        foreach (ListItem li in ddl.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
    #endregion
    #region fillLeavePolicyddl
    /// <summary>
    /// Fill the Leave Policy to the dropdown list box
    /// </summary>
    private void fillLeavePolicyddl()
    {
        // Reads all leave policies with an empty filter. Policy_Id is the value that
        // btn_Save_Click checks with ValidateLeavePolicyByFilters unless it is "-Select-".
        DataSet ds = new DataSet();
        ds = objLeave.SelectAllLeavePolicy(string.Empty);

        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_LeavePolicy.DataSource = ds;
                ddl_LeavePolicy.DataTextField = "PolicyName";
                ddl_LeavePolicy.DataValueField = "Policy_Id";
                ddl_LeavePolicy.DataBind();
            }
            ds.Dispose();
        }
        BindTooltip(ddl_LeavePolicy);

    }
    #endregion

    #region fillTaxPolicy
    /// <summary>
    /// fill the Tax Policy to the dropdown list box
    /// </summary>
    private void fillTaxPolicy()
    {
        // Tax policies are read with tag "SL". btn_Save_Click sends TaxPolicy_Id as the selected
        // tax policy, or the selected index when the value is "-Select-" or empty.
        DataSet ds = new DataSet();
        Hashtable htselectTaxpolicy = new Hashtable();
        htselectTaxpolicy.Add("@tag", "SL");
        ds = objPayrollData.InsertTaxPolicy(htselectTaxpolicy);

        if (ds != null)


        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_TaxPolicy.DataSource = ds;
                ddl_TaxPolicy.DataValueField = "TaxPolicy_Id";
                ddl_TaxPolicy.DataTextField = "TaxPolicyName";
                ddl_TaxPolicy.DataBind();
            }
            ds.Dispose();
        }
        BindTooltip(ddl_TaxPolicy);
    }
    #endregion

    #region fillLookupddl
    /// <summary>
    /// Fill the Country to the dropdown list box
    /// </summary>
    private void fillLookupddl()
    {
        // Binds countries only, with Title as the text and ID as the value. The country id saved
        // for the employee comes from Session["country"], not from this list's selection.
        DataSet ds = new DataSet();
        ds = objEmployee.SelectCountries();
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_Country.DataSource = ds;
                ddl_Country.DataTextField = "Title";
                ddl_Country.DataValueField = "ID";
                ddl_Country.DataBind();
            }
            ds.Dispose();
        }
        BindTooltip(ddl_Country);

    }
    #endregion
    #region fillCategoryddl
    /// <summary>
    /// Fill the Category to the dropdown list box
    /// </summary>
    private void fillCategoryddl()
    {
        // Binds all categories with an empty name filter, then inserts "Select" with value "0" at
        // index 0. btn_Save_Click rejects index 0, so this item must stay first.
        DataSet ds = new DataSet();
        string strCategoryName = "";
        ds = objEmployee.SelectCategoryDetailsEmployee(strCategoryName);
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ds;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            ds.Dispose();
        }
        ListItem li = new ListItem();
        li.Value = "0";
        li.Text = "Select";
        ddlEmpCatagory.Items.Insert(0, li);
        BindTooltip(ddlEmpCatagory);
    }
    #endregion
    #region fillTypeddl
    /// <summary>
    /// Fill the Type to the dropdown list box
    /// </summary>
    private void fillTypeddl()
    {
        // Works like fillCategoryddl for employee types: TypeName as the text, TypeId as the
        // value, and "Select" with value "0" inserted first, which btn_Save_Click rejects.
        DataSet ds = new DataSet();
        string strTypeName = "";
        ds = objEmployee.SelectTypeDetailsEmployee(strTypeName);
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = ds;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            ds.Dispose();
        }
        ListItem li = new ListItem();
        li.Value = "0";
        li.Text = "Select";
        ddlEmpType.Items.Insert(0, li);
        BindTooltip(ddlEmpType);
    }
    #endregion

    #region SpouseData
    /// <summary>
    /// Validate and Save the Spouse Details Data in the coresponding table
    /// </summary>
    /// <param name="MaxID"></param>
    private void SpouseData(int MaxID)
    {
        // Parses the hidden spouse field as records split by '*', each a name and a date split by
        // ','. "N1,d1*N2,d2" gives two inserts, each with its date converted through
        // gstrDateFormat and the session employee id as the last argument. A record without a ','
        // throws IndexOutOfRangeException. The number of records is not compared with the typed
        // spouse count, and an empty field inserts nothing.
        string strvalue = hid_Spouse.Value;
        char[] deli, deli1;
        string[] strsplit;
        if (strvalue != "")
        {
            deli = new char[] { ',' };
            deli1 = new char[] { '*' };
            strsplit = new string[] { };
            foreach (string splitdata in strvalue.Split(deli1))
            {
                strsplit = splitdata.Split(deli);
                objEmployee.InsertSpouseDetails(MaxID, strsplit[0], objcommon.DateConvertion(gstrDateFormat, strsplit[1]), EmployeeID);
            }

        }
    }
    #endregion

    #region ChildrenData
    /// <summary>
    /// Validate and Save the Children Details Data in the coresponding table
    /// </summary>
    /// <param name="MaxID"></param>
    private void ChildrenData(int MaxID)
    {
        // Uses the same record format and parsing as SpouseData, reading hid_Children and
        // inserting one children row per '*' record.
        string strvalue = hid_Children.Value;
        char[] deli, deli1;
        string[] strsplit;
        if (strvalue != "")
        {
            deli = new char[] { ',' };
            deli1 = new char[] { '*' };
            strsplit = new string[] { };
            foreach (string splitdata in strvalue.Split(deli1))
            {
                strsplit = splitdata.Split(deli);
                objEmployee.InsertChildrenDetails(MaxID, strsplit[0], objcommon.DateConvertion(gstrDateFormat, strsplit[1]), EmployeeID);
            }

        }
    }
    #endregion

    #region fillConveyanceAllowvance
    /// <summary>
    /// Fill the fillConveyanceAllowvance to the list box
    /// </summary>
    private void fillConveyanceAllowvance()
    {
        // Reads the conveyance policies for the session level id with tag "S" and caches them in
        // ViewState under CA_Policy. ConPolicyName and C_Id fill ddl_CA, and btn_Save_Click sends
        // only the first selected value.
        DataSet ds = new DataSet();
        if (this.ViewState["CA_Policy"] != null)
        {
            ds = (DataSet)this.ViewState["CA_Policy"];
        }
        else
        {
            Hashtable htselectLevelBase = new Hashtable();
            htselectLevelBase.Add("@tag", "S");

            htselectLevelBase.Add("@LevelID", Convert.ToInt32(Session["parentLevelId"]));
            ds = objPayrollData.InsertandupdateConveyancePolicyDetails(htselectLevelBase);
            this.ViewState["CA_Policy"] = ds;
        }


        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_CA.DataSource = ds;
                ddl_CA.DataTextField = "ConPolicyName";
                ddl_CA.DataValueField = "C_Id";
                ddl_CA.DataBind();
            }
            ds.Dispose();
        }
        foreach (ListItem li1 in ddl_CA.Items)
        {
            li1.Attributes.Add("title", li1.Text);
        }

    }
    #endregion

    #region LeavePolicyData
    /// <summary>
    /// Validate and Save the Leave Policy Details Data in the coresponding table
    /// </summary>
    /// <param name="MaxID"></param>
    private void LeavePolicyData(int MaxID)
    {
        // The hidden field holds records split by '*', each made of a start date, an end date and
        // a policy id split by ','. For each record the method inserts the policy, reads back the
        // newest employee leave policy id, and writes one detail row and one year-closure row per
        // limit of that policy. Year-closure rows are written only when the Demo session value is
        // set and is not Express.
        string strvalue = hdf_Policy.Value;
        if (strvalue != "" && strvalue !="undefined")
        {
            char[] deli, deli1;
            string[] strsplit;
            deli = new char[] { ',' };
            deli1 = new char[] { '*' };
            strsplit = new string[] { };
            foreach (string splitdata in strvalue.Split(deli1))
            {
                strsplit = splitdata.Split(deli);
                // Dates are converted with gstrDateFormat, so btn_Save_Click must set it before
                // calling. A record with fewer than three parts throws.
                objEmployee.InsertLeavePolicy(MaxID, Convert.ToInt32(strsplit[2]), objcommon.DateConvertion(gstrDateFormat, strsplit[0]), objcommon.DateConvertion(gstrDateFormat, strsplit[1]), EmployeeID);
                // The id read back is the highest employee leave policy id, taken as the row just
                // inserted. Every detail row for this record refers to it.
                int iEmpLeavePolicyID = objEmployee.select_MaxEmpLeavepolicyID();

                //Last closing of Previous Year balance for all LeaveTypes
                if (dt_EmpPolicy.Rows.Count > 0)
                {
                    // Only the limits of this record's policy are used. A policy id with no limit
                    // rows writes nothing more for that record.
                    DataRow[] drEmpPolicy = dt_EmpPolicy.Select("PolicyId=" + Convert.ToInt32(strsplit[2]));
                    for (int i = 0; i < drEmpPolicy.Length; i++)
                    {
                        int pPolicyId = Convert.ToInt32(drEmpPolicy[i]["PolicyId"]);
                        int lLeaveTypeId = Convert.ToInt32(drEmpPolicy[i]["LeaveTypeId"]);
                        decimal dMaxDays = Convert.ToDecimal(drEmpPolicy[i]["MaxDays"]);
                        decimal dMaxDays_month = Convert.ToDecimal(drEmpPolicy[i]["MaxDays_month"]);
                        int intPolicyEmployeeID = Convert.ToInt32(drEmpPolicy[i]["EmployeeID"]);
                        objEmployee.InsertEmpLeavePolicyDetails(MaxID, iEmpLeavePolicyID, pPolicyId, lLeaveTypeId, dMaxDays, intPolicyEmployeeID, dMaxDays_month);
                        if (Session["Demo"] != null)
                        {
                            if (Convert.ToString(Session["Demo"]) != "Express")
                            {
                                // When GetMaxDays returns more than -1, the typed balance plus the
                                // policy days becomes the closing amount in place of the policy
                                // MaxDays. With a balance of 5, 2 taken and policy days of 12, the
                                // closing amount is 15 instead of 12.
                                if (Convert.ToDecimal(GetMaxDays(lLeaveTypeId)) > -1)
                                {
                                    objEmployee.InsertYearclosure(intLevelID, MaxID, lLeaveTypeId, Convert.ToDecimal(GetMaxDays(lLeaveTypeId)), intPolicyEmployeeID);
                                }
                                else
                                {
                                    // With no typed balance, the policy's own MaxDays is the
                                    // closing amount.
                                    objEmployee.InsertYearclosure(intLevelID, MaxID, lLeaveTypeId, dMaxDays, intPolicyEmployeeID);
                                }
                            }
                        }

                    }
                }
                else
                {
                    if (Session["Demo"] != null)
                    {
                        if (Convert.ToString(Session["Demo"]) != "Express")
                        {
                            // Policy records exist but no limits were loaded. Closing amounts then
                            // come from the typed balances alone, one row per stored leave type
                            // for each policy record, with the new employee id also passed as the
                            // last argument.
                            DataTable dtMaxDays = GetMaxDaysWithoutLeavePolicy();
                            if (dtMaxDays.Rows.Count > 0)
                            {
                                for (int i = 0; i < dtMaxDays.Rows.Count; i++)
                                {
                                    int LeaveTypeId = Convert.ToInt32(dtMaxDays.Rows[i]["LeaveTypeId"]);
                                    decimal dMaxVal = Convert.ToDecimal(dtMaxDays.Rows[i]["MaxVal"]);
                                    objEmployee.InsertYearclosure(intLevelID, MaxID, LeaveTypeId, dMaxVal, MaxID);
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            //Last closing of Previous Year balance for all LeaveTypes
            if (Session["Demo"] != null)
            {
                if (Convert.ToString(Session["Demo"]) != "Express")
                {
                    // With no policy record at all, closing amounts are still written from the
                    // typed balances, one per stored leave type, whenever the Demo value allows
                    // it.
                    DataTable dtMaxDays = GetMaxDaysWithoutLeavePolicy();
                    if (dtMaxDays.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtMaxDays.Rows.Count; i++)
                        {
                            int LeaveTypeId = Convert.ToInt32(dtMaxDays.Rows[i]["LeaveTypeId"]);
                            decimal dMaxVal = Convert.ToDecimal(dtMaxDays.Rows[i]["MaxVal"]);
                            objEmployee.InsertYearclosure(intLevelID, MaxID, LeaveTypeId, dMaxVal, MaxID);
                        }
                    }
                }
            }
        }
    }
    #endregion LeavePolicyData
    #region fillDesignation

    /// <summary>
    /// Fill the Designation to the dropdown list box
    /// </summary>
    private void fillDesignation()
    {
        // Binds the designations, with TitleName as the text and TitleId as the value. The saved
        // designation comes from Session["Designation"], not from this list's own selection.
        DataSet ds = new DataSet();
        ds = objEmployee.select_CommonDesignation();
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_Designation.DataSource = ds;
                ddl_Designation.DataTextField = "TitleName";
                ddl_Designation.DataValueField = "TitleId";
                ddl_Designation.DataBind();
            }
            ds.Dispose();
        }
        foreach (ListItem li2 in ddl_Designation.Items)
        {
            li2.Attributes.Add("title", li2.Text);
        }
        BindTooltip(ddl_Designation);
    }
    #endregion

    #region fillReportingddl
    /// <summary>
    /// Fill the Reporting to the dropdown list box  related to the designation
    /// </summary>
    private void fillReportingddl(int designationID)
    {
        // Fills both the reporting and the leave-sanctioning lists with the same employees for the
        // designation. When rows come back, every item but the first is removed from both lists
        // before binding, so the first entry stays and names from an earlier designation are
        // dropped. When no rows come back, both lists keep their old items.
        DataSet ds = new DataSet();
        ds = objEmployee.SelectReportingPerson(designationID);

        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ddl_ReportingTo.Items.Count > 1)
                {
                    // Removal runs from the end down to index 1, so the lower indexes stay valid
                    // while items are removed.
                    for (int i = ddl_ReportingTo.Items.Count - 1; i > 0; i--)
                    {
                        ddl_ReportingTo.Items.Remove(ddl_ReportingTo.Items[i]);
                    }
                }
                if (ddl_LeaveSancAuthority.Items.Count > 1)
                {
                    for (int i = ddl_LeaveSancAuthority.Items.Count - 1; i > 0; i--)
                    {
                        ddl_LeaveSancAuthority.Items.Remove(ddl_LeaveSancAuthority.Items[i]);
                    }
                }

                ddl_ReportingTo.DataSource = ds;
                ddl_ReportingTo.DataTextField = "Employee_FirstName";
                ddl_ReportingTo.DataValueField = "Employee_Id";
                ddl_ReportingTo.DataBind();

                ddl_LeaveSancAuthority.DataSource = ds;
                ddl_LeaveSancAuthority.DataTextField = "Employee_FirstName";
                ddl_LeaveSancAuthority.DataValueField = "Employee_Id";
                ddl_LeaveSancAuthority.DataBind();
            }
            ds.Dispose();

            BindTooltip(ddl_LeaveSancAuthority);
            BindTooltip(ddl_ReportingTo);
        }
    }
    #endregion

    #region LoadStrings
    /// <summary>
    /// Resource file for Multilingual
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        //Multilingual
        lbl_EntranceName.Text = rm.GetString("lbl_Entrance", ci);

        // Package 168 gets a fixed English caption for the hostel worker label. Every other
        // package, and a missing package, uses the resource text. A packageID that is not a number
        // throws here.
        if (Convert.ToString(Session["packageID"]) != "")
        {
            if (Convert.ToInt32(Session["packageID"]) == 168)
            {
                lbl_HostelWorker.Text = "Blocking is required";
            }
            else
            {
                lbl_HostelWorker.Text = rm.GetString("lbl_EmployeeMaster_HostelWorker", ci);
            }
        }
        else
        {
            lbl_HostelWorker.Text = rm.GetString("lbl_EmployeeMaster_HostelWorker", ci);
        }

        lbl_AnniversaryDate.Text = rm.GetString("EmployeeMaster_AnniversaryDate", ci);
        lbl_BasicSalary.Text = rm.GetString("EmployeeMaster_BasicSalary", ci);
        lbl_BloodGroup.Text = rm.GetString("EmployeeMaster_BloodGroup", ci);
        lbl_CardNo.Text = rm.GetString("TerminalDataType_Card_No", ci);
        lbl_City.Text = rm.GetString("Masters_Generic_City", ci);
        lbl_ConfirmPassword.Text = rm.GetString("EmployeeMaster_ConfirmPassword", ci);
        lbl_ContactAddress.Text = rm.GetString("EmployeeMaster_ContactAddress", ci);
        lbl_Country.Text = rm.GetString("Masters_Generic_Country", ci);
        lbl_DateofBirth.Text = rm.GetString("EmployeeMaster_DateOfBirth", ci);
        lbl_DateofBirthAsPerRec.Text = rm.GetString("EmployeeMaster_DateOfBirthAsPerRecord", ci);
        lbl_DateofJoining.Text = rm.GetString("EmployeeMaster_DateOfJoining", ci);
        lbl_Designation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblDesigEffectiveDate.Text = rm.GetString("EmployeeMaster_BasicSal_EffectiveDate", ci);
        lblBasicSalEffectiveDate.Text = rm.GetString("EmployeeMaster_BasicSal_EffectiveDate", ci);
        lbl_District.Text = rm.GetString("EmployeeMaster_District", ci);
        lbl_EmailID.Text = rm.GetString("EmployeeMaster_EmailId", ci);
        lbl_EmployeeFirstName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EmployeeID.Text = rm.GetString("email_EmployeeId", ci);
        lbl_EmployeeStatus.Text = rm.GetString("EmployeeMaster_EmployeeStatus", ci);
        lbl_FathersName.Text = rm.GetString("EmployeeMaster_FathersName", ci);
        lbl_Gender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        #region "Check Get String"
        lbl_LastName.Text = rm.GetString("EmployeeMaster_LastName", ci);
        #endregion
        lbl_LeaveSanctioninguthority.Text = rm.GetString("EmployeeMaster_LeaveSanctioningAuthority", ci);
        lbl_Maritalstatus.Text = rm.GetString("EmployeeMaster_MaritalStatus", ci);
        lbl_MiddleName.Text = rm.GetString("EmployeeMaster_MiddleName", ci);
        lbl_MobileNumber.Text = rm.GetString("EmployeeMaster_MobileNumber", ci);
        lbl_MothersName.Text = rm.GetString("EmployeeMaster_MothersName", ci);
        lbl_Nationality.Text = rm.GetString("EmployeeMaster_Nationality", ci);
        lbl_NoofChildren.Text = rm.GetString("EmployeeMaster_NoOfChildren", ci);
        lbl_NoofSpouse.Text = rm.GetString("EmployeeMaster_NoOfSpouse", ci);
        lbl_PassportexpiryDate.Text = rm.GetString("EmployeeMaster_PassportExpiryDate", ci);
        lbl_PassportNo.Text = rm.GetString("EmployeeMaster_PassportNo", ci);
        lbl_Password.Text = rm.GetString("Caption_Password", ci);
        lbl_PermanentAddress.Text = rm.GetString("EmployeeMaster_PermanentAddress", ci);
        lbl_PersonalMailID.Text = rm.GetString("EmployeeMaster_PersionalMailId", ci);
        lbl_PhoneNumber.Text = rm.GetString("EmployeeMaster_PhoneNumber", ci);
        lbl_Photo.Text = rm.GetString("EmployeeMaster_Photo", ci);
        lbl_PolicyName1.Text = rm.GetString("EmployeeMaster_PolicyName1", ci);
        lbl_PreviousExperience.Text = rm.GetString("EmployeeMaster_PreviousExperience", ci);
        lbl_QualifactionattheTimeofJoining.Text = rm.GetString("EmployeeMaster_QualifactionAtTheTimeOfJoining", ci);
        lbl_QualificationduringEmployment.Text = rm.GetString("EmployeeMaster_QualificationDuringEmployment", ci);
        lbl_Religion.Text = rm.GetString("EmployeeMaster_Religion", ci);
        lbl_ReportingTo.Text = rm.GetString("EmployeeMaster_ReportingTo", ci);
        lbl_State.Text = rm.GetString("Masters_Generic_State", ci);
        lbl_Transportation.Text = rm.GetString("EmployeeMaster_Transportation", ci);
        lbl_UserGroup.Text = rm.GetString("EmployeeMaster_UserGroup", ci);
        lbl_UserName.Text = rm.GetString("EmployeeMaster_UserName_AD", ci);
        lbl_VehicleNumber.Text = rm.GetString("EmployeeMaster_VehicleNumber", ci);
        lbl_VehicleType.Text = rm.GetString("EmployeeMaster_VehicleType", ci);
        lbl_VisaExpiryDate.Text = rm.GetString("EmployeeMaster_VisaExpiryDate", ci);
        lbl_VisaNo.Text = rm.GetString("EmployeeMaster_VisaNo", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        // The confirm-password validator message is localized along with the labels.
        CompareValidator1.ErrorMessage = rm.GetString("Validator_EmployeeMaster_Official_ConfirmPassword", ci);
        lbl_HeaderEmployeeMaster.Text = rm.GetString("Masters_Employee_EmployeeMaster", ci);
        lbl_EmployeeMaster.Text = rm.GetString("Masters_Employee_EmployeeMaster", ci);
        lblEmployeeMaster1.Text = rm.GetString("Masters_Employee_EmployeeMaster", ci);
        lblEmployeeMaster2.Text = rm.GetString("Masters_Employee_EmployeeMaster", ci);
        lbl_IndicateMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        //For CheckBOX
        rbtn_Active.Text = rm.GetString("rbtn_EmployeeMaster_Active", ci);
        rbtn_Female.Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        rbtn_Inactive.Text = rm.GetString("rbtn_EmployeeMaster_InActive", ci);
        rbtn_Male.Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        rbtn_Married.Text = rm.GetString("rbtn_EmployeeMaster_Married", ci);
        rbtn_Single.Text = rm.GetString("rbtn_EmployeeMaster_Single", ci);
        chk_CompOffEligible.Text = rm.GetString("chk_EmployeeMaster_CompensationOffEligible", ci);
        chk_EligibleESI.Text = rm.GetString("chk_EmployeeMaster_EligibleForESI", ci);
        chk_EligiblePF.Text = rm.GetString("chk_EmployeeMaster_EligibleForPF", ci);
        chk_OTEligible.Text = rm.GetString("EmployeeMaster_OTEligible", ci);
        chk_OutdoorEmployee.Text = rm.GetString("EmployeeMaster_OutDoorEmployee", ci);
        chk_ReportsExcl.Text = rm.GetString("chk_EmployeeMaster_ExcludeFromReports", ci);
        rbtn_HostelYes.Text = rm.GetString("ShiftSetting_Yes", ci);
        rbtn_HostelNo.Text = rm.GetString("ShiftSetting_No", ci);
        lblIsFlexibleTimings.Text = rm.GetString("FlexibleTimings", ci);
        rbtnFlexibleTimingsYes.Text = rm.GetString("ShiftSetting_Yes", ci);
        rbtnFlexibleTimingsNo.Text = rm.GetString("ShiftSetting_No", ci);
        //End
        btn_Next.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Next", ci);
        btn_Cancel1.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);

        btn_Next2.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Next", ci);
        btn_Back1.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Cancel2.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);

        btn_Next3.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Next", ci);
        btn_Back3.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);

        ButSave.Text = rm.GetString("btn_Save", ci);

        btn_Back4.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Back5.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Next5.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Next", ci);
        btn_Cancel3.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);
        btn_Cancel5.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);
        btn_AddPolicy.ToolTip = rm.GetString("btn_Add", ci);
        btn_AddPolicy.Text = "&nbsp;&nbsp;"+rm.GetString("btn_Add", ci);
        btn_View.ToolTip = rm.GetString("btn_Calculate", ci);
        btn_View.Text = "&nbsp;&nbsp;"+rm.GetString("btn_Calculate", ci);
        lblEmpCategory.Text = rm.GetString("lblEmpCategory", ci);
        lblEmpType.Text = rm.GetString("lblEmpType", ci);
        lblEmpTypEffDate.Text = rm.GetString("EmployeeMaster_BasicSal_EffectiveDate", ci);
        lblEmpCatEffDate.Text = rm.GetString("EmployeeMaster_BasicSal_EffectiveDate", ci);
        lblEffectiveDateLeve.Text = rm.GetString("Caption_EffectiveDateForLevel", ci);

        btn_Personal_main.Text = rm.GetString("Employee_personal", ci);
        btn_Official_blur.Text = rm.GetString("Employee_official", ci);
        btn_LeavePolicy_blur.Text = rm.GetString("Employee_LeavePolicy", ci);
        btn_Others_blur.Text = rm.GetString("Employee_Others", ci);
        btn_Personal_blur.Text = rm.GetString("Employee_personal", ci);
        btn_Official_main.Text = rm.GetString("Employee_official", ci);
        btn_LeavePolicy_blur1.Text = rm.GetString("Employee_LeavePolicy", ci);
        btn_Others_blur1.Text = rm.GetString("Employee_Others", ci);
        btn_Personal_blur1.Text = rm.GetString("Employee_personal", ci);
        btn_Official_blur1.Text = rm.GetString("Employee_official", ci);
        btn_LeavePolicy_main.Text = rm.GetString("Employee_LeavePolicy", ci);
        btn_Others_blur2.Text = rm.GetString("Employee_Others", ci);
        btn_Personal_blur2.Text = rm.GetString("Employee_personal", ci);
        btn_Official_blur2.Text = rm.GetString("Employee_official", ci);
        btn_LeavePolicy_blur2.Text = rm.GetString("Employee_LeavePolicy", ci);
        btn_Others_main.Text = rm.GetString("Employee_Others", ci);
        // These assignments index fixed positions. ddl_VehicleType needs at least three items, and
        // each of the other lists needs one, at the time LoadStrings runs; otherwise
        // ArgumentOutOfRangeException is thrown.
        ddl_VehicleType.Items[0].Text = rm.GetString("Select", ci);
        ddl_VehicleType.Items[1].Text = rm.GetString("VehicleType_TwoWheeler", ci);
        ddl_VehicleType.Items[2].Text = rm.GetString("VehicleType_FourWheeler", ci);
        ddl_Country.Items[0].Text = rm.GetString("Select", ci);
        ddl_State.Items[0].Text = rm.GetString("Select", ci);
        ddl_City.Items[0].Text = rm.GetString("Select", ci);
        ddl_LeavePolicy.Items[0].Text = rm.GetString("Select", ci);
        ddl_Designation.Items[0].Text = rm.GetString("Select", ci);
        ddl_ReportingTo.Items[0].Text = rm.GetString("Select", ci);
        ddl_LeaveSancAuthority.Items[0].Text = rm.GetString("Select", ci);
        ddl_BusRouteNo.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        chk_CompOffAndOT.Text = rm.GetString("lblOTCompOffApproval", ci);
        lbl_Personal.Text = rm.GetString("Employee_personal", ci);
        lbl_Others.Text = rm.GetString("Employee_Others", ci);
        lbl_Official.Text = rm.GetString("Employee_official", ci);
        lbl_LeavePolicy.Text = rm.GetString("Employee_LeavePolicy", ci);
        lbl_Mandatory.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lblIsActiveDate.Text = rm.GetString("lbl_InActiveDate", ci);
        lblMobileClock.Text = rm.GetString("lblMobileClock", ci);
        // The chained assignment gives the SMS buttons and the mobile clock buttons the same yes
        // and no texts.
        rbtnSMSEnable.Text = rbtnMobileClockYes.Text = rm.GetString("rbtnMobileClockYes", ci);
        rbtnSMSDisable.Text = rbtnMobileClockNo.Text = rm.GetString("rbtnMobileClockNo", ci);
        lblSMSEnableDisable.Text = rm.GetString("lblSMSEnableDisable", ci);

        // The custom field captions are set last. A caption left empty later blocks the matching
        // document upload.
        BindCustomizableFieldName();


    }
    #endregion LoadStrings
    #region UserRights
    /// <summary>
    /// Validate the User Rrights
    /// </summary>
    private void UserRights()
    {
        // Checks module 18 with the session user group and the add privilege. An empty first table
        // redirects to MasterLandingPage.aspx and ends the response. A missing user group converts
        // to 0.
        ds_Checkuser = objCheckUser.checkRights(18, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    #endregion
    #region Message
    /// <summary>
    /// Message Display
    /// </summary>
    private void Message(string messageContent)
    {
        // Wraps the text in an alert script and registers it under the key "Alert" for this page
        // type.
        string Message = "<script language='javascript' type='text/javascript'>";
        Message = Message + "alert('" + messageContent + "');";
        Message += " </script>";
        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", Message, false);
    }
    #endregion

    #region LoadLeaveType
    /// <summary>
    /// Display Leave Type Details
    /// </summary>
    public void LoadLeaveType()
    {
        try
        {
            // Builds the balance table: a header row, then one row per leave type of the active
            // year with a label and two number boxes. The box ids join txtPreviousYearBalance or
            // txtNoOffLeaveAvailed with the leave type id. Nothing is built when the first row's
            // id is empty or not above 0, and any exception is shown as an alert.
            string strLeaveType = rm.GetString("lbl_leavetype", ci);
            string strPrevYearBalance = rm.GetString("Master_Employee_PreviousYearBalance", ci);
            string strLeaveTakenDays = rm.GetString("Master_Employee_NoOffLeaveTaken", ci);
            string strToolTipOff = rm.GetString("Master_Employee_NoOffLeaveTaken_ToolTip", ci);
            DataSet dsLeaveType = objEmployee.LoadLeaveType(intYearSettingsId);
            if (dsLeaveType != null && dsLeaveType.Tables[0].Rows.Count > 0 && Convert.ToString(dsLeaveType.Tables[0].Rows[0]["Emp_LeaveType_Id"]) != string.Empty && Convert.ToInt32(dsLeaveType.Tables[0].Rows[0]["Emp_LeaveType_Id"]) > 0)
            {
                // Stored on every build, so the ids kept in ViewState always match the boxes
                // created in this request. The balance methods use them to know which boxes to
                // look for.
                this.ViewState["LeaveTypes"] = dsLeaveType.Tables[0];
                tbLeaveType.CssClass = "table das-table1 TableWidth";
                TableHeaderRow headerRow = new TableHeaderRow();
                headerRow.Attributes.Add("class", "row");
                TableHeaderCell tcLeaveType = new TableHeaderCell();
                tcLeaveType.Attributes.Add("class", "col-md-4 empheader");
                tcLeaveType.Wrap = true;
                tcLeaveType.Text = strLeaveType;
                headerRow.Cells.Add(tcLeaveType);
                TableHeaderCell tcBalance = new TableHeaderCell();
                tcBalance.Wrap = true;
                tcBalance.Attributes.Add("class", "col-md-4 empheader");
                tcBalance.Text = strPrevYearBalance;
                headerRow.Cells.Add(tcBalance);
                TableHeaderCell tcLeaveTaken = new TableHeaderCell();

                tcLeaveTaken.Attributes.Add("class", "col-md-4 empheader");

                tcLeaveTaken.HorizontalAlign = HorizontalAlign.Center;
                tcLeaveTaken.Wrap = true;
                tcLeaveTaken.Text = strLeaveTakenDays;
                headerRow.Cells.Add(tcLeaveTaken);

                // The header is added only for a set, non-Express Demo value. The balance methods
                // rely on it being there, because they start reading at row index 1.
                if (Session["Demo"] != null)
                {
                    if (Convert.ToString(Session["Demo"]) != "Express")
                    {
                        tbLeaveType.Rows.Add(headerRow);
                    }
                }                
                // Added to phLeaveTypes on every build, so the boxes are part of the page and can
                // take their posted values.
                phLeaveTypes.Controls.Add(tbLeaveType);

              

                  
                int rowCount = 1;
                foreach (DataRow dr in dsLeaveType.Tables[0].Rows)
                {
                    TableRow tr = new TableRow();
                    tr.Attributes.Add("class", "row form-group");
                    TableCell tcleavetype = new TableCell();
                    tcleavetype.Attributes.Add("class", "col-md-4");
                    Label lbtn = new Label();
                    // The label id is the bare leave type id.
                    lbtn.ID = Convert.ToString(dr["Emp_LeaveType_Id"]);
                    lbtn.Text = Convert.ToString(dr["LeaveDescription"]);

                    tcleavetype.Controls.Add(lbtn);
                    tr.Cells.Add(tcleavetype);


                    TableCell tcprevbal = new TableCell();
                    tcprevbal.Attributes.Add("class", "col-md-4");
                    TextBox theTextBox1 = new TextBox();
                    // The box id joins the prefix with the leave type id, so type 7 gives
                    // txtPreviousYearBalance7. Lookups elsewhere rebuild the same string.
                    theTextBox1.ID = "txtPreviousYearBalance" + Convert.ToInt32(dr["Emp_LeaveType_Id"]) + "";
                    theTextBox1.Attributes.Add("onkeypress", "return number_dot_Without_Dollar(event,this);");
                    theTextBox1.Attributes.Add("onchange", "return onChangeHalfDay(this);");

                    // Paste, copy and drop are blocked, and typed input goes through the client
                    // number_dot_Without_Dollar and onChangeHalfDay handlers. MaxLength 4 limits
                    // an entry to four characters, such as 12.5.
                    theTextBox1.Attributes.Add("onpaste", "return false;");
                    theTextBox1.Attributes.Add("oncopy", "return false;");
                    theTextBox1.Attributes.Add("ondrop", "return false;");
                    theTextBox1.Attributes.Add("class", "form-control");
                    theTextBox1.MaxLength = 4;
                    theTextBox1.Wrap = true;
                    tcprevbal.Controls.Add(theTextBox1);
                    tr.Cells.Add(tcprevbal);

                    TableCell tcleavetaken = new TableCell();
                    tcleavetaken.Attributes.Add("class", "col-md-4");
                    TextBox theTextBox = new TextBox();
                    theTextBox.ID = "txtNoOffLeaveAvailed" + Convert.ToInt32(dr["Emp_LeaveType_Id"]) + "";

                    theTextBox.Attributes.Add("onkeypress", "return number_dot_Without_Dollar(event,this);");
                    theTextBox.Attributes.Add("onchange", "return onChangeHalfDay(this);");
                    theTextBox.Attributes.Add("onpaste", "return false;");
                    theTextBox.Attributes.Add("oncopy", "return false;");
                    theTextBox.Attributes.Add("ondrop", "return false;");
                    theTextBox.Attributes.Add("class", "form-control");
                    theTextBox.Wrap = true;
                    theTextBox.MaxLength = 4;
                    theTextBox.ToolTip = strToolTipOff;
                    tcleavetaken.Controls.Add(theTextBox);
                    tr.Cells.Add(tcleavetaken);

                    tbLeaveType.Rows.Add(tr);

                    rowCount++;
                }
            }
        }
        catch (Exception ex)
        {
            Message(ex.Message);
        }
    }
    #endregion
    #region InsertLeaveTypeDetails
    /// <summary>
    /// Insert Leave Type Details to the multiple table
    /// </summary>
    /// <param name="EmployeeId"></param>
    public void InsertLeaveTypeDetails(int EmployeeId)
    {
        try
        {
            // Saves the typed balance and the leave taken for each stored leave type against the
            // new employee and the active year. Empty boxes are set to "0" first so the decimal
            // conversion succeeds. Unlike the other balance methods, this one moves to the next
            // table row for each leave type. Any exception is caught and shown as an alert.
            if (this.ViewState["LeaveTypes"] != null)
            {
                DataTable dtResult = new DataTable();
                dtResult = (DataTable)this.ViewState["LeaveTypes"];
                TextBox txt = new TextBox();
                TextBox txtNoOffLeaveAvailed = new TextBox();
                if (dtResult.Rows.Count > 0)
                {
                    int j = dtResult.Rows.Count;
                    int jRowCount = 1;
                    foreach (DataRow dr in dtResult.Rows)
                    {
                        txt = (TextBox)tbLeaveType.Rows[jRowCount].FindControl("txtPreviousYearBalance" + Convert.ToInt32(dr["Emp_LeaveType_Id"]));
                        txtNoOffLeaveAvailed = (TextBox)tbLeaveType.Rows[jRowCount].FindControl("txtNoOffLeaveAvailed" + Convert.ToInt32(dr["Emp_LeaveType_Id"]));
                        // A box that was not found stays null; reading its Text below then throws,
                        // and the catch reports the error.
                        if (txt != null && txt.Text == string.Empty)
                        {
                            txt.Text = "0";
                        }
                        if (txtNoOffLeaveAvailed != null && txtNoOffLeaveAvailed.Text == string.Empty)
                        {
                            txtNoOffLeaveAvailed.Text = "0";
                        }
                        objEmployee.InsertLeavetypeDetails(EmployeeId, Convert.ToInt32(dr["Emp_LeaveType_Id"]),
                            Convert.ToDecimal(txt.Text), Convert.ToDecimal(txtNoOffLeaveAvailed.Text), intYearSettingsId);
                        jRowCount++;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Message(ex.Message);
        }
    }
    #endregion
    #region MessageWithRedirect
    /// <summary>
    /// Message Display
    /// </summary>
    private void MessageWithRedirect(string messageContent, string ToPage)
    {
        // Registers an alert followed by navigation to ToPage, under the same "Alert" key that
        // Message uses.
        string Message = "<script language='javascript' type='text/javascript'>";
        Message = Message + "alert('" + messageContent + "');";
        Message = Message + "location.href='" + ToPage + "';";
        Message += " </script>";
        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", Message, false);
    }

    #endregion

    #region BindingEmployeeCategoryandType
    /// <summary>
    /// Fill the Religion to the dropdown list box
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet ds = new DataSet();


        // Binds the religions, with Name as the text and Id as the value; Page_Load then selects
        // value "1".
        ds = objEmployee.SelectReligion();
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlReligion.DataSource = ds;
                ddlReligion.DataTextField = "Name";
                ddlReligion.DataValueField = "Id";
                ddlReligion.DataBind();
            }
            ds.Dispose();
        }
        BindTooltip(ddlReligion);
    }
    #endregion

    #region btn_Save_Click
    /// <summary>
    /// Validates the entered employee details and saves the new employee.
    /// </summary>
    protected void btn_Save_Click(object sender, System.EventArgs e)
    {
        string strBasicSalEffDate = string.Empty;
        // Saving requires a non-zero session level id. A missing value converts to 0, and only the
        // select-all-levels alert is shown.
        if (Convert.ToInt32(Session["parentLevelId"]) != 0)
        {



            // This date format serves every conversion in this handler and in SpouseData,
            // ChildrenData and LeavePolicyData, which run later in this request.
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            string strDOJ;
            // The converted joining date is passed to the insert and to
            // ValidateDOJPreviousYearBalance.
            strDOJ = objcommon.DateConvertion(gstrDateFormat, txt_doj.Text.Trim());

            //Doj Greater than DOB
            if (strBasicSalEffDate != "" && strDOJ != "")
            {

                TimeSpan ts;
                ts = DateTime.Parse(strDOJ).Subtract(DateTime.Parse(strBasicSalEffDate));

                if (ts.Ticks <= 0)
                {
                    blnNoError = false;
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_DOJshouldbegreaterthanDOB", ci) + "');", true);
                    return;
                }
            }
            int strEmployeeCategory = 0;
            int strEmployeeType = 0;
            int strReligion = 0;//added for Christians can go for holiday or not
            // Index 0 is the "Select" item inserted by fillCategoryddl. Each failed check
            // registers ShowOffical with its message and returns before anything is written.
            if (ddlEmpCatagory.SelectedIndex == 0)
            {
                blnNoError = false;
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_SelectEmployeeCategory", ci) + "');", true);
                return;
            }
            else
            {
                strEmployeeCategory = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
                // The religion is read as a number here and again below for the leave policy
                // filter and the insert.
                strReligion = Convert.ToInt32(ddlReligion.SelectedValue);
            }

            if (ddlEmpType.SelectedIndex == 0)
            {
                blnNoError = false;
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_SelectEmployeeType", ci) + "');", true);
                return;
            }
            else
            {
                strEmployeeType = Convert.ToInt32(ddlEmpType.SelectedValue);

            }

            // intDesignation is 0 unless Page_Load restored it from Session["Designation"] on this
            // postback.
            if (intDesignation == 0)
            {
                blnNoError = false;
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_SelectDesignation", ci) + "');", true);
                
                return;
            }
            //Photo Validation
            string FileName;
            int lastIndexPhoto;
            string Extension;
            if (fup_Photo.HasFile)
            {
                FileName = fup_Photo.PostedFile.FileName;
                // The extension is the text after the last '.', lower-cased, so "Photo.JPG" gives
                // "jpg" and passes. A name without any '.' gives -1, so the whole name becomes the
                // extension and fails.
                lastIndexPhoto = FileName.LastIndexOf(".");
                Extension = FileName.Substring(lastIndexPhoto + 1).ToLower();

                if (Extension == "jpeg" || Extension == "jpg" || Extension == "bmp" || Extension == "gif")
                {
                    image = fup_Photo.FileBytes;
                }
                else
                {
                    blnNoError = false;
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_PleaseSelectJPGorGIForBMPFileforPhoto", ci) + "');", true);
                    
                    return;
                }
            }
            // Any state other than Male checked counts as Female.
            strGender = rbtn_Male.Checked == true ? "Male" : "Female";
            int iPolicy;
            int iReligion = Convert.ToInt32(ddlReligion.SelectedValue);
            int iCategory = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
            int iType = Convert.ToInt32(ddlEmpType.SelectedValue);
            if (Convert.ToString(ddl_LeavePolicy.SelectedItem.Value) != "-Select-")
            {
                // The filter check runs only when a real policy is chosen. A result of 0 stops the
                // save with the invalid-policy alert.
                iPolicy = objEmployee.ValidateLeavePolicyByFilters(iCategory, iType, strGender, iReligion, Convert.ToInt32(ddl_LeavePolicy.SelectedItem.Value));
                if (iPolicy == 0)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_SelectVaildLeavePolicy", ci) + "');", true);
                    
                    return;
                }
            }
            //Leave Type Validation
            if (Session["Demo"] != null)
            {
                if (Convert.ToString(Session["Demo"]) != "Express")
                {
                    // ValidLeaveTypes must run before the joining-date check below, because it
                    // sets the PreviousYearCount flag that check reads.
                    if (!ValidLeaveTypes())
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_EnterValidLeaveTaken", ci) + "');", true);
                        tbLeaveType.Focus();
                        return;
                    }
                }
            }

            //Previous Year Balance>  DOJ and Previous Year balance already entered
            string strMessage;
            if (Session["Demo"] != null)
            {
                if (Convert.ToString(Session["Demo"]) != "Express")
                {
                    // Runs only when some prior-year balance above zero was typed. base.Message
                    // shows the returned text, and the save stops.
                    if (Convert.ToString(Session["PreviousYearCount"]) == "1")        //add validation for previous year balance
                    {
                        strMessage = ValidateDOJPreviousYearBalance(strDOJ);
                        if (strMessage != string.Empty)
                        {
                            base.Message(strMessage);
                            phLeaveTypes.Focus();
                            return;
                        }
                    }
                }
            }
            string strPExpiryDate = objcommon.DateConvertion(gstrDateFormat, txt_PExpiry.Text.Trim());
            //Passport Expiry date
            if (strPExpiryDate != "" && strBasicSalEffDate != "")
            {
                TimeSpan ts;
                ts = DateTime.Parse(strPExpiryDate).Subtract(DateTime.Parse(strBasicSalEffDate));

                if (ts.Ticks <= 0)
                {
                    blnNoError = false;
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_PassExpiryDateGreaterThanDOB", ci) + "');", true);

                    return;
                }
            }
            string strVExpiryDate = objcommon.DateConvertion(gstrDateFormat, txt_VExpiry.Text.Trim());

            if (strVExpiryDate != "" && strBasicSalEffDate != "")
            {
                TimeSpan ts;
                ts = DateTime.Parse(strVExpiryDate).Subtract(DateTime.Parse(strBasicSalEffDate));

                if (ts.Ticks <= 0)
                {
                    blnNoError = false;
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_VisaExpiryDategreaterthanDOB", ci) + "');", true);
                    
                    return;
                }
            }
            string strAnniversaryDate = objcommon.DateConvertion(gstrDateFormat, txt_AnniversaryDate.Text.Trim());
            if (strAnniversaryDate != "" && strBasicSalEffDate != "")
            {
                TimeSpan ts;
                ts = DateTime.Parse(strAnniversaryDate).Subtract(DateTime.Parse(strBasicSalEffDate));

                if (ts.Ticks <= 0)
                {
                    blnNoError = false;
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_AnniversaryDategreaterThanDOB", ci) + "');", true);

                    return;
                }
            }
           
            // Each single quote in a name is doubled, so d'x is passed as d''x. The other text
            // fields are passed trimmed only.
            string strEmployeeFirstName = txt_EmpFirstName.Text.Trim().Replace("'", "''");
            string strEmployeeMidName = txt_MName.Text.Trim().Replace("'", "''");
            string strEmployeeLastName = txt_LName.Text.Trim().Replace("'", "''");
            string strFatherName = txt_FatherName.Text.Trim().Replace("'", "''");
            string strMotherName = txt_MotherName.Text.Trim().Replace("'", "''");
            if (txt_dob.Text != "")
            {
                // strBasicSalEffDate is reused here for the converted date of birth, which the
                // insert receives right after the mother's name.
                strBasicSalEffDate = objcommon.DateConvertion(gstrDateFormat, txt_dob.Text.Trim());
            }
            else
            {
                strBasicSalEffDate = "";
            }
            string strRecordsDOB = objcommon.DateConvertion(gstrDateFormat, txt_Recdob.Text.Trim());
            string strBloodGroup = txt_BloodGroup.Text.Trim();
            string strEmailID = txt_EmailID.Text.Trim();
            string strContactAddress = txt_ContactAddress.Text.Trim();
            string strPermanentAddress = txt_PermanentAddress.Text.Trim();
            string strPhoneNo = txt_PhoneNo.Text.Trim();
            string strMobileNo = txt_MobileNo.Text.Trim();
            string strMarital_status = rbtn_Single.Checked == true ? "Single" : "Married";
            string strNationality = txt_Nationality.Text.Trim();
            string strPersonalMailID = txt_PersonalMailID.Text.Trim();
            string strPassportNo = txt_Passport.Text.Trim();
            string strVisaNo = txt_Visa.Text.Trim();
            string strVehicleType = ddl_VehicleType.SelectedValue;
            string strVehicleNo = txt_VehicleNo.Text.Trim();
            string strDistrict = txt_District.Text.Trim();
            
            
            
            // Flexible timings are sent as 1 only when the yes button is checked.
            int isFlexible = 0;
            if (rbtnFlexibleTimingsYes.Checked)
                isFlexible = 1;
            
            
            int intSpouseNo = 0;
            // The spouse and children counts are 0 when blank, and a value that is not a number
            // throws. A count above 0 is what calls SpouseData or ChildrenData after the insert.
            if (txt_SpouseNo.Value.Trim() != "")
            {
                intSpouseNo = Convert.ToInt32(txt_SpouseNo.Value.Trim());
            }


            int intChildrenNo = 0;
            if (txt_ChildrenNo.Value.Trim() != "")
            {
                intChildrenNo = Convert.ToInt32(txt_ChildrenNo.Value.Trim());
            }
            string strEmployeeCode = txt_EmpID.Text.Trim();

            //Level Id

            intLevelID = 0;
            // intLevelID is read from session again here; this is the value LeavePolicyData later
            // passes to the year closure.
            if (Session["parentLevelId"] != null)
            {
                intLevelID = Convert.ToInt32(Session["parentLevelId"]);
            }

            int iBusroute = 0;
            // ListControl.Text returns the selected value, so this compares the selected value
            // with "-Select-" before converting it.
            if (ddl_BusRouteNo.Text != "-Select-")
                iBusroute = Convert.ToInt32(ddl_BusRouteNo.SelectedValue);

            //UserGroup
            string strSelectedValueForUserGroup = "";
            // Selected items from index 1 on are joined with commas, skipping the first item; with
            // values 5 and 9 selected the string is "5,9". With none selected, the item whose text
            // is IndividualUsers is used. If that item is absent the string stays empty.
            for (int i = 1; i < ddl_UserGroup.Items.Count; i++)
            {
                if (ddl_UserGroup.Items[i].Selected == true)
                {
                    if (strSelectedValueForUserGroup == "")
                    {
                        strSelectedValueForUserGroup = ddl_UserGroup.Items[i].Value;
                    }
                    else
                        strSelectedValueForUserGroup = strSelectedValueForUserGroup + "," + ddl_UserGroup.Items[i].Value;
                }
            }
           
            if (strSelectedValueForUserGroup == "")
            {
                ListItem li = ddl_UserGroup.Items.FindByText("IndividualUsers");
                if (li != null)
                {
                    strSelectedValueForUserGroup = li.Value;
                }

            }
           

            // Experience and basic salary are 0 when blank and are parsed as float with the
            // current culture.
            float Experience = 0;
            if (txt_PrevExperience.Text.Trim() != "")
            {
                Experience = Convert.ToSingle(txt_PrevExperience.Text.Trim());
            }
            float BasicSalary = 0;
            if (txt_BasicSalary.Text.Trim() != "")
            {
                BasicSalary = Convert.ToSingle(txt_BasicSalary.Text.Trim());
            }
            // The effective dates for salary, designation, level, category and type are all
            // converted with the same session date format.
            string strBasicSalEffectiveDate = objcommon.DateConvertion(gstrDateFormat, txtBasicSalEffDate.Text.Trim());
            string strDesigEffdate = objcommon.DateConvertion(gstrDateFormat, txt_DesigEffDate.Text.Trim());

            string effDateLevel = objcommon.DateConvertion(gstrDateFormat, txteffDateLevel.Text.Trim());
            string strEmpCatEffDate = objcommon.DateConvertion(gstrDateFormat, txtEmpCatEffDate.Text.Trim());
            string strEmpTypEffDate = objcommon.DateConvertion(gstrDateFormat, txtEmpTypEffDate.Text.Trim());
            string strUserName = txt_UserName.Text.Trim();

            string strStatic = "STATIC_VALUE_PLACEHOLDER";
            string strQualAtJoiningTime = txt_QualAtJoiningTime.Text.Trim();
            string strQualDurEmployment = txt_QualDurEmployment.Text.Trim();
            bool isOutdoorEmployee = chk_OutdoorEmployee.Checked == true ? true : false;
            bool isOTApplicable = chk_OTEligible.Checked == true ? true : false;
            bool isCompOffApplicable = chk_CompOffEligible.Checked == true ? true : false;
            bool isESI = chk_EligibleESI.Checked == true ? true : false;
            bool isPF = chk_EligiblePF.Checked == true ? true : false;
            bool isReportsExcl = chk_ReportsExcl.Checked == true ? true : false;
            bool isActive = rbtn_Active.Checked == true ? true : false;
            bool isHostelWorker = rbtn_HostelYes.Checked == true ? true : false;
            string strInActiveDate;
            // An inactive date is taken only when the inactive option is chosen; otherwise an
            // empty string is passed.
            if (rbtn_Inactive.Checked)
            {
                strInActiveDate = objcommon.DateConvertion(gstrDateFormat, txtInActive.Text.Trim());
            }
            else
            {
                strInActiveDate = "";
            }

            string strSwipecardNo = Convert.ToString(txt_SwipeCardNo.Text.Trim());
            int iwagetype = 0;
            int iPenaltyCategory = 0;
            int MobileFlag = 0;
           
            int intMobileSMS = 0;
            // The penalty category is set only for package 157; other packages always pass 0.
            if (Convert.ToString(Session["packageID"]) != "" && Convert.ToString(Session["packageID"]) == "157")
            {
                if (rbtnDisruptive.Checked)
                {
                    iPenaltyCategory = 1;
                }
                else
                {
                    iPenaltyCategory = 0;
                }
            }
            
                // The mobile clock and SMS flags are read for every package, 1 when the yes or
                // enable button is checked.
                if (rbtnMobileClockYes.Checked)
                {
                    MobileFlag = 1;
                }
                else
                {
                    MobileFlag = 0;
                }
            if (rbtnSMSEnable.Checked)
            {
                intMobileSMS = 1;
            }
            else
            {
                intMobileSMS = 0;
            }
            string strPFESIVal = "";
            // Uses the same comma join as the user groups, skipping item 0. Only the first value
            // is sent as the PFESI policy id, so "3,7" sends 3.
            for (int i = 1; i < ddl_PFESI.Items.Count; i++)
            {
                {
                    if (ddl_PFESI.Items[i].Selected == true)
                    {
                        if (strPFESIVal == "")
                        {
                            strPFESIVal = ddl_PFESI.Items[i].Value;
                        }
                        else
                            strPFESIVal = strPFESIVal + "," + ddl_PFESI.Items[i].Value;
                    }
                }
            }

            string strCAVal = "";
            for (int i = 1; i < ddl_CA.Items.Count; i++)
            {
                {
                    if (ddl_CA.Items[i].Selected == true)
                    {
                        if (strCAVal == "")
                        {
                            strCAVal = ddl_CA.Items[i].Value;
                        }
                        else
                            strCAVal = strCAVal + "," + ddl_CA.Items[i].Value;
                    }
                }
            }
            int HRA = 0;
            int IsHraApplicable = 0;
            int TaxMetro = 0;
            int iPF_ESI_ConvApplicable = 0;
            int iPF_ESI_ConvPolicy = 0;
            int iPF_ESI_Policy = 0;
            int iSelTaxPolicy = 0;
            Int64 iCTC = 0;

            // HRA is 1 only when dd_HRA holds 1, and IsHraApplicable is always sent as 1.
            if (Convert.ToInt32(dd_HRA.SelectedValue) == 1)
            {
                HRA = 1;
            }
            else
            {
                HRA = 0;
            }
            IsHraApplicable = 1;

            if (rbtn_CEAYes.Checked)
            {
                TaxMetro = 1;
            }
            else
            {
                TaxMetro = 0;
            }

            if (rbtn_MediaclYes.Checked)
            {
                iPF_ESI_ConvApplicable = 1;
            }
            else
            {
                iPF_ESI_ConvApplicable = 0;
            }
            // With a "-Select-" or empty value, the selected index is sent in place of an id: 0
            // for a first-position item, or -1 when the list is empty.
            if (Convert.ToString(ddl_TaxPolicy.SelectedValue) == "-Select-" || Convert.ToString(ddl_TaxPolicy.SelectedValue) == string.Empty)
            {
                iSelTaxPolicy = ddl_TaxPolicy.SelectedIndex;
            }
            else
            {
                iSelTaxPolicy = Convert.ToInt32(ddl_TaxPolicy.SelectedValue);
            }
            if (strPFESIVal == string.Empty)
            {
                iPF_ESI_Policy = 0;
            }
            else
            {
                iPF_ESI_Policy = Convert.ToInt32(strPFESIVal.Split(',')[0]);
            }
            if (strCAVal == string.Empty)
            {
                iPF_ESI_ConvPolicy = 0;
            }
            else
            {
                iPF_ESI_ConvPolicy = Convert.ToInt32(strCAVal.Split(',')[0]);
            }
            // CTC is 0 when blank. Any other text must parse as a whole number, or Convert.ToInt64
            // throws.
            iCTC = Convert.ToInt64(((txt_CTC.Text) == "") ? "0" : txt_CTC.Text);
            bool passportRemindReq = false;
            int passportRemindDays = 0;
            bool visaRemindReq = false;
            int visaRemindDays = 0;

            // The passport and visa reminder flags follow their check boxes. The reminder days are
            // 0 when blank and must otherwise parse as whole numbers.
            passportRemindReq = chk_IspassportRemindReq.Checked == true ? true : false;
            visaRemindReq = chk_IsVisaRemindReq.Checked == true ? true : false;
            if (txtPassportRemindDayscount.Text.Trim() != "")
            {
                 passportRemindDays= Convert.ToInt32(txtPassportRemindDayscount.Text.Trim());
            }
            else
            {
                passportRemindDays = 0;
            }


            if (txtVisaRemindDayscount.Text.Trim() != "")
            {
                 visaRemindDays = Convert.ToInt32(txtVisaRemindDayscount.Text.Trim());
            }
            else
            {
                visaRemindDays = 0;
            }
                
            if (blnNoError)
            {
                // Checks the employee code for duplicates within the level and application mode. A
                // result of 0 lets the save go on; anything else shows the already-exists alert.
                int iValue = objEmployee.CheckDuplicateEmployeeCode(strEmployeeCode, intLevelID,
                 Convert.ToBoolean(Session["ApplnMode"]));
                if (iValue == 0)
                {
                    // When the license limit is reached, CheckNoOfEmployeeForLicense has already
                    // registered its own alert, and nothing is saved.
                    bool blnLicence = CheckNoOfEmployeeForLicense();
                    if (blnLicence == true)
                    {

                        // Tag "I" with id 0 inserts a new employee. The argument order must match
                        // the data method's parameter list exactly: many neighbouring arguments
                        // share a type, so a swap would still compile.
                        objEmployee.InsertUpdateEmployeeDetails("I",0,intLevelID, strSelectedValueForUserGroup,
                           intDesignation, iBusroute, strEmployeeFirstName, strEmployeeMidName, strEmployeeLastName,
                            strFatherName, strMotherName, strBasicSalEffDate, strRecordsDOB, strBloodGroup,
                            strEmailID, strContactAddress, strPermanentAddress, strPhoneNo, strMobileNo, strGender,
                            strMarital_status, strNationality, iReligion, image, strPersonalMailID, strPassportNo,
                            strPExpiryDate, strVisaNo, strVExpiryDate, strVehicleType, strVehicleNo, strAnniversaryDate,
                            intNativeplace, strDistrict, intState, intCountry, intSpouseNo,
                            intChildrenNo, strEmployeeCode, strDOJ, intReporting, intLeaveSancAuthority,
                            Experience, BasicSalary, isHostelWorker, strUserName, strStatic, strQualAtJoiningTime,
                            strQualDurEmployment, Convert.ToInt16(isOutdoorEmployee),
                            Convert.ToInt16(isCompOffApplicable), Convert.ToInt16(isOTApplicable),
                            Convert.ToInt16(isESI), Convert.ToInt16(isPF), Convert.ToInt16(isReportsExcl),
                            Convert.ToInt16(isActive), strSwipecardNo, strEmployeeCategory, strEmployeeType,
                            EmployeeID, strBasicSalEffectiveDate, strDesigEffdate, intYearSettingsId, effDateLevel,
                            strEmpCatEffDate, strEmpTypEffDate, isFlexible, strInActiveDate,
                            Convert.ToString(hdnpdfViewer1.Value), Convert.ToString(hdnpdfViewer2.Value),
                            Convert.ToString(hdnpdfViewer3.Value), Convert.ToString(hdnpdfViewer4.Value),
                            Convert.ToString(hdnpdfViewer5.Value),
                            Convert.ToBoolean(Session["ApplnMode"]),
                            iPenaltyCategory, MobileFlag, intMobileSMS,passportRemindReq,passportRemindDays,visaRemindReq,visaRemindDays, HRA,IsHraApplicable, iPF_ESI_ConvApplicable,iPF_ESI_ConvPolicy,iPF_ESI_Policy,iSelTaxPolicy,TaxMetro,iCTC);

                        // The new employee id is read back as the highest employee id. Every
                        // insert below is keyed on it.
                        int intEmp_ID = objEmployee.select_MaxEmpID();

                        // The entrance link is keyed on the employee code, not the new id, and is
                        // skipped while the item with value "0" is selected.
                        if (Convert.ToString(ddl_EntranceName.SelectedItem.Value) != "0")
                        {
                            objEmployee.Insert_EmployeeEntranceDetails(strEmployeeCode, Convert.ToInt32(ddl_EntranceName.SelectedItem.Value));
                        }


                        if (intChildrenNo > 0)
                        {
                            ChildrenData(intEmp_ID);
                        }

                        if (intSpouseNo > 0)
                        {
                            SpouseData(intEmp_ID);
                        }

                        // LeavePolicyData runs on every save, because it also writes year-closure
                        // rows when no policy was chosen.
                        LeavePolicyData(intEmp_ID);
                        if (Session["Demo"] != null)
                        {
                            if (Convert.ToString(Session["Demo"]) != "Express")
                            {
                                // The leave-type balances are stored after the policies. For a
                                // Standard Demo value no table was built, so nothing is inserted
                                // here.
                                InsertLeaveTypeDetails(intEmp_ID);
                            }
                        }
                        

                        //To Remove Values in Session while new page is post back..
                        Session["country"] = null;
                        // The selection keys are cleared after a save so the next add starts
                        // without them. Session["EmployeeData"] is left as it is.
                        Session["state"] = null;
                        Session["city"] = null;

                        Session["parentLevelId"] = null;
                        Session["Designation"] = null;
                        Session["Reporting"] = null;
                        Session["LeaveSanc"] = null;
                        if (dt_EmpPolicy != null)
                        {
                            dt_EmpPolicy.Dispose();
                        }
                        //Update Bio Admin Employee Master Swipe Card Number
                        updateBioAdmin(strSwipecardNo);
                        //Return to Employee Module List
                        string strScript = "";
                        strScript += "<script language='javascript'>";
                        strScript = strScript + "alert('" + rm.GetString("Alert_Employeeinformaitonsavedsucessfully", ci) + "');";
                        // location.replace swaps the current history entry, so going back does not
                        // return to the submitted form.
                        strScript += "location.replace('TA_UI_Master_Employee.aspx');";
                        strScript += "</script>";
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", strScript, false);
                    }
                }

                else
                {
                    blnNoError = false;
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_EmployeeIDalreadyexists", ci) + "');", true);
                   
                    return;
                }
            }
        }


        else
        {
            // Without a level, none of the other fields are checked.
            blnNoError = false;
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_Selectallorganizationlevels", ci) + "');", true);
            
            return;
        }

    }
    private void BindCustomizableFieldName()
    {
        // Reads all attendance codes for the session user group name and keeps only the five rows
        // whose AttandanceValue names a customizable field. Each matching caption is set to that
        // row's AttandanceCode. A field without a row keeps an empty caption, and btnCustomAdd1 to
        // 5 refuse uploads while their caption is empty.
        DataSet dsListAttandance = new DataSet();
        dsListAttandance = objAttCode.SelectAllAttandance(0, "All", Convert.ToString(Session["UserGroupName"]), "", 0);
        if (dsListAttandance.Tables.Count > 0)
        {
            if (dsListAttandance.Tables[0].Rows.Count > 0)
            {
                // The filter is set on the default view, and ToTable then copies just the filtered
                // rows into a new table.
                dsListAttandance.Tables[0].DefaultView.RowFilter = "AttandanceValue in('Customizable Field1','Customizable Field2','Customizable Field3','Customizable Field4','Customizable Field5')";
                DataTable dtDocumentuploadField = dsListAttandance.Tables[0].DefaultView.ToTable();
                if (dtDocumentuploadField.Rows.Count > 0)
                {
                    string Document_ColumnName = "";
                    for (int jCount = 0; jCount < dtDocumentuploadField.Rows.Count; jCount++)
                    {
                        Document_ColumnName = Convert.ToString(dtDocumentuploadField.Rows[jCount]["AttandanceValue"]);

                        switch (Document_ColumnName)
                        {
                            case "Customizable Field1":
                                {
                                    lblCustomField1.Text = Convert.ToString(dtDocumentuploadField.Rows[jCount]["AttandanceCode"]);
                                    break;
                                }
                            case "Customizable Field2":
                                {
                                    lblCustomField2.Text = Convert.ToString(dtDocumentuploadField.Rows[jCount]["AttandanceCode"]);
                                    break;
                                }
                            case "Customizable Field3":
                                {
                                    lblCustomField3.Text = Convert.ToString(dtDocumentuploadField.Rows[jCount]["AttandanceCode"]);
                                    break;
                                }
                            case "Customizable Field4":
                                {
                                    lblCustomField4.Text = Convert.ToString(dtDocumentuploadField.Rows[jCount]["AttandanceCode"]);
                                    break;
                                }
                            case "Customizable Field5":
                                {
                                    lblCustomField5.Text = Convert.ToString(dtDocumentuploadField.Rows[jCount]["AttandanceCode"]);
                                    break;
                                }
                            default:
                                break;
                        }
                    }
                }
            }
        }
    }
    #endregion
    #region Pop_btn
    /// <summary>
    /// This is a part of Change Employee Details. 
    /// To close the popup when the query string at the right side is updated.
    /// </summary>
    protected void Pop_btn(object sender, EventArgs e)
    {
        // Registers ClosePopup to run when the response loads.
        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Pop", "ClosePopup();", true);
    }

    protected void btn_Add_Click(object sender, EventArgs e)
    {
         

    }
    #endregion
    protected void btnCustomAdd1_Click(object sender, EventArgs e)
    {

        // Saves one PDF for custom field 1 in the upload folder and records its path. A swipe card
        // number and a field caption are required. The extension must equal the Ex_PDF setting,
        // the size must be above 0 and not above MaxFileSize, and the folder must already exist.
        int intFileSizeInKB = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["MaxFileSize"]);
        string JPEG_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_JPEG"];
        string JPG_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_JPG"];
        string BMP_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_BMP"];
        string PNG_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_PNG"];
        string PDF_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_PDF"];
        string DOC_EXN = System.Configuration.ConfigurationManager.AppSettings["Ex_DOC"];
        string DOCX_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_DOCX"];
        // The name joins the swipe card number, '_', today's date as yyyyMMdd, '_' and CusFd1,
        // then the posted extension, so card 1234 gives 1234_<yyyyMMdd>_CusFd1.pdf. A second
        // upload for the same card on the same day builds the same name and replaces the earlier
        // file.
        string dtTodayDate = DateTime.Today.ToString("yyyyMMdd");
        # region for removing Hyphen in display CardNumber and swap into another String

        string SwipeCardNumber = System.Convert.ToString(txt_SwipeCardNo.Text);
        string EmployeeId = string.Empty;
        string strCompanyId = "_";
        string strEmployeeCodeId = Convert.ToString(Session["EmployeeCodeId"]);

        #endregion
        



        string DocumentName = "";
        string Extension;
        int FileSizeInKB;
        string fileCreationFileName;

        if (dtTodayDate != string.Empty && SwipeCardNumber != string.Empty && lblCustomField1.Text != string.Empty)
        {
            DocumentName = SwipeCardNumber + strCompanyId + dtTodayDate + strCompanyId + "CusFd1";

            if (txtCustomField1.HasFile)
            {
                Extension = Path.GetExtension(txtCustomField1.FileName);
                // The comparison is ordinal and case-sensitive, so an extension written in another
                // case than the setting is rejected.
                if (Extension != PDF_EXTN)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Please Upload only PDF extension file format');", true);
                    return;
                }

                // ContentLength is in bytes, so MaxFileSize is compared as a byte count. An empty
                // file is rejected as well.
                FileSizeInKB = txtCustomField1.PostedFile.ContentLength;

                if ((FileSizeInKB == 0) || (FileSizeInKB > intFileSizeInKB))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Maximum upload file size is 5MB.');", true);
                    return;
                }

                try
                {
                    string fileExtn = Path.GetExtension(txtCustomField1.PostedFile.FileName);
                    DirectoryInfo _dirInfo = new DirectoryInfo(Server.MapPath("~/Masters/EmployeeDocumentUpload"));
                    if (!_dirInfo.Exists)
                    {

                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('The Application doest not contain Leave Application Upload Files folder, please create it');", true);
                    }
                    else
                    {


                        // The swipe card text comes straight from the form, so the joined path is
                        // checked to resolve inside the upload folder before anything is written.
                        fileCreationFileName = Server.MapPath("~/Masters/EmployeeDocumentUpload/") + DocumentName + fileExtn;
                        if (!IsInsideUploadFolder(fileCreationFileName))
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);
                            return;
                        }

                        // Any existing file at this path is deleted first, and the same path is
                        // returned.
                        finalCustomefile1 = AppendFileNumberIfExists(fileCreationFileName, fileExtn);

                        // After saving, the full server path is kept in session and in
                        // hdnpdfViewer1, and the add button is swapped for the view button.
                        // btn_Save_Click passes the hidden field to the employee insert, and
                        // btnDeleteDoc_Click compares against it.
                        txtCustomField1.SaveAs(finalCustomefile1);
                        Session["EmployeeCusDoc1"] = finalCustomefile1;
                        btnCustomAdd1.Visible = false;
                        btnCustomView1.Visible = true;
                        hdnpdfViewer1.Value = finalCustomefile1;

                    }
                }
                catch (Exception ex)
                {
                    // Any failure while checking the folder or saving ends in the same generic
                    // alert, and no paths are recorded.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);
                }

            }
            else
            {
                // No file was posted for this field, so nothing is saved.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Upload the necessary document to avail this leave.');", true);
                return;
            }
        }
        else
        {
            // Reached when the swipe card number or the field caption is empty.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);

        }


    }
    protected void btnCustomAdd2_Click(object sender, EventArgs e)
    {

        // Follows the same flow as btnCustomAdd1_Click for custom field 2: name suffix CusFd2,
        // txtCustomField2, hdnpdfViewer2 and Session["EmployeeCusDoc2"]. It requires a caption for
        // field 2 and accepts only the Ex_PDF extension.
        int intFileSizeInKB = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["MaxFileSize"]);
        string JPEG_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_JPEG"];
        string JPG_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_JPG"];
        string BMP_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_BMP"];
        string PNG_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_PNG"];
        string PDF_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_PDF"];
        string DOC_EXN = System.Configuration.ConfigurationManager.AppSettings["Ex_DOC"];
        string DOCX_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_DOCX"];
        string dtTodayDate = DateTime.Today.ToString("yyyyMMdd");
        # region for removing Hyphen in display CardNumber and swap into another String

        string SwipeCardNumber = System.Convert.ToString(txt_SwipeCardNo.Text);
        string EmployeeId = string.Empty;
        string strCompanyId = "_";
        string strEmployeeCodeId = Convert.ToString(Session["EmployeeCodeId"]);

        #endregion

        #region Decalare Variables
        string DocumentName = "";
        string Extension;
        int FileSizeInKB;
        string fileCreationFileName;
        #endregion
        if (dtTodayDate != string.Empty && SwipeCardNumber != string.Empty && lblCustomField2.Text != string.Empty)
        {
            DocumentName = SwipeCardNumber + strCompanyId + dtTodayDate + strCompanyId + "CusFd2";

            if (txtCustomField2.HasFile)
            {
                Extension = Path.GetExtension(txtCustomField2.FileName);
                if (Extension != PDF_EXTN)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Please Upload only PDF extension file format');", true);
                    return;
                }

                FileSizeInKB = txtCustomField2.PostedFile.ContentLength;

                if ((FileSizeInKB == 0) || (FileSizeInKB > intFileSizeInKB))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Maximum upload file size is 5MB.');", true);
                    return;
                }

                try
                {
                    string fileExtn = Path.GetExtension(txtCustomField2.PostedFile.FileName);
                    DirectoryInfo _dirInfo = new DirectoryInfo(Server.MapPath("~/Masters/EmployeeDocumentUpload"));
                    if (!_dirInfo.Exists)
                    {

                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('The Application doest not contain Leave Application Upload Files folder, please create it');", true);
                    }
                    else
                    {


                        fileCreationFileName = Server.MapPath("~/Masters/EmployeeDocumentUpload/") + DocumentName + fileExtn;
                        if (!IsInsideUploadFolder(fileCreationFileName))
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);
                            return;
                        }

                        // As for field 1, an earlier file with the same card and day is deleted
                        // before the new one is saved.
                        finalCustomefile2 = AppendFileNumberIfExists(fileCreationFileName, fileExtn);

                        txtCustomField2.SaveAs(finalCustomefile2);
                        Session["EmployeeCusDoc2"] = finalCustomefile2;
                        btnCustomAdd2.Visible = false;
                        btnCustomView2.Visible = true;
                        hdnpdfViewer2.Value = finalCustomefile2;

                    }
                }
                catch (Exception ex)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);
                }

            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Upload the necessary document to avail this leave.');", true);
                return;
            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);

        }


    }
    protected void btnCustomAdd3_Click(object sender, EventArgs e)
    {

        // Follows the same flow for custom field 3, with name suffix CusFd3, txtCustomField3,
        // hdnpdfViewer3 and Session["EmployeeCusDoc3"]. Only the Ex_PDF extension is accepted.
        int intFileSizeInKB = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["MaxFileSize"]);
        string JPEG_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_JPEG"];
        string JPG_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_JPG"];
        string BMP_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_BMP"];
        string PNG_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_PNG"];
        string PDF_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_PDF"];
        string DOC_EXN = System.Configuration.ConfigurationManager.AppSettings["Ex_DOC"];
        string DOCX_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_DOCX"];
        string dtTodayDate = DateTime.Today.ToString("yyyyMMdd");
        # region for removing Hyphen in display CardNumber and swap into another String

        string SwipeCardNumber = System.Convert.ToString(txt_SwipeCardNo.Text);
        string EmployeeId = string.Empty;
        string strCompanyId = "_";
        string strEmployeeCodeId = Convert.ToString(Session["EmployeeCodeId"]);

        #endregion

        #region Decalare Variables
        string DocumentName = "";
        string Extension;
        int FileSizeInKB;
        string fileCreationFileName;
        #endregion
        if (dtTodayDate != string.Empty && SwipeCardNumber != string.Empty && lblCustomField3.Text != string.Empty)
        {
            DocumentName = SwipeCardNumber + strCompanyId + dtTodayDate + strCompanyId + "CusFd3";

            if (txtCustomField3.HasFile)
            {
                Extension = Path.GetExtension(txtCustomField3.FileName);

                if (Extension != PDF_EXTN) 
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Please Upload only PDF extension file format');", true);
                    return;
                }

                FileSizeInKB = txtCustomField3.PostedFile.ContentLength;

                if ((FileSizeInKB == 0) || (FileSizeInKB > intFileSizeInKB))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Maximum upload file size is 5MB.');", true);
                    return;
                }

                try
                {
                    string fileExtn = Path.GetExtension(txtCustomField3.PostedFile.FileName);
                    DirectoryInfo _dirInfo = new DirectoryInfo(Server.MapPath("~/Masters/EmployeeDocumentUpload"));
                    if (!_dirInfo.Exists)
                    {

                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('The Application doest not contain Leave Application Upload Files folder, please create it');", true);
                    }
                    else
                    {


                        fileCreationFileName = Server.MapPath("~/Masters/EmployeeDocumentUpload/") + DocumentName + fileExtn;
                        if (!IsInsideUploadFolder(fileCreationFileName))
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);
                            return;
                        }

                        // An earlier file with the same name is deleted, and its replacement is
                        // written to the same path.
                        finalCustomefile3 = AppendFileNumberIfExists(fileCreationFileName, fileExtn);

                        txtCustomField3.SaveAs(finalCustomefile3);
                        Session["EmployeeCusDoc3"] = finalCustomefile3;
                        btnCustomAdd3.Visible = false;
                        btnCustomView3.Visible = true;
                        hdnpdfViewer3.Value = finalCustomefile3;

                    }
                }
                catch (Exception ex)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);
                }

            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Upload the necessary document to avail this leave.');", true);
                return;
            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);

        }


    }
    protected void btnCustomAdd4_Click(object sender, EventArgs e)
    {

        // Follows the same flow for custom field 4, with name suffix CusFd4, txtCustomField4,
        // hdnpdfViewer4 and Session["EmployeeCusDoc4"]. Only the Ex_PDF extension is accepted.
        int intFileSizeInKB = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["MaxFileSize"]);
        string JPEG_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_JPEG"];
        string JPG_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_JPG"];
        string BMP_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_BMP"];
        string PNG_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_PNG"];
        string PDF_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_PDF"];
        string DOC_EXN = System.Configuration.ConfigurationManager.AppSettings["Ex_DOC"];
        string DOCX_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_DOCX"];
        string dtTodayDate = DateTime.Today.ToString("yyyyMMdd");
        # region for removing Hyphen in display CardNumber and swap into another String

        string SwipeCardNumber = System.Convert.ToString(txt_SwipeCardNo.Text);
        string EmployeeId = string.Empty;
        string strCompanyId = "_";
        string strEmployeeCodeId = Convert.ToString(Session["EmployeeCodeId"]);

        #endregion

        #region Decalare Variables
        string DocumentName = "";
        string Extension;
        int FileSizeInKB;
        string fileCreationFileName;
        #endregion
        if (dtTodayDate != string.Empty && SwipeCardNumber != string.Empty && lblCustomField4.Text != string.Empty)
        {
            DocumentName = SwipeCardNumber + strCompanyId + dtTodayDate + strCompanyId + "CusFd4";

            if (txtCustomField4.HasFile)
            {
                Extension = Path.GetExtension(txtCustomField4.FileName);
                if (Extension != PDF_EXTN) {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Please Upload only PDF extension file format');", true);
                    return;
                }

                FileSizeInKB = txtCustomField4.PostedFile.ContentLength;

                if ((FileSizeInKB == 0) || (FileSizeInKB > intFileSizeInKB))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Maximum upload file size is 5MB.');", true);
                    return;
                }

                try
                {
                    string fileExtn = Path.GetExtension(txtCustomField4.PostedFile.FileName);
                    DirectoryInfo _dirInfo = new DirectoryInfo(Server.MapPath("~/Masters/EmployeeDocumentUpload"));
                    if (!_dirInfo.Exists)
                    {

                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('The Application doest not contain Leave Application Upload Files folder, please create it');", true);
                    }
                    else
                    {


                        fileCreationFileName = Server.MapPath("~/Masters/EmployeeDocumentUpload/") + DocumentName + fileExtn;
                        if (!IsInsideUploadFolder(fileCreationFileName))
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);
                            return;
                        }

                        // An earlier file with the same name is deleted, and its replacement is
                        // written to the same path.
                        finalCustomefile4 = AppendFileNumberIfExists(fileCreationFileName, fileExtn);

                        txtCustomField4.SaveAs(finalCustomefile4);
                        Session["EmployeeCusDoc4"] = finalCustomefile4;
                        btnCustomAdd4.Visible = false;
                        btnCustomView4.Visible = true;
                        hdnpdfViewer4.Value = finalCustomefile4;

                    }
                }
                catch (Exception ex)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);
                }

            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Upload the necessary document to avail this leave.');", true);
                return;
            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);

        }


    }
    protected void btnCustomAdd5_Click(object sender, EventArgs e)
    {

        // Follows the same flow for custom field 5, with name suffix CusFd5, txtCustomField5,
        // hdnpdfViewer5 and Session["EmployeeCusDoc5"].
        int intFileSizeInKB = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["MaxFileSize"]);
        string JPEG_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_JPEG"];
        string JPG_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_JPG"];
        string BMP_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_BMP"];
        string PNG_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_PNG"];
        string PDF_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_PDF"];
        string DOC_EXN = System.Configuration.ConfigurationManager.AppSettings["Ex_DOC"];
        string DOCX_EXTN = System.Configuration.ConfigurationManager.AppSettings["Ex_DOCX"];
        string dtTodayDate = DateTime.Today.ToString("yyyyMMdd");
        # region for removing Hyphen in display CardNumber and swap into another String

        string SwipeCardNumber = System.Convert.ToString(txt_SwipeCardNo.Text);
        string EmployeeId = string.Empty;
        string strCompanyId = "_";
        string strEmployeeCodeId = Convert.ToString(Session["EmployeeCodeId"]);

        #endregion

        #region Decalare Variables
        string DocumentName = "";
        string Extension;
        int FileSizeInKB;
        string fileCreationFileName;
        #endregion
        if (dtTodayDate != string.Empty && SwipeCardNumber != string.Empty && lblCustomField5.Text != string.Empty)
        {
            DocumentName = SwipeCardNumber + strCompanyId + dtTodayDate + strCompanyId + "CusFd5";

            if (txtCustomField5.HasFile)
            {
                Extension = Path.GetExtension(txtCustomField5.FileName);
                // Field 5 accepts an extension equal to the DOC, DOCX, PDF, JPG or JPEG setting,
                // compared exactly, while fields 1 to 4 accept only PDF.
                if (Extension != DOC_EXN && Extension != DOCX_EXTN && Extension != PDF_EXTN && Extension != JPG_EXTN && Extension != JPEG_EXTN)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Please Upload only PDF,DOC,JPEG.JPG extension file format');", true);
                    return;
                }

                FileSizeInKB = txtCustomField5.PostedFile.ContentLength;

                if ((FileSizeInKB == 0) || (FileSizeInKB > intFileSizeInKB))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Maximum upload file size is 5MB.');", true);
                    return;
                }

                try
                {
                    string fileExtn = Path.GetExtension(txtCustomField5.PostedFile.FileName);
                    DirectoryInfo _dirInfo = new DirectoryInfo(Server.MapPath("~/Masters/EmployeeDocumentUpload"));
                    if (!_dirInfo.Exists)
                    {

                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('The Application doest not contain Leave Application Upload Files folder, please create it');", true);
                    }
                    else
                    {


                        fileCreationFileName = Server.MapPath("~/Masters/EmployeeDocumentUpload/") + DocumentName + fileExtn;
                        if (!IsInsideUploadFolder(fileCreationFileName))
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);
                            return;
                        }

                        finalCustomefile5 = AppendFileNumberIfExists(fileCreationFileName, fileExtn);

                        txtCustomField5.SaveAs(finalCustomefile5);
                        Session["EmployeeCusDoc5"] = finalCustomefile5;
                        btnCustomAdd5.Visible = false;
                        btnCustomView5.Visible = true;
                        hdnpdfViewer5.Value = finalCustomefile5;

                    }
                }
                catch (Exception ex)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);
                }

            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Upload the necessary document to avail this leave.');", true);
                return;
            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);

        }


    }

    /// <summary>
    /// Returns the given path unchanged. When a file already exists there, it is deleted, so the
    /// following SaveAs writes a fresh file under the same name.
    /// </summary>
    private string AppendFileNumberIfExists(string file, string ext)
    {
        if (File.Exists(file))
        {
            string folder = Path.GetDirectoryName(file);
            string filename = Path.GetFileNameWithoutExtension(file);
            string extension = string.Empty;
            if (ext == string.Empty)
            {
                extension = Path.GetExtension(file);
            }

            Regex regex = new Regex(@"\(([0-9]+)\)$");
            Match match = regex.Match(filename);
            if (match.Success)
            {
                string numInBrackStr = string.Empty;
                numInBrackStr = match.Groups[1].Captures[0].Value;
                int numInBrack = int.Parse(numInBrackStr);
                numInBrack++;
                filename = filename.Replace("(" + numInBrackStr + ")", "");
            }
            // File.Delete throws when the file is read-only or in use. The calling upload
            // handler's catch turns that into the generic alert.
            if (File.Exists(file))
            {
                File.Delete(file);
            }
        }

        return file;
    }

    private bool IsInsideUploadFolder(string path)
    {
        try
        {
            // Resolves both paths with Path.GetFullPath, which removes . and .. segments, and
            // accepts only paths that start with the upload folder plus one trailing separator,
            // ignoring case. TrimEnd first keeps a folder path that already ends in a separator
            // from getting two. For example, ...\EmployeeDocumentUpload\..\x.pdf resolves to the
            // parent folder and fails, and ...\EmployeeDocumentUpload2\x.pdf fails because the
            // separator is part of the prefix. Any exception, such as one from invalid path
            // characters, returns false.
            string baseFolder = Path.GetFullPath(Server.MapPath("~/Masters/EmployeeDocumentUpload")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase);
        }
        catch
        {
            return false;
        }
    }

    protected void btnDeleteDoc_Click(object sender, EventArgs e)
    {
        // Deletes the file named in hdnDeleteDocURL only when it resolves inside the upload folder
        // and exists. It then resets every viewer slot that held that exact path and shows that
        // slot's add button again. A path outside the folder, or a missing file, changes nothing.
        if (IsInsideUploadFolder(Convert.ToString(hdnDeleteDocURL.Value)) && File.Exists(Convert.ToString(hdnDeleteDocURL.Value)))
        {
            File.Delete(Convert.ToString(hdnDeleteDocURL.Value));
            // The comparison is exact string equality, so the hidden value must match the stored
            // path character for character.
            if (hdnpdfViewer1.Value == hdnDeleteDocURL.Value)
            {
                hdnpdfViewer1.Value = string.Empty;
                btnCustomView1.Visible = false;
                btnCustomAdd1.Visible = true;
            }
            if (hdnpdfViewer2.Value == hdnDeleteDocURL.Value)
            {
                hdnpdfViewer2.Value = string.Empty;
                btnCustomView2.Visible = false;
                btnCustomAdd2.Visible = true;
            }
            if (hdnpdfViewer3.Value == hdnDeleteDocURL.Value)
            {
                hdnpdfViewer3.Value = string.Empty;
                btnCustomView3.Visible = false;
                btnCustomAdd3.Visible = true;
            }
            if (hdnpdfViewer4.Value == hdnDeleteDocURL.Value)
            {
                hdnpdfViewer4.Value = string.Empty;
                btnCustomView4.Visible = false;
                btnCustomAdd4.Visible = true;
            }
            if (hdnpdfViewer5.Value == hdnDeleteDocURL.Value)
            {
                hdnpdfViewer5.Value = string.Empty;
                btnCustomView5.Visible = false;
                btnCustomAdd5.Visible = true;
            }
        }
    }
}
