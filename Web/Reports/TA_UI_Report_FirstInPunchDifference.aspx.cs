/*
 * Collects a date range, employee filters, a maximum deviation in hours and punch types, then
 * either opens the report viewer in a popup with those filters in its query string, or hands a
 * filter string back to the window that opened it and closes. Page_Load rebuilds the culture
 * resources, the user's rights and the individual-user flag on every request. It also converts the
 * date text boxes into strFromdate/strTodate, which the click handlers read later. The server
 * validators overwrite those same two fields before the click handlers run.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Resources;
using System.Globalization;
using System.Threading;

using System.Data.OleDb;
using BusinessAccessLayer;
using System.Text;

public partial class Reports_TA_UI_Report_FirstInPunchDifference : Base.BasePage
{
    #region "Class Variables"

    // tables and view
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Filled by UserRights on every request; only its first table and first row are read.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    HeaderInformation hdrTable = new HeaderInformation();
    
    GetReports rptEmp = new GetReports();
    /// <summary>
    /// Supplies getNodes, which turns the session's parent level id and level rights into the level
    /// string sent as a report filter.
    /// </summary>
    Rpt_Common rptcommon = new Rpt_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    cls_Common objCommon = new cls_Common();

    //String Variables
    String dtFrom = "";
    /// <summary>
    /// Both stay empty unless the matching text box has text; btn_View_Click copies the converted
    /// dates into them.
    /// </summary>
    String dtTo = "";
    String EmployeeId = "";
    /// <summary>
    /// Written only by btn_View_Click for non-individual users. Each handler also declares a local
    /// of the same name that hides this field inside the method.
    /// </summary>
    string gStrLevel = string.Empty;
    string ParenetLevelid = string.Empty;
    //Resource reader objects
    ResourceManager rm;
    /// <summary>
    /// rm and ci are rebuilt in every Page_Load, before LoadStrings and the validators use them to
    /// look up text.
    /// </summary>
    CultureInfo ci;

    string gstrDateFormat;
    /// <summary>
    /// Date texts after DateConvertion with the session's MDateFormat; Page_Load and the three
    /// validators all overwrite them.
    /// </summary>
    String strFromdate;  String strTodate;
    /// <summary>
    /// Result of CheckIndividualUser for the session's user group. Any value of 1 or more makes
    /// both click handlers take the employee id from Session["EmployeeCodeId"] and ignore the name,
    /// id and level inputs.
    /// </summary>
    int intIndividualUser;
    #endregion

    #region "EventHandlers"

    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page load runs before anything here reads session values or controls.
        base.Page_Load(sender, e);

        if (!Page.IsPostBack)
        {
            // Menu setup and the page check run only on the first request, not on postbacks.
            objCommon.menu("Exception Reports", "176");

            // Passes the session's IDateFormat to client script through the hidden field.
            Hidden1.Value = Session["IDateFormat"].ToString();
            base.CheckPages(0);
        }
        String strCulture;
        strCulture = Session["Session_ActiveLanguage"].ToString();
        // The resource base name is the session's active language, loaded from the
        // App_GlobalResources assembly; LoadStrings and the validators' alert texts depend on it.
        rm = new ResourceManager(strCulture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
            
        // Labels and view rights are reapplied on every request, postbacks included, so
        // btn_View.Visible is reset by UserRights each time.
        LoadStrings(ci);
        UserRights();


        if (!IsPostBack)
        {
            // The dropdowns are bound only once; on postbacks their items and selection come from
            // view state.
            BindingEmployeeCategoryandType();
            string strMand;
          
            // Defaults are the date returned by CurrentMonthStartDate and today, both formatted
            // with the session's MDateFormat.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Convert.ToString(Session["MDateFormat"]));
            txtToDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));

            if (Request.QueryString["Source"] != null)
            {
                // Opened with Source=Email: client script hides the menus, header, level and
                // time-period blocks, and Save/Back replace View, so the page acts as a filter
                // picker for its opener.
                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    strMand = "";
                    strMand += "<script language='javascript'>";
                    strMand += "document.getElementById('ctl00_TA_uc_MainMenu1_divMenu').style.display = 'none';";
                    strMand += "document.getElementById('ctl00_TA_uc_MainMenu1_Div1').style.display = 'none';";
                    strMand += "document.getElementById('ctl00_TA_uc_MainMenu1_Div2').style.display = 'none';";
                    strMand += "document.getElementById('ctl00_TA_uc_MainMenu1_Div3').style.display = 'none';";
                    strMand += "document.getElementById('ctl00_TA_uc_Header1_RptLogoHeader').style.display = 'none';";
                    strMand += "document.getElementById('ctl00_BodyContentPHRpt_Modifylevel').style.display = 'none';";
                    strMand += "document.getElementById('ctl00_BodyContentPHRpt_TimePeriod').style.display = 'none';";
                    strMand += "</script>";
                    Page.RegisterStartupScript("Script", strMand);
                    btnSave.Visible = true;
                    btn_View.Visible = false;
                    btnBack.Visible = true;
                    IDTest1.Visible = false;
                }
            }
            else
            {
                // Normal use: only the level block is hidden.
                strMand = "";
                strMand += "<script language='javascript'>";
                strMand += "document.getElementById('ctl00_BodyContentPHRpt_Modifylevel').style.display = 'none';";
                strMand += "</script>";
                Page.RegisterStartupScript("Script", strMand);
                IDTest1.Visible = false;
            }
            // With a ScheduleId, the client-side GethiddenValue runs and IDTest1 is shown so
            // IDTest1_Click can be triggered.
            if (Request.QueryString["ScheduleId"] != null)
            {
                string strOut = "<script language='javascript' type='text/javascript'>";
                strOut += "GethiddenValue();";
                strOut += " </script>";
                this.RegisterStartupScript("setScript", strOut);
                IDTest1.Visible = true;
            }
        }
        // Recomputed on every request because the click handlers run after Page_Load and read this
        // field.
        intIndividualUser = objCheckUser.CheckIndividualUser(Session["UserGroupName"].ToString());
        if (intIndividualUser >= 1)
        {
            // Individual users get no employee detail inputs.
            PlaceHolderLateEntry.Controls.Clear();
            divEmployeeDetails.Visible = false;
        }
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        // Converted on every load, so a click handler sees the posted dates in the converted
        // format.
        strFromdate = txtFromDate.Text; 
        
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

        // Hides IDTest1 on every request without a ScheduleId, including postbacks.
        if (Request.QueryString["ScheduleId"] == null)
            IDTest1.Visible = false;
    }

    /// <summary>
    /// Builds the viewer URL from the current inputs and writes a script that opens it in a new
    /// window.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        int intEmpCategory = 0;
        int intEmpType = 0;
        string strEmpName = string.Empty;
        string gStrLevel = string.Empty;
        string empId = string.Empty;

        try
        {
            if (this.Page.IsValid)
            {
                // A selected value of 0 means no filter; the ints then stay 0, and SelectedValue
                // must be numeric or Convert.ToInt32 throws into the catch below.
                if (Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0)
                {
                    intEmpCategory = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
                }
                if (Convert.ToInt32(ddlEmpType.SelectedValue) != 0)
                {
                    intEmpType = Convert.ToInt32(ddlEmpType.SelectedValue);
                }

                // An empty box leaves the date empty in the query string.
                if (txtFromDate.Text != "")
                {
                    dtFrom = strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    dtTo = strTodate;
                }

               
                if (intIndividualUser >= 1)
                {
                    empId = Convert.ToString(Session["EmployeeCodeId"]);
                    EmployeeId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    empId = txtEmployeeId.Text.Trim().ToString();
                    EmployeeId = txtEmployeeId.Text.Trim().ToString();
                    // Single quotes are doubled and spaces become '%', e.g. "O'Neil Ann" becomes
                    // "O''Neil%Ann".
                    strEmpName = txtEmployeeName.Text.Replace("'", "''");
                    strEmpName = strEmpName.Replace(' ', '%');
                    gStrLevel = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                    this.gStrLevel = gStrLevel;
                }
                // Stores the level string in the session; it is empty for individual users.
                Session["LateInsLevel"] = gStrLevel;

                string MaxDeviationHrs = Convert.ToString(txtDeviationHrs.Text).Trim();
                string PunchType = string.Empty;
                for (int index = 0; index < chklstPunchType.Items.Count; index++)
                {
                    // Each checked value is wrapped in colons and joined with ", ", e.g. checked A
                    // and C give ":A:, :C:". Nothing checked gives an empty string.
                    PunchType = ((chklstPunchType.Items[index].Selected) == true) ? ((PunchType == string.Empty) ? ":" + chklstPunchType.Items[index].Value + ":" : PunchType  + ", :" + chklstPunchType.Items[index].Value + ":") : PunchType;
                }
                
                

                string RptName = "InPunchDeviationHrs";
                string str1 = intEmpCategory.ToString();
                string str2 = intEmpType.ToString();
             
                string strOut = "";
                strOut += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                strOut += "<meta http-equiv='X-UA-Compatible' content='IE=document.documentMode;' />";
                strOut += "<script language='javascript'>";
                // Free-text values are URL-encoded; the category and type ints and the Int16
                // parent level id are appended unencoded.
                string strViewerUrl = "TA_UI_Report_ReportViewer.aspx?ReportName=" + RptName + "&dtFrom=" + HttpUtility.UrlEncode(dtFrom) + "&dtTo=" + HttpUtility.UrlEncode(dtTo) + "&empid=" + HttpUtility.UrlEncode(empId) + "&EmpName=" + HttpUtility.UrlEncode(strEmpName) + "&Level=" + HttpUtility.UrlEncode(gStrLevel) + "&EmpCategory=" + str1 + "&EmpType=" + str2 + "&MaxDeviationHrs=" + HttpUtility.UrlEncode(MaxDeviationHrs) + "&PunchType=" + HttpUtility.UrlEncode(PunchType) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"]));
                // JavaScriptStringEncode keeps quotes in the URL from ending the JavaScript string
                // literal.
                strOut += "window.open('" + HttpUtility.JavaScriptStringEncode(strViewerUrl) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                strOut += "</script>";

                // Response.Write puts the script ahead of the page's rendered markup, so the popup
                // opens as the response loads.
                Response.Write(strOut);
                
            }
        }
        catch (Exception E)
        {
            // The full exception text, stack trace included, is written into the response.
            Response.Write(E.ToString());

        }

    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (this.Page.IsValid)
            {

                string strEmpName = string.Empty;
                string gStrLevel = string.Empty;
                string empId = string.Empty;

                if (intIndividualUser >= 1)
                {
                    empId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    empId = txtEmployeeId.Text.Trim().ToString();
                    strEmpName = txtEmployeeName.Text.Replace("'", "''");
                    strEmpName = strEmpName.Replace(' ', '%');
                    gStrLevel = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }

                string PunchType = string.Empty;
                for (int index = 0; index < chklstPunchType.Items.Count; index++)
                {
                    // Punch types use "$value$" joined by "~ " instead of commas, e.g. A and C
                    // give "$A$~ $C$". Commas are kept for separating the filter pairs.
                    PunchType = ((chklstPunchType.Items[index].Selected) == true) ? ((PunchType == string.Empty) ? "$" + chklstPunchType.Items[index].Value + "$" : PunchType + "~ $" + chklstPunchType.Items[index].Value + "$") : PunchType;
                }


                // Values are appended unescaped. A comma or '=' inside a name or id would split a
                // pair when the string is parsed with Split(',') and Split('=') as in
                // IDTest1_Click.
                StringBuilder sbFilters = new StringBuilder();
                // Duration_From and Duration_To are literal text here; no actual dates are sent.
                sbFilters.Append("@FromDate= Duration_From ,");
                sbFilters.Append("@ToDate= Duration_To ,");
                sbFilters.Append("@EmployeeName = " + strEmpName + ",");
                sbFilters.Append("@LevelID=" + gStrLevel + " ,");
                sbFilters.Append("@EmployeeID=" + empId + ",");
                sbFilters.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                sbFilters.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                sbFilters.Append("@UserGroupName=" + Session["UserGroupName"].ToString() + ",");
                sbFilters.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                // EmpAutoId is always empty and MaxWorkPlaceIn always 00:01; the deviation-hours
                // box is not included.
                sbFilters.Append("@EmpAutoId=,");
                sbFilters.Append("@MaxWorkPlaceIn=00:01,");
                sbFilters.Append("@PunchType= " + PunchType);
                string strOut = "<script language=\"javascript\">";
                // Targets hdnFilters and hdnCompanyId in the opener's parent document by their
                // rendered ids, so that window must still be open.
                strOut += "{window.opener.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(sbFilters.ToString()) + "'; window.opener.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "';}";
                strOut += "self.close();";
                strOut += "</script>";
                Response.Write(strOut);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Parses hdnReportFilters as comma-separated "name=value" pairs, then switches the page into
    /// the same Save/Back mode used for Source=Email.
    /// </summary>
    protected void IDTest1_Click(object senser, EventArgs e)
    {
        if (hdnReportFilters.Value != "")
        {
            string Filter = hdnReportFilters.Value;
            // Fixed at 50 slots; a filter with more than 50 pairs throws an
            // IndexOutOfRangeException.
            string[] arrPairs = new string[50];
            string[] arrValues = new string[50];
            int index;
            string[] ArrPair;

            arrPairs = Filter.Split(',');
            for (index = 0; index < arrPairs.Length; index++)
            {
                ArrPair = new string[5];
                ArrPair = arrPairs[index].Split('=');
                // Keeps the text after the first '='; a pair with no '=' throws, and text after a
                // second '=' is dropped.
                arrValues[index] = ArrPair[1];
            }
            string strOut;
            strOut = "<script language='javascript'>";
            strOut += "document.getElementById('ctl00_TA_uc_MainMenu1_divMenu').style.display = 'none';";
            strOut += "document.getElementById('ctl00_TA_uc_MainMenu1_Div1').style.display = 'none';";
            strOut += "document.getElementById('ctl00_TA_uc_MainMenu1_Div2').style.display = 'none';";
            strOut += "document.getElementById('ctl00_TA_uc_MainMenu1_Div3').style.display = 'none';";
            strOut += "document.getElementById('ctl00_TA_uc_Header1_RptLogoHeader').style.display = 'none';";
            strOut += "document.getElementById('ctl00_BodyContentPHRpt_TimePeriod').style.display = 'none';";
            strOut += "</script>";
            Page.RegisterStartupScript("Script", strOut);
            btnSave.Visible = true;
            btn_View.Visible = false;
            btnBack.Visible = true;
            IDTest1.Visible = false;
        }
    }

    /// <summary>
    /// Registers a script that closes the popup window when the page reloads.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        string strOut;
        strOut = "<script language='javascript'>";
        strOut += "window.close();";
        strOut += "</script>";
        Page.RegisterStartupScript("close report window", strOut);
    }
    #endregion

    #region "Validation Methods Definition"
    /// <summary>
    /// Valid when the from date is not after today. Days = from − today, e.g. tomorrow gives 1 and
    /// fails, today gives 0 and passes.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime presentDate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime FromDate = DateTime.Parse(strFromdate);
            TimeSpan MyDate = FromDate.Subtract(presentDate);
            int days = MyDate.Days;
            if (days <= 0)
                e.IsValid = true;
            else
            {
                Message(rm.GetString("Alert_EnterValidFromDate", ci));
                e.IsValid = false;
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Same rule for the to date: tomorrow gives 1 and fails, any past date gives a negative value
    /// and passes.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime presentDate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime ToDate = DateTime.Parse(strTodate);
            TimeSpan MyDate = ToDate.Subtract(presentDate);
            int days = MyDate.Days;
            if (days <= 0)
                e.IsValid = true;
            else
            {
                Message(rm.GetString("Alert_EnterValidToDate", ci));
                e.IsValid = false;
            }
        }
        catch
        {
        }
    }


    /// <summary>
    /// Valid when to − from is at least 0 days, e.g. from the 10th to the 9th gives −1 and fails;
    /// the same day passes.
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate  = txtFromDate.Text;
            strTodate = txtToDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat,strTodate);
            strFromdate= objCommon.DateConvertion(gstrDateFormat,strFromdate);
            DateTime ToDate = DateTime.Parse(strTodate);
            DateTime FromDate = DateTime.Parse(strFromdate);
            TimeSpan MyDate = ToDate.Subtract(FromDate);
            int days = MyDate.Days;
            if (days >= 0)
                e.IsValid = true;
            else
            {
                Message(rm.GetString("Msg_SelectvaliddatecomparewithFromdate", ci));
                e.IsValid = false;
            }
        }
        catch
        {
        }
    }
    #endregion

    #region "Private Methods"

    /// <summary>
    /// Binds the category and type dropdowns with CategoryId/TypeId as values. btn_View_Click
    /// converts these values to Int32, with 0 meaning no filter.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet ObjDs = new DataSet();
        ObjDs = objEmployee.SelectCategoryDetailsEmployee("");

        if (ObjDs != null)
        {
            // Tables[0] is read whenever the DataSet is not null; with no rows the dropdown keeps
            // the items declared in markup.
            if (ObjDs.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ObjDs;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            ObjDs.Dispose();
        }
        ObjDs = new DataSet();
        ObjDs = objEmployee.SelectTypeDetailsEmployee("");
        if (ObjDs != null)
        {
            if (ObjDs.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = ObjDs;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            ObjDs.Dispose();
        }
    }


    /// <summary>
    /// Sets label and button texts from the culture resources; lblWeeklyWorkHours shows the report
    /// title.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        // To Assign the Culture Strings to Label Text and Button Text
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblWeeklyWorkHours.Text = rm.GetString("Menu_FirstInPunchDifference", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
    }

    /// <summary>
    /// Shows View only when a rights row exists for id 176 and the user's group and its viewPrv is
    /// null or 1. No row or any other value hides it.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(176, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value)
            {
                btn_View.Visible = true;
            }
            else if (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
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
            btn_View.Visible = false;
        }
    }

    #endregion
}
