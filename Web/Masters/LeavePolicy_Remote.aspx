<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LeavePolicy_Remote.aspx.cs" Inherits="Masters_LeavePolicy_Remote" %>
<html>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
