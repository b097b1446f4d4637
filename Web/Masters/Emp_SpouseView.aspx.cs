/*
 * Serves one employee's spouse list as a bare HTML fragment rather than as a rendered page, on the
 * first request only. Page_Load reads EmpID from the query string, GetSpouseDetails fills the
 * spouse_name and spouse_DOB arrays plus the rows count, and GenerateControls turns them into
 * Bootstrap-style rows. GenerateControls then ends the response. The two calls must run in that
 * order, because GenerateControls only reads the shared fields that GetSpouseDetails sets. A
 * missing or empty EmpID gives a plain "Fail" body instead.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Text;

public partial class Masters_Emp_SpouseView : Base.BasePage
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    ResourceManager rm;
    CultureInfo ci;
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// Parallel arrays: index j in both comes from row j of the spouse result set.
    /// </summary>
    string[] spouse_name = new string[100];
    string[] spouse_DOB = new string[100];
    /// <summary>
    /// Set by GetSpouseDetails and read by GenerateControls; it stays 0 when empID is 0, which
    /// yields an empty wrapper div.
    /// </summary>
    int rows;
    int empID;

   
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string strlan=Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strlan, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        if (!IsPostBack)
        {
            // Both the null and empty cases fall to the "Fail" branch.
            if (Request.QueryString["EmpID"] != null && Request.QueryString["EmpID"] != "")
            {
                empID = Convert.ToInt32(Request.QueryString["EmpID"].ToString());
                GetSpouseDetails(empID);
                GenerateControls();
            }
            else
            {
                Response.Clear();
                Response.Write("Fail");
                Response.End();                
            }
        }
       
    }

    private void GetSpouseDetails(int empID)
    {


        // An empID of 0 skips the query entirely.
        if (empID != 0)
        {
            DataSet ds = new DataSet();
            ds = objEmployee.select_SpouseDetails(empID);
            
            rows = ds.Tables[0].Rows.Count;
            for (int j = 0; j < rows; j++)
            {

                spouse_name[j] = ds.Tables[0].Rows[j]["Name"].ToString();
                spouse_DOB[j] = ds.Tables[0].Rows[j]["DOB"].ToString();

            }

        }
    }
    private void GenerateControls()
    {
       
        Response.Clear();
        int rowcount = rows;
        StringBuilder htmlbuilder = new StringBuilder();
        htmlbuilder.Append("<div id=\"tbl_spouse\" style='color:#5D5D5D'>");

        for (int j = 0; j < rowcount; j++)
        {
            string DOB = "";
            // An empty DOB is shown as a blank label; otherwise it is parsed and re-formatted with
            // the session's MDateFormat pattern.
            if (spouse_DOB[j].ToString() != "")
            {
                DateTime dob = Convert.ToDateTime(spouse_DOB[j].ToString());
                DOB = dob.ToString(Session["MDateFormat"].ToString());
            }
            // The serial number is 1-based, so row 0 renders as caption + "1" + the name or DOB
            // suffix.
            int SlNo = j + 1;

            htmlbuilder.Append("<div class='row'>");
            // The name is HTML-encoded before insertion; the DOB is already a formatted date
            // string.
            htmlbuilder.Append("<div class='col-md-2'>" + rm.GetString("Caption_Spouse", ci) + SlNo + rm.GetString("OrgLevels_CompDetails_Name", ci) + "</div> <div class='col-md-3'> <label class='form-control'>" + HttpUtility.HtmlEncode(spouse_name[j].ToString()) + "</label>");
            htmlbuilder.Append("</div><div class='col-md-1'></div>");
            htmlbuilder.Append("<div class='col-md-2'>" + rm.GetString("Caption_Spouse", ci) + SlNo + rm.GetString("Caption_DOB", ci) + "</div> <div class='col-md-3'><label class='form-control'> " + DOB + "</label></div>");
            htmlbuilder.Append("</div>");


        }
        htmlbuilder.Append("</div>");
        Response.Write(htmlbuilder);
        // Ending here stops the normal page render, so the client receives only this fragment.
        Response.End();
    }
}
