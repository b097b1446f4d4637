/*
 * Lets a user download the leave import template and upload a comma-separated file of leave
 * applications, which is checked, turned into XML and handed to
 * LeaveApplicationEventData.ImportLeaveApplication. The upload handler saves the posted file under
 * Uploads, and ImportLeaveData reads it line by line into a seven-column table. The DataSet
 * returned by the data layer decides what the user sees. A first table with an Employee_Id column
 * is shown in the grid as rejected data; otherwise the Message column of the last table's first
 * row picks the success or failure alert. The saved upload is deleted in a finally block whatever
 * the outcome.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using BusinessAccessLayer;
using System.Resources;
using System.Globalization;
using System.IO;
using DevExpress.Web;
using System.Data.SqlClient;


public class Transactions_TA_UI_Transactions_LeaveImport : Base.BasePage
{
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private string gstrDateFormat = "dd-MMM-yyyy";
    
    ResourceManager rm;
    CultureInfo ci;
    private string strScript = "";
    private cls_Common objCommon = new cls_Common();
    private char chrImportDelimiter = ',';

    private DataSet ds_Checkuser = new DataSet();
    private LeaveApplicationEventData objLeaveApp = new LeaveApplicationEventData();
    private string gstrUserGroupName = string.Empty;
    /// <summary>
    /// Stream over the saved upload, opened by ImportLeaveData and disposed on both of its return
    /// paths so the file is released before the upload handler deletes it.
    /// </summary>
    FileStream aFile;
    int gintUserId;

    protected Label lbl_ImportEmployeeHeader;
    protected SiteMapPath site;
    protected Label lbl_IndicatesMandatoryFields;
    protected Label lbl_ImportFilePath;
    protected FileUpload fuleave;
    protected LinkButton btnTemplate;
    protected LinkButton btn_Upload;
    protected LinkButton btnClear;
    protected LinkButton btn_back;
    protected ASPxGridView grvImportDetails;
    protected HtmlGenericControl import3;
    protected Label lblImportNote;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        #region SetSelectedLanguage
        // Code for Setting the Selected Language
        string strAppLanguage = string.Empty;
        // The resource manager and culture are rebuilt on every request, postbacks included,
        // because the upload and alert handlers read rm and ci and page fields do not survive
        // between requests.
        strAppLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strAppLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        #endregion
      
        // Rights, labels and user values are set only on the first load; gintUserId and
        // gstrUserGroupName are lost on postback, which is why ImportLeaveData reads EmpAutoID and
        // UserGroupName from Session itself.
        if (!IsPostBack)
        {
            CheckPages(220);
            objCommon.menu("LeaveTransaction", "22");
            LoadStrings(ci);
            UserRights();
            gintUserId = int.Parse(Session["EmpAutoID"].ToString());

            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
            grvImportDetails.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
            
               
        }

    }

    protected void btnTemplate_Click(object sender, EventArgs e)
    {
        try
        {
            // The template is read from Templates under this page's folder and streamed to the
            // browser as a download attachment; when the file is missing the user gets a message
            // instead.
            string strTemplatePath = Server.MapPath("Templates/LeaveImport.xls");
            if (System.IO.File.Exists(strTemplatePath))
            {
                byte[] b = System.IO.File.ReadAllBytes(strTemplatePath);

                Response.Clear();
                Response.AddHeader("Content-Type", "application/Excel");
                Response.AddHeader("Content-Disposition", "attachment;filename=LeaveImport.csv");
                Response.BinaryWrite(b);
                Response.End();
            }
            else
            {
                Message("Template file is not available in the source file");
                return;
            }

        }


        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    /// <summary>
    /// Validates and imports the uploaded file: no file, a name not ending in .csv, or a size
    /// mismatch after saving each end with a localized alert, and any exception is shown as an
    /// alert with its line breaks removed so it fits in one script string.
    /// </summary>
    protected void btn_Upload_Click(object sender, EventArgs e)
    {
        try
        {
            if (fuleave.HasFile == true)
            {
                string FilePath = fuleave.FileName;
                // Keeps only the part after the last backslash; with no backslash LastIndexOf
                // gives -1 and the whole name is kept, so C:\data\leave.csv and leave.csv both
                // yield .csv. The comparison is exact, so a name ending .CSV is rejected.
                FilePath = FilePath.Substring(FilePath.LastIndexOf("\\") + 1);
                string Extension = Path.GetExtension(FilePath);
                if (Extension == ".csv")
                {
                    string fileLocation = Server.MapPath("Uploads");
                    // FileInfo reads the size on first access, which comes after SaveAs, so the
                    // check below compares the bytes on disk with the bytes posted.
                    FileInfo fiUpload = new FileInfo(fileLocation + "\\" + fuleave.FileName);

                    fuleave.SaveAs(fileLocation + "\\" + fuleave.FileName);

                    if (fuleave.PostedFile.ContentLength == fiUpload.Length)
                    {
                        if (Extension == ".csv")
                        {
                            // ImportLeaveData returns null when the header line does not have
                            // seven fields; it has already registered its own alert, so none of
                            // the branches below adds another.
                            DataSet ds = ImportLeaveData(fiUpload);

                            string strScript = "";

                            if (ds != null)
                            {
                                if (ds.Tables.Count > 0)
                                {
                                    // The data layer signals rejected rows by returning a table
                                    // with an Employee_Id column; those rows are bound to the grid
                                    // so the user can see what to correct before importing again.
                                    if (ds.Tables[0].Columns.Contains("Employee_Id"))
                                    {
                                        grvImportDetails.DataSource = ds;
                                        grvImportDetails.DataBind();

                                        strScript = "<script language='javascript'>";
                                        strScript += "alert('Leave data is not imported Successfully. Invalid data found in excel sheet, please correct it first and then import the file.');";
                                        strScript += "</script>";
                                        Page.RegisterStartupScript("Alert", strScript);
                                        return;
                                    }
                                    else
                                    {
                                        grvImportDetails.DataSource = null;
                                        grvImportDetails.DataBind();

                                        int Cnt = ds.Tables.Count;
                                        string strMessage = "";
                                        if (Cnt > 0)
                                        {
                                            //The message will be in the last returned table.
                                            strMessage = System.Convert.ToString(ds.Tables[Cnt - 1].Rows[0]["Message"]);

                                            strScript = "<script language='javascript'>";
                                            // Success is decided only by whether the message
                                            // contains the text Msg:; any other text coming back
                                            // from the data layer produces the failure alert.
                                            strScript += "alert('" + (strMessage.Contains("Msg:") == true ? "Leave data imported successfully" : "Leave data not imported successfully") + "');";
                                            strScript += "</script>";
                                            Page.RegisterStartupScript("Alert", strScript);
                                            return;
                                        }
                                        else
                                        {
                                            strScript = "<script language='javascript'>";
                                            strScript += "alert('Leave data imported successfully');";
                                            strScript += "</script>";
                                            Page.RegisterStartupScript("Alert", strScript);
                                            return;
                                        }

                                    }
                                }
                            }
                        }



                    }
                    else
                    {
                        commonAlertMessage(rm.GetString("Alert_ErrorinImportingEmployee", ci));
                        return;
                    }

                }
                else
                {
                    commonAlertMessage(rm.GetString("Alert_TheUploadedfileisnotExcelfile", ci));
                    return;
                }

            }

            else
            {
                commonAlertMessage(rm.GetString("Alert_Youhavenotspecifiedafile", ci));
                return;
            }


        }
        catch (Exception ex)
        {
            string strErrorMessage = Convert.ToString(ex.Message);
            commonAlertMessage(strErrorMessage.Replace("\r", "").Replace("\n", ""));
        }
        finally
        {
            try
            {
                // Runs on every outcome, exceptions included, so uploads do not accumulate in
                // Uploads; errors while deleting are ignored so they do not replace the alert
                // already chosen.
                if (fuleave.HasFile == true)
                {
                    string strFilePaths = Convert.ToString(Server.MapPath("Uploads")) + "\\" + fuleave.FileName;
                    System.IO.File.Delete(strFilePaths);
                }
            }
            catch
            {
            }

        }

    }

    private void commonAlertMessage(string alertmsg)
    {
        Message(alertmsg);
        return;
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        try
        {
            Response.Redirect("Transactions_TA_UI_Transactions_LeaveApplication.aspx");
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_ImportEmployeeHeader.Text = "Import - Leave Application";
        btn_Upload.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Upload", ci);
        lbl_ImportFilePath.Text = rm.GetString("SelectFileImport", ci);
        btnTemplate.Text = "&nbsp;&nbsp;" + rm.GetString("strDownloadTemplate", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lblImportNote.Text = rm.GetString("lblChangepassImportant", ci);
        btn_back.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
    }

    private void UserRights()
    {
        // When the rights lookup for 22 with the add privilege returns no rows for the user's
        // group, the user is sent to the transaction landing page.
        ds_Checkuser = objCheckUser.checkRights(22, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");

        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }

    protected void btn_back_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Transactions_LeaveApplication.aspx");
    }
    /// <summary>
    /// Builds table dtLeave in DataSet dsLeave, fills it from the file and sends its XML form with
    /// the EmpAutoID and UserGroupName session values to ImportLeaveApplication, returning that
    /// call's result. Only the number of fields on the first line is checked, not their names, and
    /// that line is not imported.
    /// </summary>
    private DataSet ImportLeaveData(System.IO.FileInfo fileInfo)
    {

        char[] fileDelimiter = new char[] { ',' };
        string[] columnHeaders = new string[] { "Sl.no", "Employee_Code_Id", "FromDate", "ToDate", "LeaveType", "NumberOfDays", "Reason" };

        DataSet ds = new DataSet("dsLeave");
        DataTable dt = ds.Tables.Add("dtLeave");
        foreach (string header in columnHeaders)
        {
            dt.Columns.Add(header);
        }
        //Break data into columns

        aFile = new System.IO.FileStream(fileInfo.FullName.ToString(), System.IO.FileMode.Open);

        System.IO.StreamReader reader = new System.IO.StreamReader(aFile);
        string inputLine;
        string[] inputArray;

        //Read from file
        inputLine = reader.ReadLine();
        // Example: the header Sl.no,Employee_Code_Id,FromDate,ToDate,LeaveType,NumberOfDays,Reason
        // splits into seven fields and passes; adding or removing a column gives eight or six and
        // the method returns null.
        inputArray = inputLine.Split(fileDelimiter);

        //Validating if any of the columns is added or deleted in Import file
        if (inputArray.Length != dt.Columns.Count)
        {
            string strScript = "";
            strScript = "<script language='javascript'>";
            strScript += "alert('Import the valid CSV file');";
            strScript += "</script>";
            Page.RegisterStartupScript("Alert", strScript);
            aFile.Dispose();
            return null;
        }

        inputLine = reader.ReadLine();
        inputArray = null;

        while (inputLine != null)
        {
            // Each line is split on every comma, with no quote handling, and added as one row;
            // fewer than seven fields leave the last columns empty, while more than seven make
            // Rows.Add throw, which btn_Upload_Click catches and shows as an alert.
            inputArray = inputLine.Split(fileDelimiter);
            dt.Rows.Add(inputArray);

            inputLine = reader.ReadLine();

        }
        System.IO.StringWriter swLeave = new System.IO.StringWriter();
        // WriteXml produces one dtLeave element per row under dsLeave, each holding one element
        // per column; this string is the only form in which the rows reach the data layer.
        ds.WriteXml(swLeave);
        string strLeaveXml = Convert.ToString(swLeave);
        // Closing the stream before the data-layer call releases the file so the finally block in
        // btn_Upload_Click can delete it.
        aFile.Dispose();
        return objLeaveApp.ImportLeaveApplication(strLeaveXml, Convert.ToInt64(Session["EmpAutoID"]), Convert.ToString(Session["UserGroupName"]));


    }

    protected void btnClear_Click(object sender, EventArgs e)
    {
        // Setting a null source and rebinding empties the grid of rejected rows left from an
        // earlier upload.
        grvImportDetails.DataSource = null;
        grvImportDetails.DataBind();
    }
}
