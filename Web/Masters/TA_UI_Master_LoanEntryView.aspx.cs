/*
 * Shows one loan record as read-only text, chosen by the Loan_ID query string, with labels and
 * stylesheets matched to the session's language. Page_Load runs on every request and rebuilds the
 * resource manager and stylesheet links. On the first request only, it checks rights and loads the
 * record. On every request it then checks the user group, which can disable the buttons that the
 * rights check made visible. The loan row comes from the payroll data class, called with tag "S"
 * and the loan id.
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
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Reflection;

public partial class Masters_TA_UI_Master_LoanEntryView : Base.BasePage
{
    /// <summary>
    /// Built again on every request from the session's language key, because it is not kept between
    /// postbacks; LoadStrings needs it to be set before it runs.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    DataSet dsLoanEntry = new DataSet();
    /// <summary>
    /// Convert.ToInt64 of a missing query string value (null) returns 0, so a URL without Loan_ID
    /// asks for loan 0 instead of throwing.
    /// </summary>
    long getLoanID;
    long EmpID;
    PayrollConfigurationEventData objLoanEntry = new PayrollConfigurationEventData();
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string strCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strCulture, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        getLoanID = Convert.ToInt64(Request.QueryString["Loan_ID"]);
        EmpID = int.Parse(Session["EmpAutoID"].ToString());
        btn_Modify.Focus();
        loadcss();
        LoadStrings(ci);

        // Rights and record are loaded only on the first request; on postback the text boxes keep
        // their values through view state.
        if (!Page.IsPostBack)
        {
            UserRights();
            LoadStrings(ci);
            GetLoanEntryDetails();
        }


        // Runs after UserRights on every request, so any status of 1 or more disables Modify and
        // Delete even when modifyPrv or deletePrv made them visible.
        int Emp_Status = objCheckUser.CheckIndividualUser(System.Convert.ToString(Session["UserGroupName"]));

        if (Emp_Status >= 1)
        {
            btn_Modify.Enabled = false;
            btn_Delete.Enabled = false;
        }
    }
    /// <summary>
    /// Sends tag "S" with the loan id and reads only the first row of the first table. Each text
    /// box is filled only when its column is neither DBNull nor empty, so a missing value leaves
    /// the box's markup default.
    /// </summary>
    private void GetLoanEntryDetails()
    {
        dsLoanEntry = new DataSet();
        DataTable dtLoanDetail = new DataTable();

        Hashtable htLoan = new Hashtable();
        htLoan.Add("@tag", "S");
        htLoan.Add("@loanId", getLoanID);
        dsLoanEntry = objLoanEntry.InsertLoanDetails(htLoan);
        dtLoanDetail = dsLoanEntry.Tables[0];
        if (dtLoanDetail.Rows.Count > 0)
        {
            if (dtLoanDetail.Rows[0]["Employee_Code_Id"] != System.DBNull.Value && dtLoanDetail.Rows[0]["Employee_Code_Id"].ToString() != string.Empty)
            {
                txt_EmployeeId.Text = Convert.ToString(dtLoanDetail.Rows[0]["Employee_Code_Id"]);
            }
            if (dtLoanDetail.Rows[0]["Employee_FirstName"] != System.DBNull.Value && dtLoanDetail.Rows[0]["Employee_FirstName"].ToString() != string.Empty)
            {
                txt_EmployeeName.Text = Convert.ToString(dtLoanDetail.Rows[0]["Employee_FirstName"]);
            }
            if (dtLoanDetail.Rows[0]["Loan_Amount"] != System.DBNull.Value && dtLoanDetail.Rows[0]["Loan_Amount"].ToString() != string.Empty)
            {
                txt_loanAmount.Text = Convert.ToString(dtLoanDetail.Rows[0]["Loan_Amount"]);
            }
            if (dtLoanDetail.Rows[0]["Total_DeductionMonth"] != System.DBNull.Value && dtLoanDetail.Rows[0]["Total_DeductionMonth"].ToString() != string.Empty)
            {
                txt_DeductionMonth.Text = Convert.ToString(dtLoanDetail.Rows[0]["Total_DeductionMonth"]);
            }
            if (dtLoanDetail.Rows[0]["Deduction_StartMonth"] != System.DBNull.Value && dtLoanDetail.Rows[0]["Deduction_StartMonth"].ToString() != string.Empty)
            {
                txt_DeductionStartMonth.Text = Convert.ToString(dtLoanDetail.Rows[0]["Deduction_StartMonth"]);
            }
            if (dtLoanDetail.Rows[0]["Monthly_DeductAmount"] != System.DBNull.Value && dtLoanDetail.Rows[0]["Monthly_DeductAmount"].ToString() != string.Empty)
            {
                txt_MonthDueAmount.Text = Convert.ToString(dtLoanDetail.Rows[0]["Monthly_DeductAmount"]);
            }
            if (dtLoanDetail.Rows[0]["Loan_BalanceAmount"] != System.DBNull.Value && dtLoanDetail.Rows[0]["Loan_BalanceAmount"].ToString() != string.Empty)
            {
                txt_BalanceAmount.Text = Convert.ToString(dtLoanDetail.Rows[0]["Loan_BalanceAmount"]);
            }
        }
    }
    protected void btn_Modify_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Transactions/TA_UI_Transactions_ManualTimeEntryModify.aspx?MID=" + getLoanID);
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Transactions/TA_UI_Transactions_ManualTimeEntry.aspx");
    }
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
    
    }

    /// <summary>
    /// Rights are read for form 26 and the session's user group. No row at all sends the user to
    /// the landing page. A viewPrv that is DBNull or not 1 sends them to the loan add page.
    /// modifyPrv and deletePrv must be exactly 1 for their buttons to show.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(26, Convert.ToInt32(Session["userGroup_Id"]), "");

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                Response.Redirect("TA_UI_Master_LoanAddDetails.aspx");
            }

            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                btn_Modify.Visible = true;
            }
            else
            {
                btn_Modify.Visible = false;
            }

            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
            }
        }

        else
        {
            // Response.Redirect ends the response here, so no buttons are changed for a user with
            // no rights row.
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    /// <summary>
    /// Sets the page direction from the resource string "Direction". Only the culture key
    /// "Resources.Resource_AR" selects the right-to-left stylesheet set; any other key, an empty
    /// one included, gets the left-to-right set. fonts.css is the same in both.
    /// </summary>
    private void loadcss()
    {
        string strCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strCulture, Assembly.Load("App_GlobalResources"));
        CultureInfo ci;
        ci = Thread.CurrentThread.CurrentCulture;
        htmlmanualView.Attributes.Add("dir", rm.GetString("Direction", ci));
        if (strCulture == 
        "Resources.Resource_AR")
        {
                
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";
        }
    }
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("UserGroups_LoanEntry", ci);
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_loanAmount.Text = rm.GetString("loan_Amount", ci);
        lbl_DeductionMonth.Text = rm.GetString("loanDeductionMonth", ci);
        lbl_MonthDueAmount.Text = rm.GetString("Loan_DurationMonths", ci);
        lbl_DeductionStartMonth.Text = rm.GetString("loan_DeductStart_Month", ci);
        lbl_loanDescribtion.Text = rm.GetString("loanDescription", ci);
        lbl_BalanceAmount.Text = rm.GetString("loan_BalanceAmount", ci);
  

        btn_Modify.Text = rm.GetString("btn_Modify", ci);
        // The leading non-breaking spaces put a gap between each button's icon and its text.
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
      
    }
}
