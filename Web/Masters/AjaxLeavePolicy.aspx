<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AjaxLeavePolicy.aspx.cs" Inherits="Masters_AjaxLeavePolicy" %>
<html>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
