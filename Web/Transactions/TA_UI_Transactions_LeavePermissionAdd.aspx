<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_LeavePermissionAdd.aspx.cs" Inherits="Transactions_TA_UI_Transactions_LeavePermissionAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function Emp() { }
        function SetAlertMessages() { }
        function SetAlertMessagesAjax_Permission() { }
        function SetAlertCheckDate() { }
        function CheckDateShiftDate() { RemainingHours(); }
        function EmpName() { }
        function byId(id) { return document.getElementById('<%= txt_EmployeeId.ClientID %>'.replace('txt_EmployeeId', id)); }
        function get(url, done) { var x = new XMLHttpRequest(); x.onload = function () { done(x.responseText); }; x.open('GET', url); x.send(); }
        // The employee typed: his name and auto id (EmployeeName.aspx answers "name,id,...").
        function SelectEmployee() {
            get('EmployeeName.aspx?EmpId=' + encodeURIComponent(byId('txt_EmployeeId').value), function (t) {
                var p = t.split(','); if (p.length < 2) { alert(t); return; }
                byId('txt_Name').value = p[0]; byId('hdnEmployeeId').value = p[1]; RemainingHours();
            });
        }
        // The hours left of the month of the permission date ("HH:MM,max" or Fail/MaxInstancesMonthExceed), for
        // the employee's auto id: the one typed (admin layout) or the user's own (self-service, where
        // hdnEmployeeId holds the employee code on the first load).
        function RemainingHours() {
            var emp = byId('txt_Name') ? byId('hdnEmployeeId').value : '<%= Session["EmpAutoId"] %>', day = byId('TxtPermissionDate').value;
            if (emp == '' || day == '') return;
            get('NumberofRemainingHoursCount.aspx?EmpId=' + emp + '&permissionDate=' + encodeURIComponent(day), function (t) {
                var p = t.split(','); if (p.length < 2) { alert(t); return; }
                byId('lblRemainNoOfHours').innerHTML = p[0]; byId('hdnRemainNoOfHours').value = p[0];
            });
        }
        // The hours between the start and the end typed.
        function NumberOfHours() {
            var s = Date.parse(byId('txt_StartTime').value), e = Date.parse(byId('txt_EndTime').value);
            if (isNaN(s) || isNaN(e) || e <= s) return;
            var m = Math.round((e - s) / 60000), h = ('0' + Math.floor(m / 60)).slice(-2) + ':' + ('0' + (m % 60)).slice(-2);
            byId('txt_NumberOfHours').value = h; byId('hdnNoOfHours').value = h;
        }
    </script>
    <h3><asp:Label ID="lbl_HeaderPermission" runat="server" /></h3>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" />
    <asp:Panel ID="pnlProgress" runat="server"><asp:Panel ID="pnlLoading" runat="server"><asp:Label ID="lblLoading" runat="server" /></asp:Panel></asp:Panel>
    <asp:HiddenField ID="hdnProgress" runat="server" />
    <ajaxToolkit:ModalPopupExtender ID="popupProgress" runat="server" TargetControlID="hdnProgress" PopupControlID="pnlProgress" />
    <asp:UpdatePanel ID="upLeave" runat="server"><ContentTemplate>
    <asp:Label ID="BodyContentPH_lblSelectEmployee" runat="server" />
    <iframe id="iframePopup" runat="server" style="display:none"></iframe>
    <div id="divAdmin" runat="server">
        <asp:Label ID="lblEmpId" runat="server" /> <asp:TextBox ID="txt_EmployeeId" runat="server" onchange="SelectEmployee()" OnTextChanged="txt_EmployeeId_TextChanged" />
        <asp:LinkButton ID="btn_Search" runat="server" OnClientClick="SelectEmployee(); return false;" />
        <asp:Label ID="lblEmployeeName" runat="server" /> <asp:TextBox ID="txt_Name" runat="server" />
    </div>
    <div id="divEmployees" runat="server">
        <asp:Label ID="lbl_EmployeeID1" runat="server" /> <asp:Label ID="lbl_EmployeeID" runat="server" />
        <asp:Label ID="lbl_EmployeeName1" runat="server" /> <asp:Label ID="lbl_EmployeeName" runat="server" />
    </div>
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="Hidden2" runat="server" />
    <asp:HiddenField ID="hdnNoOfHours" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_PermissionApplicationDate1" runat="server" /></td><td><asp:Label ID="lbl_PermissionApplicationDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_PermissionDate" runat="server" /> *</td><td><asp:TextBox ID="TxtPermissionDate" runat="server" onchange="RemainingHours()" />
            <asp:CustomValidator ID="cvPermissionDate" runat="server" ControlToValidate="TxtPermissionDate" OnServerValidate="CompareCurrentdate" Display="Dynamic" Text="*" /></td></tr>
        <tr><td><asp:Label ID="lbl_PermisssionTime" runat="server" /></td><td>
            <asp:Label ID="lbl_StartTime" runat="server" /> <asp:TextBox ID="txt_StartTime" runat="server" onchange="NumberOfHours()" />
            <asp:Label ID="lbl_EndTime" runat="server" /> <asp:TextBox ID="txt_EndTime" runat="server" onchange="NumberOfHours()" />
            <asp:CustomValidator ID="cvFromTo" runat="server" ControlToValidate="txt_EndTime" OnServerValidate="CompareDate" Display="Dynamic" Text="*" />
            <asp:CustomValidator ID="cvToDate" runat="server" ControlToValidate="txt_EndTime" OnServerValidate="CompareTodate" Display="Dynamic" Text="*" /></td></tr>
        <tr><td><asp:Label ID="lbl_RemainingNumberofHours" runat="server" /></td><td><asp:Label ID="lblRemainNoOfHours" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_NumberofHoursapplied" runat="server" /></td><td><asp:TextBox ID="txt_NumberOfHours" runat="server" />
            <asp:LinkButton ID="btn_CalculateHrs" runat="server" OnClientClick="NumberOfHours(); return false;" /></td></tr>
        <tr><td><asp:Label ID="lbl_Reason" runat="server" /> *</td><td><asp:TextBox ID="txtReason" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td><asp:Label ID="lblApprovalCC" runat="server" /></td><td><asp:TextBox ID="txtApprovalCC" runat="server" />
            <asp:Button ID="btnApprovalCC" runat="server" Text="..." OnClientClick="return false;" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" />
    <asp:LinkButton ID="btn_cancel" runat="server" OnClick="btn_cancel_Click" CausesValidation="false" />
    <input type="hidden" id="hdnEmployeeId" runat="server" />
    <input type="hidden" id="hdnRemainNoOfHours" runat="server" />
    <input type="hidden" id="hdnNegativeValue" runat="server" />
    <asp:Label ID="lbl_Error" runat="server" />
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>
