//------------------------------------------------------------------------------
// Controls of SMSReceivers.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Masters_SMSReceivers
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lblUsergroup;
    protected global::System.Web.UI.WebControls.CheckBox cbAll;
    protected global::System.Web.UI.WebControls.CheckBoxList chklstuserGroup;
    protected global::System.Web.UI.WebControls.LinkButton btn_Ok;
}
