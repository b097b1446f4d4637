/*
 * Page that redirects to the index page when no language is in session; otherwise it shows a
 * localized header, and its add button goes to the year-closure add page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;

public partial class Transactions_TA_UI_Transactions_YearClosure : Base.BasePage
{
    private System.Resources.ResourceManager rm;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (Session["Session_ActiveLanguage"] == null)
        {
            // Without a session language no resource set can be loaded, so the page redirects to
            // the index page.
            Response.Redirect("../index.aspx");
        }
        else
        {
            string strActiveLang;
            CultureInfo ci;
            strActiveLang = Convert.ToString(Session["Session_ActiveLanguage"]);
            // The resource set is named by the session language and read from App_GlobalResources.
            rm = new System.Resources.ResourceManager(strActiveLang, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            LoadStrings(ci);
        }
    }
    protected void btn_add_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Transactions/TA_UI_Transactions_YearClosureAdd.aspx");
    }

    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("UserGroups_YearClosure", ci);
    }
}
