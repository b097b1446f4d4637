/*
 * Records a month-closure period for a company: a month, a year, start and end dates and a closing
 * date. Page_Load builds the localized ResourceManager from the session's active language and
 * requires a year setting, whose id it keeps in ViewState. On first load it fills the company and
 * year lists, and on every load it registers client script carrying the localized alert texts.
 * btn_Save_Click checks the selections and the dates against today and asks the data layer for a
 * duplicate period. Only if none is found does it insert the closure and redirect to the list
 * page; rm and ci from Page_Load are used by every later handler.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Profile;
using System.Data.SqlClient;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;

public partial class Transactions_TA_UI_Transactions_MonthClosureAdd : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    #region Controls

    protected Label lbl_Header;
    protected SiteMapPath site;
    protected Label lbl_Error;
    protected Label lbl_IndicatesMandatoryFields;
    protected HiddenField hdn_DateFormat;
    protected Label lblCompany;
    protected DropDownList ddlCompany;
    protected Label lbl_Month;
    protected DropDownList ddl_Month;
    protected Label lbl_Year;
    protected DropDownList ddl_Year;
    protected Label lbl_StartDate;
    protected TextBox txt_StartDate;
    protected Label lbl_EndDate;
    protected TextBox txt_EndDate;
    protected Label lbl_ClosedDate;
    protected TextBox txt_ClosedDate;
    protected RequiredFieldValidator RequiredFieldValidator7;
    protected RequiredFieldValidator RequiredFieldValidator8;
    protected ValidationSummary ValidationSummary1;
    protected LinkButton btn_Save;
    protected LinkButton btn_Cancel;

    #endregion

    #region GlobalDeclaration

    /// <summary>
    /// Data-access object used by btn_Save_Click for both the duplicate check and the insert.
    /// </summary>
    MonthClosureEventData objMonthClosure = new MonthClosureEventData();

    EmployeeEventData objEmployee = new EmployeeEventData();
    cls_Common objClassCommon = new cls_Common();
    /// <summary>
    /// These four strings are filled only inside btn_Save_Click; strMonth stays empty if the month
    /// value is not one of "01" to "12".
    /// </summary>
    string strMonth = "";
    string strStartDate = "";
    string strEndDate = "";
    string strClosingDate = "";

    /// <summary>
    /// Set from the session on every load; CompanyBinding passes it to limit which companies are
    /// offered.
    /// </summary>
    string gstrUserGroupName = String.Empty;
    string gstrDateFormat = String.Empty;
    #endregion

    DataSet ds_Year = new DataSet();

    #region pageload

    #region Global declartions

    /// <summary>
    /// Built on each request from the session's language name. When that session value is missing,
    /// Response.Redirect ends the request, so later code never runs with rm unset.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;

    #endregion

    #region Global Variables

    /// <summary>
    /// Session employee id, stored as the creating user when a closure is inserted.
    /// </summary>
    int gintUserId;
    int intYear;
    #endregion

    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);
        // Copies the session's date format into a hidden field so the format is available on the
        // client.
        hdn_DateFormat.Value = Convert.ToString(Session["IDateFormat"]);


        if (Session["Session_ActiveLanguage"] == null)
        {
            Response.Redirect("../index.aspx");
        }
        else
        {
            string strSessionActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);

            // The resource base name is the session language value and resources load from the
            // App_GlobalResources assembly. ci is the thread's current culture, so lookups that
            // pass ci follow that culture.
            rm = new ResourceManager(strSessionActiveLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            LoadStrings(ci);

        }


        ///Check WhetherYearsetting is Available



        ds_Year = objClassCommon.GetYearsetting();

        // With no year-setting rows, a startup script alerts and replaces the browser location
        // with the year-setting page. The rest of Page_Load still runs on the server for this
        // request.
        if (ds_Year.Tables[0].Rows.Count <= 0)
        {
            string strscript_AlertYear = "";
            strscript_AlertYear += "<script language='javascript'>";

            strscript_AlertYear += "alert('" + rm.GetString("Msg_DefineYearSettinginOrganizationSettings", ci) + "');location.replace('../Organization Settings/Organization_YearSetting.aspx')";
            strscript_AlertYear += "</script>";
            Page.RegisterStartupScript("AlertLeavePolicyYear", strscript_AlertYear);

        }
        else
        {
            // Only the first row's id is kept, and ViewState carries it to the save postback,
            // where it is passed to the insert.
            ViewState["YearSettings_Id"] = ds_Year.Tables[0].Rows[0]["YearSettings_Id"].ToString();
            ds_Year.Dispose();
        }

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        GC.Collect();
        // The save link runs dateValidation first, and a false return stops the postback.
        btn_Save.Attributes.Add("onclick", "return dateValidation();");
        gintUserId = int.Parse(Session["EmpAutoID"].ToString());
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);

        // The lists are bound only on the first load; ViewState restores their items on postbacks,
        // and binding again would lose the user's selection.
        if (!Page.IsPostBack)
        {
            objClassCommon.menu("ExportTran", "27");
            CompanyBinding();

            FillYearDropdown();
        }




        // Registered startup scripts are not carried across postbacks, so this script is rebuilt
        // on every request. The quoted arguments are matched by position to the parameters of
        // SetAlertMessages and SetAlertCheckDate on the client, so their order must not change.
        string strscript = "";
        strscript += "<script language='javascript'>";
        strscript += "SetAlertMessages('" + rm.GetString("Alert_SelectCompany", ci)
               + "','" + rm.GetString("Alert_SelectMonth", ci)
               + "','" + rm.GetString("Alert_SelectYear", ci)
               + "','" + rm.GetString("Alert_SelectStartDate", ci)
               + "','" + rm.GetString("Alert_SelectEndDate")
               + "','" + rm.GetString("Alert_SelectClosedDate")
               + "','" + rm.GetString("Alert_SelectCorrectYearinStartdate")
               + "','" + rm.GetString("Alert_SelectCorrectMonthinStartdate")
               + "','" + rm.GetString("Alert_SelectCorrectYearinEnddate")
               + "','" + rm.GetString("Alert_SelectCorrectMonthinEnddate")
               + "','" + rm.GetString("Alert_Are_you_sure_to_Save", ci)
               + "','" + rm.GetString("Alert_EnterStartDate")
               + "','" + rm.GetString("Alert_EnterEndDate")
               + "','" + rm.GetString("Alert_EnterClosedDate")
               + "');";


        strscript += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci)
                    + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci)

                + "','" + rm.GetString("Alert_Invalidyearentry", ci)
                + "','" + rm.GetString("Alert_Invalidmonthentry", ci)
                + "','" + rm.GetString("Alert_Invaliddateentry", ci)
                + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci)
                + "','" + rm.GetString("Alert_Entertime", ci)
                + "','" + rm.GetString("Alert_Invalidvalueforhours", ci)
                + "','" + rm.GetString("Alert_Invalidvalueforminites")
                + "','" + rm.GetString("Alert_Invalidtimeformat1")
                + "','" + rm.GetString("Alert_PleaseentervalidDateandTime")
                + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM")
                + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT")
                + "','" + rm.GetString("Alert_PleaseentervalidDateandTime")
                + "','" + rm.GetString("Alert_Invalidvalueforhours")
                + "','" + rm.GetString("Alert_Invalidvalueforminites") + "');";

        strscript += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strscript);
    }
    #endregion
    #region CompanyBinding
    /// <summary>
    /// Loads the companies allowed for the user group and the session's LevelRights, binding the
    /// name as the text and the id as the value. When the result is null or empty, the list keeps
    /// the items it already has.
    /// </summary>
    private void CompanyBinding()
    {
        DataSet ds = new DataSet();
        ShiftEvenData objShift = new ShiftEvenData();

        ds = objShift.SelectCompany(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), 0);


        if (ds != null && ds.Tables[0].Rows.Count > 0)
        {


            ddlCompany.DataSource = ds;
            ddlCompany.DataTextField = "CompanyName";
            ddlCompany.DataValueField = "CompanyId";
            ddlCompany.DataBind();

            foreach (ListItem li in ddlCompany.Items)
            {
                // The title attribute shows each company's full name as a tooltip when the text is
                // cut off.
                li.Attributes.Add("title", li.Text);
            }

        }
    }

    #endregion CompanyBinding
    #region btn_Save CLICK
    #region CheckMonthClosure OnClick
    
    /// <summary>
    /// Runs the checks in order and stops at the first failure: company chosen, start and end not
    /// after today, end not before start, then the duplicate check and the insert.
    /// </summary>
    protected void btn_Save_Click(object sender, System.EventArgs e)
    {
        int intCompanyAutoId = 0;

        // The value "0" marks the unselected company, so saving stops with an error label.
        if (ddlCompany.SelectedValue != "0")
        {
            intCompanyAutoId = Convert.ToInt32(ddlCompany.SelectedValue);
        }
        else
        {
            lbl_Error.Text = rm.GetString("Alert_Select_Company", ci);
            return;
        }

        // The stored month name comes from the item value, not its localized text, so "03" is
        // always saved as "March" whatever language LoadStrings applied.
        switch (ddl_Month.SelectedValue)
        {
            case "01":
                strMonth = "January";
                break;
            case "02":
                strMonth = "February";
                break;
            case "03":
                strMonth = "March";
                break;
            case "04":
                strMonth = "April";
                break;
            case "05":
                strMonth = "May";
                break;
            case "06":
                strMonth = "June";
                break;
            case "07":
                strMonth = "July";
                break;
            case "08":
                strMonth = "August";
                break;
            case "09":
                strMonth = "September";
                break;
            case "10":
                strMonth = "October";
                break;
            case "11":
                strMonth = "November";
                break;
            case "12":
                strMonth = "December";
                break;

        }
        intYear = System.Convert.ToInt32(ddl_Year.Text);
        strStartDate = txt_StartDate.Text;
        strEndDate = txt_EndDate.Text;
        strClosingDate = txt_EndDate.Text;

        int count = 0;
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        // Both dates are converted from the session's MDateFormat into strings that DateTime.Parse
        // can read below; the converted strings, not the parsed dates, are what get saved.
        strStartDate = objClassCommon.DateConvertion(gstrDateFormat, txt_StartDate.Text);
        strEndDate = objClassCommon.DateConvertion(gstrDateFormat, txt_EndDate.Text);
        // A blank closed date falls back to the end date, so a period with no closed date entered
        // is closed on its end date.
        strClosingDate = objClassCommon.DateConvertion(gstrDateFormat, txt_ClosedDate.Text.Trim() != string.Empty ? txt_ClosedDate.Text : txt_EndDate.Text);

        DateTime  start_Date, end_Date, cur_Date, close_Date;
        int Yearchk;

        // Today's date comes from UTC and goes through its short-date string, which drops the
        // time, so every comparison below is by day only.
        cur_Date = DateTime.Parse(DateTime.UtcNow.ToShortDateString());
        start_Date = DateTime.Parse(strStartDate);
        end_Date = DateTime.Parse(strEndDate);
        close_Date = DateTime.Parse(strClosingDate);
        Yearchk = 0;

        // CompareTo is negative only when the start is later than today: if today is day 10 and
        // the start is day 12, the save is rejected, while a start on day 10 passes.
        Yearchk = cur_Date.CompareTo(start_Date);

        if (Yearchk < 0)
        {
            base.Message(rm.GetString("Msg_StartDateshouldnotbegreaterthanCurrentDate", ci));
            txt_StartDate.Focus();
            return;
        }
        Yearchk = 0;
        Yearchk = cur_Date.CompareTo(end_Date);
        if (Yearchk < 0)
        {
            base.Message(rm.GetString("Msg_EndDateshouldnotbegreaterthanCurrentDate", ci));
             txt_EndDate.Focus();
            return;
        }
        Yearchk = 0;
        // An end date earlier than the start is rejected; an equal end and start is allowed as a
        // one-day period.
        Yearchk = end_Date.CompareTo(start_Date);
        if (Yearchk < 0)
        {
            base.Message(rm.GetString("Msg_EndDateshouldnotbelessthantheStartDate", ci));
           txt_StartDate.Focus();
            return;
        }
      
        try
        {
            // The data layer returns a count for this company and range, and only a zero count
            // allows the insert; anything else shows the already-exists message.
            count = objMonthClosure.CheckMonthClosure_Insert(intCompanyAutoId, strStartDate, strEndDate);
            if (count == 0)
            {
                objMonthClosure.InsertMonthClosureDetails(intCompanyAutoId,
                    strMonth, intYear, strStartDate, strEndDate, strClosingDate, gintUserId, DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss tt"), Convert.ToInt32(ViewState["YearSettings_Id"]));


                // After a successful insert, the message is shown and the browser is sent back to
                // the month-closure list page.
                base.MessageWithRedirect(rm.GetString("Msg_MonthClosureAddedSuccessfully", ci), "TA_UI_Transactions_MonthClosure.aspx");


            }
            else
            {
                base.Message(rm.GetString("Msg_MonthClosureDurationAlreadyExists", ci));

            }
        }
        catch (Exception)
        {
            // Any exception from the check or the insert ends here, and the user sees only a
            // generic not-saved message without its details.
            base.Message(rm.GetString("Alert_NotSavedSucessfullySorry", ci));
        }
    }
    #endregion
    protected void btn_Cancel_Click(object sender, System.EventArgs e)
    {
        // Leaves the page without saving and returns to the month-closure list.
        Response.Redirect("TA_UI_Transactions_MonthClosure.aspx");
    }
    #endregion
    #region FillYearDropdown
    /// <summary>
    /// Appends ten consecutive years, starting with the year before the current UTC year: with
    /// current year Y, the items run from Y-1 to Y+8. They go after the list's first item, which
    /// LoadStrings relabels as the placeholder.
    /// </summary>
    private void FillYearDropdown()
    {
        int CurYear = System.DateTime.UtcNow.Year;
        CurYear = CurYear - 1;
        for (int i = 1; i <= 10; i++)
        {
            ddl_Year.Items.Add(CurYear.ToString());
            CurYear = CurYear + 1;
        }
    }
    #endregion
    #region LoadStrings
    /// <summary>
    /// Applies the localized label, validator and button texts on every load, before any list is
    /// bound. The month list needs thirteen items in order, a placeholder and then January to
    /// December. Only the Text is replaced, so the "01" to "12" values read by btn_Save_Click are
    /// kept.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("UserGroups_MonthClosure", ci);
        lbl_ClosedDate.Text = rm.GetString("PayrollProcess_ClosedDate", ci);
        lbl_EndDate.Text = rm.GetString("PayrollProcess_EndDate", ci);
        lbl_Month.Text = rm.GetString("PayrollProcess_Month", ci);
        lbl_StartDate.Text = rm.GetString("PayrollProcess_StartDate", ci);
        lbl_Year.Text = rm.GetString("PayrollProcess_Year", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        RequiredFieldValidator7.ErrorMessage = rm.GetString("Alert_SelectMonth", ci);
        RequiredFieldValidator8.ErrorMessage = rm.GetString("Alert_SelectYear", ci);
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);

        // The two non-breaking spaces give a gap before the localized link text.
        btn_Save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        ddl_Month.Items[0].Text = rm.GetString("Select", ci);
        ddl_Month.Items[1].Text = rm.GetString("January", ci);
        ddl_Month.Items[2].Text = rm.GetString("February", ci);
        ddl_Month.Items[3].Text = rm.GetString("March", ci);
        ddl_Month.Items[4].Text = rm.GetString("April", ci);
        ddl_Month.Items[5].Text = rm.GetString("May", ci);
        ddl_Month.Items[6].Text = rm.GetString("June", ci);
        ddl_Month.Items[7].Text = rm.GetString("July", ci);
        ddl_Month.Items[8].Text = rm.GetString("August", ci);
        ddl_Month.Items[9].Text = rm.GetString("September", ci);
        ddl_Month.Items[10].Text = rm.GetString("October", ci);
        ddl_Month.Items[11].Text = rm.GetString("November", ci);
        ddl_Month.Items[12].Text = rm.GetString("December", ci);

        // The company and year lists must already hold a first item to relabel; on first load this
        // runs before CompanyBinding and FillYearDropdown add their items.
        ddlCompany.Items[0].Text = rm.GetString("Select", ci);

        ddl_Year.Items[0].Text = rm.GetString("Select", ci);
    }
    #endregion
}
