/*
 * Serves the state master list. Each request sets the grid style, a resource manager for the
 * session language, the localized captions and a client restore-alert script. It then applies the
 * group's rights for id 226 and the group rule for the restore and permanent-delete buttons.
 * Selections arrive as a comma-separated id string in hdnSelectRow. The delete and restore
 * handlers check every id through objGeneric and stop at the first conflict; otherwise they pass
 * the whole string to one bulk call and reload the page. While the grid builds rows,
 * HtmlRowCreated localizes the deleted flag and gathers deleted ids into hdnDeletedData.
 */
using System;


using System.Linq;

using System.Web;

using System.Web.UI;

using System.Web.UI.HtmlControls;

using System.Web.UI.WebControls;

using System.Resources;

using System.Reflection;

using System.Threading;

using System.Data;


using DevExpress.Web;

public partial class Masters_TA_UI_Master_StateList : Base.BasePage
{
    /// <summary>
    /// Performs the in-use count, the restore check and the temporary, permanent and restore
    /// operations on selected ids; objLeave only supplies the comma-string splitter.
    /// </summary>
    GenericEventdata objGeneric = new GenericEventdata();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    cls_Common objCommon = new cls_Common();
    DataSet ds_Checkuser = new DataSet();
    string gstrUserGroupName = string.Empty;
    LeaveEventData objLeave = new LeaveEventData();
    /// <summary>
    /// Script buffer shared by the button handlers' nothing-selected alerts; Page_Load builds its
    /// own script in a local of the same name.
    /// </summary>
    string strScript = string.Empty;

    // Resource reader     

    private System.Resources.ResourceManager rm;

    /// <summary>
    /// Culture for every GetString lookup. It is taken from the current thread, while the session
    /// language separately names the resource set.
    /// </summary>
    private System.Globalization.CultureInfo ci;

