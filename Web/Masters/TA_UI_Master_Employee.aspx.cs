/*
 * Shows the employee master list and handles search, add, delete, restore, password reset and
 * export for it. Every request clears some lookup keys in Session, runs license activation and
 * builds localized resources; it then binds the grid either from a fresh search or from the
 * DataSet cached in Session["EmployeeData"]. Handlers read the comma-separated ids in
 * hdnSelectRow, and most end with a redirect back to this page so Page_Load rebinds. Rights
 * returned by checkRights(18, ...) and the user group decide which buttons and columns are
 * visible. License checks read the last *.lic file, decrypt it and take the employee limit from
 * the fifth comma field of its first '#' segment.
 */
#region "Using directive"

using System;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Data;
using System.IO;
using System.Globalization;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using DevExpress.Web;

#endregion

public partial class Masters_TA_UI_Master_Employee : Base.BasePage
{
    #region "Variables Declaration"

    /// <summary>
    /// Supplies the rights DataSet in UserRights and the individual-user flag in Page_Load.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    cls_Common objcommon = new cls_Common();
    DemoVersion objDemoVersion = new DemoVersion();
    /// <summary>
    /// Rights for page 18, filled by UserRights and kept in ViewState under "vs_ds_Checkuser" so
    /// the lookup runs only once per page instance.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Data access for employees: search, delete, restore checks, dropdown sources and license
    /// counts all go through this object.
    /// </summary>
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// Used for its comma-splitting helper and for the leave policy list.
    /// </summary>
    LeaveEventData objLeave = new LeaveEventData();
    /// <summary>
    /// Called on every request to activate employees against the license, unless the session MAC
    /// value is one of three skipped values.
    /// </summary>
    Licensing objLicense = new Licensing();

    private string strScript = string.Empty;
    ResetPwd obj_ResetPwd = new ResetPwd();
    Email_Triggering objEmail = new Email_Triggering();

    /// <summary>
    /// Created in Page_Load from the active-language session value, and recreated per data row in
    /// grv_EmpDetails_HtmlRowCreated; every localized message and caption reads from it.
    /// </summary>
    private ResourceManager rm;
    /// <summary>
    /// The current thread culture, passed to every GetString call together with rm.
    /// </summary>
    private CultureInfo ci;
    /// <summary>
    /// The signed-in employee's id from Session["EmpAutoID"], passed as the acting user to search
    /// and delete_Employees.
    /// </summary>
    private int EmployeeID;
    private string source_Language;
    /// <summary>
    /// Return code from email triggering in btnreset_Click; 0, -1, 1 and 2 each choose a different
    /// message.
    /// </summary>
    private int isTriggered;
    /// <summary>
    /// Cached in ViewState as "vs_intIndividualUser"; a value of 1 or more hides the search, save,
    /// card number and org level rows.
    /// </summary>
    private int intIndividualUser;
    #endregion


