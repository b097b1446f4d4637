/*
 * Answers a request with plain text rather than markup: how much monthly permission time an
 * employee has left. Page_Load reads the employee id and permission date from the query string and
 * stores them in fields. CheckRemainingHours reads those fields, so it must run after them. It
 * loads the monthly limits and the time already taken, then writes "Fail",
 * "MaxInstancesMonthExceed" or "remaining,max" in hh:mm form. The two helpers at the end convert
 * hh:mm text to minutes and back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Transactions_NumberofRemainingHoursCount : Base.BasePage
{
    DataSet ds_MaxNoOfHours = new DataSet();
    DataSet ds_HoursAlreadyTaken = new DataSet();
    PermissionEventData objPermissionEventData = new PermissionEventData();
      cls_Common objClassCommon = new cls_Common();
    int EmployeeId;
    string MaxPermitHours;
    string strApplicationDate;
    string gstrDateFormat;
    DateTime permissionDate;
    /// <summary>
    /// Set true before the check, then overwritten for every policy row, so only the last row
    /// decides whether the check goes on.
    /// </summary>
    Boolean CheckPermissionHours;

    protected new Profile_C Profile
    {
        get { return ((Profile_C)base.Profile); }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(base.ApplicationInstance));
        }
    }

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (Request.QueryString["EmpId"].ToString() != "" && Request.QueryString["permissionDate"].ToString() != "" )
        {


            EmployeeId = Convert.ToInt32(Request.QueryString["EmpId"]);
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            // The raw query date and the session's date format go to DateConvertion, and its
            // result must be text that Convert.ToDateTime can parse on the next line.
            strApplicationDate = objClassCommon.DateConvertion(gstrDateFormat, Request.QueryString["permissionDate"]);
            permissionDate = Convert.ToDateTime(strApplicationDate);
            CheckPermissionHours = true;
            CheckRemainingHours();
        }
        else
        {
            Response.Clear();
            Response.Write("Fail");
            Response.End();
        }
    }

    public void CheckRemainingHours()
    {
        ds_MaxNoOfHours = objPermissionEventData.GetMaxNoOfHours_ByLeavePolicy(EmployeeId);
        if (ds_MaxNoOfHours.Tables[0].Rows.Count != 0)
        {
            // Each row overwrites MaxPermitHours and CheckPermissionHours, so with several rows
            // the last one wins. A database null comes back as DBNull, which Convert.ToString
            // turns into an empty string, so a missing monthly limit ends in "Fail".
            foreach (DataRow dr in ds_MaxNoOfHours.Tables[0].Rows)
            {
                if (dr["Permission_MaxHrs_Month"] != null)
                {
                    if (Convert.ToString(dr["Permission_MaxHrs_Month"]).Equals(""))
                    {
                        CheckPermissionHours = false;
                    }
                    else
                    {
                        MaxPermitHours = dr["Permission_MaxHrs_Month"].ToString();
                        CheckPermissionHours = true;
                    }
                }
                else//Max hours in month
                {
                    CheckPermissionHours = false;
                }
            }
            if (CheckPermissionHours == false)
            {
                Response.Write("Fail");
                Response.End();
            }
            else
            {
                ds_HoursAlreadyTaken = objPermissionEventData.GetHoursAlreadyTaken(EmployeeId, permissionDate);
                // Only the first row of each DataSet is read. The instance limit is skipped when
                // it is DBNull. Once the instances taken reach the limit, Response.End stops the
                // request, so no remaining time is written.
                if (ds_MaxNoOfHours.Tables[0].Rows[0]["Permission_MaxInstances_Month"] != DBNull.Value && Convert.ToInt32(ds_HoursAlreadyTaken.Tables[0].Rows[0]["InstancesTaken"]) >= Convert.ToInt32(ds_MaxNoOfHours.Tables[0].Rows[0]["Permission_MaxInstances_Month"]))
                {
                    Response.Clear();
                    Response.Write("MaxInstancesMonthExceed");
                    Response.End();
                }
                // HoursTakenInMinutes is parsed as hh:mm text like the limit. For example, a limit
                // of "04:00" gives 240, "01:30" taken gives 90, and the 150 left is written as
                // "02:30,04:00".
                double totalMinutesPermitHours = ConvertHoursMinsToMinutes(MaxPermitHours);
                double totalMinutesTaken = ConvertHoursMinsToMinutes(ds_HoursAlreadyTaken.Tables[0].Rows[0]["HoursTakenInMinutes"].ToString());
                double RemainingMinutes = totalMinutesPermitHours - totalMinutesTaken;
                string RemainingHours = ConvertMinutesToHoursMins(RemainingMinutes);
                string RemainingHours_hhmm = RemainingHours;
                Response.Clear();
                Response.Write(RemainingHours_hhmm + "," + MaxPermitHours);
                Response.End();
            }
        }
        else
        {
            Response.Clear();
            Response.Write("Fail");
            Response.End();
        }
    }
    /// <summary>
    /// Splits on the colon and parses each part as Int16, so "02:15" gives 135. Text with no colon,
    /// or with a non-numeric part, throws to the caller.
    /// </summary>
    public int ConvertHoursMinsToMinutes(string inHoursMins)
    {
        int totalMinutes;
        int hours, mins;

        string[] sTime;
        totalMinutes = 0;
        hours = 0;
        mins = 0;

        try
        {
            sTime = inHoursMins.Split(':');
            hours = Int16.Parse(sTime[0]);
            mins = Int16.Parse(sTime[1]);
            totalMinutes = (hours * 60) + mins;
            return totalMinutes;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// Hours come from the floor of minutes divided by 60, and minutes from the remainder, so 150
    /// gives "02:30".
    /// </summary>
    public string ConvertMinutesToHoursMins(double inTotalMinutes)
    {
        string sTime = "00:00";
        int Hours, Minutes;

        try
        {
            double dHours = Math.Floor(inTotalMinutes / 60);
            double dMins = inTotalMinutes % 60;

            Hours = Convert.ToInt32(dHours);
            Minutes = Convert.ToInt32(dMins);

            // Convert.ToInt32 rounds a fractional remainder, so 119.6 minutes becomes hours 1 and
            // minutes 60. This step folds that into "02:00".
            if (Convert.ToInt32(dMins) >= 60)
            {
                Minutes = Convert.ToInt32(dMins) % 60;
                Hours = Hours + (Convert.ToInt32(dMins) / 60);
            }
            sTime = Hours.ToString("00") + ":" + Minutes.ToString("00");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return sTime;
    }

}
