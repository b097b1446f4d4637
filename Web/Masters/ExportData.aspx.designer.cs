//------------------------------------------------------------------------------
// Controls of ExportData.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Masters_ExportData
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
