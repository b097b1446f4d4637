#pragma warning disable 1591

namespace Resources {
    
    
    public partial class Resource_AR {
        
        /// <summary>
        /// Every property in this class follows the same pattern. It passes its own name, as a
        /// string literal, to ResourceManager.GetString together with resourceCulture. The literal
        /// is the lookup key. If the property is renamed, the literal must stay equal to the
        /// resource entry's key, or the lookup misses.
        /// </summary>
        public static string Caption_ShowCustomizationWindow {
            get {
                // ResourceManager.GetString returns null when no entry with this key exists for
                // the culture or any of its fallbacks. Callers that concatenate or bind the result
                // should allow for null.
                return ResourceManager.GetString("Caption_ShowCustomizationWindow", resourceCulture);
            }
        }
        
        public static string Caption_Spouse {
            get {
                return ResourceManager.GetString("Caption_Spouse", resourceCulture);
            }
        }
        
        public static string Caption_SummarizedData {
            get {
                return ResourceManager.GetString("Caption_SummarizedData", resourceCulture);
            }
        }
        
        /// <summary>
        /// This returns only a caption for the field. The value is looked up fresh on each get, so
        /// a culture change between calls can yield different text.
        /// </summary>
        public static string Caption_TimecheckPassword {
            get {
                return ResourceManager.GetString("Caption_TimecheckPassword", resourceCulture);
            }
        }
        
        public static string Caption_TimecheckUserName {
            get {
                return ResourceManager.GetString("Caption_TimecheckUserName", resourceCulture);
            }
        }
        
        public static string Caption_To {
            get {
                return ResourceManager.GetString("Caption_To", resourceCulture);
            }
        }
        
        public static string Caption_ToMailIds {
            get {
                return ResourceManager.GetString("Caption_ToMailIds", resourceCulture);
            }
        }
        
        public static string Caption_UserDefinedFieldName {
            get {
                return ResourceManager.GetString("Caption_UserDefinedFieldName", resourceCulture);
            }
        }
        
        public static string Caption_ViewQuota {
            get {
                return ResourceManager.GetString("Caption_ViewQuota", resourceCulture);
            }
        }
        
        public static string Caption_XMLTag {
            get {
                return ResourceManager.GetString("Caption_XMLTag", resourceCulture);
            }
        }
        
