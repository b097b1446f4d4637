/*
 * Lets a user with add rights download a CSV template, upload a filled-in CSV of employee
 * auto-shift assignments, and shows the outcome. Page_Load loads localized strings, checks rights
 * and reads session values on every request. The upload handler saves the file under the Uploads
 * folder, and ImportShiftData parses it into a DataSet. That DataSet goes to the data layer as
 * XML, whose result decides between a grid of rejected rows and a single alert. The aFile field is
 * shared so the upload handler's finally block can release the stream before deleting the saved
 * file.
 */
using System;
using System.Data;

public class Transactions_TA_UI_Transaction_AutoShiftImport : Base.BasePage, System.Web.SessionState.IRequiresSessionState {
    private System.Resources.ResourceManager rm;
    private System.Globalization.CultureInfo ci;
    /// <summary>
    /// Opened in ImportShiftData and disposed again in btn_Upload_Click's finally, so it must stay
    /// a field rather than a local.
    /// </summary>
    private System.IO.FileStream aFile;
    private int gintUserId;
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private string gstrDateFormat = "dd-MMM-yyyy";
    private string strScript = "";
    private cls_Common objCommon = new cls_Common();
    private char chrImportDelimiter = ',';
    private System.Data.DataSet ds_Checkuser = new System.Data.DataSet();
    /// <summary>
    /// Receives the serialized rows and returns either rejected rows or a status message.
    /// </summary>
    private ShiftAllocationEvendata objShiftApp = new ShiftAllocationEvendata();
    private string gstrUserGroupName = string.Empty;

    protected System.Web.UI.WebControls.Label lbl_ImportEmployeeHeader;
    protected System.Web.UI.WebControls.SiteMapPath site;
    protected System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected System.Web.UI.WebControls.Label lblImportNote;
    protected System.Web.UI.WebControls.Label Label5;
    protected System.Web.UI.WebControls.Label Label7;
    protected System.Web.UI.WebControls.Label Label8;
    protected System.Web.UI.WebControls.Label lbl_ImportFilePath;
    protected System.Web.UI.WebControls.FileUpload fuAutoShift;
    protected System.Web.UI.WebControls.LinkButton btnTemplate;
    protected System.Web.UI.WebControls.LinkButton btn_Upload;
    protected System.Web.UI.WebControls.LinkButton btnClear;
    protected System.Web.UI.WebControls.LinkButton btn_back;
    protected DevExpress.Web.ASPxGridView grvImportDetails;
    protected System.Web.UI.HtmlControls.HtmlGenericControl import3;
    /// <summary>
    /// Runs on every request, postbacks included, so the rights check and resource setup repeat
    /// before any button handler runs.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e) {
        base.Page_Load(sender, e);

        if (IsPostBack == false) {
            base.CheckPages(Convert.ToInt32(0));
            // Uses the same page id 267 that UserRights checks.
            objCommon.menu("ShiftTransaction", "267");
        }

        string str = string.Empty;
        str = Convert.ToString(Session["Session_ActiveLanguage"]);

        // The resource base name comes from the session language, so each later GetString call
        // depends on this line.
        rm = new System.Resources.ResourceManager(str, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        UserRights();
        gintUserId = int.Parse(Session["EmpAutoID"].ToString());
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        grvImportDetails.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
    }

    protected void btnTemplate_Click(object sender, EventArgs e) {
        try {
            // Resolved relative to this page's folder.
            String path = Server.MapPath("Templates/Auto_Shift_Configuration_Import_Template.csv");
            byte[] buff = null;
            buff = System.IO.File.ReadAllBytes(path);
            Response.Clear();
            Response.AddHeader("Content-Type", "application/Excel");
            Response.AddHeader("Content-Disposition", "attachment;filename=Auto_Shift_Configuration_Import_Template.csv");
            Response.BinaryWrite(buff);
            // Ends the response so no page markup follows the file bytes.
            Response.End();
        }
        catch (Exception ex) {
            throw ex;
        }
    }

