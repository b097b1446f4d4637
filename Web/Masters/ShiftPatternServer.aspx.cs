/*
 * Sets one day's shift value across every row of the shift pattern kept in session, as asked by
 * query-string values, then ends the response so the caller gets an empty reply instead of page
 * markup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Masters_ShiftPatternServer : Base.BasePage
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // Discards any buffered output so nothing from the page reaches the caller.
        Response.Clear();

        if (Request.QueryString["newvalue"] != null && Request.QueryString["ddlno"] != null)
        {
            // Runs only when both values are present; a non-numeric value makes Convert.ToInt32
            // throw.
            UpdateShiftPattern(Convert.ToInt32(Request.QueryString["ddlno"].ToString()), Convert.ToInt32(Request.QueryString["newvalue"].ToString()));
        }
        Response.End();

    }

    private void UpdateShiftPattern(int ddlno, int newvalue)
    {
        DataSet ds = new DataSet();

        ds = (DataSet)Session["ds_Pattern"];
        // For example, ddlno 3 selects column "Day3_Shift", and every row in the first table
        // receives the same newvalue.
        string colname = "Day" + ddlno + "_Shift";
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            dr[colname] = newvalue;
        }
        Session["ds_Pattern"] = ds;

    }
}
