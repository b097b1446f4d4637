using System;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using System.Threading;
using System.Resources;
using System.Globalization;
using System.Reflection;
using Npgsql;
using System.Configuration;
using BusinessAccessLayer;
using System.Web.UI.HtmlControls;
using System.Data;

public partial class Masters_TA_UI_Master_TerminalDatatypeAdd : Base.BasePage
{
    #region VariableDeclaration

    /// <summary>
    /// objCheckUser is used only by UserRights, and ds_Checkuser holds its result. The empty
    /// DataSet created here is replaced by whatever checkRights returns.
    /// </summary>
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// objTerminalDatatype is the one data-access object for this page. It supplies the brand list,
    /// the duplicate check and the insert, and it runs the brand setup script batches for the
    /// separate date and time validator.
    /// </summary>
    private TerminalDatatypeEventData objTerminalDatatype = new TerminalDatatypeEventData();
    /// <summary>
    /// objCommon is used once, for the menu call on the first request.
    /// </summary>
    private cls_Common objCommon = new cls_Common();

    /// <summary>
    /// rm and ci are rebuilt in Page_Load on every request, before any click or change handler
    /// runs. LoadStrings, btnSave_Click and the validators all read them and do not create their
    /// own.
    /// </summary>
    private ResourceManager rm;
    private System.Globalization.CultureInfo ci;

    /// <summary>
    /// Read from the session on every request and passed to Update_TerminalDatatype as the user id
    /// argument. It is not part of the duplicate check.
    /// </summary>
    private int gintUserId;
    #endregion

    #region Events

    /// <summary>
    /// Runs on every request before the control event handlers. On the first request it does the
    /// one-time setup. On a postback it only syncs the Enabled state of the three date and time
    /// groups, so the save handler always sees controls that match the radios.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page's load logic runs before any session value is read here.
        base.Page_Load(sender, e);

        // Convert.ToString turns an absent session entry into an empty string, not null, so the
        // ResourceManager constructor always receives a string.
        string strCultureName = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session's language name is used as the resource base name inside
        // App_GlobalResources. ci is the culture of the request thread.
        rm = new ResourceManager(strCultureName, Assembly.Load("App_GlobalResources"));
        // ci is the formatting culture of the thread. GetString(name, ci) looks up resources for
        // ci. GetString(name) with no culture uses the thread's CurrentUICulture instead.
        ci = Thread.CurrentThread.CurrentCulture;
        // The site map provider name comes from the session on every request. An absent value
        // gives an empty string.
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // A missing session value converts to 0 rather than throwing.
        gintUserId = Convert.ToInt32(Session["EmpAutoID"]);

        // Filled only on the first request. On a postback it stays empty and is never used.
        string strScript = "";
      
        // Everything in this block runs once per visit to the page. Captions set on controls here
        // persist across later postbacks through view state, so they do not need to be set again.
        if (!Page.IsPostBack)
        {
            // Page.RegisterStartupScript writes the string as given, so the script tags are built
            // into the text by hand.
            strScript += "<script language='javascript'>";
            // The alert strings are passed to SetAlertMessages by position. Inserting or
            // reordering one shifts every later message.
            strScript = strScript + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            // Together with the lines that follow, this builds one SetAlertMessages call of 51
            // quoted strings. The first is the select-brand alert and the last is
            // Alert_ConfirmSave. Each localized string is placed between single quotes exactly as
            // the resource returns it.
            strScript += "SetAlertMessages('" + rm.GetString("Alert_SelectBrandType") + "','" + rm.GetString("Alert_FillRawDataFormat") + "','";
            strScript += rm.GetString("Alert_SelectFileType") + "','" + rm.GetString("Alert_FillDelimiterSourcePath") + "','";
            strScript += rm.GetString("Alert_FillDelimiterBackupPath") + "','" + rm.GetString("Alert_CheckBackupTypeRadioButton") + "',";
            // A fragment that ends with a comma is always followed by one that starts with a
            // quote, and the reverse. Changing where a line breaks must keep every argument opened
            // and closed by a quote.
            strScript += "'" + rm.GetString("Alert_FillNumberOfFieldsPath");
            strScript += "','" + rm.GetString("Alert_FillDelimiter") + "','" + rm.GetString("ALert_SelectReaderNumber") + "','";
            strScript += rm.GetString("ALert_SelectCardNumber") + "','" + rm.GetString("Alert_CheckRadioButton") + "','" + rm.GetString("ALert_SelectDate") + "',";
            strScript += "'" + rm.GetString("Alert_EnterDateFormat") + "','" + rm.GetString("Alert_SelectTime") + "','" + rm.GetString("Alert_EnterTimeFormat") + "','";
            strScript += rm.GetString("Alert_SelectDateTime") + "','" + rm.GetString("Alert_EnterDateTimeFormat") + "','" + rm.GetString("ReqField_PunchType") + "',";
            strScript += "'" + rm.GetString("Alert_SelectTransactionIdentifier") + "','" + rm.GetString("Alert_EnterTransactionIndentifierValue") + "','";
            strScript += rm.GetString("ALert_SelectdifferentFieldNamesintheDropdownLists") + "','" + rm.GetString("Alert_FillSourcePath") + "','" + rm.GetString("Alert_FillBackupPath") + "',";
            strScript += "'" + rm.GetString("Alert_FillReaderNumberFrom") + "','" + rm.GetString("Alert_FillReaderNumberTo") + "','" + rm.GetString("Alert_FillCardNumberFrom") + "','";
            strScript += rm.GetString("Alert_FillCardNumberTo") + "','" + rm.GetString("Alert_FillDateFrom") + "','" + rm.GetString("Alert_FillDateTo") + "',";
            strScript += "'" + rm.GetString("Alert_FillTimeFrom") + "','" + rm.GetString("Alert_FillTimeTo") + "','" + rm.GetString("Alert_FillDateTimeFrom") + "','";
            strScript += rm.GetString("Alert_FillDateTimeTo") + "','" + rm.GetString("Alert_FillPunchTypeFrom") + "','" + rm.GetString("Alert_FillPunchTypeTo") + "',";
            strScript += "'" + rm.GetString("Alert_EnterTransactionIdentifierFrom") + "','" + rm.GetString("Alert_EnterTransactionIdentifierTo") + "','";
            strScript += rm.GetString("Alert_FillConnectionString") + "','" + rm.GetString("Aleart_FillDBDatabaseName") + "','" + rm.GetString("Aleart_FillDBServerName") + "',";
            strScript += "'" + rm.GetString("Aleart_FillMDBDataSource") + "','" + rm.GetString("Alert_FillTableName") + "','";
            strScript += rm.GetString("Alert_FillReaderNumberFieldName") + "','" + rm.GetString("Alert_FillCardNumberFieldName") + "','" + rm.GetString("Alert_FillDateTimeFieldName") + "',";
            strScript += "'" + rm.GetString("Alert_FillDateFieldName") + "','" + rm.GetString("Alert_FillTimeFieldName") + "','" + rm.GetString("Alert_FillPunchTypeFieldName");
            // The confirm-save text is the last argument, and the call is closed right after it.
            strScript += "','" + rm.GetString("Alert_EnterTransactionIdentifier") + "','" + rm.GetString("Alert_EnterFlagFieldName") + "','" + rm.GetString("Alert_ConfirmSave") + "');";
            strScript += "</script>";

            // Registered only on the first request under the key "SetAlertMessages". Postback
            // responses do not carry this script.
            Page.RegisterStartupScript("SetAlertMessages", strScript);

            // With no add right for group 10, Response.Redirect ends the response, so the rest of
            // the first-load setup does not run.
            UserRights();
            // LoadStrings comes after UserRights, so a user without the add right is redirected
            // before any caption is loaded.
            LoadStrings(ci);

            //Focus.
            txtRawDataFormat.Focus();

            // Starts empty on every fresh visit. btnSave_Click sets it to the chosen type only
            // after a database type passes validation.
            this.ViewState["FileType"] = string.Empty;

            //Set drop-down list selection to default.
            ddlFileType.SelectedIndex = 0;

            //Clear all text fields.
            txtConnectionString.Text = "";

            // These four boxes build the database connection string for the RDBMS, MariaDB and
            // PostgreSQL types.
            txtServerName.Text = "";
            txtDBName.Text = "";
            txtDBUserName.Text = "";
            txtDBPassword.Text = "";

            // These three boxes are placed between the appSettings fragments of the MDB connection
            // string.
            txtMDBDataSource.Text = "";
            txtMDBUserName.Text = "";
            txtMDBPassword.Text = "";

            // The table and column name boxes from here down are shared by the database types and
            // the MDB type.
            txtTableName.Text = "";
            txtRDBMSReaderNo.Text = "";
            txtRDBMSCardNo.Text = "";
            txtRDBMSDate.Text = "";
            txt_RDBMSDateFormat.Text = "";
            txtRDBMSTime.Text = "";
            txt_RDBMSTimeFormat.Text = "";
            txtRDBMSDateTime.Text = "";
            txtRDBMSType.Text = "";
            txt_RDBMSTransactionIdentifier.Text = "";
            txt_TIValue.Text = "";
            txt_FlagField.Text = "";

            // BrandName DropDownList
            DataSet dsBrandName = new DataSet();
            // The first table of the result must have DisplayName and KeyValue columns, because
            // the list binds to those names.
            dsBrandName = objTerminalDatatype.SelectBrandDetails();
            // The "Select" entry is added at index 0 only when brands exist. With no rows the list
            // stays empty.
            if (dsBrandName.Tables[0].Rows.Count > 0)
            {
                ddlBrandType.DataSource = dsBrandName.Tables[0];
                ddlBrandType.DataTextField = "DisplayName";
                ddlBrandType.DataValueField = "KeyValue";
                ddlBrandType.DataBind();
                // A ListItem built from one string uses that string as both text and value. If no
                // brand is picked, ddlBrandType.SelectedValue at save time is the localized
                // "Select" text.
                ddlBrandType.Items.Insert(0, rm.GetString("Select", ci));
            }
            // DataBind has already copied the rows into the list items, so the DataSet is no
            // longer needed.
            dsBrandName.Dispose();
            // Each item's text is copied into a title attribute so that text cut off in the list
            // shows as a tooltip.
            foreach (System.Web.UI.WebControls.ListItem item in ddlBrandType.Items)
            {
                item.Attributes.Add("title", item.Text);
            }

            // Called with fixed arguments, only on the first request.
            objCommon.menu("Terminal", "223");
        }

