namespace Resources {
    public partial class Resource_AR {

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

        public static string Masters_Generic_Grade_Title {
            get {
                return ResourceManager.GetString("Masters_Generic_Grade_Title", resourceCulture);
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

        public static string Masters_PunchType_Cannot_Delete {
            get {
                return ResourceManager.GetString("Masters_PunchType_Cannot_Delete", resourceCulture);
            }
        }

        public static string Masters_PunchType_Cannot_Modified {
            get {
                return ResourceManager.GetString("Masters_PunchType_Cannot_Modified", resourceCulture);
            }
        }

        public static string Masters_Shift_DefaultShift {
            get {
                return ResourceManager.GetString("Masters_Shift_DefaultShift", resourceCulture);
            }
        }

        public static string Masters_Shift_FirstHalfWorkHours {
            get {
                return ResourceManager.GetString("Masters_Shift_FirstHalfWorkHours", resourceCulture);
            }
        }

        public static string Masters_Shift_SecondHalfWorkHours {
            get {
                return ResourceManager.GetString("Masters_Shift_SecondHalfWorkHours", resourceCulture);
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

        public static string Masters_ShiftPattern_Cannot_Modified {
            get {
                return ResourceManager.GetString("Masters_ShiftPattern_Cannot_Modified", resourceCulture);
            }
        }

        public static string Masters_ShiftPattern_Name_Already_Exits {
            get {
                return ResourceManager.GetString("Masters_ShiftPattern_Name_Already_Exits", resourceCulture);
            }
        }

        public static string Masters_ShiftRoster {
            get {
                return ResourceManager.GetString("Masters_ShiftRoster", resourceCulture);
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

        public static string May {
            get {
                return ResourceManager.GetString("May", resourceCulture);
            }
        }

        public static string MDBDataSource {
            get {
                return ResourceManager.GetString("MDBDataSource", resourceCulture);
            }
        }

        public static string Menu_City {
            get {
                return ResourceManager.GetString("Menu_City", resourceCulture);
            }
        }

        public static string Menu_City_Title {
            get {
                return ResourceManager.GetString("Menu_City_Title", resourceCulture);
            }
        }

        public static string Menu_CompOffCreditEntry {
            get {
                return ResourceManager.GetString("Menu_CompOffCreditEntry", resourceCulture);
            }
        }

        public static string Menu_CompOffCreditEntry_Title {
            get {
                return ResourceManager.GetString("Menu_CompOffCreditEntry_Title", resourceCulture);
            }
        }

        public static string Menu_Configuration {
            get {
                return ResourceManager.GetString("Menu_Configuration", resourceCulture);
            }
        }

        public static string Menu_Configuration_Icon {
            get {
                return ResourceManager.GetString("Menu_Configuration_Icon", resourceCulture);
            }
        }

        public static string Menu_Configuration_Title {
            get {
                return ResourceManager.GetString("Menu_Configuration_Title", resourceCulture);
            }
        }

        public static string Menu_Country {
            get {
                return ResourceManager.GetString("Menu_Country", resourceCulture);
            }
        }

        public static string Menu_Country_Title {
            get {
                return ResourceManager.GetString("Menu_Country_Title", resourceCulture);
            }
        }

        public static string Menu_Dev_AllSwipes {
            get {
                return ResourceManager.GetString("Menu_Dev_AllSwipes", resourceCulture);
            }
        }

        public static string Menu_Dev_AllSwipes_Title {
            get {
                return ResourceManager.GetString("Menu_Dev_AllSwipes_Title", resourceCulture);
            }
        }

        public static string Menu_Dev_Attendance {
            get {
                return ResourceManager.GetString("Menu_Dev_Attendance", resourceCulture);
            }
        }

        public static string Menu_Dev_Attendance_Title {
            get {
                return ResourceManager.GetString("Menu_Dev_Attendance_Title", resourceCulture);
            }
        }

        public static string Menu_Dev_EmpDetails {
            get {
                return ResourceManager.GetString("Menu_Dev_EmpDetails", resourceCulture);
            }
        }

        public static string Menu_Dev_EmpDetails_Title {
            get {
                return ResourceManager.GetString("Menu_Dev_EmpDetails_Title", resourceCulture);
            }
        }

        public static string Menu_ED_Reports {
            get {
                return ResourceManager.GetString("Menu_ED_Reports", resourceCulture);
            }
        }

        public static string Menu_ED_Reports_Title {
            get {
                return ResourceManager.GetString("Menu_ED_Reports_Title", resourceCulture);
            }
        }

        public static string Menu_ED_Transaction {
            get {
                return ResourceManager.GetString("Menu_ED_Transaction", resourceCulture);
            }
        }

        public static string Menu_ED_Transaction_Title {
            get {
                return ResourceManager.GetString("Menu_ED_Transaction_Title", resourceCulture);
            }
        }

        public static string Menu_EMp_Master {
            get {
                return ResourceManager.GetString("Menu_EMp_Master", resourceCulture);
            }
        }

        public static string Menu_EMp_Master_Title {
            get {
                return ResourceManager.GetString("Menu_EMp_Master_Title", resourceCulture);
            }
        }

        public static string Menu_EMp_Report {
            get {
                return ResourceManager.GetString("Menu_EMp_Report", resourceCulture);
            }
        }

        public static string Menu_EMp_Report_Title {
            get {
                return ResourceManager.GetString("Menu_EMp_Report_Title", resourceCulture);
            }
        }

        public static string Menu_ExportData {
            get {
                return ResourceManager.GetString("Menu_ExportData", resourceCulture);
            }
        }

        public static string Menu_ExportData_Icon {
            get {
                return ResourceManager.GetString("Menu_ExportData_Icon", resourceCulture);
            }
        }

        public static string Menu_ExportData_Title {
            get {
                return ResourceManager.GetString("Menu_ExportData_Title", resourceCulture);
            }
        }

        public static string Menu_FirstInPunchDifference {
            get {
                return ResourceManager.GetString("Menu_FirstInPunchDifference", resourceCulture);
            }
        }

        public static string Menu_Grade {
            get {
                return ResourceManager.GetString("Menu_Grade", resourceCulture);
            }
        }

        public static string Menu_Grade_Title {
            get {
                return ResourceManager.GetString("Menu_Grade_Title", resourceCulture);
            }
        }

        public static string Menu_help {
            get {
                return ResourceManager.GetString("Menu_help", resourceCulture);
            }
        }

        public static string Menu_help_Icon {
            get {
                return ResourceManager.GetString("Menu_help_Icon", resourceCulture);
            }
        }

        public static string Menu_help_Title {
            get {
                return ResourceManager.GetString("Menu_help_Title", resourceCulture);
            }
        }

        public static string Menu_Leave_Master {
            get {
                return ResourceManager.GetString("Menu_Leave_Master", resourceCulture);
            }
        }

        public static string Menu_Leave_Master_Title {
            get {
                return ResourceManager.GetString("Menu_Leave_Master_Title", resourceCulture);
            }
        }

        public static string Menu_Leave_Reports {
            get {
                return ResourceManager.GetString("Menu_Leave_Reports", resourceCulture);
            }
        }

        public static string Menu_Leave_Reports_Title {
            get {
                return ResourceManager.GetString("Menu_Leave_Reports_Title", resourceCulture);
            }
        }

        public static string Menu_Leave_Settings_CC_Mail {
            get {
                return ResourceManager.GetString("Menu_Leave_Settings_CC_Mail", resourceCulture);
            }
        }

        public static string Menu_Leave_Settings_CC_Mail_Title {
            get {
                return ResourceManager.GetString("Menu_Leave_Settings_CC_Mail_Title", resourceCulture);
            }
        }

        public static string Menu_Leave_Settings_Company {
            get {
                return ResourceManager.GetString("Menu_Leave_Settings_Company", resourceCulture);
            }
        }

        public static string Menu_Leave_Settings_Company_Title {
            get {
                return ResourceManager.GetString("Menu_Leave_Settings_Company_Title", resourceCulture);
            }
        }

        public static string Menu_Leave_Settings_Departments {
            get {
                return ResourceManager.GetString("Menu_Leave_Settings_Departments", resourceCulture);
            }
        }

        public static string Menu_Leave_Settings_Departments_Title {
            get {
                return ResourceManager.GetString("Menu_Leave_Settings_Departments_Title", resourceCulture);
            }
        }

        public static string Menu_Leave_Transaction {
            get {
                return ResourceManager.GetString("Menu_Leave_Transaction", resourceCulture);
            }
        }

        public static string Menu_Leave_Transaction_Title {
            get {
                return ResourceManager.GetString("Menu_Leave_Transaction_Title", resourceCulture);
            }
        }

        public static string Menu_LeavePolicy {
            get {
                return ResourceManager.GetString("Menu_LeavePolicy", resourceCulture);
            }
        }

        public static string Menu_LeavePolicy_Title {
            get {
                return ResourceManager.GetString("Menu_LeavePolicy_Title", resourceCulture);
            }
        }

        public static string Menu_LeaveType {
            get {
                return ResourceManager.GetString("Menu_LeaveType", resourceCulture);
            }
        }

        public static string Menu_LeaveType_Title {
            get {
                return ResourceManager.GetString("Menu_LeaveType_Title", resourceCulture);
            }
        }

        public static string Menu_LicenseActivation {
            get {
                return ResourceManager.GetString("Menu_LicenseActivation", resourceCulture);
            }
        }

        public static string Menu_LicenseActivation_Title {
            get {
                return ResourceManager.GetString("Menu_LicenseActivation_Title", resourceCulture);
            }
        }

        public static string Menu_LicenseInfo {
            get {
                return ResourceManager.GetString("Menu_LicenseInfo", resourceCulture);
            }
        }

        public static string Menu_LicenseInfo_Title {
            get {
                return ResourceManager.GetString("Menu_LicenseInfo_Title", resourceCulture);
            }
        }

        public static string Menu_LicenseRequistion {
            get {
                return ResourceManager.GetString("Menu_LicenseRequistion", resourceCulture);
            }
        }

        public static string Menu_LicenseRequistion_Title {
            get {
                return ResourceManager.GetString("Menu_LicenseRequistion_Title", resourceCulture);
            }
        }

        public static string Menu_Licenseupdater {
            get {
                return ResourceManager.GetString("Menu_Licenseupdater", resourceCulture);
            }
        }

        public static string Menu_Licenseupdater_Title {
            get {
                return ResourceManager.GetString("Menu_Licenseupdater_Title", resourceCulture);
            }
        }

        public static string Menu_Master_Dashboard {
            get {
                return ResourceManager.GetString("Menu_Master_Dashboard", resourceCulture);
            }
        }

        public static string Menu_Master_Dashboard_Icon {
            get {
                return ResourceManager.GetString("Menu_Master_Dashboard_Icon", resourceCulture);
            }
        }

        public static string Menu_Master_Dashboard_Title {
            get {
                return ResourceManager.GetString("Menu_Master_Dashboard_Title", resourceCulture);
            }
        }

        public static string Menu_Master_MyCalendar {
            get {
                return ResourceManager.GetString("Menu_Master_MyCalendar", resourceCulture);
            }
        }

        public static string Menu_Master_MyCalendar_Icon {
            get {
                return ResourceManager.GetString("Menu_Master_MyCalendar_Icon", resourceCulture);
            }
        }

        public static string Menu_Master_MyCalendar_Title {
            get {
                return ResourceManager.GetString("Menu_Master_MyCalendar_Title", resourceCulture);
            }
        }

        public static string Menu_Masters {
            get {
                return ResourceManager.GetString("Menu_Masters", resourceCulture);
            }
        }

        public static string Menu_Masters_Holidays {
            get {
                return ResourceManager.GetString("Menu_Masters_Holidays", resourceCulture);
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

        public static string Menu_ME_Discrepancy {
            get {
                return ResourceManager.GetString("Menu_ME_Discrepancy", resourceCulture);
            }
        }

        public static string Menu_ME_Discrepancy_Title {
            get {
                return ResourceManager.GetString("Menu_ME_Discrepancy_Title", resourceCulture);
            }
        }

        public static string Menu_ME_Export {
            get {
                return ResourceManager.GetString("Menu_ME_Export", resourceCulture);
            }
        }

        public static string Menu_ME_Export_Title {
            get {
                return ResourceManager.GetString("Menu_ME_Export_Title", resourceCulture);
            }
        }

        public static string Menu_ME_Import {
            get {
                return ResourceManager.GetString("Menu_ME_Import", resourceCulture);
            }
        }

        public static string Menu_ME_Import_Title {
            get {
                return ResourceManager.GetString("Menu_ME_Import_Title", resourceCulture);
            }
        }

        public static string Menu_ME_Reports {
            get {
                return ResourceManager.GetString("Menu_ME_Reports", resourceCulture);
            }
        }

        public static string Menu_ME_Reports_Title {
            get {
                return ResourceManager.GetString("Menu_ME_Reports_Title", resourceCulture);
            }
        }

        public static string Menu_ME_Transaction {
            get {
                return ResourceManager.GetString("Menu_ME_Transaction", resourceCulture);
            }
        }

        public static string Menu_ME_Transaction_Title {
            get {
                return ResourceManager.GetString("Menu_ME_Transaction_Title", resourceCulture);
            }
        }

        public static string Menu_OnDuty {
            get {
                return ResourceManager.GetString("Menu_OnDuty", resourceCulture);
            }
        }

        public static string Menu_OnDuty_Icon {
            get {
                return ResourceManager.GetString("Menu_OnDuty_Icon", resourceCulture);
            }
        }

        public static string Menu_OnDuty_Title {
            get {
                return ResourceManager.GetString("Menu_OnDuty_Title", resourceCulture);
            }
        }

        public static string Menu_Org_Settings {
            get {
                return ResourceManager.GetString("Menu_Org_Settings", resourceCulture);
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

        public static string Menu_OrganizationSettings_ShiftSetting {
            get {
                return ResourceManager.GetString("Menu_OrganizationSettings_ShiftSetting", resourceCulture);
            }
        }

        public static string Menu_OTCOMPOff {
            get {
                return ResourceManager.GetString("Menu_OTCOMPOff", resourceCulture);
            }
        }

        public static string Menu_OTCOMPOff_Icon {
            get {
                return ResourceManager.GetString("Menu_OTCOMPOff_Icon", resourceCulture);
            }
        }

        public static string Menu_OTCOMPOff_Title {
            get {
                return ResourceManager.GetString("Menu_OTCOMPOff_Title", resourceCulture);
            }
        }

        public static string Menu_Permission_Reports {
            get {
                return ResourceManager.GetString("Menu_Permission_Reports", resourceCulture);
            }
        }

        public static string Menu_Permission_Transaction {
            get {
                return ResourceManager.GetString("Menu_Permission_Transaction", resourceCulture);
            }
        }

        public static string Menu_Permission_Transaction_Title {
            get {
                return ResourceManager.GetString("Menu_Permission_Transaction_Title", resourceCulture);
            }
        }

        public static string Menu_Preferences {
            get {
                return ResourceManager.GetString("Menu_Preferences", resourceCulture);
            }
        }

        public static string Menu_Preferences_Icon {
            get {
                return ResourceManager.GetString("Menu_Preferences_Icon", resourceCulture);
            }
        }

        public static string Menu_Region {
            get {
                return ResourceManager.GetString("Menu_Region", resourceCulture);
            }
        }

        public static string Menu_Region_Title {
            get {
                return ResourceManager.GetString("Menu_Region_Title", resourceCulture);
            }
        }

        public static string Menu_Report_Attendace {
            get {
                return ResourceManager.GetString("Menu_Report_Attendace", resourceCulture);
            }
        }

        public static string Menu_Report_Attendace_Title {
            get {
                return ResourceManager.GetString("Menu_Report_Attendace_Title", resourceCulture);
            }
        }

        public static string Menu_Reports {
            get {
                return ResourceManager.GetString("Menu_Reports", resourceCulture);
            }
        }

        public static string Menu_Reports_DocumentExpiry {
            get {
                return ResourceManager.GetString("Menu_Reports_DocumentExpiry", resourceCulture);
            }
        }

        public static string Menu_Reports_Entries {
            get {
                return ResourceManager.GetString("Menu_Reports_Entries", resourceCulture);
            }
        }

        public static string Menu_Reports_Entries_Title {
            get {
                return ResourceManager.GetString("Menu_Reports_Entries_Title", resourceCulture);
            }
        }

        public static string Menu_Reports_Icon {
            get {
                return ResourceManager.GetString("Menu_Reports_Icon", resourceCulture);
            }
        }

        public static string Menu_Reports_OverTime {
            get {
                return ResourceManager.GetString("Menu_Reports_OverTime", resourceCulture);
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

        public static string Menu_Reports_Shifts {
            get {
                return ResourceManager.GetString("Menu_Reports_Shifts", resourceCulture);
            }
        }

        public static string Menu_Reports_Shifts_Title {
            get {
                return ResourceManager.GetString("Menu_Reports_Shifts_Title", resourceCulture);
            }
        }

        public static string Menu_Reports_Title {
            get {
                return ResourceManager.GetString("Menu_Reports_Title", resourceCulture);
            }
        }

        public static string Menu_Reports_WeeklyWorkHours {
            get {
                return ResourceManager.GetString("Menu_Reports_WeeklyWorkHours", resourceCulture);
            }
        }

        public static string Menu_Reports_WeeklyWorkHoursLabel {
            get {
                return ResourceManager.GetString("Menu_Reports_WeeklyWorkHoursLabel", resourceCulture);
            }
        }

        public static string Menu_Reports_WorkedDays {
            get {
                return ResourceManager.GetString("Menu_Reports_WorkedDays", resourceCulture);
            }
        }

        public static string Menu_Reports_WorkedDays_Title {
            get {
                return ResourceManager.GetString("Menu_Reports_WorkedDays_Title", resourceCulture);
            }
        }

        public static string Menu_Route {
            get {
                return ResourceManager.GetString("Menu_Route", resourceCulture);
            }
        }

        public static string Menu_Route_Title {
            get {
                return ResourceManager.GetString("Menu_Route_Title", resourceCulture);
            }
        }

        public static string Menu_Shift_Master {
            get {
                return ResourceManager.GetString("Menu_Shift_Master", resourceCulture);
            }
        }

        public static string Menu_Shift_Master_Title {
            get {
                return ResourceManager.GetString("Menu_Shift_Master_Title", resourceCulture);
            }
        }

        public static string Menu_Shift_Reports {
            get {
                return ResourceManager.GetString("Menu_Shift_Reports", resourceCulture);
            }
        }

        public static string Menu_Shift_Reports_Title {
            get {
                return ResourceManager.GetString("Menu_Shift_Reports_Title", resourceCulture);
            }
        }

        public static string Menu_Shift_Transaction {
            get {
                return ResourceManager.GetString("Menu_Shift_Transaction", resourceCulture);
            }
        }

        public static string Menu_Shift_Transaction_Title {
            get {
                return ResourceManager.GetString("Menu_Shift_Transaction_Title", resourceCulture);
            }
        }

        public static string Menu_SMSConfiguration {
            get {
                return ResourceManager.GetString("Menu_SMSConfiguration", resourceCulture);
            }
        }

        public static string Menu_SMSConfiguration_Title {
            get {
                return ResourceManager.GetString("Menu_SMSConfiguration_Title", resourceCulture);
            }
        }

        public static string Menu_SMSLogDetails {
            get {
                return ResourceManager.GetString("Menu_SMSLogDetails", resourceCulture);
            }
        }

        public static string Menu_SMSLogDetails_Title {
            get {
                return ResourceManager.GetString("Menu_SMSLogDetails_Title", resourceCulture);
            }
        }

        public static string Menu_SMSTemplate {
            get {
                return ResourceManager.GetString("Menu_SMSTemplate", resourceCulture);
            }
        }

        public static string Menu_SMSTemplate_Title {
            get {
                return ResourceManager.GetString("Menu_SMSTemplate_Title", resourceCulture);
            }
        }

        public static string Menu_State {
            get {
                return ResourceManager.GetString("Menu_State", resourceCulture);
            }
        }

        public static string Menu_State_Title {
            get {
                return ResourceManager.GetString("Menu_State_Title", resourceCulture);
            }
        }

        public static string Menu_System_Settings {
            get {
                return ResourceManager.GetString("Menu_System_Settings", resourceCulture);
            }
        }

        public static string Menu_SystemSettings_DateandTimeFormat {
            get {
                return ResourceManager.GetString("Menu_SystemSettings_DateandTimeFormat", resourceCulture);
            }
        }

        public static string Menu_TerminalDB {
            get {
                return ResourceManager.GetString("Menu_TerminalDB", resourceCulture);
            }
        }

        public static string Menu_TerminalDB_Title {
            get {
                return ResourceManager.GetString("Menu_TerminalDB_Title", resourceCulture);
            }
        }

        public static string Menu_TerminalMaster {
            get {
                return ResourceManager.GetString("Menu_TerminalMaster", resourceCulture);
            }
        }

        public static string Menu_TerminalMaster_Title {
            get {
                return ResourceManager.GetString("Menu_TerminalMaster_Title", resourceCulture);
            }
        }

        public static string Menu_Transactions {
            get {
                return ResourceManager.GetString("Menu_Transactions", resourceCulture);
            }
        }

        public static string Menu_Transactions_LeaveSanction {
            get {
                return ResourceManager.GetString("Menu_Transactions_LeaveSanction", resourceCulture);
            }
        }

        public static string Menu_Transactions_NotProcessed {
            get {
                return ResourceManager.GetString("Menu_Transactions_NotProcessed", resourceCulture);
            }
        }

        public static string Menu_Transactions_Permission {
            get {
                return ResourceManager.GetString("Menu_Transactions_Permission", resourceCulture);
            }
        }

        public static string Menu_Transactions_ShiftAllocation {
            get {
                return ResourceManager.GetString("Menu_Transactions_ShiftAllocation", resourceCulture);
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

        public static string Menu_Vehicle {
            get {
                return ResourceManager.GetString("Menu_Vehicle", resourceCulture);
            }
        }

        public static string Menu_Vehicle_Title {
            get {
                return ResourceManager.GetString("Menu_Vehicle_Title", resourceCulture);
            }
        }

        public static string Message_Cannot_Delete {
            get {
                return ResourceManager.GetString("Message_Cannot_Delete", resourceCulture);
            }
        }

        public static string Message_Cannot_Restore {
            get {
                return ResourceManager.GetString("Message_Cannot_Restore", resourceCulture);
            }
        }

        public static string Message_Cannot_Restore_LeavePolicy {
            get {
                return ResourceManager.GetString("Message_Cannot_Restore_LeavePolicy", resourceCulture);
            }
        }

        public static string Message_Cannot_Restore_MorethanOneActive {
            get {
                return ResourceManager.GetString("Message_Cannot_Restore_MorethanOneActive", resourceCulture);
            }
        }

        public static string Message_Grade_Cannot_Deleted {
            get {
                return ResourceManager.GetString("Message_Grade_Cannot_Deleted", resourceCulture);
            }
        }

        public static string Message_SessionExpired {
            get {
                return ResourceManager.GetString("Message_SessionExpired", resourceCulture);
            }
        }

        public static string MessageKey {
            get {
                return ResourceManager.GetString("MessageKey", resourceCulture);
            }
        }

        public static string MessageOLEDB_Error {
            get {
                return ResourceManager.GetString("MessageOLEDB_Error", resourceCulture);
            }
        }

        public static string Min_Hrs_FullDay_Comoff {
            get {
                return ResourceManager.GetString("Min_Hrs_FullDay_Comoff", resourceCulture);
            }
        }

        public static string Min_Hrs_HalfDay_Comoff {
            get {
                return ResourceManager.GetString("Min_Hrs_HalfDay_Comoff", resourceCulture);
            }
        }

        public static string Minimum_OT_Hours {
            get {
                return ResourceManager.GetString("Minimum_OT_Hours", resourceCulture);
            }
        }

        public static string Mobile_No {
            get {
                return ResourceManager.GetString("Mobile_No", resourceCulture);
            }
        }

        public static string ModuleRights {
            get {
                return ResourceManager.GetString("ModuleRights", resourceCulture);
            }
        }

        public static string Monday {
            get {
                return ResourceManager.GetString("Monday", resourceCulture);
            }
        }

        public static string MonthClose_Absent {
            get {
                return ResourceManager.GetString("MonthClose_Absent", resourceCulture);
            }
        }

        public static string MonthClose_EarlyOutHours {
            get {
                return ResourceManager.GetString("MonthClose_EarlyOutHours", resourceCulture);
            }
        }

        public static string MonthClose_ExtraHours {
            get {
                return ResourceManager.GetString("MonthClose_ExtraHours", resourceCulture);
            }
        }

        public static string MonthClose_HolidayOT {
            get {
                return ResourceManager.GetString("MonthClose_HolidayOT", resourceCulture);
            }
        }

        public static string MonthClose_Holidays {
            get {
                return ResourceManager.GetString("MonthClose_Holidays", resourceCulture);
            }
        }

        public static string MonthClose_HoursWorked {
            get {
                return ResourceManager.GetString("MonthClose_HoursWorked", resourceCulture);
            }
        }

        public static string MonthClose_LateInHours {
            get {
                return ResourceManager.GetString("MonthClose_LateInHours", resourceCulture);
            }
        }

        public static string MonthClose_LeaveDays {
            get {
                return ResourceManager.GetString("MonthClose_LeaveDays", resourceCulture);
            }
        }

        public static string MonthClose_LessHoursWorked {
            get {
                return ResourceManager.GetString("MonthClose_LessHoursWorked", resourceCulture);
            }
        }

        public static string MonthClose_LOPDays {
            get {
                return ResourceManager.GetString("MonthClose_LOPDays", resourceCulture);
            }
        }

        public static string MonthClose_NormalOT {
            get {
                return ResourceManager.GetString("MonthClose_NormalOT", resourceCulture);
            }
        }

        public static string MonthClose_PermissionHours {
            get {
                return ResourceManager.GetString("MonthClose_PermissionHours", resourceCulture);
            }
        }

        public static string MonthClose_Present {
            get {
                return ResourceManager.GetString("MonthClose_Present", resourceCulture);
            }
        }

        public static string MonthClose_WeeklyOffDays {
            get {
                return ResourceManager.GetString("MonthClose_WeeklyOffDays", resourceCulture);
            }
        }

        public static string MonthClose_WeeklyOffOT {
            get {
                return ResourceManager.GetString("MonthClose_WeeklyOffOT", resourceCulture);
            }
        }

        public static string MonthClosure_AbsentDays {
            get {
                return ResourceManager.GetString("MonthClosure_AbsentDays", resourceCulture);
            }
        }

        public static string MonthClosure_Date {
            get {
                return ResourceManager.GetString("MonthClosure_Date", resourceCulture);
            }
        }
    }
}
