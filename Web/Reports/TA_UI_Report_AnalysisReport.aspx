<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_AnalysisReport.aspx.cs" Inherits="Reports_TA_UI_Report_AnalysisReport" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <script type="text/javascript">
        function MaxLengthh() { }
        function SetAlertMessages() { }
        function SetAlertCheckDate() { }
        function hv(id) { var e = document.getElementById('ctl00_BodyContentPH_' + id); return e ? e.value : ''; }
        // Plain SVG bars: one bar per value, its label under it.
        function drawBars(target, values, names, color) {
            var el = document.getElementById(target);
            if (!el) return;
            var v = (values || '').split(','), n = (names || '').split(','), w = 48, h = 160, max = 0, i, s = '';
            for (i = 0; i < v.length; i++) { v[i] = parseFloat(v[i]) || 0; if (v[i] > max) max = v[i]; }
            if (max == 0) max = 1;
            for (i = 0; i < v.length; i++) {
                if ((values || '') === '' || (i == v.length - 1 && v[i] === 0 && (n[i] || '') === '')) continue;
                var bh = Math.round(v[i] / max * (h - 30));
                s += '<rect x="' + (i * w + 4) + '" y="' + (h - 20 - bh) + '" width="' + (w - 8) + '" height="' + bh + '" fill="' + color + '"><title>' + (n[i] || '') + ': ' + v[i] + '</title></rect>';
                s += '<text x="' + (i * w + w / 2) + '" y="' + (h - 24 - bh) + '" font-size="10" text-anchor="middle">' + v[i] + '</text>';
                s += '<text x="' + (i * w + w / 2) + '" y="' + (h - 6) + '" font-size="9" text-anchor="middle">' + (n[i] || '').substring(0, 8) + '</text>';
            }
            el.innerHTML = '<svg width="' + Math.max(v.length * w, 100) + '" height="' + h + '">' + s + '</svg>';
        }
        var months = 'Jan,Feb,Mar,Apr,May,Jun,Jul,Aug,Sep,Oct,Nov,Dec';
        // The year's monthly figures (leave, late in, absent, early exit).
        function binddata() {
            $(function () {
                drawBars('chartLeave', hv('LblHdnLeave'), months, '#00cc71');
                drawBars('chartLate', hv('HdnLate'), months, '#ffb66c');
                drawBars('chartAbsent', hv('HdnAbsent'), months, '#ffaeae');
                drawBars('chartEarly', hv('HdnEarlyExit'), months, '#cb97e1');
                if (hv('HdnDepartmentName') !== '') AttendancebydeparmentChart(hv('HdnDailyMonthly') == '1' ? hv('HdnDepartmentDaily') : hv('HdnDeparmentMonth'), hv('HdnDepartmentName'));
            });
        }
        function AttendancebydeparmentChart(values, names) { drawBars('chartDepartment', values, names, '#83daf6'); }
        function AbsentbydeparmentChart(values, names) { drawBars('chartAbsentDepartment', values, names, '#ff7f7f'); }
        // Check-in buckets of a shift's day: before the shift, within the first and the second step, later, on leave.
        function EarlyOutChart() {
            drawBars('chartCheckIn', [hv('HdnBefore'), hv('HdnBetween1'), hv('HdnBetween2'), hv('hdnLateBeyondlimit'), hv('HdnLeaveEmployees')].join(','),
                '<' + hv('HdnCheckINCountBefore') + ',-' + hv('HdnCheckINCountBetween1') + ',-' + hv('HdnCheckINCountBetween2') + ',Later,Leave', '#3c8dbc');
        }
    </script>
    <h3><asp:Label ID="lbl_DashHeader" runat="server" /></h3>
    <asp:Label ID="lblDemo" runat="server" Visible="false" />
    <asp:HiddenField ID="Hidden1" runat="server" /><asp:HiddenField ID="Hidden2" runat="server" />
    <asp:HiddenField ID="hdAttendance" runat="server" /><asp:HiddenField ID="hdApproval" runat="server" /><asp:HiddenField ID="hdException" runat="server" />
    <asp:HiddenField ID="DllSelectYear" runat="server" /><asp:HiddenField ID="LblHdnLeave" runat="server" />
    <asp:HiddenField ID="HdnLate" runat="server" /><asp:HiddenField ID="HdnAbsent" runat="server" /><asp:HiddenField ID="HdnEarlyExit" runat="server" />
    <asp:HiddenField ID="HdnDepartmentDaily" runat="server" /><asp:HiddenField ID="HdnDeparmentMonth" runat="server" />
    <asp:HiddenField ID="HdnDepartmentName" runat="server" /><asp:HiddenField ID="HdnDailyMonthly" runat="server" />
    <asp:HiddenField ID="HdnCheckINCountBefore" runat="server" /><asp:HiddenField ID="HdnCheckINCountBetween1" runat="server" />
    <asp:HiddenField ID="HdnCheckINCountBetween2" runat="server" /><asp:HiddenField ID="HdnBefore" runat="server" />
    <asp:HiddenField ID="HdnBetween1" runat="server" /><asp:HiddenField ID="HdnBetween2" runat="server" />
    <asp:HiddenField ID="hdnLateBeyondlimit" runat="server" /><asp:HiddenField ID="HdnLeaveEmployees" runat="server" />
    <asp:HiddenField ID="HdnShiftDetails" runat="server" /><asp:HiddenField ID="HdnEarlyOutCount" runat="server" /><asp:HiddenField ID="HdnEarlyOutCount1" runat="server" />
    <iframe id="exportData" runat="server" style="display:none"></iframe>
    <table>
        <tr id="trLanding" runat="server"><td></td></tr>
        <tr id="trDashboard" runat="server"><td>
            <asp:Label ID="lblShiftDate" runat="server" /> <asp:TextBox ID="txtFrom" runat="server" /> <asp:Label ID="lbl_ToDate" runat="server" Visible="false" />
            <asp:DropDownList ID="DllYear" runat="server" OnSelectedIndexChanged="DllYear_SelectedIndexChanged"><asp:ListItem>-Select-</asp:ListItem></asp:DropDownList>
            Employee <asp:TextBox ID="txtEmployeeId" runat="server" />
            <asp:Button ID="btnGo" runat="server" OnClick="imgbtnSearch_Click" />
            <div>Leave <span id="chartLeave"></span> Late in <span id="chartLate"></span> Absent <span id="chartAbsent"></span> Early exit <span id="chartEarly"></span></div>
            <asp:GridView ID="grv_AnalysisYear" runat="server" AutoGenerateSelectButton="true" OnRowDataBound="grv_AnalysisYear_RowDataBound" OnSelectedIndexChanged="grv_AnalysisYear_SelectedIndexChanged" />
            <asp:GridView ID="grv_EmployeesLeaveDetail" runat="server" OnPageIndexChanging="grv_EmployeesLeaveDetail_PageIndexChanging" />
        </td></tr>
    </table>
    <div id="AttendanceCharts" runat="server">
        <asp:Label ID="lblCompany" runat="server" /> <asp:DropDownList ID="ddlCompany" runat="server" />
        <asp:RadioButton ID="rbtn_Daily" runat="server" GroupName="AttType" Text="Daily" Checked="true" AutoPostBack="true" OnCheckedChanged="rbtn_Daily_CheckedChanged" />
        <asp:RadioButton ID="rbtn_Monthly" runat="server" GroupName="AttType" Text="Monthly" AutoPostBack="true" OnCheckedChanged="rbtn_Daily_CheckedChanged" />
        <asp:TextBox ID="txtAttednaceFromDt" runat="server" />
        <asp:Button ID="btnAttendanceSearch" runat="server" Text="Search" OnClick="btnAttendanceSearch_Click" />
        <div id="chartDepartment"></div>
    </div>
    <div id="AbsentCharts" runat="server">
        <asp:Label ID="lblAbsentCompany" runat="server" /> <asp:DropDownList ID="ddlAbsentCompany" runat="server" />
        <asp:RadioButton ID="rbtnDaily1" runat="server" GroupName="AbsType" Text="Daily" Checked="true" />
        <asp:RadioButton ID="rbtnMonthly1" runat="server" GroupName="AbsType" Text="Monthly" />
        <asp:TextBox ID="txtAbsentFromDt" runat="server" />
        <asp:Button ID="btnAbsentSearch" runat="server" Text="Search" OnClick="btnAbsentSearch_Click" />
        <div id="chartAbsentDepartment"></div>
    </div>
    <div id="EarlyOutCharts" runat="server">
        <asp:DropDownList ID="ddlShiftName" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="">-Select-</asp:ListItem></asp:DropDownList>
        <asp:TextBox ID="txtlateandEarly" runat="server" />
        <asp:DropDownList ID="ddlShiftHours" runat="server"><asp:ListItem Value="">-Select-</asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem></asp:DropDownList>
        <asp:Button ID="btnShiftChart" runat="server" Text="Show" OnClick="btnShiftChart_Click" />
        <div id="chartCheckIn"></div>
    </div>
</asp:Content>
