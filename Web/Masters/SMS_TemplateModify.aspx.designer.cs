//------------------------------------------------------------------------------
// Controls of SMS_TemplateModify.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Masters_SMS_TemplateModify
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.HiddenField hdnFilters;
    protected global::System.Web.UI.WebControls.HiddenField hdnReportType;
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.Label lblTemplatename;
    protected global::System.Web.UI.WebControls.Label lblReceivers;
    protected global::System.Web.UI.WebControls.Label lblreceivershdr;
    protected global::System.Web.UI.WebControls.Label lbllateNotifcation;
    protected global::System.Web.UI.WebControls.Label lblContinuousabsent;
    protected global::System.Web.UI.WebControls.Label lblDays;
    protected global::System.Web.UI.WebControls.Label lblContinuousLateEntry;
    protected global::System.Web.UI.WebControls.Label lblContinuousLateEntry1;
    protected global::System.Web.UI.WebControls.Label lbllessHoursLimit;
    protected global::System.Web.UI.WebControls.Label lblEmployeeNotification;
    protected global::System.Web.UI.WebControls.Label lblTags;
    protected global::System.Web.UI.WebControls.Label lblMessage;
    protected global::System.Web.UI.WebControls.Label lbllateNotification1;
    protected global::System.Web.UI.WebControls.TextBox txtTemplateName;
    protected global::System.Web.UI.WebControls.TextBox txtReceivers;
    protected global::System.Web.UI.WebControls.TextBox txtlateNotification;
    protected global::System.Web.UI.WebControls.TextBox txtContinuousLateEntry;
    protected global::System.Web.UI.WebControls.TextBox txtlessHoursLimit;
    protected global::System.Web.UI.WebControls.TextBox txtContinuousabsent;
    protected global::System.Web.UI.WebControls.TextBox txtTags;
    protected global::System.Web.UI.WebControls.TextBox txtMessage;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnChooseFilter;
    protected global::System.Web.UI.WebControls.LinkButton btn_AddReceivers;
    protected global::System.Web.UI.WebControls.LinkButton smsbtn_save;
    protected global::System.Web.UI.WebControls.LinkButton smsbtnBack;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lateEntry;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Continuous_lateEntry;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl LessHours;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ContinuousAbsent;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl EmployeeNotification;
    protected global::System.Web.UI.WebControls.RadioButtonList rbtnEmployeeNotification;
    protected global::System.Web.UI.WebControls.DropDownList ddlTags;
}