    /// <summary>
    /// Acting employee id passed to every delete and restore call; refilled from Session on each
    /// Page_Load.
    /// </summary>
    int auEmpId;
     string source_Language;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        grv_state.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);

        // The session language string is used directly as the resource base name in
        // App_GlobalResources, so each language needs a resource set of exactly that name.
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);

        // Page Culture Settings

        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));

        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // Retreive Display Strings and bind to page controls

        LoadStrings(ci);

        string strScript = "";

        strScript += "<script language='javascript'>";

        // Passes five localized texts to the client RestoreAlert function in this fixed order: no
        // records found, restore confirmation, not in deleted status, select data to restore, no
        // deleted records available.
        strScript += "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "','" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','" + rm.GetString("Alert_Selectdatatorestore", ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";

        strScript += "</script>";

        Page.RegisterStartupScript("RestoreAlert", strScript);

        // Session must hold EmpAutoID; calling ToString on a missing entry throws here.
        auEmpId = Convert.ToInt32(Session["EmpAutoID"].ToString());

        // UserRights runs first and may redirect. The group check below then overrides the restore
        // and permanent-delete visibility it set, so only SuperAdmin sees permanent delete and
        // restore stays hidden for everyone.
        UserRights();

        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);

        if (gstrUserGroupName == "SuperAdmin")
        {

            btn_Restore.Visible = false;

            btn_PermanentDelete.Visible = true;
        }
        else
        {

            btn_Restore.Visible = false;

            btn_PermanentDelete.Visible = false;
        }
        btn_add.Focus();
        if (!IsPostBack)
        {
            // Menu key 226 matches the rights id checked in UserRights; it is set only on the
            // first load.
            objCommon.menu("EmployeeMaster", "226");
        }
    }

    protected void btn_add_Click(object sender, EventArgs e)
    {

        Response.Redirect("TA_UI_Master_StateAdd.aspx");
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Masters_Generic_List.aspx");
    }

    /// <summary>
    /// Soft-deletes every selected state in one call, but only when none of them is still
    /// referenced.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            // One referenced id blocks the whole selection; SelectedStateInUse has already shown
            // the message.
            if (SelectedStateInUse())
            {
                return;
            }

            objGeneric.TemporaryDelete_lookupdata(hdnSelectRow.Value, auEmpId);

            // The alert runs first, then location.replace reloads the list and replaces the
            // current history entry; the true argument makes ASP.NET add the script tags.
            string script = "alert('" + rm.GetString("Alert_Statedeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_StateList.aspx');";

            ClientScript.RegisterStartupScript(GetType(), "alertBox", script, true);
        }
        else
        {
            // Nothing selected, so the localized DeletionRecordAlert is shown instead.
            strScript = "";

            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";

            strScript += "</script>";

            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }

    /// <summary>
    /// Restores the selected states only when every one passes CheckStateCityInsertUpdate. The
    /// first positive result shows a message, rebinds the grid and clears the selection, leaving
    /// every id unrestored.
    /// </summary>
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            string[] ids = objLeave.commaStringToArray(hdnSelectRow.Value);

            for (int i = 0; i < ids.Length; i++)
            {
                // Reads the state name and country id from the first row returned for this id; an
                // id with no row throws here.
                DataSet ds = objGeneric.GetCityDetails(Convert.ToInt32(ids[i]), "S");

                string sState = ds.Tables[0].Rows[0]["state"].ToString();

                // Convert.ToInt16 throws OverflowException for a country id above 32767 before the
                // value is widened to int.
                int iCountryId = Convert.ToInt16(ds.Tables[0].Rows[0]["countryID"]);

                // Any result above zero counts as a conflict; zero or below lets the loop go on to
                // the next id.
                int returnvalue = objGeneric.CheckStateCityInsertUpdate("M", Convert.ToInt32(ids[i]), sState, iCountryId, 2);

                if (returnvalue > 0)
                {
                    Message(rm.GetString("Message_Cannot_Restore", ci));

                    GridBind();

                    hdnSelectRow.Value = "";

                    return;
                }
            }

            // Every id passed, so the original comma string goes to one bulk restore call.
            objGeneric.Restore_lookupdata(hdnSelectRow.Value, auEmpId);

            MessageWithRedirect(rm.GetString("Alert_Staterestoredsuccessfully", ci), "TA_UI_Master_StateList.aspx");
        }
        else
        {
            strScript = "";

            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";

            strScript += "</script>";

            Page.RegisterStartupScript("DelAlert1", strScript);
        }

    }

    /// <summary>
    /// Shows the cannot-delete message and returns true when any selected state is in use.
    /// </summary>
    private bool SelectedStateInUse()
    {
        string[] ids = objLeave.commaStringToArray(hdnSelectRow.Value);

        for (int i = 0; i < ids.Length; i++)
        {
            // Each token is parsed with Convert.ToInt32, so a non-numeric token throws. A count
            // above zero means the state is in use, and the scan stops at the first such id.
            if (objGeneric.CountLookup(Convert.ToInt32(ids[i])) > 0)
            {
                Message(rm.GetString("Master_State_Cannot_Delete", ci));

                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Uses the same in-use guard as btn_Delete_Click but removes the rows permanently, and it
    /// shows the same success text.
    /// </summary>
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            if (SelectedStateInUse())
            {
                return;
            }

            objGeneric.PermanentDelete_lookupdata(hdnSelectRow.Value, auEmpId);

            string script = "alert('" + rm.GetString("Alert_Statedeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_StateList.aspx');";

            ClientScript.RegisterStartupScript(GetType(), "alertBox", script, true);

        }
        else
        {
            strScript = "";

            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";

            strScript += "</script>";

            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }
    #region Methods

    // Function for assigning Text to the display fields

    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_HeaderState.Text = rm.GetString("Masters_Generic_State", ci);

        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);

        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);

        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);

        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);

        lblDataView.Text = rm.GetString("lblDataView", ci);

        // Header Columns are Setting

        grv_state.Columns[2].Caption = rm.GetString("State_Name", ci);

        // Column indexes follow the grid's column order. Columns 2 to 4 get captions here, and 0,
        // 5, 6 and 7 are switched on or off in UserRights, so both methods depend on that order.
        grv_state.Columns[3].Caption = rm.GetString("Country_Name", ci);

        grv_state.Columns[4].Caption = rm.GetString("DeleteStatus", ci);

    }

    // Check User Rights

    private void UserRights()
    {
        // Each privilege counts only when its column is non-null and equals 1. If there is no
        // rights row at all, the user is sent to the landing page, and Response.Redirect ends the
        // request there.
        ds_Checkuser = objCheckUser.checkRights(226, Convert.ToInt32(Session["userGroup_Id"]), "");

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // To Add Data Rights
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_add.Visible = true;
            }
            else
            {
                btn_add.Visible = false;
            }

            // To Delete Data Rights

            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                // With delete rights, the bulk soft-delete button still stays hidden; only
                // permanent delete and grid columns 0 and 7 are shown.
                btn_Delete.Visible = false;

                btn_PermanentDelete.Visible = true;

                btn_Restore.Visible = false;

                grv_state.Columns[0].Visible = true;

                grv_state.Columns[7].Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;

                btn_Delete.Visible = false;

                btn_PermanentDelete.Visible = false;

                grv_state.Columns[0].Visible = false;

                grv_state.Columns[7].Visible = false;
            }

            // To Modify Data Rights

            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                // Column 6 follows the modify right.
                grv_state.Columns[6].Visible = true;
            }
            else
            {
                grv_state.Columns[6].Visible = false;
            }
            // To View Data Rights
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                // Column 5 follows the view right.
                grv_state.Columns[5].Visible = true;
            }
            else
            {
                grv_state.Columns[5].Visible = false;
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    /// <summary>
    /// Called after a blocked restore so that the grid shows current data.
    /// </summary>
    protected void GridBind()
    {
        grv_state.DataBind();
    }

    private string CheckDelete()
    {
        string result = "";

        return result;
    }
    #endregion

    #region 
    /// <summary>
    /// Runs for each grid row as it is created; only data rows are changed, and the resource
    /// manager and culture are reloaded first.
    /// </summary>
    protected void GridView1_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
       base.Page_Load(sender, e);
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);

            // Page Culture Settings

            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));

            ci = Thread.CurrentThread.CurrentCulture;

            // Template controls are looked up by the visible index of the row being created.
            Label lblDelete = (Label)grv_state.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");

            HtmlInputCheckBox chkAction = (HtmlInputCheckBox)grv_state.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");

            LinkButton delbtn = (LinkButton)grv_state.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete");

            // The row's delete link follows its checkbox: a disabled checkbox disables the link
            // and clears its client click script.
            if (chkAction != null)
            {
                if (!chkAction.Disabled)
                {
                    delbtn.Enabled = true;
                }
                else
                {
                    delbtn.Enabled = false;

                    delbtn.OnClientClick = null;
                }
            }

            if (lblDelete != null)
            {
                // The bound flag renders as the text True or False, and both are replaced by
                // localized wording.
                if (lblDelete.Text == "True")
                {

                    lblDelete.Text = rm.GetString("Grid_True", ci);

                    // Builds a comma list of deleted ids without repeats. Wrapping both sides in
                    // commas makes the test match whole ids: with "3,12" and ID 2, ",3,12," does
                    // not contain ",2,", so 2 is appended to give "3,12,2". A plain Contains would
                    // have found "2" inside "12".
                    if (hdnDeletedData.Value == string.Empty)
                        hdnDeletedData.Value = e.GetValue("ID").ToString();
                    else
                        if (!("," + hdnDeletedData.Value + ",").Contains("," + e.GetValue("ID").ToString() + ","))
                        hdnDeletedData.Value = hdnDeletedData.Value + "," + e.GetValue("ID").ToString();

                }
                else if (lblDelete.Text == "False")
                {

                    lblDelete.Text = rm.GetString("Grid_False", ci);

                }
            }
        }
    }
    #endregion
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        LinkButton editLink = sender as LinkButton;

        // The edit link carries the row id in CommandName, and that id becomes the ID query value
        // of the modify page.
        int Id = Convert.ToInt32(editLink.CommandName);

        Response.Redirect("TA_UI_Master_StateModify.aspx?ID=" + Id);
    }

    /// <summary>
    /// Per-row delete. It checks one id and, if the id is unused, deletes it permanently rather
    /// than softly, then reloads the list.
    /// </summary>
    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        LinkButton deleteLink = sender as LinkButton;

        int Id = Convert.ToInt32(deleteLink.CommandName);

        int resultvalue = objGeneric.CountLookup(Id);

        if (resultvalue > 0)
        {
            Message(rm.GetString("Master_State_Cannot_Delete", ci));
        }
        else
        {
            objGeneric.PermanentDelete_lookupdata(Id.ToString(), auEmpId);

            MessageWithRedirect(rm.GetString("Alert_Statedeletedsuccessfully", ci), "TA_UI_Master_StateList.aspx");

        }
      
    }
}
