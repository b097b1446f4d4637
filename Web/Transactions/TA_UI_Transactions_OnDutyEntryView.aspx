<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_OnDutyEntryView.aspx.cs" Inherits="Transactions_TA_UI_Transactions_OnDutyEntryView" %>
<!DOCTYPE html>
<html id="htmlODView" runat="server">
<head runat="server">
    <title>On duty</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylecustom" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefonts" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:HiddenField ID="hdnEmployeeId" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_EmployeeId" runat="server" /></td><td><asp:Label ID="lbl_EmpId" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:Label ID="lbl_EmpName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_OnDutyType" runat="server" /></td><td><asp:Label ID="lblOnDutyTypeName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_ManualTimeEntryDate" runat="server" /></td><td><asp:Label ID="lbl_EntryDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Shiftname1" runat="server" /></td><td><asp:Label ID="lbl_EntranceName1" runat="server" /></td></tr>
    </table>
    <div id="divSingle" runat="server"><table>
        <tr><td><asp:Label ID="lbl_InDate1" runat="server" /></td><td><asp:Label ID="lbl_InDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_InTime1" runat="server" /></td><td><asp:Label ID="lbl_InTime" runat="server" /> <asp:Label ID="lbl_InPunchType1" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_OutDate1" runat="server" /></td><td><asp:Label ID="lbl_OutDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_OutTime1" runat="server" /></td><td><asp:Label ID="lbl_OutTime" runat="server" /> <asp:Label ID="lbl_OutPunchType1" runat="server" /></td></tr>
    </table></div>
    <div id="divMulti" runat="server"><table>
        <tr><td><asp:Label ID="lblFromDate1" runat="server" /></td><td><asp:Label ID="lblFromDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblFromSession1" runat="server" /></td><td><asp:Label ID="lblFromSession" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblToDate1" runat="server" /></td><td><asp:Label ID="lblToDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblTosession1" runat="server" /></td><td><asp:Label ID="lblTosession" runat="server" /></td></tr>
    </table></div>
    <table>
        <tr><td><asp:Label ID="lbl_Reason1" runat="server" /></td><td><asp:Label ID="lbl_Reason" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Status1" runat="server" /></td><td><asp:Label ID="lbl_Status" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEntryType" runat="server" /></td><td></td></tr>
    </table>
    <div id="divLeaveConversation" runat="server"></div>
    <asp:Button ID="btn_Modify" runat="server" OnClick="btn_Modify_Click" />
    <asp:LinkButton ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
</form>
</body>
</html>
