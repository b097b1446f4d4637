using System;

/// <summary>
/// Leave data: the list pages' helper that splits the selected ids.
/// </summary>
public partial class LeaveEventData
{
    /// <summary>The items of a comma-separated list, e.g. "3,5" gives { "3", "5" }.</summary>
    public string[] commaStringToArray(string commaString)
    {
        return commaString.Split(',');
    }
}
