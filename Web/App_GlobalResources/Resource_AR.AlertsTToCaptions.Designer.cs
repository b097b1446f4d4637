#pragma warning disable 1591
 
namespace Resources {
    public partial class Resource_AR {
        
        public static string Alert_Theselectedleveldoesnothaveleavedetails {
            get {
                return ResourceManager.GetString("Alert_Theselectedleveldoesnothaveleavedetails", resourceCulture);
            }
        }
        
        public static string Alert_TheUploadedfileisnotCsvfile {
            get {
                return ResourceManager.GetString("Alert_TheUploadedfileisnotCsvfile", resourceCulture);
            }
        }
        
        public static string Alert_TheUploadedfileisnotExcelfile {
            get {
                return ResourceManager.GetString("Alert_TheUploadedfileisnotExcelfile", resourceCulture);
            }
        }
        
        public static string Alert_Theyearcreationexceedsthelimitof12months {
            get {
                return ResourceManager.GetString("Alert_Theyearcreationexceedsthelimitof12months", resourceCulture);
            }
        }
        
        public static string Alert_ThisisDemoVersionCannotcreateshiftallocationforthoseperiods {
            get {
                return ResourceManager.GetString("Alert_ThisisDemoVersionCannotcreateshiftallocationforthoseperiods", resourceCulture);
            }
        }
        
        public static string Alert_ThisisDemoVersionCannotImportmoreemployees {
            get {
                return ResourceManager.GetString("Alert_ThisisDemoVersionCannotImportmoreemployees", resourceCulture);
            }
        }
        
        public static string Alert_Thisuseraccounthasbeenlocked {
            get {
                return ResourceManager.GetString("Alert_Thisuseraccounthasbeenlocked", resourceCulture);
            }
        }
        
        public static string Alert_TitleNameAlreadyExits {
            get {
                return ResourceManager.GetString("Alert_TitleNameAlreadyExits", resourceCulture);
            }
        }
        
        public static string Alert_To_Date_Should_not_be_lesser_than_current_date {
            get {
                return ResourceManager.GetString("Alert_To_Date_Should_not_be_lesser_than_current_date", resourceCulture);
            }
        }
        
        public static string Alert_ToDate {
            get {
                return ResourceManager.GetString("Alert_ToDate", resourceCulture);
            }
        }
        
        public static string Alert_ToSession {
            get {
                return ResourceManager.GetString("Alert_ToSession", resourceCulture);
            }
        }
        
        public static string Alert_Totaldays {
            get {
                return ResourceManager.GetString("Alert_Totaldays", resourceCulture);
            }
        }
        
        public static string Alert_Totalhoursshouldnotbeinnegative {
            get {
                return ResourceManager.GetString("Alert_Totalhoursshouldnotbeinnegative", resourceCulture);
            }
        }
        
        public static string Alert_Totalleavedaysshouldnotbegreaterthan365 {
            get {
                return ResourceManager.GetString("Alert_Totalleavedaysshouldnotbegreaterthan365", resourceCulture);
            }
        }
        
        public static string Alert_Totalworkhoursshouldlessthan23Hrs {
            get {
                return ResourceManager.GetString("Alert_Totalworkhoursshouldlessthan23Hrs", resourceCulture);
            }
        }
        
        public static string Alert_Unabletosendlicenserequest {
            get {
                return ResourceManager.GetString("Alert_Unabletosendlicenserequest", resourceCulture);
            }
        }
        
        public static string Alert_UpdateAttendance {
            get {
                return ResourceManager.GetString("Alert_UpdateAttendance", resourceCulture);
            }
        }
        
        public static string Alert_UpdatetheOThoursandthenproceedwithapprovals {
            get {
                return ResourceManager.GetString("Alert_UpdatetheOThoursandthenproceedwithapprovals", resourceCulture);
            }
        }
        
        public static string Alert_Useriscurrentlyloggedinananothersession {
            get {
                return ResourceManager.GetString("Alert_Useriscurrentlyloggedinananothersession", resourceCulture);
            }
        }
        
        public static string Alert_Vaild_HalfDayComoff {
            get {
                return ResourceManager.GetString("Alert_Vaild_HalfDayComoff", resourceCulture);
            }
        }
        
