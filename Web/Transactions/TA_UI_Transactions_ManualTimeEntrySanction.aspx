<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_ManualTimeEntrySanction.aspx.cs" Inherits="Transactions_TA_UI_Transactions_ManualTimeEntrySanction" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3>Manual time entry sanction</h3>
    <table>
        <tr><td>Company *</td><td><asp:DropDownList ID="ddlCompany" runat="server" /></td></tr>
        <tr><td>Status</td><td><asp:DropDownList ID="ddlStatus" runat="server">
            <asp:ListItem Text="All" /><asp:ListItem Text="Pending" Selected="True" /><asp:ListItem Text="Forwarded" /><asp:ListItem Text="Approved" /><asp:ListItem Text="Rejected" /></asp:DropDownList></td></tr>
        <tr><td>From date (MM/dd/yyyy)</td><td><asp:TextBox ID="txtFromDate" runat="server" /></td></tr>
        <tr><td>To date (MM/dd/yyyy)</td><td><asp:TextBox ID="txtToDate" runat="server" /></td></tr>
        <tr><td>Employee ID</td><td><asp:TextBox ID="txtEmployeeId" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btn_Show" runat="server" Text="Show" OnClick="btn_Show_Click" />
</asp:Content>
