<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_ManualTimeEntrySanctionModify.aspx.cs" Inherits="Transactions_TA_UI_Transactions_ManualTimeEntrySanctionModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">function MaxLengthh() { }</script>
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_EmpName" runat="server" /></td><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_ManualTimeEntryDate" runat="server" /></td><td><asp:Label ID="lblManualTimeEntry_Date" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_InEntry" runat="server" /></td><td><asp:Label ID="lblInDateTime" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_OutEntry" runat="server" /></td><td><asp:Label ID="lblOutDateTime" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Reason" runat="server" /></td><td><asp:Label ID="lblReason" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Remarks" runat="server" /></td><td><asp:TextBox ID="txtRemarks" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td></td><td><asp:RadioButtonList ID="rblStatus" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Text="Approved" /><asp:ListItem Text="Forwarded" /><asp:ListItem Text="Pending" /><asp:ListItem Text="Rejected" /></asp:RadioButtonList></td></tr>
    </table>
    <asp:Label ID="lbl_Error" runat="server" />
    <asp:Button ID="btn_Save" runat="server" OnClick="btn_Save_Click" />
    <asp:Button ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" />
</asp:Content>
