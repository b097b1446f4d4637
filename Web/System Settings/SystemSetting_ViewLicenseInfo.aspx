<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SystemSetting_ViewLicenseInfo.aspx.cs" Inherits="System_Settings_SystemSetting_ViewLicenseInfo" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <div><asp:Label ID="lblNoConcurrentUser" runat="server" /> <asp:TextBox ID="txtNoConcurrentUser" runat="server" ReadOnly="true" /></div>
    <div><asp:Label ID="lblNoemployee" runat="server" /> <asp:TextBox ID="txtNoEmployee" runat="server" ReadOnly="true" /></div>
    <div><asp:Label ID="lblNoOfTerminal" runat="server" /> <asp:TextBox ID="txtNoOfTerminal" runat="server" ReadOnly="true" /></div>
    <div><asp:Label ID="lblLicGenDate" runat="server" /> <asp:TextBox ID="txtLicGenDate" runat="server" ReadOnly="true" /></div>
    <div><asp:Label ID="lblExpiryDate" runat="server" /> <asp:TextBox ID="txtExpiryDate" runat="server" ReadOnly="true" /></div>
    <div><asp:Label ID="lblVT" runat="server" /> <asp:TextBox ID="lblVersionType" runat="server" ReadOnly="true" /></div>
    <asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
</asp:Content>
