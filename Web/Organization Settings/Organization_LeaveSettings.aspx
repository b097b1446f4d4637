<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_LeaveSettings.aspx.cs" Inherits="Organization_Settings_Organization_LeaveSettings" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" />
    <h2>Leave Settings</h2>
    <ul>
        <li><a href="Organization_LeaveSettingsCompany.aspx">Company</a></li>
        <li><a href="Organization_LeaveSettingsDepartment.aspx">Departments</a></li>
        <li><a href="Organization_CCMailGroup.aspx">CC Mail Groups</a></li>
        <li><a href="Organization_ApprovalSettings.aspx">Approval Settings</a></li>
    </ul>
</asp:Content>
