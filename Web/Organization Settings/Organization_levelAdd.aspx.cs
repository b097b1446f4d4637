/*
 * Adds a child level under the level id held in Session["levelid"], or under 0 when none is set.
 * Every request re-localizes the labels, and the first request also sets the menu, the focus and a
 * client-side confirmation gated by validation. A save whose recCount is 0 clears the session
 * level, alerts success and returns to the levels list; a positive recCount shows nothing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;       //basic libraries are included
using System.Web.UI.WebControls;
using System.Net.NetworkInformation;
using System.Resources;
using System.Globalization;
using System.Threading;

public partial class Organization_Settings_Organization_levelAdd : Base.BasePage
{
    ResourceManager objResourceManager;
    CultureInfo objCultureInfo;
    cls_Common objcommon = new cls_Common();

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender,e);
        string strCurrCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        objResourceManager = new ResourceManager(strCurrCulture, System.Reflection.Assembly.Load("App_GlobalResources"));
        objCultureInfo = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(objCultureInfo);
        if (!Page.IsPostBack)
        {
            objcommon.menu("OrgSettings","47");
            txtLevelName.Focus();
            // The confirm appears only after the client validators pass; otherwise the handler
            // returns false and no postback happens.
            btnAdd.OnClientClick = "if(Page_ClientValidate()) return confirm('" + objResourceManager.GetString("Alert_AreyousuretoAddChildLevel", objCultureInfo) + "');return false;";
        }
    }

    protected void butAdd_Click(object sender, EventArgs e)
    {
        // A missing session value gives 0, while a value above 32767 makes Convert.ToInt16 throw
        // an OverflowException.
        int levelid = Convert.ToInt16(Session["levelid"]);
        if (levelid == 0)
        {
            levelid = 0;
        }

        levelsEventData objclass = new levelsEventData();
        DataSet ds = new DataSet();
        // Single quotes are doubled before the insert, e.g. Level's becomes Level''s.
        ds = objclass.insertNewLevel(txtLevelName.Text.Trim().Replace("'", "''"), levelid,
                                Convert.ToString(Session["EmpAutoID"]));
        if (ds.Tables[0].Rows.Count > 0)
        {
            if (ds.Tables[0].Rows[0]["recCount"] != DBNull.Value)
            {
                // A positive recCount leaves the page as it is, with no message and the session
                // level kept.
                if (Convert.ToInt16(ds.Tables[0].Rows[0]["recCount"]) > 0)
                {
                }
                else
                {
                    
                    // Clears the parent level so that the next add starts without one.
                    Session["levelid"] = null;
                    string Alert = "alert('" + objResourceManager.GetString("Alert_Level_Settings_Saved_Successfully", objCultureInfo) + "');location.replace('Organization_levels.aspx');";
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", Alert, true);
                }
            }
        }
    }

    private void LoadStrings(CultureInfo ci)
    {
        lblHeader.Text = objResourceManager.GetString("Org_Level_Settings", ci);
        lblLeavelName.Text = objResourceManager.GetString("LevelDetails_LevelName", ci);
        lbl_Man.Text = objResourceManager.GetString("IndicatesMandatoryFields", ci);
        RequiredFieldValidator1.ErrorMessage = objResourceManager.GetString("Req_Levelname", ci);
        btnAdd.Text = "&nbsp;&nbsp;" + objResourceManager.GetString("btn_Add_Child_Level", ci);
        btnCancel.Text = "&nbsp;&nbsp;" + objResourceManager.GetString("btn_Back", ci);
        lblFilter.Text = objResourceManager.GetString("lblFilter", ci);
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("Organization_levels.aspx");
    }
}
