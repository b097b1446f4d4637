<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AjaxEmpCodeValid.aspx.cs" Inherits="Masters_AjaxEmpCodeValid" %>
<html>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
