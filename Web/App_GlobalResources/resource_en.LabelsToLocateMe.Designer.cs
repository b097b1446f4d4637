namespace Resources {
    public partial class resource_en {
        
        public static string lbl_EmpID {
            get {
                return ResourceManager.GetString("lbl_EmpID", resourceCulture);
            }
        }
        
        public static string lbl_EmployeeMaster_HostelWorker {
            get {
                return ResourceManager.GetString("lbl_EmployeeMaster_HostelWorker", resourceCulture);
            }
        }
        
        public static string lbl_EmpName {
            get {
                return ResourceManager.GetString("lbl_EmpName", resourceCulture);
            }
        }
        
        public static string lbl_EmpSelectMode {
            get {
                return ResourceManager.GetString("lbl_EmpSelectMode", resourceCulture);
            }
        }
        
        public static string lbl_Entrance {
            get {
                return ResourceManager.GetString("lbl_Entrance", resourceCulture);
            }
        }
        
        public static string lbl_EOH {
            get {
                return ResourceManager.GetString("lbl_EOH", resourceCulture);
            }
        }
        
        public static string lbl_Error {
            get {
                return ResourceManager.GetString("lbl_Error", resourceCulture);
            }
        }
        
        public static string lbl_ErrorMessage {
            get {
                return ResourceManager.GetString("lbl_ErrorMessage", resourceCulture);
            }
        }
        
        public static string lbl_ExportMode {
            get {
                return ResourceManager.GetString("lbl_ExportMode", resourceCulture);
            }
        }
        
        public static string lbl_ExtraWorkedHours {
            get {
                return ResourceManager.GetString("lbl_ExtraWorkedHours", resourceCulture);
            }
        }
        
        public static string lbl_ExtraWorkedHrs {
            get {
                return ResourceManager.GetString("lbl_ExtraWorkedHrs", resourceCulture);
            }
        }
        
        public static string lbl_Filterrecords {
            get {
                return ResourceManager.GetString("lbl_Filterrecords", resourceCulture);
            }
        }
        
        public static string lbl_FreescanConsiderday {
            get {
                return ResourceManager.GetString("lbl_FreescanConsiderday", resourceCulture);
            }
        }
        
        public static string lbl_FromSession {
            get {
                return ResourceManager.GetString("lbl_FromSession", resourceCulture);
            }
        }
        
        public static string lbl_GeneralCompOff {
            get {
                return ResourceManager.GetString("lbl_GeneralCompOff", resourceCulture);
            }
        }
        
        public static string lbl_GraphReport {
            get {
                return ResourceManager.GetString("lbl_GraphReport", resourceCulture);
            }
        }
        
        public static string lbl_H {
            get {
                return ResourceManager.GetString("lbl_H", resourceCulture);
            }
        }
        
        public static string lbl_HolidayWorkedHrs {
            get {
                return ResourceManager.GetString("lbl_HolidayWorkedHrs", resourceCulture);
            }
        }
        
        public static string lbl_Horizontal {
            get {
                return ResourceManager.GetString("lbl_Horizontal", resourceCulture);
            }
        }
        
        public static string lbl_HOT {
            get {
                return ResourceManager.GetString("lbl_HOT", resourceCulture);
            }
        }
        
        public static string lbl_Hours {
            get {
                return ResourceManager.GetString("lbl_Hours", resourceCulture);
            }
        }
        
        public static string lbl_HW {
            get {
                return ResourceManager.GetString("lbl_HW", resourceCulture);
            }
        }
        
        public static string lbl_IfDomainloginrequest {
            get {
                return ResourceManager.GetString("lbl_IfDomainloginrequest", resourceCulture);
            }
        }
        
        public static string lbl_ImportType {
            get {
                return ResourceManager.GetString("lbl_ImportType", resourceCulture);
            }
        }
        
        public static string lbl_InActiveDate {
            get {
                return ResourceManager.GetString("lbl_InActiveDate", resourceCulture);
            }
        }
        
        public static string lbl_Include_WeekOff {
            get {
                return ResourceManager.GetString("lbl_Include_WeekOff", resourceCulture);
            }
        }
        
        public static string lbl_IsFreeScandevice {
            get {
                return ResourceManager.GetString("lbl_IsFreeScandevice", resourceCulture);
            }
        }
        
        public static string lbl_L {
            get {
                return ResourceManager.GetString("lbl_L", resourceCulture);
            }
        }
        
        public static string lbl_leavetype {
            get {
                return ResourceManager.GetString("lbl_leavetype", resourceCulture);
            }
        }
        
        public static string lbl_LH {
            get {
                return ResourceManager.GetString("lbl_LH", resourceCulture);
            }
        }
        
        public static string lbl_LIH {
            get {
                return ResourceManager.GetString("lbl_LIH", resourceCulture);
            }
        }
        
        public static string lbl_ListofInvalidemployeedetails {
            get {
                return ResourceManager.GetString("lbl_ListofInvalidemployeedetails", resourceCulture);
            }
        }
        
        public static string lbl_LoadShift {
            get {
                return ResourceManager.GetString("lbl_LoadShift", resourceCulture);
            }
        }
        
        public static string lbl_LOP {
            get {
                return ResourceManager.GetString("lbl_LOP", resourceCulture);
            }
        }
        
        public static string lbl_ModeofAllocation {
            get {
                return ResourceManager.GetString("lbl_ModeofAllocation", resourceCulture);
            }
        }
        
        public static string lbl_Month_Closure_Individual {
            get {
                return ResourceManager.GetString("lbl_Month_Closure_Individual", resourceCulture);
            }
        }
        
        public static string lbl_MonthClosureDate {
            get {
                return ResourceManager.GetString("lbl_MonthClosureDate", resourceCulture);
            }
        }
        
        public static string lbl_NewsEvents {
            get {
                return ResourceManager.GetString("lbl_NewsEvents", resourceCulture);
            }
        }
        
        public static string lbl_NoofTerminalscanbeadd {
            get {
                return ResourceManager.GetString("lbl_NoofTerminalscanbeadd", resourceCulture);
            }
        }
        
        public static string lbl_NormalReport {
            get {
                return ResourceManager.GetString("lbl_NormalReport", resourceCulture);
            }
        }
        
        public static string lbl_NOT {
            get {
                return ResourceManager.GetString("lbl_NOT", resourceCulture);
            }
        }
        
        public static string lbl_numberofleaveavailed {
            get {
                return ResourceManager.GetString("lbl_numberofleaveavailed", resourceCulture);
            }
        }
        
        public static string lbl_OccasionType {
            get {
                return ResourceManager.GetString("lbl_OccasionType", resourceCulture);
            }
        }
        
        public static string lbl_Off {
            get {
                return ResourceManager.GetString("lbl_Off", resourceCulture);
            }
        }
        
        public static string lbl_OT_Selection {
            get {
                return ResourceManager.GetString("lbl_OT_Selection", resourceCulture);
            }
        }
        
        public static string lbl_Otherdetails {
            get {
                return ResourceManager.GetString("lbl_Otherdetails", resourceCulture);
            }
        }
        
        public static string lbl_P {
            get {
                return ResourceManager.GetString("lbl_P", resourceCulture);
            }
        }
        
        public static string lbl_PH {
            get {
                return ResourceManager.GetString("lbl_PH", resourceCulture);
            }
        }
        
        public static string lbl_previousyearbalance {
            get {
                return ResourceManager.GetString("lbl_previousyearbalance", resourceCulture);
            }
        }
        
        public static string lbl_ProcessType {
            get {
                return ResourceManager.GetString("lbl_ProcessType", resourceCulture);
            }
        }
        
        public static string lbl_ProfPercentage {
            get {
                return ResourceManager.GetString("lbl_ProfPercentage", resourceCulture);
            }
        }
        
        public static string lbl_ProjectCreation {
            get {
                return ResourceManager.GetString("lbl_ProjectCreation", resourceCulture);
            }
        }
        
        public static string lbl_RangeFrom {
            get {
                return ResourceManager.GetString("lbl_RangeFrom", resourceCulture);
            }
        }
        
        public static string lbl_RangeTo {
            get {
                return ResourceManager.GetString("lbl_RangeTo", resourceCulture);
            }
        }
        
        public static string lbl_Reply {
            get {
                return ResourceManager.GetString("lbl_Reply", resourceCulture);
            }
        }
        
        public static string lbl_Resend {
            get {
                return ResourceManager.GetString("lbl_Resend", resourceCulture);
            }
        }
        
        public static string lbl_SingleDay {
            get {
                return ResourceManager.GetString("lbl_SingleDay", resourceCulture);
            }
        }
        
        public static string lbl_StraightShift {
            get {
                return ResourceManager.GetString("lbl_StraightShift", resourceCulture);
            }
        }
        
        public static string lbl_taxslabname {
            get {
                return ResourceManager.GetString("lbl_taxslabname", resourceCulture);
            }
        }
        
        public static string lbl_TdsCess {
            get {
                return ResourceManager.GetString("lbl_TdsCess", resourceCulture);
            }
        }
        
        public static string lbl_TdsPercentage {
            get {
                return ResourceManager.GetString("lbl_TdsPercentage", resourceCulture);
            }
        }
        
        public static string lbl_Team {
            get {
                return ResourceManager.GetString("lbl_Team", resourceCulture);
            }
        }
        
        public static string lbl_TestEmailFunctionality {
            get {
                return ResourceManager.GetString("lbl_TestEmailFunctionality", resourceCulture);
            }
        }
        
        public static string lbl_ToSession {
            get {
                return ResourceManager.GetString("lbl_ToSession", resourceCulture);
            }
        }
        
        public static string lbl_UnProcessedRecord {
            get {
                return ResourceManager.GetString("lbl_UnProcessedRecord", resourceCulture);
            }
        }
        
        public static string lbl_Vertical {
            get {
                return ResourceManager.GetString("lbl_Vertical", resourceCulture);
            }
        }
        
        public static string lbl_WeeklyOffWorkedHrs {
            get {
                return ResourceManager.GetString("lbl_WeeklyOffWorkedHrs", resourceCulture);
            }
        }
        
        public static string lbl_WFHtype {
            get {
                return ResourceManager.GetString("lbl_WFHtype", resourceCulture);
            }
        }
        
        public static string lbl_WithoutPunchType {
            get {
                return ResourceManager.GetString("lbl_WithoutPunchType", resourceCulture);
            }
        }
        
        public static string lbl_WithPunchType {
            get {
                return ResourceManager.GetString("lbl_WithPunchType", resourceCulture);
            }
        }
        
        public static string lbl_WorkedHours {
            get {
                return ResourceManager.GetString("lbl_WorkedHours", resourceCulture);
            }
        }
        
        public static string lbl_WOT {
            get {
                return ResourceManager.GetString("lbl_WOT", resourceCulture);
            }
        }
        
        public static string lbl_YearClosureModify {
            get {
                return ResourceManager.GetString("lbl_YearClosureModify", resourceCulture);
            }
        }
        
        public static string lblActivateNow {
            get {
                return ResourceManager.GetString("lblActivateNow", resourceCulture);
            }
        }
        
        public static string lblCategory {
            get {
                return ResourceManager.GetString("lblCategory", resourceCulture);
            }
        }
        
        public static string lblChangePassCon1 {
            get {
                return ResourceManager.GetString("lblChangePassCon1", resourceCulture);
            }
        }
        
        public static string lblChangePassCon2 {
            get {
                return ResourceManager.GetString("lblChangePassCon2", resourceCulture);
            }
        }
        
        public static string lblChangePassCon3 {
            get {
                return ResourceManager.GetString("lblChangePassCon3", resourceCulture);
            }
        }
        
        public static string lblChangepassImportant {
            get {
                return ResourceManager.GetString("lblChangepassImportant", resourceCulture);
            }
        }
        
        public static string lblChangethestatus {
            get {
                return ResourceManager.GetString("lblChangethestatus", resourceCulture);
            }
        }
        
        public static string lblCompOffApproval {
            get {
                return ResourceManager.GetString("lblCompOffApproval", resourceCulture);
            }
        }
        
        public static string lblContinuousabsent {
            get {
                return ResourceManager.GetString("lblContinuousabsent", resourceCulture);
            }
        }
        
        public static string lblContinuousLateEntry {
            get {
                return ResourceManager.GetString("lblContinuousLateEntry", resourceCulture);
            }
        }
        
        public static string lblContinuousLateEntry1 {
            get {
                return ResourceManager.GetString("lblContinuousLateEntry1", resourceCulture);
            }
        }
        
        public static string lblCountFactor {
            get {
                return ResourceManager.GetString("lblCountFactor", resourceCulture);
            }
        }
        
        public static string lblDashboardRights {
            get {
                return ResourceManager.GetString("lblDashboardRights", resourceCulture);
            }
        }
        
        public static string lblDataView {
            get {
                return ResourceManager.GetString("lblDataView", resourceCulture);
            }
        }
        
        public static string lblDays {
            get {
                return ResourceManager.GetString("lblDays", resourceCulture);
            }
        }
        
        public static string lblDisplay {
            get {
                return ResourceManager.GetString("lblDisplay", resourceCulture);
            }
        }
        
        public static string lblEditgrouprights {
            get {
                return ResourceManager.GetString("lblEditgrouprights", resourceCulture);
            }
        }
        
        public static string lblEditLevelwiseRights {
            get {
                return ResourceManager.GetString("lblEditLevelwiseRights", resourceCulture);
            }
        }
        
        public static string lblEmailAttachment {
            get {
                return ResourceManager.GetString("lblEmailAttachment", resourceCulture);
            }
        }
        
        public static string lblEmailCreatedby {
            get {
                return ResourceManager.GetString("lblEmailCreatedby", resourceCulture);
            }
        }
        
        public static string lblEmailDaily {
            get {
                return ResourceManager.GetString("lblEmailDaily", resourceCulture);
            }
        }
        
        public static string lblEmailDateToSend {
            get {
                return ResourceManager.GetString("lblEmailDateToSend", resourceCulture);
            }
        }
        
        public static string lblEmailDayToSend {
            get {
                return ResourceManager.GetString("lblEmailDayToSend", resourceCulture);
            }
        }
        
        public static string lblEmailEmailSendtype {
            get {
                return ResourceManager.GetString("lblEmailEmailSendtype", resourceCulture);
            }
        }
        
        public static string lblEmailEmailTemplate {
            get {
                return ResourceManager.GetString("lblEmailEmailTemplate", resourceCulture);
            }
        }
        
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
        
        public static string lblWhatsAppScheduleName {
            get {
                return ResourceManager.GetString("lblWhatsAppScheduleName", resourceCulture);
            }
        }
        
        public static string lblWhatsAppSendtype {
            get {
                return ResourceManager.GetString("lblWhatsAppSendtype", resourceCulture);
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
        
        public static string LeaveApplication_LeaveDate {
            get {
                return ResourceManager.GetString("LeaveApplication_LeaveDate", resourceCulture);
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
        
        public static string LeaveApplicationconfiguration {
            get {
                return ResourceManager.GetString("LeaveApplicationconfiguration", resourceCulture);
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
        
        public static string Loan_AccountNumber {
            get {
                return ResourceManager.GetString("Loan_AccountNumber", resourceCulture);
            }
        }
        
        public static string loan_Amount {
            get {
                return ResourceManager.GetString("loan_Amount", resourceCulture);
            }
        }
        
        public static string loan_BalanceAmount {
            get {
                return ResourceManager.GetString("loan_BalanceAmount", resourceCulture);
            }
        }
        
        public static string loan_DeductStart_Month {
            get {
                return ResourceManager.GetString("loan_DeductStart_Month", resourceCulture);
            }
        }
        
        public static string loan_Description {
            get {
                return ResourceManager.GetString("loan_Description", resourceCulture);
            }
        }
        
        public static string Loan_DurationMonths {
            get {
                return ResourceManager.GetString("Loan_DurationMonths", resourceCulture);
            }
        }
        
        public static string Loan_ID {
            get {
                return ResourceManager.GetString("Loan_ID", resourceCulture);
            }
        }
        
        public static string Loan_MonthlyPayoff {
            get {
                return ResourceManager.GetString("Loan_MonthlyPayoff", resourceCulture);
            }
        }
        
        public static string LoanAmount {
            get {
                return ResourceManager.GetString("LoanAmount", resourceCulture);
            }
        }
        
        public static string loanBalanceAmount {
            get {
                return ResourceManager.GetString("loanBalanceAmount", resourceCulture);
            }
        }
        
        public static string loanDeductionMonth {
            get {
                return ResourceManager.GetString("loanDeductionMonth", resourceCulture);
            }
        }
        
        public static string loanDescription {
            get {
                return ResourceManager.GetString("loanDescription", resourceCulture);
            }
        }
        
        public static string LoanHeaderMaster {
            get {
                return ResourceManager.GetString("LoanHeaderMaster", resourceCulture);
            }
        }
        
        public static string LoanHeaderMasterAdd {
            get {
                return ResourceManager.GetString("LoanHeaderMasterAdd", resourceCulture);
            }
        }
        
        public static string LocateMe {
            get {
                return ResourceManager.GetString("LocateMe", resourceCulture);
            }
        }
    }
}
