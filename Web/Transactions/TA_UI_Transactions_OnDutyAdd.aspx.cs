/*
 * Runs the page for adding on-duty entries. On the first load, Page_Load sends localized alert
 * texts to client script, fills the entrance, terminal and punch-type lists, and clears the user's
 * earlier temporary shift details unless the request comes back from the check-records popup. On
 * every load it sets date and time format fields, pre-fills employee details for individual users,
 * and, for some package ids, shows the allocation-mode area and rebinds imported rows kept in
 * ViewState. The list fillers run as a chain: FillEntranceDropDown picks the first entrance,
 * FillTerminals loads its in and out terminals, and FillPunchTypes loads punch types for a chosen
 * terminal.
 */
#region "Namespaces"
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessAccessLayer;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using DevExpress.Web;
#endregion

public partial class Transactions_TA_UI_Transactions_OnDutyAdd : Base.BasePage
{

    #region "Variables"

    /// <summary>
    /// ASP.NET binds these protected control fields to markup elements with the same ID, so
    /// renaming one here or in the markup alone breaks that binding.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField hdfStartTime;
    protected System.Web.UI.WebControls.HiddenField hdfStartEnd;
    protected System.Web.UI.WebControls.HiddenField hdnAllowMax;
    protected System.Web.UI.WebControls.SiteMapPath site;
    protected System.Web.UI.WebControls.HiddenField Hidden1;
    protected System.Web.UI.WebControls.HiddenField Hidden2;
    protected System.Web.UI.WebControls.HiddenField hiddenTime;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnEmployeeId;
    FileStream aFile;
    int intShiftId;
    protected System.Web.UI.WebControls.Label lbl_Error;
    protected System.Web.UI.HtmlControls.HtmlGenericControl iframePopup;
    protected System.Web.UI.WebControls.Label lblManCount;
    protected System.Web.UI.WebControls.Panel pnlLoading;
    protected System.Web.UI.WebControls.Panel pnlProgress;
    protected System.Web.UI.WebControls.HiddenField hdnProgress;
    protected AjaxControlToolkit.ModalPopupExtender popupProgress;
    protected UpdatePanel upLeave;
    protected Label Label1;
    protected System.Web.UI.WebControls.RadioButton rbtnManual;
    protected System.Web.UI.WebControls.RadioButton rbtnImport;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divmode_Allocation;
    protected System.Web.UI.WebControls.TextBox txt_EmployeeId;
    protected System.Web.UI.WebControls.LinkButton btn_Search;
    protected System.Web.UI.HtmlControls.HtmlGenericControl trEmployeeID;
    protected System.Web.UI.WebControls.TextBox txt_Name;
    protected System.Web.UI.WebControls.Label lbl_EntryDate;
    protected System.Web.UI.WebControls.TextBox txt_ShiftDate;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.CustomValidator CustomValidator2;
    protected System.Web.UI.HtmlControls.HtmlGenericControl tr_ShiftDate1;
    protected System.Web.UI.WebControls.Button btn_InTimeClear;
    protected System.Web.UI.WebControls.Button btn_OutTimeClear;
    protected System.Web.UI.WebControls.DropDownList ddlInTerminals;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdn_InTerminal;
    protected System.Web.UI.WebControls.DropDownList ddlInPunchTypes;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdn_InPunchType;
    protected System.Web.UI.WebControls.Button btn_InDateClear;
    protected System.Web.UI.WebControls.DropDownList ddl_SessionFrom;
    protected System.Web.UI.WebControls.Button btn_OutDateClear;
    protected System.Web.UI.WebControls.DropDownList ddl_SessionTo;
    protected System.Web.UI.WebControls.DropDownList ddlOutTerminals;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdn_OutTerminal;
    protected System.Web.UI.WebControls.DropDownList ddlOutPunchTypes;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdn_OutPunchType;
    protected System.Web.UI.WebControls.TextBox txt_Reason;
    protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected System.Web.UI.WebControls.Label lblname;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divManual;
    protected System.Web.UI.WebControls.Label lblImportFilePath;
    protected System.Web.UI.WebControls.FileUpload fup_ShiftImport;
    protected System.Web.UI.WebControls.Label lblnotes1;
    protected System.Web.UI.WebControls.Label lblnotes3;
    protected System.Web.UI.WebControls.Label lblnotes4;
    protected System.Web.UI.WebControls.Label lblnotes5;
    protected System.Web.UI.WebControls.Label lblcon;
    protected System.Web.UI.WebControls.LinkButton btn_Upload;
    protected System.Web.UI.WebControls.LinkButton btn_Template;

