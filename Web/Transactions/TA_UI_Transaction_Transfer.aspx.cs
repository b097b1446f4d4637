/*
 * Lists employee transfer records in a DevExpress grid, with a search by employee ID, name and
 * transfer date range, export to Excel, PDF or CSV, and a delete link per row. Page_Load loads the
 * language resources on every request; on the first load only, it also applies user rights, sets
 * captions, registers client alert scripts and checks the year setting. At the end of every
 * request, RebindGrid fills the grid. Search criteria are kept in ViewState, so later postbacks
 * reapply them, and Clear removes the key that RebindGrid tests. Add and Import only redirect to
 * other pages.
 */
using DevExpress.Web;
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Transactions_TA_UI_Transaction_Transfer : Base.BasePage
{
    /// <summary>
    /// Rebuilt on every request in Page_Load from the session's active language, so each handler
    /// that runs after Page_Load can read localized strings from it.
    /// </summary>
    System.Resources.ResourceManager rm;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    Cls_CheckUser ObjEmpFilter = new Cls_CheckUser();
    GetReports ObjEmpFilters = new GetReports();
    GetReports ObjDelete = new GetReports();
    DataSet ds_Checkuser = new DataSet();
    System.Globalization.CultureInfo ci;
    int StartYear;
    int EndYear;
    string source_Language;
    LeaveApplicationEventData objLeaveHolidays = new LeaveApplicationEventData();
    cls_Common objClassCommon = new cls_Common();
    DataSet dsLeaveHolidays = new DataSet();
    DataSet ds_Year = new DataSet();
    int iLeaveApplication_Id;
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    PermissionEventData objPermissionEventData = new PermissionEventData();
    DataSet dsEmailIdOfSanctionAuthority = new DataSet();
    DataSet ds_EmailIdOfReportingTo = new DataSet();
    DataSet ds_EmployeeDetails = new DataSet();
    int iEmployeeID;
    int YearSettingID;
    string strEmailIdReportingTo;
    string gstrDateFormat;
    string gstrTimeFormat;
    string strReason = string.Empty;
    DataSet dsEmployeeGroup = new DataSet();
    string strlevelName;
    string strStatusType;
    bool blnCheckEmail;
    int payrollConfig;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The session language value is used as the resource base name, so the strings come from
        // the App_GlobalResources assembly for that language.
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Rights, captions and scripts are set only on the first load; the control state that
        // ASP.NET keeps carries them through later postbacks.
        if (!Page.IsPostBack)
        {
            grvEmpTransfer.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
            CheckPages(0);
            objClassCommon.menu("ManualTransaction", "313");
            UserRights();
            LoadStrings(ci);
            btn_Add.Focus();
            BindTransferApplications();

            string strScript = "";
            strScript = strScript + "<script language='javascript'>";
            // Passes the localized alert texts to client-side functions so that browser-side
            // validation shows messages in the user's language.
            strScript = strScript + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strScript = strScript + "SetAlertMessages('" + rm.GetString("Alert_FillDetails", ci) + "','" + rm.GetString("Alert_FillFromToDate", ci) + "');";
            strScript = strScript + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
            strScript = strScript + "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strScript);

            ds_Year = objClassCommon.GetYearsetting();
            // With no year setting defined, the user gets an alert and is sent to the organization
            // year-setting page instead of working with this list.
            if (ds_Year.Tables[0].Rows.Count <= 0)
            {
                string strAlert;
                strAlert = "";
                strAlert = strAlert + "<script language='javascript'>";
                strAlert = strAlert + "alert('" + rm.GetString("Msg_DefineYearSettinginOrganizationSettings", ci) + "');location.replace('../Organization Settings/Organization_YearSetting.aspx')";
                strAlert = strAlert + "</script>";
                Page.RegisterStartupScript("AlertLeavePolicyYear", strAlert);
            }
            else
            {
                StartYear = Convert.ToInt32(ds_Year.Tables[0].Rows[0]["StartYear"]);
                EndYear = Convert.ToInt32(ds_Year.Tables[0].Rows[0]["EndYear"]);
                // Only the year setting ID is kept in ViewState; StartYear and EndYear are plain
                // fields, so they hold their values only during this first-load request.
                ViewState["YearSettings_Id"] = Convert.ToString(ds_Year.Tables[0].Rows[0]["YearSettings_Id"]);
                ds_Year.Dispose();
            }

            // The date and time formats from the session go into hidden fields so client script
            // can read them.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            Hidden2.Value = Convert.ToString(Session["ITimeFormat"]);
        }

        // Runs on every request, postbacks included, so the grid is re-bound before any click
        // handler runs; the last search filter is reused when one has been applied.
        RebindGrid();
    }

    /// <summary>
    /// Chooses the grid source: when a search has been saved in ViewState, it repeats that search
    /// with the saved criteria; otherwise it loads the default unfiltered list.
    /// </summary>
    private void RebindGrid()
    {
        if (ViewState["SearchEmployeeId"] != null)
        {
            // Saved criteria come back as strings, and an empty text box is passed as an empty
            // string, just as btn_Search_Click passed it.
            DataSet dsSearch = ObjEmpFilters.EmployeeDetailFetch(Convert.ToString(ViewState["SearchEmployeeId"]), Convert.ToString(ViewState["SearchEmpName"]), Convert.ToString(ViewState["SearchStartDate"]), Convert.ToString(ViewState["SearchEndDate"]), "1");
            grvEmpTransfer.DataSource = dsSearch;
            grvEmpTransfer.DataBind();
        }
        else
        {
            GetGrid();
        }
    }
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Transaction_TransferAdd.aspx");
    }
    protected void btnImport_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Transactions_LeaveImport.aspx");
    }
    /// <summary>
    /// Shared handler for the export links; the clicked link's CommandName picks the format, and
    /// the exporter writes the grid's current rows, all of them, straight to the response.
    /// </summary>
    protected void lnktbnexcel_Click(object sender, EventArgs e)
    {
        LinkButton lbtnleaveapplication = (LinkButton)sender;
        DisableControls();
        ASPxGridViewExporter1.Landscape = true;
        ASPxGridViewExporter1.LeftMargin = 10;
        ASPxGridViewExporter1.RightMargin = 10;
        ASPxGridViewExporter1.ExportedRowType = GridViewExportedRowType.All;
        ASPxGridViewExporter1.MaxColumnWidth = 400;
        // The file name holds the current date in the thread culture's short date form, with
        // slashes turned into hyphens and spaces removed.
        string name = string.Format("ListofTransferApplications - {0:d}", System.DateTime.Now).Replace("/", "-").Replace(" ", "");
        ASPxGridViewExporter1.FileName = name;
        ASPxGridViewExporter1.PaperKind = System.Drawing.Printing.PaperKind.A3;
        // A CommandName other than excel, pdf or csv matches no case, so nothing is written.
        switch (lbtnleaveapplication.CommandName)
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
        }
    }

    protected void grvEmpTransfer_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
    }

    private void UserRights()
    {
        // Reads the rights of the session's user group for the item with ID 22; when no row comes
        // back, every control keeps the visibility set in the markup.
        ds_Checkuser = objCheckUser.checkRights(22, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // Add
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value &&
                Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_Add.Visible = true;
            }
            else
            {
                btn_Add.Visible = false;
            }
            // view
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value ||
                Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                grvEmpTransfer.Columns[10].Visible = false;
            }
            //delete
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value &&
                Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                grvEmpTransfer.Columns[10].Visible = true;
            }
            else
            {
                grvEmpTransfer.Columns[10].Visible = false;
            }
        }
    }

    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        // Some labels and captions here are fixed English text and others come from the resource
        // file, so only part of the page changes with the language.
        lbl_Header.Text = "Transfer";
        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblTransferStartDate.Text = "Transferred From";
        lblTransferEndDate.Text = "Transferred To";

        btn_Search.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Search", ci);
        btn_Clear.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Clear", ci);

        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        // Captions are set by column index, so a reordering of grid columns in the markup must be
        // matched here.
        grvEmpTransfer.Columns[1].Caption = "Employee ID";
        grvEmpTransfer.Columns[2].Caption = "Employee Code";
        grvEmpTransfer.Columns[3].Caption = rm.GetString("email_EmployeeName", ci);
        grvEmpTransfer.Columns[4].Caption = "Organization Levels";
        grvEmpTransfer.Columns[5].Caption = "Raised On";
        grvEmpTransfer.Columns[6].Caption = "New Organization Levels";
        grvEmpTransfer.Columns[7].Caption = "Raised To";
        grvEmpTransfer.Columns[8].Caption = "New Designation";
        grvEmpTransfer.Columns[9].Caption = "Reason";
    }
    private void DisableControls()
    {
    }
    private void BindTransferApplications()
    {
    }
    protected void btn_Clear_Click(object sender, EventArgs e)
    {
        txt_EmpName.Text = "";
        txtEmployeeId.Text = "";
        txtTransferStartDate.Text = "";
        txtTransferEndDate.Text = "";
        // Removing only SearchEmployeeId is enough, because RebindGrid checks just that key before
        // it reuses the other saved criteria.
        ViewState.Remove("SearchEmployeeId");
        GetGrid();
    }
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        DataSet ds = new DataSet();
        // Saves the criteria before fetching, so later postbacks such as paging, export or delete
        // show the same filtered list.
        ViewState["SearchEmployeeId"] = txtEmployeeId.Text;
        ViewState["SearchEmpName"] = txt_EmpName.Text;
        ViewState["SearchStartDate"] = txtTransferStartDate.Text;
        ViewState["SearchEndDate"] = txtTransferEndDate.Text;
        // The last argument is the same "1" used by GetGrid and RebindGrid, so every fetch on this
        // page passes that same value.
        ds = ObjEmpFilters.EmployeeDetailFetch(txtEmployeeId.Text, txt_EmpName.Text, txtTransferStartDate.Text, txtTransferEndDate.Text,"1");

        if (ds.Tables[0].Rows.Count >= 0)
        {
            grvEmpTransfer.DataSource = ds;
            grvEmpTransfer.DataBind();
        }
    }

    private void GetGrid()
    {
        DataSet ds;
        // The default list passes blank ID, name and end date, with a start date set well in the
        // past, so the range starts from that early date.
        ds = ObjEmpFilters.EmployeeDetailFetch(" ", " ", "1990-01-01", " ", "1");

        if (ds.Tables[0].Rows.Count >= 0)
        {
            grvEmpTransfer.DataSource = ds;
            grvEmpTransfer.DataBind();
        }
    }

    /// <summary>
    /// Each delete link carries the record's ID in its CommandName; the handler deletes that record
    /// and then runs the current search or the default list again.
    /// </summary>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        LinkButton btnDelete = sender as LinkButton;
        // Convert.ToInt32 throws when the CommandName is not a number, and then no delete is made.
        int EmployeeTransfer_Id = Convert.ToInt32(btnDelete.CommandName);
        // The grid was bound in Page_Load before the delete, so it is re-bound afterwards.
        ObjDelete.EmployeeTransferDelete(EmployeeTransfer_Id);
        RebindGrid();
    }
    
}
