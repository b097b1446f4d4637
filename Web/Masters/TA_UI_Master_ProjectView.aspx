<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_ProjectView.aspx.cs" Inherits="Masters_TA_UI_Master_ProjectView" %>
<!DOCTYPE html>
<html id="htmProject" runat="server">
<head runat="server">
    <title>Project</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" />
    <link id="stylecustom" runat="server" rel="stylesheet" />
    <link id="stylefonts" runat="server" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td><asp:Label ID="lbl_ProjectIdCode" runat="server" /></td><td><asp:Label ID="lbl_ProjectCode1" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_ProjectName" runat="server" /></td><td><asp:Label ID="lbl_ProjectName1" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_ClientName" runat="server" /></td><td><asp:Label ID="lbl_ClientName1" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_ProjectDescription" runat="server" /></td><td><asp:Label ID="lbl_ProjectDescription1" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Status" runat="server" /></td><td><asp:Label ID="lbl_Status1" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_ProjectStartdate" runat="server" /></td><td><asp:Label ID="lbl_ProjectStartdate1" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_ProjectEndDate" runat="server" /></td><td><asp:Label ID="lbl_ProjectEndDate1" runat="server" /></td></tr>
            <tr><td>Man-days</td><td><asp:Label ID="lblMandays" runat="server" /></td></tr>
            <tr><td>Man-hours</td><td><asp:Label ID="lblManHours" runat="server" /></td></tr>
            <tr><td>Level</td><td><asp:Label ID="lblLevel" runat="server" /></td></tr>
        </table>
        <asp:GridView ID="gvTask" runat="server" AutoGenerateColumns="false">
            <Columns><asp:BoundField DataField="TaskName" HeaderText="Task" /><asp:BoundField DataField="Hours" HeaderText="Hours" /></Columns>
        </asp:GridView>
    </form>
</body>
</html>