    protected override void Page_Load(object sender, EventArgs e)
    {
        // These lookup keys are cleared on every request, postbacks included, before the base page
        // load runs.
        Session["country"] = null;
        Session["state"] = null;
        Session["city"] = null;
        Session["Designation"] = null;
        Session["Reporting"] = null;
        Session["LeaveSanc"] = null;

        base.Page_Load(sender, e);

        // The grid stylesheet comes from the session on each request, so it follows whatever the
        // session holds at that moment.
        grv_EmpDetails.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        string localMACAdderssForlic = Convert.ToString(Session["localMACAdderssForlic"]);

        #region licnese Validation Logic

        // Activation is skipped only when the session MAC string exactly equals one of these three
        // values; any other value, including an empty one, triggers ActivateEmployeeBasedOnLicence
        // with the session's active employee value.
        if (localMACAdderssForlic != "02005E000001" && localMACAdderssForlic != "02005E000002" && localMACAdderssForlic != "02005E000003")
        {
            objLicense.ActivateEmployeeBasedOnLicence(System.Convert.ToString(Session["ActiveEmployee"]));
        }
        #endregion




        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource set is named by the active language and loaded from the App_GlobalResources
        // assembly; every rm.GetString call below depends on this.
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"]);

        // Runs on every request, so the filler row always follows the current hidden field value
        // ("1" shows it, anything else hides it).
        if (hdnAdvancedplus.Value == "1")
        {
            trFiller.Style.Add("display", "");
        }
        else
        {
            trFiller.Style.Add("display", "none");
        }
        DataSet ds = new DataSet();
        // First-request setup. UserRights can redirect away when no rights row exists. LoadStrings
        // needs rm and ci from above. Clearing Session["EmployeeData"] here forces the default
        // search below on a fresh visit.
        if (!Page.IsPostBack)
        {
            CheckPages(18);
            UserRights();
            LoadStrings(ci);
            Session["Level"] = string.Empty;
            Session["EmployeeData"] = null;

            BindingEmployeeCategoryandType();

            GetUserGroupDetails();
            fillLeavePolicyddl();
            fillReportingddl();


            // Menu setup for the "EmployeeMaster" entry, tied to the same page number 18 used by
            // CheckPages and checkRights.
            objcommon.menu("EmployeeMaster", "18");

            LoadLinceseDetails();

            // Passes the localized alert texts to the client functions MaxLengthh and
            // RestoreAlert; each text is placed inside single quotes in the generated script.
            string strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strScript = strScript + "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) +
                 "','" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) +
                  "','" + rm.GetString("Alert_Selectdatatorestore", ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
            strScript += "</script>";
            Page.RegisterStartupScript("MaxLengthh", strScript);
        }
        ds = new DataSet();
        // An empty cache runs the default search: zero for parent level and every filter id,
        // "Both" for gender and no email filter. Only the reminder days, name, id and card text
        // come from the form.
        if (Session["EmployeeData"] == null)
        {
            int days = 0;

            // The reminder days are read only when the checkbox is ticked; non-numeric text in the
            // box makes Convert.ToInt32 throw here.
            if (chkboxRemind_PassVisa.Checked == true)
            {
                days = Convert.ToInt32(txtPassVisaRemindDays.Text);
            }
            // Single quotes in the name and card text are doubled before the values are passed to
            // the search.
            ds = objEmployee.Search_EmployeeDetailsbyName(txt_EmpName.Text.Replace("'", "''").Replace(@" ", " "), txtEmployeeId.Text.Trim(), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), Convert.ToString(Session["GradeLevel"]), ddlSwipeOpt.SelectedValue.ToString(), Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''"), 0, EmployeeID, Convert.ToBoolean(Session["ApplnMode"]), 0, 0, 0, "Both", Convert.ToInt32(Session["EmpAutoID"]), 0, 0, 0, 0, 0, 0, days);
            // Caching the result lets later postbacks rebind the grid without searching again.
            Session["EmployeeData"] = ds;
            grv_EmpDetails.DataSource = ds;
            grv_EmpDetails.DataBind();
        }
        else
        {
            // On postbacks the cached results are rebound, so the grid keeps showing the last
            // search until Clear or a redirect resets the cache.
            grv_EmpDetails.DataSource = (DataSet)Session["EmployeeData"];
            grv_EmpDetails.DataBind();
            Page.ClientScript.RegisterStartupScript(this.GetType(), "scriptsKey", "<script language='javascript'>AdjustSize();</script>", false);
            Session["ModeToDisplay"] = null;
        }

        // The individual-user lookup runs once per page instance; later postbacks read the cached
        // integer from ViewState.
        if (ViewState["vs_intIndividualUser"] == null)
        {
            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
            ViewState["vs_intIndividualUser"] = intIndividualUser;
        }
        else
        {
            intIndividualUser = (int)ViewState["vs_intIndividualUser"];
        }

        if (intIndividualUser >= 1)
        {
            trSwipeCardNo.Visible = false;
            trOrgLevel.Visible = false;
            trSearchButton.Visible = false;
            trSaveButton.Visible = false;
        }

        // Checked on every request with an exact, case-sensitive match. Only "SuperAdmin" sees
        // restore and permanent delete; other groups also lose the three advanced search rows.
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin")
        {
            btn_Restore.Visible = true;
            btn_PermanentDelete.Visible = true;
        }
        else
        {
            Search1.Visible = false;
            Search2.Visible = false;
            Search3.Visible = false;
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }

    }
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        DataSet ds = new DataSet();
        // Encodes the two email checkboxes: 1 when only "available" is ticked, 2 when only "not
        // available" is ticked, and 0 when both or neither are ticked. For example, both ticked
        // gives 0, meaning no email filter.
        int emailNotUpdated = 0;
        if (ckb_EmailAvail.Checked == true && ckb_EmailNotAvail.Checked == false)
        {
            emailNotUpdated = 1;
        }
        else if (ckb_EmailAvail.Checked == false && ckb_EmailNotAvail.Checked == true)
        {
            emailNotUpdated = 2;
        }

        int days = 0;

        if (chkboxRemind_PassVisa.Checked == true)
        {
            days = Convert.ToInt32(txtPassVisaRemindDays.Text);
        }
        else
        {
            days = 0;
        }
        // Re-runs the client function that shows or hides the reminder days field after the
        // postback. The "MaxLengthh" key is free here because Page_Load registers it only on the
        // first request.
        string strScript = "";
        strScript += "<script language='javascript'>";
        strScript = strScript + "DisplayReminderDaysField(" + chkboxRemind_PassVisa.ClientID + ")";
        strScript += "</script>";
        Page.RegisterStartupScript("MaxLengthh", strScript);
        // Unlike the default search in Page_Load, this call passes parentLevelId from the session
        // and every advanced filter dropdown. Each dropdown value must be numeric except gender.
        ds = objEmployee.Search_EmployeeDetailsbyName(txt_EmpName.Text.Replace("'", "''").Replace(@" ", " "), txtEmployeeId.Text.Trim(), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"])
                         , Convert.ToString(Session["GradeLevel"]), ddlSwipeOpt.SelectedValue.ToString(), Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''"), Convert.ToInt16(Session["parentLevelId"]),
                         EmployeeID, Convert.ToBoolean(Session["ApplnMode"]), Convert.ToInt32(ddlAdvanced.SelectedValue),
                            Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(ddlGender.SelectedValue),
                        Convert.ToInt32(Session["EmpAutoID"]), 0, Convert.ToInt32(ddl_UserGroup.SelectedValue), Convert.ToInt32(ddl_LeavePolicy.SelectedValue),
                        Convert.ToInt32(ddl_ReportingTo.SelectedValue), Convert.ToInt32(ddl_LeaveSancAuthority.SelectedValue), emailNotUpdated, days);

