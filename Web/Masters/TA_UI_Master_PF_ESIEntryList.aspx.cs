/*
 * Lists PF and ESI policies in a DevExpress grid and routes the add, edit, delete and restore
 * actions. Every request, postbacks included, rebuilds the localization objects, checks form 318
 * rights and rebinds the grid from InsertPFESIPolicyDetails with tag "S", all before any button
 * handler runs. Button and column visibility is set in two layers: UserRights applies the group's
 * privilege flags, then Page_Load hides restore and permanent delete for every group except
 * SuperAdmin. While rows render, grv_PFESIPolicy_HtmlRowCreated localizes the deleted flag and
 * collects the ids of deleted rows into hdnDeletedData.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;
using DevExpress.Web;


public partial class Masters_TA_UI_Master_PF_ESIEntryList : Base.BasePage
{
    #region ClassDeclaration
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    cls_Common objCommon = new cls_Common();
    DataSet ds_Checkuser = new DataSet();
    PayrollConfigurationEventData objPayrollEvent = new PayrollConfigurationEventData();
    ResourceManager rm;
    CultureInfo ci;
    int EmployeeID;
    string source_Language;
    string gstrUserGroupName = string.Empty;
    string strScript = string.Empty;
    #endregion
    #region PageLoadEvent
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The grid stylesheet path comes from session and is set on every request, before binding.
        grv_PFESIPolicy.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        strScript = "";
        strScript += "<script language='javascript'>";
        strScript = strScript + "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "','" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','" + rm.GetString("Alert_Selectdatatorestore", ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
        strScript += "</script>";
        Page.RegisterStartupScript("RestoreAlert", strScript);
        //User login
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"].ToString());
        UserRights();

        // Binding is not limited to the first load, so after any postback the grid shows the data
        // as it is now.
        LoadPFESIDetails();

        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // This check runs after UserRights. For any group name other than exactly "SuperAdmin"
        // (the comparison is case-sensitive), it overrides the deletePrv result and hides both
        // buttons.
        if (gstrUserGroupName != "SuperAdmin")
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }
        btn_Add.Focus();
        if (!IsPostBack)
        {
          // Called only on the first load, with the same form id 318 that the rights check uses.
          objCommon.menu("PayrollMaster", "318");
        }
    }
    #endregion
    /// <summary>
    /// Requests all policies with tag "S" and binds the returned DataSet directly. No filtering or
    /// paging is done here.
    /// </summary>
    private void LoadPFESIDetails()
    {
        Hashtable htloadGrid = new Hashtable();

        htloadGrid.Add("@tag", "S");
        DataSet ds = new DataSet();

        ds = objPayrollEvent.InsertPFESIPolicyDetails(htloadGrid);

        grv_PFESIPolicy.DataSource = ds;
        grv_PFESIPolicy.DataBind();

    }

    #region Button Events

    protected void btn_Add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_PF_ESIEntryAdd.aspx");
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterLeaveMain.aspx");
    }
    
    /// <summary>
    /// The row's link carries the policy id in CommandName. A non-numeric value throws on
    /// conversion; otherwise the edit page receives the id as Policy_Id.
    /// </summary>
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        LinkButton s = sender as LinkButton;
        int Policy_Id = Convert.ToInt32(s.CommandName);
        Response.Redirect("TA_UI_Master_PF_ESIEntryEdit.aspx?Policy_Id=" + Policy_Id + "");
    }

    /// <summary>
    /// Deletes the policy whose id is in the clicked link's CommandName, using tag "D". The first
    /// row of the result holds D_count: 0 is treated as a refusal and shows the localized
    /// cannot-delete message, and any other value redirects back to this list so it reloads. The
    /// result must contain a table with at least one row, or the indexing throws.
    /// </summary>
    protected void btn_delete_Click(object sender, EventArgs e)
    {
        LinkButton s = sender as LinkButton;
        int PFPolicyid = Convert.ToInt32(s.CommandName);

        Hashtable htLeave = new Hashtable();

        htLeave.Add("@tag", "D");
        htLeave.Add("@PFPolicyid", PFPolicyid);


        DataSet ds = new DataSet();
        ds = objPayrollEvent.InsertPFESIPolicyDetails(htLeave);

        if (Convert.ToInt16(ds.Tables[0].Rows[0]["D_count"]) == 0)
        {
            Message(rm.GetString("Master_Leave_Policy_Cannot_Delete", ci));
        }
        else
        {
            MessageWithRedirect("PF & ESI Deleted successfully", "TA_UI_Master_PF_ESIEntryList.aspx");

        }
    }

    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        // hdnSelectRow holds the posted selection. When it is empty, the DeletionRecordAlert
        // script is registered instead.
        if (hdnSelectRow.Value != String.Empty && hdnSelectRow.Value != null)
        {
            MessageWithRedirect(rm.GetString("Alert_LeavePolicyrestoredsuccessfully", ci), "TA_UI_MasterLeavePolicyList.aspx");
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }

    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != String.Empty && hdnSelectRow.Value != null)
        {
            Hashtable htPolicyPermanentDelete = new Hashtable();
            htPolicyPermanentDelete.Add("@Type", "PermanentDeletePFPolicy");
            htPolicyPermanentDelete.Add("@PolicyId", hdnSelectRow.Value);

            objPayrollEvent.PermanentDeletePolicy(htPolicyPermanentDelete);

            MessageWithRedirect("Record Sucessfully Deleted", "TA_UI_Master_PF_ESIEntryList.aspx");
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }





    #endregion

    #region Methods

    //load strings
    private void LoadStrings(CultureInfo ci)
    {
        lbl_HeaderTaxPolicy.Text = rm.GetString("HeaderPF_ESIPolicy", ci);
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        // Grid columns are addressed by position, so these indexes depend on the column order in
        // the page markup. Column 2 is captioned as the policy name.
        grv_PFESIPolicy.Columns[2].Caption = rm.GetString("LeavePermissionPolicy_PolicyName", ci);
        lblDataView.Text = rm.GetString("lblDataView", ci);
    }

    //For Rights
    private void UserRights()
    {
        // Checking form 318 with an empty right name returns the group's privilege row. Each flag
        // counts as granted only when it is non-null and equals 1.
        ds_Checkuser = objCheckUser.checkRights(318, Convert.ToInt32(Session["userGroup_Id"]), "");//FormName, UsergroupID,Right Name
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_Add.Visible = true;
            }
            else
            {
                btn_Add.Visible = false;
            }
            // The delete privilege controls the delete buttons and grid columns 0 and 5. Modify
            // toggles column 4 and view toggles column 3. Restore is hidden in both branches.
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = true;
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = false;
                grv_PFESIPolicy.Columns[5].Visible = true;
                grv_PFESIPolicy.Columns[0].Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
                grv_PFESIPolicy.Columns[0].Visible = false;
                grv_PFESIPolicy.Columns[5].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                grv_PFESIPolicy.Columns[4].Visible = true;
            }
            else
            {
                grv_PFESIPolicy.Columns[4].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                grv_PFESIPolicy.Columns[3].Visible = true;
            }
            else
            {
                grv_PFESIPolicy.Columns[3].Visible = false;
            }
        }
        else
        {
            // With no rights row for the group, the redirect ends the response before
            // LoadPFESIDetails runs, so the grid is never bound.
            Response.Redirect("MasterLandingPage.aspx");
        }

    }

    #endregion

    #region GridViewEvents

    #endregion

    /// <summary>
    /// Runs for each rendered row, and only data rows are handled. The resource manager and culture
    /// are rebuilt here from the same session language.
    /// </summary>
    protected void grv_PFESIPolicy_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == GridViewRowType.Data)
        {
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            Label lblIsDeleted = (Label)grv_PFESIPolicy.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");
            HtmlInputCheckBox chkSelect = (HtmlInputCheckBox)grv_PFESIPolicy.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");
            LinkButton btnDelete = (LinkButton)grv_PFESIPolicy.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete");

            // A disabled selection checkbox disables the row's delete link and clears its client
            // click script. When chkSelect is found, btnDelete is expected in the same row; if it
            // is absent, setting Enabled throws.
            if ((chkSelect != null))
            {
                if ((chkSelect.Disabled != true))
                {
                    btnDelete.Enabled = true;
                }
                else
                {
                    btnDelete.Enabled = false;
                    btnDelete.OnClientClick = null;
                }
            }
            if ((lblIsDeleted != null))
            {
                // The template label holds the raw boolean text "True" or "False", which is
                // swapped for the localized Grid_True or Grid_False text.
                if (lblIsDeleted.Text == "True")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_True", ci);
                    if (hdnDeletedData.Value == string.Empty)
                    {
                        // Deleted ids are kept as a comma-separated list, and wrapping both the
                        // list and the id in commas makes the match exact. Example: with "3,12",
                        // id 1 tests ",3,12," for ",1,", finds no match and is appended, giving
                        // "3,12,1". Id 12 finds ",12," and is skipped.
                        hdnDeletedData.Value = e.GetValue("PFESI_Id").ToString();
                    }
                    else if (!(("," + hdnDeletedData.Value + ",").Contains("," + e.GetValue("PFESI_Id").ToString() + ",")))
                    {
                        hdnDeletedData.Value = hdnDeletedData.Value + "," + e.GetValue("PFESI_Id").ToString();
                    }
                }
                else if (lblIsDeleted.Text == "False")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_False", ci);
                }
            }
        }
    }
}
