/*
 * Lists user groups in a DevExpress grid bound to ObjectDataSource1, with every caption localized
 * through rm. A first request sets the menu, labels, site map provider and a startup script
 * carrying two localized alert texts, then checks rights. That check hides the add button or sends
 * the user to the landing page. grdViewUserGroup_HtmlRowCreated localizes each data row's link
 * labels. It hides the dashboard labels when the license check returns 0 and hides the delete link
 * when the group still has records. Search refuses empty text, and Clear empties the filter; both
 * rebind the grid to the same data source.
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
using System.Reflection;
using System.Threading;

public partial class Masters_TA_UI_Master_groupView : Base.BasePage
{
    /// <summary>
    /// Used for the menu and the per-row license check.
    /// </summary>
    cls_Common objcommon = new cls_Common();

    #region variables
    private ResourceManager rm;
    private CultureInfo ci;
    string strSetAlert = "";
    /// <summary>
    /// Overwritten for each data row by the license check.
    /// </summary>
    int dashboard;
    private String source_Language;
    #endregion

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Set on every request, postbacks included, so the grid keeps its stylesheet.
        grdViewUserGroup.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // rm and ci are rebuilt on each request because page fields do not survive between
        // requests. GetEmptyText and the row handler read them.
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        if (!Page.IsPostBack)
        {
            objcommon.menu("Previlege", "21");
            LoadStrings(ci);
            site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
            strSetAlert += "<script language='javascript'>";
            // The empty string literals add nothing. The script comes out as MaxLengthh('<max
            // length text>','<delete confirm text>');
            strSetAlert += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "'" + "" + "" + "" + ",'" + rm.GetString("Alert_AreyousuretoDelete", ci) + "');";
            strSetAlert += "</script>";
            // Registered under the key "MaxLengthh", so a second registration with that key is
            // ignored.
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);
            // Runs after LoadStrings, so the add button text is set even when the button ends up
            // hidden.
            CheckUserRights();
        }
        // Assigned on every request, so postbacks rebind to ObjectDataSource1 whatever happens in
        // the handlers.
        grdViewUserGroup.DataSourceID = ObjectDataSource1.ID;

    }


    //This function is to check rights for the User Groups. If new privilege is set while
    //UserGroup is loogged in, it will count immediately
    private void CheckUserRights()
    {
        Cls_CheckUser objCheckUser = new Cls_CheckUser();
        DataSet ds;
        // Looks up rights for page id 21, the same id given to the menu call. A missing session
        // group id converts to 0.
        ds = objCheckUser.checkRights(21, Convert.ToInt32(Session["userGroup_Id"]), " ");
        // No rights row redirects away. A row whose addPrv is null or not 1 hides the add button.
        if (ds.Tables[0].Rows.Count > 0)
        {
            if (ds.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value && Convert.ToInt32(ds.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                this.btn_add.Visible = true;
            }
            else
            {
                this.btn_add.Visible = false;
            }
        }
        else
        {
            // Response.Redirect with a single argument ends the current response.
            Response.Redirect("MasterLandingPage.aspx");
        }

    }

    #region  MethodsVoidType

    // To Assign String
    private void LoadStrings(CultureInfo ci)
    {
        lbl_HeaderUserGroups.Text = rm.GetString("Menu_Masters_UserGroups", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        // Assumes the grid's first column is the group name.
        grdViewUserGroup.Columns[0].Caption = rm.GetString("AddGroups_GroupName", ci);

        lbl_GroupName.Text = rm.GetString("AddGroups_GroupName", ci);

        btn_Search.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Search", ci);
        btn_Clear.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Clear", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
    }

    // To Fill Grid 

    private void FillGrid_Search()
    {

        // The trimmed text is written back, so the box shows what was searched.
        string GroupName_Search = this.txt_GroupName.Text.Trim();
        this.txt_GroupName.Text = GroupName_Search;
        // Empty or whitespace-only input prompts, focuses the box and returns. The grid still has
        // the data source Page_Load gave it.
        if (GroupName_Search == string.Empty)
        {
            Message(rm.GetString("Alert_Pleasetypethegroupnametosearch", ci));
            this.txt_GroupName.Focus();
            return;
        }

        grdViewUserGroup.DataSourceID = ObjectDataSource1.ID;
    }

    #endregion

    #region events
    // display 'No Records Found' for an empty grid

    public void GetEmptyText(object sender, EventArgs e)
    {
        // The sender must be a Label, or the cast throws InvalidCastException.
        System.Web.UI.WebControls.Label lbl = (System.Web.UI.WebControls.Label)sender;
        lbl.Text = rm.GetString("Alert_Norecordsfound", ci);
    }


    // handles the clear button's click

    protected void btn_Clear_Click(object sender, EventArgs e)
    {
        // Empties the filter text before the grid rebinds.
        this.txt_GroupName.Text = String.Empty;
        grdViewUserGroup.DataSourceID = ObjectDataSource1.ID;
    }

    // handles the serach button's click
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        FillGrid_Search();
    }

    // navigates to the add page
    protected void btn_add_Click(object sender, EventArgs e)
    {
        // The add page reads the session from its cookie.
        Response.Redirect("TA_UI_Master_groupAdd.aspx");
    }


    //Handles the Html Row Created event of the grid
    protected void grdViewUserGroup_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        // Header, footer and other row kinds are skipped.
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {

            // Rebuilds rm and ci for each data row with the same inputs Page_Load uses.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            // Queries the license for page 179 once per row. A result of 0 hides both dashboard
            // labels found below.
            dashboard = objcommon.CheckPageExistsInLicense(179);

            System.Web.UI.WebControls.Label lblDashboard = (System.Web.UI.WebControls.Label)grdViewUserGroup.FindRowCellTemplateControl(e.VisibleIndex, null, "lblDashboard");
            System.Web.UI.WebControls.Label lbl_HeaderUserGroups_Dash = (System.Web.UI.WebControls.Label)grdViewUserGroup.FindRowCellTemplateControl(e.VisibleIndex, null, "lblslash");
            if (dashboard == 0)
            {
                if (lblDashboard != null)
                    lblDashboard.Visible = false;
                if (lbl_HeaderUserGroups_Dash != null)
                    lbl_HeaderUserGroups_Dash.Visible = false;
            }

            int groupID = Convert.ToInt32(e.GetValue("groupId"));
            userRightsEventData objDelete = new userRightsEventData();
            DataSet ds = new DataSet();
            // One CheckUserGroupForDel call per row, using the row's groupId and "C".
            ds = objDelete.CheckUserGroupForDel(groupID, "C");

            System.Web.UI.WebControls.Label lblDelete = (System.Web.UI.WebControls.Label)grdViewUserGroup.FindRowCellTemplateControl(e.VisibleIndex, null, "lblDele");
            System.Web.UI.WebControls.Label lblSeperator = (System.Web.UI.WebControls.Label)grdViewUserGroup.FindRowCellTemplateControl(e.VisibleIndex, null, "lblSep");
            // A recCount above 0 hides the delete link's parent and the separator. A recCount of 0
            // sets the separator to "/". No row, or a null count, leaves both as the template set
            // them.
            if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["recCount"] != System.DBNull.Value)
            {
                if (Convert.ToInt16(ds.Tables[0].Rows[0]["recCount"]) > 0)
                {
                    if (!(lblDelete == null))
                        lblDelete.Parent.Visible = false; // its link, which would stay empty without it
                    if (!(lblSeperator == null))
                        lblSeperator.Visible = false;
                }
                else
                {
                    if (!(lblSeperator == null))
                        lblSeperator.Text = "/";
                }
            }


            // Each lookup returns null when the row template lacks that id, so every use is
            // guarded.
            System.Web.UI.WebControls.Label lblEditLevel = (System.Web.UI.WebControls.Label)grdViewUserGroup.FindRowCellTemplateControl(e.VisibleIndex, null, "lblEditLevel");
            if (lblEditLevel != null)
            {
                lblEditLevel.Text = rm.GetString("LevelWiseRights", ci);
                lblEditLevel.ToolTip = rm.GetString("lblEditLevelwiseRights", ci);
            }

            System.Web.UI.WebControls.Label lblHId = (System.Web.UI.WebControls.Label)grdViewUserGroup.FindRowCellTemplateControl(e.VisibleIndex, null, "lblHId");
            if (lblHId != null)
            {
                lblHId.ToolTip = rm.GetString("lblEditgrouprights", ci);
            }

            System.Web.UI.WebControls.Label lblEdit = (System.Web.UI.WebControls.Label)grdViewUserGroup.FindRowCellTemplateControl(e.VisibleIndex, null, "lblEdit");
            if (lblEdit != null)
            {
                lblEdit.Text = rm.GetString("ModuleRights", ci);
                lblEdit.ToolTip = rm.GetString("ModuleRightsTooltip", ci);
            }

            // The same control as lblDashboard, so its text and tooltip are set even when it was
            // hidden above.
            System.Web.UI.WebControls.Label lblDashboard1 = (System.Web.UI.WebControls.Label)grdViewUserGroup.FindRowCellTemplateControl(e.VisibleIndex, null, "lblDashboard");
            if (lblDashboard1 != null)
            {
                lblDashboard1.Text = rm.GetString("DashboardRights", ci);
                lblDashboard1.ToolTip = rm.GetString("DashboardRightsTooltip", ci);
            }

            System.Web.UI.WebControls.Label lblAssignedText = (System.Web.UI.WebControls.Label)grdViewUserGroup.FindRowCellTemplateControl(e.VisibleIndex, null, "lblAssignedText");
            if (lblAssignedText != null)
            {
                lblAssignedText.Text = rm.GetString("AssignedTo", ci);
                lblAssignedText.ToolTip = rm.GetString("AssignedToTooltip", ci);
            }

            System.Web.UI.WebControls.Label lblDelete_new = (System.Web.UI.WebControls.Label)grdViewUserGroup.FindRowCellTemplateControl(e.VisibleIndex, null, "lblDele");
            if (lblDelete_new != null)
            {
                lblDelete_new.Text = rm.GetString("btn_Delete", ci);
                lblDelete_new.ToolTip = rm.GetString("DeleteUsergroupTooltip", ci);
            }


            if (lbl_HeaderUserGroups_Dash != null)
            {
                lbl_HeaderUserGroups_Dash.ToolTip = rm.GetString("lblEditgrouprights", ci);
            }
            // The separator shares the group-rights tooltip with the dashboard slash.
            if ((lblSeperator != null))
            {
                lblSeperator.ToolTip = rm.GetString("lblEditgrouprights", ci);
            }


        }
    }
}
    #endregion
