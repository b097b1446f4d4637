/*
 * Renders the filter form for the year closure report and, when View is clicked, opens the report
 * viewer in a popup window, passing the chosen filters in its query string. Page_Load runs on
 * every request. It loads localized text, registers a client script with alert messages, and
 * checks view rights, which either hide View or redirect. It binds the category, type, designation
 * and year lists only on the first request, then hides the employee filters for individual users.
 * btn_View_Click reads the intIndividualUser value that Page_Load stored earlier in the same
 * request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Reflection;

public partial class Reports_TA_UI_Report_YearClosure : Base.BasePage
{
    /// <summary>
    /// Serves both the rights lookup in UserRights and the individual-user check in Page_Load.
    /// </summary>
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    HeaderInformation hdrTable = new HeaderInformation();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    YearSettingsEventData objYearSettingsEventData = new YearSettingsEventData();
    EmployeeEventData objEmployee = new EmployeeEventData();
    cls_Common objClassCommon = new cls_Common();


    /// <summary>
    /// Rebuilt in every Page_Load before LoadStrings and the startup script read it, so each
    /// postback uses the current session language.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;

    /// <summary>
    /// Set in Page_Load, which runs before click handlers, so btn_View_Click sees this request's
    /// value.
    /// </summary>
    int intIndividualUser;


    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);


        if (!Page.IsPostBack)
        {
            base.CheckPages(0);
        }


        string ActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name is the session's active language, and resources are read from the
        // App_GlobalResources assembly.
        rm = new ResourceManager(ActiveLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // On the first request this runs before the lists are bound, and it writes to Items[0] of
        // several lists (Items[0..2] of ddlGender), so those items must already be declared in
        // markup or indexing throws.
        LoadStrings(ci);


        //To Set Max Length to the TextBoxes
        string strSetProperty = "";
        strSetProperty = strSetProperty + "<script language='javascript'>";
        strSetProperty = strSetProperty + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        //To Validate TextBoxes
        strSetProperty = strSetProperty + "SetAlertMessages('" + rm.GetString("Alert_SelectYear", ci) + "');";
        strSetProperty = strSetProperty + "</script>";
        // Registered under the key "SetAlertMessages", so only one block with this key is emitted
        // per page.
        Page.RegisterStartupScript("SetAlertMessages", strSetProperty);

        //Check For Rights
        UserRights();





        if (!IsPostBack)
        {

            // Uses the same number, 70, that UserRights passes to checkRights.
            objClassCommon.menu("ExportReport", "70");
            BindingEmployeeCategoryandType();
            FillDesignation();
            // ListItem attributes are not kept in view state, so this handler adds the tooltips
            // again when the page renders.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
            fillYearDetails();

            // Resets parentLevelId, so btn_View_Click's getNodes call and its ParentLevelId value
            // read 0 (Convert of null) until something sets it again.
            if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
            {
                Session["parentLevelId"] = null;
            }
        }

        // A result of 1 or more marks the user as individual; the filters below are hidden on
        // every request, including postbacks.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        if (intIndividualUser >= 1)
        {
            // With these controls gone, btn_View_Click takes the employee code from session
            // EmployeeCodeId instead of the text boxes.
            PlaceHolderYearClosure.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }
    }


    private void FillDesignation()
    {
        DataSet dsDesignation = new DataSet();
        dsDesignation = objEmployee.select_CommonDesignation();
        // A null result leaves the list as declared in markup, with no titles added; an empty
        // table skips binding but still adds the titles.
        if (dsDesignation != null)
        {
            if (dsDesignation.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = dsDesignation;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();
            }
            dsDesignation.Dispose();
            foreach (ListItem item in ddlDesignation.Items)
            {
                // The title attribute shows the full option text as a browser tooltip, which helps
                // when the list is narrow.
                item.Attributes.Add("title", item.Text);
            }
        }
    }

    private void BindingEmployeeCategoryandType()
    {
        DataSet ds = new DataSet();


        // An empty string is passed as the filter argument; only Tables[0] is read.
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
            foreach (ListItem item in ddlEmpCatagory.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }

        //to get List of Emp Type...............
        DataSet dsType = new DataSet();
        dsType = objEmployee.SelectTypeDetailsEmployee("");
        if (dsType != null)
        {
            if (dsType.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dsType;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            dsType.Dispose();
            foreach (ListItem item in ddlEmpType.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }

    private void fillYearDetails()
    {
        DataSet ds = new DataSet();
        ds = objYearSettingsEventData.GetAllYearSettings();
        ddlYear.DataSource = ds;
        ddlYear.DataValueField = "YearSettings_Id";
        ddlYear.DataTextField = "YearSetting";
        ddlYear.DataBind();

        ListItem selItem = new ListItem();
        selItem.Value = "-Select-"; selItem.Text = "-Select-";
        // Inserted after DataBind so binding cannot remove it; btn_View_Click turns the value
        // "-Select-" into an empty YearSettingsId.
        ddlYear.Items.Insert(0, selItem);
        foreach (ListItem item in ddlYear.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }

    private void LB_PreRender(object sender, EventArgs e)      ///Serch ListBox
    {
        foreach (ListItem item in ddlDesignation.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }
    private void LoadStrings(CultureInfo ci)
    {
        // Two non-breaking spaces put a gap between the button edge and the text.
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);

        lblYearClosureReport.Text = rm.GetString("Report_Year_Closure_Header", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblYear.Text = rm.GetString("PayrollProcess_Year", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);

        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        lbl_Mandatory.Text = rm.GetString("IndicatesMandatoryFields", ci);

    }
    private void UserRights()
    {
        // Asks for the viewPrv column for page 70 and the session's user group.
        ds_Checkuser = objCheckUser.checkRights(70, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A NULL viewPrv counts as allowed, as does 1; any other value, for example 0, hides
            // View.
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
            // Response.Redirect(string) ends the response, so the rest of Page_Load does not run.
            Response.Redirect("ReportsLandingPage.aspx");
        }
    }

    protected void btn_View_Click(object sender, EventArgs e)
    {
        string Y = "";

        // The placeholder item maps to an empty year id in the query string.
        if (ddlYear.SelectedItem.Value == "-Select-")
        {
            Y = "";
        }
        else
        {
            Y = ddlYear.SelectedItem.Value;
        }


        int Q = 0;
        int R = 0;
        try
        {
            // Reads the page validators' results; if any fails, no script is written.
            if (Page.IsValid == true)
            {
                DataTable dtHeader = new DataTable();


                dtHeader = hdrTable.CreateHeader();
                dtHeader.TableName = "Header";
                DataRow dr = dtHeader.NewRow();
                dr["Link"] = 1;  //0-DonotDisplay,1-Logo,2-Text
                dr["Hdr1"] = "Example Corporation";
                dr["Hdr2"] = "EXAMPLE";
                dr["Address1"] = "HeadOffice";
                dr["Address2"] = "Sample City";
                dr["ReportName"] = "Year Closure Report";



                // Convert.ToInt32 throws on a non-numeric value, and the catch below reports it; a
                // selected value of 0 gives Q = 0.
                if (Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0)
                {
                    Q = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
                }
                else
                {
                    Q = 0;
                }

                if (Convert.ToInt32(ddlEmpType.SelectedValue) != 0)
                {
                    R = Convert.ToInt32(ddlEmpType.SelectedValue);
                }
                else
                {
                    R = 0;
                }

                string strOrgIds = string.Empty;
                string strEmpNames = string.Empty;
                string strcode = string.Empty;

                // Individual users are limited to their own session employee code, with an empty
                // name and no organization ids.
                if (intIndividualUser >= 1)
                {
                    strEmpNames = string.Empty;
                    strcode = Convert.ToString(Session["EmployeeCodeId"]);

                }
                else
                {



                    txtEmployeeName.Text.ToString(); //To Get Name       
                    strcode = txtEmployeeId.Text.Trim().ToString();  //To Get Code       
                    // Apostrophes are doubled, then spaces become '%', so "Ann O'Neil" becomes
                    // "Ann%O''Neil".
                    strEmpNames = txtEmployeeName.Text.Replace("'", "''");
                    strEmpNames = strEmpNames.Replace(' ', '%');

                    // The organization node ids are built from session parentLevelId (0 when null)
                    // and LevelRights.
                    strOrgIds = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }

                //---- getting swipecardNo...
                string strSwipeCardNo = "";
                // Read for both user kinds; the value is trimmed and its apostrophes doubled, as
                // with the name.
                strSwipeCardNo = txtSwipeCard.Text.ToString().Trim().Replace("'", "''");
                //----
                System.Text.StringBuilder stb = new System.Text.StringBuilder();
                stb.Append("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
                stb.Append("<meta http-equiv='X-UA-Compatible' content='IE=edge' />");
                stb.Append("<script language='javascript'>");




                // Text values are URL-encoded, while Q, R, designation and parent level are
                // appended as plain integers. dtFrom and dtTo stay empty and shft is fixed at 0,
                // and the viewer opens in a 1000 by 600 window.
                stb.Append("window.open('TA_UI_Report_ReportViewer.aspx?ReportName=YearClosure&dtFrom=&dtTo=&empid=" + HttpUtility.UrlEncode(strcode) + "&shft=0&EmpName=" + HttpUtility.UrlEncode(strEmpNames.ToString()) + "&Level=" + HttpUtility.UrlEncode(strOrgIds) + "&EmpCategory=" + Q + "&EmpType=" + R + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]).ToString() + "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) + "&YearSettingsId=" + HttpUtility.UrlEncode(Y.ToString()) + "&SwipeCard=" + HttpUtility.UrlEncode(strSwipeCardNo) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');");

                stb.Append("</script>");




                // The script is written into the response ahead of the page markup, so the browser
                // runs window.open as it parses the returned page.
                Response.Write(stb);
            }
        }
        catch (Exception ex)
        {
            // The exception is logged to the trace, and only its HTML-encoded message is shown to
            // the user.
            Trace.Warn("YearClosure", ex.Message, ex);
            Response.Write(HttpUtility.HtmlEncode(ex.Message));
        }
    }
}
