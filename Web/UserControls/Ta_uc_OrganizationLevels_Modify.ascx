<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Ta_uc_OrganizationLevels_Modify.ascx.cs" Inherits="UserControls_Ta_uc_OrganizationLevels_Modify" %>
<%-- One caption and one drop-down per organisation level, added to pnlLevel by the code on every load. --%>
<asp:Panel ID="pnlLevel" runat="server" CssClass="orgLevels"></asp:Panel>
