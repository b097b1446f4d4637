<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Emp_ChildrenView.aspx.cs" Inherits="Masters_Emp_ChildrenView" %>
<html>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
