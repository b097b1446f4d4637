<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TA_uc_OrganizationLeft.ascx.cs" Inherits="UserControls_TA_uc_OrganizationLeft" %>
<div id="mnu" runat="server" class="left-menu"><span class="left-menu-title">Organization settings</span></div>
