<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Emp_SpouseModify.aspx.cs" Inherits="Masters_Emp_SpouseModify" %>
<html>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
