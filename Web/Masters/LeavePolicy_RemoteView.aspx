<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LeavePolicy_RemoteView.aspx.cs" Inherits="Masters_LeavePolicy_RemoteView" %>
<html>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
