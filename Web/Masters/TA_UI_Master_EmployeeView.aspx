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
        <asp:ScriptManager ID="scMaster" runat="server" />
        <asp:HiddenField ID="hidPage" runat="server" />
        <h2><asp:Label ID="lbl_HeaderEmployeeMaster" runat="server" /></h2>
        <p><asp:Label ID="lbl_Personal" runat="server" /> <asp:Label ID="lbl_Official" runat="server" /> <asp:Label ID="lbl_LeavePolicy" runat="server" /> <asp:Label ID="lbl_PayrollPolicy" runat="server" /> <asp:Label ID="lbl_Others" runat="server" /></p>
        <table><tr><td><div id="li_nophoto" runat="server"><asp:Image ID="img_Photo" runat="server" /></div><asp:Label ID="lbl_Nophoto" runat="server" /></td></tr></table>
        <div id="PH_Personal" runat="server">
        <p>
            <asp:Button ID="btn_Personal_main" runat="server" OnClientClick="return false;" />
            <asp:Button ID="btn_Official_blur" runat="server" OnClientClick="return false;" />
            <asp:Button ID="btn_LeavePolicy_blur" runat="server" OnClientClick="return false;" />
            <asp:Button ID="btn_Others_blur" runat="server" OnClientClick="return false;" />
        </p>
            <table>
                <tr><td><asp:Label ID="lbl_EmployeeFirstName" runat="server" /></td><td><asp:Label ID="lbl_EmpFirstName" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_MiddleName" runat="server" /></td><td><asp:Label ID="lbl_EmpMiddleName" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_LastName" runat="server" /></td><td><asp:Label ID="lbl_EmpLastName" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_FathersName" runat="server" /></td><td><asp:Label ID="lbl_FatherName" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_MothersName" runat="server" /></td><td><asp:Label ID="lbl_Mothername" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_BloodGroup1" runat="server" /></td><td><asp:Label ID="lbl_BloodGroup" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_DateofBirth" runat="server" /></td><td><asp:Label ID="lbl_dob" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_DateofBirthAsPerRec" runat="server" /></td><td><asp:Label ID="lbl_dobRecord" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_EmailID1" runat="server" /></td><td><asp:Label ID="lbl_EmailID" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_PersonalMailID" runat="server" /></td><td><asp:Label ID="lbl_PEmailID" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_ContactAddress" runat="server" /></td><td><asp:Label ID="lbl_CAddress" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_PermanentAddress" runat="server" /></td><td><asp:Label ID="lbl_PAddress" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_Country1" runat="server" /></td><td><asp:Label ID="lbl_Country" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_State1" runat="server" /></td><td><asp:Label ID="lbl_State" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_City" runat="server" /></td><td><asp:Label ID="lbl_NativePlace" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_District1" runat="server" /></td><td><asp:Label ID="lbl_District" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_PhoneNumber" runat="server" /></td><td><asp:Label ID="lbl_PhoneNo" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_MobileNumber" runat="server" /></td><td><asp:Label ID="lbl_MobileNo" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_Gender1" runat="server" /></td><td><asp:Label ID="lbl_Gender" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_Maritalstatus" runat="server" /></td><td><asp:Label ID="lbl_MStatus" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_Nationality1" runat="server" /></td><td><asp:Label ID="lbl_Nationality" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_Religion1" runat="server" /></td><td><asp:Label ID="lbl_Religion" runat="server" /></td></tr>
            </table>
        <p>
            <asp:Button ID="btn_Modify" runat="server" OnClick="btn_Modify_Click" />
            <asp:Button ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
            <asp:Button ID="btn_RestoreP" runat="server" OnClick="btn_Restore_Click" />
            <asp:Button ID="btn_PermanentDeleteP" runat="server" OnClick="btn_PermanentDelete_Click" />
            <asp:Button ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
        </p>
        </div>
        <div id="PH_Official" runat="server">
        <h3><asp:Label ID="lblEmployeeMaster" runat="server" /></h3>
        <p>
            <asp:Button ID="btn_Personal_blur" runat="server" OnClientClick="return false;" />
            <asp:Button ID="btn_Official_main" runat="server" OnClientClick="return false;" />
            <asp:Button ID="btn_LeavePolicy_blur1" runat="server" OnClientClick="return false;" />
            <asp:Button ID="btn_Others_blur1" runat="server" OnClientClick="return false;" />
        </p>
            <table>
                <tr><td><asp:Label ID="lbl_EmployeeID" runat="server" /></td><td><asp:Label ID="lbl_EmpCodeID" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_OrganizationLevel" runat="server" /></td><td><asp:Label ID="lbl_OrgLevel" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_UserGroup1" runat="server" /></td><td><asp:Label ID="lbl_UserGroup" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_DateofJoining" runat="server" /></td><td><asp:Label ID="lbl_doj" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_Designation1" runat="server" /></td><td><asp:Label ID="lbl_Designation" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblDesigEffectiveDate" runat="server" /></td><td><asp:Label ID="lblDesigEffectiveDateData" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_BasicSalary1" runat="server" /></td><td><asp:Label ID="lbl_BasicSalary" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblBasicSalEffectiveDate" runat="server" /></td><td><asp:Label ID="lblBasicSalEffectiveDateData" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td><td><asp:Label ID="lblEmpCategoryData" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblEmpCategoryEffDate" runat="server" /></td><td><asp:Label ID="lblEmpCategoryEffDateData" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblEmpType" runat="server" /></td><td><asp:Label ID="lblEmpTypeData" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblEmpTypeEffDate" runat="server" /></td><td><asp:Label ID="lblEmpTypeEffDateData" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_ReportingTo1" runat="server" /></td><td><asp:Label ID="lbl_ReportingTo" runat="server" /></td></tr>
            </table>
            <div id="trStatus" runat="server"><table>
                <tr><td><asp:Label ID="lbl_LeaveSanctioninguthority" runat="server" /></td><td><asp:Label ID="lbl_LeavSancAuthority" runat="server" /></td></tr>
            </table></div>
            <table>
                <tr><td><asp:Label ID="lbl_PreviousExperience" runat="server" /></td><td><asp:Label ID="lbl_PrevExp" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_Transportation" runat="server" /></td><td><asp:Label ID="lbl_BusNo" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_CardNo" runat="server" /></td><td><asp:Label ID="lbl_SwipecardNo" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_UserName1" runat="server" /></td><td><asp:Label ID="lbl_Username" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_QualifactionattheTimeofJoining" runat="server" /></td><td><asp:Label ID="lbl_QualJoin" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_QualificationduringEmployment" runat="server" /></td><td><asp:Label ID="lbl_QualEmployment" runat="server" /></td></tr>
            </table>
            <div id="divPenalty" runat="server"><table>
                <tr><td><asp:Label ID="lblPenaltyCat" runat="server" /></td><td><asp:Label ID="lblPenaltyCatvalue" runat="server" /></td></tr>
            </table></div>
            <table>
                <tr><td><asp:Label ID="lbl_OTEligible1" runat="server" /></td><td><asp:Label ID="lbl_OTEligible" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_CompensationOffEligible" runat="server" /></td><td><asp:Label ID="lbl_COffEligible" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_CompOffAndOT" runat="server" /></td><td><asp:Label ID="lbl_CompOffOT" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_EligiblefoESI" runat="server" /></td><td><asp:Label ID="lbl_ESIeligible" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_PFeligible" runat="server" /></td><td><asp:Label ID="lbl_PFeligibleData" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_ExcludefromReports" runat="server" /></td><td><asp:Label ID="lbl_ExclReport" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblHostelWorker" runat="server" /></td><td><asp:Label ID="lblHostelWorkerData" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_OutDoorEmployee" runat="server" /></td><td><asp:Label ID="lbl_OutdoorEmp" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_EmployeeStatus" runat="server" /></td><td><asp:Label ID="lbl_EmpStatus" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblIsActiveDate" runat="server" /></td><td><asp:Label ID="lbl_EmpInActiveDate" runat="server" /></td></tr>
            </table>
            <div id="divFlexibleTimings" runat="server"><table>
                <tr><td><asp:Label ID="lblFlexibleTimings" runat="server" /></td><td><asp:Label ID="lblFlexibleTimingsData" runat="server" /></td></tr>
            </table></div>
            <div id="DivMobileSMS" runat="server"><table>
                <tr><td><asp:Label ID="lblMobileClock" runat="server" /></td><td><asp:Label ID="txtMobileClockYesNo" runat="server" /></td></tr>
            </table>
            <div id="div3" runat="server"><table>
                <tr><td><asp:Label ID="lblSMSEnableDisable" runat="server" /></td><td><asp:Label ID="txtSMSEnableDisbale" runat="server" /></td></tr>
            </table></div></div>
        <p>
            <asp:Button ID="btn_Modify1" runat="server" OnClick="btn_Modify_Click" />
            <asp:Button ID="btn_Delete1" runat="server" OnClick="btn_Delete_Click" />
            <asp:Button ID="btn_RestoreOf" runat="server" OnClick="btn_Restore_Click" />
            <asp:Button ID="btn_PermanentDeleteOf" runat="server" OnClick="btn_PermanentDelete_Click" />
            <asp:Button ID="btn_Cancel1" runat="server" OnClick="btn_Cancel_Click" />
        </p>
        </div>
        <div id="PH_LeavePolicy" runat="server">
        <h3><asp:Label ID="lblEmployeeMaster1" runat="server" /></h3>
        <p>
            <asp:Button ID="btn_Personal_blur1" runat="server" OnClientClick="return false;" />
            <asp:Button ID="btn_Official_blur1" runat="server" OnClientClick="return false;" />
            <asp:Button ID="btn_LeavePolicy_main" runat="server" OnClientClick="return false;" />
            <asp:Button ID="btn_Others_blur2" runat="server" OnClientClick="return false;" />
        </p>
            <div id="div_Leavepolicy" runat="server"><div id="div_policy" runat="server"><div id="divLeavePolicy"></div></div></div>
            <asp:GridView ID="gvPreviousYearLeaveDetail" runat="server" />
            <asp:ObjectDataSource ID="previousYearLeaveDetailObjectDataSource" runat="server" />
        <p>
            <asp:Button ID="btn_Modify2" runat="server" OnClick="btn_Modify_Click" />
            <asp:Button ID="btn_Delete2" runat="server" OnClick="btn_Delete_Click" />
            <asp:Button ID="btn_RestoreLP" runat="server" OnClick="btn_Restore_Click" />
            <asp:Button ID="btn_PermanentDeleteLP" runat="server" OnClick="btn_PermanentDelete_Click" />
            <asp:Button ID="btn_Cancel2" runat="server" OnClick="btn_Cancel_Click" />
        </p>
        </div>
        <h3><asp:Label ID="lblPayrollMaster" runat="server" /></h3>
        <p>
            <asp:Button ID="btn_Personal_blur3" runat="server" Text="Personal" OnClientClick="return false;" />
            <asp:Button ID="btn_Official_blur3" runat="server" Text="Official" OnClientClick="return false;" />
            <asp:Button ID="btn_LeavePolicy_blur3" runat="server" Text="Leave Policy" OnClientClick="return false;" />
            <asp:Button ID="btn_Payroll_main" runat="server" Text="Payroll" OnClientClick="return false;" />
            <asp:Button ID="btn_Other_blur3" runat="server" Text="Others" OnClientClick="return false;" />
        </p>
            <table>
                <tr><td><asp:Label ID="lbl_hra" runat="server" /></td><td><asp:Label ID="lbl_TxtHra" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_Medical" runat="server" /></td><td><asp:Label ID="lbl_TxtMedical" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_CEA" runat="server" /></td><td><asp:Label ID="lbl_TxtCEA" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_PFESI" runat="server" /></td><td><asp:Label ID="lbl_TxtPFESI" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_CA" runat="server" /></td><td><asp:Label ID="lbl_TxtCA" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_TaxPolicy" runat="server" /></td><td><asp:Label ID="lbl_TxtTaxPolicy" runat="server" /></td></tr>
            </table>
        <div id="PH_Others" runat="server">
        <h3><asp:Label ID="lblEmployeeMaster2" runat="server" /></h3>
        <p>
            <asp:Button ID="btn_Personal_blur2" runat="server" OnClientClick="return false;" />
            <asp:Button ID="btn_Official_blur2" runat="server" OnClientClick="return false;" />
            <asp:Button ID="btn_LeavePolicy_blur2" runat="server" OnClientClick="return false;" />
            <asp:Button ID="btn_Others_main" runat="server" OnClientClick="return false;" />
        </p>
            <table>
                <tr><td><asp:Label ID="lbl_PassportNo1" runat="server" /></td><td><asp:Label ID="lbl_PassportNo" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_PassportexpiryDate" runat="server" /></td><td><asp:Label ID="lbl_PExpiry" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_VisaNO1" runat="server" /></td><td><asp:Label ID="lbl_VisaNo" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_VisaExpiryDate" runat="server" /></td><td><asp:Label ID="lbl_VExpiry" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_VehicleType1" runat="server" /></td><td><asp:Label ID="lbl_VehicleType" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_VehicleNumber" runat="server" /></td><td><asp:Label ID="lbl_VehicleNo" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_AnniversaryDate" runat="server" /></td><td><asp:Label ID="lbl_AnnivDate" runat="server" /></td></tr>
                <tr><td><div id="divlblEntrance" runat="server"><asp:Label ID="lbl_EntranceName" runat="server" /></div></td><td><div id="divddlEntrance" runat="server"><asp:Label ID="lbl_EntranceName_Value" runat="server" /></div></td></tr>
                <tr><td><asp:Label ID="lbl_NoofSpouse" runat="server" /></td><td><asp:Label ID="lbl_SpouseNo" runat="server" /></td></tr>
                <tr><td></td><td><div id="divSpouse"></div></td></tr>
                <tr><td><asp:Label ID="lbl_NoofChildren" runat="server" /></td><td><asp:Label ID="lbl_Children" runat="server" /></td></tr>
                <tr><td></td><td><div id="divChildren"></div></td></tr>
                <tr><td><asp:Label ID="lblCustomField1" runat="server" /></td><td><asp:Label ID="lblCustomField1Value" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblCustomField2" runat="server" /></td><td><asp:Label ID="lblCustomField2Value" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblCustomField3" runat="server" /></td><td><asp:Label ID="lblCustomField3Value" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblCustomField4" runat="server" /></td><td><asp:Label ID="lblCustomField4Value" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblCustomField5" runat="server" /></td><td><asp:Label ID="lblCustomField5Value" runat="server" /></td></tr>
            </table>
            <asp:PlaceHolder ID="phLeaveTypes" runat="server" />
        <p>
            <asp:Button ID="btn_Modify3" runat="server" OnClick="btn_Modify_Click" />
            <asp:Button ID="btn_Delete3" runat="server" OnClick="btn_Delete_Click" />
            <asp:Button ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
            <asp:Button ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
            <asp:Button ID="btn_Cancel3" runat="server" OnClick="btn_Cancel_Click" />
        </p>
        </div>
    </form>
</body>
</html>
