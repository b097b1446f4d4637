/*
 * Lets a user pick employees from a paged grid inside a modal and copies their email addresses
 * into the parent page's txtApprovalCC field. Go binds the grid from the level in session, limited
 * by node rights and the name and code filters. Ticks on pages not shown are kept in
 * Session["EmployeeIds"] as a comma list of employee code ids. Paging appends the current page's
 * ticks to that list, then removes the ids found on the new page and ticks those rows instead. Ok
 * runs the same query again, gathers distinct non-empty emails from ticked rows and stored ids,
 * and writes a script that fills the parent field and hides the modal.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Globalization;
using System.Resources;
using System.Reflection;

public partial class Organization_Settings_GetEmailIds : System.Web.UI.Page
{
    /// <summary>
    /// Runs the employee email query. Go, paging, the header checkbox and Ok all call it with the
    /// same filters, so they work on one result set while the filters and data stay the same.
    /// </summary>
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();

    /// <summary>
    /// Used only by EmployeeDataBind; the Ok handler and GetEmployeeIdsInOtherPagesOfGrid create
    /// their own local instance.
    /// </summary>
    Rpt_Common rptcommon = new Rpt_Common();

    /// <summary>
    /// Both are rebuilt on each request from the session language, so neither carries anything
    /// between postbacks.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;

    /// <summary>
    /// Set to true on every Page_Load. EmployeeDataBind sets it to false when there is no level, no
    /// table or no rows, and btn_Go_Click reads it afterwards.
    /// </summary>
    bool gblnCheckRecordExists;
    /// <summary>
    /// False on each new page instance. EmployeeDataBind sets it when no level is chosen, so
    /// btn_Go_Click keeps that message instead of the no-records one.
    /// </summary>
    bool gblnCheckLevel;
    int gintLevelID;

    #region page_load
    protected void Page_Load(object sender, EventArgs e)
    {
        // Fixes the session locale to 1033 (English, United States).
        Session.LCID = 1033;
        // A missing language is treated as an expired session: the script reloads the top window
        // with fl=1 and hides the modal, but the rest of Page_Load still runs.
        if (Session["Session_ActiveLanguage"] == null)
        {
            string str = "<script language=\"javascript\">";
            str += "top.focus();";
            str = str + "top.location.href = top.location + '?fl=1';";
            str += "parent.$('#myModal').modal('hide');";
            str += "</script>";
            Response.Write(str);
        }
        else
        {
            string strLanguageName = Session["Session_ActiveLanguage"].ToString();
            // The session value is the resource base name inside App_GlobalResources.
            rm = new System.Resources.ResourceManager(strLanguageName, Assembly.Load("App_GlobalResources"));
            aspnetForm.Attributes.CssStyle.Add("Direction", rm.GetString("Direction", ci));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            LoadStrings(ci);
        }
        if (Session["Session_ActiveLanguage"] != null)
            loadcss();
        // Ok stays hidden until a Go that finds records shows it; ViewState keeps that visibility
        // on later postbacks.
        if (!IsPostBack)
        {
            btn_Ok.Visible = false;
        }
        gblnCheckRecordExists = true;
        // The Back button only hides the modal on the client, and returning false stops the
        // postback.
        btn_Back.Attributes.Add("onclick", "parent.$('#myModal').modal('hide');return false;");

    }
    #endregion

    #region btn_Ok_Click
    protected void btn_Ok_Click(object sender, EventArgs e)
    {
        Rpt_Common rptcommon = new Rpt_Common();
        CheckBox chkSingle = new CheckBox();
        CheckBox chkAll = new CheckBox();
        DataSet ds = new DataSet();
        int j = 0;
        string empId, empCodeId, empName, emailid;
        empId = string.Empty;
        empCodeId = string.Empty;
        empName = string.Empty;
        emailid = string.Empty;
        string strNodes = string.Empty;
        string strTotalEmailIds = string.Empty;


        // Comma list of code ids ticked on pages other than the current one, kept up to date by
        // paging and the header checkbox. An empty value splits into one empty entry.
        string strEmpIds = Convert.ToString(Session["EmployeeIds"]);
        char[] getSplitValues = { ',' };
        string[] strAttValues = strEmpIds.Split(getSplitValues);


        // A missing level reads as 0. No node list is then built, and the query gets an empty node
        // string.
        gintLevelID = Convert.ToInt32(Session["currentSession"]);

        if (gintLevelID != 0)
        {
            strNodes = rptcommon.getNodes(gintLevelID, Convert.ToString(Session["LevelRights"]));
        }

        ds = objEmployeeEventData.SelectEmployeeEmailId(strNodes, txtEmployeeName.Text, txtEmployeeCode.Text, Session["UserGroupName"].ToString(),Convert.ToString(Session["GradeLevel"]));
        int count = ds.Tables[0].Rows.Count;

        // With the header checked, every row of the query result counts, on any page. Rows whose
        // boxes RowDataBound disabled have no email, so they add nothing.
        chkAll = (CheckBox)grv_Employee.HeaderRow.Cells[0].FindControl("checkall");

        if (chkAll.Checked)
        {   // For Check All CheckBox

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                empId = Convert.ToInt32(dr["Employee_Id"].ToString()).ToString();
                empCodeId = dr["Employee_Code_Id"].ToString();
                empName = dr["Employee Name"].ToString();
                emailid = dr["EmailId"].ToString();

                if (emailid != string.Empty)
                {
                    // Addresses are joined with semicolons and each is added only once. Wrapping
                    // both sides in semicolons makes the match cover whole entries: with "ba;c" a
                    // new "a" is still added, because ";ba;c;" does not contain ";a;".
                    if (strTotalEmailIds == string.Empty)
                    {
                        strTotalEmailIds = emailid;
                    }
                    else if ((";" + strTotalEmailIds + ";").Contains(";" + emailid + ";") == false)
                    {
                        strTotalEmailIds = strTotalEmailIds + ";" + emailid;
                    }
                }
            }

        }
        else  // For Individual CheckBoxes
        {
            // Otherwise the result comes from the ticks on the current page plus the stored ids
            // from other pages.
            strTotalEmailIds = string.Empty;

            foreach (GridViewRow row in grv_Employee.Rows)
            {
                chkSingle = (CheckBox)row.Cells[0].FindControl("deletethis");

                if (chkSingle.Checked)
                {
                    // The label holds the employee code id, which is the key matched against the
                    // query rows and kept in the session list.
                    string strEmpIDNew = ((Label)row.FindControl("lbl_EmpId")).Text.ToString();

                    // Scans every result row for each ticked row, so the cost is ticked rows times
                    // result rows.
                    for (j = 0; j < count; j++)
                    {
                        if (ds.Tables[0].Rows[j]["Employee_Code_Id"].ToString() == strEmpIDNew)
                        {
                            empId = Convert.ToInt32(ds.Tables[0].Rows[j]["Employee_Id"].ToString()).ToString();
                            empCodeId = ds.Tables[0].Rows[j]["Employee_Code_Id"].ToString();
                            empName = ds.Tables[0].Rows[j]["Employee Name"].ToString();
                            emailid = ds.Tables[0].Rows[j]["EmailId"].ToString();

                            if (emailid != string.Empty)
                            {
                                if (strTotalEmailIds == string.Empty)
                                {
                                    strTotalEmailIds = emailid;
                                }
                                else if ((";" + strTotalEmailIds + ";").Contains(";" + emailid + ";") == false)
                                {
                                    strTotalEmailIds = strTotalEmailIds + ";" + emailid;
                                }
                            }
                        }
                    }
                }
            }

            // Adds the ids ticked on other pages. An address already taken from the current page
            // is not added twice, because of the duplicate check.
            for (int i = 0; i < strAttValues.Length; i++)
            {
                for (j = 0; j < count; j++)
                {
                    if (ds.Tables[0].Rows[j]["Employee_Code_Id"].ToString() == strAttValues[i])
                    {
                        empId = Convert.ToInt32(ds.Tables[0].Rows[j]["Employee_Id"].ToString()).ToString();
                        empCodeId = ds.Tables[0].Rows[j]["Employee_Code_Id"].ToString();
                        empName = ds.Tables[0].Rows[j]["Employee Name"].ToString();
                        emailid = ds.Tables[0].Rows[j]["EmailId"].ToString();

                        if (emailid != string.Empty)
                        {
                            if (strTotalEmailIds == string.Empty)
                            {
                                strTotalEmailIds = emailid;
                            }
                            else if ((";" + strTotalEmailIds + ";").Contains(";" + emailid + ";") == false)
                            {
                                strTotalEmailIds = strTotalEmailIds + ";" + emailid;
                            }

                        }
                    }
                }
            }
        }

        // Encoding lets the list sit inside the single-quoted JavaScript literals below.
        string strEncodedEmailIds = HttpUtility.JavaScriptStringEncode(strTotalEmailIds);

        string str;
        str = "<script language=\"javascript\">";
        // An empty parent field gets the list as it is. Otherwise the list is added after a
        // semicolon.
        str += "if (window.top.parent.document.getElementById('ctl00_BodyContentPH_txtApprovalCC').value=='') {";
        str = str + "window.top.parent.document.getElementById('ctl00_BodyContentPH_txtApprovalCC').value='" + strEncodedEmailIds + "';}";
        str = str + "else { window.top.parent.document.getElementById('ctl00_BodyContentPH_txtApprovalCC').value= window.top.parent.document.getElementById('ctl00_BodyContentPH_txtApprovalCC').value + ';" + strEncodedEmailIds + "';}";
        str += "parent.$('#myModal').modal('hide');";
        str += "</script>";

        // The script runs in the modal's frame and reaches the parent page's control by its
        // generated client id.
        Response.Write(str); // To Close the Dialog Box
    }
    #endregion


    /// <summary>
    /// Sets the page direction from the resource's Direction string and picks the stylesheet links.
    /// Only the Arabic resource name gets the RTL files.
    /// </summary>
    private void loadcss()
    {
        string sCurrentLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(sCurrentLanguage, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        Org_htmlGetEmail.Attributes.Add("dir", rm.GetString("Direction", ci));

        if (sCurrentLanguage == "Resources.Resource_AR")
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

    #region btn_Go_Click
    protected void btn_Go_Click(object sender, EventArgs e)
    {


        // A new search drops the ticks stored from the previous result.
        Session["EmployeeIds"] = string.Empty;

        // parentLevelId is used only once. A second Go without setting it again leaves
        // currentSession null, which EmployeeDataBind reads as level 0 and reports as no level
        // selected.
        Session["currentSession"] = Session["parentLevelId"];
        Session["parentLevelId"] = null;

        EmployeeDataBind();

        // EmployeeDataBind has already hidden the grid and set the level message.
        if (gblnCheckLevel == true)
            return;

        if (gblnCheckRecordExists)
        {
            btn_Ok.Visible = true;
        }
        else
        {
            grv_Employee.Visible = false;
            btn_Ok.Visible = false;
            lblError.Text = "There is no records";
        }
    }

    protected void grv_Employee_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Rows without an email cannot be ticked, and the header checkbox handler leaves them
            // alone too.
            CheckBox Chk_Del = (CheckBox)e.Row.Cells[0].FindControl("deletethis");

            string strEmailId = Convert.ToString(((Label)e.Row.Cells[0].FindControl("lbl_EmailId")).Text);

            if (strEmailId == string.Empty)
            {
                Chk_Del.Enabled = false;
                Chk_Del.ToolTip = "No Email Id for this Employee";
            }
            else
            {
                Chk_Del.Enabled = true;
                Chk_Del.ToolTip = string.Empty;
            }
        }
    }

    /// <summary>
    /// Binds the grid's current page from the session level, the node rights and the two filter
    /// text boxes, and records the total row count.
    /// </summary>
    public void EmployeeDataBind()
    {
        gintLevelID = Convert.ToInt32(Session["currentSession"]);

        DataSet ds = new DataSet();

        string strNodes = string.Empty;

        if (gintLevelID != 0)
        {
            strNodes = rptcommon.getNodes(gintLevelID, Convert.ToString(Session["LevelRights"]));

            lblError.Text = string.Empty;
        }
        else
        {
            // With no level chosen, the grid is emptied and both flags tell btn_Go_Click to stop.
            grv_Employee.DataSourceID = string.Empty;
            grv_Employee.DataBind();
            grv_Employee.Visible = false;
            btn_Ok.Visible = false;
            lblError.Text = "Select Organization level";
            gblnCheckLevel = true;
            gblnCheckRecordExists = false;
            return;
        }

        ds = objEmployeeEventData.SelectEmployeeEmailId(strNodes, txtEmployeeName.Text, txtEmployeeCode.Text, Session["UserGroupName"].ToString(),Convert.ToString(Session["GradeLevel"]));

        if (ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                grv_Employee.DataSource = ds;
                grv_Employee.DataBind();

                // grv_Check_CheckedChanged compares the ticks against this total to decide the
                // header state.
                Session["TotalEmployees"] = ds.Tables[0].Rows.Count;

                grv_Employee.Visible = true;
                btn_Ok.Visible = true;
            }
            else
            {
                // With no rows, the grid is not bound again here; btn_Go_Click hides it.
                btn_Ok.Visible = false;
                gblnCheckRecordExists = false;
                return;
            }
        }
        else
        {
            gblnCheckRecordExists = false;
            return;
        }
    }
    #endregion

    #region grv_CheckAll_CheckedChanged
    //function to check all checkboxes in all the pages
    protected void grv_CheckAll_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox chkAll = new CheckBox();

        chkAll = (CheckBox)grv_Employee.HeaderRow.Cells[0].FindControl("checkall");

        string EmpIds = string.Empty;

        // Checking the header adds every code id not on this page to the stored list. Unchecking
        // it clears the list for all pages.
        if (chkAll.Checked)
        {
            // Adding to a list that already has ids can repeat some of them.
            EmpIds = GetEmployeeIdsInOtherPagesOfGrid();

            if (Session["EmployeeIds"].ToString() == string.Empty)
            {
                Session["EmployeeIds"] = EmpIds;
            }
            else
            {
                if (EmpIds != string.Empty)
                {
                    Session["EmployeeIds"] = Session["EmployeeIds"] + "," + EmpIds;
                }
            }
        }
        else
        {
            Session["EmployeeIds"] = string.Empty;
        }

        foreach (GridViewRow row in grv_Employee.Rows)
        {
            string strEmail;
            strEmail = Convert.ToString(((Label)row.Cells[0].FindControl("lbl_EmailId")).Text);

            // Only rows with an email are set, matching the boxes that RowDataBound left enabled.
            if (strEmail != string.Empty)
            {
                chkAll = (CheckBox)row.Cells[0].FindControl("deletethis");
                chkAll.Checked = ((CheckBox)sender).Checked;

            }
        }
    }
    #endregion

    #region grv_Check_CheckedChanged
    //function to check/uncheck headercheckbox if all/not all grid items are checked/uncheck
    protected void grv_Check_CheckedChanged(object sender, EventArgs e)
    {
        string EmpIds = string.Empty;

        int checkCount = 0;

        int PageSize = grv_Employee.PageSize;

        int PageCount = grv_Employee.PageCount;

        Boolean notExist = false;

        CheckBox chkSingle = new CheckBox();

        CheckBox chkAll = new CheckBox();

        chkAll = (CheckBox)grv_Employee.HeaderRow.Cells[0].FindControl("checkall");

        // Unticking any row clears the header at once.
        if (!((CheckBox)sender).Checked)
        {
            chkAll.Checked = false;

            return;
        }
        else
        {
            // Counts ticks on the visible page only.
            foreach (GridViewRow row in grv_Employee.Rows)
            {
                chkSingle = (CheckBox)row.Cells[0].FindControl("deletethis");

                if (chkSingle.Checked)
                    checkCount++;

            }

            // Equality here means every employee is on this one page and ticked.
            if (Convert.ToInt32(Session["TotalEmployees"].ToString()) == checkCount)
            {
                chkAll.Checked = true;

                return;
            }
            else
            {
                // The checks below need several pages and at least one tick. They compare the
                // stored ids with the ids of all rows not on this page.
                if ((checkCount > 0) && Convert.ToInt32(Session["TotalEmployees"].ToString()) > checkCount && Convert.ToInt32(Session["TotalEmployees"].ToString()) > PageSize)
                {

                    // With a full page of ticks, the header is checked when the stored list, taken
                    // as a set, equals the off-page ids.
                    if (checkCount == PageSize) //if number of employee and checks in present page is equal to all pages
                    {
                        if (Session["EmployeeIds"] != null || Session["EmployeeIds"].ToString() != string.Empty)
                        {
                            EmpIds = GetEmployeeIdsInOtherPagesOfGrid();

                            char[] getSplitValues = { ',' };
                            string[] ValuesInSession = Session["EmployeeIds"].ToString().Split(getSplitValues);
                            string[] ValuesInArray = EmpIds.Split(getSplitValues);

                            // Sorting makes the comparison ignore order, so "40,12" matches
                            // "12,40".
                            Array.Sort(ValuesInSession);
                            Array.Sort(ValuesInArray);

                            // notExist ends true only if every sorted pair matches; different
                            // lengths leave it false.
                            if (ValuesInSession.Length == ValuesInArray.Length)
                            {
                                for (int i = 0; i < ValuesInArray.Length; i++)
                                {
                                    if (ValuesInSession[i] != ValuesInArray[i])
                                    {
                                        notExist = false;
                                        break;
                                    }
                                    else
                                        notExist = true;
                                }
                            }

                            if (notExist)
                            {
                                chkAll.Checked = true;
                                return;
                            }
                        }
                    }
                    else if (grv_Employee.PageIndex == PageCount - 1)  // if its last page
                    {
                        // The last page holds the total minus the full pages before it. For
                        // example, 25 employees with a page size of 10 and 3 pages gives 25 − 20 =
                        // 5.
                        int prevTotalRows = Convert.ToInt32(Session["TotalEmployees"].ToString()) - (PageSize * (PageCount - 1));

                        if (checkCount == prevTotalRows)    //check count is equal to count of selected rows in final page if any selected
                        {
                            if (Session["EmployeeIds"] != null || Session["EmployeeIds"].ToString() != string.Empty)
                            {
                                EmpIds = GetEmployeeIdsInOtherPagesOfGrid();

                                char[] getSplitValues = { ',' };
                                string[] ValuesInSession = Session["EmployeeIds"].ToString().Split(getSplitValues);
                                string[] ValuesInArray = EmpIds.Split(getSplitValues);

                                Array.Sort(ValuesInSession);
                                Array.Sort(ValuesInArray);

                                if (ValuesInSession.Length == ValuesInArray.Length)
                                {
                                    for (int i = 0; i < ValuesInArray.Length; i++)
                                    {
                                        if (ValuesInSession[i] != ValuesInArray[i])
                                        {
                                            notExist = false;
                                            break;
                                        }
                                        else
                                            notExist = true;
                                    }
                                }

                                if (notExist)
                                    chkAll.Checked = true;
                            }
                        }
                    }
                }
            }
        }
    }
    #endregion

    #region GetEmployeeIdsInOtherPagesOfGrid
    //function to get employee ids in other pages of grid
    protected string GetEmployeeIdsInOtherPagesOfGrid()
    {
        // Runs the grid's query again and returns, in query order, the code ids of rows not on the
        // current page. They are joined by commas with no leading comma, and every employee
        // counts, with or without an email.
        Rpt_Common rptcommon = new Rpt_Common();

        DataSet dss = new DataSet();

        gintLevelID = Convert.ToInt32(Session["currentSession"]);

        string strNodes = string.Empty;
        if (gintLevelID != 0)
        {
            strNodes = rptcommon.getNodes(gintLevelID, Convert.ToString(Session["LevelRights"]));
        }

        dss = objEmployeeEventData.SelectEmployeeEmailId(strNodes, txtEmployeeName.Text, txtEmployeeCode.Text, Session["UserGroupName"].ToString(),Convert.ToString(Session["GradeLevel"]));

        string strEmpCodeIdInPage = string.Empty;
        string checkedEmpIds = string.Empty;

        foreach (DataRow dr in dss.Tables[0].Rows)
        {
            bool blnInPage = false;

            // Each result row is checked against every visible row, so the cost is result rows
            // times page size.
            foreach (GridViewRow row in grv_Employee.Rows)
            {
                strEmpCodeIdInPage = ((Label)row.FindControl("lbl_EmpId")).Text.ToString();

                if (strEmpCodeIdInPage == dr["Employee_Code_Id"].ToString())
                {
                    blnInPage = true;
                    break;
                }
            }

            if (blnInPage)
                continue;

            if (checkedEmpIds == string.Empty)
            {
                checkedEmpIds = dr["Employee_Code_Id"].ToString();
            }
            else
            {
                checkedEmpIds = checkedEmpIds + "," + dr["Employee_Code_Id"].ToString();
            }

        }

        return checkedEmpIds;

    }
    #endregion

    #region grv_Employee_PageIndexChanging
    /// <summary>
    /// Ticks on the page being left are saved before the rebind replaces those rows, and
    /// CheckEmployeeId_CheckBox then restores the ticks on the new page. These steps must stay in
    /// this order.
    /// </summary>
    protected void grv_Employee_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        CheckBox chkSingle = new CheckBox();

        string strEmpIDs = string.Empty;

        grv_Employee.EnableViewState = true;

        foreach (GridViewRow row in grv_Employee.Rows)
        {
            chkSingle = (CheckBox)row.Cells[0].FindControl("deletethis");

            if (chkSingle.Checked)
            {
                if (strEmpIDs == string.Empty)
                {
                    strEmpIDs = ((Label)row.FindControl("lbl_EmpId")).Text.ToString();
                }
                else
                {
                    strEmpIDs = strEmpIDs + "," + ((Label)row.FindControl("lbl_EmpId")).Text.ToString();
                }
            }
        }

        // Session["EmployeeIds"] must already exist, as btn_Go_Click sets it; a null value makes
        // ToString throw.
        if (Session["EmployeeIds"].ToString() == string.Empty)
        {
            Session["EmployeeIds"] = strEmpIDs;
        }
        else
        {
            if (strEmpIDs != string.Empty)
            {
                Session["EmployeeIds"] = Session["EmployeeIds"] + "," + strEmpIDs;
            }
        }

        CheckBox htmlCheckbox = new CheckBox();

        htmlCheckbox = (CheckBox)grv_Employee.HeaderRow.Cells[0].FindControl("checkall");

        // The header state is saved in the session before the rebind.
        Session["SelectAllStatus"] = htmlCheckbox.Checked;

        grv_Employee.PageIndex = e.NewPageIndex;

        EmployeeDataBind();

        CheckEmployeeId_CheckBox();
    }
    #endregion

    #region CheckEmployeeId_CheckBox
    /// <summary>
    /// Ticks the rows on the current page whose code ids are stored, and removes each of those ids
    /// from the stored list. The list then keeps only ids for pages not shown.
    /// </summary>
    public void CheckEmployeeId_CheckBox()
    {
        CheckBox chkSingle = new CheckBox();

        string strEmpId = string.Empty;

        strEmpId = (string)Session["EmployeeIds"];

        int lenSession = strEmpId.Length;

        int indexOfEmpId = 0;

        char[] getSplitValues = { ',' };

        // The split is done once, so matching uses these entries while the string itself gets
        // shorter.
        string[] strAttValues = strEmpId.Split(getSplitValues);

        foreach (GridViewRow row in grv_Employee.Rows)
        {
            string strEmpDetail = ((Label)row.FindControl("lbl_EmpId")).Text.ToString();

            foreach (string empId in strAttValues)
            {
                if (empId == strEmpDetail)
                {
                    chkSingle = (CheckBox)row.Cells[0].FindControl("deletethis");
                    chkSingle.Checked = true;

                    int lenEmpId = strEmpDetail.Length;

                    // When other ids remain, the code removes a middle ",id,", a leading "id," or
                    // a trailing ",id".
                    if (lenSession > lenEmpId)
                    {
                        // The middle case removes the comma before the id and the id itself. With
                        // "12,40,7" and 40, the match is at index 2 and 3 characters go, leaving
                        // "12,7".
                        indexOfEmpId = strEmpId.IndexOf("," + empId + ",");

                        if (indexOfEmpId != -1)
                        {
                            strEmpId = strEmpId.Remove(indexOfEmpId, lenEmpId + 1);
                        }
                        else if (strEmpId.IndexOf(empId + ",") != -1 && strEmpId.IndexOf(empId + ",") == 0)
                        {
                            strEmpId = strEmpId.Remove(0, lenEmpId + 1);
                        }
                        else if (strEmpId.IndexOf("," + empId) != -1 && strEmpId.IndexOf("," + empId) + lenEmpId + 1 == lenSession)
                        {
                            // The trailing case keeps everything before the last comma, so "12,40"
                            // loses ",40" and becomes "12".
                            strEmpId = strEmpId.Substring(0, lenSession - (lenEmpId + 1));
                        }
                    }
                    else
                    {
                        // Here the id is the whole list, so the list becomes empty.
                        strEmpId = strEmpId.Replace(strEmpDetail, "");
                    }

                    // The length is updated so the next removal compares against the shorter list.
                    lenSession = strEmpId.Length;

                    Session["EmployeeIds"] = strEmpId;

                    // Stops at the first match for this row, so if an id was stored twice, one
                    // copy stays in the list.
                    break;
                }
            }
        }
    }
    #endregion
    /// <summary>
    /// Label and button texts come from the session language, and each button gets two non-breaking
    /// spaces before its text.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeCode.Text = rm.GetString("email_EmployeeId", ci);
        btn_Go.Text = "&nbsp;&nbsp;" + (rm.GetString("btn_Go", ci));
        btn_Ok.Text = "&nbsp;&nbsp;" + (rm.GetString("btn_Ok", ci));
        btn_Back.Text = "&nbsp;&nbsp;" + (rm.GetString("btn_Back", ci));
    }
}
