#pragma warning disable 1591

namespace Resources {
    
    
    public partial class Resource_AR {
        
        public static string Alert_SelectDesignation {
            get {
                return ResourceManager.GetString("Alert_SelectDesignation", resourceCulture);
            }
        }
        
        public static string Alert_SelectDesignationEffectiveDate {
            get {
                return ResourceManager.GetString("Alert_SelectDesignationEffectiveDate", resourceCulture);
            }
        }
        
        public static string ALert_SelectdifferentFieldNamesintheDropdownLists {
            get {
                return ResourceManager.GetString("ALert_SelectdifferentFieldNamesintheDropdownLists", resourceCulture);
            }
        }
        
        public static string Alert_SelectDOB {
            get {
                return ResourceManager.GetString("Alert_SelectDOB", resourceCulture);
            }
        }
        
        public static string Alert_SelectDOJ {
            get {
                return ResourceManager.GetString("Alert_SelectDOJ", resourceCulture);
            }
        }
        
        public static string Alert_SelectDOJs {
            get {
                return ResourceManager.GetString("Alert_SelectDOJs", resourceCulture);
            }
        }
        
        public static string Alert_SelectDuration {
            get {
                return ResourceManager.GetString("Alert_SelectDuration", resourceCulture);
            }
        }
        
        public static string Alert_SelectDutyDate {
            get {
                return ResourceManager.GetString("Alert_SelectDutyDate", resourceCulture);
            }
        }
        
        public static string Alert_Selected_year_already_set_as_current_year {
            get {
                return ResourceManager.GetString("Alert_Selected_year_already_set_as_current_year", resourceCulture);
            }
        }
        
        public static string Alert_Selecteddataisnotindeletedstatus {
            get {
                return ResourceManager.GetString("Alert_Selecteddataisnotindeletedstatus", resourceCulture);
            }
        }
        
        public static string Alert_Selectedlanguagealreadycurrentlanguage {
            get {
                return ResourceManager.GetString("Alert_Selectedlanguagealreadycurrentlanguage", resourceCulture);
            }
        }
        
