<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AjaxShiftAllocation.aspx.cs" Inherits="Transactions_AjaxShiftAllocation" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body><form id="form1" runat="server"></form></body>
</html>
