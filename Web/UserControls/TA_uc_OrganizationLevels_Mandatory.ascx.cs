/*
 * Builds a chain of cascading dropdowns, one per organization level, where choosing an item in one
 * list fills the next list with rows whose ParentId equals the chosen id and resets every list
 * after it. On each request the level rows are read into dsLevels when a user group is in session.
 * The number of levels comes from the parent-level table. The panel is then rebuilt with a label
 * and a dropdown per level, with IDs "1" up to that count. The chosen id is kept in
 * Session["parentLevelId"].
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class UserControls_TA_uc_OrganizationLevels_Mandatory : System.Web.UI.UserControl
{
    private cls_Common objCommon = new cls_Common();
    cls_master_levels objMasterLevels = new cls_master_levels();
    /// <summary>
    /// Holds the level rows for the current user; each list is filled by filtering its first table
    /// on ParentId.
    /// </summary>
    DataSet dsLevels = new DataSet();
    /// <summary>
    /// Stays 0 when the parent-level table has no rows, and then no dropdowns are built.
    /// </summary>
    private int TotalLevelCount;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["UserGroupName"] != null)
        {
            dsLevels = objMasterLevels.getOrgLevelUpdated(0, Convert.ToString(Session["LevelRights"]),
            0, Convert.ToString(Session["UserGroupName"]));
        }

        int MaxLevel = 0;
        MaxLevel = objMasterLevels.getMaxLevel();
        DataSet dsNewParentlevels = new DataSet();
        objCommon.GetParentLevels_FromLevelID(MaxLevel);
        dsNewParentlevels = objCommon.GetParentLevels();
        // Each row of this table becomes one level slot, in row order, and gives that slot its
        // label text.
        if (dsNewParentlevels.Tables[0].Rows.Count > 0)
        {
            TotalLevelCount = dsNewParentlevels.Tables[0].Rows.Count;
        }
        // The panel is emptied before rebuilding so its controls are not added twice.
        pnlLevel.Controls.Clear();
        // With 4 levels, lists "1" to "4" are built, and a clearfix div follows levels 2 and 4, so
        // levels 1 and 2 share a row and levels 3 and 4 share the next.
        for (int iCtrlcnt = 1; iCtrlcnt <= TotalLevelCount; iCtrlcnt++)
        {
            HtmlGenericControl div = new HtmlGenericControl("div");
            div.Attributes.Add("class", "col-md-2");

            //Label Control Creating
            Label lbl = new Label();
            lbl.Text = dsNewParentlevels.Tables[0].Rows[iCtrlcnt - 1]["LevelName"].ToString();

            div.Controls.Add(lbl);
            pnlLevel.Controls.Add(div);

            // The ID is the 1-based level number as a string; the change handler and LoadDropDown
            // find neighbouring lists by adding to or subtracting from it.
            CreateDropDownList(Convert.ToString(iCtrlcnt), iCtrlcnt);

            // BELOW CODE IS FOR BOOTSTRAP DESIGN
            pnlLevel.Controls.Add(new LiteralControl("<div class='col-md-1'></div>"));
            if (iCtrlcnt % 2 == 0)
            {
                pnlLevel.Controls.Add(new LiteralControl("<div class='clearfix form-group'></div>"));
            }
        }

        // This runs only on first load, so a choice the user makes on a postback is not
        // overwritten.
        if (!IsPostBack)
        {
            SelectValue(1);
        }
    }
    /// <summary>
    /// Acts only for count 1: it selects the first real item of list "1" (index 0 is "-Select-")
    /// and calls the change handler directly so that list "2" gets filled.
    /// </summary>
    private void SelectValue(int count)
    {
        if (count == 1)
        {
            DropDownList ddlLevelInOrder = (DropDownList)this.pnlLevel.FindControl(Convert.ToString(1));
            if (ddlLevelInOrder != null && ddlLevelInOrder.Items.Count > 1)
            {
                ddlLevelInOrder.SelectedIndex = 1;
                this.OnSelectedIndexChanged(ddlLevelInOrder, null);
            }
        }
    }
    private void CreateDropDownList(string ID, int Count)
    {
        // bootstrap
        HtmlGenericControl div = new HtmlGenericControl("div");
        div.Attributes.Add("class", "col-md-3");


        DropDownList ddlLevelInOrder = new DropDownList();
        ddlLevelInOrder.ID = ID;
        // Only level 1 is bound when it is created, to rows with ParentId 0; deeper lists start
        // holding just "-Select-" until LoadDropDown fills them.
        if (Count == 1)
        {
            if (dsLevels.Tables.Count > 0)
            {
                DataTable dtLevel1 = new DataTable();
                dsLevels.Tables[0].DefaultView.RowFilter = "ParentId = 0";
                dtLevel1 = dsLevels.Tables[0].DefaultView.ToTable();
                ddlLevelInOrder.DataSource = dtLevel1;
                ddlLevelInOrder.DataValueField = "id";
                ddlLevelInOrder.DataTextField = "name";
                ddlLevelInOrder.DataBind();
            }

            ddlLevelInOrder.CssClass = "form-control select2 Man-dat";
        }
        else
        {
            ddlLevelInOrder.CssClass = "form-control select2";
        }

        // With "-Select-" at index 0, SelectedIndex 0 means no choice, and the change handler
        // relies on this.
        ddlLevelInOrder.Items.Insert(0, "-Select-");
        ddlLevelInOrder.AutoPostBack = true;
        ddlLevelInOrder.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);

        div.Controls.Add(ddlLevelInOrder);

        pnlLevel.Controls.Add(div);

        foreach (ListItem item in ddlLevelInOrder.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }
    /// <summary>
    /// Parses the sender's ID as its level number; a real choice stores its id and fills the next
    /// level, while "-Select-" passes -1 to reset the deeper levels.
    /// </summary>
    protected void OnSelectedIndexChanged(object sender, EventArgs e)
    {
        string ddlType;

        DropDownList ddlLevelInOrder = (DropDownList)sender;
        ddlType = ddlLevelInOrder.ID;
        if (ddlLevelInOrder.SelectedIndex != 0)
        {
            int SelectedLevel = Convert.ToInt32(ddlLevelInOrder.SelectedValue);
            Session["parentLevelId"] = SelectedLevel;

            LoadDropDown(Convert.ToInt32(ddlType), SelectedLevel);
        }
        else
        {
            LoadDropDown(Convert.ToInt32(ddlType), -1);
        }
        // Asks the browser to run LoadDropdownScript() once the response loads, after every
        // change.
        ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "LoadDropdownScript();", true);
    }
    /// <summary>
    /// A SelectedLevel of -1 means the list DropDownId was set back to "-Select-".
    /// </summary>
    private void LoadDropDown(int DropDownId, int SelectedLevel)
    {
        if (SelectedLevel != -1)
        {
            // For example, choosing id 7 in list "2" fills list "3" with rows whose ParentId is 7,
            // then resets lists "4" and up.
            DropDownList ddlLevel = (DropDownList)this.pnlLevel.FindControl(Convert.ToString(DropDownId + 1));
            if (ddlLevel != null)
            {
                ddlLevel.Items.Clear();
                DataTable dtlevelWise = new DataTable();
                dsLevels.Tables[0].DefaultView.RowFilter = "ParentId = " + SelectedLevel;
                dtlevelWise = dsLevels.Tables[0].DefaultView.ToTable();
                ddlLevel.DataSource = dtlevelWise;
                ddlLevel.DataTextField = "name";
                ddlLevel.DataValueField = "id";
                ddlLevel.DataBind();
                ddlLevel.Items.Insert(0, "-Select-");

                foreach (ListItem item in ddlLevel.Items)
                {
                    item.Attributes.Add("title", item.Text);
                }
            }

            // This starts two levels down because the next level was just refilled.
            for (int i = DropDownId + 2; i <= TotalLevelCount; i++)
            {
                DropDownList ddlLevelTemp = (DropDownList)this.pnlLevel.FindControl(Convert.ToString(i));

                if (ddlLevelTemp != null)
                {
                    ddlLevelTemp.Items.Clear();
                    ddlLevelTemp.Items.Insert(0, "-Select-");
                }
            }
        }
        else
        {
            for (int i = DropDownId + 1; i <= TotalLevelCount; i++)
            {
                DropDownList ddlLevel = (DropDownList)this.pnlLevel.FindControl(Convert.ToString(i));

                if (ddlLevel != null)
                {
                    ddlLevel.Items.Clear();
                    ddlLevel.Items.Insert(0, "-Select-");
                }
            }
            // Session falls back to the previous list's selection; for list "1" no control "0"
            // exists, so 0 is stored.
            DropDownList ddlParentLevel = (DropDownList)this.pnlLevel.FindControl(Convert.ToString(DropDownId - 1));

            if (ddlParentLevel != null)
            {
                Session["parentLevelId"] = ddlParentLevel.SelectedValue;
                return;
            }
            Session["parentLevelId"] = 0;
        }
    }

}
