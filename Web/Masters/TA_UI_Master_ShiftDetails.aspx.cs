/*
 * Lists shift masters in a DevExpress grid and handles search, soft delete, permanent delete,
 * restore, edit redirection and export. Page_Load rebuilds the resource manager and culture that
 * every message and caption below reads, and on first load applies the user group's rights to
 * buttons and grid columns. Bulk actions read comma-separated shift IDs from the hidden
 * hdnSelectRow field, check each one with the shift data object, then send the whole list in a
 * single call. HtmlRowCreated localizes each data row, colours deleted flags, gathers deleted IDs
 * into hdnDeletedData and writes the formatted shift time into a cell.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Reflection;
using System.Drawing.Printing;
using System.Web.UI.WebControls.WebParts;
using DevExpress.Web;
using DevExpress.Export;
using DevExpress.XtraPrinting;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Mail;
using System.Text;


public partial class Masters_TA_UI_MasterShiftDetails : Base.BasePage
{
    /// <summary>
    /// Used here only to split the comma-separated selection string into IDs.
    /// </summary>
    LeaveEventData objLeave = new LeaveEventData();
    cls_Common objCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Used only for the in-use check of the single-row delete link, while obj handles the bulk
    /// calls.
    /// </summary>
    ShiftEvenData obj_Shift = new ShiftEvenData();
    DataSet ds_Checkuser = new DataSet();

    #region Declarations 

    /// <summary>
    /// Set on every request in Page_Load, so every event handler can read it.
    /// </summary>
    ResourceManager rm;
    string source_Language = "";
    CultureInfo ci;
    string strScript = string.Empty;
    /// <summary>
    /// Filled at the end of Page_Load; HtmlRowCreated compares it with SuperAdmin to decide per-row
    /// delete locking.
    /// </summary>
    string gstrUserGroupName = string.Empty;
    ShiftEvenData obj = new ShiftEvenData();
    /// <summary>
    /// Scratch value written for each row in HtmlRowCreated.
    /// </summary>
    int ShiftId;
    /// <summary>
    /// Employee auto ID from session, passed as the acting user to the delete and restore calls;
    /// Convert.ToInt32 gives 0 when the session value is null.
    /// </summary>
    int auEmpId = 0;

    #endregion
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        GridView1.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);

        // The same number 19 is passed to checkRights in UserRights.
        if (!Page.IsPostBack)
            objCommon.menu("ShiftMaster", "19");

        // Rebuilt on postbacks too, because the click handlers look up their alert text through rm
        // and ci.
        source_Language = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = System.Convert.ToString(Session["SiteMapProvider"]);        

        auEmpId = System.Convert.ToInt32(Session["EmpAutoID"]);
        btn_Add.Focus();

        if (!Page.IsPostBack)
        {
            UserRights(); //Checking User Rights for Applications
            LoadStrings(ci);

            // Hands five localized messages to the client-side RestoreAlert function, so the
            // browser-side restore checks show text in the user's language.
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "RestoreAlert('" +
                rm.GetString("Alert_Norecordsfound", ci) + "','" +
                rm.GetString("Alert_Areyousuretorestore", ci) + "','" +
                rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','" +
                rm.GetString("Alert_Selectdatatorestore", ci) + "','" +
                rm.GetString("Alert_Nodeletedrecordsavailable", ci)+"');";
            strScript += "</script>";
            Page.RegisterStartupScript("RestoreAlert", strScript);

            btn_Add.Focus();
            btn_Add.Style.Add("outline", "none");
        }
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
    }


    #region Events

    protected void btn_Add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_ShiftAdd.aspx");
    }

    /// <summary>
    /// Every selected ID is checked before anything is deleted. The first ID still in use stops the
    /// whole batch, clears the selection and deletes nothing. For example, with "4,7,9" and 7 in
    /// use, 4 passes, 7 fails, and none of them is removed.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        string[] selectedRows;
        string auIds = "";

        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            selectedRows = objLeave.commaStringToArray(hdnSelectRow.Value);

            for (int i = 0; i < selectedRows.Length; i++)
            {
                int m1 = obj.CheckShift_Delete(Convert.ToInt32(selectedRows[i]));
                if (m1 > 0)
                {
                    Message(rm.GetString("Master_Shift_Cannot_delete", ci));
                    hdnSelectRow.Value = "";
                    return;
                }

                // Rebuilds the checked IDs as one comma list, for example "4", then "4,7", so the
                // data layer gets a single call.
                if (auIds == "")
                {
                    auIds = Convert.ToString(selectedRows[i]);
                }
                else
                {

                    auIds = auIds + "," + Convert.ToString(selectedRows[i]);
                }
            }

            // The mode string "TemporaryDelete" selects a soft delete for every listed ID.
            obj.DeleteShiftAll(auIds, "TemporaryDelete", auEmpId);

            // Names this page as the redirect target after the success message.
            MessageWithRedirect(rm.GetString("Alert_Shiftdeletedsuccessfully", ci), "TA_UI_Master_ShiftDetails.aspx");
        }
        else
        {
            Message(rm.GetString("DeletionRecordAlert", ci));
        }
        
    }

    /// <summary>
    /// Runs the same in-use check loop as the soft delete, then removes the rows with the
    /// "PermanentDelete" mode.
    /// </summary>
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        string[] selectedRows;
        string auIds = "";

        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            selectedRows = objLeave.commaStringToArray(hdnSelectRow.Value);

            for (int i = 0; i < selectedRows.Length; i++)
            {
                int m1 = obj.CheckShift_Delete(Convert.ToInt32(selectedRows[i]));
                if (m1 > 0)
                {
                    Message(rm.GetString("Master_Shift_Cannot_delete", ci));
                    hdnSelectRow.Value = "";
                    return;
                }

                if (auIds == "")
                {
                    auIds = Convert.ToString(selectedRows[i]);
                }
                else
                {
                    auIds = auIds + "," + Convert.ToString(selectedRows[i]);
                }
            }


            obj.PermanentDeleteShiftAll(auIds, "PermanentDelete", auEmpId);
            MessageWithRedirect(rm.GetString("Alert_Shiftdeletedsuccessfully", ci), "TA_UI_Master_ShiftDetails.aspx");
        }
        else
        {
            // With no selection, the alert is raised through a startup script registered under the
            // key DelAlert1.
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }

    }



    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        string[] selectedRows;
        string auIds = "";

        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            selectedRows = objLeave.commaStringToArray(hdnSelectRow.Value);

            for (int i = 0; i < selectedRows.Length; i++)
            {
                // Uses the restore-specific check. A blocked ID also rebinds the grid before
                // returning, so the list is redrawn with the selection cleared.
                int m1 = obj.CheckShift_Restore(Convert.ToInt32(selectedRows[i]));
                if (m1 > 0)
                {
                    Message(rm.GetString("Message_Cannot_Restore", ci));
                    hdnSelectRow.Value = "";
                    GridView1.DataBind();
                    return;
                }

                if (auIds == "")
                {
                    auIds = Convert.ToString(selectedRows[i]);
                }
                else
                {
                    auIds = auIds + "," + Convert.ToString(selectedRows[i]);
                }
            }

            // The mode string "Restore" is sent with the whole ID list in one call.
            obj.RestoreShiftAll(auIds, "Restore", auEmpId);

            MessageWithRedirect(rm.GetString("Alert_Shiftrestoredsuccessfully", ci), "TA_UI_Master_ShiftDetails.aspx");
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
    /// Returns the filters to their starting state and shows the full list from page 0.
    /// </summary>
    protected void btn_Clear_Click(object sender, EventArgs e)
    {
        ddlShift.Items.Clear();
        ListItem clr = new ListItem();
        clr.Text = "-Select-";
        clr.Value = "0";
        // The "-Select-" item with value 0 becomes the only entry, so index 0 is the placeholder
        // that the other handlers test against.
        ddlShift.Items.Insert(0, clr);
        ddlCompany.SelectedIndex = 0;
        ddlShift.SelectedIndex = 0;
        // Binds the grid back to ObjectDataSource1, the source for the unfiltered list.
        GridView1.DataSourceID = ObjectDataSource1.ID;
        GridView1.Visible = true;
        GridView1.PageIndex = 0;
        txtSearchShort.Text = "";
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        int CompId=0;
        // Index 0 is the placeholder, so CompId stays 0 when no company is chosen.
        if (ddlCompany.SelectedIndex != 0)
        { 
            CompId = Convert.ToInt32(ddlCompany.SelectedValue);
        }

        string ShiftShortname = txtSearchShort.Text.Trim();
        // The grid is hidden, and the returned rows only decide whether the not-found alert is
        // shown.
        GridView1.Visible = false;
        ShiftEvenData objshift = new ShiftEvenData();
        DataSet ds = new DataSet();
        ds =objshift.SearchShiftByShortName(ShiftShortname, CompId);
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                
            }
            else
            {
                string scriptstring = "alert('" + rm.GetString("Alert_ShiftnotFound", ci) + "');";
                Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", scriptstring, true);
            }
        }
    }

    #endregion

    #region User Defined Functions




    /// <summary>
    /// Column indexes must follow the grid's column order in markup. Columns 19 to 24, 26 and 27
    /// get fixed English captions instead of resource lookups.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_HeaderShift.Text =rm.GetString("Masters_Shift_ShiftTiming", ci);

        // Two non-breaking spaces are put in front of the Add and permanent-delete captions.
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = rm.GetString("btn_Delete", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        lblDataView.Text = rm.GetString("lblDataView", ci);
        btn_Restore.Text = rm.GetString("btn_Restore", ci);
        GridView1.Columns[2].Caption = rm.GetString("ShiftTiming_ShiftName", ci);
        GridView1.Columns[3].Caption = rm.GetString("Shift_Time", ci);
        GridView1.Columns[1].Caption = rm.GetString("EntranceMaster_Company", ci);
        GridView1.Columns[4].Caption = rm.GetString("ShiftTiming_ShiftShortName", ci);
        GridView1.Columns[5].Caption = rm.GetString("ShiftTiming_ShiftType", ci);
        GridView1.Columns[6].Caption = rm.GetString("Shift_24Hrs", ci);
        lblDataView.Text = rm.GetString("lblDataView", ci);

        GridView1.Columns[10].Caption = rm.GetString("ShiftTiming_GraceShiftIn", ci);
        GridView1.Columns[11].Caption = rm.GetString("ShiftTiming_GraceShiftOut", ci);
        GridView1.Columns[12].Caption = rm.GetString("ShiftTiming_MinimumExtraTimeForOT", ci);
        GridView1.Columns[13].Caption = rm.GetString("ShiftTiming_MaximumExtraTimeForOT", ci);

        GridView1.Columns[14].Caption = rm.GetString("ShiftTiming_OverTimeOnWorkingDays", ci);
        GridView1.Columns[15].Caption = rm.GetString("ShiftTiming_FirstHalfStartTime", ci);
        GridView1.Columns[16].Caption = rm.GetString("ShiftTiming_FirstHalfEndTime", ci);
        GridView1.Columns[17].Caption =rm.GetString("ShiftTiming_SecondHalfStartTime", ci);

        GridView1.Columns[18].Caption =rm.GetString("ShiftTiming_SecondHalfEndTime", ci);
        GridView1.Columns[19].Caption = "Break 1 Start Time";
        GridView1.Columns[20].Caption ="Break 1 End Time";
        GridView1.Columns[21].Caption =  "Break 2 Start Time";

        GridView1.Columns[22].Caption = "Break 2 End Time";
        GridView1.Columns[23].Caption = "Break 3 Start Time";
        GridView1.Columns[24].Caption = "Break 3 End Time";
        GridView1.Columns[25].Caption = rm.GetString("Masters_Shift_DefaultShift", ci);
        GridView1.Columns[26].Caption = "Created Date";
        GridView1.Columns[27].Caption = "Modified Date";
    }

    /// <summary>
    /// Builds the pager summary from the page index and size. Example: page size 10, PageIndex 2
    /// and 25 visible rows give start 21 and end 30, which is clipped to 25, so the text is
    /// "Showing 21-25 of 25".
    /// </summary>
    protected string GetShowingOnPage()
    {
        int pageSize = GridView1.SettingsPager.PageSize;
        int startRow = GridView1.PageIndex * pageSize + 1;
        int endRow = (GridView1.PageIndex + 1) * pageSize;
        if (endRow > GridView1.VisibleRowCount)
            endRow = GridView1.VisibleRowCount;
        return string.Format("Showing {0}-{1} of {2}", startRow, endRow, GridView1.VisibleRowCount);
    }

    /// <summary>
    /// Returns the selected attribute only for the option that matches the grid's current page
    /// size, so one option of a page-size list can be marked as current.
    /// </summary>
    protected string WriteSelectedIndex(int pageSize)
    {
        if (pageSize != GridView1.SettingsPager.PageSize)
            return string.Empty;
        return "selected='selected'";
    }


    #endregion
    /// <summary>
    /// A company change hides the grid and clears the short-name search before the shift list is
    /// rebuilt.
    /// </summary>
    protected void ddlCompany_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        GridView1.Visible = false;
        txtSearchShort.Text = "";
        if (ddlCompany.SelectedIndex != 0)
        {

            int companyId = 0;
            companyId = Convert.ToInt32(ddlCompany.SelectedValue);
            ShiftEvenData objShift = new ShiftEvenData();
            DataSet ds = new DataSet();
            ds = objShift.SelectShiftByCompany(companyId);
            ddlShift.Items.Clear();
            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        ListItem li = new ListItem();
                        // Item text joins short name and full name, for example "GS" and "General"
                        // become "GS - General"; the value is the shift ID.
                        li.Text = Convert.ToString(ds.Tables[0].Rows[i]["Shift_ShortName"]) + " - " + Convert.ToString(ds.Tables[0].Rows[i]["Shift_Name"]);
                        li.Value = Convert.ToString(ds.Tables[0].Rows[i]["Shift_Id"]);

                        ddlShift.Items.Add(li);
                    }

                    DataSet ds1 = new DataSet();

                    ds1 = objShift.SearchShift(0, companyId);
                    if (ds1 != null)
                    {
                        if (ds1.Tables[0].Rows.Count < 0)
                        {

                            string scriptstring = "alert('" + rm.GetString("Alert_ShiftnotFound", ci) + "');";
                            Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", scriptstring, true);
                        }
                    }

                }
                else
                {
                    string scriptstring = "alert('" + rm.GetString("Alert_ShiftnotFound", ci) + "');";
                    Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", scriptstring, true);
                }
            }

            // Inserted after filling, so the localized Select item with value 0 always sits at
            // index 0.
            ListItem sel = new ListItem();
            sel.Text = rm.GetString("Select", ci);
            sel.Value = "0";
            ddlShift.Items.Insert(0, sel);

        }
        else
        {
            // The placeholder company leaves only "-Select-" in the shift list.
            ddlShift.Items.Clear();
            ListItem sel = new ListItem();
            sel.Text = "-Select-";
            sel.Value = "0";
            ddlShift.Items.Insert(0, sel);
            
            
        }
    }

    /// <summary>
    /// Reads the company ID from the company dropdown and searches by shift. When the shift
    /// placeholder is chosen, ShiftId stays 0 and the grid is left visible.
    /// </summary>
    protected void ddlShift_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        ShiftEvenData objShift = new ShiftEvenData();
        DataSet ds = new DataSet();
        int ShiftId = 0;
        txtSearchShort.Text = "";
        int CompId = 0;
        CompId = Convert.ToInt32(ddlCompany.SelectedValue);
        if (ddlShift.SelectedIndex != 0)
        {
            ShiftId = Convert.ToInt32(ddlShift.SelectedValue);
            GridView1.Visible = false;
            ds = objShift.SearchShift(ShiftId,CompId);
            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                }
                else
                {
                    string scriptstring = "alert('" + rm.GetString("Alert_ShiftnotFound", ci) + "');";
                    Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", scriptstring, true);
                }
            }

        }
        else
        {
            ds = objShift.SearchShift(ShiftId, CompId);
            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                }
                else
                {
                    string scriptstring = "alert('" + rm.GetString("Alert_ShiftnotFound", ci) + "');";
                    Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", scriptstring, true);
                }
            }
        }

    }

    /// <summary>
    /// Sends the byte array as an inline PDF named test.pdf with private caching. The buffered
    /// output is completed before Response.End is called.
    /// </summary>
    public static void WriteResponse(System.Web.HttpResponse response, byte[] filearray, string type)
    {
        response.ClearContent();
        response.Buffer = true;
        response.Cache.SetCacheability(HttpCacheability.Private);
        response.ContentType = "application/pdf";
        System.Net.Mime.ContentDisposition contentDisposition = new System.Net.Mime.ContentDisposition();
        contentDisposition.FileName = "test.pdf";
        contentDisposition.DispositionType = "inline";
        response.AddHeader("Content-Disposition", contentDisposition.ToString());
        response.BinaryWrite(filearray);
        HttpContext.Current.ApplicationInstance.CompleteRequest();
        // Response.End stops the request by raising ThreadAbortException; it is caught here so the
        // caller does not receive it.
        try
        {

            response.End();
        }
        catch (System.Threading.ThreadAbortException)
        {
            //silent.  
        }
    }

    #region UserDefind Method

    /// <summary>
    /// Reads the rights row for screen 19 and the session's user group, then shows or hides
    /// controls from its flags. A null or non-1 flag counts as no right. Without a rights row the
    /// user is sent to MasterLandingPage.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(19, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // addPrv controls the Add button, viewPrv column 7 and modifyPrv column 8.
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_Add.Visible = true;
            }
            else
            {
                btn_Add.Visible = false;
            }

            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {

                GridView1.Columns[7].Visible = true;
            }
            else
            {
                GridView1.Columns[7].Visible = false;
            }

            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {

                GridView1.Columns[8].Visible = true;
            }
            else
            {
                GridView1.Columns[8].Visible = false;
            }

            // Both branches hide soft delete and restore. deletePrv only decides the
            // permanent-delete button and columns 0 and 9.
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = false;
                GridView1.Columns[0].Visible = true;
                GridView1.Columns[9].Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
                GridView1.Columns[0].Visible = false;
                GridView1.Columns[9].Visible = false;
            }

         }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }

    }


    #endregion

    /// <summary>
    /// Runs for each rendered grid row and touches data rows only. It localizes labels, applies
    /// per-row delete locking for SuperAdmin, records deleted IDs and fills the shift-time cell.
    /// </summary>
    protected void GridView1_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        base.Page_Load(sender, e);

        if (e.RowType == GridViewRowType.Data)
        {
            // Target cell for the shift time: 3 by default, and 2 when the row has no selection
            // checkbox.
            int j = 3;
            source_Language = System.Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

            Label lbl_ShiftName = (Label)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "lbl_ShiftName");

            if (lbl_ShiftName != null)
            {
                // The raw "No Shift" value from data is swapped for its localized caption.
                if (lbl_ShiftName.Text == "No Shift")
                {
                    lbl_ShiftName.Text =rm.GetString("Caption_NoShift",ci);
                }
            }
            
            Label lblShortName = (Label)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "lblShortName");

            if (lblShortName != null)
            {
                if (Convert.ToString(lblShortName.Text) == "No Shift")
                {
                    lblShortName.Text = rm.GetString("Caption_NoShift", ci);
                }
            }
            Label lblIsDeleted = (Label)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");

            if (lblIsDeleted != null)
            {
                if (lblIsDeleted != null)
                {
                    // Matches both the raw "True" and the localized text, so the red colour is
                    // applied either way.
                    if (lblIsDeleted.Text == "True" || lblIsDeleted.Text == rm.GetString("Grid_True", ci))
                    {
                        lblIsDeleted.ForeColor = Color.Red;
                    }
                }
            }


            HtmlInputCheckBox chkSelect = (HtmlInputCheckBox)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");



            if (chkSelect != null)
            {
                // Only SuperAdmin rows get the per-row in-use check. For other groups, the
                // checkbox and delete link keep the state they have in markup.
                if (gstrUserGroupName == "SuperAdmin")
                {
                    ShiftId = Convert.ToInt16(e.GetValue("Shift_Id"));
                    int m1 = obj.CheckShift_Delete(ShiftId);
                    LinkButton btnDelete = (LinkButton)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete");
                    if (m1 > 0)
                    {

                        chkSelect.Disabled = true;
                        if (btnDelete != null)
                        {
                            btnDelete.Enabled = false;
                            // Clearing OnClientClick also removes any client-side script attached
                            // to the disabled link.
                            btnDelete.OnClientClick = null;
                        }
                    }
                    else
                    {
                        chkSelect.Disabled = false;
                        if (btnDelete != null)
                        {
                            btnDelete.Enabled = true;
                        }
                    }
                }
            }
            else
            {
                j = 2;
            }


            if (lblIsDeleted != null)
            {
                switch (lblIsDeleted.Text)
                {
                    case "True":
                        lblIsDeleted.Text = rm.GetString("Grid_True", ci);
                        // Collects the IDs of deleted rows into a comma list without duplicates.
                        // Wrapping both sides in commas keeps "1" from matching inside "11": with
                        // "11,5", ",11,5," has no ",1,", so 1 is appended.
                        if(hdnDeletedData.Value==string.Empty)
                        {
                            hdnDeletedData.Value =Convert.ToString(e.GetValue("Shift_Id"));
                        }
                        else
                        {
                            if (!("," + hdnDeletedData.Value + ",").Contains("," + Convert.ToString(e.GetValue("Shift_Id")) + ","))
                                hdnDeletedData.Value = hdnDeletedData.Value + "," + Convert.ToString(e.GetValue("Shift_Id"));
                        }

                        break;

                    case "False":
                        lblIsDeleted.Text = rm.GetString("Grid_False", ci);
                        break;
                }
            }
            // Formats both ends with the session's MTimeFormat. For example, with "HH:mm", 09:00
            // and 18:00 give "09:00 TO 18:00".
            DateTime shiftStartTime = Convert.ToDateTime(e.GetValue("shiftstart"));
            DateTime shiftEndTime = Convert.ToDateTime(e.GetValue("shiftend"));
            string shifTime = shiftStartTime.ToString(Convert.ToString(Session["MTimeFormat"])) + " TO " + shiftEndTime.ToString(Convert.ToString(Session["MTimeFormat"]));
            e.Row.Cells[j].Text = shifTime;
            e.Row.Cells[j].Style.Add("color", "#5D5D5D");

        }
    }

    /// <summary>
    /// The link's CommandName carries the shift ID, which is passed to the modify page as SID.
    /// </summary>
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        LinkButton lnkbtn = sender as LinkButton;
        int SID = Convert.ToInt32(lnkbtn.CommandName);
        Response.Redirect("TA_UI_Master_ShiftModify.aspx?SID=" + SID);
    }

    protected void btn_delete_Click_1(object sender, System.EventArgs e)
    {
        cls_Master_Transportation objtransportation = new cls_Master_Transportation();


        LinkButton lnkbtndelete = sender as LinkButton;
        int deleteSID = Convert.ToInt32(lnkbtndelete.CommandName);
        // The same in-use check as the bulk delete; a shift in use only produces the message.
        int m1 = obj_Shift.CheckShift_Delete(deleteSID);
        if (m1 > 0)
        {

            Message(rm.GetString("Master_Shift_Cannot_delete", ci));

        }
        else
        {
            // A single ID is sent as a one-item list with the permanent-delete mode.
            obj.PermanentDeleteShiftAll(Convert.ToString(deleteSID), "PermanentDelete", auEmpId);
            MessageWithRedirect(rm.GetString("Alert_Shiftdeletedsuccessfully", ci), "TA_UI_Master_ShiftDetails.aspx");

        }


    }
    protected void btnExport_Click(object sender, EventArgs e)
    {
        // Hides the selection column so it does not appear in the exported file.
        GridView1.Columns[0].Visible = false;
        LinkButton Button1 = (LinkButton)sender;
        ASPxGridViewExporter1.Landscape = true;
        ASPxGridViewExporter1.LeftMargin = 10;
        ASPxGridViewExporter1.RightMargin = 10;
        ASPxGridViewExporter1.ExportedRowType = GridViewExportedRowType.All;
        ASPxGridViewExporter1.MaxColumnWidth = 400;
        string date = String.Format("ShiftDetails", DateTime.Now);
        date = date.Replace("/", "-");
        date = date.Replace(" ", "");
        ASPxGridViewExporter1.FileName = date;
        ASPxGridViewExporter1.PaperKind = PaperKind.A3;
        // Set Page Header
        ASPxGridViewExporter1.PageHeader.Center = "List of Shifts";
        // The clicked link's CommandName selects the format: excel, pdf or csv. Any other name
        // writes nothing.
        switch (Button1.CommandName)
        {

            case "excel":
                {
                    ASPxGridViewExporter1.WriteXlsxToResponse();
                    break;
                }
            case "pdf":
                {
                    ASPxGridViewExporter1.WritePdfToResponse();
                    break;
                }
            case "csv":
                {
                    ASPxGridViewExporter1.WriteCsvToResponse();
                    break;
                }
                
        }
    }
}
