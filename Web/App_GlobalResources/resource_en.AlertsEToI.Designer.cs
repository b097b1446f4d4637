namespace Resources {
    using System;
    
    
    public partial class resource_en {
        
        /// <summary>
        ///   Looks up a localized string similar to Enter Time in HH:mm:ss format.
        /// </summary>
        public static string Alert_Entertime {
            get {
                return ResourceManager.GetString("Alert_Entertime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter Time in HH:mm:ss format..
        /// </summary>
        public static string Alert_EnterTimeFormat {
            get {
                return ResourceManager.GetString("Alert_EnterTimeFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter time to send mail.
        /// </summary>
        public static string Alert_EnterTimeToSend {
            get {
                return ResourceManager.GetString("Alert_EnterTimeToSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter ToDate.
        /// </summary>
        public static string Alert_EnterToDate {
            get {
                return ResourceManager.GetString("Alert_EnterToDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter To mail Ids.
        /// </summary>
        public static string Alert_EnterToMailIds {
            get {
                return ResourceManager.GetString("Alert_EnterToMailIds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter To Time.
        /// </summary>
        public static string Alert_EnterToTime {
            get {
                return ResourceManager.GetString("Alert_EnterToTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter transaction identifier.
        /// </summary>
        public static string Alert_EnterTransactionIdentifier {
            get {
                return ResourceManager.GetString("Alert_EnterTransactionIdentifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter transaction identifier from.
        /// </summary>
        public static string Alert_EnterTransactionIdentifierFrom {
            get {
                return ResourceManager.GetString("Alert_EnterTransactionIdentifierFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter transaction identifier to.
        /// </summary>
        public static string Alert_EnterTransactionIdentifierTo {
            get {
                return ResourceManager.GetString("Alert_EnterTransactionIdentifierTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter transaction identifier value.
        /// </summary>
        public static string Alert_EnterTransactionIndentifierValue {
            get {
                return ResourceManager.GetString("Alert_EnterTransactionIndentifierValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter User Name.
        /// </summary>
        public static string Alert_EnterUserName {
            get {
                return ResourceManager.GetString("Alert_EnterUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter {0}.
        /// </summary>
        public static string Alert_Entervalid {
            get {
                return ResourceManager.GetString("Alert_Entervalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid bonus number of leave taken.
        /// </summary>
        public static string Alert_EnterValidBonusLeaveQuota {
            get {
                return ResourceManager.GetString("Alert_EnterValidBonusLeaveQuota", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid daily minimum working hrs value.
        /// </summary>
        public static string Alert_EntervalidDailyMinimumWorkingHrs {
            get {
                return ResourceManager.GetString("Alert_EntervalidDailyMinimumWorkingHrs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid database connection information.
        /// </summary>
        public static string Alert_EntervalidDatabaseConnectioninformation {
            get {
                return ResourceManager.GetString("Alert_EntervalidDatabaseConnectioninformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid data in OverTime on working days.
        /// </summary>
        public static string Alert_EntervaliddatainOverTimeOnWorkingDays {
            get {
                return ResourceManager.GetString("Alert_EntervaliddatainOverTimeOnWorkingDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid Email Id.
        /// </summary>
        public static string Alert_EnterValidEmailId {
            get {
                return ResourceManager.GetString("Alert_EnterValidEmailId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid email Id(s) in Cc mail Ids.
        /// </summary>
        public static string Alert_EnterValidEmailIdinCcMailIds {
            get {
                return ResourceManager.GetString("Alert_EnterValidEmailIdinCcMailIds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid email Id(s) in To mail Ids.
        /// </summary>
        public static string Alert_EnterValidEmailIdinToMailIds {
            get {
                return ResourceManager.GetString("Alert_EnterValidEmailIdinToMailIds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid EndTime.
        /// </summary>
        public static string Alert_EntervalidEndTime {
            get {
                return ResourceManager.GetString("Alert_EntervalidEndTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid end time in hh:mm format.
        /// </summary>
        public static string Alert_EntervalidEndTimehhmm {
            get {
                return ResourceManager.GetString("Alert_EntervalidEndTimehhmm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid fax number.
        /// </summary>
        public static string Alert_EntervalidFaxnumber {
            get {
                return ResourceManager.GetString("Alert_EntervalidFaxnumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid From Date.
        /// </summary>
        public static string Alert_EnterValidFromDate {
            get {
                return ResourceManager.GetString("Alert_EnterValidFromDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid From Date not lesser than current date.
        /// </summary>
        public static string Alert_EnterValidFromDate1 {
            get {
                return ResourceManager.GetString("Alert_EnterValidFromDate1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid From Time.
        /// </summary>
        public static string Alert_EnterValidFromTime {
            get {
                return ResourceManager.GetString("Alert_EnterValidFromTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid grace shift in minutes value.
        /// </summary>
        public static string Alert_EntervalidGraceShiftIn {
            get {
                return ResourceManager.GetString("Alert_EntervalidGraceShiftIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid grace shift out minutes value.
        /// </summary>
        public static string Alert_EntervalidGraceShiftOut {
            get {
                return ResourceManager.GetString("Alert_EntervalidGraceShiftOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid leave taken in days.
        /// </summary>
        public static string Alert_EnterValidLeaveTaken {
            get {
                return ResourceManager.GetString("Alert_EnterValidLeaveTaken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid less hours limitation value.
        /// </summary>
        public static string Alert_EntervalidLessHoursLimitation {
            get {
                return ResourceManager.GetString("Alert_EntervalidLessHoursLimitation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid minimumextra time for OT.
        /// </summary>
        public static string Alert_EntervalidMinimumExtraTimeForOT {
            get {
                return ResourceManager.GetString("Alert_EntervalidMinimumExtraTimeForOT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid Minimum Work Hours value.
        /// </summary>
        public static string Alert_EntervalidMinimumWorkHours {
            get {
                return ResourceManager.GetString("Alert_EntervalidMinimumWorkHours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid mobile number.
        /// </summary>
        public static string Alert_EntervalidMobilenumber {
            get {
                return ResourceManager.GetString("Alert_EntervalidMobilenumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid notification trigger after value.
        /// </summary>
        public static string Alert_EntervalidNotificationtriggeraftervalue {
            get {
                return ResourceManager.GetString("Alert_EntervalidNotificationtriggeraftervalue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid notification trigger every value.
        /// </summary>
        public static string Alert_EntervalidNotificationtriggereveryvalue {
            get {
                return ResourceManager.GetString("Alert_EntervalidNotificationtriggereveryvalue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value entered in Number of days leave is invalid.
        /// </summary>
        public static string Alert_EntervalidNumberinNumberofdays {
            get {
                return ResourceManager.GetString("Alert_EntervalidNumberinNumberofdays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid permission hours.
        /// </summary>
        public static string Alert_EnterValidPermissionHours {
            get {
                return ResourceManager.GetString("Alert_EnterValidPermissionHours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid phone number.
        /// </summary>
        public static string Alert_Entervalidphonenumber {
            get {
                return ResourceManager.GetString("Alert_Entervalidphonenumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid Rounded as.
        /// </summary>
        public static string Alert_EntervalidRoundedAs {
            get {
                return ResourceManager.GetString("Alert_EntervalidRoundedAs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid Start Time.
        /// </summary>
        public static string Alert_EntervalidStartTime {
            get {
                return ResourceManager.GetString("Alert_EntervalidStartTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid Time for {0} - Example(00:00:00).
        /// </summary>
        public static string Alert_EntervalidTime {
            get {
                return ResourceManager.GetString("Alert_EntervalidTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid Time for {0} - Example(00:00:00), upload only SUPERADMIN userGroup User’s Credentials. Please contact Domain SQL user.
        /// </summary>
        public static string Alert_EntervalidTimecheckSuperAdminUserCredentials {
            get {
                return ResourceManager.GetString("Alert_EntervalidTimecheckSuperAdminUserCredentials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid To Date.
        /// </summary>
        public static string Alert_EnterValidToDate {
            get {
                return ResourceManager.GetString("Alert_EnterValidToDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid To Time.
        /// </summary>
        public static string Alert_EnterValidToTime {
            get {
                return ResourceManager.GetString("Alert_EnterValidToTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter valid web address.
        /// </summary>
        public static string Alert_EnterValidWebAddress {
            get {
                return ResourceManager.GetString("Alert_EnterValidWebAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entrance deleted successfully.
        /// </summary>
        public static string Alert_Entrancedeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Entrancedeletedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entrance modified successfully.
        /// </summary>
        public static string Alert_Entrancemodifiedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Entrancemodifiedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entrance restored successfully.
        /// </summary>
        public static string Alert_Entrancerestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Entrancerestoredsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entrance saved successfully.
        /// </summary>
        public static string Alert_Entrancesavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Entrancesavedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error in Importing {0}.
        /// </summary>
        public static string Alert_ErrorinImporting_BulkConfiguration {
            get {
                return ResourceManager.GetString("Alert_ErrorinImporting_BulkConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error in importing employee.
        /// </summary>
        public static string Alert_ErrorinImportingEmployee {
            get {
                return ResourceManager.GetString("Alert_ErrorinImportingEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error in retriving details.
        /// </summary>
        public static string Alert_Errorinretrivingdetails {
            get {
                return ResourceManager.GetString("Alert_Errorinretrivingdetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error in retriving details from Leave policy.
        /// </summary>
        public static string Alert_ErrorinretrivingdetailsfromLeavepolicy {
            get {
                return ResourceManager.GetString("Alert_ErrorinretrivingdetailsfromLeavepolicy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error in retriving details from Leave policy modify.
        /// </summary>
        public static string Alert_ErrorinretrivingdetailsfromLeavepolicymodify {
            get {
                return ResourceManager.GetString("Alert_ErrorinretrivingdetailsfromLeavepolicymodify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error in retriving details from spouse.
        /// </summary>
        public static string Alert_Errorinretrivingdetailsfromspouse {
            get {
                return ResourceManager.GetString("Alert_Errorinretrivingdetailsfromspouse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error in  shift  importing.
        /// </summary>
        public static string Alert_ErrorinShiftImporting {
            get {
                return ResourceManager.GetString("Alert_ErrorinShiftImporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error in uploading.
        /// </summary>
        public static string Alert_ErrorinUploading {
            get {
                return ResourceManager.GetString("Alert_ErrorinUploading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error retrieving data.
        /// </summary>
        public static string Alert_Errorretrievingdata {
            get {
                return ResourceManager.GetString("Alert_Errorretrievingdata", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error retrieving data from Authority.
        /// </summary>
        public static string Alert_ErrorretrievingdatafromAuthority {
            get {
                return ResourceManager.GetString("Alert_ErrorretrievingdatafromAuthority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error retrieving data from lookup.
        /// </summary>
        public static string Alert_Errorretrievingdatafromlookup {
            get {
                return ResourceManager.GetString("Alert_Errorretrievingdatafromlookup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export to Excel is not applicable for horizontal layout.
        /// </summary>
        public static string Alert_ExporttoExcelisnotapplicableforHorizontalAttendanceType {
            get {
                return ResourceManager.GetString("Alert_ExporttoExcelisnotapplicableforHorizontalAttendanceType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File is imported successfully.
        /// </summary>
        public static string Alert_Fileisimportedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Fileisimportedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Uploaded and Data are imported Sucessfully.
        /// </summary>
        public static string Alert_FileUploadedandDataareimportedSucessfully {
            get {
                return ResourceManager.GetString("Alert_FileUploadedandDataareimportedSucessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill backup path.
        /// </summary>
        public static string Alert_FillBackupPath {
            get {
                return ResourceManager.GetString("Alert_FillBackupPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill bonus number of leave order.
        /// </summary>
        public static string Alert_FillBonusLeaveQuota {
            get {
                return ResourceManager.GetString("Alert_FillBonusLeaveQuota", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill card number field name.
        /// </summary>
        public static string Alert_FillCardNumberFieldName {
            get {
                return ResourceManager.GetString("Alert_FillCardNumberFieldName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill card number from.
        /// </summary>
        public static string Alert_FillCardNumberFrom {
            get {
                return ResourceManager.GetString("Alert_FillCardNumberFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill card number to.
        /// </summary>
        public static string Alert_FillCardNumberTo {
            get {
                return ResourceManager.GetString("Alert_FillCardNumberTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill closing time.
        /// </summary>
        public static string Alert_FillClosingTime {
            get {
                return ResourceManager.GetString("Alert_FillClosingTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill connection string.
        /// </summary>
        public static string Alert_FillConnectionString {
            get {
                return ResourceManager.GetString("Alert_FillConnectionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill date field name.
        /// </summary>
        public static string Alert_FillDateFieldName {
            get {
                return ResourceManager.GetString("Alert_FillDateFieldName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill date from.
        /// </summary>
        public static string Alert_FillDateFrom {
            get {
                return ResourceManager.GetString("Alert_FillDateFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill date time field name.
        /// </summary>
        public static string Alert_FillDateTimeFieldName {
            get {
                return ResourceManager.GetString("Alert_FillDateTimeFieldName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill date time from.
        /// </summary>
        public static string Alert_FillDateTimeFrom {
            get {
                return ResourceManager.GetString("Alert_FillDateTimeFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill date time to.
        /// </summary>
        public static string Alert_FillDateTimeTo {
            get {
                return ResourceManager.GetString("Alert_FillDateTimeTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill date to.
        /// </summary>
        public static string Alert_FillDateTo {
            get {
                return ResourceManager.GetString("Alert_FillDateTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill delimiter.
        /// </summary>
        public static string Alert_FillDelimiter {
            get {
                return ResourceManager.GetString("Alert_FillDelimiter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill delimiter backup path.
        /// </summary>
        public static string Alert_FillDelimiterBackupPath {
            get {
                return ResourceManager.GetString("Alert_FillDelimiterBackupPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill delimiter source path.
        /// </summary>
        public static string Alert_FillDelimiterSourcePath {
            get {
                return ResourceManager.GetString("Alert_FillDelimiterSourcePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill details.
        /// </summary>
        public static string Alert_FillDetails {
            get {
                return ResourceManager.GetString("Alert_FillDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill Employee1 Code.
        /// </summary>
        public static string Alert_FillEmployee1Code {
            get {
                return ResourceManager.GetString("Alert_FillEmployee1Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill Employee2 Code.
        /// </summary>
        public static string Alert_FillEmployee2Code {
            get {
                return ResourceManager.GetString("Alert_FillEmployee2Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill From Date and To Date .
        /// </summary>
        public static string Alert_FillFromToDate {
            get {
                return ResourceManager.GetString("Alert_FillFromToDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill in date.
        /// </summary>
        public static string Alert_FillInDate {
            get {
                return ResourceManager.GetString("Alert_FillInDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill in time.
        /// </summary>
        public static string Alert_FillInTime {
            get {
                return ResourceManager.GetString("Alert_FillInTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill leave policy.
        /// </summary>
        public static string Alert_FillLeavePolicy {
            get {
                return ResourceManager.GetString("Alert_FillLeavePolicy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill number of fields path.
        /// </summary>
        public static string Alert_FillNumberOfFieldsPath {
            get {
                return ResourceManager.GetString("Alert_FillNumberOfFieldsPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill punch type field name.
        /// </summary>
        public static string Alert_FillPunchTypeFieldName {
            get {
                return ResourceManager.GetString("Alert_FillPunchTypeFieldName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill punch type from.
        /// </summary>
        public static string Alert_FillPunchTypeFrom {
            get {
                return ResourceManager.GetString("Alert_FillPunchTypeFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill punch type to.
        /// </summary>
        public static string Alert_FillPunchTypeTo {
            get {
                return ResourceManager.GetString("Alert_FillPunchTypeTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill raw data format.
        /// </summary>
        public static string Alert_FillRawDataFormat {
            get {
                return ResourceManager.GetString("Alert_FillRawDataFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill reader number field name.
        /// </summary>
        public static string Alert_FillReaderNumberFieldName {
            get {
                return ResourceManager.GetString("Alert_FillReaderNumberFieldName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill reader number from.
        /// </summary>
        public static string Alert_FillReaderNumberFrom {
            get {
                return ResourceManager.GetString("Alert_FillReaderNumberFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill reader number to.
        /// </summary>
        public static string Alert_FillReaderNumberTo {
            get {
                return ResourceManager.GetString("Alert_FillReaderNumberTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill Reasons.
        /// </summary>
        public static string Alert_FillReasons {
            get {
                return ResourceManager.GetString("Alert_FillReasons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill source path.
        /// </summary>
        public static string Alert_FillSourcePath {
            get {
                return ResourceManager.GetString("Alert_FillSourcePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill start date and end date.
        /// </summary>
        public static string Alert_FillStartDateandEndDate {
            get {
                return ResourceManager.GetString("Alert_FillStartDateandEndDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill table name.
        /// </summary>
        public static string Alert_FillTableName {
            get {
                return ResourceManager.GetString("Alert_FillTableName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill time field name.
        /// </summary>
        public static string Alert_FillTimeFieldName {
            get {
                return ResourceManager.GetString("Alert_FillTimeFieldName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill time from.
        /// </summary>
        public static string Alert_FillTimeFrom {
            get {
                return ResourceManager.GetString("Alert_FillTimeFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill time to.
        /// </summary>
        public static string Alert_FillTimeTo {
            get {
                return ResourceManager.GetString("Alert_FillTimeTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill weekday from date.
        /// </summary>
        public static string Alert_FillWeekdayFromDate {
            get {
                return ResourceManager.GetString("Alert_FillWeekdayFromDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill weekday to date.
        /// </summary>
        public static string Alert_FillWeekdayToDate {
            get {
                return ResourceManager.GetString("Alert_FillWeekdayToDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First Break time not equal to Second Break time.
        /// </summary>
        public static string Alert_FirstBreakTimeNotEqualToSecondBreakTime {
            get {
                return ResourceManager.GetString("Alert_FirstBreakTimeNotEqualToSecondBreakTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First Break time not equal to Third Break time.
        /// </summary>
        public static string Alert_FirstBreakTimeNotEqualToThirdBreakTime {
            get {
                return ResourceManager.GetString("Alert_FirstBreakTimeNotEqualToThirdBreakTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First Half End Time and Shift In Time should not be equal.
        /// </summary>
        public static string Alert_FirstHalfEndTimeandShiftInTimeshouldnotbeequal {
            get {
                return ResourceManager.GetString("Alert_FirstHalfEndTimeandShiftInTimeshouldnotbeequal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First Half start time should be less than First Half end Time.
        /// </summary>
        public static string Alert_FirstHalfStartTimeShouldbelessthanFirstHalfEndTime {
            get {
                return ResourceManager.GetString("Alert_FirstHalfStartTimeShouldbelessthanFirstHalfEndTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flexible flag Updated Successfully.
        /// </summary>
        public static string Alert_Flexible_flag_Updated_Successfully {
            get {
                return ResourceManager.GetString("Alert_Flexible_flag_Updated_Successfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flexible hours not set to the  Company.
        /// </summary>
        public static string Alert_Flexible_hours_not_set_to_the_Company {
            get {
                return ResourceManager.GetString("Alert_Flexible_hours_not_set_to_the_Company", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to for all employees.
        /// </summary>
        public static string Alert_forallemployees {
            get {
                return ResourceManager.GetString("Alert_forallemployees", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From Date Should be lesser than To date.
        /// </summary>
        public static string Alert_From_Date_Should_be_lesser_than_To_date {
            get {
                return ResourceManager.GetString("Alert_From_Date_Should_be_lesser_than_To_date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From Date Should not be lesser than current date.
        /// </summary>
        public static string Alert_From_Date_Should_not_be_lesser_than_current_date {
            get {
                return ResourceManager.GetString("Alert_From_Date_Should_not_be_lesser_than_current_date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From and End Time.
        /// </summary>
        public static string Alert_FromAndEndTime {
            get {
                return ResourceManager.GetString("Alert_FromAndEndTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From date cannot be lesser than current date.
        /// </summary>
        public static string Alert_Fromdate {
            get {
                return ResourceManager.GetString("Alert_Fromdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From Date less than To Date.
        /// </summary>
        public static string Alert_FromDateLessThanToDate {
            get {
                return ResourceManager.GetString("Alert_FromDateLessThanToDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From date should be less than to date.
        /// </summary>
        public static string Alert_FromdateshouldbelessthantoTodate {
            get {
                return ResourceManager.GetString("Alert_FromdateshouldbelessthantoTodate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From Date should be lesser than To date.
        /// </summary>
        public static string Alert_FromDateShouldLesser {
            get {
                return ResourceManager.GetString("Alert_FromDateShouldLesser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From session.
        /// </summary>
        public static string Alert_FromSession {
            get {
                return ResourceManager.GetString("Alert_FromSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From time should be greater then to time.
        /// </summary>
        public static string Alert_FromTimeGreater {
            get {
                return ResourceManager.GetString("Alert_FromTimeGreater", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GG.
        /// </summary>
        public static string Alert_gg {
            get {
                return ResourceManager.GetString("Alert_gg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Give a break time.
        /// </summary>
        public static string Alert_GiveABreakTime {
            get {
                return ResourceManager.GetString("Alert_GiveABreakTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Given &apos;End time&apos; should be greater than current &apos;Start time&apos; please verify.
        /// </summary>
        public static string Alert_GivenEndTimeshouldbegreaterthancurrentStartTimePleaseverify {
            get {
                return ResourceManager.GetString("Alert_GivenEndTimeshouldbegreaterthancurrentStartTimePleaseverify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Given &apos;End time&apos; should be lesser than one minute of next &apos;Start time&apos; please verify.
        /// </summary>
        public static string Alert_GivenEndTimeshouldbelesserthanoneminuteofnextStartTimePleaseverify {
            get {
                return ResourceManager.GetString("Alert_GivenEndTimeshouldbelesserthanoneminuteofnextStartTimePleaseverify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Given &apos;Start time&apos; should be greater than one minute of previous &apos;End time&apos; please verify.
        /// </summary>
        public static string Alert_GivenStartTimeshouldbegreaterthanoneminuteofpreviousEndTimePleaseverify {
            get {
                return ResourceManager.GetString("Alert_GivenStartTimeshouldbegreaterthanoneminuteofpreviousEndTimePleaseverify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Given &apos;Start time&apos; should be lesser than current &apos;End time&apos; please verify.
        /// </summary>
        public static string Alert_GivenStartTimeshouldbelesserthancurrentEndTimePleaseverify {
            get {
                return ResourceManager.GetString("Alert_GivenStartTimeshouldbelesserthancurrentEndTimePleaseverify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grade deleted successfully.
        /// </summary>
        public static string Alert_Gradedeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Gradedeletedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grade modified successfully.
        /// </summary>
        public static string Alert_Grademodifiedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Grademodifiedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grade restored successfully.
        /// </summary>
        public static string Alert_Graderestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Graderestoredsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grade saved successfully.
        /// </summary>
        public static string Alert_Gradesavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Gradesavedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group name already exists.
        /// </summary>
        public static string Alert_Groupnamealreadyexists {
            get {
                return ResourceManager.GetString("Alert_Groupnamealreadyexists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Half day is not allowed.
        /// </summary>
        public static string Alert_Halfdayisnotallowed {
            get {
                return ResourceManager.GetString("Alert_Halfdayisnotallowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HD Overtime Hours is incorrect.
        /// </summary>
        public static string Alert_HDOTHoursIncorrect {
            get {
                return ResourceManager.GetString("Alert_HDOTHoursIncorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HD Grace Hours should not empty.
        /// </summary>
        public static string Alert_HDOTHoursMissed {
            get {
                return ResourceManager.GetString("Alert_HDOTHoursMissed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill Description.
        /// </summary>
        public static string Alert_Holiday_FillDescription {
            get {
                return ResourceManager.GetString("Alert_Holiday_FillDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Holiday Type (Festival / National   Holiday ).
        /// </summary>
        public static string Alert_Holiday_SelectHolidayType {
            get {
                return ResourceManager.GetString("Alert_Holiday_SelectHolidayType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Holiday Setting Saved Successfully.
        /// </summary>
        public static string Alert_Holiday_Setting_Saved_Successfully {
            get {
                return ResourceManager.GetString("Alert_Holiday_Setting_Saved_Successfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Holiday deleted successfully.
        /// </summary>
        public static string Alert_Holidaydeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Holidaydeletedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Holiday has been declared already.
        /// </summary>
        public static string Alert_Holidayhasbeendeclaredalready {
            get {
                return ResourceManager.GetString("Alert_Holidayhasbeendeclaredalready", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Holiday modified successfully.
        /// </summary>
        public static string Alert_Holidaymodifiedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Holidaymodifiedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Holiday OT Hours.
        /// </summary>
        public static string Alert_HolidayOTHours {
            get {
                return ResourceManager.GetString("Alert_HolidayOTHours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Holiday restored successfully.
        /// </summary>
        public static string Alert_Holidayrestoredsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Holidayrestoredsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Holiday saved successfully.
        /// </summary>
        public static string Alert_Holidaysavedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Holidaysavedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hours incorrect.
        /// </summary>
        public static string Alert_HoursIncorrect {
            get {
                return ResourceManager.GetString("Alert_HoursIncorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import not Successed.
        /// </summary>
        public static string Alert_ImportNotSuccessed {
            get {
                return ResourceManager.GetString("Alert_ImportNotSuccessed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import Successed.
        /// </summary>
        public static string Alert_ImportSuccessed {
            get {
                return ResourceManager.GetString("Alert_ImportSuccessed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import Successed With Employee&apos;s.
        /// </summary>
        public static string Alert_ImportSuccessedWithEmployees {
            get {
                return ResourceManager.GetString("Alert_ImportSuccessedWithEmployees", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import the valid CSV file .
        /// </summary>
        public static string Alert_ImportthevalidCSVfile {
            get {
                return ResourceManager.GetString("Alert_ImportthevalidCSVfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incorrect date format &apos;{0}&apos; must be in DD-MON-YYYY.
        /// </summary>
        public static string Alert_IncorrectdateformatDDMONYYYY {
            get {
                return ResourceManager.GetString("Alert_IncorrectdateformatDDMONYYYY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incorrect date format &apos;{0}&apos; must be in DD-MO-YYYY.
        /// </summary>
        public static string Alert_IncorrectdateformatDDMOYYYY {
            get {
                return ResourceManager.GetString("Alert_IncorrectdateformatDDMOYYYY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incorrect password.
        /// </summary>
        public static string Alert_IncorrectPassword {
            get {
                return ResourceManager.GetString("Alert_IncorrectPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In Date and Time is greater than Out Date and Time for {0}.
        /// </summary>
        public static string Alert_InDateandTimeisgreaterthanOutDateandTimefor {
            get {
                return ResourceManager.GetString("Alert_InDateandTimeisgreaterthanOutDateandTimefor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IN punch type should be created in punch type master.
        /// </summary>
        public static string Alert_INpunchtypeshouldbecreatedinpunchtypemaster {
            get {
                return ResourceManager.GetString("Alert_INpunchtypeshouldbecreatedinpunchtypemaster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert.
        /// </summary>
        public static string Alert_Insert {
            get {
                return ResourceManager.GetString("Alert_Insert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internet connection will not be available.
        /// </summary>
        public static string Alert_Internetconnectionwillnotbeavailable {
            get {
                return ResourceManager.GetString("Alert_Internetconnectionwillnotbeavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In time should be in HH:mm:ss format.
        /// </summary>
        public static string Alert_InTimeCorrectFormat {
            get {
                return ResourceManager.GetString("Alert_InTimeCorrectFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid year setting.
        /// </summary>
        public static string Alert_Invalid_Year_Setting {
            get {
                return ResourceManager.GetString("Alert_Invalid_Year_Setting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid anniversary date.
        /// </summary>
        public static string Alert_InvalidAnniversaryDate {
            get {
                return ResourceManager.GetString("Alert_InvalidAnniversaryDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid application after  days.
        /// </summary>
        public static string Alert_InvalidAppAfterDays {
            get {
                return ResourceManager.GetString("Alert_InvalidAppAfterDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid application days.
        /// </summary>
        public static string Alert_InvalidAppDays {
            get {
                return ResourceManager.GetString("Alert_InvalidAppDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid break timings.
        /// </summary>
        public static string Alert_InvalidBreakTimings {
            get {
                return ResourceManager.GetString("Alert_InvalidBreakTimings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid break time.
        /// </summary>
        public static string Alert_InvalidBreaTime {
            get {
                return ResourceManager.GetString("Alert_InvalidBreaTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Calculate factor.
        /// </summary>
        public static string Alert_InvalidCalcFactor {
            get {
                return ResourceManager.GetString("Alert_InvalidCalcFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid child DOB.
        /// </summary>
        public static string Alert_InvalidChildDOB {
            get {
                return ResourceManager.GetString("Alert_InvalidChildDOB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid connection string , please verify.
        /// </summary>
        public static string Alert_InvalidConnectionStringPleaseverify {
            get {
                return ResourceManager.GetString("Alert_InvalidConnectionStringPleaseverify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid date.
        /// </summary>
        public static string Alert_InValidDate {
            get {
                return ResourceManager.GetString("Alert_InValidDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid date entry.
        /// </summary>
        public static string Alert_Invaliddateentry {
            get {
                return ResourceManager.GetString("Alert_Invaliddateentry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid DOB.
        /// </summary>
        public static string Alert_InvalidDOB {
            get {
                return ResourceManager.GetString("Alert_InvalidDOB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid DOB Record.
        /// </summary>
        public static string Alert_InvalidDOBRecord {
            get {
                return ResourceManager.GetString("Alert_InvalidDOBRecord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid DOJ.
        /// </summary>
        public static string Alert_InvalidDOJ {
            get {
                return ResourceManager.GetString("Alert_InvalidDOJ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Email.
        /// </summary>
        public static string Alert_InvalidEmail {
            get {
                return ResourceManager.GetString("Alert_InvalidEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid employee Code.
        /// </summary>
        public static string Alert_InvalidEmployeeCode {
            get {
                return ResourceManager.GetString("Alert_InvalidEmployeeCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid entry.
        /// </summary>
        public static string Alert_Invalidentry {
            get {
                return ResourceManager.GetString("Alert_Invalidentry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid file backup path.
        /// </summary>
        public static string Alert_InvalidFileBackupPath {
            get {
                return ResourceManager.GetString("Alert_InvalidFileBackupPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid file source path.
        /// </summary>
        public static string Alert_InvalidFileSourcePath {
            get {
                return ResourceManager.GetString("Alert_InvalidFileSourcePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid In date and time for  EmpID .
        /// </summary>
        public static string Alert_InvalidInDateandTimeforEmpID {
            get {
                return ResourceManager.GetString("Alert_InvalidInDateandTimeforEmpID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid maximum accumulation days.
        /// </summary>
        public static string Alert_InvalidMaxAccDays {
            get {
                return ResourceManager.GetString("Alert_InvalidMaxAccDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid maximum days to avail per spell .
        /// </summary>
        public static string Alert_InvalidMaxDaysPerSpell {
            get {
                return ResourceManager.GetString("Alert_InvalidMaxDaysPerSpell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid max LOP.
        /// </summary>
        public static string ALert_InvalidMaxLOP {
            get {
                return ResourceManager.GetString("ALert_InvalidMaxLOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid minimum days to avail per spell .
        /// </summary>
        public static string Alert_InvalidMinDaysPerSpell {
            get {
                return ResourceManager.GetString("Alert_InvalidMinDaysPerSpell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid min work days.
        /// </summary>
        public static string ALert_InvalidMinWorkDays {
            get {
                return ResourceManager.GetString("ALert_InvalidMinWorkDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid month entry.
        /// </summary>
        public static string Alert_Invalidmonthentry {
            get {
                return ResourceManager.GetString("Alert_Invalidmonthentry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid passport expiry date .
        /// </summary>
        public static string Alert_InvalidPassportExpiryDate {
            get {
                return ResourceManager.GetString("Alert_InvalidPassportExpiryDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid schedule from date.
        /// </summary>
        public static string Alert_InvalidScheduleFromDate {
            get {
                return ResourceManager.GetString("Alert_InvalidScheduleFromDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid schedule to date.
        /// </summary>
        public static string Alert_InvalidScheduleToDate {
            get {
                return ResourceManager.GetString("Alert_InvalidScheduleToDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid shift and shift half times.
        /// </summary>
        public static string Alert_InvalidShiftandShiftHalfTimes {
            get {
                return ResourceManager.GetString("Alert_InvalidShiftandShiftHalfTimes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid spouse DOB.
        /// </summary>
        public static string Alert_InvalidSpouseDOB {
            get {
                return ResourceManager.GetString("Alert_InvalidSpouseDOB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to InValid time.
        /// </summary>
        public static string Alert_InValidTime {
            get {
                return ResourceManager.GetString("Alert_InValidTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In time should be in HH:mm:ss format.
        /// </summary>
        public static string Alert_InValidTimeFormat {
            get {
                return ResourceManager.GetString("Alert_InValidTimeFormat", resourceCulture);
            }
        }
    }
}
