public partial class Reports_TA_UI_Report_InOut_Grid
{
    protected global::System.Web.UI.WebControls.LinkButton btn_View, btnBack;
    protected global::System.Web.UI.WebControls.Label lblEmployeeInOut;
    protected global::System.Web.UI.WebControls.GridView grvEmployeeInOut;
}
