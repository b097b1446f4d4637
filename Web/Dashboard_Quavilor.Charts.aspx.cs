using System;
using System.Data;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Web;

public partial class Dashboard_Quavilor
{
    /// <summary>
    /// Fills the charts of the flag's section from the dashboard data (all of them for "A"): DD the
    /// daily deviation chart (table 1), WD the week's four charts (table 2, through getdatas), MD the
    /// monthly chart (table 3), QD the quarterly chart (table 5), BE the blocked chart (table 6), ED
    /// the expected chart (table 7). The day, week and month charts show a series for each kind
    /// asked (daily, present, absent, weekly).
    /// </summary>
    public void BindChartControls(string flag, string fromdate, string todate, string empCardNo, string loginEmpId, string userGroupName, int daily, int present, int weekly, int quarterly, int absent, int isExport, int selectedYear)
    {
        DataSet ds = this.getDashboardDatas(flag, fromdate, todate, empCardNo, loginEmpId, userGroupName, daily, present, weekly, quarterly, absent, isExport, selectedYear);
        bool all = flag == "A";
        if (all || flag == "DD")
        {
            BindKinds(devxChart_DailyDeviation, ds.Tables[1], daily, present, absent, 0);
        }
        if (all || flag == "WD")
        {
            getdatas(ds);
            if (daily == 0)
            {
                devxBarChar_Weekly_DailyDeviation.Series.Clear();
            }
            if (present == 1)
            {
                devxBarChar_Weekly_Present.Series.Add(BarSeries("Present", ds.Tables[2], "Present"));
            }
            if (absent == 1)
            {
                devxBarChar_Weekly_Absent.Series.Add(BarSeries("Absent", ds.Tables[2], "Absent"));
            }
            if (weekly == 1)
            {
                devxBarChar_Weekly_Weekly.Series.Add(BarSeries("Weekly deviation", ds.Tables[2], "WeeklyDeviation"));
            }
        }
        if (all || flag == "MD")
        {
            BindKinds(devxChart_Monthly, ds.Tables[3], daily, present, absent, weekly);
        }
        if (all || flag == "QD")
        {
            devxChart_Quarterly.Series.Clear();
            if (quarterly == 1)
            {
                devxChart_Quarterly.Series.Add(BarSeries("Quarterly OT", ds.Tables[5], "Value"));
            }
        }
        if (all || flag == "BE")
        {
            devxChart_Blocked.Series.Clear();
            devxChart_Blocked.Series.Add(BarSeries("Employees", ds.Tables[6], "Value"));
        }
        if (all || flag == "ED")
        {
            devxChart_Expected.Series.Clear();
            devxChart_Expected.Series.Add(BarSeries("Expected", ds.Tables[7], "Value"));
        }
    }

    /// <summary>A series for each kind asked, from the columns of a day or month chart table.</summary>
    private void BindKinds(WebChartControl chart, DataTable dt, int daily, int present, int absent, int weekly)
    {
        chart.Series.Clear();
        if (daily == 1) chart.Series.Add(BarSeries("Daily deviation", dt, "DailyDeviation"));
        if (present == 1) chart.Series.Add(BarSeries("Present", dt, "Present"));
        if (absent == 1) chart.Series.Add(BarSeries("Absent", dt, "Absent"));
        if (weekly == 1) chart.Series.Add(BarSeries("Weekly deviation", dt, "WeeklyDeviation"));
    }

    /// <summary>
    /// A bar series as getdatas builds one: a point per row, the value from the column given and the
    /// argument from Label without its first (ordering) character.
    /// </summary>
    private Series BarSeries(string name, DataTable dt, string column)
    {
        Series series = new Series(name, ViewType.Bar);
        (series.View as BarSeriesView).BarWidth = 0.25;
        series.ArgumentScaleType = ScaleType.Qualitative;
        series.ValueScaleType = ScaleType.Numerical;
        foreach (DataRow row in dt.Rows)
        {
            series.Points.Add(new SeriesPoint(Convert.ToString(row["Label"]).Substring(1), new object[] { row[column] }));
        }
        series.PointOptions.PointView = PointView.Values;
        series.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
        series.SeriesPointsSortingKey = SeriesPointKey.Argument;
        series.Label.Visible = true;
        series.PointOptions.Pattern = "{V:0}";
        return series;
    }
}
