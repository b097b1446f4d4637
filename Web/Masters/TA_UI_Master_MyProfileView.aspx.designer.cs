//------------------------------------------------------------------------------
// Controls of TA_UI_Master_MyProfileView.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class TA_UI_Master_MyProfileView
{
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.Button btn_Cancel;
    protected global::System.Web.UI.WebControls.Button btn_Myprofile_Save;
    protected global::System.Web.UI.WebControls.DropDownList ddlReligion;
    protected global::System.Web.UI.WebControls.DropDownList ddl_City;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Country;
    protected global::System.Web.UI.WebControls.DropDownList ddl_State;
    protected global::System.Web.UI.WebControls.FileUpload fu_proofDoc;
    protected global::System.Web.UI.WebControls.HiddenField hdnMyProfileID;
    protected global::System.Web.UI.WebControls.Label lbl_BloodGroup;
    protected global::System.Web.UI.WebControls.Label lbl_City;
    protected global::System.Web.UI.WebControls.Label lbl_ContactAddress;
    protected global::System.Web.UI.WebControls.Label lbl_Country;
    protected global::System.Web.UI.WebControls.Label lbl_DateofBirth;
    protected global::System.Web.UI.WebControls.Label lbl_DateofBirthAsPerRec;
    protected global::System.Web.UI.WebControls.Label lbl_District;
    protected global::System.Web.UI.WebControls.Label lbl_EmailID;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeFirstName;
    protected global::System.Web.UI.WebControls.Label lbl_FathersName;
    protected global::System.Web.UI.WebControls.Label lbl_HeaderMyProfileView;
    protected global::System.Web.UI.WebControls.Label lbl_LastName;
    protected global::System.Web.UI.WebControls.Label lbl_Maritalstatus;
    protected global::System.Web.UI.WebControls.Label lbl_MiddleName;
    protected global::System.Web.UI.WebControls.Label lbl_MobileNumber;
    protected global::System.Web.UI.WebControls.Label lbl_MothersName;
    protected global::System.Web.UI.WebControls.Label lbl_Nationality;
    protected global::System.Web.UI.WebControls.Label lbl_PermanentAddress;
    protected global::System.Web.UI.WebControls.Label lbl_PersonalMailID;
    protected global::System.Web.UI.WebControls.Label lbl_PhoneNumber;
    protected global::System.Web.UI.WebControls.Label lbl_Religion;
    protected global::System.Web.UI.WebControls.Label lbl_State;
    protected global::System.Web.UI.WebControls.Label lbl_SwipecardNo;
    protected global::System.Web.UI.WebControls.RadioButton rbtn_Married;
    protected global::System.Web.UI.WebControls.RadioButton rbtn_Single;
    protected global::System.Web.UI.WebControls.TextBox txt_BloodGroup;
    protected global::System.Web.UI.WebControls.TextBox txt_ContactAddress;
    protected global::System.Web.UI.WebControls.TextBox txt_District;
    protected global::System.Web.UI.WebControls.TextBox txt_EmailID;
    protected global::System.Web.UI.WebControls.TextBox txt_EmpFirstName;
    protected global::System.Web.UI.WebControls.TextBox txt_FatherName;
    protected global::System.Web.UI.WebControls.TextBox txt_LastName;
    protected global::System.Web.UI.WebControls.TextBox txt_MiddleName;
    protected global::System.Web.UI.WebControls.TextBox txt_MobileNo;
    protected global::System.Web.UI.WebControls.TextBox txt_MotherName;
    protected global::System.Web.UI.WebControls.TextBox txt_Nationality;
    protected global::System.Web.UI.WebControls.TextBox txt_PerEmailId;
    protected global::System.Web.UI.WebControls.TextBox txt_PermanentAddress;
    protected global::System.Web.UI.WebControls.TextBox txt_PhoneNo;
    protected global::System.Web.UI.WebControls.TextBox txt_SwipeCardNo;
    protected global::System.Web.UI.WebControls.TextBox txt_dob;
    protected global::System.Web.UI.WebControls.TextBox txt_dobrecord;
}
