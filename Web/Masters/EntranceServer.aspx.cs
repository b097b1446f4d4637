/*
 * Records a new reader choice for one entry or exit terminal list in a DataSet kept in session.
 * Page_Load reads type, ddlno and newvalue from the query string and sends "In" to the
 * in-terminals set and "Out" to the out-terminals set. Any other type, or a missing parameter,
 * changes nothing. The response is cleared and ended, so the caller gets an empty body.
 */
using System;
using System.Data;

public class Masters_EntranceServer : Base.BasePage
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        Response.Clear();

        if ((Request.QueryString["newvalue"] != null) && ((Request.QueryString["ddlno"] != null)) && Request.QueryString["type"] != null)
        {
            string strType = Request.QueryString["type"].ToString();
            if (strType == "In")
            {
                // Convert.ToInt32 throws a FormatException if ddlno or newvalue is not numeric.
                UpdateEntranceInDetails(Convert.ToInt32(Request.QueryString["ddlno"].ToString()), Convert.ToInt32(Request.QueryString["newvalue"].ToString()));
            }
            else if (strType == "Out")
            {
                UpdateEntranceOutDetails(Convert.ToInt32(Request.QueryString["ddlno"].ToString()), Convert.ToInt32(Request.QueryString["newvalue"].ToString()));
            }
        }


        Response.End();
    }
    private void UpdateEntranceInDetails(int  ddlno,int  newvalue)
    {
        DataSet DSIn = new DataSet();
        // The new DataSet above is replaced at once, so the session entry must already hold a
        // DataSet.
        DSIn =(DataSet) Session["ds_InTerminals"];

        // ddlno is the 1-based number of the terminal list that changed.
        DataRow dr = DSIn.Tables[0].Rows[ddlno - 1];
        {
            dr["Reader_Id"] = newvalue;
        }


        Session["ds_InTerminals"] = DSIn; 
    }


    private void UpdateEntranceOutDetails(int ddlno, int newvalue)
    {
        DataSet DSIn = new DataSet();
        DSIn =(DataSet)Session["ds_OutTerminals"];

        // For example, ddlno 3 updates the row at index 2.
        DataRow dr = DSIn.Tables[0].Rows[ddlno - 1];
        {
            dr["Reader_Id"] = newvalue;
        }


        Session["ds_OutTerminals"] = DSIn; 
    }
}
