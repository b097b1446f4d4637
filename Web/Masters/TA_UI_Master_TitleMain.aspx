<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_TitleMain.aspx.cs" Inherits="Master_TA_UI_Master_TitleMain" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Designation</title>
</head>
<body>
    <form id="form1" runat="server">
        <a href="TA_UI_Master_TitleFirstList.aspx">Designation</a>
    </form>
</body>
</html>
