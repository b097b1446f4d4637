<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AjaxEmpSwipeCardValid.aspx.cs" Inherits="Masters_AjaxEmpSwipeCardValid" %>
<html>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
