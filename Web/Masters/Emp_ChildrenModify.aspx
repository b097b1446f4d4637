<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Emp_ChildrenModify.aspx.cs" Inherits="Masters_Emp_ChildrenModify" %>
<html>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
