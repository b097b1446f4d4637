//------------------------------------------------------------------------------
// Controls of TA_UI_Transactions_LeaveApplication.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Transactions_TA_UI_Transactions_LeaveApplication
{
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.HiddenField Hidden2;
    protected global::System.Web.UI.WebControls.Label lblFilter;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trEmployeeDetails;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeName;
    protected global::System.Web.UI.WebControls.TextBox txt_EmpName;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeId;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trSwipeCardNo;
    protected global::System.Web.UI.WebControls.Label lblEmpSwipe;
    protected global::System.Web.UI.WebControls.TextBox txtSwipeCard;
    protected global::System.Web.UI.WebControls.Label lblTimePeriod;
    protected global::System.Web.UI.WebControls.Label lblLeaveStartDate;
    protected global::System.Web.UI.WebControls.TextBox txtLeaveStartDate;
    protected global::System.Web.UI.WebControls.Label lblLeaveEndDate;
    protected global::System.Web.UI.WebControls.TextBox txtLeaveEndDate;
    protected global::System.Web.UI.WebControls.Label lbl_Error;
    protected global::System.Web.UI.WebControls.LinkButton btn_Search;
    protected global::System.Web.UI.WebControls.LinkButton btn_Clear;
    protected global::System.Web.UI.WebControls.LinkButton btn_Add;
    protected global::System.Web.UI.WebControls.LinkButton btnImport;
    protected global::System.Web.UI.WebControls.Label lblDataView;
    protected global::System.Web.UI.WebControls.LinkButton lnktbnexcel;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnpdf;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl iframePopup;
    protected global::DevExpress.Web.ASPxGridView grv_LeaveApplication;
    protected global::DevExpress.Web.ASPxGridViewExporter ASPxGridViewExporter1;
    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource2;
    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource3;
    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource4;
}
