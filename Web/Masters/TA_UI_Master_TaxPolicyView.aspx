<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_LevelRights.aspx.cs" Inherits="ASP.Masters_TA_UI_Master_TaxPolicyView" %>
<!DOCTYPE html>
<html id="htmlTaxPolicy" runat="server">
<head runat="server">
    <title>Tax policy</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" />
    <link id="stylecustom" runat="server" rel="stylesheet" />
    <link id="stylefonts" runat="server" rel="stylesheet" />
    <link id="stylebuild" runat="server" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lbl_HeaderLeavePolicy" runat="server" /> <asp:Label ID="Label1" runat="server" /></h2>
        <table>
            <tr><td><asp:Label ID="lblCompany" runat="server" /></td><td><asp:Label ID="lblSelectedCompany" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_PolicyName" runat="server" /></td><td><asp:Label ID="lblPolicyName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td><td><asp:Label ID="lblEmployeeCategory" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmpType" runat="server" /></td><td><asp:Label ID="lblEmployeeType" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblGender" runat="server" /></td><td><asp:Label ID="lbl_Gender" runat="server" /></td></tr>
        </table>
        <h3><asp:Label ID="lbl_LeaveConfi" runat="server" Text="TDS" /></h3>
        <div id="PH_DynmCtrlDiv" runat="server">
            <asp:Table ID="tbl_TaxPolicy" runat="server">
                <asp:TableHeaderRow>
                    <asp:TableHeaderCell><asp:Label ID="lblTaxSlabName" runat="server" /></asp:TableHeaderCell>
                    <asp:TableHeaderCell><asp:Label ID="lblRangeFrom" runat="server" /></asp:TableHeaderCell>
                    <asp:TableHeaderCell><asp:Label ID="lblRangeTo" runat="server" /></asp:TableHeaderCell>
                    <asp:TableHeaderCell ID="hdrMaxDaysPerMon"><asp:Label ID="lblTdsPercentage" runat="server" /></asp:TableHeaderCell>
                    <asp:TableHeaderCell><asp:Label ID="lblCess" runat="server" /></asp:TableHeaderCell>
                </asp:TableHeaderRow>
            </asp:Table>
        </div>
        <h3><asp:Label ID="lblPermissionHeading" runat="server" Text="Professional tax" /></h3>
        <asp:Table ID="tbl_ProfPolicy" runat="server">
            <asp:TableHeaderRow>
                <asp:TableHeaderCell><asp:Label ID="lblProfSlabName" runat="server" /></asp:TableHeaderCell>
                <asp:TableHeaderCell><asp:Label ID="lbl_ProfRangeFrom" runat="server" /></asp:TableHeaderCell>
                <asp:TableHeaderCell><asp:Label ID="lbl_ProfRangeTo" runat="server" /></asp:TableHeaderCell>
                <asp:TableHeaderCell ID="TableHeaderCell1"><asp:Label ID="lbl_ProfPercentage" runat="server" /></asp:TableHeaderCell>
            </asp:TableHeaderRow>
        </asp:Table>
        <asp:Label ID="lbl_RecordStatus" runat="server" /> <asp:Label ID="lbl_DeleteStatus" runat="server" />
    </form>
</body>
</html>
