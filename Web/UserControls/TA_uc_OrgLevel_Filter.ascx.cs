/*
 * Sends the level data for an organisation-level filter to the browser. Page_Load loads the
 * resource set when the session has a language, clears the session's parentLevelId on first load,
 * and calls getLev. getLev joins the ids and escaped names of the levels under the highest master
 * level into JavaScript arrays. It registers a script that declares them with totLevels from
 * getNoLevel and calls chckLevel1_getOrg. getTotLevel registers a shorter script that only sets
 * totLevels and calls chckLevel1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Reflection;

public partial class UserControls_TA_uc_OrgLevel_Filter : System.Web.UI.UserControl
{
    private cls_Common objCommon = new cls_Common();
    ResourceManager rm;
    CultureInfo ci;


    protected void Page_Load(object sender, EventArgs e)
    {
        string language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Without a language, rm stays null, and getLev then passes an empty caption instead of
        // failing.
        if (!string.IsNullOrEmpty(language))
        {
            rm = new ResourceManager(language, Assembly.Load("App_GlobalResources"));
        }
        ci = Thread.CurrentThread.CurrentCulture;

        if (!IsPostBack)
        {
            // The value is cleared only on first load, so a parentLevelId stored during postbacks
            // survives; a fresh visit starts with none.
            Session["parentLevelId"] = null;
        }

        getLev();
    }

    protected void getTotLevel()
    {
        cls_master_levels masterLevels = new cls_master_levels();

        int noLevels = masterLevels.getNoLevel();

        // This key differs from getLev's key, so both scripts can be registered on the same page.
        this.Page.RegisterStartupScript("AjaxCalllMethod123", "<script>var totLevels =" + noLevels + ";chckLevel1(0,0); </script>");
    }

    private void getLev()
    {
        cls_master_levels masterLevels = new cls_master_levels();

        int noLevels = masterLevels.getNoLevel();
        int maxLevel = masterLevels.getMaxLevel();

        string arrLevel = "";
        string arrLevelName = "";

        DataSet rst = new DataSet();
        DataSet orgRst = new DataSet();
        int levelid = Convert.ToInt16(Session["orgLevelid"]);

        objCommon.GetParentLevels_FromLevelID(maxLevel);
        rst = objCommon.GetParentLevels();

        // Rows (1, Zone) and (2, Area) give levelArray (1,2) and levelNameArray ('Zone','Area').
        foreach (DataRow t in rst.Tables[0].Rows)
        {
            if (arrLevel == "")
            {
                arrLevel = t[0].ToString();
                arrLevelName = "'" + HttpUtility.JavaScriptStringEncode(t[1].ToString()) + "'";
                string s = t[1].ToString() + "'";
                int k = Convert.ToInt16(arrLevel);
            }
            else
            {
                arrLevel = arrLevel + "," + t[0].ToString();
                arrLevelName = arrLevelName + ",'" + HttpUtility.JavaScriptStringEncode(t[1].ToString()) + "'";
            }
        }

        // Convert.ToInt16 throws if getNoLevel returns more than 32767.
        this.Page.RegisterStartupScript("AjaxCalllMethod", "<script>var totLevels =" + Convert.ToInt16(noLevels) + ";var levelArray=new Array(" + arrLevel + "); var levelNameArray = new Array(" + arrLevelName + "); chckLevel1_getOrg(0,0,'" + (rm == null ? "" : rm.GetString("Select", ci)) + "');</script>");

    }
}
