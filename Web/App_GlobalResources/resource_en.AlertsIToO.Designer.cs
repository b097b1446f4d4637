namespace Resources {
    using System;
    
    
    public partial class resource_en {
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid time format.
        /// </summary>
        public static string Alert_Invalidtimeformat1 {
            get {
                return ResourceManager.GetString("Alert_Invalidtimeformat1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid time format.
        /// </summary>
        public static string Alert_InvalidTimeFormat2 {
            get {
                return ResourceManager.GetString("Alert_InvalidTimeFormat2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value should not be greater than 24.
        /// </summary>
        public static string Alert_InvalidTimeMoreThan24 {
            get {
                return ResourceManager.GetString("Alert_InvalidTimeMoreThan24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value should not be greater than 59.
        /// </summary>
        public static string Alert_InvalidTimeMoreThan59 {
            get {
                return ResourceManager.GetString("Alert_InvalidTimeMoreThan59", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid username or password.
        /// </summary>
        public static string Alert_InvalidUserNameOrPassword {
            get {
                return ResourceManager.GetString("Alert_InvalidUserNameOrPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid value.
        /// </summary>
        public static string Alert_Invalidvalueforhours {
            get {
                return ResourceManager.GetString("Alert_Invalidvalueforhours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check the mentioned spells.
        /// </summary>
        public static string Alert_Invalidvalueforminites {
            get {
                return ResourceManager.GetString("Alert_Invalidvalueforminites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid visa expiry date.
        /// </summary>
        public static string Alert_InvalidVisaExpiryDate {
            get {
                return ResourceManager.GetString("Alert_InvalidVisaExpiryDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Year is not valid.
        /// </summary>
        public static string Alert_Invalidyearentry {
            get {
                return ResourceManager.GetString("Alert_Invalidyearentry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave application cannot be raised during weekly off / global holiday : {0} .
        /// </summary>
        public static string Alert_LeaveApplicationcannotberaisedduringWeeklyOffGlobalHoliday {
            get {
                return ResourceManager.GetString("Alert_LeaveApplicationcannotberaisedduringWeeklyOffGlobalHoliday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave Application deleted successfully.
        /// </summary>
        public static string Alert_LeaveApplicationDeleted {
            get {
                return ResourceManager.GetString("Alert_LeaveApplicationDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave  Application can be sanctioned by Reporting to Person only.
        /// </summary>
        public static string Alert_LeaveApplicationSanctionByReportingtoPerson {
            get {
                return ResourceManager.GetString("Alert_LeaveApplicationSanctionByReportingtoPerson", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave Application saved successfully.
        /// </summary>
        public static string Alert_LeaveApplicationSaved {
            get {
                return ResourceManager.GetString("Alert_LeaveApplicationSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In bulk Leave Application,Leave Application saved successfully for some records and Email/SMS is not sent.
        /// </summary>
        public static string Alert_LeaveApplicationSavedbutEmailSMSisNotSend_Bulk {
            get {
                return ResourceManager.GetString("Alert_LeaveApplicationSavedbutEmailSMSisNotSend_Bulk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave application saved but SMS is not triggered, Check SMS provider service.
        /// </summary>
        public static string Alert_LeaveApplicationSavedbutSMSisnottriggered {
            get {
                return ResourceManager.GetString("Alert_LeaveApplicationSavedbutSMSisnottriggered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave Application saved but SMS is not Triggered,Sorry!! Unable to Trigger SMS.
        /// </summary>
        public static string Alert_LeaveApplicationSavedbutSMSisnotTriggered1 {
            get {
                return ResourceManager.GetString("Alert_LeaveApplicationSavedbutSMSisnotTriggered1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In bulk Leave Application, Leave Application saved successfully for some records but SMS is not Triggered, Sorry!! Unable to Trigger SMS..
        /// </summary>
        public static string Alert_LeaveApplicationSavedbutSMSisnotTriggered1_Bulk {
            get {
                return ResourceManager.GetString("Alert_LeaveApplicationSavedbutSMSisnotTriggered1_Bulk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave Application saved successfully but SMS is not triggered , emailid is not configured.
        /// </summary>
        public static string Alert_LeaveApplicationSavedbutSMSisnottriggeredSanction {
            get {
                return ResourceManager.GetString("Alert_LeaveApplicationSavedbutSMSisnottriggeredSanction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave Application saved but SMS is not Triggered,Sorry!! Unable to Trigger SMS.
        /// </summary>
        public static string Alert_LeaveApplicationSavedbutSMSisnotTriggeredSanction1 {
            get {
                return ResourceManager.GetString("Alert_LeaveApplicationSavedbutSMSisnotTriggeredSanction1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave application saved but email notification is not sent , check message setup/SMTP setting.
        /// </summary>
        public static string Alert_LeaveApplicationSavedEmailnotsent {
            get {
                return ResourceManager.GetString("Alert_LeaveApplicationSavedEmailnotsent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave from date should not be greater than Leave to Date.
        /// </summary>
        public static string Alert_LeaveFromDateshouldnotbegreaterthanLeaveToDate {
            get {
                return ResourceManager.GetString("Alert_LeaveFromDateshouldnotbegreaterthanLeaveToDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave Policy assigned to employee successfully.
        /// </summary>
        public static string Alert_LeavePolicyassignedsucessfully {
            get {
                return ResourceManager.GetString("Alert_LeavePolicyassignedsucessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave policy deleted successfully.
        /// </summary>
        public static string Alert_LeavePolicydeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_LeavePolicydeletedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave policy duration should not be empty.
        /// </summary>
        public static string Alert_Leavepolicydurationshouldnotbeempty {
            get {
                return ResourceManager.GetString("Alert_Leavepolicydurationshouldnotbeempty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error in retrieving details.
        /// </summary>
        public static string Alert_LeavePolicyErrorinretrivingdetails {
            get {
                return ResourceManager.GetString("Alert_LeavePolicyErrorinretrivingdetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave policy modified successfully.
        /// </summary>
        public static string Alert_LeavePolicymodifiedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_LeavePolicymodifiedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No details found in employee Leave table for the input.
        /// </summary>
        public static string Alert_LeavePolicyNoDetailsfoundinEmpLeave {
            get {
                return ResourceManager.GetString("Alert_LeavePolicyNoDetailsfoundinEmpLeave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave Policy for leave type is not allocated for this employee.
        /// </summary>
        public static string Alert_LeavePolicynotallocatedforthisemployee {
            get {
                return ResourceManager.GetString("Alert_LeavePolicynotallocatedforthisemployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave policy is not defined for this employee.
        /// </summary>
        public static string Alert_LeavePolicynotdefined {
            get {
                return ResourceManager.GetString("Alert_LeavePolicynotdefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave policy restored successfully.
        /// </summary>
        public static string Alert_LeavePolicyrestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_LeavePolicyrestoredsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave policy saved successfully.
        /// </summary>
        public static string Alert_LeavePolicysavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_LeavePolicysavedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oops ! Leave Restricted on {0}  due to holiday.
        /// </summary>
        public static string Alert_LeaveRestictHoliday {
            get {
                return ResourceManager.GetString("Alert_LeaveRestictHoliday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave Sanction Application saved successfully.
        /// </summary>
        public static string Alert_LeaveSanctionApplicationSaved {
            get {
                return ResourceManager.GetString("Alert_LeaveSanctionApplicationSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave Sanction Application saved but email notification is not sent , check message setup/SMTP setting.
        /// </summary>
        public static string Alert_LeaveSanctionApplicationSavedEmailnotsent {
            get {
                return ResourceManager.GetString("Alert_LeaveSanctionApplicationSavedEmailnotsent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In Bulk Leave sanction Application , Leave Sanction Application saved successfully for some records but email notification is not sent , check message setup/SMTP setting.
        /// </summary>
        public static string Alert_LeaveSanctionApplicationSavedEmailnotsent_Bulk {
            get {
                return ResourceManager.GetString("Alert_LeaveSanctionApplicationSavedEmailnotsent_Bulk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In Bulk Approval, Leave Sanction Application saved successfully for some records but email notification is not sent , check message setup/SMTP setting.
        /// </summary>
        public static string Alert_LeaveSanctionForBulkApproval {
            get {
                return ResourceManager.GetString("Alert_LeaveSanctionForBulkApproval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave should be applied / Applicable after 365 days.
        /// </summary>
        public static string Alert_Leaveshouldbeappliedapplicableafterdays {
            get {
                return ResourceManager.GetString("Alert_Leaveshouldbeappliedapplicableafterdays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave should not be applied before date of joining.
        /// </summary>
        public static string Alert_Leaveshouldnotbeappliedbeforedateofjoining {
            get {
                return ResourceManager.GetString("Alert_Leaveshouldnotbeappliedbeforedateofjoining", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave type.
        /// </summary>
        public static string Alert_LeaveType {
            get {
                return ResourceManager.GetString("Alert_LeaveType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave Type already exists.
        /// </summary>
        public static string Alert_LeaveTypeAlreadyExists {
            get {
                return ResourceManager.GetString("Alert_LeaveTypeAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave type deleted successfully.
        /// </summary>
        public static string Alert_LeaveTypedeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_LeaveTypedeletedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave type modified successfully.
        /// </summary>
        public static string Alert_LeaveTypemodifiedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_LeaveTypemodifiedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave type restored successfully.
        /// </summary>
        public static string Alert_LeaveTyperestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_LeaveTyperestoredsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave Type saved successfully.
        /// </summary>
        public static string Alert_LeaveTypesavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_LeaveTypesavedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level Settings permanently Deleted Successfully.
        /// </summary>
        public static string Alert_Level_Settings_Deleted_Successfully {
            get {
                return ResourceManager.GetString("Alert_Level_Settings_Deleted_Successfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level Settings Saved Successfully.
        /// </summary>
        public static string Alert_Level_Settings_Saved_Successfully {
            get {
                return ResourceManager.GetString("Alert_Level_Settings_Saved_Successfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level deleted successfully.
        /// </summary>
        public static string Alert_Leveldeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Leveldeletedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level name exists.
        /// </summary>
        public static string Alert_Levelnamealreadyexits {
            get {
                return ResourceManager.GetString("Alert_Levelnamealreadyexits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level permanently deleted successfully.
        /// </summary>
        public static string Alert_LevelpermanentlydeletedSuccessfully {
            get {
                return ResourceManager.GetString("Alert_LevelpermanentlydeletedSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level restored successfully.
        /// </summary>
        public static string Alert_Levelrestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Levelrestoredsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level Saved Successfully.
        /// </summary>
        public static string Alert_Levelsavedsuccessful {
            get {
                return ResourceManager.GetString("Alert_Levelsavedsuccessful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level saved successfully.
        /// </summary>
        public static string Alert_LevelSavedSuccessfully {
            get {
                return ResourceManager.GetString("Alert_LevelSavedSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level wise rights saved successfully.
        /// </summary>
        public static string Alert_LevelwiseRightssavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_LevelwiseRightssavedsuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to License cannot support other this system.
        /// </summary>
        public static string Alert_Licensecannotsupportothissystem {
            get {
                return ResourceManager.GetString("Alert_Licensecannotsupportothissystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License information are not correct. Contact your Administrator.
        /// </summary>
        public static string Alert_Licenseinformationarenotcorrect {
            get {
                return ResourceManager.GetString("Alert_Licenseinformationarenotcorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License Information updated successfully.
        /// </summary>
        public static string Alert_LicenseInformationupdatedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_LicenseInformationupdatedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License not allow to Add more Employee. Contact to Administrator.
        /// </summary>
        public static string Alert_LicensenotallowtoAddmoreEmployee {
            get {
                return ResourceManager.GetString("Alert_LicensenotallowtoAddmoreEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License not allow to Add more Terminal. Contact to Administrator.
        /// </summary>
        public static string Alert_LicensenotallowtoAddmoreTerminal {
            get {
                return ResourceManager.GetString("Alert_LicensenotallowtoAddmoreTerminal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License not allow to Import more Employees. Contact to Administrator.
        /// </summary>
        public static string Alert_LicensenotallowtoImportmoreEmployees {
            get {
                return ResourceManager.GetString("Alert_LicensenotallowtoImportmoreEmployees", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License not allow to modify Employee. Contact to Administrator.
        /// </summary>
        public static string Alert_LicensenotallowtomodifyEmployee {
            get {
                return ResourceManager.GetString("Alert_LicensenotallowtomodifyEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License not allow to Restore Employee. Contact to Administrator.
        /// </summary>
        public static string Alert_LicensenotallowtoRestoreEmployee {
            get {
                return ResourceManager.GetString("Alert_LicensenotallowtoRestoreEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License not allow to Restore Terminal. Contact to Administrator.
        /// </summary>
        public static string Alert_LicensenotallowtoRestoreTerminal {
            get {
                return ResourceManager.GetString("Alert_LicensenotallowtoRestoreTerminal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License Request sended successfully.
        /// </summary>
        public static string Alert_LicenseRequestSendSuccessfully {
            get {
                return ResourceManager.GetString("Alert_LicenseRequestSendSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License file already generated.
        /// </summary>
        public static string Alert_Licfilealreadygenerated {
            get {
                return ResourceManager.GetString("Alert_Licfilealreadygenerated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loan Detail deleted successfully.
        /// </summary>
        public static string Alert_LoanDetailDeleted {
            get {
                return ResourceManager.GetString("Alert_LoanDetailDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logged out successfully.
        /// </summary>
        public static string Alert_Logged_Out_Successfully {
            get {
                return ResourceManager.GetString("Alert_Logged_Out_Successfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logged out successfully.
        /// </summary>
        public static string Alert_Logout {
            get {
                return ResourceManager.GetString("Alert_Logout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LOP rule is not defined.
        /// </summary>
        public static string Alert_LOPnotdefined {
            get {
                return ResourceManager.GetString("Alert_LOPnotdefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail configuration saved successfully.
        /// </summary>
        public static string Alert_MailConfigurationSavedSuccessfully {
            get {
                return ResourceManager.GetString("Alert_MailConfigurationSavedSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual entry already exists for {0} , through {1} on {2}.
        /// </summary>
        public static string Alert_ManualEntryAlreadyhavebeenAddedforthisdurationfor {
            get {
                return ResourceManager.GetString("Alert_ManualEntryAlreadyhavebeenAddedforthisdurationfor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual time entry has been deleted successfully.
        /// </summary>
        public static string Alert_ManualTimeEntryhasbeendeletedsucessfully {
            get {
                return ResourceManager.GetString("Alert_ManualTimeEntryhasbeendeletedsucessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual time entry sanction saved successfully.
        /// </summary>
        public static string Alert_ManualTimeEntrySanctionApplicationSaved {
            get {
                return ResourceManager.GetString("Alert_ManualTimeEntrySanctionApplicationSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max accumulation days should not be Zero.
        /// </summary>
        public static string Alert_MaxAccDaysNotZero {
            get {
                return ResourceManager.GetString("Alert_MaxAccDaysNotZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Days Per Spell should not be less than Maximum Applicable Days.
        /// </summary>
        public static string ALert_MaxDaysLesserThanAppDays {
            get {
                return ResourceManager.GetString("ALert_MaxDaysLesserThanAppDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Days Per Spell should not be empty.
        /// </summary>
        public static string Alert_MaxDaysPerSpellNotEmpty {
            get {
                return ResourceManager.GetString("Alert_MaxDaysPerSpellNotEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Days Per Spell should not be Zero.
        /// </summary>
        public static string Alert_MaxDaysPerSpellNotZero {
            get {
                return ResourceManager.GetString("Alert_MaxDaysPerSpellNotZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Days Per Spell should not be empty or Zero.
        /// </summary>
        public static string Alert_MaxDaysPerSpellShouldNotBeEmptyorZero {
            get {
                return ResourceManager.GetString("Alert_MaxDaysPerSpellShouldNotBeEmptyorZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum hours before shift for outstanding should not be zero.
        /// </summary>
        public static string Alert_MaxHoursBeforeShift {
            get {
                return ResourceManager.GetString("Alert_MaxHoursBeforeShift", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum extra time for OT should not be less than Minimum Extra time for OT.
        /// </summary>
        public static string Alert_MaximumExtraTimeForOTMinimum {
            get {
                return ResourceManager.GetString("Alert_MaximumExtraTimeForOTMinimum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum length is.
        /// </summary>
        public static string Alert_MaximumLengthis {
            get {
                return ResourceManager.GetString("Alert_MaximumLengthis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum length is 250.
        /// </summary>
        public static string Alert_Maximumlengthis250 {
            get {
                return ResourceManager.GetString("Alert_Maximumlengthis250", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum length is 500.
        /// </summary>
        public static string Alert_Maximumlengthis500 {
            get {
                return ResourceManager.GetString("Alert_Maximumlengthis500", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum value is 365.
        /// </summary>
        public static string Alert_MaximumValueis365 {
            get {
                return ResourceManager.GetString("Alert_MaximumValueis365", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max LOP should not be empty.
        /// </summary>
        public static string ALert_MaxLOPNotEmpty {
            get {
                return ResourceManager.GetString("ALert_MaxLOPNotEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max LOP should not be Zero.
        /// </summary>
        public static string Alert_MaxLOPNotZero {
            get {
                return ResourceManager.GetString("Alert_MaxLOPNotZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum Number of Instances of OD per month exceeds.
        /// </summary>
        public static string Alert_MaxNumberofInstancespermonthExceeds {
            get {
                return ResourceManager.GetString("Alert_MaxNumberofInstancespermonthExceeds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum value for Applicable After days is 365.
        /// </summary>
        public static string Alert_MaxValue_AppAfterDays_365 {
            get {
                return ResourceManager.GetString("Alert_MaxValue_AppAfterDays_365", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum applicable days should be less than 365 days.
        /// </summary>
        public static string Alert_MaxValue_AppDays_365 {
            get {
                return ResourceManager.GetString("Alert_MaxValue_AppDays_365", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum value for Calculation Factor is 365.
        /// </summary>
        public static string Alert_MaxValue_CalcFactor_365 {
            get {
                return ResourceManager.GetString("Alert_MaxValue_CalcFactor_365", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum value for Max accumulation days is 365.
        /// </summary>
        public static string Alert_MaxValue_MaxAccDays_365 {
            get {
                return ResourceManager.GetString("Alert_MaxValue_MaxAccDays_365", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum value for Max days per Spell is 365.
        /// </summary>
        public static string Alert_MaxValue_MaxDaysPerSpell_365 {
            get {
                return ResourceManager.GetString("Alert_MaxValue_MaxDaysPerSpell_365", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum value for Max LOP is 365.
        /// </summary>
        public static string ALert_MaxValue_MaxLOP_365 {
            get {
                return ResourceManager.GetString("ALert_MaxValue_MaxLOP_365", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum value for Minimum days per Spell is 365.
        /// </summary>
        public static string Alert_MaxValue_MinDaysPerSpell_365 {
            get {
                return ResourceManager.GetString("Alert_MaxValue_MinDaysPerSpell_365", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum value for Weekly working days is 7.
        /// </summary>
        public static string Alert_MaxValue_WorkDay_365 {
            get {
                return ResourceManager.GetString("Alert_MaxValue_WorkDay_365", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check the mentioned spells.
        /// </summary>
        public static string Alert_Mentioned_Spells {
            get {
                return ResourceManager.GetString("Alert_Mentioned_Spells", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Days Per Spell should not be less than Maximum Applicable Days.
        /// </summary>
        public static string Alert_MinDaysLesserThanAppDays {
            get {
                return ResourceManager.GetString("Alert_MinDaysLesserThanAppDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum days Per Spell should not be greater than Maximum days per Spell.
        /// </summary>
        public static string Alert_MinDaysLesserThanMaxDays {
            get {
                return ResourceManager.GetString("Alert_MinDaysLesserThanMaxDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Days Per Spell should not be empty.
        /// </summary>
        public static string Alert_MinDaysPerSpellNotEmpty {
            get {
                return ResourceManager.GetString("Alert_MinDaysPerSpellNotEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Days Per Spell should not be Zero.
        /// </summary>
        public static string Alert_MinDaysPerSpellNotZero {
            get {
                return ResourceManager.GetString("Alert_MinDaysPerSpellNotZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Days Per Spell should not be empty or Zero.
        /// </summary>
        public static string Alert_MinDaysPerSpellShouldNotBeEmptyorZero {
            get {
                return ResourceManager.GetString("Alert_MinDaysPerSpellShouldNotBeEmptyorZero", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Minimum Extra time for OT should not be greater than Maximum Extra time for OT.
        /// </summary>
        public static string Alert_MinExtraTimeForOTNotGreaterthanMaxExtraTimeForOt {
            get {
                return ResourceManager.GetString("Alert_MinExtraTimeForOTNotGreaterthanMaxExtraTimeForOt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mimimum hours to mark present for straight shift should not be greater than Maximum hours for the day specified for the shift.
        /// </summary>
        public static string Alert_MinimumHrstomarkPresentforStraightShift {
            get {
                return ResourceManager.GetString("Alert_MinimumHrstomarkPresentforStraightShift", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Mandatory Cumulative Work Hours should be less than Minimum payable hours.
        /// </summary>
        public static string Alert_MinimumMandatoryCumulativeWorkHrs {
            get {
                return ResourceManager.GetString("Alert_MinimumMandatoryCumulativeWorkHrs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Mandatory Cumulative Work Hours should be less than 168 hours (7 * 24).
        /// </summary>
        public static string Alert_MinimumMandatoryCumulativeWorkHrs168 {
            get {
                return ResourceManager.GetString("Alert_MinimumMandatoryCumulativeWorkHrs168", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Worked Days should not be empty or Zero.
        /// </summary>
        public static string Alert_MinimumWorkedDaysShouldNotBeEmptyorZero {
            get {
                return ResourceManager.GetString("Alert_MinimumWorkedDaysShouldNotBeEmptyorZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum work days should not be empty.
        /// </summary>
        public static string Alert_MinWorkDaysNotEmpty {
            get {
                return ResourceManager.GetString("Alert_MinWorkDaysNotEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum work days should not be Zero.
        /// </summary>
        public static string Alert_MinWorkDaysNotZero {
            get {
                return ResourceManager.GetString("Alert_MinWorkDaysNotZero", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Modified  missed.
        /// </summary>
        public static string Alert_ModifiedMissed {
            get {
                return ResourceManager.GetString("Alert_ModifiedMissed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Modify Tax policy saved successfully.
        /// </summary>
        public static string Alert_ModifyTaxPolicysavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_ModifyTaxPolicysavedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Month Closure Data has been deleted successfully.
        /// </summary>
        public static string Alert_MonthClosureDatahasbeendeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_MonthClosureDatahasbeendeletedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Year has begun in the previous calendar year, Password for timecheck has been for the current year.
        /// </summary>
        public static string Alert_NewpasswordforTimecheckhasbeen {
            get {
                return ResourceManager.GetString("Alert_NewpasswordforTimecheckhasbeen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Session Created.
        /// </summary>
        public static string Alert_NewSessionCreated {
            get {
                return ResourceManager.GetString("Alert_NewSessionCreated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to News &amp; Events deleted successfully.
        /// </summary>
        public static string Alert_NewsEvents_Deleted_Successfully {
            get {
                return ResourceManager.GetString("Alert_NewsEvents_Deleted_Successfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to News &amp; Events Saved Successfully.
        /// </summary>
        public static string Alert_NewsEvents_Saved_Successfully {
            get {
                return ResourceManager.GetString("Alert_NewsEvents_Saved_Successfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Employees Found.
        /// </summary>
        public static string Alert_No_Employees_Found {
            get {
                return ResourceManager.GetString("Alert_No_Employees_Found", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No deleted records available.
        /// </summary>
        public static string Alert_Nodeletedrecordsavailable {
            get {
                return ResourceManager.GetString("Alert_Nodeletedrecordsavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No details found.
        /// </summary>
        public static string Alert_NoDetailsfoundd {
            get {
                return ResourceManager.GetString("Alert_NoDetailsfoundd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No details found in child maintenance table for the input.
        /// </summary>
        public static string Alert_NoDetailsfoundinChild {
            get {
                return ResourceManager.GetString("Alert_NoDetailsfoundinChild", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No details found in employee Leave table for the input.
        /// </summary>
        public static string Alert_NoDetailsfoundinEmpLeave {
            get {
                return ResourceManager.GetString("Alert_NoDetailsfoundinEmpLeave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Details Found.
        /// </summary>
        public static string Alert_NoDetailsfoundinEmpLeavePolicyView {
            get {
                return ResourceManager.GetString("Alert_NoDetailsfoundinEmpLeavePolicyView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Details Found.
        /// </summary>
        public static string Alert_NoDetailsfoundinLeavePolicy {
            get {
                return ResourceManager.GetString("Alert_NoDetailsfoundinLeavePolicy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No details found in spouse maintenance table for the input.
        /// </summary>
        public static string Alert_NoDetailsfoundinspouse {
            get {
                return ResourceManager.GetString("Alert_NoDetailsfoundinspouse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No E-Mail Id found.
        /// </summary>
        public static string Alert_NoEmailIdfound {
            get {
                return ResourceManager.GetString("Alert_NoEmailIdfound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No image found.
        /// </summary>
        public static string Alert_Noimagefoundunabletodelete {
            get {
                return ResourceManager.GetString("Alert_Noimagefoundunabletodelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No leave policy exists for this LeaveFromDate or LeaveToDate.
        /// </summary>
        public static string Alert_NoLeavePolicyexistsforthisLeaveFromDateorToDate {
            get {
                return ResourceManager.GetString("Alert_NoLeavePolicyexistsforthisLeaveFromDateorToDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No of Concurrent users.
        /// </summary>
        public static string Alert_NoOFConcurrentUsers {
            get {
                return ResourceManager.GetString("Alert_NoOFConcurrentUsers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Permission Hours defined for this Employee.
        /// </summary>
        public static string Alert_NoPermissionHoursdefinedforthisEmployee {
            get {
                return ResourceManager.GetString("Alert_NoPermissionHoursdefinedforthisEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No process record found for full duration.
        /// </summary>
        public static string Alert_NoProcessrecordfoundforthisduration {
            get {
                return ResourceManager.GetString("Alert_NoProcessrecordfoundforthisduration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Punches Found.
        /// </summary>
        public static string Alert_NoPunchesFound {
            get {
                return ResourceManager.GetString("Alert_NoPunchesFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Record found.
        /// </summary>
        public static string Alert_Norecordfound {
            get {
                return ResourceManager.GetString("Alert_Norecordfound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Records.
        /// </summary>
        public static string Alert_NoRecords {
            get {
                return ResourceManager.GetString("Alert_NoRecords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Norecordsfound.
        /// </summary>
        public static string Alert_Norecordsfound {
            get {
                return ResourceManager.GetString("Alert_Norecordsfound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No records to delete.
        /// </summary>
        public static string Alert_Norecordstodelete {
            get {
                return ResourceManager.GetString("Alert_Norecordstodelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No records to disable.
        /// </summary>
        public static string Alert_Norecordstodisable {
            get {
                return ResourceManager.GetString("Alert_Norecordstodisable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No records to enable.
        /// </summary>
        public static string Alert_Norecordstoenable {
            get {
                return ResourceManager.GetString("Alert_Norecordstoenable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Shift For This Closing Time.
        /// </summary>
        public static string Alert_NoShiftForThsClosingTime_TempWeekday {
            get {
                return ResourceManager.GetString("Alert_NoShiftForThsClosingTime_TempWeekday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not a valid Collect Raw Data Configuration file.
        /// </summary>
        public static string Alert_NotavalidCollectRawDataConfigurationfile {
            get {
                return ResourceManager.GetString("Alert_NotavalidCollectRawDataConfigurationfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not a valid Data Process Configuration file.
        /// </summary>
        public static string Alert_NotavalidDataProcessConfigurationfile {
            get {
                return ResourceManager.GetString("Alert_NotavalidDataProcessConfigurationfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Saved Successfully ,Sorry!!! Unable to Save.
        /// </summary>
        public static string Alert_NotSavedSucessfullySorry {
            get {
                return ResourceManager.GetString("Alert_NotSavedSucessfullySorry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not a Valid Shift For Levels.
        /// </summary>
        public static string Alert_NotValidShiftForLevels_TempWeekDay {
            get {
                return ResourceManager.GetString("Alert_NotValidShiftForLevels_TempWeekDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of day should not startwith Zero(0).
        /// </summary>
        public static string Alert_number {
            get {
                return ResourceManager.GetString("Alert_number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Days Applied should be fraction of 5.
        /// </summary>
        public static string Alert_NumberOfDaysAppliedShouldbefractionof5 {
            get {
                return ResourceManager.GetString("Alert_NumberOfDaysAppliedShouldbefractionof5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of days applied should be greater than remaining number of days available.
        /// </summary>
        public static string Alert_NumberOfDaysAppliedShouldbegreaterthanRemainingnumberofDays {
            get {
                return ResourceManager.GetString("Alert_NumberOfDaysAppliedShouldbegreaterthanRemainingnumberofDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of days applied should be lesser than remaining number of days available.
        /// </summary>
        public static string Alert_NumberOfDaysAppliedShouldbelesserthanRemainingnumberofDays {
            get {
                return ResourceManager.GetString("Alert_NumberOfDaysAppliedShouldbelesserthanRemainingnumberofDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Days Applied  should be less than remaining number of days.
        /// </summary>
        public static string Alert_NumberofDaysappliedshouldlesserthanremainingleaves {
            get {
                return ResourceManager.GetString("Alert_NumberofDaysappliedshouldlesserthanremainingleaves", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of days entered is not Valid.
        /// </summary>
        public static string Alert_NumberOfDaysenteredisnotvalid {
            get {
                return ResourceManager.GetString("Alert_NumberOfDaysenteredisnotvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Days should be between 1 and 365.
        /// </summary>
        public static string Alert_NumberofDaysshouldbetween1and365 {
            get {
                return ResourceManager.GetString("Alert_NumberofDaysshouldbetween1and365", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Successive days is not more than 365.
        /// </summary>
        public static string Alert_NumberofSuccessiveDaysisnotmorethan365 {
            get {
                return ResourceManager.GetString("Alert_NumberofSuccessiveDaysisnotmorethan365", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On Duty Application saved successfully.
        /// </summary>
        public static string Alert_OndutyApplicationsaved {
            get {
                return ResourceManager.GetString("Alert_OndutyApplicationsaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OnDuty Application sanctioned successfully.
        /// </summary>
        public static string Alert_OndutyApplicationsavedSanction {
            get {
                return ResourceManager.GetString("Alert_OndutyApplicationsavedSanction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OnDuty Application sanctioned successfully , However email notification is not sent , check message setup/SMTP setting.
        /// </summary>
        public static string Alert_OndutyApplicationsavedSanctionButemailnotsend {
            get {
                return ResourceManager.GetString("Alert_OndutyApplicationsavedSanctionButemailnotsend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On Duty entry has been deleted successfully.
        /// </summary>
        public static string Alert_OnDutyEntryhasbeendeletedsucessfully {
            get {
                return ResourceManager.GetString("Alert_OnDutyEntryhasbeendeletedsucessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On Duty Entry is not allowed for past date.
        /// </summary>
        public static string Alert_OnDutyentryisnotallowedforpastdate {
            get {
                return ResourceManager.GetString("Alert_OnDutyentryisnotallowedforpastdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organization code.
        /// </summary>
        public static string Alert_OrganizationCode {
            get {
                return ResourceManager.GetString("Alert_OrganizationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organization Code already exists.
        /// </summary>
        public static string Alert_OrganizationCodeAlreadyExists {
            get {
                return ResourceManager.GetString("Alert_OrganizationCodeAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organization Contact Designation.
        /// </summary>
        public static string Alert_OrganizationConDesignation {
            get {
                return ResourceManager.GetString("Alert_OrganizationConDesignation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organization Contact E-Mail ID.
        /// </summary>
        public static string Alert_OrganizationConEmailID {
            get {
                return ResourceManager.GetString("Alert_OrganizationConEmailID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organization Contact E-Mail ID already exists.
        /// </summary>
        public static string Alert_OrganizationConEmailIDAlreadyExists {
            get {
                return ResourceManager.GetString("Alert_OrganizationConEmailIDAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organization Contact First Name.
        /// </summary>
        public static string Alert_OrganizationConFirstName {
            get {
                return ResourceManager.GetString("Alert_OrganizationConFirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organization Contact Mobile No.
        /// </summary>
        public static string Alert_OrganizationConMobileNo {
            get {
                return ResourceManager.GetString("Alert_OrganizationConMobileNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organization Contact Phone No.
        /// </summary>
        public static string Alert_OrganizationConPhoneNo {
            get {
                return ResourceManager.GetString("Alert_OrganizationConPhoneNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organization creation/details update successfully.
        /// </summary>
        public static string Alert_OrganizationCreationSuccessfully {
            get {
                return ResourceManager.GetString("Alert_OrganizationCreationSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organization creation/details updated successfully.
        /// </summary>
        public static string Alert_OrganizationCreationUpdate {
            get {
                return ResourceManager.GetString("Alert_OrganizationCreationUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organization details cannot be empty.
        /// </summary>
        public static string Alert_Organizationdetailscannotbeempty {
            get {
                return ResourceManager.GetString("Alert_Organizationdetailscannotbeempty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organization Display Name.
        /// </summary>
        public static string Alert_OrganizationDisplayName {
            get {
                return ResourceManager.GetString("Alert_OrganizationDisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organization Display Name already exists.
        /// </summary>
        public static string Alert_OrganizationDisplayNameAlreadyExists {
            get {
                return ResourceManager.GetString("Alert_OrganizationDisplayNameAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organization E-Mail ID.
        /// </summary>
        public static string Alert_OrganizationEmailID {
            get {
                return ResourceManager.GetString("Alert_OrganizationEmailID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organization E-Mail ID already exists.
        /// </summary>
        public static string Alert_OrganizationEmailIDAlreadyExists {
            get {
                return ResourceManager.GetString("Alert_OrganizationEmailIDAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organization Name.
        /// </summary>
        public static string Alert_OrganizationName {
            get {
                return ResourceManager.GetString("Alert_OrganizationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organization Name already exists.
        /// </summary>
        public static string Alert_OrganizationNameAlreadyExists {
            get {
                return ResourceManager.GetString("Alert_OrganizationNameAlreadyExists", resourceCulture);
            }
        }
    }
}
