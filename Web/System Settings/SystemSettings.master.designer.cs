public partial class System_Settings_SystemSettings {
    /// <summary>
    /// Head1 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    
    /// <summary>
    /// menuStyle control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlLink menuStyle;
    
    /// <summary>
    /// Calenderstyle control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlLink Calenderstyle;
    
    /// <summary>
    /// fontstyle control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlLink fontstyle;
    
    /// <summary>
    /// Progressstyle control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlLink Progressstyle;
    
    /// <summary>
    /// anytimestyle control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlLink anytimestyle;
    
    /// <summary>
    /// anytimeProtoTypestyle control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlLink anytimeProtoTypestyle;
    
    /// <summary>
    /// stylesheetstyle control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlLink stylesheetstyle;
    
    /// <summary>
    /// form1 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// scMaster control.
    /// </summary>
    protected global::System.Web.UI.ScriptManager scMaster;
    
    /// <summary>
    /// TA_uc_Header1 control.
    /// </summary>
    protected global::UserControls_TA_uc_Header TA_uc_Header1;
    
    /// <summary>
    /// TA_uc_MainMenu1 control.
    /// </summary>
    protected global::UserControls_TA_uc_MainMenu TA_uc_MainMenu1;
    
    /// <summary>
    /// TA_uc_SystemLeft1 control.
    /// </summary>
    protected global::UserControls_TA_uc_SystemLeft TA_uc_SystemLeft1;
    
    /// <summary>
    /// BodyContentPH control.
    /// </summary>
    protected global::System.Web.UI.WebControls.ContentPlaceHolder BodyContentPH;
    
    /// <summary>
    /// TA_uc_Footer1 control.
    /// </summary>
    protected global::UserControls_TA_uc_Footer TA_uc_Footer1;
}
