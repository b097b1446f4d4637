<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TA_uc_FooterForgotPwd.ascx.cs" Inherits="TA_uc_FooterForgotPwd" %>
<div class="footer"><asp:Label ID="Label1" runat="server" /></div>
