using System;

/// <summary>Leave data; the list helper the project list uses to read its ticked rows.</summary>
public partial class LeaveEventData
{
    /// <summary>The items of a comma-separated list, empty items left out.</summary>
    public string[] commaStringToArray(string commaString)
    {
        return Convert.ToString(commaString).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
    }
}
