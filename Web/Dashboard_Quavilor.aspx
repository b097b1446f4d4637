<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Dashboard_Quavilor.aspx.cs" Inherits="Dashboard_Quavilor" MasterPageFile="~/App_Master/TimeCheck.master" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.XtraCharts.Web" TagPrefix="dxchartsui" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <asp:HiddenField ID="Hidden1" runat="server" />
    <div>
        <asp:CheckBox ID="chkboxDaily" runat="server" Checked="true" Text="Daily" /> <asp:CheckBox ID="chkboxPresent" runat="server" Checked="true" Text="Present" />
        <asp:CheckBox ID="chkboxWeekly" runat="server" Checked="true" Text="Weekly" /> <asp:CheckBox ID="chkboxQuarterly" runat="server" Checked="true" Text="Quarterly" />
        <asp:CheckBox ID="chkboxAbsent" runat="server" Checked="true" Text="Absent" />
    </div>
    <h4>Daily deviation</h4>
    <asp:TextBox ID="txtFromdate1" runat="server" /> <asp:TextBox ID="txtFromdate2" runat="server" /> <asp:TextBox ID="txtEmployeeID_Daily" runat="server" />
    <asp:Button ID="btnDailyDeviation" runat="server" Text="Search" OnClick="btnDailyDeviation_Click" /> <asp:Button ID="btnDailyDeviationExport" runat="server" Text="Export" OnClick="btnDailyDeviationExport_Click" />
    <dxchartsui:WebChartControl ID="devxChart_DailyDeviation" runat="server" />
    <h4>Today blocked &amp; active employees</h4>
    <asp:TextBox ID="txtEmployeeID_Blocked" runat="server" />
    <asp:Button ID="btnBlockedsearch" runat="server" Text="Search" OnClick="btnBlockedsearch_Click" /> <asp:Button ID="btnBlockedExport" runat="server" Text="Export" OnClick="btnBlockedExport_Click" />
    <dxchartsui:WebChartControl ID="devxChart_Blocked" runat="server" />
    <h4>Weekly deviation</h4>
    <asp:TextBox ID="txtFromdate3" runat="server" /> <asp:TextBox ID="txtFromdate4" runat="server" /> <asp:TextBox ID="txtEmployeeID_Weekly" runat="server" />
    <asp:CheckBox ID="chkbox_Weekly_Daily" runat="server" Checked="true" Text="Daily" /> <asp:CheckBox ID="chkbox_Weekly_Present" runat="server" Checked="true" Text="Present" />
    <asp:CheckBox ID="chkbox_Weekly_Absent" runat="server" Checked="true" Text="Absent" /> <asp:CheckBox ID="chkbox_Weekly_Weekly" runat="server" Checked="true" Text="Weekly" />
    <asp:Button ID="btnWeekSearch" runat="server" Text="Search" OnClick="btnWeekSearch_Click" /> <asp:Button ID="btnWeekExport" runat="server" Text="Export" OnClick="btnWeekExport_Click" />
    <dxchartsui:WebChartControl ID="devxBarChar_Weekly_DailyDeviation" runat="server" OnCustomDrawSeriesPoint="devxBarChar_Weekly_DailyDeviation_CustomDrawSeriesPoint" />
    <dxchartsui:WebChartControl ID="devxBarChar_Weekly_Present" runat="server" />
    <dxchartsui:WebChartControl ID="devxBarChar_Weekly_Absent" runat="server" />
    <dxchartsui:WebChartControl ID="devxBarChar_Weekly_Weekly" runat="server" />
    <h4>Monthly deviation</h4>
    <asp:DropDownList ID="ddlStartYear" runat="server" /> <asp:TextBox ID="txtEmployeeID_Monthly" runat="server" />
    <asp:CheckBox ID="chkboxMonth_Daily" runat="server" Checked="true" Text="Daily" /> <asp:CheckBox ID="chkboxMonth_Present" runat="server" Checked="true" Text="Present" />
    <asp:CheckBox ID="chkboxMonth_Absent" runat="server" Checked="true" Text="Absent" /> <asp:CheckBox ID="chkboxMonth_Weekly" runat="server" Checked="true" Text="Weekly" />
    <asp:Button ID="btnMonthSearch" runat="server" Text="Search" OnClick="btnMonthSearch_Click" /> <asp:Button ID="btnMonthExport" runat="server" Text="Export" OnClick="btnMonthExport_Click" />
    <dxchartsui:WebChartControl ID="devxChart_Monthly" runat="server" />
    <h4>Quarterly deviation</h4>
    <asp:Button ID="btnQuarterExport" runat="server" Text="Export" OnClick="btnQuarterExport_Click" />
    <dxchartsui:WebChartControl ID="devxChart_Quarterly" runat="server" />
    <h4>Expected attendance</h4>
    <asp:Button ID="btnExpectedExport" runat="server" Text="Export" OnClick="btnExpectedExport_Click" />
    <dxchartsui:WebChartControl ID="devxChart_Expected" runat="server" OnCustomDrawSeries="devxChart_Expected_CustomDrawSeries" />
</asp:Content>
