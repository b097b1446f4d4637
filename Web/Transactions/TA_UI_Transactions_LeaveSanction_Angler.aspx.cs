/*
 * Filter form for leave sanctions: the user enters a date range, employee card number, name or
 * code and ticks statuses, then View sends them as a query string to one of four view pages.
 * Page_Load turns away edition "1" and users without view rights, and reads a license flag into
 * payrollConfig that later picks the menu and the target pages. On the first request it also fills
 * the status list, pre-ticks checkboxes and sets default dates. btn_View checks that a company
 * level is chosen and that the company requires leave approval before it builds the status list
 * and redirects.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.SessionState;
    
    
    public class Transactions_TA_UI_Transactions_LeaveSanction_Angler : Base.BasePage, System.Web.SessionState.IRequiresSessionState {
        
        private Cls_CheckUser objCheckUser = new Cls_CheckUser();

        private System.Data.DataSet ds_Checkuser = new System.Data.DataSet();

        private LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();

        private cls_Common objClassCommon = new cls_Common();

        private System.Data.DataSet dsEmployeeGroup = new System.Data.DataSet();

        private System.Resources.ResourceManager rm;

        /// <summary>
        /// Working value for CurrentMonthStartDate; this shared field is overwritten on each call.
        /// </summary>
        private System.DateTime CurrentDate;

        private string gstrDateFormat;

        /// <summary>
        /// Set by the date validators from the converted text box values and read only within them.
        /// </summary>
        private string strFromDateTime;

        private string strToDateTime;

        /// <summary>
        /// Result of the license check in Page_Load: 0 selects menu 248 and the non-Angler view
        /// pages in btn_View, and any other value selects menu 260 and the Angler pages.
        /// </summary>
        private int payrollConfig;

        protected System.Web.UI.WebControls.Label lbl_Header;

        protected System.Web.UI.WebControls.SiteMapPath site;

        protected System.Web.UI.WebControls.Label lblFilter;

        protected System.Web.UI.WebControls.HiddenField Hidden1;

        protected System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;

        protected System.Web.UI.WebControls.Label lbl_EmployeeName;

        protected System.Web.UI.WebControls.TextBox txt_EmpName;

        protected AjaxControlToolkit.AutoCompleteExtender acEmpName;

        protected System.Web.UI.WebControls.Label lbl_EmployeeId;

        protected System.Web.UI.WebControls.TextBox txtEmployeeId;

        protected AjaxControlToolkit.AutoCompleteExtender acEmployeeId;

        protected System.Web.UI.HtmlControls.HtmlGenericControl trEmployeeDetails;

        protected System.Web.UI.WebControls.Label lbl_From;

        protected System.Web.UI.WebControls.TextBox txtFromDate;

        protected System.Web.UI.WebControls.Label lbl_To;

        protected System.Web.UI.WebControls.TextBox txtToDate;

        protected System.Web.UI.WebControls.CustomValidator cus_ComDate;

        protected System.Web.UI.WebControls.Label lblEmpSwipe;

        protected System.Web.UI.WebControls.TextBox txtSwipeCard;

        protected AjaxControlToolkit.AutoCompleteExtender acSwipeCardNo;

        protected System.Web.UI.WebControls.Label lbl_Status;

        protected System.Web.UI.WebControls.DropDownList ddlStatus;

        protected System.Web.UI.WebControls.CheckBox cbAll;

        protected System.Web.UI.WebControls.CheckBox CbApproved;

        protected System.Web.UI.WebControls.CheckBox CBForwarded;

        protected System.Web.UI.WebControls.CheckBox CBPending;

        protected System.Web.UI.WebControls.CheckBox CBRejected;

        protected System.Web.UI.WebControls.CheckBox CBResend;

        protected System.Web.UI.WebControls.CheckBox CBReply;

        protected UserControls_TA_uc_OrgLevelFilter_Updated TA_UC_Organisation;

        protected System.Web.UI.WebControls.LinkButton btn_View;

        protected override void Page_Load(object sender, System.EventArgs e) {
            base.Page_Load(sender, e);
            // Edition "1" never reaches the form.
            if ((this.Session["Edition"].ToString() == "1")) {
                this.Response.Redirect("TransactionLandingPage.aspx");
            }
            // Evaluated on every request, postbacks included, because btn_View reads it.
            this.payrollConfig = this.objClassCommon.CheckPageExistsInLicense(185);
            if ((this.IsPostBack == false)) {
                this.CheckPages(0);
                // Hidden1 carries the session input date format to the page.
                this.Hidden1.Value = System.Convert.ToString(this.Session["IDateFormat"]);
                if ((this.payrollConfig == 0)) {
                    this.objClassCommon.menu("LeaveTransaction", "248");
                }
                else {
                    this.objClassCommon.menu("LeaveTransaction", "260");
                }
            }
            string strCultureInfo = this.Session["Session_ActiveLanguage"].ToString();
            this.rm = new System.Resources.ResourceManager(strCultureInfo, System.Reflection.Assembly.Load("App_GlobalResources"));
            System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            this.LoadStrings(ci);
            // Runs before the first-load setup, so a user without rights is redirected before any
            // data is queried.
            this.UserRights();
            if ((this.IsPostBack == false)) {
                // The list starts with only the placeholder; each of the three checks below
                // rebuilds the full list, so any one of them is enough to show all statuses.
                this.ddlStatus.Items.Clear();
                this.ddlStatus.Items.Insert(0, "-Select Status-");
                System.Data.DataSet ds1 = new System.Data.DataSet();
                ds1 = this.objLeaveApplicationEventData.GetRecordsCountLeaveReportingTo(System.Convert.ToInt32(this.Session["EmpAutoId"]));
                // Records where the user is the reporting person pre-tick Pending, and records
                // awaiting the user's sanction pre-tick Forwarded, so both boxes may end up
                // ticked.
                if ((System.Convert.ToInt32(ds1.Tables[0].Rows[0]["RecordsCount"]) > 0)) {
                    this.ddlStatus.Items.Clear();
                    this.ddlStatus.Items.Insert(0, "-Select Status-");
                    this.ddlStatus.Items.Insert(1, "All");
                    this.ddlStatus.Items.Insert(2, "Approved");
                    this.ddlStatus.Items.Insert(3, "Forwarded");
                    this.ddlStatus.Items.Insert(4, "Pending");
                    this.ddlStatus.Items.Insert(5, "Rejected");
                    this.ddlStatus.Items.Insert(6, "Resend");
                    this.ddlStatus.Items.Insert(7, "Reply");
                    this.CBPending.Checked = true;
                }
                System.Data.DataSet dsLeaveRecordsCount = new System.Data.DataSet();
                dsLeaveRecordsCount = this.objLeaveApplicationEventData.GetRecordsCountLeaveSanction(System.Convert.ToInt32(this.Session["EmpAutoId"]));
                if ((System.Convert.ToInt32(dsLeaveRecordsCount.Tables[0].Rows[0]["RecordsCount"]) > 0)) {
                    this.ddlStatus.Items.Clear();
                    this.ddlStatus.Items.Insert(0, "-Select Status-");
                    this.ddlStatus.Items.Insert(1, "All");
                    this.ddlStatus.Items.Insert(2, "Approved");
                    this.ddlStatus.Items.Insert(3, "Forwarded");
                    this.ddlStatus.Items.Insert(4, "Pending");
                    this.ddlStatus.Items.Insert(5, "Rejected");
                    this.ddlStatus.Items.Insert(6, "Resend");
                    this.ddlStatus.Items.Insert(7, "Reply");
                    this.CBForwarded.Checked = true;
                }
                // Super admins and special-rights users always get the full list, but this check
                // ticks no box for them.
                if (((this.Session["UserGroupName"].ToString() == "SuperAdmin") 
                            || (this.Session["HasSpecialRights"].ToString() == "True"))) {
                    this.ddlStatus.Items.Clear();
                    this.ddlStatus.Items.Insert(0, "-Select Status-");
                    this.ddlStatus.Items.Insert(1, "All");
                    this.ddlStatus.Items.Insert(2, "Approved");
                    this.ddlStatus.Items.Insert(3, "Forwarded");
                    this.ddlStatus.Items.Insert(4, "Pending");
                    this.ddlStatus.Items.Insert(5, "Rejected");
                    this.ddlStatus.Items.Insert(6, "Resend");
                    this.ddlStatus.Items.Insert(7, "Reply");
                }
                // The From date defaults to CurrentMonthStartDate in MDateFormat, which is the
                // first of the previous month whenever today is not the 1st.
                this.txtFromDate.Text = System.Convert.ToDateTime(this.CurrentMonthStartDate().ToString()).ToString(this.Session["MDateFormat"].ToString());
                // The To date is one month after today; the round trip through ToShortDateString
                // drops the time of day before formatting.
                this.txtToDate.Text = System.Convert.ToDateTime(System.DateTime.Now.AddMonths(1).ToShortDateString()).ToString(this.Session["MDateFormat"].ToString().Trim());
            }
        }
        
        /// <summary>
        /// Server validator: converts both boxes through DateTimeConvertion with the session
        /// MDateFormat, parses them, and accepts a To date on or after the From date (equal dates
        /// give 0 days). Any conversion or parse exception is swallowed, leaving IsValid as the
        /// validator set it.
        /// </summary>
        public void CompareDate(object s, System.Web.UI.WebControls.ServerValidateEventArgs e) {
            try {
                this.gstrDateFormat = System.Convert.ToString(this.Session["MDateFormat"]);
                this.strFromDateTime = this.objClassCommon.DateTimeConvertion(this.gstrDateFormat, this.txtFromDate.Text, "D");
                this.strToDateTime = this.objClassCommon.DateTimeConvertion(this.gstrDateFormat, this.txtToDate.Text, "D");
                System.DateTime ToDate = System.DateTime.Parse(this.strToDateTime);
                System.DateTime FromDate = System.DateTime.Parse(this.strFromDateTime);
                System.TimeSpan tmstmp = ToDate.Subtract(FromDate);
                int days = tmstmp.Days;
                if ((days >= 0)) {
                    e.IsValid = true;
                }
                else {
                    this.Message("To Date should be greater than From Date");
                    e.IsValid = false;
                }
            }
            catch {
            }
        }
        
        /// <summary>
        /// Accepts a From date no earlier than today, because TimeSpan.Days truncates toward zero:
        /// today at midnight against a current time of 14:00 gives -14 hours, which is 0 days and
        /// valid, while yesterday gives -1 day and is invalid. Exceptions leave IsValid unchanged.
        /// </summary>
        public void CompareCurrentdate(object s, System.Web.UI.WebControls.ServerValidateEventArgs e) {
            try {
                this.gstrDateFormat = System.Convert.ToString(this.Session["MDateFormat"]);
                this.strFromDateTime = this.objClassCommon.DateTimeConvertion(this.gstrDateFormat, this.txtFromDate.Text, "D");
                System.DateTime Currdate = System.DateTime.Now;
                System.DateTime FromDate = System.DateTime.Parse(this.strFromDateTime);
                System.TimeSpan tmstmp = FromDate.Subtract(Currdate);
                int days = tmstmp.Days;
                if ((days >= 0)) {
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
        /// Applies the same rule as CompareCurrentdate to the To date.
        /// </summary>
        public void CompareTodate(object s, System.Web.UI.WebControls.ServerValidateEventArgs e) {
            try {
                this.gstrDateFormat = System.Convert.ToString(this.Session["MDateFormat"]);
                this.strToDateTime = this.objClassCommon.DateTimeConvertion(this.gstrDateFormat, this.txtToDate.Text, "D");
                System.DateTime Currdate = System.DateTime.Now;
                System.DateTime tDate = System.DateTime.Parse(this.strToDateTime);
                System.TimeSpan tmstmp = tDate.Subtract(Currdate);
                int days = tmstmp.Days;
                if ((days >= 0)) {
                    e.IsValid = true;
                }
                else {
                    e.IsValid = false;
                }
            }
            catch {
            }
        }
        
        protected void btn_View_Click(object sender, System.EventArgs e) {
            // Stops if any validator on the page failed.
            if ((this.Page.IsValid == false)) {
                return;
            }
            string strPageName = string.Empty;
            int iEmployeeLevelID = System.Convert.ToInt32(this.Session["parentLevelId"]);
            int iCompanyID;
            string strMessage = string.Empty;
            string strModuleType = string.Empty;
            string strCardNo = string.Empty;
            string strName = string.Empty;
            string strCodeID = string.Empty;
            strCardNo = this.txtSwipeCard.Text;
            // Single quotes in the name and code are doubled before they go into the query string;
            // the card number is passed as typed.
            strName = this.txt_EmpName.Text.Trim().Replace("\'", "\'\'");
            strCodeID = this.txtEmployeeId.Text.Trim().Replace("\'", "\'\'");
            strPageName = "";
            // The alert script is assembled in strPageName and registered only on the three
            // early-return paths.
            strPageName = (strPageName + "<script language=\'javascript\'>");
            bool bValue = true;
            strModuleType = "LeaveSanction";
            // A null or zero parentLevelId means no company level is selected in session.
            if ((this.Session["parentLevelId"] == null)) {
                bValue = false;
            }
            else if ((System.Convert.ToInt32(this.Session["parentLevelId"]) == 0)) {
                bValue = false;
            }
            if ((bValue == false)) {
                strMessage = "Select a company";
                strPageName = (strPageName + ("alert(\'" 
                                + (strMessage + "\');")));
                strPageName = (strPageName + "</script>");
                base.RegisterStartupScript("AlertManualApproval", strPageName);
                return;
            }
            // The company comes from the parent chain of the session level, and GetApprovalStatus
            // then reads its leave-sanction setting. An empty result, when no tables are returned,
            // matches none of the branches and continues as "ApprovalRequired" does.
            iCompanyID = this.getParentCompany(System.Convert.ToInt32(this.Session["parentLevelId"]));
            strMessage = this.GetApprovalStatus(iCompanyID, strModuleType);
            if ((strMessage == "ApprovalNotRequired")) {
                strMessage = "Approval Not Required for this company";
                strPageName = (strPageName + ("alert(\'" 
                                + (strMessage + "\');")));
                strPageName = (strPageName + "</script>");
                base.RegisterStartupScript("AlertManualApproval", strPageName);
                return;
            }
            else if ((strMessage == "ApprovalRequired")) {
            }
            else if ((strMessage == "NotDefined")) {
                strMessage = "Approval Settings not defined for this company";
                strPageName = (strPageName + ("alert(\'" 
                                + (strMessage + "\');")));
                strPageName = (strPageName + "</script>");
                base.RegisterStartupScript("AlertManualApproval", strPageName);
                return;
            }
            string _strstatus = "";
            // Ticked statuses are joined in a fixed order (Approved, Pending, Resend, Forwarded,
            // Rejected, Reply) and the trailing comma is removed: Pending plus Rejected gives
            // "Pending,Rejected", and nothing ticked gives all six.
            _strstatus = (this.CbApproved.Checked ? "Approved," : _strstatus);
            _strstatus = (this.CBPending.Checked ? (_strstatus + "Pending,") : _strstatus);
            _strstatus = (this.CBResend.Checked ? (_strstatus + "Resend,") : _strstatus);
            _strstatus = (this.CBForwarded.Checked ? (_strstatus + "Forwarded,") : _strstatus);
            _strstatus = (this.CBRejected.Checked ? (_strstatus + "Rejected,") : _strstatus);
            _strstatus = (this.CBReply.Checked ? (_strstatus + "Reply,") : _strstatus);
            _strstatus = (_strstatus.Length > 0 ? _strstatus.Substring(0, (_strstatus.Length - 1)) : _strstatus);
            _strstatus = (_strstatus == "" ? "Approved,Pending,Resend,Forwarded,Rejected,Reply" : _strstatus);
            // When exactly one status is ticked and it is Forwarded or Pending, the bulk-approval
            // page is used; any other combination goes to the plain view page. payrollConfig
            // chooses between the non-Angler and Angler variants, and every variant gets the same
            // query keys that the view page reads.
            if ((this.payrollConfig == 0)) {
                if (((_strstatus == "Forwarded") 
                            || (_strstatus == "Pending"))) {
                    this.Response.Redirect(("../Transactions/TA_UI_Transactions_LeaveSanctionViewForBulkApproval.aspx?LevelId=" 
                                    + (iEmployeeLevelID 
                                    + ("&Status=" 
                                    + (_strstatus 
                                    + ("&From_Date=" 
                                    + (this.txtFromDate.Text 
                                    + ("&To_Date=" 
                                    + (this.txtToDate.Text 
                                    + ("&strSwipeCardNo=" 
                                    + (strCardNo 
                                    + ("&strEmployeeName=" 
                                    + (strName + ("&strEmployeeCodeId=" + strCodeID))))))))))))));
                }
                else {
                    this.Response.Redirect(("../Transactions/TA_UI_Transactions_LeaveSanctionView.aspx?LevelId=" 
                                    + (iEmployeeLevelID 
                                    + ("&Status=" 
                                    + (_strstatus 
                                    + ("&From_Date=" 
                                    + (this.txtFromDate.Text 
                                    + ("&To_Date=" 
                                    + (this.txtToDate.Text 
                                    + ("&strSwipeCardNo=" 
                                    + (strCardNo 
                                    + ("&strEmployeeName=" 
                                    + (strName + ("&strEmployeeCodeId=" + strCodeID))))))))))))));
                }
            }
            else if (((_strstatus == "Forwarded") 
                        || (_strstatus == "Pending"))) {
                this.Response.Redirect(("../Transactions/TA_UI_Transactions_LeaveSanctionViewForBulkApproval_Angler.aspx?LevelId=" 
                                + (iEmployeeLevelID 
                                + ("&Status=" 
                                + (_strstatus 
                                + ("&From_Date=" 
                                + (this.txtFromDate.Text 
                                + ("&To_Date=" 
                                + (this.txtToDate.Text 
                                + ("&strSwipeCardNo=" 
                                + (strCardNo 
                                + ("&strEmployeeName=" 
                                + (strName + ("&strEmployeeCodeId=" + strCodeID))))))))))))));
            }
            else {
                this.Response.Redirect(("../Transactions/TA_UI_Transactions_LeaveSanctionView_Angler.aspx?LevelId=" 
                                + (iEmployeeLevelID 
                                + ("&Status=" 
                                + (_strstatus 
                                + ("&From_Date=" 
                                + (this.txtFromDate.Text 
                                + ("&To_Date=" 
                                + (this.txtToDate.Text 
                                + ("&strSwipeCardNo=" 
                                + (strCardNo 
                                + ("&strEmployeeName=" 
                                + (strName + ("&strEmployeeCodeId=" + strCodeID))))))))))))));
            }
        }
        
        /// <summary>
        /// Calls GetOrgParentLevels_FromID with the level id on objData, then GetOrgParentLevels on
        /// the same object, and returns the LevelID of the first row as an int, or 0 when the
        /// dataset is null or has no rows.
        /// </summary>
        public int getParentCompany(int iEmployeeLevelID) {
            org_levelsEventData objData = new org_levelsEventData();
            objData.GetOrgParentLevels_FromID(iEmployeeLevelID);
            System.Data.DataSet ds = new System.Data.DataSet();
            ds = objData.GetOrgParentLevels();
            int retVal = 0;
            if (((ds != null) 
                        && (ds.Tables[0].Rows.Count > 0))) {
                retVal = System.Convert.ToInt32(ds.Tables[0].Rows[0]["LevelID"].ToString());
            }
            return retVal;
        }
        
        /// <summary>
        /// Reads the company's approval settings and treats the column named by strModule as a
        /// boolean: false gives "ApprovalNotRequired", true gives "ApprovalRequired", no rows gives
        /// "NotDefined", and a null dataset or one without tables gives an empty string.
        /// </summary>
        public string GetApprovalStatus(int intCompanyId, string strModule) {
            System.Data.DataSet tmpDs = new System.Data.DataSet();
            ShiftEvenData objData = new ShiftEvenData();
            string strRetVal = string.Empty;
            tmpDs = objData.SelectApprovalSettings(intCompanyId);
            if (((tmpDs != null) 
                        && (tmpDs.Tables.Count > 0))) {
                if ((tmpDs.Tables[0].Rows.Count > 0)) {
                    if ((System.Convert.ToBoolean(tmpDs.Tables[0].Rows[0][strModule]) == false)) {
                        strRetVal = "ApprovalNotRequired";
                    }
                    else {
                        strRetVal = "ApprovalRequired";
                    }
                }
                else {
                    strRetVal = "NotDefined";
                }
            }
            return strRetVal;
        }
        
        /// <summary>
        /// Localizes the labels, the date validator message and the View button text; the button
        /// text gets two non-breaking spaces in front.
        /// </summary>
        private void LoadStrings(System.Globalization.CultureInfo ci) {
            this.lbl_From.Text = this.rm.GetString("email_FromDate", ci);
            this.lbl_Status.Text = this.rm.GetString("email_Status", ci);
            this.lbl_To.Text = this.rm.GetString("email_ToDate", ci);
            this.cus_ComDate.ErrorMessage = this.rm.GetString("Msg_GrearterThanFrmDate", ci);
            this.lbl_Header.Text = this.rm.GetString("Menu_Transactions_LeaveSanction", ci);
            this.lbl_IndicatesMandatoryFields.Text = this.rm.GetString("IndicatesMandatoryFields", ci);
            this.btn_View.Text = ("&nbsp;&nbsp;" + this.rm.GetString("btn_View", ci));
            this.lbl_EmployeeName.Text = this.rm.GetString("email_EmployeeName", ci);
            this.lbl_EmployeeId.Text = this.rm.GetString("email_EmployeeId", ci);
            this.lblEmpSwipe.Text = this.rm.GetString("TerminalDataType_Card_No", ci);
        }
        
        /// <summary>
        /// Requires view rights on item 260 for the session user group; otherwise redirects to the
        /// landing page.
        /// </summary>
        private void UserRights() {
            this.ds_Checkuser = this.objCheckUser.checkRights(260, System.Convert.ToInt32(this.Session["userGroup_Id"]), "viewPrv");
            if ((this.ds_Checkuser.Tables[0].Rows.Count == 0)) {
                this.Response.Redirect("TransactionLandingPage.aspx");
            }
        }
        
        /// <summary>
        /// On the 15th, the previous day's Day is 14, so subtracting 14 days lands on the 1st, and
        /// AddMonths(-1) then moves to the 1st of the previous month. On the 1st itself, the
        /// previous day's Day is the previous month's length, so the result lands on the 1st of the
        /// previous month before stepping back one more. The time of day is kept.
        /// </summary>
        public System.DateTime CurrentMonthStartDate() {
            this.CurrentDate = System.DateTime.Now;
            this.CurrentDate = this.CurrentDate.AddDays(-(this.CurrentDate.AddDays(-1).Day));
            this.CurrentDate = this.CurrentDate.AddMonths(-1);
            return this.CurrentDate;
        }
        
        /// <summary>
        /// Typed access to the request's profile through Context.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Typed access to the application instance as global_asax.
        /// </summary>
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
}