        // Page_Load runs before the click handlers, so the enabled state is set from the radios
        // before btnSave reads the fields. Within each pair, the combined and separate controls
        // are always set opposite to each other.
        if (IsPostBack)
        {
            // Checked on every postback, including the one that runs btnSave_Click, so a change of
            // radio takes effect before the save reads the boxes.
            if (rbtDelDateTime.Checked == true)
            {
                ddlDateTime.Enabled = true;
                txt_DelDateTimeFormat.Enabled = true;

                ddlDate.Enabled = false;
                txt_DelDateFormat.Enabled = false;

                ddlTime.Enabled = false;
                txt_DelTimeFormat.Enabled = false;
            }
            else
            {
                // This branch also runs when neither radio is checked, so enabling the separate
                // date and time controls is the default.
                ddlDateTime.Enabled = false;
                txt_DelDateTimeFormat.Enabled = false;

                ddlDate.Enabled = true;
                txt_DelDateFormat.Enabled = true;

                ddlTime.Enabled = true;
                txt_DelTimeFormat.Enabled = true;
            }

            // This is the same rule for the fixed-length group, which has three boxes per mode:
            // from, to and format.
            if (rbtFLDateTime.Checked == true)
            {
                txtFL_DateTimeFrom.Enabled = true;
                txtFL_DateTimeTo.Enabled = true;
                txt_FLDateTimeFormat.Enabled = true;

                txtFL_DateFrom.Enabled = false;
                txtFL_DateTo.Enabled = false;
                txt_FLDateFormat.Enabled = false;

                txtFL_TimeFrom.Enabled = false;
                txtFL_TimeTo.Enabled = false;
                txt_FLTimeFormat.Enabled = false;
            }
            else
            {
                // With no fixed-length radio checked, the separate date and time position boxes
                // are the ones enabled.
                txtFL_DateTimeFrom.Enabled = false;
                txtFL_DateTimeTo.Enabled = false;
                txt_FLDateTimeFormat.Enabled = false;

                txtFL_DateFrom.Enabled = true;
                txtFL_DateTo.Enabled = true;
                txt_FLDateFormat.Enabled = true;

                txtFL_TimeFrom.Enabled = true;
                txtFL_TimeTo.Enabled = true;
                txt_FLTimeFormat.Enabled = true;
            }

            // The database group's radios and boxes are shared with the MDB type, so this one sync
            // serves both.
            if (rbtDateTime.Checked == true)
            {
                txtRDBMSDateTime.Enabled = true;
                txt_RDBMSDateTimeFormat.Enabled = true;

                txtRDBMSDate.Enabled = false;
                txt_RDBMSDateFormat.Enabled = false;

                txtRDBMSTime.Enabled = false;
                txt_RDBMSTimeFormat.Enabled = false;
            }
            else
            {
                // With no database radio checked, the separate date and time name boxes are
                // enabled by default.
                txtRDBMSDateTime.Enabled = false;
                txt_RDBMSDateTimeFormat.Enabled = false;

                txtRDBMSDate.Enabled = true;
                txt_RDBMSDateFormat.Enabled = true;

                txtRDBMSTime.Enabled = true;
                txt_RDBMSTimeFormat.Enabled = true;
            
            }
        }
    }
    /// <summary>
    /// Saves the form as a new terminal data type. The switch fills only the variables of the
    /// chosen type, and the others keep their empty or zero defaults, so the duplicate check and
    /// the insert always receive the full argument list. Any failed check registers one alert and
    /// returns before the try block, so nothing is inserted. The success script runs only after
    /// Update_TerminalDatatype returns without throwing.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        // Every string starts empty. A type that does not use a value passes "" for it.
        string strSourcePath = "";
        string strBackupPath = "";
        // "MF" is stored for move and "SF" for rename. When neither radio is checked the value
        // stays empty.
        string strBackupType = "";
        string strDelimiter = "";
        string strStrEnclByChar = "";
        string strReaderNo = "";
        string strCardNo = "";
        string strDateTime = "";
        string strDate = "";
        string strTime = "";
        string strPunchType = "";
        string strTransactionIdentifier = "";
        string strConnectionString = "";
        string strTableName = "";
        string strMDBReaderNo = "";
        string strMDBCardNo = "";
        string strMDBDate = "";
        string strMDBTime = "";
        string strMDBDateTime = "";
        string strMDBPunchType = "";
        string strMDBTransactionIdentifier = "";
        string strRDBMSReaderNo = "";
        string strRDBMSCardNo = "";
        string strRDBMSTime = "";
        string strRDBMSDate = "";
        string strRDBMSDateTime = "";
        string strRDBMSPunchType = "";
        string strRDBMSTransactionIdentifier = "";
        string strFlagField = "";
        string strDelimiterDateTimeFormat = "";
        string strDelimiterDateFormat = "";
        string strDelimiterTimeFormat = "";
        string strDelimiter_TIValue = "";

        //To determin whether date and time are separate or combined.
        int intDelDateTimeIsCombined = 2;
        // Each file type sets only its own flag, to 1 for combined or 0 for separate. The other
        // three flags stay 2. A type with neither radio checked also keeps 2.
        int intFLDateTimeIsCombined = 2;
        int intRDBMSDateTimeIsCombined = 2;
        int intMDBDateTimeIsCombined = 2;

        int intNumberOfFields = 0;
        // Despite the Del prefix, these from and to positions are filled only by the fixed-length
        // branch. The delimiter branch stores field names in strings instead.
        int intDelReaderNoFrom = 0;
        int intDelReaderNoTo = 0;
        int intDelCardNoFrom = 0;
        int intDelCardNoTo = 0;
        int intDelDateTimeFrom = 0;
        int intDelDateTimeTo = 0;
        int intDelDateFrom = 0;
        int intDelDateTo = 0;
        int intDelTimeFrom = 0;
        int intDelTimeTo = 0;
        int intDelPunchTypeFrom = 0;
        int intDelPunchTypeTo = 0;

        int intFLTransactionIdentifierFrom = 0;
        int intFLTransactionIdentifierTo = 0;

        // These three flags are 0 or 1. Each branch can only raise them to 1.
        int intHasTransactionIdentifier = 0;
        int intIsEMPID = 0;
        int intIsEncrypted = 0;
        // This trimmed text is the name that both the duplicate check and the insert receive.
        string strRawDataFormat = txtRawDataFormat.Text.Trim();

        //Get file type selected from the DropDown list.
        string strFileType = ddlFileType.SelectedValue;
        string strCompleteConString = "";

        // A value that matches no case, such as the placeholder, skips every branch. All fields
        // then keep their defaults and still go on to the duplicate check and the insert.
        switch(strFileType)
        {
            case "Delimiter":

                // Directory.Exists returns false for empty text and for paths the web server
                // process cannot see. Both paths refer to the server's file system, not the
                // browser's.
                strSourcePath = txtDelimiterSourePath.Text.Trim();
                strBackupPath = txtDelimiterBackupPath.Text.Trim();

                //Validate the Source and Backup paths.
                if (!Directory.Exists(strSourcePath))
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidFileSourcePath", ci) + "');", true);
                    // Returning here skips the duplicate check and the insert, and only the alert
                    // above is sent.
                    return;
                }
                if (!Directory.Exists(strBackupPath))
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidFileBackupPath", ci) + "');", true);
                    return;
                }

                // Move is checked before rename, so if both were checked "MF" would win.
                if (rbt_DelMove.Checked == true)
                {
                    strBackupType = "MF";
                }
                else if (rbt_DelRename.Checked == true)
                {
                    strBackupType = "SF";
                }

                // int.Parse throws on empty or non-numeric text. That happens before the try block
                // further down, so the exception is not handled in this method.
                intNumberOfFields = int.Parse(txtNumberOfFields.Text.Trim());
                // Trim removes all surrounding whitespace. A delimiter or enclosing character made
                // only of spaces or tabs is therefore stored as an empty string.
                strDelimiter = txtDelimiter.Text.Trim();
                strStrEnclByChar = txtStringEnclosedBy.Text.Trim();
                // The stored value is the item text, such as "Field3", not an index. That text
                // comes from txtNumberOfFields_TextChanged.
                strReaderNo = ddlReaderNo.SelectedItem.Text;
                if (chk_EmployeeId1.Checked == true)
                {
                    intIsEMPID = 1;
                }
                // Like the reader number, the card number is stored as the list item text. Picking
                // the placeholder stores "-Select-".
                strCardNo = ddlCardNo.SelectedItem.Text;
                // Only the fields of the chosen mode are read. The fields of the other mode stay
                // empty.
                if (rbtDelDateTime.Checked == true)
                {
                    intDelDateTimeIsCombined = 1;
                    strDateTime = ddlDateTime.SelectedItem.Text;
                    strDelimiterDateTimeFormat = txt_DelDateTimeFormat.Text.Trim();
                }
                else if (rbtDelDateTimeSeperate.Checked == true)
                {
                    intDelDateTimeIsCombined = 0;
                    strDate = ddlDate.SelectedItem.Text;
                    strDelimiterDateFormat = txt_DelDateFormat.Text.Trim();
                    strTime = ddlTime.SelectedItem.Text;
                    strDelimiterTimeFormat = txt_DelTimeFormat.Text.Trim();
                }
                // The punch type is always read, and the transaction identifier only when its box
                // is ticked.
                strPunchType = ddlType.SelectedItem.Text;
                // The transaction identifier column and value are read only when this box is
                // ticked. Otherwise intHasTransactionIdentifier stays 0 and they stay empty.
                if (chk_DelTransIdentifier.Checked == true)
                {
                    intHasTransactionIdentifier = 1;
                    strTransactionIdentifier = ddlTransactionIdentifier.SelectedItem.Text;
                    strDelimiter_TIValue = txtDel_TIValue.Text.Trim();
                }
                break;

            // The fixed-length branch stores character positions as integers, and its names and
            // formats go into the same format strings that the delimiter branch uses.
            case "Fixed Length":
                strSourcePath = txtFLSourcePath.Text.Trim();
                strBackupPath = txtFLBackupPath.Text.Trim();

                //Validate the Source and Backup paths.
                if (!Directory.Exists(strSourcePath))
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidFileSourcePath", ci) + "');", true);
                    return;
                }
                if (!Directory.Exists(strBackupPath))
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidFileBackupPath", ci) + "');", true);
                    return;
                }

                if (rbt_FLMove.Checked == true)
                {
                    strBackupType = "MF";
                }
                else if (rbt_FLRename.Checked == true)
                {
                    strBackupType = "SF";
                }

                // Every from/to position on the fixed-length path is parsed with int.Parse. A
                // blank box throws instead of saving 0.
                intDelReaderNoFrom = int.Parse(txtFL_ReaderNoFrom.Text.Trim());
                intDelReaderNoTo = int.Parse(txtFL_ReaderNoTo.Text.Trim());
                if (chk_EmployeeId2.Checked == true)
                {
                    intIsEMPID = 1;
                }
                intDelCardNoFrom = int.Parse(txtFL_CardNoFrom.Text.Trim());
                intDelCardNoTo = int.Parse(txtFL_CardNoTo.Text.Trim());
                // A combined date-time saves one from and to pair plus the date-time format.
                // Separate mode saves two pairs plus date and time formats.
                if (rbtFLDateTime.Checked == true)
                {
                    intFLDateTimeIsCombined = 1;
                    intDelDateTimeFrom = int.Parse(txtFL_DateTimeFrom.Text.Trim());
                    intDelDateTimeTo = int.Parse(txtFL_DateTimeTo.Text.Trim());
                    strDelimiterDateTimeFormat = txt_FLDateTimeFormat.Text.Trim();
                }
                else if (rbtFLDateTimeSeperate.Checked == true)
                {
                    intFLDateTimeIsCombined = 0;
                    intDelDateFrom = int.Parse(txtFL_DateFrom.Text.Trim());
                    intDelDateTo = int.Parse(txtFL_DateTo.Text.Trim());
                    strDelimiterDateFormat = txt_FLDateFormat.Text.Trim();
                    intDelTimeFrom = int.Parse(txtFL_TimeFrom.Text.Trim());
                    intDelTimeTo = int.Parse(txtFL_TimeTo.Text.Trim());
                    strDelimiterTimeFormat = txt_FLTimeFormat.Text.Trim();
                }
                // The punch type positions are required. A blank box throws before the try block.
                intDelPunchTypeFrom = int.Parse(txtFL_TypeFrom.Text.Trim());
                intDelPunchTypeTo = int.Parse(txtFL_TypeTo.Text.Trim());

                // When the box is unticked, the identifier positions stay 0 and the identifier
                // value stays empty.
                if (chk_FLTransIdentifier.Checked == true)
                {
                    intHasTransactionIdentifier = 1;
                    intFLTransactionIdentifierFrom = int.Parse(txtFL_TransIdentifierFrom.Text.Trim());
                    intFLTransactionIdentifierTo = int.Parse(txtFL_TransIdentifierTo.Text.Trim());
                    strDelimiter_TIValue = txtFL_TIValue.Text.Trim();
                }
                break;

            // These three database types share everything below except the connection string
            // layout and, in combined mode, which validator runs.
            case "RDBMS":
            case "MariaDB":
            case "PostgreSQL":

                if (strFileType == "RDBMS")
                {
                    // SQL Server through OLE DB. Every user-typed part goes through
                    // QuoteConnectionValue, so a ';' inside a password cannot start a new keyword.
                    // The string always ends in ';', and the validators depend on that trailing
                    // ';'.
                    strCompleteConString = "Provider=SQLOLEDB.1;Data Source=" + QuoteConnectionValue(txtServerName.Text) + ";Initial Catalog=" + QuoteConnectionValue(txtDBName.Text) + ";User Id=" + QuoteConnectionValue(txtDBUserName.Text) + ";pwd=" + QuoteConnectionValue(txtDBPassword.Text) + ";";
                }
                else
                {
                    // MariaDB and PostgreSQL use Server, Database, Uid and Pwd keys. This string
                    // also always ends in ';', because the validator's parsing loop relies on
                    // that.
                    strCompleteConString = "Server =" + QuoteConnectionValue(txtServerName.Text) + ";Database=" + QuoteConnectionValue(txtDBName.Text) + ";Uid=" + QuoteConnectionValue(txtDBUserName.Text) + ";Pwd=" + QuoteConnectionValue(txtDBPassword.Text) + ";";
                }

                //Replace Text:
                txtConnectionString.Text = "";
                // The built string is written back to the text box. From here on it is read from
                // that box, trimmed.
                txtConnectionString.Text = strCompleteConString;

                // The built string starts with a fixed keyword and ends in ';', so Trim leaves it
                // unchanged.
                strConnectionString = txtConnectionString.Text.Trim();
                strTableName = txtTableName.Text.Trim();
                // The column names read from here on are passed by name to the column checks in
                // the validators.
                strRDBMSReaderNo = txtRDBMSReaderNo.Text.Trim();
                if (chk_EmployeeId3.Checked == true)
                {
                    intIsEMPID = 1;
                }
                strRDBMSCardNo = txtRDBMSCardNo.Text.Trim();
                if (rbtDateTime.Checked == true)
                {
                    intRDBMSDateTimeIsCombined = 1;
                    strRDBMSDateTime = txtRDBMSDateTime.Text.Trim();
                    strDelimiterDateTimeFormat = txt_RDBMSDateTimeFormat.Text.Trim();
                }
                else if (rbtDateTimeSeperate.Checked == true)
                {
                    intRDBMSDateTimeIsCombined = 0;
                    strRDBMSDate = txtRDBMSDate.Text.Trim();
                    strDelimiterDateFormat = txt_RDBMSDateFormat.Text.Trim();
                    strRDBMSTime = txtRDBMSTime.Text.Trim();
                    strDelimiterTimeFormat = txt_RDBMSTimeFormat.Text.Trim();
                    //Check Encrypted Checkbox
                    if (chkEncrypted.Checked)
                    {
                        intIsEncrypted = 1;
                    }

                }

                // Read without Trim, so surrounding spaces stay part of the column name that is
                // checked and stored. The transaction identifier value below is also untrimmed.
                strRDBMSPunchType = txtRDBMSType.Text;
                if (chk_TransIdentifier.Checked == true)
                {
                    intHasTransactionIdentifier = 1;
                    strRDBMSTransactionIdentifier = txt_RDBMSTransactionIdentifier.Text.Trim();
                    strDelimiter_TIValue = txt_TIValue.Text;
                }
                // The OLE DB validators skip the flag column check when this text is "NoFlag".
                strFlagField = txt_FlagField.Text.Trim();

                //Validate input:
                bool validate_DatabaseRDBMS = false;

                if (rbtDateTime.Checked == true)
                {
                    if (strFileType == "RDBMS")
                    {
                        // The OLE DB combined date-time check runs only for the "RDBMS" type.
                        // "MariaDB" and "PostgreSQL" with a combined column use the Npgsql check.
                        validate_DatabaseRDBMS = ValidateConnectionString_DatabaseRDBMS(strConnectionString, strTableName, strRDBMSReaderNo, strRDBMSCardNo, strRDBMSDateTime, strRDBMSPunchType, strRDBMSTransactionIdentifier, strFlagField);
                    }
                    else
                    {
                        validate_DatabaseRDBMS = Postgre_ValidateConnectionString_DatabaseRDBMS(strConnectionString, strTableName, strRDBMSReaderNo, strRDBMSCardNo, strRDBMSDateTime, strRDBMSPunchType, strRDBMSTransactionIdentifier, strFlagField);
                    }
                }

                else if (rbtDateTimeSeperate.Checked == true)
                {
                    // With separate date and time, every database type in this case group goes
                    // through the OLE DB validator.
                    validate_DatabaseRDBMS = ValidateConnectionString_DatabaseRDBMS(strConnectionString, strTableName, strRDBMSReaderNo, strRDBMSCardNo, strRDBMSDate, strRDBMSTime, strRDBMSPunchType, strRDBMSTransactionIdentifier, strFlagField);

                }


                // On false, the validator has already registered its own alert and set focus, so
                // the save only needs to stop.
                if (validate_DatabaseRDBMS == false)
                    return;
                else
                {
                    //Pass the selected dropdown item to a viewstate variable so that its value could be retained on postback.
                    this.ViewState["FileType"] = strFileType;
                }

                break;
            // The MDB branch builds and stores its connection string without opening it and
            // without checking the table or its columns.
            case "MDB":
                string strDataSource1;
                string strDataSource2;
                string strDataSource3;

                // Convert.ToString turns an absent appSettings key into an empty fragment rather
                // than null.
                strDataSource1 = Convert.ToString(ConfigurationManager.AppSettings["MDBConnectionString1"]);
                strDataSource2 = Convert.ToString(ConfigurationManager.AppSettings["MDBConnectionString2"]);
                strDataSource3 = Convert.ToString(ConfigurationManager.AppSettings["MDBConnectionString3"]);

                // The connection string is the three appSettings fragments with the quoted user
                // values placed between them, in this fixed order: data source, user name,
                // password. A missing appSetting becomes an empty fragment.
                strCompleteConString = strDataSource1 + QuoteConnectionValue(txtMDBDataSource.Text) + strDataSource2 + QuoteConnectionValue(txtMDBUserName.Text) + strDataSource3 + QuoteConnectionValue(txtMDBPassword.Text) + ";";

                //Replace Text:
                txtConnectionString.Text = "";
                txtConnectionString.Text = strCompleteConString;

                strConnectionString = txtConnectionString.Text.Trim();

                // The MDB branch fills the strMDB variables. The strRDBMS variables stay empty, so
                // the insert can tell which set applies.
                strTableName = txtTableName.Text.Trim();
                // The Access path reuses the database text boxes for table and column names, but
                // stores them in the MDB fields.
                strMDBReaderNo = txtRDBMSReaderNo.Text.Trim();
                if (chk_EmployeeId3.Checked == true)
                {
                    intIsEMPID = 1;
                }
                strMDBCardNo = txtRDBMSCardNo.Text.Trim();
                if (rbtDateTime.Checked == true)
                {
                    intMDBDateTimeIsCombined = 1;
                    strMDBDateTime = txtRDBMSDateTime.Text.Trim();
                    strDelimiterDateTimeFormat = txt_RDBMSDateTimeFormat.Text.Trim();
                }
                else if (rbtDateTimeSeperate.Checked == true)
                {
                    intMDBDateTimeIsCombined = 0;
                    strMDBDate = txtRDBMSDate.Text.Trim();
                    strDelimiterDateFormat = txt_RDBMSDateFormat.Text.Trim();
                    strMDBTime = txtRDBMSTime.Text.Trim();
                    strDelimiterTimeFormat = txt_RDBMSTimeFormat.Text.Trim();
                    //Check Encrypted Checkbox
                    if (chkEncrypted.Checked)
                    {
                        intIsEncrypted = 1;
                    }
                }

                // The MDB punch type is trimmed, unlike the database punch type above.
                strMDBPunchType = txtRDBMSType.Text.Trim();
                if (chk_TransIdentifier.Checked == true)
                {
                    intHasTransactionIdentifier = 1;
                    strMDBTransactionIdentifier = txt_RDBMSTransactionIdentifier.Text.Trim();
                    strDelimiter_TIValue = txt_TIValue.Text.Trim();
                }
                strFlagField = txt_FlagField.Text.Trim();
                break;
        }

        // Both are set on every path before use, from the free-scan radio and from the UTC radio.
        int intRB;
        int intUTC1;


        // rb_Yes gives 1 and anything else gives 0. The UTC radio below follows the same rule.
        if (rb_Yes.Checked == true)
        {
            intRB = 1;
        }
        else
        {
            intRB = 0;
        }

        if(rbtn_UTCEnable.Checked==true)
        {
            intUTC1=1;
        }
        else
        {
          intUTC1=0;
        }

            // Only the duplicate check and the insert are guarded. Parse failures and validator
            // exceptions above are not caught here.
            try
            {
                int intCheckDataType;
                // Any result other than 0 is treated as an existing identical definition, and
                // nothing is saved. 'I' and 0 are passed as given.
                intCheckDataType = objTerminalDatatype.CheckTerminalDatatype('I', 0, strRawDataFormat, strFileType, strSourcePath, strBackupPath, intNumberOfFields, strDelimiter, strStrEnclByChar, strReaderNo, strCardNo, intDelDateTimeIsCombined, strDate, strTime, strDateTime, strPunchType, intDelReaderNoFrom, intDelReaderNoTo, intDelCardNoFrom, intDelCardNoTo, intFLDateTimeIsCombined, intDelDateFrom, intDelDateTo, intDelTimeFrom, intDelTimeTo, intDelDateTimeFrom, intDelDateTimeTo, intDelPunchTypeFrom, intDelPunchTypeTo, strConnectionString, strTableName, strMDBReaderNo, strMDBCardNo, intMDBDateTimeIsCombined, strMDBDate, strMDBTime, strMDBDateTime, strMDBPunchType, strRDBMSReaderNo, strRDBMSCardNo, intRDBMSDateTimeIsCombined, strRDBMSDate, strRDBMSTime, strRDBMSDateTime, strRDBMSPunchType, strFlagField);
                // Example: a second save with the same raw data format and the same field layout
                // returns a non-zero count and goes to the duplicate alert instead of inserting.
                if (intCheckDataType == 0)
                {
                    // The connection string goes through Encryption.Encrypt before it is stored.
                    // The backup type, the transaction-identifier fields and the user id are
                    // passed only to this call, not to the duplicate check.
                    objTerminalDatatype.Update_TerminalDatatype("I", 0, strRawDataFormat, strFileType, strSourcePath, strBackupPath, strBackupType, intNumberOfFields, strDelimiter, strStrEnclByChar, strReaderNo, strCardNo, intDelDateTimeIsCombined, strDate, strTime, strDateTime, strPunchType, strTransactionIdentifier, intDelReaderNoFrom, intDelReaderNoTo, intDelCardNoFrom, intDelCardNoTo, intFLDateTimeIsCombined, intDelDateFrom, intDelDateTo, intDelTimeFrom, intDelTimeTo, intDelDateTimeFrom, intDelDateTimeTo, intDelPunchTypeFrom, intDelPunchTypeTo, intFLTransactionIdentifierFrom, intFLTransactionIdentifierTo, Encryption.Encrypt(strConnectionString, ""), strTableName, strMDBReaderNo, strMDBCardNo, intMDBDateTimeIsCombined, strMDBDate, strMDBTime, strMDBDateTime, strMDBPunchType, strMDBTransactionIdentifier, strRDBMSReaderNo, strRDBMSCardNo, intRDBMSDateTimeIsCombined, strRDBMSDate, strRDBMSTime, strRDBMSDateTime, strRDBMSPunchType, strRDBMSTransactionIdentifier, strFlagField, intIsEMPID, strDelimiterDateTimeFormat, strDelimiterDateFormat, strDelimiterTimeFormat, intIsEncrypted, intHasTransactionIdentifier, strDelimiter_TIValue, gintUserId, ddlBrandType.SelectedValue, intRB, intUTC1);
                }
                else
                {
                    // Every alert on this page registers with the same type and the key "Alert".
                    // ScriptManager keeps only the first script registered under a given type and
                    // key in one request.
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_DuplicateTerminalDataType", ci) + "');", true);
                    // Focus moves to the raw data format box, because that is the usual value to
                    // change after a duplicate.
                    txtRawDataFormat.Focus();
                    return;
                }
            }

            catch (Exception ex) { Message(ex.ToString()); return; }

        // This is reached only after the insert returns without an exception. Every earlier
        // failure returned before this point.
        string strScript = "";
        strScript += "<script language='javascript'>";
        strScript = strScript + "alert('" + rm.GetString("Alert_TerminalDataTypesavedsuccessfully", ci) + "');";
        // location.replace swaps the current history entry, so going back after a save does not
        // return to this filled-in form.
        strScript += "location.replace('TA_UI_Master_TerminalDatatype.aspx');";
        strScript += "</script>";
        // The tags are already in the text, so addScriptTags is false. No other "Alert" script is
        // registered on this path, so this one is sent.
        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", strScript, false);
    }
    /// <summary>
    /// Leaves for the list page without reading or saving any input.
    /// </summary>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_TerminalDatatype.aspx");
    }
    /// <summary>
    /// Rebuilds all seven field-name lists from the number-of-fields box, so the delimiter branch
    /// of btnSave_Click can store the picked item text.
    /// </summary>
    protected void txtNumberOfFields_TextChanged(object sender, EventArgs e)
    {
        // The lists are cleared first so that changing the count replaces the old entries instead
        // of adding to them.
        ddlReaderNo.Items.Clear();
        ddlCardNo.Items.Clear();
        ddlDate.Items.Clear();
        ddlTime.Items.Clear();
        ddlDateTime.Items.Clear();
        ddlType.Items.Clear();
        ddlTransactionIdentifier.Items.Clear();

        // The placeholder text is fixed, not taken from resources. It is also what gets stored if
        // a list is left on it.
        ddlReaderNo.Items.Add("-Select-");
        ddlCardNo.Items.Add("-Select-");
        ddlDate.Items.Add("-Select-");
        ddlTime.Items.Add("-Select-");
        ddlDateTime.Items.Add("-Select-");
        ddlType.Items.Add("-Select-");
        ddlTransactionIdentifier.Items.Add("-Select-");

        // The lists are rebuilt from the field count. Example: 3 gives "-Select-", Field1, Field2,
        // Field3. Convert.ToInt16 throws on text that is not a number from -32768 to 32767. A
        // count of 0 or less leaves only "-Select-".
        for (int j = 1; j <= Convert.ToInt16(txtNumberOfFields.Text); j++)
        {
            // All seven lists get the same names in the same order, so a given FieldN sits at the
            // same index in every list.
            ddlReaderNo.Items.Add("Field" + j);
            ddlCardNo.Items.Add("Field" + j);
            ddlDate.Items.Add("Field" + j);
            ddlTime.Items.Add("Field" + j);
            ddlDateTime.Items.Add("Field" + j);
            ddlType.Items.Add("Field" + j);
            ddlTransactionIdentifier.Items.Add("Field" + j);
        }
    }
    #endregion

    #region UserDefinedFunctions

    /// <summary>
    /// Sets every caption on the page from rm. The ci parameter hides the field of the same name,
    /// and Page_Load passes that same field value in.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);

        // For Delimiter
        lbl_Rawformat.Text = rm.GetString("TerminalDataType_RawDataFormat", ci);
        lbl_Filetype.Text = rm.GetString("TerminalDataType_FileType", ci);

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
        chk_DelTransIdentifier.Text = rm.GetString("TerminalDataType_TransactionIdentifier", ci);
        lblDel_TIValue.Text = rm.GetString("TerminalDataType_TransactionIdentifier_Value", ci);

        // For Fixed Length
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

        // All seven From captions use the same resource key, one for each fixed-length from and to
        // pair.
        lbl_From1.Text = rm.GetString("email_FromDate", ci);
        lbl_From2.Text = rm.GetString("email_FromDate", ci);
        lbl_From3.Text = rm.GetString("email_FromDate", ci);
        lbl_From4.Text = rm.GetString("email_FromDate", ci);
        lbl_From5.Text = rm.GetString("email_FromDate", ci);
        lbl_From6.Text = rm.GetString("email_FromDate", ci);
        lbl_From7.Text = rm.GetString("email_FromDate", ci);

        // All seven To captions use the same resource key, matching the From captions above.
        lbl_To1.Text = rm.GetString("email_ToDate", ci);
        lbl_To2.Text = rm.GetString("email_ToDate", ci);
        lbl_To3.Text = rm.GetString("email_ToDate", ci);
        lbl_To4.Text = rm.GetString("email_ToDate", ci);
        lbl_To5.Text = rm.GetString("email_ToDate", ci);
        lbl_To6.Text = rm.GetString("email_ToDate", ci);
        lbl_To7.Text = rm.GetString("email_ToDate", ci);

        // For Database (RDBMS)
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
        lbl_Date3.Text = rm.GetString("Reports_Date", ci);
        lbl_Time3.Text = rm.GetString("TerminalDataType_Time", ci);
        lbl_RDBMSDateTimeFormat.Text = rm.GetString("TerminalDataType_DateTimeFormat", ci);
        lbl_RDBMSDateFormat.Text = rm.GetString("DateandTimeFormat_DateFormat", ci);
        lbl_RDBMSTimeFormat.Text = rm.GetString("DateandTimeFormat_TimeFormat", ci);

        lbl_Type3.Text = rm.GetString("PunchTypes_PunchTypes", ci);
        chk_TransIdentifier.Text = rm.GetString("TerminalDataType_TransactionIdentifier", ci);
        lbl_TransactionIdentifier3.Text = rm.GetString("TerminalDataType_TransactionIdentifier", ci);
        lbl_TIValue.Text = rm.GetString("TerminalDataType_TransactionIdentifier_Value", ci);
        lbl_FlagField.Text = rm.GetString("TerminalDatatype_FlagField", ci);

        //dt and rbts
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


        // Labels
        lbl_HeaderTerminalDatatype.Text = rm.GetString("Masters_Terminal_TerminalDataType", ci);

        // Buttons
        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnCancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lblBrandType.Text = rm.GetString("BrandType", ci);

        chkEncrypted.Text = rm.GetString("Encrypt", ci);

        //File Type
        ddlFileType.Items[0].Text = rm.GetString("Select", ci);

        lbl_DBServerName.Text = rm.GetString("Server_Name", ci);
        lbl_DBDatabaseName.Text = rm.GetString("DBDatabaseName", ci);

        lbl_DBUserName.Text = rm.GetString("DBUserID", ci);
        lbl_DBPassword.Text = rm.GetString("Caption_Password", ci);

        lbl_MDBDataSource.Text = rm.GetString("MDBDataSource", ci);

        lbl_MDBUserName.Text = rm.GetString("DBUserID", ci);
        lbl_MDBPassword.Text = rm.GetString("Caption_Password", ci);
        //Is Free Scan Device

        lblTerminalType.Text = rm.GetString("lbl_IsFreeScandevice", ci);
        rb_Yes.Text = rm.GetString("ShiftSetting_Yes", ci);
        rb_No.Text = rm.GetString("ShiftSetting_No", ci);

    }
    /// <summary>
    /// Returns the value unchanged when it is null, empty, or holds none of ';', single quote or
    /// double quote. Otherwise it wraps the value in double quotes and doubles any inner double
    /// quote, so the value stays one value in a key=value; connection string. Example: a;b becomes
    /// "a;b", and he"llo becomes "he""llo".
    /// </summary>
    private static string QuoteConnectionValue(string value)
    {
        // A null value is returned as null, and string concatenation then adds nothing for it. A
        // single quote alone also triggers quoting, so o'k becomes "o'k".
        if (string.IsNullOrEmpty(value) || value.IndexOfAny(new[] { ';', '\'', '"' }) < 0)
        {
            return value;
        }
        return "\"" + value.Replace("\"", "\"\"") + "\"";
    }
    /// <summary>
    /// Checks the add right for the session's user group, and redirects to the landing page when
    /// the right is absent.
    /// </summary>
    private void UserRights()
    {
        // The rights check passes when at least one row is returned for this user group and
        // "addPrv".
        ds_Checkuser = objCheckUser.checkRights(10, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        // checkRights must return at least one table. Any row in that first table grants the
        // right.
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    /// <summary>
    /// Validates a combined date-time source through OLE DB. It opens the connection string, and
    /// for brands other than the two named ones it looks up the table id in sysobjects and checks
    /// each column name in syscolumns. On the first failure it registers an alert, focuses the
    /// matching box and returns false. It returns true when every check passes or the checks are
    /// skipped for the brand.
    /// </summary>
    private bool ValidateConnectionString_DatabaseRDBMS(string connectionString, string tableName, string readerNo, string cardNo, string dateTime, string punchType, string transactionIdentifier, string flag)
    {
        string strConStringToValidate = connectionString;
        string[] strSingleConStringPart = strConStringToValidate.Split(';');

        // The key is upper-cased once here, and each segment key is upper-cased in the loop, so
        // the comparison ignores case.
        string strNeedForCheck = "Initial Catalog";
        strNeedForCheck = strNeedForCheck.ToUpper();

        string stringNoDBName = string.Empty;
        string strDBNameCheckString = string.Empty;

        // The loop stops at Length - 1 because the string always ends in ';', so the last split
        // element is empty. Example: "A=1;B=2;" splits into "A=1", "B=2" and "", and only the
        // first two are visited.
        for (int i = 0; i < strSingleConStringPart.Length - 1; i++)
        {
            string act = strSingleConStringPart[i];
            string[] split = act.Split('=');

            // A segment with no '=' still yields split[0]. The upper-cased key is compared with
            // "INITIAL CATALOG", so the match ignores case.
            string strCheckField = Convert.ToString(split[0]);
            strCheckField = strCheckField.ToUpper();
            if (strNeedForCheck == strCheckField)
            {
                // Only the text between the first and second '=' is kept as the catalog name.
                strDBNameCheckString = Convert.ToString(split[1]);
                continue;
            }
            else
            {
                // The other segments are joined back together, each followed by ';'.
                stringNoDBName = stringNoDBName + Convert.ToString(strSingleConStringPart[i]) + ";";
            }

        }

        //Validate Connection String, Table Name, Reader Number Field Name,
        //Card Number Field Name, Date And Time Field Name, Punch Type Field Name,
        //Transaction Identifier Field Name, Flag Field Name.

        string con1 = connectionString;
        // The connection is declared outside the try so that the queries after it can use the
        // opened connection.
        OleDbConnection myConnection;
        try
        {
            myConnection = new OleDbConnection(con1);
            // Open throws for a bad server, bad credentials or a malformed string, and that
            // exception goes to the catch below.
            myConnection.Open();
            // This check is reached only when Open returns without throwing. A failed open goes to
            // the catch below.
            if (myConnection.State != ConnectionState.Open)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidConnectionStringPleaseverify", ci) + "');", true);
                txtConnectionString.Focus();
                return false;
            }
        }
        catch(Exception ex)
        {
        // The provider's own message text is what the user sees, not a resource string.
        string msg_ex = "";
            msg_ex = ex.Message.ToString();
            // The single-quote replacement keeps the message inside the alert's JavaScript string.
            msg_ex = msg_ex.Replace("'", "\"");

            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + msg_ex + "');", true);
            txtConnectionString.Focus();
            return false;
        }

        // For these two brand names the table and column checks are skipped. In that case only a
        // successful open is required.
        if (Convert.ToString(ddlBrandType.SelectedItem.Text) != "ESSL" && Convert.ToString(ddlBrandType.SelectedItem.Text) != "Suprema-Biostar 2")
        {
            // cmdTableString receives each column lookup result, and cmdReaderString holds the SQL
            // text of each lookup.
            string cmdTableString = string.Empty;
            string cmdReaderString = string.Empty;
            // OLE DB parameters are positional '?' markers. The "@name" label is only a label, so
            // the order of added parameters is what matters. Type 'U' in sysobjects selects user
            // tables only.
            string strQuery = "select id, name from sysobjects where xtype='U' and type='U' and name = ?";

            // This command runs on the connection opened above, which stays open for every lookup
            // that follows.
            OleDbCommand cmd_1 = new OleDbCommand(strQuery, myConnection);
            cmd_1.Parameters.AddWithValue("@name", tableName);
            // ExecuteScalar returns the first column of the first row, which is the table's object
            // id. When no row matches it returns null, and Convert.ToInt32 turns null into 0. So 0
            // always means the table was not found.
            int count = Convert.ToInt32(cmd_1.ExecuteScalar());
            if (count == 0)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SpecifiedTableNameisnotcorrectPleaseverify", ci) + "');", true);
                txtTableName.Focus();
                myConnection.Close();
                return false;
            }

            else
            {
                // The id found above is the only key used to find the columns. Each field name is
                // checked as its own column of that table.
                cmdReaderString = "select name from syscolumns where id = " + count + " and name=?";
                cmd_1 = new OleDbCommand(cmdReaderString, myConnection);
                cmd_1.Parameters.AddWithValue("@name", readerNo);
                // Convert.ToString turns a null scalar into an empty string, so an empty result
                // means the column does not exist.
                cmdTableString = Convert.ToString(cmd_1.ExecuteScalar());

                if (cmdTableString == string.Empty)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SpecifiedReaderNoisnotcorrectPleaseverify", ci) + "');", true);
                    txtRDBMSReaderNo.Focus();
                    myConnection.Close();
                    return false;
                }

                // The card number column is checked the same way, against the same table id.
                cmdReaderString = "select name from syscolumns where id = " + count + " and name=?";
                cmd_1 = new OleDbCommand(cmdReaderString, myConnection);
                cmd_1.Parameters.AddWithValue("@name", cardNo);
                cmdTableString = Convert.ToString(cmd_1.ExecuteScalar());
                if (cmdTableString == string.Empty)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SpecifiedCardNoisnotcorrectPleaseverify", ci) + "');", true);
                    txtRDBMSCardNo.Focus();
                    myConnection.Close();
                    return false;
                }

                // In this overload the dateTime argument is the single combined column.
                cmdReaderString = "select name from syscolumns where id = " + count + " and name=?";
                cmd_1 = new OleDbCommand(cmdReaderString, myConnection);
                cmd_1.Parameters.AddWithValue("@name", dateTime);
                cmdTableString = Convert.ToString(cmd_1.ExecuteScalar());
                if (cmdTableString == string.Empty)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SpecifiedinputisnotcorrectPleaseverify", ci) + "');", true);
                    txtRDBMSDateTime.Focus();
                    myConnection.Close();
                    return false;
                }

                // The punch type column is always checked, unlike the transaction identifier and
                // flag columns.
                cmdReaderString = "select name from syscolumns where id = " + count + " and name=?";
                cmd_1 = new OleDbCommand(cmdReaderString, myConnection);
                cmd_1.Parameters.AddWithValue("@name", punchType);
                cmdTableString = Convert.ToString(cmd_1.ExecuteScalar());

                if (cmdTableString == string.Empty)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SpecifiedPunchTypeisnotcorrectPleaseverify", ci) + "');", true);
                    txtRDBMSType.Focus();
                    myConnection.Close();
                    return false;
                }

                // The transaction identifier column is checked only when its box is ticked, which
                // matches what btnSave collects.
                if (chk_TransIdentifier.Checked == true)
                {
                    cmdReaderString = "select name from syscolumns where id = " + count + " and name=?";
                    cmd_1 = new OleDbCommand(cmdReaderString, myConnection);
                    cmd_1.Parameters.AddWithValue("@name", transactionIdentifier);
                    cmdTableString = Convert.ToString(cmd_1.ExecuteScalar());
                    if (cmdTableString == string.Empty)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SpecifiedTransactionIdentifierisnotcorrectPleaseverify", ci) + "');", true);
                        txt_RDBMSTransactionIdentifier.Focus();
                        myConnection.Close();
                        return false;
                    }
                }

                // "NoFlag" is a reserved value meaning no flag column, so the flag check is
                // skipped. The separate date and time overload skips it the same way.
                if (flag != "NoFlag")
                {
                    cmdReaderString = "select name from syscolumns where id = " + count + " and name=?";
                    cmd_1 = new OleDbCommand(cmdReaderString, myConnection);
                    cmd_1.Parameters.AddWithValue("@name", flag);
                    cmdTableString = Convert.ToString(cmd_1.ExecuteScalar());
                    if (cmdTableString == string.Empty)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SpecifiedFlagisnotcorrectPleaseverify", ci) + "');", true);
                        txt_FlagField.Focus();
                        myConnection.Close();
                        return false;
                    }
                }
                // The connection is closed here after the last column check passes. Each failure
                // path closes it before returning.
                myConnection.Close();
            }
        }
            return true;
    }
    /// <summary>
    /// Validates a combined date-time source for MariaDB and PostgreSQL through Npgsql. It follows
    /// the same order as the OLE DB combined validator: open, table id, then reader, card,
    /// date-time and punch type columns, the transaction identifier when ticked, and the flag.
    /// There is no brand exception here, so every check runs for every brand.
    /// </summary>
    private bool Postgre_ValidateConnectionString_DatabaseRDBMS(string connectionString, string tableName, string readerNo, string cardNo, string dateTime, string punchType, string transactionIdentifier, string flag)
    {
        string strConStringToValidate = connectionString;
        string[] strSingleConStringPart = strConStringToValidate.Split(';');

        string strNeedForCheck = "Initial Catalog";
        strNeedForCheck = strNeedForCheck.ToUpper();

        string stringNoDBName = string.Empty;
        string strDBNameCheckString = string.Empty;

        // This loop is the same segment split as in the OLE DB validator, and the same trailing
        // ';' rule applies.
        for (int i = 0; i < strSingleConStringPart.Length - 1; i++)
        {
            string act = strSingleConStringPart[i];
            string[] split = act.Split('=');

            string strCheckField = Convert.ToString(split[0]);
            strCheckField = strCheckField.ToUpper();
            if (strNeedForCheck == strCheckField)
            {
                strDBNameCheckString = Convert.ToString(split[1]);
                continue;
            }
            else
            {
                stringNoDBName = stringNoDBName + Convert.ToString(strSingleConStringPart[i]) + ";";
            }

        }

        //Validate Connection String, Table Name, Reader Number Field Name,
        //Card Number Field Name, Date And Time Field Name, Punch Type Field Name,
        //Transaction Identifier Field Name, Flag Field Name.

        string con1 = connectionString;
        NpgsqlConnection myConnection;
        try
        {
            myConnection = new NpgsqlConnection(con1);
            // As in the OLE DB version, an open that fails throws into the catch rather than
            // reaching the state check.
            myConnection.Open();
            if (myConnection.State != ConnectionState.Open)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidConnectionStringPleaseverify", ci) + "');", true);
                txtConnectionString.Focus();
                return false;
            }
        }
        catch (Exception ex)
        {
            string msg_ex = "";
            msg_ex = ex.Message.ToString();
            // The quote replacement keeps the provider message inside the alert's single-quoted
            // JavaScript string.
            msg_ex = msg_ex.Replace("'", "\"");

            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + msg_ex + "');", true);
            txtConnectionString.Focus();
            return false;
        }


        string cmdTableString = string.Empty;
        string cmdReaderString = string.Empty;
        // Npgsql binds named parameters, so here the "@name" label must match the marker in the
        // SQL text.
        string strQuery = "select id, name from sysobjects where xtype='U' and type='U' and name = @name";

        NpgsqlCommand cmd_2 = new NpgsqlCommand(strQuery, myConnection);
        cmd_2.Parameters.AddWithValue("@name", tableName);
        // A null scalar becomes 0, so 0 means no matching table row.
        int count = Convert.ToInt32(cmd_2.ExecuteScalar());
        if (count == 0)
        {
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SpecifiedTableNameisnotcorrectPleaseverify", ci) + "');", true);
            txtTableName.Focus();
            myConnection.Close();
            return false;
        }

        else
        {
            // Each column lookup binds its own @name parameter and uses the table id found above.
            cmdReaderString = "select name from syscolumns where id = " + count + " and name=@name";
            cmd_2 = new NpgsqlCommand(cmdReaderString, myConnection);
            cmd_2.Parameters.AddWithValue("@name", readerNo);
            cmdTableString = Convert.ToString(cmd_2.ExecuteScalar());

            if (cmdTableString == string.Empty)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SpecifiedReaderNoisnotcorrectPleaseverify", ci) + "');", true);
                txtRDBMSReaderNo.Focus();
                myConnection.Close();
                return false;
            }

            cmdReaderString = "select name from syscolumns where id = " + count + " and name=@name";
            cmd_2 = new NpgsqlCommand(cmdReaderString, myConnection);
            cmd_2.Parameters.AddWithValue("@name", cardNo);
            cmdTableString = Convert.ToString(cmd_2.ExecuteScalar());
            if (cmdTableString == string.Empty)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SpecifiedCardNoisnotcorrectPleaseverify", ci) + "');", true);
                txtRDBMSCardNo.Focus();
                myConnection.Close();
                return false;
            }

            cmdReaderString = "select name from syscolumns where id = " + count + " and name=@name";
            cmd_2 = new NpgsqlCommand(cmdReaderString, myConnection);
            cmd_2.Parameters.AddWithValue("@name", dateTime);
            cmdTableString = Convert.ToString(cmd_2.ExecuteScalar());
            if (cmdTableString == string.Empty)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SpecifiedinputisnotcorrectPleaseverify", ci) + "');", true);
                txtRDBMSDateTime.Focus();
                myConnection.Close();
                return false;
            }

            cmdReaderString = "select name from syscolumns where id = " + count + " and name=@name";
            cmd_2 = new NpgsqlCommand(cmdReaderString, myConnection);
            cmd_2.Parameters.AddWithValue("@name", punchType);
            cmdTableString = Convert.ToString(cmd_2.ExecuteScalar());

            if (cmdTableString == string.Empty)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SpecifiedPunchTypeisnotcorrectPleaseverify", ci) + "');", true);
                txtRDBMSType.Focus();
                myConnection.Close();
                return false;
            }

            // As in the OLE DB version, the transaction identifier column is checked only when its
            // box is ticked.
            if (chk_TransIdentifier.Checked == true)
            {
                cmdReaderString = "select name from syscolumns where id = " + count + " and name=@name";
                cmd_2 = new NpgsqlCommand(cmdReaderString, myConnection);
                cmd_2.Parameters.AddWithValue("@name", transactionIdentifier);
                cmdTableString = Convert.ToString(cmd_2.ExecuteScalar());
                if (cmdTableString == string.Empty)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SpecifiedTransactionIdentifierisnotcorrectPleaseverify", ci) + "');", true);
                    txt_RDBMSTransactionIdentifier.Focus();
                    myConnection.Close();
                    return false;
                }
            }

            cmdReaderString = "select name from syscolumns where id = " + count + " and name=@name";
            cmd_2 = new NpgsqlCommand(cmdReaderString, myConnection);
            cmd_2.Parameters.AddWithValue("@name", flag);
            cmdTableString = Convert.ToString(cmd_2.ExecuteScalar());
            if (cmdTableString == string.Empty)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SpecifiedFlagisnotcorrectPleaseverify", ci) + "');", true);
                txt_FlagField.Focus();
                myConnection.Close();
                return false;
            }
            // The connection is closed only after every column check has passed. Each failure path
            // closes it before returning.
            myConnection.Close();
        }
        return true;
    }
    /// <summary>
    /// This overload is for separate date and time columns and takes nine strings. The eight-string
    /// overload is for a combined date-time column. The compiler picks one by argument count.
    /// </summary>
    private bool ValidateConnectionString_DatabaseRDBMS(string connectionString, string tableName, string readerNo, string cardNo, string date, string time, string punchType, string transactionIdentifier, string flag)
    {
        // This overload starts with the same segment split and open as the combined OLE DB
        // validator, and the same trailing ';' rule applies.
        string strConStringToValidate = connectionString;
        string[] strSingleConStringPart = strConStringToValidate.Split(';');

        string strNeedForCheck = "Initial Catalog";
        strNeedForCheck = strNeedForCheck.ToUpper();

        string stringNoDBName = string.Empty;
        string strDBNameCheckString = string.Empty;

        for (int i = 0; i < strSingleConStringPart.Length - 1; i++)
        {
            string act = strSingleConStringPart[i];
            string[] split = act.Split('=');

            string strCheckField = Convert.ToString(split[0]);
            strCheckField = strCheckField.ToUpper();
            if (strNeedForCheck == strCheckField)
            {
                strDBNameCheckString = Convert.ToString(split[1]);
                continue;
            }
            else
            {
                stringNoDBName = stringNoDBName + Convert.ToString(strSingleConStringPart[i]) + ";";
            }

        }

        //Validate Connection String, Table Name, Reader Number Field Name,
        //Card Number Field Name, Date And Time Field Name, Punch Type Field Name,
        //Transaction Identifier Field Name, Flag Field Name.

        string con1 = connectionString;
        OleDbConnection myConnection;
        try
        {
            myConnection = new OleDbConnection(con1);
            // The separate date and time overload has no brand exception, so after a successful
            // open the table and columns are checked for every brand.
            myConnection.Open();
            if (myConnection.State != ConnectionState.Open)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidConnectionStringPleaseverify", ci) + "');", true);
                txtConnectionString.Focus();
                return false;
            }
        }
        catch(Exception ex)
        {
            // A single quote in the provider message is turned into a double quote so it cannot
            // end the JavaScript string literal inside alert.
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + ex.Message.Replace("'", "\"") + "')", true);
            txtConnectionString.Focus();
            return false;
        }


        // Brand-specific setup SQL is run before the table lookup, so objects the script creates
        // already exist when they are checked. The file is resolved relative to this page through
        // Server.MapPath. When the file is absent, this step is skipped without any message.
        if (Convert.ToString(ddlBrandType.SelectedItem.Text) == "Suprema")
        {
            // Only the "Suprema" brand uses this file. Server.MapPath resolves the name next to
            // this page.
            if (System.IO.File.Exists(Server.MapPath("BioStar_TriggerTableCreation.sql")))
            {
                // The using block closes the reader even if a batch execution throws.
                using (StreamReader reader = new StreamReader(Server.MapPath("BioStar_TriggerTableCreation.sql")))
                {
                    while (!reader.EndOfStream)
                    {
                        // A new builder per batch, so one batch's text never carries into the
                        // next.
                        StringBuilder sb = new StringBuilder();
                        // The file is cut into batches at each line that reads GO, ignoring case
                        // and surrounding spaces. GO is a batch separator for client tools, not a
                        // statement. The GO line itself is never added to a batch.
                        while (!reader.EndOfStream)
                        {
                            var line = reader.ReadLine();
                            // The comparison is made on the trimmed, upper-cased line. Example: "
                            // go " ends a batch, but "GO;" does not.
                            if (line != null && line.ToUpper().Trim().Equals("GO")) break;
                            sb.AppendLine(line);
                        }
                        // Each batch is executed on its own against the same connection string. A
                        // trailing GO can leave a last batch that is empty or whitespace only.
                        objTerminalDatatype.ExecuteTriggerAndTableScript(System.Convert.ToString(sb), con1);
                    }
                }
            }
        }

        else if (Convert.ToString(ddlBrandType.SelectedItem.Text) == "Suprema-Biostar 2")
        {
            if (System.IO.File.Exists(Server.MapPath("BioStar2_TriggerTableCreation.sql")))
            {
                using (StreamReader reader = new StreamReader(Server.MapPath("BioStar2_TriggerTableCreation.sql")))
                {
                    while (!reader.EndOfStream)
                    {
                        StringBuilder sb = new StringBuilder();
                        while (!reader.EndOfStream)
                        {
                            var line = reader.ReadLine();
                            if (line != null && line.ToUpper().Trim().Equals("GO")) break;
                            sb.AppendLine(line);
                        }
                        // The same batch loop runs with the BioStar2 script. Each batch is passed
                        // the connection string, not the open myConnection.
                        objTerminalDatatype.ExecuteTriggerAndTableScript(System.Convert.ToString(sb), con1);
                    }
                }
            }
        }


        // From here on, the separate date and time overload uses the same lookups as the combined
        // one, with a date check and a time check in place of the single date-time check.
        string cmdTableString = string.Empty;
        string cmdReaderString = string.Empty;
        string strQuery = "select id, name from sysobjects where xtype='U' and type='U' and name = ?";

        OleDbCommand cmd_1 = new OleDbCommand(strQuery, myConnection);
        cmd_1.Parameters.AddWithValue("@name", tableName);
        // As in the other validators, a null scalar becomes 0, which means the table was not
        // found.
        int count = Convert.ToInt32(cmd_1.ExecuteScalar());
        if (count == 0)
        {
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SpecifiedTableNameisnotcorrectPleaseverify", ci) + "');", true);
            txtTableName.Focus();
            myConnection.Close();
            return false;
        }

        else
        {
            cmdReaderString = "select name from syscolumns where id = " + count + " and name=?";
            cmd_1 = new OleDbCommand(cmdReaderString, myConnection);
            cmd_1.Parameters.AddWithValue("@name", readerNo);
            cmdTableString = Convert.ToString(cmd_1.ExecuteScalar());

            if (cmdTableString == string.Empty)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SpecifiedReaderNoisnotcorrectPleaseverify", ci) + "');", true);
                txtRDBMSReaderNo.Focus();
                myConnection.Close();
                return false;
            }

            cmdReaderString = "select name from syscolumns where id = " + count + " and name=?";
            cmd_1 = new OleDbCommand(cmdReaderString, myConnection);
            cmd_1.Parameters.AddWithValue("@name", cardNo);
            cmdTableString = Convert.ToString(cmd_1.ExecuteScalar());
            if (cmdTableString == string.Empty)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SpecifiedCardNoisnotcorrectPleaseverify", ci) + "');", true);
                txtRDBMSCardNo.Focus();
                myConnection.Close();
                return false;
            }

            cmdReaderString = "select name from syscolumns where id = " + count + " and name=?";
            cmd_1 = new OleDbCommand(cmdReaderString, myConnection);
            // The date column is looked up by itself against the same table id.
            cmd_1.Parameters.AddWithValue("@name", date);
            cmdTableString = Convert.ToString(cmd_1.ExecuteScalar());
            if (cmdTableString == string.Empty)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SpecifiedinputisnotcorrectPleaseverify", ci) + "');", true);
                txtRDBMSDate.Focus();
                myConnection.Close();
                return false;
            }

            cmdReaderString = "select name from syscolumns where id = " + count + " and name=?";
            cmd_1 = new OleDbCommand(cmdReaderString, myConnection);
            // The time check shows the same alert text as the date check. Only the focused box
            // differs.
            cmd_1.Parameters.AddWithValue("@name", time);
            cmdTableString = Convert.ToString(cmd_1.ExecuteScalar());
            if (cmdTableString == string.Empty)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SpecifiedinputisnotcorrectPleaseverify", ci) + "');", true);
                txtRDBMSTime.Focus();
                myConnection.Close();
                return false;
            }

            cmdReaderString = "select name from syscolumns where id = " + count + " and name=?";
            cmd_1 = new OleDbCommand(cmdReaderString, myConnection);
            cmd_1.Parameters.AddWithValue("@name", punchType);
            cmdTableString = Convert.ToString(cmd_1.ExecuteScalar());

            if (cmdTableString == string.Empty)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SpecifiedPunchTypeisnotcorrectPleaseverify", ci) + "');", true);
                txtRDBMSType.Focus();
                myConnection.Close();
                return false;
            }

            if (chk_TransIdentifier.Checked == true)
            {
                cmdReaderString = "select name from syscolumns where id = " + count + " and name=?";
                cmd_1 = new OleDbCommand(cmdReaderString, myConnection);
                cmd_1.Parameters.AddWithValue("@name", transactionIdentifier);
                cmdTableString = Convert.ToString(cmd_1.ExecuteScalar());
                if (cmdTableString == string.Empty)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SpecifiedTransactionIdentifierisnotcorrectPleaseverify", ci) + "');", true);
                    txt_RDBMSTransactionIdentifier.Focus();
                    myConnection.Close();
                    return false;

                }
            }

            // When the flag is "NoFlag", the flag lookup is skipped and the connection is closed
            // below.
            if (flag != "NoFlag")
            {
                cmdReaderString = "select name from syscolumns where id = " + count + " and name=?";
                cmd_1 = new OleDbCommand(cmdReaderString, myConnection);
                cmd_1.Parameters.AddWithValue("@name", flag);
                cmdTableString = Convert.ToString(cmd_1.ExecuteScalar());
                if (cmdTableString == string.Empty)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SpecifiedFlagisnotcorrectPleaseverify", ci) + "');", true);
                    txt_FlagField.Focus();
                    myConnection.Close();
                    return false;

                }
            }
            // The connection is closed only after every check has passed. Each failure path closes
            // it before returning.
            myConnection.Close();
        }
        return true;

    }

    #endregion
}
