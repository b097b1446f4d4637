<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_EmployeeAdd.aspx.cs" Inherits="Masters_TA_UI_Master_EmployeeAdd" EnableEventValidation="false" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrganizationLevels.ascx" TagName="OrganizationLevels" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript" src="TA_UI_Master_Employee.js"></script>
    <asp:SiteMapPath ID="site" runat="server" />
    <h2><asp:Label ID="lbl_HeaderEmployeeMaster" runat="server" /></h2>
    <p><asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" /></p>
    <%-- The level lists post back in their panel, so the leave policy rows and the texts the startup script gave stay. --%>
    <asp:UpdatePanel ID="upOrgLevel" runat="server"><ContentTemplate><uc:OrganizationLevels ID="ucOrganizationLevel" runat="server" /></ContentTemplate></asp:UpdatePanel>
    <asp:HiddenField ID="HdnEmployeeMaster" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblEffectiveDateLeve" runat="server" /></td><td><asp:TextBox ID="txteffDateLevel" runat="server" /></td></tr>
    </table>
    <h3><asp:Label ID="lbl_Personal" runat="server" /></h3>
    <table>
        <tr><td><asp:Label ID="lbl_EmployeeID" runat="server" /></td><td><asp:TextBox ID="txt_EmpID" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_EmployeeFirstName" runat="server" /></td><td><asp:TextBox ID="txt_EmpFirstName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_MiddleName" runat="server" /></td><td><asp:TextBox ID="txt_MName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_LastName" runat="server" /></td><td><asp:TextBox ID="txt_LName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_FathersName" runat="server" /></td><td><asp:TextBox ID="txt_FatherName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_MothersName" runat="server" /></td><td><asp:TextBox ID="txt_MotherName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Gender" runat="server" /></td>
            <td><asp:RadioButton ID="rbtn_Male" runat="server" GroupName="Gender" Checked="true" /><asp:RadioButton ID="rbtn_Female" runat="server" GroupName="Gender" /></td></tr>
        <tr><td><asp:Label ID="lbl_DateofBirth" runat="server" /></td><td><asp:TextBox ID="txt_dob" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_DateofBirthAsPerRec" runat="server" /></td><td><asp:TextBox ID="txt_Recdob" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_BloodGroup" runat="server" /></td><td><asp:TextBox ID="txt_BloodGroup" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Religion" runat="server" /></td>
            <td><asp:DropDownList ID="ddlReligion" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_Nationality" runat="server" /></td><td><asp:TextBox ID="txt_Nationality" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Maritalstatus" runat="server" /></td>
            <td><asp:RadioButton ID="rbtn_Single" runat="server" GroupName="Marital" Checked="true" /><asp:RadioButton ID="rbtn_Married" runat="server" GroupName="Marital" /></td></tr>
        <tr><td><asp:Label ID="lbl_AnniversaryDate" runat="server" /></td><td><asp:TextBox ID="txt_AnniversaryDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_NoofSpouse" runat="server" /></td>
            <td><input type="text" id="txt_SpouseNo" runat="server" onchange="employeeSpouseRows(this)" /><asp:HiddenField ID="hid_Spouse" runat="server" />
                <div id="divSpouse"></div></td></tr>
        <tr><td><asp:Label ID="lbl_NoofChildren" runat="server" /></td>
            <td><input type="text" id="txt_ChildrenNo" runat="server" onchange="employeeChildrenRows(this)" /><asp:HiddenField ID="hid_Children" runat="server" />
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
        <tr><td><asp:Label ID="lbl_EmailID" runat="server" /></td><td><asp:TextBox ID="txt_EmailID" runat="server" onchange="employeeMailCheck(this)" /></td></tr>
        <tr><td><asp:Label ID="lbl_PersonalMailID" runat="server" /></td><td><asp:TextBox ID="txt_PersonalMailID" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_PassportNo" runat="server" /></td><td><asp:TextBox ID="txt_Passport" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_PassportexpiryDate" runat="server" /></td>
            <td><asp:TextBox ID="txt_PExpiry" runat="server" /><asp:CheckBox ID="chk_IspassportRemindReq" runat="server" /><asp:TextBox ID="txtPassportRemindDayscount" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_VisaNo" runat="server" /></td><td><asp:TextBox ID="txt_Visa" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_VisaExpiryDate" runat="server" /></td>
            <td><asp:TextBox ID="txt_VExpiry" runat="server" /><asp:CheckBox ID="chk_IsVisaRemindReq" runat="server" /><asp:TextBox ID="txtVisaRemindDayscount" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Photo" runat="server" /></td><td><asp:FileUpload ID="fup_Photo" runat="server" /></td></tr>
    </table>
    <h3><asp:Label ID="lbl_EmployeeMaster" runat="server" /> <asp:Label ID="lbl_Official" runat="server" /></h3>
    <p><asp:Label ID="lbl_IndicateMandatoryFields" runat="server" /></p>
    <table>
        <tr><td><asp:Label ID="lbl_DateofJoining" runat="server" /></td><td><asp:TextBox ID="txt_doj" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_CardNo" runat="server" /></td><td><asp:TextBox ID="txt_SwipeCardNo" runat="server" onchange="employeeCardCheck(this)" /></td></tr>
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
        <tr><td><asp:Label ID="lbl_UserName" runat="server" /></td><td><asp:TextBox ID="txt_UserName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Password" runat="server" /></td><td></td></tr>
        <tr><td><asp:Label ID="lbl_ConfirmPassword" runat="server" /></td><td><asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txt_DOJ" Enabled="false" /></td></tr>
    </table>
    <h3><asp:Label ID="lblEmployeeMaster1" runat="server" /> <asp:Label ID="lbl_LeavePolicy" runat="server" /></h3>
    <table>
        <tr><td><asp:Label ID="lbl_PolicyName1" runat="server" /></td>
            <td><asp:DropDownList ID="ddl_LeavePolicy" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="-Select-" Text="-Select-" /></asp:DropDownList>
                <asp:Button ID="btn_AddPolicy" runat="server" OnClientClick="return employeeAddPolicy();" /></td></tr>
    </table>
    <asp:HiddenField ID="hdf_PolVal" runat="server" />
    <asp:HiddenField ID="hdf_Policy" runat="server" />
    <asp:HiddenField ID="hdf_controlID" runat="server" />
    <div id="divLeavePolicy"><div id="div_LeavePolicydetails"></div></div>
    <asp:Button ID="btn_View" runat="server" />
    <asp:PlaceHolder ID="phLeaveTypes" runat="server" />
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
            <td><asp:RadioButton ID="rbtn_HostelYes" runat="server" GroupName="Hostel" /><asp:RadioButton ID="rbtn_HostelNo" runat="server" GroupName="Hostel" Checked="true" /></td></tr>
        <tr><td><asp:Label ID="lblIsFlexibleTimings" runat="server" /></td>
            <td><asp:RadioButton ID="rbtnFlexibleTimingsYes" runat="server" GroupName="Flexible" /><asp:RadioButton ID="rbtnFlexibleTimingsNo" runat="server" GroupName="Flexible" Checked="true" /></td></tr>
        <tr><td><div id="divlblEntrance" runat="server"><asp:Label ID="lbl_EntranceName" runat="server" /></div></td>
            <td><div id="divddlEntrance" runat="server"><asp:DropDownList ID="ddl_EntranceName" runat="server" /></div></td></tr>
        <tr><td></td>
            <td><asp:CheckBox ID="chk_OutdoorEmployee" runat="server" /> <asp:CheckBox ID="chk_OTEligible" runat="server" /> <asp:CheckBox ID="chk_CompOffEligible" runat="server" />
                <asp:CheckBox ID="chk_CompOffAndOT" runat="server" /> <asp:CheckBox ID="chk_ReportsExcl" runat="server" /></td></tr>
        <tr><td></td>
            <td><asp:CheckBox ID="chk_EligiblePF" runat="server" /> <asp:CheckBox ID="chk_EligibleESI" runat="server" />
                <asp:DropDownList ID="ddl_PFESI" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td></td>
            <td><asp:DropDownList ID="ddl_TaxPolicy" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="-Select-" Text="-Select-" /></asp:DropDownList>
                <asp:DropDownList ID="ddl_CA" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList>
                <asp:DropDownList ID="dd_HRA" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList>
                <asp:RadioButton ID="rbtn_CEAYes" runat="server" /><asp:RadioButton ID="rbtn_MediaclYes" runat="server" /><asp:TextBox ID="txt_CTC" runat="server" /></td></tr>
    </table>
    <div id="divMobileSMS" runat="server">
        <table>
            <tr><td><asp:Label ID="lblMobileClock" runat="server" /></td>
                <td><asp:RadioButton ID="rbtnMobileClockYes" runat="server" GroupName="MobileClock" /><asp:RadioButton ID="rbtnMobileClockNo" runat="server" GroupName="MobileClock" Checked="true" /></td></tr>
            <tr><td><asp:Label ID="lblSMSEnableDisable" runat="server" /></td>
                <td><asp:RadioButton ID="rbtnSMSEnable" runat="server" GroupName="SMS" /><asp:RadioButton ID="rbtnSMSDisable" runat="server" GroupName="SMS" Checked="true" /></td></tr>
        </table>
    </div>
    <div id="divPenalty" runat="server"><asp:RadioButton ID="rbtnDisruptive" runat="server" /></div>
    <table>
        <tr><td><asp:Label ID="lblCustomField1" runat="server" /></td>
            <td><asp:FileUpload ID="txtCustomField1" runat="server" /><asp:Button ID="btnCustomAdd1" runat="server" Text="Upload" OnClick="btnCustomAdd1_Click" />
                <asp:Button ID="btnCustomView1" runat="server" Text="View" OnClientClick="return employeeDocument('hdnpdfViewer1');" /><asp:HiddenField ID="hdnpdfViewer1" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblCustomField2" runat="server" /></td>
            <td><asp:FileUpload ID="txtCustomField2" runat="server" /><asp:Button ID="btnCustomAdd2" runat="server" Text="Upload" OnClick="btnCustomAdd2_Click" />
                <asp:Button ID="btnCustomView2" runat="server" Text="View" OnClientClick="return employeeDocument('hdnpdfViewer2');" /><asp:HiddenField ID="hdnpdfViewer2" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblCustomField3" runat="server" /></td>
            <td><asp:FileUpload ID="txtCustomField3" runat="server" /><asp:Button ID="btnCustomAdd3" runat="server" Text="Upload" OnClick="btnCustomAdd3_Click" />
                <asp:Button ID="btnCustomView3" runat="server" Text="View" OnClientClick="return employeeDocument('hdnpdfViewer3');" /><asp:HiddenField ID="hdnpdfViewer3" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblCustomField4" runat="server" /></td>
            <td><asp:FileUpload ID="txtCustomField4" runat="server" /><asp:Button ID="btnCustomAdd4" runat="server" Text="Upload" OnClick="btnCustomAdd4_Click" />
                <asp:Button ID="btnCustomView4" runat="server" Text="View" OnClientClick="return employeeDocument('hdnpdfViewer4');" /><asp:HiddenField ID="hdnpdfViewer4" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblCustomField5" runat="server" /></td>
            <td><asp:FileUpload ID="txtCustomField5" runat="server" /><asp:Button ID="btnCustomAdd5" runat="server" Text="Upload" OnClick="btnCustomAdd5_Click" />
                <asp:Button ID="btnCustomView5" runat="server" Text="View" OnClientClick="return employeeDocument('hdnpdfViewer5');" /><asp:HiddenField ID="hdnpdfViewer5" runat="server" /></td></tr>
    </table>
    <asp:HiddenField ID="hdnDeleteDocURL" runat="server" />
    <p>
        <asp:Button ID="btn_Personal_main" runat="server" /><asp:Button ID="btn_Personal_blur" runat="server" /><asp:Button ID="btn_Personal_blur1" runat="server" /><asp:Button ID="btn_Personal_blur2" runat="server" />
        <asp:Button ID="btn_Official_main" runat="server" /><asp:Button ID="btn_Official_blur" runat="server" /><asp:Button ID="btn_Official_blur1" runat="server" /><asp:Button ID="btn_Official_blur2" runat="server" />
        <asp:Button ID="btn_LeavePolicy_main" runat="server" /><asp:Button ID="btn_LeavePolicy_blur" runat="server" /><asp:Button ID="btn_LeavePolicy_blur1" runat="server" /><asp:Button ID="btn_LeavePolicy_blur2" runat="server" />
        <asp:Button ID="btn_Others_main" runat="server" /><asp:Button ID="btn_Others_blur" runat="server" /><asp:Button ID="btn_Others_blur1" runat="server" /><asp:Button ID="btn_Others_blur2" runat="server" />
    </p>
    <p>
        <asp:Button ID="btn_Back1" runat="server" /><asp:Button ID="btn_Back3" runat="server" /><asp:Button ID="btn_Back4" runat="server" /><asp:Button ID="btn_Back5" runat="server" />
        <asp:Button ID="btn_Next" runat="server" /><asp:Button ID="btn_Next2" runat="server" /><asp:Button ID="btn_Next3" runat="server" /><asp:Button ID="btn_Next5" runat="server" />
        <asp:Button ID="btn_Cancel1" runat="server" /><asp:Button ID="btn_Cancel2" runat="server" /><asp:Button ID="btn_Cancel3" runat="server" /><asp:Button ID="btn_Cancel5" runat="server" />
    </p>
    <p><asp:LinkButton ID="lnkSave" runat="server" OnClick="btn_Save_Click"><asp:Label ID="ButSave" runat="server" /></asp:LinkButton>
        <asp:Button ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" /></p>
</asp:Content>
