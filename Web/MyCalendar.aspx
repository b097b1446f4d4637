<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MyCalendar.aspx.cs" Inherits="MyCalendar" MasterPageFile="~/App_Master/TimeCheck.master" EnableEventValidation="false" %>
<%-- Event validation is off: the script fills the leave types in from Transactions/AjaxLeaveOptions.aspx, as the leave page does. --%>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // Events of the personal and team calendars: JSON arrays of {date, type, title, employee}.
        function renderEvents(targetId, data) {
            var el = document.getElementById(targetId); if (!el) return;
            var list = []; try { list = JSON.parse(data || '[]'); } catch (e) { }
            var html = '<table class="calendar-events"><tr><th>Date</th><th>Employee</th><th>Type</th><th>Title</th></tr>';
            for (var i = 0; i < list.length; i++) {
                var ev = list[i];
                html += '<tr class="ev-' + ev.type + '" onclick="dayClick(\'' + ev.date + '\')"><td>' + ev.date + '</td><td>' + esc(ev.employee) + '</td><td>' + esc(ev.type) + '</td><td>' + esc(ev.title) + '</td></tr>';
            }
            el.innerHTML = html + '</table>';
        }
        function esc(s) { return String(s == null ? '' : s).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;'); }
        function MyCalendarData(data) { renderEvents('calMine', data); }
        function MyCalendarDataTeam(data) { renderEvents('calTeam', data); }
        function show(id, on) { var e = document.getElementById(id); if (e) e.style.display = on ? '' : 'none'; }
        function clickTeamcalendar() { show('calTeam', true); show('calMine', false); }
        function clickUserMycalendar() { show('calTeam', false); show('calMine', true); }
        function clickIndividualUser() { show('calMonth', true); }
        function clickIndividualUsers() { show('calMonth', true); }
        // The month of the date from GetMyCalendarData.aspx: 11 values a day, '#', then the month's totals.
        function ajaxGetmyCalendar(date) {
            var x = new XMLHttpRequest();
            x.onreadystatechange = function () { if (x.readyState == 4 && x.status == 200) renderMonth(x.responseText); };
            x.open('GET', 'GetMyCalendarData.aspx?ShiftDate=' + encodeURIComponent(date), true); x.send();
        }
        function ajaxGetmyCalendars(date) { ajaxGetmyCalendar(date); }
        function renderMonth(text) {
            var parts = text.split('#'), f = parts[0] ? parts[0].split(',') : [];
            var html = '<table class="calendar-month"><tr><th>Date</th><th>Shift</th><th>In</th><th>Out</th><th>Hours</th><th>Status</th></tr>';
            for (var i = 0; i + 10 < f.length; i += 11)
                html += '<tr onclick="dayClick(\'' + f[i] + '\')"><td>' + esc(f[i]) + '</td><td>' + esc(f[i + 1]) + '</td><td>' + esc(f[i + 3]) + '</td><td>' + esc(f[i + 4]) + '</td><td>' + esc(f[i + 2]) + '</td><td>' + esc(f[i + 8]) + '</td></tr>';
            html += '</table>';
            if (parts.length > 1) { var t = parts[1].split(','); html += '<p>Present ' + t[0] + ', Absent ' + t[1] + ', Leave ' + t[2] + ', Holiday ' + t[3] + ', Weekly off ' + t[4] + ' (' + esc(t[6]) + ')</p>'; }
            document.getElementById('calMonth').innerHTML = html;
        }
        // A day (yyyy-MM-dd) chosen in the calendar: its date goes into the leave and on-duty forms in the user's date format.
        function dayClick(date) {
            var p = date.split('-'), fmt = document.getElementById('<%= hdnDateFormat.ClientID %>').value || 'dd/MM/yyyy';
            var d = fmt.replace('dd', p[2]).replace('MM', p[1]).replace('yyyy', p[0]);
            document.getElementById('<%= TxtOnDuty.ClientID %>').value = d;
            document.getElementById('<%= txtLeaveDate.ClientID %>').value = d;
            document.getElementById('<%= txtFromDate.ClientID %>').value = d;
            document.getElementById('<%= txtToDate.ClientID %>').value = d;
            document.getElementById('<%= hdnEmployeeId.ClientID %>').value = document.getElementById('<%= ddlUser.ClientID %>').value;
            ManualTimeEntry();
        }
        function ManualTimeEntry() { show('<%= PH_OnDuty.ClientID %>', true); }
        // The leave form of the day, as the leave page fills it (LeaveForm.js).
        var leaveForm = { ids: '<%= ddl_LeaveType.ClientID.Replace("ddl_LeaveType", "") %>', pages: '<%= ResolveUrl("~/Transactions/") %>' };
    </script>
    <script type="text/javascript" src="<%= ResolveUrl("~/Transactions/LeaveForm.js") %>"></script>
    <asp:Label ID="lbl_Header" runat="server" />
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:Panel ID="pnlProgress" runat="server"><asp:Panel ID="pnlLoading" runat="server"><asp:Label ID="lblLoading" runat="server" /></asp:Panel></asp:Panel>
    <asp:HiddenField ID="hdnProgress" runat="server" />
    <ajaxToolkit:ModalPopupExtender ID="popupProgress" runat="server" TargetControlID="hdnProgress" PopupControlID="pnlProgress" />
    <asp:UpdatePanel ID="upLeave" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:HiddenField ID="hdfStartTime" runat="server" /> <asp:HiddenField ID="hdfStartEnd" runat="server" /> <asp:HiddenField ID="hdnAllowMax" runat="server" Value="2" />
    <div id="divUserList" runat="server">
        <table>
            <tr><td><asp:Label ID="lblUser" runat="server" /></td><td><asp:DropDownList ID="ddlUser" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlUser_SelectedIndexChanged" /></td></tr>
        </table>
    </div>
    <li id="liTeamcalendar" runat="server"><asp:Label ID="lblTeam" runat="server" /> <asp:Label ID="lbl_TotEmployee" runat="server" /></li>
    <li id="liUserMycalendar" runat="server"><asp:Label ID="lblIndividual" runat="server" /></li>
    <li id="liUserMyCalenderIndividual" runat="server"><asp:Label ID="lblUserIndividual" runat="server" /></li>
    <div id="calMine"></div>
    <div id="calTeam" style="display:none"></div>
    <div id="calMonth"></div>
    <div id="tab1" runat="server">
        <table>
            <tr><td><asp:Label ID="lblPresent" runat="server" /></td><td><asp:Label ID="lblAbsent" runat="server" /></td><td><asp:Label ID="lblLeave" runat="server" /></td><td><asp:Label ID="lblHoliday" runat="server" /></td><td><asp:Label ID="lblWeeklyOff" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblcombination" runat="server" /></td><td><asp:Label ID="lblEHlegend" runat="server" /></td><td><asp:Label ID="lblHw" runat="server" /></td><td><asp:Label ID="lblEHrs" runat="server" /></td></tr>
        </table>
        <asp:LinkButton ID="btnMail" runat="server" Text="Mail" OnClientClick="return false;" />
        <asp:Label ID="lblUserName1" runat="server" />
        <table>
            <tr><td><asp:Label ID="lbl_ShiftDate" runat="server" /></td><td><asp:Label ID="txt_ShiftDate" runat="server" Text="Shift Date" /></td></tr>
            <tr><td><asp:Label ID="lbl_ShiftDetails" runat="server" /></td><td><asp:Label ID="txt_ShiftDetails" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_ShiftDefineHrs" runat="server" /></td><td><asp:Label ID="lbl_ShiftDefineHours" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_FirstIntime" runat="server" /></td><td><asp:Label ID="txt_FirstIntime" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_LastOuttime" runat="server" /></td><td><asp:Label ID="txt_LastOuttime" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_WorkHours" runat="server" /></td><td><asp:Label ID="txt_WorkHours" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_LateHours" runat="server" /></td><td><asp:Label ID="txt_LateHours" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_EarlyExitHours" runat="server" /></td><td><asp:Label ID="txt_EarlyExitHours" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Lunchhours" runat="server" /></td><td><asp:Label ID="txt_Lunchhours" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_BrackHrs" runat="server" /></td><td><asp:Label ID="txt_BrackHrs" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Attendancedetails" runat="server" /></td><td><asp:Label ID="txt_Attendancedetails" runat="server" /></td></tr>
        </table>
        <asp:Label ID="lblUserName2" runat="server" />
        <table>
            <tr><td><asp:Label ID="lbl_Month" runat="server" /></td><td><asp:Label ID="txt_MonthName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Present" runat="server" /></td><td><asp:Label ID="txt_Present" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_AbsentDays" runat="server" /></td><td><asp:Label ID="txt_AbsentDays" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblLeaveDays" runat="server" /></td><td><asp:Label ID="txt_LeaveDays" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Holidays" runat="server" /></td><td><asp:Label ID="txt_Holidays" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_WeeklyOffDays" runat="server" /></td><td><asp:Label ID="txt_WeeklyOffDays" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_MonthDaysCount" runat="server" /></td><td><asp:Label ID="lblTotaldays" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_PresentEmployee" runat="server" /></td><td><asp:Label ID="txt_PresentEmployee" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_AbsentEmployee" runat="server" /></td><td><asp:Label ID="txt_AbsentEmployee" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_LeaveEmployee" runat="server" /></td><td><asp:Label ID="txt_LeaveEmployee" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Punctuality" runat="server" /></td><td><asp:Label ID="txt_Punctuality" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_LateEntry" runat="server" /></td><td><asp:Label ID="txt_LateEntry" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_TotalPresent" runat="server" /></td><td><asp:Label ID="txt_TotalPresent" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_TotalAbsent" runat="server" /></td><td><asp:Label ID="txt_TotalAbsent" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_TotalLeave" runat="server" /></td><td><asp:Label ID="txt_TotalLeave" runat="server" /></td></tr>
        </table>
        <asp:HiddenField ID="lbldate" runat="server" />
        <asp:RadioButton ID="rbtLeaveApplication" runat="server" Text="Leave Application" GroupName="ApplyType" Checked="true" /> <asp:RadioButton ID="rbtPermissionApplication" runat="server" Text="Permission Application" GroupName="ApplyType" /> <asp:RadioButton ID="rbtOnduty" runat="server" Text="On Duty" GroupName="ApplyType" /> <asp:Button ID="btnApply" runat="server" Text="Apply" OnClick="btnApply_Click" />
        <asp:Label ID="lblImportNote" runat="server" /> <asp:Label ID="lblnotes1" runat="server" />
        <asp:RadioButtonList ID="rdbtnlist1" runat="server" />
    </div>
    <div id="tab2" runat="server">
        <asp:Label ID="lblteamPresent" runat="server" /> <asp:Label ID="lblteamAbsent" runat="server" /> <asp:Label ID="lblteamLeave" runat="server" />
    </div>
    <div id="tab3" runat="server">
        <table>
            <tr><td><asp:Label ID="lblPresents" runat="server" /></td><td><asp:Label ID="lblAbsents" runat="server" /></td><td><asp:Label ID="lblLeaves" runat="server" /></td><td><asp:Label ID="lblHolidays" runat="server" /></td><td><asp:Label ID="lblWeeklyOffs" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblcombinations" runat="server" /></td><td><asp:Label ID="lblEHlegends" runat="server" /></td><td><asp:Label ID="lblHws" runat="server" /></td><td><asp:Label ID="lblEHrss" runat="server" /></td></tr>
        </table>
        <asp:Label ID="lblUserNames3" runat="server" />
        <table>
            <tr><td><asp:Label ID="lbl_ShiftDates" runat="server" /></td><td><asp:Label ID="txt_ShiftDates" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_ShiftDetailss" runat="server" /></td><td><asp:Label ID="txt_ShiftDetailss" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_ShiftDefineHrss" runat="server" /></td><td><asp:Label ID="lbl_ShiftDefineHourss" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_FirstIntimes" runat="server" /></td><td><asp:Label ID="txt_FirstIntimes" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_LastOuttimes" runat="server" /></td><td><asp:Label ID="txt_LastOuttimes" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_WorkHourss" runat="server" /></td><td><asp:Label ID="txt_WorkHourss" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_LateHourss" runat="server" /></td><td><asp:Label ID="txt_LateHourss" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_EarlyExitHourss" runat="server" /></td><td><asp:Label ID="txt_EarlyExitHourss" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Lunchhourss" runat="server" /></td><td><asp:Label ID="txt_Lunchhourss" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_BrackHrss" runat="server" /></td><td><asp:Label ID="txt_BrackHrss" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Attendancedetailss" runat="server" /></td><td><asp:Label ID="txt_Attendancedetailss" runat="server" /></td></tr>
        </table>
        <asp:Label ID="lblUserNames4" runat="server" />
        <table>
            <tr><td><asp:Label ID="lbl_Months" runat="server" /></td><td><asp:Label ID="txt_MonthNames" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Presents" runat="server" /></td><td><asp:Label ID="txt_Presents" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_AbsentDayss" runat="server" /></td><td><asp:Label ID="txt_AbsentDayss" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblLeaveDayss" runat="server" /></td><td><asp:Label ID="txt_LeaveDayss" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Holidayss" runat="server" /></td><td><asp:Label ID="txt_Holidayss" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_WeeklyOffDayss" runat="server" /></td><td><asp:Label ID="txt_WeeklyOffDayss" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_MonthDaysCounts" runat="server" /></td><td><asp:Label ID="lblTotaldayss" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_PresentEmployees" runat="server" /></td><td><asp:Label ID="txt_PresentEmployees" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_AbsentEmployees" runat="server" /></td><td><asp:Label ID="txt_AbsentEmployees" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_LeaveEmployees" runat="server" /></td><td><asp:Label ID="txt_LeaveEmployees" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Punctualitys" runat="server" /></td><td><asp:Label ID="txt_Punctualitys" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_LateEntrys" runat="server" /></td><td><asp:Label ID="txt_LateEntrys" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_TotalPresents" runat="server" /></td><td><asp:Label ID="txt_TotalPresents" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_TotalAbsents" runat="server" /></td><td><asp:Label ID="txt_TotalAbsents" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_TotalLeaves" runat="server" /></td><td><asp:Label ID="txt_TotalLeaves" runat="server" /></td></tr>
        </table>
        <asp:Label ID="Label69" runat="server" /> <asp:Label ID="Label70" runat="server" />
    </div>
    <asp:Label ID="lbl_Error" runat="server" /> <asp:Label ID="Label2" runat="server" />
    <table>
        <tr><td><asp:Label ID="Label3" runat="server" /></td><td><asp:TextBox ID="TextBox3" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_Email" runat="server" /></td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
    </table>
    <asp:Label ID="Label4" runat="server" /> <asp:Label ID="lblDataView" runat="server" /> <asp:Label ID="lblHit" runat="server" /> <asp:HiddenField ID="HiddenField2" runat="server" /> <asp:HiddenField ID="hdnImage" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="Cancel" OnClientClick="return false;" /> <asp:Button ID="btnSendMail" runat="server" Text="Send Mail" OnClick="btnSendMail_Click" />
    <asp:Label ID="lblLeavePermission" runat="server" /> <asp:Label ID="lbl_Leave" runat="server" /> <asp:Label ID="lbl_Permission" runat="server" /> <asp:Label ID="lbl_OnDuty" runat="server" /> <asp:Label ID="lbl_Mandatory" runat="server" /> <asp:Label ID="lblMandat" runat="server" />
    <div id="PH_Leave" runat="server">
        <asp:Button ID="btn_Leave_main" runat="server" Text="Leave" OnClientClick="return false;" /> <asp:Button ID="btn_Permission_blur" runat="server" Text="Permission" OnClientClick="return false;" /> <asp:Button ID="btn_OnDuty_blur" runat="server" Text="On Duty" OnClientClick="return false;" />
        <asp:HiddenField ID="hdnDateFormat" runat="server" /> <asp:HiddenField ID="hdnSelectedEmployee" runat="server" /> <input type="hidden" id="txtToDate" runat="server" /> <input type="hidden" id="txtFromDate" runat="server" /> <asp:HiddenField ID="Hidden1" runat="server" />
        <table>
            <tr><td></td><td><asp:RadioButton ID="rbtnCurrentYear" runat="server" Text="Current Year" GroupName="LeaveYear" Checked="true" /> <asp:RadioButton ID="rbtnSuccessiveYear" runat="server" Text="Successive Year" GroupName="LeaveYear" /></td></tr>
            <tr><td><asp:Label ID="lblLeaveApplicationDate" runat="server" /></td><td><asp:TextBox ID="txtLeaveDate" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblLeaveRestrictedHoliday" runat="server" /></td><td><asp:DropDownList ID="ddl_Type" runat="server" onchange="TypeChanged()">
        <asp:ListItem Value="0" Text="Select" /><asp:ListItem Value="Leave" Text="Leave" /><asp:ListItem Value="Restricted Holiday" Text="Restricted Holiday" />
        <asp:ListItem Value="Comp Off" Text="Comp Off" /><asp:ListItem Value="LOP" Text="LOP" /></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lblLeaveType" runat="server" /></td><td><asp:DropDownList ID="ddl_LeaveType" runat="server" onchange="LeaveTypeChanged()"><asp:ListItem Value="-Select-" Text="Select" /></asp:DropDownList> <asp:TextBox ID="txt_LeaveType" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblSession" runat="server" /></td><td><asp:DropDownList ID="ddl_SessionFrom" runat="server">
        <asp:ListItem Value="0" Text="Select" /><asp:ListItem Value="First half" Text="First half" /><asp:ListItem Value="Second half" Text="Second half" /></asp:DropDownList> <asp:DropDownList ID="ddl_SessionTo" runat="server">
        <asp:ListItem Value="0" Text="Select" /><asp:ListItem Value="First half" Text="First half" /><asp:ListItem Value="Second half" Text="Second half" /></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lblReason" runat="server" /></td><td><asp:TextBox ID="txtReason" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblFileUpload" runat="server" /></td><td><asp:FileUpload ID="FileUploadControl" runat="server" /> <asp:Label ID="lblFileUploadNotification" runat="server" /> <asp:HiddenField ID="hdLeaveSelectedText" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblDocProofName" runat="server" /></td><td><asp:Label ID="lblDocProofNameVal" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblNumberofdaysapplied" runat="server" /></td><td><asp:TextBox ID="txt_Numberofdays" runat="server" onchange="DaysChanged()" /> <asp:Image ID="Image1" runat="server" /></td></tr>
        </table>
        <div id="divLeaveProcess" runat="server">
            <table>
                <tr><td><asp:Label ID="lblRemainingNumberofLeave" runat="server" /></td><td><asp:TextBox ID="txtRemainingNoOfLeave" runat="server" /></td></tr>
            </table>
        </div>
        <div id="divBorrowLeave" runat="server">
            <asp:CheckBox ID="chkBorrowLeave" runat="server" Text="Leave Borrow" />
        </div>
        <asp:HiddenField ID="hdnisWFH" runat="server" /> <input type="hidden" id="hdnEmployeeId" runat="server" /> <input type="hidden" id="hdnTxtLeaveTypeId" runat="server" /> <input type="hidden" id="hdnNumberofDaysApplied" runat="server" /> <input type="hidden" id="hdnApplicationYear" runat="server" value="0" />
        <input type="hidden" id="hdnSuccessiveYear" runat="server" /> <input type="hidden" id="hdnFinalValue" runat="server" /> <input type="hidden" id="hdnSuccessiveDate" runat="server" /> <input type="hidden" id="hdnleaveRemaining" runat="server" /> <asp:HiddenField ID="Intervening" runat="server" /> <asp:HiddenField ID="hdnAvailedLeave" runat="server" />
        <asp:HiddenField ID="hdnAvailedLOPLeave" runat="server" /> <asp:HiddenField ID="hdnFURequired" runat="server" /> <asp:HiddenField ID="PolicyExistsEmployees" runat="server" /> <asp:HiddenField ID="hdnDocName" runat="server" /> <asp:HiddenField ID="hdnLeaveApplicationID" runat="server" /> <asp:HiddenField ID="HiddenField1" runat="server" />
        <asp:Label ID="Label1" runat="server" /> <asp:LinkButton ID="btnLeaveAdd" runat="server" OnClick="btnLeaveAdd_Click" /> <asp:LinkButton ID="btnCancel" runat="server" OnClick="btnCancel_Click" /> <asp:Label ID="Label5" runat="server" /> <asp:LinkButton ID="btnDelete" runat="server" OnClick="btnDelete_Click" />
    </div>
    <div id="PH_Permission" runat="server">
        <asp:Button ID="btn_Leave_blur1" runat="server" Text="Leave" OnClientClick="return false;" /> <asp:Button ID="btn_Permission_main" runat="server" Text="Permission" OnClientClick="return false;" /> <asp:Button ID="btn_OnDuty_blur1" runat="server" Text="On Duty" OnClientClick="return false;" />
        <asp:HiddenField ID="hdn_Permissiondt" runat="server" /> <asp:HiddenField ID="HiddenField4" runat="server" /> <asp:HiddenField ID="HiddenField5" runat="server" /> <asp:HiddenField ID="hdnNoOfHours" runat="server" /> <asp:HiddenField ID="hdf_orgLevel" runat="server" /> <asp:HiddenField ID="hdf_Levelalert" runat="server" />
        <table>
            <tr><td><asp:Label ID="lbl_FromTime" runat="server" /></td><td><asp:TextBox ID="txt_StartTime" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_EndTime" runat="server" /></td><td><asp:TextBox ID="txt_EndTime" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_RemainingNumberofHours" runat="server" /></td><td><asp:Label ID="lblRemainNoOfHours" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_NumberofHoursapplied" runat="server" /></td><td><asp:TextBox ID="txt_NumberOfHours" runat="server" /> <asp:LinkButton ID="btn_CalculateHrs" runat="server" Text="Calculate" OnClientClick="return false;" /></td></tr>
            <tr><td><asp:Label ID="lbl_Reason" runat="server" /></td><td><asp:TextBox ID="TextBox1" runat="server" /></td></tr>
        </table>
        <asp:ValidationSummary ID="ValidationSummary3" runat="server" />
        <asp:LinkButton ID="btn_Permission" runat="server" Text="Save" OnClientClick="return false;" />
    </div>
    <div id="PH_OnDuty" runat="server">
        <asp:Button ID="btn_Leave_blur" runat="server" Text="Leave" OnClientClick="return false;" /> <asp:Button ID="btn_Permission_blur1" runat="server" Text="Permission" OnClientClick="return false;" /> <asp:Button ID="btn_OnDuty_main" runat="server" Text="On Duty" OnClientClick="return false;" />
        <asp:HiddenField ID="Hidden2" runat="server" /> <asp:HiddenField ID="hiddenTime" runat="server" /> <asp:HiddenField ID="HiddenField11" runat="server" /> <asp:HiddenField ID="HiddenField12" runat="server" />
        <table>
            <tr><td><asp:Label ID="lbl_ManualTimeEntryDate" runat="server" /></td><td><asp:TextBox ID="TxtOnDuty" runat="server" /></td></tr>
            <tr><td></td><td><asp:RadioButton ID="rbtOnDutys" runat="server" Text="On Duty" GroupName="OnDutyType" Checked="true" /> <asp:RadioButton ID="rbSingleDayYes" runat="server" Text="Single Day" GroupName="SingleDay" Checked="true" /></td></tr>
        </table>
        <div id="tr_InTime" runat="server">
            <table>
                <tr><td><asp:Label ID="lbl_InTime" runat="server" /></td><td><asp:TextBox ID="txt_ShiftIn" runat="server" /> <asp:Button ID="btn_InTimeClear" runat="server" Text="Clear" OnClientClick="return false;" /></td></tr>
            </table>
        </div>
        <table>
            <tr><td><asp:Label ID="lbl_InPunchType" runat="server" /></td><td><asp:DropDownList ID="ddlInPunchTypes" runat="server" /> <input type="hidden" id="hdn_InPunchType" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_OutPunchType" runat="server" /></td><td><asp:DropDownList ID="ddlOutPunchTypes" runat="server" /> <input type="hidden" id="hdn_OutPunchType" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_InTerminal" runat="server" /></td><td><asp:DropDownList ID="ddlInTerminals" runat="server" /> <input type="hidden" id="hdn_InTerminal" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_OutTerminal" runat="server" /></td><td><asp:DropDownList ID="ddlOutTerminals" runat="server" /> <input type="hidden" id="hdn_OutTerminal" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_TypeOfManualEntry" runat="server" /></td><td><asp:RadioButton ID="rbtSingle" runat="server" Text="Single" GroupName="EntryFor" Checked="true" /> <asp:RadioButton ID="rbtGroup" runat="server" Text="Group" GroupName="EntryFor" /></td></tr>
        </table>
        <div id="tr_OutTime" runat="server">
            <table>
                <tr><td><asp:Label ID="lbl_OutTimes" runat="server" /></td><td><asp:TextBox ID="txt_ShiftOut" runat="server" /> <asp:Button ID="btn_OutTimeClear" runat="server" Text="Clear" OnClientClick="return false;" /></td></tr>
            </table>
        </div>
        <table>
            <tr><td><asp:Label ID="lbl_Reasons" runat="server" /></td><td><asp:TextBox ID="txt_Reason" runat="server" /></td></tr>
        </table>
        <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
        <asp:LinkButton ID="Btn_OnDuty" runat="server" OnClick="Btn_OnDuty_Click" /> <asp:LinkButton ID="Btn_OnDutyDelete" runat="server" OnClick="Btn_OnDutyDelete_Click" />
    </div>
</asp:Content>
