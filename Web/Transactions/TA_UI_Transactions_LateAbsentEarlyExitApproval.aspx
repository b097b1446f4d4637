<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_LateAbsentEarlyExitApproval.aspx.cs" Inherits="Transactions_TA_UI_Transactions_LateAbsentEarlyExitApproval" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Late, absent and early exit approval</title></head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
