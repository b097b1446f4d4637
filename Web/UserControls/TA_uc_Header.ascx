<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TA_uc_Header.ascx.cs" Inherits="UserControls_TA_uc_Header" %>
<div id="RptLogoHeader" runat="server" class="header">
    <img id="IMG1" runat="server" alt="" />
    <img id="IMG2" runat="server" alt="" />
    <div class="news-left"><asp:Literal ID="litLeftNews" runat="server" /></div>
    <div class="news-right"><asp:Literal ID="litRightNews" runat="server" /></div>
</div>
