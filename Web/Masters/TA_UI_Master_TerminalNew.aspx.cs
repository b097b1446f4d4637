/*
 * Shows the terminal master page with its labels in the session's language. Only on the first
 * request, it calls CheckPages with 10 and sets Device menu entry 224. Every request then builds
 * the resource manager from the session language, sets the site map provider and fills the labels.
 */
using System;
using System.Data;
using System.Data.SqlClient;


using System.Text;
using System.Globalization;
using System.Threading;
using System.Data.OleDb;
using System.Web;
public partial class Masters_TA_UI_Master_TerminalNew : Base.BasePage
{
    cls_Common objCommon = new cls_Common();
    System.Resources.ResourceManager rm;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            CheckPages(10);
            objCommon.menu("Device", "224");
        }

        System.Globalization.CultureInfo ci;
        string strBo = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(strBo, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);
    }

    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        // The header and the master label both show the Masters_Terminal_TerminalMaster text.
        lbl_HeaderTerminal1.Text = rm.GetString("Masters_Terminal_TerminalMaster", ci);
        lbl_TerminalDataType.Text = rm.GetString("Masters_Terminal_TerminalDataType", ci);
        lbl_TerminalMaster.Text = rm.GetString("Masters_Terminal_TerminalMaster", ci);
    }
}
