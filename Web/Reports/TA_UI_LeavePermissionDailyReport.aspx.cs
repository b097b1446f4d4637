/*
 * Drives a page that collects a report date and optional reporting and sanctioning manager filters
 * for a daily leave and permission report. Page_Load rebuilds the shared state on every request:
 * the converted date in strFromdate, the individual-user flag and the rights check. On the first
 * request it also picks a display mode from the Source and ScheduleId query values. Because the
 * click handlers run after Page_Load, they rely on that state. btn_View_Click runs four report
 * queries and redirects to the grid page if any returns rows. btnSave_Click and IDTest1_Click
 * exchange a comma-separated filter string with an opener window and a hidden field.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Resources;


public partial class Reports_TA_UI_LeavePermissionDailyReport : Base.BasePage
{

    /// <summary>
    /// Used both for the individual-user check in Page_Load and for the rights lookup in
    /// UserRights.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    HeaderInformation hdrTable = new HeaderInformation();
    GetReports rptEmp = new GetReports();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    Rpt_Common rptcommon = new Rpt_Common();

    /// <summary>
    /// Set on every request in Page_Load; a value of 1 or more means the user gets no level filter
    /// and the shift placeholder is emptied.
    /// </summary>
    int intIndividualUser;

    #region Global variables
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Holds the text box date after DateConvertion turns it into the form DateTime.Parse and the
    /// report queries receive.
    /// </summary>
    string strFromdate;

    /// <summary>
    /// Copied from Session["MDateFormat"], the display format the text box is filled and read with.
    /// </summary>
    string gstrDateFormat;
    #endregion


    /// <summary>
    /// Runs on every request: the menu call comes before the base load, and the culture, resources
    /// and rights check are rebuilt on each postback too, not only on the first request; both
    /// manager lists are bound on the first request only.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        objCommon.menu("LeaveReports", "112");
        base.Page_Load(sender, e);
        if (IsPostBack == false)
        {
            // Session must hold IDateFormat on the first request, or ToString throws a
            // NullReferenceException.
            Hidden1.Value = Session["IDateFormat"].ToString();
            CheckPages(0);
           
        }
        string ModuleName = Session["Session_ActiveLanguage"].ToString();
        // The active language name from Session is the resource base name, looked up in the
        // App_GlobalResources assembly.
        rm = new ResourceManager(ModuleName, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        // Must follow the ResourceManager setup, because LoadStrings reads rm.
        LoadStrings(ci);
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        UserRights();

        if (!IsPostBack)
        {
            // Round-tripping through ToShortDateString gives today at midnight, which is then
            // shown in the user's MDateFormat.
            txtFromDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());

            if (Request.QueryString["Source"] != null)
            {


                // The Email mode hides the menus, the logo header and the level and period
                // sections. It shows Save and Back and hides View. This runs after UserRights, so
                // it overrides the rights-based View visibility.
                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    string strscr2 = "";
                    strscr2 += "<script language='javascript'>";

                    strscr2 += "document.getElementById('ctl00_TA_uc_MainMenu1_divMenu').style.display = 'none';";
                    strscr2 += "document.getElementById('ctl00_TA_uc_MainMenu1_Div1').style.display = 'none';";
                    strscr2 += "document.getElementById('ctl00_TA_uc_MainMenu1_Div2').style.display = 'none';";
                    strscr2 += "document.getElementById('ctl00_TA_uc_MainMenu1_Div3').style.display = 'none';";
                    strscr2 += "document.getElementById('ctl00_TA_uc_Header1_RptLogoHeader').style.display = 'none';";
                    strscr2 += "document.getElementById('ctl00_BodyContentPHRpt_Modifylevel').style.display = 'none';";
                    strscr2 += "document.getElementById('ctl00_BodyContentPHRpt_TimePeriod').style.display = 'none';";
                    strscr2 += "</script>";

                    this.Page.RegisterStartupScript("Script", strscr2);
                    btnSave.Visible = true;
                    btn_View.Visible = false;
                    btnBack.Visible = true;
                    IDTest1.Visible = false;
                }
                
            }
            else
            {
                // With no Source value, only the level section is hidden. This uses the same
                // "Script" key as the Email branch, and only one of the two runs.
                string Removescr = "";
                Removescr += "<script language='javascript'>";
                Removescr += "document.getElementById('ctl00_BodyContentPHRpt_Modifylevel').style.display = 'none';";
                Removescr += "</script>";

                this.Page.RegisterStartupScript("Script", Removescr);

                IDTest1.Visible = false;
            }

            
            // A ScheduleId asks the client-side GethiddenValue function to run and shows IDTest1,
            // even if the Source branch hid it.
            if (Request.QueryString["ScheduleId"] != null)
            {

                string strHiddenValue = hdnReportFilters.Value;                

                string strscr = "";
                strscr += "<script language='javascript' type='text/javascript'>";
                strscr += "GethiddenValue();";
                strscr += " </script>";

                this.RegisterStartupScript("setScript", strscr);

                IDTest1.Visible = true;

            }
          

            

            
        }
        // Evaluated on postbacks too, because btn_View_Click and btnSave_Click read
        // intIndividualUser to choose the level filter.
        intIndividualUser = objCheckUser.CheckIndividualUser(Session["UserGroupName"].ToString());
        if (intIndividualUser >= 1)
        {
            PlaceHolderShift.Controls.Clear();
        }

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        // Recomputed on each request so the click handlers see the date currently in the text box.
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);


        // Both lists are bound on the first load only, so the indexes read in the click handlers
        // keep the user's selection on postback.
        if (!IsPostBack)
        {
            fillReportingddl();
            fillSanctioningddl();
        }
    }
    /// <summary>
    /// Rejects a date after today; today and past dates pass. If conversion or parsing throws, the
    /// catch marks the date invalid.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {

        try
        {
            strFromdate = txtFromDate.Text;

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            // Only whole days count. If today is the 10th, the 11th gives ts.Days = 1 and is
            // rejected, while the 10th gives 0 and passes.
            DateTime cdate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime entereddate = DateTime.Parse(strFromdate);
            TimeSpan ts = entereddate.Subtract(cdate);

            int days = ts.Days;

            if (days <= 0)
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
            e.IsValid = false;
        }


    }


    protected void btn_View_Click(object sender, EventArgs e)
    {
        // Page.IsValid reflects the page's server validators, so an invalid date stops the report
        // here.
        if (Page.IsValid)
        {

            // ** Fill the table with Header Infromation 
            DataTable hdrtable = new DataTable();
            hdrtable = hdrTable.CreateHeader();
            hdrtable.TableName = "Header";

            DataRow hrow;
            hrow = hdrtable.NewRow();

            hrow["Link"] = 1;
            hrow["Hdr1"] = "";
            hrow["Hdr2"] = "";
            hrow["Address1"] = "";
            hrow["Address2"] = "";
            hrow["ReportName"] = "Monthly Attendance Report";
           
            


            if (txtFromDate.Text != "")
            {
                DateTime fromDate = DateTime.Parse(strFromdate);
                hrow["FromDate"] = fromDate.ToString("dd-MMM-yyyy");
            }
            else
            {
                hrow["FromDate"] = "";
            }

            hrow["ToDate"] = "";
            
           
            hdrtable.Rows.Add(hrow);

            string dtFrom = "";

            // An empty text box leaves dtFrom as an empty string for the queries and the redirect.
            if (txtFromDate.Text != "")
            {
                dtFrom = strFromdate;
            }
            
           
            

            DataSet ds = new DataSet();

            string strLevel = string.Empty;
            string strShift = string.Empty;
            string strEmployee = string.Empty;
            string strDepartment = string.Empty;


            // Individual users get an empty level. Others get the nodes getNodes builds from the
            // parent level and the LevelRights string in Session.
            if (intIndividualUser >= 1)
            {

                string dd = string.Empty;
                strLevel = string.Empty;
                string sdd = Convert.ToString(Session["EmployeeCodeId"]);
            }
            else
            {
                strLevel = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
            }

            DataSet dsP = new DataSet();
            DataSet dsPL = new DataSet();
            DataSet dsLP = new DataSet();

            string AppraisalEmpId = string.Empty;

            // A "False" setting sends employee 0 to the queries, and any other value sends the
            // logged-in EmpAutoID. Convert.ToInt64 needs a number, so ReportsBasedOn has to be in
            // Session for the queries below to run.
            if (Session["ReportsBasedOn"] != null)
            {
                
                if (Session["ReportsBasedOn"].ToString() == "False")
                {
                    AppraisalEmpId = "0";
                }
                else
                {
                    AppraisalEmpId = Session["EmpAutoID"].ToString();
                }
            }



            // The leave and permission queries are each run once with "P" and once with "U". A
            // manager list at index 0 sends 0; otherwise its value is parsed. For example, a
            // selected value of "1045" sends 1045.
            ds = rptEmp.SelectLeavePermissionDailyReport_Leaves_Angler(dtFrom, strLevel, "P", Convert.ToInt64(AppraisalEmpId), ddl_ReportingToNew.SelectedIndex!=0? Convert.ToInt64(ddl_ReportingToNew.SelectedValue):0, ddl_LeaveSancAuthorityNew.SelectedIndex!=0? Convert.ToInt64(ddl_LeaveSancAuthorityNew.SelectedValue):0,Convert.ToInt16(Session["parentLevelId"]), Session["UserGroupName"].ToString());
            dsP = rptEmp.SelectLeavePermissionDailyReport_Leaves_Angler(dtFrom, strLevel, "U", Convert.ToInt64(AppraisalEmpId), ddl_ReportingToNew.SelectedIndex != 0 ? Convert.ToInt64(ddl_ReportingToNew.SelectedValue) : 0, ddl_LeaveSancAuthorityNew.SelectedIndex != 0 ? Convert.ToInt64(ddl_LeaveSancAuthorityNew.SelectedValue) : 0,Convert.ToInt16(Session["parentLevelId"]), Session["UserGroupName"].ToString());
            dsPL = rptEmp.SelectLeavePermissionDailyReport_Permission_Angler(dtFrom, strLevel, "P", Convert.ToInt64(AppraisalEmpId), ddl_ReportingToNew.SelectedIndex != 0 ? Convert.ToInt64(ddl_ReportingToNew.SelectedValue) : 0, ddl_LeaveSancAuthorityNew.SelectedIndex != 0 ? Convert.ToInt64(ddl_LeaveSancAuthorityNew.SelectedValue) : 0, Convert.ToInt16(Session["parentLevelId"]), Session["UserGroupName"].ToString());
            dsLP = rptEmp.SelectLeavePermissionDailyReport_Permission_Angler(dtFrom, strLevel, "U", Convert.ToInt64(AppraisalEmpId), ddl_ReportingToNew.SelectedIndex != 0 ? Convert.ToInt64(ddl_ReportingToNew.SelectedValue) : 0, ddl_LeaveSancAuthorityNew.SelectedIndex != 0 ? Convert.ToInt64(ddl_LeaveSancAuthorityNew.SelectedValue) : 0,Convert.ToInt16(Session["parentLevelId"]), Session["UserGroupName"].ToString());

            // The selections are stored as the raw value, or "0" when the value is "-Select-".
            // This check goes by the value text, while the queries above go by the index.
            if (ddl_ReportingToNew.SelectedValue != "-Select-")
            {
                Session["ddlReportingTo"] = ddl_ReportingToNew.SelectedValue;
            }
            else
            {
                Session["ddlReportingTo"] = "0";
            }

            if (ddl_LeaveSancAuthorityNew.SelectedValue != "-Select-")
            {
                Session["ddlSanctioningAuthority"] = ddl_LeaveSancAuthorityNew.SelectedValue;
            }
            else
            {
                Session["ddlSanctioningAuthority"] = "0";
            }


            // Each DataSet must contain a table named "Table" for these counts to be read. The
            // alert appears only when all four results are empty.
            if (ds.Tables["Table"].Rows.Count == 0 && dsP.Tables["Table"].Rows.Count == 0 && dsPL.Tables["Table"].Rows.Count == 0 && dsLP.Tables["Table"].Rows.Count == 0)
            {
                string message1 = "<script language='javascript'>";
                message1 += "alert('" + "There is no record " + "');";
                message1 += "</script>";
                this.Page.RegisterStartupScript("Display Message", message1);
            }
            else
            {
                // The query string carries only the date, level and parent level. The manager
                // filters reach the next page through the Session values set just before this
                // redirect.
                Response.Redirect("TA_UI_LeavePermissionDailyReportGrid.aspx?ReportName1=MonthlyAttendance" +  "&dtFrom=" + dtFrom + "&Level=" + strLevel + "&ReportName=DailyReport&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]));
            }

        }
    }
    
    protected void btnSave_Click(object sender, EventArgs e)
    {
        // Any exception is swallowed, leaving the page unchanged with no message.
        try
        {
            if (Page.IsValid)
            {
                string strLevel = string.Empty;

                if (intIndividualUser >= 1)
                {
                    strLevel = string.Empty;
                }
                else
                {
                    strLevel = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }



                StringBuilder sb = new StringBuilder();

                // Builds name=value pairs joined by commas, the same shape IDTest1_Click splits on
                // ',' and '='. For example, level "5" yields "@LevelID=5,". The from date and
                // intimation type are written as the fixed words Duration_From and IntimationType.
                sb.Append("@fromDat= " + "Duration_From" + " ,");
                sb.Append("@LevelID=" + strLevel + ",");

                sb.Append("@IntimationType=" + "IntimationType" + ",");
                sb.Append("@EmpAutoId=" + "0" + ",");
                sb.Append("@ReportingTo= " + Convert.ToString(ddl_ReportingToNew.SelectedIndex != 0 ? Convert.ToInt64(ddl_ReportingToNew.SelectedValue) : 0) + ",");
                sb.Append("@SanctioningAuthority= " + Convert.ToString(ddl_LeaveSancAuthorityNew.SelectedIndex != 0 ? Convert.ToInt64(ddl_LeaveSancAuthorityNew.SelectedValue) : 0) + ",");
                sb.Append("@ParentId=" + Convert.ToInt16(Session["parentLevelId"]) + ",");         
                sb.Append("@UserGroupName=" + Session["UserGroupName"].ToString() + "");






                string startscr = "<script language=\"javascript\">";
                // Writes the filter string into the opener parent's hdnFilters field and the
                // parent level into hdnCompanyId, then closes this window.
                startscr += "{window.opener.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + sb + "';" + " window.opener.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "';}";
                startscr += "self.close();";
                startscr += "</script>";



                Response.Write(startscr);
            }


        }
        catch
        {
        }
    }

    protected void IDTest1_Click(object senser, EventArgs e)
    {

        // Every comma-separated piece must contain '=' or idArr[1] throws. More than 50 pieces
        // would exceed empID.
        if (hdnReportFilters.Value != "")
        {
            string strHiddenValue = hdnReportFilters.Value;
            string[] arr = new string[50];
            string[] empID = new string[50];

            string strInput = strHiddenValue;
            arr = strInput.Split(',');
            for (int i = 0; i < arr.Length; i++)
            {
                string[] idArr = new string[5];

                idArr = arr[i].Split('=');
                empID[i] = idArr[1];

            }



            // Switches to the same save mode as the Email source, but leaves the level section
            // visible.
            string strscr = "";
            strscr += "<script language='javascript'>";

            strscr += "document.getElementById('ctl00_TA_uc_MainMenu1_divMenu').style.display = 'none';";
            strscr += "document.getElementById('ctl00_TA_uc_MainMenu1_Div1').style.display = 'none';";
            strscr += "document.getElementById('ctl00_TA_uc_MainMenu1_Div2').style.display = 'none';";
            strscr += "document.getElementById('ctl00_TA_uc_MainMenu1_Div3').style.display = 'none';";
            strscr += "document.getElementById('ctl00_TA_uc_Header1_RptLogoHeader').style.display = 'none';";
            strscr += "document.getElementById('ctl00_BodyContentPHRpt_TimePeriod').style.display = 'none';";
            strscr += "</script>";



            this.Page.RegisterStartupScript("Script", strscr);

            btnSave.Visible = true;
            btn_View.Visible = false;
            btnBack.Visible = true;
            IDTest1.Visible = false;
        }
    }

    /// <summary>
    /// The window closes through a startup script sent back with the postback response.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {

        string strscr = "<script language='javascript'>";
        strscr += "window.close();";
        strscr += "</script>";

        this.Page.RegisterStartupScript("close report window", strscr);
    }

    /// <summary>
    /// Binds employee names as text and employee_id as values. If the result is null or has no
    /// rows, nothing is bound and the list keeps whatever items it already had. The click handlers
    /// treat index 0 as no filter.
    /// </summary>
    private void fillReportingddl()
    {
        DataSet ds = new DataSet();

        ds = objEmployee.SelectReportingPerson_Angler();

        if (ds!=null && ds.Tables[0].Rows.Count>0)
        {
            ddl_ReportingToNew.DataSource = ds;
            ddl_ReportingToNew.DataTextField = "Name";
            ddl_ReportingToNew.DataValueField = "employee_id";
            ddl_ReportingToNew.DataBind();



        }


    }

    /// <summary>
    /// Same binding as fillReportingddl, but for the sanctioning authority list.
    /// </summary>
    private void fillSanctioningddl()
    {
        DataSet ds = new DataSet();

        ds = objEmployee.SelectSanctioningPerson_Angler();


        if (ds != null && ds.Tables[0].Rows.Count > 0)
        {
            ddl_LeaveSancAuthorityNew.DataSource = ds;
            ddl_LeaveSancAuthorityNew.DataTextField = "Name";
            ddl_LeaveSancAuthorityNew.DataValueField = "employee_id";
            ddl_LeaveSancAuthorityNew.DataBind();

        }


    }

    /// <summary>
    /// Prefixes two non-breaking spaces to the localized View caption for the current culture.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
    }


    /// <summary>
    /// Reads the view right with id 44 for the user's group. A NULL or 1 shows View, and any other
    /// value such as 0 hides it. If there is no row at all, the user is redirected to the reports
    /// landing page.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(44, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if ((ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value) || (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1))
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
            Response.Redirect("ReportsLandingPage.aspx");
        }

    }
}
