/*
 * Lets a user filter by date range and employee details, then either opens a report viewer window
 * for the daily deviation data or streams an .xls workbook of it. Page_Load localizes the labels,
 * checks view rights and binds the category, type and designation lists on first load. On every
 * request it converts the entered dates from the session's MDateFormat into strFromdate and
 * strTodate. The three server validators re-read the boxes and reject future dates and a to date
 * before the from date. Both button handlers need Page.IsValid, those converted fields and
 * intIndividualUser, which decides whether filters come from the form or from the session's own
 * employee.
 */
using System;
using System.IO;
using System.Web.UI.WebControls;

using BusinessAccessLayer;
using System.Web;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;
using NPOI.SS.Util;
using NPOI.SS.UserModel;
using Base;
using System.Data;


public partial class Reports_TA_UI_Report_DailyDeviation : BasePage
{
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    HeaderInformation hdrTable = new HeaderInformation();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();

    cls_Common objCommon = new cls_Common();


    /// <summary>
    /// Rebuilt on every request in Page_Load; LoadStrings reads rm and ci, so both must be set
    /// before it runs.
    /// </summary>
    System.Resources.ResourceManager rm;
    System.Globalization.CultureInfo ci = null;

    /// <summary>
    /// Hold the dates after DateConvertion, not the raw text; Page_Load sets them on each request
    /// and the validators overwrite them with the same converted values, and the button handlers
    /// parse them.
    /// </summary>
    string strFromdate;
    string gstrDateFormat;

    string strTodate;

    /// <summary>
    /// Set on each request from the user group name; 1 or more switches the page to the individual
    /// view, where only the session's own employee is reported.
    /// </summary>
    int intIndividualUser;
    EmployeeEventData objEmployee = new EmployeeEventData();


