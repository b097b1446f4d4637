/*
 * Lists shift exchanges for the active financial year and lets the user search by date range,
 * clear the search or go to the add page. Two session DataSets carry the state between requests.
 * "ShiftExchange" holds the full-year list loaded on the first visit. "ShiftExchangeView" holds
 * whatever the grid currently shows: that list or the latest search result. Every postback rebinds
 * the grid from "ShiftExchangeView" in Page_Load, before any click handler runs. Page_Load also
 * localizes labels and column captions and registers a startup script that hands localized date
 * and time alert texts to the client.
 */
using System;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

using DevExpress.Web;

public partial class Transactions_TA_UI_Transaction_ShiftExchangeList : Base.BasePage
{
    /// <summary>
    /// This field is rebuilt on each request from the session language. LoadStrings, the alert
    /// messages and GetEmptyText read it, so they only work after Page_Load has set it.
    /// </summary>
    private ResourceManager rm;
    private ShiftExchangeEventData obj = new ShiftExchangeEventData();
    private cls_Common objClassCommon = new cls_Common();
    System.Globalization.CultureInfo ci = null;

    /// <summary>
    /// Only ShiftExchangeSorting_bind assigns this view, and it is then bound to the grid.
    /// </summary>
    System.Data.DataView dv;

    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);
        this.grvShiftExchange.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);

        // The page check and menu setup run only on the first load. Everything below runs on every
        // request.
        if (!Page.IsPostBack)
        {
            base.CheckPages(0);
            this.objClassCommon.menu("ShiftTransaction", "60");
        }
        // Copies the session IDateFormat into the hidden field on every request so that it is
        // present in the rendered page.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);

        string strLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strLanguage, Assembly.Load("App_GlobalResources"));

        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // This call must follow the assignment of rm and ci, because LoadStrings reads both.
        LoadStrings(ci);
        string strScript = "";
        strScript += "<script language='javascript'>";
        // The sixteen localized texts become the arguments of a single SetAlertCheckDate call. The
        // function reads them by position, so their order matters. Several keys appear twice on
        // purpose, to fill separate positions.
        strScript = strScript +
                    "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" +
                    rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" +
                    rm.GetString("Alert_Invalidyearentry", ci) + "','" +
                    rm.GetString("Alert_Invalidmonthentry", ci) + "','" +
                    rm.GetString("Alert_Invaliddateentry", ci) + "','" +
                    rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci)+ "','" +
                    rm.GetString("Alert_Entertime", ci)+ "','" +
           rm.GetString("Alert_Invalidvalueforhours", ci)+ "','" +
           rm.GetString("Alert_Invalidvalueforminites", ci)+ "','" +
           rm.GetString("Alert_Invalidtimeformat1", ci)+ "','" +
           rm.GetString("Alert_PleaseentervalidDateandTime", ci)+ "','" +
           rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" +
                    rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" +
           rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" +
           rm.GetString("Alert_Invalidvalueforhours", ci) + "','" +
           rm.GetString("Alert_Invalidvalueforminites", ci) +
                    "');";
        strScript = strScript + "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strScript);
        if (!Page.IsPostBack)
        {
            ShiftExchangeEmployeeDetails();
        }
        else
        {
            // Rebinding from the current view on every postback keeps the grid filled with the
            // rows it last showed. Search and Clear then bind again with their own data.
            grvShiftExchange.DataSource = Session["ShiftExchangeView"];
            grvShiftExchange.DataBind();
        }
    }

    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        // The column indexes 0 to 5 must match the grid's column order. Columns 3 and 5 both take
        // the shift-name caption.
        lbl_Header.Text = rm.GetString("UserGroups_ShiftExchange", ci);
        lblTimePeriod.Text = rm.GetString("ShiftExchange_DateRange", ci);
        lblStartDate.Text = rm.GetString("email_FromDate", ci);
        lblEndDate.Text = rm.GetString("email_ToDate", ci);
        grvShiftExchange.Columns[1].Caption = rm.GetString("Reports_Date", ci);
        grvShiftExchange.Columns[2].Caption = rm.GetString("ShiftExchange_Employee1", ci);
        grvShiftExchange.Columns[3].Caption = rm.GetString("ShiftTiming_ShiftName", ci);
        grvShiftExchange.Columns[4].Caption = rm.GetString("ShiftExchange_Employee2", ci);
        grvShiftExchange.Columns[5].Caption = rm.GetString("ShiftTiming_ShiftName", ci);
        grvShiftExchange.Columns[0].Caption = rm.GetString("EntranceMaster_Company", ci);
        btn_Search.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Search", ci);
        btn_Clear.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Clear", ci);
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
    }


    /// <summary>
    /// Uses the first row of the active year settings, taking its FromDate and ToDate as strings,
    /// and queries in mode "A". When no year row exists, nothing is bound and both session keys
    /// keep their previous values. Both session keys are set to the same DataSet object, and the
    /// grid is bound the same way whether or not rows came back.
    /// </summary>
    protected void ShiftExchangeEmployeeDetails()
    {
        DataSet EmployeeLists = new DataSet();
        string strFilter = string.Empty;
        string strSortExpr = string.Empty;
        YearSettingsEventData YearSettings = new YearSettingsEventData();
        DataSet Yeardata = new DataSet();
        string FinYearFromDate = string.Empty;
        string FinYearToDate = string.Empty;
        Yeardata = YearSettings.GetActiveYearSettings();

        if (Yeardata.Tables[0].Rows.Count > 0)
        {
            FinYearFromDate = Yeardata.Tables[0].Rows[0]["FromDate"].ToString();
            FinYearToDate = Yeardata.Tables[0].Rows[0]["ToDate"].ToString();

            // The same session values (employee id, user group name, grade level, level rights,
            // parent level id) are passed as in the search below. Only the mode differs: "A" here
            // and "S" there.
            EmployeeLists = obj.SelectShiftExchangeDetails(Convert.ToInt32(Session["EmpAutoID"]), "A", FinYearFromDate, FinYearToDate, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), Convert.ToString(Session["LevelRights"]), Convert.ToInt32(Session["parentLevelId"]));
            Session["ShiftExchange"] = EmployeeLists;
            Session["ShiftExchangeView"] = EmployeeLists;
            if (EmployeeLists.Tables[0].Rows.Count > 0)
            {
                grvShiftExchange.DataSource = EmployeeLists;
                grvShiftExchange.DataBind();
                return;
            }
            else
            {
                grvShiftExchange.DataSource = EmployeeLists;
                grvShiftExchange.DataBind();
            }
        }
    }
    /// <summary>
    /// Sorts the full-year list from "ShiftExchange", not the current search result. The sort
    /// string is column plus direction: a "sort" of Date and a "sort_direction" of DESC give "Date
    /// DESC". Whenever "sort" is set, "sort_direction" must be set too, or ToString throws.
    /// </summary>
    public void ShiftExchangeSorting_bind()
    {
        DataSet EmployeeLists = new DataSet();
        EmployeeLists = (DataSet)Session["ShiftExchange"];
        if (this.ViewState["sort"] != null)
        {

            dv = new DataView(EmployeeLists.Tables[0]);
            dv.Sort = this.ViewState["sort"].ToString() + " " + this.ViewState["sort_direction"].ToString();
        }

        else
        {
            // With no sort stored, the table's default view is bound with whatever sort or filter
            // it already carries.
            dv = EmployeeLists.Tables[0].DefaultView;

        }
        grvShiftExchange.DataSource = dv;
        grvShiftExchange.DataBind();

    }


    #region "Public Methods"

    #endregion

    #region "Private Methods"

    /// <summary>
    /// Points the view back at the full-year list, so later postbacks rebind it. It also empties
    /// both date boxes and returns the grid to its first page.
    /// </summary>
    private void grid_RestoreDefault()
    {
        DataSet EmployeeLists = new DataSet();
        EmployeeLists = (DataSet)Session["ShiftExchange"];
        Session["ShiftExchangeView"] = EmployeeLists;
        txtStartDate.Text = String.Empty;
        txtEndDate.Text = String.Empty;
        grvShiftExchange.PageIndex = 0;
        grvShiftExchange.DataSource = EmployeeLists;
        grvShiftExchange.DataBind();
    }


    /// <summary>
    /// Validates the date range, then searches. Both boxes are converted with the session
    /// MDateFormat. If both are empty, a message is shown and focus goes to the start box. If only
    /// one is filled, a different message is shown. If both are filled, a to-date earlier than the
    /// from-date is rejected: from the 10th to the 5th of the same month fails, while equal dates
    /// pass. On any error the grid is rebound from the DataSource that Page_Load set, so it keeps
    /// showing its current rows.
    /// </summary>
    private void FillGridSearchDetails() 
    {
        string fromdate = txtStartDate.Text;
        string todate = txtEndDate.Text;

        bool errflag = true;

        string strDateFormat = Convert.ToString(Session["MDateFormat"]);
       
        fromdate = objClassCommon.DateConvertion(strDateFormat, fromdate);
        todate = objClassCommon.DateConvertion(strDateFormat, todate);

        if (fromdate == String.Empty && todate == String.Empty)
        {
            Message(rm.GetString("Msg_PleaseEnterFromDateandToDate", ci));
            txtStartDate.Focus();
            errflag = true;
        }
        else if (fromdate != string.Empty && todate != string.Empty)
        {
            // Both strings are parsed with the current culture, and only the date parts are
            // compared, so the time of day is ignored.
            DateTime todt = Convert.ToDateTime(todate);
            if (todt.Date < Convert.ToDateTime(fromdate).Date)
            {
                Message(rm.GetString("Alert_FromdateshouldbelessthantoTodate", ci));
                errflag = true;
            }
            else
            {
                errflag = false;
            }
        }
        else
        {
            Message(rm.GetString("Alert_FillFromToDate", ci));
            errflag = true;
        }

        if (errflag == true)
        {
            grvShiftExchange.DataSourceID = "";
            grvShiftExchange.DataBind();
            return;
        }
        else
        {
            // The grid goes back to page 0 so the results start at their first page.
            // "ShiftExchangeView" takes the results for later postbacks. "ShiftExchange" is left
            // untouched so that Clear can restore the full list.
            lbl_Error.Text = string.Empty;
            grvShiftExchange.PageIndex = 0;
            DataSet SearchLists = obj.SelectShiftExchangeDetails(Convert.ToInt32(Session["EmpAutoID"]), "S", fromdate, todate, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), Convert.ToString(Session["LevelRights"]), Convert.ToInt32(Session["parentLevelId"]));
            Session["ShiftExchangeView"] = SearchLists;
            grvShiftExchange.DataSource = SearchLists;
            grvShiftExchange.DataBind();

        }

    }

   

    #endregion

    #region "Events"

    /// <summary>
    /// Sets the sending Label to the localized no-records text. The sender must be a Label, or the
    /// cast throws.
    /// </summary>
    public void GetEmptyText(object sender, System.EventArgs e)
    {
        Label lblText = (Label)sender;
        lblText.Text = rm.GetString("Alert_Norecordsfound", ci);
    }

    #endregion 

    #region "Event Handlers"

    protected void grvShiftExchange_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
    }
    /// <summary>
    /// Sends the user to the page for adding a shift exchange.
    /// </summary>
    protected void btn_Add_Click(object sender, System.EventArgs e)
    {
        Response.Redirect("TA_UI_Transaction_ShiftExchange.aspx");
    }

    /// <summary>
    /// Restores the full-year list and also clears any error text left from a search.
    /// </summary>
    protected void btn_Clear_Click(object sender, System.EventArgs e)
    {
        grid_RestoreDefault();
        lbl_Error.Text = string.Empty;
    }

    protected void btn_Search_Click(object sender, System.EventArgs e)
    {
        FillGridSearchDetails();
    }


    #endregion
}
