namespace Resources {
    public partial class Resource_AR {
        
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
        
        public static string Over_TimeWithAmount {
            get {
                return ResourceManager.GetString("Over_TimeWithAmount", resourceCulture);
            }
        }
        
        public static string OverTime_Type {
            get {
                return ResourceManager.GetString("OverTime_Type", resourceCulture);
            }
        }
        
        public static string OverTime_withAmount_SummaryReport {
            get {
                return ResourceManager.GetString("OverTime_withAmount_SummaryReport", resourceCulture);
            }
        }
        
        public static string OverTimeCategory {
            get {
                return ResourceManager.GetString("OverTimeCategory", resourceCulture);
            }
        }
        
        public static string overTimeReport {
            get {
                return ResourceManager.GetString("overTimeReport", resourceCulture);
            }
        }
        
        public static string OverTimeType {
            get {
                return ResourceManager.GetString("OverTimeType", resourceCulture);
            }
        }
        
        public static string OverTimeType_WorkingDay {
            get {
                return ResourceManager.GetString("OverTimeType_WorkingDay", resourceCulture);
            }
        }
        
        public static string OverTimewithAmount_DetailsReport {
            get {
                return ResourceManager.GetString("OverTimewithAmount_DetailsReport", resourceCulture);
            }
        }
        
        public static string PackageAssignment {
            get {
                return ResourceManager.GetString("PackageAssignment", resourceCulture);
            }
        }
        
        public static string PackageCreation {
            get {
                return ResourceManager.GetString("PackageCreation", resourceCulture);
            }
        }
        
        public static string Parent_Id {
            get {
                return ResourceManager.GetString("Parent_Id", resourceCulture);
            }
        }
        
        public static string Parent_Level {
            get {
                return ResourceManager.GetString("Parent_Level", resourceCulture);
            }
        }
        
        public static string PassVisa_ReminderConfig {
            get {
                return ResourceManager.GetString("PassVisa_ReminderConfig", resourceCulture);
            }
        }
        
        public static string PatternName_Enter {
            get {
                return ResourceManager.GetString("PatternName_Enter", resourceCulture);
            }
        }
        
        public static string PayrollDetailReport {
            get {
                return ResourceManager.GetString("PayrollDetailReport", resourceCulture);
            }
        }
        
        public static string PayrollDetailReport_Title {
            get {
                return ResourceManager.GetString("PayrollDetailReport_Title", resourceCulture);
            }
        }
        
        public static string PayRollNonProcess {
            get {
                return ResourceManager.GetString("PayRollNonProcess", resourceCulture);
            }
        }
        
        public static string PayrollProcess_ClosedDate {
            get {
                return ResourceManager.GetString("PayrollProcess_ClosedDate", resourceCulture);
            }
        }
        
