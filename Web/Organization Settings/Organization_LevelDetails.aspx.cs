/*
 * Shows one organisation level's child levels in a localized grid, with an add button and a delete
 * column controlled by the user group's rights. Page_Load builds the resource manager from the
 * session language. It then localizes the controls, stores the requested level id in session on
 * first load, and applies the rights check. getLevelDetails reads that session id to set the
 * heading. The cancel handler clears the id before leaving.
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
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Web.UI.WebControls.Expressions;
using BusinessAccessLayer;

public partial class Organization_Settings_Organization_LevelDetails : Base.BasePage
{
    ResourceManager rm; CultureInfo ci;
    DemoVersion objDemoVersion = new DemoVersion();
    cls_Common objCommon = new cls_Common();
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The session language string is the resource base name passed to ResourceManager, so rm
        // and ci must be set before LoadStrings or any GetString call below.
        string li = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(li,Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        string s;
        s = "";
        s = s + "<script language='javascript'>";
        s = s + "SetAlertMessages('" + rm.GetString("Alert_AreyousuretoDelete", ci) + "');";
        s = s + "</script>";
        Page.RegisterStartupScript("SetAlertMessages", s);

        try
        {
            // The add button shows only while the grid has no rows. The rights check further down
            // repeats this test, so it only narrows the result, never widens it.
            if (grvLevel.Rows.Count > 0)
            {
                butAdd.Visible = false;
            }
            else
            { butAdd.Visible = true; }
            if (!IsPostBack)
            {
                short id;
                // TryParse leaves id at 0 when tid is missing, non-numeric or outside Int16 (for
                // example 40000). The session id and heading are then left untouched.
                Int16.TryParse(Request.QueryString["tid"], out id);
                if (id != 0)
                {
                    Session["levelid"] = id;
                    getLevelDetails();
                }
                objCommon.menu("OrgSettings", "47");
            }
            Cls_CheckUser obj = new Cls_CheckUser();
            // Looks up the rights row for page 47 for the current user group. A missing or null
            // addPrv or deletePrv counts as no right. No row at all sends the user back to the
            // levels list.
            DataSet dsRights = obj.checkRights(47, (Convert.ToInt32(Session["userGroup_Id"])), " ");
            if (dsRights.Tables[0].Rows.Count > 0)
            {
                if (dsRights.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(dsRights.Tables[0].Rows[0]["addPrv"]) == 1)
                {
                    if (grvLevel.Rows.Count > 0)
                    {
                        butAdd.Visible = false;
                    }
                    else
                    { butAdd.Visible = true; }
                }
                else
                {
                    butAdd.Visible = false;
                }

                if (dsRights.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(dsRights.Tables[0].Rows[0]["deletePrv"]) == 1)
                {
                    grvLevel.Columns[4].Visible = true;
                }
                else
                {
                    grvLevel.Columns[4].Visible = false;
                }
            }
            else
            {
                Response.Redirect("Organisation_levels.aspx");
            }
        }
        catch (Exception ex)
        {
            Response.Write(ex);
        }
    }

    protected void getLevelDetails()
    {
        levelsEventData objLevel = new levelsEventData();
        DataSet ds = new DataSet();
        // Uses the id stored by Page_Load. If the first row's levelName is empty, lblHead keeps
        // whatever text it already had.
        ds = objLevel.selectLevelDetails(Convert.ToInt16(Session["levelid"]));
        if (ds.Tables[0].Rows.Count > 0)
        {
            if (Convert.ToString(ds.Tables[0].Rows[0]["levelName"]) != "")
            {
                lblHead.Text = Convert.ToString(ds.Tables[0].Rows[0]["levelName"]) + " " + rm.GetString("Caption_Details", ci);
            }
        }
        else
        {
            lblHead.Text = rm.GetString("btn_Add_Child_Level", ci);
        }
    }
    private void LoadStrings(CultureInfo ci)
    {
        lblHeader.Text = rm.GetString("Org_Level_Settings", ci);
        butAdd.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add_Child_Level", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        // Column 4 is the delete column that the rights check shows or hides, and column 2 holds
        // the child level.
        grvLevel.Columns[4].HeaderText = rm.GetString("DeleteStatus", ci);
        grvLevel.Columns[2].HeaderText = rm.GetString("Child_Level", ci);
    }

    protected void butAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("Organization_levelAdd.aspx");
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        // Clears the level id so a later visit without tid does not reuse it.
        Session["levelid"] = null;
        Response.Redirect("Organization_levels.aspx");
    }

    protected void grvLevel_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Sets the localized delete text on each data row's label in cell 0. This relies on rm
            // and ci already being set by Page_Load.
            Label lb = (Label)e.Row.Cells[0].FindControl("lbllev");

            lb.Text = rm.GetString("btn_Delete", ci);
        }
    }
}
