<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExportData.aspx.cs" Inherits="Masters_ExportData" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>ExportData</title></head>
<body>
    <form id="form1" runat="server">

    </form>
</body>
</html>
