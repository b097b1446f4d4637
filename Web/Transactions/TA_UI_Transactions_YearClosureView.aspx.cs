/*
 * Page class for the year closure view; Page_Load adds no server-side behaviour on load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Transactions_TA_UI_Transactions_YearClosureView : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
