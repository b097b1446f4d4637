<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TA_uc_HeaderMain.ascx.cs" Inherits="TA_uc_HeaderMain" %>
<div id="RptLogoHeader" runat="server" class="header">
    <img id="IMG1" runat="server" alt="" />
    <img id="IMG2" runat="server" alt="" />
    <div class="news-left"><asp:Literal ID="litLeftNews" runat="server" /></div>
    <div class="news-right"><asp:Literal ID="litRightNews" runat="server" /></div>
</div>
