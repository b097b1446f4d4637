/// <summary>
/// For the filter criteria on a pop-up, shows each employee's permanent and temporary shift for
/// every day of each month in a date range, and saves edits to one month's row. btn_View_Click
/// calls the two fill methods, which query per-month rows, pivot them into Day1Shift to Day31Shift
/// columns of shift short names and keep their criteria in Session. Edit and cancel events rebuild
/// the grids from those Session values through ParmanentShift and TempShift. RowDataBound fills
/// each day's list, and RowUpdating writes the lists back, skipping a day whose shift overlaps the
/// next day's, then requests reprocessing of the month.
/// </summary>
public class Transactions_ShiftAllocationView_Popup : Base.BasePage, System.Web.SessionState.IRequiresSessionState {
    protected System.Web.UI.HtmlControls.HtmlLink stylebootstrap;
    protected System.Web.UI.HtmlControls.HtmlLink stylefontawesome;
    protected System.Web.UI.HtmlControls.HtmlLink styleAdminLTE;
    protected System.Web.UI.HtmlControls.HtmlLink stylecustom;
    protected System.Web.UI.HtmlControls.HtmlLink stylefonts;
    protected System.Web.UI.HtmlControls.HtmlLink styledatepicker3;
    protected System.Web.UI.HtmlControls.HtmlLink styledaterangepicker;
    protected System.Web.UI.HtmlControls.HtmlLink styleProgressBar;
    protected System.Web.UI.HtmlControls.HtmlLink styleselect2;
    protected System.Web.UI.HtmlControls.HtmlLink styleAutocomp;
    protected System.Web.UI.HtmlControls.HtmlHead Head1;

    protected System.Web.UI.ScriptManager scViewShiftallocation;

    protected System.Web.UI.WebControls.Label lblFilter;

    protected System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;

    protected UserControls_TA_uc_OrgLevelFilter_Updated TA_uc_OrgLevel_Filter1;

    protected System.Web.UI.WebControls.Label lblShiftAllocationDetails;

    protected System.Web.UI.WebControls.Label lblEmpSwipe;

    protected System.Web.UI.WebControls.TextBox txtSwipeCard;

    protected AjaxControlToolkit.AutoCompleteExtender acSwipeCardNo;

    protected System.Web.UI.WebControls.Label lblEmployeeName;

    protected System.Web.UI.WebControls.TextBox txtEmployeeName;

    protected AjaxControlToolkit.AutoCompleteExtender acEmployeeName;

    /// <summary>
    /// Receives the session's IDateFormat value on every load, in Page_Load.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField Hidden1;

    protected System.Web.UI.WebControls.Label lblEmployeeId;

    protected System.Web.UI.WebControls.TextBox txtEmployeeId;

    protected AjaxControlToolkit.AutoCompleteExtender acEmployeeId;

    protected System.Web.UI.WebControls.Label lblEmpCategory;

    protected System.Web.UI.WebControls.DropDownList ddlEmpCatagory;

    protected System.Web.UI.WebControls.Label lblEmpType;

    protected System.Web.UI.WebControls.DropDownList ddlEmpType;

    protected System.Web.UI.WebControls.Label lblTimePeriod;

    protected System.Web.UI.WebControls.Label lblFrom;

    protected System.Web.UI.WebControls.TextBox txtFromDate;

    protected System.Web.UI.WebControls.RequiredFieldValidator reqFromDate;

    protected System.Web.UI.WebControls.Label lblTo;

    protected System.Web.UI.WebControls.TextBox txtToDate;

    protected System.Web.UI.WebControls.CustomValidator cus_ComToDate;

    protected System.Web.UI.WebControls.RequiredFieldValidator reqToDate;

    protected System.Web.UI.WebControls.Label lblReligion;

    protected System.Web.UI.WebControls.DropDownList ddlReligion;

    protected System.Web.UI.WebControls.LinkButton btn_View;

    protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

    protected System.Web.UI.WebControls.Label lblPermanent;

    /// <summary>
    /// Grid for the permanent allocation rows; its edit and update events work against
    /// TA_Tbl_PermanentShiftAllocation and rebuild it through ParmanentShift.
    /// </summary>
    protected System.Web.UI.WebControls.GridView grv_Shift;

    protected System.Web.UI.HtmlControls.HtmlGenericControl divPermanentShift;

    protected System.Web.UI.WebControls.Label lblTemp;

    /// <summary>
    /// Grid for the temporary allocation rows, updated against TA_Tbl_TemporaryShiftAllocation.
    /// Page_Load hides its column at index 35 in the same case as grv_Shift's, so both grids need
    /// at least 36 columns.
    /// </summary>
    protected System.Web.UI.WebControls.GridView grdTemp;

    protected System.Web.UI.HtmlControls.HtmlGenericControl divTempShift;

    /// <summary>
    /// Container of both grids; btn_View_Click and grdTemp_PageIndexChanging make it visible only
    /// when a result has rows.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl divGrid;

    protected System.Web.UI.HtmlControls.HtmlForm aspnetForm;

    protected System.Web.UI.HtmlControls.HtmlGenericControl htmlShiftViewPop;

    /// <summary>
    /// Scratch text for the From date after DateConvertion; CompareDate, the fill methods,
    /// ParmanentShift and TempShift all overwrite it, so each method sets it right before reading
    /// it.
    /// </summary>
    private string strFromdate;

    /// <summary>
    /// The session MDateFormat, reloaded by every method that converts or formats dates, so it is
    /// never read stale from an earlier request.
    /// </summary>
    private string gstrDateFormat;

    /// <summary>
    /// Scratch text for the To date, handled like strFromdate.
    /// </summary>
    private string strTodate;

    /// <summary>
    /// Value of the Shift query-string parameter. "Permanent" is the only value that lets
    /// fillShiftAllocationDetails query; "Permanent" and "Temporary" also choose the heading
    /// resource in LoadStrings.
    /// </summary>
    private string Shift;

    /// <summary>
    /// Reset to true at the start of every request and cleared by fillShiftAllocationDetails or
    /// ParmanentShift when their query returns no "Table" rows; btn_View_Click shows the no-record
    /// alert only when both this flag and checkRowsExistInTemp are false.
    /// </summary>
    private bool checkRowsExist;

    /// <summary>
    /// Temporary-grid counterpart of checkRowsExist, cleared by fillTempShiftAllocationDetails and
    /// TempShift.
    /// </summary>
    private bool checkRowsExistInTemp;

    /// <summary>
    /// The thread's current culture, captured in Page_Load and passed to most resource lookups.
    /// </summary>
    private System.Globalization.CultureInfo ci;

    /// <summary>
    /// Resource manager whose base name is the session's active language value, loaded from the
    /// App_GlobalResources assembly; Page_Load and loadcss each create it from the same session
    /// value.
    /// </summary>
    private System.Resources.ResourceManager rm;

    private cls_Common objCommon = new cls_Common();

    private GetReports rptEmp = new GetReports();

    private ShiftAllocationEvendata objShiftAllocation = new ShiftAllocationEvendata();

    private ShiftPatternEventData objShiftPatternOverLap = new ShiftPatternEventData();

    private Rpt_Common rptcommon = new Rpt_Common();

    private EmployeeEventData objEmployee = new EmployeeEventData();

    /// <summary>
    /// Shift id to short-name table. The permanent fill and ParmanentShift reload it for the pivot,
    /// and the RowDataBound handlers reload it and append an "Off" row with id "-1" as the data for
    /// the day lists.
    /// </summary>
    private System.Data.DataTable dtShiftShortName = new System.Data.DataTable();

    /// <summary>
    /// Result of the permanent query. It starts as an empty DataSet, so when no query runs its
    /// Tables["Table"] is null and its Tables.Count is 0, which btn_View_Click reads as nothing to
    /// bind.
    /// </summary>
    private System.Data.DataSet dsShiftAllocation = new System.Data.DataSet();

    /// <summary>
    /// Temporary counterpart of dsShiftAllocation, starting empty in the same way.
    /// </summary>
    private System.Data.DataSet dsTempShiftAllocation = new System.Data.DataSet();

    /// <summary>
    /// Result of getNodes for the selected parent level, passed as the level filter; it stays empty
    /// when parentLevelId is 0. btn_View_Click stores it in ViewState "vsLevel" to tell whether the
    /// level changed between searches.
    /// </summary>
    private string Level = "";

    /// <summary>
    /// Typed view of the request's profile; the cast requires Context.Profile to be a
    /// DefaultProfile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    /// <summary>
    /// Typed view of the application instance; the cast requires it to be ASP.global_asax.
    /// </summary>
    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    /// <summary>
    /// Runs on every request, first load and postback alike. Both row flags start true here, so
    /// only a fill method that finds no rows in this same request can clear them; nothing from an
    /// earlier request carries over.
    /// </summary>
    protected override void Page_Load(object sender, System.EventArgs e) {
        this.checkRowsExist = true;
        this.checkRowsExistInTemp = true;
        // Read before base.Page_Load and LoadStrings, which chooses the heading from it.
        // QueryString returns null for a missing key, so the page needs a Shift parameter or
        // ToString throws.
        this.Shift = this.Request.QueryString["Shift"].ToString();
        base.Page_Load(sender, e);
        // Convert.ToString turns a missing IDateFormat session value into an empty string instead
        // of failing.
        this.Hidden1.Value = System.Convert.ToString(this.Session["IDateFormat"]);

        string slang = System.Convert.ToString(this.Session["Session_ActiveLanguage"]);
        // The session language value is the resource base name, so this one manager serves every
        // label, alert, month name and "Off" text for the active language.
        this.rm = new System.Resources.ResourceManager(slang, System.Reflection.Assembly.Load("App_GlobalResources"));

        // Taken from the current thread, so every lookup below that passes ci uses the same
        // culture as the date parsing done by DateTime.Parse.
        this.ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        // The Direction resource string becomes the form's CSS direction; loadcss also writes the
        // same resource as the dir attribute of htmlShiftViewPop.
        this.aspnetForm.Attributes.CssStyle.Add("Direction", this.rm.GetString("Direction", this.ci));

        // LoadStrings runs before the first-load bindings below, so ddlEmpCatagory and ddlEmpType
        // must already have a first item from markup for its Items[0] access to work.
        LoadStrings(this.ci);
        this.loadcss();
        // The lists are bound only once; later postbacks keep their items and selections from view
        // state. Both grid labels start hidden until btn_View_Click finds rows.
        if ((this.IsPostBack == false)) {
            this.BindingEmployeeCategoryandType();
            this.lblTemp.Visible = false;
            this.lblPermanent.Visible = false;
            this.BindingReligion();
        }
        // Builds one startup script that hands localized alert texts to client-side functions.
        // Each text sits between single quotes as a JavaScript string argument, and the arguments
        // are positional, so the order of the keys below must be kept.
        string strScript = "";
        strScript = (strScript + "<script language=\'javascript\'>");
        string[] strlstmsg3 = new string[16];
        strlstmsg3[0] = strScript;
        strlstmsg3[1] = "SetAlertMessages_DeleteRestore(\'";
        strlstmsg3[2] = this.rm.GetString("Alert_ConfirmDelete", this.ci);
        strlstmsg3[3] = "\',\'";
        strlstmsg3[4] = this.rm.GetString("Alert_SelectItemsToDelete", this.ci);
        strlstmsg3[5] = "\',\'";
        strlstmsg3[6] = this.rm.GetString("Alert_ConfirmDeletePermanent", this.ci);
        strlstmsg3[7] = "\',\'";
        strlstmsg3[8] = this.rm.GetString("Alert_Areyousuretorestore", this.ci);
        strlstmsg3[9] = "\',\'";
        strlstmsg3[10] = this.rm.GetString("Alert_SelectItemsToRestore", this.ci);
        strlstmsg3[11] = "\',\'";
        // These two lookups pass no culture, so the ResourceManager falls back to the current UI
        // culture instead of ci.
        strlstmsg3[12] = this.rm.GetString("Alert_SelectItemToForwarded");
        strlstmsg3[13] = "\',\'";
        strlstmsg3[14] = this.rm.GetString("Alert_SelectItemToApproved");
        strlstmsg3[15] = "\');";
        strScript = string.Concat(strlstmsg3);

        // Thirty-four pieces give sixteen quoted arguments, the texts at even indexes 2 to 32; the
        // date-and-time, hours and minutes keys are passed twice, at two different positions.
        string[] strlstmsg2 = new string[34];
        strlstmsg2[0] = strScript;
        strlstmsg2[1] = "SetAlertCheckDate(\'";
        strlstmsg2[2] = this.rm.GetString("Alert_Validmonthdatefourdigit", this.ci);
        strlstmsg2[3] = "\',\'";
        strlstmsg2[4] = this.rm.GetString("Alert_Validdatemonthfourdigit", this.ci);
        strlstmsg2[5] = "\',\'";
        strlstmsg2[6] = this.rm.GetString("Alert_Invalidyearentry", this.ci);
        strlstmsg2[7] = "\',\'";
        strlstmsg2[8] = this.rm.GetString("Alert_Invalidmonthentry", this.ci);
        strlstmsg2[9] = "\',\'";
        strlstmsg2[10] = this.rm.GetString("Alert_Invaliddateentry", this.ci);
        strlstmsg2[11] = "\',\'";
        strlstmsg2[12] = this.rm.GetString("Alert_IncorrectdateformatDDMONYYYY", this.ci);
        strlstmsg2[13] = "\',\'";
        strlstmsg2[14] = this.rm.GetString("Alert_Entertime", this.ci);
        strlstmsg2[15] = "\',\'";
        strlstmsg2[16] = this.rm.GetString("Alert_Invalidvalueforhours", this.ci);
        strlstmsg2[17] = "\',\'";
        strlstmsg2[18] = this.rm.GetString("Alert_Invalidvalueforminites", this.ci);
        strlstmsg2[19] = "\',\'";
        strlstmsg2[20] = this.rm.GetString("Alert_Invalidtimeformat1", this.ci);
        strlstmsg2[21] = "\',\'";
        strlstmsg2[22] = this.rm.GetString("Alert_PleaseentervalidDateandTime", this.ci);
        strlstmsg2[23] = "\',\'";
        strlstmsg2[24] = this.rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", this.ci);
        strlstmsg2[25] = "\',\'";
        strlstmsg2[26] = this.rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTTT", this.ci);
        strlstmsg2[27] = "\',\'";
        strlstmsg2[28] = this.rm.GetString("Alert_PleaseentervalidDateandTime", this.ci);
        strlstmsg2[29] = "\',\'";
        strlstmsg2[30] = this.rm.GetString("Alert_Invalidvalueforhours", this.ci);
        strlstmsg2[31] = "\',\'";
        strlstmsg2[32] = this.rm.GetString("Alert_Invalidvalueforminites", this.ci);
        strlstmsg2[33] = "\');";
        strScript = string.Concat(strlstmsg2);

        // Appends the SetAlertMessages call with its two date texts, then MaxLen with the length
        // text, before closing the script tag.
        string[] strlstmsg = new string[6];
        strlstmsg[0] = strScript;
        strlstmsg[1] = "SetAlertMessages(\'";
        strlstmsg[2] = this.rm.GetString("Alert_EnterToDate", this.ci);
        strlstmsg[3] = "\',\'";
        strlstmsg[4] = this.rm.GetString("Alert_EnterDate", this.ci);
        strlstmsg[5] = "\');";
        strScript = string.Concat(strlstmsg);
        strScript = (strScript + ("MaxLen(\'" + (this.rm.GetString("Alert_MaximumLengthis", this.ci) + "\');")));
        strScript = (strScript + "</script>");
        // Registered under the key "SetAlertMessages"; RegisterStartupScript emits only one script
        // per key and type, so a second registration with this key in the same request is ignored.
        this.Page.RegisterStartupScript("SetAlertMessages", strScript);
        // Convert.ToString turns a missing Demo value into an empty string, so only an explicit
        // "Express" value hides the column at index 35 in both grids, on every request.
        if (((System.Convert.ToString(this.Session["Demo"]) != string.Empty) 
                    && (System.Convert.ToString(this.Session["Demo"]) == "Express"))) {
            this.grdTemp.Columns[35].Visible = false;
            this.grv_Shift.Columns[35].Visible = false;
        }
    }

