/*
 * Shows one employee's profile in an editable form and saves the edited values, together with a
 * required proof document, as a profile request with status "Pending". The employee is picked by
 * the Emp_Id query string, and every read and write goes through the shared EmployeeEventData
 * object. On the first request Page_Load binds the religion and country lists and then calls
 * GetEmpDetailsbyID. That method fills the controls, walks country, then state, then city, and
 * colours field borders from a second result table. The save handler checks the upload, compares
 * key fields with session copies, stores the file under a free name, and sends a Hashtable tagged
 * "I" or "U". The hidden field hdnMyProfileID carries the request id between the two steps.
 */
using System;
using System.Resources;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text.RegularExpressions;
public partial class TA_UI_Master_MyProfileView : Base.BasePage
{
    /// <summary>
    /// Created again on every request from the session language, so LoadStrings can only run after
    /// Page_Load has assigned it.
    /// </summary>
    System.Resources.ResourceManager rm;
    /// <summary>
    /// Set from the request thread's current culture and passed to every resource lookup in
    /// LoadStrings.
    /// </summary>
    System.Globalization.CultureInfo ci;
    cls_Common objCommon = new cls_Common();
    string strGender;
    /// <summary>
    /// Read from the query string on every request; the save handler uses it to build the stored
    /// file name.
    /// </summary>
    int intEmpid;
    /// <summary>
    /// Set by GetEmpDetailsbyID during the country, state and city walk. The save handler declares
    /// locals with the same names, so it reads the dropdowns directly and not these fields.
    /// </summary>
    int intCountry;
    int intState;
    int intNativeplace;
    /// <summary>
    /// The single data object that every list load, profile read and profile write in this page
    /// goes through.
    /// </summary>
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// First holds the employee row. GetEmpDetailsbyID replaces it with the pending-request result
    /// when a request id exists, so the controls are filled from that result.
    /// </summary>
    DataSet ds_Empdetails;
    /// <summary>
    /// Runs on every request. Setup and label text happen every time, but data binding and the
    /// profile load happen only on the first request, so values the user has edited are not
    /// overwritten on postback.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // The base page load runs before anything here reads session or resources.
            base.Page_Load(sender, e);
            GC.Collect();
            String culturename = Convert.ToString(Session["Session_ActiveLanguage"]);
            // The session language value is used as the resource base name and looked up in the
            // App_GlobalResources assembly. Every label lookup in LoadStrings uses this instance.
            rm = new ResourceManager(culturename, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            objCommon.menu("EmployeeMaster", "18");// This line is to write the Menu item and item index
            // Must follow the ResourceManager assignment, because LoadStrings dereferences rm for
            // most labels.
            LoadStrings(ci);
            // Convert.ToInt32 of a missing query value gives 0. A non-numeric value throws
            // FormatException, which the catch below rethrows.
            intEmpid = Convert.ToInt32(Request.QueryString["Emp_Id"]);
            // The religion and country lists are bound before GetEmpDetailsbyID, because that
            // method selects stored values in those lists and the religion check needs the items
            // to exist.
            if (!Page.IsPostBack)
            {
                // Copies the session date format into a hidden field so the browser side can read
                // it.
                Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
                BindingReligion();
                fillCountriesddl();
                GetEmpDetailsbyID(intEmpid);
            }
            else
            {
                // On postback the profile dataset that GetEmpDetailsbyID cached in session is cast
                // back from there.
                if (Session["MyProfileDB"] != null)
                {
                    DataSet ds_MyProfileDB = (DataSet)Session["MyProfileDB"];
                }
            }           
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// Button captions and a few labels are fixed English text; the other labels come from the
    /// resource file in culture ci. ResourceManager.GetString returns null for a missing key, and
    /// the label then renders empty.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        try
        {
            // The non-breaking spaces put a small gap in front of the button caption.
            btn_Myprofile_Save.Text = "&nbsp;&nbsp;Save";
            btn_Cancel.Text = "&nbsp;&nbsp;Cancel";
            lbl_SwipecardNo.Text = "Card No.";
            lbl_HeaderMyProfileView.Text = "MyProfile View";
            lbl_BloodGroup.Text = rm.GetString("EmployeeMaster_BloodGroup", ci);
            lbl_City.Text = rm.GetString("Masters_Generic_City", ci);
            lbl_ContactAddress.Text = rm.GetString("EmployeeMaster_ContactAddress", ci);
            lbl_Country.Text = rm.GetString("Masters_Generic_Country", ci);
            lbl_DateofBirth.Text = rm.GetString("EmployeeMaster_DateOfBirth", ci);
            lbl_DateofBirthAsPerRec.Text = rm.GetString("EmployeeMaster_DateOfBirthAsPerRecord", ci);
            lbl_District.Text = rm.GetString("EmployeeMaster_District", ci);
            lbl_EmailID.Text = rm.GetString("EmployeeMaster_EmailId", ci);
            lbl_EmployeeFirstName.Text = rm.GetString("email_EmployeeName", ci);
            lbl_FathersName.Text = rm.GetString("EmployeeMaster_FathersName", ci);
            lbl_LastName.Text = rm.GetString("EmployeeMaster_LastName", ci);
            lbl_Maritalstatus.Text = rm.GetString("EmployeeMaster_MaritalStatus", ci);
            lbl_MiddleName.Text = rm.GetString("EmployeeMaster_MiddleName", ci);
            lbl_MobileNumber.Text = rm.GetString("EmployeeMaster_MobileNumber", ci);
            lbl_MothersName.Text = rm.GetString("EmployeeMaster_MothersName", ci);
            lbl_Nationality.Text = rm.GetString("EmployeeMaster_Nationality", ci);
            lbl_PermanentAddress.Text = rm.GetString("EmployeeMaster_PermanentAddress", ci);
            lbl_PersonalMailID.Text = rm.GetString("EmployeeMaster_PersionalMailId", ci);
            lbl_PhoneNumber.Text = rm.GetString("EmployeeMaster_PhoneNumber", ci);
            lbl_Religion.Text = rm.GetString("EmployeeMaster_Religion", ci);
            lbl_State.Text = rm.GetString("Masters_Generic_State", ci);
            rbtn_Married.Text = rm.GetString("rbtn_EmployeeMaster_Married", ci);
            rbtn_Single.Text = rm.GetString("rbtn_EmployeeMaster_Single", ci);
            // Indexing item 0 requires each list to hold at least one item when this runs, or an
            // ArgumentOutOfRangeException is thrown. On postbacks the country list restored from
            // view state starts with the "-Select-" item, so that item's text is replaced here.
            ddl_Country.Items[0].Text = rm.GetString("Select", ci);
            ddl_State.Items[0].Text = rm.GetString("Select", ci);
            ddl_City.Items[0].Text = rm.GetString("Select", ci);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// Checks the proof file, then saves only when at least one of eight key fields differs from
    /// its session copy. It writes the file, sends all form values as a pending insert or update,
    /// and finally alerts and redirects on the client side.
    /// </summary>
    protected void btn_Myprofile_Save_Click(object sender, EventArgs e)
    {
        try
        {
            // With no file chosen, the else branch shows an alert and returns, and nothing is
            // stored.
            if (fu_proofDoc.HasFile == true)
            {
                string ext = "";
                // 5242880 bytes is 5 × 1024 × 1024, which is the 5MB named in the alert below.
                Int32 _fileSize = 5242880;

                // GetExtension returns the extension with its leading dot; for example
                // "report.pdf" gives ".pdf", which passes this check.
                ext = System.IO.Path.GetExtension(fu_proofDoc.FileName);
                if (!ext.Contains(".jpeg") && !ext.Contains(".jpg") && !ext.Contains(".pdf") && !ext.Contains(".doc") && !ext.Contains(".docx"))
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Please Upload only PDF,DOC,JPEG.JPG extension file format');", true);
                    return;
                }
                else
                {
                    // ContentLength is in bytes. A size of 0 is rejected along with anything above
                    // the limit, and a file of exactly 5242880 bytes is allowed.
                    Int32 _uploadfileSize = fu_proofDoc.PostedFile.ContentLength;

                    if (_uploadfileSize == 0 || _uploadfileSize > _fileSize)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Maximum upload file size is 5MB.');", true);
                        return;
                    }
                    else
                    {
                        try
                        {
                            // The extension is read again from the posted file name; this value
                            // becomes the suffix of the stored file.
                            ext = System.IO.Path.GetExtension(fu_proofDoc.PostedFile.FileName);
                            DirectoryInfo oDir;
                            // The target folder is only checked and never created here. If it is
                            // missing the user gets an alert and nothing is written.
                            oDir = new DirectoryInfo(Server.MapPath("~/Transactions/LeaveApplicationUploadFiles"));
                            if (!(oDir.Exists))
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('The Application doest not contain Leave Application Upload Files folder, please create it');", true);
                                return;
                            }
                        }
                        catch (Exception)
                        {
                            // Any exception from path mapping or the directory check ends the save
                            // with a generic alert.
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('File Could not be uploaded');", true);
                            return;
                        }

                    }
                }
                // Computed the same way as CheckMstatus: Married wins if both radios are checked,
                // and the value stays empty if neither is.
                String strMstatus = "";

                if (rbtn_Single.Checked == true)
                    strMstatus = "Single";
                if (rbtn_Married.Checked == true)
                    strMstatus = "Married";
               
                // Convert.ToString turns a missing session value into "", so an empty textbox
                // counts as unchanged against a missing key. When all eight values match, the
                // method ends with no save, no file write and no alert.
                if (Convert.ToString(txt_EmpFirstName.Text) != Convert.ToString(Session["My_fstNme"])
                    || Convert.ToString(txt_MiddleName.Text) != Convert.ToString(Session["My_mNme"])
                    || Convert.ToString(txt_LastName.Text) != Convert.ToString(Session["My_lstNme"])
                    || Convert.ToString(txt_ContactAddress.Text) != Convert.ToString(Session["My_ConAddr"])
                    || Convert.ToString(txt_PermanentAddress.Text) != Convert.ToString(Session["My_PermAddr"])
                   || Convert.ToString(strMstatus) != Convert.ToString(Session["My_Mstate"])
                   || Convert.ToString(txt_PhoneNo.Text) != Convert.ToString(Session["My_PhnNo"])
                   || Convert.ToString(txt_MobileNo.Text) != Convert.ToString(Session["My_mobileNo"]))
                {                  
                    // These locals hide the page fields of the same names for the rest of this
                    // block.
                    int intCountry = 0; int intState = 0; int intcity = 0; int intEmp_Id = 0; int intReligion;
                    String _strMstatus; string strswipecardNo = string.Empty; string _strDistrict;
                    // Convert.ToInt32 needs a numeric selected value; an empty religion list gives
                    // "" and throws FormatException.
                    intReligion = Convert.ToInt32(ddlReligion.SelectedValue);

                    // TryParse leaves 0 on failure, so an empty or non-numeric country, state or
                    // city selection is sent as 0 and no exception is thrown.
                    int.TryParse(ddl_Country.SelectedValue, out intCountry);
                    int.TryParse(ddl_State.SelectedValue, out intState);
                    int.TryParse(ddl_City.SelectedValue, out intcity);
                    string path = string.Empty;
                    string fileOutPath = string.Empty;
                    strswipecardNo = txt_SwipeCardNo.Text.Trim();
                    _strDistrict = txt_District.Text.ToString();
                    intEmp_Id = Convert.ToInt32(Request.QueryString["Emp_Id"]);
                    _strMstatus = CheckMstatus(rbtn_Single, rbtn_Married);
                    // The name is "myprf_", the employee id, "_", the time stamp and the
                    // extension, for example myprf_42_<stamp>.pdf. "hh" is the 12-hour clock, so
                    // two uploads twelve hours apart on the same day get the same name, and the
                    // next call resolves that clash.
                    path = (Server.MapPath("~/Transactions/LeaveApplicationUploadFiles/")) + "myprf_" + intEmpid + "_" + System.DateTime.Now.ToString("ddMMyyyy_hhmmss") + ext;
                    // Returns the path unchanged if it is free; otherwise it adds or raises a
                    // "(n)" counter until the name is unused.
                    fileOutPath = AppendFileNumberIfExists(path, ext);
                    // The file is written before the database call, so the path sent in @Path
                    // names a file that was already saved.
                    fu_proofDoc.SaveAs(fileOutPath);
                    Hashtable htValues = new Hashtable();
                    // "0" means GetEmpDetailsbyID found no existing request id, so an insert is
                    // tagged "I". Any other value is sent with tag "U" as @myprofileID.
                    if (hdnMyProfileID.Value == "0")
                    {
                        htValues.Add("@tag", "I");
                    }
                    else
                    {
                        htValues.Add("@tag", "U");
                        htValues.Add("@myprofileID", hdnMyProfileID.Value.ToString());
                    }
                    htValues.Add("@Employee_Id", intEmp_Id);
                    htValues.Add("@SwipeCardNo", strswipecardNo);
                    htValues.Add("@Employee_FirstName", txt_EmpFirstName.Text.ToString().Trim());
                    htValues.Add("@Employee_MiddleName", txt_MiddleName.Text.ToString().Trim());
                    htValues.Add("@Employee_LastName", txt_LastName.Text.ToString());
                    htValues.Add("@Father_name", txt_FatherName.Text.ToString().Trim());
                    htValues.Add("@Mother_name", txt_MotherName.Text.ToString().Trim());
                    // Both dates are sent as the raw textbox text, in whatever format the page
                    // displayed them.
                    htValues.Add("@DateofBirth", txt_dob.Text.ToString().Trim());
                    htValues.Add("@DateofBirth_Record", txt_dobrecord.Text.ToString().Trim());
                    htValues.Add("@Blood_Group", txt_BloodGroup.Text.ToString().Trim());
                    htValues.Add("@EmailId", txt_EmailID.Text.ToString().Trim());
                    htValues.Add("@Personal_mailid", txt_PerEmailId.Text.ToString().Trim());
                    htValues.Add("@Contact_Address", txt_ContactAddress.Text.ToString().Trim());
                    htValues.Add("@Permanent_Address", txt_PermanentAddress.Text.ToString().Trim());
                    htValues.Add("@Phone_Number", txt_PhoneNo.Text.ToString().Trim());
                    htValues.Add("@Mobile_Number", txt_MobileNo.Text.ToString().Trim());
                    htValues.Add("@Marital_status", _strMstatus);
                    htValues.Add("@Nationality", txt_Nationality.Text.ToString().Trim());
                    htValues.Add("@Religion", intReligion);
                    htValues.Add("@Country", intCountry);
                    htValues.Add("@State", intState);
                    htValues.Add("@City", intcity);
                    htValues.Add("@District", _strDistrict);
                    // Every submission is stored as "Pending"; GetEmpDetailsbyID uses the same
                    // status when it reads a request back.
                    htValues.Add("@Status", "Pending");
                    htValues.Add("@Path", fileOutPath);
                    // The returned dataset is not used by the save path; success is assumed unless
                    // the call throws.
                    objEmployee.InsertUpdateMyProfileDetails(htValues);

                    // The upper-case comparison makes the match case-insensitive. If the return
                    // address is this page itself, the dashboard is used instead, so the user is
                    // not sent back to the form.
                    if (Convert.ToString(Session["MyProfileURL"]).ToUpper() == "/MASTERS/TA_UI_MASTER_MYPROFILEVIEW.ASPX")
                    {
                        Session["MyProfileURL"] = "/Dashboard.aspx";
                    }

                    // The alert runs first, then location.replace loads the return address in
                    // place of the current history entry, so Back does not return to the submitted
                    // form.
                    string strAlert = "alert('My Profile Saved Successfully');location.replace('" + Convert.ToString(Session["MyProfileURL"]) + "');";
                    Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", strAlert, true);                  
                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Upload the required document to update my profile details in the system.');", true);
                return;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// Returns "Female" when r2 is checked, even if r1 is checked too. Returns "Male" when only r1
    /// is checked, and "" when neither is.
    /// </summary>
    private String CheckGender(RadioButton r1, RadioButton r2)
    {
        String strGender = "";
        if (r1.Checked == true)
            strGender = "Male";
        if (r2.Checked == true)
            strGender = "Female";
        return (strGender);
    }
    private String CheckMstatus(RadioButton r1, RadioButton r2)
    {
        String strGender = "";
        if (r1.Checked == true)
            strGender = "Single";
        if (r2.Checked == true)
            strGender = "Married";
        return (strGender);
    }
    /// <summary>
    /// Uses the same rule as the save handler for a return address that points at this page.
    /// Redirect with endResponse false lets the rest of the page lifecycle run instead of ending
    /// the response at once.
    /// </summary>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        try
        {
            if (Convert.ToString(Session["MyProfileURL"]).ToUpper() == "/MASTERS/TA_UI_MASTER_MYPROFILEVIEW.ASPX")
            {
                Session["MyProfileURL"] = "/Dashboard.aspx";
            }
            Response.Redirect(Convert.ToString(Session["MyProfileURL"]), false);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #region Fillfunctions
    /// <summary>
    /// Binds religion names as text and ids as values. When the dataset is null or empty the list
    /// keeps the items it already had. Tables[0] must exist whenever the dataset is not null.
    /// </summary>
    private void BindingReligion()
    {
        DataSet ds_religion = new DataSet();
        ds_religion = objEmployee.SelectReligion();
        if (ds_religion != null)
        {
            if (ds_religion.Tables[0].Rows.Count > 0)
            {
                ddlReligion.DataSource = ds_religion;
                ddlReligion.DataTextField = "Name";
                ddlReligion.DataValueField = "Id";
                ddlReligion.DataBind();
            }
            // Disposing is done after DataBind, by which point the list items have already been
            // copied out of the dataset.
            ds_religion.Dispose();
        }
        // Each item gets a title attribute equal to its text, which shows as hover text for long
        // names. ASP.NET does not keep ListItem attributes in view state, so the titles appear
        // only on requests that run this loop.
        foreach (ListItem li in ddlReligion.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
    /// <summary>
    /// Clears the list before binding. GetEmpDetailsbyID calls this again after Page_Load did, and
    /// the clear keeps the items from appearing twice.
    /// </summary>
    private void fillCountriesddl()
    {
        DataSet ds_complaintdepartment = new DataSet();
        ds_complaintdepartment = objEmployee.SelectCountries();
        ddl_Country.Items.Clear();
        if (ds_complaintdepartment != null)
        {
            if (ds_complaintdepartment.Tables[0].Rows.Count > 0)
            {
                ddl_Country.DataSource = ds_complaintdepartment;
                ddl_Country.DataTextField = "Title";
                ddl_Country.DataValueField = "ID";
                ddl_Country.DataBind();
            }
            // The "-Select-" item with value "0" is added only when the dataset is not null. That
            // "0" matches the "0" checks in GetEmpDetailsbyID, which stop the state and city
            // loads.
            ddl_Country.Items.Insert(0, new ListItem("-Select-", "0"));
        }
        foreach (ListItem li in ddl_Country.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
    /// <summary>
    /// Binds the states of one country, using "Title" as text and "ID" as value. When the query
    /// returns no rows, DataBind is skipped and the list keeps its previous items.
    /// </summary>
    private void fillStateddl(int country)
    {
        DataSet ds_state = new DataSet();
        ds_state = objEmployee.SelectStates(country);
        if (ds_state != null)
        {
            if (ds_state.Tables[0].Rows.Count > 0)
            {
                ddl_State.DataSource = ds_state;
                ddl_State.DataTextField = "Title";
                ddl_State.DataValueField = "ID";
                ddl_State.DataBind();
            }
            ds_state.Dispose();
        }
        foreach (ListItem li in ddl_State.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
    /// <summary>
    /// Binds the cities of one state in the same way. With no rows the city list keeps whatever it
    /// held before.
    /// </summary>
    private void fillCityddl(int state)
    {
        DataSet ds_city = new DataSet();
        ds_city = objEmployee.SelectCities(state);
        if (ds_city != null)
        {
            if (ds_city.Tables[0].Rows.Count > 0)
            {
                ddl_City.DataSource = ds_city;
                ddl_City.DataTextField = "Title";
                ddl_City.DataValueField = "ID";
                ddl_City.DataBind();
            }
            ds_city.Dispose();
        }
        foreach (ListItem li in ddl_City.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
    /// <summary>
    /// Reloads only the state list for the chosen country; the city list is left as it was.
    /// Choosing "-Select-" passes 0.
    /// </summary>
    protected void ddl_Country_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            int intCountry = Convert.ToInt32(ddl_Country.SelectedValue);
            fillStateddl(intCountry);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion
    /// <summary>
    /// Reads the employee row and fixes hdnMyProfileID. If a request id exists, it swaps in the
    /// pending request's data, caches a second lookup by employee id in session, and fills every
    /// control from row 0 of table 0. It then loads the country, state and city lists in turn and
    /// sets border colours from the flags in table 1.
    /// </summary>
    private void GetEmpDetailsbyID(int Empid)
    {
        try
        {
            ds_Empdetails = new DataSet();
            ds_Empdetails = objEmployee.Select_EmployeeDetailsbyId(Empid);
            // Tables[0] is read right after the null check, so a non-null result must have at
            // least one table. With no rows, hdnMyProfileID keeps its current value.
            if ((ds_Empdetails != null) && (ds_Empdetails.Tables[0].Rows.Count > 0))
            {
                if (ds_Empdetails.Tables[0].Rows[0]["myprofileID"] != System.DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["myprofileID"]) != string.Empty)
                {
                    hdnMyProfileID.Value = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["myprofileID"]);
                }
                else
                {
                    hdnMyProfileID.Value = "0";
                }

              
            }

            // For an existing request, tag "E" with status "Pending" and the request id replaces
            // ds_Empdetails. Every field filled below then shows that request's values rather than
            // the first row read.
            if (hdnMyProfileID.Value != "0")
            {
                Hashtable HtMyProfileInfo = new Hashtable();
                HtMyProfileInfo.Add("@tag", "E");
                HtMyProfileInfo.Add("@Status", "Pending");
                HtMyProfileInfo.Add("@myprofileID", hdnMyProfileID.Value.ToString());
                ds_Empdetails = objEmployee.InsertUpdateMyProfileDetails(HtMyProfileInfo);
            }

            // The second "E" lookup is keyed by the query-string employee id. Its result is stored
            // as Session["MyProfileDB"], which Page_Load casts back on postbacks.
            DataSet _ds_MyProfileDB = new DataSet();
            Hashtable htvalues = new Hashtable();
            htvalues.Add("@tag", "E");
            htvalues.Add("@Employee_Id", Convert.ToInt32(Request.QueryString["Emp_Id"]));
            _ds_MyProfileDB = objEmployee.InsertUpdateMyProfileDetails(htvalues);
            Session["MyProfileDB"] = _ds_MyProfileDB;

            if (ds_Empdetails != null)
            {
                // Each field below is set only when the column is neither DBNull nor empty;
                // otherwise the control keeps its markup value.
                if (ds_Empdetails.Tables.Count > 0 && ds_Empdetails.Tables[0].Rows.Count > 0)
                {
                    if (ds_Empdetails.Tables[0].Rows[0]["Employee_FirstName"] != System.DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Employee_FirstName"]) != "")
                    {
                        txt_EmpFirstName.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Employee_FirstName"]);
                    }
                    if (ds_Empdetails.Tables[0].Rows[0]["Employee_MiddleName"] != System.DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Employee_MiddleName"]) != "")
                    {
                        txt_MiddleName.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Employee_MiddleName"]);
                    }
                    if (ds_Empdetails.Tables[0].Rows[0]["Employee_LastName"] != System.DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Employee_LastName"]) != "")
                    {
                        txt_LastName.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Employee_LastName"]);
                    }
                    if (ds_Empdetails.Tables[0].Rows[0]["Father_name"] != System.DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Father_name"]) != "")
                    {
                        txt_FatherName.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Father_name"]);
                    }
                    if (ds_Empdetails.Tables[0].Rows[0]["Mother_name"] != System.DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Mother_name"]) != "")
                    {
                        txt_MotherName.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Mother_name"]);
                    }

                    DateTime _DOB = new DateTime();
                    DateTime _DOBasperRecord = new DateTime();
                    // A null, empty or default-marker birth date leaves the textbox blank.
                    // Otherwise the date is formatted with the session's MDateFormat, so a pattern
                    // such as dd/MM/yyyy gives two-digit day, two-digit month and four-digit year.
                    // An empty format string falls back to the general "G" format.
                    if (ds_Empdetails.Tables[0].Rows[0]["DateofBirth"] != System.DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["DateofBirth"]) != "" && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["DateofBirth"]) != "1900-01-01 00:00:00.000")
                    {
                        _DOB = Convert.ToDateTime(ds_Empdetails.Tables[0].Rows[0]["DateofBirth"]);
                        txt_dob.Text = _DOB.ToString(Convert.ToString(Session["MDateFormat"]));
                    }
                    // The record date has no default-marker exclusion and is shown whenever it is
                    // present.
                    if (ds_Empdetails.Tables[0].Rows[0]["DateofBirth_Record"] != System.DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["DateofBirth_Record"]) != "")
                    {
                        _DOBasperRecord = Convert.ToDateTime(ds_Empdetails.Tables[0].Rows[0]["DateofBirth_Record"]);
                        txt_dobrecord.Text = _DOBasperRecord.ToString(Convert.ToString(Session["MDateFormat"]));
                    }

                    if (ds_Empdetails.Tables[0].Rows[0]["Blood_Group"] != System.DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Blood_Group"]) != "")
                    {
                        txt_BloodGroup.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Blood_Group"]);
                    }
                    if (ds_Empdetails.Tables[0].Rows[0]["EmailId"] != System.DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["EmailId"]) != "")
                    {
                        txt_EmailID.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["EmailId"]);
                    }
                    if (ds_Empdetails.Tables[0].Rows[0]["Contact_Address"] != System.DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Contact_Address"]) != "")
                    {
                        txt_ContactAddress.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Contact_Address"]);
                    }
                    if (ds_Empdetails.Tables[0].Rows[0]["Permanent_Address"] != System.DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Permanent_Address"]) != "")
                    {
                        txt_PermanentAddress.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Permanent_Address"]);
                    }
                    if (ds_Empdetails.Tables[0].Rows[0]["Phone_Number"] != System.DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Phone_Number"]) != "")
                    {
                        txt_PhoneNo.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Phone_Number"]);
                    }
                    if (ds_Empdetails.Tables[0].Rows[0]["Mobile_Number"] != System.DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Mobile_Number"]) != "")
                    {
                        txt_MobileNo.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Mobile_Number"]);
                    }
                    string strMStatus = "";
                    if (ds_Empdetails.Tables[0].Rows[0]["Marital_status"] != System.DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Marital_status"]) != "")
                    {
                        strMStatus = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Marital_status"]);
                        // Only the exact, case-sensitive texts "Single" and "Married" check a
                        // radio. Any other value leaves both unchecked, and CheckMstatus would
                        // then send "" on save.
                        if (strMStatus == "Single" && strMStatus != null)
                        {
                            rbtn_Single.Checked = true;
                        }
                        else if (strMStatus == "Married" && strMStatus != null)
                        {
                            rbtn_Married.Checked = true;
                        }
                    }
                    if (ds_Empdetails.Tables[0].Rows[0]["Nationality"] != System.DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Nationality"]) != "")
                    {
                        txt_Nationality.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Nationality"]);
                    }
                    // The stored religion is selected only if an enabled item with that value
                    // exists. Setting SelectedValue to a value that is not in the list would throw
                    // ArgumentOutOfRangeException.
                    if (ds_Empdetails.Tables[0].Rows[0]["ReligionId"] != System.DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["ReligionId"]) != "" && ddlReligion.Items.FindByValue(ds_Empdetails.Tables[0].Rows[0]["ReligionId"].ToString()) != null && ddlReligion.Items.FindByValue(ds_Empdetails.Tables[0].Rows[0]["ReligionId"].ToString()).Enabled == true)
                    {
                        ddlReligion.SelectedValue = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["ReligionId"]);
                    }
                    if (ds_Empdetails.Tables[0].Rows[0]["Personal_mailid"] != System.DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Personal_mailid"]) != "")
                    {
                        txt_PerEmailId.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Personal_mailid"]);
                    }
                    if (ds_Empdetails.Tables[0].Rows[0]["SwipeCardNo"] != DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["SwipeCardNo"]) != string.Empty)
                    {
                        txt_SwipeCardNo.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["SwipeCardNo"]);
                    }
                    if (ds_Empdetails.Tables[0].Rows[0]["District"] != DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["District"]) != string.Empty)
                    {
                        txt_District.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["District"]);
                    }
                    // Read again from the row now in ds_Empdetails, which may be the
                    // pending-request result swapped in above.
                    if (ds_Empdetails.Tables[0].Rows[0]["myprofileID"] != System.DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["myprofileID"]) != string.Empty)
                    {
                        hdnMyProfileID.Value = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["myprofileID"]);
                    }
                    else
                    {
                        hdnMyProfileID.Value = "0";
                    }
                    // The country list is cleared and rebound here so the stored country can be
                    // selected from fresh items.
                    fillCountriesddl();
                    string strCountry = string.Empty;
                    string strState = string.Empty;
                    string strNativePlace = string.Empty;
                    // Stored values are restored in order: country, then its states, then state,
                    // then its cities, then city. A "0" at any level stops the chain; for example
                    // country "5" with state "0" loads the states and selects "0", but never loads
                    // cities. Each value set through SelectedValue must already be in the list, or
                    // the assignment throws.
                    if ((ds_Empdetails.Tables[0].Rows[0]["country"] != System.DBNull.Value) && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["country"]) != "")
                    {
                        ddl_Country.SelectedValue = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["country"]);
                        strCountry = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["country"]);
                        if (strCountry != "0")
                        {
                            // No local is declared in this method, so these assignments update the
                            // page fields and also copy the choice into session keys "country",
                            // "state" and "city".
                            intCountry = Convert.ToInt32(ddl_Country.SelectedValue);
                            Session["country"] = ddl_Country.SelectedValue;
                            fillStateddl(intCountry);
                            if ((ds_Empdetails.Tables[0].Rows[0]["state"] != System.DBNull.Value) && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["state"]) != "")
                            {
                                ddl_State.SelectedValue = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["state"]);
                                strState = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["state"]);
                                if (strState != "0")
                                {
                                    intState = Convert.ToInt32(ddl_State.SelectedValue);
                                    Session["state"] = ddl_State.SelectedValue;
                                    fillCityddl(intState);
                                    if ((ds_Empdetails.Tables[0].Rows[0]["Native_Place"] != System.DBNull.Value) && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Native_Place"]) != "")
                                    {
                                        ddl_City.SelectedValue = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Native_Place"]);
                                        strNativePlace = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Native_Place"]);
                                        if (strNativePlace != "0")
                                        {
                                            intNativeplace = Convert.ToInt32(ddl_City.SelectedValue);
                                            Session["city"] = ddl_City.SelectedValue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Table 1 holds one flag per column. A value of "1" gives the matching control a
                // red (#FF0000) border, any other non-null value gives it the other border colour,
                // and DBNull leaves its style untouched.
                if (ds_Empdetails.Tables.Count > 1 && ds_Empdetails.Tables[1].Rows.Count > 0)
                {
                    if (ds_Empdetails.Tables[1].Rows[0]["Employee_FirstName"] != System.DBNull.Value)
                    {
                        if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["Employee_FirstName"]) == "1")
                        {
                            txt_EmpFirstName.Style.Add("border-color", "#FF0000");
                        }
                        else
                        {
                            txt_EmpFirstName.Style.Add("border-color", "#d2d6de");
                        }
                    }
                    if (ds_Empdetails.Tables[1].Rows[0]["Employee_MiddleName"] != System.DBNull.Value)
                    {
                        if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["Employee_MiddleName"]) == "1")
                        {
                            txt_MiddleName.Style.Add("border-color", "#FF0000");
                        }
                        else
                        {
                            txt_MiddleName.Style.Add("border-color", "#d2d6de");
                        }
                    }
                    if (ds_Empdetails.Tables[1].Rows[0]["Employee_LastName"] != System.DBNull.Value)
                    {
                        if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["Employee_LastName"]) == "1")
                        {
                            txt_LastName.Style.Add("border-color", "#FF0000");
                        }
                        else
                        {
                            txt_LastName.Style.Add("border-color", "#d2d6de");
                        }
                    }
                    if (ds_Empdetails.Tables[1].Rows[0]["Father_name"] != System.DBNull.Value)
                    {
                        if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["Father_name"]) == "1")
                        {
                            txt_FatherName.Style.Add("border-color", "#FF0000");
                        }
                        else
                        {
                            txt_FatherName.Style.Add("border-color", "#d2d6de");
                        }
                    }
                    if (ds_Empdetails.Tables[1].Rows[0]["Mother_name"] != System.DBNull.Value)
                    {
                        if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["Mother_name"]) == "1")
                        {
                            txt_MotherName.Style.Add("border-color", "#FF0000");
                        }
                        else
                        {
                            txt_MotherName.Style.Add("border-color", "#d2d6de");
                        }
                    }
                    if (ds_Empdetails.Tables[1].Rows[0]["DateofBirth"] != System.DBNull.Value)
                    {
                        if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["DateofBirth"]) == "1")
                        {
                            txt_dob.Style.Add("border-color", "#FF0000");
                        }
                        else
                        {
                            txt_dob.Style.Add("border-color", "#d2d6de");
                        }
                    }
                    if (ds_Empdetails.Tables[1].Rows[0]["DateofBirth_Record"] != System.DBNull.Value)
                    {
                        if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["DateofBirth_Record"]) == "1")
                        {
                            txt_dobrecord.Style.Add("border-color", "#FF0000");
                        }
                        else
                        {
                            txt_dobrecord.Style.Add("border-color", "#d2d6de");
                        }
                    }
                    if (ds_Empdetails.Tables[1].Rows[0]["Blood_Group"] != System.DBNull.Value)
                    {
                        if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["Blood_Group"]) == "1")
                        {
                            txt_BloodGroup.Style.Add("border-color", "#FF0000");
                        }
                        else
                        {
                            txt_BloodGroup.Style.Add("border-color", "#d2d6de");
                        }
                    }
                    if (ds_Empdetails.Tables[1].Rows[0]["EmailId"] != System.DBNull.Value)
                    {
                        if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["EmailId"]) == "1")
                        {
                            txt_EmailID.Style.Add("border-color", "#FF0000");
                        }
                        else
                        {
                            txt_EmailID.Style.Add("border-color", "#d2d6de");
                        }
                    }
                    if (ds_Empdetails.Tables[1].Rows[0]["Contact_Address"] != System.DBNull.Value)
                    {
                        if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["Contact_Address"]) == "1")
                        {
                            txt_ContactAddress.Style.Add("border-color", "#FF0000");
                        }
                        else
                        {
                            txt_ContactAddress.Style.Add("border-color", "#d2d6de");
                        }
                    }
                    if (ds_Empdetails.Tables[1].Rows[0]["Permanent_Address"] != System.DBNull.Value)
                    {
                        if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["Permanent_Address"]) == "1")
                        {
                            txt_PermanentAddress.Style.Add("border-color", "#FF0000");
                        }
                        else
                        {
                            txt_PermanentAddress.Style.Add("border-color", "#d2d6de");
                        }
                    }
                    if (ds_Empdetails.Tables[1].Rows[0]["Phone_Number"] != System.DBNull.Value)
                    {
                        if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["Phone_Number"]) == "1")
                        {
                            txt_PhoneNo.Style.Add("border-color", "#FF0000");
                        }
                        else
                        {
                            txt_PhoneNo.Style.Add("border-color", "#d2d6de");
                        }
                    }
                    if (ds_Empdetails.Tables[1].Rows[0]["Mobile_Number"] != System.DBNull.Value)
                    {
                        if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["Mobile_Number"]) == "1")
                        {
                            txt_MobileNo.Style.Add("border-color", "#FF0000");
                        }
                        else
                        {
                            txt_MobileNo.Style.Add("border-color", "#d2d6de");
                        }
                    }
                    if (ds_Empdetails.Tables[1].Rows[0]["Marital_status"] != System.DBNull.Value)
                    {
                        if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["Marital_status"]) == "1")
                        {
                            // The marital status flag colours only the Married radio; the Single
                            // radio is never styled here.
                            rbtn_Married.Style.Add("border-color", "#FF0000");
                        }
                        else
                        {
                            rbtn_Married.Style.Add("border-color", "#d2d6de");
                        }
                    }
                    if (ds_Empdetails.Tables[1].Rows[0]["Nationality"] != System.DBNull.Value)
                    {
                        if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["Nationality"]) == "1")
                        {
                            txt_Nationality.Style.Add("border-color", "#FF0000");
                        }
                        else
                        {
                            txt_Nationality.Style.Add("border-color", "#d2d6de");
                        }
                    }
                    if (ds_Empdetails.Tables[1].Rows[0]["ReligionId"] != System.DBNull.Value)
                    {
                        if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["ReligionId"]) == "1")
                        {
                            ddlReligion.Style.Add("border-color", "#FF0000");
                        }
                        else
                        {
                            ddlReligion.Style.Add("border-color", "#d2d6de");
                        }
                    }
                    if (ds_Empdetails.Tables[1].Rows[0]["Personal_mailid"] != System.DBNull.Value)
                    {
                        if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["Personal_mailid"]) == "1")
                        {
                            txt_PerEmailId.Style.Add("border-color", "#FF0000");
                        }
                        else
                        {
                            txt_PerEmailId.Style.Add("border-color", "#d2d6de");
                        }
                    }
                    if (ds_Empdetails.Tables[1].Rows[0]["SwipeCardNo"] != System.DBNull.Value)
                    {
                        if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["SwipeCardNo"]) == "1")
                        {
                            txt_SwipeCardNo.Style.Add("border-color", "#FF0000");
                        }
                        else
                        {
                            txt_SwipeCardNo.Style.Add("border-color", "#d2d6de");
                        }
                    }
                    if (ds_Empdetails.Tables[1].Rows[0]["District"] != System.DBNull.Value)
                    {
                        if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["District"]) == "1")
                        {
                            txt_District.Style.Add("border-color", "#FF0000");
                        }
                        else
                        {
                            txt_District.Style.Add("border-color", "#d2d6de");
                        }
                    }
                    if (ds_Empdetails.Tables[1].Rows[0]["country"] != System.DBNull.Value)
                    {
                        if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["country"]) == "1")
                        {
                            ddl_Country.Style.Add("border-color", "#FF0000");
                        }
                        else
                        {
                            ddl_Country.Style.Add("border-color", "#d2d6de");
                        }
                    }
                    if (ds_Empdetails.Tables[1].Rows[0]["state"] != System.DBNull.Value)
                    {
                        if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["state"]) == "1")
                        {
                            ddl_State.Style.Add("border-color", "#FF0000");
                        }
                        else
                        {
                            ddl_State.Style.Add("border-color", "#d2d6de");
                        }
                    }
                    if (ds_Empdetails.Tables[1].Rows[0]["Native_Place"] != System.DBNull.Value)
                    {
                        // The Native_Place flag drives the city dropdown, which matches how
                        // Native_Place fills that list above.
                        if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["Native_Place"]) == "1")
                        {
                            ddl_City.Style.Add("border-color", "#FF0000");
                        }
                        else
                        {
                            ddl_City.Style.Add("border-color", "#d2d6de");
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            throw ex;

        }

    }
    protected void hh_Click(object sender, EventArgs e)
    {
        string filePath = Path.GetFullPath(Request.Path);
        string path = System.Web.HttpContext.Current.Request.Url.AbsolutePath;
    }
    /// <summary>
    /// Determines if the file exists, if it exists appends an whole number 
    /// extension to the filename by looking for the next available number
    /// </summary>
    /// <param name="file">path to the file</param>
    /// <param name="ext">extension of the file</param>
    /// <returns>the filename to save the file with</returns>
    private string AppendFileNumberIfExists(string file, string ext)
    {
        //check if file exists
        if (File.Exists(file))
        {
            // Reached only when the path is already taken; a free path is returned unchanged. The
            // folder and bare name are split apart so a counter can be placed before the
            // extension.
            string uploadLocation = Path.GetDirectoryName(file);
            string filename = Path.GetFileNameWithoutExtension(file);
            string extension = string.Empty;
            // An empty ext makes the method fall back to the extension of the path itself.
            if (ext == string.Empty)
            {
                extension = Path.GetExtension(file);
            }
            else
            {
                extension = ext;
            }
            int filenameCount = 0;
            //Create a regular expression that finds if the end of the name has (\d) for a match
            Regex endsWithNumberRoundBracket = new Regex(@"\(([0-9]+)\)$");
            // The pattern is tested on the name without its extension. For example, "scan(3)"
            // matches with 3 captured, while "myprf_42_stamp" does not match.
            Match match = endsWithNumberRoundBracket.Match(filename);
            // This is the separator before the counter. It is a space when a new counter is added,
            // giving "name (1)". It is empty when an existing counter is continued, so "scan(3)"
            // becomes "scan(4)" and not "scan (4)".
            string x = " ";
            if (match.Success)
            {
                x = string.Empty;
                // Group 1 holds only the digits. A digit run too large for int makes int.Parse
                // throw OverflowException.
                string valueInBrackets = match.Groups[1].Captures[0].Value;
                //Convert to int
                filenameCount = int.Parse(valueInBrackets);
                //remove the brackets and the value inside as we will be replacing it
                filename = filename.Replace("(" + valueInBrackets + ")", "");
            }
            // The format gives name, separator, "(count)", extension. For example, with
            // "myprf_42_stamp.pdf" taken, the loop tries "myprf_42_stamp (1).pdf", then "(2)", and
            // so on. It stops at the first name File.Exists reports as free.
            do
            {
                //just increase the filenamecount by 1 (whole number)
                filenameCount++;
                //glue the filename back together with a new increased number in parenthesis
                file = Path.Combine(uploadLocation, string.Format("{0}{3}({1}){2}", filename, filenameCount, extension, x));
            } while (File.Exists(file)); // Because we've added one to the filenameCount it's now not true and jumps out

        }
        //output
        return file;
    }
}
