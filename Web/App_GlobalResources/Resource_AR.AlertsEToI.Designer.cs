namespace Resources {
    public partial class Resource_AR {
        
        public static string Alert_EnterTimeToSend {
            get {
                return ResourceManager.GetString("Alert_EnterTimeToSend", resourceCulture);
            }
        }
        
        public static string Alert_EnterToDate {
            get {
                return ResourceManager.GetString("Alert_EnterToDate", resourceCulture);
            }
        }
        
        public static string Alert_EnterToMailIds {
            get {
                return ResourceManager.GetString("Alert_EnterToMailIds", resourceCulture);
            }
        }
        
        public static string Alert_EnterToTime {
            get {
                return ResourceManager.GetString("Alert_EnterToTime", resourceCulture);
            }
        }
        
        public static string Alert_EnterTransactionIdentifier {
            get {
                return ResourceManager.GetString("Alert_EnterTransactionIdentifier", resourceCulture);
            }
        }
        
        public static string Alert_EnterTransactionIdentifierFrom {
            get {
                return ResourceManager.GetString("Alert_EnterTransactionIdentifierFrom", resourceCulture);
            }
        }
        
        public static string Alert_EnterTransactionIdentifierTo {
            get {
                return ResourceManager.GetString("Alert_EnterTransactionIdentifierTo", resourceCulture);
            }
        }
        
        public static string Alert_EnterTransactionIndentifierValue {
            get {
                return ResourceManager.GetString("Alert_EnterTransactionIndentifierValue", resourceCulture);
            }
        }
        
        public static string Alert_EnterUserName {
            get {
                return ResourceManager.GetString("Alert_EnterUserName", resourceCulture);
            }
        }
        
        public static string Alert_Entervalid {
            get {
                return ResourceManager.GetString("Alert_Entervalid", resourceCulture);
            }
        }
        
        public static string Alert_EnterValidBonusLeaveQuota {
            get {
                return ResourceManager.GetString("Alert_EnterValidBonusLeaveQuota", resourceCulture);
            }
        }
        
        public static string Alert_EntervalidDailyMinimumWorkingHrs {
            get {
                return ResourceManager.GetString("Alert_EntervalidDailyMinimumWorkingHrs", resourceCulture);
            }
        }
        
        public static string Alert_EntervalidDatabaseConnectioninformation {
            get {
                return ResourceManager.GetString("Alert_EntervalidDatabaseConnectioninformation", resourceCulture);
            }
        }
        
        public static string Alert_EntervaliddatainOverTimeOnWorkingDays {
            get {
                return ResourceManager.GetString("Alert_EntervaliddatainOverTimeOnWorkingDays", resourceCulture);
            }
        }
        
        public static string Alert_EnterValidEmailId {
            get {
                return ResourceManager.GetString("Alert_EnterValidEmailId", resourceCulture);
            }
        }
        
        public static string Alert_EnterValidEmailIdinCcMailIds {
            get {
                return ResourceManager.GetString("Alert_EnterValidEmailIdinCcMailIds", resourceCulture);
            }
        }
        
        public static string Alert_EnterValidEmailIdinToMailIds {
            get {
                return ResourceManager.GetString("Alert_EnterValidEmailIdinToMailIds", resourceCulture);
            }
        }
        
        public static string Alert_EntervalidEndTime {
            get {
                return ResourceManager.GetString("Alert_EntervalidEndTime", resourceCulture);
            }
        }
        
        public static string Alert_EntervalidEndTimehhmm {
            get {
                return ResourceManager.GetString("Alert_EntervalidEndTimehhmm", resourceCulture);
            }
        }
        
        public static string Alert_EntervalidFaxnumber {
            get {
                return ResourceManager.GetString("Alert_EntervalidFaxnumber", resourceCulture);
            }
        }
        
        public static string Alert_EnterValidFromDate {
            get {
                return ResourceManager.GetString("Alert_EnterValidFromDate", resourceCulture);
            }
        }
        
        public static string Alert_EnterValidFromDate1 {
            get {
                return ResourceManager.GetString("Alert_EnterValidFromDate1", resourceCulture);
            }
        }
        
        public static string Alert_EnterValidFromTime {
            get {
                return ResourceManager.GetString("Alert_EnterValidFromTime", resourceCulture);
            }
        }
        
        public static string Alert_EntervalidGraceShiftIn {
            get {
                return ResourceManager.GetString("Alert_EntervalidGraceShiftIn", resourceCulture);
            }
        }
        
        public static string Alert_EntervalidGraceShiftOut {
            get {
                return ResourceManager.GetString("Alert_EntervalidGraceShiftOut", resourceCulture);
            }
        }
        
        public static string Alert_EnterValidLeaveTaken {
            get {
                return ResourceManager.GetString("Alert_EnterValidLeaveTaken", resourceCulture);
            }
        }
        
        public static string Alert_EntervalidLessHoursLimitation {
            get {
                return ResourceManager.GetString("Alert_EntervalidLessHoursLimitation", resourceCulture);
            }
        }
        
        public static string Alert_EntervalidMinimumExtraTimeForOT {
            get {
                return ResourceManager.GetString("Alert_EntervalidMinimumExtraTimeForOT", resourceCulture);
            }
        }
        
        public static string Alert_EntervalidMinimumWorkHours {
            get {
                return ResourceManager.GetString("Alert_EntervalidMinimumWorkHours", resourceCulture);
            }
        }
        
        public static string Alert_EntervalidMobilenumber {
            get {
                return ResourceManager.GetString("Alert_EntervalidMobilenumber", resourceCulture);
            }
        }
        
        public static string Alert_EntervalidNotificationtriggeraftervalue {
            get {
                return ResourceManager.GetString("Alert_EntervalidNotificationtriggeraftervalue", resourceCulture);
            }
        }
        
        public static string Alert_EntervalidNotificationtriggereveryvalue {
            get {
                return ResourceManager.GetString("Alert_EntervalidNotificationtriggereveryvalue", resourceCulture);
            }
        }
        
        public static string Alert_EntervalidNumberinNumberofdays {
            get {
                return ResourceManager.GetString("Alert_EntervalidNumberinNumberofdays", resourceCulture);
            }
        }
        
        public static string Alert_EnterValidPermissionHours {
            get {
                return ResourceManager.GetString("Alert_EnterValidPermissionHours", resourceCulture);
            }
        }
        
        public static string Alert_Entervalidphonenumber {
            get {
                return ResourceManager.GetString("Alert_Entervalidphonenumber", resourceCulture);
            }
        }
        
        public static string Alert_EntervalidRoundedAs {
            get {
                return ResourceManager.GetString("Alert_EntervalidRoundedAs", resourceCulture);
            }
        }
        
        public static string Alert_EntervalidStartTime {
            get {
                return ResourceManager.GetString("Alert_EntervalidStartTime", resourceCulture);
            }
        }
        
        public static string Alert_EntervalidTime {
            get {
                return ResourceManager.GetString("Alert_EntervalidTime", resourceCulture);
            }
        }
        
        public static string Alert_EntervalidTimecheckSuperAdminUserCredentials {
            get {
                return ResourceManager.GetString("Alert_EntervalidTimecheckSuperAdminUserCredentials", resourceCulture);
            }
        }
        
        public static string Alert_EnterValidToDate {
            get {
                return ResourceManager.GetString("Alert_EnterValidToDate", resourceCulture);
            }
        }
        
        public static string Alert_EnterValidToTime {
            get {
                return ResourceManager.GetString("Alert_EnterValidToTime", resourceCulture);
            }
        }
        
        public static string Alert_EnterValidWebAddress {
            get {
                return ResourceManager.GetString("Alert_EnterValidWebAddress", resourceCulture);
            }
        }
        
        public static string Alert_Entrancedeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Entrancedeletedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Entrancemodifiedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Entrancemodifiedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Entrancerestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Entrancerestoredsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Entrancesavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Entrancesavedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_ErrorinImporting_BulkConfiguration {
            get {
                return ResourceManager.GetString("Alert_ErrorinImporting_BulkConfiguration", resourceCulture);
            }
        }
        
        public static string Alert_ErrorinImportingEmployee {
            get {
                return ResourceManager.GetString("Alert_ErrorinImportingEmployee", resourceCulture);
            }
        }
        
        public static string Alert_Errorinretrivingdetails {
            get {
                return ResourceManager.GetString("Alert_Errorinretrivingdetails", resourceCulture);
            }
        }
        
        public static string Alert_ErrorinretrivingdetailsfromLeavepolicy {
            get {
                return ResourceManager.GetString("Alert_ErrorinretrivingdetailsfromLeavepolicy", resourceCulture);
            }
        }
        
        public static string Alert_ErrorinretrivingdetailsfromLeavepolicymodify {
            get {
                return ResourceManager.GetString("Alert_ErrorinretrivingdetailsfromLeavepolicymodify", resourceCulture);
            }
        }
        
        public static string Alert_Errorinretrivingdetailsfromspouse {
            get {
                return ResourceManager.GetString("Alert_Errorinretrivingdetailsfromspouse", resourceCulture);
            }
        }
        
        public static string Alert_ErrorinShiftImporting {
            get {
                return ResourceManager.GetString("Alert_ErrorinShiftImporting", resourceCulture);
            }
        }
        
        public static string Alert_ErrorinUploading {
            get {
                return ResourceManager.GetString("Alert_ErrorinUploading", resourceCulture);
            }
        }
        
        public static string Alert_Errorretrievingdata {
            get {
                return ResourceManager.GetString("Alert_Errorretrievingdata", resourceCulture);
            }
        }
        
        public static string Alert_ErrorretrievingdatafromAuthority {
            get {
                return ResourceManager.GetString("Alert_ErrorretrievingdatafromAuthority", resourceCulture);
            }
        }
        
        public static string Alert_Errorretrievingdatafromlookup {
            get {
                return ResourceManager.GetString("Alert_Errorretrievingdatafromlookup", resourceCulture);
            }
        }
        
        public static string Alert_ExporttoExcelisnotapplicableforHorizontalAttendanceType {
            get {
                return ResourceManager.GetString("Alert_ExporttoExcelisnotapplicableforHorizontalAttendanceType", resourceCulture);
            }
        }
        
        public static string Alert_Fileisimportedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Fileisimportedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_FileUploadedandDataareimportedSucessfully {
            get {
                return ResourceManager.GetString("Alert_FileUploadedandDataareimportedSucessfully", resourceCulture);
            }
        }
        
        public static string Alert_FillBackupPath {
            get {
                return ResourceManager.GetString("Alert_FillBackupPath", resourceCulture);
            }
        }
        
        public static string Alert_FillBonusLeaveQuota {
            get {
                return ResourceManager.GetString("Alert_FillBonusLeaveQuota", resourceCulture);
            }
        }
        
        public static string Alert_FillCardNumberFieldName {
            get {
                return ResourceManager.GetString("Alert_FillCardNumberFieldName", resourceCulture);
            }
        }
        
        public static string Alert_FillCardNumberFrom {
            get {
                return ResourceManager.GetString("Alert_FillCardNumberFrom", resourceCulture);
            }
        }
        
        public static string Alert_FillCardNumberTo {
            get {
                return ResourceManager.GetString("Alert_FillCardNumberTo", resourceCulture);
            }
        }
        
        public static string Alert_FillClosingTime {
            get {
                return ResourceManager.GetString("Alert_FillClosingTime", resourceCulture);
            }
        }
        
        public static string Alert_FillConnectionString {
            get {
                return ResourceManager.GetString("Alert_FillConnectionString", resourceCulture);
            }
        }
        
        public static string Alert_FillDateFieldName {
            get {
                return ResourceManager.GetString("Alert_FillDateFieldName", resourceCulture);
            }
        }
        
        public static string Alert_FillDateFrom {
            get {
                return ResourceManager.GetString("Alert_FillDateFrom", resourceCulture);
            }
        }
        
        public static string Alert_FillDateTimeFieldName {
            get {
                return ResourceManager.GetString("Alert_FillDateTimeFieldName", resourceCulture);
            }
        }
        
        public static string Alert_FillDateTimeFrom {
            get {
                return ResourceManager.GetString("Alert_FillDateTimeFrom", resourceCulture);
            }
        }
        
        public static string Alert_FillDateTimeTo {
            get {
                return ResourceManager.GetString("Alert_FillDateTimeTo", resourceCulture);
            }
        }
        
        public static string Alert_FillDateTo {
            get {
                return ResourceManager.GetString("Alert_FillDateTo", resourceCulture);
            }
        }
        
        public static string Alert_FillDelimiter {
            get {
                return ResourceManager.GetString("Alert_FillDelimiter", resourceCulture);
            }
        }
        
        public static string Alert_FillDelimiterBackupPath {
            get {
                return ResourceManager.GetString("Alert_FillDelimiterBackupPath", resourceCulture);
            }
        }
        
        public static string Alert_FillDelimiterSourcePath {
            get {
                return ResourceManager.GetString("Alert_FillDelimiterSourcePath", resourceCulture);
            }
        }
        
        public static string Alert_FillDetails {
            get {
                return ResourceManager.GetString("Alert_FillDetails", resourceCulture);
            }
        }
        
        public static string Alert_FillEmployee1Code {
            get {
                return ResourceManager.GetString("Alert_FillEmployee1Code", resourceCulture);
            }
        }
        
        public static string Alert_FillEmployee2Code {
            get {
                return ResourceManager.GetString("Alert_FillEmployee2Code", resourceCulture);
            }
        }
        
        public static string Alert_FillFromToDate {
            get {
                return ResourceManager.GetString("Alert_FillFromToDate", resourceCulture);
            }
        }
        
        public static string Alert_FillInDate {
            get {
                return ResourceManager.GetString("Alert_FillInDate", resourceCulture);
            }
        }
        
        public static string Alert_FillInTime {
            get {
                return ResourceManager.GetString("Alert_FillInTime", resourceCulture);
            }
        }
        
        public static string Alert_FillLeavePolicy {
            get {
                return ResourceManager.GetString("Alert_FillLeavePolicy", resourceCulture);
            }
        }
        
        public static string Alert_FillNumberOfFieldsPath {
            get {
                return ResourceManager.GetString("Alert_FillNumberOfFieldsPath", resourceCulture);
            }
        }
        
        public static string Alert_FillPunchTypeFieldName {
            get {
                return ResourceManager.GetString("Alert_FillPunchTypeFieldName", resourceCulture);
            }
        }
        
        public static string Alert_FillPunchTypeFrom {
            get {
                return ResourceManager.GetString("Alert_FillPunchTypeFrom", resourceCulture);
            }
        }
        
        public static string Alert_FillPunchTypeTo {
            get {
                return ResourceManager.GetString("Alert_FillPunchTypeTo", resourceCulture);
            }
        }
        
        public static string Alert_FillRawDataFormat {
            get {
                return ResourceManager.GetString("Alert_FillRawDataFormat", resourceCulture);
            }
        }
        
        public static string Alert_FillReaderNumberFieldName {
            get {
                return ResourceManager.GetString("Alert_FillReaderNumberFieldName", resourceCulture);
            }
        }
        
        public static string Alert_FillReaderNumberFrom {
            get {
                return ResourceManager.GetString("Alert_FillReaderNumberFrom", resourceCulture);
            }
        }
        
        public static string Alert_FillReaderNumberTo {
            get {
                return ResourceManager.GetString("Alert_FillReaderNumberTo", resourceCulture);
            }
        }
        
        public static string Alert_FillReasons {
            get {
                return ResourceManager.GetString("Alert_FillReasons", resourceCulture);
            }
        }
        
        public static string Alert_FillSourcePath {
            get {
                return ResourceManager.GetString("Alert_FillSourcePath", resourceCulture);
            }
        }
        
        public static string Alert_FillStartDateandEndDate {
            get {
                return ResourceManager.GetString("Alert_FillStartDateandEndDate", resourceCulture);
            }
        }
        
        public static string Alert_FillTableName {
            get {
                return ResourceManager.GetString("Alert_FillTableName", resourceCulture);
            }
        }
        
        public static string Alert_FillTimeFieldName {
            get {
                return ResourceManager.GetString("Alert_FillTimeFieldName", resourceCulture);
            }
        }
        
        public static string Alert_FillTimeFrom {
            get {
                return ResourceManager.GetString("Alert_FillTimeFrom", resourceCulture);
            }
        }
        
        public static string Alert_FillTimeTo {
            get {
                return ResourceManager.GetString("Alert_FillTimeTo", resourceCulture);
            }
        }
        
        public static string Alert_FillWeekdayFromDate {
            get {
                return ResourceManager.GetString("Alert_FillWeekdayFromDate", resourceCulture);
            }
        }
        
        public static string Alert_FillWeekdayToDate {
            get {
                return ResourceManager.GetString("Alert_FillWeekdayToDate", resourceCulture);
            }
        }
        
        public static string Alert_FirstBreakTimeNotEqualToSecondBreakTime {
            get {
                return ResourceManager.GetString("Alert_FirstBreakTimeNotEqualToSecondBreakTime", resourceCulture);
            }
        }
        
        public static string Alert_FirstBreakTimeNotEqualToThirdBreakTime {
            get {
                return ResourceManager.GetString("Alert_FirstBreakTimeNotEqualToThirdBreakTime", resourceCulture);
            }
        }
        
        public static string Alert_FirstHalfEndTimeandShiftInTimeshouldnotbeequal {
            get {
                return ResourceManager.GetString("Alert_FirstHalfEndTimeandShiftInTimeshouldnotbeequal", resourceCulture);
            }
        }
        
        public static string Alert_FirstHalfStartTimeShouldbelessthanFirstHalfEndTime {
            get {
                return ResourceManager.GetString("Alert_FirstHalfStartTimeShouldbelessthanFirstHalfEndTime", resourceCulture);
            }
        }
        
        public static string Alert_Flexible_flag_Updated_Successfully {
            get {
                return ResourceManager.GetString("Alert_Flexible_flag_Updated_Successfully", resourceCulture);
            }
        }
        
        public static string Alert_Flexible_hours_not_set_to_the_Company {
            get {
                return ResourceManager.GetString("Alert_Flexible_hours_not_set_to_the_Company", resourceCulture);
            }
        }
        
        public static string Alert_forallemployees {
            get {
                return ResourceManager.GetString("Alert_forallemployees", resourceCulture);
            }
        }
        
        public static string Alert_From_Date_Should_be_lesser_than_To_date {
            get {
                return ResourceManager.GetString("Alert_From_Date_Should_be_lesser_than_To_date", resourceCulture);
            }
        }
        
        public static string Alert_From_Date_Should_not_be_lesser_than_current_date {
            get {
                return ResourceManager.GetString("Alert_From_Date_Should_not_be_lesser_than_current_date", resourceCulture);
            }
        }
        
        public static string Alert_FromAndEndTime {
            get {
                return ResourceManager.GetString("Alert_FromAndEndTime", resourceCulture);
            }
        }
        
        public static string Alert_Fromdate {
            get {
                return ResourceManager.GetString("Alert_Fromdate", resourceCulture);
            }
        }
        
        public static string Alert_FromDateLessThanToDate {
            get {
                return ResourceManager.GetString("Alert_FromDateLessThanToDate", resourceCulture);
            }
        }
        
        public static string Alert_FromdateshouldbelessthantoTodate {
            get {
                return ResourceManager.GetString("Alert_FromdateshouldbelessthantoTodate", resourceCulture);
            }
        }
        
        public static string Alert_FromDateShouldLesser {
            get {
                return ResourceManager.GetString("Alert_FromDateShouldLesser", resourceCulture);
            }
        }
        
        public static string Alert_FromSession {
            get {
                return ResourceManager.GetString("Alert_FromSession", resourceCulture);
            }
        }
        
        public static string Alert_FromTimeGreater {
            get {
                return ResourceManager.GetString("Alert_FromTimeGreater", resourceCulture);
            }
        }
        
        public static string Alert_gg {
            get {
                return ResourceManager.GetString("Alert_gg", resourceCulture);
            }
        }
        
        public static string Alert_GiveABreakTime {
            get {
                return ResourceManager.GetString("Alert_GiveABreakTime", resourceCulture);
            }
        }
        
        public static string Alert_GivenEndTimeshouldbegreaterthancurrentStartTimePleaseverify {
            get {
                return ResourceManager.GetString("Alert_GivenEndTimeshouldbegreaterthancurrentStartTimePleaseverify", resourceCulture);
            }
        }
        
        public static string Alert_GivenEndTimeshouldbelesserthanoneminuteofnextStartTimePleaseverify {
            get {
                return ResourceManager.GetString("Alert_GivenEndTimeshouldbelesserthanoneminuteofnextStartTimePleaseverify", resourceCulture);
            }
        }
        
        public static string Alert_GivenStartTimeshouldbegreaterthanoneminuteofpreviousEndTimePleaseverify {
            get {
                return ResourceManager.GetString("Alert_GivenStartTimeshouldbegreaterthanoneminuteofpreviousEndTimePleaseverify", resourceCulture);
            }
        }
        
        public static string Alert_GivenStartTimeshouldbelesserthancurrentEndTimePleaseverify {
            get {
                return ResourceManager.GetString("Alert_GivenStartTimeshouldbelesserthancurrentEndTimePleaseverify", resourceCulture);
            }
        }
        
        public static string Alert_Gradedeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Gradedeletedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Grademodifiedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Grademodifiedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Graderestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Graderestoredsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Gradesavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Gradesavedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Groupnamealreadyexists {
            get {
                return ResourceManager.GetString("Alert_Groupnamealreadyexists", resourceCulture);
            }
        }
        
        public static string Alert_Halfdayisnotallowed {
            get {
                return ResourceManager.GetString("Alert_Halfdayisnotallowed", resourceCulture);
            }
        }
        
        public static string Alert_HDOTHoursIncorrect {
            get {
                return ResourceManager.GetString("Alert_HDOTHoursIncorrect", resourceCulture);
            }
        }
        
        public static string Alert_HDOTHoursMissed {
            get {
                return ResourceManager.GetString("Alert_HDOTHoursMissed", resourceCulture);
            }
        }
        
        public static string Alert_Holiday_FillDescription {
            get {
                return ResourceManager.GetString("Alert_Holiday_FillDescription", resourceCulture);
            }
        }
        
        public static string Alert_Holiday_SelectHolidayType {
            get {
                return ResourceManager.GetString("Alert_Holiday_SelectHolidayType", resourceCulture);
            }
        }
        
        public static string Alert_Holiday_Setting_Saved_Successfully {
            get {
                return ResourceManager.GetString("Alert_Holiday_Setting_Saved_Successfully", resourceCulture);
            }
        }
        
        public static string Alert_Holidaydeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Holidaydeletedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Holidayhasbeendeclaredalready {
            get {
                return ResourceManager.GetString("Alert_Holidayhasbeendeclaredalready", resourceCulture);
            }
        }
        
        public static string Alert_Holidaymodifiedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Holidaymodifiedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_HolidayOTHours {
            get {
                return ResourceManager.GetString("Alert_HolidayOTHours", resourceCulture);
            }
        }
        
        public static string Alert_Holidayrestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Holidayrestoredsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Holidaysavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Holidaysavedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_HoursIncorrect {
            get {
                return ResourceManager.GetString("Alert_HoursIncorrect", resourceCulture);
            }
        }
        
        public static string Alert_ImportNotSuccessed {
            get {
                return ResourceManager.GetString("Alert_ImportNotSuccessed", resourceCulture);
            }
        }
        
        public static string Alert_ImportSuccessed {
            get {
                return ResourceManager.GetString("Alert_ImportSuccessed", resourceCulture);
            }
        }
        
        public static string Alert_ImportSuccessedWithEmployees {
            get {
                return ResourceManager.GetString("Alert_ImportSuccessedWithEmployees", resourceCulture);
            }
        }
        
        public static string Alert_ImportthevalidCSVfile {
            get {
                return ResourceManager.GetString("Alert_ImportthevalidCSVfile", resourceCulture);
            }
        }
        
        public static string Alert_IncorrectdateformatDDMONYYYY {
            get {
                return ResourceManager.GetString("Alert_IncorrectdateformatDDMONYYYY", resourceCulture);
            }
        }
        
        public static string Alert_IncorrectdateformatDDMOYYYY {
            get {
                return ResourceManager.GetString("Alert_IncorrectdateformatDDMOYYYY", resourceCulture);
            }
        }
        
        public static string Alert_IncorrectPassword {
            get {
                return ResourceManager.GetString("Alert_IncorrectPassword", resourceCulture);
            }
        }
        
        public static string Alert_InDateandTimeisgreaterthanOutDateandTimefor {
            get {
                return ResourceManager.GetString("Alert_InDateandTimeisgreaterthanOutDateandTimefor", resourceCulture);
            }
        }
        
        public static string Alert_INpunchtypeshouldbecreatedinpunchtypemaster {
            get {
                return ResourceManager.GetString("Alert_INpunchtypeshouldbecreatedinpunchtypemaster", resourceCulture);
            }
        }
        
        public static string Alert_Insert {
            get {
                return ResourceManager.GetString("Alert_Insert", resourceCulture);
            }
        }
        
        public static string Alert_Internetconnectionwillnotbeavailable {
            get {
                return ResourceManager.GetString("Alert_Internetconnectionwillnotbeavailable", resourceCulture);
            }
        }
        
        public static string Alert_InTimeCorrectFormat {
            get {
                return ResourceManager.GetString("Alert_InTimeCorrectFormat", resourceCulture);
            }
        }
        
        public static string Alert_Invalid_Year_Setting {
            get {
                return ResourceManager.GetString("Alert_Invalid_Year_Setting", resourceCulture);
            }
        }
        
        public static string Alert_InvalidAnniversaryDate {
            get {
                return ResourceManager.GetString("Alert_InvalidAnniversaryDate", resourceCulture);
            }
        }
        
        public static string Alert_InvalidAppAfterDays {
            get {
                return ResourceManager.GetString("Alert_InvalidAppAfterDays", resourceCulture);
            }
        }
        
        public static string Alert_InvalidAppDays {
            get {
                return ResourceManager.GetString("Alert_InvalidAppDays", resourceCulture);
            }
        }
        
        public static string Alert_InvalidBreakTimings {
            get {
                return ResourceManager.GetString("Alert_InvalidBreakTimings", resourceCulture);
            }
        }
        
        public static string Alert_InvalidBreaTime {
            get {
                return ResourceManager.GetString("Alert_InvalidBreaTime", resourceCulture);
            }
        }
        
        public static string Alert_InvalidCalcFactor {
            get {
                return ResourceManager.GetString("Alert_InvalidCalcFactor", resourceCulture);
            }
        }
        
        public static string Alert_InvalidChildDOB {
            get {
                return ResourceManager.GetString("Alert_InvalidChildDOB", resourceCulture);
            }
        }
        
        public static string Alert_InvalidConnectionStringPleaseverify {
            get {
                return ResourceManager.GetString("Alert_InvalidConnectionStringPleaseverify", resourceCulture);
            }
        }
        
        public static string Alert_InValidDate {
            get {
                return ResourceManager.GetString("Alert_InValidDate", resourceCulture);
            }
        }
        
        public static string Alert_Invaliddateentry {
            get {
                return ResourceManager.GetString("Alert_Invaliddateentry", resourceCulture);
            }
        }
        
        public static string Alert_InvalidDOB {
            get {
                return ResourceManager.GetString("Alert_InvalidDOB", resourceCulture);
            }
        }
        
        public static string Alert_InvalidDOBRecord {
            get {
                return ResourceManager.GetString("Alert_InvalidDOBRecord", resourceCulture);
            }
        }
        
        public static string Alert_InvalidDOJ {
            get {
                return ResourceManager.GetString("Alert_InvalidDOJ", resourceCulture);
            }
        }
        
        public static string Alert_InvalidEmail {
            get {
                return ResourceManager.GetString("Alert_InvalidEmail", resourceCulture);
            }
        }
        
        public static string Alert_InvalidEmployeeCode {
            get {
                return ResourceManager.GetString("Alert_InvalidEmployeeCode", resourceCulture);
            }
        }
        
        public static string Alert_Invalidentry {
            get {
                return ResourceManager.GetString("Alert_Invalidentry", resourceCulture);
            }
        }
        
        public static string Alert_InvalidFileBackupPath {
            get {
                return ResourceManager.GetString("Alert_InvalidFileBackupPath", resourceCulture);
            }
        }
        
        public static string Alert_InvalidFileSourcePath {
            get {
                return ResourceManager.GetString("Alert_InvalidFileSourcePath", resourceCulture);
            }
        }
        
        public static string Alert_InvalidInDateandTimeforEmpID {
            get {
                return ResourceManager.GetString("Alert_InvalidInDateandTimeforEmpID", resourceCulture);
            }
        }
        
        public static string Alert_InvalidMaxAccDays {
            get {
                return ResourceManager.GetString("Alert_InvalidMaxAccDays", resourceCulture);
            }
        }
        
        public static string Alert_InvalidMaxDaysPerSpell {
            get {
                return ResourceManager.GetString("Alert_InvalidMaxDaysPerSpell", resourceCulture);
            }
        }
        
        public static string ALert_InvalidMaxLOP {
            get {
                return ResourceManager.GetString("ALert_InvalidMaxLOP", resourceCulture);
            }
        }
        
        public static string Alert_InvalidMinDaysPerSpell {
            get {
                return ResourceManager.GetString("Alert_InvalidMinDaysPerSpell", resourceCulture);
            }
        }
        
        public static string ALert_InvalidMinWorkDays {
            get {
                return ResourceManager.GetString("ALert_InvalidMinWorkDays", resourceCulture);
            }
        }
        
        public static string Alert_Invalidmonthentry {
            get {
                return ResourceManager.GetString("Alert_Invalidmonthentry", resourceCulture);
            }
        }
        
        public static string Alert_InvalidPassportExpiryDate {
            get {
                return ResourceManager.GetString("Alert_InvalidPassportExpiryDate", resourceCulture);
            }
        }
        
        public static string Alert_InvalidScheduleFromDate {
            get {
                return ResourceManager.GetString("Alert_InvalidScheduleFromDate", resourceCulture);
            }
        }
        
        public static string Alert_InvalidScheduleToDate {
            get {
                return ResourceManager.GetString("Alert_InvalidScheduleToDate", resourceCulture);
            }
        }
        
        public static string Alert_InvalidShiftandShiftHalfTimes {
            get {
                return ResourceManager.GetString("Alert_InvalidShiftandShiftHalfTimes", resourceCulture);
            }
        }
        
        public static string Alert_InvalidSpouseDOB {
            get {
                return ResourceManager.GetString("Alert_InvalidSpouseDOB", resourceCulture);
            }
        }
        
        public static string Alert_InValidTime {
            get {
                return ResourceManager.GetString("Alert_InValidTime", resourceCulture);
            }
        }
        
        public static string Alert_InValidTimeFormat {
            get {
                return ResourceManager.GetString("Alert_InValidTimeFormat", resourceCulture);
            }
        }
        
        public static string Alert_Invalidtimeformat1 {
            get {
                return ResourceManager.GetString("Alert_Invalidtimeformat1", resourceCulture);
            }
        }
        
        public static string Alert_InvalidTimeFormat2 {
            get {
                return ResourceManager.GetString("Alert_InvalidTimeFormat2", resourceCulture);
            }
        }
    }
}
