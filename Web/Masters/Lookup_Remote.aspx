<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Lookup_Remote.aspx.cs" Inherits="Masters_Lookup_Remote" %>
<html xmlns="http://www.w3.org/1999/xhtml">
<head><title></title></head>
<body><form id="form1" runat="server"></form></body>
</html>
