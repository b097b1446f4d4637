public partial class Masters_TA_UI_Master_ProjectList
{
    protected global::System.Web.UI.WebControls.Label lbl_ProjectMaster;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lblDataView;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl iframePopup;
    protected global::System.Web.UI.WebControls.Label lblProjectList;
    protected global::System.Web.UI.WebControls.GridView gvProjectList;
    protected global::System.Web.UI.WebControls.HiddenField hdnSelectRow;
    protected global::System.Web.UI.WebControls.HiddenField hdnGetAllid;
    protected global::DevExpress.Web.ASPxGridView gv_Project;
    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
    protected global::System.Web.UI.WebControls.Button btnPopup;
    protected global::System.Web.UI.WebControls.LinkButton btn_add;
    protected global::System.Web.UI.WebControls.HiddenField hdnDeletedData;
    protected global::System.Web.UI.WebControls.LinkButton btn_PermanentDelete;
    protected global::System.Web.UI.WebControls.LinkButton btn_Cancel;
}