        public static string PayrollProcess_Discrepancies {
            get {
                return ResourceManager.GetString("PayrollProcess_Discrepancies", resourceCulture);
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
        
        public static string PayrollProcess_StartDate {
            get {
                return ResourceManager.GetString("PayrollProcess_StartDate", resourceCulture);
            }
        }
        
        public static string PayrollProcess_Status {
            get {
                return ResourceManager.GetString("PayrollProcess_Status", resourceCulture);
            }
        }
        
        public static string PayrollProcess_Year {
            get {
                return ResourceManager.GetString("PayrollProcess_Year", resourceCulture);
            }
        }
        
        public static string PayRollrpt {
            get {
                return ResourceManager.GetString("PayRollrpt", resourceCulture);
            }
        }
        
        public static string PDF {
            get {
                return ResourceManager.GetString("PDF", resourceCulture);
            }
        }
        
        public static string PenaltyPercentageConfiguration {
            get {
                return ResourceManager.GetString("PenaltyPercentageConfiguration", resourceCulture);
            }
        }
        
        public static string PenaltyPercentageConfiguration_Title {
            get {
                return ResourceManager.GetString("PenaltyPercentageConfiguration_Title", resourceCulture);
            }
        }
        
        public static string Permission_After_Leave {
            get {
                return ResourceManager.GetString("Permission_After_Leave", resourceCulture);
            }
        }
        
        public static string Permission_Before_Leave {
            get {
                return ResourceManager.GetString("Permission_Before_Leave", resourceCulture);
            }
        }
        
        public static string Permission_PastDate {
            get {
                return ResourceManager.GetString("Permission_PastDate", resourceCulture);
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
        
        public static string Permission_RemaininigNumberOfHours {
            get {
                return ResourceManager.GetString("Permission_RemaininigNumberOfHours", resourceCulture);
            }
        }
        
        public static string PermissionReport {
            get {
                return ResourceManager.GetString("PermissionReport", resourceCulture);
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
        
        public static string PleaseSelectAnyOneLeaveApplication {
            get {
                return ResourceManager.GetString("PleaseSelectAnyOneLeaveApplication", resourceCulture);
            }
        }
        
        public static string Privilege_Management {
            get {
                return ResourceManager.GetString("Privilege_Management", resourceCulture);
            }
        }
        
        public static string Privilege_Management_Icon {
            get {
                return ResourceManager.GetString("Privilege_Management_Icon", resourceCulture);
            }
        }
        
        public static string Privilege_Management_Title {
            get {
                return ResourceManager.GetString("Privilege_Management_Title", resourceCulture);
            }
        }
        
        public static string ProgressBarText {
            get {
                return ResourceManager.GetString("ProgressBarText", resourceCulture);
            }
        }
        
        public static string PunchType_BreakIn {
            get {
                return ResourceManager.GetString("PunchType_BreakIn", resourceCulture);
            }
        }
        
        public static string PunchType_BreakOut {
            get {
                return ResourceManager.GetString("PunchType_BreakOut", resourceCulture);
            }
        }
        
        public static string PunchType_In {
            get {
                return ResourceManager.GetString("PunchType_In", resourceCulture);
            }
        }
        
        public static string PunchType_InDuty {
            get {
                return ResourceManager.GetString("PunchType_InDuty", resourceCulture);
            }
        }
        
        public static string PunchType_LunchIn {
            get {
                return ResourceManager.GetString("PunchType_LunchIn", resourceCulture);
            }
        }
        
        public static string PunchType_LunchOut {
            get {
                return ResourceManager.GetString("PunchType_LunchOut", resourceCulture);
            }
        }
        
        public static string PunchType_modified {
            get {
                return ResourceManager.GetString("PunchType_modified", resourceCulture);
            }
        }
        
        public static string PunchType_OfficialIn {
            get {
                return ResourceManager.GetString("PunchType_OfficialIn", resourceCulture);
            }
        }
        
        public static string PunchType_OfficialOut {
            get {
                return ResourceManager.GetString("PunchType_OfficialOut", resourceCulture);
            }
        }
        
        public static string PunchType_Out {
            get {
                return ResourceManager.GetString("PunchType_Out", resourceCulture);
            }
        }
        
        public static string PunchType_OutDuty {
            get {
                return ResourceManager.GetString("PunchType_OutDuty", resourceCulture);
            }
        }
        
        public static string PunchType_ShiftIn {
            get {
                return ResourceManager.GetString("PunchType_ShiftIn", resourceCulture);
            }
        }
        
        public static string PunchType_ShiftOut {
            get {
                return ResourceManager.GetString("PunchType_ShiftOut", resourceCulture);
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
        
        public static string PunchTypes_Value {
            get {
                return ResourceManager.GetString("PunchTypes_Value", resourceCulture);
            }
        }
        
        public static string rb_Custom {
            get {
                return ResourceManager.GetString("rb_Custom", resourceCulture);
            }
        }
        
        public static string rb_PreviousMonth {
            get {
                return ResourceManager.GetString("rb_PreviousMonth", resourceCulture);
            }
        }
        
        public static string rb_PreviousWeek {
            get {
                return ResourceManager.GetString("rb_PreviousWeek", resourceCulture);
            }
        }
        
        public static string rb_ThisMonth {
            get {
                return ResourceManager.GetString("rb_ThisMonth", resourceCulture);
            }
        }
        
        public static string rb_ThisWeek {
            get {
                return ResourceManager.GetString("rb_ThisWeek", resourceCulture);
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
        
        public static string rbSingleDayNo {
            get {
                return ResourceManager.GetString("rbSingleDayNo", resourceCulture);
            }
        }
        
        public static string rbSingleDayYes {
            get {
                return ResourceManager.GetString("rbSingleDayYes", resourceCulture);
            }
        }
        
        public static string rbt_Ab_AnyoneSession {
            get {
                return ResourceManager.GetString("rbt_Ab_AnyoneSession", resourceCulture);
            }
        }
        
        public static string rbt_Ab_BothSession {
            get {
                return ResourceManager.GetString("rbt_Ab_BothSession", resourceCulture);
            }
        }
        
        public static string rbt_Ab_FirstSession {
            get {
                return ResourceManager.GetString("rbt_Ab_FirstSession", resourceCulture);
            }
        }
        
        public static string rbt_Ab_SecondSession {
            get {
                return ResourceManager.GetString("rbt_Ab_SecondSession", resourceCulture);
            }
        }
        
        public static string rbt_Advanced {
            get {
                return ResourceManager.GetString("rbt_Advanced", resourceCulture);
            }
        }
        
        public static string rbt_DetailedRawPunches {
            get {
                return ResourceManager.GetString("rbt_DetailedRawPunches", resourceCulture);
            }
        }
        
        public static string rbt_NonProcessed {
            get {
                return ResourceManager.GetString("rbt_NonProcessed", resourceCulture);
            }
        }
        
        public static string rbt_Processed {
            get {
                return ResourceManager.GetString("rbt_Processed", resourceCulture);
            }
        }
        
        public static string rbt_RecentRawPunches {
            get {
                return ResourceManager.GetString("rbt_RecentRawPunches", resourceCulture);
            }
        }
        
        public static string rbt_Simple {
            get {
                return ResourceManager.GetString("rbt_Simple", resourceCulture);
            }
        }
        
        public static string rbtn_Banner {
            get {
                return ResourceManager.GetString("rbtn_Banner", resourceCulture);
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
        
        public static string rbtn_DayWise {
            get {
                return ResourceManager.GetString("rbtn_DayWise", resourceCulture);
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
        
        public static string rbtn_EmployeeMaster_One {
            get {
                return ResourceManager.GetString("rbtn_EmployeeMaster_One", resourceCulture);
            }
        }
        
        public static string rbtn_EmployeeMaster_Single {
            get {
                return ResourceManager.GetString("rbtn_EmployeeMaster_Single", resourceCulture);
            }
        }
        
        public static string rbtn_HourWise {
            get {
                return ResourceManager.GetString("rbtn_HourWise", resourceCulture);
            }
        }
        
        public static string rbtn_ManualTimeEntry_BusLate {
            get {
                return ResourceManager.GetString("rbtn_ManualTimeEntry_BusLate", resourceCulture);
            }
        }
        
        public static string rbtn_ManualTimeEntry_Group {
            get {
                return ResourceManager.GetString("rbtn_ManualTimeEntry_Group", resourceCulture);
            }
        }
        
        public static string rbtn_OTCompOff {
            get {
                return ResourceManager.GetString("rbtn_OTCompOff", resourceCulture);
            }
        }
        
        public static string rbtn_TerminalDataType_Move {
            get {
                return ResourceManager.GetString("rbtn_TerminalDataType_Move", resourceCulture);
            }
        }
        
        public static string rbtn_TerminalDataType_Rename {
            get {
                return ResourceManager.GetString("rbtn_TerminalDataType_Rename", resourceCulture);
            }
        }
        
        public static string rbtnImport {
            get {
                return ResourceManager.GetString("rbtnImport", resourceCulture);
            }
        }
        
        public static string RbtnLateonLeave {
            get {
                return ResourceManager.GetString("RbtnLateonLeave", resourceCulture);
            }
        }
        
        public static string rbtnManual {
            get {
                return ResourceManager.GetString("rbtnManual", resourceCulture);
            }
        }
        
        public static string rbtnMobileClockNo {
            get {
                return ResourceManager.GetString("rbtnMobileClockNo", resourceCulture);
            }
        }
        
        public static string rbtnMobileClockYes {
            get {
                return ResourceManager.GetString("rbtnMobileClockYes", resourceCulture);
            }
        }
        
        public static string Receivers {
            get {
                return ResourceManager.GetString("Receivers", resourceCulture);
            }
        }
        
        public static string Report_Absent {
            get {
                return ResourceManager.GetString("Report_Absent", resourceCulture);
            }
        }
        
        public static string Report_Absent_Title {
            get {
                return ResourceManager.GetString("Report_Absent_Title", resourceCulture);
            }
        }
        
        public static string Report_All_Swipes {
            get {
                return ResourceManager.GetString("Report_All_Swipes", resourceCulture);
            }
        }
        
        public static string Report_All_Swipes_Title {
            get {
                return ResourceManager.GetString("Report_All_Swipes_Title", resourceCulture);
            }
        }
        
        public static string Report_Audit_Trail {
            get {
                return ResourceManager.GetString("Report_Audit_Trail", resourceCulture);
            }
        }
        
        public static string Report_Audit_Trail_Title {
            get {
                return ResourceManager.GetString("Report_Audit_Trail_Title", resourceCulture);
            }
        }
        
        public static string Report_Canteen {
            get {
                return ResourceManager.GetString("Report_Canteen", resourceCulture);
            }
        }
        
        public static string Report_CompOff {
            get {
                return ResourceManager.GetString("Report_CompOff", resourceCulture);
            }
        }
        
        public static string Report_CountFactor_WorkingDays {
            get {
                return ResourceManager.GetString("Report_CountFactor_WorkingDays", resourceCulture);
            }
        }
        
        public static string Report_CountFactor_WorkingDays_Title {
            get {
                return ResourceManager.GetString("Report_CountFactor_WorkingDays_Title", resourceCulture);
            }
        }
        
        public static string Report_DailyDeviation {
            get {
                return ResourceManager.GetString("Report_DailyDeviation", resourceCulture);
            }
        }
        
        public static string Report_DailyDeviation_Title {
            get {
                return ResourceManager.GetString("Report_DailyDeviation_Title", resourceCulture);
            }
        }
        
        public static string Report_Detailed_Attendance {
            get {
                return ResourceManager.GetString("Report_Detailed_Attendance", resourceCulture);
            }
        }
        
        public static string Report_Detailed_Attendance_Title {
            get {
                return ResourceManager.GetString("Report_Detailed_Attendance_Title", resourceCulture);
            }
        }
        
        public static string Report_DeviatedWorkHours {
            get {
                return ResourceManager.GetString("Report_DeviatedWorkHours", resourceCulture);
            }
        }
        
        public static string Report_DeviatedWorkHours_Title {
            get {
                return ResourceManager.GetString("Report_DeviatedWorkHours_Title", resourceCulture);
            }
        }
        
        public static string Report_Discrepancy {
            get {
                return ResourceManager.GetString("Report_Discrepancy", resourceCulture);
            }
        }
        
        public static string Report_Discrepancy_Title {
            get {
                return ResourceManager.GetString("Report_Discrepancy_Title", resourceCulture);
            }
        }
        
        public static string Report_Document_Expiry {
            get {
                return ResourceManager.GetString("Report_Document_Expiry", resourceCulture);
            }
        }
        
        public static string Report_Document_Expiry_Title {
            get {
                return ResourceManager.GetString("Report_Document_Expiry_Title", resourceCulture);
            }
        }
        
        public static string Report_Duration {
            get {
                return ResourceManager.GetString("Report_Duration", resourceCulture);
            }
        }
        
        public static string Report_Early_Exit {
            get {
                return ResourceManager.GetString("Report_Early_Exit", resourceCulture);
            }
        }
        
        public static string Report_EarlyEntry {
            get {
                return ResourceManager.GetString("Report_EarlyEntry", resourceCulture);
            }
        }
        
        public static string Report_Earlyentry_Title {
            get {
                return ResourceManager.GetString("Report_Earlyentry_Title", resourceCulture);
            }
        }
        
        public static string Report_Employee_Details {
            get {
                return ResourceManager.GetString("Report_Employee_Details", resourceCulture);
            }
        }
        
        public static string Report_Employee_Details_Title {
            get {
                return ResourceManager.GetString("Report_Employee_Details_Title", resourceCulture);
            }
        }
        
        public static string Report_Employee_Shift_Allocation {
            get {
                return ResourceManager.GetString("Report_Employee_Shift_Allocation", resourceCulture);
            }
        }
        
        public static string Report_Employee_Shift_Allocation_Title {
            get {
                return ResourceManager.GetString("Report_Employee_Shift_Allocation_Title", resourceCulture);
            }
        }
        
        public static string Report_EmployeeHistory {
            get {
                return ResourceManager.GetString("Report_EmployeeHistory", resourceCulture);
            }
        }
        
        public static string Report_EmployeeHistory_Title {
            get {
                return ResourceManager.GetString("Report_EmployeeHistory_Title", resourceCulture);
            }
        }
        
        public static string Report_EmployeeInOut {
            get {
                return ResourceManager.GetString("Report_EmployeeInOut", resourceCulture);
            }
        }
        
        public static string Report_Exists {
            get {
                return ResourceManager.GetString("Report_Exists", resourceCulture);
            }
        }
        
        public static string Report_FirstInPunchDifference {
            get {
                return ResourceManager.GetString("Report_FirstInPunchDifference", resourceCulture);
            }
        }
        
        public static string Report_FirstInPunchDifference_Title {
            get {
                return ResourceManager.GetString("Report_FirstInPunchDifference_Title", resourceCulture);
            }
        }
        
        public static string Report_Form25 {
            get {
                return ResourceManager.GetString("Report_Form25", resourceCulture);
            }
        }
        
        public static string Report_GeneralMonthly_Attendance {
            get {
                return ResourceManager.GetString("Report_GeneralMonthly_Attendance", resourceCulture);
            }
        }
        
        public static string Report_GeneralMonthly_Attendance_Title {
            get {
                return ResourceManager.GetString("Report_GeneralMonthly_Attendance_Title", resourceCulture);
            }
        }
        
        public static string Report_GeneralMonthlyAttendanceHeader {
            get {
                return ResourceManager.GetString("Report_GeneralMonthlyAttendanceHeader", resourceCulture);
            }
        }
        
        public static string Report_Intimation_Type {
            get {
                return ResourceManager.GetString("Report_Intimation_Type", resourceCulture);
            }
        }
        
        public static string Report_LabourMonthlyAttendance {
            get {
                return ResourceManager.GetString("Report_LabourMonthlyAttendance", resourceCulture);
            }
        }
        
        public static string Report_LabourMonthlyAttendance_Title {
            get {
                return ResourceManager.GetString("Report_LabourMonthlyAttendance_Title", resourceCulture);
            }
        }
        
        public static string Report_Late_Entry {
            get {
                return ResourceManager.GetString("Report_Late_Entry", resourceCulture);
            }
        }
        
        public static string Report_Late_Entry_Title {
            get {
                return ResourceManager.GetString("Report_Late_Entry_Title", resourceCulture);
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
    }
}
