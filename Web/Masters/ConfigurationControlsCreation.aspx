<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ConfigurationControlsCreation.aspx.cs" Inherits="Masters_ConfigurationControlsCreation" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
