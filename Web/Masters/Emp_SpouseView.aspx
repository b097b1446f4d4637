<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Emp_SpouseView.aspx.cs" Inherits="Masters_Emp_SpouseView" %>
<html>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
