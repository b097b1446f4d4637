/*
 * Creates an additional weekly off, which pairs a weekday with a week of the month, and assigns it
 * to organization levels chosen in a check-box tree. A non-zero AddlWeekoff_Id in the query string
 * instead loads an existing entry: it fills the two lists, checks the stored levels and hides
 * Save. On the first request GetNodes builds the root levels and getChildNodes adds each root's
 * descendants recursively. Levels missing from the session's OrgLevels table are made
 * unselectable, and InsertNodes refuses to save while any of them is checked. Every request
 * rebuilds the resource manager, re-localizes the controls and checks add rights, so click
 * handlers always find rm and ci already set.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;       //basic libraries are included
using System.Web.UI.WebControls;
using System.Net.NetworkInformation;
using System.IO;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Net.Mail;
using AjaxControlToolkit;
using DevExpress.Web;

public partial class Organization_Settings_Organization_AddlWeekoff_Add : Base.BasePage
{
    /// <summary>
    /// Supplies the stored day, week and level rows of an existing entry.
    /// </summary>
    AddlWeekOffEventData objAddlWeekOff = new AddlWeekOffEventData();
    /// <summary>
    /// Performs the save in InsertNodes; GetNodes declares a local of the same name, which hides
    /// this field there.
    /// </summary>
    userRightsEventData objClass = new userRightsEventData();
    /// <summary>
    /// Comma-separated list of node values already checked by SelectParentNodes and
    /// selectparentnode; it lives only for the current request.
    /// </summary>
    StringBuilder sb = new StringBuilder();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Set in every Page_Load from the session's language, so each handler after the load can
    /// resolve localized alert text.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Zero means a new entry; any other value comes from the query string and switches the page to
    /// showing that entry.
    /// </summary>
    int AddWeekOffId;
    int auditEmpId;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender,e);
        GC.Collect();
        // A non-numeric query value makes Convert.ToInt32 throw a FormatException.
        if (Request.QueryString["AddlWeekoff_Id"] != null)
        {
            AddWeekOffId = Convert.ToInt32(Request.QueryString["AddlWeekoff_Id"]);
        }
        // TreeView restores its nodes and their checked state from view state on postback, so the
        // tree is built only once.
        if (!Page.IsPostBack)
        {
            CheckPages(0);
            ddl_Day.Focus();
            GetNodes();
        }

        String strCurrCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session value is a resource base name, such as the one compared below, looked up in
        // the App_GlobalResources assembly.
        rm = new ResourceManager(strCurrCulture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        String sKeyScript = "";
        sKeyScript += ("<script language='javascript'>");
        // Passes the two localized messages to the client function SetAlertMessages, which the
        // page's script uses for its own checks.
        sKeyScript += "SetAlertMessages(" + "'" + rm.GetString("Alert_SelectWeeklyoffDay", ci) + "','" + rm.GetString("ReqField_SelectWeek",ci) + "');";
        sKeyScript += ("</script>");
        Page.RegisterStartupScript("SetAlertMessages", sKeyScript);
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // For this resource set the tree switches to right-to-left line images.
        if (strCurrCulture == "Resources.Resource_AR")
        {
            tvAdditionalWeeklyOff.LineImagesFolder = "../dist/img/TreeLineImage_RTL";
        }
        // Must follow the creation of rm above, because LoadStrings reads every label through it.
        LoadStrings(ci);
        auditEmpId = Convert.ToInt32(Session["EmpAutoID"]);
        // Runs on postbacks too, so a user without the add right is redirected before any click
        // handler can save.
        UserRights();
    }

    /// <summary>
    /// Adds one tree node for each level row whose parentid is 0, with the level name as text and
    /// its id as value, then lets getChildNodes attach the level's descendants. In edit mode it
    /// first shows the stored entry: the first stored row supplies the day, the week and a LevelId
    /// string. Any exception is rethrown with its stack intact.
    /// </summary>
    public void GetNodes()
    {
        try
        {
            userRightsEventData objClass = new userRightsEventData();
            DataSet dss = new DataSet();
     
            string strstrLevelID = string.Empty;
            // In edit mode Save is hidden, so the stored entry can be viewed here but not
            // re-saved.
            if (AddWeekOffId != 0)
            {
                btn_Save.Visible = false;
                dss = objAddlWeekOff.SelectAdditionalWeekOffLevelRights(AddWeekOffId);
                if (dss != null && dss.Tables.Count > 0 && dss.Tables[0].Rows.Count > 0)
                {
                    // The stored day and week must match values already present in the fixed list
                    // items.
                    ddl_Day.SelectedValue = Convert.ToString(dss.Tables[0].Rows[0]["Addl_WeekOff_Day"]);
                    ddl_Week.SelectedValue = Convert.ToString(dss.Tables[0].Rows[0]["Addl_WeekOff_Week"]);
                    if (dss.Tables[0].Rows[0]["LevelId"] != DBNull.Value)
                    {
                        strstrLevelID = Convert.ToString(dss.Tables[0].Rows[0]["LevelId"]);
                    }
                }
            }
            else
            {
                btn_Save.Visible = true; ;
            }
     

            string[] strArray = strstrLevelID.Split(',');

            DataSet dsCount = new DataSet();
            if (Session["OrgLevels"] != null)
            {
                dsCount = (DataSet)Session["OrgLevels"];
            }
            GetReports reptobj = new GetReports();
            DataSet ds = new DataSet();
            ds = reptobj.SelectLevelDetails();

            // Walks every level row but only handles roots here; deeper rows are reached through
            // the recursion in getChildNodes.
            for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
            {
                TreeNode myNode = new TreeNode();

                if (Convert.ToInt32(ds.Tables[0].Rows[i]["parentid"]) == 0)
                {
                    DropDownList ddl1 = new DropDownList();
                    ddl1.DataTextField = Convert.ToString(ds.Tables[0].Rows[i]["Name"]);
                    ddl1.DataBind();
                    myNode.Text = Convert.ToString(ds.Tables[0].Rows[i]["Name"]);
                    myNode.Value = Convert.ToString(ds.Tables[0].Rows[i]["id"]);
                    myNode.NavigateUrl = "";
                    // Attaches all descendants before the root joins the tree, so the whole branch
                    // is added in one step.
                    getChildNodes(myNode, Convert.ToInt32(ds.Tables[0].Rows[i]["id"]), strstrLevelID);

                    // A node is checked when any stored row's whole LevelId equals the node value
                    // exactly, e.g. a row with LevelId 5 checks only the node whose value is "5".
                    if (AddWeekOffId != 0)
                    {
                        foreach (DataRow row in dss.Tables[0].Rows)
                        {
                            if (row["LevelId"].ToString() == myNode.Value)
                            {
                                myNode.Checked = true;
                            }
                        }
                    }

                    tvAdditionalWeeklyOff.Nodes.Add(myNode);
                    // Looks the level up by id in the session's OrgLevels table. With no match the
                    // node becomes unselectable, which InsertNodes treats as missing rights.
                    DataRow[] row1 = dsCount.Tables[0].Select("id='" + Convert.ToString(ds.Tables[0].Rows[i]["Id"]) + "'");
                    if (row1.Length > 0)
                    {
                        if (Convert.ToString(row1[0].ItemArray[0]) != string.Empty)
                        {
                        }
                    }
                    else
                    {
                        myNode.SelectAction = TreeNodeSelectAction.None;
                    }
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
    /// Adds every level whose parentId equals menuNo as a child of parent, then recurses with that
    /// child's id. The recursion stops at levels with no children, so the level rows must form a
    /// tree. Each call queries the level list again, and in edit mode it also reloads the stored
    /// rows so that it can check matching nodes in the same way as GetNodes.
    /// </summary>
    public void getChildNodes(TreeNode parent, int menuNo, string strstrLevelID)
    {
        DataSet dss = new DataSet();

        string levelid = string.Empty;
        
        if (AddWeekOffId != 0)
        {
             dss = objAddlWeekOff.SelectAdditionalWeekOffLevelRights(AddWeekOffId);
            if (dss != null && dss.Tables.Count > 0 && dss.Tables[0].Rows.Count > 0)
            {
                if (dss.Tables[0].Rows[0]["LevelId"] != DBNull.Value)
                {
                    levelid = Convert.ToString(dss.Tables[0].Rows[0]["LevelId"]);
                }
                string[] strArray = levelid.Split(',');
            }
        }

        DataSet dsCount = new DataSet();
        if (Session["OrgLevels"] != null)
        {
            dsCount = (DataSet)Session["OrgLevels"];
        }
        GetReports reptobj = new GetReports();
        DataSet ds = new DataSet();
        ds = reptobj.SelectLevelDetails();
        TreeNode myNode;
        int i = 0;
        int subcount = 0;
        // First pass counts the children of menuNo; the second pass below runs only when that
        // count is non-zero.
        for (subcount = 0; subcount <= ds.Tables[0].Rows.Count - 1; subcount++)
        {
            if (Convert.ToInt32(ds.Tables[0].Rows[subcount]["parentId"]) == menuNo)
            {
                i = i + 1;
            }
        }
        if (i != 0)
        {
            for (subcount = 0; subcount <= ds.Tables[0].Rows.Count - 1; subcount++)
            {
                if (Convert.ToInt32(ds.Tables[0].Rows[subcount]["parentId"]) == menuNo)
                {
                    myNode = new TreeNode();
                    myNode.Text = Convert.ToString(ds.Tables[0].Rows[subcount]["Name"]);

                    myNode.Value = Convert.ToString(ds.Tables[0].Rows[subcount]["Id"]);
                    myNode.NavigateUrl = "";
                    // Same exact LevelId match as for the roots, applied at every depth.
                    if (AddWeekOffId != 0)
                    {
                        foreach (DataRow row in dss.Tables[0].Rows)
                        {
                            if (row["LevelId"].ToString() == myNode.Value)
                            {
                                myNode.Checked = true;
                            }
                        }
                    }
                    parent.ChildNodes.Add(myNode);

                    // Same OrgLevels lookup as for the roots: a child level without a matching row
                    // cannot be selected.
                    DataRow[] row1 = dsCount.Tables[0].Select("id='" + Convert.ToString(ds.Tables[0].Rows[subcount]["Id"]) + "'");
                    if (row1.Length > 0)
                    {
                        if (Convert.ToString(row1[0].ItemArray[0]) != string.Empty)
                        {
                        }
                    }
                    else
                    {
                        myNode.SelectAction = TreeNodeSelectAction.None;
                    }
                    // Descends into this child, so a chain 1 → 3 → 7 produces nested calls for 1,
                    // 3 and 7.
                    getChildNodes(myNode, Convert.ToInt32(ds.Tables[0].Rows[subcount]["id"]), levelid);
                }
            }
        }
        ds.Dispose();
    }

    /// <summary>
    /// Saves the selection. Every checked node becomes one row of a one-column table, the table is
    /// serialized to XML, and the XML goes to InsertAddWeeklyOff with the day, week, current
    /// employee and AddWeekOffId (0 for a new entry). The first cell of the result picks the alert
    /// shown.
    /// </summary>
    public void InsertNodes()
    {
        // CheckedNodes holds checked nodes from every depth of the tree, not only the roots.
        TreeNodeCollection tRootNodes = tvAdditionalWeeklyOff.CheckedNodes;

        if (tRootNodes.Count > 0)
        {
            TreeNode[] tCheckedNodes = new TreeNode[tRootNodes.Count];
            tRootNodes.CopyTo(tCheckedNodes, 0);

            DataTable dt;
            DataColumn dtcol;
            DataRow dr;

            // WriteXml uses the table name as the element name of each row and the column name for
            // the value inside it.
            dt = new DataTable("TA_Tbl_Additional_WeeklyOff_Levels");
            dtcol = new DataColumn("Addl_WeeklyOff_Id", System.Type.GetType("System.Int32"));
            dt.Columns.Add(dtcol);

            foreach (TreeNode node in tCheckedNodes)
            {

                // A single unselectable node aborts the whole save with an alert, before anything
                // is written.
                if (node.SelectAction == TreeNodeSelectAction.None)
                {
                    string alert = "alert('" + rm.GetString("Additonal_WeeklyOff_Rights", ci) + "');";
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", alert, true);
                    return;
                }
                dr = dt.NewRow();
                dr.BeginEdit();

                // Stores the node's level id, e.g. checked nodes 3 and 7 give two rows holding 3
                // and 7.
                dr["Addl_WeeklyOff_Id"] = Convert.ToInt32(node.Value);
                dr.EndEdit();
                dt.Rows.Add(dr);

            }
            if (dt.Rows.Count > 0)
            {
                System.IO.StringWriter str = new System.IO.StringWriter();
                dt.WriteXml(str);
                DataSet dscn = new DataSet();
                if (AddWeekOffId !=0)
                {
                    dscn = objClass.InsertAddWeeklyOff(ddl_Day.SelectedValue, ddl_Week.SelectedValue, Convert.ToInt32(Session["EmpAutoID"]), str.ToString(), AddWeekOffId);
                }
                else
                {
                    dscn = objClass.InsertAddWeeklyOff(ddl_Day.SelectedValue, ddl_Week.SelectedValue, Convert.ToInt32(Session["EmpAutoID"]), str.ToString(),0);
                }
               
                // "1" means saved: the alert is shown and the page is replaced by the list page.
                // "0" and "Exists" each show an already-exists message under a different resource
                // key, and any other result shows nothing.
                if (dscn.Tables[0].Rows[0][0].ToString() == "1")
                {
                    string Alert = "alert('" + rm.GetString("Additional_WeekOff_AddedSuccess", ci) + "');location.replace('Organization_AddlWeekoff.aspx?');";
                    Session["parentLevelId"] = 0;
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", Alert, true);
                }
                else if (dscn.Tables[0].Rows[0][0].ToString() == "0")
                {
                    string Alert = "alert('" + rm.GetString("AdditionalWeeklyOff_Already_Exists", ci) + "');";
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", Alert, true);
                }
                else if (dscn.Tables[0].Rows[0][0].ToString() == "Exists")
                {
                    string Alert = "alert('" + rm.GetString("Additional_WeekOff_AlreadyExists", ci) + "')";
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", Alert, true);
                }
            }
        }
        else
        {
            // Reached when no node is checked at all.
            string Alert = "alert('" + rm.GetString("Additional_WeekOff_EmptySelection", ci) + "');";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", Alert, true);
        }
    }

    /// <summary>
    /// Relabels list items by position, so the markup must keep eight day items (a Select prompt,
    /// then Sunday through Saturday) and six week items. A missing item throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {

        lbl_selectedweek.Text = rm.GetString("AdditionalWeeklyOff_SelectedWeek", ci);
        lbl_Weekof.Text = rm.GetString("AdditionalWeeklyOff_WeeklyOffDay", ci);
        lbl_Header.Text = rm.GetString("Org_Additional_Weeklyoff", ci);
        btn_Save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        ddl_Day.Items[0].Text = rm.GetString("Select", ci);
        ddl_Day.Items[1].Text = rm.GetString("Sunday", ci);
        ddl_Day.Items[2].Text = rm.GetString("Monday", ci);
        ddl_Day.Items[3].Text = rm.GetString("Tuesday", ci);
        ddl_Day.Items[4].Text = rm.GetString("Wednesday", ci);
        ddl_Day.Items[5].Text = rm.GetString("Thursday", ci);
        ddl_Day.Items[6].Text = rm.GetString("Friday", ci);
        ddl_Day.Items[7].Text = rm.GetString("Saturday", ci);
        ddl_Week.Items[0].Text = rm.GetString("Select", ci);
        ddl_Week.Items[1].Text = rm.GetString("FirstWeek", ci);
        ddl_Week.Items[2].Text = rm.GetString("SecondWeek", ci);
        ddl_Week.Items[3].Text = rm.GetString("ThirdWeek", ci);
        ddl_Week.Items[4].Text = rm.GetString("FourthWeek", ci);
        ddl_Week.Items[5].Text = rm.GetString("FifthWeek", ci);
        lblLoading.Text = rm.GetString("ProgressBarText", ci);
    }

    /// <summary>
    /// Reads the rights row for 49 and the user's group, and leaves the page for the landing page
    /// unless that row grants addPrv 1. A missing row, a null flag or any failure while checking
    /// all lead to the same redirect.
    /// </summary>
    public void UserRights()
    {
        try
        {
            ds_Checkuser = objCheckUser.checkRights(49, Convert.ToInt32(Session["userGroup_Id"]), "");
            if (ds_Checkuser.Tables[0].Rows.Count > 0)
            {
                if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 0)
                {
                    Response.Redirect("OrganizationLandingPage.aspx");
                }
            }
            else
            {
                Response.Redirect("OrganizationLandingPage.aspx");
            }
        }
        catch (ThreadAbortException)
        {
            throw;
        }
        catch
        {
            Response.Redirect("OrganizationLandingPage.aspx");
        }
    }

    /// <summary>
    /// Checks every checked node and all of its ancestors, listing each value once in sb. For
    /// example, node 7 under 3 under 1 leaves sb as "7,3,1,".
    /// </summary>
    private void SelectParentNodes()
    {
        TreeNodeCollection tRootNodes = tvAdditionalWeeklyOff.CheckedNodes;
        TreeNode[] tParentNodes = new TreeNode[tRootNodes.Count];
        tRootNodes.CopyTo(tParentNodes, 0);
        foreach (TreeNode tNode in tParentNodes)
        {
            string str1 = sb.ToString();
            char[] splitter = { ',' };
            // The trailing comma adds an empty last element, which matches no node value unless
            // that value is empty.
            string[] levelids = str1.Split(splitter);
            int n = 0;
            foreach (string i in levelids)
            {
                if (i == tNode.Value)
                {
                    n = 1;
                }
            }
            if (n == 0)
            {
                sb.Append(tNode.Value + ",");
                tNode.Checked = true;
            }
            if (tNode != null)
            {
                selectparentnode(tNode.Parent);
            }
        }
    }

    /// <summary>
    /// Checks tnode if its value is not yet in sb, then repeats for each ancestor until it reaches
    /// a root, whose Parent is null.
    /// </summary>
    private void selectparentnode(TreeNode tnode)
    {
        if (tnode != null)
        {
            string str1 = sb.ToString();
            char[] splitter = { ',' };
            string[] levelids = str1.Split(splitter);
            int n = 0;
            foreach (string i in levelids)
            {
                if (i == tnode.Value)
                {
                    n = 1;
                }
            }
            if (n == 0)
            {
                sb.Append(tnode.Value + ",");
                tnode.Checked = true;
            }
            if (tnode.Parent != null)
            {
                selectparentnode(tnode.Parent);
            }
        }
    }

    /// <summary>
    /// Any exception while saving shows a generic not-saved alert instead of an error page.
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        try
        {
            InsertNodes();  
        }
        catch
        {
            string Alert = "alert('" + rm.GetString("Alert_NotSavedSucessfullySorry", ci) + "');";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", Alert, true);
        }
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("Organization_AddlWeekoff.aspx");
    }
}
