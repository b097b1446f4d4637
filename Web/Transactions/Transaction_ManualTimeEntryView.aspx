<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Transaction_ManualTimeEntryView.aspx.cs" Inherits="Transactions_Transaction_ManualTimeEntryView" %>
<!DOCTYPE html>
<html id="htmlmanualView" runat="server">
<head runat="server">
    <title>Manual time entry</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" />
    <link id="stylecustom" runat="server" rel="stylesheet" />
    <link id="stylefonts" runat="server" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
        <table>
            <tr><td><asp:Label ID="lbl_EmployeeId" runat="server" /></td><td><asp:Label ID="lbl_EmpId" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:Label ID="lbl_EmpName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEntryType" runat="server" /></td><td><asp:Label ID="lbl_EntryType" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_ManualTimeEntryDate" runat="server" /></td><td><asp:Label ID="lbl_EntryDate" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_InDate1" runat="server" /></td><td><asp:Label ID="lbl_InDate" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_InTime1" runat="server" /></td><td><asp:Label ID="lbl_InTime" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_InPunchType1" runat="server" /></td><td><asp:Label ID="lbl_InPunchType" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_OutDate1" runat="server" /></td><td><asp:Label ID="lbl_OutDate" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_OutTime1" runat="server" /></td><td><asp:Label ID="lbl_OutTime" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_OutPunchType1" runat="server" /></td><td><asp:Label ID="lbl_OutPunchType" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_EntranceName1" runat="server" /></td><td><asp:Label ID="lbl_EntranceName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Reason1" runat="server" /></td><td><asp:Label ID="lbl_Reason" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Status1" runat="server" /></td><td><asp:Label ID="lbl_Status" runat="server" /></td></tr>
        </table>
        <asp:LinkButton ID="btn_Modify" runat="server" OnClick="btn_Modify_Click" />
        <asp:LinkButton ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
        <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
    </form>
</body>
</html>
