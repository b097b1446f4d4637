<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LeavePolicy_RemoteDelete.aspx.cs" Inherits="Masters_LeavePolicy_RemoteDelete" %>
<html>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