    protected void btn_Upload_Click(object sender, EventArgs e) {
        try {
            if (fuAutoShift.HasFile) {
                string strFileName = (fuAutoShift.FileName);
                // Keeps only the part after the last backslash, for browsers that send a full
                // client path.
                string FileName = strFileName.Substring(strFileName.LastIndexOf(@"\") + 1);
                string Extension = System.IO.Path.GetExtension(FileName);

                // The comparison is exact and case-sensitive, so a file ending in .CSV takes the
                // not-Excel alert.
                if (Extension == ".csv") {
                    string serverVaribale = GetUploadFilePath(fuAutoShift.FileName);

                    // Length is first read after SaveAs, so the size check below sees the saved
                    // file and not a missing one.
                    System.IO.FileInfo fff = new System.IO.FileInfo(serverVaribale);
                    fuAutoShift.SaveAs(serverVaribale);

                    if (fuAutoShift.PostedFile.ContentLength == fff.Length) {
                        if (Extension == ".csv") {
                            DataSet ds = ImportShiftData(fff);
                            String strScript = "";
                            if (ds != null && ds.Tables.Count > 0) {
                                // An Employee_Id column means the data layer returned the rows it
                                // rejected; any other shape is treated as a one-row status result.
                                if (ds.Tables[0].Columns.Contains("Employee_Id")) {
                                    grvImportDetails.DataSource = ds;
                                    grvImportDetails.DataBind();
                                    strScript = "<script language='javascript'>";
                                    strScript = strScript + "alert('Auto Shift is not imported Successfully. Invalid data found in excel sheet, please correct it first and then import the file.');";
                                    strScript = strScript + "</script>";
                                    Page.RegisterStartupScript("Alert", strScript);
                                }
                                else {
                                    grvImportDetails.DataSource = null;
                                    grvImportDetails.DataBind();
                                    // Success is decided only by whether the returned Message text
                                    // contains "Msg:". An empty result table makes Rows[0] throw,
                                    // which the catch below turns into an alert.
                                    string strAlert = Convert.ToString(ds.Tables[0].Rows[0]["Message"]);
                                    strScript = "<script language='javascript'>";
                                    strScript = strScript + "alert('" + (strAlert.Contains("Msg:") ? "Auto Shift data imported successfully" : "Auto Shift data not imported successfully") + "');";
                                    strScript = strScript + "</script>";
                                    Page.RegisterStartupScript("Alert", strScript);
                                }
                            }
                        }
                    }
                    else {
                        commonAlertMessage(rm.GetString("Alert_ErrorinImportingEmployee", ci));
                    }
                }
                else {
                    commonAlertMessage(rm.GetString("Alert_TheUploadedfileisnotExcelfile", ci));
                }
            }
            else {
                commonAlertMessage(rm.GetString("Alert_Youhavenotspecifiedafile", ci));
            }
        }
        catch (Exception ex) {
            string strError = Convert.ToString(ex.Message);
            // Line breaks are removed so the text stays on one line inside the alert.
            commonAlertMessage(strError.Replace("\r", "").Replace("\n", ""));
        }
        finally {
            try {
                // Disposing first releases the file handle so the delete below can succeed.
                if (aFile != null) aFile.Dispose();
                if (fuAutoShift.HasFile)
                {
                    // Rebuilds the same Uploads path used for saving; any failure here is ignored.
                    String strFilepath = GetUploadFilePath(fuAutoShift.FileName);
                    System.IO.File.Delete(strFilepath);
                }
            }
            catch { }
        }
    }

    /// <summary>
    /// Builds the save path from the bare file name only, so for example "..\x.csv" becomes "x.csv"
    /// inside Uploads. It throws when the name is empty or the resulting path does not sit directly
    /// in the Uploads folder.
    /// </summary>
    private string GetUploadFilePath(string strFileName) {
        string strFolder = System.IO.Path.GetFullPath(Server.MapPath("Uploads")).TrimEnd('\\', '/');
        string strName = System.IO.Path.GetFileName(strFileName ?? string.Empty);
        string strPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(strFolder, strName));
        if (string.IsNullOrEmpty(strName) || !string.Equals(System.IO.Path.GetDirectoryName(strPath), strFolder, StringComparison.OrdinalIgnoreCase)) {
            throw new InvalidOperationException(rm.GetString("Alert_ErrorinImportingEmployee", ci));
        }
        return strPath;
    }

    private void commonAlertMessage(string alertmsg) {
        Message(alertmsg);
    }

    /// <summary>
    /// The header text is fixed English while the other labels come from the session language
    /// resources; the &amp;nbsp; prefixes add spacing before the button icons.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci) {
        lbl_ImportEmployeeHeader.Text = "Import - Auto Shift Configuration";
        btn_Upload.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Upload", ci);
        lbl_ImportFilePath.Text = rm.GetString("SelectFileImport", ci);
        btnTemplate.Text = "&nbsp;&nbsp;" + rm.GetString("strDownloadTemplate", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lblImportNote.Text = rm.GetString("lblChangepassImportant", ci);
        btn_back.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
    }

    /// <summary>
    /// Requires at least one row from the add-privilege check for page 267; otherwise the user is
    /// sent to the landing page.
    /// </summary>
    private void UserRights() {
        ds_Checkuser = objCheckUser.checkRights(267, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0) {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }

    protected void btn_back_Click(object sender, EventArgs e) {
        Response.Redirect("TA_UI_Transaction_AutoShiftConfiguration.aspx");
    }

    /// <summary>
    /// Reads the saved CSV into one DataSet table and returns the data layer's result. It returns
    /// null when the header has the wrong field count. An empty file leaves line null, so Split
    /// throws and the caller shows the exception text.
    /// </summary>
    private DataSet ImportShiftData(System.IO.FileInfo fileInfo) {
        String[] values;
        // Only the count of these names is compared with the header line, not their spelling.
        string[] Employee_Column = new string[] { "EmployeeId", "Employee_Name", "ShiftId1","ShiftId2", "ShiftId3", "ShiftId4", "ShiftId5"};
        char[] separator = new char[] { ',' };
        String line = null;

        DataSet Employee_ds = new DataSet("Dst_ShiftAlloc");
        DataTable dt_Rules = Employee_ds.Tables.Add("Tbl_ShiftAlloc");

        foreach (String strcol in Employee_Column)
        {
            dt_Rules.Columns.Add(strcol);
        }
        // The stream is disposed here only on the two return paths. An exception while reading
        // leaves the file open until the caller's finally disposes it before the delete.
        aFile = new System.IO.FileStream(fileInfo.FullName.ToString(), System.IO.FileMode.Open);
        System.IO.StreamReader sr = new System.IO.StreamReader(aFile);
        line = sr.ReadLine();
        // The header is split on every comma without quote handling, so it must have exactly seven
        // plain fields.
        values = line.Split(separator);

        if (values.Length != dt_Rules.Columns.Count)
        {
            strScript = "";
            strScript = "<script language='javascript'>";
            strScript = strScript + "alert('Import the valid CSV file');";
            strScript = strScript + "</script>";
            Page.RegisterStartupScript("Alert", strScript);
            aFile.Dispose();
            // The caller shows nothing further for a null result, so this alert is the only
            // feedback.
            return null;
        }


        // Data rows start after the header; blank lines are not skipped and still go to the split
        // below.
        line = sr.ReadLine();
        values = null;
        while (line != null)
        {
            // Quoted fields keep their commas. A line with more than seven fields makes Rows.Add
            // throw, while fewer fields leave the trailing columns null.
            values = Transactions_TA_UI_Transaction_ShiftImport.SplitCsvLine(line, separator[0]);
            dt_Rules.Rows.Add(values);
            line = sr.ReadLine();
        }
        System.IO.StringWriter sw = new System.IO.StringWriter();
        // Writes a Dst_ShiftAlloc root with one Tbl_ShiftAlloc element per row; null fields are
        // left out of the XML.
        Employee_ds.WriteXml(sw);
        string result = Convert.ToString(sw);
        aFile.Dispose();
        // Passes the XML together with the session user id and user group name, and hands the
        // returned DataSet to the upload handler.
        return objShiftApp.ImportAutoShiftDetails(result, Convert.ToInt16(Session["EmpAutoID"]),Convert.ToString(Session["UserGroupName"]));
    }


    /// <summary>
    /// Empties the result grid without touching any uploaded file.
    /// </summary>
    protected void btnClear_Click(object sender, EventArgs e) {
        grvImportDetails.DataSource = null;
        grvImportDetails.DataBind();
    } 
}
