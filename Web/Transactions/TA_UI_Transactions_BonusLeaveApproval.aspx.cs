/*
 * Builds the bonus leave approval filter page: localized captions, a view-rights check, employee
 * category and type lists, and from/to date boxes checked by three server validators. Every
 * request loads the resource manager from the session language, captions the controls, then
 * applies the rights check. Only the first request binds the lists and fills both dates with
 * today. The date strings converted through the session date format sit in shared fields that
 * Page_Load and each validator overwrite from the text boxes. The validators allow a range only
 * when neither date is after today and the to date is not before the from date.
 */
#pragma warning disable 1591

/// <summary>
/// Transactions_TA_UI_Transactions_BonusLeaveApproval class.
/// </summary>
/// <remarks>
/// Auto-generated class.
/// </remarks>
public class Transactions_TA_UI_Transactions_BonusLeaveApproval : global::Base.BasePage, System.Web.SessionState.IRequiresSessionState {
    /// <summary>
    /// Created on each request from the session's language resource name, so LoadStrings must run
    /// after Page_Load sets it.
    /// </summary>
    System.Resources.ResourceManager rm;
    
    private global::cls_Common objCommon = new global::cls_Common();
    
    private global::Cls_CheckUser objCheckUser = new global::Cls_CheckUser();
    
    /// <summary>
    /// Holds the current thread's culture, which selects the localized variant of each resource
    /// string.
    /// </summary>
    private System.Globalization.CultureInfo ci;
    
    /// <summary>
    /// The three fields below are rewritten by Page_Load and by each validator from the text boxes,
    /// so they hold whatever the last method read and converted.
    /// </summary>
    private string strFromdate;
    
    private string gstrDateFormat;
    
    private string strTodate;
    
    private global::EmployeeEventData objEmployee = new global::EmployeeEventData();
    
    /// <summary>
    /// Holds the rights rows from the last UserRights call; it is replaced on each request.
    /// </summary>
    private System.Data.DataSet ds_Checkuser = new System.Data.DataSet();
    
    /// <summary>
    /// lblBonusLeave control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lblBonusLeave;
    
    /// <summary>
    /// lblEmployeeName control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lblEmployeeName;
    
    /// <summary>
    /// txtEmployeeName control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeName;
    
    /// <summary>
    /// lblEmployeeId control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lblEmployeeId;
    
    /// <summary>
    /// txtEmployeeId control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId;
    
    /// <summary>
    /// lblEmpCategory control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lblEmpCategory;
    
    /// <summary>
    /// ddlEmpCatagory control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpCatagory;
    
    /// <summary>
    /// lblEmpType control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lblEmpType;
    
    /// <summary>
    /// ddlEmpType control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpType;
    
    /// <summary>
    /// divEmployeeDetails control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmployeeDetails;
    
    /// <summary>
    /// lblTimePeriod control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lblTimePeriod;
    
    /// <summary>
    /// lblFrom control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lblFrom;
    
    /// <summary>
    /// txtFromDate control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtFromDate;
    
    /// <summary>
    /// lblTo control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lblTo;
    
    /// <summary>
    /// txtToDate control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtToDate;
    
    /// <summary>
    /// cus_ToDate control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.CustomValidator cus_ToDate;
    
    /// <summary>
    /// cus_ComToDate control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.CustomValidator cus_ComToDate;
    
    /// <summary>
    /// reqToDate control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator reqToDate;
    
    /// <summary>
    /// TA_uc_OrgLevel_Filter1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::UserControls_TA_uc_OrgLevelFilter_Updated TA_uc_OrgLevel_Filter1;
    
    /// <summary>
    /// PlaceHolderBonusLeave control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderBonusLeave;
    
    /// <summary>
    /// lblStatus control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lblStatus;
    
    /// <summary>
    /// ddlBonusLeaveStatus control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddlBonusLeaveStatus;
    
    /// <summary>
    /// btn_View control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btn_View;
    
    /// <summary>
    /// ValidationSummary1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    
    /// <summary>
    /// Profile property.
    /// </summary>
    protected new global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// ApplicationInstance property.
    /// </summary>
    protected new global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    /// The base Page_Load runs first, then localization and the rights check; UserRights may end
    /// the request with a redirect before any list is bound.
    /// </summary>
    protected override void Page_Load(object sender, global::System.EventArgs e) {
        base.Page_Load(sender, e);
        string temp;
        // Session_ActiveLanguage holds a resource base name in App_GlobalResources, and the
        // manager looks up every caption under it.
        temp = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(temp,System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);
        UserRights();
        // Lists and default dates are set only on the first request so posted values and view
        // state are not overwritten on postback.
        if (!IsPostBack) {
            BindingEmployeeCategoryandType();
            // Today is printed as a short date, parsed back and reformatted with the session's
            // MDateFormat, so that key must be set or ToString on it throws.
            this.txtFromDate.Text = System.Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
            this.txtToDate.Text = System.Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
        }
       
        // Recomputed on every request so later handlers see the dates currently in the boxes,
        // converted by DateConvertion from the session format.
        gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
    }
    
    protected void btn_View_Click(object sender, global::System.EventArgs e) {
    }
    
