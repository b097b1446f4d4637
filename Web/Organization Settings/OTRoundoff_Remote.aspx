<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OTRoundoff_Remote.aspx.cs" Inherits="Organization_Settings_OTRoundoff_Remote" %>
<form id="form1" runat="server"></form>
