/*
 * Manages the terminal master list. Each request rebuilds resource strings from the session
 * language, applies the user group's rights to buttons and grid columns, and rebinds the terminal
 * grid before any click handler runs. Delete, permanent delete and restore read comma-separated
 * ids from hdnSelectRow, refuse terminals that still have reader mappings, then report through an
 * alert and a reload of this page. The sync flow lists devices from database-backed terminal
 * sources in a popup grid and keeps that list in Session["DataDeviceTerminal"] for paging. It
 * inserts the checked devices only while the license's terminal count leaves room, and that limit
 * comes from the last .lic file found under ../LicenseFile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Data.OleDb;
using System.Globalization;
using System.Data;
using DevExpress.Web;
using System.IO;

/// <summary>
/// IRequiresSessionState gives the page read-write session access, which it needs because the sync
/// handler writes Session["DataDeviceTerminal"].
/// </summary>
public class Masters_TA_UI_Master_Terminal : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    #region Controls

    protected Label lbl_TerminalMaster;
    protected SiteMapPath site;
    protected Label lblDataView;
    // Mono's System.Web has no HtmlIframe; its parser makes an HtmlGenericControl of the tag.
    protected HtmlGenericControl iframePopup;
    protected Label lblDeviceList;
    protected Label lblNoOfTerminal;
    protected HtmlGenericControl divNoOfTer;
    protected GridView gvDeviceList;
    protected LinkButton btnSave;
    protected HiddenField hdnSelectRow;
    protected HiddenField hdnGetAllid;
    protected ASPxGridView gv_Terminal;
    protected ObjectDataSource ObjectDataSource1;
    protected Button btnPopup;
    protected LinkButton btn_add;
    protected LinkButton btnsync;
    protected Button btn_Delete;
    protected Button btn_Restore;
    protected HiddenField hdnDeletedData;
    protected LinkButton btn_PermanentDelete;
    protected LinkButton btn_Cancel;

    #endregion

    #region Variable Declarations (Class Level)

    LeaveEventData objLeave = new LeaveEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    cls_Common objcommon = new cls_Common();
    TerminalEventData objTerminalEventData = new TerminalEventData();
    TerminalDatatypeEventData objTerminalDatatype = new TerminalDatatypeEventData();
    /// <summary>
    /// Stays empty unless the session holds a UserGroupName, so with no group the SuperAdmin-only
    /// buttons are hidden.
    /// </summary>
    string gstrUserGroupName = string.Empty;
    string strScript = string.Empty;
    /// <summary>
    /// Built in Page_Load from the session's active language, so every handler that runs after
    /// Page_Load can read localized strings through rm and ci.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Read from Session["EmpAutoID"] on each load and passed to every insert, delete and restore
    /// call.
    /// </summary>
    private int EmployeeID;
    private string source_Language;

    #endregion

    #region "Page Load"

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        this.gv_Terminal.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"]);

        //Alert When Restore
        string Script = "";
        Script += "<script language='javascript'>";
        // The five localized messages go in this fixed order, and the client RestoreAlert function
        // receives them as its arguments.
        Script += "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "'," +
                                    "'" + rm.GetString("Alert_Areyousuretorestore", ci) + "',"
                                    + "'" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "',"
                                    + "'" + rm.GetString("Alert_Selectdatatorestore", ci) + "',"
        + "'" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
        Script += "</script>";
        Page.RegisterStartupScript("RestoreAlert", Script);

        // UserRights runs first and may redirect away. The SuperAdmin check after it then hides
        // restore and permanent delete for every other group, overriding whatever the rights
        // allowed.
        UserRights();
        if (Session["UserGroupName"] != null)
        {
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        }
        if (gstrUserGroupName != "SuperAdmin")
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }

        if (!IsPostBack)
        {
            // The page 224 check and menu setup happen only on the first load, not on postbacks.
            CheckPages(224);

            //NEW MODULE FOR TIMEATTENDANCE
            objcommon.menu("Terminal", "224");
        }

        //Show sync icon depends upon Database connections
        DataSet ds = new DataSet();
        // btnsync is enabled as soon as one terminal data type row has FileType RDBMS; otherwise
        // it keeps the state set in the markup.
        ds = objTerminalDatatype.Select_TerminalDatatype(Convert.ToString(Session["UserGroupName"]));
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            if (Convert.ToString(dr["FileType"]) == "RDBMS")
            {
                btnsync.Enabled = true;
                break;
            }
        }
        // Rebinding on every request, postbacks included, gives the DevExpress grid its data
        // before the button and row handlers run, because a data source set in code is not kept
        // between requests.
        BindGridView();

        btn_add.Focus();
    }

    #endregion

    #region"Sync"
    /// <summary>
    /// Lists the devices that can be synced and opens the popup that shows them.
    /// </summary>
    protected void btnsync_Click(object sender, EventArgs e)
    {
        string connectionString = string.Empty;
        DataSet dsDbSettings = new DataSet();
        dsDbSettings = objTerminalDatatype.Select_TerminalDatatype(Convert.ToString(Session["UserGroupName"]));
        DataSet ds = new DataSet();

        // Remaining capacity is the license terminal count minus the terminals already created;
        // for example, a license count of 10 with 7 terminals created shows 3.
        int intTerminalCount = TerminalCount();
        int intCurrentTerminals = objTerminalDatatype.intTerminalCreationCount();
        intTerminalCount = intTerminalCount - intCurrentTerminals;

        // The label is green here; GetSelectedRecords turns it red when a selection exceeds the
        // remaining count.
        divNoOfTer.Style.Add("color", "Green");
        lblNoOfTerminal.Text = rm.GetString("lbl_NoofTerminalscanbeadd", ci) + intTerminalCount;

        DataTable dt = new DataTable();
        dt.Columns.AddRange(new DataColumn[]{
                    new DataColumn("nReaderIdn"),
                    new DataColumn("sName"),
                    new DataColumn("DataType")
                   });

        foreach (DataRow dr in dsDbSettings.Tables[0].Rows)
        {
            // Only undeleted RDBMS sources with BrandId 3 are queried, each through its decrypted
            // stored connection string. Rows from every matching source are appended to the same
            // table, so the popup can list devices from several databases.
            if (Convert.ToString(dr["FileType"]) == "RDBMS" && Convert.ToInt32(dr["BrandId"]) == 3 && Convert.ToString(dr["IsDeleted"]) == "False")
            {
                connectionString = Encryption.Decrypt(Convert.ToString(dr["ConnectionString"]), "");
                ds = objTerminalDatatype.Select_DeviceFromBiostar(connectionString);

                if (ds.Tables.Count > 0)
                {
                    foreach (DataRow ddr in ds.Tables[0].Rows)
                    {
                        dt.Rows.Add(Convert.ToString(ddr["nReaderIdn"]),
                           Convert.ToString(ddr["sName"]), Convert.ToString(ddr["DataType"]));
                    }

                }

            }
        }

        gvDeviceList.DataSource = dt;
        gvDeviceList.DataBind();
        // Stored so that paging (fillPunchtype) and the over-limit path in GetSelectedRecords can
        // rebind the popup without querying the sources again.
        Session["DataDeviceTerminal"] = dt;

        string Script = "";
        Script += "<script language='javascript'>";
        Script += "ShowPopup();";
        Script += "</script>";
        // Registered through ScriptManager so the popup also opens after a partial postback.
        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", Script, false);
    }

    /// <summary>
    /// Rebinds the popup grid from the session copy kept by btnsync_Click and reopens the popup; a
    /// null session table binds an empty grid.
    /// </summary>
    private void fillPunchtype()
    {
        DataTable dt = new DataTable();
        dt = (DataTable)Session["DataDeviceTerminal"];
        if (dt != null && dt.Rows.Count > 0)
        {
            gvDeviceList.DataSource = dt;
            gvDeviceList.DataBind();
        }
        else
        {
            gvDeviceList.DataSource = dt;
            gvDeviceList.DataBind();
        }
        string Script = string.Empty;
        Script += "<script language='javascript'>";
        Script += "ShowPopup();";
        Script += "</script>";
        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", Script, false);
    }
    /// <summary>
    /// Collects the checked popup rows into a table, then compares their number with the remaining
    /// license capacity. For example, a license count of 10 with 8 terminals leaves 2: selecting 3
    /// shows the over-limit alert and reopens the popup with nothing inserted, while selecting 2
    /// inserts both and reloads the page.
    /// </summary>
    protected void GetSelectedRecords(object sender, EventArgs e)
    {
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"]);

        //Variable Declaration
        DataTable dt = new DataTable();
        dt.Columns.AddRange(new DataColumn[]{
                    new DataColumn("nReaderIdn"),
                    new DataColumn("sName"),
                    new DataColumn("DataType")
                   });
        Label lblReadeId = new Label();
        Label lblName = new Label();
        Label lbllblDataType = new Label();
        int selectCount = 0;
        int intTerminalCount = TerminalCount();
        // Header and footer rows are skipped. The reader id, name and data type come from the
        // labels in each checked row, not from the session table.
        foreach (GridViewRow gvRow in gvDeviceList.Rows)
        {

            if (gvRow.RowType == DataControlRowType.DataRow)
            {

                CheckBox chk = (CheckBox)gvRow.FindControl("chkSelected");
                if (chk.Checked)
                {
                    lblReadeId = (Label)gvRow.FindControl("lblReaderId");
                    lblName = (Label)gvRow.FindControl("lblName");
                    lbllblDataType = (Label)gvRow.FindControl("lblDataType");
                    dt.Rows.Add(lblReadeId.Text, lblName.Text, lbllblDataType.Text);
                    selectCount++;
                }

            }
        }
        int intCurrentTerminals = objTerminalDatatype.intTerminalCreationCount();
        intTerminalCount = intTerminalCount - intCurrentTerminals;
        // Nothing is inserted when the selection is over capacity, so a partial sync never
        // happens.
        if (intTerminalCount < selectCount)
        {
            divNoOfTer.Style.Add("color", "Red");
            string msg = "<script language='javascript' type='text/javascript'>";
            msg += "alert('" + rm.GetString("Aleart_TerminalSyncexceeds", ci) + "');ShowPopup();";
            msg += " </script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", msg, false);
            DataTable dtDevice = new DataTable();
            dtDevice = (DataTable)Session["DataDeviceTerminal"];
            gvDeviceList.DataSource = dtDevice;
            gvDeviceList.DataBind();
            return;
        }

        // With no checked rows and enough capacity, nothing is inserted and no message is shown.
        if (dt.Rows.Count > 0)
        {
            foreach (DataRow dr in dt.Rows)
            {
                // The reader id is sent as both of the first two arguments, and the DataType text
                // is converted to an integer.
                objTerminalEventData.InsertTerminalDetails(Convert.ToString(dr["nReaderIdn"]), Convert.ToString(dr["nReaderIdn"]), Convert.ToString(dr["sName"]), Convert.ToInt32(dr["DataType"]), EmployeeID);
            }
            divNoOfTer.Style.Add("color", "Green");
            string Script = "";
            Script += "<script language='javascript'>";
            Script += "alert('" + rm.GetString("Aleart_TerminalSyncComplete", ci) + "');";
            // location.replace swaps the current history entry for a fresh load of the list, so
            // the new terminals appear in the grid.
            Script += "location.replace('TA_UI_Master_Terminal.aspx');";
            Script += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", Script, false);

        }
    }
    #endregion
    #region "Button Click"

    protected void btn_add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_TerminalAdd.aspx");
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_TerminalList.aspx");
    }

    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        // hdnSelectRow carries the checked terminal ids as a comma-separated string posted from
        // the browser.
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            //Multiple Delete
            string[] Terminal_Ids = objLeave.commaStringToArray(hdnSelectRow.Value);
            // Every id is checked before anything is deleted. One mapped terminal cancels the
            // whole batch and clears the selection, so no partial delete occurs.
            for (int ids = 0; ids <= Terminal_Ids.Length - 1; ids++)
            {
                //Check mapped to reader mapping..?
                int intTerminal = objTerminalEventData.GetTerminalMappingCount(Convert.ToInt32(Terminal_Ids[ids]));
                if (intTerminal > 0)
                {
                    Message(rm.GetString("Master_Terminal_Reader_Delete", ci));
                    hdnSelectRow.Value = "";
                    return;
                }
            }
            // The whole comma-separated string goes to DeleteTerminals in one call rather than id
            // by id.
            objTerminalEventData.DeleteTerminals(hdnSelectRow.Value, EmployeeID);
            MessageWithRedirect(rm.GetString("Alert_Terminaldeletedsuccessfully", ci), "TA_UI_Master_Terminal.aspx");
        }
        else
        {
            // strScript is a field, but Page_Load never writes it and fields start fresh on each
            // request, so it begins empty here.
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }

    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            //Multiple Restore
            string[] Terminal_Ids = objLeave.commaStringToArray(hdnSelectRow.Value);
            // Restore works id by id: each id is checked for a mapping and against the license
            // before it is restored. Ids restored before a failing check stay restored, and the
            // success message is then skipped.
            for (int ids = 0; ids <= Terminal_Ids.Length - 1; ids++)
            {
                //Check mapped to reader mapping..?
                int intTerminal = objTerminalEventData.CheckRestoreTerminal(Convert.ToInt32(Terminal_Ids[ids]));
                if (intTerminal > 0)
                {
                    Message(rm.GetString("Message_Cannot_Restore", ci));
                    gv_Terminal.DataBind();
                    hdnSelectRow.Value = "";
                    return;
                }

                // CheckNoOfTerminalForLicense registers its own alert whenever it returns false.
                bool blnNotCloseLicenseWindow = CheckNoOfTerminalForLicense();
                if (blnNotCloseLicenseWindow == false)
                {
                    return;
                }

                if (blnNotCloseLicenseWindow == true)
                {
                    objTerminalEventData.RestoreTerminals(Terminal_Ids[ids], EmployeeID);
                }
            }
            MessageWithRedirect(rm.GetString("Alert_Terminalrestoredsuccessfully", ci), "TA_UI_Master_Terminal.aspx");
        }
        else
        {
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }

    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            //Multiple Delete
            string[] Terminal_Ids = objLeave.commaStringToArray(hdnSelectRow.Value);
            // Permanent delete makes no mapping check and calls PermanentDeleteTerminals once per
            // id.
            for (int ids = 0; ids <= Terminal_Ids.Length - 1; ids++)
            {
                objTerminalEventData.PermanentDeleteTerminals(Terminal_Ids[ids], EmployeeID);
            }
            MessageWithRedirect(rm.GetString("Alert_Terminaldeletedsuccessfully", ci), "TA_UI_Master_Terminal.aspx");
        }
        else
        {
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }
    #endregion

    #region "Get Terminal count from the installed license file"
    /// <summary>
    /// Reads the allowed terminal count from the last .lic file that GetFiles returns. The
    /// decrypted text is split at '#', its first part is split at ',', and the ninth field (index
    /// 8) is parsed as the count, so a first part whose field 8 is "12" gives 12. Returns 5 when
    /// the folder has no .lic file, and 1 when decryption throws, after registering an alert that
    /// sends the browser to ../Index.aspx.
    /// </summary>
    private int TerminalCount()
    {
        DemoVersion objDemoVersion = new DemoVersion();
        int intTerminalCount = 0;

        // Server.MapPath resolves ../LicenseFile relative to this page, and Directory.GetFiles
        // throws if that folder does not exist.
        string[] files = Directory.GetFiles(Server.MapPath("../LicenseFile"), "*.lic");
        int nooffiles = files.Length;
        if (nooffiles > 0)
        {
            string fils = Convert.ToString(files[nooffiles - 1]);
            FileStream file = new FileStream(fils, FileMode.Open);
            StreamReader reader = new StreamReader(file);
            string com1 = reader.ReadToEnd();
            reader.Close();
            file.Close();
            string com = string.Empty;
            try
            {
                com = Encryption.Decrypt(com1, "");
            }
            catch (Exception)
            {
                string Script = "<script language='javascript' type='text/javascript'>";
                Script += "alert('" + rm.GetString("Alert_Licenseinformationarenotcorrect", ci) + "');";
                Script += "location.href='../Index.aspx';";
                Script += " </script>";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", Script, false);
                return 1;
            }

            string[] tempAry = com.Split(new Char[] { '#' });

            string dst1 = Convert.ToString(tempAry[0]);

            string[] strsplit1 = dst1.Split(new Char[] { ',' });
            int aa = Convert.ToInt32(strsplit1[8]);

            intTerminalCount = aa;
            return intTerminalCount;
        }
        return 5;
    }
    #endregion

    #region "User Defined Methods"

    //Bind Grid
    public void BindGridView()
    {

        // Loads the terminals for the session's user group and binds gv_Terminal. It also joins
        // the first column of every row into hdnGetAllid, so ids 3, 7 and 9 give "3,7,9".
        DataSet ds = new DataSet();
        ds = objTerminalEventData.SelectTerminalDetails(Convert.ToString(Session["UserGroupName"]));
        gv_Terminal.DataSource = ds;
        gv_Terminal.DataBind();
        string AllIds = string.Empty;
        for (int rows = 0; rows <= ds.Tables[0].Rows.Count - 1; rows++)
        {
            AllIds += Convert.ToString(ds.Tables[0].Rows[rows][0]) + ",";
        }

        // The trailing comma is cut off; with no rows the hidden field keeps whatever value it
        // already held.
        if (AllIds != string.Empty && AllIds != null)
        {
            AllIds = AllIds.Substring(0, AllIds.Length - 1);
            hdnGetAllid.Value = Convert.ToString(AllIds);
        }
    }

    private string CheckDelete()
    {
        string Mode = string.Empty;
        return Mode;
    }

    //Initialize messages
    private void LoadStrings(CultureInfo ci)
    {
        // Captions are set by column index, so the indices here and in UserRights must follow the
        // column order in the markup.
        lbl_TerminalMaster.Text = rm.GetString("Masters_Terminal_TerminalMaster", ci);

        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = rm.GetString("btn_Back", ci);
        btn_Restore.Text = rm.GetString("btn_Restore", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);

        gv_Terminal.Columns[2].Caption = rm.GetString("TerminalMaster_Terminal_Id", ci);
        gv_Terminal.Columns[3].Caption = rm.GetString("TerminalMaster_Terminal_Name", ci);
        gv_Terminal.Columns[4].Caption = rm.GetString("TerminalMaster_Terminal_Desc", ci);
        gv_Terminal.Columns[5].Caption = rm.GetString("TerminalDataType_RawDataFormat", ci);

        lblDataView.Text = rm.GetString("lblDataView", ci);

        btnsync.Text = "&nbsp;&nbsp;" + rm.GetString("lbl_DeviceDataSync", ci);

        lblDeviceList.Text = rm.GetString("lbl_DeviceDataSync", ci);
        gvDeviceList.Columns[1].HeaderText = rm.GetString("TerminalMaster_Terminal_Name", ci);
        gvDeviceList.Columns[2].HeaderText = rm.GetString("TerminalMaster_Terminal_Desc", ci);

    }

    // Check User Rights
    private void UserRights()
    {
        // Rights for module 10 are looked up by the session's user group. An empty result
        // redirects to MasterLandingPage.aspx, which ends the response.
        ds_Checkuser = objCheckUser.checkRights(10, Convert.ToInt32(Session["userGroup_Id"]), "");

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            //Check add rights
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_add.Visible = true;
            }
            else
            {
                btn_add.Visible = false;
            }

            //Check delete rights
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                // With delete rights, columns 1 and 8 and btn_PermanentDelete are shown. In both
                // branches btn_Delete and btn_Restore end hidden, so removal goes through
                // permanent delete or the row button.
                gv_Terminal.Columns[1].Visible = true;
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = false;
                gv_Terminal.Columns[1].Visible = true;
                gv_Terminal.Columns[8].Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
                gv_Terminal.Columns[1].Visible = false;
                gv_Terminal.Columns[8].Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
            }

            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                // Column 7 follows the modify right and column 6 the view right; a DBNull flag
                // counts as no right.
                gv_Terminal.Columns[7].Visible = true;
            }
            else
            {
                gv_Terminal.Columns[7].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                gv_Terminal.Columns[6].Visible = true;
            }
            else
            {
                gv_Terminal.Columns[6].Visible = false;
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    #endregion

    #region "Link & GridView Events"

    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        LinkButton linkbutton = sender as LinkButton;
        // The terminal id travels in the button's CommandName and is passed to the modify page as
        // Terminal_Id in the query string.
        int Terminal_Id = Convert.ToInt32(linkbutton.CommandName);
        Response.Redirect("TA_UI_Master_TerminalModify.aspx?Terminal_Id=" + Terminal_Id);
    }

    /// <summary>
    /// Deletes a single terminal from its row button. A mapped terminal shows the reader-mapping
    /// message and is kept; otherwise it is permanently deleted and the page reloads.
    /// </summary>
    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        //Delete records
        LinkButton linkbutton = sender as LinkButton;
        int Terminal_Id = Convert.ToInt32(linkbutton.CommandName);
        //Check mapped to reader mapping..?
        int intTerminal = objTerminalEventData.GetTerminalMappingCount(Terminal_Id);
        if (intTerminal > 0)
        {
            Message(rm.GetString("Master_Terminal_Reader_Delete", ci));
            return;
        }
        objTerminalEventData.PermanentDeleteTerminals(Convert.ToString(Terminal_Id), EmployeeID);
        MessageWithRedirect(rm.GetString("Alert_Terminaldeletedsuccessfully", ci), "TA_UI_Master_Terminal.aspx");
    }

    /// <summary>
    /// Reads the license count the same way as TerminalCount and asks DemoVersion whether a
    /// terminal may be restored under it. Returns true when there is no .lic file or when restoring
    /// is allowed. Returns false after registering an alert when decryption throws or
    /// RestoreCheckTerminalCreation refuses.
    /// </summary>
    private bool CheckNoOfTerminalForLicense()
    {
        DemoVersion objDemoVersion = new DemoVersion();
        bool blnRestore = false;
        string[] files = Directory.GetFiles(Server.MapPath("../LicenseFile"), "*.lic");
        int intFiles = files.Length;
        if (intFiles > 0)
        {
            string strfils = Convert.ToString(files[intFiles - 1]);
            FileStream objFilestr = new FileStream(strfils, FileMode.Open);
            StreamReader reader = new StreamReader(objFilestr);
            string strCom = reader.ReadToEnd();
            reader.Close();
            objFilestr.Close();

            string strStoreCom = string.Empty;
            try
            {
                strStoreCom = Encryption.Decrypt(strCom, "");
            }
            catch (Exception)
            {
                string strAlert1 = "<script language='javascript' type='text/javascript'>";
                strAlert1 += "alert('" + rm.GetString("Alert_Licenseinformationarenotcorrect", ci) + "');";
                strAlert1 += "location.href='../Index.aspx';";
                strAlert1 += " </script>";
                Page.RegisterStartupScript("AlertLicInfoNotCorrect", strAlert1);
                return false;
            }

            string[] tempAry = strStoreCom.Split(new Char[] { '#' });
            string dst1 = Convert.ToString(tempAry[0]);
            string[] strsplit1 = dst1.Split(new Char[] { ',' });
            int intTerminalCount = Convert.ToInt32(strsplit1[8]);

            blnRestore = objDemoVersion.RestoreCheckTerminalCreation("License", intTerminalCount);
            if (blnRestore)
            {
                return true;
            }
            else
            {
                string strRedirectPage1 = "<script language='javascript' type='text/javascript'>";
                strRedirectPage1 += "alert('" + rm.GetString("Alert_LicensenotallowtoRestoreTerminal", ci) + "');";
                strRedirectPage1 += " </script>";
                Page.RegisterStartupScript("setScript", strRedirectPage1);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Runs for every row the DevExpress grid renders, and handles only data rows. It colours
    /// deleted terminals red, localizes the IsDeleted text, blocks selection and deletion for
    /// terminals with reader mappings, and collects deleted ids into hdnDeletedData.
    /// </summary>
    protected void gv_Terminal_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        //Change 'true' to 'Yes' & 'false' to 'no'
        if (e.RowType == GridViewRowType.Data)
        {
            //Change the Language TO Localize
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            // Resources are rebuilt from the session here, the same way as in Page_Load.
            rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;

            //Change 'true' to 'Yes' & 'false' to 'no'
            Label lblIsDeleted = (Label)gv_Terminal.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");

            if (lblIsDeleted != null)
            {
                // Either the raw "True" or the localized true text marks the row as deleted and
                // turns its label red.
                if (lblIsDeleted.Text == "True" || lblIsDeleted.Text == rm.GetString("Grid_True", ci))
                {
                    lblIsDeleted.ForeColor = System.Drawing.Color.Red;
                }
            }

            HtmlInputCheckBox chk = (HtmlInputCheckBox)gv_Terminal.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");
            LinkButton lnkDelete = (LinkButton)gv_Terminal.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete");
            if (chk != null)
            {
                // One mapping query runs per data row. A mapped terminal cannot be checked or
                // deleted from its row, and clearing OnClientClick removes the button's
                // client-side click script.
                int intTerminal = objTerminalEventData.GetTerminalMappingCount(Convert.ToInt32(e.GetValue("Terminal_Id")));
                if (intTerminal > 0)
                {
                    chk.Disabled = true;
                    lnkDelete.Enabled = false;
                    lnkDelete.OnClientClick = null;
                }
                else
                {
                    chk.Disabled = false;
                    lnkDelete.Enabled = true;
                }
            }

            if (lblIsDeleted != null)
            {
                if (lblIsDeleted.Text == "True")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_True", ci);
                    // Ids are appended without duplicates: "4" plus id 9 gives "4,9", and a later
                    // row with id 4 adds nothing.
                    if (hdnDeletedData.Value == string.Empty)
                    {
                        hdnDeletedData.Value = Convert.ToString(e.GetValue("Terminal_Id"));
                    }
                    else
                    {
                        if (!hdnDeletedData.Value.Split(',').Contains(Convert.ToString(e.GetValue("Terminal_Id"))))
                        {
                            hdnDeletedData.Value = hdnDeletedData.Value + "," + Convert.ToString(e.GetValue("Terminal_Id"));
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
  #endregion
    protected void gvDeviceList_PageIndexChanging(Object sender, GridViewPageEventArgs e)
    {


        // The new index must be set before fillPunchtype rebinds from the session table, or the
        // grid would show the old page again.
        gvDeviceList.PageIndex = e.NewPageIndex;
        fillPunchtype();

    }

}
