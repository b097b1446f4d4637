/*
 * Recomputes attendance figures in TA_Tbl_ProcessedData for every employee row whose IsDeleted
 * flag is 1. The submit handler opens one connection and stores it in the sqlConn field, and
 * ProcessData then runs every query on that connection, reusing the sqlComm and sqlAdap fields.
 * For each employee and each distinct date already in the processed table, an existing row with
 * usable in and out times is updated with hours worked, late-in, early-out and overtime figures.
 * These figures come from the clock punches, the shift with Shift_Id 1 and the holiday table. An
 * employee with no row for a date gets a zero-filled row marked 'A'. Any exception is written to
 * the response as text.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

public partial class Transactions_TA_UI_Transactions_DataProcess : Base.BasePage
{
    /// <summary>
    /// Replaced on every submit click; ProcessData expects it to be open when it runs and closes it
    /// when it finishes.
    /// </summary>
    public SqlConnection sqlConn = new SqlConnection();
    public SqlCommand sqlComm = new SqlCommand();
    public SqlDataAdapter sqlAdap = new SqlDataAdapter();
    public SqlDataAdapter sqlAdap1 = new SqlDataAdapter();


    /// <summary>
    /// Read from the decrypting helper each time the page object is created, so each request gets
    /// it once.
    /// </summary>
    public string sqlConStr = Cryptographys.Cryptography.GetDecryptedConnectionString();
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
    }
    /// <summary>
    /// Opens a new connection for each click and leaves closing it to ProcessData's finally block;
    /// a failure to open is written to the response and processing does not start.
    /// </summary>
    protected void btn_Submit_Click(object sender, EventArgs e)
    {
        try
        {
            // A newly built connection is always Closed, so the check below always opens it.
            sqlConn = new SqlConnection(sqlConStr);
            if (sqlConn.State == ConnectionState.Closed)
            {
                sqlConn.Open();
            }
            ProcessData();
        }
        catch (Exception ex)
        {
            Response.Write(ex.ToString());
        }
    }

    private void ProcessData()
    {
        try
        {
            // The employees processed are those with IsDeleted = 1; each one's SwipeCardNo is the
            // key used in every later processed-data and clock query.
            sqlComm = new SqlCommand("Select * From TA_Tbl_Employee where IsDeleted = 1", sqlConn);
            sqlAdap = new SqlDataAdapter(sqlComm);
            DataSet ds = new DataSet();
            sqlAdap.Fill(ds);

            // The processed table is read again for each employee, so rows inserted for earlier
            // employees in this loop count here. If the table is empty, nothing is processed,
            // because dates come only from this table.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string CheckProcess = "SELECT * FROM TA_Tbl_ProcessedData";
                sqlAdap = new SqlDataAdapter(CheckProcess, sqlConn);
                DataTable dt = new DataTable();
                sqlAdap.Fill(dt);
                if (dt.Rows.Count > 0)
                {

                    // Sorting by Date and calling ToTable(true, "Date") keeps one row per distinct
                    // date; for example, rows dated the 1st, the 1st and the 2nd give two dates.
                    DataView v = new DataView(dt, "", "Date", DataViewRowState.CurrentRows);
                    DataTable dt1 = v.ToTable(true, "Date");
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        // A null date gives an empty string from ToString and is skipped.
                        if (dt1.Rows[i]["Date"].ToString() != "")
                        {
                            // The date is passed as the string form of the column value, so the
                            // match relies on the server converting that string back to a date.
                            string CheckString = "SELECT * FROM TA_Tbl_ProcessedData where Employee_Code_Id = @EmployeeCodeId and Date = @Date";
                            sqlAdap = new SqlDataAdapter(CheckString, sqlConn);
                            sqlAdap.SelectCommand.Parameters.AddWithValue("@EmployeeCodeId", Convert.ToString(dr["SwipeCardNo"]));
                            sqlAdap.SelectCommand.Parameters.AddWithValue("@Date", Convert.ToString(dt1.Rows[i]["Date"]));
                            DataTable dt2 = new DataTable();
                            sqlAdap.Fill(dt2);
                            // A row that already exists is recalculated; when it does not exist,
                            // the else branch below adds a zero-filled row.
                            if (dt2.Rows.Count > 0)
                            {
                                string InTime = "";
                                string OutTime = "";
                                string Date = "";
                                string str_LateIn = "0";
                                string str_EarlyOut = "0";
                                // From here on, the date is handled as a short date string in the
                                // current culture; the clock lookup, the holiday filter and the
                                // update's WHERE clause all use it.
                                DateTime dte1 = Convert.ToDateTime(dt1.Rows[i]["Date"]);
                                Date = dte1.ToShortDateString();
                                // Only the first matching row is considered, and a row whose times
                                // are empty or "0" is left untouched.
                                if (dt2.Rows[0]["InTime"].ToString() != "" && dt2.Rows[0]["OutTime"].ToString() != "" && dt2.Rows[0]["InTime"].ToString() != "0" && dt2.Rows[0]["OutTime"].ToString() != "0")
                                {
                                    InTime = dt2.Rows[0]["InTime"].ToString();
                                    OutTime = dt2.Rows[0]["OutTime"].ToString();

                                    
                                    // Only the time of day is kept, so the date part of a parsed
                                    // punch has no effect on the comparisons below.
                                    TimeSpan InTimes = DateTime.Parse(InTime.ToString()).TimeOfDay;
                                    TimeSpan OutTimes = DateTime.Parse(OutTime.ToString()).TimeOfDay;



                                    // When shift 1 has no matching row, every limit below stays
                                    // zero and the start and end strings stay empty.
                                    string SqlString = "Select * From TA_Tbl_Shift Where Shift_Id = 1 and Isdeleted = 1";
                                    sqlAdap = new SqlDataAdapter(SqlString, sqlConn);
                                    DataTable dtShift = new DataTable();
                                    sqlAdap.Fill(dtShift);
                                    DateTime datetime = new DateTime();
                                    int o_OverTime = 0;
                                    int get_GraceInTime = 0;
                                    int get_GraceOutTime = 0;
                                    int WorkingDayOT = 0;
                                    int WeekendHoliday_OT = 0;
                                    int HoliDay_OT = 0;
                                    string str_StartTime = "";
                                    string str_EndTime = "";
                                    int int_Hrs = 0;
                                    int int_Min = 0;

                                    if (dtShift.Rows.Count > 0)
                                    {
                                        if (dtShift.Rows[0]["Shift_TotalWorkingHours"].ToString() != "")
                                        {
                                            // Only the hour and minute of the total working hours
                                            // are used; for example, 08:30 gives 8 and 30, which
                                            // becomes 510 required minutes further down. The same
                                            // value fills @WorkHrs, and it is midnight when no
                                            // shift value exists.
                                            datetime = Convert.ToDateTime(dtShift.Rows[0]["Shift_TotalWorkingHours"]);
                                            int_Hrs = (datetime.Hour);
                                            int_Min = (datetime.Minute);
                                        }
                                        if (dtShift.Rows[0]["Shift_StartTime"].ToString() != "")
                                        {
                                            str_StartTime = dtShift.Rows[0]["Shift_StartTime"].ToString();
                                        }
                                        if (dtShift.Rows[0]["Shift_EndTime"].ToString() != "")
                                        {
                                            str_EndTime = dtShift.Rows[0]["Shift_EndTime"].ToString();
                                        }
                                        if (dtShift.Rows[0]["Shift_GraceInTime"].ToString() != "")
                                        {
                                            get_GraceInTime = Convert.ToInt32(dtShift.Rows[0]["Shift_GraceInTime"]);
                                        }
                                        if (dtShift.Rows[0]["Shift_GraceOutTime"].ToString() != "")
                                        {
                                            get_GraceOutTime = Convert.ToInt32(dtShift.Rows[0]["Shift_GraceOutTime"]);
                                        }
                                        if (dtShift.Rows[0]["Shift_WorkingDay_OverTime"].ToString() != "")
                                        {
                                            WorkingDayOT = Convert.ToInt32(dtShift.Rows[0]["Shift_WorkingDay_OverTime"]);
                                        }
                                        if (dtShift.Rows[0]["Shift_WeekOff_OverTime"].ToString() != "")
                                        {
                                            WeekendHoliday_OT = Convert.ToInt32(dtShift.Rows[0]["Shift_WeekOff_OverTime"]);
                                        }
                                        if (dtShift.Rows[0]["Shift_HoliDay_OverTime"].ToString() != "")
                                        {
                                            HoliDay_OT = Convert.ToInt32(dtShift.Rows[0]["Shift_HoliDay_OverTime"]);
                                        }
                                        if (dtShift.Rows[0]["Shift_MinTimeOT"].ToString() != "")
                                        {
                                            o_OverTime = Convert.ToInt32(dtShift.Rows[0]["Shift_MinTimeOT"]);
                                        }
                                        if (dtShift.Rows[0]["Shift_MaxTimeOT"].ToString() != "")
                                        {
                                            Convert.ToInt32(dtShift.Rows[0]["Shift_MaxTimeOT"]);
                                        }


                                    }


                                    double duration;

                                    double total_duration;

                                    string l_hrswork;

                                    total_duration = 0;
                                    // Every punch pair the employee has on this date adds to the
                                    // total worked.
                                    string l_Sql = "select Clk_InTime,Clk_OutTime from TA_Tbl_ClockDetails where Clk_EmpId=@EmpId and Clk_InDate=@InDate";

                                    sqlAdap1 = new SqlDataAdapter(l_Sql, sqlConn);
                                    sqlAdap1.SelectCommand.Parameters.AddWithValue("@EmpId", Convert.ToString(dr["SwipeCardNo"]));
                                    sqlAdap1.SelectCommand.Parameters.AddWithValue("@InDate", Date);
                                    DataTable dtClock = new DataTable();
                                    sqlAdap1.Fill(dtClock);

                                    if (dtClock.Rows.Count > 0)
                                    {
                                        for (int j = 0; j < dtClock.Rows.Count; j++)
                                        {
                                            // Rows that lack either punch are skipped, so they add
                                            // nothing.
                                            if (dtClock.Rows[j]["Clk_InTime"].ToString() != "" && dtClock.Rows[j]["Clk_OutTime"].ToString() != "")
                                            {
                                                TimeSpan ClkInTimeOT = DateTime.Parse(dtClock.Rows[j]["Clk_InTime"].ToString()).TimeOfDay;
                                                TimeSpan ClkOutTimeOT = DateTime.Parse(dtClock.Rows[j]["Clk_OutTime"].ToString()).TimeOfDay;

                                                // The minutes between the punches are added up; for
                                                // example, 09:00–13:00 and 14:00–18:30 give 240 +
                                                // 270 = 510. An out punch earlier than its in punch
                                                // adds a negative amount.
                                                total_duration += double.Parse(ClkOutTimeOT.Subtract(ClkInTimeOT).TotalMinutes.ToString());
                                            }
                                        }
                                    }
                                    // The total is split into hours and minutes: 510 gives 8 and
                                    // 30.
                                    double int1 = Math.Floor(total_duration / 60);
                                    double int1_Mod = (total_duration % 60);

                                    int toInt11 = Convert.ToInt32(int1);
                                    int toInt12 = Convert.ToInt32(int1_Mod);
                                    // Convert.ToInt32 rounds, so a fractional remainder such as
                                    // 59.6 becomes 60; this branch carries it into the hour,
                                    // giving 0 minutes and one more hour.
                                    if (Convert.ToInt32(int1_Mod) >= 60)
                                    {
                                        toInt12 = Convert.ToInt32(int1_Mod) % 60;
                                        toInt11 = toInt11 + (Convert.ToInt32(int1_Mod) / 60);

                                    }
                                    // The hours and minutes are padded to two digits, for example
                                    // "08:30".
                                    l_hrswork = toInt11.ToString("00") + ":" + toInt12.ToString("00");

                                    string NormOT = "0";
                                    string OffOT = "0";
                                    string str_Off = "0";
                                    string HolOT = "0";
                                    string WorkHrs = "0";
                                    string HrsExtra = "0";

                                    string SqlString1 = "Select * From TA_Tbl_Holiday";
                                    sqlAdap = new SqlDataAdapter(SqlString1, sqlConn);
                                    DataTable dtHoliday = new DataTable();
                                    sqlAdap.Fill(dtHoliday);

                                    DataView dv = new DataView();
                                    // A date matches a holiday only when it equals the holiday's
                                    // from date or its to date, compared as text; when the holiday
                                    // table is empty, dv has no table and its Count is 0.
                                    if (dtHoliday.Rows.Count > 0)
                                    {
                                        string HolidayDa = "Holiday_FromDate='" + Date + "' or Holiday_ToDate='" + Date + "'";
                                        dv = new DataView(dtHoliday, HolidayDa, "", DataViewRowState.CurrentRows);
                                    }

                                    // On a holiday, all the time worked counts as holiday
                                    // overtime, and late-in, early-out and the other overtime
                                    // figures stay "0".
                                    if (dv.Count > 0)
                                    {
                                        HolOT = toInt11.ToString() + ":" + toInt12.ToString();
                                    }
                                    else
                                    {
                                        HolOT = "0";
                                        DateTime date1 = DateTime.Parse(Date);
                                        System.DayOfWeek weekday = date1.DayOfWeek;
                                        // On a Sunday, all the time worked counts as off-day
                                        // overtime once it reaches WeekendHoliday_OT hours; for
                                        // example, a value of 4 needs 240 minutes. A shorter
                                        // Sunday falls through to the working-day rules.
                                        if (weekday.ToString() == "Sunday" && Convert.ToInt32(total_duration) >= (WeekendHoliday_OT * 60))
                                        {
                                            str_Off = (toInt11.ToString()) + ":" + (toInt12.ToString());
                                        }
                                        else
                                        {
                                            str_Off = "0";

                                            // This parse needs a shift start time; an empty one
                                            // makes Parse throw, and the catch in this method then
                                            // ends the whole run.
                                            TimeSpan shiftStart = DateTime.Parse(str_StartTime.ToString()).TimeOfDay;
                                            TimeSpan shiftEnd = new TimeSpan();

                                            double ShiftSatartTimeInMinutes = double.Parse((shiftStart.TotalMinutes).ToString());
                                            double InTimeInMinutes = double.Parse((InTimes.TotalMinutes).ToString());


                                            // Lateness is recorded only past the grace minutes.
                                            // With a 09:00 start and 10 minutes of grace, an in
                                            // time of 09:15 gives 15 > 10 and stores "00:15:00";
                                            // an in time of 09:08 leaves "0".
                                            if ((ShiftSatartTimeInMinutes < InTimeInMinutes) && (InTimeInMinutes - ShiftSatartTimeInMinutes) > get_GraceInTime)
                                            {
                                                shiftEnd = InTimes.Subtract(shiftStart);

                                                str_LateIn = shiftEnd.ToString();

                                            }

                                            TimeSpan shiftStart1 = DateTime.Parse(str_EndTime.ToString()).TimeOfDay;
                                            TimeSpan shiftEnd1 = new TimeSpan();

                                            double ShiftSatartTimeInMinutes1 = double.Parse((shiftStart1.TotalMinutes).ToString());
                                            double InTimeInMinutes1 = double.Parse((OutTimes.TotalMinutes).ToString());


                                            // Early leaving is recorded only past the grace
                                            // minutes. With an 18:00 end and 15 minutes of grace,
                                            // an out time of 17:30 gives 30 > 15; the value is cut
                                            // to its first five characters, "00:30".
                                            if ((InTimeInMinutes1 < ShiftSatartTimeInMinutes1) && (ShiftSatartTimeInMinutes1 - InTimeInMinutes1) > get_GraceOutTime)
                                            {
                                                shiftEnd1 = shiftStart1.Subtract(OutTimes);

                                                str_EarlyOut = shiftEnd1.ToString().Substring(0, 5);

                                            }

                                            duration = 0;
                                            // The worked minutes are rebuilt by parsing the padded
                                            // text back into a time, so "08:30" gives 510; a total
                                            // outside 0–24 hours leaves duration at 0.
                                            if (l_hrswork != ":" && int1 >= 0 && int1 <= 24)
                                            {
                                                TimeSpan t = DateTime.Parse(l_hrswork.ToString()).TimeOfDay;
                                                duration = double.Parse((t.TotalMinutes).ToString());

                                                
                                            }
                                            // The required minutes, for example 8 × 60 + 30 = 510.
                                            double d = (int_Hrs * 60) + (int_Min);

                                            // A shortfall is stored without padding; for example,
                                            // working 450 of 510 minutes leaves 60, stored as
                                            // "1:0" in HrsLess.
                                            if (duration < d)
                                            {
                                                double val = d - duration;
                                                double int_1 = Math.Floor(val / 60);
                                                double int_1_mod = (val % 60);

                                                int toInt1 = Convert.ToInt32(int_1);
                                                int toInt2 = Convert.ToInt32(int_1_mod);

                                               WorkHrs = toInt1.ToString() + ":" + toInt2.ToString();

                                            }


                                            // For excess time, working 630 of 510 minutes leaves
                                            // 120, which gives 2 hours and 0 minutes. The whole
                                            // hours are checked against the minimum-overtime and
                                            // working-day thresholds, and HrsExtra is always set.
                                            if (duration > d)
                                            {
                                                duration = duration - d;


                                                double int_2 = Math.Floor(duration / 60);
                                                double int_2_Mod = (duration % 60);

                                                int toInt3 = Convert.ToInt32(int_2);
                                                int toInt4 = Convert.ToInt32(int_2_Mod);

                                                if (toInt3 >= o_OverTime)
                                                {
                                                    NormOT = toInt3.ToString() + ":" + toInt4.ToString();
                                                    
                                                }

                                                if (toInt3 >= WorkingDayOT)
                                                {
                                                    OffOT = toInt3.ToString() + ":" + toInt4.ToString();

                                                }

                                                HrsExtra = toInt3.ToString() + ":" + toInt4.ToString();
                                            }
                                        }
                                    }


                                    // The update finds the row by swipe card and short date
                                    // string; Shift_Id is always set to 1 and LeaveType to 'P'.
                                    string strSql = "UPDATE TA_Tbl_ProcessedData SET InTime = @InTime,OutTime = @OutTime,Shift_Id = 1,"
                                        + "HrsWork = @HrsWork,HrsOT = @HrsOT, NormOT = @NormOT, "
                                        + "OffOT = @OffOT, HolOT = @HolOT,"
                                        + "EarlyOut = @EarlyOut, LateIn = @LateIn, LeaveType = 'P', "
                                        + "WorkHrs = @WorkHrs, HrsLess = @HrsLess,HrsExtra = @HrsExtra "
                                        + "WHERE Employee_Code_Id = @EmployeeCodeId AND Date = @Date";
                                    sqlComm = new SqlCommand(strSql, sqlConn);
                                    sqlComm.Parameters.AddWithValue("@InTime", InTime);
                                    sqlComm.Parameters.AddWithValue("@OutTime", OutTime);
                                    sqlComm.Parameters.AddWithValue("@HrsWork", l_hrswork);
                                    sqlComm.Parameters.AddWithValue("@HrsOT", NormOT);
                                    sqlComm.Parameters.AddWithValue("@NormOT", OffOT);
                                    sqlComm.Parameters.AddWithValue("@OffOT", str_Off);
                                    sqlComm.Parameters.AddWithValue("@HolOT", HolOT);
                                    sqlComm.Parameters.AddWithValue("@EarlyOut", str_EarlyOut);
                                    sqlComm.Parameters.AddWithValue("@LateIn", str_LateIn);
                                    sqlComm.Parameters.AddWithValue("@WorkHrs", datetime.ToLongTimeString());
                                    sqlComm.Parameters.AddWithValue("@HrsLess", WorkHrs);
                                    sqlComm.Parameters.AddWithValue("@HrsExtra", HrsExtra);
                                    sqlComm.Parameters.AddWithValue("@EmployeeCodeId", Convert.ToString(dr["SwipeCardNo"]));
                                    sqlComm.Parameters.AddWithValue("@Date", Date);
                                    sqlComm.ExecuteNonQuery();
                                }
                            }
                            else
                            {
                                // When no row exists, the whole table is read again and filtered
                                // in memory before a row is added.
                                string CheckString1 = "Select * From TA_Tbl_ProcessedData";
                                sqlAdap = new SqlDataAdapter(CheckString1, sqlConn);
                                DataTable dt1_1 = new DataTable();
                                sqlAdap.Fill(dt1_1);
                                DataView dv = null;

                                DateTime CurrentDate = System.DateTime.Now;
                                string strCurrentDate = CurrentDate.ToShortDateString();
                                if (dt1_1.Rows.Count > 0)
                                {
                                    // The filter compares the date as the column's own string
                                    // form, which is the same value the outer loop took from this
                                    // table.
                                    string CheckString1_1 = "Employee_Code_Id = '" + dr["SwipeCardNo"] + "' And Date='" + dt1.Rows[i]["Date"] + "'";
                                    dv = new DataView(dt1_1, CheckString1_1, "", DataViewRowState.CurrentRows);
                                }

                                if (dv == null || dv.Count == 0)
                                {
                                    // The new row has every figure set to '0' and LeaveType 'A'.
                                    // Because the dates come from every employee's rows, each
                                    // processed employee ends up with a row for every date that
                                    // any employee has.
                                    string strSql = "Insert Into TA_Tbl_ProcessedData (Employee_Code_Id, [Date], Shift_Id, InTime, OutTime, HrsWork, HrsOT, NormOT, OffOT, HolOT, EarlyOut, LateIn, LeaveType, WorkHrs, HrsLess,HrsExtra)";
                                    strSql = strSql + "Values(@EmployeeCodeId,@Date,1,'0','0','0','0','0','0','0','0','0','A','0','0','0')";
                                    sqlComm = new SqlCommand(strSql, sqlConn);
                                    sqlComm.Parameters.AddWithValue("@EmployeeCodeId", Convert.ToString(dr["SwipeCardNo"]));
                                    sqlComm.Parameters.AddWithValue("@Date", DateTime.Parse(dt1.Rows[i]["Date"].ToString()).ToShortDateString());
                                    sqlComm.ExecuteNonQuery();
                                }

                            }
                        }


                    }



                }
            }
            // The connection is closed once the loop finishes normally; the finally block closes
            // it too when an exception occurs partway.
            if (sqlConn.State == ConnectionState.Open)
            {
                sqlConn.Close();
            }
            lblMessage.Text = "Datas has been Processed";
        }
        catch (Exception ex)
        {
            Response.Write(ex.ToString());
        }
        finally
        {
            if (sqlConn.State == ConnectionState.Open)
            {
                sqlConn.Close();
            }
        }
    }
}
