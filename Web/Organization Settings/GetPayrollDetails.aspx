<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetPayrollDetails.aspx.cs" Inherits="Organization_Settings_GetPayrollDetails" %>
<form id="form1" runat="server"></form>
