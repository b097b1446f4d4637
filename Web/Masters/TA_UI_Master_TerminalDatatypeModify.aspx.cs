/*
 * Lets a user with modify rights edit one stored terminal data type: how raw punch data is read
 * from a delimited file, a fixed-length file, or a database table. Page_Load runs on every
 * request. It builds the resource manager, localizes all labels and client alert texts, checks
 * rights and decrypts the record id from the query string. On the first request it fills the
 * controls from the stored row; on later requests it only re-syncs which date/time inputs are
 * enabled. btnModify_Click then reads the controls for the record's file type and checks the
 * folders or the database schema. After a duplicate check it saves the record and redirects with
 * an alert. The fields TerminalDatatypeID, rm and ci are set afresh in Page_Load on each request,
 * and every handler depends on them.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataAccessLayer;
using System.Resources;
using System.Globalization;
using System.Threading;
using Cryptographys;

public partial class Masters_TA_UI_Master_TerminalDatatypeModify : Base.BasePage
{
    #region User Rights Objects

    /// <summary>
    /// Rights checker used by UserRights; ds_Checkuser receives the rows it returns, and an empty
    /// first table means the group lacks the modify privilege.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();

    #endregion User Rights Objects

    /// <summary>
    /// Page fields do not survive between requests, so this id is decrypted from the query string
    /// on every load, postbacks included, before GetTerminalDatatypeDetails or btnModify_Click use
    /// it.
    /// </summary>
    int TerminalDatatypeID;
    /// <summary>
    /// Built in Page_Load from the session's active language name; LoadStrings, the alert script
    /// and every Message call read from it, so it must be set before any of them run.
    /// </summary>
    ResourceManager rm;
    /// <summary>
    /// The current thread culture, passed with every resource lookup so strings come back for that
    /// culture.
    /// </summary>
    CultureInfo ci;
 
    /// <summary>
    /// Data-access object for this page: it selects the row, runs the duplicate check and the
    /// update, and executes the trigger/table script batches.
    /// </summary>
    TerminalDatatypeEventData objTerminalDatatype = new TerminalDatatypeEventData();
    cls_Common objCommon = new cls_Common();
    string gstrUserGroupName = string.Empty;

    /// <summary>
    /// Result of the select by id; only the first table and only its first row are ever read.
    /// </summary>
    DataSet dsTerminalDataType = new DataSet();
    DataTable dtTerminalDataType = new DataTable();
    /// <summary>
    /// The logged-in employee id from session, passed to the update as the user making the change.
    /// </summary>
    int gintUserId;
    /// <summary>
    /// Order matters here: rm must exist before LoadStrings and the alert script, the rights check
    /// runs before the id is read, and the first-load fill runs before the postback re-sync.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The resource base name comes from the session, so the language can differ per user; the
        // resources are loaded from the App_GlobalResources assembly.
        rm = new ResourceManager(Convert.ToString(Session["Session_ActiveLanguage"]), Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        // If the session has no EmpAutoID, Convert.ToString yields an empty string and int.Parse
        // throws a FormatException, so this page needs a logged-in session.
        gintUserId = int.Parse(Convert.ToString(Session["EmpAutoID"]));
        // Builds one call to the client function SetAlertMessages with localized texts. The
        // arguments are positional, so adding, removing or reordering a string must be matched in
        // that function's parameter list.
        string sessionScript = "";
        sessionScript += "<script language='javascript'>";
        sessionScript += "SetAlertMessages('" + rm.GetString("Alert_SelectBrandType") + "','" + rm.GetString("Alert_FillRawDataFormat") + "','" + rm.GetString("Alert_SelectFileType") + "','" + rm.GetString("Alert_FillDelimiterSourcePath") + "','" + rm.GetString("Alert_FillDelimiterBackupPath") + "','" + rm.GetString("Alert_CheckBackupTypeRadioButton") + "',";
        sessionScript += "'" + rm.GetString("Alert_FillNumberOfFieldsPath") + "','" + rm.GetString("Alert_FillDelimiter") + "','" + rm.GetString("ALert_SelectReaderNumber") + "','" + rm.GetString("ALert_SelectCardNumber") + "','" + rm.GetString("Alert_CheckRadioButton") + "','" + rm.GetString("ALert_SelectDate") + "',";
        sessionScript += "'" + rm.GetString("Alert_EnterDateFormat") + "','" + rm.GetString("Alert_SelectTime") + "','" + rm.GetString("Alert_EnterTimeFormat") + "','" + rm.GetString("Alert_SelectDateTime") + "','" + rm.GetString("Alert_EnterDateTimeFormat") + "','" + rm.GetString("ReqField_PunchType") + "',";
        sessionScript += "'" + rm.GetString("Alert_SelectTransactionIdentifier") + "','" + rm.GetString("Alert_EnterTransactionIndentifierValue") + "','" + rm.GetString("ALert_SelectdifferentFieldNamesintheDropdownLists") + "','" + rm.GetString("Alert_FillSourcePath") + "','" + rm.GetString("Alert_FillBackupPath") + "','" + rm.GetString("Alert_FillReaderNumberFrom") + "',";
        sessionScript += "'" + rm.GetString("Alert_FillReaderNumberTo") + "','" + rm.GetString("Alert_FillCardNumberFrom") + "','" + rm.GetString("Alert_FillCardNumberTo") + "','" + rm.GetString("Alert_FillDateFrom") + "','" + rm.GetString("Alert_FillDateTo") + "','" + rm.GetString("Alert_FillTimeFrom") + "',";
        sessionScript += "'" + rm.GetString("Alert_FillTimeTo") + "','" + rm.GetString("Alert_FillDateTimeFrom") + "','" + rm.GetString("Alert_FillDateTimeTo") + "','" + rm.GetString("Alert_FillPunchTypeFrom") + "','" + rm.GetString("Alert_FillPunchTypeTo") + "','" + rm.GetString("Alert_EnterTransactionIdentifierFrom") + "',";
        sessionScript += "'" + rm.GetString("Alert_EnterTransactionIdentifierTo") + "','" + rm.GetString("Alert_FillConnectionString") + "','" + rm.GetString("Aleart_FillDBDatabaseName") + "','" + rm.GetString("Aleart_FillDBServerName") + "','" + rm.GetString("Aleart_FillMDBDataSource") + "','" + rm.GetString("Alert_FillTableName") + "',";
        sessionScript += "'" + rm.GetString("Alert_FillReaderNumberFieldName") + "','" + rm.GetString("Alert_FillCardNumberFieldName") + "','" + rm.GetString("Alert_FillDateTimeFieldName") + "','" + rm.GetString("Alert_FillDateFieldName") + "','" + rm.GetString("Alert_FillTimeFieldName") + "','" + rm.GetString("Alert_FillPunchTypeFieldName") + "',";
        sessionScript += "'" + rm.GetString("Alert_EnterTransactionIdentifier") + "','" + rm.GetString("Alert_EnterFlagFieldName") + "','" + rm.GetString("Alert_ConfirmSave") + "');";
        sessionScript += "</script>";

        // Registered under the key "SetAlertMessages"; registering the same key again in one
        // request is ignored, so the script is emitted once per response.
        Page.RegisterStartupScript("SetAlertMessages", sessionScript);


        // UserRights redirects when the group lacks the modify right. Response.Redirect ends the
        // response, so nothing below runs for such users.
        UserRights();

        #region  Getting Session

        // The group name is passed with the id when the row is selected, so the same id can return
        // no row for another group.
        if (Session["UserGroupName"] != null)
        {
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        }
        #endregion Getting Session

        #region Get TerminalDatatypeID from the Query String

        // The id arrives encrypted. A missing parameter, a failed decrypt or a value outside the
        // Int16 range (-32768 to 32767, e.g. "40000") all land in the catch and redirect to the
        // landing page.
        try
        {
            TerminalDatatypeID = Convert.ToInt16(Cryptography.Decrypt(Convert.ToString(Request.QueryString["TerminalDatatype_ID"]), "ENCRYPTION_KEY_PLACEHOLDER"));
        }
        catch
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
        #endregion Get TerminalDatatypeID from the Query String

        #region Get Terminal Datatype

        // Controls are filled only on the first request; on postbacks their values come back from
        // view state and posted form data, so refilling here would overwrite the user's edits.
        if(!IsPostBack)
        {
           GetTerminalDatatypeDetails(TerminalDatatypeID);
           objCommon.menu("Terminal", "223");
        }
        #endregion Get Terminal Datatype
        // On every postback the combined/separate radio buttons decide again which date/time
        // inputs are enabled. This happens before the click handler runs, so only the inputs of
        // the chosen mode stay editable. Enabled inputs get the #d3dbe7 background and disabled
        // ones #ffffff.
        if (IsPostBack)
        {
            // Delimiter section: the combined mode uses one date-time field dropdown and its
            // format, the separate mode uses date and time dropdowns with their own formats.
            if (rbtDelDateTime.Checked)
            {
                ddlDateTime.Enabled = true;
                txt_DelDateTimeFormat.Enabled = true;

                ddlDateTime.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                txt_DelDateTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");

                ddlDate.Enabled = false;
                txt_DelDateFormat.Enabled = false;
                ddlTime.Enabled = false;
                txt_DelTimeFormat.Enabled = false;

                ddlDate.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                txt_DelDateFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                ddlTime.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                txt_DelTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
            }
            else
            {
                ddlDateTime.Enabled = false;
                txt_DelDateTimeFormat.Enabled = false;

                ddlDateTime.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                txt_DelDateTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");

                ddlDate.Enabled = true;
                txt_DelDateFormat.Enabled = true;
                ddlTime.Enabled = true;
                txt_DelTimeFormat.Enabled = true;

                ddlDate.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                txt_DelDateFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                ddlTime.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                txt_DelTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
            }

            // Fixed-length section: the combined mode uses one From/To character range plus a
            // format, the separate mode uses From/To ranges for date and time, each with its own
            // format.
            if (rbtFLDateTime.Checked)
            {
                txtFL_DateTimeFrom.Enabled = true;
                txtFL_DateTimeTo.Enabled = true;
                txt_FLDateTimeFormat.Enabled = true;

                txtFL_DateTimeFrom.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                txtFL_DateTimeTo.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                txt_FLDateTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");

                txtFL_DateFrom.Enabled = false;
                txtFL_DateTo.Enabled = false;
                txt_FLDateFormat.Enabled = false;
                txtFL_TimeFrom.Enabled = false;
                txtFL_TimeTo.Enabled = false;
                txt_FLTimeFormat.Enabled = false;

                txtFL_DateFrom.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                txtFL_DateTo.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                txt_FLDateFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                txtFL_TimeFrom.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                txtFL_TimeTo.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                txt_FLTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
            }
            else
            {
                txtFL_DateTimeFrom.Enabled = false;
                txtFL_DateTimeTo.Enabled = false;
                txt_FLDateTimeFormat.Enabled = false;

                txtFL_DateTimeFrom.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                txtFL_DateTimeTo.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                txt_FLDateTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");

                txtFL_DateFrom.Enabled = true;
                txtFL_DateTo.Enabled = true;
                txt_FLDateFormat.Enabled = true;
                txtFL_TimeFrom.Enabled = true;
                txtFL_TimeTo.Enabled = true;
                txt_FLTimeFormat.Enabled = true;

                txtFL_DateFrom.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                txtFL_DateTo.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                txt_FLDateFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                txtFL_TimeFrom.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                txtFL_TimeTo.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                txt_FLTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
            }

            // Database section, used by both the server and MDB file types: the combined mode uses
            // one date-time column name, the separate mode uses date and time column names.
            if (rbtDateTime.Checked)
            {
                txtRDBMSDateTime.Enabled = true;
                txt_RDBMSDateTimeFormat.Enabled = true;

                txtRDBMSDateTime.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                txt_RDBMSDateTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");

                txtRDBMSDate.Enabled = false;
                txt_RDBMSDateFormat.Enabled = false;
                txtRDBMSTime.Enabled = false;
                txt_RDBMSTimeFormat.Enabled = false;

                txtRDBMSDate.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                txt_RDBMSDateFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                txtRDBMSTime.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                txt_RDBMSTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
            }
            else
            {
                txtRDBMSDateTime.Enabled = false;
                txt_RDBMSDateTimeFormat.Enabled = false;

                txtRDBMSDateTime.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                txt_RDBMSDateTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");

                txtRDBMSDate.Enabled = true;
                txt_RDBMSDateFormat.Enabled = true;
                txtRDBMSTime.Enabled = true;
                txt_RDBMSTimeFormat.Enabled = true;

                txtRDBMSDate.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                txt_RDBMSDateFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                txtRDBMSTime.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                txt_RDBMSTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
            }
        }
    }

    /// <summary>
    /// Reads the record for the given id and group and copies its columns into the controls.
    /// General fields come first, then one branch per file type, then the connection string and
    /// shared database fields. If the query returns no rows every control keeps its markup default;
    /// the code assumes the result has at least one table.
    /// </summary>
    private void GetTerminalDatatypeDetails(int TerminalDatatypeID)
    {
        dsTerminalDataType = objTerminalDatatype.Select_TerminalDatatypebyId(TerminalDatatypeID,gstrUserGroupName);
        dtTerminalDataType = dsTerminalDataType.Tables[0];

        if (dtTerminalDataType.Rows.Count > 0)
        {
            #region General Informations

            // Each column is copied only when not DBNull, so a null leaves the label with its
            // markup text.
            if (dtTerminalDataType.Rows[0]["DisplayName"] != DBNull.Value)
                lblBrandType.Text = Convert.ToString(dtTerminalDataType.Rows[0]["DisplayName"]);
            if (dtTerminalDataType.Rows[0]["Raw_Data_Format"] != DBNull.Value)
                lblRawDataFormat.Text = Convert.ToString(dtTerminalDataType.Rows[0]["Raw_Data_Format"]);
            if (dtTerminalDataType.Rows[0]["FileType"] != DBNull.Value)
                lblFileType.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FileType"]);

            // An IsFreeScan value of 1 checks Yes and any other number checks No. A null changes
            // neither button, and btnModify_Click then saves 0 because rb_Yes stays unchecked.
            if (dtTerminalDataType.Rows[0]["IsFreeScan"] != DBNull.Value)
            {
                if (Convert.ToInt32(dtTerminalDataType.Rows[0]["IsFreeScan"]) == 1)
                {
                    rb_Yes.Checked = true;
                    rb_No.Checked = false;
                }
                else
                {
                    rb_No.Checked = true;
                    rb_Yes.Checked = false;
                }
            }
            // The UTC radio pair follows the same rule: 1 enables it, any other number disables
            // it, and null leaves the markup state.
            if (dtTerminalDataType.Rows[0]["ISUTCTime"] != DBNull.Value)
            {
                if (Convert.ToInt32(dtTerminalDataType.Rows[0]["ISUTCTime"]) == 1)
                {
                    rbtn_UTCEnable.Checked = true;
                    rbtn_UTCDisable.Checked = false;
                }
                else
                {
                    rbtn_UTCEnable.Checked = false;
                    rbtn_UTCDisable.Checked = true;
                }
            }
            #endregion General Informations

            // The branch is chosen from the label text just copied from FileType. A type not
            // listed, or a null FileType, falls to default and fills nothing type-specific.
            switch (Convert.ToString(lblFileType.Text))        //check what filetype is selected
            {
                #region Delimiter

                case "Delimiter":
                    lblmancount.Text = "8";
                    if (dtTerminalDataType.Rows[0]["File_SourcePath"] != DBNull.Value)                //set textbox of file path
                        txtDelimiterSourePath.Text = Convert.ToString(dtTerminalDataType.Rows[0]["File_SourcePath"]);

                    if (dtTerminalDataType.Rows[0]["File_BackupPath"] != DBNull.Value)                //set textbox of file path
                        txtDelimiterBackupPath.Text = Convert.ToString(dtTerminalDataType.Rows[0]["File_BackupPath"]);

                    if (dtTerminalDataType.Rows[0]["Delimiter_NoOfFields"] != DBNull.Value)           //set textboxes and labels
                        txtNumberOfFields.Text = Convert.ToString(dtTerminalDataType.Rows[0]["Delimiter_NoOfFields"]);

                    // MF checks the move button and SF the rename button. Any other stored value
                    // leaves both unchecked, and btnModify_Click then saves an empty backup type.
                    if (dtTerminalDataType.Rows[0]["File_BackupType"] != DBNull.Value)             //set radio button based on where the Filetype would be moved to or if it would be renamed
                    {
                        if (Convert.ToString(dtTerminalDataType.Rows[0]["File_BackupType"]) == "MF")
                            rbt_DelMove.Checked = true;
                        else if (Convert.ToString(dtTerminalDataType.Rows[0]["File_BackupType"]) == "SF")
                            rbt_DelRename.Checked = true;
                    }

                    // Must run before any SelectedValue below, because the Field1..FieldN items
                    // must exist first. It reads txtNumberOfFields, so the field count above must
                    // be copied before this call. If that column was null the box is empty and the
                    // conversion inside throws a FormatException.
                    FillDropDownLists();                            // call function which adds items to the dropdownlists

                    if (dtTerminalDataType.Rows[0]["Delimiter_Delimiter"] != DBNull.Value)
                        txtDelimiter.Text = Convert.ToString(dtTerminalDataType.Rows[0]["Delimiter_Delimiter"]);

                    if (dtTerminalDataType.Rows[0]["Delimiter_StringEnclosedBy"] != DBNull.Value)
                        txtStringEnclosedBy.Text = Convert.ToString(dtTerminalDataType.Rows[0]["Delimiter_StringEnclosedBy"]);

                    // Setting SelectedValue to text missing from the items throws
                    // ArgumentOutOfRangeException. For example, a stored "Field9" with
                    // Delimiter_NoOfFields of 8 fails here.
                    if (dtTerminalDataType.Rows[0]["Delimiter_ReaderNo"] != DBNull.Value)
                        ddlReaderNo.SelectedValue = Convert.ToString(dtTerminalDataType.Rows[0]["Delimiter_ReaderNo"]);

                    // Bit columns convert to the strings "True" or "False", so comparing with
                    // "True" reads a true bit. The check is only ever set, never cleared, which is
                    // fine on a first load.
                    if (dtTerminalDataType.Rows[0]["IsEmployeeId"] != DBNull.Value && (Convert.ToString(dtTerminalDataType.Rows[0]["IsEmployeeId"]) == "True"))
                        chk_EmployeeId1.Checked = true;

                    if (dtTerminalDataType.Rows[0]["Delimiter_CardNo"] != DBNull.Value)
                        ddlCardNo.SelectedValue = Convert.ToString(dtTerminalDataType.Rows[0]["Delimiter_CardNo"]);

                    // Set the dropdownlists to their respective values, and text of textbox
                    if (dtTerminalDataType.Rows[0]["Delimiter_DateTimeBit"] != DBNull.Value)
                    {
                        // A DateTimeBit of "True" means one combined date-time field and "False"
                        // means separate fields. A null checks neither radio, and the postback
                        // re-sync then treats it as separate because rbtDelDateTime is unchecked.
                        if (Convert.ToString(dtTerminalDataType.Rows[0]["Delimiter_DateTimeBit"]) == "True") // combined
                        {
                            rbtDelDateTime.Checked = true;

                            if (dtTerminalDataType.Rows[0]["Delimiter_DateTime"] != DBNull.Value)
                                ddlDateTime.SelectedValue = Convert.ToString(dtTerminalDataType.Rows[0]["Delimiter_DateTime"]);

                            if (dtTerminalDataType.Rows[0]["DateTimeFormat"] != DBNull.Value)
                                txt_DelDateTimeFormat.Text = Convert.ToString(dtTerminalDataType.Rows[0]["DateTimeFormat"]);

                            ddlDateTime.Enabled = true;
                            txt_DelDateTimeFormat.Enabled = true;

                            ddlDateTime.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                            txt_DelDateTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");

                            ddlDate.Enabled = false;
                            txt_DelDateFormat.Enabled = false;
                            ddlTime.Enabled = false;
                            txt_DelTimeFormat.Enabled = false;

                            ddlDate.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                            txt_DelDateFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                            ddlTime.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                            txt_DelTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                        }
                        else if (Convert.ToString(dtTerminalDataType.Rows[0]["Delimiter_DateTimeBit"]) == "False") // seperate
                        {
                            rbtDelDateTimeSeperate.Checked = true;
                            // The date and time dropdowns are set only when both columns are
                            // non-null; one alone leaves both at "-Select-".
                            if (dtTerminalDataType.Rows[0]["Delimiter_Date"] != DBNull.Value && dtTerminalDataType.Rows[0]["Delimiter_Time"] != DBNull.Value)
                            {
                                ddlDate.SelectedValue = Convert.ToString(dtTerminalDataType.Rows[0]["Delimiter_Date"]);
                                ddlTime.SelectedValue = Convert.ToString(dtTerminalDataType.Rows[0]["Delimiter_Time"]);
                            }
                            if (dtTerminalDataType.Rows[0]["DateFormat"] != DBNull.Value)
                                txt_DelDateFormat.Text = Convert.ToString(dtTerminalDataType.Rows[0]["DateFormat"]);
                            if (dtTerminalDataType.Rows[0]["TimeFormat"] != DBNull.Value)
                                txt_DelTimeFormat.Text = Convert.ToString(dtTerminalDataType.Rows[0]["TimeFormat"]);

                            ddlDateTime.Enabled = false;
                            txt_DelDateTimeFormat.Enabled = false;

                            ddlDateTime.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                            txt_DelDateTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");

                            ddlDate.Enabled = true;
                            txt_DelDateFormat.Enabled = true;
                            ddlTime.Enabled = true;
                            txt_DelTimeFormat.Enabled = true;

                            ddlDate.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                            txt_DelDateFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                            ddlTime.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                            txt_DelTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                        }
                    }

                    // This column has no null check. Convert.ToString turns DBNull into an empty
                    // string, which no item matches, so a stored punch-type field such as "Field3"
                    // is needed for the page to load.
                    ddlType.SelectedValue = Convert.ToString(dtTerminalDataType.Rows[0]["Delimiter_Type"]);     // set dropdownlist to respective value

                    // The identifier dropdown and its value are filled only when
                    // TransactionIdentifierBit reads "True"; otherwise the checkbox stays
                    // unchecked and both stay empty.
                    if (dtTerminalDataType.Rows[0]["TransactionIdentifierBit"] != DBNull.Value && (Convert.ToString(dtTerminalDataType.Rows[0]["TransactionIdentifierBit"]) == "True"))
                    {
                        chk_DelTransIdentifier.Checked = true;

                        if (dtTerminalDataType.Rows[0]["Delimiter_TransactionIdentifier"] != DBNull.Value)
                            ddlTransactionIdentifier.SelectedValue = Convert.ToString(dtTerminalDataType.Rows[0]["Delimiter_TransactionIdentifier"]);
                        if (dtTerminalDataType.Rows[0]["TransactionIdentifierValue"] != DBNull.Value)
                            txtDel_TIValue.Text = Convert.ToString(dtTerminalDataType.Rows[0]["TransactionIdentifierValue"]);
                    }
                    break;

                #endregion Delimiter

                #region Fixed Length

                // The fixed-length columns hold character positions as From/To pairs, written into
                // text boxes as plain numbers; btnModify_Click later parses them back with
                // int.Parse.
                case "Fixed Length":

                    #region Form0 controls and FormatofftheRawFile labels

                    lblmancount.Text = "7";
                    if (dtTerminalDataType.Rows[0]["File_SourcePath"] != DBNull.Value)                // set textbox of file path
                        txtFLSourcePath.Text = Convert.ToString(dtTerminalDataType.Rows[0]["File_SourcePath"]);

                    if (dtTerminalDataType.Rows[0]["File_BackupPath"] != DBNull.Value)                // set textbox of file path
                        txtFLBackupPath.Text = Convert.ToString(dtTerminalDataType.Rows[0]["File_BackupPath"]);


                    // Same MF/SF mapping as the delimiter branch, applied to the fixed-length
                    // radio pair.
                    if (dtTerminalDataType.Rows[0]["File_BackupType"] != DBNull.Value)               // set radio button for where the file will be moved or if the file will be renamed
                    {
                        if (Convert.ToString(dtTerminalDataType.Rows[0]["File_BackupType"]) == "MF")
                            rbt_FLMove.Checked = true;
                        else if (Convert.ToString(dtTerminalDataType.Rows[0]["File_BackupType"]) == "SF")
                            rbt_FLRename.Checked = true;
                    }

                    if (dtTerminalDataType.Rows[0]["FixedLength_ReaderNoFrom"] != DBNull.Value)
                        txtFL_ReaderNoFrom.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_ReaderNoFrom"]);

                    if (dtTerminalDataType.Rows[0]["FixedLength_ReaderNoTo"] != DBNull.Value)
                        txtFL_ReaderNoTo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_ReaderNoTo"]);

                    if (dtTerminalDataType.Rows[0]["IsEmployeeId"] != DBNull.Value && (Convert.ToString(dtTerminalDataType.Rows[0]["IsEmployeeId"]) == "True"))
                        chk_EmployeeId2.Checked = true;

                    if (dtTerminalDataType.Rows[0]["FixedLength_CardNoFrom"] != DBNull.Value)
                        txtFL_CardNoFrom.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_CardNoFrom"]);

                    if (dtTerminalDataType.Rows[0]["FixedLength_CardNoTo"] != DBNull.Value)
                        txtFL_CardNoTo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_CardNoTo"]);

                    #endregion Form0 controls and FormatofftheRawFile labels

                    // The combined mode fills the one date-time range and format; the separate
                    // mode fills the date and time ranges and formats. Each value is copied only
                    // when non-null.
                    if (dtTerminalDataType.Rows[0]["FixedLength_DateTimeBit"] != DBNull.Value)
                    {
                        if (Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_DateTimeBit"]) == "True") // combined
                        {
                            rbtFLDateTime.Checked = true;

                            if (dtTerminalDataType.Rows[0]["FixedLength_DateTimeFrom"] != DBNull.Value)
                                txtFL_DateTimeFrom.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_DateTimeFrom"]);
                            if (dtTerminalDataType.Rows[0]["FixedLength_DateTimeTo"] != DBNull.Value)
                                txtFL_DateTimeTo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_DateTimeTo"]);
                            if (dtTerminalDataType.Rows[0]["DateTimeFormat"] != DBNull.Value)
                                txt_FLDateTimeFormat.Text = Convert.ToString(dtTerminalDataType.Rows[0]["DateTimeFormat"]);

                            txtFL_DateTimeFrom.Enabled = true;
                            txtFL_DateTimeTo.Enabled = true;
                            txt_FLDateTimeFormat.Enabled = true;

                            txtFL_DateTimeFrom.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                            txtFL_DateTimeTo.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                            txt_FLDateTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");

                            txtFL_DateFrom.Enabled = false;
                            txtFL_DateTo.Enabled = false;
                            txt_FLDateFormat.Enabled = false;
                            txtFL_TimeFrom.Enabled = false;
                            txtFL_TimeTo.Enabled = false;
                            txt_FLTimeFormat.Enabled = false;

                            txtFL_DateFrom.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                            txtFL_DateTo.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                            txt_FLDateFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                            txtFL_TimeFrom.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                            txtFL_TimeTo.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                            txt_FLTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                        }
                        else if (Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_DateTimeBit"]) == "False") // seperate
                        {
                            rbtFLDateTimeSeperate.Checked = true;
                            if (dtTerminalDataType.Rows[0]["FixedLength_DateFrom"] != DBNull.Value)
                                txtFL_DateFrom.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_DateFrom"]);
                            if (dtTerminalDataType.Rows[0]["FixedLength_DateTo"] != DBNull.Value)
                                txtFL_DateTo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_DateTo"]);
                            if (dtTerminalDataType.Rows[0]["DateFormat"] != DBNull.Value)
                                txt_FLDateFormat.Text = Convert.ToString(dtTerminalDataType.Rows[0]["DateFormat"]);

                            if (dtTerminalDataType.Rows[0]["FixedLength_TimeFrom"] != DBNull.Value)
                                txtFL_TimeFrom.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_TimeFrom"]);
                            if (dtTerminalDataType.Rows[0]["FixedLength_TimeTo"] != DBNull.Value)
                                txtFL_TimeTo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_TimeTo"]);
                            if (dtTerminalDataType.Rows[0]["TimeFormat"] != DBNull.Value)
                                txt_FLTimeFormat.Text = Convert.ToString(dtTerminalDataType.Rows[0]["TimeFormat"]);

                            txtFL_DateTimeFrom.Enabled = false;
                            txtFL_DateTimeTo.Enabled = false;
                            txt_FLDateTimeFormat.Enabled = false;

                            txtFL_DateTimeFrom.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                            txtFL_DateTimeTo.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                            txt_FLDateTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");

                            txtFL_DateFrom.Enabled = true;
                            txtFL_DateTo.Enabled = true;
                            txt_FLDateFormat.Enabled = true;
                            txtFL_TimeFrom.Enabled = true;
                            txtFL_TimeTo.Enabled = true;
                            txt_FLTimeFormat.Enabled = true;

                            txtFL_DateFrom.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                            txtFL_DateTo.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                            txt_FLDateFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                            txtFL_TimeFrom.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                            txtFL_TimeTo.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                            txt_FLTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                        }
                    }

                    if (dtTerminalDataType.Rows[0]["FixedLength_TypeFrom"] != DBNull.Value)
                        txtFL_TypeFrom.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_TypeFrom"]);

                    if (dtTerminalDataType.Rows[0]["FixedLength_TypeTo"] != DBNull.Value)
                        txtFL_TypeTo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_TypeTo"]);

                    // The identifier range and value load only when the bit reads "True". The
                    // value column is shared with the other file types; only the From/To columns
                    // are fixed-length specific.
                    if (dtTerminalDataType.Rows[0]["TransactionIdentifierBit"] != DBNull.Value && (Convert.ToString(dtTerminalDataType.Rows[0]["TransactionIdentifierBit"]) == "True"))
                    {
                        chk_FLTransIdentifier.Checked = true;

                        if (dtTerminalDataType.Rows[0]["FixedLength_TransactionIdentifierFrom"] != DBNull.Value)
                            txtFL_TransIdentifierFrom.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_TransactionIdentifierFrom"]);

                        if (dtTerminalDataType.Rows[0]["FixedLength_TransactionIdentifierTo"] != DBNull.Value)
                            txtFL_TransIdentifierTo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_TransactionIdentifierTo"]);

                        if (dtTerminalDataType.Rows[0]["TransactionIdentifierValue"] != DBNull.Value)
                            txtFL_TIValue.Text = Convert.ToString(dtTerminalDataType.Rows[0]["TransactionIdentifierValue"]);
                    }
                    break;

                #endregion Fixed Length

                #region RDBMS

                // The three server file types share one set of database text boxes. These boxes
                // hold column names in the source table, not positions.
                case "RDBMS":
                case "MariaDB":
                case "PostgreSQL":
                    #region RDBMS

                    lblmancount.Text = "7";
                    if (dtTerminalDataType.Rows[0]["RDBMS_ReaderNo"] != DBNull.Value)
                        txtRDBMSReaderNo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["RDBMS_ReaderNo"]);

                    if (dtTerminalDataType.Rows[0]["RDBMS_CardNo"] != DBNull.Value)
                        txtRDBMSCardNo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["RDBMS_CardNo"]);

                    #endregion RDBMS

                    // The same combined/separate split. Here the boxes take column names from the
                    // RDBMS_* columns.
                    if (dtTerminalDataType.Rows[0]["RDBMS_DateTimeBit"] != DBNull.Value)
                    {
                        if (Convert.ToString(dtTerminalDataType.Rows[0]["RDBMS_DateTimeBit"]) == "True") // combined
                        {
                            rbtDateTime.Checked = true;
                            if (dtTerminalDataType.Rows[0]["RDBMS_DateTime"] != DBNull.Value)
                                txtRDBMSDateTime.Text = Convert.ToString(dtTerminalDataType.Rows[0]["RDBMS_DateTime"]);

                            txtRDBMSDateTime.Enabled = true;
                            txt_RDBMSDateTimeFormat.Enabled = true;

                            txtRDBMSDateTime.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                            txt_RDBMSDateTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");

                            txtRDBMSDate.Enabled = false;
                            txt_RDBMSDateFormat.Enabled = false;
                            txtRDBMSTime.Enabled = false;
                            txt_RDBMSTimeFormat.Enabled = false;

                            txtRDBMSDate.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                            txt_RDBMSDateFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                            txtRDBMSTime.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                            txt_RDBMSTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                        }
                        else if (Convert.ToString(dtTerminalDataType.Rows[0]["RDBMS_DateTimeBit"]) == "False") // seperate
                        {
                            rbtDateTimeSeperate.Checked = true;
                            // IsEncrypted is read only in separate mode and only when both date
                            // and time columns are set. A DBNull converts to an empty string, so
                            // it never reads as "True".
                            if (dtTerminalDataType.Rows[0]["RDBMS_Date"] != DBNull.Value && dtTerminalDataType.Rows[0]["RDBMS_Time"] != DBNull.Value)
                            {
                                txtRDBMSDate.Text = Convert.ToString(dtTerminalDataType.Rows[0]["RDBMS_Date"]);
                                txtRDBMSTime.Text = Convert.ToString(dtTerminalDataType.Rows[0]["RDBMS_Time"]);
                                if (Convert.ToString(dtTerminalDataType.Rows[0]["IsEncrypted"]) == "True")
                                {
                                    chkEncrypted.Checked = true;
                                }
                            }

                            txtRDBMSDateTime.Enabled = false;
                            txt_RDBMSDateTimeFormat.Enabled = false;

                            txtRDBMSDateTime.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                            txt_RDBMSDateTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");

                            txtRDBMSDate.Enabled = true;
                            txt_RDBMSDateFormat.Enabled = true;
                            txtRDBMSTime.Enabled = true;
                            txt_RDBMSTimeFormat.Enabled = true;

                            txtRDBMSDate.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                            txt_RDBMSDateFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                            txtRDBMSTime.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                            txt_RDBMSTimeFormat.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                        }
                    }

                    if (dtTerminalDataType.Rows[0]["RDBMS_Type"] != DBNull.Value)
                        txtRDBMSType.Text = Convert.ToString(dtTerminalDataType.Rows[0]["RDBMS_Type"]);

                    if (dtTerminalDataType.Rows[0]["TransactionIdentifierBit"] != DBNull.Value && (Convert.ToString(dtTerminalDataType.Rows[0]["TransactionIdentifierBit"]) == "True"))
                    {
                        chk_TransIdentifier.Checked = true;

                        if (dtTerminalDataType.Rows[0]["RDBMS_TransactionIdentifier"] != DBNull.Value)
                            txt_RDBMSTransactionIdentifier.Text = Convert.ToString(dtTerminalDataType.Rows[0]["RDBMS_TransactionIdentifier"]);
                        if (dtTerminalDataType.Rows[0]["TransactionIdentifierValue"] != DBNull.Value)
                            txt_TIValue.Text = Convert.ToString(dtTerminalDataType.Rows[0]["TransactionIdentifierValue"]);
                    }
                    break;

                #endregion RDBMS

                #region MDB

                // MDB reuses the database text boxes; only the source columns are the MDB_* ones.
                case "MDB":
                    #region MDB

                    lblmancount.Text = "6";
                    if (dtTerminalDataType.Rows[0]["MDB_ReaderNo"] != DBNull.Value)
                        txtRDBMSReaderNo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["MDB_ReaderNo"]);

                    if (dtTerminalDataType.Rows[0]["MDB_CardNo"] != DBNull.Value)
                        txtRDBMSCardNo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["MDB_CardNo"]);

                    #endregion MDB

                    // This branch sets only the radio buttons and text. The enabled state and
                    // colours of the date/time boxes stay as the markup defines them until the
                    // first postback re-sync.
                    if (dtTerminalDataType.Rows[0]["MDB_DateTimeBit"] != DBNull.Value)
                    {
                        if (Convert.ToString(dtTerminalDataType.Rows[0]["MDB_DateTimeBit"]) == "True") // combined
                        {
                            rbtDateTime.Checked = true;
                            if (dtTerminalDataType.Rows[0]["MDB_DateTime"] != DBNull.Value)
                                txtRDBMSDateTime.Text = Convert.ToString(dtTerminalDataType.Rows[0]["MDB_DateTime"]);
                        }
                        else if (Convert.ToString(dtTerminalDataType.Rows[0]["MDB_DateTimeBit"]) == "False") // seperate
                        {
                            rbtDateTimeSeperate.Checked = true;
                            if (dtTerminalDataType.Rows[0]["MDB_Date"] != DBNull.Value && dtTerminalDataType.Rows[0]["MDB_Time"] != DBNull.Value)
                            {
                                txtRDBMSDate.Text = Convert.ToString(dtTerminalDataType.Rows[0]["MDB_Date"]);
                                txtRDBMSTime.Text = Convert.ToString(dtTerminalDataType.Rows[0]["MDB_Time"]);
                                if (Convert.ToString(dtTerminalDataType.Rows[0]["IsEncrypted"]) == "True")
                                {
                                    chkEncrypted.Checked = true;
                                }
                            }
                        }
                    }

                    if (dtTerminalDataType.Rows[0]["MDB_Type"] != DBNull.Value)
                        txtRDBMSType.Text = Convert.ToString(dtTerminalDataType.Rows[0]["MDB_Type"]);

                    if (dtTerminalDataType.Rows[0]["TransactionIdentifierBit"] != DBNull.Value && (Convert.ToString(dtTerminalDataType.Rows[0]["TransactionIdentifierBit"]) == "True"))
                    {
                        chk_TransIdentifier.Checked = true;

                        if (dtTerminalDataType.Rows[0]["MDB_TransactionIdentifier"] != DBNull.Value)
                            txt_RDBMSTransactionIdentifier.Text = Convert.ToString(dtTerminalDataType.Rows[0]["MDB_TransactionIdentifier"]);
                        if (dtTerminalDataType.Rows[0]["TransactionIdentifierValue"] != DBNull.Value)
                            txt_TIValue.Text = Convert.ToString(dtTerminalDataType.Rows[0]["TransactionIdentifierValue"]);
                    }
                    break;

                #endregion MDB

                default:
                    break;
            }

            // Only the file types named here reach the connection-string parsing. A PostgreSQL
            // record gets none of these boxes filled on load, including the table name, flag and
            // format boxes below.
            if (lblFileType.Text == "RDBMS" || lblFileType.Text == "MDB" || lblFileType.Text == "MariaDB")
            {
                string[] arrConnectionstring;
                char[] splitterRDBMS = { ';' };
                string strMDBConnectionStringType = "";
                string strConnectionStringValue = "";
                string strArrBackslashvalue = "";
                if (dtTerminalDataType.Rows[0]["ConnectionString"] != DBNull.Value)
                {
                    strMDBConnectionStringType = "";
                    strConnectionStringValue = Convert.ToString(dtTerminalDataType.Rows[0]["ConnectionString"]);
                    // A stored string that splits into more than one part on ';' is shown as is. A
                    // single part is taken to be encrypted and decrypted first. For example,
                    // "Provider=P;Data Source=s;" splits into three parts and is used unchanged.
                    if (strConnectionStringValue != "")
                    {
                        arrConnectionstring = strConnectionStringValue.Split(splitterRDBMS);
                        if (arrConnectionstring.Length > 1)
                        {
                            txtConnectionString.Text = Convert.ToString(dtTerminalDataType.Rows[0]["ConnectionString"]);
                        }
                        else
                        {
                            txtConnectionString.Text = Encryption.Decrypt(Convert.ToString(dtTerminalDataType.Rows[0]["ConnectionString"]), "");
                        }
                    }
                    strMDBConnectionStringType = "";
                    strArrBackslashvalue = "";

                    // The split positions match the order btnModify_Click writes: Provider, Data
                    // Source, Initial Catalog, User Id, pwd. For "Provider=SQLOLEDB.1;Data
                    // Source=srv;Initial Catalog=db;User Id=u;pwd=p;" part 1 gives "srv", part 2
                    // "db", part 3 "u" and part 4 "p".
                    if (Convert.ToString(lblFileType.Text) == "RDBMS" || Convert.ToString(lblFileType.Text) == "MariaDB")
                    {
                        strMDBConnectionStringType = splitstring(';', txtConnectionString.Text, 1);
                        // Only the text between the first and second '=' is kept, so a value
                        // containing '=' is cut short; a password "a=b" comes back as "a".
                        strArrBackslashvalue = splitstring('=', strMDBConnectionStringType, 1);
                        txtServerName.Text = strArrBackslashvalue;

                        strMDBConnectionStringType = "";
                        strArrBackslashvalue = "";
                        strMDBConnectionStringType = splitstring(';', txtConnectionString.Text, 2);
                        strArrBackslashvalue = splitstring('=', strMDBConnectionStringType, 1);
                        txtDBName.Text = strArrBackslashvalue;

                        strMDBConnectionStringType = "";
                        strArrBackslashvalue = "";
                        strMDBConnectionStringType = splitstring(';', txtConnectionString.Text, 3);
                        strArrBackslashvalue = splitstring('=', strMDBConnectionStringType, 1);
                        txtDBUserName.Text = strArrBackslashvalue;

                        strMDBConnectionStringType = "";
                        strArrBackslashvalue = "";
                        strMDBConnectionStringType = splitstring(';', txtConnectionString.Text, 4);
                        strArrBackslashvalue = splitstring('=', strMDBConnectionStringType, 1);
                        // The password is put into the rendered value attribute as well as Text,
                        // so the stored password appears in the box when the page first renders.
                        txtDBPassword.Attributes["value"] = strArrBackslashvalue;
                        txtDBPassword.Attributes.Add("value", strArrBackslashvalue);
                        txtDBPassword.Text = strArrBackslashvalue;
                    }
                    else
                    {
                        // The MDB positions follow the string built from the
                        // MDBConnectionString1..3 settings. Part 1 is the data source only if the
                        // first setting holds exactly one ';' before the data source key, e.g.
                        // "Provider=P;Data Source=".
                        strMDBConnectionStringType = splitstring(';', Convert.ToString(txtConnectionString.Text), 1);
                        strArrBackslashvalue = splitstring('=', strMDBConnectionStringType, 1);
                        txtMDBDataSource.Text = strArrBackslashvalue;

                        strMDBConnectionStringType = "";
                        strArrBackslashvalue = "";
                        strMDBConnectionStringType = splitstring(';', Convert.ToString(txtConnectionString.Text), 2);
                        strArrBackslashvalue = splitstring('=', strMDBConnectionStringType, 1);
                        txtMDBUserName.Text = strArrBackslashvalue;

                        strMDBConnectionStringType = "";
                        strArrBackslashvalue = "";
                        strMDBConnectionStringType = splitstring(';', Convert.ToString(txtConnectionString.Text), 3);
                        strArrBackslashvalue = splitstring('=', strMDBConnectionStringType, 1);
                        txtMDBPassword.Text = strArrBackslashvalue;
                    }
                }
                // Table name, flag column and all three format boxes are shared by the server and
                // MDB types, so they are filled once here after the type branch.
                if (dtTerminalDataType.Rows[0]["TableName"] != DBNull.Value)
                    txtTableName.Text = Convert.ToString(dtTerminalDataType.Rows[0]["TableName"]);

                if (dtTerminalDataType.Rows[0]["RDBMS_MDB_Flag"] != DBNull.Value)
                    txt_FlagField.Text = Convert.ToString(dtTerminalDataType.Rows[0]["RDBMS_MDB_Flag"]);
                if (dtTerminalDataType.Rows[0]["DateTimeFormat"] != DBNull.Value)
                    txt_RDBMSDateTimeFormat.Text = Convert.ToString(dtTerminalDataType.Rows[0]["DateTimeFormat"]);

                if (dtTerminalDataType.Rows[0]["DateFormat"] != DBNull.Value)
                    txt_RDBMSDateFormat.Text = Convert.ToString(dtTerminalDataType.Rows[0]["DateFormat"]);
                if (dtTerminalDataType.Rows[0]["TimeFormat"] != DBNull.Value)
                    txt_RDBMSTimeFormat.Text = Convert.ToString(dtTerminalDataType.Rows[0]["TimeFormat"]);
                if (dtTerminalDataType.Rows[0]["IsEmployeeId"] != DBNull.Value && (Convert.ToString(dtTerminalDataType.Rows[0]["IsEmployeeId"]) == "True"))
                {
                    chk_EmployeeId3.Checked = true;
                }
            }
        }
    }
    /// <summary>
    /// Splits the text in sptChr on the character chrStr and returns the piece at index sptCount.
    /// Empty text returns an empty string, but an index past the last piece throws
    /// IndexOutOfRangeException. For example, ('=', "Data Source=srv", 1) gives "srv", while ('=',
    /// "abc", 1) throws.
    /// </summary>
    protected string splitstring(char chrStr, string sptChr, int sptCount)
    {
        char[] splitter = { chrStr };
        string colvalue = "";
        if (sptChr != "")
        {
            string[] arrvalue = sptChr.Split(splitter);
            colvalue = "";
            colvalue = arrvalue[sptCount];
        }
        return colvalue;
    }

    /// <summary>
    /// Rebuilds the field dropdowns whenever the field count changes on a postback. Every list is
    /// cleared, so earlier selections reset to "-Select-".
    /// </summary>
    protected void txtNumberOfFields_TextChanged(object sender, EventArgs e)                  // Add items to the dropdownlists
    {
        FillDropDownLists();
    }

    /// <summary>
    /// Empties all seven delimiter dropdowns and adds "-Select-" at index 0, then Field1 to FieldN,
    /// where N is the count box. A count of 3 gives "-Select-", Field1, Field2 and Field3. Zero or
    /// a negative count leaves only the placeholder, and a blank or non-numeric count throws
    /// FormatException. Each item's value equals its text, so SelectedValue "Field2" matches.
    /// </summary>
    public void FillDropDownLists()
    {
        ddlReaderNo.Items.Clear();
        ddlCardNo.Items.Clear();
        ddlDate.Items.Clear();
        ddlTime.Items.Clear();
        ddlDateTime.Items.Clear();
        ddlType.Items.Clear();
        ddlTransactionIdentifier.Items.Clear();

        ddlReaderNo.Items.Add("-Select-");
        ddlCardNo.Items.Add("-Select-");
        ddlDate.Items.Add("-Select-");
        ddlTime.Items.Add("-Select-");
        ddlDateTime.Items.Add("-Select-");
        ddlType.Items.Add("-Select-");
        ddlTransactionIdentifier.Items.Add("-Select-");

        for (int i = 1; i <= Convert.ToInt16(txtNumberOfFields.Text); i++)
        {
            ddlReaderNo.Items.Add("Field" + i);
            ddlCardNo.Items.Add("Field" + i);
            ddlDate.Items.Add("Field" + i);
            ddlTime.Items.Add("Field" + i);
            ddlDateTime.Items.Add("Field" + i);
            ddlType.Items.Add("Field" + i);
            ddlTransactionIdentifier.Items.Add("Field" + i);
        }
    }

    /// <summary>
    /// Leaves without saving; nothing typed on this page is kept.
    /// </summary>
    protected void btnCancel_Click(object sender, EventArgs e)                // return to the master Terminal Datatype page
    {
        Response.Redirect("TA_UI_Master_TerminalDatatype.aspx");
    }

    /// <summary>
    /// Runs on every request, postbacks included, so labels always show the session's language. A
    /// key missing from the resources gives null and the control renders with no text.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        //Header
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);

        //General Infomation
        lbl_Rawformat.Text = rm.GetString("TerminalDataType_RawDataFormat", ci);
        lbl_Filetype.Text = rm.GetString("TerminalDataType_FileType", ci);

        //Delimiter
        lbl_FileSourcePath1.Text = rm.GetString("TerminalDataType_File_Src_Path", ci);
        lbl_FileBackupPath1.Text = rm.GetString("TerminalDataType_File_Backup_Path", ci);
        lbl_DelBackupType.Text = rm.GetString("TerminalDataType_BackupType", ci);
        rbt_DelMove.Text = rm.GetString("rbtn_TerminalDataType_Move", ci);
        rbt_DelRename.Text = rm.GetString("rbtn_TerminalDataType_Rename", ci);
        lbl_NumberofFields.Text = rm.GetString("TerminalDataType_No_Of_Fields", ci);
        lbl_Delimiter.Text = rm.GetString("TerminalDataType_Delimiter", ci);
        lbl_StringEnclosedBy.Text = rm.GetString("TerminalDataType_Str_Enclosed_By", ci);
        lbl_OurFormat1.Text = rm.GetString("TerminalDataType_OurFormat", ci);
        lbl_RawFileFields1.Text = rm.GetString("TerminalDataType_RawFileFields", ci);

        lbl_ReaderNo1.Text = rm.GetString("TerminalDataType_Reader_No", ci);
        lbl_CardNo1.Text = rm.GetString("TerminalDataType_Card_No", ci);
        // Each section has its own label controls, so the same resource key is assigned several
        // times, once per section.
        chk_EmployeeId1.Text = rm.GetString("email_EmployeeId", ci);
        lbl_DateandTime1.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
        lbl_DateandTime2.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
        lbl_Date1.Text = rm.GetString("Reports_Date", ci);
        lbl_Time1.Text = rm.GetString("TerminalDataType_Time", ci);
        lbl_DelDateTimeFormat.Text = rm.GetString("TerminalDataType_DateTimeFormat", ci);
        lbl_DelDateFormat.Text = rm.GetString("DateandTimeFormat_DateFormat", ci);
        lbl_DelTimeFormat.Text = rm.GetString("DateandTimeFormat_TimeFormat", ci);
        lbl_Type1.Text = rm.GetString("PunchTypes_PunchTypes", ci);
        lbl_TransactionIdentifier1.Text = rm.GetString("TerminalDataType_TransactionIdentifier", ci);
        lblDel_TIValue.Text = rm.GetString("TerminalDataType_TransactionIdentifier_Value", ci);

        //Fixed Length
        lbl_FileSourcePath2.Text = rm.GetString("TerminalDataType_File_Src_Path", ci);
        lbl_FileBackupPath2.Text = rm.GetString("TerminalDataType_File_Backup_Path", ci);
        lbl_FLBackupType.Text = rm.GetString("TerminalDataType_BackupType", ci);
        rbt_FLMove.Text = rm.GetString("rbtn_TerminalDataType_Move", ci);
        rbt_FLRename.Text = rm.GetString("rbtn_TerminalDataType_Rename", ci);
        lbl_OurFormat2.Text = rm.GetString("TerminalDataType_OurFormat", ci);
        lbl_RawFileFields2.Text = rm.GetString("TerminalDataType_RawFileFields", ci);

        lbl_ReaderNo2.Text = rm.GetString("TerminalDataType_Reader_No", ci);
        lbl_CardNo2.Text = rm.GetString("TerminalDataType_Card_No", ci);
        chk_EmployeeId2.Text = rm.GetString("email_EmployeeId", ci);
        lbl_Date2.Text = rm.GetString("Reports_Date", ci);
        lbl_Time2.Text = rm.GetString("TerminalDataType_Time", ci);
        lbl_DateandTime3.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
        lbl_FLDateTimeFormat.Text = rm.GetString("TerminalDataType_DateTimeFormat", ci);
        lbl_FLDateFormat.Text = rm.GetString("DateandTimeFormat_DateFormat", ci);
        lbl_FLTimeFormat.Text = rm.GetString("DateandTimeFormat_TimeFormat", ci);
        lbl_Type2.Text = rm.GetString("PunchTypes_PunchTypes", ci);
        chk_FLTransIdentifier.Text = rm.GetString("TerminalDataType_TransactionIdentifier", ci);
        lblFL_TIValue.Text = rm.GetString("TerminalDataType_TransactionIdentifier_Value", ci);

        //From and To strings
        lbl_From1.Text = rm.GetString("email_FromDate", ci);
        lbl_From2.Text = rm.GetString("email_FromDate", ci);
        lbl_From3.Text = rm.GetString("email_FromDate", ci);
        lbl_From4.Text = rm.GetString("email_FromDate", ci);
        lbl_From5.Text = rm.GetString("email_FromDate", ci);
        lbl_From6.Text = rm.GetString("email_FromDate", ci);
        lbl_From7.Text = rm.GetString("email_FromDate", ci);
        lbl_To1.Text = rm.GetString("email_ToDate", ci);
        lbl_To2.Text = rm.GetString("email_ToDate", ci);
        lbl_To3.Text = rm.GetString("email_ToDate", ci);
        lbl_To4.Text = rm.GetString("email_ToDate", ci);
        lbl_To5.Text = rm.GetString("email_ToDate", ci);
        lbl_To6.Text = rm.GetString("email_ToDate", ci);
        lbl_To7.Text = rm.GetString("email_ToDate", ci);

        //RDBMS - MDB
        lbl_ConStr.Text = rm.GetString("lbl_ConnectionFilePath", ci);
        lbl_ConStr1.Text = rm.GetString("lbl_ConnectionFilePath", ci);
        lbl_ConnectionString.Text = rm.GetString("TerminalDataType_Con_string", ci);
        lbl_TableName.Text = rm.GetString("TerminalDataType_Table_Name", ci);

        lbl_OurFormat3.Text = rm.GetString("TerminalDataType_OurFormat", ci);
        lbl_RawFileFields3.Text = rm.GetString("TerminalDataType_RawFileFields", ci);

        lbl_ReaderNo3.Text = rm.GetString("TerminalDataType_Reader_No", ci);
        lbl_CardNo3.Text = rm.GetString("TerminalDataType_Card_No", ci);
        chk_EmployeeId3.Text = rm.GetString("email_EmployeeId", ci);
        lbl_DateandTime4.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
        lbl_DateandTime5.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
        lbl_Type3.Text = rm.GetString("PunchTypes_PunchTypes", ci);
        lbl_TransactionIdentifier3.Text = rm.GetString("TerminalDataType_TransactionIdentifier", ci);
        lbl_TIValue.Text = rm.GetString("TerminalDataType_TransactionIdentifier_Value", ci);
        lbl_FlagField.Text = rm.GetString("TerminalDatatype_FlagField", ci);
        lbl_Date3.Text = rm.GetString("Reports_Date", ci);
        lbl_Time3.Text = rm.GetString("TerminalDataType_Time", ci);
        lbl_RDBMSDateTimeFormat.Text = rm.GetString("TerminalDataType_DateTimeFormat", ci);
        lbl_RDBMSDateFormat.Text = rm.GetString("DateandTimeFormat_DateFormat", ci);
        lbl_RDBMSTimeFormat.Text = rm.GetString("DateandTimeFormat_TimeFormat", ci);

        //RadioButtons
        rbtDateTime.Text = rm.GetString("DateTimeCombine", ci);
        rbtDateTimeSeperate.Text = rm.GetString("DateTimeSeparate", ci);

        rbtDelDateTime.Text = rm.GetString("DateTimeCombine", ci);
        rbtDelDateTimeSeperate.Text = rm.GetString("DateTimeSeparate", ci);

        rbtFLDateTime.Text = rm.GetString("DateTimeCombine", ci);
        rbtFLDateTimeSeperate.Text = rm.GetString("DateTimeSeparate", ci);

        lblDelimiterDateTimeSeparate.Text = rm.GetString("DateTimeSeparate", ci);
        lblDelimiterDateTimeCombine.Text = rm.GetString("DateTimeCombine", ci);
        lblFixedLengthDateTimeCombine.Text = rm.GetString("DateTimeCombine", ci);
        lblDBMSDateTimeCombine.Text = rm.GetString("DateTimeCombine", ci);
        lblDBMSDateTimeSeparate.Text = rm.GetString("DateTimeSeparate", ci);

        lbl_HeaderTerminalDatatype.Text = rm.GetString("Masters_Terminal_TerminalDataType", ci);
        // The two non-breaking spaces put a gap before the button text; they are emitted as HTML
        // entities, so the button must render its text as HTML.
        btnModify.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Modify", ci);
        btnCancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lbl_BrandType.Text = rm.GetString("BrandType", ci);
        chkEncrypted.Text = rm.GetString("Encrypt", ci);

        lbl_DBServerName.Text = rm.GetString("Server_Name", ci);
        lbl_DBDatabaseName.Text = rm.GetString("DBDatabaseName", ci);
        lbl_DBUserName.Text = rm.GetString("DBUserID", ci);
        lbl_DBPassword.Text = rm.GetString("Caption_Password", ci);
        lbl_MDBDataSource.Text = rm.GetString("MDBDataSource", ci);
        lbl_MDBUserName.Text = rm.GetString("DBUserID", ci);
        lbl_MDBPassword.Text = rm.GetString("Caption_Password", ci);
        lblTerminalType.Text = rm.GetString("lbl_IsFreeScandevice", ci);
        rb_Yes.Text = rm.GetString("ShiftSetting_Yes", ci);
        rb_No.Text = rm.GetString("ShiftSetting_No", ci);
        chk_TransIdentifier.Text = rm.GetString("TerminalDataType_TransactionIdentifier", ci);
    }

    #region Check User Rights

    /// <summary>
    /// Asks for the modify privilege of the session's user group. A missing group id converts to 0.
    /// When the first table has no rows the user is redirected, and since Redirect ends the
    /// response, nothing after UserRights runs.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(10, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");

        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    #endregion

    /// <summary>
    /// Checks the combined date-time setup for an OLE DB source. It opens the connection and,
    /// unless the brand label is one of the two excluded values, looks up the table and then each
    /// named column in order: reader, card, date-time, punch type, then the identifier (only when
    /// its box is checked) and the flag (unless it is "NoFlag"). The first failure shows a message,
    /// focuses that box and returns false; success returns true.
    /// </summary>
    private bool Validate_ConnectionString_Database_Table_Fields(string connectionString, string tableName, string readerNo, string cardNo, string dateTime, string punchType, string transactionIdentifier, string flag)
    {
        #region Validate RDBMS ConnectionString

        string abc = connectionString;
        string[] values = abc.Split(';');
        string tVal = "Initial Catalog";
        tVal = tVal.ToUpper();
        string StrDBName = string.Empty;
        string Tval = string.Empty;

        for (int i = 0; i < values.Length - 1; i++)
        {
            string[] str2 = values[i].Split('=');
            string tVal2 = Convert.ToString(str2[0]);
            tVal2 = tVal2.ToUpper();

            if (tVal == tVal2)
            {
               string  strdbn1 = Convert.ToString(str2[1]);               
            }
            else
            {
                StrDBName = StrDBName + Convert.ToString(values[i]) + ";";
            }
        }

        string strServerConString = connectionString;
        OleDbConnection essl_con;

        try
        {
            #region set MDB connection string as per the given values and check connection
            /* ESSL Connection string*/
            essl_con = new OleDbConnection(strServerConString);
            // Open throws for a malformed string or an unreachable server; that lands in the
            // catch, which shows the exception text and returns false.
            essl_con.Open();
            #endregion

            /* ESSL Connection check*/
            if (essl_con.State != ConnectionState.Open)
            {
               Message(rm.GetString("Alert_InvalidConnectionStringPleaseverify", ci));
               txtConnectionString.Focus();
                return false;
            }
        }
        catch (System.Exception ex)
        {
            Message(ex.Message);
            txtConnectionString.Focus();
            return false;
        }

        #region databasename based validations

        // For the two excluded brand labels the method returns true once the connection opens,
        // without checking table or columns.
        if (Convert.ToString(lblBrandType.Text) != "ESSL" && Convert.ToString(lblBrandType.Text) != "Suprema-Biostar 2")
        {
            string strsql = string.Empty;
            string colname = string.Empty;
            // Looks the table up in the SQL Server sysobjects catalog as a user table. OLE DB
            // binds '?' markers by position and ignores parameter names, so the single added
            // parameter fills the only marker.
            string mytblid = "select id, name from sysobjects where xtype='U' and type='U' and name = ?";
            OleDbCommand eSSELValideCmd = new OleDbCommand(mytblid, essl_con);
            eSSELValideCmd.Parameters.AddWithValue("@name", tableName);
            // ExecuteScalar returns the first column of the first row, here the table id. No match
            // returns null, which Convert.ToInt32 turns into 0, the not-found case.
            int valtblid = Convert.ToInt32(eSSELValideCmd.ExecuteScalar());
            if (valtblid == 0)
            {
                Message(rm.GetString("Alert_SpecifiedTableNameisnotcorrectPleaseverify", ci));
                txtTableName.Focus();
                essl_con.Close();
                return false;
            }
            // The integer table id from the previous query goes into the SQL text; the column name
            // is still bound as a parameter.
            strsql = "select name from syscolumns where id = " + valtblid + " and name=?";
            eSSELValideCmd = new OleDbCommand(strsql, essl_con);
            eSSELValideCmd.Parameters.AddWithValue("@name", readerNo);
            // A column not found gives null, which Convert.ToString turns into an empty string;
            // that is what the check below tests.
            colname = Convert.ToString(eSSELValideCmd.ExecuteScalar());
            if (colname == string.Empty)
            {
                Message(rm.GetString("Alert_SpecifiedReaderNoisnotcorrectPleaseverify", ci));
                txtRDBMSReaderNo.Focus();
                essl_con.Close();
                return false;
            }
            else
            {
                strsql = "select name from syscolumns where id = " + valtblid + " and name=?";
                eSSELValideCmd = new OleDbCommand(strsql, essl_con);
                eSSELValideCmd.Parameters.AddWithValue("@name", cardNo);
                colname = Convert.ToString(eSSELValideCmd.ExecuteScalar());
                if (colname == string.Empty)
                {
                    Message(rm.GetString("Alert_SpecifiedCardNoisnotcorrectPleaseverify", ci));
                    txtRDBMSCardNo.Focus();
                    essl_con.Close();
                    return false;
                }
            }

            strsql = "select name from syscolumns where id = " + valtblid + " and name=?";
            eSSELValideCmd = new OleDbCommand(strsql, essl_con);
            eSSELValideCmd.Parameters.AddWithValue("@name", dateTime);
            colname = Convert.ToString(eSSELValideCmd.ExecuteScalar());
            if (colname == string.Empty)
            {
                Message(rm.GetString("Alert_SpecifiedinputisnotcorrectPleaseverify", ci));
                txtRDBMSDateTime.Focus();
                essl_con.Close();
                return false;
            }

            strsql = "select name from syscolumns where id = " + valtblid + " and name=?";
            eSSELValideCmd = new OleDbCommand(strsql, essl_con);
            eSSELValideCmd.Parameters.AddWithValue("@name", punchType);
            colname = Convert.ToString(eSSELValideCmd.ExecuteScalar());
            if (colname == string.Empty)
            {
                Message(rm.GetString("Alert_SpecifiedPunchTypeisnotcorrectPleaseverify", ci));
                txtRDBMSType.Focus();
                essl_con.Close();
                return false;
            }


            #region TransactionIdentifier Validations

            // The identifier column is checked only when its box is ticked, matching
            // btnModify_Click, which sends an empty name otherwise.
            if (chk_TransIdentifier.Checked)
            {
                strsql = "select name from syscolumns where id = " + valtblid + " and name=?";
                eSSELValideCmd = new OleDbCommand(strsql, essl_con);
                eSSELValideCmd.Parameters.AddWithValue("@name", transactionIdentifier);
                colname = Convert.ToString(eSSELValideCmd.ExecuteScalar());
                if (colname == string.Empty)
                {
                    Message(rm.GetString("Alert_SpecifiedTransactionIdentifierisnotcorrectPleaseverify", ci));
                    txt_RDBMSTransactionIdentifier.Focus();
                    essl_con.Close();
                    return false;
                }
            }
            #endregion TransactionIdentifier Validations

            #region Flag Validations

            // The literal "NoFlag" skips the flag lookup. Any other value, including an empty one,
            // must name an existing column.
            if (flag != ("NoFlag"))
            {
                strsql = "select name from syscolumns where id = " + valtblid + " and name=?";
                eSSELValideCmd = new OleDbCommand(strsql, essl_con);
                eSSELValideCmd.Parameters.AddWithValue("@name", flag);
                colname = Convert.ToString(eSSELValideCmd.ExecuteScalar());
                if (colname == string.Empty)
                {
                    Message(rm.GetString("Alert_SpecifiedFlagisnotcorrectPleaseverify", ci));
                    txt_FlagField.Focus();
                    essl_con.Close();
                    return false;
                }
            }
            #endregion Flag Validations

            // close the connection
            essl_con.Close();
        }
        #endregion databasename based validations

        return true;
        #endregion Validate RDBMS ConnectionString
    }

    /// <summary>
    /// Overload for separate date and time columns, chosen by its extra parameter. It differs from
    /// the combined one in two ways. For the two brand labels tested below, it first runs that
    /// brand's trigger/table SQL script on the target database. Its column checks then run for
    /// every brand, covering date and time instead of one date-time column.
    /// </summary>
    private bool Validate_ConnectionString_Database_Table_Fields(string connectionString, string tableName, string readerNo, string cardNo, string date, string time, string punchType, string transactionIdentifier, string flag)
    {
        #region Validate RDBMS ConnectionString

        string abc = connectionString;
        string[] values = abc.Split(';');
        string tVal = "Initial Catalog";
        tVal = tVal.ToUpper();
        string StrDBName = string.Empty;
        string Tval = string.Empty;

        for (int i = 0; i < values.Length - 1; i++)
        {
            string[] str2 = values[i].Split('=');
            string tVal2 = Convert.ToString(str2[0]);
            tVal2 = tVal2.ToUpper();

            if (tVal == tVal2)
            {
                string strdbn1 = Convert.ToString(str2[1]);
            }
            else
            {
                StrDBName = StrDBName + Convert.ToString(values[i]) + ";";
            }
        }

        string strServerConString = connectionString;
        OleDbConnection essl_con;

        try
        {
            #region set MDB connection string as per the given values and check connection
            /* ESSL Connection string*/
            essl_con = new OleDbConnection(strServerConString);
            essl_con.Open();
            #endregion

            /* ESSL Connection check*/
            if (essl_con.State != ConnectionState.Open)
            {
                Message(rm.GetString("Alert_InvalidConnectionStringPleaseverify", ci));
                txtConnectionString.Focus();
                return false;
            }
        }
        catch (System.Exception ex)
        {
            Message(ex.Message);
            txtConnectionString.Focus();
            return false;
        }
        #region Triggers and Tables
        // Scripts are resolved with Server.MapPath, so they must sit next to this page. A missing
        // file skips script execution silently and validation continues.
        if (Convert.ToString(lblBrandType.Text) == "Suprema")
        {
            if(File.Exists(Server.MapPath("BioStar_TriggerTableCreation.sql")))
            {
                using (StreamReader reader = new StreamReader(Server.MapPath("BioStar_TriggerTableCreation.sql")))
                {
                    // Splits the script into batches at lines that read "GO" once trimmed,
                    // ignoring case. The GO line itself is dropped and each batch is sent on its
                    // own. For example, "CREATE TABLE ...", "go", "CREATE TRIGGER ..." becomes two
                    // batches. Two GO lines in a row send an empty batch.
                    while (!reader.EndOfStream)
                    {
                        // Read next set of lines until GO statement
                        var builder = new System.Text.StringBuilder();
                        while (!reader.EndOfStream)
                        {
                            var line = reader.ReadLine();
                            if (line != null && line.ToUpper().Trim().Equals("GO"))
                            {
                                break;
                            }

                            builder.AppendLine(line);
                        }
                        // Execute built query if it is available
                        objTerminalDatatype.ExecuteTriggerAndTableScript(Convert.ToString(builder), strServerConString);
                    }
                }
            }
        }
        else if ((Convert.ToString(lblBrandType.Text) == "Suprema-Biostar 2"))
        {
            if(File.Exists(Server.MapPath("BioStar2_TriggerTableCreation.sql")))
            {
                using (StreamReader reader = new StreamReader(Server.MapPath("BioStar2_TriggerTableCreation.sql")))
                {
                    while (!reader.EndOfStream)
                    {
                        // Read next set of lines until GO statement
                        var builder = new System.Text.StringBuilder();
                        while (!reader.EndOfStream)
                        {
                            var line = reader.ReadLine();
                            if (line != null && line.ToUpper().Trim().Equals("GO"))
                            {
                                break;
                            }

                            builder.AppendLine(line);
                        }
                        // Execute built query if it is available
                        objTerminalDatatype.ExecuteTriggerAndTableScript(Convert.ToString(builder), strServerConString);
                    }
                }
            }
        }
        #endregion
        #region databasename based validations

        // From here on the checks mirror the combined overload, but they run for every brand and
        // check the separate date and time columns.
        string strsql = string.Empty;
        string colname = string.Empty;
        string mytblid = "select id, name from sysobjects where xtype='U' and type='U' and name = ?";
        OleDbCommand eSSELValideCmd = new OleDbCommand(mytblid, essl_con);
        eSSELValideCmd.Parameters.AddWithValue("@name", tableName);
        int valtblid = Convert.ToInt32(eSSELValideCmd.ExecuteScalar());
        if (valtblid == 0)
        {
            Message(rm.GetString("Alert_SpecifiedTableNameisnotcorrectPleaseverify", ci));
            txtTableName.Focus();
            essl_con.Close();
            return false;
        }
        strsql = "select name from syscolumns where id = " + valtblid + " and name=?";
        eSSELValideCmd = new OleDbCommand(strsql, essl_con);
        eSSELValideCmd.Parameters.AddWithValue("@name", readerNo);
        colname = Convert.ToString(eSSELValideCmd.ExecuteScalar());
        if (colname == string.Empty)
        {
            Message(rm.GetString("Alert_SpecifiedReaderNoisnotcorrectPleaseverify", ci));
            txtRDBMSReaderNo.Focus();
            essl_con.Close();
            return false;
        }
        else
        {
            strsql = "select name from syscolumns where id = " + valtblid + " and name=?";
            eSSELValideCmd = new OleDbCommand(strsql, essl_con);
            eSSELValideCmd.Parameters.AddWithValue("@name", cardNo);
            colname = Convert.ToString(eSSELValideCmd.ExecuteScalar());
            if (colname == string.Empty)
            {
                Message(rm.GetString("Alert_SpecifiedCardNoisnotcorrectPleaseverify", ci));
                txtRDBMSCardNo.Focus();
                essl_con.Close();
                return false;
            }
        }

        // A date or time column not found shows the same generic message but focuses the box that
        // failed.
        strsql = "select name from syscolumns where id = " + valtblid + " and name=?";
        eSSELValideCmd = new OleDbCommand(strsql, essl_con);
        eSSELValideCmd.Parameters.AddWithValue("@name", date);
        colname = Convert.ToString(eSSELValideCmd.ExecuteScalar());
        if (colname == string.Empty)
        {
            Message(rm.GetString("Alert_SpecifiedinputisnotcorrectPleaseverify", ci));
            txtRDBMSDate.Focus();
            essl_con.Close();
            return false;
        }

        strsql = "select name from syscolumns where id = " + valtblid + " and name=?";
        eSSELValideCmd = new OleDbCommand(strsql, essl_con);
        eSSELValideCmd.Parameters.AddWithValue("@name", time);
        colname = Convert.ToString(eSSELValideCmd.ExecuteScalar());
        if (colname == string.Empty)
        {
            Message(rm.GetString("Alert_SpecifiedinputisnotcorrectPleaseverify", ci));
            txtRDBMSTime.Focus();
            essl_con.Close();
            return false;
        }

        strsql = "select name from syscolumns where id = " + valtblid + " and name=?";
        eSSELValideCmd = new OleDbCommand(strsql, essl_con);
        eSSELValideCmd.Parameters.AddWithValue("@name", punchType);
        colname = Convert.ToString(eSSELValideCmd.ExecuteScalar());
        if (colname == string.Empty)
        {
            Message(rm.GetString("Alert_SpecifiedPunchTypeisnotcorrectPleaseverify", ci));
            txtRDBMSType.Focus();
            essl_con.Close();
            return false;
        }


        #region TransactionIdentifier Validations

        if (chk_TransIdentifier.Checked)
        {
            strsql = "select name from syscolumns where id = " + valtblid + " and name=?";
            eSSELValideCmd = new OleDbCommand(strsql, essl_con);
            eSSELValideCmd.Parameters.AddWithValue("@name", transactionIdentifier);
            colname = Convert.ToString(eSSELValideCmd.ExecuteScalar());
            if (colname == string.Empty)
            {
                Message(rm.GetString("Alert_SpecifiedTransactionIdentifierisnotcorrectPleaseverify", ci));
                txt_RDBMSTransactionIdentifier.Focus();
                essl_con.Close();
                return false;
            }
        }
        #endregion TransactionIdentifier Validations

        #region Flag Validations

        // The same "NoFlag" rule as the combined overload: that literal skips the check, anything
        // else must be a real column.
        if (flag != ("NoFlag"))
        {
        strsql = "select name from syscolumns where id = " + valtblid + " and name=?";
        eSSELValideCmd = new OleDbCommand(strsql, essl_con);
        eSSELValideCmd.Parameters.AddWithValue("@name", flag);
        colname = Convert.ToString(eSSELValideCmd.ExecuteScalar());
        if (colname == string.Empty)
        {
            Message(rm.GetString("Alert_SpecifiedFlagisnotcorrectPleaseverify", ci));
            txt_FlagField.Focus();
            essl_con.Close();
            return false;
        }
        }
        #endregion Flag Validations

        // close the connection
        essl_con.Close();
        #endregion databasename based validations

        return true;
        #endregion Validate RDBMS ConnectionString
    }

    /// <summary>
    /// Saves the edited record. It reads only the controls of the record's file type. For file
    /// types it checks that both folders exist; for server types it builds and checks the
    /// connection. It then runs the duplicate check and the update, and on success alerts and sends
    /// the browser back to the list page. Every early return leaves the record unchanged, with a
    /// message already shown.
    /// </summary>
    protected void btnModify_Click(object sender, EventArgs e)
    {
        #region Declarations

        string FLSourcePath = "";
        string FLBackupPath = "";
        string FLBackupType = "";
        int FLNoOfFields = 0;
        string FLDelimiter = "";
        string FLStringEnclosedBy = "";
        string FLReaderNo = "";
        string FLCardNo = "";
        // The DateTimebit variables start at 2 and become 1 (combined) or 0 (separate) only when a
        // radio is checked, so 2 is saved when neither is.
        int FLDateTimebit = 2;
        string FLDate = "";
        string FLTime = "";
        string FLDateTime = "";
        string FLType = "";
        string FLTransactionIdentifier = "";
        int FLReaderNoFrom = 0;
        int FLReaderNoTo = 0;
        int FLCardNoFrom = 0;
        int FLCardNoTo = 0;
        int FLDateTimeBit = 2;

        int FLDateFrom = 0;
        int FLDateTo = 0;
        int FLTimeFrom = 0;
        int FLTimeTo = 0;
        int FLDateTimeFrom = 0;
        int FLDateTimeTo = 0;
        int FLTypeFrom = 0;
        int FLTypeTo = 0;
        int FLTransactionIdentifierFrom = 0;
        int FLTransactionIdentifierTo = 0;
        int RDBMSDateTimebit = 2;
        int MDBDateTimebit = 2;
        int RDBMSIsEncryptedBit = 0;
        // Set to 1 when the Employee Id box of the active section is checked; saved so the card
        // value is read as an employee id.
        int gIsEmployeeId = 0;
        // Despite its name this comes from the Yes/No pair loaded from IsFreeScan, so it carries
        // the free-scan choice to the update.
        int ModifyIsActiveBit = 0;

        string RDBMS_mdb_TableName = "";
        string mdb_ReaderNo = "";
        string mdb_CardNo = "";
        string mdb_Date = "";
        string mdb_Time = "";
        string MDB_DateTime = "";
        string mdb_Type = "";
        string mdb_TransactionIdentifier = "";
        string RDBMS_mdb_ReaderNo = "";
        string RDBMS_mdb_CardNo = "";
        string RDBMS_mdb_Date = "";
        string RDBMS_mdb_Time = "";
        string RDBMS_DateTime = "";
        string RDBMS_mdb_Type = "";
        string RDBMS_mdb_TransactionIdentifier = "";
        string RDBMS_mdb_Flag = "";

        #region New Variables

        int DelTIBit = 0;

        string DelTIValue = "";

        string DelDateTimeFormat = "";
        string FLDateFormat = "";
        string FLTimeFormat = "";
        #endregion

        // Raw data format and file type come from labels filled on load, so neither can be changed
        // on this page.
        string RawDataFormat = lblRawDataFormat.Text;
        string FileType = lblFileType.Text;
        string RDBMS_MDB_ConnectionString = "";

        #endregion Declarations

        switch (Convert.ToString(FileType))
        {
            #region Delimiter

            case "Delimiter":

                FLSourcePath = txtDelimiterSourePath.Text;
                FLBackupPath = txtDelimiterBackupPath.Text;

                // Directory.Exists runs on the web server, and returns false for an empty path or
                // one the process cannot reach, so both folders must be visible to the server
                // account.
                if (!Directory.Exists((FLSourcePath)))
                {
                    Message(rm.GetString("Alert_InvalidFileSourcePath", ci));
                    return;
                }
                if (!Directory.Exists((FLBackupPath)))
                {
                    Message(rm.GetString("Alert_InvalidFileBackupPath", ci));
                    return;
                }

                // MF means move files and SF means rename files. With neither radio checked the
                // backup type is saved empty.
                if (rbt_DelMove.Checked)
                    FLBackupType = "MF"; //move files
                else if (rbt_DelRename.Checked)
                    FLBackupType = "SF"; //rename files

                #region Retrive data from respective textboxes

                // int.Parse throws FormatException on a blank or non-numeric field count.
                FLNoOfFields = int.Parse(txtNumberOfFields.Text);

                FLDelimiter = txtDelimiter.Text;

                FLStringEnclosedBy = txtStringEnclosedBy.Text;

                // SelectedItem.Text is the field label itself, e.g. "Field4", and that is what
                // gets saved. A "-Select-" choice is saved as that text.
                FLReaderNo = ddlReaderNo.SelectedItem.Text;

                if (chk_EmployeeId1.Checked)
                    gIsEmployeeId = 1;

                FLCardNo = ddlCardNo.SelectedItem.Text;

                // Only the chosen mode's dropdowns and formats are read; the other mode's
                // variables keep their empty defaults.
                if (rbtDelDateTime.Checked)  //if combined dropdownlist
                {
                    FLDateTimebit = 1;
                    FLDateTime = ddlDateTime.SelectedItem.Text;
                    DelDateTimeFormat = txt_DelDateTimeFormat.Text;
                }
                else if (rbtDelDateTimeSeperate.Checked)
                {
                    FLDateTimebit = 0;
                    FLDate = ddlDate.SelectedItem.Text;
                    FLDateFormat = txt_DelDateFormat.Text;
                    FLTime = ddlTime.SelectedItem.Text;
                    FLTimeFormat = txt_DelTimeFormat.Text;
                }

                FLType = ddlType.SelectedItem.Text;

                // The identifier bit, field and value are taken only when the box is ticked;
                // otherwise the bit stays 0 and both stay empty.
                if (chk_DelTransIdentifier.Checked)
                {
                    DelTIBit = 1;
                    FLTransactionIdentifier = ddlTransactionIdentifier.SelectedItem.Text;
                    DelTIValue = txtDel_TIValue.Text;
                }

                #endregion Retrive data from respective textboxes

                break;

            #endregion Delimiter

            #region Fixed Length

            case "Fixed Length":

                FLSourcePath = txtFLSourcePath.Text;
                FLBackupPath = txtFLBackupPath.Text;

                if (!Directory.Exists((FLSourcePath)))
                {
                    Message(rm.GetString("Alert_InvalidFileSourcePath", ci));
                    return;
                }
                if (!Directory.Exists((FLBackupPath)))
                {
                    Message(rm.GetString("Alert_InvalidFileBackupPath", ci));
                    return;
                }

                if (rbt_FLMove.Checked)
                    FLBackupType = "MF"; //move files
                else if (rbt_FLRename.Checked)
                    FLBackupType = "SF"; //rename files

                #region Retrive data from respective textboxes

                // Every fixed-length position box goes through int.Parse, so any blank or
                // non-numeric box for the chosen mode throws FormatException.
                FLReaderNoFrom = int.Parse(txtFL_ReaderNoFrom.Text);

                FLReaderNoTo = int.Parse((txtFL_ReaderNoTo.Text));

                if (chk_EmployeeId2.Checked)
                    gIsEmployeeId = 1;

                FLCardNoFrom = int.Parse((txtFL_CardNoFrom.Text));

                FLCardNoTo = int.Parse((txtFL_CardNoTo.Text));

                if (rbtFLDateTime.Checked)  //if combined textboxes
                {
                    FLDateTimeBit = 1;
                    FLDateTimeFrom = int.Parse((txtFL_DateTimeFrom.Text));
                    FLDateTimeTo = int.Parse((txtFL_DateTimeTo.Text));
                    DelDateTimeFormat = txt_FLDateTimeFormat.Text;
                }
                else if (rbtFLDateTimeSeperate.Checked)
                {
                    FLDateTimeBit = 0;                    
                    FLDateFrom = int.Parse((txtFL_DateFrom.Text));
                    FLDateTo = int.Parse((txtFL_DateTo.Text));                   
                    FLDateFormat = txt_FLDateFormat.Text;                    
                    FLTimeFrom = int.Parse((txtFL_TimeFrom.Text));
                    FLTimeTo = int.Parse((txtFL_TimeTo.Text));
                    FLTimeFormat = txt_FLTimeFormat.Text;
                }

                FLTypeFrom = int.Parse((txtFL_TypeFrom.Text));
                FLTypeTo = int.Parse((txtFL_TypeTo.Text));

                if (chk_FLTransIdentifier.Checked)
                {
                    DelTIBit = 1;
                    FLTransactionIdentifierFrom = int.Parse((txtFL_TransIdentifierFrom.Text));
                    FLTransactionIdentifierTo = int.Parse((txtFL_TransIdentifierTo.Text));
                    DelTIValue = txtFL_TIValue.Text;
                }

                #endregion Retrive data from respective textboxes

                break;

            #endregion Fixed Length

            #region RDBMS

            case "RDBMS":
            case "MariaDB":
            case "PostgreSQL":
                // PostgreSQL gets a provider-less string; the other server types get an OLE DB
                // string. For server "srv", database "db", user "u" and password "p", the OLE DB
                // form is "Provider=SQLOLEDB.1;Data Source=srv;Initial Catalog=db;User
                // Id=u;pwd=p;", the order the load parser expects.
                if (FileType == "PostgreSQL")
                    RDBMS_MDB_ConnectionString = "Server =" + txtServerName.Text + ";Initial Catalog=" + txtDBName.Text + ";User Id=" + txtDBUserName.Text + ";pwd=" + txtDBPassword.Text + ";";
                else
                    RDBMS_MDB_ConnectionString = "Provider=SQLOLEDB.1;Data Source=" + txtServerName.Text + ";Initial Catalog=" + txtDBName.Text + ";User Id=" + txtDBUserName.Text + ";pwd=" + txtDBPassword.Text + ";";

                // The built string is written back to the connection-string box and read again, so
                // the page shows what will be saved.
                txtConnectionString.Text = "";
                txtConnectionString.Text = RDBMS_MDB_ConnectionString;
                RDBMS_MDB_ConnectionString = txtConnectionString.Text;
                #region Retrive data from respective textboxes

                RDBMS_mdb_TableName = txtTableName.Text;

                RDBMS_mdb_ReaderNo = (txtRDBMSReaderNo.Text);


                if (chk_EmployeeId3.Checked)
                    gIsEmployeeId = 1;

                RDBMS_mdb_CardNo = (txtRDBMSCardNo.Text);

                if (rbtDateTime.Checked)  //if combined textboxes
                {
                    RDBMSDateTimebit = 1;
                    RDBMS_DateTime = (txtRDBMSDateTime.Text);
                    DelDateTimeFormat = txt_RDBMSDateTimeFormat.Text;
                }
                else if (rbtDateTimeSeperate.Checked)
                {
                    RDBMSDateTimebit = 0;                    
                    RDBMS_mdb_Date = (txtRDBMSDate.Text);
                    FLDateFormat = txt_RDBMSDateFormat.Text;                    
                    RDBMS_mdb_Time = (txtRDBMSTime.Text);
                    FLTimeFormat = txt_RDBMSTimeFormat.Text;

                    if (chkEncrypted.Checked)
                    {
                        RDBMSIsEncryptedBit = 1;
                    }
                }

                RDBMS_mdb_Type = (txtRDBMSType.Text);

                if (chk_TransIdentifier.Checked)
                {
                    DelTIBit = 1;
                    RDBMS_mdb_TransactionIdentifier = (txt_RDBMSTransactionIdentifier.Text);
                    DelTIValue = txt_TIValue.Text;
                }

                // The flag name is trimmed so surrounding spaces don't fail the column lookup;
                // "NoFlag" typed here skips that lookup in the OLE DB validators.
                RDBMS_mdb_Flag = (txt_FlagField.Text.Trim());

                #endregion Retrive data from respective textboxes

                // Picks a validator. Combined mode uses the OLE DB overload for non-PostgreSQL
                // types and the Npgsql one for PostgreSQL. Separate mode always uses the OLE DB
                // separate-column overload. With neither radio checked, the flag stays false and
                // the method returns.
                bool ValidConnectionString = false;

                if (rbtDateTime.Checked)  //if combined textboxes
                {
                    if (FileType != "PostgreSQL")
                        ValidConnectionString = Validate_ConnectionString_Database_Table_Fields((RDBMS_MDB_ConnectionString), (RDBMS_mdb_TableName), RDBMS_mdb_ReaderNo, RDBMS_mdb_CardNo, RDBMS_DateTime, RDBMS_mdb_Type, RDBMS_mdb_TransactionIdentifier, RDBMS_mdb_Flag);
                    else
                        ValidConnectionString = Postgre_Validate_ConnectionString_Database_Table_Fields(RDBMS_MDB_ConnectionString, RDBMS_mdb_TableName, RDBMS_mdb_ReaderNo, RDBMS_mdb_CardNo, RDBMS_DateTime, RDBMS_mdb_Type, RDBMS_mdb_TransactionIdentifier, RDBMS_mdb_Flag);
                }
                else if (rbtDateTimeSeperate.Checked)  //if separate textboxes
                {
                    ValidConnectionString = Validate_ConnectionString_Database_Table_Fields((RDBMS_MDB_ConnectionString), (RDBMS_mdb_TableName), RDBMS_mdb_ReaderNo, RDBMS_mdb_CardNo, RDBMS_mdb_Date, RDBMS_mdb_Time, RDBMS_mdb_Type, RDBMS_mdb_TransactionIdentifier, RDBMS_mdb_Flag);
                }

                // The validator has already shown its message and focused the bad box, so this
                // just stops before saving.
                if (!ValidConnectionString)
                    return;

                #region Triggers and Tables
                // After validation the brand's script runs against the entered database using the
                // same GO batching; the second brand's script runs only when the file type label
                // is RDBMS.
                if (Convert.ToString(lblBrandType.Text) == "Suprema")
                {
                    if(File.Exists(Server.MapPath("BioStar_TriggerTableCreation.sql")))
                    {
                        using (StreamReader reader = new StreamReader(Server.MapPath("BioStar_TriggerTableCreation.sql")))
                        {
                            while (!reader.EndOfStream)
                            {
                                // Read next set of lines until GO statement
                                var builder = new System.Text.StringBuilder();
                                while (!reader.EndOfStream)
                                {
                                    var line = reader.ReadLine();
                                    if (line != null && line.ToUpper().Trim().Equals("GO"))
                                    {
                                        break;
                                    }

                                    builder.AppendLine(line);
                                }
                                // Execute built query if it is available
                                objTerminalDatatype.ExecuteTriggerAndTableScript(Convert.ToString(builder), RDBMS_MDB_ConnectionString);
                            }
                        }
                    }
                }
                else if ((Convert.ToString(lblBrandType.Text) == "Suprema-Biostar 2") && (Convert.ToString(lblFileType.Text) == "RDBMS"))
                {
                    if(File.Exists(Server.MapPath("BioStar2_TriggerTableCreation.sql")))
                    {
                        using (StreamReader reader = new StreamReader(Server.MapPath("BioStar2_TriggerTableCreation.sql")))
                        {
                            while (!reader.EndOfStream)
                            {
                                // Read next set of lines until GO statement
                                var builder = new System.Text.StringBuilder();
                                while (!reader.EndOfStream)
                                {
                                    var line = reader.ReadLine();
                                    if (line != null && line.ToUpper().Trim().Equals("GO"))
                                    {
                                        break;
                                    }

                                    builder.AppendLine(line);
                                }
                                // Execute built query if it is available
                                objTerminalDatatype.ExecuteTriggerAndTableScript(Convert.ToString(builder), RDBMS_MDB_ConnectionString);
                            }
                        }
                    }
                }
                #endregion
                break;

            #endregion RDBMS
            #region MDB

            case "MDB":
                // The MDB string is the three configured pieces joined with data source, user and
                // password, plus a trailing ';'. This branch saves without opening the file or
                // checking columns.
                string RDBMSMDBConnectionString1 = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["MDBConnectionString1"]);
                string RDBMSMDBConnectionString2 = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["MDBConnectionString2"]);
                string RDBMSMDBConnectionString3 = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["MDBConnectionString3"]);
                RDBMS_MDB_ConnectionString = RDBMSMDBConnectionString1 + txtMDBDataSource.Text + RDBMSMDBConnectionString2 + txtMDBUserName.Text + RDBMSMDBConnectionString3 + txtMDBPassword.Text + ";";

                txtConnectionString.Text = "";
                txtConnectionString.Text = RDBMS_MDB_ConnectionString;
                RDBMS_MDB_ConnectionString = txtConnectionString.Text;
                #region Retrive data from respective textboxes

                RDBMS_mdb_TableName = txtTableName.Text;

                mdb_ReaderNo = (txtRDBMSReaderNo.Text);

                if (chk_EmployeeId3.Checked)
                    gIsEmployeeId = 1;

                mdb_CardNo = (txtRDBMSCardNo.Text);

                if (rbtDateTime.Checked)  //if combined textboxes
                {
                    MDBDateTimebit = 1;
                    MDB_DateTime = (txtRDBMSDateTime.Text);
                    DelDateTimeFormat = txt_RDBMSDateTimeFormat.Text;
                }
                else if (rbtDateTimeSeperate.Checked)
                {
                    MDBDateTimebit = 0;
                    mdb_Date = (txtRDBMSDate.Text);
                    FLDateFormat = txt_RDBMSDateFormat.Text;
                    mdb_Time = (txtRDBMSTime.Text);
                    FLTimeFormat = txt_RDBMSTimeFormat.Text;
                    if (chkEncrypted.Checked)
                    {
                        RDBMSIsEncryptedBit = 1;
                    }
                }

                mdb_Type = (txtRDBMSType.Text);

                if (chk_TransIdentifier.Checked)
                {
                    DelTIBit = 1;
                    mdb_TransactionIdentifier = (txt_RDBMSTransactionIdentifier.Text);
                    DelTIValue = txt_TIValue.Text;
                }

                RDBMS_mdb_Flag = (txt_FlagField.Text.Trim());

                #endregion Retrive data from respective textboxes
                break;
            #endregion MDB
        }
        // Converts the Yes/No pair to the 1/0 bit sent to the update.
        if (rb_Yes.Checked)
        {
            ModifyIsActiveBit = 1;
        }
        else
        {
            ModifyIsActiveBit = 0;
        }

        // The UTC radio becomes 1 or 0 for the update's last argument.
        int IsbitVar = (rbtn_UTCEnable.Checked ? 1 : 0);
        
        try
        {
            // The 'U' mode with this record's id asks whether another record already has these
            // settings; 0 means save and 1 means duplicate.
            int _temp = objTerminalDatatype.CheckTerminalDatatype('U', TerminalDatatypeID, RawDataFormat, FileType, FLSourcePath, FLBackupPath, FLNoOfFields, FLDelimiter, FLStringEnclosedBy, FLReaderNo, FLCardNo, FLDateTimebit, FLDate, FLTime, FLDateTime, FLType, FLReaderNoFrom, FLReaderNoTo, FLCardNoFrom, FLCardNoTo, FLDateTimeBit, FLDateFrom, FLDateTo, FLTimeFrom, FLTimeTo, FLDateTimeFrom, FLDateTimeTo, FLTypeFrom, FLTypeTo, RDBMS_MDB_ConnectionString, RDBMS_mdb_TableName, mdb_ReaderNo, mdb_CardNo, MDBDateTimebit, mdb_Date, mdb_Time, MDB_DateTime, mdb_Type, RDBMS_mdb_ReaderNo, RDBMS_mdb_CardNo, RDBMSDateTimebit, RDBMS_mdb_Date, RDBMS_mdb_Time, RDBMS_DateTime, RDBMS_mdb_Type, RDBMS_mdb_Flag);
            if (_temp == 0)
            {
                // The connection string is encrypted before saving, so the load side later sees a
                // single-part value and decrypts it. File-type records save an empty string run
                // through the same encryption.
                objTerminalDatatype.Update_TerminalDatatype("U", TerminalDatatypeID, RawDataFormat, FileType, FLSourcePath, FLBackupPath, FLBackupType, FLNoOfFields, FLDelimiter, FLStringEnclosedBy, FLReaderNo, FLCardNo, FLDateTimebit, FLDate, FLTime, FLDateTime, FLType, FLTransactionIdentifier, FLReaderNoFrom, FLReaderNoTo, FLCardNoFrom, FLCardNoTo, FLDateTimeBit, FLDateFrom, FLDateTo, FLTimeFrom, FLTimeTo, FLDateTimeFrom, FLDateTimeTo, FLTypeFrom, FLTypeTo, FLTransactionIdentifierFrom, FLTransactionIdentifierTo, Encryption.Encrypt((RDBMS_MDB_ConnectionString), ""), RDBMS_mdb_TableName, mdb_ReaderNo, mdb_CardNo, MDBDateTimebit, mdb_Date, mdb_Time, MDB_DateTime, mdb_Type, mdb_TransactionIdentifier, RDBMS_mdb_ReaderNo, RDBMS_mdb_CardNo, RDBMSDateTimebit, RDBMS_mdb_Date, RDBMS_mdb_Time, RDBMS_DateTime, RDBMS_mdb_Type, RDBMS_mdb_TransactionIdentifier, RDBMS_mdb_Flag, gIsEmployeeId, DelDateTimeFormat, FLDateFormat, FLTimeFormat, RDBMSIsEncryptedBit, DelTIBit, DelTIValue, gintUserId, "", ModifyIsActiveBit, IsbitVar);

            }
            else if (_temp == 1)
            {
                // On a duplicate, the message is shown and the method returns before the success
                // script, so the page stays open with the user's input.
                Message(rm.GetString("Alert_DuplicateTerminalDataType", ci));
                
                return;
            }
        }
        catch (Exception ex)
        {
            // Any exception from the check or update is shown with its full text, and the method
            // returns before the redirect.
            Message(ex.ToString());
            return;
        }

        string sURL = "TA_UI_Master_TerminalDatatype.aspx";
        string sScript;
        sScript = "";
        sScript += "<script language='javascript'>";
        // Shows the success text, then uses location.replace, which swaps the current history
        // entry, so Back does not return to this form. The tags are already in the string, so
        // addScriptTags is false.
        sScript += "alert('" + rm.GetString("Alert_TerminalDataTypemodifiedsuccessfully", ci) + "');";
        sScript += "location.replace('" + sURL + "');";
        sScript += "</script>";
        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", sScript, false);
    }

    #region Postgre
    private bool Postgre_Validate_ConnectionString_Database_Table_Fields(string connectionString, string tableName, string readerNo, string cardNo, string dateTime, string punchType, string transactionIdentifier, string flag)
    {
        #region Validate RDBMS ConnectionString

        string abc = connectionString;
        string[] values = abc.Split(';');
        string tVal = "Initial Catalog";
        tVal = tVal.ToUpper();
        string StrDBName = string.Empty;
        string Tval = string.Empty;

        for (int i = 0; i < values.Length - 1; i++)
        {
            string[] str2 = values[i].Split('=');
            string tVal2 = Convert.ToString(str2[0]);
            tVal2 = tVal2.ToUpper();

            if (tVal == tVal2)
            {
                string strdbn1 = Convert.ToString(str2[1]);
            }
            else
            {
                StrDBName = StrDBName + Convert.ToString(values[i]) + ";";
            }
        }

        string strServerConString = connectionString;
        Npgsql.NpgsqlConnection essl_con;

        try
        {
            #region set MDB connection string as per the given values and check connection
            /* ESSL Connection string*/
            essl_con = new Npgsql.NpgsqlConnection(strServerConString);
            // A bad string or an unreachable server throws here; the catch shows the exception
            // text, focuses the connection box and returns false.
            essl_con.Open();
            #endregion

            /* ESSL Connection check*/
            if (essl_con.State != ConnectionState.Open)
            {
                // Registers the alert directly through ScriptManager with script tags added,
                // rather than through Message.
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" +  rm.GetString("Alert_InvalidConnectionStringPleaseverify", ci) + "');", true);          
                txtConnectionString.Focus();
                return false;
            }
        }
        catch (System.Exception ex)
        {
            Message(ex.Message);
            txtConnectionString.Focus();
            return false;
        }

        string userquery = string.Empty;
        string colname = string.Empty;

        string Postgretblid = "select id, name from sysobjects where xtype='U' and type='U' and name = @name";
        Npgsql.NpgsqlCommand Postgrecmd = new Npgsql.NpgsqlCommand(Postgretblid, essl_con);
        Postgrecmd.Parameters.AddWithValue("@name", tableName);
        // A table name with no match gives null, which Convert.ToInt32 turns into 0, the not-found
        // case.
        int Postgretableid = Convert.ToInt32(Postgrecmd.ExecuteScalar());
        if (Postgretableid == 0)
        {
            Message(rm.GetString("Alert_SpecifiedTableNameisnotcorrectPleaseverify", ci));
            txtTableName.Focus();
            essl_con.Close();
            return false;
        }

        // The integer table id is written into the SQL text, while the column name is bound as
        // @name.
        userquery = "select name from syscolumns where id = " + Postgretableid + " and name=@name";
        Postgrecmd = new Npgsql.NpgsqlCommand(userquery, essl_con);
        Postgrecmd.Parameters.AddWithValue("@name", readerNo);
        colname = Convert.ToString(Postgrecmd.ExecuteScalar());
        if (colname == string.Empty)
        {
            Message(rm.GetString("Alert_SpecifiedReaderNoisnotcorrectPleaseverify", ci));
            txtRDBMSReaderNo.Focus();
            essl_con.Close();
            return false;
        }

        userquery = "select name from syscolumns where id = " + Postgretableid + " and name=@name";
        Postgrecmd = new Npgsql.NpgsqlCommand(userquery, essl_con);
        Postgrecmd.Parameters.AddWithValue("@name", cardNo);
        colname = Convert.ToString(Postgrecmd.ExecuteScalar());
        if (colname == string.Empty)
        {
            Message(rm.GetString("Alert_SpecifiedCardNoisnotcorrectPleaseverify", ci));
            txtRDBMSCardNo.Focus();
            essl_con.Close();
            return false;
        }

        userquery = "select name from syscolumns where id = " + Postgretableid + " and name=@name";
        Postgrecmd = new Npgsql.NpgsqlCommand(userquery, essl_con);
        Postgrecmd.Parameters.AddWithValue("@name", dateTime);
        colname = Convert.ToString(Postgrecmd.ExecuteScalar());
        if (colname == string.Empty)
        {
            Message(rm.GetString("Alert_SpecifiedinputisnotcorrectPleaseverify", ci));
            txtRDBMSDateTime.Focus();
            essl_con.Close();
            return false;
        }

        userquery = "select name from syscolumns where id = " + Postgretableid + " and name=@name";
        Postgrecmd = new Npgsql.NpgsqlCommand(userquery, essl_con);
        Postgrecmd.Parameters.AddWithValue("@name", punchType);
        colname = Convert.ToString(Postgrecmd.ExecuteScalar());
        if (colname == string.Empty)
        {
            Message(rm.GetString("Alert_SpecifiedPunchTypeisnotcorrectPleaseverify", ci));
            txtRDBMSType.Focus();
            essl_con.Close();
            return false;
        }

        #region TransactionIdentifier Validations

        if (chk_TransIdentifier.Checked)
        {
            userquery = "select name from syscolumns where id = " + Postgretableid + " and name=@name";
            Postgrecmd = new Npgsql.NpgsqlCommand(userquery, essl_con);
            Postgrecmd.Parameters.AddWithValue("@name", transactionIdentifier);
            colname = Convert.ToString(Postgrecmd.ExecuteScalar());
            if (colname == string.Empty)
            {
                Message(rm.GetString("Alert_SpecifiedTransactionIdentifierisnotcorrectPleaseverify", ci));
                txt_RDBMSTransactionIdentifier.Focus();
                essl_con.Close();
                return false;
            }
        }
        #endregion TransactionIdentifier Validations

        #region Flag Validations

        // The flag column must exist in the table for this validator to return true.
        userquery = "select name from syscolumns where id = " + Postgretableid + " and name=@name";
        Postgrecmd = new Npgsql.NpgsqlCommand(userquery, essl_con);
        Postgrecmd.Parameters.AddWithValue("@name", flag);
        colname = Convert.ToString(Postgrecmd.ExecuteScalar());
        if (colname == string.Empty)
        {
            Message(rm.GetString("Alert_SpecifiedFlagisnotcorrectPleaseverify", ci));
            txt_FlagField.Focus();
            essl_con.Close();
            return false;
        }
        #endregion Flag Validations

        // close the connection
        essl_con.Close();

        return true;
        #endregion Validate RDBMS ConnectionString
    }


    #endregion Postgre
}
