namespace Resources {
    public partial class Resource_AR {
        
        public static string Transaction_Approvals_Title {
            get {
                return ResourceManager.GetString("Transaction_Approvals_Title", resourceCulture);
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
