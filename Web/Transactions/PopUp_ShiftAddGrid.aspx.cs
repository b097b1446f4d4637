/*
 * A popup page for picking a single employee from a filtered grid and saving that choice through
 * the shift-allocation data object. On first load it fills the category and type dropdowns and
 * keeps the `Txt` query-string value in a hidden field. On every request it checks the language
 * session, loads localized texts and stylesheets, and registers the client alert messages.
 * `butGo_Click` moves the pending organization level into `Session["currentSession"]` and calls
 * `shiftDataBind`, which reports back through the `checkLevel` and `gcheckParentLevelExist`
 * fields. `btn_done1_Click` compares that level's parent with `Session["previousCompanyId"]`,
 * writes the radio-checked row, then reloads the top window and hides the modal.
 */
using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.Threading;
using Shift;
using Common;

public partial class Transactions_PopUp_ShiftAddGrid : Base.BasePage
{
    /// <summary>
    /// `rm` and `ci` are set in `Page_Load` after the language check, and `loadcss` sets `rm`
    /// again; every alert and label text built later depends on them.
    /// </summary>
    ResourceManager rm;
    System.Globalization.CultureInfo ci;
    /// <summary>
    /// Last employee result set; `shiftDataBind` and `InsertEmployeeDetails` each overwrite it.
    /// </summary>
    DataSet ds = new DataSet();
    ShiftAllocationEvendata obj = new ShiftAllocationEvendata();
    EmployeeEventData objEmployee = new EmployeeEventData();

    /// <summary>
    /// Read from `Session["currentSession"]` each time it is used, so it holds no value between
    /// requests.
    /// </summary>
    int LevelID;
    int loginEmployeeId;
    /// <summary>
    /// Per-request flags written by `shiftDataBind` and read by `butGo_Click` right after the call;
    /// a new page instance starts them at false on each request.
    /// </summary>
    bool checkLevel;
    bool gcheckParentLevelExist;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // First request only: the OK button stays hidden until a search returns rows, and the
        // `Txt` query-string parameter must be present because `ToString` is called on it
        // directly.
        if (IsPostBack == false)
        {
            btn_done1.Visible = false;
            hdnTxtField.Value = Request.QueryString["Txt"].ToString();
           BindingEmployeeCategoryandType();
           acEmployeeId.TargetControlID = "txtEmployeeId";
        }
        string strScript = "";
        // When the active language is missing from session, the script focuses the opener, reloads
        // it and closes this window; the return skips all resource loading.
        if (Session["Session_ActiveLanguage"] == null)
        {
            strScript = "<script language=\"javascript\">";
            strScript += "opener.focus();";
            strScript += "opener.location.href = opener.location;";
            strScript += "self.close();";
            strScript += "</script>";
            Response.Write(strScript);
            return;
        }

