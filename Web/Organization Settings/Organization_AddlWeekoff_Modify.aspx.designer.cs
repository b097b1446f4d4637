//------------------------------------------------------------------------------
// Controls of Organization_AddlWeekoff_Modify.aspx that the code file does not declare.
//------------------------------------------------------------------------------

public partial class Organization_Settings_Organization_AddlWeekoff_Modify
{
    protected global::System.Web.UI.WebControls.Label lbl_Header;

    protected global::System.Web.UI.WebControls.Label lbl_Error;

    protected global::System.Web.UI.WebControls.Label lbl_selectedweek;

    protected global::System.Web.UI.WebControls.DropDownList ddl_Day;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

    protected global::System.Web.UI.WebControls.Label lbl_Weekof;

    protected global::System.Web.UI.WebControls.DropDownList ddl_Week;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

    protected global::System.Web.UI.WebControls.LinkButton btn_Save;

    protected global::System.Web.UI.WebControls.LinkButton btn_Cancel;

    protected global::System.Web.UI.WebControls.Label lbl_man;
}
