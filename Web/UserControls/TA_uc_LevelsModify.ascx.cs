/*
 * Writes a startup script that seeds the client-side organisation level cascade for editing an
 * existing entry. Page_Load prepares the resource manager for the session language and then calls
 * getLev. getLev turns the level chain of Session orgLevelid into id and name arrays and the org
 * path of Session parentLevelId_modify into orgArray, then registers them with a call to
 * chckLevel1_getOrg.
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
using System.Globalization;
using System.Threading;
using System.Reflection;

public partial class UserControls_TA_uc_LevelsModify : System.Web.UI.UserControl
{
    private cls_Common objCommon = new cls_Common();
    ResourceManager rm;
    CultureInfo ci;


    protected void Page_Load(object sender, EventArgs e)
    {
        string language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language is used as the resource base name; only the Select string is read
        // from it, in getLev.
        rm = new ResourceManager(language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        getLev();
    }

    /// <summary>
    /// Builds the level arrays from Session["orgLevelid"] and the org path from
    /// Session["parentLevelId_modify"], for editing an existing entry.
    /// </summary>
    private void getLev()
    {

        cls_master_levels masterLevels = new cls_master_levels();

        int noLevels = masterLevels.getNoLevel();
        int maxLevel = masterLevels.getMaxLevel();

        string arrLevel = "";
        string arrOrgLevel = "";
        string arrLevelName = "";

        DataSet rst = new DataSet();
        DataSet orgRst = new DataSet();
        // Convert.ToInt16 yields 0 when the session value is missing and throws OverflowException
        // for values above 32767.
        int levelid = Convert.ToInt16(Session["orgLevelid"]);

        int OrgDesignationId = 0;
        int ReportingTo = 0;
        int AuthorityTo = 0;

        objCommon.GetParentLevels_FromLevelID(levelid);
        rst = objCommon.GetParentLevels();
        int totLevels = 0;

        // Column 0 holds the level id and column 1 its name. Example: rows (1, Company) and (2,
        // Branch) give arrLevel 1,2 and arrLevelName 'Company','Branch', with the names
        // JavaScript-encoded so quotes cannot end the literals.
        foreach (DataRow t in rst.Tables[0].Rows)
        {
            if (arrLevel == "")
            {
                arrLevel = t[0].ToString();
                arrLevelName = "'" + HttpUtility.JavaScriptStringEncode(t[1].ToString()) + "'";
                string s = t[1].ToString().Replace("'", "\\'") + "'";
                int k = Convert.ToInt16(arrLevel);
            }
            else
            {
                arrLevel = arrLevel + "," + t[0].ToString();
                arrLevelName = arrLevelName + ",'" + HttpUtility.JavaScriptStringEncode(t[1].ToString()) + "'";
            }
        }

        int iParentLevelId = Convert.ToInt16(Session["parentLevelId_modify"]);

        org_levelsEventData org_class = new org_levelsEventData();
        org_class.GetOrgParentLevels_FromID(iParentLevelId);

        DataSet orgDs = new DataSet();
        orgDs = org_class.GetOrgParentLevels();

        foreach (DataRow t in orgDs.Tables[0].Rows)
        {
            // totLevels counts the org path rows. A path made of the single id "0" counts as no
            // levels.
            totLevels++;
            if (arrOrgLevel == "")
            {
                arrOrgLevel = t[0].ToString();
            }
            else
            {
                arrOrgLevel = arrOrgLevel + "," + t[0].ToString();
            }

        }
        if (arrOrgLevel == "0")
        {
            totLevels = 0;
        }

        // No script is registered when the level list is empty or is just "0". The client cascade
        // then does not start.
        if (arrLevel != "0" && arrLevel != "")
        {
            Page page = this.Page;
            
            string startUpScript = "AjaxCall";

            // The trailing 0 gives new Array at least two arguments, so JavaScript reads them as
            // elements rather than a length; an empty path becomes new Array(0,0). The three id
            // variables stay 0 here.
            string script = "<script>var orgArray=new Array( " + (arrOrgLevel == "" ? "0" : arrOrgLevel) + ",0);var OrgDesignationId=" + OrgDesignationId +
               ";  var ReportingTo=" + ReportingTo + "; var AthorityTo=" + AuthorityTo +
               ";var totLevels =" + totLevels + ";var levelArray=new Array(" + arrLevel +
               "); var levelNameArray = new Array(" + arrLevelName +
               "); chckLevel1_getOrg(0,0,'" + rm.GetString("Select", ci) + "');</script>";

            // Page keeps one startup script per key, so a later registration under AjaxCall on the
            // same page is ignored.
            page.RegisterStartupScript(startUpScript, script);
        }

    }


    
}
