public partial class Master_TA_UI_MasterLeaveTypeModify {
    
    /// <summary>
    /// lbl_HeaderLeaveType control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lbl_HeaderLeaveType;
    
    /// <summary>
    /// site control.
    /// </summary>
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    
    /// <summary>
    /// lblLoading control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLoading;
    
    /// <summary>
    /// pnlLoading control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel pnlLoading;
    
    /// <summary>
    /// pnlProgress control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel pnlProgress;
    
    /// <summary>
    /// hdnProgress control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnProgress;
    
    /// <summary>
    /// popupProgress control.
    /// </summary>
    protected global::AjaxControlToolkit.ModalPopupExtender popupProgress;
    
    /// <summary>
    /// upLeave control.
    /// </summary>
    protected global::System.Web.UI.UpdatePanel upLeave;

    /// <summary>
    /// lbl_Man control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lbl_Man;
    
    /// <summary>
    /// lbl_LeaveType control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lbl_LeaveType;
    
    /// <summary>
    /// txt_LeaveType control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_LeaveType;
    
    /// <summary>
    /// Req_LeaveType control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator Req_LeaveType;
    
    /// <summary>
    /// lbl_Des control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lbl_Des;
    
    /// <summary>
    /// txt_LeaveDesc control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_LeaveDesc;
    
    /// <summary>
    /// RequiredFieldValidator1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    
    /// <summary>
    /// lblCountFactor control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblCountFactor;
    
    /// <summary>
    /// rbtnCountFactor control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButtonList rbtnCountFactor;
    
    /// <summary>
    /// trCountFactor control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trCountFactor;

    /// <summary>
    /// lblEmpCategory control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblEmpCategory;
    
    /// <summary>
    /// ddlEmpCatagory control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpCatagory;
    
    /// <summary>
    /// lblEmpType control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblEmpType;

    /// <summary>
    /// ddlEmpType control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpType;
    
    /// <summary>
    /// lblGender control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblGender;
    
    /// <summary>
    /// ddlGender control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList ddlGender;
    
    /// <summary>
    /// lblReligion control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblReligion;
    
    /// <summary>
    /// ddlReligion control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList ddlReligion;
    /// <summary>
    /// chkboxProrating control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkboxProrating;
    
    /// <summary>
    /// chkboxDocProof control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkboxDocProof;
    
    /// <summary>
    /// ValidationSummary1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    
    /// <summary>
    /// btn_save control.
    /// </summary>
    protected global::System.Web.UI.WebControls.LinkButton btn_save;
    
    /// <summary>
    /// btn_cancel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.LinkButton btn_cancel;
    private global::System.Resources.ResourceManager rm;
    
    private global::System.Globalization.CultureInfo ci;
    
    /// <summary>
    /// Profile property.
    /// </summary>
    protected new global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// ApplicationInstance property.
    /// </summary>
    protected new global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
