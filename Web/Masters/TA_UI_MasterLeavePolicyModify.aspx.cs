/*
 * Edits one existing leave policy. The page loads the policy named by the Policy_Id query value,
 * shows its header settings (name, permission hours, overtime options, employee filters) and
 * builds a table with one row per leave type from controls created in code; on save it validates
 * the rows, updates the policy and rewrites its detail rows. The leave-type, policy and detail
 * DataSets are cached in session so that Page_Init and Page_Load can recreate the same rows with
 * the same control IDs on each postback and read the posted values back. Each row control is named
 * by a prefix plus the row's index in the table, with the header at index 0, and every read and
 * write relies on that naming. The View button swaps the leave-type set and rebuilds the table,
 * and a static flag kept in view state decides whether Page_Init binds the table on a first
 * request.
 */
using System;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Master_TA_UI_MasterLeavePolicyModify : Base.BasePage
{
    /// <summary>
    /// Header cell classes: the narrow and wide variants append a width class to the same base
    /// class, and AddHeaderCell applies whichever one it is given.
    /// </summary>
    private const string HeaderCss = "lvepo-tblhdr";
    private const string NarrowHeaderCss = "lvepo-tblhdr lve-tblwid1";
    private const string WideHeaderCss = "lvepo-tblhdr lve-tblwid2";
    /// <summary>
    /// Used both by the Back button and by the script that runs after a successful save.
    /// </summary>
    private const string LeavePolicyListPage = "TA_UI_MasterLeavePolicyList.aspx";

    /// <summary>
    /// Raw category, type and religion values read from the policy row by BindPolicyDetails. They
    /// live only for the current request and are copied into session by Page_Load on the first
    /// request, after BindPolicyDetails has set them.
    /// </summary>
    private string ddlEmpCategory;
    private string ddlEmpType;
    private string ddlReligion;
    /// <summary>
    /// Policy being edited, read from the Policy_Id query value on every load; Convert.ToInt32
    /// turns a missing value into 0.
    /// </summary>
    private int intPolicyID;
    /// <summary>
    /// Session EmpAutoID, passed to the data layer with every update and insert made by this page.
    /// </summary>
    private int EmployeeID;
    /// <summary>
    /// Set row by row inside LeavePolicy. btn_save_Click resets it to true before validation and
    /// reads the value left behind afterwards.
    /// </summary>
    private bool checkApplicableDaysExist;
    private bool blApplicable;
    /// <summary>
    /// Results of LeavePolicy's nonzero checks; each one is overwritten per row, so it only
    /// describes the row being examined.
    /// </summary>
    private bool checkMaxDaysSpellExist;
    private bool checkMinDaysSpellExist;
    private bool checkSpellPerYearExist;
    private bool checkCalcFactorExists;
    private bool checkMinWorkedDaysExists;
    /// <summary>
    /// Filled by LoadResources and read by Resource, LoadStrings and RegisterAlertMessages, so
    /// LoadResources must run before any text lookup in a request.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Because the field is static, one value is shared by every instance of this page in the
    /// process; SaveViewState and LoadViewState also carry it through view state between postbacks.
    /// </summary>
    private static bool shouldCreateControl;

    private string gstrUserGroupName = string.Empty;
    private cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Data-layer object behind every read and write of policies, details and leave types on this
    /// page.
    /// </summary>
    private LeaveEventData objLeave = new LeaveEventData();
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Holds the header row at index 0 and one row per leave type from index 1. It is a new object
    /// on every request, so its rows must be rebuilt each time before posted values can be read.
    /// </summary>
    private Table tbl_LeavePolicy = new Table();
    /// <summary>
    /// Leave types used to build rows; restored from session on postback so the recreated rows
    /// match the ones the browser posted.
    /// </summary>
    private DataSet ds_LeaveType = new DataSet();
    private DataSet ds_LeavePolicy = new DataSet();
    private DataSet ds_leavePolicyDetails = new DataSet();

    /// <summary>
    /// Runs before Page_Load. On a postback it restores the cached DataSets. On a first request it
    /// may bind the table early, depending on the static flag.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        if (IsPostBack)
        {
            // Resources must be loaded before anything in this request asks for localized text;
            // Page_Load loads them again later.
            LoadResources();
            if (Session["LeaveType"] != null)
            {
                ds_LeaveType = (DataSet)Session["LeaveType"];
            }
            if (Session["LeavePolicy"] != null)
            {
                ds_LeavePolicy = (DataSet)Session["LeavePolicy"];
            }
            if (Session["LeavePolicyDetails"] != null)
            {
                ds_leavePolicyDetails = (DataSet)Session["LeavePolicyDetails"];
            }
        }
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // On a first request no view state has been loaded, so shouldCreateControl holds whatever
        // this process last stored in the static field; for example, it is true after
        // BindPolicyDetails has run and false after a save.
        if (!IsPostBack)
        {
            if (shouldCreateControl)
            {
                // Table_Creation loads resources itself because this path runs before Page_Load
                // has done so.
                tbl_LeavePolicy.Rows.Clear();
                Table_Creation();
                BindPolicyDetails();
            }
            // Lets Page_Load build the leave-type rows; btn_View_Click sets it to false when the
            // chosen filters return no leave types.
            ViewState["NotModifyInCategory"] = true;
            // The number 196 is the same one UserRights passes to the rights check.
            objCommon.menu("LeaveMasters", "196");
        }
    }

    /// <summary>
    /// Runs on every request. It checks rights, loads the policy data, caches it in session,
    /// rebuilds the header and leave-type rows so posted values can be read, and on a first request
    /// replaces those rows with ones bound to the stored policy.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        LoadResources();
        LoadStrings(ci);
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"]);
        // With no modify right the user is redirected, and Response.Redirect with one argument
        // ends the request, so the rest of this method does not run.
        UserRights();
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        txt_PolicyName.Focus();
        intPolicyID = Convert.ToInt32(Request.QueryString["Policy_Id"]);
        hdfFilter.Value = Convert.ToString(intPolicyID);
        // When CheckLeavePolicy reports a nonzero count, the Save button is disabled and its
        // client-side click script is removed.
        if (objLeave.CheckLeavePolicy(intPolicyID) > 0)
        {
            btn_save.Enabled = false;
            btn_save.OnClientClick = null;
        }
        // All three sets are fetched on every load, but the session copies take precedence below
        // when they exist.
        ds_LeavePolicy = objLeave.SelectLeavePolicyByID(intPolicyID, gstrUserGroupName);
        ds_leavePolicyDetails = objLeave.SelectLeavePolicyDetails(intPolicyID);
        ds_LeaveType = objLeave.SelectLeaveTypeDetails("");
        // A cached leave-type set wins over the fresh one. This keeps the rows in step with what
        // was last shown, including a set chosen with View or bound by BindPolicyDetails.
        if (Session["LeaveType"] != null)
        {
            ds_LeaveType = Session["LeaveType"] as DataSet;
        }
        else
        {
            Session["LeaveType"] = ds_LeaveType;
        }
        // Policy and detail sets are cached only when absent; ClearPolicySession empties them on
        // save and cancel so the next visit fetches them again.
        if (Session["LeavePolicy"] == null)
        {
            Session["LeavePolicy"] = ds_LeavePolicy;
        }
        if (Session["LeavePolicyDetails"] == null)
        {
            Session["LeavePolicyDetails"] = ds_leavePolicyDetails;
        }

        // Nineteen header cells, lined up with the row cells built below: the hidden leave-type-id
        // cell is not rendered, and the count-factor hidden field and service-period box follow
        // the week-option cell.
        tbl_LeavePolicy.CssClass = "td";
        TableHeaderRow header = new TableHeaderRow();
        AddHeaderCell(header, Resource("LeavePolicy_Applicable"), HeaderCss, true, true);
        AddHeaderCell(header, Resource("lbl_leavetype"), HeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_AppDays"), NarrowHeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_MaxDaysPerMon"), NarrowHeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_MaxDaysPerSpell"), NarrowHeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_MinDaysPerSpell"), NarrowHeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePlicy_SpellsPeryear"), HeaderCss, true, true);
        AddHeaderCell(header, Resource("lbl_LOP"), HeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_MaxLOP"), HeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_CountWeekoff"), WideHeaderCss, false, true, true);
        AddHeaderCell(header, Resource("LeavePlocy_Borrow"), HeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_CarryOver"), HeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_MaxAccDays"), HeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_Encash"), HeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_ApplAfterDays"), NarrowHeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_CalcFactor"), HeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_MinWorkDays"), HeaderCss, true, true);
        AddHeaderCell(header, Resource("lblCountFactor"), HeaderCss, false, true);
        AddHeaderCell(header, "Service Period - Avail", HeaderCss, true, true);
        tbl_LeavePolicy.Rows.Add(header);
        PH_DynmCtrl.Controls.Add(tbl_LeavePolicy);

        // Row numbers start at 1 because the header row has index 0. The number doubles as the
        // table index and the control ID suffix; for example, the third leave type becomes row 3
        // with IDs Applicable3, total3 and Max3.
        int rowNumber = 1;
        // True on a first request (set in Page_Init) and after a View that found rows; false only
        // after a View that returned nothing.
        if (Convert.ToBoolean(ViewState["NotModifyInCategory"]))
        {
            foreach (DataRow leaveType in ds_LeaveType.Tables[0].Rows)
            {
                TableRow row = new TableRow();
                row.CssClass = "lve-text lve-potablebg";
                AddCell(row, true, CreateApplicableCheckBox("Applicable" + rowNumber));

                TableCell typeCell = new TableCell();
                typeCell.Text = Convert.ToString(leaveType["LeaveType"]);
                typeCell.CssClass = "lve-clsl";
                row.Cells.Add(typeCell);

                // Applicable days accepts whole numbers up to three digits and is disabled for
                // leave types whose CountFactor is True, which use the calculation factor pair
                // instead.
                TextBox applicableDays = CreateNumberBox("total" + rowNumber, false, 3, "form-control lve-form1");
                if (Convert.ToString(leaveType["CountFactor"]) == "True")
                {
                    applicableDays.Enabled = false;
                }
                AddCell(row, true, applicableDays);
                AddCell(row, true, CreateNumberBox("MaxDaysPerMonth" + rowNumber, true, 5, "form-control lve-form1"));
                AddCell(row, true, CreateNumberBox("Max" + rowNumber, true, 5, "form-control lve-form1"));
                AddCell(row, true, CreateMinDaysBox(rowNumber));
                // Spells per year accepts whole numbers up to two digits, because
                // LeavePolicyDetails converts it with Convert.ToInt32.
                AddCell(row, true, CreateNumberBox("Spell" + rowNumber, false, 2, "form-control lve-form1"));

                // Loss-of-pay choice, Yes value 1 or No value 0; LeavePolicyDetails stores MaxLOP
                // only when Yes is selected.
                TableCell lossCell = AddCell(row, false, CreateLossList(rowNumber));
                lossCell.Style.Add("padding-left", "20px");

                // The maximum LOP box starts disabled; BindPolicyDetails enables it for rows whose
                // stored LossOfPay is True.
                TextBox maxLop = CreateNumberBox("MaxLOP" + rowNumber, true, 5, "form-control lve-form1");
                maxLop.Enabled = false;
                AddCell(row, true, maxLop);

                TableCell countCell = AddCell(row, false,
                    CreateOptionCheckBox("chkBefore" + rowNumber, Resource("LeavePolicy_Before"), true),
                    CreateOptionCheckBox("chkAfter" + rowNumber, Resource("LeavePolicy_After"), true),
                    CreateOptionCheckBox("chkInter" + rowNumber, Resource("LeavePolicy_Intervening"), true));
                TableCell borrowCell = AddCell(row, true, CreateFlagCheckBox("Borrow" + rowNumber));
                TableCell carryCell = AddCell(row, true, CreateFlagCheckBox("Carry" + rowNumber));
                TableCell accCell = AddCell(row, true, CreateNumberBox("Acc" + rowNumber, true, 5, "form-control  lve-form1"));
                TableCell encashCell = AddCell(row, true, CreateFlagCheckBox("Encash" + rowNumber));
                TableCell appAfterCell = AddCell(row, true, CreateNumberBox("AppAfter" + rowNumber, true, 5, "form-control  lve-form1"));

                // Calculation factor and minimum worked days apply only to CountFactor True types,
                // mirroring the applicable-days rule above.
                TextBox calcFactor = CreateNumberBox("calcFactor" + rowNumber, true, 5, "form-control  lve-form1");
                TextBox minWorkedDays = CreateNumberBox("MinWorkedDays" + rowNumber, true, 5, "textbox_short");
                if (Convert.ToString(leaveType["CountFactor"]) == "False")
                {
                    calcFactor.Enabled = false;
                    minWorkedDays.Enabled = false;
                }
                AddCell(row, true, calcFactor);
                AddCell(row, true, minWorkedDays);

                CheckBox weekDays = CreateOptionCheckBox("chkWeekDays" + rowNumber, Resource("LeavePolicy_WkDay"), true);
                CheckBox weekOff = CreateOptionCheckBox("chkWeekOff" + rowNumber, Resource("LeavePolicy_WkOff"), true);
                CheckBox leave = CreateOptionCheckBox("chkLeave" + rowNumber, Resource("LeaveApplication_Leave"), true);
                CheckBox holidays = CreateOptionCheckBox("chkHolidays" + rowNumber, Resource("Menu_Masters_Holidays"), true);
                // Sets which of the four week options can be changed, based on CountFactor; it
                // must run before the isWFH block below, which overrides it.
                ApplyCountFactor(leaveType, weekDays, weekOff, leave, holidays);
                AddCell(row, false, weekDays, weekOff, leave, holidays);

                // The leave-type id is taken from the first column of the row, while
                // BindPolicyDetails reads the LeaveType_Id column, so both must hold the same
                // value. The cell is not rendered, but LeavePolicyDetails reads the label text
                // back from it.
                TableCell typeIdCell = AddCell(row, false, CreateTypeLabel(rowNumber, Convert.ToString(leaveType[0])));
                typeIdCell.Visible = false;

                // Carries the CountFactor flag as True or False so that LeavePolicy can choose
                // which fields to require.
                HiddenField countFactor = CreateCountFactorField(rowNumber, leaveType);
                AddCell(row, false, countFactor);

                TableCell availCell = AddCell(row, true, CreateAvailTimesBox(rowNumber), CreateTimesLabel());
                tbl_LeavePolicy.Rows.Add(row);

                // Rows whose isWFH column is 1 lock most settings, tick and unlock week days, and
                // unlock the other week options. The hidden count factor is set to lowercase
                // false, which matches neither "False" nor "True" in LeavePolicy.
                if (Convert.ToInt32(leaveType["isWFH"]) == 1)
                {
                    countCell.Enabled = false;
                    lossCell.Enabled = false;
                    borrowCell.Enabled = false;
                    carryCell.Enabled = false;
                    encashCell.Enabled = false;
                    appAfterCell.Enabled = false;
                    calcFactor.Enabled = false;
                    countFactor.Value = "false";
                    weekDays.Checked = true;
                    availCell.Enabled = false;
                    weekDays.Enabled = true;
                    weekOff.Enabled = true;
                    leave.Enabled = true;
                    holidays.Enabled = true;
                    accCell.Enabled = false;
                }
                // After the loop the hidden field holds the number of leave-type rows, or stays
                // unchanged when there are none.
                hdnLeaveCount.Value = Convert.ToString(rowNumber);
                rowNumber++;
            }
            tbl_LeavePolicy.EnableViewState = true;
            PH_DynmCtrl.Visible = true;
            ViewState["NotModifyInCategory"] = true;
        }
        else
        {
            // No leave types for the chosen filters: the table area is hidden and the row count
            // reported to the page is 0.
            PH_DynmCtrl.Visible = false;
            hdnLeaveCount.Value = "0";
        }

        // On a first request the rows built above are discarded and rebuilt by BindPolicyDetails
        // with the stored policy values.
        if (!IsPostBack)
        {
            tbl_LeavePolicy.Rows.Clear();
            Table_Creation();
            BindPolicyDetails();
            // BindPolicyDetails must run first, because it sets the ddl fields and the gender
            // label copied into session here, and LeavePolicy later sends these values with the
            // update.
            Session["ddlEmployeeCategory"] = Convert.ToString(ddlEmpCategory);
            Session["ddlEmployeeType"] = Convert.ToString(ddlEmpType);
            Session["ddlGender"] = lblSelectedGender.Text;
            Session["ddlReligion"] = Convert.ToString(ddlReligion);
            RegisterAlertMessages();
        }
    }

    /// <summary>
    /// Passes localized alert texts to client script. The order of messageKeys and of the appended
    /// texts fixes each message's position in the SetAlertMessages argument list, so inserting or
    /// removing a key shifts every later argument.
    /// </summary>
    private void RegisterAlertMessages()
    {
        string[] messageKeys = new string[]
        {
            "Alert_SelectOvertimetype", "Alert_EnterMinimumOTHours", "Alert_EnterPolicyName", "Alert_ConfirmSave",
            "Alert_SpellYearNotEmpty", "Alert_ApplyLeaveForLeavePolicy", "Alert_AppDaysNotEmpty",
            "Alert_MaxDaysPerSpellNotEmpty", "Alert_EnterPermissionHours", "Alert_CalcFactor",
            "Alert_EnterPermissionHours", "Alert_EnterMaximunPermissionHrs", "Alert_EnterMaximunNoOfInstance",
            "Alert_EnterMaximunPermissionHrsPerInstance", "Alert_EntervalidTime", "Alert_AppDaysNotZero",
            "Alert_InvalidAppDays", "Alert_MaxValue_AppDays_365", "Alert_MaxDaysPerSpellNotZero",
            "Alert_InvalidMaxDaysPerSpell", "Alert_MaxValue_MaxDaysPerSpell_365", "Alert_MinDaysPerSpellNotZero",
            "Alert_InvalidMinDaysPerSpell", "Alert_MaxValue_MinDaysPerSpell_365", "Alert_MinDaysPerSpellNotEmpty",
            "ALert_MaxDaysLesserThanAppDays", "Alert_MinDaysLesserThanAppDays", "Alert_SpellsPerYearLesserThanAppDays",
            "Alert_MinDaysLesserThanMaxDays", "Alert_MaxLOPNotZero", "ALert_InvalidMaxLOP", "ALert_MaxValue_MaxLOP_365",
            "ALert_MaxLOPNotEmpty", "Alert_MaxAccDaysNotZero", "Alert_InvalidMaxAccDays", "Alert_MaxValue_MaxAccDays_365",
            "Alert_AppAfterDaysNotZero", "Alert_InvalidAppAfterDays", "Alert_MaxValue_AppAfterDays_365",
            "Alert_CalcFactorNotZero", "Alert_InvalidCalcFactor", "Alert_MaxValue_CalcFactor_365",
            "Alert_CalcFactorNotEmpty", "Alert_MinWorkDaysNotZero", "ALert_InvalidMinWorkDays",
            "Alert_MaxValue_WorkDay_365", "Alert_MinWorkDaysNotEmpty"
        };

        // Besides SetAlertMessages, the script also passes texts to chkPermission and MaxLengthh.
        string script = "<script language='javascript'>";
        script += "chkPermission('" + Resource("Alert_Enterinhhmmformat") + "');";
        script += "MaxLengthh('" + Resource("Alert_MaximumLengthis") + "');";
        script += "SetAlertMessages('";
        // Joins the messages as quoted arguments; for example, keys A and B produce
        // SetAlertMessages('textA','textB'…).
        for (int index = 0; index < messageKeys.Length; index++)
        {
            if (index > 0)
            {
                script += "','";
            }
            // Unlike Resource, this overload is called without a culture, so ResourceManager looks
            // up the thread's UI culture rather than ci.
            script += rm.GetString(messageKeys[index]);
        }
        // Seven more messages are appended after the list, in this fixed order, and the call is
        // closed after the last one.
        script += "','" + Resource("Alert_Enter_HalfDayComoff");
        script += "','" + Resource("Alert_Enter_FullDayComoff");
        script += "', '" + Resource("Alert_Enter_ValidsDays");
        script += "', '" + Resource("Alert_Vaild_HalfDayComoff");
        script += "', '" + Resource("Alert_ClickViewButton");
        script += "', '" + Resource("Alert_SelectValidOptionThenClickSave");
        script += "', '" + Resource("Alert_EnterValidPermissionHours");
        script += "');";
        script += "</script>";
        // Registered only on the first request, by Page_Load.
        Page.RegisterStartupScript("SetAlertMessages", script);
    }

    /// <summary>
    /// Saves the policy. LeavePolicy validates and updates the header and returns 1 once an alert
    /// has been shown; otherwise the detail rows are replaced and the user is sent back to the
    /// list.
    /// </summary>
    protected void btn_save_Click(object sender, EventArgs e)
    {
        // Reset before validation, because LeavePolicy only ever changes the flag for ticked rows.
        checkApplicableDaysExist = true;
        if (LeavePolicy() == 1)
        {
            return;
        }
        // The details are fully replaced: every stored detail row for the policy is removed and
        // only the ticked rows are inserted again, so unticking a leave type drops it from the
        // policy.
        objLeave.PermanentDeleteLeavePolicyDetails(intPolicyID);
        LeavePolicyDetails(intPolicyID);
        if (!checkApplicableDaysExist)
        {
            ShowAlert("Alert_ApplicableDaysShouldNotBeZero");
            return;
        }
        // Emptying the cache makes the next open of any policy fetch fresh data instead of reusing
        // this policy's sets.
        ClearPolicySession();
        // Stops Page_Init from binding the table on a later first request.
        shouldCreateControl = false;
        string script = "<script language='javascript'>";
        script += "alert('" + Resource("Alert_LeavePolicymodifiedsuccessfully") + "');";
        // location.replace swaps the current history entry, so the browser's Back button does not
        // return to the saved form.
        script += "location.replace('" + LeavePolicyListPage + "');";
        script += "</script>";
        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", script, false);
    }

    /// <summary>
    /// Leaves without saving; the cached sets are cleared first so the next policy opened starts
    /// from fresh data.
    /// </summary>
    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        ClearPolicySession();
        Response.Redirect(LeavePolicyListPage);
    }

    /// <summary>
    /// Reloads the leave types for the category, type, gender and religion shown in the labels and
    /// rebuilds the table from them. The new set is cached in session so that later postbacks
    /// recreate these rows instead of the earlier ones.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        DataSet leaveTypes = objLeave.SelectLeavePolicyDetails("", Convert.ToString(lblSelectedCategory.Text), Convert.ToString(lblSelectedType.Text), Convert.ToString(lblSelectedGender.Text), Convert.ToString(lblSelectedReligion.Text));
        Session["LeaveType"] = leaveTypes;
        // Category, type and religion are converted with Convert.ToInt16, so these labels must
        // hold numbers when View is used.
        Session["ddlEmployeeCategory"] = Convert.ToInt16(lblSelectedCategory.Text);
        Session["ddlEmployeeType"] = Convert.ToInt16(lblSelectedType.Text);
        Session["ddlGender"] = Convert.ToString(lblSelectedGender.Text);
        Session["ddlReligion"] = Convert.ToInt16(lblSelectedReligion.Text);

        // Rows built in Page_Load for this postback have already received their posted values;
        // they are dropped here and replaced by empty rows for the new set.
        tbl_LeavePolicy.Rows.Clear();
        tbl_LeavePolicy.CssClass = "table table-bordered";
        TableHeaderRow header = new TableHeaderRow();
        AddHeaderCell(header, Resource("LeavePolicy_Applicable"), HeaderCss, true, false);
        AddHeaderCell(header, Resource("lbl_leavetype"), HeaderCss, true, false);
        AddHeaderCell(header, Resource("LeavePolicy_AppDays"), NarrowHeaderCss, true, false);
        AddHeaderCell(header, Resource("LeavePolicy_MaxDaysPerMon"), NarrowHeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_MaxDaysPerSpell"), NarrowHeaderCss, true, false);
        AddHeaderCell(header, Resource("LeavePolicy_MinDaysPerSpell"), NarrowHeaderCss, true, false);
        AddHeaderCell(header, Resource("LeavePlicy_SpellsPeryear"), HeaderCss, true, false);
        AddHeaderCell(header, Resource("lbl_LOP"), HeaderCss, true, false);
        AddHeaderCell(header, Resource("LeavePolicy_MaxLOP"), HeaderCss, true, false);
        AddHeaderCell(header, Resource("LeavePolicy_CountWeekoff"), WideHeaderCss, false, false, true);
        AddHeaderCell(header, Resource("LeavePlocy_Borrow"), HeaderCss, true, false);
        AddHeaderCell(header, Resource("LeavePolicy_CarryOver"), HeaderCss, true, false);
        AddHeaderCell(header, Resource("LeavePolicy_MaxAccDays"), HeaderCss, true, false);
        AddHeaderCell(header, Resource("LeavePolicy_Encash"), HeaderCss, true, false);
        AddHeaderCell(header, Resource("LeavePolicy_ApplAfterDays"), NarrowHeaderCss, true, false);
        AddHeaderCell(header, Resource("LeavePolicy_CalcFactor"), HeaderCss, true, false);
        AddHeaderCell(header, Resource("LeavePolicy_MinWorkDays"), HeaderCss, true, false);
        AddHeaderCell(header, Resource("lblCountFactor"), HeaderCss, false, false);
        AddHeaderCell(header, "Service Period - Avail", HeaderCss, true, true);
        tbl_LeavePolicy.Rows.Add(header);
        PH_DynmCtrl.Controls.Add(tbl_LeavePolicy);

        int rowNumber = 1;
        if (leaveTypes.Tables.Count > 0)
        {
            if (leaveTypes != null && leaveTypes.Tables[0].Rows.Count > 0)
            {
                // Row count kept in view state for this set.
                ViewState["RowCount"] = leaveTypes.Tables[0].Rows.Count;
                foreach (DataRow leaveType in leaveTypes.Tables[0].Rows)
                {
                    TableRow row = new TableRow();
                    AddCell(row, true, CreateApplicableCheckBox("Applicable" + rowNumber));

                    TableCell typeCell = new TableCell();
                    typeCell.Text = Convert.ToString(leaveType["LeaveType"]);
                    row.Cells.Add(typeCell);

                    TextBox applicableDays = CreateNumberBox("total" + rowNumber, false, 3, "form-control");
                    if (Convert.ToString(leaveType["CountFactor"]) == "True")
                    {
                        applicableDays.Enabled = false;
                    }
                    AddCell(row, true, applicableDays);
                    AddCell(row, true, CreateNumberBox("MaxDaysPerMonth" + rowNumber, true, 5, "form-control lve-form1"));
                    AddCell(row, true, CreateNumberBox("Max" + rowNumber, true, 5, "form-control lve-form1"));
                    AddCell(row, true, CreateMinDaysBox(rowNumber));
                    AddCell(row, true, CreateNumberBox("Spell" + rowNumber, false, 2, "form-control lve-form1"));

                    RadioButtonList lossList = CreateLossList(rowNumber);
                    lossList.Width = 50;
                    TableCell lossCell = AddCell(row, false, lossList);
                    lossCell.Style.Add("padding-left", "20px");

                    TextBox maxLop = CreateNumberBox("MaxLOP" + rowNumber, true, 5, "form-control lve-form1");
                    maxLop.Enabled = false;
                    AddCell(row, true, maxLop);

                    TableCell countCell = AddCell(row, false,
                        CreateOptionCheckBox("chkBefore" + rowNumber, Resource("LeavePolicy_Before"), true),
                        CreateOptionCheckBox("chkAfter" + rowNumber, Resource("LeavePolicy_After"), true),
                        CreateOptionCheckBox("chkInter" + rowNumber, Resource("LeavePolicy_Intervening"), true));
                    TableCell borrowCell = AddCell(row, true, CreateFlagCheckBox("Borrow" + rowNumber));
                    TableCell carryCell = AddCell(row, true, CreateFlagCheckBox("Carry" + rowNumber));
                    TableCell accCell = AddCell(row, true, CreateNumberBox("Acc" + rowNumber, true, 5, "form-control"));
                    TableCell encashCell = AddCell(row, true, CreateFlagCheckBox("Encash" + rowNumber));
                    TableCell appAfterCell = AddCell(row, true, CreateNumberBox("AppAfter" + rowNumber, true, 5, "form-control  lve-form1"));

                    TextBox calcFactor = CreateNumberBox("calcFactor" + rowNumber, true, 5, "form-control  lve-form1");
                    TextBox minWorkedDays = CreateNumberBox("MinWorkedDays" + rowNumber, true, 5, "form-control  lve-form1");
                    if (Convert.ToString(leaveType["CountFactor"]) == "False")
                    {
                        calcFactor.Enabled = false;
                        minWorkedDays.Enabled = false;
                    }
                    AddCell(row, true, calcFactor);
                    AddCell(row, true, minWorkedDays);

                    CheckBox weekDays = CreateOptionCheckBox("chkWeekDays" + rowNumber, Resource("LeavePolicy_WkDay"), true);
                    CheckBox weekOff = CreateOptionCheckBox("chkWeekOff" + rowNumber, Resource("LeavePolicy_WkOff"), true);
                    CheckBox leave = CreateOptionCheckBox("chkLeave" + rowNumber, Resource("LeaveApplication_Leave"), true);
                    // Unlike the other builders, the holidays option here gets no fixed width.
                    CheckBox holidays = CreateOptionCheckBox("chkHolidays" + rowNumber, Resource("Menu_Masters_Holidays"), false);
                    ApplyCountFactor(leaveType, weekDays, weekOff, leave, holidays);
                    AddCell(row, false, weekDays, weekOff, leave, holidays);

                    TableCell typeIdCell = AddCell(row, false, CreateTypeLabel(rowNumber, Convert.ToString(leaveType[0])));
                    typeIdCell.Visible = false;

                    HiddenField countFactor = CreateCountFactorField(rowNumber, leaveType);
                    AddCell(row, false, countFactor);

                    TableCell availCell = AddCell(row, true, CreateAvailTimesBox(rowNumber), CreateTimesLabel());
                    tbl_LeavePolicy.Rows.Add(row);
                    hdnLeaveCount.Value = Convert.ToString(rowNumber);

                    if (Convert.ToInt32(leaveType["isWFH"]) == 1)
                    {
                        countCell.Enabled = false;
                        lossCell.Enabled = false;
                        borrowCell.Enabled = false;
                        carryCell.Enabled = false;
                        encashCell.Enabled = false;
                        appAfterCell.Enabled = false;
                        calcFactor.Enabled = false;
                        countFactor.Value = "false";
                        weekDays.Checked = true;
                        availCell.Enabled = false;
                        weekDays.Enabled = true;
                        weekOff.Enabled = true;
                        leave.Enabled = true;
                        holidays.Enabled = true;
                        accCell.Enabled = false;
                    }
                    rowNumber++;
                }
                tbl_LeavePolicy.EnableViewState = true;
                PH_DynmCtrl.Visible = true;
                ViewState["NotModifyInCategory"] = true;
            }
            else
            {
                // With no leave types, the table is hidden, the next Page_Load skips row building,
                // and hdfFilter is set to -1.
                ShowAlert("Alert_ThereIsNoRecordInThisCategory");
                PH_DynmCtrl.Visible = false;
                hdnLeaveCount.Value = "0";
                ViewState["NotModifyInCategory"] = false;
                hdfFilter.Value = "-1";
            }
        }
        tbl_LeavePolicy.EnableViewState = true;
    }

    /// <summary>
    /// Reverses SaveViewState: slot 0 is the base state and slot 1 the flag. When no state was
    /// saved, the base state is not loaded and the flag keeps its current value.
    /// </summary>
    protected override void LoadViewState(object savedState)
    {
        if (savedState != null)
        {
            object[] state = (object[])savedState;
            base.LoadViewState(state[0]);
            shouldCreateControl = (bool)state[1];
        }
    }

    /// <summary>
    /// Adds the static flag to the page's view state as a second array slot, next to the base
    /// state.
    /// </summary>
    protected override object SaveViewState()
    {
        object[] state = new object[2];
        state[0] = base.SaveViewState();
        state[1] = shouldCreateControl;
        return state;
    }

    /// <summary>
    /// Builds only the header row; BindPolicyDetails adds the data rows. Callers clear the table
    /// first so that no earlier header or rows remain.
    /// </summary>
    private void Table_Creation()
    {
        // Loads its own resources and labels because Page_Init can call this method on a first
        // request before Page_Load has run.
        LoadResources();
        LoadStrings(ci);
        tbl_LeavePolicy.CssClass = "table table-bordered";
        TableHeaderRow header = new TableHeaderRow();
        AddHeaderCell(header, Resource("LeavePolicy_Applicable"), HeaderCss, true, true);
        AddHeaderCell(header, Resource("lbl_leavetype"), HeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_AppDays"), NarrowHeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_MaxDaysPerMon"), NarrowHeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_MaxDaysPerSpell"), NarrowHeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_MinDaysPerSpell"), NarrowHeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePlicy_SpellsPeryear"), HeaderCss, true, true);
        AddHeaderCell(header, Resource("lbl_LOP"), HeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_MaxLOP"), HeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_CountWeekoff"), WideHeaderCss, true, true, true);
        AddHeaderCell(header, Resource("LeavePlocy_Borrow"), HeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_CarryOver"), HeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_MaxAccDays"), HeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_Encash"), HeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_ApplAfterDays"), NarrowHeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_CalcFactor"), NarrowHeaderCss, true, true);
        AddHeaderCell(header, Resource("LeavePolicy_MinWorkDays"), NarrowHeaderCss, true, true);
        AddHeaderCell(header, Resource("lblCountFactor"), HeaderCss, true, true);
        AddHeaderCell(header, "Service Period - Avail", HeaderCss, true, true);
        tbl_LeavePolicy.Rows.Add(header);
    }

    /// <summary>
    /// Reads and validates the header fields and every ticked row, then updates the policy. It
    /// returns 1 after showing the first failing alert and 0 after the update, so btn_save_Click
    /// knows whether to go on.
    /// </summary>
    private int LeavePolicy()
    {
        int permissionBeforeLeave;
        int permissionAfterLeave;
        int otHourWise;
        int otDayWise;
        int compOffValidDays;
        string fullDayCompOff;
        string halfDayCompOff;
        string policyName = txt_PolicyName.Text;
        string maxHoursPerMonth = txt_MaxHrsMonth.Text.Trim();
        int maxInstances;
        // A blank instance count becomes 0; any other text goes through Convert.ToInt32.
        if (txt_MaxInstances.Text.Trim() == "")
        {
            maxInstances = 0;
        }
        else
        {
            maxInstances = Convert.ToInt32(txt_MaxInstances.Text.Trim());
        }
        string maxHoursPerInstance = txt_MaxHrsInstanceHdn.Value.Trim();
        // Minimum hours per instance falls back to 00:30 when its box is empty.
        string minHoursPerInstance = "00:30";
        if (Convert.ToString(txtMinHrs_Instance.Text) != "")
        {
            minHoursPerInstance = Convert.ToString(txtMinHrs_Instance.Text);
        }
        permissionBeforeLeave = chkBeforeLeave.Checked ? 1 : 0;
        permissionAfterLeave = chkAfterLeave.Checked ? 1 : 0;
        // With permission off, all permission values are blanked or zeroed, whatever the boxes
        // still contain.
        if (!chkPermission.Checked)
        {
            maxHoursPerMonth = string.Empty;
            maxHoursPerInstance = string.Empty;
            maxInstances = 0;
            permissionBeforeLeave = 0;
            permissionAfterLeave = 0;
        }
        // With overtime off, every overtime value is zeroed or blanked; otherwise the hour-wise
        // and day-wise flags come from hidden fields holding "1".
        if (!chkOverTimeType.Checked)
        {
            otHourWise = 0;
            otDayWise = 0;
            compOffValidDays = 0;
            fullDayCompOff = string.Empty;
            halfDayCompOff = string.Empty;
        }
        else
        {
            otHourWise = hdfOTHourType.Value == "1" ? 1 : 0;
            otDayWise = hdfOTDayType.Value == "1" ? 1 : 0;
            compOffValidDays = Convert.ToInt32(txtValidsDays.Text);
            fullDayCompOff = Convert.ToString(txtFullDayComoff.Text).Trim();
            halfDayCompOff = Convert.ToString(txtHalfDayComoff.Text).Trim();
        }

        // A nonzero result from CheckPolicyName rejects the name before any row is examined.
        if (objLeave.CheckPolicyName(intPolicyID, policyName) != 0)
        {
            return ShowAlert("Alert_PolicyNameAlreadyExists");
        }

        // Index 0 is the header, so counting starts at 1; at least one leave type must be ticked.
        int applicableCount = 0;
        for (int index = 1; index < tbl_LeavePolicy.Rows.Count; index++)
        {
            if (FindCheckBox(index, "Applicable").Checked)
            {
                applicableCount++;
            }
        }
        if (applicableCount == 0)
        {
            return ShowAlert("Alert_ApplyLeaveForLeavePolicy");
        }

        float totalApplicableDays = 0f;
        float totalMaxLopDays = 0f;
        // Validates each ticked row in order and stops at the first failure, while totalling
        // applicable days and maximum LOP days for the 365-day check.
        for (int index = 1; index < tbl_LeavePolicy.Rows.Count; index++)
        {
            CheckBox applicable = FindCheckBox(index, "Applicable");
            HiddenField countFactor = (HiddenField)tbl_LeavePolicy.Rows[index].FindControl("hdnCountFactor" + index);
            blApplicable = applicable.Checked;
            // Values are parsed for every row, ticked or not; blank boxes read as 0 through
            // ParseSingle.
            float applicableDays = ParseSingle(FindTextBox(index, "total"));
            float maxDaysPerSpell = ParseSingle(FindTextBox(index, "Max"));
            float minDaysPerSpell = ParseSingle(FindTextBox(index, "Min"));
            float spellsPerYear = ParseSingle(FindTextBox(index, "Spell"));
            float maxLopDays = ParseSingle(FindTextBox(index, "MaxLOP"));
            float calcFactor = ParseSingle(FindTextBox(index, "calcFactor"));
            float minWorkedDays = ParseSingle(FindTextBox(index, "MinWorkedDays"));
            if (!applicable.Checked)
            {
                continue;
            }

            // Zero applicable days fails only for rows whose count factor is False; those rows are
            // rejected right below. A nonzero value adds to the total.
            if (applicableDays == 0f)
            {
                if (countFactor.Value == "False")
                {
                    checkApplicableDaysExist = false;
                }
            }
            else
            {
                checkApplicableDaysExist = true;
                totalApplicableDays += applicableDays;
            }
            // Maximum LOP days are totalled from the box whether Loss is Yes or No.
            if (maxLopDays != 0f)
            {
                totalMaxLopDays += maxLopDays;
            }
            checkMaxDaysSpellExist = maxDaysPerSpell != 0f;
            checkMinDaysSpellExist = minDaysPerSpell != 0f;
            checkSpellPerYearExist = spellsPerYear != 0f;
            checkCalcFactorExists = calcFactor != 0f;
            checkMinWorkedDaysExists = minWorkedDays != 0f;

            // Count factor False requires applicable days. Any other value, including the
            // lowercase false of isWFH rows, requires max days per spell, min days per spell and
            // spells per year to be nonzero.
            if (countFactor.Value == "False")
            {
                if (!checkApplicableDaysExist)
                {
                    return ShowAlert("Alert_ApplicableDaysShouldNotBeEmptyorZero");
                }
            }
            else
            {
                if (!checkMaxDaysSpellExist)
                {
                    return ShowAlert("Alert_MaxDaysPerSpellShouldNotBeEmptyorZero");
                }
                if (!checkMinDaysSpellExist)
                {
                    return ShowAlert("Alert_MinDaysPerSpellShouldNotBeEmptyorZero");
                }
                if (!checkSpellPerYearExist)
                {
                    return ShowAlert("Alert_SpellPerYearShouldNotBeEmptyorZero");
                }
            }
            // Count factor True also requires a nonzero calculation factor and minimum worked
            // days, with the factor not above the minimum; for example, factor 30 with minimum 20
            // is rejected, while 15 with 20 passes.
            if (countFactor.Value == "True")
            {
                if (!checkCalcFactorExists)
                {
                    return ShowAlert("Alert_CalculationFactorShouldNotBeEmptyorZero");
                }
                if (!checkMinWorkedDaysExists)
                {
                    return ShowAlert("Alert_MinimumWorkedDaysShouldNotBeEmptyorZero");
                }
                if (minWorkedDays > 0f && calcFactor > 0f && calcFactor > minWorkedDays)
                {
                    return ShowAlert("Alert_CalcfactorshouldbelesserthanMinimumworkeddays");
                }
            }
        }

        // For example, applicable days of 200 and 150 plus 20 LOP days give 370, which is rejected
        // when hdfValidation is 1; with any other value in hdfValidation, no upper limit applies.
        float totalDays = totalApplicableDays + totalMaxLopDays;
        if (totalDays > 365f && Convert.ToString(hdfValidation.Value) == "1")
        {
            return ShowAlert("Alert_Totalleavedaysshouldnotbegreaterthan365");
        }

        // Filters come from session, set on the first request or by View. The company id comes
        // from view state set by BindPolicyDetails, and Convert.ToInt32 yields 0 when it was never
        // set.
        objLeave.UpdateLeavePolicy('U', intPolicyID, policyName, maxHoursPerMonth, maxInstances, maxHoursPerInstance, EmployeeID,
            permissionBeforeLeave, permissionAfterLeave, otHourWise, otDayWise, fullDayCompOff,
            Convert.ToInt32(Session["ddlEmployeeCategory"]), Convert.ToInt16(Session["ddlEmployeeType"]),
            Convert.ToString(Session["ddlGender"]), Convert.ToInt16(Session["ddlReligion"]),
            halfDayCompOff, compOffValidDays, Convert.ToInt32(ViewState["vs_CompanyID"]), minHoursPerInstance);
        return 0;
    }

    /// <summary>
    /// Reads every table row and inserts one detail record per ticked leave type under the given
    /// policy id. It expects the rows to have been recreated with their posted values and the old
    /// details to have been deleted.
    /// </summary>
    private void LeavePolicyDetails(int LPID)
    {
        // Starts at 1 to skip the header and covers every data row.
        for (int index = 1; index <= tbl_LeavePolicy.Rows.Count - 1; index++)
        {
            blApplicable = FindCheckBox(index, "Applicable").Checked;
            float applicableDays = ParseSingle(FindTextBox(index, "total"));
            float maxDaysPerMonth = ParseSingle(FindTextBox(index, "MaxDaysPerMonth"));
            float maxDaysPerSpell = ParseSingle(FindTextBox(index, "Max"));
            float minDaysPerSpell = ParseSingle(FindTextBox(index, "Min"));

            TextBox spellBox = FindTextBox(index, "Spell");
            // Spells per year and times available are stored as whole numbers, with blank boxes
            // read as 0.
            int spellsPerYear = spellBox.Text.Trim() == "" ? 0 : Convert.ToInt32(spellBox.Text.Trim());

            float maxAccDays = ParseSingle(FindTextBox(index, "Acc"));

            // RadioButtonList.Text returns the selected value, so "1" means Yes.
            RadioButtonList lossList = (RadioButtonList)tbl_LeavePolicy.Rows[index].FindControl("Loss" + index);
            bool lossOfPay = lossList.Text == "1";
            TextBox maxLopBox = FindTextBox(index, "MaxLOP");
            // Maximum LOP days are stored only when Loss is Yes and are 0 otherwise.
            float maxLopDays = lossOfPay ? ParseSingle(maxLopBox) : 0f;

            bool countBefore = FindCheckBox(index, "chkBefore").Checked;
            bool countAfter = FindCheckBox(index, "chkAfter").Checked;
            bool countIntervening = FindCheckBox(index, "chkInter").Checked;
            bool borrow = FindCheckBox(index, "Borrow").Checked;
            bool carry = FindCheckBox(index, "Carry").Checked;
            bool encash = FindCheckBox(index, "Encash").Checked;
            float appAfterDays = ParseSingle(FindTextBox(index, "AppAfter"));
            float calcFactor = ParseSingle(FindTextBox(index, "calcFactor"));
            float minWorkedDays = ParseSingle(FindTextBox(index, "MinWorkedDays"));
            bool weekDays = FindCheckBox(index, "chkWeekDays").Checked;
            bool weekOff = FindCheckBox(index, "chkWeekOff").Checked;
            bool leave = FindCheckBox(index, "chkLeave").Checked;
            bool holidays = FindCheckBox(index, "chkHolidays").Checked;

            // The label is not posted by the browser; its text is the one set when Page_Load
            // recreated the row, so it follows the cached leave-type set.
            Label typeLabel = (Label)tbl_LeavePolicy.Rows[index].FindControl("Type_ID" + index);
            int leaveTypeId = Convert.ToInt32(typeLabel.Text);

            TextBox availBox = FindTextBox(index, "txtAvailNoTimes");
            int availTimes = availBox.Text.Trim() == "" ? 0 : Convert.ToInt16(availBox.Text.Trim());

            // Unticked rows are read but not saved.
            if (blApplicable)
            {
                objLeave.InsertLeavePolicyDetails(LPID, leaveTypeId, applicableDays, maxDaysPerMonth, maxDaysPerSpell, minDaysPerSpell,
                    spellsPerYear, maxAccDays, lossOfPay, maxLopDays, countBefore, countAfter, countIntervening, borrow, carry, encash,
                    calcFactor, minWorkedDays, weekDays, weekOff, leave, holidays, appAfterDays, EmployeeID, availTimes);
            }
        }
    }

    /// <summary>
    /// Fills the header controls from the policy row, reloads the leave types for the policy's own
    /// filters, and builds one row per type. Each row is filled from the stored detail whose
    /// leave-type id matches, and matched rows are ticked as applicable.
    /// </summary>
    private void BindPolicyDetails()
    {
        // With no policy row nothing is bound, but the table is still placed on the page and the
        // flag is still set.
        if (ds_LeavePolicy.Tables.Count > 0 && ds_LeavePolicy != null && ds_LeavePolicy.Tables[0].Rows.Count > 0)
        {
            DataRow policy = ds_LeavePolicy.Tables[0].Rows[0];
            lblSelectedCompany.Text = Convert.ToString(policy["CompanyName"]);
            if (Convert.ToString(policy["CompanyID"]) != "")
            {
                // A blank CompanyID leaves vs_CompanyID unset, so LeavePolicy later sends 0.
                ViewState["vs_CompanyID"] = Convert.ToInt32(policy["CompanyID"]);
            }
            txt_PolicyName.Text = Convert.ToString(policy["PolicyName"]);

            // The raw category value goes into the field, and the display text goes into the
            // label, with All when the display column is empty; type and religion follow the same
            // pattern.
            ddlEmpCategory = Convert.ToString(policy["EmployeeCategory"]);
            if (Convert.ToString(policy["EmployeeCategorys"]) != string.Empty && policy["EmployeeCategorys"] != null)
            {
                lblSelectedCategory.Text = Convert.ToString(policy["EmployeeCategorys"]);
            }
            else
            {
                lblSelectedCategory.Text = "All";
            }

            ddlEmpType = Convert.ToString(policy["EmployeeType"]);
            if (Convert.ToString(policy["EmployeeTypes"]) != string.Empty && policy["EmployeeTypes"] != null)
            {
                lblSelectedType.Text = Convert.ToString(policy["EmployeeTypes"]);
            }
            else
            {
                lblSelectedType.Text = "All";
            }

            lblSelectedGender.Text = Convert.ToString(policy["Gender"]);

            ddlReligion = Convert.ToString(policy["Religion"]);
            if (Convert.ToString(policy["Religions"]) != string.Empty && policy["Religions"] != null)
            {
                lblSelectedReligion.Text = Convert.ToString(policy["Religions"]);
            }
            else
            {
                lblSelectedReligion.Text = "All";
            }

            txt_MaxHrsMonth.Text = Convert.ToString(policy["Permission_MaxHrs_Month"]);
            // A stored instance count of 0 is shown as an empty box.
            if (Convert.ToString(policy["Permission_MaxInstances_Month"]) == "0")
            {
                txt_MaxInstances.Text = "";
            }
            else
            {
                txt_MaxInstances.Text = Convert.ToString(policy["Permission_MaxInstances_Month"]);
            }
            txt_MaxHrsInstance.Text = Convert.ToString(policy["Permission_MaxHrs_Instance"]);
            txtMinHrs_Instance.Text = Convert.ToString(policy["Permission_MinHrs_Instance"]);
            txt_MaxHrsInstanceHdn.Value = txt_MaxHrsInstance.Text;

            // Permission counts as on when a monthly maximum is stored; only then are the
            // before-leave and after-leave flags loaded from the row.
            if (Convert.ToString(policy["Permission_MaxHrs_Month"]) != string.Empty)
            {
                chkPermission.Checked = true;
                chkBeforeLeave.Enabled = false;
                chkAfterLeave.Enabled = false;
                txt_MaxHrsMonth.Enabled = true;
                txt_MaxInstances.Enabled = true;
                chkAfterLeave.Checked = IsTrue(policy, "PermissionAfterLeave");
                chkBeforeLeave.Checked = IsTrue(policy, "PermissionBeforeLeave");
            }
            else
            {
                chkPermission.Checked = false;
                chkBeforeLeave.Enabled = true;
                chkAfterLeave.Enabled = true;
                txt_MaxHrsMonth.Enabled = false;
                txt_MaxInstances.Enabled = false;
            }

            // Overtime counts as on when OtMinHrs is stored; the half-day, full-day and validity
            // values and the hour-wise and day-wise choice are loaded only then.
            if (Convert.ToString(policy["OtMinHrs"]) != string.Empty)
            {
                chkOverTimeType.Checked = true;
                rbt_HourWise.Enabled = false;
                rbt_DayWise.Enabled = false;
                txtHalfDayComoff.Enabled = true;
                txtFullDayComoff.Enabled = true;
                txtValidsDays.Enabled = true;
                txtHalfDayComoff.Text = Convert.ToString(policy["OtMinHrs"]);
                txtFullDayComoff.Text = Convert.ToString(policy["FullDayOTMinHrs"]);
                txtValidsDays.Text = Convert.ToString(policy["CompOffValidDays"]);
                rbt_HourWise.Checked = IsTrue(policy, "OtHourWise");
                rbt_DayWise.Checked = IsTrue(policy, "OtDayWise");
            }
            else
            {
                chkOverTimeType.Checked = false;
                rbt_HourWise.Enabled = true;
                rbt_DayWise.Enabled = true;
            }

            int rowNumber = 1;
            // Leave types are chosen by the policy's stored filters and cached in session,
            // replacing whatever Page_Load cached, so later postbacks recreate exactly these rows.
            ds_LeaveType = objLeave.SelectLeavePolicyDetails("", Convert.ToString(ddlEmpCategory), Convert.ToString(ddlEmpType), Convert.ToString(lblSelectedGender.Text), Convert.ToString(ddlReligion));
            Session["LeaveType"] = ds_LeaveType;
            foreach (DataRow leaveType in ds_LeaveType.Tables[0].Rows)
            {
                TableRow row = new TableRow();
                row.CssClass = "lve-text lve-potablebg";
                CheckBox applicable = CreateApplicableCheckBox("Applicable" + rowNumber);
                // Unlike the other builders, the Applicable box here is given a single-space text.
                applicable.Text = " ";
                AddCell(row, true, applicable);

                TableCell typeCell = new TableCell();
                typeCell.Text = Convert.ToString(leaveType["LeaveType"]);
                row.Cells.Add(typeCell);

                TextBox applicableDays = CreateNumberBox("total" + rowNumber, false, 3, "form-control lve-form1");
                if (Convert.ToString(leaveType["CountFactor"]) == "True")
                {
                    applicableDays.Enabled = false;
                }
                AddCell(row, true, applicableDays);
                TextBox maxDaysPerMonth = CreateNumberBox("MaxDaysPerMonth" + rowNumber, true, 5, "form-control lve-form1");
                AddCell(row, true, maxDaysPerMonth);
                TextBox maxDaysPerSpell = CreateNumberBox("Max" + rowNumber, true, 5, "form-control lve-form1");
                AddCell(row, true, maxDaysPerSpell);
                TextBox minDaysPerSpell = CreateMinDaysBox(rowNumber);
                AddCell(row, true, minDaysPerSpell);
                TextBox spellsPerYear = CreateNumberBox("Spell" + rowNumber, false, 2, "form-control lve-form1");
                AddCell(row, true, spellsPerYear);

                RadioButtonList lossList = CreateLossList(rowNumber);
                TableCell lossCell = AddCell(row, true, lossList);
                lossCell.Style.Add("padding-left", "20px");

                TextBox maxLop = CreateNumberBox("MaxLOP" + rowNumber, true, 5, "form-control lve-form1");
                maxLop.Enabled = false;
                AddCell(row, true, maxLop);

                CheckBox countBefore = CreateOptionCheckBox("chkBefore" + rowNumber, Resource("LeavePolicy_Before"), false);
                CheckBox countAfter = CreateOptionCheckBox("chkAfter" + rowNumber, Resource("LeavePolicy_After"), false);
                CheckBox countIntervening = CreateOptionCheckBox("chkInter" + rowNumber, Resource("LeavePolicy_Intervening"), false);
                TableCell countCell = AddCell(row, false, countBefore, countAfter, countIntervening);

                CheckBox borrow = CreateFlagCheckBox("Borrow" + rowNumber);
                TableCell borrowCell = AddCell(row, true, borrow);
                CheckBox carry = CreateFlagCheckBox("Carry" + rowNumber);
                TableCell carryCell = AddCell(row, true, carry);
                TextBox maxAccDays = CreateNumberBox("Acc" + rowNumber, true, 5, "form-control  lve-form1");
                TableCell accCell = AddCell(row, true, maxAccDays);
                CheckBox encash = CreateFlagCheckBox("Encash" + rowNumber);
                TableCell encashCell = AddCell(row, true, encash);
                TextBox appAfterDays = CreateNumberBox("AppAfter" + rowNumber, true, 5, "form-control lve-form1");
                TableCell appAfterCell = AddCell(row, true, appAfterDays);

                TextBox calcFactor = CreateNumberBox("calcFactor" + rowNumber, true, 5, "form-control  lve-form1");
                TextBox minWorkedDays = CreateNumberBox("MinWorkedDays" + rowNumber, true, 5, "form-control  lve-form1");
                if (Convert.ToString(leaveType["CountFactor"]) == "False")
                {
                    calcFactor.Enabled = false;
                    minWorkedDays.Enabled = false;
                }
                AddCell(row, true, calcFactor);
                AddCell(row, true, minWorkedDays);

                CheckBox weekDays = CreateOptionCheckBox("chkWeekDays" + rowNumber, Resource("LeavePolicy_WkDay"), false);
                CheckBox weekOff = CreateOptionCheckBox("chkWeekOff" + rowNumber, Resource("LeavePolicy_WkOff"), false);
                CheckBox leave = CreateOptionCheckBox("chkLeave" + rowNumber, Resource("LeaveApplication_Leave"), false);
                CheckBox holidays = CreateOptionCheckBox("chkHolidays" + rowNumber, Resource("Menu_Masters_Holidays"), false);
                ApplyCountFactor(leaveType, weekDays, weekOff, leave, holidays);
                TableCell weekCell = AddCell(row, false, weekDays, weekOff, leave, holidays);
                weekCell.Width = Unit.Pixel(1);

                // The id comes from the LeaveType_Id column and is also the key used to match
                // detail rows below.
                Label typeLabel = CreateTypeLabel(rowNumber, Convert.ToString(leaveType["LeaveType_Id"]));
                TableCell typeIdCell = AddCell(row, false, typeLabel);
                typeIdCell.Visible = false;

                HiddenField countFactor = CreateCountFactorField(rowNumber, leaveType);
                TableCell countFactorCell = AddCell(row, false, countFactor);
                // The count-factor cell is hidden with display:none, but the field still posts its
                // value.
                countFactorCell.Style.Add("display", "none");

                TextBox availTimes = CreateAvailTimesBox(rowNumber);
                TableCell availCell = AddCell(row, true, availTimes, CreateTimesLabel());

                if (Convert.ToInt32(leaveType["isWFH"]) == 1)
                {
                    countCell.Enabled = false;
                    lossCell.Enabled = false;
                    borrowCell.Enabled = false;
                    carryCell.Enabled = false;
                    encashCell.Enabled = false;
                    appAfterCell.Enabled = false;
                    calcFactor.Enabled = false;
                    countFactor.Value = "false";
                    weekDays.Checked = true;
                    availCell.Enabled = false;
                    weekDays.Enabled = true;
                    weekOff.Enabled = true;
                    leave.Enabled = true;
                    holidays.Enabled = true;
                    accCell.Enabled = false;
                }
                // The row is added before its values are filled, which works because the controls
                // are filled through the references held here.
                tbl_LeavePolicy.Rows.Add(row);
                hdnLeaveCount.Value = Convert.ToString(rowNumber);
                rowNumber++;

                // Re-cached on every row; the same set is stored each time.
                Session["LeavePolicyDetails"] = ds_leavePolicyDetails;
                // Scans all stored details for one matching this row's leave-type id. A match
                // ticks the row and overwrites the defaults set above, including the week options
                // set by ApplyCountFactor.
                foreach (DataRow detail in ds_leavePolicyDetails.Tables[0].Rows)
                {
                    if (typeLabel.Text != Convert.ToString(detail["LeaveType_Id"]))
                    {
                        continue;
                    }
                    applicable.Checked = true;
                    applicableDays.Text = Convert.ToString(detail["MaxDays_applicable"]);
                    maxDaysPerMonth.Text = Convert.ToString(detail["MaxDays_Month"]);
                    maxDaysPerSpell.Text = Convert.ToString(detail["MaxDays_avail"]);
                    minDaysPerSpell.Text = Convert.ToString(detail["MinDays_avail"]);
                    spellsPerYear.Text = Convert.ToString(detail["Spells"]);

                    string servicePeriod = Convert.ToString(detail["AvailServicePeriod"]);
                    // An empty service period is shown as 0.
                    availTimes.Text = servicePeriod != "" ? servicePeriod : "0";

                    string accDays = Convert.ToString(detail["MaxDays_Acc"]);
                    // Stored values of "0.0" and blank text leave the accumulated-days box empty;
                    // the applicable-after-days box below follows the same rule.
                    if (accDays != "0.0" && accDays != "")
                    {
                        maxAccDays.Text = accDays;
                    }
                    // Loss Yes is selected, No is cleared and the maximum LOP box is enabled;
                    // otherwise the default No stays selected and the box stays disabled.
                    if (IsTrue(detail, "LossOfPay"))
                    {
                        lossList.Items[0].Selected = true;
                        lossList.Items[1].Selected = false;
                        maxLop.Enabled = true;
                    }
                    // The stored LOP value is shown even when Loss is No.
                    maxLop.Text = Convert.ToString(detail["Max_LOP_Days"]);
                    countBefore.Checked = IsTrue(detail, "Count_BeforeWeeklyOff");
                    countAfter.Checked = IsTrue(detail, "Count_AfterWeeklyOff");
                    countIntervening.Checked = IsTrue(detail, "Count_Intervening");
                    borrow.Checked = IsTrue(detail, "Borrow_FromNextYear");
                    carry.Checked = IsTrue(detail, "Carry_ToNextYear");
                    encash.Checked = IsTrue(detail, "Encashment");

                    string afterDays = Convert.ToString(detail["ApplicableAfterDays"]);
                    if (afterDays != "0.0" && afterDays != "")
                    {
                        appAfterDays.Text = afterDays;
                    }
                    calcFactor.Text = Convert.ToString(detail["Calc_Factor"]);
                    minWorkedDays.Text = Convert.ToString(detail["MinWorkDays"]);
                    weekDays.Checked = IsTrue(detail, "WeekDays");
                    weekOff.Checked = IsTrue(detail, "WeekOff");
                    leave.Checked = IsTrue(detail, "Leave");
                    holidays.Checked = IsTrue(detail, "Holidays");
                }
            }
        }
        // Adds the table to the placeholder, then raises the flag that makes Page_Init rebind on a
        // later first request.
        PH_DynmCtrl.Controls.Add(tbl_LeavePolicy);
        shouldCreateControl = true;
    }

    /// <summary>
    /// Sets the captions of the static page controls; rm must already be loaded.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblminHrs_Instance.Text = rm.GetString("LeavePermissionPolicy_MinPermission_Hr_Per_Instance", ci);
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lbl_MaxNoOfInstancesPerMonth.Text = rm.GetString("LeavePermissionPolicy_MaxNo_Of_Instances_Per_Month", ci);
        lbl_MaxPermissionHoursPerInstance.Text = rm.GetString("LeavePermissionPolicy_MaxPermission_Hr_Per_Instance", ci);
        lbl_MaxPermissionHoursPerMonth.Text = rm.GetString("LeavePermissionPolicy_MaxPermission_Hr_Per_Month", ci);
        lbl_PolicyName.Text = rm.GetString("LeavePermissionPolicy_PolicyName", ci);
        lbl_HeaderLeavePolicy.Text = rm.GetString("Masters_Leave_LeavePermissionPolicy", ci);
        chkAfterLeave.Text = rm.GetString("Permission_After_Leave", ci);
        chkBeforeLeave.Text = rm.GetString("Permission_Before_Leave", ci);
        chkOverTimeType.Text = rm.GetString("CompOff_Type", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        lblReligion.Text = rm.GetString("EmployeeMaster_Religion", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        rbt_HourWise.Text = rm.GetString("rbtn_HourWise", ci);
        rbt_DayWise.Text = rm.GetString("rbtn_DayWise", ci);
        // The link button text is not encoded, so the two non-breaking spaces render as spacing
        // before each caption.
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        chkPermission.Text = rm.GetString("UserGroups_Permission", ci);
        lblHalfDayComoff.Text = rm.GetString("Min_Hrs_HalfDay_Comoff", ci);
        lblFullDayComoff.Text = rm.GetString("Min_Hrs_FullDay_Comoff", ci);
        lblValidsDays.Text = rm.GetString("CompOff_Validity_Days", ci);
        lbl_LeaveConfi.Text = rm.GetString("Leave_LeaveConfiguration", ci);
    }

    /// <summary>
    /// Checks the modify right for the current user group; an empty result redirects to the landing
    /// page.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(196, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    /// <summary>
    /// The resource base name comes from the session language and is read from the
    /// App_GlobalResources assembly; ci is the thread's current culture, later passed to every
    /// Resource lookup.
    /// </summary>
    private void LoadResources()
    {
        string resourceName = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(resourceName, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
    }

    /// <summary>
    /// Looks up a localized string with ci; requires LoadResources to have run in the current
    /// request.
    /// </summary>
    private string Resource(string key)
    {
        return rm.GetString(key, ci);
    }

    /// <summary>
    /// Shows a localized alert and returns 1, so validation code can write return ShowAlert(key).
    /// </summary>
    private int ShowAlert(string key)
    {
        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + Resource(key) + "');", true);
        return 1;
    }

    /// <summary>
    /// Removes the three cached sets that Page_Init and Page_Load prefer over fresh data.
    /// </summary>
    private void ClearPolicySession()
    {
        Session["LeaveType"] = null;
        Session["LeavePolicy"] = null;
        Session["LeavePolicyDetails"] = null;
    }

    /// <summary>
    /// Finds a row control by prefix plus row index, for example Borrow and 4 give Borrow4.
    /// FindControl matches the whole ID, so Max4 does not match MaxLOP4.
    /// </summary>
    private CheckBox FindCheckBox(int rowIndex, string prefix)
    {
        return (CheckBox)tbl_LeavePolicy.Rows[rowIndex].FindControl(prefix + rowIndex);
    }

    private TextBox FindTextBox(int rowIndex, string prefix)
    {
        return (TextBox)tbl_LeavePolicy.Rows[rowIndex].FindControl(prefix + rowIndex);
    }

    /// <summary>
    /// Blank text reads as 0; other text goes through Convert.ToSingle, which uses the current
    /// culture, so "2.5" gives 2.5 where a dot is the decimal separator.
    /// </summary>
    private static float ParseSingle(TextBox box)
    {
        string text = box.Text.Trim();
        return text == "" ? 0f : Convert.ToSingle(text);
    }

    /// <summary>
    /// Compares the column's string form with "True", so a boolean true matches, while DBNull and
    /// false do not.
    /// </summary>
    private static bool IsTrue(DataRow row, string column)
    {
        return Convert.ToString(row[column]) == "True";
    }

    /// <summary>
    /// Adds one header cell: fixedWidth gives a 1 percent width, alignTop aligns to the top, and
    /// centred is optional.
    /// </summary>
    private static void AddHeaderCell(TableHeaderRow row, string text, string cssClass, bool fixedWidth, bool alignTop, bool centred = false)
    {
        TableHeaderCell cell = new TableHeaderCell();
        if (alignTop)
        {
            cell.VerticalAlign = VerticalAlign.Top;
        }
        if (fixedWidth)
        {
            cell.Width = Unit.Percentage(1d);
        }
        if (centred)
        {
            cell.HorizontalAlign = HorizontalAlign.Center;
        }
        cell.CssClass = cssClass;
        cell.Text = text;
        row.Cells.Add(cell);
    }

    /// <summary>
    /// Puts any number of controls into one new cell of the row and returns the cell, so callers
    /// can style or disable the cell afterwards.
    /// </summary>
    private static TableCell AddCell(TableRow row, bool centred, params Control[] contents)
    {
        TableCell cell = new TableCell();
        if (centred)
        {
            cell.HorizontalAlign = HorizontalAlign.Center;
        }
        foreach (Control content in contents)
        {
            cell.Controls.Add(content);
        }
        row.Cells.Add(cell);
        return cell;
    }

    /// <summary>
    /// Numeric box: allowDecimals picks the client keypress filter that also allows a dot, paste
    /// and drop are blocked, and maxLength caps the digits.
    /// </summary>
    private static TextBox CreateNumberBox(string id, bool allowDecimals, int maxLength, string cssClass)
    {
        TextBox box = new TextBox();
        box.ID = id;
        box.Attributes.Add("onkeypress", allowDecimals ? "return number_dot(event,this);" : "return number_only(event,this);");
        box.Attributes.Add("onpaste", "return false;");
        box.Attributes.Add("ondrop", "return false;");
        box.MaxLength = maxLength;
        box.CssClass = cssClass;
        return box;
    }

    /// <summary>
    /// Minimum days per spell box, which also runs SpellsPerYear_fn with its row number when focus
    /// leaves it.
    /// </summary>
    private static TextBox CreateMinDaysBox(int rowNumber)
    {
        TextBox box = CreateNumberBox("Min" + rowNumber, true, 5, "form-control lve-form1");
        box.Attributes.Add("onblur", "return SpellsPerYear_fn(this," + rowNumber + ");");
        return box;
    }

    /// <summary>
    /// Times-available box limited to one character and filtered to digits on keypress; paste and
    /// drop are not blocked here.
    /// </summary>
    private static TextBox CreateAvailTimesBox(int rowNumber)
    {
        TextBox box = new TextBox();
        box.ID = "txtAvailNoTimes" + rowNumber;
        box.Attributes.Add("onkeypress", "return number_only(event,this);");
        box.MaxLength = 1;
        box.CssClass = "form-control  lve-form1";
        return box;
    }

    private static Label CreateTimesLabel()
    {
        Label label = new Label();
        label.Text = "Time(s)";
        return label;
    }

    /// <summary>
    /// Hidden carrier of a row's leave-type id, with ID Type_ID plus the row number.
    /// </summary>
    private static Label CreateTypeLabel(int rowNumber, string leaveTypeId)
    {
        Label label = new Label();
        label.ID = "Type_ID" + rowNumber;
        label.Text = leaveTypeId;
        return label;
    }

    private static CheckBox CreateApplicableCheckBox(string id)
    {
        CheckBox box = new CheckBox();
        box.ID = id;
        box.CssClass = "checkboxLeave checkboxLeave-primary";
        box.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;padding-top:10px;min-height: 17px;");
        return box;
    }

    private static CheckBox CreateFlagCheckBox(string id)
    {
        CheckBox box = new CheckBox();
        box.ID = id;
        box.Text = " ";
        box.CssClass = "checkboxLeave checkboxLeave-primary LeavePolicyCheckbox";
        return box;
    }

    /// <summary>
    /// Labelled check box used for the before/after/intervening options and the four week options;
    /// fixedWidth sets a width of 100.
    /// </summary>
    private static CheckBox CreateOptionCheckBox(string id, string text, bool fixedWidth)
    {
        CheckBox box = new CheckBox();
        box.ID = id;
        box.CssClass = "checkbox checkbox-primary holiday-chkbox";
        box.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;min-height:17px");
        box.Text = text;
        if (fixedWidth)
        {
            box.Width = 100;
        }
        return box;
    }

    /// <summary>
    /// Stores True or False for the leave type's CountFactor, normalising any other value to False.
    /// </summary>
    private static HiddenField CreateCountFactorField(int rowNumber, DataRow leaveType)
    {
        HiddenField field = new HiddenField();
        field.ID = "hdnCountFactor" + rowNumber;
        field.Value = IsTrue(leaveType, "CountFactor") ? "True" : "False";
        return field;
    }

    /// <summary>
    /// For CountFactor False, all four week options are disabled. For any other value, week days is
    /// ticked and locked, and the rest stay editable.
    /// </summary>
    private static void ApplyCountFactor(DataRow leaveType, CheckBox weekDays, CheckBox weekOff, CheckBox leave, CheckBox holidays)
    {
        if (Convert.ToString(leaveType["CountFactor"]) == "False")
        {
            weekDays.Enabled = false;
            weekOff.Enabled = false;
            leave.Enabled = false;
            holidays.Enabled = false;
        }
        else
        {
            weekDays.Checked = true;
            weekDays.Enabled = false;
        }
    }

    /// <summary>
    /// Yes and No choice with values 1 and 0, No selected by default; each item calls chkRadiobut
    /// with the row number and its value when clicked.
    /// </summary>
    private RadioButtonList CreateLossList(int rowNumber)
    {
        RadioButtonList list = new RadioButtonList();
        list.ID = "Loss" + rowNumber;
        ListItem yesItem = new ListItem();
        yesItem.Text = Resource("ShiftSetting_Yes");
        yesItem.Value = "1";
        yesItem.Attributes.Add("onclick", "return chkRadiobut(" + rowNumber + ",'1');");
        ListItem noItem = new ListItem();
        noItem.Selected = true;
        noItem.Text = Resource("ShiftSetting_No");
        noItem.Value = "0";
        noItem.Attributes.Add("onclick", "return chkRadiobut(" + rowNumber + ",'0');");
        list.Items.Add(yesItem);
        list.Items.Add(noItem);
        list.CssClass = "radioPolicy radioPolicy-primary";
        list.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;padding-right:0px");
        return list;
    }
}
