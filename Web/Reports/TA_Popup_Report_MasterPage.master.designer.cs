public partial class Reports_TA_Popup_Report_MasterPage {
    /// <summary>
    /// MasReportHtml control: the html element, an HtmlGenericControl under Mono, which has no HtmlElement.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl MasReportHtml;
    
    /// <summary>
    /// Head1 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    
    /// <summary>
    /// stylebootstrap control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlLink stylebootstrap;
    
    /// <summary>
    /// stylefontawesome control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefontawesome;
    
    /// <summary>
    /// stylebuild control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlLink stylebuild;
    
    /// <summary>
    /// stylejvectormap control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlLink stylejvectormap;
    
    /// <summary>
    /// styleAdminLTE control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlLink styleAdminLTE;
    
    /// <summary>
    /// styleallskins control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlLink styleallskins;
    
    /// <summary>
    /// stylecustom control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlLink stylecustom;
    
    /// <summary>
    /// stylefonts control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefonts;
    
    /// <summary>
    /// styledatepicker3 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlLink styledatepicker3;
    
    /// <summary>
    /// styledaterangepicker control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlLink styledaterangepicker;
    
    /// <summary>
    /// styleProgressBar control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlLink styleProgressBar;
    
    /// <summary>
    /// styleselect2 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlLink styleselect2;
    
    /// <summary>
    /// styleAutocomp control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlLink styleAutocomp;
    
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