    /// <summary>
    /// Fills the category and type lists, passing an empty string to each select call. A null
    /// DataSet skips binding and tooltips for that list; a DataSet with no rows leaves it unbound
    /// but still gives its existing items tooltips. Tables[0] must exist whenever the DataSet is
    /// not null.
    /// </summary>
    private void BindingEmployeeCategoryandType() {
        System.Data.DataSet dsEmployeeCategory = new System.Data.DataSet();

        // The first table must carry CategoryName and CategoryId columns, used as text and value.
        dsEmployeeCategory = this.objEmployee.SelectCategoryDetailsEmployee("");
        if ((dsEmployeeCategory != null)) {
            if ((dsEmployeeCategory.Tables[0].Rows.Count > 0)) {
                this.ddlEmpCatagory.DataSource = dsEmployeeCategory;
                this.ddlEmpCatagory.DataTextField = "CategoryName";
                this.ddlEmpCatagory.DataValueField = "CategoryId";
                this.ddlEmpCatagory.DataBind();
            }

            // Disposing here leaves the list intact, since DataBind has already copied the rows
            // into ListItems.
            dsEmployeeCategory.Dispose();
            // The title attribute repeats each item's text, which browsers show on hover when a
            // long name is cut off.
            foreach (System.Web.UI.WebControls.ListItem item in this.ddlEmpCatagory.Items) {
                item.Attributes.Add("title", item.Text);
            }
        }
        {
            System.Data.DataSet dsEmployeeType = new System.Data.DataSet();
            // Same pattern for types, with TypeName as text and TypeId as value.
            dsEmployeeType = this.objEmployee.SelectTypeDetailsEmployee("");
            if ((dsEmployeeType != null)) {
                if ((dsEmployeeType.Tables[0].Rows.Count > 0)) {
                    this.ddlEmpType.DataSource = dsEmployeeType;
                    this.ddlEmpType.DataTextField = "TypeName";
                    this.ddlEmpType.DataValueField = "TypeId";
                    this.ddlEmpType.DataBind();
                }

                dsEmployeeType.Dispose();
                foreach (System.Web.UI.WebControls.ListItem item in this.ddlEmpType.Items) {
                    item.Attributes.Add("title", item.Text);
                }
            }
        }
    }

    /// <summary>
    /// Server check that the To date is not before the From date. Both texts pass through
    /// DateConvertion with the session MDateFormat and then DateTime.Parse in the current culture.
    /// Example: From 10 March and To 9 March give -1 day, so a localized message is shown and
    /// IsValid becomes false; equal dates give 0 and pass. Any exception, such as an empty or
    /// unparsable date, is swallowed and leaves e.IsValid as it was.
    /// </summary>
    public void CompareDate(object s, System.Web.UI.WebControls.ServerValidateEventArgs e) {
        try {
            this.strFromdate = this.txtFromDate.Text;
            this.strTodate = this.txtToDate.Text;
            this.gstrDateFormat = System.Convert.ToString(this.Session["MDateFormat"]);
            this.strTodate = this.objCommon.DateConvertion(this.gstrDateFormat, this.strTodate);
            this.strFromdate = this.objCommon.DateConvertion(this.gstrDateFormat, this.strFromdate);
            System.DateTime DTo = System.DateTime.Parse(this.strTodate);

            System.DateTime Dfrom = System.DateTime.Parse(this.strFromdate);

            System.TimeSpan TS = DTo.Subtract(Dfrom);

            // TimeSpan.Days keeps only whole days, truncating toward zero, so a gap of less than
            // one day counts as 0 and passes.
            int days = TS.Days;
            if ((days >= 0)) {
                e.IsValid = true;
            }
            else {
                this.Message(this.rm.GetString("Msg_SelectvaliddatecomparewithFromdate", this.ci));
                e.IsValid = false;
            }
        }
        catch {
        }
    }

    /// <summary>
    /// Runs the search. A parent level must be chosen first, otherwise a localized alert is
    /// registered and nothing is queried or bound. Then both fill methods run, and their row flags
    /// decide between the no-record alert and binding each grid; each result with rows is saved in
    /// Session for paging.
    /// </summary>
    protected void btn_View_Click(object sender, System.EventArgs e) {
        string strScript = string.Empty;
        string strAlert = string.Empty;
        strScript = (strScript + "<script language=\'javascript\'>");
        // A null or zero parentLevelId counts as no company selected; Convert.ToInt32 requires the
        // stored value to be numeric.
        if (((this.Session["parentLevelId"] == null) 
                    || (System.Convert.ToInt32(this.Session["parentLevelId"]) == 0))) {
            strAlert = this.rm.GetString("Alert_SelectCompany", this.ci);
            strScript = (strScript + ("alert(\'" 
                            + (strAlert + "\');")));
            strScript = (strScript + "</script>");
            this.Page.RegisterStartupScript("AlertManualApproval", strScript);
            return;
        }

        // select values to the table 
        this.dsShiftAllocation = this.fillShiftAllocationDetails();
        // Both fills always run, the temporary one even when the permanent one found nothing, so
        // both flags are current when tested next.
        this.dsTempShiftAllocation = this.fillTempShiftAllocationDetails();
        // Only when both queries returned no "Table" rows are the grids cleared and the alert
        // shown. If the page failed validation, neither fill clears its flag, so this branch is
        // skipped and, with no tables in either DataSet, nothing is bound below.
        if (((this.checkRowsExist == false) 
                    && (this.checkRowsExistInTemp == false))) {

            // Clear Grid For New Search 
            this.grv_Shift.DataSource = null;
            this.grv_Shift.DataBind();
            this.grdTemp.DataSource = null;
            this.grdTemp.DataBind();

            // The alert text goes into a separate script under the key "Display Message", so it
            // does not collide with the Page_Load script key.
            string strScript2 = "<script language=\'javascript\'>";
            strScript2 = (strScript2 + ("alert(\'" 
                            + (this.rm.GetString("Alert_Thereisnorecord", this.ci) + "\');")));
            strScript2 = (strScript2 + "</script>");
            this.Page.RegisterStartupScript("Display Message", strScript2);
            // Only grv_Shift is hidden here; grdTemp keeps its visibility but has just been bound
            // to nothing.
            this.grv_Shift.Visible = false;
            return;
        }

        // Tables.Count is 0 when the permanent query never ran, because Shift is not "Permanent"
        // or the page was invalid, and then this whole block is skipped.
        if ((this.dsShiftAllocation.Tables.Count > 0)) {
            if ((this.dsShiftAllocation.Tables[0].Rows.Count > 0)) {
                // Both branches show the label; only a non-permanent Shift changes its text, to a
                // fixed English string rather than a resource.
                if ((this.Shift == "Permanent")) {
                    this.lblPermanent.Visible = true;
                }
                else {
                    this.lblPermanent.Visible = true;
                    this.lblPermanent.Text = "Temporary Shift Allocation";
                }

                // Saved for grv_Shift_PageIndexChanging, which rebinds from this Session copy
                // instead of querying again.
                this.Session["sessiondsShiftAllocation"] = this.dsShiftAllocation;
                this.grv_Shift.Visible = true;
                this.grdTemp.Visible = true;

                this.divGrid.Visible = true;

                // ViewState "vsLevel" holds the Level of the last bound search. The first bind
                // keeps the current PageIndex; later binds reset to page 0 whether or not the
                // level changed. Every branch cancels an open edit row so a stale EditIndex cannot
                // point into the new data.
                if ((this.ViewState["vsLevel"] == null)) {
                    if ((this.grv_Shift.EditIndex != -1)) {
                        this.grv_Shift.EditIndex = -1;
                    }

                    this.grv_Shift.DataSource = null;
                    this.grv_Shift.DataSource = this.dsShiftAllocation;

                    this.grv_Shift.DataBind();
                    // The temporary block below reads and writes the same key, so after this line
                    // it always takes one of its page-0 branches.
                    this.ViewState["vsLevel"] = this.Level;
                }
                else {
                    if ((this.ViewState["vsLevel"].ToString() != this.Level)) {
                        this.grv_Shift.PageIndex = 0;
                        if ((this.grv_Shift.EditIndex != -1)) {
                            this.grv_Shift.EditIndex = -1;
                        }

                        this.grv_Shift.DataSource = null;
                        this.grv_Shift.DataBind();
                        this.grv_Shift.DataSource = this.dsShiftAllocation;
                        this.grv_Shift.DataBind();
                        this.ViewState["vsLevel"] = this.Level;
                    }
                    else {
                        this.grv_Shift.PageIndex = 0;
                        if ((this.grv_Shift.EditIndex != -1)) {
                            this.grv_Shift.EditIndex = -1;
                        }

                        this.grv_Shift.DataSource = null;
                        this.grv_Shift.DataBind();
                        this.grv_Shift.DataSource = this.dsShiftAllocation;
                        this.grv_Shift.DataBind();
                        this.ViewState["vsLevel"] = this.Level;
                    }
                }
            }
            else {
                // Reached when the permanent table exists but is empty while the temporary one has
                // rows, since both empty already returned above; binding the empty result drops
                // rows left from an earlier search.
                if ((this.Shift == "Permanent")) {
                    this.lblPermanent.Visible = true;
                }
                else {
                    this.lblPermanent.Visible = true;
                    this.lblPermanent.Text = "Temporary Shift Allocation";
                }

                if ((this.grv_Shift.EditIndex != -1)) {
                    this.grv_Shift.EditIndex = -1;
                }

                this.grv_Shift.DataSource = null;
                this.grv_Shift.DataBind();
                this.grv_Shift.DataSource = this.dsShiftAllocation;

                this.grv_Shift.DataBind();
            }
        }

        // Same pattern for the temporary grid. It runs after the permanent block, so when that
        // block bound rows, vsLevel is already set and this block resets grdTemp to page 0.
        if ((this.dsTempShiftAllocation.Tables.Count > 0)) {
            if ((this.dsTempShiftAllocation.Tables[0].Rows.Count > 0)) {
                this.lblTemp.Visible = true;

                // Read back by grdTemp_PageIndexChanging.
                this.Session["sessiondsTempShiftAllocation"] = this.dsTempShiftAllocation;

                this.grdTemp.Visible = true;
                this.grv_Shift.Visible = true;

                this.divGrid.Visible = true;
                if ((this.ViewState["vsLevel"] == null)) {
                    if ((this.grdTemp.EditIndex != -1)) {
                        this.grdTemp.EditIndex = -1;
                    }

                    this.grdTemp.DataSource = null;
                    this.grdTemp.DataBind();
                    this.grdTemp.DataSource = this.dsTempShiftAllocation;

                    this.grdTemp.DataBind();
                    this.ViewState["vsLevel"] = this.Level;
                }
                else {
                    if ((this.ViewState["vsLevel"].ToString() != this.Level)) {
                        this.grdTemp.PageIndex = 0;
                        if ((this.grdTemp.EditIndex != -1)) {
                            this.grdTemp.EditIndex = -1;
                        }

                        this.grdTemp.DataSource = null;
                        this.grdTemp.DataBind();
                        this.grdTemp.DataSource = this.dsTempShiftAllocation;
                        this.grdTemp.DataBind();
                        this.ViewState["vsLevel"] = this.Level;
                    }
                    else {
                        this.grdTemp.PageIndex = 0;
                        if ((this.grdTemp.EditIndex != -1)) {
                            this.grdTemp.EditIndex = -1;
                        }

                        this.grdTemp.DataSource = null;
                        this.grdTemp.DataBind();
                        this.grdTemp.DataSource = this.dsTempShiftAllocation;
                        this.grdTemp.DataBind();
                        this.ViewState["vsLevel"] = this.Level;
                    }
                }
            }
            else {
                // With an empty temporary table, lblTemp is shown only for a permanent Shift; the
                // grid is still bound to the empty result to drop earlier rows.
                if ((this.Shift == "Permanent")) {
                    this.lblTemp.Visible = true;
                }

                if ((this.grdTemp.EditIndex != -1)) {
                    this.grdTemp.EditIndex = -1;
                }

                this.grdTemp.DataSource = null;
                this.grdTemp.DataBind();
                this.grdTemp.DataSource = this.dsTempShiftAllocation;

                this.grdTemp.DataBind();
            }
        }
    }

