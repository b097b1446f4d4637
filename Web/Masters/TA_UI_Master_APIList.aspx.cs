/*
 * Shows a fixed reference table of the employee API parameters, listing each one's name, SQL type,
 * length and whether it is mandatory, after checking the user's page access and rights. Page_Load
 * runs the base load, and only on the first request checks page 330 and builds the menu. On every
 * request it then creates the resource manager named by the session language, sets the site map
 * provider, localizes the header, checks rights and rebuilds the table. Other helpers build menu
 * HTML into session strings and store the active language's resource name in the session.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web.UI.WebControls;
using Base;

public partial class Masters_TA_UI_Master_APIList : BasePage
{
    /// <summary>
    /// Used only by getActiveLanguage and setActiveLanguage to read language details into
    /// ds_MultiLingual.
    /// </summary>
    MultiLingualEventData objMultiLingualEventData = new MultiLingualEventData();

    DataSet ds_MultiLingual = new DataSet();
    /// <summary>
    /// Holds the rows returned by the rights check in UserRights; an empty first table means the
    /// user lacks the right.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();

    /// <summary>
    /// Created in Page_Load before LoadStrings runs, because LoadStrings reads from it;
    /// GenerateMenu and getActiveLanguage replace it with their own instance.
    /// </summary>
    System.Resources.ResourceManager rm;
    string source_Language;

    CultureInfo ci;

    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Rights are checked on every request, and the table is rebuilt on every request, including
    /// postbacks.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);        // activate base class Page_Load event

        // Page validity and menu setup are needed only on the first request, not on postbacks.
        if (!Page.IsPostBack)
        {
            CheckPages(330);  //Check if the Page is valid Page for the Global company or Specific and the user has access rights
            objCommon.menu("Configuration", "330");
        }

        // The session holds a resource base name such as the "Resources." plus file name string
        // that getActiveLanguage stores, resolved against the App_GlobalResources assembly.
        string activeLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(activeLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        // The converted value is discarded, but the call throws if the session has no
        // SiteMapProvider value, so the page requires one.
        Session["SiteMapProvider"].ToString();
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // Strings are looked up for the culture of the thread handling the request.
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        LoadStrings(ci);
        // If the rights check fails, Response.Redirect ends the response here, so the table below
        // is never built.
        UserRights();

        // Rows added from code to a server Table are not kept in view state, so the table must be
        // rebuilt on postbacks too.
        BindEmployeeData();
    }

    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("SystemSettings_APIMaster", ci);
    }

    /// <summary>
    /// Builds an in-memory four-column table with one row per API parameter, in display order, then
    /// hands it to GenerateTable. The Mandatory column holds either "Mandatory" or an empty string.
    /// </summary>
    private void BindEmployeeData()
    {
        DataTable dt = new DataTable();
        //Columns 
        dt.Columns.Add("API Parameter", typeof(string));
        dt.Columns.Add("Type", typeof(string));
        // Typed as int, so the third value of every row must be an integer, for example 100 or 8.
        dt.Columns.Add("Length", typeof(int));
        dt.Columns.Add("Mandatory", typeof(string));

        //Rows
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
        dt.Rows.Add("OrganizationLevel2", "nvarchar", 50, "");
        dt.Rows.Add("OrganizationLevel3", "nvarchar", 50, "");
        dt.Rows.Add("OrganizationLevel4", "nvarchar", 50, "");
        dt.Rows.Add("OrganizationLevel5", "nvarchar", 50, "");
        dt.Rows.Add("OrganizationLevel6", "nvarchar", 50, "");
        dt.Rows.Add("OrganizationLevel7", "nvarchar", 50, "");
        dt.Rows.Add("OrganizationLevel8", "nvarchar", 50, "");
        dt.Rows.Add("OrganizationLevel9", "nvarchar", 50, "");
        dt.Rows.Add("OrganizationLevel10", "nvarchar", 50, "");
        dt.Rows.Add("isFlag", "bit", 1, "Mandatory");

        // Column order in dt decides the order of both the header cells and the data cells.
        GenerateTable(dt);
    }

    /// <summary>
    /// Adds one header row built from the column names, then one row per data row with a cell per
    /// value. Each value is shown through ToString, so the int 100 becomes "100" and an empty
    /// Mandatory value gives an empty cell.
    /// </summary>
    private void GenerateTable(DataTable dt)
    {
        TableRow tr = new TableRow();

        foreach (DataColumn columns in dt.Columns)
        {
            TableHeaderCell th = new TableHeaderCell
            {
                Text = columns.ColumnName,
                CssClass = "header"
            };
            tr.Cells.Add(th);
        }

        // The header row is added before the loop so it stays first in tblEmployee.
        tblEmployee.Rows.Add(tr);
        foreach (DataRow rows in dt.Rows)
        {
            TableRow tr1 = new TableRow();

            // ItemArray follows column order, so each cell lines up under its header.
            foreach (var rows1 in rows.ItemArray)
            {
                TableCell tr0 = new TableCell
                {
                    Text = rows1.ToString()
                };
                tr1.Cells.Add(tr0);

            }
            tblEmployee.Rows.Add(tr1);
        }
    }

    /// <summary>
    /// Rebuilds six HTML menu strings in the session. The top menu comes from category 0, and the
    /// left menus come from categories 1 to 5 (masters, transactions, reports, org settings, system
    /// settings), each fetched by getUserMenu for the user's group and demo mode. Link titles and
    /// text are resource strings keyed by each row's displayName.
    /// </summary>
    protected void GenerateMenu()
    {

        // Clearing existing menu links
        Session["TopMenu"] = "";     // Top Menu Header
        Session["MasterLeftMenu"] = "";     // main Leftmenu
        Session["OrgLeftMenu"] = "";     // main Leftmenu
        Session["ReportLeftMenu"] = "";     // main Leftmenu
        Session["SystemLeftMenu"] = "";     // main Leftmenu
        Session["TransLeftMenu"] = "";     // main Leftmenu


        // Read language resources from Globalization
        CultureInfo ci;
        string activeLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(activeLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        // Stays empty unless Session["Demo"] is exactly "Standard", so getUserMenu receives either
        // "Standard" or an empty string.
        string _demo = string.Empty;
        if (Session["Demo"] != null)
        {
            if (Session["Demo"].ToString() == "Standard")
            {
                _demo = "Standard";
            }
        }

        // Create object for cls_Common
        cls_Common objCommon = new cls_Common();
        DataSet dsMenus = new DataSet();

        // The opening table tag is written even when no items follow, and the closing tag is
        // appended after the loop, so TopMenu is always one complete table.
        Session["TopMenu"] = "<table border='0' cellpadding=0 cellspacing=0><tr><td width'10'>&nbsp;</td>"; // table is openinig in Top Menu.
        // select top menus from database
        if (Convert.ToInt16(Session["userGroup_Id"]) != 0)
        {

            // Top menu items are fetched only when the user group id is non-zero.
            dsMenus = objCommon.getUserMenu(0, Convert.ToInt16(Session["userGroup_Id"]), _demo);
            for (int i = 0; i <= dsMenus.Tables[0].Rows.Count - 1; i++)
            {
                string menu = Convert.ToString(dsMenus.Tables[0].Rows[i]["displayName"]);
                // Each item adds a link cell and then a separator cell. Top menu links are
                // prefixed with "../", while left menu links use the path as stored.
                Session["TopMenu"] = Session["TopMenu"] + "<td align='center'><a href='../" + dsMenus.Tables[0].Rows[i]["path"] + "' title='" + rm.GetString(menu, ci) + " '>" + rm.GetString(menu, ci) + " </a></td>";
                Session["TopMenu"] = Session["TopMenu"] + "<td width='15' align='center'>|</td>";
            }
        }
        Session["TopMenu"] = Session["TopMenu"] + "</tr></table>";   // Table closing Tag in Top Menu.
        //End of top menu generation

        //Clear the dataset
        dsMenus.Clear();
        // The same variable is reassigned to the next category's DataSet below.
        dsMenus.Dispose();

        //Left Menu generation
        //Masters Menu Generation
        dsMenus = objCommon.getUserMenu(1, Convert.ToInt16(Session["userGroup_Id"]), _demo);
        // Each left menu starts with a localized header span, followed by one leftMenu link per
        // row.
        Session["MasterLeftMenu"] = "<span class='LeftMenuHeader'>" + rm.GetString("Menu_Masters", ci) + "</span>";
        for (int i = 0; i <= dsMenus.Tables[0].Rows.Count - 1; i++)
        {
            string menu = Convert.ToString(dsMenus.Tables[0].Rows[i]["displayName"]);
            Session["MasterLeftMenu"] = Session["MasterLeftMenu"] + "<a class='leftMenu' href='" + dsMenus.Tables[0].Rows[i]["path"] + "' title='" + rm.GetString(menu, ci) + " '>" + rm.GetString(menu, ci) + " </a>";
            ;
        }
        //Clear the dataset
        dsMenus.Clear();
        dsMenus.Dispose();

        // Transation Menu Generation
        dsMenus = objCommon.getUserMenu(2, Convert.ToInt16(Session["userGroup_Id"]), _demo);
        Session["TransLeftMenu"] = "<span class='LeftMenuHeader'>" + rm.GetString("Menu_Transactions", ci) + "</span>";
        for (int i = 0; i <= dsMenus.Tables[0].Rows.Count - 1; i++)
        {
            string menu = Convert.ToString(dsMenus.Tables[0].Rows[i]["displayName"]);
            Session["TransLeftMenu"] = Session["TransLeftMenu"] + "<a class='leftMenu' href='" + dsMenus.Tables[0].Rows[i]["path"] + "' title='" + rm.GetString(menu, ci) + " '>" + rm.GetString(menu, ci) + " </a>";
            ;
        }
        //Clear the dataset
        dsMenus.Clear();
        dsMenus.Dispose();

        //Report Menu generation
        dsMenus = objCommon.getUserMenu(3, Convert.ToInt16(Session["userGroup_Id"]), _demo);
        Session["ReportLeftMenu"] = "<span class='LeftMenuHeader'>" + rm.GetString("Menu_Reports", ci) + "</span>";
        for (int i = 0; i <= dsMenus.Tables[0].Rows.Count - 1; i++)
        {
            string menu = Convert.ToString(dsMenus.Tables[0].Rows[i]["displayName"]);
            Session["ReportLeftMenu"] = Session["ReportLeftMenu"] + "<a class='leftMenu' href='" + dsMenus.Tables[0].Rows[i]["path"] + "' title='" + rm.GetString(menu, ci) + " '>" + rm.GetString(menu, ci) + " </a>";
            ;
        }
        //Clear the dataset
        dsMenus.Clear();
        dsMenus.Dispose();

        //Org  Menu generation
        dsMenus = objCommon.getUserMenu(4, Convert.ToInt16(Session["userGroup_Id"]), _demo);
        Session["OrgLeftMenu"] = "<span class='LeftMenuHeader'>" + rm.GetString("Menu_Org_Settings", ci) + "</span>";
        for (int i = 0; i <= dsMenus.Tables[0].Rows.Count - 1; i++)
        {
            string menu = Convert.ToString(dsMenus.Tables[0].Rows[i]["displayName"]);
            Session["OrgLeftMenu"] = Session["OrgLeftMenu"] + "<a class='leftMenu' href='" + dsMenus.Tables[0].Rows[i]["path"] + "' title='" + rm.GetString(menu, ci) + " '>" + rm.GetString(menu, ci) + " </a>";
            ;
        }
        //Clear the dataset
        dsMenus.Clear();
        dsMenus.Dispose();

        dsMenus = objCommon.getUserMenu(5, Convert.ToInt16(Session["userGroup_Id"]), _demo);
        // System settings menu, built the same way from category 5.
        Session["SystemLeftMenu"] = "<span class='LeftMenuHeader'>" + rm.GetString("Menu_System_Settings", ci) + "</span>";

        for (int i = 0; i <= dsMenus.Tables[0].Rows.Count - 1; i++)
        {
            string menu = Convert.ToString(dsMenus.Tables[0].Rows[i]["displayName"]);
            Session["SystemLeftMenu"] = Session["SystemLeftMenu"] + "<a class='leftMenu' href='" + dsMenus.Tables[0].Rows[i]["path"] + "' title='" + rm.GetString(menu, ci) + " '>" + rm.GetString(menu, ci) + " </a>";
            ;
        }
        //Clear the dataset
        dsMenus.Clear();
        dsMenus.Dispose();

    }

    /// <summary>
    /// Reads the first row of the active language details and stores "Resources." plus its
    /// Resource_File_Name in the session key that Page_Load reads. It then reloads rm and the
    /// header strings. It throws if that table has no rows.
    /// </summary>
    private void getActiveLanguage()
    {

        ds_MultiLingual = objMultiLingualEventData.GetActiveLanguageDetails();
        Session["Session_ActiveLanguage"] = "";
        source_Language = "Resources." + Convert.ToString(ds_MultiLingual.Tables[0].Rows[0]["Resource_File_Name"]);
        Session["Session_ActiveLanguage"] = source_Language;

        rm = new System.Resources.ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);
    }

    private void fillLanguage()
    {
    }

    /// <summary>
    /// Loads the employee's language rows into ds_MultiLingual and changes nothing else.
    /// </summary>
    private void setActiveLanguage(int EmpID)
    {
        ds_MultiLingual = objMultiLingualEventData.GetEmployeeLingual(EmpID);
    }

    /// <summary>
    /// Checks right 75 for the user's group with "modifyPrv". When no rows come back, it redirects
    /// to SystemLandingPage.aspx, which ends the request.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(75, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");

        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("SystemLandingPage.aspx");
        }
    }
}
