<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_MasterLeavePolicyView.aspx.cs" Inherits="Master_TA_UI_MasterLeavePolicyView" %>
<!DOCTYPE html>
<html id="htmlLeavePolicy" runat="server">
<head id="Head1" runat="server">
    <title></title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylecustom" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefonts" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylebuild" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
    <asp:Label ID="lbl_HeaderLeavePolicy" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblCompany" runat="server" /></td><td><asp:Label ID="lblSelectedCompany" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_PolicyName" runat="server" /></td><td><asp:Label ID="lblPolicyName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td><td><asp:Label ID="lblEmployeeCategory" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmpType" runat="server" /></td><td><asp:Label ID="lblEmployeeType" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblGender" runat="server" /></td><td><asp:Label ID="lbl_Gender" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblReligion" runat="server" /></td><td><asp:Label ID="lbl_Religion" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_RecordStatus" runat="server" /></td><td><asp:Label ID="lbl_DeleteStatus" runat="server" /></td></tr>
    </table>
    <asp:Label ID="lbl_LeaveConfi" runat="server" />
    <asp:Table ID="tbl_LeavePolicy" runat="server">
        <asp:TableHeaderRow>
            <asp:TableHeaderCell><asp:Label ID="lblLeaveType" runat="server" /></asp:TableHeaderCell>
            <asp:TableHeaderCell><asp:Label ID="lblApplicableDays" runat="server" /></asp:TableHeaderCell>
            <asp:TableHeaderCell><asp:Label ID="lblMaxDaysPerMon" runat="server" /></asp:TableHeaderCell>
            <asp:TableHeaderCell><asp:Label ID="lblMaxDaysSpell" runat="server" /></asp:TableHeaderCell>
            <asp:TableHeaderCell><asp:Label ID="lblMinDaysSpell" runat="server" /></asp:TableHeaderCell>
            <asp:TableHeaderCell><asp:Label ID="lblSpellsyear" runat="server" /></asp:TableHeaderCell>
            <asp:TableHeaderCell><asp:Label ID="lblLOP" runat="server" /></asp:TableHeaderCell>
            <asp:TableHeaderCell><asp:Label ID="lblMaxLOP" runat="server" /></asp:TableHeaderCell>
            <asp:TableHeaderCell><asp:Label ID="lblCountWeekoff" runat="server" /></asp:TableHeaderCell>
            <asp:TableHeaderCell><asp:Label ID="lblBorrow" runat="server" /></asp:TableHeaderCell>
            <asp:TableHeaderCell><asp:Label ID="lblCarryOver" runat="server" /></asp:TableHeaderCell>
            <asp:TableHeaderCell><asp:Label ID="lblMAccdays" runat="server" /></asp:TableHeaderCell>
            <asp:TableHeaderCell><asp:Label ID="lblEncash" runat="server" /></asp:TableHeaderCell>
            <asp:TableHeaderCell><asp:Label ID="lblApplAfterDays" runat="server" /></asp:TableHeaderCell>
            <asp:TableHeaderCell><asp:Label ID="lblCalcFactor" runat="server" /></asp:TableHeaderCell>
            <asp:TableHeaderCell><asp:Label ID="lblWorkDays" runat="server" /></asp:TableHeaderCell>
            <asp:TableHeaderCell><asp:Label ID="lblCountFactor" runat="server" /></asp:TableHeaderCell>
        </asp:TableHeaderRow>
    </asp:Table>
    <asp:Label ID="lblPermissionHeading" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_MaxPermissionHoursPerMonth" runat="server" /></td><td><asp:Label ID="lblMaxHrsMonth" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_MaxNoOfInstancesPerMonth" runat="server" /></td><td><asp:Label ID="lblMaxInsMonth" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_MaxPermissionHoursPerInstance" runat="server" /></td><td><asp:Label ID="lblMaxHrsIns" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblminHrs_Instance" runat="server" /></td><td><asp:Label ID="lblminHrs_InstanceVal" runat="server" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkBeforeLeave" runat="server" Enabled="false" /> <asp:Label ID="lblPermissionBeforeLeaveData" runat="server" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkAfterLeave" runat="server" Enabled="false" /> <asp:Label ID="lblPermissionAfterLeaveData" runat="server" /></td></tr>
    </table>
    <asp:Label ID="lblCompOffConfig" runat="server" />
    <table>
        <tr><td></td><td><asp:RadioButton ID="rbt_HourWise" runat="server" Enabled="false" /> <asp:Label ID="lblOtHourWiseData" runat="server" /></td></tr>
        <tr><td></td><td><asp:RadioButton ID="rbt_DayWise" runat="server" Enabled="false" /> <asp:Label ID="lblOtDayWiseData" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblHalfDayComoff" runat="server" /></td><td><asp:Label ID="lblHalfDayComoffText" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblFullDayComoff" runat="server" /></td><td><asp:Label ID="lblFullDayComoffText" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblValidsDays" runat="server" /></td><td><asp:Label ID="lblValidsDaysText" runat="server" /></td></tr>
    </table>
</form>
</body>
</html>
