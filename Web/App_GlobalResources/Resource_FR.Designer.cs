namespace Resources {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resource_FR {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource_FR() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Resource_FR", typeof(Resource_FR).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code de présence supprimés en permanence.
        /// </summary>
        public static string Alert_AttandanceCodePermanentlydeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_AttandanceCodePermanentlydeletedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ville supprimée en permanence.
        /// </summary>
        public static string Alert_CityPermanentlydeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_CityPermanentlydeletedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pays supprimés en permanence.
        /// </summary>
        public static string Alert_CountryPermanentlydeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_CountryPermanentlydeletedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Catégorie d&apos;employé supprimée en permanence.
        /// </summary>
        public static string Alert_EmployeeCategoryPermanentdeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_EmployeeCategoryPermanentdeletedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Employé supprimé en permanence.
        /// </summary>
        public static string Alert_EmployeePermanentlydeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_EmployeePermanentlydeletedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Types d&apos;employés supprimés en permanence.
        /// </summary>
        public static string Alert_EmployeeTypePermanentlydeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_EmployeeTypePermanentlydeletedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Entrée supprimée définitivement.
        /// </summary>
        public static string Alert_EntrancePermannentlydeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_EntrancePermannentlydeletedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La note a été supprimée en permanence.
        /// </summary>
        public static string Alert_GradePermanentlydeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_GradePermanentlydeletedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimé en permanence.
        /// </summary>
        public static string Alert_HolidayPermamantlydeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_HolidayPermamantlydeletedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Types de perforation supprimés en permanence.
        /// </summary>
        public static string Alert_PunchTypesPermanentlydeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_PunchTypesPermanentlydeletedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La religion a été supprimée en permanence.
        /// </summary>
        public static string Alert_Religionpermanentlydeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_Religionpermanentlydeletedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez sélectionner dans les types de perforation.
        /// </summary>
        public static string Alert_SelectInPunchTypes {
            get {
                return ResourceManager.GetString("Alert_SelectInPunchTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez sélectionner la religion.
        /// </summary>
        public static string Alert_SelectReligions {
            get {
                return ResourceManager.GetString("Alert_SelectReligions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modèle de décalage supprimé en permanence.
        /// </summary>
        public static string Alert_ShiftPatternPermanentlydeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_ShiftPatternPermanentlydeletedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Changement supprimé en permanence.
        /// </summary>
        public static string Alert_ShiftPermanentlydeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_ShiftPermanentlydeletedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;état a été supprimé en permanence.
        /// </summary>
        public static string Alert_StatePermanentlydeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_StatePermanentlydeletedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Terminal supprimé en permanence.
        /// </summary>
        public static string Alert_TerminalPermanentdeletedsuccessfully {
            get {
                return ResourceManager.GetString("Alert_TerminalPermanentdeletedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zone d&apos;adresse 1.
        /// </summary>
        public static string CompanyAddress1 {
            get {
                return ResourceManager.GetString("CompanyAddress1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zone d&apos;adresse 2.
        /// </summary>
        public static string CompanyAddress2 {
            get {
                return ResourceManager.GetString("CompanyAddress2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Champ de description.
        /// </summary>
        public static string CompanyDescription {
            get {
                return ResourceManager.GetString("CompanyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Champ courrier.
        /// </summary>
        public static string CompanyEmail {
            get {
                return ResourceManager.GetString("CompanyEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Champ fax 1.
        /// </summary>
        public static string CompanyFax1 {
            get {
                return ResourceManager.GetString("CompanyFax1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Champ de fax 2.
        /// </summary>
        public static string CompanyFax2 {
            get {
                return ResourceManager.GetString("CompanyFax2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Champ de logo.
        /// </summary>
        public static string CompanyLogo {
            get {
                return ResourceManager.GetString("CompanyLogo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Champ de nom.
        /// </summary>
        public static string CompanyName {
            get {
                return ResourceManager.GetString("CompanyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Champ téléphone 1.
        /// </summary>
        public static string CompanyPhone1 {
            get {
                return ResourceManager.GetString("CompanyPhone1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Champ téléphone 2.
        /// </summary>
        public static string CompanyPhone2 {
            get {
                return ResourceManager.GetString("CompanyPhone2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le champ de l&apos;adresse Web.
        /// </summary>
        public static string CompanyWebAddress {
            get {
                return ResourceManager.GetString("CompanyWebAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Archiver.
        /// </summary>
        public static string LM_App_Archive {
            get {
                return ResourceManager.GetString("LM_App_Archive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarder.
        /// </summary>
        public static string LM_App_Backup {
            get {
                return ResourceManager.GetString("LM_App_Backup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Changer le mot de passe.
        /// </summary>
        public static string LM_App_ChangePassword {
            get {
                return ResourceManager.GetString("LM_App_ChangePassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date et l&apos;heure.
        /// </summary>
        public static string LM_App_DateTime {
            get {
                return ResourceManager.GetString("LM_App_DateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importation.
        /// </summary>
        public static string LM_App_Import {
            get {
                return ResourceManager.GetString("LM_App_Import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Se déconnecter.
        /// </summary>
        public static string LM_App_Logout {
            get {
                return ResourceManager.GetString("LM_App_Logout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Société.
        /// </summary>
        public static string LM_Mas_Company {
            get {
                return ResourceManager.GetString("LM_Mas_Company", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Désignation.
        /// </summary>
        public static string LM_Mas_Designation {
            get {
                return ResourceManager.GetString("LM_Mas_Designation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Employé.
        /// </summary>
        public static string LM_Mas_Employee {
            get {
                return ResourceManager.GetString("LM_Mas_Employee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Géographique.
        /// </summary>
        public static string LM_Mas_Geographic {
            get {
                return ResourceManager.GetString("LM_Mas_Geographic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les groupes.
        /// </summary>
        public static string LM_Mas_Group {
            get {
                return ResourceManager.GetString("LM_Mas_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vacances.
        /// </summary>
        public static string LM_Mas_Holidays {
            get {
                return ResourceManager.GetString("LM_Mas_Holidays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Types de congé.
        /// </summary>
        public static string LM_Mas_LeaveTypes {
            get {
                return ResourceManager.GetString("LM_Mas_LeaveTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Niveau dans le groupe.
        /// </summary>
        public static string LM_Mas_LevelInGroup {
            get {
                return ResourceManager.GetString("LM_Mas_LevelInGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Changement.
        /// </summary>
        public static string LM_Mas_Shift {
            get {
                return ResourceManager.GetString("LM_Mas_Shift", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modèle de décalage.
        /// </summary>
        public static string LM_Mas_ShiftPattern {
            get {
                return ResourceManager.GetString("LM_Mas_ShiftPattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Terminal.
        /// </summary>
        public static string LM_Mas_Terminal {
            get {
                return ResourceManager.GetString("LM_Mas_Terminal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Groupes d&apos;utilisateurs.
        /// </summary>
        public static string LM_Mas_UserGroups {
            get {
                return ResourceManager.GetString("LM_Mas_UserGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Absent.
        /// </summary>
        public static string LM_Report_Absent {
            get {
                return ResourceManager.GetString("LM_Report_Absent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tous les coups.
        /// </summary>
        public static string LM_Report_Allswipes {
            get {
                return ResourceManager.GetString("LM_Report_Allswipes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Résumé de la présence.
        /// </summary>
        public static string LM_Report_AttendanceSummary {
            get {
                return ResourceManager.GetString("LM_Report_AttendanceSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Assistance Détaillée.
        /// </summary>
        public static string LM_Report_DetailedAttendance {
            get {
                return ResourceManager.GetString("LM_Report_DetailedAttendance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Expiration du document.
        /// </summary>
        public static string LM_Report_DocumentExpiry {
            get {
                return ResourceManager.GetString("LM_Report_DocumentExpiry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tôt.
        /// </summary>
        public static string LM_Report_EarlyOut {
            get {
                return ResourceManager.GetString("LM_Report_EarlyOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Détails de l&apos;employé.
        /// </summary>
        public static string LM_Report_EmployeeDetails {
            get {
                return ResourceManager.GetString("LM_Report_EmployeeDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Calendrier des employés.
        /// </summary>
        public static string LM_Report_EmployeeSchedule {
            get {
                return ResourceManager.GetString("LM_Report_EmployeeSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Employé de balayage.
        /// </summary>
        public static string LM_Report_Employeeswipes {
            get {
                return ResourceManager.GetString("LM_Report_Employeeswipes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Instance tardive.
        /// </summary>
        public static string LM_Report_LateInstance {
            get {
                return ResourceManager.GetString("LM_Report_LateInstance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Congé.
        /// </summary>
        public static string LM_Report_Leave {
            get {
                return ResourceManager.GetString("LM_Report_Leave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Présence mensuelle.
        /// </summary>
        public static string LM_Report_MonthlyAttendance {
            get {
                return ResourceManager.GetString("LM_Report_MonthlyAttendance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heures supplémentaires.
        /// </summary>
        public static string LM_Report_OverTime {
            get {
                return ResourceManager.GetString("LM_Report_OverTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ponctualité.
        /// </summary>
        public static string LM_Report_Punctuality {
            get {
                return ResourceManager.GetString("LM_Report_Punctuality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Swipes du terminal.
        /// </summary>
        public static string LM_Report_Terminalswipes {
            get {
                return ResourceManager.GetString("LM_Report_Terminalswipes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Validation des données de présence.
        /// </summary>
        public static string LM_Settings_AttendanceDataValidation {
            get {
                return ResourceManager.GetString("LM_Settings_AttendanceDataValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Autorités de présentation des rapports.
        /// </summary>
        public static string LM_Settings_AuthoritiesReporting {
            get {
                return ResourceManager.GetString("LM_Settings_AuthoritiesReporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres du groupe E.
        /// </summary>
        public static string LM_Settings_EGroupSettings {
            get {
                return ResourceManager.GetString("LM_Settings_EGroupSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réglage des heures supplémentaires.
        /// </summary>
        public static string LM_Settings_OverTimeSetting {
            get {
                return ResourceManager.GetString("LM_Settings_OverTimeSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En semaine.
        /// </summary>
        public static string LM_Settings_Weekday {
            get {
                return ResourceManager.GetString("LM_Settings_Weekday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Congé perm.
        /// </summary>
        public static string LM_Tran_Leaveper {
            get {
                return ResourceManager.GetString("LM_Tran_Leaveper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attribution de calendrier.
        /// </summary>
        public static string LM_Tran_ScheduleAllocation {
            get {
                return ResourceManager.GetString("LM_Tran_ScheduleAllocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attribution de calendrier temporaire.
        /// </summary>
        public static string LM_Tran_TScheduleAllocation {
            get {
                return ResourceManager.GetString("LM_Tran_TScheduleAllocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Groupe d&apos;utilisateurs.
        /// </summary>
        public static string LM_Tran_UserGroup {
            get {
                return ResourceManager.GetString("LM_Tran_UserGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Maître.
        /// </summary>
        public static string MenuMaster {
            get {
                return ResourceManager.GetString("MenuMaster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres d&apos;organisation.
        /// </summary>
        public static string MenuOrgSettings {
            get {
                return ResourceManager.GetString("MenuOrgSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rapport.
        /// </summary>
        public static string MenuReports {
            get {
                return ResourceManager.GetString("MenuReports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres système.
        /// </summary>
        public static string MenuSysSettings {
            get {
                return ResourceManager.GetString("MenuSysSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La transaction.
        /// </summary>
        public static string MenuTransaction {
            get {
                return ResourceManager.GetString("MenuTransaction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Entrée de mouvements correspondants.
        /// </summary>
        public static string RptMatchedMovementsEntry {
            get {
                return ResourceManager.GetString("RptMatchedMovementsEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les applications.
        /// </summary>
        public static string TM_Application {
            get {
                return ResourceManager.GetString("TM_Application", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Maîtres.
        /// </summary>
        public static string TM_Masters {
            get {
                return ResourceManager.GetString("TM_Masters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rapports.
        /// </summary>
        public static string TM_Reports {
            get {
                return ResourceManager.GetString("TM_Reports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réglages.
        /// </summary>
        public static string TM_Settings {
            get {
                return ResourceManager.GetString("TM_Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les transactions.
        /// </summary>
        public static string TM_Transaction {
            get {
                return ResourceManager.GetString("TM_Transaction", resourceCulture);
            }
        }
    }
}
