<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_EntranceView.aspx.cs" Inherits="Masters_TA_UI_Master_EntranceView" %>
<!DOCTYPE html>
<html id="htmlEntrance" runat="server">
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
    <asp:Label ID="lbl_OrganizationLevel" runat="server" />
    <asp:Label ID="lbl_OrgLevel" runat="server" />
    <asp:Label ID="lbl_EntranceName1" runat="server" />
    <asp:Label ID="lbl_EntranceName" runat="server" />
    <asp:Label ID="lbl_EntranceDescription1" runat="server" />
    <asp:Label ID="lbl_EntranceDescription" runat="server" />
    <asp:Label ID="lbl_NoOfINTerminals1" runat="server" />
    <asp:Label ID="lbl_NoOfINTerminals" runat="server" />
    <asp:Table ID="Table1" runat="server" />
    <asp:Label ID="lbl_NoOfOUTTerminals1" runat="server" />
    <asp:Label ID="lbl_NoOfOUTTerminals" runat="server" />
    <asp:Table ID="Table2" runat="server" />
    <asp:Button ID="btn_modify" runat="server" OnClick="btn_modify_Click" />
    <asp:Button ID="btn_delete" runat="server" OnClick="btn_delete_Click" />
    <asp:Button ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
    <asp:Button ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
    <asp:Button ID="btn_cancel" runat="server" OnClick="btn_cancel_Click" />
    <asp:Label ID="lbl_EntranceMaster" runat="server" />
</form>
</body>
</html>
