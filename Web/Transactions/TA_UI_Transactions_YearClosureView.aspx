<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_YearClosureView.aspx.cs" Inherits="Transactions_TA_UI_Transactions_YearClosureView" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Year closure</title></head>
<body><form id="form1" runat="server"></form></body>
</html>
