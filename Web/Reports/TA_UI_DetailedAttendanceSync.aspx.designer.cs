//------------------------------------------------------------------------------
// Controls of TA_UI_DetailedAttendanceSync.aspx.
//------------------------------------------------------------------------------

public partial class Reports_TA_UI_DetailedAttendanceSync
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl conHeader;

    protected global::System.Web.UI.WebControls.Label lblReport;

    protected global::System.Web.UI.WebControls.Label lblFilter;

    protected global::System.Web.UI.WebControls.Label lblEmployeeName;

    protected global::System.Web.UI.WebControls.TextBox txtEmployeeName;

    protected global::System.Web.UI.WebControls.Label lblEmployeeId;

    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId;

    protected global::System.Web.UI.WebControls.Label lblEmpCategory;

    protected global::System.Web.UI.WebControls.DropDownList ddlEmpCatagory;

    protected global::System.Web.UI.WebControls.Label lblEmpType;

    protected global::System.Web.UI.WebControls.DropDownList ddlEmpType;

    protected global::System.Web.UI.WebControls.Label lblDesignation;

    protected global::System.Web.UI.WebControls.DropDownList ddlDesignation;

    protected global::System.Web.UI.WebControls.Label lblGender;

    protected global::System.Web.UI.WebControls.DropDownList ddlGender;

    protected global::System.Web.UI.WebControls.DropDownList ddlMonth;

    protected global::System.Web.UI.WebControls.DropDownList ddlYear;

    protected global::System.Web.UI.WebControls.LinkButton btn_View;

    protected global::System.Web.UI.WebControls.LinkButton btn_Export;

    protected global::DevExpress.Web.ASPxGridView gvData;
}
