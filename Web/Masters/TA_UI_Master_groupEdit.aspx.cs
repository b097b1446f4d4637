/*
 * Edits an existing user group. On the first load it fills labels from resources for the session
 * language, copies the group id and flags from the query string into the form, and sends the user
 * back to the list if their group lacks modify rights. The group id is kept in Session and
 * ViewState; on save it is read back from ViewState, the radio and checkbox choices become 0/1
 * flags, and insertUserGroup is called with mode "U". A license check decides whether the
 * past-days leave approval option is shown.
 */
using System;
using System.Globalization;
using System.Resources;
using Base;
using BusinessAccessLayer;

public partial class Masters_TA_UI_Master_groupEdit : BasePage
{    
    #region User defined variables
       
    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Zero hides the past-days leave approval section. A value held in ViewState wins; otherwise
    /// it comes from the license check for page 185.
    /// </summary>
    int payrollConfig;
    userRightsEventData usrRights= new userRightsEventData();
    cls_Common objcommon=new cls_Common();
    
    #endregion
    #region Events
    /// <summary>
    /// On Page load.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The session language string serves as the resource base name looked up in the
        // App_GlobalResources assembly.
        String Culture = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(Culture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        if (!IsPostBack)
        {
            LoadStrings(ci);
            CheckPages(228);
            txt_groupName.Focus();
            if (Request.QueryString["gid"] != null)
            {
                int groupId;
                // Convert.ToInt16 throws on a non-numeric gid and on one outside the short range,
                // such as "40000".
                groupId = Convert.ToInt16(Request.QueryString["gid"]);
                Session["gid"] = groupId;
                ViewState["gid"] = groupId;
                txt_groupName.Text = usrRights.selectUserGroupName(groupId);
                // The comparison is exact, so "true" or any other value takes the else branch.
                // Item 0 is the "Yes" (individual users) option.
                if (Request.QueryString["IndUsers"] == "True")
                {
                    rbtnIndUsers.Items[0].Selected = true;
                    string strScript = "<script>CheckUser();</script>";
                    cbSpecialRights.Text = rm.GetString("EntryforPastDays_Leave_Permission_Individual", ci);
                    // Queues the client CheckUser call so it runs when the page loads.
                    Page.RegisterStartupScript("test",strScript);
                }
                else
                {
                    cbSpecialRights.Text = rm.GetString("EntryforPastDays_Leave_Permission", ci);
                    rbtnIndUsers.Items[1].Selected = true;
                }
                if (Request.QueryString["hasSpecialRights"] == "True")
                {
                    cbSpecialRights.Checked = true;
                }
                // "True" selects item 1, "Reporting To Mapping"; anything else selects "Level
                // Rights".
                if (Request.QueryString["ReportsBasedOn"] == "True")
                {
                    rblReportsBasedOn.Items[1].Selected = true;
                }
                else
                {
                    rblReportsBasedOn.Items[0].Selected = true;
                }

                if (Request.QueryString["AllowLeaveApprovalPastEntry"] == "True")
                {
                    cbAllowLeaveApprovalPastEntry.Checked = true;
                }
            }
            objcommon.menu("Previlege", "21");
           // Runs after the form is filled. A failed check redirects, which ends this request.
           CheckUserRights();
        }
        // Set on every request. The confirm appears only when client validation passes, and
        // "return false" cancels the postback when validation fails or the user declines.
        btn_save.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";

        if (this.ViewState["payrollConfig"] != null)
        {
            payrollConfig = Convert.ToInt32(this.ViewState["payrollConfig"]);
        }
        else
        {
            payrollConfig = objcommon.CheckPageExistsInLicense(185);
        }
        if (payrollConfig == 0)
        {
            divAllowLeavePastEntry.Style.Add("display", "none");
        }
    }
    private void CheckUserRights()
    {
        Cls_CheckUser objCheckUser = new Cls_CheckUser();
        // No rows for module 21 and the session's group id means no modify right, so the user is
        // sent to the list page.
        System.Data.DataSet dt_Checkuser = objCheckUser.checkRights(21, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        if (dt_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TA_UI_Master_groupView.aspx");
        }
    }
    /// <summary>
    /// cancel button to direct to list page
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_groupView.aspx");           
    }


    /// <summary>
    /// To select Individual users and users
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void rbtnIndUsers_OnSelectedIndexChanged(Object sender, EventArgs e)
    {
        // Switches the special-rights caption between the individual and group wording, as
        // Page_Load does on first load.
        if (Convert.ToString(rbtnIndUsers.SelectedValue) == "Yes")
        {
            cbSpecialRights.Text = rm.GetString("EntryforPastDays_Leave_Permission_Individual", ci);
        }
        else
        {
            cbSpecialRights.Text = rm.GetString("EntryforPastDays_Leave_Permission", ci);
        }
    }


    /// <summary>
    /// save events
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_save_Click(object sender, EventArgs e)
    {
        int IST=0;
        int ReportsBasedOn=0;

        // For example, "Yes", a checked special-rights box and "Reporting To Mapping" give IST=1,
        // HasSpecialRights=1 and ReportsBasedOn=1.
        if (rbtnIndUsers.Items[0].Selected)
        {
            IST = 1;
        }

        int HasSpecialRights=0;

        if (cbSpecialRights.Checked)
        {
            HasSpecialRights = 1;
        }

        if (rblReportsBasedOn.Items[1].Selected)
        {
            ReportsBasedOn = 1;
        }

        int AllowLeaveApprovalPastEntry = 0;

        if (cbAllowLeaveApprovalPastEntry.Checked)
        {
            AllowLeaveApprovalPastEntry = 1;
        }

        // ViewState["gid"] is set only when the page first opened with a gid; without it,
        // Convert.ToInt16 of null yields 0.
        usrRights.insertUserGroup("U", Convert.ToInt16(ViewState["gid"]), Convert.ToString(txt_groupName.Text.Trim()), 0, IST, HasSpecialRights, Convert.ToString(Session["EmpAutoID"]),System.DateTime.Now, ReportsBasedOn, AllowLeaveApprovalPastEntry);
        string strmessageSave;
        // location.replace swaps the current history entry for the list page after the alert.
        strmessageSave = "alert('" + rm.GetString("Alert_SavedSuccessfully", ci) + "');location.replace('TA_UI_Master_groupView.aspx');";
        ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strmessageSave, true);
    }

    #endregion



    #region User defined methods

    /// <summary>
    /// load strings for the current culture
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_GroupName.Text = rm.GetString("AddGroups_GroupName", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        Req_LeaveType.ErrorMessage = rm.GetString("Validator_AddGroups_GroupName", ci);
        lbl_HeaderAddGroups.Text = rm.GetString("Menu_Masters_UserGroups", ci);
        lblIndividualUser.Text = rm.GetString("Individual_Users", ci);
        lblSpecialRights.Text = rm.GetString("Special_Rights", ci);
        cbSpecialRights.Text = rm.GetString("EntryforPastDays_Leave_Permission", ci);
        // The non-breaking spaces add leading padding before the button captions.
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
             rbtnIndUsers.Items[0].Text = rm.GetString("ShiftSetting_Yes", ci);
             rbtnIndUsers.Items[1].Text = rm.GetString("ShiftSetting_No", ci);
             // These captions are fixed English text and are not read from the resources.
             rblReportsBasedOn.Items[0].Text = "Level Rights";
             rblReportsBasedOn.Items[1].Text = "Reporting To Mapping";
             cbAllowLeaveApprovalPastEntry.Text = "Allow Leave Approval for past days";
             lblImportNote.Text=rm.GetString("Field_ImportantNote",ci);

    }
    #endregion
}
