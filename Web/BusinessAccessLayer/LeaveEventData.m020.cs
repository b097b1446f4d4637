using System;

/// <summary>
/// Members of LeaveEventData that the masters lists of m020 call.
/// </summary>
public partial class LeaveEventData
{
    /// <summary>The ids of a comma-separated list, without empty entries.</summary>
    public string[] commaStringToArray(string commaString)
    {
        return Convert.ToString(commaString).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
    }
}
