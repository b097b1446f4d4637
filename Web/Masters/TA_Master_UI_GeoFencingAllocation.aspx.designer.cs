//------------------------------------------------------------------------------
// Controls of TA_Master_UI_GeoFencingAllocation.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Masters_TA_Master_UI_GeoFencingAllocation
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.HiddenField hdnEmployeeId;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.HiddenField hdnSelectedLat;
    protected global::System.Web.UI.WebControls.HiddenField hdnSelectedLong;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Fencing;
    protected global::System.Web.UI.WebControls.TextBox txt_StartDate;
    protected global::System.Web.UI.WebControls.TextBox txt_ToDate;
    protected global::System.Web.UI.WebControls.LinkButton btn_Add;
    protected global::System.Web.UI.WebControls.GridView grv_Employees;
    protected global::System.Web.UI.WebControls.LinkButton btn_Save;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.Label lblFilter;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trEmpName;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeName;
    protected global::System.Web.UI.WebControls.TextBox txt_EmpName;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeId;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trSwipeCardNo;
    protected global::System.Web.UI.WebControls.Label lblEmpSwipe;
    protected global::System.Web.UI.WebControls.TextBox txtSwipeCard;
    protected global::System.Web.UI.WebControls.Label lblType;
    protected global::System.Web.UI.WebControls.DropDownList ddlType;
    protected global::System.Web.UI.WebControls.Label lblTimePeriod;
    protected global::System.Web.UI.WebControls.Label lblStartDate;
    protected global::System.Web.UI.WebControls.TextBox txtStartDate;
    protected global::System.Web.UI.WebControls.Label lblEndDate;
    protected global::System.Web.UI.WebControls.TextBox txtEndDate;
    protected global::System.Web.UI.WebControls.LinkButton btn_Search;
    protected global::System.Web.UI.WebControls.LinkButton btn_Clear;
    protected global::System.Web.UI.WebControls.LinkButton lnktbnexcel;
    protected global::DevExpress.Web.ASPxGridViewExporter ASPxGridViewExporter1;
    protected global::DevExpress.Web.ASPxGridView GridView1;
}
