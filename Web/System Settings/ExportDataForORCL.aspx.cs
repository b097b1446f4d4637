/*
 * Exports a company's data for a closed period (payroll fields, overtime, attendance or leave) as
 * an HTML-based XLS, a CSV or an XML file, either sent straight to the browser or written to the
 * Download folder and sent over FTP. Page_Load checks rights, localizes the labels and, on every
 * request with a company chosen, rebuilds the field lists through FillFieldListBox and BindFields.
 * btn_Export_Click reads the period from the month-closure row and loads the rows into the shared
 * dsPayrollProcess field. ApplyCustomSettings then reformats date and time values and renames
 * columns, and ExportProcessedData writes the chosen format. dsCustomFormat, dsCustomFields and
 * dsPayrollProcess carry state between these steps within one request, so ApplyCustomSettings must
 * run before ApplyXmlTags and before the writers.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.UI.WebControls;

/// <summary>
/// Needs session state because the language, user group, group id and level rights all come from
/// Session.
/// </summary>
public class System_Settings_ExportDataForORCL : Base.BasePage, System.Web.SessionState.IRequiresSessionState {
    
    
    protected System.Web.UI.WebControls.Label lblHeader_ExportData;
    
    protected System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    
    protected System.Web.UI.WebControls.Label lbl_Error;
    
    protected System.Web.UI.WebControls.Label lblCompany;
    
    protected System.Web.UI.WebControls.DropDownList ddlCompany;
    
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
    
    protected System.Web.UI.WebControls.Label lblDuration;
    
    protected System.Web.UI.WebControls.DropDownList ddlDuration;
    
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
    
    protected System.Web.UI.WebControls.Label lblOption;
    
    protected System.Web.UI.WebControls.RadioButtonList rbOption;
    
    protected System.Web.UI.WebControls.HiddenField hdnSelectedOption;
    
    protected System.Web.UI.WebControls.Label lblDataType;
    
    protected System.Web.UI.WebControls.RadioButtonList rblMonthDateWise;
    
    protected System.Web.UI.WebControls.HiddenField hdnSelectedDataType;
    
    protected System.Web.UI.WebControls.Label lblConfiguration;
    
    protected System.Web.UI.WebControls.LinkButton lnkCustomFields;
    
    protected System.Web.UI.WebControls.Label lbl_FieldList;
    
    protected System.Web.UI.WebControls.Label lbl_SelectedFieldList;
    
    protected System.Web.UI.WebControls.ListBox lst_PayrollFieldList;
    
    protected System.Web.UI.WebControls.Button btn_RemoveAll;
    
    protected System.Web.UI.WebControls.Button btn_Remove;
    
    protected System.Web.UI.WebControls.Button btn_Add;
    
    protected System.Web.UI.WebControls.Button btn_AddAll;
    
    protected System.Web.UI.WebControls.ListBox lst_PayrollSelectedFieldList;
    
    protected System.Web.UI.WebControls.Button btnMoveUp;
    
    protected System.Web.UI.WebControls.Button btnMoveDown;
    
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdn_SelectedFieldNames;
    
    protected System.Web.UI.WebControls.RadioButton rbExportToXLS;
    
    protected System.Web.UI.WebControls.RadioButton rbExportToCSV;
    
    protected System.Web.UI.WebControls.RadioButton rbExportToXML;
    
    protected System.Web.UI.WebControls.Label lblFTPUpload;
    
    protected System.Web.UI.WebControls.RadioButton rbFTPYes;
    
    protected System.Web.UI.WebControls.RadioButton rbFTPNo;
    
    protected System.Web.UI.WebControls.LinkButton LinkButton1;
    
    protected System.Web.UI.WebControls.Button btn_Export;
    
    protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    
    /// <summary>
    /// Built in Page_Load for the session language before LoadStrings and every later GetString
    /// call, so it is null until Page_Load has run.
    /// </summary>
    private System.Resources.ResourceManager rm;
    
    /// <summary>
    /// Filled in btn_Export_Click from the month-closure row and used in the Payroll query and the
    /// export file name; it stays 0 when the year column is DBNull.
    /// </summary>
    private int intYear;
    
    private System.Globalization.CultureInfo ci;
    
    private MonthClosureEventData objMonthClosureEventData = new MonthClosureEventData();
    
    private ExportData objExportData = new ExportData();
    
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    
    private System.Data.DataSet ds_Checkuser = new System.Data.DataSet();
    
    /// <summary>
    /// Month name and start-month number from the month-closure row; each keeps its empty default
    /// when its column is DBNull.
    /// </summary>
    private string strMonthName = string.Empty;
    
    private string strMonthValue = string.Empty;
    
    /// <summary>
    /// Format settings loaded by ApplyCustomSettings; only row 0 is read, for the DateFormat,
    /// TimeFormat and DateTimeFormat columns and the XML_RootTag and XML_FirstChildTag columns.
    /// </summary>
    private System.Data.DataSet dsCustomFormat = new System.Data.DataSet();
    
    /// <summary>
    /// The data being exported. Its table 0 is reformatted and renamed in place before writing, and
    /// for daily leave exports table 1 is written back through UpdateFlagFTPUpload after an upload.
    /// </summary>
    private System.Data.DataSet dsPayrollProcess = new System.Data.DataSet();
    
    /// <summary>
    /// Field configuration rows with FieldName, FieldType and UserDefinedFieldName, used both to
    /// format values and to rename columns.
    /// </summary>
    private System.Data.DataSet dsCustomFields = new System.Data.DataSet();
    
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            // Casts the request's profile to the default profile type; no other member of this
            // class reads it.
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected override void Page_Load(object sender, EventArgs e) {
        // The base page load runs first, so anything it sets up is ready before rights and
        // localization are handled here.
        base.Page_Load(sender, e);
        string strLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource set is named after the session language and read from the
        // App_GlobalResources assembly; every label and alert text below comes from it.
        rm = new ResourceManager(strLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);
        // Passes four localized alert texts to the client function SetAlertMessages. The client
        // receives them by position, so their order matters.
        string strScript = "<script language='javascript'>";
        strScript += "SetAlertMessages('" + rm.GetString("Alert_SelectanyoneOptiontomove") + "','"
            + rm.GetString("Alert_Select_Company") + "','"
            + rm.GetString("Alert_SelectDuration") + "','"
            + rm.GetString("Alert_SureToExportData") + "');";
        strScript += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strScript);
        // Runs on every request, postbacks included. A redirect here ends the response, so nothing
        // below runs for a group without the right.
        UserRights();
        if (!IsPostBack) {
            CompanyBinding();
            ddlCompany.Focus();
        }
        // Field lists are rebuilt on each request once a company is chosen. This happens before
        // any change handler runs, so handlers see lists for the current company and options.
        if (ddlCompany.SelectedValue != "-Select-") {
            FillFieldListBox();
            BindFields();
        }
        // Hidden fields mirror the two radio selections so client script can read them after every
        // round trip.
        hdnSelectedOption.Value = rbOption.SelectedValue;
        hdnSelectedDataType.Value = rblMonthDateWise.SelectedValue;
        // ListItem attributes are not kept in view state, and change handlers can rebind the list
        // after Page_Load. Adding tooltips at PreRender covers the final contents.
        lst_PayrollFieldList.PreRender += new EventHandler(LB_PreRender);
    }
    
    /// <summary>
    /// Loads the companies visible to the session's user group and level rights. The tooltips
    /// repeat each name so long entries can be read in full.
    /// </summary>
    private void CompanyBinding() {
        ShiftEvenData objShiftEvenData = new ShiftEvenData();
        string strUserGroupName = Convert.ToString(Session["UserGroupName"]);
        DataSet dsCompany = objShiftEvenData.SelectCompany(strUserGroupName, Convert.ToString(Session["LevelRights"]), 0);
        if (dsCompany != null) {
            // With zero rows nothing is bound, and the list keeps whatever items it already had.
            if (dsCompany.Tables[0].Rows.Count > 0) {
                ddlCompany.DataSource = dsCompany;
                ddlCompany.DataTextField = "CompanyName";
                ddlCompany.DataValueField = "CompanyId";
                ddlCompany.DataBind();
            }
            foreach (ListItem item in ddlCompany.Items) {
                item.Attributes.Add("title", item.Text);
            }
        }
    }
    
    /// <summary>
    /// Binds the durations of one company with MonthClosure_Id as the value, then puts a "-Select-"
    /// entry at index 0 whose text and value are both "-Select-".
    /// </summary>
    private void filldurationDetails(int companyId) {
        DataSet dsDuration = objMonthClosureEventData.SelectPayrollDurtaion(companyId);
        ddlDuration.DataSource = dsDuration;
        ddlDuration.DataValueField = "MonthClosure_Id";
        ddlDuration.DataTextField = "Duration";
        ddlDuration.DataBind();
        ddlDuration.Items.Insert(0, "-Select-");
        foreach (ListItem item in ddlDuration.Items) {
            item.Attributes.Add("title", item.Text);
        }
    }
    
    /// <summary>
    /// Uploads a local file to the folder URL with an FTP STOR under the file's own name, using
    /// text mode, no keep-alive and a 20-second timeout. It copies the file in 2048-byte chunks: a
    /// 5000-byte file goes as 2048, 2048 and 904 bytes. Exceptions are not caught here;
    /// ExportProcessedData catches them and shows them as an alert.
    /// </summary>
    public void UploadFile(string _FileName, string _UploadPath, string _FTPUser, string _FTPPass) {
        FileInfo fileInfo = new FileInfo(_FileName);
        FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(new Uri(_UploadPath + "/" + Path.GetFileName(_FileName)));
        ftpRequest.Credentials = new NetworkCredential(_FTPUser, _FTPPass);
        ftpRequest.KeepAlive = false;
        ftpRequest.Timeout = 20000;
        ftpRequest.Method = "STOR";
        ftpRequest.UseBinary = false;
        // The announced length is the file size on disk, read before the file is opened.
        ftpRequest.ContentLength = fileInfo.Length;
        int intBufferLength = 2048;
        byte[] buffer = new byte[intBufferLength];
        FileStream fileStream = null;
        Stream requestStream = null;
        try {
            fileStream = fileInfo.OpenRead();
            requestStream = ftpRequest.GetRequestStream();
            int intRead = fileStream.Read(buffer, 0, intBufferLength);
            // Read returns 0 only at end of file, so the loop sends exactly the bytes read each
            // time.
            while (intRead != 0) {
                requestStream.Write(buffer, 0, intRead);
                intRead = fileStream.Read(buffer, 0, intBufferLength);
            }
            requestStream.Close();
            requestStream.Dispose();
        } finally {
            // The local file is closed whether or not the transfer succeeded.
            if (fileStream != null) {
                fileStream.Close();
                fileStream.Dispose();
            }
        }
    }
    
    /// <summary>
    /// Deletes every file directly inside the folder, not in subfolders, so the Download folder
    /// holds only the export about to be written. A missing folder is left alone.
    /// </summary>
    protected void DeleteExistingFiles(string strFilePath) {
        if (Directory.Exists(strFilePath)) {
            foreach (string strFile in Directory.GetFiles(strFilePath)) {
                File.Delete(strFile);
            }
        }
    }
    
    /// <summary>
    /// Builds CSV text from table 0. The header is each column name padded with spaces and joined
    /// by commas, so columns A and B give " A , B ". A value is wrapped in quotes, with inner
    /// quotes doubled, only when it contains a comma: a"b,c becomes "a""b,c".
    /// </summary>
    public StringBuilder Export(DataSet ds) {
        StringBuilder sbHeader = new StringBuilder();
        StringBuilder sbRows = new StringBuilder();
        StringBuilder sbRow = new StringBuilder();
        int intColumnCount = ds.Tables[0].Columns.Count;
        int intColumn = 0;
        foreach (DataColumn dc in ds.Tables[0].Columns) {
            intColumn++;
            sbHeader.Append(" ");
            sbHeader.Append(dc.ColumnName);
            sbHeader.Append(" ");
            if (intColumn != intColumnCount) {
                sbHeader.Append(",");
            }
        }
        foreach (DataRow dr in ds.Tables[0].Rows) {
            object[] arrValues = dr.ItemArray;
            for (int i = 0; i < arrValues.Length; i++) {
                // Values without a comma are written as they are, even when they contain quotes or
                // line breaks.
                if (arrValues[i].ToString().IndexOf(",") >= 0) {
                    sbRow.Append("\"");
                    sbRow.Append(arrValues[i].ToString().Replace("\"", "\"\""));
                    sbRow.Append("\"");
                    sbRow.Append(",");
                } else {
                    sbRow.Append(arrValues[i].ToString());
                    sbRow.Append(",");
                }
            }
            // Drops the row's trailing comma and then empties the shared row builder so the next
            // row starts clean.
            sbRows.Append(sbRow.ToString().Substring(0, sbRow.Length - 1) + Environment.NewLine);
            sbRow.Remove(0, sbRow.Length);
        }
        // The header line always ends with a newline. A table with no rows gives the header line
        // alone.
        sbHeader.Append(Environment.NewLine);
        return sbHeader.Append(sbRows.ToString());
    }
    
    /// <summary>
    /// Applies the formats in the order Date, Time, then Date&amp;Time, and stops at the first type
    /// that fails, returning its name ("DateTime" for Date&amp;Time). Otherwise it returns
    /// "Success". Values changed before a failure stay changed, because the rows are edited in
    /// place.
    /// </summary>
    private string ChangeDateTimeFormats() {
        if (!ApplyCustomFormat("Date", "DateFormat")) {
            return "Date";
        }
        if (!ApplyCustomFormat("Time", "TimeFormat")) {
            return "Time";
        }
        if (!ApplyCustomFormat("Date&Time", "DateTimeFormat")) {
            return "DateTime";
        }
        return "Success";
    }
    
    /// <summary>
    /// Rewrites every value of the fields of one type using the matching format column from format
    /// row 0. It returns true with nothing changed when the field table has no rows or there is no
    /// format row. Any failure returns false at once: a value that does not parse, or a configured
    /// field name that is not a column. Rows already converted keep their new text.
    /// </summary>
    private bool ApplyCustomFormat(string strFieldType, string strFormatColumn) {
        // The filter stays set on the table's default view, and ToTable below copies only the rows
        // that match this field type.
        dsCustomFields.Tables[0].DefaultView.RowFilter = "FieldType='" + strFieldType + "'";
        if (dsCustomFields.Tables[0].DefaultView.Table.Rows.Count == 0 || dsCustomFormat.Tables.Count == 0 || dsCustomFormat.Tables[0].Rows.Count == 0) {
            return true;
        }
        string strFormat = dsCustomFormat.Tables[0].Rows[0][strFormatColumn].ToString();
        foreach (DataRow drField in dsCustomFields.Tables[0].DefaultView.ToTable().Rows) {
            foreach (DataRow drData in dsPayrollProcess.Tables[0].Rows) {
                try {
                    string strFieldName = drField["FieldName"].ToString();
                    string strValue = drData[strFieldName].ToString();
                    if (strValue != string.Empty) {
                        // The value is parsed with the current thread culture and written back as
                        // text in the configured format, so the column must accept a string.
                        drData[strFieldName] = DateTime.Parse(strValue).ToString(strFormat);
                    }
                } catch (Exception) {
                    return false;
                }
            }
        }
        return true;
    }
    
    /// <summary>
    /// Fills the left list with fields to choose from. Custom field names for "All" at the current
    /// data type and company come first, shown by column_name and valued by FieldName. When none
    /// are configured, it falls back to the payroll field names, using FieldName as both text and
    /// value. The company value must convert to Int16.
    /// </summary>
    private void FillFieldListBox() {
        DataSet dsFields = objExportData.GetCustomFieldNamesForExportData("All", rblMonthDateWise.SelectedValue, Convert.ToInt16(ddlCompany.SelectedValue));
        if (dsFields != null) {
            if (dsFields.Tables[0].Rows.Count == 0) {
                // Unlike the first lookup, this fallback result is not checked for null before its
                // table is read.
                dsFields = objMonthClosureEventData.GetPayrollFieldNames(rblMonthDateWise.SelectedValue, Convert.ToInt16(ddlCompany.SelectedValue));
                if (dsFields.Tables[0].Rows.Count > 0) {
                    lst_PayrollFieldList.DataSource = dsFields;
                    lst_PayrollFieldList.DataTextField = "FieldName";
                    lst_PayrollFieldList.DataValueField = "FieldName";
                    lst_PayrollFieldList.DataBind();
                }
            } else {
                lst_PayrollFieldList.DataSource = dsFields;
                lst_PayrollFieldList.DataTextField = "column_name";
                lst_PayrollFieldList.DataValueField = "FieldName";
                lst_PayrollFieldList.DataBind();
            }
            foreach (ListItem item in lst_PayrollFieldList.Items) {
                item.Attributes.Add("title", item.Text);
            }
        }
    }
    
    /// <summary>
    /// Builds CSV as plain strings with no quoting and appends strReason as an extra last value on
    /// every row. Values 1 and A with reason R give "1,A,R". The optional header lists only the
    /// table's own columns, so it has one field fewer than each row.
    /// </summary>
    public string Export(DataSet ds, bool exportcolumnheadings, string month, int year, string strReason) {
        string strHeader = "";
        string strRows = "";
        string strRow = "";
        if (exportcolumnheadings) {
            foreach (DataColumn dc in ds.Tables[0].Columns) {
                strHeader = strHeader + dc.ColumnName + ",";
            }
            strHeader = strHeader.Substring(0, strHeader.Length - 1);
        }
        foreach (DataRow dr in ds.Tables[0].Rows) {
            object[] arrValues = dr.ItemArray;
            for (int i = 0; i < arrValues.Length; i++) {
                strRow = strRow + arrValues[i].ToString() + ",";
            }
            strRow = strRow + strReason + ",";
            // The trailing comma is removed after the reason is added, so the reason ends the
            // line.
            strRows = strRows + strRow.Substring(0, strRow.Length - 1) + Environment.NewLine;
            strRow = "";
        }
        if (exportcolumnheadings) {
            return strHeader + Environment.NewLine + strRows;
        }
        return strRows;
    }
    
    /// <summary>
    /// Sets every caption from the resource manager in the given culture. It indexes rbOption items
    /// 0 to 2, rblMonthDateWise items 0 and 1, and item 0 of both drop-downs, so those items must
    /// already exist on every request.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci) {
        lblHeader_ExportData.Text = rm.GetString("SystemSettings_Exportdata", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lbl_FieldList.Text = rm.GetString("ExportData_FieldList", ci);
        lbl_SelectedFieldList.Text = rm.GetString("ExportData_SelectedFieldList", ci);
        btn_Export.Text = rm.GetString("btn_Export", ci);
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        lblDuration.Text = rm.GetString("Report_Duration", ci);
        rbOption.Items[0].Text = rm.GetString("ExportData_All", ci);
        rbOption.Items[1].Text = rm.GetString("ExportData_OTData", ci);
        rbOption.Items[2].Text = rm.GetString("Dashboard_AttData", ci);
        RequiredFieldValidator8.ErrorMessage = rm.GetString("Alert_SelectDuration", ci);
        RequiredFieldValidator2.ErrorMessage = rm.GetString("Alert_Select_Company", ci);
        ddlCompany.Items[0].Text = rm.GetString("Select", ci);
        ddlDuration.Items[0].Text = rm.GetString("Select", ci);
        rbExportToXLS.Text = rm.GetString("Caption_ExportToXLS", ci);
        rbExportToCSV.Text = rm.GetString("Caption_ExportToCSV", ci);
        rbExportToXML.Text = rm.GetString("Caption_ExportToXML", ci);
        lblConfiguration.Text = rm.GetString("Caption_Configuration", ci);
        lnkCustomFields.Text = rm.GetString("Caption_CustomFields", ci);
        rblMonthDateWise.Items[0].Text = rm.GetString("Caption_SummarizedData", ci);
        rblMonthDateWise.Items[1].Text = rm.GetString("Caption_DailyData", ci);
        lblDataType.Text = rm.GetString("Caption_DataType", ci);
        lblOption.Text = rm.GetString("Option", ci);
    }
    
    /// <summary>
    /// Builds the right-hand field list for the chosen option. Option 0 lets the user move fields
    /// from the full list. Options 1 (OT) and 2 (Attendance) show a fixed list and force summarized
    /// data. Option 3 (Leave) allows both data types, with fields that depend on the type.
    /// </summary>
    protected void BindFields() {
        // With no company chosen it shows an alert and leaves both lists unchanged.
        if (ddlCompany.SelectedValue == "-Select-") {
            RegisterAlertScript("Select Company", "Select Company");
            return;
        }
        // The selected list is rebuilt from scratch each time. For option 0 the user's picks reach
        // the export only through hdn_SelectedFieldNames.
        lst_PayrollSelectedFieldList.Items.Clear();
        if (rbOption.SelectedIndex == 0) {
            rblMonthDateWise.Items[1].Enabled = true;
            FillFieldListBox();
            btn_Add.Enabled = true;
            btn_AddAll.Enabled = true;
            btn_Remove.Enabled = true;
            btn_RemoveAll.Enabled = true;
        } else if (rbOption.SelectedIndex == 1) {
            lst_PayrollFieldList.Items.Clear();
            // The daily item is disabled and summarized is forced, because only summarized data is
            // offered for OT and attendance.
            rblMonthDateWise.Items[1].Enabled = false;
            rblMonthDateWise.SelectedIndex = 0;
            DisableMoveButtons();
            BindSelectedFieldList("OT", new string[] { "employee_code", "pay_month", "pay_year", "ot_type", "ot_hours" });
        } else if (rbOption.SelectedIndex == 2) {
            lst_PayrollFieldList.Items.Clear();
            rblMonthDateWise.Items[1].Enabled = false;
            rblMonthDateWise.SelectedIndex = 0;
            DisableMoveButtons();
            BindSelectedFieldList("Attendance", new string[] { "employee_code", "pay_month", "pay_year", "attn_code", "no_of_days" });
        } else if (rbOption.SelectedIndex == 3) {
            lst_PayrollFieldList.Items.Clear();
            rblMonthDateWise.Items[1].Enabled = true;
            DisableMoveButtons();
            if (rblMonthDateWise.SelectedIndex == 0) {
                BindSelectedFieldList("Leave", new string[] { "Employee_Code_Id", "NoOfDays" });
            } else {
                BindSelectedFieldList("Leave", new string[] { "Employee_Code_Id", "Leave_FromDate", "Leave_Todate", "LeaveType", "NoOfDays", "TransactionType" });
            }
        }
    }
    
    /// <summary>
    /// Turns off the four transfer buttons used when the selected list is fixed.
    /// </summary>
    private void DisableMoveButtons() {
        btn_Add.Enabled = false;
        btn_AddAll.Enabled = false;
        btn_Remove.Enabled = false;
        btn_RemoveAll.Enabled = false;
    }
    
    /// <summary>
    /// Configured custom fields for the export type, data type and company take precedence. The
    /// default names are used only when none are configured, and each default item gets the same
    /// text and value.
    /// </summary>
    private void BindSelectedFieldList(string strExportType, string[] arrDefaultFields) {
        DataSet dsFields = objExportData.GetCustomFieldNamesForExportData(strExportType, rblMonthDateWise.SelectedValue, Convert.ToInt16(ddlCompany.SelectedValue));
        if (dsFields != null && dsFields.Tables[0].Rows.Count > 0) {
            lst_PayrollSelectedFieldList.DataSource = dsFields;
            lst_PayrollSelectedFieldList.DataTextField = "column_name";
            lst_PayrollSelectedFieldList.DataValueField = "FieldName";
            lst_PayrollSelectedFieldList.DataBind();
        } else {
            lst_PayrollSelectedFieldList.Items.Clear();
            foreach (string strField in arrDefaultFields) {
                lst_PayrollSelectedFieldList.Items.Add(strField);
            }
        }
        foreach (ListItem item in lst_PayrollSelectedFieldList.Items) {
            item.Attributes.Add("title", item.Text);
        }
    }
    
    /// <summary>
    /// Wraps a table in HTML with spreadsheet namespaces and a single worksheet named after the
    /// table. It writes one header row of column names and then one row per data row. Cell values
    /// are inserted as their string form with no encoding.
    /// </summary>
    public string DataTable2ExcelString(DataTable dt) {
        StringBuilder sbHeader = new StringBuilder();
        sbHeader.Append("<html xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\" ");
        sbHeader.Append("xmlns=\"http://www.w3.org/TR/REC-html40\"><head><meta http-equiv=Content-Type content=\"text/html; charset=windows-1252\">");
        sbHeader.Append("<meta name=ProgId content=Excel.Sheet><meta name=Generator content=\"Microsoft Excel 9\"><!--[if gte mso 9]>");
        sbHeader.Append("<xml><x:ExcelWorkbook><x:ExcelWorksheets><x:ExcelWorksheet><x:Name>" + dt.TableName + "</x:Name><x:WorksheetOptions>");
        sbHeader.Append("<x:Selected/><x:ProtectContents>False</x:ProtectContents><x:ProtectObjects>False</x:ProtectObjects>");
        sbHeader.Append("<x:ProtectScenarios>False</x:ProtectScenarios></x:WorksheetOptions></x:ExcelWorksheet></x:ExcelWorksheets>");
        sbHeader.Append("<x:ProtectStructure>False</x:ProtectStructure><x:ProtectWindows>False</x:ProtectWindows></x:ExcelWorkbook></xml>");
        sbHeader.Append("<![endif]--></head><body><table>");
        string strFooter = "</table></body></html>";
        StringBuilder sbBody = new StringBuilder();
        sbBody.Append("<tr>");
        for (int i = 0; i < dt.Columns.Count; i++) {
            sbBody.Append("<td>" + dt.Columns[i].ColumnName + "</td>");
        }
        sbBody.Append("</tr>");
        for (int intRow = 0; intRow < dt.Rows.Count; intRow++) {
            sbBody.Append("<tr>");
            for (int intCol = 0; intCol < dt.Columns.Count; intCol++) {
                sbBody.Append("<td>" + dt.Rows[intRow][intCol] + "</td>");
            }
            sbBody.Append("</tr>");
        }
        return sbHeader.ToString() + sbBody.ToString() + strFooter;
    }
    
    /// <summary>
    /// Asks for add rights with code 66 for the session's user group; an empty result redirects to
    /// the landing page.
    /// </summary>
    private void UserRights() {
        ds_Checkuser = objCheckUser.checkRights(66, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0) {
            // Response.Redirect with one argument ends the response, so the rest of the page does
            // not run.
            Response.Redirect("SystemLandingPage.aspx");
        }
    }
    
    /// <summary>
    /// Re-adds tooltips after all binding for the request is done, as described where it is
    /// attached in Page_Load.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e) {
        foreach (ListItem item in lst_PayrollFieldList.Items) {
            item.Attributes.Add("title", item.Text);
        }
    }
    
    /// <summary>
    /// Runs after Page_Load has already rebuilt the field lists for the new company. It clears the
    /// client's field selection so fields picked for the old company are not exported.
    /// </summary>
    protected void ddlCompany_SelectedIndexChanged(object sender, EventArgs e) {
        hdn_SelectedFieldNames.Value = string.Empty;
        if (ddlCompany.SelectedValue != "-Select-") {
            // A real company loads its durations and returns. The placeholder path below resets
            // the duration list and empties both field lists.
            int intCompanyId = Convert.ToInt32(ddlCompany.SelectedValue);
            filldurationDetails(intCompanyId);
            return;
        }
        ddlDuration.DataSource = "";
        ddlDuration.DataBind();
        ddlDuration.Items.Insert(0, "-Select-");
        lst_PayrollFieldList.Items.Clear();
        lst_PayrollSelectedFieldList.Items.Clear();
    }
    
    /// <summary>
    /// Page_Load has already bound for the new option. Binding again and then queuing
    /// FillHiddenField lets the client refill the hidden field list from the selected list.
    /// </summary>
    protected void rbOption_SelectedIndexChanged(object sender, EventArgs e) {
        hdnSelectedOption.Value = rbOption.SelectedValue;
        BindFields();
        RegisterFillHiddenFieldScript();
    }
    
    /// <summary>
    /// Clearing the saved selection forces fields to be chosen again for the new data type.
    /// </summary>
    protected void rblMonthDateWise_SelectedIndexChanged(object sender, EventArgs e) {
        hdnSelectedDataType.Value = rblMonthDateWise.SelectedValue;
        hdn_SelectedFieldNames.Value = string.Empty;
        // Only the leave-summarized case is rebound here. The other cases were already bound by
        // BindFields during Page_Load.
        if (rbOption.SelectedIndex == 3 && rblMonthDateWise.SelectedIndex == 0) {
            BindSelectedFieldList("Leave", new string[] { "Employee_Code_Id", "NoOfDays" });
        }
        RegisterFillHiddenFieldScript();
    }
    
    /// <summary>
    /// Queues the client function FillHiddenField under a fixed key, so it is registered at most
    /// once per response.
    /// </summary>
    private void RegisterFillHiddenFieldScript() {
        string strScript = "<script language='javascript'>";
        strScript += "FillHiddenField();";
        strScript += " </script>";
        Page.RegisterStartupScript("FillHiddenField", strScript);
    }
    
    /// <summary>
    /// Encodes the message before putting it in the alert literal, so quotes or line breaks in text
    /// such as exception messages do not break the script. A second call with the same key in one
    /// response is ignored by RegisterStartupScript.
    /// </summary>
    private void RegisterAlertScript(string strKey, string strMessage) {
        string strScript = "<script language='javascript'>";
        strScript += "alert('" + HttpUtility.JavaScriptStringEncode(strMessage) + "');";
        strScript += " </script>";
        Page.RegisterStartupScript(strKey, strScript);
    }
    
    /// <summary>
    /// Exports the chosen option for the selected duration. It assumes a real duration is selected,
    /// because the value goes straight to Convert.ToInt32. Leave exports show their own empty-data
    /// alerts; the other options fall through to the generic "no record" alert.
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e) {
        int intMonthClosureId = Convert.ToInt32(ddlDuration.SelectedValue);
        DataTable dtMonthClosure = objMonthClosureEventData.SelectMonthCloseDetailsByIDview(intMonthClosureId).Tables[0];
        // The timestamp is the day, month and year with dashes removed, then the 12-hour time with
        // ":" and the space replaced. At 9:05 PM the time part is "09_05PM". The month
        // abbreviation follows the current culture.
        string strTimeStamp = "_" + DateTime.Now.ToString("dd-MMM-yyyy").Replace("-", "") + "_" + DateTime.Now.ToString("hh:mm tt").Replace(":", "_").Replace(" ", "");
        if (dtMonthClosure.Rows.Count > 0) {
            if (dtMonthClosure.Rows[0]["MonthClosure_Month"] != DBNull.Value) {
                strMonthName = dtMonthClosure.Rows[0]["MonthClosure_Month"].ToString();
            }
            if (dtMonthClosure.Rows[0]["MonthClosure_Year"] != DBNull.Value) {
                intYear = Convert.ToInt32(dtMonthClosure.Rows[0]["MonthClosure_Year"].ToString());
            }
            if (dtMonthClosure.Rows[0]["MonthClosure_StartDate"] != DBNull.Value) {
                // The period's month number as text, taken from its start date; for example month
                // 3 gives "3".
                strMonthValue = Convert.ToDateTime(dtMonthClosure.Rows[0]["MonthClosure_StartDate"].ToString()).Month.ToString();
            }
        }
        bool blnDataFound = false;
        if (rbOption.SelectedIndex == 0) {
            // Payroll needs at least one field chosen on the client; otherwise a message is shown
            // and nothing is queried.
            if (hdn_SelectedFieldNames.Value == "") {
                base.Message(rm.GetString("Alert_SelectFieldsfromthefieldlist", ci));
                return;
            }
            Rpt_Common objRptCommon = new Rpt_Common();
            string strNodes = objRptCommon.getNodes(Convert.ToInt16(ddlCompany.SelectedValue), Convert.ToString(Session["LevelRights"]));
            dsPayrollProcess = objMonthClosureEventData.Payroll(hdn_SelectedFieldNames.Value, strMonthName, intYear, Convert.ToInt16(ddlCompany.SelectedValue), strNodes, strMonthValue, intMonthClosureId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(ddlCompany.SelectedValue), rblMonthDateWise.SelectedValue);
            // Data counts as found only when table 0 has rows. Custom settings are applied before
            // writing so the file shows formatted values and renamed columns.
            if (dsPayrollProcess.Tables.Count > 0 && dsPayrollProcess.Tables[0].Rows.Count > 0) {
                blnDataFound = true;
                ApplyCustomSettings("All");
                ExportProcessedData("_Payroll_", strTimeStamp, false);
            }
        } else if (rbOption.SelectedIndex == 1) {
            Rpt_Common objRptCommon = new Rpt_Common();
            string strNodes = objRptCommon.getNodes(Convert.ToInt16(ddlCompany.SelectedValue), Convert.ToString(Session["LevelRights"]));
            dsPayrollProcess = objMonthClosureEventData.PayrollByOverTime(hdn_SelectedFieldNames.Value, strMonthName, intYear, Convert.ToInt16(ddlCompany.SelectedValue), strNodes, strMonthValue, intMonthClosureId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(ddlCompany.SelectedValue));
            if (dsPayrollProcess.Tables.Count > 0 && dsPayrollProcess.Tables[0].Rows.Count > 0) {
                blnDataFound = true;
                ApplyCustomSettings("OT");
                ExportProcessedData("_OT_", strTimeStamp, false);
            }
        } else if (rbOption.SelectedIndex == 2) {
            Rpt_Common objRptCommon = new Rpt_Common();
            string strNodes = objRptCommon.getNodes(Convert.ToInt16(ddlCompany.SelectedValue), Convert.ToString(Session["LevelRights"]));
            dsPayrollProcess = objMonthClosureEventData.PayrollByAttandance(hdn_SelectedFieldNames.Value, strMonthName, intYear, Convert.ToInt16(ddlCompany.SelectedValue), strNodes, strMonthValue, intMonthClosureId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(ddlCompany.SelectedValue));
            if (dsPayrollProcess.Tables.Count > 0 && dsPayrollProcess.Tables[0].Rows.Count > 0) {
                blnDataFound = true;
                ApplyCustomSettings("Attendance");
                ExportProcessedData("_Attendance_", strTimeStamp, false);
            }
        } else if (rbOption.SelectedIndex == 3) {
            Rpt_Common objRptCommon = new Rpt_Common();
            objRptCommon.getNodes(Convert.ToInt16(ddlCompany.SelectedValue), Convert.ToString(Session["LevelRights"]));
            // "S" requests summarized leave data and "D" daily data. The FTP choice goes to the
            // query as "1" or "0".
            string strSummaryType = rblMonthDateWise.SelectedIndex == 0 ? "S" : "D";
            string strFTPUpload = rbFTPYes.Checked ? "1" : "0";
            dsPayrollProcess = objMonthClosureEventData.PayrollByLeave(hdn_SelectedFieldNames.Value, intMonthClosureId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(ddlCompany.SelectedValue), strSummaryType, strFTPUpload);
            if (dsPayrollProcess.Tables.Count > 0) {
                if (dsPayrollProcess.Tables[0].Rows.Count > 0) {
                    blnDataFound = true;
                    ApplyCustomSettings("Leave");
                    // Upload flags are written back only for daily leave data.
                    ExportProcessedData("_Leave_", strTimeStamp, strSummaryType == "D");
                } else {
                    string strAlert;
                    // When no rows came back, a non-empty table 1 chooses the "no new / updated"
                    // text. Returning here keeps the generic alert below from also showing.
                    if (dsPayrollProcess.Tables[1].Rows.Count > 0) {
                        strAlert = "alert('No New / Updated leave data found for this duration')";
                    } else {
                        strAlert = "alert('No leave data found for this duration')";
                    }
                    Page.ClientScript.RegisterStartupScript(GetType(), "Alert", strAlert, true);
                    return;
                }
            }
        }
        // Reached with no data, including a leave result with no tables. A successful browser
        // download never gets here, because Response.End stops the request.
        if (!blnDataFound) {
            string strAlert = "alert('" + rm.GetString("Alert_NoProcessrecordfoundforthisduration", ci) + "')";
            Page.ClientScript.RegisterStartupScript(GetType(), "Alert", strAlert, true);
        }
    }
    
    /// <summary>
    /// Loads the format and field settings for the export type and data type. Date and time formats
    /// are applied first, while columns still have their original names, because ApplyCustomFormat
    /// looks columns up by FieldName. Each column is then renamed to its non-empty user-defined
    /// name: emp_code mapped to EmployeeNo becomes EmployeeNo, while an empty mapping keeps
    /// emp_code.
    /// </summary>
    private void ApplyCustomSettings(string strExportType) {
        dsCustomFormat = objExportData.GetCustomFormatsForExportData(strExportType, rblMonthDateWise.SelectedValue, Convert.ToInt16(ddlCompany.SelectedValue));
        dsCustomFields = objExportData.GetCustomFieldNamesForExportData(strExportType, rblMonthDateWise.SelectedValue, Convert.ToInt16(ddlCompany.SelectedValue));
        ChangeDateTimeFormats();
        if (dsCustomFields.Tables.Count > 0 && dsCustomFields.Tables[0].Rows.Count > 0) {
            Hashtable htFieldNames = new Hashtable();
            foreach (DataRow dr in dsCustomFields.Tables[0].Rows) {
                // Hashtable.Add throws if two configured rows share the same FieldName.
                htFieldNames.Add(dr["FieldName"], dr["UserDefinedFieldName"]);
            }
            foreach (DataColumn dc in dsPayrollProcess.Tables[0].Columns) {
                if (htFieldNames.Contains(dc.ColumnName) && htFieldNames[dc.ColumnName].ToString() != string.Empty) {
                    dc.ColumnName = htFieldNames[dc.ColumnName].ToString();
                }
            }
        }
    }
    
    /// <summary>
    /// Overrides the data set name and the table name from format row 0 when they are non-empty.
    /// When table 0 is written with WriteXml, they become the root element and the element for each
    /// row.
    /// </summary>
    private void ApplyXmlTags() {
        if (dsCustomFormat.Tables.Count > 0 && dsCustomFormat.Tables[0].Rows.Count > 0) {
            if (dsCustomFormat.Tables[0].Rows[0]["XML_RootTag"].ToString() != string.Empty) {
                dsPayrollProcess.DataSetName = dsCustomFormat.Tables[0].Rows[0]["XML_RootTag"].ToString();
            }
            if (dsCustomFormat.Tables[0].Rows[0]["XML_FirstChildTag"].ToString() != string.Empty) {
                dsPayrollProcess.Tables[0].TableName = dsCustomFormat.Tables[0].Rows[0]["XML_FirstChildTag"].ToString();
            }
        }
    }
    
    /// <summary>
    /// Builds an HTML spreadsheet of dsPayrollProcess table 0 with UTF-8 charset, a landscape page
    /// style and line breaks kept inside cells. After each data row it opens a new row. With two
    /// data rows the body is header, row 1, row 2, then one empty row closed by the final tag.
    /// </summary>
    private string GetExcelContent() {
        StringBuilder sbExcel = new StringBuilder();
        sbExcel.Append("<HTML xmlns:x='urn:schemas-microsoft-com:office:excel'>");
        sbExcel.Append("<HEAD><meta charset='utf-8'><style type=\"text/css\">  <!--table");
        sbExcel.Append("  @page {mso-header-data:'&CMultiplication Table\\000ADate\\: &D\\000APage &P';mso-page-orientation:landscape;}");
        sbExcel.Append("br{mso-data-placement:same-cell;}");
        sbExcel.Append("--></style>");
        sbExcel.Append("<!--[if gte mso 9]><xml><x:ExcelWorkbook><x:ExcelWorksheets><x:ExcelWorksheet>");
        sbExcel.Append("<x:Name>Sheet1</x:Name><x:WorksheetOptions><x:Print><x:ValidPrinterInfo/>");
        sbExcel.Append("</x:Print></x:WorksheetOptions></x:ExcelWorksheet></x:ExcelWorksheets></x:ExcelWorkbook>");
        sbExcel.Append("</xml><![endif]--></HEAD><body><table><tr>");
        foreach (DataColumn dc in dsPayrollProcess.Tables[0].Columns) {
            sbExcel.Append("<td>" + dc.ColumnName + "</td>");
        }
        sbExcel.Append("</tr><tr>");
        foreach (DataRow dr in dsPayrollProcess.Tables[0].Rows) {
            for (int i = 0; i < dsPayrollProcess.Tables[0].Columns.Count; i++) {
                sbExcel.Append("<td>" + dr[i].ToString() + "</td>");
            }
            sbExcel.Append("</tr><tr>");
        }
        sbExcel.Append("</tr></BODY></HTML>");
        return sbExcel.ToString();
    }
    
    /// <summary>
    /// Picks the extension from the checked format; with none checked it returns without writing
    /// anything. The name is company text + data type + month + "_" + year + timestamp + extension,
    /// for example {company}_OT_{month}_{year}_{stamp}.csv, under the Download folder.
    /// </summary>
    private void ExportProcessedData(string strDataType, string strTimeStamp, bool blnUpdateUploadFlag) {
        string strExtension;
        if (rbExportToXLS.Checked) {
            strExtension = ".xls";
        } else if (rbExportToCSV.Checked) {
            strExtension = ".csv";
        } else if (rbExportToXML.Checked) {
            strExtension = ".xml";
        } else {
            return;
        }
        string strFileName = ddlCompany.SelectedItem.Text + strDataType + strMonthName + "_" + intYear.ToString() + strTimeStamp + strExtension;
        string strVirtualPath = "~/System Settings/Download/" + strFileName;
        
        if (rbExportToXLS.Checked) {
            // With no FTP, the spreadsheet is sent as an attachment and Response.End stops the
            // request, so no file is written to disk.
            if (rbFTPNo.Checked) {
                dsPayrollProcess.Tables[0].TableName = "Sheet 1";
                Response.ClearContent();
                Response.AddHeader("content-disposition", "attachment; filename=" + strFileName);
                Response.ContentType = "application/vnd.ms-excel";
                Response.Write(GetExcelContent());
                Response.End();
                return;
            }
            // For FTP, the Download folder is emptied and the file is written there, to be
            // uploaded below.
            DeleteExistingFiles(Server.MapPath("~\\System Settings\\Download"));
            StreamWriter swExcel = new StreamWriter(Server.MapPath(strVirtualPath), false);
            swExcel.Write(GetExcelContent());
            swExcel.Close();
        } else if (rbExportToCSV.Checked) {
            // The CSV text is built once and then either sent as UTF-8 bytes or written to the
            // Download file.
            StringBuilder sbCsv = Export(dsPayrollProcess);
            if (rbFTPNo.Checked) {
                byte[] arrBytes = Encoding.UTF8.GetBytes(sbCsv.ToString());
                Response.Clear();
                Response.AddHeader("Content-Type", "application/Excel");
                Response.AddHeader("Content-Disposition", "attachment; filename=" + strFileName);
                Response.BinaryWrite(arrBytes);
                Response.End();
                return;
            }
            DeleteExistingFiles(Server.MapPath("~\\System Settings\\Download"));
            StreamWriter swCsv = new StreamWriter(Server.MapPath(strVirtualPath), false);
            swCsv.Write(sbCsv.ToString());
            swCsv.Close();
        } else {
            // XML is always written to disk first, even for a browser download, after the custom
            // root and row tags are applied. The download path then serves that file and ends the
            // request.
            ApplyXmlTags();
            DeleteExistingFiles(Server.MapPath("~\\System Settings\\Download"));
            dsPayrollProcess.Tables[0].WriteXml(Server.MapPath(strVirtualPath));
            if (rbFTPNo.Checked) {
                Response.ContentType = "text/xml";
                string strFilePath = Server.MapPath(strVirtualPath);
                Response.AddHeader("content-disposition", "attachment; filename=" + strFileName);
                Response.WriteFile(strFilePath);
                Response.Flush();
                Response.End();
                return;
            }
        }
        
        // Only the first configuration row is used: Address, UserName, and Password, which is
        // decrypted before use. Any exception from the upload or the flag update is shown as an
        // alert and ends the method before the success message.
        DataSet dsFTPConfiguration = objExportData.SelectFTPConfiguration();
        if (dsFTPConfiguration.Tables[0].Rows.Count > 0) {
            try {
                UploadFile(Server.MapPath(strVirtualPath), dsFTPConfiguration.Tables[0].Rows[0]["Address"].ToString(), dsFTPConfiguration.Tables[0].Rows[0]["UserName"].ToString(), Cryptographys.Cryptography.Decrypt(dsFTPConfiguration.Tables[0].Rows[0]["Password"].ToString(), "Password"));
                // Table 1 of the leave result is serialized to XML and passed to
                // UpdateFlagFTPUpload, and only after the upload has succeeded.
                if (blnUpdateUploadFlag) {
                    StringWriter swUploaded = new StringWriter();
                    dsPayrollProcess.Tables[1].WriteXml(swUploaded);
                    objMonthClosureEventData.UpdateFlagFTPUpload(swUploaded.ToString());
                }
            } catch (Exception ex) {
                RegisterAlertScript("FTP configuration", ex.Message);
                return;
            }
            RegisterAlertScript("Uploaded sucessfully", strFileName + " : Uploaded sucessfully");
        } else {
            RegisterAlertScript("FTP configuration", "Please fill the FTP configuration");
        }
    }
}
