/*
 * Looks up the employee whose code comes in the query string, scoped by the session's user group
 * and EmpAutoID, and stages that one employee as the current user's working row in the
 * shift-allocation tables. On a match it stores the staged details and selection flags in session
 * and sends back the session ID as the whole response. On no match it clears the staging and sends
 * back "Invalid EmployeeCode". Nothing else is rendered.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;
using System.Web.Configuration;
using System.Resources;
using Belretec.Linq;
using TimeWatch.Global;
using System.Data.SqlClient;



public partial class Transactions_EmpShiftSingle : Base.BasePage
{
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Holds the response text; every branch of loadEmployeeDetails sets it.
    /// </summary>
    string strSessionID;
    cls_Common objCommon = new cls_Common();
    ShiftAllocationEvendata objShiftAllocation = new ShiftAllocationEvendata();
    string EmployeeCode = "";
    int intLeave, intpermission,intOnduty;
    protected override void Page_Load(Object sender, EventArgs e)
    {
        GC.Collect();
        base.Page_Load(sender, e);
        string theCurCulture = Convert.ToString(Session["Session_ActiveLanguage"]);

        rm = new ResourceManager(theCurCulture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        if (Request.QueryString["EmployeeCodeID"] != null)
        {
            EmployeeCode = Convert.ToString(Request.QueryString["EmployeeCodeID"]);
        }
        // Must run before the write below, because it is what sets strSessionID.
        loadEmployeeDetails();
    Response.Write(strSessionID);
    // Ends the request here so the client receives only the plain text written above.
    Response.End();
}
    private void loadEmployeeDetails()
    {

        DataSet AssignEmployees = new DataSet();
        AssignEmployees = objShiftAllocation.GetEmployeeUsingCode(EmployeeCode, Convert.ToString(Session["UserGroupName"]), Convert.ToInt32(Session["EmpAutoID"]));
        if (AssignEmployees.Tables.Count > 0)
        {
            if (AssignEmployees.Tables[0].Rows.Count > 0)
            {
                int ID = 0;
                string Code = "";
                string EmpName = "";
                int parentLevelID = 0;
                // Only the first matching row is used; any further matches are ignored.
                ID = Convert.ToInt32(AssignEmployees.Tables[0].Rows[0]["Employee_ID"]);
                Code = Convert.ToString(AssignEmployees.Tables[0].Rows[0]["Employee_Code_Id"]);
                EmpName = Convert.ToString(AssignEmployees.Tables[0].Rows[0]["EmployeeName"]);
                parentLevelID = Convert.ToInt32(AssignEmployees.Tables[0].Rows[0]["parentLevelID"]);
                // Deleting before inserting leaves exactly one staged employee under this
                // EmpAutoID, even when the call repeats.
                objShiftAllocation.DeleteEmpShiftDetails(Convert.ToInt32(Session["EmpAutoID"]));
                objShiftAllocation.InsertEmpDetails(ID, Code, EmpName, Convert.ToInt32(Session["EmpAutoID"]));
                DataSet EmpDetails = new DataSet();
                EmpDetails = objShiftAllocation.SelectEmployeeDetails(Convert.ToInt32(Session["EmpAutoID"]));
                // The staged rows are read back and cached in session so later requests in this
                // session can use them without another query.
                Session["EmpDetails"] = EmpDetails;
                Session["CheckRecordsAddInPopUP"] = "TEst";
                Session["ISSingleorMultiple"] = "IsSingle";
                Session["DataAddedby"] = "IsSingle";
                Session["currentSession"] = Convert.ToString(parentLevelID);
               
                strSessionID = Convert.ToString (Session.SessionID);
            }
            else
            {
                // Clearing here too keeps an employee staged by an earlier call from surviving a
                // failed lookup.
                objShiftAllocation.DeleteEmpShiftDetails(Convert.ToInt32(Session["EmpAutoID"]));
                strSessionID = "Invalid EmployeeCode";
                Session["CheckRecordsAddInPopUP"] = "TEst";
                Session["DataAddedby"] = "IsSingle";
                Session["ISSingleorMultiple"] = "IsSingle";
            }
        }
        else
        {
            objShiftAllocation.DeleteEmpShiftDetails(Convert.ToInt32(Session["EmpAutoID"]));
            strSessionID = "Invalid EmployeeCode";
            Session["CheckRecordsAddInPopUP"] = "TEst";
            Session["DataAddedby"] = "IsSingle";
            Session["ISSingleorMultiple"] = "IsSingle";
        }
    }
}
