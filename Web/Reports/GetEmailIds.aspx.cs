/*
 * Builds a popup where the user filters employees by organization level, name and code, ticks rows
 * in a paged grid, and collects their email addresses into a semicolon-separated list. That list
 * is validated and written back into the TO or CC box of the parent window. Selections made on
 * other grid pages live in Session["EmployeeIds"]: PageIndexChanging appends the ticked codes of
 * the page being left, and CheckEmployeeId_CheckBox re-ticks matching rows on the new page and
 * takes their codes back out. EmployeeDataBind caches the fetched DataSet and its row count in
 * session, and the add and row-check handlers read that cache, so a Go search must come first. The
 * MailType query value chooses CC or TO throughout.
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
using System.Resources;
using System.Reflection;
using System.Data.SqlClient;
using System.Globalization;


public partial class Reports_GetEmailIds : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected global::System.Web.UI.HtmlControls.HtmlLink stylebootstrap;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefontawesome;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleAdminLTE;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylecustom;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefonts;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleselect2;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleGrid;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleAutocomp;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected global::System.Web.UI.WebControls.Label lblEmployeeName;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeName;
    protected global::AjaxControlToolkit.AutoCompleteExtender acEmployeeName;
    protected global::System.Web.UI.WebControls.Label lblEmployeeCode;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeCode;
    protected global::AjaxControlToolkit.AutoCompleteExtender acEmployeeId;
    protected global::UserControls_TA_uc_OrgLevelFilter_Updated TA_uc_OrgLevel_Filter1;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
    protected global::System.Web.UI.WebControls.Label lblError;
    protected global::System.Web.UI.WebControls.LinkButton btn_Go;
    protected global::System.Web.UI.WebControls.GridView grv_Employee;
    protected global::System.Web.UI.WebControls.LinkButton btnAddCC;
    protected global::System.Web.UI.WebControls.TextBox txtAddCC;
    protected global::System.Web.UI.WebControls.LinkButton btn_Ok;
    protected global::System.Web.UI.WebControls.Button btn_Back;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Grid;
    protected global::System.Web.UI.HtmlControls.HtmlForm aspnetForm;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Report_htmlGetEmail;

    /// <summary>
    /// Helper whose getNodes expands the chosen organization level into the node list that limits
    /// the employee query.
    /// </summary>
    Rpt_Common rptcommon = new Rpt_Common();
    /// <summary>
    /// Data access object; SelectEmployeeEmailId returns rows that are read later by the columns
    /// Employee_Id, Employee_Code_Id, Employee Name and EmailId.
    /// </summary>
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();

    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    /// <summary>
    /// Resource set for the active session language, built again on every request and used for
    /// labels, captions and alert texts.
    /// </summary>
    ResourceManager rm;

    /// <summary>
    /// Culture passed to every resource lookup; Page_Load assigns it from the current thread
    /// culture.
    /// </summary>
    CultureInfo ci;
    
    #region Page Events
    /// <summary>
    /// A new page instance serves each request, so these flags start false every time. This one is
    /// set true at the end of Page_Load, before any event handler runs, and only EmployeeDataBind
    /// clears it when no rows come back.
    /// </summary>
    bool gblnCheckRecordExists = false;
    /// <summary>
    /// Set by EmployeeDataBind when no level is chosen, so btn_Go_Click returns early and leaves
    /// the "Select Organization level" message in place.
    /// </summary>
    bool gblnCheckLevel = false;
    /// <summary>
    /// Level id taken from Session["currentSession"]; zero means no level has been chosen.
    /// </summary>
    int gintLevelID;
    protected void Page_Load(object sender, EventArgs e)
    {
        Session.LCID = 1033; // English

        // Without the language key the session has ended: an alert is shown, the parent modal is
        // hidden, and the method returns before any resource lookup that would need the key.
        if (Session["Session_ActiveLanguage"] == null)
        {
            string myscript5 = "<script language='javascript' type='text/javascript'>";
            myscript5 += "alert('Session Expired...');parent.$('#myModal').modal('hide');";
            myscript5 = myscript5 + " </script>";
            RegisterStartupScript("closeScript1", myscript5);
            return;
        }

        // The session holds the full resource base name, for example "Resources.Resource_AR",
        // looked up in the App_GlobalResources assembly.
        String language_name = Session["Session_ActiveLanguage"].ToString();
        rm = new ResourceManager(language_name, Assembly.Load("App_GlobalResources"));
        aspnetForm.Attributes.CssStyle.Add("Direction", rm.GetString("Direction", ci));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);

        loadcss();
        // First request only. The page expects MailType in the query string; it is
        // JavaScript-encoded before being passed to the client function GetEmailList, so quotes in
        // it cannot break the script. "CC" labels the add button for CC, and any other value
        // labels it for TO.
        if (!IsPostBack)
        {
            string email = Request.QueryString["MailType"].ToString();


            string myscript6 = "<script language='javascript' type='text/javascript'>";
            myscript6 = myscript6 + "GetEmailList('" + HttpUtility.JavaScriptStringEncode(email.ToString()) + "');";
            myscript6 = myscript6 + " </script>";
            RegisterStartupScript("setScript", myscript6);
            if (Request.QueryString["MailType"] == "CC")
            {
                btnAddCC.Text = "Add CC";
            }
            else
            {
                btnAddCC.Text = "Add TO";
            }
        }
        // EmployeeDataBind resets this when the query is empty, which is how btn_Go_Click tells
        // the found and not-found cases apart.
        gblnCheckRecordExists = true;
        // Back closes the popup on the client; returning false cancels the postback.
        btn_Back.Attributes.Add("onclick", "window.close();return false;");
    }
    #endregion

    #region Methods
    /// <summary>
    /// Chooses left-to-right or right-to-left stylesheets from the session language and sets the
    /// container's dir attribute from the "Direction" resource string.
    /// </summary>
    private void loadcss()
    {
        String language_name = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(language_name, Assembly.Load("App_GlobalResources"));
        CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        Report_htmlGetEmail.Attributes.Add("dir", rm.GetString("Direction", ci));

        // Only this exact base name switches the links to the -rtl files.
        if (language_name == "Resources.Resource_AR")
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styleselect2.Href= "../plugins/select2/select2.min-rtl.css";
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
    /// Merges the email addresses of the chosen employees into txtAddCC, keeping whatever is
    /// already typed there. With the header box ticked it takes every cached row; otherwise it
    /// takes the ticked rows on the visible page plus the codes saved from other pages. Each
    /// address is appended with ';' only if it is not already present, so repeated clicks add no
    /// duplicates.
    /// </summary>
    protected void btnAddCC_Click(object sender, EventArgs e)
    {
        // The grid becomes visible only after a successful bind, which is also when the session
        // cache this handler reads is filled.
        if (grv_Employee.Visible == false)
            return;
        Rpt_Common Rptcom = new Rpt_Common();
        System.Web.UI.WebControls.CheckBox chk = new CheckBox();
        System.Web.UI.WebControls.CheckBox chkhdr = new CheckBox();
        DataSet dsEmployees = new DataSet();
        string strEmployeeCode = string.Empty;
        string strName = string.Empty;
        string strEmail = string.Empty;
        string strNodes = string.Empty;
        strNodes = txtAddCC.Text;
        // Comma-separated codes ticked on other pages; an empty value splits into one empty
        // string.
        string strCheckEmployee = Session["EmployeeIds"].ToString();
        char[] sep_coma = new char[] { ',' };
        string[] strEmployees = strCheckEmployee.Split(sep_coma);
        gintLevelID = Convert.ToInt32(Session["currentSession"]);
        if (gintLevelID != 0)
        {
            Rptcom.getNodes(gintLevelID, Convert.ToString(Session["LevelRights"]));
        }
        // The grid holds only the current page, so the full employee list comes from the session
        // cache that EmployeeDataBind filled.
        if (Session["dsEmployees"] != null)
            dsEmployees = (DataSet)Session["dsEmployees"];

        int intEmpLength = dsEmployees.Tables[0].Rows.Count;
        chkhdr = (System.Web.UI.WebControls.CheckBox)grv_Employee.HeaderRow.Cells[0].FindControl("checkall");
        // A ticked header means every employee across all pages is selected.
        if (chkhdr.Checked == true)
        {
            foreach (DataRow dr in dsEmployees.Tables[0].Rows)
            {
                int intEmployeeId = Convert.ToInt32(dr["Employee_Id"].ToString());
                strEmployeeCode = dr["Employee_Code_Id"].ToString();
                strName = dr["Employee Name"].ToString();
                strEmail = dr["EmailId"].ToString();
                // Employees without an address are skipped, matching the disabled checkbox that
                // RowDataBound gives them.
                if (strEmail != string.Empty)
                {
                    if (strNodes == string.Empty)
                        strNodes = strEmail;
                    else
                    {
                        if (!(";" + strNodes + ";").Contains(";" + strEmail + ";"))
                            strNodes = strNodes + ";" + strEmail;
                    }
                }
            }

        }
        else
        {

            // Each ticked row's displayed code (lbl_EmpId) is matched to the cached row with the
            // same Employee_Code_Id to get its email.
            foreach (GridViewRow gr in grv_Employee.Rows)
            {
                chk = (System.Web.UI.WebControls.CheckBox)gr.Cells[0].FindControl("deletethis");
                if (chk.Checked == true)
                {
                    string strEmpId = ((Label)gr.FindControl("lbl_EmpId")).Text.ToString();

                    for (int i = 0; i < intEmpLength; i++)
                    {

                        if (dsEmployees.Tables[0].Rows[i]["Employee_Code_Id"].ToString() == strEmpId)
                        {
                            int intEmployeeId = Convert.ToInt32(dsEmployees.Tables[0].Rows[i]["Employee_Id"].ToString());
                            strEmployeeCode = dsEmployees.Tables[0].Rows[i]["Employee_Code_Id"].ToString();
                            strName = dsEmployees.Tables[0].Rows[i]["Employee Name"].ToString();
                            strEmail = dsEmployees.Tables[0].Rows[i]["EmailId"].ToString();
                            if (strEmail != string.Empty)
                            {
                                if (strNodes == string.Empty)
                                    strNodes = strEmail;
                                else
                                {
                                    if (!(";" + strNodes + ";").Contains(";" + strEmail + ";"))
                                        strNodes = strNodes + ";" + strEmail;
                                }
                            }
                        }
                    }
                }
            }
            // Codes saved when the user paged away are resolved against the cached rows in the
            // same way.
            foreach (string strID in strEmployees)
            {

                for (int i = 0; i < intEmpLength; i++)
                {
                    if (dsEmployees.Tables[0].Rows[i]["Employee_Code_Id"].ToString() == strID)
                    {
                        int intEmployeeId = Convert.ToInt32(dsEmployees.Tables[0].Rows[i]["Employee_Id"].ToString());
                        strEmployeeCode = dsEmployees.Tables[0].Rows[i]["Employee_Code_Id"].ToString();
                        strName = dsEmployees.Tables[0].Rows[i]["Employee Name"].ToString();
                        strEmail = dsEmployees.Tables[0].Rows[i]["EmailId"].ToString();
                        if (strEmail != string.Empty)
                        {
                            if (strNodes == string.Empty)
                                strNodes = strEmail;
                            else
                            {
                                if (!(";" + strNodes + ";").Contains(";" + strEmail + ";"))
                                    strNodes = strNodes + ";" + strEmail;
                            }
                        }
                    }
                }
            }

        }

        // The merged list goes back into the editable box, so the user can adjust it before
        // pressing OK.
        txtAddCC.Text = strNodes;

    }


    protected void btn_Ok_Click(object sender, EventArgs e)
    {
        string myScript;
        if (txtAddCC.Text != string.Empty)
        {
            string[] strEmails;
            string  strFinalEmails = string.Empty;
            string strEmpData = txtAddCC.Text;
           
            strEmails = strEmpData.Split(';');
            foreach (string strEmail in strEmails)
            {

                // The pattern takes a quoted local part, or one that starts and ends with a letter
                // or digit and has no doubled dots. It then needs either a bracketed IPv4 literal
                // or a domain whose last label has 2 to 6 letters. Empty pieces fail the pattern
                // but are let through by the check below.
                if (!System.Text.RegularExpressions.Regex.IsMatch(strEmail, @"^(?(\"")(\"".+?\""@)|(([0-9a-zA-Z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-zA-Z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,6}))$"))
                {
                    if (strEmail != string.Empty)
                    {
                        myScript = "<script language='javascript' type='text/javascript'>";
                        myScript = myScript + "alert('" + rm.GetString("Alert_InvalidEmail", ci) + " -  " + HttpUtility.JavaScriptStringEncode(strEmail) + "');";
                        myScript += " </script>";
                        RegisterStartupScript("Incorrect", myScript);
                        return;
                    }
                }
                // Empty pieces from leading, trailing or doubled ';' are dropped here.
                if (strEmail != string.Empty)
                {
                    if (strFinalEmails == string.Empty)
                        strFinalEmails = strEmail;
                    else
                    {
                        strFinalEmails = strFinalEmails + ";" + strEmail;
                    }
                }
            }
            txtAddCC.Text= strFinalEmails;
        }

        {

            // This also runs when the box is empty, so OK with nothing entered sets the parent
            // field to empty. The element ids are the parent page's generated client ids for the
            // approval TO and CC boxes, and the value is JavaScript-encoded before it is embedded.
            myScript = "<script language=\"javascript\">";
            if(Request.QueryString["MailType"] == "CC")
                myScript = myScript + "{window.top.parent.document.getElementById('ctl00_BodyContentPH_txtApprovalCC').value='" + HttpUtility.JavaScriptStringEncode(txtAddCC.Text) + "';}";
            else
                myScript = myScript + "{window.top.parent.document.getElementById('ctl00_BodyContentPH_txtApprovalTO').value='" + HttpUtility.JavaScriptStringEncode(txtAddCC.Text) + "';}";

            myScript += "parent.$('#myModal').modal('hide');";
            myScript += "</script>";
            Response.Write(myScript);


        }
    }

    /// <summary>
    /// Starts a new search: clears the codes saved from other pages, moves the pending level in
    /// parentLevelId into currentSession, where every other handler reads it, then rebinds and sets
    /// the visibility of the grid and the OK button.
    /// </summary>
    protected void btn_Go_Click(object sender, EventArgs e)
    {
        Session["EmployeeIds"] = string.Empty;
        Session["currentSession"] = Session["parentLevelId"];
        Session["parentLevelId"] = null;
        EmployeeDataBind();

        // EmployeeDataBind has already hidden the grid and set the message for a missing level.
        if (gblnCheckLevel == true)
            return;
        if (gblnCheckRecordExists == true)
        {
            btn_Ok.Visible = true;
        }
        else
        {
            grv_Employee.Visible = false;
            btn_Ok.Visible = false;
            lblError.Text = "There is no records";
        }

        if (gblnCheckRecordExists == false)
        {
            string myScript = "<script language='javascript'>";
            myScript = myScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "');";
            myScript = myScript + "</script>";
        }
    }


    /// <summary>
    /// A row whose lbl_EmailId label is empty gets a disabled checkbox with a tooltip, so employees
    /// without an address cannot be ticked one by one.
    /// </summary>
    protected void grv_Employee_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            System.Web.UI.WebControls.CheckBox chk = (System.Web.UI.WebControls.CheckBox)e.Row.Cells[0].FindControl("deletethis");
            string strEmail = Convert.ToString (((Label)e.Row.Cells[0].FindControl("lbl_EmailId")).Text);
            if (strEmail == string.Empty)
            {
                chk.Enabled = false;
                chk.ToolTip = "No Email Id for this Employee";
            }
            else
            {
                chk.Enabled = true;
                chk.ToolTip = string.Empty;
            }

        }
    }

    /// <summary>
    /// Runs the employee query for the level in Session["currentSession"] with the name and code
    /// filters, binds the grid, and caches the rows and their count for the selection handlers.
    /// Level 0 empties and hides the grid and sets gblnCheckLevel; an empty first table clears the
    /// cache and sets gblnCheckRecordExists false.
    /// </summary>
    public void EmployeeDataBind()
    {
        DataSet dsEmployees = new DataSet();
        string strChildnodes = string.Empty;

        gintLevelID = Convert.ToInt32(Session["currentSession"]);
        if (gintLevelID != 0)
        {
            // The user's LevelRights restrict which nodes under the level are returned.
            strChildnodes = rptcommon.getNodes(gintLevelID, Convert.ToString(Session["LevelRights"]));
            lblError.Text = string.Empty;
        }
        else
        {
            // Binding with no source set empties the grid before it is hidden.
            grv_Employee.DataSourceID = string.Empty;
            grv_Employee.DataBind();
            grv_Employee.Visible = false;
            btn_Ok.Visible = false;
            lblError.Text = "Select Organization level";
            gblnCheckLevel = true;
            gblnCheckRecordExists = false;
            return;
        }

        dsEmployees = objEmployeeEventData.SelectEmployeeEmailId(strChildnodes, txtEmployeeName.Text, txtEmployeeCode.Text, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]));
        // A result with no tables and one with an empty first table both count as no records; only
        // the second clears Session["dsEmployees"].
        if (dsEmployees.Tables.Count > 0)
        {
            if (dsEmployees.Tables[0].Rows.Count > 0)
            {
                grv_Employee.DataSource = dsEmployees;
                grv_Employee.DataBind();
                // The count lets grv_Check_CheckedChanged decide whether every employee is ticked
                // without querying again.
                Session["TotalEmployees"] = dsEmployees.Tables[0].Rows.Count;
                Session["dsEmployees"] = dsEmployees;
                grv_Employee.Visible = true;
                btn_Ok.Visible = true;

            }
            else
            {
                Session["dsEmployees"] = null;
                btn_Ok.Visible = false;
                gblnCheckRecordExists = false;
            }
        }
        else
            gblnCheckRecordExists = false;
    }

    /// <summary>
    /// Ticking the header appends the codes of all employees not on this page to
    /// Session["EmployeeIds"], and unticking it empties that list. The header state is then copied
    /// to every row checkbox on the page that has an email, so rows without one stay unticked.
    /// </summary>
    protected void grv_CheckAll_CheckedChanged(object sender, EventArgs e)
    {
        System.Web.UI.WebControls.CheckBox ChkBoxHeader = new CheckBox();

        ChkBoxHeader = (System.Web.UI.WebControls.CheckBox)grv_Employee.HeaderRow.Cells[0].FindControl("checkall");
        string strAllEmployeeIds = string.Empty;
        if (ChkBoxHeader.Checked == true)
        {
            strAllEmployeeIds = GetEmployeeIdsInOtherPagesOfGrid();
            // ToString needs the key to be set, which btn_Go_Click does with an empty string.
            if (Session["EmployeeIds"].ToString() == string.Empty)
                Session["EmployeeIds"] = strAllEmployeeIds;
            else
                if (strAllEmployeeIds != string.Empty)
                    Session["EmployeeIds"] = Session["EmployeeIds"] + "," + strAllEmployeeIds;
        }
        else
        {
            Session["EmployeeIds"] = string.Empty;
        }
        System.Web.UI.WebControls.CheckBox chkChild = new CheckBox();
        //The value of the checked property of the header CheckBox is
        //set to all the row CheckBoxes that have an email id.
        string strEmailId="";
        foreach (GridViewRow gvr in grv_Employee.Rows)
        {
            strEmailId = Convert.ToString(((Label)gvr.Cells[0].FindControl("lbl_EmailId")).Text);
            if (strEmailId != string.Empty)
            {
                chkChild = (System.Web.UI.WebControls.CheckBox)gvr.Cells[0].FindControl("deletethis");
                chkChild.Checked = ((CheckBox)sender).Checked;
            }
        }
    }

    /// <summary>
    /// Keeps the header checkbox consistent after a row box changes. Unticking any row clears the
    /// header. After a tick, the header is set when all employees are ticked on this page. It is
    /// also set when this page is fully ticked, the employees span several pages, and the codes
    /// saved from other pages are exactly those of every employee not shown here.
    /// </summary>
    protected void grv_Check_CheckedChanged(object sender, EventArgs e)
    {
        string strEmployeeIds = string.Empty;
        
        int intEmployeeCount = 0;
        int intPageSize = grv_Employee.PageSize;
        int intPageCount = grv_Employee.PageCount;
        bool blnEqual = false;

        System.Web.UI.WebControls.CheckBox chkChild = new CheckBox();
        System.Web.UI.WebControls.CheckBox chkhdr = new CheckBox();
        chkhdr = (System.Web.UI.WebControls.CheckBox)grv_Employee.HeaderRow.Cells[0].FindControl("checkall");
        if (((CheckBox)sender).Checked == false)
        {
            chkhdr.Checked = false;
        }
        else
        {
            foreach (GridViewRow gvr in grv_Employee.Rows)
            {
                chkChild = (System.Web.UI.WebControls.CheckBox)gvr.Cells[0].FindControl("deletethis");
                if (chkChild.Checked == true)
                    intEmployeeCount++;
            }

            // Everything fits on this page, for example TotalEmployees 7, page size 10 and seven
            // rows ticked, so the header is ticked.
            if (Convert.ToInt32(Session["TotalEmployees"].ToString()) == intEmployeeCount)
            {
                chkhdr.Checked = true;
            }
            else
            {
                // Needs at least one tick, fewer ticks than employees, and more employees than one
                // page holds.
                if ((intEmployeeCount > 0) && (Convert.ToInt32(Session["TotalEmployees"].ToString()) > intEmployeeCount) && (Convert.ToInt32(Session["TotalEmployees"].ToString()) > intPageSize))
                {
                    //If records count is equals to pagesize then check all the records which are appearing in all the pages
                    if (intEmployeeCount == intPageSize)
                    {
                        if ((Session["EmployeeIds"] != null) || (Session["EmployeeIds"].ToString() != string.Empty))
                        {
                            strEmployeeIds = GetEmployeeIdsInOtherPagesOfGrid();
                            char[] sep_coma = new char[] { ',' };
                            string [] arrEmployees= Session["EmployeeIds"].ToString().Split(sep_coma);
                            string[] arrEmployeesInAllPages = strEmployeeIds.Split(sep_coma);
                           
                            // Sorting both lists lets a position-by-position comparison test set
                            // equality; if the lengths differ, blnEqual stays false.
                            Array.Sort(arrEmployees);
                            Array.Sort(arrEmployeesInAllPages);
                            if (arrEmployees.Length == arrEmployeesInAllPages.Length)
                            {
                                for (int i = 0; i < arrEmployeesInAllPages.Length; i++)
                                {
                                    if (arrEmployees[i] != arrEmployeesInAllPages[i])
                                    {
                                        blnEqual = false;
                                        break;
                                    }
                                    else
                                        blnEqual = true;
                                }
                            }
                            
                            if (blnEqual == true)
                                chkhdr.Checked = true;
                        }
                    }
                    else
                        //If records count is not equals to pagesize (i.e no. of records displayed per page) then check all the records which are appearing in that particular page only
                        if (grv_Employee.PageIndex == intPageCount - 1)
                        {
                            // Rows expected on the last page: 23 employees, page size 10 and 3
                            // pages give 23 - 10 * 2 = 3, so ticking those 3 rows qualifies.
                            int intLastRow = Convert.ToInt32(Session["TotalEmployees"].ToString()) - (intPageSize * (intPageCount - 1));
                            if (intEmployeeCount == intLastRow)
                            {
                                if ((Session["EmployeeIds"] != null) || (Session["EmployeeIds"].ToString() != string.Empty))
                                {
                                    strEmployeeIds = GetEmployeeIdsInOtherPagesOfGrid();
                                    char[] sep_coma = new char[] { ',' };
                                    string[] arrEmployees = Session["EmployeeIds"].ToString().Split(sep_coma);
                                    string[] arrEmployeesInAllPages = strEmployeeIds.Split(sep_coma);

                                    Array.Sort(arrEmployees);
                                    Array.Sort(arrEmployeesInAllPages);
                                    if (arrEmployees.Length == arrEmployeesInAllPages.Length)
                                    {
                                        for (int i = 0; i < arrEmployeesInAllPages.Length; i++)
                                        {
                                            if (arrEmployees[i] != arrEmployeesInAllPages[i])
                                            {
                                                blnEqual = false;
                                                break;
                                            }
                                            else
                                                blnEqual = true;
                                        }
                                    }
                                    if (blnEqual == true)
                                        chkhdr.Checked = true;
                                }
                            }
                        }
                }
            }
        }
    }

    /// <summary>
    /// Function to get the employee ids which are not in the current grid page
    /// </summary>
    protected string GetEmployeeIdsInOtherPagesOfGrid()
    {
        // Runs the same employee query again instead of reading the session cache. It returns,
        // comma-separated and in query order, the Employee_Code_Id of every row not shown on the
        // current page, or an empty string when all of them are on this page.
        Rpt_Common RptCommon = new Rpt_Common();
        DataSet dsEmployees = new DataSet();
        string strEmployeeCode = string.Empty;
        string strNodes = string.Empty;
        string strRemainingEmployeeIds = string.Empty;
        // With level 0 the node string stays empty and is still passed to the query.
        gintLevelID = Convert.ToInt32(Session["currentSession"]);
        if (gintLevelID != 0)
        {
            strNodes = RptCommon.getNodes(gintLevelID, Convert.ToString(Session["LevelRights"]));
        }
        dsEmployees = objEmployeeEventData.SelectEmployeeEmailId(strNodes, txtEmployeeName.Text, txtEmployeeCode.Text, Session["UserGroupName"].ToString(), Convert.ToString(Session["GradeLevel"]));

        foreach (DataRow dr in dsEmployees.Tables[0].Rows)
        {
            bool blnInCurrentPage = false;
            // Scans the page rows once for each result row, so the cost is the result count times
            // the page size.
            foreach (GridViewRow gr in grv_Employee.Rows)
            {
                strEmployeeCode = ((Label)gr.FindControl("lbl_EmpId")).Text.ToString();
                if (strEmployeeCode == dr["Employee_Code_Id"].ToString())
                {
                    blnInCurrentPage = true;
                    break;
                }
            }
            if (blnInCurrentPage)
                continue;
            if (strRemainingEmployeeIds == string.Empty)
                strRemainingEmployeeIds = dr["Employee_Code_Id"].ToString();
            else
                strRemainingEmployeeIds = strRemainingEmployeeIds + "," + dr["Employee_Code_Id"].ToString();
        }
        return strRemainingEmployeeIds;
    }
    /// <summary>
    /// Event to catch the page inex changed event of the grid
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void grv_Employee_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        System.Web.UI.WebControls.CheckBox chk = new CheckBox();

        string strEmployeeIds = string.Empty;
        grv_Employee.EnableViewState = true;

        // Before the page is left, the codes of its ticked rows are appended to the session list
        // so the selection survives paging.
        foreach (GridViewRow gvr in grv_Employee.Rows)
        {
            chk = (System.Web.UI.WebControls.CheckBox)gvr.Cells[0].FindControl("deletethis");
            if (chk.Checked == true)
            {
                if (strEmployeeIds == string.Empty)
                    strEmployeeIds = ((Label)gvr.FindControl("lbl_EmpId")).Text.ToString();
                else
                    strEmployeeIds = strEmployeeIds + "," + ((Label)gvr.FindControl("lbl_EmpId")).Text.ToString();
            }
        }

        if (Session["EmployeeIds"].ToString() == string.Empty)
            Session["EmployeeIds"] = strEmployeeIds;
        else
            if (strEmployeeIds != string.Empty)
            Session["EmployeeIds"] = Session["EmployeeIds"] + "," + strEmployeeIds;
        CheckBox chk1 = new CheckBox();
        chk1 = (System.Web.UI.WebControls.CheckBox)grv_Employee.HeaderRow.Cells[0].FindControl("checkall");
        // The header state is saved under SelectAllStatus.
        Session["SelectAllStatus"] = chk1.Checked;
        
        // The new index must be set before rebinding so the new page's rows exist, and
        // CheckEmployeeId_CheckBox must run after binding to re-tick them.
        grv_Employee.PageIndex = e.NewPageIndex;
        EmployeeDataBind();
        CheckEmployeeId_CheckBox();
    }

    /// <summary>
    /// For each row on the freshly bound page whose code is in Session["EmployeeIds"], ticks its
    /// checkbox and removes that code from the session string. A code is therefore kept either in
    /// session or as a ticked visible row, and the next page change adds it back. Example: with
    /// "5,12,7" and row 12, ",12," is found at index 1, and Remove(1, 3) leaves "5,7".
    /// </summary>
    public void CheckEmployeeId_CheckBox()
    {
        System.Web.UI.WebControls.CheckBox chk = new CheckBox();
        
        // The direct cast needs a string in session, which btn_Go_Click sets.
        string strCheckEmployee = (string)Session["EmployeeIds"];

        int strEmployeeIdsLen = strCheckEmployee.Length;
        char[] sep_coma = new char[] { ',' };
        string[] strEmployees = strCheckEmployee.Split(sep_coma);
        foreach (GridViewRow gr in grv_Employee.Rows)
        {
            string strEmployeeId = ((Label)gr.FindControl("lbl_EmpId")).Text.ToString();

            foreach (string strEmpId in strEmployees)
            {
                if (strEmpId == strEmployeeId)
                {
                    chk = (System.Web.UI.WebControls.CheckBox)gr.Cells[0].FindControl("deletethis");
                    chk.Checked = true;
                    int len = strEmployeeId.Length;
                    // When other codes remain, the code is cut from the middle (",12,"), from the
                    // start ("12,7" becomes "7"), or from the end ("5,12" becomes "5", since index
                    // 1 + 2 + 1 equals length 4). Otherwise the string holds only this code, and
                    // Replace empties it.
                    if (strEmployeeIdsLen > len)
                    {
                        int eindex = strCheckEmployee.IndexOf("," + strEmpId + ",");
                        if (eindex != -1)
                        {
                            strCheckEmployee = strCheckEmployee.Remove(eindex, len + 1);
                        }
                        
                        else if ((strCheckEmployee.IndexOf(strEmpId + ",") != -1) && (strCheckEmployee.IndexOf(strEmpId + ",") == 0))
                        {
                            strCheckEmployee = strCheckEmployee.Remove(0, len + 1);
                        }
                        else if ((strCheckEmployee.IndexOf("," + strEmpId) != -1) && ((strCheckEmployee.IndexOf("," + strEmpId) + len + 1) == strEmployeeIdsLen))
                        {
                            strCheckEmployee = strCheckEmployee.Substring(0, strEmployeeIdsLen - (len + 1));
                        }
                    }
                    else
                        strCheckEmployee = strCheckEmployee.Replace(strEmployeeId, "");
                    // The length is refreshed so the next match's bounds use the shortened string.
                    strEmployeeIdsLen = strCheckEmployee.Length;
                    
                    // Saved after each removal, so the session list matches the remaining string.
                    Session["EmployeeIds"] = strCheckEmployee;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Fills the labels and button captions from the language resources for the given culture; the
    /// button captions are prefixed with two &amp;nbsp; entities.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeCode.Text = rm.GetString("email_EmployeeId", ci);
        btn_Go.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Go", ci);
        btn_Ok.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Ok", ci);
        btn_Back.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
    }
    
    
    #endregion
}
