/*
 * Collects filters for a report of employees' eligibility for flexible timings and opens the
 * result in a popup page shown inside a modal. On the first load it stores the date format, fills
 * the category and type lists and builds the menu. Every request then loads localized captions,
 * passes localized alert texts to client script and checks the group's rights. Three server
 * validators ensure the from and to dates are not in the future and the to date is not before the
 * from date. btn_View_Click requires a selected company, requires flexible hours on the company's
 * parent level when Yes is chosen, and passes the filters to Organization_EmployeeFlexiPopup.aspx.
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
using System.Reflection;
using System.Globalization;
using System.Threading;

public partial class Organization_Settings_Organization_EmployeeFlexiEligible : Base.BasePage
{
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();

    private ResourceManager rm;
    HeaderInformation hdrTable = new HeaderInformation();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();


    string strFromdate;
    string gstrDateFormat;
    string strTodate;
    private CultureInfo ci;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            // Hidden1 makes the session's IDateFormat value available on the client; the server
            // validators use MDateFormat instead.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            base.CheckPages(0);
            BindingEmployeeCategoryandType();
            txtEmployeeName.Focus();
            objCommon.menu("EmployeeMaster", "103");
        }
        // These steps run on every request, postbacks included, because rm and ci are fields of a
        // new page object each time and btn_View_Click relies on them.
        string lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(lang, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        // Localized messages are passed as positional single-quoted arguments to the client
        // functions SetAlertMessages and SetAlertCheckDate. Their order here decides which
        // parameter receives which message, and some messages appear twice.
        string strScriptSrcAlertMessages = "";
        strScriptSrcAlertMessages += "<script language='javascript'>";
        strScriptSrcAlertMessages += "SetAlertMessages('" + rm.GetString("Alert_EnterToDate", ci) + "');";
        strScriptSrcAlertMessages += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" +
            rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" +
            rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strScriptSrcAlertMessages += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strScriptSrcAlertMessages);

        UserRights();
    }
    /// <summary>
    /// Reads rights entry 103 with "addPrv" for the session's user group. If no row comes back, the
    /// user is redirected to OrganizationLandingPage.aspx. This runs on every request.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(103, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("OrganizationLandingPage.aspx");
        }
    }


    private void LoadStrings(CultureInfo ci)
    {
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblEmployeeDetailsReport.Text = rm.GetString("Flexi_Heading", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        cus_FromDate.ErrorMessage = rm.GetString("", ci);
        cus_ToDate.ErrorMessage = rm.GetString("", ci);
        cus_ComToDate.ErrorMessage = rm.GetString("", ci);

        // Both lists must already contain at least one item, and the first item's text is replaced
        // with the localized "Select" caption.
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);

        lblSelect.Text = rm.GetString("FlexibleTimings", ci);
        // rdby2n is the Yes option and rdbn2y is the No option; btn_View_Click maps them to 1 and
        // 2.
        rdby2n.Text = rm.GetString("ShiftSetting_Yes", ci);
        rdbn2y.Text = rm.GetString("ShiftSetting_No", ci);
        rdbAll.Text = rm.GetString("ExportData_All", ci);

        lbl_FlexibleHours.Text = rm.GetString("Caption_FlexibleHoursApplicability", ci);

    }

    /// <summary>
    /// Fills the category and type lists from two employee queries. Each list is bound only when
    /// the first table has rows; otherwise it keeps its declared items. Both assume the returned
    /// dataset contains at least one table. Every item gets a title attribute equal to its text,
    /// which browsers show as a tooltip when a long name is clipped.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet dsCompany = new DataSet();
        dsCompany = objEmployee.SelectCategoryDetailsEmployee("");
        if (dsCompany != null)
        {
            if (dsCompany.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = dsCompany;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            dsCompany.Dispose();
            foreach (ListItem li in ddlEmpCatagory.Items)
            {
                li.Attributes.Add("title", li.Text);
            }

        }

        DataSet dsDivision = new DataSet();
        dsDivision = objEmployee.SelectTypeDetailsEmployee("");
        if (dsDivision != null)
        {
            if (dsDivision.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dsDivision;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            dsDivision.Dispose();
            foreach (ListItem li in ddlEmpType.Items)
            {
                li.Attributes.Add("title", li.Text);
            }

        }
    }
    /// <summary>
    /// Converts txtFromDate from the session's MDateFormat with DateConvertion, parses it, and
    /// accepts it only if it is not after today. The difference is counted in whole days, so today
    /// gives 0 and passes, while tomorrow gives 1 and fails. Any exception, such as an unparseable
    /// date, is caught and leaves e.IsValid unchanged.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime Today = Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime Joining = DateTime.Parse(strFromdate);
            TimeSpan days = Joining.Subtract(Today);
            int iyears = days.Days;

            if (iyears <= 0)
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
    /// Applies the same not-after-today rule to txtToDate, also converting from MDateFormat first.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime Today = Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime Joining = DateTime.Parse(strTodate);
            TimeSpan days = Joining.Subtract(Today);
            int iyears = days.Days;

            if (iyears <= 0)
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
    /// Valid when the to date minus the from date is zero or more whole days. Equal dates pass; a
    /// from date on the 5th with a to date on the 3rd gives -2 and fails. A parsing failure is
    /// caught and leaves e.IsValid unchanged.
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime ConTime = DateTime.Parse(strTodate);
            DateTime CreTime = DateTime.Parse(strFromdate);

            TimeSpan day = ConTime.Subtract(CreTime);
            int iday = day.Days;
            if (iday >= 0)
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

    protected void btn_View_Click(object sender, EventArgs e)
    {
        Boolean flag = true;
        int cond = 0;
        // A missing or zero parentLevelId means no company has been chosen. In that case an alert
        // is registered and nothing else runs.
        if (Session["parentLevelId"] == null)
        {
            flag = false;
        }
        else if (Convert.ToInt32(Session["parentLevelId"]) == 0)
        {
            flag = false;
        }

        if (flag == false)
        {
            string strScriptSrcAlert1 = "<script language='javascript'>";
            strScriptSrcAlert1 = strScriptSrcAlert1 + "alert('" + rm.GetString("Alert_SelectCompany", ci) + "');";
            strScriptSrcAlert1 += "</script>";
            Page.RegisterStartupScript("SelectCompany", strScriptSrcAlert1);
            return;
        }
        // cond stays 0 when neither Yes nor No is checked, which is the All choice.
        if (rdby2n.Checked == true)
        {
            cond = 1;
        }
        if (rdbn2y.Checked == true)
        {
            cond = 2;
        }

        Rpt_Common rcom = new Rpt_Common();

        rcom.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
        org_levelsEventData objComLevelSetings = new org_levelsEventData();
        objComLevelSetings.GetOrgParentLevels_FromID(Convert.ToInt16(Session["parentLevelId"]));
        DataSet ds_OrgParentLevels = new DataSet();
        // ParentID is taken from LevelID in the first row returned by GetOrgParentLevels, which is
        // read after GetOrgParentLevels_FromID on the same object. It stays 0 when no row is
        // returned.
        ds_OrgParentLevels = objComLevelSetings.GetOrgParentLevels();
        int ParentID = 0;
        if (ds_OrgParentLevels != null && ds_OrgParentLevels.Tables[0].Rows.Count > 0)
        {
            ParentID = Convert.ToInt32(ds_OrgParentLevels.Tables[0].Rows[0]["LevelID"].ToString());
        }
        int shiftCondition = 0;
        ShiftSettingsEventData objShiftSettings = new ShiftSettingsEventData();
        DataSet ds = objShiftSettings.GetShiftSettingsByComId(ParentID);
        // Flexible hours count as set only when IsFlexible converts to the string "True", which is
        // how Convert.ToString renders a boolean true. A missing row, a null value or false leaves
        // shiftCondition at 0.
        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["IsFlexible"] != System.DBNull.Value && Convert.ToString(ds.Tables[0].Rows[0]["IsFlexible"]) == "True")
        {
            shiftCondition = 1;
        }
        // Only the Yes filter is refused when the company has no flexible hours; the All and No
        // filters go ahead.
        if (shiftCondition == 0 && (cond == 1))
        {
            string strScriptSrcAlert1 = "<script language='javascript' type='text/javascript'>";
            strScriptSrcAlert1 = strScriptSrcAlert1 + "alert('" + rm.GetString("Alert_Flexible_hours_not_set_to_the_Company", ci) + "');";
            strScriptSrcAlert1 += " </script>";
            RegisterStartupScript("closeScript", strScriptSrcAlert1);
            return;
        }

        string strScriptSrcAlert = "<script language='javascript'>";
        // The free-text fields are escaped with Uri.EscapeDataString, while cond, the drop-down
        // values and parentLevelId are appended as they are. The iframe is addressed by its
        // rendered client id, so renaming the control or its containers changes this id.
        strScriptSrcAlert += "document.getElementById('ctl00_BodyContentPH_iframePopup').src = 'Organization_EmployeeFlexiPopup.aspx?isFlexible=" + cond + "&EmpId=" + Uri.EscapeDataString(txtEmployeeId.Text) + "&EmpName=" + Uri.EscapeDataString(txtEmployeeName.Text) + "&EmpCategory=" + ddlEmpCatagory.SelectedValue + "&EmpType=" + ddlEmpType.SelectedValue + "&FromDate=" + Uri.EscapeDataString(txtFromDate.Text) + "&ToDate=" + Uri.EscapeDataString(txtToDate.Text) + "&parentLevelId=" + Session["parentLevelId"] + "';";
        strScriptSrcAlert += "$(document).ready(function(){$('#myModal').modal('show');});";
        strScriptSrcAlert += "</script>";

        // The key "SelectCompany" is also used by the alert above, but that path returns before
        // reaching this line, so only one script is registered under the key.
        Page.RegisterStartupScript("SelectCompany", strScriptSrcAlert);

    }
    /// <summary>
    /// After this button's postback, ScriptManager queues Loaddropdown() to run in the browser, and
    /// this also works for partial-page updates.
    /// </summary>
    protected void btnPageButton_Click(object sender, EventArgs e)
    {
        ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "Loaddropdown();", true);
    }
}
