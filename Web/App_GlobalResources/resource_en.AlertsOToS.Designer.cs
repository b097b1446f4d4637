using System;

namespace Resources
{

    public partial class resource_en
    {

        /// <summary>
        ///   Looks up a localized string similar to Org Level effective date should be greater than the DOJ.
        /// </summary>
        public static string Alert_OrgLeveleffdateshouldbeequaltoDOJ
        {
            get
            {
                return ResourceManager.GetString("Alert_OrgLeveleffdateshouldbeequaltoDOJ", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OtCompOff Settings saved successfully..
        /// </summary>
        public static string Alert_OTCompOff_Settings_saved_successfully
        {
            get
            {
                return ResourceManager.GetString("Alert_OTCompOff_Settings_saved_successfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OT Hours should be 2 Digits MM Format.
        /// </summary>
        public static string Alert_OTHours
        {
            get
            {
                return ResourceManager.GetString("Alert_OTHours", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OT Hours are incorrect.
        /// </summary>
        public static string Alert_OTHoursIncorrect
        {
            get
            {
                return ResourceManager.GetString("Alert_OTHoursIncorrect", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select OT Hours.
        /// </summary>
        public static string Alert_OTHoursMissed
        {
            get
            {
                return ResourceManager.GetString("Alert_OTHoursMissed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please Select the Out Date.
        /// </summary>
        public static string Alert_OutDate
        {
            get
            {
                return ResourceManager.GetString("Alert_OutDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OUT punch types should be created in punch type master.
        /// </summary>
        public static string Alert_OUTpunchtypeshouldbecreatedinpunchtypemaster
        {
            get
            {
                return ResourceManager.GetString("Alert_OUTpunchtypeshouldbecreatedinpunchtypemaster", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please Select the OutTime.
        /// </summary>
        public static string Alert_OutTime
        {
            get
            {
                return ResourceManager.GetString("Alert_OutTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Overtime type is already exists.
        /// </summary>
        public static string Alert_OverTimetypealreadyexists
        {
            get
            {
                return ResourceManager.GetString("Alert_OverTimetypealreadyexists", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OverTime type deleted successfully..
        /// </summary>
        public static string Alert_OverTimetypedeletedsuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_OverTimetypedeletedsuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Overtime Type modified successfully..
        /// </summary>
        public static string Alert_OverTimeTypemodifiedsuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_OverTimeTypemodifiedsuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Overtime type restored successfully..
        /// </summary>
        public static string Alert_OverTimetyperestoredsuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_OverTimetyperestoredsuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Overtime type saved successfully..
        /// </summary>
        public static string Alert_OverTimetypesavedsuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_OverTimetypesavedsuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Package assignment successful.
        /// </summary>
        public static string Alert_PackageAssignmentSuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_PackageAssignmentSuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pattern creation successful.
        /// </summary>
        public static string Alert_PackageCreationSuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_PackageCreationSuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Package name already exists.
        /// </summary>
        public static string Alert_PackageNameAlreadyExists
        {
            get
            {
                return ResourceManager.GetString("Alert_PackageNameAlreadyExists", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Passport  expiry date should be greater than DOB.
        /// </summary>
        public static string Alert_PassExpiryDateGreaterThanDOB
        {
            get
            {
                return ResourceManager.GetString("Alert_PassExpiryDateGreaterThanDOB", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please check password is not match with confirmed password..
        /// </summary>
        public static string ALert_PasswordAndConfirmNotMatch
        {
            get
            {
                return ResourceManager.GetString("ALert_PasswordAndConfirmNotMatch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The password was changed successfully..
        /// </summary>
        public static string Alert_Passwordchangedsuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_Passwordchangedsuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password should be atleast 5 character length..
        /// </summary>
        public static string Alert_Passwordshouldbeatleast5character
        {
            get
            {
                return ResourceManager.GetString("Alert_Passwordshouldbeatleast5character", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Past entries are not allowed for this duration.
        /// </summary>
        public static string Alert_Pastentriesarenotallowed
        {
            get
            {
                return ResourceManager.GetString("Alert_Pastentriesarenotallowed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pattern name already exists.
        /// </summary>
        public static string Alert_PatternNameAlreadyExists
        {
            get
            {
                return ResourceManager.GetString("Alert_PatternNameAlreadyExists", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to payroll Settings saved successfully..
        /// </summary>
        public static string Alert_payroll_Settings_saved_successfully
        {
            get
            {
                return ResourceManager.GetString("Alert_payroll_Settings_saved_successfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to My Payslip already posted.
        /// </summary>
        public static string Alert_PayslipAlreadysaved
        {
            get
            {
                return ResourceManager.GetString("Alert_PayslipAlreadysaved", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to My Payslip posted successfully.
        /// </summary>
        public static string Alert_Payslipsavedsuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_Payslipsavedsuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to My Payslip updated successfully.
        /// </summary>
        public static string Alert_PayslipUpdatesuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_PayslipUpdatesuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Permission Application has been cancelled.
        /// </summary>
        public static string Alert_PermissionApplicationCancelled
        {
            get
            {
                return ResourceManager.GetString("Alert_PermissionApplicationCancelled", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Permission Application has been cancelled. But, Email is not sent..
        /// </summary>
        public static string Alert_PermissionApplicationCancelledEmailnotsent
        {
            get
            {
                return ResourceManager.GetString("Alert_PermissionApplicationCancelledEmailnotsent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Permission application deleted successfully..
        /// </summary>
        public static string Alert_PermissionApplicationDeleted
        {
            get
            {
                return ResourceManager.GetString("Alert_PermissionApplicationDeleted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Permission Application saved successfully.
        /// </summary>
        public static string Alert_PermissionApplicationsaved
        {
            get
            {
                return ResourceManager.GetString("Alert_PermissionApplicationsaved", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Permission Application saved Successfully but SMS is not triggered due to technical reason.
        /// </summary>
        public static string Alert_PermissionApplicationSavedbutSMSisnottriggered
        {
            get
            {
                return ResourceManager.GetString("Alert_PermissionApplicationSavedbutSMSisnottriggered", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Permission Application saved successfully.But, Email is not sent..
        /// </summary>
        public static string Alert_PermissionApplicationsavedEmailnotsent
        {
            get
            {
                return ResourceManager.GetString("Alert_PermissionApplicationsavedEmailnotsent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to  Permissions updated Successfully but, Email is not sent..
        /// </summary>
        public static string Alert_PermissionApplicationsavedEmailnotsent_Bulk
        {
            get
            {
                return ResourceManager.GetString("Alert_PermissionApplicationsavedEmailnotsent_Bulk", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Permissions Sanctioned Successfully but, Email is not sent..
        /// </summary>
        public static string Alert_PermissionApplicationsavedEmailnotsent_BulkSanction
        {
            get
            {
                return ResourceManager.GetString("Alert_PermissionApplicationsavedEmailnotsent_BulkSanction", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Permission Application updated successfully.But, Email is not sent..
        /// </summary>
        public static string Alert_PermissionApplicationsavedEmailnotsent1
        {
            get
            {
                return ResourceManager.GetString("Alert_PermissionApplicationsavedEmailnotsent1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Permission Application Sanctioned successfully but, Email is not sent..
        /// </summary>
        public static string Alert_PermissionApplicationsavedEmailnotsentSanction
        {
            get
            {
                return ResourceManager.GetString("Alert_PermissionApplicationsavedEmailnotsentSanction", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Permission Application Sanctioned successfully.
        /// </summary>
        public static string Alert_PermissionApplicationsavedSanction
        {
            get
            {
                return ResourceManager.GetString("Alert_PermissionApplicationsavedSanction", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Permission entry is present for this duration for {employee].
        /// </summary>
        public static string Alert_PermissionEntryispresentforthisdurationfor
        {
            get
            {
                return ResourceManager.GetString("Alert_PermissionEntryispresentforthisdurationfor", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Permission hours does not fall inside the shift..
        /// </summary>
        public static string Alert_PermissionHoursdoesnotfallinsidetheshift
        {
            get
            {
                return ResourceManager.GetString("Alert_PermissionHoursdoesnotfallinsidetheshift", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Permission Hours should not be Empty.
        /// </summary>
        public static string Alert_PermissionHoursEmpty
        {
            get
            {
                return ResourceManager.GetString("Alert_PermissionHoursEmpty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Permission Hours fall on Employee&apos;s Weekly Off / Global Holiday.
        /// </summary>
        public static string Alert_PermissionHoursfallsonWeeklyOffGlobalHoliday
        {
            get
            {
                return ResourceManager.GetString("Alert_PermissionHoursfallsonWeeklyOffGlobalHoliday", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Permission hours fall with the shift break times.
        /// </summary>
        public static string ALert_PermissionHoursfallwiththeshiftbreaktimes
        {
            get
            {
                return ResourceManager.GetString("ALert_PermissionHoursfallwiththeshiftbreaktimes", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Permission Hours Not defined for this employee.
        /// </summary>
        public static string Alert_PermissionHoursNotdefinedforthisemployee
        {
            get
            {
                return ResourceManager.GetString("Alert_PermissionHoursNotdefinedforthisemployee", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Permission hours should not be greater than Shift hours.
        /// </summary>
        public static string ALert_PermissionHoursShouldNotInNegativeHours
        {
            get
            {
                return ResourceManager.GetString("ALert_PermissionHoursShouldNotInNegativeHours", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Permission should not be applied before date of joining.
        /// </summary>
        public static string ALert_Permissionshouldnotbeappliedbeforedateofjoining
        {
            get
            {
                return ResourceManager.GetString("ALert_Permissionshouldnotbeappliedbeforedateofjoining", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to PF/ESI Policy modified successfully.
        /// </summary>
        public static string Alert_PFESIPolicymodifiedsuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_PFESIPolicymodifiedsuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to PF/ESI Policy saved successfully.
        /// </summary>
        public static string Alert_PFESIPolicysavedsuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_PFESIPolicysavedsuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Phone Number should be of 10 digits.
        /// </summary>
        public static string Alert_PhoneNumber
        {
            get
            {
                return ResourceManager.GetString("Alert_PhoneNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please browse the License file.
        /// </summary>
        public static string Alert_Pleasebrowsethelicensefile
        {
            get
            {
                return ResourceManager.GetString("Alert_Pleasebrowsethelicensefile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please check  the Comp Off Eligible for all employees.
        /// </summary>
        public static string Alert_PleasechecktheCompOffEligibleallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasechecktheCompOffEligibleallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please check the Date Of Birth Format ..
        /// </summary>
        public static string Alert_PleasechecktheDateOfBirthFormat
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasechecktheDateOfBirthFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please check the Date Of Birth Record Format ..
        /// </summary>
        public static string Alert_PleasechecktheDateOfBirthRecordFormat
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasechecktheDateOfBirthRecordFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please check the Date Of Joining Format .
        /// </summary>
        public static string Alert_PleasechecktheDateOfjoiningFormat
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasechecktheDateOfjoiningFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please check the Date Of Joining Format ..
        /// </summary>
        public static string Alert_PleasechecktheDateOfjoiningFormat1
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasechecktheDateOfjoiningFormat1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please check the Employee Status for all employees.
        /// </summary>
        public static string Alert_PleasechecktheEmployeeStatusallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasechecktheEmployeeStatusallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please check the ESI for all employees.
        /// </summary>
        public static string Alert_PleasechecktheESIallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasechecktheESIallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please check the Gender for all employees.
        /// </summary>
        public static string Alert_PleasechecktheGenderforallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasechecktheGenderforallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please check the Hostel for all employees.
        /// </summary>
        public static string Alert_PleasechecktheHostelallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasechecktheHostelallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please check the IsDeleted for all employees.
        /// </summary>
        public static string Alert_PleasechecktheIsDeletedallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasechecktheIsDeletedallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please check the OT Eligible for all employees.
        /// </summary>
        public static string Alert_PleasechecktheOTEligibleallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasechecktheOTEligibleallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please check the Date Of Birth Format ..
        /// </summary>
        public static string Alert_PleasecheckthePassportExpireDateFormat
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasecheckthePassportExpireDateFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please check the PF Eligible for all employees.
        /// </summary>
        public static string Alert_PleasecheckthePFEligibleallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasecheckthePFEligibleallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please check the Report Exclude for all employees.
        /// </summary>
        public static string Alert_PleasechecktheReportExcludeallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasechecktheReportExcludeallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please check the Visa ExpireDate Format ..
        /// </summary>
        public static string Alert_PleasechecktheVisaExpireDateFormat
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasechecktheVisaExpireDateFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please Enter No Of Successive Days.
        /// </summary>
        public static string Alert_PleaseEnterNumberofSuccessiveDays
        {
            get
            {
                return ResourceManager.GetString("Alert_PleaseEnterNumberofSuccessiveDays", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please Enter search details to proceed..
        /// </summary>
        public static string Alert_PleaseEnterSearchDetails
        {
            get
            {
                return ResourceManager.GetString("Alert_PleaseEnterSearchDetails", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please enter valid Date and time.
        /// </summary>
        public static string Alert_PleaseentervalidDateandTime
        {
            get
            {
                return ResourceManager.GetString("Alert_PleaseentervalidDateandTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please fill ALL fields.
        /// </summary>
        public static string Alert_Pleasefill
        {
            get
            {
                return ResourceManager.GetString("Alert_Pleasefill", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please fill the Contact Address for all employees.
        /// </summary>
        public static string Alert_PleasefillContactAddressforallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasefillContactAddressforallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please fill the Date Of Birth for all employees.
        /// </summary>
        public static string Alert_PleasefillDateOfBirthforallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasefillDateOfBirthforallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please fill the Date Of Joining for all employees.
        /// </summary>
        public static string Alert_PleasefillDateOfJoiningforallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasefillDateOfJoiningforallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please fill the Designation for all employees.
        /// </summary>
        public static string Alert_PleasefillDesignationforallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasefillDesignationforallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please fill the Employee CardID for all employees.
        /// </summary>
        public static string Alert_PleasefillEmployeeCardIDforallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasefillEmployeeCardIDforallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please fill the Employee Category for all employees.
        /// </summary>
        public static string Alert_PleasefillEmployeeCategoryforallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasefillEmployeeCategoryforallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please fill the Employee Code for all employees.
        /// </summary>
        public static string Alert_PleasefillEmployeeCodeforallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasefillEmployeeCodeforallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please fill the Employee FirstName for all employees.
        /// </summary>
        public static string Alert_PleasefillEmployeeFirstNameforallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasefillEmployeeFirstNameforallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please fill the Employee ID for all employees.
        /// </summary>
        public static string Alert_PleasefillEmployeeIDforallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasefillEmployeeIDforallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please fill the Employee LastName for all employees.
        /// </summary>
        public static string Alert_PleasefillEmployeeLastNameforallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasefillEmployeeLastNameforallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please fill the Employee Type for all employees.
        /// </summary>
        public static string Alert_PleasefillEmployeeTypeforallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasefillEmployeeTypeforallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please fill the Gender for all employees.
        /// </summary>
        public static string Alert_PleasefillGenderforallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasefillGenderforallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please fill the Grade for all employees.
        /// </summary>
        public static string Alert_PleasefillGradeforallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasefillGradeforallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please fill the GradeNo for all employees.
        /// </summary>
        public static string Alert_PleasefillGradeNoforallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasefillGradeNoforallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please fill the Religion for all employees.
        /// </summary>
        public static string Alert_PleasefillReligionforallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasefillReligionforallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please fill the EmployeeId.
        /// </summary>
        public static string Alert_PleasefillShiftConfigurationEmployeeId
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasefillShiftConfigurationEmployeeId", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please fill the Starting Shift.
        /// </summary>
        public static string Alert_PleasefillShiftConfigurationFirstShift
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasefillShiftConfigurationFirstShift", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please fill the SwipeCardNo for all employees.
        /// </summary>
        public static string Alert_PleasefillSwipeCardNoforallemployees
        {
            get
            {
                return ResourceManager.GetString("Alert_PleasefillSwipeCardNoforallemployees", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please Select Any One Permission.
        /// </summary>
        public static string Alert_PleaseSelectAnyOnePermission
        {
            get
            {
                return ResourceManager.GetString("Alert_PleaseSelectAnyOnePermission", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please select file for logo.
        /// </summary>
        public static string Alert_PleaseSelectFileforlogo
        {
            get
            {
                return ResourceManager.GetString("Alert_PleaseSelectFileforlogo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please select From Date.
        /// </summary>
        public static string Alert_PleaseselectFromDate
        {
            get
            {
                return ResourceManager.GetString("Alert_PleaseselectFromDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please select Gif/JPEG/JPG/BMP files..
        /// </summary>
        public static string Alert_PleaseselectGifJPEGJPGBMPFiles
        {
            get
            {
                return ResourceManager.GetString("Alert_PleaseselectGifJPEGJPGBMPFiles", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please select Gif/JPG/BMP file for Employee Photo.
        /// </summary>
        public static string Alert_PleaseSelectJPGorGIForBMPFileforPhoto
        {
            get
            {
                return ResourceManager.GetString("Alert_PleaseSelectJPGorGIForBMPFileforPhoto", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to  Please select the raw data format.
        /// </summary>
        public static string Alert_PleaseselectRawDataFormat
        {
            get
            {
                return ResourceManager.GetString("Alert_PleaseselectRawDataFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please select To Date.
        /// </summary>
        public static string Alert_PleaseselectToDate
        {
            get
            {
                return ResourceManager.GetString("Alert_PleaseselectToDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please type the designation name to search.
        /// </summary>
        public static string Alert_Pleasetypethedesignationnametosearch
        {
            get
            {
                return ResourceManager.GetString("Alert_Pleasetypethedesignationnametosearch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please type the group name to search.
        /// </summary>
        public static string Alert_Pleasetypethegroupnametosearch
        {
            get
            {
                return ResourceManager.GetString("Alert_Pleasetypethegroupnametosearch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please Update the License.
        /// </summary>
        public static string Alert_PleaseUpdateLicense
        {
            get
            {
                return ResourceManager.GetString("Alert_PleaseUpdateLicense", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please update the license as license information not found..
        /// </summary>
        public static string Alert_Pleaseupdatelicenseaslicenseinformation
        {
            get
            {
                return ResourceManager.GetString("Alert_Pleaseupdatelicenseaslicenseinformation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Policy date already exists.
        /// </summary>
        public static string Alert_PolicyDatealreadyExists
        {
            get
            {
                return ResourceManager.GetString("Alert_PolicyDatealreadyExists", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Policy date continuty missing.
        /// </summary>
        public static string Alert_PolicyDateContinutyMissing
        {
            get
            {
                return ResourceManager.GetString("Alert_PolicyDateContinutyMissing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Policy From date be more / Less than year start.
        /// </summary>
        public static string Alert_PolicyFromDatebemoreLessthanyearstart
        {
            get
            {
                return ResourceManager.GetString("Alert_PolicyFromDatebemoreLessthanyearstart", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Policy From date cannot be Empty.
        /// </summary>
        public static string Alert_PolicyFromDatecannotbeEmpty
        {
            get
            {
                return ResourceManager.GetString("Alert_PolicyFromDatecannotbeEmpty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Policy name already exists.
        /// </summary>
        public static string Alert_PolicyNameAlreadyExists
        {
            get
            {
                return ResourceManager.GetString("Alert_PolicyNameAlreadyExists", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Policy not allocated.
        /// </summary>
        public static string Alert_PolicyNotAllocated
        {
            get
            {
                return ResourceManager.GetString("Alert_PolicyNotAllocated", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Policy start date should be greater than the DOJ.
        /// </summary>
        public static string Alert_PolicyStartDateshouldbegreaterthantheDOJ
        {
            get
            {
                return ResourceManager.GetString("Alert_PolicyStartDateshouldbegreaterthantheDOJ", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Present Days(s) .
        /// </summary>
        public static string Alert_PresentDays
        {
            get
            {
                return ResourceManager.GetString("Alert_PresentDays", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Punch type deleted successfully..
        /// </summary>
        public static string Alert_PunchTypedeletedsuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_PunchTypedeletedsuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to PunchType restored successfully..
        /// </summary>
        public static string Alert_PunchTyperestoredsuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_PunchTyperestoredsuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Punch type saved successfully..
        /// </summary>
        public static string Alert_PunchTypesavedsuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_PunchTypesavedsuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Punch types deleted successfully..
        /// </summary>
        public static string Alert_PunchTypesdeletedsuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_PunchTypesdeletedsuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Punch Types restored successfully.
        /// </summary>
        public static string Alert_PunchTypesrestoredsuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_PunchTypesrestoredsuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Punch Type synchronization done successfully.
        /// </summary>
        public static string Alert_PunchTypessynchronizationdonesuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_PunchTypessynchronizationdonesuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reason should not be empty..
        /// </summary>
        public static string Alert_ReasonShouldNotbeEmpty
        {
            get
            {
                return ResourceManager.GetString("Alert_ReasonShouldNotbeEmpty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Record Added successfully.
        /// </summary>
        public static string Alert_Record_Added_successfully
        {
            get
            {
                return ResourceManager.GetString("Alert_Record_Added_successfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Record already processed.
        /// </summary>
        public static string Alert_RecordAlreadyProcessed
        {
            get
            {
                return ResourceManager.GetString("Alert_RecordAlreadyProcessed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Record(s) deleted successfully.
        /// </summary>
        public static string Alert_RecordDeletedSuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_RecordDeletedSuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Records are not available for export.
        /// </summary>
        public static string Alert_Recordsarenotavailableforexport
        {
            get
            {
                return ResourceManager.GetString("Alert_Recordsarenotavailableforexport", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rejected comp off application cannot be deleted..
        /// </summary>
        public static string Alert_RejectedCompoffApplicationCannotbeDeleted
        {
            get
            {
                return ResourceManager.GetString("Alert_RejectedCompoffApplicationCannotbeDeleted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rejected comp off application cannot be modified..
        /// </summary>
        public static string Alert_RejectedCompoffApplicationCannotbeModify
        {
            get
            {
                return ResourceManager.GetString("Alert_RejectedCompoffApplicationCannotbeModify", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Religion already exists.
        /// </summary>
        public static string Alert_ReligionAlreadyExists
        {
            get
            {
                return ResourceManager.GetString("Alert_ReligionAlreadyExists", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Religion deleted successfully..
        /// </summary>
        public static string Alert_Religiondeletedsuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_Religiondeletedsuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Religion modified successfully..
        /// </summary>
        public static string Alert_Religionmodifiedsuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_Religionmodifiedsuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Religion restored successfully..
        /// </summary>
        public static string Alert_Religionrestoredsuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_Religionrestoredsuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Religion saved successfully..
        /// </summary>
        public static string Alert_Religionsavedsuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_Religionsavedsuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remaining No Of days should not be Empty / Zero.
        /// </summary>
        public static string Alert_RemainingNoOfdaysShouldNotBeEmptyZero
        {
            get
            {
                return ResourceManager.GetString("Alert_RemainingNoOfdaysShouldNotBeEmptyZero", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remaining is Zero.
        /// </summary>
        public static string Alert_RemainingZero
        {
            get
            {
                return ResourceManager.GetString("Alert_RemainingZero", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Report Settings saved successfully..
        /// </summary>
        public static string Alert_Report_Settings_saved_successfully
        {
            get
            {
                return ResourceManager.GetString("Alert_Report_Settings_saved_successfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Restricted Holiday not defined.
        /// </summary>
        public static string Alert_RestrictedHolidaynotdefined
        {
            get
            {
                return ResourceManager.GetString("Alert_RestrictedHolidaynotdefined", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Route deleted successfully..
        /// </summary>
        public static string Alert_Routedeletedsuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_Routedeletedsuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Route modified successfully..
        /// </summary>
        public static string Alert_Routemodifiedsuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_Routemodifiedsuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Route Name.
        /// </summary>
        public static string Alert_RouteName
        {
            get
            {
                return ResourceManager.GetString("Alert_RouteName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Route restored successfully..
        /// </summary>
        public static string Alert_Routerestoredsuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_Routerestoredsuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Saved Successfully.
        /// </summary>
        public static string Alert_SavedSuccessfully
        {
            get
            {
                return ResourceManager.GetString("Alert_SavedSuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please Save Employee Information to save My References..
        /// </summary>
        public static string Alert_SaveEmployeeInformation
        {
            get
            {
                return ResourceManager.GetString("Alert_SaveEmployeeInformation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Save My References.
        /// </summary>
        public static string Alert_SaveMyReferences
        {
            get
            {
                return ResourceManager.GetString("Alert_SaveMyReferences", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Schedule From cannot be Empty.
        /// </summary>
        public static string Alert_ScheduleFromcannotbeEmpty
        {
            get
            {
                return ResourceManager.GetString("Alert_ScheduleFromcannotbeEmpty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Schedule Name already exists.
        /// </summary>
        public static string Alert_ScheduleNamealreadyexists
        {
            get
            {
                return ResourceManager.GetString("Alert_ScheduleNamealreadyexists", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Second Break Time 2 should not be equal to Second Break Time 1.
        /// </summary>
        public static string Alert_SecondBreakTimeNotEqualToThirdBreakTime
        {
            get
            {
                return ResourceManager.GetString("Alert_SecondBreakTimeNotEqualToThirdBreakTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Second Half Start Time and Shift Out Time should not be equal.
        /// </summary>
        public static string Alert_SecondHalfStartTimeandShiftOutTimeshouldnotbeequal
        {
            get
            {
                return ResourceManager.GetString("Alert_SecondHalfStartTimeandShiftOutTimeshouldnotbeequal", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Second half start time should be greater than or equal to  first half end time.
        /// </summary>
        public static string Alert_SecondHalfStartTimeGreaterthanOrEqualToFirstHalfEndTime
        {
            get
            {
                return ResourceManager.GetString("Alert_SecondHalfStartTimeGreaterthanOrEqualToFirstHalfEndTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Second half start time should be greater than the second half end time.
        /// </summary>
        public static string Alert_SecondHalfStartTimeShouldbelessthanSecondHalfEndTime
        {
            get
            {
                return ResourceManager.GetString("Alert_SecondHalfStartTimeShouldbelessthanSecondHalfEndTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select a Company to Save Approval Settings!.
        /// </summary>
        public static string Alert_Select_a_Company_to_Save_Approval_Settings
        {
            get
            {
                return ResourceManager.GetString("Alert_Select_a_Company_to_Save_Approval_Settings", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select a Company to view Approval Settings!.
        /// </summary>
        public static string Alert_Select_a_Company_to_view_Approval_Settings
        {
            get
            {
                return ResourceManager.GetString("Alert_Select_a_Company_to_view_Approval_Settings", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select a Year to Delete.
        /// </summary>
        public static string Alert_Select_a_Year_to_Delete
        {
            get
            {
                return ResourceManager.GetString("Alert_Select_a_Year_to_Delete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select Company.
        /// </summary>
        public static string Alert_Select_Company
        {
            get
            {
                return ResourceManager.GetString("Alert_Select_Company", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select End Month.
        /// </summary>
        public static string Alert_Select_End_Month
        {
            get
            {
                return ResourceManager.GetString("Alert_Select_End_Month", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select End Year.
        /// </summary>
        public static string Alert_Select_End_Year
        {
            get
            {
                return ResourceManager.GetString("Alert_Select_End_Year", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select Month End Day.
        /// </summary>
        public static string Alert_Select_MonthEndDay
        {
            get
            {
                return ResourceManager.GetString("Alert_Select_MonthEndDay", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select Month Start Day.
        /// </summary>
        public static string Alert_Select_MonthStartDay
        {
            get
            {
                return ResourceManager.GetString("Alert_Select_MonthStartDay", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select Start Month.
        /// </summary>
        public static string Alert_Select_Start_Month
        {
            get
            {
                return ResourceManager.GetString("Alert_Select_Start_Month", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select Start Year.
        /// </summary>
        public static string Alert_Select_Start_Year
        {
            get
            {
                return ResourceManager.GetString("Alert_Select_Start_Year", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select Week End Day.
        /// </summary>
        public static string Alert_Select_WeekEndDay
        {
            get
            {
                return ResourceManager.GetString("Alert_Select_WeekEndDay", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select Week Start Day.
        /// </summary>
        public static string Alert_Select_WeekStartDay
        {
            get
            {
                return ResourceManager.GetString("Alert_Select_WeekStartDay", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select all organization levels.
        /// </summary>
        public static string Alert_Selectallorganizationlevels
        {
            get
            {
                return ResourceManager.GetString("Alert_Selectallorganizationlevels", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select all the dropdowns.
        /// </summary>
        public static string Alert_Selectallthedropdowns
        {
            get
            {
                return ResourceManager.GetString("Alert_Selectallthedropdowns", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select all the values for all the dates.
        /// </summary>
        public static string Alert_Selectallthevaluesforallthedates
        {
            get
            {
                return ResourceManager.GetString("Alert_Selectallthevaluesforallthedates", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select an Employee.
        /// </summary>
        public static string Alert_SelectanEmployee
        {
            get
            {
                return ResourceManager.GetString("Alert_SelectanEmployee", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please select an image file.
        /// </summary>
        public static string Alert_SelectanImageFile
        {
            get
            {
                return ResourceManager.GetString("Alert_SelectanImageFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please select any entry to change status..
        /// </summary>
        public static string Alert_Selectanyentrytochangestatus
        {
            get
            {
                return ResourceManager.GetString("Alert_Selectanyentrytochangestatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please select any one application.
        /// </summary>
        public static string Alert_SelectAnyOneApplication
        {
            get
            {
                return ResourceManager.GetString("Alert_SelectAnyOneApplication", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select any one Display option.
        /// </summary>
        public static string Alert_Selectanyonedisplayoption
        {
            get
            {
                return ResourceManager.GetString("Alert_Selectanyonedisplayoption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select anyone Option to move.
        /// </summary>
        public static string Alert_SelectanyoneOptiontomove
        {
            get
            {
                return ResourceManager.GetString("Alert_SelectanyoneOptiontomove", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please select any other option in &quot;Move To&quot;.
        /// </summary>
        public static string Alert_SelectAnyOtherOption
        {
            get
            {
                return ResourceManager.GetString("Alert_SelectAnyOtherOption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please Select any one record..
        /// </summary>
        public static string Alert_SelectAnyRecord
        {
            get
            {
                return ResourceManager.GetString("Alert_SelectAnyRecord", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SelectÂ appropriate company and pattern.
        /// </summary>
        public static string Alert_Selectappropriatecompanyandpattern
        {
            get
            {
                return ResourceManager.GetString("Alert_Selectappropriatecompanyandpattern", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please select the days for which you want to generate the attendance.
        /// </summary>
        public static string Alert_SelectAttandance
        {
            get
            {
                return ResourceManager.GetString("Alert_SelectAttandance", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select Basic Salary Effective Date.
        /// </summary>
        public static string Alert_SelectBasicSalaryEffectiveDate
        {
            get
            {
                return ResourceManager.GetString("Alert_SelectBasicSalaryEffectiveDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please select Brand Type.
        /// </summary>
        public static string Alert_SelectBrandType
        {
            get
            {
                return ResourceManager.GetString("Alert_SelectBrandType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please select the break end time 1.
        /// </summary>
        public static string Alert_SelectBreakEndTime1
        {
            get
            {
                return ResourceManager.GetString("Alert_SelectBreakEndTime1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please select the break end time 2.
        /// </summary>
        public static string Alert_SelectBreakEndTime2
        {
            get
            {
                return ResourceManager.GetString("Alert_SelectBreakEndTime2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please select the break end time 3.
        /// </summary>
        public static string Alert_SelectBreakEndTime3
        {
            get
            {
                return ResourceManager.GetString("Alert_SelectBreakEndTime3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please select the break start time 1.
        /// </summary>
        public static string Alert_SelectBreakStartTime1
        {
            get
            {
                return ResourceManager.GetString("Alert_SelectBreakStartTime1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please select the break start time 2.
        /// </summary>
        public static string Alert_SelectBreakStartTime2
        {
            get
            {
                return ResourceManager.GetString("Alert_SelectBreakStartTime2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please select the break start time 3.
        /// </summary>
        public static string Alert_SelectBreakStartTime3
        {
            get
            {
                return ResourceManager.GetString("Alert_SelectBreakStartTime3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select Card Number.
        /// </summary>
        public static string ALert_SelectCardNumber
        {
            get
            {
                return ResourceManager.GetString("ALert_SelectCardNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select Category.
        /// </summary>
        public static string Alert_SelectCategory
        {
            get
            {
                return ResourceManager.GetString("Alert_SelectCategory", resourceCulture);
            }
        }
    }
}
