namespace Resources {

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class Resource_FR1 {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource_FR1() {
        }
        
        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Resource_FR1", typeof(Resource_FR1).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AddGroups_GroupName {
            get {
                return ResourceManager.GetString("AddGroups_GroupName", resourceCulture);
            }
        }

        public static string AdditionalWeeklyOff_Already_Exists {
            get {
                return ResourceManager.GetString("AdditionalWeeklyOff_Already_Exists", resourceCulture);
            }
        }

        public static string AdditionalWeeklyOff_Branch {
            get {
                return ResourceManager.GetString("AdditionalWeeklyOff_Branch", resourceCulture);
            }
        }

        public static string AdditionalWeeklyOff_Company {
            get {
                return ResourceManager.GetString("AdditionalWeeklyOff_Company", resourceCulture);
            }
        }
        
        public static string AdditionalWeeklyOff_LevelName {
            get {
                return ResourceManager.GetString("AdditionalWeeklyOff_LevelName", resourceCulture);
            }
        }

        public static string AdditionalWeeklyOff_Region {
            get {
                return ResourceManager.GetString("AdditionalWeeklyOff_Region", resourceCulture);
            }
        }

        public static string AdditionalWeeklyOff_SelectedWeek {
            get {
                return ResourceManager.GetString("AdditionalWeeklyOff_SelectedWeek", resourceCulture);
            }
        }

        public static string AdditionalWeeklyOff_WeeklyOffDay {
            get {
                return ResourceManager.GetString("AdditionalWeeklyOff_WeeklyOffDay", resourceCulture);
            }
        }

        public static string ArchiveandPurge_FromDate {
            get {
                return ResourceManager.GetString("ArchiveandPurge_FromDate", resourceCulture);
            }
        }
        
        public static string ArchiveandPurge_ToDate {
            get {
                return ResourceManager.GetString("ArchiveandPurge_ToDate", resourceCulture);
            }
        }

        public static string Backup_FromDate {
            get {
                return ResourceManager.GetString("Backup_FromDate", resourceCulture);
            }
        }

        public static string Backup_MaxLimit {
            get {
                return ResourceManager.GetString("Backup_MaxLimit", resourceCulture);
            }
        }

        public static string Backup_TargetLocation {
            get {
                return ResourceManager.GetString("Backup_TargetLocation", resourceCulture);
            }
        }

        public static string Backup_ToDate {
            get {
                return ResourceManager.GetString("Backup_ToDate", resourceCulture);
            }
        }

        public static string btn_Add {
            get {
                return ResourceManager.GetString("btn_Add", resourceCulture);
            }
        }

        public static string btn_Add_Child_Level {
            get {
                return ResourceManager.GetString("btn_Add_Child_Level", resourceCulture);
            }
        }

        public static string btn_AddNewLevel {
            get {
                return ResourceManager.GetString("btn_AddNewLevel", resourceCulture);
            }
        }
        
        public static string btn_Archive {
            get {
                return ResourceManager.GetString("btn_Archive", resourceCulture);
            }
        }

        public static string btn_Back {
            get {
                return ResourceManager.GetString("btn_Back", resourceCulture);
            }
        }

        public static string btn_Browse {
            get {
                return ResourceManager.GetString("btn_Browse", resourceCulture);
            }
        }

        public static string btn_Calculate {
            get {
                return ResourceManager.GetString("btn_Calculate", resourceCulture);
            }
        }

        public static string btn_Cancel {
            get {
                return ResourceManager.GetString("btn_Cancel", resourceCulture);
            }
        }

        public static string btn_Clear {
            get {
                return ResourceManager.GetString("btn_Clear", resourceCulture);
            }
        }

        public static string btn_Collect {
            get {
                return ResourceManager.GetString("btn_Collect", resourceCulture);
            }
        }

        public static string btn_Delete {
            get {
                return ResourceManager.GetString("btn_Delete", resourceCulture);
            }
        }

        public static string btn_Enter {
            get {
                return ResourceManager.GetString("btn_Enter", resourceCulture);
            }
        }

        public static string btn_Export {
            get {
                return ResourceManager.GetString("btn_Export", resourceCulture);
            }
        }

        public static string btn_Go {
            get {
                return ResourceManager.GetString("btn_Go", resourceCulture);
            }
        }

        public static string btn_Logout {
            get {
                return ResourceManager.GetString("btn_Logout", resourceCulture);
            }
        }

        public static string btn_Modify {
            get {
                return ResourceManager.GetString("btn_Modify", resourceCulture);
            }
        }

        public static string btn_Next {
            get {
                return ResourceManager.GetString("btn_Next", resourceCulture);
            }
        }

        public static string btn_Ok {
            get {
                return ResourceManager.GetString("btn_Ok", resourceCulture);
            }
        }

        public static string btn_Process {
            get {
                return ResourceManager.GetString("btn_Process", resourceCulture);
            }
        }

        public static string btn_ReProcess {
            get {
                return ResourceManager.GetString("btn_ReProcess", resourceCulture);
            }
        }

        public static string btn_Reset {
            get {
                return ResourceManager.GetString("btn_Reset", resourceCulture);
            }
        }

        public static string btn_Save {
            get {
                return ResourceManager.GetString("btn_Save", resourceCulture);
            }
        }

        public static string btn_Search {
            get {
                return ResourceManager.GetString("btn_Search", resourceCulture);
            }
        }

        public static string btn_View {
            get {
                return ResourceManager.GetString("btn_View", resourceCulture);
            }
        }

        public static string ChangePassword_ConfirmNewPassword {
            get {
                return ResourceManager.GetString("ChangePassword_ConfirmNewPassword", resourceCulture);
            }
        }

        public static string ChangePassword_NewPassword {
            get {
                return ResourceManager.GetString("ChangePassword_NewPassword", resourceCulture);
            }
        }

        public static string ChangePassword_OldPassword {
            get {
                return ResourceManager.GetString("ChangePassword_OldPassword", resourceCulture);
            }
        }

        public static string chk_EmployeeMaster_CompensationOffEligible {
            get {
                return ResourceManager.GetString("chk_EmployeeMaster_CompensationOffEligible", resourceCulture);
            }
        }

        public static string chk_EmployeeMaster_EligibleForESI {
            get {
                return ResourceManager.GetString("chk_EmployeeMaster_EligibleForESI", resourceCulture);
            }
        }

        public static string chk_EmployeeMaster_ExcludeFromReports {
            get {
                return ResourceManager.GetString("chk_EmployeeMaster_ExcludeFromReports", resourceCulture);
            }
        }

        public static string chk_EmployeeMaster_OTEligible {
            get {
                return ResourceManager.GetString("chk_EmployeeMaster_OTEligible", resourceCulture);
            }
        }

        public static string chk_EmployeeMaster_OutDoorEmployee {
            get {
                return ResourceManager.GetString("chk_EmployeeMaster_OutDoorEmployee", resourceCulture);
            }
        }

        public static string City_Name {
            get {
                return ResourceManager.GetString("City_Name", resourceCulture);
            }
        }

        public static string Country_Name {
            get {
                return ResourceManager.GetString("Country_Name", resourceCulture);
            }
        }

        public static string DateandTimeFormat_DateFormat {
            get {
                return ResourceManager.GetString("DateandTimeFormat_DateFormat", resourceCulture);
            }
        }

        public static string DateandTimeFormat_TimeFormat {
            get {
                return ResourceManager.GetString("DateandTimeFormat_TimeFormat", resourceCulture);
            }
        }

        public static string Designation_DesignationDesc {
            get {
                return ResourceManager.GetString("Designation_DesignationDesc", resourceCulture);
            }
        }

        public static string Designation_DesignationName {
            get {
                return ResourceManager.GetString("Designation_DesignationName", resourceCulture);
            }
        }

        public static string Designation_Section {
            get {
                return ResourceManager.GetString("Designation_Section", resourceCulture);
            }
        }

        public static string Ecashmnent_Empcode {
            get {
                return ResourceManager.GetString("Ecashmnent_Empcode", resourceCulture);
            }
        }

        public static string EmployeeMaster_Allowances {
            get {
                return ResourceManager.GetString("EmployeeMaster_Allowances", resourceCulture);
            }
        }

        public static string EmployeeMaster_AnniversaryDate {
            get {
                return ResourceManager.GetString("EmployeeMaster_AnniversaryDate", resourceCulture);
            }
        }

