<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_ManualCompensationEntry_View.aspx.cs" Inherits="Transactions_TA_UI_Transactions_ManualCompensationEntry_View" %>
<!DOCTYPE html>
<html id="htmlLeaveView" runat="server">
<head runat="server">
    <title>Comp-off credit</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" />
    <link id="stylecustom" runat="server" rel="stylesheet" />
    <link id="stylefonts" runat="server" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td><asp:Label ID="lblEmployeeIDLabel" runat="server" /></td><td><asp:Label ID="lbl_EmployeeID" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmployeeNameLabel" runat="server" /></td><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblLeaveApplicationDate" runat="server" /></td><td><asp:Label ID="lbl_LeaveApplicationDate" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblFromDateLabel" runat="server" /></td><td><asp:Label ID="lblFromDate" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_InTime" runat="server" /></td><td><asp:Label ID="lblIntime" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_outTime" runat="server" /></td><td><asp:Label ID="lblOuttime" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_DayWorked" runat="server" /></td><td><asp:Label ID="lblType" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_WorkedHrs" runat="server" /></td><td><asp:Label ID="lblWorkedHrs" runat="server" /></td></tr>
            <tr><td>Status</td><td><asp:Label ID="lblStatus" runat="server" /></td></tr>
            <tr><td>Reason</td><td><asp:Label ID="lblReason" runat="server" /></td></tr>
        </table>
        <asp:Label ID="lbl_CompOffID" runat="server" Visible="false" />
        <asp:Button ID="btn_Cancel" runat="server" Text="Back" OnClick="btn_Cancel_Click" />
    </form>
</body>
</html>
