//------------------------------------------------------------------------------
// Controls of TA_UI_Master_Holiday.aspx that the code file does not declare.
//------------------------------------------------------------------------------

public partial class Masters_TA_UI_Master_Holiday
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;

    protected global::System.Web.UI.WebControls.Label lbl_HeaderHolidays;

    protected global::System.Web.UI.WebControls.HiddenField hdnSelectRow;

    protected global::System.Web.UI.WebControls.HiddenField hdnDeletedData;

    protected global::System.Web.UI.WebControls.LinkButton btn_Add;

    protected global::System.Web.UI.WebControls.LinkButton btn_Delete;

    protected global::System.Web.UI.WebControls.LinkButton btn_PermanentDelete;

    protected global::System.Web.UI.WebControls.LinkButton btn_Restore;

    protected global::System.Web.UI.WebControls.LinkButton btnExcel;

    protected global::System.Web.UI.WebControls.LinkButton btnPdf;

    protected global::System.Web.UI.WebControls.ObjectDataSource odsHoliday;

    protected global::DevExpress.Web.ASPxGridView grv_Holiday;

    protected global::DevExpress.Web.ASPxGridViewExporter ASPxGridViewExporter1;
}