        loginEmployeeId = Convert.ToInt32(Session["EmpAutoID"]);
        string strLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name is the session's language value, the same value `loadcss`
        // compares with `Resources.Resource_AR`.
        rm = new ResourceManager(strLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        aspnetForm.Attributes.CssStyle.Add("Direction", rm.GetString("Direction", ci));
        
        LoadStrings(ci);

        loadcss();

        // Seven localized messages go to the client function `SetAlertMessages_DeleteRestore`; the
        // last two are looked up without `ci`, so they use the thread's current UI culture.
        string alert = "";
        alert += "<script language='javascript'>";
        alert += "SetAlertMessages_DeleteRestore('" + rm.GetString("Alert_ConfirmDelete", ci) + "'," +
                                                  "'" + rm.GetString("Alert_SelectItemsToDelete", ci) + "'," +
                                                  "'" + rm.GetString("Alert_ConfirmDeletePermanent", ci) + "'," +
                                                  "'" + rm.GetString("Alert_Areyousuretorestore", ci) + "'," +
                                                  "'" + rm.GetString("Alert_SelectItemsToRestore", ci) + "'," +
                                                  "'" + rm.GetString("Alert_SelectItemToForwarded") + "'," +
                                                  "'" + rm.GetString("Alert_SelectItemToApproved") + "');";
        alert += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", alert);
    }
    public void shiftDataBind()
    {
        // `Convert.ToInt32` of a missing session value gives 0, which is treated as no
        // organization level chosen: the grid is emptied, an alert is registered and `checkLevel`
        // tells `butGo_Click` to stop.
        LevelID = Convert.ToInt32(Session["currentSession"]);
        string strScript;
        if (LevelID == 0)
        {
            grv_Shift.DataSourceID = "";
            grv_Shift.DataBind();
            strScript = "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("Alert_Selectallorganizationlevels", ci) + "');";
            strScript += "</script>";
            Page.RegisterStartupScript("Display Message", strScript);
            checkLevel = true;
            btn_done1.Visible = false;
            return;
        }

        Rpt_Common Rptobj = new Rpt_Common();
        string strWLocationNodes = "";
         // The level id and the session's level rights are turned into a node string that filters
         // the employee query.
         strWLocationNodes = Rptobj.getNodes(LevelID,Convert.ToString(Session["LevelRights"]));

        // The query takes the login employee, node string, user group, grade, level, the id and
        // name text boxes and both dropdown values; the last argument is an empty string.
        ds = obj.SelectEmployeeforpopup(Convert.ToInt32(Session["EmpAutoId"]), strWLocationNodes, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), Convert.ToInt32(Session["currentSession"]), txtEmployeeId.Text, txtEmployeeName.Text, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), "");

        // With rows, the grid is bound and the OK button shown; with none, only the flag is
        // cleared, and `butGo_Click` then hides the grid area and alerts.
        if (ds.Tables[0].Rows.Count > 0)
        {
            grv_Shift.DataSource = ds.Tables[0];
            grv_Shift.DataBind();
            divShift.Visible = true;
            gcheckParentLevelExist = true;
            btn_done1.Visible = true;
        }
        else
        {
            gcheckParentLevelExist = false;
        }
        lbl_Error.Text = "";

    }
    /// <summary>
    /// Fills the category and type dropdowns and gives every item a title equal to its text, so
    /// long names show in full as tooltips.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet ds = new DataSet();

        ds = objEmployee.SelectCategoryDetailsEmployee("");
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ds;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();

            }

            // The data set is disposed after `DataBind`, because the items have already been
            // copied into the dropdown.
            ds.Dispose();
            foreach (ListItem li in ddlEmpCatagory.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }

        DataSet ds1 = new DataSet();
        ds1 = objEmployee.SelectTypeDetailsEmployee("");

        if (ds1 != null)
        {
            if (ds1.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = ds1;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            ds1.Dispose();
            foreach (ListItem li in ddlEmpType.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }
    }
    /// <summary>
    /// Splits `Session["EmployeeIds"]` on commas, ticks the `deletethis` box of each grid row whose
    /// employee id is in that list, and writes the shortened string back to session.
    /// </summary>
    public void CheckEmployeeId_CheckBox()
    {
        string strEmpSession = "";
        strEmpSession = (string)Session["EmployeeIds"];
        char[] splitter = { ',' };
        string[] ss = strEmpSession.Split(splitter);
        foreach (GridViewRow rowItem in grv_Shift.Rows)
        {
            string id = ((Label)rowItem.FindControl("lbl_EmpId")).Text.ToString();
            for (int i = 0; i < ss.Length; i++)
            {
                if (ss[i] == id)
                {
                    HtmlInputCheckBox b = (HtmlInputCheckBox)rowItem.FindControl("deletethis");
                    if (b != null)
                    {
                        b.Checked = true;
                        strEmpSession = strEmpSession.Replace(id, "");
                        Session["EmployeeIds"] = strEmpSession;
                    }
                }
            }
        }

    }
    protected void butGo_Click(object sender, EventArgs e)
    {
        // A new search clears any earlier selection list.
        Session["EmployeeIds"] = "";

        // The level chosen elsewhere is taken over once and then cleared; a second Go without a
        // new choice leaves `currentSession` null, so `shiftDataBind` reads 0 and shows the
        // select-level alert.
        Session["currentSession"] = Session["parentLevelId"];
        Session["parentLevelId"] = null;
        shiftDataBind();
        if (checkLevel == true) return;

        string strScript;
        if (gcheckParentLevelExist == true)
        {
            divShift.Visible = true;
            btn_done1.Visible = true;
            strScript = "<script language='javascript'>";
            // Scrolls the page down so the freshly bound grid comes into view.
            strScript += "$('html, body').animate({scrollTop: 800}, 'slow');";
            strScript += "</script>";
            Page.RegisterStartupScript("Display Message ShiftAllocationAdd", strScript);
        }
        else
        {
           btn_done1.Visible = false;
            strScript = "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
            strScript += "</script>";
            Page.RegisterStartupScript("Display Message", strScript);
            divShift.Visible = false;
        }
    }
    protected void grv_Shift_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Only the first data row matches, since the header row's index is -1; on every bind,
        // paging included, that row's radio button is preselected and its value is stored in
        // `hdnEmployeeCodeId`.
        if (e.Row.RowIndex == 0)
        {
            HtmlInputRadioButton rdb = new HtmlInputRadioButton();
            rdb = (HtmlInputRadioButton)(e.Row.FindControl("rdbID"));
            rdb.Checked = true;
            hdnEmployeeCodeId.Value = rdb.Value;
        }
    }
    protected void grv_Shift_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Paging re-queries through `shiftDataBind` rather than reusing the earlier result.
        grv_Shift.PageIndex = e.NewPageIndex;
        shiftDataBind();
    }
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        // The `&nbsp;` prefix adds leading space to the button captions; column indexes 1 and 2
        // must match the grid's column order in markup.
        butGo.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Go", ci);
        btn_done1.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Ok", ci);

        grv_Shift.Columns[1].HeaderText = rm.GetString("email_EmployeeId", ci);
        grv_Shift.Columns[2].HeaderText = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        lbl_Man.Text = rm.GetString("IndicatesMandatoryFields", ci);

        lblEmpCategory.Text = rm.GetString("lblEmpCategory", ci);
        lblEmpType.Text = rm.GetString("lblEmpType", ci);


    }
    protected void btn_done1_Click(object sender, EventArgs e)
    {

        org_levelsEventData objLevel;
        DataSet dsEmpLevel;
        // Runs the level check only when a current level is in session; the first parent-level
        // row's `LevelID` decides whether the login user's existing shift details are deleted
        // before the insert.
        if (Session["currentSession"] != null && Session["currentSession"] != string.Empty)
        {
            objLevel = new org_levelsEventData();
            objLevel.GetOrgParentLevels_FromID(Convert.ToInt32(Session["currentSession"]));
            dsEmpLevel = new DataSet();
            dsEmpLevel = objLevel.GetOrgParentLevels();
            if (dsEmpLevel != null && dsEmpLevel.Tables[0].Rows.Count > 0)
            {
                int EmpLevel = Convert.ToInt32(dsEmpLevel.Tables[0].Rows[0]["LevelID"].ToString());
                if (Convert.ToInt32(Session["previousCompanyId"]) == EmpLevel)
                {
                    InsertEmployeeDetails();
                    Session["CheckRecordsAddInPopUP"] = "TEst";
                    Session["ISSingleorMultiple"] = "IsSingle";
                }
                else
                {
                    // A different parent level from the one in `previousCompanyId` means the login
                    // user's existing shift details are deleted before the new row is written.
                    int EmployeeId = int.Parse(Session["EmpAutoID"].ToString());
                    obj.DeleteEmpShiftDetails(EmployeeId);

                    InsertEmployeeDetails();
                    Session["CheckRecordsAddInPopUP"] = "TEst";
                    Session["ISSingleorMultiple"] = "IsSingle";
                }


            }


        }

        // Whether or not an insert ran, the login employee's details are reloaded into
        // `Session["EmpDetails"]`. The script then appends `?fl=1` to the top window URL and hides
        // `#myModal` in the parent.
        DataSet dsEmp = new DataSet();
        dsEmp = obj.SelectEmployeeDetails(loginEmployeeId);
        Session["EmpDetails"] = dsEmp;

        string strScript = "<script language=\"javascript\">";
        strScript += "window.top.location.href = window.top.location.href + '?fl=1';";
        strScript += "parent.$('#myModal').modal('hide');";
        strScript += "</script>";
        Response.Write(strScript);

    }

    /// <summary>
    /// Takes the employee rows from `ViewState["Employees"]` if present, else queries them with
    /// `ViewAll` 1. For each grid row whose radio button is checked, it finds data rows with the
    /// same `Employee_Code_Id` and writes them.
    /// </summary>
    protected void InsertEmployeeDetails()
    {
        int empautoid = 0;
        int EmployeeId = 0;
        string EmployeeCodeId = string.Empty;
        string EmployeeName = string.Empty;
        string strEmpSession = Convert.ToString(Session["EmployeeIds"]);

        char[] splitter = { ',' };
        strEmpSession.Split(splitter);
        LevelID = Convert.ToInt32(Session["currentSession"]);
        Rpt_Common Rptobj = new Rpt_Common();
        string strWLocationNodes = "";
        if (LevelID != 0)
        {
            strWLocationNodes = Rptobj.getNodes(LevelID, Convert.ToString(Session["LevelRights"]));
        }


        string String = Convert.ToString(txtEmployeeName.Text).Replace("'", "''");
        string EmpId = null;
        if (Session["PopShiftEmpId"] != null)
        {
            EmpId = Convert.ToString(Session["PopShiftEmpId"]);
        }
        if (ViewState["Employees"] != null)
        {
            ds = (DataSet)ViewState["Employees"];
        }
        else
        {
            int ViewAll = 1;
            // Category and type filters come from session, and a missing value converts to 0.
            ds = obj.SelectEmployeeForShiftAlloc(Convert.ToInt32(Session["EmpAutoID"]), strWLocationNodes, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), EmpId, LevelID, txtEmployeeName.Text, (int)Convert.ToInt16(Session["EmpCategoryShift"]), (int)Convert.ToInt16(Session["EmpTypeShift"]), ViewAll);
        }

        int cnt = ds.Tables[0].Rows.Count;

        HtmlInputRadioButton rdb = new HtmlInputRadioButton();
        foreach (GridViewRow rowItem in grv_Shift.Rows)
        {
            rdb = (HtmlInputRadioButton)rowItem.Cells[0].FindControl("rdbId");
            if (rdb.Checked == true)
            {
                string id = ((Label)rowItem.FindControl("lbl_EmpId")).Text.ToString();


                for (int i = 0; i < cnt; i++)
                {
                    if (ds.Tables[0].Rows[i]["Employee_Code_Id"].ToString() == id)
                    {
                        empautoid = Convert.ToInt32(ds.Tables[0].Rows[i]["Employee_Id"].ToString());
                        EmployeeCodeId = ds.Tables[0].Rows[i]["Employee_Code_Id"].ToString();
                        EmployeeName = ds.Tables[0].Rows[i]["Employee Name"].ToString();

                        // For each match, `DeleteEmpShiftDetails` for the session user runs before
                        // `InsertEmpDetails`, and single quotes in the name are doubled.
                        obj.DeleteEmpShiftDetails(Convert.ToInt32(Session["EmpAutoID"]));
                        obj.InsertEmpDetails(empautoid, EmployeeCodeId, EmployeeName.Replace("'", "''"), loginEmployeeId);
                    }
                }
            }
        }


    }

    /// <summary>
    /// Sets the page's `dir` attribute from the `Direction` resource and picks right-to-left
    /// stylesheets only for `Resources.Resource_AR`; `fonts.css` is the same in both branches, and
    /// the local `ci` shadows the field.
    /// </summary>
    private void loadcss()
    {
        string strLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strLanguage, Assembly.Load("App_GlobalResources"));
        System.Globalization.CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        htmlSelectEmpPop.Attributes.Add("dir", rm.GetString("Direction", ci));
        if (strLanguage == "Resources.Resource_AR")
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styleselect2.Href = "../plugins/select2/select2.min-rtl.css";
            styleProgressBar.Href = "../css/ProgressBar-rtl.css";
            styleAutocomp.Href = "../bootstrap/css/autoCompleteNew-rtl.css";
        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styleselect2.Href = "../plugins/select2/select2.min.css";
            styleProgressBar.Href = "../css/ProgressBar.css";
            styleAutocomp.Href = "../bootstrap/css/autoCompleteNew.css";
        }

    }
   
}
