<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="System_LicenseManager.aspx.cs" Inherits="System_Settings_System_LicenseManager" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_LicenseManager" runat="server" /></h3>
    <ul>
        <li><a href="SystemSetting_LicenseRequest.aspx"><asp:Label ID="lbl_LicesneRequest" runat="server" /></a></li>
        <li><a href="SystemSetting_LicenseUpdater.aspx"><asp:Label ID="lbl_LicenseUpdater" runat="server" /></a></li>
        <li><a href="SystemSetting_ViewLicenseInfo.aspx"><asp:Label ID="lblViewLicenseInfo" runat="server" /></a></li>
        <li><a href="SystemSetting_License_Activation.aspx"><asp:Label ID="lblActivateLicense" runat="server" Text="Activate licence" /></a></li>
    </ul>
</asp:Content>
