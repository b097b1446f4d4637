/*
 * Lists leave policies in a DevExpress grid and hides buttons and columns according to the user's
 * rights on page 196. Labels come from a resource set named by the session's active language. Each
 * row has edit and delete links, and a SuperAdmin can also restore or permanently delete the rows
 * whose IDs client script puts into hdnSelectRow. Page_Load must set rm and ci before LoadStrings
 * or the alert script read them. While rows are built, the row handler gathers the IDs of deleted
 * policies into hdnDeletedData for the page.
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
using DevExpress.Web;
using System.Data.SqlClient;
using System.Web.Profile;
using System.Configuration.Provider;
using System.Security.Cryptography;
using System.Text;

using Base;
using System.Data.SqlTypes;


public partial class Master_TA_UI_MasterLeavePolicyList : Base.BasePage
{
    #region "Intialization"

    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Filled by UserRights; only its first table and first row are read, as a set of privilege
    /// flags.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    //IT50351-LeaveGrantRule start
    LeaveEventData objLeave = new LeaveEventData();
    /// <summary>
    /// Read from session on every load; only the value "SuperAdmin" keeps the restore and permanent
    /// delete buttons visible.
    /// </summary>
    private string gstrUserGroupName = string.Empty;
    /// <summary>
    /// Reused by the restore and permanent delete handlers to build an alert script.
    /// </summary>
    private string strScript = string.Empty;
    //IT50351-LeaveGrantRule end

    #endregion "Intialization"
    private System.Resources.ResourceManager rm;//** declaring rm
    /// <summary>
    /// rm and ci are set in Page_Load and again for each data row; every localized string on the
    /// page is read through them.
    /// </summary>
    private CultureInfo ci;//** declaring ci

    /// <summary>
    /// Acting user ID, passed to the delete and restore calls.
    /// </summary>
    int EmployeeID;
    private string source_Language;//** To Track Data Language
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The grid stylesheet path comes from session, so it is set again on every request.
        grv_LeavePolicy.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        string strCurUserCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name is the session language, so each language is its own resource set
        // inside App_GlobalResources.
        rm = new System.Resources.ResourceManager(strCurUserCulture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);

        string script = "";
        script += "<script language='javascript'>";
        // Passes five localized messages, in this fixed order, to the client function
        // RestoreAlert.
        script = script + "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "','" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','" + rm.GetString("Alert_Selectdatatorestore", ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
        script += "</script>";

        Page.RegisterStartupScript("RestoreAlert", script);

        // Assumes the session holds EmpAutoID; ToString is called on it directly.
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"].ToString());
        // Runs on postbacks too, so control visibility is rebuilt on every request and a user with
        // no rights row is redirected away.
        UserRights();

        //IT50351-LeaveGrantRule start
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);

        // Runs after UserRights, so it can only hide more; users outside SuperAdmin never see
        // these two buttons, whatever their delete right.
        if (gstrUserGroupName != "SuperAdmin")
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }
        //IT50351-LeaveGrantRule end

        btn_Add.Focus();

        if (!IsPostBack)
        {
            // Highlights the menu entry only on first load; 196 is also the page ID used in the
            // rights check.
            objCommon.menu("LeaveMasters", "196");
        }

    }
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterLeavePolicyAdd.aspx");
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterLeaveMain.aspx");

    }
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        LinkButton btn = (sender as LinkButton);
        // The policy ID travels in the link's CommandName.
        int intAutoID = Convert.ToInt32(btn.CommandName);
        Response.Redirect("TA_UI_MasterLeavePolicyModify.aspx?Policy_Id=" + intAutoID);

    }
    protected void btn_delete_Click(object sender, EventArgs e)
    {
        LinkButton btn = (sender as LinkButton);
        int intAutoID = Convert.ToInt32(btn.CommandName);

        // Only a count of zero lets the policy be deleted; any other count shows the cannot-delete
        // message instead.
        int iCnt = objLeave.CheckLeavePolicy(intAutoID);

        if (iCnt == 0)
        {
            // A single-row delete uses the same permanent delete call as the bulk button, with one
            // ID as the string.
            objLeave.PermanentDeleteLeavePolicies(Convert.ToString(intAutoID), EmployeeID);
            // Redirecting to this same page reloads the grid without the removed policy.
            MessageWithRedirect(rm.GetString("Alert_LeavePolicydeletedsuccessfully", ci), "TA_UI_MasterLeavePolicyList.aspx");
        }
        else
        {
            Message(rm.GetString("Master_Leave_Policy_Cannot_Delete", ci));
        }
    }
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        //IT50351-LeaveGrantRule start
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            // hdnSelectRow holds comma-separated policy IDs chosen on the client.
            string[] aryIds = objLeave.commaStringToArray(hdnSelectRow.Value);

            for (int i = 0; i < aryIds.Length; i++)
            {
                // Every selected ID is checked before any restore, so one conflicting ID stops the
                // whole restore and nothing is restored.
                DataSet dsChk = objLeave.CheckLeavePolicyDuplicate(Convert.ToInt32(aryIds[i]));

                // Count is tested before Count1, so when both are nonzero the Count message wins;
                // for example Count=1 and Count1=2 gives Message_Cannot_Restore_LeavePolicy.
                if (Convert.ToInt32(dsChk.Tables[0].Rows[0]["Count"]) > 0 || Convert.ToInt32(dsChk.Tables[0].Rows[0]["Count1"]) > 0)
                {
                    if (Convert.ToInt32(dsChk.Tables[0].Rows[0]["Count"]) > 0)
                    {
                        Message(rm.GetString("Message_Cannot_Restore_LeavePolicy", ci));
                        // Rebinds the grid and clears the selection so the same IDs are not sent
                        // again.
                        grv_LeavePolicy.DataBind();
                        hdnSelectRow.Value = "";
                        return;
                    }
                    else if (Convert.ToInt32(dsChk.Tables[0].Rows[0]["Count1"]) > 0)
                    {
                        Message(rm.GetString("Message_Cannot_Restore", ci));
                        grv_LeavePolicy.DataBind();
                        hdnSelectRow.Value = "";
                        return;
                    }
                }
            }

            // Reached only when every selected ID passed; the whole comma string goes to one call.
            objLeave.RestoreLeavePolicies(hdnSelectRow.Value, EmployeeID);
            MessageWithRedirect(rm.GetString("Alert_LeavePolicyrestoredsuccessfully", ci), "TA_UI_MasterLeavePolicyList.aspx");
        }
        else
        {
            // With nothing selected, only an alert is shown; the script key is shared with the
            // permanent delete handler.
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";

            Page.RegisterStartupScript("DelAlert1", strScript);
        }
        //IT50351-LeaveGrantRule end
    }
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        //IT50351-LeaveGrantRule start
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            // Unlike the row delete link, this bulk delete runs no CheckLeavePolicy count first.
            objLeave.PermanentDeleteLeavePolicies(hdnSelectRow.Value, EmployeeID);
            MessageWithRedirect(rm.GetString("Alert_LeavePolicydeletedsuccessfully", ci), "TA_UI_MasterLeavePolicyList.aspx");
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";

            Page.RegisterStartupScript("DelAlert1", strScript);
        }
        //IT50351-LeaveGrantRule end
    }

    #region User defined methods

    /// <summary>
    /// Loads all strings in page in selected language on page
    /// </summary>
    /// <param name="ci">Current UI Culture</param>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_HeaderLeavePolicy.Text = rm.GetString("Masters_Leave_LeavePermissionPolicy", ci);

        // Button captions are prefixed with two non-breaking spaces.
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        //IT50351-LeaveGrantRule start
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        // The permanent delete button reuses the btn_Delete caption.
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        //IT50351-LeaveGrantRule end

        grv_LeavePolicy.Columns[2].Caption = rm.GetString("LeavePermissionPolicy_PolicyName", ci);
        lblDataView.Text = rm.GetString("lblDataView", ci);
    }
    /// <summary>
    /// Finds user rights of user w.r.t login and controls visibility of page controls
    /// </summary>
    private void UserRights()
    {
        // The empty third argument asks for all privilege flags of page 196; an empty result sends
        // the user to the landing page.
        ds_Checkuser = objCheckUser.checkRights(196, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            //For Add button Check
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                // Each flag counts as granted only when it is not null and equals exactly 1.
                btn_Add.Visible = true;
            }
            else
            {
                btn_Add.Visible = false;
            }

            //For Delete Button check

            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                // Restore stays hidden on this branch as well; with the delete right, grid columns
                // 0 and 5 are shown. Column indexes follow the grid's column order in markup.
                btn_Restore.Visible = false;
                grv_LeavePolicy.Columns[5].Visible = true;
                grv_LeavePolicy.Columns[0].Visible = true;
            }
            else
            {
                // Without the delete right, both delete buttons, restore and columns 0 and 5 are
                // hidden.
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
                grv_LeavePolicy.Columns[0].Visible = false;
                grv_LeavePolicy.Columns[5].Visible = false;
            }

            //For Edit button check


            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                // Column 4 follows the modify right.
                grv_LeavePolicy.Columns[4].Visible = true;
            }
            else
            {
                grv_LeavePolicy.Columns[4].Visible = false;
            }

            //For Preview  button check 

            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                // Column 3 follows the view right.
                grv_LeavePolicy.Columns[3].Visible = true;
            }

            else
            {
                grv_LeavePolicy.Columns[3].Visible = false;
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    #endregion

    //IT50351-LeaveGrantRule start
    protected void grv_LeavePolicy_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        // Header, footer and other row types are skipped.
        if (e.RowType == GridViewRowType.Data)
        {
            // rm and ci are rebuilt for each data row from the session language.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new System.Resources.ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;

            // Passing a null column searches the templates of the whole row for the named control.
            Label lblIsDeleted = (Label)(grv_LeavePolicy.FindRowCellTemplateControl(e.VisibleIndex, null as GridViewDataColumn, "lblIsDeleted"));
            HtmlInputCheckBox chkSelect = (HtmlInputCheckBox)(grv_LeavePolicy.FindRowCellTemplateControl(e.VisibleIndex, null as GridViewDataColumn, "chkSelect"));
            LinkButton btnDelete = (LinkButton)(grv_LeavePolicy.FindRowCellTemplateControl(e.VisibleIndex, null as GridViewDataColumn, "btnDelete"));

            // btnDelete is expected to exist whenever chkSelect does; a disabled checkbox disables
            // the delete link and drops its client click script.
            if (chkSelect != null)
            {
                if (!chkSelect.Disabled)
                {
                    btnDelete.Enabled = true;
                }
                else
                {
                    btnDelete.Enabled = false;
                    btnDelete.OnClientClick = null;
                }
            }

            if (lblIsDeleted != null)
            {
                // The bound text is "True" or "False"; it is replaced with the localized word, and
                // deleted rows also record their Policy_Id.
                if (lblIsDeleted.Text == "True")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_True", ci);

                    if (hdnDeletedData.Value == string.Empty)
                    {
                        // Builds a comma list with no duplicates: "" becomes "7", then "7" becomes
                        // "7,9", and a repeated 7 leaves it unchanged.
                        hdnDeletedData.Value = e.GetValue("Policy_Id").ToString();
                    }
                    else
                    {
                        if (Array.IndexOf(hdnDeletedData.Value.Split(','), e.GetValue("Policy_Id").ToString()) >= 0)
                        {
                        }
                        else
                        {
                            hdnDeletedData.Value = hdnDeletedData.Value + "," + e.GetValue("Policy_Id").ToString();
                        }
                    }
                }
                else
                {
                    if (lblIsDeleted.Text == "False")
                    {
                        lblIsDeleted.Text = rm.GetString("Grid_False", ci);
                    }
                }
            }
        }
    }
    //IT50351-LeaveGrantRule end

}
