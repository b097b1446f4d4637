<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PenaltyPercentage.aspx.cs" Inherits="Masters_PenaltyPercentage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Penalty percentage</title></head>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
