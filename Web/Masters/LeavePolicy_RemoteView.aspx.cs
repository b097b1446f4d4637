/*
 * Writes an HTML fragment listing one employee's leave policies straight to the response, in place
 * of the page's own markup. Page_Load runs this only when a non-empty EmpID is in the query
 * string, after it sets up the language resources and culture that GenerateControls uses for the
 * policy caption. GenerateControls runs two queries: one gives a policy name with formatted
 * from/to dates per row, and the other gives leave-type allowances grouped into one table per
 * Emp_LeavePolicyId. Response.End then stops the page so only the fragment is sent.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Base;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;

public partial class Masters_LeavePolicy_RemoteView : BasePage
{
    private EmployeeEventData objEmployee = new EmployeeEventData();

    System.Globalization.CultureInfo ci;
    System.Resources.ResourceManager rm;
    string source_Language;
    int EmpID;

    /// <summary>
    /// Profile property.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }

    /// <summary>
    /// ApplicationInstance property.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);      

        // Without EmpID nothing is written and the page renders normally; a non-numeric EmpID
        // makes Convert.ToInt32 throw.
        if (Request.QueryString["EmpID"] != null && Request.QueryString["EmpID"] != "")
        {
            EmpID = Convert.ToInt32(Request.QueryString["EmpID"].ToString());
            source_Language = System.Convert.ToString(Session["Session_ActiveLanguage"]);
            // The resource base name comes from the session language and is looked up in
            // App_GlobalResources; GenerateControls reads Caption_Policy through it.
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            GenerateControls();
        }
    }
    private void GenerateControls()
    {
        // Clearing the buffer makes the fragment the whole response body.
        Response.Clear();
        DataSet ds = new DataSet();
        ds = objEmployee.select_EmpLeavepolicyDetails(EmpID);
        string htmlcls_Leave = "";

        htmlcls_Leave += "<div id='tbl_LeavePolicy'>";
        
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            // The date text is parsed, then reformatted with the session's MDateFormat pattern, so
            // the session must hold one.
            string fromDate = Convert.ToDateTime(dr["FromDate"].ToString()).ToString(Session["MDateFormat"].ToString());

            string toDate = Convert.ToDateTime(dr["ToDate"].ToString()).ToString(Session["MDateFormat"].ToString());

            htmlcls_Leave += "<div class='row form-group'><div class='col-md-2'>" + HttpUtility.HtmlEncode(Convert.ToString(dr["PolicyName"])) + "</div>";

            htmlcls_Leave += "<div class='col-md-3'><label class='form-control'>" + fromDate + "</label></div>";

            htmlcls_Leave += "<div class='col-md-3'><label class='form-control'>" + toDate + "</label></div></div>";

        }

        htmlcls_Leave += "</div>";
        ds.Dispose();

        #region [For control 2]

        DataSet ds1 = new DataSet();
        ds1 = objEmployee.select_EmpLeavepolicyLeaveDetails(EmpID);

        htmlcls_Leave += "<div id='div_LeavePolicydetails'><table id='tbl_LeavePolicydetails'class='table das-table1 TableWidth1'>";

        // empLPolID holds the policy id of the open table, and 0 means no table has a header yet.
        // coulmcount is the row count over all policies, so every header spans that many columns.
        int empLPolID = 0; int coulmcount = ds1.Tables[0].Rows.Count;
        foreach (DataRow dr in ds1.Tables[0].Rows)
        {
            if (empLPolID == 0)
            {
                htmlcls_Leave += "<tr><th class='empheader pull-left-button' colspan=" + coulmcount + " style='padding:5px 10px 0px 10px'><label>" + rm.GetString("Caption_Policy",ci) + "</label> : <b>" + HttpUtility.HtmlEncode(Convert.ToString(dr["PolicyName"])) + "</b></th></tr><tr>";
            }
            // A new table starts only when the id differs from the previous row's, so each
            // policy's rows must arrive together. Rows with ids 7, 7, 9 give one table with two
            // cells, then a table with id tbl_LeavePolicydetails7 headed by policy 9.
            if (empLPolID != 0 && empLPolID != Convert.ToInt32(dr["Emp_LeavePolicyId"]))
            {
                htmlcls_Leave += "</tr></table><br/><table id='tbl_LeavePolicydetails" + empLPolID + "' class='table das-table1 TableWidth1'><tr><th class='empheader pull-left-button' colspan=" + coulmcount + " style='padding:5px 10px 0px 10px'><label>" + rm.GetString("Caption_Policy",ci) + "</label> : <b>" + HttpUtility.HtmlEncode(Convert.ToString(dr["PolicyName"])) + "</b></th></tr><tr>";

            }
            if (empLPolID == 0 || empLPolID != Convert.ToInt32(dr["Emp_LeavePolicyId"]))
            {
                empLPolID = Convert.ToInt32(dr["Emp_LeavePolicyId"]);  
            }

            // Each leave type becomes one cell, with its name in bold above its day count, and all
            // cells of a policy share a single row.
            htmlcls_Leave += "<td><b>" + HttpUtility.HtmlEncode(Convert.ToString(dr["LeaveType"])) + "</b><br>";
            htmlcls_Leave += "<br>" + HttpUtility.HtmlEncode(Convert.ToString(dr["No_Of_Days"])) + "</td>";

        }

        htmlcls_Leave += "</tr></table></div><br>";

        #endregion
           
        Response.Write(htmlcls_Leave);
        Response.End();
    
    }
    #region WEB CONTROLS
    protected HtmlForm form1;
    #endregion
}
