<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_CityView.aspx.cs" Inherits="Masters_TA_UI_Master_CityView" %>
<!DOCTYPE html>
<html id="htmlCity" runat="server">
<head id="Head1" runat="server">
    <title>City</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylecustom" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefonts" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3><asp:Label ID="lbl_HeaderCity" runat="server" /></h3>
        <div><asp:Label ID="lbl_CountryName" runat="server" /> <asp:Label ID="lbl_Country" runat="server" /></div>
        <div><asp:Label ID="lbl_StateName" runat="server" /> <asp:Label ID="lbl_State" runat="server" /></div>
        <div><asp:Label ID="lbl_CityName" runat="server" /> <asp:Label ID="lbl_City" runat="server" /></div>
        <div><asp:Label ID="lbl_DeleteStatus_Main" runat="server" /> <asp:Label ID="lbl_DeleteStatus" runat="server" /></div>
        <div>
            <asp:Button ID="btn_Modify" runat="server" OnClick="btn_Modify_Click" />
            <asp:Button ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" />
            <asp:Button ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
            <asp:Button ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
            <asp:Button ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
        </div>
    </form>
</body>
</html>
