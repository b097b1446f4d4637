/*
 * Answers a lookup request driven by two query-string values, and acts only on the first request,
 * not on postbacks. The emp value decides which session slot receives the ID: 1 stores it as
 * Designation, clears Reporting and LeaveSanc, and replies with the reporting-person rows as raw
 * XML. 2 and 3 store it as Reporting or LeaveSanc and change nothing else.
 */
using System;
using System.Data;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


public partial class Masters_AuthorityRemote : Base.BasePage
{

    EmployeeEventData objEmployee = new EmployeeEventData();

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!IsPostBack)
        {

            // Missing, empty or "Select" values skip all work, so a dropdown placeholder sets no
            // session value.
            if (Request.QueryString["ID"] != null && Request.QueryString["ID"] != ""
                 && Request.QueryString["emp"] != null && Request.QueryString["emp"] != ""
                && Request.QueryString["ID"] != "Select" && Request.QueryString["emp"] != "Select")
            {
                int deptId = Convert.ToInt32(Request.QueryString["ID"]);
                int empdetails = Convert.ToInt32(Request.QueryString["emp"]);

                if (empdetails == 1)
                {
                    Session["Designation"] = deptId;
                    Session["Reporting"] = null;
                    Session["LeaveSanc"] = null;
                    getData(deptId);
                }
                if (empdetails == 2)
                {
                    Session["Reporting"] = deptId;

                }
                if (empdetails == 3)
                {
                    Session["LeaveSanc"] = deptId;

                }


            }

        }


    }

    private void getData(int TitleID)
    {

        DataSet ds = new DataSet();

        ds = objEmployee.SelectReportingPerson(TitleID);

        // With no rows nothing is written, and the page's normal markup is returned instead of
        // XML.
        if (ds.Tables[0].Rows.Count > 0)
        {
            Response.Clear();
            Response.ContentType = "text/xml";
            Response.Write(ds.GetXml());
            Response.End();
            ds.Dispose();
        }



    }

}