    /// <summary>
    /// Collects the filters, stores them in Session for ParmanentShift, queries the permanent
    /// allocation only when Shift is "Permanent", and pivots the result into one display row per
    /// source row. It works only when Page.IsValid; otherwise, or after an exception whose message
    /// is written to the response, it returns whatever dsShiftAllocation holds at that moment. An
    /// empty result clears checkRowsExist and is returned unpivoted.
    /// </summary>
    public System.Data.DataSet fillShiftAllocationDetails() {
        try {
            if (this.Page.IsValid) {
                // Read fresh so that DateConvertion below follows the current session format.
                this.gstrDateFormat = System.Convert.ToString(this.Session["MDateFormat"]);
                string fromdate;
                fromdate = "";
                string todate;
                todate = "";

                int mastercode;
                mastercode = 0;
                int emptype;
                emptype = 0;
                // Empty boxes pass empty strings to the query and to Session, but the pivot
                // further down parses both boxes again, so both dates must be filled for a result
                // with rows to be pivoted.
                if ((this.txtFromDate.Text != "")) {
                    this.strFromdate = this.txtFromDate.Text;
                    this.strFromdate = this.objCommon.DateConvertion(this.gstrDateFormat, this.strFromdate);
                    fromdate = this.strFromdate;
                }

                if ((this.txtToDate.Text != "")) {
                    this.strTodate = this.txtToDate.Text;
                    this.strTodate = this.objCommon.DateConvertion(this.gstrDateFormat, this.strTodate);
                    todate = this.strTodate;
                }

                string employeeid;
                // The employee id is only trimmed; it is stored in Session as typed.
                employeeid = this.txtEmployeeId.Text.Trim();
                // Both branches keep the selected numeric value, 0 included; SelectedValue must be
                // an integer string or Convert.ToInt32 throws into the catch.
                if ((System.Convert.ToInt32(this.ddlEmpCatagory.SelectedValue) != 0)) {
                    mastercode = System.Convert.ToInt32(this.ddlEmpCatagory.SelectedValue);
                }
                else {
                    mastercode = 0;
                }

                if ((System.Convert.ToInt32(this.ddlEmpType.SelectedValue) != 0)) {
                    emptype = System.Convert.ToInt32(this.ddlEmpType.SelectedValue);
                }
                else {
                    emptype = 0;
                }

                // Level comes from getNodes only for a nonzero parent level; the parent id is read
                // as a 16-bit value, so it must fit in Int16.
                if ((System.Convert.ToInt16(this.Session["parentLevelId"]) != 0)) {
                    this.Level = this.rptcommon.getNodes(((int)(System.Convert.ToInt16(this.Session["parentLevelId"]))), System.Convert.ToString(this.Session["LevelRights"]));
                }

                string strSwipeCard;
                strSwipeCard = "";
                // Single quotes in the card number and the name are doubled before they reach the
                // query and Session.
                strSwipeCard = this.txtSwipeCard.Text.ToString().Trim().Replace("\'", "\'\'");
                string EmployeeName;
                EmployeeName = this.txtEmployeeName.Text.Replace("\'", "\'\'");
                // These Session values are the search that ParmanentShift and TempShift replay on
                // edit and cancel; ddlReligion is the only filter those methods read from the form
                // instead.
                this.Session["dtFrom"] = fromdate;
                this.Session["dtTo"] = todate;
                this.Session["employeeName"] = EmployeeName;
                this.Session["Level"] = this.Level;
                this.Session["EmpId"] = employeeid;
                this.Session["employeeCategory"] = mastercode;
                this.Session["employeeType"] = emptype;
                this.Session["strSwipeCard"] = strSwipeCard;
                // EmpParent keeps the parent level that ParmanentShift and TempShift pass as the
                // level argument, even if parentLevelId changes later in the session.
                this.Session["EmpParent"] = System.Convert.ToInt16(this.Session["parentLevelId"]);

                // EmpAutoId is 0 when ReportsBasedOn is missing or "False", otherwise the session
                // EmpAutoID; the same rule is repeated in every query method.
                long EmpAutoId;
                EmpAutoId = 0;
                if ((this.Session["ReportsBasedOn"] != null)) {
                    if ((this.Session["ReportsBasedOn"].ToString() == "False")) {
                        EmpAutoId = 0;
                    }
                    else {
                        EmpAutoId = System.Convert.ToInt32(this.Session["EmpAutoID"]);
                    }
                }

                // For any other Shift value the query is skipped, the empty dsShiftAllocation
                // fails the test below, and the permanent grid gets no rows.
                if ((this.Shift == "Permanent")) {
                    this.dsShiftAllocation = this.rptEmp.SelectShiftAllocationReport(fromdate, todate, EmployeeName, this.Level, employeeid, mastercode, emptype, System.Convert.ToString(this.Session["UserGroupName"]), System.Convert.ToString(this.Session["GradeLevel"]), strSwipeCard, ((int)(System.Convert.ToInt16(this.Session["parentLevelId"]))), 0, "Both", System.Convert.ToInt32(this.ddlReligion.SelectedValue), EmpAutoId);
                }

                System.Data.DataTable dtNewShiftAllocation;
                dtNewShiftAllocation = new System.Data.DataTable();

                // select the record with the chosen parameters
                if (((this.dsShiftAllocation.Tables["Table"] == null) 
                            || (this.dsShiftAllocation.Tables["Table"].Rows.Count == 0))) {
                    // A missing or empty "Table" clears checkRowsExist, and the raw result is
                    // returned without the pivot.
                    this.checkRowsExist = false;
                    return this.dsShiftAllocation;
                }

                // The from and to dates are split into day, month and year to trim the first and
                // last month of the range; each text goes through DateConvertion and is parsed in
                // the current culture.
                this.strFromdate = this.txtFromDate.Text;
                this.strFromdate = this.objCommon.DateConvertion(this.gstrDateFormat, this.strFromdate);
                int FDay;
                FDay = System.DateTime.Parse(this.strFromdate).Day;
                int FMonth;
                FMonth = System.DateTime.Parse(this.strFromdate).Month;
                int FYear;
                FYear = System.DateTime.Parse(this.strFromdate).Year;
                this.strTodate = this.txtToDate.Text;
                this.strTodate = this.objCommon.DateConvertion(this.gstrDateFormat, this.strTodate);
                int Tmonth;
                Tmonth = System.DateTime.Parse(this.strTodate).Month;
                int TDay;
                TDay = System.DateTime.Parse(this.strTodate).Day;
                int TYear;
                TYear = System.DateTime.Parse(this.strTodate).Year;
                int srno;
                srno = 0;
                // Reloaded on each call so the pivot uses current short names.
                this.dtShiftShortName = this.rptEmp.GetShiftShortName();
                // Builds the display columns: source indexes 0 to 3 become Employee_FirstName,
                // Employee_Id, Year and Month, and each further index k becomes Day(k-3)Shift, up
                // to Columns.Count - 4. Example: a 38-column source gives indexes 0 to 34, that is
                // 4 fixed columns plus Day1Shift to Day31Shift; the last three source columns are
                // never copied.
                for (int colcount = 0; (colcount <= (this.dsShiftAllocation.Tables[0].Columns.Count - 4)); colcount++) {
                    if ((colcount == 0)) {
                        dtNewShiftAllocation.Columns.Add("Employee_FirstName");
                        continue;
                    }
                    if ((colcount == 1)) {
                        dtNewShiftAllocation.Columns.Add("Employee_Id");
                        continue;
                    }
                    if ((colcount == 2)) {
                        dtNewShiftAllocation.Columns.Add("Year");
                        continue;
                    }
                    if ((colcount == 3)) {
                        dtNewShiftAllocation.Columns.Add("Month");
                        continue;
                    }

                    dtNewShiftAllocation.Columns.Add(("Day" + (colcount - 3) + "Shift".ToString()));
                }

                // One display row per source row, filled by position: display column c always
                // takes source column c, so the source must list its day columns in order right
                // after Month. srno - 1 is the index of the row just added.
                foreach (System.Data.DataRow dr in this.dsShiftAllocation.Tables[0].Rows) {
                    srno++;
                    dtNewShiftAllocation.Rows.Add();
                    for (int col = 0; (col <= (this.dsShiftAllocation.Tables[0].Columns.Count - 4)); col++) {
                        // In the month of the from date, days 1 to FDay-1 are skipped: at col 4
                        // the index jumps to FDay+3, the column of Day(FDay)Shift. Example: from
                        // 15 March 2024 makes the March 2024 row jump from 4 to 18, leaving
                        // Day1Shift to Day14Shift empty.
                        if (((col == 4) 
                                    && ((System.Convert.ToInt32(dr["Month"]) == FMonth) 
                                    && (System.Convert.ToInt32(dr["Year"]) == FYear)))) {
                            col = FDay + 3;
                        }

                        // Each day value is compared with every short-name row: a matching
                        // Shift_Id writes that short name, and "-1" writes "Off". A value matching
                        // nothing, such as a null, leaves the cell empty. The continue only moves
                        // to the next short-name row, so the whole table is always scanned.
                        if ((col > 3)) {
                            foreach (System.Data.DataRow drrow in this.dtShiftShortName.Rows) {
                                if ((dr[col].ToString() == drrow["Shift_Id"].ToString())) {
                                    dtNewShiftAllocation.Rows[(srno - 1)][col] = drrow["Shift_ShortName"];
                                    continue;
                                }

                                if ((dr[col].ToString() == "-1")) {
                                    dtNewShiftAllocation.Rows[(srno - 1)][col] = "Off";
                                    continue;
                                }
                            }
                        }
                        else {
                            // Month numbers become English names through the en-US format, so the
                            // grid and later lookups such as CheckDays and CheckMnoth always start
                            // from English; RowDataBound translates them for display.
                            if ((col == 3)) {
                                System.Globalization.DateTimeFormatInfo mfi = new System.Globalization.CultureInfo("en-US").DateTimeFormat;
                                string strMonthName;
                                strMonthName = mfi.GetMonthName(System.Convert.ToInt32(dr[col].ToString()));
                                dtNewShiftAllocation.Rows[(srno - 1)][col] = strMonthName;
                            }
                            else {
                                // Columns 0 to 2, name, id and year, are copied unchanged.
                                dtNewShiftAllocation.Rows[(srno - 1)][col] = dr[col];
                            }
                        }

                        // In the month of the to date, the column of TDay ends the row: col
                        // becomes Columns.Count, and the loop exits after the increment. Example:
                        // to 10 April 2024 stops the April 2024 row after col 13, Day10Shift,
                        // leaving later days empty.
                        if ((((TDay + 3) == col) 
                                    && ((System.Convert.ToInt32(dr["Month"]) == Tmonth) 
                                    && (System.Convert.ToInt32(dr["Year"]) == TYear)))) {
                            col = this.dsShiftAllocation.Tables[0].Columns.Count;
                        }
                    }
                }

                // The pivoted table replaces "Table" in the same DataSet, so it becomes Tables[0],
                // which btn_View_Click and the paging handler test and bind.
                dsShiftAllocation.Tables.Remove("Table");
                this.dsShiftAllocation.Tables.Add(dtNewShiftAllocation);
            }
        }
        catch (System.Exception ex) {
            this.Response.Write(ex.Message);
        }

        return this.dsShiftAllocation;
    }

