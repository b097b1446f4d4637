/*
 * Loads the employee details for the ID held in the EmpAutoID session value through
 * ShiftAllocationEvendata, then disposes the returned DataSet without reading it, so nothing from
 * it is rendered.
 */
using System;

using System.Data;



using System.Web;

using System.Web.Security;

using System.Web.UI;

using System.Web.UI.WebControls;

using System.Web.UI.WebControls.WebParts;

using System.Web.UI.HtmlControls;



using AjaxControlToolkit;

using System.Data.SqlClient;







public class  Transactions_AjaxShiftRequtionpage : System.Web.UI.Page
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        DataSet ds = new DataSet();
        int Swipecard = Convert.ToInt32(Session["EmpAutoID"]);
        ds = ObjShift.SelectEmployeeDetails(Swipecard);
        ds.Dispose();
    }
    private ShiftAllocationEvendata ObjShift = new ShiftAllocationEvendata();
}
