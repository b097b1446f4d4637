/*
 * Answers a request with only the word Success or Fail. It reads the swipe card, type and AutoID
 * from the query string and, for the types Add or Modify, asks EmployeeEventData for a duplicate
 * check before writing the answer.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlTypes;

public partial class Masters_AjaxEmpSwipeCardValid : Base.BasePage
{
    EmployeeEventData objEmployee = new EmployeeEventData();
    private string gstrAutoId;
    private string gstrSwipeCard;
    private string gstrType;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if ((Request.QueryString["EmpSwipeCard"] != null) && Request.QueryString["EmpSwipeCard"] != "")
        {
            gstrSwipeCard = Convert.ToString(Request.QueryString["EmpSwipeCard"]);
        }
        if ((Request.QueryString["inType"] != null) && Request.QueryString["inType"] != "")
        {
            gstrType = Convert.ToString(Request.QueryString["inType"]);
        }
        if ((Request.QueryString["AutoID"] != null) && Request.QueryString["AutoID"] != "")
        {
            gstrAutoId = Convert.ToString(Request.QueryString["AutoID"]);
        }
        // ln stays 0 when inType is missing or is neither Add nor Modify, so such requests are
        // answered with Success.
        int ln = 0;

        if (gstrType == "Add")
        {
            ln = objEmployee.CheckDuplicateEmployeeSwipeCardAddupdate(gstrSwipeCard, gstrAutoId, gstrType);
        }
        else if (gstrType == "Modify")
        {
            ln = objEmployee.CheckDuplicateEmployeeSwipeCardAddupdate(gstrSwipeCard, gstrAutoId, gstrType);
        }
        // Zero from the check means no conflict; any other value, such as 1, gives Fail.
        if (ln == 0)
        {
            // Clear drops any output already buffered so the caller gets just the one word, and
            // End stops the page there.
            Response.Clear();
            Response.Write("Success");
            Response.End();
            
        }
        else
        {
            Response.Clear();
            Response.Write("Fail");
            Response.End();
            
        }
    }
}
