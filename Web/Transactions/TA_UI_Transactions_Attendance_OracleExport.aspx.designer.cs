//------------------------------------------------------------------------------
// Controls of TA_UI_Transactions_Attendance_OracleExport.aspx.
//------------------------------------------------------------------------------

public partial class Transactions_TA_UI_Transactions_Attendance_OracleExport
{
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;

    protected global::System.Web.UI.WebControls.TextBox txtFromDate;

    protected global::System.Web.UI.WebControls.Button btn_View;

    protected global::System.Web.UI.WebControls.GridView grv_Attendence_OracleExport;

    protected global::System.Web.UI.WebControls.Button btnExportToOracle;
}
