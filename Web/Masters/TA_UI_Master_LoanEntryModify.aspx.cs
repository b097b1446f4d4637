/*
 * Edits one loan record chosen by the LoanId query string value. Every database call goes through
 * InsertLoanDetails, and the @tag value picks the operation: "S" reads the loan, "DOJ" looks up
 * the employee, and "U" writes the update. On first load the page reads the loan into the text
 * boxes, checks modify rights, sets the localized labels and registers the client alert texts.
 * Save looks up the employee's joining date and updates the loan only when the deduction start
 * month is on or after that date, then shows a message and redirects.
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
using System.Globalization;
using TA.Generic_EventArgs;
using TA.Generic_Data_Access_Layer;
public partial class Masters_TA_UI_Master_LoanEntryModify : Base.BasePage
{
    ResourceManager rm;
    CultureInfo ci;
    DataSet ds_Checkuser = new DataSet();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    ShiftAllocationEvendata objShiftAllocation = new ShiftAllocationEvendata();
    EmployeeEventData objEmployee = new EmployeeEventData();
    PayrollConfigurationEventData objPayroll = new PayrollConfigurationEventData();
    DataSet ds = new DataSet();
    string gstrDateFormat = string.Empty;
    DataSet dsLoanEntry;
    int gintUserId;
    string gstrUserGroupName;
    int gLoanEntryId;
    cls_Common objCommon = new cls_Common();
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name is the active language held in session. Every lookup below passes
        // the culture of the current thread.
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Convert.ToString turns a missing session value into an empty string, and int.Parse then
        // throws, so a session without EmpAutoID fails here.
        gintUserId = int.Parse(Convert.ToString(Session["EmpAutoID"]));
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // A missing LoanId converts to 0, and that 0 is what the "S" read and the "U" update
        // receive.
        gLoanEntryId = Convert.ToInt32(Request.QueryString["LoanId"]);

        // Loading, the rights check and the labels run only on first load. The record is read
        // before the rights check, so the read happens even for a group that is then redirected.
        if (!Page.IsPostBack)
        {
            GetManualEntryDetails();
            UserRights();
            LoadStrings(ci);

            //Alert Messages
            string strSetAlert = "";
            strSetAlert += "<script language='javascript'>";
            // Each resource text goes inside a single-quoted JavaScript string, so an apostrophe
            // in a text would end that string early. The client functions take these texts by
            // position, so the order of the arguments matters.
            strSetAlert += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "','" + rm.GetString("Select", ci) + "');";
            strSetAlert += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
            strSetAlert += "SetAlertMessages('" + rm.GetString("Alert_InValidTime", ci) + "','" + rm.GetString("Alert_InValidTimeFormat", ci) + "','" + rm.GetString("Alert_InvalidTimeMoreThan24", ci) + "','" + rm.GetString("Alert_InvalidTimeMoreThan59", ci) + "','" + rm.GetString("Alert_SelectInTerminal", ci) + "','" + rm.GetString("Alert_SelectPunchType", ci) + "','" + rm.GetString("Alert_FillInDate", ci) + "','" + rm.GetString("Alert_FillInTime", ci) + "','" + rm.GetString("Alert_SelectOutTerminal", ci) + "','" + rm.GetString("Alert_RouteName", ci) + "','" + rm.GetString("Alert_InTimeCorrectFormat", ci) + "','" + rm.GetString("Alert_InTimeCorrectFormat", ci) + "','" + rm.GetString("Alert_Are_you_sure_to_Save", ci) + "','" + rm.GetString("Alert_OutDate", ci) + "','" + rm.GetString("Alert_OutTime", ci) + "','" + rm.GetString("Alert_SelectInDate", ci) + "','" + rm.GetString("Alert_SelecttheRouteName", ci) + "','" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Errorinretrivingdetails", ci) + "','" + rm.GetString("Alert_SelectEntranceID", ci) + "','" + rm.GetString("Alert_SelectOutPunchType", ci) + "','" + rm.GetString("Alert_EntertheEmployeeID", ci) + "','" + rm.GetString("Validator_ManualTimeEntry_EntranceName", ci) + "','" + rm.GetString("Validator_ManualTimeEntry_Reason", ci) + "');";
            strSetAlert += "</script>";
            // A startup script is emitted once per key. A second registration under
            // "SetAlertMessages" in the same request would be ignored.
            Page.RegisterStartupScript("SetAlertMessages", strSetAlert);
        }
    }
    private void GetManualEntryDetails()
    {
        dsLoanEntry = new DataSet();
        DataTable dtLoanEntry = new DataTable();
        System.Collections.Hashtable htgetrecord = new System.Collections.Hashtable();
        htgetrecord.Add("@loanId", gLoanEntryId);
        htgetrecord.Add("@tag", "S");
        // Tag "S" with @loanId returns the loan row. Only the first row of the first table is
        // used.
        dsLoanEntry = objPayroll.InsertLoanDetails(htgetrecord);
        if (dsLoanEntry.Tables.Count > 0)
        {
            dtLoanEntry = dsLoanEntry.Tables[0];
            if (dtLoanEntry.Rows.Count > 0)
            {
                // Each column is checked for DBNull on its own, so a null column leaves its text
                // box as the markup sets it.
                if (dtLoanEntry.Rows[0]["Employee_Code_Id"] != System.DBNull.Value)
                {
                    txt_EmployeeId.Text = Convert.ToString(dtLoanEntry.Rows[0]["Employee_Code_Id"]);
                }
                if (dtLoanEntry.Rows[0]["Employee_FirstName"] != System.DBNull.Value)
                {
                    txt_Name.Text = Convert.ToString(dtLoanEntry.Rows[0]["Employee_FirstName"]);
                }
                if (dtLoanEntry.Rows[0]["Loan_Amount"] != System.DBNull.Value)
                {
                    txt_LoanAmount.Text = Convert.ToString(dtLoanEntry.Rows[0]["Loan_Amount"]);
                }

                if (dtLoanEntry.Rows[0]["Total_DeductionMonth"] != System.DBNull.Value)
                {
                    txt_LoanDurationMonth.Text = dtLoanEntry.Rows[0]["Total_DeductionMonth"].ToString();
                }

                if (dtLoanEntry.Rows[0]["Deduction_StartMonth"] != System.DBNull.Value)
                {
                    txt_DeductionstartMonth.Text = Convert.ToDateTime(dtLoanEntry.Rows[0]["Deduction_StartMonth"]).ToString("MMM/yyyy");
                }
                if (dtLoanEntry.Rows[0]["Monthly_DeductAmount"] != System.DBNull.Value)
                {
                    txt_Payoff.Text = dtLoanEntry.Rows[0]["Monthly_DeductAmount"].ToString();
                }
                if (dtLoanEntry.Rows[0]["Loan_Description"] != System.DBNull.Value)
                {
                    // The description goes into view state rather than a text box. The save reads
                    // txt_loanDescription instead.
                    ViewState["Loan_Description"] = dtLoanEntry.Rows[0]["Loan_Description"].ToString();
                }

            }
        }
    }
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        if (txt_EmployeeId.Text == " ")
        {
            ScriptManager.RegisterStartupScript(this, base.GetType(), "Alert", "alert('" + rm.GetString("Validator_LoanEntry_EmployeeID", ci) + "');", true);
        }
        // The update runs whatever the result of the check above. The alert is only a script that
        // the browser runs after the response.
        UpdateLoanDeatils();
    }

    private void UpdateLoanDeatils()
    {
        int intLoanPeriod;
        string strMonthPayoff;
        Int64 intLoanAmount = 0;
        string strLoanDescription = string.Empty;
        string strEmployeeId = txt_EmployeeId.Text;
        // A non-numeric employee ID makes Convert.ToInt64 throw before the employee lookup.
        if (strEmployeeId == "" || Convert.ToInt64(strEmployeeId) == 0)
        {
            string strempty = "<script>Validation()</script>";
            // These Validation scripts share the key "a", so only the first one registered in a
            // request reaches the page.
            Page.RegisterStartupScript("a", strempty);
        }
        DataSet Empds = new DataSet();
        Hashtable htemp = new Hashtable();
        htemp.Add("@tag", "DOJ");
        htemp.Add("@employeeID", strEmployeeId);
        // Tag "DOJ" returns the employee's joining date and code for the entered ID.
        Empds = objPayroll.InsertLoanDetails(htemp);
        // When no employee matches, the hidden ID is set to "0" and the method returns before
        // anything is written.
        if (Empds.Tables[0].Rows.Count == 0)
        {
            hdnEmployeeId.Value = "0";
            string strEmployeeModal = "<script>Validation()</script>";
            Page.RegisterStartupScript("a", strEmployeeModal);
            return;
        }
        hdnEmployeeDOJ.Value = Convert.ToString(Empds.Tables[0].Rows[0]["DateOfJoining"]);
        hdnEmployeeId.Value = Convert.ToString(Empds.Tables[0].Rows[0]["Employee_Code_Id"]);
        // Empty text throws a FormatException here. A duration above 32767 throws an
        // OverflowException.
        intLoanPeriod = Convert.ToInt16(txt_LoanDurationMonth.Text);
        if (intLoanPeriod == 0)
        {
            string strEmptyLoanPerios = "<script>Validation()</script>";
            Page.RegisterStartupScript("a", strEmptyLoanPerios);
        }
        intLoanAmount = Convert.ToInt64(txt_LoanAmount.Text);
        if (intLoanAmount == 0)
        {
            string strEmptyLoanAmount = "<script>Validation()</script>";
            Page.RegisterStartupScript("a", strEmptyLoanAmount);
        }
        strLoanDescription = txt_loanDescription.Text;
        // The monthly payoff sent to the database comes from the hidden field, not from the
        // txt_Payoff box, and it is passed on as text.
        strMonthPayoff = Convert.ToString(hdnMonthPayoff.Value);
        // The start month text is parsed with the current culture, and it is formatted back to
        // month and year for the stored value.
        DateTime dtDeductionStartMonth = Convert.ToDateTime(txt_DeductionstartMonth.Text);
        string strDeductionStartMonth = dtDeductionStartMonth.ToString("MMM/yyyy");
        // The update runs only when a joining date was found and the parsed start month is not
        // before it. Otherwise nothing is written.
        if (hdnEmployeeDOJ.Value != "" && dtDeductionStartMonth >= Convert.ToDateTime(hdnEmployeeDOJ.Value))
        {

            Hashtable htloan = new Hashtable();
            htloan.Add("@employeeID", strEmployeeId);
            htloan.Add("@loanAmount", intLoanAmount);
            htloan.Add("@totalDeductionMonth", intLoanPeriod); 
            htloan.Add("@deductionStartMonth", strDeductionStartMonth);
            htloan.Add("@monthlyDedcutAmount", strMonthPayoff);
            htloan.Add("@loandescription", strLoanDescription);
            // @loanId ties the update to the record loaded from the query string, with tag "U"
            // choosing the update branch.
            htloan.Add("@loanId", gLoanEntryId);
            htloan.Add("@tag", "U");
            objPayroll.InsertLoanDetails(htloan);

            // On success the message is shown and the user is sent back to the loan list.
            MessageWithRedirect(rm.GetString("Validator_LoanEntry_Modify_Sucessfull", ci), "TA_UI_Master_LoanEntryList.aspx");
        }
        else
        {
            // When the start month is before the joining date, the message is shown and the page
            // is opened again.
            MessageWithRedirect("Please check Deduction Starting Month", "TA_UI_Master_LoanEntryModify.aspx");
        }
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_LoanEntryList.aspx");
    }

    public void CheckInDate(object s, ServerValidateEventArgs e)
    {
        // Empty text counts as valid for this validator.
        if (txt_DeductionstartMonth.Text != "")
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        }
        else
        {
            e.IsValid = true;
        }
    }
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("LoanHeaderMaster", ci);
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
        // The two non-breaking spaces put a gap in front of the button caption.
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lblLoading.Text = rm.GetString("ProgressBarText", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        lblSelectEmployee.Text = rm.GetString("lblSelectEmployee", ci);
    }

    private void UserRights()
    {
        // Rights are checked for menu 317 and the "modifyPrv" privilege of the session's user
        // group. If no row comes back, the user has no modify right and is redirected to the
        // landing page.
        ds_Checkuser = objCheckUser.checkRights(317, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
}
