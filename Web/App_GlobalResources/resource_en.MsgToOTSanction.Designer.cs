namespace Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class resource_en {

        public static string Msg_InDategreater {
            get {
                return ResourceManager.GetString("Msg_InDategreater", resourceCulture);
            }
        }

        public static string Msg_IndateGreaterThanEmpDOJ {
            get {
                return ResourceManager.GetString("Msg_IndateGreaterThanEmpDOJ", resourceCulture);
            }
        }

        public static string Msg_InDateProcessed {
            get {
                return ResourceManager.GetString("Msg_InDateProcessed", resourceCulture);
            }
        }

        public static string Msg_InDatetimeGreater {
            get {
                return ResourceManager.GetString("Msg_InDatetimeGreater", resourceCulture);
            }
        }

        public static string Msg_InOutDateLessDOJ {
            get {
                return ResourceManager.GetString("Msg_InOutDateLessDOJ", resourceCulture);
            }
        }

        public static string Msg_InOutLessPermissionEntry {
            get {
                return ResourceManager.GetString("Msg_InOutLessPermissionEntry", resourceCulture);
            }
        }

        public static string Msg_InTimeEmpty {
            get {
                return ResourceManager.GetString("Msg_InTimeEmpty", resourceCulture);
            }
        }

        public static string Msg_InvalidPayroll {
            get {
                return ResourceManager.GetString("Msg_InvalidPayroll", resourceCulture);
            }
        }

        public static string Msg_InvalidPolicyFromDate {
            get {
                return ResourceManager.GetString("Msg_InvalidPolicyFromDate", resourceCulture);
            }
        }

        public static string Msg_InvalidPolicyToDate {
            get {
                return ResourceManager.GetString("Msg_InvalidPolicyToDate", resourceCulture);
            }
        }

        public static string Msg_LeaveAfterPermission {
            get {
                return ResourceManager.GetString("Msg_LeaveAfterPermission", resourceCulture);
            }
        }

        public static string Msg_LeaveBeforePermission {
            get {
                return ResourceManager.GetString("Msg_LeaveBeforePermission", resourceCulture);
            }
        }

        public static string Msg_limitexceed {
            get {
                return ResourceManager.GetString("Msg_limitexceed", resourceCulture);
            }
        }

        public static string Msg_MannualODDateOFJoining {
            get {
                return ResourceManager.GetString("Msg_MannualODDateOFJoining", resourceCulture);
            }
        }

        public static string Msg_MannualODEntryAdded {
            get {
                return ResourceManager.GetString("Msg_MannualODEntryAdded", resourceCulture);
            }
        }

        public static string Msg_ManualBreakInPunchSuccessfull {
            get {
                return ResourceManager.GetString("Msg_ManualBreakInPunchSuccessfull", resourceCulture);
            }
        }

        public static string Msg_ManualBreakOutPunchSuccessfull {
            get {
                return ResourceManager.GetString("Msg_ManualBreakOutPunchSuccessfull", resourceCulture);
            }
        }

        public static string Msg_ManualClockInPunchSuccessfull {
            get {
                return ResourceManager.GetString("Msg_ManualClockInPunchSuccessfull", resourceCulture);
            }
        }

        public static string Msg_ManualClockOutPunchSuccessfull {
            get {
                return ResourceManager.GetString("Msg_ManualClockOutPunchSuccessfull", resourceCulture);
            }
        }

        public static string Msg_ManualEntryAddedAlready {
            get {
                return ResourceManager.GetString("Msg_ManualEntryAddedAlready", resourceCulture);
            }
        }

        public static string Msg_ManualEntryAlreadyhavebeenAddedforthisday {
            get {
                return ResourceManager.GetString("Msg_ManualEntryAlreadyhavebeenAddedforthisday", resourceCulture);
            }
        }

        public static string Msg_ManualODEntryModifiedSucessfully {
            get {
                return ResourceManager.GetString("Msg_ManualODEntryModifiedSucessfully", resourceCulture);
            }
        }

        public static string Msg_ManualTimeEntry {
            get {
                return ResourceManager.GetString("Msg_ManualTimeEntry", resourceCulture);
            }
        }

        public static string Msg_ManualTimeEntrycannotbemodifiedasshifthasnotbeenallocatedforthisdate {
            get {
                return ResourceManager.GetString("Msg_ManualTimeEntrycannotbemodifiedasshifthasnotbeenallocatedforthisdate", resourceCulture);
            }
        }

        public static string Msg_ManualTimeEntryModifiedSucessfully {
            get {
                return ResourceManager.GetString("Msg_ManualTimeEntryModifiedSucessfully", resourceCulture);
            }
        }

        public static string Msg_ManualTimeEntrySuccessfull {
            get {
                return ResourceManager.GetString("Msg_ManualTimeEntrySuccessfull", resourceCulture);
            }
        }

        public static string Msg_Maxdaysexceed {
            get {
                return ResourceManager.GetString("Msg_Maxdaysexceed", resourceCulture);
            }
        }

        public static string Msg_MaxNoOfHrsInstance {
            get {
                return ResourceManager.GetString("Msg_MaxNoOfHrsInstance", resourceCulture);
            }
        }

        public static string Msg_MinDayslimit {
            get {
                return ResourceManager.GetString("Msg_MinDayslimit", resourceCulture);
            }
        }

        public static string Msg_MinNoOfHrsInstance {
            get {
                return ResourceManager.GetString("Msg_MinNoOfHrsInstance", resourceCulture);
            }
        }

        public static string Msg_MonthClosureAddedSuccessfully {
            get {
                return ResourceManager.GetString("Msg_MonthClosureAddedSuccessfully", resourceCulture);
            }
        }

        public static string Msg_MonthClosureDurationAlreadyExists {
            get {
                return ResourceManager.GetString("Msg_MonthClosureDurationAlreadyExists", resourceCulture);
            }
        }

        public static string Msg_NoCompOff {
            get {
                return ResourceManager.GetString("Msg_NoCompOff", resourceCulture);
            }
        }

        public static string Msg_NoEmployeeRoute {
            get {
                return ResourceManager.GetString("Msg_NoEmployeeRoute", resourceCulture);
            }
        }

        public static string Msg_NoESI {
            get {
                return ResourceManager.GetString("Msg_NoESI", resourceCulture);
            }
        }

        public static string Msg_NoOfdayslessToRemining {
            get {
                return ResourceManager.GetString("Msg_NoOfdayslessToRemining", resourceCulture);
            }
        }

        public static string Msg_NoPolicyLeave {
            get {
                return ResourceManager.GetString("Msg_NoPolicyLeave", resourceCulture);
            }
        }

        public static string Msg_NumberofDaysappliedshouldbegreaterthanzero {
            get {
                return ResourceManager.GetString("Msg_NumberofDaysappliedshouldbegreaterthanzero", resourceCulture);
            }
        }

        public static string Msg_ODAlreadyhavebeenAddedforthisday {
            get {
                return ResourceManager.GetString("Msg_ODAlreadyhavebeenAddedforthisday", resourceCulture);
            }
        }

        public static string Msg_ODEntrycannotbemodifiedasshifthasnotbeenallocatedforthisdate {
            get {
                return ResourceManager.GetString("Msg_ODEntrycannotbemodifiedasshifthasnotbeenallocatedforthisdate", resourceCulture);
            }
        }

        public static string Msg_OutDateEmpty {
            get {
                return ResourceManager.GetString("Msg_OutDateEmpty", resourceCulture);
            }
        }

        public static string Msg_OutDategreater {
            get {
                return ResourceManager.GetString("Msg_OutDategreater", resourceCulture);
            }
        }

        public static string Msg_OutdategreaterthanEmpDOJ {
            get {
                return ResourceManager.GetString("Msg_OutdategreaterthanEmpDOJ", resourceCulture);
            }
        }

        public static string Msg_OutdateSetting {
            get {
                return ResourceManager.GetString("Msg_OutdateSetting", resourceCulture);
            }
        }

        public static string Msg_OutTimeEmpty {
            get {
                return ResourceManager.GetString("Msg_OutTimeEmpty", resourceCulture);
            }
        }

        public static string Msg_PermissionAfterLeave {
            get {
                return ResourceManager.GetString("Msg_PermissionAfterLeave", resourceCulture);
            }
        }

        public static string Msg_PermissionApplied {
            get {
                return ResourceManager.GetString("Msg_PermissionApplied", resourceCulture);
            }
        }

        public static string Msg_PermissionappliedDates {
            get {
                return ResourceManager.GetString("Msg_PermissionappliedDates", resourceCulture);
            }
        }

        public static string Msg_permissionAppliedforDay {
            get {
                return ResourceManager.GetString("Msg_permissionAppliedforDay", resourceCulture);
            }
        }

        public static string Msg_PermissionBeforeLeave {
            get {
                return ResourceManager.GetString("Msg_PermissionBeforeLeave", resourceCulture);
            }
        }

        public static string Msg_PermissionEntryDuration {
            get {
                return ResourceManager.GetString("Msg_PermissionEntryDuration", resourceCulture);
            }
        }

        public static string Msg_PermissionEntryPresent {
            get {
                return ResourceManager.GetString("Msg_PermissionEntryPresent", resourceCulture);
            }
        }

        public static string Msg_PermissionHoursExceeded {
            get {
                return ResourceManager.GetString("Msg_PermissionHoursExceeded", resourceCulture);
            }
        }

        public static string Msg_PleaseEnterFromDateandToDate {
            get {
                return ResourceManager.GetString("Msg_PleaseEnterFromDateandToDate", resourceCulture);
            }
        }

        public static string Msg_PolicyFromDateshouldbelesserthanthePolicyToDate {
            get {
                return ResourceManager.GetString("Msg_PolicyFromDateshouldbelesserthanthePolicyToDate", resourceCulture);
            }
        }

        public static string Msg_PolicyToDatecannotbeEmpty {
            get {
                return ResourceManager.GetString("Msg_PolicyToDatecannotbeEmpty", resourceCulture);
            }
        }

        public static string Msg_PolicyToDatecannotbemorethanyearend {
            get {
                return ResourceManager.GetString("Msg_PolicyToDatecannotbemorethanyearend", resourceCulture);
            }
        }

        public static string Msg_PresentShiftNotAllocated {
            get {
                return ResourceManager.GetString("Msg_PresentShiftNotAllocated", resourceCulture);
            }
        }

        public static string Msg_RestirctHolidays {
            get {
                return ResourceManager.GetString("Msg_RestirctHolidays", resourceCulture);
            }
        }

        public static string Msg_ScheduleFromDateshouldbelesserthantheScheduleToDate {
            get {
                return ResourceManager.GetString("Msg_ScheduleFromDateshouldbelesserthantheScheduleToDate", resourceCulture);
            }
        }

        public static string Msg_SchedulerName {
            get {
                return ResourceManager.GetString("Msg_SchedulerName", resourceCulture);
            }
        }

        public static string Msg_ScheduleTocannotbeEmpty {
            get {
                return ResourceManager.GetString("Msg_ScheduleTocannotbeEmpty", resourceCulture);
            }
        }

        public static string Msg_SelBusRoute {
            get {
                return ResourceManager.GetString("Msg_SelBusRoute", resourceCulture);
            }
        }

        public static string Msg_SelectedSuccessiveYeariswrong {
            get {
                return ResourceManager.GetString("Msg_SelectedSuccessiveYeariswrong", resourceCulture);
            }
        }

        public static string Msg_SelectHolidayToDate {
            get {
                return ResourceManager.GetString("Msg_SelectHolidayToDate", resourceCulture);
            }
        }

        public static string Msg_SelectvaliddatecomparewithFromdate {
            get {
                return ResourceManager.GetString("Msg_SelectvaliddatecomparewithFromdate", resourceCulture);
            }
        }

        public static string Msg_SelectValidHoliday {
            get {
                return ResourceManager.GetString("Msg_SelectValidHoliday", resourceCulture);
            }
        }

        public static string Msg_SelLeaveType {
            get {
                return ResourceManager.GetString("Msg_SelLeaveType", resourceCulture);
            }
        }

        public static string Msg_ShiftDategreater {
            get {
                return ResourceManager.GetString("Msg_ShiftDategreater", resourceCulture);
            }
        }

        public static string Msg_ShiftOverLappedforEmployee1 {
            get {
                return ResourceManager.GetString("Msg_ShiftOverLappedforEmployee1", resourceCulture);
            }
        }

        public static string Msg_ShiftOverLappedforEmployee2 {
            get {
                return ResourceManager.GetString("Msg_ShiftOverLappedforEmployee2", resourceCulture);
            }
        }

        public static string Msg_Shiftpatterncannotbeappliedformorethanyears {
            get {
                return ResourceManager.GetString("Msg_Shiftpatterncannotbeappliedformorethanyears", resourceCulture);
            }
        }

        public static string Msg_Shiftrostercannotbeappliedformorethanyears {
            get {
                return ResourceManager.GetString("Msg_Shiftrostercannotbeappliedformorethanyears", resourceCulture);
            }
        }

        public static string Msg_StartDateshouldnotbegreaterthanCurrentDate {
            get {
                return ResourceManager.GetString("Msg_StartDateshouldnotbegreaterthanCurrentDate", resourceCulture);
            }
        }

        public static string Msg_SuccessiveYearshouldbegreaterthanCurrentYear {
            get {
                return ResourceManager.GetString("Msg_SuccessiveYearshouldbegreaterthanCurrentYear", resourceCulture);
            }
        }

        public static string Msg_TheRecordhasbeenalreadyprocessedCannotModifytheStatus {
            get {
                return ResourceManager.GetString("Msg_TheRecordhasbeenalreadyprocessedCannotModifytheStatus", resourceCulture);
            }
        }

        public static string msg_ToDateEmpty {
            get {
                return ResourceManager.GetString("msg_ToDateEmpty", resourceCulture);
            }
        }

        public static string Msg_ValidHour {
            get {
                return ResourceManager.GetString("Msg_ValidHour", resourceCulture);
            }
        }

        public static string Mustor_roll {
            get {
                return ResourceManager.GetString("Mustor_roll", resourceCulture);
            }
        }

        public static string MustoRollReport {
            get {
                return ResourceManager.GetString("MustoRollReport", resourceCulture);
            }
        }

        public static string MustoRollReport_Title {
            get {
                return ResourceManager.GetString("MustoRollReport_Title", resourceCulture);
            }
        }

        public static string MyCalendar_Absent {
            get {
                return ResourceManager.GetString("MyCalendar_Absent", resourceCulture);
            }
        }

        public static string MyCalendar_EHlegend {
            get {
                return ResourceManager.GetString("MyCalendar_EHlegend", resourceCulture);
            }
        }

        public static string MyCalendar_EHrs {
            get {
                return ResourceManager.GetString("MyCalendar_EHrs", resourceCulture);
            }
        }

        public static string MyCalendar_Holiday {
            get {
                return ResourceManager.GetString("MyCalendar_Holiday", resourceCulture);
            }
        }

        public static string MyCalendar_Hw {
            get {
                return ResourceManager.GetString("MyCalendar_Hw", resourceCulture);
            }
        }

        public static string MyCalendar_Leave {
            get {
                return ResourceManager.GetString("MyCalendar_Leave", resourceCulture);
            }
        }

        public static string MyCalendar_WeekOff {
            get {
                return ResourceManager.GetString("MyCalendar_WeekOff", resourceCulture);
            }
        }

        public static string MyPage {
            get {
                return ResourceManager.GetString("MyPage", resourceCulture);
            }
        }

        public static string NearestShiftAllocatinHeader {
            get {
                return ResourceManager.GetString("NearestShiftAllocatinHeader", resourceCulture);
            }
        }

        public static string NearestShiftAllocation {
            get {
                return ResourceManager.GetString("NearestShiftAllocation", resourceCulture);
            }
        }

        public static string NearestShiftAllocation_ASIT {
            get {
                return ResourceManager.GetString("NearestShiftAllocation_ASIT", resourceCulture);
            }
        }

        public static string NearestShiftAllocation_Label_ASIT {
            get {
                return ResourceManager.GetString("NearestShiftAllocation_Label_ASIT", resourceCulture);
            }
        }

        public static string NearestShiftAllocation_Label_NMS {
            get {
                return ResourceManager.GetString("NearestShiftAllocation_Label_NMS", resourceCulture);
            }
        }

        public static string NearestShiftAllocation_Label_SST {
            get {
                return ResourceManager.GetString("NearestShiftAllocation_Label_SST", resourceCulture);
            }
        }

        public static string NearestShiftAllocation_NMS {
            get {
                return ResourceManager.GetString("NearestShiftAllocation_NMS", resourceCulture);
            }
        }

        public static string NearestShiftAllocation_SavedSuccessfully {
            get {
                return ResourceManager.GetString("NearestShiftAllocation_SavedSuccessfully", resourceCulture);
            }
        }

        public static string NearestShiftAllocation_SelectItem {
            get {
                return ResourceManager.GetString("NearestShiftAllocation_SelectItem", resourceCulture);
            }
        }

        public static string NearestShiftAllocation_Shifts {
            get {
                return ResourceManager.GetString("NearestShiftAllocation_Shifts", resourceCulture);
            }
        }

        public static string NearestShiftAllocation_SST {
            get {
                return ResourceManager.GetString("NearestShiftAllocation_SST", resourceCulture);
            }
        }

        public static string NearestShiftAllocation_Title {
            get {
                return ResourceManager.GetString("NearestShiftAllocation_Title", resourceCulture);
            }
        }

        public static string NearestShiftReport {
            get {
                return ResourceManager.GetString("NearestShiftReport", resourceCulture);
            }
        }

        public static string NewsEvents_Image {
            get {
                return ResourceManager.GetString("NewsEvents_Image", resourceCulture);
            }
        }

        public static string NewsEvents_News {
            get {
                return ResourceManager.GetString("NewsEvents_News", resourceCulture);
            }
        }

        public static string NewsEvents_NewsBanner {
            get {
                return ResourceManager.GetString("NewsEvents_NewsBanner", resourceCulture);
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

        public static string Next15Days {
            get {
                return ResourceManager.GetString("Next15Days", resourceCulture);
            }
        }

        public static string No_Of_Concurrent_Users {
            get {
                return ResourceManager.GetString("No_Of_Concurrent_Users", resourceCulture);
            }
        }

        public static string No_Of_Employees {
            get {
                return ResourceManager.GetString("No_Of_Employees", resourceCulture);
            }
        }

        public static string No_Of_Terminals {
            get {
                return ResourceManager.GetString("No_Of_Terminals", resourceCulture);
            }
        }

        public static string Non_Flexible_Over_Time_Settings {
            get {
                return ResourceManager.GetString("Non_Flexible_Over_Time_Settings", resourceCulture);
            }
        }

        public static string NonFlexible {
            get {
                return ResourceManager.GetString("NonFlexible", resourceCulture);
            }
        }

        public static string NonProcessedData {
            get {
                return ResourceManager.GetString("NonProcessedData", resourceCulture);
            }
        }

        public static string NoOfSuccessiveDays {
            get {
                return ResourceManager.GetString("NoOfSuccessiveDays", resourceCulture);
            }
        }

        public static string NormalOT {
            get {
                return ResourceManager.GetString("NormalOT", resourceCulture);
            }
        }

        public static string Notification_OndutyApplication {
            get {
                return ResourceManager.GetString("Notification_OndutyApplication", resourceCulture);
            }
        }

        public static string November {
            get {
                return ResourceManager.GetString("November", resourceCulture);
            }
        }

        public static string October {
            get {
                return ResourceManager.GetString("October", resourceCulture);
            }
        }
        
        public static string ODEntry_ODEntryDate {
            get {
                return ResourceManager.GetString("ODEntry_ODEntryDate", resourceCulture);
            }
        }
        
        public static string ODEntrySanction_InEntry {
            get {
                return ResourceManager.GetString("ODEntrySanction_InEntry", resourceCulture);
            }
        }

        public static string OnDuty_InDate {
            get {
                return ResourceManager.GetString("OnDuty_InDate", resourceCulture);
            }
        }

        public static string OnDuty_InTime {
            get {
                return ResourceManager.GetString("OnDuty_InTime", resourceCulture);
            }
        }

        public static string OnDuty_OutDate {
            get {
                return ResourceManager.GetString("OnDuty_OutDate", resourceCulture);
            }
        }

        public static string OnDuty_OutTime {
            get {
                return ResourceManager.GetString("OnDuty_OutTime", resourceCulture);
            }
        }

        public static string OnDutyApproval_Header {
            get {
                return ResourceManager.GetString("OnDutyApproval_Header", resourceCulture);
            }
        }

        public static string OnDutyDate {
            get {
                return ResourceManager.GetString("OnDutyDate", resourceCulture);
            }
        }

        public static string OnDutyEntry_Report {
            get {
                return ResourceManager.GetString("OnDutyEntry_Report", resourceCulture);
            }
        }

        public static string OnDutyEntrySanction_OutEntry {
            get {
                return ResourceManager.GetString("OnDutyEntrySanction_OutEntry", resourceCulture);
            }
        }

        public static string OnDutyReport {
            get {
                return ResourceManager.GetString("OnDutyReport", resourceCulture);
            }
        }

        public static string Option {
            get {
                return ResourceManager.GetString("Option", resourceCulture);
            }
        }

        public static string OracleConfiguration {
            get {
                return ResourceManager.GetString("OracleConfiguration", resourceCulture);
            }
        }

        public static string OracleConfiguration_Title {
            get {
                return ResourceManager.GetString("OracleConfiguration_Title", resourceCulture);
            }
        }

        public static string OracleSynchornization {
            get {
                return ResourceManager.GetString("OracleSynchornization", resourceCulture);
            }
        }

        public static string OracleSynchornization_Title {
            get {
                return ResourceManager.GetString("OracleSynchornization_Title", resourceCulture);
            }
        }

        public static string Org_Additional_Weeklyoff {
            get {
                return ResourceManager.GetString("Org_Additional_Weeklyoff", resourceCulture);
            }
        }

        public static string Org_Additional_Weeklyoff_Title {
            get {
                return ResourceManager.GetString("Org_Additional_Weeklyoff_Title", resourceCulture);
            }
        }

        public static string Org_AddNew {
            get {
                return ResourceManager.GetString("Org_AddNew", resourceCulture);
            }
        }

        public static string Org_Holiday_Setting {
            get {
                return ResourceManager.GetString("Org_Holiday_Setting", resourceCulture);
            }
        }

        public static string Org_Holiday_Setting_Title {
            get {
                return ResourceManager.GetString("Org_Holiday_Setting_Title", resourceCulture);
            }
        }

        public static string Org_LeaveSettings {
            get {
                return ResourceManager.GetString("Org_LeaveSettings", resourceCulture);
            }
        }

        public static string Org_LeaveSettings_Title {
            get {
                return ResourceManager.GetString("Org_LeaveSettings_Title", resourceCulture);
            }
        }

        public static string Org_Level_Settings {
            get {
                return ResourceManager.GetString("Org_Level_Settings", resourceCulture);
            }
        }

        public static string Org_Level_Settings_Title {
            get {
                return ResourceManager.GetString("Org_Level_Settings_Title", resourceCulture);
            }
        }

        public static string Org_Login_List {
            get {
                return ResourceManager.GetString("Org_Login_List", resourceCulture);
            }
        }

        public static string Org_Login_List_Title {
            get {
                return ResourceManager.GetString("Org_Login_List_Title", resourceCulture);
            }
        }

        public static string Org_News {
            get {
                return ResourceManager.GetString("Org_News", resourceCulture);
            }
        }

        public static string Org_News_Title {
            get {
                return ResourceManager.GetString("Org_News_Title", resourceCulture);
            }
        }

        public static string Org_Shift_Settings {
            get {
                return ResourceManager.GetString("Org_Shift_Settings", resourceCulture);
            }
        }

        public static string Org_Shift_Settings_Title {
            get {
                return ResourceManager.GetString("Org_Shift_Settings_Title", resourceCulture);
            }
        }

        public static string Org_Temporary_Weekday {
            get {
                return ResourceManager.GetString("Org_Temporary_Weekday", resourceCulture);
            }
        }

        public static string Org_Temporary_Weekday_Title {
            get {
                return ResourceManager.GetString("Org_Temporary_Weekday_Title", resourceCulture);
            }
        }

        public static string Org_Year_Setting {
            get {
                return ResourceManager.GetString("Org_Year_Setting", resourceCulture);
            }
        }

        public static string Org_Year_Setting_Title {
            get {
                return ResourceManager.GetString("Org_Year_Setting_Title", resourceCulture);
            }
        }

        public static string OrganisationSettings_ApprovalSettings {
            get {
                return ResourceManager.GetString("OrganisationSettings_ApprovalSettings", resourceCulture);
            }
        }

        public static string OrganisationSettings_ApprovalSettings_Approval {
            get {
                return ResourceManager.GetString("OrganisationSettings_ApprovalSettings_Approval", resourceCulture);
            }
        }

        public static string OrganisationSettings_ApprovalSettings_LeaveSanction {
            get {
                return ResourceManager.GetString("OrganisationSettings_ApprovalSettings_LeaveSanction", resourceCulture);
            }
        }

        public static string OrganisationSettings_ApprovalSettings_ManualEntry {
            get {
                return ResourceManager.GetString("OrganisationSettings_ApprovalSettings_ManualEntry", resourceCulture);
            }
        }

        public static string OrganisationSettings_ApprovalSettings_Pattern {
            get {
                return ResourceManager.GetString("OrganisationSettings_ApprovalSettings_Pattern", resourceCulture);
            }
        }

        public static string OrganisationSettings_ApprovalSettings_PermissionSanction {
            get {
                return ResourceManager.GetString("OrganisationSettings_ApprovalSettings_PermissionSanction", resourceCulture);
            }
        }

        public static string OrganisationSettings_ApprovalSettings_Roster {
            get {
                return ResourceManager.GetString("OrganisationSettings_ApprovalSettings_Roster", resourceCulture);
            }
        }

        public static string OrganisationSettings_ApprovalSettings_Title {
            get {
                return ResourceManager.GetString("OrganisationSettings_ApprovalSettings_Title", resourceCulture);
            }
        }

        public static string Organization_Creation {
            get {
                return ResourceManager.GetString("Organization_Creation", resourceCulture);
            }
        }

        public static string Organization_Report {
            get {
                return ResourceManager.GetString("Organization_Report", resourceCulture);
            }
        }

        public static string Organization_Settings {
            get {
                return ResourceManager.GetString("Organization_Settings", resourceCulture);
            }
        }

        public static string Organization_Settings_Icon {
            get {
                return ResourceManager.GetString("Organization_Settings_Icon", resourceCulture);
            }
        }

        public static string Organization_Settings_Title {
            get {
                return ResourceManager.GetString("Organization_Settings_Title", resourceCulture);
            }
        }

        public static string OrganizationPackage {
            get {
                return ResourceManager.GetString("OrganizationPackage", resourceCulture);
            }
        }

        public static string OrganizationSettings_LoginList_UserStatus {
            get {
                return ResourceManager.GetString("OrganizationSettings_LoginList_UserStatus", resourceCulture);
            }
        }

        public static string Organizationsettings_NewsEvents_rbtLeft {
            get {
                return ResourceManager.GetString("Organizationsettings_NewsEvents_rbtLeft", resourceCulture);
            }
        }

        public static string OrganizationSettings_TemporaryWeekDay_TemporaryWeekDaySetting {
            get {
                return ResourceManager.GetString("OrganizationSettings_TemporaryWeekDay_TemporaryWeekDaySetting", resourceCulture);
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

        public static string OT_Approved {
            get {
                return ResourceManager.GetString("OT_Approved", resourceCulture);
            }
        }

        public static string OT_CompOff_Settings {
            get {
                return ResourceManager.GetString("OT_CompOff_Settings", resourceCulture);
            }
        }

        public static string OT_Hours_Got_Modified {
            get {
                return ResourceManager.GetString("OT_Hours_Got_Modified", resourceCulture);
            }
        }

        public static string OT_Roundoff {
            get {
                return ResourceManager.GetString("OT_Roundoff", resourceCulture);
            }
        }

        public static string OTCompensationReport {
            get {
                return ResourceManager.GetString("OTCompensationReport", resourceCulture);
            }
        }

        public static string Other_useful_features {
            get {
                return ResourceManager.GetString("Other_useful_features", resourceCulture);
            }
        }

        public static string Other_useful_features_Icon {
            get {
                return ResourceManager.GetString("Other_useful_features_Icon", resourceCulture);
            }
        }

        public static string Other_useful_features_Title {
            get {
                return ResourceManager.GetString("Other_useful_features_Title", resourceCulture);
            }
        }

        public static string OtherPunches {
            get {
                return ResourceManager.GetString("OtherPunches", resourceCulture);
            }
        }

        public static string OTSanction_ExtraHoursWorked {
            get {
                return ResourceManager.GetString("OTSanction_ExtraHoursWorked", resourceCulture);
            }
        }

        public static string OTSanction_HolidayOt {
            get {
                return ResourceManager.GetString("OTSanction_HolidayOt", resourceCulture);
            }
        }

        public static string OTSanction_HoursOt {
            get {
                return ResourceManager.GetString("OTSanction_HoursOt", resourceCulture);
            }
        }

        public static string OTSanction_WeeklyoffOt {
            get {
                return ResourceManager.GetString("OTSanction_WeeklyoffOt", resourceCulture);
            }
        }
    }
}
