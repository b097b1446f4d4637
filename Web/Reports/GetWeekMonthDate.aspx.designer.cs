#pragma warning disable 1591

public partial class Reports_GetWeekMonthDate {
    
    /// <summary>
    /// form1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
