#pragma warning disable 1591

namespace Resources {
    public partial class resource_en {

        public static string EmployeeMaster_DateOfBirthAsPerRecord {
            get {
                return ResourceManager.GetString("EmployeeMaster_DateOfBirthAsPerRecord", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_DateOfJoining {
            get {
                return ResourceManager.GetString("EmployeeMaster_DateOfJoining", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_Designation {
            get {
                return ResourceManager.GetString("EmployeeMaster_Designation", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_District {
            get {
                return ResourceManager.GetString("EmployeeMaster_District", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_EligibleOfESI {
            get {
                return ResourceManager.GetString("EmployeeMaster_EligibleOfESI", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_EmailId {
            get {
                return ResourceManager.GetString("EmployeeMaster_EmailId", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_EmployeeStatus {
            get {
                return ResourceManager.GetString("EmployeeMaster_EmployeeStatus", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_EnterReligion {
            get {
                return ResourceManager.GetString("EmployeeMaster_EnterReligion", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_EnterReligionDescription {
            get {
                return ResourceManager.GetString("EmployeeMaster_EnterReligionDescription", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_FathersName {
            get {
                return ResourceManager.GetString("EmployeeMaster_FathersName", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_Gender {
            get {
                return ResourceManager.GetString("EmployeeMaster_Gender", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_LastName {
            get {
                return ResourceManager.GetString("EmployeeMaster_LastName", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_LeaveSanctioningAuthority {
            get {
                return ResourceManager.GetString("EmployeeMaster_LeaveSanctioningAuthority", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_MaritalStatus {
            get {
                return ResourceManager.GetString("EmployeeMaster_MaritalStatus", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_MiddleName {
            get {
                return ResourceManager.GetString("EmployeeMaster_MiddleName", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_MobileNumber {
            get {
                return ResourceManager.GetString("EmployeeMaster_MobileNumber", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_MothersName {
            get {
                return ResourceManager.GetString("EmployeeMaster_MothersName", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_Nationality {
            get {
                return ResourceManager.GetString("EmployeeMaster_Nationality", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_NoOfChildren {
            get {
                return ResourceManager.GetString("EmployeeMaster_NoOfChildren", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_NoOfSpouse {
            get {
                return ResourceManager.GetString("EmployeeMaster_NoOfSpouse", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_OTEligible {
            get {
                return ResourceManager.GetString("EmployeeMaster_OTEligible", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_OutDoorEmployee {
            get {
                return ResourceManager.GetString("EmployeeMaster_OutDoorEmployee", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_PassportExpiryDate {
            get {
                return ResourceManager.GetString("EmployeeMaster_PassportExpiryDate", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_PassportNo {
            get {
                return ResourceManager.GetString("EmployeeMaster_PassportNo", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_PermanentAddress {
            get {
                return ResourceManager.GetString("EmployeeMaster_PermanentAddress", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_PersionalMailId {
            get {
                return ResourceManager.GetString("EmployeeMaster_PersionalMailId", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_PhoneNumber {
            get {
                return ResourceManager.GetString("EmployeeMaster_PhoneNumber", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_Photo {
            get {
                return ResourceManager.GetString("EmployeeMaster_Photo", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_PolicyName1 {
            get {
                return ResourceManager.GetString("EmployeeMaster_PolicyName1", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_PreviousExperience {
            get {
                return ResourceManager.GetString("EmployeeMaster_PreviousExperience", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_QualifactionAtTheTimeOfJoining {
            get {
                return ResourceManager.GetString("EmployeeMaster_QualifactionAtTheTimeOfJoining", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_QualificationDuringEmployment {
            get {
                return ResourceManager.GetString("EmployeeMaster_QualificationDuringEmployment", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_Religion {
            get {
                return ResourceManager.GetString("EmployeeMaster_Religion", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_ReportingTo {
            get {
                return ResourceManager.GetString("EmployeeMaster_ReportingTo", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_Transportation {
            get {
                return ResourceManager.GetString("EmployeeMaster_Transportation", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_UserGroup {
            get {
                return ResourceManager.GetString("EmployeeMaster_UserGroup", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_UserName {
            get {
                return ResourceManager.GetString("EmployeeMaster_UserName", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_UserName_AD {
            get {
                return ResourceManager.GetString("EmployeeMaster_UserName_AD", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_VehicleNumber {
            get {
                return ResourceManager.GetString("EmployeeMaster_VehicleNumber", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_VehicleType {
            get {
                return ResourceManager.GetString("EmployeeMaster_VehicleType", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_VisaExpiryDate {
            get {
                return ResourceManager.GetString("EmployeeMaster_VisaExpiryDate", resourceCulture);
            }
        }
        
        public static string EmployeeMaster_VisaNo {
            get {
                return ResourceManager.GetString("EmployeeMaster_VisaNo", resourceCulture);
            }
        }

        public static string EmpMaster_Available {
            get {
                return ResourceManager.GetString("EmpMaster_Available", resourceCulture);
            }
        }
        
        public static string EmpMaster_NotAvailable {
            get {
                return ResourceManager.GetString("EmpMaster_NotAvailable", resourceCulture);
            }
        }

        public static string EnableAbsentExample {
            get {
                return ResourceManager.GetString("EnableAbsentExample", resourceCulture);
            }
        }

        public static string Encashment_Nodaysapplied {
            get {
                return ResourceManager.GetString("Encashment_Nodaysapplied", resourceCulture);
            }
        }
        
        public static string Encashment_Remainingdays {
            get {
                return ResourceManager.GetString("Encashment_Remainingdays", resourceCulture);
            }
        }

        public static string Encrypt {
            get {
                return ResourceManager.GetString("Encrypt", resourceCulture);
            }
        }

        public static string EntergraceShiftin {
            get {
                return ResourceManager.GetString("EntergraceShiftin", resourceCulture);
            }
        }
        
        public static string EntergraceShiftOut {
            get {
                return ResourceManager.GetString("EntergraceShiftOut", resourceCulture);
            }
        }

        public static string EntermaxOT {
            get {
                return ResourceManager.GetString("EntermaxOT", resourceCulture);
            }
        }
        
        public static string EnterminOT {
            get {
                return ResourceManager.GetString("EnterminOT", resourceCulture);
            }
        }
        
        public static string EntranceMaster_Company {
            get {
                return ResourceManager.GetString("EntranceMaster_Company", resourceCulture);
            }
        }
        
        public static string EntranceMaster_Entrance_Desc {
            get {
                return ResourceManager.GetString("EntranceMaster_Entrance_Desc", resourceCulture);
            }
        }
        
        public static string EntranceMaster_Entrance_Name {
            get {
                return ResourceManager.GetString("EntranceMaster_Entrance_Name", resourceCulture);
            }
        }
        
        public static string EntranceMaster_Entrance_Name_Duplicate {
            get {
                return ResourceManager.GetString("EntranceMaster_Entrance_Name_Duplicate", resourceCulture);
            }
        }
        
        public static string EntranceMaster_In_Terminal {
            get {
                return ResourceManager.GetString("EntranceMaster_In_Terminal", resourceCulture);
            }
        }
        
        public static string EntranceMaster_NoOfINTerminals {
            get {
                return ResourceManager.GetString("EntranceMaster_NoOfINTerminals", resourceCulture);
            }
        }
        
        public static string EntranceMaster_NoOfOUTTerminals {
            get {
                return ResourceManager.GetString("EntranceMaster_NoOfOUTTerminals", resourceCulture);
            }
        }
        
        public static string EntranceMaster_Out_Terminal {
            get {
                return ResourceManager.GetString("EntranceMaster_Out_Terminal", resourceCulture);
            }
        }

        public static string EntryforPastDays_Leave_Permission {
            get {
                return ResourceManager.GetString("EntryforPastDays_Leave_Permission", resourceCulture);
            }
        }
        
        public static string EntryforPastDays_Leave_Permission_Individual {
            get {
                return ResourceManager.GetString("EntryforPastDays_Leave_Permission_Individual", resourceCulture);
            }
        }

        public static string Errormsg_Roaster {
            get {
                return ResourceManager.GetString("Errormsg_Roaster", resourceCulture);
            }
        }
        
        public static string Errormsg_Roster {
            get {
                return ResourceManager.GetString("Errormsg_Roster", resourceCulture);
            }
        }

        public static string Example {
            get {
                return ResourceManager.GetString("Example", resourceCulture);
            }
        }

        public static string ExceedsSuccessiveDays {
            get {
                return ResourceManager.GetString("ExceedsSuccessiveDays", resourceCulture);
            }
        }

        public static string Excel {
            get {
                return ResourceManager.GetString("Excel", resourceCulture);
            }
        }

        public static string ExcludingOD {
            get {
                return ResourceManager.GetString("ExcludingOD", resourceCulture);
            }
        }

        public static string Export_To_PDF {
            get {
                return ResourceManager.GetString("Export_To_PDF", resourceCulture);
            }
        }
        
        public static string ExportData_All {
            get {
                return ResourceManager.GetString("ExportData_All", resourceCulture);
            }
        }
        
        public static string ExportData_FieldList {
            get {
                return ResourceManager.GetString("ExportData_FieldList", resourceCulture);
            }
        }
        
        public static string ExportData_IgnoredPunches {
            get {
                return ResourceManager.GetString("ExportData_IgnoredPunches", resourceCulture);
            }
        }
        
        public static string ExportData_IncludedPunches {
            get {
                return ResourceManager.GetString("ExportData_IncludedPunches", resourceCulture);
            }
        }
        
        public static string ExportData_Mapped {
            get {
                return ResourceManager.GetString("ExportData_Mapped", resourceCulture);
            }
        }
        
        public static string ExportData_OTData {
            get {
                return ResourceManager.GetString("ExportData_OTData", resourceCulture);
            }
        }
        
        public static string ExportData_SelectedFieldList {
            get {
                return ResourceManager.GetString("ExportData_SelectedFieldList", resourceCulture);
            }
        }
        
        public static string ExportData_UnMapped {
            get {
                return ResourceManager.GetString("ExportData_UnMapped", resourceCulture);
            }
        }

        public static string ExportFile_Type {
            get {
                return ResourceManager.GetString("ExportFile_Type", resourceCulture);
            }
        }

        public static string Fax_No {
            get {
                return ResourceManager.GetString("Fax_No", resourceCulture);
            }
        }
        
        public static string February {
            get {
                return ResourceManager.GetString("February", resourceCulture);
            }
        }
        
        public static string fenchType {
            get {
                return ResourceManager.GetString("fenchType", resourceCulture);
            }
        }
        
        public static string Field_BreakHours {
            get {
                return ResourceManager.GetString("Field_BreakHours", resourceCulture);
            }
        }
        
        public static string Field_ImportantNote {
            get {
                return ResourceManager.GetString("Field_ImportantNote", resourceCulture);
            }
        }
        
        public static string Field_MinimumHrs {
            get {
                return ResourceManager.GetString("Field_MinimumHrs", resourceCulture);
            }
        }
        
        public static string Field_StraightShift {
            get {
                return ResourceManager.GetString("Field_StraightShift", resourceCulture);
            }
        }
        
        public static string FifthWeek {
            get {
                return ResourceManager.GetString("FifthWeek", resourceCulture);
            }
        }
        
        public static string First15Days {
            get {
                return ResourceManager.GetString("First15Days", resourceCulture);
            }
        }
        
        public static string FirstandLastPunches {
            get {
                return ResourceManager.GetString("FirstandLastPunches", resourceCulture);
            }
        }
        
        public static string FirstWeek {
            get {
                return ResourceManager.GetString("FirstWeek", resourceCulture);
            }
        }
        
        public static string Flexi_Heading {
            get {
                return ResourceManager.GetString("Flexi_Heading", resourceCulture);
            }
        }
        
        public static string Flexi_Settings_Menu {
            get {
                return ResourceManager.GetString("Flexi_Settings_Menu", resourceCulture);
            }
        }
        
        public static string Flexi_Settings_Menu_Title {
            get {
                return ResourceManager.GetString("Flexi_Settings_Menu_Title", resourceCulture);
            }
        }
        
        public static string Flexible {
            get {
                return ResourceManager.GetString("Flexible", resourceCulture);
            }
        }
        
        public static string Flexible_Over_Time_Settings {
            get {
                return ResourceManager.GetString("Flexible_Over_Time_Settings", resourceCulture);
            }
        }
        
        public static string FlexibleHours {
            get {
                return ResourceManager.GetString("FlexibleHours", resourceCulture);
            }
        }
        
        public static string FlexibleTimings {
            get {
                return ResourceManager.GetString("FlexibleTimings", resourceCulture);
            }
        }
        
        public static string Footer_LastLoginTime {
            get {
                return ResourceManager.GetString("Footer_LastLoginTime", resourceCulture);
            }
        }
        
        public static string Footer_LastLogoutTime {
            get {
                return ResourceManager.GetString("Footer_LastLogoutTime", resourceCulture);
            }
        }
        
        public static string FourthWeek {
            get {
                return ResourceManager.GetString("FourthWeek", resourceCulture);
            }
        }
        
        public static string FreeScan {
            get {
                return ResourceManager.GetString("FreeScan", resourceCulture);
            }
        }
        
        public static string Friday {
            get {
                return ResourceManager.GetString("Friday", resourceCulture);
            }
        }

        public static string Full_Day_Attendance {
            get {
                return ResourceManager.GetString("Full_Day_Attendance", resourceCulture);
            }
        }

        public static string FunctionKey {
            get {
                return ResourceManager.GetString("FunctionKey", resourceCulture);
            }
        }

        public static string GatewayHeader {
            get {
                return ResourceManager.GetString("GatewayHeader", resourceCulture);
            }
        }
        
        public static string Generate {
            get {
                return ResourceManager.GetString("Generate", resourceCulture);
            }
        }
        
        public static string Generic_Grade_Master {
            get {
                return ResourceManager.GetString("Generic_Grade_Master", resourceCulture);
            }
        }
        
        public static string Geo_Attendance {
            get {
                return ResourceManager.GetString("Geo_Attendance", resourceCulture);
            }
        }
        
        public static string Geo_Attendance_Title {
            get {
                return ResourceManager.GetString("Geo_Attendance_Title", resourceCulture);
            }
        }
        
        public static string GEOFencing {
            get {
                return ResourceManager.GetString("GEOFencing", resourceCulture);
            }
        }
        
        public static string GEOFencing_Title {
            get {
                return ResourceManager.GetString("GEOFencing_Title", resourceCulture);
            }
        }
        
        public static string GeoFencingSave {
            get {
                return ResourceManager.GetString("GeoFencingSave", resourceCulture);
            }
        }
        
        public static string GEOLandmark {
            get {
                return ResourceManager.GetString("GEOLandmark", resourceCulture);
            }
        }
        
        public static string GEOLandmark_Title {
            get {
                return ResourceManager.GetString("GEOLandmark_Title", resourceCulture);
            }
        }
        
        public static string GEOLocation {
            get {
                return ResourceManager.GetString("GEOLocation", resourceCulture);
            }
        }
        
        public static string GEOLocation_Title {
            get {
                return ResourceManager.GetString("GEOLocation_Title", resourceCulture);
            }
        }
        
        public static string GraceShiftIn {
            get {
                return ResourceManager.GetString("GraceShiftIn", resourceCulture);
            }
        }
        
        public static string GraceShiftOut {
            get {
                return ResourceManager.GetString("GraceShiftOut", resourceCulture);
            }
        }
        
        public static string Grade_GradeLevel {
            get {
                return ResourceManager.GetString("Grade_GradeLevel", resourceCulture);
            }
        }
        
        public static string Grade_GradeName {
            get {
                return ResourceManager.GetString("Grade_GradeName", resourceCulture);
            }
        }
        
        public static string Grid_Dragacolumnheaderheretogroupbythatcolumn {
            get {
                return ResourceManager.GetString("Grid_Dragacolumnheaderheretogroupbythatcolumn", resourceCulture);
            }
        }
        
        public static string Grid_Edit {
            get {
                return ResourceManager.GetString("Grid_Edit", resourceCulture);
            }
        }
        
        public static string Grid_False {
            get {
                return ResourceManager.GetString("Grid_False", resourceCulture);
            }
        }
        
        public static string Grid_Nodatatodisplay {
            get {
                return ResourceManager.GetString("Grid_Nodatatodisplay", resourceCulture);
            }
        }
        
        public static string Grid_True {
            get {
                return ResourceManager.GetString("Grid_True", resourceCulture);
            }
        }
        
        public static string Grid_Update {
            get {
                return ResourceManager.GetString("Grid_Update", resourceCulture);
            }
        }
        
        public static string GroupLeavePolicyExists {
            get {
                return ResourceManager.GetString("GroupLeavePolicyExists", resourceCulture);
            }
        }
        
        public static string Half_Day_Attendance {
            get {
                return ResourceManager.GetString("Half_Day_Attendance", resourceCulture);
            }
        }
        
        public static string HeaderPF_ESIPolicy {
            get {
                return ResourceManager.GetString("HeaderPF_ESIPolicy", resourceCulture);
            }
        }
        
        public static string hl_ImportLeaveBalance {
            get {
                return ResourceManager.GetString("hl_ImportLeaveBalance", resourceCulture);
            }
        }

        public static string Holiday_CompanyWise {
            get {
                return ResourceManager.GetString("Holiday_CompanyWise", resourceCulture);
            }
        }
        
        public static string Holiday_GlobalHoliday {
            get {
                return ResourceManager.GetString("Holiday_GlobalHoliday", resourceCulture);
            }
        }
        
        public static string Holiday_Management {
            get {
                return ResourceManager.GetString("Holiday_Management", resourceCulture);
            }
        }
        
        public static string Holiday_Management_Icon {
            get {
                return ResourceManager.GetString("Holiday_Management_Icon", resourceCulture);
            }
        }
        
        public static string Holiday_Management_Title {
            get {
                return ResourceManager.GetString("Holiday_Management_Title", resourceCulture);
            }
        }
        
        public static string Holiday_RestrictedHoliday {
            get {
                return ResourceManager.GetString("Holiday_RestrictedHoliday", resourceCulture);
            }
        }
        
        public static string Holidays_Date {
            get {
                return ResourceManager.GetString("Holidays_Date", resourceCulture);
            }
        }
        
        public static string Holidays_Desc {
            get {
                return ResourceManager.GetString("Holidays_Desc", resourceCulture);
            }
        }
        
        public static string Holidays_Holiday_Type {
            get {
                return ResourceManager.GetString("Holidays_Holiday_Type", resourceCulture);
            }
        }
        
        public static string Holidays_Holiday_Year {
            get {
                return ResourceManager.GetString("Holidays_Holiday_Year", resourceCulture);
            }
        }
        
        public static string HolidaySetting_MaxNoOfGlobalHolidays {
            get {
                return ResourceManager.GetString("HolidaySetting_MaxNoOfGlobalHolidays", resourceCulture);
            }
        }
        
        public static string HolidaySetting_MaxNoOfRestrictedHolidays {
            get {
                return ResourceManager.GetString("HolidaySetting_MaxNoOfRestrictedHolidays", resourceCulture);
            }
        }
        
        public static string HolidaySetting_NoOfDefinedGlobalHolidays {
            get {
                return ResourceManager.GetString("HolidaySetting_NoOfDefinedGlobalHolidays", resourceCulture);
            }
        }
        
        public static string HolidaySetting_NoOfDefinedRestrictedHolidays {
            get {
                return ResourceManager.GetString("HolidaySetting_NoOfDefinedRestrictedHolidays", resourceCulture);
            }
        }
        
        public static string HolidaySetting_NoOfMaxGlobalHolidays_NoOfDefinedGlobalHolidays {
            get {
                return ResourceManager.GetString("HolidaySetting_NoOfMaxGlobalHolidays_NoOfDefinedGlobalHolidays", resourceCulture);
            }
        }
        
        public static string HolidaySetting_Restricted_Holidays_InUse {
            get {
                return ResourceManager.GetString("HolidaySetting_Restricted_Holidays_InUse", resourceCulture);
            }
        }
        
        public static string HolidaysNo {
            get {
                return ResourceManager.GetString("HolidaysNo", resourceCulture);
            }
        }
        
        public static string HolidaysYes {
            get {
                return ResourceManager.GetString("HolidaysYes", resourceCulture);
            }
        }
        
        public static string Ignore_Include {
            get {
                return ResourceManager.GetString("Ignore_Include", resourceCulture);
            }
        }
        
        public static string IgnoreDuplicatePunches_ShiftSettings {
            get {
                return ResourceManager.GetString("IgnoreDuplicatePunches_ShiftSettings", resourceCulture);
            }
        }
        
        public static string Import_Data {
            get {
                return ResourceManager.GetString("Import_Data", resourceCulture);
            }
        }
        
        public static string Import_Data_Title {
            get {
                return ResourceManager.GetString("Import_Data_Title", resourceCulture);
            }
        }
        
        public static string ImportFiles_Separation {
            get {
                return ResourceManager.GetString("ImportFiles_Separation", resourceCulture);
            }
        }
        
        public static string InactiveDateshouldbegreaterthanDOJ {
            get {
                return ResourceManager.GetString("InactiveDateshouldbegreaterthanDOJ", resourceCulture);
            }
        }
        
        public static string IncludingOD {
            get {
                return ResourceManager.GetString("IncludingOD", resourceCulture);
            }
        }
        
        public static string IndicatesMandatoryFields {
            get {
                return ResourceManager.GetString("IndicatesMandatoryFields", resourceCulture);
            }
        }
        
        public static string Individual_Users {
            get {
                return ResourceManager.GetString("Individual_Users", resourceCulture);
            }
        }
        
        public static string InPunchDeviationHrsReport {
            get {
                return ResourceManager.GetString("InPunchDeviationHrsReport", resourceCulture);
            }
        }
        
        public static string InterveningNo {
            get {
                return ResourceManager.GetString("InterveningNo", resourceCulture);
            }
        }
        
        public static string InterveningYes {
            get {
                return ResourceManager.GetString("InterveningYes", resourceCulture);
            }
        }

        public static string InvalidApplicationDate {
            get {
                return ResourceManager.GetString("InvalidApplicationDate", resourceCulture);
            }
        }

        public static string IP_Address {
            get {
                return ResourceManager.GetString("IP_Address", resourceCulture);
            }
        }

        public static string Isdisply_MyProf {
            get {
                return ResourceManager.GetString("Isdisply_MyProf", resourceCulture);
            }
        }

        public static string IsFlexibleTimings {
            get {
                return ResourceManager.GetString("IsFlexibleTimings", resourceCulture);
            }
        }
        
        public static string January {
            get {
                return ResourceManager.GetString("January", resourceCulture);
            }
        }
        
        public static string July {
            get {
                return ResourceManager.GetString("July", resourceCulture);
            }
        }
        
        public static string June {
            get {
                return ResourceManager.GetString("June", resourceCulture);
            }
        }
        
        public static string Label_InTerminals {
            get {
                return ResourceManager.GetString("Label_InTerminals", resourceCulture);
            }
        }
        
        public static string Label_OutTerminals {
            get {
                return ResourceManager.GetString("Label_OutTerminals", resourceCulture);
            }
        }
        
        public static string Label_PerYear {
            get {
                return ResourceManager.GetString("Label_PerYear", resourceCulture);
            }
        }
        
        public static string Label_PhotoNotavailable {
            get {
                return ResourceManager.GetString("Label_PhotoNotavailable", resourceCulture);
            }
        }
        
        public static string Label_ShiftAllocated {
            get {
                return ResourceManager.GetString("Label_ShiftAllocated", resourceCulture);
            }
        }
        
        public static string LanguageSettings_SavedSuccess {
            get {
                return ResourceManager.GetString("LanguageSettings_SavedSuccess", resourceCulture);
            }
        }
        
        public static string Late_Entry_LateBy {
            get {
                return ResourceManager.GetString("Late_Entry_LateBy", resourceCulture);
            }
        }
        
        public static string Late_In {
            get {
                return ResourceManager.GetString("Late_In", resourceCulture);
            }
        }
        
        public static string Lateheading {
            get {
                return ResourceManager.GetString("Lateheading", resourceCulture);
            }
        }
        
        public static string LateInDaysPerMonth {
            get {
                return ResourceManager.GetString("LateInDaysPerMonth", resourceCulture);
            }
        }
        
        public static string LateInMintsDayExample {
            get {
                return ResourceManager.GetString("LateInMintsDayExample", resourceCulture);
            }
        }
        
        public static string LateInMinutesPerDay {
            get {
                return ResourceManager.GetString("LateInMinutesPerDay", resourceCulture);
            }
        }
        
        public static string LateInMonthExample {
            get {
                return ResourceManager.GetString("LateInMonthExample", resourceCulture);
            }
        }

        public static string LatLng {
            get {
                return ResourceManager.GetString("LatLng", resourceCulture);
            }
        }
        
        public static string lbl_A {
            get {
                return ResourceManager.GetString("lbl_A", resourceCulture);
            }
        }
        
        public static string lbl_AddCC {
            get {
                return ResourceManager.GetString("lbl_AddCC", resourceCulture);
            }
        }
        
        public static string lbl_AdditionalWeekoffdayweek {
            get {
                return ResourceManager.GetString("lbl_AdditionalWeekoffdayweek", resourceCulture);
            }
        }
        
        public static string lbl_AddTO {
            get {
                return ResourceManager.GetString("lbl_AddTO", resourceCulture);
            }
        }
        
        public static string lbl_AdministratorUserName {
            get {
                return ResourceManager.GetString("lbl_AdministratorUserName", resourceCulture);
            }
        }
        
        public static string lbl_ApprovedExtraWorkingHrs {
            get {
                return ResourceManager.GetString("lbl_ApprovedExtraWorkingHrs", resourceCulture);
            }
        }
        
        public static string lbl_ApprovedOvertime {
            get {
                return ResourceManager.GetString("lbl_ApprovedOvertime", resourceCulture);
            }
        }
        
        public static string lbl_ApprovedWeeklyOffWorkedHrs {
            get {
                return ResourceManager.GetString("lbl_ApprovedWeeklyOffWorkedHrs", resourceCulture);
            }
        }
        
        public static string lbl_ApprovedWorkedHrs {
            get {
                return ResourceManager.GetString("lbl_ApprovedWorkedHrs", resourceCulture);
            }
        }
        
        public static string Lbl_Arabic {
            get {
                return ResourceManager.GetString("Lbl_Arabic", resourceCulture);
            }
        }
        
        public static string lbl_BalanceLeaveDetails {
            get {
                return ResourceManager.GetString("lbl_BalanceLeaveDetails", resourceCulture);
            }
        }
        
        public static string lbl_Canceled {
            get {
                return ResourceManager.GetString("lbl_Canceled", resourceCulture);
            }
        }
        
        public static string lbl_CancelLeave {
            get {
                return ResourceManager.GetString("lbl_CancelLeave", resourceCulture);
            }
        }
        
        public static string lbl_CarryForwardtheCompOff {
            get {
                return ResourceManager.GetString("lbl_CarryForwardtheCompOff", resourceCulture);
            }
        }
        
        public static string lbl_CarryOverCompOff {
            get {
                return ResourceManager.GetString("lbl_CarryOverCompOff", resourceCulture);
            }
        }
        
        public static string lbl_CompOff_Selection {
            get {
                return ResourceManager.GetString("lbl_CompOff_Selection", resourceCulture);
            }
        }
        
        public static string lbl_CompoffRequest {
            get {
                return ResourceManager.GetString("lbl_CompoffRequest", resourceCulture);
            }
        }
        
        public static string lbl_ConcurrentUserId {
            get {
                return ResourceManager.GetString("lbl_ConcurrentUserId", resourceCulture);
            }
        }
        
        public static string lbl_ConnectionFilePath {
            get {
                return ResourceManager.GetString("lbl_ConnectionFilePath", resourceCulture);
            }
        }
        
        public static string lbl_DateFilter {
            get {
                return ResourceManager.GetString("lbl_DateFilter", resourceCulture);
            }
        }
        
        public static string lbl_DateofDuty {
            get {
                return ResourceManager.GetString("lbl_DateofDuty", resourceCulture);
            }
        }
        
        public static string lbl_DateTimeFormatChangedSuccessfully {
            get {
                return ResourceManager.GetString("lbl_DateTimeFormatChangedSuccessfully", resourceCulture);
            }
        }
        
        public static string lbl_DayCount {
            get {
                return ResourceManager.GetString("lbl_DayCount", resourceCulture);
            }
        }
        
        public static string lbl_Dayworked {
            get {
                return ResourceManager.GetString("lbl_Dayworked", resourceCulture);
            }
        }
        
        public static string lbl_Device {
            get {
                return ResourceManager.GetString("lbl_Device", resourceCulture);
            }
        }
        
        public static string lbl_DeviceDataSync {
            get {
                return ResourceManager.GetString("lbl_DeviceDataSync", resourceCulture);
            }
        }
        
        public static string lbl_DeviceIds {
            get {
                return ResourceManager.GetString("lbl_DeviceIds", resourceCulture);
            }
        }
        
        public static string lbl_DeviceList {
            get {
                return ResourceManager.GetString("lbl_DeviceList", resourceCulture);
            }
        }
        
        public static string lbl_Domain_Name {
            get {
                return ResourceManager.GetString("lbl_Domain_Name", resourceCulture);
            }
        }
        
        public static string lbl_DomainName {
            get {
                return ResourceManager.GetString("lbl_DomainName", resourceCulture);
            }
        }
        
        public static string lbl_DomainPersonalize {
            get {
                return ResourceManager.GetString("lbl_DomainPersonalize", resourceCulture);
            }
        }
        
        public static string lbl_DutyDate {
            get {
                return ResourceManager.GetString("lbl_DutyDate", resourceCulture);
            }
        }
        
        public static string lbl_EH {
            get {
                return ResourceManager.GetString("lbl_EH", resourceCulture);
            }
        }
        
        public static string lbl_EmailDateFilterCon {
            get {
                return ResourceManager.GetString("lbl_EmailDateFilterCon", resourceCulture);
            }
        }
        
        public static string lbl_EmailDateFilterCon1 {
            get {
                return ResourceManager.GetString("lbl_EmailDateFilterCon1", resourceCulture);
            }
        }
        
        public static string lbl_EmailSettingConfigurations {
            get {
                return ResourceManager.GetString("lbl_EmailSettingConfigurations", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