    /// <summary>
    /// Temporary counterpart of fillShiftAllocationDetails with the same filters, Session values,
    /// validity check and pivot, except that it always queries, whatever Shift is, and clears
    /// checkRowsExistInTemp on an empty result. It writes the same Session keys, and since
    /// btn_View_Click calls it second, its values are the ones ParmanentShift and TempShift replay.
    /// </summary>
    public System.Data.DataSet fillTempShiftAllocationDetails() {
        try {
            if (this.Page.IsValid) {
                this.gstrDateFormat = System.Convert.ToString(this.Session["MDateFormat"]);
                string fromdate;
                fromdate = "";
                string todate;
                todate = "";

                int mastercode;
                mastercode = 0;
                int emptype;
                emptype = 0;
                if ((this.txtFromDate.Text != "")) {
                    this.strFromdate = this.txtFromDate.Text;
                    this.strFromdate = this.objCommon.DateConvertion(this.gstrDateFormat, this.strFromdate);
                    fromdate = this.strFromdate;
                }

                if ((this.txtToDate.Text != "")) {
                    this.strTodate = this.txtToDate.Text;
                    this.strTodate = this.objCommon.DateConvertion(this.gstrDateFormat, this.strTodate);
                    todate = this.strTodate;
                }

                string employeeid;
                employeeid = this.txtEmployeeId.Text.Trim();
                if ((System.Convert.ToInt32(this.ddlEmpCatagory.SelectedValue) != 0)) {
                    mastercode = System.Convert.ToInt32(this.ddlEmpCatagory.SelectedValue);
                }
                else {
                    mastercode = 0;
                }

                if ((System.Convert.ToInt32(this.ddlEmpType.SelectedValue) != 0)) {
                    emptype = System.Convert.ToInt32(this.ddlEmpType.SelectedValue);
                }
                else {
                    emptype = 0;
                }

                if ((System.Convert.ToInt16(this.Session["parentLevelId"]) != 0)) {
                    this.Level = this.rptcommon.getNodes(((int)(System.Convert.ToInt16(this.Session["parentLevelId"]))), System.Convert.ToString(this.Session["LevelRights"]));
                }

                string strSwipeCard;
                strSwipeCard = "";
                strSwipeCard = this.txtSwipeCard.Text.ToString().Trim().Replace("\'", "\'\'");
                string EmployeeName;
                EmployeeName = this.txtEmployeeName.Text.Replace("\'", "\'\'");
                this.Session["dtFrom"] = fromdate;
                this.Session["dtTo"] = todate;
                this.Session["employeeName"] = EmployeeName;
                this.Session["Level"] = this.Level;
                this.Session["EmpId"] = employeeid;
                this.Session["employeeCategory"] = mastercode;
                this.Session["employeeType"] = emptype;
                this.Session["strSwipeCard"] = strSwipeCard;
                this.Session["EmpParent"] = System.Convert.ToInt16(this.Session["parentLevelId"]);
                string SalaryMode;
                SalaryMode = "";
                // SalaryMode is only a copy of Level, passed where the permanent query takes
                // Level.
                SalaryMode = this.Level;
                long EmpAutoId;
                EmpAutoId = 0;
                if ((this.Session["ReportsBasedOn"] != null)) {
                    if ((this.Session["ReportsBasedOn"].ToString() == "False")) {
                        EmpAutoId = 0;
                    }
                    else {
                        EmpAutoId = System.Convert.ToInt32(this.Session["EmpAutoID"]);
                    }
                }

                // Runs for every Shift value, so a permanent pop-up also lists temporary
                // allocations under lblTemp.
                this.dsTempShiftAllocation = this.rptEmp.SelectTempShiftAllocationReport(fromdate, todate, EmployeeName, SalaryMode, employeeid, mastercode, emptype, System.Convert.ToString(this.Session["UserGroupName"]), System.Convert.ToString(this.Session["GradeLevel"]), strSwipeCard, ((int)(System.Convert.ToInt16(this.Session["parentLevelId"]))), 0, "Both", System.Convert.ToInt32(this.ddlReligion.SelectedValue), EmpAutoId);
                System.Data.DataTable dtTempNewShiftAllocation;
                dtTempNewShiftAllocation = new System.Data.DataTable();

                // select the record with the chosen parameters
                if (((this.dsTempShiftAllocation.Tables["Table"] == null) 
                            || (this.dsTempShiftAllocation.Tables["Table"].Rows.Count == 0))) {
                    // A missing or empty "Table" clears checkRowsExistInTemp and returns the raw
                    // result.
                    this.checkRowsExistInTemp = false;
                    return this.dsTempShiftAllocation;
                }

                this.strFromdate = this.txtFromDate.Text;
                this.strFromdate = this.objCommon.DateConvertion(this.gstrDateFormat, this.strFromdate);
                int FDay;
                FDay = System.DateTime.Parse(this.strFromdate).Day;
                int FMonth;
                FMonth = System.DateTime.Parse(this.strFromdate).Month;
                int FYear;
                FYear = System.DateTime.Parse(this.strFromdate).Year;
                this.strTodate = this.txtToDate.Text;
                this.strTodate = this.objCommon.DateConvertion(this.gstrDateFormat, this.strTodate);
                int Tmonth;
                Tmonth = System.DateTime.Parse(this.strTodate).Month;
                int TDay;
                TDay = System.DateTime.Parse(this.strTodate).Day;
                int TYear;
                TYear = System.DateTime.Parse(this.strTodate).Year;
                int srno;
                srno = 0;
                // A local short-name table here, where the permanent fill reuses the
                // dtShiftShortName field.
                System.Data.DataTable dtShiftShortName;
                dtShiftShortName = new System.Data.DataTable();
                dtShiftShortName = this.rptEmp.GetShiftShortName();
                for (int colcount = 0; (colcount <= (this.dsTempShiftAllocation.Tables[0].Columns.Count - 4)); colcount++) {
                    if ((colcount == 0)) {
                        dtTempNewShiftAllocation.Columns.Add("Employee_FirstName");
                        continue;
                    }
                    if ((colcount == 1)) {
                        dtTempNewShiftAllocation.Columns.Add("Employee_Id");
                        continue;
                    }
                    if ((colcount == 2)) {
                        dtTempNewShiftAllocation.Columns.Add("Year");
                        continue;
                    }
                    if ((colcount == 3)) {
                        dtTempNewShiftAllocation.Columns.Add("Month");
                        continue;
                    }

                    dtTempNewShiftAllocation.Columns.Add(("Day" + (colcount - 3) + "Shift".ToString()));
                }

                foreach (System.Data.DataRow dr in this.dsTempShiftAllocation.Tables[0].Rows) {
                    srno++;
                    dtTempNewShiftAllocation.Rows.Add();
                    // Same trimming as the permanent pivot. Example: the range 28 Feb 2024 to 2
                    // Mar 2024 gives a February row that starts at Day28Shift and a March row that
                    // keeps only Day1Shift and Day2Shift.
                    for (int col = 0; (col <= (this.dsTempShiftAllocation.Tables[0].Columns.Count - 4)); col++) {
                        if (((col == 4) 
                                    && ((System.Convert.ToInt32(dr["Month"]) == FMonth) 
                                    && (System.Convert.ToInt32(dr["Year"]) == FYear)))) {
                            col = FDay + 3;
                        }

                        if ((col > 3)) {
                            foreach (System.Data.DataRow drrow in dtShiftShortName.Rows) {
                                if ((dr[col].ToString() == drrow["Shift_Id"].ToString())) {
                                    dtTempNewShiftAllocation.Rows[(srno - 1)][col] = drrow["Shift_ShortName"];
                                    continue;
                                }

                                if ((dr[col].ToString() == "-1")) {
                                    dtTempNewShiftAllocation.Rows[(srno - 1)][col] = "Off";
                                    continue;
                                }
                            }
                        }
                        else {
                            if ((col == 3)) {
                                System.Globalization.DateTimeFormatInfo mfi = new System.Globalization.CultureInfo("en-US").DateTimeFormat;
                                string strMonthName;
                                strMonthName = mfi.GetMonthName(System.Convert.ToInt32(dr[col].ToString()));
                                dtTempNewShiftAllocation.Rows[(srno - 1)][col] = strMonthName;
                            }
                            else {
                                dtTempNewShiftAllocation.Rows[(srno - 1)][col] = dr[col];
                            }
                        }

                        if ((((TDay + 3) == col) 
                                    && ((System.Convert.ToInt32(dr["Month"]) == Tmonth) 
                                    && (System.Convert.ToInt32(dr["Year"]) == TYear)))) {
                            col = this.dsTempShiftAllocation.Tables[0].Columns.Count;
                        }
                    }
                }

                // The pivoted table replaces "Table" and becomes Tables[0].
                this.dsTempShiftAllocation.Tables.Remove("Table");
                this.dsTempShiftAllocation.Tables.Add(dtTempNewShiftAllocation);
            }
        }
        catch (System.Exception ex) {
            this.Response.Write(ex.Message);
        }

        return this.dsTempShiftAllocation;
    }

