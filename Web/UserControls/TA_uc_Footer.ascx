<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TA_uc_Footer.ascx.cs" Inherits="UserControls_TA_uc_Footer" %>
<div class="footer">
    <asp:Label ID="lblLastLogin" runat="server" /> <asp:Label ID="lblLastLoginData" runat="server" />
    <asp:Label ID="lblLastLogout" runat="server" /> <asp:Label ID="lblLastLogoutData" runat="server" />
    <asp:Label ID="Label1" runat="server" /> <asp:Label ID="lblFootLink" runat="server" />
</div>
