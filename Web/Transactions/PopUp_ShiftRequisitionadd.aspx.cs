/*
 * Runs a pop-up page where a user filters employees by organization level, employee code, name,
 * category, type and religion, then pages through them in a grid and ticks the rows to add. On OK,
 * it writes the chosen employees as allocated-employee detail records, refreshes the logged-in
 * user's details in Session, and reloads the parent window. Selection state survives postbacks
 * through Session: EmployeeIds is a comma-separated list of codes ticked on pages other than the
 * one shown, and SelectAllStatus, TotalEmployees and the filter values are kept there too. The
 * bound DataSet is cached in ViewState. butGo_Click must run first, because it resets that state
 * and performs the first bind. Paging saves the ticks before rebinding and restores them after,
 * and btn_done1_Click calls InsertEmployeeDetails to combine the current page's ticks with the
 * Session list.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Reflection;
using System.Text;
using BusinessAccessLayer;

public partial class Transactions_PopUp_ShiftRequisitionadd : System.Web.UI.Page
{
    #region Define variables

    /// <summary>
    /// Holds the employee result set. shiftDataBind fills it from the query, while
    /// InsertEmployeeDetails and GetEmployeeIdsInOtherPagesOfGrid reuse the ViewState copy when one
    /// exists.
    /// </summary>
    DataSet ds = new DataSet();
    /// <summary>
    /// Data access object for listing employees and for inserting and deleting allocated shift
    /// detail rows.
    /// </summary>
    ShiftAllocationEvendata obj = new ShiftAllocationEvendata();
    GetReports ObjectShift = new GetReports();
    /// <summary>
    /// Both rm and ci are assigned in Page_Load before any event handler runs. The alerts in
    /// shiftDataBind and butGo_Click depend on that order.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Reloaded from Session["currentSession"] by each method that needs it; 0 means no
    /// organization level is chosen.
    /// </summary>
    int LevelID = 0;
    int loginEmployeeId = 0;
    /// <summary>
    /// Per-request flag. Page_Load sets it to true, and shiftDataBind clears it when no level is
    /// chosen or no rows come back. It gates the header-checkbox restore and picks between
    /// scrolling and the no-record alert in butGo_Click.
    /// </summary>
    bool checkRecordExists = false;
    /// <summary>
    /// Set only when shiftDataBind stops for a missing level, so that butGo_Click returns without
    /// registering a second alert.
    /// </summary>
    bool checkLevel = false;
    /// <summary>
    /// Source of the category, type and religion lookup lists.
    /// </summary>
    EmployeeEventData objEmployee = new EmployeeEventData();
    #endregion

    #region events
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on the first load only: it binds the lookup lists, resets the category and type
        // filters to 0 and hides OK until the grid has rows.
        if (!IsPostBack)
        {
            btn_done1.Visible = false;
            BindingEmployeeCategoryandType();
            Session["EmpCategoryShift"] = 0;
            Session["EmpTypeShift"] = 0;
            BindingReligion();
        }
        // Reset to true on every request, before any handler runs; shiftDataBind clears it when
        // there is nothing to show.
        checkRecordExists = true;

        string strScript;

        // A missing language means the session has expired. The script focuses the opener, reloads
        // it with fl=1 appended and closes the pop-up, and the return skips all remaining setup.
        if (Session["Session_ActiveLanguage"] == null)
        {
            // When the session of the current logged in user gets out, then pop up will be closed and the parent page will be redirected to the error page
            strScript = "<script language=\"javascript\">";
            strScript = strScript + "opener.focus();";
            strScript = strScript + "opener.location.href = opener.location + '?fl=1';";
            strScript = strScript + "self.close();";
            strScript = strScript + "</script>";
            Response.Write(strScript);
            return;
        }

        // loadcss builds its own ResourceManager from the same Session value, so it also needs the
        // language check above to have passed.
        loadcss();

        // Id of the logged-in user, passed as the last argument to every InsertEmpDetails call and
        // used to reload EmpDetails after saving.
        loginEmployeeId = Convert.ToInt32(Session["EmpAutoID"]);

        String path_R = Convert.ToString(Session["Session_ActiveLanguage"]);

        // The resource base name is the Session value itself, for example "Resources.Resource_AR"
        // as tested in loadcss, resolved from the App_GlobalResources assembly.
        rm = new ResourceManager(path_R, Assembly.Load("App_GlobalResources"));

        ci = Thread.CurrentThread.CurrentCulture;

        // The localized Direction string sets the form's text direction.
        aspnetForm.Attributes.CssStyle.Add("Direction", rm.GetString("Direction", ci));

        LoadStrings(ci);

        //To get Alert Message

        string Message = "";

        Message += "<script language='javascript'>";

        // Passes seven localized alert texts to the client function. The last two lookups have no
        // culture argument, so they resolve with the thread's current UI culture rather than ci.
        Message = Message + "SetAlertMessages_DeleteRestore('"
            + rm.GetString("Alert_ConfirmDelete", ci) + "','"
            + rm.GetString("Alert_SelectItemsToDelete", ci) + "','"
            + rm.GetString("Alert_ConfirmDeletePermanent", ci) + "','"
            + rm.GetString("Alert_Areyousuretorestore", ci) + "','"
            + rm.GetString("Alert_SelectItemsToRestore", ci) + "','"
            + rm.GetString("Alert_SelectItemToForwarded") + "','"
            + rm.GetString("Alert_SelectItemToApproved") + "');";

        Message += "</script>";

        // The key "SetAlertMessages" keeps the script from being registered twice in one request.
        Page.RegisterStartupScript("SetAlertMessages", Message);
    }

    /// <summary>
    /// Reads the level from Session. With no level, it empties the grid, hides the grid and OK,
    /// alerts and sets both flags. Otherwise it expands the level into nodes, queries, binds,
    /// caches the rows in ViewState, stores the row count, and restores the header tick when rows
    /// exist.
    /// </summary>
    public void shiftDataBind()
    {
        LevelID = Convert.ToInt32(Session["currentSession"]);

        string empcode = Convert.ToString(txtEmpCodeID.Text).Replace("'", "''");
     
        Rpt_Common rptCommon = new Rpt_Common();

        string myNodes = "";

        if (LevelID != 0)
        {
            // getNodes combines the selected level with the user's LevelRights into the node
            // string that the employee query filters on.
            myNodes = rptCommon.getNodes(LevelID, Convert.ToString(Session["LevelRights"]));
            lblError.Text = "";
        }
        else
        {
            //Empty The Grid when user Not Selected the Fields
            grv_Shift.DataBind();
            Div1.Visible = false;
            btn_done1.Visible = false;
            string strScript = "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("Alert_Selectallorganizationlevels", ci) + "');";
            strScript += "</script>";
            Page.RegisterStartupScript("Display Message", strScript);
            this.checkLevel = true;
            this.checkRecordExists = false;
            return;
        }

        //to Check If Page is Refreshed and it has session For the Value
        string showEmployeeLevelData = null;
        // PopShiftEmpId is set by butGo_Click from the code box, so paging and saving keep the
        // same code filter even if the box text changes later.
        if (Session["PopShiftEmpId"] != null)
        {
            showEmployeeLevelData = Convert.ToString(Session["PopShiftEmpId"]);
        }


        // The filters are passed in order: logged-in employee, nodes, group, grade, code filter,
        // level, typed name, category, type and religion. Category and type come from Session, not
        // from the dropdowns directly.
        ds = obj.SelectEmployeeForShiftAlloc(Convert.ToInt32(Session["EmpAutoId"]), myNodes,
            Convert.ToString(Session["UserGroupName"]), //applying shift to all employees when logged in employee is system administrator 
            Convert.ToString(Session["GradeLevel"]),  //applying shift to all employees when logged in employee has null grade
            showEmployeeLevelData, //to get the employees based on the criteria,will be null if no criteria is fed
            LevelID, txtEmployeeName.Text, Convert.ToInt32(Session["EmpCategoryShift"]), Convert.ToInt32(Session["EmpTypeShift"])
            , Convert.ToInt32(ddlReligion.SelectedValue));

        if (ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                grv_Shift.DataSource = ds.Tables[0];
                grv_Shift.DataBind();
                // Counts every matching row across all pages, not just the visible page;
                // grv_Check_CheckedChanged compares the ticks against this count.
                Session["TotalEmployees"] = ds.Tables[0].Rows.Count;
                // Cached only when rows exist, so later postbacks work against the same rows the
                // grid showed, without running the query again.
                this.ViewState["Employees"] = ds;
                Div1.Visible = true;
                btn_done1.Visible = true;
            }
            else
            {
                btn_done1.Visible = false;
                this.checkRecordExists = false;
            }
        }
        else
        {
            this.checkRecordExists = false;
        }

        #region Header Checkbox management
        // HeaderRow exists only after a successful bind with rows, which is why this flag guards
        // the lookup.
        if (this.checkRecordExists)
        {
            CheckBox chk_All = new CheckBox();
            chk_All = (CheckBox)grv_Shift.HeaderRow.Cells[0].FindControl("checkall");
            // SelectAllStatus holds a bool after paging and the string "False" after butGo_Click;
            // Convert.ToBoolean accepts both.
            chk_All.Checked = Convert.ToBoolean(Session["SelectAllStatus"]);
        }
        #endregion
    }

    //To checkBox Status If Used Navigates To different Pages
    public void CheckEmployeeId_CheckBox()
    {
        // Re-ticks rows on the newly shown page whose codes are in the Session list, and removes
        // each of those codes from the list, so the list again holds only codes that are not on
        // screen.
        string EmployeeIds = "";

        EmployeeIds = (string)Session["EmployeeIds"];
        // Tracks the current list length. When the list is no longer than a matched code, that
        // code is the only entry and Replace below empties the list.
        int length = EmployeeIds.Length; //to store the initial length of the string.

        char[] comma = { ',' };
        // The split is taken once from the starting list, so later removals do not change which
        // codes are tested; a null Session value would fail at Length above.
        string[] strFinal = EmployeeIds.Split(comma);
        CheckBox chk = new CheckBox();

        foreach (GridViewRow gr in grv_Shift.Rows)
        {
            string slNo = ((Label)gr.FindControl("lbl_EmpId")).Text.ToString();
            foreach (string s in strFinal)
            {
                if (s == slNo)
                {
                    chk = (CheckBox)gr.Cells[0].FindControl("deletethis");
                    chk.Checked = true;

                    int l = slNo.Length;
                    //negetive substring error
                    if (length > l)
                    {
                        // Middle entry: with "A1,B2,C3" and code B2, ",B2," is found at 2 and
                        // Remove(2,3) leaves "A1,C3".
                        int a = EmployeeIds.IndexOf("," + s + ",");
                        if (a != -1)
                        {
                            EmployeeIds = EmployeeIds.Remove(a, l + 1);
                        }
                        else if (EmployeeIds.IndexOf(s + ",") != -1 && EmployeeIds.IndexOf(s + ",") == 0)
                        {
                            // First entry: with "A1,B2" and code A1, Remove(0,3) leaves "B2".
                            EmployeeIds = EmployeeIds.Remove(0, l + 1);
                        }
                        else if (EmployeeIds.IndexOf("," + s) != -1 && EmployeeIds.IndexOf("," + s) + l + 1 == length)
                        {
                            // Last entry: with "A1,B2" and code B2, ",B2" is at 2, 2+2+1 equals
                            // the length 5, and Substring(0,2) leaves "A1".
                            EmployeeIds = EmployeeIds.Substring(0, length - (l + 1));
                        }

                    }
                    else
                    {
                        EmployeeIds = EmployeeIds.Replace(slNo, "");
                    }
                    length = EmployeeIds.Length;
                    Session["EmployeeIds"] = EmployeeIds;
                    // Each grid row is ticked once and removed once; the break skips the remaining
                    // codes for that row.
                    break;

                }
            }
        }
    }
    // gridview page changing
    protected void grv_Shift_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grv_Shift.EnableViewState = true;

        string E_String = "";

        //this block is available to store the selected  CheckBoxes in a session variable
        CheckBox chkId = new CheckBox();
        // Rebinding recreates the rows, so the codes ticked on the page being left are collected
        // first.
        foreach (GridViewRow gr in grv_Shift.Rows)
        {
            chkId = (CheckBox)gr.Cells[0].FindControl("deletethis");
            if (chkId.Checked)
            {
                if (E_String == "")
                {
                    E_String = ((Label)gr.FindControl("lbl_EmpId")).Text.ToString();
                }
                else
                {
                    E_String = E_String + "," + ((Label)gr.FindControl("lbl_EmpId")).Text.ToString();
                }
            }

        }
        // The list excludes the current page, so the ticks just read are appended fresh. For
        // example, "A1" plus page ticks "B2,C3" gives "A1,B2,C3", and a row unticked on this page
        // is simply not re-added.
        if (Convert.ToString(Session["EmployeeIds"]) == "")
        {
            Session["EmployeeIds"] = E_String;
        }
        else if (E_String != "")
        {
            Session["EmployeeIds"] = Session["EmployeeIds"] + "," + E_String;
        }

        #region Header Checkbox management
        CheckBox chk_All = new CheckBox();
        chk_All = (CheckBox)grv_Shift.HeaderRow.Cells[0].FindControl("checkall");
        // Saves the header tick so that shiftDataBind can restore it after the rebind.
        Session["SelectAllStatus"] = chk_All.Checked;
        #endregion


        // Order matters: set the new index, rebind (which restores the header), then re-tick rows
        // from the list while removing them from it.
        grv_Shift.PageIndex = e.NewPageIndex;
        shiftDataBind();
        CheckEmployeeId_CheckBox();

    }

    // event for saving
    protected void btn_done1_Click(object sender, EventArgs e)
    {
        //To Delete The Records In the Allocated Employee Detail Table
        if (Session["currentSession"] != null && Session["currentSession"] != string.Empty)
        {
            // Runs only when a level is in Session. It loads the level's parent chain and takes
            // the first row's LevelID as the company id that decides whether old detail rows are
            // deleted.
            org_levelsEventData objOrgLevel = new org_levelsEventData();
            objOrgLevel.GetOrgParentLevels_FromID(Convert.ToInt32(Session["currentSession"]));
            DataSet ds_Parent = new DataSet();
            ds_Parent = objOrgLevel.GetOrgParentLevels();
            if (ds_Parent != null)
            {
                if (ds_Parent.Tables[0].Rows.Count > 0)
                {
                    int company_id = Convert.ToInt32(ds_Parent.Tables[0].Rows[0]["LevelID"]);
                    // A pending single-entry mode first deletes the detail rows for EmpAutoID and
                    // then switches to multiple, so later saves do not repeat the delete.
                    if (Session["DataAddedby"] == "IsSingle")
                    {
                        int singleEmployeeId = Convert.ToInt32(Session["EmpAutoID"]);
                        obj.DeleteEmpShiftDetails(singleEmployeeId);
                        Session["DataAddedby"] = "IsMultiple";
                    }
                    // If the company matches previousCompanyId, new rows are added to the existing
                    // ones; otherwise the logged-in employee's detail rows are deleted first and
                    // then the inserts run.
                    if (Convert.ToInt32(Session["previousCompanyId"]) == company_id)
                    {
                        InsertEmployeeDetails();
                        Session["CheckRecordsAddInPopUP"] = "TEst";
                        Session["ISSingleorMultiple"] = "IsMultiple";
                    }
                    else
                    {
                        int employeeId = Convert.ToInt32(Session["EmpAutoID"]);
                        obj.DeleteEmpShiftDetails(employeeId);
                        InsertEmployeeDetails();
                        Session["CheckRecordsAddInPopUP"] = "TEst";
                        Session["ISSingleorMultiple"] = "IsMultiple";
                    }
                }
            }
        }
        DataSet ds_lg = new DataSet();
        // Reloads the logged-in user's details into Session after every click, whether or not any
        // insert ran.
        ds_lg = obj.SelectEmployeeDetails(loginEmployeeId);
        Session["EmpDetails"] = ds_lg;
        #region after populating the data close the pop up
        string strScript = "<script language=\"javascript\">";
        // The parent page reload carries fl=1, then the modal hosting this pop-up is hidden.
        strScript = strScript + "window.top.location.href = window.top.location.href + '?fl=1';";
        strScript = strScript + "parent.$('#myModal').modal('hide');";
        strScript = strScript + "</script>";
        Response.Write(strScript);
        #endregion
    }
    // inserting to the database
    protected void InsertEmployeeDetails()
    {
        int emp_id = 0;
        int myCounter = 0;
        string emp_code = string.Empty;
        string emp_Name = string.Empty;
        // The Session list holds ticks from pages not on screen, because CheckEmployeeId_CheckBox
        // removed the current page's codes. Together with the visible ticked rows, this covers
        // every ticked employee.
        string Employeeids = Convert.ToString(Session["EmployeeIds"]);

        char[] splitter1 = { ',' };
        string[] empIdsStr = Employeeids.Split(splitter1);

        //To Get The LevelId Of the Employee
        LevelID = Convert.ToInt32(Session["currentSession"]);

        Rpt_Common rptCommon = new Rpt_Common();

        string myNodes = "";

        //To get the Nodes
        if (LevelID != 0)
         {
            myNodes = rptCommon.getNodes(LevelID, Convert.ToString(Session["LevelRights"]));
        }

        string empcode = Convert.ToString(txtEmpCodeID.Text).Replace("'", "''");
        
        //to Check If Page is Refreshed and it has session For the Value
        string showEmployeeLevelData = null;
        if (Session["PopShiftEmpId"] != null)
        {
            showEmployeeLevelData = Convert.ToString(Session["PopShiftEmpId"]);
        }
        
        // Prefers the ViewState rows so the codes match what the grid showed; it queries again
        // with the same filters only when no copy exists.
        if (this.ViewState["Employees"] != null)
        {
            ds = (DataSet)this.ViewState["Employees"];
        }
        else
        {
            ds = obj.SelectEmployeeForShiftAlloc(Convert.ToInt32(Session["EmpAutoId"]), myNodes,
               Convert.ToString(Session["UserGroupName"]), //applying shift to all employees when logged in employee is system administrator 
               Convert.ToString(Session["GradeLevel"]),  //applying shift to all employees when logged in employee has null grade
               showEmployeeLevelData, //to get the employees based on the criteria,will be null if no criteria is fed
               LevelID, txtEmployeeName.Text, Convert.ToInt32(Session["EmpCategoryShift"]), Convert.ToInt32(Session["EmpTypeShift"])
               , Convert.ToInt32(ddlReligion.SelectedValue));
        }

        int intcnt = ds.Tables[0].Rows.Count;

        CheckBox cb1 = new CheckBox();


        CheckBox chkAll = new CheckBox();
        // HeaderRow is present only when the grid has rows, which also holds whenever the OK
        // button is visible.
        chkAll = (CheckBox)grv_Shift.HeaderRow.Cells[0].FindControl("checkall");

        #region if all records (in all pages) is checked then select all the records
        // With the header ticked, every row in the result set is inserted, on every page,
        // regardless of the individual row boxes.
        if (chkAll.Checked)
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                emp_id = Convert.ToInt32(dr["Employee_Id"]);
                emp_code = Convert.ToString(dr["Employee_Code_Id"]);
                emp_Name = Convert.ToString(dr["Employee Name"]);
                // Single quotes in the name are doubled before it is passed on.
                obj.InsertEmpDetails(emp_id, emp_code, emp_Name.Replace("'", "''"), loginEmployeeId);
            }
        }
        #endregion

        #region if all records (in all pages) is not checked then select the specified records
        else
        {
            // For each ticked visible row, the label text is matched against Employee_Code_Id, and
            // every matching data row is inserted.
            foreach (GridViewRow gr in grv_Shift.Rows)
            {
                cb1 = (CheckBox)gr.Cells[0].FindControl("deletethis");

                if (cb1.Checked)
                {
                    string strEmpcodeid = ((Label)gr.FindControl("lbl_EmpId")).Text.ToString();
                    myCounter = 0;
                    for (; myCounter < intcnt; myCounter++)
                    {
                        if (ds.Tables[0].Rows[myCounter]["Employee_Code_Id"].ToString() == strEmpcodeid)
                        {
                            emp_id = Convert.ToInt32(ds.Tables[0].Rows[myCounter]["Employee_Id"].ToString());
                            emp_code = ds.Tables[0].Rows[myCounter]["Employee_Code_Id"].ToString();
                            emp_Name = ds.Tables[0].Rows[myCounter]["Employee Name"].ToString();
                            obj.InsertEmpDetails(emp_id, emp_code, emp_Name.Replace("'", "''"), loginEmployeeId);
                        }
                    }
                }
            }
            // Then every code left in the Session list is matched against the same rows and
            // inserted the same way.
            foreach (string emp_code_id in empIdsStr)
            {
                myCounter = 0;
                for (; myCounter < intcnt; myCounter++)
                {
                    if (ds.Tables[0].Rows[myCounter]["Employee_Code_Id"].ToString() == emp_code_id)
                    {
                        emp_id = Convert.ToInt32(ds.Tables[0].Rows[myCounter]["Employee_Id"].ToString());
                        emp_code = ds.Tables[0].Rows[myCounter]["Employee_Code_Id"].ToString();
                        emp_Name = ds.Tables[0].Rows[myCounter]["Employee Name"].ToString();
                        obj.InsertEmpDetails(emp_id, emp_code, emp_Name.Replace("'", "''"), loginEmployeeId);
                    }
                }
            }
        }
        #endregion
    }

    // show the grid view 
    protected void butGo_Click(object sender, EventArgs e)
    {
        // A new search resets selection state, clearing both the header status and the list of
        // codes ticked on other pages.
        Session["SelectAllStatus"] = "False";
        Session["EmployeeIds"] = "";
        // The level chosen in the filter control takes effect only here and is then cleared. If it
        // was null, currentSession becomes null, LevelID converts to 0 and shiftDataBind shows the
        // select-level alert.
        Session["currentSession"] = Session["parentLevelId"];
        Session["parentLevelId"] = null;

        //to Check If Page is Refreshed and it has session For the Value
        if (txtEmpCodeID.Text.Trim() != string.Empty)
        {
            // The trimmed code becomes the query's code filter; a blank box removes the filter.
            Session["PopShiftEmpId"] = txtEmpCodeID.Text.Trim();
        }
        else
        {
            Session["PopShiftEmpId"] = null;
        }
        shiftDataBind();

        // An alert was already registered by shiftDataBind, so nothing more is added.
        if (this.checkLevel)
        {
            return;
        }
        else if (this.checkRecordExists)
        {
            btn_done1.Visible = true;
            string strScrip2 = "<script language='javascript'>";
            // Scrolls the page down toward the bound grid.
            strScrip2 += "$('html, body').animate({scrollTop: 800}, 'slow');";
            strScrip2 += "</script>";
            Page.RegisterStartupScript("Display Message ShiftAllocationAdd", strScrip2);
        }
        else
        {
            btn_done1.Visible = false;
            string Message = "<script language='javascript'>";
            // Rows were searched but none matched, so the grid is hidden and the user is told.
            Message = Message + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
            Message += "</script>";
            Page.RegisterStartupScript("Display Message ShiftAllocationAdd", Message);
            Div1.Visible = false;
        }
    }
    #endregion

    #region Function to get the resource language
    /// <summary>
    /// Function to get the resource language
    /// </summary>
    /// <param name="ci">variable to dtore the current thread</param>
    private void LoadStrings(CultureInfo ci)
    {
        // Labels are applied on every request; the &nbsp; prefix spaces the button text. Columns 1
        // and 2 are the id and name columns, and column 0 holds the checkboxes.
        butGo.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Go", ci);
        btn_done1.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Ok", ci);
        grv_Shift.Columns[1].HeaderText =rm.GetString("email_EmployeeId", ci);
        grv_Shift.Columns[2].HeaderText = rm.GetString("email_EmployeeName", ci);

        lblEmployeeId.Text =rm.GetString("email_EmployeeId", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        lblReligion.Text = rm.GetString("EmployeeMaster_Religion", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
    }
    #endregion

    /// <summary>
    /// Fills the category and type lists, binding each only when its first table has rows. Each
    /// item's title is set to its text so it appears as a tooltip.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {

        DataSet  dsCate = new System.Data.DataSet();
        dsCate = objEmployee.SelectCategoryDetailsEmployee("");
        if (dsCate != null)
        {
            if (dsCate.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = dsCate;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            // Disposing after DataBind is safe to the list because the items have already been
            // copied into the dropdown.
            dsCate.Dispose();
            foreach (ListItem li in ddlEmpCatagory.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }
        DataSet dsType = new System.Data.DataSet();
        dsType = objEmployee.SelectTypeDetailsEmployee("");
        if (dsType != null)
        {
            if (dsType.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dsType;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            dsType.Dispose();
            foreach (ListItem li in ddlEmpType.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }


    }

    protected void grv_CheckAll_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox chkCol = new CheckBox();

        // Ticking the header makes the Session list the codes of every row not on the current
        // page. For example, with 25 rows, a page size of 10 and page 1 shown, it holds the other
        // 15. Unticking clears the list.
        chkCol = (CheckBox)grv_Shift.HeaderRow.Cells[0].FindControl("checkall");

        string strEmpids = string.Empty;

        //if header checkbox is checked
        if (chkCol.Checked)
        {
            strEmpids = GetEmployeeIdsInOtherPagesOfGrid();
            // This assumes EmployeeIds is already in Session, which butGo_Click ensures.
            if (Session["EmployeeIds"].ToString() == "")
            {
                Session["EmployeeIds"] = strEmpids;
            }
            else if (strEmpids != "")
            {
                Session["EmployeeIds"] = strEmpids;
            }
        }
        //if header checkbox is not checked
        else
        {
            Session["EmployeeIds"] = string.Empty;
        }
        foreach (GridViewRow organization in grv_Shift.Rows)
        {
            chkCol = (CheckBox)organization.Cells[0].FindControl("deletethis");
            // Every visible row box then follows the header's new state.
            chkCol.Checked = ((CheckBox)sender).Checked;
        }
    }

    protected void grv_Check_CheckedChanged(object sender, EventArgs e)
    {
        string strEmpids = string.Empty;
        // totalRecords is the page size, not a row total, and totalPages is the grid's page count.
        int myCount = 0, totalRecords = grv_Shift.PageSize, totalPages = grv_Shift.PageCount;
        bool pageSelection = false;

        CheckBox chkProd = new CheckBox();
        CheckBox chkCol = new CheckBox();

        chkCol = (CheckBox)grv_Shift.HeaderRow.Cells[0].FindControl("checkall");

        //if checkbox is unchecked
        if (!((CheckBox)sender).Checked)
        {
            chkCol.Checked = false;
            return;
        }
        foreach (GridViewRow organization in grv_Shift.Rows)
        {
            chkProd = (CheckBox)organization.Cells[0].FindControl("deletethis");
            if (chkProd.Checked)
                myCount++;
        }

        //to set select all to true, if all records in that page are checked
        if (Convert.ToInt32(Session["TotalEmployees"].ToString()) == myCount)
        {
            chkCol.Checked = true;
            return;
        }
        //to set select all checkbox	
        else if (myCount > 0 && (Convert.ToInt32(Session["TotalEmployees"].ToString()) > myCount)
            && (Convert.ToInt32(Session["TotalEmployees"].ToString()) > totalRecords))
        {

            // On a full page where all rows are ticked, the sorted Session list is compared with
            // the sorted codes of all off-page rows. If they are equal, every employee is ticked,
            // so the header is ticked. For example, 25 rows with page size 10 gives 15 codes to
            // compare.
            if (myCount == totalRecords)
            {
                if (Session["EmployeeIds"] != null || Session["EmployeeIds"].ToString() != string.Empty)
                {
                    strEmpids = GetEmployeeIdsInOtherPagesOfGrid();
                    char[] a = { ',' };
                    string[] firstArray = Session["EmployeeIds"].ToString().Split(a);
                    string[] secondArray = strEmpids.Split(a);

                    // Sorting makes the element-by-element comparison independent of the order in
                    // which codes were ticked.
                    Array.Sort(firstArray);
                    Array.Sort(secondArray);

                    if (firstArray.Length == secondArray.Length)
                    {
                        pageSelection = true;
                        for (int i = 0; i < secondArray.Length; i++)
                        {
                            if (firstArray[i] != secondArray[i])
                            {
                                pageSelection = false;
                                break;
                            }
                        }
                    }

                    if (pageSelection)
                    {
                        chkCol.Checked = true;
                        return;
                    }
                }
            }
            else if (grv_Shift.PageIndex == (totalPages - 1))
            {
                // The last page holds the remainder: 25 rows, page size 10 and 3 pages gives 25 -
                // 10*2 = 5 rows, which all need ticking before the same comparison runs.
                int noOfRecToDisplayInLastPage = Convert.ToInt32(Session["TotalEmployees"].ToString()) - (totalRecords * (totalPages - 1));

                if (myCount == noOfRecToDisplayInLastPage)
                {
                    if (Session["EmployeeIds"] != null || Session["EmployeeIds"].ToString() != string.Empty)
                    {
                        strEmpids = GetEmployeeIdsInOtherPagesOfGrid();
                        char[] a = { ',' };
                        string[] firstArray = Session["EmployeeIds"].ToString().Split(a);
                        string[] secondArray = strEmpids.Split(a);

                        Array.Sort(firstArray);
                        Array.Sort(secondArray);

                        if (firstArray.Length == secondArray.Length)
                        {
                            pageSelection = true;
                            for (int i = 0; i < secondArray.Length; i++)
                            {
                                if (firstArray[i] != secondArray[i])
                                {
                                    pageSelection = false;
                                    break;
                                }
                            }
                        }

                        if (pageSelection)
                        {
                            chkCol.Checked = true;
                        }

                    }
                }
            }
        }
    }

    //code to get the employee ids in other pages
    protected string GetEmployeeIdsInOtherPagesOfGrid()
    {
        // Builds a comma-separated list of Employee_Code_Id values for every result row that is
        // not shown on the current page. Each data row is checked against each visible row.
        LevelID = Convert.ToInt32(Session["currentSession"]);
        Rpt_Common rptCommon = new Rpt_Common();
        string myNodes = "";
        if (LevelID != 0)
        {
            myNodes = rptCommon.getNodes(LevelID, Convert.ToString(Session["LevelRights"]));
        }
        string empcode = Convert.ToString(txtEmpCodeID.Text).Replace("'", "''");
        string showEmployeeLevelData = null;
        if (Session["PopShiftEmpId"] != null)
        {
            showEmployeeLevelData = Session["PopShiftEmpId"].ToString();
        }

        // Uses the cached rows when available so the list matches the rows that were bound.
        if (this.ViewState["Employees"] != null)
        {
            ds = (DataSet)this.ViewState["Employees"];
        }
        else
        {
            ds = obj.SelectEmployeeForShiftAlloc(Convert.ToInt32(Session["EmpAutoId"]), myNodes,
            Convert.ToString(Session["UserGroupName"]), //applying shift to all employees when logged in employee is system administrator 
            Convert.ToString(Session["GradeLevel"]),  //applying shift to all employees when logged in employee has null grade
            showEmployeeLevelData, //to get the employees based on the criteria,will be null if no criteria is fed
            LevelID, txtEmployeeName.Text, Convert.ToInt32(Session["EmpCategoryShift"]), Convert.ToInt32(Session["EmpTypeShift"]),
            Convert.ToInt32(ddlReligion.SelectedValue));
        }

        string strEmpIds = string.Empty;
        string empCodeIds = string.Empty;
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            bool inCurrentPage = false;
            foreach (GridViewRow gr in grv_Shift.Rows)
            {
                strEmpIds = ((Label)gr.FindControl("lbl_EmpId")).Text.ToString();
                // The visible row's label text is compared here with the Employee_Code_Id column,
                // as in the other methods.
                if (strEmpIds == dr["Employee_Code_Id"].ToString())
                {
                    inCurrentPage = true;
                    break;
                }
            }
            if (inCurrentPage)
                continue;
            if (empCodeIds == "")
            {
                empCodeIds = dr["Employee_Code_Id"].ToString();
            }
            else
            {
                empCodeIds = empCodeIds + "," + dr["Employee_Code_Id"].ToString();
            }
        }
        return empCodeIds;
    }
    protected void grv_Shift_RowDataBound(object sender, GridViewRowEventArgs e)
    {   
    }

    protected void ddlEmpCatagory_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Stored as the selected value string; the query converts it to int on the next Go or
        // rebind.
        Session["EmpCategoryShift"] = ddlEmpCatagory.SelectedValue;
    }
    protected void ddlEmpType_SelectedIndexChanged(object sender, EventArgs e)
    {
        Session["EmpTypeShift"] = ddlEmpType.SelectedValue;
    }
    /// <summary>
    /// Fills the religion list from the Id and Name columns. The query converts the selected Id to
    /// int, and each item gets its text as a title.
    /// </summary>
    private void BindingReligion()
    {

        DataSet dsReligion = new System.Data.DataSet();
        dsReligion = objEmployee.SelectReligion();
        if (dsReligion != null)
        {
            if (dsReligion.Tables[0].Rows.Count > 0)
            {
                ddlReligion.DataSource = dsReligion;
                ddlReligion.DataTextField = "Name";
                ddlReligion.DataValueField = "Id";
                ddlReligion.DataBind();
            }
            dsReligion.Dispose();
        }

        foreach (ListItem li in ddlReligion.Items)
        {
            li.Attributes.Add("title", li.Text);
        }


    }
    #region to load the css depending on the selected language
    /// <summary>
    /// Sets the page's dir attribute from the Direction resource. It loads right-to-left
    /// stylesheets for Resources.Resource_AR and the left-to-right set for any other language; the
    /// local ci shadows the field.
    /// </summary>
    private void loadcss()
    {
        CultureInfo ci;

        String path_R = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(path_R, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        htmlShiftAllocation.Attributes.Add("dir", rm.GetString("Direction", ci));

        if (path_R == "Resources.Resource_AR")
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styleselect2.Href = "../plugins/select2/select2.min-rtl.css";
            styleAutocomp.Href = "../bootstrap/css/autoCompleteNew-rtl.css";
        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            styleselect2.Href = "../plugins/select2/select2.min.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styleAutocomp.Href = "../bootstrap/css/autoCompleteNew.css";
        }


    }
    #endregion
}
