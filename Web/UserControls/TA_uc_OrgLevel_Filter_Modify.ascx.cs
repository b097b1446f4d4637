/*
 * Registers the startup script that seeds the client-side organisation level cascade on a modify
 * screen, along with the designation, PFESI, reporting and leave sanction ids kept in session.
 * getLev lists every level in the chain of the highest level as id and name arrays. It also
 * resolves the selected org entry's parent path into orgArray and passes both, with the session
 * ids, to chckLevel1_getOrg.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Reflection;

public partial class UserControls_TA_uc_OrgLevel_Filter_Modify : System.Web.UI.UserControl
{
    cls_Common objCommon = new cls_Common();

    ResourceManager rm;
    CultureInfo ci;

    protected void Page_Load(object sender, EventArgs e)
    {
        string languageName = Convert.ToString(Session["Session_ActiveLanguage"]);
        // rm stays null when no language is set; the script then falls back to the literal text
        // Select.
        if (languageName != string.Empty) rm = new ResourceManager(languageName, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        
        bool pb = IsPostBack;

        getLev();
    }

    private void getLev()
    {
        cls_master_levels masterLevels = new cls_master_levels();
        int TotalLevelCount = 0;
        int iLevel = masterLevels.getMaxLevel();
        string chkArr = "", chkArrForNameId = "";
        string strLevelName = "", strOrganization = "";
        DataSet dsParentName = new DataSet();

        ////------------start:additional code added for get designation, pf, etc

        int desig_id = 0;
        int dist_exp_id = 0;
        int reportto_id = 0;
        int levsanctauth_id = 0;

        // Each id defaults to 0 when its session value is missing or empty; a non-numeric value
        // makes Convert.ToInt32 throw FormatException.
        if (Convert.ToString(Session["DesignationId_modify"]) != string.Empty) desig_id = Convert.ToInt32(Session["DesignationId_modify"]);
        if (Convert.ToString(Session["PFESI_modify"]) != string.Empty) dist_exp_id = Convert.ToInt32(Session["PFESI_modify"]);
        if (Convert.ToString(Session["Reporting_To_modify"]) != string.Empty) reportto_id = Convert.ToInt32(Session["Reporting_To_modify"]);
        if (Convert.ToString(Session["Leave_Sanc_Authority_modify"]) != string.Empty) levsanctauth_id = Convert.ToInt32(Session["Leave_Sanc_Authority_modify"]);

        // The chain starts from getMaxLevel, so all levels are listed; TotalLevelCount is the
        // number of rows, or 0 when there are none.
        objCommon.GetParentLevels_FromLevelID(iLevel);
        dsParentName = objCommon.GetParentLevels();

        if (dsParentName.Tables[0].Rows.Count > 0)
        {
            TotalLevelCount = dsParentName.Tables[0].Rows.Count;
        }

        foreach (DataRow dr in dsParentName.Tables[0].Rows)
        {
            if (chkArr == "")
            {
                chkArr = dr[0].ToString();

                strLevelName = "'" + HttpUtility.JavaScriptStringEncode(dr[1].ToString()) + "'";
                strOrganization = dr[1].ToString();
            }
            else
            {
                chkArr = chkArr + "," + dr[0].ToString();

                strLevelName = strLevelName + ",'" + HttpUtility.JavaScriptStringEncode(dr[1].ToString()) + "'";
            }
        }


        int selectedLevelId = Convert.ToInt16(Session["parentLevelId_modify"]);

        // With no selected entry in session, the highest id in the comma-separated LevelRights
        // list is used instead: 3,12,7 gives 12. Empty items, such as one from a trailing comma,
        // are skipped, and an empty list leaves 0.
        if (selectedLevelId == 0)
        {
            string LevelRights;
            string[] levelArry2;

            LevelRights = Convert.ToString(Session["LevelRights"]);
            levelArry2 = LevelRights.Split(',');
            int len = 0;
            foreach (string level in levelArry2)
            {
                if (level != "" && Convert.ToInt32(level) > len)
                {
                    len = Convert.ToInt32(level);
                }
            }
            selectedLevelId = len;

        }

        /////////*************Separating parent level Id from Selected Child
        org_levelsEventData orglevels_Data = new org_levelsEventData();
        orglevels_Data.GetOrgParentLevels_FromID(selectedLevelId);

        DataSet dsOrgLevels = new DataSet();
        dsOrgLevels = orglevels_Data.GetOrgParentLevels();

        foreach (DataRow dr in dsOrgLevels.Tables[0].Rows)
        {
            if (chkArrForNameId == "")
            {
                chkArrForNameId = dr[0].ToString();
            }
            else
            {
                chkArrForNameId = chkArrForNameId + "," + dr[0].ToString();
            }
        }
        // The trailing 0 gives new Array at least two arguments, so JavaScript reads them as
        // elements rather than a length; an empty path becomes new Array(0,0). Only the first
        // script registered under the AjaxCall key on a page is emitted.
        Page.RegisterStartupScript("AjaxCall", "<script>var orgArray=new Array( " + (chkArrForNameId == "" ? "0" : chkArrForNameId) + ",0); var OrgDesignationId=" + desig_id + "; var orgPFESI=" + dist_exp_id + "; var ReportingTo=" + reportto_id + "; var AthorityTo=" + levsanctauth_id + "; var totLevels =" + Convert.ToInt16(TotalLevelCount) + ";var levelArray=new Array(" + chkArr + "); var levelNameArray = new Array(" + strLevelName + "); chckLevel1_getOrg(0,0,'" + (rm != null ? rm.GetString("Select", ci) : "Select") + "');</script>");
    }

}
