/*
 * Lists tax policies in a DevExpress grid and handles add, edit, delete and permanent-delete
 * actions for them. On every request Page_Load styles and localizes the page, registers the client
 * restore-alert script, applies the user's rights, and then rebinds the grid. Rebinding raises
 * grv_TaxPolicy_HtmlRowCreated for each data row, which localizes the deleted flag and rebuilds
 * hdnDeletedData as a comma-separated list of deleted policy ids. Delete handlers pass ids to
 * objPayrollEvent and redirect back here, so the grid is reloaded from the database.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DesignUtility;
using DevExpress.Web.Rendering;
using DataAccessLayer;
using System.Data;
using System.Text;
using System.Resources;
using System.Globalization;
using System.Reflection;
using DevExpress.Data;

public partial class Masters_TA_UI_Master_TaxPolicy : Base.BasePage
{
    /// <summary>
    /// rm and ci are assigned in Page_Load, which runs before any click handler on a postback, so
    /// the handlers can read them directly.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    int EmployeeID;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    cls_Common objCommon = new cls_Common();
    DataSet ds_Checkuser = new DataSet();
    string gstrUserGroupName = string.Empty;
    PayrollConfigurationEventData objPayrollEvent = new PayrollConfigurationEventData();
    String source_Language = string.Empty;
    string strScript = string.Empty;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Convert.ToString turns a missing session key into an empty string rather than null.
        this.grv_TaxPolicy.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        string strdd = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource set's base name comes from the session language; every later GetString call
        // looks up keys in it.
        rm = new ResourceManager(strdd, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);
        strScript = "";
        strScript += "<script language='javascript'>";
        // The five localized messages are passed positionally inside single-quoted JavaScript
        // literals. The script is registered on every request, under one key, so it is emitted
        // once per page.
        strScript = strScript + "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "','" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','" + rm.GetString("Alert_Selectdatatorestore", ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');" ;
        strScript += "</script>";

        Page.RegisterStartupScript("RestoreAlert", strScript);

        // EmpAutoID must be in session; if the key is missing, ToString throws before the rights
        // check runs.
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"].ToString());

        // UserRights can redirect, and Response.Redirect ends the request, so the grid is never
        // loaded for a user without rights. It must also run before the SuperAdmin check below,
        // which overrides the buttons it may show.
        UserRights();
        // The grid is rebound on postbacks too, so row events run again and hdnDeletedData is
        // rebuilt each time.
        LoadTaxPolicyDetails();

        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // Even with the delete right, only SuperAdmin keeps the permanent-delete button.
        if (gstrUserGroupName != "SuperAdmin")
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }

        btn_Add.Focus();
        if (!IsPostBack)
        {
            objCommon.menu("PayrollMaster", "317");
        }

    }

    private void LoadTaxPolicyDetails()
    {

        Hashtable htGetData = new Hashtable();
        // One data call serves both listing and deleting; the @tag value selects the action, and
        // here it selects the list bound to the grid.
        htGetData.Add("@tag", "SL");

        DataSet ds = new DataSet();
        ds = objPayrollEvent.InsertTaxPolicy(htGetData);
        grv_TaxPolicy.DataSource = ds;
        grv_TaxPolicy.DataBind();
    }
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_TaxPolicyAdd.aspx");
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterLeaveMain.aspx");

    }


    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        LinkButton lnkBtnmodify = sender as LinkButton;
        // The row's policy id travels in the link's CommandName; a non-numeric value makes
        // Convert.ToInt32 throw.
        int id = Convert.ToInt32(lnkBtnmodify.CommandName);
        Response.Redirect("TA_UI_Master_TaxPolicyModify.aspx?Policy_Id=" + id);
    }


    protected void btn_delete_Click(object sender, EventArgs e)
    {
        LinkButton lnkBtndel = sender as LinkButton;
        int id = Convert.ToInt32(lnkBtndel.CommandName);
        Hashtable htdel = new Hashtable();
        htdel.Add("@tag", "D");
        htdel.Add("@TaxPolicyID", id);
        DataSet Ds = new DataSet();
        Ds = objPayrollEvent.InsertTaxPolicy(htdel);
        // D_count in the first returned row reports the delete result. Zero means the delete was
        // refused, which is shown with a localized message instead of a redirect.
        int DeleteCount = Convert.ToInt16(Ds.Tables[0].Rows[0]["D_count"]);

        if (DeleteCount != 0)
        {
            // Redirecting back to this page reloads the grid without the deleted row.
            MessageWithRedirect("Tax Policy deleted successfully", "TA_UI_Master_TaxPolicy.aspx");
        }
        else
        {
            Message(rm.GetString("Master_Tax_Policy_Cannot_Delete", ci));
        }

    }
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        // hdnSelectRow is filled on the client; an empty value means nothing was selected.
        if (!string.Equals(hdnSelectRow.Value, string.Empty) && !string.Equals(hdnSelectRow.Value, null))
        {
            MessageWithRedirect(rm.GetString("Alert_LeavePolicyrestoredsuccessfully", ci), "TA_UI_MasterLeavePolicyList.aspx");
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci)+ "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        if (!string.Equals(hdnSelectRow.Value, string.Empty) && !string.Equals(hdnSelectRow.Value, null))
        {
            Hashtable htPermanentDel = new Hashtable();
            htPermanentDel.Add("@Type", "PermanentDeleteTaxPolicy");
            // The hidden field's text is passed as @PolicyId unchanged, with no numeric
            // conversion.
            htPermanentDel.Add("@PolicyId", hdnSelectRow.Value);
            objPayrollEvent.PermanentDeletePolicy(htPermanentDel);

            MessageWithRedirect("Record Sucessfully Deleted", "TA_UI_Master_TaxPolicy.aspx");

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

    private void LoadStrings(CultureInfo ci)
    {
        lbl_HeaderTaxPolicy.Text = "Tax Policy";
        // The two non-breaking spaces pad each caption. Permanent delete reuses the btn_Delete
        // text.
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        // Column indexes here and in UserRights must match the grid's column order in the markup.
        grv_TaxPolicy.Columns[2].Caption = rm.GetString("LeavePermissionPolicy_PolicyName", ci);
        lblDataView.Text = rm.GetString("lblDataView", ci);
    }

    private void UserRights()
    {
        // The rights row for this screen's id and the user's group decides button and column
        // visibility.
        ds_Checkuser = objCheckUser.checkRights(315, Convert.ToInt32(Session["userGroup_Id"]), ""); //Check user rights
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // The DBNull check must come first, because Convert.ToInt32 throws on DBNull. A
            // privilege is granted only when its value is exactly 1.
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_Add.Visible = true;
            }
            else
            {
                btn_Add.Visible = false;
            }

            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = true;
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = false;
                // Columns 0 and 5 follow the delete right, column 4 the modify right, and column 3
                // the view right.
                grv_TaxPolicy.Columns[5].Visible = true;
                grv_TaxPolicy.Columns[0].Visible = true;

            }
            else
            {

                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
                grv_TaxPolicy.Columns[0].Visible = false;
                grv_TaxPolicy.Columns[5].Visible = false;
            }

            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                grv_TaxPolicy.Columns[4].Visible = true;
            }
            else
            {
                grv_TaxPolicy.Columns[4].Visible = false;
            }

            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                grv_TaxPolicy.Columns[3].Visible = true;
            }
            else
            {
                grv_TaxPolicy.Columns[3].Visible = false;
            }
        }
        else
        {
            // No rights row means no access, so the user is sent to the landing page and the
            // request ends.
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    protected void grv_TaxPolicy_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            // The manager is rebuilt from the same session language as Page_Load, so the lookups
            // here use the same resources.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Passing a null column makes the grid search every templated cell in the row for the
            // control id.
            Label lblIsDeleted = (Label)grv_TaxPolicy.FindRowCellTemplateControl(e.VisibleIndex, null as DevExpress.Web.GridViewDataColumn, "lblIsDeleted");
            HtmlInputCheckBox chkSelect = (HtmlInputCheckBox)grv_TaxPolicy.FindRowCellTemplateControl(e.VisibleIndex, null as DevExpress.Web.GridViewDataColumn, "chkSelect");
            LinkButton lnkDelete = (LinkButton)grv_TaxPolicy.FindRowCellTemplateControl(e.VisibleIndex, null as DevExpress.Web.GridViewDataColumn, "btnDelete");

            if (chkSelect != null)
            {
                // When a row has a checkbox, its delete link is assumed to exist too. If the
                // checkbox is disabled, the link is disabled and its client click script is
                // cleared, so clicking it runs nothing.
                if (chkSelect.Disabled != true)
                {
                    lnkDelete.Enabled = true;
                }
                else
                {
                    lnkDelete.Enabled = false;
                    lnkDelete.OnClientClick = null;
                }

            }
            if (lblIsDeleted != null)
            {
                // The label holds the bound flag as the text True or False. The text is compared
                // before being replaced by the localized wording.
                if (lblIsDeleted.Text == "True")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_True", ci);
                    // Ids are kept as a comma list. Wrapping both the list and the id in commas
                    // stops partial matches. For example, with the list "12,30", id 1 tests
                    // ",12,30," for ",1,", finds nothing and is appended to give "12,30,1", while
                    // id 12 is found and skipped.
                    if (hdnDeletedData.Value == string.Empty)
                    {
                        hdnDeletedData.Value = e.GetValue("TaxPolicy_Id").ToString();
                    }
                    else if (!("," + hdnDeletedData.Value + ",").Contains("," + e.GetValue("TaxPolicy_Id").ToString() + ","))
                    {
                        hdnDeletedData.Value = hdnDeletedData.Value + "," + e.GetValue("TaxPolicy_Id").ToString();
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
