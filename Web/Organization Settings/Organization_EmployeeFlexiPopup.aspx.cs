/*
 * Shows a paged grid of employees, filtered by query string values, and lets the user tick
 * employees and mark them flexible or non-flexible. Page_Load sets up resources, direction and
 * styles on every request. On first load only, it reads the shift setting of the organisation
 * level to decide which buttons and filters are usable, then binds the grid. Ticks made on other
 * pages are carried in Session["EmpIDs"] as a comma-separated list of empAutoID values: paging
 * appends the current page's ticks before rebinding, and CheckSwipes_CheckBox re-ticks matching
 * rows and removes them from the list. ViewState["dtEmployee"] holds the full result table that
 * the Flexible and NonFlexible handlers update from. Session["SearchBut"] decides whether paging
 * rebinds through BindGrid or SearchBindGrid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.IO;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Reflection;
using System.Drawing;

public partial class Organization_Settings_Organization_EmployeeFlexiPopup : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Rebuilt from the session language on each Page_Load, and again in loadcss; it supplies every
    /// caption, alert and confirm text on the page.
    /// </summary>
    System.Resources.ResourceManager rm;

    /// <summary>
    /// The current thread culture, captured in Page_Load and passed to each GetString call.
    /// </summary>
    System.Globalization.CultureInfo ci;

    /// <summary>
    /// Row count of the ViewState table, set by each button handler before its matching loops run.
    /// </summary>
    int intCount;

    /// <summary>
    /// Starts false on each request and is set true by btnFlexi_Click once it has made any update
    /// call; it decides between the "select a record" alert and the success alert.
    /// </summary>
    bool CheckGrid;

    /// <summary>
    /// Date format taken from Session["MDateFormat"] and handed to DateConvertion for the FromDate
    /// and ToDate query values.
    /// </summary>
    string gstrDateFormat;

    /// <summary>
    /// Read from the query string on the first load and kept in ViewState, so later searches and
    /// rebinds pass the same value.
    /// </summary>
    int isFlexible;

    /// <summary>
    /// Used here only for DateConvertion.
    /// </summary>
    cls_Common objClassCommon = new cls_Common();


    protected void Page_Load(object sender, EventArgs e)
    {
        // With no language in session, Page_Load returns at this point, before the resource
        // manager, styles, captions or grid are set up.
        if (Session["Session_ActiveLanguage"] == null)
        {
            lblErr.Text = rm.GetString("Message_SessionExpired", ci);
            btnFlexi.Visible = true;
            btnNonFlexi.Visible = true;
            return;
        }

        string SesActiveLanguage;
        SesActiveLanguage = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        // Resources are found in the App_GlobalResources assembly under the base name kept in
        // session, so every caption depends on that session value.
        rm = new System.Resources.ResourceManager(SesActiveLanguage, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        // The "Direction" resource string sets the form's CSS direction; loadcss sets the same
        // value as the html dir attribute.
        aspnetForm.Attributes.CssStyle.Add("Direction", rm.GetString("Direction", ci));
        LoadStrings(ci);
        loadcss();
        gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
        // Read on every request, because the searches and rebinds of later postbacks pass
        // isFlexible on; Convert.ToInt32 of a missing entry gives 0.
        isFlexible = Convert.ToInt32(ViewState["isFlexible"]);
        if (!IsPostBack)
        {

            // SearchBut 0 makes paging rebind through BindGrid until the Search button sets it to
            // 1. TotalSwipes is compared with the page size in grv_Check_CheckedChanged.
            Session["SearchBut"] = 0;
            Session["TotalSwipes"] = 0;

            // The client click returns the confirm result, so declining the dialog cancels the
            // postback. The resource text is placed inside single quotes in the script.
            btnFlexi.OnClientClick = "return confirm('" + rm.GetString("Alert_AreyousuretoSetFlexible", ci) + "');";
            btnNonFlexi.OnClientClick = "return confirm('" + rm.GetString("Alert_AreyousuretoSetNonFlexible", ci) + "');";
            string empId = "";
            string empName = "";
            int empCategory = 0;
            int empType = 0;
            string fromDate = "";
            string toDate = "";
            string sNodes = "";
            Rpt_Common clsCommon = new Rpt_Common();
            // The nodes string is built from the parentLevelId query value and the user's
            // LevelRights, and limits which employees SelectEmployees returns.
            sNodes = clsCommon.getNodes(Convert.ToInt16(Request.QueryString["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
            org_levelsEventData empOrgLevl = new org_levelsEventData();
            // Loads the parent levels of the given level. The LevelID of the first row becomes the
            // id used to look up shift settings; it stays 0 when no row comes back.
            empOrgLevl.GetOrgParentLevels_FromID(Convert.ToInt16(Request.QueryString["parentLevelId"]));
            System.Data.DataSet ds = new System.Data.DataSet();
            ds = empOrgLevl.GetOrgParentLevels();
            int flgFlexibleSettings = 0;
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
               flgFlexibleSettings = Convert.ToInt32(ds.Tables[0].Rows[0]["LevelID"].ToString());    
            }
            int FlexibleSetting = 0;
            int isFlexibleSetting = 0;
            ShiftSettingsEventData objShifSett = new ShiftSettingsEventData();
            System.Data.DataSet dsShifSett = new System.Data.DataSet();
            dsShifSett= objShifSett.GetShiftSettingsByComId(flgFlexibleSettings  );

            // The level counts as flexible only when IsFlexible is not null and converts to the
            // string "True", as a true bool does. Any other value leaves both flags at 0.
            if ( dsShifSett != null && dsShifSett.Tables.Count> 0 && dsShifSett.Tables[0].Rows.Count > 0 && dsShifSett.Tables[0].Rows[0]["IsFlexible"] != System.DBNull.Value && Convert.ToString(dsShifSett.Tables[0].Rows[0]["IsFlexible"])=="True") 
            {
                FlexibleSetting = 1;
                // FlexibleFlag "1" or "2" selects the mode; any other value, or null, leaves
                // isFlexibleSetting at 0.
                if (dsShifSett.Tables[0].Rows[0]["FlexibleFlag"] != System.DBNull.Value)
                {
                    if (Convert.ToString(dsShifSett.Tables[0].Rows[0]["FlexibleFlag"]) == "1")
                    {
                        isFlexibleSetting = 1;
                    }
                    if (Convert.ToString(dsShifSett.Tables[0].Rows[0]["FlexibleFlag"]) == "2")
                    {
                        isFlexibleSetting = 2;
                    }
                }

            }
            // The buttons are shown when the level is not flexible or is in mode 1. For example,
            // IsFlexible True with FlexibleFlag "2" leaves their visibility as the markup sets it.
            if (FlexibleSetting == 0 || isFlexibleSetting==1)
            {
                btnFlexi.Visible = true;
                btnNonFlexi.Visible = true;
            }

            if (Request.QueryString["EmpId"] != null && Convert.ToString(Request.QueryString["EmpId"]) != "")
            {
                empId = Convert.ToString(Request.QueryString["EmpId"]);
            }

            if (Request.QueryString["isFlexible"] != null && Convert.ToString(Request.QueryString["isFlexible"]) != "")
            {
                isFlexible = Convert.ToInt16(Request.QueryString["isFlexible"]);
                ViewState["isFlexible"] = isFlexible;
            }

            if (Request.QueryString["EmpName"] != null && Convert.ToString(Request.QueryString["EmpName"]) != "")
            {
                empName = Convert.ToString(Request.QueryString["EmpName"]);
            }
            if (Request.QueryString["EmpCategory"] != null && Convert.ToString(Request.QueryString["EmpCategory"]) != "")
            {
                empCategory = Convert.ToInt16(Request.QueryString["EmpCategory"]);
            }
            if (Request.QueryString["EmpType"] != null && Convert.ToString(Request.QueryString["EmpType"]) != "")
            {
                empType = Convert.ToInt16(Request.QueryString["EmpType"]);
            }
            if (Request.QueryString["FromDate"] != null && Convert.ToString(Request.QueryString["FromDate"]) != "")
            {
                fromDate = Convert.ToString(Request.QueryString["FromDate"]);
                // Query dates arrive in the session date format and are converted before the
                // search; an empty value is passed on as an empty string.
                fromDate = objClassCommon.DateConvertion(gstrDateFormat, fromDate);
            }
            if (Request.QueryString["ToDate"] != null && Convert.ToString(Request.QueryString["ToDate"]) != "")
            {
                toDate = Convert.ToString(Request.QueryString["ToDate"]);
                toDate = objClassCommon.DateConvertion(gstrDateFormat, toDate);
            }
            GetReports getReports = new GetReports();
            System.Data.DataSet dsEmployee = new System.Data.DataSet();
            FlexiEventData objFlexi = new FlexiEventData();
            // The literal 3 is the same flag that SearchBindGrid sends for the "All" choice
            // (dropdown index 0), so the first load lists flexible and non-flexible employees
            // alike.
            dsEmployee = objFlexi.SelectEmployees(fromDate, toDate, empId, empName, sNodes, empCategory, empType, 3, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Request.QueryString["parentLevelId"]), isFlexible, Convert.ToInt32(Session["EmpAutoID"]));
            if (dsEmployee != null && dsEmployee.Tables.Count > 0)
            {
                grd.DataSource = dsEmployee;
                grd.DataBind();
                // The button handlers and GetEmployeeIdsInOtherPagesOfGrid read this table back;
                // it holds every row of the result, not only the visible page.
                this.ViewState["dtEmployee"] = dsEmployee.Tables[0];
                // grv_Check_CheckedChanged compares this total with the count of ticked rows to
                // decide whether the header box should be ticked.
                Session["TotalEmployees"] = Convert.ToInt32(dsEmployee.Tables[0].Rows.Count);
                // With no employees, an alert is shown, the popup window closes itself, and both
                // panels are hidden.
                if (dsEmployee.Tables[0].Rows.Count == 0)
                {
                    string msg = "<script language='javascript' type='text/javascript'>";
                    msg = msg + "alert('" + rm.GetString("Alert_No_Employees_Found", ci) + "');self.close();";
                    msg += " </script>";
                    RegisterStartupScript("closeScript", msg);
                    divFlexiPopup.Style.Add("Display", "none");
                    divModuleHeading.Style.Add("Display", "none");
                }
            }
            // Mode 1: the filter is fixed to "All" and disabled, Search is disabled, and grid
            // column 5 is hidden, so only the two update buttons act.
            if (isFlexibleSetting == 1)
            {
                btnNonFlexi.Enabled = true;
                btnFlexi.Enabled = true;
                btnSearch.Enabled = false;
                ddlChoice.SelectedIndex = 0;
                ddlChoice.Enabled = false;
                grd.Columns[5].Visible = false;
            }
            // Mode 2: the filter and Search are usable and grid column 6 (flexible hours) is
            // shown.
            if (isFlexibleSetting == 2)
            {
                ddlChoice.SelectedIndex = 0;
                ddlChoice.Enabled = true;
                btnNonFlexi.Enabled = true;
                btnFlexi.Enabled = true;
                btnSearch.Enabled = true;
                grd.Columns[6].Visible = true;
            }
            // Starts the selection carried between pages as empty. grd_PageIndexChanging calls
            // ToString on this entry, so it must not be null.
            Session["EmpIDs"] = "";
            
        }
    }
    /// <summary>
    /// Sets the localised captions on every request. It indexes grid columns 2 to 6 and dropdown
    /// items 0 to 2, so the markup must have at least seven columns and three items.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        btnFlexi.Text = rm.GetString("Flexible", ci);
        btnNonFlexi.Text = rm.GetString("NonFlexible", ci);
        // Two non-breaking spaces pad the button text in front of the caption.
        btnSearch.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Search", ci);
        grd.Columns[2].HeaderText = rm.GetString("email_EmployeeName", ci);
        grd.Columns[3].HeaderText = rm.GetString("email_EmployeeId", ci);
        grd.Columns[4].HeaderText = rm.GetString("EmployeeMaster_Designation", ci);
        grd.Columns[5].HeaderText = rm.GetString("Level", ci);
        grd.Columns[6].HeaderText = rm.GetString("FlexibleHours", ci);
        lblFlexibleHoursApplicability.Text = rm.GetString("Caption_FlexibleHoursApplicability", ci);
        ddlChoice.Items[0].Text = rm.GetString("ExportData_All", ci);
        ddlChoice.Items[1].Text = rm.GetString("Flexible", ci);
        ddlChoice.Items[2].Text = rm.GetString("NonFlexible", ci);
        lblSelect.Text = rm.GetString("Caption_Select", ci);
    }
    /// <summary>
    /// Returns, as a comma-separated string, the empAutoID of each row of the ViewState table that
    /// is not on the current grid page. For example, with table ids 1 to 5 and page rows 1 and 2,
    /// the result is "3,4,5". A row is also skipped whenever any checkbox on the current page is
    /// disabled, so in that case the result is empty.
    /// </summary>
    protected string GetEmployeeIdsInOtherPagesOfGrid()
    {
        DataTable dt = new DataTable();
        dt = (DataTable)this.ViewState["dtEmployee"];
        string gridid = string.Empty;
        string notGridids = string.Empty;
        foreach (DataRow dr in dt.Rows)
        {
            bool skipRow = false;
            foreach (GridViewRow gvr in grd.Rows)
            {
                gridid = ((Label)gvr.FindControl("lblEID")).Text.ToString();
                CheckBox ckhChk = (CheckBox)gvr.FindControl("deletethis");
                if (!ckhChk.Enabled || gridid == dr["empAutoID"].ToString())
                {
                    skipRow = true;
                    break;
                }
            }
            if (skipRow)
                continue;
            // The first id is written without a comma, so the list never starts with one.
            if (notGridids == "") { notGridids = dr["empAutoID"].ToString(); }
            else
            {
                notGridids = notGridids + "," + dr["empAutoID"].ToString();
            }
        }
        return notGridids;
    }
    /// <summary>
    /// Rebinds the grid with the query filters and the "All" flag 3 after a page change. It takes
    /// parentLevelId from session rather than the query string, and does not update TotalEmployees.
    /// </summary>
    public void BindGrid()
    {

        string empId = "";
        string empName = "";
        int empCategory = 0;
        int empType = 0;
        string fromDate = "";
        string toDate = "";
        string sNodes = "";
        Rpt_Common clsCommon = new Rpt_Common();
        // The level id is read from Session["parentLevelId"] here, while Page_Load reads it from
        // the query string.
        sNodes = clsCommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
        if (Request.QueryString["EmpId"] != null && Convert.ToString(Request.QueryString["EmpId"]) != "")
        {
            empId = Convert.ToString(Request.QueryString["EmpId"]);
        }
        if (Request.QueryString["EmpName"] != null && Convert.ToString(Request.QueryString["EmpName"]) != "")
        {
            empName = Convert.ToString(Request.QueryString["EmpName"]);
        }
        if (Request.QueryString["EmpCategory"] != null && Convert.ToString(Request.QueryString["EmpCategory"]) != "")
        {
            empCategory = Convert.ToInt16(Request.QueryString["EmpCategory"]);
        }
        if (Request.QueryString["EmpType"] != null && Convert.ToString(Request.QueryString["EmpType"]) != "")
        {
            empType = Convert.ToInt16(Request.QueryString["EmpType"]);
        }
        if (Request.QueryString["FromDate"] != null && Convert.ToString(Request.QueryString["FromDate"]) != "")
        {
            fromDate = Convert.ToString(Request.QueryString["FromDate"]);
            fromDate = objClassCommon.DateConvertion(gstrDateFormat, fromDate);
        }
        if (Request.QueryString["ToDate"] != null && Convert.ToString(Request.QueryString["ToDate"]) != "")
        {
            toDate = Convert.ToString(Request.QueryString["ToDate"]);
            toDate = objClassCommon.DateConvertion(gstrDateFormat, toDate);
        }
        GetReports getReports = new GetReports();
        System.Data.DataSet dsEmployee = new System.Data.DataSet();
        FlexiEventData objFlexi = new FlexiEventData();
        dsEmployee = objFlexi.SelectEmployees(fromDate, toDate, empId, empName, sNodes, empCategory, empType, 3, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]), isFlexible, Convert.ToInt32(Session["EmpAutoID"]));
        if (dsEmployee != null && dsEmployee.Tables.Count > 0)
        {
            this.ViewState["dtEmployee"] = dsEmployee.Tables[0];
            grd.DataSource = dsEmployee;
            // HeaderRow exists only after DataBind, so the header checkbox can be looked up only
            // from this point on.
            grd.DataBind();
            CheckBox headerCheckBox = new CheckBox();
            headerCheckBox = (CheckBox)grd.HeaderRow.Cells[0].FindControl("checkall");
            // grd_PageIndexChanging saves SelectAllStatus just before calling this method; if the
            // entry is missing, ToString on it throws.
            headerCheckBox.Checked = Convert.ToBoolean(Session["SelectAllStatus"].ToString());
        }
    }
    /// <summary>
    /// Ticks each row on the current page whose id appears in Session["EmpIDs"] and removes that id
    /// from the stored list. For example, with "4,7,12" and row 7, ",7," is found at index 1 and
    /// Remove(1, 2) leaves "4,12". Row 4 then matches "4," at index 0, leaving "12". For row 12 the
    /// string is no longer than the id, so Replace leaves "".
    /// </summary>
    public void CheckSwipes_CheckBox()
    {
      
        string empIds = "";
        empIds=(string)Session["EmpIDs"];
        int EmpLength = empIds.Length;
        char[] splitter = { ',' };
        // The list is split once, so matching uses the ids as they were on entry while empIds
        // shrinks.
        string[] temp = empIds.Split(splitter);
        CheckBox thisCheck = new CheckBox();
        foreach (GridViewRow row in grd.Rows)
        {
            string EmpId = ((Label)row.FindControl("lblEID")).Text.ToString();

            for (int i = 0; i < temp.Length; i++)
            {
                if (temp[i] == EmpId)  
                {
                    thisCheck = (CheckBox)row.Cells[0].FindControl("deletethis");
                    thisCheck.Checked = true;
                    int length = EmpId.Length;
                    if (EmpLength > length)
                    {
                        // Middle case: the id has commas on both sides, and the id plus one comma
                        // is removed.
                        int temIndex = empIds.IndexOf("," + temp[i] + ",");
                        if (temIndex != -1)
                        {
                            empIds = empIds.Remove(temIndex, length + 1);
                        }
                        else if (empIds.IndexOf(temp[i] + ",") != -1 && empIds.IndexOf(temp[i] + ",") == 0)
                        {
                            empIds = empIds.Remove(0, length + 1);
                        }
                        else if (empIds.IndexOf("," + temp[i]) != -1 && empIds.IndexOf("," + temp[i]) + length + 1 == EmpLength)
                        {
                            empIds = empIds.Substring(0, EmpLength - (length + 1));
                        }

                    }
                    else
                    {
                        // Reached when the list is no longer than the id, that is, when the id is
                        // the whole list; Replace empties it.
                        empIds = empIds.Replace(EmpId, "");
                    }
                    EmpLength = empIds.Length;
                    Session["EmpIDs"] = empIds;
                    // One match per row is enough, so the inner loop stops after the first.
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Registers a one-off alert under the key "setScript"; the text is placed between single
    /// quotes in the script.
    /// </summary>
    private void Message(string messageContent)
    {
        string script = "<script language='javascript' type='text/javascript'>";
        script = script + "alert('" + messageContent + "');";
        script += " </script>";
        RegisterStartupScript("setScript", script);
    }
    /// <summary>
    /// Like BindGrid, but the flexible flag comes from the dropdown: index 0 gives 3 (All), 1 gives
    /// 1 (Flexible), and any other index gives 0 (NonFlexible). It also refreshes TotalEmployees
    /// and the button states.
    /// </summary>
    protected void SearchBindGrid()
    {
        string empId = "";
        string empName = "";
        int empCategory = 0;
        int empType = 0;
        string fromDate = "";
        string toDate = "";
        string sNodes = "";
        Rpt_Common clsCommon = new Rpt_Common();
        sNodes = clsCommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
        if (Request.QueryString["EmpId"] != null && Convert.ToString(Request.QueryString["EmpId"]) != "")
        {
            empId = Convert.ToString(Request.QueryString["EmpId"]);
        }
        if (Request.QueryString["EmpName"] != null && Convert.ToString(Request.QueryString["EmpName"]) != "")
        {
            empName = Convert.ToString(Request.QueryString["EmpName"]);
        }
        if (Request.QueryString["EmpCategory"] != null && Convert.ToString(Request.QueryString["EmpCategory"]) != "")
        {
            empCategory = Convert.ToInt16(Request.QueryString["EmpCategory"]);
        }
        if (Request.QueryString["EmpType"] != null && Convert.ToString(Request.QueryString["EmpType"]) != "")
        {
            empType = Convert.ToInt16(Request.QueryString["EmpType"]);
        }
        if (Request.QueryString["FromDate"] != null && Convert.ToString(Request.QueryString["FromDate"]) != "")
        {
            fromDate = Convert.ToString(Request.QueryString["FromDate"]);
            fromDate = objClassCommon.DateConvertion(gstrDateFormat, fromDate);
        }
        if (Request.QueryString["ToDate"] != null && Convert.ToString(Request.QueryString["ToDate"]) != "")
        {
            toDate = Convert.ToString(Request.QueryString["ToDate"]);
            toDate = objClassCommon.DateConvertion(gstrDateFormat, toDate);
        }
        GetReports getReports = new GetReports();
        System.Data.DataSet dsEmployee = new System.Data.DataSet();
        FlexiEventData objFlexi = new FlexiEventData();
        int flgFlexible = 0;
        if (ddlChoice.SelectedIndex == 0)
        {
            flgFlexible = 3;
        }
        else if (ddlChoice.SelectedIndex == 1)
        {
            flgFlexible = 1;
        }
        else
        {
            flgFlexible = 0;
        }
        dsEmployee = objFlexi.SelectEmployees(fromDate, toDate, empId, empName, sNodes, empCategory, empType, flgFlexible, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]), isFlexible, Convert.ToInt32(Session["EmpAutoID"]));
        if (dsEmployee != null && dsEmployee.Tables.Count > 0)
        {
            this.ViewState["dtEmployee"] = dsEmployee.Tables[0];
            Session["TotalEmployees"] = Convert.ToInt32(dsEmployee.Tables[0].Rows.Count);
            grd.DataSource = dsEmployee;
            grd.DataBind();
            // The update buttons are enabled only when the search returned rows.
            if (dsEmployee.Tables[0].Rows.Count > 0)
            {
                btnNonFlexi.Enabled = true;
                btnFlexi.Enabled = true;
            }
            else
            {
                btnNonFlexi.Enabled = false;
                btnFlexi.Enabled = false;
                // Unlike the empty case in Page_Load, this alert leaves the window open so another
                // filter can be tried.
                string msg = "<script language='javascript' type='text/javascript'>";
                msg = msg + "alert('" + rm.GetString("Alert_No_Employees_Found", ci) + "');";
                msg += " </script>";
                RegisterStartupScript("closeScript", msg);
            }
        }
    }
    /// <summary>
    /// Sets the html dir attribute and picks the RTL stylesheets when the session language base
    /// name is "Resources.Resource_AR"; all other languages get the LTR files. fonts.css is the
    /// same in both branches.
    /// </summary>
    private void loadcss()
    {
        string SesActiveLanguage;
        SesActiveLanguage = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(SesActiveLanguage, Assembly.Load("App_GlobalResources"));


        // This local ci hides the field of the same name inside this method.
        System.Globalization.CultureInfo ci;
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        htmlFlexi.Attributes.Add("dir", rm.GetString("Direction", ci));

        if (SesActiveLanguage == "Resources.Resource_AR")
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
    /// <summary>
    /// Header checkbox handler. When ticked, it adds the ids of rows on other pages to
    /// Session["EmpIDs"]; when unticked, it clears the list. Either way, every row checkbox on the
    /// current page is then set to the header's state.
    /// </summary>
    protected void grv_CheckAll_CheckedChanged(object sender, System.EventArgs e)
    {
        CheckBox ckhChkAll = new CheckBox();
        ckhChkAll = (CheckBox)grd.HeaderRow.Cells[0].FindControl("checkall");
        string notGridids = string.Empty;
        if (ckhChkAll.Checked)
        {
            notGridids = GetEmployeeIdsInOtherPagesOfGrid();
            // When the list is empty, it is replaced rather than appended to, so it never starts
            // with a comma.
            if (Convert.ToString(Session["EmpIDs"]) == "")
            {
                Session["EmpIDs"] = notGridids;
            }
            else if (notGridids != "")
            {
                Session["EmpIDs"] = Session["EmpIDs"] + "," + notGridids;
            }

        }
        else
        {
            Session["EmpIDs"] = string.Empty;
        }
        foreach (GridViewRow gvr in grd.Rows)
        {
            ckhChkAll = (CheckBox)gvr.Cells[0].FindControl("deletethis");
            ckhChkAll.Checked = ((CheckBox)sender).Checked;
        }


    }
    /// <summary>
    /// Row checkbox handler that keeps the header checkbox in step. Unticking any row unticks the
    /// header. Otherwise the header is ticked once the rows ticked on this page, together with the
    /// carried ids, cover every employee.
    /// </summary>
    protected void grv_Check_CheckedChanged(object sender, System.EventArgs e)
    {
        string EmpIds = string.Empty;
        int TotalGrdSwipes = 0;
        int grdPageSize = grd.PageSize;
        int PageCount = grd.PageCount;
        bool boolSelect = false;
        CheckBox thisCheck = new CheckBox();
        CheckBox headerCheckBox = new CheckBox();
        headerCheckBox = (CheckBox)grd.HeaderRow.Cells[0].FindControl("checkall");
        if (!((CheckBox)sender).Checked)
        {
            headerCheckBox.Checked = false;
            return;
        }
        foreach (GridViewRow row in grd.Rows)
        {
            thisCheck = (CheckBox)row.Cells[0].FindControl("deletethis");
            if (thisCheck.Checked == true) { TotalGrdSwipes++; }
        }
        // Covers the case where all employees fit on the current page, for example 8 employees
        // with all 8 rows ticked.
        if (Convert.ToInt32(Session["TotalEmployees"].ToString()) == TotalGrdSwipes)
        {
            headerCheckBox.Checked = true;
            return;
        }
        else if (TotalGrdSwipes > 0)
        {
            // The page checks below run only when TotalSwipes exceeds the page size.
            if (Convert.ToInt32(Session["TotalEmployees"].ToString()) > TotalGrdSwipes && Convert.ToInt32(Session["TotalSwipes"].ToString()) > grdPageSize)
            {
                if (TotalGrdSwipes == grdPageSize)
                {
                    if (Session["EmpIDs"] != null || Session["EmpIDs"].ToString() != string.Empty)
                    {

                        // The header is ticked only if the sorted carried ids equal, one for one,
                        // the sorted ids of every row off this page. For example, with 25
                        // employees, page size 10 and all 10 rows ticked, the session must hold
                        // exactly the other 15 ids.
                        EmpIds = GetEmployeeIdsInOtherPagesOfGrid();
                        char[] splitter = { ',' };
                        string[] output = Session["EmpIDs"].ToString().Split(splitter);
                        string[] temp = EmpIds.Split(splitter);
                        Array.Sort(output);
                        Array.Sort(temp);
                        if (output.Length == temp.Length)
                        {
                            boolSelect = true;
                            for (int i = 0; i < temp.Length; i++)
                            {
                                if (output[i] != temp[i]) { boolSelect = false; break; }
                            }
                        }
                        if (boolSelect)
                        {
                            headerCheckBox.Checked = true;
                            return;
                        }
                    }
                }
                else
                {
                    if (grd.PageIndex == PageCount - 1)
                    {
                        // Rows expected on the last page: for example, 25 employees with page size
                        // 10 and 3 pages gives 25 − 10 × 2 = 5.
                        int lastGrdSwipes = (Convert.ToInt32(Session["TotalEmployees"].ToString()) - (grdPageSize * (PageCount - 1)));
                        if (TotalGrdSwipes == lastGrdSwipes)
                        {
                            if (Session["EmpIDs"] != null || Session["EmpIDs"].ToString() != string.Empty)
                            {
                                EmpIds = GetEmployeeIdsInOtherPagesOfGrid();
                                char[] splitter = { ',' };
                                string[] output = Session["EmpIDs"].ToString().Split(splitter);
                                string[] temp = EmpIds.Split(splitter);
                                Array.Sort(output);
                                Array.Sort(temp);
                                if (output.Length == temp.Length)
                                {
                                    boolSelect = true;
                                    for (int i = 0; i < temp.Length; i++)
                                    {
                                        if (output[i] != temp[i]) { boolSelect = false; break; }
                                    }
                                }
                                if (boolSelect)
                                {
                                    headerCheckBox.Checked = true;
                                }
                            }
                        }
                    }
                }

            }
        }
    }
    /// <summary>
    /// Before the page changes, the ticked ids of the current page are collected while grd.Rows
    /// still holds that page, and appended to Session["EmpIDs"]. The header state is also saved.
    /// Only then does the grid rebind and CheckSwipes_CheckBox re-tick rows of the new page, so the
    /// steps must run in this order.
    /// </summary>
    protected void grd_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
    {
         grd.EnableViewState=true;

         string EmpIds = "";
         CheckBox thisCheck = new CheckBox();
         foreach (GridViewRow row in grd.Rows)
         {
             thisCheck = (CheckBox)row.Cells[0].FindControl("deletethis");
             if (thisCheck.Checked == true)
             {
                 if (EmpIds == "") { EmpIds = ((Label)row.FindControl("lblEID")).Text.ToString(); }
                 else
                 {
                     EmpIds = EmpIds + "," + ((Label)row.FindControl("lblEID")).Text.ToString();
                 }
             }
         }
         if (Session["EmpIDs"].ToString() == "")
         {
             Session["EmpIDs"] = EmpIds;
         }
         else if (EmpIds != "")
         {
             Session["EmpIDs"] = Session["EmpIDs"] + "," + EmpIds;
         }
         
        CheckBox headerCheckBox1  = new CheckBox();
        headerCheckBox1 = (CheckBox)grd.HeaderRow.Cells[0].FindControl("checkall");
        Session["SelectAllStatus"] = headerCheckBox1.Checked;

         // Setting the new index before the rebind makes the bind show the requested page.
         grd.PageIndex = e.NewPageIndex;

        // After a search, paging keeps the dropdown filter by rebinding through SearchBindGrid;
        // otherwise BindGrid repeats the "All" listing.
        if (Convert.ToInt16(Session["SearchBut"]) == 1)
         {
             SearchBindGrid();                        
         }
         else
         {
             BindGrid();
         }
         CheckSwipes_CheckBox();
       
        


    }
    protected void grd_PageIndexChanged(object sender, System.EventArgs e)
    {
    }
    /// <summary>
    /// Replaces the bound value in the lblFlexi label of cell 1: "True" becomes the localised Yes
    /// shown in blue, and any other value becomes No.
    /// </summary>
    protected void grd_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lbl = (Label)e.Row.Cells[1].FindControl("lblFlexi");
            if (lbl.Text == "True")
            {
                lbl.ForeColor = Color.Blue;
                lbl.Text = rm.GetString("ShiftSetting_Yes", ci);
                
            }
            else
            {
                lbl.Text = rm.GetString("ShiftSetting_No", ci);                
            }
        }
    }
    /// <summary>
    /// Marks employees flexible (value 1). With the header ticked, the whole ViewState table is
    /// written as XML and sent in one UpdateFlexi_All call. Otherwise, each ticked row on this page
    /// and each id carried in Session["EmpIDs"] is updated one at a time, but only if it is found
    /// in the table.
    /// </summary>
    protected void btnFlexi_Click(object sender, EventArgs e)
    {

        FlexiEventData objFlexi = new FlexiEventData();
        int j = 0;
        int EmpId = 0;
        string gridid = string.Empty;
        string notGridids = string.Empty;
        DataTable dt = new DataTable();
        dt = (DataTable)this.ViewState["dtEmployee"];
        string EmpIds = System.Convert.ToString(Session["EmpIDs"]);
        char[] splitter = { ',' };
        string[] temp = EmpIds.Split(splitter);
        CheckBox ckhChk = new CheckBox();
        CheckBox ckhChkAll = new CheckBox();
        // The count of the ViewState table bounds both matching loops below.
        intCount = dt.Rows.Count;
        ckhChkAll = (CheckBox)grd.HeaderRow.Cells[0].FindControl("checkall");
        if (ckhChkAll.Checked)
        {
            System.IO.StringWriter UpdateInfo = new System.IO.StringWriter();
            dt.WriteXml(UpdateInfo);
            objFlexi.UpdateFlexi_All(1, UpdateInfo.ToString());
            CheckGrid = true;
        }
        else
        {
            foreach (GridViewRow gvr in grd.Rows)
            {
                ckhChk = (CheckBox)gvr.Cells[0].FindControl("deletethis");
                if (ckhChk.Checked)
                {
                    gridid = ((Label)gvr.FindControl("lblEID")).Text.ToString();
                    j = 0;
                    // Scans the whole table for the row's id; ids not in the table are skipped.
                    while (j < intCount)
                    {
                        if (dt.Rows[j]["empAutoID"].ToString() == gridid)
                        {
                            EmpId = Convert.ToInt32(dt.Rows[j]["empAutoID"]);
                            objFlexi.UpdateFlexi(EmpId, 1);
                            CheckGrid = true;

                        }
                        j = j + 1;
                    }
                }
            }
            // Ids ticked on other pages come from the session list; an empty list splits to a
            // single empty string, which matches no row.
            foreach (string singleTemp in temp)
            {
                j = 0;
                while (j < intCount)
                {
                    if (dt.Rows[j]["empAutoID"].ToString() == singleTemp)
                    {
                        EmpId = Convert.ToInt32(dt.Rows[j]["empAutoID"].ToString());
                        objFlexi.UpdateFlexi(EmpId, 1);
                        CheckGrid = true;

                    }
                    j = j + 1;
                }
            }
        }
        // No update call was made, so the user is asked to select a record and the window stays
        // open; otherwise a success alert closes the popup.
        if (!CheckGrid)
        {
            Message(rm.GetString("Alert_SelectAnyRecord", ci));
            return;
        }
        else
        {
            string msg = "<script language='javascript' type='text/javascript'>";
            msg = msg + "alert('" + rm.GetString("Alert_Flexible_flag_Updated_Successfully", ci) + "');self.close();";
            msg += " </script>";
            RegisterStartupScript("closeScript", msg);

        }
    }
    /// <summary>
    /// Mirrors btnFlexi_Click with the value 0, using the local chkBool in place of the CheckGrid
    /// field.
    /// </summary>
    protected void btnNonFlexi_Click(object sender, EventArgs e)
    {
        FlexiEventData objFlexi = new FlexiEventData();
        bool chkBool = false;
        int i = 0;
        int EmpId = 0;
        string gridid = string.Empty;
        string notGridids = string.Empty;
        DataTable dt = new DataTable();
        dt = (DataTable)this.ViewState["dtEmployee"];
        string EmpIds = System.Convert.ToString(Session["EmpIDs"]);
        char[] splitter = { ',' };
        string[] temp = EmpIds.Split(splitter);
        CheckBox ckhChk = new CheckBox();
        CheckBox ckhChkAll = new CheckBox();
        intCount = dt.Rows.Count;
        ckhChkAll = (CheckBox)grd.HeaderRow.Cells[0].FindControl("checkall");
        if (ckhChkAll.Checked)
        {
            System.IO.StringWriter UpdateInfo = new System.IO.StringWriter();
            dt.WriteXml(UpdateInfo);
            string tblXml = UpdateInfo.ToString();
            objFlexi.UpdateFlexi_All(0, tblXml);
            chkBool = true;
        }
        else
        {
            foreach (GridViewRow gvr in grd.Rows)
            {
                ckhChk = (CheckBox)gvr.Cells[0].FindControl("deletethis");
                if (ckhChk.Checked)
                {
                    gridid = ((Label)gvr.FindControl("lblEID")).Text.ToString();
                    i = 0;
                    while (i < intCount)
                    {
                        if (dt.Rows[i]["empAutoID"].ToString() == gridid)
                        {
                            EmpId = Convert.ToInt32(dt.Rows[i]["empAutoID"]);
                            objFlexi.UpdateFlexi(EmpId, 0);
                            chkBool = true;
                        }
                        i = i + 1;
                    }
                }
            }
            foreach (string singleTemp in temp)
            {
                i = 0;
                while (i < intCount)
                {
                    if (dt.Rows[i]["empAutoID"].ToString() == singleTemp)
                    {
                        EmpId = Convert.ToInt32(dt.Rows[i]["empAutoID"].ToString());
                        objFlexi.UpdateFlexi(EmpId, 0);
                        chkBool = true;
                    }
                    i = i + 1;
                }
            }

        }
        if (!chkBool)
        {
            Message(rm.GetString("Alert_SelectAnyRecord", ci));
            return;
        }
        else
        {
            string msg = "<script language='javascript' type='text/javascript'>";
            msg = msg + "alert('" + rm.GetString("Alert_Flexible_flag_Updated_Successfully", ci) + "');self.close();";
            msg += " </script>";
            RegisterStartupScript("closeScript", msg);
            
        }
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // Later page changes then rebind through SearchBindGrid, which keeps the dropdown filter.
        Session["SearchBut"] = 1;
        // A new search starts on the first page.
        grd.PageIndex = 0;
        SearchBindGrid();
    }
}
