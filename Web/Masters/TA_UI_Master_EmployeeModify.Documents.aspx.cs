/*
 * Backs an employee edit page: it checks a joining date against the year settings held in Session,
 * saves per-employee leave balances typed into a dynamic table, fills the entrance drop-down, and
 * manages five custom document slots. BindCustomizableFieldName sets the slot labels from
 * attendance codes, and each upload handler refuses to run while its label is empty. An accepted
 * upload is written under ~/Masters/EmployeeDocumentUpload with a name built from the swipe card
 * number, today's date and the slot tag. Its full path is kept in Session and in a hidden field
 * per slot. btnDeleteDoc_Click compares those hidden fields to pick the slot to clear.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Resources;
using DevExpress.Web;
using System.Text;
using System.Text.RegularExpressions;

public partial class Masters_TA_UI_Master_EmployeeModify : Base.BasePage
{
    /// <summary>
    /// Each request builds a new page instance, so these helper objects and data sets are created
    /// again on every postback and keep nothing between requests.
    /// </summary>
    LeaveEventData objLeaveEventData = new LeaveEventData();
    EmployeeEventData objEmployee = new EmployeeEventData();
    cls_Common objCommon = new cls_Common();
    LeaveEventData objLeave = new LeaveEventData();
    cls_Master_Transportation objRoute = new cls_Master_Transportation();
    YearSettingsEventData objYearsetting = new YearSettingsEventData();
    PayrollConfigurationEventData objPayrollData = new PayrollConfigurationEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    YearClosureEventdata objYearClosureEventdata = new YearClosureEventdata();
    /// <summary>
    /// Starts empty with every page instance. UpdateLeaveTypeDetails finds its textboxes by row
    /// index, so rows must be added earlier in the same request, in the order of the LeaveTypes
    /// ViewState table, with the first leave row at index 1.
    /// </summary>
    Table tbLeaveType = new Table();
    DataSet dsLoadLeavetypes = new DataSet();
    AttandanceCodeEventData objAttCode = new AttandanceCodeEventData();
    string strEPassword = "";
    string gstrDateFormat = "";


    #region Leave Policy Restriction validation
    bool checkLeavePolicy = true;
    #endregion
    bool blnNoError = true;
    /// <summary>
    /// Full server paths of the files saved for custom slots 1 to 5. As instance fields they are
    /// lost when the request ends, so each upload handler also copies its path into Session and
    /// into the slot's hidden field.
    /// </summary>
    string finalCustomefile1 = string.Empty;
    string finalCustomefile2 = string.Empty;
    string finalCustomefile3 = string.Empty;
    string finalCustomefile4 = string.Empty;
    string finalCustomefile5 = string.Empty;
    /// <summary>
    /// To Check DOJ is Prior than 1 yr from yearsetting to date
    /// </summary>
    /// <param name="strDoj"></param>
    /// <returns></returns>
    #region checking Doj not over a year than yearSetting to date
    public string ValidateDOJPreviousYearBalance(string strDoj)
    {
        // An empty result means the date passed the check or could not be checked; otherwise it
        // holds the localized alert text.
        string strDateValidation = "";
        string strMsg = "";
        if (strDoj != "")
        {
            // Convert.ToDateTime parses with the current culture, and text that is not a date
            // throws here, because this method has no catch.
            DateTime dtDoj = Convert.ToDateTime(strDoj);
            // If either year-setting bound is missing from Session, the check is skipped and an
            // empty string is returned.
            if (Session["YearSettingFromDate"] != null && Session["YearSettingToDate"] != null)
            {

                // The alert text is read before the comparison but is returned only when the date
                // fails the check.
                strMsg = rm.GetString("Employee_Master_Alert_DOJGreaterPrevious", ci);
                DateTime dtfromDate = DateTime.Parse(Convert.ToString(Session["YearSettingFromDate"]));
                DateTime dttoDate = DateTime.Parse(Convert.ToString(Session["YearSettingToDate"]));
                // The cut-off is the year's to-date moved back one calendar year, for example a
                // to-date at the end of a given month gives the same day one year earlier.
                DateTime dtYearSettingBeforeOneYrtoDate = dttoDate.AddYears(-1);
                // The comparison is strict, so a joining date exactly on the cut-off returns
                // empty, and one day later returns the message.
                if (dtDoj > dtYearSettingBeforeOneYrtoDate)
                {
                    strDateValidation = strMsg;
                }
                else
                {
                    strDateValidation = "";
                }
            }
        }
        return strDateValidation;
    }

    #endregion// checking Doj not over a year than yearSetting to date


    #region insert or Update Leavetype details for employee

    /// <summary>
    /// Writes one leave-balance record per row of the LeaveTypes ViewState table for the given
    /// employee and the current year setting, reading the values from textboxes in tbLeaveType.
    /// When no leave-type table is in ViewState, the employee's leave types for that year are
    /// deleted instead.
    /// </summary>
    public void UpdateLeaveTypeDetails(int EmployeeId)
    {
        try
        {
            // A null ViewState entry is the only path that calls DeleteLeaveType. A table that
            // exists but has zero rows writes nothing and deletes nothing.
            if (ViewState["LeaveTypes"] != null)
            {
                DataTable dtLeave = new DataTable();
                dtLeave = (DataTable)ViewState["LeaveTypes"];
                TextBox txtPreviousBalance = new TextBox();
                TextBox txtLeaveAvailed = new TextBox();

                if (dtLeave.Rows.Count > 0)
                {
                    int RowCount = dtLeave.Rows.Count;
                    // Table row 0 is skipped, so data row n is matched to table row n + 1. With
                    // three leave types, table rows 1, 2 and 3 are read.
                    int intRowIndex = 1;
                    foreach (DataRow dr in dtLeave.Rows)
                    {
                        // If tbLeaveType has no rows, every data row is passed over without an
                        // insert, and the index is not advanced.
                        if (tbLeaveType.Rows.Count > 0)
                        {
                            // Control IDs end in the leave type id, so type 7 looks for
                            // txtPreviousYearBalance7 and txtNoOffLeaveAvailed7 within that table
                            // row only.
                            txtPreviousBalance = (TextBox)tbLeaveType.Rows[intRowIndex].FindControl("txtPreviousYearBalance" + Convert.ToInt32(dr["Emp_LeaveType_Id"]) + "");
                            txtLeaveAvailed = (TextBox)tbLeaveType.Rows[intRowIndex].FindControl("txtNoOffLeaveAvailed" + Convert.ToInt32(dr["Emp_LeaveType_Id"]) + "");
                            if (txtPreviousBalance != null)
                            {
                                // A blank box is set to "0" so the Convert.ToDecimal calls below
                                // get a number. The textbox keeps the "0" for the rest of the
                                // request.
                                if (txtPreviousBalance.Text == String.Empty)
                                {
                                    txtPreviousBalance.Text = "0";
                                }
                            }
                            if (txtLeaveAvailed != null)
                            {
                                if (txtLeaveAvailed.Text == String.Empty)
                                {
                                    txtLeaveAvailed.Text = "0";
                                }
                            }

                            // Decimal parsing uses the current culture. Non-numeric input throws,
                            // and the catch below ends the loop, so rows already inserted stay
                            // written.
                            objEmployee.InsertLeavetypeDetails(EmployeeId, Convert.ToInt32(dr["Emp_LeaveType_Id"]), Convert.ToDecimal(txtPreviousBalance.Text), Convert.ToDecimal(txtLeaveAvailed.Text), intYearSettingsId);
                            intRowIndex = intRowIndex + 1;
                        }
                    }
                }
            }
            else
            {
                objEmployee.DeleteLeaveType(EmployeeId, intYearSettingsId);
            }
        }
        catch (Exception ex)
        {
            // Any failure is shown through Message with the raw exception text rather than being
            // rethrown.
            Message(ex.Message);
        }
    }

    #endregion


    #region InEntrance

    private void fillEntrance()
    {
        // Binds entrance names as the text and terminal reader ids as the values of
        // ddl_EntranceName.
        DataSet FillDs = new DataSet();
        FillDs = objEmployee.LoadInEntrance();
        if (FillDs != null && FillDs.Tables.Count > 0)
        {
            if (FillDs.Tables[0].Rows.Count > 0)
            {
                // Binding a DataSet uses its first table, which is the one checked above.
                ddl_EntranceName.DataSource = FillDs;
                ddl_EntranceName.DataTextField = "Entrance_Name";
                ddl_EntranceName.DataValueField = "Terminal_ReaderID";
                ddl_EntranceName.DataBind();
            }
        }
        // The placeholder is inserted even when no entrances load, so the list always has at least
        // one item, and value "0" means nothing was chosen.
        ddl_EntranceName.Items.Insert(0, new ListItem("-Select-", "0"));
        FillDs.Dispose();
    }
    #endregion
    /// <summary>
    /// This function is used to get customization name in option
    /// </summary>
    #region Function for Displaying Name In Attendance component Dynamically
    private void BindCustomizableFieldName()
    {
        // Copies the configured attendance code text for each of the five customizable fields into
        // lblCustomField1 to lblCustomField5.
        DataSet dsCustomField = new DataSet();
        dsCustomField = objAttCode.SelectAllAttandance(0, "All", Convert.ToString(Session["UserGroupName"]), "", 0);
        if (dsCustomField.Tables.Count > 0 && dsCustomField.Tables[0].Rows.Count > 0)
        {
            // The row filter keeps only the five customizable field rows. Other attendance values
            // are ignored, and the default view's filter stays set on the loaded table.
            dsCustomField.Tables[0].DefaultView.RowFilter = "AttandanceValue in('Customizable Field1','Customizable Field2','Customizable Field3','Customizable Field4','Customizable Field5')";
            DataTable dtCustomizableField = dsCustomField.Tables[0].DefaultView.ToTable();
            if (dtCustomizableField.Rows.Count > 0)
            {
                string strAddOption = "";
                for (int i = 0; i < dtCustomizableField.Rows.Count; i++)
                {
                    strAddOption = Convert.ToString(dtCustomizableField.Rows[i]["AttandanceValue"]);
                    // A field with no matching row leaves its label unchanged. Because each upload
                    // handler requires a non-empty label, that slot cannot accept a file while its
                    // label is empty.
                    switch (strAddOption)
                    {
                        case "Customizable Field1":
                            lblCustomField1.Text = Convert.ToString(dtCustomizableField.Rows[i]["AttandanceCode"]);
                            break;
                        case "Customizable Field2":
                            lblCustomField2.Text = Convert.ToString(dtCustomizableField.Rows[i]["AttandanceCode"]);
                            break;
                        case "Customizable Field3":
                            lblCustomField3.Text = Convert.ToString(dtCustomizableField.Rows[i]["AttandanceCode"]);
                            break;
                        case "Customizable Field4":
                            lblCustomField4.Text = Convert.ToString(dtCustomizableField.Rows[i]["AttandanceCode"]);
                            break;
                        case "Customizable Field5":
                            lblCustomField5.Text = Convert.ToString(dtCustomizableField.Rows[i]["AttandanceCode"]);
                            break;
                    }
                }
            }
        }
    }
    #endregion Function for Displaying Name In Attendance component Dynamically
    #region "Document Upload"
    

    protected void btn_Add_Click(Object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Uploads the document for custom slot 1. In order, it checks the gates, the file's presence,
    /// the extension, the size, the folder and the path, then saves the file and switches the slot
    /// from Add to View.
    /// </summary>
    protected void btnCustomAdd1_Click(object sender, EventArgs e)
    {
        // MaxFileSize is compared with ContentLength, so it is a byte count. A missing setting
        // converts to 0, and then every non-empty file is rejected.
        int MaxFileSize = Convert.ToInt32(ConfigurationManager.AppSettings["MaxFileSize"]);
        //Extension Types
        string Ex_JPEG = System.Configuration.ConfigurationManager.AppSettings["Ex_JPEG"];
        string Ex_JPG = System.Configuration.ConfigurationManager.AppSettings["Ex_JPG"];
        string Ex_BMP = System.Configuration.ConfigurationManager.AppSettings["Ex_BMP"];
        string Ex_PNG = System.Configuration.ConfigurationManager.AppSettings["Ex_PNG"];
        string Ex_PDF = System.Configuration.ConfigurationManager.AppSettings["Ex_PDF"];
        string Ex_DOC = System.Configuration.ConfigurationManager.AppSettings["Ex_DOC"];
        string Ex_DOCX = System.Configuration.ConfigurationManager.AppSettings["Ex_DOCX"];

        // The date part has day precision, so a second upload to the same slot on the same day
        // produces the same name and replaces the first file.
        string strDateformat = DateTime.Today.ToString("yyyyMMdd");
        string strCardNo = Convert.ToString(txt_SwipeCardNo.Text);
        string validitem_empcode = string.Empty;
        string SepartorValue = "_";
        string EmpCodeId = Convert.ToString(Session["EmployeeCodeId"]);

        // strDateformat is never empty here, so the real gates are a non-empty card number and a
        // configured label for this slot.
        if (strDateformat != string.Empty && strCardNo != string.Empty && lblCustomField1.Text!=string.Empty)
        {
            //Uploaded file naming format Example:001_20160413_CusFd1
            string strLeaveappointmentFormKeyName = strCardNo + SepartorValue + strDateformat + SepartorValue + "CusFd1";
            // HasFile is false when no file was chosen. That case gets its own alert and stops
            // before anything touches disk.
            if (txtCustomField1.HasFile)
            {
                string strLeaveappointmentForm = txtCustomField1.FileName;
                // GetExtension returns the leading dot and keeps the original case. The != test is
                // ordinal, so ".PDF" fails unless the Ex_PDF setting is written the same way.
                string OriginalFileTxt = Path.GetExtension(strLeaveappointmentForm);
                if (OriginalFileTxt !=  Ex_PDF)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Please Upload only PDF extension file format');", true);
                    return;
                }

                int intFileSize_appointmentForm = txtCustomField1.PostedFile.ContentLength;
                // Empty files are rejected along with oversized ones, under the same size alert.
                if (intFileSize_appointmentForm == 0 || intFileSize_appointmentForm > MaxFileSize)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Maximum upload file size is 5MB.');", true);
                    return;
                }
                try
                {
                    string extention_appointmentForm = Path.GetExtension(txtCustomField1.PostedFile.FileName);
                    // The upload folder is never created here. If it is missing, the handler only
                    // alerts, and nothing is saved or recorded.
                    DirectoryInfo DocumentName = new DirectoryInfo(Server.MapPath("~/Masters/EmployeeDocumentUpload"));

                    bool exists = DocumentName.Exists;

                    if (!exists)
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('The Application doest not contain Leave Application Upload Files folder, please create it');", true);
                    else
                    {
                        // The name is the card number, an underscore, the date, an underscore, the
                        // slot tag, then the posted file's extension. Card number "001" gives
                        // 001_yyyyMMdd_CusFd1.pdf.
                        string finalLeaveappointmentFormFile = Server.MapPath("~/Masters/EmployeeDocumentUpload/") + strLeaveappointmentFormKeyName + extention_appointmentForm;
                        // The card number text is part of the path, so the resolved path must stay
                        // inside the upload folder. This check must run before
                        // AppendFileNumberIfExists, because that call can delete a file.
                        if (!IsInDocumentUploadFolder(finalLeaveappointmentFormFile))
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);
                            return;
                        }
                        // An existing file with this name is removed first, and the same path
                        // comes back, so SaveAs writes the new upload in its place.
                        finalCustomefile1 = AppendFileNumberIfExists(finalLeaveappointmentFormFile, extention_appointmentForm);
                        txtCustomField1.SaveAs(finalCustomefile1);
                        // The path is kept in Session and in the hidden field so it outlives this
                        // request. btnDeleteDoc_Click compares against the hidden field.
                        Session["EmployeeCusDoc1"] = finalCustomefile1;
                        // After a successful save, the Add button is hidden and View is shown
                        // until the document is deleted.
                        btnCustomAdd1.Visible = false;
                        btnCustomView1.Visible = true;
                        hdnpdfViewer1.Value = finalCustomefile1;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from mapping, deleting or saving ends with the generic alert.
                    // Button visibility and stored paths are left as they were.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);

                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Upload the necessary document to avail this leave.');", true);
                return;
            }
        }
        else
        {
            // Reached when the card number is blank or slot 1 has no configured label.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);

        }
    }
    /// <summary>
    /// Follows the same flow as slot 1, but is gated on lblCustomField2. It names the file with the
    /// CusFd2 tag and records the path in Session["EmployeeCusDoc2"] and hdnpdfViewer2.
    /// </summary>
    protected void btnCustomAdd2_Click(object sender, EventArgs e)
    {
        int MaxFileSize = Convert.ToInt32(ConfigurationManager.AppSettings["MaxFileSize"]);
        //Extension Types
        string Ex_JPEG = System.Configuration.ConfigurationManager.AppSettings["Ex_JPEG"];
        string Ex_JPG = System.Configuration.ConfigurationManager.AppSettings["Ex_JPG"];
        string Ex_BMP = System.Configuration.ConfigurationManager.AppSettings["Ex_BMP"];
        string Ex_PNG = System.Configuration.ConfigurationManager.AppSettings["Ex_PNG"];
        string Ex_PDF = System.Configuration.ConfigurationManager.AppSettings["Ex_PDF"];
        string Ex_DOC = System.Configuration.ConfigurationManager.AppSettings["Ex_DOC"];
        string Ex_DOCX = System.Configuration.ConfigurationManager.AppSettings["Ex_DOCX"];

        string strDateformat = DateTime.Today.ToString("yyyyMMdd");
        string strCardNo = Convert.ToString(txt_SwipeCardNo.Text);
        string validitem_empcode = string.Empty;
        string SepartorValue = "_";
        string EmpCodeId = Convert.ToString(Session["EmployeeCodeId"]);

        if (strDateformat != string.Empty && strCardNo != string.Empty && lblCustomField2.Text != string.Empty)
        {
            //Uploaded file naming format Example:001_20160413_CusFd2
            string strLeaveappointmentFormKeyName = strCardNo + SepartorValue + strDateformat + SepartorValue + "CusFd2";
            if (txtCustomField2.HasFile)
            {
                string strLeaveappointmentForm = txtCustomField2.FileName;
                string OriginalFileTxt = Path.GetExtension(strLeaveappointmentForm);
                // Only the configured PDF extension is accepted, compared ordinally and
                // case-sensitively.
                if (OriginalFileTxt != Ex_PDF)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Please Upload only PDF extension file format');", true);
                    return;
                }

                int intFileSize_appointmentForm = txtCustomField2.PostedFile.ContentLength;
                if (intFileSize_appointmentForm == 0 || intFileSize_appointmentForm > MaxFileSize)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Maximum upload file size is 5MB.');", true);
                    return;
                }
                try
                {
                    string extention_appointmentForm = Path.GetExtension(txtCustomField2.PostedFile.FileName);
                    DirectoryInfo DocumentName = new DirectoryInfo(Server.MapPath("~/Masters/EmployeeDocumentUpload"));

                    bool exists = DocumentName.Exists;

                    if (!exists)
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('The Application doest not contain Leave Application Upload Files folder, please create it');", true);
                    else
                    {
                        string finalLeaveappointmentFormFile = Server.MapPath("~/Masters/EmployeeDocumentUpload/") + strLeaveappointmentFormKeyName + extention_appointmentForm;
                        if (!IsInDocumentUploadFolder(finalLeaveappointmentFormFile))
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);
                            return;
                        }
                        // A same-day re-upload for this card and slot replaces the earlier file at
                        // the same path.
                        finalCustomefile2 = AppendFileNumberIfExists(finalLeaveappointmentFormFile, extention_appointmentForm);
                        txtCustomField2.SaveAs(finalCustomefile2);
                        Session["EmployeeCusDoc2"] = finalCustomefile2;
                        btnCustomAdd2.Visible = false;
                        btnCustomView2.Visible = true;
                        hdnpdfViewer2.Value = finalCustomefile2;
                    }
                }
                catch (Exception ex)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);

                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Upload the necessary document to avail this leave.');", true);
                return;
            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);

        }
    }
    /// <summary>
    /// Follows the same flow as slot 1, but is gated on lblCustomField3. It names the file with the
    /// CusFd3 tag and stores the path in Session["EmployeeCusDoc3"] and hdnpdfViewer3.
    /// </summary>
    protected void btnCustomAdd3_Click(object sender, EventArgs e)
    {
        int MaxFileSize = Convert.ToInt32(ConfigurationManager.AppSettings["MaxFileSize"]);
        //Extension Types
        string Ex_JPEG = System.Configuration.ConfigurationManager.AppSettings["Ex_JPEG"];
        string Ex_JPG = System.Configuration.ConfigurationManager.AppSettings["Ex_JPG"];
        string Ex_BMP = System.Configuration.ConfigurationManager.AppSettings["Ex_BMP"];
        string Ex_PNG = System.Configuration.ConfigurationManager.AppSettings["Ex_PNG"];
        string Ex_PDF = System.Configuration.ConfigurationManager.AppSettings["Ex_PDF"];
        string Ex_DOC = System.Configuration.ConfigurationManager.AppSettings["Ex_DOC"];
        string Ex_DOCX = System.Configuration.ConfigurationManager.AppSettings["Ex_DOCX"];

        string strDateformat = DateTime.Today.ToString("yyyyMMdd");
        string strCardNo = Convert.ToString(txt_SwipeCardNo.Text);
        string validitem_empcode = string.Empty;
        string SepartorValue = "_";
        string EmpCodeId = Convert.ToString(Session["EmployeeCodeId"]);

        if (strDateformat != string.Empty && strCardNo != string.Empty && lblCustomField3.Text != string.Empty)
        {
            //Uploaded file naming format Example:001_20160413_CusFd3
            string strLeaveappointmentFormKeyName = strCardNo + SepartorValue + strDateformat + SepartorValue + "CusFd3";
            if (txtCustomField3.HasFile)
            {
                string strLeaveappointmentForm = txtCustomField3.FileName;
                string OriginalFileTxt = Path.GetExtension(strLeaveappointmentForm);
                if (OriginalFileTxt != Ex_PDF)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Please Upload only PDF extension file format');", true);
                    return;
                }

                int intFileSize_appointmentForm = txtCustomField3.PostedFile.ContentLength;
                if (intFileSize_appointmentForm == 0 || intFileSize_appointmentForm > MaxFileSize)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Maximum upload file size is 5MB.');", true);
                    return;
                }
                try
                {
                    string extention_appointmentForm = Path.GetExtension(txtCustomField3.PostedFile.FileName);
                    DirectoryInfo DocumentName = new DirectoryInfo(Server.MapPath("~/Masters/EmployeeDocumentUpload"));

                    bool exists = DocumentName.Exists;

                    if (!exists)
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('The Application doest not contain Leave Application Upload Files folder, please create it');", true);
                    else
                    {
                        string finalLeaveappointmentFormFile = Server.MapPath("~/Masters/EmployeeDocumentUpload/") + strLeaveappointmentFormKeyName + extention_appointmentForm;
                        // The path is checked against the upload folder before any delete or save.
                        if (!IsInDocumentUploadFolder(finalLeaveappointmentFormFile))
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);
                            return;
                        }
                        finalCustomefile3 = AppendFileNumberIfExists(finalLeaveappointmentFormFile, extention_appointmentForm);
                        txtCustomField3.SaveAs(finalCustomefile3);
                        Session["EmployeeCusDoc3"] =finalCustomefile3;
                        btnCustomAdd3.Visible = false;
                        btnCustomView3.Visible = true;
                        hdnpdfViewer3.Value = finalCustomefile3;
                    }
                }
                catch (Exception ex)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);

                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Upload the necessary document to avail this leave.');", true);
                return;
            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);

        }
    }
    /// <summary>
    /// Follows the same flow as slot 1, but is gated on lblCustomField4. It names the file with the
    /// CusFd4 tag and stores the path in Session["EmployeeCusDoc4"] and hdnpdfViewer4.
    /// </summary>
    protected void btnCustomAdd4_Click(object sender, EventArgs e)
    {
        int MaxFileSize = Convert.ToInt32(ConfigurationManager.AppSettings["MaxFileSize"]);
        //Extension Types
        string Ex_JPEG = System.Configuration.ConfigurationManager.AppSettings["Ex_JPEG"];
        string Ex_JPG = System.Configuration.ConfigurationManager.AppSettings["Ex_JPG"];
        string Ex_BMP = System.Configuration.ConfigurationManager.AppSettings["Ex_BMP"];
        string Ex_PNG = System.Configuration.ConfigurationManager.AppSettings["Ex_PNG"];
        string Ex_PDF = System.Configuration.ConfigurationManager.AppSettings["Ex_PDF"];
        string Ex_DOC = System.Configuration.ConfigurationManager.AppSettings["Ex_DOC"];
        string Ex_DOCX = System.Configuration.ConfigurationManager.AppSettings["Ex_DOCX"];

        string strDateformat = DateTime.Today.ToString("yyyyMMdd");
        string strCardNo = Convert.ToString(txt_SwipeCardNo.Text);
        string validitem_empcode = string.Empty;
        string SepartorValue = "_";
        string EmpCodeId = Convert.ToString(Session["EmployeeCodeId"]);

        if (strDateformat != string.Empty && strCardNo != string.Empty && lblCustomField4.Text != string.Empty)
        {
            //Uploaded file naming format Example:001_20160413_CusFd4
            string strLeaveappointmentFormKeyName = strCardNo + SepartorValue + strDateformat + SepartorValue + "CusFd4";
            if (txtCustomField4.HasFile)
            {
                string strLeaveappointmentForm = txtCustomField4.FileName;
                string OriginalFileTxt = Path.GetExtension(strLeaveappointmentForm);
                if (OriginalFileTxt != Ex_PDF)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Please Upload only PDF extension file format');", true);
                    return;
                }

                int intFileSize_appointmentForm = txtCustomField4.PostedFile.ContentLength;
                if (intFileSize_appointmentForm == 0 || intFileSize_appointmentForm > MaxFileSize)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Maximum upload file size is 5MB.');", true);
                    return;
                }
                try
                {
                    string extention_appointmentForm = Path.GetExtension(txtCustomField4.PostedFile.FileName);
                    DirectoryInfo DocumentName = new DirectoryInfo(Server.MapPath("~/Masters/EmployeeDocumentUpload"));

                    bool exists = DocumentName.Exists;

                    if (!exists)
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('The Application doest not contain Leave Application Upload Files folder, please create it');", true);
                    else
                    {
                        string finalLeaveappointmentFormFile = Server.MapPath("~/Masters/EmployeeDocumentUpload/") + strLeaveappointmentFormKeyName + extention_appointmentForm;
                        if (!IsInDocumentUploadFolder(finalLeaveappointmentFormFile))
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);
                            return;
                        }
                        // The returned path always equals the one passed in, so this slot's file
                        // name stays fixed for the day.
                        finalCustomefile4 = AppendFileNumberIfExists(finalLeaveappointmentFormFile, extention_appointmentForm);
                        txtCustomField4.SaveAs(finalCustomefile4);
                        Session["EmployeeCusDoc4"] = finalCustomefile4;
                        btnCustomAdd4.Visible = false;
                        btnCustomView4.Visible = true;
                        hdnpdfViewer4.Value = finalCustomefile4;
                    }
                }
                catch (Exception ex)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);

                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Upload the necessary document to avail this leave.');", true);
                return;
            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);

        }
    }
    /// <summary>
    /// Follows the same flow as slot 1 with the CusFd5 tag, but this slot accepts several document
    /// and image extensions instead of PDF only.
    /// </summary>
    protected void btnCustomAdd5_Click(object sender, EventArgs e)
    {
        int MaxFileSize = Convert.ToInt32(ConfigurationManager.AppSettings["MaxFileSize"]);
        //Extension Types
        string Ex_JPEG = System.Configuration.ConfigurationManager.AppSettings["Ex_JPEG"];
        string Ex_JPG = System.Configuration.ConfigurationManager.AppSettings["Ex_JPG"];
        string Ex_BMP = System.Configuration.ConfigurationManager.AppSettings["Ex_BMP"];
        string Ex_PNG = System.Configuration.ConfigurationManager.AppSettings["Ex_PNG"];
        string Ex_PDF = System.Configuration.ConfigurationManager.AppSettings["Ex_PDF"];
        string Ex_DOC = System.Configuration.ConfigurationManager.AppSettings["Ex_DOC"];
        string Ex_DOCX = System.Configuration.ConfigurationManager.AppSettings["Ex_DOCX"];

        string strDateformat = DateTime.Today.ToString("yyyyMMdd");
        string strCardNo = Convert.ToString(txt_SwipeCardNo.Text);
        string validitem_empcode = string.Empty;
        string SepartorValue = "_";
        string EmpCodeId = Convert.ToString(Session["EmployeeCodeId"]);

        if (strDateformat != string.Empty && strCardNo != string.Empty && lblCustomField5.Text != string.Empty)
        {
            //Uploaded file naming format Example:001_20160413_CusFd5
            string strLeaveappointmentFormKeyName = strCardNo + SepartorValue + strDateformat + SepartorValue + "CusFd5";
            if (txtCustomField5.HasFile)
            {
                string strLeaveappointmentForm = txtCustomField5.FileName;
                string OriginalFileTxt = Path.GetExtension(strLeaveappointmentForm);
                // The file passes if its extension exactly equals any of the DOC, DOCX, PDF, JPG
                // or JPEG settings. Extensions matching only Ex_BMP or Ex_PNG are rejected.
                if (OriginalFileTxt != Ex_DOC && OriginalFileTxt != Ex_DOCX && OriginalFileTxt != Ex_PDF && OriginalFileTxt != Ex_JPG && OriginalFileTxt != Ex_JPEG)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Please Upload only PDF,DOC,JPEG.JPG extension file format');", true);
                    return;
                }

                int intFileSize_appointmentForm = txtCustomField5.PostedFile.ContentLength;
                if (intFileSize_appointmentForm == 0 || intFileSize_appointmentForm > MaxFileSize)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Maximum upload file size is 5MB.');", true);
                    return;
                }
                try
                {
                    // The extension read here comes from the same posted name that passed the
                    // check above, so the saved file keeps that extension.
                    string extention_appointmentForm = Path.GetExtension(txtCustomField5.PostedFile.FileName);
                    DirectoryInfo DocumentName = new DirectoryInfo(Server.MapPath("~/Masters/EmployeeDocumentUpload"));

                    bool exists = DocumentName.Exists;

                    if (!exists)
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('The Application doest not contain Leave Application Upload Files folder, please create it');", true);
                    else
                    {
                        string finalLeaveappointmentFormFile = Server.MapPath("~/Masters/EmployeeDocumentUpload/") + strLeaveappointmentFormKeyName + extention_appointmentForm;
                        if (!IsInDocumentUploadFolder(finalLeaveappointmentFormFile))
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);
                            return;
                        }
                        finalCustomefile5 = AppendFileNumberIfExists(finalLeaveappointmentFormFile, extention_appointmentForm);
                        txtCustomField5.SaveAs(finalCustomefile5);
                        Session["EmployeeCusDoc5"] = finalCustomefile5;
                        btnCustomAdd5.Visible = false;
                        btnCustomView5.Visible = true;
                        hdnpdfViewer5.Value = finalCustomefile5;
                    }
                }
                catch (Exception ex)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);

                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Upload the necessary document to avail this leave.');", true);
                return;
            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);

        }
    }
    /// <summary>
    /// Returns the path it is given. When a file already exists there, that file is deleted first,
    /// so the caller's SaveAs writes to a free path.
    /// </summary>
    private string AppendFileNumberIfExists(string file, string ext)
    {
        if (File.Exists(file))
        {
            string folder = Path.GetDirectoryName(file);
            string name = Path.GetFileNameWithoutExtension(file);
            string path = string.Empty;
            if (ext == string.Empty)
            {
                ext = Path.GetExtension(file);
            }
            Regex pattern = new Regex(@"\(([0-9]+)\)$");
            Match match = pattern.Match(name);
            if (match.Success)
            {
                path = string.Empty;
                string keyt = match.Groups[1].Captures[0].Value;
                int end = int.Parse(keyt);
                name = name.Replace("(" + keyt + ")", "");
            }
            // The deletion happens only while the file is still present, so a missing file leads
            // straight to returning the unchanged path.
            if (File.Exists(file))
            {
                File.Delete(file);
            }
        }

        return file;
    }

    /// <summary>
    /// Returns true only when the given path, fully resolved, lies inside the
    /// EmployeeDocumentUpload folder. Both the upload and delete handlers call it before touching
    /// disk.
    /// </summary>
    private bool IsInDocumentUploadFolder(string file)
    {
        try
        {
            // GetFullPath resolves "." and ".." segments, so a name like "..\x" is judged by where
            // it really points, not by its text.
            string folder = Path.GetFullPath(Server.MapPath("~/Masters/EmployeeDocumentUpload"));
            // The trailing separator makes the prefix test match whole folder names. Without it, a
            // sibling such as EmployeeDocumentUploadOld would also pass.
            if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                folder += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(file);
            // The comparison ignores case, matching the case-insensitive file system paths this
            // code maps to.
            return fullPath.StartsWith(folder, StringComparison.OrdinalIgnoreCase);
        }
        catch (Exception)
        {
            // Paths that cannot be resolved, for example ones with characters not allowed in
            // paths, count as outside the folder.
            return false;
        }
    }

    /// <summary>
    /// Only reveals the delete button. The document path is already held in hdnpdfViewer1 from the
    /// upload.
    /// </summary>
    protected void btnCustomView1_Click(object sender, EventArgs e)
    {
        btnDeleteDoc1.Visible = true;
    }
    protected void btnCustomView2_Click(object sender, EventArgs e)
    {
        btnDeleteDoc1.Visible = true;
    }
    protected void btnCustomView3_Click(object sender, EventArgs e)
    {
        btnDeleteDoc1.Visible = true;
    }
    protected void btnCustomView4_Click(object sender, EventArgs e)
    {
        btnDeleteDoc1.Visible = true;
    }
    protected void btnCustomView5_Click(object sender, EventArgs e)
    {
        btnDeleteDoc1.Visible = true;
    }
  
    /// <summary>
    /// Deletes the file named in hdnDeleteDocURL and clears every slot whose hidden path equals it.
    /// Each cleared slot gets an empty path saved through updateEmployeeDocument, keyed by the
    /// swipe card number, and its Add button returns.
    /// </summary>
    protected void btnDeleteDoc_Click(object sender, EventArgs e)
    {
        // The containment and existence checks come before the delete. A path outside the folder
        // or a missing file changes nothing, including the stored document and the button states.
        if (IsInDocumentUploadFolder(Convert.ToString(hdnDeleteDocURL.Value)) && File.Exists(Convert.ToString(hdnDeleteDocURL.Value)))
        {
            File.Delete(Convert.ToString(hdnDeleteDocURL.Value));
            if (hdnpdfViewer1.Value == hdnDeleteDocURL.Value)
            {
                hdnpdfViewer1.Value = string.Empty;
                // The hidden field is cleared first, so updateEmployeeDocument receives an empty
                // string as the new document path for cusField1.
                objEmployee.updateEmployeeDocument(txt_SwipeCardNo.Text, hdnpdfViewer1.Value, "cusField1");
                btnCustomView1.Visible = false;
                btnCustomAdd1.Visible = true;
            }
            // These are separate if blocks, not else-if, so every slot holding the same path is
            // cleared. Slot names differ by tag, so normally only one matches.
            if (hdnpdfViewer2.Value == hdnDeleteDocURL.Value)
            {
                hdnpdfViewer2.Value = string.Empty;
                objEmployee.updateEmployeeDocument(txt_SwipeCardNo.Text, hdnpdfViewer2.Value, "cusField2");
                btnCustomView2.Visible = false;
                btnCustomAdd2.Visible = true;
            }
            if (hdnpdfViewer3.Value == hdnDeleteDocURL.Value)
            {
                hdnpdfViewer3.Value = string.Empty;
                objEmployee.updateEmployeeDocument(txt_SwipeCardNo.Text, hdnpdfViewer3.Value, "cusField3");
                btnCustomView3.Visible = false;
                btnCustomAdd3.Visible = true;
            }
            if (hdnpdfViewer4.Value == hdnDeleteDocURL.Value)
            {
                hdnpdfViewer4.Value = string.Empty;
                objEmployee.updateEmployeeDocument(txt_SwipeCardNo.Text, hdnpdfViewer4.Value, "cusField4");
                btnCustomView4.Visible = false;
                btnCustomAdd4.Visible = true;
            }
            if (hdnpdfViewer5.Value == hdnDeleteDocURL.Value)
            {
                hdnpdfViewer5.Value = string.Empty;
                // The same clearing is done for slot 5 under the cusField5 key, after which its
                // View button hides and Add shows again.
                objEmployee.updateEmployeeDocument(txt_SwipeCardNo.Text, hdnpdfViewer5.Value, "cusField5");
                btnCustomView5.Visible = false;
                btnCustomAdd5.Visible = true;
            }
        }

    }
    #endregion

}
