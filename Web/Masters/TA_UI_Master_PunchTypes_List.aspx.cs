/*
 * Runs a list page of punch types shown in a DevExpress grid. On every load it builds localized
 * text from a resource set named by the session language, sets button and column visibility from
 * the user group's rights, and enables sync when any terminal data type row is RDBMS. Grid
 * selections arrive in hdnSelectRow as a comma-separated ID list, which the Delete, Restore and
 * PermanentDelete handlers pass to DeletePunchTypes together with a mode string and the session
 * employee ID. Row-level edit and delete buttons carry the row ID in CommandName and ask
 * CheckPunchTypes_Delete first. While rows render, IDs flagged as deleted are gathered into
 * hdnDeletedData, and export hides the selection and action columns before writing the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DevExpress.Web;
using System.Data;
using System.Data.OleDb;
using System.Resources;
using System.Threading;
using System.Globalization;

/// <summary>
/// Page_Load runs before postback event handlers in the same request, so every handler can rely on
/// rm, ci and EmployeeID having been set there.
/// </summary>
public class Master_TA_UI_Master_PunchTypes_List : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{

    /// <summary>
    /// Built from the session's active language name, so each language is a separate resource set
    /// inside App_GlobalResources.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    PunchTypesEventdata objPunchTypesEventData = new PunchTypesEventdata();
    TerminalDatatypeEventData objTerminalDatatype = new TerminalDatatypeEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    LeaveEventData objLeave = new LeaveEventData();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Read from Session["EmpAutoID"] and passed to DeletePunchTypes as the acting user;
    /// Convert.ToInt32 yields 0 when the session value is null.
    /// </summary>
    int EmployeeID;
    /// <summary>
    /// Only the exact value "SuperAdmin" keeps the Restore and PermanentDelete buttons visible.
    /// </summary>
    string gstrUserGroupName = string.Empty;
    /// <summary>
    /// Shared script buffer: the delete and restore handlers reset it before use, while
    /// btnsync_Click appends to whatever it already holds.
    /// </summary>
    private string strScript = string.Empty;
    cls_Common objCommon = new cls_Common();
    private string source_Language;

    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    /// <summary>
    /// Holds the comma-separated IDs of the grid rows selected on the client; the bulk handlers
    /// send it unchanged as one string.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnSelectRow;
    protected global::System.Web.UI.WebControls.HiddenField hdnGetAllid;
    protected global::DevExpress.Web.ASPxGridView grv_InOut;
    protected global::DevExpress.Web.ASPxGridViewExporter ASPxGridViewExporter1;
    protected global::System.Web.UI.WebControls.Label lblDataView;
    // Mono's System.Web has no HtmlIframe; its parser makes an HtmlGenericControl of the tag.
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl iframePopup;
    protected global::System.Web.UI.WebControls.LinkButton btn_add;
    protected global::System.Web.UI.WebControls.LinkButton btnsync;
    protected global::System.Web.UI.WebControls.LinkButton btn_Delete;
    protected global::System.Web.UI.WebControls.LinkButton btn_Restore;
    /// <summary>
    /// Comma-separated IDs of rows whose lblIsDeleted text is "True", built without duplicates
    /// while the grid renders.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hdnDeletedData;
    protected global::System.Web.UI.WebControls.LinkButton btn_PermanentDelete;
    protected global::System.Web.UI.WebControls.LinkButton lnktbnexcel;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnpdf;
    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;

    //Override Methods


    protected override void Page_Load(object sender, EventArgs e)
    {
        System.GC.Collect();
        base.Page_Load(sender, e);
        grv_InOut.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);

        if (!Page.IsPostBack)
        {
            // The menu setup and page check run only on the first GET; the code 68 here must match
            // the one UserRights sends to checkRights.
            CheckPages(68);
            objCommon.menu("Device", "68");
        }
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // rm and ci must be set before LoadStrings and the alert script below, because both read
        // their text through rm.
        rm = new System.Resources.ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"]);
        string myScript = "";
        myScript = myScript + "<script language='javascript'>";
        // Five localized messages are passed in a fixed order as arguments to the client-side
        // RestoreAlert function.
        myScript = myScript + "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "','" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','" + rm.GetString("Alert_Selectdatatorestore", ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
        myScript = myScript + "</script>";
        Page.RegisterStartupScript("RestoreAlert", myScript);
        btn_add.Focus();

        //To validate user rights
        UserRights();

        if (Session["UserGroupName"] != null)
        {
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        }
        // Runs after UserRights, so for any group other than SuperAdmin it hides
        // btn_PermanentDelete even when deletePrv granted it.
        if (gstrUserGroupName != "SuperAdmin")
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }


        //Checking Sync Enable/Disable for RDBMS
        DataSet dsDBType = new DataSet();
        dsDBType = objTerminalDatatype.Select_TerminalDatatype(Convert.ToString(Session["UserGroupName"]));
        // btnsync is enabled as soon as one row has FileType "RDBMS"; otherwise it keeps its state
        // from the markup. Tables[0] must exist.
        if (dsDBType.Tables[0].Rows.Count > 0)
        {
            foreach (DataRow dr in dsDBType.Tables[0].Rows)
            {
                if (Convert.ToString(dr["FileType"]) == "RDBMS")
                {
                    btnsync.Enabled = true;
                    break;
                }
            }
        }

    }

    protected void btn_add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_PunchTypes_Add.aspx");
    }

    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        // An empty selection skips the data call and only shows the DeletionRecordAlert message.
        if ((hdnSelectRow.Value != String.Empty) && (hdnSelectRow.Value != null))
        {
            //Delete Record
            objPunchTypesEventData.DeletePunchTypes("TemporaryDelete", hdnSelectRow.Value, this.EmployeeID);
            // Passes this page's own URL to MessageWithRedirect along with the localized success
            // text.
            MessageWithRedirect(rm.GetString("Alert_PunchTypesdeletedsuccessfully", ci), "TA_UI_Master_PunchTypes_List.aspx");
        }
        else
        {
            strScript = "";
            strScript = strScript + "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript = strScript + "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }

    }
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        if ((hdnSelectRow.Value != String.Empty) && (hdnSelectRow.Value != null))
        {
            // Each entry is parsed with Convert.ToInt32, so an entry that is not numeric throws a
            // FormatException.
            string[] strarraySelectedRows = objLeave.commaStringToArray(hdnSelectRow.Value);
            for (int i = 0; i < strarraySelectedRows.Length; i++)
            {
                // All or nothing: the first ID whose check returns more than 0 cancels the whole
                // restore. For "4,7,9" with 7 blocked, no row is restored and the selection is
                // cleared.
                int IntChecRestorePunchTypes = objPunchTypesEventData.CheckRestorePunchTypes(Convert.ToInt32(strarraySelectedRows[i]));
                if (IntChecRestorePunchTypes > 0)
                {


                    Message(rm.GetString("Message_Cannot_Restore", ci));
                    hdnSelectRow.Value = "";
                    return;

                }
            }
            //Restore Record
            objPunchTypesEventData.DeletePunchTypes("Restore", hdnSelectRow.Value, this.EmployeeID);
            MessageWithRedirect(rm.GetString("Alert_PunchTypesrestoredsuccessfully", ci), "TA_UI_Master_PunchTypes_List.aspx");
        }
        else
        {
            strScript = "";
            strScript = strScript + "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript = strScript + "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }

    }
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        if ((hdnSelectRow.Value != String.Empty) && (hdnSelectRow.Value != null))
        {
            //Delete Record
            objPunchTypesEventData.DeletePunchTypes("PermanentDelete", hdnSelectRow.Value, this.EmployeeID);
            MessageWithRedirect(rm.GetString("Alert_PunchTypedeletedsuccessfully", ci), "TA_UI_Master_PunchTypes_List.aspx");
        }
        else
        {
            strScript = "";
            strScript = strScript + "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript = strScript + "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }

    protected void btnsync_Click(object sender, EventArgs e)
    {

        DataSet dsDBType = new DataSet();
        dsDBType = objTerminalDatatype.Select_TerminalDatatype(Convert.ToString(Session["UserGroupName"]));
        if (dsDBType.Tables[0].Rows.Count > 0)
        {
            string connStr = string.Empty;
            foreach (DataRow dr in dsDBType.Tables[0].Rows)
            {
                // Only rows with FileType "RDBMS", BrandId 3 and IsDeleted text "False" take part.
                // Each match has its stored connection string decrypted and gets its own
                // PunchTypeSync call, so several matching terminals sync one after another.
                if (Convert.ToString(dr["FileType"]) == "RDBMS" && Convert.ToInt32(dr["BrandId"]) == 3 && Convert.ToString(dr["IsDeleted"]) == "False")
                {
                    connStr = Encryption.Decrypt(Convert.ToString(dr["ConnectionString"]), "");

                    objPunchTypesEventData.PunchTypeSync(connStr);
                }
            }
            // The success alert is shown whenever the table has any rows, even if none matched
            // above; location.replace then reloads the list without adding a history entry.
            strScript = strScript + "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("Alert_PunchTypessynchronizationdonesuccessfully", ci) + "');";
            strScript = strScript + "location.replace('TA_UI_Master_PunchTypes_List.aspx');";
            strScript = strScript + "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);

        }

    }


    /// <summary>
    /// Always returns an empty string.
    /// </summary>
    private string CheckDelete()
    {
        string strChk = string.Empty;

        return strChk;
    }

    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        LinkButton btnedit = sender as LinkButton;
        // The row's ID travels in the button's CommandName; a value that is not numeric makes
        // Convert.ToInt32 throw.
        int intId = Convert.ToInt32(btnedit.CommandName);
        // The same CheckPunchTypes_Delete test guards both edit and delete; any result above 0
        // blocks the action and shows a message.
        int intPunchTypesDeletePunchTypes = objPunchTypesEventData.CheckPunchTypes_Delete(intId);
        if (intPunchTypesDeletePunchTypes > 0)
        {
            Message(rm.GetString("Masters_PunchType_Cannot_Modified", ci));
            return;
        }

        // The modify page receives the ID through the PunchType_Id query string parameter.
        Response.Redirect("TA_UI_Master_PunchTypes_Modify.aspx?PunchType_Id=" + intId);

    }

    protected void btn_delete_Click(object sender, EventArgs e)
    {
        LinkButton btndelete = sender as LinkButton;
        int intId = Convert.ToInt32(btndelete.CommandName);
        int intPunchTypesDeletePunchTypes = objPunchTypesEventData.CheckPunchTypes_Delete(intId);
        if (intPunchTypesDeletePunchTypes > 0)
        {

            Message(rm.GetString("Masters_PunchType_Cannot_Delete", ci));
            return;

        }
        // The per-row delete goes straight to "PermanentDelete" mode rather than the temporary
        // delete used by the bulk button.
        objPunchTypesEventData.DeletePunchTypes("PermanentDelete", Convert.ToString(intId), this.EmployeeID);
        MessageWithRedirect(rm.GetString("Alert_PunchTypedeletedsuccessfully", ci), "TA_UI_Master_PunchTypes_List.aspx");
    }


    # region "Methods"


    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("PunchTypes_PunchTypesHeader", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        // The permanent-delete button reuses the btn_Delete caption, so both delete buttons show
        // the same text.
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        // Captions are set by column index, so the grid's column order in markup must keep indices
        // 2 to 4 for terminal, punch type and value.
        grv_InOut.Columns[2].Caption = rm.GetString("TerminalMaster_Terminal_Id", ci);
        grv_InOut.Columns[3].Caption = rm.GetString("PunchTypes_PunchTypes", ci);
        grv_InOut.Columns[4].Caption = rm.GetString("PunchTypes_Value", ci);
        lblDataView.Text = rm.GetString("lblDataView", ci);
        btnsync.Text = "&nbsp;&nbsp;" + rm.GetString("lbl_DeviceDataSync", ci);

    }
    private void UserRights()
    {
        // Rights are read from the first row only; a DBNull or any value other than 1 counts as no
        // right.
        ds_Checkuser = objCheckUser.checkRights(68, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            //btn_add
            if ((ds_Checkuser.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value) && (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1))
            {
                btn_add.Visible = true;
            }
            else
            {
                btn_add.Visible = false;
            }
            //btn_PermanentDelete
            if ((ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value) && (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1))
            {
                btn_PermanentDelete.Visible = true;
                // Columns 1 and 7 follow the delete right, column 6 the modify right and column 5
                // the view right, all by index.
                grv_InOut.Columns[1].Visible = true;
                grv_InOut.Columns[7].Visible = true;
            }
            else
            {
                btn_PermanentDelete.Visible = false;
                grv_InOut.Columns[1].Visible = false;
                grv_InOut.Columns[7].Visible = false;
            }
            //grv_InOut.Columns[6]
            if ((ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != System.DBNull.Value) && (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1))
            {
                grv_InOut.Columns[6].Visible = true;
            }
            else
            {
                grv_InOut.Columns[6].Visible = false;
            }

            if ((ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != System.DBNull.Value) && (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1))
            {
                grv_InOut.Columns[5].Visible = true;
            }
            else
            {
                grv_InOut.Columns[5].Visible = false;
            }

        }
        else
        {
            // A user group with no rights row for this page is sent away; Response.Redirect ends
            // the request here.
            Response.Redirect("MasterLandingPage.aspx");
        }

    }
    #endregion

    protected void grv_InOut_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        // Only data rows are handled; header, footer and other row types pass through unchanged.
        if (e.RowType == GridViewRowType.Data)
        {
            // Re-reads the session language so each row's text uses the same resource set as
            // Page_Load.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new System.Resources.ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));

            ci = Thread.CurrentThread.CurrentCulture;

            // A null column argument makes FindRowCellTemplateControl search every column of the
            // row for the control ID.
            System.Web.UI.WebControls.Label lblStatus = (System.Web.UI.WebControls.Label)(grv_InOut.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted"));
            HtmlInputCheckBox chkbox = (HtmlInputCheckBox)(grv_InOut.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect"));
            LinkButton btndel = (LinkButton)(grv_InOut.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete"));
            // The row's delete button follows the checkbox: when the checkbox is disabled, the
            // button is disabled and its client click script is removed. btndel must exist
            // whenever chkbox does.
            if (chkbox != null)
            {
                if (chkbox.Disabled == false)
                {
                    btndel.Enabled = true;
                }
                else
                {
                    btndel.Enabled = false;
                    btndel.OnClientClick = null;
                }
            }
            if (lblStatus != null)
            {

                // lblIsDeleted carries the bound boolean as the text "True" or "False", which is
                // swapped here for its localized form.
                if (lblStatus.Text == "True")
                {
                    lblStatus.Text = rm.GetString("Grid_True", ci);
                    // Commas are wrapped around both sides so only whole IDs match. With "12,3"
                    // and ID 1, ",12,3," does not contain ",1,", so 1 is appended, although a
                    // plain Contains("1") would have matched 12.
                    if (hdnDeletedData.Value == string.Empty)
                        hdnDeletedData.Value = Convert.ToString(e.GetValue("PunchType_Id"));
                    else if (!("," + hdnDeletedData.Value + ",").Contains("," + Convert.ToString(e.GetValue("PunchType_Id")) + ","))
                        hdnDeletedData.Value = hdnDeletedData.Value + "," + Convert.ToString(e.GetValue("PunchType_Id"));
                }
                else if (lblStatus.Text == "False")
                {
                    lblStatus.Text = rm.GetString("Grid_False", ci);
                }
            }
            System.Web.UI.WebControls.Label lblPunchType = (System.Web.UI.WebControls.Label)(grv_InOut.FindRowCellTemplateControl(e.VisibleIndex, null, "lblPunchType"));
            if (lblPunchType != null)
            {
                // Twelve stored English names map to resource keys after trimming; any other text
                // is left as it was bound.
                if (lblPunchType.Text.Trim() == "In")
                {
                    lblPunchType.Text = rm.GetString("PunchType_In", ci);
                }
                else if (lblPunchType.Text.Trim() == "Out")
                {
                    lblPunchType.Text = rm.GetString("PunchType_Out", ci);
                }
                else if (lblPunchType.Text.Trim() == "Shift In")
                {
                    lblPunchType.Text = rm.GetString("PunchType_ShiftIn", ci);
                }
                else if (lblPunchType.Text.Trim() == "Shift Out")
                {
                    lblPunchType.Text = rm.GetString("PunchType_ShiftOut", ci);
                }
                else if (lblPunchType.Text.Trim() == "Break In")
                {
                    lblPunchType.Text = rm.GetString("PunchType_BreakIn", ci);
                }
                else if (lblPunchType.Text.Trim() == "Break Out")
                {
                    lblPunchType.Text = rm.GetString("PunchType_BreakOut", ci);
                }
                else if (lblPunchType.Text.Trim() == "Lunch In")
                {
                    lblPunchType.Text = rm.GetString("PunchType_LunchIn", ci);
                }
                else if (lblPunchType.Text.Trim() == "Lunch Out")
                {
                    lblPunchType.Text = rm.GetString("PunchType_LunchOut", ci);
                }
                else if (lblPunchType.Text.Trim() == "In Duty")
                {
                    lblPunchType.Text = rm.GetString("PunchType_InDuty", ci);
                }
                else if (lblPunchType.Text.Trim() == "Out Duty")
                {
                    lblPunchType.Text = rm.GetString("PunchType_OutDuty", ci);
                }
                else if (lblPunchType.Text.Trim() == "Official In")
                {
                    lblPunchType.Text = rm.GetString("PunchType_OfficialIn", ci);
                }
                else if (lblPunchType.Text.Trim() == "Official Out")
                {
                    lblPunchType.Text = rm.GetString("PunchType_OfficialOut", ci);
                }
            }
        }
    }
    protected void lnktbnexcel_Click(object sender, EventArgs e)
    {
        // The clicked button's CommandName ("excel", "pdf" or "csv") picks the output format
        // below.
        LinkButton lnksender = (LinkButton)sender;
        // Hides the selection and action columns so that only the data columns reach the file.
        this.DisableControls();
        this.ASPxGridViewExporter1.Landscape = true;
        this.ASPxGridViewExporter1.LeftMargin = 10;
        this.ASPxGridViewExporter1.RightMargin = 10;
        // Exports every row, not just the page the grid is showing.
        this.ASPxGridViewExporter1.ExportedRowType = GridViewExportedRowType.All;
        this.ASPxGridViewExporter1.MaxColumnWidth = 400;

        // {0:d} formats the short date for the current culture; slashes become hyphens and every
        // space is removed, so the name reads "ListofPunchTypes-" followed by the date.
        string fileName = String.Format("List of PunchTypes - {0:d}", System.DateTime.Now).Replace("/", "-").Replace(" ", "");

        this.ASPxGridViewExporter1.FileName = fileName;
        this.ASPxGridViewExporter1.PaperKind = System.Drawing.Printing.PaperKind.A3;
        // A CommandName that matches no case writes nothing to the response.
        switch (lnksender.CommandName)
        {

            case "excel":
                this.ASPxGridViewExporter1.WriteXlsxToResponse();
                break;
            case "pdf":
                this.ASPxGridViewExporter1.WritePdfToResponse();
                break;
            case "csv":
                this.ASPxGridViewExporter1.WriteCsvToResponse();
                break;
        }

    }
    /// <summary>
    /// Leaves only columns 2 to 4 visible, which are the ones LoadStrings gives captions to.
    /// </summary>
    private void DisableControls()
    {

        grv_InOut.Columns[0].Visible = false;
        grv_InOut.Columns[1].Visible = false;
        grv_InOut.Columns[5].Visible = false;
        grv_InOut.Columns[6].Visible = false;
        grv_InOut.Columns[7].Visible = false;
    }
}
