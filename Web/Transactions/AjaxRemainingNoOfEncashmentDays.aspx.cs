/*
 * Returns an employee's remaining leave balance for one leave type as XML, for an AJAX caller. It
 * takes the EmpId and leaveTypeId query values. It answers the plain text Fail if either is empty,
 * no leave type is chosen, or the caller asks about another employee without SuperAdmin or special
 * rights. Otherwise the leave data layer's result set is written out as XML.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using System.Data.SqlClient;
using System.Resources;
using System.Web.Profile;

public partial class Transactions_AjaxRemainingNoOfEncashmentDays : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlForm form1;

    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();

    DataSet ds_RemainigNoLeaves = new DataSet();
    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // The host page (the encashment add page) lets only SuperAdmin and special rights pick an employee; others get their own days only.
        if (Request.QueryString["EmpId"].ToString() == "" || Request.QueryString["leaveTypeId"].ToString() == "" || Request.QueryString["leaveTypeId"].ToString() == "-Select-"
            || (Request.QueryString["EmpId"] != Convert.ToString(Session["EmpAutoId"]) && Convert.ToString(Session["UserGroupName"]) != "SuperAdmin" && Convert.ToString(Session["HasSpecialRights"]) != "True"))
        {
            Response.Write("Fail");
            Response.End();
        }
        else
        {
            // Convert.ToInt32 throws on a non-numeric id, so a malformed value stops here before
            // the data call.
            int emp_Id = Convert.ToInt32(Request.QueryString["EmpId"]);

            int leaveTypeId = Convert.ToInt32(Request.QueryString["leaveTypeId"]);

            ds_RemainigNoLeaves = objLeaveApplicationEventData.GetRemainingNumberOfLeave(Convert.ToString(emp_Id), leaveTypeId);

            // Only the first table is checked, and an empty table sends Fail even though the
            // content type is already XML.
            if (ds_RemainigNoLeaves.Tables[0].Rows.Count > 0)
            {

                Response.Clear();
                Response.ContentType = "text/xml";
                Response.Write(ds_RemainigNoLeaves.GetXml());
                ds_RemainigNoLeaves.Dispose();
            }
            else
            {
                Response.Clear();
                Response.ContentType = "text/xml";
                Response.Write("Fail");
            }
        }
        // Ends the response so the page's own markup is not appended after the XML or Fail text.
        Response.End();

    }
}
