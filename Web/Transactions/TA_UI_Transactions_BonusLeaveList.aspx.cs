/*
 * Sets the page's three heading labels on each load from a resource set named by the session's
 * active language, read under the current thread culture.
 */
using System;
using System.Web;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Globalization;
using System.Threading;
using BusinessAccessLayer;

public class Transactions_TA_UI_Transactions_BonusLeaveList : Base.BasePage
{
    protected Label lbl_HeaderBonusLeave;
    protected Label lbl_BonusLeaveAllocation;
    protected Label lbl_BonusLeaveApproval;
    System.Resources.ResourceManager rm;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        String iLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language is the resource base name, so each language has its own set in
        // App_GlobalResources.
        rm = new ResourceManager(iLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);
    }

    private void LoadStrings(CultureInfo ci)
    {
        // Keys are looked up for the culture ci, falling back through parent cultures.
        this.lbl_HeaderBonusLeave.Text = (rm.GetString("Transaction_BonusLeave", ci));
        this.lbl_BonusLeaveAllocation.Text = (rm.GetString("Transaction_BonusLeave_Title", ci));
        this.lbl_BonusLeaveApproval.Text = (rm.GetString("Transaction_BonusLeave_Approval", ci));
    }
}
