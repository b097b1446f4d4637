<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_ConveyanceAllowanceView.aspx.cs" Inherits="Masters_TA_UI_Master_ConveyanceAllowanceView" %>
<!DOCTYPE html>
<html id="htmlLeavePolicy" runat="server">
<head runat="server">
    <title>Conveyance allowance</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" />
    <link id="stylecustom" runat="server" rel="stylesheet" />
    <link id="stylefonts" runat="server" rel="stylesheet" />
    <link id="stylebuild" runat="server" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lbl_HeaderLeavePolicy" runat="server" /></h2>
        <table>
            <tr><td><asp:Label ID="lblCompany" runat="server" /></td><td><asp:Label ID="lblSelectedCompany" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_PolicyName" runat="server" /></td><td><asp:Label ID="lblPolicyName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td><td><asp:Label ID="lblEmployeeCategory" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmpType" runat="server" /></td><td><asp:Label ID="lblEmployeeType" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblGender" runat="server" /></td><td><asp:Label ID="lbl_Gender" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label1" runat="server" Text="Maximum amount" /></td><td><asp:Label ID="txt_MaximumAmount" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label2" runat="server" Text="Conveyance allowance" /></td><td><asp:Label ID="txt_ConveyanceAllowance" runat="server" /></td></tr>
        </table>
        <asp:Label ID="lbl_RecordStatus" runat="server" /> <asp:Label ID="lbl_DeleteStatus" runat="server" />
    </form>
</body>
</html>
