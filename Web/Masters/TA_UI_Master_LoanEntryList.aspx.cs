/*
 * Lists loan entries in a DevExpress grid and lets users with the right group privileges edit,
 * delete, restore or permanently delete them, and export the grid. On first load the page checks
 * rights for page 316, localizes labels and grid captions, registers client alert texts, reads the
 * year setting and fills the category and type dropdowns. The grid is rebound on every request,
 * postbacks included, before any click handler runs. Listing, deleting and restoring all go
 * through the one InsertLoanDetails call, told apart by the "@tag" value ("S", "D", "R"), and the
 * handlers that change data then send the browser back to this page so the grid reloads.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using System.Resources;
using System.Threading;
using System.Globalization;
using System.Web.UI.WebControls;
using Base;

public partial class Masters_TA_UI_Master_LoanEntryList : BasePage
{
    /// <summary>
    /// Supplies the privilege rows for page 316; read in UserRights and again in btn_delete_Click.
    /// </summary>
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private DataSet ds_Checkuser = new DataSet();
    LeaveApplicationEventData objLeaveHolidays = new LeaveApplicationEventData();
    PayrollConfigurationEventData objPayrollEventData = new PayrollConfigurationEventData();
    EmployeeEventData objEmployee = new EmployeeEventData();
    cls_Common objClassCommon = new cls_Common();
    DataSet ds_Year = new DataSet();
    PermissionEventData objPermissionEventData = new PermissionEventData();
    protected Label lbl_Header;
    protected SiteMapPath site;
    DataSet ds_LoanDetails = new DataSet();
    protected Label lblFilter;
    protected Label lblDataView;
    /// <summary>
    /// Built from the session language name in Page_Load and again per data row in
    /// grv_LoanRegister_HtmlRowCreated; every localized text on the page is looked up through it
    /// with ci.
    /// </summary>
    ResourceManager rm;
    System.Globalization.CultureInfo ci;
    protected HtmlGenericControl iframePopup;
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)HttpContext.Current.Profile); }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)HttpContext.Current.ApplicationInstance); }       
    }
    private string strScript = string.Empty;
    int StartYear;
    int EndYear;
    String source_Language;
    protected Label Label3;
    protected DropDownList ddlSwipeOpt;
    protected UserControls_TA_uc_OrganizationLevels ucOrganizationLevel;
    protected PlaceHolder PlaceHolderLateEntry;
    protected UpdatePanel upOrgLevel;
    protected HtmlGenericControl trOrgLevel;
    protected Label lblEmpSwipeCard;
    protected TextBox txtSwipeCard;
    protected AjaxControlToolkit.AutoCompleteExtender acSwipeCardNo;
    protected HtmlGenericControl Div1;

    protected Label lbl_EmployeeName;
    protected TextBox txt_EmpName;
    protected AjaxControlToolkit.AutoCompleteExtender acEmpName;
    protected Label lbl_EmployeeId;
    protected TextBox txtEmployeeId;
    protected AjaxControlToolkit.AutoCompleteExtender acEmployeeId;

    protected Label lblEmpCategory;
    protected DropDownList ddlEmpCatagory;
    protected Label lblEmpType;
    protected DropDownList ddlEmpType;

    protected Label lblGender;
    protected DropDownList ddlGender;
    protected HtmlGenericControl Search3;
    
    protected Label lbl_Error;
    protected LinkButton btn_Search; protected LinkButton btn_Clear;
    protected HtmlGenericControl trFiller;
    protected HiddenField hdnSelectRow;
    protected HiddenField hdnGetAllid;
    protected DevExpress.Web.ASPxGridView grv_LoanRegister;
    protected DevExpress.Web.ASPxGridViewExporter ASPxGridViewExporter1;
    protected LinkButton btn_Add;
    protected LinkButton btn_Delete;
    protected LinkButton btn_Restore;
    protected HiddenField hdnDeletedData;
    protected LinkButton btn_PermanentDelete;
    protected LinkButton btn_Cancel;
    protected System.Web.UI.Timer Timer1;
    

    /// <summary>
    /// Holds the loan id parsed in btn_delete_Click, only for the request that handles the delete.
    /// </summary>
    int iLoanEntry_Id;

    int iEmployeeID;
    int YearSettingID;
    /// <summary>
    /// Read by btn_Add_Click: 1 selects the multiple leave application page, any other value
    /// selects the loan application page.
    /// </summary>
    int payrollConfig;
    

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The session language string is used as the resource base name, so each language maps to
        // its own resource set in App_GlobalResources.
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        // Set outside the IsPostBack check, so the breadcrumb uses the session's provider on every
        // request.
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        if (!Page.IsPostBack)
        {
            grv_LoanRegister.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
            CheckPages(0);
            objClassCommon.menu("PayrollMaster", "316");
            // UserRights may end the request with Response.Redirect, so the steps after it run
            // only for users allowed to stay.
            UserRights();
            LoadStrings(ci);
            btn_Add.Focus();
            BindingEmployeeCategoryandType();

            //Alert Messages
            string strScript = "";
            // One startup script passes the localized alert texts to the client functions
            // MaxLengthh, SetAlertMessages and SetAlertCheckDate; the texts are placed between
            // single quotes in the script.
            strScript += "<script language='javascript'>";
            strScript += ("MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');");
            strScript += ("SetAlertMessages('" + rm.GetString("Alert_FillDetails", ci) + "','" + rm.GetString("Alert_FillFromToDate", ci) + "');");
            strScript += ("SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci)
                + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci)
                + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci)
                + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');");
            strScript += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strScript);


            // Only the first row of the year setting is read; StartYear and EndYear live in fields
            // for this request alone, while YearSettings_Id is kept in ViewState so it survives
            // postbacks.
            ds_Year = objClassCommon.GetYearsetting();
            if (ds_Year.Tables[0].Rows.Count > 0)
            {
                StartYear = Convert.ToInt32(ds_Year.Tables[0].Rows[0]["StartYear"]);
                EndYear = Convert.ToInt32(ds_Year.Tables[0].Rows[0]["EndYear"]);
                ViewState["YearSettings_Id"] = Convert.ToString(ds_Year.Tables[0].Rows[0]["YearSettings_Id"]);
                ds_Year.Dispose();
                
            }
            else
            {
                // With no year setting row, the user is alerted and the browser is sent to the
                // organization year setting page, with location.replace so this page is dropped
                // from history.
                strScript = string.Empty;
                strScript += "<script language='javascript'>";
                strScript += ("alert('" + rm.GetString("Msg_DefineYearSettinginOrganizationSettings", ci) + "');location.replace('../Organization Settings/Organization_YearSetting.aspx')");
                strScript += "</script>";
                Page.RegisterStartupScript("AlertLeavePolicyYear", strScript);
            }
            BindControlsBasedOnLicense();
        }        
        // Runs on every request, so the grid has its data source before click handlers and grid
        // events run on a postback.
        BindLoanEntry();
    }
    private void UserRights()
    {
        // Privileges come from the first row only; a privilege counts as granted only when its
        // column is not DBNull and equals exactly 1.
        ds_Checkuser = objCheckUser.checkRights(316, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
                btn_Add.Visible = true;
            else
                btn_Add.Visible = false;
            // Column 10 is shown or hidden by deletePrv; DisableControls also hides it before an
            // export.
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
                grv_LoanRegister.Columns[10].Visible = true;
            else
                grv_LoanRegister.Columns[10].Visible = false;
            btn_PermanentDelete.Visible = ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1;

            // The redirect happens only when addPrv, deletePrv and viewPrv are all non-null and
            // exactly 0; for example addPrv 0, deletePrv 0 and viewPrv DBNull keeps the user on
            // the page with no add button and no column 10.
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 0 &&
               ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 0 &&
               ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 0)
            {
                Response.Redirect("TransactionLandingPage.aspx");
            }
        }
        else
        {
            // No privilege row at all for this group sends the user away.
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lblEmpCategory.Text = rm.GetString("lblEmpCategory", ci);
        lblEmpType.Text = rm.GetString("lblEmpType", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        
        lbl_Header.Text = rm.GetString("Master_LoanEntry", ci);
        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        btn_Search.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Search", ci);
        btn_Clear.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Clear", ci);
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp" + rm.GetString("btn_Delete", ci);

        // Captions are set by column position 1 to 9, so reordering the grid's columns shifts
        // which caption lands on which column; columns 0 and 10 get no caption here.
        grv_LoanRegister.Columns[1].Caption = rm.GetString("Loan_ID", ci);
        grv_LoanRegister.Columns[2].Caption = rm.GetString("email_EmployeeId", ci);
        grv_LoanRegister.Columns[3].Caption = rm.GetString("email_EmployeeName", ci);
        grv_LoanRegister.Columns[4].Caption  = rm.GetString("loan_Amount", ci);
        grv_LoanRegister.Columns[5].Caption  = rm.GetString("Loan_DurationMonths", ci);
        grv_LoanRegister.Columns[6].Caption  = rm.GetString("loan_DeductStart_Month", ci);
        grv_LoanRegister.Columns[7].Caption = rm.GetString("Loan_MonthlyPayoff", ci);
        grv_LoanRegister.Columns[8].Caption = rm.GetString("loanBalanceAmount", ci);
        grv_LoanRegister.Columns[9].Caption  = rm.GetString("Loan_Description", ci);
        lblDataView.Text = rm.GetString("lblDataView", ci);
    }
    private void BindLoanEntry()
    {
        Hashtable hs = new Hashtable();
        hs.Add("@tag", "S");
        ds_LoanDetails = objPayrollEventData.InsertLoanDetails(hs);
        grv_LoanRegister.DataSource = ds_LoanDetails;
        grv_LoanRegister.DataBind();
    }

    protected void btn_delete_Click(object sender, EventArgs e)
    {
        // Rights are read again at click time instead of relying on column 10's visibility; a
        // missing row, a DBNull or any value other than 1 returns silently, with no message.
        DataSet ds_Rights = objCheckUser.checkRights(316, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Rights.Tables[0].Rows.Count == 0 || ds_Rights.Tables[0].Rows[0]["deletePrv"] == System.DBNull.Value || Convert.ToInt32(ds_Rights.Tables[0].Rows[0]["deletePrv"]) != 1)
            return;
        LinkButton lb = sender as LinkButton;
        // The row's loan id comes from the clicked button's CommandName; a non-numeric value makes
        // Convert.ToInt32 throw.
        iLoanEntry_Id = Convert.ToInt32(lb.CommandName);
      
       
        Hashtable hs = new Hashtable();
        hs.Add("@loanId", iLoanEntry_Id );
        hs.Add("@tag", "D");
        objPayrollEventData.InsertLoanDetails(hs);
        // The grid was already bound in Page_Load before this handler ran, so the deleted row is
        // still in it; the script's location.replace reloads the page to show the list without it.
        DeleteAlertMessage();

    }


    private void BindControlsBasedOnLicense()
    {
        // An empty packageID skips all checks; "155" with IndividualUsers other than "True" sets
        // the popup iframe height to 600, and any other value is parsed as an integer, which
        // throws if it is not numeric.
        if (Convert.ToString(Session["packageID"]) != "")
        {
            if (Convert.ToString(Session["packageID"]) == "155")// Leave application Window size
            {
                if (Convert.ToString(Session["IndividualUsers"]) != "True")
                {
                    iframePopup.Attributes.Add("height", "600");
                }
            }
            else if (Convert.ToInt32(Session["packageID"]) >= 164)
            {
            }
        }
       
    } 
   
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterLeaveMain.aspx");
    }
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        // hdnSelectRow carries the selected ids from the client; the whole value is passed
        // unchanged as "@PolicyId" with "@Type" = "PermanentDeleteLoan".
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            Hashtable _ht_delete = new Hashtable();
            _ht_delete.Add("@Type", "PermanentDeleteLoan");
            _ht_delete.Add("@PolicyId", hdnSelectRow.Value);
            objPayrollEventData.PermanentDeletePolicy(_ht_delete);
            MessageWithRedirect("Record Sucessfully Deleted", "TA_UI_Master_LoanEntryList.aspx");
        }
        else
        {
            // An empty selection shows the localized DeletionRecordAlert and changes nothing.
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript += ("alert('" + rm.GetString("DeletionRecordAlert", ci) + "')");
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }
    /// <summary>
    /// Shows the localized deleted message, then replaces the current history entry so going back
    /// does not return to the posted-back page.
    /// </summary>
    private void DeleteAlertMessage()
    {
        string strScript = "";
        strScript += "<script language='javascript'>";
        strScript += ("alert('" + rm.GetString("Alert_LoanDetailDeleted", ci) + "');");
        strScript += ("location.replace('TA_UI_Master_LoanEntryList.aspx');");
        strScript += "</script>";
        Page.RegisterStartupScript("AlertLDel65507866", strScript);
    }
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        LinkButton lb = sender as LinkButton;
        // The id is converted to int before it goes into the query string, so only a number
        // reaches the URL; a non-numeric CommandName throws.
        int iLoanId = Convert.ToInt32(lb.CommandName);
        string sModel = lb.CommandArgument;
        Response.Redirect("../Masters/TA_UI_Master_LoanEntryModify.aspx?LoanId=" + iLoanId);
    }
    
    protected void btnImport_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Transactions_LeaveImport.aspx");
    }

    protected void lnktbnexcel_Click(object sender, EventArgs e)
    {
        LinkButton btnSender = (LinkButton)sender;
        // Columns 9 and 10 are hidden before the exporter writes, so they are left out of the
        // exported file.
        DisableControls();
        ASPxGridViewExporter1.Landscape = true;

        ASPxGridViewExporter1.LeftMargin = 10; ASPxGridViewExporter1.RightMargin = 10;
        ASPxGridViewExporter1.ExportedRowType = DevExpress.Web.GridViewExportedRowType.All;

        ASPxGridViewExporter1.MaxColumnWidth = 400;
        // The "d" format gives the current culture's short date; every "/" becomes "-" and every
        // space is removed, including the spaces around the hyphen, so the name is the title
        // joined directly to the dashed date.
        string strfilename = string.Format("ListofLeaveApplications - {0:d}", DateTime.Now).Replace("/", "-").Replace(" ", "");
        ASPxGridViewExporter1.FileName = strfilename;
        ASPxGridViewExporter1.PaperKind = System.Drawing.Printing.PaperKind.A3;
        // The clicked button's CommandName picks the format; a value other than "excel", "pdf" or
        // "csv" writes nothing to the response.
        switch (btnSender.CommandName)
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
    private void DisableControls()
    {
     
        grv_LoanRegister.Columns[9].Visible = false;
        grv_LoanRegister.Columns[10].Visible = false;
    }
    protected void Timer1_Tick(object sender, EventArgs e)
    {
    }
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        if (payrollConfig == 1)
            Response.Redirect("TA_UI_Transactions_MultipleLeaveApplicationAdd.aspx");
        else
            Response.Redirect("TA_UI_Master_LoanApplicationAdd.aspx");
    }
    protected void btn_Clear_Click(object sender, EventArgs e)
    {
        grid_RestoreDefault();
        lbl_Error.Text = string.Empty;
    }
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        FillGrid_Search();
    }

    /// <summary>
    /// Runs once per grid row as the row is rendered; only data rows are changed.
    /// </summary>
    protected void grv_LoanRegister_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        base.Page_Load(sender, e);
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            // rm and ci are rebuilt here from the session language, as in Page_Load, so the
            // lookups below use the same resources.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            Label lbl_Status = (Label)grv_LoanRegister.FindRowCellTemplateControl(e.VisibleIndex, null, "lbl_Status");
            if (lbl_Status != null)
            {
                // Only these four exact English values are translated; any other status text is
                // left unchanged.
                switch (lbl_Status.Text)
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

            Label lbl_LeaveType = (Label)grv_LoanRegister.FindRowCellTemplateControl(e.VisibleIndex, null, "lbl_LeaveType");
            if (lbl_LeaveType != null)
            {
                // Three exact leave type names are swapped whole; any other text has its parts
                // replaced in the default branch.
                switch (lbl_LeaveType.Text)
                {
                    case "Restricted Holiday":
                        lbl_LeaveType.Text = rm.GetString("Holiday_RestrictedHoliday", ci);
                        break;
                    case "Comp Off":
                        lbl_LeaveType.Text = rm.GetString("Caption_CompOff", ci);
                        break;
                    case "ESI":
                        lbl_LeaveType.Text = rm.GetString("Caption_ESI", ci);
                        break;
                    default:
                        // "LOP" is checked before "Leave" and only one of the two branches runs,
                        // so "LOP Leave" gets only "LOP" translated, while "Sick Leave" becomes
                        // "Sick " followed by the localized word for Leave.
                        if (lbl_LeaveType.Text.Contains("LOP"))
                            lbl_LeaveType.Text = lbl_LeaveType.Text.Replace("LOP", rm.GetString("lbl_LOP", ci));
                        else if (lbl_LeaveType.Text.Contains("Leave"))
                            lbl_LeaveType.Text = lbl_LeaveType.Text.Replace("Leave", rm.GetString("LeaveApplication_Leave", ci));

                        break;
                }
            }
        }
    }
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        // Used when hdnSelectRow holds a non-empty value; an empty selection falls to the alert
        // branch below.
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            // The selection is a comma-separated id list with one "R" call per id; for example
            // "12,15" restores 12 and then 15. An empty piece, such as one left by a trailing
            // comma, makes Convert.ToInt32 throw partway through the list.
            foreach (string loanId in hdnSelectRow.Value.Split(','))
                objPayrollEventData.InsertLoanDetails(new Hashtable { { "@loanId", Convert.ToInt32(loanId) }, { "@tag", "R" } });
            MessageWithRedirect("Loan Detail restored successfully", "TA_UI_Master_LoanEntryList.aspx");
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript += ("alert('" + rm.GetString("DeletionRecordAlert", ci) + "')");
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }
   
    private void grid_RestoreDefault()
    {
        // Moves the grid back to its first page; used by Clear and by the search.
        grv_LoanRegister.PageIndex = 0;
    }
    private void BindingEmployeeCategoryandType()
    {
        DataSet ds_Category = new DataSet();
        // A null result skips both the binding and the tooltips; a dataset with an empty first
        // table leaves the dropdown with whatever items it already has.
        ds_Category = objEmployee.SelectCategoryDetailsEmployee("");
        if (ds_Category != null)
        {
            if (ds_Category.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ds_Category;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
                

            }
            ds_Category.Dispose();

            // Each item's text is copied into a title attribute, so long category names show in
            // full on hover.
            foreach (ListItem item in ddlEmpCatagory.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
        DataSet ds_Type = new DataSet();
        // Types follow the same rules as categories: bound only when the first table has rows,
        // with a hover title added to each item.
        ds_Type = objEmployee.SelectTypeDetailsEmployee("");
        if (ds_Type != null)
        {
            if (ds_Type.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = ds_Type;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();


            }
            ds_Type.Dispose();

            foreach (ListItem item in ddlEmpType.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }
    private void FillGrid_Search()
    {
        DataSet dataset = new DataSet();
        // The trimmed values are written back into the text boxes, so the user sees the text
        // without leading or trailing spaces.
        string name = txt_EmpName.Text.Trim();
        txt_EmpName.Text = name;
        string empCode = txtEmployeeId.Text.Trim();
        txtEmployeeId.Text = empCode;

        bool getValues = true;

        string mDateFormat = Convert.ToString(Session["MDateFormat"]);
        
        // Single quotes in the swipe card number are doubled, so "a'b" becomes "a''b".
        string swipeCard = Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''");

        if (getValues)
        {
            // The search ends by returning the grid to its first page.
            grid_RestoreDefault();
        }
    }
}
