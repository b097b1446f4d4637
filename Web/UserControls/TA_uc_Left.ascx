<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TA_uc_Left.ascx.cs" Inherits="UserControls_TA_uc_Left" %>
<div id="mnu" runat="server" class="left-menu"><span class="left-menu-title">Masters</span></div>
