/*
 * Lists leave permissions in a DevExpress grid, with search and clear filters and a route to the
 * add page. Page_Load localizes the texts and registers client alert messages. It applies the
 * group's rights for page 23 and binds the grid to ObjectDataSource2 for super admins or users
 * with special rights, or to ObjectDataSource1 for everyone else, recording the choice in
 * ViewState["GroupName"]. Search and clear later rebind to the matching source using that
 * ViewState value. As each data row is created, it is reformatted to show the permission's from/to
 * range and a localized status.
 */
using System;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Threading;
using DevExpress.Web;
using Base;

public partial class Transactions_TA_UI_Transactions_LeavePermission : Base.BasePage
{
    #region Object Creation
    /// <summary>
    /// Supplies the signed-in employee's group name in Page_Load.
    /// </summary>
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    cls_Common objClassCommon = new cls_Common();
    /// <summary>
    /// Returns the rights row that Userrights reads.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    #endregion

    #region Dataset Creation
    /// <summary>
    /// Holds the rights data for page 23, filled on every request by Userrights.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    #endregion

    #region Resource Creation
    /// <summary>
    /// rm, ci and source_Language are set on every request in Page_Load and again for each data
    /// row; LoadStrings, GetEmptyText and the search alert read them afterwards.
    /// </summary>
    private System.Resources.ResourceManager rm;
    private CultureInfo ci;
    private string source_Language;
    #endregion

