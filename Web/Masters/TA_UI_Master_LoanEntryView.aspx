<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_LoanEntryView.aspx.cs" Inherits="Masters_TA_UI_Master_LoanEntryView" %>
<!DOCTYPE html>
<html id="htmlmanualView" runat="server">
<head runat="server">
    <title>Loan</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" />
    <link id="stylecustom" runat="server" rel="stylesheet" />
    <link id="stylefonts" runat="server" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lbl_Header" runat="server" /></h2>
        <table>
            <tr><td><asp:Label ID="lbl_EmployeeId" runat="server" /></td><td><asp:Label ID="txt_EmployeeId" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:Label ID="txt_EmployeeName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_loanAmount" runat="server" /></td><td><asp:Label ID="txt_loanAmount" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_DeductionMonth" runat="server" /></td><td><asp:Label ID="txt_DeductionMonth" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_DeductionStartMonth" runat="server" /></td><td><asp:Label ID="txt_DeductionStartMonth" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_MonthDueAmount" runat="server" /></td><td><asp:Label ID="txt_MonthDueAmount" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_BalanceAmount" runat="server" /></td><td><asp:Label ID="txt_BalanceAmount" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_loanDescribtion" runat="server" /></td><td></td></tr>
        </table>
        <asp:LinkButton ID="btn_Modify" runat="server" OnClick="btn_Modify_Click" Text="Modify" />
        <asp:LinkButton ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" Text="Delete" />
        <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" Text="Back" />
    </form>
</body>
</html>
