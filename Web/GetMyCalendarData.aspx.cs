/*
 * Serves comma-separated calendar, leave and attendance text for the employee in session. The
 * first query-string key recognised picks one handler. Each handler fills the shared strMycalendar
 * field through objDash, and Page_Load writes that field and ends the response, so a request with
 * no recognised key gets an empty body. The day calendar packs daily rows and monthly summary rows
 * into one string split by '#', while the user and team handlers pass through one prebuilt
 * MyCalendarOutput value. On the ShiftDate and individualUsers paths, MyCalendarEmployeeIDSelected
 * takes the place of EmpAutoID when it is set.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using DataAccessLayer;
using CrystalDecisions.Web;
using CrystalDecisions.Shared;
using System.Web.Mail;
using DuoVia.FuzzyStrings;
using Base;


using CrystalDecisions.CrystalReports.Engine;

using System.Net.Mail;

using System.Net.Security;
public partial class GetMyCalendarData : Base.BasePage
{
    #region Variables

    private ResourceManager rm;
    private CultureInfo ci;

    private cls_Common objCommon = new cls_Common();

    ReportDocument rptDoc = new ReportDocument();
    GetReports rptEmp = new GetReports();
    HeaderInformation hdrTable = new HeaderInformation();
    Rpt_Common rptcommon = new Rpt_Common();
    EmailConfiguration objEmailConfiguration = new EmailConfiguration();
    /// <summary>
    /// Set from the ShiftDate query value in Page_Load before GetMycalendar or GetMycalendars reads
    /// it; no other handler uses it.
    /// </summary>
    String strShiftDate = String.Empty;
    /// <summary>
    /// Data source for every handler here; each one reads its DataSet through this object.
    /// </summary>
    Dashboard objDash = new Dashboard();
    /// <summary>
    /// Response body built by whichever handler runs. It starts empty for each page instance, so
    /// handlers append to it, and Page_Load writes it once, or twice on the selected-employee
    /// ShiftDate path.
    /// </summary>
    String strMycalendar = String.Empty;


    String EmpLeavPoliy = String.Empty;
    #endregion
    protected override void Page_Load(object sender, EventArgs e)
    {

        System.GC.Collect();
        base.Page_Load(sender, e);
        // The session's active language code is used as the resource base name looked up in
        // App_GlobalResources.
        string strRLangCode = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(strRLangCode, Assembly.Load("App_GlobalResources"));
            
        ci = Thread.CurrentThread.CurrentCulture;



        // Keys are tested in this fixed order and only the first one present is served; a request
        // carrying both Team and chkDateEvent runs only TeamCalendar.
        if (Request.QueryString["ShiftDate"] != null)
        {
            // When an employee is selected in session, this branch replies with that employee's
            // day calendar followed by the prebuilt calendar output, with no separator between the
            // two.
            if (Convert.ToString(Session["MyCalendarEmployeeIDSelected"]) != String.Empty)
            {
                strShiftDate = Convert.ToString(Request.QueryString["ShiftDate"]);
                GetMycalendars();
                Response.Write(strMycalendar);
                // IndividualUsers replaces strMycalendar only when it gets a row; with no row, the
                // day calendar text is written a second time.
                IndividualUsers();
                Response.Write(strMycalendar);
                // Response.End stops the request by throwing ThreadAbortException, so the shared
                // write at the end of Page_Load does not run for this branch.
                Response.End();
            }
            else
            {
                strShiftDate = Convert.ToString(Request.QueryString["ShiftDate"]);
                GetMycalendar();

            }
        }
        else if (Request.QueryString["individualUser"] != null)
        {

            IndividualUser();
        }
        else if (Request.QueryString["chkLeavePolicyDate"] != null)
        {

            CheckLeavePolicy();
        }
        else if (Request.QueryString["Team"] != null)
        {

            TeamCalendar();
        }
        else if (Request.QueryString["chkDateEvent"] != null)
        {

            checkEvent();
        }
        else if (Request.QueryString["chkODDateEvent"] != null)
        {

            OD();
        }

        else if (Request.QueryString["individualUsers"] != null)
        {
            IndividualUsers();

        }
        // Every other path ends here, including a request with no recognised key, where the empty
        // strMycalendar gives an empty body.
        Response.Write(strMycalendar);
        Response.End();
    }

    /// <summary>
    /// Asks for OD-type records for the date in chkODDateEvent and the session employee. For each
    /// row it appends Type, LeaveType_id and Leave_SessionFrom, each followed by a comma. An
    /// exception is swallowed, so the reply holds whatever rows were appended before it.
    /// </summary>
    private void OD()
    {
        try
        {
            DataSet ds = new DataSet();
            
            ds = objDash.GetIndividualEmployeeLeavePolicy(Convert.ToString(Request.QueryString["chkODDateEvent"]), Convert.ToString(Session["EmpAutoID"]), "OD");

            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {

                        strMycalendar = strMycalendar +
                                    Convert.ToString(dr["Type"]) + ","+
                                    Convert.ToString(dr["LeaveType_id"]) + ","+
                                   
                                    Convert.ToString(dr["Leave_SessionFrom"]) + ",";


                       
                    }

                }
            }
        }
        catch (Exception ex)
        {

        }

    }

    /// <summary>
    /// Writes seven values per leave application row, comma-terminated. Commas in Reason become
    /// spaces, so they cannot shift the later fields for the client.
    /// </summary>
    private void checkEvent()
    {
        try
        {
            DataSet ds = new DataSet();
            // Same query as OD, but with type LA and the date from chkDateEvent; a failure is
            // swallowed and the rows appended so far are returned.
            ds = objDash.GetIndividualEmployeeLeavePolicy(Convert.ToString(Request.QueryString["chkDateEvent"]), Convert.ToString(Session["EmpAutoID"]), "LA");

            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {

                        strMycalendar = strMycalendar +
                                    Convert.ToString(dr["Type"]) + "," +
                                    Convert.ToString(dr["LeaveType_id"]) + "," +
                                                 
                                    Convert.ToString(dr["Leave_SessionFrom"]) + "," +
                                     Convert.ToString(dr["Leave_SessionTo"]) + "," +
                                     Convert.ToString(dr["NumberOfDays"]) + "," +
                                     Convert.ToString(dr["Reason"]).Replace(",", " ") + "," +
                                     Convert.ToString(dr["LeaveApplication_Id"]) + ",";


                      
                    }

                }
            }
        }
        catch (Exception ex)
        {

        }

    }

    /// <summary>
    /// Appends four comma-terminated values per LP row: policy id, employee id, year setting id and
    /// the special-rights flag. Two rows give eight values and a trailing comma. Unlike OD and
    /// checkEvent, a failure is rethrown instead of returning partial text.
    /// </summary>
    private void CheckLeavePolicy()
    {

        try
        {
            DataSet ds = new DataSet();
            ds = objDash.GetIndividualEmployeeLeavePolicy(Convert.ToString(Request.QueryString["chkLeavePolicyDate"]), Convert.ToString(Session["EmpAutoID"]), "LP");

            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {

                        strMycalendar = strMycalendar +
                                    Convert.ToString(dr["LeavePolicy_Id"]) + "," +
                                    Convert.ToString(dr["EmployeeId"]) + "," +      
                                    Convert.ToString(dr["YearSettingId"]) + "," +
                                    Convert.ToString(dr["hasSpecialRights"]) + ",";


                      
                    }

                }
            }
        }
        catch (Exception ex)
        {

            throw ex;
        }




    }

    /// <summary>
    /// Builds the day calendar for MyCalendarEmployeeIDSelected as two sections split by '#':
    /// eleven values per row of the first table, then seven per row of the second, each section
    /// with its final comma removed. It needs a second table whenever the first has rows; without
    /// it the indexer throws, and the caught exception leaves the text ending in '#'.
    /// </summary>
    private void GetMycalendars()
    {
        try
        {
            DataSet ds = new DataSet();
            ds = objDash.GetMyCalendarDataforIndividual(strShiftDate, Convert.ToString(Session["MyCalendarEmployeeIDSelected"]));
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {

                        strMycalendar = strMycalendar +
                                    Convert.ToString(dr["Date"]) + "," +
                                    Convert.ToString(dr["ShiftName"]) + "," +
                                    Convert.ToString(dr["hrsWork"]) + "," +
                                    Convert.ToString(dr["InTime"]) + "," +
                                    Convert.ToString(dr["OutTime"]) + "," +
                                    Convert.ToString(dr["LateIn"]) + "," +
                                    Convert.ToString(dr["EarlyOut"]) + "," +
                                    Convert.ToString(dr["LunchHrs"]) + "," +
                                    Convert.ToString(dr["AttendanceData"]) + "," +
                                    Convert.ToString(dr["Shift_TotalWorkingHours"]) + "," +
                                    Convert.ToString(dr["BrackHrs"]) + ",";

                    }
                    // Drops the trailing comma of the last daily row; the string cannot be empty
                    // here because this block runs only with at least one row.
                    strMycalendar = strMycalendar.Substring(0, strMycalendar.Length - 1);
                    strMycalendar = strMycalendar + "#";
                    foreach (DataRow drc in ds.Tables[1].Rows)
                    {

                        // The sixth value is the sum of the five counts: Present 20, Absent 2,
                        // Leave 1, Holiday 2 and WeeklyOff 5 give 30.
                        strMycalendar = strMycalendar +
                                    Convert.ToString(drc["Present"]) + "," +
                                    Convert.ToString(drc["Absent"]) + "," +
                                    Convert.ToString(drc["Leave"]) + "," +
                                    Convert.ToString(drc["Holiday"]) + "," +
                                    Convert.ToString(drc["WeeklyOff"]) + "," +

                                    Convert.ToString(Convert.ToDecimal(drc["Present"]) + Convert.ToDecimal(drc["Absent"]) + Convert.ToDecimal(drc["Leave"]) + Convert.ToDecimal(drc["Holiday"])
                                    + Convert.ToDecimal(drc["WeeklyOff"])) + "," +
                                    Convert.ToString(drc["MonthName"]) + ",";
                    }
                    // If the second table has no rows, this cut removes the '#' itself, leaving
                    // only the daily section.
                    strMycalendar = strMycalendar.Substring(0, strMycalendar.Length - 1);

                }
                else
                {
                    // No daily rows gives an empty reply, even when the summary table has rows.
                    strMycalendar = "";
                }
            }
            else
            {
                strMycalendar = "";
            }
        }
        catch (Exception ex)
        {

        }

    }
    /// <summary>
    /// Same two-section format as GetMycalendars, but for the logged-in employee in EmpAutoID;
    /// Page_Load uses it when no employee is selected.
    /// </summary>
    private void GetMycalendar()
    {
        try
        {
            DataSet ds = new DataSet();
            ds = objDash.GetMyCalendarDataforIndividual(strShiftDate, Convert.ToString(Session["EmpAutoID"]));
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {

                        strMycalendar = strMycalendar +
                                    Convert.ToString(dr["Date"]) + "," +
                                    Convert.ToString(dr["ShiftName"]) + "," +
                                    Convert.ToString(dr["hrsWork"]) + "," +
                                    Convert.ToString(dr["InTime"]) + "," +
                                    Convert.ToString(dr["OutTime"]) + "," +
                                    Convert.ToString(dr["LateIn"]) + "," +
                                    Convert.ToString(dr["EarlyOut"]) + "," +
                                    Convert.ToString(dr["LunchHrs"]) + "," +
                                    Convert.ToString(dr["AttendanceData"]) + "," +
                                    Convert.ToString(dr["Shift_TotalWorkingHours"]) + "," +
                                    Convert.ToString(dr["BrackHrs"]) + ",";

                    }
                    strMycalendar = strMycalendar.Substring(0, strMycalendar.Length - 1);
                    strMycalendar = strMycalendar + "#";
                    foreach (DataRow drc in ds.Tables[1].Rows)
                    {

                        strMycalendar = strMycalendar +
                                    Convert.ToString(drc["Present"]) + "," +
                                    Convert.ToString(drc["Absent"]) + "," +
                                    Convert.ToString(drc["Leave"]) + "," +
                                    Convert.ToString(drc["Holiday"]) + "," +
                                    Convert.ToString(drc["WeeklyOff"]) + "," +

                                    Convert.ToString(Convert.ToDecimal(drc["Present"]) + Convert.ToDecimal(drc["Absent"]) + Convert.ToDecimal(drc["Leave"]) + Convert.ToDecimal(drc["Holiday"])
                                    + Convert.ToDecimal(drc["WeeklyOff"])) + "," +
                                    Convert.ToString(drc["MonthName"]) + ",";
                    }
                    strMycalendar = strMycalendar.Substring(0, strMycalendar.Length - 1);

                }
                else
                {
                    strMycalendar = "";
                }
            }
            else
            {
                strMycalendar = "";
            }
        }
        catch (Exception ex)
        {

        }

    }



    /// <summary>
    /// Passes through the first row's MyCalendarOutput for the session user's group and id. With no
    /// table or row, strMycalendar stays empty. Exceptions are not caught here, so they propagate
    /// out of Page_Load.
    /// </summary>
    private void IndividualUser()
    {
        DataSet ds = new DataSet();
        ds = objDash.GetMyCalendarData(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["EmpAutoID"]));
        if (ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                strMycalendar = Convert.ToString(ds.Tables[0].Rows[0]["MyCalendarOutput"]);
            }
        }
    }

    /// <summary>
    /// Same pass-through as IndividualUser, but for the selected employee when
    /// MyCalendarEmployeeIDSelected is non-empty, otherwise for EmpAutoID; the group name still
    /// comes from the session user.
    /// </summary>
    private void IndividualUsers()
    {
        DataSet ds = new DataSet();
        String autoId = Convert.ToString(Session["MyCalendarEmployeeIDSelected"]);
        String emp = "";
        if(autoId!="")
        {
            emp = autoId; 
        }
        else
        {
            emp = Convert.ToString(Session["EmpAutoID"]);

        }
        ds = objDash.GetMyCalendarData(Convert.ToString(Session["UserGroupName"]), emp);

        if (ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                strMycalendar = Convert.ToString(ds.Tables[0].Rows[0]["MyCalendarOutput"]);
            }
        }
    }


    /// <summary>
    /// Passes through the team variant of MyCalendarOutput for the session user's group and id,
    /// leaving strMycalendar unchanged when nothing comes back.
    /// </summary>
    private void TeamCalendar()
    {
        DataSet ds = new DataSet();
        ds = objDash.GetMyCalendarDataTeam(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["EmpAutoID"]));
        if (ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                strMycalendar = Convert.ToString(ds.Tables[0].Rows[0]["MyCalendarOutput"]);
            }
        }
    }









}