        public static string Alert_ValiddateDateDDMMYYHHMM {
            get {
                return ResourceManager.GetString("Alert_ValiddateDateDDMMYYHHMM", resourceCulture);
            }
        }
        
        public static string Alert_ValiddateDateDDMMYYHHMMTT {
            get {
                return ResourceManager.GetString("Alert_ValiddateDateDDMMYYHHMMTT", resourceCulture);
            }
        }
        
        public static string Alert_Validdatemonthfourdigit {
            get {
                return ResourceManager.GetString("Alert_Validdatemonthfourdigit", resourceCulture);
            }
        }
        
        public static string Alert_ValiddatemonthMMDDYYHHM {
            get {
                return ResourceManager.GetString("Alert_ValiddatemonthMMDDYYHHM", resourceCulture);
            }
        }
        
        public static string Alert_ValiddatemonthMMDDYYHHMM {
            get {
                return ResourceManager.GetString("Alert_ValiddatemonthMMDDYYHHMM", resourceCulture);
            }
        }
        
        public static string Alert_ValiddatemonthMMDDYYHHMMTT {
            get {
                return ResourceManager.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", resourceCulture);
            }
        }
        
        public static string Alert_ValiddatemonthMMDDYYHHMMTTT {
            get {
                return ResourceManager.GetString("Alert_ValiddatemonthMMDDYYHHMMTTT", resourceCulture);
            }
        }
        
        public static string Alert_Validmonthdatefourdigit {
            get {
                return ResourceManager.GetString("Alert_Validmonthdatefourdigit", resourceCulture);
            }
        }
        
        public static string Alert_Vehicledeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Vehicledeletedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Vehiclemodifiedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Vehiclemodifiedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Vehiclerestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Vehiclerestoredsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_VisaExpiryDategreaterthanDOB {
            get {
                return ResourceManager.GetString("Alert_VisaExpiryDategreaterthanDOB", resourceCulture);
            }
        }
        
        public static string Alert_WeekOffOTHours {
            get {
                return ResourceManager.GetString("Alert_WeekOffOTHours", resourceCulture);
            }
        }
        
        public static string Alert_WOOTHoursIncorrect {
            get {
                return ResourceManager.GetString("Alert_WOOTHoursIncorrect", resourceCulture);
            }
        }
        
        public static string Alert_WOOTHoursMissed {
            get {
                return ResourceManager.GetString("Alert_WOOTHoursMissed", resourceCulture);
            }
        }
        
        public static string Alert_WorkedHoursShouldnotbe0hrs {
            get {
                return ResourceManager.GetString("Alert_WorkedHoursShouldnotbe0hrs", resourceCulture);
            }
        }
        
        public static string Alert_WorkedHoursShouldnotbeempty {
            get {
                return ResourceManager.GetString("Alert_WorkedHoursShouldnotbeempty", resourceCulture);
            }
        }
        
        public static string Alert_Year_Already_Exists {
            get {
                return ResourceManager.GetString("Alert_Year_Already_Exists", resourceCulture);
            }
        }
        
        public static string Alert_Year_Setting_cannot_be_deleted {
            get {
                return ResourceManager.GetString("Alert_Year_Setting_cannot_be_deleted", resourceCulture);
            }
        }
        
        public static string Alert_Year_Setting_Deleted_Successfully {
            get {
                return ResourceManager.GetString("Alert_Year_Setting_Deleted_Successfully", resourceCulture);
            }
        }
        
        public static string Alert_Year_setting_has_been_changed {
            get {
                return ResourceManager.GetString("Alert_Year_setting_has_been_changed", resourceCulture);
            }
        }
        
        public static string Alert_Year_Setting_Saved_Successfully {
            get {
                return ResourceManager.GetString("Alert_Year_Setting_Saved_Successfully", resourceCulture);
            }
        }
        
