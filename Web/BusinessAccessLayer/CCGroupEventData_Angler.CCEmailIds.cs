using System.Collections;
using System.Data;

public partial class CCGroupEventData_Angler
{
    /// <summary>
    /// The copies of a request's mail for the company of a level and a designation, by kind (P planned,
    /// U unplanned, O others, OD on-duty): table 0 the EmailId of each employee of the groups copied,
    /// table 1 the group's MailTo_SecondLevel_Planned and MailTo_SecondLevel_UnPlanned.
    /// </summary>
    public DataSet GetCCEmailIds(int levelId, int designationId, string kind)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        param.Add("@DesignationId", designationId);
        param.Add("@Kind", kind);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetCCEmailIds", param);
    }
}
