/*
 * Creates a leave and permission policy made of a header (permission limits, comp-off settings,
 * employee filter and company) and one detail row for each leave type ticked in a grid built in
 * code. Page_Load rebuilds that grid on every request from the leave-type DataSet cached in
 * Session["LeaveTypes"], so each posted value can be matched to its control by id. btn_View_Click
 * replaces the cache with a filtered query and builds the grid again. On save, LeavePolicy checks
 * every ticked row and inserts the header, then LeavePolicyDetails inserts the details under the
 * id that insert returned. Every row's controls are found by an id prefix plus the row's index,
 * and the filter values travel from View to save through session keys.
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

public partial class Master_TA_UI_MasterLeavePolicyAdd : Base.BasePage
{
    #region Class Object

    /// <summary>
    /// Every call to the leave data layer goes through this one instance: the unfiltered and
    /// filtered leave-type lists, the policy-name uniqueness lookup, the header insert and the
    /// per-row detail insert.
    /// </summary>
    LeaveEventData objLeave = new LeaveEventData();
    /// <summary>
    /// Used twice on this page: for the year-setting lookup near the top of Page_Load and for the
    /// menu call made only on the first request.
    /// </summary>
    private cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Works together with ds_Checkuser below. UserRights stores the rights query result in that
    /// field and redirects away when its first table has no rows, so the two fields are only
    /// meaningful during that check.
    /// </summary>
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Supplies the category, type and religion lists, which are bound only on the first request.
    /// The selected values of those lists are what the View button and the session filter keys use.
    /// </summary>
    private EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    /// <summary>
    /// Supplies the company list for ddlCompany. The selected company id is written into the policy
    /// header on save.
    /// </summary>
    private ShiftEvenData objShift = new ShiftEvenData();
    /// <summary>
    /// Filled from session in Page_Load before CompanyBinding runs. It has to be set first because
    /// CompanyBinding passes it to the company query, so reordering Page_Load could send an empty
    /// group name.
    /// </summary>
    private String gstrUserGroupName = String.Empty;

    /// <summary>
    /// A new table is created with each page instance and shared within one request by Page_Load,
    /// btn_View_Click, LeavePolicy and LeavePolicyDetails. Row 0 is always the header and rows 1 to
    /// n are the leave types. That is why every loop that reads it starts at 1 and stops before
    /// Rows.Count: with three leave types Rows.Count is 4 and m takes 1, 2 and 3.
    /// </summary>
    Table tbl_LeavePolicy = new Table();

    /// <summary>
    /// Both are assigned at the top of Page_Load and used by every resource lookup after that,
    /// including the alerts raised from the click handlers. Those handlers run later in the same
    /// request, so they always find these set.
    /// </summary>
    private System.Resources.ResourceManager rm;
    private System.Globalization.CultureInfo ci;
    /// <summary>
    /// Parsed from Session["EmpAutoID"] in Page_Load. The same value is passed as the creator to
    /// the header insert and to every detail insert.
    /// </summary>
    private int EmployeeID;
    /// <summary>
    /// These flags are fields rather than locals, so their values carry from one row to the next
    /// inside LeavePolicy, and from LeavePolicy into LeavePolicyDetails. Each one is rewritten for
    /// every ticked row before it is tested.
    /// </summary>
    private bool checkApplicableDaysExist;
    /// <summary>
    /// Set per row by the validation loop in LeavePolicy and again by the detail loop. In
    /// LeavePolicyDetails it alone decides whether the current row is inserted.
    /// </summary>
    private bool blApplicable;
    private bool checkMaxDaysSpellExist;
    private bool checkMinDaysSpellExist;
    private bool checkSpellPerYearExist;
    private bool checkCalcFactorExists;
    private bool checkMinWorkedDaysExists;
    /// <summary>
    /// Receives the id returned by the header insert and is read by btn_save_Click right after. It
    /// starts at 0 on every request because a new page instance is built each time.
    /// </summary>
    private int intNewPolicyID;

    #endregion

    #region PageLoad

    /// <summary>
    /// Runs on every request, including postbacks, because the leave-type table is built in code
    /// and must be rebuilt before postback data can be matched back to its text boxes and check
    /// boxes.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // Runs the base page's load logic first, before this page reads any session value or
        // resource.
        base.Page_Load(sender, e);
        // The active language name picks the resource set, so every label, header and alert on
        // this page follows the language chosen for the session.
        String strCultureName = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language string is used as the resource base name and is looked up in the
        // App_GlobalResources assembly. The base name picks the resource set, and ci below only
        // picks the culture variant inside it.
        rm = new System.Resources.ResourceManager(strCultureName, System.Reflection.Assembly.Load("App_GlobalResources"));
        // Taken from the request thread, not from the session language, so the culture variant
        // follows whatever culture the thread already carries.
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Has to follow the two assignments above, because LoadStrings calls rm.GetString with ci
        // for every label on the page.
        LoadStrings(ci);
        // The signed-in employee's id is recorded as the creator of the policy header and of each
        // detail row.
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"]);
        // Checked before anything else renders, so a user group without add rights for menu 196 is
        // redirected away before the page does further work.
        UserRights();
        // Moves the cursor to the policy name, the only field the client check on the save button
        // demands.
        txt_PolicyName.Focus();
        // Read on every request. Only CompanyBinding uses it, and only on the first request.
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        DataSet ds = new DataSet();
        // When no year setting exists, only the opening of a script string is built here and it is
        // never registered, so this branch does not change what the page renders.
        ds = objCommon.GetYearsetting();
        string strmessage = "";
        if (ds.Tables[0].Rows.Count <= 0)
        {
            strmessage = "<script language='javascript'>";
            strmessage += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        }

        // The client check runs first and cancels the postback when the policy name is empty, so
        // the server handlers run only when it returns true.
        btn_save.Attributes.Add("onclick", "return FieldValidation('" + rm.GetString("Alert_EnterPolicyName", ci) + "');");

        // The cached set from the View button takes precedence, so postbacks rebuild exactly the
        // leave types that were shown for the chosen category, type, gender and religion. With no
        // cache, every leave type is loaded without a filter.
        DataSet dsLeaveTypes = new DataSet();
        if (Session["LeaveTypes"] == null)
        {
            // An empty first argument and four nulls ask for the leave types with no category,
            // type, gender or religion filter applied.
            dsLeaveTypes = objLeave.SelectLeavePolicyDetails("", null, null, null, null);
        }
        else
        {
            // Reuses the DataSet stored by the last View, so the rows rebuilt here come in the
            // same order. That keeps each suffix pointing at the same leave type as before.
            dsLeaveTypes = Session["LeaveTypes"] as DataSet;
        }

        //Add Header Row
        TableHeaderRow tr = new TableHeaderRow();

        // Nineteen header cells are added, in the same order as the rendered data cells. The
        // hidden id cell is not rendered and the count-factor field's cell is hidden by style, so
        // each header still lines up with its column.
        TableHeaderCell cell_Applicable = new TableHeaderCell();
        cell_Applicable.VerticalAlign = VerticalAlign.Top;
        cell_Applicable.Width = Unit.Percentage(1);
        cell_Applicable.CssClass = "lvepo-tblhdr";
        // Every header text except the service-period one comes from the resource set, so the
        // headers change with the session language.
        cell_Applicable.Text = rm.GetString("LeavePolicy_Applicable", ci);
        tr.Cells.Add(cell_Applicable);

        TableHeaderCell cell_LvType = new TableHeaderCell();
        cell_LvType.VerticalAlign = VerticalAlign.Top;
        cell_LvType.Width = Unit.Percentage(1);
        cell_LvType.CssClass = "lvepo-tblhdr";
        cell_LvType.Text = rm.GetString("lbl_leavetype", ci);
        tr.Cells.Add(cell_LvType);

        TableHeaderCell cell_AppDays = new TableHeaderCell();
        cell_AppDays.VerticalAlign = VerticalAlign.Top;
        cell_AppDays.Width = Unit.Percentage(1);
        cell_AppDays.CssClass = "lvepo-tblhdr lve-tblwid1";
        cell_AppDays.Text = rm.GetString("LeavePolicy_AppDays", ci);
        tr.Cells.Add(cell_AppDays);

        TableHeaderCell cell_MaxMon = new TableHeaderCell();
        cell_MaxMon.VerticalAlign = VerticalAlign.Top;
        cell_MaxMon.Width = Unit.Percentage(1);
        cell_MaxMon.CssClass = "lvepo-tblhdr lve-tblwid1";
        cell_MaxMon.Text = rm.GetString("LeavePolicy_MaxDaysPerMon", ci);
        tr.Cells.Add(cell_MaxMon);

        TableHeaderCell cell_MaxSpell = new TableHeaderCell();
        cell_MaxSpell.VerticalAlign = VerticalAlign.Top;
        cell_MaxSpell.Width = Unit.Percentage(1);
        cell_MaxSpell.CssClass = "lvepo-tblhdr lve-tblwid1";
        cell_MaxSpell.Text = rm.GetString("LeavePolicy_MaxDaysPerSpell", ci);
        tr.Cells.Add(cell_MaxSpell);

        TableHeaderCell cell_MinSpell = new TableHeaderCell();
        cell_MinSpell.VerticalAlign = VerticalAlign.Top;
        cell_MinSpell.Width = Unit.Percentage(1);
        cell_MinSpell.CssClass = "lvepo-tblhdr lve-tblwid1";
        cell_MinSpell.Text = rm.GetString("LeavePolicy_MinDaysPerSpell", ci);
        tr.Cells.Add(cell_MinSpell);

        TableHeaderCell cell_Spell = new TableHeaderCell();
        cell_Spell.VerticalAlign = VerticalAlign.Top;
        cell_Spell.Width = Unit.Percentage(1);
        cell_Spell.CssClass = "lvepo-tblhdr";
        cell_Spell.Text = rm.GetString("LeavePlicy_SpellsPeryear", ci);
        tr.Cells.Add(cell_Spell);

        TableHeaderCell cell_Loss = new TableHeaderCell();
        cell_Loss.VerticalAlign = VerticalAlign.Top;
        cell_Loss.Width = Unit.Percentage(1);
        cell_Loss.CssClass = "lvepo-tblhdr";
        cell_Loss.Text = rm.GetString("lbl_LOP", ci);
        tr.Cells.Add(cell_Loss);

        TableHeaderCell cell_MaxLOP = new TableHeaderCell();
        cell_MaxLOP.VerticalAlign = VerticalAlign.Top;
        cell_MaxLOP.Width = Unit.Percentage(1);
        cell_MaxLOP.CssClass = "lvepo-tblhdr";
        cell_MaxLOP.Text = rm.GetString("LeavePolicy_MaxLOP", ci);
        tr.Cells.Add(cell_MaxLOP);

        TableHeaderCell cell_Count = new TableHeaderCell();
        cell_Count.VerticalAlign = VerticalAlign.Top;
        cell_Count.Width = Unit.Percentage(1);
        // Centered because the cell beneath it holds three check boxes (before, after and
        // intervening) rather than a single input.
        cell_Count.HorizontalAlign = HorizontalAlign.Center;
        cell_Count.CssClass = "lvepo-tblhdr lve-tblwid2";
        cell_Count.Text = rm.GetString("LeavePolicy_CountWeekoff", ci);
        tr.Cells.Add(cell_Count);

        TableHeaderCell cell_Borrow = new TableHeaderCell();
        cell_Borrow.VerticalAlign = VerticalAlign.Top;
        cell_Borrow.Width = Unit.Percentage(1);
        cell_Borrow.CssClass = "lvepo-tblhdr";
        cell_Borrow.Text = rm.GetString("LeavePlocy_Borrow", ci);
        tr.Cells.Add(cell_Borrow);

        TableHeaderCell cell_Carry = new TableHeaderCell();
        cell_Carry.VerticalAlign = VerticalAlign.Top;
        cell_Carry.Width = Unit.Percentage(1);
        cell_Carry.CssClass = "lvepo-tblhdr";
        cell_Carry.Text = rm.GetString("LeavePolicy_CarryOver", ci);
        tr.Cells.Add(cell_Carry);

        TableHeaderCell cell_Max = new TableHeaderCell();
        cell_Max.VerticalAlign = VerticalAlign.Top;
        cell_Max.Width = Unit.Percentage(1);
        cell_Max.CssClass = "lvepo-tblhdr ";
        cell_Max.Text = rm.GetString("LeavePolicy_MaxAccDays", ci);
        tr.Cells.Add(cell_Max);

        TableHeaderCell cell_Encash = new TableHeaderCell();
        cell_Encash.VerticalAlign = VerticalAlign.Top;
        cell_Encash.Width = Unit.Percentage(1);
        cell_Encash.CssClass = "lvepo-tblhdr";
        cell_Encash.Text = rm.GetString("LeavePolicy_Encash", ci);
        tr.Cells.Add(cell_Encash);

        TableHeaderCell cel_AppAfter = new TableHeaderCell();
        cel_AppAfter.VerticalAlign = VerticalAlign.Top;
        // Only this column is given half a percent width in this build. The View build gives it
        // one percent like the others.
        cel_AppAfter.Width = Unit.Percentage(.5);
        cel_AppAfter.CssClass = "lvepo-tblhdr lve-tblwid1";
        cel_AppAfter.Text = rm.GetString("LeavePolicy_ApplAfterDays", ci);
        tr.Cells.Add(cel_AppAfter);

        TableHeaderCell cell_CalcFactor = new TableHeaderCell();
        cell_CalcFactor.VerticalAlign = VerticalAlign.Top;
        cell_CalcFactor.Width = Unit.Percentage(1);
        // Setting Visible to true here is only an explicit statement of the default. The
        // calculation-factor column is always rendered.
        cell_CalcFactor.Visible = true;
        cell_CalcFactor.CssClass = "lvepo-tblhdr lve-tblwid1";
        cell_CalcFactor.Text = rm.GetString("LeavePolicy_CalcFactor", ci);
        tr.Cells.Add(cell_CalcFactor);

        TableHeaderCell cell_MinWorkdays = new TableHeaderCell();
        cell_MinWorkdays.VerticalAlign = VerticalAlign.Top;
        cell_MinWorkdays.Width = Unit.Percentage(1);
        cell_MinWorkdays.CssClass = "lvepo-tblhdr lve-tblwid1";
        cell_MinWorkdays.Text = rm.GetString("LeavePolicy_MinWorkDays", ci);
        tr.Cells.Add(cell_MinWorkdays);

        TableHeaderCell cell_CountFactor = new TableHeaderCell();
        cell_CountFactor.VerticalAlign = VerticalAlign.Top;
        cell_CountFactor.Width = Unit.Percentage(1);
        cell_CountFactor.Visible = true;
        cell_CountFactor.CssClass = "lvepo-tblhdr";
        // Heads the column that holds the four day-kind check boxes of each row. It does not head
        // the hidden count-factor field.
        cell_CountFactor.Text = rm.GetString("lblCountFactor", ci);
        tr.Cells.Add(cell_CountFactor);

        TableHeaderCell cell_AvailNoTimes = new TableHeaderCell();
        cell_AvailNoTimes.VerticalAlign = VerticalAlign.Top;
        cell_AvailNoTimes.Width = Unit.Percentage(1);
        cell_AvailNoTimes.Visible = true;
        cell_AvailNoTimes.CssClass = "lvepo-tblhdr";
        // Literal text rather than a resource, so this header stays the same in every language.
        cell_AvailNoTimes.Text = "Service Period - Avail";
        tr.Cells.Add(cell_AvailNoTimes);

        // The table is added to the placeholder before the data rows are created, so the dynamic
        // controls join the control tree early enough to take their posted values.
        tbl_LeavePolicy.Rows.Add(tr);
        PH_DynmCtrl.Controls.Add(tbl_LeavePolicy);


        // Numbering starts at 1 to match the row index below the header. Save and detail insert
        // look up controls with "Applicable" + m, "total" + m and so on, so these suffixes must
        // stay in step with the row position.
        int count = 1;

        // Data rows are rebuilt only after a successful View. Until then, or after a View that
        // returned nothing, only the header exists and the grid stays hidden.
        if (Convert.ToBoolean(ViewState["NotInCategory"]))
        {
            // Reached only when ViewState["NotInCategory"] is true. On the first request view
            // state has no such key, and Convert.ToBoolean of a null object gives false, so the
            // else branch runs. View state is loaded before Load, so on later postbacks the flag
            // left by the previous View is already visible here.
            foreach (DataRow dr in dsLeaveTypes.Tables[0].Rows)
            {
                // Stores the number of leave-type rows shown.
                ViewState["RowCount"] = dsLeaveTypes.Tables[0].Rows.Count;
                // Rows built here get no CssClass, while the View build sets "lve-text
                // lve-potablebg" on each row. After a postback the rebuilt rows can therefore
                // render without that row class.
                TableRow row = new TableRow();

                TableCell cell_LvTypeApp = new TableCell();
                cell_LvTypeApp.HorizontalAlign = HorizontalAlign.Center;
                CheckBox chkApplicable = new CheckBox();
                // Dynamic ids must be the same on every rebuild, or ASP.NET cannot give the posted
                // check state back to the new control.
                chkApplicable.ID = "Applicable" + count;
                // A non-empty Text makes the CheckBox render a label element beside the input,
                // which the checkboxLeave classes can then style.
                chkApplicable.Text = " ";
                chkApplicable.CssClass = "checkboxLeave checkboxLeave-primary";
                chkApplicable.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;padding-top:10px;min-height: 17px;");
                cell_LvTypeApp.Controls.Add(chkApplicable);
                row.Cells.Add(cell_LvTypeApp);

                TableCell cell_LvTypeName = new TableCell();
                // The leave-type name is plain cell text, not a control. It has no id and is never
                // read back on save; only the hidden Type_ID label identifies the row's leave
                // type.
                cell_LvTypeName.Text = Convert.ToString(dr["LeaveType"]);
                cell_LvTypeName.CssClass = "lve-clsl";
                row.Cells.Add(cell_LvTypeName);

                TableCell cell = new TableCell();
                cell.HorizontalAlign = HorizontalAlign.Center;
                // The id "total" plus the row number is the name that LeavePolicy and
                // LeavePolicyDetails look up for applicable days, so it must stay as written.
                TextBox NTapp = new TextBox();
                NTapp.ID = "total" + count;
                // On this rebuild, applicable days accept whole numbers only, up to 3 characters,
                // while the View build accepts decimals up to 5 characters. The typed value
                // survives either way, because view state and post data restore it by id.
                NTapp.Attributes.Add("onkeypress", "return number_only(event,this);");
                NTapp.Attributes.Add("onpaste", "return false;");
                NTapp.Attributes.Add("ondrop", "return false;");
                NTapp.MaxLength = 3;
                NTapp.CssClass = "form-control lve-form1";
                // A count-factor leave type takes no fixed applicable-days value, so the box is
                // disabled. Its days come from the calculation factor and minimum worked days
                // instead.
                if (Convert.ToString(dr["CountFactor"]) == "True")
                {
                    NTapp.Enabled = false;
                }
                cell.Controls.Add(NTapp);
                row.Cells.Add(cell);

                TableCell cell1 = new TableCell();
                cell1.HorizontalAlign = HorizontalAlign.Center;
                TextBox NTmax = new TextBox();
                // Maximum days per month. Neither the validation loop nor the detail loop checks
                // it; LeavePolicyDetails stores it as given, with an empty box becoming 0.
                NTmax.ID = "MaxDaysPerMonth" + count;
                NTmax.Attributes.Add("onkeypress", "return number_dot(event,this);");
                NTmax.Attributes.Add("onpaste", "return false;");
                NTmax.Attributes.Add("ondrop", "return false;");
                NTmax.MaxLength = 5;
                NTmax.CssClass = "form-control lve-form1";
                cell1.Controls.Add(NTmax);
                row.Cells.Add(cell1);

                TableCell cell2 = new TableCell();
                cell2.HorizontalAlign = HorizontalAlign.Center;
                TextBox NTmaxSpell = new TextBox();
                // The id "Max" plus the row number holds the maximum days per spell. FindControl
                // matches whole ids, so "Max1" does not collide with "MaxDaysPerMonth1" or
                // "MaxLOP1".
                NTmaxSpell.ID = "Max" + count;
                NTmaxSpell.Attributes.Add("onkeypress", "return number_dot(event,this);");
                NTmaxSpell.Attributes.Add("onpaste", "return false;");
                NTmaxSpell.Attributes.Add("ondrop", "return false;");
                NTmaxSpell.MaxLength = 5;
                NTmaxSpell.CssClass = "form-control lve-form1";
                cell2.Controls.Add(NTmaxSpell);
                row.Cells.Add(cell2);

                TableCell cell3 = new TableCell();
                cell3.HorizontalAlign = HorizontalAlign.Center;
                TextBox NTminSpell = new TextBox();
                // Read back as the minimum days per spell. It is checked to be non-zero for every
                // ticked row of either kind.
                NTminSpell.ID = "Min" + count;
                NTminSpell.Attributes.Add("onkeypress", "return number_dot(event,this);");
                NTminSpell.Attributes.Add("onpaste", "return false;");
                NTminSpell.Attributes.Add("ondrop", "return false;");
                NTminSpell.MaxLength = 5;
                NTminSpell.CssClass = "form-control lve-form1";
                cell3.Controls.Add(NTminSpell);
                row.Cells.Add(cell3);

                TableCell cell4 = new TableCell();
                cell4.HorizontalAlign = HorizontalAlign.Center;
                TextBox NTsplyear = new TextBox();
                // Spells per year. On the client, number_only keeps it to whole numbers, and
                // LeavePolicyDetails parses it with Convert.ToInt32 before storing it.
                NTsplyear.ID = "Spell" + count;
                NTsplyear.Attributes.Add("onkeypress", "return number_only(event,this);");
                NTsplyear.Attributes.Add("onpaste", "return false;");
                NTsplyear.Attributes.Add("ondrop", "return false;");
                NTsplyear.MaxLength = 2;
                NTsplyear.CssClass = "form-control lve-form1";
                cell4.Controls.Add(NTsplyear);
                row.Cells.Add(cell4);

                TableCell cell5 = new TableCell();
                cell5.HorizontalAlign = HorizontalAlign.Center;
                // Loss of pay defaults to "No" (value "0"). The client script chkRadiobut receives
                // the row number and the chosen value, and the maximum loss-of-pay box starts
                // disabled.
                RadioButtonList NRdbloss = new RadioButtonList();
                NRdbloss.ID = "Loss" + count;
                cell5.Style.Add("padding-left", "20px");

                // The item values "1" and "0" are what LeavePolicyDetails reads through the list's
                // Text, so changing them changes what is stored as the loss-of-pay flag.
                ListItem liYes = new ListItem();
                liYes.Text = rm.GetString("ShiftSetting_Yes", ci);
                liYes.Value = "1";
                // The row number passed here equals the suffix on that row's ids, such as "MaxLOP"
                // plus the same number. That lets the client script reach the controls of this row
                // only.
                liYes.Attributes.Add("onclick", "return chkRadiobut(" + count + ",'1');");

                ListItem liNo = new ListItem();
                // On a postback the posted choice replaces this default, because the list is
                // rebuilt with the same id before post data is applied.
                liNo.Selected = true;
                liNo.Text = rm.GetString("ShiftSetting_No", ci);
                liNo.Value = "0";
                NRdbloss.Items.Add(liYes);
                NRdbloss.Items.Add(liNo);
                NRdbloss.CssClass = "radioPolicy radioPolicy-primary";
                liNo.Attributes.Add("onclick", "return chkRadiobut(" + count + ",'0');");
                cell5.Controls.Add(NRdbloss);
                row.Cells.Add(cell5);

                TableCell cell6 = new TableCell();
                cell6.HorizontalAlign = HorizontalAlign.Center;
                TextBox NTmaxLOP = new TextBox();
                NTmaxLOP.ID = "MaxLOP" + count;
                NTmaxLOP.Attributes.Add("onkeypress", "return number_dot(event,this);");
                NTmaxLOP.Attributes.Add("onpaste", "return false;");
                NTmaxLOP.Attributes.Add("ondrop", "return false;");
                NTmaxLOP.MaxLength = 5;
                NTmaxLOP.CssClass = "form-control lve-form1";
                // Disabled until Loss of pay is set to "Yes" on the client. The detail insert
                // stores this value only when the radio value is "1".
                NTmaxLOP.Enabled = false;
                cell6.Controls.Add(NTmaxLOP);
                row.Cells.Add(cell6);

                TableCell cell7 = new TableCell();
                // Before, After and Intervening decide whether week-offs next to or inside a leave
                // spell are counted. They are stored as three separate flags.
                CheckBox chk_Bef = new CheckBox();
                // The three ids chkBefore, chkAfter and chkInter plus the row number are read back
                // in LeavePolicyDetails and stored as three separate booleans.
                chk_Bef.ID = "chkBefore" + count;
                chk_Bef.CssClass = "checkbox checkbox-primary holiday-chkbox";
                chk_Bef.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;min-height:17px");
                chk_Bef.Text = rm.GetString("LeavePolicy_Before", ci);

                CheckBox chk_Aft = new CheckBox();
                chk_Aft.ID = "chkAfter" + count;
                chk_Aft.CssClass = "checkbox checkbox-primary holiday-chkbox";
                chk_Aft.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;min-height:17px");
                chk_Aft.Text = rm.GetString("LeavePolicy_After", ci);

                CheckBox chk_Inter = new CheckBox();
                chk_Inter.ID = "chkInter" + count;
                chk_Inter.CssClass = "checkbox checkbox-primary holiday-chkbox";
                chk_Inter.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;min-height:17px");
                chk_Inter.Text = rm.GetString("LeavePolicy_Intervening", ci);

                // The order in which the boxes are added is the order they appear in the cell:
                // before, after, intervening.
                cell7.Controls.Add(chk_Bef);
                cell7.Controls.Add(chk_Aft);
                cell7.Controls.Add(chk_Inter);
                row.Cells.Add(cell7);

                TableCell cell8 = new TableCell();
                cell8.HorizontalAlign = HorizontalAlign.Center;
                CheckBox chkBorrow = new CheckBox();
                // Borrow, carry-over and encash are each read back as a boolean and passed to the
                // detail insert. No server rule constrains them.
                chkBorrow.ID = "Borrow" + count;
                chkBorrow.Text = " ";
                chkBorrow.CssClass = "checkboxLeave checkboxLeave-primary";
                chkBorrow.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;padding-left:10px;min-height: 17px;");
                cell8.Controls.Add(chkBorrow);
                row.Cells.Add(cell8);

                TableCell cell9 = new TableCell();
                // Left-aligned in this build, while the View build centers the same cell.
                cell9.HorizontalAlign = HorizontalAlign.Left;
                CheckBox chkCarryOver = new CheckBox();
                chkCarryOver.ID = "Carry" + count;
                chkCarryOver.Text = " ";
                chkCarryOver.CssClass = "checkboxLeave checkboxLeave-primary";
                chkCarryOver.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;padding-left:10px;min-height: 17px;");
                cell9.Controls.Add(chkCarryOver);
                row.Cells.Add(cell9);

                TableCell cell10 = new TableCell();
                cell10.HorizontalAlign = HorizontalAlign.Center;
                TextBox tbNTmaxAccuml = new TextBox();
                // Maximum accumulated days, read back as "Acc" plus the row number. It is stored
                // without a server check, and an empty box becomes 0.
                tbNTmaxAccuml.ID = "Acc" + count;
                tbNTmaxAccuml.MaxLength = 5;
                tbNTmaxAccuml.Attributes.Add("onkeypress", "return number_dot(event,this);");
                tbNTmaxAccuml.Attributes.Add("onpaste", "return false;");
                tbNTmaxAccuml.Attributes.Add("ondrop", "return false;");
                tbNTmaxAccuml.MaxLength = 5;
                tbNTmaxAccuml.CssClass = "form-control  lve-form1";
                cell10.Controls.Add(tbNTmaxAccuml);
                row.Cells.Add(cell10);

                TableCell cell11 = new TableCell();
                cell11.HorizontalAlign = HorizontalAlign.Center;
                CheckBox chkEncash = new CheckBox();
                // The encash flag, stored as a boolean for each inserted row.
                chkEncash.ID = "Encash" + count;
                chkEncash.Text = " ";
                chkEncash.CssClass = "checkboxLeave checkboxLeave-primary";
                chkEncash.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;padding-left:10px;min-height: 17px;");
                cell11.Controls.Add(chkEncash);
                row.Cells.Add(cell11);

                TableCell cell12 = new TableCell();
                cell12.HorizontalAlign = HorizontalAlign.Center;
                TextBox NTmaxAppl = new TextBox();
                // Apply-after days, read back as "AppAfter" plus the row number. The whole cell is
                // disabled for work-from-home rows.
                NTmaxAppl.ID = "AppAfter" + count;
                NTmaxAppl.Attributes.Add("onkeypress", "return number_dot(event,this);");
                NTmaxAppl.Attributes.Add("onpaste", "return false;");
                NTmaxAppl.Attributes.Add("ondrop", "return false;");
                NTmaxAppl.MaxLength = 5;
                NTmaxAppl.CssClass = "form-control  lve-form1";
                cell12.Controls.Add(NTmaxAppl);
                row.Cells.Add(cell12);

                TableCell cell13 = new TableCell();
                cell13.Visible = true;
                cell13.HorizontalAlign = HorizontalAlign.Center;
                TextBox tb_CalcFactor = new TextBox();
                tb_CalcFactor.ID = "calcFactor" + count;
                tb_CalcFactor.Attributes.Add("onkeypress", "return number_dot(event,this);");
                tb_CalcFactor.Attributes.Add("onpaste", "return false;");
                tb_CalcFactor.Attributes.Add("ondrop", "return false;");
                tb_CalcFactor.MaxLength = 5;
                tb_CalcFactor.CssClass = "form-control  lve-form1";
                // Calculation factor and minimum worked days apply only to count-factor leave
                // types, which is the reverse of the applicable-days box.
                if (Convert.ToString(dr["CountFactor"]) == "False")
                {
                    tb_CalcFactor.Enabled = false;
                }
                cell13.Controls.Add(tb_CalcFactor);
                row.Cells.Add(cell13);

                TableCell cell14 = new TableCell();
                cell14.Visible = true;
                cell14.HorizontalAlign = HorizontalAlign.Center;
                TextBox tb_MinWorkedDays = new TextBox();
                // Minimum worked days. LeavePolicy compares this with the same row's calculation
                // factor and rejects a factor larger than it.
                tb_MinWorkedDays.ID = "MinWorkedDays" + count;
                tb_MinWorkedDays.Attributes.Add("onkeypress", "return number_dot(event,this);");
                tb_MinWorkedDays.Attributes.Add("onpaste", "return false;");
                tb_MinWorkedDays.Attributes.Add("ondrop", "return false;");
                tb_MinWorkedDays.MaxLength = 5;
                tb_MinWorkedDays.CssClass = "form-control  lve-form1";
                if (Convert.ToString(dr["CountFactor"]) == "False")
                {
                    tb_MinWorkedDays.Enabled = false;
                }
                cell14.Controls.Add(tb_MinWorkedDays);
                row.Cells.Add(cell14);

                TableCell cell15 = new TableCell();
                cell15.Visible = true;
                CheckBox chkWeekDays = new CheckBox();
                // The four day-kind boxes are read back as chkWeekDays, chkWeekOff, chkLeave and
                // chkHolidays plus the row number and stored as four flags.
                chkWeekDays.ID = "chkWeekDays" + count;
                chkWeekDays.CssClass = "checkbox checkbox-primary holiday-chkbox";
                chkWeekDays.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;min-height:17px");
                chkWeekDays.Text = rm.GetString("LeavePolicy_WkDay", ci);

                CheckBox chkWeekOff = new CheckBox();
                chkWeekOff.ID = "chkWeekOff" + count;
                chkWeekOff.Text = rm.GetString("LeavePolicy_WkOff", ci);
                chkWeekOff.CssClass = "checkbox checkbox-primary holiday-chkbox";
                chkWeekOff.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;min-height:17px");

                CheckBox chkLeave = new CheckBox();
                chkLeave.ID = "chkLeave" + count;
                chkLeave.Text = rm.GetString("LeaveApplication_Leave", ci);
                chkLeave.CssClass = "checkbox checkbox-primary holiday-chkbox";
                chkLeave.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;min-height:17px");

                CheckBox chkHoli = new CheckBox();
                chkHoli.ID = "chkHolidays" + count;
                chkHoli.Text = rm.GetString("Menu_Masters_Holidays", ci);
                chkHoli.CssClass = "checkbox checkbox-primary holiday-chkbox";
                chkHoli.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;min-height:17px");


                // For a count-factor type, "week days" is always ticked and locked, so at least
                // one day kind is counted. The other three kinds stay optional.
                if (Convert.ToString(dr["CountFactor"]) == "False")
                {
                    chkWeekDays.Enabled = false;
                    chkWeekOff.Enabled = false;
                    chkLeave.Enabled = false;
                    chkHoli.Enabled = false;
                }
                else
                {
                    // Checked is assigned on every rebuild, so for count-factor rows this box is
                    // set ticked again on each request.
                    chkWeekDays.Checked = true;
                    chkWeekDays.Enabled = false;
                }

                cell15.Controls.Add(chkWeekDays);                
                cell15.Controls.Add(chkWeekOff);                
                cell15.Controls.Add(chkLeave);                
                cell15.Controls.Add(chkHoli);                
                row.Cells.Add(cell15);

                TableCell cell16 = new TableCell();
                Label lvlID = new Label();
                lvlID.ID = "Type_ID" + count;
                // Column 0 of the leave-type row is taken as the leave type id. The label sits in
                // a hidden cell, so it is not sent to the browser and is read back on the server
                // only.
                lvlID.Text = Convert.ToString(dr[0]);
                cell16.Controls.Add(lvlID);
                row.Cells.Add(cell16);
                // Visible is set to false after the cell has been added, and that still keeps it
                // out of the output. FindControl on the row still finds the label, because hidden
                // controls stay in the control tree.
                cell16.Visible = false;

                TableCell cell17 = new TableCell();
                // This hidden field is inside a cell styled display:none rather than
                // Visible=false, so the field still renders and the client script can read it.
                // Save validation branches on its exact text, "True" or "False".
                HiddenField hdnCountFactor = new HiddenField();
                hdnCountFactor.ID = "hdnCountFactor" + count;
                if (Convert.ToString(dr["CountFactor"]) == "True")
                {
                    hdnCountFactor.Value = "True";
                }
                else
                {
                    hdnCountFactor.Value = "False";
                }
                cell17.Controls.Add(hdnCountFactor);
                cell17.Attributes.Add("style", "display:none");
                row.Cells.Add(cell17);

                TableCell cell_AvailNoTimes1 = new TableCell();
                cell_AvailNoTimes1.HorizontalAlign = HorizontalAlign.Center;
                TextBox tb_AvailNoTimes = new TextBox();
                // Unlike the other inputs in the row, this box has no paste or drop handler
                // attached.
                tb_AvailNoTimes.ID = "txtAvailNoTimes" + count;
                tb_AvailNoTimes.Attributes.Add("onkeypress", "return number_only(event,this);");
                // Only one character is allowed, so the service-period avail count is at most 9
                // when typed.
                tb_AvailNoTimes.MaxLength = 1;
                tb_AvailNoTimes.CssClass = "form-control  lve-form1";
                cell_AvailNoTimes1.Controls.Add(tb_AvailNoTimes);
                Label lbl_Time = new Label();
                // A literal label, not taken from the resource set, so it reads the same in every
                // language.
                lbl_Time.Text = "Time(s)";
                cell_AvailNoTimes1.Controls.Add(lbl_Time);
                row.Cells.Add(cell_AvailNoTimes1);

                tbl_LeavePolicy.Rows.Add(row);
                // Left at the number of the last data row, which tells the client scripts how many
                // rows to loop over.
                hdnLeaveCount.Value = Convert.ToString(count);
                // A work-from-home type disables the spell, borrow, carry-over, accumulation,
                // encash, apply-after and avail cells and the calculation factor. It also sets the
                // hidden count factor to lower-case "false". Save compares that value with "False"
                // and "True" only, so neither set of per-type rule checks applies to such a row.
                if (Convert.ToInt32(dr["isWFH"]) == 1)
                {
                    // Disabling a cell disables the controls inside it, because a WebControl
                    // counts as enabled only when all of its parents are enabled.
                    cell7.Enabled = false;
                    cell5.Enabled = false;
                    cell8.Enabled = false;
                    cell9.Enabled = false;
                    cell11.Enabled = false;
                    cell12.Enabled = false;
                    tb_CalcFactor.Enabled = false;
                    hdnCountFactor.Value = "false";
                    // The week-day box is ticked, then disabled, then enabled again a few lines
                    // below. All four day-kind boxes end up editable for this row.
                    chkWeekDays.Checked = true;
                    chkWeekDays.Enabled = false;
                    cell_AvailNoTimes1.Enabled = false;
                    chkWeekDays.Enabled = true;
                    chkWeekOff.Enabled = true;
                    chkLeave.Enabled = true;
                    chkHoli.Enabled = true;
                    // cell10 holds the accumulation box, so accumulated days cannot be typed for a
                    // work-from-home row either.
                    cell10.Enabled = false;
                }
                // Advanced only after the row is finished, so the next row's ids use the next
                // suffix. With three leave types the suffixes are 1, 2 and 3, and hdnLeaveCount
                // ends at 3.
                count++;
            }
        }
        else
        {
            // With no filtered result, the grid is hidden and the client row count is 0, so client
            // validation skips the per-type checks.
            PH_DynmCtrlDiv.Visible = false;
            hdnLeaveCount.Value = "0";
        }

        // First request only. The session filter keys are seeded from the drop-down defaults
        // before the lists are bound, so they hold the markup's initial values until View replaces
        // them.
        if (!IsPostBack)
        {
            // Convert.ToInt16 throws if a selected value is not numeric.
            Session["ddlEmployeeCategory"] = Convert.ToInt16(ddlEmpCatagory.SelectedValue);
            Session["ddlEmployeeType"] = Convert.ToInt16(ddlEmpType.SelectedValue);
            Session["ddlGender"] = Convert.ToInt16(ddlGender.SelectedValue);
            Session["ddlReligion"] = Convert.ToInt16(ddlReligion.SelectedValue);
            // Binding happens after the session keys were seeded, so those keys keep the markup's
            // first selections even if the bound lists start with other items.
            BindingEmployeeCategoryandType();

            // The grid container stays hidden on the first response. Only a View that returns rows
            // shows it.
            PH_DynmCtrlDiv.Visible = false;

            // The shared helper receives the menu section and id 196, the same id that UserRights
            // checks.
            objCommon.menu("LeaveMasters", "196");
            // Bound only on the first request, after gstrUserGroupName has been read above.
            CompanyBinding();
        }

        // Re-registered on every request because startup scripts do not persist across postbacks.
        // The order of the arguments to SetAlertMessages must match its parameter list on the
        // client, so new messages belong only at the end.
        String strmessage1 = "";
        strmessage1 = "<script language='javascript'>";
        strmessage1 += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        // The hh:mm format message goes to chkPermission. The maximum-length message goes to
        // MaxLengthh on the line before.
        strmessage1 += "chkPermission('" + rm.GetString("Alert_Enterinhhmmformat", ci) + "');";
        // Most of these lookups omit the culture and use the current thread's UI culture instead
        // of ci.
        strmessage1 += "SetAlertMessages('" + rm.GetString("Alert_SelectOvertimetype") + "','" + rm.GetString("Alert_EnterMinimumOTHours") + "','" + rm.GetString("Alert_EnterPolicyName") + "','" + rm.GetString("Alert_ConfirmSave") + "','" + rm.GetString("Alert_SpellYearNotEmpty") + "','" + rm.GetString("Alert_ApplyLeaveForLeavePolicy") + "',";
        strmessage1 += "'" + rm.GetString("Alert_AppDaysNotEmpty") + "','" + rm.GetString("Alert_MaxDaysPerSpellNotEmpty") + "','" + rm.GetString("Alert_EnterPermissionHours") + "','" + rm.GetString("Alert_CalcFactor") + "','" + rm.GetString("Alert_EnterPermissionHours") + "','" + rm.GetString("Alert_EnterMaximunPermissionHrs") + "',";
        strmessage1 += "'" + rm.GetString("Alert_EnterMaximunNoOfInstance") + "','" + rm.GetString("Alert_EnterMaximunPermissionHrsPerInstance") + "','" + rm.GetString("Alert_EntervalidTime") + "','" + rm.GetString("Alert_AppDaysNotZero") + "','" + rm.GetString("Alert_InvalidAppDays") + "','" + rm.GetString("Alert_MaxValue_AppDays_365") + "',";
        strmessage1 += "'" + rm.GetString("Alert_MaxDaysPerSpellNotZero") + "','" + rm.GetString("Alert_InvalidMaxDaysPerSpell") + "','" + rm.GetString("Alert_MaxValue_MaxDaysPerSpell_365") + "','" + rm.GetString("Alert_MinDaysPerSpellNotZero") + "','" + rm.GetString("Alert_InvalidMinDaysPerSpell") + "','" + rm.GetString("Alert_MaxValue_MinDaysPerSpell_365") + "',";
        strmessage1 += "'" + rm.GetString("Alert_MinDaysPerSpellNotEmpty") + "','" + rm.GetString("ALert_MaxDaysLesserThanAppDays") + "','" + rm.GetString("Alert_MinDaysLesserThanAppDays") + "','" + rm.GetString("Alert_SpellsPerYearLesserThanAppDays") + "','" + rm.GetString("Alert_MinDaysLesserThanMaxDays") + "','" + rm.GetString("Alert_MaxLOPNotZero") + "',";
        strmessage1 += "'" + rm.GetString("ALert_InvalidMaxLOP") + "','" + rm.GetString("ALert_MaxValue_MaxLOP_365") + "','" + rm.GetString("ALert_MaxLOPNotEmpty") + "','" + rm.GetString("Alert_MaxAccDaysNotZero") + "','" + rm.GetString("Alert_InvalidMaxAccDays") + "','" + rm.GetString("Alert_MaxValue_MaxAccDays_365") + "',";
        strmessage1 += "'" + rm.GetString("Alert_AppAfterDaysNotZero") + "','" + rm.GetString("Alert_InvalidAppAfterDays") + "','" + rm.GetString("Alert_MaxValue_AppAfterDays_365") + "','" + rm.GetString("Alert_CalcFactorNotZero") + "','" + rm.GetString("Alert_InvalidCalcFactor") + "','" + rm.GetString("Alert_MaxValue_CalcFactor_365") + "',";
        strmessage1 += "'" + rm.GetString("Alert_CalcFactorNotEmpty") + "','" + rm.GetString("Alert_MinWorkDaysNotZero") + "','" + rm.GetString("ALert_InvalidMinWorkDays") + "','" + rm.GetString("Alert_MaxValue_WorkDay_365") + "','" + rm.GetString("Alert_MinWorkDaysNotEmpty") + "','" + rm.GetString("Alert_ClickViewButton") + "'" + ",'" + rm.GetString("Alert_Mentioned_Spells") + "'";
        strmessage1 += ",'" + rm.GetString("Alert_Enter_HalfDayComoff", ci) + "','" + rm.GetString("Alert_Enter_FullDayComoff", ci) + "', '" + rm.GetString("Alert_Enter_ValidsDays", ci) + "', '" + rm.GetString("Alert_Vaild_HalfDayComoff", ci) + "', '" + rm.GetString("Alert_SelectValidOptioninabove", ci) + "', '" + rm.GetString("Alert_EnterValidPermissionHours", ci) + "');";        
        strmessage1 += "</script>";
        // Registered under the fixed key "SetAlertMessages", so this block is registered once per
        // response.
        Page.RegisterStartupScript("SetAlertMessages", strmessage1);
    }

    #endregion

    #region ButtonEvents

    /// <summary>
    /// Saves in two steps: the policy header, then one detail row for each applicable leave type.
    /// </summary>
    protected void btn_save_Click(object sender, EventArgs e)
    {
        // These flags are fields, so they are reset on every save. A later row in LeavePolicy sets
        // them again for each applicable row.
        checkApplicableDaysExist = true;
        checkCalcFactorExists = true;
        checkMinWorkedDaysExists = true;

        // LeavePolicy returns 1 when it has already shown an alert and saved nothing. Any other
        // value means the header row was inserted.
        int value = LeavePolicy();
        // The grid this save reads was rebuilt by Page_Load earlier in the same request, before
        // click events fire. That is why its boxes already hold the values the user posted.
        if (value != 1)
        {
            // The new header's id is the one its insert returned.
            LeavePolicyDetails(intNewPolicyID);

            // Clears the cache so the next visit to this page starts from the unfiltered leave
            // list.
            Session["LeaveTypes"] = null;
            // Builds the same message and redirect as the per-row script registered in
            // LeavePolicyDetails.
            string script1 = "";
            script1 = "<script language='javascript'>";
            script1 = script1 + "alert('" + rm.GetString("Alert_LeavePolicysavedsuccessfully", ci) + "');";
            // location.replace swaps the current history entry for the list page, so the browser's
            // back button does not return to the submitted form.
            script1 += "location.replace('TA_UI_MasterLeavePolicyList.aspx');";
            script1 += "</script>";
            // Passing true makes ScriptManager add its own script tags, so the literal <script>
            // text here ends up inside a script block. The key "Alert" is the same one
            // LeavePolicyDetails uses.
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", script1, true);
        }
    }

    /// <summary>
    /// Loads the leave types for the chosen filter, caches them in session for later postbacks, and
    /// rebuilds the grid. Page_Load has already built a grid from the older cache during this
    /// request, so that grid is cleared first.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        // Set to "1" before the query. It becomes "-1" only when the query returns a table with no
        // rows. When the result has no tables at all it stays "1".
        hdfFilter.Value = "1";

        DataSet ds = new DataSet();
        // Gender is passed by its display text, while category, type and religion are passed by
        // value.
        ds = objLeave.SelectLeavePolicyDetails("", Convert.ToString(ddlEmpCatagory.SelectedItem.Value), Convert.ToString(ddlEmpType.SelectedItem.Value), Convert.ToString(ddlGender.SelectedItem.Text), Convert.ToString(ddlReligion.SelectedItem.Value));

        // The whole result is cached. Every later Page_Load rebuilds exactly these rows until a
        // save, the back button or another View replaces the cache.
        Session["LeaveTypes"] = ds;
        // These session values feed the header insert on save. A user who changes a drop-down
        // after clicking View, without clicking View again, saves with the filter of the last
        // View.
        Session["ddlEmployeeCategory"] = Convert.ToInt16(ddlEmpCatagory.SelectedValue);
        Session["ddlEmployeeType"] = Convert.ToInt16(ddlEmpType.SelectedValue);
        // Gender is stored here as text. On first load it was stored as Int16. The header insert
        // reads it with Convert.ToString, so either form is passed on as text.
        Session["ddlGender"] = Convert.ToString(ddlGender.SelectedItem.Text);

        Session["ddlReligion"] = Convert.ToInt16(ddlReligion.SelectedValue);

        // Removes the rows Page_Load already built from the older session cache, so the rows added
        // below do not repeat them.
        tbl_LeavePolicy.Rows.Clear();
        // Page_Load does not set this class in its own build of the table.
        tbl_LeavePolicy.CssClass = "table table-bordered";

        //Add Header Row
        TableHeaderRow tr = new TableHeaderRow();

        // This header build repeats the one in Page_Load cell for cell. A column added to one
        // build must also go into the other and into both save methods, or ids and headers fall
        // out of step.
        TableHeaderCell cell_Applicable = new TableHeaderCell();
        cell_Applicable.VerticalAlign = VerticalAlign.Top;
        cell_Applicable.Width = Unit.Percentage(1);
        cell_Applicable.CssClass = "lvepo-tblhdr";
        cell_Applicable.Text = rm.GetString("LeavePolicy_Applicable", ci);
        tr.Cells.Add(cell_Applicable);

        TableHeaderCell cell_LvType = new TableHeaderCell();
        cell_LvType.VerticalAlign = VerticalAlign.Top;
        cell_LvType.Width = Unit.Percentage(1);
        cell_LvType.CssClass = "lvepo-tblhdr";
        cell_LvType.Text = rm.GetString("lbl_leavetype", ci);
        tr.Cells.Add(cell_LvType);

        TableHeaderCell cell_AppDays = new TableHeaderCell();
        cell_AppDays.VerticalAlign = VerticalAlign.Top;
        cell_AppDays.Width = Unit.Percentage(1);
        cell_AppDays.CssClass = "lvepo-tblhdr lve-tblwid1";
        cell_AppDays.Text = rm.GetString("LeavePolicy_AppDays", ci);
        tr.Cells.Add(cell_AppDays);

        TableHeaderCell cell_MaxMon = new TableHeaderCell();
        cell_MaxMon.VerticalAlign = VerticalAlign.Top;
        cell_MaxMon.CssClass = "lvepo-tblhdr lve-tblwid1";
        cell_MaxMon.Width = Unit.Percentage(1);
        cell_MaxMon.Text = rm.GetString("LeavePolicy_MaxDaysPerMon", ci);
        tr.Cells.Add(cell_MaxMon);

        TableHeaderCell cell_MaxSpell = new TableHeaderCell();
        cell_MaxSpell.VerticalAlign = VerticalAlign.Top;
        cell_MaxSpell.Width = Unit.Percentage(1);
        cell_MaxSpell.CssClass = "lvepo-tblhdr lve-tblwid1";
        cell_MaxSpell.Text = rm.GetString("LeavePolicy_MaxDaysPerSpell", ci);
        tr.Cells.Add(cell_MaxSpell);

        TableHeaderCell cell_MinSpell = new TableHeaderCell();
        cell_MinSpell.VerticalAlign = VerticalAlign.Top;
        cell_MinSpell.Width = Unit.Percentage(1);
        cell_MinSpell.CssClass = "lvepo-tblhdr lve-tblwid1";
        cell_MinSpell.Text = rm.GetString("LeavePolicy_MinDaysPerSpell", ci);
        tr.Cells.Add(cell_MinSpell);

        TableHeaderCell cell_Spell = new TableHeaderCell();
        cell_Spell.VerticalAlign = VerticalAlign.Top;
        cell_Spell.Width = Unit.Percentage(1);
        cell_Spell.CssClass = "lvepo-tblhdr";
        cell_Spell.Text = rm.GetString("LeavePlicy_SpellsPeryear", ci);
        tr.Cells.Add(cell_Spell);

        TableHeaderCell cell_Loss = new TableHeaderCell();
        cell_Loss.VerticalAlign = VerticalAlign.Top;
        cell_Loss.Width = Unit.Percentage(1);
        cell_Loss.CssClass = "lvepo-tblhdr";
        cell_Loss.Text = rm.GetString("lbl_LOP", ci);
        tr.Cells.Add(cell_Loss);

        TableHeaderCell cell_MaxLOP = new TableHeaderCell();
        cell_MaxLOP.VerticalAlign = VerticalAlign.Top;
        cell_MaxLOP.Width = Unit.Percentage(1);
        cell_MaxLOP.CssClass = "lvepo-tblhdr";
        cell_MaxLOP.Text = rm.GetString("LeavePolicy_MaxLOP", ci);
        tr.Cells.Add(cell_MaxLOP);

        TableHeaderCell cell_Count = new TableHeaderCell();
        cell_Count.VerticalAlign = VerticalAlign.Top;
        cell_Count.Width = Unit.Percentage(1);
        cell_Count.HorizontalAlign = HorizontalAlign.Center;
        cell_Count.CssClass = "lvepo-tblhdr lve-tblwid2";
        cell_Count.Text = rm.GetString("LeavePolicy_CountWeekoff", ci);
        tr.Cells.Add(cell_Count);

        TableHeaderCell cell_Borrow = new TableHeaderCell();
        cell_Borrow.VerticalAlign = VerticalAlign.Top;
        cell_Borrow.Width = Unit.Percentage(1);
        cell_Borrow.CssClass = "lvepo-tblhdr";
        cell_Borrow.Text = rm.GetString("LeavePlocy_Borrow", ci);
        tr.Cells.Add(cell_Borrow);

        TableHeaderCell cell_Carry = new TableHeaderCell();
        cell_Carry.VerticalAlign = VerticalAlign.Top;
        cell_Carry.Width = Unit.Percentage(1);
        cell_Carry.CssClass = "lvepo-tblhdr";
        cell_Carry.Text = rm.GetString("LeavePolicy_CarryOver", ci);
        tr.Cells.Add(cell_Carry);

        TableHeaderCell cell_Max = new TableHeaderCell();
        cell_Max.VerticalAlign = VerticalAlign.Top;
        cell_Max.Width = Unit.Percentage(1);
        cell_Max.CssClass = "lvepo-tblhdr";
        cell_Max.Text = rm.GetString("LeavePolicy_MaxAccDays", ci);
        tr.Cells.Add(cell_Max);

        TableHeaderCell cell_Encash = new TableHeaderCell();
        cell_Encash.VerticalAlign = VerticalAlign.Top;
        cell_Encash.Width = Unit.Percentage(1);
        cell_Encash.CssClass = "lvepo-tblhdr";
        cell_Encash.Text = rm.GetString("LeavePolicy_Encash", ci);
        tr.Cells.Add(cell_Encash);

        TableHeaderCell cel_AppAfter = new TableHeaderCell();
        cel_AppAfter.VerticalAlign = VerticalAlign.Top;
        cel_AppAfter.Width = Unit.Percentage(1);
        cel_AppAfter.CssClass = "lvepo-tblhdr lve-tblwid1";
        cel_AppAfter.Text = rm.GetString("LeavePolicy_ApplAfterDays", ci);
        tr.Cells.Add(cel_AppAfter);

        TableHeaderCell cell_CalcFactor = new TableHeaderCell();
        cell_CalcFactor.VerticalAlign = VerticalAlign.Top;
        cell_CalcFactor.Width = Unit.Percentage(1);
        cell_CalcFactor.Visible = true;
        cell_CalcFactor.CssClass = "lvepo-tblhdr lve-tblwid1";
        cell_CalcFactor.Text = rm.GetString("LeavePolicy_CalcFactor", ci);
        tr.Cells.Add(cell_CalcFactor);

        TableHeaderCell cell_MinWorkdays = new TableHeaderCell();
        cell_MinWorkdays.VerticalAlign = VerticalAlign.Top;
        cell_MinWorkdays.Width = Unit.Percentage(1);
        cell_MinWorkdays.CssClass = "lvepo-tblhdr lve-tblwid1";
        cell_MinWorkdays.Text = rm.GetString("LeavePolicy_MinWorkDays", ci);
        tr.Cells.Add(cell_MinWorkdays);

        TableHeaderCell cell_CountFactor = new TableHeaderCell();
        cell_CountFactor.VerticalAlign = VerticalAlign.Top;
        cell_CountFactor.Width = Unit.Percentage(1);
        cell_CountFactor.Visible = true;
        cell_CountFactor.CssClass = "lvepo-tblhdr";
        cell_CountFactor.Text = rm.GetString("lblCountFactor", ci);
        tr.Cells.Add(cell_CountFactor);

        TableHeaderCell cell_AvailNoTimes = new TableHeaderCell();
        cell_AvailNoTimes.VerticalAlign = VerticalAlign.Top;
        cell_AvailNoTimes.Width = Unit.Percentage(1);
        cell_AvailNoTimes.Visible = true;
        cell_AvailNoTimes.CssClass = "lvepo-tblhdr";
        cell_AvailNoTimes.Text = "Service Period - Avail";
        tr.Cells.Add(cell_AvailNoTimes);

        

        tbl_LeavePolicy.Rows.Add(tr);
        PH_DynmCtrl.Controls.Add(tbl_LeavePolicy);

        // When the result has no tables, neither branch runs, and the grid keeps only the header
        // built above.
        if (ds.Tables.Count > 0)
        {
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                // Numbering restarts at 1 so the suffixes here match those the next Page_Load
                // rebuild will generate from the same cached set.
                int count = 1;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ViewState["RowCount"] = ds.Tables[0].Rows.Count;
                    TableRow row = new TableRow();
                    TableCell cell_LvTypeApp = new TableCell();
                    cell_LvTypeApp.HorizontalAlign = HorizontalAlign.Center;
                    CheckBox chkApplicable = new CheckBox();
                    chkApplicable.ID = "Applicable" + count;
                    chkApplicable.Text = " ";                   
                    chkApplicable.CssClass= "checkboxLeave checkboxLeave-primary";
                    chkApplicable.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;padding-top:10px;min-height: 17px;");
                    cell_LvTypeApp.Controls.Add(chkApplicable);
                    // Only this build gives data rows a CssClass.
                    row.CssClass = "lve-text lve-potablebg";
                    row.Cells.Add(cell_LvTypeApp);

                    TableCell cell_LvTypeName = new TableCell();
                    cell_LvTypeName.Text = Convert.ToString(dr["LeaveType"]);
                    cell_LvTypeName.CssClass = "lve-clsl";
                    row.Cells.Add(cell_LvTypeName);

                    TableCell cell = new TableCell();
                    cell.HorizontalAlign = HorizontalAlign.Center;
                    TextBox NTapp = new TextBox();
                    // The ids are the same as in Page_Load, so the next postback's rebuild gives
                    // the posted values back to these boxes.
                    NTapp.ID = "total" + count;
                    NTapp.Attributes.Add("onkeypress", "return number_dot(event,this);");
                    NTapp.Attributes.Add("onpaste", "return false;");
                    NTapp.Attributes.Add("ondrop", "return false;");
                    NTapp.MaxLength = 5;
                    NTapp.CssClass = "form-control lve-form1";
                    if (Convert.ToString(dr["CountFactor"]) == "True")
                    {
                        NTapp.Enabled = false;
                    }
                    cell.Controls.Add(NTapp);
                    row.Cells.Add(cell);

                    TableCell cell1 = new TableCell();
                    cell1.HorizontalAlign = HorizontalAlign.Center;
                    TextBox NTmax = new TextBox();
                    NTmax.ID = "MaxDaysPerMonth" + count;
                    NTmax.Attributes.Add("onkeypress", "return number_dot(event,this);");
                    NTmax.Attributes.Add("onpaste", "return false;");
                    NTmax.Attributes.Add("ondrop", "return false;");
                    NTmax.MaxLength = 5;
                    NTmax.CssClass = "form-control lve-form1";
                    cell1.Controls.Add(NTmax);
                    row.Cells.Add(cell1);

                    TableCell cell2 = new TableCell();
                    cell2.HorizontalAlign = HorizontalAlign.Center;
                    TextBox NTmaxSpell = new TextBox();
                    NTmaxSpell.ID = "Max" + count;
                    NTmaxSpell.Attributes.Add("onkeypress", "return number_dot(event,this);");
                    NTmaxSpell.Attributes.Add("onpaste", "return false;");
                    NTmaxSpell.Attributes.Add("ondrop", "return false;");
                    NTmaxSpell.MaxLength = 5;
                    NTmaxSpell.CssClass = "form-control lve-form1";
                    cell2.Controls.Add(NTmaxSpell);
                    row.Cells.Add(cell2);

                    TableCell cell3 = new TableCell();
                    cell3.HorizontalAlign = HorizontalAlign.Center;
                    TextBox NTminSpell = new TextBox();
                    NTminSpell.ID = "Min" + count;
                    NTminSpell.Attributes.Add("onkeypress", "return number_dot(event,this);");
                    // Only this build attaches the spells-per-year handler that runs when focus
                    // leaves the minimum-days box. The Page_Load rebuild does not add it.
                    NTminSpell.Attributes.Add("onblur", "return SpellsPerYear_fn(this," + count + ");");
                    NTminSpell.Attributes.Add("onpaste", "return false;");
                    NTminSpell.Attributes.Add("ondrop", "return false;");
                    NTminSpell.MaxLength = 5;
                    NTminSpell.CssClass = "form-control lve-form1";
                    cell3.Controls.Add(NTminSpell);
                    row.Cells.Add(cell3);

                    TableCell cell4 = new TableCell();
                    cell4.HorizontalAlign = HorizontalAlign.Center;
                    TextBox NTsplyear = new TextBox();
                    NTsplyear.ID = "Spell" + count;
                    NTsplyear.Attributes.Add("onkeypress", "return number_only(event,this);");
                    NTsplyear.Attributes.Add("onpaste", "return false;");
                    NTsplyear.Attributes.Add("ondrop", "return false;");
                    // This box allows 3 characters here and 2 in the Page_Load rebuild.
                    NTsplyear.MaxLength = 3;
                    NTsplyear.CssClass = "form-control lve-form1";
                    cell4.Controls.Add(NTsplyear);
                    row.Cells.Add(cell4);

                    TableCell cell5 = new TableCell();
                    cell5.HorizontalAlign = HorizontalAlign.Center;
                    RadioButtonList NRdbloss = new RadioButtonList();
                    NRdbloss.ID = "Loss" + count;
                    cell5.Style.Add("padding-left", "20px");

                    ListItem liYes = new ListItem();
                    liYes.Text = rm.GetString("ShiftSetting_Yes", ci);
                    liYes.Value = "1";
                    liYes.Attributes.Add("onclick", "return chkRadiobut(" + count + ",'1');");

                    ListItem liNo = new ListItem();
                    liNo.Selected = true;
                    liNo.Text = rm.GetString("ShiftSetting_No", ci);
                    liNo.Value = "0";
                    NRdbloss.Items.Add(liYes);
                    NRdbloss.Items.Add(liNo);
                    NRdbloss.CssClass = "radioPolicy radioPolicy-primary";
                    // The inline style on the radio list is set only in this build.
                    NRdbloss.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;padding-right:0px");
                    liNo.Attributes.Add("onclick", "return chkRadiobut(" + count + ",'0');");
                    cell5.Controls.Add(NRdbloss);
                    row.Cells.Add(cell5);

                    TableCell cell6 = new TableCell();
                    cell6.HorizontalAlign = HorizontalAlign.Center;
                    TextBox NTmaxLOP = new TextBox();
                    NTmaxLOP.ID = "MaxLOP" + count;
                    NTmaxLOP.Attributes.Add("onkeypress", "return number_dot(event,this);");
                    NTmaxLOP.Attributes.Add("onpaste", "return false;");
                    NTmaxLOP.Attributes.Add("ondrop", "return false;");
                    NTmaxLOP.MaxLength = 5;
                    NTmaxLOP.CssClass = "form-control lve-form1";
                    NTmaxLOP.Enabled = false;
                    cell6.Controls.Add(NTmaxLOP);
                    row.Cells.Add(cell6);

                    TableCell cell7 = new TableCell();
                    CheckBox chk_Bef = new CheckBox();
                    chk_Bef.ID = "chkBefore" + count;
                    chk_Bef.CssClass = "checkbox checkbox-primary holiday-chkbox";
                    chk_Bef.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;min-height:17px");
                    chk_Bef.Text = rm.GetString("LeavePolicy_Before", ci);

                    CheckBox chk_Aft = new CheckBox();
                    chk_Aft.ID = "chkAfter" + count;
                    chk_Aft.CssClass = "checkbox checkbox-primary holiday-chkbox";
                    chk_Aft.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;min-height:17px");
                    chk_Aft.Text = rm.GetString("LeavePolicy_After", ci);

                    CheckBox chk_Inter = new CheckBox();
                    chk_Inter.ID = "chkInter" + count;
                    chk_Inter.CssClass = "checkbox checkbox-primary holiday-chkbox";
                    chk_Inter.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;min-height:17px");
                    chk_Inter.Text = rm.GetString("LeavePolicy_Intervening", ci);

                    cell7.Controls.Add(chk_Bef);
                    cell7.Controls.Add(chk_Aft);
                    cell7.Controls.Add(chk_Inter);
                    row.Cells.Add(cell7);

                    TableCell cell8 = new TableCell();
                    cell8.HorizontalAlign = HorizontalAlign.Center;
                    CheckBox chkBorrow = new CheckBox();
                    chkBorrow.ID = "Borrow" + count;                    
                    chkBorrow.Text = " ";
                    // This build adds the LeavePolicyCheckbox class and no inline style, unlike
                    // the Page_Load build of the same box.
                    chkBorrow.CssClass = "checkboxLeave checkboxLeave-primary LeavePolicyCheckbox";
                    cell8.Controls.Add(chkBorrow);
                    row.Cells.Add(cell8);

                    TableCell cell9 = new TableCell();
                    // Centered here, while the Page_Load build aligns the carry-over cell to the
                    // left.
                    cell9.HorizontalAlign = HorizontalAlign.Center;
                    CheckBox chkCarryOver = new CheckBox();
                    chkCarryOver.ID = "Carry" + count;
                    chkCarryOver.Text = " ";
                    chkCarryOver.CssClass = "checkboxLeave checkboxLeave-primary LeavePolicyCheckbox";
                    cell9.Controls.Add(chkCarryOver);
                    row.Cells.Add(cell9);

                    TableCell cell10 = new TableCell();
                    cell10.HorizontalAlign = HorizontalAlign.Center;
                    TextBox tbNTmaxAccuml = new TextBox();
                    tbNTmaxAccuml.ID = "Acc" + count;
                    tbNTmaxAccuml.MaxLength = 5;
                    tbNTmaxAccuml.Attributes.Add("onkeypress", "return number_dot(event,this);");
                    tbNTmaxAccuml.Attributes.Add("onpaste", "return false;");
                    tbNTmaxAccuml.Attributes.Add("ondrop", "return false;");
                    tbNTmaxAccuml.MaxLength = 5;
                    tbNTmaxAccuml.CssClass = "form-control  lve-form1";
                    cell10.Controls.Add(tbNTmaxAccuml);
                    row.Cells.Add(cell10);

                    TableCell cell11 = new TableCell();
                    cell11.HorizontalAlign = HorizontalAlign.Center;
                    CheckBox chkEncash = new CheckBox();
                    chkEncash.ID = "Encash" + count;
                    chkEncash.Text = " ";
                    chkEncash.CssClass = "checkboxLeave checkboxLeave-primary LeavePolicyCheckbox";
                    cell11.Controls.Add(chkEncash);
                    row.Cells.Add(cell11);

                    TableCell cell12 = new TableCell();
                    cell12.HorizontalAlign = HorizontalAlign.Center;
                    TextBox NTmaxAppl = new TextBox();
                    NTmaxAppl.ID = "AppAfter" + count;
                    NTmaxAppl.Attributes.Add("onkeypress", "return number_dot(event,this);");
                    NTmaxAppl.Attributes.Add("onpaste", "return false;");
                    NTmaxAppl.Attributes.Add("ondrop", "return false;");
                    NTmaxAppl.MaxLength = 5;
                    NTmaxAppl.CssClass = "form-control  lve-form1";
                    cell12.Controls.Add(NTmaxAppl);
                    row.Cells.Add(cell12);

                    TableCell cell13 = new TableCell();
                    cell13.Visible = true;
                    cell13.HorizontalAlign = HorizontalAlign.Center;
                    TextBox tb_CalcFactor = new TextBox();
                    tb_CalcFactor.ID = "calcFactor" + count;
                    tb_CalcFactor.Attributes.Add("onkeypress", "return number_dot(event,this);");
                    tb_CalcFactor.Attributes.Add("onpaste", "return false;");
                    tb_CalcFactor.Attributes.Add("ondrop", "return false;");
                    tb_CalcFactor.MaxLength = 5;
                    tb_CalcFactor.CssClass = "form-control  lve-form1";
                    if (Convert.ToString(dr["CountFactor"]) == "False")
                    {
                        tb_CalcFactor.Enabled = false;
                    }
                    cell13.Controls.Add(tb_CalcFactor);
                    row.Cells.Add(cell13);

                    TableCell cell14 = new TableCell();
                    cell14.Visible = true;
                    cell14.HorizontalAlign = HorizontalAlign.Center;
                    TextBox tb_MinWorkedDays = new TextBox();
                    tb_MinWorkedDays.ID = "MinWorkedDays" + count;
                    tb_MinWorkedDays.Attributes.Add("onkeypress", "return number_dot(event,this);");
                    tb_MinWorkedDays.Attributes.Add("onpaste", "return false;");
                    tb_MinWorkedDays.Attributes.Add("ondrop", "return false;");
                    tb_MinWorkedDays.MaxLength = 5;
                    tb_MinWorkedDays.CssClass = "form-control  lve-form1";
                    if (Convert.ToString(dr["CountFactor"]) == "False")
                    {
                        tb_MinWorkedDays.Enabled = false;
                    }
                    cell14.Controls.Add(tb_MinWorkedDays);
                    row.Cells.Add(cell14);

                    TableCell cell15 = new TableCell();
                    cell15.Visible = true;
                    CheckBox chkWeekDays = new CheckBox();
                    chkWeekDays.ID = "chkWeekDays" + count;
                    chkWeekDays.CssClass = "checkbox checkbox-primary holiday-chkbox";
                    chkWeekDays.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;min-height:17px");
                    chkWeekDays.Text = rm.GetString("LeavePolicy_WkDay", ci);

                    CheckBox chkWeekOff = new CheckBox();
                    chkWeekOff.ID = "chkWeekOff" + count;
                    chkWeekOff.Text = rm.GetString("LeavePolicy_WkOff", ci);
                    chkWeekOff.CssClass = "checkbox checkbox-primary holiday-chkbox";
                    chkWeekOff.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;min-height:17px");

                    CheckBox chkLeave = new CheckBox();
                    chkLeave.ID = "chkLeave" + count;
                    chkLeave.Text = rm.GetString("LeaveApplication_Leave", ci);
                    chkLeave.CssClass = "checkbox checkbox-primary holiday-chkbox";
                    chkLeave.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;min-height:17px");

                    CheckBox chkHoli = new CheckBox();
                    chkHoli.ID = "chkHolidays" + count;
                    chkHoli.Text = rm.GetString("Menu_Masters_Holidays", ci);
                    chkHoli.CssClass = "checkbox checkbox-primary holiday-chkbox";
                    chkHoli.Attributes.Add("style", "margin-top:0px;margin-bottom:0px;min-height:17px");

                    if (Convert.ToString(dr["CountFactor"]) == "False")
                    {
                        chkWeekDays.Enabled = false;
                        chkWeekOff.Enabled = false;
                        chkLeave.Enabled = false;
                        chkHoli.Enabled = false;
                    }
                    else
                    {
                        chkWeekDays.Checked = true;
                        chkWeekDays.Enabled = false;
                    }

                    cell15.Controls.Add(chkWeekDays);
                    
                    cell15.Controls.Add(chkWeekOff);
                    
                    cell15.Controls.Add(chkLeave);
                    
                    cell15.Controls.Add(chkHoli);
                    
                    row.Cells.Add(cell15);

                    TableCell cell16 = new TableCell();
                    Label lvlID = new Label();
                    lvlID.ID = "Type_ID" + count;
                    lvlID.Text = Convert.ToString(dr[0]);
                    cell16.Controls.Add(lvlID);
                    row.Cells.Add(cell16);
                    cell16.Visible = false;

                    TableCell cell17 = new TableCell();
                    HiddenField hdnCountFactor = new HiddenField();
                    hdnCountFactor.ID = "hdnCountFactor" + count;
                    if (Convert.ToString(dr["CountFactor"]) == "True")
                    {
                        hdnCountFactor.Value = "True";
                    }
                    else
                    {
                        hdnCountFactor.Value = "False";
                    }
                    cell17.Controls.Add(hdnCountFactor);
                    cell17.Attributes.Add("style", "display:none");
                    row.Cells.Add(cell17);

                    TableCell cell_AvailNoTimes1 = new TableCell();
                    cell_AvailNoTimes1.HorizontalAlign = HorizontalAlign.Center;
                    TextBox tb_AvailNoTimes = new TextBox();
                    tb_AvailNoTimes.ID = "txtAvailNoTimes" + count;
                    tb_AvailNoTimes.Attributes.Add("onkeypress", "return number_only(event,this);");
                    tb_AvailNoTimes.MaxLength = 1;
                    tb_AvailNoTimes.CssClass = "form-control  lve-form1";
                    cell_AvailNoTimes1.Controls.Add(tb_AvailNoTimes);
                    Label lbl_Time = new Label();
                    lbl_Time.Text = "Time(s)";
                    cell_AvailNoTimes1.Controls.Add(lbl_Time);
                    row.Cells.Add(cell_AvailNoTimes1);

                    tbl_LeavePolicy.Rows.Add(row);
                    hdnLeaveCount.Value = Convert.ToString(count);
                    // The same work-from-home overrides as in Page_Load, so both builds agree on
                    // which cells are disabled and on the lower-case "false" value.
                    if (Convert.ToInt32(dr["isWFH"]) == 1)
                    {
                        cell7.Enabled = false;
                        cell5.Enabled = false;
                        cell8.Enabled = false;
                        cell9.Enabled = false;
                        cell11.Enabled = false;
                        cell12.Enabled = false;
                        tb_CalcFactor.Enabled = false;
                        hdnCountFactor.Value = "false";
                        chkWeekDays.Checked = true;
                        chkWeekDays.Enabled = false;
                        cell_AvailNoTimes1.Enabled = false;
                        chkWeekDays.Enabled = true;
                        chkWeekOff.Enabled = true;
                        chkLeave.Enabled = true;
                        chkHoli.Enabled = true;
                        cell10.Enabled = false;
                    }
                    count++;
                }

                // Marks that a filtered grid exists, so every later Page_Load rebuilds the rows
                // from Session["LeaveTypes"].
                tbl_LeavePolicy.EnableViewState = true;
                // The container is shown only after at least one row has been built.
                PH_DynmCtrlDiv.Visible = true;
                ViewState["NotInCategory"] = true;

            }
            else
            {
                // An empty filter hides the grid and resets the flags, so the next Page_Load
                // builds only the header row.
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_ThereIsNoRecordInThisCategory", ci) + "');", true);
                PH_DynmCtrlDiv.Visible = false;
                hdnLeaveCount.Value = "0";
                ViewState["NotInCategory"] = false;
                // "-1" tells the client that the last View found no leave types. The save check
                // looks for a successful View through this field.
                hdfFilter.Value = "-1";
            }
        }
    }

    /// <summary>
    /// Once the cache is cleared, the next fresh visit's Page_Load queries the unfiltered leave
    /// list instead of reusing this filter.
    /// </summary>
    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        // Removes the cached filter before leaving. Response.Redirect ends this request.
        Session["LeaveTypes"] = null;
        Response.Redirect("TA_UI_MasterLeavePolicyList.aspx");
    }

    #endregion

    #region UserDefinedEvents

    /// <summary>
    /// To bind DropDownlist for EmployeeCategory, Employeetype and Religion
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet ds = new DataSet();
        // An empty string is passed as the argument. The first table of the result supplies
        // CategoryName as the text and CategoryId as the value.
        ds = objEmployeeEventData.SelectCategoryDetailsEmployee("");
        // Only a null DataSet is guarded. A DataSet with no tables would throw at Tables[0].
        if (ds != null)
        {
            // When the query returns no rows, the list keeps whatever items the markup declared,
            // and those still get tooltips below.
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ds;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            // Disposing after DataBind does not affect the list items, which were copied when the
            // list was bound.
            ds.Dispose();
            foreach (ListItem Li in ddlEmpCatagory.Items)
            {
                // The title attribute shows each item's full name as a browser tooltip.
                Li.Attributes.Add("title", Li.Text);
            }
        }

        DataSet ds1 = new DataSet();
        // Employee types follow the same steps, bound on TypeName and TypeId.
        ds1 = objEmployeeEventData.SelectTypeDetailsEmployee("");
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
            foreach (ListItem Li in ddlEmpType.Items)
            {
                Li.Attributes.Add("title", Li.Text);
            }
        }

        DataSet ds3 = new DataSet();
        // Religions are bound on Name and Id. The selected value is later stored in session as an
        // Int16, so the Id values have to be numeric.
        ds3 = objEmployeeEventData.SelectReligion();
        if (ds3 != null)
        {
            if (ds3.Tables[0].Rows.Count > 0)
            {
                ddlReligion.DataSource = ds3;
                ddlReligion.DataTextField = "Name";
                ddlReligion.DataValueField = "Id";
                ddlReligion.DataBind();
            }
            ds3.Dispose();
            foreach (ListItem Li in ddlReligion.Items)
            {
                Li.Attributes.Add("title", Li.Text);
            }
        }
    }

    #endregion

    #region Data

    /// <summary>
    /// To validate the leave policy and insert it in LeavePolicy table
    /// </summary>
    /// <returns></returns>
    private int LeavePolicy()
    {
        int Emp_Id;
        int IsBeweenLeave;
        int IsAfterLeave;
        int value = 0;
        // Taken untrimmed, so both the uniqueness lookup and the insert see any spaces the user
        // typed at either end.
        string PolicyName = txt_PolicyName.Text;
        // Kept as text and passed to the header insert without parsing.
        string MaxHrsPerMonth = txt_MaxHrsMonth.Text.Trim();
        // An empty instance count becomes 0. Text that is not a number throws here.
        int MaxInstancePerMonth = txt_MaxInstances.Text.Trim() == "" ? 0 : Convert.ToInt32(txt_MaxInstances.Text.Trim());
        // The maximum hours per instance are read from a hidden field filled by client script, not
        // from a visible text box.
        string MaxHrsPerInstance = txt_MaxHrsInstanceHdn.Value.Trim();
        // The minimum permission per instance defaults to 30 minutes when the box is left empty.
        string MinHrsPerInstance = "00:30";
        // The comp-off settings start off and empty, and keep these values unless the comp-off box
        // is ticked.
        int OTType = 0;
        int isPermission = 0;
        int ValidCompOffDays = 0;
        string compensatory_full = "";
        string compensatory_halfday = "";
        // A typed minimum replaces the 00:30 default as it stands, with no trimming or format
        // check here.
        if (System.Convert.ToString(txtMinHrs_Instance.Text) != "")
        {
            MinHrsPerInstance = System.Convert.ToString(txtMinHrs_Instance.Text);
        }
        // These two flags are forced back to 0 further down when permission is not ticked,
        // whatever these boxes show.
        if (chkBeforeLeave.Checked == true)
        {
            IsBeweenLeave = 1;
        }
        else
        {
            IsBeweenLeave = 0;
        }
        if (chkAfterLeave.Checked == true)
        {
            IsAfterLeave = 1;
        }
        else
        {
            IsAfterLeave = 0;
        }
        // Without permission enabled, all permission limits and the before/after-leave flags are
        // blanked, so earlier input is not stored.
        if (chkPermission.Checked == false)
        {
            MaxHrsPerMonth = string.Empty;
            MaxHrsPerInstance = string.Empty;
            MaxInstancePerMonth = 0;
            IsBeweenLeave = 0;
            IsAfterLeave = 0;
        }
        // Without comp-off enabled, the comp-off type, day mode, validity days and half/full-day
        // hours are cleared. Otherwise they come from hidden fields set by the client radio
        // buttons.
        if (chkOverTimeType.Checked == false)
        {
            OTType = 0;
            isPermission = 0;
            ValidCompOffDays = 0;
            compensatory_full = string.Empty;
            compensatory_halfday = string.Empty;
        }
        else
        {
            // OTType becomes 1 only when the hidden field holds exactly "1". Empty text or any
            // other value gives 0.
            if (hdfOTHourType.Value == "1")
            {
                OTType = 1;
            }
            else
            {
                OTType = 0;
            }
            // isPermission follows the same rule, taken from the day-type hidden field.
            if (hdfOTDayType.Value == "1")
            {
                isPermission = 1;
            }
            else
            {
                isPermission = 0;
            }
            // Convert.ToInt32 throws on empty or non-numeric validity days, so the client check
            // must require this field when comp-off is on.
            ValidCompOffDays = Convert.ToInt32(txtValidsDays.Text);
            // The full-day and half-day values are trimmed but not parsed, so they reach the
            // header insert as text, exactly as typed.
            compensatory_full = Convert.ToString(txtFullDayComoff.Text).Trim();
            compensatory_halfday = Convert.ToString(txtHalfDayComoff.Text).Trim();
        }
        Emp_Id = EmployeeID;
        // Policy names must be unique. A non-zero result from the name lookup stops the save with
        // the "already exists" alert.
        if (objLeave.LeavePolicyName(PolicyName) == 0)
        {
            // Counts ticked rows only far enough to learn that one exists.
            int intApply = 0;
            CheckBox chkApplicable = new CheckBox();
            HiddenField hdnCountFactor = new HiddenField();

            // Stops at the first ticked row. Only the existence of a ticked row matters, so
            // intApply is never more than 1.
            for (int m = 1; m < tbl_LeavePolicy.Rows.Count; m++)
            {
                // The cast fails with a null reference if the table has no row m, which happens
                // when the rebuild in Page_Load did not recreate the data rows.
                chkApplicable = (CheckBox)tbl_LeavePolicy.Rows[m].FindControl("Applicable" + m);
                // Rows are examined up to the first ticked one. With rows 1 to 3 and only row 2
                // ticked, the loop checks rows 1 and 2 and stops there.
                if (chkApplicable.Checked == true)
                {
                    intApply = intApply + 1;
                    break;
                }
            }
            // The per-row checks, the combined total and the header insert all happen only when at
            // least one leave type is ticked.
            if (intApply > 0)
            {
                // These new instances are only placeholders. Each one is replaced by the row's own
                // control inside the loop below.
                TextBox NTapp = new TextBox();
                TextBox NTmax = new TextBox();
                TextBox NTmin = new TextBox();
                TextBox NTspl = new TextBox();
                TextBox tb_maxLop = new TextBox();
                TextBox tb_calcFactor = new TextBox();
                TextBox tb_minworkeddays = new TextBox();

                // Running totals across applicable rows, checked against the 365-day ceiling after
                // the loop.
                float totalleavedaypolicy = 0;
                float totalmaxleavedaypolicy = 0;
                float totalleavedaysandmaxleavedays = 0;
                // Declared outside the loop but reassigned from every row, so each check below
                // reads the current row's values.
                float calcFactor = 0;
                float minWorkedDays = 0;
                // Visits every data row, ticked or not, and parses each row's boxes before looking
                // at the tick. Text that Convert.ToSingle cannot parse therefore throws even in an
                // unticked row.
                for (int m = 1; m < tbl_LeavePolicy.Rows.Count; m++)
                {
                    chkApplicable = (CheckBox)tbl_LeavePolicy.Rows[m].FindControl("Applicable" + m);
                    // The hidden field's text decides which set of checks applies below: exactly
                    // "True", exactly "False", or neither, which is the case for work-from-home
                    // rows.
                    hdnCountFactor = (HiddenField)tbl_LeavePolicy.Rows[m].FindControl("hdnCountFactor" + m);
                    if (chkApplicable.Checked == true)
                    {
                        // Set for every row, so after the loop it holds the last row's tick.
                        // LeavePolicyDetails sets it again for each row before reading it.
                        blApplicable = true;
                    }
                    else
                    {
                        blApplicable = false;
                    }
                    NTapp = (TextBox)tbl_LeavePolicy.Rows[m].FindControl("total" + m);
                    float totalleavedays;
                    if (NTapp.Text.Trim() == "")
                    {
                        totalleavedays = 0;
                    }
                    else
                    {
                        // Convert.ToSingle parses with the current culture, so the decimal
                        // separator follows the server thread's culture.
                        totalleavedays = Convert.ToSingle(NTapp.Text.Trim());
                    }

                    NTmax = (TextBox)tbl_LeavePolicy.Rows[m].FindControl("Max" + m);
                    float maxDaysPerSpell;
                    if (NTmax.Text.Trim() == "")
                    {
                        maxDaysPerSpell = 0;
                    }
                    else
                    {
                        maxDaysPerSpell = Convert.ToSingle(NTmax.Text.Trim());
                    }

                    NTmin = (TextBox)tbl_LeavePolicy.Rows[m].FindControl("Min" + m);
                    float minDaysPerSpell;
                    if (NTmin.Text.Trim() == "")
                    {
                        minDaysPerSpell = 0;
                    }
                    else
                    {
                        minDaysPerSpell = Convert.ToSingle(NTmin.Text.Trim());
                    }

                    // Parsed as a float only for the zero check. The stored value comes from
                    // LeavePolicyDetails, which parses the same text with Convert.ToInt32.
                    NTspl = (TextBox)tbl_LeavePolicy.Rows[m].FindControl("Spell" + m);
                    float spellsPerYear;
                    if (NTspl.Text.Trim() == "")
                    {
                        spellsPerYear = 0;
                    }
                    else
                    {
                        spellsPerYear = Convert.ToSingle(NTspl.Text.Trim());
                    }

                    // The maximum loss-of-pay text is read even when Loss of pay is "No"; its use
                    // is in the combined total below.
                    tb_maxLop = (TextBox)tbl_LeavePolicy.Rows[m].FindControl("MaxLOP" + m);
                    float maxLop;
                    if (tb_maxLop.Text.Trim() == "")
                    {
                        maxLop = 0;
                    }
                    else
                    {
                        maxLop = Convert.ToSingle(tb_maxLop.Text.Trim());
                    }

                    tb_calcFactor = (TextBox)tbl_LeavePolicy.Rows[m].FindControl("calcFactor" + m);
                    if (tb_calcFactor.Text.Trim() == "")
                    {
                        calcFactor = 0;
                    }
                    else
                    {
                        calcFactor = Convert.ToSingle(tb_calcFactor.Text.Trim());
                    }

                    tb_minworkeddays = (TextBox)tbl_LeavePolicy.Rows[m].FindControl("MinWorkedDays" + m);
                    if (tb_minworkeddays.Text.Trim() == "")
                    {
                        minWorkedDays = 0;
                    }
                    else
                    {
                        minWorkedDays = Convert.ToSingle(tb_minworkeddays.Text.Trim());
                    }

                    // Zero and empty are treated alike. Each field's flag is set again for every
                    // applicable row, so only the current row's values decide the checks below.
                    if (chkApplicable.Checked)
                    {
                        if (totalleavedays == 0)
                        {
                            checkApplicableDaysExist = false;
                        }
                        else
                        {
                            checkApplicableDaysExist = true;
                            // Only non-zero applicable days count toward the total. For example,
                            // 12 and 10 give 22.
                            totalleavedaypolicy = totalleavedaypolicy + totalleavedays;
                        }

                        // The loss-of-pay maximum is added whether or not Loss of pay is "Yes".
                        // With days 12 and 10 and a maximum of 5, the combined total is 27.
                        if (maxLop != 0)
                        {
                            totalmaxleavedaypolicy = totalmaxleavedaypolicy + maxLop;
                        }

                        if (maxDaysPerSpell == 0)
                        {
                            checkMaxDaysSpellExist = false;
                        }
                        else
                        {
                            checkMaxDaysSpellExist = true;
                        }

                        if (minDaysPerSpell == 0)
                        {
                            checkMinDaysSpellExist = false;
                        }
                        else
                        {
                            checkMinDaysSpellExist = true;
                        }

                        if (spellsPerYear == 0)
                        {
                            checkSpellPerYearExist = false;
                        }
                        else
                        {
                            checkSpellPerYearExist = true;
                        }

                        // The factor and worked-days flags are also set for fixed-day rows, but
                        // only the count-factor branch tests them. For fixed-day rows those two
                        // boxes face no server check.
                        if (calcFactor == 0)
                        {
                            checkCalcFactorExists = false;
                        }
                        else
                        {
                            checkCalcFactorExists = true;
                        }

                        if (minWorkedDays == 0)
                        {
                            checkMinWorkedDaysExists = false;
                        }
                        else
                        {
                            checkMinWorkedDaysExists = true;
                        }
                        // Fixed-day types (count factor "False") need applicable days, max and min
                        // days per spell, and spells per year. The first missing value stops the
                        // save with its alert.
                        if (hdnCountFactor.Value == "False")
                        {
                            // The checks run in a fixed order: applicable days, maximum per spell,
                            // minimum per spell, spells per year. A row with both applicable days
                            // and maximum per spell empty shows only the applicable-days alert.
                            if (checkApplicableDaysExist == false)
                            {
                                // Returning 1 here stops at the first failing row, before the
                                // header insert, so nothing is written.
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_ApplicableDaysShouldNotBeEmptyorZero", ci) + "');", true);
                                value = 1;
                                return value;
                            }

                            if (checkMaxDaysSpellExist == false)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_MaxDaysPerSpellShouldNotBeEmptyorZero", ci) + "');", true);
                                value = 1;
                                return value;
                            }

                            if (checkMinDaysSpellExist == false)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_MinDaysPerSpellShouldNotBeEmptyorZero", ci) + "');", true);
                                value = 1;
                                return value;
                            }

                            if (checkSpellPerYearExist == false)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_SpellPerYearShouldNotBeEmptyorZero", ci) + "');", true);
                                value = 1;
                                return value;
                            }
                        }

                        // Count-factor types skip applicable days, which are disabled for them,
                        // but still need spell limits, a calculation factor and minimum worked
                        // days.
                        if (hdnCountFactor.Value == "True")
                        {
                           
                            // The same spell checks as for fixed-day rows, in the same order.
                            if (checkMaxDaysSpellExist == false)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_MaxDaysPerSpellShouldNotBeEmptyorZero", ci) + "');", true);
                                value = 1;
                                return value;
                            }

                            if (checkMinDaysSpellExist == false)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_MinDaysPerSpellShouldNotBeEmptyorZero", ci) + "');", true);
                                value = 1;
                                return value;
                            }

                            if (checkSpellPerYearExist == false)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_SpellPerYearShouldNotBeEmptyorZero", ci) + "');", true);
                                value = 1;
                                return value;
                            }
                           
                                // Checked after the spell fields, so a row missing both a spell
                                // value and the factor reports the spell alert first.
                                if (checkCalcFactorExists == false)
                                {
                                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_CalculationFactorShouldNotBeEmptyorZero", ci) + "');", true);
                                    value = 1;
                                    return value;
                                }

                                if (checkMinWorkedDaysExists == false)
                                {
                                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_MinimumWorkedDaysShouldNotBeEmptyorZero", ci) + "');", true);
                                    value = 1;
                                    return value;
                                }

                                // The calculation factor may not exceed minimum worked days. For
                                // example, a factor of 20 with 15 worked days is rejected, while
                                // 15 with 20 passes.
                                if (minWorkedDays > 0 &&
                                    calcFactor > 0 &&
                                    calcFactor > minWorkedDays)
                                {
                                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_CalcfactorshouldbelesserthanMinimumworkeddays", ci) + "');", true);
                                    value = 1;
                                    return value;
                                }
                            

                        }
                    }
                }
                // The combined ceiling applies only when the client has set hdfValidation to "1".
                // For example, 300 applicable days plus 70 loss-of-pay days gives 370, which is
                // refused.
                totalleavedaysandmaxleavedays = totalleavedaypolicy + totalmaxleavedaypolicy;
                if (totalleavedaysandmaxleavedays > 365 && Convert.ToString(hdfValidation.Value) == "1")
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Totalleavedaysshouldnotbegreaterthan365", ci) + "');", true);
                    value = 1;
                    return value;
                }

                // 'I' selects the insert path with id 0. Category, type, gender and religion come
                // from session, so they are the values from the last View or first load, not the
                // drop-downs' state at save time.
                intNewPolicyID = objLeave.UpdateLeavePolicy('I', 0, PolicyName, MaxHrsPerMonth, MaxInstancePerMonth, MaxHrsPerInstance, Emp_Id, IsBeweenLeave, IsAfterLeave, OTType, isPermission, compensatory_full, Convert.ToInt16(Session["ddlEmployeeCategory"]), Convert.ToInt16(Session["ddlEmployeeType"]), Convert.ToString(Session["ddlGender"]), Convert.ToInt16(Session["ddlReligion"]), compensatory_halfday, ValidCompOffDays,Convert.ToInt32(ddlCompany.SelectedItem.Value), MinHrsPerInstance);
            }
            else
            {
                // Reached when no leave type is ticked. The policy is not saved.
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_ApplyLeaveForLeavePolicy", ci) + "');", true);
                // The value 1 tells btn_save_Click to skip the detail insert and the success
                // script.
                value = 1;
            }
        }
        else
        {
            // Raised before any grid row is read, so a duplicate name is reported even when the
            // grid has other problems too.
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_PolicyNameAlreadyExists", ci) + "');", true);

            value = 1;
        }
        // 0 means the header was inserted and intNewPolicyID holds its id. 1 means an alert was
        // registered and nothing was saved.
        return value;
    }

    /// <summary>
    /// To Insert data in LeavePolicyDetails Table by using Max_LPID
    /// </summary>
    /// <param name="Max_LPID"></param>
    private void LeavePolicyDetails(int Max_LPID)
    {
        // Placeholders, replaced by each row's controls inside the loop.
        CheckBox chkpolicyapplicable = new CheckBox();
        HiddenField hdnCountFactor = new HiddenField();

        // Walks the same rows, in the same order, as LeavePolicy. Every box is parsed for every
        // row, and only the blApplicable test at the end decides whether the row is inserted.
        // Unticked rows cost parsing but write nothing.
        for (int m = 1; m < tbl_LeavePolicy.Rows.Count; m++)
        {
            chkpolicyapplicable = (CheckBox)tbl_LeavePolicy.Rows[m].FindControl("Applicable" + m);
            // Needed only for the zero-days test below, which branches on its exact text "False".
            hdnCountFactor = (HiddenField)tbl_LeavePolicy.Rows[m].FindControl("hdnCountFactor" + m);
            // When the check box is missing, blApplicable keeps its value from the previous row.
            if (chkpolicyapplicable != null)
            {
                if (chkpolicyapplicable.Checked == true)
                {
                    blApplicable = true;
                }
                else
                {
                    blApplicable = false;
                }
            }

            TextBox tbNTTotapp = new TextBox();
            // FindControl returns null when the row has no "total" control. The null guards on
            // this and the next few boxes leave the value at 0 in that case.
            tbNTTotapp = (TextBox)tbl_LeavePolicy.Rows[m].FindControl("total" + m);
            float fNTTotapp = 0;
            if (tbNTTotapp != null)
            {
                if (tbNTTotapp.Text.Trim() == "")
                {
                    fNTTotapp = 0;
                }
                else
                {
                    fNTTotapp = Convert.ToSingle(tbNTTotapp.Text.Trim());
                }
            }

            // For a fixed-day type, a zero applicable-days value ends the whole loop, so rows
            // after it are not inserted, while rows already inserted stay. LeavePolicy has already
            // refused this case before the header insert.
            if (chkpolicyapplicable != null && chkpolicyapplicable.Checked == true)
            {
                if (fNTTotapp == 0 || fNTTotapp == 0)
                {
                    if (hdnCountFactor.Value == "False")
                    {
                        checkApplicableDaysExist = false;
                        return;
                    }
                }
            }

            TextBox tbNTTotmax = new TextBox();
            // Maximum days per month is read only here. The validation loop never looks at it, so
            // any number the box accepts is stored, and an empty box gives 0.
            tbNTTotmax = (TextBox)tbl_LeavePolicy.Rows[m].FindControl("MaxDaysPerMonth" + m);
            float fNTTotmax = 0;
            if (tbNTTotmax != null)
            {
                if (tbNTTotmax.Text.Trim() == "")
                {
                    fNTTotmax = 0;
                }
                else
                {
                    fNTTotmax = Convert.ToSingle(tbNTTotmax.Text.Trim());
                }
            }

            TextBox tbNTmaxSpell = new TextBox();
            // Maximum and minimum days per spell passed validation as non-zero for ticked rows,
            // and are stored here as floats.
            tbNTmaxSpell = (TextBox)tbl_LeavePolicy.Rows[m].FindControl("Max" + m);
            float fNTmaxSpell = 0;
            if (tbNTmaxSpell != null)
            {
                if (tbNTmaxSpell.Text.Trim() == "")
                {
                    fNTmaxSpell = 0;
                }
                else
                {
                    fNTmaxSpell = Convert.ToSingle(tbNTmaxSpell.Text.Trim());
                }
            }
            TextBox tbNTminSpell = new TextBox();
            tbNTminSpell = (TextBox)tbl_LeavePolicy.Rows[m].FindControl("Min" + m);
            float fNTminSpell = 0;
            if (tbNTminSpell != null)
            {
                if (tbNTminSpell.Text.Trim() == "")
                {
                    fNTminSpell = 0;
                }
                else
                {
                    fNTminSpell = Convert.ToSingle(tbNTminSpell.Text.Trim());
                }
            }

            TextBox tbNTsplyear = new TextBox();
            tbNTsplyear = (TextBox)tbl_LeavePolicy.Rows[m].FindControl("Spell" + m);
            // Spells per year is parsed as a whole number. Decimal text throws here.
            int fNTsplyear = 0;
            if (tbNTsplyear != null)
            {
                if (tbNTsplyear.Text.Trim() == "")
                {
                    fNTsplyear = 0;
                }
                else
                {
                    fNTsplyear = Convert.ToInt32(tbNTsplyear.Text.Trim());
                }
            }

            TextBox tbNTmaxAccuml = new TextBox();
            // Accumulated days: an empty box gives 0, and text is parsed with the current
            // culture's decimal separator.
            tbNTmaxAccuml = (TextBox)tbl_LeavePolicy.Rows[m].FindControl("Acc" + m);
            float fNTmaxAccuml = 0;
            if (tbNTmaxAccuml != null)
            {
                if (tbNTmaxAccuml.Text.Trim() == "")
                {
                    fNTmaxAccuml = 0;
                }
                else
                {
                    fNTmaxAccuml = Convert.ToSingle(tbNTmaxAccuml.Text.Trim());
                }
            }

            RadioButtonList rbLoss = new RadioButtonList();
            // From here on each control is used without a null check, so every data row must
            // contain all of these controls. Both table builds add them to every row.
            rbLoss = (RadioButtonList)tbl_LeavePolicy.Rows[m].FindControl("Loss" + m);
            // The radio list's Text is its selected value, so "1" means Loss of pay is "Yes".
            string rbLoss_text = rbLoss.Text;
            bool NRbLoss;
            if (rbLoss_text == "1")
            {
                NRbLoss = true;
            }
            else
            {
                NRbLoss = false;
            }
            TextBox maxLeavePaid = new TextBox();
            maxLeavePaid = (TextBox)tbl_LeavePolicy.Rows[m].FindControl("MaxLOP" + m);
            float fmaxLeavePaid;
            // An empty box stores 0 whatever the radio value is.
            if (maxLeavePaid.Text.Trim() == "")
            {
                fmaxLeavePaid = 0;
            }
            else
            {
                // A typed maximum is stored only when Loss of pay is "Yes". Otherwise 0 is
                // written.
                if (NRbLoss == false)
                {
                    fmaxLeavePaid = 0;
                }
                else
                {
                    fmaxLeavePaid = Convert.ToSingle(maxLeavePaid.Text.Trim());
                }
            }

          
            CheckBox chkbListBefore = new CheckBox();
            // The three week-off flags are stored exactly as read, with no server rule linking
            // them.
            chkbListBefore = (CheckBox)tbl_LeavePolicy.Rows[m].FindControl("chkBefore" + m);
            bool NchkbListBefore;
            if (chkbListBefore.Checked == true)
            {
                NchkbListBefore = true;
            }
            else
            {
                NchkbListBefore = false;
            }
            CheckBox chkbListAfter = new CheckBox();
            chkbListAfter = (CheckBox)tbl_LeavePolicy.Rows[m].FindControl("chkAfter" + m);
            bool NchkbListAfter;
            if (chkbListAfter.Checked == true)
            {
                NchkbListAfter = true;
            }
            else
            {
                NchkbListAfter = false;
            }

            CheckBox chkbListInter = new CheckBox();
            chkbListInter = (CheckBox)tbl_LeavePolicy.Rows[m].FindControl("chkInter" + m);
            bool NchkbListInter;
            if (chkbListInter.Checked == true)
            {
                NchkbListInter = true;
            }
            else
            {
                NchkbListInter = false;
            }

            CheckBox chkBorrow_Leave = new CheckBox();
            chkBorrow_Leave = (CheckBox)tbl_LeavePolicy.Rows[m].FindControl("Borrow" + m);
            bool NchkBorrow_Leave;
            if (chkBorrow_Leave.Checked == true)
            {
                NchkBorrow_Leave = true;
            }
            else
            {
                NchkBorrow_Leave = false;
            }

            CheckBox chkCarryOver = new CheckBox();
            chkCarryOver = (CheckBox)tbl_LeavePolicy.Rows[m].FindControl("Carry" + m);
            bool NchkCarryOver;
            if (chkCarryOver.Checked == true)
            {
                NchkCarryOver = true;
            }
            else
            {
                NchkCarryOver = false;
            }

            CheckBox chkEncash = new CheckBox();
            chkEncash = (CheckBox)tbl_LeavePolicy.Rows[m].FindControl("Encash" + m);
            bool NchkEncash;
            if (chkEncash.Checked == true)
            {
                NchkEncash = true;
            }
            else
            {
                NchkEncash = false;
            }

            TextBox tbNTmaxAppl = new TextBox();
            tbNTmaxAppl = (TextBox)tbl_LeavePolicy.Rows[m].FindControl("AppAfter" + m);
            float fNTmaxAppl;
            // Apply-after days: an empty box gives 0, and any typed value is stored as a float
            // without a range check here.
            if (tbNTmaxAppl.Text.Trim() == "")
            {
                fNTmaxAppl = 0;
            }
            else
            {
                fNTmaxAppl = Convert.ToSingle(tbNTmaxAppl.Text.Trim());
            }

            TextBox tbCalcFactor = new TextBox();
            tbCalcFactor = (TextBox)tbl_LeavePolicy.Rows[m].FindControl("calcFactor" + m);
            float fCalcFactor;
            // Stored for every ticked row, including fixed-day rows whose calculation-factor box
            // is disabled and so normally empty, which gives 0.
            if (tbCalcFactor.Text.Trim() == "")
            {
                fCalcFactor = 0;
            }
            else
            {
                fCalcFactor = Convert.ToSingle(tbCalcFactor.Text.Trim());
            }

            TextBox tbMinWorkedDays = new TextBox();
            tbMinWorkedDays = (TextBox)tbl_LeavePolicy.Rows[m].FindControl("MinWorkedDays" + m);
            float fMinWorkedDays;
            if (tbMinWorkedDays.Text.Trim() == "")
            {
                fMinWorkedDays = 0;
            }
            else
            {
                fMinWorkedDays = Convert.ToSingle(tbMinWorkedDays.Text.Trim());
            }

            CheckBox chkWeekDays = new CheckBox();
            chkWeekDays = (CheckBox)tbl_LeavePolicy.Rows[m].FindControl("chkWeekDays" + m);
            bool chkLDWeekDays;
            if (chkWeekDays.Checked == true)
            {
                chkLDWeekDays = true;
            }
            else
            {
                chkLDWeekDays = false;
            }

            CheckBox chkWeekOff = new CheckBox();
            chkWeekOff = (CheckBox)tbl_LeavePolicy.Rows[m].FindControl("chkWeekOff" + m);
            bool chkLDWeekOff;
            if (chkWeekOff.Checked == true)
            {
                chkLDWeekOff = true;
            }
            else
            {
                chkLDWeekOff = false;
            }

            CheckBox chkLeave = new CheckBox();
            chkLeave = (CheckBox)tbl_LeavePolicy.Rows[m].FindControl("chkLeave" + m);
            bool chkLDLeave;
            if (chkLeave.Checked == true)
            {
                chkLDLeave = true;
            }
            else
            {
                chkLDLeave = false;
            }

            CheckBox chkHolidays = new CheckBox();
            chkHolidays = (CheckBox)tbl_LeavePolicy.Rows[m].FindControl("chkHolidays" + m);
            bool chkLDHolidays;
            if (chkHolidays.Checked == true)
            {
                chkLDHolidays = true;
            }
            else
            {
                chkLDHolidays = false;
            }

            Label lblLeave_TypeID = new Label();
            lblLeave_TypeID = (Label)tbl_LeavePolicy.Rows[m].FindControl("Type_ID" + m);
            // The leave type id comes from the hidden label filled from column 0 of the leave-type
            // row.
            int Leave_TypeID = Convert.ToInt32(lblLeave_TypeID.Text);

            TextBox tb_AvailNoTimes1 = new TextBox();
            int iavailNoTimes = 0;
            // Service-period avail count. An empty box gives 0.
            tb_AvailNoTimes1 = (TextBox)tbl_LeavePolicy.Rows[m].FindControl("txtAvailNoTimes" + m);
            if (tb_AvailNoTimes1.Text.Trim() == "")
            {
                iavailNoTimes = 0;
            }
            else
            {
                // Int16 parsing is enough, because the box takes at most one character.
                iavailNoTimes = Convert.ToInt16(tb_AvailNoTimes1.Text.Trim());
            }

            // Each inserted row registers the same success script under the same "Alert" key,
            // which btn_save_Click also uses.
            if (blApplicable)
            {
                // The arguments go in this order: header id, leave type id, applicable days,
                // per-month maximum, per-spell maximum and minimum, spells per year, accumulation,
                // loss-of-pay flag and maximum, the three week-off flags, borrow, carry-over,
                // encash, factor, worked days, the four day-kind flags, apply-after days, creator
                // and avail count.
                objLeave.InsertLeavePolicyDetails(Max_LPID, Leave_TypeID, fNTTotapp, fNTTotmax, fNTmaxSpell, fNTminSpell, fNTsplyear, fNTmaxAccuml, NRbLoss, fmaxLeavePaid, NchkbListBefore, NchkbListAfter, NchkbListInter, NchkBorrow_Leave, NchkCarryOver, NchkEncash, fCalcFactor, fMinWorkedDays, chkLDWeekDays, chkLDWeekOff, chkLDLeave, chkLDHolidays, fNTmaxAppl, EmployeeID, iavailNoTimes);
                string script1 = "";
                script1 = "<script language='javascript'>";
                script1 = script1 + "alert('" + rm.GetString("Alert_LeavePolicysavedsuccessfully", ci) + "');";
                script1 += "location.replace('TA_UI_MasterLeavePolicyList.aspx');";

                script1 += "</script>";
                // Here false is passed, so the literal <script> tags in script1 are emitted as
                // written.
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", script1, false);
            }
        }
    }

    #endregion

    #region FillStrings
    /// <summary>
    /// This function is used to load the language selection
    /// </summary>
    /// <param name="ci">Culture strings are passed to select language</param>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        // Sets only the labels and buttons declared in markup. The grid's header and row texts are
        // set where the grid is built.
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lbl_MaxNoOfInstancesPerMonth.Text = rm.GetString("LeavePermissionPolicy_MaxNo_Of_Instances_Per_Month", ci);
        lbl_MaxPermissionHoursPerInstance.Text = rm.GetString("LeavePermissionPolicy_MaxPermission_Hr_Per_Instance", ci);
        lbl_MaxPermissionHoursPerMonth.Text = rm.GetString("LeavePermissionPolicy_MaxPermission_Hr_Per_Month", ci);
        lbl_PolicyName.Text = rm.GetString("LeavePermissionPolicy_PolicyName", ci);
        lbl_HeaderLeavePolicy.Text = rm.GetString("Masters_Leave_LeavePermissionPolicy", ci);
        chkBeforeLeave.Text = rm.GetString("Permission_Before_Leave", ci);
        chkAfterLeave.Text = rm.GetString("Permission_After_Leave", ci);
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        lblReligion.Text = rm.GetString("EmployeeMaster_Religion", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        rbt_HourWise.Text = rm.GetString("rbtn_HourWise", ci);
        rbt_DayWise.Text = rm.GetString("rbtn_DayWise", ci);
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        chkOverTimeType.Text = rm.GetString("CompOff_Type", ci);
        chkPermission.Text = rm.GetString("UserGroups_Permission", ci);
        lblHalfDayComoff.Text = rm.GetString("Min_Hrs_HalfDay_Comoff", ci);
        lblFullDayComoff.Text = rm.GetString("Min_Hrs_FullDay_Comoff", ci);
        lblValidsDays.Text = rm.GetString("CompOff_Validity_Days", ci);
        lbl_LeaveConfi.Text = rm.GetString("Leave_LeaveConfiguration", ci);
        lblminHrs_Instance.Text= rm.GetString("LeavePermissionPolicy_MinPermission_Hr_Per_Instance", ci);

    }
    #endregion

    #region CheckUserRights For User
    /// <summary>
    /// To check User Rights
    /// </summary>
    private void UserRights()
    {
        // Checks the "addPrv" right of the session's user group for menu 196. Any row in the first
        // result table grants access.
        ds_Checkuser = objCheckUser.checkRights(Convert.ToInt32("196"), Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            // The relative URL resolves against this page's folder.
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    #endregion

    /// <summary>
    /// The DataBound handlers set the item tooltips again after any bind through markup.
    /// BindingEmployeeCategoryandType does the same after its own binds.
    /// </summary>
    protected void ddlEmpCatagory_DataBound(object sender, EventArgs e)
    {
        // The as cast gives null when the sender is not a DropDownList, and DropdownTooltip
        // ignores null.
        DropDownList objDDL = (sender as DropDownList);
        DropdownTooltip(objDDL);
    }
    /// <summary>
    /// Same steps as the category handler.
    /// </summary>
    protected void ddlEmpType_DataBound(object sender, EventArgs e)
    {
        DropDownList objDDL = (sender as DropDownList);
        DropdownTooltip(objDDL);
    }
    /// <summary>
    /// Same steps as the category handler.
    /// </summary>
    protected void ddlReligion_DataBound(object sender, EventArgs e)
    {
        DropDownList objDDL = (sender as DropDownList);
        DropdownTooltip(objDDL);
    }

    /// <summary>
    /// A null list is ignored.
    /// </summary>
    private void DropdownTooltip(DropDownList ddl)
    {
        if (ddl != null)
        {
            foreach (ListItem li in ddl.Items)
            {
                // The indexer replaces any existing title, so running this twice over the same
                // items still leaves one title on each.
                li.Attributes["title"] = li.Text;
            }
        }
    }
    /// <summary>
    /// Lists only the companies visible to the user's group and level rights. The selected company
    /// id is saved with the policy header, and an empty list makes SelectedItem null at save time.
    /// </summary>
    private void CompanyBinding()
    {
        DataSet dsCompany = new DataSet();
        // The group name and the level rights from session limit which companies come back; the
        // last argument is 0.
        dsCompany = objShift.SelectCompany(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), 0);
        if (dsCompany != null)
        {
            if (dsCompany.Tables[0].Rows.Count > 0)
            {
                ddlCompany.DataSource = dsCompany;
                ddlCompany.DataTextField = "CompanyName";
                ddlCompany.DataValueField = "CompanyId";
                ddlCompany.DataBind();
            }

        }
        // Runs even when nothing was bound, so markup items get tooltips too.
        foreach (ListItem li in ddlCompany.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
}
