/*
 * Turns tables that report pages stored in session into a Crystal Reports document shown in the
 * page's viewer. LoadReport first sets viewer-level format parameters, then copies the session
 * entries for the named report into page fields such as rptFileName, dtHdr, dtSource and
 * rptHeader, leaving a field unchanged when its entry is absent. Several report names then load
 * their layout, bind tables by name, set document parameters and return early. Every other name
 * runs a shared path that binds Header, Table and Table_1, adds extra tables chosen by substrings
 * of the file name, sets parameters and hands rptDoc to rptViewer. Everything it reads must
 * already be in session or in the page fields, and order matters, because a later parameter value
 * or viewer collection replaces an earlier one.
 */
using System;
using System.Data;
using CrystalDecisions.Shared;
using System.Web.SessionState;

public partial class Reports_ReportViewer : Base.BasePage, IRequiresSessionState
{
    #region-------------------------Reports----------------------------------
    /// <summary>
    /// Builds the chosen report from tables the report pages left in session under keys named after
    /// the report. It binds them to rptDoc by table name, sets format parameters and shows the
    /// result in rptViewer. Each early-return block handles a layout whose table names differ from
    /// the shared Header, Table and Table_1 pattern.
    /// </summary>
    public void LoadReport(string strReportName)
    {
        // Empty by default, so the row count check further down skips the Table1 bind unless
        // MonthlyAttendanceDetail stored rows for it.
        DataTable dt2 = new DataTable();

        // The Leave, UnPlanedLeaveReport and DeviationWorkHours layouts do not get the
        // viewer-level DtFormat and TimeFormat. The leave layouts add their own parameter further
        // down.
        if (strReportName != "Leave" && strReportName != "UnPlanedLeaveReport" && strReportName != "DeviationWorkHours")
        {
            // The viewer collection is built from the session format strings. Convert.ToString on
            // an absent session entry returns an empty string, so a missing MDateFormat gives
            // DtFormat a value of "" rather than throwing.
            ParameterFields paraFields = new ParameterFields();
            ParameterField paraField = new ParameterField();
            ParameterDiscreteValue paraDisVal = new ParameterDiscreteValue();
            paraField.Name = "DtFormat";
            paraDisVal.Value = Convert.ToString(Session["MDateFormat"]);
            paraField.CurrentValues.Add(paraDisVal);
            paraFields.Add(paraField);

            // TimeFormat follows the same rule as DtFormat: an absent MTimeFormat entry becomes an
            // empty string, and the value goes into the same collection so both parameters reach
            // the viewer together.
            ParameterField paraField1 = new ParameterField();
            ParameterDiscreteValue paraDisVal1 = new ParameterDiscreteValue();
            paraField1.Name = "TimeFormat";
            paraDisVal1.Value = Convert.ToString(Session["MTimeFormat"]);
            paraField1.CurrentValues.Add(paraDisVal1);
            paraFields.Add(paraField1);
            // Assigning here replaces any parameter collection the viewer already had. The
            // EmployeeInOut block below can replace this one again.
            rptViewer.ParameterFieldInfo = paraFields;
        }

        // This table is replaced only for EmployeeInOut, and it is read only by the EmployeeInOut
        // Table1 bind in the shared path.
        DataTable dt_SummaryShift = new DataTable();

        if (strReportName == "EmployeeInOut")
        {
            // The as cast yields null instead of throwing when sessTable3 is absent or holds
            // something other than a DataTable, so the later Table1 bind for EmployeeInOut can
            // receive null.
            dt_SummaryShift = Session["sessTable3"] as DataTable;

            // This applies only to EmployeeInOut when the report type is not Summary and a session
            // report type exists. It replaces the viewer collection set above with FromDate,
            // ToDate, Display and DtFormat. TimeFormat is not in this collection.
            if (strReportType != "Summary" && Convert.ToString(Session["strReportType"]) != string.Empty)
            {
                // strReportType is a page field, while Display below takes the session value of
                // the same name, so the two can differ; the check above needs both to pass.
                ParameterFields paraFields1 = new ParameterFields();
                ParameterField paraField1 = new ParameterField();
                ParameterDiscreteValue paraDisVal1 = new ParameterDiscreteValue();
                paraField1.Name = "DtFormat";
                paraDisVal1.Value = Convert.ToString(Session["MDateFormat"]);
                paraField1.CurrentValues.Add(paraDisVal1);
                paraFields1.Add(paraField1);

                // FromDate gets the raw object from the first header row, not a string, unlike the
                // Details branch near the end, which passes dtFrom through Convert.ToString.
                ParameterField paraField2 = new ParameterField();
                ParameterDiscreteValue paraDisVal2 = new ParameterDiscreteValue();
                paraField2.Name = "FromDate";
                // dtHdr is read before the switch below assigns it, so it still holds whatever the
                // page set earlier. If it is null, FromDate and ToDate stay without a value.
                // Rows[0] throws if the table has no rows.
                if (dtHdr != null)
                {
                    paraDisVal2.Value = dtHdr.Rows[0]["FromDate"];
                }
                paraField2.CurrentValues.Add(paraDisVal2);
                paraFields1.Add(paraField2);

                // ToDate is read from the same first header row as FromDate, so both come from one
                // dtHdr and share its null and empty-row behaviour.
                ParameterField paraField3 = new ParameterField();
                ParameterDiscreteValue paraDisVal3 = new ParameterDiscreteValue();
                paraField3.Name = "ToDate";
                if (dtHdr != null)
                {
                    paraDisVal3.Value = dtHdr.Rows[0]["ToDate"];
                }
                paraField3.CurrentValues.Add(paraDisVal3);
                paraFields1.Add(paraField3);

                // Display repeats the session report type that the condition above already
                // required to be non-empty.
                ParameterField paraField4 = new ParameterField();
                ParameterDiscreteValue paraDisVal4 = new ParameterDiscreteValue();
                paraField4.Name = "Display";
                paraDisVal4.Value = Convert.ToString(Session["strReportType"]);
                paraField4.CurrentValues.Add(paraDisVal4);
                paraFields1.Add(paraField4);
                rptViewer.ParameterFieldInfo = paraFields1;
            }
            // The EmployeeInOut case in the switch overwrites this source when its own session
            // entry exists.
            dtSource = Session["SessTable2"] as DataTable;
        }

        // Each case copies a session entry only when it is not null. A missing entry leaves the
        // field as the page already had it, so a stale table or file name can carry into the bind.
        // Each cast throws if the stored object is not a DataTable.
        switch (strReportName)
        {
           
            #region--------------------- Others --------------------

            // ---------------------------------------Nearest Shift Day Wise Report
            case "NearestShift":
                // NearestShift builds its keys from fixed prefixes plus the report name. It has no
                // block of its own below, so it runs the shared path, binding Header, Table and
                // Table_1 and receiving DtFormat, TimeFormat and UTCDateTime on the document.
                if (Session["Ses_rptFileName_NearestShift"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_NearestShift"]);
                }

                if (Session["Ses_dtHdr_NearestShift"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_NearestShift"];
                }

                if (Session["Ses_dtSource_NearestShift"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_NearestShift"];
                }

                if (Session["Ses_rptHeader_NearestShift"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_NearestShift"];
                }
                break;
            // DailyDeviation also goes through the shared path. Its layout gets only Header, Table
            // and Table_1 unless its stored file name contains one of the substrings the shared
            // path checks for extra tables.
            case "DailyDeviation":
                if (Session["Ses_rptFileName_DailyDeviation"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_DailyDeviation"]);
                }

                if (Session["Ses_dtHdr_DailyDeviation"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_DailyDeviation"];
                }

                if (Session["Ses_dtSource_DailyDeviation"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_DailyDeviation"];
                }

                if (Session["Ses_rptHeader_DailyDeviation"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_DailyDeviation"];
                }
                break;
            // Its keys end in Deviation, not the full case name. Although the first block skips
            // it, the shared path still sets DtFormat, TimeFormat and UTCDateTime on the document,
            // so its layout must define all three.
            case "DeviationWorkHours":
                if (Session["Ses_rptFileName_Deviation"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_Deviation"]);
                }

                if (Session["Ses_dtHdr_Deviation"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_Deviation"];
                }

                if (Session["Ses_dtSource_Deviation"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_Deviation"];
                }
                if (Session["Ses_rptHeader_Deviation"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_Deviation"];
                }
                break;
            // -----------------------------------09-03-2018 Count Factor Working Days---------------------
            case "CountfactorWorkingdays":

                // These four fields are the only inputs the CountfactorWorkingdays block below
                // binds, and that block returns before the shared path runs.
                if (Session["Ses_rptFileName_CountfactorWorkingdays"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_CountfactorWorkingdays"]);
                }

                if (Session["Ses_dtHdr_CountfactorWorkingdays"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_CountfactorWorkingdays"];
                }

                if (Session["Ses_dtSource_CountfactorWorkingdays"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_CountfactorWorkingdays"];
                }
                if (Session["Ses_rptHeader_CountfactorWorkingdays"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_CountfactorWorkingdays"];
                }
                break;
            // Unlike MonthlyAttendance, this name is not part of the early MonthlyAttendance
            // block, so it never binds a second source table and goes through the shared path.
            case "GeneralMonthlyAttendance":

                if (Session["Ses_rptFileName_GeneralMonthlyAttendance"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_GeneralMonthlyAttendance"]);
                }

                if (Session["Ses_dtHdr_GeneralMonthlyAttendance"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_GeneralMonthlyAttendance"];
                }

                if (Session["Ses_dtSource_GeneralMonthlyAttendance"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_GeneralMonthlyAttendance"];
                }

                if (Session["Ses_rptHeader_GeneralMonthlyAttendance"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_GeneralMonthlyAttendance"];
                }
                break;
            // -------------------------------------WeeklyHoursWorked_Angler--------------------------

            case "WeeklyWorkHours_Angler":
                // This report reads the same Cumulative session keys as WeeklyWorkHours. Which
                // layout is used depends only on the stored file name.
                if (Session["Ses_rptFileName_Cumulative"] != null)
                {
                    // Unlike the WeeklyWorkHours case, this one does not read the Cumulative
                    // details key into dtSourceDetails, so the first Details bind in the shared
                    // path uses whatever that field already held, before the reload step rebinds
                    // it from another session entry.
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_Cumulative"]);
                }

                if (Session["Ses_dtHdr_Cumulative"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_Cumulative"];
                }

                if (Session["Ses_dtSource_Cumulative"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_Cumulative"];
                }

                if (Session["Ses_rptHeader_Cumulative"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_Cumulative"];
                }
                break;
            // Payslip has a block below that binds and then carries on without returning, so the
            // shared path loads the same file again and rebinds Header, Table and Table_1 from
            // these same fields.
            case "Payslip":
                if (Session["Ses_rptFileName_Payslip"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_Payslip"]);
                }
                if (Session["Ses_dtHdr_PaySlip"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_PaySlip"];
                }
                if (Session["Ses_dtSource_Payslip"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_Payslip"];
                }
                if (Session["Ses_rptHeader_Payslip"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_Payslip"];
                }
                break;
            // -------------------------------------EmployeeInOut-------------------------
            case "EmployeeInOut":
                // dtSource was already set from SessTable2 above. This copy wins only when its own
                // key is present, so with SessTable2 present and this key absent, the SessTable2
                // rows are shown.
                if (Session["Ses_rptFileName_EmployeeInOut"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_EmployeeInOut"]);
                }

                if (Session["Ses_dtHdr_EmployeeInOut"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_EmployeeInOut"];
                }

                if (Session["Ses_dtSource_EmployeeInOut"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_EmployeeInOut"];
                }

                if (Session["Ses_rptHeader_EmployeeInOut"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_EmployeeInOut"];
                }
                break;
            // LessHoursWorked is a plain case: four keys, the shared path, three bound tables and
            // the three document parameters.
            case "LessHoursWorked":
                if (Session["Ses_rptFileName_LessHoursWorked"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_LessHoursWorked"]);
                }

                if (Session["Ses_dtHdr_LessHoursWorked"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_LessHoursWorked"];
                }

                if (Session["Ses_dtSource_LessHoursWorked"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_LessHoursWorked"];
                }

                if (Session["Ses_rptHeader_LessHoursWorked"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_LessHoursWorked"];
                }
                break;
            // ----------------------------Early Entry---------------------
            case "EarlyEntry":
                {
                    // The braces only add a scope. The case works like the others and falls to the
                    // shared path.
                    if (Session["Ses_rptFileName_EarlyEntry"] != null)
                    {
                        rptFileName = Convert.ToString(Session["Ses_rptFileName_EarlyEntry"]);
                    }

                    if (Session["Ses_dtHdr_EarlyEntry"] != null)
                    {
                        dtHdr = (DataTable)Session["Ses_dtHdr_EarlyEntry"];
                    }

                    if (Session["Ses_dtSource_EarlyEntry"] != null)
                    {
                        dtSource = (DataTable)Session["Ses_dtSource_EarlyEntry"];
                    }

                    if (Session["Ses_rptHeader_EarlyEntry"] != null)
                    {
                        rptHeader = (DataTable)Session["Ses_rptHeader_EarlyEntry"];
                    }
                }
                break;
            // ------------------------------Worked Days---------------------

            case "ForPayroll":
                // The case is named ForPayroll but its keys end in WorkedDaysNew, so the page that
                // prepares this report must write those keys.
                if (Session["Ses_rptFileName_WorkedDaysNew"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_WorkedDaysNew"]);
                }

                if (Session["Ses_dtHdr_WorkedDaysNew"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_WorkedDaysNew"];
                }

                if (Session["Ses_dtSource_WorkedDaysNew"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_WorkedDaysNew"];
                }

                if (Session["Ses_rptHeader_WorkedDaysNew"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_WorkedDaysNew"];
                }
                break;
            // ---------------------------In-Out Report-------------------
            case "InOutReport":
                // InOutReport goes through the shared path like the other plain cases.
                if (Session["Ses_rptFileName_InOutReport"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_InOutReport"]);
                }

                if (Session["Ses_dtHdr_InOutReport"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_InOutReport"];
                }

                if (Session["Ses_dtSource_InOutReport"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_InOutReport"];
                }

                if (Session["Ses_rptHeader_InOutReport"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_InOutReport"];
                }
                break;
            // -----------------------Details---------------------
            case "EmployeeHistory":
                // EmployeeHistory uses the shared path; any extra table depends only on its file
                // name.
                if (Session["Ses_rptFileName_EmployeeHistory"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_EmployeeHistory"]);
                }

                if (Session["Ses_dtHdr_EmployeeHistory"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_EmployeeHistory"];
                }

                if (Session["Ses_dtSource_EmployeeHistory"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_EmployeeHistory"];
                }

                if (Session["Ses_rptHeader_EmployeeHistory"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_EmployeeHistory"];
                }
                break;
            // -------------------------------------All Swipes--------------------------
            case "AllSwipes":
                // AllSwipes and MatchedAllSwipes read separate keys, so preparing one report does
                // not fill the other's fields.
                if (Session["Ses_rptFileName_AllSwipes"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_AllSwipes"]);
                }

                if (Session["Ses_dtHdr_AllSwipes"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_AllSwipes"];
                }

                if (Session["Ses_dtSource_AllSwipes"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_AllSwipes"];
                }
                if (Session["Ses_rptHeader_AllSwipes"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_AllSwipes"];
                }
                break;
            // -------------------------------------Matched All Swipes --------------------------
            case "MatchedAllSwipes":
                // MatchedAllSwipes has its own keys and runs the shared path like AllSwipes.
                if (Session["Ses_rptFileName_MatchedAllSwipes"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_MatchedAllSwipes"]);
                }
                if (Session["Ses_dtHdr_MatchedAllSwipes"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_MatchedAllSwipes"];
                }
                if (Session["Ses_dtSource_MatchedAllSwipes"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_MatchedAllSwipes"];
                }
                if (Session["Ses_rptHeader_MatchedAllSwipes"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_MatchedAllSwipes"];
                }
                break;
            // ------------------------Absentees----------------------------
            case "Absentees":
                {
                    // The braces only add a scope; Absentees runs the shared path.
                    if (Session["Ses_rptFileName_Absentees"] != null)
                    {
                        rptFileName = Convert.ToString(Session["Ses_rptFileName_Absentees"]);
                    }

                    if (Session["Ses_dtHdr_Absentees"] != null)
                    {
                        dtHdr = (DataTable)Session["Ses_dtHdr_Absentees"];
                    }

                    if (Session["Ses_dtSource_Absentees"] != null)
                    {
                        dtSource = (DataTable)Session["Ses_dtSource_Absentees"];
                    }

                    if (Session["Ses_rptHeader_Absentees"] != null)
                    {
                        rptHeader = (DataTable)Session["Ses_rptHeader_Absentees"];
                    }
                }
                break;
            // ---------------------------Late Entry----------------------
            case "LateEntry":
                // LateEntry uses the shared path and receives the three document parameters there.
                if (Session["Ses_rptFileName_LateEntry"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_LateEntry"]);
                }

                if (Session["Ses_dtHdr_LateEntry"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_LateEntry"];
                }

                if (Session["Ses_dtSource_LateEntry"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_LateEntry"];
                }

                if (Session["Ses_rptHeader_LateEntry"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_LateEntry"];
                }
                break;
            // --------------------------Exception-------------------
            case "Exception":
                // These fields feed the Exception block below, which binds the source rows to a
                // table named Exception and returns early.
                if (Session["Ses_rptFileName_Exception"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_Exception"]);
                }

                if (Session["Ses_dtHdr_Exception"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_Exception"];
                }

                if (Session["Ses_dtSource_Exception"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_Exception"];
                }

                if (Session["Ses_rptHeader_Exception"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_Exception"];
                }
                break;
            // ---------------------------------Early Exit------------------
            case "EarlyExit":
                // EarlyExit is a plain case handled by the shared path.
                if (Session["Ses_rptFileName_EarlyExit"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_EarlyExit"]);
                }

                if (Session["Ses_dtHdr_EarlyExit"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_EarlyExit"];
                }

                if (Session["Ses_dtSource_EarlyExit"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_EarlyExit"];
                }
                if (Session["Ses_rptHeader_EarlyExit"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_EarlyExit"];
                }
                break;
            // ------------------------Late Exit----------------------
            case "LateExit":
                // LateExit is a plain case handled by the shared path.
                if (Session["Ses_rptFileName_LateExit"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_LateExit"]);
                }

                if (Session["Ses_dtHdr_LateExit"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_LateExit"];
                }

                if (Session["Ses_dtSource_LateExit"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_LateExit"];
                }

                if (Session["Ses_rptHeader_LateExit"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_LateExit"];
                }
                break;
            // ---------------------------Over Time---------------------
            case "OverTime":
                // OverTime takes its file name from the OverTimeAmount key, and its header and
                // source from the OverTimewithAmount keys. Only rptHeader comes from an OverTime
                // key, so both overtime reports read the same data tables.
                if (Session["Ses_rptFileName_OverTimeAmount"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_OverTimeAmount"]);
                }

                if (Session["Ses_dtHdr_OverTimewithAmount"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_OverTimewithAmount"];
                }

                if (Session["Ses_dtSource_OverTimewithAmount"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_OverTimewithAmount"];
                }

                // If this key is absent, rptHeader keeps whatever value it had before, even though
                // the two other tables come from the OverTimewithAmount keys.
                if (Session["Ses_rptHeader_OverTime"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_OverTime"];
                }
                break;
            // This case reads the same header and source keys as OverTime, so the two differ only
            // in file name and rptHeader.
            case "OverTimewithAmount":
                if (Session["Ses_rptFileName_OverTimewithAmount"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_OverTimewithAmount"]);
                }

                if (Session["Ses_dtHdr_OverTimewithAmount"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_OverTimewithAmount"];
                }

                if (Session["Ses_dtSource_OverTimewithAmount"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_OverTimewithAmount"];
                }

                if (Session["Ses_rptHeader_OverTimewithAmount"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_OverTimewithAmount"];
                }
                break;
            // -----------------Leave ---------------------
            case "Leave":
                // The shared path adds the MonthName table and the IntimationType parameter only
                // when the stored file name contains Rptleave.rpt.
                if (Session["Ses_rptFileName_Leave"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_Leave"]);
                }
                if (Session["Ses_dtHdr_Leave"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_Leave"];
                }
                if (Session["Ses_dtSource_Leave"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_Leave"];
                }
                if (Session["Ses_rptHeader_Leave"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_Leave"];
                }
                break;
            // DetailedAttendance is the only case that fills rptHeaderLabels. Those labels are
            // used only when the report reaches the shared path, which happens only when the
            // canteen page is not licensed.
            case "DetailedAttendance":
                if (Session["Ses_rptFileName_DetailedAttendance"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_DetailedAttendance"]);
                }

                if (Session["Ses_dtHdr_DetailedAttendance"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_DetailedAttendance"];
                }

                if (Session["Ses_dtSource_DetailedAttendance"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_DetailedAttendance"];
                }
                if (Session["Ses_rptHeader_DetailedAttendance"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_DetailedAttendance"];
                }

                if (Session["Ses_rptHeaderLabels_DetailedAttendance"] != null)
                {
                    rptHeaderLabels = (DataTable)Session["Ses_rptHeaderLabels_DetailedAttendance"];
                }

                break;
            // --------------------------Monthly Attendance--------
            case "MonthlyAttendance":
                // When the dtSource1 key is absent, dtSource1 keeps its earlier value, and the
                // MonthlyAttendance block binds Table1 whenever that value is not null.
                if (Session["Ses_rptFileName_MonthlyAttendance"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_MonthlyAttendance"]);
                }

                if (Session["Ses_dtHdr_MonthlyAttendance"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_MonthlyAttendance"];
                }

                if (Session["Ses_dtSource_MonthlyAttendance"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_MonthlyAttendance"];
                }
                if (Session["Ses_dtSource1_MonthlyAttendance"] != null)
                {
                    dtSource1 = (DataTable)Session["Ses_dtSource1_MonthlyAttendance"];
                }

                if (Session["Ses_rptHeader_MonthlyAttendance"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_MonthlyAttendance"];
                }
                break;
            // -----------------Contractor Attendance---------------------
            case "ContractorAttendanceReport":
                // This case mixes key names: three come from the GeneralContractorAttendance keys,
                // while dtSource1 comes from the ContractorAttendance key.
                if (Session["Ses_rptFileName_GeneralContractorAttendance"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_GeneralContractorAttendance"]);
                }

                if (Session["Ses_dtHdr_GeneralContractorAttendance"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_GeneralContractorAttendance"];
                }

                if (Session["Ses_dtSource_GeneralContractorAttendance"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_GeneralContractorAttendance"];
                }

                if (Session["Ses_dtSource1_ContractorAttendance"] != null)
                {
                    dtSource1 = (DataTable)Session["Ses_dtSource1_ContractorAttendance"];
                }
                if (Session["Ses_rptHeader_GeneralContractorAttendance"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_GeneralContractorAttendance"];
                }
                break;
            // ------------------------Monthly Attendance Detail---------------------
            case "MonthlyAttendanceDetail":
                // MonthlyAttendanceDetail is the only case that fills dt2, which the shared path
                // binds to Table1 when it has rows.
                if (Session["Ses_rptFileName_MonthlyAttendanceDetail"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_MonthlyAttendanceDetail"]);
                }

                if (Session["Ses_dtHdr_MonthlyAttendanceDetail"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_MonthlyAttendanceDetail"];
                }

                if (Session["Ses_dtSource_MonthlyAttendanceDetail"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_MonthlyAttendanceDetail"];
                }

                if (Session["Ses_rptHeader_MonthlyAttendanceDetail"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_MonthlyAttendanceDetail"];
                }

                // If this entry is absent, dt2 stays the empty table created at the start, and
                // Table1 is left unbound.
                if (Session["Ses_dtSource_MonthlyAttendanceDetailData2"] != null)
                {
                    dt2 = (DataTable)Session["Ses_dtSource_MonthlyAttendanceDetailData2"];
                }
                break;
            // ------------------------Total Days---------------------
            case "TotalDays":
                // TotalDays runs the shared path with the standard three tables.
                if (Session["Ses_rptFileName_TotalDays"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_TotalDays"]);
                }

                if (Session["Ses_dtHdr_TotalDays"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_TotalDays"];
                }

                if (Session["Ses_dtSource_TotalDays"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_TotalDays"];
                }
                if (Session["Ses_rptHeader_TotalDays"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_TotalDays"];
                }
                break;
            // -----------------Punctuality---------------
            case "Punctuality":
                // Punctuality runs the shared path with the standard three tables.
                if (Session["Ses_rptFileName_Punctuality"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_Punctuality"]);
                }
                if (Session["Ses_dtHdr_Punctuality"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_Punctuality"];
                }
                if (Session["Ses_dtSource_Punctuality"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_Punctuality"];
                }
                if (Session["Ses_rptHeader_Punctuality"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_Punctuality"];
                }
                break;
            // ---------------------Discrepancy-----------------
            case "Discrepancy":
                // Discrepancy runs the shared path with the standard three tables.
                if (Session["Ses_rptFileName_Discrepancy"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_Discrepancy"]);
                }
                if (Session["Ses_dtHdr_Discrepancy"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_Discrepancy"];
                }
                if (Session["Ses_dtSource_Discrepancy"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_Discrepancy"];
                }
                if (Session["Ses_rptHeader_Discrepancy"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_Discrepancy"];
                }
                break;
            // -----------------------Shift---------------------
            case "Shift":
                // The file name key here starts with a lowercase "ses_" prefix, while the other
                // three keys use "Ses_".
                if (Session["ses_rptFileName_Shift"] != null)
                {
                    rptFileName = Convert.ToString(Session["ses_rptFileName_Shift"]);
                }

                if (Session["Ses_dtHdr_Shift"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_Shift"];
                }

                if (Session["Ses_dtSource_Shift"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_Shift"];
                }
                if (Session["Ses_rptHeader_Shift"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_Shift"];
                }
                break;
            // --------------------ShiftWise------------
            case "ShiftWise":
                // As with Shift, the file name key uses the lowercase prefix, and all four keys
                // use the spelling Shiftwise.
                if (Session["ses_rptFileName_Shiftwise"] != null)
                {
                    rptFileName = Convert.ToString(Session["ses_rptFileName_Shiftwise"]);
                }

                if (Session["Ses_dtHdr_Shiftwise"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_Shiftwise"];
                }

                if (Session["Ses_dtSource_Shiftwise"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_Shiftwise"];
                }

                if (Session["Ses_rptHeader_Shiftwise"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_Shiftwise"];
                }
                break;
            // ---------------------EmployeeShiftAllocation-----------------
            case "EmployeeShiftAllocation":

                // EmployeeShiftAllocation goes through the shared path, where its second table is
                // bound only under the package check.
                if (Session["Ses_rptFileName_EmployeeShiftAllocation"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_EmployeeShiftAllocation"]);
                }

                if (Session["Ses_dtHdr_EmployeeShiftAllocation"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_EmployeeShiftAllocation"];
                }

                if (Session["Ses_dtSource_EmployeeShiftAllocation"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_EmployeeShiftAllocation"];
                }

                if (Session["Ses_rptHeader_EmployeeShiftAllocation"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_EmployeeShiftAllocation"];
                }

                // Only package "158" loads the second shift table. The matching bind further down
                // uses the same check, so the two must change together.
                if (Convert.ToString(Session["packageID"]) != "")
                {
                    // An absent packageID becomes an empty string, so the outer check fails and
                    // dtSourceShift keeps its earlier value.
                    if(Convert.ToString(Session["packageID"]) == "158")
                    {
                        if (Session["Ses_dtSource2_EmployeeShiftAllocationtbl2"] != null)
                        {
                            dtSourceShift = (DataTable)Session["Ses_dtSource2_EmployeeShiftAllocationtbl2"];
                        }
                    }
                }

                break;
            // ------------------------Daily Attendance---------------
            case "DailyAttendance":
                // DailyAttendance runs the shared path with the standard three tables.
                if (Session["Ses_rptFileName_DailyAttendance"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_DailyAttendance"]);
                }

                if (Session["Ses_dtHdr_DailyAttendance"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_DailyAttendance"];
                }

                if (Session["Ses_dtSource_DailyAttendance"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_DailyAttendance"];
                }
                if (Session["Ses_rptHeader_DailyAttendance"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_DailyAttendance"];
                }
                break;
            // ------------------------Employee Details--------------
            case "EmployeeDetails":

                // EmployeeDetails runs the shared path with the standard three tables.
                if (Session["Ses_rptFileName_EmployeeDetails"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_EmployeeDetails"]);
                }

                if (Session["Ses_dtHdr_EmployeeDetails"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_EmployeeDetails"];
                }

                if (Session["Ses_dtSource_EmployeeDetails"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_EmployeeDetails"];
                }
                if (Session["Ses_rptHeader_EmployeeDetails"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_EmployeeDetails"];
                }
                break;
            // ------------------------Document Expiry--------------
            case "DocumentExpiry":
                // DocumentExpiry runs the shared path with the standard three tables.
                if (Session["Ses_rptFileName_DocumentExpiry"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_DocumentExpiry"]);
                }

                if (Session["Ses_dtHdr_DocumentExpiry"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_DocumentExpiry"];
                }

                if (Session["Ses_dtSource_DocumentExpiry"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_DocumentExpiry"];
                }
                if (Session["Ses_rptHeader_DocumentExpiry"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_DocumentExpiry"];
                }
                break;
            // ---------------------- AuditTrail-------------------
            case "AuditTrail":

                // AuditTrail runs the shared path with the standard three tables.
                if (Session["Ses_rptFileName_AuditTrail"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_AuditTrail"]);
                }

                if (Session["Ses_dtHdr_AuditTrail"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_AuditTrail"];
                }

                if (Session["Ses_dtSource_AuditTrail"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_AuditTrail"];
                }
                if (Session["Ses_rptHeader_AuditTrail"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_AuditTrail"];
                }
                break;
            // ------------------------ Month Closure-------------------
            case "MonthClosure":

                // MonthClosure runs the shared path with the standard three tables.
                if (Session["Ses_rptFileName_MonthClosure"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_MonthClosure"]);
                }

                if (Session["Ses_dtHdr_MonthClosure"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_MonthClosure"];
                }

                if (Session["Ses_dtSource_MonthClosure"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_MonthClosure"];
                }
                if (Session["Ses_rptHeader_MonthClosure"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_MonthClosure"];
                }
                break;
            // ----------------------Year Closure---------------
            case "YearClosure":

                // YearClosure runs the shared path with the standard three tables.
                if (Session["Ses_rptFileName_YearClosure"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_YearClosure"]);
                }

                if (Session["Ses_dtHdr_YearClosure"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_YearClosure"];
                }

                if (Session["Ses_dtSource_YearClosure"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_YearClosure"];
                }
                if (Session["Ses_rptHeader_YearClosure"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_YearClosure"];
                }
                break;
            // ------------------------ Permission-------------------
            case "Permission":

                // Permission runs the shared path with the standard three tables.
                if (Session["Ses_rptFileName_Permission"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_Permission"]);
                }

                if (Session["Ses_dtHdr_Permission"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_Permission"];
                }

                if (Session["Ses_dtSource_Permission"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_Permission"];
                }
                if (Session["Ses_rptHeader_Permission"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_Permission"];
                }
                break;
            // ------------------------ Manual Time Entry-------------------
            case "ManualTimeEntry":

                // ManualTimeEntry runs the shared path with the standard three tables.
                if (Session["Ses_rptFileName_ManualTimeEntry"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_ManualTimeEntry"]);
                }

                if (Session["Ses_dtHdr_ManualTimeEntry"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_ManualTimeEntry"];
                }

                if (Session["Ses_dtSource_ManualTimeEntry"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_ManualTimeEntry"];
                }
                if (Session["Ses_rptHeader_ManualTimeEntry"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_ManualTimeEntry"];
                }
                break;
            // ------------------------ OnDutyEntry-------------------
            case "OnDutyEntry":

                // OnDutyEntry runs the shared path with the standard three tables.
                if (Session["Ses_rptFileName_OnDutyEntry"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_OnDutyEntry"]);
                }

                if (Session["Ses_dtHdr_OnDutyEntry"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_OnDutyEntry"];
                }

                if (Session["Ses_dtSource_OnDutyEntry"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_OnDutyEntry"];
                }
                if (Session["Ses_rptHeader_OnDutyEntry"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_OnDutyEntry"];
                }
                break;
            // ------------------------Shift Not Allocated--------------------------
            case "ShiftNotAllocated":
                // ShiftNotAllocated runs the shared path with the standard three tables.
                if (Session["Ses_rptFileName_ShiftNotAllocated"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_ShiftNotAllocated"]);
                }

                if (Session["Ses_dtHdr_ShiftNotAllocated"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_ShiftNotAllocated"];
                }

                if (Session["Ses_dtSource_ShiftNotAllocated"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_ShiftNotAllocated"];
                }

                if (Session["Ses_rptHeader_ShiftNotAllocated"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_ShiftNotAllocated"];
                }
                break;
            // -------------------------LeavePolicyNotAllocated----
            case "LeavePolicyNotAllocated":
                // LeavePolicyNotAllocated runs the shared path with the standard three tables.
                if (Session["Ses_rptFileName_LeavePolicyNotAllocated"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_LeavePolicyNotAllocated"]);
                }

                if (Session["Ses_dtHdr_LeavePolicyNotAllocated"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_LeavePolicyNotAllocated"];
                }

                if (Session["Ses_dtSource_LeavePolicyNotAllocated"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_LeavePolicyNotAllocated"];
                }
                if (Session["Ses_rptHeader_LeavePolicyNotAllocated"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_LeavePolicyNotAllocated"];
                }
                break;
            // ---------------------Summary-----------------
            case "SummaryReport":
                // The keys end in Summary, not SummaryReport. The shared path adds the
                // SummaryShift table only when the stored file name matches one of the two summary
                // layout names.
                if (Session["Ses_rptFileName_Summary"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_Summary"]);
                }

                if (Session["Ses_dtHdr_Summary"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_Summary"];
                }

                if (Session["Ses_dtSource_Summary"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_Summary"];
                }

                if (Session["Ses_rptHeader_Summary"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_Summary"];
                }
                break;
            // -----------------------Raw Data---------------------
            case "RawData":
                // These fields feed the RawData block below, which binds the source rows to a
                // table named RawData and returns early.
                if (Session["Ses_rptFileName_RawData"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_RawData"]);
                }

                if (Session["Ses_dtHdr_RawData"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_RawData"];
                }

                if (Session["Ses_dtSource_RawData"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_RawData"];
                }

                if (Session["Ses_rptHeader_RawData"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_RawData"];
                }
                break;
            // --------------------Raw Data Latest----------------
            
            case "RawData_Latest":
                // RawData_Latest has its own keys but binds to the same table names as RawData in
                // its block below.
                if (Session["Ses_rptFileName_RawData_Latest"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_RawData_Latest"]);
                }

                if (Session["Ses_dtHdr_RawData_Latest"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_RawData_Latest"];
                }

                if (Session["Ses_dtSource_RawData_Latest"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_RawData_Latest"];
                }
                if (Session["Ses_rptHeader_RawData_Latest"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_RawData_Latest"];
                }
                break;
            // ------------------------Cumulative-------------------------
            case "WeeklyWorkHours":
                // WeeklyWorkHours is handled by its own block below, which returns before the
                // shared path.
                if (Session["Ses_rptFileName_Cumulative"] != null)
                {   
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_Cumulative"]);
                }

                if (Session["Ses_dtHdr_Cumulative"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_Cumulative"];
                }

                if (Session["Ses_dtSource_Cumulative"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_Cumulative"];
                }

                // Only this case fills dtSourceDetails, which the WeeklyWorkHours block binds to
                // WeekDayDetails.
                if (Session["Ses_dtSourceDetails_Cumulative"] != null)
                {
                    dtSourceDetails = (DataTable)Session["Ses_dtSourceDetails_Cumulative"];
                }

                if (Session["Ses_rptHeader_Cumulative"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_Cumulative"];
                }
                break;
            // -------------------------------TimeSheet-----------------
            case "TimeSheet":
                // These fields feed the TimeSheet block, which binds three tables and sets no
                // document parameters.
                if (Session["Ses_rptFileName_TimeSheet"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_TimeSheet"]);
                }

                if (Session["Ses_dtHdr_TimeSheet"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_TimeSheet"];
                }

                if (Session["Ses_dtSource_TimeSheet"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_TimeSheet"];
                }

                if (Session["Ses_rptHeader_TimeSheet"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_TimeSheet"];
                }
                break;
            // -------------------------------LeaveAnalysis------------
            case "LeaveAnalysis":
                // LeaveAnalysis runs the shared path; the leave-specific tables are bound only for
                // the Rptleave.rpt file names.
                if (Session["Ses_rptFileName_LeaveAnalysis"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_LeaveAnalysis"]);
                }

                if (Session["Ses_dtHdr_LeaveAnalysis"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_LeaveAnalysis"];
                }

                if (Session["Ses_dtSource_LeaveAnalysis"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_LeaveAnalysis"];
                }

                if (Session["Ses_rptHeader_LeaveAnalysis"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_LeaveAnalysis"];
                }
                break;
            // -------------------------------Daily Wages And Penalty-------------

            case "DailyWagesPenalty":
                // The case name differs from its key suffix, so the preparing page must write the
                // DailyWages keys. In the shared path this report is excluded from the document
                // parameter block.
                if (Session["Ses_rptFileName_DailyWages_Welronix"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_DailyWages_Welronix"]);
                }

                if (Session["Ses_dtHdr_DailyWages_Welronix"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_DailyWages_Welronix"];
                }

                if (Session["Ses_dtSource_DailyWages_Welronix"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_DailyWages_Welronix"];
                }
                if (Session["Ses_rptHeader_DailyWages_Welronix"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_DailyWages_Welronix"];
                }
                break;
            // --------------------Payroll ---------------------------------
            case "PayrollDetail":
                // PayrollDetail reads keys with a Payroll suffix rather than its own name and runs
                // the shared path.
                if (Session["Ses_rptFileName_Payroll_Welronix"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_Payroll_Welronix"]);
                }

                if (Session["Ses_dtHdr_Payroll_Welronix"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_Payroll_Welronix"];
                }

                if (Session["Ses_dtSource_Payroll_Welronix"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_Payroll_Welronix"];
                }

                if (Session["Ses_rptHeader_Payroll_Welronix"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_Payroll_Welronix"];
                }
                break;

            // CanteenReport runs the shared path with the standard three tables.
            case "CanteenReport":
                if (Session["Ses_rptFileName_CanteenReport"] != null)
                {
                    rptFileName = Convert.ToString(Session["Ses_rptFileName_CanteenReport"]);
                }
                if (Session["Ses_dtHdr_CanteenReport"] != null)
                {
                    dtHdr = (DataTable)Session["Ses_dtHdr_CanteenReport"];
                }
                if (Session["Ses_dtSource_CanteenReport"] != null)
                {
                    dtSource = (DataTable)Session["Ses_dtSource_CanteenReport"];
                }
                if (Session["Ses_rptHeader_CanteenReport"] != null)
                {
                    rptHeader = (DataTable)Session["Ses_rptHeader_CanteenReport"];
                }

                // A name that matches no case, such as UnPlanedLeaveReport, reaches the code below
                // with every field as the page left it.
                break;
            #endregion
        }
        // 185 -- Canteen; 1 means the page is in the license.
        int chkPackageCanteen = 0;
        // License page 185 is checked here. When it is licensed, DetailedAttendance is bound with
        // only three tables and returns early, so it never reaches the HeaderLabels binding or the
        // parameter setting in the shared path below. When it is not licensed, DetailedAttendance
        // falls through to that shared path instead.
        chkPackageCanteen = objCommon.CheckPageExistsInLicense(185); // 185 -- Canteen

        // Only a return value of exactly 1 takes this branch; any other value sends
        // DetailedAttendance down the shared path.
        if (chkPackageCanteen == 1)
        {
            if (strReportName == "DetailedAttendance")
            {
                // This branch sets no document parameters, so the layout gets DtFormat and
                // TimeFormat only through the viewer collection built at the start.
                rptDoc.Load(rptFileName);
                rptDoc.Database.Tables["table_1"].SetDataSource(rptHeader);
                rptDoc.Database.Tables["Header"].SetDataSource(dtHdr);
                rptDoc.Database.Tables["Table"].SetDataSource(dtSource);
                rptViewer.ReportSource = rptDoc;
                rptViewer.DataBind();
                rptDoc.Clone();
                return;
            }
        }
        //-----------------------------------------------------------------------09-03-2018 Count Factor Working Days------------------------

        if (strReportName == "CountfactorWorkingdays")
        {
            // Only UTCDateTime is set on the document here. DtFormat and TimeFormat reach this
            // layout only through the viewer collection from the first block.
            rptDoc.Load(rptFileName);
            // This layout takes the header rows in Table, not Table_1, and the day totals in
            // dt_TotalWorkingDays.
            rptDoc.Database.Tables["Table"].SetDataSource(rptHeader);
            rptDoc.Database.Tables["dt_TotalWorkingDays"].SetDataSource(dtSource);
            rptDoc.Database.Tables["dt_Header"].SetDataSource(dtHdr);
            // UTCDateTime here is the session string, unlike the shared path, which passes the
            // server's current time.
            rptDoc.SetParameterValue("UTCDateTime", Convert.ToString(Session["EmployeeCountryGetDateTime"]));
            rptViewer.ReportSource = rptDoc;
            rptViewer.DataBind();
            rptDoc.Clone();
            return;
        }

        // Both names share this block, so their layouts must contain Table_1, Table and Header,
        // and a Table1 as well when dtSource1 is set.
        if (strReportName == "MonthlyAttendance" || strReportName == "ContractorAttendanceReport")
        {
            rptDoc.Load(rptFileName);
            rptDoc.Database.Tables["Table_1"].SetDataSource(rptHeader);
            rptDoc.Database.Tables["Table"].SetDataSource(dtSource);
            rptDoc.Database.Tables["Header"].SetDataSource(dtHdr);
            // Table1 is bound only when a second source exists. Otherwise it keeps whatever data
            // the layout was saved with.
            if (dtSource1 != null)
            {
                rptDoc.Database.Tables["Table1"].SetDataSource(dtSource1);
            }
            // These parameters are set on the document itself, in addition to the viewer-level
            // values set at the start.
            rptDoc.SetParameterValue("DtFormat", Convert.ToString(Session["MDateFormat"]));
            rptDoc.SetParameterValue("TimeFormat", Convert.ToString(Session["MTimeFormat"]));

            // When isPresent is "1", UTCDateTime is not set, so those layouts must not require it.
            if (isPresent != "1")
            {
                rptDoc.SetParameterValue("UTCDateTime", Convert.ToString(Session["EmployeeCountryGetDateTime"]));
            }
            rptViewer.ReportSource = rptDoc;
            rptViewer.DataBind();
            rptDoc.Clone();
            return;
        }



        // Report_Type in session decides whether the format parameters are also pushed into the
        // WeekDayDetails subreport.
        if (strReportName == "WeeklyWorkHours")
        {
            rptDoc.Load(rptFileName);
            rptDoc.Database.Tables["Table_1"].SetDataSource(rptHeader);
            rptDoc.Database.Tables["Weekly_Work_Hours"].SetDataSource(dtSource);
            rptDoc.Database.Tables["dt_Header"].SetDataSource(dtHdr);
            // dtSourceDetails is filled only by the WeeklyWorkHours case. If its key was absent,
            // this binds whatever the field already held.
            rptDoc.Database.Tables["WeekDayDetails"].SetDataSource(dtSourceDetails);
            if (Convert.ToString(Session["Report_Type"]) == "DetailedReport")
            {
                // The third argument limits DtFormat and TimeFormat to the WeekDayDetails
                // subreport. UTCDateTime is set on the main report in both branches.
                rptDoc.SetParameterValue("DtFormat", Convert.ToString(Session["MDateFormat"]), "WeekDayDetails");
                rptDoc.SetParameterValue("TimeFormat", Convert.ToString(Session["MTimeFormat"]), "WeekDayDetails");
                rptDoc.SetParameterValue("UTCDateTime", Convert.ToString(Session["EmployeeCountryGetDateTime"]));
            }
            else
            {
                // Summary-style runs set only UTCDateTime on the main document, so DtFormat and
                // TimeFormat come from the viewer collection.
                rptDoc.SetParameterValue("UTCDateTime", Convert.ToString(Session["EmployeeCountryGetDateTime"]));
            }
            rptViewer.ReportSource = rptDoc;
            rptViewer.DataBind();
            rptDoc.Clone();
            return;
        }

       

        if (strReportName == "TimeSheet")
        {
            // TimeSheet sets no document parameters, so any format it uses must come from the
            // viewer collection built at the start.
            rptDoc.Load(rptFileName);
            rptDoc.Database.Tables["Table_1"].SetDataSource(rptHeader);
            rptDoc.Database.Tables["TimeSheet"].SetDataSource(dtSource);
            rptDoc.Database.Tables["dt_Header"].SetDataSource(dtHdr);
            rptViewer.ReportSource = rptDoc;
            rptViewer.DataBind();
            rptDoc.Clone();
            return;
        }

        if (strReportName == "RawData" )
        {
            // RawData binds its rows to the RawData table and sets only UTCDateTime on the
            // document.
            rptDoc.Load(rptFileName);
            rptDoc.Database.Tables["Table_1"].SetDataSource(rptHeader);
            rptDoc.Database.Tables["RawData"].SetDataSource(dtSource);
            rptDoc.Database.Tables["dt_Header"].SetDataSource(dtHdr);
            rptDoc.SetParameterValue("UTCDateTime", Convert.ToString(Session["EmployeeCountryGetDateTime"]));
            rptViewer.ReportSource = rptDoc;
            rptViewer.DataBind();
            rptDoc.Clone();
            return;
        }

        if (strReportName == "Exception" )
        {
            // Exception binds its rows to a table named Exception and sets only UTCDateTime on the
            // document.
            rptDoc.Load(rptFileName);
            rptDoc.Database.Tables["Table_1"].SetDataSource(rptHeader);
            rptDoc.Database.Tables["Exception"].SetDataSource(dtSource);
            rptDoc.Database.Tables["dt_Header"].SetDataSource(dtHdr);
            rptDoc.SetParameterValue("UTCDateTime", Convert.ToString(Session["EmployeeCountryGetDateTime"]));
            rptViewer.ReportSource = rptDoc;
            rptViewer.DataBind();
            rptDoc.Clone();
            return;
        }

        if (strReportName == "RawData_Latest")
        {
            // RawData_Latest binds the same table names as RawData and also sets DtFormat and
            // TimeFormat on the document.
            rptDoc.Load(rptFileName);
            rptDoc.Database.Tables["Table_1"].SetDataSource(rptHeader);
            rptDoc.Database.Tables["RawData"].SetDataSource(dtSource);
            rptDoc.Database.Tables["dt_Header"].SetDataSource(dtHdr);
            rptDoc.SetParameterValue("DtFormat", Convert.ToString(Session["MDateFormat"]));
            rptDoc.SetParameterValue("TimeFormat", Convert.ToString(Session["MTimeFormat"]));
            rptDoc.SetParameterValue("UTCDateTime", Convert.ToString(Session["EmployeeCountryGetDateTime"]));
            rptViewer.ReportSource = rptDoc;
            // The viewer ID is set to the report name before binding, as in the shared path below.
            rptViewer.ID = strReportName;
            rptViewer.DataBind();
            rptDoc.Clone();
            return;
        }
        if (strReportName == "Payslip")
        {
            // This binds the three Payslip tables and then continues without a return, so the
            // shared path below loads the same file again and rebinds those tables.
            rptDoc.Load(rptFileName);
            rptDoc.Database.Tables["Header"].SetDataSource(dtHdr);
            rptDoc.Database.Tables["Table"].SetDataSource(dtSource);
            rptDoc.Database.Tables["Table_1"].SetDataSource(rptHeader);
            rptViewer.ID = strReportName;
            rptViewer.DataBind();
            rptDoc.Clone();
        }

        // Shared path for every report not handled by an early return. rptFileName must hold a
        // path by now, or Load fails.
        rptDoc.Load(rptFileName);
        // This binds Table1 only for file names containing EmployeeShiftAllocation under package
        // "158". The reload happens before any other table is bound, so nothing bound is lost.
        if (rptFileName.Contains("EmployeeShiftAllocation"))
        {
            // packageID is checked twice; an absent entry becomes an empty string and skips the
            // bind.
            if (Convert.ToString(Session["packageID"]) != "")
            {
                if (Convert.ToString(Session["packageID"]) == "158")
                {
                    // Loading the same file again discards nothing, because no table has been
                    // bound since the load just above.
                    rptDoc.Load(rptFileName);
                    // dtSourceShift is filled only by the EmployeeShiftAllocation case under the
                    // same package check.
                    rptDoc.Database.Tables["Table1"].SetDataSource(dtSourceShift);
                }
            }
        }
        // Every layout on the shared path must contain a Header table.
        rptDoc.Database.Tables["Header"].SetDataSource(dtHdr);
        // The WeeklyWorkHours_Angler layout has no Table_1. It takes the header rows in Table, the
        // main rows in Summary and the day rows in Details.
        if (ReportName != "WeeklyWorkHours_Angler")
        {
            // ReportName is a page field, separate from the strReportName argument, so this choice
            // follows whatever value the page gave it.
            rptDoc.Database.Tables["Table"].SetDataSource(dtSource);
        }
        else if (ReportName == "WeeklyWorkHours_Angler")
        {
            // For that weekly layout the header rows go to Table, the main rows to Summary and the
            // day rows to Details.
            rptDoc.Database.Tables["Table"].SetDataSource(rptHeader);
            rptDoc.Database.Tables["Summary"].SetDataSource(dtSource);
            rptDoc.Database.Tables["Details"].SetDataSource(dtSourceDetails);
        }
        // Loading again resets the tables bound just above. Header rows, summary and details are
        // then rebound, with the details table taken from the CumulativeDetails session entry.
        if (rptFileName.Contains("WeeklyWorkHours_Angler"))
        {
            // This reload runs whenever the file name contains the weekly layout name, whatever
            // ReportName holds, and it returns before any parameter is set on the document.
            rptDoc.Load(rptFileName);
            rptDoc.Database.Tables["Table"].SetDataSource(rptHeader);
            rptDoc.Database.Tables["Summary"].SetDataSource(dtSource);
            // The cast throws if this session entry holds something other than a DataTable, such
            // as a file name string.
            dtSourceDetails = (DataTable)Session["Ses_rptFileName_CumulativeDetails"];
            rptDoc.Database.Tables["Details"].SetDataSource(dtSourceDetails);
            rptViewer.ReportSource = rptDoc;
            rptViewer.DataBind();
            rptDoc.Clone();
            return;
        }

        DataTable table = new DataTable();


        // A missing header is replaced with an empty table, so Table_1 is still given a source and
        // simply shows no header rows.
        if (rptHeader == null)
        {
            rptHeader = table;
        }

        // dt2 starts as an empty table and is replaced only for MonthlyAttendanceDetail. The row
        // count check keeps Table1 unbound for every other report.
        if (dt2 != null)
        {
            // For MonthlyAttendanceDetail with, say, five detail rows, Table1 gets them; with zero
            // rows, Table1 is left as the layout had it.
            if (dt2.Rows.Count > 0)
            {
                rptDoc.Database.Tables["Table1"].SetDataSource(dt2);
            }
        }

        // dt_SummaryShift is filled from sessTable3 only for EmployeeInOut, before the switch
        // runs.
        if (strReportName == "EmployeeInOut")
        {
            // dt_SummaryShift can be null here when sessTable3 was absent, because the earlier as
            // cast does not throw.
            rptDoc.Database.Tables["Table1"].SetDataSource(dt_SummaryShift);
        }

        if (ReportName != "WeeklyWorkHours_Angler")
        {
            // Table_1 always gets a source at this point, because a null rptHeader was swapped for
            // an empty table above.
            rptDoc.Database.Tables["Table_1"].SetDataSource(rptHeader);
        }
        else
        {
            // This branch is reached only when ReportName names the weekly layout but the file
            // name does not contain it, so Table gets the header rows a second time.
            rptDoc.Database.Tables["Table"].SetDataSource(rptHeader);
        }
        // IndexOf must be greater than 0, so the name has to follow a path prefix. A bare
        // "SummaryReport.rpt" at position 0 would not match. The match is case-sensitive.
        if (rptFileName.IndexOf("SummaryReport.rpt") > 0 || rptFileName.IndexOf("SummaryReport_AR.rpt") > 0)
        {
            // The session entry replaces the new empty table at once. If the entry holds something
            // other than a DataTable, the cast throws.
            DataTable dt_SummaryShiftperRPT = new DataTable();
            dt_SummaryShiftperRPT = (DataTable)Session["Ses_dtSource_SummaryShift"];
            rptDoc.Database.Tables["Table1"].SetDataSource(dt_SummaryShiftperRPT);
        }
        // CopyMovementsEntry layouts also get the movements table held by the page.
        if (rptFileName.IndexOf("CopyMovementsEntry.rpt") > 0)
        {
            // IndexOf must again be greater than 0: for a stored name like
            // "Rpt/CopyMovementsEntry.rpt" the match starts at 4 and the bind runs.
            rptDoc.Database.Tables["MovShiftNotAllocated"].SetDataSource(dtMovShiftNotAllocated);
        }

        // The match is case-sensitive, so "detailedAttendance.rpt" must be spelled exactly like
        // this in the stored file name for HeaderLabels to be bound.
        if (rptFileName.IndexOf("detailedAttendance.rpt") > 0)
        {
            rptDoc.Database.Tables["HeaderLabels"].SetDataSource(rptHeaderLabels);
        }
        // The Arabic-named layout gets the same HeaderLabels table, so both layouts must define
        // it.
        if (rptFileName.IndexOf("detailedAttendance_AR.rpt") > 0)
        {
            rptDoc.Database.Tables["HeaderLabels"].SetDataSource(rptHeaderLabels);
        }

        // These are the leave layouts that the first block skipped. The parameter here is added to
        // whatever collection the viewer already holds rather than replacing it.
        if (rptFileName.Contains("Rptleave.rpt") || rptFileName.Contains("RptUnPlanedleave.rpt"))
        {
            // The month names go to the report straight from the session object, without a cast to
            // DataTable.
            rptDoc.Database.Tables["MonthName"].SetDataSource(Session["Session_dtMonthName"]);
            ParameterFields paraFields = new ParameterFields();
            ParameterField paraField = new ParameterField();
            ParameterDiscreteValue paraDisVal = new ParameterDiscreteValue();
            // Unlike the other checks, Contains also matches at position 0, so a bare
            // "Rptleave.rpt" qualifies.
            paraField.Name = "IntimationType";
            // IntimationType is true only when chkunplan is 0. Any other value gives false.
            paraDisVal.Value = (chkunplan == 0) ? true : false;
            paraField.CurrentValues.Add(paraDisVal);
            // Adding to the viewer collection keeps any parameters already in it; the document
            // parameters set below are separate.
            rptViewer.ParameterFieldInfo.Add(paraField);
        }
        // Every layout that reaches this point, other than EmployeeInOut and DailyWagesPenalty,
        // must define DtFormat, TimeFormat and UTCDateTime. SetParameterValue throws for a
        // parameter the report does not have. Here UTCDateTime is the server's current local time,
        // not the session value.
        if (strReportName != "EmployeeInOut" && strReportName != "DailyWagesPenalty")
        {
            // The session value is read into a local here, but UTCDateTime below is set from
            // DateTime.Now.
            string UTCDateTime = Convert.ToString(Session["EmployeeCountryGetDateTime"]);
            // These calls run after any earlier document parameters, so for a report that reaches
            // here they are the final values.
            rptDoc.SetParameterValue("DtFormat", Convert.ToString(Session["MDateFormat"]));
            rptDoc.SetParameterValue("TimeFormat", Convert.ToString(Session["MTimeFormat"]));
            rptDoc.SetParameterValue("UTCDateTime", Convert.ToString(DateTime.Now.ToString()));
        }

        // For EmployeeInOut, only the Details type passes the dtFrom and dtTo fields as text. The
        // other types pass UTCDateTime from the session instead.
        if (strReportName == "EmployeeInOut")
        {
            // The Details check uses the page field strReportType, while Display takes the session
            // value of the same name.
            if (strReportType == "Details")
            {
                // dtFrom and dtTo are page fields turned into text with the current culture,
                // unlike the first-row header values used in the viewer collection.
                rptDoc.SetParameterValue("FromDate", Convert.ToString(dtFrom));
                rptDoc.SetParameterValue("ToDate", Convert.ToString(dtTo));
                rptDoc.SetParameterValue("Display", Convert.ToString(Session["strReportType"]));
                rptDoc.SetParameterValue("DtFormat", Convert.ToString(Session["MDateFormat"]));
                rptDoc.SetParameterValue("TimeFormat", Convert.ToString(Session["MTimeFormat"]));
            }
            else
            {
                // For any other EmployeeInOut type, UTCDateTime comes from the session, not from
                // the server clock used in the shared parameter block.
                rptDoc.SetParameterValue("DtFormat", Convert.ToString(Session["MDateFormat"]));
                rptDoc.SetParameterValue("UTCDateTime", Convert.ToString(Session["EmployeeCountryGetDateTime"]));
                rptDoc.SetParameterValue("TimeFormat", Convert.ToString(Session["MTimeFormat"]));
            }
        }
        // The ID and source are set for every report that reaches the shared path.
        rptViewer.ReportSource = rptDoc;
        // The viewer's ID becomes the report name each time, for example "LateEntry", before
        // DataBind runs.
        rptViewer.ID = strReportName;
        rptViewer.DataBind();
        rptDoc.Clone();
    }
    #endregion
}
