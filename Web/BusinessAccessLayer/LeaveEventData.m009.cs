using System;

/// <summary>
/// Members of LeaveEventData that the terminal pages call (the owner's file folds them in).
/// </summary>
public partial class LeaveEventData
{
    /// <summary>The ids of a comma-separated list (the selected grid rows), empty entries left out.</summary>
    public string[] commaStringToArray(string commaString)
    {
        return commaString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
    }
}