        public static string EmployeeMaster_BasicSalary {
            get {
                return ResourceManager.GetString("EmployeeMaster_BasicSalary", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_BloodGroup {
            get {
                return ResourceManager.GetString("EmployeeMaster_BloodGroup", resourceCulture);
            }
        }

        public static string EmployeeMaster_CompensationOffEligible {
            get {
                return ResourceManager.GetString("EmployeeMaster_CompensationOffEligible", resourceCulture);
            }
        }

        public static string EmployeeMaster_ConfirmPassword {
            get {
                return ResourceManager.GetString("EmployeeMaster_ConfirmPassword", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_ContactAddress {
            get {
                return ResourceManager.GetString("EmployeeMaster_ContactAddress", resourceCulture);
            }
        }

        public static string EmployeeMaster_DateOfBirth {
            get {
                return ResourceManager.GetString("EmployeeMaster_DateOfBirth", resourceCulture);
            }
        }

        public static string EmployeeMaster_DateOfBirthAsPerRecord {
            get {
                return ResourceManager.GetString("EmployeeMaster_DateOfBirthAsPerRecord", resourceCulture);
            }
        }

        public static string EmployeeMaster_DateOfJoining {
            get {
                return ResourceManager.GetString("EmployeeMaster_DateOfJoining", resourceCulture);
            }
        }

        public static string EmployeeMaster_Designation {
            get {
                return ResourceManager.GetString("EmployeeMaster_Designation", resourceCulture);
            }
        }

        public static string EmployeeMaster_District {
            get {
                return ResourceManager.GetString("EmployeeMaster_District", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_EligibleOfESI {
            get {
                return ResourceManager.GetString("EmployeeMaster_EligibleOfESI", resourceCulture);
            }
        }

        public static string EmployeeMaster_EmailId {
            get {
                return ResourceManager.GetString("EmployeeMaster_EmailId", resourceCulture);
            }
        }

        public static string EmployeeMaster_EmployeeFirstName {
            get {
                return ResourceManager.GetString("EmployeeMaster_EmployeeFirstName", resourceCulture);
            }
        }

        public static string EmployeeMaster_EmployeeID {
            get {
                return ResourceManager.GetString("EmployeeMaster_EmployeeID", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_EmployeeName {
            get {
                return ResourceManager.GetString("EmployeeMaster_EmployeeName", resourceCulture);
            }
        }

        public static string EmployeeMaster_EmployeeStatus {
            get {
                return ResourceManager.GetString("EmployeeMaster_EmployeeStatus", resourceCulture);
            }
        }

        public static string EmployeeMaster_ExcludeFromReports {
            get {
                return ResourceManager.GetString("EmployeeMaster_ExcludeFromReports", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_FathersName {
            get {
                return ResourceManager.GetString("EmployeeMaster_FathersName", resourceCulture);
            }
        }

        public static string EmployeeMaster_Gender {
            get {
                return ResourceManager.GetString("EmployeeMaster_Gender", resourceCulture);
            }
        }

        public static string EmployeeMaster_LastName {
            get {
                return ResourceManager.GetString("EmployeeMaster_LastName", resourceCulture);
            }
        }

        public static string EmployeeMaster_LeaveSanctioningAuthority {
            get {
                return ResourceManager.GetString("EmployeeMaster_LeaveSanctioningAuthority", resourceCulture);
            }
        }

        public static string EmployeeMaster_MaritalStatus {
            get {
                return ResourceManager.GetString("EmployeeMaster_MaritalStatus", resourceCulture);
            }
        }

        public static string EmployeeMaster_MiddleName {
            get {
                return ResourceManager.GetString("EmployeeMaster_MiddleName", resourceCulture);
            }
        }

        public static string EmployeeMaster_MobileNumber {
            get {
                return ResourceManager.GetString("EmployeeMaster_MobileNumber", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_MothersName {
            get {
                return ResourceManager.GetString("EmployeeMaster_MothersName", resourceCulture);
            }
        }

        public static string EmployeeMaster_Nationality {
            get {
                return ResourceManager.GetString("EmployeeMaster_Nationality", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_NoOfChildren {
            get {
                return ResourceManager.GetString("EmployeeMaster_NoOfChildren", resourceCulture);
            }
        }

        public static string EmployeeMaster_NoOfSpouse {
            get {
                return ResourceManager.GetString("EmployeeMaster_NoOfSpouse", resourceCulture);
            }
        }

        public static string EmployeeMaster_OTEligible {
            get {
                return ResourceManager.GetString("EmployeeMaster_OTEligible", resourceCulture);
            }
        }

        public static string EmployeeMaster_OutDoorEmployee {
            get {
                return ResourceManager.GetString("EmployeeMaster_OutDoorEmployee", resourceCulture);
            }
        }

        public static string EmployeeMaster_PassportExpiryDate {
            get {
                return ResourceManager.GetString("EmployeeMaster_PassportExpiryDate", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_PassportNo {
            get {
                return ResourceManager.GetString("EmployeeMaster_PassportNo", resourceCulture);
            }
        }

        public static string EmployeeMaster_Password {
            get {
                return ResourceManager.GetString("EmployeeMaster_Password", resourceCulture);
            }
        }

        public static string EmployeeMaster_PermanentAddress {
            get {
                return ResourceManager.GetString("EmployeeMaster_PermanentAddress", resourceCulture);
            }
        }

        public static string EmployeeMaster_PersionalMailId {
            get {
                return ResourceManager.GetString("EmployeeMaster_PersionalMailId", resourceCulture);
            }
        }

        public static string EmployeeMaster_PhoneNumber {
            get {
                return ResourceManager.GetString("EmployeeMaster_PhoneNumber", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_Photo {
            get {
                return ResourceManager.GetString("EmployeeMaster_Photo", resourceCulture);
            }
        }

        public static string EmployeeMaster_PolicyName1 {
            get {
                return ResourceManager.GetString("EmployeeMaster_PolicyName1", resourceCulture);
            }
        }

        public static string EmployeeMaster_PolicyName2 {
            get {
                return ResourceManager.GetString("EmployeeMaster_PolicyName2", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_PreviousExperience {
            get {
                return ResourceManager.GetString("EmployeeMaster_PreviousExperience", resourceCulture);
            }
        }

        public static string EmployeeMaster_QualifactionAtTheTimeOfJoining {
            get {
                return ResourceManager.GetString("EmployeeMaster_QualifactionAtTheTimeOfJoining", resourceCulture);
            }
        }

        public static string EmployeeMaster_QualificationDuringEmployment {
            get {
                return ResourceManager.GetString("EmployeeMaster_QualificationDuringEmployment", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_Religion {
            get {
                return ResourceManager.GetString("EmployeeMaster_Religion", resourceCulture);
            }
        }

        public static string EmployeeMaster_ReportingTo {
            get {
                return ResourceManager.GetString("EmployeeMaster_ReportingTo", resourceCulture);
            }
        }

        public static string EmployeeMaster_Transportation {
            get {
                return ResourceManager.GetString("EmployeeMaster_Transportation", resourceCulture);
            }
        }

        public static string EmployeeMaster_UserGroup {
            get {
                return ResourceManager.GetString("EmployeeMaster_UserGroup", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_UserName {
            get {
                return ResourceManager.GetString("EmployeeMaster_UserName", resourceCulture);
            }
        }

        public static string EmployeeMaster_VehicleNumber {
            get {
                return ResourceManager.GetString("EmployeeMaster_VehicleNumber", resourceCulture);
            }
        }

        public static string EmployeeMaster_VehicleType {
            get {
                return ResourceManager.GetString("EmployeeMaster_VehicleType", resourceCulture);
            }
        }

        public static string EmployeeMaster_VisaExpiryDate {
            get {
                return ResourceManager.GetString("EmployeeMaster_VisaExpiryDate", resourceCulture);
            }
        }

        public static string EmployeeMaster_VisaNo {
            get {
                return ResourceManager.GetString("EmployeeMaster_VisaNo", resourceCulture);
            }
        }

        public static string Encashment_Nodaysapplied {
            get {
                return ResourceManager.GetString("Encashment_Nodaysapplied", resourceCulture);
            }
        }

        public static string Encashment_Remainingdays {
            get {
                return ResourceManager.GetString("Encashment_Remainingdays", resourceCulture);
            }
        }

        public static string EntranceMaster_Branch {
            get {
                return ResourceManager.GetString("EntranceMaster_Branch", resourceCulture);
            }
        }

        public static string EntranceMaster_Company {
            get {
                return ResourceManager.GetString("EntranceMaster_Company", resourceCulture);
            }
        }

        public static string EntranceMaster_Department {
            get {
                return ResourceManager.GetString("EntranceMaster_Department", resourceCulture);
            }
        }

        public static string EntranceMaster_Entrance_Desc {
            get {
                return ResourceManager.GetString("EntranceMaster_Entrance_Desc", resourceCulture);
            }
        }

        public static string EntranceMaster_Entrance_Name {
            get {
                return ResourceManager.GetString("EntranceMaster_Entrance_Name", resourceCulture);
            }
        }

        public static string EntranceMaster_Entrance_Name_Duplicate {
            get {
                return ResourceManager.GetString("EntranceMaster_Entrance_Name_Duplicate", resourceCulture);
            }
        }

        public static string EntranceMaster_In_Terminal {
            get {
                return ResourceManager.GetString("EntranceMaster_In_Terminal", resourceCulture);
            }
        }

        public static string EntranceMaster_Out_Terminal {
            get {
                return ResourceManager.GetString("EntranceMaster_Out_Terminal", resourceCulture);
            }
        }

        public static string EntranceMaster_Region {
            get {
                return ResourceManager.GetString("EntranceMaster_Region", resourceCulture);
            }
        }

        public static string Errormsg_Roaster {
            get {
                return ResourceManager.GetString("Errormsg_Roaster", resourceCulture);
            }
        }

        public static string Generic_City_Master {
            get {
                return ResourceManager.GetString("Generic_City_Master", resourceCulture);
            }
        }

        public static string Generic_Country_Master {
            get {
                return ResourceManager.GetString("Generic_Country_Master", resourceCulture);
            }
        }

        public static string Generic_Grade_Master {
            get {
                return ResourceManager.GetString("Generic_Grade_Master", resourceCulture);
            }
        }

        public static string Generic_State_Master {
            get {
                return ResourceManager.GetString("Generic_State_Master", resourceCulture);
            }
        }

        public static string Grade_GradeLevel {
            get {
                return ResourceManager.GetString("Grade_GradeLevel", resourceCulture);
            }
        }

        public static string Grade_GradeName {
            get {
                return ResourceManager.GetString("Grade_GradeName", resourceCulture);
            }
        }

        public static string Holidays_Desc {
            get {
                return ResourceManager.GetString("Holidays_Desc", resourceCulture);
            }
        }

        public static string Holidays_Holiday_Type {
            get {
                return ResourceManager.GetString("Holidays_Holiday_Type", resourceCulture);
            }
        }

        public static string Holidays_Holiday_Year {
            get {
                return ResourceManager.GetString("Holidays_Holiday_Year", resourceCulture);
            }
        }

        public static string HolidaySetting_MaxNoOfGlobalHolidays {
            get {
                return ResourceManager.GetString("HolidaySetting_MaxNoOfGlobalHolidays", resourceCulture);
            }
        }

        public static string HolidaySetting_MaxNoOfRestrictedHolidays {
            get {
                return ResourceManager.GetString("HolidaySetting_MaxNoOfRestrictedHolidays", resourceCulture);
            }
        }

        public static string HolidaySetting_NoOfDefinedGlobalHolidays {
            get {
                return ResourceManager.GetString("HolidaySetting_NoOfDefinedGlobalHolidays", resourceCulture);
            }
        }

        public static string HolidaySetting_NoOfDefinedRestrictedHolidays {
            get {
                return ResourceManager.GetString("HolidaySetting_NoOfDefinedRestrictedHolidays", resourceCulture);
            }
        }
        
        public static string HolidaySetting_NoOfMaxGlobalHolidays_NoOfDefinedGlobalHolidays {
            get {
                return ResourceManager.GetString("HolidaySetting_NoOfMaxGlobalHolidays_NoOfDefinedGlobalHolidays", resourceCulture);
            }
        }
        
        public static string HolidaySetting_PerYear {
            get {
                return ResourceManager.GetString("HolidaySetting_PerYear", resourceCulture);
            }
        }
        
        public static string IndicatesMandatoryFields {
            get {
                return ResourceManager.GetString("IndicatesMandatoryFields", resourceCulture);
            }
        }

        public static string Label_PerYear {
            get {
                return ResourceManager.GetString("Label_PerYear", resourceCulture);
            }
        }

        public static string LeaveApplication_EmployeeID {
            get {
                return ResourceManager.GetString("LeaveApplication_EmployeeID", resourceCulture);
            }
        }

        public static string LeaveApplication_EmployeeName {
            get {
                return ResourceManager.GetString("LeaveApplication_EmployeeName", resourceCulture);
            }
        }

        public static string LeaveApplication_From {
            get {
                return ResourceManager.GetString("LeaveApplication_From", resourceCulture);
            }
        }

        public static string LeaveApplication_Leave {
            get {
                return ResourceManager.GetString("LeaveApplication_Leave", resourceCulture);
            }
        }

        public static string LeaveApplication_LeaveApplicationDate {
            get {
                return ResourceManager.GetString("LeaveApplication_LeaveApplicationDate", resourceCulture);
            }
        }

        public static string LeaveApplication_LeaveRestrictedHoliday {
            get {
                return ResourceManager.GetString("LeaveApplication_LeaveRestrictedHoliday", resourceCulture);
            }
        }

        public static string LeaveApplication_LeaveType {
            get {
                return ResourceManager.GetString("LeaveApplication_LeaveType", resourceCulture);
            }
        }

        public static string LeaveApplication_NumberOfDaysApplied {
            get {
                return ResourceManager.GetString("LeaveApplication_NumberOfDaysApplied", resourceCulture);
            }
        }

        public static string LeaveApplication_Reason {
            get {
                return ResourceManager.GetString("LeaveApplication_Reason", resourceCulture);
            }
        }

        public static string LeaveApplication_RemainingNumberOfLeave {
            get {
                return ResourceManager.GetString("LeaveApplication_RemainingNumberOfLeave", resourceCulture);
            }
        }

        public static string LeaveApplication_To {
            get {
                return ResourceManager.GetString("LeaveApplication_To", resourceCulture);
            }
        }

        public static string LeavePermissionPolicy_MaxNo_Of_Instances_Per_Month {
            get {
                return ResourceManager.GetString("LeavePermissionPolicy_MaxNo_Of_Instances_Per_Month", resourceCulture);
            }
        }

        public static string LeavePermissionPolicy_MaxPermission_Hr_Per_Instance {
            get {
                return ResourceManager.GetString("LeavePermissionPolicy_MaxPermission_Hr_Per_Instance", resourceCulture);
            }
        }

        public static string LeavePermissionPolicy_MaxPermission_Hr_Per_Month {
            get {
                return ResourceManager.GetString("LeavePermissionPolicy_MaxPermission_Hr_Per_Month", resourceCulture);
            }
        }

        public static string LeavePermissionPolicy_PolicyName {
            get {
                return ResourceManager.GetString("LeavePermissionPolicy_PolicyName", resourceCulture);
            }
        }

        public static string LeavePermissionPolicy_PolicyYear {
            get {
                return ResourceManager.GetString("LeavePermissionPolicy_PolicyYear", resourceCulture);
            }
        }

        public static string LeavePolicy {
            get {
                return ResourceManager.GetString("LeavePolicy", resourceCulture);
            }
        }

        public static string LeaveSanction_Branch {
            get {
                return ResourceManager.GetString("LeaveSanction_Branch", resourceCulture);
            }
        }

        public static string LeaveSanction_Company {
            get {
                return ResourceManager.GetString("LeaveSanction_Company", resourceCulture);
            }
        }

        public static string LeaveSanction_Department {
            get {
                return ResourceManager.GetString("LeaveSanction_Department", resourceCulture);
            }
        }

        public static string LeaveSanction_EmployeeName {
            get {
                return ResourceManager.GetString("LeaveSanction_EmployeeName", resourceCulture);
            }
        }

        public static string LeaveSanction_From {
            get {
                return ResourceManager.GetString("LeaveSanction_From", resourceCulture);
            }
        }

        public static string LeaveSanction_LeaveType {
            get {
                return ResourceManager.GetString("LeaveSanction_LeaveType", resourceCulture);
            }
        }

        public static string LeaveSanction_Reason {
            get {
                return ResourceManager.GetString("LeaveSanction_Reason", resourceCulture);
            }
        }

        public static string LeaveSanction_Region {
            get {
                return ResourceManager.GetString("LeaveSanction_Region", resourceCulture);
            }
        }

        public static string LeaveSanction_Remarks {
            get {
                return ResourceManager.GetString("LeaveSanction_Remarks", resourceCulture);
            }
        }

        public static string LeaveSanction_Section {
            get {
                return ResourceManager.GetString("LeaveSanction_Section", resourceCulture);
            }
        }

        public static string LeaveSanction_Status {
            get {
                return ResourceManager.GetString("LeaveSanction_Status", resourceCulture);
            }
        }

        public static string LeaveSanction_TimePeriod {
            get {
                return ResourceManager.GetString("LeaveSanction_TimePeriod", resourceCulture);
            }
        }

        public static string LeaveSanction_To {
            get {
                return ResourceManager.GetString("LeaveSanction_To", resourceCulture);
            }
        }

        public static string LeaveType_LeaveDesc {
            get {
                return ResourceManager.GetString("LeaveType_LeaveDesc", resourceCulture);
            }
        }

        public static string LeaveType_LeaveType {
            get {
                return ResourceManager.GetString("LeaveType_LeaveType", resourceCulture);
            }
        }

        public static string LevelDetails_LevelName {
            get {
                return ResourceManager.GetString("LevelDetails_LevelName", resourceCulture);
            }
        }
        
        public static string LevelSetting_LevelDetails {
            get {
                return ResourceManager.GetString("LevelSetting_LevelDetails", resourceCulture);
            }
        }

        public static string LicensingUpdate_SelectYourLicenseFile {
            get {
                return ResourceManager.GetString("LicensingUpdate_SelectYourLicenseFile", resourceCulture);
            }
        }
        
        public static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }

        public static string Logout {
            get {
                return ResourceManager.GetString("Logout", resourceCulture);
            }
        }

        public static string ManualTimeEntry_EmployeeID {
            get {
                return ResourceManager.GetString("ManualTimeEntry_EmployeeID", resourceCulture);
            }
        }

        public static string ManualTimeEntry_EmployeeName {
            get {
                return ResourceManager.GetString("ManualTimeEntry_EmployeeName", resourceCulture);
            }
        }

        public static string ManualTimeEntry_EntranceName {
            get {
                return ResourceManager.GetString("ManualTimeEntry_EntranceName", resourceCulture);
            }
        }

        public static string ManualTimeEntry_InDate {
            get {
                return ResourceManager.GetString("ManualTimeEntry_InDate", resourceCulture);
            }
        }

        public static string ManualTimeEntry_InPunchType {
            get {
                return ResourceManager.GetString("ManualTimeEntry_InPunchType", resourceCulture);
            }
        }

        public static string ManualTimeEntry_InTime {
            get {
                return ResourceManager.GetString("ManualTimeEntry_InTime", resourceCulture);
            }
        }

        public static string ManualTimeEntry_ManualTimeEntryDate {
            get {
                return ResourceManager.GetString("ManualTimeEntry_ManualTimeEntryDate", resourceCulture);
            }
        }

        public static string ManualTimeEntry_OutDate {
            get {
                return ResourceManager.GetString("ManualTimeEntry_OutDate", resourceCulture);
            }
        }

        public static string ManualTimeEntry_OutPunchType {
            get {
                return ResourceManager.GetString("ManualTimeEntry_OutPunchType", resourceCulture);
            }
        }

        public static string ManualTimeEntry_OutTime {
            get {
                return ResourceManager.GetString("ManualTimeEntry_OutTime", resourceCulture);
            }
        }

        public static string ManualTimeEntry_Reason {
            get {
                return ResourceManager.GetString("ManualTimeEntry_Reason", resourceCulture);
            }
        }

        public static string ManualTimeEntry_RouteName {
            get {
                return ResourceManager.GetString("ManualTimeEntry_RouteName", resourceCulture);
            }
        }

        public static string ManualTimeEntry_TypeOfManualEntry {
            get {
                return ResourceManager.GetString("ManualTimeEntry_TypeOfManualEntry", resourceCulture);
            }
        }

        public static string Master_Designation {
            get {
                return ResourceManager.GetString("Master_Designation", resourceCulture);
            }
        }

        public static string Master_Employee {
            get {
                return ResourceManager.GetString("Master_Employee", resourceCulture);
            }
        }

        public static string Master_Entrance {
            get {
                return ResourceManager.GetString("Master_Entrance", resourceCulture);
            }
        }
        
        public static string Master_Generic {
            get {
                return ResourceManager.GetString("Master_Generic", resourceCulture);
            }
        }

        public static string Master_Holiday_Already_Declared {
            get {
                return ResourceManager.GetString("Master_Holiday_Already_Declared", resourceCulture);
            }
        }

        public static string Master_Holiday_Cannot_Delete {
            get {
                return ResourceManager.GetString("Master_Holiday_Cannot_Delete", resourceCulture);
            }
        }

        public static string Master_Holiday_Global_Reaches_Max_Nos {
            get {
                return ResourceManager.GetString("Master_Holiday_Global_Reaches_Max_Nos", resourceCulture);
            }
        }

        public static string Master_Holiday_Select_Holiday_Type {
            get {
                return ResourceManager.GetString("Master_Holiday_Select_Holiday_Type", resourceCulture);
            }
        }

        public static string Master_Holiday_Select_Valid_Year {
            get {
                return ResourceManager.GetString("Master_Holiday_Select_Valid_Year", resourceCulture);
            }
        }

        public static string Master_Holidays {
            get {
                return ResourceManager.GetString("Master_Holidays", resourceCulture);
            }
        }

        public static string Master_Leave {
            get {
                return ResourceManager.GetString("Master_Leave", resourceCulture);
            }
        }

        public static string Master_Leave_Policy_Cannot_Delete {
            get {
                return ResourceManager.GetString("Master_Leave_Policy_Cannot_Delete", resourceCulture);
            }
        }

        public static string Master_Leave_Type_Cannot_Delete {
            get {
                return ResourceManager.GetString("Master_Leave_Type_Cannot_Delete", resourceCulture);
            }
        }

        public static string Master_Organization {
            get {
                return ResourceManager.GetString("Master_Organization", resourceCulture);
            }
        }

        public static string Master_Punch {
            get {
                return ResourceManager.GetString("Master_Punch", resourceCulture);
            }
        }

        public static string Master_Select_Org_Level {
            get {
                return ResourceManager.GetString("Master_Select_Org_Level", resourceCulture);
            }
        }

        public static string Master_Shift {
            get {
                return ResourceManager.GetString("Master_Shift", resourceCulture);
            }
        }

        public static string Master_Shift_Cannot_delete {
            get {
                return ResourceManager.GetString("Master_Shift_Cannot_delete", resourceCulture);
            }
        }

        public static string Master_Shift_Pattern {
            get {
                return ResourceManager.GetString("Master_Shift_Pattern", resourceCulture);
            }
        }

        public static string Master_Shift_Roaster {
            get {
                return ResourceManager.GetString("Master_Shift_Roaster", resourceCulture);
            }
        }

        public static string Master_Terminal {
            get {
                return ResourceManager.GetString("Master_Terminal", resourceCulture);
            }
        }

        public static string Master_Terminal_DataType_Delete {
            get {
                return ResourceManager.GetString("Master_Terminal_DataType_Delete", resourceCulture);
            }
        }

        public static string Master_Terminal_Reader_Delete {
            get {
                return ResourceManager.GetString("Master_Terminal_Reader_Delete", resourceCulture);
            }
        }

        public static string Master_Transport_Route_Cannot_Delete {
            get {
                return ResourceManager.GetString("Master_Transport_Route_Cannot_Delete", resourceCulture);
            }
        }

        public static string Master_Transportation {
            get {
                return ResourceManager.GetString("Master_Transportation", resourceCulture);
            }
        }

        public static string Master_User_Groups {
            get {
                return ResourceManager.GetString("Master_User_Groups", resourceCulture);
            }
        }

        public static string Master_Vehicle {
            get {
                return ResourceManager.GetString("Master_Vehicle", resourceCulture);
            }
        }

        public static string Master_Vehicle_Cannot_Delete {
            get {
                return ResourceManager.GetString("Master_Vehicle_Cannot_Delete", resourceCulture);
            }
        }

        public static string Masters_Designation_Designation {
            get {
                return ResourceManager.GetString("Masters_Designation_Designation", resourceCulture);
            }
        }

        public static string Masters_Employee_EmployeeMaster {
            get {
                return ResourceManager.GetString("Masters_Employee_EmployeeMaster", resourceCulture);
            }
        }

        public static string Masters_Entrance_Cannot_Delete {
            get {
                return ResourceManager.GetString("Masters_Entrance_Cannot_Delete", resourceCulture);
            }
        }

        public static string Masters_Entrance_EntranceMaster {
            get {
                return ResourceManager.GetString("Masters_Entrance_EntranceMaster", resourceCulture);
            }
        }
        
        public static string Masters_Generic_City {
            get {
                return ResourceManager.GetString("Masters_Generic_City", resourceCulture);
            }
        }

        public static string Masters_Generic_City_Already_Declared {
            get {
                return ResourceManager.GetString("Masters_Generic_City_Already_Declared", resourceCulture);
            }
        }
        
        public static string Masters_Generic_CityMaster {
            get {
                return ResourceManager.GetString("Masters_Generic_CityMaster", resourceCulture);
            }
        }

        public static string Masters_Generic_Country {
            get {
                return ResourceManager.GetString("Masters_Generic_Country", resourceCulture);
            }
        }

        public static string Masters_Generic_Country_Already_Declared {
            get {
                return ResourceManager.GetString("Masters_Generic_Country_Already_Declared", resourceCulture);
            }
        }

        public static string Masters_Generic_CountryMaster {
            get {
                return ResourceManager.GetString("Masters_Generic_CountryMaster", resourceCulture);
            }
        }
        
        public static string Masters_Generic_Generic {
            get {
                return ResourceManager.GetString("Masters_Generic_Generic", resourceCulture);
            }
        }

        public static string Masters_Generic_Grade {
            get {
                return ResourceManager.GetString("Masters_Generic_Grade", resourceCulture);
            }
        }

        public static string Masters_Generic_Grade_Already_Declared {
            get {
                return ResourceManager.GetString("Masters_Generic_Grade_Already_Declared", resourceCulture);
            }
        }
        
        public static string Masters_Generic_GradeMaster {
            get {
                return ResourceManager.GetString("Masters_Generic_GradeMaster", resourceCulture);
            }
        }
        
        public static string Masters_Generic_State {
            get {
                return ResourceManager.GetString("Masters_Generic_State", resourceCulture);
            }
        }

        public static string Masters_Generic_State_Already_Declared {
            get {
                return ResourceManager.GetString("Masters_Generic_State_Already_Declared", resourceCulture);
            }
        }

        public static string Masters_Generic_StateMaster {
            get {
                return ResourceManager.GetString("Masters_Generic_StateMaster", resourceCulture);
            }
        }

        public static string Masters_Holidays_Holidays {
            get {
                return ResourceManager.GetString("Masters_Holidays_Holidays", resourceCulture);
            }
        }

        public static string Masters_Leave_LeavePermissionPolicy {
            get {
                return ResourceManager.GetString("Masters_Leave_LeavePermissionPolicy", resourceCulture);
            }
        }

        public static string Masters_Leave_LeaveType {
            get {
                return ResourceManager.GetString("Masters_Leave_LeaveType", resourceCulture);
            }
        }

        public static string Masters_OrgLevels_Branch {
            get {
                return ResourceManager.GetString("Masters_OrgLevels_Branch", resourceCulture);
            }
        }

        public static string Masters_OrgLevels_CompDetails {
            get {
                return ResourceManager.GetString("Masters_OrgLevels_CompDetails", resourceCulture);
            }
        }

        public static string Masters_OrgLevels_Department {
            get {
                return ResourceManager.GetString("Masters_OrgLevels_Department", resourceCulture);
            }
        }

        public static string Masters_OrgLevels_Region {
            get {
                return ResourceManager.GetString("Masters_OrgLevels_Region", resourceCulture);
            }
        }

        public static string Masters_Shift {
            get {
                return ResourceManager.GetString("Masters_Shift", resourceCulture);
            }
        }

        public static string Masters_Shift_ShiftTiming {
            get {
                return ResourceManager.GetString("Masters_Shift_ShiftTiming", resourceCulture);
            }
        }

        public static string Masters_ShiftPattern {
            get {
                return ResourceManager.GetString("Masters_ShiftPattern", resourceCulture);
            }
        }

        public static string Masters_ShiftPattern_Cannot_Delete {
            get {
                return ResourceManager.GetString("Masters_ShiftPattern_Cannot_Delete", resourceCulture);
            }
        }

        public static string Masters_ShiftPattern_Name_Already_Exits {
            get {
                return ResourceManager.GetString("Masters_ShiftPattern_Name_Already_Exits", resourceCulture);
            }
        }

        public static string Masters_ShiftRoaster {
            get {
                return ResourceManager.GetString("Masters_ShiftRoaster", resourceCulture);
            }
        }

        public static string Masters_Terminal_TerminalDataType {
            get {
                return ResourceManager.GetString("Masters_Terminal_TerminalDataType", resourceCulture);
            }
        }

        public static string Masters_Terminal_TerminalMaster {
            get {
                return ResourceManager.GetString("Masters_Terminal_TerminalMaster", resourceCulture);
            }
        }

        public static string Masters_Transportation_Route_Master {
            get {
                return ResourceManager.GetString("Masters_Transportation_Route_Master", resourceCulture);
            }
        }

        public static string Masters_Transportation_Transportation_Route {
            get {
                return ResourceManager.GetString("Masters_Transportation_Transportation_Route", resourceCulture);
            }
        }

        public static string Masters_Transportation_Transportation_Vehicle {
            get {
                return ResourceManager.GetString("Masters_Transportation_Transportation_Vehicle", resourceCulture);
            }
        }

        public static string Masters_Transportation_Transportatipn {
            get {
                return ResourceManager.GetString("Masters_Transportation_Transportatipn", resourceCulture);
            }
        }

        public static string Masters_Transportation_Vehicle_Master {
            get {
                return ResourceManager.GetString("Masters_Transportation_Vehicle_Master", resourceCulture);
            }
        }

        public static string Masters_UserGroups_AddGroups {
            get {
                return ResourceManager.GetString("Masters_UserGroups_AddGroups", resourceCulture);
            }
        }

        public static string Masters_UserGroups_EditGroups {
            get {
                return ResourceManager.GetString("Masters_UserGroups_EditGroups", resourceCulture);
            }
        }
        
        public static string Masters_UserGroups_UserGroups {
            get {
                return ResourceManager.GetString("Masters_UserGroups_UserGroups", resourceCulture);
            }
        }

        public static string Menu_Masters {
            get {
                return ResourceManager.GetString("Menu_Masters", resourceCulture);
            }
        }

        public static string Menu_Masters_Designation {
            get {
                return ResourceManager.GetString("Menu_Masters_Designation", resourceCulture);
            }
        }

        public static string Menu_Masters_Employee {
            get {
                return ResourceManager.GetString("Menu_Masters_Employee", resourceCulture);
            }
        }

        public static string Menu_Masters_Entrance {
            get {
                return ResourceManager.GetString("Menu_Masters_Entrance", resourceCulture);
            }
        }

        public static string Menu_Masters_Generic {
            get {
                return ResourceManager.GetString("Menu_Masters_Generic", resourceCulture);
            }
        }

        public static string Menu_Masters_Holidays {
            get {
                return ResourceManager.GetString("Menu_Masters_Holidays", resourceCulture);
            }
        }

        public static string Menu_Masters_Leave {
            get {
                return ResourceManager.GetString("Menu_Masters_Leave", resourceCulture);
            }
        }

        public static string Menu_Masters_Masters {
            get {
                return ResourceManager.GetString("Menu_Masters_Masters", resourceCulture);
            }
        }

        public static string Menu_Masters_OrgLevels {
            get {
                return ResourceManager.GetString("Menu_Masters_OrgLevels", resourceCulture);
            }
        }

        public static string Menu_Masters_Shift {
            get {
                return ResourceManager.GetString("Menu_Masters_Shift", resourceCulture);
            }
        }

        public static string Menu_Masters_ShiftPattern {
            get {
                return ResourceManager.GetString("Menu_Masters_ShiftPattern", resourceCulture);
            }
        }

        public static string Menu_Masters_ShiftRoaster {
            get {
                return ResourceManager.GetString("Menu_Masters_ShiftRoaster", resourceCulture);
            }
        }

        public static string Menu_Masters_Terminal {
            get {
                return ResourceManager.GetString("Menu_Masters_Terminal", resourceCulture);
            }
        }

        public static string Menu_Masters_Transportation {
            get {
                return ResourceManager.GetString("Menu_Masters_Transportation", resourceCulture);
            }
        }

        public static string Menu_Masters_UserGroups {
            get {
                return ResourceManager.GetString("Menu_Masters_UserGroups", resourceCulture);
            }
        }

        public static string Menu_Org_Settings {
            get {
                return ResourceManager.GetString("Menu_Org_Settings", resourceCulture);
            }
        }

        public static string Menu_OrganizationSettings_AdditionalWeeklyOff {
            get {
                return ResourceManager.GetString("Menu_OrganizationSettings_AdditionalWeeklyOff", resourceCulture);
            }
        }

        public static string Menu_OrganizationSettings_HolidaySetting {
            get {
                return ResourceManager.GetString("Menu_OrganizationSettings_HolidaySetting", resourceCulture);
            }
        }

        public static string Menu_OrganizationSettings_LevelSetting {
            get {
                return ResourceManager.GetString("Menu_OrganizationSettings_LevelSetting", resourceCulture);
            }
        }

        public static string Menu_OrganizationSettings_NewsEvents {
            get {
                return ResourceManager.GetString("Menu_OrganizationSettings_NewsEvents", resourceCulture);
            }
        }

        public static string Menu_OrganizationSettings_ShiftSetting {
            get {
                return ResourceManager.GetString("Menu_OrganizationSettings_ShiftSetting", resourceCulture);
            }
        }

        public static string Menu_OrganizationSettings_TemporaryWeekDay {
            get {
                return ResourceManager.GetString("Menu_OrganizationSettings_TemporaryWeekDay", resourceCulture);
            }
        }

        public static string Menu_OrganizationSettings_YearSetting {
            get {
                return ResourceManager.GetString("Menu_OrganizationSettings_YearSetting", resourceCulture);
            }
        }

        public static string Menu_OrgSettings {
            get {
                return ResourceManager.GetString("Menu_OrgSettings", resourceCulture);
            }
        }

        public static string Menu_Reports {
            get {
                return ResourceManager.GetString("Menu_Reports", resourceCulture);
            }
        }

        public static string Menu_Reports_Absent {
            get {
                return ResourceManager.GetString("Menu_Reports_Absent", resourceCulture);
            }
        }

        public static string Menu_Reports_AllSwipes {
            get {
                return ResourceManager.GetString("Menu_Reports_AllSwipes", resourceCulture);
            }
        }

        public static string Menu_Reports_DetailedAttendance {
            get {
                return ResourceManager.GetString("Menu_Reports_DetailedAttendance", resourceCulture);
            }
        }

        public static string Menu_Reports_Discrepancy {
            get {
                return ResourceManager.GetString("Menu_Reports_Discrepancy", resourceCulture);
            }
        }

        public static string Menu_Reports_DocumentExpiry {
            get {
                return ResourceManager.GetString("Menu_Reports_DocumentExpiry", resourceCulture);
            }
        }

        public static string Menu_Reports_EarlyExit {
            get {
                return ResourceManager.GetString("Menu_Reports_EarlyExit", resourceCulture);
            }
        }

        public static string Menu_Reports_EmployeeShiftAllocation {
            get {
                return ResourceManager.GetString("Menu_Reports_EmployeeShiftAllocation", resourceCulture);
            }
        }

        public static string Menu_Reports_LateEntry {
            get {
                return ResourceManager.GetString("Menu_Reports_LateEntry", resourceCulture);
            }
        }

        public static string Menu_Reports_LateExit {
            get {
                return ResourceManager.GetString("Menu_Reports_LateExit", resourceCulture);
            }
        }

        public static string Menu_Reports_Leave {
            get {
                return ResourceManager.GetString("Menu_Reports_Leave", resourceCulture);
            }
        }

        public static string Menu_Reports_MonthlyAttendance {
            get {
                return ResourceManager.GetString("Menu_Reports_MonthlyAttendance", resourceCulture);
            }
        }

        public static string Menu_Reports_OverTime {
            get {
                return ResourceManager.GetString("Menu_Reports_OverTime", resourceCulture);
            }
        }

        public static string Menu_Reports_Punctuality {
            get {
                return ResourceManager.GetString("Menu_Reports_Punctuality", resourceCulture);
            }
        }

        public static string Menu_Reports_Reports {
            get {
                return ResourceManager.GetString("Menu_Reports_Reports", resourceCulture);
            }
        }

        public static string Menu_Reports_Shift {
            get {
                return ResourceManager.GetString("Menu_Reports_Shift", resourceCulture);
            }
        }

        public static string Menu_Reports_TotalDays {
            get {
                return ResourceManager.GetString("Menu_Reports_TotalDays", resourceCulture);
            }
        }

        public static string Menu_SysSettings {
            get {
                return ResourceManager.GetString("Menu_SysSettings", resourceCulture);
            }
        }

        public static string Menu_System_Settings {
            get {
                return ResourceManager.GetString("Menu_System_Settings", resourceCulture);
            }
        }

        public static string Menu_SystemSettings_ArchivePurge {
            get {
                return ResourceManager.GetString("Menu_SystemSettings_ArchivePurge", resourceCulture);
            }
        }

        public static string Menu_SystemSettings_Backup {
            get {
                return ResourceManager.GetString("Menu_SystemSettings_Backup", resourceCulture);
            }
        }

        public static string Menu_SystemSettings_ChangePassword {
            get {
                return ResourceManager.GetString("Menu_SystemSettings_ChangePassword", resourceCulture);
            }
        }

        public static string Menu_SystemSettings_DateandTimeFormat {
            get {
                return ResourceManager.GetString("Menu_SystemSettings_DateandTimeFormat", resourceCulture);
            }
        }

        public static string Menu_SystemSettings_LicensingUpdate {
            get {
                return ResourceManager.GetString("Menu_SystemSettings_LicensingUpdate", resourceCulture);
            }
        }

        public static string Menu_SystemSettings_MultiLanguageSelection {
            get {
                return ResourceManager.GetString("Menu_SystemSettings_MultiLanguageSelection", resourceCulture);
            }
        }

        public static string Menu_SystemSettings_ResetPassword {
            get {
                return ResourceManager.GetString("Menu_SystemSettings_ResetPassword", resourceCulture);
            }
        }

        public static string Menu_SystemSettings_Restore {
            get {
                return ResourceManager.GetString("Menu_SystemSettings_Restore", resourceCulture);
            }
        }

        public static string Menu_SystemSettings_SystemSettings {
            get {
                return ResourceManager.GetString("Menu_SystemSettings_SystemSettings", resourceCulture);
            }
        }

        public static string Menu_Transactions {
            get {
                return ResourceManager.GetString("Menu_Transactions", resourceCulture);
            }
        }

        public static string Menu_Transactions_LeaveApplication {
            get {
                return ResourceManager.GetString("Menu_Transactions_LeaveApplication", resourceCulture);
            }
        }

        public static string Menu_Transactions_LeaveSanction {
            get {
                return ResourceManager.GetString("Menu_Transactions_LeaveSanction", resourceCulture);
            }
        }

        public static string Menu_Transactions_ManualTimeEntry {
            get {
                return ResourceManager.GetString("Menu_Transactions_ManualTimeEntry", resourceCulture);
            }
        }

        public static string Menu_Transactions_PayrollProcess {
            get {
                return ResourceManager.GetString("Menu_Transactions_PayrollProcess", resourceCulture);
            }
        }

        public static string Menu_Transactions_Permission {
            get {
                return ResourceManager.GetString("Menu_Transactions_Permission", resourceCulture);
            }
        }

        public static string Menu_Transactions_PermissionSanction {
            get {
                return ResourceManager.GetString("Menu_Transactions_PermissionSanction", resourceCulture);
            }
        }

        public static string Menu_Transactions_ShiftAllocation {
            get {
                return ResourceManager.GetString("Menu_Transactions_ShiftAllocation", resourceCulture);
            }
        }

        public static string Menu_Transactions_ShiftExchange {
            get {
                return ResourceManager.GetString("Menu_Transactions_ShiftExchange", resourceCulture);
            }
        }

        public static string Menu_Transactions_TemporaryShiftAllocation {
            get {
                return ResourceManager.GetString("Menu_Transactions_TemporaryShiftAllocation", resourceCulture);
            }
        }

        public static string Menu_Transactions_Transactions {
            get {
                return ResourceManager.GetString("Menu_Transactions_Transactions", resourceCulture);
            }
        }

        public static string MultiLanguageSelection_Language {
            get {
                return ResourceManager.GetString("MultiLanguageSelection_Language", resourceCulture);
            }
        }

        public static string NewsEvents_Active {
            get {
                return ResourceManager.GetString("NewsEvents_Active", resourceCulture);
            }
        }

        public static string NewsEvents_Date {
            get {
                return ResourceManager.GetString("NewsEvents_Date", resourceCulture);
            }
        }

        public static string NewsEvents_Description {
            get {
                return ResourceManager.GetString("NewsEvents_Description", resourceCulture);
            }
        }

        public static string NewsEvents_Position {
            get {
                return ResourceManager.GetString("NewsEvents_Position", resourceCulture);
            }
        }

        public static string NewsEvents_Title {
            get {
                return ResourceManager.GetString("NewsEvents_Title", resourceCulture);
            }
        }

        public static string Org_Additional_Weeklyoff {
            get {
                return ResourceManager.GetString("Org_Additional_Weeklyoff", resourceCulture);
            }
        }

        public static string Org_Holiday_Setting {
            get {
                return ResourceManager.GetString("Org_Holiday_Setting", resourceCulture);
            }
        }

        public static string Org_Level_Settings {
            get {
                return ResourceManager.GetString("Org_Level_Settings", resourceCulture);
            }
        }

        public static string Org_Login_List {
            get {
                return ResourceManager.GetString("Org_Login_List", resourceCulture);
            }
        }

        public static string Org_News {
            get {
                return ResourceManager.GetString("Org_News", resourceCulture);
            }
        }

        public static string Org_Shift_Settings {
            get {
                return ResourceManager.GetString("Org_Shift_Settings", resourceCulture);
            }
        }

        public static string Org_Temporary_Weekday {
            get {
                return ResourceManager.GetString("Org_Temporary_Weekday", resourceCulture);
            }
        }

        public static string Org_Year_Setting {
            get {
                return ResourceManager.GetString("Org_Year_Setting", resourceCulture);
            }
        }

        public static string OrganizationSettings_AdditionalWeeklyOff_AdditionalWeeklyOff {
            get {
                return ResourceManager.GetString("OrganizationSettings_AdditionalWeeklyOff_AdditionalWeeklyOff", resourceCulture);
            }
        }

        public static string OrganizationSettings_HolidaySetting_HolidaySetting {
            get {
                return ResourceManager.GetString("OrganizationSettings_HolidaySetting_HolidaySetting", resourceCulture);
            }
        }

        public static string OrganizationSettings_LevelSetting {
            get {
                return ResourceManager.GetString("OrganizationSettings_LevelSetting", resourceCulture);
            }
        }

        public static string OrganizationSettings_LoginList_UserStatus {
            get {
                return ResourceManager.GetString("OrganizationSettings_LoginList_UserStatus", resourceCulture);
            }
        }

        public static string OrganizationSettings_NewsEvents_NewsEvents {
            get {
                return ResourceManager.GetString("OrganizationSettings_NewsEvents_NewsEvents", resourceCulture);
            }
        }

        public static string Organizationsettings_NewsEvents_rbtLeft {
            get {
                return ResourceManager.GetString("Organizationsettings_NewsEvents_rbtLeft", resourceCulture);
            }
        }

        public static string Organizationsettings_NewsEvents_rbtRight {
            get {
                return ResourceManager.GetString("Organizationsettings_NewsEvents_rbtRight", resourceCulture);
            }
        }

        public static string OrganizationSettings_ShiftSetting_ShiftSetting {
            get {
                return ResourceManager.GetString("OrganizationSettings_ShiftSetting_ShiftSetting", resourceCulture);
            }
        }

        public static string OrganizationSettings_TemporaryWeekDay_TemporaryWeekDaySetting {
            get {
                return ResourceManager.GetString("OrganizationSettings_TemporaryWeekDay_TemporaryWeekDaySetting", resourceCulture);
            }
        }

        public static string OrganizationSettings_YearSetting_YearSetting {
            get {
                return ResourceManager.GetString("OrganizationSettings_YearSetting_YearSetting", resourceCulture);
            }
        }

        public static string OrgLevels_CompDetails_City {
            get {
                return ResourceManager.GetString("OrgLevels_CompDetails_City", resourceCulture);
            }
        }

        public static string OrgLevels_CompDetails_Country {
            get {
                return ResourceManager.GetString("OrgLevels_CompDetails_Country", resourceCulture);
            }
        }

        public static string OrgLevels_CompDetails_Desc {
            get {
                return ResourceManager.GetString("OrgLevels_CompDetails_Desc", resourceCulture);
            }
        }

        public static string OrgLevels_CompDetails_Email {
            get {
                return ResourceManager.GetString("OrgLevels_CompDetails_Email", resourceCulture);
            }
        }

        public static string OrgLevels_CompDetails_Fax {
            get {
                return ResourceManager.GetString("OrgLevels_CompDetails_Fax", resourceCulture);
            }
        }

        public static string OrgLevels_CompDetails_Logo {
            get {
                return ResourceManager.GetString("OrgLevels_CompDetails_Logo", resourceCulture);
            }
        }

        public static string OrgLevels_CompDetails_Mobile {
            get {
                return ResourceManager.GetString("OrgLevels_CompDetails_Mobile", resourceCulture);
            }
        }

        public static string OrgLevels_CompDetails_Name {
            get {
                return ResourceManager.GetString("OrgLevels_CompDetails_Name", resourceCulture);
            }
        }

        public static string OrgLevels_CompDetails_Phone1 {
            get {
                return ResourceManager.GetString("OrgLevels_CompDetails_Phone1", resourceCulture);
            }
        }

        public static string OrgLevels_CompDetails_Phone2 {
            get {
                return ResourceManager.GetString("OrgLevels_CompDetails_Phone2", resourceCulture);
            }
        }

        public static string OrgLevels_CompDetails_State {
            get {
                return ResourceManager.GetString("OrgLevels_CompDetails_State", resourceCulture);
            }
        }

        public static string OrgLevels_CompDetails_WebAddr {
            get {
                return ResourceManager.GetString("OrgLevels_CompDetails_WebAddr", resourceCulture);
            }
        }

        public static string OrgLevels_CompDetails_Zip {
            get {
                return ResourceManager.GetString("OrgLevels_CompDetails_Zip", resourceCulture);
            }
        }

        public static string OrgLevels_Department_DeptDesc {
            get {
                return ResourceManager.GetString("OrgLevels_Department_DeptDesc", resourceCulture);
            }
        }

        public static string OrgLevels_Department_DeptName {
            get {
                return ResourceManager.GetString("OrgLevels_Department_DeptName", resourceCulture);
            }
        }

        public static string OrgLevels_Region_BranchDesc {
            get {
                return ResourceManager.GetString("OrgLevels_Region_BranchDesc", resourceCulture);
            }
        }

        public static string OrgLevels_Region_BranchName {
            get {
                return ResourceManager.GetString("OrgLevels_Region_BranchName", resourceCulture);
            }
        }

        public static string OrgLevels_Region_RegionDesc {
            get {
                return ResourceManager.GetString("OrgLevels_Region_RegionDesc", resourceCulture);
            }
        }

        public static string OrgLevels_Region_RegionName {
            get {
                return ResourceManager.GetString("OrgLevels_Region_RegionName", resourceCulture);
            }
        }

        public static string PayrollProcess_Branch {
            get {
                return ResourceManager.GetString("PayrollProcess_Branch", resourceCulture);
            }
        }

        public static string PayrollProcess_ClosedDate {
            get {
                return ResourceManager.GetString("PayrollProcess_ClosedDate", resourceCulture);
            }
        }

        public static string PayrollProcess_Company {
            get {
                return ResourceManager.GetString("PayrollProcess_Company", resourceCulture);
            }
        }

        public static string PayrollProcess_EndDate {
            get {
                return ResourceManager.GetString("PayrollProcess_EndDate", resourceCulture);
            }
        }

        public static string PayrollProcess_Month {
            get {
                return ResourceManager.GetString("PayrollProcess_Month", resourceCulture);
            }
        }

        public static string PayrollProcess_Region {
            get {
                return ResourceManager.GetString("PayrollProcess_Region", resourceCulture);
            }
        }

        public static string PayrollProcess_StartDate {
            get {
                return ResourceManager.GetString("PayrollProcess_StartDate", resourceCulture);
            }
        }

        public static string PayrollProcess_Year {
            get {
                return ResourceManager.GetString("PayrollProcess_Year", resourceCulture);
            }
        }

        public static string Permission_EmployeeID {
            get {
                return ResourceManager.GetString("Permission_EmployeeID", resourceCulture);
            }
        }

        public static string Permission_EmployeeName {
            get {
                return ResourceManager.GetString("Permission_EmployeeName", resourceCulture);
            }
        }

        public static string Permission_From {
            get {
                return ResourceManager.GetString("Permission_From", resourceCulture);
            }
        }

        public static string Permission_NumberOfHoursApplied {
            get {
                return ResourceManager.GetString("Permission_NumberOfHoursApplied", resourceCulture);
            }
        }

        public static string Permission_PermissionApplicationDate {
            get {
                return ResourceManager.GetString("Permission_PermissionApplicationDate", resourceCulture);
            }
        }

        public static string Permission_PermissionDate {
            get {
                return ResourceManager.GetString("Permission_PermissionDate", resourceCulture);
            }
        }

        public static string Permission_PermissionTime {
            get {
                return ResourceManager.GetString("Permission_PermissionTime", resourceCulture);
            }
        }

        public static string Permission_PermissionType {
            get {
                return ResourceManager.GetString("Permission_PermissionType", resourceCulture);
            }
        }

        public static string Permission_Reason {
            get {
                return ResourceManager.GetString("Permission_Reason", resourceCulture);
            }
        }

        public static string Permission_RemaininigNumberOfHours {
            get {
                return ResourceManager.GetString("Permission_RemaininigNumberOfHours", resourceCulture);
            }
        }

        public static string Permission_To {
            get {
                return ResourceManager.GetString("Permission_To", resourceCulture);
            }
        }

        public static string PermissionSanction_EmployeeName {
            get {
                return ResourceManager.GetString("PermissionSanction_EmployeeName", resourceCulture);
            }
        }

        public static string PermissionSanction_PermissionDate {
            get {
                return ResourceManager.GetString("PermissionSanction_PermissionDate", resourceCulture);
            }
        }

        public static string PermissionSanction_PermissionFromTime {
            get {
                return ResourceManager.GetString("PermissionSanction_PermissionFromTime", resourceCulture);
            }
        }

        public static string PermissionSanction_PermissionToTime {
            get {
                return ResourceManager.GetString("PermissionSanction_PermissionToTime", resourceCulture);
            }
        }

        public static string PermissionSanction_Reason {
            get {
                return ResourceManager.GetString("PermissionSanction_Reason", resourceCulture);
            }
        }

        public static string PermissionSanction_Remarks {
            get {
                return ResourceManager.GetString("PermissionSanction_Remarks", resourceCulture);
            }
        }

        public static string PunchTypes_Duplicates {
            get {
                return ResourceManager.GetString("PunchTypes_Duplicates", resourceCulture);
            }
        }

        public static string PunchTypes_PunchTypes {
            get {
                return ResourceManager.GetString("PunchTypes_PunchTypes", resourceCulture);
            }
        }

        public static string PunchTypes_PunchTypesHeader {
            get {
                return ResourceManager.GetString("PunchTypes_PunchTypesHeader", resourceCulture);
            }
        }

        public static string PunchTypes_TerminalId {
            get {
                return ResourceManager.GetString("PunchTypes_TerminalId", resourceCulture);
            }
        }

        public static string PunchTypes_Value {
            get {
                return ResourceManager.GetString("PunchTypes_Value", resourceCulture);
            }
        }

        public static string RblLeftNewsEvents {
            get {
                return ResourceManager.GetString("RblLeftNewsEvents", resourceCulture);
            }
        }

        public static string RblRightNewsEvents {
            get {
                return ResourceManager.GetString("RblRightNewsEvents", resourceCulture);
            }
        }

        public static string rbtn_DateandTimeFormat_ddMMMyy {
            get {
                return ResourceManager.GetString("rbtn_DateandTimeFormat_ddMMMyy", resourceCulture);
            }
        }

        public static string rbtn_DateandTimeFormat_ddMMyyyy {
            get {
                return ResourceManager.GetString("rbtn_DateandTimeFormat_ddMMyyyy", resourceCulture);
            }
        }

        public static string rbtn_DateandTimeFormat_HHmmss {
            get {
                return ResourceManager.GetString("rbtn_DateandTimeFormat_HHmmss", resourceCulture);
            }
        }

        public static string rbtn_DateandTimeFormat_hhmmsstt {
            get {
                return ResourceManager.GetString("rbtn_DateandTimeFormat_hhmmsstt", resourceCulture);
            }
        }

        public static string rbtn_DateandTimeFormat_Hmmss {
            get {
                return ResourceManager.GetString("rbtn_DateandTimeFormat_Hmmss", resourceCulture);
            }
        }

        public static string rbtn_DateandTimeFormat_hmmsstt {
            get {
                return ResourceManager.GetString("rbtn_DateandTimeFormat_hmmsstt", resourceCulture);
            }
        }

        public static string rbtn_DateandTimeFormat_Mdyy {
            get {
                return ResourceManager.GetString("rbtn_DateandTimeFormat_Mdyy", resourceCulture);
            }
        }

        public static string rbtn_DateandTimeFormat_MMddyy {
            get {
                return ResourceManager.GetString("rbtn_DateandTimeFormat_MMddyy", resourceCulture);
            }
        }

        public static string rbtn_DateandTimeFormat_MMddyyyy {
            get {
                return ResourceManager.GetString("rbtn_DateandTimeFormat_MMddyyyy", resourceCulture);
            }
        }

        public static string rbtn_DateandTimeFormat_yyMMdd {
            get {
                return ResourceManager.GetString("rbtn_DateandTimeFormat_yyMMdd", resourceCulture);
            }
        }

        public static string rbtn_DateandTimeFormat_yyyyMMdd {
            get {
                return ResourceManager.GetString("rbtn_DateandTimeFormat_yyyyMMdd", resourceCulture);
            }
        }

        public static string rbtn_EmployeeMaster_Active {
            get {
                return ResourceManager.GetString("rbtn_EmployeeMaster_Active", resourceCulture);
            }
        }

        public static string rbtn_EmployeeMaster_Female {
            get {
                return ResourceManager.GetString("rbtn_EmployeeMaster_Female", resourceCulture);
            }
        }

        public static string rbtn_EmployeeMaster_InActive {
            get {
                return ResourceManager.GetString("rbtn_EmployeeMaster_InActive", resourceCulture);
            }
        }

        public static string rbtn_EmployeeMaster_Male {
            get {
                return ResourceManager.GetString("rbtn_EmployeeMaster_Male", resourceCulture);
            }
        }

        public static string rbtn_EmployeeMaster_Married {
            get {
                return ResourceManager.GetString("rbtn_EmployeeMaster_Married", resourceCulture);
            }
        }

        public static string rbtn_EmployeeMaster_Single {
            get {
                return ResourceManager.GetString("rbtn_EmployeeMaster_Single", resourceCulture);
            }
        }

        public static string rbtn_ManualTimeEntry_Group {
            get {
                return ResourceManager.GetString("rbtn_ManualTimeEntry_Group", resourceCulture);
            }
        }

        public static string rbtn_ManualTimeEntry_Single {
            get {
                return ResourceManager.GetString("rbtn_ManualTimeEntry_Single", resourceCulture);
            }
        }

        public static string Report_Absent {
            get {
                return ResourceManager.GetString("Report_Absent", resourceCulture);
            }
        }

        public static string Report_All_Swipes {
            get {
                return ResourceManager.GetString("Report_All_Swipes", resourceCulture);
            }
        }

        public static string Report_Detailed_Attendance {
            get {
                return ResourceManager.GetString("Report_Detailed_Attendance", resourceCulture);
            }
        }

        public static string Report_Discrepancy {
            get {
                return ResourceManager.GetString("Report_Discrepancy", resourceCulture);
            }
        }

        public static string Report_Document_Expiry {
            get {
                return ResourceManager.GetString("Report_Document_Expiry", resourceCulture);
            }
        }

        public static string Report_Early_Exit {
            get {
                return ResourceManager.GetString("Report_Early_Exit", resourceCulture);
            }
        }

        public static string Report_Employee_Details {
            get {
                return ResourceManager.GetString("Report_Employee_Details", resourceCulture);
            }
        }

        public static string Report_Employee_Shift_Allocation {
            get {
                return ResourceManager.GetString("Report_Employee_Shift_Allocation", resourceCulture);
            }
        }

        public static string Report_Late_Entry {
            get {
                return ResourceManager.GetString("Report_Late_Entry", resourceCulture);
            }
        }

        public static string Report_Late_Exit {
            get {
                return ResourceManager.GetString("Report_Late_Exit", resourceCulture);
            }
        }

        public static string Report_Leave {
            get {
                return ResourceManager.GetString("Report_Leave", resourceCulture);
            }
        }

        public static string Report_Monthly_Attendance {
            get {
                return ResourceManager.GetString("Report_Monthly_Attendance", resourceCulture);
            }
        }

        public static string Report_Overtime {
            get {
                return ResourceManager.GetString("Report_Overtime", resourceCulture);
            }
        }

        public static string Report_Payroll {
            get {
                return ResourceManager.GetString("Report_Payroll", resourceCulture);
            }
        }

        public static string Report_Punctuality {
            get {
                return ResourceManager.GetString("Report_Punctuality", resourceCulture);
            }
        }

        public static string Report_Shift {
            get {
                return ResourceManager.GetString("Report_Shift", resourceCulture);
            }
        }

        public static string Report_Total_Days {
            get {
                return ResourceManager.GetString("Report_Total_Days", resourceCulture);
            }
        }

        public static string Report_Year_Closure {
            get {
                return ResourceManager.GetString("Report_Year_Closure", resourceCulture);
            }
        }

        public static string Reports_Absent_AbsentReport {
            get {
                return ResourceManager.GetString("Reports_Absent_AbsentReport", resourceCulture);
            }
        }

        public static string Reports_AllSwipes_AllSwipesReport {
            get {
                return ResourceManager.GetString("Reports_AllSwipes_AllSwipesReport", resourceCulture);
            }
        }

        public static string Reports_Branch {
            get {
                return ResourceManager.GetString("Reports_Branch", resourceCulture);
            }
        }

        public static string Reports_Company {
            get {
                return ResourceManager.GetString("Reports_Company", resourceCulture);
            }
        }

        public static string Reports_Date {
            get {
                return ResourceManager.GetString("Reports_Date", resourceCulture);
            }
        }

        public static string Reports_Department {
            get {
                return ResourceManager.GetString("Reports_Department", resourceCulture);
            }
        }

        public static string Reports_DetailedAttendance_DetailedAttendanceReport {
            get {
                return ResourceManager.GetString("Reports_DetailedAttendance_DetailedAttendanceReport", resourceCulture);
            }
        }

        public static string Reports_Discrepancy_DiscrepancyReport {
            get {
                return ResourceManager.GetString("Reports_Discrepancy_DiscrepancyReport", resourceCulture);
            }
        }

        public static string Reports_DocumentExpiry_DocumentExpiryReport {
            get {
                return ResourceManager.GetString("Reports_DocumentExpiry_DocumentExpiryReport", resourceCulture);
            }
        }

        public static string Reports_EarlyExit {
            get {
                return ResourceManager.GetString("Reports_EarlyExit", resourceCulture);
            }
        }

        public static string Reports_EmployeeName {
            get {
                return ResourceManager.GetString("Reports_EmployeeName", resourceCulture);
            }
        }

        public static string Reports_EmployeeShiftAllocation_EmployeeShiftAllocationReport {
            get {
                return ResourceManager.GetString("Reports_EmployeeShiftAllocation_EmployeeShiftAllocationReport", resourceCulture);
            }
        }

        public static string Reports_From {
            get {
                return ResourceManager.GetString("Reports_From", resourceCulture);
            }
        }

        public static string Reports_LateEntry_LateINstanceReport {
            get {
                return ResourceManager.GetString("Reports_LateEntry_LateINstanceReport", resourceCulture);
            }
        }

        public static string Reports_LateExit_LateExitReport {
            get {
                return ResourceManager.GetString("Reports_LateExit_LateExitReport", resourceCulture);
            }
        }

        public static string Reports_Leave_LeaveReport {
            get {
                return ResourceManager.GetString("Reports_Leave_LeaveReport", resourceCulture);
            }
        }

        public static string Reports_LeaveType {
            get {
                return ResourceManager.GetString("Reports_LeaveType", resourceCulture);
            }
        }

        public static string Reports_MonthlyAttendance_MonthlyAttendanceReport {
            get {
                return ResourceManager.GetString("Reports_MonthlyAttendance_MonthlyAttendanceReport", resourceCulture);
            }
        }

        public static string Reports_OverTime_OverTimeReport {
            get {
                return ResourceManager.GetString("Reports_OverTime_OverTimeReport", resourceCulture);
            }
        }

        public static string Reports_Punctuality_PunctualityReport {
            get {
                return ResourceManager.GetString("Reports_Punctuality_PunctualityReport", resourceCulture);
            }
        }

        public static string Reports_Region {
            get {
                return ResourceManager.GetString("Reports_Region", resourceCulture);
            }
        }

        public static string Reports_Section {
            get {
                return ResourceManager.GetString("Reports_Section", resourceCulture);
            }
        }

        public static string Reports_Shift {
            get {
                return ResourceManager.GetString("Reports_Shift", resourceCulture);
            }
        }

        public static string Reports_Shift_ShiftReport {
            get {
                return ResourceManager.GetString("Reports_Shift_ShiftReport", resourceCulture);
            }
        }

        public static string Reports_Status {
            get {
                return ResourceManager.GetString("Reports_Status", resourceCulture);
            }
        }

        public static string Reports_TimePeriod {
            get {
                return ResourceManager.GetString("Reports_TimePeriod", resourceCulture);
            }
        }

        public static string Reports_To {
            get {
                return ResourceManager.GetString("Reports_To", resourceCulture);
            }
        }

        public static string Reports_TotalDays_TotalDaysReport {
            get {
                return ResourceManager.GetString("Reports_TotalDays_TotalDaysReport", resourceCulture);
            }
        }

        public static string Req_confirmpassword {
            get {
                return ResourceManager.GetString("Req_confirmpassword", resourceCulture);
            }
        }

        public static string Req_Levelname {
            get {
                return ResourceManager.GetString("Req_Levelname", resourceCulture);
            }
        }

        public static string Req_Nodaysapplied {
            get {
                return ResourceManager.GetString("Req_Nodaysapplied", resourceCulture);
            }
        }

        public static string Req_NumberofPatterns {
            get {
                return ResourceManager.GetString("Req_NumberofPatterns", resourceCulture);
            }
        }

        public static string Req_ShiftRoasterName {
            get {
                return ResourceManager.GetString("Req_ShiftRoasterName", resourceCulture);
            }
        }

        public static string Reqfield_Aftershiftmax {
            get {
                return ResourceManager.GetString("Reqfield_Aftershiftmax", resourceCulture);
            }
        }

        public static string Reqfield_Beforeshiftmax {
            get {
                return ResourceManager.GetString("Reqfield_Beforeshiftmax", resourceCulture);
            }
        }

        public static string ReqField_Confirmpassword {
            get {
                return ResourceManager.GetString("ReqField_Confirmpassword", resourceCulture);
            }
        }

        public static string Reqfield_Date {
            get {
                return ResourceManager.GetString("Reqfield_Date", resourceCulture);
            }
        }

        public static string Reqfield_Des {
            get {
                return ResourceManager.GetString("Reqfield_Des", resourceCulture);
            }
        }

        public static string ReqField_EmpIds {
            get {
                return ResourceManager.GetString("ReqField_EmpIds", resourceCulture);
            }
        }

        public static string Reqfield_GlobalHoliday {
            get {
                return ResourceManager.GetString("Reqfield_GlobalHoliday", resourceCulture);
            }
        }

        public static string ReqField_GlobalHoliday_HolidaySettings {
            get {
                return ResourceManager.GetString("ReqField_GlobalHoliday_HolidaySettings", resourceCulture);
            }
        }

        public static string Reqfield_MonthlyWorkinghrs {
            get {
                return ResourceManager.GetString("Reqfield_MonthlyWorkinghrs", resourceCulture);
            }
        }

        public static string ReqField_Newpassword {
            get {
                return ResourceManager.GetString("ReqField_Newpassword", resourceCulture);
            }
        }

        public static string ReqField_Oldpassword {
            get {
                return ResourceManager.GetString("ReqField_Oldpassword", resourceCulture);
            }
        }

        public static string ReqField_PunchType {
            get {
                return ResourceManager.GetString("ReqField_PunchType", resourceCulture);
            }
        }

        public static string ReqField_PunchTypeValue {
            get {
                return ResourceManager.GetString("ReqField_PunchTypeValue", resourceCulture);
            }
        }

        public static string ReqField_PwdChanged {
            get {
                return ResourceManager.GetString("ReqField_PwdChanged", resourceCulture);
            }
        }

        public static string ReqField_RawDataFile {
            get {
                return ResourceManager.GetString("ReqField_RawDataFile", resourceCulture);
            }
        }

        public static string ReqField_RestrictedHoliday_HolidaySettings {
            get {
                return ResourceManager.GetString("ReqField_RestrictedHoliday_HolidaySettings", resourceCulture);
            }
        }

        public static string ReqField_SelectDay {
            get {
                return ResourceManager.GetString("ReqField_SelectDay", resourceCulture);
            }
        }

        public static string ReqField_Selectmonth {
            get {
                return ResourceManager.GetString("ReqField_Selectmonth", resourceCulture);
            }
        }

        public static string ReqField_SelectWeek {
            get {
                return ResourceManager.GetString("ReqField_SelectWeek", resourceCulture);
            }
        }

        public static string ReqField_Selectyear {
            get {
                return ResourceManager.GetString("ReqField_Selectyear", resourceCulture);
            }
        }

        public static string Reqfield_Shiftbreak {
            get {
                return ResourceManager.GetString("Reqfield_Shiftbreak", resourceCulture);
            }
        }

        public static string Reqfield_ShiftMaxbreak {
            get {
                return ResourceManager.GetString("Reqfield_ShiftMaxbreak", resourceCulture);
            }
        }

        public static string Reqfield_WeeklyWorkinghrs {
            get {
                return ResourceManager.GetString("Reqfield_WeeklyWorkinghrs", resourceCulture);
            }
        }

        public static string Reqfield_YearlyHoliday {
            get {
                return ResourceManager.GetString("Reqfield_YearlyHoliday", resourceCulture);
            }
        }

        public static string Reqfiled_Title {
            get {
                return ResourceManager.GetString("Reqfiled_Title", resourceCulture);
            }
        }

        public static string ResetPassword_EmployeeID {
            get {
                return ResourceManager.GetString("ResetPassword_EmployeeID", resourceCulture);
            }
        }

        public static string Restore_FromDate {
            get {
                return ResourceManager.GetString("Restore_FromDate", resourceCulture);
            }
        }

        public static string Restore_TargetLocation {
            get {
                return ResourceManager.GetString("Restore_TargetLocation", resourceCulture);
            }
        }

        public static string Restore_ToDate {
            get {
                return ResourceManager.GetString("Restore_ToDate", resourceCulture);
            }
        }

        public static string ShiftAllocation_ActualPattern {
            get {
                return ResourceManager.GetString("ShiftAllocation_ActualPattern", resourceCulture);
            }
        }

        public static string ShiftAllocation_ScheduleFrom {
            get {
                return ResourceManager.GetString("ShiftAllocation_ScheduleFrom", resourceCulture);
            }
        }

        public static string ShiftAllocation_ScheduleTo {
            get {
                return ResourceManager.GetString("ShiftAllocation_ScheduleTo", resourceCulture);
            }
        }

        public static string ShiftAllocation_ShiftPattern {
            get {
                return ResourceManager.GetString("ShiftAllocation_ShiftPattern", resourceCulture);
            }
        }

        public static string ShiftAllocation_StartDay {
            get {
                return ResourceManager.GetString("ShiftAllocation_StartDay", resourceCulture);
            }
        }

        public static string ShiftExchange_ActualShift {
            get {
                return ResourceManager.GetString("ShiftExchange_ActualShift", resourceCulture);
            }
        }

        public static string ShiftExchange_Date {
            get {
                return ResourceManager.GetString("ShiftExchange_Date", resourceCulture);
            }
        }

        public static string ShiftExchange_Employee1Name {
            get {
                return ResourceManager.GetString("ShiftExchange_Employee1Name", resourceCulture);
            }
        }

        public static string ShiftExchange_Employee2Code {
            get {
                return ResourceManager.GetString("ShiftExchange_Employee2Code", resourceCulture);
            }
        }

        public static string ShiftExchange_Empoyee1Code {
            get {
                return ResourceManager.GetString("ShiftExchange_Empoyee1Code", resourceCulture);
            }
        }

        public static string ShiftExchange_Empoyee2Name {
            get {
                return ResourceManager.GetString("ShiftExchange_Empoyee2Name", resourceCulture);
            }
        }

        public static string ShiftPattern_Day1 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day1", resourceCulture);
            }
        }

        public static string ShiftPattern_Day10 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day10", resourceCulture);
            }
        }

        public static string ShiftPattern_Day11 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day11", resourceCulture);
            }
        }

        public static string ShiftPattern_Day12 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day12", resourceCulture);
            }
        }

        public static string ShiftPattern_Day13 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day13", resourceCulture);
            }
        }

        public static string ShiftPattern_Day14 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day14", resourceCulture);
            }
        }

        public static string ShiftPattern_Day15 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day15", resourceCulture);
            }
        }

        public static string ShiftPattern_Day16 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day16", resourceCulture);
            }
        }

        public static string ShiftPattern_Day17 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day17", resourceCulture);
            }
        }

        public static string ShiftPattern_Day18 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day18", resourceCulture);
            }
        }

        public static string ShiftPattern_Day19 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day19", resourceCulture);
            }
        }

        public static string ShiftPattern_Day2 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day2", resourceCulture);
            }
        }

        public static string ShiftPattern_Day20 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day20", resourceCulture);
            }
        }

        public static string ShiftPattern_Day21 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day21", resourceCulture);
            }
        }

        public static string ShiftPattern_Day22 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day22", resourceCulture);
            }
        }

        public static string ShiftPattern_Day23 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day23", resourceCulture);
            }
        }

        public static string ShiftPattern_Day24 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day24", resourceCulture);
            }
        }

        public static string ShiftPattern_Day25 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day25", resourceCulture);
            }
        }

        public static string ShiftPattern_Day26 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day26", resourceCulture);
            }
        }

        public static string ShiftPattern_Day27 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day27", resourceCulture);
            }
        }

        public static string ShiftPattern_Day28 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day28", resourceCulture);
            }
        }

        public static string ShiftPattern_Day29 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day29", resourceCulture);
            }
        }

        public static string ShiftPattern_Day3 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day3", resourceCulture);
            }
        }

        public static string ShiftPattern_Day30 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day30", resourceCulture);
            }
        }

        public static string ShiftPattern_Day31 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day31", resourceCulture);
            }
        }

        public static string ShiftPattern_Day4 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day4", resourceCulture);
            }
        }

        public static string ShiftPattern_Day5 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day5", resourceCulture);
            }
        }

        public static string ShiftPattern_Day6 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day6", resourceCulture);
            }
        }

        public static string ShiftPattern_Day7 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day7", resourceCulture);
            }
        }

        public static string ShiftPattern_Day8 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day8", resourceCulture);
            }
        }

        public static string ShiftPattern_Day9 {
            get {
                return ResourceManager.GetString("ShiftPattern_Day9", resourceCulture);
            }
        }

        public static string ShiftPattern_NumberOfDays {
            get {
                return ResourceManager.GetString("ShiftPattern_NumberOfDays", resourceCulture);
            }
        }

        public static string ShiftPattern_PatternName {
            get {
                return ResourceManager.GetString("ShiftPattern_PatternName", resourceCulture);
            }
        }

        public static string ShiftRoaster_1 {
            get {
                return ResourceManager.GetString("ShiftRoaster_1", resourceCulture);
            }
        }

        public static string ShiftRoaster_10 {
            get {
                return ResourceManager.GetString("ShiftRoaster_10", resourceCulture);
            }
        }

        public static string ShiftRoaster_2 {
            get {
                return ResourceManager.GetString("ShiftRoaster_2", resourceCulture);
            }
        }

        public static string ShiftRoaster_3 {
            get {
                return ResourceManager.GetString("ShiftRoaster_3", resourceCulture);
            }
        }

        public static string ShiftRoaster_4 {
            get {
                return ResourceManager.GetString("ShiftRoaster_4", resourceCulture);
            }
        }

        public static string ShiftRoaster_5 {
            get {
                return ResourceManager.GetString("ShiftRoaster_5", resourceCulture);
            }
        }

        public static string ShiftRoaster_6 {
            get {
                return ResourceManager.GetString("ShiftRoaster_6", resourceCulture);
            }
        }

        public static string ShiftRoaster_7 {
            get {
                return ResourceManager.GetString("ShiftRoaster_7", resourceCulture);
            }
        }

        public static string ShiftRoaster_8 {
            get {
                return ResourceManager.GetString("ShiftRoaster_8", resourceCulture);
            }
        }

        public static string ShiftRoaster_9 {
            get {
                return ResourceManager.GetString("ShiftRoaster_9", resourceCulture);
            }
        }

        public static string ShiftRoaster_Name {
            get {
                return ResourceManager.GetString("ShiftRoaster_Name", resourceCulture);
            }
        }

        public static string ShiftRoaster_NofPatterns {
            get {
                return ResourceManager.GetString("ShiftRoaster_NofPatterns", resourceCulture);
            }
        }

        public static string ShiftRoaster_NumberOfPatterns {
            get {
                return ResourceManager.GetString("ShiftRoaster_NumberOfPatterns", resourceCulture);
            }
        }

        public static string ShiftRoaster_RoasterName {
            get {
                return ResourceManager.GetString("ShiftRoaster_RoasterName", resourceCulture);
            }
        }

        public static string ShiftSetting_AfterShiftMaxHrs {
            get {
                return ResourceManager.GetString("ShiftSetting_AfterShiftMaxHrs", resourceCulture);
            }
        }

        public static string ShiftSetting_BeforeShiftMaxHrs {
            get {
                return ResourceManager.GetString("ShiftSetting_BeforeShiftMaxHrs", resourceCulture);
            }
        }

        public static string ShiftSetting_NoOfWorkingHrsMonthly {
            get {
                return ResourceManager.GetString("ShiftSetting_NoOfWorkingHrsMonthly", resourceCulture);
            }
        }

        public static string ShiftSetting_NoOfWorkingHrsWeekly {
            get {
                return ResourceManager.GetString("ShiftSetting_NoOfWorkingHrsWeekly", resourceCulture);
            }
        }

        public static string ShiftSetting_RegExAfterShiftMax {
            get {
                return ResourceManager.GetString("ShiftSetting_RegExAfterShiftMax", resourceCulture);
            }
        }

        public static string ShiftSetting_RegExBeforeShiftMax {
            get {
                return ResourceManager.GetString("ShiftSetting_RegExBeforeShiftMax", resourceCulture);
            }
        }

        public static string ShiftSetting_RegExMonthlyWorkingHours {
            get {
                return ResourceManager.GetString("ShiftSetting_RegExMonthlyWorkingHours", resourceCulture);
            }
        }

        public static string ShiftSetting_RegExShiftBreak {
            get {
                return ResourceManager.GetString("ShiftSetting_RegExShiftBreak", resourceCulture);
            }
        }

        public static string ShiftSetting_RegExShiftMaxBreak {
            get {
                return ResourceManager.GetString("ShiftSetting_RegExShiftMaxBreak", resourceCulture);
            }
        }

        public static string ShiftSetting_RegExWeeklyWorkingHours {
            get {
                return ResourceManager.GetString("ShiftSetting_RegExWeeklyWorkingHours", resourceCulture);
            }
        }

        public static string ShiftSetting_ShiftBreak {
            get {
                return ResourceManager.GetString("ShiftSetting_ShiftBreak", resourceCulture);
            }
        }

        public static string ShiftSetting_ShiftMaxBreakHrs {
            get {
                return ResourceManager.GetString("ShiftSetting_ShiftMaxBreakHrs", resourceCulture);
            }
        }

        public static string ShiftTiming_BreakTimings {
            get {
                return ResourceManager.GetString("ShiftTiming_BreakTimings", resourceCulture);
            }
        }

        public static string ShiftTiming_EndTime {
            get {
                return ResourceManager.GetString("ShiftTiming_EndTime", resourceCulture);
            }
        }

        public static string ShiftTiming_GraceShiftIn {
            get {
                return ResourceManager.GetString("ShiftTiming_GraceShiftIn", resourceCulture);
            }
        }

        public static string ShiftTiming_GraceShiftOut {
            get {
                return ResourceManager.GetString("ShiftTiming_GraceShiftOut", resourceCulture);
            }
        }

        public static string ShiftTiming_Hrs {
            get {
                return ResourceManager.GetString("ShiftTiming_Hrs", resourceCulture);
            }
        }

        public static string ShiftTiming_MaximumExtraTimeForOT {
            get {
                return ResourceManager.GetString("ShiftTiming_MaximumExtraTimeForOT", resourceCulture);
            }
        }

        public static string ShiftTiming_Min {
            get {
                return ResourceManager.GetString("ShiftTiming_Min", resourceCulture);
            }
        }

        public static string ShiftTiming_MinimumExtraTimeForOT {
            get {
                return ResourceManager.GetString("ShiftTiming_MinimumExtraTimeForOT", resourceCulture);
            }
        }

        public static string ShiftTiming_OverTimeOnHolidays {
            get {
                return ResourceManager.GetString("ShiftTiming_OverTimeOnHolidays", resourceCulture);
            }
        }

        public static string ShiftTiming_OverTimeOnWeeklyOff {
            get {
                return ResourceManager.GetString("ShiftTiming_OverTimeOnWeeklyOff", resourceCulture);
            }
        }

        public static string ShiftTiming_OverTimeOnWorkingDays {
            get {
                return ResourceManager.GetString("ShiftTiming_OverTimeOnWorkingDays", resourceCulture);
            }
        }

        public static string ShiftTiming_ShiftDescription {
            get {
                return ResourceManager.GetString("ShiftTiming_ShiftDescription", resourceCulture);
            }
        }

        public static string ShiftTiming_ShiftIn {
            get {
                return ResourceManager.GetString("ShiftTiming_ShiftIn", resourceCulture);
            }
        }

        public static string ShiftTiming_ShiftName {
            get {
                return ResourceManager.GetString("ShiftTiming_ShiftName", resourceCulture);
            }
        }

        public static string ShiftTiming_ShiftOut {
            get {
                return ResourceManager.GetString("ShiftTiming_ShiftOut", resourceCulture);
            }
        }

        public static string ShiftTiming_ShiftShortName {
            get {
                return ResourceManager.GetString("ShiftTiming_ShiftShortName", resourceCulture);
            }
        }

        public static string ShiftTiming_StartTime {
            get {
                return ResourceManager.GetString("ShiftTiming_StartTime", resourceCulture);
            }
        }

        public static string ShiftTiming_TotalWorkingHours {
            get {
                return ResourceManager.GetString("ShiftTiming_TotalWorkingHours", resourceCulture);
            }
        }

        public static string State_Name {
            get {
                return ResourceManager.GetString("State_Name", resourceCulture);
            }
        }

        public static string State_Region {
            get {
                return ResourceManager.GetString("State_Region", resourceCulture);
            }
        }

        public static string System_Change_Password {
            get {
                return ResourceManager.GetString("System_Change_Password", resourceCulture);
            }
        }

        public static string System_Date_Time {
            get {
                return ResourceManager.GetString("System_Date_Time", resourceCulture);
            }
        }

        public static string System_Export_Data {
            get {
                return ResourceManager.GetString("System_Export_Data", resourceCulture);
            }
        }

        public static string System_MultiLingual {
            get {
                return ResourceManager.GetString("System_MultiLingual", resourceCulture);
            }
        }

        public static string System_Reset_Password {
            get {
                return ResourceManager.GetString("System_Reset_Password", resourceCulture);
            }
        }

        public static string SystemSettings_ArchivePurge_ArchiveandPurge {
            get {
                return ResourceManager.GetString("SystemSettings_ArchivePurge_ArchiveandPurge", resourceCulture);
            }
        }

        public static string SystemSettings_Backup_Backup {
            get {
                return ResourceManager.GetString("SystemSettings_Backup_Backup", resourceCulture);
            }
        }

        public static string SystemSettings_ChangePassword_ChangePassword {
            get {
                return ResourceManager.GetString("SystemSettings_ChangePassword_ChangePassword", resourceCulture);
            }
        }

        public static string SystemSettings_DateandTimeFormat_DateandTimeFormat {
            get {
                return ResourceManager.GetString("SystemSettings_DateandTimeFormat_DateandTimeFormat", resourceCulture);
            }
        }

        public static string SystemSettings_Exportdata {
            get {
                return ResourceManager.GetString("SystemSettings_Exportdata", resourceCulture);
            }
        }

        public static string SystemSettings_LicensingUpdate_LicensingUpdate {
            get {
                return ResourceManager.GetString("SystemSettings_LicensingUpdate_LicensingUpdate", resourceCulture);
            }
        }

        public static string Systemsettings_Month {
            get {
                return ResourceManager.GetString("Systemsettings_Month", resourceCulture);
            }
        }

        public static string SystemSettings_MultiLanguageSelection_MultiLanguageSelection {
            get {
                return ResourceManager.GetString("SystemSettings_MultiLanguageSelection_MultiLanguageSelection", resourceCulture);
            }
        }

        public static string SystemSettings_MultiLingual_Language {
            get {
                return ResourceManager.GetString("SystemSettings_MultiLingual_Language", resourceCulture);
            }
        }

        public static string SystemSettings_MultiLingualSelection {
            get {
                return ResourceManager.GetString("SystemSettings_MultiLingualSelection", resourceCulture);
            }
        }

        public static string SystemSettings_ResetPassword_Language {
            get {
                return ResourceManager.GetString("SystemSettings_ResetPassword_Language", resourceCulture);
            }
        }

        public static string SystemSettings_ResetPassword_MultiLingualSelection {
            get {
                return ResourceManager.GetString("SystemSettings_ResetPassword_MultiLingualSelection", resourceCulture);
            }
        }

        public static string SystemSettings_ResetPassword_ResetPassword {
            get {
                return ResourceManager.GetString("SystemSettings_ResetPassword_ResetPassword", resourceCulture);
            }
        }

        public static string SystemSettings_Restore_Restore {
            get {
                return ResourceManager.GetString("SystemSettings_Restore_Restore", resourceCulture);
            }
        }

        public static string SystemSettings_Year {
            get {
                return ResourceManager.GetString("SystemSettings_Year", resourceCulture);
            }
        }

        public static string TemporaryWeekDaySetting_Already_Exists {
            get {
                return ResourceManager.GetString("TemporaryWeekDaySetting_Already_Exists", resourceCulture);
            }
        }

        public static string TemporaryWeekDaySetting_ClosingTime {
            get {
                return ResourceManager.GetString("TemporaryWeekDaySetting_ClosingTime", resourceCulture);
            }
        }

        public static string TemporaryWeekDaySetting_Reason {
            get {
                return ResourceManager.GetString("TemporaryWeekDaySetting_Reason", resourceCulture);
            }
        }

        public static string TemporaryWeekDaySetting_TemporaryWeekDayDate {
            get {
                return ResourceManager.GetString("TemporaryWeekDaySetting_TemporaryWeekDayDate", resourceCulture);
            }
        }

        public static string TerminalDataType_Card_No {
            get {
                return ResourceManager.GetString("TerminalDataType_Card_No", resourceCulture);
            }
        }

        public static string TerminalDataType_Con_string {
            get {
                return ResourceManager.GetString("TerminalDataType_Con_string", resourceCulture);
            }
        }

        public static string TerminalDataType_Date {
            get {
                return ResourceManager.GetString("TerminalDataType_Date", resourceCulture);
            }
        }

        public static string TerminalDataType_Date_And_Time {
            get {
                return ResourceManager.GetString("TerminalDataType_Date_And_Time", resourceCulture);
            }
        }

        public static string TerminalDataType_Delimiter {
            get {
                return ResourceManager.GetString("TerminalDataType_Delimiter", resourceCulture);
            }
        }

        public static string TerminalDataType_File_Backup_Path {
            get {
                return ResourceManager.GetString("TerminalDataType_File_Backup_Path", resourceCulture);
            }
        }

        public static string TerminalDataType_File_Src_Path {
            get {
                return ResourceManager.GetString("TerminalDataType_File_Src_Path", resourceCulture);
            }
        }

        public static string TerminalDataType_FileType {
            get {
                return ResourceManager.GetString("TerminalDataType_FileType", resourceCulture);
            }
        }

        public static string TerminalDataType_From {
            get {
                return ResourceManager.GetString("TerminalDataType_From", resourceCulture);
            }
        }

        public static string TerminalDataType_No_Of_Fields {
            get {
                return ResourceManager.GetString("TerminalDataType_No_Of_Fields", resourceCulture);
            }
        }

        public static string TerminalDataType_OurFormat {
            get {
                return ResourceManager.GetString("TerminalDataType_OurFormat", resourceCulture);
            }
        }

        public static string TerminalDataType_RawDataFormat {
            get {
                return ResourceManager.GetString("TerminalDataType_RawDataFormat", resourceCulture);
            }
        }

        public static string TerminalDataType_RawFileFields {
            get {
                return ResourceManager.GetString("TerminalDataType_RawFileFields", resourceCulture);
            }
        }

        public static string TerminalDataType_Reader_No {
            get {
                return ResourceManager.GetString("TerminalDataType_Reader_No", resourceCulture);
            }
        }

        public static string TerminalDataType_Str_Enclosed_By {
            get {
                return ResourceManager.GetString("TerminalDataType_Str_Enclosed_By", resourceCulture);
            }
        }

        public static string TerminalDataType_Table_Name {
            get {
                return ResourceManager.GetString("TerminalDataType_Table_Name", resourceCulture);
            }
        }

        public static string TerminalDataType_Time {
            get {
                return ResourceManager.GetString("TerminalDataType_Time", resourceCulture);
            }
        }

        public static string TerminalDataType_To {
            get {
                return ResourceManager.GetString("TerminalDataType_To", resourceCulture);
            }
        }

        public static string TerminalDataType_Type {
            get {
                return ResourceManager.GetString("TerminalDataType_Type", resourceCulture);
            }
        }

        public static string TerminalMaster_Terminal_Desc {
            get {
                return ResourceManager.GetString("TerminalMaster_Terminal_Desc", resourceCulture);
            }
        }

        public static string TerminalMaster_Terminal_Id {
            get {
                return ResourceManager.GetString("TerminalMaster_Terminal_Id", resourceCulture);
            }
        }

        public static string TerminalMaster_Terminal_Name {
            get {
                return ResourceManager.GetString("TerminalMaster_Terminal_Name", resourceCulture);
            }
        }

        public static string Tranaction_Temporary_Shift {
            get {
                return ResourceManager.GetString("Tranaction_Temporary_Shift", resourceCulture);
            }
        }

        public static string Transaction_Leave_Application {
            get {
                return ResourceManager.GetString("Transaction_Leave_Application", resourceCulture);
            }
        }

        public static string Transaction_Leave_Sanction {
            get {
                return ResourceManager.GetString("Transaction_Leave_Sanction", resourceCulture);
            }
        }

        public static string Transaction_LeaveSanction_LeaveSanction {
            get {
                return ResourceManager.GetString("Transaction_LeaveSanction_LeaveSanction", resourceCulture);
            }
        }

        public static string Transaction_ManualTimeEntry_ManualTimeEntry {
            get {
                return ResourceManager.GetString("Transaction_ManualTimeEntry_ManualTimeEntry", resourceCulture);
            }
        }

        public static string Transaction_PayrollProcess_PayrollProcess {
            get {
                return ResourceManager.GetString("Transaction_PayrollProcess_PayrollProcess", resourceCulture);
            }
        }

        public static string Transaction_Permission {
            get {
                return ResourceManager.GetString("Transaction_Permission", resourceCulture);
            }
        }

        public static string Transaction_Permission_Permission {
            get {
                return ResourceManager.GetString("Transaction_Permission_Permission", resourceCulture);
            }
        }

        public static string Transaction_Permission_Sanction {
            get {
                return ResourceManager.GetString("Transaction_Permission_Sanction", resourceCulture);
            }
        }

        public static string Transaction_PermissionSanction_PermissionSanction {
            get {
                return ResourceManager.GetString("Transaction_PermissionSanction_PermissionSanction", resourceCulture);
            }
        }

        public static string Transaction_Shift_Allocation {
            get {
                return ResourceManager.GetString("Transaction_Shift_Allocation", resourceCulture);
            }
        }

        public static string Transaction_Shift_Exchange {
            get {
                return ResourceManager.GetString("Transaction_Shift_Exchange", resourceCulture);
            }
        }

        public static string Transaction_ShiftAllocation_ShiftAllocation {
            get {
                return ResourceManager.GetString("Transaction_ShiftAllocation_ShiftAllocation", resourceCulture);
            }
        }

        public static string Transaction_ShiftExchange_ShiftExchange {
            get {
                return ResourceManager.GetString("Transaction_ShiftExchange_ShiftExchange", resourceCulture);
            }
        }

        public static string Transaction_TemporaryShiftAllocation_TemporaryShiftAllocation {
            get {
                return ResourceManager.GetString("Transaction_TemporaryShiftAllocation_TemporaryShiftAllocation", resourceCulture);
            }
        }

        public static string Transaction_Year_Closure {
            get {
                return ResourceManager.GetString("Transaction_Year_Closure", resourceCulture);
            }
        }

        public static string Transactions_LeaveApplication {
            get {
                return ResourceManager.GetString("Transactions_LeaveApplication", resourceCulture);
            }
        }

        public static string Transcation_Manual_Time {
            get {
                return ResourceManager.GetString("Transcation_Manual_Time", resourceCulture);
            }
        }

        public static string Transcation_Payroll {
            get {
                return ResourceManager.GetString("Transcation_Payroll", resourceCulture);
            }
        }

        public static string Transportation_Route_RouteDesc {
            get {
                return ResourceManager.GetString("Transportation_Route_RouteDesc", resourceCulture);
            }
        }

        public static string Transportation_Route_RouteName {
            get {
                return ResourceManager.GetString("Transportation_Route_RouteName", resourceCulture);
            }
        }

        public static string UserGroups_Absent {
            get {
                return ResourceManager.GetString("UserGroups_Absent", resourceCulture);
            }
        }

        public static string UserGroups_Add {
            get {
                return ResourceManager.GetString("UserGroups_Add", resourceCulture);
            }
        }

        public static string UserGroups_AdditionalWeeklyOff {
            get {
                return ResourceManager.GetString("UserGroups_AdditionalWeeklyOff", resourceCulture);
            }
        }

        public static string UserGroups_AllSwipes {
            get {
                return ResourceManager.GetString("UserGroups_AllSwipes", resourceCulture);
            }
        }

        public static string UserGroups_ArchivePurge {
            get {
                return ResourceManager.GetString("UserGroups_ArchivePurge", resourceCulture);
            }
        }

        public static string UserGroups_Backup {
            get {
                return ResourceManager.GetString("UserGroups_Backup", resourceCulture);
            }
        }

        public static string UserGroups_ChangePassword {
            get {
                return ResourceManager.GetString("UserGroups_ChangePassword", resourceCulture);
            }
        }

        public static string UserGroups_Delete {
            get {
                return ResourceManager.GetString("UserGroups_Delete", resourceCulture);
            }
        }

        public static string UserGroups_Designation {
            get {
                return ResourceManager.GetString("UserGroups_Designation", resourceCulture);
            }
        }

        public static string UserGroups_DetailedAttendance {
            get {
                return ResourceManager.GetString("UserGroups_DetailedAttendance", resourceCulture);
            }
        }

        public static string UserGroups_Discrepancy {
            get {
                return ResourceManager.GetString("UserGroups_Discrepancy", resourceCulture);
            }
        }

        public static string UserGroups_DocumentExpiry {
            get {
                return ResourceManager.GetString("UserGroups_DocumentExpiry", resourceCulture);
            }
        }

        public static string UserGroups_EarlyExit {
            get {
                return ResourceManager.GetString("UserGroups_EarlyExit", resourceCulture);
            }
        }

        public static string UserGroups_Employee {
            get {
                return ResourceManager.GetString("UserGroups_Employee", resourceCulture);
            }
        }

        public static string UserGroups_EmployeeDetails {
            get {
                return ResourceManager.GetString("UserGroups_EmployeeDetails", resourceCulture);
            }
        }

        public static string UserGroups_EmployeeSchedule {
            get {
                return ResourceManager.GetString("UserGroups_EmployeeSchedule", resourceCulture);
            }
        }

        public static string UserGroups_EmployeeShiftAllocation {
            get {
                return ResourceManager.GetString("UserGroups_EmployeeShiftAllocation", resourceCulture);
            }
        }

        public static string UserGroups_Encashment {
            get {
                return ResourceManager.GetString("UserGroups_Encashment", resourceCulture);
            }
        }

        public static string UserGroups_Entrance {
            get {
                return ResourceManager.GetString("UserGroups_Entrance", resourceCulture);
            }
        }

        public static string UserGroups_Generic {
            get {
                return ResourceManager.GetString("UserGroups_Generic", resourceCulture);
            }
        }

        public static string UserGroups_Holidays {
            get {
                return ResourceManager.GetString("UserGroups_Holidays", resourceCulture);
            }
        }

        public static string UserGroups_HolidaySetting {
            get {
                return ResourceManager.GetString("UserGroups_HolidaySetting", resourceCulture);
            }
        }

        public static string UserGroups_LateEntry {
            get {
                return ResourceManager.GetString("UserGroups_LateEntry", resourceCulture);
            }
        }

        public static string UserGroups_LateExit {
            get {
                return ResourceManager.GetString("UserGroups_LateExit", resourceCulture);
            }
        }

        public static string UserGroups_Leave {
            get {
                return ResourceManager.GetString("UserGroups_Leave", resourceCulture);
            }
        }

        public static string UserGroups_LeaveApplication {
            get {
                return ResourceManager.GetString("UserGroups_LeaveApplication", resourceCulture);
            }
        }

        public static string UserGroups_LeavePolicy {
            get {
                return ResourceManager.GetString("UserGroups_LeavePolicy", resourceCulture);
            }
        }

        public static string UserGroups_LeaveSanction {
            get {
                return ResourceManager.GetString("UserGroups_LeaveSanction", resourceCulture);
            }
        }

        public static string UserGroups_LeaveType {
            get {
                return ResourceManager.GetString("UserGroups_LeaveType", resourceCulture);
            }
        }

        public static string UserGroups_LevelSettings {
            get {
                return ResourceManager.GetString("UserGroups_LevelSettings", resourceCulture);
            }
        }

        public static string UserGroups_ManualTimeEntry {
            get {
                return ResourceManager.GetString("UserGroups_ManualTimeEntry", resourceCulture);
            }
        }

        public static string UserGroups_Modify {
            get {
                return ResourceManager.GetString("UserGroups_Modify", resourceCulture);
            }
        }

        public static string UserGroups_Modules {
            get {
                return ResourceManager.GetString("UserGroups_Modules", resourceCulture);
            }
        }

        public static string UserGroups_MonthClosure {
            get {
                return ResourceManager.GetString("UserGroups_MonthClosure", resourceCulture);
            }
        }

        public static string UserGroups_MonthlyAttendance {
            get {
                return ResourceManager.GetString("UserGroups_MonthlyAttendance", resourceCulture);
            }
        }

        public static string UserGroups_NewsEvents {
            get {
                return ResourceManager.GetString("UserGroups_NewsEvents", resourceCulture);
            }
        }

        public static string UserGroups_OrganizationLevel {
            get {
                return ResourceManager.GetString("UserGroups_OrganizationLevel", resourceCulture);
            }
        }

        public static string UserGroups_OverTime {
            get {
                return ResourceManager.GetString("UserGroups_OverTime", resourceCulture);
            }
        }

        public static string UserGroups_Permission {
            get {
                return ResourceManager.GetString("UserGroups_Permission", resourceCulture);
            }
        }

        public static string UserGroups_PermissionSanction {
            get {
                return ResourceManager.GetString("UserGroups_PermissionSanction", resourceCulture);
            }
        }

        public static string UserGroups_Program {
            get {
                return ResourceManager.GetString("UserGroups_Program", resourceCulture);
            }
        }

        public static string UserGroups_Punctuality {
            get {
                return ResourceManager.GetString("UserGroups_Punctuality", resourceCulture);
            }
        }

        public static string UserGroups_RawDataCollection {
            get {
                return ResourceManager.GetString("UserGroups_RawDataCollection", resourceCulture);
            }
        }

        public static string UserGroups_ResetPassword {
            get {
                return ResourceManager.GetString("UserGroups_ResetPassword", resourceCulture);
            }
        }

        public static string UserGroups_Restore {
            get {
                return ResourceManager.GetString("UserGroups_Restore", resourceCulture);
            }
        }

        public static string UserGroups_RouteMaster {
            get {
                return ResourceManager.GetString("UserGroups_RouteMaster", resourceCulture);
            }
        }

        public static string UserGroups_Shift {
            get {
                return ResourceManager.GetString("UserGroups_Shift", resourceCulture);
            }
        }

        public static string UserGroups_ShiftAllocation {
            get {
                return ResourceManager.GetString("UserGroups_ShiftAllocation", resourceCulture);
            }
        }

        public static string UserGroups_ShiftExchange {
            get {
                return ResourceManager.GetString("UserGroups_ShiftExchange", resourceCulture);
            }
        }

        public static string UserGroups_ShiftPattern {
            get {
                return ResourceManager.GetString("UserGroups_ShiftPattern", resourceCulture);
            }
        }

        public static string UserGroups_ShiftRoaster {
            get {
                return ResourceManager.GetString("UserGroups_ShiftRoaster", resourceCulture);
            }
        }

        public static string UserGroups_ShiftSetting {
            get {
                return ResourceManager.GetString("UserGroups_ShiftSetting", resourceCulture);
            }
        }

        public static string UserGroups_TemporaryShiftAllocation {
            get {
                return ResourceManager.GetString("UserGroups_TemporaryShiftAllocation", resourceCulture);
            }
        }

        public static string UserGroups_TemporaryWeekDay {
            get {
                return ResourceManager.GetString("UserGroups_TemporaryWeekDay", resourceCulture);
            }
        }

        public static string UserGroups_Terminal {
            get {
                return ResourceManager.GetString("UserGroups_Terminal", resourceCulture);
            }
        }

        public static string UserGroups_TerminalDataType {
            get {
                return ResourceManager.GetString("UserGroups_TerminalDataType", resourceCulture);
            }
        }

        public static string UserGroups_TotalDays {
            get {
                return ResourceManager.GetString("UserGroups_TotalDays", resourceCulture);
            }
        }

        public static string UserGroups_UserGroupName {
            get {
                return ResourceManager.GetString("UserGroups_UserGroupName", resourceCulture);
            }
        }

        public static string UserGroups_VehicleMaster {
            get {
                return ResourceManager.GetString("UserGroups_VehicleMaster", resourceCulture);
            }
        }

        public static string UserGroups_View {
            get {
                return ResourceManager.GetString("UserGroups_View", resourceCulture);
            }
        }

        public static string UserGroups_YearClosure {
            get {
                return ResourceManager.GetString("UserGroups_YearClosure", resourceCulture);
            }
        }

        public static string UserGroups_YearSetting {
            get {
                return ResourceManager.GetString("UserGroups_YearSetting", resourceCulture);
            }
        }

        public static string Validator_AddGroups_GroupName {
            get {
                return ResourceManager.GetString("Validator_AddGroups_GroupName", resourceCulture);
            }
        }

        public static string Validator_City_City {
            get {
                return ResourceManager.GetString("Validator_City_City", resourceCulture);
            }
        }

        public static string Validator_City_Country {
            get {
                return ResourceManager.GetString("Validator_City_Country", resourceCulture);
            }
        }

        public static string Validator_City_State {
            get {
                return ResourceManager.GetString("Validator_City_State", resourceCulture);
            }
        }

        public static string Validator_Country_Country {
            get {
                return ResourceManager.GetString("Validator_Country_Country", resourceCulture);
            }
        }

        public static string Validator_Designation_DesignationName {
            get {
                return ResourceManager.GetString("Validator_Designation_DesignationName", resourceCulture);
            }
        }

        public static string Validator_Designation_Grade {
            get {
                return ResourceManager.GetString("Validator_Designation_Grade", resourceCulture);
            }
        }

        public static string Validator_Designation_LeavePolicy {
            get {
                return ResourceManager.GetString("Validator_Designation_LeavePolicy", resourceCulture);
            }
        }

        public static string Validator_EmployeeMaster_Holidays_FromDate {
            get {
                return ResourceManager.GetString("Validator_EmployeeMaster_Holidays_FromDate", resourceCulture);
            }
        }

        public static string Validator_EmployeeMaster_Official_ConfirmPassword {
            get {
                return ResourceManager.GetString("Validator_EmployeeMaster_Official_ConfirmPassword", resourceCulture);
            }
        }

        public static string Validator_Entrance_EntranceName {
            get {
                return ResourceManager.GetString("Validator_Entrance_EntranceName", resourceCulture);
            }
        }

        public static string Validator_Entrance_InTerminal {
            get {
                return ResourceManager.GetString("Validator_Entrance_InTerminal", resourceCulture);
            }
        }

        public static string Validator_Entrance_OutTerminal {
            get {
                return ResourceManager.GetString("Validator_Entrance_OutTerminal", resourceCulture);
            }
        }

        public static string Validator_Grade_GradeLevel {
            get {
                return ResourceManager.GetString("Validator_Grade_GradeLevel", resourceCulture);
            }
        }

        public static string Validator_Grade_GradeName {
            get {
                return ResourceManager.GetString("Validator_Grade_GradeName", resourceCulture);
            }
        }

        public static string Validator_Holidays_FromDate {
            get {
                return ResourceManager.GetString("Validator_Holidays_FromDate", resourceCulture);
            }
        }

        public static string Validator_Holidays_ToDate1 {
            get {
                return ResourceManager.GetString("Validator_Holidays_ToDate1", resourceCulture);
            }
        }

        public static string Validator_Holidays_ToDate2 {
            get {
                return ResourceManager.GetString("Validator_Holidays_ToDate2", resourceCulture);
            }
        }

        public static string Validator_LeaveApplication_From {
            get {
                return ResourceManager.GetString("Validator_LeaveApplication_From", resourceCulture);
            }
        }

        public static string Validator_LeaveApplication_To1 {
            get {
                return ResourceManager.GetString("Validator_LeaveApplication_To1", resourceCulture);
            }
        }

        public static string Validator_LeaveApplication_To2 {
            get {
                return ResourceManager.GetString("Validator_LeaveApplication_To2", resourceCulture);
            }
        }

        public static string Validator_LeavePermission_EndTime {
            get {
                return ResourceManager.GetString("Validator_LeavePermission_EndTime", resourceCulture);
            }
        }

        public static string Validator_LeavePermission_PermissionDate {
            get {
                return ResourceManager.GetString("Validator_LeavePermission_PermissionDate", resourceCulture);
            }
        }

        public static string Validator_LeavePermission_StartTime {
            get {
                return ResourceManager.GetString("Validator_LeavePermission_StartTime", resourceCulture);
            }
        }

        public static string Validator_LeaveSanction_From {
            get {
                return ResourceManager.GetString("Validator_LeaveSanction_From", resourceCulture);
            }
        }

        public static string Validator_LeaveSanction_To1 {
            get {
                return ResourceManager.GetString("Validator_LeaveSanction_To1", resourceCulture);
            }
        }

        public static string Validator_LeaveSanction_To2 {
            get {
                return ResourceManager.GetString("Validator_LeaveSanction_To2", resourceCulture);
            }
        }

        public static string Validator_LeaveType_LeaveDescription {
            get {
                return ResourceManager.GetString("Validator_LeaveType_LeaveDescription", resourceCulture);
            }
        }

        public static string Validator_LeaveType_LeaveType {
            get {
                return ResourceManager.GetString("Validator_LeaveType_LeaveType", resourceCulture);
            }
        }

        public static string Validator_ManualTimeEntry_EmployeeId {
            get {
                return ResourceManager.GetString("Validator_ManualTimeEntry_EmployeeId", resourceCulture);
            }
        }

        public static string Validator_ManualTimeEntry_EntranceName {
            get {
                return ResourceManager.GetString("Validator_ManualTimeEntry_EntranceName", resourceCulture);
            }
        }

        public static string Validator_ManualTimeEntry_InDate {
            get {
                return ResourceManager.GetString("Validator_ManualTimeEntry_InDate", resourceCulture);
            }
        }

        public static string Validator_ManualTimeEntry_OutDate {
            get {
                return ResourceManager.GetString("Validator_ManualTimeEntry_OutDate", resourceCulture);
            }
        }

        public static string Validator_ManualTimeEntry_Reason {
            get {
                return ResourceManager.GetString("Validator_ManualTimeEntry_Reason", resourceCulture);
            }
        }

        public static string Validator_MonthClosure_Month {
            get {
                return ResourceManager.GetString("Validator_MonthClosure_Month", resourceCulture);
            }
        }

        public static string Validator_MonthClosure_Year {
            get {
                return ResourceManager.GetString("Validator_MonthClosure_Year", resourceCulture);
            }
        }

        public static string Validator_rngValidateGlobalHoliday {
            get {
                return ResourceManager.GetString("Validator_rngValidateGlobalHoliday", resourceCulture);
            }
        }

        public static string Validator_rngValidateRestrictedHoliday {
            get {
                return ResourceManager.GetString("Validator_rngValidateRestrictedHoliday", resourceCulture);
            }
        }

        public static string Validator_Route_RouteName {
            get {
                return ResourceManager.GetString("Validator_Route_RouteName", resourceCulture);
            }
        }

        public static string Validator_Route_RouteName_Already_Exists {
            get {
                return ResourceManager.GetString("Validator_Route_RouteName_Already_Exists", resourceCulture);
            }
        }

        public static string Validator_Route_VehicleNo {
            get {
                return ResourceManager.GetString("Validator_Route_VehicleNo", resourceCulture);
            }
        }

        public static string Validator_ShiftAllocation_ScheduleFrom {
            get {
                return ResourceManager.GetString("Validator_ShiftAllocation_ScheduleFrom", resourceCulture);
            }
        }

        public static string Validator_ShiftAllocation_ScheduleTo {
            get {
                return ResourceManager.GetString("Validator_ShiftAllocation_ScheduleTo", resourceCulture);
            }
        }

        public static string Validator_ShiftAllocation_ShiftPattern {
            get {
                return ResourceManager.GetString("Validator_ShiftAllocation_ShiftPattern", resourceCulture);
            }
        }

        public static string Validator_ShiftAllocation_StartDay {
            get {
                return ResourceManager.GetString("Validator_ShiftAllocation_StartDay", resourceCulture);
            }
        }

        public static string Validator_ShiftExchange_Employee2Code {
            get {
                return ResourceManager.GetString("Validator_ShiftExchange_Employee2Code", resourceCulture);
            }
        }

        public static string Validator_ShiftPattern_PatternName {
            get {
                return ResourceManager.GetString("Validator_ShiftPattern_PatternName", resourceCulture);
            }
        }

        public static string Validator_State_CountryName {
            get {
                return ResourceManager.GetString("Validator_State_CountryName", resourceCulture);
            }
        }

        public static string Validator_State_StateName {
            get {
                return ResourceManager.GetString("Validator_State_StateName", resourceCulture);
            }
        }

        public static string Validator_TemporaryShiftAllocation_ScheduleFrom {
            get {
                return ResourceManager.GetString("Validator_TemporaryShiftAllocation_ScheduleFrom", resourceCulture);
            }
        }

        public static string Validator_TemporaryShiftAllocation_ScheduleTo {
            get {
                return ResourceManager.GetString("Validator_TemporaryShiftAllocation_ScheduleTo", resourceCulture);
            }
        }

        public static string Validator_Terminal_RawDataFormat {
            get {
                return ResourceManager.GetString("Validator_Terminal_RawDataFormat", resourceCulture);
            }
        }

        public static string Validator_Terminal_TerminalId {
            get {
                return ResourceManager.GetString("Validator_Terminal_TerminalId", resourceCulture);
            }
        }

        public static string Validator_Terminal_TerminalName {
            get {
                return ResourceManager.GetString("Validator_Terminal_TerminalName", resourceCulture);
            }
        }

        public static string Validator_Vehicle_VehicleNo {
            get {
                return ResourceManager.GetString("Validator_Vehicle_VehicleNo", resourceCulture);
            }
        }

        public static string Vehicle_Master_Vehicle_Desc {
            get {
                return ResourceManager.GetString("Vehicle_Master_Vehicle_Desc", resourceCulture);
            }
        }

        public static string Vehicle_Master_Vehicle_No {
            get {
                return ResourceManager.GetString("Vehicle_Master_Vehicle_No", resourceCulture);
            }
        }

        public static string Vehicle_Master_Vehicle_No_Already_Exits {
            get {
                return ResourceManager.GetString("Vehicle_Master_Vehicle_No_Already_Exits", resourceCulture);
            }
        }

        public static string YearClosure_ClosedDate {
            get {
                return ResourceManager.GetString("YearClosure_ClosedDate", resourceCulture);
            }
        }

        public static string YearClosure_Year {
            get {
                return ResourceManager.GetString("YearClosure_Year", resourceCulture);
            }
        }

        public static string YearSetting_EndMonthAndYear {
            get {
                return ResourceManager.GetString("YearSetting_EndMonthAndYear", resourceCulture);
            }
        }

        public static string YearSetting_StartMonthAndYear {
            get {
                return ResourceManager.GetString("YearSetting_StartMonthAndYear", resourceCulture);
            }
        }

        public static string YearSetting_StartMonthGreaterThanEndMonth {
            get {
                return ResourceManager.GetString("YearSetting_StartMonthGreaterThanEndMonth", resourceCulture);
            }
        }

        public static string YearSetting_StartYearGreaterThanEndYear {
            get {
                return ResourceManager.GetString("YearSetting_StartYearGreaterThanEndYear", resourceCulture);
            }
        }
    }
}
