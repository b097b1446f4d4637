<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Employee_Spouse.aspx.cs" Inherits="Masters_Employee_Spouse" %>
<html>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
