/*
 * Shows the filter form for the swipes handling list: employee category and type, a date range,
 * swipe type and ignored or included punches. Each request localizes the labels, list items and
 * validator messages, and injects the localized alert texts for the client-side date checks. It
 * also checks that the user's group has the add right, or redirects away. The first load fills the
 * category and type lists and sets both dates to today. The three server validators re-read the
 * text boxes, convert them from the session date format and compare them in whole days. The date
 * strings are kept in fields that each load and each validator refreshes.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Web;
using EvolutionWebEmp;

/// <summary>
/// Class that displays the swipes handling list filter
/// </summary>
public partial class Transactions_TA_UI_Transactions_SwipesHandlingList : Base.BasePage
{
	#region "Variables"
    
    /// <summary>
    /// Filled by UserRights; an empty first table means the group lacks the right and the user is
    /// redirected.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    HeaderInformation hdrTable = new HeaderInformation();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    private System.Resources.ResourceManager rm;
    private System.Globalization.CultureInfo ci;
    /// <summary>
    /// The from and to dates hold the text box values after DateConvertion has turned them from the
    /// session's MDateFormat into a form that DateTime.Parse reads.
    /// </summary>
    string strFromdate;
    string gstrDateFormat;
    string strTodate;
    /// <summary>
    /// Set on every load from the user group name; a value of 1 or more hides the employee-specific
    /// filters.
    /// </summary>
    int intIndividualUser;

    #endregion 
	#region "Page_Event"

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The login check and the menu setup run only on the first load, not on postbacks.
        if (!Page.IsPostBack)
        {
            // Checking Login
            CheckPages(0);
            objCommon.menu("ManualTransaction", "102");
        }

        // rm and ci must be set before LoadStrings and before the script below, since both read
        // every text from them.
        string rmCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(rmCulture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        //To Set Site Map Provider
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // To Content Language
        LoadStrings(ci);
        //To Assign Max Length
        string strScript = "";
        // The alert texts are placed inside single-quoted JavaScript arguments, so the client-side
        // date and length checks show messages in the user's language.
        strScript += "<script language='javascript'>";
        strScript += "MaxLengthh('" + (rm.GetString("Alert_MaximumLengthis", ci)) + "');";
        strScript += "SetAlertMessages('" + rm.GetString("Alert_gg", ci) + "','" + rm.GetString("Msg_GrearterThanFrmDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "','"+ rm.GetString("Alert_EnterDate", ci) +"','"+ rm.GetString("Alert_EnterValidFromDate1", ci) + "');";
        strScript += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";

        strScript += "</script>";
        // The fixed key registers the script once per page even if this code runs again in the
        // same request.
        Page.RegisterStartupScript("SetAlertMessages", strScript);
        // The rights check runs on postbacks too, so losing the right mid-session redirects on the
        // next click.
        UserRights();

        // The hidden fields pass the session date and time formats to the client-side checks.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
        hiddenTime.Value = Convert.ToString(Session["ITimeFormat"]);
        if (!Page.IsPostBack)
        {
            BindingEmployeeCategoryandType();
            // Round-tripping through the short date string drops the time of day. The date is then
            // shown in MDateFormat; for example, with "dd/MM/yyyy" today shows as day, month and
            // four-digit year.
            txtFromDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
            txtToDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
        }

        // Runs on every request, so the employee details stay hidden across postbacks for
        // individual users.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        if (intIndividualUser >= 1)
        {
            PlaceHolderDiscrepancy.Controls.Clear();
            divEmployeeDetails.Visible = false;
        }
        
        // Refreshes the converted dates from whatever the text boxes now hold, including values
        // posted back by the user.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
    }

    #endregion 
	#region "Methods"

    /// <summary>
    /// Description 		: To Bind the employee category and type lists.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        // Each list is bound only when its query returns rows. A null or empty result leaves the
        // items already in the list untouched.
        DataSet ds = new DataSet();
        ds = objEmployee.SelectCategoryDetailsEmployee("");
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ds;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            ds.Dispose();
            foreach (ListItem li in ddlEmpCatagory.Items)
            {
                // The title attribute makes the full name show as a tooltip when a long entry is
                // cut off by the list's width.
                li.Attributes.Add("title", li.Text);
            }
        }

        DataSet ds1 = new DataSet();
        ds1 = objEmployee.SelectTypeDetailsEmployee("");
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
            foreach (ListItem li in ddlEmpType.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }
    }
    /// <summary>
    /// Description 		: To Validate From Date on server side
    /// </summary>
    /// <param name="s"></param>
    /// <param name="e"></param>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            //Get from date & todate
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            // The entered date is compared with today at midnight in whole days. Yesterday gives
            // -1 and is valid, today gives 0 and is valid, and tomorrow gives 1 and fails.
            DateTime d = Convert.ToDateTime(DateTime.Today.Date);
            DateTime dtFromDate = DateTime.Parse(strFromdate);
            TimeSpan ts = dtFromDate.Subtract(d);
            int diff = ts.Days;
            if (diff <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Description 		: To Validate To Date on server side
    /// </summary>
    /// <param name="s"></param>
    /// <param name="e"></param>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            //Get to date
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;                      
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

            // Same rule as the from date: a to date later than today fails.
            DateTime d = Convert.ToDateTime(DateTime.Today.Date);
            DateTime dtToDate = DateTime.Parse(strTodate);
            TimeSpan ts = dtToDate.Subtract(d);
            int diff = ts.Days;
            if (diff <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Description 		: To Validate To Date and From date on server side
    /// </summary>
    /// <param name="s"></param>
    /// <param name="e"></param>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            //Get from date & todate
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            // The to date minus the from date, in whole days, must not be negative. Equal dates
            // give 0 and pass, while a to date one day before the from date gives -1 and fails.
            DateTime d1 = DateTime.Parse(strTodate);
            DateTime d2 = DateTime.Parse(strFromdate);
            TimeSpan ts = d1.Subtract(d2);
            int diff = ts.Days;
            if (diff >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }

        }
        catch
        {
        }
    }

    /// <summary>
    ///Description 		: To Assign content language to the lables depending upon selected language. 
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        // The leading &nbsp; pads the button text away from its edge. Text rendered as a literal
        // may show it as is.
        btn_View.Text = "&nbsp;" + rm.GetString("btn_View", ci);
        
        lblDiscrepancyReport.Text = rm.GetString("Transaction_SwipesHandling", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblSwipesType.Text = rm.GetString("Type_of_Swipes", ci);
        lblVoidUnVoid.Text = rm.GetString("Ignore_Include", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        
        cus_FromDate.ErrorMessage = rm.GetString("Alert_SelectvalidFromDate", ci);
        cus_ToDate.ErrorMessage = rm.GetString("Alert_SelectvalidToDate", ci);
        cus_ComToDate.ErrorMessage = rm.GetString("Custom_TodateShouldbegreaterthanFromdate", ci);
        
        reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
        reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);
        
        // These index-based writes expect item 0 of both lists, and items 0 to 2 of the swipe and
        // ignore lists, to exist in the markup. Otherwise they throw.
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text= rm.GetString("Select", ci);

        ddlSwipesType.Items[0].Text = rm.GetString("ExportData_All", ci);
        ddlSwipesType.Items[1].Text = rm.GetString("ExportData_Mapped", ci);
        ddlSwipesType.Items[2].Text = rm.GetString("ExportData_UnMapped", ci);
        
        ddlVoidUnVoid.Items[0].Text = rm.GetString("ExportData_All", ci);
        ddlVoidUnVoid.Items[1].Text = rm.GetString("ExportData_IgnoredPunches", ci);
        ddlVoidUnVoid.Items[2].Text = rm.GetString("ExportData_IncludedPunches", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        lblDataView.Text = rm.GetString("lblDataView", ci);
    }

    /// <summary>
    /// Description 		: To Check User rights
    /// </summary>
    private void UserRights()
    {
        // The check asks for the add right on module 102 for the user's group. Response.Redirect
        // ends the current response, so nothing after it runs when the check fails.
        ds_Checkuser = objCheckUser.checkRights(102, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }

    #endregion 
}
