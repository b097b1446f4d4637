/// <summary>
/// Imports manual time entries from an uploaded CSV file, and has a second mode that sends shift
/// rows to a stored import as XML. Page_Load rebuilds the resource manager and culture on every
/// request; on the first load only, it checks rights and sets captions. btn_Upload_Click saves the
/// upload to the Uploads folder, checks its length, and calls ManualEntryImportCSV or
/// ImportShiftData depending on the first option of rblupload. ManualEntryImportCSV first calls
/// FillEntranceDropDown to load terminal ids and punch-type lists into private, unrendered
/// controls, then validates every row before inserting any, so one bad row blocks the whole file.
/// The private TextBox and HiddenField fields carry the current row between steps, and the counters
/// and strRowValue left behind decide which alert btn_Upload_Click registers.
/// </summary>
public class Transactions_TA_UI_Transactions_ManualEntryImport : global::Base.BasePage, System.Web.SessionState.IRequiresSessionState {
    protected global::System.Web.UI.WebControls.Label lbl_ImportEmployeeHeader;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected global::System.Web.UI.WebControls.Label lbl_ImportFilePath;
    protected global::System.Web.UI.WebControls.FileUpload fp_ManualEntryImport;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.RadioButtonList rblupload;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl importOption;
    protected global::System.Web.UI.WebControls.LinkButton btnTemplate;
    protected global::System.Web.UI.WebControls.LinkButton btn_Upload;
    protected global::System.Web.UI.WebControls.LinkButton btn_Cancel;
    protected global::System.Web.UI.WebControls.LinkButton btnDelete;
    protected global::DevExpress.Web.ASPxGridView gvImportMaster;
    protected global::System.Web.UI.WebControls.Label lblImportNote;
    protected global::System.Web.UI.WebControls.Label lblnotes1;
    protected global::System.Web.UI.WebControls.Label lblnotes2;
    protected global::System.Web.UI.WebControls.Label lblcon;
    protected global::System.Web.UI.WebControls.Label lblnotes4;
    
    /// <summary>
    /// Filled by UserRights from checkRights; an empty first table means the user has no add right,
    /// and the user is redirected.
    /// </summary>
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    
    private System.Data.DataSet ds_Checkuser = new System.Data.DataSet();
    
    /// <summary>
    /// Source of entrance and terminal lookups; FillEntranceDropDown and FillTerminals use it to
    /// find the first entrance and its first In and Out readers.
    /// </summary>
    private EntranceEventData objEntrance = new EntranceEventData();
    
    /// <summary>
    /// Never rendered; FillTerminals stores the first In reader id here, and the insert pass
    /// converts it to int, using 0 when it is empty.
    /// </summary>
    private System.Web.UI.WebControls.HiddenField hdn_InTerminal = new System.Web.UI.WebControls.HiddenField();
    
    /// <summary>
    /// Out counterpart of hdn_InTerminal, filled by FillTerminals from the "Out" lookup and read as
    /// 0 when no Out reader was found.
    /// </summary>
    private System.Web.UI.WebControls.HiddenField hdn_OutTerminal = new System.Web.UI.WebControls.HiddenField();
    
    /// <summary>
    /// Holds the In punch type text from column 4 of the row being processed; validation looks it
    /// up by text in ddlInPunchTypes, and the insert sends it unchanged.
    /// </summary>
    private System.Web.UI.WebControls.HiddenField hdn_InPunchType = new System.Web.UI.WebControls.HiddenField();
    
    /// <summary>
    /// Holds the Out punch type text from column 7 of the current row, checked against
    /// ddlOutPunchTypes by text.
    /// </summary>
    private System.Web.UI.WebControls.HiddenField hdn_OutPunchType = new System.Web.UI.WebControls.HiddenField();
    
    private ImportData ObjImportData = new ImportData();
    
    /// <summary>
    /// Reset to "dd-MMM-yyyy" in several places; inside the row loop it becomes "dd/MM/yyyy" when
    /// Session["MDateFormat"] is null, and the insert pass reuses whatever value the last validated
    /// row set.
    /// </summary>
    private string gstrDateFormat = "dd-MMM-yyyy";
    
    private string strScript = "";
    
    private cls_Common objCommon = new cls_Common();
    
    /// <summary>
    /// ManualEntryImportCSV resets this to ',' and splits each line on it and on ';', so both
    /// separators are accepted within one file.
    /// </summary>
    private char chrImportDelimiter = ',';
    
    /// <summary>
    /// Built in Page_Load on every request, postbacks included, from the session language; every
    /// alert and caption text is read through it with ci.
    /// </summary>
    private global::System.Resources.ResourceManager rm;
    
    private System.Globalization.CultureInfo ci;
    
    private ManualEntryEventData objManualEntry = new ManualEntryEventData();
    
    private PunchTypesEventdata objPunchTypes = new PunchTypesEventdata();
    
    private ShiftAllocationEvendata objShiftAllocation = new ShiftAllocationEvendata();
    
    private EmployeeEventData objEmployee = new EmployeeEventData();
    
    private ShiftExchangeEventData objShiftExchange = new ShiftExchangeEventData();
    
    private ShiftEvenData objShift = new ShiftEvenData();
    
    /// <summary>
    /// Shared stream opened by ManualEntryImportCSV and ImportShiftData; btn_Upload_Click disposes
    /// it again on several paths, and repeated Dispose calls on a FileStream have no further
    /// effect.
    /// </summary>
    private global::System.IO.FileStream aFile;
    
    private string strStartDate;
    
    private string strEndDate;
    
    private string strStartTime;
    
    private string strEndTime;
    
    /// <summary>
    /// Row label used in error and duplicate messages; the validation pass sets it to a 1-based
    /// counter in file order, while the insert pass takes it from column 0 of the row.
    /// </summary>
    private string RowNumber;
    
    /// <summary>
    /// Result of CheckManualEntry; 1 marks an entry that already exists, and in the insert pass it
    /// is forced to 0 when packageID is 168.
    /// </summary>
    private int count;
    
    private System.Data.DataSet ds = new System.Data.DataSet();
    
    /// <summary>
    /// The TextBox, DropDownList and HiddenField fields from here on are not part of the page
    /// markup; they only carry the current import row's values between the parsing, validation and
    /// insert steps.
    /// </summary>
    private System.Web.UI.WebControls.TextBox txt_InDate = new System.Web.UI.WebControls.TextBox();
    
    private System.Web.UI.WebControls.TextBox txt_OutDate = new System.Web.UI.WebControls.TextBox();
    
    private System.Web.UI.WebControls.TextBox txt_EmployeeId = new System.Web.UI.WebControls.TextBox();
    
    private System.Web.UI.WebControls.TextBox txt_ShiftIn = new System.Web.UI.WebControls.TextBox();
    
    private System.Web.UI.WebControls.TextBox txt_ShiftOut = new System.Web.UI.WebControls.TextBox();
    
    /// <summary>
    /// Filled by FillInPunchTypes with PunchType as text; an imported In punch type is valid only
    /// if FindByText finds it here.
    /// </summary>
    private System.Web.UI.WebControls.DropDownList ddlInPunchTypes = new System.Web.UI.WebControls.DropDownList();
    
    private System.Web.UI.WebControls.DropDownList ddlOutPunchTypes = new System.Web.UI.WebControls.DropDownList();
    
    private System.Web.UI.WebControls.TextBox txt_Reason = new System.Web.UI.WebControls.TextBox();
    
    /// <summary>
    /// Read from Session["EmpAutoID"] on every load and passed to InsertManualEntryImport as the
    /// acting user.
    /// </summary>
    private int gintUserId;
    
    private string gstrEmployeeIds = string.Empty;
    
    private string gstrUserGroupName = string.Empty;
    
    private string strEmployeeIds = string.Empty;
    
    private string onDuty = string.Empty;
    
    private string strIn = string.Empty;
    
    private string strOut = string.Empty;
    
    private string TimeFormat = string.Empty;
    
    private string gstrDOJValidation = string.Empty;
    
    private string gstrPermissionValidation = string.Empty;
    
    private string gstrShiftValidation = string.Empty;
    
    /// <summary>
    /// Counts rows inserted in this request; together with gintAlreadyInsertCount it selects one of
    /// the three success alerts in btn_Upload_Click.
    /// </summary>
    private int gintInsertCount;
    
    /// <summary>
    /// Set from CheckPageExistsInLicense(98) on the first load; the insert pass compares it with 1
    /// to choose between consulting approval settings and forcing the status to "Approved".
    /// </summary>
    private int manualEntryExists;
    
