using System.Data;
using System.Text.RegularExpressions;

/// <summary>The year look-up of leave applications (T01).</summary>
public partial class cls_Common
{
    /// <summary>The leave year after the active one: YearSettings_Id (no row when none).</summary>
    public DataSet GetSuccessiveYearsetting()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_GetSuccessiveYearsetting");
    }

    /// <summary>
    /// The new-leave mail template with its marks in lower case, as the single leave pages replace them
    /// (the multiple leave pages replace them as the template writes them); <<LinkData>> stays as written,
    /// and the multiple pages' table of rows (<<divMailThread>>) goes: a single application has none.
    /// </summary>
    public static string LowerCaseMarks(string template)
    {
        return Regex.Replace(template.Replace("<<divMailThread>>", ""), "<<(?!LinkData>>)\\w+>>", m => m.Value.ToLowerInvariant());
    }
}
