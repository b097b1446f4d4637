using System;
using System.Globalization;

/// <summary>The date check of the company settings page (the owner's file folds it in).</summary>
public partial class cls_Common
{
    /// <summary>
    /// A date typed in the user's format as MM/dd/yyyy text (type "D"); any other type keeps the
    /// time of day too (MM/dd/yyyy hh:mm tt). Text that does not fit the format comes back as it is.
    /// </summary>
    public string DateTimeConvertion(string dateFormat, string date, string type)
    {
        DateTime value;
        if (!DateTime.TryParseExact(Convert.ToString(date).Trim(), Convert.ToString(dateFormat), CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
        {
            return date;
        }
        return value.ToString(type == "D" ? "MM/dd/yyyy" : "MM/dd/yyyy hh:mm tt", CultureInfo.InvariantCulture);
    }
}
