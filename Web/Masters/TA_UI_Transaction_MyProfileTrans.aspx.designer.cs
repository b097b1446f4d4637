public partial class Masters_TA_UI_Transaction_MyProfileTrans
{
    protected global::System.Web.UI.WebControls.Label lbl_HeaderMyProfileView;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.HiddenField hdnMyProfileID;
    protected global::System.Web.UI.WebControls.Label lbl_SwipecardNo;
    protected global::System.Web.UI.WebControls.TextBox txt_SwipeCardNo;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeID;
    protected global::System.Web.UI.WebControls.TextBox txt_EmpID;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeFirstName;
    protected global::System.Web.UI.WebControls.TextBox txt_EmpFirstName;
    protected global::System.Web.UI.WebControls.Label lbl_MiddleName;
    protected global::System.Web.UI.WebControls.TextBox txt_MiddleName;
    protected global::System.Web.UI.WebControls.Label lbl_LastName;
    protected global::System.Web.UI.WebControls.TextBox txt_LastName;
    protected global::System.Web.UI.WebControls.Label lbl_DateofBirthAsPerRec;
    protected global::System.Web.UI.WebControls.TextBox txt_dobrecord;
    protected global::System.Web.UI.WebControls.Label lbl_BloodGroup;
    protected global::System.Web.UI.WebControls.TextBox txt_BloodGroup;
    protected global::System.Web.UI.WebControls.Label lbl_ContactAddress;
    protected global::System.Web.UI.WebControls.TextBox txt_ContactAddress;
    protected global::System.Web.UI.WebControls.Label lbl_PermanentAddress;
    protected global::System.Web.UI.WebControls.TextBox txt_PermanentAddress;
    protected global::System.Web.UI.WebControls.Label lbl_PhoneNumber;
    protected global::System.Web.UI.WebControls.TextBox txt_PhoneNo;
    protected global::System.Web.UI.WebControls.Label lbl_MobileNumber;
    protected global::System.Web.UI.WebControls.TextBox txt_MobileNo;
    protected global::System.Web.UI.WebControls.Label lbl_Maritalstatus;
    protected global::System.Web.UI.WebControls.RadioButton rbtn_Single;
    protected global::System.Web.UI.WebControls.RadioButton rbtn_Married;
    protected global::System.Web.UI.WebControls.LinkButton btnDowload_Proof;
    protected global::System.Web.UI.WebControls.RadioButton rbApproved;
    protected global::System.Web.UI.WebControls.RadioButton rbRejected;
    protected global::System.Web.UI.WebControls.Label lbl_Remark;
    protected global::System.Web.UI.WebControls.TextBox txt_Remark;
    protected global::System.Web.UI.WebControls.LinkButton btn_Myprofile_Save;
    protected global::System.Web.UI.WebControls.LinkButton btn_Cancel;
}