        public static string Alert_SelectedTemporaryWeekDaymodifiedSuccessfully {
            get {
                return ResourceManager.GetString("Alert_SelectedTemporaryWeekDaymodifiedSuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_SelectEffectiveDateforCategory {
            get {
                return ResourceManager.GetString("Alert_SelectEffectiveDateforCategory", resourceCulture);
            }
        }
        
        public static string Alert_SelectEffectiveDateforEmployeeType {
            get {
                return ResourceManager.GetString("Alert_SelectEffectiveDateforEmployeeType", resourceCulture);
            }
        }
        
        public static string Alert_SelectEffectiveDateforLevel {
            get {
                return ResourceManager.GetString("Alert_SelectEffectiveDateforLevel", resourceCulture);
            }
        }
        
        public static string Alert_SelectEmployeeCategory {
            get {
                return ResourceManager.GetString("Alert_SelectEmployeeCategory", resourceCulture);
            }
        }
        
        public static string Alert_SelectEmployeeType {
            get {
                return ResourceManager.GetString("Alert_SelectEmployeeType", resourceCulture);
            }
        }
        
        public static string Alert_SelectEndDate {
            get {
                return ResourceManager.GetString("Alert_SelectEndDate", resourceCulture);
            }
        }
        
        public static string Alert_SelectEndTime {
            get {
                return ResourceManager.GetString("Alert_SelectEndTime", resourceCulture);
            }
        }
        
        public static string Alert_SelectEntranceID {
            get {
                return ResourceManager.GetString("Alert_SelectEntranceID", resourceCulture);
            }
        }
        
        public static string Alert_SelectFieldsfromthefieldlist {
            get {
                return ResourceManager.GetString("Alert_SelectFieldsfromthefieldlist", resourceCulture);
            }
        }
        
        public static string Alert_SelectFileType {
            get {
                return ResourceManager.GetString("Alert_SelectFileType", resourceCulture);
            }
        }
        
        public static string Alert_Selectfirsthalfendtime {
            get {
                return ResourceManager.GetString("Alert_Selectfirsthalfendtime", resourceCulture);
            }
        }
        
        public static string Alert_Selectfirsthalfstarttime {
            get {
                return ResourceManager.GetString("Alert_Selectfirsthalfstarttime", resourceCulture);
            }
        }
        
        public static string Alert_SelectFromDate {
            get {
                return ResourceManager.GetString("Alert_SelectFromDate", resourceCulture);
            }
        }
        
        public static string Alert_SelectInActiveDateinOfficalTab {
            get {
                return ResourceManager.GetString("Alert_SelectInActiveDateinOfficalTab", resourceCulture);
            }
        }
        
        public static string Alert_SelectInDate {
            get {
                return ResourceManager.GetString("Alert_SelectInDate", resourceCulture);
            }
        }
        
        public static string Alert_SelectInPunchorOutPunchType {
            get {
                return ResourceManager.GetString("Alert_SelectInPunchorOutPunchType", resourceCulture);
            }
        }
        
        public static string Alert_SelectInPunchType {
            get {
                return ResourceManager.GetString("Alert_SelectInPunchType", resourceCulture);
            }
        }
        
        public static string Alert_SelectInTerminal {
            get {
                return ResourceManager.GetString("Alert_SelectInTerminal", resourceCulture);
            }
        }
        
        public static string Alert_SelectItemsToDelete {
            get {
                return ResourceManager.GetString("Alert_SelectItemsToDelete", resourceCulture);
            }
        }
        
        public static string Alert_SelectItemsToRestore {
            get {
                return ResourceManager.GetString("Alert_SelectItemsToRestore", resourceCulture);
            }
        }
        
        public static string Alert_SelectItemToApproved {
            get {
                return ResourceManager.GetString("Alert_SelectItemToApproved", resourceCulture);
            }
        }
        
        public static string Alert_SelectItemToForwarded {
            get {
                return ResourceManager.GetString("Alert_SelectItemToForwarded", resourceCulture);
            }
        }
        
        public static string Alert_SelectLanguage {
            get {
                return ResourceManager.GetString("Alert_SelectLanguage", resourceCulture);
            }
        }
        
        public static string Alert_SelectLeaveandLeaveTypeId {
            get {
                return ResourceManager.GetString("Alert_SelectLeaveandLeaveTypeId", resourceCulture);
            }
        }
        
        public static string Alert_Selectleavefromdate {
            get {
                return ResourceManager.GetString("Alert_Selectleavefromdate", resourceCulture);
            }
        }
        
        public static string Alert_SelectLeavePolicy {
            get {
                return ResourceManager.GetString("Alert_SelectLeavePolicy", resourceCulture);
            }
        }
        
        public static string Alert_Selectleavetodate {
            get {
                return ResourceManager.GetString("Alert_Selectleavetodate", resourceCulture);
            }
        }
        
        public static string Alert_SelectLessHoursLimitation {
            get {
                return ResourceManager.GetString("Alert_SelectLessHoursLimitation", resourceCulture);
            }
        }
        
        public static string Alert_SelectLevels_TempWeekday {
            get {
                return ResourceManager.GetString("Alert_SelectLevels_TempWeekday", resourceCulture);
            }
        }
        
        public static string Alert_SelectMonth {
            get {
                return ResourceManager.GetString("Alert_SelectMonth", resourceCulture);
            }
        }
        
        public static string Alert_SelectNotificationtriggeraftervalue {
            get {
                return ResourceManager.GetString("Alert_SelectNotificationtriggeraftervalue", resourceCulture);
            }
        }
        
        public static string Alert_SelectNotificationtriggereveryvalue {
            get {
                return ResourceManager.GetString("Alert_SelectNotificationtriggereveryvalue", resourceCulture);
            }
        }
        
        public static string Alert_SelectOrganizationlevel1 {
            get {
                return ResourceManager.GetString("Alert_SelectOrganizationlevel1", resourceCulture);
            }
        }
        
        public static string Alert_SelectorganizationlevelsEmployeeMaster {
            get {
                return ResourceManager.GetString("Alert_SelectorganizationlevelsEmployeeMaster", resourceCulture);
            }
        }
        
        public static string Alert_SelectOTCompOff {
            get {
                return ResourceManager.GetString("Alert_SelectOTCompOff", resourceCulture);
            }
        }
        
        public static string Alert_SelectOutPunchType {
            get {
                return ResourceManager.GetString("Alert_SelectOutPunchType", resourceCulture);
            }
        }
        
        public static string Alert_SelectOutPunchType1 {
            get {
                return ResourceManager.GetString("Alert_SelectOutPunchType1", resourceCulture);
            }
        }
        
        public static string Alert_SelectOutPunchTypes {
            get {
                return ResourceManager.GetString("Alert_SelectOutPunchTypes", resourceCulture);
            }
        }
        
        public static string Alert_SelectOutTerminal {
            get {
                return ResourceManager.GetString("Alert_SelectOutTerminal", resourceCulture);
            }
        }
        
        public static string Alert_SelectOverTimeCategory {
            get {
                return ResourceManager.GetString("Alert_SelectOverTimeCategory", resourceCulture);
            }
        }
        
        public static string Alert_SelectOvertimetype {
            get {
                return ResourceManager.GetString("Alert_SelectOvertimetype", resourceCulture);
            }
        }
        
        public static string Alert_SelectPunchType {
            get {
                return ResourceManager.GetString("Alert_SelectPunchType", resourceCulture);
            }
        }
        
        public static string ALert_SelectReaderNumber {
            get {
                return ResourceManager.GetString("ALert_SelectReaderNumber", resourceCulture);
            }
        }
        
        public static string Alert_SelectReligions {
            get {
                return ResourceManager.GetString("Alert_SelectReligions", resourceCulture);
            }
        }
        
        public static string Alert_Selectreportname {
            get {
                return ResourceManager.GetString("Alert_Selectreportname", resourceCulture);
            }
        }
        
        public static string Alert_Selectreportnamefirst {
            get {
                return ResourceManager.GetString("Alert_Selectreportnamefirst", resourceCulture);
            }
        }
        
        public static string Alert_Selectsecondhalfendtime {
            get {
                return ResourceManager.GetString("Alert_Selectsecondhalfendtime", resourceCulture);
            }
        }
        
        public static string Alert_Selectsecondhalfstarttime {
            get {
                return ResourceManager.GetString("Alert_Selectsecondhalfstarttime", resourceCulture);
            }
        }
        
        public static string Alert_SelectSheduleFrom {
            get {
                return ResourceManager.GetString("Alert_SelectSheduleFrom", resourceCulture);
            }
        }
        
        public static string Alert_SelectSheduleTo {
            get {
                return ResourceManager.GetString("Alert_SelectSheduleTo", resourceCulture);
            }
        }
        
        public static string Alert_SelectShift {
            get {
                return ResourceManager.GetString("Alert_SelectShift", resourceCulture);
            }
        }
        
        public static string Alert_SelectShift_TempWeekDay {
            get {
                return ResourceManager.GetString("Alert_SelectShift_TempWeekDay", resourceCulture);
            }
        }
        
        public static string Alert_Selectshiftdate {
            get {
                return ResourceManager.GetString("Alert_Selectshiftdate", resourceCulture);
            }
        }
        
        public static string Alert_SelectShiftPattern {
            get {
                return ResourceManager.GetString("Alert_SelectShiftPattern", resourceCulture);
            }
        }
        
        public static string Alert_SelectShiftRoaster {
            get {
                return ResourceManager.GetString("Alert_SelectShiftRoaster", resourceCulture);
            }
        }
        
        public static string Alert_SelectShiftToBeChanged {
            get {
                return ResourceManager.GetString("Alert_SelectShiftToBeChanged", resourceCulture);
            }
        }
        
        public static string Alert_SelectStartDate {
            get {
                return ResourceManager.GetString("Alert_SelectStartDate", resourceCulture);
            }
        }
        
        public static string Alert_SelectStartday {
            get {
                return ResourceManager.GetString("Alert_SelectStartday", resourceCulture);
            }
        }
        
        public static string Alert_SelectStartTime {
            get {
                return ResourceManager.GetString("Alert_SelectStartTime", resourceCulture);
            }
        }
        
        public static string Alert_SelectStatus {
            get {
                return ResourceManager.GetString("Alert_SelectStatus", resourceCulture);
            }
        }
        
        public static string Alert_SelectSuccessiveYear {
            get {
                return ResourceManager.GetString("Alert_SelectSuccessiveYear", resourceCulture);
            }
        }
        
        public static string Alert_SelectTags {
            get {
                return ResourceManager.GetString("Alert_SelectTags", resourceCulture);
            }
        }
        
        public static string Alert_SelecttheRouteName {
            get {
                return ResourceManager.GetString("Alert_SelecttheRouteName", resourceCulture);
            }
        }
        
        public static string Alert_SelectTime {
            get {
                return ResourceManager.GetString("Alert_SelectTime", resourceCulture);
            }
        }
        
        public static string Alert_SelectToDate {
            get {
                return ResourceManager.GetString("Alert_SelectToDate", resourceCulture);
            }
        }
        
        public static string Alert_SelectTransactionIdentifier {
            get {
                return ResourceManager.GetString("Alert_SelectTransactionIdentifier", resourceCulture);
            }
        }
        
        public static string Alert_SelectUserIdsToLogout {
            get {
                return ResourceManager.GetString("Alert_SelectUserIdsToLogout", resourceCulture);
            }
        }
        
        public static string Alert_SelectVaildLeavePolicy {
            get {
                return ResourceManager.GetString("Alert_SelectVaildLeavePolicy", resourceCulture);
            }
        }
        
        public static string Alert_SelectvalidFromDate {
            get {
                return ResourceManager.GetString("Alert_SelectvalidFromDate", resourceCulture);
            }
        }
        
        public static string ALert_SelectValidFromDateandToDate {
            get {
                return ResourceManager.GetString("ALert_SelectValidFromDateandToDate", resourceCulture);
            }
        }
        
        public static string Alert_Selectvalidfromsessionandtosession {
            get {
                return ResourceManager.GetString("Alert_Selectvalidfromsessionandtosession", resourceCulture);
            }
        }
        
        public static string Alert_SelectValidOptioninabove {
            get {
                return ResourceManager.GetString("Alert_SelectValidOptioninabove", resourceCulture);
            }
        }
        
        public static string Alert_SelectValidOptionThenClickSave {
            get {
                return ResourceManager.GetString("Alert_SelectValidOptionThenClickSave", resourceCulture);
            }
        }
        
        public static string Alert_SelectvalidPermissionDate {
            get {
                return ResourceManager.GetString("Alert_SelectvalidPermissionDate", resourceCulture);
            }
        }
        
        public static string Alert_SelectvalidPermissionFromDateandTime {
            get {
                return ResourceManager.GetString("Alert_SelectvalidPermissionFromDateandTime", resourceCulture);
            }
        }
        
        public static string Alert_SelectValidPermissionHours {
            get {
                return ResourceManager.GetString("Alert_SelectValidPermissionHours", resourceCulture);
            }
        }
        
        public static string Alert_SelectvalidToDate {
            get {
                return ResourceManager.GetString("Alert_SelectvalidToDate", resourceCulture);
            }
        }
        
        public static string Alert_SelectWeeklyoffDay {
            get {
                return ResourceManager.GetString("Alert_SelectWeeklyoffDay", resourceCulture);
            }
        }
        
        public static string Alert_SelectYear {
            get {
                return ResourceManager.GetString("Alert_SelectYear", resourceCulture);
            }
        }
        
        public static string Alert_SessionExpired {
            get {
                return ResourceManager.GetString("Alert_SessionExpired", resourceCulture);
            }
        }
        
        public static string Alert_Shift_Settings_saved_successfully {
            get {
                return ResourceManager.GetString("Alert_Shift_Settings_saved_successfully", resourceCulture);
            }
        }
        
        public static string Alert_ShiftAllocatedSuccessfully {
            get {
                return ResourceManager.GetString("Alert_ShiftAllocatedSuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_ShiftAllocatedSuccessfullyExceptEmployeewithShiftOverLapping {
            get {
                return ResourceManager.GetString("Alert_ShiftAllocatedSuccessfullyExceptEmployeewithShiftOverLapping", resourceCulture);
            }
        }
        
        public static string Alert_ShiftAllocationhasbeendeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_ShiftAllocationhasbeendeletedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_ShiftAllocationhasbeendeletedsuccessfullyexceptforthoseshifthasnotallocated {
            get {
                return ResourceManager.GetString("Alert_ShiftAllocationhasbeendeletedsuccessfullyexceptforthoseshifthasnotallocated", resourceCulture);
            }
        }
        
        public static string Alert_ShiftallocationisnotallowedforPreviousyearsetting {
            get {
                return ResourceManager.GetString("Alert_ShiftallocationisnotallowedforPreviousyearsetting", resourceCulture);
            }
        }
        
        public static string Alert_Shiftcannotbeallocatedformorethanyears {
            get {
                return ResourceManager.GetString("Alert_Shiftcannotbeallocatedformorethanyears", resourceCulture);
            }
        }
        
        public static string Alert_Shiftcannotbeexchangedforpastdays {
            get {
                return ResourceManager.GetString("Alert_Shiftcannotbeexchangedforpastdays", resourceCulture);
            }
        }
        
        public static string Alert_Shiftdeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Shiftdeletedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_ShiftEndTime {
            get {
                return ResourceManager.GetString("Alert_ShiftEndTime", resourceCulture);
            }
        }
        
        public static string Alert_ShiftExchangedSuccessfully {
            get {
                return ResourceManager.GetString("Alert_ShiftExchangedSuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_ShiftInDateTime {
            get {
                return ResourceManager.GetString("Alert_ShiftInDateTime", resourceCulture);
            }
        }
        
        public static string Alert_ShiftInTimeShouldbelessthanShiftOutTime {
            get {
                return ResourceManager.GetString("Alert_ShiftInTimeShouldbelessthanShiftOutTime", resourceCulture);
            }
        }
        
        public static string Alert_Shiftnamealreadyexists {
            get {
                return ResourceManager.GetString("Alert_Shiftnamealreadyexists", resourceCulture);
            }
        }
        
        public static string Alert_Shiftnotallocated {
            get {
                return ResourceManager.GetString("Alert_Shiftnotallocated", resourceCulture);
            }
        }
        
        public static string Alert_ShiftnotallocatedforemployeewithShiftOverLapping {
            get {
                return ResourceManager.GetString("Alert_ShiftnotallocatedforemployeewithShiftOverLapping", resourceCulture);
            }
        }
        
        public static string Alert_ShiftnotFound {
            get {
                return ResourceManager.GetString("Alert_ShiftnotFound", resourceCulture);
            }
        }
        
        public static string Alert_ShiftPatterndeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_ShiftPatterndeletedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_ShiftPatternrestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_ShiftPatternrestoredsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_ShiftPatternsavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_ShiftPatternsavedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_ShiftReAllocatedSucessfully {
            get {
                return ResourceManager.GetString("Alert_ShiftReAllocatedSucessfully", resourceCulture);
            }
        }
        
        public static string Alert_Shiftrestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Shiftrestoredsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_ShiftRosterAllocatedSuccessfully {
            get {
                return ResourceManager.GetString("Alert_ShiftRosterAllocatedSuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_ShiftRosterAllocatedSuccessfullyExceptEmployeewithShiftOverLapping {
            get {
                return ResourceManager.GetString("Alert_ShiftRosterAllocatedSuccessfullyExceptEmployeewithShiftOverLapping", resourceCulture);
            }
        }
        
        public static string Alert_Shiftrosteralreadyexists {
            get {
                return ResourceManager.GetString("Alert_Shiftrosteralreadyexists", resourceCulture);
            }
        }
        
        public static string Alert_Shiftrosterdeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Shiftrosterdeletedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_ShiftRosterNotAllocatedEmployeewithShiftOverLapping {
            get {
                return ResourceManager.GetString("Alert_ShiftRosterNotAllocatedEmployeewithShiftOverLapping", resourceCulture);
            }
        }
        
        public static string Alert_ShiftrosterRestoreFailed {
            get {
                return ResourceManager.GetString("Alert_ShiftrosterRestoreFailed", resourceCulture);
            }
        }
        
        public static string Alert_ShiftrosterRestoresuccessfully {
            get {
                return ResourceManager.GetString("Alert_ShiftrosterRestoresuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Shiftrostersavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Shiftrostersavedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Shiftsavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Shiftsavedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Shiftshortnamealreadyexists {
            get {
                return ResourceManager.GetString("Alert_Shiftshortnamealreadyexists", resourceCulture);
            }
        }
        
        public static string Alert_ShiftStartTime {
            get {
                return ResourceManager.GetString("Alert_ShiftStartTime", resourceCulture);
            }
        }
        
        public static string Alert_Shifttobechangedshouldnotbesameastheselectedshift {
            get {
                return ResourceManager.GetString("Alert_Shifttobechangedshouldnotbesameastheselectedshift", resourceCulture);
            }
        }
        
        public static string Alert_SMSGatewayConfigurationSavedSuccessfully {
            get {
                return ResourceManager.GetString("Alert_SMSGatewayConfigurationSavedSuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_SMSTemplatedisabledsuccessfully {
            get {
                return ResourceManager.GetString("Alert_SMSTemplatedisabledsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_SMSTemplateenabledsuccessfully {
            get {
                return ResourceManager.GetString("Alert_SMSTemplateenabledsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_SMSTemplateModifiedSuccessfully {
            get {
                return ResourceManager.GetString("Alert_SMSTemplateModifiedSuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_SorryyouarenotApprovalauthority {
            get {
                return ResourceManager.GetString("Alert_SorryyouarenotApprovalauthority", resourceCulture);
            }
        }
        
        public static string Alert_SorryyouarenotForwardingauthorityfortheselectedUser {
            get {
                return ResourceManager.GetString("Alert_SorryyouarenotForwardingauthorityfortheselectedUser", resourceCulture);
            }
        }
        
        public static string Alert_SpecifiedCardNoisnotcorrectPleaseverify {
            get {
                return ResourceManager.GetString("Alert_SpecifiedCardNoisnotcorrectPleaseverify", resourceCulture);
            }
        }
        
        public static string Alert_SpecifiedFlagisnotcorrectPleaseverify {
            get {
                return ResourceManager.GetString("Alert_SpecifiedFlagisnotcorrectPleaseverify", resourceCulture);
            }
        }
        
        public static string Alert_SpecifiedinputisnotcorrectPleaseverify {
            get {
                return ResourceManager.GetString("Alert_SpecifiedinputisnotcorrectPleaseverify", resourceCulture);
            }
        }
        
        public static string Alert_SpecifiedPunchTypeisnotcorrectPleaseverify {
            get {
                return ResourceManager.GetString("Alert_SpecifiedPunchTypeisnotcorrectPleaseverify", resourceCulture);
            }
        }
        
        public static string Alert_SpecifiedReaderNoisnotcorrectPleaseverify {
            get {
                return ResourceManager.GetString("Alert_SpecifiedReaderNoisnotcorrectPleaseverify", resourceCulture);
            }
        }
        
        public static string Alert_SpecifiedTableNameisnotcorrectPleaseverify {
            get {
                return ResourceManager.GetString("Alert_SpecifiedTableNameisnotcorrectPleaseverify", resourceCulture);
            }
        }
        
        public static string Alert_SpecifiedTransactionIdentifierisnotcorrectPleaseverify {
            get {
                return ResourceManager.GetString("Alert_SpecifiedTransactionIdentifierisnotcorrectPleaseverify", resourceCulture);
            }
        }
        
        public static string Alert_SpellPerYearShouldNotBeEmptyorZero {
            get {
                return ResourceManager.GetString("Alert_SpellPerYearShouldNotBeEmptyorZero", resourceCulture);
            }
        }
        
        public static string Alert_SpellsPerYearLesserThanAppDays {
            get {
                return ResourceManager.GetString("Alert_SpellsPerYearLesserThanAppDays", resourceCulture);
            }
        }
        
        public static string Alert_SpellYearNotEmpty {
            get {
                return ResourceManager.GetString("Alert_SpellYearNotEmpty", resourceCulture);
            }
        }
        
        public static string Alert_StartTime {
            get {
                return ResourceManager.GetString("Alert_StartTime", resourceCulture);
            }
        }
        
        public static string Alert_StartTimeEndTime {
            get {
                return ResourceManager.GetString("Alert_StartTimeEndTime", resourceCulture);
            }
        }
        
        public static string Alert_Statedeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Statedeletedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Statemodifiedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Statemodifiedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Staterestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Staterestoredsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Statesavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Statesavedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Stillyourlicenserequestisnotyetprocessed {
            get {
                return ResourceManager.GetString("Alert_Stillyourlicenserequestisnotyetprocessed", resourceCulture);
            }
        }
        
        public static string Alert_sureresettheDatabase {
            get {
                return ResourceManager.GetString("Alert_sureresettheDatabase", resourceCulture);
            }
        }
        
        public static string Alert_SureToCancel {
            get {
                return ResourceManager.GetString("Alert_SureToCancel", resourceCulture);
            }
        }
        
        public static string Alert_SureToExit {
            get {
                return ResourceManager.GetString("Alert_SureToExit", resourceCulture);
            }
        }
        
        public static string Alert_SureToExportData {
            get {
                return ResourceManager.GetString("Alert_SureToExportData", resourceCulture);
            }
        }
        
        public static string Alert_SureToLogout {
            get {
                return ResourceManager.GetString("Alert_SureToLogout", resourceCulture);
            }
        }
        
        public static string Alert_SwipeCardNumberAlreadyExists {
            get {
                return ResourceManager.GetString("Alert_SwipeCardNumberAlreadyExists", resourceCulture);
            }
        }
        
        public static string Alert_SwipesflagUpdatedSuccessfully {
            get {
                return ResourceManager.GetString("Alert_SwipesflagUpdatedSuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Templatefileisnotavailedinthesourcefile {
            get {
                return ResourceManager.GetString("Alert_Templatefileisnotavailedinthesourcefile", resourceCulture);
            }
        }
        
        public static string Alert_Templatenameshouldnotbeempty {
            get {
                return ResourceManager.GetString("Alert_Templatenameshouldnotbeempty", resourceCulture);
            }
        }
        
        public static string Alert_TemporaryWeekDaycannotbeadded {
            get {
                return ResourceManager.GetString("Alert_TemporaryWeekDaycannotbeadded", resourceCulture);
            }
        }
        
        public static string Alert_TemporaryWeekDaycannotbeModified {
            get {
                return ResourceManager.GetString("Alert_TemporaryWeekDaycannotbeModified", resourceCulture);
            }
        }
        
        public static string Alert_TemporaryWeekdayDeletedSuccessfully {
            get {
                return ResourceManager.GetString("Alert_TemporaryWeekdayDeletedSuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_TemporaryWeekdayRestoredSuccessfully {
            get {
                return ResourceManager.GetString("Alert_TemporaryWeekdayRestoredSuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_TemporaryWeekdaySavedSuccessfully {
            get {
                return ResourceManager.GetString("Alert_TemporaryWeekdaySavedSuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_TerminalDataTypedeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_TerminalDataTypedeletedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_TerminalDataTypemodifiedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_TerminalDataTypemodifiedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_TerminalDataTyperestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_TerminalDataTyperestoredsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_TerminalDataTypesavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_TerminalDataTypesavedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Terminaldeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Terminaldeletedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_TerminalIDAlreadyExists {
            get {
                return ResourceManager.GetString("Alert_TerminalIDAlreadyExists", resourceCulture);
            }
        }
        
        public static string Alert_TerminalIDNameAlreadyExists {
            get {
                return ResourceManager.GetString("Alert_TerminalIDNameAlreadyExists", resourceCulture);
            }
        }
        
        public static string Alert_Terminalmodifiedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Terminalmodifiedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Terminalrestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Terminalrestoredsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Terminalsavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Terminalsavedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Theleavedurationcrossestheleavepolicy {
            get {
                return ResourceManager.GetString("Alert_Theleavedurationcrossestheleavepolicy", resourceCulture);
            }
        }
        
        public static string Alert_Thereisnorecord {
            get {
                return ResourceManager.GetString("Alert_Thereisnorecord", resourceCulture);
            }
        }
        
        public static string Alert_Thereisnorecordinthefile {
            get {
                return ResourceManager.GetString("Alert_Thereisnorecordinthefile", resourceCulture);
            }
        }
        
        public static string Alert_ThereisnorecordintheImportfile {
            get {
                return ResourceManager.GetString("Alert_ThereisnorecordintheImportfile", resourceCulture);
            }
        }
        
        public static string Alert_ThereIsNoRecordInThisCategory {
            get {
                return ResourceManager.GetString("Alert_ThereIsNoRecordInThisCategory", resourceCulture);
            }
        }
        
        public static string Alert_Theselectedfileisnotlicensefile {
            get {
                return ResourceManager.GetString("Alert_Theselectedfileisnotlicensefile", resourceCulture);
            }
        }
        
        public static string Alert_Theselectedleveldoesnothaveemployeedetails {
            get {
                return ResourceManager.GetString("Alert_Theselectedleveldoesnothaveemployeedetails", resourceCulture);
            }
        }
    }
}