        // Replacing the cache means the next postback's Page_Load rebinds these filtered results
        // rather than the default list.
        Session["EmployeeData"] = ds;
        grv_EmpDetails.DataSource = ds;
        grv_EmpDetails.DataBind();
    }

    /// <summary>
    /// Fills the category and type filters; LoadStrings runs earlier and sets Items[0] on both
    /// lists, so each must already have a first item from the markup.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet ds = new DataSet();
        ds = objEmployee.SelectCategoryDetailsEmployee("");

        if (ds != null)
        {
            // Binds only when the first table has rows; with no rows the list keeps its markup
            // items, which still get tooltips below.
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ds;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            ds.Dispose();
            // Each item's text is copied into its title attribute so long names show as a hover
            // tooltip.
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

    #region "Events"

    #region "btn_Clear_Click"
    /// <summary>
    /// This event is used to Clear grid details
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Clear_Click(object sender, EventArgs e)
    {
        // Clearing the cache and parent level before the redirect makes the fresh request run the
        // default search.
        Session["EmployeeData"] = null;
        Session["parentLevelId"] = null;
        Response.Redirect("TA_UI_Master_Employee.aspx");
    }
    #endregion

    #region "btn_Add_Click"
    /// <summary>
    /// This event is used to navigate page for employee add
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Add_Click(object sender, EventArgs e)
    {

        DemoVersion objclsLogin = new DemoVersion();
        bool status = true;
        // With no *.lic file in the license folder the check is skipped and the add page opens
        // directly.
        string[] filePaths = Directory.GetFiles(Server.MapPath("../LicenseFile"), "*.lic");
        int cnt = filePaths.Length;
        if (cnt > 0)
        {
            // Only the last path in the array returned by GetFiles is read, so with several
            // license files the choice follows that order.
            string filepath = Convert.ToString(filePaths[cnt - 1]);
            FileStream myFileStreamRead = new FileStream(filepath, FileMode.Open);
            StreamReader nn = new StreamReader(myFileStreamRead);
            string fullLicenseText = nn.ReadToEnd();
            nn.Close();
            myFileStreamRead.Close();

            string DecryptedValue = string.Empty;
            try
            {
                // If decryption throws, the user gets an alert and is sent to the index page, and
                // the add page never opens.
                DecryptedValue = Encryption.Decrypt(fullLicenseText, "");
            }
            catch
            {


                string str = "<script language='javascript' type='text/javascript'>";
                str += "alert('" + rm.GetString("Alert_Licenseinformationarenotcorrect", ci) + "');";
                str += "location.href='../Index.aspx';";
                str += " </script>";
                RegisterStartupScript("AlertLicInfoNotCorrect", str);
                return;
            }
            // The limit is the fifth comma field of the first '#' segment; for example
            // "a,b,c,d,50#x" gives 50. A segment with fewer than five fields throws here.
            string[] clientmacaddress_splitDec = DecryptedValue.Split('#');
            string getHostName = Convert.ToString(clientmacaddress_splitDec[0]);
            string[] splitIndividualdata = getHostName.Split(',');
            int intCheckEmployeeCount = Convert.ToInt32(splitIndividualdata[4]);

            // A false result blocks the add with a message and leaves the user on this page.
            status = objclsLogin.DVCheckEmployeeCreation("License", intCheckEmployeeCount);
            if (status == false)
            {
                Message(rm.GetString("Alert_LicensenotallowtoAddmoreEmployee", ci));
                return;
            }

        }
        Random randomNumber = new Random();
        // The random value only changes the query string so each navigation uses a different URL.
        Response.Redirect("TA_UI_Master_EmployeeAdd.aspx?Rd=" + randomNumber);
    }

    #endregion

    #region "btn_Delete_Click"
    /// <summary>
    /// This event is used to Delete select Employee records
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// 
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        // hdnSelectRow holds the comma-separated ids of the ticked rows, filled on the client.
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {

            string[] deleteRowId = objLeave.commaStringToArray(hdnSelectRow.Value);

            // Every id is checked before any deletion, so a single blocked employee cancels the
            // whole batch and clears the selection.
            for (int i = 0; i < deleteRowId.Length; i++)
            {
                int emp_Id = objEmployee.CountEmployee(Convert.ToInt32(deleteRowId[i]));
                if (emp_Id > 0)
                {
                    Message(rm.GetString("Master_Employee_Cannot_Delete", ci));
                    hdnSelectRow.Value = "";
                    return;
                }
            }
            // The whole comma-separated string goes to delete_Employees in one call with the mode
            // "PermanentDelete".
            objEmployee.delete_Employees(hdnSelectRow.Value, "PermanentDelete", EmployeeID, Convert.ToBoolean(Session["ApplnMode"]));
            MessageWithRedirect(rm.GetString("Alert_Employeedeletedsuccessfully", ci), "TA_UI_Master_Employee.aspx");
        }
        else
        {
            Message(rm.GetString("DeletionRecordAlert", ci));
        }

    }
    #endregion

    #region "btn_PermanentDelete_Click"
    /// <summary>
    /// This event is used to Delete select Employee records
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// 
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        // Same checks and call as btn_Delete_Click; this button is visible only to the SuperAdmin
        // group.
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {

            string[] deleteRowId = objLeave.commaStringToArray(hdnSelectRow.Value);

            for (int i = 0; i < deleteRowId.Length; i++)
            {
                int emp_Id = objEmployee.CountEmployee(Convert.ToInt32(deleteRowId[i]));
                if (emp_Id > 0)
                {
                    Message(rm.GetString("Master_Employee_Cannot_Delete", ci));
                    hdnSelectRow.Value = "";
                    return;
                }
            }
            objEmployee.delete_Employees(hdnSelectRow.Value, "PermanentDelete", EmployeeID, Convert.ToBoolean(Session["ApplnMode"]));
            MessageWithRedirect(rm.GetString("Alert_Employeedeletedsuccessfully", ci), "TA_UI_Master_Employee.aspx");
        }
        else
        {
            Message(rm.GetString("DeletionRecordAlert", ci));
        }

    }
    #endregion

    #region "btn_Restore_Click"
    /// <summary>
    /// This event is used to restore select Employee records
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    ///  
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            // Ids are restored one at a time. If a later id fails a check, the earlier ids stay
            // restored and the success message is not shown.
            string[] deleteRowId = objLeave.commaStringToArray(hdnSelectRow.Value);
            for (int i = 0; i < deleteRowId.Length; i++)
            {
                int empId = Convert.ToInt32(deleteRowId[i]);
                // The first row of the first table is read without a count check, so an id with no
                // details row throws here.
                DataSet ds = objEmployee.GetEmployeesDetailsForDuplicationChecking(Convert.ToString(empId));
                string emp_Id = Convert.ToString(ds.Tables[0].Rows[0]["Employee_Code_Id"]);

                // Restore is refused when another record already uses this employee code.
                int duplicateRows = objEmployee.CheckDuplicateEmployeeCodeupdate(emp_Id, empId, Convert.ToBoolean(Session["ApplnMode"]));
                if (duplicateRows > 0)
                {
                    Message(rm.GetString("Message_Cannot_Restore", ci));
                    hdnSelectRow.Value = "";
                    return;
                }

                bool status_Lic = false;

                // Only employees whose Employee_Status is true count against the license; inactive
                // ones are restored without the license check.
                bool empStatus = Convert.ToBoolean(ds.Tables[0].Rows[0]["Employee_Status"]);
                if (empStatus == true)
                {
                    status_Lic = CheckNoOfEmployeeForLicense();
                }
                else
                {
                    status_Lic = true;
                }

                // When the license check fails, CheckNoOfEmployeeForLicense has already shown its
                // message, so the loop simply stops.
                if (status_Lic == true)
                    objEmployee.delete_Employees(deleteRowId[i], "Restore", EmployeeID, Convert.ToBoolean(Session["ApplnMode"]));
                else

                    return;
            }
            MessageWithRedirect(rm.GetString("Alert_Employeerestoredsuccessfully", ci), "TA_UI_Master_Employee.aspx");
        }
        else
        {
            Message(rm.GetString("DeletionRecordAlert", ci));
        }

    }
    #endregion

    #region "EditLinkButton_Click"
    /// <summary>
    /// This event is used to select and update selected employee
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void EditLinkButton_Click(object sender, System.EventArgs e)
    {

        LinkButton btnEdit = sender as LinkButton;
        // The row's link button carries the employee id in CommandName.
        int Empid = Convert.ToInt32(btnEdit.CommandName);
        Random randomNumber = new Random();
        // The random double changes the URL each time; curPage is sent empty.
        Response.Redirect("TA_UI_Master_EmployeeModify.aspx?Rn=" + randomNumber.NextDouble() + "&Emp_Id=" + Empid + "&curPage=");

    }
    #endregion

    #region "btn_delete_Click_1"
    /// <summary>
    /// This event is used to Delete employee whose leave request not processed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        LinkButton btnDelete = sender as LinkButton;
        // Single-row delete: the id comes from the row button's CommandName rather than from
        // hdnSelectRow.
        int Em_Id = Convert.ToInt32(btnDelete.CommandName);

        // A positive count blocks deletion. The same check disables this button and the row
        // checkbox in grv_EmpDetails_HtmlRowCreated.
        int emp_Id = objEmployee.CountEmployee(Em_Id);
        if (emp_Id > 0)
        {
            Message(rm.GetString("Master_Employee_Cannot_Delete", ci));
            return;
        }
        objEmployee.delete_Employees(Convert.ToString(Em_Id), "PermanentDelete", EmployeeID, Convert.ToBoolean(Session["ApplnMode"]));
        Session["ModeToDisplay"] = null;
        MessageWithRedirect(rm.GetString("Alert_Employeedeletedsuccessfully", ci), "TA_UI_Master_Employee.aspx");
    }
    #endregion
    #region "btnPageButton_Click"
    /// <summary>
    /// This event is used to Show popup of page setting
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnPageButton_Click(object sender, System.EventArgs e)
    {
        // Only triggers the client function Loaddropdown; nothing is changed on the server.
        ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "Loaddropdown();", true);
    }
    #endregion
    #region "btnExport_Click"
    protected void btnExport_Click(object sender, EventArgs e)
    {
        // The export link's visible text picks the format, so it must be exactly "Excel", "PDF" or
        // "CSV" after trimming; any other text writes nothing.
        HtmlAnchor exportAction = (HtmlAnchor)sender;
        // Selection, action and status columns are hidden so they are left out of the exported
        // file; columns 0, 5 and 10 to 13 are found by position, and "Isdeleted" by name.
        grv_EmpDetails.Columns[0].Visible = false;
        grv_EmpDetails.Columns["Isdeleted"].Visible = false;
        grv_EmpDetails.Columns[5].Visible = false;
        grv_EmpDetails.Columns[10].Visible = false;
        grv_EmpDetails.Columns[11].Visible = false;
        grv_EmpDetails.Columns[12].Visible = false;
        grv_EmpDetails.Columns[13].Visible = false;
        ASPxGridViewExporter1.GridViewID = ("grv_EmpDetails");
        ASPxGridViewExporter1.FileName = "List of Employees";
        ASPxGridViewExporter1.Landscape = true;
        ASPxGridViewExporter1.LeftMargin = 30;
        ASPxGridViewExporter1.RightMargin = 30;
        ASPxGridViewExporter1.MaxColumnWidth = 200;

        switch (exportAction.InnerText.Trim())
        {
            case "Excel":
                ASPxGridViewExporter1.WriteXlsxToResponse();
                break;
            case "PDF":
                ASPxGridViewExporter1.WritePdfToResponse();
                break;
            case "CSV":
                ASPxGridViewExporter1.WriteCsvToResponse();
                break;
        }
    }
    #endregion
    #endregion

    #region "LoadStrings"
    /// <summary>
    /// This function is used to load labels 
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(CultureInfo ci)
    {
        // Sets the first-request labels and captions; later postbacks keep them through view
        // state.
        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lbl_HeaderEmployeeMaster.Text = rm.GetString("Masters_Employee_EmployeeMaster", ci);
        btn_Search.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Search", ci);
        btn_Clear.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Clear", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        hlbulk.Text = "&nbsp;&nbsp;" + rm.GetString("btn_BulkConfiguration", ci);



        // Captions are set by column position, so the indexes must match the column order in the
        // grid markup. Columns 5 and 10 to 13 get no caption here.
        grv_EmpDetails.Columns[2].Caption = rm.GetString("email_EmployeeName", ci);
        grv_EmpDetails.Columns[3].Caption = rm.GetString("email_EmployeeId", ci);
        grv_EmpDetails.Columns[4].Caption = rm.GetString("EmployeeMaster_Designation", ci);
        grv_EmpDetails.Columns[6].Caption = rm.GetString("EmployeeMaster_EmployeeStatus", ci);
        grv_EmpDetails.Columns[7].Caption = rm.GetString("EmployeeMaster_EmailId", ci);
        grv_EmpDetails.Columns[8].Caption = rm.GetString("EmployeeMaster_MobileNumber", ci);
        grv_EmpDetails.Columns[9].Caption = rm.GetString("EmployeeMaster_ContactAddress", ci);
        grv_EmpDetails.Columns[14].Caption = rm.GetString("EmployeeMaster_FathersName", ci);
        grv_EmpDetails.Columns[15].Caption = rm.GetString("EmployeeMaster_MothersName", ci);
        grv_EmpDetails.Columns[16].Caption = rm.GetString("EmployeeMaster_DateOfBirth", ci);
        grv_EmpDetails.Columns[17].Caption = rm.GetString("EmployeeMaster_DateOfBirthAsPerRecord", ci);
        grv_EmpDetails.Columns[18].Caption = rm.GetString("EmployeeMaster_BloodGroup", ci);
        grv_EmpDetails.Columns[19].Caption = rm.GetString("EmployeeMaster_PermanentAddress", ci);
        grv_EmpDetails.Columns[20].Caption = rm.GetString("EmployeeMaster_PhoneNumber", ci);
        grv_EmpDetails.Columns[21].Caption = rm.GetString("EmployeeMaster_MobileNumber", ci);
        grv_EmpDetails.Columns[22].Caption = rm.GetString("EmployeeMaster_Gender", ci);
        grv_EmpDetails.Columns[23].Caption = rm.GetString("EmployeeMaster_MaritalStatus", ci);
        grv_EmpDetails.Columns[24].Caption = rm.GetString("EmployeeMaster_PersionalMailId", ci);
        grv_EmpDetails.Columns[25].Caption = rm.GetString("EmployeeMaster_PassportNo", ci);
        grv_EmpDetails.Columns[26].Caption = rm.GetString("EmployeeMaster_PassportExpiryDate", ci);
        grv_EmpDetails.Columns[27].Caption = rm.GetString("EmployeeMaster_VisaNo", ci);
        grv_EmpDetails.Columns[28].Caption = rm.GetString("EmployeeMaster_VisaExpiryDate", ci);
        grv_EmpDetails.Columns[29].Caption = rm.GetString("EmployeeMaster_VehicleNumber", ci);
        grv_EmpDetails.Columns[30].Caption = rm.GetString("EmployeeMaster_AnniversaryDate", ci);
        grv_EmpDetails.Columns[31].Caption = rm.GetString("EmployeeMaster_DateOfJoining", ci);
        grv_EmpDetails.Columns[32].Caption = rm.GetString("EmployeeMaster_ReportingTo", ci);
        grv_EmpDetails.Columns[33].Caption = rm.GetString("EmployeeMaster_LeaveSanctioningAuthority", ci);
        grv_EmpDetails.Columns[34].Caption = rm.GetString("EmployeeMaster_OTEligible", ci);
        // Columns 34 and 35 both receive the OTEligible caption.
        grv_EmpDetails.Columns[35].Caption = rm.GetString("EmployeeMaster_OTEligible", ci);
        grv_EmpDetails.Columns[36].Caption = rm.GetString("chk_EmployeeMaster_ExcludeFromReports", ci);
        grv_EmpDetails.Columns[37].Caption = rm.GetString("lbl_InActiveDate", ci);
        grv_EmpDetails.Columns[38].Caption = rm.GetString("Employee_CustomField1", ci);
        grv_EmpDetails.Columns[39].Caption = rm.GetString("Employee_CustomField2", ci);
        grv_EmpDetails.Columns[40].Caption = rm.GetString("Employee_CustomField3", ci);
        grv_EmpDetails.Columns[41].Caption = rm.GetString("Employee_CustomField4", ci);
        grv_EmpDetails.Columns[42].Caption = rm.GetString("Employee_CustomField5", ci);
        // Columns 43 and 45 get fixed English captions instead of resource strings.
        grv_EmpDetails.Columns[43].Caption = "Imported";
        grv_EmpDetails.Columns[44].Caption = rm.GetString("lblMobileClock", ci);
        grv_EmpDetails.Columns[45].Caption = "Department Name";

        lblEmpSwipe.Text = rm.GetString("Employee_Card_No_Status", ci);
        lblEmpSwipeCard.Text = rm.GetString("TerminalDataType_Card_No", ci);
        // ddlSwipeOpt must already have four items in the markup for these index writes to
        // succeed.
        ddlSwipeOpt.Items[0].Text = rm.GetString("Select", ci);
        ddlSwipeOpt.Items[1].Text = rm.GetString("ExportData_All", ci);
        ddlSwipeOpt.Items[2].Text = rm.GetString("Report_Exists", ci);
        ddlSwipeOpt.Items[3].Text = rm.GetString("Report_NotExists", ci);

        lblDataView.Text = rm.GetString("lblDataView", ci);
        lblEmpCategory.Text = rm.GetString("lblEmpCategory", ci);
        lblEmpType.Text = rm.GetString("lblEmpType", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        lblAdvanced.Text = rm.GetString("Eligibility", ci);

        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlAdvanced.Items[0].Text = rm.GetString("ExportData_All", ci);

        lblUserGroup.Text = rm.GetString("EmployeeMaster_UserGroup", ci);
        lblLeavepolicy.Text = rm.GetString("Employee_LeavePolicy", ci);
        lbl_ReportingTo.Text = rm.GetString("EmployeeMaster_ReportingTo", ci);
        lbl_LeaveSanctioninguthority.Text = rm.GetString("EmployeeMaster_LeaveSanctioningAuthority", ci);

        lbl_EmailID.Text = rm.GetString("EmployeeMaster_EmailId", ci);
        ckb_EmailAvail.Text = rm.GetString("EmpMaster_Available", ci);
        ckb_EmailNotAvail.Text = rm.GetString("EmpMaster_NotAvailable", ci);

        btn_Show.Text = rm.GetString("AdvancedFilter", ci);
        hlLeavebalance.Text = "&nbsp;" + rm.GetString("hl_ImportLeaveBalance", ci);
        lblImportNote.Text = rm.GetString("Field_ImportantNote", ci);
    }
    #endregion

    #region "UserRights"
    private void UserRights()
    {

        // ViewState is empty on the first request, the only time Page_Load calls this method, so
        // the rights are fetched then and cached for later use.
        if (ViewState["vs_ds_Checkuser"] == null)
        {
            ds_Checkuser = objCheckUser.checkRights(18, Convert.ToInt32(Session["userGroup_Id"]), "");
            ViewState["vs_ds_Checkuser"] = ds_Checkuser;
        }
        else
        {
            ds_Checkuser = (DataSet)ViewState["vs_ds_Checkuser"];
        }

        // No rights row sends the user to the landing page.
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A DBNull or any value other than 1 counts as no right; only 1 grants the right.
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_Add.Visible = true;
            }
            else
            {
                btn_Add.Visible = false;
            }

            // The delete right controls the delete button and also grid columns 9 and 0.
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = true;
                grv_EmpDetails.Columns[9].Visible = true;
                grv_EmpDetails.Columns[0].Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
                grv_EmpDetails.Columns[9].Visible = false;
                grv_EmpDetails.Columns[0].Visible = false;
            }

            // The modify right controls grid column 8.
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                grv_EmpDetails.Columns[8].Visible = true;
            }
            else
            {
                grv_EmpDetails.Columns[8].Visible = false;
            }

            // The view right controls grid column 7.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                grv_EmpDetails.Columns[7].Visible = true;
            }
            else
            {
                grv_EmpDetails.Columns[7].Visible = false;
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }


    }
    #endregion

    #region CheckNoOfEmployeeForLicense
    /// <summary>
    /// Method Added to Check License Count.
    /// </summary>
    /// <returns>True / False</returns>
    private bool CheckNoOfEmployeeForLicense()
    {
        // Follows the same license-file steps as btn_Add_Click but checks restores and returns the
        // result. It returns true when no license file exists.
        DemoVersion objclsLogin = new DemoVersion();
        bool status = true;
        string[] filePaths = Directory.GetFiles(Server.MapPath("../LicenseFile"), "*.lic");
        int cnt = filePaths.Length;
        if (cnt > 0)
        {
            string filepath = Convert.ToString(filePaths[cnt - 1]);
            FileStream myFileStreamRead = new FileStream(filepath, FileMode.Open);
            StreamReader nn = new StreamReader(myFileStreamRead);
            string fullLicenseText = nn.ReadToEnd();
            nn.Close();
            myFileStreamRead.Close();

            string DecryptedValue = string.Empty;
            try
            {
                DecryptedValue = Encryption.Decrypt(fullLicenseText, "");
            }
            catch
            {


                string str = "<script language='javascript' type='text/javascript'>";
                str += "alert('" + rm.GetString("Alert_Licenseinformationarenotcorrect", ci) + "');";
                str += "location.href='../Index.aspx';";
                str += " </script>";
                RegisterStartupScript("AlertLicInfoNotCorrect", str);
                // Returns false after queuing the alert and redirect to the index page, so the
                // caller stops restoring.
                return false;
            }
            string[] clientmacaddress_splitDec = DecryptedValue.Split('#');
            string getHostName = Convert.ToString(clientmacaddress_splitDec[0]);
            string[] splitIndividualdata = getHostName.Split(',');
            int intCheckEmployeeCount = Convert.ToInt32(splitIndividualdata[4]);

            // Restores are checked with RestoreCheckEmployeeCreation against the same limit taken
            // from the license file.
            status = objclsLogin.RestoreCheckEmployeeCreation("License", intCheckEmployeeCount);
            if (status == true)
            {
                return true;
            }
            else
            {
                // Shows the refusal message here, so callers only need to stop.
                Message(rm.GetString("Alert_LicensenotallowtoRestoreEmployee", ci));
                return false;
            }
        }
        else
        {
            return true;
        }

    }
    #endregion

    #region "LoadEmployeeDetailsInGrid"
    /// <summary>
    /// This procedure is used to create Datatable whose structure is same as SQL data
    /// and maintain the state in repeated filtering on the page.
    /// </summary>
    protected void LoadEmployeeDetailsInGrid()
    {

        // Rebinds the grid from the cached session data as a DataView, applying any sort stored in
        // ViewState.
        DataTable dt = new DataTable();
        dt = (DataTable)Session["EmployeeData"];
        DataView dw = new DataView(dt);

        if (ViewState["Sort_Field"] != null)
        {
            // The sort string is the field and order joined by a space; for example
            // "Employee_Name" and "DESC" give "Employee_Name DESC".
            dw.Sort = Convert.ToString(ViewState["Sort_Field"]) + " " + Convert.ToString(ViewState["Sort_Order"]);
        }

        grv_EmpDetails.DataSource = dw;
        grv_EmpDetails.DataBind();
        // Stores the sorted table back in the session so later rebinds keep the order.
        Session["EmployeeData"] = dw.ToTable();
    }

    #endregion

    #region " grv_EmpDetails_HtmlRowCreated"
    /// <summary>
    /// This event is used to chenge color of employee for deleted employee and Grid_True text.
    /// And also Itreate throgh all deleted record.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void grv_EmpDetails_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        // Only data rows are processed; header, footer and other row types pass through unchanged.
        if (e.RowType == GridViewRowType.Data)
        {
            // rm and ci are rebuilt from the session for every data row before any localized text
            // is read.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

            Label lblStatus = (Label)grv_EmpDetails.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");
            if (lblStatus != null)
            {
                // Accepts both the raw "True" and its localized text, so the red colour applies
                // whether or not the label has already been translated.
                if (((lblStatus.Text == "True") || (lblStatus.Text == rm.GetString("Grid_True", ci))))
                {
                    lblStatus.ForeColor = System.Drawing.Color.Red;
                }
            }

            HtmlInputCheckBox chkSelect = (HtmlInputCheckBox)grv_EmpDetails.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");
            LinkButton btnDelete = (LinkButton)grv_EmpDetails.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete");

            if (chkSelect != null)
            {
                // One CountEmployee call is made for each rendered data row.
                int empId = Convert.ToInt32(e.GetValue("Employee_Id"));
                int emp_Id = objEmployee.CountEmployee(empId);
                if (emp_Id > 0)
                {
                    // A positive count disables both the row checkbox and its delete button.
                    // btnDelete is assumed to exist whenever chkSelect does.
                    chkSelect.Disabled = true;
                    btnDelete.Enabled = false;
                }
                else
                {
                    chkSelect.Disabled = false;
                    btnDelete.Enabled = true;
                }

            }

            if (lblStatus != null)
            {
                // Raw "True" is translated, and the row's id is added to hdnDeletedData, the
                // comma-separated list of deleted rows shown on the page.
                if (lblStatus.Text == "True")
                {
                    lblStatus.Text = rm.GetString("Grid_True", ci);
                    if (hdnDeletedData.Value == string.Empty)
                        hdnDeletedData.Value = Convert.ToString(e.GetValue("Employee_Id"));
                    else
                    {
                        // Wrapping both the list and the id in commas stops partial matches. For
                        // example, list "5,12" becomes ",5,12,", which contains ",12," but not
                        // ",1,", so id 1 is appended and id 12 is not.
                        if (!("," + hdnDeletedData.Value + ",").Contains("," + Convert.ToString(e.GetValue("Employee_Id")) + ","))
                            hdnDeletedData.Value = hdnDeletedData.Value + "," + Convert.ToString(e.GetValue("Employee_Id"));
                    }
                }
                else if (lblStatus.Text == "False")
                {
                    // Raw "False" is translated to the localized text; any other value is left as
                    // it is.
                    lblStatus.Text = rm.GetString("Grid_False", ci);
                }

            }
        }
    }
    #endregion



    protected void btnreset_Click(object sender, EventArgs e)
    {
        LinkButton btnedit = sender as LinkButton;
        // The row button's CommandName holds the employee id, which is passed on as a string.
        string empID = Convert.ToString(btnedit.CommandName);
        int result = 0;
        // The password is reset to a fixed value; a result of 0 means the employee id was not
        // found.
        result = obj_ResetPwd.ResetPassword(empID, "ENCRYPTED_DEFAULT_PASSWORD");

        string strMessage = string.Empty;


        if (result == 0)
        {
            strMessage = rm.GetString("Alert_EmployeeIdnotfound", ci);
            Message(strMessage);
            return;
        }
        else if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
        {
            isTriggered = objEmail.PassingEmpDetailsAndModuleForEmailTriggering("ResetPassword", empID);
            // Codes 0 and -1 give the plain changed message with the employee id. 1 and 2 give
            // their own messages. Any other code leaves the message empty.
            if (isTriggered == 0 || isTriggered == -1)
            {
                strMessage = rm.GetString("ReqField_PwdChanged", ci) + " for employee id: " + empID;

            }
            else if (isTriggered == 1)
            {
                strMessage = rm.GetString("ReqField_PwdChanged_Employee", ci);
            }
            else if (isTriggered == 2)
            {
                strMessage = rm.GetString("ReqField_PwdChanged_MailServer", ci);
            }
            Message(strMessage);
        }
        else
        {
            strMessage = rm.GetString("ReqField_PwdChanged", ci) + " for employee id: " + empID;
            Message(strMessage);
        }




    }

    #region
    /// <summary>
    /// Fills the user group filter from the group list; tooltips are added even when no rows come
    /// back.
    /// </summary>
    private void GetUserGroupDetails()
    {
        DataSet ds = new DataSet();
        ds = objEmployee.select_Usergroupdetails();
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_UserGroup.DataSource = ds;
                ddl_UserGroup.DataTextField = "groupName";
                ddl_UserGroup.DataValueField = "groupId";
                ddl_UserGroup.DataBind();
            }
            ds.Dispose();
        }
        BindTooltip(ddl_UserGroup);
    }
    #endregion

    #region
    /// <summary>
    /// Fills the leave policy filter with every policy, keyed by Policy_Id.
    /// </summary>
    private void fillLeavePolicyddl()
    {
        DataSet ds = new DataSet();
        ds = objLeave.SelectAllLeavePolicy(string.Empty);

        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_LeavePolicy.DataSource = ds;
                ddl_LeavePolicy.DataTextField = "PolicyName";
                ddl_LeavePolicy.DataValueField = "Policy_Id";
                ddl_LeavePolicy.DataBind();
            }
            ds.Dispose();
        }
        BindTooltip(ddl_LeavePolicy);              
    }
    #endregion

    #region
    private void fillReportingddl()
    {
        DataSet ds = new DataSet();
        // One result set feeds both the reporting-to and leave-sanctioning dropdowns, so both
        // always list the same employees.
        ds = objEmployee.SelectReportingPersonReport();

        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_ReportingTo.DataSource = ds;
                ddl_ReportingTo.DataTextField = "Employee_FirstName";
                ddl_ReportingTo.DataValueField = "Employee_Id";
                ddl_ReportingTo.DataBind();

                ddl_LeaveSancAuthority.DataSource = ds;
                ddl_LeaveSancAuthority.DataTextField = "Employee_FirstName";
                ddl_LeaveSancAuthority.DataValueField = "Employee_Id";
                ddl_LeaveSancAuthority.DataBind();
            }
        }
        BindTooltip(ddl_LeaveSancAuthority);
        BindTooltip(ddl_ReportingTo);
    }
    #endregion

    /// <summary>
    /// Copies each item's text into its title attribute so the full text shows on hover.
    /// </summary>
    private void BindTooltip(DropDownList ddl)
    {
        foreach (ListItem li in ddl.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

    /// <summary>
    /// Fills the license summary labels from the stored, encrypted licensed count and the current
    /// employee counts.
    /// </summary>
    private void LoadLinceseDetails()
    {
        DataSet ds = new DataSet();
        ds = objEmployee.SelectLICEmployeCount();

        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            // The licensed count is stored encrypted and is decrypted before use; a failing
            // decrypt or non-numeric result throws here.
            string licenseCount = Encryption.Decrypt(Convert.ToString(ds.Tables[0].Rows[0]["LICEmpCount"]), "");
            int totalAddedEmp = 0;
            int balanceEmp = 0;
            totalAddedEmp = Convert.ToInt32(ds.Tables[0].Rows[0]["NoofEmployee"]);
            // The balance is the licensed count minus the employees already added, shown as 0 when
            // negative. For example, 100 licensed and 120 added gives -20, which is displayed as
            // 0.
            balanceEmp = Convert.ToInt32(licenseCount) - totalAddedEmp;

            lbltotEmployee.Text = licenseCount;
            lblAddedEmpCount.Text = Convert.ToString(totalAddedEmp);
            lblbalanceEmpCount.Text = Convert.ToString(balanceEmp >= 0 ? balanceEmp : 0);
            lblActiveEmp.Text = Convert.ToString(ds.Tables[0].Rows[0]["ActiveEmployee"]);
            lblInActiveEmp.Text = Convert.ToString(ds.Tables[0].Rows[0]["InActiveEmployee"]);
        }
    }
}
