<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AuthorityRemote.aspx.cs" Inherits="Masters_AuthorityRemote" %>
<html>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
