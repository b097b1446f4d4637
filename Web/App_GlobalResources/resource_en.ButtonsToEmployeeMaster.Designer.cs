namespace Resources {
    public partial class resource_en {

        public static string btn_UploadGridData {
            get {
                return ResourceManager.GetString("btn_UploadGridData", resourceCulture);
            }
        }
        
        public static string btn_VerifyConnection {
            get {
                return ResourceManager.GetString("btn_VerifyConnection", resourceCulture);
            }
        }
        
        public static string btn_View {
            get {
                return ResourceManager.GetString("btn_View", resourceCulture);
            }
        }
        
        public static string btnImport {
            get {
                return ResourceManager.GetString("btnImport", resourceCulture);
            }
        }
        
        public static string btnUnVoid {
            get {
                return ResourceManager.GetString("btnUnVoid", resourceCulture);
            }
        }
        
        public static string btnVoid {
            get {
                return ResourceManager.GetString("btnVoid", resourceCulture);
            }
        }
        
        public static string Calculate_Hours {
            get {
                return ResourceManager.GetString("Calculate_Hours", resourceCulture);
            }
        }
        
        public static string CanteenReport {
            get {
                return ResourceManager.GetString("CanteenReport", resourceCulture);
            }
        }
        
        public static string CanteenReport_Title {
            get {
                return ResourceManager.GetString("CanteenReport_Title", resourceCulture);
            }
        }
        
        public static string CanteenReportFile {
            get {
                return ResourceManager.GetString("CanteenReportFile", resourceCulture);
            }
        }
        
        public static string CanteenReportSummary {
            get {
                return ResourceManager.GetString("CanteenReportSummary", resourceCulture);
            }
        }
        
        public static string Caption_Both {
            get {
                return ResourceManager.GetString("Caption_Both", resourceCulture);
            }
        }
        
        public static string Caption_CC {
            get {
                return ResourceManager.GetString("Caption_CC", resourceCulture);
            }
        }
        
        public static string Caption_CcMailIds {
            get {
                return ResourceManager.GetString("Caption_CcMailIds", resourceCulture);
            }
        }
        
        public static string Caption_Child {
            get {
                return ResourceManager.GetString("Caption_Child", resourceCulture);
            }
        }
        
        public static string Caption_ClockDate {
            get {
                return ResourceManager.GetString("Caption_ClockDate", resourceCulture);
            }
        }
        
        public static string Caption_Close {
            get {
                return ResourceManager.GetString("Caption_Close", resourceCulture);
            }
        }
        
        public static string Caption_CompOff {
            get {
                return ResourceManager.GetString("Caption_CompOff", resourceCulture);
            }
        }
        
        public static string Caption_CompOffDays {
            get {
                return ResourceManager.GetString("Caption_CompOffDays", resourceCulture);
            }
        }
        
        public static string Caption_Configuration {
            get {
                return ResourceManager.GetString("Caption_Configuration", resourceCulture);
            }
        }
        
        public static string Caption_CONTINUEPROCESS {
            get {
                return ResourceManager.GetString("Caption_CONTINUEPROCESS", resourceCulture);
            }
        }
        
        public static string Caption_CustomFields {
            get {
                return ResourceManager.GetString("Caption_CustomFields", resourceCulture);
            }
        }
        
        public static string Caption_DailyData {
            get {
                return ResourceManager.GetString("Caption_DailyData", resourceCulture);
            }
        }
        
        public static string Caption_DataType {
            get {
                return ResourceManager.GetString("Caption_DataType", resourceCulture);
            }
        }
        
        public static string Caption_Details {
            get {
                return ResourceManager.GetString("Caption_Details", resourceCulture);
            }
        }
        
        public static string Caption_DOB {
            get {
                return ResourceManager.GetString("Caption_DOB", resourceCulture);
            }
        }
        
        public static string Caption_EffectiveDateForLevel {
            get {
                return ResourceManager.GetString("Caption_EffectiveDateForLevel", resourceCulture);
            }
        }
        
        public static string Caption_EmployeeAttendanceDetails {
            get {
                return ResourceManager.GetString("Caption_EmployeeAttendanceDetails", resourceCulture);
            }
        }
        
        public static string Caption_ESI {
            get {
                return ResourceManager.GetString("Caption_ESI", resourceCulture);
            }
        }
        
        public static string Caption_ExportDataCustomFields {
            get {
                return ResourceManager.GetString("Caption_ExportDataCustomFields", resourceCulture);
            }
        }
        
        public static string Caption_ExportPrintingMode {
            get {
                return ResourceManager.GetString("Caption_ExportPrintingMode", resourceCulture);
            }
        }
        
        public static string Caption_ExportToCSV {
            get {
                return ResourceManager.GetString("Caption_ExportToCSV", resourceCulture);
            }
        }
        
        public static string Caption_ExportToXLS {
            get {
                return ResourceManager.GetString("Caption_ExportToXLS", resourceCulture);
            }
        }
        
        public static string Caption_ExportToXML {
            get {
                return ResourceManager.GetString("Caption_ExportToXML", resourceCulture);
            }
        }
        
        public static string Caption_FieldName {
            get {
                return ResourceManager.GetString("Caption_FieldName", resourceCulture);
            }
        }
        
        public static string Caption_FieldType {
            get {
                return ResourceManager.GetString("Caption_FieldType", resourceCulture);
            }
        }
        
        public static string Caption_FirstChildName {
            get {
                return ResourceManager.GetString("Caption_FirstChildName", resourceCulture);
            }
        }
        
        public static string Caption_Firsthalf {
            get {
                return ResourceManager.GetString("Caption_Firsthalf", resourceCulture);
            }
        }
        
        public static string Caption_FlexibleHoursApplicability {
            get {
                return ResourceManager.GetString("Caption_FlexibleHoursApplicability", resourceCulture);
            }
        }
        
        public static string Caption_GetPassword {
            get {
                return ResourceManager.GetString("Caption_GetPassword", resourceCulture);
            }
        }
        
        public static string Caption_InDeviceId {
            get {
                return ResourceManager.GetString("Caption_InDeviceId", resourceCulture);
            }
        }
        
        public static string Caption_Landscape {
            get {
                return ResourceManager.GetString("Caption_Landscape", resourceCulture);
            }
        }
        
        public static string Caption_LOPLeaveDays {
            get {
                return ResourceManager.GetString("Caption_LOPLeaveDays", resourceCulture);
            }
        }
        
        public static string Caption_NoShift {
            get {
                return ResourceManager.GetString("Caption_NoShift", resourceCulture);
            }
        }
        
        public static string Caption_OutDeviceId {
            get {
                return ResourceManager.GetString("Caption_OutDeviceId", resourceCulture);
            }
        }
        
        public static string Caption_Password {
            get {
                return ResourceManager.GetString("Caption_Password", resourceCulture);
            }
        }
        
        public static string Caption_PermissionFormDeleted {
            get {
                return ResourceManager.GetString("Caption_PermissionFormDeleted", resourceCulture);
            }
        }
        
        public static string Caption_PermissionFormModified {
            get {
                return ResourceManager.GetString("Caption_PermissionFormModified", resourceCulture);
            }
        }
        
        public static string Caption_Policy {
            get {
                return ResourceManager.GetString("Caption_Policy", resourceCulture);
            }
        }
        
        public static string Caption_Portrait {
            get {
                return ResourceManager.GetString("Caption_Portrait", resourceCulture);
            }
        }
        
        public static string Caption_Religion {
            get {
                return ResourceManager.GetString("Caption_Religion", resourceCulture);
            }
        }
        
        public static string Caption_ReligionName {
            get {
                return ResourceManager.GetString("Caption_ReligionName", resourceCulture);
            }
        }
        
        public static string Caption_RootName {
            get {
                return ResourceManager.GetString("Caption_RootName", resourceCulture);
            }
        }
        
        public static string Caption_SanctionType {
            get {
                return ResourceManager.GetString("Caption_SanctionType", resourceCulture);
            }
        }
        
        public static string Caption_Secondhalf {
            get {
                return ResourceManager.GetString("Caption_Secondhalf", resourceCulture);
            }
        }
        
        public static string Caption_Select {
            get {
                return ResourceManager.GetString("Caption_Select", resourceCulture);
            }
        }
        
        public static string Caption_ShiftReAllocation {
            get {
                return ResourceManager.GetString("Caption_ShiftReAllocation", resourceCulture);
            }
        }
        
        public static string Caption_ShiftReAllocation_Title {
            get {
                return ResourceManager.GetString("Caption_ShiftReAllocation_Title", resourceCulture);
            }
        }
        
        public static string Caption_ShowCustomizationWindow {
            get {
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
        
        public static string Caption_ToWhatsAppNumber {
            get {
                return ResourceManager.GetString("Caption_ToWhatsAppNumber", resourceCulture);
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
        
        public static string Conveyance_policy {
            get {
                return ResourceManager.GetString("Conveyance_policy", resourceCulture);
            }
        }
        
        public static string ConveyanceAllowance_Name {
            get {
                return ResourceManager.GetString("ConveyanceAllowance_Name", resourceCulture);
            }
        }
        
        public static string ConveyanceAllowanceHeader {
            get {
                return ResourceManager.GetString("ConveyanceAllowanceHeader", resourceCulture);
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
        
        public static string Custom_TodateShouldbegreaterthanFromdate {
            get {
                return ResourceManager.GetString("Custom_TodateShouldbegreaterthanFromdate", resourceCulture);
            }
        }
        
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
        
        public static string DailyAttendanceReport {
            get {
                return ResourceManager.GetString("DailyAttendanceReport", resourceCulture);
            }
        }
        
        public static string DailyAttendanceReport_Title {
            get {
                return ResourceManager.GetString("DailyAttendanceReport_Title", resourceCulture);
            }
        }
        
        public static string DailyAttendanceReportFile {
            get {
                return ResourceManager.GetString("DailyAttendanceReportFile", resourceCulture);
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
        
        public static string DeviationReport {
            get {
                return ResourceManager.GetString("DeviationReport", resourceCulture);
            }
        }
        
        public static string DeviationReport_Title {
            get {
                return ResourceManager.GetString("DeviationReport_Title", resourceCulture);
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
        
        public static string EarlyoutDaysPermonth {
            get {
                return ResourceManager.GetString("EarlyoutDaysPermonth", resourceCulture);
            }
        }
        
        public static string EarlyoutMintsPerDay {
            get {
                return ResourceManager.GetString("EarlyoutMintsPerDay", resourceCulture);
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
        
        public static string Email_Absent {
            get {
                return ResourceManager.GetString("Email_Absent", resourceCulture);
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
        
        public static string email_LeaveSendRemainderApplicationForm {
            get {
                return ResourceManager.GetString("email_LeaveSendRemainderApplicationForm", resourceCulture);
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
        
        public static string email_WFHApplicationDate {
            get {
                return ResourceManager.GetString("email_WFHApplicationDate", resourceCulture);
            }
        }
        
        public static string email_WFHApplicationForm {
            get {
                return ResourceManager.GetString("email_WFHApplicationForm", resourceCulture);
            }
        }
        
        public static string email_WFHDate {
            get {
                return ResourceManager.GetString("email_WFHDate", resourceCulture);
            }
        }
        
        public static string email_WorkFromHomeApplicationForm {
            get {
                return ResourceManager.GetString("email_WorkFromHomeApplicationForm", resourceCulture);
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
    }
}
