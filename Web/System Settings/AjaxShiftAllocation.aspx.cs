/*
 * Handles a request whose query string carries an employee id and a mode, and adds that employee
 * to or removes them from shift allocation through a ShiftAllocationEvendata instance. Page_Load
 * reads the logged-in employee id from session, then runs the insert or delete step. The insert
 * step first looks up the employee's code and name, because the data layer stores all three.
 * Errors in either step are caught and dropped, so the response never reports them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class System_Settings_AjaxShiftAllocation : Base.BasePage
{
    int Empid;
    int loginEmployeeId;
    string EmpCode = "";
    string EmpName = "";
    string Mode ="";
    ShiftAllocationEvendata obj = new ShiftAllocationEvendata();
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            if (Session["EmpAutoID"] != null)
            {
                loginEmployeeId = int.Parse(Session["EmpAutoID"].ToString());
            }
            // A missing EmpId or Mode makes ToString throw. A non-numeric EmpId makes
            // Convert.ToInt32 throw.
            Empid = Convert.ToInt32(Request.QueryString["EmpId"].ToString());
            Mode = Request.QueryString["Mode"].ToString(); 
        }
        // Only the exact, case-sensitive strings "Insert" and "Delete" trigger work. On a postback
        // Mode keeps its empty default, so neither step runs.
        if (Mode == "Insert")
        {
            InsertEmpDetails();
        }
        if (Mode == "Delete")
        {
            DeleteEmpDetails();
        }
    }

    public void InsertEmpDetails()
    {

        DataSet ds = new DataSet();
        try
        {
            ds = obj.GetEmployee(Empid);
            // Reads only the first row of the first table. An empty result throws inside the try,
            // so nothing is inserted.
            EmpCode = ds.Tables[0].Rows[0]["Employee_Code_Id"].ToString();
            EmpName =    ds.Tables[0].Rows[0]["Employee Name"].ToString();
            obj.InsertEmpDetails(Empid, EmpCode, EmpName,loginEmployeeId);
        }
        catch
        {
        }
    }
    public void DeleteEmpDetails()
    {
        try
        {
            obj.DeleteEmpDetails(Empid, loginEmployeeId);
        }
        catch
        {

        }
    }

}
