using System;

// The leave delete of the calendar (MyCalendar.Leave.aspx.cs) calls YearClosureUpdate, which stands in
// the leave application page (Transactions/TA_UI_Transactions_LeaveApplication.aspx.cs) and in none
// of the calendar's pieces; this is that method.
public partial class MyCalendar
{
    public void YearClosureUpdate(String strLeaveStatus)
    {
        if (strLeaveStatus == "ApprovalNotRequired")
        {
            int iEmployee_Id = Convert.ToInt32(ViewState["iEmployeeID"]);
            String strtype = ViewState["lblType"].ToString();
            if (strtype == "Leave")
            {
                Double lfDays = Convert.ToDouble(ViewState["NumberOfDays"]);
                int strLeaveTypeId = Convert.ToInt32(ViewState["LeaveTypeId"]);

                if (Convert.ToBoolean(ViewState["IsBorrow"]) == false)
                {
                    objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(lfDays, strLeaveTypeId, iEmployee_Id,
                        "R", Convert.ToInt32(Session["EmpAutoId"]), YearSettingID);
                }
                else
                {
                    objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(lfDays, strLeaveTypeId, iEmployee_Id,
                        "RB", Convert.ToInt32(Session["EmpAutoId"]), YearSettingID);
                }

            }
            objLeaveApplicationEventData.UpdateProcessedDataFlag(iEmployee_Id, ViewState["LeaveFromDate"].ToString(), ViewState["LeaveToDate"].ToString(), 0);
        }

    }
}
