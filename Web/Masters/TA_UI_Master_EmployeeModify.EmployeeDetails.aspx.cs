/*
 * Loads one employee record by id and copies the first row of its first table into the edit form:
 * radio buttons, text boxes, dropdowns, the photo image, document buttons and hidden fields. The
 * work runs top to bottom in sections (penalty, mobile clock, SMS, personal, address, official,
 * allowances), and several lists are filled just before their saved value is selected, so
 * fill-then-select order matters throughout. Selected ids are also written to Session keys
 * (country, state, city, level, designation, reporting, leave sanction, PF policy), to ViewState
 * (activeness, inactive date) and to hidden fields for later requests. Boolean and text flags
 * gathered along the way are applied at the end through the check methods.
 */
using DevExpress.Web;
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using BusinessAccessLayer;
using System.Text.RegularExpressions;
using Base;
using System.Windows;
using System.IO.Compression;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Net.Mail;

public partial class Masters_TA_UI_Master_EmployeeModify : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{

    /// <summary>
    /// Reads the employee with the given id through objEmployee and fills the page controls from
    /// the result; the DataSet is kept in the ds_Empdetails field and disposed at the end. When the
    /// call returns null, or table 0 has no rows, no control is touched, so the form keeps whatever
    /// values it already held.
    /// </summary>
    private void GetEmpDetailsbyID(int Empid)
    {
        string Currentdate = System.DateTime.Today.ToShortDateString();
        ds_Empdetails = new DataSet();

        // Only Tables[0].Rows[0] of this result is read below; any further rows or tables are
        // ignored.
        ds_Empdetails = objEmployee.Select_EmployeeDetailsbyId(Empid);
        // These flags stay false whenever their column is null or empty, and are handed to the
        // check methods at the end of the method, so a missing value is shown as "not eligible" or
        // "inactive" rather than being left untouched.
        Boolean blOutOfDutyEligible = false;
        Boolean blOTEligible = false;
        Boolean blCompOffEligible = false;
        Boolean blESIEligible = false;
        Boolean blPFEligible = false;
        Boolean blExcludeRpt = false;
        Boolean blActiveness = false;
        Boolean blhostel = false;
        if (ds_Empdetails != null)
        {
            // Only the first row is used; with two rows for the same id the second is never read.
            if (ds_Empdetails.Tables[0].Rows.Count > 0)
            {
                //EmployeePenaltyStart
                divPenalty.Style.Add("display", "none");
                // The penalty panel is hidden first and shown again only when the session package
                // id equals the text "157"; for any other package, or none, the penalty radios are
                // neither shown nor set.
                if (System.Convert.ToString(Session["packageID"]) != "" && System.Convert.ToString(Session["packageID"]) == "157")
                {
                    divPenalty.Style.Add("display", "");
                    // A true penalty value checks Disruptive and a false one checks NonDisruptive;
                    // a null or empty column leaves both radios as they were.
                    if (ds_Empdetails.Tables[0].Rows[0]["penalty"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["penalty"]) != "")
                    {
                        // Convert.ToBoolean accepts a bit or a numeric column, where 0 gives false
                        // and any other number gives true.
                        if (System.Convert.ToBoolean(ds_Empdetails.Tables[0].Rows[0]["penalty"]) == true)
                        {
                            rbtnDisruptive.Checked = true;
                            rbtnNonDisruptive.Checked = false;
                        }
                        else if (System.Convert.ToBoolean(ds_Empdetails.Tables[0].Rows[0]["penalty"]) == false)
                        {
                            rbtnDisruptive.Checked = false;
                            rbtnNonDisruptive.Checked = true;
                        }
                    }
                }
                //EmployeePenaltyEnd
                //MobileClockIN_OUTSTart
                if (ds_Empdetails.Tables[0].Rows[0]["MobileClockInOUt"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["MobileClockInOUt"]) != "")
                {
                    // Only the integer values 1 and 0 are mapped; any other number, for example 2,
                    // matches neither branch and leaves both mobile clock radios unchanged.
                    if (System.Convert.ToInt32(ds_Empdetails.Tables[0].Rows[0]["MobileClockInOUt"]) == 1)
                    {
                        rbtnMobileClockYes.Checked = true;
                        rbtnMobileClockNo.Checked = false;
                    }
                    else if (System.Convert.ToInt32(ds_Empdetails.Tables[0].Rows[0]["MobileClockInOUt"]) == 0)
                    {
                        rbtnMobileClockNo.Checked = true;
                        rbtnMobileClockYes.Checked = false;
                    }

                }
                //MobileClockIN_OUTEnd
                //SMS_START
                if (ds_Empdetails.Tables[0].Rows[0]["SMSEnabled"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["SMSEnabled"]) != "")
                {
                    // Same pattern as the mobile clock flag: 1 checks Enable, 0 checks Disable,
                    // and any other value leaves both SMS radios as they were.
                    if (System.Convert.ToInt32(ds_Empdetails.Tables[0].Rows[0]["SMSEnabled"]) == 1)
                    {
                        rbtnSMSEnable.Checked = true;
                        rbtnSMSDisable.Checked = false;
                    }
                    else if (System.Convert.ToInt32(ds_Empdetails.Tables[0].Rows[0]["SMSEnabled"]) == 0)
                    {
                        rbtnSMSDisable.Checked = true;
                        rbtnSMSEnable.Checked = false;
                    }

                }
                //SMS_END
                //PersonalInfo_START
                // Employee first name
                if (ds_Empdetails.Tables[0].Rows[0]["Employee_FirstName"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Employee_FirstName"]) != "")
                {
                    // Every text field in this section is written only when its column is non-null
                    // and non-empty, so a blank column does not clear a text box that already
                    // holds text.
                    txt_EmpFirstName.Text = System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Employee_FirstName"]);
                }

                // Employee middle name
                if (ds_Empdetails.Tables[0].Rows[0]["Employee_MiddleName"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Employee_MiddleName"]) != "")
                {
                    txt_MiddleName.Text = System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Employee_MiddleName"]);
                }

                // Employee last name
                if (ds_Empdetails.Tables[0].Rows[0]["Employee_LastName"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Employee_LastName"]) != "")
                {
                    txt_LastName.Text = System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Employee_LastName"]);
                }

                // Father Name
                if (ds_Empdetails.Tables[0].Rows[0]["Father_name"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Father_name"]) != "")
                {
                    txt_FatherName.Text = System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Father_name"]);
                }

                // Mother name
                if (ds_Empdetails.Tables[0].Rows[0]["Mother_name"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Mother_name"]) != "")
                {
                    txt_MotherName.Text = System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Mother_name"]);
                }

                // Date Of Birth
                DateTime dobdate = new DateTime();
                // These locals, with dobdate above, only carry a parsed date between conversion
                // and formatting; dateclientmapping is reused for the designation, passport, visa,
                // joining, pay, category and type dates, and entEffDate for the level and
                // anniversary dates.
                DateTime dobrecdate = new DateTime();
                DateTime dateOfLeaving = new DateTime();
                DateTime dateInActive = new DateTime();
                DateTime dateclientmapping = new DateTime();
                DateTime entEffDate = new DateTime();
                if (ds_Empdetails.Tables[0].Rows[0]["DateofBirth"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["DateofBirth"]) != "")
                {
                    dobdate = Convert.ToDateTime(ds_Empdetails.Tables[0].Rows[0]["DateofBirth"]);
                    // Dates are shown with the pattern stored in Session["MDateFormat"]; with
                    // "dd/MM/yyyy" a birth date of 5 March 1990 shows as "05/03/1990". If the
                    // session key is missing, Convert.ToString gives an empty pattern and DateTime
                    // uses its general format.
                    txt_dob.Text = dobdate.ToString(Convert.ToString(Session["MDateFormat"]));
                }
                if (ds_Empdetails.Tables[0].Rows[0]["DateofBirth_Record"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["DateofBirth_Record"]) != "")
                {
                    dobrecdate = Convert.ToDateTime(ds_Empdetails.Tables[0].Rows[0]["DateofBirth_Record"]);
                    // The recorded birth date is kept apart from the actual one and is formatted
                    // the same way.
                    txt_dobrecord.Text = dobrecdate.ToString(Convert.ToString(Session["MDateFormat"]));
                }

                if (ds_Empdetails.Tables[0].Rows[0]["LevelEffDate"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["LevelEffDate"]) != string.Empty)
                {
                    entEffDate = Convert.ToDateTime(ds_Empdetails.Tables[0].Rows[0]["LevelEffDate"]);
                    // The level effective date uses the same session date pattern.
                    txteffDateLevel.Text = entEffDate.ToString(Convert.ToString(Session["MDateFormat"]));
                }
                //blood Group
                if (ds_Empdetails.Tables[0].Rows[0]["Blood_Group"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Blood_Group"]) != "")
                {
                    txt_BloodGroup.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Blood_Group"]);
                }

                // Contact Email Id
                if (ds_Empdetails.Tables[0].Rows[0]["EmailId"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["EmailId"]) != "")
                {
                    txt_EmailID.Text = System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["EmailId"]);
                }

                // Contact Address
                if (ds_Empdetails.Tables[0].Rows[0]["Contact_Address"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Contact_Address"]) != "")
                {
                    txt_ContactAddress.Text = System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Contact_Address"]);
                }

                // Permanent Address
                if (ds_Empdetails.Tables[0].Rows[0]["Permanent_Address"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Permanent_Address"]) != "")
                {
                    txt_PermanentAddress.Text = System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Permanent_Address"]);
                }

                // Contact Landline no
                if (ds_Empdetails.Tables[0].Rows[0]["Phone_Number"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Phone_Number"]) != "")
                {
                    txt_PhoneNo.Text = System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Phone_Number"]);
                }

                // Contact MObile no
                if (ds_Empdetails.Tables[0].Rows[0]["Mobile_Number"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Mobile_Number"]) != "")
                {
                    txt_MobileNo.Text = System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Mobile_Number"]);
                }

                // Photo

                if (ds_Empdetails.Tables[0].Rows[0]["Photo"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Photo"]) != "")
                {
                    // The photo column holds the image bytes. They are written to a file so the
                    // Image control can show them by URL; any failure in this block is reported
                    // through Message and leaves the image URL unchanged.
                    try
                    {
                        // Every .bmp in the Masters folder under the application base directory is
                        // deleted first, so photos written for earlier employees do not pile up
                        // there.
                        DirectoryInfo directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "Masters");
                        FileInfo[] files = directory.GetFiles("*.bmp");
                        foreach (FileInfo item in files)
                        {
                            string path = AppDomain.CurrentDomain.BaseDirectory + "Masters\\";
                            File.Delete(path + System.Convert.ToString(item));
                        }
                        Random r = new Random();
                        // The file name is built from the intEmpid field, not from the Empid
                        // parameter, so the two must hold the same id for the photo to be named
                        // after this employee.
                        string fileName = "Employee_Photo_" + intEmpid + ".bmp";
                        Byte[] img1 = (Byte[])ds_Empdetails.Tables[0].Rows[0]["Photo"];
                        System.IO.MemoryStream ms = new System.IO.MemoryStream(img1);
                        System.Drawing.Image returnImage = System.Drawing.Image.FromStream(ms);

                        // Server.MapPath resolves the bare file name against the current page's
                        // folder.
                        returnImage.Save(Server.MapPath(fileName));
                        // Disposing the Image releases its handle on the stream and the written
                        // file.
                        returnImage.Dispose();
                        // The file name is the same on every load of the same employee, so a
                        // random query value such as "Employee_Photo_42.bmp?rnd=0.7315" makes the
                        // browser fetch the new file instead of a cached copy.
                        img_Photo.ImageUrl = fileName + "?rnd=" + r.NextDouble();
                    }
                    catch (Exception exc)
                    {
                        // The full exception text, including the stack trace, is passed to
                        // Message.
                        Message(exc.ToString());
                    }
                }
                else
                {
                    // With no stored photo, the shared placeholder image is shown.
                    img_Photo.ImageUrl = "../dist/img/emp-photo.png";
                }
                // Gender
                string mygender = "";
                // Gender and marital status are only collected here; checkGender and checkMstatus
                // apply them to the controls at the end, and receive an empty string when the
                // column is blank.
                string mystatus2 = "";
                if (ds_Empdetails.Tables[0].Rows[0]["Gender"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Gender"]) != "")
                {
                    mygender = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Gender"]);
                }

                // Marital Status
                if (ds_Empdetails.Tables[0].Rows[0]["Marital_status"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Marital_status"]) != "")
                {
                    mystatus2 = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Marital_status"]);
                }

                // Nationality
                if (ds_Empdetails.Tables[0].Rows[0]["Nationality"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Nationality"]) != "")
                {
                    txt_Nationality.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Nationality"]);
                }

                // Religion
                if (ds_Empdetails.Tables[0].Rows[0]["ReligionId"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["ReligionId"]) != "" && ddlReligion.Items.FindByValue(Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["ReligionId"])) != null && ddlReligion.Items.FindByValue(Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["ReligionId"])).Enabled == true)
                {
                    // Religion is selected only when an enabled list item has that value. Setting
                    // SelectedValue to a value the list does not hold raises an
                    // ArgumentOutOfRangeException, and a disabled item is skipped even when
                    // present.
                    ddlReligion.SelectedValue = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["ReligionId"]);
                }

                // Personal Mail Id
                if (ds_Empdetails.Tables[0].Rows[0]["Personal_mailid"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Personal_mailid"]) != "")
                {
                    txt_PerEmailId.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Personal_mailid"]);
                }
                //PersonalInfo_END
                //AddressInfo_START
                fillLookupddl();
                string CountryID = string.Empty;
                string StateID = string.Empty;
                string CityID = string.Empty;
                // Country
                if (ds_Empdetails.Tables[0].Rows[0]["country"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["country"]) != "")
                {

                    // Country, state and city cascade. The country is selected, then fillStateddl
                    // loads states for it, then the state is selected and fillCityddl loads its
                    // cities, then the city is selected. A stored id of "0" stops the cascade at
                    // that level: for country "5", state "12" and city "0", the states and cities
                    // are loaded and selected, but intNativeplace and Session["city"] are not set.
                    ddl_Country.SelectedValue = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["country"]);
                    CountryID = (Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["country"]));
                    if (CountryID != "0")
                    {
                        // intCountry and Session["country"] keep the numeric and text forms of the
                        // selected country for other handlers on this page.
                        intCountry = Convert.ToInt32(ddl_Country.SelectedValue);
                        Session["country"] = ddl_Country.SelectedValue;
                        fillStateddl(intCountry);
                        if (ds_Empdetails.Tables[0].Rows[0]["state"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["state"]) != "")
                        {

                            ddl_State.SelectedValue = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["state"]);
                            StateID = (Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["state"]));
                            if (StateID != "0")
                            {
                                // The state id is stored the same way before the city list is
                                // loaded for it.
                                intState = Convert.ToInt32(ddl_State.SelectedValue);
                                Session["state"] = ddl_State.SelectedValue;
                                fillCityddl(intState);
                                if (ds_Empdetails.Tables[0].Rows[0]["Native_Place"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Native_Place"]) != "")
                                {

                                    ddl_City.SelectedValue = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Native_Place"]);
                                    CityID = (Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Native_Place"]));
                                    if (CityID != "0")
                                    {
                                        intNativeplace = Convert.ToInt32(ddl_City.SelectedValue);
                                        // Session["city"] is set only for a non-zero city, so a
                                        // value left by an earlier employee stays there when this
                                        // one has none.
                                        Session["city"] = ddl_City.SelectedValue;
                                    }
                                }
                            }
                        }
                    }

                }
                //AddressInfo_END
                //OfficialInfo_START
                //EntranceCombo

                if (ds_Empdetails.Tables[0].Rows[0]["LevelID"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["LevelID"]) != "")
                {
                    // The level id goes into Session and into the levelID field. When the column
                    // is null, levelID keeps its earlier value, and that value still drives the
                    // parent-level lookup below.
                    Session["parentLevelId_modify"] = Convert.ToInt32(ds_Empdetails.Tables[0].Rows[0]["LevelID"]);
                    levelID = Convert.ToInt32(ds_Empdetails.Tables[0].Rows[0]["LevelID"]);
                    string strs = Convert.ToString(hdf_Levelalert1.Value);
                    // The hidden level field is filled only when it still holds "select" or
                    // nothing, so a level already posted back from the browser is not overwritten
                    // by the stored one.
                    if (hdf_Levelalert1.Value == "select" || hdf_Levelalert1.Value.ToString() == string.Empty)
                    {

                        if (levelID.ToString() != "" && levelID.ToString() != null)
                        {
                            hdf_Levelalert1.Value = levelID.ToString();

                        }

                    }
                }

                if (ds_Empdetails.Tables[0].Rows[0]["IsFlexible"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["IsFlexible"]) != "")
                {
                    // 0 checks No and 1 checks Yes for flexible timings; other values leave both
                    // radios alone. The radios are set even when the section is hidden below.
                    if (Convert.ToInt32(ds_Empdetails.Tables[0].Rows[0]["IsFlexible"]) == 0)
                    {
                        rbtnFlexibleTimingsNo.Checked = true;
                        rbtnFlexibleTimingsYes.Checked = false;
                    }
                    else if (Convert.ToInt32(ds_Empdetails.Tables[0].Rows[0]["IsFlexible"]) == 1)
                    {
                        rbtnFlexibleTimingsYes.Checked = true;
                        rbtnFlexibleTimingsNo.Checked = false;
                    }
                }
                int ParentId = 0;
                // The organisation parent of levelID is looked up, and the LevelID of the first
                // returned row becomes ParentId. ParentId stays 0 when nothing is found, and it
                // then controls both the flexible-timing section and the designation list.
                org_levelsEventData OrgLevelEventData = new org_levelsEventData();
                OrgLevelEventData.GetOrgParentLevels_FromID(levelID);

                DataSet Dschild = new DataSet();
                Dschild = OrgLevelEventData.GetOrgParentLevels();
                if (Dschild != null && Dschild.Tables[0].Rows.Count > 0)
                {
                    ParentId = Convert.ToInt32(Dschild.Tables[0].Rows[0]["LevelID"]);
                }

                int flexiblecheck = 0;
                // The flexible-timing label and radios are shown only when the lookup for ParentId
                // returns a count above zero.
                flexiblecheck = objEmployee.SelectFlexibleEmployeeDetails(ParentId);
                if (flexiblecheck > 0)
                {
                    divLabelFlexible.Visible = true;
                    divRadioFlexibleTimings.Visible = true;
                }
                else
                {
                    divLabelFlexible.Visible = false;
                    divRadioFlexibleTimings.Visible = false;
                }
                //EntranceCombo

                // Employee User Group

                GetUserGroupDetails();

                // The user group column is a comma-separated list of ids. Each id marks the first
                // list item whose value matches it exactly, so "3,7" selects items 3 and 7. An id
                // with no matching item, or one carrying a space such as " 7", selects nothing.
                if (ds_Empdetails.Tables[0].Rows[0]["UserGroup_Id"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["UserGroup_Id"]) != "")
                {
                    string temp = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["UserGroup_Id"]);
                    string[] str1 = temp.Split(",".ToCharArray());
                    foreach (string str in str1)
                    {
                        for (int j = 0; j < ddl_UserGroup.Items.Count; j++)
                        {
                            if (ddl_UserGroup.Items[j].Value == str)
                            {
                                ddl_UserGroup.Items[j].Selected = true;
                                break;
                            }
                        }
                    }
                }

                //EntranceCombo
                fillDesignationddl(ParentId);
                // Employee Designation
                if (ds_Empdetails.Tables[0].Rows[0]["Designation_Id"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Designation_Id"]) != "")
                {
                    // The designation list was filled for ParentId just before this, so the saved
                    // designation must belong to that parent level.
                    // Session["DesignationId_modify"] keeps the value as loaded.
                    ddl_Designation.SelectedValue = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Designation_Id"]);
                    Session["DesignationId_modify"] = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Designation_Id"]);
                }

                // Employee Reporting To
                int Empdesig = 0;
                // Reporting and leave sanction are loaded only when a real designation is
                // selected, not the "-Select-" placeholder. The selected value must be numeric,
                // because it is converted to an int to fill the reporting list.
                if (ddl_Designation.SelectedValue != "-Select-")
                {
                    Empdesig = Convert.ToInt32(ddl_Designation.SelectedValue);
                    Session["Designation"] = ddl_Designation.SelectedValue;
                    hidEmpDesg.Value = Convert.ToString(Session["Designation"]);
                    fillReportingddl(Empdesig);
                    if (ds_Empdetails.Tables[0].Rows[0]["Reporting_To"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Reporting_To"]) != "")
                    {
                        ddl_ReportingTo.SelectedValue = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Reporting_To"]);
                        // Keys ending in "_modify" hold the values as loaded from the row, while
                        // Session["Reporting"] and Session["LeaveSanc"] below hold the dropdowns'
                        // current selections, even when the row had no value.
                        Session["Reporting_To_modify"] = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Reporting_To"]);
                    }
                    Session["Reporting"] = ddl_ReportingTo.SelectedValue;
                    // Employee Leave Sanction Authority
                    if (ds_Empdetails.Tables[0].Rows[0]["Leave_Sanc_Authority"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Leave_Sanc_Authority"]) != "")
                    {
                        ddl_LeaveSancAuthority.SelectedValue = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Leave_Sanc_Authority"]);
                        Session["Leave_Sanc_Authority_modify"] = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Leave_Sanc_Authority"]);
                    }
                    // These two session keys are refreshed only inside this designation branch, so
                    // with no designation selected they keep values from an earlier request.
                    Session["LeaveSanc"] = ddl_LeaveSancAuthority.SelectedValue;
                }

                // Designation effective Date
                if (ds_Empdetails.Tables[0].Rows[0]["EDesigEffectDate"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["EDesigEffectDate"]) != "")
                {
                    dateclientmapping = Convert.ToDateTime(ds_Empdetails.Tables[0].Rows[0]["EDesigEffectDate"]);
                    // The designation effective date is formatted with the same session pattern as
                    // the other dates.
                    txt_DesigEffDate.Text = dateclientmapping.ToString(Convert.ToString(Session["MDateFormat"]));
                }

                // Passport No
                if (ds_Empdetails.Tables[0].Rows[0]["Passport_No"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Passport_No"]) != "")
                {
                    txt_PassportNo.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Passport_No"]);
                }

                // Passport Expiry Date
                if (ds_Empdetails.Tables[0].Rows[0]["Passport_expirydate"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Passport_expirydate"]) != "")
                {
                    dateclientmapping = Convert.ToDateTime(ds_Empdetails.Tables[0].Rows[0]["Passport_expirydate"]);
                    txt_PExpiry.Text = dateclientmapping.ToString(Convert.ToString(Session["MDateFormat"]));
                }

                // Visa no
                txt_VisaNo.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Visa_No"]);

                // Visa Expiry Date
                if (ds_Empdetails.Tables[0].Rows[0]["Visa_expirydate"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Visa_expirydate"]) != "")
                {
                    dateclientmapping = Convert.ToDateTime(ds_Empdetails.Tables[0].Rows[0]["Visa_expirydate"]);
                    txt_VExpiry.Text = dateclientmapping.ToString(Convert.ToString(Session["MDateFormat"]));
                }

                // Vehicle Type
                if (ds_Empdetails.Tables[0].Rows[0]["Vehicle_Type"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Vehicle_Type"]) != "")
                {
                    // Vehicle type is matched by item text, not value. When no item has that text,
                    // FindByText returns null, IndexOf gives -1, and SelectedIndex -1 clears the
                    // selection.
                    ddl_VehicleType.SelectedIndex = ddl_VehicleType.Items.IndexOf(ddl_VehicleType.Items.FindByText(Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Vehicle_Type"])));
                }

                //Vehicle No
                if (ds_Empdetails.Tables[0].Rows[0]["Vehicle_No"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Vehicle_No"]) != "")
                {
                    txt_VehicleNo.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Vehicle_No"]);
                }

                // Anniversary Date
                if (ds_Empdetails.Tables[0].Rows[0]["Anniversary_Date"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Anniversary_Date"]) != "")
                {
                    entEffDate = Convert.ToDateTime(ds_Empdetails.Tables[0].Rows[0]["Anniversary_Date"]);
                    txt_AnniversaryDate.Text = entEffDate.ToString(Convert.ToString(Session["MDateFormat"]));
                }
                // The entrance list is filled here so that the stored entrance name can be matched
                // by text in the same way as the vehicle type.
                fillEntrance();
                if (ds_Empdetails.Tables[0].Rows[0]["Entrance_Name"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Entrance_Name"]) != "")
                {
                    ddl_EntranceName.SelectedIndex = ddl_EntranceName.Items.IndexOf(ddl_EntranceName.Items.FindByText(Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Entrance_Name"])));
                }
                // District
                if (ds_Empdetails.Tables[0].Rows[0]["District"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["District"]) != string.Empty)
                {
                    txt_District.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["District"]);
                }

                // Spouse No
                if (ds_Empdetails.Tables[0].Rows[0]["Spouse_No"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Spouse_No"]) != string.Empty)
                {
                    // Spouse and children counts go into the Value property of their controls, not
                    // Text.
                    txt_SpouseNo.Value = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Spouse_No"]);
                }

                // Children No
                if (ds_Empdetails.Tables[0].Rows[0]["Children_No"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Children_No"]) != string.Empty)
                {
                    txt_ChildrenNo.Value = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Children_No"]);
                }

                // Employee ID

                if (ds_Empdetails.Tables[0].Rows[0]["Employee_Code_Id"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Employee_Code_Id"]) != string.Empty)
                {
                    txt_EmpID.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Employee_Code_Id"]);
                }
                // The route list is loaded before the stored bus id is selected by value.
                GetRouteDetails();
                // Route No
                if (ds_Empdetails.Tables[0].Rows[0]["Bus_Id"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Bus_Id"]) != string.Empty)
                {
                    ddl_BusRouteNo.SelectedValue = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Bus_Id"]);
                }

                // DOJ
                if (ds_Empdetails.Tables[0].Rows[0]["DateOfJoining"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["DateOfJoining"]) != string.Empty)
                {
                    dateclientmapping = Convert.ToDateTime(ds_Empdetails.Tables[0].Rows[0]["DateOfJoining"]);
                    txt_doj.Text = dateclientmapping.ToString(Convert.ToString(Session["MDateFormat"]));
                }

                // Prev Experience
                string cpreexperience = "0.00";
                if (ds_Empdetails.Tables[0].Rows[0]["Prev_Experience"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Prev_Experience"]) != string.Empty)
                {
                    cpreexperience = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Prev_Experience"]);
                }
                // "0.00" is treated as "no previous experience" and shows an empty box. The test
                // compares text, so only a value that converts to exactly "0.00" is blanked, and a
                // null column is blanked through the same default.
                if (cpreexperience == "0.00")
                {
                    txt_PrevExperience.Text = "";
                }
                else
                {
                    txt_PrevExperience.Text = cpreexperience;
                }
                //Basic Salary
                string cBasicSalary = "0";
                if (ds_Empdetails.Tables[0].Rows[0]["Basic_Salary"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Basic_Salary"]) != string.Empty)
                {
                    cBasicSalary = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Basic_Salary"]);
                }
                // Basic salary is blanked only when its text is exactly "0", or when the column is
                // null; a stored value that converts to "0.00" would still be shown as is.
                if (cBasicSalary == "0")
                {
                    txt_BasicSalary.Text = "";
                }
                else
                {
                    txt_BasicSalary.Text = cBasicSalary;
                }

                // Basic Salary Effective Date
                if (ds_Empdetails.Tables[0].Rows[0]["EPayEffectDate"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["EPayEffectDate"]) != string.Empty)
                {
                    dateclientmapping = Convert.ToDateTime(ds_Empdetails.Tables[0].Rows[0]["EPayEffectDate"]);
                    // The pay effective date uses the same session date pattern.
                    txtBasicSalEffDate.Text = dateclientmapping.ToString(Convert.ToString(Session["MDateFormat"]));
                }

                //// Employee Category

                if (ds_Empdetails.Tables[0].Rows[0]["CategoryId"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["CategoryId"]) != string.Empty)
                {
                    // Category and type are selected directly by value, so the list must already
                    // hold the stored id.
                    ddlEmpCatagory.SelectedValue = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["CategoryId"]);
                }

                // Employee Category Effective Date
                if (ds_Empdetails.Tables[0].Rows[0]["CategoryEffDate"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["CategoryEffDate"]) != string.Empty)
                {
                    dateclientmapping = Convert.ToDateTime(ds_Empdetails.Tables[0].Rows[0]["CategoryEffDate"]);
                    txtEmpCatEffDate.Text = dateclientmapping.ToString(Convert.ToString(Session["MDateFormat"]));
                }

                // Employee Type

                if (ds_Empdetails.Tables[0].Rows[0]["TypeId"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["TypeId"]) != string.Empty)
                {
                    ddlEmpType.SelectedValue = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["TypeId"]);
                }

                // Employee Type Efffective Date
                if (ds_Empdetails.Tables[0].Rows[0]["TypeEffDate"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["TypeEffDate"]) != string.Empty)
                {
                    dateclientmapping = Convert.ToDateTime(ds_Empdetails.Tables[0].Rows[0]["TypeEffDate"]);
                    txtEmpTypEffDate.Text = dateclientmapping.ToString(Convert.ToString(Session["MDateFormat"]));
                }
                // Fills the leave policy list; no leave policy value from the row is selected in
                // this method.
                fillLeavePolicyddl();



                // Username
                if (ds_Empdetails.Tables[0].Rows[0]["UserName"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["UserName"]) != string.Empty)
                {
                    txt_Username.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["UserName"]);
                }
                if (ds_Empdetails.Tables[0].Rows[0]["Qual_JoiningTime"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Qual_JoiningTime"]) != string.Empty)
                {
                    txt_QualAtJoiningTime.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Qual_JoiningTime"]);
                }
                if (ds_Empdetails.Tables[0].Rows[0]["Qual_Employment"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Qual_Employment"]) != string.Empty)
                {
                    txt_QualDurEmployment.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Qual_Employment"]);
                }
                // The eligibility and exclusion flags below are read with Convert.ToBoolean and
                // applied only at the end by the matching check methods.
                if (ds_Empdetails.Tables[0].Rows[0]["OutDoorJob"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["OutDoorJob"]) != string.Empty)
                {
                    blOutOfDutyEligible = Convert.ToBoolean(ds_Empdetails.Tables[0].Rows[0]["OutDoorJob"]);
                }
                if (ds_Empdetails.Tables[0].Rows[0]["OT_Eligible"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["OT_Eligible"]) != string.Empty)
                {
                    blOTEligible = Convert.ToBoolean(ds_Empdetails.Tables[0].Rows[0]["OT_Eligible"]);
                }
                if (ds_Empdetails.Tables[0].Rows[0]["CompOff_Eligible"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["CompOff_Eligible"]) != string.Empty)
                {
                    blCompOffEligible = Convert.ToBoolean(ds_Empdetails.Tables[0].Rows[0]["CompOff_Eligible"]);
                }
                if (ds_Empdetails.Tables[0].Rows[0]["ESI_Eligible"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["ESI_Eligible"]) != string.Empty)
                {
                    blESIEligible = Convert.ToBoolean(ds_Empdetails.Tables[0].Rows[0]["ESI_Eligible"]);
                }
                if (ds_Empdetails.Tables[0].Rows[0]["PF_Eligible"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["PF_Eligible"]) != string.Empty)
                {
                    blPFEligible = Convert.ToBoolean(ds_Empdetails.Tables[0].Rows[0]["PF_Eligible"]);
                }
                if (ds_Empdetails.Tables[0].Rows[0]["Report_Exclude"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Report_Exclude"]) != string.Empty)
                {
                    blExcludeRpt = Convert.ToBoolean(ds_Empdetails.Tables[0].Rows[0]["Report_Exclude"]);
                }
                if (ds_Empdetails.Tables[0].Rows[0]["Employee_Status"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Employee_Status"]) != string.Empty)
                {
                    // An inactive employee gets the inactive-date box enabled. The activeness
                    // value is kept in ViewState for later postbacks of this page.
                    blActiveness = Convert.ToBoolean(ds_Empdetails.Tables[0].Rows[0]["Employee_Status"]);
                    if (blActiveness == false)
                    {
                        txtInActive.Enabled = true;
                    }
                    ViewState["vsBlActiveness"] = blActiveness;
                }
                // For an inactive employee with a stored inactive date, the date is shown in the
                // session format, and the same formatted text is saved in
                // ViewState["InActiveDate"].
                if (Convert.ToBoolean(ds_Empdetails.Tables[0].Rows[0]["Employee_Status"]) == false)
                {
                    if (ds_Empdetails.Tables[0].Rows[0]["InActiveDate"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["InActiveDate"]) != string.Empty)
                    {
                        DateTime dtInActiveDate = new DateTime();
                        txtInActive.Enabled = true;
                        dtInActiveDate = Convert.ToDateTime(ds_Empdetails.Tables[0].Rows[0]["InActiveDate"]);
                        txtInActive.Text = dtInActiveDate.ToString(Convert.ToString(Session["MDateFormat"]));
                        ViewState["InActiveDate"] = txtInActive.Text;

                    }
                }
                if (ds_Empdetails.Tables[0].Rows[0]["Hostel"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Hostel"]) != string.Empty)
                {
                    blhostel = Convert.ToBoolean(ds_Empdetails.Tables[0].Rows[0]["Hostel"]);
                }
                if (ds_Empdetails.Tables[0].Rows[0]["SwipeCardNo"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["SwipeCardNo"]) != string.Empty)
                {
                    txt_SwipeCardNo.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["SwipeCardNo"]);
                }
                if (ds_Empdetails.Tables[0].Rows[0]["Photo"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Photo"]) != string.Empty)
                {
                    Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Photo"]);
                }
                if (ds_Empdetails.Tables[0].Rows[0]["CustomField1"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["CustomField1"]) != string.Empty)
                {

                    // Each custom field column holds a server file path. When that file exists,
                    // the path is stored in its finalCustomefile field and hidden viewer field,
                    // and View replaces Add. When the path is set but the file is gone, Add is
                    // shown instead. A null or empty column leaves both buttons as they were.
                    if (System.IO.File.Exists(System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["CustomField1"])))
                    {
                        finalCustomefile1 = System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["CustomField1"]);
                        hdnpdfViewer1.Value = finalCustomefile1;
                        btnCustomAdd1.Visible = false;
                        btnCustomView1.Visible = true;
                    }
                    else
                    {
                        btnCustomAdd1.Visible = true;
                        btnCustomView1.Visible = false;
                    }
                }
                if (ds_Empdetails.Tables[0].Rows[0]["CustomField2"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["CustomField2"]) != string.Empty)
                {
                    // Custom field 2 follows the same exists-then-view rule as field 1.
                    if (System.IO.File.Exists(System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["CustomField2"])))
                    {
                        finalCustomefile2 = System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["CustomField2"]);
                        hdnpdfViewer2.Value = finalCustomefile2;
                        btnCustomAdd2.Visible = false;
                        btnCustomView2.Visible = true;
                    }
                    else
                    {
                        btnCustomAdd2.Visible = true;
                        btnCustomView2.Visible = false;
                    }
                }
                if (ds_Empdetails.Tables[0].Rows[0]["CustomField3"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["CustomField3"]) != string.Empty)
                {
                    // Custom field 3 follows the same rule.
                    if (System.IO.File.Exists(System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["CustomField3"])))
                    {
                        finalCustomefile3 = System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["CustomField3"]);
                        hdnpdfViewer3.Value = finalCustomefile3;
                        btnCustomAdd3.Visible = false;
                        btnCustomView3.Visible = true;
                    }
                    else
                    {
                        btnCustomAdd3.Visible = true;
                        btnCustomView3.Visible = false;
                    }
                }
                if (ds_Empdetails.Tables[0].Rows[0]["CustomField4"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["CustomField4"]) != string.Empty)
                {
                    // Custom field 4 follows the same rule.
                    if (System.IO.File.Exists(System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["CustomField4"])))
                    {
                        finalCustomefile4 = System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["CustomField4"]);
                        hdnpdfViewer4.Value = finalCustomefile4;
                        btnCustomAdd4.Visible = false;
                        btnCustomView4.Visible = true;
                    }
                    else
                    {
                        btnCustomAdd4.Visible = true;
                        btnCustomView4.Visible = false;
                    }
                }
                if (ds_Empdetails.Tables[0].Rows[0]["CustomField5"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["CustomField5"]) != string.Empty)
                {
                    // Custom field 5 follows the same rule.
                    if (System.IO.File.Exists(System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["CustomField5"])))
                    {
                        finalCustomefile5 = System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["CustomField5"]);
                        hdnpdfViewer5.Value = finalCustomefile5;
                        btnCustomAdd5.Visible = false;
                        btnCustomView5.Visible = true;
                    }
                    else
                    {
                        btnCustomAdd5.Visible = true;
                        btnCustomView5.Visible = false;
                    }
                }


                // Employee Tax Policy

                fillTaxPolicy();
                string temp1 = string.Empty;
                // The tax policy list is filled just before this. The stored policy is selected by
                // value, and with no stored policy the first item is selected.
                if (ds_Empdetails.Tables[0].Rows[0]["Tax_Policy"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Tax_Policy"]) != string.Empty)
                {
                    temp1 = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Tax_Policy"]);
                    ddl_TaxPolicy.SelectedValue = temp1;
                }
                else
                {
                    ddl_TaxPolicy.SelectedIndex = 0;
                }


                // Employee PF ESI Policy

                GetPFESIPolicy();

                // PF policy is a comma-separated list kept raw in Session["PFESI_modify"]. Only
                // the exact text "0", or an empty column, selects the first item; "0,4" goes
                // through the loop and marks each matching value, 0 and 4.
                if (ds_Empdetails.Tables[0].Rows[0]["PF_Policy"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["PF_Policy"]) != string.Empty)
                {
                    string temp2 = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["PF_Policy"]);
                    Session["PFESI_modify"] = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["PF_Policy"]);
                    if (temp2 == "0")
                    {
                        ddl_PFESI.SelectedIndex = 0;
                    }
                    else
                    {
                        string[] str3 = temp2.Split(",".ToCharArray());
                        foreach (string str3s in str3)
                        {
                            for (int j = 0; j < ddl_PFESI.Items.Count; j++)
                            {
                                if (ddl_PFESI.Items[j].Value == str3s)
                                {
                                    ddl_PFESI.Items[j].Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    ddl_PFESI.SelectedIndex = 0;
                }



                // CA

                fillConveyanceAllowvance();
                // Conveyance allowance uses the same rule: "0" or empty selects the first item,
                // otherwise each comma-separated id marks its matching item.
                if (ds_Empdetails.Tables[0].Rows[0]["CA"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["CA"]) != string.Empty)
                {
                    string temp = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["CA"]);
                    if (temp == "0")
                    {
                        ddl_CA.SelectedIndex = 0;
                    }
                    else
                    {
                        string[] str3 = temp.Split(",".ToCharArray());
                        foreach (string str4 in str3)
                        {
                            for (int j = 0; j < ddl_CA.Items.Count; j++)
                            {
                                if (ddl_CA.Items[j].Value == str4)
                                {
                                    ddl_CA.Items[j].Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    ddl_CA.SelectedIndex = 0;
                }


                // HRA
                int HRA = 0;
                if (ds_Empdetails.Tables[0].Rows[0]["HRA"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["HRA"]) != string.Empty)
                {
                    // HRA 0 checks No. Any other value checks Yes and is used as a position in
                    // dd_HRA, so HRA 2 selects the third item, and the value must be below the
                    // list's item count.
                    HRA = Convert.ToInt32(ds_Empdetails.Tables[0].Rows[0]["HRA"]);
                    if (HRA == 0)
                    {
                        rbtn_HraNo.Checked = true;
                        rbtn_Hrayes.Checked = false;
                    }
                    else
                    {
                        rbtn_Hrayes.Checked = true;
                        rbtn_HraNo.Checked = false;
                    }
                    if (rbtn_Hrayes.Checked == true)
                    {
                        dd_HRA.SelectedIndex = HRA;
                        // The client script EnableDisableDropdwon is queued to run after the page
                        // loads, only when HRA is Yes. A second registration with the same type
                        // and key would be ignored.
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "CallMyFunction", "EnableDisableDropdwon()", true);
                    }

                }

                // Mediacal Allowance
                int MA = 0;
                if (ds_Empdetails.Tables[0].Rows[0]["MedicalAlllowance"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["MedicalAlllowance"]) != string.Empty)
                {
                    // Medical allowance is read as a 16-bit number: 0 checks No and any other
                    // value checks Yes. A value outside the Int16 range would throw.
                    MA = Convert.ToInt16(ds_Empdetails.Tables[0].Rows[0]["MedicalAlllowance"]);
                    if (MA == 0)
                    {
                        rbtn_MediaclNo.Checked = true;
                        rbtn_MediaclYes.Checked = false;
                    }
                    else
                    {
                        rbtn_MediaclYes.Checked = true;
                        rbtn_MediaclNo.Checked = false;
                    }
                }
                int CEA = 0;
                if (ds_Empdetails.Tables[0].Rows[0]["CEDAllowance"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["CEDAllowance"]) != string.Empty)
                {
                    // Child education allowance uses the same 0-or-not rule and the same Int16
                    // conversion.
                    CEA = Convert.ToInt16(ds_Empdetails.Tables[0].Rows[0]["CEDAllowance"]);
                    if (CEA == 0)
                    {
                        rbtn_CEANo.Checked = true;
                        rbtn_CEAYes.Checked = false;
                    }
                    else
                    {
                        rbtn_CEAYes.Checked = true;
                        rbtn_CEANo.Checked = false;
                    }
                }
                //Current CTC
                if (ds_Empdetails.Tables[0].Rows[0]["Emp_Ctc"] != System.DBNull.Value && System.Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Emp_Ctc"]) != string.Empty)
                {
                    // Current CTC is copied as text, without formatting.
                    txtCurrentCTC.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Emp_Ctc"]);
                }

                // The collected values are applied here in every case; where a column was blank,
                // the defaults ("" or false) are still passed, unlike the text boxes above, which
                // are left untouched.
                checkGender(mygender);
                checkMstatus(mystatus2);
                checkoutdoor(blOutOfDutyEligible);
                checkCoffeligible(blCompOffEligible);
                checkOTeligible(blOTEligible);
                checkstatus(blActiveness);
                checkHostelWorker(blhostel);
                checkESIelig(blESIEligible);
                checkPFelig(blPFEligible);
                checkExclReport(blExcludeRpt);
            }
            // The DataSet is disposed only when it was non-null; the field still refers to the
            // disposed object afterwards.
            ds_Empdetails.Dispose();
        }
    }
}
