/*
 * Web Forms page for editing one organisation level, identified by the level id held in session.
 * On the first request it loads that level's row and copies each non-empty column into its text
 * box. Save sends every text box value to ModifyLevel and then returns to the details page. Cancel
 * returns without writing anything. Both buttons clear the session level id before redirecting,
 * and pass the id in the query string instead.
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
using Base;
public class Masters_TA_UI_Master_LevelModify : BasePage
{
    protected Label lblHead;
    protected TextBox txtLevelName;
    protected TextBox txtDescription;
    protected TextBox txtCity;
    protected TextBox txtState;
    protected TextBox txtCountry;
    protected TextBox txtZip;
    protected TextBox txtPhone1;
    protected TextBox txtPhone2;
    protected TextBox txtFax;
    protected TextBox txtMobile;
    protected TextBox txtEmail;
    protected TextBox txtWeb;
    protected Button btn_save;
    protected Button btn_Delete;
    protected Button btn_cancel;
  
    /// <summary>
    /// Used only on the first load, to select the "OrgSettings" menu entry.
    /// </summary>
    cls_Common objCommon = new cls_Common();
    #region Application Instance
    /// <summary>
    /// Typed wrappers that cast the context's profile and application objects.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(Context.ApplicationInstance));
        }
    }
    #endregion Application Instance

    /// <summary>
    /// Rebuilt on every request in Page_Load, so event handlers could use them too.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language is the resource base name, so each language needs a matching
        // resource set in App_GlobalResources.
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        

	    try
	    {
            if (!Page.IsPostBack)
            {
                getLevelDetails();
                // Runs client validation first. If it fails, the click returns false and no
                // postback happens. If it passes, the confirm result decides whether the save
                // posts back. The script is set only on first load and relies on view state to
                // keep it on later postbacks.
                btn_save.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "?');return false;";
                objCommon.menu("OrgSettings", "6");
            }
        }

	    catch (Exception ee)
	    {
	        // Logs the full exception, then rethrows with "throw;" so the original stack trace is
	        // kept.
	        System.Diagnostics.Trace.TraceError(ee.ToString());
	        throw;
	    }
    }

    protected void getLevelDetails()
    {
       
        org_levelsEventData objLevel = new org_levelsEventData();
        DataSet ds = new DataSet();
        // Session values that are missing convert to 0 or "", so with no level id in session the
        // query runs with id 0.
        ds = objLevel.selectLevelDetails(Convert.ToInt32(Session["orgLevelid"]), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), Convert.ToInt32(Session["parentLevelId"]));
        // With no row, every box keeps its markup default. The code assumes at least one table
        // comes back.
        if (ds.Tables[0].Rows.Count > 0)
        {
            // Convert.ToString turns DBNull into "", so null columns are skipped like empty ones.
            if (Convert.ToString(ds.Tables[0].Rows[0]["levelName"]) != "")
            {
                // For a level named "Region", the heading becomes "Region Details".
                lblHead.Text = Convert.ToString(ds.Tables[0].Rows[0]["levelName"]) + " Details";
                txtLevelName.Text = Convert.ToString(ds.Tables[0].Rows[0]["levelName"]);
            }

            if (Convert.ToString(ds.Tables[0].Rows[0]["description"]) != "")
            {
                txtDescription.Text = Convert.ToString(ds.Tables[0].Rows[0]["description"]);
            }

            if (Convert.ToString(ds.Tables[0].Rows[0]["city"]) != "")
            {
                txtCity.Text = Convert.ToString(ds.Tables[0].Rows[0]["city"]);
            }

            if (Convert.ToString(ds.Tables[0].Rows[0]["state"]) != "")
            {
                txtState.Text = Convert.ToString(ds.Tables[0].Rows[0]["state"]);
            }

            if (Convert.ToString(ds.Tables[0].Rows[0]["country"]) != "")
            {
                txtCountry.Text = Convert.ToString(ds.Tables[0].Rows[0]["country"]);
            }

            if (Convert.ToString(ds.Tables[0].Rows[0]["zip"]) != "")
            {
                txtZip.Text = Convert.ToString(ds.Tables[0].Rows[0]["zip"]);
            }

            if (Convert.ToString(ds.Tables[0].Rows[0]["phone1"]) != "")
            {
                txtPhone1.Text = Convert.ToString(ds.Tables[0].Rows[0]["phone1"]);
            }

            if (Convert.ToString(ds.Tables[0].Rows[0]["phone2"]) != "")
            {
                txtPhone2.Text = Convert.ToString(ds.Tables[0].Rows[0]["phone2"]);
            }

            if (Convert.ToString(ds.Tables[0].Rows[0]["fax1"]) != "")
            {
                txtFax.Text = Convert.ToString(ds.Tables[0].Rows[0]["fax1"]);
            }

            if (Convert.ToString(ds.Tables[0].Rows[0]["fax2"]) != "")
            {
                // txtMobile is filled from the fax2 column.
                txtMobile.Text = Convert.ToString(ds.Tables[0].Rows[0]["fax2"]);
            }

            if (Convert.ToString(ds.Tables[0].Rows[0]["email"]) != "")
            {
                txtEmail.Text = Convert.ToString(ds.Tables[0].Rows[0]["email"]);
            }

            if (Convert.ToString(ds.Tables[0].Rows[0]["webAddress"]) != "")
            {
                txtWeb.Text = Convert.ToString(ds.Tables[0].Rows[0]["webAddress"]);
            }





        }
    }


    protected void btn_save_Click(object sender, EventArgs e)
    {
        org_levelsEventData objLevelAdd = new org_levelsEventData();
        objLevelAdd.ModifyLevel(Convert.ToInt32(Session["orgLevelid"]), txtLevelName.Text, txtDescription.Text, txtCity.Text, txtState.Text, txtCountry.Text, txtZip.Text, txtPhone1.Text, txtPhone2.Text, txtFax.Text, txtMobile.Text, txtEmail.Text, txtWeb.Text);

        // The id is read before the session entry is cleared, so it can still be put in the
        // redirect URL.
        int lvlid = Convert.ToInt32(Session["orgLevelid"]);
        Session["orgLevelid"] = null;
        // Response.Redirect ends the response, so nothing after this line runs.
        Response.Redirect("TA_UI_Master_LevelDetails.aspx?tid=" + lvlid);
    }


    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        int lvlid = Convert.ToInt32(Session["orgLevelid"]);
        Session["orgLevelid"] = null;
        Response.Redirect("TA_UI_Master_LevelDetails.aspx?tid=" + lvlid);

    }

    public Masters_TA_UI_Master_LevelModify()
    {
    }
}
