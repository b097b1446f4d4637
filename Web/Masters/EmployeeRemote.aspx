<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EmployeeRemote.aspx.cs" Inherits="Masters_EmployeeRemote" %>
<html>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
