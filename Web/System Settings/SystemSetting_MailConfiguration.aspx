<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SystemSetting_MailConfiguration.aspx.cs" Inherits="System_Settings_SystemSetting_MailConfiguration" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        var mailAlerts = [];
        function SetAlertMessages() { mailAlerts = arguments; }
        // The user name and password boxes are open only with authentication.
        function AuthenticateUserEnableDisable(on) {
            document.getElementById('<%= txtUserName.ClientID %>').disabled = !on;
            document.getElementById('<%= txtPassword.ClientID %>').disabled = !on;
        }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <fieldset>
        <div><asp:Label ID="lblMailId" runat="server" /> <asp:TextBox ID="txtMailId" runat="server" />
            <asp:RegularExpressionValidator ID="RegVtxtMailId" runat="server" ControlToValidate="txtMailId" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*(\.\w+)*" /></div>
        <div><asp:Label ID="lblServerIP" runat="server" /> <asp:TextBox ID="txtIPAddress" runat="server" /></div>
        <div><asp:Label ID="lblSMTPPort" runat="server" /> <asp:TextBox ID="txtSMTPPort" runat="server" /></div>
        <div><asp:Label ID="lblSSLEnable" runat="server" />
            <asp:RadioButton ID="rbtnSSLYes" runat="server" GroupName="SSL" />
            <asp:RadioButton ID="rbtnSSLNo" runat="server" GroupName="SSL" /></div>
        <div><asp:Label ID="lblAuthentication" runat="server" />
            <asp:RadioButton ID="rbtnAuthenticationYes" runat="server" GroupName="Authentication" onclick="AuthenticateUserEnableDisable(1);" />
            <asp:RadioButton ID="rbtnAuthenticationNo" runat="server" GroupName="Authentication" onclick="AuthenticateUserEnableDisable(0);" /></div>
        <div><asp:Label ID="lblUserName" runat="server" /> <asp:TextBox ID="txtUserName" runat="server" /></div>
        <div><asp:Label ID="lblPassword" runat="server" /> <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></div>
    </fieldset>
    <div><asp:Button ID="btn_Add" runat="server" OnClick="btn_Add_Click" /></div>
</asp:Content>
