<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_TerminalView.aspx.cs" Inherits="Masters_TA_UI_Master_TerminalView" %>
<!DOCTYPE html>
<html id="htmTerminal" runat="server">
<head runat="server">
    <title>Terminal</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" />
    <link id="stylecustom" runat="server" rel="stylesheet" />
    <link id="stylefonts" runat="server" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <h3><asp:Label ID="lbl_TerminalMaster" runat="server" /></h3>
        <table>
            <tr><td><asp:Label ID="lbl_TerminalId" runat="server" /></td><td><asp:Label ID="lbl_TerReaderID" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_TerminalName1" runat="server" /></td><td><asp:Label ID="lbl_TerminalName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_TerminalDescription1" runat="server" /></td><td><asp:Label ID="lbl_TerminalDescription" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_RawDataFormat1" runat="server" /></td><td><asp:Label ID="lbl_RawDataFormat" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_DeleteStatus_Main" runat="server" /></td><td><asp:Label ID="lbl_DeleteStatus" runat="server" /></td></tr>
        </table>
        <asp:LinkButton ID="btn_modify" runat="server" OnClick="btn_modify_Click" />
        <asp:LinkButton ID="btn_delete" runat="server" OnClick="btn_delete_Click" />
        <asp:LinkButton ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
        <asp:LinkButton ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
        <asp:LinkButton ID="btn_cancel" runat="server" OnClick="btn_cancel_Click" />
    </form>
</body>
</html>
