public partial class Masters_TA_UI_Master_DashboardRights {
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lbl_HeaderUserGroups;
    protected global::System.Web.UI.WebControls.Label lblDashboardRights;
    protected global::System.Web.UI.WebControls.Label lbl_UserGroup;
    protected global::System.Web.UI.WebControls.Label lblGroupName;
    protected global::System.Web.UI.WebControls.Label lblAttendanceBoard;
    protected global::System.Web.UI.WebControls.CheckBox cbAttendanceAll;
    protected global::System.Web.UI.WebControls.CheckBoxList chklstAttendance;
    protected global::System.Web.UI.WebControls.Label lblApprovalBoard;
    protected global::System.Web.UI.WebControls.CheckBox cbApprovalAll;
    protected global::System.Web.UI.WebControls.CheckBoxList chklstApproval;
    protected global::System.Web.UI.WebControls.Label lblExceptionData;
    protected global::System.Web.UI.WebControls.CheckBox cbExcepAll;
    protected global::System.Web.UI.WebControls.CheckBoxList chklstException;
    protected global::System.Web.UI.WebControls.Label lblDisplay;
    protected global::System.Web.UI.WebControls.CheckBox chkbxDash;
    protected global::System.Web.UI.WebControls.CheckBox chkbxGrid;
    protected global::System.Web.UI.WebControls.CheckBox chkbxChart;
    protected global::System.Web.UI.WebControls.LinkButton btn_save;
    protected global::System.Web.UI.WebControls.LinkButton btn_cancel;
}