        public static string Alert_YearclosedSuccessfully {
            get {
                return ResourceManager.GetString("Alert_YearclosedSuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_YouareselectingHoliday {
            get {
                return ResourceManager.GetString("Alert_YouareselectingHoliday", resourceCulture);
            }
        }
        
        public static string Alert_YouareselectingWeeklyOff {
            get {
                return ResourceManager.GetString("Alert_YouareselectingWeeklyOff", resourceCulture);
            }
        }
        
        public static string Alert_YouareselectingWeeklyOffinFromdate {
            get {
                return ResourceManager.GetString("Alert_YouareselectingWeeklyOffinFromdate", resourceCulture);
            }
        }
        
        public static string Alert_YouareselectingWeeklyOffinTodate {
            get {
                return ResourceManager.GetString("Alert_YouareselectingWeeklyOffinTodate", resourceCulture);
            }
        }
        
        public static string Alert_YoudonothavesufficientrightsContactAdministrator {
            get {
                return ResourceManager.GetString("Alert_YoudonothavesufficientrightsContactAdministrator", resourceCulture);
            }
        }
        
        public static string Alert_YouhavechoosedafterweeklyOffOneDayAdded {
            get {
                return ResourceManager.GetString("Alert_YouhavechoosedafterweeklyOffOneDayAdded", resourceCulture);
            }
        }
        
        public static string ALert_YouhavechoosedBeforeweeklyOffOneDayAdded {
            get {
                return ResourceManager.GetString("ALert_YouhavechoosedBeforeweeklyOffOneDayAdded", resourceCulture);
            }
        }
        
        public static string Alert_Youhavenotspecifiedafile {
            get {
                return ResourceManager.GetString("Alert_Youhavenotspecifiedafile", resourceCulture);
            }
        }
        
        public static string Alert_YouhaveselectedInterveningweeklyOffGlobalHoliday {
            get {
                return ResourceManager.GetString("Alert_YouhaveselectedInterveningweeklyOffGlobalHoliday", resourceCulture);
            }
        }
        
        public static string Alert_YourSoftwareLicenseisexpired {
            get {
                return ResourceManager.GetString("Alert_YourSoftwareLicenseisexpired", resourceCulture);
            }
        }
        
        public static string AlertCheckalltheEmployeeswithinshifttiming {
            get {
                return ResourceManager.GetString("AlertCheckalltheEmployeeswithinshifttiming", resourceCulture);
            }
        }
        
        public static string AlertCompOffDayWise {
            get {
                return ResourceManager.GetString("AlertCompOffDayWise", resourceCulture);
            }
        }
        
        public static string AlertSelectedintimeandouttime {
            get {
                return ResourceManager.GetString("AlertSelectedintimeandouttime", resourceCulture);
            }
        }
        
        public static string AlertShiftnotallocated {
            get {
                return ResourceManager.GetString("AlertShiftnotallocated", resourceCulture);
            }
        }
        
        public static string Alery_PermissionDay {
            get {
                return ResourceManager.GetString("Alery_PermissionDay", resourceCulture);
            }
        }
        
        public static string AllocateShift_Dashboard {
            get {
                return ResourceManager.GetString("AllocateShift_Dashboard", resourceCulture);
            }
        }
        
        public static string AllPunches {
            get {
                return ResourceManager.GetString("AllPunches", resourceCulture);
            }
        }
        
        public static string AllSwipes_FromTime {
            get {
                return ResourceManager.GetString("AllSwipes_FromTime", resourceCulture);
            }
        }
        
        public static string AllSwipes_MatchedPunches {
            get {
                return ResourceManager.GetString("AllSwipes_MatchedPunches", resourceCulture);
            }
        }
        
        public static string AllSwipes_ToTime {
            get {
                return ResourceManager.GetString("AllSwipes_ToTime", resourceCulture);
            }
        }
        
        public static string ApplicationVersionName {
            get {
                return ResourceManager.GetString("ApplicationVersionName", resourceCulture);
            }
        }
        
        public static string Approved_HolidayOT {
            get {
                return ResourceManager.GetString("Approved_HolidayOT", resourceCulture);
            }
        }
        
        public static string Approved_OTSanction {
            get {
                return ResourceManager.GetString("Approved_OTSanction", resourceCulture);
            }
        }
        
        public static string Approved_WeeklyOffOT {
            get {
                return ResourceManager.GetString("Approved_WeeklyOffOT", resourceCulture);
            }
        }
        
        public static string April {
            get {
                return ResourceManager.GetString("April", resourceCulture);
            }
        }
        
        public static string Attandance {
            get {
                return ResourceManager.GetString("Attandance", resourceCulture);
            }
        }
        
        public static string AttandanceCode {
            get {
                return ResourceManager.GetString("AttandanceCode", resourceCulture);
            }
        }
        
        public static string AttendanceCode_Present {
            get {
                return ResourceManager.GetString("AttendanceCode_Present", resourceCulture);
            }
        }
        
        public static string AttendanceData_Dashboard {
            get {
                return ResourceManager.GetString("AttendanceData_Dashboard", resourceCulture);
            }
        }
        
        public static string August {
            get {
                return ResourceManager.GetString("August", resourceCulture);
            }
        }
        
        public static string Authentication {
            get {
                return ResourceManager.GetString("Authentication", resourceCulture);
            }
        }
        
        public static string Backup_MaxLimit {
            get {
                return ResourceManager.GetString("Backup_MaxLimit", resourceCulture);
            }
        }
        
        public static string BeforeNo {
            get {
                return ResourceManager.GetString("BeforeNo", resourceCulture);
            }
        }
        
        public static string BeforeShiftTime {
            get {
                return ResourceManager.GetString("BeforeShiftTime", resourceCulture);
            }
        }
        
        public static string BeforeYes {
            get {
                return ResourceManager.GetString("BeforeYes", resourceCulture);
            }
        }
        
        public static string BonusLeaveAllocation_BonusLeavequota {
            get {
                return ResourceManager.GetString("BonusLeaveAllocation_BonusLeavequota", resourceCulture);
            }
        }
        
        public static string BonusLeaveAllocation_LeaveAvailable {
            get {
                return ResourceManager.GetString("BonusLeaveAllocation_LeaveAvailable", resourceCulture);
            }
        }
        
        public static string BonusLeaveAllocation_LeaveTaken {
            get {
                return ResourceManager.GetString("BonusLeaveAllocation_LeaveTaken", resourceCulture);
            }
        }
        
        public static string Branding_BodyBgColor {
            get {
                return ResourceManager.GetString("Branding_BodyBgColor", resourceCulture);
            }
        }
        
        public static string Branding_BodyFullBgColor {
            get {
                return ResourceManager.GetString("Branding_BodyFullBgColor", resourceCulture);
            }
        }
        
        public static string Branding_BtnEndColor {
            get {
                return ResourceManager.GetString("Branding_BtnEndColor", resourceCulture);
            }
        }
        
        public static string Branding_BtnFont {
            get {
                return ResourceManager.GetString("Branding_BtnFont", resourceCulture);
            }
        }
        
        public static string Branding_BtnFontColor {
            get {
                return ResourceManager.GetString("Branding_BtnFontColor", resourceCulture);
            }
        }
        
        public static string Branding_BtnStartColor {
            get {
                return ResourceManager.GetString("Branding_BtnStartColor", resourceCulture);
            }
        }
        
        public static string Branding_FooterBgColor {
            get {
                return ResourceManager.GetString("Branding_FooterBgColor", resourceCulture);
            }
        }
        
        public static string Branding_FooterFont {
            get {
                return ResourceManager.GetString("Branding_FooterFont", resourceCulture);
            }
        }
        
        public static string Branding_FooterFontColor {
            get {
                return ResourceManager.GetString("Branding_FooterFontColor", resourceCulture);
            }
        }
        
        public static string Branding_HeaderBgColor {
            get {
                return ResourceManager.GetString("Branding_HeaderBgColor", resourceCulture);
            }
        }
        
        public static string Branding_LeftMenuBgColor {
            get {
                return ResourceManager.GetString("Branding_LeftMenuBgColor", resourceCulture);
            }
        }
        
        public static string Branding_LeftMenuHeaderFont {
            get {
                return ResourceManager.GetString("Branding_LeftMenuHeaderFont", resourceCulture);
            }
        }
        
        public static string Branding_LeftMenuHeaderFontColor {
            get {
                return ResourceManager.GetString("Branding_LeftMenuHeaderFontColor", resourceCulture);
            }
        }
        
        public static string Branding_LeftMenuLinkColor {
            get {
                return ResourceManager.GetString("Branding_LeftMenuLinkColor", resourceCulture);
            }
        }
        
        public static string Branding_LeftMenuLinkFont {
            get {
                return ResourceManager.GetString("Branding_LeftMenuLinkFont", resourceCulture);
            }
        }
        
        public static string Branding_LeftMenuLinkMouseOverColor {
            get {
                return ResourceManager.GetString("Branding_LeftMenuLinkMouseOverColor", resourceCulture);
            }
        }
        
        public static string Branding_MainMenuBgColor {
            get {
                return ResourceManager.GetString("Branding_MainMenuBgColor", resourceCulture);
            }
        }
        
        public static string Branding_MainMenuFont {
            get {
                return ResourceManager.GetString("Branding_MainMenuFont", resourceCulture);
            }
        }
        
        public static string Branding_MainMenuLinkColor {
            get {
                return ResourceManager.GetString("Branding_MainMenuLinkColor", resourceCulture);
            }
        }
        
        public static string Branding_MainMenuLinkMouseOverColor {
            get {
                return ResourceManager.GetString("Branding_MainMenuLinkMouseOverColor", resourceCulture);
            }
        }
        
        public static string Branding_ModuleBgColor {
            get {
                return ResourceManager.GetString("Branding_ModuleBgColor", resourceCulture);
            }
        }
        
        public static string Branding_ModuleFont {
            get {
                return ResourceManager.GetString("Branding_ModuleFont", resourceCulture);
            }
        }
        
        public static string Branding_ModuleFontColor {
            get {
                return ResourceManager.GetString("Branding_ModuleFontColor", resourceCulture);
            }
        }
        
        public static string Branding_ModuleTitleBgColor {
            get {
                return ResourceManager.GetString("Branding_ModuleTitleBgColor", resourceCulture);
            }
        }
        
        public static string Branding_ModuleTitleFont {
            get {
                return ResourceManager.GetString("Branding_ModuleTitleFont", resourceCulture);
            }
        }
        
        public static string Branding_ModuleTitleFontColor {
            get {
                return ResourceManager.GetString("Branding_ModuleTitleFontColor", resourceCulture);
            }
        }
        
        public static string Branding_Validate {
            get {
                return ResourceManager.GetString("Branding_Validate", resourceCulture);
            }
        }
        
        public static string BrandingandPersonalization_CustomerLogo {
            get {
                return ResourceManager.GetString("BrandingandPersonalization_CustomerLogo", resourceCulture);
            }
        }
        
        public static string BrandType {
            get {
                return ResourceManager.GetString("BrandType", resourceCulture);
            }
        }
        
        public static string btn_Add {
            get {
                return ResourceManager.GetString("btn_Add", resourceCulture);
            }
        }
        
        public static string btn_Add_Child_Level {
            get {
                return ResourceManager.GetString("btn_Add_Child_Level", resourceCulture);
            }
        }
        
        public static string btn_AddNewLevel {
            get {
                return ResourceManager.GetString("btn_AddNewLevel", resourceCulture);
            }
        }
        
        public static string btn_AddReceivers {
            get {
                return ResourceManager.GetString("btn_AddReceivers", resourceCulture);
            }
        }
        
        public static string btn_Approved {
            get {
                return ResourceManager.GetString("btn_Approved", resourceCulture);
            }
        }
        
        public static string btn_Archive {
            get {
                return ResourceManager.GetString("btn_Archive", resourceCulture);
            }
        }
        
        public static string btn_Back {
            get {
                return ResourceManager.GetString("btn_Back", resourceCulture);
            }
        }
        
        public static string btn_Browse {
            get {
                return ResourceManager.GetString("btn_Browse", resourceCulture);
            }
        }
        
        public static string btn_BulkConfiguration {
            get {
                return ResourceManager.GetString("btn_BulkConfiguration", resourceCulture);
            }
        }
        
        public static string btn_Calculate {
            get {
                return ResourceManager.GetString("btn_Calculate", resourceCulture);
            }
        }
        
        public static string btn_Cancel {
            get {
                return ResourceManager.GetString("btn_Cancel", resourceCulture);
            }
        }
        
        public static string btn_CarryForwardOrYearClosure {
            get {
                return ResourceManager.GetString("btn_CarryForwardOrYearClosure", resourceCulture);
            }
        }
        
        public static string btn_Clear {
            get {
                return ResourceManager.GetString("btn_Clear", resourceCulture);
            }
        }
        
        public static string btn_Collect {
            get {
                return ResourceManager.GetString("btn_Collect", resourceCulture);
            }
        }
        
        public static string btn_CreateYear {
            get {
                return ResourceManager.GetString("btn_CreateYear", resourceCulture);
            }
        }
        
        public static string btn_Delete {
            get {
                return ResourceManager.GetString("btn_Delete", resourceCulture);
            }
        }
        
        public static string btn_DeleteYearSettingYear {
            get {
                return ResourceManager.GetString("btn_DeleteYearSettingYear", resourceCulture);
            }
        }
        
        public static string btn_Enter {
            get {
                return ResourceManager.GetString("btn_Enter", resourceCulture);
            }
        }
        
        public static string btn_Export {
            get {
                return ResourceManager.GetString("btn_Export", resourceCulture);
            }
        }
        
        public static string btn_ExporttoExcel {
            get {
                return ResourceManager.GetString("btn_ExporttoExcel", resourceCulture);
            }
        }
        
        public static string btn_Forwarded {
            get {
                return ResourceManager.GetString("btn_Forwarded", resourceCulture);
            }
        }
        
        public static string btn_Go {
            get {
                return ResourceManager.GetString("btn_Go", resourceCulture);
            }
        }
        
        public static string btn_IndividualReprocess {
            get {
                return ResourceManager.GetString("btn_IndividualReprocess", resourceCulture);
            }
        }
        
        public static string btn_Leave_CalcualteDays {
            get {
                return ResourceManager.GetString("btn_Leave_CalcualteDays", resourceCulture);
            }
        }
        
        public static string btn_Leave_Quota {
            get {
                return ResourceManager.GetString("btn_Leave_Quota", resourceCulture);
            }
        }
        
        public static string btn_LevelwiseReprocess {
            get {
                return ResourceManager.GetString("btn_LevelwiseReprocess", resourceCulture);
            }
        }
        
        public static string btn_lnkTestEmail {
            get {
                return ResourceManager.GetString("btn_lnkTestEmail", resourceCulture);
            }
        }
        
        public static string btn_Logout {
            get {
                return ResourceManager.GetString("btn_Logout", resourceCulture);
            }
        }
        
        public static string btn_Modify {
            get {
                return ResourceManager.GetString("btn_Modify", resourceCulture);
            }
        }
        
        public static string btn_Moreplus {
            get {
                return ResourceManager.GetString("btn_Moreplus", resourceCulture);
            }
        }
        
        public static string btn_Next {
            get {
                return ResourceManager.GetString("btn_Next", resourceCulture);
            }
        }
        
        public static string btn_Ok {
            get {
                return ResourceManager.GetString("btn_Ok", resourceCulture);
            }
        }
        
        public static string btn_Pending {
            get {
                return ResourceManager.GetString("btn_Pending", resourceCulture);
            }
        }
        
        public static string btn_PermanentDelete {
            get {
                return ResourceManager.GetString("btn_PermanentDelete", resourceCulture);
            }
        }
        
        public static string btn_Preview {
            get {
                return ResourceManager.GetString("btn_Preview", resourceCulture);
            }
        }
        
        public static string btn_Process {
            get {
                return ResourceManager.GetString("btn_Process", resourceCulture);
            }
        }
        
        public static string btn_Reject {
            get {
                return ResourceManager.GetString("btn_Reject", resourceCulture);
            }
        }
        
        public static string btn_Reprocess {
            get {
                return ResourceManager.GetString("btn_Reprocess", resourceCulture);
            }
        }
        
        public static string btn_Reset {
            get {
                return ResourceManager.GetString("btn_Reset", resourceCulture);
            }
        }
        
        public static string btn_Restore {
            get {
                return ResourceManager.GetString("btn_Restore", resourceCulture);
            }
        }
        
        public static string btn_Save {
            get {
                return ResourceManager.GetString("btn_Save", resourceCulture);
            }
        }
        
        public static string btn_Search {
            get {
                return ResourceManager.GetString("btn_Search", resourceCulture);
            }
        }
        
        public static string btn_SetasCurrentYear {
            get {
                return ResourceManager.GetString("btn_SetasCurrentYear", resourceCulture);
            }
        }
        
        public static string btn_ShiftAllocationView {
            get {
                return ResourceManager.GetString("btn_ShiftAllocationView", resourceCulture);
            }
        }
        
        public static string btn_Upload {
            get {
                return ResourceManager.GetString("btn_Upload", resourceCulture);
            }
        }
        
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
    }
}
#pragma warning restore 1591
