<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_EmployeeModify.aspx.cs" Inherits="Masters_TA_UI_Master_EmployeeModify" EnableEventValidation="false" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/Ta_uc_OrganizationLevels_Modify.ascx" TagName="OrganizationLevelsModify" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript" src="TA_UI_Master_Employee.js"></script>
    <asp:SiteMapPath ID="site" runat="server" />
    <h2><asp:Label ID="lbl_HeaderEmployeeMaster" runat="server" /></h2>
    <p><asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" /></p>
    <uc:OrganizationLevelsModify ID="ucOrganizationLevelModify" runat="server" />
    <asp:HiddenField ID="HdnEmployeeMaster" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="hdfPass" runat="server" />
    <asp:HiddenField ID="hdf_EmpID" runat="server" />
    <asp:HiddenField ID="hdf_Levelalert1" runat="server" />
    <asp:HiddenField ID="hdf_orgLevel" runat="server" />
    <asp:HiddenField ID="hidEmpDesg" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblEffectiveDateLeve" runat="server" /></td><td><asp:TextBox ID="txteffDateLevel" runat="server" /></td></tr>
    </table>
    <h3><asp:Label ID="lbl_Personal" runat="server" /></h3>
    <table>
        <tr><td><asp:Label ID="lbl_EmployeeID" runat="server" /></td><td><asp:TextBox ID="txt_EmpID" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_EmployeeFirstName" runat="server" /></td><td><asp:TextBox ID="txt_EmpFirstName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_MiddleName" runat="server" /></td><td><asp:TextBox ID="txt_MiddleName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_LastName" runat="server" /></td><td><asp:TextBox ID="txt_LastName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_FathersName" runat="server" /></td><td><asp:TextBox ID="txt_FatherName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_MothersName" runat="server" /></td><td><asp:TextBox ID="txt_MotherName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Gender" runat="server" /></td>
            <td><asp:RadioButton ID="rbtn_Male" runat="server" GroupName="Gender" Checked="true" /><asp:RadioButton ID="rbtn_Female" runat="server" GroupName="Gender" /></td></tr>
        <tr><td><asp:Label ID="lbl_DateofBirth" runat="server" /></td><td><asp:TextBox ID="txt_dob" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_DateofBirthAsPerRec" runat="server" /></td><td><asp:TextBox ID="txt_dobrecord" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_BloodGroup" runat="server" /></td><td><asp:TextBox ID="txt_BloodGroup" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Religion" runat="server" /></td>
            <td><asp:DropDownList ID="ddlReligion" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_Nationality" runat="server" /></td><td><asp:TextBox ID="txt_Nationality" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Maritalstatus" runat="server" /></td>
            <td><asp:RadioButton ID="rbtn_Single" runat="server" GroupName="Marital" Checked="true" /><asp:RadioButton ID="rbtn_Married" runat="server" GroupName="Marital" /></td></tr>
        <tr><td><asp:Label ID="lbl_AnniversaryDate" runat="server" /></td><td><asp:TextBox ID="txt_AnniversaryDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_NoofSpouse" runat="server" /></td>
            <td><input type="text" id="txt_SpouseNo" runat="server" /><asp:HiddenField ID="hid_Spouse" runat="server" />
                <div id="divSpouse"></div></td></tr>
        <tr><td><asp:Label ID="lbl_NoofChildren" runat="server" /></td>
            <td><input type="text" id="txt_ChildrenNo" runat="server" /><asp:HiddenField ID="hid_Children" runat="server" />
                <div id="divChildren"></div></td></tr>
        <tr><td><asp:Label ID="lbl_ContactAddress" runat="server" /></td><td><asp:TextBox ID="txt_ContactAddress" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_PermanentAddress" runat="server" /></td><td><asp:TextBox ID="txt_PermanentAddress" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_District" runat="server" /></td><td><asp:TextBox ID="txt_District" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Country" runat="server" /></td>
            <td><asp:DropDownList ID="ddl_Country" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_State" runat="server" /></td>
            <td><asp:DropDownList ID="ddl_State" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_City" runat="server" /></td>
            <td><asp:DropDownList ID="ddl_City" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_PhoneNumber" runat="server" /></td><td><asp:TextBox ID="txt_PhoneNo" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_MobileNumber" runat="server" /></td><td><asp:TextBox ID="txt_MobileNo" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_EmailID" runat="server" /></td><td><asp:TextBox ID="txt_EmailID" runat="server" onchange="employeeMailCheck(this, EmpID)" /></td></tr>
        <tr><td><asp:Label ID="lbl_PersonalMailID" runat="server" /></td><td><asp:TextBox ID="txt_PerEmailId" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_PassportNo" runat="server" /></td><td><asp:TextBox ID="txt_PassportNo" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_PassportexpiryDate" runat="server" /></td>
            <td><asp:TextBox ID="txt_PExpiry" runat="server" /><asp:CheckBox ID="chk_IspassportRemindReq" runat="server" /><asp:TextBox ID="txtPassportRemindDayscount" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_VisaNo" runat="server" /></td><td><asp:TextBox ID="txt_VisaNo" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_VisaExpiryDate" runat="server" /></td>
            <td><asp:TextBox ID="txt_VExpiry" runat="server" /><asp:CheckBox ID="chk_IsVisaRemindReq" runat="server" /><asp:TextBox ID="txtVisaRemindDayscount" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Photo" runat="server" /></td><td><asp:FileUpload ID="fup_Photo" runat="server" /><asp:Image ID="img_Photo" runat="server" /></td></tr>
    </table>
    <div id="DivOfficial" runat="server"></div>
    <h3><asp:Label ID="lblEmployeeMaster" runat="server" /> <asp:Label ID="lbl_Official" runat="server" /></h3>
    <p><asp:Label ID="lblIndicateMandatoryFields" runat="server" /></p>
    <table>
        <tr><td><asp:Label ID="lbl_DateofJoining" runat="server" /></td><td><asp:TextBox ID="txt_doj" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_CardNo" runat="server" /></td><td><asp:TextBox ID="txt_SwipeCardNo" runat="server" onchange="employeeCardCheck(this, EmpID)" /></td></tr>
        <tr><td><asp:Label ID="lbl_Designation" runat="server" /></td>
            <td><asp:DropDownList ID="ddl_Designation" runat="server" AppendDataBoundItems="true" onchange="designationChanged(this)"><asp:ListItem Value="-Select-" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblDesigEffectiveDate" runat="server" /></td><td><asp:TextBox ID="txt_DesigEffDate" runat="server" /></td></tr>
        <tr id="trStatus" runat="server">
            <td><asp:Label ID="lbl_ReportingTo" runat="server" /></td>
            <td><asp:DropDownList ID="ddl_ReportingTo" runat="server" AppendDataBoundItems="true" onchange="authorityChanged(this, 2)"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td>
            <td><asp:Label ID="lbl_LeaveSanctioninguthority" runat="server" /></td>
            <td><asp:DropDownList ID="ddl_LeaveSancAuthority" runat="server" AppendDataBoundItems="true" onchange="authorityChanged(this, 3)"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_EmployeeStatus" runat="server" /></td>
            <td><asp:RadioButton ID="rbtn_Active" runat="server" GroupName="Status" Checked="true" /><asp:RadioButton ID="rbtn_Inactive" runat="server" GroupName="Status" /></td></tr>
        <tr><td><asp:Label ID="lblIsActiveDate" runat="server" /></td><td><asp:TextBox ID="txtInActive" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpCatEffDate" runat="server" /></td><td><asp:TextBox ID="txtEmpCatEffDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmpType" runat="server" /></td>
            <td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblEmpTypEffDate" runat="server" /></td><td><asp:TextBox ID="txtEmpTypEffDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_BasicSalary" runat="server" /></td><td><asp:TextBox ID="txt_BasicSalary" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblBasicSalEffectiveDate" runat="server" /></td><td><asp:TextBox ID="txtBasicSalEffDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_UserGroup" runat="server" /></td>
            <td><asp:DropDownList ID="ddl_UserGroup" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_UserName" runat="server" /></td><td><asp:TextBox ID="txt_Username" runat="server" /></td></tr>
    </table>
    <div id="DivLeavePolicy" runat="server"></div>
    <h3><asp:Label ID="lblEmployeeMaster1" runat="server" /> <asp:Label ID="lbl_LeavePolicy" runat="server" /></h3>
    <div id="div_Leavepolicy" runat="server">
        <table>
            <tr><td><asp:Label ID="lbl_PolicyName1" runat="server" /></td>
                <td><asp:DropDownList ID="ddl_LeavePolicy" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="-Select-" Text="-Select-" /></asp:DropDownList>
                    <asp:Button ID="btn_AddPolicy" runat="server" OnClientClick="return employeeAddPolicy(EmpID);" /></td></tr>
        </table>
    </div>
    <asp:HiddenField ID="hdf_PolVal" runat="server" />
    <asp:HiddenField ID="hdf_Policy" runat="server" />
    <asp:HiddenField ID="hdf_PolicyID" runat="server" />
    <asp:HiddenField ID="hdf_PolicyName" runat="server" />
    <asp:HiddenField ID="hdf_RowsMod" runat="server" />
    <asp:HiddenField ID="hdf_controlID" runat="server" />
    <div id="divLeavePolicy"><div id="div_LeavePolicydetails"></div></div>
    <div id="divLeavePolicyDuration" runat="server"><asp:Button ID="btn_View" runat="server" /><asp:Button ID="Button1" runat="server" /></div>
    <asp:PlaceHolder ID="phLeaveTypes" runat="server" />
    <div id="DivOthers" runat="server"></div>
    <h3><asp:Label ID="lblEmployeeMaster2" runat="server" /> <asp:Label ID="lbl_Others" runat="server" /></h3>
    <p><asp:Label ID="lbl_Mandatory" runat="server" /></p>
    <table>
        <tr><td><asp:Label ID="lbl_Transportation" runat="server" /></td>
            <td><asp:DropDownList ID="ddl_BusRouteNo" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_VehicleType" runat="server" /></td>
            <td><asp:DropDownList ID="ddl_VehicleType" runat="server"><asp:ListItem Value="0" /><asp:ListItem Value="Two Wheeler" /><asp:ListItem Value="Four Wheeler" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_VehicleNumber" runat="server" /></td><td><asp:TextBox ID="txt_VehicleNo" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_QualifactionattheTimeofJoining" runat="server" /></td><td><asp:TextBox ID="txt_QualAtJoiningTime" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_QualificationduringEmployment" runat="server" /></td><td><asp:TextBox ID="txt_QualDurEmployment" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_PreviousExperience" runat="server" /></td><td><asp:TextBox ID="txt_PrevExperience" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_HostelWorker" runat="server" /></td>
            <td><asp:RadioButton ID="rbtn_HostelYes" runat="server" GroupName="Hostel" /><asp:RadioButton ID="rbtn_HostelNo" runat="server" GroupName="Hostel" Checked="true" /><asp:Label ID="lblhostel" runat="server" /></td></tr>
        <tr><td><div id="divLabelFlexible" runat="server"><asp:Label ID="lblIsFlexibleTimings" runat="server" /></div></td>
            <td><div id="divRadioFlexibleTimings" runat="server"><asp:RadioButton ID="rbtnFlexibleTimingsYes" runat="server" GroupName="Flexible" /><asp:RadioButton ID="rbtnFlexibleTimingsNo" runat="server" GroupName="Flexible" Checked="true" /></div></td></tr>
        <tr><td><div id="divlblEntrance" runat="server"><asp:Label ID="lbl_EntranceName" runat="server" /></div></td>
            <td><div id="divddlEntrance" runat="server"><asp:DropDownList ID="ddl_EntranceName" runat="server" /></div></td></tr>
        <tr><td></td>
            <td><asp:CheckBox ID="chk_OutdoorEmployee" runat="server" /> <asp:CheckBox ID="chk_OTEligible" runat="server" /> <asp:CheckBox ID="chk_CompOffEligible" runat="server" />
                <asp:CheckBox ID="chk_CompOffAndOT" runat="server" /> <asp:CheckBox ID="chk_ReportsExcl" runat="server" /></td></tr>
    </table>
    <div id="DivPayrollPolicy" runat="server">
        <table>
            <tr><td></td>
                <td><asp:CheckBox ID="chk_EligiblePF" runat="server" /> <asp:CheckBox ID="chk_EligibleESI" runat="server" />
                    <asp:DropDownList ID="ddl_PFESI" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
            <tr><td></td>
                <td><asp:DropDownList ID="ddl_TaxPolicy" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="-Select-" Text="-Select-" /></asp:DropDownList>
                    <asp:DropDownList ID="ddl_CA" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        </table>
    </div>
    <div id="PH_Payroll" runat="server">
        <table>
            <tr><td></td>
                <td><asp:RadioButton ID="rbtn_Hrayes" runat="server" GroupName="Hra" /><asp:RadioButton ID="rbtn_HraNo" runat="server" GroupName="Hra" Checked="true" />
                    <asp:DropDownList ID="dd_HRA" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
            <tr><td></td>
                <td><asp:RadioButton ID="rbtn_CEAYes" runat="server" GroupName="CEA" /><asp:RadioButton ID="rbtn_CEANo" runat="server" GroupName="CEA" Checked="true" /></td></tr>
            <tr><td></td>
                <td><asp:RadioButton ID="rbtn_MediaclYes" runat="server" GroupName="Medical" /><asp:RadioButton ID="rbtn_MediaclNo" runat="server" GroupName="Medical" Checked="true" /></td></tr>
            <tr><td></td><td><asp:TextBox ID="txtCurrentCTC" runat="server" /></td></tr>
        </table>
    </div>
    <div id="DivMobileSMS" runat="server">
        <table>
            <tr><td><asp:Label ID="lblMobileClock" runat="server" /></td>
                <td><asp:RadioButton ID="rbtnMobileClockYes" runat="server" GroupName="MobileClock" /><asp:RadioButton ID="rbtnMobileClockNo" runat="server" GroupName="MobileClock" Checked="true" /></td></tr>
            <tr><td><asp:Label ID="lblSMSEnableDisable" runat="server" /></td>
                <td><asp:RadioButton ID="rbtnSMSEnable" runat="server" GroupName="SMS" /><asp:RadioButton ID="rbtnSMSDisable" runat="server" GroupName="SMS" Checked="true" /></td></tr>
        </table>
    </div>
    <div id="divPenalty" runat="server"><asp:RadioButton ID="rbtnDisruptive" runat="server" GroupName="Penalty" Text="Disruptive" /><asp:RadioButton ID="rbtnNonDisruptive" runat="server" GroupName="Penalty" Checked="true" Text="Non-Disruptive" /></div>
    <table>
        <tr><td><asp:Label ID="lblCustomField1" runat="server" /></td>
            <td><asp:FileUpload ID="txtCustomField1" runat="server" /><asp:Button ID="btnCustomAdd1" runat="server" Text="Upload" OnClick="btnCustomAdd1_Click" />
                <asp:Button ID="btnCustomView1" runat="server" Text="View" OnClick="btnCustomView1_Click" /><asp:Button ID="btnDeleteDoc1" runat="server" Text="Delete" /><asp:HiddenField ID="hdnpdfViewer1" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblCustomField2" runat="server" /></td>
            <td><asp:FileUpload ID="txtCustomField2" runat="server" /><asp:Button ID="btnCustomAdd2" runat="server" Text="Upload" OnClick="btnCustomAdd2_Click" />
                <asp:Button ID="btnCustomView2" runat="server" Text="View" OnClick="btnCustomView2_Click" /><asp:HiddenField ID="hdnpdfViewer2" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblCustomField3" runat="server" /></td>
            <td><asp:FileUpload ID="txtCustomField3" runat="server" /><asp:Button ID="btnCustomAdd3" runat="server" Text="Upload" OnClick="btnCustomAdd3_Click" />
                <asp:Button ID="btnCustomView3" runat="server" Text="View" OnClick="btnCustomView3_Click" /><asp:HiddenField ID="hdnpdfViewer3" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblCustomField4" runat="server" /></td>
            <td><asp:FileUpload ID="txtCustomField4" runat="server" /><asp:Button ID="btnCustomAdd4" runat="server" Text="Upload" OnClick="btnCustomAdd4_Click" />
                <asp:Button ID="btnCustomView4" runat="server" Text="View" OnClick="btnCustomView4_Click" /><asp:HiddenField ID="hdnpdfViewer4" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblCustomField5" runat="server" /></td>
            <td><asp:FileUpload ID="txtCustomField5" runat="server" /><asp:Button ID="btnCustomAdd5" runat="server" Text="Upload" OnClick="btnCustomAdd5_Click" />
                <asp:Button ID="btnCustomView5" runat="server" Text="View" OnClick="btnCustomView5_Click" /><asp:HiddenField ID="hdnpdfViewer5" runat="server" /></td></tr>
    </table>
    <asp:HiddenField ID="hdnDeleteDocURL" runat="server" />
    <p>
        <asp:Button ID="btn_Personal_main" runat="server" /><asp:Button ID="btn_Personal_blur" runat="server" /><asp:Button ID="btn_Personal_blur1" runat="server" /><asp:Button ID="btn_Personal_blur2" runat="server" />
        <asp:Button ID="btn_Official_main" runat="server" /><asp:Button ID="btn_Official_blur" runat="server" /><asp:Button ID="btn_Official_blur1" runat="server" /><asp:Button ID="btn_Official_blur2" runat="server" />
        <asp:Button ID="btn_LeavePolicy_main" runat="server" /><asp:Button ID="btn_LeavePolicy_blur" runat="server" /><asp:Button ID="btn_LeavePolicy_blur1" runat="server" /><asp:Button ID="btn_LeavePolicy_blur2" runat="server" />
        <asp:Button ID="btn_Others_main" runat="server" /><asp:Button ID="btn_Others_blur" runat="server" /><asp:Button ID="btn_Others_blur1" runat="server" /><asp:Button ID="btn_Others_blur2" runat="server" />
    </p>
    <p>
        <asp:Button ID="btn_Back1" runat="server" /><asp:Button ID="btn_Back2" runat="server" /><asp:Button ID="btn_Back3" runat="server" /><asp:Button ID="btn_Back5" runat="server" />
        <asp:Button ID="btn_Next1" runat="server" /><asp:Button ID="btn_Next2" runat="server" /><asp:Button ID="btn_Next3" runat="server" /><asp:Button ID="btn_Next5" runat="server" />
        <asp:Button ID="btn_Cancel3" runat="server" /><asp:Button ID="btn_Cancel5" runat="server" /><asp:Button ID="btn_Save" runat="server" /><asp:Label ID="ButSave" runat="server" />
    </p>
    <p><asp:LinkButton ID="ImageButton3" runat="server" OnClick="btn_Modify_Click" /> <asp:LinkButton ID="ImageButton4" runat="server" OnClick="btn_Cancel_Click" />
        <asp:Button ID="btn_Modify" runat="server" OnClick="btn_Modify_Click" /><asp:Button ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
        <asp:LinkButton ID="ImageButton1" runat="server" OnClick="btn_Cancel_Click" /></p>
    <script type="text/javascript">
        // The employee's present level, kept unless another is chosen above.
        (function () {
            var level = document.getElementById('<%= hdf_orgLevel.ClientID %>');
            if (level && !level.value) level.value = '<%= Convert.ToString(Session["parentLevelId_modify"]) %>';
        })();
    </script>
</asp:Content>
