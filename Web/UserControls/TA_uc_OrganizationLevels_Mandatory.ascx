<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TA_uc_OrganizationLevels_Mandatory.ascx.cs" Inherits="UserControls_TA_uc_OrganizationLevels_Mandatory" %>
<%-- One caption and one drop-down per organisation level, added to pnlLevel by the code on every load. --%>
<%-- Each change calls LoadDropdownScript(); a host page may define it to restyle the lists. --%>
<script type="text/javascript">window.LoadDropdownScript = window.LoadDropdownScript || function () { };</script>
<asp:Panel ID="pnlLevel" runat="server" CssClass="orgLevels"></asp:Panel>
