namespace Resources {
    public partial class Resource_AR {

        public static string MonthClosure_EarlyOutHours {
            get {
                return ResourceManager.GetString("MonthClosure_EarlyOutHours", resourceCulture);
            }
        }
        
        public static string MonthClosure_HolidayOT {
            get {
                return ResourceManager.GetString("MonthClosure_HolidayOT", resourceCulture);
            }
        }
        
        public static string MonthClosure_HoursWorked {
            get {
                return ResourceManager.GetString("MonthClosure_HoursWorked", resourceCulture);
            }
        }
        
        public static string MonthClosure_LateInHours {
            get {
                return ResourceManager.GetString("MonthClosure_LateInHours", resourceCulture);
            }
        }
        
        public static string MonthClosure_LeaveDays {
            get {
                return ResourceManager.GetString("MonthClosure_LeaveDays", resourceCulture);
            }
        }
        
        public static string MonthClosure_LOPDays {
            get {
                return ResourceManager.GetString("MonthClosure_LOPDays", resourceCulture);
            }
        }
        
        public static string MonthClosure_PresentDays {
            get {
                return ResourceManager.GetString("MonthClosure_PresentDays", resourceCulture);
            }
        }
        
        public static string MonthClosure_WeeklyOffOT {
            get {
                return ResourceManager.GetString("MonthClosure_WeeklyOffOT", resourceCulture);
            }
        }
        
        public static string MonthClosurePermissionHours {
            get {
                return ResourceManager.GetString("MonthClosurePermissionHours", resourceCulture);
            }
        }
        
        public static string MonthlyAttendanceReportType {
            get {
                return ResourceManager.GetString("MonthlyAttendanceReportType", resourceCulture);
            }
        }
        
        public static string Msg_ActiveYear {
            get {
                return ResourceManager.GetString("Msg_ActiveYear", resourceCulture);
            }
        }
        
        public static string Msg_AlreadyApplied {
            get {
                return ResourceManager.GetString("Msg_AlreadyApplied", resourceCulture);
            }
        }
        
        public static string Msg_Alreadycurrentyearleaveapplicationsareavailabletoapprovereject {
            get {
                return ResourceManager.GetString("Msg_Alreadycurrentyearleaveapplicationsareavailabletoapprovereject", resourceCulture);
            }
        }
        
        public static string Msg_AlreadyProcessed {
            get {
                return ResourceManager.GetString("Msg_AlreadyProcessed", resourceCulture);
            }
        }
        
        public static string Msg_AppliedAlready {
            get {
                return ResourceManager.GetString("Msg_AppliedAlready", resourceCulture);
            }
        }
        
        public static string Msg_ApprovalSettings {
            get {
                return ResourceManager.GetString("Msg_ApprovalSettings", resourceCulture);
            }
        }
        
        public static string Msg_ApprovedManualTimeEntryCannotbemodified {
            get {
                return ResourceManager.GetString("Msg_ApprovedManualTimeEntryCannotbemodified", resourceCulture);
            }
        }
        
        public static string Msg_ApprovedOnDutyEntryCannotbeDeleted {
            get {
                return ResourceManager.GetString("Msg_ApprovedOnDutyEntryCannotbeDeleted", resourceCulture);
            }
        }
        
        public static string Msg_ApprovedOnDutyEntryCannotbemodified {
            get {
                return ResourceManager.GetString("Msg_ApprovedOnDutyEntryCannotbemodified", resourceCulture);
            }
        }
        
        public static string Msg_BorrowLeavesareavailabletoapprovereject {
            get {
                return ResourceManager.GetString("Msg_BorrowLeavesareavailabletoapprovereject", resourceCulture);
            }
        }
        
        public static string Msg_BorrowLeavesareavailabletodelete {
            get {
                return ResourceManager.GetString("Msg_BorrowLeavesareavailabletodelete", resourceCulture);
            }
        }
        
        public static string Msg_CannotModifyPermission {
            get {
                return ResourceManager.GetString("Msg_CannotModifyPermission", resourceCulture);
            }
        }
        
        public static string Msg_CannotReProcessClickProcessButtontotheprocesstheData {
            get {
                return ResourceManager.GetString("Msg_CannotReProcessClickProcessButtontotheprocesstheData", resourceCulture);
            }
        }
        
        public static string Msg_ChooseOption {
            get {
                return ResourceManager.GetString("Msg_ChooseOption", resourceCulture);
            }
        }
        
        public static string Msg_ClickAddButtontoselectEmployeestoDeleteAllocatedShift {
            get {
                return ResourceManager.GetString("Msg_ClickAddButtontoselectEmployeestoDeleteAllocatedShift", resourceCulture);
            }
        }
        
        public static string Msg_ClosedDateshouldnotbelessthantheEndDate {
            get {
                return ResourceManager.GetString("Msg_ClosedDateshouldnotbelessthantheEndDate", resourceCulture);
            }
        }
        
