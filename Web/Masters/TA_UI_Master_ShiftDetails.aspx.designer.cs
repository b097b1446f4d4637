//------------------------------------------------------------------------------
// Controls of TA_UI_Master_ShiftDetails.aspx that the code file does not declare.
//------------------------------------------------------------------------------

public partial class Masters_TA_UI_MasterShiftDetails
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;

    protected global::System.Web.UI.WebControls.Label lbl_HeaderShift;

    protected global::System.Web.UI.WebControls.HiddenField hdnSelectRow;

    protected global::System.Web.UI.WebControls.HiddenField hdnDeletedData;

    protected global::System.Web.UI.WebControls.ObjectDataSource odsCompany;

    protected global::System.Web.UI.WebControls.DropDownList ddlCompany;

    protected global::System.Web.UI.WebControls.DropDownList ddlShift;

    protected global::System.Web.UI.WebControls.TextBox txtSearchShort;

    protected global::System.Web.UI.WebControls.Button btnSearch;

    protected global::System.Web.UI.WebControls.Button btn_Clear;

    protected global::System.Web.UI.WebControls.LinkButton btn_Add;

    protected global::System.Web.UI.WebControls.LinkButton btn_Delete;

    protected global::System.Web.UI.WebControls.LinkButton btn_PermanentDelete;

    protected global::System.Web.UI.WebControls.LinkButton btn_Restore;

    protected global::System.Web.UI.WebControls.LinkButton btnExcel;

    protected global::System.Web.UI.WebControls.LinkButton btnPdf;

    protected global::System.Web.UI.WebControls.LinkButton btnCsv;

    protected global::System.Web.UI.WebControls.Label lblDataView;

    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;

    protected global::DevExpress.Web.ASPxGridView GridView1;

    protected global::DevExpress.Web.ASPxGridViewExporter ASPxGridViewExporter1;

    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource2;

    protected global::DevExpress.Web.ASPxGridView GridView2;

    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource3;

    protected global::DevExpress.Web.ASPxGridView GridView3;
}
