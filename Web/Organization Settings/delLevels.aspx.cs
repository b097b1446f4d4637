/*
 * Deletes the level whose id arrives as nid, but only when CheckForDelLev with "C" returns a
 * checkFlag of zero. A positive flag shows an alert and sends the browser back without deleting. A
 * zero flag deletes through DelLev with "D", alerts success and replaces the location with
 * Organization_levels.aspx. No rows, or a null flag, produce no script at all.
 */
using System;
using System.Data;
using System.Resources;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Threading;
using System.Reflection;
using DataAccessLayer;

public class Organization_Settings_delLevels : Base.BasePage
{
    ResourceManager rm;
    CultureInfo ci;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        levelsEventData obj = new levelsEventData();
        // nid is passed on as text without conversion, and a missing key passes null.
        string intL = Request.QueryString["nid"];
        DataSet ds = new DataSet();
        ds = obj.CheckForDelLev(intL, "C");
        if (ds.Tables[0].Rows.Count > 0)
        {
            if (ds.Tables[0].Rows[0]["checkFlag"] != System.DBNull.Value)
            {
                if (Convert.ToInt16(ds.Tables[0].Rows[0]["checkFlag"]) > 0)
                {
                    string concatstr = ""; 
                    concatstr += "<script language='javascript'>";
                    concatstr +=
                     "alert('" + rm.GetString("Alert_Cannot_Delete_this_Record_It_is_Already_mapped", ci) + "');history.go(-1)";
                    concatstr += "</script>";
                    Page.RegisterStartupScript("DelAlert2", concatstr);

                }
                else
                {
                    // Deletion happens only in this branch, after the check confirmed a zero flag.
                    // Both branches register under the same key, but only one of them runs.
                    obj.DelLev(intL, "D");
                    string concatstr1 = "";
                    concatstr1 += "<script language='javascript'>";
                    concatstr1 +=
                     "alert('" + rm.GetString("Alert_RecordDeletedSuccessfully", ci) + "');";
                    concatstr1 += "location.replace('Organization_levels.aspx');";
                    concatstr1 += "</script>";
                    Page.RegisterStartupScript("DelAlert2", concatstr1);
                }
            }
        }
    }
}
