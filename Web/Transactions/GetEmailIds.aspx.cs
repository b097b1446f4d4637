/*
 * Popup page for finding employees under a chosen organization level, ticking them in a paged grid
 * and collecting their email addresses into a semicolon-separated box. It then writes that box
 * into the parent page's TO or CC field. Page_Load sets stylesheets and localized text, and on
 * first load it stores the user group's level rights in session. btn_Go_Click moves the chosen
 * level into session and binds the grid through EmployeeDataBind. Ticks survive paging through
 * session: "EmployeeIds" holds comma-separated Employee_Code_Id values ticked on pages not shown,
 * "SelectAllStatus" holds the header checkbox state, and "dsEmployees" and "TotalEmployees" cache
 * the last search. btnAddCC_Click merges cached addresses into the box without duplicates, and
 * btn_Ok_Click validates each entry before handing the list to the parent window.
 */
#region

using System;
using System.Data;
using System.Web.UI.WebControls;

#endregion

public partial class Transactions_GetEmailIds : Base.BasePage
{
    private Rpt_Common rptcommon = new Rpt_Common();
    private EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    private userRightsEventData objClass = new userRightsEventData();
    /// <summary>
    /// Shared with LoadStrings and every alert builder; the resource set is named by the session
    /// language string.
    /// </summary>
    private System.Resources.ResourceManager rm;
    /// <summary>
    /// Assigned only in Page_Load's language branch, then used for every localized lookup on this
    /// page.
    /// </summary>
    private System.Globalization.CultureInfo ci;
    /// <summary>
    /// Reset to true on every load; EmployeeDataBind clears it when no level is chosen or the
    /// search returns no rows, and btn_Go_Click reads it to pick between showing OK and alerting.
    /// </summary>
    private bool gblnCheckRecordExists;
    /// <summary>
    /// Set only when no organization level is chosen, so btn_Go_Click stops after the alert
    /// EmployeeDataBind already wrote.
    /// </summary>
    private bool gblnCheckLevel;
    /// <summary>
    /// Reloaded from Session["currentSession"] by each method that needs the node list; zero means
    /// no level has been chosen.
    /// </summary>
    private int gintLevelID;

    protected override void Page_Load(object sender, EventArgs e)
    {
        // Fixes the session locale to 1033 before the base page runs.
        Session.LCID = 1033;
        base.Page_Load(sender, e);
        loadcss();
        // With the language session value gone, the page alerts, hides the parent's modal and
        // stops before any binding or event work.
        if (Session["Session_ActiveLanguage"] == null)
        {
            string strScript1;
            strScript1 = "<script language='javascript' type='text/javascript'>";
            strScript1 += "alert('Session Expired...');parent.$('#myModal').modal('hide');";
            strScript1 += " </script>";
            RegisterStartupScript("closeScript1", strScript1);
            return;
        }
        if (Session["Session_ActiveLanguage"] == null)
        {
            string strScript;
            strScript = "<script language=\"javascript\">";
            strScript += "top.location.href = top.location + '?fl=1';";
            strScript += "parent.$('#myModal').modal('hide');";
            strScript += "</script>";
            Response.Write(strScript);
        }
        else
        {
            string strActiveLang = Session["Session_ActiveLanguage"].ToString();
            // The resource base name is the session language string itself, for example
            // "Resources.Resource_AR", read from the App_GlobalResources assembly.
            rm = new System.Resources.ResourceManager(strActiveLang,
                System.Reflection.Assembly.Load("App_GlobalResources"));
            aspnetForm.Attributes.CssStyle.Add("Direction", rm.GetString("Direction", ci));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            LoadStrings(ci);
        }
        if (IsPostBack == false)
        {
            // MailType must be present, since ToString is called on it directly; it is
            // JavaScript-encoded before going into the client GetEmailList call.
            string mailType = Request.QueryString["MailType"].ToString();
            string strScript;
            strScript = "<script language='javascript' type='text/javascript'>";
            strScript += "GetEmailList('" + System.Web.HttpUtility.JavaScriptStringEncode(mailType.ToString()) + "');";
            strScript += " </script>";
            RegisterStartupScript("setScript", strScript);
            // Only the exact value "CC" labels the button Add CC; any other value gives Add TO.
            if (Request.QueryString["MailType"] == "CC")
                btnAddCC.Text = "&nbsp;&nbsp;Add CC";
            else
                btnAddCC.Text = "&nbsp;&nbsp;Add TO";

            Session["SelectAllStatus"] = null;
            DataSet dsLevelRights = new DataSet();
            dsLevelRights = objClass.SelectLevelRights(Convert.ToInt32(Session["userGroup_Id"]));

            // Level rights default to "0" and are replaced by the first row's LevelId when the
            // group has one; EmployeeDataBind and the other search paths pass this to getNodes.
            Session["LevelRights"] = "0";
            if (dsLevelRights != null && dsLevelRights.Tables.Count > 0 && dsLevelRights.Tables[0].Rows.Count > 0 &&
                dsLevelRights.Tables[0].Rows[0]["LevelId"] != DBNull.Value)
            {
                string strValue = Convert.ToString(dsLevelRights.Tables[0].Rows[0]["LevelId"]);
                Session["LevelRights"] = strValue;
            }
        }
        gblnCheckRecordExists = true;
        // The Back button closes the window on the client and never posts back.
        btn_Back.Attributes.Add("onclick", "window.close();return false;");
    }

