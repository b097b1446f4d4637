using System.Collections;
using System.Data;

/// <summary>Leave application view (T01): the leave figures of the application's employee for the print.</summary>
public partial class LeaveApplicationEventData
{
    public DataSet GetPreviousLeaveApplicationDaysValues(long leaveApplicationId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeaveApplicationId", leaveApplicationId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetPreviousLeaveApplicationDaysValues", param);
    }
}
