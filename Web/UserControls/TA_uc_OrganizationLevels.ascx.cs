/*
 * Builds one dropdown per organisation level at run time and keeps them chained. Choosing an item
 * fills the next level with that item's children and resets every level below it. Page_Load loads
 * the org levels allowed for the user and creates the labels and dropdowns on every request, so
 * their events and selections work on postback. On first load it selects the first real item of
 * level 1. When Source is Email or SMSTemplate, it also walks the levels and selects the saved ids
 * of the scheduler's parent. The chosen level id goes to Session["parentLevelId"].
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
using System.Threading;
using System.Reflection;


public partial class UserControls_TA_uc_OrganizationLevels : System.Web.UI.UserControl
{
    private cls_Common objCommon = new cls_Common();
    cls_master_levels masterLevels = new cls_master_levels();

    /// <summary>
    /// Holds every org level row allowed for the user. Its first table supplies the id, name and
    /// ParentId columns that the dropdowns filter and bind on.
    /// </summary>
    DataSet dsLevels = new DataSet();

    DataTable dsEmailLevels = new DataTable();

    public event EventHandler ehClick;
    ResourceManager rm;
    CultureInfo ci;

    /// <summary>
    /// Holds the number of level rows under the highest master level. It stays 0 when there are
    /// none and bounds every loop over the dropdowns.
    /// </summary>
    int TotalLevelCount;

    int EmailParentId;

    /// <summary>
    /// Set when a saved id is matched in a dropdown, so that the item loop stops too. It is reset
    /// right away for the next level.
    /// </summary>
    bool isBreak = false;

    protected void Page_Load(object sender, EventArgs e)
    {
        if(Session["UserGroupName"] !=null)
        {
        // Without a user group, dsLevels stays an empty DataSet, and the check below then builds
        // no dropdowns.
        dsLevels = masterLevels.getOrgLevelUpdated(0, Convert.ToString(Session["LevelRights"]), 0, Convert.ToString(Session["UserGroupName"]));
        }

        string language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;


        int iTotLevel = 0;
        iTotLevel = masterLevels.getMaxLevel();

        DataSet dsLevel = new DataSet();
        objCommon.GetParentLevels_FromLevelID(iTotLevel);
        dsLevel = objCommon.GetParentLevels();
        if (dsLevel.Tables[0].Rows.Count > 0)
        {
            TotalLevelCount = dsLevel.Tables[0].Rows.Count;
        }       

        pnlLevel.Controls.Clear();

        int i;

        if (dsLevels.Tables.Count > 0)
        {
            // The dropdowns get ids "1" to "TotalLevelCount" so each level can be found by number;
            // label i shows LevelName from row i-1. With five levels, a clearfix div follows
            // levels 2 and 4, giving rows of two.
            for (i = 1; i <= TotalLevelCount; i++)
            {
                HtmlGenericControl div = new HtmlGenericControl("div");
                div.Attributes.Add("class", "col-md-2");
                Label lbl = new Label();
                lbl.Text = dsLevel.Tables[0].Rows[i-1]["LevelName"].ToString();
                div.Controls.Add(lbl);
                pnlLevel.Controls.Add(div);
                CreateDropDownList(Convert.ToString(i), i, sender, e);
                pnlLevel.Controls.Add(new LiteralControl("<div class='col-md-1'></div>"));
                if (i % 2 == 0)
                {
                    pnlLevel.Controls.Add(new LiteralControl("<div class='clearfix form-group'></div>"));
                }
            }
        }

        

        int k = 0;

        // Items of dropdowns added during Page_Load keep their view state across postbacks, so
        // defaults are chosen only on first load.
        if (!IsPostBack)
        {
            if (TotalLevelCount != 0)
            {
                // Index 1 is the first item after the "Select" placeholder. Choosing it fills
                // level 2 from that item's children.
                SelectValue(1);
            }

            if (Convert.ToString(Request.QueryString["Source"]) != null)
            {
                if (Convert.ToString(Request.QueryString["Source"]) == "Email" || Convert.ToString(Request.QueryString["Source"]) == "SMSTemplate")
                {
                    if (Convert.ToString(Session["EMailParentId"]) != string.Empty)
                    {
                        
                        EmailParentId = Convert.ToInt32(Session["EMailParentId"]);
                        // Holds the ids of the saved parent-level chain for this scheduler entry.
                        dsEmailLevels = objCommon.GetParentLevelIdsForEmailScheduler(EmailParentId);

                        if (dsEmailLevels.Rows.Count > 0) 
                        {
                            // For each level in order, the first item matching any saved id is
                            // selected. OnSelectedIndexChanged then fills the next dropdown, so
                            // the next pass can find its match among the new items.
                            for (int i1 = 1; i1 <= TotalLevelCount; i1++)
                            {
                                // k stays 0, so i1 alone picks dropdowns "1", "2" and so on.
                                DropDownList ddlType = (DropDownList)pnlLevel.FindControl(Convert.ToString((k + i1)));
                                {
                                    foreach (ListItem liType in ddlType.Items)
                                    {
                                        // The inserted placeholder item's value is its text, the
                                        // resource "Select", which holds "-Select-".
                                        if (liType.Value != "-Select-")
                                        {
                                            for (int j1 = 0; j1 < dsEmailLevels.Rows.Count; j1++)
                                            {
                                                if (Convert.ToInt32(dsEmailLevels.Rows[j1][0]) == Convert.ToInt32(liType.Value))
                                                {
                                                    ddlType.SelectedValue = Convert.ToString(dsEmailLevels.Rows[j1][0]);
                                                    // Null event args are passed because the handler
                                                    // reads only the sender.
                                                    OnSelectedIndexChanged(ddlType, null);
                                                    isBreak = true;    
                                                    break;
                                                }
                                            }
                                        }

                                        if (isBreak)
                                        {
                                            isBreak = false;     
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


    }


    /// <summary>
    /// Only a count of 1 has any effect: it selects level 1's first real item and cascades it.
    /// </summary>
    private void SelectValue(int count)
    {
        if (count == 1)
        {
            DropDownList ddlFirstLevel = (DropDownList)pnlLevel.FindControl(Convert.ToString(1));

            if (ddlFirstLevel != null)
            {
                ddlFirstLevel.SelectedIndex = 1;
                OnSelectedIndexChanged(ddlFirstLevel, null);
            }
        }
    }
   


    /// <summary>
    /// Only level 1 is bound to data here, with the rows whose ParentId is 0. The other levels
    /// start with just the placeholder until LoadDropDown fills them.
    /// </summary>
    private void CreateDropDownList(string ID, int Count, object sender, EventArgs e)
    {
        HtmlGenericControl div = new HtmlGenericControl("div");
        div.Attributes.Add("class", "col-md-3");
        DropDownList ddlType = new DropDownList();
        ddlType.ID = ID;

        if (Count == 1)
        {
            DataTable dtfirstLevel = new DataTable();

            // RowFilter changes the shared DefaultView of dsLevels. LoadDropDown sets its own
            // filter before each read, so the earlier filter does not leak.
            dsLevels.Tables[0].DefaultView.RowFilter = "ParentId = 0";
            dtfirstLevel = dsLevels.Tables[0].DefaultView.ToTable();

            ViewState["EmailLevelIdsFirstLevel"] = dtfirstLevel;

            ddlType.DataSource = dtfirstLevel;
            ddlType.DataValueField = "id";
            ddlType.DataTextField = "name";
            ddlType.DataBind();
        }

        // Insert with a string makes an item whose text and value are both the caption, at index
        // 0.
        ddlType.Items.Insert(0, rm.GetString("Select", ci));
        ddlType.CssClass = "form-control select2";
        ddlType.Style.Add("width", "100% !important");
        // Each change posts back. Because Page_Load recreates the dropdown with the same id, the
        // handler attached below fires after load.
        ddlType.AutoPostBack = true;

        ddlType.SelectedIndexChanged += OnSelectedIndexChanged;

        div.Controls.Add(ddlType);
        pnlLevel.Controls.Add(div);
    }

    /// <summary>
    /// Index 0 is the placeholder. A real item stores its id as parentLevelId and fills the next
    /// level; the placeholder clears the levels below and falls back to the level above.
    /// </summary>
    protected void OnSelectedIndexChanged(object sender, EventArgs e)
    {

        DropDownList ddlId = (DropDownList)sender;

        string SelectedId = ddlId.ID;
        if (ddlId.SelectedIndex != 0)
        {
            int SelectedLevel = Convert.ToInt32(ddlId.SelectedValue);
            Session["parentLevelId"] = SelectedLevel;
            LoadDropDown(Convert.ToInt32(SelectedId), SelectedLevel);
        }
        else
        {
            LoadDropDown(Convert.ToInt32(SelectedId), -1);
        }
    }

    /// <summary>
    /// With four levels and id 15 chosen in level 2, dropdown 3 gets the rows with ParentId = 15,
    /// dropdown 4 goes back to the placeholder, and parentLevelIdManual becomes 15.
    /// </summary>
    private void LoadDropDown(int DropDownId, int SelectedLevel)
    {
        if (SelectedLevel != -1)
        {
      
            // The next level is refilled. Levels further down go back to just "Select", because
            // their items belonged to the old parent.
            DropDownList ddlLevel = (DropDownList)pnlLevel.FindControl(Convert.ToString(DropDownId + 1));
            if (ddlLevel != null)
            {
                ddlLevel.Items.Clear();
                DataTable dt = new DataTable();
                 dsLevels.Tables[0].DefaultView.RowFilter = "ParentId = " + SelectedLevel;
                dt = dsLevels.Tables[0].DefaultView.ToTable();
                ddlLevel.DataSource = dt;
                ddlLevel.DataTextField = "name";
                ddlLevel.DataValueField = "id";
                ddlLevel.DataBind();
                ddlLevel.Items.Insert(0, rm.GetString("Select", ci));
                Session["parentLevelIdManual"] = SelectedLevel;
            }
            // Starts two levels down because the next level was just refilled.
            for (int i = DropDownId + 2; i <= TotalLevelCount; i++)
            {
                DropDownList ddlBelow = (DropDownList)pnlLevel.FindControl(Convert.ToString(i));
                if (ddlBelow != null)
                {
                    ddlBelow.Items.Clear();
                    ddlBelow.Items.Insert(0, rm.GetString("Select", ci));
                }
            }
        }
        else
        {
            int i = 0;
            i = (DropDownId + 1);
            // Every level below the cleared one is reset to just the placeholder.
            for (; i <= TotalLevelCount; i++)
            {
                DropDownList ddlLevel = (DropDownList)pnlLevel.FindControl(Convert.ToString(i));
                if (ddlLevel != null)
                {
                    ddlLevel.Items.Clear();
                    ddlLevel.Items.Insert(0, rm.GetString("Select", ci));
                }
            }
            // Clearing level 1 looks for dropdown "0", which never exists, so parentLevelId
            // becomes 0.
            DropDownList ddlLevelparentId = (DropDownList)pnlLevel.FindControl(Convert.ToString(DropDownId - 1));
            if (ddlLevelparentId != null)
            {
                // SelectedValue is a string, so the session holds a string here but an int in the
                // other branches.
                Session["parentLevelId"] = ddlLevelparentId.SelectedValue;
            }
            else
            {
                Session["parentLevelId"] = 0; 
            }
        }
    }
}
