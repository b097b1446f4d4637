<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_ManualTimeEntryAdd.aspx.cs" Inherits="Transactions_TA_UI_Transactions_ManualTimeEntryAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3>Manual time entry</h3>
    <table>
        <tr><td>Employee ID *</td><td><asp:TextBox ID="txt_EmployeeId" runat="server" MaxLength="50" /></td></tr>
        <tr><td>In date (MM/dd/yyyy)</td><td><asp:TextBox ID="txt_InDate" runat="server" /></td></tr>
        <tr><td>In time (HH:mm)</td><td><asp:TextBox ID="txt_InTime" runat="server" /></td></tr>
        <tr><td>In punch type</td><td><asp:DropDownList ID="ddlInPunchType" runat="server">
            <asp:ListItem Text="Shift In" /><asp:ListItem Text="Break In" /><asp:ListItem Text="Lunch In" /><asp:ListItem Text="In" /></asp:DropDownList></td></tr>
        <tr><td>Out date (MM/dd/yyyy)</td><td><asp:TextBox ID="txt_OutDate" runat="server" /></td></tr>
        <tr><td>Out time (HH:mm)</td><td><asp:TextBox ID="txt_OutTime" runat="server" /></td></tr>
        <tr><td>Out punch type</td><td><asp:DropDownList ID="ddlOutPunchType" runat="server">
            <asp:ListItem Text="Shift Out" /><asp:ListItem Text="Break Out" /><asp:ListItem Text="Lunch Out" /><asp:ListItem Text="Out" /></asp:DropDownList></td></tr>
        <tr><td>Reason *</td><td><asp:TextBox ID="txt_Reason" runat="server" TextMode="MultiLine" MaxLength="500" /></td></tr>
    </table>
    <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
    <asp:Button ID="btn_Cancel" runat="server" Text="Back" OnClick="btn_Cancel_Click" />
</asp:Content>
