<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_Transfer.aspx.cs" Inherits="Transactions_TA_UI_Transactions_Transfer" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Transfer</title></head>
<body><form id="form1" runat="server"></form></body>
</html>
