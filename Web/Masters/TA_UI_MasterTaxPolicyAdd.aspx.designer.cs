public partial class Masters_TA_UI_MasterTaxPolicyAdd {
    
    /// <summary>
    /// lbl_HeaderTaxPolicy control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lbl_HeaderTaxPolicy;
    
    /// <summary>
    /// site control.
    /// </summary>
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    
    /// <summary>
    /// lbl_IndicatesMandatoryFields control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    
    /// <summary>
    /// lblCompany control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblCompany;

    /// <summary>
    /// ddlCompany control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList ddlCompany;
    
    /// <summary>
    /// lbl_PolicyName control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lbl_PolicyName;
    
    /// <summary>
    /// txt_PolicyName control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_PolicyName;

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
    /// lbl_LeaveConfi control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lbl_LeaveConfi;

    /// <summary>
    /// PH_DynmCtrl control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel PH_DynmCtrl;

    /// <summary>
    /// PH_DynmCtrlDiv control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl PH_DynmCtrlDiv;
    /// <summary>
    /// chkTax control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkTax;

    /// <summary>
    /// lbl_MaxPermissionHoursPerMonth control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lbl_MaxPermissionHoursPerMonth;
    
    /// <summary>
    /// txt_MaxHrsMonth control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_MaxHrsMonth;
    
    /// <summary>
    /// MaxHrsPerMonth control.
    /// </summary>
    protected global::AjaxControlToolkit.MaskedEditExtender MaxHrsPerMonth;
    
    /// <summary>
    /// lbl_MaxNoOfInstancesPerMonth control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lbl_MaxNoOfInstancesPerMonth;
    
    /// <summary>
    /// txt_MaxInstances control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_MaxInstances;
    
    /// <summary>
    /// txt_MaxHrsInstanceHdn control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField txt_MaxHrsInstanceHdn;
    
    /// <summary>
    /// lblminHrs_Instance control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblminHrs_Instance;
    
    /// <summary>
    /// txtMinHrs_Instance control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtMinHrs_Instance;
    
    /// <summary>
    /// lbl_MaxPermissionHoursPerInstance control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lbl_MaxPermissionHoursPerInstance;
    
    /// <summary>
    /// txt_MaxHrsInstance control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_MaxHrsInstance;
    
    /// <summary>
    /// chkBeforeLeave control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkBeforeLeave;
    
    /// <summary>
    /// chkAfterLeave control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkAfterLeave;
    
    /// <summary>
    /// chkOverTimeType control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkOverTimeType;

    /// <summary>
    /// rbt_HourWise control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton rbt_HourWise;
    
    /// <summary>
    /// rbt_DayWise control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton rbt_DayWise;
    
    /// <summary>
    /// lblValidsDays control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblValidsDays;
    
    /// <summary>
    /// txtValidsDays control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtValidsDays;
    
    /// <summary>
    /// lblHalfDayComoff control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblHalfDayComoff;
    
    /// <summary>
    /// txtHalfDayComoff control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtHalfDayComoff;
    
    /// <summary>
    /// lblFullDayComoff control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFullDayComoff;
    
    /// <summary>
    /// txtFullDayComoff control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtFullDayComoff;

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
