/*
 * Handles the Modify and Cancel buttons of an employee edit page. The Modify handler reads every
 * form field into locals and runs a series of checks; each failing check registers a localized
 * ShowOffical alert and returns, so nothing is written until all of them pass. After the
 * duplicate-code and license checks, it updates the employee through objEmployee, rewrites the
 * children, spouse and leave-policy rows, and sends the swipe card to each active terminal
 * database when RawDataCountEmployee returns 0 for it. The handlers share
 * Session["parentLevelId"], which must be non-zero for a save, and class fields such as intEmpid,
 * intDesignation, image and blnNoError.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataAccessLayer;
using System.IO;
using System.Data.SqlClient;
using System.Resources;

public partial class Masters_TA_UI_Master_EmployeeModify : Base.BasePage ,  System.Web.SessionState.IRequiresSessionState
{
    #region Events

    /// <summary>
    /// Validation runs in a fixed order: leave policy, leave types, previous-year balance, date
    /// checks, photo, category, type and designation. The update and all follow-up writes run only
    /// when blnNoError is true, the employee code is not a duplicate and the license check passes.
    /// </summary>
    protected void btn_Modify_Click(object sender, System.EventArgs e)
    {
        // Stays empty when no date of birth is entered, and every later comparison against the
        // date of birth is then skipped.
        string strDOBEffFrmDate = string.Empty;

        string intOrgLevel = Convert.ToString(hdf_orgLevel.Value);


        // A missing session value converts to 0, so on a first save the level falls back to the
        // hidden organization level field.
        if (Convert.ToInt32(Session["parentLevelId"]) == 0)
        {
            Session["parentLevelId"] = Convert.ToString(hdf_orgLevel.Value);
        }

        // Re-read after the fallback: if the hidden field was also 0, the else branch at the end
        // asks the user to select all organization levels.
        if (Convert.ToInt32(Session["parentLevelId"]) != 0)
        {
            // strGender is a class field, and it is set before the leave policy check because
            // ValidateLeavePolicyByFilters filters by it.
            strGender = CheckGender(rbtn_Male,
                rbtn_Female);

            int ValidatePolicy;

            // These three dropdowns are converted before the placeholder checks for category and
            // type further down, so their selected values must already be numeric here.
            int Religion = Convert.ToInt32(ddlReligion.SelectedValue);
            int intEmpCat = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
            int intEmployeeType = Convert.ToInt32(ddlEmpType.SelectedValue);

            //Validate Leave Policy By Employee Category,Employee Type, and Religion 
            if (Convert.ToString(ddl_LeavePolicy.SelectedItem.Value) != "-Select-")
            {
                // A result of 0 means the chosen policy does not match the employee's category,
                // type, gender and religion. Any other value lets the save continue, and the check
                // is skipped while the policy list shows "-Select-".
                ValidatePolicy = objEmployee.ValidateLeavePolicyByFilters(intEmpCat, intEmployeeType, strGender, Religion,
                    Convert.ToInt32(ddl_LeavePolicy.SelectedItem.Value));

                if (ValidatePolicy == 0)
                {
                    //Alert Msg
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_SelectVaildLeavePolicy", ci) + "');", true);
                    return;
                }
            }



            // Arrange old and New Values 
            #region Values
            //Employee Name for Old and New Records

            string strEmployeeFirstName = txt_EmpFirstName.Text.Trim().Replace("'", "''");
            // Like the first name, every name field has its single quotes doubled; the other text
            // fields below are only trimmed.
            string strMiddleName = txt_MiddleName.Text.Trim().Replace("'", "''");
            string strLastName = txt_LastName.Text.Trim().Replace("'", "''");
            string strFatherName = txt_FatherName.Text.Trim().Replace("'", "''");
            string strMotherName = txt_MotherName.Text.Trim().Replace("'", "''");

            //Date Of Birth for Old and New Records


            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            // The date of birth is optional, so it is converted from the Session["MDateFormat"]
            // layout only when the box is not empty.
            if (txt_dob.Text != "")
            {
                strDOBEffFrmDate = objCommon.DateConvertion(gstrDateFormat, txt_dob.Text.Trim());
            }
            // Unlike the date of birth, this date and the other dates below are converted even
            // when blank. The checks further down treat an empty converted string as not entered.
            string strDOBRecReqFrmDate = objCommon.DateConvertion(gstrDateFormat, txt_dobrecord.Text.Trim());

            string strBloodGroup = txt_BloodGroup.Text.Trim();
            string strEmailId = txt_EmailID.Text.Trim();
            string Address = txt_ContactAddress.Text.Trim();
            string PAddress = txt_PermanentAddress.Text.Trim();
            string PhoneNO = txt_PhoneNo.Text.Trim();
            string MobileNo = txt_MobileNo.Text.Trim();
            string strMaritalStatus = CheckMstatus(rbtn_Single,
                rbtn_Married);
            string Nationality = txt_Nationality.Text.Trim();
            string PEmail = txt_PerEmailId.Text.Trim();
            string strPassportNo = txt_PassportNo.Text.Trim();
            string strPassPortExpiryDate = objCommon.DateConvertion(gstrDateFormat, txt_PExpiry.Text.Trim());
            string strVisaNo = txt_VisaNo.Text.Trim();
            string strVisaExpiryDate = objCommon.DateConvertion(gstrDateFormat, txt_VExpiry.Text.Trim());
            // The vehicle type is stored by the item's displayed text, not by its value.
            string strVehicleType = ddl_VehicleType.SelectedItem.Text;
            string strVehicleNO = txt_VehicleNo.Text.Trim();
            string strAnniversaryDate = objCommon.DateConvertion(gstrDateFormat, txt_AnniversaryDate.Text.Trim());
            string strDistrict = txt_District.Text.Trim();

            // When neither flexible-timing radio is checked the flag stays 0. "No" is tested last,
            // so it decides the result if both report checked.
            int intFlexiShift = 0;
            if (rbtnFlexibleTimingsYes.Checked)
                intFlexiShift = 1;
            if (rbtnFlexibleTimingsNo.Checked)
                intFlexiShift = 0;

            int intNoOfspouse;
            // A blank spouse or children count becomes 0, and a non-numeric entry makes
            // Convert.ToInt32 throw.
            if (txt_SpouseNo.Value.Trim() != "")
            {
                intNoOfspouse = Convert.ToInt32(txt_SpouseNo.Value.Trim());
            }
            else { intNoOfspouse = 0; }

            int intNoOfChildren;

            if (txt_ChildrenNo.Value.Trim() != "")
            {
                intNoOfChildren = Convert.ToInt32(txt_ChildrenNo.Value.Trim());
            }
            else { intNoOfChildren = 0; }




            //EmpCode for Old and New Records
            string strEmployeeCode = txt_EmpID.Text.Trim();


            //Organization Level

            if (Session["parentLevelId"] != null)
            {
                // intLevelID is the class field that the update below stores as the employee's
                // organization level.
                intLevelID = Convert.ToInt32(Session["parentLevelId"]);
            }
            else
            {
                intLevelID = levelID;
            }




            int intBusRouteNo;
            // For a DropDownList, Text returns the selected value, which is compared with the
            // "-Select-" placeholder. Any other selection must be numeric.
            if (ddl_BusRouteNo.Text == "-Select-")
            {
                intBusRouteNo = 0;
            }
            else
            {
                intBusRouteNo = Convert.ToInt32(ddl_BusRouteNo.SelectedValue);
            }



            //User Group for Old and New Records
            string strUsergroup = "";
            int i;

            // The loop starts at index 1 to skip the placeholder item and keeps the first selected
            // group. strUsergroup stays "" when only the placeholder is selected.
            for (i = 1; i < ddl_UserGroup.Items.Count; i++)
            {
                if (ddl_UserGroup.Items[i].Selected == true)
                {
                    strUsergroup = ddl_UserGroup.Items[i].Value;
                    break;
                }
            }

            //Leave Register 
            #region Leave Registration
            if (Session["Demo"] != null && Convert.ToString(Session["Demo"]) != "Express")
            {
                // This check and the previous-year check run only when Session["Demo"] is set and
                // is not "Express". With no Demo value in the session, both are skipped.
                if (ValidLeaveTypes() == false)
                {
                    //Alert Msg
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_EnterValidLeaveTaken", ci) + "');", true);
                    // Focus goes to the leave type section so the user lands on the field the
                    // alert refers to.
                    tbLeaveType.Focus();
                    return;
                }

            }
            #endregion
            //DOJ for Old and New Records

            string strDOJEffFrmDate = objCommon.DateConvertion(gstrDateFormat, txt_doj.Text.Trim());
             //Check Previous Year Balance
            #region  Check Previous Year Balance
            if (Session["Demo"] != null && Convert.ToString(Session["Demo"]) != "Express")
             {
                 // Runs only when the session flag PreviousYearCount is "1".
                 // ValidateDOJPreviousYearBalance returns an empty string on success; otherwise
                 // its text is shown as the alert.
                 if (Convert.ToString(Session["PreviousYearCount"]) == "1")
                 {
                     string Result = ValidateDOJPreviousYearBalance(strDOJEffFrmDate);

                     if (Result != string.Empty)
                     {

                         //Alert Msg
                         ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "ShowOffical('" + Result + "');", true);
                         phLeaveTypes.Focus();
                         return;
                     }
                 }

             }
             #endregion
            // Each check subtracts the date of birth from the other date, and Ticks <= 0 means
            // that date is on or before the date of birth. For example, a join date equal to the
            // date of birth gives zero ticks and fails. DateTime.Parse uses the thread culture, so
            // the converted strings must be in a form it accepts.
            TimeSpan t;
            //condtion for checking date
            #region Validation
            if (strDOBEffFrmDate != "")
            {
                // The join date is parsed here without an emptiness test, so whenever a date of
                // birth is entered a join date is required as well.
                t = (DateTime.Parse(strDOJEffFrmDate)) - (DateTime.Parse(strDOBEffFrmDate));
                if (t.Ticks <= 0)
                {
                    // blnNoError is a class field that is set to false before each early return
                    // that follows a failed check.
                    blnNoError = false;

                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_DOJshouldbegreaterthanDOB", ci) + "');", true);
                    return;
                }
            }

            if (strPassPortExpiryDate != "" && strDOBEffFrmDate != "")
            {
                t = (DateTime.Parse(strPassPortExpiryDate)) - (DateTime.Parse(strDOBEffFrmDate));
                if (t.Ticks <= 0)
                {
                    blnNoError = false;
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_PassExpiryDateGreaterThanDOB", ci) + "');", true);
                    return;
                }
            }
            if (strVisaExpiryDate != "" && strDOBEffFrmDate != "")
            {
                t = (DateTime.Parse(strVisaExpiryDate)) - (DateTime.Parse(strDOBEffFrmDate));
                if (t.Ticks <= 0)
                {
                    blnNoError = false;
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_VisaExpiryDategreaterthanDOB", ci) + "');", true);
                    return;
                }
            }
            if (strAnniversaryDate != "" && strDOBEffFrmDate != "")
            {
                t = (DateTime.Parse(strAnniversaryDate)) - (DateTime.Parse(strDOBEffFrmDate));
                if (t.Ticks <= 0)
                {
                    blnNoError = false;
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_AnniversaryDategreaterThanDOB", ci) + "');", true);
                    return;
                }
            }
            #endregion
            //Prev Exp 
            float PrevExperience = 0.0F;
            // Previous experience and basic salary accept fractional values, and either one
            // defaults to 0 when left blank.
            if (txt_PrevExperience.Text.Length > 0)
            {
                PrevExperience = Convert.ToSingle(txt_PrevExperience.Text);
            }

            float fltBasicSalary = 0.0F;
            if (txt_BasicSalary.Text.Trim() != "")
            {
                fltBasicSalary = Convert.ToSingle(txt_BasicSalary.Text.Trim());
            }
            string strBasicSalEffFrmDate = objCommon.DateConvertion(gstrDateFormat, txtBasicSalEffDate.Text.Trim());

            string strDesigEffFrmDate = objCommon.DateConvertion(gstrDateFormat, txt_DesigEffDate.Text.Trim());
            //Level EffDate
            string struploadEffFrmDate = objCommon.DateConvertion(gstrDateFormat, txteffDateLevel.Text.Trim());

            string strEmpCatEffDate = objCommon.DateConvertion(gstrDateFormat, txtEmpCatEffDate.Text.Trim());
            string strEmpTypEffDate = objCommon.DateConvertion(gstrDateFormat, txtEmpTypEffDate.Text.Trim());



            //username           
            string strUsername = txt_Username.Text.Trim();
            // The password is not taken from the form. The stored value is reloaded by intEmpid so
            // the update writes it back unchanged, and this lookup expects at least one row for
            // that id.
            string strPassword = Convert.ToString(objEmployee.Select_EmployeeDetailsbyId(intEmpid).Tables[0].Rows[0]["Emp_password"]);
            //Qualification at joining time
            string strQualAtJoin = txt_QualAtJoiningTime.Text.Trim();
            //Qualification during employement
            string strQualDuringEmp = txt_QualDurEmployment.Text.Trim();
            //Out door employee
            int OutDoorEmp = CheckOutDoor(chk_OutdoorEmployee);

            //Whether OT Eligible;
            int strOTEligible = WhetherOTEligible(chk_OTEligible);

            //Whether CompOff Eligible
            int strCompOffEligible = WhetherCOffEligible(chk_CompOffEligible);

            //Whether ESI eligible
            int strESIEligible = WhetherESIEligible(chk_EligibleESI);

            //Whether PF eligible
            int strPFEligible = WhetherPFEligible(chk_EligiblePF);

            //Whether Reports exclude
            int strRptsExclude = WhetherReportExclude(chk_ReportsExcl);
            //Wether Activeness
            int strActiveness = CheckActiveness(rbtn_Active,
                rbtn_Inactive);

            //Hostel Worker
            bool boolblnHstlWrker = CheckHostelWorker(rbtn_HostelYes,
                rbtn_HostelNo);

            //SwipeCard No for Old and New Records
            string strSwipeCardNo = txt_SwipeCardNo.Text.Trim();


            //Inactive date
            string struploadInActDate;
            // An inactive employee must have an inactive date. Active employees send an empty
            // inactive date.
            if (rbtn_Inactive.Checked == true)
            {
                //condtion for blank 
                if (txtInActive.Text == string.Empty)
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_PleaseSelectInActiveDate", ci) + "');", true);
                    return;
                }
                struploadInActDate = objCommon.DateConvertion(gstrDateFormat,
                txtInActive.Text.Trim());
            }
            else
            {
                struploadInActDate = "";
            }

            //insert photo check
            #region Photo Check

            // Logic to Add an Employee Photo and Update that to the DB
            if (fup_Photo.HasFile == true)
            {
                // The extension is the text after the last dot, lowercased, so "Photo.JPG" gives
                // "jpg" and passes. A name with no dot gives LastIndexOf -1 and Substring(0),
                // which is the whole name, so it fails the check.
                string href = fup_Photo.PostedFile.FileName;
                int i1 = href.LastIndexOf(".");
                string ImgExt = href.Substring(i1 + 1).ToLower();

                if (ImgExt == "png" || ImgExt == "jpg" || ImgExt == "bmp" || ImgExt == "gif")
                        {
                            // image is a class field, and it holds the bytes that the update sends
                            // as the photo.
                            image = fup_Photo.FileBytes;
                        }
                        else
                        {
                            blnNoError = false;
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_PleaseSelectJPGorGIForBMPFileforPhoto", ci) + "');", true);
                            return;
                        }
            }

            else
            {
                // With no new upload, the stored photo is reloaded so the update does not replace
                // it. A DBNull photo converts to "" and leaves image as it was.
                if (fup_Photo.PostedFile.FileName == "")
                {
                    ds_Empdetails = objEmployee.Select_EmployeeDetailsbyId(intEmpid);

                    if (ds_Empdetails.Tables[0].Rows.Count > 0)
                    {
                        if (Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Photo"]) != "")
                        {
                            image = (Byte[])ds_Empdetails.Tables[0].Rows[0]["Photo"];
                        }
                    }
                }

            }
            #endregion
            
             #endregion
            int intEmpCategory = 0;
            int intEmpType = 0;
            int intReligion = 0;

            //Employee Category
            if (ddlEmpCatagory.SelectedIndex == 0)
            {
                blnNoError = false;

                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_SelectEmployeeCategory", ci) + "');", true);
                return;
            }
            intEmpCategory = Convert.ToInt32(ddlEmpCatagory.SelectedValue);

            intReligion = Convert.ToInt32(ddlReligion.SelectedValue);

            //employee Type
            if (ddlEmpType.SelectedIndex == 0)
            {
                blnNoError = false;
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_SelectEmployeeType", ci) + "');", true);
                return;
            }
            intEmpType = Convert.ToInt32(ddlEmpType.SelectedValue);

            //Designation
            if (intDesignation == 0)
            {
                // If intDesignation is already set it is kept. Otherwise it is taken from the
                // dropdown, and TryParse leaves 0 for a non-numeric value, which then triggers the
                // designation alert.
                int.TryParse(ddl_Designation.SelectedValue, out intDesignation);
            }
            if (intDesignation == 0)
            {
                blnNoError = false;

                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_SelectDesignation", ci) + "');", true);
                return;
            }
            //To check Disruptive
            int intCheckDisruptive = 0;
            // The disruptive flag is read only when Session["packageID"] is "157"; every other
            // package sends 0.
            if (Convert.ToString(Session["packageID"]) != "" && Convert.ToString(Session["packageID"]) == "157")
            {
                intCheckDisruptive = rbtnDisruptive.Checked ? 1 : 0;
            }

            //Enable MobileClock
            int EnableMobileClock = rbtnMobileClockYes.Checked ? 1 : 0;

            //Enable SMS feature
            int EnableSMS = rbtnSMSEnable.Checked ? 1 : 0;

            string strPFESI = "";
            // This follows the same pattern as the user group: skip index 0, keep the first
            // selected value, and use "0" when the placeholder is selected. strPFESI later becomes
            // intHRAType.
            if (ddl_PFESI.SelectedIndex != 0)
            {
                for (int j = 1; j < ddl_PFESI.Items.Count; j++)
                {
                    if (ddl_PFESI.Items[j].Selected == true)
                    {
                        strPFESI = ddl_PFESI.Items[j].Value;
                        break;
                    }
                    else { strPFESI = "0"; }
                }
            }
            else
            {
                strPFESI = "0";
            }

            string strCA = "";
            // The same pattern is used for ddl_CA, whose value later becomes Pflagtype.
            if (ddl_CA.SelectedIndex != 0)
            {
                for (int k = 1; k < ddl_CA.Items.Count; k++)
                {
                    if (ddl_CA.Items[k].Selected == true)
                    {
                        strCA = ddl_CA.Items[k].Value;
                        break;
                    }
                    else { strCA = "0"; }
                }
            }
            else
            {
                strCA = "0";
            }
            //HRA,CEA,Medical
            int intHRA = 0;
            int intCTCMode = 0, intHRAType = 0, intCEAType = 0, intMedicalType = 0, TaxPolicy = 0, Pflagtype = 0;
            long currentCTC = 0;

            // An HRA dropdown value of 1 sets the flag; any other numeric value gives 0. The CTC
            // mode below is fixed at 1 for every save.
            if (Convert.ToInt32(dd_HRA.SelectedValue) == 1)
            {
                intHRA = 1;
            }
            else
            {
                intHRA = 0;
            }
            intCTCMode = 1;

            if (rbtn_CEAYes.Checked == true)
            {
                intCEAType = 1;
            }
            else
            {
                intCEAType = 0;
            }

            if (rbtn_MediaclYes.Checked == true)
            {
                intMedicalType = 1;
            }
            else
            {
                intMedicalType = 0;
            }
            // For a placeholder or empty tax policy value, the selected index itself is sent, so a
            // placeholder at index 0 sends 0.
            if (Convert.ToString(ddl_TaxPolicy.SelectedValue) == "-Select-" || Convert.ToString(ddl_TaxPolicy.SelectedValue) == string.Empty)
            {
                TaxPolicy = ddl_TaxPolicy.SelectedIndex;
            }
            else
            {
                TaxPolicy = Convert.ToInt32(ddl_TaxPolicy.SelectedValue);
            }
            intHRAType = Convert.ToInt32(strPFESI);
            Pflagtype = Convert.ToInt32(strCA);
            // A blank CTC becomes 0. The value goes through ToInt64, so it must be a whole number:
            // "450000" works, while "450000.50" throws.
            currentCTC = Convert.ToInt64((Convert.ToString(txtCurrentCTC.Text) == "" ? "0" : txtCurrentCTC.Text));
            //Reminder Mail - Passport - Visa
            bool blnPSReminderReq = false;
            int intPSRemDayCnt = 0;
            bool blnVSReminderReq = false;
            int intVSRemDayCnt = 0;
            // The reminder flags come straight from the checkboxes and do not depend on the day
            // counts. A blank day count becomes 0.
            blnPSReminderReq = chk_IspassportRemindReq.Checked ? true : false;
            blnVSReminderReq = chk_IsVisaRemindReq.Checked ? true : false;
            if (txtPassportRemindDayscount.Text.Trim() != "")
            {
                intPSRemDayCnt = Convert.ToInt32(txtPassportRemindDayscount.Text.Trim());
            }

            if (txtVisaRemindDayscount.Text.Trim() != "")
            {
                intVSRemDayCnt = Convert.ToInt32(txtVisaRemindDayscount.Text.Trim());
            }
 
              
 
            #region Validation
            // A non-zero result from the duplicate check means the employee code belongs to
            // another record. In that case the handler alerts and returns without saving.
            if (blnNoError == true)
            {
                //Validate
                int intResultCode = objEmployee.CheckDuplicateEmployeeCodeupdate(strEmployeeCode, intEmpid,
                    Convert.ToBoolean(Session["ApplnMode"]));

                if (intResultCode == 0)
                {


                    bool blnResult = false;
                    // The activeness saved in ViewState, compared with the new activeness, lets
                    // the license check decide whether this change is allowed. On failure the
                    // check registers its own alert, nothing is saved, and no further message
                    // appears here.
                    blnResult = CheckNoOfEmployeeForLicense(
                        Convert.ToBoolean(this.ViewState["vsBlActiveness"]),
                        strActiveness);
                    if (blnResult == true)
                    {


                        // "U" selects update mode. The arguments are positional and many
                        // neighbours share a type, so swapping two of them still compiles but
                        // stores values in the wrong columns; keep the order aligned with
                        // InsertUpdateEmployeeDetails.
                        objEmployee.InsertUpdateEmployeeDetails("U", intEmpid
                        ,intLevelID
                        ,strUsergroup
                        ,intDesignation
                        ,intBusRouteNo
                        ,strEmployeeFirstName
                        ,strMiddleName
                        ,strLastName
                        ,strFatherName
                        ,strMotherName
                        ,strDOBEffFrmDate
                        ,strDOBRecReqFrmDate
                        ,strBloodGroup
                        ,strEmailId
                        ,Address
                        ,PAddress
                        ,PhoneNO
                        ,MobileNo
                        ,strGender
                        ,strMaritalStatus
                        ,Nationality
                        ,Religion
                        ,image
                        ,PEmail
                        ,strPassportNo
                        ,strPassPortExpiryDate
                        ,strVisaNo
                        ,strVisaExpiryDate
                        ,strVehicleType
                        ,strVehicleNO
                        ,strAnniversaryDate
                        ,intNativeplace
                        ,strDistrict
                        ,intState
                        ,intCountry
                        ,intNoOfspouse
                        ,intNoOfChildren
                        ,strEmployeeCode
                        ,strDOJEffFrmDate
                        ,intReporting
                        ,intLeaveSancAuthority
                        ,PrevExperience
                        ,fltBasicSalary
                        ,boolblnHstlWrker
                        ,strUsername
                        ,strPassword
                        ,strQualAtJoin
                        ,strQualDuringEmp
                        ,OutDoorEmp
                        ,strCompOffEligible
                        ,strOTEligible
                        ,strESIEligible
                        ,strPFEligible
                        ,strRptsExclude
                        ,strActiveness
                        ,strSwipeCardNo
                        ,intEmpCategory
                        ,intEmpType
                        ,EmployeeID
                        , strBasicSalEffFrmDate
                        ,strDesigEffFrmDate
                        ,intYearSettingsId
                        ,struploadEffFrmDate
                        ,strEmpCatEffDate
                        ,strEmpTypEffDate
                        ,intFlexiShift
                        ,struploadInActDate
                        ,Convert.ToString(hdnpdfViewer1.Value)
                        ,Convert.ToString(hdnpdfViewer2.Value)
                        ,Convert.ToString(hdnpdfViewer3.Value)
                        ,Convert.ToString(hdnpdfViewer4.Value)
                        ,Convert.ToString(hdnpdfViewer5.Value)
                        ,Convert.ToBoolean(Session["ApplnMode"]),
                        intCheckDisruptive,
                        EnableMobileClock,
                        EnableSMS
                        ,blnPSReminderReq
                        ,intPSRemDayCnt
                        ,blnVSReminderReq
                        ,intVSRemDayCnt
                        ,intHRA
                        ,intCTCMode
                        ,intMedicalType
                        , Pflagtype
                        ,intHRAType
                        ,TaxPolicy
                        ,intCEAType
                        , currentCTC);

                        //Entrance Details
                        if (Convert.ToString(ddl_EntranceName.SelectedItem.Value) != "-Select-")
                        {
                            // Entrance details are written only when an entrance is chosen, and
                            // they are keyed by employee code, not by id.
                            objEmployee.Insert_EmployeeEntranceDetails(strEmployeeCode, Convert.ToInt32(ddl_EntranceName.SelectedItem.Value));
                        }

                        //Childrens

                        if (hid_Children.Value != "")
                        {
                            // Children rows are replaced as a whole: the existing rows are
                            // deleted, then ChildrenData inserts them again from the hidden field.
                            // An empty hidden field only deletes, which leaves the employee with
                            // no children.
                            objEmployee.delete_EmployeeChildren(intEmpid);
                            ChildrenData(intEmpid);
                        }
                        else
                        {
                            objEmployee.delete_EmployeeChildren(intEmpid);
                        }

                        // Leave type details are updated on every successful save, between the
                        // children and spouse steps.
                        UpdateLeaveTypeDetails(intEmpid);

                        //Spouse
                        if (hid_Spouse.Value != "")
                        {
                            // Spouse rows follow the same delete-then-insert pattern as the
                            // children, with SpouseData reading them back in.
                            objEmployee.delete_EmployeeSpouse(intEmpid);

                            SpouseData(intEmpid);
                        }
                        else
                        {
                            objEmployee.delete_EmployeeSpouse(intEmpid);
                        }
                        // The value "MappedPolicy@~%" leaves the current policy mapping untouched.
                        // Any other non-empty value writes through LeavePolicyData, and an empty
                        // value deletes the employee's leave policy rows.
                        if (hdf_Policy.Value != "")
                        {
                            if (hdf_Policy.Value != "MappedPolicy@~%")
                            {
                                LeavePolicyData(intEmpid);
                            }
                        }
                        else
                        {
                            objEmployee.delete_EmployeeLeavePolicy(intEmpid);
                        }
                        // checkLeavePolicy is a class field. Only when it is true are the lookup
                        // session keys cleared and the success alert shown.
                        if (checkLeavePolicy == true)
                        {
                            Session["country"] = null;
                            Session["state"] = null;
                            Session["city"] = null;
                            Session["Designation"] = null;
                            Session["Reporting"] = null;
                            Session["LeaveSanc"] = null;
                            Session["Rowcount"] = null;
                            Random rdm3 = new Random();


                            // location.replace sends the browser to the employee list and replaces
                            // the edit page in its history.
                            string Script45 = "alert('" + rm.GetString("Alert_EmployeeModifiedSucessfully", ci) + "');location.replace('TA_UI_Master_Employee.aspx');";
                            Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", Script45, true);
                        }
                        int intResult = 0;
                        // Terminal databases are updated only when RawDataCountEmployee returns 0
                        // for the card. A card with a non-zero count is left unchanged in them.
                        intResult = objEmployee.RawDataCountEmployee(strSwipeCardNo);
                        if (intResult == 0)
                        {
                            updateBioAdmin(strSwipeCardNo);
                        }

                         
                    }
                }
                else
                {
                    blnNoError = false;

                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_EmployeeIDalreadyexists", ci) + "');", true);
                    return;
                }
            }
            #endregion
        }
        else
        {
            blnNoError = false;

            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "ShowOffical('" + rm.GetString("Alert_Selectallorganizationlevels", ci) + "');", true);
        }
    }

    /// <summary>
    /// Returns true when no .lic file exists, so no limit is then applied. Otherwise it reads the
    /// last file listed, decrypts it and takes the employee limit from it. A decryption failure
    /// shows an alert, redirects to Index.aspx and returns false.
    /// </summary>
    private bool CheckNoOfEmployeeForLicense(bool vsActive, int blActiveness)
    {
        DemoVersion objDemo = new DemoVersion();

        bool blnReturn = true;
        string[] files;
        // The folder path is resolved relative to the current page through Server.MapPath.
        files = Directory.GetFiles(Server.MapPath("../LicenseFile"),
            "*.lic");
        var fileCount = files.Length;

        if (fileCount > 0)
        {
            //To Get The FileName
            string file = System.Convert.ToString(files[fileCount - 1]);

            //To Read The Text From Txt File
            FileStream fm = new FileStream(file, FileMode.Open);
            StreamReader sr = new StreamReader(fm);
            string relText = sr.ReadToEnd();
            sr.Close();
            fm.Close();

            string strlic = string.Empty;
            try
            {
                // Any exception from Decrypt is treated as invalid license content rather than
                // passed to the caller.
                strlic = Encryption.Decrypt(relText, "");
            }
            catch
            {
                string script3 = "<script language='javascript' type='text/javascript'>";
                script3 = script3 + "alert('" + rm.GetString("Alert_Licenseinformationarenotcorrect", ci) + "');";

                script3 = script3 + "location.href='../Index.aspx';";
                script3 = script3 + " </script>";
                RegisterStartupScript("AlertLicInfoNotCorrect", script3);
                return false;
            }

            //To Separete the Numeric data and Textual data
            string[] licarr = strlic.Split('#');
            // For example, decrypted text "a,b,c,d,50,x#rest" gives licTxt "a,b,c,d,50,x" and
            // licNum[4] "50", so maxlcount is 50. The text before '#' needs at least five
            // comma-separated fields.
            string licTxt = Convert.ToString(licarr[0]);
            string[] licNum = licTxt.Split(',');

            //Get the Licence Master count value
            int maxlcount = Convert.ToInt32(licNum[4]);
            // DVCheckEmployeeCreation receives the "License" mode, the limit, the previous
            // activeness and the new activeness. A false result shows the not-allowed alert and
            // returns false.
            blnReturn = objDemo.DVCheckEmployeeCreation("License",
                maxlcount, vsActive, blActiveness);
            if (blnReturn == true)
            {
                return true;
            }
            else
            {
                string script3 = "<script language='javascript' type='text/javascript'>";
                script3 = script3 + "alert('" + rm.GetString("Alert_LicensenotallowtomodifyEmployee", ci) + "');";
                script3 = script3 + " </script>";
                RegisterStartupScript("setScript", script3);
                return false;
            }
        }
        return true;
    }

    //To Update from BioAdmin
    private void updateBioAdmin(string strSwipecardNo)
    {
        // Loads all active terminal data type rows. For each row with a FileType, it sends the
        // swipe card update to that terminal's own database, and rows whose FileType is neither
        // value are skipped.
        DataTable dtbl = new DataTable();
        DataSet dsTerminals = new DataSet();
        string strServerDateConn = string.Empty;
        string strTableName = string.Empty;
        TerminalDatatypeEventData objTerminalDatatype = new TerminalDatatypeEventData();

        dsTerminals = objTerminalDatatype.Select_TerminalDatatype("AllActive");
        if (dsTerminals.Tables.Count > 0)
        {
            // The method works on a copy of the first table. With no tables, dtbl has no rows and
            // the method does nothing.
            dtbl = dsTerminals.Tables[0].Copy();
        }

        if (dtbl.Rows.Count > 0)
        {
            foreach (DataRow dr in dtbl.Rows)
            {
                if (dr["FileType"] != System.DBNull.Value)
                {
                    // Each row's connection string is decrypted here. The table name, RDBMS flag
                    // and the card column for that source type all go to BioAdminUpdate.
                    strServerDateConn = Encryption.Decrypt(Convert.ToString(dr["ConnectionString"]), "");
                    strTableName = Convert.ToString(dr["TableName"]);
                    string RDBMSFlag = Convert.ToString(dr["RDBMS_MDB_Flag"]);

                    if (Convert.ToString(dr["FileType"]) == "RDBMS")
                    {


                        // RDBMS sources are updated unconditionally. MDB sources below first need
                        // their database file to exist.
                        string Server_DBCardNo = Convert.ToString(dr["RDBMS_CardNo"]);
                        //Update Method
                        objEmployee.BioAdminUpdate(strServerDateConn, strTableName, RDBMSFlag, Server_DBCardNo, strSwipecardNo);


                    }
                    else if (Convert.ToString(dr["FileType"]) == "MDB")
                    {
                        // The Data Source key is matched case-insensitively by uppercasing, and
                        // the loop stops before the last segment. For example, "Provider=X;Data
                        // Source=C:\t.mdb;" splits into three parts whose last is empty, so
                        // indexes 0 and 1 are scanned and the path is found.
                        string[] arrConnection = strServerDateConn.Split(';');
                        string Datasource = "Data Source";
                        Datasource = Datasource.ToUpper();
                        string DataSourceTemp = string.Empty;

                        for (int i = 0; i <= arrConnection.Length - 2; i++)
                        {
                            string[] CheckDataBase = arrConnection[i].Split('=');
                            string Check1 = Convert.ToString(CheckDataBase[0]);
                            Check1 = Check1.ToUpper();

                            if (Datasource == Check1)
                            {
                                DataSourceTemp = Convert.ToString(CheckDataBase[1]);
                            }
                        }
                        // When no Data Source key is found, DataSourceTemp stays empty,
                        // File.Exists returns false and no update is attempted.
                        if (File.Exists(DataSourceTemp))
                        {
                            string MDBCardNo = Convert.ToString(dr["MDB_CardNo"]);
                            //Update Method
                            objEmployee.BioAdminUpdate(strServerDateConn, strTableName, RDBMSFlag, MDBCardNo, strSwipecardNo);

                        }
                        DataSourceTemp = string.Empty;
                    }
                }
            }
        }
    }



    /// <summary>
    /// Clears the same session keys as a successful save and sets parentLevelId to "0", which the
    /// Modify handler treats as unset, before redirecting to the employee list.
    /// </summary>
    protected void btn_Cancel_Click(object sender, System.EventArgs e)
    {
        Session["country"] = null;
        Session["state"] = null;
        Session["city"] = null;
        Session["Designation"] = null;
        Session["Reporting"] = null;
        Session["LeaveSanc"] = null;
        Session["Rowcount"] = null;
        Session["parentLevelId"] = "0";

        Response.Redirect("TA_UI_Master_Employee.aspx");
    }
    #endregion
}
