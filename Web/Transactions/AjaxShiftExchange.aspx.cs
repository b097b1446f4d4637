/*
 * Returns, as plain text, the name of the shift allocated to an employee on a given date,
 * "NotAllocated" when none is found, or "Fail" when input is missing. Page_Load converts the date
 * from the session format into the Edate field and sets EmpId. GetShiftName then reads those
 * fields, so they must be set before it runs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Transactions_AjaxShiftExchange : Base.BasePage
{
    ShiftExchangeEventData obj = new ShiftExchangeEventData();
    cls_Common objcls_Common = new cls_Common();
    private DateTime Edate;
    private string Date, Year, Month, ShiftName, EmpId, gstrShiftDate, gstrDateFormat;
    private int shiftId;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (Request.QueryString["EDate"] != null && Request.QueryString["EDate"] != "" && Request.QueryString["EmpId"] != null && Request.QueryString["EmpId"] != "")
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            gstrShiftDate = objcls_Common.DateConvertion(gstrDateFormat, Request.QueryString["EDate"].ToString());
            Edate = Convert.ToDateTime(gstrShiftDate);
            EmpId = Convert.ToString(Request.QueryString["EmpId"]);
            GetShiftName();
        }
        else
        {
            Response.Clear();
            Response.Write("Fail");
            Response.End();
        }
    }


    //Get ShiftName
    private void GetShiftName()
    {
        Date = Edate.Day.ToString();
        Month = Edate.Month.ToString();
        Year = Edate.Year.ToString();
        // Day, month and year are sent as separate strings without zero padding, so day 5 of month
        // 3 is passed as "5" and "3".
        shiftId = obj.SelectShiftId(EmpId, Year, Month, Date);

        // A shift id of 0 from SelectShiftId is treated as no allocation, and SelectShiftName is
        // skipped.
        if (shiftId == 0)
        {
            ShiftName = "NotAllocated";
        }
        else
        {
            ShiftName = obj.SelectShiftName(shiftId);
        }
        Response.Clear();
        Response.Write(ShiftName);
        // Ending the response here keeps the page markup out of the text returned to the caller.
        Response.End();
    }
}
