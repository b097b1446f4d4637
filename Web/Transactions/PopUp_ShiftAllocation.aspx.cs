/*
 * A popup page for picking any number of employees, filtered by organization level, code, name,
 * category, type and religion, and saving them through the shift-allocation data object. Checked
 * employee code ids on pages not currently shown are kept as a comma-separated string in
 * `Session["EmployeeIds"]`. Paging appends the current page's checked ids to that string before
 * rebinding, and `CheckEmployeeId_CheckBox` re-ticks visible rows and removes them from it.
 * `shiftDataBind` caches the full result in `ViewState["Employees"]`, which
 * `InsertEmployeeDetails` and `GetEmployeeIdsInOtherPagesOfGrid` reuse. The header select-all
 * state lives in `Session["SelectAllStatus"]`; when it is checked, the session list is rebuilt
 * from every row not on the current page, and the OK button then inserts every cached row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using ShiftAlloc;
using EmployeeDetails;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;
using Utility;

public partial class Transactions_PopUp_ShiftAllocation : System.Web.UI.Page
{

    /// <summary>
    /// Shared result set, replaced by `shiftDataBind` and by the cache reads in
    /// `InsertEmployeeDetails` and `GetEmployeeIdsInOtherPagesOfGrid`.
    /// </summary>
    DataSet ds = new DataSet();
    ShiftAllocationEvendata obj = new ShiftAllocationEvendata();
    EmployeeEventData objEmployee = new EmployeeEventData();
    int LevelID;
    int loginEmployeeId;
    /// <summary>
    /// `checkRecordExists` is reset to true on every load and cleared by `shiftDataBind` when there
    /// is no level or no rows; `checkLevel` is set only for the missing-level case. `butGo_Click`
    /// reads both right after binding.
    /// </summary>
    bool checkRecordExists;
    bool checkLevel;

    ResourceManager rm;
    CultureInfo ci;

    /// <summary>
    /// Page Load Event
    /// To Bind Details
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            btn_done1.Visible = false;
            
            BindingEmployeeCategoryandType();
            // The category and type filters in session start at 0 and change only through the
            // dropdown change handlers.
            Session["EmpCategoryShift"] = 0;
            Session["EmpTypeShift"] = 0;
            BindingReligion();
           
        }
        checkRecordExists = true;
        // With no active language in session, the opener is focused and reloaded with `?fl=1`
        // appended, and this window closes before any resources load.
        if (Session["Session_ActiveLanguage"] == null)
        {
            string strJavaFun = "<script language=\"javascript\">";
            strJavaFun += "opener.focus();";
            strJavaFun += "opener.location.href = opener.location + '?fl=1';";
            strJavaFun += "self.close();";
            strJavaFun += "</script>";
            Response.Write(strJavaFun);
            return;
        }
        
        // `loadcss` creates `rm` and `ci` itself, so it can run before `Page_Load` creates them
        // again below.
        loadcss();
        loginEmployeeId = Convert.ToInt32(Session["EmpAutoID"]);

        //Cultureinfo setting
        String strActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strActiveLanguage, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        this.aspnetForm.Attributes.CssStyle.Add("Direction", rm.GetString("Direction", ci));
        
        LoadStrings(ci);

        //To Add Alert Messages
        this.Page.RegisterStartupScript("SetAlertMessages", "<script language='javascript'>SetAlertMessages_DeleteRestore('" + rm.GetString("Alert_ConfirmDelete", ci) + "','" + rm.GetString("Alert_SelectItemsToDelete", ci) + "','" + rm.GetString("Alert_ConfirmDeletePermanent", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "','" + rm.GetString("Alert_SelectItemsToRestore", ci) + "','" +rm.GetString("Alert_SelectItemToForwarded")+"','"+rm.GetString("Alert_SelectItemToApproved")+"');</script>");
    }
   /// <summary>
   /// Shift Data Bind....
   /// </summary>
    public void shiftDataBind()
    {
        

        // Builds the filtered employee list for the grid; a level of 0 (missing session value)
        // stops with an alert and both flags set.
        LevelID = Convert.ToInt32(Session["currentSession"]);
        string empId = Convert.ToString(txtEmpCodeID.Text).Replace("'", "''");

        Rpt_Common objCommon = new Rpt_Common();
        string userlLevelID = "";
        if (LevelID != 0)
        {
            userlLevelID = objCommon.getNodes(LevelID,
             Convert.ToString(Session["LevelRights"]));

            lblError.Text = "";
        }
        else
        {
            grv_Shift.DataBind();
             Div1.Visible = false;
             btn_done1.Visible = false;
            string strJavaFun = "<script language='javascript'>";
            strJavaFun += "alert('" + rm.GetString("Alert_Selectallorganizationlevels", ci) + "');";
            strJavaFun += "</script>";
            Page.RegisterStartupScript("Display Message", strJavaFun);
            checkLevel = true;
            checkRecordExists = false;
            return;
        }

        string PopShiftEmployeeId = null;
        if (Session["PopShiftEmpId"] != null)
        {
            PopShiftEmployeeId = Convert.ToString(Session["PopShiftEmpId"]);
        }
       
        // The employee code filter is the `PopShiftEmpId` value fixed at Go time, not the text
        // box, and it is null when no code was entered; category and type come from session,
        // religion from its dropdown.
        ds = obj.SelectEmployeeForShiftAlloc(Convert.ToInt32(Session["EmpAutoId"]),
        userlLevelID,
       Convert.ToString(Session["UserGroupName"]),
       Convert.ToString(Session["GradeLevel"]),
       PopShiftEmployeeId,
        LevelID, txtEmployeeName.Text.ToString(), Convert.ToInt32(Session["EmpCategoryShift"]), Convert.ToInt32(Session["EmpTypeShift"])
        ,Convert.ToInt32(ddlReligion.SelectedValue));
        if (ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {

                grv_Shift.DataSource = ds.Tables[0];
                grv_Shift.DataBind();
                // `TotalEmployees` is the row count across all pages, used by
                // `grv_Check_CheckedChanged`; the whole `DataSet` goes into view state so later
                // postbacks work on the same rows without a new query.
                Session["TotalEmployees"] = ds.Tables[0].Rows.Count;
                this.ViewState["Employees"] = ds;
                Div1.Visible = true;
                btn_done1.Visible = true;
            }
            else
            {
                btn_done1.Visible = false;
                checkRecordExists = false;
            }
        }
        else
        {
            checkRecordExists = false;
        }

        // Restores the header box from session: the string "False" set by `butGo_Click` and a
        // missing value both convert to false.
        if (checkRecordExists)
        {
            CheckBox chk = new CheckBox();
            chk = (CheckBox)grv_Shift.HeaderRow.Cells[0].FindControl("checkall");
            chk.Checked = Convert.ToBoolean(Session["SelectAllStatus"]);            
        }
       
    }
    /// <summary>
    /// Check The Duplicate Values by using Session["EmployeeIds"] Values....
    /// </summary>
    public void CheckEmployeeId_CheckBox()
    {
        string EmpIds = "";
        EmpIds = (string)Session["EmployeeIds"];
        // Length of the remaining id string, updated after each removal and used to detect an id
        // at the very end.
        int LargeStringLength = EmpIds.Length;
        char[] seperator = { ',' };
        string[] allEmpIds;

        allEmpIds = EmpIds.Split(seperator);

        CheckBox chkbox = new CheckBox();
        foreach (GridViewRow grv_Row in grv_Shift.Rows)
        {
            string assignedIds = ((Label)grv_Row.FindControl("lbl_EmpId")).Text.ToString();
            foreach (string IDs in allEmpIds)
            {

                if (IDs == assignedIds)
                {
                    chkbox = (CheckBox)grv_Row.Cells[0].FindControl("deletethis");
                    chkbox.Checked = true;
                    int IdLength = assignedIds.Length;
                    if (LargeStringLength > IdLength)
                    {
                        // Worked cases for id `12`: `"5,12,7"` finds `",12,"` at 1 and removes 3
                        // characters, giving `"5,7"`. `"12,7"` starts with `"12,"` and becomes
                        // `"7"`. `"5,12"` ends with `",12"`, since 1+2+1 equals length 4, and
                        // becomes `"5"`.
                        int Pos = EmpIds.IndexOf("," + IDs + ",");
                        if (Pos != -1)
                            EmpIds = EmpIds.Remove(Pos, IdLength + 1);
                        else if (EmpIds.IndexOf(IDs + ",") != -1 && EmpIds.IndexOf(IDs + ",") == 0)
                        {
                            EmpIds = EmpIds.Remove(0, IdLength + 1);
                        }
                        else if (EmpIds.IndexOf("," + IDs) != -1 && EmpIds.IndexOf("," + IDs) + IdLength + 1 == LargeStringLength)
                        {
                            EmpIds = EmpIds.Substring(0, LargeStringLength - (IdLength + 1));
                        }
                    }
                    else
                        EmpIds = EmpIds.Replace(assignedIds, "");
                    LargeStringLength = EmpIds.Length;
                    Session["EmployeeIds"] = EmpIds;
                    // Stops after the first match, so each grid row is compared until one session
                    // id matches.
                    break;
                }
            }
        }
    }

    /// <summary>
    /// To carry over multiple selection checked in one page to next pages
    /// </summary>
    protected void grv_Shift_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grv_Shift.EnableViewState = true;
        string assignedIds = "";
        CheckBox chkbox = new CheckBox();

        foreach (GridViewRow grv_Row in grv_Shift.Rows)
        {
            chkbox = (CheckBox)grv_Row.Cells[0].FindControl("deletethis");

            if (chkbox.Checked)
            {
                if (assignedIds == "")
                {
                    assignedIds = ((Label)grv_Row.FindControl("lbl_EmpId")).Text.ToString();
                }
                else
                {
                    assignedIds = assignedIds + "," + ((Label)grv_Row.FindControl("lbl_EmpId")).Text.ToString();
                }
            }
        }
        // An empty session list is replaced outright; otherwise ids are appended only if some were
        // checked, so no stray comma is added.
        if (Convert.ToString(Session["EmployeeIds"]) == "")
        {
            Session["EmployeeIds"] = assignedIds;
        }
        else if (assignedIds != "")
        {
            Session["EmployeeIds"] = Session["EmployeeIds"] + "," + assignedIds;
        }
        CheckBox chk = new CheckBox();
        chk = (CheckBox)grv_Shift.HeaderRow.Cells[0].FindControl("checkall");
        // Saved here because the rebind recreates the header row; `shiftDataBind` reads it back.
        Session["SelectAllStatus"] = chk.Checked;

        //For Next Page index Changed
        grv_Shift.PageIndex = e.NewPageIndex;
        shiftDataBind();

        //To restore the selections in the gridview
        CheckEmployeeId_CheckBox();
    }
   /// <summary>
   /// To Click Done Button for Insert Details
   /// </summary>
    protected void btn_done1_Click(object sender, EventArgs e)
    {
        org_levelsEventData objorg;
        if (Session["currentSession"] != null &&
            Session["currentSession"] != String.Empty)
        {
            objorg = new org_levelsEventData();
            objorg.GetOrgParentLevels_FromID(Convert.ToInt32(Session["currentSession"]));
            DataSet oDS_Employee = new DataSet();

            oDS_Employee = objorg.GetOrgParentLevels();


            if (oDS_Employee != null)
            {
                if (oDS_Employee.Tables[0].Rows.Count > 0)
                {

                    int presentCompanyId = Convert.ToInt32(oDS_Employee.Tables[0].Rows[0]["LevelID"]);
                    // The `DataAddedby` branch deletes the login user's shift details and switches
                    // the flag to `IsMultiple`.
                    if (Session["DataAddedby"] == "IsSingle")
                    {
                        int Employee_id = Convert.ToInt32(Session["EmpAutoID"]);
                        obj.DeleteEmpShiftDetails(Employee_id);
                        Session["DataAddedby"] = "IsMultiple";
                    }

                    // The first parent-level row of the current level is compared with
                    // `previousCompanyId`; if they differ, the login user's existing shift details
                    // are deleted before the insert.
                    if (Convert.ToInt32(Session["previousCompanyId"]) == presentCompanyId)
                    {
                        InsertEmployeeDetails();
                        Session["CheckRecordsAddInPopUP"] = "TEst";
                        Session["ISSingleorMultiple"] = "IsMultiple";
                    }
                    else
                    {
                        int Employee_id = Convert.ToInt32(Session["EmpAutoID"]);
                        obj.DeleteEmpShiftDetails(Employee_id);
                        InsertEmployeeDetails();
                        Session["CheckRecordsAddInPopUP"] = "TEst";
                        Session["ISSingleorMultiple"] = "IsMultiple";
                    }
                }
            }     
        }
        // Whatever ran above, the login employee's details are reloaded into session. The top
        // window is then reloaded with `?fl=1` and the parent's `#myModal` is hidden.
        DataSet ds = new System.Data.DataSet();
        ds = obj.SelectEmployeeDetails(loginEmployeeId);
        Session["EmpDetails"] = ds;
        string strJavaFun = "<script language=\"javascript\">";
        strJavaFun += "window.top.location.href = window.top.location.href + '?fl=1';";
        strJavaFun += "parent.$('#myModal').modal('hide');";
        strJavaFun += "</script>";
        Response.Write(strJavaFun);
    }

    /// <summary>
    /// To Insert Employee Details, which are Checked....
    /// </summary>
    protected void InsertEmployeeDetails()
    {
        int EmpId = 0;
        int j = 0;
        string EmpCodeID = string.Empty;
        string EmpName = string.Empty;
        String Emp;
        Emp = Convert.ToString(Session["EmployeeIds"]);
        char[] seperator = { ',' };
        string[] allId;
        // An empty session list splits into one empty token, which matches no row unless a code id
        // is empty.
        allId = Emp.Split(seperator);
        LevelID = Convert.ToInt32(Session["currentSession"]);
        Rpt_Common objCommon = new Rpt_Common();
        string userlLevelID = "";
        if (LevelID != 0)
        {
            userlLevelID = objCommon.getNodes(LevelID,
             Convert.ToString(Session["LevelRights"]));
        }
        string empId = Convert.ToString(txtEmpCodeID.Text).Replace("'", "''");
        string PopShiftEmployeeId = null;
        if (Session["PopShiftEmpId"] != null)
        {
            PopShiftEmployeeId = Convert.ToString(Session["PopShiftEmpId"]);
        }

        // Prefers the rows cached by `shiftDataBind`, so the insert uses the same result the user
        // paged through.
        if (this.ViewState["Employees"] != null)
        {
            ds = (DataSet)this.ViewState["Employees"];
        }
        else
            ds = obj.SelectEmployeeForShiftAlloc(Convert.ToInt32(Session["EmpAutoId"]),
        userlLevelID,
       Convert.ToString(Session["UserGroupName"]),
       Convert.ToString(Session["GradeLevel"]),
       PopShiftEmployeeId,
        LevelID,
         txtEmployeeName.Text.ToString(), Convert.ToInt32(Session["EmpCategoryShift"]), Convert.ToInt32(Session["EmpTypeShift"])
        ,Convert.ToInt32(ddlReligion.SelectedValue) );

        int rcount = ds.Tables[0].Rows.Count;

        CheckBox chkbox = new CheckBox();
        CheckBox chkMain = new CheckBox();
        chkMain = (CheckBox)grv_Shift.HeaderRow.Cells[0].FindControl("checkall");

        if (chkMain.Checked)
        {
            foreach (DataRow SelectedRow in ds.Tables[0].Rows)
            {
                EmpId = Convert.ToInt32(SelectedRow["Employee_Id"]);
                EmpCodeID = Convert.ToString(SelectedRow["Employee_Code_Id"]);
                EmpName = Convert.ToString(SelectedRow["Employee Name"]);
                obj.InsertEmpDetails(EmpId, EmpCodeID,
                     EmpName.Replace("'", "''"), loginEmployeeId);
            }
        }
        else
        {
            foreach (GridViewRow grv_Row in grv_Shift.Rows)
            {

                chkbox = (CheckBox)grv_Row.Cells[0].FindControl("deletethis");


                // Each checked row is matched to the cached data by `Employee_Code_Id` to get the
                // numeric id and name; single quotes in the name are doubled.
                if (chkbox.Checked)
                {
                    string HiddenEmpCodeId = ((Label)grv_Row.FindControl("lbl_EmpId")).Text.ToString();
                    for (j = 0; j < rcount; j++)
                    {
                        if (ds.Tables[0].Rows[j]["Employee_Code_Id"].ToString() == HiddenEmpCodeId)
                        {
                            EmpId = Convert.ToInt32(ds.Tables[0].Rows[j]["Employee_Id"].ToString());
                            EmpCodeID = ds.Tables[0].Rows[j]["Employee_Code_Id"].ToString();
                            EmpName = ds.Tables[0].Rows[j]["Employee Name"].ToString();
                            obj.InsertEmpDetails(EmpId, EmpCodeID,
                                EmpName.Replace("'", "''"), loginEmployeeId);
                        }
                    }
                }
            }

            //To insert checked values in Other pages
            foreach (string Id in allId)
            {
                for (j = 0; j < rcount; j++)
                {
                    if (ds.Tables[0].Rows[j]["Employee_Code_Id"].ToString() == Id)
                    {
                        EmpId = Convert.ToInt32(ds.Tables[0].Rows[j]["Employee_Id"].ToString());
                        EmpCodeID = ds.Tables[0].Rows[j]["Employee_Code_Id"].ToString();
                        EmpName = ds.Tables[0].Rows[j]["Employee Name"].ToString();
                        obj.InsertEmpDetails(EmpId, EmpCodeID,
                            EmpName.Replace("'", "''"), loginEmployeeId);
                    }
                }
            }
        }
    }

    /// <summary>
    /// To Carry Out Employee Details To Binding
    /// </summary>
    protected void butGo_Click(object sender, EventArgs e)
    {
        // A new search clears select-all and the selection list, and takes over the pending
        // organization level once, clearing it.
        Session["SelectAllStatus"] = "False";
        Session["EmployeeIds"] = "";
        
        Session["currentSession"] = Session["parentLevelId"];
        Session["parentLevelId"] = null;
        // The code filter is stored in session so paging, select-all and insert reuse the code
        // entered at Go time.
        if (txtEmpCodeID.Text.Trim() != string.Empty)
        {
            Session["PopShiftEmpId"] = txtEmpCodeID.Text.Trim();
        }
        else
        {
            Session["PopShiftEmpId"] = null;
                     
        }
        shiftDataBind();

        // The select-level alert was already registered by `shiftDataBind`.
        if (checkLevel)
        {
            return;
        }
        // Both outcomes register under the same script key, so only one of the two scripts is used
        // per request.
        if (checkRecordExists)
        {
            btn_done1.Visible = true;
            string strJavaFun_add = "<script language='javascript'>";
            strJavaFun_add += "$('html, body').animate({scrollTop: 800}, 'slow');";
            strJavaFun_add += "</script>";
            this.Page.RegisterStartupScript("Display Message ShiftAllocationAdd", strJavaFun_add);

            return;
        }
        btn_done1.Visible = false;
        string strJavaFunAdd = "<script language='javascript'>";
        strJavaFunAdd += "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
        strJavaFunAdd += "</script>";
        this.Page.RegisterStartupScript("Display Message ShiftAllocationAdd", strJavaFunAdd);

        Div1.Visible = false;
    }

    /// <summary>
    /// To Load Language Strings
    /// </summary>
    ///<param name="ci">ci - CultureInfo</param>
    private void LoadStrings(CultureInfo ci)
    {
        butGo.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Go", ci);
        btn_done1.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Ok", ci);
      
        grv_Shift.Columns[1].HeaderText = rm.GetString("email_EmployeeId", ci);
        
        grv_Shift.Columns[2].HeaderText = rm.GetString("email_EmployeeName", ci);
          

        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        // Overwrites the first item's text in each dropdown, so each must hold at least one item
        // when this runs.
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        lblReligion.Text = rm.GetString("EmployeeMaster_Religion", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
    }
    /// <summary>
    /// Fills the category and type dropdowns when data exists and gives every item a title equal to
    /// its text for tooltips.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet oDs = new DataSet();

        oDs = objEmployee.SelectCategoryDetailsEmployee("");

        if (oDs != null)
        {
            if (oDs.Tables[0].Rows.Count > 0)
            {


                ddlEmpCatagory.DataSource = oDs;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";

                ddlEmpCatagory.DataBind();

            }
            oDs.Dispose();
            foreach (ListItem li in ddlEmpCatagory.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }

        DataSet oDs_type = new DataSet();
        oDs_type = objEmployee.SelectTypeDetailsEmployee("");

        if (oDs_type != null)
        {
            if (oDs_type.Tables[0].Rows.Count > 0)
            {

                ddlEmpType.DataSource = oDs_type;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";


                ddlEmpType.DataBind();

            }
            oDs_type.Dispose();
            foreach (ListItem li in ddlEmpType.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
           
        }
    }
   

    /// <summary>
    /// Header box handler. When it is checked, the session list becomes the code ids of all cached
    /// rows not on the current page. If that list is empty while the session already holds ids, the
    /// old value is kept. Unchecking clears the list, and every row's box then follows the header.
    /// </summary>
    protected void grv_CheckAll_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox chk_1 = new CheckBox();
        chk_1 = (CheckBox)grv_Shift.HeaderRow.Cells[0].FindControl("checkall");
        string UnSelectedRecords = string.Empty;
        if (chk_1.Checked)
        {
            UnSelectedRecords = GetEmployeeIdsInOtherPagesOfGrid();
            if (Session["EmployeeIds"].ToString() == "")
            {
                Session["EmployeeIds"] = UnSelectedRecords;
            }
            else if (UnSelectedRecords != "")
            {
                Session["EmployeeIds"] = UnSelectedRecords;
            }
        }
        else
        {
            Session["EmployeeIds"] = string.Empty; 
        }
        foreach (GridViewRow grv_Row in grv_Shift.Rows)
        {
            chk_1 = (CheckBox)grv_Row.Cells[0].FindControl("deletethis");
            chk_1.Checked = ((CheckBox)sender).Checked;
        }
    }
   
    /// <summary>
    /// Row box handler keeping the header box in step. Unchecking any row clears the header.
    /// Checking may set it only when every row on this page is checked and the session list equals,
    /// after sorting, the ids of all rows on other pages.
    /// </summary>
    protected void grv_Check_CheckedChanged(object sender, EventArgs e)
    {
        string allrecords = string.Empty;
        int CheckedEmplyees = 0;
        int PageSizeOfGrid = grv_Shift.PageSize;
        int PageCount = grv_Shift.PageCount;
        bool SelectAll = false;
        CheckBox chk = new CheckBox();
        CheckBox chkAll = new CheckBox();
        chkAll = (CheckBox)grv_Shift.HeaderRow.Cells[0].FindControl("checkall");
        if (!((CheckBox)sender).Checked)
        {
            chkAll.Checked = false;
            return;
        }
        foreach (GridViewRow grv_Row in grv_Shift.Rows)
        {
            chk = (CheckBox)grv_Row.Cells[0].FindControl("deletethis");
            if (chk.Checked)
            {
                CheckedEmplyees = CheckedEmplyees + 1;
            }
        }
        #region If Employees equal to total employees
        // A single page with every row checked means all employees are selected.
        if (Convert.ToInt32(Session["TotalEmployees"].ToString()) == CheckedEmplyees)
        {
            chkAll.Checked = true;
            return;
        }
        #endregion

        // The comparison runs only when more employees exist than fit on one page.
        if (CheckedEmplyees > 0 && Convert.ToInt32(Session["TotalEmployees"].ToString()) > CheckedEmplyees && Convert.ToInt32(Session["TotalEmployees"].ToString()) > PageSizeOfGrid)
        {
            if (CheckedEmplyees == PageSizeOfGrid)
            {
                if (Session["EmployeeIds"] != null || Session["EmployeeIds"].ToString() != String.Empty)
                {
                    allrecords = GetEmployeeIdsInOtherPagesOfGrid();
                    int k;
                    char[] seperator = { ',' };
                    string[] AllRecordsFromSession = Session["EmployeeIds"].ToString().Split(seperator);
                    string[] AllRecordsAccordingToGrid = allrecords.Split(seperator);
                    Array.Sort(AllRecordsFromSession);
                    Array.Sort(AllRecordsAccordingToGrid);

                    // The sorted arrays must have equal length and match element by element;
                    // `SelectAll` becomes true only if the loop reaches the end without a
                    // mismatch.
                    if (AllRecordsFromSession.Length == AllRecordsAccordingToGrid.Length)
                    {
                        for (k = 0; k < AllRecordsAccordingToGrid.Length; k++)
                        {
                            if (AllRecordsFromSession[k] != AllRecordsAccordingToGrid[k])
                            {
                                SelectAll = false;
                                break;
                            }
                            SelectAll = true;
                        }
                    }
                    if (SelectAll)
                    {
                        chkAll.Checked = true;
                        return;
                    }
                }
            }
            else
            {
                if (grv_Shift.PageIndex == PageCount - 1)
                {
                    // Rows on the last page: for example 23 employees, page size 10 and 3 pages
                    // give 23 - 10*2 = 3, so all 3 must be checked.
                    int MaximumRecords = Convert.ToInt32(Session["TotalEmployees"].ToString()) - (PageSizeOfGrid * (PageCount - 1));
                    if (CheckedEmplyees == MaximumRecords)
                    {
                        if (Session["EmployeeIds"] != null || Session["EmployeeIds"].ToString() != String.Empty)
                        {
                            allrecords = GetEmployeeIdsInOtherPagesOfGrid();
                            int j;
                            char[] seperator = { ',' };
                            string[] AllRecordsFromSession = Session["EmployeeIds"].ToString().Split(seperator);
                            string[] AllRecordsAccordingToGrid = allrecords.Split(seperator);
                            Array.Sort(AllRecordsFromSession);
                            Array.Sort(AllRecordsAccordingToGrid);

                            if (AllRecordsFromSession.Length == AllRecordsAccordingToGrid.Length)
                            {
                                for (j = 0; j < AllRecordsAccordingToGrid.Length; j++)
                                {
                                    if (AllRecordsFromSession[j] != AllRecordsAccordingToGrid[j])
                                    {
                                        SelectAll = false;
                                        break;
                                    }
                                    SelectAll = true;
                                }
                            }
                            if (SelectAll)
                            {
                                chkAll.Checked = true;
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Returns a comma-joined list of the code ids of cached rows that are not on the current grid
    /// page; for example rows A, B, C, D with B and C shown give `"A,D"`. Each data row is compared
    /// with every grid row.
    /// </summary>
    protected string GetEmployeeIdsInOtherPagesOfGrid()
    {
        LevelID = Convert.ToInt32(Session["currentSession"]);
        Rpt_Common objCommon = new Rpt_Common();
        string userlLevelID = "";
        if (LevelID != 0)
        {
            userlLevelID = objCommon.getNodes(LevelID, Convert.ToString(Session["LevelRights"]));
        }
        string empId = Convert.ToString(txtEmpCodeID.Text).Replace("'", "''");
        string PopShiftEmployeeId = null;
        if (Session["PopShiftEmpId"] != null)
        {
            PopShiftEmployeeId = Session["PopShiftEmpId"].ToString();
        }
        if (this.ViewState["Employees"] != null)
        {
            ds = (DataSet)this.ViewState["Employees"];
        }
        else
            ds = obj.SelectEmployeeForShiftAlloc(Convert.ToInt32(Session["EmpAutoId"]),
            userlLevelID, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), PopShiftEmployeeId,
            LevelID, txtEmployeeName.Text.ToString(), Convert.ToInt32(Session["EmpCategoryShift"]), Convert.ToInt32(Session["EmpTypeShift"])
        , Convert.ToInt32(ddlReligion.SelectedValue));

        string strID = String.Empty;
        string strComparedId = String.Empty;

        foreach (DataRow SelectedRow in ds.Tables[0].Rows)
        {
            bool existsInGrid = false;
            foreach (GridViewRow grv_Row in grv_Shift.Rows)
            {
                strID = ((Label)grv_Row.FindControl("lbl_EmpId")).Text.ToString();
                if (strID == SelectedRow["Employee_Code_Id"].ToString())
                {
                    existsInGrid = true;
                    break;
                }
            }
            if (existsInGrid)
            {
                continue;
            }
            if (strComparedId == "")
            {
                strComparedId = SelectedRow["Employee_Code_Id"].ToString();
            }
            else
            {
                strComparedId = strComparedId + "," + SelectedRow["Employee_Code_Id"].ToString();
            }
        }
        return strComparedId;
    }

    protected void grv_Shift_RowDataBound(object sender, GridViewRowEventArgs e)
    {
    }
    #region ddlEmpCatagory_SelectedIndexChanged
    /// <summary>
    /// Description: This Function will be called when ddlEmpCatagory combo box value is changed. 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ddlEmpCatagory_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The category filter reaches the search only through this session entry, which
        // `shiftDataBind` converts to an integer.
        Session["EmpCategoryShift"] = ddlEmpCatagory.SelectedValue;
        
    }
    #endregion

    #region ddlEmpType_SelectedIndexChanged
    /// <summary>
    /// Description: This Function will be called when ddlEmpType combo box value is changed. 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ddlEmpType_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The type filter reaches the search only through this session entry.
        Session["EmpTypeShift"] = ddlEmpType.SelectedValue;
    }
    #endregion
    #region BindingReligion

    /// <summary>
    /// Fills the religion dropdown, whose selected value goes straight into every employee query.
    /// The tooltip loop sits outside the null check, so it runs on whatever items the dropdown
    /// holds.
    /// </summary>
    private void BindingReligion()
    {
        DataSet oDs_Religion = new DataSet();
        oDs_Religion = objEmployee.SelectReligion();
        if (oDs_Religion != null)
        {
            if (oDs_Religion.Tables[0].Rows.Count > 0)
            {

                ddlReligion.DataSource = oDs_Religion;
                ddlReligion.DataTextField = "Name";
                ddlReligion.DataValueField = "Id";

                ddlReligion.DataBind();
            }
            oDs_Religion.Dispose();
        }

        foreach (ListItem li in ddlReligion.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

    #endregion

    // Switches the style sheets between the right-to-left and left-to-right versions
    private void loadcss()
    {
        // Sets `rm` and `ci` and the `html` element's `dir` attribute, then loads right-to-left
        // stylesheets only for `Resources.Resource_AR`; `fonts.css` is the same in both branches.
        String strActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strActiveLanguage, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        htmlShiftAllocation.Attributes.Add("dir", rm.GetString("Direction", ci));

        if (strActiveLanguage == "Resources.Resource_AR")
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
}
