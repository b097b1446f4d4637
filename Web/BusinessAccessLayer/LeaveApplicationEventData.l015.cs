using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

public partial class LeaveApplicationEventData
{
    /// <summary>The mail template of a kind of mail ("License Request", ...): ScriptText.</summary>
    public DataTable GetEmailScripts(string scriptType)
    {
        Hashtable param = new Hashtable();
        param.Add("@ScriptType", scriptType);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmailScripts", param).Tables[0];
    }
}

namespace BusinessAccessLayer
{
    /// <summary>
    /// Some pages name the leave data class under BusinessAccessLayer; it is the same class.
    /// </summary>
    public class LeaveApplicationEventData : global::LeaveApplicationEventData
    {
    }
}
