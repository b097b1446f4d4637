/*
 * Lists temporary weekday records in a grid and lets the user filter them by organization level
 * and date range, add new ones, and soft-delete, restore or permanently delete selected rows.
 * Page_Load localizes captions and client alert texts, applies the user group's rights, and hides
 * the restore and permanent-delete controls for any group but SuperAdmin. The selected row IDs
 * arrive from the browser as a comma-separated list in hdnSelectRow. The search handler puts the
 * level and date filter into session, and the grid then reads from ObjectDataSource1. While rows
 * are built, the grid localizes the deleted flag, records deleted IDs in hdnDeletedData and locks
 * the selection of rows whose dates are already processed.
 */
#region Directives

using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Base;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;
using System.Data.SqlTypes;
using System.Drawing;
using DevExpress.Web;
using System.Net.Mail;

#endregion

#region Tempweekdaylist
public partial class Organization_Settings_Organization_Tempweekdaylist : BasePage
{
    #region var
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    LeaveEventData objLeave = new LeaveEventData();
    DataSet ds_Checkuser = new DataSet();
    private ResourceManager rm;
    private CultureInfo ci;
    private int gintHolidayCount;
    private int UserId;
    TempWeekdayEvendata obj = new TempWeekdayEvendata();
    /// <summary>
    /// The session's date format, which the search handler uses to convert the typed dates before
    /// querying.
    /// </summary>
    private string gstrDateFormat = string.Empty;
    private string strStartDate = string.Empty;
    private string strEndDate = string.Empty;
    cls_Common objClassCommon = new cls_Common();

    private string source_Language = string.Empty;
    private string gstrUserGroupName = string.Empty;

    #endregion
    #region PageLoad
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The handler is wired before base.Page_Load runs, so a click in the organization-level
        // control during this request reaches btnPageButton_Click.
        ucOrganizationLevel.ehClick += new System.EventHandler(this.btnPageButton_Click);
        
        base.Page_Load(sender, e);
        
          grv_TempWeekDay.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        if (!Page.IsPostBack)
        {
            // On the first request the stored date filter is cleared, so a new visit does not
            // reuse dates from an earlier search.
            CheckPages(0);

            Session["strEndDate"] = null;
            Session["strStartDate"] = null;
            // To set current menu 
            objClassCommon.menu("Others", "48");
        }
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        UserId = Convert.ToInt32(Session["EmpAutoID"]);
        //Message dispaly by using alerts
        string strAlert = "";
        strAlert += "<script language='javascript'>";
        strAlert = strAlert + "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "','" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','" + rm.GetString("Alert_Selectdatatorestore", ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
        strAlert = strAlert + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strAlert += "</script>";

        Page.RegisterStartupScript("RestoreAlert", strAlert);

        // Call User Rights method 
        UserRights();
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // This runs after UserRights, so a group other than SuperAdmin loses restore and permanent
        // delete even with delete rights; grid column 5 is hidden as well.
        if (gstrUserGroupName != "SuperAdmin")
        {
            grv_TempWeekDay.Columns[5].Visible = false;
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }

        // The hidden field gives the browser's date checks the session's input date format.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        //Focus Control
        btn_add.Focus();
    }
    #endregion
    #region Methods

