<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TA_uc_RptLeft.ascx.cs" Inherits="UserControls_TA_uc_RptLeft" %>
<div id="mnu" runat="server" class="left-menu"><span class="left-menu-title">Reports</span></div>
