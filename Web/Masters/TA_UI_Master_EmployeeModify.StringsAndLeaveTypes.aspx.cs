/*
 * Localizes the captions of the employee modify page and builds, reads and checks a grid of
 * leave-type rows that hold the previous-year balance and leaves availed for each type.
 * LoadStrings and UserRights prepare the page. LoadLeaveTypes builds the grid into tbLeaveType and
 * caches the employee's leave types in ViewState["LeaveTypes"]. GetMaxDaysWithoutLeavePolicy,
 * GetMaxDays and ValidLeaveTypes walk that cached table and read the matching textboxes by ID, and
 * the last two also add MaxDays from the policy table in Session["Emp_Policy"]. On every request
 * LoadLeaveTypes must run before those three methods, or the textboxes and their posted values are
 * not there to read.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Resources;
using System.Globalization;
using System.Web;
using System.Drawing.Imaging;
using System.Data.SqlClient;
using BusinessAccessLayer;
using Base;

public partial class Masters_TA_UI_Master_EmployeeModify : BasePage
{
    /// <summary>
    /// Fills every caption on the page from the resource manager rm for the given culture. It only
    /// assigns Text values and reads nothing back, so calling it again is harmless.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_EntranceName.Text = rm.GetString("lbl_Entrance", ci);

        // Convert.ToString of a missing session value gives an empty string, so a missing package
        // ID falls through to the localized caption. A package ID that is present but not numeric
        // throws a FormatException in Convert.ToInt32.
        if (Convert.ToString(Session["packageID"]) != "")
        {
            if (Convert.ToInt32(Session["packageID"]) == 168)
            {
                // Only package 168 gets this fixed English caption in place of the resource
                // string.
                lbl_HostelWorker.Text = "Blocking is required";
            }
            else
            {
                lbl_HostelWorker.Text = rm.GetString("lbl_EmployeeMaster_HostelWorker", ci);
            }
        }
        else
        {
            lbl_HostelWorker.Text = rm.GetString("lbl_EmployeeMaster_HostelWorker", ci);
        }

        // Each of the following lines copies one resource key into one control, and several
        // controls share a key. For example, all four effective-date labels use
        // EmployeeMaster_BasicSal_EffectiveDate.
        lbl_AnniversaryDate.Text = rm.GetString("EmployeeMaster_AnniversaryDate", ci);
        lbl_BasicSalary.Text = rm.GetString("EmployeeMaster_BasicSalary", ci);
        lbl_BloodGroup.Text = rm.GetString("EmployeeMaster_BloodGroup", ci);
        lbl_CardNo.Text = rm.GetString("TerminalDataType_Card_No", ci);
        lbl_City.Text = rm.GetString("Masters_Generic_City", ci);
        lbl_ContactAddress.Text = rm.GetString("EmployeeMaster_ContactAddress", ci);
        lbl_Country.Text = rm.GetString("Masters_Generic_Country", ci);
        lbl_DateofBirth.Text = rm.GetString("EmployeeMaster_DateOfBirth", ci);
        lbl_DateofBirthAsPerRec.Text = rm.GetString("EmployeeMaster_DateOfBirthAsPerRecord", ci);
        lbl_DateofJoining.Text = rm.GetString("EmployeeMaster_DateOfJoining", ci);
        lbl_Designation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblDesigEffectiveDate.Text = rm.GetString("EmployeeMaster_BasicSal_EffectiveDate", ci);
        lblBasicSalEffectiveDate.Text = rm.GetString("EmployeeMaster_BasicSal_EffectiveDate", ci);
        lbl_District.Text = rm.GetString("EmployeeMaster_District", ci);
        lbl_EmailID.Text = rm.GetString("EmployeeMaster_EmailId", ci);
        lbl_EmployeeFirstName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EmployeeID.Text = rm.GetString("email_EmployeeId", ci);        
        lbl_EmployeeStatus.Text = rm.GetString("EmployeeMaster_EmployeeStatus", ci);
        lbl_FathersName.Text = rm.GetString("EmployeeMaster_FathersName", ci);
        lbl_Gender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        lbl_LastName.Text = rm.GetString("EmployeeMaster_LastName", ci);
        lbl_LeaveSanctioninguthority.Text = rm.GetString("EmployeeMaster_LeaveSanctioningAuthority", ci);
        lbl_Maritalstatus.Text = rm.GetString("EmployeeMaster_MaritalStatus", ci);
        lbl_MiddleName.Text = rm.GetString("EmployeeMaster_MiddleName", ci);
        lbl_MobileNumber.Text = rm.GetString("EmployeeMaster_MobileNumber", ci);
        lbl_MothersName.Text = rm.GetString("EmployeeMaster_MothersName", ci);
        lbl_Nationality.Text = rm.GetString("EmployeeMaster_Nationality", ci);
        lbl_NoofChildren.Text = rm.GetString("EmployeeMaster_NoOfChildren", ci);
        lbl_NoofSpouse.Text = rm.GetString("EmployeeMaster_NoOfSpouse", ci);
        lbl_PassportexpiryDate.Text = rm.GetString("EmployeeMaster_PassportExpiryDate", ci);
        lbl_PassportNo.Text = rm.GetString("EmployeeMaster_PassportNo", ci);
        lbl_PermanentAddress.Text = rm.GetString("EmployeeMaster_PermanentAddress", ci);
        lbl_PersonalMailID.Text = rm.GetString("EmployeeMaster_PersionalMailId", ci);
        lbl_PhoneNumber.Text = rm.GetString("EmployeeMaster_PhoneNumber", ci);
        lbl_Photo.Text = rm.GetString("EmployeeMaster_Photo", ci);
        lbl_PolicyName1.Text = rm.GetString("EmployeeMaster_PolicyName1", ci);
        lbl_PreviousExperience.Text = rm.GetString("EmployeeMaster_PreviousExperience", ci);
        lbl_QualifactionattheTimeofJoining.Text = rm.GetString("EmployeeMaster_QualifactionAtTheTimeOfJoining", ci);
        lbl_QualificationduringEmployment.Text = rm.GetString("EmployeeMaster_QualificationDuringEmployment", ci);
        lbl_Religion.Text = rm.GetString("EmployeeMaster_Religion", ci);
        lbl_ReportingTo.Text = rm.GetString("EmployeeMaster_ReportingTo", ci);
        lbl_State.Text = rm.GetString("Masters_Generic_State", ci);
        lbl_Transportation.Text = rm.GetString("EmployeeMaster_Transportation", ci);
        lbl_UserGroup.Text = rm.GetString("EmployeeMaster_UserGroup", ci);
        lbl_UserName.Text = rm.GetString("EmployeeMaster_UserName_AD", ci);
        lbl_VehicleNumber.Text = rm.GetString("EmployeeMaster_VehicleNumber", ci);
        lbl_VehicleType.Text = rm.GetString("EmployeeMaster_VehicleType", ci);
        lbl_VisaExpiryDate.Text = rm.GetString("EmployeeMaster_VisaExpiryDate", ci);
        lbl_VisaNo.Text = rm.GetString("EmployeeMaster_VisaNo", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lbl_HeaderEmployeeMaster.Text = rm.GetString("Masters_Employee_EmployeeMaster", ci);
        lblEmployeeMaster.Text = rm.GetString("Masters_Employee_EmployeeMaster", ci);
        lblEmployeeMaster1.Text = rm.GetString("Masters_Employee_EmployeeMaster", ci);
        lblEmployeeMaster2.Text = rm.GetString("Masters_Employee_EmployeeMaster", ci);
        lblIndicateMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lblIsFlexibleTimings.Text = rm.GetString("FlexibleTimings", ci);
        rbtnFlexibleTimingsYes.Text = rm.GetString("ShiftSetting_Yes", ci);
        rbtnFlexibleTimingsNo.Text = rm.GetString("ShiftSetting_No", ci);
        rbtn_Active.Text = rm.GetString("rbtn_EmployeeMaster_Active", ci);        
        rbtn_Female.Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        rbtn_Inactive.Text = rm.GetString("rbtn_EmployeeMaster_InActive", ci);
        rbtn_Male.Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        rbtn_Married.Text = rm.GetString("rbtn_EmployeeMaster_Married", ci);
        rbtn_Single.Text = rm.GetString("rbtn_EmployeeMaster_Single", ci);
        chk_CompOffEligible.Text = rm.GetString("chk_EmployeeMaster_CompensationOffEligible", ci);
        chk_EligibleESI.Text = rm.GetString("chk_EmployeeMaster_EligibleForESI", ci);
        chk_EligiblePF.Text = rm.GetString("chk_EmployeeMaster_EligibleForPF", ci);
        chk_OTEligible.Text = rm.GetString("EmployeeMaster_OTEligible", ci);
        chk_CompOffAndOT.Text = rm.GetString("lblOTCompOffApproval", ci);
        chk_OutdoorEmployee.Text = rm.GetString("EmployeeMaster_OutDoorEmployee", ci);
        chk_ReportsExcl.Text = rm.GetString("chk_EmployeeMaster_ExcludeFromReports", ci);
        rbtn_HostelYes.Text = rm.GetString("ShiftSetting_Yes", ci);
        rbtn_HostelNo.Text = rm.GetString("ShiftSetting_No", ci);
        // The two non-breaking spaces come before the caption of most buttons. btn_Back5 uses a
        // spaced variant, while btn_Save and the tab buttons get no prefix.
        btn_Next1.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Next", ci);
        btn_Modify.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Next2.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Next", ci);
        btn_Back1.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Back2.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Next3.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Next", ci);
        btn_Back3.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Back5.Text = "&nbsp; &nbsp; " + rm.GetString("btn_Back", ci);
        btn_Next5.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Next", ci);
        btn_Cancel5.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);
        btn_Save.Text = rm.GetString("btn_Save", ci);
        btn_Cancel3.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);
        btn_AddPolicy.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Calculate", ci);
        ImageButton3.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        ImageButton4.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);
        ButSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        ImageButton1.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);
        // There are four strips of tab buttons, one strip per panel, and each strip carries the
        // same four captions. In each strip the button named _main belongs to the panel that strip
        // sits on.
        btn_Personal_main.Text = rm.GetString("Employee_personal", ci);
        btn_Official_blur.Text = rm.GetString("Employee_official", ci);
        btn_LeavePolicy_blur.Text = rm.GetString("Employee_LeavePolicy", ci);
        btn_Others_blur.Text = rm.GetString("Employee_Others", ci);

        btn_Personal_blur.Text = rm.GetString("Employee_personal", ci);
        btn_Official_main.Text = rm.GetString("Employee_official", ci);
        btn_LeavePolicy_blur1.Text = rm.GetString("Employee_LeavePolicy", ci);
        btn_Others_blur1.Text = rm.GetString("Employee_Others", ci);

        btn_Personal_blur1.Text = rm.GetString("Employee_personal", ci);
        btn_Official_blur1.Text = rm.GetString("Employee_official", ci);
        btn_LeavePolicy_main.Text = rm.GetString("Employee_LeavePolicy", ci);
        btn_Others_blur2.Text = rm.GetString("Employee_Others", ci);

        btn_Personal_blur2.Text = rm.GetString("Employee_personal", ci);
        btn_Official_blur2.Text = rm.GetString("Employee_official", ci);
        btn_LeavePolicy_blur2.Text = rm.GetString("Employee_LeavePolicy", ci);
        btn_Others_main.Text = rm.GetString("Employee_Others", ci);

        // These indexes require the markup to supply the items beforehand. ddl_VehicleType needs
        // three items and each other list needs at least one, or an ArgumentOutOfRangeException is
        // thrown. Only the first "Select" entry is relabelled in these lists.
        ddl_VehicleType.Items[0].Text = rm.GetString("Select", ci);
        ddl_VehicleType.Items[1].Text = rm.GetString("VehicleType_TwoWheeler", ci);
        ddl_VehicleType.Items[2].Text = rm.GetString("VehicleType_FourWheeler", ci);       
        ddl_Country.Items[0].Text = rm.GetString("Select", ci);
        ddl_State.Items[0].Text = rm.GetString("Select", ci);
        ddl_City.Items[0].Text = rm.GetString("Select", ci);
        ddl_LeavePolicy.Items[0].Text = rm.GetString("Select", ci);
        ddl_Designation.Items[0].Text = rm.GetString("Select", ci);
        ddl_ReportingTo.Items[0].Text = rm.GetString("Select", ci);
        ddl_LeaveSancAuthority.Items[0].Text = rm.GetString("Select", ci);
        ddl_BusRouteNo.Items[0].Text = rm.GetString("Select", ci);

        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        lblEmpCategory.Text = rm.GetString("lblEmpCategory", ci);
        lblEmpType.Text = rm.GetString("lblEmpType", ci);

        lblEmpTypEffDate.Text = rm.GetString("EmployeeMaster_BasicSal_EffectiveDate", ci);
        lblEmpCatEffDate.Text = rm.GetString("EmployeeMaster_BasicSal_EffectiveDate", ci);
        Button1.Text = "&nbsp;&nbsp;" + rm.GetString("Caption_ViewQuota", ci);
        lblEffectiveDateLeve.Text = rm.GetString("Caption_EffectiveDateForLevel", ci);
        lbl_Personal.Text = rm.GetString("Employee_personal", ci);
        lbl_Others.Text = rm.GetString("Employee_Others", ci);
        lbl_Official.Text = rm.GetString("Employee_official", ci);
        lbl_LeavePolicy.Text = rm.GetString("Employee_LeavePolicy", ci);
        lbl_Mandatory.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lblIsActiveDate.Text = rm.GetString("lbl_InActiveDate", ci);

        lblMobileClock.Text = rm.GetString("lblMobileClock", ci);
        // The chained assignment gives the SMS radio buttons the same Yes and No captions as the
        // mobile clock radio buttons.
        rbtnSMSEnable.Text = rbtnMobileClockYes.Text = rm.GetString("rbtnMobileClockYes", ci);
        rbtnSMSDisable.Text = rbtnMobileClockNo.Text = rm.GetString("rbtnMobileClockNo", ci);

        lblSMSEnableDisable.Text = rm.GetString("lblSMSEnableDisable", ci);
    }

    /// <summary>
    /// Sends the user away unless their group holds the "modifyPrv" right for entry 18. A missing
    /// userGroup_Id converts to 0 and is checked the same way.
    /// </summary>
    private void UserRights()
    {        
        ds_Checkuser = objCheckUser.checkRights(18, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            // Response.Redirect with one argument ends the response, so no later page code runs
            // for a user without the right.
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    /// <summary>
    /// Builds the leave-type grid: a header row, then one row per leave type with a name label and
    /// two numeric textboxes. Any exception is shown through Message and not rethrown, which can
    /// leave the grid partly built. It reads the ci member, not a parameter.
    /// </summary>
    public void LoadLeaveTypes()
    {
        try
        {
            string strLType = rm.GetString("lbl_leavetype", ci);
            string strBalance = rm.GetString("Master_Employee_PreviousYearBalance", ci);
            string strAvailed = rm.GetString("Master_Employee_NoOffLeaveTaken", ci);
            string strAvailedTooltip = rm.GetString("Master_Employee_NoOffLeaveTaken_ToolTip", ci);

            // The first request builds the grid from the employee's saved data. Postbacks build it
            // again from the general list of leave types, because dynamic controls must be
            // recreated with the same IDs before ASP.NET can restore their posted values.
            if (!IsPostBack)
            {
                // This loads the leave types for the current employee and year setting together
                // with their saved balance and availed values.
                dsLoadLeavetypes = objEmployee.FillLeaveTypesforEmployee(intEmpid, intYearSettingsId);
                // The cached table drives later row lookups on postback, so the three reading
                // methods depend on this first-request load. On a postback this key is not
                // refreshed.
                ViewState["LeaveTypes"] = dsLoadLeavetypes.Tables[0];

                // Only the first row's Emp_LeaveType_Id is tested. A result whose first ID is 0 or
                // less is treated as "no leave types" and no grid is built.
                if (dsLoadLeavetypes.Tables[0].Rows.Count > 0 && Convert.ToInt32(dsLoadLeavetypes.Tables[0].Rows[0]["Emp_LeaveType_Id"]) > 0)
                {
                    //- Create Table Heading

                    tbLeaveType.CssClass = "table das-table1 TableWidth";

                    TableHeaderRow htr = new TableHeaderRow();
                    htr.Attributes.Add("class", "row");

                    TableHeaderCell hlType = new TableHeaderCell();
                    hlType.Attributes.Add("class", "col-md-4 empheader");
                    hlType.Text = strLType;
                    hlType.Wrap = true;
                    htr.Cells.Add(hlType);

                    TableHeaderCell hPreBalance = new TableHeaderCell();
                    hPreBalance.Attributes.Add("class", "col-md-4 empheader");
                    hPreBalance.Wrap = true;
                    hPreBalance.Text = strBalance;
                    htr.Cells.Add(hPreBalance);

                    TableHeaderCell hNoLeaveAvailed = new TableHeaderCell();
                    hNoLeaveAvailed.Attributes.Add("class", "col-md-4 empheader");
                    hNoLeaveAvailed.Wrap = true;
                    hNoLeaveAvailed.Text = strAvailed;
                    htr.Cells.Add(hNoLeaveAvailed);

                    tbLeaveType.Rows.Add(htr);

                    // On the first request the grid is attached only when Session["Demo"] is set
                    // and is not "Express". If it is not attached, its controls are not rendered
                    // on that request.
                    if (Session["Demo"] != null && Convert.ToString(Session["Demo"]) != "Express")
                        phLeaveTypes.Controls.Add(tbLeaveType);

                    int _count = 1;
                    foreach (DataRow dr in dsLoadLeavetypes.Tables[0].Rows)
                    {
                        TableRow TableRow=new TableRow();
                        TableRow.Attributes.Add("class", "row form-group");

                        TableCell TableCell1 = new TableCell();
                        TableCell1.Attributes.Add("class", "col-md-4");
                        Label lbl = new Label();
                        // The label ID is the bare leave-type ID. The textbox IDs below add a
                        // fixed prefix to the same ID, and the reading methods search for those
                        // exact IDs.
                        lbl.ID = Convert.ToString(dr["Emp_LeaveType_Id"]);
                        lbl.Text = Convert.ToString(dr["LeaveType"]);
                        TableCell1.Controls.Add(lbl);
                        TableRow.Cells.Add(TableCell1);

                        TableCell TableCell2 = new TableCell();
                        TableCell2.Attributes.Add("class", "col-md-4");
                        TextBox txt1 = new TextBox();
                        txt1.ID = "txtPreviousYearBalance" + Convert.ToInt32(dr["Emp_LeaveType_Id"]);
                        // The saved value fills the textbox only on the first request. The
                        // postback branch leaves Text unset so the posted value wins.
                        txt1.Text = Convert.ToString(dr["PreviousYearBalance"]);
                        // Keystrokes and change events go through page-level script functions, and
                        // returning false from the paste, copy and drop handlers blocks those
                        // actions in the browser.
                        txt1.Attributes.Add("onkeypress", "return number_dot_Without_Dollar(event,this);");
                        txt1.Attributes.Add("onchange", "return onChangeHalfDay(this);");
                        txt1.Attributes.Add("onpaste", "return false;");
                        txt1.Attributes.Add("oncopy", "return false;");
                        txt1.Attributes.Add("ondrop", "return false;");
                        txt1.Attributes.Add("class", "form-control");
                        // Four characters allow values such as "12.5" or "99.5", but not "100.5".
                        txt1.MaxLength = 4;
                        TableCell2.Controls.Add(txt1);
                        TableRow.Cells.Add(TableCell2);

                        TableCell TableCell3 = new TableCell();
                        TableCell3.Attributes.Add("class", "col-md-4");
                        TextBox txt2 = new TextBox();
                        txt2.ID = "txtNoOffLeaveAvailed" + Convert.ToInt32(dr["Emp_LeaveType_Id"]);
                        txt2.Text = Convert.ToString(dr["NoOffLeaveAvailed"]);
                        txt2.Attributes.Add("onkeypress", "return number_dot_Without_Dollar(event,this);");
                        txt2.Attributes.Add("onchange", "return onChangeHalfDay(this);");
                        txt2.Attributes.Add("onpaste", "return false;");
                        txt2.Attributes.Add("oncopy", "return false;");
                        txt2.Attributes.Add("ondrop", "return false;");
                        txt2.Attributes.Add("class", "form-control");
                        txt2.MaxLength = 4;
                        // Only the availed column carries a tooltip.
                        txt2.ToolTip = strAvailedTooltip;
                        TableCell3.Controls.Add(txt2);
                        TableRow.Cells.Add(TableCell3);

                        tbLeaveType.Rows.Add(TableRow);
                        _count++;
                    }
                }
            }
            else if (IsPostBack)
            {                
                // The postback rebuild reads the leave types for the year setting alone, with no
                // employee ID. Its IDs must match the cached first-request table row for row, or
                // the later FindControl lookups return null.
                dsLoadLeavetypes = objEmployee.LoadLeaveType(intYearSettingsId);
                //- Create Table Heading
                if (dsLoadLeavetypes.Tables.Count > 0 && dsLoadLeavetypes.Tables[0].Rows.Count > 0 && Convert.ToInt32(dsLoadLeavetypes.Tables[0].Rows[0]["Emp_LeaveType_Id"]) > 0)
                {                    

                    tbLeaveType.CssClass = "table das-table1 TableWidth";

                    TableHeaderRow htr = new TableHeaderRow();
                    htr.Attributes.Add("class", "row");

                    TableHeaderCell hlType = new TableHeaderCell();
                    hlType.Attributes.Add("class", "col-md-4 empheader");
                    hlType.Wrap = true;
                    hlType.Text = strLType;
                    hlType.Wrap = true;
                    htr.Cells.Add(hlType);

                    TableHeaderCell hPreBalance = new TableHeaderCell();
                    hPreBalance.Wrap = true;
                    hPreBalance.Attributes.Add("class", "col-md-4 empheader");
                    hPreBalance.Text = strBalance;
                    htr.Cells.Add(hPreBalance);

                    TableHeaderCell hNoLeaveAvailed = new TableHeaderCell();
                    hNoLeaveAvailed.Attributes.Add("class", "col-md-4 empheader");
                    hNoLeaveAvailed.Text = strAvailed;
                    hNoLeaveAvailed.Wrap = true;
                    htr.Cells.Add(hNoLeaveAvailed);                    

                    tbLeaveType.Rows.Add(htr);

                    // Here the grid is attached with no Demo check, so on postback it is always
                    // added to the placeholder.
                    phLeaveTypes.Controls.Add(tbLeaveType);

                    int _count = 1;
                    foreach (DataRow dr in dsLoadLeavetypes.Tables[0].Rows)
                    {
                        TableRow TableRow = new TableRow();
                        TableRow.Attributes.Add("class", "row form-group");

                        TableCell TableCell1 = new TableCell();
                        TableCell1.Attributes.Add("class", "col-md-4");
                        Label lbl = new Label();
                        lbl.ID = Convert.ToString(dr["Emp_LeaveType_Id"]);
                        lbl.Text = Convert.ToString(dr["LeaveType"]);
                        TableCell1.Controls.Add(lbl);
                        TableRow.Cells.Add(TableCell1);

                        TableCell TableCell2 = new TableCell();
                        TableCell2.Attributes.Add("class", "col-md-4");
                        TextBox txt1 = new TextBox();
                        // No Text is assigned here. After this call the control takes its value
                        // from the posted form data, so the user's edits survive the rebuild.
                        txt1.ID = "txtPreviousYearBalance" + Convert.ToInt32(dr["Emp_LeaveType_Id"]);
                        txt1.Attributes.Add("onkeypress", "return number_dot_Without_Dollar(event,this);");
                        txt1.Attributes.Add("onchange", "return onChangeHalfDay(this);");
                        txt1.Attributes.Add("onpaste", "return false;");
                        txt1.Attributes.Add("oncopy", "return false;");
                        txt1.Attributes.Add("ondrop", "return false;");
                        txt1.Attributes.Add("class", "form-control");
                        txt1.MaxLength = 4;                        
                        TableCell2.Controls.Add(txt1);
                        TableRow.Cells.Add(TableCell2);

                        TableCell TableCell3 = new TableCell();
                        TableCell3.Attributes.Add("class", "col-md-4");
                        TextBox txt2 = new TextBox();
                        txt2.ID = "txtNoOffLeaveAvailed" + Convert.ToInt32(dr["Emp_LeaveType_Id"]);
                        txt2.Attributes.Add("onkeypress", "return number_dot_Without_Dollar(event,this);");
                        txt2.Attributes.Add("onchange", "return onChangeHalfDay(this);");
                        txt2.Attributes.Add("onpaste", "return false;");
                        txt2.Attributes.Add("oncopy", "return false;");
                        txt2.Attributes.Add("ondrop", "return false;");
                        txt2.Attributes.Add("class", "form-control");
                        txt2.MaxLength = 4;
                        txt2.ToolTip = strAvailedTooltip;
                        TableCell3.Controls.Add(txt2);
                        TableRow.Cells.Add(TableCell3);

                        tbLeaveType.Rows.Add(TableRow);

                        _count++;
                    }
                }
            }
        }
        catch (Exception Ex)
        {
            // Only the exception text reaches the user, and processing of the request continues.
            Message(Ex.Message);
        }
    }

    /// <summary>
    /// Returns one row per cached leave type that holds the balance minus availed from the grid,
    /// with no policy days added. For example, balance "10" and availed "3" give MaxVal 7.
    /// </summary>
    public System.Data.DataTable GetMaxDaysWithoutLeavePolicy()
    {
        decimal maxval = 00;
        // Both columns are added by name only, so they are string columns and the numbers are
        // stored as their text form.
        DataTable dtMax = new DataTable();
        dtMax.Columns.Add("LeaveTypeId");
        dtMax.Columns.Add("MaxVal");
        // If the cache or the grid is missing, the result is an empty table that still has both
        // columns.
        if (ViewState["LeaveTypes"] != null && tbLeaveType.Rows.Count > 0)
        {
            DataTable dt1 = new DataTable();
            dt1 = (DataTable)ViewState["LeaveTypes"];

            TextBox txtBalance = new TextBox();
            TextBox txtAvailed = new TextBox();

            if (dt1.Rows.Count > 0)
            {
                decimal balance = 0;
                decimal availed = 0;
                int _count = 1;
                foreach (DataRow dr in dt1.Rows)
                {
                    balance = 0;
                    availed = 0;
                    // The textboxes are found by their generated IDs through row 1 of the grid,
                    // which is the first data row after the header. That row must exist, or
                    // indexing throws.
                    txtBalance = (TextBox)tbLeaveType.Rows[_count].FindControl("txtPreviousYearBalance" + Convert.ToInt32(dr["Emp_LeaveType_Id"]));
                    txtAvailed = (TextBox)tbLeaveType.Rows[_count].FindControl("txtNoOffLeaveAvailed" + Convert.ToInt32(dr["Emp_LeaveType_Id"]));

                    // An empty or missing box counts as 0. Text that is not numeric makes
                    // Convert.ToDecimal throw, and this method does not catch it.
                    if (txtBalance != null && txtBalance.Text.Trim() != string.Empty)
                        balance = Convert.ToDecimal(txtBalance.Text.Trim());

                    if (txtAvailed != null && txtAvailed.Text.Trim() != string.Empty)
                        availed = Convert.ToDecimal(txtAvailed.Text.Trim());

                    // The result can be negative. For example, balance 2 and availed 5 give -3.
                    maxval = Convert.ToDecimal((balance - availed));
                    DataRow drMax = dtMax.NewRow();
                    drMax["LeaveTypeId"] = Convert.ToInt32(dr["Emp_LeaveType_Id"]);
                    drMax["MaxVal"] = maxval;
                    dtMax.Rows.Add(drMax);
                    
                }
            }
        }

        return dtMax;
    }

    /// <summary>
    /// Returns the balance minus availed for one leave type, plus every non-empty MaxDays value for
    /// that type in Session["Emp_Policy"]. It returns -1 when the cache or grid is missing or no
    /// cached row has this ID.
    /// </summary>
    public decimal GetMaxDays(int LeaveTypeId)
    {
        // -1 is the "not found" result. A real value, including a real -1, replaces it through
        // BalVal.
        decimal maxval = (-1);
        decimal BalVal = (-1);
        if (ViewState["LeaveTypes"] != null && tbLeaveType.Rows.Count > 0)
        {
            DataTable dt1 = new DataTable();
            dt1 = (DataTable)ViewState["LeaveTypes"];

            TextBox txtBalance = new TextBox();
            TextBox txtAvailed = new TextBox();

            if (dt1.Rows.Count > 0)
            {
                decimal balance = 0;
                decimal availed = 0;
                int _count = 1;

                // The ID is quoted in the filter expression. DataTable.Select converts the quoted
                // text to match the column's type before comparing.
                DataRow[] LevArr = dt1.Select("Emp_LeaveType_Id='" + LeaveTypeId + "'");

                foreach (DataRow dr in LevArr)
                {
                    balance = 0;
                    availed = 0;
                    txtBalance = (TextBox)tbLeaveType.Rows[_count].FindControl("txtPreviousYearBalance" + Convert.ToInt32(dr["Emp_LeaveType_Id"]));
                    txtAvailed = (TextBox)tbLeaveType.Rows[_count].FindControl("txtNoOffLeaveAvailed" + Convert.ToInt32(dr["Emp_LeaveType_Id"]));

                    if (txtBalance != null && txtBalance.Text.Trim() != string.Empty)
                        balance = Convert.ToDecimal(txtBalance.Text.Trim());

                    if (txtAvailed != null && txtAvailed.Text.Trim() != string.Empty)
                        availed = Convert.ToDecimal(txtAvailed.Text.Trim());

                    // Example: balance 10 and availed 3 give 7. Policy rows with MaxDays 12 then
                    // make the result 19.
                    BalVal = Convert.ToDecimal((balance - availed));

                    // Policy days are added only when the session holds a policy table. Without
                    // one, the result is just balance minus availed.
                    if (Session["Emp_Policy"] != null)
                    {
                        DataTable dtPolicyDataTable = (DataTable)Session["Emp_Policy"];
                        DataRow[] PolicyArr = dtPolicyDataTable.Select("LeaveTypeId=" + Convert.ToInt32(dr["Emp_LeaveType_Id"]));

                        foreach (DataRow drPolicy in PolicyArr)
                        {
                            // Empty MaxDays values are skipped, and each matching policy row adds
                            // its own days to the total.
                            if (Convert.ToString(drPolicy["MaxDays"]) != string.Empty)
                                BalVal = BalVal + Convert.ToDecimal(drPolicy["MaxDays"]);
                        }
                    }
                }
            }
        }
        // If more than one cached row matches, the last row's total is returned.
        maxval = BalVal;
        return maxval;
    }

    /// <summary>
    /// Checks that, for every leave type, the days availed do not exceed the previous-year balance
    /// plus policy days. It also records in session state whether any positive balance was entered
    /// and the limit it last compared against.
    /// </summary>
    public bool ValidLeaveTypes()
    {
        // This is reset on each call, so a "1" reflects only the current grid contents.
        Session["PreviousYearCount"] = "0";
        bool _ret = true;
        if (ViewState["LeaveTypes"] != null && tbLeaveType.Rows.Count > 0)
        {
            DataTable dt1 = new DataTable();
            dt1 = (DataTable)ViewState["LeaveTypes"];

            TextBox txtBalance = new TextBox();
            TextBox txtAvailed = new TextBox();            

            if (dt1.Rows.Count > 0)
            {
                decimal balance = 0;
                decimal availed = 0;
                int _count = 1;
                foreach (DataRow dr in dt1.Rows)
                {
                    balance = 0;
                    availed = 0;
                    txtBalance = (TextBox)tbLeaveType.Rows[_count].FindControl("txtPreviousYearBalance" + Convert.ToInt32(dr["Emp_LeaveType_Id"]));
                    txtAvailed = (TextBox)tbLeaveType.Rows[_count].FindControl("txtNoOffLeaveAvailed" + Convert.ToInt32(dr["Emp_LeaveType_Id"]));

                    // Only a balance above 0 counts. A blank, zero or negative balance stays at 0
                    // and does not set PreviousYearCount. Text that is not numeric throws here.
                    if (txtBalance != null && txtBalance.Text.Trim() != string.Empty && Convert.ToDecimal(txtBalance.Text)>0)
                    {
                        balance = Convert.ToDecimal(txtBalance.Text.Trim());
                        Session["PreviousYearCount"] = "1";
                    }

                    if (txtAvailed != null && txtAvailed.Text.Trim() != string.Empty)
                        availed = Convert.ToDecimal(txtAvailed.Text.Trim());

                    // Unlike the other two methods, availed is not subtracted from the limit. It
                    // is compared against the limit below.
                    decimal maxval = Convert.ToDecimal(balance);
                    
                    // Policy days are added only when a policy table is in session and the hidden
                    // field holds a real value. An empty value or the script text "undefined"
                    // means no policy is chosen.
                    string hfPolicy = hdf_Policy.Value;
                    if (Session["Emp_Policy"] != null && hfPolicy != "" && hfPolicy != "undefined")
                    {
                        DataTable dtPolicyDataTable = (DataTable)Session["Emp_Policy"];
                        DataRow[] PolicyArr = dtPolicyDataTable.Select("LeaveTypeId=" + Convert.ToInt32(dr["Emp_LeaveType_Id"]));

                        foreach (DataRow drPolicy in PolicyArr)
                        {
                            if (Convert.ToString(drPolicy["MaxDays"]) != string.Empty)
                                maxval = maxval + Convert.ToDecimal(drPolicy["MaxDays"]);
                        }
                    }
                    // This is overwritten for each leave type. After a failure it holds the limit
                    // of the failing type, and after success it holds the limit of the last type
                    // checked.
                    Session["MaxVal"] = maxval;
                    // Example: balance 5 with policy MaxDays 2 gives a limit of 7, so 8 availed
                    // fails and returns at once, while 7 passes. Leave types after a failing one
                    // are not checked.
                    if (availed > maxval)
                    {
                        return false;
                    }
                    else
                        _ret = true;
                }
            }
        }

        // Also true when the cache or grid is missing, so nothing to check counts as valid.
        return _ret;
    }
}
