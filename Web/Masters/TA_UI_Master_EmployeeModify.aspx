<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_EmployeeModify.aspx.cs" Inherits="Masters_TA_UI_Master_EmployeeModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/Ta_uc_OrganizationLevels_Modify.ascx" TagName="OrganizationLevelsModify" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript" src="TA_UI_Master_Employee.js"></script>
    <uc:OrganizationLevelsModify ID="ucOrganizationLevelModify" runat="server" />
    <asp:Label ID="ButSave" runat="server" />
    <asp:Button ID="Button1" runat="server" />
    <div id="DivLeavePolicy" runat="server"></div>
    <div id="DivMobileSMS" runat="server"></div>
    <div id="DivOfficial" runat="server"></div>
    <div id="DivOthers" runat="server"></div>
    <div id="DivPayrollPolicy" runat="server"></div>
    <asp:HiddenField ID="HdnEmployeeMaster" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:LinkButton ID="ImageButton1" runat="server" OnClick="btn_Cancel_Click" />
    <asp:LinkButton ID="ImageButton3" runat="server" OnClick="btn_Modify_Click" />
    <asp:LinkButton ID="ImageButton4" runat="server" OnClick="btn_Cancel_Click" />
    <div id="PH_Payroll" runat="server"></div>
    <asp:Button ID="btnCustomAdd1" runat="server" OnClick="btnCustomAdd1_Click" />
    <asp:Button ID="btnCustomAdd2" runat="server" OnClick="btnCustomAdd2_Click" />
    <asp:Button ID="btnCustomAdd3" runat="server" OnClick="btnCustomAdd3_Click" />
    <asp:Button ID="btnCustomAdd4" runat="server" OnClick="btnCustomAdd4_Click" />
    <asp:Button ID="btnCustomAdd5" runat="server" OnClick="btnCustomAdd5_Click" />
    <asp:Button ID="btnCustomView1" runat="server" OnClick="btnCustomView1_Click" />
    <asp:Button ID="btnCustomView2" runat="server" OnClick="btnCustomView2_Click" />
    <asp:Button ID="btnCustomView3" runat="server" OnClick="btnCustomView3_Click" />
    <asp:Button ID="btnCustomView4" runat="server" OnClick="btnCustomView4_Click" />
    <asp:Button ID="btnCustomView5" runat="server" OnClick="btnCustomView5_Click" />
    <asp:Button ID="btnDeleteDoc1" runat="server" />
    <asp:Button ID="btn_AddPolicy" runat="server" OnClientClick="return employeeAddPolicy(EmpID);" />
    <asp:Button ID="btn_Back1" runat="server" />
    <asp:Button ID="btn_Back2" runat="server" />
    <asp:Button ID="btn_Back3" runat="server" />
    <asp:Button ID="btn_Back5" runat="server" />
    <asp:Button ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
    <asp:Button ID="btn_Cancel3" runat="server" />
    <asp:Button ID="btn_Cancel5" runat="server" />
    <asp:Button ID="btn_LeavePolicy_blur" runat="server" />
    <asp:Button ID="btn_LeavePolicy_blur1" runat="server" />
    <asp:Button ID="btn_LeavePolicy_blur2" runat="server" />
    <asp:Button ID="btn_LeavePolicy_main" runat="server" />
    <asp:Button ID="btn_Modify" runat="server" OnClick="btn_Modify_Click" />
    <asp:Button ID="btn_Next1" runat="server" />
    <asp:Button ID="btn_Next2" runat="server" />
    <asp:Button ID="btn_Next3" runat="server" />
    <asp:Button ID="btn_Next5" runat="server" />
    <asp:Button ID="btn_Official_blur" runat="server" />
    <asp:Button ID="btn_Official_blur1" runat="server" />
    <asp:Button ID="btn_Official_blur2" runat="server" />
    <asp:Button ID="btn_Official_main" runat="server" />
    <asp:Button ID="btn_Others_blur" runat="server" />
    <asp:Button ID="btn_Others_blur1" runat="server" />
    <asp:Button ID="btn_Others_blur2" runat="server" />
    <asp:Button ID="btn_Others_main" runat="server" />
    <asp:Button ID="btn_Personal_blur" runat="server" />
    <asp:Button ID="btn_Personal_blur1" runat="server" />
    <asp:Button ID="btn_Personal_blur2" runat="server" />
    <asp:Button ID="btn_Personal_main" runat="server" />
    <asp:Button ID="btn_Save" runat="server" />
    <asp:Button ID="btn_View" runat="server" />
    <asp:CheckBox ID="chk_CompOffAndOT" runat="server" />
    <asp:CheckBox ID="chk_CompOffEligible" runat="server" />
    <asp:CheckBox ID="chk_EligibleESI" runat="server" />
    <asp:CheckBox ID="chk_EligiblePF" runat="server" />
    <asp:CheckBox ID="chk_IsVisaRemindReq" runat="server" />
    <asp:CheckBox ID="chk_IspassportRemindReq" runat="server" />
    <asp:CheckBox ID="chk_OTEligible" runat="server" />
    <asp:CheckBox ID="chk_OutdoorEmployee" runat="server" />
    <asp:CheckBox ID="chk_ReportsExcl" runat="server" />
    <asp:DropDownList ID="dd_HRA" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList>
    <asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList>
    <asp:DropDownList ID="ddlReligion" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList>
    <asp:DropDownList ID="ddl_BusRouteNo" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList>
    <asp:DropDownList ID="ddl_CA" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList>
    <asp:DropDownList ID="ddl_City" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList>
    <asp:DropDownList ID="ddl_Country" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList>
    <asp:DropDownList ID="ddl_Designation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="-Select-" Text="-Select-" /></asp:DropDownList>
    <asp:DropDownList ID="ddl_EntranceName" runat="server" />
    <asp:DropDownList ID="ddl_LeavePolicy" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="-Select-" Text="-Select-" /></asp:DropDownList>
    <asp:DropDownList ID="ddl_LeaveSancAuthority" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList>
    <asp:DropDownList ID="ddl_PFESI" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList>
    <asp:DropDownList ID="ddl_ReportingTo" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList>
    <asp:DropDownList ID="ddl_State" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList>
    <asp:DropDownList ID="ddl_TaxPolicy" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="-Select-" Text="-Select-" /></asp:DropDownList>
    <asp:DropDownList ID="ddl_UserGroup" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList>
    <asp:DropDownList ID="ddl_VehicleType" runat="server"><asp:ListItem Value="0" /><asp:ListItem Value="Two Wheeler" /><asp:ListItem Value="Four Wheeler" /></asp:DropDownList>
    <div id="divLabelFlexible" runat="server"></div>
    <div id="divLeavePolicyDuration" runat="server"></div>
    <div id="divPenalty" runat="server"></div>
    <div id="divRadioFlexibleTimings" runat="server"></div>
    <div id="div_Leavepolicy" runat="server"></div>
    <div id="divddlEntrance" runat="server"></div>
    <div id="divlblEntrance" runat="server"></div>
    <asp:FileUpload ID="fup_Photo" runat="server" />
    <asp:HiddenField ID="hdfPass" runat="server" />
    <asp:HiddenField ID="hdf_EmpID" runat="server" />
    <asp:HiddenField ID="hdf_Levelalert1" runat="server" />
    <asp:HiddenField ID="hdf_PolVal" runat="server" />
    <asp:HiddenField ID="hdf_Policy" runat="server" />
    <asp:HiddenField ID="hdf_PolicyID" runat="server" />
    <asp:HiddenField ID="hdf_PolicyName" runat="server" />
    <asp:HiddenField ID="hdf_RowsMod" runat="server" />
    <asp:HiddenField ID="hdf_controlID" runat="server" />
    <asp:HiddenField ID="hdf_orgLevel" runat="server" />
    <asp:HiddenField ID="hdnDeleteDocURL" runat="server" />
    <asp:HiddenField ID="hdnpdfViewer1" runat="server" />
    <asp:HiddenField ID="hdnpdfViewer2" runat="server" />
    <asp:HiddenField ID="hdnpdfViewer3" runat="server" />
    <asp:HiddenField ID="hdnpdfViewer4" runat="server" />
    <asp:HiddenField ID="hdnpdfViewer5" runat="server" />
    <asp:HiddenField ID="hidEmpDesg" runat="server" />
    <asp:HiddenField ID="hid_Children" runat="server" />
    <asp:HiddenField ID="hid_Spouse" runat="server" />
    <asp:Image ID="img_Photo" runat="server" />
    <asp:Label ID="lblBasicSalEffectiveDate" runat="server" />
    <asp:Label ID="lblCustomField1" runat="server" />
    <asp:Label ID="lblCustomField2" runat="server" />
    <asp:Label ID="lblCustomField3" runat="server" />
    <asp:Label ID="lblCustomField4" runat="server" />
    <asp:Label ID="lblCustomField5" runat="server" />
    <asp:Label ID="lblDesigEffectiveDate" runat="server" />
    <asp:Label ID="lblEffectiveDateLeve" runat="server" />
    <asp:Label ID="lblEmpCatEffDate" runat="server" />
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:Label ID="lblEmpTypEffDate" runat="server" />
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:Label ID="lblEmployeeMaster" runat="server" />
    <asp:Label ID="lblEmployeeMaster1" runat="server" />
    <asp:Label ID="lblEmployeeMaster2" runat="server" />
    <asp:Label ID="lblIndicateMandatoryFields" runat="server" />
    <asp:Label ID="lblIsActiveDate" runat="server" />
    <asp:Label ID="lblIsFlexibleTimings" runat="server" />
    <asp:Label ID="lblMobileClock" runat="server" />
    <asp:Label ID="lblSMSEnableDisable" runat="server" />
    <asp:Label ID="lbl_AnniversaryDate" runat="server" />
    <asp:Label ID="lbl_BasicSalary" runat="server" />
    <asp:Label ID="lbl_BloodGroup" runat="server" />
    <asp:Label ID="lbl_CardNo" runat="server" />
    <asp:Label ID="lbl_City" runat="server" />
    <asp:Label ID="lbl_ContactAddress" runat="server" />
    <asp:Label ID="lbl_Country" runat="server" />
    <asp:Label ID="lbl_DateofBirth" runat="server" />
    <asp:Label ID="lbl_DateofBirthAsPerRec" runat="server" />
    <asp:Label ID="lbl_DateofJoining" runat="server" />
    <asp:Label ID="lbl_Designation" runat="server" />
    <asp:Label ID="lbl_District" runat="server" />
    <asp:Label ID="lbl_EmailID" runat="server" />
    <asp:Label ID="lbl_EmployeeFirstName" runat="server" />
    <asp:Label ID="lbl_EmployeeID" runat="server" />
    <asp:Label ID="lbl_EmployeeStatus" runat="server" />
    <asp:Label ID="lbl_EntranceName" runat="server" />
    <asp:Label ID="lbl_FathersName" runat="server" />
    <asp:Label ID="lbl_Gender" runat="server" />
    <asp:Label ID="lbl_HeaderEmployeeMaster" runat="server" />
    <asp:Label ID="lbl_HostelWorker" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:Label ID="lbl_LastName" runat="server" />
    <asp:Label ID="lbl_LeavePolicy" runat="server" />
    <asp:Label ID="lbl_LeaveSanctioninguthority" runat="server" />
    <asp:Label ID="lbl_Mandatory" runat="server" />
    <asp:Label ID="lbl_Maritalstatus" runat="server" />
    <asp:Label ID="lbl_MiddleName" runat="server" />
    <asp:Label ID="lbl_MobileNumber" runat="server" />
    <asp:Label ID="lbl_MothersName" runat="server" />
    <asp:Label ID="lbl_Nationality" runat="server" />
    <asp:Label ID="lbl_NoofChildren" runat="server" />
    <asp:Label ID="lbl_NoofSpouse" runat="server" />
    <asp:Label ID="lbl_Official" runat="server" />
    <asp:Label ID="lbl_Others" runat="server" />
    <asp:Label ID="lbl_PassportNo" runat="server" />
    <asp:Label ID="lbl_PassportexpiryDate" runat="server" />
    <asp:Label ID="lbl_PermanentAddress" runat="server" />
    <asp:Label ID="lbl_Personal" runat="server" />
    <asp:Label ID="lbl_PersonalMailID" runat="server" />
    <asp:Label ID="lbl_PhoneNumber" runat="server" />
    <asp:Label ID="lbl_Photo" runat="server" />
    <asp:Label ID="lbl_PolicyName1" runat="server" />
    <asp:Label ID="lbl_PreviousExperience" runat="server" />
    <asp:Label ID="lbl_QualifactionattheTimeofJoining" runat="server" />
    <asp:Label ID="lbl_QualificationduringEmployment" runat="server" />
    <asp:Label ID="lbl_Religion" runat="server" />
    <asp:Label ID="lbl_ReportingTo" runat="server" />
    <asp:Label ID="lbl_State" runat="server" />
    <asp:Label ID="lbl_Transportation" runat="server" />
    <asp:Label ID="lbl_UserGroup" runat="server" />
    <asp:Label ID="lbl_UserName" runat="server" />
    <asp:Label ID="lbl_VehicleNumber" runat="server" />
    <asp:Label ID="lbl_VehicleType" runat="server" />
    <asp:Label ID="lbl_VisaExpiryDate" runat="server" />
    <asp:Label ID="lbl_VisaNo" runat="server" />
    <asp:Label ID="lblhostel" runat="server" />
    <asp:PlaceHolder ID="phLeaveTypes" runat="server" />
    <asp:RadioButton ID="rbtnDisruptive" runat="server" GroupName="Penalty" />
    <asp:RadioButton ID="rbtnFlexibleTimingsNo" runat="server" GroupName="Flexible" Checked="true" />
    <asp:RadioButton ID="rbtnFlexibleTimingsYes" runat="server" GroupName="Flexible" />
    <asp:RadioButton ID="rbtnMobileClockNo" runat="server" GroupName="MobileClock" Checked="true" />
    <asp:RadioButton ID="rbtnMobileClockYes" runat="server" GroupName="MobileClock" />
    <asp:RadioButton ID="rbtnNonDisruptive" runat="server" GroupName="Penalty" Checked="true" />
    <asp:RadioButton ID="rbtnSMSDisable" runat="server" GroupName="SMS" Checked="true" />
    <asp:RadioButton ID="rbtnSMSEnable" runat="server" GroupName="SMS" />
    <asp:RadioButton ID="rbtn_Active" runat="server" GroupName="Status" Checked="true" />
    <asp:RadioButton ID="rbtn_CEANo" runat="server" GroupName="CEA" Checked="true" />
    <asp:RadioButton ID="rbtn_CEAYes" runat="server" GroupName="CEA" />
    <asp:RadioButton ID="rbtn_Female" runat="server" GroupName="Gender" />
    <asp:RadioButton ID="rbtn_HostelNo" runat="server" GroupName="Hostel" Checked="true" />
    <asp:RadioButton ID="rbtn_HostelYes" runat="server" GroupName="Hostel" />
    <asp:RadioButton ID="rbtn_HraNo" runat="server" GroupName="Hra" Checked="true" />
    <asp:RadioButton ID="rbtn_Hrayes" runat="server" GroupName="Hra" />
    <asp:RadioButton ID="rbtn_Inactive" runat="server" GroupName="Status" />
    <asp:RadioButton ID="rbtn_Male" runat="server" GroupName="Gender" Checked="true" />
    <asp:RadioButton ID="rbtn_Married" runat="server" GroupName="Marital" />
    <asp:RadioButton ID="rbtn_MediaclNo" runat="server" GroupName="Medical" Checked="true" />
    <asp:RadioButton ID="rbtn_MediaclYes" runat="server" GroupName="Medical" />
    <asp:RadioButton ID="rbtn_Single" runat="server" GroupName="Marital" Checked="true" />
    <asp:SiteMapPath ID="site" runat="server" />
    <table><tr id="trStatus" runat="server"><td></td></tr></table>
    <asp:TextBox ID="txtBasicSalEffDate" runat="server" />
    <asp:TextBox ID="txtCurrentCTC" runat="server" />
    <asp:FileUpload ID="txtCustomField1" runat="server" />
    <asp:FileUpload ID="txtCustomField2" runat="server" />
    <asp:FileUpload ID="txtCustomField3" runat="server" />
    <asp:FileUpload ID="txtCustomField4" runat="server" />
    <asp:FileUpload ID="txtCustomField5" runat="server" />
    <asp:TextBox ID="txtEmpCatEffDate" runat="server" />
    <asp:TextBox ID="txtEmpTypEffDate" runat="server" />
    <asp:TextBox ID="txtInActive" runat="server" />
    <asp:TextBox ID="txtPassportRemindDayscount" runat="server" />
    <asp:TextBox ID="txtVisaRemindDayscount" runat="server" />
    <asp:TextBox ID="txt_AnniversaryDate" runat="server" />
    <asp:TextBox ID="txt_BasicSalary" runat="server" />
    <asp:TextBox ID="txt_BloodGroup" runat="server" />
    <input type="text" id="txt_ChildrenNo" runat="server" />
    <div id="divChildren"></div>
    <div id="divLeavePolicy"><div id="div_LeavePolicydetails"></div></div>
    <asp:TextBox ID="txt_ContactAddress" runat="server" />
    <asp:TextBox ID="txt_DesigEffDate" runat="server" />
    <asp:TextBox ID="txt_District" runat="server" />
    <asp:TextBox ID="txt_EmailID" runat="server" />
    <asp:TextBox ID="txt_EmpFirstName" runat="server" />
    <asp:TextBox ID="txt_EmpID" runat="server" />
    <asp:TextBox ID="txt_FatherName" runat="server" />
    <asp:TextBox ID="txt_LastName" runat="server" />
    <asp:TextBox ID="txt_MiddleName" runat="server" />
    <asp:TextBox ID="txt_MobileNo" runat="server" />
    <asp:TextBox ID="txt_MotherName" runat="server" />
    <asp:TextBox ID="txt_Nationality" runat="server" />
    <asp:TextBox ID="txt_PExpiry" runat="server" />
    <asp:TextBox ID="txt_PassportNo" runat="server" />
    <asp:TextBox ID="txt_PerEmailId" runat="server" />
    <asp:TextBox ID="txt_PermanentAddress" runat="server" />
    <asp:TextBox ID="txt_PhoneNo" runat="server" />
    <asp:TextBox ID="txt_PrevExperience" runat="server" />
    <asp:TextBox ID="txt_QualAtJoiningTime" runat="server" />
    <asp:TextBox ID="txt_QualDurEmployment" runat="server" />
    <input type="text" id="txt_SpouseNo" runat="server" />
    <div id="divSpouse"></div>
    <asp:TextBox ID="txt_SwipeCardNo" runat="server" />
    <asp:TextBox ID="txt_Username" runat="server" />
    <asp:TextBox ID="txt_VExpiry" runat="server" />
    <asp:TextBox ID="txt_VehicleNo" runat="server" />
    <asp:TextBox ID="txt_VisaNo" runat="server" />
    <asp:TextBox ID="txt_dob" runat="server" />
    <asp:TextBox ID="txt_dobrecord" runat="server" />
    <asp:TextBox ID="txt_doj" runat="server" />
    <asp:TextBox ID="txteffDateLevel" runat="server" />
    <script type="text/javascript">
        // The employee's present level, kept unless another is chosen above.
        (function () {
            var level = document.getElementById('<%= hdf_orgLevel.ClientID %>');
            if (level && !level.value) level.value = '<%= Convert.ToString(Session["parentLevelId_modify"]) %>';
        })();
    </script>
</asp:Content>
