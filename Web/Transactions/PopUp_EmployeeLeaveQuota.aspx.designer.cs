public partial class Transactions_PopUp_EmployeeLeaveQuota
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl htmlEmpLeavePop;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLOP;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOthers;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylebootstrap;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefontawesome;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleAdminLTE;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylecustom;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefonts;
    protected global::System.Web.UI.WebControls.GridView grvLeaveQuota;
    protected global::System.Web.UI.WebControls.GridView grvLOPLeave;
    protected global::System.Web.UI.WebControls.Label lblCompOff;
    protected global::System.Web.UI.WebControls.Label lblCompensationOffData;
    protected global::System.Web.UI.WebControls.Label lblLOPLeave;
    protected global::System.Web.UI.WebControls.Label lblLeave;
    protected global::System.Web.UI.WebControls.Label lblOtherDetails;
    protected global::System.Web.UI.WebControls.Label lblRestrictedHoliday;
    protected global::System.Web.UI.WebControls.Label lblRestrictedHolidayData;
    protected global::System.Web.UI.WebControls.Label lblbalance;
}
