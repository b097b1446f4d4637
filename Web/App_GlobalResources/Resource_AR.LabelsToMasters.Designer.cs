namespace Resources {
    using System.Resources;
    
    public partial class Resource_AR {

        public static string lblEmailFrequency {
            get {
                return ResourceManager.GetString("lblEmailFrequency", resourceCulture);
            }
        }

        public static string lblEmailLink {
            get {
                return ResourceManager.GetString("lblEmailLink", resourceCulture);
            }
        }

        public static string lblEmailLoginRequired {
            get {
                return ResourceManager.GetString("lblEmailLoginRequired", resourceCulture);
            }
        }

        public static string lblEmailMonthly {
            get {
                return ResourceManager.GetString("lblEmailMonthly", resourceCulture);
            }
        }

        public static string lblEmailPreviousMonth {
            get {
                return ResourceManager.GetString("lblEmailPreviousMonth", resourceCulture);
            }
        }

        public static string lblEmailPreviousWeek {
            get {
                return ResourceManager.GetString("lblEmailPreviousWeek", resourceCulture);
            }
        }

        public static string lblEmailReportName {
            get {
                return ResourceManager.GetString("lblEmailReportName", resourceCulture);
            }
        }

        public static string lblEmailSample {
            get {
                return ResourceManager.GetString("lblEmailSample", resourceCulture);
            }
        }

        public static string lblEmailScheduleName {
            get {
                return ResourceManager.GetString("lblEmailScheduleName", resourceCulture);
            }
        }

        public static string lblEmailSubject {
            get {
                return ResourceManager.GetString("lblEmailSubject", resourceCulture);
            }
        }

        public static string lblEmailTimeToSend {
            get {
                return ResourceManager.GetString("lblEmailTimeToSend", resourceCulture);
            }
        }

        public static string lblEmailWeekly {
            get {
                return ResourceManager.GetString("lblEmailWeekly", resourceCulture);
            }
        }

        public static string lblEmpCategory {
            get {
                return ResourceManager.GetString("lblEmpCategory", resourceCulture);
            }
        }

        public static string lblEmployeeNotification {
            get {
                return ResourceManager.GetString("lblEmployeeNotification", resourceCulture);
            }
        }

        public static string lblEmpType {
            get {
                return ResourceManager.GetString("lblEmpType", resourceCulture);
            }
        }

        public static string lblExceptionHrs {
            get {
                return ResourceManager.GetString("lblExceptionHrs", resourceCulture);
            }
        }

        public static string lblFilter {
            get {
                return ResourceManager.GetString("lblFilter", resourceCulture);
            }
        }

        public static string lblHolidayWeekOff {
            get {
                return ResourceManager.GetString("lblHolidayWeekOff", resourceCulture);
            }
        }

        public static string lblIndividual {
            get {
                return ResourceManager.GetString("lblIndividual", resourceCulture);
            }
        }

        public static string lbllateNotifcation {
            get {
                return ResourceManager.GetString("lbllateNotifcation", resourceCulture);
            }
        }

        public static string lbllateNotification1 {
            get {
                return ResourceManager.GetString("lbllateNotification1", resourceCulture);
            }
        }

        public static string lbllessHoursLimit {
            get {
                return ResourceManager.GetString("lbllessHoursLimit", resourceCulture);
            }
        }

        public static string lblManualUpdation {
            get {
                return ResourceManager.GetString("lblManualUpdation", resourceCulture);
            }
        }

        public static string lblMessage {
            get {
                return ResourceManager.GetString("lblMessage", resourceCulture);
            }
        }

        public static string lblMobileClock {
            get {
                return ResourceManager.GetString("lblMobileClock", resourceCulture);
            }
        }

        public static string lblOnlineUpdation {
            get {
                return ResourceManager.GetString("lblOnlineUpdation", resourceCulture);
            }
        }

        public static string lblOTCompOffApproval {
            get {
                return ResourceManager.GetString("lblOTCompOffApproval", resourceCulture);
            }
        }

        public static string lblOVerTimeApproval {
            get {
                return ResourceManager.GetString("lblOVerTimeApproval", resourceCulture);
            }
        }

        public static string lblReceivers {
            get {
                return ResourceManager.GetString("lblReceivers", resourceCulture);
            }
        }

        public static string lblreportby {
            get {
                return ResourceManager.GetString("lblreportby", resourceCulture);
            }
        }

        public static string lblSecondaryEmail {
            get {
                return ResourceManager.GetString("lblSecondaryEmail", resourceCulture);
            }
        }

        public static string lblSelectEmployee {
            get {
                return ResourceManager.GetString("lblSelectEmployee", resourceCulture);
            }
        }

        public static string lblShiftAllocationDetails {
            get {
                return ResourceManager.GetString("lblShiftAllocationDetails", resourceCulture);
            }
        }

        public static string lblSMSEnableDisable {
            get {
                return ResourceManager.GetString("lblSMSEnableDisable", resourceCulture);
            }
        }

        public static string lblTags {
            get {
                return ResourceManager.GetString("lblTags", resourceCulture);
            }
        }

        public static string lblTemplatename {
            get {
                return ResourceManager.GetString("lblTemplatename", resourceCulture);
            }
        }

        public static string lblTemporaryShiftAllocationDetails {
            get {
                return ResourceManager.GetString("lblTemporaryShiftAllocationDetails", resourceCulture);
            }
        }

        public static string lblVerisonType {
            get {
                return ResourceManager.GetString("lblVerisonType", resourceCulture);
            }
        }

        public static string Leave_LeaveConfiguration {
            get {
                return ResourceManager.GetString("Leave_LeaveConfiguration", resourceCulture);
            }
        }

        public static string Leave_Permission_Management {
            get {
                return ResourceManager.GetString("Leave_Permission_Management", resourceCulture);
            }
        }

        public static string Leave_Permission_Management_Icon {
            get {
                return ResourceManager.GetString("Leave_Permission_Management_Icon", resourceCulture);
            }
        }

        public static string Leave_Permission_Management_Title {
            get {
                return ResourceManager.GetString("Leave_Permission_Management_Title", resourceCulture);
            }
        }

        public static string LeaveApplication_From_New {
            get {
                return ResourceManager.GetString("LeaveApplication_From_New", resourceCulture);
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

        public static string LeaveApplication_NumberOfDaysApplied {
            get {
                return ResourceManager.GetString("LeaveApplication_NumberOfDaysApplied", resourceCulture);
            }
        }

        public static string LeaveApplication_RemainingNumberOfLeave {
            get {
                return ResourceManager.GetString("LeaveApplication_RemainingNumberOfLeave", resourceCulture);
            }
        }

        public static string LeaveApplication_To_New {
            get {
                return ResourceManager.GetString("LeaveApplication_To_New", resourceCulture);
            }
        }

        public static string LeaveBalanceImportTemplate {
            get {
                return ResourceManager.GetString("LeaveBalanceImportTemplate", resourceCulture);
            }
        }

        public static string leaveConversationHeading1 {
            get {
                return ResourceManager.GetString("leaveConversationHeading1", resourceCulture);
            }
        }

        public static string leaveConversationHeading2 {
            get {
                return ResourceManager.GetString("leaveConversationHeading2", resourceCulture);
            }
        }

        public static string LeaveDetails {
            get {
                return ResourceManager.GetString("LeaveDetails", resourceCulture);
            }
        }

        public static string LeaveDetails_Title {
            get {
                return ResourceManager.GetString("LeaveDetails_Title", resourceCulture);
            }
        }

        public static string LeaveNo {
            get {
                return ResourceManager.GetString("LeaveNo", resourceCulture);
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

        public static string LeavePermissionPolicy_MinPermission_Hr_Per_Instance {
            get {
                return ResourceManager.GetString("LeavePermissionPolicy_MinPermission_Hr_Per_Instance", resourceCulture);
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

        public static string LeavePlicy_SpellsPeryear {
            get {
                return ResourceManager.GetString("LeavePlicy_SpellsPeryear", resourceCulture);
            }
        }

        public static string LeavePlocy_Borrow {
            get {
                return ResourceManager.GetString("LeavePlocy_Borrow", resourceCulture);
            }
        }

        public static string LeavePolicy_After {
            get {
                return ResourceManager.GetString("LeavePolicy_After", resourceCulture);
            }
        }

        public static string LeavePolicy_AppDays {
            get {
                return ResourceManager.GetString("LeavePolicy_AppDays", resourceCulture);
            }
        }

        public static string LeavePolicy_ApplAfterDays {
            get {
                return ResourceManager.GetString("LeavePolicy_ApplAfterDays", resourceCulture);
            }
        }

        public static string LeavePolicy_Applicable {
            get {
                return ResourceManager.GetString("LeavePolicy_Applicable", resourceCulture);
            }
        }

        public static string LeavePolicy_Before {
            get {
                return ResourceManager.GetString("LeavePolicy_Before", resourceCulture);
            }
        }

        public static string LeavePolicy_CalcFactor {
            get {
                return ResourceManager.GetString("LeavePolicy_CalcFactor", resourceCulture);
            }
        }

        public static string LeavePolicy_CarryOver {
            get {
                return ResourceManager.GetString("LeavePolicy_CarryOver", resourceCulture);
            }
        }

        public static string LeavePolicy_CountWeekoff {
            get {
                return ResourceManager.GetString("LeavePolicy_CountWeekoff", resourceCulture);
            }
        }

        public static string LeavePolicy_Encash {
            get {
                return ResourceManager.GetString("LeavePolicy_Encash", resourceCulture);
            }
        }

        public static string LeavePolicy_Intervening {
            get {
                return ResourceManager.GetString("LeavePolicy_Intervening", resourceCulture);
            }
        }

        public static string LeavePolicy_MaxAccDays {
            get {
                return ResourceManager.GetString("LeavePolicy_MaxAccDays", resourceCulture);
            }
        }

        public static string LeavePolicy_MaxDaysPerMon {
            get {
                return ResourceManager.GetString("LeavePolicy_MaxDaysPerMon", resourceCulture);
            }
        }

        public static string LeavePolicy_MaxDaysPerSpell {
            get {
                return ResourceManager.GetString("LeavePolicy_MaxDaysPerSpell", resourceCulture);
            }
        }

        public static string LeavePolicy_MaxLOP {
            get {
                return ResourceManager.GetString("LeavePolicy_MaxLOP", resourceCulture);
            }
        }

        public static string LeavePolicy_MinDaysPerSpell {
            get {
                return ResourceManager.GetString("LeavePolicy_MinDaysPerSpell", resourceCulture);
            }
        }

        public static string LeavePolicy_MinWorkDays {
            get {
                return ResourceManager.GetString("LeavePolicy_MinWorkDays", resourceCulture);
            }
        }

        public static string LeavePolicy_WkDay {
            get {
                return ResourceManager.GetString("LeavePolicy_WkDay", resourceCulture);
            }
        }

        public static string LeavePolicy_WkOff {
            get {
                return ResourceManager.GetString("LeavePolicy_WkOff", resourceCulture);
            }
        }

        public static string LeavePolicyNotAllocatedReport {
            get {
                return ResourceManager.GetString("LeavePolicyNotAllocatedReport", resourceCulture);
            }
        }

        public static string leaveReport {
            get {
                return ResourceManager.GetString("leaveReport", resourceCulture);
            }
        }

        public static string leaveReport_Angler {
            get {
                return ResourceManager.GetString("leaveReport_Angler", resourceCulture);
            }
        }

        public static string leaveReport_straight {
            get {
                return ResourceManager.GetString("leaveReport_straight", resourceCulture);
            }
        }

        public static string LeaveSanction_BalanceUpto {
            get {
                return ResourceManager.GetString("LeaveSanction_BalanceUpto", resourceCulture);
            }
        }

        public static string LeaveSanction_Department {
            get {
                return ResourceManager.GetString("LeaveSanction_Department", resourceCulture);
            }
        }

        public static string LeaveSanction_NumberOfDays {
            get {
                return ResourceManager.GetString("LeaveSanction_NumberOfDays", resourceCulture);
            }
        }

        public static string LeaveType_LeaveDesc {
            get {
                return ResourceManager.GetString("LeaveType_LeaveDesc", resourceCulture);
            }
        }

        public static string LeaveYes {
            get {
                return ResourceManager.GetString("LeaveYes", resourceCulture);
            }
        }

        public static string Level {
            get {
                return ResourceManager.GetString("Level", resourceCulture);
            }
        }

        public static string Level_Id {
            get {
                return ResourceManager.GetString("Level_Id", resourceCulture);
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

        public static string LevelWiseRights {
            get {
                return ResourceManager.GetString("LevelWiseRights", resourceCulture);
            }
        }

        public static string License_Expiry_Date {
            get {
                return ResourceManager.GetString("License_Expiry_Date", resourceCulture);
            }
        }

        public static string License_For {
            get {
                return ResourceManager.GetString("License_For", resourceCulture);
            }
        }

        public static string License_Generation_Date {
            get {
                return ResourceManager.GetString("License_Generation_Date", resourceCulture);
            }
        }

        public static string License_Info {
            get {
                return ResourceManager.GetString("License_Info", resourceCulture);
            }
        }

        public static string License_Request_Generation {
            get {
                return ResourceManager.GetString("License_Request_Generation", resourceCulture);
            }
        }

        public static string License_Requisition {
            get {
                return ResourceManager.GetString("License_Requisition", resourceCulture);
            }
        }

        public static string License_Updater {
            get {
                return ResourceManager.GetString("License_Updater", resourceCulture);
            }
        }

        public static string LicensingUpdate_SelectYourLicenseFile {
            get {
                return ResourceManager.GetString("LicensingUpdate_SelectYourLicenseFile", resourceCulture);
            }
        }

        public static string List_Item_Week_Off {
            get {
                return ResourceManager.GetString("List_Item_Week_Off", resourceCulture);
            }
        }

        public static string lnkbtnChooseFilter {
            get {
                return ResourceManager.GetString("lnkbtnChooseFilter", resourceCulture);
            }
        }

        public static string lnkbtnSaveTags {
            get {
                return ResourceManager.GetString("lnkbtnSaveTags", resourceCulture);
            }
        }

        public static string LocateMe {
            get {
                return ResourceManager.GetString("LocateMe", resourceCulture);
            }
        }

        public static string LocationName {
            get {
                return ResourceManager.GetString("LocationName", resourceCulture);
            }
        }

        public static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }

        public static string Login_Time {
            get {
                return ResourceManager.GetString("Login_Time", resourceCulture);
            }
        }

        public static string LoginListStatus {
            get {
                return ResourceManager.GetString("LoginListStatus", resourceCulture);
            }
        }

        public static string Lunch_StartTime {
            get {
                return ResourceManager.GetString("Lunch_StartTime", resourceCulture);
            }
        }

        public static string Manual_AlreadyExists {
            get {
                return ResourceManager.GetString("Manual_AlreadyExists", resourceCulture);
            }
        }

        public static string Manual_ShiftNotAllocated {
            get {
                return ResourceManager.GetString("Manual_ShiftNotAllocated", resourceCulture);
            }
        }

        public static string ManualEntry_InTime {
            get {
                return ResourceManager.GetString("ManualEntry_InTime", resourceCulture);
            }
        }

        public static string ManualEntry_InTime1 {
            get {
                return ResourceManager.GetString("ManualEntry_InTime1", resourceCulture);
            }
        }

        public static string ManualEntry_OutTime {
            get {
                return ResourceManager.GetString("ManualEntry_OutTime", resourceCulture);
            }
        }

        public static string ManualEntry_OutTime1 {
            get {
                return ResourceManager.GetString("ManualEntry_OutTime1", resourceCulture);
            }
        }

        public static string ManualImport_Cont {
            get {
                return ResourceManager.GetString("ManualImport_Cont", resourceCulture);
            }
        }

        public static string ManualTimeEntry {
            get {
                return ResourceManager.GetString("ManualTimeEntry", resourceCulture);
            }
        }

        public static string ManualTimeEntry_EmployeesAdd {
            get {
                return ResourceManager.GetString("ManualTimeEntry_EmployeesAdd", resourceCulture);
            }
        }

        public static string ManualTimeEntry_GroupEntryType {
            get {
                return ResourceManager.GetString("ManualTimeEntry_GroupEntryType", resourceCulture);
            }
        }

        public static string ManualTimeEntry_Icon {
            get {
                return ResourceManager.GetString("ManualTimeEntry_Icon", resourceCulture);
            }
        }

        public static string ManualTimeEntry_In_Time {
            get {
                return ResourceManager.GetString("ManualTimeEntry_In_Time", resourceCulture);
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

        public static string ManualTimeEntry_Out_Time {
            get {
                return ResourceManager.GetString("ManualTimeEntry_Out_Time", resourceCulture);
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

        public static string ManualTimeEntry_Title {
            get {
                return ResourceManager.GetString("ManualTimeEntry_Title", resourceCulture);
            }
        }

        public static string ManualTimeEntry_TypeOfManualEntry {
            get {
                return ResourceManager.GetString("ManualTimeEntry_TypeOfManualEntry", resourceCulture);
            }
        }

        public static string ManualTimeEntrySanction_InEntry {
            get {
                return ResourceManager.GetString("ManualTimeEntrySanction_InEntry", resourceCulture);
            }
        }

        public static string ManualTimeEntrySanction_OutEntry {
            get {
                return ResourceManager.GetString("ManualTimeEntrySanction_OutEntry", resourceCulture);
            }
        }

        public static string ManualTimeEntryType {
            get {
                return ResourceManager.GetString("ManualTimeEntryType", resourceCulture);
            }
        }

        public static string March {
            get {
                return ResourceManager.GetString("March", resourceCulture);
            }
        }

        public static string Master_AttandanceCode {
            get {
                return ResourceManager.GetString("Master_AttandanceCode", resourceCulture);
            }
        }

        public static string Master_AttandanceCode_Title {
            get {
                return ResourceManager.GetString("Master_AttandanceCode_Title", resourceCulture);
            }
        }

        public static string Master_Category {
            get {
                return ResourceManager.GetString("Master_Category", resourceCulture);
            }
        }

        public static string Master_Category_IxravikMinWorkHrs {
            get {
                return ResourceManager.GetString("Master_Category_IxravikMinWorkHrs", resourceCulture);
            }
        }

        public static string Master_Category_MondayToSaturday {
            get {
                return ResourceManager.GetString("Master_Category_MondayToSaturday", resourceCulture);
            }
        }

        public static string Master_Category_MondayToSaturday_Angler {
            get {
                return ResourceManager.GetString("Master_Category_MondayToSaturday_Angler", resourceCulture);
            }
        }

        public static string Master_Category_Saturday {
            get {
                return ResourceManager.GetString("Master_Category_Saturday", resourceCulture);
            }
        }

        public static string Master_Category_Title {
            get {
                return ResourceManager.GetString("Master_Category_Title", resourceCulture);
            }
        }

        public static string Master_Category_WeekDay {
            get {
                return ResourceManager.GetString("Master_Category_WeekDay", resourceCulture);
            }
        }

        public static string Master_City_Cannot_Delete {
            get {
                return ResourceManager.GetString("Master_City_Cannot_Delete", resourceCulture);
            }
        }

        public static string Master_Country_Cannot_Delete {
            get {
                return ResourceManager.GetString("Master_Country_Cannot_Delete", resourceCulture);
            }
        }

        public static string Master_Designation {
            get {
                return ResourceManager.GetString("Master_Designation", resourceCulture);
            }
        }

        public static string Master_Designation_Title {
            get {
                return ResourceManager.GetString("Master_Designation_Title", resourceCulture);
            }
        }

        public static string Master_Employee {
            get {
                return ResourceManager.GetString("Master_Employee", resourceCulture);
            }
        }

        public static string Master_Employee_Cannot_Delete {
            get {
                return ResourceManager.GetString("Master_Employee_Cannot_Delete", resourceCulture);
            }
        }

        public static string Master_Employee_NoOffLeaveTaken {
            get {
                return ResourceManager.GetString("Master_Employee_NoOffLeaveTaken", resourceCulture);
            }
        }

        public static string Master_Employee_NoOffLeaveTaken_ToolTip {
            get {
                return ResourceManager.GetString("Master_Employee_NoOffLeaveTaken_ToolTip", resourceCulture);
            }
        }

        public static string Master_Employee_PreviousYearBalance {
            get {
                return ResourceManager.GetString("Master_Employee_PreviousYearBalance", resourceCulture);
            }
        }

        public static string Master_Employee_Title {
            get {
                return ResourceManager.GetString("Master_Employee_Title", resourceCulture);
            }
        }

        public static string Master_Entrance {
            get {
                return ResourceManager.GetString("Master_Entrance", resourceCulture);
            }
        }

        public static string Master_Entrance_Title {
            get {
                return ResourceManager.GetString("Master_Entrance_Title", resourceCulture);
            }
        }

        public static string Master_Generic {
            get {
                return ResourceManager.GetString("Master_Generic", resourceCulture);
            }
        }

        public static string Master_Generic_Title {
            get {
                return ResourceManager.GetString("Master_Generic_Title", resourceCulture);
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

        public static string Master_Holidays_Title {
            get {
                return ResourceManager.GetString("Master_Holidays_Title", resourceCulture);
            }
        }

        public static string Master_HolidaysWeeklyOff {
            get {
                return ResourceManager.GetString("Master_HolidaysWeeklyOff", resourceCulture);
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

        public static string Master_Leave_Title {
            get {
                return ResourceManager.GetString("Master_Leave_Title", resourceCulture);
            }
        }

        public static string Master_Leave_Type_Cannot_Modify {
            get {
                return ResourceManager.GetString("Master_Leave_Type_Cannot_Modify", resourceCulture);
            }
        }

        public static string Master_MessTerminal {
            get {
                return ResourceManager.GetString("Master_MessTerminal", resourceCulture);
            }
        }

        public static string Master_Organization {
            get {
                return ResourceManager.GetString("Master_Organization", resourceCulture);
            }
        }

        public static string Master_Organization_Title {
            get {
                return ResourceManager.GetString("Master_Organization_Title", resourceCulture);
            }
        }

        public static string Master_OverTimeType {
            get {
                return ResourceManager.GetString("Master_OverTimeType", resourceCulture);
            }
        }

        public static string Master_OverTimeType_Title {
            get {
                return ResourceManager.GetString("Master_OverTimeType_Title", resourceCulture);
            }
        }

        public static string Master_PayrollConfiguration {
            get {
                return ResourceManager.GetString("Master_PayrollConfiguration", resourceCulture);
            }
        }

        public static string Master_PayrollConfiguration_Title {
            get {
                return ResourceManager.GetString("Master_PayrollConfiguration_Title", resourceCulture);
            }
        }

        public static string Master_Punch {
            get {
                return ResourceManager.GetString("Master_Punch", resourceCulture);
            }
        }

        public static string Master_Punch_Title {
            get {
                return ResourceManager.GetString("Master_Punch_Title", resourceCulture);
            }
        }

        public static string Master_Religion {
            get {
                return ResourceManager.GetString("Master_Religion", resourceCulture);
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

        public static string Master_Shift_Cannot_Modified {
            get {
                return ResourceManager.GetString("Master_Shift_Cannot_Modified", resourceCulture);
            }
        }

        public static string Master_Shift_Pattern {
            get {
                return ResourceManager.GetString("Master_Shift_Pattern", resourceCulture);
            }
        }

        public static string Master_Shift_Pattern_Title {
            get {
                return ResourceManager.GetString("Master_Shift_Pattern_Title", resourceCulture);
            }
        }

        public static string Master_Shift_Roster {
            get {
                return ResourceManager.GetString("Master_Shift_Roster", resourceCulture);
            }
        }

        public static string Master_Shift_Roster_Title {
            get {
                return ResourceManager.GetString("Master_Shift_Roster_Title", resourceCulture);
            }
        }

        public static string Master_Shift_Title {
            get {
                return ResourceManager.GetString("Master_Shift_Title", resourceCulture);
            }
        }

        public static string Master_State_Cannot_Delete {
            get {
                return ResourceManager.GetString("Master_State_Cannot_Delete", resourceCulture);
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

        public static string Master_Terminal_Title {
            get {
                return ResourceManager.GetString("Master_Terminal_Title", resourceCulture);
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

        public static string Master_Transportation_Title {
            get {
                return ResourceManager.GetString("Master_Transportation_Title", resourceCulture);
            }
        }

        public static string Master_Type {
            get {
                return ResourceManager.GetString("Master_Type", resourceCulture);
            }
        }

        public static string Master_Type_Title {
            get {
                return ResourceManager.GetString("Master_Type_Title", resourceCulture);
            }
        }

        public static string Master_User_Groups {
            get {
                return ResourceManager.GetString("Master_User_Groups", resourceCulture);
            }
        }

        public static string Master_User_Groups_Title {
            get {
                return ResourceManager.GetString("Master_User_Groups_Title", resourceCulture);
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

        public static string Masters_EmailConfiguration {
            get {
                return ResourceManager.GetString("Masters_EmailConfiguration", resourceCulture);
            }
        }

        public static string Masters_EmailConfiguration_Icon {
            get {
                return ResourceManager.GetString("Masters_EmailConfiguration_Icon", resourceCulture);
            }
        }

        public static string Masters_EmailConfiguration_Title {
            get {
                return ResourceManager.GetString("Masters_EmailConfiguration_Title", resourceCulture);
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
    }
}
