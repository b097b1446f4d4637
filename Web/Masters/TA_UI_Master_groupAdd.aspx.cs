/*
 * Adds a user group: on first load it fills control texts from a resource set named by the
 * session's language and puts a confirm prompt on the save button. On every load it works out the
 * payroll licence flag and hides the past-entry leave approval section when that flag is 0. Saving
 * checks the trimmed name for duplicates, turns the radio and checkbox choices into 0/1 flags,
 * inserts the group and sends the browser back to the group list.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Reflection;

using Componend;
using DataAccessLayer;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using BusinessAccessLayer;


public partial class Masters_TA_UI_Master_groupAdd:
Base.BasePage
{

    #region "Class & Variables Declarations"

     /// <summary>
     /// rm and ci are set again on every load, because the save and radio handlers run after
     /// Page_Load and rely on them.
     /// </summary>
     ResourceManager rm;
     CultureInfo ci;
     userRightsEventData usrRights = new userRightsEventData();
     cls_Common objcommon = new cls_Common();
   /// <summary>
   /// Read from ViewState when present, otherwise from the licence check; a value of 0 hides
   /// divAllowLeavePastEntry.
   /// </summary>
   private int payrollConfig;

    #endregion "Class & Variables Declarations"

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string strActive = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strActive, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        if (!IsPostBack)
        {
            LoadStrings(ci);
            txt_groupName.Focus();
            // The confirm runs only when client validation passes; returning false otherwise stops
            // the postback.
            btn_save.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";

            objcommon.menu("Previlege", "21");


           
        }
        if (this.ViewState["payrollConfig"] != null)
        {
            payrollConfig = Convert.ToInt32(ViewState["payrollConfig"]);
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

    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_groupView.aspx");
    }


    /// <summary>
    /// Swaps the checkbox caption so that it matches the individual-users choice; its checked state
    /// is not changed.
    /// </summary>
    protected void rbtnIndUsers_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        if (Convert.ToString(rbtnIndUsers.SelectedValue) == "Yes")
        {
            cbSpecialRights.Text = rm.GetString("EntryforPastDays_Leave_Permission_Individual", ci);
        }
        else
        {
            cbSpecialRights.Text = rm.GetString("EntryforPastDays_Leave_Permission", ci);
        }

    }

    protected void btn_save_Click(object sender, EventArgs e)
    {
        DataSet ds_dupCheck = new DataSet();
        ds_dupCheck = usrRights.checkDuplication(txt_groupName.Text.Trim());
        int IndUser = 0, ReportsBasedOn = 0;
        // Item 0 holds the "Yes" text set in LoadStrings, so IndUser is 1 for Yes and 0 for No or
        // no selection.
        if (rbtnIndUsers.Items[0].Selected == true)
        {
            IndUser = 1;
        }

        int SpecialRight = 0;
        if (cbSpecialRights.Checked == true)
        {
            SpecialRight = 1;
        }
        //Reports should be based on-OrgStructure

        if (rblReportsBasedOn.Items[1].Selected == true)
        {
            // Set only when the second option is selected; no selection leaves it 0.
            ReportsBasedOn = 1;
        }
        int allowLeaveApprovalPastEntry = 0;
        if (cbAllowLeaveApprovalPastEntry.Checked == true)
        {
            allowLeaveApprovalPastEntry = 1;
        }

        // Any row returned for the trimmed name blocks the insert and shows a message, so the user
        // stays on the page.
        if (ds_dupCheck.Tables[0].Rows.Count > 0)
        {
            Message(rm.GetString("Alert_Groupnamealreadyexists", ci));
        }
        else
        {
            // The creator comes from the session's EmpAutoID and the time is the server's local
            // time.
            usrRights.insertUserGroup("I", 0, 
                Convert.ToString(txt_groupName.Text.Trim()), 0, IndUser, SpecialRight, Convert.ToString(Session["EmpAutoID"]), DateTime.Now, ReportsBasedOn, allowLeaveApprovalPastEntry);

            // location.replace swaps out the add page in the browser history, so Back does not
            // return to this form after a save.
            string redirectToHome = "alert('" + rm.GetString("Alert_SavedSuccessfully", ci) + "');location.replace('TA_UI_Master_groupView.aspx');";
            ClientScript.RegisterStartupScript(GetType(), "alertBox", redirectToHome, true);
        }

    }

    #region "Methods"

 
    /// <summary>
    /// Called only on first load; the radio handler later replaces the cbSpecialRights caption set
    /// here.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {

         
        lbl_GroupName.Text = rm.GetString("AddGroups_GroupName", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);

        Req_LeaveType.ErrorMessage = rm.GetString("Validator_AddGroups_GroupName", ci);

        lbl_HeaderAddGroups.Text = rm.GetString("Menu_Masters_UserGroups", ci);
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        lblIndividualUser.Text = rm.GetString("Individual_Users", ci);
        lblSpecialRights.Text = rm.GetString("Special_Rights", ci);

        rbtnIndUsers.Items[0].Text = rm.GetString("ShiftSetting_Yes", ci);
        rbtnIndUsers.Items[1].Text = rm.GetString("ShiftSetting_No", ci);

        cbSpecialRights.Text = rm.GetString("EntryforPastDays_Leave_Permission", ci);
        // This caption is fixed text and does not follow the active language.
        cbAllowLeaveApprovalPastEntry.Text = "Allow Leave Approval for past days";
    }
    #endregion

}
