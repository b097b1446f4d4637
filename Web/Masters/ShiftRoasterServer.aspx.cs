/*
 * Serves a client request with no page output: when the query string carries both ddlno and
 * newvalue, it writes newvalue into the PatternN column of every row of the roster DataSet kept in
 * session under RoasterDetails.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Masters_ShiftRoasterServer : Base.BasePage
{
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Clearing before the work and calling Response.End after it keep the response empty, and
        // Response.End also stops any further page processing.
        Response.Clear();
        if (Request.QueryString["newvalue"] != null && Request.QueryString["ddlno"] != null )
        {
            UpdateShiftRoaster(Convert.ToInt32(Request.QueryString["ddlno"].ToString()), Convert.ToInt32(Request.QueryString["newvalue"].ToString()));
        }

        Response.End();
    }

    private void UpdateShiftRoaster(int ddlno, int newvalue)
    {
        DataSet dsRosterDetails = new DataSet();
        dsRosterDetails = (DataSet)(Session["RoasterDetails"]);
        // Example: ddlno=2 and newvalue=5 set column Pattern2 to 5 on every row of the first
        // table, so the session DataSet and that column must already exist.
        string Patt = "Pattern" + ddlno;
        foreach (DataRow dr in dsRosterDetails.Tables[0].Rows)
        {
            dr[Patt] = newvalue;
        }
        Session["RoasterDetails"] = dsRosterDetails;
    }
}
