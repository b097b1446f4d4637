/*
 * Looks up an employee by the code in the EmpId query value and returns the id and name as raw
 * text. Page_Load checks the query value and hands it to GetEmployeeName. That method queries
 * ManualEntryEventData.SelectEmpName, scoped by the signed-in user's session values. It then
 * writes either "Id,~,Name" or "Invalid EmployeeCode" and ends the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Base;

public partial class Transactions_EmpName_ShiftExchange : Base.BasePage
{
    #region Object Creation
    /// <summary>
    /// Data-access object that GetEmployeeName uses for the lookup.
    /// </summary>
    ManualEntryEventData obj = new ManualEntryEventData();

    #endregion

    #region Variable Declaration
    /// <summary>
    /// Per-request values: EmpCode comes from the query string, and EmpId and EmpName come from the
    /// first matching row.
    /// </summary>
    string EmpId; string EmpCode; string EmpName; string data;
    #endregion

    #region PageLoad
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // A null code and an empty code are treated alike: the response is cleared and ended with
        // no body.
        if (Request.QueryString["EmpId"] != null && Request.QueryString["EmpId"] != "")
        {
            EmpCode = Convert.ToString(Request.QueryString["EmpId"]);
            GetEmployeeName(EmpCode);
        }
        else
        {
            Response.Clear();
            Response.End();

        }
    }
    #endregion

    #region ShiftExcahnge
    void GetEmployeeName(string EmpCode)
    {

        DataSet dset = new DataSet();
        // The session supplies the user's auto id, group name, grade level and parent level id,
        // and both remaining string arguments are passed empty.
        dset = obj.SelectEmpName(Convert.ToInt32(Session["EmpAutoId"]), EmpCode, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "", Convert.ToInt32(Session["parentLevelId"]), "");
        if (dset != null)
        {
            if (dset.Tables[0].Rows.Count > 0)
            {
                // Only the first row is read when several rows match.
                EmpId = Convert.ToString(dset.Tables[0].Rows[0]["Employee_Id"]);
                EmpName = Convert.ToString(dset.Tables[0].Rows[0]["Employee Name"]);
                // The ",~," separator lets the caller split the id from the name; for example, id
                // 42 and name "A B" give "42,~,A B".
                data = EmpId + ",~," + EmpName;
                Response.Clear();
                Response.Write(data);
                Response.End();
            }
            else
            {
                Response.Clear();
                Response.Write("Invalid EmployeeCode");
                Response.End();
            }
            dset.Dispose();
        }
    }
    
    #endregion

}