    /// <summary>
    /// Moves grv_Shift to the chosen page by rebinding the DataSet btn_View_Click saved in Session;
    /// no query runs. A view must have run first, since a missing Session value is null and reading
    /// its Tables then throws.
    /// </summary>
    protected void grv_Shift_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e) {
        this.grv_Shift.PageIndex = e.NewPageIndex;
        this.dsShiftAllocation = ((System.Data.DataSet)(this.Session["sessiondsShiftAllocation"]));
        if (((this.dsShiftAllocation.Tables.Count > 0) 
                    && (this.dsShiftAllocation.Tables[0].Rows.Count > 0))) {
            this.grv_Shift.DataSource = this.dsShiftAllocation;
            this.grv_Shift.DataBind();
            this.grv_Shift.Visible = true;
        }
    }

    /// <summary>
    /// Temporary-grid counterpart, which also shows divGrid.
    /// </summary>
    protected void grdTemp_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e) {
        this.grdTemp.PageIndex = e.NewPageIndex;
        this.dsTempShiftAllocation = ((System.Data.DataSet)(this.Session["sessiondsTempShiftAllocation"]));
        if (((this.dsTempShiftAllocation.Tables.Count > 0) 
                    && (this.dsTempShiftAllocation.Tables[0].Rows.Count > 0))) {
            this.grdTemp.DataSource = this.dsTempShiftAllocation;
            this.grdTemp.DataBind();
            this.grdTemp.Visible = true;
            this.divGrid.Visible = true;
        }
    }

    /// <summary>
    /// Sets the localized texts on every request, including the headers of grv_Shift's columns 0 to
    /// 3; grdTemp's headers are left as in markup. The heading comes from Shift: "Permanent" and
    /// "Temporary" pick their resource keys, and any other value keeps the markup text.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci) {
        this.btn_View.Text = ("&nbsp;&nbsp;" + this.rm.GetString("btn_View", ci));
        this.lblEmployeeName.Text = this.rm.GetString("email_EmployeeName", ci);
        this.lblEmployeeId.Text = this.rm.GetString("email_EmployeeId", ci);
        this.lblEmpCategory.Text = this.rm.GetString("Master_Category", ci);
        this.lblEmpType.Text = this.rm.GetString("Master_Type", ci);
        this.lblTimePeriod.Text = this.rm.GetString("Reports_TimePeriod", ci);
        this.lblFrom.Text = this.rm.GetString("email_FromDate", ci);
        this.lblTo.Text = this.rm.GetString("email_ToDate", ci);
        this.grv_Shift.Columns[0].HeaderText = this.rm.GetString("email_EmployeeId", ci);
        this.grv_Shift.Columns[1].HeaderText = this.rm.GetString("email_EmployeeName", ci);
        this.grv_Shift.Columns[2].HeaderText = this.rm.GetString("PayrollProcess_Year", ci);
        this.grv_Shift.Columns[3].HeaderText = this.rm.GetString("PayrollProcess_Month", ci);

        // Items[0] must already exist when this runs; on the first load that means an item
        // declared in markup, as the lists are bound only after this call.
        this.ddlEmpCatagory.Items[0].Text = this.rm.GetString("Select", ci);
        this.ddlEmpType.Items[0].Text = this.rm.GetString("Select", ci);
        this.lblEmpSwipe.Text = this.rm.GetString("TerminalDataType_Card_No", ci);
        this.lblFilter.Text = this.rm.GetString("lblFilter", ci);
        this.lblReligion.Text = this.rm.GetString("EmployeeMaster_Religion", ci); 
        // The custom validator's message reuses the text CompareDate shows through Message.
        this.cus_ComToDate.ErrorMessage = this.rm.GetString("Msg_SelectvaliddatecomparewithFromdate", ci);
        if ((this.Shift == "Permanent")) {
            this.lblShiftAllocationDetails.Text = this.rm.GetString("lblShiftAllocationDetails", ci);
        }
        else {
            if ((this.Shift == "Temporary")) {
                this.lblShiftAllocationDetails.Text = this.rm.GetString("lblTemporaryShiftAllocationDetails", ci);
            }
        }

        this.lbl_IndicatesMandatoryFields.Text = this.rm.GetString("IndicatesMandatoryFields", ci);
    }

    /// <summary>
    /// Runs for every grv_Shift row, header and footer included, but only data rows are changed. It
    /// translates the English month label, derives the month length from the row's year, translates
    /// "Off" day labels, and fills each day's list with the current shift selected. The short-name
    /// table is read again for every row.
    /// </summary>
    protected void grv_Shift_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e) {
        int days;
        days = 0;
        this.dtShiftShortName = this.rptEmp.GetShiftShortName();
        System.Data.DataRowCollection rowcollection;
        rowcollection = this.dtShiftShortName.Rows;
        // Adds a row with "-1" and "Off" by column position, so the table's first two columns must
        // be the id and the name; this lets the lists offer Off and matches the "-1" that the
        // pivot shows as "Off".
        rowcollection.Add(new object[] {
                        "-1",
                        "Off"});
        if ((e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)) {
            System.Web.UI.WebControls.Label lblYear;
            lblYear = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblYear")));
            System.Web.UI.WebControls.Label lblMonth;
            lblMonth = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblMonth")));
            // The leap test uses the year label: February gets 29 days in a leap year and 28
            // otherwise, e.g. 2024 gives 29 and 2023 gives 28. Month text outside the twelve
            // English names leaves days at 0 and the label unchanged.
            if (((lblYear != null) 
                        && ((lblYear.Text != string.Empty) 
                        && System.DateTime.IsLeapYear(System.Convert.ToInt32(lblYear.Text))))) {
                if ((lblMonth != null)) {
                    string strMonthValue = lblMonth.Text;
                    switch (strMonthValue) {
                        case "January":
                            lblMonth.Text = this.rm.GetString("January", this.ci);
                            days = 31;
                            break;
                        case "February":
                            lblMonth.Text = this.rm.GetString("February", this.ci);
                            days = 29;
                            break;
                        case "March":
                            lblMonth.Text = this.rm.GetString("March", this.ci);
                            days = 31;
                            break;
                        case "April":
                            lblMonth.Text = this.rm.GetString("April", this.ci);
                            days = 30;
                            break;
                        case "May":
                            lblMonth.Text = this.rm.GetString("May", this.ci);
                            days = 31;
                            break;
                        case "June":
                            lblMonth.Text = this.rm.GetString("June", this.ci);
                            days = 30;
                            break;
                        case "July":
                            lblMonth.Text = this.rm.GetString("July", this.ci);
                            days = 31;
                            break;
                        case "August":
                            lblMonth.Text = this.rm.GetString("August", this.ci);
                            days = 31;
                            break;
                        case "September":
                            lblMonth.Text = this.rm.GetString("September", this.ci);
                            days = 30;
                            break;
                        case "October":
                            lblMonth.Text = this.rm.GetString("October", this.ci);
                            days = 31;
                            break;
                        case "November":
                            lblMonth.Text = this.rm.GetString("November", this.ci);
                            days = 30;
                            break;
                        case "December":
                            lblMonth.Text = this.rm.GetString("December", this.ci);
                            days = 31;
                            break;
                    }
                }
            }
            else {
                // Non-leap years, and a missing or empty year label, fall here.
                if ((lblMonth != null)) {
                    string strMonthValue = lblMonth.Text;
                    switch (strMonthValue) {
                        case "January":
                            lblMonth.Text = this.rm.GetString("January", this.ci);
                            days = 31;
                            break;
                        case "February":
                            lblMonth.Text = this.rm.GetString("February", this.ci);
                            days = 28;
                            break;
                        case "March":
                            lblMonth.Text = this.rm.GetString("March", this.ci);
                            days = 31;
                            break;
                        case "April":
                            lblMonth.Text = this.rm.GetString("April", this.ci);
                            days = 30;
                            break;
                        case "May":
                            lblMonth.Text = this.rm.GetString("May", this.ci);
                            days = 31;
                            break;
                        case "June":
                            lblMonth.Text = this.rm.GetString("June", this.ci);
                            days = 30;
                            break;
                        case "July":
                            lblMonth.Text = this.rm.GetString("July", this.ci);
                            days = 31;
                            break;
                        case "August":
                            lblMonth.Text = this.rm.GetString("August", this.ci);
                            days = 31;
                            break;
                        case "September":
                            lblMonth.Text = this.rm.GetString("September", this.ci);
                            days = 30;
                            break;
                        case "October":
                            lblMonth.Text = this.rm.GetString("October", this.ci);
                            days = 31;
                            break;
                        case "November":
                            lblMonth.Text = this.rm.GetString("November", this.ci);
                            days = 30;
                            break;
                        case "December":
                            lblMonth.Text = this.rm.GetString("December", this.ci);
                            days = 31;
                            break;
                    }
                }
            }

            // Each day label showing the pivot's "Off" gets the localized lbl_Off text instead; a
            // label not found in the row is skipped.
            System.Web.UI.WebControls.Label lblDay1;
            lblDay1 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay1Shift")));

            if (((lblDay1 != null) 
                        && (lblDay1.Text == "Off"))) {
                lblDay1.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay2;
            lblDay2 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay2Shift")));
            if (((lblDay2 != null) 
                        && (lblDay2.Text == "Off"))) {
                lblDay2.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay3;
            lblDay3 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay3Shift")));
            if (((lblDay3 != null) 
                        && (lblDay3.Text == "Off"))) {
                lblDay3.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay4;
            lblDay4 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay4Shift")));
            if (((lblDay4 != null) 
                        && (lblDay4.Text == "Off"))) {
                lblDay4.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay5;
            lblDay5 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay5Shift")));
            if (((lblDay5 != null) 
                        && (lblDay5.Text == "Off"))) {
                lblDay5.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay6;
            lblDay6 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay6Shift")));
            if (((lblDay6 != null) 
                        && (lblDay6.Text == "Off"))) {
                lblDay6.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay7;
            lblDay7 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay7Shift")));
            if (((lblDay7 != null) 
                        && (lblDay7.Text == "Off"))) {
                lblDay7.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay8;
            lblDay8 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay8Shift")));
            if (((lblDay8 != null) 
                        && (lblDay8.Text == "Off"))) {
                lblDay8.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay9;
            lblDay9 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay9Shift")));
            if (((lblDay9 != null) 
                        && (lblDay9.Text == "Off"))) {
                lblDay9.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay10;
            lblDay10 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay10Shift")));
            if (((lblDay10 != null) 
                        && (lblDay10.Text == "Off"))) {
                lblDay10.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay11;
            lblDay11 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay11Shift")));
            if (((lblDay11 != null) 
                        && (lblDay11.Text == "Off"))) {
                lblDay11.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay12;
            lblDay12 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay12Shift")));
            if (((lblDay12 != null) 
                        && (lblDay12.Text == "Off"))) {
                lblDay12.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay13;
            lblDay13 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay13Shift")));
            if (((lblDay13 != null) 
                        && (lblDay13.Text == "Off"))) {
                lblDay13.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay14;
            lblDay14 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay14Shift")));
            if (((lblDay14 != null) 
                        && (lblDay14.Text == "Off"))) {
                lblDay14.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay15;
            lblDay15 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay15Shift")));
            if (((lblDay15 != null) 
                        && (lblDay15.Text == "Off"))) {
                lblDay15.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay16;
            lblDay16 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay16Shift")));
            if (((lblDay16 != null) 
                        && (lblDay16.Text == "Off"))) {
                lblDay16.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay17;
            lblDay17 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay17Shift")));
            if (((lblDay17 != null) 
                        && (lblDay17.Text == "Off"))) {
                lblDay17.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay18;
            lblDay18 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay18Shift")));
            if (((lblDay18 != null) 
                        && (lblDay18.Text == "Off"))) {
                lblDay18.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay19;
            lblDay19 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay19Shift")));
            if (((lblDay19 != null) 
                        && (lblDay19.Text == "Off"))) {
                lblDay19.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay20;
            lblDay20 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay20Shift")));
            if (((lblDay20 != null) 
                        && (lblDay20.Text == "Off"))) {
                lblDay20.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay21;
            lblDay21 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay21Shift")));
            if (((lblDay21 != null) 
                        && (lblDay21.Text == "Off"))) {
                lblDay21.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay22;
            lblDay22 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay22Shift")));
            if (((lblDay22 != null) 
                        && (lblDay22.Text == "Off"))) {
                lblDay22.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay23;
            lblDay23 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay23Shift")));
            if (((lblDay23 != null) 
                        && (lblDay23.Text == "Off"))) {
                lblDay23.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay24;
            lblDay24 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay24Shift")));
            if (((lblDay24 != null) 
                        && (lblDay24.Text == "Off"))) {
                lblDay24.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay25;
            lblDay25 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay25Shift")));
            if (((lblDay25 != null) 
                        && (lblDay25.Text == "Off"))) {
                lblDay25.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay26;
            lblDay26 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay26Shift")));
            if (((lblDay26 != null) 
                        && (lblDay26.Text == "Off"))) {
                lblDay26.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay27;
            lblDay27 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay27Shift")));
            if (((lblDay27 != null) 
                        && (lblDay27.Text == "Off"))) {
                lblDay27.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay28;
            lblDay28 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay28Shift")));
            if (((lblDay28 != null) 
                        && (lblDay28.Text == "Off"))) {
                lblDay28.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay29;
            lblDay29 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay29Shift")));
            if (((lblDay29 != null) 
                        && (lblDay29.Text == "Off"))) {
                lblDay29.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay30;
            lblDay30 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay30Shift")));
            if (((lblDay30 != null) 
                        && (lblDay30.Text == "Off"))) {
                lblDay30.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay31;
            lblDay31 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay31Shift")));
            if (((lblDay31 != null) 
                        && (lblDay31.Text == "Off"))) {
                lblDay31.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            // For each day of the month that has a list in this row, the list is bound, and a day
            // with label text selects the item whose text equals the label, with the localized Off
            // turned back into "Off" first. That item must exist, as FindByText returns null
            // otherwise. A day with an empty label, outside the searched range, has its list
            // hidden.
            for (int i = 1; (i <= days); i++) {
                System.Web.UI.WebControls.DropDownList ddl = ((System.Web.UI.WebControls.DropDownList)(e.Row.
                                FindControl(("ddlDay" + (i + "Shift")))));
                if ((ddl != null)) {
                    ddl.DataSource = this.dtShiftShortName;
                    ddl.DataBind();
                    if ((((System.Web.UI.WebControls.Label)(e.Row.FindControl(("lblDay" 
                                        + (i + "Shift"))))).Text != string.Empty)) {
                        string strDayText = ((System.Web.UI.WebControls.Label)(e.Row.FindControl(("lblDay" 
                                        + (i + "Shift"))))).Text;
                        if ((strDayText == this.rm.GetString("lbl_Off", this.ci))) {
                            strDayText = "Off";
                        }

                        ddl.Items.FindByText(strDayText).Selected = true;
                    }
                    else {
                        ddl.Visible = false;
                    }
                }
            }

            // Lists past the month's length are hidden, e.g. days 30 and 31 for February 2024;
            // when days is 0 all 31 lists are hidden.
            if ((days != 31)) {
                for (int i = (days + 1); (i <= 31); i++) {
                    System.Web.UI.WebControls.DropDownList ddl = ((System.Web.UI.WebControls.DropDownList)(e.Row.
                                    FindControl(("ddlDay" + (i + "Shift")))));
                    if ((ddl != null)) {
                        ddl.Visible = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Opens a row for editing by rebinding from ParmanentShift, which replays the stored search,
    /// so the edit index refers to the same position in the freshly queried data.
    /// </summary>
    protected void grv_Shift_RowEditing(object sender, System.Web.UI.WebControls.GridViewEditEventArgs e) {
        this.grv_Shift.EditIndex = e.NewEditIndex;
        this.grv_Shift.DataSource = this.ParmanentShift();
        this.grv_Shift.DataBind();
    }

    /// <summary>
    /// Closes the edit row and rebinds from a fresh replay of the stored search.
    /// </summary>
    protected void grv_Shift_RowCancelingEdit(object sender, System.Web.UI.WebControls.GridViewCancelEditEventArgs e) {
        this.grv_Shift.EditIndex = -1;
        this.grv_Shift.DataSource = this.ParmanentShift();
        this.grv_Shift.DataBind();
    }

    // The month label shows the translated month name; the shift tables key on the English one.
    private string EnglishMonthName(string Month) {
        // Translates each en-US month name with rm and compares it with the label. Example: if the
        // resource for "March" equals the label text, "March" is returned; a text matching no
        // month comes back unchanged, so an English label passes through.
        System.Globalization.DateTimeFormatInfo mfiMonth = new System.Globalization.CultureInfo("en-US").DateTimeFormat;
        for (int m = 1; (m <= 12); m++) {
            if ((Month == this.rm.GetString(mfiMonth.GetMonthName(m), this.ci))) {
                return mfiMonth.GetMonthName(m);
            }
        }
        return Month;
    }

    /// <summary>
    /// Saves an edited permanent row. Year, translated month and employee id come from the row
    /// labels, and each day's chosen shift id from its list. An UPDATE of
    /// TA_Tbl_PermanentShiftAllocation for that employee, year and month is built and run, then the
    /// month plus one day on each side is reprocessed. An overlap between two adjacent chosen
    /// shifts keeps the row in edit mode with the clashing items marked red.
    /// </summary>
    protected void grv_Shift_RowUpdating(object sender, System.Web.UI.WebControls.GridViewUpdateEventArgs e) {
        int Year;
        Year = System.Convert.ToInt32(((System.Web.UI.WebControls.Label)(this.grv_Shift.Rows[e.RowIndex].FindControl("lblYear"))).
                    Text);
        string Month;
        Month = System.Convert.ToString(((System.Web.UI.WebControls.Label)(this.grv_Shift.Rows[e.RowIndex].FindControl("lblMonth"))).
                    Text);
        // The label holds the translated month; everything below needs the English name.
        Month = this.EnglishMonthName(Month);

        string empid;
        empid = System.Convert.ToString(((System.Web.UI.WebControls.Label)(this.grv_Shift.Rows[e.RowIndex].FindControl("lbl_EmpId"))).
                    Text);

        System.Data.DataSet dsEmp;
        // EmployeeInformation must return at least one row; its Employee_Id goes into the WHERE
        // clause, while the label text goes to reprocessing.
        dsEmp = this.objShiftAllocation.EmployeeInformation(empid);

        string EmployeeId;
        EmployeeId = dsEmp.Tables[0].Rows[0]["Employee_Id"].ToString();
        int days;
        // Both values come from the English name, e.g. "February" in 2024 gives 29 days and month
        // 2.
        days = this.CheckDays(Year, Month);
        int month;
        month = this.CheckMnoth(Month);

        // chr[i-1] holds day i: the selected value when the day label has text, an empty string
        // when it is blank, and null when the list is missing. Entries past days stay null and are
        // not read.
        string[] chr;
        chr = new string[31];
        for (int i = 1; (i <= days); i++) {
            System.Web.UI.WebControls.DropDownList ddl = ((System.Web.UI.WebControls.DropDownList)(this.grv_Shift.Rows[e.RowIndex].FindControl(("ddlDay" + (i + "Shift")))));
            int a;
            a = (i - 1);
            if ((ddl != null)) {
                if ((((System.Web.UI.WebControls.Label)(this.grv_Shift.Rows[e.RowIndex].FindControl(("lblDay" 
                                + (i + "Shift"))))).Text != string.Empty)) {
                    chr[a] = ddl.SelectedValue;
                }
                else {
                    chr[a] = "";
                }
            }
        }

        string frmdate;
        frmdate = string.Empty;
        string todate;
        todate = string.Empty;

        // Builds the month's first and last day as text, e.g. "01 -Mar-2024" and "31-Mar-2024";
        // Month must have at least three characters. Each is parsed, formatted in the session
        // MDateFormat with the invariant culture, passed through DateConvertion and parsed again.
        frmdate = (("01 -" 
                    + (Month.Substring(0, 3) + ("-" + (Year + "")))));
        todate = ((days + "-" 
                    + (Month.Substring(0, 3) + ("-" + (Year + "")))));
        this.gstrDateFormat = System.Convert.ToString(this.Session["MDateFormat"]);
        frmdate = this.objCommon.DateConvertion(this.gstrDateFormat, System.DateTime.Parse(frmdate).ToString(this.gstrDateFormat, System.Globalization.CultureInfo.InvariantCulture).ToString());
        todate = this.objCommon.DateConvertion(this.gstrDateFormat, System.DateTime.Parse(todate).ToString(this.gstrDateFormat, System.Globalization.CultureInfo.InvariantCulture).ToString());
        System.DateTime Doff;
        Doff = System.DateTime.Parse(frmdate);
        System.DateTime Doff2;
        Doff2 = System.DateTime.Parse(todate);
        // Reprocessing spans one day before and one day after the month, e.g. 29 Feb 2024 to 1 Apr
        // 2024 for March 2024.
        Doff = Doff.AddDays(-1);
        Doff2 = Doff2.AddDays(1);
        System.Data.DataSet dsOverlap;
        dsOverlap = new System.Data.DataSet();
        string strChiftIds;
        strChiftIds = string.Empty;
        bool blnOverlap = false;
        // Walks the days in order. A day whose next day also has a shift is written only if
        // CheckShiftOverLapping reports no overlap for the pair; a day followed by a blank day, or
        // the last day, is written unchecked. An overlap sets blnOverlap, leaves that day out and
        // marks both items red. Example: day 1 = 5, day 2 = 7 with no overlap, day 3 blank gives
        // "UPDATE ... SET Day1Shift = 5,Day2Shift = 7".
        for (int i = 0; (i < days); i++) {
            if (((i + 1) 
                        < days)) {
                if (((chr[i] != string.Empty) 
                            && (chr[(i + 1)] != string.Empty))) {
                    dsOverlap = this.objShiftPatternOverLap.CheckShiftOverLapping(System.Convert.ToInt32(chr
                                [i]), System.Convert.ToInt32(chr[(i + 1)]));
                    // A result with no rows writes nothing for this day.
                    if (((dsOverlap.Tables.Count > 0) 
                                && (dsOverlap.Tables[0].Rows.Count > 0))) {
                        int value;
                        // Any value above 0 counts as an overlap between the shifts of day i+1 and
                        // day i+2.
                        value = System.Convert.ToInt32(dsOverlap.Tables[0].Rows[0]["ShiftOverLapping"]);
                        if ((value > 0)) {
                            blnOverlap = true;
                            System.Web.UI.WebControls.DropDownList dynddl2;
                            // ddlDay(i+1)Shift is the current day's list and ddlDay(i+2)Shift the
                            // next day's; FindByValue looks up the ids taken from these same
                            // lists.
                            dynddl2 = ((System.Web.UI.WebControls.DropDownList)(this.grv_Shift.Rows[e.RowIndex].FindControl(("ddlDay" 
                                                + ((i + 1) + "Shift")))));
                            System.Web.UI.WebControls.DropDownList dynddl;
                            dynddl = ((System.Web.UI.WebControls.DropDownList)(this.grv_Shift.Rows[e.RowIndex].FindControl(("ddlDay" 
                                                + ((i + 2) + "Shift")))));

                            if (((dynddl2 != null) 
                                        && (dynddl != null))) {
                                string s1;
                                s1 = chr[i].ToString();
                                string s2;
                                s2 = chr[(i + 1)].ToString();
                                dynddl2.Items.FindByValue(s1).Attributes.Add("style", "background-color:Red");
                                dynddl.Items.FindByValue(s2).Attributes.Add("style", "background-color:Red");
                            }
                        }
                        else {
                            // Only a checked, non-overlapping day can start the statement with the
                            // UPDATE prefix; the other branches append with a leading comma.
                            if ((strChiftIds == string.Empty)) {
                                strChiftIds = (("UPDATE TA_Tbl_PermanentShiftAllocation SET Day" 
                                            + ((i + 1) + ("Shift = " + System.Convert.ToInt32(chr[i])))));
                            }
                            else {
                                strChiftIds = (strChiftIds 
                                            + (",Day" 
                                            + ((i + 1) + ("Shift = " + System.Convert.ToInt32(chr[i])))));
                            }
                        }
                    }
                }
                else {
                    if ((chr[i] != string.Empty)) {
                        strChiftIds = (strChiftIds 
                                    + (",Day" 
                                    + ((i + 1) + ("Shift = " + System.Convert.ToInt32(chr[i])))));
                    }
                }
            }
            else {
                if ((((i + 1) == days) 
                            && (chr[i] != string.Empty))) {
                    strChiftIds = (strChiftIds 
                                + (",Day" 
                                + ((i + 1) + ("Shift = " + System.Convert.ToInt32(chr[i])))));
                }
            }
        }

        // When the first fragment came from an unchecked branch, the string starts with a comma,
        // which is replaced by the UPDATE prefix.
        if (strChiftIds.StartsWith(",")) {
            strChiftIds = ("UPDATE TA_Tbl_PermanentShiftAllocation SET " + strChiftIds.Substring(1));
        }

        // The WHERE clause picks the employee's row for that year and month number, with single
        // quotes in the employee id doubled. With no day chosen the string stays empty.
        if ((strChiftIds != string.Empty)) {
            strChiftIds = (strChiftIds 
                        + (" WHERE EmployeeId  = (\'" 
                        + (EmployeeId.Replace("\'", "\'\'") + ("\') AND Year = " 
                        + (Year + (" AND Month = " 
                        + (month + "")))))));
        }

        // The update and reprocessing run even when an overlap was found, so the other days are
        // still saved.
        this.objShiftAllocation.UpdateShiftAllocation(strChiftIds);
        this.objShiftAllocation.ReprocessEmployeeData(Doff, Doff2, empid);

        // On overlap the edit row stays open without rebinding, so the red marks set above stay in
        // the rendered lists.
        if (blnOverlap) {
            return;
        }

        // Otherwise the row leaves edit mode and the grid is rebuilt from a fresh query.
        this.grv_Shift.EditIndex = -1;
        this.grv_Shift.DataSource = this.ParmanentShift();
        this.grv_Shift.DataBind();
    }

    /// <summary>
    /// Temporary-grid counterpart of grv_Shift_RowDataBound with the same month, Off and list
    /// handling, but it reads the 31 day labels without null checks, so every data row must contain
    /// lblDay1Shift to lblDay31Shift.
    /// </summary>
    protected void grdTemp_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e) {
        int days;
        days = 0;
        this.dtShiftShortName = this.rptEmp.GetShiftShortName();
        System.Data.DataRowCollection rowcollection;
        rowcollection = this.dtShiftShortName.Rows;
        rowcollection.Add(new object[] {
                        "-1",
                        "Off"});
        if ((e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)) {
            System.Web.UI.WebControls.Label lblYear;
            lblYear = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblYear")));
            System.Web.UI.WebControls.Label lblMonth;
            lblMonth = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblMonth")));
            if (((lblYear != null) 
                        && ((lblYear.Text != string.Empty) 
                        && System.DateTime.IsLeapYear(System.Convert.ToInt32(lblYear.Text))))) {
                if ((lblMonth != null)) {
                    string strMonthValue = lblMonth.Text;
                    switch (strMonthValue) {
                        case "January":
                            lblMonth.Text = this.rm.GetString("January", this.ci);
                            days = 31;
                            break;
                        case "February":
                            lblMonth.Text = this.rm.GetString("February", this.ci);
                            days = 29;
                            break;
                        case "March":
                            lblMonth.Text = this.rm.GetString("March", this.ci);
                            days = 31;
                            break;
                        case "April":
                            lblMonth.Text = this.rm.GetString("April", this.ci);
                            days = 30;
                            break;
                        case "May":
                            lblMonth.Text = this.rm.GetString("May", this.ci);
                            days = 31;
                            break;
                        case "June":
                            lblMonth.Text = this.rm.GetString("June", this.ci);
                            days = 30;
                            break;
                        case "July":
                            lblMonth.Text = this.rm.GetString("July", this.ci);
                            days = 31;
                            break;
                        case "August":
                            lblMonth.Text = this.rm.GetString("August", this.ci);
                            days = 31;
                            break;
                        case "September":
                            lblMonth.Text = this.rm.GetString("September", this.ci);
                            days = 30;
                            break;
                        case "October":
                            lblMonth.Text = this.rm.GetString("October", this.ci);
                            days = 31;
                            break;
                        case "November":
                            lblMonth.Text = this.rm.GetString("November", this.ci);
                            days = 30;
                            break;
                        case "December":
                            lblMonth.Text = this.rm.GetString("December", this.ci);
                            days = 31;
                            break;
                    }
                }
            }
            else {
                if ((lblMonth != null)) {
                    string strMonthValue = lblMonth.Text;
                    switch (strMonthValue) {
                        case "January":
                            lblMonth.Text = this.rm.GetString("January", this.ci);
                            days = 31;
                            break;
                        case "February":
                            lblMonth.Text = this.rm.GetString("February", this.ci);
                            days = 28;
                            break;
                        case "March":
                            lblMonth.Text = this.rm.GetString("March", this.ci);
                            days = 31;
                            break;
                        case "April":
                            lblMonth.Text = this.rm.GetString("April", this.ci);
                            days = 30;
                            break;
                        case "May":
                            lblMonth.Text = this.rm.GetString("May", this.ci);
                            days = 31;
                            break;
                        case "June":
                            lblMonth.Text = this.rm.GetString("June", this.ci);
                            days = 30;
                            break;
                        case "July":
                            lblMonth.Text = this.rm.GetString("July", this.ci);
                            days = 31;
                            break;
                        case "August":
                            lblMonth.Text = this.rm.GetString("August", this.ci);
                            days = 31;
                            break;
                        case "September":
                            lblMonth.Text = this.rm.GetString("September", this.ci);
                            days = 30;
                            break;
                        case "October":
                            lblMonth.Text = this.rm.GetString("October", this.ci);
                            days = 31;
                            break;
                        case "November":
                            lblMonth.Text = this.rm.GetString("November", this.ci);
                            days = 30;
                            break;
                        case "December":
                            lblMonth.Text = this.rm.GetString("December", this.ci);
                            days = 31;
                            break;
                    }
                }
            }

            System.Web.UI.WebControls.Label lblDay1;
            lblDay1 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay1Shift")));
            if ((lblDay1.Text == "Off")) {
                lblDay1.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay2;
            lblDay2 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay2Shift")));
            if ((lblDay2.Text == "Off")) {
                lblDay2.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay3;
            lblDay3 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay3Shift")));
            if ((lblDay3.Text == "Off")) {
                lblDay3.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay4;
            lblDay4 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay4Shift")));
            if ((lblDay4.Text == "Off")) {
                lblDay4.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay5;
            lblDay5 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay5Shift")));
            if ((lblDay5.Text == "Off")) {
                lblDay5.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay6;
            lblDay6 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay6Shift")));
            if ((lblDay6.Text == "Off")) {
                lblDay6.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay7;
            lblDay7 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay7Shift")));
            if ((lblDay7.Text == "Off")) {
                lblDay7.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay8;
            lblDay8 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay8Shift")));
            if ((lblDay8.Text == "Off")) {
                lblDay8.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay9;
            lblDay9 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay9Shift")));
            if ((lblDay9.Text == "Off")) {
                lblDay9.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay10;
            lblDay10 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay10Shift")));
            if ((lblDay10.Text == "Off")) {
                lblDay10.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay11;
            lblDay11 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay11Shift")));
            if ((lblDay11.Text == "Off")) {
                lblDay11.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay12;
            lblDay12 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay12Shift")));
            if ((lblDay12.Text == "Off")) {
                lblDay12.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay13;
            lblDay13 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay13Shift")));
            if ((lblDay13.Text == "Off")) {
                lblDay13.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay14;
            lblDay14 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay14Shift")));
            if ((lblDay14.Text == "Off")) {
                lblDay14.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay15;
            lblDay15 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay15Shift")));
            if ((lblDay15.Text == "Off")) {
                lblDay15.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay16;
            lblDay16 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay16Shift")));
            if ((lblDay16.Text == "Off")) {
                lblDay16.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay17;
            lblDay17 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay17Shift")));
            if ((lblDay17.Text == "Off")) {
                lblDay17.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay18;
            lblDay18 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay18Shift")));
            if ((lblDay18.Text == "Off")) {
                lblDay18.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay19;
            lblDay19 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay19Shift")));
            if ((lblDay19.Text == "Off")) {
                lblDay19.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay20;
            lblDay20 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay20Shift")));
            if ((lblDay20.Text == "Off")) {
                lblDay20.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay21;
            lblDay21 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay21Shift")));
            if ((lblDay21.Text == "Off")) {
                lblDay21.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay22;
            lblDay22 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay22Shift")));
            if ((lblDay22.Text == "Off")) {
                lblDay22.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay23;
            lblDay23 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay23Shift")));
            if ((lblDay23.Text == "Off")) {
                lblDay23.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay24;
            lblDay24 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay24Shift")));
            if ((lblDay24.Text == "Off")) {
                lblDay24.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay25;
            lblDay25 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay25Shift")));
            if ((lblDay25.Text == "Off")) {
                lblDay25.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay26;
            lblDay26 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay26Shift")));
            if ((lblDay26.Text == "Off")) {
                lblDay26.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay27;
            lblDay27 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay27Shift")));
            if ((lblDay27.Text == "Off")) {
                lblDay27.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay28;
            lblDay28 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay28Shift")));
            if ((lblDay28.Text == "Off")) {
                lblDay28.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay29;
            lblDay29 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay29Shift")));
            if ((lblDay29.Text == "Off")) {
                lblDay29.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay30;
            lblDay30 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay30Shift")));
            if ((lblDay30.Text == "Off")) {
                lblDay30.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            System.Web.UI.WebControls.Label lblDay31;
            lblDay31 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblDay31Shift")));
            if ((lblDay31.Text == "Off")) {
                lblDay31.Text = this.rm.GetString("lbl_Off", this.ci);
            }

            // Same list binding and selection rule as in grv_Shift_RowDataBound: the label text
            // must match an item text, and days with blank labels hide their lists.
            for (int i = 1; (i <= days); i++) {
                System.Web.UI.WebControls.DropDownList ddl = ((System.Web.UI.WebControls.DropDownList)(e.Row.
                                FindControl(("ddlDay" + (i + "Shift")))));
                if ((ddl != null)) {
                    ddl.DataSource = this.dtShiftShortName;
                    ddl.DataBind();
                    if ((((System.Web.UI.WebControls.Label)(e.Row.FindControl(("lblDay" 
                                        + (i + "Shift"))))).Text != string.Empty)) {
                        string strDayText = ((System.Web.UI.WebControls.Label)(e.Row.FindControl(("lblDay" 
                                        + (i + "Shift"))))).Text;
                        if ((strDayText == this.rm.GetString("lbl_Off", this.ci))) {
                            strDayText = "Off";
                        }

                        ddl.Items.FindByText(strDayText).Selected = true;
                    }
                    else {
                        ddl.Visible = false;
                    }
                }
            }

            if ((days != 31)) {
                for (int i = (days + 1); (i <= 31); i++) {
                    System.Web.UI.WebControls.DropDownList ddl = ((System.Web.UI.WebControls.DropDownList)(e.Row.
                                    FindControl(("ddlDay" + (i + "Shift")))));
                    if ((ddl != null)) {
                        ddl.Visible = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Opens a temporary row for editing by rebinding from TempShift's replay of the stored search.
    /// </summary>
    protected void grdTemp_RowEditing(object sender, System.Web.UI.WebControls.GridViewEditEventArgs e) {
        this.grdTemp.EditIndex = e.NewEditIndex;
        this.grdTemp.DataSource = this.TempShift();
        this.grdTemp.DataBind();
    }

    /// <summary>
    /// Leaves edit mode and rebinds from a fresh TempShift query.
    /// </summary>
    protected void grdTemp_RowCancelingEdit(object sender, System.Web.UI.WebControls.GridViewCancelEditEventArgs e) {
        this.grdTemp.EditIndex = -1;
        this.grdTemp.DataSource = this.TempShift();
        this.grdTemp.DataBind();
    }

    /// <summary>
    /// Saves an edited temporary row the same way as grv_Shift_RowUpdating, writing to
    /// TA_Tbl_TemporaryShiftAllocation; here the overlap result is also checked for null before
    /// use.
    /// </summary>
    protected void grdTemp_RowUpdating(object sender, System.Web.UI.WebControls.GridViewUpdateEventArgs e) {
        int Year;
        Year = System.Convert.ToInt32(((System.Web.UI.WebControls.Label)(this.grdTemp.Rows[e.RowIndex].FindControl("lblYear"))).
                    Text);
        string Month;
        Month = System.Convert.ToString(((System.Web.UI.WebControls.Label)(this.grdTemp.Rows[e.RowIndex].FindControl("lblMonth"))).
                    Text);
        Month = this.EnglishMonthName(Month);

        string empid;
        empid = System.Convert.ToString(((System.Web.UI.WebControls.Label)(this.grdTemp.Rows[e.RowIndex].FindControl("lbl_EmpId"))).
                    Text);
        System.Data.DataSet dsEmp;
        dsEmp = this.objShiftAllocation.EmployeeInformation(empid);

        string EmployeeId;
        EmployeeId = dsEmp.Tables[0].Rows[0]["Employee_Id"].ToString();
        int days;
        days = this.CheckDays(Year, Month);
        int month;
        month = this.CheckMnoth(Month);

        string[] chr;
        chr = new string[31];
        for (int i = 1; (i <= days); i++) {
            System.Web.UI.WebControls.DropDownList ddl = ((System.Web.UI.WebControls.DropDownList)(this.grdTemp.Rows[e.RowIndex].FindControl(("ddlDay" + (i + "Shift")))));
            int a;
            a = (i - 1);
            if ((ddl != null)) {
                if ((((System.Web.UI.WebControls.Label)(this.grdTemp.Rows[e.RowIndex].FindControl(("lblDay" 
                                + (i + "Shift"))))).Text != string.Empty)) {
                    chr[a] = ddl.SelectedValue;
                }
                else {
                    chr[a] = "";
                }
            }
        }

        string frmdate;
        frmdate = "";
        string todate;
        todate = "";

        // For February 2023 this gives "01 -Feb-2023" and "28-Feb-2023", so reprocessing below
        // spans 31 Jan to 1 Mar 2023.
        frmdate = (("01 -" 
                    + (Month.Substring(0, 3) + ("-" + (Year + "")))));
        todate = ((days + "-" 
                    + (Month.Substring(0, 3) + ("-" + (Year + "")))));
        this.gstrDateFormat = System.Convert.ToString(this.Session["MDateFormat"]);
        frmdate = this.objCommon.DateConvertion(this.gstrDateFormat, System.DateTime.Parse(frmdate).ToString(this.gstrDateFormat, System.Globalization.CultureInfo.InvariantCulture).
                ToString());
        todate = this.objCommon.DateConvertion(this.gstrDateFormat, System.DateTime.Parse(todate).ToString(this.gstrDateFormat, System.Globalization.CultureInfo.InvariantCulture).
                ToString());
        System.DateTime Doff;
        Doff = System.DateTime.Parse(frmdate);
        System.DateTime Doff2;
        Doff2 = System.DateTime.Parse(todate);
        Doff = Doff.AddDays(-1);
        Doff2 = Doff2.AddDays(1);
        System.Data.DataSet dsOverlap;
        dsOverlap = new System.Data.DataSet();
        string strChiftIds;
        strChiftIds = "";
        bool blnOverlap = false;
        // Same day walk as the permanent update: checked pairs, unchecked days before a blank or
        // at the end, and the leading-comma repair afterward.
        for (int i = 0; (i < days); i++) {
            if (((i + 1) 
                        < days)) {
                if (((chr[i] != string.Empty) 
                            && (chr[(i + 1)] != string.Empty))) {
                    dsOverlap = this.objShiftPatternOverLap.CheckShiftOverLapping(System.Convert.ToInt32(chr
                                [i]), System.Convert.ToInt32(chr[(i + 1)]));
                    if (((dsOverlap != null) 
                                && ((dsOverlap.Tables.Count > 0) 
                                && (dsOverlap.Tables[0].Rows.Count > 0)))) {
                        int value;
                        value = System.Convert.ToInt32(dsOverlap.Tables[0].Rows[0]["ShiftOverLapping"]);
                        if ((value > 0)) {
                            blnOverlap = true;
                            System.Web.UI.WebControls.DropDownList dynddl2;
                            dynddl2 = ((System.Web.UI.WebControls.DropDownList)(this.grdTemp.Rows[e.RowIndex].FindControl(("ddlDay" 
                                                + ((i + 1) + "Shift")))));
                            System.Web.UI.WebControls.DropDownList dynddl;
                            dynddl = ((System.Web.UI.WebControls.DropDownList)(this.grdTemp.Rows[e.RowIndex].FindControl(("ddlDay" 
                                                + ((i + 2) + "Shift")))));

                            if (((dynddl2 != null) 
                                        && (dynddl != null))) {
                                string s1;
                                s1 = chr[i].ToString();
                                string s2;
                                s2 = chr[(i + 1)].ToString();
                                dynddl2.Items.FindByValue(s1).Attributes.Add("style", "background-color:Red");
                                dynddl.Items.FindByValue(s2).Attributes.Add("style", "background-color:Red");
                            }
                        }
                        else {
                            if ((strChiftIds == string.Empty)) {
                                strChiftIds = (("UPDATE TA_Tbl_TemporaryShiftAllocation SET Day" 
                                            + ((i + 1) + ("Shift = " + System.Convert.ToInt32(chr[i])))));
                            }
                            else {
                                strChiftIds = (strChiftIds 
                                            + (",Day" 
                                            + ((i + 1) + ("Shift = " + System.Convert.ToInt32(chr[i])))));
                            }
                        }
                    }
                }
                else {
                    if ((chr[i] != string.Empty)) {
                        strChiftIds = (strChiftIds 
                                    + (",Day" 
                                    + ((i + 1) + ("Shift = " + System.Convert.ToInt32(chr[i])))));
                    }
                }
            }
            else {
                if ((((i + 1) == days) 
                            && (chr[i] != string.Empty))) {
                    strChiftIds = (strChiftIds 
                                + (",Day" 
                                + ((i + 1) + ("Shift = " + System.Convert.ToInt32(chr[i])))));
                }
            }
        }

        if (strChiftIds.StartsWith(",")) {
            strChiftIds = ("UPDATE TA_Tbl_TemporaryShiftAllocation SET " + strChiftIds.Substring(1));
        }

        if ((strChiftIds != string.Empty)) {
            strChiftIds = (strChiftIds 
                        + (" WHERE EmployeeId  = (\'" 
                        + (EmployeeId.Replace("\'", "\'\'") + ("\') AND Year = " 
                        + (Year + (" AND Month = " 
                        + (month + "")))))));
        }

        // Runs whether or not an overlap was found; blnOverlap only decides whether the row leaves
        // edit mode.
        this.objShiftAllocation.UpdateShiftAllocation(strChiftIds);
        this.objShiftAllocation.ReprocessEmployeeData(Doff, Doff2, empid);

        if (blnOverlap) {
            return;
        }

        this.grdTemp.EditIndex = -1;
        this.grdTemp.DataSource = this.TempShift();
        this.grdTemp.DataBind();
    }

    /// <summary>
    /// Returns the number of days of an English month name in a given year, or 0 for a null or
    /// unknown name; year 0 is treated as not leap. Example: (2024, "February") gives 29, (2023,
    /// "February") gives 28, and a translated name that EnglishMonthName could not map gives 0.
    /// </summary>
    public int CheckDays(int Year, string Month) {
        int days;
        days = 0;
        if (((Year != 0) 
                    && System.DateTime.IsLeapYear(Year))) {
            if ((Month != null)) {
                string strMonthValue = Month;
                switch (strMonthValue) {
                    case "January":
                        days = 31;
                        break;
                    case "February":
                        days = 29;
                        break;
                    case "March":
                        days = 31;
                        break;
                    case "April":
                        days = 30;
                        break;
                    case "May":
                        days = 31;
                        break;
                    case "June":
                        days = 30;
                        break;
                    case "July":
                        days = 31;
                        break;
                    case "August":
                        days = 31;
                        break;
                    case "September":
                        days = 30;
                        break;
                    case "October":
                        days = 31;
                        break;
                    case "November":
                        days = 30;
                        break;
                    case "December":
                        days = 31;
                        break;
                }
            }
        }
        else {
            if ((Month != null)) {
                string strMonthValue = Month;
                switch (strMonthValue) {
                    case "January":
                        days = 31;
                        break;
                    case "February":
                        days = 28;
                        break;
                    case "March":
                        days = 31;
                        break;
                    case "April":
                        days = 30;
                        break;
                    case "May":
                        days = 31;
                        break;
                    case "June":
                        days = 30;
                        break;
                    case "July":
                        days = 31;
                        break;
                    case "August":
                        days = 31;
                        break;
                    case "September":
                        days = 30;
                        break;
                    case "October":
                        days = 31;
                        break;
                    case "November":
                        days = 30;
                        break;
                    case "December":
                        days = 31;
                        break;
                }
            }
        }

        return days;
    }

    /// <summary>
    /// Turns an English month name into 1 to 12; null or any other text gives 0, which would then
    /// appear as Month = 0 in the update's WHERE clause.
    /// </summary>
    public int CheckMnoth(string Month) {
        int month;
        month = 0;
        if ((Month != null)) {
            string month2 = Month;
            switch (month2) {
                case "January":
                    month = 1;
                    break;
                case "February":
                    month = 2;
                    break;
                case "March":
                    month = 3;
                    break;
                case "April":
                    month = 4;
                    break;
                case "May":
                    month = 5;
                    break;
                case "June":
                    month = 6;
                    break;
                case "July":
                    month = 7;
                    break;
                case "August":
                    month = 8;
                    break;
                case "September":
                    month = 9;
                    break;
                case "October":
                    month = 10;
                    break;
                case "November":
                    month = 11;
                    break;
                case "December":
                    month = 12;
                    break;
            }
        }
        return month;
    }

    /// <summary>
    /// Replays the last search from the Session values the fill methods stored, reading only
    /// ddlReligion from the form, and pivots the result as fillShiftAllocationDetails does. Unlike
    /// that method it queries whatever Shift is, does no validity check and catches nothing, so a
    /// parse failure propagates to the caller. Session dtFrom and dtTo must hold dates
    /// DateTime.Parse accepts in the current culture.
    /// </summary>
    public System.Data.DataSet ParmanentShift() {
        System.Data.DataSet dsPShift;
        dsPShift = new System.Data.DataSet();

        long EmpAutoId;
        EmpAutoId = 0;
        if ((this.Session["ReportsBasedOn"] != null)) {
            if ((this.Session["ReportsBasedOn"].ToString() == "False")) {
                EmpAutoId = 0;
            }
            else {
                EmpAutoId = System.Convert.ToInt32(this.Session["EmpAutoID"]);
            }
        }

        // EmpParent, not the current parentLevelId, is the level argument, so the replay matches
        // the search as it was stored.
        dsPShift = this.rptEmp.SelectShiftAllocationReport(System.Convert.ToString(this.Session["dtFrom"]), System.Convert.ToString(this.Session["dtTo"]), System.Convert.ToString(this.Session["employeeName"]), System.Convert.ToString(this.Session["Level"]), System.Convert.ToString(this.Session["EmpId"]), System.Convert.ToInt32(this.Session["employeeCategory"]), System.Convert.ToInt32(this.Session["employeeType"]), System.Convert.ToString(this.Session["UserGroupName"]), System.Convert.ToString(this.Session["GradeLevel"]), System.Convert.ToString(this.Session["strSwipeCard"]), ((int)(System.Convert.ToInt16(this.Session["EmpParent"]))), 0, "Both", System.Convert.ToInt32(this.ddlReligion.SelectedValue), EmpAutoId);
        System.Data.DataTable dtPermanentShift;
        dtPermanentShift = new System.Data.DataTable();

        // select the record with the chosen parameters
        if (((dsPShift.Tables["Table"] == null) 
                    || (dsPShift.Tables["Table"].Rows.Count == 0))) {
            // A missing or empty table clears checkRowsExist and returns the raw result, which
            // still binds as an empty grid.
            this.checkRowsExist = false;
            return dsPShift;
        }

        // The Session dates were stored after DateConvertion, so they are parsed directly without
        // converting again.
        this.strFromdate = System.Convert.ToString(this.Session["dtFrom"]);
        int FDay;
        FDay = System.DateTime.Parse(this.strFromdate).Day;
        int FMonth;
        FMonth = System.DateTime.Parse(this.strFromdate).Month;
        int FYear;
        FYear = System.DateTime.Parse(this.strFromdate).Year;
        this.strTodate = System.Convert.ToString(this.Session["dtTo"]);
        int Tmonth;
        Tmonth = System.DateTime.Parse(this.strTodate).Month;
        int TDay;
        TDay = System.DateTime.Parse(this.strTodate).Day;
        int TYear;
        TYear = System.DateTime.Parse(this.strTodate).Year;
        int srno;
        srno = 0;
        this.dtShiftShortName = this.rptEmp.GetShiftShortName();
        for (int colcount = 0; (colcount <= (dsPShift.Tables[0].Columns.Count - 4)); colcount++) {
            if ((colcount == 0)) {
                dtPermanentShift.Columns.Add("Employee_FirstName");
                continue;
            }
            if ((colcount == 1)) {
                dtPermanentShift.Columns.Add("Employee_Id");
                continue;
            }
            if ((colcount == 2)) {
                dtPermanentShift.Columns.Add("Year");
                continue;
            }
            if ((colcount == 3)) {
                dtPermanentShift.Columns.Add("Month");
                continue;
            }

            dtPermanentShift.Columns.Add(("Day" + (colcount - 3) + "Shift".ToString()));
        }

        foreach (System.Data.DataRow dr in dsPShift.Tables[0].Rows) {
            srno++;
            dtPermanentShift.Rows.Add();
            // Same trimming as the fill: the from-date month starts at Day(FDay)Shift and the
            // to-date month stops after Day(TDay)Shift.
            for (int col = 0; (col <= (dsPShift.Tables[0].Columns.Count - 4)); col++) {
                if (((col == 4) 
                            && ((System.Convert.ToInt32(dr["Month"]) == FMonth) 
                            && (System.Convert.ToInt32(dr["Year"]) == FYear)))) {
                    col = FDay + 3;
                }

                if ((col > 3)) {
                    foreach (System.Data.DataRow drrow in this.dtShiftShortName.Rows) {
                        if ((dr[col].ToString() == drrow["Shift_Id"].ToString())) {
                            dtPermanentShift.Rows[(srno - 1)][col] = drrow["Shift_ShortName"];
                            continue;
                        }

                        if ((dr[col].ToString() == "-1")) {
                            dtPermanentShift.Rows[(srno - 1)][col] = "Off";
                            continue;
                        }
                    }
                }
                else {
                    if ((col == 3)) {
                        System.Globalization.DateTimeFormatInfo mfi = new System.Globalization.CultureInfo("en-US").DateTimeFormat;
                        string strMonthName;
                        strMonthName = mfi.GetMonthName(System.Convert.ToInt32(dr[col].ToString()));
                        dtPermanentShift.Rows[(srno - 1)][col] = strMonthName;
                    }
                    else {
                        dtPermanentShift.Rows[(srno - 1)][col] = dr[col];
                    }
                }

                if ((((TDay + 3) == col) 
                            && ((System.Convert.ToInt32(dr["Month"]) == Tmonth) 
                            && (System.Convert.ToInt32(dr["Year"]) == TYear)))) {
                    col = dsPShift.Tables[0].Columns.Count;
                }
            }
        }

        // The pivoted table replaces "Table" and becomes Tables[0] for the edit and cancel binds.
        dsPShift.Tables.Remove("Table");
        dsPShift.Tables.Add(dtPermanentShift);
        return dsPShift;
    }

    /// <summary>
    /// Temporary counterpart of ParmanentShift: replays the stored search through
    /// SelectTempShiftAllocationReport, clears checkRowsExistInTemp on an empty result, and pivots
    /// with a local short-name table.
    /// </summary>
    public System.Data.DataSet TempShift() {
        System.Data.DataSet dsOffReason;
        dsOffReason = new System.Data.DataSet();

        long EmpAutoId;
        EmpAutoId = 0;
        if ((this.Session["ReportsBasedOn"] != null)) {
            if ((this.Session["ReportsBasedOn"].ToString() == "False")) {
                EmpAutoId = 0;
            }
            else {
                EmpAutoId = System.Convert.ToInt32(this.Session["EmpAutoID"]);
            }
        }

        dsOffReason = this.rptEmp.SelectTempShiftAllocationReport(System.Convert.ToString(this.Session["dtFrom"]), System.Convert.ToString(this.Session["dtTo"]), System.Convert.ToString(this.Session["employeeName"]), System.Convert.ToString(this.Session["Level"]), System.Convert.ToString(this.Session["EmpId"]), System.Convert.ToInt32(this.Session["employeeCategory"]), System.Convert.ToInt32(this.Session["employeeType"]), System.Convert.ToString(this.Session["UserGroupName"]), System.Convert.ToString(this.Session["GradeLevel"]), System.Convert.ToString(this.Session["strSwipeCard"]), ((int)(System.Convert.ToInt16(this.Session["EmpParent"]))), 0, "Both", System.Convert.ToInt32(this.ddlReligion.SelectedValue), EmpAutoId);
        System.Data.DataTable dtoffreason;
        dtoffreason = new System.Data.DataTable();

        // select the record with the chosen parameters
        if (((dsOffReason.Tables["Table"] == null) 
                    || (dsOffReason.Tables["Table"].Rows.Count == 0))) {
            this.checkRowsExistInTemp = false;
            return dsOffReason;
        }

        // Read from Session already converted, as in ParmanentShift.
        this.strFromdate = System.Convert.ToString(this.Session["dtFrom"]);
        int FDay;
        FDay = System.DateTime.Parse(this.strFromdate).Day;
        int FMonth;
        FMonth = System.DateTime.Parse(this.strFromdate).Month;
        int FYear;
        FYear = System.DateTime.Parse(this.strFromdate).Year;
        this.strTodate = System.Convert.ToString(this.Session["dtTo"]);
        int Tmonth;
        Tmonth = System.DateTime.Parse(this.strTodate).Month;
        int TDay;
        TDay = System.DateTime.Parse(this.strTodate).Day;
        int TYear;
        TYear = System.DateTime.Parse(this.strTodate).Year;
        int srno;
        srno = 0;
        System.Data.DataTable dtShiftShortName;
        dtShiftShortName = new System.Data.DataTable();
        dtShiftShortName = this.rptEmp.GetShiftShortName();
        for (int colcount = 0; (colcount <= (dsOffReason.Tables[0].Columns.Count - 4)); colcount++) {
            if ((colcount == 0)) {
                dtoffreason.Columns.Add("Employee_FirstName");
                continue;
            }
            if ((colcount == 1)) {
                dtoffreason.Columns.Add("Employee_Id");
                continue;
            }
            if ((colcount == 2)) {
                dtoffreason.Columns.Add("Year");
                continue;
            }
            if ((colcount == 3)) {
                dtoffreason.Columns.Add("Month");
                continue;
            }

            dtoffreason.Columns.Add(("Day" + (colcount - 3) + "Shift".ToString()));
        }

        foreach (System.Data.DataRow dr in dsOffReason.Tables[0].Rows) {
            srno++;
            dtoffreason.Rows.Add();
            for (int col = 0; (col <= (dsOffReason.Tables[0].Columns.Count - 4)); col++) {
                if (((col == 4) 
                            && ((System.Convert.ToInt32(dr["Month"]) == FMonth) 
                            && (System.Convert.ToInt32(dr["Year"]) == FYear)))) {
                    col = FDay + 3;
                }

                if ((col > 3)) {
                    foreach (System.Data.DataRow drrow in dtShiftShortName.Rows) {
                        if ((dr[col].ToString() == drrow["Shift_Id"].ToString())) {
                            dtoffreason.Rows[(srno - 1)][col] = drrow["Shift_ShortName"];
                            continue;
                        }

                        if ((dr[col].ToString() == "-1")) {
                            dtoffreason.Rows[(srno - 1)][col] = "Off";
                            continue;
                        }
                    }
                }
                else {
                    if ((col == 3)) {
                        System.Globalization.DateTimeFormatInfo mfi = new System.Globalization.CultureInfo("en-US").DateTimeFormat;
                        string strMonthName;
                        strMonthName = mfi.GetMonthName(System.Convert.ToInt32(dr[col].ToString()));
                        dtoffreason.Rows[(srno - 1)][col] = strMonthName;
                    }
                    else {
                        dtoffreason.Rows[(srno - 1)][col] = dr[col];
                    }
                }

                if ((((TDay + 3) == col) 
                            && ((System.Convert.ToInt32(dr["Month"]) == Tmonth) 
                            && (System.Convert.ToInt32(dr["Year"]) == TYear)))) {
                    col = dsOffReason.Tables[0].Columns.Count;
                }
            }
        }

        dsOffReason.Tables.Remove("Table");
        dsOffReason.Tables.Add(dtoffreason);
        return dsOffReason;
    }

    /// <summary>
    /// Binds ddlReligion with Name as text and Id as value. The tooltip loop runs even when the
    /// DataSet is null, so markup items still get titles. Every query method reads SelectedValue as
    /// an integer, so all items need numeric values.
    /// </summary>
    private void BindingReligion() {
        System.Data.DataSet dsReligion = new System.Data.DataSet();

        dsReligion = this.objEmployee.SelectReligion();
        if ((dsReligion != null)) {
            if ((dsReligion.Tables[0].Rows.Count > 0)) {
                this.ddlReligion.DataSource = dsReligion;
                this.ddlReligion.DataTextField = "Name";
                this.ddlReligion.DataValueField = "Id";
                this.ddlReligion.DataBind();
            }

            dsReligion.Dispose();
        }

        foreach (System.Web.UI.WebControls.ListItem item in this.ddlReligion.Items) {
            item.Attributes.Add("title", item.Text);
        }
    }

    /// <summary>
    /// Chooses the stylesheet set for the session language: "Resources.Resource_AR" selects the
    /// rtl-suffixed files, any other value the default ones, and fonts.css is shared by both. It
    /// also rebuilds rm from the same session value and sets the container's dir attribute from the
    /// Direction resource.
    /// </summary>
    private void loadcss() {
        string lang = System.Convert.ToString(this.Session["Session_ActiveLanguage"]);
        this.rm = new System.Resources.ResourceManager(lang, System.Reflection.Assembly.Load("App_GlobalResources"));

        System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        this.htmlShiftViewPop.Attributes.Add("dir", this.rm.GetString("Direction", ci));
        if ((lang == "Resources.Resource_AR")) {
            this.stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            this.stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            this.styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            this.stylecustom.Href = "../dist/css/custom-rtl.css";
            this.stylefonts.Href = "../dist/css/fonts.css";
            this.styledatepicker3.Href = "../plugins/datepicker/datepicker3-rtl.css";
            this.styledaterangepicker.Href = "../plugins/daterangepicker/daterangepicker-bs3-rtl.css";
            this.styleProgressBar.Href = "../css/ProgressBar-rtl.css";
            this.styleselect2.Href = "../plugins/select2/select2.min-rtl.css";
            this.styleAutocomp.Href = "../bootstrap/css/autoCompleteNew-rtl.css";
        }
        else {
            this.stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            this.stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            this.styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            this.stylecustom.Href = "../dist/css/custom.css";
            this.stylefonts.Href = "../dist/css/fonts.css";
            this.styledatepicker3.Href = "../plugins/datepicker/datepicker3.css";
            this.styledaterangepicker.Href = "../plugins/daterangepicker/daterangepicker-bs3.css";
            this.styleProgressBar.Href = "../css/ProgressBar.css";
            this.styleselect2.Href = "../plugins/select2/select2.min.css";
            this.styleAutocomp.Href = "../bootstrap/css/autoCompleteNew.css";
        }
    }
}
