/*
 * Sends level data to the browser for a chain of level pickers. The parent levels of the session's
 * orgLevelid are fetched, and their ids and names are joined into two JavaScript array literals. A
 * startup script then declares these arrays with totLevels and calls chckLevel1_getOrg with the
 * localized "Select" caption. Page_Load sets rm and ci before getLev runs, because the script
 * needs the caption.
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

public partial class UserControls_TA_uc_Levels : System.Web.UI.UserControl
{
    private cls_Common objCommon = new cls_Common();
    ResourceManager rm;
    CultureInfo ci;

    protected void Page_Load(object sender, EventArgs e)
    {
        
        string language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        getLev();
    }

    private void getLev()
    {
        string arrLevel = "";
        string arrLevelName = "";
        DataSet rst = new DataSet();
        // Convert.ToInt16 turns a missing session value into 0; a value outside the Int16 range
        // throws.
        int levelid = Convert.ToInt16(Session["orgLevelid"]);
        objCommon.GetParentLevels_FromLevelID(levelid);
        rst = objCommon.GetParentLevels();

        // Column 0 of each row goes into the id list and column 1 into the name list, in row
        // order.
        foreach (DataRow t in rst.Tables[0].Rows)
        {
            if (arrLevel == "")
            {
                arrLevel = t[0].ToString();
                // Names are escaped so each name stays a valid
                // JavaScript string literal inside '...'.
                arrLevelName = "'" + HttpUtility.JavaScriptStringEncode(t[1].ToString()) + "'";
                string s = t[1].ToString() + "'";
                int k = Convert.ToInt16(arrLevel);
            }
            else
            {
                // Ids are joined unquoted. Rows (1, Zone) and (2, Area) give new Array(1,2) and
                // new Array('Zone','Area').
                arrLevel = arrLevel + "," + t[0].ToString();
                arrLevelName = arrLevelName + ",'" + HttpUtility.JavaScriptStringEncode(t[1].ToString()) + "'";
            }
        }


        // totLevels is the row count minus one, so three rows give 2, and no rows give -1 with
        // both arrays empty. If a script with the key "AjaxCalllMethod" is already registered on
        // the page, this one is ignored.
        this.Page.RegisterStartupScript("AjaxCalllMethod", "<script>var totLevels =" + Convert.ToInt16(rst.Tables[0].Rows.Count - 1) + ";var levelArray=new Array(" + arrLevel + "); var levelNameArray = new Array(" + arrLevelName + "); chckLevel1_getOrg(0,0,'" + rm.GetString("Select", ci) + "');</script>");
    }
}
