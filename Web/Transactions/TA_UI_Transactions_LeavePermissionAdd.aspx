<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Transactions_LeavePermissionAdd.aspx.cs" Inherits="Transactions_TA_UI_Transactions_LeavePermissionAdd" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function Emp() { }
        var PermissionHoursEmpty; // the text the save shows without hours
        function SetAlertMessages(day, start, end, reasons, hoursEmpty) { PermissionHoursEmpty = hoursEmpty; }
        // The texts of NumberofHoursCount.aspx's answers and of NumberofRemainingHoursCount.aspx's.
        var hoursTexts = {}, remainingTexts = {};
        function SetAlertMessagesAjax_Permission(employee, date, from, to, year, joining, weeklyOff, hours, shift, outside, breaks, negative, notDefined, maxInstances) {
            hoursTexts = { InvalidPermissionDate: date, InvalidFromDate: from, InvalidToDate: to, InvalidYear: year, DateOfJoining: joining,
                WeeklyOffHoliday: weeklyOff, SelectValidHours: hours, FillBothTime: hours, ShiftNotAllocated: shift, InValidHours: outside,
                InBetweenBreakHours: breaks, Fail: negative };
            remainingTexts = { Fail: notDefined, MaxInstancesMonthExceed: maxInstances };
        }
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
        // The employee's auto id: the one typed (admin layout) or the user's own (self-service, where
        // hdnEmployeeId holds the employee code on the first load).
        function Employee() { return byId('txt_Name') ? byId('hdnEmployeeId').value : '<%= Session["EmpAutoId"] %>'; }
        // The hours left of the month of the permission date ("HH:MM,max" or Fail/MaxInstancesMonthExceed).
        function RemainingHours() {
            var emp = Employee(), day = byId('TxtPermissionDate').value;
            if (emp == '' || day == '') return;
            get('NumberofRemainingHoursCount.aspx?EmpId=' + emp + '&permissionDate=' + encodeURIComponent(day), function (t) {
                var p = t.split(','); if (p.length < 2) { alert(remainingTexts[t] || t); return; }
                byId('lblRemainNoOfHours').innerHTML = p[0]; byId('hdnRemainNoOfHours').value = p[0];
            });
        }
        // The hours between the start and the end typed, less the shift's breaks they span (NumberofHoursCount.aspx
        // answers "HH:MM,max" or a code, whose text is shown and the hours cleared).
        function NumberOfHours() {
            var emp = Employee(), day = byId('TxtPermissionDate').value, s = byId('txt_StartTime').value, e = byId('txt_EndTime').value;
            if (emp == '' || day == '' || s == '' || e == '') return;
            get('NumberofHoursCount.aspx?EmpID=' + emp + '&PermissionDate=' + encodeURIComponent(day) + '&FromTime=' + encodeURIComponent(s) +
                '&EndTime=' + encodeURIComponent(e), function (t) {
                var p = t.split(','), h = p.length < 2 ? '' : p[0];
                byId('txt_NumberOfHours').value = h; byId('hdnNoOfHours').value = h;
                if (h == '') alert(hoursTexts[t] || t);
            });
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
    <div id="myModal" class="modal" style="display:none"><div class="modal-dialog modal-lg"><div class="modal-content"><iframe id="iframePopup" runat="server" style="width:100%;height:500px;border:0"></iframe></div></div></div>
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
            <asp:Button ID="btnApprovalCC" runat="server" Text="..." OnClientClick="document.getElementById('ctl00_BodyContentPH_iframePopup').src = 'GetEmailIds.aspx?MailType=CC'; $('#myModal').modal('show'); return false;" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_add" runat="server" OnClick="btn_add_Click" OnClientClick="if (byId('hdnNoOfHours').value == '') { alert(PermissionHoursEmpty); return false; }" />
    <asp:LinkButton ID="btn_cancel" runat="server" OnClick="btn_cancel_Click" CausesValidation="false" />
    <input type="hidden" id="hdnEmployeeId" runat="server" />
    <input type="hidden" id="hdnRemainNoOfHours" runat="server" />
    <input type="hidden" id="hdnNegativeValue" runat="server" />
    <asp:Label ID="lbl_Error" runat="server" />
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>
