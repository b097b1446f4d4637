<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExportDataForORCL.aspx.cs" Inherits="System_Settings_ExportDataForORCL" MasterPageFile="~/App_Master/TimeCheck.master" EnableEventValidation="false" %>
<%-- Event validation is off: the chosen fields are moved between the two lists in the browser. --%>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h2><asp:Label ID="lblHeader_ExportData" runat="server" /></h2>
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:Label ID="lbl_Error" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblCompany" runat="server" /></td>
            <td><asp:DropDownList ID="ddlCompany" runat="server" AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="ddlCompany_SelectedIndexChanged">
                    <asp:ListItem Value="-Select-">-Select-</asp:ListItem>
                </asp:DropDownList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="ddlCompany" InitialValue="-Select-" Display="None" /></td></tr>
        <tr><td><asp:Label ID="lblDuration" runat="server" /></td>
            <td><asp:DropDownList ID="ddlDuration" runat="server"><asp:ListItem>-Select-</asp:ListItem></asp:DropDownList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="ddlDuration" InitialValue="-Select-" Display="None" /></td></tr>
        <tr><td><asp:Label ID="lblOption" runat="server" /></td>
            <td><asp:RadioButtonList ID="rbOption" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbOption_SelectedIndexChanged">
                    <asp:ListItem Value="All" Selected="True">Payroll</asp:ListItem>
                    <asp:ListItem Value="OT">Overtime</asp:ListItem>
                    <asp:ListItem Value="Attendance">Attendance</asp:ListItem>
                    <asp:ListItem Value="Leave">Leave</asp:ListItem>
                </asp:RadioButtonList>
                <asp:HiddenField ID="hdnSelectedOption" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblDataType" runat="server" /></td>
            <td><asp:RadioButtonList ID="rblMonthDateWise" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rblMonthDateWise_SelectedIndexChanged">
                    <asp:ListItem Value="Summarized" Selected="True">Summarized</asp:ListItem>
                    <asp:ListItem Value="DailyData">Daily</asp:ListItem>
                </asp:RadioButtonList>
                <asp:HiddenField ID="hdnSelectedDataType" runat="server" /></td></tr>
    </table>
    <asp:Label ID="lblConfiguration" runat="server" />
    <asp:LinkButton ID="lnkCustomFields" runat="server" OnClientClick="return OpenCustomFields();" />
    <table>
        <tr><td><asp:Label ID="lbl_FieldList" runat="server" /><br /><asp:ListBox ID="lst_PayrollFieldList" runat="server" SelectionMode="Multiple" Rows="10" /></td>
            <td><asp:Button ID="btn_AddAll" runat="server" Text="&gt;&gt;" OnClientClick="return MoveFields('lst_PayrollFieldList', 'lst_PayrollSelectedFieldList', true);" /><br />
                <asp:Button ID="btn_Add" runat="server" Text="&gt;" OnClientClick="return MoveFields('lst_PayrollFieldList', 'lst_PayrollSelectedFieldList', false);" /><br />
                <asp:Button ID="btn_Remove" runat="server" Text="&lt;" OnClientClick="return MoveFields('lst_PayrollSelectedFieldList', 'lst_PayrollFieldList', false);" /><br />
                <asp:Button ID="btn_RemoveAll" runat="server" Text="&lt;&lt;" OnClientClick="return MoveFields('lst_PayrollSelectedFieldList', 'lst_PayrollFieldList', true);" /></td>
            <td><asp:Label ID="lbl_SelectedFieldList" runat="server" /><br /><asp:ListBox ID="lst_PayrollSelectedFieldList" runat="server" SelectionMode="Multiple" Rows="10" /></td>
            <td><asp:Button ID="btnMoveUp" runat="server" Text="Up" OnClientClick="return MoveSelected(-1);" /><br />
                <asp:Button ID="btnMoveDown" runat="server" Text="Down" OnClientClick="return MoveSelected(1);" /></td></tr>
    </table>
    <input type="hidden" id="hdn_SelectedFieldNames" runat="server" />
    <div>
        <asp:RadioButton ID="rbExportToXLS" runat="server" GroupName="ExportTo" Checked="true" />
        <asp:RadioButton ID="rbExportToCSV" runat="server" GroupName="ExportTo" />
        <asp:RadioButton ID="rbExportToXML" runat="server" GroupName="ExportTo" />
    </div>
    <div>
        <asp:Label ID="lblFTPUpload" runat="server" Text="FTP upload" />
        <asp:RadioButton ID="rbFTPYes" runat="server" GroupName="FTP" Text="Yes" />
        <asp:RadioButton ID="rbFTPNo" runat="server" GroupName="FTP" Text="No" Checked="true" />
        <asp:LinkButton ID="LinkButton1" runat="server" Text="FTP configuration" OnClientClick="window.open('../Transactions/ExportData_FTPConfigurationForORCL.aspx'); return false;" />
    </div>
    <asp:Button ID="btn_Export" runat="server" OnClick="btn_Export_Click" OnClientClick="document.getElementById('ctl00_BodyContentPH_lst_PayrollSelectedFieldList').selectedIndex = -1;" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="false" />
    <script type="text/javascript">
        function SetAlertMessages() { }
        // The chosen list goes to hdn_SelectedFieldNames.
        function FillHiddenField() {
            var s = document.getElementById('ctl00_BodyContentPH_lst_PayrollSelectedFieldList'), names = [];
            for (var j = 0; j < s.options.length; j++) names.push(s.options[j].value);
            document.getElementById('<%= hdn_SelectedFieldNames.ClientID %>').value = names.join(',');
        }
        // Moves the chosen (or all) fields from one list to the other.
        function MoveFields(from, to, all) {
            var f = document.getElementById('ctl00_BodyContentPH_' + from), t = document.getElementById('ctl00_BodyContentPH_' + to);
            for (var i = 0; i < f.options.length; )
                if (all || f.options[i].selected) { f.options[i].selected = false; t.appendChild(f.options[i]); } else i++;
            FillHiddenField();
            return false;
        }
        // Moves the chosen field of the chosen list up (-1) or down (1).
        function MoveSelected(step) {
            var s = document.getElementById('ctl00_BodyContentPH_lst_PayrollSelectedFieldList'), i = s.selectedIndex;
            if (i < 0 || i + step < 0 || i + step >= s.options.length) return false;
            var o = s.options[i];
            s.removeChild(o);
            s.insertBefore(o, s.options[step < 0 ? i - 1 : i + 1] || null);
            FillHiddenField();
            return false;
        }
        // The export fields of the chosen option and data type, in a window of their own.
        function OpenCustomFields() {
            window.open('ExportData_FieldNameForORCL.aspx?Option=' + document.getElementById('<%= hdnSelectedOption.ClientID %>').value
                + '&DailyOrSummarizedData=' + document.getElementById('<%= hdnSelectedDataType.ClientID %>').value);
            return false;
        }
    </script>
</asp:Content>
