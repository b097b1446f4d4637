public partial class TA_Popup_Report_MasterPage {
    /// <summary>
    /// Head1 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    
    /// <summary>
    /// form1 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// scMaster control.
    /// </summary>
    protected global::System.Web.UI.ScriptManager scMaster;
    
    /// <summary>
    /// BodyContentPH control.
    /// </summary>
    protected global::System.Web.UI.WebControls.ContentPlaceHolder BodyContentPH;
}
