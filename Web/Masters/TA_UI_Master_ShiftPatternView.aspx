<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_ShiftPatternView.aspx.cs" Inherits="Masters_TA_UI_Master_ShiftPatternView" %>
<!DOCTYPE html>
<html id="htmlShiftPattern" runat="server">
<head id="Head1" runat="server">
    <title>Shift pattern</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" />
    <link id="stylecustom" runat="server" rel="stylesheet" />
    <link id="stylefonts" runat="server" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lbl_HeaderShiftPattern" runat="server" /></h2>
        <table>
            <tr><td><asp:Label ID="lbl_OrganizationLevel" runat="server" /></td><td><asp:Label ID="lbl_OrgLevel" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_PatternName" runat="server" /></td><td><asp:Label ID="lblPattern_Name" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_NumberOfDays" runat="server" /></td><td><asp:Label ID="lblNoDays" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblDeleted" runat="server" /></td><td><asp:Label ID="lblDeletedData" runat="server" /></td></tr>
        </table>
        <asp:Panel ID="Table1" runat="server" />
        <asp:Button ID="btn_Modify" runat="server" OnClick="btn_Modify_Click" Text="Modify" />
        <asp:Button ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" Text="Delete" />
        <asp:Button ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" Text="Restore" />
        <asp:Button ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" Text="Delete permanently" />
        <asp:Button ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" Text="Back" />
    </form>
</body>
</html>
