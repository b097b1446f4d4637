/*
 * Drives the manual time entry list. The first request checks page authorisation and group rights,
 * localizes labels and grid captions, hides import for individual users on higher license
 * packages, and registers a startup script that passes localized alert texts to client-side
 * validation functions. Every request reapplies the grid stylesheet, resource manager, site map
 * provider and date format, and hides the card and name filters for individual users. Search,
 * clear and the timer all finish by pointing GridView1 at ObjectDataSource1 or detaching it. Row
 * creation translates punch types, statuses and reasons and reformats times, while the edit,
 * delete and export handlers act on one row or the whole grid.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Data;
using DevExpress.Web;
using System.Drawing.Printing;

public partial class Transactions_TA_UI_Transactions_ManualTimeEntry : Base.BasePage
{
    ManualEntryEventData objManualTimeEntry = new ManualEntryEventData();
    cls_Common objClassCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Rebuilt on every Page_Load and again for each data row in GridView1_HtmlRowCreated; every
    /// alert, caption and message in the page reads through these two.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    string source_Language;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Applied on every request, postbacks included, not only on the first load.
        GridView1.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        Session["parentLevelId"] = "0";

        if (!IsPostBack)
        {  
            //************** Check Page Authorisation****************//
            CheckPages(26);
            objClassCommon.menu("ManualTransaction", "26");          
            // Userrights runs before LoadStrings and the script setup because it can redirect to
            // the landing page, which ends the response before any of them run.
            Userrights();
            LoadStrings(ci);
            BindControlsBasedOnLicense();
            // Builds one startup script that calls MaxLengthh once, SetAlertMessages twice and
            // SetAlertCheckDate once, each localized text passed as a quoted string argument. The
            // argument order must match the parameter order of those client-side functions.
            string strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strScript += "SetAlertMessages('"
                + rm.GetString("Alert_Holiday_SelectHolidayType",ci) + "','" + rm.GetString("Alert_Fromdate",ci) + "','"
                + rm.GetString("Alert_ToDate",ci) + "','" + rm.GetString("Alert_Holiday_FillDescription", ci) + "','"
                + rm.GetString("Alert_EnterToDate", ci) + "','" + rm.GetString("Alert_ConfirmSave", ci) + "');";
            strScript += "SetAlertMessages('"
                + rm.GetString("Alert_FillDetails", ci) + "','" + rm.GetString("Alert_FillFromToDate", ci) + "');";

            strScript += @"SetAlertCheckDate('"
                + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','"
                +rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','"
                +rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','"
                + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','"
                + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','"
                + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','"
                + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','"
                + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci);
            // The long SetAlertCheckDate chain ends right after its last text, so this line
            // supplies the closing quote and the end of the call.
            strScript += "');";
            strScript += "</script>";
            // Registered under a single key, so the block is added to the page only once.
            Page.RegisterStartupScript("SetAlertMessages", strScript);
            //***Set Default Button***//
            btn_Add.Focus();

        }
        
        // Refreshed on every request so client-side date checks always see the current session's
        // input date format.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
        // Runs on postbacks too, so the card and name filter rows stay hidden for individual users
        // on every render.
        int individualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        if (individualUser >= 1)
        {
            trSwipeCardNo.Visible = false;
            trEmpName.Visible = false;
        }

        

    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Transactions/TA_UI_Transactions_ManualTimeEntryAdd.aspx");
    }
    /// <summary>
    /// Clear resets the filters and rebinds the grid instead of detaching it, so the list appears
    /// again without filters.
    /// </summary>
    protected void btn_Clear_Click(object sender, EventArgs e)
    {
        grid_RestoreDefault();
    }
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        FillGrid_Search();
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Transactions_ManualTimeEntryList.aspx");
    }
   
    private void BindControlsBasedOnLicense()
    {
        // Short-circuit evaluation means Convert.ToInt32 runs only when packageID is non-empty.
        // With packageID 160 and IndividualUsers "True", the import button is hidden.
        if (Convert.ToString(Session["packageID"]) != "" && Convert.ToInt32(Session["packageID"]) >= 160)
        {
            if (Convert.ToString(Session["IndividualUsers"]) == "True")
            {
                // Hidden with a display:none style, so the button is still rendered in the page,
                // unlike setting Visible to false.
                btnImport.Style.Add("display", "none");
            }
        }
    }

    #region Function

    /// <summary>
    /// Grid captions are set by column index, so these indexes must follow the column order
    /// declared for GridView1. Button texts get two non-breaking spaces in front.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("UserGroups_ManualTimeEntry", ci);
        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblTimePeriod.Text = rm.GetString("ShiftExchange_DateRange", ci);
        lblStartDate.Text = rm.GetString("email_FromDate", ci);
        lblEndDate.Text = rm.GetString("email_ToDate", ci);
        btn_Search.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Search", ci);
        btn_Clear.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Clear", ci);
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        GridView1.Columns[1].Caption = rm.GetString("email_EmployeeId", ci);
        GridView1.Columns[2].Caption = rm.GetString("email_EmployeeName", ci);
        GridView1.Columns[4].Caption = rm.GetString("ManualTimeEntry_InDate", ci);
        GridView1.Columns[5].Caption = rm.GetString("ManualTimeEntry_In_Time", ci);
        GridView1.Columns[3].Caption = rm.GetString("ManualTimeEntry_InPunchType", ci);
        GridView1.Columns[7].Caption = rm.GetString("ManualTimeEntry_OutDate", ci);
        GridView1.Columns[8].Caption = rm.GetString("ManualTimeEntry_Out_Time", ci);
        GridView1.Columns[6].Caption = rm.GetString("ManualTimeEntry_OutPunchType", ci);
        GridView1.Columns[9].Caption = rm.GetString("email_Reason", ci);
        GridView1.Columns[10].Caption = rm.GetString("email_Status", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        lblTimePeriod.Text = rm.GetString("ShiftExchange_DateRange", ci);
        lblType.Text = rm.GetString("ManualTimeEntryType", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        lblDataView.Text = rm.GetString("lblDataView", ci);        
        btnImport.Text = rm.GetString("btnImport", ci);
    }
    /// <summary>
    /// Reads the first row of checkRights for this page and the session user group. Each flag shows
    /// its control only when it is not DBNull and equals 1: addPrv drives the add button, viewPrv
    /// column 13, modifyPrv column 14 and deletePrv column 15. For example, a null addPrv hides the
    /// add button. With no rows at all, the user is redirected to the landing page.
    /// </summary>
    private void Userrights()
    {
        ds_Checkuser = objCheckUser.checkRights(26, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            #region Check User previlages
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_Add.Visible = true;
            }
            else
            {
                btn_Add.Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                GridView1.Columns[14].Visible = true;
            }
            else
            {
                GridView1.Columns[14].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                GridView1.Columns[13].Visible = true;
            }
            else
            {
                GridView1.Columns[13].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                GridView1.Columns[15].Visible = true;
            }
            else
            {
                GridView1.Columns[15].Visible = false;
            }
            #endregion

        }
        else
        {
            Response.Redirect("TransactionLandingPage.aspx");

        }
        #region Special Rights
        // Only SuperAdmin or a user with special rights gets the export links turned on; for
        // everyone else they keep the visibility declared in markup.
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            lnktbnexcel.Visible = true;
            lnkbtnpdf.Visible = true;
        }
        #endregion
    }
    /// <summary>
    /// Empties every filter, picks the first type entry and returns to page 0. Reassigning
    /// DataSourceID makes the grid bind from ObjectDataSource1 again.
    /// </summary>
    private void grid_RestoreDefault()
    {
        #region Clear Fields
        txt_EmpName.Text = string.Empty;
        txtEmployeeId.Text = string.Empty;
        txtStartDate.Text = string.Empty;
        txtEndDate.Text = string.Empty;
        txtSwipeCard.Text = string.Empty;
        ddlType.SelectedIndex = 0;
        GridView1.PageIndex = 0;
        #endregion

        #region Grid Load / Refresh

        GridView1.DataSourceID = this.ObjectDataSource1.ID;
        #endregion
    }

    /// <summary>
    /// Validates the date range before binding. With both dates empty, the grid binds with no date
    /// range. With both filled and the end date on or after the start date, it binds from page 0.
    /// With an end date before the start date, it shows a message and detaches the grid. With only
    /// one date filled, it detaches the grid without a message.
    /// </summary>
    private void FillGrid_Search()
    {
        string EmpName = txt_EmpName.Text.Trim();
        // The trimmed values replace the box text, so later reads of these boxes get no
        // surrounding spaces.
        txt_EmpName.Text = EmpName;
        string EmpId = txtEmployeeId.Text.Trim();
        txtEmployeeId.Text = EmpId;
        string startDate = txtStartDate.Text;
        string endDate = txtEndDate.Text;
        Boolean flag = true;
        string strCulture = Convert.ToString(Session["MDateFormat"]);
        // Converted using the session's MDateFormat; the checks below compare the results with
        // string.Empty, so an empty input must stay empty after conversion.
        startDate = objClassCommon.DateConvertion(strCulture, startDate);
        endDate = objClassCommon.DateConvertion(strCulture, endDate);
        string strSwipeCardNo = txtSwipeCard.Text.ToString().Trim().Replace("'", "''");
        if (startDate == string.Empty && endDate == string.Empty)
            flag = false;
        else if (startDate != string.Empty && endDate != string.Empty)
        {
            // Convert.ToDateTime parses with the current thread culture, so DateConvertion's
            // output must be readable in that culture. Only the date parts are compared, so the
            // same start and end day is accepted.
            DateTime to = Convert.ToDateTime(endDate);
            if (to.Date < Convert.ToDateTime(startDate).Date)
            {
                Message(rm.GetString("Alert_FromDateShouldLesser", ci));


                // Clearing DataSourceID unbinds the grid, so no stale rows stay visible beside the
                // error message.
                GridView1.DataSourceID = "";
                return;
            }
            else
                flag = false;
        }
        else
        {
            GridView1.DataSourceID = "";
            return;

        }
        if (flag)
        {
            grid_RestoreDefault();
        }
        else
        {
            #region Grid Load / Refresh
            // Going back to the first page means a narrower filter cannot leave the grid on a page
            // beyond its new result count.
            GridView1.PageIndex = 0;
            GridView1.DataSourceID = this.ObjectDataSource1.ID;

            #endregion
        }

    }


    /// <summary>
    /// Expects a Label as sender and gives it the localized no-records text.
    /// </summary>
    public void GetEmptyText(object sender, EventArgs e)
    {

        Label lblNoRecord = (Label)sender;
        lblNoRecord.Text = rm.GetString("Alert_Norecordsfound", ci);

    }



    protected void GridView1_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {

        base.Page_Load(sender, e);

        // Only data rows are processed; header, footer and other row types keep their text.
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

            // Template labels are looked up by ID in the current visible row; each null check lets
            // rows without that template pass through.
            Label lbldesc = (Label)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "lbl_reason");
            Label lblinpuncytype = (Label)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "lbl_InPunchType");
            if (lblinpuncytype != null)
            {
                // Maps the stored English punch-type text to its resource key. Any text not listed
                // here is left unchanged. The out punch type below uses the same table.
                switch (lblinpuncytype.Text)
                {
                    case "In":
                        lblinpuncytype.Text = rm.GetString("PunchType_In", ci);
                        break;
                    case "Out":
                        lblinpuncytype.Text = rm.GetString("PunchType_Out", ci);
                        break;
                    case "Shift In":
                        lblinpuncytype.Text = rm.GetString("PunchType_ShiftIn", ci);
                        break;
                    case "Shift Out":
                        lblinpuncytype.Text = rm.GetString("PunchType_ShiftOut", ci);
                        break;
                    case "Break In":
                        lblinpuncytype.Text = rm.GetString("PunchType_BreakIn", ci);
                        break;
                    case "Break Out":
                        lblinpuncytype.Text = rm.GetString("PunchType_BreakOut", ci);
                        break;
                    case "Lunch In":
                        lblinpuncytype.Text = rm.GetString("PunchType_LunchIn", ci);
                        break;
                    case "Lunch Out":
                        lblinpuncytype.Text = rm.GetString("PunchType_LunchOut", ci);
                        break;
                    case "In Duty":
                        lblinpuncytype.Text = rm.GetString("PunchType_InDuty", ci);
                        break;
                    case "Out Duty":
                        lblinpuncytype.Text = rm.GetString("PunchType_OutDuty", ci);
                        break;
                    case "Official In":
                        lblinpuncytype.Text = rm.GetString("PunchType_OfficialIn", ci);
                        break;
                    case "Official Out":
                        lblinpuncytype.Text = rm.GetString("PunchType_OfficialOut", ci);
                        break;
                    
                }
            }
            Label lblouptpuncytype = (Label)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "lbl_OutPunchType");
            if (lblouptpuncytype != null)
            {
                switch (lblouptpuncytype.Text)
                {
                    case "In":
                        lblouptpuncytype.Text = rm.GetString("PunchType_In", ci);
                        break;
                    case "Out":
                        lblouptpuncytype.Text = rm.GetString("PunchType_Out", ci);
                        break;
                    case "Shift In":
                        lblouptpuncytype.Text = rm.GetString("PunchType_ShiftIn", ci);
                        break;
                    case "Shift Out":
                        lblouptpuncytype.Text = rm.GetString("PunchType_ShiftOut", ci);
                        break;
                    case "Break In":
                        lblouptpuncytype.Text = rm.GetString("PunchType_BreakIn", ci);
                        break;
                    case "Break Out":
                        lblouptpuncytype.Text = rm.GetString("PunchType_BreakOut", ci);
                        break;
                    case "Lunch In":
                        lblouptpuncytype.Text = rm.GetString("PunchType_LunchIn", ci);
                        break;
                    case "Lunch Out":
                        lblouptpuncytype.Text = rm.GetString("PunchType_LunchOut", ci);
                        break;
                    case "In Duty":
                        lblouptpuncytype.Text = rm.GetString("PunchType_InDuty", ci);
                        break;
                    case "Out Duty":
                        lblouptpuncytype.Text = rm.GetString("PunchType_OutDuty", ci);
                        break;
                    case "Official In":
                        lblouptpuncytype.Text = rm.GetString("PunchType_OfficialIn", ci);
                        break;
                    case "Official Out":
                        lblouptpuncytype.Text = rm.GetString("PunchType_OfficialOut", ci);
                        break;
                    
                }
            }


            string InTime = Convert.ToString(e.GetValue("ManualTimeEntry_InTime"));
            string stime = string.Empty;
            // An ITimeFormat of "HH:mm" selects 24-hour time with seconds, and any other value
            // selects 12-hour time with AM/PM. For example, 14:05 becomes "14:05:00" in the first
            // case and "02:05:00 PM" in the second. An empty time leaves the cell as bound.
            string strCulture = Convert.ToString(Session["ITimeFormat"]);
            if (strCulture == "HH:mm")
                stime = "HH:mm:ss";
            else
                stime = "hh:mm:ss tt";
            if (InTime != "")
            {
                DateTime dt = Convert.ToDateTime(InTime);
                InTime = dt.ToString(stime);
                e.Row.Cells[4].Text = InTime;
            }
            string OutTime = Convert.ToString(e.GetValue("ManualTimeEntry_OutTime"));
            if (OutTime != "")
            {
                OutTime = Convert.ToDateTime(OutTime).ToString(stime.ToString());
                e.Row.Cells[7].Text = OutTime;
            }
            Label lblstatus = (Label)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "lbl_status");

            if (lblstatus != null)
            {
                // Statuses other than the four listed keep their stored text.
                switch (Convert.ToString(lblstatus.Text))
                {
                    case "Approved":
                        lblstatus.Text = rm.GetString("btn_Approved", ci);
                        break;
                    case "Forwarded":
                        lblstatus.Text = rm.GetString("btn_Forwarded", ci);
                        break;
                    case "Pending":
                        lblstatus.Text = rm.GetString("btn_Pending", ci);
                        break;
                    case "Rejected":
                        lblstatus.Text = rm.GetString("btn_Reject", ci);
                        break;
                }
            }


            if (lbldesc != null)
            {
                // The reason is translated before its length is measured, so truncation applies to
                // the localized text.
                if (lbldesc.Text == "Discrepancy Entry")
                {
                    lbldesc.Text = rm.GetString("Discrepancy_Entry", ci);
                }
                // Texts over 15 characters are cut to 15 and followed by "...", with the full text
                // kept as the tooltip. For example, "Forgot to swipe card" shows as "Forgot to
                // swipe...". Shorter texts show in full but still get the tooltip.
                if (Convert.ToString(lbldesc.Text).Length > 15)
                {
                    e.Row.Cells[8].Text = Convert.ToString(lbldesc.Text).Substring(0, 15) + "...";
                    e.Row.Cells[8].ToolTip = Convert.ToString(lbldesc.Text);
                    e.Row.Cells[8].Style.Add("Cursor", "Pointer");
                }
                else
                {
                    e.Row.Cells[8].ToolTip = Convert.ToString(lbldesc.Text);
                }
            }

        }
    }
    #endregion

    /// <summary>
    /// The link's CommandName carries the entry ID, which must be an integer, and its
    /// CommandArgument carries the status. Approved entries go to the modify page only for
    /// SuperAdmin or special-rights users; other users get a message. Entries in any other status
    /// always go to the modify page.
    /// </summary>
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {

        LinkButton lnkEditLink = sender as LinkButton;

        int iMID = Convert.ToInt32(lnkEditLink.CommandName);
        string sStatus = lnkEditLink.CommandArgument;
        if (sStatus == "Approved")
        {
            if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
            {
                Response.Redirect("../Transactions/TA_UI_Transactions_ManualTimeEntryModify.aspx?MID=" + iMID);
            }
            else
            {
                Message(rm.GetString("Msg_ApprovedManualTimeEntryCannotbemodified", ci));
                return;
            }
        }
        else
        {
            Response.Redirect("../Transactions/TA_UI_Transactions_ManualTimeEntryModify.aspx?MID=" + iMID);
        }
    }

    /// <summary>
    /// Follows the same approval rule as editing. The deletion passes the session EmpAutoID along
    /// with the entry ID, and the startup script shows an alert and then replaces the location with
    /// this page so the list reloads.
    /// </summary>
    protected void btn_delete_Click_1(object sender, EventArgs e)
    {

        LinkButton lnkdelbutton = sender as LinkButton;
        
        int iMID = Convert.ToInt32(lnkdelbutton.CommandName);
        string sStatus = lnkdelbutton.CommandArgument;
        string lblmessage = string.Empty;
        if (sStatus.ToString() == "Approved")
        {
            if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
            {
                objManualTimeEntry.DeleteManualTimeEntry(iMID, Convert.ToInt32(Session["EmpAutoID"].ToString()));

                lblmessage += "<script language='javascript'>";
                lblmessage += "alert('" + rm.GetString("Alert_ManualTimeEntryhasbeendeletedsucessfully", ci) + "');";
                lblmessage += "location.replace('TA_UI_Transactions_ManualTimeEntry.aspx')";
                lblmessage += "</script>";
                Page.RegisterStartupScript("Alert", lblmessage);
                return;
            }
            else
            {
                Message(rm.GetString("Alert_ApprovedManualTimeEntryCannotbedeleted", ci));
                return;
            }
        }
        else
        {
            objManualTimeEntry.DeleteManualTimeEntry(iMID, Convert.ToInt32(Session["EmpAutoID"].ToString()));

            lblmessage += "<script language='javascript'>";
            lblmessage += "alert('" + rm.GetString("Alert_ManualTimeEntryhasbeendeletedsucessfully", ci) + "');";
            lblmessage += "location.replace('TA_UI_Transactions_ManualTimeEntry.aspx')";
            lblmessage += "</script>";
            Page.RegisterStartupScript("Alert", lblmessage);
        }

    }
    /// <summary>
    /// Hides the view, modify and delete columns before writing, so the export contains only data
    /// columns.
    /// </summary>
    protected void lnktbnexcel_Click(object sender, EventArgs e)
    {
        LinkButton lnkExport = (LinkButton)sender;
        DisableControls();
        ASPxGridViewExporter1.Landscape = true;

        ASPxGridViewExporter1.LeftMargin = 10;
        ASPxGridViewExporter1.RightMargin = 10;
        ASPxGridViewExporter1.ExportedRowType = GridViewExportedRowType.All;
        ASPxGridViewExporter1.MaxColumnWidth = 400;

        // Uses the current culture's short date, turns slashes into dashes and removes every
        // space, including those in the fixed text.
        string fileName = string.Format("List of Manual Time Entry Records - {0:d}", System.DateTime.Now).Replace("/", "-").Replace(" ", "");
        ASPxGridViewExporter1.FileName = fileName;
        ASPxGridViewExporter1.PaperKind = PaperKind.A3;
        // A CommandName other than excel, pdf or csv writes nothing, but the action columns still
        // stay hidden for this request.
        switch (lnkExport.CommandName)
        {
            case "excel":
                ASPxGridViewExporter1.WriteXlsxToResponse();
                break;
            case "pdf":
                ASPxGridViewExporter1.WritePdfToResponse();
                break;
            case "csv":
                ASPxGridViewExporter1.WriteCsvToResponse();
                break;
            default:

                break;
        }
    }

    /// <summary>
    /// Hides the same columns that Userrights controls by rights, regardless of what the user may
    /// do.
    /// </summary>
    private void DisableControls()
    {
        GridView1.Columns[13].Visible = false;
        GridView1.Columns[14].Visible = false;
        GridView1.Columns[15].Visible = false;
    }

    /// <summary>
    /// Each tick reruns the search with the current filter values, so a refresh goes through the
    /// same date-range checks as the search button.
    /// </summary>
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        FillGrid_Search();
    }

    protected void btnImport_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Transactions_ManualEntryImport.aspx");
    }
}
