/*
 * Removes shift allocations for a staged list of employees across a date range. Page_Load
 * localizes the controls and restores the single or multiple selection mode from session. On a
 * fresh request it clears the user's staged employee list unless a popup flag is present, then
 * binds the grid through fillEmployee. btn_Delete_Click checks the two dates and asks the data
 * layer whether leave or permission entries block the range. It then calls Update_ShiftAllocation
 * once per month of the range, passing a "DayNShift=0" assignment list built by ToGetColumnNames.
 * On success it saves the selection mode in session and reloads the page, so the next Page_Load
 * puts that mode back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Reflection;
using TA_ESS;
using Advantage;

public class Transactions_TA_UI_Transaction_ShiftAllocationDelete : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    #region Control Declaration

    protected Label lbl_Header;
    protected SiteMapPath site;
    protected Label lblLoading;
    protected Panel pnlLoading;
    protected Panel pnlProgress;
    protected HiddenField hdnProgress;
    protected AjaxControlToolkit.ModalPopupExtender popupProgress;
    protected UpdatePanel upLeave;
    protected Label lblSelectEmployee;
    // Mono's System.Web has no HtmlIframe; its parser makes an HtmlGenericControl of the tag.
    protected HtmlGenericControl iframePopup;
    protected Label lblDataView;
    // Mono's System.Web has no HtmlIframe; its parser makes an HtmlGenericControl of the tag.
    protected HtmlGenericControl iframePopup2;
    protected Label lblError;
    protected HiddenField Hidden1;
    protected Label lbl_IndicatesMandatoryFields;
    protected Label lblAllocationType;
    protected RadioButton rbtnSingle;
    protected RadioButton rbtnMultiple;
    protected Label lbl_SelectedEmployees;
    protected LinkButton btn_Add;
    protected LinkButton btn_ShiftAllocationView;
    protected HtmlGenericControl divMultiple;
    protected Label lblEmployeeCode;
    protected TextBox txt_EmployeeId;
    protected LinkButton btn_Search;
    protected HtmlGenericControl divSingle;
    protected Label lblNotAllocatedTitle;
    protected HtmlGenericControl divShiftNotAllocated;
    protected Label lbl_ScheduleFrom;
    protected TextBox txt_StartDate;
    protected CustomValidator CustomValidator1;
    protected Label lbl_ScheduleTo;
    protected TextBox txt_ToDate;
    protected CustomValidator CustomValidator3;
    protected LinkButton btn_Delete;
    protected LinkButton btn_Cancel;
    protected ValidationSummary ValidationSummary1;
    protected GridView grv_Employees;
    #endregion

    #region Object Declaration

    /// <summary>
    /// Data-layer objects shared by every handler; objShiftAllocation owns the staged employee
    /// list, which is keyed by the logged-in user's id.
    /// </summary>
    ShiftAllocationEvendata objShiftAllocation = new ShiftAllocationEvendata();
    cls_Common objcls_Common = new cls_Common();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    /// <summary>
    /// Holds the last result of fillEmployee; it is replaced on each grid rebind.
    /// </summary>
    DataSet ds = new DataSet();
    #endregion

    #region Variable Declaration

    #region ResourceManager rm
    /// <summary>
    /// Create instance for the Resource manager and CultureInfo used for setting the culture based on the language selected
    /// </summary>
    private ResourceManager rm;
    #endregion

    #region CultureInfo ci
    /// <summary>
    /// Set in every Page_Load from the request thread's culture and passed to each resource lookup.
    /// </summary>
    private CultureInfo ci;
    #endregion

    #region String StrAlert
    /// <summary>
    /// Reused buffer for the JavaScript alert text registered as a startup script.
    /// </summary>
    private string strAlert = String.Empty;
    #endregion

    #region dtFromdate
    /// <summary>
    /// Filled only in btn_Delete_Click, from the Schedule From text after format conversion.
    /// </summary>
    private DateTime dtFromdate;
    #endregion

    #region dtTodate
    private DateTime dtTodate;
    #endregion

    #region UserId
    /// <summary>
    /// Logged-in employee's id, parsed from session on every Page_Load before any handler uses it.
    /// </summary>
    int gintUserId;
    #endregion
    #region gstrDateFormat
    /// <summary>
    /// Date format read from Session["MDateFormat"] just before each DateConvertion call.
    /// </summary>
    string gstrDateFormat;
    #endregion
    #endregion

    #region Protected Events
    /// <summary>
    /// Typed view of the request's profile object.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }

    /// <summary>
    /// Typed view of the request's application instance.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    #region Page_Load
     protected override void Page_Load(object sender, EventArgs e) 
    {
         // The base page's load runs first, before the session values below are read.
         base.Page_Load(sender, e);
         String strTemp = Convert.ToString(Session["Session_ActiveLanguage"]);
         // The resource base name comes from the active language in session, so labels and alerts
         // follow the user's language choice.
         rm = new ResourceManager(strTemp, Assembly.Load("App_GlobalResources"));
         ci = Thread.CurrentThread.CurrentCulture;
         site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
         LoadStrings(ci);

         string strScript = "";
         strScript += "<script language='javascript'>";
         // Pushes five localized alert texts to the client-side SetAlertMessages function, each
         // wrapped in single quotes inside the generated script.
         strScript += "SetAlertMessages('" + rm.GetString("Alert_SelectSheduleFrom", ci) + "','" + rm.GetString("Alert_SelectSheduleTo", ci) + "','" + rm.GetString("Alert_Are_you_sure_to_Save", ci) + "','" + rm.GetString("Alert_ClickAddButton", ci) + "','" + rm.GetString("Alert_EntertheEmployeeID", ci) + "');";
         strScript += "</script>";
         Page.RegisterStartupScript("SetAlertMessages", strScript);

         // Gives client script the input date format, which is separate from the MDateFormat used
         // on the server.
         Hidden1.Value = Convert.ToString(Session["IDateFormat"]);

         lblError.Text = "";

         // int.Parse throws if Session["EmpAutoID"] is missing, so every handler depends on a
         // logged-in session.
         gintUserId = int.Parse(Session["EmpAutoID"].ToString());

         // A mode stored by btn_Delete_Click before the reload is applied to the radio buttons
         // once, then cleared so later postbacks keep the user's own choice.
         if (Convert.ToString(Session["ISSingleorMultiple"]) == "IsMultiple")
         {
             rbtnMultiple.Checked = true;
             rbtnSingle.Checked = false;
             Session["ISSingleorMultiple"] = "";
         }
         else if (Convert.ToString(Session["ISSingleorMultiple"]) == "IsSingle")
         {
             rbtnSingle.Checked = true;
             rbtnMultiple.Checked = false;
             Session["ISSingleorMultiple"] = "";
         }

         // Runs on every request so the visible panel always matches the checked radio button,
         // including after postbacks.
         if (rbtnMultiple.Checked)
         {
             divMultiple.Style.Add("display", "block");
             divSingle.Style.Add("display", "none");
         }
         else
         {
             divMultiple.Style.Add("display", "none");
             divSingle.Style.Add("display", "block");
         }

         if (!Page.IsPostBack)
         {
             // Runs only on the first load of the page.
             objcls_Common.menu("ShiftTransaction", "28");

             // When this flag is set, the staged list is kept and the flag is consumed. Otherwise
             // the user's staged employees and the session copy are discarded, so each fresh visit
             // starts empty.
             if (Session["CheckRecordsAddInPopUP"] != null)                 
             {
                 Session["CheckRecordsAddInPopUP"] = null;
             }
             else
             {
                 objShiftAllocation.DeleteEmpShiftDetails(gintUserId);
                 Session["EmpDetails"] = null;
             }
             Session["previousCompanyId"] = Session["currentSession"];
             fillEmployee();
         }
     }
    #endregion

    #region Button Events

    #region btn_Delete_Click
    /// <summary>
    /// Deletes the allocation for the staged employees between the two dates. It checks in this
    /// order: a staged employee exists, both dates are present and at least ten characters long,
    /// and the end is not before the start. It then checks for leave or permission conflicts, and
    /// only then updates the monthly rows.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {

        if (Page.IsValid)
        {
            // An empty grid means no staged employees, so the user is pointed to the Add button
            // instead.
            if (grv_Employees.Rows.Count == 0)
            {
                strAlert = String.Empty;
                strAlert = "alert('" + rm.GetString("Msg_ClickAddButtontoselectEmployeestoDeleteAllocatedShift",ci) + "')";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, true);
                btn_Add.Focus();
                return;
            }

            if (txt_StartDate.Text == "")
            {
                lblError.Text = rm.GetString("Alert_ScheduleFromcannotbeEmpty", ci);
                txt_StartDate.Focus();
                return;
            }
            else if (txt_ToDate.Text == "")
            {
                lblError.Text = rm.GetString("Msg_ScheduleTocannotbeEmpty", ci);
                txt_ToDate.Focus();
                return;
            }

            else if (txt_StartDate.Text.Length < 10)
            {
                lblError.Text = rm.GetString("Alert_InvalidScheduleFromDate", ci);
                txt_StartDate.Focus();
                return;
            }
            else if (txt_ToDate.Text.Length < 10)
            {
                lblError.Text = rm.GetString("Alert_InvalidScheduleToDate", ci);
                txt_ToDate.Focus();
                return;
            }
            string strspdtFormat = "";
            string strspdttoDate = "";
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            // Both dates are rewritten from the session format into a string that
            // Convert.ToDateTime parses; the same strings are later passed to the conflict check
            // and the flag update.
            strspdtFormat = objcls_Common.DateConvertion(gstrDateFormat, txt_StartDate.Text);
            strspdttoDate = objcls_Common.DateConvertion(gstrDateFormat, txt_ToDate.Text);
            dtFromdate = Convert.ToDateTime(strspdtFormat);                        
            
            dtTodate = Convert.ToDateTime(strspdttoDate);
            
            
            int intResult = new int();
            // CompareTo is negative only when To is earlier than From, so a single-day range with
            // equal dates is allowed.
            intResult = dtTodate.CompareTo(dtFromdate);

            if (intResult < 0)
            {
                strAlert = String.Empty;
                strAlert = "alert('" + rm.GetString("Msg_ScheduleFromDateshouldbelesserthantheScheduleToDate", ci) + "')";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, true);
                txt_ToDate.Focus();
                return;
            }

            // The first cell of the first returned table is used as a resource key; any non-empty
            // key means a conflict, and its localized message is shown while nothing is changed.
            DataSet dscheckleavePermission = objShiftAllocation.CheckLeaveAndPermissionWhileDeleteEmpShift(Convert.ToString(gintUserId), strspdtFormat, strspdttoDate, "SD");

            if (dscheckleavePermission.Tables.Count > 0 && dscheckleavePermission.Tables[0].Rows.Count > 0)
            {
                string strCheckLeave = Convert.ToString(dscheckleavePermission.Tables[0].Rows[0][0]);

                if (strCheckLeave != String.Empty)
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString(strCheckLeave, ci) + "')", true);
                    txt_ToDate.Focus();
                    return;
                }

            }


            // Allocations are stored as one row per year and month with Day1Shift to Day31Shift
            // columns. Each loop pass below clears one month's columns.
            String strColumnNames = string.Empty;

            // Same year: with From at day 25 of month 1 and To at day 5 of month 3, month 1 clears
            // Day25 to Day31, month 2 clears Day1 to Day31, and month 3 clears Day1 to Day5.
            if (dtFromdate.Year == dtTodate.Year)
            {
                int intFYear = dtFromdate.Month;
                int intTYear = dtTodate.Month;

                for (int i = intFYear; i <= intTYear; i++)
                {

                    // From and To in the same month: one pass clearing only From.Day through
                    // To.Day.
                    if (intFYear == intTYear)
                    {
                        strColumnNames = string.Empty;
                        strColumnNames = ToGetColumnNames(dtFromdate.Day, dtTodate.Day);

                    }
                    else if (i == intFYear)
                    {
                        strColumnNames = string.Empty;
                        // Each month after the first and before the last is cleared through Day31
                        // whatever its real length.
                        strColumnNames = ToGetColumnNames(dtFromdate.Day, 31);
                    }
                    else if (i == intTYear)
                    {
                        strColumnNames = string.Empty;
                        strColumnNames = ToGetColumnNames(1, dtTodate.Day);
                    }
                    else
                    {
                        strColumnNames = string.Empty;
                        strColumnNames = ToGetColumnNames(1, 31);
                    }
                    // Inside this branch dtTodate.Year equals dtFromdate.Year. The id passed is
                    // the logged-in user's, not a staged employee's.
                    objShiftAllocation.Update_ShiftAllocation(strColumnNames
                                             , dtTodate.Year, i
                                             , Session["EmpAutoID"].ToString());
                }
            }
            else
            {
                // Years differ: the first year runs from the From month to month 12, the last year
                // from month 1 to the To month, and any year in between covers all twelve months.
                int intFYear = dtFromdate.Year;
                int intTYear = dtTodate.Year;

                for (int j = intFYear; j <= intTYear; j++)
                {
                    if (j == intFYear)
                    {
                        // For the first year, the From month starts at From.Day and later months
                        // start at Day1.
                        for (int i = dtFromdate.Month; i <= 12; i++)
                        {
                            if (i == dtFromdate.Month)
                            {
                                strColumnNames = string.Empty;
                                strColumnNames = ToGetColumnNames(dtFromdate.Day, 31);
                            }
                            else
                            {
                                strColumnNames = string.Empty;
                                strColumnNames = ToGetColumnNames(1, 31);
                            }
                            objShiftAllocation.Update_ShiftAllocation(strColumnNames
                                                 , j, i
                                                 , Session["EmpAutoID"].ToString());

                        }
                    }
                    else if (j == intTYear)
                    {
                        // For the last year, the To month stops at To.Day and earlier months are
                        // cleared fully.
                        for (int i = 1; i <= dtTodate.Month; i++)
                        {
                            if (i == dtTodate.Month)
                            {
                                strColumnNames = string.Empty;
                                strColumnNames = ToGetColumnNames(1, dtTodate.Day);
                            }
                            else
                            {
                                strColumnNames = string.Empty;
                                strColumnNames = ToGetColumnNames(1, 31);
                            }
                            objShiftAllocation.Update_ShiftAllocation(strColumnNames
                                                 , j, i
                                                 , Session["EmpAutoID"].ToString());
                        }
                    }
                    else
                    {
                        // A whole year between the two ends gets twelve full-month updates.
                        for (int i = 1; i <= 12; i++)
                        {
                            strColumnNames = string.Empty;
                            strColumnNames = ToGetColumnNames(1, 31);

                            objShiftAllocation.Update_ShiftAllocation(strColumnNames
                                                 , j, i
                                                 , Session["EmpAutoID"].ToString());
                        }
                    }
                }
            }

            // Called once after all monthly updates, with the same converted From and To strings
            // that were sent to the conflict check.
            objLeaveApplicationEventData.UpdateProcessedDataFlagWithOutEmployeeID(0, strspdtFormat, strspdttoDate, 0);

            // Stores the current mode so Page_Load restores it after the reload below.
            if (rbtnMultiple.Checked)
            {
                Session["ISSingleorMultiple"] = "IsMultiple";
            }
            else
            {
                Session["ISSingleorMultiple"] = "IsSingle";
            }

            strAlert = String.Empty;
            // location.replace issues a fresh GET. Page_Load then runs as a first load with no
            // popup flag, so the staged list is also cleared.
            strAlert = "alert('" + rm.GetString("Alert_ShiftAllocationhasbeendeletedsuccessfully", ci) + "'); location.replace('TA_UI_Transaction_ShiftAllocationDelete.aspx');";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, true);

            txt_StartDate.Text = String.Empty;
            txt_ToDate.Text = String.Empty;
        }
    }
    #endregion

    #region btn_Cancel_Click
    /// <summary>
    /// Drops the user's staged employees and the session copy before leaving, so the allocation
    /// page does not inherit them.
    /// </summary>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        objShiftAllocation.DeleteEmpShiftDetails(gintUserId);
        Session["EmpDetails"] = null;
        Response.Redirect("TA_UI_Transaction_ShiftAllocation.aspx");
    }
    #endregion    
    #region ToGetColumnNames

    /// <summary>
    /// Builds a comma-separated assignment list for one month. For (3, 5) it returns
    /// "Day3Shift=0,Day4Shift=0,Day5Shift=0". If the start is greater than the end it returns an
    /// empty string.
    /// </summary>
    private String ToGetColumnNames(int StartDateForLoop, int EndDateForLopp)
    {
        int i = 0;
        String sStr1 = string.Empty;
        for (i = StartDateForLoop; i <= EndDateForLopp; i++)
        {
            // The first entry gets no leading comma; every later one is prefixed with one.
            if (sStr1 == string.Empty)
            {
                sStr1 = "Day" + i + "Shift=0";
            }
            else
            {
                sStr1 = sStr1 + ",Day" + i + "Shift=0";
            }
        }
        return sStr1;

    }
    #endregion

    #endregion

    #region CheckStartDate

    /// <summary>
    /// Server-side handler for the Schedule From validator. For text of ten or more characters it
    /// converts the date through the session format, parses it and measures the days from now.
    /// </summary>
    public void CheckStartDate(object s, ServerValidateEventArgs e)
    {
        if (txt_StartDate.Text != "")
        {
            if (txt_StartDate.Text.Length >= 10)
            {
                string strspdtFormat = "";
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                strspdtFormat = objcls_Common.DateConvertion(gstrDateFormat, txt_StartDate.Text);
                DateTime dtCurrentDate = System.DateTime.Now;
                DateTime dtDate = DateTime.Parse(strspdtFormat);

                TimeSpan days = dtCurrentDate.Subtract(dtDate);
                int intDays = days.Days;

                if (intDays <= 0)
                    e.IsValid = true;
                else
                    e.IsValid = true;

            }
            else
                e.IsValid = true;
        }
        else
            e.IsValid = true;
    }
    #endregion

    #region CheckToDate

    /// <summary>
    /// Server-side handler for the Schedule To validator, with the same conversion and day count as
    /// CheckStartDate, applied to the To text.
    /// </summary>
    public void CheckToDate(object s, ServerValidateEventArgs e)
    {
        if (txt_ToDate.Text != "")
        {
            if (txt_ToDate.Text.Length >= 10)
            {
                string strspdtFormat = "";
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);


                strspdtFormat = objcls_Common.DateConvertion(gstrDateFormat, txt_ToDate.Text);
                DateTime dtCurrentDate = System.DateTime.Now;
                DateTime dtDate = DateTime.Parse(strspdtFormat);
                TimeSpan days = dtCurrentDate.Subtract(dtDate);
                int intDays = days.Days;

                if (intDays <= 0)
                    e.IsValid = true;
                else
                    e.IsValid = true;
            }
            else
                e.IsValid = true;
        }

        else
            e.IsValid = true;
    }


    #endregion
    #endregion

    #region LoadStrings
    /// <summary>
    /// Fills every label, button, validator message and grid header from the resource manager for
    /// the given culture. It is called on every request.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("UserGroups_ShiftAllocationDelete", ci);
        lbl_ScheduleFrom.Text = rm.GetString("ShiftAllocation_ScheduleFrom", ci);
        lbl_ScheduleTo.Text = rm.GetString("ShiftAllocation_ScheduleTo", ci);        
        lbl_SelectedEmployees.Text = rm.GetString("ShiftAllocation_SelectedEmployees", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        CustomValidator1.ErrorMessage = rm.GetString("Validator_ShiftAllocation_ScheduleFrom", ci);
        CustomValidator3.ErrorMessage = rm.GetString("Validator_ShiftAllocation_ScheduleTo", ci);
        // Link buttons get two non-breaking spaces ahead of the text.
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lblDataView.Text = rm.GetString("lblDataView", ci);
        btn_ShiftAllocationView.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ShiftAllocationView", ci);
        // Columns 2 and 3 must stay the Employee ID and Name columns in the markup; column 0 holds
        // the per-row delete link.
        grv_Employees.Columns[2].HeaderText = rm.GetString("email_EmployeeId", ci);
        grv_Employees.Columns[3].HeaderText = rm.GetString("email_EmployeeName", ci);
        lblLoading.Text = rm.GetString("ProgressBarText", ci);
        lblSelectEmployee.Text = rm.GetString("Shift_SelectEmployee", ci);
        lblAllocationType.Text = rm.GetString("lbl_EmpSelectMode", ci);
        rbtnSingle.Text = rm.GetString("rbtn_EmployeeMaster_Single", ci);
        rbtnMultiple.Text = rm.GetString("rpt_Multiple", ci);
        lblEmployeeCode.Text = rm.GetString("email_EmployeeId", ci);
    }
    #endregion

    #region Gridview Event

    #region grv_Employees_RowDeleting
    /// <summary>
    /// Reads the hidden ids of the clicked row, removes that employee from the logged-in user's
    /// staged list, and rebinds. Convert.ToInt32 throws if either label is not numeric.
    /// </summary>
    protected void grv_Employees_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // e.RowIndex is relative to the current page, which matches Rows because Rows holds only
        // the displayed page.
        Label lblEmpAutoId = (Label)grv_Employees.Rows[e.RowIndex].FindControl("lbl_EmpAutoId");
        Label lblLoginId = (Label)grv_Employees.Rows[e.RowIndex].FindControl("lbl_LoginEmployeeId");

        objShiftAllocation.DeleteEmpDetails(Convert.ToInt32(lblEmpAutoId.Text),Convert.ToInt32(lblLoginId.Text));
        fillEmployee();

    }
    #endregion

    #region grv_Employees_RowDataBound
    /// <summary>
    /// Whites out the border of the delete column and localizes its link text.
    /// </summary>
    protected void grv_Employees_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            
            LinkButton lnkDelete = new LinkButton();
            // The first control of cell 0 is taken to be the grid's generated delete LinkButton.
            // The cast throws if that column changes type.
            lnkDelete = (LinkButton)e.Row.Cells[0].Controls[0];
            e.Row.Cells[0].BorderColor = System.Drawing.Color.White;
            // Only the built-in "Delete" text is replaced, so a label already set in markup stays
            // unchanged.
            if (lnkDelete.Text == "Delete")
            {
                lnkDelete.Text = rm.GetString("btn_Delete",ci);
            }
        }
        if (e.Row.RowType == DataControlRowType.Header)
        {
            e.Row.Cells[0].BorderColor = System.Drawing.Color.White;

        }
    }
    #endregion

    #region grv_Employees_PageIndexChanging
    /// <summary>
    /// The grid keeps no data source between postbacks, so a page change must re-query and rebind
    /// to show the new page.
    /// </summary>
    protected void grv_Employees_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
            grv_Employees.PageIndex = e.NewPageIndex;
            fillEmployee();
    }
    #endregion

    #endregion

    #region Methods

    #region fillEmployee
    /// <summary>
    /// Binds the logged-in user's staged employees to the grid. An empty result still binds,
    /// leaving an empty grid that btn_Delete_Click treats as no selection.
    /// </summary>
    private void fillEmployee()
    {
        // Mirrors the same session assignment made in Page_Load, so it also applies on postback
        // rebinds.
        Session["previousCompanyId"] = Session["currentSession"];
        ds = objShiftAllocation.SelectEmployeeDetails(gintUserId);
        if (ds != null && ds.Tables[0].Rows.Count > 0)
        {
            grv_Employees.DataSource = ds;
            grv_Employees.DataBind();
        }
        else
        {
            grv_Employees.DataSource = ds;
            grv_Employees.DataBind();
        }
    }
    #endregion 
    #endregion
}
