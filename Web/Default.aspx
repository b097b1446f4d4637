<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="_Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Time and attendance</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
