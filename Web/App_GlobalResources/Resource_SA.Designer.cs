namespace Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resource_SA {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource_SA() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Resource_SA", typeof(Resource_SA).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string CompanyAddress1 {
            get {
                return ResourceManager.GetString("CompanyAddress1", resourceCulture);
            }
        }
        
        public static string CompanyAddress2 {
            get {
                return ResourceManager.GetString("CompanyAddress2", resourceCulture);
            }
        }
        
        public static string CompanyDescription {
            get {
                return ResourceManager.GetString("CompanyDescription", resourceCulture);
            }
        }
        
        public static string CompanyEmail {
            get {
                return ResourceManager.GetString("CompanyEmail", resourceCulture);
            }
        }
        
        public static string CompanyFax1 {
            get {
                return ResourceManager.GetString("CompanyFax1", resourceCulture);
            }
        }
        
        public static string CompanyFax2 {
            get {
                return ResourceManager.GetString("CompanyFax2", resourceCulture);
            }
        }
        
        public static string CompanyLogo {
            get {
                return ResourceManager.GetString("CompanyLogo", resourceCulture);
            }
        }
        
        public static string CompanyName {
            get {
                return ResourceManager.GetString("CompanyName", resourceCulture);
            }
        }
        
        public static string CompanyPhone1 {
            get {
                return ResourceManager.GetString("CompanyPhone1", resourceCulture);
            }
        }
        
        public static string CompanyPhone2 {
            get {
                return ResourceManager.GetString("CompanyPhone2", resourceCulture);
            }
        }
        
        public static string CompanyWebAddress {
            get {
                return ResourceManager.GetString("CompanyWebAddress", resourceCulture);
            }
        }
        
        public static string LM_App_Archive {
            get {
                return ResourceManager.GetString("LM_App_Archive", resourceCulture);
            }
        }
        
        public static string LM_App_Backup {
            get {
                return ResourceManager.GetString("LM_App_Backup", resourceCulture);
            }
        }
        
        public static string LM_App_ChangePassword {
            get {
                return ResourceManager.GetString("LM_App_ChangePassword", resourceCulture);
            }
        }
        
        public static string LM_App_DateTime {
            get {
                return ResourceManager.GetString("LM_App_DateTime", resourceCulture);
            }
        }
        
        public static string LM_App_Import {
            get {
                return ResourceManager.GetString("LM_App_Import", resourceCulture);
            }
        }
        
        public static string LM_App_Logout {
            get {
                return ResourceManager.GetString("LM_App_Logout", resourceCulture);
            }
        }
        
        public static string LM_Mas_Company {
            get {
                return ResourceManager.GetString("LM_Mas_Company", resourceCulture);
            }
        }
        
        public static string LM_Mas_Designation {
            get {
                return ResourceManager.GetString("LM_Mas_Designation", resourceCulture);
            }
        }
        
        public static string LM_Mas_Employee {
            get {
                return ResourceManager.GetString("LM_Mas_Employee", resourceCulture);
            }
        }
        
        public static string LM_Mas_Geographic {
            get {
                return ResourceManager.GetString("LM_Mas_Geographic", resourceCulture);
            }
        }
        
        public static string LM_Mas_Group {
            get {
                return ResourceManager.GetString("LM_Mas_Group", resourceCulture);
            }
        }
        
        public static string LM_Mas_Holidays {
            get {
                return ResourceManager.GetString("LM_Mas_Holidays", resourceCulture);
            }
        }
        
        public static string LM_Mas_LeaveTypes {
            get {
                return ResourceManager.GetString("LM_Mas_LeaveTypes", resourceCulture);
            }
        }
        
        public static string LM_Mas_LevelInGroup {
            get {
                return ResourceManager.GetString("LM_Mas_LevelInGroup", resourceCulture);
            }
        }
        
        public static string LM_Mas_Shift {
            get {
                return ResourceManager.GetString("LM_Mas_Shift", resourceCulture);
            }
        }
        
        public static string LM_Mas_ShiftPattern {
            get {
                return ResourceManager.GetString("LM_Mas_ShiftPattern", resourceCulture);
            }
        }
        
        public static string LM_Mas_Terminal {
            get {
                return ResourceManager.GetString("LM_Mas_Terminal", resourceCulture);
            }
        }
        
        public static string LM_Mas_UserGroups {
            get {
                return ResourceManager.GetString("LM_Mas_UserGroups", resourceCulture);
            }
        }
        
        public static string LM_Report_Absent {
            get {
                return ResourceManager.GetString("LM_Report_Absent", resourceCulture);
            }
        }
        
        public static string LM_Report_Allswipes {
            get {
                return ResourceManager.GetString("LM_Report_Allswipes", resourceCulture);
            }
        }
        
        public static string LM_Report_AttendanceSummary {
            get {
                return ResourceManager.GetString("LM_Report_AttendanceSummary", resourceCulture);
            }
        }
        
        public static string LM_Report_DetailedAttendance {
            get {
                return ResourceManager.GetString("LM_Report_DetailedAttendance", resourceCulture);
            }
        }
        
        public static string LM_Report_DocumentExpiry {
            get {
                return ResourceManager.GetString("LM_Report_DocumentExpiry", resourceCulture);
            }
        }
        
        public static string LM_Report_EarlyOut {
            get {
                return ResourceManager.GetString("LM_Report_EarlyOut", resourceCulture);
            }
        }
        
        public static string LM_Report_EmployeeDetails {
            get {
                return ResourceManager.GetString("LM_Report_EmployeeDetails", resourceCulture);
            }
        }
        
        public static string LM_Report_EmployeeSchedule {
            get {
                return ResourceManager.GetString("LM_Report_EmployeeSchedule", resourceCulture);
            }
        }
        
        public static string LM_Report_Employeeswipes {
            get {
                return ResourceManager.GetString("LM_Report_Employeeswipes", resourceCulture);
            }
        }
        
        public static string LM_Report_LateInstance {
            get {
                return ResourceManager.GetString("LM_Report_LateInstance", resourceCulture);
            }
        }
        
        public static string LM_Report_Leave {
            get {
                return ResourceManager.GetString("LM_Report_Leave", resourceCulture);
            }
        }
        
        public static string LM_Report_MonthlyAttendance {
            get {
                return ResourceManager.GetString("LM_Report_MonthlyAttendance", resourceCulture);
            }
        }
        
        public static string LM_Report_OverTime {
            get {
                return ResourceManager.GetString("LM_Report_OverTime", resourceCulture);
            }
        }
        
        public static string LM_Report_Punctuality {
            get {
                return ResourceManager.GetString("LM_Report_Punctuality", resourceCulture);
            }
        }
        
        public static string LM_Report_Terminalswipes {
            get {
                return ResourceManager.GetString("LM_Report_Terminalswipes", resourceCulture);
            }
        }
        
        public static string LM_Settings_AttendanceDataValidation {
            get {
                return ResourceManager.GetString("LM_Settings_AttendanceDataValidation", resourceCulture);
            }
        }
        
        public static string LM_Settings_AuthoritiesReporting {
            get {
                return ResourceManager.GetString("LM_Settings_AuthoritiesReporting", resourceCulture);
            }
        }
        
        public static string LM_Settings_EGroupSettings {
            get {
                return ResourceManager.GetString("LM_Settings_EGroupSettings", resourceCulture);
            }
        }
        
        public static string LM_Settings_OverTimeSetting {
            get {
                return ResourceManager.GetString("LM_Settings_OverTimeSetting", resourceCulture);
            }
        }
        
        public static string LM_Settings_Weekday {
            get {
                return ResourceManager.GetString("LM_Settings_Weekday", resourceCulture);
            }
        }
        
        public static string LM_Tran_Leaveper {
            get {
                return ResourceManager.GetString("LM_Tran_Leaveper", resourceCulture);
            }
        }
        
        public static string LM_Tran_ScheduleAllocation {
            get {
                return ResourceManager.GetString("LM_Tran_ScheduleAllocation", resourceCulture);
            }
        }
        
        public static string LM_Tran_TScheduleAllocation {
            get {
                return ResourceManager.GetString("LM_Tran_TScheduleAllocation", resourceCulture);
            }
        }
        
        public static string LM_Tran_UserGroup {
            get {
                return ResourceManager.GetString("LM_Tran_UserGroup", resourceCulture);
            }
        }
        
        public static string MenuMaster {
            get {
                return ResourceManager.GetString("MenuMaster", resourceCulture);
            }
        }
        
        public static string MenuOrgSettings {
            get {
                return ResourceManager.GetString("MenuOrgSettings", resourceCulture);
            }
        }
        
        public static string MenuReports {
            get {
                return ResourceManager.GetString("MenuReports", resourceCulture);
            }
        }
        
        public static string MenuSysSettings {
            get {
                return ResourceManager.GetString("MenuSysSettings", resourceCulture);
            }
        }
        
        public static string MenuTransaction {
            get {
                return ResourceManager.GetString("MenuTransaction", resourceCulture);
            }
        }
        
        public static string TM_Application {
            get {
                return ResourceManager.GetString("TM_Application", resourceCulture);
            }
        }
        
        public static string TM_Masters {
            get {
                return ResourceManager.GetString("TM_Masters", resourceCulture);
            }
        }
        
        public static string TM_Reports {
            get {
                return ResourceManager.GetString("TM_Reports", resourceCulture);
            }
        }
        
        public static string TM_Settings {
            get {
                return ResourceManager.GetString("TM_Settings", resourceCulture);
            }
        }
        
        public static string TM_Transaction {
            get {
                return ResourceManager.GetString("TM_Transaction", resourceCulture);
            }
        }
    }
}
