/*
 * Declares the state of a Crystal Reports viewer page: its head, form and report viewer controls,
 * a set of DataTables that start out empty, and integer and string fields holding report options,
 * with no methods shown that fill or read them.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessAccessLayer.Masters.Transactions;
using BusinessAccessLayer.Masters;
using BusinessAccessLayer.Masters.Settings;
using System.Resources;
using System.Globalization;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Web;
using CrystalDecisions.Shared;
using BusinessAccessLayer.Masters.Reports;
using BusinessAccessLayer.Masters.Transactions_Employee;
using BusinessAccessLayer.MultiLingual;
using NPOI.HSSF.Util;


public partial class Reports_ReportViewer : Base.BasePage
{
    /// <summary>
    /// ASP.NET assigns protected fields like these to the markup controls whose IDs match their
    /// names.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected CrystalDecisions.Web.CrystalReportViewer rptViewer;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Each table is created empty along with the page, so reading one before it is filled gives
    /// zero rows rather than a null reference.
    /// </summary>
    public DataTable dtHdr = new DataTable();
    public DataTable dtSource = new DataTable();
    public DataTable dtSource1 = new DataTable();
    public DataTable dtSourceDetails = new DataTable();
    public DataTable rptHeader = new DataTable();
    public DataTable rptHeaderLabels = new DataTable();
    public DataTable dtMovShiftNotAllocated = new DataTable();
    public DataTable dtSourceShift = new DataTable();
    public DataTable dtMontlyAttendance2 = new DataTable();


    ResourceManager rm;
    CultureInfo ci;


    /// <summary>
    /// Until assigned, these integers hold zero and the string fields below hold null.
    /// </summary>
    int shft;
    int rptType;
    int ContAbsentDays;
    int YrSettingID;
    int absentType;
    int EmployeeCategory;
    int EmployeeType;
    int NoOfDays;
    int Designation;
    int AllSwipesReportType;
    int RawDataDashboard;
    int ProcessType;


    private string rptFileName;
    private int ParentLevelid;
    private string dtFrom;
    private string dtTo;
    private string UserGroupName;
    private string GradeLevel;

    private string ReportName;

    private string Normal;

    private string Status;

    private string LeaveType;

    private string MinWorkHours;

    private string EmpStatus;
    private string TableDescription;

    private string Operation;
    private string MonthClosureId;

    private string YearSettingsId;
    private string DeviceId;
    private string dtIntime;
    private string dtOutTime;

    private int MonthlydataLoading;

    private int chkunplan;
    /// <summary>
    /// This is the same DataTable type as above, and like them it starts out empty.
    /// </summary>
    public System.Data.DataTable dtMonthName = new System.Data.DataTable();
}
