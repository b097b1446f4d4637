<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EmpLeave_Remote.aspx.cs" Inherits="Masters_EmpLeave_Remote" %>
<html>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
