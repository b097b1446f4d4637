// Control fields of Dashboard_Quavilor.aspx (the first commit has no designer file for this page).

public partial class Dashboard_Quavilor
{
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.Button btnBlockedExport;
    protected global::System.Web.UI.WebControls.Button btnBlockedsearch;
    protected global::System.Web.UI.WebControls.Button btnDailyDeviation;
    protected global::System.Web.UI.WebControls.Button btnDailyDeviationExport;
    protected global::System.Web.UI.WebControls.Button btnExpectedExport;
    protected global::System.Web.UI.WebControls.Button btnMonthExport;
    protected global::System.Web.UI.WebControls.Button btnMonthSearch;
    protected global::System.Web.UI.WebControls.Button btnQuarterExport;
    protected global::System.Web.UI.WebControls.Button btnWeekExport;
    protected global::System.Web.UI.WebControls.Button btnWeekSearch;
    protected global::System.Web.UI.WebControls.CheckBox chkboxAbsent;
    protected global::System.Web.UI.WebControls.CheckBox chkboxDaily;
    protected global::System.Web.UI.WebControls.CheckBox chkboxMonth_Absent;
    protected global::System.Web.UI.WebControls.CheckBox chkboxMonth_Daily;
    protected global::System.Web.UI.WebControls.CheckBox chkboxMonth_Present;
    protected global::System.Web.UI.WebControls.CheckBox chkboxMonth_Weekly;
    protected global::System.Web.UI.WebControls.CheckBox chkboxPresent;
    protected global::System.Web.UI.WebControls.CheckBox chkboxQuarterly;
    protected global::System.Web.UI.WebControls.CheckBox chkboxWeekly;
    protected global::System.Web.UI.WebControls.CheckBox chkbox_Weekly_Absent;
    protected global::System.Web.UI.WebControls.CheckBox chkbox_Weekly_Daily;
    protected global::System.Web.UI.WebControls.CheckBox chkbox_Weekly_Present;
    protected global::System.Web.UI.WebControls.CheckBox chkbox_Weekly_Weekly;
    protected global::System.Web.UI.WebControls.DropDownList ddlStartYear;
    protected global::DevExpress.XtraCharts.Web.WebChartControl devxBarChar_Weekly_Absent;
    protected global::DevExpress.XtraCharts.Web.WebChartControl devxBarChar_Weekly_DailyDeviation;
    protected global::DevExpress.XtraCharts.Web.WebChartControl devxBarChar_Weekly_Present;
    protected global::DevExpress.XtraCharts.Web.WebChartControl devxBarChar_Weekly_Weekly;
    protected global::DevExpress.XtraCharts.Web.WebChartControl devxChart_Blocked;
    protected global::DevExpress.XtraCharts.Web.WebChartControl devxChart_DailyDeviation;
    protected global::DevExpress.XtraCharts.Web.WebChartControl devxChart_Expected;
    protected global::DevExpress.XtraCharts.Web.WebChartControl devxChart_Monthly;
    protected global::DevExpress.XtraCharts.Web.WebChartControl devxChart_Quarterly;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeID_Blocked;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeID_Daily;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeID_Monthly;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeID_Weekly;
    protected global::System.Web.UI.WebControls.TextBox txtFromdate1;
    protected global::System.Web.UI.WebControls.TextBox txtFromdate2;
    protected global::System.Web.UI.WebControls.TextBox txtFromdate3;
    protected global::System.Web.UI.WebControls.TextBox txtFromdate4;
}
