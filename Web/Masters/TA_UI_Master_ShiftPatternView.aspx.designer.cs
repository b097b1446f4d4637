public partial class Masters_TA_UI_Master_ShiftPatternView
{
    protected global::System.Web.UI.HtmlControls.HtmlLink stylebootstrap;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefontawesome;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleAdminLTE;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylecustom;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefonts;
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.WebControls.Label lbl_OrganizationLevel;
    protected global::System.Web.UI.WebControls.Label lbl_OrgLevel;
    protected global::System.Web.UI.WebControls.Label lbl_PatternName;
    protected global::System.Web.UI.WebControls.Label lblPattern_Name;
    protected global::System.Web.UI.WebControls.Label lbl_NumberOfDays;
    protected global::System.Web.UI.WebControls.Label lblNoDays;
    protected global::System.Web.UI.WebControls.Panel Table1;
    protected global::System.Web.UI.WebControls.Label lblDeleted;
    protected global::System.Web.UI.WebControls.Label lblDeletedData;
    protected global::System.Web.UI.WebControls.Button btn_Modify;
    protected global::System.Web.UI.WebControls.Button btn_Delete;
    protected global::System.Web.UI.WebControls.Button btn_Restore;
    protected global::System.Web.UI.WebControls.Button btn_PermanentDelete;
    protected global::System.Web.UI.WebControls.Button btn_Cancel;
    protected global::System.Web.UI.WebControls.Label lbl_HeaderShiftPattern;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl htmlShiftPattern;
}
