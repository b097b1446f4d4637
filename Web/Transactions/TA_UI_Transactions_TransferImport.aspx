<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_TransferImport.aspx.cs" Inherits="Transactions_TA_UI_Transactions_TransferImport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Transfer import</title></head>
<body><form id="form1" runat="server"></form></body>
</html>