    #region PageLoad
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The grid's stylesheet path comes from the session on every request, not only on first
        // load.
        grv_Permission.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        if (!Page.IsPostBack)
        {
            // Page checks and menu setup run only on the first load, not on postbacks.
            CheckPages(0);
            objClassCommon.menu("PermissionTransaction", "23");
        }
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session's active language name is used as the resource base name in
        // App_GlobalResources, so each language reads its own resource set.
        rm = new System.Resources.ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Must run after rm and ci are assigned above, because every caption is read through them.
        LoadStrings(ci);
        string script = "";
        script += "<script language='javascript'>";
        // Each localized string is placed inside a single-quoted JavaScript literal passed to the
        // client functions named here.
        script = script + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        script = script + "SetAlertMessages('" + rm.GetString("Alert_FillDetails", ci) + "','" + rm.GetString("Alert_FillFromToDate", ci) + "');";
        // SetAlertCheckDate receives 16 messages by position, so their order matters; the last
        // three repeat keys used earlier in the list.
        script = script + "SetAlertCheckDate('"
                + rm.GetString("Alert_Validmonthdatefourdigit", ci)
                + "','"
                + rm.GetString("Alert_Validdatemonthfourdigit", ci)
                + "','"
                + rm.GetString("Alert_Invalidyearentry", ci)
                + "','"
                + rm.GetString("Alert_Invalidmonthentry", ci)
                + "','"
                + rm.GetString("Alert_Invaliddateentry", ci)
                + "','"
                + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci)
                + "','"
                + rm.GetString("Alert_Entertime", ci)
                + "','"
                + rm.GetString("Alert_Invalidvalueforhours", ci)
                + "','"
                + rm.GetString("Alert_Invalidvalueforminites", ci)
                + "','"
                + rm.GetString("Alert_Invalidtimeformat1", ci)
                + "','"
                + rm.GetString("Alert_PleaseentervalidDateandTime", ci)
                + "','"
                + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci)
                + "','"
                + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci)
                + "','"
                + rm.GetString("Alert_PleaseentervalidDateandTime", ci)
                + "','"
                + rm.GetString("Alert_Invalidvalueforhours", ci)
                + "','"
                + rm.GetString("Alert_Invalidvalueforminites", ci)
                + "');";
        script += "</script>";
        // The script is registered under the key "SetAlertMessages", so the page emits it once per
        // request.
        Page.RegisterStartupScript("SetAlertMessages", script);

        // Runs on every request and may redirect away before the grid is bound.
        Userrights();

        DataSet dsuser = new DataSet();
        dsuser = objLeaveApplicationEventData.GetEmployeeGroupName(Convert.ToInt32(Session["EmpAutoId"]));
        if (dsuser.Tables[0].Rows.Count > 0)
        {
            // A group name of SuperAdmin or a session HasSpecialRights of "True" both give the
            // wider data source and the admin columns.
            if (Convert.ToString(dsuser.Tables[0].Rows[0]["GroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
            {
                grv_Permission.DataSourceID = "";
                grv_Permission.DataSourceID = ObjectDataSource2.ID;
                ViewState["GroupName"] = "SuperAdmin";
            }
            else
            {
                grv_Permission.DataSourceID = ObjectDataSource1.ID;
                // The normal view hides columns 2 to 4, which LoadStrings captions as employee id,
                // employee name and level name.
                grv_Permission.Columns[2].Visible = false;
                grv_Permission.Columns[3].Visible = false;
                grv_Permission.Columns[4].Visible = false;
                ViewState["GroupName"] = "Normal";
            }
        }
        else
        {
            // An employee with no group row is handled exactly like a normal user.
            grv_Permission.DataSourceID = ObjectDataSource1.ID;
            grv_Permission.Columns[2].Visible = false;
            grv_Permission.Columns[3].Visible = false;
            grv_Permission.Columns[4].Visible = false;
            ViewState["GroupName"] = "Normal";
        }
        if (!Page.IsPostBack)
        {
            // Hidden1 carries the session's IDateFormat to the client, and it is set only on the
            // first load.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            btn_Add.Focus();
        }
        if (ViewState["GroupName"] == (object)"Normal")
        {
            trSwipeCardNo.Visible = false;
            trEmployeeDetails.Visible = false;
        }
    }
    #endregion

    #region LoadStrings
    /// <summary>
    /// Sets label, button and column captions from rm and ci. Captions are assigned by column index
    /// (1 to 8), so these indexes must follow the grid's column order.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("Menu_Transactions_Permission", ci);
        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblTimePeriod.Text = rm.GetString("ShiftExchange_DateRange", ci);
        lblPermissionStartDate.Text = rm.GetString("email_FromDate", ci);
        lblPermissionEndDate.Text = rm.GetString("email_ToDate", ci);
        // Two non-breaking spaces pad each button's text.
        btn_Search.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Search", ci);
        btn_Clear.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Clear", ci);
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);       
        grv_Permission.Columns[1].Caption = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        grv_Permission.Columns[2].Caption = rm.GetString("email_EmployeeId", ci);
        grv_Permission.Columns[3].Caption = rm.GetString("email_EmployeeName", ci);
        grv_Permission.Columns[4].Caption = rm.GetString("LevelDetails_LevelName", ci);
        grv_Permission.Columns[5].Caption = rm.GetString("Report_Duration", ci);
        grv_Permission.Columns[6].Caption = rm.GetString("email_Status", ci);
        grv_Permission.Columns[7].Caption = rm.GetString("email_Reason", ci);
        grv_Permission.Columns[8].Caption = rm.GetString("email_Remarks", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);

    }
    #endregion

    #region grid_RestoreDefault
    /// <summary>
    /// Empties every filter box, returns to the first page and rebinds to the source for the
    /// current view. It needs ViewState["GroupName"] to have been set by Page_Load.
    /// </summary>
    private void grid_RestoreDefault()
    {
        txt_EmpName.Text = string.Empty;
        txtEmployeeId.Text = string.Empty;
        txtPermissionStartDate.Text = string.Empty;
        txtPermissionEndDate.Text = string.Empty;
        txtSwipeCard.Text = string.Empty;
        grv_Permission.PageIndex = 0;
        if (this.ViewState["GroupName"].ToString() == "SuperAdmin")
        {
            grv_Permission.DataSourceID = ObjectDataSource2.ID;
        }
        else
        {
            grv_Permission.DataSourceID = ObjectDataSource1.ID;
        }
    }
    #endregion

    #region Userrights
    private void Userrights()
    {
        // Reads rights for page 23 and the session's user group; with no rights row, the user is
        // sent to the transaction landing page.
        ds_Checkuser = objCheckUser.checkRights(23, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A DBNull addPrv value and any value other than 1 both hide the Add button.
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
                // Column 11 is shown only when modifyPrv is 1.
                grv_Permission.Columns[11].Visible = true;
            }
            else
            {
                grv_Permission.Columns[11].Visible = false;
            }

        }
        else
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    #endregion

    #region FillGrid_Search

    /// <summary>
    /// Decides how to rebind the grid from the filter boxes. The name and id are trimmed and
    /// written back to their boxes, and both dates are converted with MDateFormat. If every filter
    /// is empty in the super admin view, or only one date is given, the grid is unbound. If To is
    /// earlier than From, an alert is shown and the grid is unbound. Otherwise the grid goes back
    /// to page 0 on the source for its view.
    /// </summary>
    private void FillGrid_Search()
    {
        string emplname = txt_EmpName.Text.Trim();
        txt_EmpName.Text = emplname;
        string emplid = txtEmployeeId.Text.Trim();
        txtEmployeeId.Text = emplid;
        string FromDate = txtPermissionStartDate.Text;
        string ToDate = txtPermissionEndDate.Text;
        string dateformat = Convert.ToString(Session["MDateFormat"]);
        FromDate = objClassCommon.DateConvertion(dateformat, FromDate);
        ToDate = objClassCommon.DateConvertion(dateformat, ToDate);
        bool bl = true;
        string leaveDateTxt = "";
        // The trimmed swipe-card text counts toward the all-filters-empty check below.
        leaveDateTxt = txtSwipeCard.Text.ToString().Trim().Replace("'", "''");
        // Only in the super admin view does an entirely empty search leave the grid unbound; a
        // normal user with no filters still rebinds.
        if (emplname == string.Empty && emplid == string.Empty && FromDate == string.Empty && ToDate == string.Empty && leaveDateTxt == string.Empty && ViewState["GroupName"].ToString() == "SuperAdmin")
        {
            grv_Permission.DataSourceID = "";
            return;
        }
        if (FromDate == string.Empty && ToDate == string.Empty)
        {
            bl = false;
        }
        else if (FromDate != string.Empty && ToDate != string.Empty)
        {
            // Here Fromdate holds the To date and fromdate holds the From date. They are compared
            // by date only, so a To date one day before the From date shows the alert, while the
            // same day passes.
            DateTime Fromdate = Convert.ToDateTime(ToDate);
            DateTime fromdate = Convert.ToDateTime(FromDate);
            if (Fromdate.Date < fromdate.Date)
            {
                Message(rm.GetString("Alert_FromDateLessThanToDate", ci));
                grv_Permission.DataSourceID = "";
                return;
            }
            else
            {
                bl = false;
            }
        }
        else
        {
            // Exactly one of the two dates was given.
            grv_Permission.DataSourceID = "";
            return;
        }
        if (bl == true)
        {
            grid_RestoreDefault();
        }
        else
        {
            lbl_Error.Text = string.Empty;
            grv_Permission.PageIndex = 0;
            if (this.ViewState["GroupName"].ToString() == "SuperAdmin")
            {
                grv_Permission.DataSourceID = ObjectDataSource2.ID;
            }
            else
            {
                grv_Permission.DataSourceID = ObjectDataSource1.ID;
            }
        }
    }
    #endregion

    #region Grid Label

    /// <summary>
    /// Handles an event whose sender is a Label and sets that label to the localized no-records
    /// text; it relies on rm and ci already being set.
    /// </summary>
    public void GetEmptyText(object sender, EventArgs e)
    {
        System.Web.UI.WebControls.Label lblTemp = (System.Web.UI.WebControls.Label)sender;
        lblTemp.Text = rm.GetString("Alert_Norecordsfound", ci);
    }
    #endregion

    #region Button Events
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        // A session packageID of "155" goes to a different add page; any other value, or none,
        // goes to the standard add page.
        if (Convert.ToString(Session["packageID"]) != "" && Convert.ToString(Session["packageID"]) == "155")
        {
            Response.Redirect("TA_UI_Transactions_PermissionAdd_Nordanix.aspx");
        }
        else
        {
            Response.Redirect("TA_UI_Transactions_LeavePermissionAdd.aspx");
        }
    }

    protected void btn_Clear_Click(object sender, EventArgs e)
    {        
        // Clearing resets all filters and rebinds the grid unfiltered.
        grid_RestoreDefault();
        lbl_Error.Text = string.Empty;
    }

    protected void btn_Search_Click(object sender, EventArgs e)
    {

        System.Threading.Thread.Sleep(100);	//Sometimes while executing the code in IE8, control doesn't show the records.
        FillGrid_Search();

    }

    #endregion

    #region GridView Event
    /// <summary>
    /// Runs for each rendered row, but only data rows are handled. It rebuilds the resource manager
    /// from the session language and writes the permission range into a cell, then localizes the
    /// status label.
    /// </summary>
    protected void grv_Permission_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == GridViewRowType.Data)
        {
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new System.Resources.ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

            // Both time values must be non-null strings that DateTime.Parse accepts, because each
            // is parsed below.
            string Input = ((e.GetValue("Permission_ToTime")).ToString());
            string Input1 = Convert.ToString(e.GetValue("Permission_FromTime"));
            System.Web.UI.WebControls.Label lbl_Datedt = ((System.Web.UI.WebControls.Label)grv_Permission.FindRowCellTemplateControl(e.VisibleIndex, null, "AppDate"));
            string strTimedt, strTimedt1;
            DateTime dt = DateTime.Parse(Input);
            // The text is built as the from date in MDateFormat, a non-breaking space, the from
            // time, " To ", and then only the to time. For example, 09:00 to 11:00 shows the from
            // date, 09:00 To 11:00.
            strTimedt = dt.ToString(Session["MTimeFormat"].ToString());


            DateTime dt1 = DateTime.Parse(Input1);
            string strTimedt2 = dt1.ToString(Session["MDateFormat"].ToString());

            string s = "&nbsp;";
            DateTime dt3 = DateTime.Parse(Input1);
            strTimedt1 = strTimedt2 + s + dt3.ToString(Session["MTimeFormat"].ToString());

            strTimedt = strTimedt1 + " To " + strTimedt;

            // The admin view writes into cell 4 and the normal view into cell 1. Whatever the
            // IndividualUsers value, the same text and grey colour are written.
            if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
            {
                if (Convert.ToString(Session["IndividualUsers"]).ToUpper() != null)
                {
                    if (Convert.ToString(Session["IndividualUsers"]).ToUpper() == "TRUE")
                    {
                        e.Row.Cells[4].Text = strTimedt;
                        e.Row.Cells[4].Style.Add("color", "#5D5D5D");
                    }
                    else
                    {
                        e.Row.Cells[4].Text = strTimedt;
                        e.Row.Cells[4].Style.Add("color", "#5D5D5D");
                    }

                }

            }
            else
            {
                if (Convert.ToString(Session["IndividualUsers"]) == "True")
                {
                    e.Row.Cells[1].Text = strTimedt;
                    e.Row.Cells[1].Style.Add("color", "#5D5D5D");
                }
                else
                {
                    e.Row.Cells[1].Text = strTimedt;
                    e.Row.Cells[1].Style.Add("color", "#5D5D5D");

                }
            }

            System.Web.UI.WebControls.Label lbl_Status = ((System.Web.UI.WebControls.Label)grv_Permission.FindRowCellTemplateControl(e.VisibleIndex, null, "lbl_Status"));
            // Stored status words are swapped for localized text, with "Rejected" using the
            // btn_Reject key; any other status is left as it is.
            switch (Convert.ToString(lbl_Status.Text))
            {
                case "Approved":
                    lbl_Status.Text = rm.GetString("btn_Approved", ci);
                    break;
                case "Forwarded":
                    lbl_Status.Text = rm.GetString("btn_Forwarded", ci);
                    break;
                case "Pending":
                    lbl_Status.Text = rm.GetString("btn_Pending", ci);
                    break;
                case "Rejected":
                    lbl_Status.Text = rm.GetString("btn_Reject", ci);
                    break;
            }
        }
    }
    #endregion
}
