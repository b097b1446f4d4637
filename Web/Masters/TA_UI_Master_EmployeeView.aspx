<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_EmployeeView.aspx.cs" Inherits="Masters_TA_UI_Master_EmployeeView" %>
<html id="htmlEmployee" runat="server">
<head id="Head1" runat="server">
    <title>Employee</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" href="#" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" href="#" />
    <link id="stylebuild" runat="server" rel="stylesheet" href="#" />
    <link id="stylejvectormap" runat="server" rel="stylesheet" href="#" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" href="#" />
    <link id="styleallskins" runat="server" rel="stylesheet" href="#" />
    <link id="stylecustom" runat="server" rel="stylesheet" href="#" />
    <link id="stylefonts" runat="server" rel="stylesheet" href="#" />
    <link id="styledatepicker3" runat="server" rel="stylesheet" href="#" />
    <link id="styledaterangepicker" runat="server" rel="stylesheet" href="#" />
    <link id="styleProgressBar" runat="server" rel="stylesheet" href="#" />
</head>
<body>
    <script type="text/javascript" src="TA_UI_Master_Employee.js"></script>
    <form id="form1" runat="server">
        <div id="divSpouse"></div>
        <div id="divChildren"></div>
        <div id="divLeavePolicy"></div>
        <asp:ScriptManager ID="scMaster" runat="server" />
        <asp:HiddenField ID="hidPage" runat="server" />
        <asp:Image ID="img_Photo" runat="server" />
        <asp:Label ID="lbl_Nophoto" runat="server" />
        <div id="li_nophoto" runat="server"></div>
        <asp:Label ID="lbl_Personal" runat="server" />
        <asp:Label ID="lbl_Official" runat="server" />
        <asp:Label ID="lbl_LeavePolicy" runat="server" />
        <asp:Label ID="lbl_PayrollPolicy" runat="server" />
        <asp:Label ID="lbl_Others" runat="server" />
        <asp:Label ID="lbl_HeaderEmployeeMaster" runat="server" />
        <asp:Button ID="btn_Personal_main" runat="server" OnClientClick="return false;" />
        <asp:Button ID="btn_Official_blur" runat="server" OnClientClick="return false;" />
        <asp:Button ID="btn_LeavePolicy_blur" runat="server" OnClientClick="return false;" />
        <asp:Button ID="btn_Others_blur" runat="server" OnClientClick="return false;" />
        <asp:Label ID="lbl_EmployeeFirstName" runat="server" />
        <asp:Label ID="lbl_EmpFirstName" runat="server" />
        <asp:Label ID="lbl_MiddleName" runat="server" />
        <asp:Label ID="lbl_EmpMiddleName" runat="server" />
        <asp:Label ID="lbl_LastName" runat="server" />
        <asp:Label ID="lbl_EmpLastName" runat="server" />
        <asp:Label ID="lbl_FathersName" runat="server" />
        <asp:Label ID="lbl_FatherName" runat="server" />
        <asp:Label ID="lbl_MothersName" runat="server" />
        <asp:Label ID="lbl_Mothername" runat="server" />
        <asp:Label ID="lbl_BloodGroup1" runat="server" />
        <asp:Label ID="lbl_BloodGroup" runat="server" />
        <asp:Label ID="lbl_DateofBirth" runat="server" />
        <asp:Label ID="lbl_dob" runat="server" />
        <asp:Label ID="lbl_DateofBirthAsPerRec" runat="server" />
        <asp:Label ID="lbl_dobRecord" runat="server" />
        <asp:Label ID="lbl_EmailID1" runat="server" />
        <asp:Label ID="lbl_EmailID" runat="server" />
        <asp:Label ID="lbl_PersonalMailID" runat="server" />
        <asp:Label ID="lbl_PEmailID" runat="server" />
        <asp:Label ID="lbl_ContactAddress" runat="server" />
        <asp:Label ID="lbl_CAddress" runat="server" />
        <asp:Label ID="lbl_PermanentAddress" runat="server" />
        <asp:Label ID="lbl_PAddress" runat="server" />
        <asp:Label ID="lbl_Country1" runat="server" />
        <asp:Label ID="lbl_Country" runat="server" />
        <asp:Label ID="lbl_State1" runat="server" />
        <asp:Label ID="lbl_State" runat="server" />
        <asp:Label ID="lbl_City" runat="server" />
        <asp:Label ID="lbl_NativePlace" runat="server" />
        <asp:Label ID="lbl_District1" runat="server" />
        <asp:Label ID="lbl_District" runat="server" />
        <asp:Label ID="lbl_PhoneNumber" runat="server" />
        <asp:Label ID="lbl_PhoneNo" runat="server" />
        <asp:Label ID="lbl_MobileNumber" runat="server" />
        <asp:Label ID="lbl_MobileNo" runat="server" />
        <asp:Label ID="lbl_Gender1" runat="server" />
        <asp:Label ID="lbl_Gender" runat="server" />
        <asp:Label ID="lbl_Maritalstatus" runat="server" />
        <asp:Label ID="lbl_MStatus" runat="server" />
        <asp:Label ID="lbl_Nationality1" runat="server" />
        <asp:Label ID="lbl_Nationality" runat="server" />
        <asp:Label ID="lbl_Religion1" runat="server" />
        <asp:Label ID="lbl_Religion" runat="server" />
        <asp:Button ID="btn_Modify" runat="server" OnClick="btn_Modify_Click" />
        <asp:Button ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
        <asp:Button ID="btn_RestoreP" runat="server" OnClick="btn_Restore_Click" />
        <asp:Button ID="btn_PermanentDeleteP" runat="server" OnClick="btn_PermanentDelete_Click" />
        <asp:Button ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
        <div id="PH_Personal" runat="server"></div>
        <asp:Label ID="lblEmployeeMaster" runat="server" />
        <asp:Button ID="btn_Personal_blur" runat="server" OnClientClick="return false;" />
        <asp:Button ID="btn_Official_main" runat="server" OnClientClick="return false;" />
        <asp:Button ID="btn_LeavePolicy_blur1" runat="server" OnClientClick="return false;" />
        <asp:Button ID="btn_Others_blur1" runat="server" OnClientClick="return false;" />
        <asp:Label ID="lbl_EmployeeID" runat="server" />
        <asp:Label ID="lbl_EmpCodeID" runat="server" />
        <asp:Label ID="lbl_OrganizationLevel" runat="server" />
        <asp:Label ID="lbl_OrgLevel" runat="server" />
        <asp:Label ID="lbl_UserGroup1" runat="server" />
        <asp:Label ID="lbl_UserGroup" runat="server" />
        <asp:Label ID="lbl_DateofJoining" runat="server" />
        <asp:Label ID="lbl_doj" runat="server" />
        <asp:Label ID="lbl_Designation1" runat="server" />
        <asp:Label ID="lbl_Designation" runat="server" />
        <asp:Label ID="lblDesigEffectiveDate" runat="server" />
        <asp:Label ID="lblDesigEffectiveDateData" runat="server" />
        <asp:Label ID="lbl_BasicSalary1" runat="server" />
        <asp:Label ID="lbl_BasicSalary" runat="server" />
        <asp:Label ID="lblBasicSalEffectiveDate" runat="server" />
        <asp:Label ID="lblBasicSalEffectiveDateData" runat="server" />
        <asp:Label ID="lblEmpCategory" runat="server" />
        <asp:Label ID="lblEmpCategoryData" runat="server" />
        <asp:Label ID="lblEmpCategoryEffDate" runat="server" />
        <asp:Label ID="lblEmpCategoryEffDateData" runat="server" />
        <asp:Label ID="lblEmpType" runat="server" />
        <asp:Label ID="lblEmpTypeData" runat="server" />
        <asp:Label ID="lblEmpTypeEffDate" runat="server" />
        <asp:Label ID="lblEmpTypeEffDateData" runat="server" />
        <asp:Label ID="lbl_ReportingTo1" runat="server" />
        <asp:Label ID="lbl_ReportingTo" runat="server" />
        <asp:Label ID="lbl_LeaveSanctioninguthority" runat="server" />
        <asp:Label ID="lbl_LeavSancAuthority" runat="server" />
        <div id="trStatus" runat="server"></div>
        <asp:Label ID="lbl_PreviousExperience" runat="server" />
        <asp:Label ID="lbl_PrevExp" runat="server" />
        <asp:Label ID="lbl_Transportation" runat="server" />
        <asp:Label ID="lbl_BusNo" runat="server" />
        <asp:Label ID="lbl_CardNo" runat="server" />
        <asp:Label ID="lbl_SwipecardNo" runat="server" />
        <asp:Label ID="lbl_UserName1" runat="server" />
        <asp:Label ID="lbl_Username" runat="server" />
        <asp:Label ID="lbl_QualifactionattheTimeofJoining" runat="server" />
        <asp:Label ID="lbl_QualJoin" runat="server" />
        <asp:Label ID="lbl_QualificationduringEmployment" runat="server" />
        <asp:Label ID="lbl_QualEmployment" runat="server" />
        <asp:Label ID="lblPenaltyCat" runat="server" />
        <asp:Label ID="lblPenaltyCatvalue" runat="server" />
        <div id="divPenalty" runat="server"></div>
        <asp:Label ID="lbl_OTEligible1" runat="server" />
        <asp:Label ID="lbl_OTEligible" runat="server" />
        <asp:Label ID="lbl_CompensationOffEligible" runat="server" />
        <asp:Label ID="lbl_COffEligible" runat="server" />
        <asp:Label ID="lbl_CompOffAndOT" runat="server" />
        <asp:Label ID="lbl_CompOffOT" runat="server" />
        <asp:Label ID="lbl_EligiblefoESI" runat="server" />
        <asp:Label ID="lbl_ESIeligible" runat="server" />
        <asp:Label ID="lbl_PFeligible" runat="server" />
        <asp:Label ID="lbl_PFeligibleData" runat="server" />
        <asp:Label ID="lbl_ExcludefromReports" runat="server" />
        <asp:Label ID="lbl_ExclReport" runat="server" />
        <asp:Label ID="lblHostelWorker" runat="server" />
        <asp:Label ID="lblHostelWorkerData" runat="server" />
        <asp:Label ID="lbl_OutDoorEmployee" runat="server" />
        <asp:Label ID="lbl_OutdoorEmp" runat="server" />
        <asp:Label ID="lbl_EmployeeStatus" runat="server" />
        <asp:Label ID="lbl_EmpStatus" runat="server" />
        <asp:Label ID="lblIsActiveDate" runat="server" />
        <asp:Label ID="lbl_EmpInActiveDate" runat="server" />
        <asp:Label ID="lblFlexibleTimings" runat="server" />
        <asp:Label ID="lblFlexibleTimingsData" runat="server" />
        <div id="divFlexibleTimings" runat="server"></div>
        <asp:Label ID="lblMobileClock" runat="server" />
        <asp:Label ID="txtMobileClockYesNo" runat="server" />
        <asp:Label ID="lblSMSEnableDisable" runat="server" />
        <asp:Label ID="txtSMSEnableDisbale" runat="server" />
        <div id="div3" runat="server"></div>
        <div id="DivMobileSMS" runat="server"></div>
        <asp:Button ID="btn_Modify1" runat="server" OnClick="btn_Modify_Click" />
        <asp:Button ID="btn_Delete1" runat="server" OnClick="btn_Delete_Click" />
        <asp:Button ID="btn_RestoreOf" runat="server" OnClick="btn_Restore_Click" />
        <asp:Button ID="btn_PermanentDeleteOf" runat="server" OnClick="btn_PermanentDelete_Click" />
        <asp:Button ID="btn_Cancel1" runat="server" OnClick="btn_Cancel_Click" />
        <div id="PH_Official" runat="server"></div>
        <asp:Label ID="lblEmployeeMaster1" runat="server" />
        <asp:Button ID="btn_Personal_blur1" runat="server" OnClientClick="return false;" />
        <asp:Button ID="btn_Official_blur1" runat="server" OnClientClick="return false;" />
        <asp:Button ID="btn_LeavePolicy_main" runat="server" OnClientClick="return false;" />
        <asp:Button ID="btn_Others_blur2" runat="server" OnClientClick="return false;" />
        <div id="div_policy" runat="server"></div>
        <div id="div_Leavepolicy" runat="server"></div>
        <asp:GridView ID="gvPreviousYearLeaveDetail" runat="server" />
        <asp:Button ID="btn_Modify2" runat="server" OnClick="btn_Modify_Click" />
        <asp:Button ID="btn_Delete2" runat="server" OnClick="btn_Delete_Click" />
        <asp:Button ID="btn_RestoreLP" runat="server" OnClick="btn_Restore_Click" />
        <asp:Button ID="btn_PermanentDeleteLP" runat="server" OnClick="btn_PermanentDelete_Click" />
        <asp:Button ID="btn_Cancel2" runat="server" OnClick="btn_Cancel_Click" />
        <asp:ObjectDataSource ID="previousYearLeaveDetailObjectDataSource" runat="server" />
        <div id="PH_LeavePolicy" runat="server"></div>
        <asp:Label ID="lblPayrollMaster" runat="server" />
        <asp:Button ID="btn_Personal_blur3" runat="server" OnClientClick="return false;" />
        <asp:Button ID="btn_Official_blur3" runat="server" OnClientClick="return false;" />
        <asp:Button ID="btn_LeavePolicy_blur3" runat="server" OnClientClick="return false;" />
        <asp:Button ID="btn_Payroll_main" runat="server" OnClientClick="return false;" />
        <asp:Button ID="btn_Other_blur3" runat="server" OnClientClick="return false;" />
        <asp:Label ID="lbl_hra" runat="server" />
        <asp:Label ID="lbl_TxtHra" runat="server" />
        <asp:Label ID="lbl_Medical" runat="server" />
        <asp:Label ID="lbl_TxtMedical" runat="server" />
        <asp:Label ID="lbl_CEA" runat="server" />
        <asp:Label ID="lbl_TxtCEA" runat="server" />
        <asp:Label ID="lbl_PFESI" runat="server" />
        <asp:Label ID="lbl_TxtPFESI" runat="server" />
        <asp:Label ID="lbl_CA" runat="server" />
        <asp:Label ID="lbl_TxtCA" runat="server" />
        <asp:Label ID="lbl_TaxPolicy" runat="server" />
        <asp:Label ID="lbl_TxtTaxPolicy" runat="server" />
        <asp:Label ID="lblEmployeeMaster2" runat="server" />
        <asp:Button ID="btn_Personal_blur2" runat="server" OnClientClick="return false;" />
        <asp:Button ID="btn_Official_blur2" runat="server" OnClientClick="return false;" />
        <asp:Button ID="btn_LeavePolicy_blur2" runat="server" OnClientClick="return false;" />
        <asp:Button ID="btn_Others_main" runat="server" OnClientClick="return false;" />
        <asp:Label ID="lbl_PassportNo1" runat="server" />
        <asp:Label ID="lbl_PassportNo" runat="server" />
        <asp:Label ID="lbl_PassportexpiryDate" runat="server" />
        <asp:Label ID="lbl_PExpiry" runat="server" />
        <asp:Label ID="lbl_VisaNO1" runat="server" />
        <asp:Label ID="lbl_VisaNo" runat="server" />
        <asp:Label ID="lbl_VisaExpiryDate" runat="server" />
        <asp:Label ID="lbl_VExpiry" runat="server" />
        <asp:Label ID="lbl_VehicleType1" runat="server" />
        <asp:Label ID="lbl_VehicleType" runat="server" />
        <asp:Label ID="lbl_VehicleNumber" runat="server" />
        <asp:Label ID="lbl_VehicleNo" runat="server" />
        <asp:Label ID="lbl_AnniversaryDate" runat="server" />
        <asp:Label ID="lbl_AnnivDate" runat="server" />
        <asp:Label ID="lbl_EntranceName" runat="server" />
        <div id="divlblEntrance" runat="server"></div>
        <asp:Label ID="lbl_EntranceName_Value" runat="server" />
        <div id="divddlEntrance" runat="server"></div>
        <asp:Label ID="lbl_NoofSpouse" runat="server" />
        <asp:Label ID="lbl_SpouseNo" runat="server" />
        <asp:Label ID="lbl_NoofChildren" runat="server" />
        <asp:Label ID="lbl_Children" runat="server" />
        <asp:Label ID="lblCustomField1" runat="server" />
        <asp:Label ID="lblCustomField1Value" runat="server" />
        <asp:Label ID="lblCustomField2" runat="server" />
        <asp:Label ID="lblCustomField2Value" runat="server" />
        <asp:Label ID="lblCustomField3" runat="server" />
        <asp:Label ID="lblCustomField3Value" runat="server" />
        <asp:Label ID="lblCustomField4" runat="server" />
        <asp:Label ID="lblCustomField4Value" runat="server" />
        <asp:Label ID="lblCustomField5" runat="server" />
        <asp:Label ID="lblCustomField5Value" runat="server" />
        <asp:PlaceHolder ID="phLeaveTypes" runat="server" />
        <asp:Button ID="btn_Modify3" runat="server" OnClick="btn_Modify_Click" />
        <asp:Button ID="btn_Delete3" runat="server" OnClick="btn_Delete_Click" />
        <asp:Button ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
        <asp:Button ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
        <asp:Button ID="btn_Cancel3" runat="server" OnClick="btn_Cancel_Click" />
        <div id="PH_Others" runat="server"></div>
    </form>
</body>
</html>
