<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Master_LoanEntryModify.aspx.cs" Inherits="Masters_TA_UI_Master_LoanEntryModify" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <script type="text/javascript">
        // The monthly deduction is the loan amount spread over the months; the code reads it from hdnMonthPayoff.
        function loanPayoff() {
            var a = parseFloat(document.getElementById('<%= txt_LoanAmount.ClientID %>').value);
            var m = parseInt(document.getElementById('<%= txt_LoanDurationMonth.ClientID %>').value, 10);
            var hdn = document.getElementById('<%= hdnMonthPayoff.ClientID %>');
            if (a > 0 && m > 0) hdn.value = (a / m).toFixed(2);
            var shown = document.getElementById('ctl00_BodyContentPH_txt_Payoff');
            if (shown) shown.value = hdn.value;
        }
        function Validation() { alert('Enter an existing employee ID, the loan amount and the number of months.'); }
    </script>
    <h2><asp:Label ID="lbl_Header" runat="server" /></h2>
    <p><asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" /> <asp:Label ID="lbl_TypeOfManualEntry" runat="server" /></p>
    <asp:RadioButton ID="rbtSingle" runat="server" GroupName="mode" Checked="true" /> <asp:RadioButton ID="rbtGroup" runat="server" GroupName="mode" Enabled="false" />
    <asp:Label ID="lblFilter" runat="server" /> <asp:Label ID="lblSelectEmployee" runat="server" /> <asp:Label ID="lblLoading" runat="server" />
    <asp:HiddenField ID="hdnEmployeeDOJ" runat="server" /><asp:HiddenField ID="hdnEmployeeId" runat="server" /><asp:HiddenField ID="hdnMonthPayoff" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_EmployeeId" runat="server" /> *</td><td><asp:TextBox ID="txt_EmployeeId" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_Name" runat="server" ReadOnly="true" /></td></tr>
        <tr><td><asp:Label ID="lbl_LoanAmount" runat="server" /> *</td><td><asp:TextBox ID="txt_LoanAmount" runat="server" onchange="loanPayoff()" /></td></tr>
        <tr><td><asp:Label ID="lbl_LoanDurantion" runat="server" /> *</td><td><asp:TextBox ID="txt_LoanDurationMonth" runat="server" onchange="loanPayoff()" /></td></tr>
        <tr><td><asp:Label ID="lbl_LoanDeductStartingMonth" runat="server" /> *</td>
            <td><asp:TextBox ID="txt_DeductionstartMonth" runat="server" />
                <asp:CustomValidator ID="CustomValidator1" runat="server" ControlToValidate="txt_DeductionstartMonth" OnServerValidate="CheckInDate" Display="Dynamic" /></td></tr>
        <tr><td><asp:Label ID="lbl_LoanPayoff" runat="server" /></td><td><asp:TextBox ID="txt_Payoff" runat="server" ReadOnly="true" /></td></tr>
        <tr><td><asp:Label ID="lbl_LoanDescription" runat="server" /></td><td><asp:TextBox ID="txt_loanDescription" runat="server" TextMode="MultiLine" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" CausesValidation="false" OnClick="btn_Cancel_Click" />
</asp:Content>