        public static string cbAll {
            get {
                return ResourceManager.GetString("cbAll", resourceCulture);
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
        
        public static string CheckedOtCompOff {
            get {
                return ResourceManager.GetString("CheckedOtCompOff", resourceCulture);
            }
        }
        
        public static string Child_Level {
            get {
                return ResourceManager.GetString("Child_Level", resourceCulture);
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
        
        public static string chk_EmployeeMaster_EligibleForPF {
            get {
                return ResourceManager.GetString("chk_EmployeeMaster_EligibleForPF", resourceCulture);
            }
        }
        
        public static string chk_EmployeeMaster_ExcludeFromReports {
            get {
                return ResourceManager.GetString("chk_EmployeeMaster_ExcludeFromReports", resourceCulture);
            }
        }
        
        public static string chkShiftCarryForward {
            get {
                return ResourceManager.GetString("chkShiftCarryForward", resourceCulture);
            }
        }
        
        public static string chkShiftHoliday {
            get {
                return ResourceManager.GetString("chkShiftHoliday", resourceCulture);
            }
        }
        
        public static string City_Name {
            get {
                return ResourceManager.GetString("City_Name", resourceCulture);
            }
        }
        
        public static string Communication {
            get {
                return ResourceManager.GetString("Communication", resourceCulture);
            }
        }
        
        public static string CompensationReport {
            get {
                return ResourceManager.GetString("CompensationReport", resourceCulture);
            }
        }
        
        public static string CompOff_Type {
            get {
                return ResourceManager.GetString("CompOff_Type", resourceCulture);
            }
        }
        
        public static string CompOff_Validity_Days {
            get {
                return ResourceManager.GetString("CompOff_Validity_Days", resourceCulture);
            }
        }
        
        public static string ConsiderDefinedWorkHours {
            get {
                return ResourceManager.GetString("ConsiderDefinedWorkHours", resourceCulture);
            }
        }
        
        public static string Country_Name {
            get {
                return ResourceManager.GetString("Country_Name", resourceCulture);
            }
        }
        
        public static string CSV {
            get {
                return ResourceManager.GetString("CSV", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is validation text. Which comparison triggers it, and whether equal dates pass, is
        /// decided by the caller and not here.
        /// </summary>
        public static string Custom_TodateShouldbegreaterthanFromdate {
            get {
                return ResourceManager.GetString("Custom_TodateShouldbegreaterthanFromdate", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the other message keys, the key string keeps its spelling exactly as the property
        /// name does. Correcting the spelling in only one place breaks the lookup.
        /// </summary>
        public static string Custome_Month_Closure_date_should_not_be_future_date {
            get {
                return ResourceManager.GetString("Custome_Month_Closure_date_should_not_be_future_date", resourceCulture);
            }
        }
        
        public static string Customer {
            get {
                return ResourceManager.GetString("Customer", resourceCulture);
            }
        }
        
        public static string DailyWagesDeduction {
            get {
                return ResourceManager.GetString("DailyWagesDeduction", resourceCulture);
            }
        }
        
        public static string DailyWagesDeduction_Title {
            get {
                return ResourceManager.GetString("DailyWagesDeduction_Title", resourceCulture);
            }
        }
        
        public static string Dash_Absent {
            get {
                return ResourceManager.GetString("Dash_Absent", resourceCulture);
            }
        }
        
        public static string Dash_AppOverTime {
            get {
                return ResourceManager.GetString("Dash_AppOverTime", resourceCulture);
            }
        }
        
        public static string Dash_ApprovedLeave {
            get {
                return ResourceManager.GetString("Dash_ApprovedLeave", resourceCulture);
            }
        }
        
        public static string Dash_ApprovedOnDuty {
            get {
                return ResourceManager.GetString("Dash_ApprovedOnDuty", resourceCulture);
            }
        }
        
        public static string Dash_ApprovedOverTime {
            get {
                return ResourceManager.GetString("Dash_ApprovedOverTime", resourceCulture);
            }
        }
        
        public static string Dash_AttendanceSummary {
            get {
                return ResourceManager.GetString("Dash_AttendanceSummary", resourceCulture);
            }
        }
        
        public static string Dash_Chart {
            get {
                return ResourceManager.GetString("Dash_Chart", resourceCulture);
            }
        }
        
        public static string Dash_Count {
            get {
                return ResourceManager.GetString("Dash_Count", resourceCulture);
            }
        }
        
        public static string Dash_Discrepancy {
            get {
                return ResourceManager.GetString("Dash_Discrepancy", resourceCulture);
            }
        }
        
        public static string Dash_EarlyExit {
            get {
                return ResourceManager.GetString("Dash_EarlyExit", resourceCulture);
            }
        }
        
        public static string Dash_Grid {
            get {
                return ResourceManager.GetString("Dash_Grid", resourceCulture);
            }
        }
        
        public static string Dash_LeaveTaken {
            get {
                return ResourceManager.GetString("Dash_LeaveTaken", resourceCulture);
            }
        }
        
        public static string Dash_LessHoursWorked {
            get {
                return ResourceManager.GetString("Dash_LessHoursWorked", resourceCulture);
            }
        }
        
        public static string Dash_LessHrsWork {
            get {
                return ResourceManager.GetString("Dash_LessHrsWork", resourceCulture);
            }
        }
        
        public static string Dash_NonProcess {
            get {
                return ResourceManager.GetString("Dash_NonProcess", resourceCulture);
            }
        }
        
        public static string Dash_NonProcessedRecord {
            get {
                return ResourceManager.GetString("Dash_NonProcessedRecord", resourceCulture);
            }
        }
        
        public static string Dash_OnDuty {
            get {
                return ResourceManager.GetString("Dash_OnDuty", resourceCulture);
            }
        }
        
        public static string Dash_Permission {
            get {
                return ResourceManager.GetString("Dash_Permission", resourceCulture);
            }
        }
        
        public static string Dash_PresentEmp {
            get {
                return ResourceManager.GetString("Dash_PresentEmp", resourceCulture);
            }
        }
        
        public static string Dash_Punctuality {
            get {
                return ResourceManager.GetString("Dash_Punctuality", resourceCulture);
            }
        }
        
        public static string Dash_TotEmp {
            get {
                return ResourceManager.GetString("Dash_TotEmp", resourceCulture);
            }
        }
        
        public static string Dashboard_AppData {
            get {
                return ResourceManager.GetString("Dashboard_AppData", resourceCulture);
            }
        }
        
        public static string Dashboard_AttData {
            get {
                return ResourceManager.GetString("Dashboard_AttData", resourceCulture);
            }
        }
        
        public static string Dashboard_AttSum {
            get {
                return ResourceManager.GetString("Dashboard_AttSum", resourceCulture);
            }
        }
        
        public static string Dashboard_ExcData {
            get {
                return ResourceManager.GetString("Dashboard_ExcData", resourceCulture);
            }
        }
        
        public static string Dashboard_Late {
            get {
                return ResourceManager.GetString("Dashboard_Late", resourceCulture);
            }
        }
        
        public static string Dashboard_LegalWorkingHours {
            get {
                return ResourceManager.GetString("Dashboard_LegalWorkingHours", resourceCulture);
            }
        }
        
        /// <summary>
        /// An entry ending in _Icon goes through the same string lookup as plain captions. Whatever
        /// the resource holds comes back unchanged as a string.
        /// </summary>
        public static string Dashboard_LegalWorkingHours_Icon {
            get {
                return ResourceManager.GetString("Dashboard_LegalWorkingHours_Icon", resourceCulture);
            }
        }
        
        public static string Dashboard_LegalWorkingHours_Title {
            get {
                return ResourceManager.GetString("Dashboard_LegalWorkingHours_Title", resourceCulture);
            }
        }
        
        public static string DashboardRights {
            get {
                return ResourceManager.GetString("DashboardRights", resourceCulture);
            }
        }
        
        public static string DataImport {
            get {
                return ResourceManager.GetString("DataImport", resourceCulture);
            }
        }
        
        public static string DataReprocessing {
            get {
                return ResourceManager.GetString("DataReprocessing", resourceCulture);
            }
        }
        
        public static string DataReprocessing_Title {
            get {
                return ResourceManager.GetString("DataReprocessing_Title", resourceCulture);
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
        
        public static string DateTimeCombine {
            get {
                return ResourceManager.GetString("DateTimeCombine", resourceCulture);
            }
        }
        
        public static string DateTimeSeparate {
            get {
                return ResourceManager.GetString("DateTimeSeparate", resourceCulture);
            }
        }
        
        /// <summary>
        /// This looks up a label string only. No database setting is read here.
        /// </summary>
        public static string DBDatabaseName {
            get {
                return ResourceManager.GetString("DBDatabaseName", resourceCulture);
            }
        }
        
        public static string DBUserID {
            get {
                return ResourceManager.GetString("DBUserID", resourceCulture);
            }
        }
        
        public static string December {
            get {
                return ResourceManager.GetString("December", resourceCulture);
            }
        }
        
        public static string DeleteStatus {
            get {
                return ResourceManager.GetString("DeleteStatus", resourceCulture);
            }
        }
        
        public static string DeletionRecordAlert {
            get {
                return ResourceManager.GetString("DeletionRecordAlert", resourceCulture);
            }
        }
        
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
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
        
        public static string DestinationKey {
            get {
                return ResourceManager.GetString("DestinationKey", resourceCulture);
            }
        }
        
        public static string detailedAttendanceReport {
            get {
                return ResourceManager.GetString("detailedAttendanceReport", resourceCulture);
            }
        }
        
        public static string detailedAttendanceReport_Angler {
            get {
                return ResourceManager.GetString("detailedAttendanceReport_Angler", resourceCulture);
            }
        }
        
        public static string DetailsReport {
            get {
                return ResourceManager.GetString("DetailsReport", resourceCulture);
            }
        }
        
        public static string DeviationWorkHours {
            get {
                return ResourceManager.GetString("DeviationWorkHours", resourceCulture);
            }
        }
        
        public static string Device_Management {
            get {
                return ResourceManager.GetString("Device_Management", resourceCulture);
            }
        }
        
        public static string Device_Management_Icon {
            get {
                return ResourceManager.GetString("Device_Management_Icon", resourceCulture);
            }
        }
        
        public static string Device_Management_Title {
            get {
                return ResourceManager.GetString("Device_Management_Title", resourceCulture);
            }
        }
        
        public static string Direction {
            get {
                return ResourceManager.GetString("Direction", resourceCulture);
            }
        }
        
        public static string Discrepancy_Entry {
            get {
                return ResourceManager.GetString("Discrepancy_Entry", resourceCulture);
            }
        }
        
        public static string Discrepancy_Entry_DiscrepancyDate {
            get {
                return ResourceManager.GetString("Discrepancy_Entry_DiscrepancyDate", resourceCulture);
            }
        }
        
        public static string discrepancyReport {
            get {
                return ResourceManager.GetString("discrepancyReport", resourceCulture);
            }
        }
        
        public static string Early_Exit_EarlyBy {
            get {
                return ResourceManager.GetString("Early_Exit_EarlyBy", resourceCulture);
            }
        }
        
        public static string Early_Out {
            get {
                return ResourceManager.GetString("Early_Out", resourceCulture);
            }
        }
        
        /// <summary>
        /// Entries named as examples are returned as stored text. Any numbers inside them are not
        /// computed by this accessor.
        /// </summary>
        public static string EarlyMintsDayExample {
            get {
                return ResourceManager.GetString("EarlyMintsDayExample", resourceCulture);
            }
        }
        
        public static string EarlyNotification {
            get {
                return ResourceManager.GetString("EarlyNotification", resourceCulture);
            }
        }
        
        public static string EarlyoutMonthExample {
            get {
                return ResourceManager.GetString("EarlyoutMonthExample", resourceCulture);
            }
        }
        
        public static string Ecashmnent_Empcode {
            get {
                return ResourceManager.GetString("Ecashmnent_Empcode", resourceCulture);
            }
        }
        
        public static string Eligibility {
            get {
                return ResourceManager.GetString("Eligibility", resourceCulture);
            }
        }
        
        public static string email_CompOffApplicationDate {
            get {
                return ResourceManager.GetString("email_CompOffApplicationDate", resourceCulture);
            }
        }
        
        public static string email_CompOffApplicationForm {
            get {
                return ResourceManager.GetString("email_CompOffApplicationForm", resourceCulture);
            }
        }
        
        public static string email_EmployeeId {
            get {
                return ResourceManager.GetString("email_EmployeeId", resourceCulture);
            }
        }
        
        public static string email_EmployeeName {
            get {
                return ResourceManager.GetString("email_EmployeeName", resourceCulture);
            }
        }
        
        public static string email_FromDate {
            get {
                return ResourceManager.GetString("email_FromDate", resourceCulture);
            }
        }
        
        public static string email_LeaveApplicationDate {
            get {
                return ResourceManager.GetString("email_LeaveApplicationDate", resourceCulture);
            }
        }
        
        public static string email_LeaveApplicationForm {
            get {
                return ResourceManager.GetString("email_LeaveApplicationForm", resourceCulture);
            }
        }
        
        public static string email_LeaveDate {
            get {
                return ResourceManager.GetString("email_LeaveDate", resourceCulture);
            }
        }
        
        public static string email_NumberOfDaysApplied {
            get {
                return ResourceManager.GetString("email_NumberOfDaysApplied", resourceCulture);
            }
        }
        
        public static string email_NumberOfHoursApplied {
            get {
                return ResourceManager.GetString("email_NumberOfHoursApplied", resourceCulture);
            }
        }
        
        public static string email_OndutyApplicationForm {
            get {
                return ResourceManager.GetString("email_OndutyApplicationForm", resourceCulture);
            }
        }
        
        public static string email_PermissionForm {
            get {
                return ResourceManager.GetString("email_PermissionForm", resourceCulture);
            }
        }
        
        public static string email_Reason {
            get {
                return ResourceManager.GetString("email_Reason", resourceCulture);
            }
        }
        
        public static string email_Remarks {
            get {
                return ResourceManager.GetString("email_Remarks", resourceCulture);
            }
        }
        
        public static string email_Session {
            get {
                return ResourceManager.GetString("email_Session", resourceCulture);
            }
        }
        
        public static string email_Status {
            get {
                return ResourceManager.GetString("email_Status", resourceCulture);
            }
        }
        
        public static string email_ToDate {
            get {
                return ResourceManager.GetString("email_ToDate", resourceCulture);
            }
        }
        
        public static string email_YourLeaveApplicationFor {
            get {
                return ResourceManager.GetString("email_YourLeaveApplicationFor", resourceCulture);
            }
        }
        
        public static string email_YourOndutyApplicationFor {
            get {
                return ResourceManager.GetString("email_YourOndutyApplicationFor", resourceCulture);
            }
        }
        
        public static string email_YourPermissionApplicationFor {
            get {
                return ResourceManager.GetString("email_YourPermissionApplicationFor", resourceCulture);
            }
        }
        
        public static string Emp_CategoryName {
            get {
                return ResourceManager.GetString("Emp_CategoryName", resourceCulture);
            }
        }
        
        public static string Emp_TypeName {
            get {
                return ResourceManager.GetString("Emp_TypeName", resourceCulture);
            }
        }
        
        public static string Employee_Card_No_Status {
            get {
                return ResourceManager.GetString("Employee_Card_No_Status", resourceCulture);
            }
        }
        
        public static string Employee_Code_Id {
            get {
                return ResourceManager.GetString("Employee_Code_Id", resourceCulture);
            }
        }
        
        public static string Employee_CustomField1 {
            get {
                return ResourceManager.GetString("Employee_CustomField1", resourceCulture);
            }
        }
        
        public static string Employee_CustomField2 {
            get {
                return ResourceManager.GetString("Employee_CustomField2", resourceCulture);
            }
        }
        
        public static string Employee_CustomField3 {
            get {
                return ResourceManager.GetString("Employee_CustomField3", resourceCulture);
            }
        }
        
        public static string Employee_CustomField4 {
            get {
                return ResourceManager.GetString("Employee_CustomField4", resourceCulture);
            }
        }
        
        public static string Employee_CustomField5 {
            get {
                return ResourceManager.GetString("Employee_CustomField5", resourceCulture);
            }
        }
        
        public static string Employee_LeavePolicy {
            get {
                return ResourceManager.GetString("Employee_LeavePolicy", resourceCulture);
            }
        }
        
        public static string Employee_Management {
            get {
                return ResourceManager.GetString("Employee_Management", resourceCulture);
            }
        }
        
        public static string Employee_Management_Icon {
            get {
                return ResourceManager.GetString("Employee_Management_Icon", resourceCulture);
            }
        }
        
        public static string Employee_Management_Title {
            get {
                return ResourceManager.GetString("Employee_Management_Title", resourceCulture);
            }
        }
        
        public static string Employee_Master_Alert_DOJGreaterPrevious {
            get {
                return ResourceManager.GetString("Employee_Master_Alert_DOJGreaterPrevious", resourceCulture);
            }
        }
        
        public static string Employee_official {
            get {
                return ResourceManager.GetString("Employee_official", resourceCulture);
            }
        }
        
        public static string Employee_Others {
            get {
                return ResourceManager.GetString("Employee_Others", resourceCulture);
            }
        }
        
        public static string Employee_personal {
            get {
                return ResourceManager.GetString("Employee_personal", resourceCulture);
            }
        }
        
        public static string EmployeeDetailedReport {
            get {
                return ResourceManager.GetString("EmployeeDetailedReport", resourceCulture);
            }
        }
        
        public static string EmployeeInOut_ReportFile {
            get {
                return ResourceManager.GetString("EmployeeInOut_ReportFile", resourceCulture);
            }
        }
        
        public static string EmployeeInOutDetails {
            get {
                return ResourceManager.GetString("EmployeeInOutDetails", resourceCulture);
            }
        }
        
        public static string EmployeeInOutReportType {
            get {
                return ResourceManager.GetString("EmployeeInOutReportType", resourceCulture);
            }
        }
        
        public static string EmployeeInOutSummary {
            get {
                return ResourceManager.GetString("EmployeeInOutSummary", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_Advancedminus {
            get {
                return ResourceManager.GetString("EmployeeMaster_Advancedminus", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_Advancedplus {
            get {
                return ResourceManager.GetString("EmployeeMaster_Advancedplus", resourceCulture);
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
        
        public static string EmployeeMaster_BasicSal_EffectiveDate {
            get {
                return ResourceManager.GetString("EmployeeMaster_BasicSal_EffectiveDate", resourceCulture);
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
        
        public static string EmployeeMaster_EmployeeStatus {
            get {
                return ResourceManager.GetString("EmployeeMaster_EmployeeStatus", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_EnterReligion {
            get {
                return ResourceManager.GetString("EmployeeMaster_EnterReligion", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_EnterReligionDescription {
            get {
                return ResourceManager.GetString("EmployeeMaster_EnterReligionDescription", resourceCulture);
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
        
        public static string EmployeeMaster_UserName_AD {
            get {
                return ResourceManager.GetString("EmployeeMaster_UserName_AD", resourceCulture);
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
        
        public static string EmpMaster_Available {
            get {
                return ResourceManager.GetString("EmpMaster_Available", resourceCulture);
            }
        }
        
        public static string EmpMaster_NotAvailable {
            get {
                return ResourceManager.GetString("EmpMaster_NotAvailable", resourceCulture);
            }
        }
        
        public static string EnableAbsentExample {
            get {
                return ResourceManager.GetString("EnableAbsentExample", resourceCulture);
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
        
        /// <summary>
        /// This returns a caption. Nothing is encrypted by this getter.
        /// </summary>
        public static string Encrypt {
            get {
                return ResourceManager.GetString("Encrypt", resourceCulture);
            }
        }
        
        public static string EntergraceShiftin {
            get {
                return ResourceManager.GetString("EntergraceShiftin", resourceCulture);
            }
        }
        
        public static string EntergraceShiftOut {
            get {
                return ResourceManager.GetString("EntergraceShiftOut", resourceCulture);
            }
        }
        
        public static string EntermaxOT {
            get {
                return ResourceManager.GetString("EntermaxOT", resourceCulture);
            }
        }
        
        public static string EnterminOT {
            get {
                return ResourceManager.GetString("EnterminOT", resourceCulture);
            }
        }
        
        public static string EntranceMaster_Company {
            get {
                return ResourceManager.GetString("EntranceMaster_Company", resourceCulture);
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
        
        public static string EntranceMaster_NoOfINTerminals {
            get {
                return ResourceManager.GetString("EntranceMaster_NoOfINTerminals", resourceCulture);
            }
        }
        
        public static string EntranceMaster_NoOfOUTTerminals {
            get {
                return ResourceManager.GetString("EntranceMaster_NoOfOUTTerminals", resourceCulture);
            }
        }
        
        public static string EntranceMaster_Out_Terminal {
            get {
                return ResourceManager.GetString("EntranceMaster_Out_Terminal", resourceCulture);
            }
        }
        
        public static string EntryforPastDays_Leave_Permission {
            get {
                return ResourceManager.GetString("EntryforPastDays_Leave_Permission", resourceCulture);
            }
        }
        
        public static string EntryforPastDays_Leave_Permission_Individual {
            get {
                return ResourceManager.GetString("EntryforPastDays_Leave_Permission_Individual", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and Errormsg_Roster below are separate entries. Each property reads only its
        /// own key, so editing the text of one does not change the other.
        /// </summary>
        public static string Errormsg_Roaster {
            get {
                return ResourceManager.GetString("Errormsg_Roaster", resourceCulture);
            }
        }
        
        public static string Errormsg_Roster {
            get {
                return ResourceManager.GetString("Errormsg_Roster", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
