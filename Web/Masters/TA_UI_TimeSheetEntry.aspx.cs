/*
 * Lets an employee record timesheet tasks for one date and then submit the day. On first load the
 * page checks add rights, then binds the day's saved tasks into a grid: its footer row adds tasks,
 * and its data rows can be edited or deleted. Project and task lists are filled while the rows
 * bind. Adding a task or submitting the day needs a non-admin employee, a date no later than today
 * and not too far back, and a work-from-home or half-day leave record for that date. Submitting
 * finalises the day and can email an HTML summary to the reporting manager. ViewState carries the
 * rights set, the bound task table and the summed minutes between postbacks.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Configuration;
using System.Text;
using System.Net.Mail;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.Threading;


public partial class Masters_TA_UI_TimeSheetEntry : Base.BasePage
{
    /// <summary>
    /// A new page instance is built for every request, so these fields start fresh each time.
    /// Anything that must outlive a postback is copied into ViewState or Session.
    /// </summary>
    cls_Common objcommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Holds the rights row for the user's group. UserRights or the row binding handler fills it
    /// and caches it in ViewState under vs_ds_Checkuser.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    TimeSheetEntry objTimeSheet = new TimeSheetEntry();
    EmployeeEventData objEmployee = new EmployeeEventData();
    ProjectEventData objproject = new ProjectEventData();
    /// <summary>
    /// Project list used for both the footer and the edit-row project dropdowns. GetProjectDetails
    /// takes it from Session once Session holds a copy.
    /// </summary>
    DataSet dsprojects = new DataSet();
    string strScript = string.Empty;
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    LeaveEventData leaveTypeData = new LeaveEventData();
    /// <summary>
    /// Set on every load. rm looks up resources named by the session's active language in the
    /// App_GlobalResources assembly.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    string source_Language;
    /// <summary>
    /// Running sum of SpentMinuts over the data rows bound in this request. It is mirrored into
    /// ViewState totalMinutes so the submit button can check it.
    /// </summary>
    int total;
    /// <summary>
    /// Id of the leave type whose LeaveType is WFH. It stays 0 when getLeaveTypeDetails finds no
    /// such row, and both add paths treat 0 as not eligible.
    /// </summary>
    int workFromHomeLeaveTypeID;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        // The breadcrumb uses the site map provider name kept in the session, so the same page can
        // show a different map per login.
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        if (!IsPostBack)
        {
            // Today's date as text in the session's display format. The ToShortDateString round
            // trip drops the time, so 14:30 on a day becomes midnight of that day before
            // formatting.
            txtShiftDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
            // Passes ManualTransaction and 285 to the shared menu helper; 285 is the same id
            // UserRights checks.
            objcommon.menu("ManualTransaction", "285");
            LoadStrings(ci);
            // Rights are checked before any binding, so gvTaskEntry_RowDataBound later finds the
            // rights set already cached. A user without add rights is redirected here and the grid
            // is never bound.
            UserRights();
            // Sets workFromHomeLeaveTypeID for this request only. The postback handlers call it
            // again because the field does not survive between requests.
            getLeaveTypeDetails();
            BindCurrentDateTimeSheetEntries();
        }

        string timeFormat = string.Empty;
        timeFormat = Convert.ToString(Session["ITimeFormat"]);
        // Hands the session time format to client script through hiddenTime. Exactly HH:mm passes
        // through; any other value, including a missing session entry, becomes LT.
        if (timeFormat == "HH:mm")
        {
            hiddenTime.Value = "HH:mm";
        }
        else
        {
            hiddenTime.Value = "LT";
        }
        hdnShiftDateFormat.Value = Convert.ToString(Session["IDateFormat"]);
        // Keeps the browser's scroll position across the grid's many postbacks.
        Page.MaintainScrollPositionOnPostBack = true;
    }

    private void LoadStrings(CultureInfo ci)
    {

    }

    /// <summary>
    /// Loads the add, modify and delete flags for right 285 and the user's group. Only an addPrv of
    /// exactly 1 lets the page load. No row, a null flag or any other value redirects to
    /// MasterLandingPage.aspx, which ends the response.
    /// </summary>
    private void UserRights()
    {
        // The first request fetches the flags and caches them. Later postbacks reuse the ViewState
        // copy, so a rights change during the visit only takes effect when the page is opened
        // again.
        if (this.ViewState["vs_ds_Checkuser"] == null)
        {
            ds_Checkuser = objCheckUser.checkRights(285, Convert.ToInt32(Session["userGroup_Id"]), "");
            this.ViewState["vs_ds_Checkuser"] = ds_Checkuser;
        }
        else
        {
            ds_Checkuser = (DataSet)(this.ViewState["vs_ds_Checkuser"]);
        }

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                return;
            }
            Response.Redirect("MasterLandingPage.aspx");
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    /// <summary>
    /// Loads the tasks saved for the date in txtShiftDate and the logged-in employee, then binds
    /// them. Every grid handler calls this after making its change, so the grid always shows what
    /// is stored.
    /// </summary>
    protected void BindCurrentDateTimeSheetEntries()
    {
        DataTable dtTasks = new DataTable();
        dtTasks = objTimeSheet.GetCurrentDateProgressDetails(Convert.ToString(txtShiftDate.Text), Convert.ToInt64(Session["EmpAutoID"]));
        if (dtTasks.Rows.Count > 0)
        {
            gvTaskEntry.DataSource = dtTasks;
            gvTaskEntry.DataBind();
        }
        else
        {
            // With no rows, a GridView renders neither rows nor footer. One blank row is added so
            // the footer's add controls are drawn, and that row is then hidden. Its fields are
            // DBNull, and the binding handler reads them as empty.
            dtTasks.Rows.Add(dtTasks.NewRow());
            gvTaskEntry.DataSource = dtTasks;
            gvTaskEntry.DataBind();
            gvTaskEntry.Rows[0].Visible = false;
        }
        // Stored as bound, including the blank placeholder row when the day has no tasks.
        // btn_add_Click builds its email from this copy.
        this.ViewState["dtCurrentdayTask"] = dtTasks;
    }

    protected void gvTaskEntry_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName.Equals("ADD"))
        {
            string dateFormat = string.Empty;
            string entryDate = string.Empty;
            string status = "Pending";

            // Must run here because workFromHomeLeaveTypeID is not kept from the page load.
            getLeaveTypeDetails();
            if (workFromHomeLeaveTypeID == 0)
            {
                strScript = "alert('You are not eligible to enter Timesheet entry');";
                ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", strScript, true);
                return;
            }

            // A null EmployeeId or the literal admin falls through to the last alert, so only
            // employee logins can add tasks.
            if (Session["EmployeeId"] != null && Convert.ToString(Session["EmployeeId"]) != "admin")
            {
                if (txtShiftDate.Text == string.Empty)
                {
                    strScript = "alert('Select Timesheet Entry Date before adding');";
                    ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", strScript, true);
                    return;
                }

                DateTime fromDate;
                DateTime toDate;
                TimeSpan t;
                int days;
                if (txtShiftDate.Text != string.Empty)
                {
                    dateFormat = Convert.ToString(Session["MDateFormat"]);
                    // The shared helper converts the date from the session format. DateTime.Parse
                    // then reads the result with the current thread culture, so the converted text
                    // must be in a form that culture accepts. The same string goes to the leave
                    // and duplicate checks.
                    entryDate = objcommon.DateTimeConvertion(dateFormat, txtShiftDate.Text, "D");
                    // Both sides are midnight values, so days is a whole-day difference. Yesterday
                    // gives -1. Tomorrow gives 1 and is rejected. Anything more than 560 days back
                    // is rejected.
                    fromDate = System.DateTime.Today;
                    toDate = DateTime.Parse(entryDate);
                    t = toDate.Subtract(fromDate);
                    days = t.Days;

                    if (days > 0)
                    {
                        strScript = "alert('Timesheet entry should not be allowed to enter for future date');";
                        ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", strScript, true);
                        return;
                    }
                    if (days < -560)
                    {
                        strScript = "alert('Timesheet entry should not be allowed to enter for very past date');";
                        ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", strScript, true);
                        return;
                    }
                }

                int leaveFlag = 0;
                int halfDayFlag = 0;
                // Both checks cover the single day from entryDate to entryDate. A non-zero result
                // from either one, a WFH leave or a first-half or second-half leave, is what
                // allows the entry.
                leaveFlag = objLeaveApplicationEventData.CheckLeaveApplication(Convert.ToInt32(Session["EmpAutoID"]), entryDate, entryDate, Convert.ToInt32(workFromHomeLeaveTypeID));
                halfDayFlag = objLeaveApplicationEventData.CheckHalfDayLeave(Convert.ToInt32(Session["EmpAutoID"]), entryDate, entryDate, "First Half", "Second Half");

                if (leaveFlag != 0 || halfDayFlag != 0)
                {
                    DataSet dsExisting = new DataSet();
                    // Any row returned for this date and employee blocks the add with the
                    // already-entered alert.
                    dsExisting = objTimeSheet.validateTimeSheetAlreadyAvailable(entryDate, Convert.ToInt64(Session["EmpAutoID"]));
                    if (dsExisting.Tables.Count > 0 && dsExisting.Tables[0].Rows.Count > 0)
                    {
                        strScript = "alert('Timesheet entry is already entered for this date');";
                        ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", strScript, true);
                        return;
                    }

                    // The add controls live in the footer row and are found by their template ids.
                    // If any is missing, the insert is skipped without an alert but the grid is
                    // still rebound.
                    DropDownList ddlProjectNameAdd = (DropDownList)gvTaskEntry.FooterRow.FindControl("ddlProjectNameAdd");
                    DropDownList ddlTaskListAdd = (DropDownList)gvTaskEntry.FooterRow.FindControl("ddlTaskListAdd");
                    Label lbldefinedHoursAdd = (Label)gvTaskEntry.FooterRow.FindControl("lbldefinedHoursAdd");
                    TextBox txtadd_TaskDesc = (TextBox)gvTaskEntry.FooterRow.FindControl("txtadd_TaskDesc");
                    TextBox txtaddSpentHours = (TextBox)gvTaskEntry.FooterRow.FindControl("txtaddSpentHours");
                    string myScript = "";

                    if (ddlProjectNameAdd != null && ddlTaskListAdd != null && lbldefinedHoursAdd != null && txtadd_TaskDesc != null && txtaddSpentHours != null)
                    {
                        // The footer project placeholder was inserted as a plain string, so its
                        // value is the text -Select-. The value 0 is refused as well.
                        if (ddlProjectNameAdd.SelectedItem.Value == "0" || ddlProjectNameAdd.SelectedItem.Value == "-Select-")
                        {
                            myScript = "alert('Please select project name before saving');";
                            ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", myScript, true);
                            return;
                        }
                        // SelectedItem is null when the task list has no items, so that case is
                        // refused along with the placeholder values.
                        if (ddlTaskListAdd.SelectedItem == null || ddlTaskListAdd.SelectedItem.Value == "0" || ddlTaskListAdd.SelectedItem.Value == "-Select-")
                        {
                            myScript = "alert('Please select task name in task list before saving');";
                            ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", myScript, true);
                            return;
                        }
                        if (Convert.ToString(txtadd_TaskDesc.Text) == "")
                        {
                            myScript = "alert('Enter task description before saving');";
                            ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", myScript, true);
                            return;
                        }
                        if (Convert.ToString(txtaddSpentHours.Text) == "")
                        {
                            myScript = "alert('Enter task spent hours,before Saving');";
                            ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", myScript, true);
                            return;
                        }

                        // The status depends on the employee's reporting and sanction authorities;
                        // see GetStatusBasedOnAllocation.
                        status = GetStatusBasedOnAllocation(Convert.ToString(Session["EmployeeCodeId"]));
                        objTimeSheet.InsertTimesheetEntry(Convert.ToInt64(ddlTaskListAdd.SelectedItem.Value), Convert.ToInt64(ddlProjectNameAdd.SelectedItem.Value), Convert.ToString(lbldefinedHoursAdd.Text), Convert.ToString(txtadd_TaskDesc.Text), Convert.ToString(txtaddSpentHours.Text), Convert.ToInt64(Session["EmpAutoID"]), status, Convert.ToString(txtShiftDate.Text), "I");
                    }
                    BindCurrentDateTimeSheetEntries();
                    return;
                }

                // Reached when neither leave check found a record for the date.
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Unable to find Work from home requisition in leave application for selected date or your requisition is not approved by your supervisor,please get the approval first');", true);
                return;
            }

            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Timesheet entry should be allowed in employees login alone');", true);
        }
    }

    /// <summary>
    /// Deletes the stored task behind the row, using the id in the row's lblProjectTaskID label,
    /// then rebinds. If the label is absent, nothing is deleted.
    /// </summary>
    protected void gvTaskEntry_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        Label lblProjectTaskID = (Label)gvTaskEntry.Rows[e.RowIndex].FindControl("lblProjectTaskID");
        if (lblProjectTaskID != null)
        {
            objTimeSheet.DeleteProgressTaskDetails(Convert.ToInt32(lblProjectTaskID.Text));
        }
        BindCurrentDateTimeSheetEntries();
    }

    /// <summary>
    /// Saves an edited row by calling InsertTimesheetEntry in mode U with the edit controls'
    /// values. Only the placeholder value 0 is refused for project and task; description and spent
    /// hours are passed as typed. EditIndex is reset whether or not the save ran, so the row always
    /// leaves edit mode.
    /// </summary>
    protected void gvTaskEntry_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        DropDownList ddlProjectNameEdit = (DropDownList)gvTaskEntry.Rows[e.RowIndex].FindControl("ddlProjectNameEdit");
        DropDownList ddlTaskListEdit = (DropDownList)gvTaskEntry.Rows[e.RowIndex].FindControl("ddlTaskListEdit");
        Label lbldefinedHoursEdit = (Label)gvTaskEntry.Rows[e.RowIndex].FindControl("lbldefinedHoursEdit");
        TextBox txtedit_TaskDesc = (TextBox)gvTaskEntry.Rows[e.RowIndex].FindControl("txtedit_TaskDesc");
        TextBox txtEditSpentHours = (TextBox)gvTaskEntry.Rows[e.RowIndex].FindControl("txtEditSpentHours");
        Label lblTaskID = (Label)gvTaskEntry.Rows[e.RowIndex].FindControl("lblTaskID");
        string myScript = "<script language='javascript' type='text/javascript'>";
        string status = "Pending";

        if (lblTaskID != null && ddlProjectNameEdit != null && ddlTaskListEdit != null && lbldefinedHoursEdit != null && txtedit_TaskDesc != null && txtEditSpentHours != null)
        {
            if (ddlProjectNameEdit.SelectedItem.Value == "0")
            {
                myScript = "alert('Please Project Name before saving');";
                ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", myScript, true);
                return;
            }
            if (ddlTaskListEdit.SelectedItem.Value == "0")
            {
                myScript = "alert('Please select Task name before saving');";
                ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", myScript, true);
                return;
            }

            status = GetStatusBasedOnAllocation(Convert.ToString(Session["EmployeeCodeId"]));
            objTimeSheet.InsertTimesheetEntry(Convert.ToInt64(ddlTaskListEdit.SelectedItem.Value), Convert.ToInt64(ddlProjectNameEdit.SelectedItem.Value), Convert.ToString(lbldefinedHoursEdit.Text), Convert.ToString(txtedit_TaskDesc.Text), Convert.ToString(txtEditSpentHours.Text), Convert.ToInt64(Session["EmpAutoID"]), status, Convert.ToString(txtShiftDate.Text), "U");
        }
        gvTaskEntry.EditIndex = -1;
        BindCurrentDateTimeSheetEntries();
    }

    /// <summary>
    /// Runs for every header, data and footer row on each bind. It shows or hides the add, edit and
    /// delete buttons from the cached rights flags, and fills the dropdowns of the edit row and the
    /// footer. It also attaches the time picker to the spent-hours boxes and adds each data row's
    /// minutes to total.
    /// </summary>
    protected void gvTaskEntry_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // The set cached by UserRights under the same key is normally reused. The lookup with 280
        // runs only when that cache is empty.
        if (this.ViewState["vs_ds_Checkuser"] == null)
        {
            ds_Checkuser = objCheckUser.checkRights(280, Convert.ToInt32(Session["userGroup_Id"]), "");
            this.ViewState["vs_ds_Checkuser"] = ds_Checkuser;
        }
        else
        {
            ds_Checkuser = (DataSet)(this.ViewState["vs_ds_Checkuser"]);
        }

        // Each button is shown only when its flag is exactly 1; a null or any other value hides
        // it. Rows that lack a given button are left alone.
        if (ds_Checkuser.Tables.Count > 0 && ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            LinkButton lbtnAdd = (LinkButton)e.Row.FindControl("lbtnAdd");
            LinkButton imgbtnEdit = (LinkButton)e.Row.FindControl("imgbtnEdit");
            LinkButton imgbtnDelete = (LinkButton)e.Row.FindControl("imgbtnDelete");

            if (lbtnAdd != null)
            {
                if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
                {
                    lbtnAdd.Visible = true;
                }
                else
                {
                    lbtnAdd.Visible = false;
                }
            }
            if (imgbtnDelete != null)
            {
                if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
                {
                    imgbtnDelete.Visible = true;
                }
                else
                {
                    imgbtnDelete.Visible = false;
                }
            }
            if (imgbtnEdit != null)
            {
                if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
                {
                    imgbtnEdit.Visible = true;
                }
                else
                {
                    imgbtnEdit.Visible = false;
                }
            }
        }

        // Only the row whose index equals EditIndex gets its dropdowns filled; RowEditing sets
        // EditIndex before rebinding.
        if (e.Row.RowType == DataControlRowType.DataRow && gvTaskEntry.EditIndex == e.Row.RowIndex)
        {
            DropDownList ddlProjectNameEdit = (DropDownList)e.Row.FindControl("ddlProjectNameEdit");
            DropDownList ddlTaskListEdit = (DropDownList)e.Row.FindControl("ddlTaskListEdit");
            Label lbldefinedHoursEdit = (Label)e.Row.FindControl("lbldefinedHoursEdit");
            TextBox txtedit_TaskDesc = (TextBox)e.Row.FindControl("txtedit_TaskDesc");
            TextBox txtEditSpentHours = (TextBox)e.Row.FindControl("txtEditSpentHours");

            if (ddlProjectNameEdit != null && ddlTaskListEdit != null && lbldefinedHoursEdit != null && txtedit_TaskDesc != null && txtEditSpentHours != null)
            {
                string projectID = DataBinder.Eval(e.Row.DataItem, "ProjectID").ToString();
                string taskID = DataBinder.Eval(e.Row.DataItem, "TaskID").ToString();
                string taskHours = DataBinder.Eval(e.Row.DataItem, "TaskHours").ToString();
                string taskDescription = DataBinder.Eval(e.Row.DataItem, "TaskDescription").ToString();
                string spentHours = DataBinder.Eval(e.Row.DataItem, "SpentHours").ToString();

                // Empty values become 0. For projectID, this makes FindByValue land on the
                // --Select-- placeholder, which is inserted with value 0.
                if (projectID == "")
                {
                    projectID = "0";
                }
                if (taskHours == "")
                {
                    taskHours = "0";
                }
                if (taskDescription == "")
                {
                    taskDescription = "0";
                }
                if (spentHours == "")
                {
                    spentHours = "0";
                }

                // GetProjectDetails returns the session copy once one exists, so every edit bind
                // reuses the same project list.
                GetProjectDetails();
                if (dsprojects.Tables.Count > 0 && dsprojects.Tables[0].Rows.Count > 0 && ddlProjectNameEdit != null)
                {
                    ddlProjectNameEdit.Items.Clear();
                    ddlProjectNameEdit.DataSource = dsprojects;
                    ddlProjectNameEdit.DataTextField = "Project_Name";
                    ddlProjectNameEdit.DataValueField = "Project_Id";
                    ddlProjectNameEdit.DataBind();
                    // The placeholder is inserted after DataBind so that binding does not wipe it.
                    // Its value 0 is what RowUpdating refuses.
                    ddlProjectNameEdit.Items.Insert(0, new ListItem("--Select--", "0"));
                    // FindByValue returns null when the value is not listed, so the row's saved
                    // project must be one of the listed projects.
                    ddlProjectNameEdit.Items.FindByValue(projectID).Selected = true;

                    if (projectID != "0" && ddlTaskListEdit != null)
                    {
                        DataSet dsTasks = new DataSet();
                        // Called with task id 0 here, and the result is used as the whole task
                        // list. ddlTaskListAdd_SelectedIndexChanged instead passes a real task id
                        // to read one task's hours.
                        dsTasks = objTimeSheet.GetTaskDetailsUsingProject_Task(Convert.ToInt64(ddlProjectNameEdit.SelectedItem.Value), 0);
                        if (dsTasks.Tables.Count > 0)
                        {
                            if (dsTasks.Tables[0].Rows.Count > 0)
                            {
                                ddlTaskListEdit.Items.Clear();
                                ddlTaskListEdit.DataSource = dsTasks;
                                ddlTaskListEdit.DataTextField = "TaskName";
                                ddlTaskListEdit.DataValueField = "TaskID";
                                ddlTaskListEdit.DataBind();
                            }
                            ddlTaskListEdit.Items.Insert(0, new ListItem("--Select--", "0"));
                            // As with the project list, the row's saved TaskID must be among the
                            // listed tasks or 0.
                            ddlTaskListEdit.Items.FindByValue(taskID).Selected = true;
                        }
                    }
                }

                if (txtEditSpentHours != null)
                {
                    // Hovering the spent-hours box calls the client function
                    // DynamicDatePickerForTime with the box's ClientID, so the script can address
                    // this row's own textbox.
                    txtEditSpentHours.Attributes.Add("onmouseover", "javascript:return DynamicDatePickerForTime('','" + txtEditSpentHours.ClientID + "')");
                }
            }
        }

        // The footer gets a fresh project list on every bind. Items.Insert with a string makes
        // -Select- both the text and the value, which is what RowCommand and
        // ddlTaskListAdd_SelectedIndexChanged compare against.
        if (e.Row.RowType == DataControlRowType.Footer)
        {
            DropDownList ddlProjectNameAdd = (DropDownList)e.Row.FindControl("ddlProjectNameAdd");
            if (ddlProjectNameAdd != null)
            {
                GetProjectDetails();
                ddlProjectNameAdd.DataSource = dsprojects;
                ddlProjectNameAdd.DataTextField = "Project_Name";
                ddlProjectNameAdd.DataValueField = "Project_Id";
                ddlProjectNameAdd.DataBind();
                ddlProjectNameAdd.Items.Insert(0, "-Select-");
            }

            TextBox txtaddSpentHours = (TextBox)e.Row.FindControl("txtaddSpentHours");
            if (txtaddSpentHours != null)
            {
                txtaddSpentHours.Attributes.Add("onmouseover", "javascript:return DynamicDatePickerForTime('','" + txtaddSpentHours.ClientID + "')");
            }
        }

        // The blank placeholder row yields DBNull, which Convert.ToString turns into an empty
        // string, so it adds nothing. Example: rows of 90 and 45 minutes leave total at 135, and
        // ViewState totalMinutes at 135.
        if (e.Row.RowType == DataControlRowType.DataRow && e.Row.RowType != DataControlRowType.Footer && DataBinder.Eval(e.Row.DataItem, "SpentMinuts") != null && Convert.ToString(DataBinder.Eval(e.Row.DataItem, "SpentMinuts")) != "")
        {
            total += Convert.ToInt32(DataBinder.Eval(e.Row.DataItem, "SpentMinuts"));
            this.ViewState["totalMinutes"] = total;
        }
    }

    /// <summary>
    /// Uses the project list kept in Session when present. Otherwise it fetches the list and stores
    /// it there for later binds in the same session.
    /// </summary>
    private void GetProjectDetails()
    {
        dsprojects = objproject.FillProjectFilter();
        if (Session["dsprojects"] != null)
        {
            dsprojects = (DataSet)Session["dsprojects"];
            return;
        }
        dsprojects = objproject.FillProjectFilter();
        Session["dsprojects"] = dsprojects;
    }

    /// <summary>
    /// Leaves edit mode without saving and rebinds the stored rows.
    /// </summary>
    protected void gvTaskEntry_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        gvTaskEntry.EditIndex = -1;
        BindCurrentDateTimeSheetEntries();
    }

    protected void gvTaskEntry_RowEditing(object sender, GridViewEditEventArgs e)
    {
        // EditIndex is set before rebinding so that gvTaskEntry_RowDataBound can recognise the
        // edit row and fill its lists.
        gvTaskEntry.EditIndex = e.NewEditIndex;
        BindCurrentDateTimeSheetEntries();
    }

    /// <summary>
    /// Refills the footer task list when the footer project changes; the dropdown's NamingContainer
    /// is its grid row, which is how the sibling controls are found. Choosing the placeholder at
    /// index 0 empties the task list. Either way, the defined-hours label is cleared because it
    /// described the previous task.
    /// </summary>
    protected void ddlProjectNameAdd_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddlProject = (DropDownList)sender;
        GridViewRow row = (GridViewRow)ddlProject.NamingContainer;
        if (ddlProject != null)
        {
            DropDownList ddlTaskListAdd = (DropDownList)row.FindControl("ddlTaskListAdd");
            Label lbldefinedHoursAdd = (Label)row.FindControl("lbldefinedHoursAdd");

            // SelectedIndex 0 is the -Select- placeholder inserted when the footer was bound.
            if (Convert.ToInt64(ddlProject.SelectedIndex) != 0)
            {
                if (ddlTaskListAdd != null)
                {
                    DataSet dsTasks = new DataSet();
                    dsTasks = objTimeSheet.GetTaskDetailsUsingProject_Task(Convert.ToInt64(ddlProject.SelectedItem.Value), 0);
                    if (dsTasks.Tables.Count > 0 && dsTasks.Tables[0].Rows.Count > 0)
                    {
                        ddlTaskListAdd.Items.Clear();
                        ddlTaskListAdd.DataSource = dsTasks;
                        ddlTaskListAdd.DataTextField = "TaskName";
                        ddlTaskListAdd.DataValueField = "TaskID";
                        ddlTaskListAdd.DataBind();
                    }
                }
                if (lbldefinedHoursAdd != null)
                {
                    lbldefinedHoursAdd.Text = "";
                }
            }
            else
            {
                if (ddlTaskListAdd != null)
                {
                    ddlTaskListAdd.Items.Clear();
                }
                if (lbldefinedHoursAdd != null)
                {
                    lbldefinedHoursAdd.Text = "";
                }
            }
            // Inserting -Select- at index 0 keeps index 0 meaning no task, which
            // ddlTaskListAdd_SelectedIndexChanged relies on.
            ddlTaskListAdd.Items.Insert(0, "-Select-");
        }
    }

    /// <summary>
    /// Shows the chosen task's defined hours in the footer. When both lists are off their
    /// placeholders, it looks the task up by project and task id and shows its TaskHours. It shows
    /// 00:00 when nothing comes back or a placeholder value is still selected. Choosing index 0
    /// clears the label.
    /// </summary>
    protected void ddlTaskListAdd_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddlTask = (DropDownList)sender;
        GridViewRow row = (GridViewRow)ddlTask.NamingContainer;
        if (ddlTask != null)
        {
            Label lbldefinedHoursAdd = (Label)row.FindControl("lbldefinedHoursAdd");
            if (Convert.ToInt64(ddlTask.SelectedIndex) != 0)
            {
                DropDownList ddlProjectNameAdd = (DropDownList)row.FindControl("ddlProjectNameAdd");
                if (lbldefinedHoursAdd != null && ddlProjectNameAdd != null)
                {
                    DataSet dsTask = new DataSet();
                    if (ddlTask.SelectedItem.Value != "-Select-" && ddlProjectNameAdd.SelectedItem.Value != "-Select-")
                    {
                        dsTask = objTimeSheet.GetTaskDetailsUsingProject_Task(Convert.ToInt64(ddlProjectNameAdd.SelectedItem.Value), Convert.ToInt16(ddlTask.SelectedItem.Value));
                        if (dsTask.Tables.Count > 0 && dsTask.Tables[0].Rows.Count > 0)
                        {
                            lbldefinedHoursAdd.Text = dsTask.Tables[0].Rows[0]["TaskHours"].ToString();
                        }
                        else
                        {
                            lbldefinedHoursAdd.Text = "00:00";
                        }
                    }
                    else
                    {
                        lbldefinedHoursAdd.Text = "00:00";
                    }
                    return;
                }

                // Reached only when the hours label or the project list cannot be found in the
                // footer row.
                strScript = "alert('Not able to find the defined hours, please contact task holder!');";
                ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", strScript, true);
                return;
            }
            lbldefinedHoursAdd.Text = "";
        }
    }

    /// <summary>
    /// Submits the whole day. It runs the same eligibility, date and leave checks as adding a task,
    /// but with a 660-day limit. It refuses a date already entered or a day whose bound tasks
    /// exceed 24 hours. Then it calls FinalProgressUpdation, builds the summary mail from the bound
    /// tasks, and sends it when isRequiredEmail is 1.
    /// </summary>
    protected void btn_add_Click(object sender, EventArgs e)
    {
        getLeaveTypeDetails();
        if (workFromHomeLeaveTypeID == 0)
        {
            strScript = "alert('You are not eligible to enter Timesheet entry');";
            ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", strScript, true);
            return;
        }

        if (Session["EmployeeId"] != null && Convert.ToString(Session["EmployeeId"]) != "admin")
        {
            string dateFormat = string.Empty;
            string entryDate = string.Empty;

            if (txtShiftDate.Text == string.Empty)
            {
                strScript = "alert('Select Timesheet Entry Date before adding');";
                ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", strScript, true);
                return;
            }

            DateTime fromDate;
            DateTime toDate;
            TimeSpan t;
            int days;
            if (txtShiftDate.Text != string.Empty)
            {
                dateFormat = Convert.ToString(Session["MDateFormat"]);
                entryDate = objcommon.DateTimeConvertion(dateFormat, txtShiftDate.Text, "D");
                // Here fromDate includes the time of day, and TimeSpan.Days truncates toward zero.
                // Example at 14:30: an entry date two days ahead is 33.5 hours away, giving Days
                // 1, which is rejected. An entry date three days back is -86.5 hours, giving Days
                // -3.
                fromDate = System.DateTime.Now;
                toDate = DateTime.Parse(entryDate);
                t = toDate.Subtract(fromDate);
                days = t.Days;

                if (days > 0)
                {
                    strScript = "alert('Timesheet entry should not be allowed to enter for future date');";
                    ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", strScript, true);
                    return;
                }
                if (days < -660)
                {
                    strScript = "alert('Timesheet entry should not be allowed to enter for very past date');";
                    ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", strScript, true);
                    return;
                }
            }

            int leaveFlag = 0;
            int halfDayFlag = 0;
            leaveFlag = objLeaveApplicationEventData.CheckLeaveApplication(Convert.ToInt32(Session["EmpAutoID"]), entryDate, entryDate, Convert.ToInt32(workFromHomeLeaveTypeID));
            halfDayFlag = objLeaveApplicationEventData.CheckHalfDayLeave(Convert.ToInt32(Session["EmpAutoID"]), entryDate, entryDate, "First Half", "Second Half");

            if (leaveFlag != 0 || halfDayFlag != 0)
            {
                DataSet dsExisting = new DataSet();
                dsExisting = objTimeSheet.validateTimeSheetAlreadyAvailable(entryDate, Convert.ToInt64(Session["EmpAutoID"]));
                if (dsExisting.Tables.Count > 0 && dsExisting.Tables[0].Rows.Count > 0)
                {
                    strScript = "alert('Timesheet entry is already entered for this date');";
                    ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", strScript, true);
                    return;
                }

                int totalMinutes;
                // 1440 is 24 × 60 minutes, checked against the sum gvTaskEntry_RowDataBound stored
                // on the last bind. For example, 1500 minutes (25 hours) is refused and exactly
                // 1440 passes. If no bind has stored a total, the check is skipped.
                if (this.ViewState["totalMinutes"] != null)
                {
                    totalMinutes = (int)this.ViewState["totalMinutes"];
                    if (totalMinutes > 1440)
                    {
                        strScript = "alert('You have entered timesheet more than 24 hours, please correct the timing');";
                        ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", strScript, true);
                        return;
                    }
                }

                // Finalising runs before the mail is built and sent, so a mail failure afterward
                // does not undo it.
                objTimeSheet.FinalProgressUpdation(entryDate, Convert.ToInt64(Session["EmpAutoID"]));

                string mailBody = string.Empty;
                DataTable dtCurrentdayTask = new DataTable();
                // Uses the task table saved by the last bind, which matches what the grid showed.
                // Only if that table is missing is the grid rebound to produce it.
                if (this.ViewState["dtCurrentdayTask"] != null)
                {
                    dtCurrentdayTask = (DataTable)this.ViewState["dtCurrentdayTask"];
                }
                else
                {
                    BindCurrentDateTimeSheetEntries();
                    dtCurrentdayTask = (DataTable)this.ViewState["dtCurrentdayTask"];
                }

                DataSet dsEmployee = new DataSet();
                string firstName;
                string lastName;
                string empName = "";
                // fromMailId stays empty, so SendMail takes the sender from the FromId app setting
                // and skips the third address.
                string fromMailId = "";
                // An employee with no details row is named with an empty string in the subject and
                // body.
                dsEmployee = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(Session["EmpAutoID"]));
                if (dsEmployee.Tables.Count > 0 && dsEmployee.Tables[0].Rows.Count > 0)
                {
                    firstName = Convert.ToString(dsEmployee.Tables[0].Rows[0]["Employee_FirstName"]);
                    lastName = Convert.ToString(dsEmployee.Tables[0].Rows[0]["Employee_LastName"]);
                    empName = firstName + " " + lastName;
                }

                DataSet dsSanctionMail = new DataSet();
                DataSet dsReportingMail = new DataSet();
                PermissionEventData objPermission = new PermissionEventData();
                dsReportingMail = objPermission.SelectMailIdOfReportingTo(Convert.ToInt32(Session["EmpAutoID"]));
                dsSanctionMail = objPermission.SelectMailIdOfSanctionAuthority(Convert.ToInt32(Session["EmpAutoID"]));
                string toMailId = string.Empty;

                // Only the reporting-to address becomes the recipient. If none is found, toMailId
                // stays empty and no To address is added.
                if (dsReportingMail != null && dsReportingMail.Tables.Count > 0 && dsReportingMail.Tables[0].Rows.Count > 0 && dsReportingMail.Tables[0].Rows[0]["EmailId"] != DBNull.Value && Convert.ToString(dsReportingMail.Tables[0].Rows[0]["EmailId"]) != "")
                {
                    toMailId = Convert.ToString(dsReportingMail.Tables[0].Rows[0]["EmailId"]);
                }

                mailBody = buildPage(dtCurrentdayTask, empName, entryDate);
                // Rebinding after the body is built refreshes the grid and the ViewState table
                // following FinalProgressUpdation.
                BindCurrentDateTimeSheetEntries();

                // A missing isRequiredEmail setting converts to 0 and skips sending; only the
                // value 1 sends.
                if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                {
                    SendMail(mailBody, fromMailId, toMailId, fromMailId, entryDate, empName);
                }

                strScript = "alert('Timesheet entry saved successfully');";
                ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", strScript, true);
                return;
            }

            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Unable to find Work from home requisition in leave application for selected date or your requisition is not approved by your supervisor,please get the approval first');", true);
            return;
        }

        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Timesheet entry should be allowed in employees login alone');", true);
    }

    /// <summary>
    /// Deletes every stored task shown in the grid, skipping the hidden placeholder row whose id
    /// label is empty. It then resets the date to today and rebinds.
    /// </summary>
    protected void btnReset_Click(object sender, EventArgs e)
    {
        Label lblProjectTaskID;
        foreach (GridViewRow row in gvTaskEntry.Rows)
        {
            lblProjectTaskID = (Label)row.FindControl("lblProjectTaskID");
            if (lblProjectTaskID != null && lblProjectTaskID.Text != "")
            {
                objTimeSheet.DeleteProgressTaskDetails(Convert.ToInt32(lblProjectTaskID.Text));
            }
        }
        txtShiftDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
        BindCurrentDateTimeSheetEntries();
    }

    /// <summary>
    /// Builds the summary mail and sends it through the shared cls_Common sender. An empty from
    /// address falls back to the FromId app setting, and each non-empty address argument, including
    /// the third, is added to To. Any exception, such as a malformed address, is caught and
    /// dropped, so the caller's success alert still shows.
    /// </summary>
    private void SendMail(string strHtml, string fromEmailID, string ToEmailID, string ccEmailID, string entryDate, string empName)
    {
        MailMessage mail = new MailMessage();
        try
        {
            if (fromEmailID != "")
            {
                mail.From = new MailAddress(fromEmailID);
            }
            else
            {
                mail.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
            }
            if (ToEmailID != "")
            {
                mail.To.Add(new MailAddress(ToEmailID));
            }
            if (ccEmailID != "")
            {
                mail.To.Add(new MailAddress(ccEmailID));
            }
            mail.Subject = "Timesheet Entry for " + entryDate + " | " + empName;
            mail.Body = strHtml;
            // Replaces the <<LinkData>> token that buildPage put in the approval link with the
            // session's HostServerURL plus ?ApprovalType=TimesheetEntry.
            mail.Body = mail.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?ApprovalType=TimesheetEntry");
            objcommon.SendMail(mail);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Renders the HTML mail body: a heading with the encoded name and date, then a table with one
    /// header cell per recognised column and one row per DataRow. Headers and cells both walk
    /// myDT.Columns in order and use the same five column names, so they line up. Any other column
    /// is left out of both, and every value is HTML-encoded.
    /// </summary>
    public string buildPage(DataTable myDT, string empName, string entryDate)
    {
        StringBuilder str = new StringBuilder();
        str.Append("<table width='100%' border='0' cellspacing='0' cellpadding='0' align='center'>");
        str.Append("<tr><td>&nbsp;</td></tr>");
        str.Append("<tr>");
        str.Append("<td colspan='2' align='center' style='font-size: 13; font-family: Arial, Helvetica, sans-serif;color: #003466; font-weight: bold;'> Timesheet Entry for the Day</td>");
        str.Append("</tr><tr>");
        str.Append("<td align='left' width='58%' style='font-size: 13; font-family: Arial, Helvetica, sans-serif;color: #003466; font-weight: bold;'>Name&nbsp;:&nbsp;");
        str.Append(HttpUtility.HtmlEncode(empName));
        str.Append("</td><td align = 'right' width = '42%' style = 'font-size: 13; font-family: Arial, Helvetica, sans-serif;color: #003466; font-weight: bold;'>Date &nbsp;&nbsp;:&nbsp;");
        str.Append(HttpUtility.HtmlEncode(entryDate));
        str.Append("</td>");
        str.Append("</tr><tr><td>&nbsp;</td></tr><tr><td colspan='2'>");
        str.Append("<table width='100%' border='0' cellpadding='4' cellspacing='1' bgcolor='#003466'>");
        str.Append("<tr align='center' valign='middle'>");

        string headerText = string.Empty;
        foreach (DataColumn column in myDT.Columns)
        {
            if (column.ColumnName == "Project_Name")
            {
                headerText = "Project";
                str.Append("<td width='30%' height='19' align='center' style='font-size: 13; font-family: Arial, Helvetica, sans-serif;color: #FFFFFF; font-weight: bold;'>" + headerText + "</td>");
            }
            if (column.ColumnName == "TaskDescription")
            {
                headerText = "Description";
                str.Append("<td width='25%' height='19' align='center' style='font-size: 13; font-family: Arial, Helvetica, sans-serif;color: #FFFFFF; font-weight: bold;'>" + headerText + "</td>");
            }
            if (column.ColumnName == "TaskName")
            {
                headerText = "Task Name";
                str.Append("<td width='25%' height='19' align='center' style='font-size: 13; font-family: Arial, Helvetica, sans-serif;color: #FFFFFF; font-weight: bold;'>" + headerText + "</td>");
            }
            if (column.ColumnName == "SpentHours")
            {
                headerText = "Spent Hours";
                str.Append("<td width='10%' height='19' align='center' style='font-size: 13; font-family: Arial, Helvetica, sans-serif;color: #FFFFFF; font-weight: bold;'>" + headerText + "</td>");
            }
            if (column.ColumnName == "TaskHours")
            {
                headerText = "Task Hours";
                str.Append("<td width='10%' height='19' align='center' style='font-size: 13; font-family: Arial, Helvetica, sans-serif;color: #FFFFFF; font-weight: bold;'>" + headerText + "</td>");
            }
        }
        str.Append("  </tr>");

        int rowIndex = 0;
        foreach (DataRow dr in myDT.Rows)
        {
            // Row backgrounds alternate: index 0 uses fffffb, 1 uses E5EAF0, and 2 uses fffffb
            // again.
            if (rowIndex % 2 == 0)
            {
                str.Append("<tr  bgcolor='fffffb'>");
            }
            else
            {
                str.Append("<tr  bgcolor='E5EAF0'>");
            }

            foreach (DataColumn column in myDT.Columns)
            {
                switch (column.ColumnName)
                {
                    case "Project_Name":
                        str.Append("<td width='30%' height='19' align='left' style='font-size: 13; font-family: Arial, Helvetica, sans-serif;'>" + HttpUtility.HtmlEncode(dr[column.ColumnName].ToString()) + "</td>");
                        break;
                    case "TaskDescription":
                    case "TaskName":
                        str.Append("<td width='25%' height='19' align='left' style='font-size: 13; font-family: Arial, Helvetica, sans-serif;'>" + HttpUtility.HtmlEncode(dr[column.ColumnName].ToString()) + "</td>");
                        break;
                    case "SpentHours":
                    case "TaskHours":
                        str.Append("<td width='10%' height='19' align='left' style='font-size: 13; font-family: Arial, Helvetica, sans-serif;'>" + HttpUtility.HtmlEncode(dr[column.ColumnName].ToString()) + "</td>");
                        break;
                }
            }
            str.Append(" </tr>");
            rowIndex++;
        }

        str.Append("</table>");
        str.Append("</td></tr>");
        str.Append("</table>");
        str.Append("<br/>");
        // The href holds the <<LinkData>> token, which SendMail swaps for the approval URL.
        str.Append("<a style='font-size: 12; font-family: Arial, Helvetica, sans-serif;font-weight: bold;' href=<<LinkData>>>Click here for approval</a>");
        return str.ToString();
    }

    /// <summary>
    /// Finds the WFH leave type id by filtering all leave types on LeaveType='WFH' and taking the
    /// first match's LeaveType_Id. With no leave types or no WFH row, the field keeps its current
    /// value, which is 0 on a fresh request.
    /// </summary>
    public void getLeaveTypeDetails()
    {
        DataSet dsLeaveTypes = new DataSet();
        dsLeaveTypes = leaveTypeData.SelectLeaveTypeDetails("");
        if (dsLeaveTypes.Tables.Count > 0 && dsLeaveTypes.Tables[0].Rows.Count > 0)
        {
            dsLeaveTypes.Tables[0].DefaultView.RowFilter = "LeaveType='WFH'";
            DataTable dtWorkFromHome = dsLeaveTypes.Tables[0].DefaultView.ToTable();
            if (dtWorkFromHome.Rows.Count > 0)
            {
                workFromHomeLeaveTypeID = Convert.ToInt32(dtWorkFromHome.Rows[0]["LeaveType_Id"]);
            }
        }
    }

    /// <summary>
    /// Decides the new entry's status from the employee's Reporting_To and Leave_Sanc_Authority
    /// ids. It returns Pending when both are set and different, and Forwarded otherwise; a null or
    /// empty id counts as 0. Example: 12 and 15 give Pending, 12 and 12 give Forwarded, 12 and no
    /// sanction authority give Forwarded. The lookup must return at least one table, because
    /// Tables[0] is read directly.
    /// </summary>
    public string GetStatusBasedOnAllocation(string inEmployeeCodeId)
    {
        DataSet dsAuthority = new DataSet();
        DataTable dtAuthority = new DataTable();
        string status = string.Empty;
        long reportingTo = 0;
        long sanctionAuthority = 0;

        dsAuthority = objEmployee.GetReportingToSanctionAuthorityByCodeID(inEmployeeCodeId);
        dtAuthority = dsAuthority.Tables[0];
        if (dtAuthority.Rows.Count > 0)
        {
            if (dtAuthority.Rows[0]["Reporting_To"] != DBNull.Value && dtAuthority.Rows[0]["Reporting_To"].ToString() != string.Empty)
            {
                reportingTo = long.Parse(dtAuthority.Rows[0]["Reporting_To"].ToString());
            }
            if (dtAuthority.Rows[0]["Leave_Sanc_Authority"] != DBNull.Value && dtAuthority.Rows[0]["Leave_Sanc_Authority"].ToString() != string.Empty)
            {
                sanctionAuthority = long.Parse(dtAuthority.Rows[0]["Leave_Sanc_Authority"].ToString());
            }
        }

        if (reportingTo != 0 && sanctionAuthority != 0 && reportingTo != sanctionAuthority)
        {
            status = "Pending";
        }
        else
        {
            status = "Forwarded";
        }
        return status;
    }
}