    /// <summary>
    /// Set from CheckPageExistsInLicense(228); only when this and manualEntryExists are both 1 are
    /// the company approval settings read.
    /// </summary>
    private int approvalSettingsPageExists;
    
    private int intShiftId;
    
    private System.Web.UI.WebControls.Label lbl_EntryDate = new System.Web.UI.WebControls.Label();
    
    /// <summary>
    /// Reset to "N" for each row and set to "Y" once an In date is parsed, so the shift lookup on
    /// the Out date runs only for rows without an In date.
    /// </summary>
    private string strIsINPunchPresent = "N";
    
    /// <summary>
    /// Comma-joined row labels of entries skipped as already present, for example "4" and then
    /// "4,9"; shown in the partial-success alert.
    /// </summary>
    private string strRowValue = "";
    
    private int gintAlreadyInsertCount;
    
    /// <summary>
    /// Parsed In date and time of the current row; the 24-hour span check subtracts it from dtmOut.
    /// </summary>
    private System.DateTime dtmIn = new System.DateTime();
    
    private System.DateTime dtmOut = new System.DateTime();
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    protected new System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    protected new ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected override void Page_Load(object sender, System.EventArgs e) {
        // Runs the BasePage load first, so its setup is done before this page reads session
        // values.
        base.Page_Load(sender, e);
        // The resource set is chosen by the Session_ActiveLanguage value, and ci is the thread's
        // current culture, passed to every GetString call on this page.
        string sLang=string.Empty; sLang = System.Convert.ToString(Session["Session_ActiveLanguage"]);rm = new System.Resources.ResourceManager(sLang,System.Reflection.Assembly.Load("App_GlobalResources"));ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        if(!IsPostBack) {
            CheckPages(220);
            LoadStrings(ci);
            // Redirects to TransactionLandingPage.aspx when the user's group lacks the add right,
            // so nothing below runs for such users on the first load.
            UserRights();
            objCommon.menu("ManualTransaction","220");
            gvImportMaster.Styles.CssFilePath = System.Convert.ToString(Session["GridCSS"]);
            manualEntryExists = objCommon.CheckPageExistsInLicense(98);
            approvalSettingsPageExists = objCommon.CheckPageExistsInLicense(228);
        }
        // These assignments run on every request, so postbacks such as the upload also have the
        // user id, group name and entry timestamp.
        site.SiteMapProvider = System.Convert.ToString(Session["SiteMapProvider"]);
        // int.Parse on Session["EmpAutoID"].ToString() throws if the session value is missing or
        // not numeric.
        gintUserId = int.Parse(Session["EmpAutoID"].ToString());
        gstrUserGroupName = System.Convert.ToString(Session["UserGroupName"]);
        // Timestamp of this request; the insert pass converts it with DateConvertion and passes it
        // as the entry date of every imported row.
        lbl_EntryDate.Text = System.DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss tt");
        // Convert.ToString turns a missing packageID into "", so the empty check keeps ToInt32
        // from failing; the import option is shown only when packageID equals 168.
        if(System.Convert.ToString(Session["packageID"]) != "" && System.Convert.ToInt32(Session["packageID"]) == 168) {
            importOption.Style.Add("display","");
        }
    }
    
    protected void btnTemplate_Click(object sender, System.EventArgs e) {
        try {
            // The template is looked up under the Templates folder next to this page; if it is
            // missing, only a message is shown.
            string CSV_FILEPATH = Server.MapPath("Templates/TC_ManualEntry_Import.xls");
            if(System.IO.File.Exists(CSV_FILEPATH)) {
                // The whole file is read into memory, and the response is cleared so that only the
                // file bytes are sent, as an attachment under the given file name.
                byte[] Buffer = System.IO.File.ReadAllBytes(CSV_FILEPATH);
                Response.Clear();
                Response.AddHeader("Content-Type","application/Excel");
                Response.AddHeader("Content-Disposition","attachment;filename=TC_ManualEntry_Import.csv");
                Response.BinaryWrite(Buffer);
                Response.End();
            }
            else {
                Message("Template file is not available in the source file");
                return;
            }
        }
        catch(System.Exception ex) {
            Message(ex.ToString());
        }
    }
    
    protected void btn_Upload_Click(object sender, System.EventArgs e) {
        string FileName;
        string Extension;
        string uploadDir;
        System.IO.FileInfo file;
        int retVal;
        string strmsg;
        System.Data.DataSet importedDataSet;
        string Result;
        string strPath;
        try {
            if(fp_ManualEntryImport.HasFile) {
                // Keeps only the text after the last backslash, so a full client path becomes a
                // bare file name before Path.GetFileName runs.
                FileName = System.IO.Path.GetFileName(fp_ManualEntryImport.FileName.Substring(fp_ManualEntryImport.FileName.LastIndexOf("\\") + 1));
                Extension = System.IO.Path.GetExtension(FileName);
                // The comparison is case-sensitive, so an extension such as ".CSV" falls to the
                // "not Excel file" alert.
                if(Extension == ".xls" || Extension == ".csv") {
                    uploadDir = Server.MapPath(@"Uploads");
                    // FileInfo reads file state on its first property access, so Length read after
                    // SaveAs reflects the saved file.
                    file = new System.IO.FileInfo(uploadDir + "\\" + FileName);
                    fp_ManualEntryImport.SaveAs(uploadDir + "\\" + FileName);
                    // Matching posted and saved lengths confirms that the whole upload reached
                    // disk; a mismatch shows the import error alert instead.
                    if(fp_ManualEntryImport.PostedFile.ContentLength == file.Length) {
                        retVal = 0;
                        // The first radio item selects manual time entry import; any other choice
                        // runs the shift record import.
                        if(rblupload.Items[0].Selected) // Manual Entry import
                        {
                            // Only .csv files are parsed here; an .xls upload in this branch
                            // leaves retVal at 0, and none of the alerts below are registered.
                            if(Extension == ".csv") {
                                retVal = ManualEntryImportCSV(file);
                            }
                            // ManualEntryImportCSV returns 1 only when every row passed validation
                            // and the insert loop ran to the end; the two counters then pick the
                            // alert.
                            if(retVal == 1) {
                                // Everything inserted with no duplicates: success alert, then the
                                // browser is sent to the manual time entry page.
                                if(gintInsertCount > 0 && gintAlreadyInsertCount == 0) {
                                    strScript += "<script language='javascript'>";
                                    strScript += "alert('" + rm.GetString("Alert_FileUploadedandDataareimportedSucessfully",ci) + "');";
                                    strScript += "location.replace('TA_UI_Transactions_ManualTimeEntry.aspx');";
                                    strScript += "</script>";
                                    Page.RegisterStartupScript("Alert",strScript);
                                    if(aFile != null) {
                                        aFile.Dispose();
                                    }
                                }
                                else if(gintInsertCount > 0 && gintAlreadyInsertCount > 0) {
                                    // Mixed outcome: the alert lists the skipped rows from
                                    // strRowValue, for example "Except For Si.No - 4,9", before
                                    // redirecting.
                                    strmsg = rm.GetString("Alert_FileUploadedandDataareimportedSucessfully",ci) + "Except For Si.No - " + strRowValue + " " + rm.GetString("Msg_ManualEntryAddedAlready",ci);
                                    strScript += "<script language='javascript'>";
                                    strScript += "alert('" + strmsg + "');";
                                    strScript += "location.replace('TA_UI_Transactions_ManualTimeEntry.aspx');";
                                    strScript += "</script>";
                                    Page.RegisterStartupScript("Alert",strScript);
                                    if(aFile != null) {
                                        aFile.Dispose();
                                    }
                                }
                                else if(gintInsertCount == 0 && gintAlreadyInsertCount > 0) {
                                    // Nothing inserted and every row already present: an alert is
                                    // shown and the page stays, with no redirect.
                                    strmsg = " For Si.No - " + strRowValue + " " + rm.GetString("Msg_ManualEntryAddedAlready",ci);
                                    strScript += "<script language='javascript'>";
                                    strScript += "alert('" + rm.GetString("Alert_FileUploadedandDataareimportedSucessfully",ci) + "');";
                                    strScript += "</script>";
                                    Page.RegisterStartupScript("Alert",strScript);
                                    if(aFile != null) {
                                        aFile.Dispose();
                                    }
                                }
                            }
                        }
                        else // Shift Time record import
                        {
                            // ImportShiftData sends the rows as XML to the shift import procedure
                            // and returns the procedure's result set.
                            importedDataSet = ImportShiftData(file);
                            if(importedDataSet.Tables.Count > 0) {
                                // An Employee_Id column in the result is taken as the list of
                                // rejected rows, which is bound to the grid together with a
                                // failure alert.
                                if(importedDataSet.Tables[0].Columns.Contains("Employee_Id")) {
                                    gvImportMaster.DataSource = importedDataSet;
                                    gvImportMaster.DataBind();
                                    strScript = "<script language='javascript'>";
                                    strScript += "alert('" + rm.GetString("Alert_ImportNotSuccessed",ci) + "');";
                                    strScript += "</script>";
                                    Page.RegisterStartupScript("Alert",strScript);
                                }
                                else {
                                    gvImportMaster.DataSource = null;
                                    gvImportMaster.DataBind();
                                    // Otherwise the first row's Message column decides: text
                                    // containing "Msg:" shows the success alert, anything else the
                                    // failure alert.
                                    Result = System.Convert.ToString(importedDataSet.Tables[0].Rows[0]["Message"]);
                                    strScript = "<script language='javascript'>";
                                    strScript += "alert('" + (Result.Contains("Msg:") ? rm.GetString("Alert_ImportSuccessed",ci) : rm.GetString("Alert_ImportNotSuccessed",ci)) + "');";
                                    strScript += "</script>";
                                    Page.RegisterStartupScript("Alert",strScript);
                                }
                            }
                        }
                    }
                    else {
                        strScript += "<script language='javascript'>";
                        strScript += "alert('" + rm.GetString("Alert_ErrorinImportingEmployee",ci) + "');";
                        strScript += "</script>";
                        Page.RegisterStartupScript("Alert",strScript);
                        if(aFile != null) {
                            aFile.Dispose();
                        }
                    }
                }
                else {
                    strScript += "<script language='javascript'>";
                    strScript += "alert('" + rm.GetString("Alert_TheUploadedfileisnotExcelfile",ci) + "');";
                    strScript += "</script>";
                    Page.RegisterStartupScript("Alert",strScript);
                    if(aFile != null) {
                        aFile.Dispose();
                    }
                }
            }
            else {
                strScript += "<script language='javascript'>";
                strScript += "alert('" + rm.GetString("Alert_Youhavenotspecifiedafile",ci) + "');";
                strScript += "</script>";
                Page.RegisterStartupScript("Alert",strScript);
            }
        }
        catch(System.Exception ex1) {
            strPath = System.Convert.ToString(ex1.Message);
            strScript += "<script language='javascript' type='text/javascript'>";
            // Line breaks are stripped because the message is placed inside a single-line
            // JavaScript string literal, where a raw newline would end the script with an error.
            strScript += "alert('" + strPath.Replace("\r","").Replace("\n","") + "');";
            strScript += "</script>";
            Page.RegisterStartupScript("Alert",strScript);
            if(aFile != null) {
                aFile.Dispose();
            }
        }
        finally {
            // The saved upload is deleted whatever the outcome, using a path built the same way as
            // in SaveAs; a failed delete is ignored.
            try {
                if(this.fp_ManualEntryImport.HasFile) {
                    string strfilepath = System.Convert.ToString(Server.MapPath(@"Uploads")) + "\\" + System.IO.Path.GetFileName(fp_ManualEntryImport.FileName.Substring(fp_ManualEntryImport.FileName.LastIndexOf("\\") + 1));
                    System.IO.File.Delete(strfilepath);
                }
            }
            catch(System.Exception) {
            }
            // just catch if we can't delete it.
            if(aFile != null) {
                aFile.Dispose();
            }
        }
    }
    
