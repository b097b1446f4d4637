/*
 * Lists shift patterns in a DevExpress grid and handles deleting, restoring and opening them for
 * editing. Page_Load sets the grid style, the localized strings and a client RestoreAlert script,
 * then applies the user's privileges, and finally overrides button visibility by user group.
 * Client code puts the selected pattern ids into hdnSelectRow as a comma list. The delete handlers
 * split that list and refuse any id found in columns Pattern1 to Pattern10 of the shift roster
 * rows. As each grid row is created, the same kind of check disables its checkbox and delete link,
 * and the ids of soft-deleted rows are gathered into hdnDeletedData. Editing goes through the
 * PatternId field, which the edit handler sets before it calls GetPatternName and
 * CheckShiftPatternMapping.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Threading;
using System.Reflection;
using System.Drawing;
using System.Data.SqlClient;


using DevExpress.Web;


using System.Data.Common;

using BusinessAccessLayer;
using DataAccessLayer;

public partial class Masters_TA_UI_Master_ShiftPattern : Base.BasePage
{
    #region VARIABLES
    LeaveEventData objLeave = new LeaveEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    cls_Common objCommon = new cls_Common();
    DataSet ds_PatternName = new DataSet();
    ShiftPatternEventData obj = new ShiftPatternEventData();
    ShiftRoasterEventData obj_ShiftRoaster = new ShiftRoasterEventData();
    /// <summary>
    /// Filled in Page_Load, which runs before the click handlers, so the delete handlers pass the
    /// current group to SelectShiftRoaster.
    /// </summary>
    string gstrUserGroupName = string.Empty;
    string strScript = string.Empty;
    ResourceManager rm;
    CultureInfo ci;
    string source_Language;
    /// <summary>
    /// An instance field of a page object that is rebuilt on every request, so it holds a value
    /// only within the handler that sets it.
    /// </summary>
    int PatternId;
    #endregion

    #region PAGE EVENTS
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender,e);

        Grv_ShiftPattern.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);

        if (!Page.IsPostBack)
        {
            // CheckPages and the menu call use page id 20, the same id the rights check below
            // uses.
            CheckPages(20);
            objCommon.menu("ShiftMaster", "20");
        }

        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);

        string strscrp = "";
        strscrp = "<script language='javascript'>";

        // Passes five localized messages to the client RestoreAlert function in a fixed order: no
        // records, restore confirmation, selection not deleted, nothing selected, no deleted
        // records.
        strscrp += "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "','" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','" + rm.GetString("Alert_Selectdatatorestore", ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
        strscrp += "</script>";
        Page.RegisterStartupScript("RestoreAlert", strscrp);
        // UserRights may redirect here, before the group-based visibility below is applied.
        UserRights();
        btn_Add.Focus();

        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // This runs after UserRights and overrides its button choices: SuperAdmin sees only the
        // permanent delete button, and any other group sees none of the three, whatever its delete
        // privilege.
        if (gstrUserGroupName == "SuperAdmin")
        {
            btn_Restore.Visible = false;
            btn_Delete.Visible = false;
            btn_PermanentDelete.Visible = true;
        }
        else
        {
            btn_Restore.Visible = false;
            btn_Delete.Visible = false;
            btn_PermanentDelete.Visible = false;
        }
    }

    protected void btn_Add_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Masters/TA_UI_Master_ShiftPatternAdd.aspx");
    }

    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        // With no selection, the else branch shows DeletionRecordAlert and nothing is deleted.
        if (hdnSelectRow.Value != String.Empty && hdnSelectRow.Value != null)
        {
            // Each entry is one selected pattern id, in the order the client wrote them.
            string[] id = objLeave.commaStringToArray(hdnSelectRow.Value);
            bool can_delete = true;
            int RecordCount = 0;
            DataSet DS = new DataSet();
            for (int i = 0; i < id.Length; i++)
            {
                // The roster list is fetched for each selected id, and every roster row is checked
                // in its ten columns, Pattern1 to Pattern10.
                DS = obj_ShiftRoaster.SelectShiftRoaster(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), (int)(Convert.ToInt16(Session["parentLevelId"])));
                for (int j = 0; j < DS.Tables[0].Rows.Count; j++)
                {

                    for (RecordCount = 1; RecordCount <= 10; RecordCount++)
                    {
                        string dsvalue = "Pattern" + RecordCount;
                        int dsvalue1 = 0;
                        // dsvalue1 restarts at 0 for every column, so a DBNull cell compares as 0
                        // and cannot match any id above zero.
                        if (DS.Tables[0].Rows.Count > 0)
                        {
                            if (DS.Tables[0].Rows[j][dsvalue] != DBNull.Value)
                            {
                                dsvalue1 = Convert.ToInt32(DS.Tables[0].Rows[j][dsvalue]);
                            }


                        }
                        // A single match stops the whole request: the cannot-delete message is
                        // shown, the selection is cleared, and no success alert is sent.
                        if (dsvalue1 == Convert.ToUInt32(id[i]))
                        {
                            can_delete = false;
                            Message(rm.GetString("Masters_ShiftPattern_Cannot_Delete", ci));
                            hdnSelectRow.Value = "";
                            return;
                        }
                    }
                }
                if (!can_delete)
                {
                    hdnSelectRow.Value = "";
                    Message(rm.GetString("Masters_ShiftPattern_Cannot_Delete", ci));
                }
                else
                {
                    // DeleteShiftPattern runs for an id only after its roster scan finds no use.
                    obj.DeleteShiftPattern(Convert.ToInt32(id[i]));
                }
            }
            // The success alert and the reload of this list are sent once, after every id has been
            // handled.
            string popupscript = "alert('" + rm.GetString("Alert_ShiftPatterndeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_ShiftPattern.aspx');";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", popupscript, true);
        }
        else
        {
            // This overload takes the full markup, so the script tags are written out here.
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
            return;
        }
    }

    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != String.Empty && hdnSelectRow.Value != null)
        {
            string[] id = objLeave.commaStringToArray(hdnSelectRow.Value);
            string mid = "";
            int deleted_CalendarName = 0;
            for (int i = 0; i < id.Length; i++)
            {
                // A count above 0 from CheckShiftPattern_Restore blocks the whole restore: nothing
                // is restored, the grid rebinds and the selection is cleared.
                deleted_CalendarName = obj.CheckShiftPattern_Restore(Convert.ToInt32(id[i]));
                if (deleted_CalendarName > 0)
                {
                    Message(rm.GetString("Message_Cannot_Restore", ci));
                    Grv_ShiftPattern.DataBind(); hdnSelectRow.Value = "";
                    return;
                }
                else
                {
                    // Ids that pass are joined with commas; for selected ids 3 and 7, mid becomes
                    // "3,7" and RestoreShiftPattern is called once with that list.
                    if (mid == "")
                    {
                        mid = id[i];
                    }
                    else
                    {
                        mid = mid + "," + id[i];
                    }
                }
            }
            obj.RestoreShiftPattern(mid);
            MessageWithRedirect(rm.GetString("Alert_ShiftPatternrestoredsuccessfully", ci), "TA_UI_Master_ShiftPattern.aspx");
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
            return;
        }
    }

    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != String.Empty && hdnSelectRow.Value != null)
        {
            string[] id = objLeave.commaStringToArray(hdnSelectRow.Value);
            bool can_delete = true;
            int RecordCount = 0;
            int dsvalue1 = 0;
            DataSet DS = new DataSet();
            for (int i = 0; i < id.Length; i++)
            {
                // Same roster scan as in the soft delete, run for each selected id before it is
                // removed for good.
                DS = obj_ShiftRoaster.SelectShiftRoaster(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), (int)(Convert.ToInt16(Session["parentLevelId"])));
                for (int j = 0; j < DS.Tables[0].Rows.Count; j++)
                {
                    for (RecordCount = 1; RecordCount <= 10; RecordCount++)
                    {
                        string dsvalue = "Pattern" + RecordCount;
                        if (DS.Tables[0].Rows.Count > 0)
                        {
                            if (DS.Tables[0].Rows[j][dsvalue] != DBNull.Value)
                            {
                                dsvalue1 = Convert.ToInt32(DS.Tables[0].Rows[j][dsvalue]);
                            }


                        }
                        if (dsvalue1 == Convert.ToInt32(id[i]))
                        {
                            can_delete = false;
                            Message(rm.GetString("Masters_ShiftPattern_Cannot_Delete", ci));
                            hdnSelectRow.Value = "";
                            return;
                        }
                    }
                }
                if (!can_delete)
                {
                    hdnSelectRow.Value = "";
                    Message(rm.GetString("Masters_ShiftPattern_Cannot_Delete", ci));
                }
                else
                {
                    // The id is converted through Int16, so a value above 32767 throws
                    // OverflowException before the delete call.
                    obj.PermanentDeleteShiftPattern((int)(Convert.ToInt16(id[i])));
                }
            }
            string popupscript = "alert('" + rm.GetString("Alert_ShiftPatterndeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_ShiftPattern.aspx');";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", popupscript, true);
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
            return;
        }
    }
    #endregion

    #region METHOD
    /// <summary>
    /// Captions are set by column index, so the grid's column order in the markup must match
    /// positions 2, 3 and 4 here.
    /// </summary>
    void LoadStrings(CultureInfo ci)
    {
        lbl_HeaderShiftPattern.Text = rm.GetString("Masters_ShiftPattern", ci);
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);

        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Restore.Text = rm.GetString("btn_Restore", ci);

        Grv_ShiftPattern.Columns[2].Caption = rm.GetString("ShiftPattern_PatternName", ci);
        Grv_ShiftPattern.Columns[3].Caption = rm.GetString("ShiftPattern_NumberOfDays", ci);
        Grv_ShiftPattern.Columns[4].Caption = rm.GetString("EntranceMaster_Company", ci);

        lblDataView.Text = rm.GetString("lblDataView", ci);
    }

    private void UserRights()
    {
        // The addPrv, deletePrv, modifyPrv and viewPrv columns of the first row are read one by
        // one; a flag counts only when it is non-null and equal to 1, and no row at all sends the
        // user to the landing page.
        ds_Checkuser = objCheckUser.checkRights(20, Convert.ToInt32(Session["userGroup_Id"]), "");

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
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
                // With delete rights, grid columns 0 and 7 are shown and only the permanent delete
                // button is made visible; Page_Load may still hide that button by user group.
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = false;
                Grv_ShiftPattern.Columns[0].Visible = true;
                Grv_ShiftPattern.Columns[7].Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
                Grv_ShiftPattern.Columns[0].Visible = false;
                Grv_ShiftPattern.Columns[7].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                // Column 6 depends on modify rights, and column 5 on view rights.
                Grv_ShiftPattern.Columns[6].Visible = true;
            }
            else
            {
                Grv_ShiftPattern.Columns[6].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                Grv_ShiftPattern.Columns[5].Visible = true;
            }
            else
            {
                Grv_ShiftPattern.Columns[5].Visible = false;
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    #endregion

    /// <summary>
    /// Runs for every rendered grid row; only data rows are changed.
    /// </summary>
    protected void Grv_ShiftPattern_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == GridViewRowType.Data)
        {
            // rm and ci are rebuilt here from the session language and the current thread culture
            // before the row text is localized.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

            Label lblIsDeleted = (Label)Grv_ShiftPattern.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");
            if (lblIsDeleted != null)
            {
                // The label may already hold the localized Grid_True text, because the block below
                // rewrites it, so both forms are treated as deleted.
                if (lblIsDeleted.Text == "True" || lblIsDeleted.Text == rm.GetString("Grid_True", ci))
                {
                    lblIsDeleted.ForeColor = Color.Red;
                }
            }

            HtmlInputCheckBox chkSelect = (HtmlInputCheckBox)Grv_ShiftPattern.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");
            LinkButton btnDelete = (LinkButton)Grv_ShiftPattern.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete");

            if (chkSelect != null)
            {
                // The row's ShiftPattern_Id is converted through Int16, so ids above 32767 throw.
                int SP = Convert.ToInt16(e.GetValue("ShiftPattern_Id"));
                // SelectPatternById is called once per data row, and each of its rows is scanned
                // over Pattern1 to Pattern10.
                ds_PatternName = obj.SelectPatternById();
                string PV = ""; bool IS_Used = false;
                for (int i = 0; i < ds_PatternName.Tables[0].Rows.Count; i++)
                {
                    for (int j = 1; j <= 10; j++)
                    {
                        PV = "Pattern" + Convert.ToString(j);
                        int pattern_value = 0;
                        if (ds_PatternName.Tables[0].Rows.Count > 0)
                        {
                            if (ds_PatternName.Tables[0].Rows[i][PV] != DBNull.Value)
                            {
                                pattern_value = Convert.ToInt32(ds_PatternName.Tables[0].Rows[i][PV]);
                            }
                        }

                        // On the first match, the checkbox and delete link are disabled, the
                        // link's client script is removed and both loops end; a non-matching
                        // column sets them back to enabled, so without any match the row stays
                        // selectable.
                        if (pattern_value == SP)
                        {
                            chkSelect.Disabled = true;
                            btnDelete.Enabled = false;
                            btnDelete.OnClientClick = null;
                            IS_Used = true;
                            break;
                        }
                        else
                        {
                            chkSelect.Disabled = false;
                            btnDelete.Enabled = true;
                        }

                    }
                    if (IS_Used)
                    {
                        break;
                    }
                }
            }

            if (lblIsDeleted != null)
            {
                if (lblIsDeleted.Text == "True")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_True", ci);
                    if (hdnDeletedData.Value == string.Empty)
                    {
                        hdnDeletedData.Value = Convert.ToString(e.GetValue("ShiftPattern_Id"));
                    }
                    else
                    {
                        // Wrapping both sides in commas matches whole ids only: with
                        // hdnDeletedData "3,17" and id 7, ",3,17," lacks ",7,", so the value
                        // becomes "3,17,7", whereas a plain Contains("7") would have matched 17.
                        if (!("," + hdnDeletedData.Value + ",").Contains("," + Convert.ToString(e.GetValue("ShiftPattern_Id")) + ","))
                        {
                            hdnDeletedData.Value = hdnDeletedData.Value + "," + Convert.ToString(e.GetValue("ShiftPattern_Id"));
                        }
                    }
                }
                else if (lblIsDeleted.Text == "False")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_False", ci);
                }
            }
        }
    }
    #region METHOD : SELECT PATTERN NAME
    /// <summary>
    /// Reads the details for the current PatternId, which the caller must set first, and returns
    /// them through the shared ds_PatternName field.
    /// </summary>
    private DataSet GetPatternName()
    {
        try
        {
            ds_PatternName = obj.SelectPatternDetails(PatternId);
        }
        catch (Exception ex)
        {
        }
        return ds_PatternName;
    }
    #endregion

    /// <summary>
    /// Returns false and shows the cannot-modify message as soon as PatternId appears in any roster
    /// row's Pattern1 to Pattern10 column; blank cells are skipped after trimming, and the others
    /// are parsed as Int16 before the comparison.
    /// </summary>
    public bool CheckShiftPatternMapping()
    {
        bool delete = true;
        DataSet DS = new DataSet();


        try
        {
            DS = obj_ShiftRoaster.SelectShiftRoaster(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), (int)(Convert.ToInt16(Session["parentLevelId"])));
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {

                for (int RecordCount = 1; RecordCount <= 10; RecordCount++)
                {
                    string dsvalue = "Pattern" + RecordCount;

                    if (Convert.ToString(DS.Tables[0].Rows[i][dsvalue]).Trim() != string.Empty && PatternId == Convert.ToInt16(Convert.ToString(DS.Tables[0].Rows[i][dsvalue]).Trim()))
                    {
                        delete = false;
                        Message(rm.GetString("Masters_ShiftPattern_Cannot_Modified", ci));
                        return false;
                    }
                }
            }
        }
        catch (Exception ex)
        {

        }
        return delete;
    }
    
    /// <summary>
    /// The pattern id comes from the clicked link's CommandName and is stored in PatternId before
    /// the helper methods that read it are called.
    /// </summary>
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        LinkButton btn = sender as LinkButton;
        Int32 id = Convert.ToInt32(btn.CommandName);
        PatternId = id;


        bool can_delete = true;

        DataSet ds = new DataSet();
        ds = GetPatternName();
        if (ds.Tables[0].Rows.Count > 0)
        {
            // Level_Id of the first detail row is kept in ViewState as companyId and passed to the
            // modify page together with the pattern id.
            ViewState["companyId"] = Convert.ToString(ds.Tables[0].Rows[0]["Level_Id"]);
        }
        can_delete = CheckShiftPatternMapping();

        if (!can_delete)
        {
            Message(rm.GetString("Masters_ShiftPattern_Cannot_Modified", ci));
        }
        else
        {
            // The id is converted through Int16 for the query string, so ids above 32767 throw
            // here.
            Response.Redirect("TA_UI_Master_ShiftPatternModify.aspx?PatternId=" + Convert.ToInt16(PatternId) + "&companyId=" + ViewState["companyId"]);
        }
       }

    /// <summary>
    /// Handles the per-row delete link: the roster scan decides, and a pattern found in no roster
    /// is removed with PermanentDeleteShiftPattern, followed by a success message that returns to
    /// this list.
    /// </summary>
    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        cls_Master_Transportation objTransptSrceDest = new cls_Master_Transportation();

        LinkButton btn = sender as LinkButton;
        PatternId = Convert.ToInt32(btn.CommandName);

        bool can_delete = true;
        DataSet DSs = new DataSet();
        DSs = obj_ShiftRoaster.SelectShiftRoaster(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), (int)(Convert.ToInt16(Session["parentLevelId"])));
        if (DSs.Tables[0].Rows.Count > 0)
        {
            for (int i = 0; i < DSs.Tables[0].Rows.Count; i++)
            {
                for (int RecordCount = 1; RecordCount <= 10; RecordCount++)
                {
                    string dsvalue = "Pattern" + RecordCount;

                    // Cells are trimmed and compared as Int16; an empty cell is skipped instead of
                    // being parsed.
                    if (Convert.ToString(DSs.Tables[0].Rows[i][dsvalue]).Trim() != string.Empty && PatternId == Convert.ToInt16(Convert.ToString(DSs.Tables[0].Rows[i][dsvalue]).Trim()))
                    {
                        can_delete = false;
                        Message(rm.GetString("Masters_ShiftPattern_Cannot_Delete", ci));
                        return;
                    }
                }
            }
        }
        if (!can_delete)
        {
            Message(rm.GetString("Masters_ShiftPattern_Cannot_Delete", ci));
        }
        else
        {
            obj.PermanentDeleteShiftPattern((int)(Convert.ToInt16(PatternId)));

            MessageWithRedirect(rm.GetString("Alert_ShiftPatterndeletedsuccessfully", ci), "TA_UI_Master_ShiftPattern.aspx");

        }
    }
}
