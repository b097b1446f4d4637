<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TA_UI_Report_Graphical_View.aspx.cs" Inherits="Reports_TA_UI_Report_Graphical_View" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Graphical View</title>
    <link id="stylebootstrap" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefontawesome" runat="server" rel="stylesheet" type="text/css" />
    <link id="styleAdminLTE" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylecustom" runat="server" rel="stylesheet" type="text/css" />
    <link id="stylefonts" runat="server" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        // The series the feed returns: "label:value,label:value" (the absentees add "~" and their number).
        function parseSeries(text) {
            var parts = (text || '').split('~'), points = [];
            parts[0].split(',').forEach(function (p) {
                var i = p.lastIndexOf(':');
                if (i > 0) points.push({ label: p.substring(0, i), value: parseFloat(p.substring(i + 1)) || 0 });
            });
            return { points: points, total: parts.length > 1 ? parts[1] : '' };
        }
        function svgChart(s, kind) {
            var w = 60, h = 200, max = 1, out = '', sum = 0, x = 0, line = [];
            s.points.forEach(function (p) { if (p.value > max) max = p.value; sum += p.value; });
            s.points.forEach(function (p, i) {
                var bh = Math.round(p.value / max * (h - 40)), cx = i * w + w / 2;
                if (kind == 'column') out += '<rect x="' + (i * w + 8) + '" y="' + (h - 20 - bh) + '" width="' + (w - 16) + '" height="' + bh + '" fill="#3c8dbc"/>';
                else if (kind == 'spline') line.push(cx + ',' + (h - 20 - bh));
                else { var pw = sum ? Math.round(p.value / sum * 600) : 0; out += '<rect x="' + x + '" y="' + (kind == 'pie' ? 40 : 70) + '" width="' + pw + '" height="' + (kind == 'pie' ? 60 : 30) + '" fill="hsl(' + (i * 67 % 360) + ',60%,60%)"><title>' + p.label + ': ' + p.value + '</title></rect>'; x += pw; }
                if (kind == 'column' || kind == 'spline') {
                    out += '<text x="' + cx + '" y="' + (h - 24 - bh) + '" font-size="10" text-anchor="middle">' + p.value + '</text>';
                    out += '<text x="' + cx + '" y="' + (h - 6) + '" font-size="9" text-anchor="middle">' + p.label + '</text>';
                }
            });
            if (line.length) out += '<polyline fill="none" stroke="#3c8dbc" stroke-width="2" points="' + line.join(' ') + '"/>';
            return '<svg width="' + Math.max(s.points.length * w, 600) + '" height="' + h + '">' + out + '</svg>';
        }
        // Shows the chart the type list selects (0 spline, 1 column, 2 pie, 3 doughnut), drawn from the series.
        function drawGraphical(text) {
            var s = parseSeries(text), ids = ['SplineChart', 'CloumnChart', 'PieChart', 'DoughnutChart'], kinds = ['spline', 'column', 'pie', 'doughnut'];
            var sel = document.getElementById('ddlReportType'), pick = sel ? parseInt(sel.value, 10) || 0 : 0;
            ids.forEach(function (id, i) {
                var el = document.getElementById(id);
                if (!el) return;
                el.innerHTML = s.points.length ? svgChart(s, kinds[i]) : 'There is no record';
                el.style.display = i == pick ? 'block' : 'none';
            });
            document.getElementById('graphTotal').innerHTML = s.total;
        }
        function ajaxGetGraphicalReport(ReportName, dtFrom, dtTo, EmpName, empid, Level, EmpCategory, EmpType, ParentLevelId, UserGroupName,
            GradeLevel, SwipeCard, Designation, Gender, shft, ReportType, GradeLevel2, absentType, ReportHeaderName, MinExceptHours) {
            var q = { ReportName: ReportName, dtFrom: dtFrom, dtTo: dtTo, EmpName: EmpName, empid: empid, Level: Level, EmpCategory: EmpCategory,
                EmpType: EmpType, ParentLevelId: ParentLevelId, UserGroupName: UserGroupName, GradeLevel: GradeLevel, SwipeCard: SwipeCard,
                Designation: Designation, Gender: Gender, shft: shft, ReportType: ReportType, absentType: absentType, MinExceptHours: MinExceptHours };
            var url = 'GetGraphicalReportData.aspx?' + Object.keys(q).map(function (k) { return k + '=' + encodeURIComponent(q[k] == null ? '' : q[k]); }).join('&');
            document.getElementById('graphHeader').innerHTML = ReportHeaderName || ReportName;
            var x = new XMLHttpRequest();
            x.onload = function () { drawGraphical(x.responseText.indexOf('<') == 0 ? '' : x.responseText); };
            x.open('GET', url, true);
            x.send();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="graphHeader"></h3>
        <asp:DropDownList ID="ddlReportType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlReportType_SelectedIndexChanged" />
        <asp:Button ID="btnback" runat="server" Text="Back" OnClick="btnback_Click" />
        <span id="graphTotal"></span>
        <div id="SplineChart" runat="server"></div>
        <div id="CloumnChart" runat="server"></div>
        <div id="PieChart" runat="server"></div>
        <div id="DoughnutChart" runat="server"></div>
    </form>
</body>
</html>
