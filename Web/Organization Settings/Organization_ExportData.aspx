<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_ExportData.aspx.cs" Inherits="Organization_Settings_Organization_ExportData" MasterPageFile="~/App_Master/TimeCheck.master" EnableEventValidation="false" %>
<%-- Event validation is off: the chosen fields are moved between the two lists in the browser. --%>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:SiteMapPath ID="site" runat="server" />
    <h2><asp:Label ID="lblHeader_ExportData" runat="server" /></h2>
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblCompany" runat="server" /></td>
            <td><asp:DropDownList ID="ddlCompany" runat="server" AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="ddlCompany_SelectedIndexChanged">
                    <asp:ListItem Value="-Select-">-Select-</asp:ListItem>
                </asp:DropDownList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="ddlCompany" InitialValue="-Select-" Display="None" /></td></tr>
        <tr><td><asp:Label ID="lblDuration" runat="server" /></td>
            <td><asp:DropDownList ID="ddlDuration" runat="server"><asp:ListItem>-Select-</asp:ListItem></asp:DropDownList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="ddlDuration" Display="None" /></td></tr>
        <tr><td><asp:Label ID="lblOption" runat="server" /></td>
            <td><asp:RadioButtonList ID="rbOption" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbOption_SelectedIndexChanged">
                    <asp:ListItem Value="All" Selected="True">Payroll</asp:ListItem>
                    <asp:ListItem Value="OT">Overtime</asp:ListItem>
                    <asp:ListItem Value="Attendance">Attendance</asp:ListItem>
                </asp:RadioButtonList></td></tr>
        <tr><td><asp:Label ID="lblDataType" runat="server" /></td>
            <td><asp:RadioButtonList ID="rblMonthDateWise" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rblMonthDateWise_SelectedIndexChanged">
                    <asp:ListItem Value="Summarized" Selected="True">Summarized</asp:ListItem>
                    <asp:ListItem Value="Daily">Daily</asp:ListItem>
                </asp:RadioButtonList></td></tr>
    </table>
    <table>
        <tr><td><asp:Label ID="lbl_FieldList" runat="server" /><br /><asp:ListBox ID="lst_PayrollFieldList" runat="server" SelectionMode="Multiple" Rows="10" /></td>
            <td><asp:ImageButton ID="btn_AddAll" runat="server" OnClientClick="return MoveFields('lst_PayrollFieldList', 'lst_PayrollSelectedFieldList', true);" /><br />
                <asp:ImageButton ID="btn_Add" runat="server" OnClientClick="return MoveFields('lst_PayrollFieldList', 'lst_PayrollSelectedFieldList', false);" /><br />
                <asp:ImageButton ID="btn_Remove" runat="server" OnClientClick="return MoveFields('lst_PayrollSelectedFieldList', 'lst_PayrollFieldList', false);" /><br />
                <asp:ImageButton ID="btn_RemoveAll" runat="server" OnClientClick="return MoveFields('lst_PayrollSelectedFieldList', 'lst_PayrollFieldList', true);" /></td>
            <td><asp:Label ID="lbl_SelectedFieldList" runat="server" /><br /><asp:ListBox ID="lst_PayrollSelectedFieldList" runat="server" SelectionMode="Multiple" Rows="10" /></td></tr>
    </table>
    <asp:HiddenField ID="hdn_SelectedFieldNames" runat="server" />
    <asp:HiddenField ID="hdnSelectedOption" runat="server" />
    <asp:HiddenField ID="hdnSelectedDataType" runat="server" />
    <asp:Label ID="lblConfiguration" runat="server" /> <asp:HyperLink ID="lnkCustomFields" runat="server" NavigateUrl="~/System Settings/ExportData_FieldName.aspx" onclick="return OpenCustomFields(this.href);" />
    <div id="myModal" class="modal" style="display:none"><div class="modal-dialog modal-lg"><div class="modal-content"><iframe id="frmCustomFields" style="width:100%;height:500px;border:0"></iframe></div></div></div>
    <div>
        <asp:RadioButton ID="rbExportToXLS" runat="server" GroupName="ExportTo" Checked="true" />
        <asp:RadioButton ID="rbExportToCSV" runat="server" GroupName="ExportTo" />
        <asp:RadioButton ID="rbExportToXML" runat="server" GroupName="ExportTo" />
    </div>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:LinkButton ID="btn_Export" runat="server" OnClick="btn_Export_Click" OnClientClick="document.getElementById('ctl00_BodyContentPH_lst_PayrollSelectedFieldList').selectedIndex = -1;" />
    <script type="text/javascript">
        // Moves the chosen (or all) fields from one list to the other; the chosen list goes to hdn_SelectedFieldNames.
        function MoveFields(from, to, all) {
            var f = document.getElementById('ctl00_BodyContentPH_' + from), t = document.getElementById('ctl00_BodyContentPH_' + to);
            for (var i = 0; i < f.options.length; )
                if (all || f.options[i].selected) { f.options[i].selected = false; t.appendChild(f.options[i]); } else i++;
            var s = document.getElementById('ctl00_BodyContentPH_lst_PayrollSelectedFieldList'), names = [];
            for (var j = 0; j < s.options.length; j++) names.push(s.options[j].value);
            document.getElementById('<%= hdn_SelectedFieldNames.ClientID %>').value = names.join(',');
            return false;
        }
        function SetAlertMessages() { }
        // The export fields of the chosen option and data type, in the modal their page closes.
        function OpenCustomFields(url) {
            document.getElementById('frmCustomFields').src = url + '?Option=' + document.getElementById('<%= hdnSelectedOption.ClientID %>').value
                + '&DailyOrSummarizedData=' + document.getElementById('<%= hdnSelectedDataType.ClientID %>').value;
            $('#myModal').modal('show');
            return false;
        }
    </script>
</asp:Content>
