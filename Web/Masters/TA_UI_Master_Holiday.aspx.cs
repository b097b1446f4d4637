/*
 * Lists holidays in a DevExpress grid and handles their export, deletion and restoration.
 * Page_Load rebuilds the resource manager and culture on every request. On first load it also
 * checks page permission 16, localizes captions, registers client alert texts and applies user
 * rights, and on every request it reads year settings and sets button visibility from the user
 * group. The delete, permanent-delete and restore handlers read comma-separated holiday IDs from
 * hdnSelectRow and validate every ID before acting. They then pass the list and a mode string to
 * DeleteHolidayDetails and redirect back here. The row-created handler localizes cells, marks
 * deleted rows and locks rows that have restricted holidays.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Data;
using BusinessAccessLayer;


    #region class section

public partial class Masters_TA_UI_Master_Holiday : Base.BasePage
{
    /// <summary>
    /// Permission lookup used by UserRights, whose result table is kept in ds_Checkuser.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();

    //***** Class Instances *****//
    HolidayEventData objHoliday = new HolidayEventData();
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Filled from Session["UserGroupName"] in Page_Load. The value "SuperAdmin" changes button
    /// visibility there and skips row locking in the row-created handler.
    /// </summary>
    string gstrUserGroupName = string.Empty;
    /// <summary>
    /// Year settings. Page_Load takes the DataSet from ViewState["DsYearSetting"] when present and
    /// otherwise queries objCommon.
    /// </summary>
    DataSet dsYear = new DataSet();
    cls_Common objClassCommon = new cls_Common();
    LeaveEventData objLeave = new LeaveEventData();
    /// <summary>
    /// Script buffer reused by the delete and restore handlers to build the alert shown when
    /// nothing is selected.
    /// </summary>
    string strScript = string.Empty;
    //***** Class Instances *****//
    #endregion

    #region Constructors section
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    //***** Localization Info *****//
    //Variable Declaration//
    System.Resources.ResourceManager rm;
    System.Globalization.CultureInfo ci;
    /// <summary>
    /// Logged-in employee ID from Session["EmpAutoID"], refreshed every request and passed to
    /// DeleteHolidayDetails with each delete or restore.
    /// </summary>
    int auEmpId;
    /// <summary>
    /// Count of temporary weekdays inside a global holiday's range, set during restore. A value
    /// above zero blocks the restore.
    /// </summary>
    int gintTempWeekdayCount;
    string source_Language;


    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);
        //***** Localization Info *****//
        //Retrieving values from the session object
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);

        //Setting the Resource file path
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));

        // Strings come from the resource set named by the session language, looked up with the
        // thread's current culture.
        ci = Thread.CurrentThread.CurrentCulture;

        if (!Page.IsPostBack)
        {
            //Function Call To Check Page Accessing Permissions
            CheckPages(16);

            //Function call to assign the current menu item value
            objCommon.menu("Configuration", "16");
            LoadStrings(ci);

            string resource = "";
            resource += "<script language='javascript'>";
            // The six localized messages are passed by position to the client function
            // RestoreAlert, so their order matters.
            resource += "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','"
                                        + rm.GetString("Alert_Areyousuretorestore", ci) + "','" 
                                        + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','" 
                                        + rm.GetString("Alert_Selectdatatorestore", ci) + "','" 
                                        + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "','" 
                                        + rm.GetString("Alert_AreyousuretoDelete", ci) + "');";
            resource += "</script>";
            Page.RegisterStartupScript("RestoreAlert", resource);
            //Function Call to Check User Permissions
            UserRights();
            btn_Add.Focus();
        }

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        auEmpId = Convert.ToInt32(Session["EmpAutoID"]);
        grv_Holiday.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        //Read Year Setting
        if (ViewState["DsYearSetting"] != null)
            dsYear = (DataSet)ViewState["DsYearSetting"];
        else
            dsYear = objCommon.GetYearsetting();
        // Both checks guard against an empty result. With no rows, Session["YearsettingsId"] keeps
        // whatever it held before.
        if (dsYear.Tables.Count > 0)
        {
            if (dsYear.Tables[0].Rows.Count > 0)
                Session["YearsettingsId"] = Convert.ToInt32(dsYear.Tables[0].Rows[0]["YearSettings_Id"]);
        }
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // Runs on every request after UserRights, so it overrides the visibility UserRights set:
        // btn_Restore is always hidden and btn_PermanentDelete shows only for SuperAdmin.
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

    }
    #endregion

    #region ControlEvents
    /// <summary>
    /// Hides the checkbox, deleted-flag, edit and delete columns so the file carries only data
    /// columns, then writes Excel or PDF by the link's CommandName. Any other name writes nothing,
    /// and the columns stay hidden for this request.
    /// </summary>
    protected void btnExport_Click(object sender, EventArgs e)
    {
        LinkButton lbtn = (LinkButton)sender;
        grv_Holiday.Columns[0].Visible = false;//CheckBox
        grv_Holiday.Columns[5].Visible = false;//Is_Deleted
        grv_Holiday.Columns[7].Visible = false;//Edit
        grv_Holiday.Columns[8].Visible = false;//Permanent Delete

        ASPxGridViewExporter1.GridViewID = "grv_Holiday";
        ASPxGridViewExporter1.FileName = "List of Holidays";
        ASPxGridViewExporter1.Landscape = true;
        ASPxGridViewExporter1.LeftMargin = 30;
        ASPxGridViewExporter1.RightMargin = 30;
        ASPxGridViewExporter1.MaxColumnWidth = 200;
        ASPxGridViewExporter1.PageHeader.Center = "List Of Holidays";
        switch (lbtn.CommandName)
        {
            case "excel":
                ASPxGridViewExporter1.WriteXlsxToResponse();
                break;
            case "pdf":
                ASPxGridViewExporter1.WritePdfToResponse();
                break;
        }
    }
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_HolidayAdd.aspx");
    }
    /// <summary>
    /// Soft delete of the selected rows. If any one selected ID has restricted holidays, the whole
    /// batch is abandoned and the selection cleared, so nothing is deleted. Otherwise the full list
    /// goes to DeleteHolidayDetails with mode "TemporaryDelete".
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            string[] gstrSplittedArray = objLeave.commaStringToArray(hdnSelectRow.Value);
            for (int gintCounter = 0; gintCounter < gstrSplittedArray.Length; gintCounter++)
            {
                int gintCount = objHoliday.GetRestrictedHolidayCount(Convert.ToInt32(gstrSplittedArray[gintCounter]));
                if (gintCount > 0)  // means restricted holiday has been set for one or more dates
                {
                    hdnSelectRow.Value = "";
                    Message(rm.GetString("Master_Holiday_Cannot_Delete", ci));
                    return;
                }
            }
            objHoliday.DeleteHolidayDetails(hdnSelectRow.Value, "TemporaryDelete", auEmpId);
            MessageWithRedirect(rm.GetString("Alert_Holidaydeletedsuccessfully", ci), "TA_UI_Master_Holiday.aspx");
        }
        else
        {
            // No selection: registers a startup alert under key DelAlert1.
            strScript = "";
            strScript = strScript + "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript = strScript + "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }

    }

    /// <summary>
    /// Same validation as btn_Delete_Click, but the list goes to DeleteHolidayDetails with mode
    /// "PermanentDelete".
    /// </summary>
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            string[] gstrSplittedArray = objLeave.commaStringToArray(hdnSelectRow.Value);
            for (int gintCounter = 0; gintCounter < gstrSplittedArray.Length; gintCounter++)
            {
                int gintCount = objHoliday.GetRestrictedHolidayCount(Convert.ToInt32(gstrSplittedArray[gintCounter]));
                if (gintCount > 0)  // means restricted holiday has been set for one or more dates
                {
                    hdnSelectRow.Value = "";
                    Message(rm.GetString("Master_Holiday_Cannot_Delete", ci));
                    return;
                }
            }
            objHoliday.DeleteHolidayDetails(hdnSelectRow.Value, "PermanentDelete", auEmpId);
            MessageWithRedirect(rm.GetString("Alert_Holidaydeletedsuccessfully", ci), "TA_UI_Master_Holiday.aspx");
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
    /// <summary>
    /// Restores soft-deleted holidays. Any failed check returns before DeleteHolidayDetails runs,
    /// so either every ID that has a details row is restored in mode "Restore" or none is.
    /// </summary>
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        string strDateFmt = Convert.ToString(Session["MDateFormat"]);
        int gintMaxCount = 0;
        int gintCounter;
        DataSet dsEmpMax = new DataSet();
        string gstrList = "";
        //To get max Count from OrgSettings
        dsEmpMax = objHoliday.MaxHoliday();
        // If MaxHoliday returns no tables, gintMaxCount stays 0, so the limit check below rejects
        // a global holiday once the running count is above zero.
        if (dsEmpMax.Tables.Count > 0)
        {
            if (dsEmpMax.Tables[0].Rows.Count <= 0)
            {
                Message(rm.GetString("Alert_DefineHolidaysettingsinOrganisationSettings", ci));
                return;
            }
            else
            {
                gintMaxCount = Convert.ToInt16(dsEmpMax.Tables[0].Rows[0]["Global_Maxdays"]);
            }
        }
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            string[] gstrSplittedArray = objLeave.commaStringToArray(hdnSelectRow.Value);
            // Running total that starts at the current global holiday count and grows with each
            // selected global holiday's span, so the limit applies to the batch as a whole.
            int intHolidayCount = objHoliday.HoildayCount("G");//count of all non-restored global holidays
            for (gintCounter = 0; gintCounter < gstrSplittedArray.Length; gintCounter++)
            {
                int intHolidayId = Convert.ToInt32(gstrSplittedArray[gintCounter]);
                DataSet dsHoliday = new DataSet();
                // IDs with no details row are skipped and left out of gstrList.
                dsHoliday = objHoliday.GetHolidayDetailsByHolidayID(intHolidayId);
                //TO RESTORE
                if (dsHoliday.Tables.Count > 0 && dsHoliday.Tables[0].Rows.Count > 0)
                {
                    string HolidayType = Convert.ToString(dsHoliday.Tables[0].Rows[0]["Holiday_Type"]);
                    string HolidayDesc = Convert.ToString(dsHoliday.Tables[0].Rows[0]["Holiday_Description"]);
                    string HolidayFromDate = Convert.ToString(dsHoliday.Tables[0].Rows[0]["Holiday_FromDate"]);
                    string HolidayToDate = Convert.ToString(dsHoliday.Tables[0].Rows[0]["Holiday_ToDate"]);

                    if (HolidayType == "Global Holiday")
                    {
                        // Dates are converted with the session's date format before the
                        // temporary-weekday check and the DateTime.Parse calls below.
                        HolidayFromDate = objCommon.DateConvertion(strDateFmt, HolidayFromDate);
                        HolidayToDate = objCommon.DateConvertion(strDateFmt, HolidayToDate);
                        gintTempWeekdayCount = objHoliday.checkHolidayTempWeekDay(HolidayFromDate, HolidayToDate);
                        if (gintTempWeekdayCount > 0)
                        {
                            Message(rm.GetString("Alert_CannotrestoreGlobalholidayonTemporaryWeekday", ci));
                            hdnSelectRow.Value = "";
                            return;
                        }
                        //holidays restored should not exceed max count
                        DateTime dtFrom = DateTime.Parse(HolidayFromDate);
                        DateTime dtTo = DateTime.Parse(HolidayToDate);
                        // Difference in days, hours, and minutes.
                        TimeSpan tsHolidays = dtTo.Subtract(dtFrom);
                        int intTemp = tsHolidays.Days; //no. of days in the range
                        intHolidayCount = intHolidayCount + intTemp; //existing no. of non-restored holidays
                        if (intHolidayCount > gintMaxCount)
                        {
                            Message(rm.GetString("Master_Holiday_Global_Reaches_Max_Nos", ci));
                            hdnSelectRow.Value = "";
                            return;
                        }

                    }

                    //check whether any restricted/global holiday present within the dates and description
                    int intCount = objHoliday.checkHolidayRestore(intHolidayId, HolidayType, HolidayFromDate, HolidayToDate, HolidayDesc);
                    if (intCount > 0)//restricted/global holiday present in same dates
                    {
                        Message(rm.GetString("Message_Cannot_Restore", ci));
                        grv_Holiday.DataBind();
                        hdnSelectRow.Value = "";
                        return;
                    }
                    // Builds the comma-separated list of IDs that passed; IDs 4 and 9 give "4,9".
                    if (gstrList == "")
                    {
                        gstrList = gstrSplittedArray[gintCounter];
                    }
                    else
                    {
                        gstrList = gstrList + "," + gstrSplittedArray[gintCounter];
                    }
                }


            }
            // If no selected ID had a details row, gstrList is still empty here and is passed as
            // is.
            objHoliday.DeleteHolidayDetails(gstrList, "Restore", auEmpId);
            MessageWithRedirect(rm.GetString("Alert_Holidayrestoredsuccessfully", ci), "TA_UI_Master_Holiday.aspx");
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


    #endregion

    #region Functions

    /// <summary>
    /// Captions are set by column index, so reordering the grid's columns changes which caption
    /// lands where.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_HeaderHolidays.Text = rm.GetString("Masters_Holidays_Holidays", ci);
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = rm.GetString("btn_Delete", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Restore.Text = rm.GetString("btn_Restore", ci);

        grv_Holiday.Columns[3].Caption = rm.GetString("Holidays_Date", ci);
        grv_Holiday.Columns[2].Caption = rm.GetString("Holidays_Desc", ci);
        grv_Holiday.Columns[4].Caption = rm.GetString("Holidays_Holiday_Type", ci);
    }
    /// <summary>
    /// Reads the rights row for page 16 and the session's user group; a flag counts only when it is
    /// non-null and equals 1. Delete rights show checkbox column 0 and grid delete column 8 but
    /// keep btn_Delete hidden, and modify rights show edit column 7. With no rights row the user is
    /// sent to MasterLandingPage.aspx.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(16, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value
                && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_Add.Visible = true;
            }
            else
            {
                btn_Add.Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value
                && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = false;// delete button is not shown now
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = false;
                grv_Holiday.Columns[0].Visible = true;
                grv_Holiday.Columns[8].Visible = true;//permanent delete button in grid
            }
            else
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
                grv_Holiday.Columns[0].Visible = false;
                grv_Holiday.Columns[8].Visible = false; //permanent delete button in grid
            }
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != System.DBNull.Value
                && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                grv_Holiday.Columns[7].Visible = true;//modify link button
            }
            else
            {
                grv_Holiday.Columns[7].Visible = false;
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    #endregion


    /// <summary>
    /// Runs once per created grid row; only data rows are handled.
    /// </summary>
    protected void grv_Holiday_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        //To change the colour of deleted record In case of super admin role
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            // Rebuilds rm and ci per row so lookups here follow the current session language.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            //Setting the Resource file path
            rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
           ci = Thread.CurrentThread.CurrentCulture;
            Label lblDeleted1 = (Label)grv_Holiday.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");
            if (lblDeleted1 != null)
            {
                // Accepts both the raw "True" and its localized form, since the switch further
                // down replaces the text with Grid_True.
                if ((lblDeleted1.Text == "True") || (lblDeleted1.Text == rm.GetString("Grid_True", ci)))
                {
                    lblDeleted1.ForeColor = System.Drawing.Color.Red;
                }
            }
            // To DiSable the checkbox when holiday is restricted
            HtmlInputCheckBox chk = (HtmlInputCheckBox)grv_Holiday.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");
            LinkButton lnkBtn = (LinkButton)grv_Holiday.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete");
            // Row locking applies to everyone except SuperAdmin. A holiday with restricted
            // holidays gets its checkbox disabled and its delete link disabled with no client
            // click script, matching the server checks that refuse such deletes.
            if (chk != null && gstrUserGroupName != "SuperAdmin")
            {
                int gintHolid = Convert.ToInt32(e.GetValue("Holiday_Id"));
                int gintCount = objHoliday.GetRestrictedHolidayCount(gintHolid);
                if (gintCount > 0)
                {
                    chk.Disabled = true;
                    lnkBtn.Enabled = false;
                    lnkBtn.OnClientClick = null;
                }
                else
                {
                    chk.Disabled = false;
                    lnkBtn.Enabled = true;
                }
            }

            //To maintain the Restore functionality
            if (lblDeleted1 != null)
            {
                switch (lblDeleted1.Text)
                {
                    case "True":
                        lblDeleted1.Text = rm.GetString("Grid_True", ci);
                        // hdnDeletedData collects IDs of deleted rows without duplicates. Wrapping
                        // both sides in commas makes the match whole-ID: with "12,5" and ID 1,
                        // ",12,5," does not contain ",1,", so the value becomes "12,5,1".
                        if (hdnDeletedData.Value == string.Empty)
                        {
                            hdnDeletedData.Value = Convert.ToString(e.GetValue("Holiday_Id"));

                        }
                        else
                        {
                            if (!("," + hdnDeletedData.Value + ",").Contains("," + Convert.ToString(e.GetValue("Holiday_Id")) + ","))
                            {
                                hdnDeletedData.Value = hdnDeletedData.Value + "," + Convert.ToString(e.GetValue("Holiday_Id"));
                            }
                        }
                        break;
                    case "False":
                        lblDeleted1.Text = rm.GetString("Grid_False", ci);
                        break;

                }
            }
            // Holiday type text is localized only for SuperAdmin; other users see the stored
            // value.
            if (gstrUserGroupName == "SuperAdmin")
            {
                Label lblHType = (Label)grv_Holiday.FindRowCellTemplateControl(e.VisibleIndex, null, "lblHType1");
                if (lblHType != null)
                {
                    switch (lblHType.Text)
                    {
                        case "Global Holiday":
                            lblHType.Text = rm.GetString("Holiday_GlobalHoliday", ci);
                            break;
                        case "Restricted Holiday":
                            lblHType.Text = rm.GetString("Holiday_RestrictedHoliday", ci);
                            break;

                    }
                }
            }
        }
    }
    /// <summary>
    /// The link's CommandName carries the holiday ID, which is passed to the modify page in the
    /// query string.
    /// </summary>
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        LinkButton lnkbtn = sender as LinkButton;
        Int32 gint_HolidayId = Convert.ToInt32(lnkbtn.CommandName);
        Response.Redirect("TA_UI_Master_HolidayModify.aspx?Holiday_Id=" + gint_HolidayId);

    }
    /// <summary>
    /// Per-row permanent delete, with the same restricted-holiday check as the batch handlers.
    /// </summary>
    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        LinkButton lnkbtn = sender as LinkButton;
        Int32 gint_HolidayId = Convert.ToInt32(lnkbtn.CommandName);//Get HolidayId
        int gintCount = objHoliday.GetRestrictedHolidayCount(Convert.ToInt32(gint_HolidayId));
        if (gintCount > 0)  // means restricted holiday has been set for one or more dates
        {
            hdnSelectRow.Value = "";
            Message(rm.GetString("Master_Holiday_Cannot_Delete", ci));
            return;
        }
        //To permanently delete a record.
        objHoliday.DeleteHolidayDetails(Convert.ToString(gint_HolidayId), "PermanentDelete", auEmpId);
        MessageWithRedirect(rm.GetString("Alert_Holidaydeletedsuccessfully", ci), "TA_UI_Master_Holiday.aspx");
    }
}