    /// <summary>
    /// Fills the category and type lists from EmployeeEventData, each with an empty filter, and
    /// gives every item a title tooltip equal to its text.
    /// </summary>
    private void BindingEmployeeCategoryandType() {
        System.Data.DataSet dsEmployee = new System.Data.DataSet();
        dsEmployee = objEmployee.SelectCategoryDetailsEmployee(string.Empty);
        if (dsEmployee != null) {
            // Binding happens only when the first table has rows; otherwise the list keeps the
            // items it already has.
            if ((dsEmployee.Tables[0].Rows.Count > 0)) {
                ddlEmpCatagory.DataSource = dsEmployee;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            // DataBind has already copied the rows into list items, so the DataSet can be disposed
            // before the tooltip loop runs.
            dsEmployee.Dispose();
            // The loop covers all items, including any present before binding, so each has a title
            // attribute that shows its full text when the list is narrow.
            foreach (System.Web.UI.WebControls.ListItem li in this.ddlEmpCatagory.Items) {
                li.Attributes.Add("title", li.Text);
            }
        }
        System.Data.DataSet ds = new System.Data.DataSet();
        ds = objEmployee.SelectTypeDetailsEmployee(string.Empty);
        if (ds != null) {
            if ((ds.Tables[0].Rows.Count > 0)) {
                ddlEmpType.DataSource = ds;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            ds.Dispose();
            foreach (System.Web.UI.WebControls.ListItem li in this.ddlEmpType.Items) {
                li.Attributes.Add("title", li.Text);
            }
        }
    }
    
    /// <summary>
    /// Server check for the from date: it passes only when the date is today or earlier.
    /// </summary>
    public void ValidateFromDate(object s, System.Web.UI.WebControls.ServerValidateEventArgs e) {
        try {
            strFromdate = this.txtFromDate.Text;
            gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            System.DateTime intcurrentdate;
            System.DateTime intFromDate;
            System.TimeSpan datediff;
            int intdays;
            // Today's date is printed in month/day/year form and parsed back, which drops the time
            // part before the subtraction.
            intcurrentdate = System.Convert.ToDateTime(System.DateTime.Today.Date.ToString("MM/dd/yyyy"));
            intFromDate = System.DateTime.Parse(strFromdate);
            // Days counts whole days from today to the from date; a from date two days after today
            // gives 2 and fails, while today gives 0 and passes.
            datediff = intFromDate.Subtract(intcurrentdate);
            intdays = datediff.Days;
            if ((intdays <= 0)) {
                e.IsValid = true;
            }
            else {
                e.IsValid = false;
            }
        }
        catch {
        }
    }
    
    /// <summary>
    /// Same rule as ValidateFromDate, applied to the to date: it passes only when the date is today
    /// or earlier.
    /// </summary>
    public void ValidateToDate(object s, System.Web.UI.WebControls.ServerValidateEventArgs e) {
        try {
            gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
            strTodate = this.txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            System.DateTime intcurrentdate;
            System.DateTime intToDate;
            System.TimeSpan datediff;
            int intdays;
            intcurrentdate = System.Convert.ToDateTime(System.DateTime.Today.Date.ToString("MM/dd/yyyy"));                
            intToDate = System.DateTime.Parse(strTodate);                
            datediff = intToDate.Subtract(intcurrentdate);
            intdays = datediff.Days;
            if ((intdays <= 0)) {
                e.IsValid = true;
            }
            else {
                e.IsValid = false;
            }
        }
        catch {
        }
    }
    
    /// <summary>
    /// Checks the order of the range: valid when the to date equals or follows the from date.
    /// </summary>
    public void CompareDate(object s, System.Web.UI.WebControls.ServerValidateEventArgs e) {
        try {
            strFromdate = this.txtFromDate.Text;
            strTodate = this.txtToDate.Text;
            gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            System.DateTime intToDate;
            System.DateTime intFromDate;
            System.TimeSpan datediff;
            int intdays;
            intToDate = System.DateTime.Parse(strTodate);
            intFromDate = System.DateTime.Parse(strFromdate);
            // To minus from in whole days; from three days before to gives 3 and passes, equal
            // dates give 0 and pass, and a to date one day before from gives -1 and fails.
            datediff = intToDate.Subtract(intFromDate);
            intdays = datediff.Days;
            if (intdays >= 0) {
                e.IsValid = true;
            }
            else {
                e.IsValid = false;
            }
        }
        catch {
        }

    }
    
    /// <summary>
    /// Sets captions from the resource manager for the ui culture in ci; a key missing from the
    /// resource set leaves that caption null.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci) {
        lblBonusLeave.Text = rm.GetString("Transaction_BonusLeave_Approval", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblStatus.Text = rm.GetString("email_Status", ci);
        btn_View.Text = rm.GetString("btn_View", ci);
        // Items[0] is indexed directly, so each list needs at least one item when this runs; on
        // the first request it runs before the lists are bound.
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
    }
    
    /// <summary>
    /// Looks up the view right for right id 92 and the session's user group, and shows or hides the
    /// view button from it.
    /// </summary>
    private void UserRights() {
        // Session userGroup_Id is converted with Convert.ToInt32, so a missing value becomes 0
        // rather than throwing.
        ds_Checkuser = objCheckUser.checkRights(92, System.Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0) {
            // The button shows only when viewPrv is not null and equals 1; a null or any other
            // value hides it.
            if ((ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != System.DBNull.Value) && (System.Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)) {
                btn_View.Visible = true;
            }
            else {
                btn_View.Visible = false;
            }
        }
        else {
            // No rights row for the group sends the user to the transaction landing page, and
            // Response.Redirect with one argument ends the current response.
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    
    public Transactions_TA_UI_Transactions_BonusLeaveApproval() {
    }
}
#pragma warning restore 1591
