/*
 * Handles the add-loan form for a single employee. On first load it checks the add privilege,
 * fills labels from the session language's resource set and registers the client alert texts. On
 * save it looks the employee up, checks duration, amount and deduction month, then stores the
 * loan. Both database calls go through InsertLoanDetails, told apart by the @tag entry: "DOJ"
 * reads the joining date and employee code, and "I" inserts. A failed check either registers the
 * client Validation() script or redirects with a message.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Text;
using System.Drawing.Printing;
using System.Net.Mail;
using DevExpress.Web;

public partial class Masters_TA_UI_Master_LoanApplicationAdd : Base.BasePage
{
    #region Variable Declaration
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    ShiftAllocationEvendata objShiftAllocation = new ShiftAllocationEvendata();
    EmployeeEventData objEmployee = new EmployeeEventData();
    PayrollConfigurationEventData objPayroll = new PayrollConfigurationEventData();
    DataSet ds = new DataSet();
    /// <summary>
    /// Built per request in Page_Load from the session language; LoadStrings and btn_Add_Click read
    /// from it, so they rely on Page_Load having run first.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    int gintUserId;
    string gstrUserGroupName = string.Empty;
    string gstrDateFormat = string.Empty;
    cls_Common objCommon = new cls_Common();
    #endregion
    #region ReportControlsEvents
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Session_ActiveLanguage holds the resource base name looked up in the App_GlobalResources
        // assembly; ci is the thread culture, so texts come out in whatever culture the request
        // runs under.
        string strAppPath = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strAppPath, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // int.Parse needs EmpAutoID in the session as digits; an absent value becomes an empty
        // string and throws FormatException.
        gintUserId = int.Parse(Convert.ToString(Session["EmpAutoID"]));
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        DataSet ds = new DataSet();

        // Rights, labels and client alert texts are set only on the first request; the startup
        // script is not registered again on postbacks.
        if (IsPostBack == false)
        {
            UserRights();
            LoadStrings(ci);
            string Script = "";
            Script += "<script language='javascript'>";
            // Hands localized alert texts to the client functions MaxLengthh, SetAlertCheckDate
            // and SetAlertMessages; the argument order must match those functions' parameter
            // lists.
            Script += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "','" + rm.GetString("Select", ci) + "');";
            Script += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci)
               + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci)
               + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci)
               + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci)
               + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
            Script += "SetAlertMessages('" + rm.GetString("Alert_InValidTime", ci) + "','" + rm.GetString("Alert_InValidTimeFormat", ci)
               + "','" + rm.GetString("Alert_InvalidTimeMoreThan24", ci) + "','" + rm.GetString("Alert_InvalidTimeMoreThan59", ci)
               + "','" + rm.GetString("Alert_SelectInTerminal", ci) + "','" + rm.GetString("Alert_SelectPunchType", ci) + "','" + rm.GetString("Alert_FillInDate", ci)
               + "','" + rm.GetString("Alert_FillInTime", ci) + "','" + rm.GetString("Alert_SelectOutTerminal", ci) + "','" + rm.GetString("Alert_RouteName", ci)
               + "','" + rm.GetString("Alert_InTimeCorrectFormat", ci) + "','" + rm.GetString("Alert_InTimeCorrectFormat", ci)
               + "','" + rm.GetString("Alert_Are_you_sure_to_Save", ci) + "','" + rm.GetString("Alert_OutDate", ci) + "','" + rm.GetString("Alert_OutTime", ci)
               + "','" + rm.GetString("Alert_SelectInDate", ci) + "','" + rm.GetString("Alert_SelecttheRouteName", ci) + "','" + rm.GetString("Alert_Norecordsfound", ci)
               + "','" + rm.GetString("Alert_Errorinretrivingdetails", ci) + "','" + rm.GetString("Alert_SelectEntranceID", ci) + "','" + rm.GetString("Alert_SelectOutPunchType", ci) + "','" + rm.GetString("Alert_EntertheEmployeeID", ci) + "','" + rm.GetString("Validator_ManualTimeEntry_EntranceName", ci) + "','" + rm.GetString("Validator_ManualTimeEntry_Reason", ci) + "');";
            Script += "</script>";
            // Page.RegisterStartupScript keeps only the first script per key, so a later
            // registration under the same key in the same request is dropped.
            Page.RegisterStartupScript("SetAlertMessages", Script);
        }
    }

    protected void btn_Add_Click(object sender, EventArgs e)
    {
        int intLoanDuration;
        string MonthlyPayoff;
        long lngLoanAmount = 0;
        string strLoandescription = string.Empty;

        string employeeID = txt_EmployeeId.Text;
        // An empty ID registers the client Validation() script; the lookup below still runs, and a
        // missing row registers again under the same key "a", which is then ignored.
        if (employeeID == "" || Convert.ToString(employeeID) == string.Empty)
        {
            string script1 = "<script>Validation()</script>";
            Page.RegisterStartupScript("a", script1);
        }

        DataSet Dsons = new DataSet();
        Hashtable htstime = new Hashtable();
        // The "DOJ" tag makes InsertLoanDetails return the employee's DateOfJoining and
        // Employee_Code_Id instead of inserting; an ID with no row sets hdnEmployeeId to "0" and
        // stops.
        htstime.Add("@tag", "DOJ");
        htstime.Add("@employeeID", employeeID);
        Dsons = objPayroll.InsertLoanDetails(htstime);

        if (Dsons.Tables[0].Rows.Count == 0)
        {
            hdnEmployeeId.Value = "0";
            string script12 = "<script>Validation()</script>";
            Page.RegisterStartupScript("a", script12);
            return;
        }
        // Both hidden fields carry the lookup result back to the page; hdnEmployeeDOJ is also the
        // lower bound for the deduction month checked below.
        hdnEmployeeDOJ.Value = Convert.ToString(Dsons.Tables[0].Rows[0]["DateOfJoining"]);
        hdnEmployeeId.Value = Convert.ToString(Dsons.Tables[0].Rows[0]["Employee_Code_Id"]);

        short shtLoanDuration;
        // A short holds at most 32767, so text such as "40000" or "12a" fails TryParse, leaves 0,
        // and is treated like a missing duration.
        short.TryParse(txt_LoanDurationMonth.Text, out shtLoanDuration);
        intLoanDuration = shtLoanDuration;
        if (intLoanDuration == 0)
        {
            string script1 = "<script>Validation()</script>";
            Page.RegisterStartupScript("a", script1);
            return;
        }

        // Only whole numbers pass: "2500.50" fails long.TryParse and gives 0, which triggers
        // Validation() just as an explicit 0 does.
        long.TryParse(txt_LoanAmount.Text, out lngLoanAmount);
        if (lngLoanAmount == 0)
        {
            string script1 = "<script>Validation()</script>";
            Page.RegisterStartupScript("a", script1);
            return;
        }

        strLoandescription = txt_loanDescription.Text;

        // The monthly amount is the string the client left in the hidden field, stored unchanged;
        // it is not recomputed from amount and duration here.
        MonthlyPayoff = Convert.ToString(hdnMonthPayoff.Value);

        // Convert.ToDateTime parses with the current culture and throws on empty or unparsable
        // text.
        DateTime objLoanDeductionMonth = Convert.ToDateTime(txt_DeductionstartMonth.Text);

        // Only month and year are stored, as the current culture's abbreviated month name, a slash
        // and the four-digit year, so the day typed is discarded.
        String fromDatestr = objLoanDeductionMonth.ToString("MMM/yyyy");


        // The deduction month must fall on or after the joining date; an empty joining date or an
        // earlier month sends the user back to this page with a message.
        if (hdnEmployeeDOJ.Value != "" && objLoanDeductionMonth >= Convert.ToDateTime(hdnEmployeeDOJ.Value))
        {
            Hashtable htLoanDetails = new Hashtable();
            htLoanDetails.Add("@employeeID", employeeID);
            htLoanDetails.Add("@loanAmount", lngLoanAmount);
            htLoanDetails.Add("@totalDeductionMonth", intLoanDuration);
            htLoanDetails.Add("@deductionStartMonth", fromDatestr);
            htLoanDetails.Add("@monthlyDedcutAmount", MonthlyPayoff);
            htLoanDetails.Add("@loandescription", strLoandescription);
            // Tag "I" makes the same procedure insert the loan row built from the checked values.
            htLoanDetails.Add("@tag", "I");
            objPayroll.InsertLoanDetails(htLoanDetails);
            // On success the user lands on the loan list page with the localized confirmation.
            MessageWithRedirect(rm.GetString("Sucessfull_LoanEntry", ci), "TA_UI_Master_LoanEntryList.aspx");
        }
        else
        {
            MessageWithRedirect("Please check Deduction Starting Month", "TA_UI_Master_LoanApplicationAdd.aspx");
        }
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Masters/TA_UI_Master_LoanEntryList.aspx");
    }
    /// <summary>
    /// Server validation handler for the deduction month; an empty field counts as valid.
    /// </summary>
    public void CheckInDate(Object s, ServerValidateEventArgs e)
    {
        if (txt_DeductionstartMonth.Text != "")
        {
            this.gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            DateTime inDate = DateTime.Now;           
        }
        else
        {
            e.IsValid = true;
        }
    }
    /// <summary>
    /// Fills every caption and the validator message from the resource set; button texts are
    /// prefixed with two non-breaking spaces.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("LoanHeaderMasterAdd", ci);
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_LoanDescription.Text = rm.GetString("loan_Description", ci);

        lbl_LoanDeductStartingMonth.Text = rm.GetString("loan_DeductStart_Month", ci);
        lbl_LoanDurantion.Text = rm.GetString("Loan_DurationMonths", ci);
        lbl_LoanAmount.Text = rm.GetString("LoanAmount", ci);
        lbl_LoanPayoff.Text = rm.GetString("Loan_MonthlyPayoff", ci);


        lbl_TypeOfManualEntry.Text = rm.GetString("ManualTimeEntry_TypeOfManualEntry", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        CustomValidator1.ErrorMessage = rm.GetString("Validator_ManualTimeEntry_InDate", ci);
        rbtSingle.Text = rm.GetString("rbtn_EmployeeMaster_Single", ci);
        rbtGroup.Text = rm.GetString("rbtn_ManualTimeEntry_Group", ci);
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lblLoading.Text = rm.GetString("ProgressBarText", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        lblSelectEmployee.Text = rm.GetString("lblSelectEmployee", ci);
    }
    #endregion Events
    #region Methods
    /// <summary>
    /// Asks checkRights for the add privilege of the session's user group; no returned row means no
    /// right, and Response.Redirect sends the user to the landing page and ends the request.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(316, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    #endregion Methods
}
