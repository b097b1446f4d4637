/*
 * Edits one stored manual time entry, picked by the MID query value, and saves it through
 * ManualEntryEventData. On first load the page checks modify rights and binds entrances, then
 * loads the record. Loading reselects the entrance, refills its terminals and punch types, and
 * seeds the hidden fields that save reads. Save runs a fixed chain of checks and stops at the
 * first failure with a localized alert. The chain covers processed state, date-time pairs, active
 * year, payroll closure, future time, shift, the 24-hour span, joining date and duplicates. A
 * passing entry is updated, reprocessed if already approved, and the browser returns to the list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Reflection;
public partial class Transactions_Transaction_ManualTimeEntryModify :  Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Filled by UserRights with the rights query result for this page.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    string gstrUserGroupName = string.Empty;
    /// <summary>
    /// Built in Page_Load on every request, before any event handler runs, so every alert and label
    /// text in the handlers can use it.
    /// </summary>
    ResourceManager rm; //Declaration
    CultureInfo ci = null; //Declaration
    ManualEntryEventData objManualTimeEntry = new ManualEntryEventData();
    EntranceEventData objEntrance = new EntranceEventData();
    PunchTypesEventdata objPunchTypes = new PunchTypesEventdata();
    EmployeeEventData objEmployee = new EmployeeEventData();
    ShiftExchangeEventData objShiftExchange = new ShiftExchangeEventData();
    cls_Common objCommon = new cls_Common();
    private int intErrCode = 0;
    /// <summary>
    /// Parsed from MID on every request; it keys the record load, the processed check, the
    /// duplicate check and the update.
    /// </summary>
    private int gintManualTimeEntryId;
    /// <summary>
    /// Conflicting-entry count from the duplicate check; only zero lets the update proceed.
    /// </summary>
    private int count;
    /// <summary>
    /// Starts true on every request because the page object is rebuilt each time; save sets it
    /// false when the stored IsOnduty value is absent, empty or False, which selects the regular
    /// checks and duplicate query instead of the on-duty ones.
    /// </summary>
    bool IsOnDutyStatus = true;
    string NewTimeFormat = string.Empty;
    /// <summary>
    /// Filled only on the first request and not kept across postbacks, so save works from control
    /// values and view state instead.
    /// </summary>
    DataSet dsManualTimeEntry;
    /// <summary>
    /// The acting user's EmpAutoID, passed to the update as the modifier.
    /// </summary>
    int gintUserId;
    /// <summary>
    /// Session MDateFormat, reread in each handler right before DateConvertion is called.
    /// </summary>
    string gstrDateFormat;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        //Reading value from Session
        string strCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        //End

        //Initialization
        rm = new ResourceManager(strCulture, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        //end 

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        string strTimeFormat = string.Empty;
        strTimeFormat = Convert.ToString(Session["ITimeFormat"]);
        // Only the exact value HH:mm selects the 24-hour labels and marker; any other value,
        // including a missing one, takes the 12-hour branch.
        if (strTimeFormat == "HH:mm")
        {
            NewTimeFormat = "HH:mm:ss";
            this.hiddenTime.Value = "HH:mm";
            lbl_InTime.Text = rm.GetString("ManualEntry_InTime", ci);
            lbl_OutTime.Text = rm.GetString("ManualEntry_OutTime", ci);
        }
        else
        {
            NewTimeFormat = "hh:mm:ss tt";
            this.hiddenTime.Value = "LT";
            lbl_InTime.Text = rm.GetString("ManualEntry_InTime1", ci); 
            lbl_OutTime.Text = rm.GetString("ManualEntry_OutTime1", ci);
        }
        // These hidden fields carry the session's IDateFormat and ITimeFormat into the rendered
        // page on every request.
        this.Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
        this.Hidden2.Value = Convert.ToString(Session["ITimeFormat"]);
      
        // Convert.ToInt32 gives 0 for a missing MID and throws FormatException for non-numeric
        // text.
        gintManualTimeEntryId = Convert.ToInt32(Request.QueryString["MID"]);

        // Only the first request builds the alert script and binds the lists; on postbacks the
        // controls keep their posted and view state values, which a rebind here would reset.
        if (!Page.IsPostBack)
        {
            // LoadStrings runs before the entrance list is bound and renames entrance item 0, so
            // an item must already be present at that index.
            LoadStrings(ci);
            System.Text.StringBuilder strAlert = new System.Text.StringBuilder();
            strAlert.Append("<script language='javascript'>");
            // Each script call receives its resource strings as positional arguments, so the order
            // of the concatenated strings is exactly what the receiving functions get.
            strAlert.Append("MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "','" + rm.GetString("Select", ci) + "');");//0
            strAlert.Append("SetAlertMessages('" + rm.GetString("Alert_SelectInTerminal", ci) + "','" + rm.GetString("Alert_SelectPunchType", ci) + "','" + rm.GetString("Alert_FillInDate", ci) + "','" + rm.GetString("Alert_FillInTime", ci) + "','" + rm.GetString("Alert_SelectOutTerminal", ci) + "','" + rm.GetString("Alert_SelectOutPunchTypes", ci) + "','" + rm.GetString("Alert_InTimeCorrectFormat", ci) + "','" + rm.GetString("Alert_InTimeCorrectFormat", ci) + "','" + rm.GetString("Alert_Are_you_sure_to_Save", ci) + "','" + rm.GetString("Alert_OutDate", ci) + "','" + rm.GetString("Alert_OutTime", ci) + "','" + rm.GetString("Alert_EntertheEmployeeID", ci) + "','" + rm.GetString("Validator_ManualTimeEntry_Reason", ci) + "');");//18
            strAlert.Append("SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','");
            strAlert.Append(rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','");//26
            strAlert.Append(rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Errorinretrivingdetails", ci) + "','" + rm.GetString("Alert_SelectEntranceID", ci) + "');");//32
            strAlert.Append("</script>");
            // Registered once under the key SetAlertMessages as a startup block.
            Page.RegisterStartupScript("SetAlertMessages", strAlert.ToString());

            // UserRights may redirect away before any list is bound or the record is read.
            UserRights();
            this.txt_EmployeeId.Focus();
            // Entrances must be bound before GetManualEntryDetails, which assigns SelectedValue on
            // this and the terminal lists; assigning a value that is not in a bound list throws
            // ArgumentOutOfRangeException.
            FillEntranceDropDown();
            GetManualEntryDetails();

        }
      
         // Runs on postbacks too, so the save handler has the user id; a missing EmpAutoID makes
         // ToString throw.
         gintUserId = int.Parse(Session["EmpAutoID"].ToString());
         this.gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
    }


    /**<summary>
    *  This method will fill entrance name dropdown
    * </summary>
    * <returns> void </returns>
    * <param name=""></param>
    */
    public void FillEntranceDropDown()
    {

        DataSet dsEntrancelinks = new DataSet();
        dsEntrancelinks = objEntrance.SelectEntranceDetailsForManualTimeEntry();
        string strReaderId = string.Empty;
        // With no entrance rows nothing is bound and no terminals are loaded.
        if (dsEntrancelinks.Tables[0].Rows.Count > 0)
        {
            // The first entrance is preselected and its terminals loaded, giving a complete
            // default that the stored record then overrides.
            strReaderId = dsEntrancelinks.Tables[0].Rows[0]["Entrance_Id"].ToString();
            this.ddlEntranceName.DataSource = dsEntrancelinks;
            ddlEntranceName.DataTextField = "Entrance_Name";
            ddlEntranceName.DataValueField = "Entrance_Id";
            ddlEntranceName.DataBind();
            this.ddlEntranceName.SelectedValue = strReaderId;
            FillTerminals(strReaderId);
            
        } 
        dsEntrancelinks.Dispose();
        // Each item gets a title equal to its text, shown by browsers as a tooltip.
        foreach (ListItem item in ddlEntranceName.Items)
            item.Attributes.Add("title", item.Text);
    }

    /**<summary>
    *To fill the dropdown of punch types
    * </summary>
    * <returns> Void </returns>
    * <param name=""></param>
    */
    private void FillPunchTypesDropDown()
    {
 
        DataSet dsPunchTypes = new DataSet();
        DataSet ds = new DataSet();
        int InTerminal = 0;
        int OutTerminal = 0;
        // Empty hidden terminal values fall back to terminal 0.
        if (this.hdn_InTerminal.Value != "")
        {
            InTerminal = Convert.ToInt32(this.hdn_InTerminal.Value);
        }
        if (this.hdn_OutTerminal.Value != "")
        {
            OutTerminal = Convert.ToInt32(this.hdn_OutTerminal.Value);
        }

        dsPunchTypes = objPunchTypes.Select_PunchTypeDetailsByTerminalId(InTerminal, "I");
        
        // Whether these -Select- items survive the DataBind below depends on each list's
        // AppendDataBoundItems setting.
        ddlInPunchTypes.Items.Add("-Select-");
        ddlOutPunchTypes.Items.Add("-Select-");

        if (dsPunchTypes.Tables[0].Rows.Count > 0)
        {
            ddlInPunchTypes.DataSource = dsPunchTypes;
            ddlInPunchTypes.DataTextField = "PunchType";
            // Here text and value are both PunchType, whereas FillInPunchTypes and
            // FillOutPunchTypes bind PunchType_Value as the value.
            ddlInPunchTypes.DataValueField = "PunchType";
            ddlInPunchTypes.DataBind();
            foreach (ListItem item in ddlInPunchTypes.Items)
                item.Attributes.Add("title", item.Text);
        }

        ds = objPunchTypes.Select_PunchTypeDetailsByTerminalId(OutTerminal, "O");
        
        if (ds.Tables[0].Rows.Count > 0)
        {
            ddlOutPunchTypes.DataSource = ds;
            ddlOutPunchTypes.DataTextField = "PunchType";
            ddlOutPunchTypes.DataValueField = "PunchType";
            ddlOutPunchTypes.DataBind();

            foreach (ListItem item in ddlOutPunchTypes.Items)
                item.Attributes.Add("title", item.Text);
        }
    }

    /// <summary>
    /// Takes an Entrance_Id as text; Convert.ToInt32 throws on non-numeric input.
    /// </summary>
    public void FillTerminals(string strEntranceId)   
    {
        DataSet ds = new DataSet();
        ds = objEntrance.SelectEntranceINOUTDetailsByIDview(Convert.ToInt32(strEntranceId), "In");
        
        // The first table is renamed so the lookups by name below find it.
        ds.Tables[0].TableName = "InTerminals";
        string strReaderId = string.Empty;

        if (ds.Tables["InTerminals"].Rows.Count > 0)
        {
            // The first in reader becomes the selection and decides which in punch types are
            // loaded; a later change of the selected reader does not reload them here.
            strReaderId = ds.Tables["InTerminals"].Rows[0]["Reader_Id"].ToString();
            this.ddlInTerminals.DataSource = ds;
            ddlInTerminals.DataTextField = "Terminal_Name";
            ddlInTerminals.DataValueField = "Reader_Id";
            ddlInTerminals.DataBind();
            FillInPunchTypes(strReaderId);
        }
        // Mirrors the current in terminal selection into the hidden field that save reads; when
        // the list has no items SelectedItem is null and this line throws.
        this.hdn_InTerminal.Value = ddlInTerminals.SelectedItem.Value;
        ds.Dispose();

        DataSet ds2 = new DataSet();
        ds2 = objEntrance.SelectEntranceINOUTDetailsByIDview(Convert.ToInt32(strEntranceId), "Out");
        ds2.Tables[0].TableName = "OutTerminals";
        string strReader = string.Empty;

        if (ds2.Tables[0].Rows.Count > 0)
        {
            // Same as the in side: the first out reader is selected and its out punch types
            // loaded.
            strReader = ds2.Tables["OutTerminals"].Rows[0]["Reader_Id"].ToString();
            this.ddlOutTerminals.DataSource = ds2;
            ddlOutTerminals.DataTextField = "Terminal_Name";
            ddlOutTerminals.DataValueField = "Reader_Id";
            ddlOutTerminals.DataBind();

            FillOutPunchTypes(strReader);
            
        }
        this.hdn_OutTerminal.Value = ddlOutTerminals.SelectedItem.Value;
        ds2.Dispose();
    }

    /// <summary>
    /// FillTerminals passes a Reader_Id here despite the parameter name; punch types are fetched
    /// for that reader with direction I.
    /// </summary>
    public void FillInPunchTypes(string strEntranceId)
    {
        DataSet ds = new DataSet();
         ds = objPunchTypes.Select_PunchTypeDetailsByTerminalId(Convert.ToInt32(strEntranceId), "I");
        // A result with no tables or no rows leaves the list as it was.
        if (ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                this.ddlInPunchTypes.DataSource = ds;
                ddlInPunchTypes.DataTextField = "PunchType"; 
                // Values are PunchType_Value, so a stored in punch type must equal one of them to
                // be selected later.
                ddlInPunchTypes.DataValueField = "PunchType_Value";
                ddlInPunchTypes.DataBind();
            }
            ds.Dispose();
        }
    }

    /// <summary>
    /// Counterpart of FillInPunchTypes for the out reader, fetched with direction O.
    /// </summary>
    public void FillOutPunchTypes(string strEntranceId)
    {
        DataSet ds = new DataSet();
        ds = objPunchTypes.Select_PunchTypeDetailsByTerminalId(Convert.ToInt32(strEntranceId), "O");
        if (ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                this.ddlOutPunchTypes.DataSource = ds; 

                ddlOutPunchTypes.DataTextField = "PunchType";
                ddlOutPunchTypes.DataValueField = "PunchType_Value";
                ddlOutPunchTypes.DataBind();
            }
        }
        ddlOutPunchTypes.Dispose();
        
        

    }
    /**<summary>
   *To fill dropdown with terminal names
   * </summary>
   * <returns> Void </returns>
   * <param name="intEntranceId"></param>
   */
    private void FillTerminalsDropDown(int intEntranceId)
    {
        DataSet dsEntranceINOUTDetails = new DataSet();
        dsEntranceINOUTDetails = objEntrance.SelectEntranceINOUTDetailsByIDview(intEntranceId, "In");

        if (dsEntranceINOUTDetails.Tables[0].Rows.Count > 0)
        {
            ddlInTerminals.DataSource = dsEntranceINOUTDetails;
            ddlInTerminals.DataTextField = "Terminal_Name"; 
            ddlInTerminals.DataValueField = "Reader_Id";
            ddlInTerminals.DataBind();
        }
        // Inserted after binding, so -Select- is always first, even when no rows came back.
        ddlInTerminals.Items.Insert(0, "-Select-");
        foreach (ListItem item in ddlInTerminals.Items)
            item.Attributes.Add("title", item.Text);

        dsEntranceINOUTDetails = objEntrance.SelectEntranceINOUTDetailsByIDview(intEntranceId, "Out");

        if (dsEntranceINOUTDetails.Tables[0].Rows.Count > 0)
        {
            ddlOutTerminals.DataSource = dsEntranceINOUTDetails;
            ddlOutTerminals.DataTextField = "Terminal_Name";
            ddlOutTerminals.DataValueField = "Reader_Id"; 
            ddlOutTerminals.DataBind();
        }
        ddlOutTerminals.Items.Insert(0, "-Select-");
        foreach (ListItem item in ddlOutTerminals.Items)
            item.Attributes.Add("title", item.Text);
    }

    /**<summary>
   *To get the details of Manual entry 
   * </summary>
   * <returns> Void </returns>
   * <param name=""></param>
   */
    private void GetManualEntryDetails()
    {
         dsManualTimeEntry = new DataSet();
        DataTable dtManualTimeEntry = new DataTable();
        // Loads the record for gintManualTimeEntryId; when the first table has no rows every
        // control keeps its defaults.
        dsManualTimeEntry = objManualTimeEntry.SelectManualEntryById(gintManualTimeEntryId);
        
        if (dsManualTimeEntry.Tables.Count > 0)
        {
            dtManualTimeEntry = dsManualTimeEntry.Tables[0];
            if (dtManualTimeEntry.Rows.Count > 0)
            {
                // Each column is copied only when not DBNull, so a null column leaves its control
                // as bound or empty.
                if (dtManualTimeEntry.Rows[0]["Employee_Code_Id"] != DBNull.Value)
                    txt_EmployeeId.Text = Convert.ToString(dtManualTimeEntry.Rows[0]["Employee_Code_Id"]);

                if (dtManualTimeEntry.Rows[0]["Employee_Name"] != DBNull.Value)
                    txt_Name.Text = Convert.ToString(dtManualTimeEntry.Rows[0]["Employee_Name"]);

                // The label text survives postbacks in view state and is converted back into the
                // entry date on save.
                if (dtManualTimeEntry.Rows[0]["Mdate"] != DBNull.Value)
                    lbl_EntryDate.Text = Convert.ToString(dtManualTimeEntry.Rows[0]["Mdate"]);

                if (dtManualTimeEntry.Rows[0]["Entrance_Id"] != DBNull.Value)
                {
                    // Selecting the stored entrance and calling FillTerminals rebinds its in and
                    // out terminals before the stored readers are selected below.
                    ddlEntranceName.SelectedValue = dtManualTimeEntry.Rows[0]["Entrance_Id"].ToString();
                    FillTerminals(dtManualTimeEntry.Rows[0]["Entrance_Id"].ToString());
                }
                
                if (dtManualTimeEntry.Rows[0]["ManualTimeEntry_InReaderID"] != DBNull.Value)
                {
                    // Stored reader ids go both to the dropdowns and to the hidden fields, because
                    // save reads the hidden fields.
                    ddlInTerminals.SelectedValue = dtManualTimeEntry.Rows[0]["ManualTimeEntry_InReaderID"].ToString();
                    this.hdn_InTerminal.Value = dtManualTimeEntry.Rows[0]["ManualTimeEntry_InReaderID"].ToString();
                }
                if (dtManualTimeEntry.Rows[0]["ManualTimeEntry_OutReaderID"] != DBNull.Value)
                {
                    ddlOutTerminals.SelectedValue = dtManualTimeEntry.Rows[0]["ManualTimeEntry_OutReaderID"].ToString();
                    this.hdn_OutTerminal.Value = dtManualTimeEntry.Rows[0]["ManualTimeEntry_OutReaderID"].ToString();
                }
                if (dtManualTimeEntry.Rows[0]["IsOnduty"] != DBNull.Value)
                {
                    // Kept in view state because save runs on a postback where this record is not
                    // reloaded; a bool column gives True or False.
                    ViewState["IsOnDuty"] = dtManualTimeEntry.Rows[0]["IsOnduty"].ToString();
                }

                if (dtManualTimeEntry.Rows[0]["InDate"] != DBNull.Value)
                {
                    txt_InDate.Text = Convert.ToString(dtManualTimeEntry.Rows[0]["InDate"]);
                    ViewState["FromDate"] = this.txt_InDate.Text;
                }
                // Times go to txt_ShiftIn and txt_ShiftOut, the fields save validates and stores.
                if (dtManualTimeEntry.Rows[0]["ManualTimeEntry_InTime"] != DBNull.Value)
                    txt_ShiftIn.Text = Convert.ToString(dtManualTimeEntry.Rows[0]["ManualTimeEntry_InTime"]);
                if (dtManualTimeEntry.Rows[0]["ManualTimeEntry_InPunchType"] != DBNull.Value)
                {
                    // The hidden punch type fields are what save validates and stores, not the
                    // dropdown selections.
                    ddlInPunchTypes.SelectedValue = dtManualTimeEntry.Rows[0]["ManualTimeEntry_InPunchType"].ToString();
                    this.hdn_InPunchType.Value = dtManualTimeEntry.Rows[0]["ManualTimeEntry_InPunchType"].ToString();
                }
                if (dtManualTimeEntry.Rows[0]["OutDate"] != DBNull.Value)
                {
                    txt_OutDate.Text = Convert.ToString(dtManualTimeEntry.Rows[0]["OutDate"]);
                    ViewState["ToDate"] = this.txt_OutDate.Text;
                }
                if (dtManualTimeEntry.Rows[0]["ManualTimeEntry_OutTime"] != DBNull.Value)
                    txt_ShiftOut.Text = Convert.ToString(dtManualTimeEntry.Rows[0]["ManualTimeEntry_OutTime"]);
                if (dtManualTimeEntry.Rows[0]["ManualTimeEntry_OutPunchType"] != DBNull.Value)
                {
                    ddlOutPunchTypes.SelectedValue = dtManualTimeEntry.Rows[0]["ManualTimeEntry_OutPunchType"].ToString();
                    this.hdn_OutPunchType.Value = dtManualTimeEntry.Rows[0]["ManualTimeEntry_OutPunchType"].ToString();
                }
                if (dtManualTimeEntry.Rows[0]["ManualTimeEntry_Reason"] != DBNull.Value)
                    txt_Reason.Text = Convert.ToString(dtManualTimeEntry.Rows[0]["ManualTimeEntry_Reason"]);

                if (dtManualTimeEntry.Rows[0]["ManualTimeEntry_Status"] != DBNull.Value)
                {
                    // An empty status leaves the label untouched; save compares this label with
                    // Approved to decide on reprocessing.
                    if (dtManualTimeEntry.Rows[0]["ManualTimeEntry_Status"].ToString() != string.Empty)
                    {
                        lbl_Status.Text = Convert.ToString(dtManualTimeEntry.Rows[0]["ManualTimeEntry_Status"]);
                    }
                }
                // A DBNull flag gives an empty string here, so a missing value shows Manual Entry.
                if ((dtManualTimeEntry.Rows[0]["IsOnDuty"]).ToString() == "True")
                {
                    lbl_EntryType.Text = "On Duty";
                }
                else
                {
                    lbl_EntryType.Text = "Manual Entry";
                }
                
            }
        }
    }


    /**<summary>
   *To update manual entry details
   * </summary>
   * <returns> Void </returns>
   * <param name=""></param>
   */
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        lbl_Error.Text = "";
        DataSet ds = new DataSet();
        int IntInTerminal = 0;
        int IntOutTerminal = 0;

        // Reflects this page's validators; when false the handler does nothing further.
        if (Page.IsValid)
        {
            int intRes = 0;
            // Users outside SuperAdmin without HasSpecialRights cannot change an entry for which
            // CheckProcessedManualEntry returns more than 0.
            if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin" && Convert.ToString(Session["HasSpecialRights"]) != "True")
            {
                intRes = objManualTimeEntry.CheckProcessedManualEntry(gintManualTimeEntryId);

                if (intRes > 0)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_RecordAlreadyProcessed", ci) + "');", true);
                    return;
                }
            }
            // The checks from here make each date come with its time and each time with its date,
            // for in and out separately; once they pass, at least one complete date-time pair
            // exists.
            if (txt_InDate.Text == "" && txt_ShiftIn.Text == "" && txt_OutDate.Text == "" && txt_ShiftOut.Text == "")
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_EitherInDateTime", ci) + "');", true);
                this.txt_InDate.Focus();
                return;
            }
 

            if (txt_InDate.Text != "" && txt_ShiftIn.Text == "")
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_InTimeEmpty", ci) + "');", true);
                this.txt_ShiftIn.Focus();
                return;
            }
            if (txt_InDate.Text == string.Empty && txt_ShiftIn.Text != string.Empty)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_InDate", ci) + "');", true);
                this.txt_InDate.Focus();
                return;
            }
            if (txt_InDate.Text != "" && txt_ShiftIn.Text != "")
            {
                // The in punch type is read from hdn_InPunchType; -Select- or empty counts as not
                // chosen.
                if (hdn_InPunchType.Value == "-Select-" || hdn_InPunchType.Value == "")
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SelectPunchType", ci) + "');", true);
                    this.ddlInPunchTypes.Focus();
                    return;
                }
            }


            if (txt_OutDate.Text != "" && txt_ShiftOut.Text == "")
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_OutTimeEmpty", ci) + "');", true);
                this.txt_ShiftOut.Focus();
                return;
            }
            if (txt_OutDate.Text == "" && txt_ShiftOut.Text != "")
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_OutDateEmpty", ci) + "');", true);
                this.txt_OutDate.Focus();
                return;
            }
            if (txt_OutDate.Text != "" && txt_ShiftOut.Text != "")
            {
                if (hdn_OutPunchType.Value == "-Select-" || hdn_OutPunchType.Value=="")
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SelectOutPunchType", ci) + "');", true);
                    this.ddlOutPunchTypes.Focus();
                    return;
                }

            }
            string strFromDate = "";
            string strToDate = "";
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            // Both dates are converted even when empty; the later parses run only inside checks
            // that the matching text box has text.
            strFromDate = objCommon.DateConvertion(gstrDateFormat, this.txt_InDate.Text);
            strToDate = objCommon.DateConvertion(gstrDateFormat, this.txt_OutDate.Text);
            DateTime CtxtInDate;
            CtxtInDate = new DateTime();
            DateTime CtxtOutDate;
            CtxtOutDate = new DateTime();
            
            // Both bounds start at DateTime.MinValue; if the setting is missing or a bound is
            // DBNull, the upper bound stays MinValue and every entered date fails the range check
            // below.
            DataSet dsYear = new DataSet();
            dsYear = objCommon.GetYearsetting();
            if (dsYear != null && dsYear.Tables[0].Rows.Count > 0)
            {
               
                if(dsYear.Tables[0].Rows[0]["FromDate"]!=DBNull.Value)
                    CtxtInDate = DateTime.Parse(dsYear.Tables[0].Rows[0]["FromDate"].ToString());
                if(dsYear.Tables[0].Rows[0]["ToDate"]!=DBNull.Value)
                    CtxtOutDate =  DateTime.Parse(dsYear.Tables[0].Rows[0]["ToDate"].ToString());
            }

            string strMcloseDate;
            // An empty string means no payroll closure and skips both closure checks.
            strMcloseDate = objManualTimeEntry.SelectMaxPayrollClosureDate();
            if (txt_InDate.Text != "") 
            {
                DateTime CsltxtFromDate;
                CsltxtFromDate = DateTime.Parse(strFromDate);
                // The range is inclusive. Example: with an active year of 1 April to 31 March, an
                // in date of 31 March passes and 1 April of the next year fails.
                if (!(CtxtInDate <= CsltxtFromDate && CsltxtFromDate <= CtxtOutDate))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_ActiveYear", ci) + "');", true);
                    txt_InDate.Focus();
                    return;
                }
                // Closure applies to users outside SuperAdmin without HasSpecialRights; an in date
                // on or before the closure date is rejected, e.g. a closure of 31 March rejects 31
                // March and accepts 1 April.
                if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin" && Convert.ToString(Session["HasSpecialRights"]) != "True" && (strMcloseDate != ""))
                {
                    DateTime MCsltxtFromDate;
                    MCsltxtFromDate = DateTime.Parse(strMcloseDate);
                    if (CsltxtFromDate <= MCsltxtFromDate)
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_InDateProcessed", ci) + "');", true);
                        txt_InDate.Focus();
                        return;
                    }
                }
            }
            if (txt_OutDate.Text != "") 
            {
                DateTime CsltxtOutDate;
                CsltxtOutDate = DateTime.Parse(strToDate);
                if (!(CtxtInDate <= CsltxtOutDate && CsltxtOutDate <= CtxtOutDate))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_OutdateSetting", ci) + "');", true);
                    txt_OutDate.Focus();
                    return;
                }
                else if (gstrUserGroupName != "SuperAdmin" && strMcloseDate != "")
                {
                    DateTime MCsltxtOutDate;
                    MCsltxtOutDate = DateTime.Parse(strMcloseDate);
                    if (CsltxtOutDate <= MCsltxtOutDate)
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_InvalidPayroll", ci) + "');", true);
                        // On this failure the ManualTimeEntry client script is registered as well,
                        // and all four hidden terminal and punch type fields are cleared.
                        string script = "<script>ManualTimeEntry()</script>";
                        Page.RegisterStartupScript("a", script);
                        hdn_InPunchType.Value = "";
                        hdn_OutPunchType.Value = "";
                        hdn_InTerminal.Value = "";
                        hdn_OutTerminal.Value = "";
                        txt_OutDate.Focus();
                        return;
                    }
                }
            }
            DateTime DtxtInDate;
            DtxtInDate = new DateTime();
            DateTime DtxtOutDate;
            DtxtOutDate = new DateTime();
            string sIndateTime;
            string sOutdateTime;
            int intShiftID;
            string IsIandOBothEntry;

            DateTime DTServerTime = System.DateTime.Now;
            // Server time truncated to the minute by going through the short date and time
            // strings, so a time within the current minute does not count as future.
            DateTime ServerTime = DateTime.Parse(System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString());
            DtxtInDate = default(DateTime);
            DtxtOutDate = default(DateTime);
            sIndateTime = string.Empty;
            sOutdateTime = string.Empty;
            intShiftID = 0;
            // Set to Y only when the in pair is present; the out branch uses it to know whether
            // the shift was already looked up.
            IsIandOBothEntry = "N";
            if (txt_InDate.Text != "" && txt_ShiftIn.Text != "")
            {
                IsIandOBothEntry = "Y";
                sIndateTime = strFromDate + " " + this.txt_ShiftIn.Text;
                DtxtInDate = DateTime.Parse(sIndateTime);

                // Both pair blocks derive IsOnDutyStatus from view state the same way, and since a
                // complete pair always exists here, the flag is settled before the duplicate
                // check.
                if (this.ViewState["IsOnDuty"] == null)
                {
                    IsOnDutyStatus = false;
                }
                else if (this.ViewState["IsOnDuty"].ToString() == string.Empty || this.ViewState["IsOnDuty"].ToString()=="False")
                {
                    IsOnDutyStatus = false;
                }

                // Only regular entries are barred from lying after server time; on-duty entries
                // may be in the future.
                if (!IsOnDutyStatus)
                {
                    if (DtxtInDate > ServerTime)
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_InDategreater", ci) + "');", true);
                        this.txt_ShiftIn.Focus();
                        return;
                    }
                }


                // A shift id of 0 means no shift allocated to the employee on the in date, which
                // blocks the change.
                intShiftID = objShiftExchange.SelectShiftId(this.txt_EmployeeId.Text, DtxtInDate.Year.ToString(), DtxtInDate.Month.ToString(), DtxtInDate.Day.ToString());
                if (intShiftID == 0)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_ManualTimeEntrycannotbemodifiedasshifthasnotbeenallocatedforthisdate", ci) + "');", true);
                    txt_InDate.Focus();
                    return;
                }

            }
            if (txt_OutDate.Text != "" && txt_ShiftOut.Text != "") 
            {
                sOutdateTime = strToDate + " " + this.txt_ShiftOut.Text;
                DtxtOutDate = DateTime.Parse(sOutdateTime);
   
                if (this.ViewState["IsOnDuty"]==null)
                {
                    IsOnDutyStatus = false;
                }
                else if (this.ViewState["IsOnDuty"].ToString() == string.Empty || this.ViewState["IsOnDuty"].ToString() == "False")
                {
                    IsOnDutyStatus = false;
                }

                if (!IsOnDutyStatus)
                {
                    if (DtxtOutDate > ServerTime)
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_OutDategreater", ci) + "');", true);
                        this.txt_ShiftOut.Focus();
                        return;
                    }
                }

                // The out date's shift is looked up only when there is no in pair, so for a full
                // entry the in date's shift decides.
                if (IsIandOBothEntry == "N")
                {
                    intShiftID = objShiftExchange.SelectShiftId(this.txt_EmployeeId.Text, DtxtOutDate.Year.ToString(), DtxtOutDate.Month.ToString(), DtxtOutDate.Day.ToString());

                    if (intShiftID == 0)
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_ManualTimeEntrycannotbemodifiedasshifthasnotbeenallocatedforthisdate", ci) + "');", true);
                        txt_OutDate.Focus();
                        return;
                    }
                }
            }
            if (txt_InDate.Text != "" && txt_ShiftIn.Text != "" && txt_OutDate.Text != "" && txt_ShiftOut.Text != "")
            {

                // TotalMinutes holds TotalHours. Example: in 22:00 and out 06:00 next day gives 8
                // and passes, while out 23:00 next day gives 25 and is rejected. Exactly 24 and
                // exactly 0 pass, and an out before the in is rejected.
                TimeSpan DTSpanDiff = DtxtOutDate.Subtract(DtxtInDate);
                double TotalMinutes = DTSpanDiff.TotalHours;
                if (TotalMinutes > 24)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_DiffBetInandOutTime", ci) + "');", true);
                    this.txt_InDate.Focus();
                    return;
                }
                if (TotalMinutes < 0)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_InDatetimeGreater", ci) + "');", true);
                    this.txt_InDate.Focus();
                    return;
                }
            }

            string strEmpDOJ = "";
            DataSet dsEmpInfo = new DataSet();
            // The dates below are compared as converted date text against the joining date, so an
            // entry on the joining day passes; an employee without a joining date skips this
            // check.
            dsEmpInfo = objEmployee.GetEmployeeDateOfJoining(this.txt_EmployeeId.Text, "", "", "S");
            if (dsEmpInfo.Tables[0].Rows.Count > 0 && dsEmpInfo.Tables[0].Rows[0]["DateOfJoining"] != DBNull.Value)
            {
                strEmpDOJ = dsEmpInfo.Tables[0].Rows[0]["DateOfJoining"].ToString();
            }

            if (strEmpDOJ != "")
            {
                DateTime strEmpDateOfJoining = System.DateTime.Parse(strEmpDOJ);

                if (this.txt_InDate.Text != "")
                {
                    string DateIn = objCommon.DateConvertion(gstrDateFormat, this.txt_InDate.Text);
                    DateTime INDATE = System.DateTime.Parse(DateIn);

                    if (INDATE < strEmpDateOfJoining)
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_IndateGreaterThanEmpDOJ", ci) + "');", true);
                        this.txt_InDate.Focus();
                        return;
                    }

                }
                if (this.txt_OutDate.Text != "")
                {
                    string DateOut = objCommon.DateConvertion(gstrDateFormat, this.txt_OutDate.Text);
                    DateTime OUTDATE = System.DateTime.Parse(DateOut);

                    if (OUTDATE < strEmpDateOfJoining)
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_OutdategreaterthanEmpDOJ", ci) + "');", true);
                        this.txt_OutDate.Focus();
                        return;
                    }
                }
            }
            // The duplicate query gets this entry's id with the new dates and times; the on-duty
            // variant is used while IsOnDutyStatus is still true.
            if (!IsOnDutyStatus)
            {
                this.count = objManualTimeEntry.CheckManualEntryUpdate(gintManualTimeEntryId, this.txt_EmployeeId.Text, strFromDate, this.txt_ShiftIn.Text, strToDate, this.txt_ShiftOut.Text);
            }
            else
            {
                this.count = objManualTimeEntry.CheckManualODEntryUpdate(gintManualTimeEntryId, this.txt_EmployeeId.Text, strFromDate, this.txt_ShiftIn.Text, strToDate, this.txt_ShiftOut.Text);
            }


            if (this.count == 0)
            {
                // Empty hidden terminal values are stored as 0.
                if (this.hdn_InTerminal.Value != "")
                {
                    IntInTerminal = Convert.ToInt32(this.hdn_InTerminal.Value);
                }
                else
                {
                    IntInTerminal = 0;
                }
                if (this.hdn_OutTerminal.Value != "")
                {
                    IntOutTerminal = Convert.ToInt32(this.hdn_OutTerminal.Value);
                }
                else
                {
                    IntOutTerminal = 0;
                }
                // The entry date comes from the label filled at load, kept across the postback by
                // view state.
                string strEntryDate = objCommon.DateConvertion(gstrDateFormat, this.lbl_EntryDate.Text);

                if (this.txt_ShiftIn.Text != string.Empty)
                {
                    // Times are normalized before saving, e.g. 14:05 becomes 02:05:00 PM in an
                    // English culture; this also changes what the text boxes show.
                    this.txt_ShiftIn.Text = Convert.ToDateTime(this.txt_ShiftIn.Text).ToString("hh:mm:ss tt");
                }

                if (this.txt_ShiftOut.Text != string.Empty)
                {
                    this.txt_ShiftOut.Text = Convert.ToDateTime(this.txt_ShiftOut.Text).ToString("hh:mm:ss tt");
                }


                // Single quotes in the reason are doubled before it is passed on; the modification
                // time is the server's local time.
                objManualTimeEntry.UpdateManualEntry(gintManualTimeEntryId, this.txt_EmployeeId.Text, strEntryDate, strFromDate, this.txt_ShiftIn.Text, this.hdn_InPunchType.Value, strToDate, this.txt_ShiftOut.Text, this.hdn_OutPunchType.Value, IntInTerminal, IntOutTerminal, this.txt_Reason.Text.Trim().Replace("'", "''"), DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"), gintUserId);
                // An already approved entry is reprocessed from in date to out date; a missing
                // side takes the other side's date, so an entry with only an out date of 5 May
                // reprocesses just 5 May.
                if (this.lbl_Status.Text == "Approved")
                {
                    if (strFromDate == "" || strFromDate == string.Empty)
                    {
                        strFromDate = strToDate;
                    }
                    if (strToDate == "" || strToDate == string.Empty)
                    {
                        strToDate = strFromDate;
                    }

                    objManualTimeEntry.ReprocessEmployeeData(DateTime.Parse(strFromDate), DateTime.Parse(strToDate), this.txt_EmployeeId.Text);
                }
                // Both branches show the same success alert and then use location.replace to open
                // the list, which replaces the current history entry.
                if (!IsOnDutyStatus)
                {
                    string strMsg1 = string.Empty;
                    strMsg1 += "<script language='javascript'>";
                    strMsg1 = strMsg1 + "alert('" + rm.GetString("Msg_ManualTimeEntryModifiedSucessfully", ci) + "');";
                    strMsg1 += "location.replace('TA_UI_Transactions_ManualTimeEntry.aspx');";
                    strMsg1 += "</script>";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", strMsg1, false);
                }
                else
                {
                    string strmsg2 = string.Empty;
                    strmsg2 += "<script language='javascript'>";
                    strmsg2 = strmsg2 + "alert('" + rm.GetString("Msg_ManualTimeEntryModifiedSucessfully", ci) + "');";
                    strmsg2 += "location.replace('TA_UI_Transactions_ManualTimeEntry.aspx');";
                    strmsg2 += "</script>";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", strmsg2, false);
                }
            }
            else
            {
                // Both branches give the same already-added alert, and nothing is saved.
                if (!IsOnDutyStatus)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_ManualEntryAlreadyhavebeenAddedforthisday", ci) + "');", true);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_ManualEntryAlreadyhavebeenAddedforthisday", ci) + "');", true);
                }
            }
            
        }
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Transactions/TA_UI_Transactions_ManualTimeEntry.aspx");
    }



    /// <summary>
    /// Valid only when the current time is later than the parsed in date; a date without a time
    /// parses to midnight, so today passes and any later date fails. An empty in date is valid, and
    /// a failure also raises its own alert.
    /// </summary>
    public void CheckInDate(object s, ServerValidateEventArgs e)
    {

        string strFromDate = "";
        //In Date 
        if (txt_InDate.Text != "")
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromDate = objCommon.DateConvertion(gstrDateFormat, this.txt_InDate.Text);
            DateTime System;
            System = DateTime.Now;
            DateTime CompanyDate = DateTime.Parse(strFromDate);
            int intResult = System.CompareTo(CompanyDate);

            if (intResult > 0)
            {
                e.IsValid = true;
            }

            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Validator_ManualTimeEntry_InDate", ci) + "');", true);
                txt_InDate.Focus();
                e.IsValid = false;
            }
        }
        else
        {
            e.IsValid = true;
        }
    }
    /// <summary>
    /// Same rule as CheckInDate, applied to the out date with its own alert.
    /// </summary>
    public void CheckOutDate(object s, ServerValidateEventArgs e)
    {

        string strToDate = "";

        //Out Date 
        if (txt_OutDate.Text != "")
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strToDate = objCommon.DateConvertion(gstrDateFormat, this.txt_OutDate.Text);
            DateTime System;
            System = DateTime.Now;
            DateTime CompanyDate = DateTime.Parse(strToDate);
            int intResult = System.CompareTo(CompanyDate);
            if (intResult > 0)
            {
                e.IsValid = true;
            }

            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Validator_ManualTimeEntry_OutDate", ci) + "');", true);
                txt_OutDate.Focus();
                e.IsValid = false;
            }

        }
        else
        {
            e.IsValid = true;
        }
    }

    /// <summary>
    /// Both times parse onto the same day. In 22:00 with out 06:00 is therefore invalid even across
    /// midnight, and equal times are invalid too. When either box is empty IsValid is left as it
    /// came in.
    /// </summary>
    public void CheckTime(object s, ServerValidateEventArgs e)
    {
        DateTime txtInTime;
        DateTime txtOutTime;

        if (txt_ShiftIn.Text != "" && txt_ShiftOut.Text != "")
        {
            txtInTime = DateTime.Parse(txt_ShiftIn.Text);
            txtOutTime = DateTime.Parse(txt_ShiftOut.Text);

            int intResult = txtOutTime.CompareTo(txtInTime);
            if (intResult > 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }
        }
        
    }


   

    /**<summary>
    *To load the strings in appropriate language 
    * </summary>
    * <returns> Void </returns>
    * <param name="ci"></param>
    */
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("UserGroups_ManualTimeEntry", ci);
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EntranceName.Text = rm.GetString("EntranceMaster_Entrance_Name", ci);
        lbl_InDate.Text = rm.GetString("ManualTimeEntry_InDate", ci);
        lblEntryType.Text = rm.GetString("ManualTimeEntryType", ci);
        lbl_InTerminal.Text = rm.GetString("Label_InTerminals", ci);
        lbl_InPunchType.Text = rm.GetString("ManualTimeEntry_InPunchType", ci);
        lbl_ManualTimeEntryDate.Text = rm.GetString("ManualTimeEntry_ManualTimeEntryDate", ci);
        lbl_OutDate.Text = rm.GetString("ManualTimeEntry_OutDate", ci);
        lbl_OutTerminal.Text = rm.GetString("Label_OutTerminals", ci);
        lbl_OutPunchType.Text = rm.GetString("ManualTimeEntry_OutPunchType", ci);
        lbl_Reason.Text = rm.GetString("email_Reason", ci);
        lbl_Status1.Text = rm.GetString("email_Status", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        ddlEntranceName.Items[0].Text = rm.GetString("Select", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
    }


    /// <summary>
    /// Queries page 26 with modifyPrv for the session's user group. No rows means no modify right,
    /// and the redirect to the landing page ends the response before the lists are bound.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(26, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }

    }
}
