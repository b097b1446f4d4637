<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SystemSetting_DatabaseInformation.aspx.cs" Inherits="System_Settings_SystemSetting_DatabaseInformation" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <table>
        <tr><td><asp:Label ID="lblServerName" runat="server" /></td><td><asp:Label ID="lblServerNameData" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblDatabaseName" runat="server" /></td><td><asp:Label ID="lblDBNameData" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblVersionName" runat="server" /></td><td><asp:Label ID="lblDBVersion" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblApplicationVersionName" runat="server" /></td><td><asp:Label ID="lblApplicationVersion" runat="server" /></td></tr>
    </table>
</asp:Content>