    protected void btn_Go_Click(object sender, EventArgs e)
    {
        // A new search drops ticks kept from earlier pages and the select-all state, since the
        // result set may change.
        Session["EmployeeIds"] = string.Empty;
        // The picked level moves into currentSession and parentLevelId is cleared, so pressing Go
        // again without a fresh pick yields level zero and the select-level alert.
        Session["currentSession"] = Session["parentLevelId"];
        Session["parentLevelId"] = null;
        Session["SelectAllStatus"] = null;
        // Returns to the first page, because the new result may have fewer pages than the old one.
        grv_Employee.PageIndex = 0;
        EmployeeDataBind();
        // EmployeeDataBind has already written the select-level alert in this case.
        if (gblnCheckLevel)
            return;
        if (gblnCheckRecordExists)
        {
            btn_Ok.Visible = true;
        }
        else
        {
            Grid.Visible = false;
            string strScript;
            strScript = "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "');";
            strScript += "</script>";
            Response.Write(strScript);
        }
    }

    /// <summary>
    /// Runs before the session check, so with no language in session strActiveLang is empty and the
    /// dir attribute is skipped.
    /// </summary>
    private void loadcss()
    {
        string strActiveLang = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(strActiveLang, System.Reflection.Assembly.Load("App_GlobalResources"));
        System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        if (strActiveLang != string.Empty)
            Tran_htmlGetEmail.Attributes.Add("dir", rm.GetString("Direction", ci));
        // Only "Resources.Resource_AR" gets the right-to-left stylesheets; every other language
        // gets the left-to-right set.
        if (strActiveLang == "Resources.Resource_AR")
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styleselect2.Href = "../plugins/select2/select2.min-rtl.css";
            styleGrid.Href = "../bootstrap/css/GridView-rtl.css";
            styleAutocomp.Href = "../bootstrap/css/autoCompleteNew-rtl.css";
        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            styleGrid.Href = "../bootstrap/css/GridView.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styleselect2.Href = "../plugins/select2/select2.min-rtl.css";
            styleAutocomp.Href = "../bootstrap/css/autoCompleteNew.css";
        }
    }

    /// <summary>
    /// Rows whose email label is empty get a disabled checkbox with a tooltip, so they cannot be
    /// ticked one by one.
    /// </summary>
    protected void grv_Employee_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            CheckBox chkEmail = (CheckBox)e.Row.Cells[0].FindControl("deletethis");
            string emailId = Convert.ToString(((Label)e.Row.Cells[0].FindControl("lbl_EmailId")).Text);
            if (emailId == string.Empty)
            {
                chkEmail.Enabled = false;
                chkEmail.ToolTip = "No Email Id for this Employee";
            }
            else
            {
                chkEmail.Enabled = true;
                chkEmail.ToolTip = string.Empty;
            }
        }
    }

    /// <summary>
    /// Resolves the node list for the chosen level, queries employees filtered by name, code, user
    /// group name and grade level, and binds the grid.
    /// </summary>
    public void EmployeeDataBind()
    {
        DataSet dsEmployees = new DataSet();
        string strNodes = string.Empty;
        gintLevelID = Convert.ToInt32(Session["currentSession"]);
        // Level zero means nothing was chosen: the grid is cleared and hidden, the alert is
        // written and both flags are set so btn_Go_Click stops.
        if (gintLevelID != 0)
        {
            strNodes = rptcommon.getNodes(gintLevelID, Convert.ToString(Session["LevelRights"]));
            lblError.Text = string.Empty;
        }
        else
        {
            grv_Employee.DataSourceID = string.Empty;
            grv_Employee.DataBind();
            Grid.Visible = false;
            string strScript;
            strScript = "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("Alert_SelectOrganizationlevel1", ci) + "');";
            strScript += "</script>";
            Response.Write(strScript);
            gblnCheckLevel = true;
            gblnCheckRecordExists = false;
            return;
        }

        dsEmployees = objEmployeeEventData.SelectEmployeeEmailId(strNodes, txtEmployeeName.Text, txtEmployeeCode.Text,
            Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]));
        if (dsEmployees.Tables.Count > 0)
        {
            if (dsEmployees.Tables[0].Rows.Count > 0)
            {
                // On a non-empty result the row count and dataset are cached in session for the
                // checkbox handlers and btnAddCC_Click.
                grv_Employee.DataSource = dsEmployees;
                grv_Employee.DataBind();
                Session["TotalEmployees"] = dsEmployees.Tables[0].Rows.Count;
                Session["dsEmployees"] = dsEmployees;
                Grid.Visible = true;
            }
            else
            {
                // An empty result clears the cached dataset and hides OK but leaves the grid's
                // earlier binding in place.
                Session["dsEmployees"] = null;
                btn_Ok.Visible = false;
                gblnCheckRecordExists = false;
            }
        }
        else
        {
            gblnCheckRecordExists = false;
        }
        // Binding rebuilds the header row, so the select-all state is copied back from session
        // afterwards.
        if (Session["SelectAllStatus"] != null)
        {
            CheckBox chkBox = new CheckBox();
            chkBox = (CheckBox)grv_Employee.HeaderRow.Cells[0].FindControl("checkall");
            chkBox.Checked = Convert.ToBoolean(Session["SelectAllStatus"]);
        }
    }

    /// <summary>
    /// Records the header state, then updates the session id list and the visible rows to match it.
    /// </summary>
    protected void grv_CheckAll_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox chkBox = new CheckBox();
        chkBox = (CheckBox)grv_Employee.HeaderRow.Cells[0].FindControl("checkall");
        Session["SelectAllStatus"] = chkBox.Checked;
        string strEmpid = string.Empty;
        if (chkBox.Checked)
        {
            // Ticking adds every employee not on the current page, e.g. list "E1" plus other pages
            // "E5,E6" gives "E1,E5,E6".
            strEmpid = GetEmployeeIdsInOtherPagesOfGrid();
            if (Session["EmployeeIds"].ToString() == string.Empty)
                Session["EmployeeIds"] = strEmpid;
            else
            {
                if (strEmpid != string.Empty)
                    Session["EmployeeIds"] = Session["EmployeeIds"] + "," + strEmpid;
            }
        }
        else
        {
            // Unticking empties the whole list, including ticks made on other pages.
            Session["EmployeeIds"] = string.Empty;
        }

        // Only rows with an email are changed, matching the checkboxes RowDataBound disabled.
        foreach (GridViewRow gv in grv_Employee.Rows)
        {
            string emailId = Convert.ToString(((Label)gv.Cells[0].FindControl("lbl_EmailId")).Text);
            if (emailId != string.Empty)
            {
                chkBox = (CheckBox)gv.Cells[0].FindControl("deletethis");
                chkBox.Checked = ((CheckBox)sender).Checked;
            }
        }
    }

    /// <summary>
    /// Decides whether ticking one row should also tick the header, by checking whether every
    /// result on every page is now ticked.
    /// </summary>
    protected void grv_Check_CheckedChanged(object sender, EventArgs e)
    {
        string strEmpids = string.Empty;
        int chkCount = 0;
        int pagesize = grv_Employee.PageSize;
        int pagecount = grv_Employee.PageCount;
        bool blnEquals = false;
        Session["SelectAllStatus"] = null;
        CheckBox chkItems = new CheckBox();
        CheckBox chkAll = new CheckBox();
        chkAll = (CheckBox)grv_Employee.HeaderRow.Cells[0].FindControl("checkall");
        // Unticking any row always clears the header checkbox.
        if (!((CheckBox)sender).Checked)
        {
            chkAll.Checked = false;
            return;
        }

        foreach (GridViewRow gv in grv_Employee.Rows)
        {
            chkItems = (CheckBox)gv.Cells[0].FindControl("deletethis");
            if (chkItems.Checked)
                chkCount++;
        }
        // When every result fits on this page and all are ticked, the header is ticked without
        // checking other pages.
        if (Convert.ToInt32(Session["TotalEmployees"].ToString()) == chkCount)
        {
            chkAll.Checked = true;
            return;
        }

        // The cross-page check runs only when there are more results than fit on one page.
        if (chkCount > 0 && Convert.ToInt32(Session["TotalEmployees"].ToString()) > chkCount &&
            Convert.ToInt32(Session["TotalEmployees"].ToString()) > pagesize)
        {
            // A full page is ticked, so the header is ticked only if the sorted session list
            // equals the sorted ids of all other-page employees.
            if (chkCount == pagesize)
            {
                if (Session["EmployeeIds"] != null || Session["EmployeeIds"].ToString() != string.Empty)
                {
                    strEmpids = GetEmployeeIdsInOtherPagesOfGrid();
                    char[] delimiter = new char[] {','};
                    string[] SessionEmpIds = Session["EmployeeIds"].ToString().Split(delimiter);
                    string[] GridEmpIds = strEmpids.Split(delimiter);
                    Array.Sort(SessionEmpIds);
                    Array.Sort(GridEmpIds);
                    // Arrays of different lengths are never equal; equal lengths are compared
                    // element by element after sorting.
                    if (SessionEmpIds.Length == GridEmpIds.Length)
                    {
                        blnEquals = true;
                        for (int i = 0; i < GridEmpIds.Length; i++)
                        {
                            if (SessionEmpIds[i] != GridEmpIds[i])
                            {
                                blnEquals = false;
                                break;
                            }
                        }
                    }
                    if (blnEquals)
                    {
                        chkAll.Checked = true;
                        return;
                    }
                }
            }
            else if (grv_Employee.PageIndex == pagecount - 1)
            {
                int rowCount = Convert.ToInt32(Session["TotalEmployees"].ToString()) - (pagesize * (pagecount - 1));
                if (chkCount == rowCount)
                {
                    if (Session["EmployeeIds"] != null || Session["EmployeeIds"].ToString() != string.Empty)
                    {
                        strEmpids = GetEmployeeIdsInOtherPagesOfGrid();
                        char[] delimiter = new char[] {','};
                        string[] SessionEmpIds = Session["EmployeeIds"].ToString().Split(delimiter);
                        string[] GridEmpIds = strEmpids.Split(delimiter);
                        Array.Sort(SessionEmpIds);
                        Array.Sort(GridEmpIds);
                        if (SessionEmpIds.Length == GridEmpIds.Length)
                        {
                            blnEquals = true;
                            for (int i = 0; i < GridEmpIds.Length; i++)
                            {
                                if (SessionEmpIds[i] != GridEmpIds[i])
                                {
                                    blnEquals = false;
                                    break;
                                }
                            }
                        }
                        if (blnEquals)
                        {
                            chkAll.Checked = true;
                            return;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reruns the same search as EmployeeDataBind and returns, in query order, the comma-joined
    /// Employee_Code_Id of each row not shown on the current grid page, or an empty string.
    /// </summary>
    protected string GetEmployeeIdsInOtherPagesOfGrid()
    {
        Rpt_Common rpt = new Rpt_Common();
        DataSet dsEmployees = new DataSet();
        string strNodes = string.Empty;
        string gridEmpId = string.Empty;
        string strEmpid = string.Empty;
        gintLevelID = Convert.ToInt32(Session["currentSession"]);
        if (gintLevelID != 0)
        {
            // With level zero the node list stays empty and is still passed to the query.
            strNodes = rpt.getNodes(gintLevelID, Convert.ToString(Session["LevelRights"]));
        }

        dsEmployees = objEmployeeEventData.SelectEmployeeEmailId(strNodes, txtEmployeeName.Text, txtEmployeeCode.Text,
            Session["UserGroupName"].ToString(), Convert.ToString(Session["GradeLevel"]));

        // Employees without an email are included too; each row is checked against every visible
        // grid row.
        foreach (DataRow dr in dsEmployees.Tables[0].Rows)
        {
            bool blnInGrid = false;
            foreach (GridViewRow gv in grv_Employee.Rows)
            {
                gridEmpId = ((Label)gv.FindControl("lbl_EmpId")).Text.ToString();
                if (gridEmpId == dr["Employee_Code_Id"].ToString())
                {
                    blnInGrid = true;
                    break;
                }
            }
            if (blnInGrid)
                continue;
            if (strEmpid == string.Empty)
                strEmpid = dr["Employee_Code_Id"].ToString();
            else
                strEmpid = strEmpid + "," + dr["Employee_Code_Id"].ToString();
        }
        return strEmpid;
    }

    /// <summary>
    /// Before leaving a page, the ids ticked on it are appended to the session list; the new page
    /// is then bound and its stored ticks are restored.
    /// </summary>
    protected void grv_Employee_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        CheckBox chkItems = new CheckBox();
        string strEmpID = string.Empty;
        grv_Employee.EnableViewState = true;

        foreach (GridViewRow gv in grv_Employee.Rows)
        {
            chkItems = (CheckBox)gv.Cells[0].FindControl("deletethis");
            if (chkItems.Checked)
            {
                if (strEmpID == string.Empty)
                    strEmpID = ((Label)gv.FindControl("lbl_EmpId")).Text.ToString();
                else
                    strEmpID = strEmpID + "," + ((Label)gv.FindControl("lbl_EmpId")).Text.ToString();
            }
        }

        // Session["EmployeeIds"] must not be null here; btn_Go_Click sets it to an empty string.
        if (Session["EmployeeIds"].ToString() == string.Empty)
            Session["EmployeeIds"] = strEmpID;
        else
        {
            if (strEmpID != string.Empty)
                Session["EmployeeIds"] = Session["EmployeeIds"] + "," + strEmpID;
        }

        {
            CheckBox chkAll = new CheckBox();
            chkAll = (CheckBox)grv_Employee.HeaderRow.Cells[0].FindControl("checkall");
            // Reapplies the select-all state to the header before the page switch.
            if (Session["SelectAllStatus"] != null)
            {
                chkAll.Checked = Convert.ToBoolean(Session["SelectAllStatus"]);
            }
            // The page index must change before EmployeeDataBind so the new page is bound, and
            // CheckEmployeeId_CheckBox must run after it so it sees the new page's rows.
            grv_Employee.PageIndex = e.NewPageIndex;
            EmployeeDataBind();
            CheckEmployeeId_CheckBox();
        }
    }

    /// <summary>
    /// Ticks each visible row whose id is in the session list and removes that id from the list, so
    /// the list keeps only ids from pages not shown; PageIndexChanging adds them back when the page
    /// is left.
    /// </summary>
    public void CheckEmployeeId_CheckBox()
    {
        CheckBox chkItems = new CheckBox();
        string strSessionEmpId = string.Empty;
        strSessionEmpId = (string) Session["EmployeeIds"];
        int chkCount = strSessionEmpId.Length;
        char[] delimiter = new char[] {','};
        string[] spltSessionEmpId = strSessionEmpId.Split(delimiter);
        foreach (GridViewRow gv in grv_Employee.Rows)
        {
            string strGridEmpId = ((Label)gv.FindControl("lbl_EmpId")).Text.ToString();
            foreach (string strId in spltSessionEmpId)
            {
                if (strId == strGridEmpId)
                {
                    chkItems = (CheckBox) gv.Cells[0].FindControl("deletethis");
                    chkItems.Checked = true;
                    int gridEmpLength = strGridEmpId.Length;
                    // When other ids remain, the id is cut out with its comma; when the list is
                    // just this id, Replace empties it.
                    if (chkCount > gridEmpLength)
                    {
                        // Middle case: pos is the leading comma, so removing id length plus one
                        // drops ",id", e.g. "A,BB,C" becomes "A,C".
                        int pos = strSessionEmpId.IndexOf("," + strId + ",");
                        if (pos != -1)
                            strSessionEmpId = strSessionEmpId.Remove(pos, gridEmpLength + 1);
                        else
                        {
                            // First-entry case: "BB,C" drops three characters from the start and
                            // becomes "C".
                            if ((strSessionEmpId.IndexOf(strId + ",") != -1) && strSessionEmpId.IndexOf(strId + ",") == 0)
                                strSessionEmpId = strSessionEmpId.Remove(0, gridEmpLength + 1);
                            else if (
                                (strSessionEmpId.IndexOf("," + strId) != -1) &&
                                strSessionEmpId.IndexOf("," + strId) + gridEmpLength + 1 == chkCount)
                                strSessionEmpId = strSessionEmpId.Substring(0, chkCount - (gridEmpLength + 1));
                        }
                    }
                    else
                        strSessionEmpId = strSessionEmpId.Replace(strGridEmpId, "");
                    // The length is refreshed so the next row's checks run against the shortened
                    // list.
                    chkCount = strSessionEmpId.Length;
                    Session["EmployeeIds"] = strSessionEmpId;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Splits the box on ';', trims each entry and compares it exactly, case-sensitive, e.g. "a@x;
    /// b@x" contains "b@x".
    /// </summary>
    private static bool ContainsAddress(string strList, string strAddress)
    {
        foreach (string str in strList.Split(';'))
        {
            if (str.Trim() == strAddress)
                return true;
        }
        return false;
    }

    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeCode.Text = rm.GetString("email_EmployeeId", ci);
        // The leading non-breaking spaces give the button text spacing.
        btn_Go.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Go", ci);
        btn_Ok.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Ok", ci);
        btn_Back.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
    }

    /// <summary>
    /// Does nothing while the grid is hidden; otherwise builds on the current box text so repeated
    /// presses accumulate.
    /// </summary>
    protected void btnAddCC_Click(object sender, EventArgs e)
    {
        if (!Grid.Visible)
            return;

        Rpt_Common rpt = new Rpt_Common();
        CheckBox chkBox = new CheckBox();
        CheckBox chkAll = new CheckBox();
        DataSet resDataset = new DataSet();
        int i = 0;
        string strEmpIds = string.Empty;
        string gridEmpId = string.Empty;
        string emailId = string.Empty;
        string strNodes = string.Empty;
        string strResult = string.Empty;
        strResult = txtAddCC.Text;
        string strEmails = Session["EmployeeIds"].ToString();
        char[] delimiter = new char[] {','};
        string[] spltSessionEmpId = strEmails.Split(delimiter);
        gintLevelID = Convert.ToInt32(Session["currentSession"]);
        if (gintLevelID != 0)
        {
            strNodes = rpt.getNodes(gintLevelID, Convert.ToString(Session["LevelRights"]));
        }
        // Addresses come from the dataset cached by the last search, matched by Employee_Code_Id.
        if (Session["dsEmployees"] != null)
        {
            resDataset = (DataSet) Session["dsEmployees"];
        }
        int length = resDataset.Tables[0].Rows.Count;
        chkAll = (CheckBox) grv_Employee.HeaderRow.Cells[0].FindControl("checkall");
        // With the header ticked, every cached row with an email is added, whatever the single
        // ticks are.
        if (chkAll.Checked)
        {
            foreach (DataRow dr in resDataset.Tables[0].Rows)
            {
                int empId = Convert.ToInt32(dr["Employee_Id"].ToString());
                string strEmpCodeId = dr["Employee_Code_Id"].ToString();
                string strEmpName = dr["Employee Name"].ToString();
                emailId = dr["EmailId"].ToString();
                if (emailId != string.Empty)
                {
                    if (strResult == string.Empty)
                        strResult = emailId;
                    else
                    {
                        // An address already listed in the box is skipped.
                        if (!ContainsAddress(strResult, emailId))
                            strResult = strResult + ";" + emailId;
                    }
                }
            }
        }
        else
        {
            // Otherwise, ticked rows on the current page are looked up in the cache first, then
            // the ids kept in session for other pages.
            foreach (GridViewRow gv in grv_Employee.Rows)
            {
                chkBox = (CheckBox) gv.Cells[0].FindControl("deletethis");
                if (chkBox.Checked)
                {
                    strEmpIds = ((Label) gv.FindControl("lbl_EmpId")).Text.ToString();
                    i = 0;
                    for (; i < length; i++)
                    {
                        if (resDataset.Tables[0].Rows[i]["Employee_Code_Id"].ToString() == strEmpIds)
                        {
                            int empId = Convert.ToInt32(resDataset.Tables[0].Rows[i]["Employee_Id"].ToString());
                            string strEmpCodeId = resDataset.Tables[0].Rows[i]["Employee_Code_Id"].ToString();
                            string strEmpName = resDataset.Tables[0].Rows[i]["Employee Name"].ToString();
                            emailId = resDataset.Tables[0].Rows[i]["EmailId"].ToString();
                            if (emailId != string.Empty)
                            {
                                if (strResult == string.Empty)
                                    strResult = emailId;
                                else
                                {
                                    // ContainsAddress keeps one copy of each address, e.g. box
                                    // "a@x" with emails a@x and b@x becomes "a@x;b@x".
                                    if (!ContainsAddress(strResult, emailId))
                                        strResult = strResult + ";" + emailId;
                                }
                            }
                        }
                    }
                }
            }

            foreach (string str in spltSessionEmpId)
            {
                i = 0;
                for (; i < length; i++)
                {
                    if (resDataset.Tables[0].Rows[i]["Employee_Code_Id"].ToString() == str)
                    {
                        int empId = Convert.ToInt32(resDataset.Tables[0].Rows[i]["Employee_Id"].ToString());
                        string strEmpCodeId = resDataset.Tables[0].Rows[i]["Employee_Code_Id"].ToString();
                        string strEmpName = resDataset.Tables[0].Rows[i]["Employee Name"].ToString();
                        emailId = resDataset.Tables[0].Rows[i]["EmailId"].ToString();
                        if (emailId != string.Empty)
                        {
                            if (strResult == string.Empty)
                                strResult = emailId;
                            else
                            {
                                if (!ContainsAddress(strResult, emailId))
                                    strResult = strResult + ";" + emailId;
                            }
                        }
                    }
                }
            }
        }
        // The merged list replaces the box text, which still holds any addresses typed by hand.
        txtAddCC.Text = strResult;
    }

    /// <summary>
    /// Splits the box on ';' and checks each non-empty entry against the address pattern; the first
    /// failure alerts with that entry and stops.
    /// </summary>
    protected void btn_Ok_Click(object sender, EventArgs e)
    {
        if (txtAddCC.Text != string.Empty)
        {
            string[] strMulMail;
            string strMail = string.Empty;
            string regExpr =
                @"^((?>[a-zA-Z\d!#$%&'*+\-/=?^_`{|}~]+\x20*|'((?=[\x01-\x7f])[^'\\]|\\[\x01-\x7f])*'\x20*)*(?<angle><))?((?!\.)" +
                @"(?>\.?[a-zA-Z\d!#$%&'*+\-/=?^_`{|}~]+)+|'((?=[\x01-\x7f])[^'\\]|\\[\x01-\x7f])*')" +
                @"@(((?!-)[a-zA-Z\d\-]+(?<!-)\.)+[a-zA-Z]{2,}|\[(((?(?<!\[)\.)(25[0-5]|2[0-4]\d|[01]?\d?\d))" +
                @"{4}|[a-zA-Z\d\-]*[a-zA-Z\d]:((?=[\x01-\x7f])[^\\\[\]]|\\[\x01-\x7f])+)\])(?(angle)>)$";
            string strResult = txtAddCC.Text;
            strMulMail = strResult.Split(';');
            foreach (string str in strMulMail)
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(str, regExpr) == false)
                {
                    if (str != string.Empty)
                    {
                        string strScript;
                        strScript = "<script language='javascript' type='text/javascript'>";
                        strScript += "alert('" + rm.GetString("Alert_InvalidEmail", ci) + " -  " +
                                     System.Web.HttpUtility.JavaScriptStringEncode(str) + "');";
                        strScript += " </script>";
                        RegisterStartupScript("Incorrect", strScript);
                        return;
                    }
                }
                // Valid entries are rejoined with empty ones dropped, e.g. "a@x;;b@x;" becomes
                // "a@x;b@x".
                if (str != string.Empty)
                {
                    if (strMail == string.Empty)
                        strMail = str;
                    else
                        strMail = strMail + ";" + str;
                }
            }
            txtAddCC.Text = strMail;
        }
        // Runs even when the box is empty, so the parent field is then set to an empty string.
        string strClipboardScript;
        strClipboardScript = "<script language=\"javascript\">";
        // "CC" fills the parent's CC field and any other MailType fills the TO field; the modal is
        // then hidden.
        if (Request.QueryString["MailType"] == "CC")
            strClipboardScript += "{window.top.parent.document.getElementById('ctl00_BodyContentPH_txtApprovalCC').value='" +
                                  System.Web.HttpUtility.JavaScriptStringEncode(txtAddCC.Text) + "';}";
        else
            strClipboardScript +=
                "{window.top.parent.document.getElementById('ctl00_BodyContentPH_txtApprovalTO').value='" +
                System.Web.HttpUtility.JavaScriptStringEncode(txtAddCC.Text) +
                "';}";
        strClipboardScript += "parent.$('#myModal').modal('hide');";
        strClipboardScript += "</script>";
        Response.Write(strClipboardScript);
    }
}
