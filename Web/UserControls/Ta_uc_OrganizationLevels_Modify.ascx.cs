/*
 * Draws one auto-postback dropdown per organisation level into pnlLevel on every load. The
 * dropdowns are labelled from the parent chain of the level returned by getMaxLevel, the first is
 * marked with a red asterisk, and a line break follows every second one. Only the first dropdown
 * is filled, with rows of dsLevels whose ParentId is 0. Choosing an entry stores its id in
 * Session["parentLevelId"], fills the next level with that entry's children and resets deeper
 * levels. Choosing -Select- resets every level below but, unlike the report filter, leaves
 * parentLevelId as it was.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;

public partial class UserControls_Ta_uc_OrganizationLevels_Modify : System.Web.UI.UserControl
{
    cls_master_levels masterLevels = new cls_master_levels();
    /// <summary>
    /// Stays a DataSet with no tables when no user group is in session. CreateDropDownList checks
    /// for this, so level 1 then shows only -Select-.
    /// </summary>
    DataSet dsLevels = new DataSet();
    int TotalLevelCount = 0;
  
    cls_Common objCommon = new cls_Common();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["UserGroupName"] != null)
        {
            dsLevels = masterLevels.getOrgLevelUpdated(0, Convert.ToString(Session["LevelRights"]), 0, Convert.ToString(Session["UserGroupName"]));
        }

        int i = 0;
        i = masterLevels.getMaxLevel();

       
        DataSet dsParentName = new DataSet();
        objCommon.GetParentLevels_FromLevelID(i);
        dsParentName = objCommon.GetParentLevels();

        if (dsParentName.Tables[0].Rows.Count > 0)
        {
            TotalLevelCount = dsParentName.Tables[0].Rows.Count;
        }

        pnlLevel.Controls.Clear();
        // IDs "1" to "N" are what LoadDropDown looks up by number; e.g. 5 levels get breaks after
        // dropdowns 2 and 4, leaving the fifth on its own line.
        for (int j = 1; j <= TotalLevelCount; j++)
        {
            Literal lit = new Literal();
            lit.Text = "&nbsp;&nbsp;";
            pnlLevel.Controls.Add(lit);
            if (j == 1)
            {
                Label lbl = new Label();
                lbl.Text = dsParentName.Tables[0].Rows[j - 1]["LevelName"].ToString() + " : ";
                lbl.Width = 76;
                pnlLevel.Controls.Add(lbl);

                Label lblF = new Label();
                lblF.Text = " * ";
                lblF.ForeColor = Color.Red;
                lblF.Width = 4;
                pnlLevel.Controls.Add(lblF);
            }
            else
            {
                Label lbl = new Label();
                lbl.Text = dsParentName.Tables[0].Rows[j - 1]["LevelName"].ToString() + " : ";
                lbl.Width = 80;
                pnlLevel.Controls.Add(lbl);
            }

            CreateDropDownList(Convert.ToString(j), j);
            if (j % 2 == 0)
            {
                Literal lit1 = new Literal();
                lit1.Text = "<br /><br />";
                pnlLevel.Controls.Add(lit1);
            }
        }
    }
    /// <summary>
    /// The level 1 rows are filtered on the shared DefaultView and copied with ToTable, so the
    /// filters that LoadDropDown sets later do not change this list's items.
    /// </summary>
    private void CreateDropDownList(string ID, int Count)
    {
        DropDownList ddl = new System.Web.UI.WebControls.DropDownList();
        ddl.ID = ID;
        DataTable dtrec;
        if (Count == 1 && dsLevels.Tables.Count > 0)
        {
            dtrec = new DataTable();
            dsLevels.Tables[0].DefaultView.RowFilter = "ParentId = 0";
            dtrec = dsLevels.Tables[0].DefaultView.ToTable();
            ddl.DataSource = dtrec;
            ddl.DataValueField = "id";
            ddl.DataTextField = "name";
            ddl.DataBind();
        }
        ddl.Items.Insert(0, "-Select-");
        ddl.CssClass = "dlist";
        ddl.AutoPostBack = true;
        ddl.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged); //Event for leveldropdownlist
        pnlLevel.Controls.Add(ddl);
        Literal Lit = new Literal();
        Lit.Text = "&nbsp;&nbsp;";
        pnlLevel.Controls.Add(Lit);

    }
    protected void OnSelectedIndexChanged(Object sender, EventArgs e)
    {
        DropDownList ddl = (DropDownList)sender;
        string strDropdownlistName = ddl.ID;
        // Index 0 is the -Select- entry, whose value is its text, so it is never converted with
        // Convert.ToInt32.
        if (ddl.SelectedIndex != 0)
        {
            int iLevel = Convert.ToInt32(ddl.SelectedValue);
            Session["parentLevelId"] = iLevel;
            LoadDropDown(Convert.ToInt32(strDropdownlistName), iLevel);
        }
        else
        {
            LoadDropDown(Convert.ToInt32(strDropdownlistName), -1);
        }

    }
    private void LoadDropDown(int DropDownId, int SelectedLevel)
    {
        DropDownList ddlLevel;
        DataTable dtrec;
        if (SelectedLevel != -1)
        {
            // Null when the changed dropdown is the last level, so nothing is filled and the reset
            // loop below has nothing to cover.
            ddlLevel = (DropDownList)pnlLevel.FindControl(Convert.ToString(DropDownId + 1));
            if (ddlLevel != null)
            {
                ddlLevel.Items.Clear();
                dtrec = new DataTable();
                dsLevels.Tables[0].DefaultView.RowFilter = "ParentId = " + SelectedLevel;
                dtrec = dsLevels.Tables[0].DefaultView.ToTable();
                ddlLevel.DataSource = dtrec;
                ddlLevel.DataTextField = "name";
                ddlLevel.DataValueField = "id";
                ddlLevel.DataBind();
                ddlLevel.Items.Insert(0, "-Select-");
            }
            for (int i = DropDownId + 2; i <= TotalLevelCount; i++)
            {
                DropDownList ddl1 = (DropDownList)pnlLevel.FindControl(Convert.ToString(i));
                if (ddl1 != null)
                {
                    ddl1.Items.Clear();
                    ddl1.Items.Insert(0, "-Select-");
                }
            }
        }
        else
        {
            // Resets every level below the changed one; e.g. resetting level 2 of 4 leaves levels
            // 3 and 4 with only -Select-.
            for (int i = DropDownId + 1; i <= TotalLevelCount; i++)
            {
                DropDownList ddlR = (DropDownList)pnlLevel.FindControl(Convert.ToString(i));
                if (ddlR != null)
                {
                    ddlR.Items.Clear();
                    ddlR.Items.Insert(0, "-Select-");
                }

            }
        }


    }
}
