/*
 * Edits one existing CC mail group, chosen by the CCGroupId query value. On the first request it
 * checks rights, then loads the group and the lookup lists. It binds the organization and
 * designation drop-downs and four checkbox lists of user groups, then checks the saved choices.
 * Modify writes the group's level, designation and two yes/no flags back. For each of the four
 * categories (planned, unplanned, others, OD approval) it deletes the stored user groups and
 * inserts the checked ones. Delete removes the group with the code A. Both actions return to the
 * group list.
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
using DataAccessLayer;

public partial class Organization_Settings_Organization_CCMailGroupModify : Base.BasePage
{
    //*** Class Declarations
    private ShiftEvenData objShift = new ShiftEvenData();
    private cls_Common objClassCommon = new cls_Common();
    private CCGroupEventData_Angler objCCGroup = new CCGroupEventData_Angler();
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();

    //*** DataSet Declarations
    DataSet ds_Checkuser = new DataSet();
    DataSet dsCCGroupDetails = new DataSet();
    DataSet dsCCGroupById = new DataSet();

    //*** String Declarations
    String gstrUserGroupName = String.Empty;

    ResourceManager rm;
    /// <summary>
    /// These two are set only during the first request. A postback builds a new page instance where
    /// they are 0, so btnModify_Click reads the ViewState copies instead.
    /// </summary>
    int intLevelId;
    int intDesignationId;
    /// <summary>
    /// Read again from the query string on every request, so the click handlers have it too.
    /// </summary>
    int intCCGroupId;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Runs before anything else so that a user without rights is redirected before any data is
        // loaded.
        UserRights();

        string ActiveLanguage;
        CultureInfo ci;
        // ToString throws if the session has no language, so the session must be set before this
        // page is reached.
        ActiveLanguage = Session["Session_ActiveLanguage"].ToString();
        rm = new ResourceManager(ActiveLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);
        gstrUserGroupName = Session["UserGroupName"].ToString();

        // A missing or non-numeric CCGroupId throws here, on postbacks as well.
        intCCGroupId = Convert.ToInt32(Request.QueryString["CCGroupId"].ToString());

        if (!IsPostBack)
        {

            // Table 0 holds the group's LevelID, DesignationID and the two second-level mail
            // flags. Tables 1 to 4 hold the user group ids already chosen for planned, unplanned,
            // others and OD approval.
            dsCCGroupById = objCCGroup.GetCCGroupById(intCCGroupId);

            if (dsCCGroupById.Tables[0] != null)
            {
                if (dsCCGroupById.Tables[0].Rows.Count > 0)
                {
                    // Convert.ToInt16 throws for ids above 32767. The value goes into ViewState
                    // because the field does not survive a postback.
                    intLevelId = Convert.ToInt16(dsCCGroupById.Tables[0].Rows[0]["LevelID"].ToString());
                    ViewState["LevelID"] = intLevelId;
                    intDesignationId = Convert.ToInt16(dsCCGroupById.Tables[0].Rows[0]["DesignationID"].ToString());
                    ViewState["DesignationId"] = intDesignationId;
                }
            }


            // Table 0 of this set feeds the organization list and table 1 feeds all four user
            // group lists.
            dsCCGroupDetails = objCCGroup.GetCCGroupDetails(gstrUserGroupName, Convert.ToString(Session["LevelRights"]));
            ddlOrganization.Focus();
            OrganizationBinding();
            // Must come before CheckUserGroups, which can only check items that already exist in
            // the lists.
            UserGroupBinding();

            // The same handler is attached to all four lists, so it runs on each list's PreRender.
            this.cblPlanned.PreRender += new EventHandler(this.LB_PreRender);
            this.cblUnPlanned.PreRender += new EventHandler(this.LB_PreRender);
            this.cblOthers.PreRender += new EventHandler(this.LB_PreRender);
            this.cblODApproval.PreRender += new EventHandler(this.LB_PreRender);

            // Binds the designations for the saved level before the selected value is set below,
            // since a value that is not yet in the list cannot be selected.
            DesignationBinding(intLevelId);

            // DropDownList throws when SelectedValue matches no item, so a saved level or
            // designation that is missing from the bound lists stops the page.
            ddlOrganization.SelectedValue = Convert.ToString(intLevelId);
            ddlDesination.SelectedValue = Convert.ToString(intDesignationId);
            lblOrganizationData.Text = ddlOrganization.SelectedItem.Text;
            lblDesignationData.Text = ddlDesination.SelectedItem.Text;

            CheckUserGroups();
            // Only a flag of exactly 1 selects Yes; any other value selects No. Rows[0] assumes
            // the group was found.
            if (Convert.ToInt16(dsCCGroupById.Tables[0].Rows[0]["MailTo_SecondLevel_Planned"]) == 1)
            {
                rbYes_Planned.Checked = true;
                rbNo_Planned.Checked = false;
            }
            else
            {
                rbNo_Planned.Checked = true;
                rbYes_Planned.Checked = false;
            }
            if (Convert.ToInt16(dsCCGroupById.Tables[0].Rows[0]["MailTo_SecondLevel_UnPlanned"]) == 1)
            {
                rbYes_UnPlanned.Checked = true;
                rbNo_UnPlanned.Checked = false;
            }
            else
            {
                rbNo_UnPlanned.Checked = true;
                rbYes_UnPlanned.Checked = false;
            }
            
        }
    }
    /// <summary>
    /// For each of the four child tables, finds the checkbox item whose value equals the stored
    /// user group id and checks it. Ids with no matching item are skipped, so groups that are no
    /// longer listed are dropped without error.
    /// </summary>
    private void CheckUserGroups()
    {
        
        if (dsCCGroupById.Tables[1] != null)
        {
            if (dsCCGroupById.Tables[1].Rows.Count > 0)
            {
                foreach (DataRow dr in dsCCGroupById.Tables[1].Rows)
                {
                    ListItem li = cblPlanned.Items.FindByValue(dr["CC_Planned"].ToString());
                    if (li != null) li.Selected = true;
                }
            }
        }
        if (dsCCGroupById.Tables[2] != null)
        {
            if (dsCCGroupById.Tables[2].Rows.Count > 0)
            {
                foreach (DataRow dr in dsCCGroupById.Tables[2].Rows)
                {
                    ListItem li = cblUnPlanned.Items.FindByValue(dr["CC_UnPlanned"].ToString());
                    if (li != null) li.Selected = true;
                }
            }
        }
        if (dsCCGroupById.Tables[3] != null)
        {
            if (dsCCGroupById.Tables[3].Rows.Count > 0)
            {
                foreach (DataRow dr in dsCCGroupById.Tables[3].Rows)
                {
                    ListItem li = cblOthers.Items.FindByValue(dr["CC_Others"].ToString());
                    if (li != null) li.Selected = true;
                }
            }
        }

        if (dsCCGroupById.Tables[4] != null)
        {
            if (dsCCGroupById.Tables[4].Rows.Count > 0)
            {
                foreach (DataRow dr in dsCCGroupById.Tables[4].Rows)
                {
                    ListItem li = cblODApproval.Items.FindByValue(dr["CC_ODApproval"].ToString());
                    if (li != null) li.Selected = true;
                }
            }
        }
    }
    /// <summary>
    /// Binds only when the list has rows, so with no companies the drop-down keeps whatever it held
    /// before.
    /// </summary>
    private void OrganizationBinding()
    {
        if (dsCCGroupDetails != null)
        {
            if (dsCCGroupDetails.Tables[0].Rows.Count > 0)
            {
                ddlOrganization.DataSource = dsCCGroupDetails.Tables[0];
                ddlOrganization.DataTextField = "CompanyName";
                ddlOrganization.DataValueField = "CompanyId";
                ddlOrganization.DataBind();
            }
        }
    }
    /// <summary>
    /// With the default AppendDataBoundItems of false, DataBind replaces the items. The -Select-
    /// entry therefore stays only when no designations come back.
    /// </summary>
    private void DesignationBinding(int LevelId)
    {

        ddlDesination.Items.Clear();
        ddlDesination.Items.Insert(0, "-Select-");
        DataSet dsDesignation = new DataSet();
        dsDesignation = objCCGroup.GetCCGroupDesignation(LevelId);
        if (dsDesignation != null)
        {
            if (dsDesignation.Tables[0].Rows.Count > 0)
            {
                ddlDesination.DataSource = dsDesignation.Tables[0];
                ddlDesination.DataTextField = "DesignationName";
                ddlDesination.DataValueField = "DesignationId";
                ddlDesination.DataBind();
            }
        }
    }
    /// <summary>
    /// All four lists bind to the same table, so they always offer the same user groups in the same
    /// order.
    /// </summary>
    private void UserGroupBinding()
    {
        if (dsCCGroupDetails != null)
        {
            if (dsCCGroupDetails.Tables[1].Rows.Count > 0)
            {
                cblPlanned.DataSource = dsCCGroupDetails.Tables[1];
                cblUnPlanned.DataSource = dsCCGroupDetails.Tables[1];
                cblOthers.DataSource = dsCCGroupDetails.Tables[1];
                cblODApproval.DataSource = dsCCGroupDetails.Tables[1];

                cblPlanned.DataTextField = "UserGroupName";
                cblPlanned.DataValueField = "UserGroupId";
                cblUnPlanned.DataTextField = "UserGroupName";
                cblUnPlanned.DataValueField = "UserGroupId";
                cblOthers.DataTextField = "UserGroupName";
                cblOthers.DataValueField = "UserGroupId";
                cblODApproval.DataTextField = "UserGroupName";
                cblODApproval.DataValueField = "UserGroupId";

                cblPlanned.DataBind();
                cblUnPlanned.DataBind();
                cblOthers.DataBind();
                cblODApproval.DataBind();
            }
        }
    }

    private void LoadStrings(CultureInfo ci)
    {      
    }
    /// <summary>
    /// A missing row or a view flag of 0 redirects to the landing page. Modify is shown only when
    /// addPrv is 1, and Delete only when deletePrv is 1. Response.Redirect ends the request with a
    /// ThreadAbortException. The empty catch cannot stop it, because that exception is raised again
    /// when the catch block ends.
    /// </summary>
    public void UserRights()
    {
        try
        {
            ds_Checkuser = objCheckUser.checkRights(115, Convert.ToInt32(Session["userGroup_Id"]), "");
            if (ds_Checkuser.Tables[0].Rows.Count > 0)
            {
                if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value)
                {
                    if (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 0)
                    {
                        Response.Redirect("OrganizationLandingPage.aspx");

                    }
                }
                if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value)
                {
                    if (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
                    {
                        btnModify.Visible = true;
                    }
                    else
                    {
                        btnModify.Visible = false;
                    }
                }
                else
                {
                    btnModify.Visible = false;
                }
                btnDelete.Visible = ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1;
            }
            else
            {
                Response.Redirect("OrganizationLandingPage.aspx");
            }
        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// Any radio that is not checked leaves its flag at 0. Example: Yes for planned and neither for
    /// unplanned give m=1, n=0.
    /// </summary>
    protected void btnModify_Click(object sender, EventArgs e)
    {
        int m=0;
        int n = 0;
        if (rbYes_Planned.Checked == true)
        {
            m = 1;
        }
        else if (rbNo_Planned.Checked == true)
        {
            m = 0;
        }
        if (rbYes_UnPlanned.Checked == true)
        {
            n = 1;
        }
        else if (rbNo_UnPlanned.Checked == true)
        {
            n = 0;
        }
        // The header row is updated only when both ViewState values came from the first request.
        // The four category rewrites below run either way.
        if (ViewState["LevelID"] != null)
        {
            if (ViewState["DesignationId"] != null)
            {
                objCCGroup.InsertUpdateDelete_CCGroup(Convert.ToInt16(ViewState["LevelID"]), Convert.ToInt16(ViewState["DesignationId"]), m, n, "U");
            }
        }
        InsertPlannedCC(intCCGroupId);
        InsertUnPlannedCC(intCCGroupId);
        InsertOthersCC(intCCGroupId);
        InsertODApprovalCC(intCCGroupId);

        MessageWithRedirect("Modified succesfully", "Organization_CCMailGroup.aspx");
    }
    /// <summary>
    /// Copies the checked planned items into a two-column table, then clears and rewrites that
    /// category. The three methods below follow the same pattern for their own list, table and
    /// category code.
    /// </summary>
    public void InsertPlannedCC(int intCcGroupId)
    {
        DataTable dtPlanned = new DataTable("TA_Tbl_CCGroup_Planned");
        DataColumn dtColumnCCGroupId = new DataColumn("CCGroupID", System.Type.GetType("System.Int32"));
        DataColumn dtColumnCCPlanned = new DataColumn("CC_Planned", System.Type.GetType("System.Int32"));
        dtPlanned.Columns.Add(dtColumnCCGroupId);
        dtPlanned.Columns.Add(dtColumnCCPlanned);
        DataRow myDataRow;

        foreach (ListItem li in cblPlanned.Items)
        {
            if (li.Selected == true)
            {
                myDataRow = dtPlanned.NewRow();
                myDataRow.BeginEdit();
                myDataRow["CCGroupID"] = intCcGroupId;
                // The string value is converted to the Int32 column type on assignment, so a
                // non-numeric item value throws here.
                myDataRow["CC_Planned"] = li.Value;
                myDataRow.EndEdit();
                dtPlanned.Rows.Add(myDataRow);
            }
        }
        // The old rows are deleted before the new ones are inserted, so the stored set matches the
        // checkboxes exactly. With nothing checked, the table passed on has no rows.
        objCCGroup.delete_CCGroupsInChildTables(Convert.ToString(intCCGroupId), "P");
        objCCGroup.InsertInto_TA_Tbl_CCGroup_Planned(dtPlanned);
    }
    public void InsertUnPlannedCC(int intCcGroupId)
    {
        DataTable dtUnPlanned = new DataTable("TA_Tbl_CCGroup_UnPlanned");
        DataColumn dtColumnCCGroupId = new DataColumn("CCGroupID", System.Type.GetType("System.Int32"));
        DataColumn dtColumnCCGroupUnPlanned = new DataColumn("CC_UnPlanned", System.Type.GetType("System.Int32"));
        dtUnPlanned.Columns.Add(dtColumnCCGroupId);
        dtUnPlanned.Columns.Add(dtColumnCCGroupUnPlanned);
        DataRow myDataRow;

        foreach (ListItem li in cblUnPlanned.Items)
        {
            if (li.Selected == true)
            {
                myDataRow = dtUnPlanned.NewRow();
                myDataRow.BeginEdit();
                myDataRow["CCGroupID"] = intCcGroupId;
                myDataRow["CC_UnPlanned"] = li.Value;
                myDataRow.EndEdit();
                dtUnPlanned.Rows.Add(myDataRow);
            }
        }
        objCCGroup.delete_CCGroupsInChildTables(Convert.ToString(intCCGroupId), "U");
        objCCGroup.InsertInto_TA_Tbl_CCGroup_UnPlanned(dtUnPlanned);
    }
    public void InsertOthersCC(int intCcGroupId)
    {
        DataTable dtOthers = new DataTable("TA_Tbl_CCGroup_Others");
        // The column is named CCGroupId but the rows write CCGroupID. DataRow falls back to a
        // case-insensitive lookup when there is no exact match, so both refer to this column.
        DataColumn dtColumnCCGroupId = new DataColumn("CCGroupId", System.Type.GetType("System.Int32"));
        DataColumn dtColumnCCGroupUnPlanned = new DataColumn("CC_Others", System.Type.GetType("System.Int32"));
        dtOthers.Columns.Add(dtColumnCCGroupId);
        dtOthers.Columns.Add(dtColumnCCGroupUnPlanned);
        DataRow myDataRow;

        foreach (ListItem li in cblOthers.Items)
        {
            if (li.Selected == true)
            {
                myDataRow = dtOthers.NewRow();
                myDataRow.BeginEdit();
                myDataRow["CCGroupID"] = intCcGroupId;
                myDataRow["CC_Others"] = li.Value;
                myDataRow.EndEdit();
                dtOthers.Rows.Add(myDataRow);
            }
        }
        objCCGroup.delete_CCGroupsInChildTables(Convert.ToString(intCCGroupId), "O");
        objCCGroup.InsertInto_TA_Tbl_CCGroup_Others(dtOthers);
    }

    public void InsertODApprovalCC(int intCcGroupId)
    {
        DataTable dtOthers = new DataTable("TA_Tbl_CCGroup_ODApproval");
        DataColumn dtColumnCCGroupId = new DataColumn("CCGroupId", System.Type.GetType("System.Int32"));
        DataColumn dtColumnCCGroupUnPlanned = new DataColumn("CC_ODApproval", System.Type.GetType("System.Int32"));
        dtOthers.Columns.Add(dtColumnCCGroupId);
        dtOthers.Columns.Add(dtColumnCCGroupUnPlanned);
        DataRow myDataRow;

        foreach (ListItem li in cblODApproval.Items)
        {
            if (li.Selected == true)
            {
                myDataRow = dtOthers.NewRow();
                myDataRow.BeginEdit();
                myDataRow["CCGroupID"] = intCcGroupId;
                myDataRow["CC_ODApproval"] = li.Value;
                myDataRow.EndEdit();
                dtOthers.Rows.Add(myDataRow);
            }
        }
        objCCGroup.delete_CCGroupsInChildTables(Convert.ToString(intCCGroupId), "OD");
        objCCGroup.InsertInto_TA_Tbl_CCGroup_ODApproval(dtOthers);
    }
    /// <summary>
    /// Uses the code A, where the modify path uses the single-category codes P, U, O and OD.
    /// </summary>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        objCCGroup.delete_CCGroupsInChildTables(Convert.ToString(intCCGroupId), "A");
        MessageWithRedirect("Deleted succesfully", "Organization_CCMailGroup.aspx");
    }
    protected void btnBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("Organization_CCMailGroup.aspx");
    }
    /// <summary>
    /// Rebuilds the designation list for the newly chosen organization. The user's previous
    /// designation choice is lost.
    /// </summary>
    protected void ddlOrganization_SelectedIndexChanged(object sender, EventArgs e)
    {
        DesignationBinding(Convert.ToInt16(ddlOrganization.SelectedValue));
    }
    /// <summary>
    /// Sets each item's title to its own text so that long user group names can be read as a
    /// tooltip.
    /// </summary>
    private void LB_PreRender(object sender, System.EventArgs e)
    {
        foreach (ListItem item in this.cblPlanned.Items)
        {
            item.Attributes.Add("title", item.Text);
        }

        foreach (ListItem item in this.cblUnPlanned.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
        foreach (ListItem item in this.cblOthers.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
        foreach (ListItem item in this.cblODApproval.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }
    
}
