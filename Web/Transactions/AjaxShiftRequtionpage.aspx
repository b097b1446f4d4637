<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AjaxShiftRequtionpage.aspx.cs" Inherits="Transactions_AjaxShiftRequtionpage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body><form id="form1" runat="server"></form></body>
</html>
