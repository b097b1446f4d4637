<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetWindows_Login.aspx.cs" Inherits="GetWindows_Login" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Domain sign-in</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
