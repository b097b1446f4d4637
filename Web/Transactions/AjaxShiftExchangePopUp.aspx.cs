/*
 * Two session-bound pages that work on employee data through data-layer objects. The first is
 * called with EmpId and Mode in the query string. On its first request it records the logged-in
 * employee from the session and either inserts that employee's code and name or deletes the
 * employee's entry, and it swallows any failure. The second lists leave applications for
 * administrators. It redirects users who are not SuperAdmin, loads captions from a per-language
 * resource set and checks add rights. It also picks one of two data sources by the user's group,
 * kept in view state across postbacks. While rows bind, it merges the application date cell of
 * consecutive rows that share a LeaveApplication_Id, and Search and Clear re-point the grid at a
 * source to filter or reset the list.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Web;
using System.Web.Caching;
using System.Web.DynamicData;
using System.Web.SessionState;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.Web;
using DevExpress.Data.Filtering;
using System.Web.UI.DataVisualization.Charting;
using AjaxControlToolkit;


/// <summary>
///Transactions_AjaxShiftExchangePopUp 的 ASP.NET 应用程序核心类
///</summary>
public class Transactions_AjaxShiftExchangePopUp : global::Base.BasePage, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// Employee taken from the EmpId query value; both actions use it.
    /// </summary>
    private int Empid;
    
    /// <summary>
    /// Stays 0 when the session holds no EmpAutoID, and that 0 is passed on to the insert and
    /// delete calls.
    /// </summary>
    private int loginEmployeeId;
    
    /// <summary>
    ///form1 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    private string EmpCode = "";
    
    private string EmpName = "";
    
    /// <summary>
    /// Chooses the action. A new page instance serves each request, so on a postback this stays ""
    /// and neither action runs.
    /// </summary>
    private string Mode = "";
    
    private ShiftAllocationEvendata obj = new ShiftAllocationEvendata();
    
    protected override void Page_Load(object sender, EventArgs e) {
        base.Page_Load(sender, e);
        // The query values are read only on the first request; a missing EmpId or Mode key throws
        // here, before any action runs.
        if (!this.Page.IsPostBack) {
            if (this.Session["EmpAutoID"] != null) {
                loginEmployeeId = int.Parse(this.Session["EmpAutoID"].ToString());
            }
            Empid = Convert.ToInt32(this.Request.QueryString["EmpId"].ToString());
            Mode = this.Request.QueryString["Mode"].ToString();
        }
        // Any Mode other than exactly "Insert" or "Delete", case included, does nothing.
        if (Mode == "Insert") {
            InsertEmpDetails();
        }
        if (Mode == "Delete") {
            DeleteEmpDetails();
        }
    }
    
    /// <summary>
    /// Looks up the employee first so that the stored code and name come from the first row of
    /// GetEmployee's result, then passes them on with the logged-in id.
    /// </summary>
    public void InsertEmpDetails() {
        DataSet dsEmployee = new DataSet();
        try {
            dsEmployee = obj.GetEmployee(Empid);
            // An empty employee table makes this row access throw, which the empty catch absorbs,
            // so nothing is inserted and the request ends without an error.
            EmpCode = dsEmployee.Tables[0].Rows[0]["Employee_Code_Id"].ToString();
            EmpName = dsEmployee.Tables[0].Rows[0]["Employee Name"].ToString();
            obj.InsertEmpDetails(Empid, EmpCode, EmpName, loginEmployeeId);
        } catch {
        }
    }
    
    /// <summary>
    /// Any failure of the delete is swallowed, so the caller sees the same response whether or not
    /// it worked.
    /// </summary>
    public void DeleteEmpDetails() {
        try {
            obj.DeleteEmpDetails(Empid, loginEmployeeId);
        } catch {
        }
    }
    
    /// <summary>
    ///应用程序“global.asax”的 ASP.NET 应用程序实例。
    ///</summary>
    protected new ASP.global_asax ApplicationInstance {
        // Gives typed access to the application object of the current request.
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    ///控件“Profile”(类型“System.Web.Profile.DefaultProfile”)的概要属性。
    ///</summary>
    protected new System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
}
/// <summary>
///Transactions_TA_UI_Transactions_LeaveApplicationAdmin 的 ASP.NET 应用程序核心类
///</summary>
public class Transactions_TA_UI_Transactions_LeaveApplicationAdmin : global::Base.BasePage, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// Resource set for the session's active language, built on every request in Page_Load before
    /// LoadStrings reads it.
    /// </summary>
    private ResourceManager rm;
    
    /// <summary>
    ///lbl_Header 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    
    /// <summary>
    ///Hidden1 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    
    /// <summary>
    ///lblEmpSwipe 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Label lblEmpSwipe;
    
    /// <summary>
    ///txtSwipeCard 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.TextBox txtSwipeCard;
    
    /// <summary>
    ///trSwipeCardNo 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trSwipeCardNo;
    
    /// <summary>
    ///lbl_EmployeeName 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeName;
    
    /// <summary>
    ///txt_EmpName 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.TextBox txt_EmpName;
    
    /// <summary>
    ///lbl_EmployeeId 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeId;
    
    /// <summary>
    ///txtEmployeeId 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId;
    
    /// <summary>
    ///trEmployeeDetails 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trEmployeeDetails;
    
    /// <summary>
    ///lblTimePeriod 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Label lblTimePeriod;
    
    /// <summary>
    ///lblLeaveStartDate 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Label lblLeaveStartDate;
    
    /// <summary>
    ///txtLeaveStartDate 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.TextBox txtLeaveStartDate;
    
    /// <summary>
    ///btn_LeaveStartDate 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.HtmlControls.HtmlInputImage btn_LeaveStartDate;
    
    /// <summary>
    ///lblLeaveEndDate 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Label lblLeaveEndDate;
    
    /// <summary>
    ///txtLeaveEndDate 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.TextBox txtLeaveEndDate;
    
    /// <summary>
    ///btn_LeaveEndDate 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.HtmlControls.HtmlInputImage btn_LeaveEndDate;
    
    /// <summary>
    ///lbl_Error 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Label lbl_Error;
    
    /// <summary>
    ///btn_Search 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Button btn_Search;
    
    /// <summary>
    ///btn_Clear 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Button btn_Clear;
    
    /// <summary>
    ///grv_LeaveApplication 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.GridView grv_LeaveApplication;
    
    /// <summary>
    ///btn_Add 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Button btn_Add;
    
    /// <summary>
    ///ObjectDataSource1 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
    
    /// <summary>
    ///ObjectDataSource2 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///如果修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource2;
    
    /// <summary>
    /// Used by UserRights; the rights table it returns decides whether Add shows and whether the
    /// user stays on the page.
    /// </summary>
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    
    private DataSet ds_Checkuser = new DataSet();
    
    private LeaveApplicationEventData objLeaveHolidays = new LeaveApplicationEventData();
    
    private cls_Common objClassCommon = new cls_Common();
    
    private DataSet dsLeaveHolidays = new DataSet();
    
    private LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    
    /// <summary>
    /// Row-merge state that RowDataBound carries from one row to the next within a single binding:
    /// the LeaveApplication_Id of the current group and the grid index of the group's first row, or
    /// -1 for none.
    /// </summary>
    private string previousCat = "";
    
    private int firstRow = -1;
    
    /// <summary>
    /// The order matters. The group check and the redirect come first, the resource set must exist
    /// before LoadStrings, and ViewState["GroupName"] must be set on the first request before it is
    /// read at the end and by Search and Clear.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e) {
        base.Page_Load(sender, e);
        if (!this.Page.IsPostBack) {
            // Keeps the session's IDateFormat in a hidden field so the page's client side can read
            // it.
            Hidden1.Value = Convert.ToString(this.Session["IDateFormat"]);
            base.CheckPages(0);
        }
        // Every request from a user whose session group is not exactly "SuperAdmin" is sent to the
        // ordinary leave application page. Response.Redirect ends the request at this point.
        if (Convert.ToString(this.Session["UserGroupName"]) != "SuperAdmin") {
            this.Response.Redirect("TA_UI_Transactions_LeaveApplication.aspx");
        }
        string language = Convert.ToString(this.Session["Session_ActiveLanguage"]);
        // The session language string names the resource set inside App_GlobalResources; an
        // unknown name fails only when GetString is first called.
        rm = new ResourceManager(language, Assembly.Load("App_GlobalResources"));
        System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        LoadStrings(culture);
        // Runs on postbacks too, so the Add button visibility and the landing-page redirect are
        // checked again on every request.
        UserRights();
        if (!this.Page.IsPostBack) {
            btn_Add.Focus();
            dsLeaveHolidays = objLeaveHolidays.SelectRestrictedHolidayDetails(Convert.ToInt32(this.Session["EmpAutoId"]));
            DataSet dsGroup = new DataSet();
            // Chooses the listing source from the group returned by GetEmployeeGroupName.
            // SuperAdmin, or a session flag HasSpecialRights of "True", gets ObjectDataSource2;
            // everyone else gets ObjectDataSource1 with the name and level columns hidden.
            dsGroup = objLeaveApplicationEventData.GetEmployeeGroupName(Convert.ToInt32(this.Session["EmpAutoId"]));
            if (dsGroup.Tables[0].Rows.Count > 0) {
                if (dsGroup.Tables[0].Rows[0]["GroupName"].ToString() == "SuperAdmin" || Convert.ToString(this.Session["HasSpecialRights"]) == "True") {
                    grv_LeaveApplication.DataSourceID = "";
                    grv_LeaveApplication.DataSourceID = ObjectDataSource2.ID;
                    this.ViewState["GroupName"] = "SuperAdmin";
                } else {
                    grv_LeaveApplication.DataSourceID = ObjectDataSource1.ID;
                    // Columns 2 and 3 are the ones LoadStrings captions as employee name and level
                    // name.
                    grv_LeaveApplication.Columns[2].Visible = false;
                    grv_LeaveApplication.Columns[3].Visible = false;
                    this.ViewState["GroupName"] = "Normal";
                }
            } else {
                grv_LeaveApplication.DataSourceID = ObjectDataSource1.ID;
                grv_LeaveApplication.Columns[2].Visible = false;
                grv_LeaveApplication.Columns[3].Visible = false;
                this.ViewState["GroupName"] = "Normal";
            }
        }
        // Read on every request, postbacks included; view state keeps the value from the first
        // load, so the employee and card filter rows stay hidden for normal users.
        if (this.ViewState["GroupName"].ToString() == "Normal") {
            trSwipeCardNo.Visible = false;
            trEmployeeDetails.Visible = false;
        }
    }
    
    /// <summary>
    /// Opens the separate page that adds several leave applications.
    /// </summary>
    protected void btn_Add_Click(object sender, EventArgs e) {
        this.Response.Redirect("TA_UI_Transactions_MultipleLeaveApplicationAdd.aspx");
    }
    
    protected void btn_Cancel_Click(object sender, EventArgs e) {
    }
    
    /// <summary>
    /// Sets every caption from the resource set in the given culture; a key missing from the set
    /// yields null and leaves the caption empty.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci) {
        lbl_Header.Text = rm.GetString("Transactions_LeaveApplication", ci);
        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblTimePeriod.Text = rm.GetString("ShiftExchange_DateRange", ci);
        lblLeaveStartDate.Text = rm.GetString("email_FromDate", ci);
        lblLeaveEndDate.Text = rm.GetString("email_ToDate", ci);
        // The two non-breaking spaces leave room before the button text.
        btn_Search.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Search", ci);
        btn_Clear.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Clear", ci);
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        grv_LeaveApplication.Columns[1].HeaderText = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        grv_LeaveApplication.Columns[1].HeaderText = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        grv_LeaveApplication.Columns[2].HeaderText = rm.GetString("email_EmployeeName", ci);
        grv_LeaveApplication.Columns[3].HeaderText = rm.GetString("LevelDetails_LevelName", ci);
        grv_LeaveApplication.Columns[4].HeaderText = rm.GetString("Report_Duration", ci);
        grv_LeaveApplication.Columns[6].HeaderText = rm.GetString("email_Status", ci);
        grv_LeaveApplication.Columns[7].HeaderText = rm.GetString("email_Status", ci);
        grv_LeaveApplication.Columns[8].HeaderText = rm.GetString("email_Remarks", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
    }
    
    /// <summary>
    /// For each data row it reformats the application date and the duration into the session's
    /// MDateFormat. It then merges cell 1 of rows that follow each other with the same
    /// LeaveApplication_Id into a single cell spanning them.
    /// </summary>
    protected void grv_LeaveApplication_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e) {
        if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow) {
            System.Web.UI.WebControls.Label lblAppDate = (System.Web.UI.WebControls.Label)e.Row.Cells[1].FindControl("AppDate1");
            // The label arrives with the bound date text; it is parsed with the current culture
            // and rewritten in MDateFormat.
            lblAppDate.Text = Convert.ToDateTime(lblAppDate.Text.ToString()).ToString(this.Session["MDateFormat"].ToString());
            e.Row.Cells[1].Controls.Add(lblAppDate);
            System.Web.UI.WebControls.Label lblDuration = (System.Web.UI.WebControls.Label)e.Row.Cells[4].FindControl("lbl_Duration");
            // Splitting on the characters ' ' and '-' turns "01/05/2020 - 03/05/2020" into
            // "01/05/2020", "", "", "03/05/2020", so the two dates are at index 0 and index 3.
            string[] durationParts = lblDuration.Text.Split(" - ".ToCharArray());
            string fromDate = Convert.ToDateTime(durationParts[0]).ToString(this.Session["MDateFormat"].ToString());
            string toDate = Convert.ToDateTime(durationParts[3]).ToString(this.Session["MDateFormat"].ToString());
            // A one-day leave shows a single date instead of a range.
            if (fromDate == toDate) {
                lblDuration.Text = fromDate;
            } else {
                lblDuration.Text = fromDate + "&nbsp; To &nbsp;" + toDate;
            }
            DataRowView rowView = (DataRowView)e.Row.DataItem;
            // Example: three rows with application id 7 at grid rows 0, 1 and 2. Row 0 starts the
            // group with firstRow 0. Row 1 sets row 0's cell 1 RowSpan from 0 to 2 and removes its
            // own cell 1. Row 2 raises the RowSpan to 3 and removes its own cell 1.
            if (previousCat == rowView["LeaveApplication_Id"].ToString()) {
                if (grv_LeaveApplication.Rows.Count >= 1) {
                    if (firstRow < grv_LeaveApplication.Rows.Count) {
                        // A RowSpan of 0 means no span has been set yet, so the first merged row
                        // makes it 2 instead of 1.
                        if (grv_LeaveApplication.Rows[firstRow].Cells[1].RowSpan == 0) {
                            grv_LeaveApplication.Rows[firstRow].Cells[1].RowSpan = 2;
                        } else {
                            grv_LeaveApplication.Rows[firstRow].Cells[1].RowSpan += 1;
                        }
                        // The removal happens after cell 4 is formatted, because removing cell 1
                        // shifts the index of every later cell in this row.
                        e.Row.Cells.RemoveAt(1);
                    } else {
                        // If firstRow is not an index within Rows, the group is dropped and the
                        // state is cleared, so the next row starts fresh.
                        e.Row.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
                        previousCat = "";
                        firstRow = -1;
                    }
                }
            } else {
                // A new application id starts a new group at this row.
                e.Row.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
                previousCat = rowView["LeaveApplication_Id"].ToString();
                firstRow = e.Row.RowIndex;
            }
        }
    }
    
    /// <summary>
    /// Asks checkRights for the rights of the session's userGroup_Id. If the table has a row, an
    /// addPrv of exactly 1 shows Add; null or any other value hides it. If the table is empty, the
    /// user is sent to the transaction landing page.
    /// </summary>
    private void UserRights() {
        ds_Checkuser = objCheckUser.checkRights(22, Convert.ToInt32(this.Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0) {
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1) {
                btn_Add.Visible = true;
                return;
            }
            btn_Add.Visible = false;
            return;
        }
        this.Response.Redirect("TransactionLandingPage.aspx");
    }
    
    /// <summary>
    /// Clears the filters and the error text, then reloads the unfiltered list.
    /// </summary>
    protected void btn_Clear_Click(object sender, EventArgs e) {
        grid_RestoreDefault();
        lbl_Error.Text = string.Empty;
    }
    
    /// <summary>
    /// Empties every filter box and goes back to the first page. It then re-points the grid at the
    /// source for the group stored in view state, which makes the grid bind again from that source.
    /// </summary>
    private void grid_RestoreDefault() {
        txt_EmpName.Text = string.Empty;
        txtEmployeeId.Text = string.Empty;
        txtLeaveStartDate.Text = string.Empty;
        txtLeaveEndDate.Text = string.Empty;
        txtSwipeCard.Text = string.Empty;
        grv_LeaveApplication.PageIndex = 0;
        if (this.ViewState["GroupName"].ToString() == "SuperAdmin") {
            grv_LeaveApplication.DataSourceID = ObjectDataSource2.ID;
            return;
        }
        grv_LeaveApplication.DataSourceID = ObjectDataSource1.ID;
    }
    
    protected void btn_Search_Click(object sender, EventArgs e) {
        FillGrid_Search();
    }
    
    /// <summary>
    /// Checks the filter inputs and either empties the grid or re-points it at the group's source
    /// from the first page.
    /// </summary>
    private void FillGrid_Search() {
        // The trimmed name and id are written back into their boxes, so the values left in the
        // controls have no outer spaces.
        string empName = txt_EmpName.Text.Trim();
        txt_EmpName.Text = empName;
        string empId = txtEmployeeId.Text.Trim();
        txtEmployeeId.Text = empId;
        string startDate = txtLeaveStartDate.Text;
        string endDate = txtLeaveEndDate.Text;
        bool restoreDefault = true;
        // Both dates go through DateConvertion with the session's MDateFormat; after that only
        // their emptiness and their Convert.ToDateTime values are used.
        string dateFormat = Convert.ToString(this.Session["MDateFormat"]);
        startDate = objClassCommon.DateConvertion(dateFormat, startDate);
        endDate = objClassCommon.DateConvertion(dateFormat, endDate);
        string swipeCard = "";
        // Doubles each single quote, so O'Neil becomes O''Neil.
        swipeCard = txtSwipeCard.Text.ToString().Trim().Replace("'", "''");
        // A SuperAdmin search with every filter empty shows no rows at all and puts the focus on
        // the name box.
        if (empName == string.Empty && empId == string.Empty && startDate == string.Empty && endDate == string.Empty && swipeCard == string.Empty && this.ViewState["GroupName"].ToString() == "SuperAdmin") {
            grv_LeaveApplication.DataSourceID = "";
            txt_EmpName.Focus();
            restoreDefault = true;
            return;
        }
        // The date pair must be both empty or both filled. Both empty searches without a date
        // range, and one filled alone empties the grid without any message.
        if (startDate == string.Empty && endDate == string.Empty) {
            restoreDefault = false;
        } else if (startDate != string.Empty && endDate != string.Empty) {
            DateTime toDate = Convert.ToDateTime(endDate);
            // Comparing only the Date parts lets From equal To; only a To earlier than From is
            // rejected with a message and an empty grid.
            if (toDate.Date < Convert.ToDateTime(startDate).Date) {
                base.Message("From date should be smaller than To date");
                grv_LeaveApplication.DataSourceID = "";
                return;
            }
            restoreDefault = false;
        } else {
            grv_LeaveApplication.DataSourceID = "";
            return;
        }
        if (restoreDefault) {
            grid_RestoreDefault();
            return;
        }
        lbl_Error.Text = string.Empty;
        // A new search always starts on the first page, whatever page was shown before.
        grv_LeaveApplication.PageIndex = 0;
        // SuperAdmin users get ObjectDataSource2 and everyone else ObjectDataSource1, the same
        // choice Page_Load makes on the first request.
        if (this.ViewState["GroupName"].ToString() == "SuperAdmin") {
            grv_LeaveApplication.DataSourceID = ObjectDataSource2.ID;
            return;
        }
        grv_LeaveApplication.DataSourceID = ObjectDataSource1.ID;
    }
    
    /// <summary>
    ///应用程序“global.asax”的 ASP.NET 应用程序实例。
    ///</summary>
    protected new ASP.global_asax ApplicationInstance {
        // Gives typed access to the application object of the current request.
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    ///控件“Profile”(类型“System.Web.Profile.DefaultProfile”)的概要属性。
    ///</summary>
    protected new System.Web.Profile.DefaultProfile Profile {
        // Typed access to the profile of the current request.
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
}
