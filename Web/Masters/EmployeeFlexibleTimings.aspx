<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EmployeeFlexibleTimings.aspx.cs" Inherits="Masters_EmployeeFlexibleTimings" %>
<%-- Answers the employee pages' script: "True" when the company of the level (ID) allows flexible hours, else "False"; "Select" without a level. --%>
<form id="form1" runat="server"></form>
