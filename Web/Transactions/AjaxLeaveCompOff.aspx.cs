/*
 * Returns the comp-off days of one employee as XML for a client-side request. This happens only on
 * the first GET. The page reads the employee, year setting, source and to-date from the query
 * string, converts the date with the session date format, and writes either the DataSet's XML or
 * the plain text "Fail". It then ends the response so that no page markup follows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Transactions_AjaxLeaveCompOff : Base.BasePage
{
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    cls_Common objClassCommon = new cls_Common();
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!IsPostBack)
        {
            Session["sessionLeaveTypes"] = null;
            string strLeaveSource = Request.QueryString["leaveSource"];
            // Convert.ToInt32 turns a missing EmpId into 0, which skips the lookup. A value that
            // is not a number throws instead.
            int intEmpId = System.Convert.ToInt32(Request.QueryString["EmpId"]);
            int intYearSetting = System.Convert.ToInt32(Request.QueryString["ApplicationYearsetting"]);

            string strDateFormat = Convert.ToString(Session["MDateFormat"]);
            string strToDate = objClassCommon.DateConvertion(strDateFormat, Convert.ToString(Request.QueryString["ToDate"]));
            // An empty converted date is passed on as empty. Any other value is parsed again with
            // the current culture and cut to its short date form.
            if (strToDate != string.Empty)
            {
                strToDate = System.DateTime.Parse(strToDate).ToShortDateString();
            }
            DataSet objDsLeaveemployee = new DataSet();
            // A missing leaveSource is null, not "", so it still passes this test. Only an empty
            // value or an EmpId of 0 skips the lookup, and the response is then ended with an
            // empty body.
            if (strLeaveSource != "" && intEmpId != 0)
            {
                objDsLeaveemployee = objLeaveApplicationEventData.GetCompOffDays(intEmpId, intYearSetting, strToDate);
                // Renaming the first table makes each row appear as a "Details" element in the XML
                // written below.
                objDsLeaveemployee.Tables[0].TableName = "Details";
                if (objDsLeaveemployee. Tables["Details"].Rows.Count > 0)
                {
                    Response.Clear();
                    Response.ContentType = "text/xml";
                    Response.Write(objDsLeaveemployee.GetXml());
                    objDsLeaveemployee.Dispose();
                }
                else
                {
                    Response.Clear();
                    Response.ContentType = "text/xml";
                    Response.Write("Fail");
                }

            }
            Response.End();
        }
    }
}