    protected override void Page_Load(object sender, System.EventArgs e)
    {
        try
        {
            // The base page load runs before any of this page's setup.
            base.Page_Load(sender, e);

            if (!Page.IsPostBack)
            {
                // Runs only on first load; the session's IDateFormat is kept in the hidden field
                // so it is posted back with the form.
                Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
                CheckPages(0);
                objCommon.menu("Attendance Reports", "162");
                
            }


            string lang;
            lang = Convert.ToString(Session["Session_ActiveLanguage"]);

            // The resource base name is the session's active language, looked up in
            // App_GlobalResources, so each label text in LoadStrings comes from that language's
            // resource set.
            rm = new System.Resources.ResourceManager(lang, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
            // Runs on postbacks too, so the labels are localized on every response, not only the
            // first.
            LoadStrings(ci);
            
            // May redirect away before the lists are bound when the group has no rights row for
            // this report.
            UserRights();
            if (!IsPostBack)
            {
                BindingEmployeeCategoryandType();
                // Defaults are the start of the current month and today, both written in
                // MDateFormat so that DateConvertion further down reads them the same way as typed
                // input.
                txtFromDate.Text = (Convert.ToDateTime(objCommon.CurrentMonthStartDate())).ToString(Convert.ToString(Session["MDateFormat"]));
                txtToDate.Text = (Convert.ToDateTime(DateTime.Now.ToShortDateString())).ToString(Convert.ToString(Session["MDateFormat"]));
                FillDesignation();
                // Event handlers added in code last only for the current request, so this
                // PreRender handler is attached only on the first load.
                ddlDesignation.PreRender +=new EventHandler(LB_PreRender);
            }


            // For an individual user the employee details area is hidden and the placeholder
            // emptied, so the name, id and level filters are not offered; the button handlers take
            // the id from the session instead.
            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
            if (intIndividualUser >= 1)//individual
            {
                PlaceHolderMonthlyAttendance.Controls.Clear();
                divEmployeeDetails.Visible = false;
            }
            // This runs after the text boxes hold their posted values, so the button handlers,
            // which fire later in the page cycle, read dates already converted from MDateFormat.
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = txtFromDate.Text;

            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            strTodate = txtToDate.Text;

            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
        }
        catch (Exception ex)
        {
            // Any failure in setup is shown as a message and the page still renders.
            Message(ex.Message);
        }
    }

    /// <summary>
    /// Every text is looked up by key in rm under ci; ResourceManager.GetString returns null for a
    /// missing key, which leaves that control with empty text.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        // Control Text from Resuorce file
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblDailyDeviationReport.Text = rm.GetString("Reports_DailyDeviation_DailyDeviationReport_Title", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
         lblMinimumWorkHours.Text = rm.GetString("Report_Minimum_Work_Hours", ci);
         lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
         lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
         lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);

         // Indexes items 0 to 2 of the gender list and item 0 of the designation list, so those
         // items must already exist when this runs.
         ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
         ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
         ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);

         ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);
      
    }


    //Checking User rights


    private void UserRights()
    {

        // Looks up the view right for report id 163 and the session's user group.
        ds_Checkuser = objCheckUser.checkRights(163, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // Only the first row counts; a null viewPrv or a value of 1 both allow viewing. For
            // example viewPrv 0 hides View and Export, while 1 leaves Export as the markup set it.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                btn_View.Visible = true;
            }
            else
            {
                btn_View.Visible = false;
                btn_Export.Visible = false;
            }
        }
        else
        {
            // No rights row at all sends the user back to the reports landing page.
            Response.Redirect("ReportsLandingPage.aspx");
        }

    }


    //Selecting the Catogory 

    private void BindingEmployeeCategoryandType()
    {
        DataSet dscategory = new DataSet();
        // The lists are bound only when the first table has rows; otherwise they keep their markup
        // items.
        dscategory = objEmployee.SelectCategoryDetailsEmployee("");
        if (dscategory != null)
        {
            if (dscategory.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = dscategory;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            // DataBind has already built the list items, so the dataset is no longer needed once
            // they exist.
            dscategory.Dispose();
        }

        DataSet dstype = new DataSet();
        dstype = objEmployee.SelectTypeDetailsEmployee("");
        if (dstype != null)
        {
            if (dstype.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dstype;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            dstype.Dispose();
        }


    }



    private void FillDesignation()
    {
        DataSet ds = new DataSet();

        // Titles come from TitleName and values from TitleId; the button handlers later convert
        // the selected value to an integer.
        ds = objEmployee.select_CommonDesignation();

        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = ds;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();
            }
            ds.Dispose();

            //for displaying the Items Text conpleatly
            foreach (ListItem li in ddlDesignation.Items)
            {
                // The title attribute lets the browser show an item's full text when the dropdown
                // is too narrow to display it.
                li.Attributes.Add("title", li.Text);
            }
        }

    }
    /// <summary>
    /// Repeats the title attributes just before rendering, so they match the item texts as they
    /// stand at that point.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem li in ddlDesignation.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

    //Validating for valid from Date

    public void ValidateFromDate(Object s, ServerValidateEventArgs e)
    {
        try
        {



            // Re-reads and converts the box here, independently of Page_Load, then compares the
            // result with today's date.
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);



            DateTime todate = Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime FromDate = DateTime.Parse(strFromdate);
            TimeSpan sp = FromDate.Subtract(todate);

            // TimeSpan.Days counts whole days. A from date of tomorrow gives 1 and fails; today
            // gives 0 and a past date a negative number, and both pass.
            int DateDifference = sp.Days;
            if (DateDifference <= 0)
                e.IsValid = true;
            else
            {
                Message("Enter Valid From Date");
                e.IsValid = false;
            }
        }
        catch
        {
        }

    }

    //Validation for Valid ToDate

    public void ValidateToDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            // Same check as ValidateFromDate, applied to the to date: a date up to today passes
            // and any later date fails.
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);



            DateTime todate = Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime ToDate = DateTime.Parse(strTodate);
            TimeSpan sp = ToDate.Subtract(todate);

            // For example, a to date two days ahead gives 2 and shows the message, while yesterday
            // gives -1 and passes.
            int DateDifference = sp.Days;
            if (DateDifference <= 0)
                e.IsValid = true;
            else
            {
                Message("Enter Valid To Date");
                e.IsValid = false;
            }
        }
        catch
        {
        }

    }



    //comparing the two Dates

    public void CompareDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            // Both boxes are converted again, so the validator does not depend on the order in
            // which validators run.
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime dt1 = DateTime.Parse(strTodate);
            DateTime dt2 = DateTime.Parse(strFromdate);

            // To date minus from date: the same day gives 0 and passes; a to date one day before
            // the from date gives -1 and fails.
            TimeSpan sp = dt1.Subtract(dt2);

            int datediff = sp.Days;

            if (datediff >= 0)
                e.IsValid = true;
            else
            {
                Message("Select valid date compare with Fromdate");
                e.IsValid = false;
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Validation has run by the time this click handler fires, so Page.IsValid reflects the three
    /// date validators.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        try
        {
            int employeecategory = 0;
            int employeetype = 0;
            string SwipeCard="";
            if (Page.IsValid == true)
            {
                #region "Common For Export and View "




                //To Pass The Header Information Starts
                DataTable newtable = new DataTable();

                // The header row holds fixed header text and the dates formatted as dd-MMM-yyyy;
                // DateTime.Parse uses the thread culture, so the converted strings must be
                // readable in it.
                newtable = hdrTable.CreateHeader();
                newtable.TableName = "Header";
                DataRow myrow;

                myrow = newtable.NewRow();
                myrow["Link"] = 1;
                myrow["Hdr1"] = "Example Chemicals Corp";
                myrow["Hdr2"] = "EXAMPLECHEM";
                myrow["Address1"] = "HeadOffice";
                myrow["Address2"] = "Sample City";
                myrow["ReportName"] = "Daily Deviation Report";

                // An empty box leaves its header date blank and skips parsing.
                if (txtFromDate.Text != "")
                {
                    DateTime GivenFromdate = DateTime.Parse(strFromdate);
                    myrow["FromDate"] = GivenFromdate.ToString("dd-MMM-yyyy");
                }
                else
                { myrow["FromDate"] = ""; }

                if (txtToDate.Text != "")
                {
                    DateTime GivenTodate = DateTime.Parse(strTodate);
                    myrow["ToDate"] = GivenTodate.ToString("dd-MMM-yyyy");
                }
                else
                { myrow["ToDate"] = ""; }

                newtable.Rows.Add(myrow);

                //To Pass The Header Information Ends


                string strFromDate = "";
                string strToDate = "";
                // The local strFromDate and strToDate stay empty when their boxes are empty;
                // otherwise they take the converted fields, not the raw text.
                if (txtFromDate.Text != "")
                {
                    strFromDate = strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    strToDate = strTodate;
                }

                // Convert.ToInt32 throws on a value that is not a number, which ends in the catch
                // at the bottom; 0 and any other number both pass through unchanged.
                if (Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0)
                {
                    employeecategory = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
                }
                else
                {
                    employeecategory = 0;
                }


                if (Convert.ToInt32(ddlEmpType.SelectedValue) != 0)
                {
                    employeetype = Convert.ToInt32(ddlEmpType.SelectedValue);
                }
                else
                {
                    employeetype = 0;
                }
                #endregion


                DataSet ds = new DataSet();
                string level = string.Empty;
                string strEmployeeName = string.Empty;
                string strDepartmentIds = string.Empty;
                string strEmpId = string.Empty;
                // Individual users are limited to the session's EmployeeCodeId, with a blank name
                // and level. Everyone else uses the typed id and name and the level nodes worked
                // out from parentLevelId and LevelRights.
                if (intIndividualUser >= 1)
                {
                    strEmployeeName = string.Empty;
                    level = "";
                    strEmpId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    strEmpId = Convert.ToString(txtEmployeeId.Text.Trim());
                    // Single quotes are doubled, so O'Neil is sent as O''Neil.
                    strEmployeeName = txtEmployeeName.Text.Replace("'", "''");
                    strEmployeeName = strEmployeeName.Replace(' ', ' ');
                    level = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));


                }

                    // Applies to both kinds of user: the card number is trimmed and its quotes are
                    // doubled like the name.
                    SwipeCard = Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''");

                    // The minimum work hours value is not passed to the query; it reaches the
                    // viewer only through the URL.
                    string minWorkHours = Convert.ToString(txtMinWorkHours.Text);
                    string  EmpAutoId = "0";
                    // EmpAutoId stays "0" unless ReportsBasedOn is present and not exactly
                    // "False". The comparison is case-sensitive, so "false" or "True" both take
                    // EmpAutoID from the session, which must then parse as Int64.
                    if (Session["ReportsBasedOn"] != null)
                    {
                        if (Convert.ToString(Session["ReportsBasedOn"]) == "False")
                        {
                            EmpAutoId = "0";
                        }
                        else
                        {
                            EmpAutoId = Convert.ToString(Session["EmpAutoID"]);
                        }

                    }
                    // The final argument is 0 here and 1 in the export handler; the two calls are
                    // otherwise built the same way.
                    ds = rptEmp.SelectDailyDeviationReport(strFromDate, strToDate, strEmployeeName, level, strEmpId, employeecategory,
                        employeetype, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), SwipeCard, Convert.ToInt64(EmpAutoId), Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, 0);
                





                // Stored before the row check, so an empty result also replaces whatever result
                // was kept from an earlier request.
                Session["dsDailyDeviation"] = ds;
                DataTable dtcount = new DataTable();
                string redirectScript;

                if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {

                    string ReportName = "DailyDeviation";
                    redirectScript = "";
                    redirectScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                    redirectScript += "<meta http-equiv='X-UA-Compatible' content='IE=document.documentMode;' />";
                    redirectScript += "<script language='javascript'>";
                    // String values are escaped with Uri.EscapeDataString, while the category,
                    // type, parent level and designation numbers are appended as they are and shft
                    // is fixed at 0. The name is escaped after its quotes were doubled, so the URL
                    // carries the doubled form.
                    redirectScript += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=" + ReportName + "&dtFrom=" + Uri.EscapeDataString(strFromDate ?? "") + "&dtTo=" + Uri.EscapeDataString(strToDate ?? "") + "&empid=" + Uri.EscapeDataString(strEmpId ?? "") + "&shft=0&EmpName=" + Uri.EscapeDataString(strEmployeeName) + "&Level=" + Uri.EscapeDataString(level ?? "") + "&EmpCategory=" + employeecategory + "&EmpType=" + employeetype + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + Uri.EscapeDataString(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + Uri.EscapeDataString(Convert.ToString(Session["GradeLevel"])) + "&MinWorkHours=" + Uri.EscapeDataString(minWorkHours ?? "") + "&SwipeCard=" + Uri.EscapeDataString(SwipeCard) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + Uri.EscapeDataString(ddlGender.SelectedValue ?? "") + "','','left=10px, top=60px, width=1000px, height=600px,scrollbars=yes, status=no, resizable=yes');";
                    redirectScript += "</script>";
                    // Response.Write places this script ahead of the page markup in the response,
                    // so the window opens as the page loads.
                    Response.Write(redirectScript);

                }
                else
                {
                    redirectScript = "<script language='javascript'>";
                    redirectScript += "alert('There is no record ');";
                    redirectScript += "</script>";
                    // The startup script is registered under the key "Display Message", and a
                    // second registration with the same key is ignored.
                    Page.RegisterStartupScript("Display Message", redirectScript);
                }
            }

        }
        catch (Exception ex)
        {
            Message(ex.Message);
        }
    }
    /// <summary>
    /// Collects the filters exactly as btn_View_Click does, then writes the rows to a spreadsheet
    /// in this response instead of opening the viewer.
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e)
    {


        try
        {
            int employeecategory = 0;
            int employeetype = 0;
            string SwipeCard="";
            if (Page.IsValid == true)
            {
                #region "Common For Export and View "




                //To Pass The Header Information Starts
                DataTable newtable = new DataTable();

                newtable = hdrTable.CreateHeader();
                newtable.TableName = "Header";
                DataRow myrow;

                myrow = newtable.NewRow();
                myrow["Link"] = 1;
                myrow["Hdr1"] = "Example Chemicals Corp";
                myrow["Hdr2"] = "EXAMPLECHEM";
                myrow["Address1"] = "HeadOffice";
                myrow["Address2"] = "Sample City";
                myrow["ReportName"] = "Daily Deviation Report";

                if (txtFromDate.Text != "")
                {
                    DateTime GivenFromdate = DateTime.Parse(strFromdate);
                    myrow["FromDate"] = GivenFromdate.ToString("dd-MMM-yyyy");
                }
                else
                { myrow["FromDate"] = ""; }

                if (txtToDate.Text != "")
                {
                    DateTime GivenTodate = DateTime.Parse(strTodate);
                    myrow["ToDate"] = GivenTodate.ToString("dd-MMM-yyyy");
                }
                else
                { myrow["ToDate"] = ""; }

                newtable.Rows.Add(myrow);

                //To Pass The Header Information Ends


                string strFromDate = "";
                string strToDate = "";
                if (txtFromDate.Text != "")
                {
                    strFromDate = strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    strToDate = strTodate;
                }

                if (Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0)
                {
                    employeecategory = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
                }
                else
                {
                    employeecategory = 0;
                }


                if (Convert.ToInt32(ddlEmpType.SelectedValue) != 0)
                {
                    employeetype = Convert.ToInt32(ddlEmpType.SelectedValue);
                }
                else
                {
                    employeetype = 0;
                }
                #endregion


                DataSet ds = new DataSet();
                string level = string.Empty;
                string strEmployeeName = string.Empty;
                string strDepartmentIds = string.Empty;
                string strEmpId = string.Empty;
                if (intIndividualUser >= 1)
                {
                    strEmployeeName = string.Empty;
                    level = "";
                    strEmpId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    strEmpId = Convert.ToString(txtEmployeeId.Text.Trim());
                    strEmployeeName = txtEmployeeName.Text.Replace("'", "''");
                    strEmployeeName = strEmployeeName.Replace(' ', ' ');
                    level = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));


                }

                    SwipeCard = Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''");

                    string minWorkHours = Convert.ToString(txtMinWorkHours.Text);
                    string  EmpAutoId = "0";
                    if (Session["ReportsBasedOn"] != null)
                    {
                        if (Convert.ToString(Session["ReportsBasedOn"]) == "False")
                        {
                            EmpAutoId = "0";
                        }
                        else
                        {
                            EmpAutoId = Convert.ToString(Session["EmpAutoID"]);
                        }

                    }
                    ds = rptEmp.SelectDailyDeviationReport(strFromDate, strToDate, strEmployeeName, level, strEmpId, employeecategory,
                        employeetype, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), SwipeCard, Convert.ToInt64(EmpAutoId), Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, 1);
                





                Session["dsDailyDeviation"] = ds;

                if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    // HSSFWorkbook writes the older binary .xls format, which matches the file
                    // name and content type set further down.
                    HSSFWorkbook workbook = new HSSFWorkbook();
                    NPOI.SS.UserModel.ISheet excelSheet = workbook.CreateSheet("Daily Deviation");
                    excelSheet.IsPrintGridlines = true;
                    excelSheet.VerticallyCenter = true;


                    int count = 0;
                    NPOI.SS.UserModel.IRow Hssfrow = excelSheet.CreateRow(count);

                    HSSFFont boldfont = (HSSFFont)workbook.CreateFont();
                    // A weight of 700 is bold; this style is used for the header cells and for
                    // each total row.
                    boldfont.Boldweight = 700;
                    boldfont.Color = 25;
                    HSSFCellStyle style1 = (HSSFCellStyle)workbook.CreateCellStyle();
                    style1.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                    style1.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin; ;
                    style1.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                    style1.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                    style1.SetFont(boldfont);

                    // There are thirteen headers, in columns 0 to 12, and the loop below styles
                    // exactly those cells.
                    Hssfrow.CreateCell(0).SetCellValue("Sl.No");
                    Hssfrow.CreateCell(1).SetCellValue("level");
                    Hssfrow.CreateCell(2).SetCellValue("Emp.No");
                    Hssfrow.CreateCell(3).SetCellValue("Employee Name");
                    Hssfrow.CreateCell(4).SetCellValue("Designation"); 
                    Hssfrow.CreateCell(5).SetCellValue("Gender");
                    Hssfrow.CreateCell(6).SetCellValue("Employee Category");
                    Hssfrow.CreateCell(7).SetCellValue("Date");
                    Hssfrow.CreateCell(8).SetCellValue("Daily Minimum Working Hrs");
                    Hssfrow.CreateCell(9).SetCellValue("Leave / Permission Hrs");
                    Hssfrow.CreateCell(10).SetCellValue("Target Work Hrs");
                    Hssfrow.CreateCell(11).SetCellValue("Actual Worked Hrs");
                    Hssfrow.CreateCell(12).SetCellValue("Deviated Hrs");


                    for (int i = 0; i <= 12; i++)
                    {
                        Hssfrow.GetCell(i).CellStyle = style1;
                    }
                    count++;


                    // The rows must arrive grouped by Emp. No, because the loop compares each row
                    // only with the one before it. If an employee appears in two separate runs,
                    // that employee gets two groups, each with its own total.
                    string currentempid = "0";
                    string previousempid = "-1";
                    string TotalDeviationHrs = "";
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        Hssfrow = excelSheet.CreateRow(count);
                        Hssfrow.Height = 300;
                        currentempid = Convert.ToString(dr["Emp. No"]);
                        // if it is First Row or Employee Change Display
                        if (currentempid == previousempid)
                        {
                            Hssfrow.CreateCell(7).SetCellValue(Convert.ToString(dr["Date"]));
                            Hssfrow.CreateCell(8).SetCellValue(Convert.ToString(dr["Daily Minimum Working Hrs"]));
                            Hssfrow.CreateCell(9).SetCellValue(Convert.ToString(dr["Leave/Permission Hrs"]));
                            Hssfrow.CreateCell(10).SetCellValue(Convert.ToString(dr["Target Worked Hrs"]));
                            Hssfrow.CreateCell(11).SetCellValue(Convert.ToString(dr["Actual Worked Hrs"]));
                            Hssfrow.CreateCell(12).SetCellValue(Convert.ToString(dr["Deviated Hrs"]));
                            TotalDeviationHrs = Convert.ToString(dr["TotaldeviationHrs"]);

                        }
                        else
                        {
                            //insert the total 

                            if (previousempid != "-1" && currentempid != previousempid)
                            {
                                Hssfrow.CreateCell(11).SetCellValue("Total Deviated Hours");
                                Hssfrow.GetCell(11).CellStyle = style1;
                                Hssfrow.CreateCell(12).SetCellValue(TotalDeviationHrs);
                                Hssfrow.GetCell(12).CellStyle = style1;
                                TotalDeviationHrs ="";
                                count++;
                                Hssfrow = excelSheet.CreateRow(count);
                                Hssfrow.Height = 300;
                            }

                            Hssfrow.CreateCell(0).SetCellValue(Convert.ToInt32(dr["Sl.No"]));
                            Hssfrow.CreateCell(1).SetCellValue(Convert.ToString(dr["level"]));
                            Hssfrow.CreateCell(2).SetCellValue(Convert.ToString(dr["Emp. No"]));
                            Hssfrow.CreateCell(3).SetCellValue(Convert.ToString(dr["Employee Name"]));
                            Hssfrow.CreateCell(4).SetCellValue(Convert.ToString(dr["Designation"]));
                            Hssfrow.CreateCell(5).SetCellValue(Convert.ToString(dr["Gender"]));
                            Hssfrow.CreateCell(6).SetCellValue(Convert.ToString(dr["Employee Category"]));
                            Hssfrow.CreateCell(7).SetCellValue(Convert.ToString(dr["Date"]));
                            Hssfrow.CreateCell(8).SetCellValue(Convert.ToString(dr["Daily Minimum Working Hrs"]));
                            Hssfrow.CreateCell(9).SetCellValue(Convert.ToString(dr["Leave/Permission Hrs"]));
                            Hssfrow.CreateCell(10).SetCellValue(Convert.ToString(dr["Target Worked Hrs"]));
                            Hssfrow.CreateCell(11).SetCellValue(Convert.ToString(dr["Actual Worked Hrs"]));
                            Hssfrow.CreateCell(12).SetCellValue(Convert.ToString(dr["Deviated Hrs"]));
                            TotalDeviationHrs = Convert.ToString(dr["TotaldeviationHrs"]);
                        }
                        // Updated after both branches, so the next row is compared with this one.
                        previousempid = currentempid;

                        count++;
                    }
                    // The table had rows, so at least one employee was written, and this adds that
                    // last employee's total row after the loop.
                    if (previousempid != "-1")
                    {
                        Hssfrow = excelSheet.CreateRow(count);
                        Hssfrow.Height = 300;
                        Hssfrow.CreateCell(11).SetCellValue("Total Deviated Hours");
                        Hssfrow.GetCell(11).CellStyle = style1;
                        Hssfrow.CreateCell(12).SetCellValue(TotalDeviationHrs);
                        Hssfrow.GetCell(12).CellStyle = style1;
                        TotalDeviationHrs = "";
                    }


                    using (MemoryStream output = new MemoryStream())
                    {
                        workbook.Write(output);
                        // {0:d} is the short date pattern of the current culture; only slashes
                        // become hyphens, so other separators stay in the file name.
                        string filename = string.Format("Daily_Deviation_Report-{0:d}.xls", DateTime.Now).Replace("/", "-");
                        Response.ContentType = "application/vnd.ms-excel";
                        Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", filename));
                        // Clear discards the page markup already buffered while keeping the
                        // headers set above, so only the workbook bytes are sent; End stops the
                        // page before any markup is appended.
                        Response.Clear();
                        Response.BinaryWrite(output.ToArray());
                        Response.End();
                    }
                    
                }
                else
                {
                      string redirectScript = "<script language='javascript'>";
                    redirectScript += "alert('There is no record ');";
                    redirectScript += "</script>";
                    // No rows produce an alert instead of a file, using the same script key as the
                    // view handler.
                    Page.RegisterStartupScript("Display Message", redirectScript);
                }
            }

        }
        catch (Exception ex)
        {
            Message(ex.Message);
        }


    }


}