    #region LoadStrings
    private void LoadStrings(CultureInfo ci)
    {
        this.lblFilter.Text = rm.GetString("lblFilter", ci);
        lbl_Header.Text = rm.GetString("OrganizationSettings_TemporaryWeekDay_TemporaryWeekDaySetting", ci);//"Temporary WeekDay Setting";

        //Button 
        btn_add.Text = "&nbsp;&nbsp" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp" + rm.GetString("btn_Delete", ci);
        btn_Restore.Text = "&nbsp;&nbsp" + rm.GetString("btn_Restore", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_PermanentDelete", ci);

        // Captions are set by column index, so reordering the grid columns in markup needs the
        // same change here.
        grv_TempWeekDay.Columns[2].Caption = rm.GetString("Reports_Date", ci);
        grv_TempWeekDay.Columns[3].Caption = rm.GetString("OnDuty_OutDate", ci);
        grv_TempWeekDay.Columns[4].Caption = rm.GetString("TemporaryWeekDaySetting_ClosingTime", ci);
        grv_TempWeekDay.Columns[5].Caption = rm.GetString("email_Reason", ci);
        grv_TempWeekDay.Columns[6].Caption = rm.GetString("DeleteStatus", ci);

       // Button For                 

        btn_Search.Text = "&nbsp;&nbsp" + rm.GetString("btn_Search", ci);
        btn_Clear.Text = "&nbsp;&nbsp" + rm.GetString("btn_Clear", ci);
        this.lblStartDate.Text = rm.GetString("email_FromDate", ci);
        this.lblEndDate.Text = rm.GetString("email_ToDate", ci);
    }
    #endregion LoadStrings

    private string CheckDelete()
    {
        string strPageName = "";
        return strPageName;
    }

    /// <summary>
    /// Method to describe user rights for the user
    /// </summary>
    public void UserRights()
    {
        try
        {
            // Rights come from feature 48 for the user's group: view is required, add controls the
            // Add button, and delete controls the delete and restore buttons and grid column 1.
            ds_Checkuser = objCheckUser.checkRights(48, Convert.ToInt32(Session["userGroup_Id"]), "");
            if (ds_Checkuser.Tables[0].Rows.Count > 0)
            {
                if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 0)
                {
                    Response.Redirect("OrganizationLandingPage.aspx");
                }
                // Only the value 1 enables a button; null or any other value hides it.
                if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
                {
                    btn_add.Visible = true;
                }
                else
                {
                    btn_add.Visible = false;
                }

                if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
                {
                    btn_Delete.Visible = true;
                    btn_PermanentDelete.Visible = true;
                    btn_Restore.Visible = true;
                    grv_TempWeekDay.Columns[1].Visible = true;
                }
                else
                {
                    btn_Delete.Visible = false;
                    btn_PermanentDelete.Visible = false;
                    btn_Restore.Visible = false;
                    grv_TempWeekDay.Columns[1].Visible = false;
                }

            }
            else
            {
                Response.Redirect("OrganizationLandingPage.aspx");
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// function is used to perform Delete 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        // An empty selection does nothing; otherwise the whole comma list goes to the soft delete
        // in a single call.
        if (hdnSelectRow.Value != string.Empty)
        {
            string[] strArr = objLeave.commaStringToArray(hdnSelectRow.Value);
            obj.TemporaryDeleteTempWeekday(hdnSelectRow.Value, UserId);

            // location.replace reloads the list so the grid shows the new deleted flags, and the
            // current page does not stay in the browser history.
            string message = "alert('" + rm.GetString("Alert_TemporaryWeekdayDeletedSuccessfully",ci) + "');location.replace('Organization_Tempweekdaylist.aspx?');";
            ClientScript.RegisterStartupScript(GetType(), "alertBox", message, true);
        }
    }
    /// <summary>
    /// function is used to go for add
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_add_Click(object sender, EventArgs e)
    {
        Response.Redirect("Organization_TemporaryWeekday.aspx");
    }
    /// <summary>
    /// function is used to perform Permanent Delete
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        // Works like btn_Delete_Click but removes the rows for good; its alert text is fixed
        // rather than taken from the resources.
        if (hdnSelectRow.Value != string.Empty)
        {
            string[] strArr = objLeave.commaStringToArray(hdnSelectRow.Value);
            obj.PermanentDeleteTempWeekday(hdnSelectRow.Value, UserId);
            string message = "alert('Temporary Weekday deleted successfully');location.replace('Organization_Tempweekdaylist.aspx?');";
            ClientScript.RegisterStartupScript(GetType(), "alertBox", message, true);
        }

    }
    /// <summary>
    /// function is used to perform Restore
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        // Restores the selected IDs one at a time and stops at the first one that fails a check.
        // IDs restored before that point stay restored. For the selection "4,7,9" where 7 falls on
        // a holiday, 4 is restored and 7 and 9 are not.
        if (hdnSelectRow.Value != string.Empty)
        {

            string[] strArr = objLeave.commaStringToArray(hdnSelectRow.Value);
            for (int i = 0; i < strArr.Length; i++)
            {
                // Mode "R" checks whether restoring this record would collide with a holiday; any
                // positive count stops the loop.
                gintHolidayCount = obj.CheckTempWeekDayHoliday_Insert(Convert.ToInt32(strArr[i]), "", "", "R", "");
                if (gintHolidayCount > 0)
                {
                    string message1 = rm.GetString("TemporaryWeekDaySettingRestore_HolidayExists", ci);
                    string message = "alert('"+ message1 + "');";
                    ClientScript.RegisterStartupScript(GetType(), "alertBox", message, true);
                    // Clearing the selection keeps a later postback from resubmitting the same
                    // IDs.
                    hdnSelectRow.Value = string.Empty;
                    return;
                }
                else
                {
                    // A positive count means this record's date cannot be restored; the grid is
                    // rebound before the handler returns.
                    int count = obj.CheckRestoreWeekdate(Convert.ToInt32(strArr[i]));
                    if (count > 0)
                    {
                        string message = rm.GetString("Message_Cannot_Restore",ci);
                        string message2 = "alert('"+ message +"');";
                        ClientScript.RegisterStartupScript(GetType(), "alertBox", message2, true);
                        hdnSelectRow.Value = string.Empty;
                        grv_TempWeekDay.DataBind();
                        return;
                    }
                    else
                    {
                        obj.RestoreTempWeekday(Convert.ToString(strArr[i]),UserId);
                    }
                }

            }

            // The success message and reload are shown only when every selected ID was restored.
            string message3 = rm.GetString("Alert_TemporaryWeekdayRestoredSuccessfully", ci);
            string message4 = "alert('"+ message3 +"');location.replace('Organization_Tempweekdaylist.aspx?');";
            ClientScript.RegisterStartupScript(GetType(), "alertBox", message4, true);
        }
    }
    /// <summary>
    /// Btn Search Click Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        try
        {
            // DateConvertion turns the typed dates into the session's format; an empty result is
            // stored as null in session, so that bound of the range is not used.
            strStartDate = objClassCommon.DateConvertion(gstrDateFormat, txtStartDate.Text.Trim());
            strEndDate = objClassCommon.DateConvertion(gstrDateFormat, txtEndDate.Text.Trim());

            if (strEndDate == string.Empty)
            {
                Session["strEndDate"] = null;
            }
            else
            {
                Session["strEndDate"] = strEndDate;
            }

            if (strStartDate == string.Empty)
            {
                Session["strStartDate"] = null;
            }
            else
            {
                Session["strStartDate"] = strStartDate;
            }

            DataSet ds = new DataSet();
            // The query also filters on the user group name and on the level from session,
            // converted to Int16.
            ds = obj.SelectTempweekday(gstrUserGroupName, Convert.ToInt16(Session["parentLevelId"]), strStartDate, strEndDate);
            Session["WeeklyDayData"] = ds;
            // Pointing the grid at ObjectDataSource1 makes it re-read its data, and the dataset is
            // also kept in session.
            grv_TempWeekDay.DataSourceID = ObjectDataSource1.ID;

        }
        catch (Exception ex)
        {
            Message(ex.Message);
        }
    }

    /// <summary>
    /// Btn Clear Click 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Clear_Click(object sender, EventArgs e)
    {

        try
        {
            // Resets the level to 0 and clears both dates, then reloads the page so the grid shows
            // everything again.
            Session["parentLevelId"] = 0;
            txtStartDate.Text = string.Empty;
            txtEndDate.Text = string.Empty;
            Session["strEndDate"] = null;
            Session["strStartDate"] = null;
            Response.Redirect("Organization_Tempweekdaylist.aspx");
        }
        catch (Exception ex)
        {
            Message(ex.Message);
        }
    }
    #endregion

    #region Events

    /// <summary>
    /// refresh grid
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnPageButton_Click(object sender, EventArgs e)
    {

        // When the organization-level control raises its click, this asks the browser to run
        // Loaddropdown() after the response loads.
        ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "Loaddropdown();", true);
    }

    /// <summary>
    /// Runs for every grid row, headers included. It rebuilds the resources itself so it does not
    /// rely on Page_Load having set them already.
    /// </summary>
    protected void grv_TempWeekDay_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        if (e.RowType != GridViewRowType.Data) return;
        Label lblIsDeleted = (Label)grv_TempWeekDay.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");
        if (lblIsDeleted != null)
        {
            // The flag is checked in both raw and localized form, because a row built again may
            // already carry the localized text.
            if (lblIsDeleted.Text == "True" || lblIsDeleted.Text == rm.GetString("Grid_True", ci))
            {
                lblIsDeleted.ForeColor = System.Drawing.Color.Red;
            }
        }
        Label lbltemp = (Label)grv_TempWeekDay.FindRowCellTemplateControl(e.VisibleIndex, null, "lblTemporaryFromDate");
        Label lblClosingtime = (Label)grv_TempWeekDay.FindRowCellTemplateControl(e.VisibleIndex, null, "lblclosingtime");
        string strTempFromDate = ((Label)grv_TempWeekDay.FindRowCellTemplateControl(e.VisibleIndex, null, "lblTemporaryFromDate")).Text;
        string strFromClosinTime = ((Label)grv_TempWeekDay.FindRowCellTemplateControl(e.VisibleIndex, null, "lblclosingtime")).Text;
        HtmlInputCheckBox chkSelect = (HtmlInputCheckBox)grv_TempWeekDay.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");
        if (chkSelect != null)
        {
            int intTempWeekDayID = Convert.ToInt32(e.GetValue("tempWeekday_Id"));

            // A positive count of processed days disables the row's checkbox, so that row cannot
            // be selected for delete or restore.
            int intCount = obj.GetTempWeeklyOffProcessedDays(intTempWeekDayID);

            if (intCount > 0)
            {
                chkSelect.Disabled = true;
            }
            else
            {
                chkSelect.Disabled = false;
            }
        }
        if (lblIsDeleted != null)
        {
            if (lblIsDeleted.Text == "True")
            {
                lblIsDeleted.Text = rm.GetString("Grid_True", ci);
                // Collects the IDs of deleted rows as a comma list without duplicates. Adding
                // commas to both ends keeps ID 2 from matching inside 12. For example, "3,12" with
                // ID 2 becomes "3,12,2".
                if (hdnDeletedData.Value == string.Empty)
                    hdnDeletedData.Value = e.GetValue("tempWeekday_Id").ToString();
                else if (!("," + hdnDeletedData.Value + ",").Contains("," + e.GetValue("tempWeekday_Id").ToString() + ","))
                    hdnDeletedData.Value = hdnDeletedData.Value + "," + e.GetValue("tempWeekday_Id").ToString();
            }
            else if (lblIsDeleted.Text == "False")
                lblIsDeleted.Text = rm.GetString("Grid_False", ci);
        }
    }
    #endregion
}
#endregion
