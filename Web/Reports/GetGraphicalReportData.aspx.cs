/*
 * Serves report data as plain text for most reports. Page_Load reads every filter from the query
 * string and session into fields and converts the date range. It then replaces the level filter
 * with a node list built from the session level rights and dispatches on ReportName. Each loader
 * runs one GetReports query with those shared fields and puts the first cell of the first result
 * table into Returnval, which Page_Load writes before ending the response. When a loader finds no
 * rows it sets blnCheckDataExits to false, registers a localized alert and leaves Returnval empty.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessAccessLayer;
using System.Threading;
using System.Resources;
using System.Globalization;
using System.Net.Mail;
using System.Collections.Generic;
using clsInventory;
using System.Net.Mime;

public partial class Reports_GetGraphicalReportData : Base.BasePage
{
    #region Variables Declaration

  
    /// <summary>
    /// Helpers created per request: objCommon supplies DateConvertion, rptEmp runs every report and
    /// level query, and rptcommon builds the level node list in Page_Load.
    /// </summary>
    cls_Common objCommon = new cls_Common();
    CrystalDecisions.CrystalReports.Engine.ReportDocument rptDoc = new CrystalDecisions.CrystalReports.Engine.ReportDocument();    
    GetReports rptEmp = new GetReports();
    HeaderInformation hdrTable = new HeaderInformation();
    Rpt_Common rptcommon = new Rpt_Common();
    EmailConfiguration objEmailConfiguration = new EmailConfiguration();
    /// <summary>
    /// Both are assigned at the start of Page_Load and read by every loader to fetch the localized
    /// no-record message, so the loaders must not run before Page_Load sets them.
    /// </summary>
    System.Resources.ResourceManager rm; // Resource Manager Object
    System.Globalization.CultureInfo ci; // Culture Info Object
    string Level = string.Empty;    
    string employeeName = string.Empty;
    string empName = string.Empty;
    string empId = string.Empty;   
    private int shft;    
    private int absentType;
    private int EmployeeCategory;
    private int EmployeeType;
    private int NoOfDays;
    private int Designation;
    string strSwipOpt = "";
    string strSwipeCard = "";
    private int AllSwipesReportType;
    int RawDataDashboard;       
    int ProcessType;
    string strMaxDeviationHrs=string.Empty;
    string strPunchType=string.Empty;
    string Gender=string.Empty;
    string ReportType=string.Empty;
    private DataSet dsEmp = new DataSet();
    private string rptFileName;    
    string TotalDays=string.Empty;
    string OverTimeReportType=string.Empty;
    string LeaveReportType = string.Empty;
    string SanctionType = string.Empty;
    string SummaryOrDetail = string.Empty;
    private int ParentLevelid;
    private string dtFrom;
    private string dtTo;
    private string UserGroupName;
    private string GradeLevel;
    private string ReportName;
    private string Normal;
    string strReportType = string.Empty;
    private string Status;
    private string LeaveType;
    private string MinWorkHours;
    private string EmpStatus;
    string TableDescription = string.Empty;
    string Operation = string.Empty;
    private string MonthClosureId;
    string YearSettingsId = string.Empty;
    /// <summary>
    /// Kept as a string and parsed with Convert.ToInt64 by the Shift Not Allocated, Absent, Late
    /// Entry and Punctuality loaders; it stays "0" unless the session marks reports as employee
    /// based.
    /// </summary>
    string strEmpAutoId = "0";
    string dtIntime;
    string dtOutTime;
    int chkunplan;   
    int MonthlydataLoading;
    string punchTypeValue = "All";
    string gstrDateFormat = "";
    private int ContAbsentDays;
    /// <summary>
    /// Starts true and is set to false by every loader that finds no rows.
    /// </summary>
    bool blnCheckDataExits=true;
    private DataSet dsLevelDetails = new DataSet();
    /// <summary>
    /// Text payload that Page_Load writes as the whole response body; it stays empty when a loader
    /// returns early for missing data, so the client then receives an empty body.
    /// </summary>
    string Returnval = "";
    #endregion
    /// <summary>
    /// Runs on every request and gathers all filters into fields before dispatching, because the
    /// loaders take no parameters and read only fields, query string and session. For the data
    /// reports the dispatch writes Returnval and calls Response.End, which throws
    /// ThreadAbortException and skips the rest of the page lifecycle, so no page markup follows the
    /// data.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        GC.Collect();
        base.Page_Load(sender, e);        

        string lang = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        // Looks up resources in the App_GlobalResources assembly under the base name held in
        // Session_ActiveLanguage; ci, the thread's current culture, picks the culture when strings
        // are fetched.
        rm = new ResourceManager(lang, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        Level = Request.QueryString["Level"];
        employeeName = Request.QueryString["EmpName"];
        // Turns each % into a space and each doubled single quote into one, so "A%B''C" becomes "A
        // B'C".
        employeeName = employeeName.Replace("%", " ");
        employeeName = employeeName.Replace("''", "'");
        empId = Request.QueryString["empid"];

        dtFrom = Request.QueryString["dtFrom"];
        dtTo = Request.QueryString["dtTo"];

        gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
        // DateConvertion is skipped only when the parameter is an empty string; the converted
        // strings are what every report query receives as the date range.
        if (dtFrom != string.Empty)
        {
            dtFrom = objCommon.DateConvertion(gstrDateFormat, dtFrom);
        }
        if (dtTo != string.Empty)
        {
            dtTo = objCommon.DateConvertion(gstrDateFormat, dtTo);
        }

        // Convert.ToInt32 on a null string yields 0, so an absent EmpCategory, EmpType or
        // continueAbsentDays becomes 0, while a non-numeric value throws FormatException.
        EmployeeCategory = System.Convert.ToInt32(Request.QueryString["EmpCategory"]);
        EmployeeType = System.Convert.ToInt32(Request.QueryString["EmpType"]);
        ContAbsentDays = System.Convert.ToInt32(Request.QueryString["continueAbsentDays"]);
        string str = System.Convert.ToString(Request.QueryString["ParentLevelId"]);
        // An empty ParentLevelId means 0; any other value must fit Int16, so 40000 throws
        // OverflowException. The loaders later pass the value through Convert.ToInt16 again and
        // cast it to int.
        if (str == "" || str == string.Empty)
            ParentLevelid = 0;
        else
            ParentLevelid = Convert.ToInt16(str);
        UserGroupName = Request.QueryString["UserGroupName"];
        GradeLevel = Request.QueryString["GradeLevel"];
        ReportName = Request.QueryString["ReportName"];
        TotalDays = Request.QueryString["TotalDays"];
        strMaxDeviationHrs = System.Convert.ToString(Request.QueryString["MaxDeviationHrs"]);
        strPunchType = System.Convert.ToString(Request.QueryString["PunchType"]);


        // Optional numeric filters are parsed only when their key is present, so an absent key
        // leaves the field at 0; present values are bound by the Int16 or Int32 limit of the
        // conversion used.
        if (Request.QueryString["absentType"] != null)
        {
            absentType = System.Convert.ToInt16(Request.QueryString["absentType"]);
        }
        // strEmpAutoId keeps its default "0" when ReportsBasedOn is absent or exactly "False", and
        // takes the session EmpAutoID for any other value.
        if (Session["ReportsBasedOn"] != null)
        {
            if (System.Convert.ToString(Session["ReportsBasedOn"]) == "False")
            {
                strEmpAutoId = "0";
            }
            else
            {
                strEmpAutoId = System.Convert.ToString(Session["EmpAutoID"]);
            }
        }

        if (Request.QueryString["ProcessType"] != null)
        {
            ProcessType = System.Convert.ToInt16(Request.QueryString["ProcessType"]);
        }
        if (Request.QueryString["Planned"] != null)
        {
            chkunplan = System.Convert.ToInt32(Request.QueryString["Planned"]);
        }
        if (Request.QueryString["SanctionType"] != null)
        {
            SanctionType = System.Convert.ToString(Request.QueryString["SanctionType"]);
        }
        if (Request.QueryString["ReportType"] != null)
        {
            ReportType = System.Convert.ToString(Request.QueryString["ReportType"]);
        }
        if (Request.QueryString["AllSwipesReportType"] != null)
        {
            AllSwipesReportType = System.Convert.ToInt32(Request.QueryString["AllSwipesReportType"]);
        }
        if (Request.QueryString["OverTimeReportType"] != null)
        {
            OverTimeReportType = System.Convert.ToString(Request.QueryString["OverTimeReportType"]);
        }
        if (Request.QueryString["LeaveReportType"] != null)
        {
            LeaveReportType = System.Convert.ToString(Request.QueryString["LeaveReportType"]);
        }
        if (Request.QueryString["OutTime"] != null)
        {
            dtOutTime = Request.QueryString["OutTime"];
        }
        if (Request.QueryString["InTime"] != null)
        {
            dtIntime = Request.QueryString["InTime"];
        }
        Gender = Request.QueryString["Gender"];
        Designation = System.Convert.ToInt32(Request.QueryString["Designation"]);

       
        if (Request.QueryString["SwipOpt"] != null)
        {
            strSwipOpt = System.Convert.ToString(Request.QueryString["SwipOpt"]);
        }
        if (Request.QueryString["SwipeCard"] != null)
        {
            strSwipeCard = System.Convert.ToString(Request.QueryString["SwipeCard"]);
        }
        if (Request.QueryString["MonthlydataLoadingVer"] != null)
        {
            MonthlydataLoading = System.Convert.ToInt32(Request.QueryString["MonthlydataLoadingVer"]);
        }
        if (Request.QueryString["punchTypeValue"] != null)
        {
            punchTypeValue = System.Convert.ToString(Request.QueryString["punchTypeValue"]);
        }
        if (Request.QueryString["RawDataDashboard"] != null)
        {
            RawDataDashboard = System.Convert.ToInt16(Request.QueryString["RawDataDashboard"]);
        }
        // Replaces the Level taken from the query string with the node list built from
        // ParentLevelid and the session LevelRights, so the query-string Level never reaches a
        // report query.
        Level = rptcommon.getNodes(Convert.ToInt16(ParentLevelid), System.Convert.ToString(Session["LevelRights"]));
        // Loaded on every request before dispatch, whatever ReportName is.
        dsLevelDetails = rptEmp.SelectLevelDetails();
        // Each data report accepts two names, a plain one and a Report_ one, that run the same
        // loader; an unknown or missing ReportName matches no case and the page renders normally.
        switch (ReportName)
        {
            // Unlike the other cases, this one does not write or end the response, so the page
            // renders and any no-record alert the loader registers reaches the browser.
            case "EmployeeShiftAllocation":
                if (!IsPostBack)
                {
                    LoadShiftNotAllocatedReport();
                }
                break;

            case "Absentees":
                // Here shft is read only when no ScheduleId is given; otherwise it stays 0. A
                // missing shft key is not checked, but Convert.ToInt32 of null gives 0 anyway.
                if(Request.QueryString["ScheduleId"] == null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                }
                // The loaders run only on the first request, not on postbacks.
                if (!IsPostBack)
                {
                  LoadAbsentReport();
                    Response.Write(Returnval);
                    // Response.End stops processing here, so the break below is reached only on
                    // postbacks.
                    Response.End();
                }
                break;

            case "LateEntry":
                if (Request.QueryString["shft"] != null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                }
                if (!IsPostBack)
                {
                    LoadLateEntryReport();
                    Response.Write(Returnval);
                    Response.End();
                }
                break;
            case "Report_Late_Entry":
                if (Request.QueryString["shft"] != null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                }
                if (!IsPostBack)
                {
                    LoadLateEntryReport();
                    Response.Write(Returnval);
                    Response.End();
                }
                break;

            case "EarlyExit":
                if (Request.QueryString["shft"] != null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                }
                if (!IsPostBack)
                {
                    LoadEarlyExitReport();
                    Response.Write(Returnval);
                    Response.End();
                }
                break;

                case "Report_Early_Exit":
                if (Request.QueryString["shft"] != null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                }
                if (!IsPostBack)
                {
                    LoadEarlyExitReport();
                    Response.Write(Returnval);
                    Response.End();
                }
                break;

            case "EarlyEntry":
                 if (Request.QueryString["shft"] != null)
                {
                   shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                }
                if (!IsPostBack)
                {
                    LoadEarlyEntryReport();
                    Response.Write(Returnval);
                    Response.End();
                }
                break;
                
                case "Report_EarltEntry":
                if (Request.QueryString["shft"] != null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                }
                if (!IsPostBack)
                {
                    LoadEarlyEntryReport();
                    Response.Write(Returnval);
                    Response.End();
                }
                break;

            case "Discrepancy":
                if (Request.QueryString["shft"] != null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                }
                if (!IsPostBack)
                {
                    LoadDiscrepancyReport();
                    Response.Write(Returnval);
                    Response.End();
                }
                break;
            case "Report_Discrepancy":
                if (Request.QueryString["shft"] != null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                }
                if (!IsPostBack)
                {
                    LoadDiscrepancyReport();
                    Response.Write(Returnval);
                    Response.End();
                }
                break;

           case "SummaryReport":
                // QueryString lookups ignore case, so the key Shft here reads the same parameter
                // as shft in the other cases.
                if (Request.QueryString["Shft"] != null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["Shft"]);
                }
                if (!IsPostBack)
                {
                    LoadSummaryReport();
                    Response.Write(Returnval);
                    Response.End();
                }
                break;
           case "Report_SummaryReport":
                if (Request.QueryString["Shft"] != null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["Shft"]);
                }
                if (!IsPostBack)
                {
                    LoadSummaryReport();
                    Response.Write(Returnval);
                    Response.End();
                }
                break;

            case "Punctuality":
                if (Request.QueryString["shft"] != null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                }
                if (!IsPostBack)
                {
                   LoadPunctualityReport();
                    Response.Write(Returnval);
                    Response.End();
                }
                break;
                case "Report_Punctuality":
                if (Request.QueryString["shft"] != null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                }
                if (!IsPostBack)
                {
                    LoadPunctualityReport();
                    Response.Write(Returnval);
                    Response.End();
                }
                break;
        }
      
    }


    #region Shift Not Allocated Report

    /// <summary>
    /// Stores the level header table in session under Ses_rptHeader_ShiftNotAllocated, using an
    /// empty table when ParentLevelid is 0, then runs the not-allocated query. The query result is
    /// only checked for rows and is neither kept nor copied into Returnval.
    /// </summary>
    public void LoadShiftNotAllocatedReport()
    {
        DataSet ds = new DataSet();
        DataTable rptHeader = new DataTable();
        if (System.Convert.ToInt16(ParentLevelid) != 0)
        {
            rptHeader = rptEmp.getHeader((int)System.Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_ShiftNotAllocated"] = rptHeader;
        }
        else
        {
            Session["Ses_rptHeader_ShiftNotAllocated"] = rptHeader;
        }

        ds = rptEmp.SelectNotAllocationReport(dtFrom, dtTo, employeeName, Level, empId, EmployeeCategory, EmployeeType, System.Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, (int)System.Convert.ToInt16(ParentLevelid), System.Convert.ToInt32(Designation), Gender, Convert.ToInt64(strEmpAutoId));
        // Reads Tables[0] directly, so the query must return at least one table; zero rows
        // registers the localized alert as a startup script.
        if (ds.Tables[0].Rows.Count <= 0)
        {
            blnCheckDataExits = false;
            string strScript = "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
            strScript = strScript + "</script>";
            Page.RegisterStartupScript("DisplayMessage", strScript);

        }
    }
    #endregion Shift Not Allocated Report
    #region Absent Report
    /// <summary>
    /// Builds Returnval from two result tables: the first cell of the first table minus its last
    /// character, joined by ~ to the first cell of the second table. For example, "a,b," and "7"
    /// give "a,b~7". It passes the constant 2 and ContAbsentDays after the employee auto id.
    /// </summary>
    public void LoadAbsentReport()
    {
        dsEmp = rptEmp.SelectAbsent(dtFrom, dtTo, empId, shft, employeeName, Level, EmployeeCategory, EmployeeType, System.Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, (int)System.Convert.ToInt16(ParentLevelid), System.Convert.ToInt32(Designation), Gender, absentType, Convert.ToInt64(strEmpAutoId),2,ContAbsentDays);

        // The guard covers both a missing table named Table and an empty one; when the first table
        // carries that default name, Tables[0] below is the same table.
        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            string strScript = "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
            strScript = strScript + "</script>";
            Page.RegisterStartupScript("DisplayMessage", strScript);
            return;
        }
        
        Returnval = dsEmp.Tables[0].Rows[0][0].ToString();
        // An empty first cell counts as no data. This check also guarantees at least one character
        // for the Remove below, which would throw on an empty string.
        if (Returnval == string.Empty)
        {
            blnCheckDataExits = false;
            string strScript = "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
            strScript = strScript + "</script>";
            Page.RegisterStartupScript("DisplayMessage", strScript);
            return;
        }

        Returnval = Returnval.Remove(Returnval.Length - 1);
        // The second table must exist and have at least one row, otherwise this line throws.
        Returnval = Returnval + "~" + dsEmp.Tables[1].Rows[0][0].ToString();

        
    }
    
    #endregion Absent Report
    #region Late Entry Report

    /// <summary>
    /// Reads the optional MinExceptHours parameter and passes an empty string when it is absent. It
    /// runs the late-instance query with a constant 0 and the Int64 strEmpAutoId, and Returnval
    /// becomes the first cell of the first table, unchanged.
    /// </summary>
    public void LoadLateEntryReport()
    {
        System.Data.DataSet dsEmpLateEntry = new System.Data.DataSet();
        string minExceptedHrs = "";      
        if (Request.QueryString["MinExceptHours"] != null)
        {
            minExceptedHrs = System.Convert.ToString(Request.QueryString["MinExceptHours"]);
        }
        dsEmpLateEntry = rptEmp.SelectLateInstanceReport(empId, Level, dtFrom, dtTo, employeeName, shft, EmployeeCategory, EmployeeType, System.Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, (int)System.Convert.ToInt16(ParentLevelid), System.Convert.ToInt32(Designation), Gender, Convert.ToInt64(strEmpAutoId), 0, minExceptedHrs);


        if (dsEmpLateEntry.Tables["Table"] == null || dsEmpLateEntry.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            string strScript = "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
            strScript = strScript + "</script>";
            Page.RegisterStartupScript("DisplayMessage", strScript);
            return;
        }
        Returnval = "";
        Returnval = dsEmpLateEntry.Tables[0].Rows[0][0].ToString();
      
    }
    #endregion Late Entry Report

    #region Early Exit Report

    /// <summary>
    /// Same shape as the Late Entry loader, but the employee argument is the session EmpAutoID
    /// parsed as Int32 rather than strEmpAutoId, so ReportsBasedOn has no effect here;
    /// Convert.ToInt32 of a missing session value gives 0.
    /// </summary>
    public void LoadEarlyExitReport()
    {
        System.Data.DataSet dsEmpEarlyExit = new System.Data.DataSet();
        string minExceptedHrs = "";           
        if (Request.QueryString["MinExceptHours"] != null)
        {
            minExceptedHrs = System.Convert.ToString(Request.QueryString["MinExceptHours"]);
        } 
              
        dsEmpEarlyExit = rptEmp.SelectEarlyOutReportNew(dtFrom, dtTo, empId, shft, employeeName, Level, EmployeeCategory, EmployeeType, System.Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, (int)System.Convert.ToInt16(ParentLevelid), System.Convert.ToInt32(Designation), Gender, 0, minExceptedHrs, Convert.ToInt32(Session["EmpAutoID"]));


        if (dsEmpEarlyExit.Tables["Table"] == null || dsEmpEarlyExit.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            string strScript = "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
            strScript = strScript + "</script>";
            Page.RegisterStartupScript("DisplayMessage", strScript);
            return;
        }
        Returnval = "";
        Returnval = dsEmpEarlyExit.Tables[0].Rows[0][0].ToString();
    }

    #endregion Early Exit Report

    #region Early Entry Report

    /// <summary>
    /// Mirrors the Early Exit loader: optional MinExceptHours, the session EmpAutoID as Int32, and
    /// the first cell of the first table as Returnval.
    /// </summary>
    public void LoadEarlyEntryReport()
    {
        System.Data.DataSet dsEarlyEntry = new System.Data.DataSet();
        string minExceptedHrs = "";        
        if (Request.QueryString["MinExceptHours"] != null)
        {
            minExceptedHrs = System.Convert.ToString(Request.QueryString["MinExceptHours"]);
        }
        dsEarlyEntry = rptEmp.SelectEarlyEntryReport(empId, Level, dtFrom, dtTo, employeeName, shft, EmployeeCategory, EmployeeType, System.Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, (int)System.Convert.ToInt16(ParentLevelid), System.Convert.ToInt32(Designation), Gender, 0, minExceptedHrs, Convert.ToInt32(Session["EmpAutoID"]));        

        if (dsEarlyEntry.Tables["Table"] == null || dsEarlyEntry.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            string strScript = "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
            strScript = strScript + "</script>";
            Page.RegisterStartupScript("DisplayMessage", strScript);
            return;
        }
        Returnval = "";
        Returnval = dsEarlyEntry.Tables[0].Rows[0][0].ToString();

    }
    #endregion Early Entry Report

    #region Discrepancy Report

    /// <summary>
    /// Passes two constant zeros after Gender and no employee auto id; Returnval is the first cell
    /// of the first table.
    /// </summary>
    public void LoadDiscrepancyReport()
    {
        System.Data.DataSet ds = new System.Data.DataSet();
        ds = rptEmp.SelectDiscrepancy(dtFrom, dtTo, empId, shft, employeeName, Level, EmployeeCategory, EmployeeType, System.Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, (int)System.Convert.ToInt16(ParentLevelid), System.Convert.ToInt32(Designation), Gender, 0, 0);


        if (ds.Tables["Table"] == null || ds.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            string strScript = "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
            strScript = strScript + "</script>";
            Page.RegisterStartupScript("DisplayMessage", strScript);
            return;
        }
 
        Returnval = "";
        Returnval = ds.Tables[0].Rows[0][0].ToString();
       
    }

    #endregion Discrepancy Report
    #region Summary Report
    /// <summary>
    /// Uses only dtFrom, the session user group, ParentLevelid, shft, a constant 0 and the session
    /// EmpAutoID; dtTo and the employee filters read in Page_Load play no part.
    /// </summary>
    public void LoadSummaryReport()
    {
        DataSet ds = new DataSet();



        ds = rptEmp.SelectSummaryReport(dtFrom, System.Convert.ToString(Session["UserGroupName"]), (int)System.Convert.ToInt16(ParentLevelid), shft, 0,Convert.ToInt32(Session["EmpAutoID"]));


        if (ds.Tables["Table"] == null || ds.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            string strScript = "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
            strScript = strScript + "</script>";
            Page.RegisterStartupScript("DisplayMessage", strScript);
            return;
        }

        Returnval = "";
        Returnval = ds.Tables[0].Rows[0][0].ToString();
        
    }
    #endregion Summary Report

    #region punctuality Report
    /// <summary>
    /// Passes strEmpAutoId as Int64 and a constant 0; Returnval is the first cell of the first
    /// table as it stands.
    /// </summary>
    public void LoadPunctualityReport()
    {
        DataSet ds = new DataSet();
        ds = rptEmp.SelectPunctuality(dtFrom, dtTo, empId, shft, employeeName, Level, EmployeeCategory, EmployeeType, System.Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, (int)System.Convert.ToInt16(ParentLevelid), System.Convert.ToInt32(Designation), Gender, Convert.ToInt64(strEmpAutoId),0);

        if (ds.Tables["Table"] == null || ds.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            string strScript = "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
            strScript = strScript + "</script>";
            Page.RegisterStartupScript("DisplayMessage", strScript);
            return;
        }
     
        Returnval = "";
        Returnval = ds.Tables[0].Rows[0][0].ToString();
    }
    #endregion punctuality Report
}
