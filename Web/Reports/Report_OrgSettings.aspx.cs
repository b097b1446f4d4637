/*
 * Fills the tvLevel tree on the first load of the page from the rows returned by
 * GetReports.SelectLevelDetails, each carrying an id, a parent id and a Name. getNodes turns each
 * row with parent id 0 into a root node and passes it to getChildNodes. getChildNodes recursively
 * attaches every row whose parent id equals that node's id. Each node shows Name and keeps the id,
 * as a string, in its Value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

public class Reports_Report_OrgSettings : System.Web.UI.Page, IRequiresSessionState
{
    protected TreeView tvLevel;
    protected HtmlForm form1;

    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks skip the query, so the tree is built only on the initial request.
        if (!IsPostBack)
        {
            getNodes();
        }
    }

    public void getNodes()
    {
        try
        {
            GetReports AL = new GetReports();
            DataSet ds1 = new DataSet();
            ds1 = AL.SelectLevelDetails();
            for (int i = 0; i <= ds1.Tables[0].Rows.Count - 1; i++)
            {
                TreeNode root = new TreeNode();
                // Only rows whose parentid is 0 become roots. Ids and parent ids must fit in a
                // short, or Convert.ToInt16 throws and the catch below rethrows the error.
                if (Convert.ToInt16(ds1.Tables[0].Rows[i]["parentid"]) == 0)
                {
                    DropDownList ddl = new DropDownList();
                    ddl.DataTextField = Convert.ToString(ds1.Tables[0].Rows[i]["Name"]);
                    ddl.DataBind();

                    root.Text = Convert.ToString(ds1.Tables[0].Rows[i]["Name"]);
                    root.Value = Convert.ToString(ds1.Tables[0].Rows[i]["id"]);
                    getChildNodes(root, Convert.ToInt16(ds1.Tables[0].Rows[i]["id"]));
                    tvLevel.Nodes.Add(root);
                }
            }
            ds1.Dispose();
        }
        catch (Exception ex)
        {
            // Any failure, including one raised inside getChildNodes, is passed on to the page's
            // error handling.
            throw;
        }
    }

    public void getChildNodes(TreeNode parent, short menuNo)
    {
        // Every call runs SelectLevelDetails again, so building a tree of n nodes issues n + 1
        // queries, counting the one in getNodes.
        GetReports AL = new GetReports();
        DataSet ds2 = new DataSet();
        ds2 = AL.SelectLevelDetails();
        TreeNode node;
        int count = 0;
        for (int j = 0; j <= ds2.Tables[0].Rows.Count - 1; j++)
        {
            // parentId here and parentid in getNodes name the same column, because DataTable
            // column lookup falls back to a case-insensitive match.
            if (Convert.ToInt16(ds2.Tables[0].Rows[j]["parentId"]) == menuNo)
                count += 1;
        }
        if (count != 0)
        {
            // With rows (1, parent 0, A), (2, parent 1, B) and (3, parent 0, C), the call for root
            // A with menuNo 1 adds B and recurses with 2, which finds no children, while C gets
            // none.
            for (int j = 0; j <= ds2.Tables[0].Rows.Count - 1; j++)
            {
                if (Convert.ToInt16(ds2.Tables[0].Rows[j]["parentId"]) == menuNo)
                {
                    node = new TreeNode();
                    node.Text = Convert.ToString(ds2.Tables[0].Rows[j]["Name"]);
                    node.Value = Convert.ToString(ds2.Tables[0].Rows[j]["Id"]);
                    parent.ChildNodes.Add(node);
                    // The tree is built depth first: a child's whole subtree is complete before
                    // its next sibling is added.
                    getChildNodes(node, Convert.ToInt16(ds2.Tables[0].Rows[j]["id"]));
                }
            }
        }
        ds2.Dispose();
    }

    public Reports_Report_OrgSettings()
    {
    }
}
