/*
 * Lists, in a popup grid, the employees returned for a route and an in-date taken from the query
 * string, with the button and column headers translated through the resource set named by the
 * session's active language. Every load, postback or not, reads the query string again and rebinds
 * the grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessAccessLayer;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Web.UI.WebControls.Expressions;

public partial class Transactions_ManualEntryEmployeePopup : Base.BasePage
{
    ResourceManager rm;
    private ManualEntryEventData objManualEntryEventData = new ManualEntryEventData();
    int gintRouteId;
    String gstrInDate;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        rm = new ResourceManager(Convert.ToString(Session["Session_ActiveLanguage"]), Assembly.Load("App_GlobalResources"));
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        aspnetForm.Attributes.CssStyle.Add("Direction", rm.GetString("Direction", ci));
        LoadStrings(ci);

        // RouteId must be present and must be an integer, and InDate must be present; otherwise
        // this line throws before the grid is filled.
        gintRouteId = int.Parse(Request.QueryString["RouteId"].ToString());
        gstrInDate = Request.QueryString["InDate"].ToString();
        FillEmployees();
    }

    private void FillEmployees()
    {
        DataSet dsRouteDetails = new DataSet();
        // Passes the logged-in employee's id from session and the literal "Select" as the
        // operation; only the first returned table is bound.
        dsRouteDetails = objManualEntryEventData.SelectEmployeesBasedOnRoutes(gintRouteId, gstrInDate, int.Parse(Session["EmpAutoID"].ToString()), "Select");

        grv_Employee.DataSource = dsRouteDetails.Tables[0];
        grv_Employee.DataBind();
    }
    private void LoadStrings(CultureInfo ci)
    {
        btn_Ok.Text = rm.GetString("btn_Ok", ci);
        grv_Employee.Columns[1].HeaderText = rm.GetString("email_EmployeeId", ci);
        grv_Employee.Columns[2].HeaderText = rm.GetString("email_EmployeeName", ci);

    }
}
