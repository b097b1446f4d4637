<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transaction_ShiftExchange.aspx.cs" Inherits="Transactions_TA_UI_Transaction_ShiftExchange" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // The page's alert texts, set on each load.
        var exchangeAlerts = [];
        function SetAlertMessages() { exchangeAlerts = arguments; }
        function SetAlertCheckDate() { }
        function MaxLengthh() { }
        function byEnd(id) { return document.querySelector('[id$="' + id + '"]'); }
        function ask(url) { var x = new XMLHttpRequest(); x.open('GET', url, false); x.send(); return x.responseText; }
        // Fills the employee's name (EmpName_ShiftExchange.aspx) and his shift of the date (AjaxShiftExchange.aspx).
        function FillEmployee(n) {
            var code = byEnd('txt_Ecode' + n).value, date = byEnd('txt_E1Date').value;
            if (code == '') { alert(exchangeAlerts[n == 1 ? 2 : 4]); return false; }
            var name = ask('EmpName_ShiftExchange.aspx?EmpId=' + encodeURIComponent(code));
            if (name == 'Invalid EmployeeCode') { alert(name); return false; }
            byEnd('txt_Emp' + n + 'Name').value = name.split(',~,')[1];
            if (date != '') {
                var shift = ask('AjaxShiftExchange.aspx?EmpId=' + encodeURIComponent(code) + '&EDate=' + encodeURIComponent(date));
                byEnd('txt_E' + n + 'ActualShift').value = shift == 'NotAllocated' ? '' : shift;
                if (shift == 'NotAllocated') alert(exchangeAlerts[10]);
            }
            return false;
        }
        function CheckSave() {
            if (byEnd('txt_E1Date').value == '') { alert(exchangeAlerts[0]); return false; }
            if (byEnd('txt_Ecode1').value == byEnd('txt_Ecode2').value) { alert(exchangeAlerts[5]); return false; }
            return confirm(exchangeAlerts[9]);
        }
    </script>
    <asp:SiteMapPath ID="site" runat="server" Visible="false" />
    <h3><asp:Label ID="lbl_Header" runat="server" /></h3>
    <asp:Panel ID="pnlProgress" runat="server" style="display:none">
        <asp:Panel ID="pnlLoading" runat="server"><asp:Label ID="lblLoading" runat="server" /></asp:Panel>
    </asp:Panel>
    <asp:HiddenField ID="hdnProgress" runat="server" />
    <ajaxToolkit:ModalPopupExtender ID="popupProgress" runat="server" TargetControlID="hdnProgress" PopupControlID="pnlProgress" />
    <div style="display:none"><asp:Label ID="lblSelectEmployee" runat="server" /><iframe id="iframePopup" runat="server"></iframe></div>
    <asp:Label ID="lbl_Mandatory" runat="server" /> <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:Label ID="lbl_Error" runat="server" ForeColor="Red" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <table>
        <tr><td><asp:Label ID="lblCompany" runat="server" /></td>
            <td><asp:DropDownList ID="ddlCompany" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" /></asp:DropDownList></td>
            <td><asp:Label ID="lbl_Date1" runat="server" /></td><td><asp:TextBox ID="txt_E1Date" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Employee1Code" runat="server" /></td>
            <td><asp:TextBox ID="txt_Ecode1" runat="server" /><asp:LinkButton ID="btn_Search" runat="server" OnClientClick="return FillEmployee(1);" /></td>
            <td><asp:Label ID="lbl_Employee1Name" runat="server" /></td><td><asp:TextBox ID="txt_Emp1Name" runat="server" /></td>
            <td><asp:Label ID="lbl_ActualShift1" runat="server" /></td><td><asp:TextBox ID="txt_E1ActualShift" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Employee2Code" runat="server" /></td>
            <td><asp:TextBox ID="txt_Ecode2" runat="server" /><asp:LinkButton ID="btn_search2" runat="server" OnClientClick="return FillEmployee(2);" /></td>
            <td><asp:Label ID="lbl_Employee2Name" runat="server" /></td><td><asp:TextBox ID="txt_Emp2Name" runat="server" /></td>
            <td><asp:Label ID="lbl_ActualShift2" runat="server" /></td><td><asp:TextBox ID="txt_E2ActualShift" runat="server" /></td></tr>
    </table>
    <asp:Label ID="lbl_Info" runat="server" />
    <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" OnClientClick="return CheckSave();" />
    <asp:LinkButton ID="btn_Back" runat="server" OnClick="btn_Back_Click" />
</asp:Content>
