public partial class Masters_TA_UI_Master_ProjectAdd {
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.Label lbl_ProjectMaster;
    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAddOrganization;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divModifyOrganization;
    protected global::System.Web.UI.WebControls.Label lbl_ProjectId;
    protected global::System.Web.UI.WebControls.TextBox txtProjectId;
    protected global::System.Web.UI.WebControls.Label lbl_ProjectName;
    protected global::System.Web.UI.WebControls.TextBox txtProjectName;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator reqProjectName;
    protected global::System.Web.UI.WebControls.Label lbl_ClientName;
    protected global::System.Web.UI.WebControls.TextBox txtClientName;
    protected global::System.Web.UI.WebControls.Label lbl_ProjectDescription;
    protected global::System.Web.UI.WebControls.TextBox txtProjectDescription;
    protected global::System.Web.UI.WebControls.Label lbl_Status;
    protected global::System.Web.UI.WebControls.DropDownList ddlProjectStatus;
    protected global::System.Web.UI.WebControls.Label lbl_ProjectStartdate;
    protected global::System.Web.UI.WebControls.TextBox txtProjectStartDate;
    protected global::System.Web.UI.WebControls.Label lbl_ProjectEndDate;
    protected global::System.Web.UI.WebControls.TextBox txtProjectEndDate;
    protected global::System.Web.UI.WebControls.TextBox txtMandays;
    protected global::System.Web.UI.WebControls.TextBox txtManHours;
    protected global::System.Web.UI.WebControls.GridView gvTask;
    protected global::System.Web.UI.WebControls.LinkButton btn_save;
    protected global::System.Web.UI.WebControls.LinkButton btn_cancel;
}
