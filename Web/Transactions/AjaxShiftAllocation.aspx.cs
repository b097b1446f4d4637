/*
 * Handles a request that adds or removes one employee's shift-allocation entry, chosen by the Mode
 * and EmpId query values. Page_Load reads those values and the logged-in employee id from the
 * session, then calls the matching method, which passes them to the ShiftAllocationEvendata
 * object.
 */
using System;
using System.Data;
using System.Web.SessionState;
using BusinessAccessLayer;

public class Transactions_AjaxShiftAllocation : Base.BasePage, IRequiresSessionState
{
   
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    private int Empid;
    private string EmpCode = "";
    private string EmpName = "";
    /// <summary>
    /// Stays 0 when the session holds no EmpAutoID.
    /// </summary>
    private int loginEmployeeId;
    private string Mode = "";

    private ShiftAllocationEvendata obj = new ShiftAllocationEvendata();

    protected new TimeStampWeb_DotNet_CSharp.ASPXWebsite_TA_App_Code.CustomProfile Profile
    {
        get { return ((TimeStampWeb_DotNet_CSharp.ASPXWebsite_TA_App_Code.CustomProfile)(this.Context.Profile)); }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }

    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);
        // On a postback the query values are not read, so Mode stays empty and neither action
        // below runs.
        if (!Page.IsPostBack)
        {
            if (Session["EmpAutoID"] != null)
                loginEmployeeId = int.Parse(Session["EmpAutoID"].ToString());

            Empid = Convert.ToInt32(Request.QueryString["EmpId"].ToString());
            Mode = Request.QueryString["Mode"].ToString();
        }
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
            // Only the first row of the first table is used; an empty result throws, the catch
            // absorbs it, and nothing is inserted.
            EmpCode = ds.Tables[0].Rows[0]["Employee_Code_Id"].ToString();
            EmpName = ds.Tables[0].Rows[0]["Employee Name"].ToString();
            // Single quotes in the name are doubled before it is passed on, so O'Neil becomes
            // O''Neil.
            obj.InsertEmpDetails(Empid, EmpCode, EmpName.Replace("'", "''"), loginEmployeeId);
        }
        catch (Exception)
        {
        }
    }

    public void DeleteEmpDetails()
    {
        try
        {
            // Any exception from the delete is dropped, so the request gives no sign of failure.
            obj.DeleteEmpDetails(Empid, loginEmployeeId);
        }
        catch (Exception)
        {
        }
    }
}
