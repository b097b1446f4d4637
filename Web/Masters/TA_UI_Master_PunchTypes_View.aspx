<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_PunchTypes_View.aspx.cs" Inherits="Master_TA_UI_Master_PunchTypes_View" %>
<!DOCTYPE html>
<html id="htmlPunchType" runat="server">
<head id="Head1" runat="server">
    <title></title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylecustom" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefonts" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
    <asp:Label ID="lbl_TerminalId_Main" runat="server" />
    <asp:Label ID="lbl_TerminalId" runat="server" />
    <asp:Label ID="lbl_PunchType_Main" runat="server" />
    <asp:Label ID="lbl_PunchType" runat="server" />
    <asp:Label ID="lbl_Value_Main" runat="server" />
    <asp:Label ID="lbl_Value" runat="server" />
    <asp:Label ID="lbl_DeleteStatus_Main" runat="server" />
    <asp:Label ID="lbl_DeleteStatus" runat="server" />
    <asp:ValidationSummary ID="Val_Leave" runat="server" ShowMessageBox="true" ShowSummary="false" />
    <asp:LinkButton ID="btn_Modify" runat="server" OnClick="btn_Modify_Click" />
    <asp:LinkButton ID="btn_delete" runat="server" OnClick="btn_delete_Click" />
    <asp:LinkButton ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
    <asp:LinkButton ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
    <asp:LinkButton ID="btn_cancel" runat="server" OnClick="btn_cancel_Click" />
    <asp:Label ID="lbl_Header" runat="server" />
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" />
</form>
</body>
</html>
