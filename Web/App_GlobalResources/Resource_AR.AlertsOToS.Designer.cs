namespace Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resource_AR {
        
        public static string Alert_OutDate {
            get {
                return ResourceManager.GetString("Alert_OutDate", resourceCulture);
            }
        }
        
        public static string Alert_OUTpunchtypeshouldbecreatedinpunchtypemaster {
            get {
                return ResourceManager.GetString("Alert_OUTpunchtypeshouldbecreatedinpunchtypemaster", resourceCulture);
            }
        }
        
        public static string Alert_OutTime {
            get {
                return ResourceManager.GetString("Alert_OutTime", resourceCulture);
            }
        }
        
        public static string Alert_OverTimetypealreadyexists {
            get {
                return ResourceManager.GetString("Alert_OverTimetypealreadyexists", resourceCulture);
            }
        }
        
        public static string Alert_OverTimetypedeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_OverTimetypedeletedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_OverTimeTypemodifiedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_OverTimeTypemodifiedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_OverTimetyperestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_OverTimetyperestoredsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_OverTimetypesavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_OverTimetypesavedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_PackageAssignmentSuccessfully {
            get {
                return ResourceManager.GetString("Alert_PackageAssignmentSuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_PackageCreationSuccessfully {
            get {
                return ResourceManager.GetString("Alert_PackageCreationSuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_PackageNameAlreadyExists {
            get {
                return ResourceManager.GetString("Alert_PackageNameAlreadyExists", resourceCulture);
            }
        }
        
        public static string Alert_PassExpiryDateGreaterThanDOB {
            get {
                return ResourceManager.GetString("Alert_PassExpiryDateGreaterThanDOB", resourceCulture);
            }
        }
        
        public static string ALert_PasswordAndConfirmNotMatch {
            get {
                return ResourceManager.GetString("ALert_PasswordAndConfirmNotMatch", resourceCulture);
            }
        }
        
        public static string Alert_Passwordchangedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Passwordchangedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Passwordshouldbeatleast5character {
            get {
                return ResourceManager.GetString("Alert_Passwordshouldbeatleast5character", resourceCulture);
            }
        }
        
        public static string Alert_Pastentriesarenotallowed {
            get {
                return ResourceManager.GetString("Alert_Pastentriesarenotallowed", resourceCulture);
            }
        }
        
        public static string Alert_PatternNameAlreadyExists {
            get {
                return ResourceManager.GetString("Alert_PatternNameAlreadyExists", resourceCulture);
            }
        }
        
        public static string Alert_PermissionApplicationCancelled {
            get {
                return ResourceManager.GetString("Alert_PermissionApplicationCancelled", resourceCulture);
            }
        }
        
        public static string Alert_PermissionApplicationCancelledEmailnotsent {
            get {
                return ResourceManager.GetString("Alert_PermissionApplicationCancelledEmailnotsent", resourceCulture);
            }
        }
        
        public static string Alert_PermissionApplicationDeleted {
            get {
                return ResourceManager.GetString("Alert_PermissionApplicationDeleted", resourceCulture);
            }
        }
        
        public static string Alert_PermissionApplicationsaved {
            get {
                return ResourceManager.GetString("Alert_PermissionApplicationsaved", resourceCulture);
            }
        }
        
        public static string Alert_PermissionApplicationSavedbutSMSisnottriggered {
            get {
                return ResourceManager.GetString("Alert_PermissionApplicationSavedbutSMSisnottriggered", resourceCulture);
            }
        }
        
        public static string Alert_PermissionApplicationsavedEmailnotsent {
            get {
                return ResourceManager.GetString("Alert_PermissionApplicationsavedEmailnotsent", resourceCulture);
            }
        }
        
        public static string Alert_PermissionApplicationsavedEmailnotsent_Bulk {
            get {
                return ResourceManager.GetString("Alert_PermissionApplicationsavedEmailnotsent_Bulk", resourceCulture);
            }
        }
        
        public static string Alert_PermissionApplicationsavedEmailnotsent_BulkSanction {
            get {
                return ResourceManager.GetString("Alert_PermissionApplicationsavedEmailnotsent_BulkSanction", resourceCulture);
            }
        }
        
        public static string Alert_PermissionApplicationsavedEmailnotsent1 {
            get {
                return ResourceManager.GetString("Alert_PermissionApplicationsavedEmailnotsent1", resourceCulture);
            }
        }
        
        public static string Alert_PermissionApplicationsavedEmailnotsentSanction {
            get {
                return ResourceManager.GetString("Alert_PermissionApplicationsavedEmailnotsentSanction", resourceCulture);
            }
        }
        
        public static string Alert_PermissionApplicationsavedSanction {
            get {
                return ResourceManager.GetString("Alert_PermissionApplicationsavedSanction", resourceCulture);
            }
        }
        
        public static string Alert_PermissionEntryispresentforthisdurationfor {
            get {
                return ResourceManager.GetString("Alert_PermissionEntryispresentforthisdurationfor", resourceCulture);
            }
        }
        
        public static string Alert_PermissionHoursdoesnotfallinsidetheshift {
            get {
                return ResourceManager.GetString("Alert_PermissionHoursdoesnotfallinsidetheshift", resourceCulture);
            }
        }
        
        public static string Alert_PermissionHoursEmpty {
            get {
                return ResourceManager.GetString("Alert_PermissionHoursEmpty", resourceCulture);
            }
        }
        
        public static string Alert_PermissionHoursfallsonWeeklyOffGlobalHoliday {
            get {
                return ResourceManager.GetString("Alert_PermissionHoursfallsonWeeklyOffGlobalHoliday", resourceCulture);
            }
        }
        
        public static string ALert_PermissionHoursfallwiththeshiftbreaktimes {
            get {
                return ResourceManager.GetString("ALert_PermissionHoursfallwiththeshiftbreaktimes", resourceCulture);
            }
        }
        
        public static string Alert_PermissionHoursNotdefinedforthisemployee {
            get {
                return ResourceManager.GetString("Alert_PermissionHoursNotdefinedforthisemployee", resourceCulture);
            }
        }
        
        public static string ALert_PermissionHoursShouldNotInNegativeHours {
            get {
                return ResourceManager.GetString("ALert_PermissionHoursShouldNotInNegativeHours", resourceCulture);
            }
        }
        
        public static string ALert_Permissionshouldnotbeappliedbeforedateofjoining {
            get {
                return ResourceManager.GetString("ALert_Permissionshouldnotbeappliedbeforedateofjoining", resourceCulture);
            }
        }
        
        public static string Alert_PhoneNumber {
            get {
                return ResourceManager.GetString("Alert_PhoneNumber", resourceCulture);
            }
        }
        
        public static string Alert_Pleasebrowsethelicensefile {
            get {
                return ResourceManager.GetString("Alert_Pleasebrowsethelicensefile", resourceCulture);
            }
        }
        
        public static string Alert_PleasechecktheCompOffEligibleallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasechecktheCompOffEligibleallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasechecktheDateOfBirthFormat {
            get {
                return ResourceManager.GetString("Alert_PleasechecktheDateOfBirthFormat", resourceCulture);
            }
        }
        
        public static string Alert_PleasechecktheDateOfBirthRecordFormat {
            get {
                return ResourceManager.GetString("Alert_PleasechecktheDateOfBirthRecordFormat", resourceCulture);
            }
        }
        
        public static string Alert_PleasechecktheDateOfjoiningFormat {
            get {
                return ResourceManager.GetString("Alert_PleasechecktheDateOfjoiningFormat", resourceCulture);
            }
        }
        
        public static string Alert_PleasechecktheDateOfjoiningFormat1 {
            get {
                return ResourceManager.GetString("Alert_PleasechecktheDateOfjoiningFormat1", resourceCulture);
            }
        }
        
        public static string Alert_PleasechecktheEmployeeStatusallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasechecktheEmployeeStatusallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasechecktheESIallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasechecktheESIallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasechecktheGenderforallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasechecktheGenderforallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasechecktheHostelallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasechecktheHostelallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasechecktheIsDeletedallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasechecktheIsDeletedallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasechecktheOTEligibleallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasechecktheOTEligibleallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasecheckthePassportExpireDateFormat {
            get {
                return ResourceManager.GetString("Alert_PleasecheckthePassportExpireDateFormat", resourceCulture);
            }
        }
        
        public static string Alert_PleasecheckthePFEligibleallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasecheckthePFEligibleallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasechecktheReportExcludeallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasechecktheReportExcludeallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasechecktheVisaExpireDateFormat {
            get {
                return ResourceManager.GetString("Alert_PleasechecktheVisaExpireDateFormat", resourceCulture);
            }
        }
        
        public static string Alert_PleaseEnterNumberofSuccessiveDays {
            get {
                return ResourceManager.GetString("Alert_PleaseEnterNumberofSuccessiveDays", resourceCulture);
            }
        }
        
        public static string Alert_PleaseEnterSearchDetails {
            get {
                return ResourceManager.GetString("Alert_PleaseEnterSearchDetails", resourceCulture);
            }
        }
        
        public static string Alert_PleaseentervalidDateandTime {
            get {
                return ResourceManager.GetString("Alert_PleaseentervalidDateandTime", resourceCulture);
            }
        }
        
        public static string Alert_Pleasefill {
            get {
                return ResourceManager.GetString("Alert_Pleasefill", resourceCulture);
            }
        }
        
        public static string Alert_PleasefillContactAddressforallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasefillContactAddressforallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasefillDateOfBirthforallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasefillDateOfBirthforallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasefillDateOfJoiningforallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasefillDateOfJoiningforallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasefillDesignationforallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasefillDesignationforallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasefillEmployeeCardIDforallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasefillEmployeeCardIDforallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasefillEmployeeCategoryforallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasefillEmployeeCategoryforallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasefillEmployeeCodeforallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasefillEmployeeCodeforallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasefillEmployeeFirstNameforallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasefillEmployeeFirstNameforallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasefillEmployeeIDforallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasefillEmployeeIDforallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasefillEmployeeLastNameforallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasefillEmployeeLastNameforallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasefillEmployeeTypeforallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasefillEmployeeTypeforallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasefillGenderforallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasefillGenderforallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasefillGradeforallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasefillGradeforallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasefillGradeNoforallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasefillGradeNoforallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasefillReligionforallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasefillReligionforallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleasefillSwipeCardNoforallemployees {
            get {
                return ResourceManager.GetString("Alert_PleasefillSwipeCardNoforallemployees", resourceCulture);
            }
        }
        
        public static string Alert_PleaseSelectAnyOnePermission {
            get {
                return ResourceManager.GetString("Alert_PleaseSelectAnyOnePermission", resourceCulture);
            }
        }
        
        public static string Alert_PleaseSelectFileforlogo {
            get {
                return ResourceManager.GetString("Alert_PleaseSelectFileforlogo", resourceCulture);
            }
        }
        
        public static string Alert_PleaseselectFromDate {
            get {
                return ResourceManager.GetString("Alert_PleaseselectFromDate", resourceCulture);
            }
        }
        
        public static string Alert_PleaseselectGifJPEGJPGBMPFiles {
            get {
                return ResourceManager.GetString("Alert_PleaseselectGifJPEGJPGBMPFiles", resourceCulture);
            }
        }
        
        public static string Alert_PleaseSelectJPGorGIForBMPFileforPhoto {
            get {
                return ResourceManager.GetString("Alert_PleaseSelectJPGorGIForBMPFileforPhoto", resourceCulture);
            }
        }
        
        public static string Alert_PleaseselectRawDataFormat {
            get {
                return ResourceManager.GetString("Alert_PleaseselectRawDataFormat", resourceCulture);
            }
        }
        
        public static string Alert_PleaseselectToDate {
            get {
                return ResourceManager.GetString("Alert_PleaseselectToDate", resourceCulture);
            }
        }
        
        public static string Alert_Pleasetypethedesignationnametosearch {
            get {
                return ResourceManager.GetString("Alert_Pleasetypethedesignationnametosearch", resourceCulture);
            }
        }
        
        public static string Alert_Pleasetypethegroupnametosearch {
            get {
                return ResourceManager.GetString("Alert_Pleasetypethegroupnametosearch", resourceCulture);
            }
        }
        
        public static string Alert_PleaseUpdateLicense {
            get {
                return ResourceManager.GetString("Alert_PleaseUpdateLicense", resourceCulture);
            }
        }
        
        public static string Alert_Pleaseupdatelicenseaslicenseinformation {
            get {
                return ResourceManager.GetString("Alert_Pleaseupdatelicenseaslicenseinformation", resourceCulture);
            }
        }
        
        public static string Alert_PolicyDatealreadyExists {
            get {
                return ResourceManager.GetString("Alert_PolicyDatealreadyExists", resourceCulture);
            }
        }
        
        public static string Alert_PolicyDateContinutyMissing {
            get {
                return ResourceManager.GetString("Alert_PolicyDateContinutyMissing", resourceCulture);
            }
        }
        
        public static string Alert_PolicyFromDatebemoreLessthanyearstart {
            get {
                return ResourceManager.GetString("Alert_PolicyFromDatebemoreLessthanyearstart", resourceCulture);
            }
        }
        
        public static string Alert_PolicyFromDatecannotbeEmpty {
            get {
                return ResourceManager.GetString("Alert_PolicyFromDatecannotbeEmpty", resourceCulture);
            }
        }
        
        public static string Alert_PolicyNameAlreadyExists {
            get {
                return ResourceManager.GetString("Alert_PolicyNameAlreadyExists", resourceCulture);
            }
        }
        
        public static string Alert_PolicyNotAllocated {
            get {
                return ResourceManager.GetString("Alert_PolicyNotAllocated", resourceCulture);
            }
        }
        
        public static string Alert_PolicyStartDateshouldbegreaterthantheDOJ {
            get {
                return ResourceManager.GetString("Alert_PolicyStartDateshouldbegreaterthantheDOJ", resourceCulture);
            }
        }
        
        public static string Alert_PresentDays {
            get {
                return ResourceManager.GetString("Alert_PresentDays", resourceCulture);
            }
        }
        
        public static string Alert_PunchTypedeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_PunchTypedeletedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_PunchTyperestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_PunchTyperestoredsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_PunchTypesavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_PunchTypesavedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_PunchTypesdeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_PunchTypesdeletedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_PunchTypesrestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_PunchTypesrestoredsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_PunchTypessynchronizationdonesuccessfully {
            get {
                return ResourceManager.GetString("Alert_PunchTypessynchronizationdonesuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_ReasonShouldNotbeEmpty {
            get {
                return ResourceManager.GetString("Alert_ReasonShouldNotbeEmpty", resourceCulture);
            }
        }
        
        public static string Alert_Record_Added_successfully {
            get {
                return ResourceManager.GetString("Alert_Record_Added_successfully", resourceCulture);
            }
        }
        
        public static string Alert_RecordAlreadyProcessed {
            get {
                return ResourceManager.GetString("Alert_RecordAlreadyProcessed", resourceCulture);
            }
        }
        
        public static string Alert_RecordDeletedSuccessfully {
            get {
                return ResourceManager.GetString("Alert_RecordDeletedSuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Recordsarenotavailableforexport {
            get {
                return ResourceManager.GetString("Alert_Recordsarenotavailableforexport", resourceCulture);
            }
        }
        
        public static string Alert_RejectedCompoffApplicationCannotbeDeleted {
            get {
                return ResourceManager.GetString("Alert_RejectedCompoffApplicationCannotbeDeleted", resourceCulture);
            }
        }
        
        public static string Alert_RejectedCompoffApplicationCannotbeModify {
            get {
                return ResourceManager.GetString("Alert_RejectedCompoffApplicationCannotbeModify", resourceCulture);
            }
        }
        
        public static string Alert_ReligionAlreadyExists {
            get {
                return ResourceManager.GetString("Alert_ReligionAlreadyExists", resourceCulture);
            }
        }
        
        public static string Alert_Religiondeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Religiondeletedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Religionmodifiedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Religionmodifiedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Religionrestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Religionrestoredsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Religionsavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Religionsavedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_RemainingNoOfdaysShouldNotBeEmptyZero {
            get {
                return ResourceManager.GetString("Alert_RemainingNoOfdaysShouldNotBeEmptyZero", resourceCulture);
            }
        }
        
        public static string Alert_RemainingZero {
            get {
                return ResourceManager.GetString("Alert_RemainingZero", resourceCulture);
            }
        }
        
        public static string Alert_Report_Settings_saved_successfully {
            get {
                return ResourceManager.GetString("Alert_Report_Settings_saved_successfully", resourceCulture);
            }
        }
        
        public static string Alert_RestrictedHolidaynotdefined {
            get {
                return ResourceManager.GetString("Alert_RestrictedHolidaynotdefined", resourceCulture);
            }
        }
        
        public static string Alert_Routedeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Routedeletedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Routemodifiedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Routemodifiedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_RouteName {
            get {
                return ResourceManager.GetString("Alert_RouteName", resourceCulture);
            }
        }
        
        public static string Alert_Routerestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Routerestoredsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_SavedSuccessfully {
            get {
                return ResourceManager.GetString("Alert_SavedSuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_SaveEmployeeInformation {
            get {
                return ResourceManager.GetString("Alert_SaveEmployeeInformation", resourceCulture);
            }
        }
        
        public static string Alert_SaveMyReferences {
            get {
                return ResourceManager.GetString("Alert_SaveMyReferences", resourceCulture);
            }
        }
        
        public static string Alert_ScheduleFromcannotbeEmpty {
            get {
                return ResourceManager.GetString("Alert_ScheduleFromcannotbeEmpty", resourceCulture);
            }
        }
        
        public static string Alert_ScheduleNamealreadyexists {
            get {
                return ResourceManager.GetString("Alert_ScheduleNamealreadyexists", resourceCulture);
            }
        }
        
        public static string Alert_SecondBreakTimeNotEqualToThirdBreakTime {
            get {
                return ResourceManager.GetString("Alert_SecondBreakTimeNotEqualToThirdBreakTime", resourceCulture);
            }
        }
        
        public static string Alert_SecondHalfStartTimeandShiftOutTimeshouldnotbeequal {
            get {
                return ResourceManager.GetString("Alert_SecondHalfStartTimeandShiftOutTimeshouldnotbeequal", resourceCulture);
            }
        }
        
        public static string Alert_SecondHalfStartTimeGreaterthanOrEqualToFirstHalfEndTime {
            get {
                return ResourceManager.GetString("Alert_SecondHalfStartTimeGreaterthanOrEqualToFirstHalfEndTime", resourceCulture);
            }
        }
        
        public static string Alert_SecondHalfStartTimeShouldbelessthanSecondHalfEndTime {
            get {
                return ResourceManager.GetString("Alert_SecondHalfStartTimeShouldbelessthanSecondHalfEndTime", resourceCulture);
            }
        }
        
        public static string Alert_Select_a_Company_to_Save_Approval_Settings {
            get {
                return ResourceManager.GetString("Alert_Select_a_Company_to_Save_Approval_Settings", resourceCulture);
            }
        }
        
        public static string Alert_Select_a_Company_to_view_Approval_Settings {
            get {
                return ResourceManager.GetString("Alert_Select_a_Company_to_view_Approval_Settings", resourceCulture);
            }
        }
        
        public static string Alert_Select_a_Year_to_Delete {
            get {
                return ResourceManager.GetString("Alert_Select_a_Year_to_Delete", resourceCulture);
            }
        }
        
        public static string Alert_Select_Company {
            get {
                return ResourceManager.GetString("Alert_Select_Company", resourceCulture);
            }
        }
        
        public static string Alert_Select_End_Month {
            get {
                return ResourceManager.GetString("Alert_Select_End_Month", resourceCulture);
            }
        }
        
        public static string Alert_Select_End_Year {
            get {
                return ResourceManager.GetString("Alert_Select_End_Year", resourceCulture);
            }
        }
        
        public static string Alert_Select_MonthEndDay {
            get {
                return ResourceManager.GetString("Alert_Select_MonthEndDay", resourceCulture);
            }
        }
        
        public static string Alert_Select_MonthStartDay {
            get {
                return ResourceManager.GetString("Alert_Select_MonthStartDay", resourceCulture);
            }
        }
        
        public static string Alert_Select_Start_Month {
            get {
                return ResourceManager.GetString("Alert_Select_Start_Month", resourceCulture);
            }
        }
        
        public static string Alert_Select_Start_Year {
            get {
                return ResourceManager.GetString("Alert_Select_Start_Year", resourceCulture);
            }
        }
        
        public static string Alert_Select_WeekEndDay {
            get {
                return ResourceManager.GetString("Alert_Select_WeekEndDay", resourceCulture);
            }
        }
        
        public static string Alert_Select_WeekStartDay {
            get {
                return ResourceManager.GetString("Alert_Select_WeekStartDay", resourceCulture);
            }
        }
        
        public static string Alert_Selectallorganizationlevels {
            get {
                return ResourceManager.GetString("Alert_Selectallorganizationlevels", resourceCulture);
            }
        }
        
        public static string Alert_Selectallthedropdowns {
            get {
                return ResourceManager.GetString("Alert_Selectallthedropdowns", resourceCulture);
            }
        }
        
        public static string Alert_Selectallthevaluesforallthedates {
            get {
                return ResourceManager.GetString("Alert_Selectallthevaluesforallthedates", resourceCulture);
            }
        }
        
        public static string Alert_SelectanEmployee {
            get {
                return ResourceManager.GetString("Alert_SelectanEmployee", resourceCulture);
            }
        }
        
        public static string Alert_SelectanImageFile {
            get {
                return ResourceManager.GetString("Alert_SelectanImageFile", resourceCulture);
            }
        }
        
        public static string Alert_Selectanyentrytochangestatus {
            get {
                return ResourceManager.GetString("Alert_Selectanyentrytochangestatus", resourceCulture);
            }
        }
        
        public static string Alert_SelectAnyOneApplication {
            get {
                return ResourceManager.GetString("Alert_SelectAnyOneApplication", resourceCulture);
            }
        }
        
        public static string Alert_Selectanyonedisplayoption {
            get {
                return ResourceManager.GetString("Alert_Selectanyonedisplayoption", resourceCulture);
            }
        }
        
        public static string Alert_SelectanyoneOptiontomove {
            get {
                return ResourceManager.GetString("Alert_SelectanyoneOptiontomove", resourceCulture);
            }
        }
        
        public static string Alert_SelectAnyOtherOption {
            get {
                return ResourceManager.GetString("Alert_SelectAnyOtherOption", resourceCulture);
            }
        }
        
        public static string Alert_SelectAnyRecord {
            get {
                return ResourceManager.GetString("Alert_SelectAnyRecord", resourceCulture);
            }
        }
        
        public static string Alert_Selectappropriatecompanyandpattern {
            get {
                return ResourceManager.GetString("Alert_Selectappropriatecompanyandpattern", resourceCulture);
            }
        }
        
        public static string Alert_SelectAttandance {
            get {
                return ResourceManager.GetString("Alert_SelectAttandance", resourceCulture);
            }
        }
        
        public static string Alert_SelectBasicSalaryEffectiveDate {
            get {
                return ResourceManager.GetString("Alert_SelectBasicSalaryEffectiveDate", resourceCulture);
            }
        }
        
        public static string Alert_SelectBrandType {
            get {
                return ResourceManager.GetString("Alert_SelectBrandType", resourceCulture);
            }
        }
        
        public static string Alert_SelectBreakEndTime1 {
            get {
                return ResourceManager.GetString("Alert_SelectBreakEndTime1", resourceCulture);
            }
        }
        
        public static string Alert_SelectBreakEndTime2 {
            get {
                return ResourceManager.GetString("Alert_SelectBreakEndTime2", resourceCulture);
            }
        }
        
        public static string Alert_SelectBreakEndTime3 {
            get {
                return ResourceManager.GetString("Alert_SelectBreakEndTime3", resourceCulture);
            }
        }
        
        public static string Alert_SelectBreakStartTime1 {
            get {
                return ResourceManager.GetString("Alert_SelectBreakStartTime1", resourceCulture);
            }
        }
        
        public static string Alert_SelectBreakStartTime2 {
            get {
                return ResourceManager.GetString("Alert_SelectBreakStartTime2", resourceCulture);
            }
        }
        
        public static string Alert_SelectBreakStartTime3 {
            get {
                return ResourceManager.GetString("Alert_SelectBreakStartTime3", resourceCulture);
            }
        }
        
        public static string ALert_SelectCardNumber {
            get {
                return ResourceManager.GetString("ALert_SelectCardNumber", resourceCulture);
            }
        }
        
        public static string Alert_SelectCategory {
            get {
                return ResourceManager.GetString("Alert_SelectCategory", resourceCulture);
            }
        }
        
        public static string Alert_Selectchangethestatusfromoption {
            get {
                return ResourceManager.GetString("Alert_Selectchangethestatusfromoption", resourceCulture);
            }
        }
        
        public static string Alert_SelectChooseFilters {
            get {
                return ResourceManager.GetString("Alert_SelectChooseFilters", resourceCulture);
            }
        }
        
        public static string Alert_SelectClosedDate {
            get {
                return ResourceManager.GetString("Alert_SelectClosedDate", resourceCulture);
            }
        }
        
        public static string Alert_SelectCompany {
            get {
                return ResourceManager.GetString("Alert_SelectCompany", resourceCulture);
            }
        }
        
        public static string Alert_SelectCorrectMonthinEnddate {
            get {
                return ResourceManager.GetString("Alert_SelectCorrectMonthinEnddate", resourceCulture);
            }
        }
        
        public static string Alert_SelectCorrectMonthinStartdate {
            get {
                return ResourceManager.GetString("Alert_SelectCorrectMonthinStartdate", resourceCulture);
            }
        }
        
        public static string Alert_SelectCorrectYearinEnddate {
            get {
                return ResourceManager.GetString("Alert_SelectCorrectYearinEnddate", resourceCulture);
            }
        }
        
        public static string Alert_SelectCorrectYearinStartdate {
            get {
                return ResourceManager.GetString("Alert_SelectCorrectYearinStartdate", resourceCulture);
            }
        }
        
        public static string Alert_SelectCurrentShift {
            get {
                return ResourceManager.GetString("Alert_SelectCurrentShift", resourceCulture);
            }
        }
        
        public static string Alert_SelectCustomerLogo {
            get {
                return ResourceManager.GetString("Alert_SelectCustomerLogo", resourceCulture);
            }
        }
        
        public static string Alert_Selectdatatorestore {
            get {
                return ResourceManager.GetString("Alert_Selectdatatorestore", resourceCulture);
            }
        }
        
        public static string ALert_SelectDate {
            get {
                return ResourceManager.GetString("ALert_SelectDate", resourceCulture);
            }
        }
        
        public static string Alert_SelectDateTime {
            get {
                return ResourceManager.GetString("Alert_SelectDateTime", resourceCulture);
            }
        }
        
        public static string Alert_SelectDayTo {
            get {
                return ResourceManager.GetString("Alert_SelectDayTo", resourceCulture);
            }
        }
    }
}
