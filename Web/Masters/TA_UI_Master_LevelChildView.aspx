<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_LevelChildView.aspx.cs" Inherits="Masters_TA_UI_Master_LevelChildView" %>
<!DOCTYPE html>
<html id="LevelView" runat="server">
<head runat="server">
    <title>Organisation level</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylecustom" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefonts" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3><asp:Label ID="lblHead" runat="server" /></h3>
        <asp:Panel ID="pnl" runat="server" />
        <div><asp:Label ID="lbl_Name" runat="server" /> <asp:Label ID="lblLevelName" runat="server" /></div>
        <div><asp:Label ID="lbl_Description" runat="server" /> <asp:Label ID="lblDescription" runat="server" /></div>
        <div><asp:Label ID="lbl_City" runat="server" /> <asp:Label ID="lblCity" runat="server" /></div>
        <div><asp:Label ID="lbl_State" runat="server" /> <asp:Label ID="lblState" runat="server" /></div>
        <div><asp:Label ID="lbl_Country" runat="server" /> <asp:Label ID="lblCountry" runat="server" /></div>
        <div><asp:Label ID="lbl_Zip" runat="server" /> <asp:Label ID="lblZip" runat="server" /></div>
        <div><asp:Label ID="lbl_Phone1" runat="server" /> <asp:Label ID="lblPhone1" runat="server" /></div>
        <div><asp:Label ID="lbl_Phone2" runat="server" /> <asp:Label ID="lblPhone2" runat="server" /></div>
        <div><asp:Label ID="lbl_Fax" runat="server" /> <asp:Label ID="lblFax" runat="server" /></div>
        <div><asp:Label ID="lbl_Mobile" runat="server" /> <asp:Label ID="lblMobile" runat="server" /></div>
        <div><asp:Label ID="lbl_Email" runat="server" /> <asp:Label ID="lblEmail" runat="server" /></div>
        <div><asp:Label ID="lbl_WebAdd" runat="server" /> <asp:Label ID="lblWeb" runat="server" /></div>
        <div id="LogoIdView" runat="server"><asp:Label ID="lbl_Logo" runat="server" /> <asp:Image ID="imgLogo" runat="server" /></div>
        <div><asp:Label ID="Label1" runat="server" Text="Time zone" /> <asp:Label ID="lblTimezoneId" runat="server" /> <asp:DropDownList ID="ddlUTCTime" runat="server" Visible="false" /></div>
        <div id="RowStatus" runat="server"><asp:Label ID="lbl_Status" runat="server" /> <asp:Label ID="lbl_RecordStatus" runat="server" /></div>
        <div>
            <asp:LinkButton ID="btn_modify" runat="server" OnClick="btn_modify_Click" />
            <asp:LinkButton ID="btn_delete" runat="server" OnClick="btn_delete_Click" />
            <asp:LinkButton ID="btn_Restore" runat="server" OnClick="btn_Restore_Click" />
            <asp:LinkButton ID="btn_PermanentDelete" runat="server" OnClick="btn_PermanentDelete_Click" />
            <asp:LinkButton ID="btn_cancel" runat="server" OnClick="btn_cancel_Click" />
        </div>
    </form>
</body>
</html>
