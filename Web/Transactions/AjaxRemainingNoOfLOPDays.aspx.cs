/*
 * Answers an AJAX request with the remaining LOP data for one employee, leave type and date range,
 * written as XML. The query string supplies the employee, leave type, from and to dates and an
 * optional application year. The dates arrive in the format stored in Session["MDateFormat"] and
 * are converted before parsing. GetRemainingNoOfLOP is then called. The first table it returns is
 * renamed and serialized, and every other outcome writes "Fail". Response.End stops the request so
 * the page markup is never rendered.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Transactions_AjaxRemainingNoOfLOPDays : Base.BasePage
{
    DataSet dsRemainingNoOfLOPDays = new DataSet();
    private LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    private int intYearSettingsId;

    cls_Common objclsCommon = new cls_Common();


    /// <summary>
    /// Page Load Event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // A blank employee, a blank leave type or the "-Select-" placeholder ends the request with
        // "Fail" before any number or date conversion.
        if (Request.QueryString["EmpId"].ToString() == "" || Request.QueryString["leaveTypeId"].ToString() == "" || Request.QueryString["leaveTypeId"].ToString() == "-Select-")
        {
            Response.Write("Fail");
            Response.End();
            return;
        }

        int intEmpId = Convert.ToInt32(Request.QueryString["EmpId"]);
        int intLeaveTypeId = Convert.ToInt32(Request.QueryString["leaveTypeId"]);
        string strLeaveDateFrom = Request.QueryString["LeaveFromDate"].ToString();
        string strLeaveDateTo = Request.QueryString["LeaveToDate"].ToString();
        // DateConvertion rewrites the user-formatted dates so that Convert.ToDateTime can parse
        // them further down.
        strLeaveDateFrom = objclsCommon.DateConvertion(Session["MDateFormat"].ToString(), strLeaveDateFrom);
        strLeaveDateTo = objclsCommon.DateConvertion(Session["MDateFormat"].ToString(), strLeaveDateTo);
        // When ApplicationYear is absent or empty, intYearSettingsId keeps its default of 0 and is
        // passed on as 0.
        if (Request.QueryString["ApplicationYear"] != string.Empty && Request.QueryString["ApplicationYear"] != null)
        {
            intYearSettingsId = Convert.ToInt32(Request.QueryString["ApplicationYear"].ToString());
        }
        try
        {
            // The parsed dates are passed as short date strings in the server culture, not as
            // DateTime values.
            dsRemainingNoOfLOPDays = objLeaveApplicationEventData.GetRemainingNoOfLOP(intEmpId, intLeaveTypeId, Convert.ToDateTime(strLeaveDateFrom).ToShortDateString().ToString(), Convert.ToDateTime(strLeaveDateTo).ToShortDateString().ToString(), intYearSettingsId);

            if (dsRemainingNoOfLOPDays.Tables.Count > 0)
            {
                // After the rename, each row appears as a Details element in the GetXml output.
                dsRemainingNoOfLOPDays.Tables[0].TableName = "Details";
                // When the first table has no rows, nothing is written, and the caller gets an
                // empty body.
                if (dsRemainingNoOfLOPDays.Tables["Details"].Rows.Count > 0)
                {
                    Response.Clear();
                    Response.ContentType = "text/xml";
                    Response.Write(dsRemainingNoOfLOPDays.GetXml());
                    dsRemainingNoOfLOPDays.Dispose();
                }
            }
            else
            {
                Response.Clear();
                Response.ContentType = "text/xml";
                Response.Write("Fail");
            }
        }
        catch
        {
            Response.Clear();
            Response.ContentType = "text/xml";
            Response.Write("Fail");
        }
        Response.End();
    }
}
