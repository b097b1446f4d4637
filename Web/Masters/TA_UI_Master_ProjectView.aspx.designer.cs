public partial class Masters_TA_UI_Master_ProjectView {
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl htmProject;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylebootstrap;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefontawesome;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleAdminLTE;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylecustom;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefonts;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lbl_ProjectIdCode;
    protected global::System.Web.UI.WebControls.Label lbl_ProjectCode1;
    protected global::System.Web.UI.WebControls.Label lbl_ProjectName;
    protected global::System.Web.UI.WebControls.Label lbl_ProjectName1;
    protected global::System.Web.UI.WebControls.Label lbl_ClientName;
    protected global::System.Web.UI.WebControls.Label lbl_ClientName1;
    protected global::System.Web.UI.WebControls.Label lbl_ProjectDescription;
    protected global::System.Web.UI.WebControls.Label lbl_ProjectDescription1;
    protected global::System.Web.UI.WebControls.Label lbl_Status;
    protected global::System.Web.UI.WebControls.Label lbl_Status1;
    protected global::System.Web.UI.WebControls.Label lbl_ProjectStartdate;
    protected global::System.Web.UI.WebControls.Label lbl_ProjectStartdate1;
    protected global::System.Web.UI.WebControls.Label lbl_ProjectEndDate;
    protected global::System.Web.UI.WebControls.Label lbl_ProjectEndDate1;
    protected global::System.Web.UI.WebControls.Label lblMandays;
    protected global::System.Web.UI.WebControls.Label lblManHours;
    protected global::System.Web.UI.WebControls.Label lblLevel;
    protected global::System.Web.UI.WebControls.GridView gvTask;
}
