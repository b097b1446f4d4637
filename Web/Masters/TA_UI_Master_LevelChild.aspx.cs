/*
 * Shows the details page for a child organisation level. On first load it reads the "tid" query
 * value and stores it in session as "orgChildId". It then looks up the child record and its parent
 * level to set the heading. That session value also drives the Add button, which passes it to the
 * add page, while Cancel returns to the levels list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Reflection;

public partial class Masters_TA_UI_Master_LevelChild : Base.BasePage
{

    #region Declarations
    cls_Common objCommon = new cls_Common();
    ResourceManager rm;
    #endregion

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string strLangCode = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strLangCode, Assembly.Load("App_GlobalResources"));
        System.Globalization.CultureInfo ci =
                                    System.Threading.Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);
        try
        {
            if (!Page.IsPostBack)
            {
                // A missing tid converts to 0, so no lookup runs; a non-numeric value throws and
                // is written out by the catch below.
                int orgChild = Convert.ToInt16(Request.QueryString["tid"]);
                if (orgChild != 0)
                {
                    Session["orgChildId"] = orgChild;
                    getLevelDetails();
                }
                // Runs on every first load, whether or not a tid was given.
                objCommon.menu("OrgSettings", "6");
            }
        }
        catch (Exception ex)
        {
            Response.Write(ex);
        }
    }

    protected void getLevelDetails()
    {
        org_levelsEventData orglevData = new org_levelsEventData();
        DataSet dsCL = new DataSet();
        dsCL = orglevData.selectChildLevel(Convert.ToInt16(Session["orgChildId"]));
        if (dsCL.Tables[0].Rows.Count > 0)
        {
            if (Convert.ToString(dsCL.Tables[0].Rows[0]["Id"]) != "")
            {
                DataSet dsPL = new DataSet();
                dsPL = orglevData.selectParentLevel(Convert.ToInt16(dsCL.Tables[0].Rows[0]["Id"]));
                if (dsPL.Tables[0].Rows.Count > 0)
                {
                    // Replaces the query value in session with the child record's Id, which is
                    // what the Add button later passes on.
                    Session["orgChildId"] = Convert.ToInt16(dsCL.Tables[0].Rows[0]["Id"]);
                    if (Convert.ToString(dsPL.Tables[0].Rows[0]["levelName"]) != "")
                    {
                        // A levelName of "Region" gives the heading "Region Details"; an empty
                        // name leaves the heading unchanged.
                        lblHead.Text = Convert.ToString(dsPL.Tables[0].Rows[0]["levelName"]) + " Details";
                    }
                }
            }
        }
    }
    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_OrganisationLevels.aspx");
    }
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        // If no tid was stored on first load, the session value is empty and so is the tid passed
        // to the add page.
        Response.Redirect("TA_UI_Master_LevelChildAdd.aspx?tid=" + Session["orgChildId"]);
    }
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
    }
}
