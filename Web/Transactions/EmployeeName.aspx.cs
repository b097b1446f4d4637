/*
 * Answers a request for one employee's details with a plain-text reply instead of a rendered page.
 * Page_Load reads the employee code, level and origin from the query string, and turns the level
 * into a node set using the session's level rights. GetEmployeeName then runs a lookup scoped by
 * the signed-in user's session values. It writes the first matching row as comma-separated text
 * and stores a successive-days count in session state.
 */
#region Namespaces
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web;
using System.Web.Security;
using EL;
using BAL;
using System.Web.UI.HtmlControls;
using BusinessAccessLayer;
using BusinessEntity;
#endregion

public partial class Transactions_EmployeeName : Base.BasePage
{
    #region Variable(s)
    /// <summary>
    /// These hold the first row of the lookup result until it is written out.
    /// </summary>
    string EmpDesignation = "";
    string ReportingTo_Name = "";
    string LeaveApproval_Name = "";
    string DepartmentName = "";

    string EmpCode;
    string EmpName;
    string LevelId;
    string level;

    int employeeId;
    int DaysForSuccessive;
    int NewLevelId;

    /// <summary>
    /// This object runs both the employee lookup and the parent-level lookup.
    /// </summary>
    ManualEntryEventData obj = new ManualEntryEventData();
    string isFrom = string.Empty;


    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();

    #endregion Variable

    #region "Events"

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // A request with an empty EmpId gets an empty reply.
        if (Convert.ToString(Request.QueryString["EmpId"]) != "")
        {
            EmpCode = Convert.ToString(Request.QueryString["EmpId"]);
            LevelId = Convert.ToString(Request.QueryString["LevelId"]);
            if (Request.QueryString["isFrom"] != null)
            {
                isFrom = Request.QueryString["isFrom"].ToString();
            }
            Rpt_Common objCommon = new Rpt_Common();
            // The node set combines the requested LevelId with the user's LevelRights from
            // session, which limits which employees the lookup can match.
            level = objCommon.getNodes(Convert.ToInt32(LevelId), Convert.ToString(Session["LevelRights"]));
            GetEmployeeName(EmpCode, level, isFrom);
        }
        else
        {
            Response.Clear();
            // Ending the response stops any page markup from being sent after the cleared output.
            Response.End();
        }
    }
    #endregion "Events"

    private void GetEmployeeName(string EmpCode, string level, string isFrom)
    {

        DataSet ds = new DataSet();
        // The caller's session identity, group and grade scope the search; the fixed 0 argument is
        // passed unchanged.
        ds = obj.SelectEmpName(Convert.ToInt32(Session["EmpAutoId"]), EmpCode,
            Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), level, 0, isFrom);
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                EmpName = Convert.ToString(ds.Tables[0].Rows[0]["Employee Name"]);
                employeeId = Convert.ToInt32(ds.Tables[0].Rows[0]["Employee_Id"]);
                EmpDesignation = Convert.ToString(ds.Tables[0].Rows[0]["TitleName"]);
                ReportingTo_Name = Convert.ToString(ds.Tables[0].Rows[0]["ReportingTo_Name"]);
                LeaveApproval_Name = Convert.ToString(ds.Tables[0].Rows[0]["LeaveApproval_Name"]);
                DepartmentName = Convert.ToString(ds.Tables[0].Rows[0]["DepartmentName"]);
                NewLevelId = obj.GettingParentLevelidUsingEmpAutoID(employeeId);
                DaysForSuccessive = objLeaveApplicationEventData.GetSuccessiveDaysCount(NewLevelId);
                // The count goes into session so that later requests in the same session can read
                // it.
                Session["DaysForSuccessive"] = DaysForSuccessive;
                Response.Clear();
                // Callers read the reply by position: name, id, designation, reporting-to name,
                // leave-approval name, department.
                Response.Write(EmpName + "," + employeeId + "," + EmpDesignation + "," + ReportingTo_Name + "," + LeaveApproval_Name + "," + DepartmentName);
                Response.End();
            }
            else
            {
                Response.Clear();
                // When no row matches, the reply is this message instead of the field list.
                Response.Write("Invalid Employee ID");
                Response.End();
            }
            ds.Dispose();
        }
    }
}
