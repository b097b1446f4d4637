#pragma warning disable 1591

namespace Resources {
    public partial class resource_en {
        
        /// <summary>
        /// Each property looks its key up through ResourceManager with resourceCulture. When
        /// resourceCulture is null the current UI culture of the thread is used, so on a request
        /// with another UI culture the text can come from that culture's resource file instead of
        /// this English one. A key found in no culture file, including the neutral one, makes
        /// GetString return null instead of throwing, so callers that concatenate or format the
        /// value can get null text without any error. Every key string must match the name in the
        /// resource file exactly, case included, because lookups are case-sensitive unless
        /// IgnoreCase is set on the manager.
        /// </summary>
        public static string TerminalDataType_TransactionIdentifier_Value {
            get {
                return ResourceManager.GetString("TerminalDataType_TransactionIdentifier_Value", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Terminal master strings are separate keys from the Validator_Terminal_* messages
        /// further down. Editing one does not change the other.
        /// </summary>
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
        
        /// <summary>
        /// The subject and body of the test e-mail are independent keys, so the two can be
        /// translated or changed separately.
        /// </summary>
        public static string Testemail_Body {
            get {
                return ResourceManager.GetString("Testemail_Body", resourceCulture);
            }
        }
        
        public static string Testemail_Subject {
            get {
                return ResourceManager.GetString("Testemail_Subject", resourceCulture);
            }
        }
        
        /// <summary>
        /// Weekday and week-of-month labels are fetched one key at a time. A culture file missing
        /// one of these keys returns null for that day only while the other days still resolve.
        /// </summary>
        public static string ThirdWeek {
            get {
                return ResourceManager.GetString("ThirdWeek", resourceCulture);
            }
        }
        
        public static string Thursday {
            get {
                return ResourceManager.GetString("Thursday", resourceCulture);
            }
        }
        
        public static string TimeInterval_ShiftSettings {
            get {
                return ResourceManager.GetString("TimeInterval_ShiftSettings", resourceCulture);
            }
        }
        
        public static string TimeSheet {
            get {
                return ResourceManager.GetString("TimeSheet", resourceCulture);
            }
        }
        
        public static string TimeSheet_Title {
            get {
                return ResourceManager.GetString("TimeSheet_Title", resourceCulture);
            }
        }
        
        public static string TimeSheetReport {
            get {
                return ResourceManager.GetString("TimeSheetReport", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "Tranaction" spelling is part of the key name. Renaming the property or the key
        /// string alone breaks the lookup unless the resource file entry is renamed the same way.
        /// </summary>
        public static string Tranaction_Temporary_Shift {
            get {
                return ResourceManager.GetString("Tranaction_Temporary_Shift", resourceCulture);
            }
        }
        
        public static string Tranaction_Temporary_Shift_Title {
            get {
                return ResourceManager.GetString("Tranaction_Temporary_Shift_Title", resourceCulture);
            }
        }
        
        public static string Transaction_Approvals {
            get {
                return ResourceManager.GetString("Transaction_Approvals", resourceCulture);
            }
        }
        
        /// <summary>
        /// This value is returned as plain text like every other entry here. Nothing in this getter
        /// checks or changes what the string contains.
        /// </summary>
        public static string Transaction_Approvals_Icon {
            get {
                return ResourceManager.GetString("Transaction_Approvals_Icon", resourceCulture);
            }
        }
        
        public static string Transaction_Approvals_Title {
            get {
                return ResourceManager.GetString("Transaction_Approvals_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// The import and export entries for shifts and manual time entry each have their own key.
        /// Changing the text of one does not affect its counterpart.
        /// </summary>
        public static string Transaction_AutoShift_Import {
            get {
                return ResourceManager.GetString("Transaction_AutoShift_Import", resourceCulture);
            }
        }
        
        public static string Transaction_BonusLeave {
            get {
                return ResourceManager.GetString("Transaction_BonusLeave", resourceCulture);
            }
        }
        
        public static string Transaction_BonusLeave_Approval {
            get {
                return ResourceManager.GetString("Transaction_BonusLeave_Approval", resourceCulture);
            }
        }
        
        public static string Transaction_BonusLeave_Title {
            get {
                return ResourceManager.GetString("Transaction_BonusLeave_Title", resourceCulture);
            }
        }
        
        public static string Transaction_CompensationEntry {
            get {
                return ResourceManager.GetString("Transaction_CompensationEntry", resourceCulture);
            }
        }
        
        public static string Transaction_Encashment {
            get {
                return ResourceManager.GetString("Transaction_Encashment", resourceCulture);
            }
        }
        
        public static string Transaction_Encashment_Title {
            get {
                return ResourceManager.GetString("Transaction_Encashment_Title", resourceCulture);
            }
        }
        
        public static string Transaction_Leave_Application {
            get {
                return ResourceManager.GetString("Transaction_Leave_Application", resourceCulture);
            }
        }
        
        public static string Transaction_Leave_Application_Title {
            get {
                return ResourceManager.GetString("Transaction_Leave_Application_Title", resourceCulture);
            }
        }
        
        public static string Transaction_Leave_Sanction {
            get {
                return ResourceManager.GetString("Transaction_Leave_Sanction", resourceCulture);
            }
        }
        
        public static string Transaction_Leave_Sanction_Title {
            get {
                return ResourceManager.GetString("Transaction_Leave_Sanction_Title", resourceCulture);
            }
        }
        
        public static string Transaction_LeavePolicyAllocation {
            get {
                return ResourceManager.GetString("Transaction_LeavePolicyAllocation", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Header and Title variants are distinct keys that can hold different text. A page
        /// uses whichever property it names.
        /// </summary>
        public static string Transaction_LeavePolicyAllocation_Header {
            get {
                return ResourceManager.GetString("Transaction_LeavePolicyAllocation_Header", resourceCulture);
            }
        }
        
        public static string Transaction_LeavePolicyAllocation_Title {
            get {
                return ResourceManager.GetString("Transaction_LeavePolicyAllocation_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key repeats "ManualTimeEntry" twice. This key differs from Transcation_Manual_Time
        /// and UserGroups_ManualTimeEntry, and each one resolves on its own.
        /// </summary>
        public static string Transaction_ManualTimeEntry_ManualTimeEntry {
            get {
                return ResourceManager.GetString("Transaction_ManualTimeEntry_ManualTimeEntry", resourceCulture);
            }
        }
        
        public static string Transaction_ManualTimeEntry_Sanction {
            get {
                return ResourceManager.GetString("Transaction_ManualTimeEntry_Sanction", resourceCulture);
            }
        }
        
        public static string Transaction_ManualTimeEntryExport {
            get {
                return ResourceManager.GetString("Transaction_ManualTimeEntryExport", resourceCulture);
            }
        }
        
        public static string Transaction_ManualTimeEntryImport {
            get {
                return ResourceManager.GetString("Transaction_ManualTimeEntryImport", resourceCulture);
            }
        }
        
        public static string Transaction_OnDuty {
            get {
                return ResourceManager.GetString("Transaction_OnDuty", resourceCulture);
            }
        }
        
        public static string Transaction_OnDuty_Application {
            get {
                return ResourceManager.GetString("Transaction_OnDuty_Application", resourceCulture);
            }
        }
        
        public static string Transaction_OnDuty_Approval {
            get {
                return ResourceManager.GetString("Transaction_OnDuty_Approval", resourceCulture);
            }
        }
        
        public static string Transaction_OnDuty_Approval_Title {
            get {
                return ResourceManager.GetString("Transaction_OnDuty_Approval_Title", resourceCulture);
            }
        }
        
        public static string Transaction_OnDuty_Title {
            get {
                return ResourceManager.GetString("Transaction_OnDuty_Title", resourceCulture);
            }
        }
        
        public static string Transaction_OverTime_Sanction {
            get {
                return ResourceManager.GetString("Transaction_OverTime_Sanction", resourceCulture);
            }
        }
        
        public static string Transaction_OverTime_Sanction_Title {
            get {
                return ResourceManager.GetString("Transaction_OverTime_Sanction_Title", resourceCulture);
            }
        }
        
        public static string Transaction_Permission {
            get {
                return ResourceManager.GetString("Transaction_Permission", resourceCulture);
            }
        }
        
        public static string Transaction_Permission_Sanction {
            get {
                return ResourceManager.GetString("Transaction_Permission_Sanction", resourceCulture);
            }
        }
        
        public static string Transaction_Permission_Sanction_Title {
            get {
                return ResourceManager.GetString("Transaction_Permission_Sanction_Title", resourceCulture);
            }
        }
        
        public static string Transaction_Permission_Title {
            get {
                return ResourceManager.GetString("Transaction_Permission_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and Transaction_Permission_Sanction name different resource entries even though
        /// the wording is close. Renaming one does not redirect callers of the other.
        /// </summary>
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
        
        public static string Transaction_Shift_Allocation_Del {
            get {
                return ResourceManager.GetString("Transaction_Shift_Allocation_Del", resourceCulture);
            }
        }
        
        public static string Transaction_Shift_Allocation_Title {
            get {
                return ResourceManager.GetString("Transaction_Shift_Allocation_Title", resourceCulture);
            }
        }
        
        public static string Transaction_Shift_Exchange {
            get {
                return ResourceManager.GetString("Transaction_Shift_Exchange", resourceCulture);
            }
        }
        
        public static string Transaction_Shift_Exchange_Title {
            get {
                return ResourceManager.GetString("Transaction_Shift_Exchange_Title", resourceCulture);
            }
        }
        
        public static string Transaction_Shift_Export {
            get {
                return ResourceManager.GetString("Transaction_Shift_Export", resourceCulture);
            }
        }
        
        public static string Transaction_Shift_Import {
            get {
                return ResourceManager.GetString("Transaction_Shift_Import", resourceCulture);
            }
        }
        
        /// <summary>
        /// "Sucessive" is spelled this way in the key itself, and the resource entry must carry the
        /// same spelling for the lookup to succeed.
        /// </summary>
        public static string Transaction_SucessiveYear {
            get {
                return ResourceManager.GetString("Transaction_SucessiveYear", resourceCulture);
            }
        }
        
        public static string Transaction_SwipesHandling {
            get {
                return ResourceManager.GetString("Transaction_SwipesHandling", resourceCulture);
            }
        }
        
        public static string Transaction_SwipesHandling_Title {
            get {
                return ResourceManager.GetString("Transaction_SwipesHandling_Title", resourceCulture);
            }
        }
        
        public static string Transaction_Year_Closure {
            get {
                return ResourceManager.GetString("Transaction_Year_Closure", resourceCulture);
            }
        }
        
        public static string Transaction_Year_Closure_Title {
            get {
                return ResourceManager.GetString("Transaction_Year_Closure_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// The From/To session labels are a pair. Removing one key from a culture file leaves that
        /// label null while its partner still resolves.
        /// </summary>
        public static string Transactions_FromSession {
            get {
                return ResourceManager.GetString("Transactions_FromSession", resourceCulture);
            }
        }
        
        public static string Transactions_LeaveApplication {
            get {
                return ResourceManager.GetString("Transactions_LeaveApplication", resourceCulture);
            }
        }
        
        public static string Transactions_LeaveApplicationYear {
            get {
                return ResourceManager.GetString("Transactions_LeaveApplicationYear", resourceCulture);
            }
        }
        
        public static string Transactions_LeaveBorrow {
            get {
                return ResourceManager.GetString("Transactions_LeaveBorrow", resourceCulture);
            }
        }
        
        public static string Transactions_OracleInterface {
            get {
                return ResourceManager.GetString("Transactions_OracleInterface", resourceCulture);
            }
        }
        
        public static string Transactions_ToSession {
            get {
                return ResourceManager.GetString("Transactions_ToSession", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "Transcation" prefix used by this group of keys is a different prefix from
        /// "Transaction". Both spellings exist as separate keys, so a search or rename on one
        /// prefix misses the other.
        /// </summary>
        public static string Transcation_Manual_Time {
            get {
                return ResourceManager.GetString("Transcation_Manual_Time", resourceCulture);
            }
        }
        
        public static string Transcation_Manual_Time_Title {
            get {
                return ResourceManager.GetString("Transcation_Manual_Time_Title", resourceCulture);
            }
        }
        
        public static string Transcation_ManualTimeEntry_Approval {
            get {
                return ResourceManager.GetString("Transcation_ManualTimeEntry_Approval", resourceCulture);
            }
        }
        
        public static string Transcation_ManualTimeEntry_Approval_Title {
            get {
                return ResourceManager.GetString("Transcation_ManualTimeEntry_Approval_Title", resourceCulture);
            }
        }
        
        public static string Transcation_Payroll {
            get {
                return ResourceManager.GetString("Transcation_Payroll", resourceCulture);
            }
        }
        
        public static string Transcation_Payroll_Title {
            get {
                return ResourceManager.GetString("Transcation_Payroll_Title", resourceCulture);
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
        
        /// <summary>
        /// Save-confirmation messages are stored as single finished strings. No placeholders are
        /// filled in by this getter.
        /// </summary>
        public static string Transportation_Routesavedsuccessfully {
            get {
                return ResourceManager.GetString("Transportation_Routesavedsuccessfully", resourceCulture);
            }
        }
        
        public static string Tuesday {
            get {
                return ResourceManager.GetString("Tuesday", resourceCulture);
            }
        }
        
        public static string Type_Of_Leave {
            get {
                return ResourceManager.GetString("Type_Of_Leave", resourceCulture);
            }
        }
        
        /// <summary>
        /// Key names differ only in letter case from similar names elsewhere (Type_Of_Leave vs
        /// Type_of_Swipes). The case must be kept as written for the lookup to match.
        /// </summary>
        public static string Type_of_Swipes {
            get {
                return ResourceManager.GetString("Type_of_Swipes", resourceCulture);
            }
        }
        
        public static string UnPlanedLeaveReport {
            get {
                return ResourceManager.GetString("UnPlanedLeaveReport", resourceCulture);
            }
        }
        
        public static string User_Id {
            get {
                return ResourceManager.GetString("User_Id", resourceCulture);
            }
        }
        
        /// <summary>
        /// The UserGroups_* keys below are independent of the Transaction_* menu keys with similar
        /// names. Changing a user-group label leaves the transaction menu text unchanged.
        /// </summary>
        public static string UserGroup_Professional {
            get {
                return ResourceManager.GetString("UserGroup_Professional", resourceCulture);
            }
        }
        
        public static string UserGroups_DetailedAttendance {
            get {
                return ResourceManager.GetString("UserGroups_DetailedAttendance", resourceCulture);
            }
        }
        
        public static string UserGroups_EmployeeSchedule {
            get {
                return ResourceManager.GetString("UserGroups_EmployeeSchedule", resourceCulture);
            }
        }
        
        public static string UserGroups_Encashment {
            get {
                return ResourceManager.GetString("UserGroups_Encashment", resourceCulture);
            }
        }
        
        public static string UserGroups_LevelSettings {
            get {
                return ResourceManager.GetString("UserGroups_LevelSettings", resourceCulture);
            }
        }
        
        public static string UserGroups_LoanEntry {
            get {
                return ResourceManager.GetString("UserGroups_LoanEntry", resourceCulture);
            }
        }
        
        public static string UserGroups_ManualODEntry {
            get {
                return ResourceManager.GetString("UserGroups_ManualODEntry", resourceCulture);
            }
        }
        
        public static string UserGroups_ManualODEntrySanction {
            get {
                return ResourceManager.GetString("UserGroups_ManualODEntrySanction", resourceCulture);
            }
        }
        
        public static string UserGroups_ManualTimeEntry {
            get {
                return ResourceManager.GetString("UserGroups_ManualTimeEntry", resourceCulture);
            }
        }
        
        public static string UserGroups_ManualTimeEntryExport {
            get {
                return ResourceManager.GetString("UserGroups_ManualTimeEntryExport", resourceCulture);
            }
        }
        
        public static string UserGroups_ManualTimeEntryImport {
            get {
                return ResourceManager.GetString("UserGroups_ManualTimeEntryImport", resourceCulture);
            }
        }
        
        public static string UserGroups_ManualTimeEntrySanction {
            get {
                return ResourceManager.GetString("UserGroups_ManualTimeEntrySanction", resourceCulture);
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
        
        public static string UserGroups_NewsEvents {
            get {
                return ResourceManager.GetString("UserGroups_NewsEvents", resourceCulture);
            }
        }
        
        public static string UserGroups_OnDutySanction {
            get {
                return ResourceManager.GetString("UserGroups_OnDutySanction", resourceCulture);
            }
        }
        
        public static string UserGroups_OrganizationLevel {
            get {
                return ResourceManager.GetString("UserGroups_OrganizationLevel", resourceCulture);
            }
        }
        
        public static string UserGroups_Permission {
            get {
                return ResourceManager.GetString("UserGroups_Permission", resourceCulture);
            }
        }
        
        public static string UserGroups_PF_ESI_Configuration {
            get {
                return ResourceManager.GetString("UserGroups_PF_ESI_Configuration", resourceCulture);
            }
        }
        
        public static string UserGroups_Program {
            get {
                return ResourceManager.GetString("UserGroups_Program", resourceCulture);
            }
        }
        
        public static string UserGroups_RawDataCollection {
            get {
                return ResourceManager.GetString("UserGroups_RawDataCollection", resourceCulture);
            }
        }
        
        public static string UserGroups_ShiftAllocationDelete {
            get {
                return ResourceManager.GetString("UserGroups_ShiftAllocationDelete", resourceCulture);
            }
        }
        
        public static string UserGroups_ShiftExchange {
            get {
                return ResourceManager.GetString("UserGroups_ShiftExchange", resourceCulture);
            }
        }
        
        public static string UserGroups_ShiftRoaster {
            get {
                return ResourceManager.GetString("UserGroups_ShiftRoaster", resourceCulture);
            }
        }
        
        public static string UserGroups_TDS {
            get {
                return ResourceManager.GetString("UserGroups_TDS", resourceCulture);
            }
        }
        
        public static string UserGroups_TemporaryShiftAllocation {
            get {
                return ResourceManager.GetString("UserGroups_TemporaryShiftAllocation", resourceCulture);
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
        
        /// <summary>
        /// The Validator_* keys hold validation message text only. Whatever check a validator
        /// performs lives where the message is used, not in this getter.
        /// </summary>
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
        
        public static string Validator_EmployeeMaster_Official_ConfirmPassword {
            get {
                return ResourceManager.GetString("Validator_EmployeeMaster_Official_ConfirmPassword", resourceCulture);
            }
        }
        
        public static string Validator_EnterCategory {
            get {
                return ResourceManager.GetString("Validator_EnterCategory", resourceCulture);
            }
        }
        
        public static string Validator_EnterType {
            get {
                return ResourceManager.GetString("Validator_EnterType", resourceCulture);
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
        
        public static string Validator_Entrance_NoOfINTerminals {
            get {
                return ResourceManager.GetString("Validator_Entrance_NoOfINTerminals", resourceCulture);
            }
        }
        
        public static string Validator_Entrance_NoOfOUTTerminals {
            get {
                return ResourceManager.GetString("Validator_Entrance_NoOfOUTTerminals", resourceCulture);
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
        
        /// <summary>
        /// The "2" suffix belongs to the key name. There is no Validator_Holidays_ToDate entry in
        /// this class, so the suffix cannot be dropped from the key string alone.
        /// </summary>
        public static string Validator_Holidays_ToDate2 {
            get {
                return ResourceManager.GetString("Validator_Holidays_ToDate2", resourceCulture);
            }
        }
        
        public static string Validator_LeavePermission_EndTime {
            get {
                return ResourceManager.GetString("Validator_LeavePermission_EndTime", resourceCulture);
            }
        }
        
        public static string Validator_LeavePermission_StartTime {
            get {
                return ResourceManager.GetString("Validator_LeavePermission_StartTime", resourceCulture);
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
        
        /// <summary>
        /// "Sucessfull" is spelled this way in the key. Correcting it here without also correcting
        /// the resource entry makes the getter return null.
        /// </summary>
        public static string Validator_LoanEntry_Modify_Sucessfull {
            get {
                return ResourceManager.GetString("Validator_LoanEntry_Modify_Sucessfull", resourceCulture);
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
        
        /// <summary>
        /// The "rng" prefix is part of the key name as stored and must be kept verbatim.
        /// </summary>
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
        
        /// <summary>
        /// This duplicate-name message is separate from Validator_Route_RouteName, which is the
        /// message for the name field itself.
        /// </summary>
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
        
        public static string Validator_SelectNumberOfDays {
            get {
                return ResourceManager.GetString("Validator_SelectNumberOfDays", resourceCulture);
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
        
        public static string Validator_Terminal_Punch {
            get {
                return ResourceManager.GetString("Validator_Terminal_Punch", resourceCulture);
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
        
        /// <summary>
        /// "Exits" is the spelling stored in the key. The property name and the key string must
        /// stay identical to the resource entry.
        /// </summary>
        public static string Vehicle_Master_Vehicle_No_Already_Exits {
            get {
                return ResourceManager.GetString("Vehicle_Master_Vehicle_No_Already_Exits", resourceCulture);
            }
        }
        
        public static string Vehicle_savedsuccessfully {
            get {
                return ResourceManager.GetString("Vehicle_savedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        /// The vehicle type labels are display text only. Any stored vehicle type value is not read
        /// or produced here.
        /// </summary>
        public static string VehicleType_FourWheeler {
            get {
                return ResourceManager.GetString("VehicleType_FourWheeler", resourceCulture);
            }
        }
        
        public static string VehicleType_TwoWheeler {
            get {
                return ResourceManager.GetString("VehicleType_TwoWheeler", resourceCulture);
            }
        }
        
        /// <summary>
        /// The version name is read from the resource file like any other text, so it changes only
        /// when the resource entry changes for the culture in use.
        /// </summary>
        public static string VersionName {
            get {
                return ResourceManager.GetString("VersionName", resourceCulture);
            }
        }
        
        public static string View_License_Info {
            get {
                return ResourceManager.GetString("View_License_Info", resourceCulture);
            }
        }
        
        public static string WebClockInOut_ClockIn {
            get {
                return ResourceManager.GetString("WebClockInOut_ClockIn", resourceCulture);
            }
        }
        
        public static string WebClockInOut_ClockOut {
            get {
                return ResourceManager.GetString("WebClockInOut_ClockOut", resourceCulture);
            }
        }
        
        public static string WebClockInOut_CurrentDateAndTime {
            get {
                return ResourceManager.GetString("WebClockInOut_CurrentDateAndTime", resourceCulture);
            }
        }
        
        public static string WebClockInOut_CurrentLocation {
            get {
                return ResourceManager.GetString("WebClockInOut_CurrentLocation", resourceCulture);
            }
        }
        
        public static string WebClockInOut_LastPunch {
            get {
                return ResourceManager.GetString("WebClockInOut_LastPunch", resourceCulture);
            }
        }
        
        public static string WebClockInOut_PageHeader {
            get {
                return ResourceManager.GetString("WebClockInOut_PageHeader", resourceCulture);
            }
        }
        
        public static string WebClockInOutApproval {
            get {
                return ResourceManager.GetString("WebClockInOutApproval", resourceCulture);
            }
        }
        
        public static string Wednesday {
            get {
                return ResourceManager.GetString("Wednesday", resourceCulture);
            }
        }
        
        public static string Weekly_Off_Config {
            get {
                return ResourceManager.GetString("Weekly_Off_Config", resourceCulture);
            }
        }
        
        public static string Weekly_Off_Start_Hours {
            get {
                return ResourceManager.GetString("Weekly_Off_Start_Hours", resourceCulture);
            }
        }
        
        public static string WeeklyWorkHours {
            get {
                return ResourceManager.GetString("WeeklyWorkHours", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _Angler suffix is part of these key names and is used as it stands. Each of these
        /// keys is separate from the key without the suffix.
        /// </summary>
        public static string WeeklyWorkHours_Angler {
            get {
                return ResourceManager.GetString("WeeklyWorkHours_Angler", resourceCulture);
            }
        }
        
        public static string WeeklyWorkHoursSummary {
            get {
                return ResourceManager.GetString("WeeklyWorkHoursSummary", resourceCulture);
            }
        }
        
        public static string WeeklyWorkHoursSummary_Angler {
            get {
                return ResourceManager.GetString("WeeklyWorkHoursSummary_Angler", resourceCulture);
            }
        }
        
        public static string WithMatchedPunches {
            get {
                return ResourceManager.GetString("WithMatchedPunches", resourceCulture);
            }
        }
        
        public static string WithoutMatchedPunches {
            get {
                return ResourceManager.GetString("WithoutMatchedPunches", resourceCulture);
            }
        }
        
        /// <summary>
        /// WkDayNo, WkDayYes, WkOffNo and WkOffYes are four independent keys. A missing entry
        /// returns null for that label alone.
        /// </summary>
        public static string WkDayNo {
            get {
                return ResourceManager.GetString("WkDayNo", resourceCulture);
            }
        }
        
        public static string WkDayYes {
            get {
                return ResourceManager.GetString("WkDayYes", resourceCulture);
            }
        }
        
        public static string WkOffNo {
            get {
                return ResourceManager.GetString("WkOffNo", resourceCulture);
            }
        }
        
        public static string WkOffYes {
            get {
                return ResourceManager.GetString("WkOffYes", resourceCulture);
            }
        }
        
        public static string WorkedDaysReport {
            get {
                return ResourceManager.GetString("WorkedDaysReport", resourceCulture);
            }
        }
        
        public static string Year {
            get {
                return ResourceManager.GetString("Year", resourceCulture);
            }
        }
        
        /// <summary>
        /// The year-closure labels and the already-exists message are separate keys. The message
        /// text is not combined with any value in this getter.
        /// </summary>
        public static string YearClosure_Already_Exists {
            get {
                return ResourceManager.GetString("YearClosure_Already_Exists", resourceCulture);
            }
        }
        
        public static string YearClosure_BorrowNextYear {
            get {
                return ResourceManager.GetString("YearClosure_BorrowNextYear", resourceCulture);
            }
        }
        
        public static string YearClosure_CarryPrevYear {
            get {
                return ResourceManager.GetString("YearClosure_CarryPrevYear", resourceCulture);
            }
        }
        
        public static string YearClosure_CarryPrevYearCompOff {
            get {
                return ResourceManager.GetString("YearClosure_CarryPrevYearCompOff", resourceCulture);
            }
        }
        
        public static string YearClosure_CurrentQuota {
            get {
                return ResourceManager.GetString("YearClosure_CurrentQuota", resourceCulture);
            }
        }
        
        public static string YearSetting_CurrentYear {
            get {
                return ResourceManager.GetString("YearSetting_CurrentYear", resourceCulture);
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
        
        /// <summary>
        /// The two YearSetting comparison messages are separate keys, one for months and one for
        /// years. Which one is shown is decided by the caller.
        /// </summary>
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
        
        /// <summary>
        /// This generic Yes label is separate from WkDayYes and WkOffYes. Changing it does not
        /// change those labels.
        /// </summary>
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        public static string Zip_Code {
            get {
                return ResourceManager.GetString("Zip_Code", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