    protected void btn_Cancel_Click(object sender, System.EventArgs e) {
        try {
            // Goes back to the manual time entry list without processing anything.
            Response.Redirect("TA_UI_Transactions_ManualTimeEntryList.aspx");
        }
        catch(System.Exception ex) {
            throw ex;
        }
    }
    
    private void LoadStrings(System.Globalization.CultureInfo ci) {
        lbl_ImportEmployeeHeader.Text = rm.GetString("Transaction_ManualTimeEntryImport",ci);
        // The leading non-breaking spaces put a fixed gap before each button caption.
        btn_Upload.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Upload",ci);
        lbl_ImportFilePath.Text = rm.GetString("SelectFileImport",ci);
        btnTemplate.Text = "&nbsp;&nbsp;" + rm.GetString("strDownloadTemplate",ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back",ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields",ci);
        lblImportNote.Text = rm.GetString("lblChangepassImportant",ci);
        lblcon.Text = rm.GetString("ManualImport_Cont",ci);
    }
    
    /// <summary>
    /// Builds CSV text from the first table: a header line of column names and one line per row.
    /// Example: columns A and B give " A , B ", and values "x" and "1,2" give "x, 1,2 ". A value
    /// with a comma after its first character is padded with spaces, not quoted. A table without
    /// columns makes Substring get length -1, which throws; a table without rows returns the header
    /// and a newline.
    /// </summary>
    public string Export(System.Data.DataSet ds) {
        string strList = "";
        string strLine = "";
        string strComma = "";
        foreach (System.Data.DataColumn column in ds.Tables[0].Columns){
            strList = strList + " " + column.ColumnName + " ,";
        }
        strList = strList.Substring(0,strList.Length - 1);
        foreach (System.Data.DataRow row in ds.Tables[0].Rows){
            System.Object[] items = row.ItemArray;
            for (int item = 0; item <= items.Length - 1; item++)
            {
                if(items[item].ToString().IndexOf(",") > 0) {
                    strComma = strComma + " " + items[item].ToString() + " ,";
                }
                else {
                    strComma = strComma + items[item].ToString() + ",";
                }
            }
            strLine = strLine + strComma.Substring(0,strComma.Length - 1) + System.Environment.NewLine;
            strComma = "";
        }
        return strList + System.Environment.NewLine + strLine;
    }
    
    /// <summary>
    /// Takes the first entrance returned and loads its terminals and punch types; with no entrance,
    /// the hidden terminal ids stay empty, so inserts use 0 and any non-empty punch type fails
    /// validation.
    /// </summary>
    public void FillEntranceDropDown() {
        string strEntranceId = string.Empty;
        System.Data.DataSet dsEntrance = new System.Data.DataSet();
        dsEntrance = objEntrance.SelectEntranceDetailsForManualTimeEntry();
        if(dsEntrance.Tables[0].Rows.Count > 0) {
            strEntranceId = dsEntrance.Tables[0].Rows[0]["Entrance_Id"].ToString();
            FillTerminals(strEntranceId);
        }
        dsEntrance.Dispose();
    }
    
    /// <summary>
    /// Queries the entrance's "In" and "Out" readers separately and keeps only the first of each;
    /// the punch-type lists are filled only when a reader exists. strEntranceId must be numeric, or
    /// Convert.ToInt32 throws.
    /// </summary>
    public void FillTerminals(string strEntranceId) {
        System.Data.DataSet dsEntranceTerminal = new System.Data.DataSet();
        dsEntranceTerminal = objEntrance.SelectEntranceINOUTDetailsByIDview(System.Convert.ToInt32(strEntranceId),"In");
        dsEntranceTerminal.Tables[0].TableName = "InTerminals";
        string strReader_Id = string.Empty;
        if(dsEntranceTerminal.Tables["InTerminals"].Rows.Count > 0) {
            strReader_Id = dsEntranceTerminal.Tables["InTerminals"].Rows[0]["Reader_Id"].ToString();
            FillInPunchTypes(strReader_Id);
        }
        hdn_InTerminal.Value = strReader_Id;
        dsEntranceTerminal.Dispose();
        System.Data.DataSet dsEntranceTerminalOut = new System.Data.DataSet();
        dsEntranceTerminalOut = objEntrance.SelectEntranceINOUTDetailsByIDview(System.Convert.ToInt32(strEntranceId),"Out");
        dsEntranceTerminalOut.Tables[0].TableName = "OutTerminals";
        string strReader_IdOut = string.Empty;
        if(dsEntranceTerminalOut.Tables[0].Rows.Count > 0) {
            strReader_IdOut = dsEntranceTerminalOut.Tables["OutTerminals"].Rows[0]["Reader_Id"].ToString();
            FillOutPunchTypes(strReader_IdOut);
        }
        hdn_OutTerminal.Value = strReader_IdOut;
        dsEntranceTerminalOut.Dispose();
    }
    