        public static string Msg_Currentyearquotaavailableforthisleavetype {
            get {
                return ResourceManager.GetString("Msg_Currentyearquotaavailableforthisleavetype", resourceCulture);
            }
        }
        
        public static string Msg_CurrentYearSuccessiveYearshouldnotbesame {
            get {
                return ResourceManager.GetString("Msg_CurrentYearSuccessiveYearshouldnotbesame", resourceCulture);
            }
        }
        
        public static string Msg_DatahasalreadybeenProcessed {
            get {
                return ResourceManager.GetString("Msg_DatahasalreadybeenProcessed", resourceCulture);
            }
        }
        
        public static string Msg_DatahasbeenProcessedforPayroll {
            get {
                return ResourceManager.GetString("Msg_DatahasbeenProcessedforPayroll", resourceCulture);
            }
        }
        
        public static string Msg_DatahasbeensuccessfullyReprocessed {
            get {
                return ResourceManager.GetString("Msg_DatahasbeensuccessfullyReprocessed", resourceCulture);
            }
        }
        
        public static string Msg_DatashasbeenProcessed {
            get {
                return ResourceManager.GetString("Msg_DatashasbeenProcessed", resourceCulture);
            }
        }
        
        public static string Msg_DaysShouldGreater {
            get {
                return ResourceManager.GetString("Msg_DaysShouldGreater", resourceCulture);
            }
        }
        
        public static string Msg_DefineYearSettinginOrganizationSettings {
            get {
                return ResourceManager.GetString("Msg_DefineYearSettinginOrganizationSettings", resourceCulture);
            }
        }
        
        public static string Msg_DiffBetInandOutTime {
            get {
                return ResourceManager.GetString("Msg_DiffBetInandOutTime", resourceCulture);
            }
        }
        
        public static string Msg_EitherInDateTime {
            get {
                return ResourceManager.GetString("Msg_EitherInDateTime", resourceCulture);
            }
        }
        
        public static string Msg_Employee1notexistinthiscompany {
            get {
                return ResourceManager.GetString("Msg_Employee1notexistinthiscompany", resourceCulture);
            }
        }
        
        public static string Msg_Employee2notexistinthiscompany {
            get {
                return ResourceManager.GetString("Msg_Employee2notexistinthiscompany", resourceCulture);
            }
        }
        
        public static string Msg_Encashmentsavedsuccessfully {
            get {
                return ResourceManager.GetString("Msg_Encashmentsavedsuccessfully", resourceCulture);
            }
        }
        
        public static string Msg_EndDateshouldnotbegreaterthanCurrentDate {
            get {
                return ResourceManager.GetString("Msg_EndDateshouldnotbegreaterthanCurrentDate", resourceCulture);
            }
        }
        
        public static string Msg_EndDateshouldnotbelessthantheStartDate {
            get {
                return ResourceManager.GetString("Msg_EndDateshouldnotbelessthantheStartDate", resourceCulture);
            }
        }
        
        public static string Msg_ExceddNoOfinstance {
            get {
                return ResourceManager.GetString("Msg_ExceddNoOfinstance", resourceCulture);
            }
        }
        
        public static string Msg_exceedLeave {
            get {
                return ResourceManager.GetString("Msg_exceedLeave", resourceCulture);
            }
        }
        
        public static string Msg_ExceedPermissionHour {
            get {
                return ResourceManager.GetString("Msg_ExceedPermissionHour", resourceCulture);
            }
        }
        
        public static string Msg_exceedRestrictHoliday {
            get {
                return ResourceManager.GetString("Msg_exceedRestrictHoliday", resourceCulture);
            }
        }
        
        public static string Msg_exceedSpell {
            get {
                return ResourceManager.GetString("Msg_exceedSpell", resourceCulture);
            }
        }
        
        public static string Msg_FillEmployee {
            get {
                return ResourceManager.GetString("Msg_FillEmployee", resourceCulture);
            }
        }
        
        public static string msg_FromDateEmpty {
            get {
                return ResourceManager.GetString("msg_FromDateEmpty", resourceCulture);
            }
        }
        
        public static string Msg_FromDateShouldGreaterthanToDate {
            get {
                return ResourceManager.GetString("Msg_FromDateShouldGreaterthanToDate", resourceCulture);
            }
        }
        
        public static string Msg_GrearterThanFrmDate {
            get {
                return ResourceManager.GetString("Msg_GrearterThanFrmDate", resourceCulture);
            }
        }
        
        public static string Msg_groupMannual {
            get {
                return ResourceManager.GetString("Msg_groupMannual", resourceCulture);
            }
        }
        
        public static string Msg_groupManual {
            get {
                return ResourceManager.GetString("Msg_groupManual", resourceCulture);
            }
        }
        
        public static string Msg_InDate {
            get {
                return ResourceManager.GetString("Msg_InDate", resourceCulture);
            }
        }
        
        public static string Msg_IndateDOJShiftNotAllocated {
            get {
                return ResourceManager.GetString("Msg_IndateDOJShiftNotAllocated", resourceCulture);
            }
        }
        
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
    }
}
