public partial class Masters_TA_UI_Master_groupAdd {
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lbl_HeaderAddGroups;
    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;

    protected global::System.Web.UI.WebControls.Label lbl_GroupName;
    protected global::System.Web.UI.WebControls.TextBox txt_groupName;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator Req_LeaveType;
    protected global::System.Web.UI.WebControls.Label lblIndividualUser;
    protected global::System.Web.UI.WebControls.RadioButtonList rbtnIndUsers;
    protected global::System.Web.UI.WebControls.Label lblSpecialRights;
    protected global::System.Web.UI.WebControls.CheckBox cbSpecialRights;
    protected global::System.Web.UI.WebControls.RadioButtonList rblReportsBasedOn;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAllowLeavePastEntry;
    protected global::System.Web.UI.WebControls.CheckBox cbAllowLeaveApprovalPastEntry;
    protected global::System.Web.UI.WebControls.LinkButton btn_save;
    protected global::System.Web.UI.WebControls.LinkButton btn_cancel;
}
