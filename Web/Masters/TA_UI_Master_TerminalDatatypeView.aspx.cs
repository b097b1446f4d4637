/*
 * Shows one terminal data type record read-only and offers modify, delete, restore, permanent
 * delete and back actions for it. Every request runs Page_Load in a fixed order: it loads the
 * session's language resources, sets the captions, checks the user group's rights (which can
 * redirect away), picks left-to-right or right-to-left stylesheets, and hides the delete-status
 * controls from anyone who is not SuperAdmin. Only the first request reads the record and fills
 * the value labels; postbacks rely on the labels' view state. The record's file type decides which
 * label group is filled: delimiter, fixed length, or the RDBMS/MDB group, whose connection string
 * is split into parts with the password masked. The button handlers act on gintTerminalDatatypeID,
 * which Page_Load reads again from the query string on every request, so postbacks always act on
 * the record that was shown.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DataAccessLayer;
using System.Data;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Reflection;

public class Masters_TA_UI_Master_TerminalDatatypeView : Base.BasePage
{
    #region DeclareDataObject

    /// <summary>
    /// Data-layer object that reads the record and runs temporary delete, restore and permanent
    /// delete, chosen by a mode string.
    /// </summary>
    TerminalDatatypeEventData objTerminalDatatype = new TerminalDatatypeEventData();
    /// <summary>
    /// Used only to count how many terminals still use this data type before a delete is allowed.
    /// </summary>
    TerminalEventData objTerminalEventData = new TerminalEventData();

    /// <summary>
    /// Returns the current user group's view, modify and delete privileges for UserRights.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();

    //Resource Manager Obj Addded
    ResourceManager rm;
    /// <summary>
    /// rm and ci are set at the start of Page_Load and used by every caption and message lookup
    /// afterwards, including those in the button handlers.
    /// </summary>
    CultureInfo ci;

    cls_Common objCommon = new cls_Common();

    /// <summary>
    /// Holds the query result; GetTerminalDatatypeDetails reads only row 0 of its first table.
    /// </summary>
    DataSet dsTerminalDataType = new DataSet();
    DataTable dtTerminalDataType = new DataTable();

    /// <summary>
    /// Declared Variable to hold TemrinalDataType_ID value.
    /// </summary>
    int gintTerminalDatatypeID = 0;
    /// <summary>
    /// Set from the raw data format label in the delete handlers and not read anywhere else in this
    /// class.
    /// </summary>
    string strRawdataFormat = string.Empty;
    /// <summary>
    /// Employee id from the session, passed to the data layer with each delete or restore so it
    /// knows who made the change.
    /// </summary>
    int gintUserId;

    /// <summary>
    /// Stays empty when the session has no group name, and an empty value counts as not SuperAdmin.
    /// </summary>
    private string gstrUserGroupName = string.Empty;
    #endregion

    /// <summary>
    /// Gives the page the profile typed as DefaultProfile by casting Context.Profile, instead of
    /// the base page's untyped property.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    /// <summary>
    /// Returns the running application object cast to the site's global_asax type, so
    /// application-level members are reached without a cast at each use.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }

    #region Controls and

    /// <summary>
    /// loadcss sets the Href of these five stylesheet links for each request, depending on the
    /// active language.
    /// </summary>
    protected HtmlLink stylebootstrap;
    protected HtmlLink stylefontawesome;
    protected HtmlLink styleAdminLTE;
    protected HtmlLink stylecustom;
    protected HtmlLink stylefonts;
    protected HtmlHead Head1;
    protected Label lbl_HeaderTerminalDatatype;
    protected Label lbl_BrandType;
    protected Label lblBrandType;
    protected Label lblTerminalType;
    protected Label lbl_TerminalType;
    protected Label lbl_Rawformat;
    protected Label lbl_RawDataFormat;
    protected Label lbl_FileType1;
    protected Label lbl_FileType;
    protected Label lbl_Conn_File_Path;
    protected Label lbl_FileSourcePath1;
    protected Label lbl_DelFileSourcePath;
    protected Label lbl_FileBackupPath1;
    protected Label lbl_DelFileBackupPath;
    protected Label lbl_FileBackupType1;
    protected Label lbl_DelFileBackupType;
    protected Label lbl_NumberofFields;
    protected Label lbl_NoOfFields;
    protected Label lbl_Delimiter1;
    protected Label lbl_Delimiter;
    protected Label lbl_StringEnclosedBy1;
    protected Label lbl_StringEnclosedBy;
    protected Label lbl_OurFormat1;
    protected Label lbl_RawFileFields1;
    protected Label lbl_ReaderNo1;
    protected Label lbl_DelReaderNo;
    protected Label lbl_CardNo1;
    protected Label lbl_DelCardNo;
    protected Label lbl_Type1;
    protected Label lbl_DelType;
    protected Label lbl_DateandTime1;
    protected Label lbl_DateTimeSeparate;
    protected Label lbl_Date4;
    protected Label lbl_DelDate;
    protected Label lbl_DateFormat1;
    protected Label lbl_DelDateFormat;
    protected Label lbl_Time4;
    protected Label lbl_DelTime;
    protected Label lbl_TimeFormat1;
    protected Label lbl_DelTimeFormat;
    protected Label lbl_DateTimeCombine;
    protected Label lbl_DateandTime2;
    protected Label lbl_DelDateTime;
    protected Label lbl_DateTimeFormat1;
    protected Label lbl_DelDateTimeFormat;
    protected Label lbl_Trans_Identifier;
    protected Label lbl_TransIdentifier1;
    protected Label lbl_DelTransIdentifier;
    protected Label lbl_TransIdentifierValue1;
    protected Label lbl_DelTIValue;
    protected Label lbl_Conn_File_Path1;
    protected Label lbl_FileSourcePath2;
    protected Label lbl_FLFileSourcePath;
    protected Label lbl_FileBackupPath2;
    protected Label lbl_FLFileBackupPath;
    protected Label lbl_FileBackupType2;
    protected Label lbl_FLFileBackupType;
    protected Label lbl_ReaderNo2;
    protected Label lbl_From1;
    protected Label lbl_FLReaderNoFrom;
    protected Label lbl_To1;
    protected Label lbl_FLReaderNoTo;
    protected Label lbl_CardNo2;
    protected Label lbl_From2;
    protected Label lbl_FLCardNoFrom;
    protected Label lbl_To2;
    protected Label lbl_FLCardNoTo;
    protected Label lbl_OurFormat2;
    protected Label lbl_RawFileFields2;
    protected Label lbl_DateandTime3;
    protected Label lbl_Date2;
    protected Label lbl_From3;
    protected Label lbl_FLDateFrom;
    protected Label lbl_To3;
    protected Label lbl_FLDateTo;
    protected Label lbl_DateFormat2;
    protected Label lbl_FLDateFormat;
    protected Label lbl_Time2;
    protected Label lbl_From4;
    protected Label lbl_FLTimeFrom;
    protected Label lbl_To4;
    protected Label lbl_FLTimeTo;
    protected Label lbl_TimeFormat2;
    protected Label lbl_FLTimeFormat;
    protected Label lblFixedLengthDateTimeCombine;
    protected Label lbl_From5;
    protected Label lbl_FLDateTimeFrom;
    protected Label lbl_To5;
    protected Label lbl_FLDateTimeTo;
    protected Label lbl_DateTimeFormat2;
    protected Label lbl_FLDateTimeFormat;
    protected Label lbl_Type2;
    protected Label lbl_From6;
    protected Label lbl_FLTypeFrom;
    protected Label lbl_To6;
    protected Label lbl_FLTypeTo;
    protected Label lbl_TransIdentifier2;
    protected Label lbl_From7;
    protected Label lbl_FLTransIdentifierFrom;
    protected Label lbl_To7;
    protected Label lbl_FLTransIdentifierTo;
    protected Label lbl_TransIdentifierValue2;
    protected Label lbl_FLTIValue;
    protected Label lbl_ConnectionString;
    protected Label lbl_ConnectionString1;
    protected Label lbl_DBServerName1;
    protected Label lbl_DBServerName;
    protected Label lbl_DBDatabaseName1;
    protected Label lbl_DBDatabaseName;
    protected Label lbl_DBUserName1;
    protected Label lbl_DBUserName;
    protected Label lbl_DBPassword1;
    protected Label lbl_DBPassword;
    protected Label lbl_MDBDataSource1;
    protected Label lbl_MDBDataSource;
    protected Label lbl_MDBUserName1;
    protected Label lbl_MDBUserName;
    protected Label lbl_MDBPassword1;
    protected Label lbl_MDBPassword;
    protected Label lbl_TableName1;
    protected Label lbl_TableName;
    protected Label lbl_OurFormat3;
    protected Label lbl_RawFileFields3;
    protected Label lbl_ReaderNo3;
    protected Label lbl_RDBMSReaderNo;
    protected Label lbl_CardNo3;
    protected Label lbl_RDBMSCardNo;
    protected Label lbl_Type3;
    protected Label lbl_RDBMSType;
    protected Label lbl_DateTimeSeparate1;
    protected Label lbl_Date3;
    protected Label lbl_RDBMSDate;
    protected Label lbl_DateFormat3;
    protected Label lbl_RDBMSDateFormat;
    protected Label lbl_Time3;
    protected Label lbl_RDBMSTime;
    protected Label lbl_TimeFormat3;
    protected Label lbl_RDBMSTimeFormat;
    protected Label lbl_DateTimeCombine1;
    protected Label lbl_DateandTime4;
    protected Label lbl_DateandTime5;
    protected Label lbl_RDBMSDateTime;
    protected Label lbl_DateTimeFormat3;
    protected Label lbl_RDBMSDateTimeFormat;
    protected Label lbl_Trans_Identifier1;
    protected Label lbl_TransIdentifier3;
    protected Label lbl_RDBMSTransIdentifier;
    protected Label lbl_TransIdentifierValue3;
    protected Label lbl_RDBMSTIValue;
    protected Label lbl_FlagField1;
    protected Label lbl_FlagField;
    /// <summary>
    /// The delete-status caption and value are shown only to SuperAdmin; Page_Load hides them for
    /// every other group.
    /// </summary>
    protected Label lbl_DeleteStatusMain;
    protected Label lbl_DeleteStatus;
    protected Button btnModify;
    protected Button btnDelete;
    protected Button btn_Restore;
    protected Button btn_PermanentDelete;
    protected Button btnCancel;
    protected HtmlForm form1;
    // Mono's System.Web has no HtmlElement; its parser makes an HtmlGenericControl of the <html> tag.
    protected HtmlGenericControl HtmlTerminalDataType;

    #endregion Controls and

    #region PageLoad

    /// <summary>
    /// The order matters: rm and ci must exist before LoadStrings and the confirm texts use them,
    /// and UserRights must run before the SuperAdmin check so that check can hide buttons the
    /// rights had just made visible.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // Lets the base page run its own load logic before this page reads the session.
        base.Page_Load(sender, e);
        // The session stores the base name of a resource set, such as Resources.Resource_AR, so
        // the ResourceManager loads that language's strings from App_GlobalResources.
        string strCltype = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strCltype, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);
        // A missing session value becomes 0, because Convert.ToInt32 turns null into zero.
        gintUserId = Convert.ToInt32(Session["EmpAutoID"]);
        // UserRights can redirect and end the request, so nothing after it runs for a user without
        // view rights.
        UserRights();
        loadcss();
        if (Session["UserGroupName"] != null)
        {
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        }
        // This onclick attribute is added again on every request, because attributes are not kept
        // across postbacks the way OnClientClick is.
        btn_PermanentDelete.Attributes.Add("onclick", "return confirm('" + rm.GetString("Alert_AreyouwantDeleteRecordPermanently", ci) + "')");

        //Get the Terminal DataType Id
        gintTerminalDatatypeID = Convert.ToInt16(Request.QueryString["TerminalDatatype_ID"]);
        // This check runs after UserRights, so a user with delete rights who is not SuperAdmin
        // still loses Restore and Permanent Delete; only plain Delete stays visible.
        if (gstrUserGroupName != "SuperAdmin")
        {
            lbl_DeleteStatusMain.Visible = false;
            lbl_DeleteStatus.Visible = false;
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }

        // The record is read only on the first request; on a postback the labels keep their text
        // from view state, and the handlers read lbl_RawDataFormat from there.
        if (!IsPostBack)
        {
            // May hide Delete or Restore again depending on the deleted flag; it never makes a
            // button visible, so the rules above cannot be undone here.
            GetTerminalDatatypeDetails(gintTerminalDatatypeID);
            btnDelete.OnClientClick = "return confirm('" + rm.GetString("Alert_ConfirmDelete", ci) + "')";
            btn_Restore.OnClientClick = "return confirm('" + rm.GetString("Alert_Areyousuretorestore", ci) + "')";
            btn_PermanentDelete.OnClientClick = "return confirm('" + rm.GetString("Alert_AreyouwantDeleteRecordPermanently", ci) + "')";
            // Hands the menu helper a section name and a fixed code; what they select is decided
            // inside cls_Common.
            objCommon.menu("Terminal", "223");
        }
    }
    #endregion PageLoad

    #region Common Menthods

    //This Method Will Retreive Terminal DataType ID from selected  gridview row and bind those values to controls.
    private void GetTerminalDatatypeDetails(int gintTerminalDatatypeID)
    {
        // The user group name goes to the query as well, so which rows come back can depend on the
        // group.
        dsTerminalDataType = objTerminalDatatype.Select_TerminalDatatypebyId(gintTerminalDatatypeID, gstrUserGroupName);
        dtTerminalDataType = dsTerminalDataType.Tables[0];
        // When no row matches the id, every value label keeps its empty markup text and the
        // buttons keep the visibility set in Page_Load.
        if (dtTerminalDataType.Rows.Count > 0)
        {
            // Each column is copied only when it is not DBNull, so a null column leaves its label
            // unchanged rather than clearing it.
            if (dtTerminalDataType.Rows[0]["DisplayName"] != DBNull.Value)
            {
                lblBrandType.Text = Convert.ToString(dtTerminalDataType.Rows[0]["DisplayName"]);
            }
            if (dtTerminalDataType.Rows[0]["Raw_Data_Format"] != DBNull.Value)
            {
                lbl_RawDataFormat.Text = Convert.ToString(dtTerminalDataType.Rows[0]["Raw_Data_Format"]);
            }
            if (dtTerminalDataType.Rows[0]["FileType"] != DBNull.Value)
            {
                lbl_FileType.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FileType"]);
            }
            // A non-null IsFreeScan of 1 shows the localized Yes and any other number shows No; a
            // null value leaves the label empty.
            if (dtTerminalDataType.Rows[0]["IsFreeScan"] != DBNull.Value)
            {
                if (Convert.ToInt32(dtTerminalDataType.Rows[0]["IsFreeScan"]) == 1)
                {
                    lbl_TerminalType.Text = rm.GetString("ShiftSetting_Yes", ci);
                }
                else
                {
                    lbl_TerminalType.Text = rm.GetString("ShiftSetting_No", ci);
                }
            }

            // The raw FileType value is compared as text, case-sensitively, against the literals
            // "Delimiter", "Fixed Length", "RDBMS" and "MDB"; a value that matches none of them
            // fills only the common fields above and the deleted flag.
            if (lbl_FileType.Text == "Delimiter")
            {
                
                // Delimiter files store the position of each field in a separated line, so these
                // columns go to the lbl_Del* labels.
                if (dtTerminalDataType.Rows[0]["File_SourcePath"] != DBNull.Value)
                {
                    lbl_DelFileSourcePath.Text = Convert.ToString(dtTerminalDataType.Rows[0]["File_SourcePath"]);
                }
                if (dtTerminalDataType.Rows[0]["File_BackupPath"] != DBNull.Value)
                {
                    lbl_DelFileBackupPath.Text = Convert.ToString(dtTerminalDataType.Rows[0]["File_BackupPath"]);
                }
                if (dtTerminalDataType.Rows[0]["File_BackupType"] != DBNull.Value)
                {
                    // Backup type code MF shows the Move caption and SF shows the Rename caption;
                    // any other code leaves the backup type label empty.
                    if (Convert.ToString(dtTerminalDataType.Rows[0]["File_BackupType"]) == "MF")
                    {
                        lbl_DelFileBackupType.Text = rm.GetString("rbtn_TerminalDataType_Move", ci);
                    }
                    else if (Convert.ToString(dtTerminalDataType.Rows[0]["File_BackupType"]) == "SF")
                    {
                        lbl_DelFileBackupType.Text = rm.GetString("rbtn_TerminalDataType_Rename", ci);
                    }
                }
                if (dtTerminalDataType.Rows[0]["Delimiter_NoOfFields"] != DBNull.Value)
                {
                    lbl_NoOfFields.Text = Convert.ToString(dtTerminalDataType.Rows[0]["Delimiter_NoOfFields"]);
                }
                if (dtTerminalDataType.Rows[0]["Delimiter_Delimiter"] != DBNull.Value)
                {
                    lbl_Delimiter.Text = Convert.ToString(dtTerminalDataType.Rows[0]["Delimiter_Delimiter"]);
                }
                if (dtTerminalDataType.Rows[0]["Delimiter_StringEnclosedBy"] != DBNull.Value)
                {
                    lbl_StringEnclosedBy.Text = Convert.ToString(dtTerminalDataType.Rows[0]["Delimiter_StringEnclosedBy"]);
                }
                if (dtTerminalDataType.Rows[0]["Delimiter_ReaderNo"] != DBNull.Value)
                {
                    lbl_DelReaderNo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["Delimiter_ReaderNo"]);
                }
                if (dtTerminalDataType.Rows[0]["Delimiter_CardNo"] != DBNull.Value)
                {
                    lbl_DelCardNo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["Delimiter_CardNo"]);
                }
                if (dtTerminalDataType.Rows[0]["Delimiter_Date"] != DBNull.Value)
                {
                    lbl_DelDate.Text = Convert.ToString(dtTerminalDataType.Rows[0]["Delimiter_Date"]);
                }
                if (dtTerminalDataType.Rows[0]["DateFormat"] != DBNull.Value)
                {
                    lbl_DelDateFormat.Text = Convert.ToString(dtTerminalDataType.Rows[0]["DateFormat"]);
                }
                if (dtTerminalDataType.Rows[0]["Delimiter_Time"] != DBNull.Value)
                {
                    lbl_DelTime.Text = Convert.ToString(dtTerminalDataType.Rows[0]["Delimiter_Time"]);
                }
                if (dtTerminalDataType.Rows[0]["TimeFormat"] != DBNull.Value)
                {
                    lbl_DelTimeFormat.Text = Convert.ToString(dtTerminalDataType.Rows[0]["TimeFormat"]);
                }
                if (dtTerminalDataType.Rows[0]["Delimiter_DateTime"] != DBNull.Value)
                {
                    lbl_DelDateTime.Text = Convert.ToString(dtTerminalDataType.Rows[0]["Delimiter_DateTime"]);
                }
                if (dtTerminalDataType.Rows[0]["DateTimeFormat"] != DBNull.Value)
                {
                    lbl_DelDateTimeFormat.Text = Convert.ToString(dtTerminalDataType.Rows[0]["DateTimeFormat"]);
                }
                if (dtTerminalDataType.Rows[0]["Delimiter_Type"] != DBNull.Value)
                {
                    lbl_DelType.Text = Convert.ToString(dtTerminalDataType.Rows[0]["Delimiter_Type"]);
                }
                if (dtTerminalDataType.Rows[0]["Delimiter_TransactionIdentifier"] != DBNull.Value)
                {
                    lbl_DelTransIdentifier.Text = Convert.ToString(dtTerminalDataType.Rows[0]["Delimiter_TransactionIdentifier"]);
                }
                if (dtTerminalDataType.Rows[0]["TransactionIdentifierValue"] != DBNull.Value)
                {
                    lbl_DelTIValue.Text = Convert.ToString(dtTerminalDataType.Rows[0]["TransactionIdentifierValue"]);
                }
            }
            else if (lbl_FileType.Text == "Fixed Length")
            {
              
                // Fixed-length files store a from and a to position for each field, and each pair
                // goes into the matching lbl_FL*From and lbl_FL*To labels.
                if (dtTerminalDataType.Rows[0]["File_SourcePath"] != DBNull.Value)
                {
                    lbl_FLFileSourcePath.Text = Convert.ToString(dtTerminalDataType.Rows[0]["File_SourcePath"]);
                }
                if (dtTerminalDataType.Rows[0]["File_BackupPath"] != DBNull.Value)
                {
                    lbl_FLFileBackupPath.Text = Convert.ToString(dtTerminalDataType.Rows[0]["File_BackupPath"]);
                }
                if (dtTerminalDataType.Rows[0]["File_BackupType"] != DBNull.Value)
                {
                    // Same MF and SF mapping as in the delimiter branch, written into the
                    // fixed-length label.
                    if (Convert.ToString(dtTerminalDataType.Rows[0]["File_BackupType"]) == "MF")
                    {
                        lbl_FLFileBackupType.Text = rm.GetString("rbtn_TerminalDataType_Move", ci);
                    }
                    else if (Convert.ToString(dtTerminalDataType.Rows[0]["File_BackupType"]) == "SF")
                    {
                        lbl_FLFileBackupType.Text = rm.GetString("rbtn_TerminalDataType_Rename", ci);
                    }
                }
                if (dtTerminalDataType.Rows[0]["FixedLength_ReaderNoFrom"] != DBNull.Value)
                {
                    lbl_FLReaderNoFrom.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_ReaderNoFrom"]);
                }
                if (dtTerminalDataType.Rows[0]["FixedLength_ReaderNoTo"] != DBNull.Value)
                {
                    lbl_FLReaderNoTo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_ReaderNoTo"]);
                }
                if (dtTerminalDataType.Rows[0]["FixedLength_CardNoFrom"] != DBNull.Value)
                {
                    lbl_FLCardNoFrom.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_CardNoFrom"]);
                }
                if (dtTerminalDataType.Rows[0]["FixedLength_CardNoTo"] != DBNull.Value)
                {
                    lbl_FLCardNoTo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_CardNoTo"]);
                }
                if (dtTerminalDataType.Rows[0]["FixedLength_DateFrom"] != DBNull.Value)
                {
                    lbl_FLDateFrom.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_DateFrom"]);
                }
                if (dtTerminalDataType.Rows[0]["FixedLength_DateTo"] != DBNull.Value)
                {
                    lbl_FLDateTo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_DateTo"]);
                }
                if (dtTerminalDataType.Rows[0]["DateFormat"] != DBNull.Value)
                {
                    lbl_FLDateFormat.Text = Convert.ToString(dtTerminalDataType.Rows[0]["DateFormat"]);
                }
                if (dtTerminalDataType.Rows[0]["FixedLength_TimeFrom"] != DBNull.Value)
                {
                    lbl_FLTimeFrom.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_TimeFrom"]);
                }
                if (dtTerminalDataType.Rows[0]["FixedLength_TimeTo"] != DBNull.Value)
                {
                    lbl_FLTimeTo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_TimeTo"]);
                }
                if (dtTerminalDataType.Rows[0]["TimeFormat"] != DBNull.Value)
                {
                    lbl_FLTimeFormat.Text = Convert.ToString(dtTerminalDataType.Rows[0]["TimeFormat"]);
                }
                if (dtTerminalDataType.Rows[0]["FixedLength_DateTimeFrom"] != DBNull.Value)
                {
                    lbl_FLDateTimeFrom.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_DateTimeFrom"]);
                }
                if (dtTerminalDataType.Rows[0]["FixedLength_DateTimeTo"] != DBNull.Value)
                {
                    lbl_FLDateTimeTo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_DateTimeTo"]);
                }
                if (dtTerminalDataType.Rows[0]["DateTimeFormat"] != DBNull.Value)
                {
                    lbl_FLDateTimeFormat.Text = Convert.ToString(dtTerminalDataType.Rows[0]["DateTimeFormat"]);
                }
                if (dtTerminalDataType.Rows[0]["FixedLength_TypeFrom"] != DBNull.Value)
                {
                    lbl_FLTypeFrom.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_TypeFrom"]);
                }
                if (dtTerminalDataType.Rows[0]["FixedLength_TypeTo"] != DBNull.Value)
                {
                    lbl_FLTypeTo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_TypeTo"]);
                }
                if (dtTerminalDataType.Rows[0]["FixedLength_TransactionIdentifierFrom"] != DBNull.Value)
                {
                    lbl_FLTransIdentifierFrom.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_TransactionIdentifierFrom"]);
                }
                if (dtTerminalDataType.Rows[0]["FixedLength_TransactionIdentifierTo"] != DBNull.Value)
                {
                    lbl_FLTransIdentifierTo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["FixedLength_TransactionIdentifierTo"]);
                }
                if (dtTerminalDataType.Rows[0]["TransactionIdentifierValue"] != DBNull.Value)
                {
                    lbl_FLTIValue.Text = Convert.ToString(dtTerminalDataType.Rows[0]["TransactionIdentifierValue"]);
                }
            }
            else if (lbl_FileType.Text == "RDBMS")
            {
                // RDBMS sources store the column name for each field in the RDBMS_* columns.
                if (dtTerminalDataType.Rows[0]["RDBMS_ReaderNo"] != DBNull.Value)
                {
                    lbl_RDBMSReaderNo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["RDBMS_ReaderNo"]);
                }
                if (dtTerminalDataType.Rows[0]["RDBMS_CardNo"] != DBNull.Value)
                {
                    lbl_RDBMSCardNo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["RDBMS_CardNo"]);
                }
                if (dtTerminalDataType.Rows[0]["RDBMS_Date"] != DBNull.Value)
                {
                    lbl_RDBMSDate.Text = Convert.ToString(dtTerminalDataType.Rows[0]["RDBMS_Date"]);
                }
                if (dtTerminalDataType.Rows[0]["RDBMS_Time"] != DBNull.Value)
                {
                    lbl_RDBMSTime.Text = Convert.ToString(dtTerminalDataType.Rows[0]["RDBMS_Time"]);
                }
                if (dtTerminalDataType.Rows[0]["RDBMS_DateTime"] != DBNull.Value)
                {
                    lbl_RDBMSDateTime.Text = Convert.ToString(dtTerminalDataType.Rows[0]["RDBMS_DateTime"]);
                }
                if (dtTerminalDataType.Rows[0]["RDBMS_Type"] != DBNull.Value)
                {
                    lbl_RDBMSType.Text = Convert.ToString(dtTerminalDataType.Rows[0]["RDBMS_Type"]);
                }
                if (dtTerminalDataType.Rows[0]["RDBMS_TransactionIdentifier"] != DBNull.Value)
                {
                    lbl_RDBMSTransIdentifier.Text = Convert.ToString(dtTerminalDataType.Rows[0]["RDBMS_TransactionIdentifier"]);
                }
            }
            else if (lbl_FileType.Text == "MDB")
            {
                
                // MDB records fill the same lbl_RDBMS* labels from their MDB_* columns, so one
                // label group on the page serves both database-backed types.
                if (dtTerminalDataType.Rows[0]["MDB_ReaderNo"] != DBNull.Value)
                {
                    lbl_RDBMSReaderNo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["MDB_ReaderNo"]);
                }
                if (dtTerminalDataType.Rows[0]["MDB_CardNo"] != DBNull.Value)
                {
                    lbl_RDBMSCardNo.Text = Convert.ToString(dtTerminalDataType.Rows[0]["MDB_CardNo"]);
                }
                if (dtTerminalDataType.Rows[0]["MDB_Date"] != DBNull.Value)
                {
                    lbl_RDBMSDate.Text = Convert.ToString(dtTerminalDataType.Rows[0]["MDB_Date"]);
                }
                if (dtTerminalDataType.Rows[0]["MDB_Time"] != DBNull.Value)
                {
                    lbl_RDBMSTime.Text = Convert.ToString(dtTerminalDataType.Rows[0]["MDB_Time"]);
                }
                if (dtTerminalDataType.Rows[0]["MDB_DateTime"] != DBNull.Value)
                {
                    lbl_RDBMSDateTime.Text = Convert.ToString(dtTerminalDataType.Rows[0]["MDB_DateTime"]);
                }
                if (dtTerminalDataType.Rows[0]["MDB_Type"] != DBNull.Value)
                {
                    lbl_RDBMSType.Text = Convert.ToString(dtTerminalDataType.Rows[0]["MDB_Type"]);
                }
                if (dtTerminalDataType.Rows[0]["MDB_TransactionIdentifier"] != DBNull.Value)
                {
                    lbl_RDBMSTransIdentifier.Text = Convert.ToString(dtTerminalDataType.Rows[0]["MDB_TransactionIdentifier"]);
                }
            }
            // Connection, table, format and flag fields apply to both database types and are
            // filled after the type-specific columns.
            if (lbl_FileType.Text == "RDBMS" || lbl_FileType.Text == "MDB")
            {
                if (dtTerminalDataType.Rows[0]["ConnectionString"] != DBNull.Value)
                {
                    char[] seperate = { ';' };
                    string value1 = "";
                    string strConString = Convert.ToString(dtTerminalDataType.Rows[0]["ConnectionString"]);
                    // An empty string skips the assignment, leaving lbl_ConnectionString empty;
                    // splitstring then returns empty text for every part, and no password is
                    // masked.
                    if (strConString != "")
                    {
                        string[] split = strConString.Split(seperate);

                        // A value holding at least one ';' is treated as a readable connection
                        // string and shown as stored; a single-segment value is passed to
                        // Encryption.Decrypt first. For example, "Provider=P;Data Source=S" splits
                        // into 2 parts and is shown unchanged.
                        if (split.Length > 1)
                            lbl_ConnectionString.Text = Convert.ToString(dtTerminalDataType.Rows[0]["ConnectionString"]);
                        else
                            lbl_ConnectionString.Text = Encryption.Decrypt(Convert.ToString(dtTerminalDataType.Rows[0]["ConnectionString"]), "");
                    }
                    // Parts are taken by fixed position, starting at index 1, so the stored string
                    // must follow one key order with at least five ';' segments. For
                    // "Provider=P;Data Source=S;Initial Catalog=D;User ID=U;Password=W", segment 1
                    // gives server S, 2 gives database D, 3 gives user U and 4 gives password W.
                    if (lbl_FileType.Text == "RDBMS")
                    {
                        value1 = "";
                        string value2 = "";
                        value1 = splitstring(';', lbl_ConnectionString.Text, 1);
                        // Takes the text after the first '='; a value that itself holds '=' is cut
                        // at the next one, so "Password=a=b" yields "a".
                        value2 = splitstring('=', value1, 1);
                        lbl_DBServerName.Text = value2;
                        value1 = "";
                        value2 = "";
                        value1 = splitstring(';', lbl_ConnectionString.Text, 2);
                        value2 = splitstring('=', value1, 1);
                        lbl_DBDatabaseName.Text = value2;
                        value1 = "";
                        value2 = "";
                        value1 = splitstring(';', lbl_ConnectionString.Text, 3);
                        value2 = splitstring('=', value1, 1);
                        lbl_DBUserName.Text = value2;
                        value1 = "";
                        value2 = "";
                        value1 = splitstring(';', lbl_ConnectionString.Text, 4);
                        value2 = splitstring('=', value1, 1);
                        // An empty password leaves its label blank and keeps the connection string
                        // label as it is; only a non-empty password triggers the masking below.
                        if (value2 == "")
                        {
                            lbl_DBPassword.Text = "";
                        }
                        else
                        {
                            lbl_DBPassword.Text = "**********";
                            // Masks the same segment in the full connection string label, so
                            // "Password=W" is shown as "Password=**********" and the password text
                            // is not displayed.
                            lbl_ConnectionString.Text = MaskConnectionSegment(lbl_ConnectionString.Text, 4);
                        }
                    }
                    else
                    {
                        // MDB strings use one fewer part than RDBMS: segment 1 is the data source,
                        // 2 the user id and 3 the password, again after skipping segment 0.
                        value1 = "";
                        string value2 = "";
                        value1 = splitstring(';', lbl_ConnectionString.Text, 1);
                        value2 = splitstring('=', value1, 1);
                        lbl_MDBDataSource.Text = value2;
                        value1 = "";
                        value2 = "";
                        value1 = splitstring(';', lbl_ConnectionString.Text, 2);
                        value2 = splitstring('=', value1, 1);
                        lbl_MDBUserName.Text = value2;
                        value1 = "";
                        value2 = "";
                        value1 = splitstring(';', lbl_ConnectionString.Text, 3);
                        value2 = splitstring('=', value1, 1);
                        if (value2 == "")
                        {
                            lbl_MDBPassword.Text = "";
                        }
                        else
                        {
                            lbl_MDBPassword.Text = "**********";
                            // Masks segment 3, the password position in the MDB layout, inside the
                            // full connection string label.
                            lbl_ConnectionString.Text = MaskConnectionSegment(lbl_ConnectionString.Text, 3);
                        }
                    }
                }
                if (dtTerminalDataType.Rows[0]["TableName"] != DBNull.Value)
                {
                    lbl_TableName.Text = Convert.ToString(dtTerminalDataType.Rows[0]["TableName"]);
                }
                if (dtTerminalDataType.Rows[0]["DateFormat"] != DBNull.Value)
                {
                    lbl_RDBMSDateFormat.Text = Convert.ToString(dtTerminalDataType.Rows[0]["DateFormat"]);
                }
                if (dtTerminalDataType.Rows[0]["TimeFormat"] != DBNull.Value)
                {
                    lbl_RDBMSTimeFormat.Text = Convert.ToString(dtTerminalDataType.Rows[0]["TimeFormat"]);
                }
                if (dtTerminalDataType.Rows[0]["DateTimeFormat"] != DBNull.Value)
                {
                    lbl_RDBMSDateTimeFormat.Text = Convert.ToString(dtTerminalDataType.Rows[0]["DateTimeFormat"]);
                }
                if (dtTerminalDataType.Rows[0]["TransactionIdentifierValue"] != DBNull.Value)
                {
                    lbl_RDBMSTIValue.Text = Convert.ToString(dtTerminalDataType.Rows[0]["TransactionIdentifierValue"]);
                }
                if (dtTerminalDataType.Rows[0]["RDBMS_MDB_Flag"] != DBNull.Value)
                {
                    lbl_FlagField.Text = Convert.ToString(dtTerminalDataType.Rows[0]["RDBMS_MDB_Flag"]);
                }
            }

            // A bit column converts to the text "True" or "False"; a deleted record hides Delete
            // and a live one hides Restore, so only the matching action stays on screen.
            if (dtTerminalDataType.Rows[0]["IsDeleted"] != DBNull.Value)
            {
                lbl_DeleteStatus.Text = Convert.ToString(dtTerminalDataType.Rows[0]["IsDeleted"]);
                // The localized True and False texts are also accepted, so the check still works
                // if the value already holds a translated word.
                if (lbl_DeleteStatus.Text == "True" || lbl_DeleteStatus.Text == rm.GetString("Grid_True", ci))
                {
                    btnDelete.Visible = false;
                }
                else if (lbl_DeleteStatus.Text == "False" || lbl_DeleteStatus.Text == rm.GetString("Grid_False", ci))
                {
                    btn_Restore.Visible = false;
                }
            }
            // Runs after the button decision because it swaps the raw True or False text for the
            // localized word shown to the user.
            if (lbl_DeleteStatus.Text == "True")
            {
                lbl_DeleteStatus.Text = rm.GetString("Grid_True", ci);
            }
            else if (lbl_DeleteStatus.Text == "False")
            {
                lbl_DeleteStatus.Text = rm.GetString("Grid_False", ci);
            }
        }
    }

    /// <summary>
    /// Splits sptChr on chrStr and returns the part at index sptCount, with index 0 being the text
    /// before the first separator. splitstring('=', "Initial Catalog=D", 1) returns "D". Empty
    /// input returns empty text; the caller must pass an index below the number of parts.
    /// </summary>
    protected string splitstring(char chrStr, string sptChr, int sptCount)
    {
        char[] seperate = { chrStr };
        string value = "";
        if (sptChr != "")
        {
            string[] split = sptChr.Split(seperate);
            value = "";
            value = split[sptCount];
        }
        return value;
    }
    /// <summary>
    /// Replaces the value of segment intIndex in a ';'-separated string with ten asterisks and
    /// keeps its key. "A=1;B=2" with index 1 becomes "A=1;B=**********". An index past the last
    /// segment returns the segments joined unchanged, and a segment without '=' is replaced
    /// entirely by the asterisks.
    /// </summary>
    private string MaskConnectionSegment(string strConString, int intIndex)
    {
        string[] split = strConString.Split(';');
        if (split.Length > intIndex)
        {
            int intPos = split[intIndex].IndexOf('=');
            split[intIndex] = (intPos >= 0 ? split[intIndex].Substring(0, intPos + 1) : "") + "**********";
        }
        return string.Join(";", split);
    }
    /// <summary>
    /// Sets every static caption from the resource set in rm for culture ci; the three sections
    /// (delimiter, fixed length and RDBMS/MDB) repeat the same keys on separate labels.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Rawformat.Text = rm.GetString("TerminalDataType_RawDataFormat", ci);
        lbl_FileType1.Text = rm.GetString("TerminalDataType_FileType", ci);
        lbl_FileSourcePath1.Text = rm.GetString("TerminalDataType_File_Src_Path", ci);
        lbl_FileBackupPath1.Text = rm.GetString("TerminalDataType_File_Backup_Path", ci);
        lbl_FileBackupType1.Text = rm.GetString("TerminalDataType_BackupType", ci);
        lbl_NumberofFields.Text = rm.GetString("TerminalDataType_No_Of_Fields", ci);
        lbl_Delimiter1.Text = rm.GetString("TerminalDataType_Delimiter", ci);
        lbl_StringEnclosedBy1.Text = rm.GetString("TerminalDataType_Str_Enclosed_By", ci);
        lbl_OurFormat1.Text = rm.GetString("TerminalDataType_OurFormat", ci);
        lbl_RawFileFields1.Text = rm.GetString("TerminalDataType_RawFileFields", ci);
        lbl_ReaderNo1.Text = rm.GetString("TerminalDataType_Reader_No", ci);
        lbl_CardNo1.Text = rm.GetString("TerminalDataType_Card_No", ci);
        lbl_DateandTime1.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
        lbl_DateandTime2.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
        lbl_Date4.Text = rm.GetString("Reports_Date", ci);
        lbl_Time4.Text = rm.GetString("TerminalDataType_Time", ci);
        lbl_DateTimeFormat1.Text = rm.GetString("TerminalDataType_DateTimeFormat", ci);
        lbl_DateFormat1.Text = rm.GetString("DateandTimeFormat_DateFormat", ci);
        lbl_TimeFormat1.Text = rm.GetString("DateandTimeFormat_TimeFormat", ci);
        lbl_Type1.Text = rm.GetString("PunchTypes_PunchTypes", ci);
        lbl_TransIdentifier1.Text = rm.GetString("TerminalDataType_TransactionIdentifier", ci);
        lbl_TransIdentifierValue1.Text = rm.GetString("TerminalDataType_TransactionIdentifier_Value", ci);

        lbl_FileSourcePath2.Text = rm.GetString("TerminalDataType_File_Src_Path", ci);
        lbl_FileBackupPath2.Text = rm.GetString("TerminalDataType_File_Backup_Path", ci);
        lbl_FileBackupType2.Text = rm.GetString("TerminalDataType_BackupType", ci);
        lbl_OurFormat2.Text = rm.GetString("TerminalDataType_OurFormat", ci);
        lbl_RawFileFields2.Text = rm.GetString("TerminalDataType_RawFileFields", ci);
        lbl_ReaderNo2.Text = rm.GetString("TerminalDataType_Reader_No", ci);
        lbl_CardNo2.Text = rm.GetString("TerminalDataType_Card_No", ci);
        lbl_Date2.Text = rm.GetString("Reports_Date", ci);
        lbl_Time2.Text = rm.GetString("TerminalDataType_Time", ci);
        lbl_DateandTime3.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
        lbl_DateTimeFormat2.Text = rm.GetString("TerminalDataType_DateTimeFormat", ci);
        lbl_DateFormat2.Text = rm.GetString("DateandTimeFormat_DateFormat", ci);
        lbl_TimeFormat2.Text = rm.GetString("DateandTimeFormat_TimeFormat", ci);
        lbl_Type2.Text = rm.GetString("PunchTypes_PunchTypes", ci);

        // The seven From and To labels head the position ranges of the fixed-length section and
        // all reuse the email_FromDate and email_ToDate texts.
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

        lbl_TransIdentifier2.Text = rm.GetString("TerminalDataType_TransactionIdentifier", ci);
        lbl_TransIdentifierValue2.Text = rm.GetString("TerminalDataType_TransactionIdentifier_Value", ci);


        lbl_ConnectionString1.Text = rm.GetString("TerminalDataType_Con_string", ci);
        lbl_TableName1.Text = rm.GetString("TerminalDataType_Table_Name", ci);
        lbl_OurFormat3.Text = rm.GetString("TerminalDataType_OurFormat", ci);
        lbl_RawFileFields3.Text = rm.GetString("TerminalDataType_RawFileFields", ci);
        lbl_ReaderNo3.Text = rm.GetString("TerminalDataType_Reader_No", ci);
        lbl_CardNo3.Text = rm.GetString("TerminalDataType_Card_No", ci);
        lbl_DateandTime4.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
        lbl_DateandTime5.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
        lbl_Date3.Text = rm.GetString("Reports_Date", ci);
        lbl_Time3.Text = rm.GetString("TerminalDataType_Time", ci);
        lbl_Type3.Text = rm.GetString("PunchTypes_PunchTypes", ci);
        lbl_DateTimeFormat3.Text = rm.GetString("TerminalDataType_DateTimeFormat", ci);
        lbl_DateFormat3.Text = rm.GetString("DateandTimeFormat_DateFormat", ci);
        lbl_TimeFormat3.Text = rm.GetString("DateandTimeFormat_TimeFormat", ci);
        lbl_TransIdentifier3.Text = rm.GetString("TerminalDataType_TransactionIdentifier", ci);
        lbl_TransIdentifierValue3.Text = rm.GetString("TerminalDataType_TransactionIdentifier_Value", ci);

        lbl_HeaderTerminalDatatype.Text = rm.GetString("Masters_Terminal_TerminalDataType", ci);
        lbl_FlagField1.Text = rm.GetString("TerminalDatatype_FlagField", ci);

        lbl_DeleteStatusMain.Text = rm.GetString("DeleteStatus", ci);
        btnModify.Text = rm.GetString("btn_Modify", ci);
        // These buttons get two non-breaking spaces in front of their text, which the Modify
        // button does not.
        btnDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btnCancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_PermanentDelete", ci);

        lbl_BrandType.Text = rm.GetString("BrandType", ci);

        lbl_DBServerName1.Text = rm.GetString("Server_Name", ci);
        lbl_DBDatabaseName1.Text = rm.GetString("DBDatabaseName", ci);
        lbl_DBUserName1.Text = rm.GetString("DBUserID", ci);
        lbl_DBPassword1.Text = rm.GetString("Caption_Password", ci);

        lbl_MDBDataSource1.Text = rm.GetString("MDBDataSource", ci);
        lbl_MDBUserName1.Text = rm.GetString("DBUserID", ci);
        lbl_MDBPassword1.Text = rm.GetString("Caption_Password", ci);

        lbl_DateTimeSeparate.Text = rm.GetString("DateTimeSeparate", ci);
        lbl_DateTimeSeparate1.Text = rm.GetString("DateTimeSeparate", ci);
        lbl_DateTimeCombine.Text = rm.GetString("DateTimeCombine", ci);
        lbl_DateTimeCombine1.Text = rm.GetString("DateTimeCombine", ci);

        lbl_Trans_Identifier.Text = rm.GetString("TerminalDataType_TransactionIdentifier", ci);
        lbl_Trans_Identifier1.Text = rm.GetString("TerminalDataType_TransactionIdentifier", ci);

        lbl_Conn_File_Path.Text = rm.GetString("lbl_ConnectionFilePath", ci);
        lbl_Conn_File_Path1.Text = rm.GetString("lbl_ConnectionFilePath", ci);
        lblTerminalType.Text = rm.GetString("lbl_IsFreeScandevice", ci);
    }
    /// <summary>
    /// Reads the privileges of the session's user group; an empty result sends the user to the
    /// landing page, and a row without view rights sends them back to the list page.
    /// </summary>
    private void UserRights()
    {
        // The session's group id becomes 0 if it is missing; the fixed first argument selects the
        // privilege row in checkRights.
        ds_Checkuser = objCheckUser.checkRights(10, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A null viewPrv counts as no right; Response.Redirect with one argument ends the
            // request, so the rest of Page_Load does not run.
            if ((ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value) || (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1))
            {
                Response.Redirect("TA_UI_Master_TerminalDatatype.aspx");
            }
            if ((ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value) && (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1))
            {
                btnModify.Visible = true;
            }
            else
            {
                btnModify.Visible = false;
            }
            // The delete privilege shows or hides all three delete-related buttons together;
            // Page_Load and the record's deleted flag can hide them again later.
            if ((ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value) && (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1))
            {
                btnDelete.Visible = true;
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = true;
            }
            else
            {
                btnDelete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    #endregion Common Menthods

    #region ButtonEvents

    //For Redirecting To modify Page
    protected void btnModify_Click(object sender, EventArgs e)
    {
        // Sends the record id to the modify page encrypted with Cryptographys.Cryptography.Encrypt
        // and URL-encoded, because the encrypted text can contain characters that must be escaped
        // in a query string.
        Response.Redirect("TA_UI_Master_TerminalDatatypeModify.aspx?TerminalDatatype_ID=" + Server.UrlEncode(Cryptographys.Cryptography.Encrypt(Convert.ToString(gintTerminalDatatypeID), "ENCRYPTION_KEY_PLACEHOLDER")));
    }

    /// <summary>
    /// This method will call on Delete Button -> Click.
    /// This method will Delete Terminal DataType based on TerminalDatatype_ID.
    /// </summary>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        // Counts the terminals that still use this data type, passing an empty events filter; any
        // count above 0 blocks the delete and only shows a message.
        strRawdataFormat = lbl_RawDataFormat.Text;
        string strEvents = string.Empty;

        int ifCount = objTerminalEventData.GetCountTerminal(gintTerminalDatatypeID, strEvents);
        if (ifCount > 0)
        {
            Message(rm.GetString("Master_Terminal_DataType_Delete", ci));
        }
        else
        {
            // Temporary delete goes through the same data-layer call as permanent delete, with the
            // mode string "TemporaryDelete", and records the current user id.
            objTerminalDatatype.PermanentDeleteTerminalDataTypes(Convert.ToString(gintTerminalDatatypeID), gintUserId, "TemporaryDelete");
            // Shows the success alert and then returns to the list page, since this record now
            // counts as deleted.
            MessageWithRedirect(rm.GetString("Alert_TerminalDataTypedeletedsuccessfully", ci), "TA_UI_Master_TerminalDatatype.aspx");
        }
    }

    /// <summary>
    /// This method will call on Restore Button -> Click.
    /// This method will Restore Terminal DataType based on TerminalDatatype_ID.
    /// </summary>
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        // CheckRestoreTerminalDataType returns a count; any value above 0 means the record cannot
        // be restored, and only a message is shown.
        int ifCount = objTerminalDatatype.CheckRestoreTerminalDataType(gintTerminalDatatypeID);
        if (ifCount > 0)
        {
            Message(rm.GetString("Message_Cannot_Restore", ci));
        }
        else
        {
            // Restore uses the same data-layer call as delete with the mode string "Restore", then
            // returns to the list page.
            objTerminalDatatype.PermanentDeleteTerminalDataTypes(Convert.ToString(gintTerminalDatatypeID), gintUserId, "Restore");
            MessageWithRedirect(rm.GetString("Alert_TerminalDataTyperestoredsuccessfully", ci), "TA_UI_Master_TerminalDatatype.aspx");
        }
    }

    /// <summary>
    /// This method will call on Parmanent Delete Button -> Click.
    /// This method will Permanently deleting Terminal DataType based on TerminalDatatype_ID.
    /// </summary>
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        // The same in-use check as plain Delete runs first, so a data type still used by a
        // terminal is never permanently removed.
        strRawdataFormat = lbl_RawDataFormat.Text;
        string strEvents = string.Empty;

        int ifCount = objTerminalEventData.GetCountTerminal(gintTerminalDatatypeID, strEvents);
        if (ifCount > 0)
        {
            Message(rm.GetString("Master_Terminal_DataType_Delete", ci));
        }
        else
        {
            // The mode string "PermanentDelete" selects permanent removal in the shared data-layer
            // call.
            objTerminalDatatype.PermanentDeleteTerminalDataTypes(Convert.ToString(gintTerminalDatatypeID), gintUserId, "PermanentDelete");
            MessageWithRedirect(rm.GetString("Alert_TerminalDataTypedeletedsuccessfully", ci), "TA_UI_Master_TerminalDatatype.aspx");
        }
    }

    ///<summary>
    /// This method will call on Cancel Button -> Click.
    /// This method will redirect control to the terminal data type page
    /// </summary>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Goes back to the list page without changing anything.
        Response.Redirect("TA_UI_Master_TerminalDatatype.aspx");
    }
    #endregion ButtonEvents

    /// <summary>
    /// Sets the html element's dir attribute from the Direction resource string and picks
    /// right-to-left stylesheets only for the Resources.Resource_AR resource set; every other
    /// language gets the left-to-right files, and fonts.css is the same in both.
    /// </summary>
    private void loadcss()
    {
        string strCltype = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Builds a new ResourceManager for the session language and replaces the one Page_Load
        // made, so both lookups use the same resource set.
        rm = new ResourceManager(strCltype, Assembly.Load("App_GlobalResources"));
        CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        HtmlTerminalDataType.Attributes.Add("dir", rm.GetString("Direction", culture));

        if (strCltype == "Resources.Resource_AR")
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";
        }
    }
}
