/*
 * A popup page that lists employees of a chosen organization level, filtered by leave policy,
 * designation, code, name and allocation state, and lets the user tick employees to save against
 * the selected policy. Page_Load sets up language resources and client alert text. The Go button
 * resets the selection state in session and calls PolicyDataBind, which queries employees and
 * binds the paged grid. Ticks made on other grid pages are kept as a comma-separated string of
 * employee codes in Session["EmployeeIds"], which the paging and check-box handlers add to and
 * remove from. On OK, btn_done1_Click may call a group-policy delete for the logged-in employee,
 * then InsertEmployeeDetails re-runs the query and inserts each selected employee, and a script
 * reloads the top window and hides the modal.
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
using System.Globalization;
using DevExpress.Web;
using System.Data.SqlClient;

public partial class Transactions_TA_UI_Transactions_GroupLeavePolicy_Popup : Base.BasePage
{
    LeaveEventData objLeave = new LeaveEventData();
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    GroupPolicyAllocationEventData obj = new GroupPolicyAllocationEventData();

    string Catagory = string.Empty;
    string LeavePolicy = string.Empty;
    string Type = string.Empty;
    string EmployeeName = string.Empty;
    string EmployeeId = string.Empty;
    /// <summary>
    /// Shared result set: PolicyDataBind, InsertEmployeeDetails and
    /// GetEmployeeIdsInOtherPagesOfGrid each overwrite it with their own query result.
    /// </summary>
    DataSet ds = new DataSet();
    /// <summary>
    /// Both are null until Page_Load finds a language in session, so every method that reads them
    /// depends on that branch having run first.
    /// </summary>
    ResourceManager rm = null; CultureInfo ci = null;
    /// <summary>
    /// Reset to true on each load; PolicyDataBind clears it when no level is chosen or the query
    /// returns no rows, and butGo_Click reads it to decide between showing the OK button and the
    /// no-record alert.
    /// </summary>
    bool checkRecordExists;
    /// <summary>
    /// Set only when PolicyDataBind finds no organization level, so butGo_Click stops without
    /// adding the no-record alert on top of the level message.
    /// </summary>
    bool checkLevel;
    int LevelID;
    int loginEmployeeId;
    /// <summary>
    /// InsertEmployeeDetails adds one to this after insert calls and tests it for zero at its end;
    /// a new page object is built per request, so it starts at zero each time.
    /// </summary>
    int count;

    protected override void Page_Load(object sender, System.EventArgs e)
    {
        // The base page load runs before any of this page's setup.
        base.Page_Load(sender, e);
        checkRecordExists = true;
        string str, lang;
        // With no language in the session, the opener is reloaded and the popup closes itself. The
        // rest of Page_Load is skipped in that case, since it uses rm.
        if (Session["Session_ActiveLanguage"] == null)
        {
            str = "<script language=\"javascript\">";
            str += "opener.focus();";
            str += "opener.location.href = opener.location + '?fl=1';";
            str += "self.close();";
            str += "</script>";
            Response.Write(str);
            return;
        }
        else
        {
            // int.Parse throws if EmpAutoID is missing or not numeric, so the popup requires a
            // logged-in session.
            loginEmployeeId = int.Parse(Session["EmpAutoID"].ToString());
            lang = Convert.ToString(Session["Session_ActiveLanguage"]);
            // The session language is the resource base name, for example "Resources.Resource_AR",
            // which loadcss tests for.
            rm = new ResourceManager(lang, Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Text direction for the form comes from the resource file, so each language decides
            // its own left-to-right or right-to-left layout.
            aspnetForm.Attributes.CssStyle.Add("Direction", rm.GetString("Direction", ci));
            LoadStrings(ci);

        }

        // Dropdowns, the hidden OK button and the stylesheets are set only on the first load of
        // the popup.
        if (!Page.IsPostBack)
        {
            fillLeavePolicyddl();
            FillDesignation();
            btn_done1.Visible = false;
            loadcss();
        }

        // Runs on every request, postbacks included, so the client functions always receive the
        // localized alert texts. The GetString calls without ci use the thread's UI culture.
        string strAlertRecord = "";
        strAlertRecord += "<script language='javascript'>";
        strAlertRecord += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strAlertRecord += "SelectLeavePolicy('" + rm.GetString("Alert_SelectLeavePolicy", ci) + "');";
        strAlertRecord += "SetAlertMessages_DeleteRestore('"
            + rm.GetString("Alert_ConfirmDelete") + "','"
            + rm.GetString("Alert_SelectItemsToDelete") + "','"
            + rm.GetString("Alert_ConfirmDeletePermanent") + "','"
            + rm.GetString("Alert_Areyousuretorestore") + "','"
            + rm.GetString("Alert_SelectItemsToRestore") + "','"
            + rm.GetString("Alert_SelectItemToForwarded") + "','"
            + rm.GetString("Alert_SelectItemToApproved") + "');";
        strAlertRecord += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strAlertRecord);
    }

    /// <summary>
    /// Chooses the right-to-left stylesheet set when the language is "Resources.Resource_AR" and
    /// the standard set otherwise; fonts.css is shared by both.
    /// </summary>
    private void loadcss()
    {
        string lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Reassigns the shared rm field from the session language.
        rm = new ResourceManager(lang, Assembly.Load("App_GlobalResources"));
        CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        htmlSelectpop.Attributes.Add("dir", rm.GetString("Direction", ci));
        if (lang == "Resources.Resource_AR")
        {
            stylebootstrap.Attributes.Add("Href", "../bootstrap/css/bootstrap-rtl.min.css");
            stylefontawesome.Attributes.Add("Href", "../bootstrap/font-awesome/css/font-awesome-rtl.css");
            styleAdminLTE.Attributes.Add("Href", "../dist/css/AdminLTE.min-rtl.css");
            stylecustom.Attributes.Add("Href", "../dist/css/custom-rtl.css");
            stylefonts.Attributes.Add("Href", "../dist/css/fonts.css");
            styleAutocomp.Attributes.Add("Href", "../bootstrap/css/autoCompleteNew-rtl.css");
            styleselect2.Attributes.Add("Href", "../plugins/select2/select2.min-rtl.css");

        }
        else
        {
            stylebootstrap.Attributes.Add("Href", "../bootstrap/css/bootstrap.min.css");
            stylefontawesome.Attributes.Add("Href", "../bootstrap/font-awesome/css/font-awesome.css");
            styleAdminLTE.Attributes.Add("Href", "../dist/css/AdminLTE.min.css");
            stylecustom.Attributes.Add("Href", "../dist/css/custom.css");
            stylefonts.Attributes.Add("Href", "../dist/css/fonts.css");
            styleAutocomp.Attributes.Add("Href", "../bootstrap/css/autoCompleteNew.css");
            styleselect2.Attributes.Add("Href", "../plugins/select2/select2.min.css");
        }
    }

    /// <summary>
    /// Queries employees for the level held in Session["currentSession"] with the page's filters
    /// and binds the result to the grid, showing or hiding the grid and OK button and setting
    /// checkRecordExists and checkLevel for butGo_Click.
    /// </summary>
    public void PolicyDataBind()
    {
        // Convert.ToInt32 gives 0 for a null session value, so a missing level takes the same path
        // as level 0.
        LevelID = Convert.ToInt32(Session["currentSession"]);

        Rpt_Common common = new Rpt_Common();
        string OrgStructureID = "";
        if (LevelID != 0)
        {
            OrgStructureID = common.getNodes(LevelID, Convert.ToString(Session["LevelRights"]));
            lblError.Text = "";
        }
        else
        {
            // The data source ID is cleared before binding so the grid binds to nothing and shows
            // no rows.
            grv_Shift.DataSourceID = "";
            grv_Shift.DataBind();
            divShift.Visible = false;
            btn_done1.Visible = false;
            base.Message(rm.GetString("Alert_Selectallorganizationlevels", ci));
            checkLevel = true;
            checkRecordExists = false;
            return;
        }

        // DropDownList.Text returns the selected value; "0" is the placeholder item that
        // fillLeavePolicyddl inserts at the top.
        if (ddlLeavePolicy.Text.Equals("0"))
        {
            LeavePolicy = null;

        }
        else
        {

            int isValid = 0; LeavePolicy = ddlLeavePolicy.SelectedItem.Text.ToString();
            if (LeavePolicy != "")
            {
                // The selected policy name is checked against the level: when the returned value
                // differs from LevelID, a message is shown and the method returns before querying,
                // so the grid keeps its earlier binding.
                isValid = objEmployeeEventData.ValidateSelectedLeavePolicy(LeavePolicy);
                if (isValid != LevelID)
                {
                    base.Message("Select Valid Leave Policy Name");
                    return;
                }
            }
        }
        string LeaveYear;
        // Session["GPLeavePolicy"] holds the policy name stored by butGo_Click, and it is passed
        // on in the LeaveYear argument.
        if (Session["GPLeavePolicy"] != null)
        {
            LeaveYear = Session["GPLeavePolicy"].ToString();

        }
        else
        {
            LeaveYear = null;
        }


        int includeAllocated = 0;
        // A checked rbtnNotAllocated sends 1 in includeAllocated; otherwise 0 is sent.
        if (rbtnNotAllocated.Checked == true)
            includeAllocated = 1;

        // The designation is passed only when its selected value is above zero, otherwise null;
        // Convert.ToInt32 throws if that value is not numeric.
        ds = objEmployeeEventData.Select_EmployeeForGroupPolicy(Convert.ToInt32(Session["EmpAutoId"]), OrgStructureID, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), Convert.ToInt32(ddlDesignation.SelectedValue) > 0 ? Convert.ToString(ddlDesignation.SelectedValue) : null, LeaveYear, LevelID, Convert.ToString(txtEmpCodeID.Text), Convert.ToString(txtEmployeeName.Text), includeAllocated);

        if (ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                grv_Shift.DataSource = ds.Tables[0];
                grv_Shift.DataBind();
                // The full row count is kept for grv_Check_CheckedChanged, which compares it with
                // the number of ticked rows.
                Session["TotalEmployees"] = ds.Tables[0].Rows.Count;
                divShift.Visible = true;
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
        // The header row exists only after rows were bound, which is when checkRecordExists is
        // still true; the header box is restored from Session["SelectAllStatus"], set to "False"
        // by butGo_Click and to the header state when paging.
        if (checkRecordExists)
        {
            CheckBox cbchkall = new CheckBox();
            cbchkall = (CheckBox)grv_Shift.HeaderRow.Cells[0].FindControl("checkall");
            cbchkall.Checked = Convert.ToBoolean(Session["SelectAllStatus"].ToString());
        }
    }
    /// <summary>
    /// After a page is rebound, ticks each row whose code is in Session["EmployeeIds"] and removes
    /// that code from the string, so a code is held either by a ticked row on screen or in the
    /// string, and paging away adds it back.
    /// </summary>
    public void CheckEmployeeId_CheckBox()
    {
        string str = "";
        str = (string)Session["EmployeeIds"];
        // Example with "A1,B22,C3" and row B22: 9 > 3, ",B22," is found at 2, and Remove(2, 4)
        // leaves "A1,C3".
        int oldStrLen = str.Length;

        char[] splitter = { ',' };

        // Split on the comma gives exact codes, so the comparison below matches whole codes and
        // not parts of them.
        String[] arrValues = str.Split(splitter);
        CheckBox cb = new CheckBox();
        foreach (GridViewRow gvrow in grv_Shift.Rows)
        {
            string strid = ((Label)gvrow.FindControl("lbl_EmpId")).Text.ToString();
            foreach (string myvalue in arrValues)
            {
                // if grid values equals to array values , the checkbox become checked.
                if (myvalue == strid)
                {
                    cb = (CheckBox)gvrow.Cells[0].FindControl("deletethis");
                    cb.Checked = true;
                    int strLen = strid.Length;
                    if (oldStrLen > strLen)
                    {
                        int matchIndex = str.IndexOf("," + myvalue + ",");
                        if (matchIndex != -1)
                        {
                            str = str.Remove(matchIndex, (strLen + 1));
                        }
                        else if (((str.IndexOf(myvalue + ",")) != -1) && ((str.IndexOf(myvalue + ",") == 0)))
                        {
                            // A code at the start is followed by a comma: for "A1,C3" and row A1,
                            // Remove(0, 3) leaves "C3".
                            str = str.Remove(0, (strLen + 1));
                        }
                        else if (((str.IndexOf("," + myvalue)) != -1) && ((str.IndexOf("," + myvalue)) + strLen + 1 == oldStrLen))
                        {
                            // A code at the end is preceded by a comma: for "A1,C3" and row C3,
                            // ",C3" sits at 2 and 2 + 2 + 1 = 5 is the length, so Substring(0, 2)
                            // leaves "A1".
                            str = str.Substring(0, oldStrLen - (strLen + 1));
                        }
                    }
                    else
                    {
                        // When the string is no longer than the code, it holds only that code and
                        // the replace empties it.
                        str = str.Replace(strid, "");
                    }
                    // The new length must be kept so the next row's position checks use the
                    // shortened string.
                    oldStrLen = str.Length;
                    Session["EmployeeIds"] = str;

                    // After the first match the row is done and the next grid row is checked.
                    break;

                }
            }
        }
    }

    /// <summary>
    /// Moves ticked codes of the current page into Session["EmployeeIds"], saves the header state,
    /// then rebinds the new page and re-ticks rows held in the string.
    /// </summary>
    protected void grv_Shift_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grv_Shift.EnableViewState = true;
        string empId = "";

        CheckBox cbDEL = new CheckBox();
        foreach (GridViewRow gvrow in grv_Shift.Rows)
        {
            cbDEL = (CheckBox)gvrow.Cells[0].FindControl("deletethis");

            if (cbDEL.Checked)
            {
                if (empId == "")
                {
                    empId = ((Label)gvrow.FindControl("lbl_EmpId")).Text.ToString();

                }
                else
                {
                    empId = empId + "," + ((Label)gvrow.FindControl("lbl_EmpId")).Text.ToString();
                }
            }

        }

        // Session["EmployeeIds"] must already be set, as butGo_Click does, or ToString throws.
        if (Session["EmployeeIds"].ToString() == "")
        {
            Session["EmployeeIds"] = empId;
        }
        else
        {
            // An empty page result is skipped so no stray comma is added.
            if (empId != "")
            {
                Session["EmployeeIds"] = Session["EmployeeIds"] + "," + empId;
            }
        }

        {
            CheckBox cb = new CheckBox();
            cb = (CheckBox)grv_Shift.HeaderRow.Cells[0].FindControl("checkall");
            // The header state must be read before PolicyDataBind rebinds the grid, because
            // PolicyDataBind restores the header from this session value.
            Session["SelectAllStatus"] = cb.Checked;
            // The new page index is set before binding so the rebind shows the requested page.
            grv_Shift.PageIndex = e.NewPageIndex;
            PolicyDataBind();
            CheckEmployeeId_CheckBox();
        }
    }

    /// <summary>
    /// Saves the selected employees against the chosen policy, refreshes the logged-in user's
    /// details in session and closes the popup by script.
    /// </summary>
    protected void btn_done1_Click(object sender, EventArgs e)
    {
        if (Session["currentSession"] != null && Convert.ToString(Session["currentSession"]) != string.Empty)
        {
            // The policy's value is parsed as a 16-bit integer and kept in session.
            int EmployeeLeavePolicy = Convert.ToInt16(ddlLeavePolicy.SelectedItem.Value);
            Session["PolicyID"] = EmployeeLeavePolicy;
            org_levelsEventData objOrgLevel = new org_levelsEventData();
            // The parent levels are loaded for the current level and the first row's LevelID is
            // compared with Session["previousCompanyId"].
            objOrgLevel.GetOrgParentLevels_FromID(Convert.ToInt32(Session["currentSession"]));
            DataSet ds1 = new DataSet();
            ds1 = objOrgLevel.GetOrgParentLevels();
            if (ds1 != null && ds1.Tables[0].Rows.Count > 0)
            {
                int ParentLevelId = Convert.ToInt32(ds1.Tables[0].Rows[0]["LevelID"].ToString());
                if (Convert.ToInt32(Session["previousCompanyId"]) == ParentLevelId)
                {
                    if (Session["GPLeavePolicy"] != string.Empty && Session["GPLeavePolicy"] != null)
                    {
                        // When the current policy name differs from the one saved on the last OK,
                        // the group-policy delete is called with the logged-in employee's id
                        // before the inserts.
                        if ((Convert.ToString(Session["OldLeavePolicy"]) != Convert.ToString(Session["GPLeavePolicy"])))
                        {
                            int empid = int.Parse(Session["EmpAutoID"].ToString());//employeeid
                            obj.DeleteEmpNameGroupPolicy(empid);
                        }
                    }
                    InsertEmployeeDetails();


                    Session["CheckRecordsAddInPopUP"] = "TEst";
                }
                else
                {
                    if (Session["GPLeavePolicy"] != string.Empty && Session["GPLeavePolicy"] != null)
                    {
                        if ((Convert.ToString(Session["OldLeavePolicy"]) != Convert.ToString(Session["GPLeavePolicy"])))
                        {
                            int empid = int.Parse(Session["EmpAutoID"].ToString());//employeeid
                            obj.DeleteEmpNameGroupPolicy(empid);
                        }
                    }
                    InsertEmployeeDetails();

                    Session["CheckRecordsAddInPopUP"] = "TEst";
                }
                // The current policy name is remembered so the next OK can tell whether it
                // changed.
                Session["OldLeavePolicy"] = Session["GPLeavePolicy"];
            }
        }

        DataSet ds = new DataSet();
        // Employee details for the logged-in user are reloaded after the inserts and kept in
        // session.
        ds = obj.SelectEmployeeDetails(loginEmployeeId);
        Session["EmpDetails"] = ds;

        string str1 = "<script language=\"javascript\">";
        // Appending '?fl=1' reloads the top window, and the parent's #myModal dialog is hidden
        // through its jQuery modal call.
        str1 += "window.top.location.href = window.top.location.href + '?fl=1';";
        str1 += "parent.$('#myModal').modal('hide');";
        str1 += "</script>";
        Session["GroupLeavePolicyAvailable"] = "Allowed";

        Response.Write(str1);
    }

    /// <summary>
    /// Re-runs the employee query and inserts each selected employee, taking selections from ticked
    /// rows on the current page and from the codes held in Session["EmployeeIds"] for other pages.
    /// </summary>
    protected void InsertEmployeeDetails()
    {
        int Employee_Id = 0;
        int i = 0;
        string Employee_Code_Id = string.Empty;
        string Employee_Name = string.Empty;
        string Employee_JoinDate = string.Empty;
        string Level_Id = string.Empty;
        // The pending codes from other pages, split below into single codes.
        string deletedIds = Session["EmployeeIds"].ToString();

        char[] splitter = { ',' };
        String[] deletedValues = deletedIds.Split(splitter);

        LevelID = Convert.ToInt32(Session["currentSession"]);
        Rpt_Common common = new Rpt_Common();
        string OrgStructureID = "";
        if (LevelID != 0)
        {
            OrgStructureID = common.getNodes(LevelID, Convert.ToString(Session["LevelRights"]));
        }


        string LeaveYear;
        if (Session["GPLeavePolicy"] != null)
        {
            LeaveYear = Session["GPLeavePolicy"].ToString();

        }
        else
        {
            LeaveYear = null;

        }

        int includeAllocated = 0;
        if (rbtnNotAllocated.Checked == true)
            includeAllocated = 1;

        // Same query as PolicyDataBind except that the designation is passed as null, so rows are
        // matched by code against a list not narrowed by designation.
        ds = objEmployeeEventData.Select_EmployeeForGroupPolicy(Convert.ToInt32(Session["EmpAutoId"]), OrgStructureID, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), null, LeaveYear, LevelID, Convert.ToString(txtEmpCodeID.Text), Convert.ToString(txtEmployeeName.Text), includeAllocated);

        // Tables[0] is read without a table count check, so the query must return at least one
        // table.
        int j = ds.Tables[0].Rows.Count;
        CheckBox cb = new CheckBox();
        CheckBox cb1 = new CheckBox();
        cb1 = (CheckBox)grv_Shift.HeaderRow.Cells[0].FindControl("checkall");
        // With the header box ticked, the whole result is inserted when every row fits on the
        // current page; example: 8 result rows on a page of 10 gives 8 == 8, so all 8 are
        // inserted.
        if (cb1.Checked == true)
        {
            if (ds.Tables[0].Rows.Count == grv_Shift.Rows.Count)
            {
                foreach (DataRow dtrow in ds.Tables[0].Rows)
                {
                    Employee_Id = Convert.ToInt32(dtrow["Employee_Id"].ToString());
                    Employee_Code_Id = dtrow["Employee_Code_Id"].ToString();
                    Employee_Name = dtrow["Employee Name"].ToString();
                    // In a .NET custom format the "/" is the current culture's date separator.
                    string abc = (Convert.ToDateTime(dtrow["DateOfJoining"])).ToString("yyyy/MM/dd");
                    Employee_JoinDate = abc;
                    Level_Id = dtrow["LevelID"].ToString();
                    // Single quotes in the name are doubled before it is passed on.
                    obj.InsertEmpDetails(Employee_Id, Employee_Code_Id, Employee_Name.Replace("'", "''"), loginEmployeeId, Employee_JoinDate, Convert.ToInt32(Level_Id));
                    count++;
                }
            }
            else
            {

                // Otherwise the ticked rows on this page are inserted first, each matched by code
                // against every result row.
                foreach (GridViewRow gvrow in grv_Shift.Rows)
                {
                    cb = (CheckBox)gvrow.Cells[0].FindControl("deletethis");
                    if (cb.Checked)
                    {
                        Employee_Code_Id = ((Label)gvrow.FindControl("lbl_EmpId")).Text.ToString();
                        for (i = 0; i < j; i++)
                        {
                            if (ds.Tables[0].Rows[i]["Employee_Code_Id"].ToString() == Employee_Code_Id)
                            {
                                Employee_Id = Convert.ToInt32(ds.Tables[0].Rows[i]["Employee_Id"].ToString());
                                Employee_Code_Id = ds.Tables[0].Rows[i]["Employee_Code_Id"].ToString();
                                Employee_Name = ds.Tables[0].Rows[i]["Employee Name"].ToString();
                                string abc = (Convert.ToDateTime(ds.Tables[0].Rows[i]["DateOfJoining"])).ToString("yyyy/MM/dd");
                                Employee_JoinDate = abc;
                                Level_Id = ds.Tables[0].Rows[i]["LevelID"].ToString();
                                obj.InsertEmpDetails(Employee_Id, Employee_Code_Id, Employee_Name.Replace("'", "''"), loginEmployeeId, Employee_JoinDate, Convert.ToInt32(Level_Id));
                                count++;
                            }
                        }
                    }

                }
                // Then each code held from other pages is matched against the result and inserted;
                // an empty string matches no row.
                foreach (string myvalue in deletedValues)
                {
                    for (i = 0; i < j; i++)
                    {
                        if (ds.Tables[0].Rows[i]["Employee_Code_Id"].ToString() == myvalue)
                        {
                            Employee_Id = Convert.ToInt32(ds.Tables[0].Rows[i]["Employee_Id"].ToString());
                            Employee_Code_Id = ds.Tables[0].Rows[i]["Employee_Code_Id"].ToString();
                            Employee_Name = ds.Tables[0].Rows[i]["Employee Name"].ToString();
                            string abc = (Convert.ToDateTime(ds.Tables[0].Rows[i]["DateOfJoining"])).ToString("yyyy/MM/dd");
                            Employee_JoinDate = abc;
                            Level_Id = ds.Tables[0].Rows[i]["LevelID"].ToString();
                            obj.InsertEmpDetails(Employee_Id, Employee_Code_Id, Employee_Name.Replace("'", "''"), loginEmployeeId, Employee_JoinDate, Convert.ToInt32(Level_Id));
                            count++;
                        }
                    }
                }
            }
        }
        else
        {
            foreach (GridViewRow gvrow in grv_Shift.Rows)
            {
                cb = (CheckBox)gvrow.Cells[0].FindControl("deletethis");
                if (cb.Checked)
                {
                    Employee_Code_Id = ((Label)gvrow.FindControl("lbl_EmpId")).Text.ToString();
                    for (i = 0; i < j; i++)
                    {
                        if (ds.Tables[0].Rows[i]["Employee_Code_Id"].ToString() == Employee_Code_Id)
                        {
                            Employee_Id = Convert.ToInt32(ds.Tables[0].Rows[i]["Employee_Id"].ToString());
                            Employee_Code_Id = ds.Tables[0].Rows[i]["Employee_Code_Id"].ToString();
                            Employee_Name = ds.Tables[0].Rows[i]["Employee Name"].ToString();
                            string abc = (Convert.ToDateTime(ds.Tables[0].Rows[i]["DateOfJoining"])).ToString("yyyy/MM/dd");
                            Employee_JoinDate = abc;
                            Level_Id = ds.Tables[0].Rows[i]["LevelID"].ToString();

                            obj.InsertEmpDetails(Employee_Id, Employee_Code_Id, Employee_Name.Replace("'", "''"), loginEmployeeId, Employee_JoinDate, Convert.ToInt32(Level_Id));
                            count++;
                        }
                    }
                }

            }
            foreach (string myvalue in deletedValues)
            {
                for (i = 0; i < j; i++)
                {
                    if (ds.Tables[0].Rows[i]["Employee_Code_Id"].ToString() == myvalue)
                    {
                        Employee_Id = Convert.ToInt32(ds.Tables[0].Rows[i]["Employee_Id"].ToString());
                        Employee_Code_Id = ds.Tables[0].Rows[i]["Employee_Code_Id"].ToString();
                        Employee_Name = ds.Tables[0].Rows[i]["Employee Name"].ToString();
                        string abc = (Convert.ToDateTime(ds.Tables[0].Rows[i]["DateOfJoining"])).ToString("yyyy/MM/dd");
                        Employee_JoinDate = abc;

                        Level_Id = ds.Tables[0].Rows[i]["LevelID"].ToString();

                        obj.InsertEmpDetails(Employee_Id, Employee_Code_Id, Employee_Name.Replace("'", "''"), loginEmployeeId, Employee_JoinDate, Convert.ToInt32(Level_Id));
                    }
                }
            }
        }
        // When the policy is the same object held as OldLeavePolicy and count is still zero, the
        // stored policy is cleared.
        if (Session["GPLeavePolicy"] == Session["OldLeavePolicy"] && count == 0)
        {
            Session["GPLeavePolicy"] = null;
        }
    }

    /// <summary>
    /// Starts a new search: clears selection state, moves the chosen level from parentLevelId into
    /// currentSession and stores the policy name before binding.
    /// </summary>
    protected void butGo_Click(object sender, EventArgs e)
    {
        Session["SelectAllStatus"] = "False";
        Session["EmployeeIds"] = "";
        // parentLevelId is cleared below, so a second Go without a new value there sets
        // currentSession to null and PolicyDataBind reports that all levels must be selected.
        Session["currentSession"] = Session["parentLevelId"];
        // Compares the shown text, not the value, with "-Select-"; any other text is stored as the
        // policy name.
        if (ddlLeavePolicy.SelectedItem.Text != "-Select-")
        {
            Session["GPLeavePolicy"] = ddlLeavePolicy.SelectedItem.Text.ToString();

        }
        else
        {
            Session["GPLeavePolicy"] = null;
        }

        Session["parentLevelId"] = null;
        PolicyDataBind();
        // PolicyDataBind has already shown the level message, so nothing more is done.
        if (checkLevel == true)
            return;

        if (checkRecordExists)
        {
            btn_done1.Visible = true;

        }
        else
        {
            btn_done1.Visible = false;

            // With no rows, a localized alert is registered and the grid is hidden.
            string RedirectScript = "<script language='javascript'>";
            RedirectScript += "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
            RedirectScript += "</script>";
            Page.RegisterStartupScript("Display Message ShiftAllocationAdd", RedirectScript);
            divShift.Visible = false;
        }
    }
    /// <summary>
    /// Column indices 1 to 3 follow the grid's column order; column 0 holds the check boxes that
    /// the handlers find in Cells[0].
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        butGo.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Go", ci);
        btn_done1.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Ok", ci);
        grv_Shift.Columns[1].HeaderText = rm.GetString("email_EmployeeId", ci);
        grv_Shift.Columns[2].HeaderText = rm.GetString("email_EmployeeName", ci);
        grv_Shift.Columns[3].HeaderText = rm.GetString("EmployeeMaster_DateOfJoining", ci);
        lblLeavePolicy.Text = rm.GetString("Employee_LeavePolicy", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);

        lblFilter.Text = rm.GetString("lblFilter", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
    }

    /// <summary>
    /// Ticking the header appends the codes of every result row not on the current page to
    /// Session["EmployeeIds"]; unticking empties the string. Either way every row on the page then
    /// takes the header's state.
    /// </summary>
    protected void grv_CheckAll_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox grv_chk = new CheckBox();
        grv_chk = (CheckBox)grv_Shift.HeaderRow.Cells[0].FindControl("checkall");

        string newEmpIds = string.Empty;

        if (grv_chk.Checked)
        {
            newEmpIds = GetEmployeeIdsInOtherPagesOfGrid();
            if (Session["EmployeeIds"].ToString() == "")
            {
                Session["EmployeeIds"] = newEmpIds;
            }
            else
            {
                if (newEmpIds != "")
                {
                    Session["EmployeeIds"] = Session["EmployeeIds"] + "," + newEmpIds;
                }
            }
        }
        else
        {
            // Unticking the header drops held codes from all pages, not just this one.
            Session["EmployeeIds"] = string.Empty;

        }
        foreach (GridViewRow gvrow in grv_Shift.Rows)
        {

            CheckBox cb = new CheckBox();
            cb = (CheckBox)gvrow.Cells[0].FindControl("deletethis");
            cb.Checked = ((CheckBox)sender).Checked;
        }
    }

    /// <summary>
    /// Keeps the header box in step when one row box changes: unticking clears the header, and
    /// ticking sets it only when every employee in the result is selected.
    /// </summary>
    protected void grv_Check_CheckedChanged(object sender, EventArgs e)
    {

        string newEmpIds = string.Empty;

        int deleteThis_Count = 0;
        int totalRecordsInOnePage = grv_Shift.PageSize;
        int pageCount = grv_Shift.PageCount;
        bool Flag = false;

        CheckBox cb = new CheckBox();
        CheckBox grv_chk = new CheckBox();

        grv_chk = (CheckBox)grv_Shift.HeaderRow.Cells[0].FindControl("checkall");

        if (((CheckBox)sender).Checked == false)
        {
            grv_chk.Checked = false;
            // Unticking only clears the header; Session["EmployeeIds"] is left as it is.
            return;
        }


        foreach (GridViewRow gvrow in grv_Shift.Rows)
        {
            cb = (CheckBox)gvrow.Cells[0].FindControl("deletethis");
            if (cb.Checked == true)
            {
                deleteThis_Count++;
            }
        }

        // When the ticked count equals the full result, all employees are on this page and all are
        // ticked.
        if (Convert.ToInt32(Session["TotalEmployees"].ToString()) == deleteThis_Count)
        {
            grv_chk.Checked = true;
        }
        else if (deleteThis_Count > 0 && Convert.ToInt32(Session["TotalEmployees"].ToString()) > deleteThis_Count && Convert.ToInt32(Session["TotalEmployees"].ToString()) > totalRecordsInOnePage)
        {
            if (deleteThis_Count == totalRecordsInOnePage)
            {
                if (Session["EmployeeIds"] != null || Session["EmployeeIds"].ToString() != string.Empty)
                {
                    newEmpIds = GetEmployeeIdsInOtherPagesOfGrid();
                    char[] splitter = { ',' };
                    // Both lists are sorted so they can be compared position by position as sets
                    // of codes.
                    string[] EmployeeIdsArr = Session["EmployeeIds"].ToString().Split(splitter);
                    string[] newEmployeeIdsArr = newEmpIds.Split(splitter);

                    Array.Sort(EmployeeIdsArr);
                    Array.Sort(newEmployeeIdsArr);

                    // Flag becomes true only when the lengths match and every sorted entry is
                    // equal; the header is then ticked.
                    if (EmployeeIdsArr.Length == newEmployeeIdsArr.Length)
                    {
                        for (int i = 0; i < newEmployeeIdsArr.Length; i++)
                        {
                            if (EmployeeIdsArr[i] != newEmployeeIdsArr[i])
                            {
                                Flag = false;
                                break;
                            }
                            Flag = true;
                        }
                    }
                    if (Flag == true)
                    {
                        grv_chk.Checked = true;
                        return;
                    }


                }
            }
            else if (grv_Shift.PageIndex == pageCount - 1)
            {
                int totRecordsInLastPage = 0;
                // Rows on the last page: example with 25 employees, page size 10 and 3 pages gives
                // 25 - 10 * 2 = 5.
                totRecordsInLastPage = Convert.ToInt32(Session["TotalEmployees"].ToString()) - (totalRecordsInOnePage * (pageCount - 1));
                if (deleteThis_Count == totRecordsInLastPage)
                {
                    if (Session["EmployeeIds"] != null || Session["EmployeeIds"].ToString() != string.Empty)
                    {
                        newEmpIds = GetEmployeeIdsInOtherPagesOfGrid();
                        char[] splitter = { ',' };
                        string[] EmployeeIdsArr = Session["EmployeeIds"].ToString().Split(splitter);
                        string[] newEmployeeIdsArr = newEmpIds.Split(splitter);

                        Array.Sort(EmployeeIdsArr);
                        Array.Sort(newEmployeeIdsArr);

                        if (EmployeeIdsArr.Length == newEmployeeIdsArr.Length)
                        {
                            for (int i = 0; i < newEmployeeIdsArr.Length; i++)
                            {
                                if (EmployeeIdsArr[i] != newEmployeeIdsArr[i])
                                {
                                    Flag = false;
                                    break;
                                }
                                Flag = true;
                            }
                        }
                        if (Flag == true)
                        {
                            grv_chk.Checked = true;
                        }
                    }


                }
            }
        }
    }

    /// <summary>
    /// Re-runs the PolicyDataBind query with the same filters and returns the comma-joined codes of
    /// result rows not shown on the current grid page; example: result E1 to E5 with E1 and E2 on
    /// screen returns "E3,E4,E5".
    /// </summary>
    protected string GetEmployeeIdsInOtherPagesOfGrid()
    {
        LevelID = Convert.ToInt32(Session["currentSession"]);
        Rpt_Common common = new Rpt_Common();
        string OrgStructureID = "";
        if (LevelID != 0)
        {
            OrgStructureID = common.getNodes(LevelID, Convert.ToString(Session["LevelRights"]));
        }


        string LeaveYear;
        if (Session["GPLeavePolicy"] != null)
        {
            LeaveYear = Session["GPLeavePolicy"].ToString();

        }
        else
        {
            LeaveYear = null;

        }


        int includeAllocated = 0;
        if (rbtnNotAllocated.Checked == true)
            includeAllocated = 1;

        // The result replaces the shared ds field.
        ds = objEmployeeEventData.Select_EmployeeForGroupPolicy(Convert.ToInt32(Session["EmpAutoId"]), OrgStructureID, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), Convert.ToInt32(ddlDesignation.SelectedValue) > 0 ? Convert.ToString(ddlDesignation.SelectedValue) : null, LeaveYear, LevelID, Convert.ToString(txtEmpCodeID.Text), Convert.ToString(txtEmployeeName.Text), includeAllocated);


        string empIds = string.Empty;
        string gridEmployeeIds = string.Empty;

        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            bool inGrid = false;
            // Each result row is compared with every grid row, so the cost is result rows times
            // page size.
            foreach (GridViewRow gvrow in grv_Shift.Rows)
            {
                gridEmployeeIds = ((Label)gvrow.FindControl("lbl_EmpId")).Text.ToString();
                if (gridEmployeeIds == dr["Employee_Code_Id"].ToString())
                {
                    inGrid = true;
                    break;
                }
            }
            if (inGrid)
                continue;

            // The first code is written without a leading comma; an empty result or a fully shown
            // result returns an empty string.
            if (empIds == "")
            {
                empIds = dr["Employee_Code_Id"].ToString();
            }
            else
            {
                empIds = empIds + "," + dr["Employee_Code_Id"].ToString();
            }
        }
        return empIds;
    }
    /// <summary>
    /// Data rows only: the join date is parsed with the current culture and shown in the format
    /// held in Session["MDateFormat"].
    /// </summary>
    protected void grv_Shift_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lbl_EmpDOJ = (Label)e.Row.Cells[3].FindControl("lbl_EmpDateOfJoining");
            lbl_EmpDOJ.Text = Convert.ToDateTime(lbl_EmpDOJ.Text.ToString()).ToString(Session["MDateFormat"].ToString());

        }
    }

    /// <summary>
    /// Binds designations by TitleName and TitleId; the dataset is disposed after DataBind has
    /// created the items.
    /// </summary>
    private void FillDesignation()
    {

        DataSet ds = new DataSet();
        ds = objEmployeeEventData.select_CommonDesignation();

        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = ds;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();

            }
            ds.Dispose();

            foreach (ListItem li in this.ddlDesignation.Items)
            {
                // The title attribute gives each option its full text as a browser tooltip.
                li.Attributes.Add("title", li.Text);
            }
        }

    }

    /// <summary>
    /// Binds leave policies by PolicyName and Policy_Id and inserts a localized placeholder with
    /// value "0" at the top; it reads rm, so it must run after Page_Load has set it.
    /// </summary>
    private void fillLeavePolicyddl()
    {
        DataSet ds = new DataSet();
        ds = objLeave.SelectAllLeavePolicy(string.Empty);
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlLeavePolicy.DataSource = ds;
                ddlLeavePolicy.DataTextField = "PolicyName";
                ddlLeavePolicy.DataValueField = "Policy_Id";
                ddlLeavePolicy.DataBind();
            }

            // The placeholder is inserted even when no policies are returned, as long as the
            // dataset is not null.
            ListItem li1 = new ListItem();
            li1.Value = "0";
            li1.Text = rm.GetString("Select", ci);
            ddlLeavePolicy.Items.Insert(0, li1);
            ds.Dispose();
            foreach (ListItem li in this.ddlLeavePolicy.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }


    }
}
