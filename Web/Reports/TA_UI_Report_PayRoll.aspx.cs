/*
 * Builds the payroll report filter page and, on View, opens the month-closure report viewer in a
 * popup with the chosen filters in its query string. Page_Load localises the labels, registers
 * client alert text and checks view rights on every request, and fills the duration, category,
 * type and designation lists only on the first load. It reads the individual-user flag that both
 * Page_Load and btn_View_Click use. Users in an individual group lose the employee filters and are
 * always reported on their own session employee code.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Web.UI.HtmlControls;

public partial class Reports_TA_UI_Report_PayRoll : Base.BasePage
{
    

    #region Class Object
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    HeaderInformation hdrTable = new HeaderInformation();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    cls_Common objClassCommon = new cls_Common();
    #endregion

    #region Variable Declaration
    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Set on every request in Page_Load before any click handler runs; a value of 1 or more marks
    /// an individual-user group.
    /// </summary>
    int intIndividualUser;
    #endregion

    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base load runs first so that base.CheckPages and the session values read below can
        // rely on it.
        base.Page_Load(sender, e);
        if (Page.IsPostBack == false)
        {
            base.CheckPages(0);
            objClassCommon.menu("ExportReport", "71");
        }
        String strPreferedLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language names the resource set inside App_GlobalResources, so LoadStrings
        // and the alert script both read text in that language.
        rm = new ResourceManager(strPreferedLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(this.Session["SiteMapProvider"]);
        LoadStrings(ci);
        string strMessages = "";
        strMessages += "<script language='javascript'>";
        strMessages = strMessages + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strMessages = strMessages + "SetAlertMessages('" + rm.GetString("Alert_SelectDuration", ci) + "');";
        strMessages += "</script>";
        // The alert texts go to client functions once per page under the key SetAlertMessages, so
        // re-registering on postback does not duplicate the script.
        Page.RegisterStartupScript("SetAlertMessages", strMessages);
        // Runs on postbacks too, so the View button's visibility is re-applied and a user with no
        // rights row is redirected on every request.
        UserRights();
        if (Page.IsPostBack == false)
        {
            BindingEmployeeCategoryandType();
            filldurationDetails();
            FillDesignation();
            // Re-adds tooltip attributes just before rendering, after any later rebinding of the
            // designation list.
            this.ddlDesignation.PreRender += new EventHandler(LB_PreRender);

            // When parentLevelId holds a value, it is cleared on first load. Convert.ToInt16 of a
            // missing value gives 0, so later reads see level 0.
            if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
            {
                Session["parentLevelId"] = null;
            }

        }
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        // An individual user cannot filter by other employees, so the employee detail area and
        // swipe card input are hidden.
        if (intIndividualUser >= 1)
        {             
            PlaceHolderPayRoll.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }

    }

    private void FillDesignation()
    {
        DataSet objDS = new DataSet();
        // Titles are bound by TitleId, which btn_View_Click later converts with Convert.ToInt32,
        // so every item value must be numeric.
        objDS = objEmployee.select_CommonDesignation();

        if (objDS != null)
        {

            if (objDS.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = objDS;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();

            }
            // DataBind has already copied the rows into list items, so disposing the set does not
            // empty the list.
            objDS.Dispose();

            foreach (ListItem li in ddlDesignation.Items)
            {
                // Each option gets a title attribute equal to its text, so long names still show
                // in full as a tooltip.
                li.Attributes.Add("title", li.Text);
            }
        }
    }

    /// <summary>
    /// Binding Employee Category and Employee Type Data
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet objds = new DataSet();
        // An empty argument is passed for both category and type lookups. If a result has no rows
        // the list keeps its markup items.
        objds = objEmployee.SelectCategoryDetailsEmployee("");
        if (objds != null)
        {
            if (objds.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = objds;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            objds.Dispose();
            foreach (ListItem li in ddlEmpCatagory.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }

        DataSet objds1 = new DataSet();
        objds1 = objEmployee.SelectTypeDetailsEmployee("");
        if (objds1 != null)
        {
            if (objds1.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = objds1;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            objds1.Dispose();
            foreach (ListItem li in ddlEmpType.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }       
    }

    private void filldurationDetails()
    {
        DataSet ds = new DataSet();
        ds = rptEmp.SelectPayrollDurtaion();
        ddlDuration.DataSource = ds;
        // MonthClosure_Id becomes the value sent as MonthClosureId in the viewer query string.
        ddlDuration.DataValueField = "MonthClosure_Id";
        ddlDuration.DataTextField = "Duration";
        ddlDuration.DataBind();
        // Insert with a string gives the placeholder the same text and value, "-Select-", which
        // btn_View_Click turns into an empty duration.
        ddlDuration.Items.Insert(0, "-Select-");
        foreach (ListItem li in ddlDuration.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

    /// <summary>
    /// To set the labels and buttons text according to the Language selection
    /// </summary>
    /// <param name="ci">Culture info</param>
    private void LoadStrings(CultureInfo ci)
    {
        lblFilter.Text = rm.GetString("lblFilter", ci);
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblPayrollReport.Text = rm.GetString("Report_Payroll_Header", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblDuration.Text = rm.GetString("Report_Duration", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        // Writes into Items[0], Items[1] and Items[2], so those lists must already hold that many
        // items or an ArgumentOutOfRangeException is thrown. The call runs before the first-load
        // binding.
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);

        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);

       
        
        lbl_Mandatory.Text = rm.GetString("IndicatesMandatoryFields", ci); 
    }

    /// <summary>
    /// Set User Permissions
    /// </summary>
    private void UserRights()
    {
        // Queries rights for page 71 and the session user group on the view privilege.
        ds_Checkuser = objCheckUser.checkRights(71, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A null viewPrv counts as allowed; only a non-null value other than 1 hides View.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                btn_View.Visible = true;
            }
            else
            {
                btn_View.Visible = false;
            }
        }
        else
        {
            // No rights row at all means no access to this page, so the user is sent back to the
            // reports landing page.
            Response.Redirect("ReportsLandingPage.aspx");
        }
    }

    private void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem li in ddlDesignation.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

    protected void btn_View_Click(object sender, EventArgs e)
    {
        try
        {

            string duration="";
            int EmpCat = 0, intEmpType = 0;

            // Example: with the placeholder chosen, duration is "", so MonthClosureId is sent
            // empty; choosing an id such as 12 sends "12".
            if (Convert.ToString(ddlDuration.SelectedValue) == "-Select-")        
                   duration = "";
              else
                    duration= Convert.ToString(ddlDuration.SelectedValue);

            if (Page.IsValid)
            {
                DataTable dtt = new DataTable();
                dtt = hdrTable.CreateHeader();

                dtt.TableName = "Header";
                DataRow drow1 = dtt.NewRow();
                drow1["Link"] = 1;

                drow1["Hdr1"] = "Sample Company Limited";
                drow1["Hdr2"] = "SAMPLECO";
                
                drow1["Address1"] = "HeadOffice";
                drow1["Address2"] = "Sample City";
                drow1["ReportName"] = "Total Days Report";

                // A selected value of 0 stays 0 and any other id passes through; a non-numeric
                // value would throw and be caught below.
                if (Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0)
                    EmpCat = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
                else
                    EmpCat = 0;

                if (Convert.ToInt32(ddlEmpType.SelectedValue) != 0)
                    intEmpType = Convert.ToInt32(ddlEmpType.SelectedValue);
                else
                    intEmpType = 0;

                string strLevelCodes = string.Empty;
                string EmpName_Filter = string.Empty;
                string EmpId_Filter = string.Empty;
                string empname = string.Empty;


                // Individual users always get their own session employee code and an empty name
                // and level filter, whatever the text boxes hold.
                if (intIndividualUser >= 1)
                {
                    empname = "";
                    strLevelCodes = string.Empty;
                    EmpId_Filter = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    empname = txtEmployeeName.Text.ToString();
                    EmpId_Filter = txtEmployeeId.Text.Trim().ToString();
                    // Quotes are doubled and spaces become '%', so "Ann Lee" is sent as "Ann%Lee"
                    // before URL encoding.
                    empname = txtEmployeeName.Text.Replace("'", "''");
                    empname = empname.Replace(' ', '%');
                    // Level codes come from the session parent level and level rights; after the
                    // first-load reset the parent level is read as 0.
                    strLevelCodes = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }
                
                string swipeCard = "";
                // Trimmed and with quotes doubled in the same way as the employee name.
                swipeCard = txtSwipeCard.Text.ToString().Trim().Replace("'", "''");


                StringBuilder str1 = new StringBuilder();

                str1.Append("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
                str1.Append("<meta http-equiv='X-UA-Compatible' content='IE=edge' />");
                str1.Append("<script language='javascript'>");

                // Every free-text value is URL-encoded so quotes, '%' or '&' cannot break the
                // query string; the numeric ids are appended as plain numbers.
                str1.Append("window.open('TA_UI_Report_ReportViewer.aspx?ReportName=MonthClosure&dtFrom=&dtTo=&empid=" + HttpUtility.UrlEncode(EmpId_Filter) + "&shft=0&EmpName=" + HttpUtility.UrlEncode(empname)
                       + "&Level=" + HttpUtility.UrlEncode(strLevelCodes) + "&EmpCategory=" + EmpCat + "&EmpType=" + intEmpType + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]).ToString()
                       + "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"]))
                       + "&MonthClosureId=" + HttpUtility.UrlEncode(duration) + "&SwipeCard=" + HttpUtility.UrlEncode(swipeCard) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue) +
                       "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');");

                str1.Append("</script>");
                // Writing the script into the response opens the viewer in a 1000 by 600 popup
                // when the browser renders the reply.
                Response.Write(str1);


            }

        }

        catch (Exception ex)
        {
            // Any failure while building the request is traced and shown to the user as a generic
            // message instead of an error page.
            System.Diagnostics.Trace.TraceError(ex.ToString());
            Message("Unable to open the report.");
        }

    }

}
