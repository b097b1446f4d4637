<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization_ShiftSetting.aspx.cs" Inherits="Organization_Settings_Organization_ShiftSetting" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        // Texts of the page's alerts, set by the page on every load.
        var shiftSettingAlerts = [], dateAlerts = [], referenceAlerts = [];
        function SetAlertMessages() { shiftSettingAlerts = arguments; }
        function SetAlertCheckDate() { dateAlerts = arguments; }
        function SetMyreferencesAlertMessages() { referenceAlerts = arguments; }
        // The mail tab's user name and password boxes are open only with authentication.
        function AuthenticateUserEnableDisable(on) {
            document.getElementById('<%= txtUserName.ClientID %>').disabled = !on;
            document.getElementById('<%= txtPassword.ClientID %>').disabled = !on;
        }
    </script>
    <script type="text/javascript">
        // OT round-off rows (O03). OTRoundoff_Remote.aspx writes one row: txt_From{n}, txt_To{n}, txt_RoundedAs{n}
        // and its Delete. OTRoundoffModify_Remote.aspx writes the company's stored rows, then "$" and its settings,
        // and "$" and the row count last (or "Fail" when it has none). hdf_controlID counts the rows; the save reads
        // the complete ones from hdf_OTRoundoff as start,end,rounded*start,end,rounded.
        function otBox(id) { return document.getElementById(id); }
        function otVal(box, n) { var e = otBox(box + n); return e ? e.value : ''; }
        // A box set from an answer's value, or to the page's default where there is none (undefined); a pair of
        // radios is [the one for 1/True/WeeklyOff, the other].
        function SetSetting(f, x) {
            var yes = x == '1' || x == 'True' || x == 'true' || x == 'WeeklyOff';
            if (typeof f != 'string') { otBox(f[0]).checked = x === undefined ? otBox(f[0]).defaultChecked : yes; otBox(f[1]).checked = x === undefined ? otBox(f[1]).defaultChecked : !yes; }
            else if (otBox(f).type == 'checkbox') otBox(f).checked = x === undefined ? otBox(f).defaultChecked : yes;
            else otBox(f).value = x === undefined ? otBox(f).defaultValue : x;
        }
        // The boxes of the settings in the order of the answer ("" where the page has none); a pair of radios is
        // [the one for 1/True/WeeklyOff, the other].
        var otFields = ['<%= txtBeforeShiftMax.ClientID %>', '<%= txtAfterShiftMax.ClientID %>', '<%= txt_OvertmeOnholidays.ClientID %>',
            '<%= txt_OvertimeOnWeeklyOff.ClientID %>', ['<%= rbFullDayYes.ClientID %>', '<%= rbFullDayNo.ClientID %>'],
            ['<%= rbHalfDayYes.ClientID %>', '<%= rbHalfDayNo.ClientID %>'], '<%= txtMonthClosureDate.ClientID %>',
            ['<%= rbtnYes.ClientID %>', '<%= rbtnNo.ClientID %>'], ['<%= rbtnOrganization.ClientID %>', '<%= rbtnIndividualEmployee.ClientID %>'],
            ['<%= rbtnWeekoff.ClientID %>', '<%= rbtnHoliday.ClientID %>'], ['<%= rbtnOTEnable.ClientID %>', '<%= rbtnOTDisable.ClientID %>'],
            '<%= txtWeekOffStartHours.ClientID %>', ['<%= rbtIgnoreDuplicatesYes.ClientID %>', '<%= rbtIgnoreDuplicatesNo.ClientID %>'],
            '<%= txtTimeInterval.ClientID %>', '<%= chkboxAfterShiftTime.ClientID %>', '<%= chkboxBeforeShiftTime.ClientID %>',
            ['<%= rbtnDefinedWorkHoursYes.ClientID %>', '<%= rbtnDefinedWorkHoursNo.ClientID %>'], '<%= txtNoOfSuccessiveDays.ClientID %>', '',
            '<%= txtCompensationDays.ClientID %>', '', '<%= txtHalfDayComoff.ClientID %>', '<%= txtFullDayComoff.ClientID %>', '<%= txtValidsDays.ClientID %>',
            '<%= chkboxExceptionDetails.ClientID %>_0', '<%= chkboxExceptionDetails.ClientID %>_1', '<%= chkboxExceptionDetails.ClientID %>_2',
            '<%= chkboxExceptionDetails.ClientID %>_3', ['<%= rbtnYesLunch.ClientID %>', '<%= rbtnNoLunch.ClientID %>'], '<%= txtDeductionHours.ClientID %>',
            '<%= chkflexAfter.ClientID %>', '<%= chkflexBefore.ClientID %>', '', '<%= txtBeforeShiftMax_24HrsShift.ClientID %>',
            '<%= txtWeekOffStartHours_24HrsShift.ClientID %>', '', '', '<%= txtDefaultLunch.ClientID %>', '<%= txtLunchHrs.ClientID %>',
            '<%= txtExceptionHours.ClientID %>', ['<%= rbtnCompCarryYes.ClientID %>', '<%= rbtnCompCarryNo.ClientID %>'],
            ['<%= rbtCompoffRequestYes.ClientID %>', '<%= rbtCompoffRequestNo.ClientID %>'], '<%= chkboxFreescan.ClientID %>',
            '<%= txtspecialOvertim1.ClientID %>', '<%= txtspecialOvertim2.ClientID %>', '<%= txtLatePerDay.ClientID %>', '<%= txtLateMonth.ClientID %>',
            '<%= txtEarlyExitPerDay.ClientID %>', '<%= txtEarlyExitDayperMonth.ClientID %>', '<%= chkEnableAbsent.ClientID %>',
            '<%= chkboxLOPRequired.ClientID %>', '<%= chkboxRemind_PassVisa.ClientID %>', '<%= txtPassVisaRemindDays.ClientID %>',
            '<%= chkboxlstWeeklyOff.ClientID %>_1', '<%= chkboxlstWeeklyOff.ClientID %>_2', '<%= chkboxlstWeeklyOff.ClientID %>_3',
            '<%= chkboxlstWeeklyOff.ClientID %>_4', '<%= chkboxlstWeeklyOff.ClientID %>_5', '<%= chkboxlstWeeklyOff.ClientID %>_6',
            '<%= chkboxlstWeeklyOff.ClientID %>_0'];
        // A company's stored settings and rows, picked in the general or the OT tab's list (both then show it); a
        // company without any (or none picked) gets the page's defaults.
        function LoadOTRoundoff(companyId) {
            $('#<%= ddlCompany.ClientID %>, #<%= ddlCompanyOT.ClientID %>').val(companyId);
            $.get('OTRoundoffModify_Remote.aspx', { CompanyID: companyId }, function (t) {
                var v = t == 'Fail' ? [''] : t.split('$');
                $('#<%= trOTRoundOff.ClientID %>').html(v[0]);
                for (var i = 0; i < otFields.length; i++) {
                    var f = otFields[i], x = v.length > 1 ? v[i + 1] : undefined;
                    if (f != '') SetSetting(f, f == '<%= txtMonthClosureDate.ClientID %>' && x == '0' ? '' : x);
                }
                otBox('<%= hdf_controlID.ClientID %>').value = v.length > 1 ? v[v.length - 1] : 0;
                buildOTRoundoff();
            });
        }
        function buildOTRoundoff() {
            var rows = [];
            for (var i = 1; i <= +otBox('<%= hdf_controlID.ClientID %>').value; i++) {
                var r = [otVal('txt_From', i), otVal('txt_To', i), otVal('txt_RoundedAs', i)];
                if (r[0] && r[1] && r[2]) rows.push(r.join(','));
            }
            otBox('<%= hdf_OTRoundoff.ClientID %>').value = rows.join('*');
        }
        // Add: a new row, once the last one has all three values.
        function addRowOT() {
            var n = +otBox('<%= hdf_controlID.ClientID %>').value || 0;
            if (n > 0 && !(otVal('txt_From', n) && otVal('txt_To', n) && otVal('txt_RoundedAs', n))) { alert(shiftSettingAlerts[10]); return false; }
            otBox('<%= hdf_controlID.ClientID %>').value = n + 1;
            $.get('OTRoundoff_Remote.aspx', { controlID: n + 1 }, function (t) { $('#<%= trOTRoundOff.ClientID %>').append(t); });
            return false;
        }
        // Minutes of an hh:mm text; -1 when its hours or minutes are out of range, NaN when it is no hh:mm.
        function otMinutes(v) {
            var p = /^(\d\d):(\d\d)$/.exec(v);
            return !p ? NaN : p[1] > 23 || p[2] > 59 ? -1 : p[1] * 60 + +p[2];
        }
        // A box of row n left: t1-t4 are the start's texts, t5-t10 the end's, t11-t13 the rounded-as'. A refused
        // value is cleared.
        function RoundoffValidation(obj, n, t1, t2, t3, t4, t5, t6, t7, t8, t9, t10, t11, t12, t13) {
            var box = obj.id.replace(/\d+$/, ''), m = otMinutes(obj.value), msg = '';
            var start = otMinutes(otVal('txt_From', n)), end = otMinutes(otVal('txt_To', n));
            var prevEnd = otMinutes(otVal('txt_To', n - 1)), nextStart = otMinutes(otVal('txt_From', n + 1));
            if (obj.value == '') msg = '';
            else if (box == 'txt_From') msg = isNaN(m) ? t2 : m < 0 ? t1 + ' 00:00 - 23:59' : m <= prevEnd ? t3 : end >= 0 && m >= end ? t4 : '';
            else if (box == 'txt_To') msg = isNaN(m) ? t6 : m < 0 ? t7 + ' 23:59' : !(start >= 0) ? t5 : m == start ? t8 : m < start ? t10 : m >= nextStart ? t9 : '';
            else msg = isNaN(m) ? t12 : m < 0 ? t11 + ' 00:00 - 23:59' : '';
            if (msg != '') { alert(msg); obj.value = ''; obj.focus(); }
            buildOTRoundoff();
            return msg == '';
        }
        // Delete: the last row only.
        function removeRowOT(n, obj, text) {
            if (n != +otBox('<%= hdf_controlID.ClientID %>').value) { alert(text); return false; }
            $('#tbl_LeavePolicy' + n).remove();
            otBox('<%= hdf_controlID.ClientID %>').value = n - 1;
            buildOTRoundoff();
            return false;
        }
    </script>
    <asp:SiteMapPath ID="site" runat="server" />
    <asp:HiddenField ID="Hidden1" runat="server" />
    <asp:HiddenField ID="Hidden2" runat="server" />
    <asp:HiddenField ID="hdf_OTRoundoff" runat="server" />
    <asp:HiddenField ID="hdf_controlID" runat="server" />
    <asp:Label ID="lbl_Header" runat="server" />
    <asp:Label ID="lbl_Error" runat="server" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <div id="liGeneral" runat="server"><asp:Label ID="lblGeneralTab" runat="server" />
    <div id="tab1" runat="server">
        <table>
            <tr><td><asp:Label ID="lbl_IndicatesMandatoryFields" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_CompanyDetails" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblCompany" runat="server" /></td><td><asp:DropDownList ID="ddlCompany" runat="server" AppendDataBoundItems="true" onchange="LoadOTRoundoff(this.value)"><asp:ListItem Value="0" Text="Select" /></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lblDataProcess" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_ShiftMax" runat="server" /></td><td><asp:TextBox ID="txtBeforeShiftMax" runat="server" /> <asp:Label ID="Label1" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_AfterShiftmax" runat="server" /></td><td><asp:TextBox ID="txtAfterShiftMax" runat="server" /> <asp:Label ID="Label2" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_ShiftMax_24HrsShift" runat="server" /></td><td><asp:TextBox ID="txtBeforeShiftMax_24HrsShift" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_ShiftBreak" runat="server" /></td><td><asp:TextBox ID="txtShiftBreak" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_ShitMaxbreak" runat="server" /></td><td><asp:TextBox ID="txtShiftMaxBreak" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_WeeklyWorkinghrs" runat="server" /></td><td><asp:TextBox ID="txtWorkingHoursWeek" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_MonthlyWorkinghrs" runat="server" /></td><td><asp:TextBox ID="txtWorkingHoursMonth" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_MonthClosureDate" runat="server" /></td><td><asp:TextBox ID="txtMonthClosureDate" runat="server" /> <asp:CustomValidator ID="CVMonthClosureDate" runat="server" OnServerValidate="CompareTodate" Display="None" /></td></tr>
            <tr><td><asp:Label ID="lblFullDay" runat="server" /></td><td><asp:RadioButton ID="rbFullDayYes" runat="server" GroupName="rbFullDay" /> <asp:RadioButton ID="rbFullDayNo" runat="server" Checked="true" GroupName="rbFullDay" /></td></tr>
            <tr><td><asp:Label ID="lblHalfDay" runat="server" /></td><td><asp:RadioButton ID="rbHalfDayYes" runat="server" GroupName="rbHalfDay" /> <asp:RadioButton ID="rbHalfDayNo" runat="server" Checked="true" GroupName="rbHalfDay" /></td></tr>
            <tr><td><asp:Label ID="lblIgnoreDuplicatePunches" runat="server" /></td><td><asp:RadioButton ID="rbtIgnoreDuplicatesYes" runat="server" GroupName="rbtIgnoreDuplicates" /> <asp:RadioButton ID="rbtIgnoreDuplicatesNo" runat="server" Checked="true" GroupName="rbtIgnoreDuplicates" /></td></tr>
            <tr><td><asp:Label ID="lblTimeInterval" runat="server" /></td><td><asp:TextBox ID="txtTimeInterval" runat="server" /></td></tr>
        </table>
        <table>
            <tr><td><asp:Label ID="lblWeeklyOffStartHours" runat="server" /></td><td><asp:CheckBoxList ID="chkboxlstWeeklyOff" runat="server"><asp:ListItem Value="1" Text="Sunday" /><asp:ListItem Value="2" Text="Monday" /><asp:ListItem Value="3" Text="Tuesday" /><asp:ListItem Value="4" Text="Wednesday" /><asp:ListItem Value="5" Text="Thursday" /><asp:ListItem Value="6" Text="Friday" /><asp:ListItem Value="7" Text="Saturday" /></asp:CheckBoxList></td></tr>
            <tr><td><asp:Label ID="lblWeekOffStartHours" runat="server" /></td><td><asp:TextBox ID="txtWeekOffStartHours" runat="server" /> <asp:Label ID="Label3" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblWeekOffStartHours_24HrsShift" runat="server" /></td><td><asp:TextBox ID="txtWeekOffStartHours_24HrsShift" runat="server" /></td></tr>
        </table>
        <table>
            <tr><td><asp:Label ID="lblFlexibleHours" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblFlexible" runat="server" /></td><td><asp:RadioButton ID="rbtnYes" runat="server" GroupName="rbtn" /> <asp:RadioButton ID="rbtnNo" runat="server" Checked="true" GroupName="rbtn" /></td></tr>
        </table>
        <div id="divFlexibleParameter" runat="server">
            <table><tr><td><asp:Label ID="lblOption" runat="server" /></td><td><asp:RadioButton ID="rbtnOrganization" runat="server" GroupName="org" /> <asp:RadioButton ID="rbtnIndividualEmployee" runat="server" Checked="true" GroupName="org" /></td></tr></table>
        </div>
        <table>
            <tr><td><asp:Label ID="lbl_LeaveOnSuc" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblNoOfSuccessiveDays" runat="server" /></td><td><asp:TextBox ID="txtNoOfSuccessiveDays" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblLuchDeductionSettings" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblisLunchDeduct" runat="server" /></td><td><asp:RadioButton ID="rbtnYesLunch" runat="server" GroupName="rbtnLunch" /> <asp:RadioButton ID="rbtnNoLunch" runat="server" Checked="true" GroupName="rbtnLunch" /></td></tr>
            <tr><td><asp:Label ID="lblDeductionHours" runat="server" /></td><td><asp:TextBox ID="txtDeductionHours" runat="server" /></td></tr>
        </table>
        <div id="divDefaultlunch" runat="server">
            <table>
                <tr><td></td><td><asp:TextBox ID="txtDefaultLunch" runat="server" /></td></tr>
                <tr><td></td><td><asp:TextBox ID="txtLunchHrs" runat="server" /></td></tr>
            </table>
        </div>
        <table>
            <tr><td></td><td><asp:TextBox ID="txtExceptionHours" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblExceptionHrs" runat="server" /></td><td><asp:TextBox ID="txtExceptionHrs" runat="server" /></td></tr>
        </table>
        <div id="trException" runat="server">
            <table><tr><td><asp:Label ID="lblExceptionDetails" runat="server" /></td><td><asp:CheckBoxList ID="chkboxExceptionDetails" runat="server"><asp:ListItem Value="1" /><asp:ListItem Value="2" /><asp:ListItem Value="3" /><asp:ListItem Value="4" /></asp:CheckBoxList></td></tr></table>
        </div>
        <div id="DivLateMinutes1" runat="server">
            <table><tr><td><asp:Label ID="lblAllowedlateminday" runat="server" /></td><td><asp:TextBox ID="txtLatePerDay" runat="server" /> <span id="btnExample1" runat="server"></span> <span id="lblLateInMintsDayExample" runat="server"></span></td></tr></table>
        </div>
        <div id="DivLateMinutes2" runat="server">
            <table><tr><td><asp:Label ID="lblAllowedlatedaymonth" runat="server" /></td><td><asp:TextBox ID="txtLateMonth" runat="server" /> <span id="btnExample2" runat="server"></span> <span id="lblLateInMonthExample" runat="server"></span></td></tr></table>
        </div>
        <div id="DivEarlyExit1" runat="server">
            <table><tr><td><asp:Label ID="lblEarlyoutMintsPerDay" runat="server" /></td><td><asp:TextBox ID="txtEarlyExitPerDay" runat="server" /> <span id="btnExample3" runat="server"></span> <span id="lblEarlyMintsDayExample" runat="server"></span></td></tr></table>
        </div>
        <div id="DivEarlyExit2" runat="server">
            <table><tr><td><asp:Label ID="lblEarlyoutDaysPermonth" runat="server" /></td><td><asp:TextBox ID="txtEarlyExitDayperMonth" runat="server" /> <span id="btnExample4" runat="server"></span> <span id="lblEarlyoutMonthExample" runat="server"></span></td></tr></table>
        </div>
        <div id="divAbsent" runat="server">
            <table><tr><td><asp:CheckBox ID="chkEnableAbsent" runat="server" /></td><td><span id="btnEnableAbsentExample" runat="server"></span> <span id="lblEnableAbsent" runat="server"></span></td></tr></table>
        </div>
        <div id="divLOP" runat="server">
            <table><tr><td></td><td><asp:CheckBox ID="chkboxLOPRequired" runat="server" Text="LOP Required" /></td></tr></table>
        </div>
        <table>
            <tr><td><asp:CheckBox ID="chkboxFreescan" runat="server" /></td></tr>
            <tr><td><asp:CheckBox ID="chkboxRemind_PassVisa" runat="server" /></td><td><asp:TextBox ID="txtPassVisaRemindDays" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Note" runat="server" /> <asp:Label ID="lblMandat" runat="server" /></td></tr>
        </table>
        <asp:LinkButton ID="btnSaveShiftSetting" runat="server" OnClick="btn_Add_Click" />
    </div>
    </div>
    <div id="liOTCompoff" runat="server"><asp:Label ID="lblOTCompTab" runat="server" />
    <div id="tab2" runat="server">
        <table>
            <tr><td><asp:Label ID="lbl_IndicatesMandatoryFields2" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_CompanyDetails1" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblCompany2" runat="server" /></td><td><asp:DropDownList ID="ddlCompanyOT" runat="server" AppendDataBoundItems="true" onchange="LoadOTRoundoff(this.value)"><asp:ListItem Value="0" Text="Select" /></asp:DropDownList></td></tr>
        </table>
        <div id="trOvertimehead" runat="server">
            <table><tr><td><asp:Label ID="lblOverTimeSettings" runat="server" /></td></tr></table>
        </div>
        <div id="trHoliWkOff" runat="server">
            <table>
                <tr><td><asp:Label ID="lblHoliWeek" runat="server" /></td><td><asp:RadioButton ID="rbtnWeekoff" runat="server" GroupName="hw" /> <asp:RadioButton ID="rbtnHoliday" runat="server" Checked="true" GroupName="hw" /></td></tr>
                <tr><td><asp:Label ID="lbl_OverTimeOnHolidays" runat="server" /></td><td><asp:TextBox ID="txt_OvertmeOnholidays" runat="server" /> <asp:RangeValidator ID="RngOverTimeOnHolidays" runat="server" ControlToValidate="txt_OvertmeOnholidays" Type="Double" MinimumValue="0" MaximumValue="100" Display="Dynamic" /></td></tr>
            </table>
        </div>
        <div id="trWkOff" runat="server">
            <table><tr><td><asp:Label ID="lbl_OverTimeOnWeeklyOff" runat="server" /></td><td><asp:TextBox ID="txt_OvertimeOnWeeklyOff" runat="server" /> <asp:RangeValidator ID="RngOverTimeOnWeeklyOff" runat="server" ControlToValidate="txt_OvertimeOnWeeklyOff" Type="Double" MinimumValue="0" MaximumValue="100" Display="Dynamic" /></td></tr></table>
        </div>
        <div id="trOverTime" runat="server">
            <table>
                <tr><td><asp:Label ID="lblOTRoundOff" runat="server" /></td><td><asp:RadioButton ID="rbtnOTEnable" runat="server" GroupName="rbtnOT" /> <asp:RadioButton ID="rbtnOTDisable" runat="server" Checked="true" GroupName="rbtnOT" /></td></tr>
            </table>
            <table><tr><td><asp:Label ID="lblStartTime" runat="server" /></td><td><asp:Label ID="lblEndTime" runat="server" /></td><td><asp:Label ID="lblRoundedAs" runat="server" /></td></tr></table>
            <div id="trOTRoundOff" runat="server"></div>
            <asp:LinkButton ID="btnAdd" runat="server" OnClientClick="return addRowOT();" />
        </div>
        <div id="NonFlexiSettings" runat="server">
            <table>
                <tr><td><asp:Label ID="lblNonFlexiSettings" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblAfterShiftTime" runat="server" /></td><td><asp:CheckBox ID="chkboxAfterShiftTime" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblBeforeShiftTime" runat="server" /></td><td><asp:CheckBox ID="chkboxBeforeShiftTime" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblConsiderDefinedWorkHours" runat="server" /></td><td><asp:RadioButton ID="rbtnDefinedWorkHoursYes" runat="server" GroupName="rbtnDefinedWorkHours" /> <asp:RadioButton ID="rbtnDefinedWorkHoursNo" runat="server" Checked="true" GroupName="rbtnDefinedWorkHours" /></td></tr>
            </table>
        </div>
        <div id="trFlexiOverTime" runat="server">
            <table>
                <tr><td><asp:Label ID="lblFlexSettings" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblflexAfter" runat="server" /></td><td><asp:CheckBox ID="chkflexAfter" runat="server" /> <asp:TextBox ID="txtspecialOvertim1" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblflexBefore" runat="server" /></td><td><asp:CheckBox ID="chkflexBefore" runat="server" /> <asp:TextBox ID="txtspecialOvertim2" runat="server" /></td></tr>
            </table>
        </div>
        <div id="Compoff" runat="server">
            <div id="trOTCompOffSettings" runat="server">
                <table>
                    <tr><td><asp:Label ID="lblOTCompOffSettings" runat="server" /></td></tr>
                    <tr><td><asp:Label ID="lblCompensation" runat="server" /></td><td><asp:TextBox ID="txtCompensationDays" runat="server" /></td></tr>
                </table>
            </div>
            <div id="trHalfDayComoff" runat="server">
                <table><tr><td><asp:Label ID="lblHalfDayComoff" runat="server" /></td><td><asp:TextBox ID="txtHalfDayComoff" runat="server" /></td></tr></table>
            </div>
            <div id="trFullDayComoff" runat="server">
                <table><tr><td><asp:Label ID="lblFullDayComoff" runat="server" /></td><td><asp:TextBox ID="txtFullDayComoff" runat="server" /></td></tr></table>
            </div>
            <table>
                <tr><td><asp:Label ID="lblValidsDays" runat="server" /></td><td><asp:TextBox ID="txtValidsDays" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_Comoffcarry" runat="server" /></td><td><asp:RadioButton ID="rbtnCompCarryYes" runat="server" GroupName="rbtnCompCarry" /> <asp:RadioButton ID="rbtnCompCarryNo" runat="server" Checked="true" GroupName="rbtnCompCarry" /></td></tr>
            </table>
            <div id="DivCompoff" runat="server">
                <table><tr><td><asp:Label ID="lblCompoffRequest" runat="server" /></td><td><asp:RadioButton ID="rbtCompoffRequestYes" runat="server" GroupName="rbtCompoffRequest" /> <asp:RadioButton ID="rbtCompoffRequestNo" runat="server" Checked="true" GroupName="rbtCompoffRequest" /></td></tr></table>
            </div>
        </div>
        <asp:LinkButton ID="btn_Add" runat="server" OnClick="btn_Add_Click" />
    </div>
    </div>
    <div id="lirepConfig" runat="server"><asp:Label ID="lblReportConfigTab" runat="server" />
    <div id="tab3" runat="server">
        <table>
            <tr><td><asp:Label ID="lbl_IndicatesMandatoryFields3" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_ReportCon" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_WeekStartDay" runat="server" /></td><td><asp:DropDownList ID="ddlWeekStartDay" runat="server"><asp:ListItem Value="1" Text="Sunday" /><asp:ListItem Value="2" Text="Monday" /><asp:ListItem Value="3" Text="Tuesday" /><asp:ListItem Value="4" Text="Wednesday" /><asp:ListItem Value="5" Text="Thursday" /><asp:ListItem Value="6" Text="Friday" /><asp:ListItem Value="7" Text="Saturday" /></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lbl_WeekEndDay" runat="server" /></td><td><asp:DropDownList ID="ddlWeekEndDay" runat="server"><asp:ListItem Value="1" Text="Sunday" /><asp:ListItem Value="2" Text="Monday" /><asp:ListItem Value="3" Text="Tuesday" /><asp:ListItem Value="4" Text="Wednesday" /><asp:ListItem Value="5" Text="Thursday" /><asp:ListItem Value="6" Text="Friday" /><asp:ListItem Value="7" Text="Saturday" /></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lbl_DayCount1" runat="server" /></td><td><span id="spnWeekDayCount"></span></td></tr>
            <tr><td><asp:Label ID="lbl_ReportCon1" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblMonthStartDate" runat="server" /></td><td><asp:DropDownList ID="ddlMonthStrDate" runat="server"><asp:ListItem Value="1" Text="1" /><asp:ListItem Value="2" Text="2" /><asp:ListItem Value="3" Text="3" /><asp:ListItem Value="4" Text="4" /><asp:ListItem Value="5" Text="5" /><asp:ListItem Value="6" Text="6" /><asp:ListItem Value="7" Text="7" /><asp:ListItem Value="8" Text="8" /><asp:ListItem Value="9" Text="9" /><asp:ListItem Value="10" Text="10" /><asp:ListItem Value="11" Text="11" /><asp:ListItem Value="12" Text="12" /><asp:ListItem Value="13" Text="13" /><asp:ListItem Value="14" Text="14" /><asp:ListItem Value="15" Text="15" /><asp:ListItem Value="16" Text="16" /><asp:ListItem Value="17" Text="17" /><asp:ListItem Value="18" Text="18" /><asp:ListItem Value="19" Text="19" /><asp:ListItem Value="20" Text="20" /><asp:ListItem Value="21" Text="21" /><asp:ListItem Value="22" Text="22" /><asp:ListItem Value="23" Text="23" /><asp:ListItem Value="24" Text="24" /><asp:ListItem Value="25" Text="25" /><asp:ListItem Value="26" Text="26" /><asp:ListItem Value="27" Text="27" /><asp:ListItem Value="28" Text="28" /><asp:ListItem Value="29" Text="29" /><asp:ListItem Value="30" Text="30" /><asp:ListItem Value="31" Text="31" /></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lblMonthEndDate" runat="server" /></td><td><asp:DropDownList ID="ddlMonthEndDate" runat="server"><asp:ListItem Value="1" Text="1" /><asp:ListItem Value="2" Text="2" /><asp:ListItem Value="3" Text="3" /><asp:ListItem Value="4" Text="4" /><asp:ListItem Value="5" Text="5" /><asp:ListItem Value="6" Text="6" /><asp:ListItem Value="7" Text="7" /><asp:ListItem Value="8" Text="8" /><asp:ListItem Value="9" Text="9" /><asp:ListItem Value="10" Text="10" /><asp:ListItem Value="11" Text="11" /><asp:ListItem Value="12" Text="12" /><asp:ListItem Value="13" Text="13" /><asp:ListItem Value="14" Text="14" /><asp:ListItem Value="15" Text="15" /><asp:ListItem Value="16" Text="16" /><asp:ListItem Value="17" Text="17" /><asp:ListItem Value="18" Text="18" /><asp:ListItem Value="19" Text="19" /><asp:ListItem Value="20" Text="20" /><asp:ListItem Value="21" Text="21" /><asp:ListItem Value="22" Text="22" /><asp:ListItem Value="23" Text="23" /><asp:ListItem Value="24" Text="24" /><asp:ListItem Value="25" Text="25" /><asp:ListItem Value="26" Text="26" /><asp:ListItem Value="27" Text="27" /><asp:ListItem Value="28" Text="28" /><asp:ListItem Value="29" Text="29" /><asp:ListItem Value="30" Text="30" /><asp:ListItem Value="31" Text="31" /></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lbl_DayCount2" runat="server" /></td><td><span id="spnMonthDayCount"></span></td></tr>
            <tr><td></td><td><asp:TextBox ID="txtmapkey" runat="server" /></td></tr>
        </table>
        <asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" />
    </div>
    </div>
    <div id="liApproval" runat="server"><asp:Label ID="lblApprovalTab" runat="server" />
    <div id="tab4" runat="server">
        <table>
            <tr><td><asp:Label ID="lbl_IndicatesMandatoryFields4" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblApprovalCompany" runat="server" /></td><td><asp:DropDownList ID="ddlApprovalCompany" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="Select" /></asp:DropDownList></td></tr>
        </table>
        <div id="trPattern" runat="server">
            <table><tr><td><asp:Label ID="lbl_Pattern" runat="server" /></td><td><asp:RadioButton ID="rbtnYesPattern" runat="server" GroupName="rbtnPattern" /> <asp:RadioButton ID="rbtnNoPattern" runat="server" Checked="true" GroupName="rbtnPattern" /></td></tr></table>
        </div>
        <div id="trRoster" runat="server">
            <table><tr><td><asp:Label ID="lbl_Roster" runat="server" /></td><td><asp:RadioButton ID="rbtnYesRoster" runat="server" GroupName="rbtnRoster" /> <asp:RadioButton ID="rbtnNoRoster" runat="server" Checked="true" GroupName="rbtnRoster" /></td></tr></table>
        </div>
        <div id="trOTApproval" runat="server">
            <table><tr><td><asp:Label ID="lbl_OTApproval" runat="server" /></td><td><asp:RadioButton ID="rbtnYesOTApproval" runat="server" GroupName="rbtnOTApproval" /> <asp:RadioButton ID="rbtnNoOTApproval" runat="server" Checked="true" GroupName="rbtnOTApproval" /></td></tr></table>
        </div>
        <div id="trLeaveSanction" runat="server">
            <table><tr><td><asp:Label ID="lbl_LeaveSanction" runat="server" /></td><td><asp:RadioButton ID="rbtnYesLeaveSanction" runat="server" GroupName="rbtnLeaveSanction" /> <asp:RadioButton ID="rbtnNoLeaveSanction" runat="server" Checked="true" GroupName="rbtnLeaveSanction" /></td></tr></table>
        </div>
        <div id="trPermissionSanction" runat="server">
            <table><tr><td><asp:Label ID="lbl_PermissionSanction" runat="server" /></td><td><asp:RadioButton ID="rbtnYesPermissionSanction" runat="server" GroupName="rbtnPermissionSanction" /> <asp:RadioButton ID="rbtnNoPermissionSanction" runat="server" Checked="true" GroupName="rbtnPermissionSanction" /></td></tr></table>
        </div>
        <div id="trOnDutyEntry" runat="server">
            <table><tr><td><asp:Label ID="lbl_OnDutyEntry" runat="server" /></td><td><asp:RadioButton ID="rbtnYesOnDutyEntry" runat="server" GroupName="rbtnOnDutyEntry" /> <asp:RadioButton ID="rbtnNoOnDutyEntry" runat="server" Checked="true" GroupName="rbtnOnDutyEntry" /></td></tr></table>
        </div>
        <div id="trManualEntry" runat="server">
            <table><tr><td><asp:Label ID="lbl_ManualEntry" runat="server" /></td><td><asp:RadioButton ID="rbtnYesManualEntry" runat="server" GroupName="rbtnManualEntry" /> <asp:RadioButton ID="rbtnNoManualEntry" runat="server" Checked="true" GroupName="rbtnManualEntry" /></td></tr></table>
        </div>
        <div id="trApproval" runat="server">
            <table><tr><td><asp:Label ID="lblApproval" runat="server" /></td><td><asp:RadioButton ID="rbtnYesApproval" runat="server" GroupName="rbtnApproval" /> <asp:RadioButton ID="rbtnNoApproval" runat="server" Checked="true" GroupName="rbtnApproval" /></td></tr></table>
        </div>
        <div id="divWebclockInOut" runat="server">
            <table><tr><td><asp:Label ID="lblwebClockInOut" runat="server" /></td><td><asp:RadioButton ID="rbtnwebclkYes" runat="server" Text="Yes" Checked="true" GroupName="rbtnwebclk" /> <asp:RadioButton ID="rbtnwebclkNo" runat="server" Text="No" GroupName="rbtnwebclk" /></td></tr></table>
        </div>
        <table><tr><td></td><td><asp:RadioButton ID="rbtnYesShiftApproval" runat="server" Text="Yes" Checked="true" GroupName="rbtnShiftApproval" /> <asp:RadioButton ID="rbtnNoShiftApproval" runat="server" Text="No" GroupName="rbtnShiftApproval" /></td></tr></table>
        <asp:LinkButton ID="btnSaveApprovalSet" runat="server" OnClick="btnSaveApprovalSet_Click" />
    </div>
    </div>
    <div id="liMyPref" runat="server"><asp:Label ID="lblMyPrefTab" runat="server" />
    <div id="tab5" runat="server">
        <table>
            <tr><td><asp:Label ID="lbl_IndicatesMandatoryFields5" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_HeaderDateandTimeFormat" runat="server" /></td><td><asp:RadioButton ID="rbtnddmmyyyy" runat="server" Text="dd/MM/yyyy" GroupName="df" /> <asp:RadioButton ID="rbtnmmddyyyy" runat="server" Text="MM/dd/yyyy" GroupName="df" /> <asp:RadioButton ID="rbtnddmmmyy" runat="server" Text="dd-MMM-yyyy" Checked="true" GroupName="df" /></td></tr>
            <tr><td></td><td><asp:RadioButton ID="rbtnHHmmss" runat="server" Text="HH:mm:ss" Checked="true" GroupName="tf" /> <asp:RadioButton ID="rbtnhhmmsstt" runat="server" Text="hh:mm:ss tt" GroupName="tf" /></td></tr>
            <tr><td></td><td><asp:RadioButtonList ID="rbtDomain" runat="server"><asp:ListItem Value="1" Text="Yes" /><asp:ListItem Value="0" Text="No" Selected="True" /></asp:RadioButtonList></td></tr>
            <tr><td><asp:Label ID="lblDomain" runat="server" /></td><td><asp:TextBox ID="txt_DomainName" runat="server" /></td></tr>
            <tr><td></td><td><asp:TextBox ID="txt_AdminUserName" runat="server" /></td></tr>
            <tr><td></td><td><asp:TextBox ID="txt_AdminPassword" runat="server" TextMode="Password" /> <asp:LinkButton ID="lnhbtnTestDomain" runat="server" OnClick="lnhbtnTestDomain_Click" /></td></tr>
            <tr><td><asp:Label ID="lbl_Branding" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_CusLogo" runat="server" /></td><td><asp:FileUpload ID="fp_Upload" runat="server" /> <asp:LinkButton ID="btn_Delete" runat="server" OnClick="btn_Delete_Click" /></td></tr>
        </table>
        <asp:LinkButton ID="lnkbtnmyReferences" runat="server" OnClick="lnkbtnmyReferences_Click" />
    </div>
    </div>
    <div id="liMailConfig" runat="server"><asp:Label ID="lblMailTab" runat="server" />
    <div id="tab6" runat="server">
        <table>
            <tr><td><asp:Label ID="lbl_IndicatesMandatoryFields6" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblEmailSettingsConfig" runat="server" /></td><td><asp:CheckBox ID="chkboxIsRequired" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblMailId" runat="server" /></td><td><asp:TextBox ID="txtMailId" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblServerIP" runat="server" /></td><td><asp:TextBox ID="txtIPAddress" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblSMTPPort" runat="server" /></td><td><asp:TextBox ID="txtSMTPPort" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblSSLEnable" runat="server" /></td><td><asp:RadioButton ID="rbtnSSLYes" runat="server" GroupName="rbtnSSL" /> <asp:RadioButton ID="rbtnSSLNo" runat="server" Checked="true" GroupName="rbtnSSL" /></td></tr>
            <tr><td><asp:Label ID="lblAuthentication" runat="server" /></td><td><asp:RadioButton ID="rbtnAuthenticationYes" runat="server" GroupName="rbtnAuthentication" onclick="AuthenticateUserEnableDisable(1);" /> <asp:RadioButton ID="rbtnAuthenticationNo" runat="server" Checked="true" GroupName="rbtnAuthentication" onclick="AuthenticateUserEnableDisable(0);" /></td></tr>
            <tr><td><asp:Label ID="lblUserName" runat="server" /></td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblPassword" runat="server" /></td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
        </table>
        <asp:LinkButton ID="lnkMailConfig" runat="server" OnClick="lnkMailConfig_Click" />
        <table>
            <tr><td><asp:Label ID="Label11" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_EmailIDTest" runat="server" /></td><td><asp:TextBox ID="txtEmailIDTest" runat="server" /></td></tr>
        </table>
        <asp:Label ID="mailSendingmethod" runat="server" />
        <asp:LinkButton ID="lnkTestEmail" runat="server" OnClick="lnkTestEmail_Click" />
    </div>
    </div>
    <asp:Label ID="lblPayrollTab" runat="server" />
    <table>
        <tr><td><asp:Label ID="lbl_Man" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lbl_PayrollHeading" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblCompany3" runat="server" /></td><td><asp:DropDownList ID="ddlComapanyPayroll" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="Select" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblDearnessAllowance" runat="server" /></td><td><asp:TextBox ID="txtDAllowance" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblHRAMeto" runat="server" /></td><td><asp:TextBox ID="txtPayrolHRAMetro" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblHRANonMetro" runat="server" /></td><td><asp:TextBox ID="txtPayrolHRANonMetro" runat="server" /></td></tr>
        <tr><td><asp:RadioButton ID="rbtn_MedicalAmount" runat="server" Text="Amount" Checked="true" GroupName="med" /></td><td><asp:TextBox ID="txt_MedicalAmount" runat="server" /></td></tr>
        <tr><td><asp:RadioButton ID="rbtn_MedicalPercentage" runat="server" Text="Percentage" GroupName="med" /></td><td><asp:TextBox ID="txt_MedicalPercentage" runat="server" /></td></tr>
        <tr><td><asp:RadioButton ID="rbtn_Amount" runat="server" Text="Amount" Checked="true" GroupName="ced" /></td><td><asp:TextBox ID="txt_CEdAmount" runat="server" /></td></tr>
        <tr><td><asp:RadioButton ID="rbtn_Percentage" runat="server" Text="Percentage" GroupName="ced" /></td><td><asp:TextBox ID="txt_CEdPercentage" runat="server" /></td></tr>
    </table>
    <asp:LinkButton ID="btnSavePayroll" runat="server" OnClick="btnSavePayroll_Click" Text="Save" />
    <table>
        <tr><td></td><td><asp:TextBox ID="txtboxApiUrl" runat="server" /></td></tr>
        <tr><td></td><td><asp:TextBox ID="txtboxApiUserName" runat="server" /></td></tr>
        <tr><td></td><td><asp:TextBox ID="txtboxApiPassword" runat="server" TextMode="Password" /></td></tr>
        <tr><td></td><td><asp:TextBox ID="txt_WhatAPPSID" runat="server" /></td></tr>
        <tr><td></td><td><asp:TextBox ID="txt_WhatsAPPAuthNumber" runat="server" /></td></tr>
        <tr><td></td><td><asp:TextBox ID="txt_WhatsAppNumber" runat="server" /></td></tr>
    </table>
    <asp:LinkButton ID="btn_ApIConfig" runat="server" OnClick="btn_ApIConfig_Click" Text="Save" />
    <asp:LinkButton ID="btn_WhatsAppIntegration" runat="server" OnClick="btn_WhatsAppIntegration_Click" Text="WhatsApp" />
    <script type="text/javascript">
        // The general tab's day counts: the week days from the start day to the end day, and the month days
        // from the start date to the end date (round the end of the week or month when the end comes first).
        function GetWeekCount() {
            var s = +document.getElementById('<%= ddlWeekStartDay.ClientID %>').value, e = +document.getElementById('<%= ddlWeekEndDay.ClientID %>').value;
            document.getElementById('spnWeekDayCount').innerHTML = ': ' + ((e - s + 7) % 7 + 1);
        }
        function GetMonthCount() {
            var s = +document.getElementById('<%= ddlMonthStrDate.ClientID %>').value, e = +document.getElementById('<%= ddlMonthEndDate.ClientID %>').value;
            document.getElementById('spnMonthDayCount').innerHTML = ': ' + ((e - s + 31) % 31 + 1);
        }
        // The approval, payroll and API tabs show what is stored, so that their saves keep it. The getters answer
        // "$"-separated values in the order of the boxes given, from the first on, or Fail (nothing stored: the
        // page's defaults), set as SetSetting sets them.
        function FillSettings(url, first, boxes) {
            var x = new XMLHttpRequest(); x.open('GET', url, false); x.send();
            var r = x.responseText.split('$');
            for (var i = 0; i < boxes.length; i++) SetSetting(boxes[i], r[0] == 'Fail' ? undefined : (r[first + i] || ''));
        }
        // GetApprovalDetails.aspx: Pattern, Roster, ManualEntry, LeaveSanction, ODEntry, PermissionSanction,
        // OTApproval, Approval, webClockInOut, ShiftRequisition (true/false).
        function LoadApprovalDetails() {
            FillSettings('GetApprovalDetails.aspx?CompanyID=' + document.getElementById('<%= ddlApprovalCompany.ClientID %>').value, 1,
                [['<%= rbtnYesPattern.ClientID %>', '<%= rbtnNoPattern.ClientID %>'], ['<%= rbtnYesRoster.ClientID %>', '<%= rbtnNoRoster.ClientID %>'],
                 ['<%= rbtnYesManualEntry.ClientID %>', '<%= rbtnNoManualEntry.ClientID %>'], ['<%= rbtnYesLeaveSanction.ClientID %>', '<%= rbtnNoLeaveSanction.ClientID %>'],
                 ['<%= rbtnYesOnDutyEntry.ClientID %>', '<%= rbtnNoOnDutyEntry.ClientID %>'], ['<%= rbtnYesPermissionSanction.ClientID %>', '<%= rbtnNoPermissionSanction.ClientID %>'],
                 ['<%= rbtnYesOTApproval.ClientID %>', '<%= rbtnNoOTApproval.ClientID %>'], ['<%= rbtnYesApproval.ClientID %>', '<%= rbtnNoApproval.ClientID %>'],
                 ['<%= rbtnwebclkYes.ClientID %>', '<%= rbtnwebclkNo.ClientID %>'], ['<%= rbtnYesShiftApproval.ClientID %>', '<%= rbtnNoShiftApproval.ClientID %>']]);
        }
        // GetPayrollDetails.aspx: CompanyId, DA, HRA metro, HRA non-metro, medical amount and percent, CEA amount
        // and percent, then the medical and CEA flags (1: by amount).
        function LoadPayrollDetails() {
            FillSettings('GetPayrollDetails.aspx?CompanyID=' + document.getElementById('<%= ddlComapanyPayroll.ClientID %>').value, 2,
                ['<%= txtDAllowance.ClientID %>', '<%= txtPayrolHRAMetro.ClientID %>', '<%= txtPayrolHRANonMetro.ClientID %>', '<%= txt_MedicalAmount.ClientID %>',
                 '<%= txt_MedicalPercentage.ClientID %>', '<%= txt_CEdAmount.ClientID %>', '<%= txt_CEdPercentage.ClientID %>',
                 ['<%= rbtn_MedicalAmount.ClientID %>', '<%= rbtn_MedicalPercentage.ClientID %>'], ['<%= rbtn_Amount.ClientID %>', '<%= rbtn_Percentage.ClientID %>']]);
        }
        // GetAPIDetails.aspx: API URL, user name, password, employee sync (1/0), WhatsApp SID, token and number.
        function LoadAPIDetails() {
            FillSettings('GetAPIDetails.aspx', 1, ['<%= txtboxApiUrl.ClientID %>', '<%= txtboxApiUserName.ClientID %>', '<%= txtboxApiPassword.ClientID %>',
                ['<%= rbtnYes.ClientID %>', '<%= rbtnNo.ClientID %>'], '<%= txt_WhatAPPSID.ClientID %>', '<%= txt_WhatsAPPAuthNumber.ClientID %>', '<%= txt_WhatsAppNumber.ClientID %>']);
        }
        document.getElementById('<%= ddlApprovalCompany.ClientID %>').addEventListener('change', LoadApprovalDetails);
        document.getElementById('<%= ddlComapanyPayroll.ClientID %>').addEventListener('change', LoadPayrollDetails);
        document.getElementById('<%= ddlWeekStartDay.ClientID %>').addEventListener('change', GetWeekCount);
        document.getElementById('<%= ddlWeekEndDay.ClientID %>').addEventListener('change', GetWeekCount);
        document.getElementById('<%= ddlMonthStrDate.ClientID %>').addEventListener('change', GetMonthCount);
        document.getElementById('<%= ddlMonthEndDate.ClientID %>').addEventListener('change', GetMonthCount);
        LoadAPIDetails();
    </script>
</asp:Content>
