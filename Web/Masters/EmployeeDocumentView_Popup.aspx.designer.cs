//------------------------------------------------------------------------------
// Controls of EmployeeDocumentView_Popup.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Masters_EmployeeDocumentView_Popup
{
    protected global::System.Web.UI.WebControls.HiddenField hdnFilepath;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl iframePDf;
}
