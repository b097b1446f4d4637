/*
 * Shows one day's attendance report in a grid that can be paged and sorted, and reveals the export
 * button once the report has been viewed. btn_View_Click loads the report and keeps its first
 * table in view state under AttendenceData. Paging and sorting later rebind from that stored copy
 * instead of querying again, so they depend on a view having run first on an earlier postback.
 */
using System;
using System.Data;
using System.Resources;
using System.Web.UI.WebControls;
public partial class Transactions_TA_UI_Transactions_Attendance_OracleExport : Base.BasePage
{
    #region DeclareVariables

    DataSet dsAttendanceData = new DataSet();
    AttendanceEntry AttEntry = new AttendanceEntry();
    DataTable dtForPagging = new DataTable();
    #endregion

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!IsPostBack)
        {
            txtFromDate.Text = "";

            if (Session["IDateFormat"] != null)
            {
                Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            }

        }
    }
    public void LoadGrid()
    {
        dsAttendanceData = AttEntry.SelectAttendanceReport(Convert.ToDateTime(txtFromDate.Text));
        grv_Attendence_OracleExport.DataSource = dsAttendanceData;
        // Page fields are rebuilt on every postback, so the table is kept in view state; the
        // paging and sorting handlers read it back from there.
        ViewState["AttendenceData"] = dsAttendanceData.Tables[0];
        grv_Attendence_OracleExport.DataBind();
    }
    protected void grv_Attendence_OracleExport_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        dtForPagging = ((DataTable)this.ViewState["AttendenceData"]);
        grv_Attendence_OracleExport.DataSource = dtForPagging;
        grv_Attendence_OracleExport.PageIndex = e.NewPageIndex;
        grv_Attendence_OracleExport.DataBind();
    }
    protected void grv_Attendence_OracleExport_Sorting(object sender, GridViewSortEventArgs e)
    {
        try
        {
            if (ViewState["AttendenceData"] != null)
            {
                string SortBy = e.SortExpression;
                // One direction flag is shared by all columns and flips on every click. Because
                // the stored default is Ascending, the first click on any column sorts DESC.
                if (gridviewsortdirection == SortDirection.Ascending)
                {
                    gridviewsortdirection = SortDirection.Descending;
                    sortgridview(SortBy, "DESC");
                }
                else
                {
                    gridviewsortdirection = SortDirection.Ascending;
                    sortgridview(SortBy, "ASC");
                }
            }
        }
        catch (Exception)
        {

        }
    }
    public SortDirection gridviewsortdirection
    {
        get
        {
            if (ViewState["sortdirection"] == null)
                ViewState["sortdirection"] = SortDirection.Ascending;

            return (SortDirection)ViewState["sortdirection"];
        }
        set { ViewState["sortdirection"] = value; }
    }
    public void sortgridview(string sortexpression, string direction)
    {
        DataTable dt = new DataTable();
        dt = ViewState["AttendenceData"] as DataTable;
        DataView dv = new DataView(dt);
        dv.Sort = sortexpression + " " + direction;
        // The sorted copy replaces the stored table, so later page changes keep showing rows in
        // this order.
        ViewState["AttendenceData"] = dv.ToTable();
        grv_Attendence_OracleExport.DataSource = dv;
        grv_Attendence_OracleExport.DataBind();
    }

    protected void btn_View_Click(object sender, EventArgs e)
    {
        LoadGrid();
        btnExportToOracle.Visible = true;
    }
}
