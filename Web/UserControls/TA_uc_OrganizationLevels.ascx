<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TA_uc_OrganizationLevels.ascx.cs" Inherits="UserControls_TA_uc_OrganizationLevels" %>
<%-- One caption and one drop-down per organisation level, added to pnlLevel by the code on every load. --%>
<asp:Panel ID="pnlLevel" runat="server" CssClass="orgLevels"></asp:Panel>
