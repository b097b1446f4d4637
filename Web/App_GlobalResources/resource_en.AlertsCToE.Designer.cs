namespace Resources {
    public partial class resource_en {
        
        public static string Alert_CountFactorLeaveTypesAlreadyDefined {
            get {
                return ResourceManager.GetString("Alert_CountFactorLeaveTypesAlreadyDefined", resourceCulture);
            }
        }
        
        public static string Alert_Countrydeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Countrydeletedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Countrymodifiedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Countrymodifiedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Countryrestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Countryrestoredsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Countrysavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Countrysavedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Customerlogodeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Customerlogodeletedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Customerlogouploadedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Customerlogouploadedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_DailyMinimumWorkingHrsshouldbelesserthan24Hrs {
            get {
                return ResourceManager.GetString("Alert_DailyMinimumWorkingHrsshouldbelesserthan24Hrs", resourceCulture);
            }
        }
        
        public static string Alert_DashboardRightssavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_DashboardRightssavedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_DatabasePassword {
            get {
                return ResourceManager.GetString("Alert_DatabasePassword", resourceCulture);
            }
        }
        
        public static string Alert_DatabaseUserName {
            get {
                return ResourceManager.GetString("Alert_DatabaseUserName", resourceCulture);
            }
        }
        
        public static string Alert_DataProcessFilepathnotexists {
            get {
                return ResourceManager.GetString("Alert_DataProcessFilepathnotexists", resourceCulture);
            }
        }
        
        public static string Alert_DataReprocessingsavedSuccessfully {
            get {
                return ResourceManager.GetString("Alert_DataReprocessingsavedSuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_DateShouldNotExceed {
            get {
                return ResourceManager.GetString("Alert_DateShouldNotExceed", resourceCulture);
            }
        }
        
        public static string Alert_DateTimeFormat {
            get {
                return ResourceManager.GetString("Alert_DateTimeFormat", resourceCulture);
            }
        }
        
        public static string Alert_DayDeducted {
            get {
                return ResourceManager.GetString("Alert_DayDeducted", resourceCulture);
            }
        }
        
        public static string Alert_DayEmpty {
            get {
                return ResourceManager.GetString("Alert_DayEmpty", resourceCulture);
            }
        }
        
        public static string Alert_Dayincluded {
            get {
                return ResourceManager.GetString("Alert_Dayincluded", resourceCulture);
            }
        }
        
        public static string Alert_DaysNotExceed {
            get {
                return ResourceManager.GetString("Alert_DaysNotExceed", resourceCulture);
            }
        }
        
        public static string Alert_DaysZero {
            get {
                return ResourceManager.GetString("Alert_DaysZero", resourceCulture);
            }
        }
        
        public static string Alert_Definedhalfdaycompoffhoursnotreached {
            get {
                return ResourceManager.GetString("Alert_Definedhalfdaycompoffhoursnotreached", resourceCulture);
            }
        }
        
        public static string Alert_DefineHolidaysettingsinOrganisationSettings {
            get {
                return ResourceManager.GetString("Alert_DefineHolidaysettingsinOrganisationSettings", resourceCulture);
            }
        }
        
        public static string Alert_DefineYearSettinginOrganizationSettings {
            get {
                return ResourceManager.GetString("Alert_DefineYearSettinginOrganizationSettings", resourceCulture);
            }
        }
        
        public static string Alert_Deleted_Sucessfully {
            get {
                return ResourceManager.GetString("Alert_Deleted_Sucessfully", resourceCulture);
            }
        }
        
        public static string Alert_Deleted_Sucessfully_AdditionaWeeklyOff {
            get {
                return ResourceManager.GetString("Alert_Deleted_Sucessfully_AdditionaWeeklyOff", resourceCulture);
            }
        }
        
        public static string Alert_Deleteonebyonefromlastdata {
            get {
                return ResourceManager.GetString("Alert_Deleteonebyonefromlastdata", resourceCulture);
            }
        }
        
        public static string Alert_DemoVersionExpired {
            get {
                return ResourceManager.GetString("Alert_DemoVersionExpired", resourceCulture);
            }
        }
        
        public static string Alert_DemoVersionForEmployeeAdd {
            get {
                return ResourceManager.GetString("Alert_DemoVersionForEmployeeAdd", resourceCulture);
            }
        }
        
        public static string Alert_DemoVersionModifyEmployee {
            get {
                return ResourceManager.GetString("Alert_DemoVersionModifyEmployee", resourceCulture);
            }
        }
        
        public static string Alert_DesigeffdateshouldbeequaltoDOJ {
            get {
                return ResourceManager.GetString("Alert_DesigeffdateshouldbeequaltoDOJ", resourceCulture);
            }
        }
        
        public static string Alert_DesignationCannotbeDeleted {
            get {
                return ResourceManager.GetString("Alert_DesignationCannotbeDeleted", resourceCulture);
            }
        }
        
        public static string Alert_DesignationDeletedSuccessfully {
            get {
                return ResourceManager.GetString("Alert_DesignationDeletedSuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Designationmodifiedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Designationmodifiedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Designationrestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Designationrestoredsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Designationsavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Designationsavedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_DesingationNameAlreadyExits {
            get {
                return ResourceManager.GetString("Alert_DesingationNameAlreadyExits", resourceCulture);
            }
        }
        
        public static string Alert_DifferencebetweenInDateTimeandOutDateTimeshouldnotExceed24Hoursfor {
            get {
                return ResourceManager.GetString("Alert_DifferencebetweenInDateTimeandOutDateTimeshouldnotExceed24Hoursfor", resourceCulture);
            }
        }
        
        public static string Alert_Differentdays {
            get {
                return ResourceManager.GetString("Alert_Differentdays", resourceCulture);
            }
        }
        
        public static string Alert_DiscrepancyEntrySavedSuccessfully {
            get {
                return ResourceManager.GetString("Alert_DiscrepancyEntrySavedSuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_DiscrepancyType {
            get {
                return ResourceManager.GetString("Alert_DiscrepancyType", resourceCulture);
            }
        }
        
        public static string Alert_DOJshouldbegreaterthanDOB {
            get {
                return ResourceManager.GetString("Alert_DOJshouldbegreaterthanDOB", resourceCulture);
            }
        }
        
        public static string Alert_DongledoesnotsupportthisSoftware {
            get {
                return ResourceManager.GetString("Alert_DongledoesnotsupportthisSoftware", resourceCulture);
            }
        }
        
        public static string Alert_Dongleisnotconnected {
            get {
                return ResourceManager.GetString("Alert_Dongleisnotconnected", resourceCulture);
            }
        }
        
        public static string Alert_DuplicateFieldNameExistsFor {
            get {
                return ResourceManager.GetString("Alert_DuplicateFieldNameExistsFor", resourceCulture);
            }
        }
        
        public static string Alert_DuplicateTerminalDataType {
            get {
                return ResourceManager.GetString("Alert_DuplicateTerminalDataType", resourceCulture);
            }
        }
        
        public static string Alert_Emailnotsent {
            get {
                return ResourceManager.GetString("Alert_Emailnotsent", resourceCulture);
            }
        }
        
        public static string Alert_Emailscheduledeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Emailscheduledeletedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Emailscheduledisabledsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Emailscheduledisabledsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Emailscheduleenabledsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Emailscheduleenabledsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_EmailSchedulerSavedSuccessfully {
            get {
                return ResourceManager.GetString("Alert_EmailSchedulerSavedSuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_EmailSchedulerUpdatedSuccessfully {
            get {
                return ResourceManager.GetString("Alert_EmailSchedulerUpdatedSuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_Emailschedulesavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Emailschedulesavedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_EmpCateffdateshouldbeequaltoDOJ {
            get {
                return ResourceManager.GetString("Alert_EmpCateffdateshouldbeequaltoDOJ", resourceCulture);
            }
        }
        
        public static string Alert_Employee1ActualShiftShouldnotbeempty {
            get {
                return ResourceManager.GetString("Alert_Employee1ActualShiftShouldnotbeempty", resourceCulture);
            }
        }
        
        public static string Alert_Employee2ActualShiftShouldnotbeempty {
            get {
                return ResourceManager.GetString("Alert_Employee2ActualShiftShouldnotbeempty", resourceCulture);
            }
        }
        
        public static string Alert_EmployeeCategoryalreadyexists {
            get {
                return ResourceManager.GetString("Alert_EmployeeCategoryalreadyexists", resourceCulture);
            }
        }
        
        public static string Alert_EmployeeCategorydeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_EmployeeCategorydeletedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_EmployeeCategoryModifiedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_EmployeeCategoryModifiedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_EmployeeCategoryrestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_EmployeeCategoryrestoredsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_EmployeeCategorysavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_EmployeeCategorysavedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_EmployeeCountIsMore_CompareWithLicense {
            get {
                return ResourceManager.GetString("Alert_EmployeeCountIsMore_CompareWithLicense", resourceCulture);
            }
        }
        
        public static string Alert_Employeedeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Employeedeletedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_EmployeeIDalreadyexists {
            get {
                return ResourceManager.GetString("Alert_EmployeeIDalreadyexists", resourceCulture);
            }
        }
        
        public static string Alert_EmployeeIdnotfound {
            get {
                return ResourceManager.GetString("Alert_EmployeeIdnotfound", resourceCulture);
            }
        }
        
        public static string Alert_EmployeeIdshouldnotbesame {
            get {
                return ResourceManager.GetString("Alert_EmployeeIdshouldnotbesame", resourceCulture);
            }
        }
        
        public static string Alert_EmployeeIdshouldnotexceed15digits {
            get {
                return ResourceManager.GetString("Alert_EmployeeIdshouldnotexceed15digits", resourceCulture);
            }
        }
        
        public static string Alert_Employeeinformaitonsavedsucessfully {
            get {
                return ResourceManager.GetString("Alert_Employeeinformaitonsavedsucessfully", resourceCulture);
            }
        }
        
        public static string Alert_EmployeeModifiedSucessfully {
            get {
                return ResourceManager.GetString("Alert_EmployeeModifiedSucessfully", resourceCulture);
            }
        }
        
        public static string Alert_Employeerestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Employeerestoredsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_EmployeeTypealreadyexists {
            get {
                return ResourceManager.GetString("Alert_EmployeeTypealreadyexists", resourceCulture);
            }
        }
        
        public static string Alert_EmployeeTypedeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_EmployeeTypedeletedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_EmployeeTypemodifiedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_EmployeeTypemodifiedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_EmployeeTypeRestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_EmployeeTypeRestoredsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_EmployeeTypesavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_EmployeeTypesavedsuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_EmpTypeeffdateshouldbeequaltoDOJ {
            get {
                return ResourceManager.GetString("Alert_EmpTypeeffdateshouldbeequaltoDOJ", resourceCulture);
            }
        }
        
        public static string Alert_EncashmentApplicationUpdatedSuccessfully {
            get {
                return ResourceManager.GetString("Alert_EncashmentApplicationUpdatedSuccessfully", resourceCulture);
            }
        }
        
        public static string Alert_EndTime {
            get {
                return ResourceManager.GetString("Alert_EndTime", resourceCulture);
            }
        }
        
        public static string Alert_EndTimeshouldbegreaterthanStartTime {
            get {
                return ResourceManager.GetString("Alert_EndTimeshouldbegreaterthanStartTime", resourceCulture);
            }
        }
        
        public static string Alert_EnteNoOfConcurrentUsers {
            get {
                return ResourceManager.GetString("Alert_EnteNoOfConcurrentUsers", resourceCulture);
            }
        }
        
        public static string Alert_Enter_After_Shift_Max_Hours {
            get {
                return ResourceManager.GetString("Alert_Enter_After_Shift_Max_Hours", resourceCulture);
            }
        }
        
        public static string Alert_Enter_After_Shift_Maximum_Hours {
            get {
                return ResourceManager.GetString("Alert_Enter_After_Shift_Maximum_Hours", resourceCulture);
            }
        }
        
        public static string Alert_Enter_all_the_three_OT_Roundoff_values {
            get {
                return ResourceManager.GetString("Alert_Enter_all_the_three_OT_Roundoff_values", resourceCulture);
            }
        }
        
        public static string Alert_Enter_Before_Shift_Max_Hours {
            get {
                return ResourceManager.GetString("Alert_Enter_Before_Shift_Max_Hours", resourceCulture);
            }
        }
        
        public static string Alert_Enter_Before_Shift_Maximum_Hours {
            get {
                return ResourceManager.GetString("Alert_Enter_Before_Shift_Maximum_Hours", resourceCulture);
            }
        }
        
        public static string Alert_Enter_Default_Monthclosure_Date {
            get {
                return ResourceManager.GetString("Alert_Enter_Default_Monthclosure_Date", resourceCulture);
            }
        }
        
        public static string Alert_Enter_FullDayComoff {
            get {
                return ResourceManager.GetString("Alert_Enter_FullDayComoff", resourceCulture);
            }
        }
        
        public static string Alert_Enter_HalfDayComoff {
            get {
                return ResourceManager.GetString("Alert_Enter_HalfDayComoff", resourceCulture);
            }
        }
        
        public static string Alert_Enter_Lunch_Deduction_Hours {
            get {
                return ResourceManager.GetString("Alert_Enter_Lunch_Deduction_Hours", resourceCulture);
            }
        }
        
        public static string Alert_Enter_No_of_Working_hours_Monthly {
            get {
                return ResourceManager.GetString("Alert_Enter_No_of_Working_hours_Monthly", resourceCulture);
            }
        }
        
        public static string Alert_Enter_No_of_Working_hours_Weekly {
            get {
                return ResourceManager.GetString("Alert_Enter_No_of_Working_hours_Weekly", resourceCulture);
            }
        }
        
        public static string Alert_Enter_Shift_Break {
            get {
                return ResourceManager.GetString("Alert_Enter_Shift_Break", resourceCulture);
            }
        }
        
        public static string Alert_Enter_Shift_Max_Break_Hours {
            get {
                return ResourceManager.GetString("Alert_Enter_Shift_Max_Break_Hours", resourceCulture);
            }
        }
        
        public static string Alert_Enter_Time_Interval {
            get {
                return ResourceManager.GetString("Alert_Enter_Time_Interval", resourceCulture);
            }
        }
        
        public static string Alert_Enter_valid_After_Shift_Maximum_Hours {
            get {
                return ResourceManager.GetString("Alert_Enter_valid_After_Shift_Maximum_Hours", resourceCulture);
            }
        }
        
        public static string Alert_Enter_valid_Before_Shift_Maximum_Hours {
            get {
                return ResourceManager.GetString("Alert_Enter_valid_Before_Shift_Maximum_Hours", resourceCulture);
            }
        }
        
        public static string Alert_Enter_Valid_Lunch_Deduction_Hours {
            get {
                return ResourceManager.GetString("Alert_Enter_Valid_Lunch_Deduction_Hours", resourceCulture);
            }
        }
        
        public static string Alert_Enter_valid_Time_Interval {
            get {
                return ResourceManager.GetString("Alert_Enter_valid_Time_Interval", resourceCulture);
            }
        }
        
        public static string Alert_Enter_valid_Weekly_Off_Shift_Start_Hours {
            get {
                return ResourceManager.GetString("Alert_Enter_valid_Weekly_Off_Shift_Start_Hours", resourceCulture);
            }
        }
        
        public static string Alert_Enter_ValidRange_Lunch_Deduction_Hours {
            get {
                return ResourceManager.GetString("Alert_Enter_ValidRange_Lunch_Deduction_Hours", resourceCulture);
            }
        }
        
        public static string Alert_Enter_ValidsDays {
            get {
                return ResourceManager.GetString("Alert_Enter_ValidsDays", resourceCulture);
            }
        }
        
        public static string Alert_Enter_Weekly_Off_Shift_Start_Hours {
            get {
                return ResourceManager.GetString("Alert_Enter_Weekly_Off_Shift_Start_Hours", resourceCulture);
            }
        }
        
        public static string Alert_EnterAddress1 {
            get {
                return ResourceManager.GetString("Alert_EnterAddress1", resourceCulture);
            }
        }
        
        public static string Alert_EnterAdminEmailId {
            get {
                return ResourceManager.GetString("Alert_EnterAdminEmailId", resourceCulture);
            }
        }
        
        public static string Alert_EnterAttandanceCode {
            get {
                return ResourceManager.GetString("Alert_EnterAttandanceCode", resourceCulture);
            }
        }
        
        public static string Alert_EnterBeforeShiftMaxHrsfor24HrsShift {
            get {
                return ResourceManager.GetString("Alert_EnterBeforeShiftMaxHrsfor24HrsShift", resourceCulture);
            }
        }
        
        public static string Alert_EnterCardNo {
            get {
                return ResourceManager.GetString("Alert_EnterCardNo", resourceCulture);
            }
        }
        
        public static string Alert_Enterchildrendetails {
            get {
                return ResourceManager.GetString("Alert_Enterchildrendetails", resourceCulture);
            }
        }
        
        public static string Alert_EnterCity {
            get {
                return ResourceManager.GetString("Alert_EnterCity", resourceCulture);
            }
        }
        
        public static string Alert_EnterClosedDate {
            get {
                return ResourceManager.GetString("Alert_EnterClosedDate", resourceCulture);
            }
        }
        
        public static string Alert_EnterConfirmPassword {
            get {
                return ResourceManager.GetString("Alert_EnterConfirmPassword", resourceCulture);
            }
        }
        
        public static string Alert_EnterContactAddress {
            get {
                return ResourceManager.GetString("Alert_EnterContactAddress", resourceCulture);
            }
        }
        
        public static string Alert_EnterDailyMinimumWorkingHrs {
            get {
                return ResourceManager.GetString("Alert_EnterDailyMinimumWorkingHrs", resourceCulture);
            }
        }
        
        public static string Alert_EnterDate {
            get {
                return ResourceManager.GetString("Alert_EnterDate", resourceCulture);
            }
        }
        
        public static string Alert_EnterDatee {
            get {
                return ResourceManager.GetString("Alert_EnterDatee", resourceCulture);
            }
        }
        
        public static string Alert_EnterDateFormat {
            get {
                return ResourceManager.GetString("Alert_EnterDateFormat", resourceCulture);
            }
        }
        
        public static string Alert_EnterDateTimeFormat {
            get {
                return ResourceManager.GetString("Alert_EnterDateTimeFormat", resourceCulture);
            }
        }
        
        public static string Alert_EnterDestinationKey {
            get {
                return ResourceManager.GetString("Alert_EnterDestinationKey", resourceCulture);
            }
        }
        
        public static string Alert_EnterEmail {
            get {
                return ResourceManager.GetString("Alert_EnterEmail", resourceCulture);
            }
        }
        
        public static string Alert_EnterEMailId {
            get {
                return ResourceManager.GetString("Alert_EnterEMailId", resourceCulture);
            }
        }
        
        public static string Alert_EnterEmployeeBasicSalary {
            get {
                return ResourceManager.GetString("Alert_EnterEmployeeBasicSalary", resourceCulture);
            }
        }
        
        public static string Alert_EnterEmployeeFirstName {
            get {
                return ResourceManager.GetString("Alert_EnterEmployeeFirstName", resourceCulture);
            }
        }
        
        public static string Alert_EnterEmployeeID {
            get {
                return ResourceManager.GetString("Alert_EnterEmployeeID", resourceCulture);
            }
        }
        
        public static string Alert_EnterEmployeeLastName {
            get {
                return ResourceManager.GetString("Alert_EnterEmployeeLastName", resourceCulture);
            }
        }
        
        public static string Alert_EnterEndDate {
            get {
                return ResourceManager.GetString("Alert_EnterEndDate", resourceCulture);
            }
        }
        
        public static string Alert_EnterEndTimewhichshouldbegreaterthanStartTime {
            get {
                return ResourceManager.GetString("Alert_EnterEndTimewhichshouldbegreaterthanStartTime", resourceCulture);
            }
        }
        
        public static string Alert_EnterEndTimewhichshouldbegreaterthanStartTimeandmaximumof {
            get {
                return ResourceManager.GetString("Alert_EnterEndTimewhichshouldbegreaterthanStartTimeandmaximumof", resourceCulture);
            }
        }
        
        public static string Alert_EnterFlagFieldName {
            get {
                return ResourceManager.GetString("Alert_EnterFlagFieldName", resourceCulture);
            }
        }
        
        public static string Alert_EnterFromTime {
            get {
                return ResourceManager.GetString("Alert_EnterFromTime", resourceCulture);
            }
        }
        
        public static string Alert_EnterInDateInTimeOutDateandOutTime {
            get {
                return ResourceManager.GetString("Alert_EnterInDateInTimeOutDateandOutTime", resourceCulture);
            }
        }
        
        public static string Alert_Enterinhhmmformat {
            get {
                return ResourceManager.GetString("Alert_Enterinhhmmformat", resourceCulture);
            }
        }
        
        public static string Alert_EnterIPAddressHostName {
            get {
                return ResourceManager.GetString("Alert_EnterIPAddressHostName", resourceCulture);
            }
        }
        
        public static string Alert_EnterMaximumExtraTimeForOT {
            get {
                return ResourceManager.GetString("Alert_EnterMaximumExtraTimeForOT", resourceCulture);
            }
        }
        
        public static string Alert_EnterMaximunNoOfInstance {
            get {
                return ResourceManager.GetString("Alert_EnterMaximunNoOfInstance", resourceCulture);
            }
        }
        
        public static string Alert_EnterMaximunPermissionHrs {
            get {
                return ResourceManager.GetString("Alert_EnterMaximunPermissionHrs", resourceCulture);
            }
        }
        
        public static string Alert_EnterMaximunPermissionHrsPerInstance {
            get {
                return ResourceManager.GetString("Alert_EnterMaximunPermissionHrsPerInstance", resourceCulture);
            }
        }
        
        public static string Alert_EnterMessage {
            get {
                return ResourceManager.GetString("Alert_EnterMessage", resourceCulture);
            }
        }
        
        public static string Alert_EnterMessageKey {
            get {
                return ResourceManager.GetString("Alert_EnterMessageKey", resourceCulture);
            }
        }
        
        public static string Alert_EnterMinimumExtraTimeForOT {
            get {
                return ResourceManager.GetString("Alert_EnterMinimumExtraTimeForOT", resourceCulture);
            }
        }
        
        public static string Alert_EnterMinimumMandatoryCumulative {
            get {
                return ResourceManager.GetString("Alert_EnterMinimumMandatoryCumulative", resourceCulture);
            }
        }
        
        public static string Alert_EnterMinimumOTHours {
            get {
                return ResourceManager.GetString("Alert_EnterMinimumOTHours", resourceCulture);
            }
        }
        
        public static string Alert_EnterMobileNo {
            get {
                return ResourceManager.GetString("Alert_EnterMobileNo", resourceCulture);
            }
        }
        
        public static string Alert_EnterName {
            get {
                return ResourceManager.GetString("Alert_EnterName", resourceCulture);
            }
        }
        
        public static string Alert_EnterNoOfEmployees {
            get {
                return ResourceManager.GetString("Alert_EnterNoOfEmployees", resourceCulture);
            }
        }
        
        public static string Alert_EnterNoOfTerminals {
            get {
                return ResourceManager.GetString("Alert_EnterNoOfTerminals", resourceCulture);
            }
        }
        
        public static string Alert_EnterNumberofdaysfieldvalue {
            get {
                return ResourceManager.GetString("Alert_EnterNumberofdaysfieldvalue", resourceCulture);
            }
        }
        
        public static string Alert_EnterOverTimeOnWorkingDays {
            get {
                return ResourceManager.GetString("Alert_EnterOverTimeOnWorkingDays", resourceCulture);
            }
        }
        
        public static string Alert_EnterPassword {
            get {
                return ResourceManager.GetString("Alert_EnterPassword", resourceCulture);
            }
        }
        
        public static string Alert_EnterPermissionHours {
            get {
                return ResourceManager.GetString("Alert_EnterPermissionHours", resourceCulture);
            }
        }
        
        public static string Alert_EnterPhone1 {
            get {
                return ResourceManager.GetString("Alert_EnterPhone1", resourceCulture);
            }
        }
        
        public static string Alert_EnterPhoneNumber {
            get {
                return ResourceManager.GetString("Alert_EnterPhoneNumber", resourceCulture);
            }
        }
        
        public static string Alert_EnterPolicyName {
            get {
                return ResourceManager.GetString("Alert_EnterPolicyName", resourceCulture);
            }
        }
        
        public static string Alert_EnterPortNumber {
            get {
                return ResourceManager.GetString("Alert_EnterPortNumber", resourceCulture);
            }
        }
        
        public static string Alert_EnterRoundedAsTheRangeis {
            get {
                return ResourceManager.GetString("Alert_EnterRoundedAsTheRangeis", resourceCulture);
            }
        }
        
        public static string Alert_EnterScheduleName {
            get {
                return ResourceManager.GetString("Alert_EnterScheduleName", resourceCulture);
            }
        }
        
        public static string Alert_EnterServiceURLName {
            get {
                return ResourceManager.GetString("Alert_EnterServiceURLName", resourceCulture);
            }
        }
        
        public static string Alert_EnterShiftIntime {
            get {
                return ResourceManager.GetString("Alert_EnterShiftIntime", resourceCulture);
            }
        }
        
        public static string Alert_EnterShiftName {
            get {
                return ResourceManager.GetString("Alert_EnterShiftName", resourceCulture);
            }
        }
        
        public static string Alert_EnterShiftOuttime {
            get {
                return ResourceManager.GetString("Alert_EnterShiftOuttime", resourceCulture);
            }
        }
        
        public static string Alert_EnterShiftShortName {
            get {
                return ResourceManager.GetString("Alert_EnterShiftShortName", resourceCulture);
            }
        }
        
        public static string Alert_Enterspousedetails {
            get {
                return ResourceManager.GetString("Alert_Enterspousedetails", resourceCulture);
            }
        }
        
        public static string Alert_EnterStartDate {
            get {
                return ResourceManager.GetString("Alert_EnterStartDate", resourceCulture);
            }
        }
        
        public static string Alert_EnterStartTimeTheRangeis {
            get {
                return ResourceManager.GetString("Alert_EnterStartTimeTheRangeis", resourceCulture);
            }
        }
        
        public static string Alert_EnterState {
            get {
                return ResourceManager.GetString("Alert_EnterState", resourceCulture);
            }
        }
        
        public static string Alert_EnterSubject {
            get {
                return ResourceManager.GetString("Alert_EnterSubject", resourceCulture);
            }
        }
        
        public static string Alert_EnterTelePhoneNo {
            get {
                return ResourceManager.GetString("Alert_EnterTelePhoneNo", resourceCulture);
            }
        }
        
        public static string Alert_EntertheChildrenintherangeof1to10 {
            get {
                return ResourceManager.GetString("Alert_EntertheChildrenintherangeof1to10", resourceCulture);
            }
        }
        
        public static string Alert_Enterthecontinuousabsentfieldvalue {
            get {
                return ResourceManager.GetString("Alert_Enterthecontinuousabsentfieldvalue", resourceCulture);
            }
        }
        
        public static string Alert_EntertheDescription {
            get {
                return ResourceManager.GetString("Alert_EntertheDescription", resourceCulture);
            }
        }
        
        public static string Alert_EntertheDestinationKey {
            get {
                return ResourceManager.GetString("Alert_EntertheDestinationKey", resourceCulture);
            }
        }
        
        public static string Alert_EntertheEmployeeID {
            get {
                return ResourceManager.GetString("Alert_EntertheEmployeeID", resourceCulture);
            }
        }
        
        public static string Alert_EntertheLessHoursLimitation {
            get {
                return ResourceManager.GetString("Alert_EntertheLessHoursLimitation", resourceCulture);
            }
        }
        
        public static string Alert_EntertheMessage {
            get {
                return ResourceManager.GetString("Alert_EntertheMessage", resourceCulture);
            }
        }
        
        public static string Alert_EntertheMessageKey {
            get {
                return ResourceManager.GetString("Alert_EntertheMessageKey", resourceCulture);
            }
        }
        
        public static string Alert_Enterthemissingfields {
            get {
                return ResourceManager.GetString("Alert_Enterthemissingfields", resourceCulture);
            }
        }
        
        public static string Alert_EntertheNotificationtriggeraftervalue {
            get {
                return ResourceManager.GetString("Alert_EntertheNotificationtriggeraftervalue", resourceCulture);
            }
        }
        
        public static string Alert_EntertheNotificationtriggereveryvalue {
            get {
                return ResourceManager.GetString("Alert_EntertheNotificationtriggereveryvalue", resourceCulture);
            }
        }
        
        public static string Alert_EnterthePhoneNumber {
            get {
                return ResourceManager.GetString("Alert_EnterthePhoneNumber", resourceCulture);
            }
        }
        
        public static string Alert_Enterthereceivers {
            get {
                return ResourceManager.GetString("Alert_Enterthereceivers", resourceCulture);
            }
        }
        
        public static string Alert_EntertheSpouseintherangeof1to10 {
            get {
                return ResourceManager.GetString("Alert_EntertheSpouseintherangeof1to10", resourceCulture);
            }
        }
        
        public static string Alert_EntertheSpouseintherangeof1to4 {
            get {
                return ResourceManager.GetString("Alert_EntertheSpouseintherangeof1to4", resourceCulture);
            }
        }
        
        public static string Alert_EntertheTitle {
            get {
                return ResourceManager.GetString("Alert_EntertheTitle", resourceCulture);
            }
        }
    }
}
