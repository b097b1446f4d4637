namespace Resources {
    
    
    public partial class Resource_AR {

        /// <summary>
        ///   Looks up a localized string similar to مثال.
        /// </summary>
        public static string Example {
            get {
                // The key passed to GetString must match the resource name exactly, including
                // case. Renaming this property does not rename the key, so the two can drift apart
                // without a compile error.
                return ResourceManager.GetString("Example", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تتجاوز الحد المسموح به (من الأيام على التوالي).
        /// </summary>
        public static string ExceedsSuccessiveDays {
            get {
                // Every getter performs a fresh lookup on each read. Nothing is cached in this
                // class, so a change to the culture seen by GetString takes effect on the next
                // read.
                return ResourceManager.GetString("ExceedsSuccessiveDays", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Excel.
        /// </summary>
        public static string Excel {
            get {
                // The value is whatever the resource file holds under this key. The property name
                // says nothing binding about the text, so a caller that compares against a fixed
                // label will break when the resource is edited.
                return ResourceManager.GetString("Excel", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to باستثناء التجاوز.
        /// </summary>
        public static string ExcludingOD {
            get {
                return ResourceManager.GetString("ExcludingOD", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تصدير إلى PDF.
        /// </summary>
        public static string Export_To_PDF {
            get {
                // The key keeps its underscore spelling ("Export_To_PDF"). Lookups are ordinal by
                // name, so an attempt to normalise it to "ExportToPDF" in the resource file alone
                // would make this getter return null.
                return ResourceManager.GetString("Export_To_PDF", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to كل البيانات.
        /// </summary>
        public static string ExportData_All {
            get {
                // All ExportData_* keys share a prefix only by naming convention. GetString treats
                // each as an independent entry, so removing one affects no other.
                return ResourceManager.GetString("ExportData_All", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to حقل قائمة.
        /// </summary>
        public static string ExportData_FieldList {
            get {
                return ResourceManager.GetString("ExportData_FieldList", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تجاهل اللكمات.
        /// </summary>
        public static string ExportData_IgnoredPunches {
            get {
                return ResourceManager.GetString("ExportData_IgnoredPunches", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تشمل اللكمات.
        /// </summary>
        public static string ExportData_IncludedPunches {
            get {
                return ResourceManager.GetString("ExportData_IncludedPunches", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to لكمات المكتوبة.
        /// </summary>
        public static string ExportData_Mapped {
            get {
                // ExportData_Mapped and ExportData_UnMapped are separate entries. Changing the
                // text of one leaves the other unchanged, so paired labels have to be edited
                // together.
                return ResourceManager.GetString("ExportData_Mapped", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to بيانات العمل الإضافي.
        /// </summary>
        public static string ExportData_OTData {
            get {
                return ResourceManager.GetString("ExportData_OTData", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to العناصر المختارة.
        /// </summary>
        public static string ExportData_SelectedFieldList {
            get {
                return ResourceManager.GetString("ExportData_SelectedFieldList", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to لكمات غير مخصصة.
        /// </summary>
        public static string ExportData_UnMapped {
            get {
                return ResourceManager.GetString("ExportData_UnMapped", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to نوع ملف التصدير.
        /// </summary>
        public static string ExportFile_Type {
            get {
                return ResourceManager.GetString("ExportFile_Type", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to رقم الفاكس.
        /// </summary>
        public static string Fax_No {
            get {
                return ResourceManager.GetString("Fax_No", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to فبراير.
        /// </summary>
        public static string February {
            get {
                return ResourceManager.GetString("February", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to نوع ضمان.
        /// </summary>
        public static string fenchType {
            get {
                // The key is looked up with the lowercase first letter exactly as written. A
                // resource named "FenchType" would not match under the default case-sensitive
                // lookup.
                return ResourceManager.GetString("fenchType", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to ساعات راحة.
        /// </summary>
        public static string Field_BreakHours {
            get {
                return ResourceManager.GetString("Field_BreakHours", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to مهم ملاحظة.
        /// </summary>
        public static string Field_ImportantNote {
            get {
                return ResourceManager.GetString("Field_ImportantNote", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to أدنى ساعات.
        /// </summary>
        public static string Field_MinimumHrs {
            get {
                return ResourceManager.GetString("Field_MinimumHrs", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to التحول المستقيم.
        /// </summary>
        public static string Field_StraightShift {
            get {
                // Field_StraightShift and lbl_StraightShift read two distinct keys. Their current
                // texts are equal, but each must be maintained separately.
                return ResourceManager.GetString("Field_StraightShift", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الأسبوع الخامس.
        /// </summary>
        public static string FifthWeek {
            get {
                return ResourceManager.GetString("FifthWeek", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to أول 15 يوما.
        /// </summary>
        public static string First15Days {
            get {
                return ResourceManager.GetString("First15Days", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to أول وآخر اللكمات.
        /// </summary>
        public static string FirstandLastPunches {
            get {
                return ResourceManager.GetString("FirstandLastPunches", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الأسبوع الأول.
        /// </summary>
        public static string FirstWeek {
            get {
                return ResourceManager.GetString("FirstWeek", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الوقت المرن.
        /// </summary>
        public static string Flexi_Heading {
            get {
                return ResourceManager.GetString("Flexi_Heading", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to إعدادات الساعة المرنة.
        /// </summary>
        public static string Flexi_Settings_Menu {
            get {
                return ResourceManager.GetString("Flexi_Settings_Menu", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to إعدادات الوقت المرن.
        /// </summary>
        public static string Flexi_Settings_Menu_Title {
            get {
                return ResourceManager.GetString("Flexi_Settings_Menu_Title", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to مرن.
        /// </summary>
        public static string Flexible {
            get {
                return ResourceManager.GetString("Flexible", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to إعدادات العمل الإضافي المرنة.
        /// </summary>
        public static string Flexible_Over_Time_Settings {
            get {
                return ResourceManager.GetString("Flexible_Over_Time_Settings", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to ساعات مرنة.
        /// </summary>
        public static string FlexibleHours {
            get {
                return ResourceManager.GetString("FlexibleHours", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to توقيت مرن.
        /// </summary>
        public static string FlexibleTimings {
            get {
                return ResourceManager.GetString("FlexibleTimings", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to آخر تسجيل الدخول.
        /// </summary>
        public static string Footer_LastLoginTime {
            get {
                return ResourceManager.GetString("Footer_LastLoginTime", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to آخر تسجيل الخروج.
        /// </summary>
        public static string Footer_LastLogoutTime {
            get {
                return ResourceManager.GetString("Footer_LastLogoutTime", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الأسبوع الرابع.
        /// </summary>
        public static string FourthWeek {
            get {
                return ResourceManager.GetString("FourthWeek", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to فواق المجانية.
        /// </summary>
        public static string FreeScan {
            get {
                return ResourceManager.GetString("FreeScan", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to جمعة.
        /// </summary>
        public static string Friday {
            get {
                return ResourceManager.GetString("Friday", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to يوم كامل الحضور.
        /// </summary>
        public static string Full_Day_Attendance {
            get {
                return ResourceManager.GetString("Full_Day_Attendance", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to مفتاح الوظيفة.
        /// </summary>
        public static string FunctionKey {
            get {
                return ResourceManager.GetString("FunctionKey", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to بوابة.
        /// </summary>
        public static string GatewayHeader {
            get {
                return ResourceManager.GetString("GatewayHeader", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to جيل.
        /// </summary>
        public static string Generate {
            get {
                return ResourceManager.GetString("Generate", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to صف الماجستير العام.
        /// </summary>
        public static string Generic_Grade_Master {
            get {
                return ResourceManager.GetString("Generic_Grade_Master", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الموقع الجغرافي.
        /// </summary>
        public static string GEOLocation {
            get {
                // GEOLocation and GEOLocation_Title currently resolve to the same text through
                // different keys. Editing one resource does not update the other.
                return ResourceManager.GetString("GEOLocation", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الموقع الجغرافي.
        /// </summary>
        public static string GEOLocation_Title {
            get {
                return ResourceManager.GetString("GEOLocation_Title", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to نعمة شيفت.
        /// </summary>
        public static string GraceShiftIn {
            get {
                // GraceShiftIn and GraceShiftOut are distinct keys whose current texts are
                // identical. Screens that show both side by side cannot tell them apart by text
                // alone unless one resource is changed.
                return ResourceManager.GetString("GraceShiftIn", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to نعمة شيفت.
        /// </summary>
        public static string GraceShiftOut {
            get {
                // This key is read independently of "GraceShiftIn". Keep both keys present, or
                // either getter returns null.
                return ResourceManager.GetString("GraceShiftOut", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to مستوى الصف.
        /// </summary>
        public static string Grade_GradeLevel {
            get {
                return ResourceManager.GetString("Grade_GradeLevel", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to اسم الدرجة.
        /// </summary>
        public static string Grade_GradeName {
            get {
                return ResourceManager.GetString("Grade_GradeName", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to اسحب رأس العمود هنا لتجميع ذلك العمود.
        /// </summary>
        public static string Grid_Dragacolumnheaderheretogroupbythatcolumn {
            get {
                // The key name is long and must be copied exactly. Any difference, including in
                // letter case, makes the lookup miss.
                return ResourceManager.GetString("Grid_Dragacolumnheaderheretogroupbythatcolumn", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تحرير.
        /// </summary>
        public static string Grid_Edit {
            get {
                return ResourceManager.GetString("Grid_Edit", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to خطأ.
        /// </summary>
        public static string Grid_False {
            get {
                // Grid_False and Grid_True are plain display strings. Code that parses them back
                // into booleans would depend on the translated text rather than on a fixed value.
                return ResourceManager.GetString("Grid_False", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to لا توجد أي بيانات لعرض.
        /// </summary>
        public static string Grid_Nodatatodisplay {
            get {
                return ResourceManager.GetString("Grid_Nodatatodisplay", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to حق.
        /// </summary>
        public static string Grid_True {
            get {
                return ResourceManager.GetString("Grid_True", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تحديث.
        /// </summary>
        public static string Grid_Update {
            get {
                return ResourceManager.GetString("Grid_Update", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to توجد بالفعل سياسة إجازة المجموعة (على مر العام).
        /// </summary>
        public static string GroupLeavePolicyExists {
            get {
                return ResourceManager.GetString("GroupLeavePolicyExists", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الحضور نصف يوم.
        /// </summary>
        public static string Half_Day_Attendance {
            get {
                return ResourceManager.GetString("Half_Day_Attendance", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to عطلة شركة حكيمة.
        /// </summary>
        public static string Holiday_CompanyWise {
            get {
                return ResourceManager.GetString("Holiday_CompanyWise", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to العطل الدولية.
        /// </summary>
        public static string Holiday_GlobalHoliday {
            get {
                return ResourceManager.GetString("Holiday_GlobalHoliday", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to  إدارة العطل.
        /// </summary>
        public static string Holiday_Management {
            get {
                // Holiday_Management, Holiday_Management_Icon and Holiday_Management_Title are
                // three keys. The first one's current text begins with a space, and that space is
                // part of the returned value.
                return ResourceManager.GetString("Holiday_Management", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to إدارة العطل.
        /// </summary>
        public static string Holiday_Management_Icon {
            get {
                // This key is separate from Holiday_Management and Holiday_Management_Title, even
                // though their texts currently agree apart from leading whitespace.
                return ResourceManager.GetString("Holiday_Management_Icon", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to إدارة العطل.
        /// </summary>
        public static string Holiday_Management_Title {
            get {
                return ResourceManager.GetString("Holiday_Management_Title", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to عطلة مقيدة.
        /// </summary>
        public static string Holiday_RestrictedHoliday {
            get {
                return ResourceManager.GetString("Holiday_RestrictedHoliday", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تاريخ.
        /// </summary>
        public static string Holidays_Date {
            get {
                return ResourceManager.GetString("Holidays_Date", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to وصف.
        /// </summary>
        public static string Holidays_Desc {
            get {
                return ResourceManager.GetString("Holidays_Desc", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to نوع العطلة.
        /// </summary>
        public static string Holidays_Holiday_Type {
            get {
                return ResourceManager.GetString("Holidays_Holiday_Type", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to عطلة السنة.
        /// </summary>
        public static string Holidays_Holiday_Year {
            get {
                return ResourceManager.GetString("Holidays_Holiday_Year", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الحد الأقصى لعدد العطلات العالمية.
        /// </summary>
        public static string HolidaySetting_MaxNoOfGlobalHolidays {
            get {
                return ResourceManager.GetString("HolidaySetting_MaxNoOfGlobalHolidays", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الحد الأقصى لعدد العطل المقيدة.
        /// </summary>
        public static string HolidaySetting_MaxNoOfRestrictedHolidays {
            get {
                return ResourceManager.GetString("HolidaySetting_MaxNoOfRestrictedHolidays", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to عدد العطلات العالمية المحددة.
        /// </summary>
        public static string HolidaySetting_NoOfDefinedGlobalHolidays {
            get {
                return ResourceManager.GetString("HolidaySetting_NoOfDefinedGlobalHolidays", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to عدد العطلات المقيدة المحددة.
        /// </summary>
        public static string HolidaySetting_NoOfDefinedRestrictedHolidays {
            get {
                return ResourceManager.GetString("HolidaySetting_NoOfDefinedRestrictedHolidays", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to لم تتجاوز الحد الأقصى لعدد العطلات العالمية (/) تحدد العطل العالمية.
        /// </summary>
        public static string HolidaySetting_NoOfMaxGlobalHolidays_NoOfDefinedGlobalHolidays {
            get {
                // The returned text contains literal characters such as "(/)". It is returned as
                // is; no formatting arguments are applied in this getter.
                return ResourceManager.GetString("HolidaySetting_NoOfMaxGlobalHolidays_NoOfDefinedGlobalHolidays", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to العطلات المقيدة في الاستخدام.
        /// </summary>
        public static string HolidaySetting_Restricted_Holidays_InUse {
            get {
                return ResourceManager.GetString("HolidaySetting_Restricted_Holidays_InUse", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to لا.
        /// </summary>
        public static string HolidaysNo {
            get {
                // HolidaysNo, InterveningNo and lbl_NOT are three separate keys that currently
                // share one text. HolidaysYes and InterveningYes likewise pair with their own
                // keys.
                return ResourceManager.GetString("HolidaysNo", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to نعم.
        /// </summary>
        public static string HolidaysYes {
            get {
                return ResourceManager.GetString("HolidaysYes", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تجاهل / تشمل.
        /// </summary>
        public static string Ignore_Include {
            get {
                return ResourceManager.GetString("Ignore_Include", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تجاهل ثغرات المكررة.
        /// </summary>
        public static string IgnoreDuplicatePunches_ShiftSettings {
            get {
                return ResourceManager.GetString("IgnoreDuplicatePunches_ShiftSettings", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to بيانات الاستيراد.
        /// </summary>
        public static string Import_Data {
            get {
                // Import_Data and Import_Data_Title currently resolve to the same text but are
                // looked up separately.
                return ResourceManager.GetString("Import_Data", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to بيانات الاستيراد.
        /// </summary>
        public static string Import_Data_Title {
            get {
                return ResourceManager.GetString("Import_Data_Title", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to فاصل الملفات.
        /// </summary>
        public static string ImportFiles_Separation {
            get {
                return ResourceManager.GetString("ImportFiles_Separation", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to ينبغي أن تكون تواريخ العجز أكبر من تاريخ طلب.
        /// </summary>
        public static string InactiveDateshouldbegreaterthanDOJ {
            get {
                return ResourceManager.GetString("InactiveDateshouldbegreaterthanDOJ", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to المتضمنة الولوج.
        /// </summary>
        public static string IncludingOD {
            get {
                return ResourceManager.GetString("IncludingOD", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to يشير الحقول الإجبارية.
        /// </summary>
        public static string IndicatesMandatoryFields {
            get {
                return ResourceManager.GetString("IndicatesMandatoryFields", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to المستخدمين الأفراد.
        /// </summary>
        public static string Individual_Users {
            get {
                return ResourceManager.GetString("Individual_Users", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to عدد الساعات من الل.
        /// </summary>
        public static string InPunchDeviationHrsReport {
            get {
                return ResourceManager.GetString("InPunchDeviationHrsReport", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to لا.
        /// </summary>
        public static string InterveningNo {
            get {
                return ResourceManager.GetString("InterveningNo", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to نعم.
        /// </summary>
        public static string InterveningYes {
            get {
                return ResourceManager.GetString("InterveningYes", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تاريخ التطبيق غير صحيح.
        /// </summary>
        public static string InvalidApplicationDate {
            get {
                return ResourceManager.GetString("InvalidApplicationDate", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to عنوان IP.
        /// </summary>
        public static string IP_Address {
            get {
                return ResourceManager.GetString("IP_Address", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الملعب (صفحة الملف الشخصي).
        /// </summary>
        public static string Isdisply_MyProf {
            get {
                return ResourceManager.GetString("Isdisply_MyProf", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to هو التوقيت المرن.
        /// </summary>
        public static string IsFlexibleTimings {
            get {
                return ResourceManager.GetString("IsFlexibleTimings", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to كانون الثاني.
        /// </summary>
        public static string January {
            get {
                return ResourceManager.GetString("January", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تموز.
        /// </summary>
        public static string July {
            get {
                return ResourceManager.GetString("July", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to حزيران.
        /// </summary>
        public static string June {
            get {
                return ResourceManager.GetString("June", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to عدد اللكمات في المحطات طرفية.
        /// </summary>
        public static string Label_InTerminals {
            get {
                return ResourceManager.GetString("Label_InTerminals", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to رقم الثغرات من محطات طرفية.
        /// </summary>
        public static string Label_OutTerminals {
            get {
                return ResourceManager.GetString("Label_OutTerminals", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الإجمالي.
        /// </summary>
        public static string Label_PerYear {
            get {
                return ResourceManager.GetString("Label_PerYear", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الصورة غير متوفرة.
        /// </summary>
        public static string Label_PhotoNotavailable {
            get {
                return ResourceManager.GetString("Label_PhotoNotavailable", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to نوع التحول.
        /// </summary>
        public static string Label_ShiftAllocated {
            get {
                return ResourceManager.GetString("Label_ShiftAllocated", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to حفظ إعدادات اللغة بنجاح.
        /// </summary>
        public static string LanguageSettings_SavedSuccess {
            get {
                return ResourceManager.GetString("LanguageSettings_SavedSuccess", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to في وقت متأخر من الدخول بقدر.
        /// </summary>
        public static string Late_Entry_LateBy {
            get {
                return ResourceManager.GetString("Late_Entry_LateBy", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الوصول متأخرا.
        /// </summary>
        public static string Late_In {
            get {
                return ResourceManager.GetString("Late_In", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to متأخر.
        /// </summary>
        public static string Lateheading {
            get {
                return ResourceManager.GetString("Lateheading", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to مثالا يوميا دقيقة إغلاق عن 20 دقيقة .
        /// </summary>
        public static string LateInMintsDayExample {
            get {
                // The number inside this example text belongs to the resource string itself. It is
                // not computed here and does not follow any setting.
                return ResourceManager.GetString("LateInMintsDayExample", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to مثالا يوميا دقيقة عن 60 دقيقة العجز عن.
        /// </summary>
        public static string LateInMonthExample {
            get {
                // Like LateInMintsDayExample, this returns fixed display text. Any figures in it
                // change only when the resource is edited.
                return ResourceManager.GetString("LateInMonthExample", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to موقع خطوط الطول.
        /// </summary>
        public static string LatLng {
            get {
                return ResourceManager.GetString("LatLng", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to حضور.
        /// </summary>
        public static string lbl_A {
            get {
                return ResourceManager.GetString("lbl_A", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to عنوان إضافي الاتصال.
        /// </summary>
        public static string lbl_AddCC {
            get {
                return ResourceManager.GetString("lbl_AddCC", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الأسبوع يوم إجازة إضافية.
        /// </summary>
        public static string lbl_AdditionalWeekoffdayweek {
            get {
                return ResourceManager.GetString("lbl_AdditionalWeekoffdayweek", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to عنوان إضافي إلى.
        /// </summary>
        public static string lbl_AddTO {
            get {
                return ResourceManager.GetString("lbl_AddTO", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to اسم مستخدم المسؤول.
        /// </summary>
        public static string lbl_AdministratorUserName {
            get {
                return ResourceManager.GetString("lbl_AdministratorUserName", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الساعات العمل الإضافي الموافق عليها.
        /// </summary>
        public static string lbl_ApprovedExtraWorkingHrs {
            get {
                return ResourceManager.GetString("lbl_ApprovedExtraWorkingHrs", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to ساعات العمل الإضافية المعتمدة.
        /// </summary>
        public static string lbl_ApprovedOvertime {
            get {
                return ResourceManager.GetString("lbl_ApprovedOvertime", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to ساعات الأسبوعية OFF العمل تمت الموافقة عليها.
        /// </summary>
        public static string lbl_ApprovedWeeklyOffWorkedHrs {
            get {
                return ResourceManager.GetString("lbl_ApprovedWeeklyOffWorkedHrs", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to ساعات العمل الموافقة.
        /// </summary>
        public static string lbl_ApprovedWorkedHrs {
            get {
                return ResourceManager.GetString("lbl_ApprovedWorkedHrs", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to رصيد الإجازة موضح.
        /// </summary>
        public static string lbl_BalanceLeaveDetails {
            get {
                return ResourceManager.GetString("lbl_BalanceLeaveDetails", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to إلغاء.
        /// </summary>
        public static string lbl_Canceled {
            get {
                return ResourceManager.GetString("lbl_Canceled", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to إلغاء ترك.
        /// </summary>
        public static string lbl_CancelLeave {
            get {
                return ResourceManager.GetString("lbl_CancelLeave", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تفعل نقل comp قبالة.
        /// </summary>
        public static string lbl_CarryForwardtheCompOff {
            get {
                return ResourceManager.GetString("lbl_CarryForwardtheCompOff", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to CompOff الحمل على مر.
        /// </summary>
        public static string lbl_CarryOverCompOff {
            get {
                return ResourceManager.GetString("lbl_CarryOverCompOff", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to اختيار كومة قبالة.
        /// </summary>
        public static string lbl_CompOff_Selection {
            get {
                return ResourceManager.GetString("lbl_CompOff_Selection", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to طلب كومة قبالة.
        /// </summary>
        public static string lbl_CompoffRequest {
            get {
                return ResourceManager.GetString("lbl_CompoffRequest", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to المستخدم الهاتف المحمول.
        /// </summary>
        public static string lbl_ConcurrentUserId {
            get {
                return ResourceManager.GetString("lbl_ConcurrentUserId", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to مسار ملف الاتصال.
        /// </summary>
        public static string lbl_ConnectionFilePath {
            get {
                return ResourceManager.GetString("lbl_ConnectionFilePath", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تصفية به.
        /// </summary>
        public static string lbl_DateFilter {
            get {
                return ResourceManager.GetString("lbl_DateFilter", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Dateof وظيفة.
        /// </summary>
        public static string lbl_DateofDuty {
            get {
                return ResourceManager.GetString("lbl_DateofDuty", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تم تغيير التنسيقات التاريخ والوقت بنجاح.
        /// </summary>
        public static string lbl_DateTimeFormatChangedSuccessfully {
            get {
                return ResourceManager.GetString("lbl_DateTimeFormatChangedSuccessfully", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to عدد الأيام.
        /// </summary>
        public static string lbl_DayCount {
            get {
                return ResourceManager.GetString("lbl_DayCount", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to يوم العمل.
        /// </summary>
        public static string lbl_Dayworked {
            get {
                return ResourceManager.GetString("lbl_Dayworked", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to مزامنة بيانات الجهاز.
        /// </summary>
        public static string lbl_DeviceDataSync {
            get {
                return ResourceManager.GetString("lbl_DeviceDataSync", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to قائمة الجهاز.
        /// </summary>
        public static string lbl_DeviceList {
            get {
                return ResourceManager.GetString("lbl_DeviceList", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to اسم المجال.
        /// </summary>
        public static string lbl_Domain_Name {
            get {
                // lbl_Domain_Name and lbl_DomainName differ only by an underscore, and GetString
                // treats them as unrelated keys. Both must exist in the resource set for both
                // getters to return text.
                return ResourceManager.GetString("lbl_Domain_Name", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to اسم المجال.
        /// </summary>
        public static string lbl_DomainName {
            get {
                // This is the underscore-free variant of lbl_Domain_Name. Editing one entry leaves
                // the other unchanged.
                return ResourceManager.GetString("lbl_DomainName", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to السماح للمستخدمين لتخصيص اسم المجال.
        /// </summary>
        public static string lbl_DomainPersonalize {
            get {
                return ResourceManager.GetString("lbl_DomainPersonalize", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تاريخ العمل.
        /// </summary>
        public static string lbl_DutyDate {
            get {
                return ResourceManager.GetString("lbl_DutyDate", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to عملة مخصصة للتبادل حكمة الدخول.
        /// </summary>
        public static string lbl_EH {
            get {
                return ResourceManager.GetString("lbl_EH", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تصفية بريد إلكتروني.
        /// </summary>
        public static string lbl_EmailDateFilterCon {
            get {
                return ResourceManager.GetString("lbl_EmailDateFilterCon", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to مثال: سجل SP.
        /// </summary>
        public static string lbl_EmailDateFilterCon1 {
            get {
                return ResourceManager.GetString("lbl_EmailDateFilterCon1", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to إعدادات البريد الإلكتروني تكوينات.
        /// </summary>
        public static string lbl_EmailSettingConfigurations {
            get {
                return ResourceManager.GetString("lbl_EmailSettingConfigurations", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to هوية الموظف.
        /// </summary>
        public static string lbl_EmpID {
            get {
                return ResourceManager.GetString("lbl_EmpID", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to عامل القيمة و العفو.
        /// </summary>
        public static string lbl_EmployeeMaster_HostelWorker {
            get {
                return ResourceManager.GetString("lbl_EmployeeMaster_HostelWorker", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to اسم الموظف.
        /// </summary>
        public static string lbl_EmpName {
            get {
                return ResourceManager.GetString("lbl_EmpName", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الوضع موظف.
        /// </summary>
        public static string lbl_EmpSelectMode {
            get {
                return ResourceManager.GetString("lbl_EmpSelectMode", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الدخول.
        /// </summary>
        public static string lbl_Entrance {
            get {
                return ResourceManager.GetString("lbl_Entrance", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to EOH.
        /// </summary>
        public static string lbl_EOH {
            get {
                // For some keys the stored value is the same short token as the key suffix (here
                // "EOH"). That is still a resource lookup and can return null if the entry is
                // missing.
                return ResourceManager.GetString("lbl_EOH", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to خطأ.
        /// </summary>
        public static string lbl_Error {
            get {
                return ResourceManager.GetString("lbl_Error", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to رسالة الخطأ.
        /// </summary>
        public static string lbl_ErrorMessage {
            get {
                return ResourceManager.GetString("lbl_ErrorMessage", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to وضع التصدير.
        /// </summary>
        public static string lbl_ExportMode {
            get {
                return ResourceManager.GetString("lbl_ExportMode", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to ساعات العمل الإضافية.
        /// </summary>
        public static string lbl_ExtraWorkedHours {
            get {
                // lbl_ExtraWorkedHours and lbl_ExtraWorkedHrs are distinct keys with equal current
                // text. Each needs its own resource entry.
                return ResourceManager.GetString("lbl_ExtraWorkedHours", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to ساعات العمل الإضافية.
        /// </summary>
        public static string lbl_ExtraWorkedHrs {
            get {
                return ResourceManager.GetString("lbl_ExtraWorkedHrs", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to السجلات تصفية.
        /// </summary>
        public static string lbl_Filterrecords {
            get {
                return ResourceManager.GetString("lbl_Filterrecords", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to فرصة الرمز المجاني و هلم جرا النسخ دور اليوم.
        /// </summary>
        public static string lbl_FreescanConsiderday {
            get {
                return ResourceManager.GetString("lbl_FreescanConsiderday", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to من الدورة.
        /// </summary>
        public static string lbl_FromSession {
            get {
                return ResourceManager.GetString("lbl_FromSession", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to عرض هذه العلامات في تقرير شهري.
        /// </summary>
        public static string lbl_GeneralCompOff {
            get {
                return ResourceManager.GetString("lbl_GeneralCompOff", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الرسم البياني.
        /// </summary>
        public static string lbl_GraphReport {
            get {
                return ResourceManager.GetString("lbl_GraphReport", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to نصف يوم.
        /// </summary>
        public static string lbl_H {
            get {
                // The property name carries a single letter after the prefix, while the value is
                // the translated text. Code that expects the one-letter code itself must not read
                // it from here.
                return ResourceManager.GetString("lbl_H", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to عطلة ساعات عمل.
        /// </summary>
        public static string lbl_HolidayWorkedHrs {
            get {
                return ResourceManager.GetString("lbl_HolidayWorkedHrs", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الأفقي.
        /// </summary>
        public static string lbl_Horizontal {
            get {
                return ResourceManager.GetString("lbl_Horizontal", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to HOT.
        /// </summary>
        public static string lbl_HOT {
            get {
                return ResourceManager.GetString("lbl_HOT", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to ساعات.
        /// </summary>
        public static string lbl_Hours {
            get {
                return ResourceManager.GetString("lbl_Hours", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to عمل عطلة.
        /// </summary>
        public static string lbl_HW {
            get {
                return ResourceManager.GetString("lbl_HW", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to إذا كان تسجيل دخول المجال طلب.
        /// </summary>
        public static string lbl_IfDomainloginrequest {
            get {
                return ResourceManager.GetString("lbl_IfDomainloginrequest", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to نوع الاستيراد.
        /// </summary>
        public static string lbl_ImportType {
            get {
                return ResourceManager.GetString("lbl_ImportType", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to توالي تاريخ.
        /// </summary>
        public static string lbl_InActiveDate {
            get {
                return ResourceManager.GetString("lbl_InActiveDate", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تشمل العطلة الأسبوعية.
        /// </summary>
        public static string lbl_Include_WeekOff {
            get {
                return ResourceManager.GetString("lbl_Include_WeekOff", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to و هو جهاز فواق المجانية.
        /// </summary>
        public static string lbl_IsFreeScandevice {
            get {
                return ResourceManager.GetString("lbl_IsFreeScandevice", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to غياب.
        /// </summary>
        public static string lbl_L {
            get {
                // As with the other single-letter lbl_ keys, the value is display text, not a
                // status code.
                return ResourceManager.GetString("lbl_L", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to نوع إجازة.
        /// </summary>
        public static string lbl_leavetype {
            get {
                return ResourceManager.GetString("lbl_leavetype", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الليثيوم هيدروكسايد.
        /// </summary>
        public static string lbl_LH {
            get {
                return ResourceManager.GetString("lbl_LH", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to LIH.
        /// </summary>
        public static string lbl_LIH {
            get {
                return ResourceManager.GetString("lbl_LIH", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to قائمة تفاصيل الموظف غير صالحة.
        /// </summary>
        public static string lbl_ListofInvalidemployeedetails {
            get {
                return ResourceManager.GetString("lbl_ListofInvalidemployeedetails", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تحميل تحويل.
        /// </summary>
        public static string lbl_LoadShift {
            get {
                return ResourceManager.GetString("lbl_LoadShift", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to خفض معدل.
        /// </summary>
        public static string lbl_LOP {
            get {
                return ResourceManager.GetString("lbl_LOP", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to وضع تخصيص.
        /// </summary>
        public static string lbl_ModeofAllocation {
            get {
                return ResourceManager.GetString("lbl_ModeofAllocation", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to اغلاق الشهر الفردية.
        /// </summary>
        public static string lbl_Month_Closure_Individual {
            get {
                return ResourceManager.GetString("lbl_Month_Closure_Individual", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تاريخ إغلاق الشهر.
        /// </summary>
        public static string lbl_MonthClosureDate {
            get {
                return ResourceManager.GetString("lbl_MonthClosureDate", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الأخبار والأحداث.
        /// </summary>
        public static string lbl_NewsEvents {
            get {
                return ResourceManager.GetString("lbl_NewsEvents", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to يمكن رقم من المحطات طرفية أن تضاف.
        /// </summary>
        public static string lbl_NoofTerminalscanbeadd {
            get {
                return ResourceManager.GetString("lbl_NoofTerminalscanbeadd", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to التقرير العادي.
        /// </summary>
        public static string lbl_NormalReport {
            get {
                return ResourceManager.GetString("lbl_NormalReport", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to لا.
        /// </summary>
        public static string lbl_NOT {
            get {
                return ResourceManager.GetString("lbl_NOT", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to رقم من الإجازة المستخدمة في السنة السابقة.
        /// </summary>
        public static string lbl_numberofleaveavailed {
            get {
                return ResourceManager.GetString("lbl_numberofleaveavailed", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to القبالة.
        /// </summary>
        public static string lbl_Off {
            get {
                return ResourceManager.GetString("lbl_Off", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to اختيار وقت إضافي.
        /// </summary>
        public static string lbl_OT_Selection {
            get {
                return ResourceManager.GetString("lbl_OT_Selection", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تفاصيل أخرى.
        /// </summary>
        public static string lbl_Otherdetails {
            get {
                return ResourceManager.GetString("lbl_Otherdetails", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الوجبات الخفيفة.
        /// </summary>
        public static string lbl_P {
            get {
                // The text returned here comes from the resource set alone. The key's letter
                // implies nothing about its content.
                return ResourceManager.GetString("lbl_P", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PH.
        /// </summary>
        public static string lbl_PH {
            get {
                return ResourceManager.GetString("lbl_PH", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to رصيد العام الماضي.
        /// </summary>
        public static string lbl_previousyearbalance {
            get {
                return ResourceManager.GetString("lbl_previousyearbalance", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to نوع عملية.
        /// </summary>
        public static string lbl_ProcessType {
            get {
                return ResourceManager.GetString("lbl_ProcessType", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الرد على.
        /// </summary>
        public static string lbl_Reply {
            get {
                return ResourceManager.GetString("lbl_Reply", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to اعادة ارسال.
        /// </summary>
        public static string lbl_Resend {
            get {
                return ResourceManager.GetString("lbl_Resend", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to يوم واحد.
        /// </summary>
        public static string lbl_SingleDay {
            get {
                return ResourceManager.GetString("lbl_SingleDay", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to التحول المستقيم.
        /// </summary>
        public static string lbl_StraightShift {
            get {
                return ResourceManager.GetString("lbl_StraightShift", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to فريق.
        /// </summary>
        public static string lbl_Team {
            get {
                return ResourceManager.GetString("lbl_Team", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to اختبار الوظيفة البريد الإلكتروني.
        /// </summary>
        public static string lbl_TestEmailFunctionality {
            get {
                return ResourceManager.GetString("lbl_TestEmailFunctionality", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to إلى دورة.
        /// </summary>
        public static string lbl_ToSession {
            get {
                return ResourceManager.GetString("lbl_ToSession", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to السجل غير حاسم.
        /// </summary>
        public static string lbl_UnProcessedRecord {
            get {
                return ResourceManager.GetString("lbl_UnProcessedRecord", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to عمودي.
        /// </summary>
        public static string lbl_Vertical {
            get {
                return ResourceManager.GetString("lbl_Vertical", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الأسبوعية ساعات عمل قبالة.
        /// </summary>
        public static string lbl_WeeklyOffWorkedHrs {
            get {
                return ResourceManager.GetString("lbl_WeeklyOffWorkedHrs", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to بدون نوع لكم.
        /// </summary>
        public static string lbl_WithoutPunchType {
            get {
                return ResourceManager.GetString("lbl_WithoutPunchType", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to مع نوع لكم.
        /// </summary>
        public static string lbl_WithPunchType {
            get {
                return ResourceManager.GetString("lbl_WithPunchType", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to ساعات العمل.
        /// </summary>
        public static string lbl_WorkedHours {
            get {
                return ResourceManager.GetString("lbl_WorkedHours", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to woT.
        /// </summary>
        public static string lbl_WOT {
            get {
                // The stored value keeps its mixed case ("woT"). The lookup key is "lbl_WOT" in
                // upper case, and the two are unrelated.
                return ResourceManager.GetString("lbl_WOT", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to سنة إغلاق تعديل.
        /// </summary>
        public static string lbl_YearClosureModify {
            get {
                return ResourceManager.GetString("lbl_YearClosureModify", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تنشيط الآن.
        /// </summary>
        public static string lblActivateNow {
            get {
                return ResourceManager.GetString("lblActivateNow", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الفئة.
        /// </summary>
        public static string lblCategory {
            get {
                return ResourceManager.GetString("lblCategory", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to كلمة المرور الجديدة.
        /// </summary>
        public static string lblChangePassCon1 {
            get {
                // lblChangePassCon1, lblChangePassCon2 and lblChangePassCon3 are told apart only
                // by their trailing digit. Swapping keys swaps which password field label appears.
                return ResourceManager.GetString("lblChangePassCon1", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تأكيد كلمة السر.
        /// </summary>
        public static string lblChangePassCon2 {
            get {
                return ResourceManager.GetString("lblChangePassCon2", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to كلمة المرور القديمة.
        /// </summary>
        public static string lblChangePassCon3 {
            get {
                return ResourceManager.GetString("lblChangePassCon3", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to من فضلك تذكر كلمة المرور الخاصة بك.
        /// </summary>
        public static string lblChangepassImportant {
            get {
                return ResourceManager.GetString("lblChangepassImportant", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تغيير الحالة؟.
        /// </summary>
        public static string lblChangethestatus {
            get {
                return ResourceManager.GetString("lblChangethestatus", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to قائمة موافقة قبالة.
        /// </summary>
        public static string lblCompOffApproval {
            get {
                return ResourceManager.GetString("lblCompOffApproval", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to الغياب المتواصل لمدة عدد.
        /// </summary>
        public static string lblContinuousabsent {
            get {
                return ResourceManager.GetString("lblContinuousabsent", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to عدد الأيام من و المتتالية.
        /// </summary>
        public static string lblContinuousLateEntry {
            get {
                return ResourceManager.GetString("lblContinuousLateEntry", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to و المتتالية متأخر بدء تشغيل لا يذهب للتحقق من تخصيص.
        /// </summary>
        public static string lblContinuousLateEntry1 {
            get {
                // lblContinuousLateEntry1 is a separate entry from lblContinuousLateEntry. The
                // digit is part of the key, not an index into a list.
                return ResourceManager.GetString("lblContinuousLateEntry1", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to عامل الكونت.
        /// </summary>
        public static string lblCountFactor {
            get {
                return ResourceManager.GetString("lblCountFactor", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to حقوق دش بورد.
        /// </summary>
        public static string lblDashboardRights {
            get {
                return ResourceManager.GetString("lblDashboardRights", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to ملف التعريف.
        /// </summary>
        public static string lblDataView {
            get {
                return ResourceManager.GetString("lblDataView", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to أيام.
        /// </summary>
        public static string lblDays {
            get {
                return ResourceManager.GetString("lblDays", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to عرض.
        /// </summary>
        public static string lblDisplay {
            get {
                return ResourceManager.GetString("lblDisplay", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تحرير الحقوق مجموعة.
        /// </summary>
        public static string lblEditgrouprights {
            get {
                return ResourceManager.GetString("lblEditgrouprights", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to تحرير حقوق مرتبة.
        /// </summary>
        public static string lblEditLevelwiseRights {
            get {
                return ResourceManager.GetString("lblEditLevelwiseRights", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to مرفق الإيميل.
        /// </summary>
        public static string lblEmailAttachment {
            get {
                return ResourceManager.GetString("lblEmailAttachment", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to خلق بها الإيميل.
        /// </summary>
        public static string lblEmailCreatedby {
            get {
                return ResourceManager.GetString("lblEmailCreatedby", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to يوميا البريد الإلكتروني.
        /// </summary>
        public static string lblEmailDaily {
            get {
                return ResourceManager.GetString("lblEmailDaily", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to البريد الإلكتروني تاريخ إلى إرسال.
        /// </summary>
        public static string lblEmailDateToSend {
            get {
                return ResourceManager.GetString("lblEmailDateToSend", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to البريد الإلكتروني يوم لإرسال.
        /// </summary>
        public static string lblEmailDayToSend {
            get {
                return ResourceManager.GetString("lblEmailDayToSend", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to نوع البريد الإلكتروني الإرسال.
        /// </summary>
        public static string lblEmailEmailSendtype {
            get {
                return ResourceManager.GetString("lblEmailEmailSendtype", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to قالب البريد الإلكتروني.
        /// </summary>
        public static string lblEmailEmailTemplate {
            get {
                // This is the last accessor in this part of the partial class. Other parts may
                // declare further members, and no key may be declared twice across them.
                return ResourceManager.GetString("lblEmailEmailTemplate", resourceCulture);
            }
        }
    }
}
