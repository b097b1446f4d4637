<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_BonusLeaveApproval.aspx.cs" Inherits="Transactions_TA_UI_Transactions_BonusLeaveApproval" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Src="~/UserControls/TA_uc_OrgLevelFilter_Updated.ascx" TagName="OrgLevelFilter" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3><asp:Label ID="lblBonusLeave" runat="server" /></h3>
    <uc:OrgLevelFilter ID="TA_uc_OrgLevel_Filter1" runat="server" />
    <div id="divEmployeeDetails" runat="server">
        <table>
            <tr><td><asp:Label ID="lblEmployeeName" runat="server" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmployeeId" runat="server" /></td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmpCategory" runat="server" /></td><td><asp:DropDownList ID="ddlEmpCatagory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" /></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lblEmpType" runat="server" /></td><td><asp:DropDownList ID="ddlEmpType" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" /></asp:DropDownList></td></tr>
        </table>
    </div>
    <table>
        <tr><td><asp:Label ID="lblTimePeriod" runat="server" /></td><td>
            <asp:Label ID="lblFrom" runat="server" /> <asp:TextBox ID="txtFromDate" runat="server" />
            <asp:Label ID="lblTo" runat="server" /> <asp:TextBox ID="txtToDate" runat="server" />
            <asp:RequiredFieldValidator ID="reqToDate" runat="server" ControlToValidate="txtToDate" Display="None" ErrorMessage="To date" />
            <asp:CustomValidator ID="cus_ToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="ValidateToDate" Display="None" ErrorMessage="To date" />
            <asp:CustomValidator ID="cus_ComToDate" runat="server" ControlToValidate="txtToDate" OnServerValidate="CompareDate" Display="None" ErrorMessage="From date / to date" /></td></tr>
        <tr><td><asp:Label ID="lblStatus" runat="server" /></td><td><asp:DropDownList ID="ddlBonusLeaveStatus" runat="server">
            <asp:ListItem Value="All" /><asp:ListItem Value="Pending" /><asp:ListItem Value="Approved" /><asp:ListItem Value="Rejected" /></asp:DropDownList></td></tr>
    </table>
    <asp:PlaceHolder ID="PlaceHolderBonusLeave" runat="server" />
    <asp:Button ID="btn_View" runat="server" OnClick="btn_View_Click" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
</asp:Content>
