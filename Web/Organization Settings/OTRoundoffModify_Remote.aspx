<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OTRoundoffModify_Remote.aspx.cs" Inherits="Organization_Settings_OTRoundoffModify_Remote" %>
<form id="form1" runat="server"><asp:HiddenField ID="hdn_OTRowCount" runat="server" /></form>