    int gintAlreadyInsertCount = 0;
    DateTime dtmCurrentDateTime;
    Boolean blnCheckOndutyHoliday = false;
    string strEmpFirstName, strEmpLastName;
    string strEmployeeCodeId, strlevelName;
    string OndutyType;
    int LevelID, daysCount;
    string strIncludeWeekOff;
    int count;

    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.Label lblInvalidDataCount;
    protected System.Web.UI.WebControls.LinkButton lnkbtnRemove;
    protected DevExpress.Web.ASPxGridView grvImportDetails;
    protected System.Web.UI.HtmlControls.HtmlGenericControl grdControl;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divImport;
    /// <summary>
    /// Set from Session["EmpAutoID"] on every load, so it always holds the logged-in user's id and
    /// not the employee being entered.
    /// </summary>
    int gintUserId;
    int gintInsertCount;
    int manualEntryExists;
    /// <summary>
    /// Holds the result of a license check run on every load, as does manualEntryExists.
    /// </summary>
    int approvalSettingsPageExists;
    int IntOndutyID;
    bool chkHolidayOnduty;
    int isNightShift;
    #endregion "Variables"

    #region PageLoad

    /// <summary>
    /// Event is used to load the data.
    /// </summary>
    /// <param name="sender">It indicates page.</param>
    /// <param name="e">It indicates event.</param>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string strLanguage;
        string strMessage = "";
        strLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name comes from the session language, and the resources are read from
        // the App_GlobalResources assembly; rm and ci are used by every later rm.GetString call.
        rm = new ResourceManager(strLanguage, Assembly.Load("App_GlobalResources")); // LanguageResource file in APP_GLobalResources
        ci = Thread.CurrentThread.CurrentCulture;
        // Everything in this block runs only on the first GET, so the script text, list contents
        // and cleanup are not redone on postbacks.
        if (Page.IsPostBack == false)
        {
            objCommon.menu("OnDuty", "173");
            UserRights();
            LoadStrings(ci);
            strMessage += "<script language='javascript'>";
            // Each localized text is quoted and passed by position, so the order of the arguments
            // must match the parameters of the client-side functions.
            strMessage += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "','" + rm.GetString("Select", ci) + "');";
            strMessage += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
            strMessage += "SetAlertMessages('" + rm.GetString("Alert_InValidTime", ci) + "','" + rm.GetString("Alert_InValidTimeFormat", ci) + "','" + rm.GetString("Alert_InvalidTimeMoreThan24", ci) + "','" + rm.GetString("Alert_InvalidTimeMoreThan59", ci) + "','" + rm.GetString("Alert_SelectInTerminal", ci) + "','" + rm.GetString("Alert_SelectPunchType", ci) + "','" + rm.GetString("Alert_FillInDate", ci) + "','" + rm.GetString("Alert_FillInTime", ci) + "','" + rm.GetString("Alert_SelectOutTerminal", ci) + "','" + rm.GetString("Alert_RouteName", ci) + "','" + rm.GetString("Alert_InTimeCorrectFormat", ci) + "','" + rm.GetString("Alert_InTimeCorrectFormat", ci) + "','" + rm.GetString("Alert_Are_you_sure_to_Save", ci) + "','" + rm.GetString("Alert_OutDate", ci) + "','" + rm.GetString("Alert_OutTime", ci) + "','" + rm.GetString("Alert_SelectInDate", ci) + "','" + rm.GetString("Alert_SelecttheRouteName", ci) + "','" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Errorinretrivingdetails", ci) + "','" + rm.GetString("Alert_SelectEntranceID", ci) + "','" + rm.GetString("Alert_SelectOutPunchType", ci) + "','" + rm.GetString("Alert_EntertheEmployeeID", ci) + "','" + rm.GetString("Alert_Selectshiftdate", ci) + "','" + rm.GetString("Alert_SelectStartTime", ci) + "','" + rm.GetString("Alert_SelectEndTime", ci) + "','" + rm.GetString("Validator_ManualTimeEntry_Reason", ci) + "','" + rm.GetString("Alert_SelectFromDate", ci) + "','" + rm.GetString("Alert_FromSession", ci) + "','" + rm.GetString("Alert_SelectToDate", ci) + "','" + rm.GetString("Alert_ToSession", ci) + "');";
            strMessage += "</script>";
            //To Register Startup Script
            Page.RegisterStartupScript("SetAlertMessages", strMessage);
            // FillEntranceDropDown has to run after LoadSingleDayControls so the terminal and
            // punch-type lists are filled from the first entrance.
            LoadSingleDayControls();
            FillEntranceDropDown();
            // A DayType of "1" starts the page in its default day mode, which later postbacks read
            // from ViewState.
            ViewState["DayType"] = "1";
            rbtGroup.Checked = true;
            rbtOnDuty.Checked = true;
            Page.RegisterStartupScript("Show", "<script> show()</script>");
            // A set flag means the user returned from the check-records popup, so the flag is
            // cleared and the temporary shift details stay. Otherwise the user's stored temporary
            // details and the session employee details are removed.
            if (Session["CheckRecordsAddInPopUP"] != null)
            {
                Session["CheckRecordsAddInPopUP"] = null;
            }
            else
            {
                // int.Parse needs the session to hold an integer string; a missing or non-numeric
                // EmpAutoID throws here.
                gintUserId = int.Parse(Session["EmpAutoID"].ToString());
                objShiftAllocation.DeleteEmpShiftDetails(gintUserId);
                Session["EmpDetails"] = null;//to clear previous employee details int he employee details poup window
            }
        }
        // The site map provider and grid stylesheet are not kept by the page between requests, so
        // they are set again on every load.
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        grvImportDetails.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        {
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            // Hidden1 and Hidden2 pass the session date and time formats to client script;
            // TimeFormat also chooses how the entry time is shown below.
            TimeFormat = Hidden2.Value = Convert.ToString(Session["ITimeFormat"]);
            hiddenTime.Value = "HH:mm";
            // hiddenTime is "HH:mm" for the 24-hour format and "LT" for any other format. Both
            // branches set the same label texts.
            if (TimeFormat == "HH:mm")
            {
                hiddenTime.Value = "HH:mm";
                lbl_InTime.Text = rm.GetString("OnDuty_InTime", ci);
                lbl_OutTime.Text = rm.GetString("OnDuty_OutTime", ci);
            }
            else
            {
                hiddenTime.Value = "LT";
                lbl_InTime.Text = rm.GetString("OnDuty_InTime", ci);
                lbl_OutTime.Text = rm.GetString("OnDuty_OutTime", ci);
            }
            gintUserId = int.Parse(Session["EmpAutoID"].ToString());
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);//used to check whether the user is of superadmin or not, and to enable/disable employee id textbox
            //if the login is not superadmin and is an individual user, hide the employee id row and prefill details
            if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin" && Convert.ToString(Session["IndividualUsers"]) == "True")
            {
                trEmployeeID.Visible = false;
                txt_EmployeeId.Text = Convert.ToString(Session["EmployeeCodeId"]);
                txt_Name.Text = Convert.ToString(Session["user"]);
                hdnEmployeeId.Value = Convert.ToString(Session["EmpAutoId"]);
                // Individual users see the session's country date and time, while other users get
                // server time in the block below.
                lbl_EntryDate.Text = Convert.ToString(Session["CurrentCountryDatetime"]);
            }
            Convert.ToInt16(Request.QueryString["fl"]);
            if (Page.IsPostBack == false)
            {
                //Show Currentdate time Where As Individual User
                if (Convert.ToString(Session["IndividualUsers"]) != "True")
                {
                    if ((Convert.ToString(TimeFormat)) == "HH:mm")
                    {
                        // The date part uses MDateFormat and the time part follows TimeFormat, so
                        // 2:30 in the afternoon shows as 14:30 here and as 02:30 PM in the other
                        // branch.
                        lbl_EntryDate.Text = DateTime.Now.ToString((Convert.ToString(Session["MDateFormat"])) + " HH:mm");
                    }
                    else
                    {
                        lbl_EntryDate.Text = DateTime.Now.ToString((Convert.ToString(Session["MDateFormat"])) + " hh:mm tt");
                    }
                }
            }

