<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_MonthClosureAdd.aspx.cs" Inherits="Transactions_TA_UI_Transactions_MonthClosureAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // The page's alert texts, set on each load.
        var mcAlerts = [], mcDateAlerts = [];
        function SetAlertMessages() { mcAlerts = arguments; }
        function SetAlertCheckDate() { mcDateAlerts = arguments; }
        function byEnd(id) { return document.querySelector('[id$="' + id + '"]'); }
        // The company, start and end date must be given before saving.
        function dateValidation() {
            if (byEnd('ddlCompany').value == '0' || byEnd('ddlCompany').value == '') { alert(mcAlerts[0]); return false; }
            if (byEnd('txt_StartDate').value == '') { alert(mcAlerts[3]); return false; }
            if (byEnd('txt_EndDate').value == '') { alert(mcAlerts[4]); return false; }
            return true;
        }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:HiddenField ID="hdn_DateFormat" runat="server" />
    <asp:Label ID="lbl_Error" runat="server" ForeColor="Red" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblCompany" runat="server" /></td>
            <td><asp:DropDownList ID="ddlCompany" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_Month" runat="server" /></td>
            <td><asp:DropDownList ID="ddl_Month" runat="server">
                <asp:ListItem Value="0" />
                <asp:ListItem Value="01" /><asp:ListItem Value="02" /><asp:ListItem Value="03" /><asp:ListItem Value="04" />
                <asp:ListItem Value="05" /><asp:ListItem Value="06" /><asp:ListItem Value="07" /><asp:ListItem Value="08" />
                <asp:ListItem Value="09" /><asp:ListItem Value="10" /><asp:ListItem Value="11" /><asp:ListItem Value="12" />
            </asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_Year" runat="server" /></td><td><asp:DropDownList ID="ddl_Year" runat="server"><asp:ListItem Value="0" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lbl_StartDate" runat="server" /></td><td><asp:TextBox ID="txt_StartDate" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txt_StartDate" Display="None" /></td></tr>
        <tr><td><asp:Label ID="lbl_EndDate" runat="server" /></td><td><asp:TextBox ID="txt_EndDate" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="txt_EndDate" Display="None" /></td></tr>
        <tr><td><asp:Label ID="lbl_ClosedDate" runat="server" /></td><td><asp:TextBox ID="txt_ClosedDate" runat="server" /></td></tr>
    </table>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" />
    <asp:LinkButton ID="btn_Cancel" runat="server" OnClick="btn_Cancel_Click" CausesValidation="false" />
</asp:Content>
