/*
 * Builds a localized page that shows organisation levels as a tree of links to a details page.
 * Page_Load first picks a resource set and site map provider from session values, then sets the
 * header text. On the first request only, it builds the tree and runs the permission and menu
 * calls. getNodes adds every level whose parent id is 0 as a root, and getChildNodes recursively
 * attaches the levels whose parent id matches each node's level id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DataAccessLayer;
using Rensator.Tools;
using System.Globalization;
using System.Resources;
using System.Threading;

public partial class Masters_TA_UI_Master_OrganisationLevels : Base.BasePage
{
    cls_Common objCommon = new cls_Common();
    protected Label lbl_Header;
    protected SiteMapPath site;
    protected TreeView tvLevel;
    /// <summary>
    /// Set in Page_Load before LoadStrings reads it, so LoadStrings must not run earlier.
    /// </summary>
    private ResourceManager rm;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string resourceFile;
        resourceFile = Convert.ToString(Session["Session_ActiveLanguage"]);
        //Loading ResourceManager Object
        rm = new ResourceManager(resourceFile, System.Reflection.Assembly.Load("App_GlobalResources"));
        CultureInfo ci;
        //setting Culture
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        //Right to left tree lines
        if (resourceFile == "Resources.Resource_AR")
        {
            // Arabic resources switch the tree's connector images to right-to-left versions.
            tvLevel.LineImagesFolder = "../dist/img/TreeLineImage_RTL";
        }

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        //Language Specific
        LoadStrings(ci);


        // On postbacks the tree is not rebuilt here, so it is added only once per page load cycle.
        if (!Page.IsPostBack)
        {
            getNodes();
            //permission
            CheckPages(6);
            objCommon.menu("OrgSettings", "6");

        }
    }

    public void getNodes()
    {
        try
        {
            org_levelsEventData objdesignation = new org_levelsEventData();
            DataSet ds = new DataSet();
            ds = objdesignation.selectLevels();
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                TreeNode parent = new TreeNode();

                // Convert.ToInt16 throws OverflowException for ids outside -32768 to 32767.
                if (Convert.ToInt16(ds.Tables[0].Rows[i]["parentlevelid"]) == 0)
                {
                    DropDownList ddl = new DropDownList();
                    ddl.DataTextField = Convert.ToString(ds.Tables[0].Rows[i]["levelName"]);
                    ddl.DataBind();
                    // Level names are HTML-encoded before they become node text.
                    parent.Text = HttpUtility.HtmlEncode(Convert.ToString(ds.Tables[0].Rows[i]["levelName"]));
                    parent.Value = Convert.ToString(ds.Tables[0].Rows[i]["levelid"]);
                    parent.NavigateUrl = "TA_UI_Master_LevelDetails.aspx?tid=" + Convert.ToString(ds.Tables[0].Rows[i]["levelid"]);

                    // Descendants are attached before the root is added to the tree.
                    getChildNodes(parent, Convert.ToInt16(ds.Tables[0].Rows[i]["levelid"]));
                    tvLevel.Nodes.Add(parent); 
                }

            }
            ds.Dispose();
        }
        catch (Exception ex)
        {
           
            throw;
        }
    }
    /// <summary>
    /// Queries all levels again on every call, so one query runs per node visited. Parent links
    /// must form a tree, because a cycle would recurse until the stack overflows. For example, with
    /// rows (1, parent 0) and (2, parent 1), the call for 1 adds node 2, then calls itself for 2,
    /// which finds no children.
    /// </summary>
    public void getChildNodes(TreeNode parent, short menuNo)
    {
        org_levelsEventData objdesignation = new org_levelsEventData();
        DataSet ds = new DataSet();
        ds = objdesignation.selectLevels();
        TreeNode child;
        int childCount = 0;
        //getting childcount
        for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
        {
            if (Convert.ToInt16(ds.Tables[0].Rows[i]["parentLevelId"]) == menuNo)
                childCount = childCount + 1;
        }
        // With no children, the node stays a leaf and recursion stops.
        if (childCount != 0)
        {
            //adding childs
            for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
            {
                if (Convert.ToInt16(ds.Tables[0].Rows[i]["parentLevelId"]) == menuNo)
                {
                    child = new TreeNode();
                    child.Text = HttpUtility.HtmlEncode(Convert.ToString(ds.Tables[0].Rows[i]["levelName"]));
                    child.Value = Convert.ToString(ds.Tables[0].Rows[i]["levelid"]);
                    child.NavigateUrl = "TA_UI_Master_LevelDetails.aspx?tid=" + Convert.ToString(ds.Tables[0].Rows[i]["levelid"]);
                    parent.ChildNodes.Add(child);
                    getChildNodes(child, Convert.ToInt16(ds.Tables[0].Rows[i]["levelid"]));
                }
            }

        }
        ds.Dispose();
    }

    protected void tvLevel_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {
    }



    #region METHODS
    //Load Language specific 
    private void LoadStrings(CultureInfo ci)
    {
        //Label Text
        lbl_Header.Text = rm.GetString("Menu_Masters_OrgLevels", ci);


    }
    #endregion

}