            manualEntryExists = objCommon.CheckPageExistsInLicense(98);
            approvalSettingsPageExists = objCommon.CheckPageExistsInLicense(228);
            // These two buttons are forced on at every load, so the group and on-duty condition
            // below is always true and single-day and late-entry options are always cleared.
            rbtGroup.Checked = true;
            rbtOnDuty.Checked = true;
            //To add only for grouped employee,single day on duty and time period in group entry
            //START
            if (rbtGroup.Checked == true && rbtOnDuty.Checked == true)
            {
                rbtSingle.Checked = false;
                rbtBusLate.Checked = false;
                // On postbacks the popup flag is cleared here too, so a value left from
                // CheckRecords.aspx does not carry into a later first load.
                if (Session["CheckRecordsAddInPopUP"] != null)//CheckRecords.aspx
                {
                    Session["CheckRecordsAddInPopUP"] = null;
                }
            }
            //END
            //To add only for imported entry,parameters making on / off
            //START
            if (rbtnImport.Checked == true)
            {
                Page.RegisterStartupScript("EmployeeName", "<script> ModeOfAllocation('')</script>");
            }
            else
            {
                Page.RegisterStartupScript("EmployeeName", "<script> EmpName('Onduty')</script>");
            }
            //END
            //To add only for imported entry,employee details fetching
            //START
            if (Convert.ToString(Session["packageID"]) != "")
            {
                // If the id is "155" the second test is skipped; any other non-empty packageID
                // must be numeric, or Convert.ToInt32 throws. Package 170, for example, passes
                // because it is at least 168.
                if (Convert.ToString(Session["packageID"]) == "155" || Convert.ToInt32(Session["packageID"]) >= 168)
                {
                    if (Convert.ToString(Session["IndividualUsers"]) != "True")
                    {
                        divmode_Allocation.Style.Add("display", "");

                        // Imported rows kept in ViewState are bound again on each load so the grid
                        // keeps showing them across postbacks.
                        if (ViewState["OndutyRecords"] != null)
                        {
                            grvImportDetails.DataSource = ViewState["OndutyRecords"];
                            grvImportDetails.DataBind();
                        }

                    }
                    else
                    {
                        // Individual users also see the allocation area, but manual mode is
                        // selected for them.
                        divmode_Allocation.Style.Add("display", "");
                        rbtnManual.Checked = true;
                    }
                }
            }
            //END

        }
    }
    #endregion

    #region "Fill DropDownLists"

    /// <summary>
    /// Binds entrance names from SelectEntranceDetailsForManualTimeEntry and selects the first
    /// entrance so its terminals load at once. If no rows come back, neither this list nor the
    /// terminal and punch-type lists are filled.
    /// </summary>
    public void FillEntranceDropDown()
    {
        //Start;To add for fetch entrancenames
        DataSet dataSet = new DataSet();
        dataSet = objEntrance.SelectEntranceDetailsForManualTimeEntry();
        string strId = string.Empty;
        // Tables[0] must exist; only the row count is checked, not the table count.
        if (dataSet.Tables[0].Rows.Count > 0)
        {
            strId = dataSet.Tables[0].Rows[0]["Entrance_Id"].ToString();
            ddlEntranceName.DataSource = dataSet;
            ddlEntranceName.DataTextField = "Entrance_Name";
            ddlEntranceName.DataValueField = "Entrance_Id";
            ddlEntranceName.DataBind();
            // The first row's id is both the selected value and the argument to FillTerminals, so
            // the list and the terminals stay in step.
            ddlEntranceName.SelectedValue = strId;
            FillTerminals(strId);
        }
        dataSet.Dispose();
        //End;
    }

    /// <summary>
    /// Loads the "In" and then the "Out" terminals of the given entrance into their lists. Each
    /// list is bound only when the query returns rows, and each bind calls FillPunchTypes with that
    /// list's first reader id.
    /// </summary>
    public void FillTerminals(string strEntranceId)
    {
        // To add for fill terminals-indevice
        DataSet dataSet = new DataSet();
        dataSet = objEntrance.SelectEntranceINOUTDetailsByIDview(Convert.ToInt32(strEntranceId), "In");
        // Renaming the first table lets the rest of the block look it up by name; binding the
        // DataSet without a DataMember uses that same first table.
        dataSet.Tables[0].TableName = "InTerminals";
        string strId = string.Empty;
        if (dataSet.Tables["InTerminals"].Rows.Count > 0)
        {
            strId = dataSet.Tables["InTerminals"].Rows[0]["Reader_Id"].ToString();
            ddlInTerminals.DataSource = dataSet;
            ddlInTerminals.DataTextField = "Terminal_Name";
            ddlInTerminals.DataValueField = "Reader_Id";
            ddlInTerminals.DataBind();
            // FillPunchTypes runs before the hidden field is set and may move ddlInTerminals to
            // index 1, so hdn_InTerminal records the item selected after that call.
            FillPunchTypes(strId);
            hdn_InTerminal.Value = ddlInTerminals.SelectedItem.Value;
        }
        dataSet.Dispose();
        //To add for fill terminals-Outdevice
        //START
        DataSet dataSetOut = new DataSet();
        // The out query repeats the in query with "Out", and its result goes to ddlOutTerminals
        // and hdn_OutTerminal.
        dataSetOut = objEntrance.SelectEntranceINOUTDetailsByIDview(Convert.ToInt32(strEntranceId), "Out");
        dataSetOut.Tables[0].TableName = "OutTerminals";
        string strOutId = string.Empty;
        if (dataSetOut.Tables[0].Rows.Count > 0)
        {
            strOutId = dataSetOut.Tables["OutTerminals"].Rows[0]["Reader_Id"].ToString();
            ddlOutTerminals.DataSource = dataSetOut;
            ddlOutTerminals.DataTextField = "Terminal_Name";
            ddlOutTerminals.DataValueField = "Reader_Id";
            ddlOutTerminals.DataBind();
            // This second FillPunchTypes call refills both punch-type lists, so after
            // FillTerminals the in and out punch types reflect the first out terminal whenever out
            // terminals exist.
            FillPunchTypes(strOutId);
            hdn_OutTerminal.Value = ddlOutTerminals.SelectedItem.Value;
        }
        dataSetOut.Dispose();
        //END 
    }

    /// <summary>
    /// Despite its parameter name, this receives a reader id from FillTerminals and loads that
    /// terminal's "I" and "O" punch types. Each call refills both punch-type lists and can also
    /// reset the selected index of both terminal lists.
    /// </summary>
    public void FillPunchTypes(string strEntranceId)
    {
        // To add for fill Inremote
        DataSet dataSet = new DataSet();
        dataSet = objPunchTypes.Select_PunchTypeDetailsByTerminalId(Convert.ToInt32(strEntranceId), "I");
        dataSet.Tables[0].TableName = "InPunchTypes";
        if (dataSet.Tables["InPunchTypes"].Rows.Count > 0)
        {
            ddlInPunchTypes.DataSource = dataSet;
            ddlInPunchTypes.DataTextField = "PunchType";
            ddlInPunchTypes.DataValueField = "PunchType_Id";
            ddlInPunchTypes.DataBind();
            // Selecting index 1 needs the in-terminal list to hold at least two items; the hidden
            // punch-type field then mirrors the first bound punch-type text.
            ddlInTerminals.SelectedIndex = 1;
            hdn_InPunchType.Value = ddlInPunchTypes.SelectedItem.Text;
        }
        //To add for fill Outremote
        //START
        DataSet dataSetOut = new DataSet();
        // Out punch types come from the same terminal id with "O"; when rows exist,
        // ddlOutTerminals moves to index 1 and hdn_OutPunchType gets the selected out punch-type
        // text.
        dataSetOut = objPunchTypes.Select_PunchTypeDetailsByTerminalId(Convert.ToInt32(strEntranceId), "O");
        dataSetOut.Tables[0].TableName = "OutPunchTypes";
        if (dataSetOut.Tables["OutPunchTypes"].Rows.Count > 0)
        {
            ddlOutPunchTypes.DataSource = dataSetOut;
            ddlOutPunchTypes.DataTextField = "PunchType";
            ddlOutPunchTypes.DataValueField = "PunchType_Id";
            ddlOutPunchTypes.DataBind();
            ddlOutTerminals.SelectedIndex = 1;
            hdn_OutPunchType.Value = ddlOutPunchTypes.SelectedItem.Text;
        }
        //END
    }

    #endregion

}
