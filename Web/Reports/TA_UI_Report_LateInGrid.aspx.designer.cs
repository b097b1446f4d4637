public partial class Reports_TA_UI_Report_LateInGrid
{
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.LinkButton btn_View, lnktbnexcel, lnkbtnpdf, btnCustWindow, btnBack, Btn_Absent_save, Btn_Late_save, Btn_Early_Save;
    protected global::DevExpress.Web.ASPxGridView grv_LateIn;
    protected global::System.Web.UI.WebControls.GridView GrvAbsents, Grv_LateIn_Email, GrvEarlyExitEmail;
    protected global::System.Web.UI.WebControls.TextBox TxtAbsent, TxtEarlyExit, TxtReason;
    protected global::System.Web.UI.WebControls.Label lblReason3, lblReason2, lblReason1, lblLateEntry;
    protected global::DevExpress.Web.ASPxGridViewExporter ASPxGridViewExporter1;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.HiddenField hdnLink;
}