    /// <summary>
    /// Derives the initial approval status from the employee's Reporting_To and
    /// Leave_Sanc_Authority values, where null or empty counts as 0. Only when both are non-zero
    /// and different is the result "Pending"; every other case, including no row at all, gives
    /// "Forwarded". Example: 12 and 12 gives "Forwarded", 12 and 15 gives "Pending".
    /// </summary>
    public string GetManualTimeEntryStatus(string inEmployeeCodeId) {
        System.Data.DataSet dsReportingToSanctioningAuthority = new System.Data.DataSet();
        System.Data.DataTable dtReportingToSanctioningAuthority = new System.Data.DataTable();
        string strRes = string.Empty;
        long lngReportingTo = 0;
        long lngSanctioningAuthority = 0;
        dsReportingToSanctioningAuthority = objEmployee.GetReportingToSanctionAuthorityByCodeID(inEmployeeCodeId);
        dtReportingToSanctioningAuthority = dsReportingToSanctioningAuthority.Tables[0];
        if(dtReportingToSanctioningAuthority.Rows.Count > 0) {
            if(dtReportingToSanctioningAuthority.Rows[0]["Reporting_To"] != System.DBNull.Value && dtReportingToSanctioningAuthority.Rows[0]["Reporting_To"].ToString() != string.Empty)
                lngReportingTo = long.Parse(dtReportingToSanctioningAuthority.Rows[0]["Reporting_To"].ToString());
            if(dtReportingToSanctioningAuthority.Rows[0]["Leave_Sanc_Authority"] != System.DBNull.Value && dtReportingToSanctioningAuthority.Rows[0]["Leave_Sanc_Authority"].ToString() != string.Empty)
                lngSanctioningAuthority = long.Parse(dtReportingToSanctioningAuthority.Rows[0]["Leave_Sanc_Authority"].ToString());
        }
        if(lngReportingTo != 0 && lngSanctioningAuthority != 0 && lngReportingTo == lngSanctioningAuthority)
            strRes = "Forwarded";
        else if(lngReportingTo == 0 && lngSanctioningAuthority != 0)
            strRes = "Forwarded";
        else if(lngReportingTo != 0 && lngSanctioningAuthority == 0)
            strRes = "Forwarded";
        else if(lngReportingTo == 0 && lngSanctioningAuthority == 0)
            strRes = "Forwarded";
        else
            strRes = "Pending";
        return strRes;
    }
    
