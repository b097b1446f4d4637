/*
 * Imports employees from an uploaded .csv or .xls file, offers a template download, and lets the
 * user correct rejected rows in a grid and submit them again. Upload saves the file under Uploads,
 * passes it to ImportMasterDataForCSV or ImportMasterDataForXls by extension, and deletes it
 * afterwards. Both readers build a table named TheData and branch on the import type in rblType.
 * Advanced data goes as XML to InsertGridMasterData, after which loadGridData shows what
 * SelectImportErrorData returns. Simple data is checked for required and duplicate values and the
 * licence limit before InsertMasterDataEnterPrise. Grid edits are written back and resubmitted as
 * XML the same way.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.IO;
using Base;
using System.Text;
using System.Resources;
using System.Threading;
using System.Globalization;

public partial class System_Settings_ImportEmployee : BasePage
{
    private ResourceManager rm;
    private CultureInfo ci;
    private string strDateOfBirth;
    /// <summary>
    /// Stream over the uploaded CSV, opened by ImportMasterDataForCSV. Keeping it in a field lets
    /// btn_Upload_Click dispose it in its finally block even when the reader exits early.
    /// </summary>
    private FileStream aFile;
    ImportData ObjImportData = new ImportData();
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// Date format used to convert the date of joining. The methods reassign it: dd-MMM-yyyy for
    /// CSV rows and the template, and for XLS rows a choice based on whether a session MDateFormat
    /// value exists.
    /// </summary>
    private string gstrDateFormat = "dd/MM/yyyy";
    string strDateOfJoining;
    string Afterbirth_Record = "";
  
    /// <summary>
    /// Set to "1" by btnTemplate_Click for an Enterprise session. It decides whether the sample row
    /// gets grade values and which position the fallback hierarchy name is written to.
    /// </summary>
    string isEnterprise = "0";
    private string strScript = "";
    private cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Field separator for CSV lines. It stays ',' unless the ImportDelimiter app setting overrides
    /// it in Page_Load.
    /// </summary>
    private char chrImportDelimiter = ',';
    private cls_master_levels masterLevels = new cls_master_levels();

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        ObjImportData = new ImportData();
        // Paging is off so gvImportMaster.Rows holds every row, which btn_UploadGrid_Click relies
        // on to write back all edits.
        gvImportMaster.AllowPaging = false;

        string strlang = string.Empty;
        strlang = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strlang, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);

        // A missing setting reads as an empty string and keeps ','. Convert.ToChar on a string
        // requires exactly one character, so a longer value throws here.
        if (Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["ImportDelimiter"]) != "")
        {
            chrImportDelimiter = Convert.ToChar(System.Configuration.ConfigurationManager.AppSettings["ImportDelimiter"]);
        }

        // Menu setup, the grid and the licence figures load only on the first request; on
        // postbacks the grid data comes back from ViewState.
        if (!IsPostBack)
        {
            objCommon.menu("EmployeeMaster", "104");

            loadGridData();

            LoadLinceseDetails();
        }
    }

    void UserRights()
    {
        Cls_CheckUser nChkUser = new Cls_CheckUser();
        DataSet dsMenuRights = new DataSet();

        dsMenuRights = nChkUser.checkRights(104, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");

        if (dsMenuRights.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("SystemLandingPage.aspx");
        }
    }

    /// <summary>
    /// Binds the import error rows, read from ViewState when cached and otherwise from
    /// SelectImportErrorData. Only a non-empty result is cached, so an empty one is fetched again
    /// on the next call. Callers clear the cache to force a reload. The delete button shows only
    /// while there are rows, and with no table at all the grid is left as it was.
    /// </summary>
    void loadGridData()
    {
        DataSet dsSelected = new DataSet();
        if (ViewState["ImportMasterData"] != null)
        {
            dsSelected = (DataSet)ViewState["ImportMasterData"];
        }
        else
        {
            dsSelected = ObjImportData.SelectImportErrorData();
        }
        if (dsSelected.Tables.Count > 0)
        {
            if (dsSelected.Tables[0].Rows.Count > 0)
            {
                btnDelete.Visible = true;
                ViewState["ImportMasterData"] = dsSelected;
                gvImportMaster.DataSource = dsSelected;
                gvImportMaster.DataBind();
            }
            else
            {
                btnDelete.Visible = false;
                gvImportMaster.DataSource = dsSelected;
                gvImportMaster.DataBind();
            }
        }
        else
        {
            btnDelete.Visible = false;
        }
    }

    /// <summary>
    /// The empty override skips the framework's check that a control being rendered sits inside a
    /// server form.
    /// </summary>
    public override void VerifyRenderingInServerForm(System.Web.UI.Control control)
    {
    }

    protected void btn_Upload_Click(object sender, EventArgs e)
    {
        try
        {
            if (fp_ImportFilePath.HasFile == true)
            {
                // Existing import data is deleted before the new file is read, whatever the
                // outcome of this upload.
                ObjImportData.deleteImportMasterData();

                string strFilePath = fp_ImportFilePath.FileName;

                // When the browser sends a full client path, only the part after the last
                // backslash is kept, so the file is saved directly under Uploads.
                strFilePath = Path.GetFileName(strFilePath.Substring(strFilePath.LastIndexOf("\\") + 1));

                string ext = Path.GetExtension(strFilePath).ToString();

                // Only an exact, case-sensitive .xls or .csv extension is accepted; anything else
                // gets the import error alert.
                if ((ext == ".xls") || (ext == ".csv"))
                {
                    string path = Server.MapPath("Uploads").ToString();
                    FileInfo fileInfocopy = new FileInfo(path + "\\" + strFilePath);
                    fp_ImportFilePath.SaveAs(path + "\\" + strFilePath);
                    // A saved file whose length differs from the posted content length is not
                    // imported and gets the error alert.
                    if (fp_ImportFilePath.PostedFile.ContentLength == fileInfocopy.Length)
                    {
                        int result = 0;
                        if (ext == ".csv")
                        {
                            result = ImportMasterDataForCSV(fileInfocopy);// Import Master Data for CSV File.
                        }
                        else
                        {
                            result = ImportMasterDataForXls(fileInfocopy);// Import Master Data for Xls File
                        }

                        // Both readers return 1 on success and 0 after they have rejected the
                        // file, usually with their own message first.
                        if (result == 1)
                        {
                            Message(rm.GetString("Alert_FileUploadedandDataareimportedSucessfully", ci).Replace("\r", "").Replace("\n", ""));
                            if (aFile != null)
                            {
                                aFile.Dispose();
                            }
                        }
                        else
                        {
                            Message(rm.GetString("Alert_ErrorinImportingEmployee", ci).Replace("\r", "").Replace("\n", ""));
                            if (aFile != null)
                            {
                                aFile.Dispose();
                            }
                        }
                    }
                    else
                    {
                        Message(rm.GetString("Alert_ErrorinImportingEmployee", ci).Replace("\r", "").Replace("\n", ""));
                        if (aFile != null)
                        {
                            aFile.Dispose();
                        }
                    }
                }
                else
                {
                    Message(rm.GetString("Alert_ErrorinImportingEmployee", ci).Replace("\r", "").Replace("\n", ""));
                    if (aFile != null)
                    {
                        aFile.Dispose();
                    }
                }
            }
            else
            {
                Message(rm.GetString("Alert_Youhavenotspecifiedafile", ci).Replace("\r", "").Replace("\n", ""));
            }
        }
        catch (Exception ex)
        {
            // Any exception from the readers is shown as an alert with its line breaks removed. An
            // example is a CSV header too short for the advanced column loop, or an empty file.
            string strError = Convert.ToString(ex.Message);
            Message(strError.Replace("\r", "").Replace("\n", ""));
        }
        finally
        {
            // The saved path is worked out again and the file deleted whatever the outcome. A
            // failed delete is ignored so it cannot replace the import message.
            try
            {
                if (fp_ImportFilePath.HasFile == true)
                {
                    string strUploadedName = fp_ImportFilePath.FileName;
                    strUploadedName = Path.GetFileName(strUploadedName.Substring(strUploadedName.LastIndexOf("\\") + 1));
                    string path = Convert.ToString(Server.MapPath("Uploads")) + "\\" + strUploadedName;
                    File.Delete(path);
                }
            }
            catch (Exception)
            {

            }

            // Closes the CSV stream if a reader left it open.
            if (aFile != null)
            {
                aFile.Dispose();
            }
        }
    }

    /// <summary>
    /// Builds a sample import file. It reads the .xls template for the chosen type, appends one
    /// column per organisation level, adds a sample row when the template has none, and sends the
    /// result as TimecheckMasterData.csv.
    /// </summary>
    protected void btnTemplate_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet dsLvl = new DataSet();
            levelsEventData objLevels = new levelsEventData();
            dsLvl = objLevels.selectLevels();

            DataSet ds = new DataSet();
            string path = string.Empty;
            Afterbirth_Record = "DateOfBirth_Record";

            // rblType value "1" picks the advanced template, Enterprise or Standard according to
            // the session. Any other value picks the simple template.
            switch (rblType.SelectedValue)
            {
                case "1":
                    if (Convert.ToString(Session["Demo"]) == "Enterprise")
                    {
                        path = Server.MapPath("Uploads/TimecheckMasterDataTemplateEnterPrise.xls");
                        isEnterprise = "1";
                    }
                    else
                    {
                        path = Server.MapPath("Uploads/TimecheckMasterDataTemplateStandard.xls");
                        isEnterprise = "0";
                    }
                    break;
                default:
                    path = Server.MapPath("Uploads/TimecheckMasterDataTemplateSimple.xls");
                    if (Convert.ToString(Session["Demo"]) == "Enterprise")
                    {
                        isEnterprise = "1";
                    }
                    else
                    {
                        isEnterprise = "0";
                    }
                    break;
            }

            FileInfo fileInfo = new FileInfo(path);

            // A missing template stops here with a message, before ReadExcelSheet is called.
            if (!File.Exists(path))
            {
                Message("Template file is not available to download. Please contact stake holders.");
                return;
            }
            
            ds = ObjImportData.ReadExcelSheet(fileInfo);

                // Level columns follow the template columns in level order. The first two are
                // prefixed with '*' like the template's mandatory headers, and
                // ImportMasterDataForXls strips that prefix again.
                if (dsLvl.Tables.Count > 0 && dsLvl.Tables[0].Rows.Count > 0 && ds.Tables.Count > 0)
                {
                    for (int i = 0; i < dsLvl.Tables[0].Rows.Count; i++)
                    {
                        if (i == 0 || i == 1)
                        {
                            ds.Tables[0].Columns.Add("*" + Convert.ToString(dsLvl.Tables[0].Rows[i]["levelName"]));
                        }
                        else
                        {
                            ds.Tables[0].Columns.Add(Convert.ToString(dsLvl.Tables[0].Rows[i]["levelName"]));
                        }
                    }
                }

            gstrDateFormat = "dd-MMM-yyyy";
            Random Rnd = new Random();
            // Random.Next(1, 10000) excludes the upper bound, so the sample employee id and swipe
            // card number are the same value between 1 and 9999.
            int EmployeeId = Rnd.Next(1, 10000);
            if (rblType.SelectedValue == "1")
            {
                // The sample row is added only when the template holds no rows. Every column name
                // assigned here must match a template header exactly, or the assignment throws.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    DataRow dr = ds.Tables[0].NewRow();
                    dr["Sl#No"] = "1";
                    dr["*EmployeeFirstName"] = "Jane";
                    dr["EmployeeMiddleName"] = "Marie";
                    dr["EmployeeLastName"] = "Doe";
                    dr["FatherName"] = "Doe";
                    dr["MotherName"] = "Anna";
                    dr["DateOfBirth"] = DateTime.Parse("1990/06/02").ToString(gstrDateFormat);
                    dr["BloodGroup"] = "B-ve";
                    dr["OfficialMailID"] = "jane@mail.example";
                    dr["ContactAddress"] = "Main Street-Springfield";
                    dr["PermanentAddress"] = "Main Street-Springfield";
                    dr["PhoneNumber"] = "5550100000";
                    dr["MobileNumber"] = "5550100001";
                    dr["*Gender"] = "Female";
                    dr["MaritalStatus"] = "Single";
                    dr["Nationality"] = "Indian";
                    dr["ReligionName"] = "Hindu";
                    dr["PersonalMailID"] = "Jane@mail.example";
                    dr["PassportNo"] = "31195855";
                    dr["PassportExpiryDate"] = DateTime.Parse("2020/09/01").ToString(gstrDateFormat);
                    dr["VisaNo"] = "371449635398431";
                    dr["VisaExpiryDate"] = DateTime.Parse("2020/09/01").ToString(gstrDateFormat);
                    dr["*EmployeeID"] = EmployeeId;
                    dr["*SwipeCardNo"] = EmployeeId;
                    dr["*DateOfJoining"] = DateTime.Parse("2011/03/05").ToString(gstrDateFormat);
                    dr["QualificationonJoiningTime"] = "BE";
                    dr["QualificationDuringEmployement"] = "BE";
                    dr["CompOffEligible"] = 0;
                    dr["OTEligible"] = 0;
                    dr["Hostel"] = 0;
                    dr["*Designation"] = "Developer";
                    if (isEnterprise == "1")
                    {
                        dr["*GradeName"] = "Grade 4";
                        dr["*GradeNo"] = "4";
                    }
                    
                    dr["*EmployeeType"] = "Permanant";
                    dr["*EmployeeCategory"] = "Programmer";
                    dr["BasicSalary"] = "12000";

                    if (Session["UserGroupName"] != null)
                    {
                        // dsLvl is replaced by the organisation levels visible to the session. The
                        // row with ParentId 0 is the top level, and its name fills the first level
                        // column.
                        dsLvl = masterLevels.getOrgLevelUpdated(0, Convert.ToString(Session["LevelRights"]), 0, Convert.ToString(Session["UserGroupName"]));
                        DataTable dtlvl0 = new DataTable();

                        dsLvl.Tables[0].DefaultView.RowFilter = "ParentId = 0";
                        dtlvl0 = dsLvl.Tables[0].DefaultView.ToTable();
                        if(dtlvl0.Rows.Count > 0)
                        {
                            if (Convert.ToString(dtlvl0.Rows[0]["name"]) != string.Empty)
                            {
                                // Level columns are addressed by position. When a top level
                                // exists, its name or a default text goes to index 37. When none
                                // exists, the default text goes to index 39 for Enterprise and 37
                                // otherwise.
                                dr[37] = Convert.ToString(dtlvl0.Rows[0]["name"]);
                            }
                            else
                                dr[37] = "Default First Level Hierarchy";
                        }
                        else if (isEnterprise == "1")
                        {
                            dr[39] = "Default First Level Hierarchy";
                        }
                        else if (isEnterprise == "0")
                        {
                            dr[37] = "Default First Level Hierarchy";
                        }
                    }
                    ds.Tables[0].Rows.Add(dr);
                }
            }

            else
            {

                if (ds.Tables[0].Rows.Count == 0)
                {
                    DataRow dr = ds.Tables[0].NewRow();
                    dr["Sl#No"] = "1";
                    dr["*Emp_FirstName"] = "John";
                    dr["*Card_Number"] = "956";
                    dr["*Employee_ID(LoginID)"] = "956";
                    dr["*DateOfJoining"] = DateTime.Parse("2015/01/01").ToString(gstrDateFormat);
                    dr["*Designation"] = "Developer";
                    if (Session["UserGroupName"] != null)
                    {
                        dsLvl = masterLevels.getOrgLevelUpdated(0, Convert.ToString(Session["LevelRights"]), 0, Convert.ToString(Session["UserGroupName"]));
                        DataTable dtlvl0 = new DataTable();

                        dsLvl.Tables[0].DefaultView.RowFilter = "ParentId = 0";
                        dtlvl0 = dsLvl.Tables[0].DefaultView.ToTable();

                        if (dtlvl0.Rows.Count > 0)
                        {
                            if (Convert.ToString(dtlvl0.Rows[0]["name"]) != string.Empty)
                            {
                                // In the simple template the first level column is index 6, the
                                // same position both readers check as required.
                                dr[6] = Convert.ToString(dtlvl0.Rows[0]["name"]);
                            }
                            else
                                dr[6] = "Default First Level Hierarchy";
                        }
                        else
                            dr[6] = "Default First Level Hierarchy";
                    }

                    ds.Tables[0].Rows.Add(dr);
                }
            }
            // Export produces CSV text, which is sent as UTF-8 bytes with an attachment header.
            // Response.End ends the response so no page markup follows the file.
            string save = Export(ds);
            byte[] bytes = Encoding.UTF8.GetBytes(save);
            Response.Clear();
            Response.AddHeader("Content-Type", "application/Excel");
            Response.AddHeader("Content-Disposition", "attachment;filename=TimecheckMasterData.csv");
            Response.BinaryWrite(bytes);
            Response.End();
        }
        catch (Exception ex)
        {
            // Any failure while reading the template or building the file shows the unable-to-read
            // alert.
            Message(rm.GetString("Alert_UnableToReadFile", ci).Replace("\r", "").Replace("\n", ""));
        }
    }
    /// <summary>
    /// Writes each grid row's edited values back to the import error data, keyed by the row's
    /// lbl_Id. It then reads the whole set again and submits it as XML through
    /// InsertGridMasterData, just as the CSV reader does for advanced imports.
    /// </summary>
    protected void btn_UploadGrid_Click(object sender, EventArgs e)
    {
        try
        {
             foreach (GridViewRow row in gvImportMaster.Rows)
             {
                 Label lbl_Id = (Label)row.FindControl("lbl_Id");   
                 TextBox txt_Emp_FirstName = (TextBox)row.FindControl("txt_Emp_FirstName");    
                 TextBox txt_Emp_MiddleName = (TextBox)row.FindControl("txt_Emp_MiddleName");    
                 TextBox txt_Emp_LastName = (TextBox)row.FindControl("txt_Emp_LastName");    
                 TextBox txt_Father_Name = (TextBox)row.FindControl("txt_Father_Name");    
                 TextBox txt_Mother_Name = (TextBox)row.FindControl("txt_Mother_Name");    
                 TextBox txt_DateOfBirth = (TextBox)row.FindControl("txt_DateOfBirth");    
                 TextBox txt_DateOfBirth_Record = (TextBox)row.FindControl("txt_DateOfBirth_Record");    
                 TextBox txt_Blood_Group = (TextBox)row.FindControl("txt_Blood_Group");    
                 TextBox txt_Email_Id = (TextBox)row.FindControl("txt_Email_Id");    
                 TextBox txt_Contact_Address = (TextBox)row.FindControl("txt_Contact_Address");    
                 TextBox txt_Permanent_Address = (TextBox)row.FindControl("txt_Permanent_Address");    
                 TextBox txt_Phone_Number = (TextBox)row.FindControl("txt_Phone_Number");    
                 TextBox txt_Mobile_Number = (TextBox)row.FindControl("txt_Mobile_Number");    
                 TextBox txt_Gender = (TextBox)row.FindControl("txt_Gender");    
                 TextBox txt_Marital_Status = (TextBox)row.FindControl("txt_Marital_Status");    
                 TextBox txt_Nationality = (TextBox)row.FindControl("txt_Nationality");    
                 TextBox txt_Religion = (TextBox)row.FindControl("txt_Religion");    
                 TextBox txt_Personal_EmailID = (TextBox)row.FindControl("txt_Personal_EmailID");    
                 TextBox txt_Passport_No = (TextBox)row.FindControl("txt_Passport_No");    
                 TextBox txt_Passport_ExpiryDate = (TextBox)row.FindControl("txt_Passport_ExpiryDate");    
                 TextBox txt_Visa_No = (TextBox)row.FindControl("txt_Visa_No");    
                 TextBox txt_Visa_ExpiryDate = (TextBox)row.FindControl("txt_Visa_ExpiryDate");    
                 TextBox txt_Employee_Code = (TextBox)row.FindControl("txt_Employee_Code");    
                 TextBox txt_DateOfJoining = (TextBox)row.FindControl("txt_DateOfJoining");    
                 TextBox txt_Qualification_joiningtime = (TextBox)row.FindControl("txt_Qualification_joiningtime");    
                 TextBox txt_Qualification_Employement = (TextBox)row.FindControl("txt_Qualification_Employement");    
                 TextBox txt_CompOff_Eligible = (TextBox)row.FindControl("txt_CompOff_Eligible");    
                 TextBox txt_OT_Eligible = (TextBox)row.FindControl("txt_OT_Eligible");    
                 TextBox txt_Report_Exclude = (TextBox)row.FindControl("txt_Report_Exclude");    
                 TextBox txt_Employee_Status = (TextBox)row.FindControl("txt_Employee_Status");    
                 TextBox txt_IsDeleted = (TextBox)row.FindControl("txt_IsDeleted");    
                 TextBox txt_Hostel = (TextBox)row.FindControl("txt_Hostel");    
                 TextBox txt_Designation = (TextBox)row.FindControl("txt_Designation");   
                 TextBox txt_Grade = (TextBox)row.FindControl("txt_Grade");    
                 TextBox txt_GradeNo = (TextBox)row.FindControl("txt_GradeNo");    
                 TextBox txt_Employee_Type = (TextBox)row.FindControl("txt_Employee_Type");    
                 TextBox txt_Employee_Category = (TextBox)row.FindControl("txt_Employee_Category");    
                 TextBox txt_BasicSalary = (TextBox)row.FindControl("txt_BasicSalary");    
                 //Level
                 TextBox txt_Level1 = (TextBox)row.FindControl("txt_Level1");    
                 TextBox txt_Level2 = (TextBox)row.FindControl("txt_Level2");    
                 TextBox txt_Level3 = (TextBox)row.FindControl("txt_Level3");    
                 TextBox txt_Level4 = (TextBox)row.FindControl("txt_Level4");    
                 TextBox txt_Level5 = (TextBox)row.FindControl("txt_Level5");    
                 TextBox txt_Level6 = (TextBox)row.FindControl("txt_Level6");    
                 TextBox txt_Level7 = (TextBox)row.FindControl("txt_Level7");    
                 TextBox txt_Level8 = (TextBox)row.FindControl("txt_Level8");    
                 TextBox txt_Level9 = (TextBox)row.FindControl("txt_Level9");    
                 TextBox txt_Level10 = (TextBox)row.FindControl("txt_Level10");
                 string strGradeName, strGradeNo;
                 strGradeName = string.Empty;
                 strGradeNo = string.Empty;
                 // Grade values are sent only for an Enterprise session, and a grade text box
                 // missing from the row leaves an empty string. In other sessions both are sent as
                 // "0".
                 if (Convert.ToString(Session["Demo"]) == "Enterprise")
                 {
                     if (txt_Grade != null)
                     {
                         strGradeName = txt_Grade.Text;
                     }
                     if (txt_GradeNo != null)
                     {
                         strGradeNo = txt_GradeNo.Text;
                     }
                 }
                 else
                 {
                     strGradeName = "0";
                     strGradeNo = "0";
                 }
                 ObjImportData.EditImportErrorData(lbl_Id.Text, txt_Emp_FirstName.Text, txt_Emp_MiddleName.Text, txt_Emp_LastName.Text, txt_Father_Name.Text, txt_Mother_Name.Text,
                                                           txt_DateOfBirth.Text, txt_DateOfBirth_Record.Text, txt_Blood_Group.Text, txt_Email_Id.Text, txt_Contact_Address.Text, txt_Permanent_Address.Text,
                                                           txt_Phone_Number.Text, txt_Mobile_Number.Text, txt_Gender.Text, txt_Marital_Status.Text, txt_Nationality.Text, txt_Religion.Text,
                                                           txt_Personal_EmailID.Text, txt_Passport_No.Text, txt_Passport_ExpiryDate.Text, txt_Visa_No.Text, txt_Visa_ExpiryDate.Text, txt_Employee_Code.Text,
                                                           txt_DateOfJoining.Text, txt_Qualification_joiningtime.Text, txt_Qualification_Employement.Text, txt_CompOff_Eligible.Text, txt_OT_Eligible.Text,
                                                           txt_Report_Exclude.Text, txt_Employee_Status.Text, txt_IsDeleted.Text, txt_Hostel.Text, txt_Designation.Text, strGradeName, strGradeNo, txt_Employee_Type.Text,
                                                           txt_Employee_Category.Text, txt_BasicSalary.Text, txt_Level1.Text, txt_Level2.Text, txt_Level3.Text, txt_Level4.Text, txt_Level5.Text, txt_Level6.Text,
                                                           txt_Level7.Text, txt_Level8.Text, txt_Level9.Text, txt_Level10.Text);
             }

             // The table is renamed TheData to match the table name the upload readers submit in
             // their XML.
             DataSet ds = new DataSet();
             ds = ObjImportData.SelectImportErrorData();
             ds.Tables[0].TableName = "TheData";
             System.IO.StringWriter writer = new System.IO.StringWriter();
             ds.WriteXml(writer);
             string text = writer.ToString();
             ObjImportData.InsertGridMasterData(text, Convert.ToString(Session["Demo"]), 0);

                 strScript = "";
                 strScript += "<script language='javascript'>";
                 strScript = strScript + "alert('" + rm.GetString("Alert_FileUploadedandDataareimportedSucessfully", ci).Replace("\r", "").Replace("\n", "") + "');";
                 strScript += "</script>";
                 RegisterStartupScript("Alert", strScript);
                 // Clearing the cache makes loadGridData fetch whatever remains in the error data
                 // after the insert.
                 ViewState["ImportMasterData"] = null;
                
                if (aFile != null)
                 {
                     aFile.Dispose();
                 }
            
                 loadGridData();
           
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    /// <summary>
    /// Reads a delimited file in which the first line gives the column names and each later line
    /// one row. Every line has ';' turned into ',' before splitting on chrImportDelimiter. Returns
    /// 1 on success and 0 after showing a message.
    /// </summary>
    private int ImportMasterDataForCSV(FileInfo fileInfo)
    {
        char[] separator = { chrImportDelimiter };
        string strMsg = string.Empty;
        string strImportType = string.Empty;
        string strLine = string.Empty;
        string[] strLines;
        DataSet TotalData = new DataSet();
        DataTable ETL_Master_Data = TotalData.Tables.Add("TheData");
        // The stream is held in the aFile field so that btn_Upload_Click can also dispose it.
        aFile = new FileStream(fileInfo.FullName.ToString(), FileMode.Open);
        StreamReader objReader = new StreamReader(aFile);
        // An empty file gives a null first line, and the Replace below then throws;
        // btn_Upload_Click reports that exception.
        strLine = objReader.ReadLine();
        

        strLine = strLine.Replace(";", ",");
        strLines = strLine.Split(separator);
        int colCount = strLines.Length;

        #region ErrorMsgs
        // For the advanced type with more than 37 header fields, field 36 must read " BASICSALARY
        // " once upper-cased, spaces included. That is the form Export writes, since it wraps
        // every header name in spaces.
        if ((rblType.SelectedValue == "1") && ((colCount > 37) && (strLines[36].ToUpper() != " BASICSALARY ")))
        {
            strMsg = "Please Upload valid Excel file. Compare to default template some fields are missing in your excel file";
            Message(strMsg.Replace("\r", "").Replace("\n", ""));
            objReader.Dispose();
            aFile.Dispose();
            return 0;
        }


        // The header width must match the chosen type: more than 16 fields is rejected for type
        // "0", and 16 or fewer is rejected for type "1".
        if (colCount > 16)
        {
            if (rblType.SelectedValue == "0")
            {
                strMsg = "Please select simple import type option";
                Message(strMsg.Replace("\r", "").Replace("\n", ""));
                objReader.Dispose();
                aFile.Dispose();
                return 0;
            }
        }
        else
        {
            if (rblType.SelectedValue == "1")
            {
                strMsg = "Please select advanced import type option";
                Message(strMsg.Replace("\r", "").Replace("\n", ""));
                objReader.Dispose();
                aFile.Dispose();
                return 0;
            }
        }
        #endregion
        string lastColName = string.Empty;
        string lastCol = string.Empty;


        if (rblType.SelectedValue == "0")
        {
            for (int i = 0; i <= strLines.GetUpperBound(0); i++)
            {
                // For the simple type every header field becomes a column after quotes, '*',
                // spaces and any '(...)' suffix are removed. For example, "*Employee_ID(LoginID)"
                // becomes Employee_ID.
                ETL_Master_Data.Columns.Add(strLines[i].Trim().Replace("\"", "").Replace("*", "").Replace(" ", "").Replace(";", ",").Split('(')[0]);
                if (i > 0)
                {
                    string strField = strLines[i - 1].Trim().Replace("\"", "").Replace("*", "").Replace(" ", "");
                    if (strField.Split('(')[0] == "BasicSalary")
                    {
                        lastColName = strLines[i].Trim().Replace("\"", "").Replace("*", "").Replace(" ", "");
                        lastCol = lastColName.Split('(')[0];
                    }
                }
            }
        }
        else
        {
            // For the advanced type only header fields 0 to 36 become columns, so the header needs
            // at least 37 fields or the index throws.
            if (System.Convert.ToString(Session["Demo"]) == "Enterprise")
            {
                for (int i = 0; i <= 36; i++)
                {
                    ETL_Master_Data.Columns.Add(strLines[i].Trim().Replace("\"", "").Replace("*", "").Replace(" ", "").Replace(";", ",").Split('(')[0]);
                    if (i > 0)
                    {
                        string strField = strLines[i - 1].Trim().Replace("\"", "").Replace("*", "").Replace(" ", "");
                        if (strField.Split('(')[0] == "Basic Salary")
                        {
                            lastColName = strLines[i].Trim().Replace("\"", "").Replace("*", "").Replace(" ", "");
                            lastCol = lastColName.Split('(')[0];
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i <= 36; i++)
                {
                    ETL_Master_Data.Columns.Add(strLines[i].Trim().Replace("\"", "").Replace("*", "").Replace(" ", "").Replace(";", ",").Split('(')[0]);
                    if (i > 0)
                    {
                        string strField = strLines[i - 1].Trim().Replace("\"", "").Replace("*", "").Replace(" ", "");
                        if (strField.Split('(')[0] == "BasicSalary")
                        {
                            lastColName = strLines[i].Trim().Replace("\"", "").Replace("*", "").Replace(" ", "");
                            lastCol = lastColName.Split('(')[0];
                        }
                    }
                }
            }
        }
        // Advanced tables then get Level1 to Level10 (i minus 35 for i from 36 to 45), making 47
        // columns indexed 0 to 46.
        if (rblType.SelectedValue == "1")
        {
            lastCol = "Level1";
            #region columns for levels
            if (System.Convert.ToString(Session["Demo"]) == "Enterprise")
            {
                for (int i = 36; i <= 45; i++)
                {
                    if (i == 37)
                    {
                        ETL_Master_Data.Columns.Add("Level" + (i - 35));
                    }
                    else
                    {
                        ETL_Master_Data.Columns.Add("Level" + (i - 35));
                    }
                }
            }
            else
            {
                for (int i = 36; i <= 45; i++)
                {
                    ETL_Master_Data.Columns.Add("Level" + (i - 35));
                }
            }
            #endregion
        }
        else
        {
            // Simple tables are padded with Field columns up to index 51. A 7-field header gets
            // Field7 to Field51, 52 columns in all.
            for (int i = strLines.GetUpperBound(0) + 1; i <= 51; i++)
            {
                ETL_Master_Data.Columns.Add("Field" + i);
            }
        }

        // Reads the first data line; each loop reads the next line at its end and stops at end of
        // file.
        strLine = objReader.ReadLine();
        if (rblType.SelectedValue == "1")
        {
            while (strLine != null)
            {
                strLine = strLine.Replace(";", ",");
                strLines = strLine.Split(separator);
                gstrDateFormat = "dd-MMM-yyyy";
                #region Check the separator  and separation
                // A line with more fields than the header, such as one with a comma inside a
                // value, is rejected. A line with one field or none is rejected as not separated.
                if (strLines.Length > colCount)
                {
                        strMsg = rm.GetString("Alert_Commashouldnotbeusedinanyofthedata", ci);
                    Message(strMsg.Replace("\r", "").Replace("\n", ""));
                    objReader.Dispose();
                    aFile.Dispose();
                    return 0;
                }
                if (strLines.Length <= 1)
                {
                        strMsg = rm.GetString("ImportFiles_Separation", ci);
                    Message(strMsg.Replace("\r", "").Replace("\n", ""));
                    objReader.Dispose();
                    aFile.Dispose();
                    return 0;
                }
                #endregion
                DataRow dr = ETL_Master_Data.NewRow();

                for (int i = 0; i <= strLines.GetUpperBound(0); ++i)
                {
                    // Values are stored trimmed and without quotes, and missing trailing fields
                    // are set to empty up to index 45.
                    dr[i] = strLines[i].Trim().Replace("\"", "");
                }
                if (System.Convert.ToString(Session["Demo"]) == "Enterprise")
                {
                    for (int i = strLines.GetUpperBound(0) + 1; i <= 45; i++)
                    {
                        dr[i] = "";
                    }
                }
                else
                {
                    for (int i = strLines.GetUpperBound(0) + 1; i <= 45; i++)
                    {
                        dr[i] = "";
                    }
                }
                ETL_Master_Data.Rows.Add(dr);
                strLine = objReader.ReadLine();
            }
            objReader.Dispose();
            aFile.Dispose();
            
            // A file with a header but no data lines ends here.
            if (TotalData.Tables[0].Rows.Count == 0)
            {
                strMsg = rm.GetString("Alert_ThereisnorecordintheImportfile", ci);
                Message(strMsg.Replace("\r", "").Replace("\n", ""));
                objReader.Dispose();
                aFile.Dispose();
                return 0;
            }
            System.IO.StringWriter writer = new System.IO.StringWriter();
            TotalData.WriteXml(writer);
            string text = writer.ToString();
            // Advanced rows are submitted as XML without the field, duplicate and licence checks
            // the simple branch makes.
            ObjImportData.InsertGridMasterData(text, Convert.ToString(Session["Demo"]), 0);
            // The cache is cleared so loadGridData reads the error data fresh. Because it caches
            // only a non-empty result, a cache that is still null afterwards means no rows were
            // left, and the import counts as successful.
            ViewState["ImportMasterData"] = null;
            loadGridData();
            if (ViewState["ImportMasterData"] == null)
            {
                return 1;
            }
            return 0;
        }
        else
        {
            while (strLine != null)
            {
                gstrDateFormat = "dd-MMM-yyyy";
                strLine = strLine.Replace(";", ",");
                strLines = strLine.Split(separator);
                #region Check the separator  and separation
                if (strLines.Length > colCount)
                {
                        strMsg = rm.GetString("Alert_Commashouldnotbeusedinanyofthedata", ci);
                    Message(strMsg.Replace("\r", "").Replace("\n", ""));
                    objReader.Dispose();
                    aFile.Dispose();
                    return 0;
                }
                if (strLines.Length <= 1)
                {
                        strMsg = rm.GetString("ImportFiles_Separation", ci);
                    Message(strMsg.Replace("\r", "").Replace("\n", ""));
                    objReader.Dispose();
                    aFile.Dispose();
                    return 0;
                }
                #endregion
                #region Date Conversion
                // Field 4 is the date of joining in the simple layout. It is converted with
                // DateConvertion, and Convert.ToDateTime must then parse the result, or the import
                // stops with a format message. When field 4 is empty the check is skipped, and
                // strDateOfJoining keeps the value last converted.
                try
                {
                    if (strLines[4].Trim().Replace("\"", "") != string.Empty)
                    {
                        strDateOfJoining = objCommon.DateConvertion(gstrDateFormat, strLines[4].Trim().Replace("\"", "").Replace(";", "").Replace("'", "") );
                        Convert.ToDateTime(strDateOfJoining);
                    }
                }
                catch (Exception ex)
                {
                    if (rblType.SelectedValue == "1")
                    {
                        strMsg = rm.GetString("Alert_PleasechecktheDateOfjoiningFormat", ci);
                        Message(strMsg.Replace("\r", "").Replace("\n", ""));
                        objReader.Dispose();
                        aFile.Dispose();
                        return 0;
                    }
                    else
                    {
                        strMsg = rm.GetString("Alert_PleasechecktheDateOfjoiningFormat1", ci);
                        Message(strMsg.Replace("\r", "").Replace("\n", ""));
                        objReader.Dispose();
                        aFile.Dispose();
                        return 0;
                    }
                    
                }
                #endregion
                DataRow dr = ETL_Master_Data.NewRow();

                // Index 4 is stored as the converted date; every other field is stored trimmed and
                // without quotes.
                for (int i = 0; i <= strLines.GetUpperBound(0); ++i)
                {
                    if (i == 2)
                    {
                        dr[i] = strLines[2].Trim().Replace("\"", "");
                    }
                    else if (i == 4)
                    {
                        dr[i] = strDateOfJoining;
                    }
                    else
                    {
                        dr[i] = strLines[i].Trim().Replace("\"", "");
                    }
                }
                // Missing trailing fields are set to empty up to index 51, the last padded column.
                for (int i = strLines.GetUpperBound(0) + 1; i <= 51; i++)
                {
                    dr[i] = "";
                }
                ETL_Master_Data.Rows.Add(dr);
                strLine = objReader.ReadLine();
            }
            objReader.Dispose();
            aFile.Dispose();

            #region Check the need data are not empty

            if (TotalData.Tables[0].Rows.Count == 0)
            {
                strMsg = rm.GetString("Alert_ThereisnorecordintheImportfile", ci);
                Message(strMsg.Replace("\r", "").Replace("\n", ""));
                objReader.Dispose();
                aFile.Dispose();
                return 0;
            }

            #endregion

            // Simple data goes further only if the licence allows the existing employees plus
            // these rows.
            bool cont = CheckNoOfEmployeeForLicense(TotalData);

            if (cont)
            {

                #region If Required field are not filled

                // Each filter checks one required column. A later failure overwrites strMsg, so
                // only the last missing field is reported.
                TotalData.Tables[0].DefaultView.RowFilter = "Emp_FirstName IS NULL OR Emp_FirstName = ''";
                if (TotalData.Tables[0].DefaultView.Count > 0)
                {
                    strMsg = rm.GetString("Alert_PleasefillEmployeeFirstNameforallemployees", ci);
                }
                TotalData.Tables[0].DefaultView.RowFilter = "Card_Number IS NULL OR Card_Number = ''";
                if (TotalData.Tables[0].DefaultView.Count > 0)
                {
                    strMsg = rm.GetString("Alert_PleasefillEmployeeCardIDforallemployees", ci);
                }
                TotalData.Tables[0].DefaultView.RowFilter = "Employee_Id IS NULL OR Employee_Id = ''";
                if (TotalData.Tables[0].DefaultView.Count > 0)
                {
                    strMsg = rm.GetString("Alert_PleasefillEmployeeIDforallemployees", ci);
                }
                TotalData.Tables[0].DefaultView.RowFilter = "DateOfJoining IS NULL OR DateOfJoining = ''";
                if (TotalData.Tables[0].DefaultView.Count > 0)
                {
                    strMsg = rm.GetString("Alert_PleasefillDateOfJoiningforallemployees", ci);
                }
                TotalData.Tables[0].DefaultView.RowFilter = "Designation IS NULL OR Designation = ''";
                if (TotalData.Tables[0].DefaultView.Count > 0)
                {
                    strMsg = rm.GetString("Alert_PleasefillDesignationforallemployees", ci);
                }
                // Column 6, the first level column in the simple template, is taken by position
                // and checked only when nothing else is missing. Its message is built from the
                // Alert_Pleasefill text, the column name and the Alert_forallemployees text.
                lastCol = TotalData.Tables[0].Columns[6].ColumnName.ToString();
                TotalData.Tables[0].DefaultView.RowFilter = lastCol.Trim() + " IS NULL OR " + lastCol.Trim() + " = ''";
                if (TotalData.Tables[0].DefaultView.Count > 0)
                {
                    if (strMsg == string.Empty)
                    {
                        if (TotalData.Tables[0].DefaultView.Count > 0)
                        {
                            strMsg = rm.GetString("Alert_Pleasefill", ci) + " "
                                + lastCol + " " + rm.GetString("Alert_forallemployees", ci) ;
                        }
                    }
                }
                if (strMsg != string.Empty)
                {
                    Message(strMsg.Replace("\r", "").Replace("\n", ""));
                    objReader.Dispose();
                    aFile.Dispose();
                    return 0;
                }
                #endregion

                #region Check Duplication

                // Each row's card number and employee id must occur only once in the file, and the
                // first repeat found stops the import.
                foreach (DataRow dr in TotalData.Tables[0].Rows)
                {
                    TotalData.Tables[0].DefaultView.RowFilter = "Card_Number = '" + dr["Card_Number"].ToString().Replace("'", "''") + "'";
                    if (TotalData.Tables[0].DefaultView.Count > 1)
                    {
                        Message("Card Number " + dr["Card_Number"] + " is duplicated");
                        objReader.Dispose();
                        aFile.Dispose();
                        return 0;
                    }
                    TotalData.Tables[0].DefaultView.RowFilter = "Employee_ID = '" + dr["Employee_ID"].ToString().Replace("'", "''") + "'";
                    if (TotalData.Tables[0].DefaultView.Count > 1)
                    {
                        Message("Employee ID " + dr["Employee_ID"] + " is duplicated");
                        objReader.Dispose();
                        aFile.Dispose();
                        return 0;
                    }
                }
                DataSet dsData = new DataSet();
                dsData = ObjImportData.GetEmployeeInformation();
                // Neither value may match an existing employee's SwipeCardNo or Employee_Code_Id
                // from GetEmployeeInformation.
                foreach (DataRow dr in TotalData.Tables[0].Rows)
                {
                    dsData.Tables[0].DefaultView.RowFilter = "SwipeCardNo = '" + dr["Card_Number"].ToString().Replace("'", "''") + "'";
                    if (dsData.Tables[0].DefaultView.Count > 0)
                    {
                        Message("Card Number " + dr["Card_Number"] + " is duplicated");
                        objReader.Dispose();
                        aFile.Dispose();
                        return 0;
                    }
                    dsData.Tables[0].DefaultView.RowFilter = "Employee_Code_Id = '" + dr["Employee_ID"].ToString().Replace("'", "''") + "'";
                    if (dsData.Tables[0].DefaultView.Count > 0)
                    {
                        Message("Employee ID " + dr["Employee_ID"] + " is duplicated");
                        objReader.Dispose();
                        aFile.Dispose();
                        return 0;
                    }
                }

                #endregion

                #region Upload data to excel and fill Custom fields
                // Only simple data that passed every check is inserted, together with Session
                // ApplnMode and the import type.
                ObjImportData.InsertMasterDataEnterPrise(TotalData, Convert.ToBoolean(Session["ApplnMode"]), Convert.ToInt32(rblType.SelectedValue));
                return 1;
                #endregion
            }
            else
            {
                return 0;
            }
        }
    }
    /// <summary>
    /// Reads the first sheet through ReadExcelSheet, normalises the column names and checks the
    /// licence. It then either submits advanced data as XML or runs the simple checks before
    /// inserting. Rejections are shown as startup alert scripts or through Message, and the method
    /// returns 0.
    /// </summary>
    private int ImportMasterDataForXls(FileInfo fileInfo)
    {
        string strMsg = string.Empty;
        string strScript = string.Empty;
        string strImportType = string.Empty;
        DataSet TotalData = new DataSet();
        TotalData = ObjImportData.ReadExcelSheet(fileInfo);
        string lastCol = string.Empty;

        #region ErrorMsgs
        // An empty sheet stops the import. So does a column count that does not fit the type:
        // fewer than 36 for advanced, or more than 10 for simple.
        if (TotalData.Tables[0].Rows.Count == 0)
        {
            strMsg = rm.GetString("Alert_ThereisnorecordintheImportfile", ci);
            strScript = "<script language='javascript' type='text/javascript'>alert('" + strMsg.Replace("\r", "").Replace("\n", "") + "');</script>";
            RegisterStartupScript("AlertErrorMsg", strScript);
            return 0;
        }
        if (rblType.SelectedValue == "1")
        {
            if (TotalData.Tables[0].Columns.Count < 36)
            {
                strMsg = "Please select the Advanced import type templete file";
                Message(strMsg.Replace("\r", "").Replace("\n", ""));
                return 0;
            }
        }
        else
        {
            if (TotalData.Tables[0].Columns.Count > 10)
            {
                strMsg = "Please select the simple import type templete file";
                Message(strMsg.Replace("\r", "").Replace("\n", ""));
                return 0;
            }
        }
        DataTable CourseInfoTable = new DataTable();
       
        DataTable dt = TotalData.Tables[0];
        char ch = '*';
        int k = 0;


        #endregion

        bool cont = false;

        #region Updation of Level names

        // Names lose a leading '*' and any '(...)' suffix. In the advanced type, columns after
        // index 36 are renamed Level1, Level2 and so on, so index 38 becomes Level2.
        for (int i = 0; i < TotalData.Tables[0].Columns.Count; i++)
        {
            if (TotalData.Tables[0].Columns[i].ColumnName.ToString().Trim().Contains("*"))
            {
                TotalData.Tables[0].Columns[i].ColumnName = TotalData.Tables[0].Columns[i].ColumnName.ToString().Trim().TrimStart(ch).Split('(')[0];
            }
            else
            {
                TotalData.Tables[0].Columns[i].ColumnName = TotalData.Tables[0].Columns[i].ColumnName.ToString().Trim().Split('(')[0];
            }
            if (rblType.SelectedValue == "1")
            {
                if (Convert.ToString(Session["Demo"]) == "Enterprise")
                {
                    if (i > 36)
                    {
                        k++;
                        TotalData.Tables[0].Columns[i].ColumnName = "Level" + Convert.ToString(k);
                    }
                }
                else
                {
                    if (i > 36)
                    {
                        k++;
                        TotalData.Tables[0].Columns[i].ColumnName = "Level" + Convert.ToString(k);
                    }
                }
            }
        }
        if (rblType.SelectedValue == "1")
        {
            lastCol = "Level1";
            // Advanced tables are padded with limit + 1 columns named "Level n", where limit is 49
            // minus the column count; 45 columns gain 5 and reach 50. Simple tables likewise gain
            // limit1 + 1 columns named "Column n"; 7 columns gain 46 and reach 53.
            int limit = 49 - TotalData.Tables[0].Columns.Count;
            if (limit > 0)
            {
                for (int i = 0; i <= limit; i++)
                {
                    TotalData.Tables[0].Columns.Add("Level " + (k + i));
                }
            }
        }
        else
        {
            int limit1 = 52 - TotalData.Tables[0].Columns.Count;
            if (limit1 > 0)
            {
                for (int i = 0; i <= limit1; i++)
                {
                    TotalData.Tables[0].Columns.Add("Column " + (i));
                }
            }
        }
        #endregion

        #region Update Columns

        // The licence is checked before the type branch, but its result only gates the simple
        // path.
        cont = CheckNoOfEmployeeForLicense(TotalData);

        #endregion

        // Advanced data goes to InsertGridMasterData as XML with 1 as the last argument, where the
        // CSV reader passes 0, and this path always returns 1.
        if (rblType.SelectedValue == "1")//for E21 Import
        {
            System.IO.StringWriter writer = new System.IO.StringWriter();
            TotalData.WriteXml(writer);
            string text = writer.ToString();
            ObjImportData.InsertGridMasterData(text, Convert.ToString(Session["Demo"]), 1);
            return 1;
        }
        if (cont)
        {

            #region If Required field not filled

            // Sheet values may be typed, so each check converts them to string before comparing
            // with empty. As in the CSV path, only the last failing check's message is kept, and
            // column 6 is checked only when nothing else is missing.
            TotalData.Tables[0].DefaultView.RowFilter = "Emp_FirstName IS NULL OR CONVERT(Emp_FirstName, System.String)  = ''";
            if (TotalData.Tables[0].DefaultView.Count > 0)
            {
                strMsg = rm.GetString("Alert_PleasefillEmployeeFirstNameforallemployees", ci);
            }
            TotalData.Tables[0].DefaultView.RowFilter = "Card_Number IS NULL OR CONVERT(Card_Number, System.String) = ''";
            if (TotalData.Tables[0].DefaultView.Count > 0)
            {
                strMsg = rm.GetString("Alert_PleasefillEmployeeCardIDforallemployees", ci);
            }
            TotalData.Tables[0].DefaultView.RowFilter = "Employee_Id IS NULL OR CONVERT(Employee_Id, System.String) = ''";
            if (TotalData.Tables[0].DefaultView.Count > 0)
            {
                strMsg = rm.GetString("Alert_PleasefillEmployeeIDforallemployees", ci);
            }
            TotalData.Tables[0].DefaultView.RowFilter = "DateOfJoining IS NULL OR CONVERT(DateOfJoining,System.String) = ''";
            if (TotalData.Tables[0].DefaultView.Count > 0)
            {
                strMsg = rm.GetString("Alert_PleasefillDateOfJoiningforallemployees", ci);
            }
            TotalData.Tables[0].DefaultView.RowFilter = "Designation IS NULL OR CONVERT(Designation,System.String) = ''";
            if (TotalData.Tables[0].DefaultView.Count > 0)
            {
                strMsg = rm.GetString("Alert_PleasefillDesignationforallemployees", ci);
            }
            lastCol = TotalData.Tables[0].Columns[6].ColumnName.ToString();
            TotalData.Tables[0].DefaultView.RowFilter = lastCol.Trim() + " IS NULL OR CONVERT( " + lastCol.Trim() + " ,System.String) = ''";
            if (TotalData.Tables[0].DefaultView.Count > 0)
            {
                if (strMsg == string.Empty)
                {
                    if (TotalData.Tables[0].DefaultView.Count > 0)
                    {
                        strMsg = rm.GetString("Alert_Pleasefill", ci) + " "
                            + lastCol + " " + rm.GetString("Alert_forallemployees", ci).Replace("\r", "").Replace("\n", "");
                    }
                }
            }
            if (strMsg != string.Empty)
            {
                strScript = "<script language='javascript' type='text/javascript'>alert('" + strMsg.Replace("\r", "").Replace("\n", "") + "');</script>";
                RegisterStartupScript("AlertErrorMsg", strScript);
                return 0;
            }
            #endregion

            #region Checking for Duplication of Data

            // Each row's date of joining is converted with dd-MMM-yyyy when a session MDateFormat
            // value exists, and with dd/MM/yyyy otherwise. The result is not written back to the
            // row; a conversion that throws stops the import with a format message.
            foreach (DataRow dr in TotalData.Tables[0].Rows)
            {
                try
                {
                    gstrDateFormat = "dd-MMM-yyyy";
                    if (Session["MDateFormat"] != null)
                    {
                        gstrDateFormat = "dd-MMM-yyyy";
                    }
                    else
                    {
                        gstrDateFormat = "dd/MM/yyyy";
                    }
                    strDateOfJoining = objCommon.DateConvertion(gstrDateFormat, dr["DateOfJoining"].ToString());
                }
                catch (Exception ex)
                {

                    if (rblType.SelectedValue == "1")
                    {
                        strMsg = rm.GetString("Alert_PleasechecktheDateOfjoiningFormat", ci);
                        strScript = "<script language='javascript' type='text/javascript'>alert('" + strMsg.Replace("\r", "").Replace("\n", "") + "');</script>";
                        RegisterStartupScript("AlertErrorMsg", strScript);
                        return 0;
                    }
                    else
                    {
                        strMsg = rm.GetString("Alert_PleasechecktheDateOfjoiningFormat1", ci);
                        strScript = "<script language='javascript' type='text/javascript'>alert('" + strMsg.Replace("\r", "").Replace("\n", "") + "');</script>";
                        RegisterStartupScript("AlertErrorMsg", strScript);
                        return 0;
                    }
                }
                #region Duplicate Check
                // A card number or employee id appearing more than once in the sheet stops the
                // import at the first repeat.
                TotalData.Tables[0].DefaultView.RowFilter = "Card_Number = '" + dr["Card_Number"].ToString().Replace("'", "''") + "'";
                if (TotalData.Tables[0].DefaultView.Count > 1)
                {
                    strScript = "<script language='javascript' type='text/javascript'>alert('Card Number " + dr["Card_Number"] + " is duplicated');</script>";
                    RegisterStartupScript("AlertErrorMsg", strScript);
                    return 0;
                }
                TotalData.Tables[0].DefaultView.RowFilter = "Employee_ID = '" + dr["Employee_ID"].ToString().Replace("'", "''") + "'";
                if (TotalData.Tables[0].DefaultView.Count > 1)
                {
                    strScript = "<script language='javascript' type='text/javascript'>alert('Employee ID " + dr["Employee_ID"] + " is duplicated');</script>";
                    RegisterStartupScript("AlertErrorMsg", strScript);
                    return 0;
                }
                #endregion
            }

            #endregion

            #region Upload data to excel and fill Custom fields
            //new insert DataImport data
              
                ObjImportData.InsertMasterDataEnterPrise(TotalData, Convert.ToBoolean(Session["ApplnMode"]), Convert.ToInt32(rblType.SelectedValue));
                return 1;
            #endregion
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// Reads the last path returned for .lic files in LicenseFile, one folder above the page, and
    /// decrypts it. The fifth comma-separated field of the part before the first '#' is the
    /// licensed employee limit. Import is refused when the current count from
    /// DVCheckEmployeeCreationImport plus the imported rows exceeds it; for example, 490 plus 15 is
    /// 505, over a limit of 500. With no licence file it returns true.
    /// </summary>
    private bool CheckNoOfEmployeeForLicense(DataSet dsImport)
    {
        DemoVersion objDemo = new DemoVersion();
        bool result = true;

        int iEncEmpCnt = 0;
        int iEmpcount = 0;
        int iActEmpCnt = 0;

        string[] strFiles = Directory.GetFiles(Server.MapPath("../LicenseFile"), "*.lic");
        int iCnt = strFiles.Length;

        // The table is renamed so the count below can find it by the name TheData.
        dsImport.Tables[0].TableName = "TheData";
        if (iCnt > 0)
        {

            string textfilepath = strFiles[iCnt - 1].ToString();
            // The file is read to the end and closed before decryption, so it is not held open.
            FileStream aFile = new FileStream(textfilepath, FileMode.Open);
            StreamReader objReader = new StreamReader(aFile);
            string strdata = objReader.ReadToEnd();
            objReader.Close();
            aFile.Close();

            String output = string.Empty;

            // Content that fails to decrypt registers an alert and sends the browser back to
            // Index.aspx.
            try
            {
                output = Encryption.Decrypt(strdata, "");
            }
            catch
            {
                string strOut = "<script language='javascript' type='text/javascript'>";
                strOut = strOut + "alert('" + rm.GetString("Alert_Licenseinformationarenotcorrect", ci) + "');";
                strOut += "location.href='../Index.aspx';";
                strOut += " </script>";
                RegisterStartupScript("AlertLicInfoNotCorrect", strOut);
                return false;
            }

            string[] arrCourse;
            string[] arrSplitcharacter = output.Split(new char[] { '#' });
            string Encrpt = arrSplitcharacter[0].ToString();
            arrCourse = Encrpt.Split(new char[] { ',' });

            // Convert.ToInt32 throws when that field is not a number, and the exception goes to
            // the caller.
            iEmpcount = Convert.ToInt32(arrCourse[4].ToString());

            iActEmpCnt = objDemo.DVCheckEmployeeCreationImport("License", iEmpcount);

            if (dsImport != null && dsImport.Tables.Count > 0)
            {
                // Every row in TheData counts against the limit, including rows later checks would
                // reject.
                iEncEmpCnt = iActEmpCnt + dsImport.Tables["TheData"].Rows.Count;
            }

            if (iEncEmpCnt > iEmpcount)
            {
                result = false;
            }
            else
            {
                result = true;
            }

            if (result == true)
            {

                return true;
            }
            else
            {

                Message(rm.GetString("Alert_LicensenotallowtoImportmoreEmployees", ci));
                return false;
            }

        }
        return true;
    }
    /// <summary>
    /// Turns the first table into CSV text: a header line of column names each wrapped in spaces,
    /// then one line per row. Values containing a comma are quoted, with inner quotes doubled;
    /// other values are written as they are. For example, columns A and B give the header " A , B
    /// ", and a row of x and y,z gives x,"y,z".
    /// </summary>
    public string Export(DataSet ds)
    {
        string stLine = "";
        string rowstLine = "";
        string stLine1 = "";
        foreach (System.Data.DataColumn col in ds.Tables[0].Columns)
        {
            stLine = stLine + " " + col.ColumnName + " ,";
        }
        stLine = stLine.Substring(0, stLine.Length - 1);
        foreach (DataRow row in ds.Tables[0].Rows)
        {
            object[] array = row.ItemArray;
            for (int i = 0; i <= array.Length - 1; i++)
            {
                if (array[i].ToString().IndexOf(",") >= 0)
                {
                    stLine1 = stLine1 + "\"" + array[i].ToString().Replace("\"", "\"\"") + "\",";
                }
                else
                {
                    stLine1 = stLine1 + array[i].ToString() + ",";
                }
            }
            rowstLine += stLine1.Substring(0, stLine1.Length - 1) + Environment.NewLine;
            stLine1 = "";
        }
        return stLine + Environment.NewLine + rowstLine;
    }
   
    #region Localization
    /// <summary>
    /// Sets captions from the resources. The upload, template and clear buttons start with two
    /// non-breaking spaces, and the Clear text is fixed in code.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_ImportEmployeeHeader.Text = rm.GetString("DataImport", ci);

        btn_Upload.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Upload", ci);
        lbl_ImportFilePath.Text = rm.GetString("SelectFile", ci);

        btnTemplate.Text = "&nbsp;&nbsp;" + rm.GetString("strDownloadTemplate", ci);
        lbl_Type.Text = rm.GetString("lbl_ImportType", ci);
        rblType.Items[0].Text = rm.GetString("rbt_Simple", ci);
        rblType.Items[1].Text = rm.GetString("rbt_Advanced", ci);

        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lblImportNote.Text = rm.GetString("Field_ImportantNote", ci);
        btnDelete.Text = "&nbsp;&nbsp;Clear";
    }
        #endregion
    /// <summary>
    /// Shows licence figures from SelectLICEmployeCount. The decrypted LICEmpCount is the licensed
    /// total and NoofEmployee the number added. The balance is their difference floored at zero, so
    /// 100 licensed and 120 added shows 0. A decrypted value that is not an integer makes
    /// Convert.ToInt32 throw.
    /// </summary>
    private void LoadLinceseDetails()
    {
        DataSet dsEmpCount = new DataSet();
        dsEmpCount = objEmployee.SelectLICEmployeCount();
        if (dsEmpCount.Tables.Count > 0)
        {
            if (dsEmpCount.Tables[0].Rows.Count > 0)
            {
                string encEmpCount = Encryption.Decrypt(Convert.ToString(dsEmpCount.Tables[0].Rows[0]["LICEmpCount"]), "");
                int licEmpCnt = 0;
                int balance = 0;
                licEmpCnt = Convert.ToInt32(dsEmpCount.Tables[0].Rows[0]["NoofEmployee"]);
                balance = Convert.ToInt32(encEmpCount) - licEmpCnt;
                lbltotEmployee.Text = encEmpCount;
                lblAddedEmpCount.Text = Convert.ToString(licEmpCnt);
                lblbalanceEmpCount.Text = Convert.ToString((balance >= 0 ? balance : 0));
                lblActiveEmp.Text = Convert.ToString(dsEmpCount.Tables[0].Rows[0]["ActiveEmployee"]);
                lblInActiveEmp.Text = Convert.ToString(dsEmpCount.Tables[0].Rows[0]["InActiveEmployee"]);
            }
        }

    }
    /// <summary>
    /// Sets the sending label to the no-records text; the sender must be a Label or the cast
    /// throws.
    /// </summary>
    public void GetEmptyText(object sender, EventArgs e)
    {
        Label lbl = (Label)sender;
        lbl.Text = rm.GetString("Alert_Norecordsfound", ci);
    }
    /// <summary>
    /// When page validation passes, removes the import error data, empties the grid and its
    /// ViewState cache, and hides the button until loadGridData finds rows again.
    /// </summary>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            ObjImportData.ToremoveImportErrorData();
            ViewState["ImportMasterData"] = null;
            gvImportMaster.DataSource = null;
            gvImportMaster.DataBind();
            btnDelete.Visible = false;
        }
     
    }
}
