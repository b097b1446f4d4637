/*
 * Sends the data for an organisation level filter to the browser. When the session has no
 * language, the page gets a script that alerts and moves to Index.aspx, and nothing else runs.
 * Otherwise getLev joins the ids and escaped names of the levels under the highest master level.
 * It also joins the org ids found for the user's highest permitted level. One startup script
 * declares these as JavaScript arrays, together with totLevels and designation, reporting and
 * authority ids that are always 0, and then calls chckLevel1_getOrg with the localized "Select"
 * caption.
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

public partial class UserControls_TA_uc_OrgLevelFilter_Updated : System.Web.UI.UserControl
{
    private cls_Common objCommon = new cls_Common();

    ResourceManager rm;
    CultureInfo ci;

    protected void Page_Load(object sender, EventArgs e)
    {
        string strMsg;
        // This check comes first because rm and ci, which getLev's script needs, are only set once
        // a language is known.
        if (Session["Session_ActiveLanguage"] == null)
        {
            strMsg = "<script language='javascript' type='text/javascript'>";
            strMsg = strMsg + "alert('Session Expired...');";
            strMsg = strMsg + "location.href='../Index.aspx';";
            strMsg = strMsg + " </script>";
            this.Page.RegisterStartupScript("closeScript1", strMsg);
            return;
        }
        else
        {
            string language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
        }

        getLev();
    }

   

    private void getLev()
    {
        Rpt_Common rpt_common = new Rpt_Common();
        cls_master_levels masterLevels = new cls_master_levels();

        int noLevels =0;
        int maxLevel = masterLevels.getMaxLevel();

        string arrLevel = "";
        string arrOrgLevel = "";
        string arrLevelName = "";

        DataSet rst = new DataSet();
        DataSet orgRst = new DataSet();

        int iParentLevelId = Convert.ToInt32(Session["parentLevelId_modify"]);

        int OrgDesignationId = 0;
        int ReportingTo = 0;
        int AuthorityTo = 0;

        // The parent-level query starts from the highest level id that cls_master_levels reports.
        objCommon.GetParentLevels_FromLevelID(maxLevel);
        rst = objCommon.GetParentLevels();
        // noLevels stays 0 when no rows come back; otherwise it is the row count, which the script
        // emits as totLevels.
        if (rst.Tables[0].Rows.Count > 0)
        {
            noLevels = rst.Tables[0].Rows.Count;
        }
        foreach (DataRow t in rst.Tables[0].Rows)
        {
            if (arrLevel == "")
            {
                arrLevel = t[0].ToString();
                arrLevelName = "'" + HttpUtility.JavaScriptStringEncode(t[1].ToString()) + "'";
                int k = Convert.ToInt16(arrLevel);
            }
            else
            {
                arrLevel = arrLevel + "," + t[0].ToString();
                arrLevelName = arrLevelName + ",'" + HttpUtility.JavaScriptStringEncode(t[1].ToString()) + "'";
            }
        }

        int MaxLevel = 0;
        DataSet dsMaxLevel = new DataSet();
        org_levelsEventData objOrg = new org_levelsEventData();
        // A missing session value reaches this query as an empty string or as 0.
        dsMaxLevel = objOrg.SelectMaxUserLevel(Convert.ToString(Session["LevelRights"]), Convert.ToString(Session["UserGroupName"]), Convert.ToInt32(Session["parentLevelId"]));
        // MaxLevel stays 0 when the result is null, has no table, has no rows, or holds a null
        // MaxLevel.
        if (dsMaxLevel != null && dsMaxLevel.Tables.Count > 0 && dsMaxLevel.Tables[0].Rows.Count > 0)
        {
            if (dsMaxLevel.Tables[0].Rows[0]["MaxLevel"] != DBNull.Value)
            {
                MaxLevel = Convert.ToInt32(dsMaxLevel.Tables[0].Rows[0]["MaxLevel"]); ;
            }
        }

        org_levelsEventData org_class = new org_levelsEventData();
        // Column 0 of the rows returned for that level is joined into arrOrgLevel.
        org_class.GetOrgParentLevels_FromID(MaxLevel);

        DataSet orgDs = new DataSet();
        orgDs = org_class.GetOrgParentLevels();
        int i = 0;
        foreach (DataRow t in orgDs.Tables[0].Rows)
        {
            if (arrOrgLevel == "")
            {
                arrOrgLevel = t[0].ToString();
            }
            else
            {
                arrOrgLevel = arrOrgLevel + "," + t[0].ToString();
            }
            // i keeps the id of the last row and is appended once more to orgArray. Ids 3 and 7
            // give new Array( 3,7,7).
            i = Convert.ToInt32(t[0]);
        }


            Page page = this.Page;
        
        string startUpScript = "AjaxCall";

        // With no org rows, arrOrgLevel is empty, and orgArray then holds (0,0): nothing preselected.
        string script = "<script>var orgArray=new Array( " + (arrOrgLevel == "" ? "0" : arrOrgLevel) + "," + i + ");var OrgDesignationId=" + OrgDesignationId +
           ";  var ReportingTo=" + ReportingTo + "; var AthorityTo=" + AuthorityTo +
           ";var totLevels =" + Convert.ToInt32(noLevels) + ";var levelArray=new Array(" + arrLevel +
           "); var levelNameArray = new Array(" + arrLevelName +
           "); chckLevel1_getOrg(0,0,'" + rm.GetString("Select", ci) + "');</script>";

        // The key "AjaxCall" registers this script once per page. A later registration with the
        // same key is ignored.
        page.RegisterStartupScript(startUpScript, script);
    }
}
