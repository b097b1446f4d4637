/*
 * Renders a configuration page listing the fixed set of employee API parameters: name, data type,
 * length and whether each is mandatory. Page_Load checks page access and builds the menu only on
 * the first request. On every request it reloads the resource manager for the session language.
 * The first request also fills the header text, enforces modify rights, which may redirect, and
 * loads the employee's language data. The parameter table is rebuilt on every request and rendered
 * into tblEmployee by GenerateTable. GenerateMenu separately composes HTML menu strings into
 * session keys from per-group menu queries.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Web.UI.WebControls;

/// <summary>
/// _Masters_TA_UI_Master_APIList_aspx 的控制項欄位。
/// </summary>
public class Masters_TA_UI_Master_APIList : Base.BasePage, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// lbl_Header 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生欄位。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    
    /// <summary>
    /// site 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生欄位。
    /// </remarks>
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    
    /// <summary>
    /// Label1 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生欄位。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label Label1;
    
    /// <summary>
    /// discriptionValuse 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生欄位。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl discriptionValuse;
    
    /// <summary>
    /// labl2 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生欄位。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl labl2;
    
    /// <summary>
    /// PH_Personal 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生欄位。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl PH_Personal;
    
    /// <summary>
    /// tblEmployee 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生欄位。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Table tblEmployee;
    
    /// <summary>
    /// PH_Official 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生欄位。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl PH_Official;
    
    /// <summary>
    /// lblResponse 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生欄位。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblResponse;
    
    /// <summary>
    /// PH_LeavePolicy 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生欄位。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl PH_LeavePolicy;
    
    /// <summary>
    /// Resource lookup for the session's active language, created in Page_Load and recreated by
    /// GenerateMenu; LoadStrings reads it.
    /// </summary>
    private ResourceManager rm;
    private string source_Language;
    private CultureInfo ci;
    
    private MultiLingualEventData objMultiLingualEventData = new MultiLingualEventData();
    /// <summary>
    /// Replaced by setActiveLanguage with the result for the signed-in employee.
    /// </summary>
    private DataSet ds_MultiLingual = new DataSet();
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Holds the rights query result that UserRights tests for rows.
    /// </summary>
    private DataSet ds_Checkuser = new DataSet();
    private cls_Common objCommon = new cls_Common();
    
    /// <summary>
    /// Profile 屬性。
    /// </summary>
    /// <remarks>
    /// 自動產生屬性。
    /// </remarks>
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// ApplicationInstance 屬性。
    /// </summary>
    /// <remarks>
    /// 自動產生屬性。
    /// </remarks>
    protected new global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected override void Page_Load(object sender, EventArgs e) {
        base.Page_Load(sender, e);
        if (!Page.IsPostBack) {
            // CheckPages and the menu call receive the same page number, 330, one as int and one
            // as string.
            CheckPages(330);
            objCommon.menu("Configuration", "330");
        }
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name comes from the session language, so each language maps to its own
        // resource set in App_GlobalResources.
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Direction is re-read from the resources and stored in session on every request,
        // including postbacks.
        Session["Direction"] = rm.GetString("Direction", ci);
        if (!IsPostBack) {
            LoadStrings(ci);
            // Response.Redirect(string) ends the response, so when rights are missing the language
            // steps after this call do not run.
            UserRights();
            fillLanguage();
            setActiveLanguage(Convert.ToInt32(Session["EmpAutoID"]));
        }
        // Runs on postbacks too: rows added to a Table control in code are not restored from view
        // state, so skipping this would leave tblEmployee empty after a postback.
        BindEmployeeData();
    }
    
    private void LoadStrings(CultureInfo ci) {
        lbl_Header.Text = rm.GetString("SystemSettings_APIMaster", ci);
    }
    
    private void BindEmployeeData() {
        DataTable dt = new DataTable();
        // Column order here fixes the column order of the rendered table, since GenerateTable
        // walks Columns and ItemArray in sequence.
        dt.Columns.Add("API Parameter", typeof(string));
        dt.Columns.Add("Type", typeof(string));
        dt.Columns.Add("Length", typeof(int));
        dt.Columns.Add("Mandatory", typeof(string));
        
        // The fourth value is either "Mandatory" or an empty string, which renders as a blank
        // cell.
        dt.Rows.Add("EmpFirstName", "nvarchar", 100, "Mandatory");
        dt.Rows.Add("EmployeeMiddleName", "nvarchar", 100, "");
        dt.Rows.Add("EmployeeLastName", "nvarchar", 100, "");
        dt.Rows.Add("FatherName", "nvarchar", 100, "");
        dt.Rows.Add("MotherName", "nvarchar", 100, "");
        dt.Rows.Add("DateofBirth", "datetime", 8, "");
        dt.Rows.Add("DateofBirth_Record", "datetime", 8, "");
        dt.Rows.Add("BloodGroup", "nvarchar", 20, "");
        dt.Rows.Add("OfficialMailID", "nvarchar", 200, "");
        dt.Rows.Add("ContactAddress", "nvarchar", 510, "");
        dt.Rows.Add("PermanentAddress", "nvarchar", 510, "");
        dt.Rows.Add("PhoneNumber", "nvarchar", 100, "");
        dt.Rows.Add("MobileNumber", "nvarchar", 100, "");
        dt.Rows.Add("Gender", "nvarchar", 20, "Mandatory");
        dt.Rows.Add("MaritalStatus", "nvarchar", 20, "");
        dt.Rows.Add("Nationality", "nvarchar", 100, "");
        dt.Rows.Add("ReligionName", "int", 4, "");
        dt.Rows.Add("PersonalMailID", "nvarchar", 200, "");
        dt.Rows.Add("PassportNo", "nvarchar", 100, "");
        dt.Rows.Add("PassportExpiryDate", "datetime", 8, "");
        dt.Rows.Add("VisaNo", "nvarchar", 100, "");
        dt.Rows.Add("VisaExpiryDate", "datetime", 8, "");
        dt.Rows.Add("EmployeeCardID", "nvarchar", 30, "Mandatory");
        dt.Rows.Add("SwipeCardNo", "nvarchar", 30, "Mandatory");
        dt.Rows.Add("DateOfJoining", "datetime", 8, "Mandatory");
        dt.Rows.Add("QualificationJoiningTime", "nvarchar", 100, "");
        dt.Rows.Add("QualificationDuringEmployment", "nvarchar", 100, "");
        dt.Rows.Add("CompOff_Eligible", "bit", 1, "");
        dt.Rows.Add("OT_Eligible", "bit", 1, "");
        dt.Rows.Add("ESI_Eligible", "bit", 1, "");
        dt.Rows.Add("Hostel", "bit", 1, "");
        dt.Rows.Add("Designation", "nvarchar", 20, "Mandatory");
        dt.Rows.Add("GradeName", "nvarchar", 20, "Mandatory");
        dt.Rows.Add("GradeNo", "int", 1, "Mandatory");
        dt.Rows.Add("EmployeeType", "nvarchar", 20, "Mandatory");
        dt.Rows.Add("EmployeeCategory", "nvarchar", 20, "Mandatory");
        dt.Rows.Add("BasicSalary", "nvarchar", 20, "");
        dt.Rows.Add("OrganizationLevel1", "nvarchar", 50, "Mandatory");
        // Adds OrganizationLevel2 through OrganizationLevel10, nine optional rows, giving 48
        // parameter rows in total.
        for (int level = 2; level <= 10; level++) {
            dt.Rows.Add("OrganizationLevel" + level, "nvarchar", 50, "");
        }
        dt.Rows.Add("isFlag", "bit", 1, "Mandatory");
        
        GenerateTable(dt);
    }
    
    /// <summary>
    /// Writes one header row whose cells take the column names and the "header" CSS class. It then
    /// writes one body row per DataRow with the cells in ItemArray order. Rows are appended, so
    /// each call adds to whatever tblEmployee already holds.
    /// </summary>
    private void GenerateTable(DataTable dt) {
        TableRow headerRow = new TableRow();
        foreach (DataColumn column in dt.Columns) {
            TableHeaderCell headerCell = new TableHeaderCell();
            headerCell.Text = column.ColumnName;
            headerCell.CssClass = "header";
            headerRow.Cells.Add(headerCell);
        }
        tblEmployee.Rows.Add(headerRow);
        
        foreach (DataRow row in dt.Rows) {
            TableRow tableRow = new TableRow();
            foreach (object value in row.ItemArray) {
                TableCell cell = new TableCell();
                cell.Text = value.ToString();
                tableRow.Cells.Add(cell);
            }
            tblEmployee.Rows.Add(tableRow);
        }
    }
    
    /// <summary>
    /// Rebuilds the top menu and five left menus as HTML strings in session. Six keys are blanked
    /// first, so any menu missing from the queries ends up empty rather than stale.
    /// </summary>
    protected void GenerateMenu() {
        Session["TopMenu"] = "";
        Session["MasterLeftMenu"] = "";
        Session["OrgLeftMenu"] = "";
        Session["ReportLeftMenu"] = "";
        Session["SystemLeftMenu"] = "";
        Session["TransLeftMenu"] = "";
        
        string language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(language, Assembly.Load("App_GlobalResources"));
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        
        string demo = string.Empty;
        // The demo filter is "Standard" only when the session value is exactly that; otherwise an
        // empty string is passed to every menu query.
        if (Session["Demo"] != null && Session["Demo"].ToString() == "Standard") {
            demo = "Standard";
        }
        
        cls_Common common = new cls_Common();
        DataSet ds = new DataSet();
        
        Session["TopMenu"] = "<table border='0' cellpadding=0 cellspacing=0><tr><td width='10'>&nbsp;</td>";
        // Convert.ToInt16 of a missing session value yields 0, so without a user group the top
        // menu stays an empty one-row table.
        if (Convert.ToInt16(Session["userGroup_Id"]) != 0) {
            ds = common.getUserMenu(0, Convert.ToInt16(Session["userGroup_Id"]), demo);
            for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++) {
                string displayName = Convert.ToString(ds.Tables[0].Rows[i]["displayName"]);
                // The displayName value is used as a resource key for both the tooltip and the
                // link text, and each path is prefixed with "../".
                Session["TopMenu"] = string.Concat(Session["TopMenu"], "<td align='center'><a href='../", ds.Tables[0].Rows[i]["path"], "' title='", rm.GetString(displayName, culture), " '>", rm.GetString(displayName, culture), " </a></td>");
                // A separator cell follows every item, including the last one.
                Session["TopMenu"] = string.Concat(Session["TopMenu"], "<td width='15' align='center'>|</td>");
            }
        }
        Session["TopMenu"] = string.Concat(Session["TopMenu"], "</tr></table>");
        ds.Clear();
        ds.Dispose();
        
        // The two arrays are index-aligned, and menu index i queries getUserMenu(i + 1). For
        // example, i = 2 queries menu 3 and fills ReportLeftMenu under the Menu_Reports heading.
        string[] menuKeys = { "MasterLeftMenu", "TransLeftMenu", "ReportLeftMenu", "OrgLeftMenu", "SystemLeftMenu" };
        string[] headerKeys = { "Menu_Masters", "Menu_Transactions", "Menu_Reports", "Menu_Org_Settings", "Menu_System_Settings" };
        for (int menu = 0; menu < menuKeys.Length; menu++) {
            // Unlike the top menu, the left menus are queried even when the user group is 0.
            ds = common.getUserMenu(menu + 1, Convert.ToInt16(Session["userGroup_Id"]), demo);
            Session[menuKeys[menu]] = "<span class='LeftMenuHeader'>" + rm.GetString(headerKeys[menu], culture) + "</span>";
            for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++) {
                string displayName = Convert.ToString(ds.Tables[0].Rows[i]["displayName"]);
                // Unlike top-menu links, left-menu paths are used as stored, without the "../"
                // prefix.
                Session[menuKeys[menu]] = string.Concat(Session[menuKeys[menu]], "<a class='leftMenu' href='", ds.Tables[0].Rows[i]["path"], "' title='", rm.GetString(displayName, culture), " '>", rm.GetString(displayName, culture), " </a>");
            }
            ds.Clear();
            ds.Dispose();
        }
    }
    
    private void fillLanguage() {
    }
    
    private void setActiveLanguage(int EmpID) {
        // The employee ID comes from Session["EmpAutoID"], converted with Convert.ToInt32 in
        // Page_Load.
        ds_MultiLingual = objMultiLingualEventData.GetEmployeeLingual(EmpID);
    }
    
    private void UserRights() {
        // The rights check passes 75 and "modifyPrv" with the session user group; an empty first
        // table means no right and sends the user to SystemLandingPage.aspx.
        ds_Checkuser = objCheckUser.checkRights(75, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0) {
            Response.Redirect("SystemLandingPage.aspx");
        }
    }
}
