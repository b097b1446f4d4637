<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TA_uc_SystemLeft.ascx.cs" Inherits="UserControls_TA_uc_SystemLeft" %>
<div id="mnu" runat="server" class="left-menu"><span class="left-menu-title">System settings</span></div>
