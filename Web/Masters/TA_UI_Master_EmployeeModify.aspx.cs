/*
 * Drives an employee modify page: it checks rights, sets up localized resources, passes alert
 * texts to client-side script functions, and reads the employee id from the query string into
 * session and a hidden field. It then checks that an active year setting exists. On first load it
 * fills the dropdowns and loads the employee and leave policy details. On postback it restores the
 * chosen values from session. Last, it hides or disables sections based on year closure, license
 * checks and the session Demo and packageID values. The fill helpers bind datasets to dropdowns
 * and copy each item's text into a title attribute.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Threading;
using System.Web.Configuration;
using DataAccessLayer;
using System.Data.OleDb;
using System.Data.SqlClient;
using WebControlValidations;
using WebControlManipulations;
using Base;
using BusinessAccessLayer;

public partial class Masters_TA_UI_Master_EmployeeModify : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{  
    #region Page Load

    /// <summary>
    /// ModeToDisplay is written to session before base.Page_Load is called, so the value is already
    /// set for this request when the base handler runs.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {

        UserRights();
       
        
        Session["ModeToDisplay"] = "1";

        base.Page_Load(sender, e);

        GC.Collect();

        // Convert.ToString on a missing session entry gives an empty string rather than null; the
        // resulting text is used as the resource base name in the App_GlobalResources assembly.
        string lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(lang, System.Reflection.Assembly.Load("App_GlobalResources"));

        // Calls that pass ci look up strings in the thread's CurrentCulture, while GetString calls
        // without ci fall back to CurrentUICulture, so the two groups can resolve to different
        // cultures if those differ.
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);            // Function calling for messages

        #region alert message

        // Every resource text is placed inside a single-quoted JavaScript literal, and all calls
        // are joined into one script block registered once below.
        string strmsg = "";
        strmsg += "<script language='javascript'>";
        strmsg = strmsg + "ChMaxLengthh('" + rm.GetString("Alert_Maximumlengthis250", ci) + "');";
        strmsg = strmsg + "ChMaxLength500Fun('" + rm.GetString("Alert_Maximumlengthis500", ci) + "');";
        // SetAlertMessages reads its messages by position, so adding, removing or reordering a key
        // here shifts every later message to the wrong parameter on the client.
        strmsg = strmsg + "SetAlertMessages('" +
                                                rm.GetString("Alert_Entervalid") + "','" +
                                                rm.GetString("Alert_number") + "','" +
                                                rm.GetString("Alert_Enterchildrendetails") + "','" +
                                                rm.GetString("Alert_Enterspousedetails") + "','" +
                                                rm.GetString("Alert_SelectorganizationlevelsEmployeeMaster") + "','" +
                                                rm.GetString("Alert_EnterEmployeeFirstName") + "'," +
                                                "'" + rm.GetString("Alert_EnterEmployeeLastName") + "','" +
                                                rm.GetString("Alert_SelectDOB") + "','" +
                                                rm.GetString("Alert_InvalidDOB") + "','" +
                                                rm.GetString("Alert_InvalidDOBRecord") + "','" +
                                                rm.GetString("Alert_EnterContactAddress") + "','" +
                                                rm.GetString("Alert_EnterValidEmailId") + "'," +
                                                "'" + rm.GetString("Alert_EnterEmployeeID") + "','" +
                                                rm.GetString("Alert_EmployeeIdshouldnotexceed15digits") + "','" +
                                                rm.GetString("Alert_SelectDOJ") + "','" +
                                                rm.GetString("Alert_InvalidDOJ") + "','" +
                                                rm.GetString("Alert_SelectDesignation") + "','" +
                                                rm.GetString("Alert_EnterPassword") + "'," +
                                                "'" + rm.GetString("Alert_Passwordshouldbeatleast5character") + "','" +
                                                rm.GetString("Req_confirmpassword") + "','" +
                                                rm.GetString("ALert_PasswordAndConfirmNotMatch") + "','" +
                                                rm.GetString("Alert_EnterCardNo") + "','" +
                                                rm.GetString("Alert_SelectEffectiveDateforLevel") + "','" +
                                                rm.GetString("Alert_EnterEmployeeBasicSalary") + "'," +
                                                "'" + rm.GetString("Alert_BasicSalaryshouldbegreaterthan0") + "','" +
                                                rm.GetString("Alert_SelectDesignationEffectiveDate") + "','" +
                                                rm.GetString("Alert_SelectBasicSalaryEffectiveDate") + "','" +
                                                rm.GetString("Alert_SelectEmployeeCategory") + "','" +
                                                rm.GetString("Alert_SelectEmployeeType") + "','" +
                                                rm.GetString("Alert_SelectEffectiveDateforCategory") + "'," +
                                                "'" + rm.GetString("Alert_SelectEffectiveDateforEmployeeType") + "','" +
                                                rm.GetString("Alert_OrgLeveleffdateshouldbeequaltoDOJ") + "','" +
                                                rm.GetString("Alert_DesigeffdateshouldbeequaltoDOJ") + "','" +
                                                rm.GetString("Alert_BasicsaleffdateshouldbeequaltoDOJ") + "','" +
                                                rm.GetString("Alert_EmpCateffdateshouldbeequaltoDOJ") + "','" +
                                                rm.GetString("Alert_EmpTypeeffdateshouldbeequaltoDOJ") + "'," +
                                                "'" + rm.GetString("Alert_DOJshouldbegreaterthanDOB") + "','" +
                                                rm.GetString("Alert_ClickCalculateButtontocalProrata") + "','" +
                                                rm.GetString("Alert_InvalidPassportExpiryDate") + "','" +
                                                rm.GetString("Alert_InvalidVisaExpiryDate") + "','" +
                                                rm.GetString("Alert_InvalidAnniversaryDate") + "','" +
                                                rm.GetString("Alert_SelectLeavePolicy") + "'," +
                                                "'" + rm.GetString("Alert_SaveEmployeeInformation") + "','" +
                                                rm.GetString("Alert_ErrorretrievingdatafromAuthority") + "','" +
                                                rm.GetString("Alert_EmployeeIDalreadyexists") + "','" +
                                                rm.GetString("Alert_SwipeCardNumberAlreadyExists") + "','" +
                                                rm.GetString("Alert_ErrorinretrivingdetailsfromLeavepolicymodify") + "','" +
                                                rm.GetString("InactiveDateshouldbegreaterthanDOJ") + "','" +
                                                rm.GetString("Alert_SelectInActiveDateinOfficalTab") + "');";
        // Alert_PleaseentervalidDateandTime, Alert_Invalidvalueforhours and
        // Alert_Invalidvalueforminites appear twice because each of their slots is a separate
        // parameter of SetAlertCheckDate.
        strmsg = strmsg + "SetAlertCheckDate('" +
                                               rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" +
                                               rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" +
                                               rm.GetString("Alert_Invalidyearentry") + "','" +
                                               rm.GetString("Alert_Invalidmonthentry") + "','" +
                                               rm.GetString("Alert_Invaliddateentry") + "','" +
                                               rm.GetString("Alert_IncorrectdateformatDDMONYYYY") + "','" +
                                               rm.GetString("Alert_Entertime") + "','" +
                                               rm.GetString("Alert_Invalidvalueforhours") + "','" +
                                               rm.GetString("Alert_Invalidvalueforminites") + "','" +
                                               rm.GetString("Alert_Invalidtimeformat1") + "','" +
                                               rm.GetString("Alert_PleaseentervalidDateandTime") + "','" +
                                               rm.GetString("Alert_ValiddatemonthMMDDYYHHMM") + "','" +
                                               rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT") + "','" +
                                               rm.GetString("Alert_PleaseentervalidDateandTime") + "','" +
                                               rm.GetString("Alert_Invalidvalueforhours") + "','" +
                                               rm.GetString("Alert_Invalidvalueforminites") + "');";
        strmsg = strmsg + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";

        // The child and spouse AJAX handlers get their own message sets, passed in the same
        // positional way.
        strmsg = strmsg + "SetAlert_AjaxChild('" +
                                                rm.GetString("Alert_EntertheChildrenintherangeof1to10", ci) + "','" +
                                                rm.GetString("Alert_NoDetailsfoundinChild", ci) + "','" +
                                                rm.GetString("Alert_Errorinretrivingdetails", ci) + "','" +
                                                rm.GetString("Alert_InvalidChildDOB", ci) + "');";
        strmsg = strmsg + "SetAlert_AjaxSpouse('" +
                                                rm.GetString("Alert_EntertheSpouseintherangeof1to4", ci) + "','" +
                                                 rm.GetString("Alert_NoDetailsfoundinspouse", ci) + "','" +
                                                 rm.GetString("Alert_Errorinretrivingdetailsfromspouse", ci) + "','" +
                                                 rm.GetString("Alert_InvalidSpouseDOB", ci) + "','" +
                                                 rm.GetString("Alert_EntertheSpouseintherangeof1to10", ci) + "');";
        strmsg = strmsg + "SetAlert_LeavePolicy('" +
                                                 rm.GetString("Alert_FillLeavePolicy") + "','" +
                                                 rm.GetString("Alert_Leavepolicydurationshouldnotbeempty") + "','" +
                                                 rm.GetString("ALert_SelectDate") + "','" +
                                                 rm.GetString("Alert_InValidDate") + "','" +
                                                 rm.GetString("Alert_PolicyStartDateshouldbegreaterthantheDOJ") + "','" +
                                                 rm.GetString("Alert_PolicyDatealreadyExists") + "','" +
                                                 rm.GetString("Alert_FillStartDateandEndDate") + "','" +
                                                 rm.GetString("Alert_NoDetailsfoundinEmpLeave") + "','" +
                                                 rm.GetString("Alert_Errorinretrivingdetails") + "','" +
                                                 rm.GetString("Alert_LeavePolicyNoDetailsfoundinEmpLeave") + "','" +
                                                 rm.GetString("Alert_LeavePolicyErrorinretrivingdetails") + "','" +
                                                 rm.GetString("Alert_PolicyDateContinutyMissing") + "','" +
                                                 rm.GetString("AlertCompOffDayWise") + "','" +
                                                 rm.GetString("Master_Leave_Policy_Cannot_Delete") + "');";
        strmsg = strmsg + "Alert_LookUp('" +
                                               rm.GetString("Alert_Errorretrievingdatafromlookup", ci) +
                                                 "');";
        
        strmsg += "</script>";
        // A startup script is keyed by name, and a second registration under the same key in one
        // request is ignored, so each block below uses a distinct key.
        Page.RegisterStartupScript("SetAlertMessages", strmsg);

        // IsNewSession is true only when the session was created by this request, so the
        // new-session alert appears once per session.
        if (Session.IsNewSession)
        {
            string cstext1 = "";
            cstext1 += "<script language='javascript'>";
            cstext1 = cstext1 + "alert('" + rm.GetString("Alert_NewSessionCreated", ci) + "');";
            cstext1 += "</script>";
            Page.RegisterStartupScript("AlertShiftAllocationEmployeeModify", cstext1);
        }
        #endregion

        #region display settings block configuration
        // These sections are set to display block on the server on every request; the client-side
        // div_show functions registered later decide which one is actually shown.
        DivOfficial.Style.Add("display", "block");
        DivLeavePolicy.Style.Add("display", "block");
        DivOthers.Style.Add("display", "block");
        #endregion

        #region assign session values
        // EmployeeID comes from session EmpAutoID, while intEmpid, the record being modified,
        // comes from the Emp_Id query value; a missing value converts to 0 and a non-numeric one
        // throws FormatException.
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"]);
        intEmpid = Convert.ToInt32(Request.QueryString["Emp_Id"]);
       
        // The id is copied to session and to a hidden field so that later requests and client
        // script can read it.
        Session["ModifiyEmployeeID"] = Convert.ToString(intEmpid);
        hdf_EmpID.Value = Convert.ToString(intEmpid);

        // blnNoError is reset to true on every load, so an earlier request's state is not carried
        // over.
        blnNoError = true;

        #endregion

        #region year settings check
        // Only the first row of the first table is read; hdf_PolVal gets the from and to dates as
        // short date strings joined by an asterisk, for the client to split.
        DataSet dsSettings = new DataSet();
        dsSettings = objYearsetting.GetActiveYearSettings();
        string js = string.Empty;
        if (dsSettings.Tables.Count > 0)
        {
            if (dsSettings.Tables[0].Rows.Count > 0)
            {
                string startdate = Convert.ToString(dsSettings.Tables[0].Rows[0]["FromDate"]);
                string enddate = Convert.ToString(dsSettings.Tables[0].Rows[0]["ToDate"]);
                DateTime fromdate = Convert.ToDateTime(startdate);
                DateTime todate = Convert.ToDateTime(enddate);
                hdf_PolVal.Value = fromdate.ToShortDateString() + "*" + todate.ToShortDateString();
                intYearSettingsId = Convert.ToInt32(dsSettings.Tables[0].Rows[0]["YearSettings_Id"]);
            }
            else
            {
                // With no year setting row, the browser shows an alert and then location.replace
                // navigates to the year setting page without keeping this page in history; the
                // server still runs the rest of Page_Load.
                js += "<script language='javascript'>";
                js = js + "alert('" + rm.GetString("Alert_DefineYearSettinginOrganizationSettings", ci) + "');location.replace('../Organization Settings/Organization_YearSetting.aspx')";
                js += "</script>";
                Page.RegisterStartupScript("AlertYearSetting", js);
            }
        }
        else
        {
            // This is the same redirect, for when the dataset has no tables at all.
            js += "<script language='javascript'>";
            js = js + "alert('" + rm.GetString("Alert_DefineYearSettinginOrganizationSettings", ci) + "');location.replace('../Organization Settings/Organization_YearSetting.aspx')";
            js += "</script>";
            Page.RegisterStartupScript("AlertYearSetting", js);
        }


        #endregion

        txt_EmpFirstName.Focus();

        // EmpID is emitted as a global script variable on every request, first load and postback
        // alike.
        Page.RegisterStartupScript("pageldMod", "<script>var EmpID=" + intEmpid + "</script>");

        // On first load the lists are bound and the stored employee data loaded; on postback the
        // else branch only sets a flag.
        if (!Page.IsPostBack)
        {
            BindCustomizableFieldName();
            
            // Hidden1 carries the session's date format to the client so that date checks can use
            // it.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);

            // checkPageLoad is 0 on first load and 1 on postback, letting client code tell the two
            // apart.
            Page.RegisterStartupScript("pageld", "<script>var checkPageLoad=0</script>");
            string isChecked = "";

            // curPage is appended to "div_show" to build a function name, so it is used only if
            // every character is a letter, digit or underscore; for example "Official" calls
            // div_showOfficial(), and "x();" falls back to div_show().
            if ((Request.QueryString["curPage"] != null) && (Convert.ToString(Request.QueryString["curPage"]) != ""))
            {
                string curPage = Convert.ToString(Request.QueryString["curPage"]);
                if (IsIdentifierPart(curPage))
                {
                    isChecked = curPage;
                }
            }

            Page.RegisterStartupScript("divshow", "<script>div_show" + isChecked + "();</script>");
            // When the child or spouse count changes, the client refetches those rows by AJAX for
            // this employee.
            txt_ChildrenNo.Attributes.Add("onchange", "ajaxfunctionModify(" + intEmpid + ");");
            txt_SpouseNo.Attributes.Add("onchange", "ajaxfunctionModify_spouse(" + intEmpid + ");");
            // The religion, category and type lists are bound before GetEmpDetailsbyID and
            // fillLeavePolicyDetials run.
            BindingReligion();
            fillCategoryddl();
            fillTypeddl();
            GetEmpDetailsbyID(intEmpid);
            fillLeavePolicyDetials(intEmpid);
            // After the page renders, the children, spouse and leave policy grids are loaded on
            // the client by AJAX calls keyed by the employee id.
            Page.RegisterStartupScript("upload", "<script>ajaxfunctionModify(" + intEmpid + ")</script>");
            Page.RegisterStartupScript("spouse", "<script>ajaxfunctionModify_spouse(" + intEmpid + ")</script>");
            Page.RegisterStartupScript("Employee_LeavePolicy", "<script>ajaxLeavePolicyMod(" + intEmpid + ",'1','" + rm.GetString("Alert_ErrorinretrivingdetailsfromLeavepolicymodify", ci) + "')</script>");
            // The hidden row and control counters start at "0" on first load only, so client
            // changes to them survive postbacks.
            hdf_controlID.Value = "0";
            hdf_RowsMod.Value = "0";
            // number_only runs on each key press to filter what can be typed into the two count
            // boxes.
            txt_ChildrenNo.Attributes.Add("onkeypress", "javascript:return number_only(event,this);");
            txt_SpouseNo.Attributes.Add("onkeypress", "javascript:return number_only(event,this);");
            objCommon.menu("EmployeeMaster", "18");
        }
        else
        {
            Page.RegisterStartupScript("pageload", "<script>var checkPageLoad=1</script>");
        }

        // On postback the selected ids are read back from session; a key that is absent leaves its
        // field unchanged.
        if (IsPostBack)
        {
            Page.RegisterStartupScript("pagepost", "<script>div_show_Post()</script>");
            try
            {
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

                if (Session["Designation"] != null)
                {
                    intDesignation = Convert.ToInt32(Session["Designation"]);
                }

                if (Session["Reporting"] != null)
                {
                    // The literal "-Select-" is skipped so the placeholder text is never passed to
                    // Convert.ToInt32.
                    if (Convert.ToString(Session["Reporting"]) != "-Select-")
                    {
                        intReporting = Convert.ToInt32(Session["Reporting"]);
                    }
                }

                if (Session["LeaveSanc"] != null)
                {
                    if (Convert.ToString(Session["LeaveSanc"]) != "-Select-")
                    {
                        intLeaveSancAuthority = Convert.ToInt32(Session["LeaveSanc"]);
                    }
                }
                if (Session["Emp_Policy"] != null)
                {
                    // The cast throws InvalidCastException if the session holds something other
                    // than a DataTable; the catch below handles it.
                    dt_EmpPolicy = (DataTable)Session["Emp_Policy"];
                }

            }
            catch (Exception Ex)
            {
                // Any conversion or cast failure ends the restore at that key, so keys after it
                // are not read, and the full exception text is passed to base.Message.
                base.Message(Ex.ToString());
            }
        }

        // A result above zero from CheckYearClosed hides the leave policy duration, the policy
        // section and its three buttons on every request.
        int ispayroclosed = 0;
        ispayroclosed = objYearClosureEventdata.CheckYearClosed(intEmpid);
        if (ispayroclosed > 0)
        {
            divLeavePolicyDuration.Visible = false;
            div_Leavepolicy.Visible = false;
            btn_AddPolicy.Visible = false;
            btn_View.Visible = false;
            Button1.Visible = false;
        }

        int Isstaus = 0;
        int Isovertime = 0;
        int IslateComing = 0;
        int IsEarlyGoing = 0;

        // Each license check returns 0 when the given page is not licensed; these results are
        // combined below.
        Isstaus = objCommon.CheckPageExistsInLicense(97);
        Isovertime = objCommon.CheckPageExistsInLicense(248);
        IslateComing = objCommon.CheckPageExistsInLicense(98);
        IsEarlyGoing = objCommon.CheckPageExistsInLicense(314);

        // The status row is hidden only when all three of the first three checks return 0; the
        // fourth check controls the payroll policy section further down.
        if (Isstaus == 0 && Isovertime == 0 && IslateComing == 0)
        {
            trStatus.Style.Add("display", "none");

        }
        // In Express mode the three overtime and comp-off checkboxes are disabled and unchecked on
        // each request, which overrides any posted checked state.
        if (Session["Demo"] != null)
        {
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

        // LoadLeaveTypes runs only when Demo is set and is neither Express nor Standard; a null
        // Demo skips it.
        if (Session["Demo"] != null)
        {
            if (Convert.ToString(Session["Demo"]) != "Express" && Convert.ToString(Session["Demo"]) != "Standard")
            {
                LoadLeaveTypes();
            }
        }

        // payrollConfig is kept in a field; a value of 0 hides both the entrance label and its
        // dropdown.
        payrollConfig = objCommon.CheckPageExistsInLicense(185);
        if (payrollConfig == 0)
        {
            divlblEntrance.Style.Add("display", "none");
            divddlEntrance.Style.Add("display", "none");
        }

        // packageID is first compared as a string; the later branches call Convert.ToInt32, which
        // throws FormatException for a non-empty, non-numeric value.
        if (Convert.ToString(Session["packageID"]) != "")
        {
            if (Convert.ToString(Session["packageID"]) == "157")
            {
                // Setting display to an empty string removes the inline value, so the penalty
                // section falls back to its default display.
                divPenalty.Style.Add("display", "");
            }
            else if (Convert.ToInt32(Session["packageID"]) == 169 || Convert.ToInt32(Session["packageID"]) == 168)
            {
                // Packages 168 and 169 hide the mobile SMS section.
                DivMobileSMS.Style.Add("display", "none");
            }
            else if (Convert.ToInt32(Session["packageID"]) < 159 && Convert.ToInt32(Session["packageID"]) != 169 &&
                    Convert.ToInt32(Session["packageID"]) == 168)
            {
                DivMobileSMS.Style.Add("display", "none");
            }
        }

        if (IsEarlyGoing == 0)
        {
            // Both the payroll policy section and its placeholder are hidden when the fourth
            // license check returns 0.
            DivPayrollPolicy.Style.Add("display", "none");
            PH_Payroll.Style.Add("display", "None");
        }
        // HdnEmployeeMaster is set to the fixed text "EmployeeMaster" on every request so client
        // code can identify the page.
        HdnEmployeeMaster.Value = "EmployeeMaster";
    }
    #endregion



    #region fill TaxPolicy Details
    /// <summary>
    /// Loads tax policies by calling InsertTaxPolicy with tag "SL" and binds TaxPolicy_Id as value
    /// and TaxPolicyName as text. Unlike the category and type lists, it inserts no "Select" item.
    /// Tooltips are added even when nothing was bound.
    /// </summary>
    private void fillTaxPolicy()
    {
        DataSet ds = new DataSet();
        Hashtable ht = new Hashtable();
        ht.Add("@tag", "SL");
        ds = objPayrollData.InsertTaxPolicy(ht);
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

    /// <summary>
    /// Returns false at the first character that is not a letter, digit or underscore, so "div_2"
    /// passes and "a-b" fails. char.IsLetterOrDigit accepts Unicode letters too. An empty string
    /// returns true, which is why the caller checks for empty separately.
    /// </summary>
    private static bool IsIdentifierPart(string value)
    {
        foreach (char c in value)
        {
            if (!char.IsLetterOrDigit(c) && c != '_')
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Sets each item's title to its text so long names show in full on hover; ListItem attributes
    /// are not kept in view state, so this must run again whenever the list is rebuilt.
    /// </summary>
    private void BindTooltip(DropDownList ddl)
    {
        foreach (ListItem li in ddl.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
    #endregion
    #region fill Conveyance Allowance Details
    /// <summary>
    /// The conveyance policy set is fetched once with tag "S" and the session's parentLevelId (0 if
    /// missing), then cached in ViewState "CA_Policy". Later postbacks reuse the cached set, so a
    /// change to parentLevelId during the page's life is not reflected. The cached DataSet is
    /// serialized into the page's view state.
    /// </summary>
    private void fillConveyanceAllowvance()
    {
        DataSet ds = new DataSet();
        if (this.ViewState["CA_Policy"] != null)
        {
            ds = (DataSet)this.ViewState["CA_Policy"];
        }
        else
        {
            Hashtable ht = new Hashtable();
            ht.Add("@tag", "S");
            ht.Add("@LevelID", Convert.ToInt32(Session["parentLevelId"]));
            ds = objPayrollData.InsertandupdateConveyancePolicyDetails(ht);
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

        foreach (ListItem li in ddl_PFESI.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
    #endregion
    #region fill Category DropDown List

    /// <summary>
    /// Passes an empty query string to SelectCategoryDetailsEmployee and binds CategoryName and
    /// CategoryId. The "Select" item with value "0" is inserted after DataBind, so it is always at
    /// index 0 even when the dataset is null or empty. A repeated call rebinds and inserts exactly
    /// one new placeholder.
    /// </summary>
    private void fillCategoryddl()
    {
        DataSet CategoryDs = new DataSet();
        string strQuery = "";

        CategoryDs = objEmployee.SelectCategoryDetailsEmployee(strQuery);
        if (CategoryDs != null)
        {
            if (CategoryDs.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = CategoryDs;

                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();

            }

            CategoryDs.Dispose();
        }

        ListItem LiCategory = new ListItem();
        LiCategory.Value = "0";
        LiCategory.Text = "Select";
        ddlEmpCatagory.Items.Insert(0, LiCategory);
        foreach (ListItem li in ddlEmpCatagory.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
    #endregion

    #region fill LeavePolicy Details
    /// <summary>
    /// Only the first row of the first table is used. When its policy_Id is DBNull, the dropdown
    /// selection and both hidden fields (policy id and name) are left unchanged. Otherwise all
    /// three are set from that row.
    /// </summary>
    private void fillLeavePolicyDetials(int employeeid)
    {
        DataSet LeaveTypeDs = new DataSet();
        LeaveTypeDs = objEmployee.select_EmpLeavepolicyLeaveDetails(employeeid);

        if (LeaveTypeDs != null)
        {
            DataTable dtLeavePolicy = new DataTable();

            dtLeavePolicy = LeaveTypeDs.Tables[0];
            if (dtLeavePolicy != null)
            {
                if (dtLeavePolicy.Rows.Count > 0)
                {
                    if (dtLeavePolicy.Rows[0]["policy_Id"] != System.DBNull.Value)
                    {
                        ddl_LeavePolicy.SelectedValue = Convert.ToString(dtLeavePolicy.Rows[0]["policy_Id"]);

                        hdf_PolicyID.Value = Convert.ToString(dtLeavePolicy.Rows[0]["policy_Id"]);
                        hdf_PolicyName.Value = Convert.ToString(dtLeavePolicy.Rows[0]["PolicyName"]);

                    }
                }
                dtLeavePolicy.Dispose();
            }

            LeaveTypeDs.Dispose();
        }
    }
    #endregion

    #region fill Type DropDown List

    /// <summary>
    /// Uses the same pattern as the category list: it binds TypeName and TypeId from
    /// SelectTypeDetailsEmployee, then inserts a "Select" item with value "0" at index 0 and adds
    /// tooltips to every item, the placeholder included.
    /// </summary>
    private void fillTypeddl()
    {
        DataSet TypeDs = new DataSet();
        string strQuery = "";

        TypeDs = objEmployee.SelectTypeDetailsEmployee(strQuery);
        if (TypeDs != null)
        {
            if (TypeDs.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = TypeDs;

                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();

            }

            TypeDs.Dispose();
        }

        ListItem LiType = new ListItem();
        LiType.Value = "0";
        LiType.Text = "Select";
        ddlEmpType.Items.Insert(0, LiType);

        foreach (ListItem li in ddlEmpType.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
    #endregion

    /// <summary>
    /// Binds religions using Name as text and Id as value, with no placeholder item, so the first
    /// religion is selected by default; tooltips are added after binding.
    /// </summary>
    private void BindingReligion()
    {
        DataSet dsRleigion = new DataSet();

        dsRleigion = objEmployee.SelectReligion();

        if (dsRleigion != null)
        {
            if (dsRleigion.Tables[0].Rows.Count > 0)
            {
                ddlReligion.DataSource = dsRleigion;

                ddlReligion.DataTextField = "Name";
                ddlReligion.DataValueField = "Id";
                ddlReligion.DataBind();
            }

            dsRleigion.Dispose();
        }

        foreach (ListItem li in ddlReligion.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
}
