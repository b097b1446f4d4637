/*
 * Writes the designation details of a level as raw XML. On first load a numeric ID from the query
 * string is taken, stored in the session as parentLevelId if none is set yet, and used to fetch a
 * DataSet whose XML becomes the whole response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

public partial class Masters_EmployeeRemote : Base.BasePage
{
    EmployeeEventData objEmployee = new EmployeeEventData();
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!IsPostBack)
        {
            // The ID must not be Select, empty or missing; any other non-numeric value makes
            // Convert.ToInt32 throw.
            if (Convert.ToString(Request.QueryString["ID"]) != "Select" && Convert.ToString(Request.QueryString["ID"]) != "" && Convert.ToString(Request.QueryString["ID"]) != null)
            {

                int intLevelID = Convert.ToInt32(Request.QueryString["ID"].ToString());
                // A missing session value converts to 0, so only the first ID seen in the session
                // is kept.
                if (Convert.ToInt32(Session["parentLevelId"]) == 0)
                {
                    Session["parentLevelId"] = intLevelID;
                }
                getData(intLevelID);
            }
        }
    }

    /// <summary>
    /// Writes the designation details of the given level as XML.
    /// </summary>
    private void getData(int LevelID)
    {

        DataSet dsDepartment = new DataSet();
        dsDepartment = objEmployee.select_Designationdetails(LevelID);
        // With no rows in the first table nothing is written and the page renders normally.
        if (dsDepartment.Tables[0].Rows.Count > 0)
        {

            Response.Clear();
            Response.ContentType = "text/xml";
            Response.Write(dsDepartment.GetXml());
            Response.End();
            dsDepartment.Dispose();
        }
    }
}
