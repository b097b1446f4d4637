/*
 * Lists organization levels in a DevExpress grid and limits the add, edit, view and delete actions
 * to the current user group's rights for screen 47. Page_Load runs on every request: it applies
 * the grid CSS from the session, sets localized captions, and then UserRights shows or hides
 * columns and buttons. Deletion comes either from a per-row button whose CommandName holds the
 * level id, or from the Delete button using the ids placed client-side in hdnSelectRow. Both paths
 * call DelLev with "D" and reload the page through an alert. ObjectDataSource1_Updated reports the
 * result of a grid edit from the first cell of the returned data.
 */
using System;
using System.Web;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Web.SessionState;
using DevExpress.Web;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Reflection;

public class Organization_Settings_Organization_Levels : Base.BasePage, IRequiresSessionState
{

    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Set in Page_Load and read later by the click and Updated handlers, which the page lifecycle
    /// runs after Page_Load.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;

    protected Label lblTitle;
    protected SiteMapPath site;
    protected HiddenField hdnSelectRow;
    protected HiddenField hdnGetAllid;
    protected ASPxGridView grvLevel;
    protected ObjectDataSource ObjectDataSource1;
    protected LinkButton butAdd;
    protected LinkButton btn_Delete;
    protected Label lblImportNote;
    protected Label lblnotes1;
    protected Label Label2;
    protected Label Label1;
    protected Label Label3;


    string gstrUserGroupName = string.Empty;
    cls_Common objCommon = new cls_Common();


    protected DefaultProfile Profile
    {
        get { return Context.Profile as DefaultProfile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return this.Context.ApplicationInstance as ASP.global_asax; }
    }


    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        grvLevel.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);

        if (!Page.IsPostBack)
        {
            objCommon.menu("OrgSettings", "47");
        }

        // Convert.ToString does not throw when the session key is missing, unlike the direct
        // ToString call used elsewhere.
        string sessionActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(sessionActiveLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);
        // Runs on every request, postbacks included, so visibility is applied again after each
        // round trip.
        UserRights();
        btn_Delete.Focus();
    }


    /// <summary>
    /// The sender is the clicked row's LinkButton, whose CommandName carries the level id;
    /// converting it to an int throws on non-numeric text before DelLev is reached.
    /// </summary>
    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        levelsEventData objlevelsEventData = new levelsEventData();
        LinkButton btn_Delete = sender as LinkButton;
        int LevelId = Convert.ToInt32(btn_Delete.CommandName);
        objlevelsEventData.DelLev(Convert.ToString(LevelId), "D");

        string alertText = "alert('" + rm.GetString("Alert_Level_Settings_Deleted_Successfully", ci) + "');" +
        "location.replace('Organization_levels.aspx');";
        Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", alertText, true);
    }

    protected void butAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("Organization_levelAdd.aspx");
    }

    /// <summary>
    /// hdnSelectRow is filled client-side and passed to DelLev unchanged, in whatever format the
    /// client wrote.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        levelsEventData objlevelsEventData = new levelsEventData();
        if (hdnSelectRow.Value != string.Empty)
        {
            objlevelsEventData.DelLev(hdnSelectRow.Value, "D");
        }
        string alertText = "alert('" + rm.GetString("Alert_Level_Settings_Deleted_Successfully", ci) + "');" +
        "location.replace('Organization_levels.aspx');";
        Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", alertText, true);
    }


    /// <summary>
    /// Column indices must match the grid's column order in markup: 1 is the level id, 2 the level
    /// name, 3 the parent id and 4 edit. UserRights also relies on indices 0, 5 and 6.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblImportNote.Text = rm.GetString("Field_ImportantNote", ci);
        butAdd.Text = "&nbsp;&nbsp;" + rm.GetString("btn_AddNewLevel", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        grvLevel.Columns[1].Caption = rm.GetString("Level_Id", ci);
        grvLevel.Columns[3].Caption = rm.GetString("Parent_Id", ci);
        grvLevel.Columns[2].Caption = rm.GetString("LevelDetails_LevelName", ci);
        grvLevel.Columns[4].Caption = rm.GetString("Grid_Edit", ci);
        lblTitle.Text = rm.GetString("Org_Level_Settings", ci);

    }

    /// <summary>
    /// Each privilege counts as granted only when its column is non-null and equals 1. Delete
    /// controls columns 0 and 6 and the Delete button, modify controls column 4, and view controls
    /// column 5. With no rights row the user is redirected to the landing page. Exceptions are
    /// caught and ignored, so on failure the controls keep whatever visibility they already had.
    /// </summary>
    private void UserRights()
    {
        try
        {
    
            ds_Checkuser = objCheckUser.checkRights(47,
                Convert.ToInt32(Session["userGroup_Id"]),"");

            if (ds_Checkuser.Tables[0].Rows.Count > 0)
            {
                if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
                {
                    // The Add button appears only when the grid is empty. For example, a user with
                    // the add right sees Add when 0 rows are visible but not when 3 are.
                    if (grvLevel.VisibleRowCount > 0 )
                    {
                        butAdd.Visible = false;
                    }
                    else
                    {
                        butAdd.Visible = true;
                    }
                }
                else
                {
                    butAdd.Visible = false;
                }
                if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
                {
                    grvLevel.Columns[0].Visible = true;
                    grvLevel.Columns[6].Visible = true;
                    btn_Delete.Visible = true;
                }
                else
                {
                    grvLevel.Columns[0].Visible = false;
                    grvLevel.Columns[6].Visible = false;
                    btn_Delete.Visible = false;
                }
                if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
                {
                    grvLevel.Columns[4].Visible = true;
                }
                else
                {
                    grvLevel.Columns[4].Visible = false;
                }
                if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
                {
                    grvLevel.Columns[5].Visible = true;
                }
                else
                {
                    grvLevel.Columns[5].Visible = false;
                }
            }
            else
            {
                Response.Redirect("OrganizationLandingPage.aspx");
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// If the first cell is "0", the saved alert is shown. Any other value, DBNull included, shows
    /// the name-already-exists alert. A null or empty result shows no alert at all.
    /// </summary>
    protected void ObjectDataSource1_Updated(object sender, ObjectDataSourceStatusEventArgs e)
    {
        DataSet retVal = new DataSet();
        retVal = (DataSet)e.ReturnValue;
        if (retVal != null && retVal.Tables.Count > 0 && retVal.Tables[0].Rows.Count > 0)
        {
            if (retVal.Tables[0].Rows[0][0] != System.DBNull.Value && Convert.ToString(retVal.Tables[0].Rows[0][0]) == "0")
            {
                Page.RegisterStartupScript("Alert", "<script>alert('" + rm.GetString("Alert_Level_Settings_Saved_Successfully", ci) + "');</script>");
            }
            else
            {
                Page.RegisterStartupScript("Alert", "<script>alert('" + rm.GetString("Alert_Levelnamealreadyexits", ci) + "');</script>");
            }
        }
    }

    /// <summary>
    /// On a data row whose template delete button is disabled, the button's client click script is
    /// removed, so clicking it runs nothing in the browser.
    /// </summary>
    protected void grvLevel_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == GridViewRowType.Data)
        {
            LinkButton btnDelete = grvLevel.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete") as LinkButton;
            if (btnDelete != null && !btnDelete.Enabled)
            {
                btnDelete.OnClientClick = null;
            }
        }
    }
}
