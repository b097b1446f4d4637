<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetGraphicalReportData.aspx.cs" Inherits="Reports_GetGraphicalReportData" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body><form id="form1" runat="server"></form></body>
</html>
