/*
 * Runs the project add/edit page: it loads a project by its query-string id or starts an empty
 * one, and keeps the project's task list in a DataTable held in ViewState under "TaskDetails". The
 * grid handlers for add, edit, update and delete change that table and then call BindData to
 * redraw gvTask. Save checks the input, serializes the task table to XML and passes it with the
 * project fields to ProjectEventData.InsertUpdateProjectDetails. The session values for language,
 * date formats, employee and parent level must be set before this page is used.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Globalization;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.IO;

public partial class Masters_TA_UI_Master_ProjectAdd : Base.BasePage
{
    #region Declaration

    ProjectEventData objProjectEventData = new ProjectEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    cls_Common objCommon = new cls_Common();

    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// "0" means a new project; a non-empty Project_Id query-string value replaces it on every
    /// request, so postbacks keep edit mode.
    /// </summary>
    private string Project_Id = "0";

    /// <summary>
    /// rm and ci are rebuilt in every Page_Load, so handlers that run later in the same request can
    /// use them for localized alert text.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    string strSetAlert;
    int EmployeeID;
    int intRawDataFormat;

    #endregion

    #region  PageEvents

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        txtProjectId.Focus();

        string Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language is used as the base name of a resource set in the
        // App_GlobalResources assembly.
        rm = new ResourceManager(Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"]);
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
        //set the selected projectId
        if (Request.QueryString["Project_Id"] != null && Convert.ToString(Request.QueryString["Project_Id"]) != "")
        {
            // Read on every request, not just the first, because btn_save_Click uses it to choose
            // between insert and update.
            Project_Id = Convert.ToString(Request.QueryString["Project_Id"]);
        }
        if (!IsPostBack)
        {
            LoadStrings(ci);
            UserRights();
            // 283 is the same value that UserRights passes to checkRights, so page access and the
            // menu are keyed the same way.
            CheckPages(283);
            objCommon.menu("Configuration", "283");
            // Client-side validation runs first, and the confirm dialog shows only when it passes;
            // returning false stops the postback.
            btn_save.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";


            strSetAlert += "<script language='javascript'>";
            strSetAlert += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            // Calls the client function MaxLengthh with the localized maximum-length message when
            // the page loads.
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);


            // Edit mode fills the form from the database and shows the modify header; add mode
            // shows the add header and resets the parent level to "0".
            if (Project_Id != "0")
            {
                LoadProjectDetails(Project_Id);
                divAddOrganization.Style.Add("display", "none");
                divModifyOrganization.Style.Add("display", "");
            }
            else
            {
                divAddOrganization.Style.Add("display", "");
                divModifyOrganization.Style.Add("display", "none");
                Session["parentLevelId"] = "0";
                Session["parentLevelId_modify"] = "0";


                DataTable dt = new DataTable();
                dt.Columns.Add("TaskID", typeof(string));
                dt.Columns.Add("TaskName", typeof(string));
                dt.Columns.Add("Hours", typeof(string));

                dt.TableName = "TaskDetails";
                // The empty task table must be in ViewState before BindData, which reads it and
                // adds a placeholder row.
                this.ViewState["TaskDetails"] = dt;

                BindData();
            }

        }

    }
    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_ProjectList.aspx");
    }
    protected void btn_save_Click(object sender, EventArgs e)
    {
        #region Declaration

        string strstatus = string.Empty;
        string strName = string.Empty;
        string strcCode = string.Empty;
        string strIDName = string.Empty;
        string strCont = string.Empty;
        string strStartDate = string.Empty;
        string strEnddate = string.Empty;
        string strdate = null;
        int Check_duplicateCount = 0;
        string DateCorrect1 = "1";
        #endregion


        // Page.IsValid includes the CheckOutDate server validator, so the whole save is skipped
        // when any validator fails.
        if (Page.IsValid)
        {
            #region To insert Projects into tables

            strdate = Convert.ToString(Session["MDateFormat"]);

            if (Convert.ToString(txtProjectName.Text) != "")
                strName = Convert.ToString(txtProjectName.Text);

            if (Convert.ToString(txtProjectId.Text) != "")
                strcCode = txtProjectId.Text;

            if (Convert.ToString(txtClientName.Text) != "")
                strIDName = txtClientName.Text;

            if (Convert.ToString(txtProjectDescription) != "")
                strCont = txtProjectDescription.Text;

            strstatus = ddlProjectStatus.SelectedValue;
            // An unselected status is stored as "In Progress".
            if (strstatus == "-Select-")
            {
                strstatus = "In Progress";
            }

            // Duplicate names are checked only when inserting; an update keeps its name without
            // this check.
            if (Project_Id == "0")
            {
                Check_duplicateCount = objProjectEventData.Check_duplicateProject(strName);

                if (Check_duplicateCount > 0)
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Project_DuplicateProjectName", ci) + "');", true);
                    return;
                }
            }

            // DateConvertion turns the entered text into a string in the session format
            // MDateFormat, which Convert.ToDateTime then parses for the comparison below.
            strStartDate = objCommon.DateConvertion(strdate, txtProjectStartDate.Text.Trim());

            strEnddate = objCommon.DateConvertion(strdate, txtProjectEndDate.Text.Trim());
            // Dates are compared only when both convert to non-empty strings; an end date on the
            // same day as the start date counts as correct.
            if (strStartDate != "" && strEnddate != "")
            {

                DateTime dt2 = Convert.ToDateTime(strEnddate);
                if (dt2.Date >= Convert.ToDateTime(strStartDate).Date)
                {
                    DateCorrect1 = "1";
                }
                else
                {
                    DateCorrect1 = "0";
                }
                if (DateCorrect1 == "0")
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Project_DatecompareAlert", ci) + "');", true);
                    return;

                }
            }
            int ParentLevelID = 0;
            // Comes from LoadProjectDetails when editing, or from the "0" set in Page_Load when
            // adding.
            if (Session["parentLevelId"] != null)
                ParentLevelID = Convert.ToInt32(Session["parentLevelId"]);

            DataTable DtTask = (DataTable)this.ViewState["TaskDetails"];
            int taskCount = 0;
            // Rows with a null TaskID are the blank placeholder that BindData adds, so they are
            // not counted as tasks; saving with no real task shows an alert instead.
            foreach (DataRow drTask in DtTask.Rows)
            {
                if (drTask["TaskID"] != DBNull.Value)
                    taskCount++;
            }
            if (taskCount == 0)
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_SelectTask_Details", ci) + "');", true);
                return;
            }
            // Both values can only be 0 and "1" here, because the failing cases already returned
            // above.
            if (Check_duplicateCount == 0 && DateCorrect1 == "1")
            {
                StringWriter stringwriter = new StringWriter();

                DataSet SetXml = new DataSet();
                SetXml.Tables.Add(DtTask);
                // The table name "TaskDetails" becomes the element name of each row in the XML,
                // with TaskID, TaskName and Hours as child elements.
                SetXml.WriteXml(stringwriter); string Task_XML = Convert.ToString(stringwriter);

                objProjectEventData.InsertUpdateProjectDetails(Project_Id, strName, strcCode, strIDName, strCont, strstatus, strStartDate, strEnddate, Convert.ToInt32(Session["EmpAutoID"]), ParentLevelID.ToString(),
                    Convert.ToString(txtMandays.Text), Convert.ToString(txtManHours.Text), Task_XML);
                string alert = "";
                if (Project_Id == "0")
                {
                    // The success alert runs before the browser is sent back to the project list.
                    alert = "alert('" + rm.GetString("Project_AlertSavedSuccessfully", ci) + "');location.replace('TA_UI_Master_ProjectList.aspx')";
                }
                else
                {
                    alert = "alert('" + rm.GetString("Project_AlertModifiedSuccessfully", ci) + "');location.replace('TA_UI_Master_ProjectList.aspx')";
                }
                ClientScript.RegisterStartupScript(GetType(), "alertBox", alert, true);
            }

        }

        #endregion
    }

    #endregion

    #region  user defind methods

    #region Language Selection

    /// <summary>
    /// Fills the labels and button text from the resource set for the given culture; called only on
    /// the first load, and the controls keep the text through ViewState after that.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lbl_ProjectId.Text = rm.GetString("Project_ProjectCode", ci);
        lbl_ProjectName.Text = rm.GetString("Project_Name", ci);
        lbl_ProjectStartdate.Text = rm.GetString("Project_Startdate", ci);
        lbl_ProjectEndDate.Text = rm.GetString("Project_Enddate", ci);
        lbl_ClientName.Text = rm.GetString("Project_ClientName", ci);
        lbl_ProjectDescription.Text = rm.GetString("Project_Description", ci);
        lbl_Status.Text = rm.GetString("Project_Status", ci);
        lbl_ProjectMaster.Text = rm.GetString("Project_AddPage", ci);

        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
    }
    #endregion

    #region user rights
    /// <summary>
    /// Sends the user to MasterLandingPage.aspx when their session user group has no "addPrv" row
    /// for this page.
    /// </summary>
    private void UserRights()
    {

        ds_Checkuser = objCheckUser.checkRights(283, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");

        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    #endregion

    #region Check Out Date
    /// <summary>
    /// Server validator for the end date: an empty end date passes, and a filled one passes only
    /// when the current time is later than the converted date. When it fails, it also shows a
    /// localized alert and moves focus back to the end-date box.
    /// </summary>
    public void CheckOutDate(object s, ServerValidateEventArgs e)
    {
        string DateCorrect2 = "";
        if (txtProjectEndDate.Text != "")
        {
            string DateFormat = Convert.ToString(Session["MDateFormat"]);
            DateCorrect2 = objCommon.DateConvertion(DateFormat, txtProjectEndDate.Text);

            DateTime CurrentDate = System.DateTime.Now;
            DateTime GivenDate = DateTime.Parse(DateCorrect2);
            int result = CurrentDate.CompareTo(GivenDate);
            if (result > 0)
            {
                e.IsValid = true;
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Validator_ManualTimeEntry_OutDate", ci) + "');", true);
                txtProjectEndDate.Focus();
                e.IsValid = false;

            }
        }
        else
        {
            e.IsValid = true;
        }

    }
    #endregion

    #endregion
    #region Defining Methods

    /// <summary>
    /// Fills the form from the first row of table 0 and copies table 1 into the ViewState task
    /// table. It stores the project's LevelID in both parentLevelId session keys.
    /// </summary>
    public void LoadProjectDetails(string ProjectId)
    {
        DataSet DsProject = new DataSet();
        DsProject = objProjectEventData.ViewProjectbyProjectId(Convert.ToInt32(ProjectId), Convert.ToInt32(Session["EmpAutoID"]));
        if (DsProject != null)
        {
            if (DsProject.Tables[0].Rows.Count > 0)
            {
                txtProjectName.Text = DsProject.Tables[0].Rows[0]["Project_Name"].ToString();
                txtProjectId.Text = DsProject.Tables[0].Rows[0]["Project_Code"].ToString();
                txtClientName.Text = DsProject.Tables[0].Rows[0]["Client_Name"].ToString();
                txtProjectDescription.Text = DsProject.Tables[0].Rows[0]["Project_Description"].ToString();
                // Setting SelectedValue to a status that is not in the dropdown list throws an
                // exception.
                ddlProjectStatus.SelectedValue = DsProject.Tables[0].Rows[0]["Project_Status"].ToString();
                txtProjectStartDate.Text = DsProject.Tables[0].Rows[0]["Project_StartTime"].ToString();
                txtProjectEndDate.Text = DsProject.Tables[0].Rows[0]["Project_EndTime"].ToString();

                txtManHours.Text = DsProject.Tables[0].Rows[0]["ManHours"].ToString();
                txtMandays.Text = DsProject.Tables[0].Rows[0]["Mandays"].ToString();
                Session["parentLevelId"] = DsProject.Tables[0].Rows[0]["LevelID"].ToString();
                Session["parentLevelId_modify"] = DsProject.Tables[0].Rows[0]["LevelID"].ToString();

            }
            if (DsProject.Tables[1].Rows.Count > 0)
            {
                DataTable DtTask = new DataTable();
                DtTask = DsProject.Tables[1].Copy();
                DtTask.TableName = "TaskDetails";
                // Only the first row with a null TaskName is removed, because removing a row from
                // the collection being looped over forces the break.
                foreach (DataRow dr in DtTask.Rows)
                {
                    if (dr["TaskName"] == DBNull.Value)
                    {
                        DtTask.Rows.Remove(dr);
                        break;
                    }
                }
                DtTask.AcceptChanges();
                this.ViewState["TaskDetails"] = DtTask;
                // When table 1 has no rows, this method neither sets the ViewState task table nor
                // rebinds the grid.
                BindData();

            }
        }
    }
    #endregion

    #region ProjectTask
    protected void gvTask_RowCommand(object sender, GridViewCommandEventArgs e)
    {

        // ADD is raised from the footer row's input boxes. The new row is stored in the task
        // table, and BindData then redraws the grid.
        if (e.CommandName.Equals("ADD"))
        {
            TextBox txtTaskname = (TextBox)gvTask.FooterRow.FindControl("txtAdd_TaskName");
            TextBox txtTaskHours = (TextBox)gvTask.FooterRow.FindControl("txtAdd_Hours");
            string alertMsg = "";
            if ((txtTaskname != null) && (txtTaskHours != null))
            {
                string Taskname, Hours;
                Taskname = ""; Hours = "";

                if (Convert.ToString(txtTaskname.Text) != "")
                    Taskname = Convert.ToString(txtTaskname.Text);

                if (Convert.ToString(txtTaskHours.Text) != "")
                    Hours = Convert.ToString(txtTaskHours.Text);

                InsertTaskDetails(Convert.ToString(Taskname), Convert.ToString(Hours));
                ScriptManager.RegisterClientScriptBlock(sender as Control, this.GetType(), "alert", alertMsg, true);
            }
            BindData();
        }
    }
    /// <summary>
    /// When the table is empty, a blank row is added to the table in ViewState itself so the grid
    /// still draws its footer, and that row is then hidden. The blank row stays in the table until
    /// InsertTaskDetails removes it, and save ignores it because its TaskID is null.
    /// </summary>
    protected void BindData()
    {
        DataTable dt = (DataTable)this.ViewState["TaskDetails"];
        if (dt.Rows.Count > 0)
        {
            gvTask.DataSource = dt;
            gvTask.DataBind();
        }
        else
        {
            dt.Rows.Add(dt.NewRow());
            gvTask.DataSource = dt;
            gvTask.DataBind();
            gvTask.Rows[0].Cells[0].Text = "No records Found";
            gvTask.Rows[0].Visible = false;
        }
    }
    /// <summary>
    /// The new TaskID is one more than the TaskID of the last row, for example 3 after rows 1, 2
    /// and 3 with row 3 last, giving 4, or 1 when the table is empty. The blank placeholder row is
    /// removed first so it is never read as the last row.
    /// </summary>
    protected void InsertTaskDetails(string TaskName, string TaskHours)
    {
        DataTable dt = (DataTable)this.ViewState["TaskDetails"];
        DataRow drContacts = dt.NewRow();
        int maxTaskId = 0;

        // Removing a row from the collection being looped over requires the break, so only the
        // first null-TaskID row is removed.
        foreach (DataRow dr in dt.Rows)
        {
            if (dr["TaskID"] == DBNull.Value)
            {
                dt.Rows.Remove(dr);
                break;
            }
        }
        dt.AcceptChanges();
        if (dt.Rows.Count > 0)
        {
            int j = 0;
            j = dt.Rows.Count - 1;
            int i = Convert.ToInt32(dt.Rows[j]["TaskID"]);
            maxTaskId = i + 1;
        }
        else
        {
            maxTaskId = 1;
        }
        drContacts["TaskID"] = Convert.ToString(maxTaskId);
        drContacts["TaskName"] = TaskName;
        drContacts["Hours"] = TaskHours;

        // The row is added to the ViewState table object, so no write back to ViewState is needed.
        dt.Rows.Add(drContacts);
    }
    /// <summary>
    /// The task id comes from the hidden lblTaskId label in the grid row rather than from the row
    /// index, because ids are not positions.
    /// </summary>
    protected void gvTask_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        Label lblTaskId = (Label)gvTask.Rows[e.RowIndex].FindControl("lblTaskId");
        if (lblTaskId != null)
        {

            DeleteTaskDetails(Convert.ToInt32(lblTaskId.Text));
        }
        BindData();
    }

    /// <summary>
    /// Deletes the first row whose TaskID matches; AcceptChanges then removes the deleted row from
    /// the table for good.
    /// </summary>
    protected void DeleteTaskDetails(int TaskID)
    {
        try
        {
            DataTable dt = (DataTable)this.ViewState["TaskDetails"];

            foreach (DataRow dr in dt.Rows)
            {
                if (Convert.ToInt32(dr["TaskID"]) == TaskID)
                {
                    dr.Delete();
                    break;
                }

            }
            dt.AcceptChanges();
        }
        catch (Exception)
        {
            throw;
        }
    }
    /// <summary>
    /// Changes every row with a matching TaskID and leaves the ids as they are, so row order and
    /// the next id that InsertTaskDetails computes do not change.
    /// </summary>
    protected void UpdateTaskDetails(int TaskID, string TaskName, string TaskHours)
    {
        DataTable dt = (DataTable)this.ViewState["TaskDetails"];

        foreach (DataRow dr in dt.Rows)
        {
            if (Convert.ToInt32(dr["TaskID"]) == TaskID)
            {
                dr["TaskName"] = TaskName;
                dr["Hours"] = TaskHours;
            }

        }
        dt.AcceptChanges();
    }
    protected void gvTask_RowDataBound(object sender, GridViewRowEventArgs e)
    {


    }

    /// <summary>
    /// Reads the edit-template boxes of the row being edited, saves the values into the task table,
    /// leaves edit mode and rebinds.
    /// </summary>
    protected void gvTask_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        TextBox txtTaskName = (TextBox)gvTask.Rows[e.RowIndex].FindControl("txtedit_TaskName");

        TextBox txtTaskHours = (TextBox)gvTask.Rows[e.RowIndex].FindControl("txtedit_Hours");
        Label lblTaskId = (Label)gvTask.Rows[e.RowIndex].FindControl("lblTaskId");

        if ((lblTaskId != null) && (txtTaskName != null) && (txtTaskHours != null))
        {
            string Taskname, Hours;
            Taskname = ""; Hours = "";

            if (Convert.ToString(txtTaskName.Text) != "")
                Taskname = Convert.ToString(txtTaskName.Text);

            if (Convert.ToString(txtTaskHours.Text) != "")
                Hours = Convert.ToString(txtTaskHours.Text);

            UpdateTaskDetails(Convert.ToInt32(lblTaskId.Text), Taskname, Hours);

        }

        gvTask.EditIndex = -1;
        BindData();


    }
    /// <summary>
    /// Leaves edit mode without saving anything; the task table is not touched.
    /// </summary>
    protected void gvTask_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        gvTask.EditIndex = -1;
        BindData();
    }
    /// <summary>
    /// Only the edit index changes; rebinding from the ViewState table then shows that row's edit
    /// template.
    /// </summary>
    protected void gvTask_RowEditing(object sender, GridViewEditEventArgs e)
    {
        gvTask.EditIndex = e.NewEditIndex;
        BindData();

    }

    #endregion


}
