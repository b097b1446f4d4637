<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_ShiftRoasterView.aspx.cs" Inherits="Masters_TA_UI_Master_ShiftRoasterView" %>
<!DOCTYPE html>
<html id="htmlShiftRoaster" runat="server">
<head runat="server">
    <title>Shift roster</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" />
    <link id="stylecustom" runat="server" rel="stylesheet" />
    <link id="stylefonts" runat="server" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lbl_Header" runat="server" /></h2>
        <table>
            <tr><td><asp:Label ID="lbl_OrganizationLevel" runat="server" /></td><td><asp:Label ID="lbl_OrgLevel" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_RoasterName" runat="server" /></td><td><asp:Label ID="lblRoasterName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Nopatterns" runat="server" /></td><td><asp:Label ID="lbl_Patterns" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblDeleted" runat="server" /></td><td><asp:Label ID="lblDeletedData" runat="server" /></td></tr>
        </table>
        <asp:Panel ID="tbl_ShiftRoaster" runat="server" />
        <asp:LinkButton ID="btn_Modify" runat="server" OnClick="btn_Modify_Click" Text="Modify" />
        <asp:LinkButton ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" Text="Delete" />
        <asp:LinkButton ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" Text="Restore" />
        <asp:LinkButton ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" Text="Delete permanently" />
        <asp:LinkButton ID="btn_Back" runat="server" OnClick="btn_Back_Click" Text="Back" />
    </form>
</body>
</html>