    private void UserRights() // To check user rights
    {
        // Checks the add right for 220 within the session's user group; no matching row means the
        // user may not import.
        ds_Checkuser = objCheckUser.checkRights(220,System.Convert.ToInt32(Session["userGroup_Id"]),"addPrv");
        if(ds_Checkuser.Tables[0].Rows.Count == 0) {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    
    /// <summary>
    /// Server validator: a non-empty In date passes only if the current moment is later than the
    /// converted date; the same or a later moment fails and shows an alert. An empty field passes.
    /// </summary>
    public void CheckInDate(object s, System.Web.UI.WebControls.ServerValidateEventArgs e) {
        string strDate = "";
        if(txt_InDate.Text != "")
        {
            gstrDateFormat = "dd-MMM-yyyy";
            strDate = objCommon.DateConvertion(gstrDateFormat,txt_InDate.Text);
            System.DateTime dt1New = System.DateTime.Now;
            System.DateTime dt2New = System.DateTime.Parse(strDate);
            int lngRes = dt1New.CompareTo(dt2New);
            if(lngRes > 0)
                e.IsValid = true;
            else {
                System.Web.UI.ScriptManager.RegisterStartupScript(this,GetType(),"Alert","alert('" + rm.GetString("Validator_ManualTimeEntry_InDate",ci) + "');",true);
                e.IsValid = false;
            }
        }
        else
            e.IsValid = true;
    }
    
    /// <summary>
    /// Same rule as CheckInDate, applied to the Out date with its own alert text.
    /// </summary>
    public void CheckOutDate(object s, System.Web.UI.WebControls.ServerValidateEventArgs e) {
        string strDate = "";
        if(txt_OutDate.Text != "")
        {
            gstrDateFormat = "dd-MMM-yyyy";
            strDate = objCommon.DateConvertion(gstrDateFormat,txt_OutDate.Text);
            System.DateTime dt1New = System.DateTime.Now;
            System.DateTime dt2New = System.DateTime.Parse(strDate);
            int lngRes = dt1New.CompareTo(dt2New);
            if(lngRes > 0)
                e.IsValid = true;
            else {
                System.Web.UI.ScriptManager.RegisterStartupScript(this,GetType(),"Alert","alert('" + rm.GetString("Validator_ManualTimeEntry_OutDate",ci) + "');",true);
                e.IsValid = false;
            }
        }
        else
            e.IsValid = true;
    }
    
    /// <summary>
    /// Passes only when the Out time is strictly later than the In time, so equal times fail; if
    /// either field is empty, IsValid keeps the value it was given.
    /// </summary>
    public void CheckTime(object s, System.Web.UI.WebControls.ServerValidateEventArgs e) {
        if(txt_ShiftIn.Text != "" && txt_ShiftOut.Text != "")
        {
            System.DateTime dt1New = System.DateTime.Parse(txt_ShiftIn.Text);
            System.DateTime dt2New = System.DateTime.Parse(txt_ShiftOut.Text);
            int TimeDiff = dt2New.CompareTo(dt1New);
            if(TimeDiff > 0)
                e.IsValid = true;
            else
                e.IsValid = false;
        }
    }
    
    /// <summary>
    /// Reads the CSV into a DataTable named after the cleaned header, then checks every row and
    /// collects errors in nDataTable. Only if no row has an error does it run a second pass that
    /// inserts each row. Returns 1 when the insert pass completes and 0 on any early stop. The
    /// counters and strRowValue it leaves set are read by btn_Upload_Click.
    /// </summary>
    private int ManualEntryImportCSV(System.IO.FileInfo fileInfo) {
        string strEmployeeId = "";
        // Must run before the row loop: it loads the punch-type lists and the terminal ids that
        // validation and insertion read.
        FillEntranceDropDown();
        System.DateTime dtCurrentTimeZone;
        string message = string.Empty;
        string strmsg = string.Empty;
        gstrDateFormat = "dd-MMM-yyyy";
        string strLine;
        string[] sListColumn;
        chrImportDelimiter = ',';
        // Any comma or semicolon inside a value therefore splits it, giving more fields than the
        // header has.
        char[] delimiter = new char[] {chrImportDelimiter,';'};
        System.Data.DataSet importedDataSet;
        System.Data.DataTable dTable;
        System.IO.StreamReader sr;
        int columnCount;
        int c;
        int counter;
        System.Data.DataRow drow;
        System.Data.DataTable nDataTable;
        System.Data.DataRow nDataRow;
        string strError;
        System.DateTime dtStartDate;
        System.DateTime dtEndDate;
        System.Data.DataSet dsYearSettings;
        long lngCounter = 0;
        string strInDate;
        string strOutDate;
        string strLogArrInTime;
        string strLogArrOutTime;
        org_levelsEventData objEmpLocalTime;
        System.Data.DataSet dtEmployeeCurrentTime;
        int iCount;
        int iTimeZoneHour;
        int iTimeZoneMin;
        string dtCurrentEmpTime;
        System.DateTime dtNow;
        System.Data.DataSet dsEmployeeDOJ;
        string strEmployeeDOJ;
        System.DateTime dtEmployeeDOJ;
        System.DateTime dtInExists;
        System.DateTime dtOutExists;
        System.Data.DataSet checkedEmpId;
        int empId;
        System.TimeSpan sTimeSpan;
        double dblTotHours;
        System.Data.DataSet dsbackdatecheck;
        ShiftEvenData checkedSettings;
        int retVal;
        string strTime;
        string strIndate;
        string outTime;
        string strshiftin;
        string strshiftout;
        importedDataSet = new System.Data.DataSet();
        dTable = importedDataSet.Tables.Add("TheData");
        aFile = new System.IO.FileStream(fileInfo.FullName.ToString(),System.IO.FileMode.Open);
        sr = new System.IO.StreamReader(aFile);
        // An empty file makes strLine null, so Split throws and btn_Upload_Click shows the
        // exception message.
        strLine = sr.ReadLine();
        sListColumn = strLine.Split(delimiter);
        columnCount = sListColumn.Length;
        for (c = 0; c <= sListColumn.GetUpperBound(0); c++)
        {
            // Header cells are trimmed and lose quotes, asterisks and spaces, then are cut at the
            // first '('; for example "In Date* (dd-MMM-yyyy)" becomes "InDate". Two headers that
            // clean to the same name make Columns.Add throw.
            dTable.Columns.Add(sListColumn[c].Trim().Replace("\"","").Replace("*","").Replace(" ","").Split(new char[] {'('})[0]);
        }
        strLine = sr.ReadLine();
        while (strLine != null) {
            sListColumn = strLine.Split(delimiter);
            // The date format is re-chosen for each line from Session["MDateFormat"]: present
            // gives "dd-MMM-yyyy", absent gives "dd/MM/yyyy".
            if(Session["MDateFormat"] != null) {
                gstrDateFormat = "dd-MMM-yyyy";
            }
            else {
                gstrDateFormat = "dd/MM/yyyy";
            }
            // A line with more fields than the header aborts the whole import with the comma
            // alert; nothing has been inserted at this point.
            if(sListColumn.Length > columnCount) {
                strmsg = rm.GetString("Alert_Commashouldnotbeusedinanyofthedata",ci);
                message = "<script language='javascript' type='text/javascript'>alert('" + strmsg + "');</script>";
                Page.RegisterStartupScript("AlertErrorMsg",message);
                sr.Dispose();
                aFile.Dispose();
                return 0;
            }
            // A line with one field or none, such as a blank line, also aborts the whole import
            // with the separator alert.
            if(sListColumn.Length <= 1) {
                strmsg = rm.GetString("ImportFiles_Separation",ci);
                message = "<script language='javascript' type='text/javascript'>alert('" + strmsg + "');</script>";
                Page.RegisterStartupScript("AlertErrorMsg",message);
                sr.Dispose();
                aFile.Dispose();
                return 0;
            }
            drow = dTable.NewRow();
            // A line with fewer fields than the header fills only the leading columns; the rest
            // stay DBNull, which reads later as "".
            for (counter = 0; counter <= sListColumn.GetUpperBound(0); counter++)
            {
                drow[counter] = sListColumn[counter].Trim().Replace("\"","");
            }
            dTable.Rows.Add(drow);
            strLine = sr.ReadLine();
        }
        sr.Dispose();
        aFile.Dispose();
        // Header present but no data lines: alert and return 0.
        if(importedDataSet.Tables[0].Rows.Count == 0) {
            strmsg = rm.GetString("Alert_ThereisnorecordintheImportfile",ci);
            message = "<script language='javascript' type='text/javascript'>alert('" + strmsg + "');</script>";
            Page.RegisterStartupScript("AlertErrorMsg",message);
            sr.Dispose();
            aFile.Dispose();
            return 0;
        }
        // These filters require the cleaned header to contain Employee_Id and Reason columns,
        // otherwise setting RowFilter throws.
        importedDataSet.Tables[0].DefaultView.RowFilter = "Employee_Id IS NULL OR Employee_Id = ''";
        if(importedDataSet.Tables[0].DefaultView.Count > 0) {
            strmsg = rm.GetString("Alert_PleasefillEmployeeCodeforallemployees",ci);
        }
        // If both checks match, the Reason message replaces the employee message, because strmsg
        // is assigned, not appended.
        importedDataSet.Tables[0].DefaultView.RowFilter = "Reason IS NULL OR Reason = ''";
        if(importedDataSet.Tables[0].DefaultView.Count > 0) {
            strmsg = "Please fill Reason for all Manual Time Entries !";
        }
        if(strmsg != string.Empty) {
            message = "<script language='javascript' type='text/javascript'>alert('" + strmsg + "');</script>";
            Page.RegisterStartupScript("AlertErrorMsg",message);
            sr.Dispose();
            aFile.Dispose();
            return 0;
        }
        // One row per failing line, holding the row label and all of that line's messages joined
        // with "; "; any row here stops the insert pass.
        nDataTable = new System.Data.DataTable();
        nDataTable.Columns.Add("SlNO",typeof(long));
        nDataTable.Columns.Add("ErrorMsg",typeof(string));
        strError = string.Empty;
        dtStartDate = default(System.DateTime);
        dtEndDate = default(System.DateTime);
        dsYearSettings = new System.Data.DataSet();
        // When no year-setting dates are returned, start and end stay DateTime.MinValue, so every
        // parsed date fails the active-year check below.
        dsYearSettings = objCommon.GetYearsetting();
        if(dsYearSettings != null && dsYearSettings.Tables[0].Rows.Count > 0) {
            if(dsYearSettings.Tables[0].Rows[0]["FromDate"] != System.DBNull.Value) {
                dtStartDate = System.DateTime.Parse(dsYearSettings.Tables[0].Rows[0]["FromDate"].ToString());
            }
            if(dsYearSettings.Tables[0].Rows[0]["ToDate"] != System.DBNull.Value) {
                dtEndDate = System.DateTime.Parse(dsYearSettings.Tables[0].Rows[0]["ToDate"].ToString());
            }
            ViewState["YearSettings_Id"] = dsYearSettings.Tables[0].Rows[0]["YearSettings_Id"].ToString();
        }
        
        lngCounter = 0;
        // Validation pass: every check runs for each row and all messages are gathered, so one row
        // can report several problems at once.
        foreach (System.Data.DataRow dr in importedDataSet.Tables[0].Rows)
        {
            lngCounter += 1;
            strError = "";
            strIsINPunchPresent = "N";
            nDataRow = nDataTable.NewRow();
            // Excel Row Number
            RowNumber = lngCounter.ToString();
            // Columns are read by position: 1 employee id, 2 In date, 3 In time, 4 In punch type,
            // 5 Out date, 6 Out time, 7 Out punch type, 8 reason; apostrophes are removed from the
            // dates.
            txt_EmployeeId.Text = dr[1].ToString();
            txt_InDate.Text = System.Convert.ToString(dr[2]).Replace("'","");
            txt_ShiftIn.Text = dr[3].ToString();
            hdn_InPunchType.Value = dr[4].ToString();
            txt_OutDate.Text = System.Convert.ToString(dr[5]).Replace("'","");
            txt_ShiftOut.Text = dr[6].ToString();
            hdn_OutPunchType.Value = dr[7].ToString();
            txt_Reason.Text = dr[8].ToString();
            strEmployeeId = txt_EmployeeId.Text;
            if(strEmployeeId == "") {
                strError = strError + rm.GetString("Msg_FillEmployee",ci);
            }
            // Assignment, not append, so this message replaces any text collected before it for
            // the row.
            if(txt_InDate.Text == "" && txt_ShiftIn.Text == "" && txt_OutDate.Text == "" && txt_ShiftOut.Text == "") {
                strError = rm.GetString("Msg_EitherInDateTime",ci) + "; ";
            }
            if(txt_InDate.Text != "" && txt_ShiftIn.Text == "") {
                strError = strError + rm.GetString("Msg_InTimeEmpty",ci) + "; ";
            }
            if(txt_InDate.Text == string.Empty && txt_ShiftIn.Text != string.Empty) {
                strError = strError + rm.GetString("Msg_InDate",ci) + "; ";
            }
            // A punch type is required only when both date and time are present; "-Select-" counts
            // as empty.
            if(txt_InDate.Text != "" && txt_ShiftIn.Text != "") {
                if(hdn_InPunchType.Value == "-Select-" || hdn_InPunchType.Value == "") strError += "In Punch Type cannot be Empty; ";
            }
            if(txt_OutDate.Text != "" && txt_ShiftOut.Text == "") {
                strError = strError + rm.GetString("Msg_OutTimeEmpty",ci) + "; ";
            }
            if(txt_OutDate.Text == "" && txt_ShiftOut.Text != "") {
                strError = strError + rm.GetString("Msg_OutDateEmpty",ci) + "; ";
            }
            if(txt_OutDate.Text != "" && txt_ShiftOut.Text != "") {
                if(hdn_OutPunchType.Value == "-Select-" || hdn_OutPunchType.Value == "") strError += "Out Punch Type cannot be Empty; ";
            }
            strInDate = "";
            strOutDate = "";
            // When packageID is empty, no date conversion runs, so strInDate and strOutDate stay
            // "" and the date-based checks below are skipped.
            if(System.Convert.ToString(Session["packageID"]) != "") {
                // For packageID 168, dates are read positionally: the first eight characters
                // become year (4), month (2) and day (2), joined with hyphens, and a shorter value
                // is rejected.
                if(System.Convert.ToInt32(Session["packageID"]) == 168) {
                    if(System.Convert.ToString(txt_InDate.Text) != "") {
                        if(System.Convert.ToString(txt_InDate.Text).Length < 8) {
                            strError += "Indate is not in correct format; ";
                        }
                        else {
                            try {
                                strLogArrInTime = System.Convert.ToString(txt_InDate.Text).Substring(0,4) + "-" + System.Convert.ToString(txt_InDate.Text).Substring(4,2) + "-" + System.Convert.ToString(txt_InDate.Text).Substring(6,2);
                                strInDate = objCommon.DateConvertion(gstrDateFormat,System.Convert.ToDateTime(strLogArrInTime).ToString(gstrDateFormat));
                            }
                            catch {
                                strError += "InDate - Invalid Date Format; ";
                            }
                        }
                    }
                    if(System.Convert.ToString(txt_OutDate.Text) != "") {
                        if(System.Convert.ToString(txt_OutDate.Text).Length < 8) {
                            strError += "Outdate is not in corret format; ";
                        }
                        else {
                            try {
                                strLogArrOutTime = System.Convert.ToString(txt_OutDate.Text).Substring(0,4) + "-" + System.Convert.ToString(txt_OutDate.Text).Substring(4,2) + "-" + System.Convert.ToString(txt_OutDate.Text).Substring(6,2);
                                strOutDate = objCommon.DateConvertion(gstrDateFormat,System.Convert.ToDateTime(strLogArrOutTime).ToString(gstrDateFormat));
                            }
                            catch(System.Exception) {
                                strError += "OutDate  - Invalid Date Format; ";
                            }
                        }
                    }
                }
                else {
                    // Other packages convert the date text with DateConvertion and gstrDateFormat;
                    // any exception is recorded as an invalid format for the row.
                    try {
                        strInDate = objCommon.DateConvertion(gstrDateFormat,txt_InDate.Text);
                    }
                    catch {
                        strError += "InDate - Invalid Date Format; ";
                    }
                    try {
                        strOutDate = objCommon.DateConvertion(gstrDateFormat,txt_OutDate.Text);
                    }
                    catch(System.Exception) {
                        strError += "OutDate  - Invalid Date Format; ";
                    }
                }
            }
            // Punch types must match, by text, an item loaded from the first In or Out terminal of
            // the first entrance.
            if(hdn_InPunchType.Value != null && hdn_InPunchType.Value != "") {
                if(ddlInPunchTypes.Items.FindByText(hdn_InPunchType.Value.ToString()) == null)
                    strError += "InPunch Type is Invalid ; ";
            }
            if(hdn_OutPunchType.Value != null && hdn_OutPunchType.Value != "") {
                if(ddlOutPunchTypes.Items.FindByText(hdn_OutPunchType.Value.ToString()) == null)
                    strError += "OutPunch Type is Invalid; ";
            }
            // The employee's "now" uses the hour and minute offsets from
            // GetUTCTimeZoneEmployeeCheck when a row is returned; otherwise it is server local
            // time cut to whole minutes by the short date and time strings.
            objEmpLocalTime = new org_levelsEventData();
            dtEmployeeCurrentTime = new System.Data.DataSet();
            dtEmployeeCurrentTime = objEmpLocalTime.GetUTCTimeZoneEmployeeCheck(strEmployeeId);
            iCount = dtEmployeeCurrentTime.Tables[0].Rows.Count;
            if(iCount != 0) {
                iTimeZoneHour = System.Convert.ToInt32(dtEmployeeCurrentTime.Tables[0].Rows[0]["HoursToBeAdded"]);
                iTimeZoneMin = System.Convert.ToInt32(dtEmployeeCurrentTime.Tables[0].Rows[0]["MinToBeAdded"]);
                dtCurrentTimeZone = objCommon.TimezoneGetDateTime(iTimeZoneHour,iTimeZoneMin);
            }
            else {
                dtCurrentEmpTime = System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();
                dtCurrentTimeZone = System.DateTime.Parse(dtCurrentEmpTime);
            }
            strshiftin = "";
            if(strInDate != "") {
                if(txt_InDate.Text != string.Empty) {
                    // The converted In date must fall within the active year, start and end
                    // included.
                    dtNow = System.DateTime.Parse(strInDate);
                    if(!(dtStartDate <= dtNow && dtNow <= dtEndDate))
                        strError = strError + rm.GetString("Msg_ActiveYear",ci) + "; ";
                }
                if(txt_InDate.Text != "" && txt_ShiftIn.Text != "" && System.Convert.ToString(Session["packageID"]) != "") {
                    if(System.Convert.ToInt32(Session["packageID"]) == 168) {
                        // For packageID 168 the time value must be at least 14 characters;
                        // positions 8–9, 10–11 and 12–13 become hours, minutes and seconds.
                        if(System.Convert.ToString(txt_ShiftIn.Text).Length < 14) {
                            strError += "InTime - Invalid Time Format; ";
                        }
                        else {
                            strshiftin = System.Convert.ToString(txt_ShiftIn.Text).Substring(8,2) + ":" + System.Convert.ToString(txt_ShiftIn.Text).Substring(10,2) + ":" + System.Convert.ToString(txt_ShiftIn.Text).Substring(12,2);
                            strIn = strInDate + ' ' + strshiftin;
                        }
                    }
                    else {
                        strIn = strInDate + ' ' + txt_ShiftIn.Text;
                    }
                    try {
                        dtmIn = System.DateTime.Parse(strIn);
                    }
                    catch {
                        strError += "InTime - Invalid Time Format; ";
                    }
                    // An In moment later than the employee's current time is rejected as a future
                    // entry.
                    if(dtmIn > dtCurrentTimeZone) {
                        strError = strError + rm.GetString("Msg_InDategreater",ci) + "; ";
                    }
                }
            }
            strshiftout = "";
            if(strOutDate != "") {
                if(txt_OutDate.Text != "") {
                    dtNow = System.DateTime.Parse(strOutDate);
                    // The Out date gets the same inclusive active-year check, with its own
                    // message.
                    if(!(dtStartDate <= dtNow && dtNow <= dtEndDate))
                        strError = strError + rm.GetString("Msg_OutdateSetting",ci) + "; ";
                }
                if(txt_OutDate.Text != "" && txt_ShiftOut.Text != "" && System.Convert.ToString(Session["packageID"]) != "") {
                    if(System.Convert.ToInt32(Session["packageID"]) == 168) {
                        if(System.Convert.ToString(txt_ShiftOut.Text).Length < 14) {
                            strError += "OutTime - Invalid Time Format; ";
                        }
                        else {
                            strshiftout = System.Convert.ToString(txt_ShiftOut.Text).Substring(8,2) + ":" + System.Convert.ToString(txt_ShiftOut.Text).Substring(10,2) + ":" + System.Convert.ToString(txt_ShiftOut.Text).Substring(12,2);
                            strOut = strOutDate + ' ' + strshiftout;
                        }
                    }
                    else {
                        strOut = strOutDate + ' ' + txt_ShiftOut.Text;
                    }
                    try {
                        dtmOut = System.DateTime.Parse(strOut);
                    }
                    catch {
                        strError += "OutTime - Invalid Time Format; ";
                    }
                    // An Out moment later than the employee's current time is rejected.
                    if(dtmOut > dtCurrentTimeZone) {
                        strError = strError + rm.GetString("Msg_OutDategreater",ci) + "; ";
                    }
                }
            }
            // The span check runs only when all four values are present: more than 24 hours or a
            // negative span is rejected. Example: In 22:00 and Out 06:00 the next day gives 8
            // hours and passes; Out 23:00 the next day gives 25 hours and fails.
            if(txt_InDate.Text != "" && txt_ShiftIn.Text != "" && txt_OutDate.Text != "" && txt_ShiftOut.Text != "") {
                sTimeSpan = dtmOut.Subtract(dtmIn);
                dblTotHours = sTimeSpan.TotalHours;
                if(dblTotHours > 24) {
                    strError = strError + rm.GetString("Msg_DiffBetInandOutTime",ci) + "; ";
                }
                else if(dblTotHours < 0) {
                    strError = strError + rm.GetString("Msg_InDatetimeGreater",ci) + "; ";
                }
            }
            checkedEmpId = new System.Data.DataSet();
            // The employee id must resolve through getEmployeeAutoIdForImport; no row means the
            // row is reported as not active.
            checkedEmpId = objManualEntry.getEmployeeAutoIdForImport(txt_EmployeeId.Text);
            if(checkedEmpId.Tables[0].Rows.Count == 0) {
                strError = strError + "Unable to Upload.Employee ID - " + txt_EmployeeId.Text + " is not Active Status ; ";
            }
            else {
                empId = System.Convert.ToInt32(checkedEmpId.Tables[0].Rows[0]["Employee_Id"]);
            }
            dsEmployeeDOJ = new System.Data.DataSet();
            strEmployeeDOJ = string.Empty;
            dsEmployeeDOJ = objEmployee.GetEmployeeDateOfJoining(txt_EmployeeId.Text,"","","S");
            if(dsEmployeeDOJ.Tables[0].Rows.Count > 0 && dsEmployeeDOJ.Tables[0].Rows[0]["DateOfJoining"] != System.DBNull.Value) {
                strEmployeeDOJ = dsEmployeeDOJ.Tables[0].Rows[0]["DateOfJoining"].ToString();
            }
            // Date checks against the date of joining run only when one is found; a date before it
            // is rejected.
            if(strEmployeeDOJ != string.Empty) {
                dtEmployeeDOJ = System.DateTime.Parse(strEmployeeDOJ);
                if(strInDate != string.Empty) {
                    strIsINPunchPresent = "Y";
                    dtInExists = System.DateTime.Parse(strInDate);
                    if(dtInExists < dtEmployeeDOJ) {
                        strError = strError + rm.GetString("Msg_IndateGreaterThanEmpDOJ",ci) + "; ";
                    }
                    // A shift must exist on the In date; SelectShiftId returning 0 makes the row
                    // fail.
                    intShiftId = objShiftExchange.SelectShiftId(strEmployeeId,dtInExists.Year.ToString(),dtInExists.Month.ToString(),dtInExists.Day.ToString());
                    if(intShiftId == 0) {
                        strError = strError + "For Si.No - " + RowNumber + " " + rm.GetString("Msg_ManualTimeEntry",ci) + "; ";
                    }
                }
                if(strOutDate != string.Empty) {
                    dtOutExists = System.DateTime.Parse(strOutDate);
                    if(dtOutExists < dtEmployeeDOJ) {
                        strError = strError + rm.GetString("Msg_OutdategreaterthanEmpDOJ",ci) + "; ";
                    }
                    // The Out date is used for the shift lookup only when the row has no In date.
                    if(strIsINPunchPresent == "N") {
                        intShiftId = objShiftExchange.SelectShiftId(strEmployeeId,dtOutExists.Year.ToString(),dtOutExists.Month.ToString(),dtOutExists.Day.ToString());
                        if(intShiftId == 0) {
                            strError = strError + "For Si.No - " + RowNumber + " " + rm.GetString("Msg_ManualTimeEntry",ci) + "; ";
                        }
                    }
                }
            }
            // Checking Already Available
            count = objManualEntry.CheckManualEntry(strEmployeeId,strInDate,strshiftin,strOutDate,strshiftout);
            // In this pass, an existing entry counts as an error, so a duplicate row blocks the
            // whole import.
            if(count == 1) {
                strError = strError + "For Si.No - " + RowNumber + " " + rm.GetString("Msg_ManualEntryAddedAlready",ci) + "; ";
            }
            if(strError != "") {
                nDataRow["SlNO"] = RowNumber;
                nDataRow["ErrorMsg"] = strError;
                nDataTable.Rows.Add(nDataRow);
            }
        }
        // Insert pass: runs only when no row produced an error, and re-derives each row's dates,
        // because nothing from the validation pass was stored per row.
        if(nDataTable.Rows.Count == 0) {
            foreach (System.Data.DataRow dr in importedDataSet.Tables[0].Rows)
            {
                int intInTerminal;
                int intOutTerminal;
                int intTransactionId = 0;
                string strInPunchType;
                string strOutPunchType;
                string strManualTimeEntryStatus = string.Empty;
                System.Data.DataSet getEmployeeId;
                int intEmpId;
                intInTerminal = 0;
                intOutTerminal = 0;
                intTransactionId = 0;
                // Excel Row Number
                RowNumber = dr[0].ToString();
                txt_EmployeeId.Text = dr[1].ToString();
                txt_InDate.Text = System.Convert.ToString(dr[2]).Replace("'","");
                txt_ShiftIn.Text = dr[3].ToString();
                hdn_InPunchType.Value = dr[4].ToString();
                txt_OutDate.Text = System.Convert.ToString(dr[5]).Replace("'","");
                txt_ShiftOut.Text = dr[6].ToString();
                hdn_OutPunchType.Value = dr[7].ToString();
                txt_Reason.Text = dr[8].ToString();
                strEmployeeId = txt_EmployeeId.Text;
                // Insert Details
                strInDate = "";
                strOutDate = "";
                strInPunchType = "";
                strOutPunchType = "";
                if(System.Convert.ToString(Session["packageID"]) != "") {
                    // For packageID 168 the duplicate check is not repeated and count is forced to
                    // 0; other packages check again, passing the raw time text.
                    if(System.Convert.ToInt32(Session["packageID"]) == 168) {
                        if(System.Convert.ToString(txt_InDate.Text) != "") {
                            strLogArrInTime = System.Convert.ToString(txt_InDate.Text).Substring(0,4) + "-" + System.Convert.ToString(txt_InDate.Text).Substring(4,2) + "-" + System.Convert.ToString(txt_InDate.Text).Substring(6,2);
                            strInDate = objCommon.DateConvertion(gstrDateFormat,System.Convert.ToDateTime(strLogArrInTime).ToString(gstrDateFormat));
                        }
                        if(System.Convert.ToString(txt_OutDate.Text) != "") {
                            strLogArrOutTime = System.Convert.ToString(txt_OutDate.Text).Substring(0,4) + "-" + System.Convert.ToString(txt_OutDate.Text).Substring(4,2) + "-" + System.Convert.ToString(txt_OutDate.Text).Substring(6,2);
                            strOutDate = objCommon.DateConvertion(gstrDateFormat,System.Convert.ToDateTime(strLogArrOutTime).ToString(gstrDateFormat));
                        }
                        count = 0;
                    }
                    else {
                        strInDate = objCommon.DateConvertion(gstrDateFormat,txt_InDate.Text);
                        strOutDate = objCommon.DateConvertion(gstrDateFormat,txt_OutDate.Text);
                        // Checking Already Available
                        count = objManualEntry.CheckManualEntry(strEmployeeId,strInDate,txt_ShiftIn.Text,strOutDate,txt_ShiftOut.Text);
                    }
                }
                getEmployeeId = new System.Data.DataSet();
                getEmployeeId = objManualEntry.getEmployeeAutoIdForImport(txt_EmployeeId.Text);
                // The employee was resolved during validation, so a row is expected here; it is
                // needed for the company lookup.
                intEmpId = System.Convert.ToInt32(getEmployeeId.Tables[0].Rows[0]["Employee_Id"]);
                if(count == 0) {
                    strInPunchType = hdn_InPunchType.Value;
                    strOutPunchType = hdn_OutPunchType.Value;
                    // Terminal ids come from the hidden fields set by FillTerminals; an empty
                    // value is sent as 0.
                    if(hdn_InTerminal.Value != "")
                        intInTerminal = System.Convert.ToInt32(hdn_InTerminal.Value);
                    else
                        intInTerminal = 0;
                    if(hdn_OutTerminal.Value != "")
                        intOutTerminal = System.Convert.ToInt32(hdn_OutTerminal.Value);
                    else
                        intOutTerminal = 0;
                    
                    strIndate = objCommon.DateConvertion(gstrDateFormat,lbl_EntryDate.Text);
                    // Starting status from the reporting chain; the approval settings below may
                    // override it with "Approved".
                    strManualTimeEntryStatus = GetManualTimeEntryStatus(strEmployeeId);

                    strTime = "";
                    outTime = "";
                    // Times are normalised to 12-hour "hh:mm:ss tt" before insert; for example
                    // "14:05:00" becomes "02:05:00 PM". For packageID 168 the time is first cut
                    // out of positions 8–13.
                    if(System.Convert.ToString(Session["packageID"]) != "") {
                        if(System.Convert.ToInt32(Session["packageID"]) == 168) {
                            if(txt_ShiftIn.Text != string.Empty) {
                                strTime = System.Convert.ToString(txt_ShiftIn.Text).Substring(8,2) + ":" + System.Convert.ToString(txt_ShiftIn.Text).Substring(10,2) + ":" + System.Convert.ToString(txt_ShiftIn.Text).Substring(12,2);
                                txt_ShiftIn.Text = System.Convert.ToDateTime(strTime).ToString("hh:mm:ss tt");
                            }
                            if(txt_ShiftOut.Text != string.Empty) {
                                outTime = System.Convert.ToString(txt_ShiftOut.Text).Substring(8,2) + ":" + System.Convert.ToString(txt_ShiftOut.Text).Substring(10,2) + ":" + System.Convert.ToString(txt_ShiftOut.Text).Substring(12,2);
                                txt_ShiftOut.Text = System.Convert.ToDateTime(outTime).ToString("hh:mm:ss tt");
                            }
                        }
                        else {
                            if(txt_ShiftIn.Text != string.Empty) {
                                txt_ShiftIn.Text = System.Convert.ToDateTime(txt_ShiftIn.Text).ToString("hh:mm:ss tt");
                            }
                            if(txt_ShiftOut.Text != string.Empty) {
                                txt_ShiftOut.Text = System.Convert.ToDateTime(txt_ShiftOut.Text).ToString("hh:mm:ss tt");
                            }
                        }
                    }
                    // With both checks equal to 1, the company's approval settings decide:
                    // ManualEntry false forces "Approved", and a missing settings row stops the
                    // loop. When manualEntryExists is not 1, the status is always "Approved".
                    if(manualEntryExists == 1) {
                        if(approvalSettingsPageExists == 1) {
                            int companyId = GetCompanyId(intEmpId);
                            dsbackdatecheck = new System.Data.DataSet();
                            checkedSettings = new ShiftEvenData();
                            dsbackdatecheck = checkedSettings.SelectApprovalSettings(companyId);
                            if(dsbackdatecheck != null && dsbackdatecheck.Tables.Count > 0) {
                                if(dsbackdatecheck.Tables[0].Rows.Count > 0) {
                                    if(System.Convert.ToBoolean(dsbackdatecheck.Tables[0].Rows[0]["ManualEntry"]) == false) {
                                        strManualTimeEntryStatus = "Approved";
                                    }
                                }
                                else {
                                    // Returning here leaves rows inserted earlier in this loop in
                                    // place; the remaining rows are not processed.
                                    strError = rm.GetString("Msg_ApprovalSettings",ci) + " for Si.No - " + RowNumber;
                                    System.Web.UI.ScriptManager.RegisterStartupScript(this,GetType(),"Alert","alert('" + strError + "');",true);
                                    retVal = 0;
                                    return retVal;
                                }
                            }
                        }
                    }
                    else {
                        strManualTimeEntryStatus = "Approved";
                    }
                    // Apostrophes in the reason are doubled; the audit time is UTC, formatted
                    // "MM/dd/yyyy HH:mm:ss"; ViewState["YearSettings_Id"] was set while reading
                    // the year settings.
                    objManualEntry.InsertManualEntryImport(strEmployeeId,System.DateTime.Parse(strIndate),strInDate,System.Convert.ToString(txt_ShiftIn.Text),strInPunchType,strOutDate,System.Convert.ToString(txt_ShiftOut.Text),strOutPunchType,intInTerminal,intOutTerminal,txt_Reason.Text.Trim().Replace("'","''"),intTransactionId,strManualTimeEntryStatus,System.DateTime.UtcNow.ToString("MM/dd/yyyy HH:mm:ss"),gintUserId,ViewState["YearSettings_Id"].ToString(),0,1);
                    gintInsertCount = gintInsertCount + 1;
                }
                else {
                    // Rows found to already exist are skipped, and their labels are joined with
                    // commas for the alert.
                    if(strRowValue == "") {
                        strRowValue = RowNumber;
                    }
                    else {
                        strRowValue = strRowValue + ',' + RowNumber;
                    }
                    gintAlreadyInsertCount = gintAlreadyInsertCount + 1;
                }
            }
        }
        else {
            // Error path: shows the rows with their messages in gvImportMaster and reveals
            // btnDelete so the user can clear the list.
            btnDelete.Visible = true;
            Message("Found Some invalid data in Excel File, please correct it and then import");
            gvImportMaster.DataSource = nDataTable;
            gvImportMaster.DataBind();
            gvImportMaster.Attributes.Add("display","none");
            return 0;
        }
        return 1;
    }
    
    /// <summary>
    /// Wraps the text in script tags itself, so the ScriptManager call passes false to stop it from
    /// adding another pair; the text sits inside single quotes in the alert call.
    /// </summary>
    private void DisplayMessage(string Message) {
        string strScript;
        strScript = "<script language='javascript' type='text/javascript'>";
        strScript += "alert('" + Message + "');";
        strScript += " </script>";
        System.Web.UI.ScriptManager.RegisterStartupScript(this,GetType(),"Alert",strScript,false);
    }
    
    /// <summary>
    /// Called from FillTerminals with a reader id despite the parameter name; loads the "I" punch
    /// types, with PunchType as the text that import validation matches.
    /// </summary>
    public void FillInPunchTypes(string strEntranceId) {
        System.Data.DataSet dsPunchType = new System.Data.DataSet();
        dsPunchType = objPunchTypes.Select_PunchTypeDetailsByTerminalId(System.Convert.ToInt32(strEntranceId),"I");
        if(dsPunchType.Tables.Count > 0) {
            if(dsPunchType.Tables[0].Rows.Count > 0) {
                ddlInPunchTypes.DataSource = dsPunchType;
                ddlInPunchTypes.DataTextField = "PunchType";
                ddlInPunchTypes.DataValueField = "PunchType_Value";
                ddlInPunchTypes.DataBind();
            }
            dsPunchType.Dispose();
        }
    }
    
    /// <summary>
    /// Loads the "O" punch types for the given reader id into ddlOutPunchTypes; with no rows, the
    /// list stays empty and every Out punch type fails validation.
    /// </summary>
    public void FillOutPunchTypes(string strEntranceId) {
        System.Data.DataSet dsPunchType = new System.Data.DataSet();
        dsPunchType = objPunchTypes.Select_PunchTypeDetailsByTerminalId(System.Convert.ToInt32(strEntranceId),"O");
        if(dsPunchType.Tables.Count > 0) {
            if(dsPunchType.Tables[0].Rows.Count > 0) {
                ddlOutPunchTypes.DataSource = dsPunchType;
                ddlOutPunchTypes.DataTextField = "PunchType";
                ddlOutPunchTypes.DataValueField = "PunchType_Value";
                ddlOutPunchTypes.DataBind();
            }
        }
        ddlOutPunchTypes.Dispose();
    }
    
    /// <summary>
    /// Clears the error grid and hides the button again; nothing on disk or in the database is
    /// touched.
    /// </summary>
    protected void btnDelete_Click(object sender, System.EventArgs e) {
        gvImportMaster.DataSource = null;
        gvImportMaster.DataBind();
        btnDelete.Visible = false;
    }
    
    /// <summary>
    /// Reads the shift CSV into a fixed twelve-column table and passes it as XML to
    /// EmployeeShiftAllcationImport_Quavilor, returning that call's result. Only the header's field
    /// count is checked, not the names. A count other than twelve registers an alert and returns
    /// null. Rows are added by position, and a line with more than twelve fields makes Rows.Add
    /// throw.
    /// </summary>
    private System.Data.DataSet ImportShiftData(System.IO.FileInfo fileInfo) {
        string strLine;
        string strmsg = string.Empty;
        string[] sListColumn;
        char[] delimiter = new char[] {','};
        string[] columnsNames = new string[] {"Si No","Employee_Id","In_Date","In_Time","In_Punch_Type","Out_Date","Out_Time","Out_Punch_Type","Reason","Work Type","Day Type","Work Date"};
        System.Data.DataSet importedDataSet;
        System.Data.DataTable dTable;
        System.IO.StreamReader sr;
        System.IO.StringWriter stringWriter;
        string importedXml;
        importedDataSet = new System.Data.DataSet("Dst_ShiftAlloc");
        dTable = importedDataSet.Tables.Add("Tbl_ShiftAlloc");
        foreach (string col in columnsNames)
        {
            dTable.Columns.Add(col);
        }
        // The using blocks close the reader and the stream on every exit, including the early
        // return.
        using (aFile = new System.IO.FileStream(fileInfo.FullName.ToString(),System.IO.FileMode.Open)) {
            using (sr = new System.IO.StreamReader(aFile)) {
                strLine = sr.ReadLine();
                sListColumn = strLine.Split(delimiter);
                if(sListColumn.Length != dTable.Columns.Count) {
                    strmsg = "<script language='javascript'>";
                    strmsg += "alert('Upload valid CSV file for Shift Import');";
                    strmsg += "</script>";
                    Page.RegisterStartupScript("Alert",strmsg);
                    return null;
                }
                strLine = sr.ReadLine();
                while (strLine != null) {
                    sListColumn = strLine.Split(delimiter);
                    dTable.Rows.Add(sListColumn);
                    strLine = sr.ReadLine();
                }
                using (stringWriter = new System.IO.StringWriter()) {
                    // WriteXml uses Dst_ShiftAlloc and Tbl_ShiftAlloc as element names and encodes
                    // spaces in column names, so "Si No" is written as "Si_x0020_No".
                    importedDataSet.WriteXml(stringWriter);
                    importedXml = System.Convert.ToString(stringWriter);
                    aFile.Dispose();
                    return objShiftAllocation.EmployeeShiftAllcationImport_Quavilor(importedXml);
                }
            }
        }
    }
}
