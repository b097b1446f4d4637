/*
 * Answers a request with a bare integer as the whole response body. The integer is the result of
 * checking for leave or permission records for an employee within a leave-policy date range, or 0
 * when the EmpID, LeavePolicyFromDate or LeavePolicyToDate query value is missing or empty. Before
 * the check, both dates are reformatted using the date format stored in the session.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Masters_LeavePolicy_RemoteDelete : Base.BasePage
{
    #region User Defined Variables
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();

    private int intEmpId;
    private int mappedCount;
    string gstrDateFormat;
    YearClosureEventdata objYearClosureEventdata = new YearClosureEventdata();
    #endregion

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // This check only tests for absence and emptiness. EmpID is parsed with Convert.ToInt32
        // afterwards, so a non-numeric value passes here and then throws FormatException.
        if (Request.QueryString["EmpID"] == null || Request.QueryString["LeavePolicyFromDate"] == null || Request.QueryString["LeavePolicyToDate"] == null
            || Request.QueryString["EmpID"].ToString() == string.Empty || Request.QueryString["LeavePolicyFromDate"].ToString() == string.Empty
            || Request.QueryString["LeavePolicyToDate"].ToString() == string.Empty) { mappedCount = 0; }
        else
        {
            /*Retreive values from querystring*/
            intEmpId = Convert.ToInt32(Request.QueryString["EmpID"].ToString());
            string fromdate = Request.QueryString["LeavePolicyFromDate"].ToString();
            string todate = Request.QueryString["LeavePolicyToDate"].ToString();

            // A missing MDateFormat session entry becomes an empty format string, which is still
            // passed to DateConvertion for both dates.
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            fromdate = objCommon.DateConvertion(gstrDateFormat, fromdate);
            todate = objCommon.DateConvertion(gstrDateFormat, todate);

            // Clear the Output Stream of Page Rendering
            Response.Clear();
            mappedCount = objEmployee.CheckLeaveAndPermissionIsExistsWhileDeleteEmpLeavePolicy(intEmpId, fromdate, todate);
        }
        //To react on Delete Action
        Response.Clear();
        // The body holds only this number; nothing else is rendered, because the page ends right
        // after writing it.
        Response.Write(mappedCount);
        Response.End();
    }
}
