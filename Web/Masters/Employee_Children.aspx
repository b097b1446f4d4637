<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Employee_Children.aspx.cs" Inherits="Masters_Employee_Children" %>
<html>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
