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
    <asp:Label ID="lbl_RecordStatus" runat="server" />
    <asp:Label ID="lbl_DeleteStatus" runat="server" />
    <asp:Label ID="lblSelectedCompany" runat="server" />
    <asp:Label ID="lblPolicyName" runat="server" />
    <asp:Label ID="lblEmployeeCategory" runat="server" />
    <asp:Label ID="lblEmployeeType" runat="server" />
    <asp:Label ID="lbl_Gender" runat="server" />
    <asp:Label ID="lbl_Religion" runat="server" />
    <asp:Label ID="lblMaxHrsMonth" runat="server" />
    <asp:Label ID="lblMaxInsMonth" runat="server" />
    <asp:Label ID="lblMaxHrsIns" runat="server" />
    <asp:Label ID="lblminHrs_InstanceVal" runat="server" />
    <asp:Label ID="lblPermissionAfterLeaveData" runat="server" />
    <asp:Label ID="lblPermissionBeforeLeaveData" runat="server" />
    <asp:CheckBox ID="chkAfterLeave" runat="server" Enabled="false" />
    <asp:CheckBox ID="chkBeforeLeave" runat="server" Enabled="false" />
    <asp:Label ID="lblOtHourWiseData" runat="server" />
    <asp:Label ID="lblOtDayWiseData" runat="server" />
    <asp:RadioButton ID="rbt_HourWise" runat="server" Enabled="false" />
    <asp:RadioButton ID="rbt_DayWise" runat="server" Enabled="false" />
    <asp:Label ID="lblHalfDayComoffText" runat="server" />
    <asp:Label ID="lblFullDayComoffText" runat="server" />
    <asp:Label ID="lblValidsDaysText" runat="server" />
    <asp:Label ID="lblminHrs_Instance" runat="server" />
    <asp:Label ID="lblCompany" runat="server" />
    <asp:Label ID="lbl_MaxNoOfInstancesPerMonth" runat="server" />
    <asp:Label ID="lbl_MaxPermissionHoursPerInstance" runat="server" />
    <asp:Label ID="lbl_MaxPermissionHoursPerMonth" runat="server" />
    <asp:Label ID="lbl_PolicyName" runat="server" />
    <asp:Label ID="lbl_HeaderLeavePolicy" runat="server" />
    <asp:Label ID="lblGender" runat="server" />
    <asp:Label ID="lblReligion" runat="server" />
    <asp:Label ID="lblEmpCategory" runat="server" />
    <asp:Label ID="lblEmpType" runat="server" />
    <asp:Label ID="lblLeaveType" runat="server" />
    <asp:Label ID="lblApplicableDays" runat="server" />
    <asp:Label ID="lblMaxDaysSpell" runat="server" />
    <asp:Label ID="lblMinDaysSpell" runat="server" />
    <asp:Label ID="lblSpellsyear" runat="server" />
    <asp:Label ID="lblLOP" runat="server" />
    <asp:Label ID="lblMaxLOP" runat="server" />
    <asp:Label ID="lblCountWeekoff" runat="server" />
    <asp:Label ID="lblBorrow" runat="server" />
    <asp:Label ID="lblCarryOver" runat="server" />
    <asp:Label ID="lblMAccdays" runat="server" />
    <asp:Label ID="lblEncash" runat="server" />
    <asp:Label ID="lblApplAfterDays" runat="server" />
    <asp:Label ID="lblCalcFactor" runat="server" />
    <asp:Label ID="lblWorkDays" runat="server" />
    <asp:Label ID="lblCountFactor" runat="server" />
    <asp:Label ID="lblHalfDayComoff" runat="server" />
    <asp:Label ID="lblFullDayComoff" runat="server" />
    <asp:Label ID="lblValidsDays" runat="server" />
    <asp:Label ID="lblMaxDaysPerMon" runat="server" />
    <asp:Label ID="lbl_LeaveConfi" runat="server" />
    <asp:Label ID="lblPermissionHeading" runat="server" />
    <asp:Label ID="lblCompOffConfig" runat="server" />
    <asp:Table ID="tbl_LeavePolicy" runat="server" />
</form>
</body>
</html>
