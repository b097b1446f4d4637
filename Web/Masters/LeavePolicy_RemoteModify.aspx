<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LeavePolicy_RemoteModify.aspx.cs" Inherits="Masters_LeavePolicy_RemoteModify" %>
<html>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
