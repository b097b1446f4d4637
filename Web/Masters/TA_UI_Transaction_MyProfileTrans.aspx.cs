/*
 * Lets an approver review one employee's pending profile change and approve or reject it.
 * Page_Load reads the employee id from the query string and calls GetEmpDetailsbyID, which fills
 * the read-only fields, puts the profile request id in hdnMyProfileID and sets the shared Status
 * field. Page_Load then uses Status and the viewer's session id to decide which of Approve, Reject
 * and Save stay enabled. On Save, the handler rechecks the viewer's authority and the request id,
 * sends the decision with tag "A" or "R" through InsertUpdateMyProfileDetails, and sends the
 * browser back to the sanctions list. A separate button downloads the file whose name
 * GetEmpDetailsbyID stored in Session["Path"].
 */
using System;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Threading;
using System.IO;

public partial class Masters_TA_UI_Transaction_MyProfileTrans : Base.BasePage
{

    /// <summary>
    /// Shared helper; only its menu call is used, once per request in Page_Load.
    /// </summary>
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Data access for employee records and profile requests; used for loading details, the E
    /// lookup and the A/R decision.
    /// </summary>
    EmployeeEventData objEmployee = new EmployeeEventData();
    String strEmailIdSanctionAuthority = "";
    String strEmailIdReportingTo = "";
    /// <summary>
    /// Holds the count GetRecordsCountLeaveReportingTo returns for the viewer; a count above zero
    /// disables Approve on first load.
    /// </summary>
    DataSet ds_RecordsCountLeaveReportingTo = new DataSet();
    /// <summary>
    /// One row with the Reporting_To and Leave_Sanc_Authority ids for the requested employee;
    /// Page_Load compares both with Session["EmpAutoId"] to pick which buttons stay enabled.
    /// </summary>
    DataSet ds_ReportingToSanctionAuthorityList = new DataSet();
    DataSet dsLeaveConversation = new DataSet();
    PermissionEventData objPermissionEventData = new PermissionEventData();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    /// <summary>
    /// Filled on first load from GetRecordsCountLeaveSanction, but no code on this page reads it.
    /// </summary>
    DataSet dsRecordsCount = new DataSet();

    /// <summary>
    /// Built in Page_Load on every request, so LoadStrings, the Save alerts and the download alert
    /// can rely on it; any code that runs before Page_Load must not use it.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    String strGender;
    /// <summary>
    /// Set from the Emp_Id query value on every request, postbacks included, so the Save handler
    /// works on the same employee the page showed; a missing value converts to 0.
    /// </summary>
    int intEmpid;
    int intCountry;
    int intState;
    int intNativeplace;
    /// <summary>
    /// Holds the employee dataset at first, then the result of the E lookup when a profile request
    /// exists.
    /// </summary>
    DataSet ds_Empdetails;
    /// <summary>
    /// Shared decision state: GetEmpDetailsbyID copies the stored request status into it, Page_Load
    /// then reads it, and the Save handler replaces it with the radio choice. It is not kept across
    /// postbacks.
    /// </summary>
    String Status;
    /// <summary>
    /// Copied from txt_Remark on Save and sent with the A or R update.
    /// </summary>
    String Remarks;
    String EmployeeName;
    String EmployeeEamilId;
    String strLeaveApplicationDate;
    String strNoOfDays;
    String Leave_FromDate;
    String Leave_ToDate;

    /// <summary>
    /// Base page work runs first, then culture and labels are set on every request. Reading the
    /// employee and deciding which buttons are enabled happens only on the first GET, because the
    /// enabled state is then kept by the controls across postbacks.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        try
        {
            base.Page_Load(sender, e);
            // Forces a full garbage collection on every request to this page.
            GC.Collect();

            String strCurrPageLan = Convert.ToString(Session["Session_ActiveLanguage"]);
            // The resource base name is the language stored in session, looked up in the
            // App_GlobalResources assembly; all later GetString calls use the culture of the
            // current thread.
            rm = new ResourceManager(strCurrPageLan, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

            objCommon.menu("Approvals", "248");


            //Settings for Page Language
            LoadStrings(ci);



            Session["SanctionSelected"] = "5";
            // Getting requested employee id
            intEmpid = Convert.ToInt32(Request.QueryString["Emp_Id"]);

            // The employee id is read above, outside this block, so it is also set when a button
            // posts back.
            if (!Page.IsPostBack)
            {

                // Gives client script the session's date format through a hidden field.
                Hidden1.Value = Convert.ToString(Session["IDateFormat"]);

                // Getting Employee Details
                GetEmpDetailsbyID(intEmpid);


                // Status here comes from GetEmpDetailsbyID, so this runs only for a request that
                // is still open; a decided request skips the viewer's count checks.
                if (Status != "Approved" && Status != "Rejected")
                {
                    ds_RecordsCountLeaveReportingTo = objLeaveApplicationEventData.GetRecordsCountLeaveReportingTo(Convert.ToInt32(Session["EmpAutoId"]));
                    // For example, a viewer with RecordsCount 2 gets Approve disabled here; the
                    // role checks below can enable it again.
                    if (Convert.ToInt32(ds_RecordsCountLeaveReportingTo.Tables[0].Rows[0]["RecordsCount"]) > 0)
                    {
                        rbApproved.Enabled = false;
                    }

                    //Check whether employee has permission to add leave sanctioning
                    dsRecordsCount = objLeaveApplicationEventData.GetRecordsCountLeaveSanction(Convert.ToInt32(Session["EmpAutoId"]));
                }




                //Get Reporting To and Leave Sanction Authority list
                ds_ReportingToSanctionAuthorityList = objLeaveApplicationEventData.GetReportingToSanctionAuthorityforID(intEmpid);


                // The role checks read Tables[0].Rows[0], so an employee with no reporting row
                // fails here with an exception.
                if (Status != "Approved" && Status != "Rejected")
                {
                    // SuperAdmin skips all role matching and can always approve or reject an open
                    // request.
                    if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin")
                    {
                        // A viewer who is both reporting manager and sanction authority gets both
                        // choices. A viewer who is only the reporting manager cannot approve. A
                        // viewer who is only the sanction authority gets Approve enabled. Anyone
                        // else keeps the enabled state set earlier.
                        if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Reporting_To"])
                            && Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Leave_Sanc_Authority"]))
                        {
                            rbApproved.Enabled = true;
                            rbRejected.Enabled = true;
                        }
                        else if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Reporting_To"]))
                        {
                            // A reporting manager alone can only reject; final approval belongs to
                            // the sanction authority.
                            rbApproved.Enabled = false;
                        }
                        else if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Leave_Sanc_Authority"]))
                        {
                            rbApproved.Enabled = true;
                        }
                    }
                    else
                    {
                        // SuperAdmin gets both options whatever the earlier count check set.
                        rbApproved.Enabled = true;
                        rbRejected.Enabled = true;
                    }
                }
                else if (Status == "Approved")
                {

                    // Once a request is approved, either approver role loses Save, so the decision
                    // cannot be changed from this page by them. Other viewers, such as SuperAdmin,
                    // keep Save.
                    if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Reporting_To"]))
                    {
                        btn_Myprofile_Save.Enabled = false;
                        // Clearing OnClientClick also removes any client-side script (such as a
                        // confirmation) wired to the button in markup.
                        btn_Myprofile_Save.OnClientClick = null;
                    }
                    else if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Leave_Sanc_Authority"]))
                    {
                        btn_Myprofile_Save.Enabled = false;
                        btn_Myprofile_Save.OnClientClick = null;
                    }

                }


            }


        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }

    /// <summary>
    /// This function is defined for setting language for the page 
    /// </summary>
    /// <param name="ci">Object of CultureInfo</param>
    private void LoadStrings(CultureInfo ci)
    {
        // Header, button and card labels are fixed English text; the employee field labels come
        // from the resource file for the active language.
        try
        {
            //Common String Started

            btn_Myprofile_Save.Text = "&nbsp;&nbsp;Save";
            // The non-breaking spaces leave room before the text, matching the Save button.
            btn_Cancel.Text = "&nbsp;&nbsp;Back";
            lbl_SwipecardNo.Text = "Card No.";
            lbl_EmployeeID.Text = "Employee Id";
            lbl_HeaderMyProfileView.Text = "MyProfile Sanction";
            lbl_Remark.Text = "Remarks";

            //Employee Master Part Strings
            lbl_BloodGroup.Text = rm.GetString("EmployeeMaster_BloodGroup", ci);
            // A key missing for the active language makes GetString return null, which leaves that
            // label empty.
            lbl_ContactAddress.Text = rm.GetString("EmployeeMaster_ContactAddress", ci);
            lbl_DateofBirthAsPerRec.Text = rm.GetString("EmployeeMaster_DateOfBirthAsPerRecord", ci);
            lbl_EmployeeFirstName.Text = rm.GetString("email_EmployeeName", ci);
            lbl_LastName.Text = rm.GetString("EmployeeMaster_LastName", ci);
            lbl_Maritalstatus.Text = rm.GetString("EmployeeMaster_MaritalStatus", ci);
            lbl_MiddleName.Text = rm.GetString("EmployeeMaster_MiddleName", ci);
            lbl_MobileNumber.Text = rm.GetString("EmployeeMaster_MobileNumber", ci);
            lbl_PermanentAddress.Text = rm.GetString("EmployeeMaster_PermanentAddress", ci);
            lbl_PhoneNumber.Text = rm.GetString("EmployeeMaster_PhoneNumber", ci);
            rbtn_Married.Text = rm.GetString("rbtn_EmployeeMaster_Married", ci);
            rbtn_Single.Text = rm.GetString("rbtn_EmployeeMaster_Single", ci);
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }

    #region save button
    /// <summary>
    /// Runs after Page_Load on the postback, so intEmpid, rm and ci are already set. No state from
    /// the first load is reused: authority and request id are read again from the database before
    /// anything is written.
    /// </summary>
    protected void btn_Myprofile_Save_Click(object sender, EventArgs e)
    {
        try
        {
            // The radio buttons define the decision; Status from the first load is not available
            // on a postback.
            if (rbApproved.Checked == true)
            {
                Status = "Approved";
            }
            else if (rbRejected.Checked == true)
            {
                Status = "Rejected";
            }
            else
            {
                Status = string.Empty;
            }
            if (Status == string.Empty)
            {
                // With neither radio checked, the handler alerts and returns without writing.
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_ChooseOption", ci) + "');", true);
                return;
            }

            // Choosing the status the request already has (passed in the query string) shows a
            // message and writes nothing; e.g. Status=Rejected in the URL plus Rejected checked
            // stops here.
            if (Convert.ToString(Request.QueryString["Status"]) == Status)
            {
                Message(rm.GetString("Alert_SelectAnyOtherOption", ci));
                return;
            }

            // The remark is read before the authority checks but only sent once they pass.
            Remarks = txt_Remark.Text;

            // Confirm the viewer may sanction the requested employee's profile
            String strViewerId = Convert.ToString(Session["EmpAutoId"]);
            // The group name must match "SuperAdmin" exactly for the viewer to skip the checks
            // below.
            Boolean isSuperAdmin = Convert.ToString(Session["UserGroupName"]) == "SuperAdmin";
            if (!isSuperAdmin)
            {
                // The same lookup Page_Load used, repeated here so a postback cannot act on
                // buttons enabled from an old page.
                DataSet dsAuthority = objLeaveApplicationEventData.GetReportingToSanctionAuthorityforID(intEmpid);
                // No authority row means nobody but SuperAdmin may decide, so the handler quietly
                // returns.
                if (dsAuthority == null || dsAuthority.Tables.Count == 0 || dsAuthority.Tables[0].Rows.Count == 0)
                {
                    return;
                }
                String strReportingTo = Convert.ToString(dsAuthority.Tables[0].Rows[0]["Reporting_To"]);
                String strSancAuthority = Convert.ToString(dsAuthority.Tables[0].Rows[0]["Leave_Sanc_Authority"]);
                // The viewer must be the employee's reporting manager or sanction authority.
                if (strViewerId != strReportingTo && strViewerId != strSancAuthority)
                {
                    return;
                }
                // Only the sanction authority may approve; a reporting manager who is not also
                // sanction authority may still reject.
                if (Status == "Approved" && strViewerId != strSancAuthority)
                {
                    return;
                }
            }
            // The employee's current profile request id must match the one sent back in
            // hdnMyProfileID. For example, a page loaded for request 15 cannot decide request 16
            // after it replaces 15. An empty id also stops here.
            DataSet dsProfile = objEmployee.GetEmployeeDetailsbyId(intEmpid);
            if (dsProfile == null || dsProfile.Tables.Count == 0 || dsProfile.Tables[0].Rows.Count == 0
                || Convert.ToString(dsProfile.Tables[0].Rows[0]["myprofileID"]) == string.Empty
                || Convert.ToString(dsProfile.Tables[0].Rows[0]["myprofileID"]) != hdnMyProfileID.Value)
            {
                return;
            }

            DataSet ds1 = new DataSet();
            Hashtable htUpdateLeaveApplicationStatus = new Hashtable();
            // Both branches send the same keys and differ only in the tag: "R" for reject, "A" for
            // approve.
            if (Status == "Rejected")
            {

                htUpdateLeaveApplicationStatus.Add("@tag", "R");
                htUpdateLeaveApplicationStatus.Add("@Remarks", Remarks);
                htUpdateLeaveApplicationStatus.Add("@myprofileID", hdnMyProfileID.Value);
                objEmployee.InsertUpdateMyProfileDetails(htUpdateLeaveApplicationStatus);


            }
            else
            {
                htUpdateLeaveApplicationStatus.Add("@tag", "A");
                htUpdateLeaveApplicationStatus.Add("@Remarks", Remarks);
                htUpdateLeaveApplicationStatus.Add("@myprofileID", hdnMyProfileID.Value);
                objEmployee.InsertUpdateMyProfileDetails(htUpdateLeaveApplicationStatus);

            }

            // Built as a raw script block so that the browser first alerts and then replaces the
            // current history entry with the sanctions list; the final false tells
            // RegisterStartupScript not to wrap it in script tags again.
            String ChangesAlertMessage = String.Empty;

            // Alert Message with Save Confirmation
            ChangesAlertMessage += "<script language='javascript'>";
            ChangesAlertMessage += "alert('My Profile Sanction Application Saved');";
            ChangesAlertMessage += "location.replace('TA_UI_Transaction_Sanctions.aspx?Type=MyProfile');";
            ChangesAlertMessage += "</script>";


            // This uses the same key "Alert" as the choose-option alert; only one of them is
            // registered on a request.
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", ChangesAlertMessage, false);
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }
    #endregion

    #region gender_check

    /// <summary>
    /// Returns "Male" or "Female" from a radio pair, with r2 winning if both are checked and an
    /// empty string if neither is.
    /// </summary>
    private String CheckGender(RadioButton r1, RadioButton r2)
    {
        String str = "";
        if (r1.Checked == true)
        {
            str = "Male";
        }
        if (r2.Checked == true)
        {
            str = "Female";
        }
        return str;
    }

    #endregion

    #region Marital_CheckStatus

    /// <summary>
    /// Same pattern for marital status: "Single" from r1, "Married" from r2, r2 winning when both
    /// are checked, and empty when neither is.
    /// </summary>
    private String CheckMstatus(RadioButton r1, RadioButton r2)
    {
        String str = "";
        if (r1.Checked == true)
        {
            str = "Single";
        }
        if (r2.Checked == true)
        {
            str = "Married";
        }
        return str;
    }

    #endregion

    #region Reset_Button
    /// <summary>
    /// Before leaving, copies list filter values into session so the sanctions list keeps its
    /// filter, then redirects.
    /// </summary>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        // The query string indexer returns null for a missing key, so this runs only when LevelId
        // was passed, and it keeps a session value that is already set.
        if (Convert.ToString(Request.QueryString["LevelId"]) != null)
        {
            if (Convert.ToString(Session["LevelId"]) == string.Empty)
            {
                Session["LevelId"] = Request.QueryString["LevelId"].ToString();
            }
        }
        // When a Status was passed and no list filter is stored yet, the list is set to show all
        // statuses.
        if (Convert.ToString(Request.QueryString["Status"]) != null)
        {
            if (Convert.ToString(Session["LeaveSanctionStatus"]) == string.Empty)
            {
                Session["LeaveSanctionStatus"] = "All";
            }
        }
        // Response.Redirect ends the request here.
        Response.Redirect("../Transactions/TA_UI_Transaction_Sanctions.aspx?Type=MyProfile");
    }
    #endregion

    #region Country_Selection
    protected void ddl_Country_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    #endregion

    #region EmployeeDetails

    /// <summary>
    /// Loads the data to show in two steps. First the employee record gives the profile request id.
    /// If that id is not "0", the E lookup with the request's status replaces the dataset. Table 0
    /// then holds the values to show, table 1 holds per-field flags, and table 2 holds the
    /// attachment path.
    /// </summary>
    private void GetEmpDetailsbyID(int Empid)
    {
        try
        {
            ds_Empdetails = new DataSet();
            // Clears the stored attachment path so a path from an earlier employee cannot be
            // downloaded if this one has none.
            Session.Remove("Path");
            ds_Empdetails = objEmployee.GetEmployeeDetailsbyId(Empid);

            if (ds_Empdetails != null)
            {
                if (ds_Empdetails.Tables[0].Rows.Count > 0)
                {
                    // A null or empty id becomes "0", which skips the E lookup below. If the
                    // dataset is null or has no rows, the hidden field keeps whatever value it
                    // already had.
                    if (ds_Empdetails.Tables[0].Rows[0]["myprofileID"] != DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["myprofileID"]) != string.Empty)
                    {
                        hdnMyProfileID.Value = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["myprofileID"]);
                    }
                    else
                    {
                        hdnMyProfileID.Value = "0";
                    }
                }
            }

            // Only when a request exists does the page show the request's values instead of the
            // employee's saved ones.
            if (hdnMyProfileID.Value != "0")
            {
                Hashtable htUpdateLeaveApplicationStatus = new Hashtable();
                htUpdateLeaveApplicationStatus.Add("@tag", "E");
                htUpdateLeaveApplicationStatus.Add("@Status", Request.QueryString["Status"]);
                htUpdateLeaveApplicationStatus.Add("@myprofileID", hdnMyProfileID.Value.ToString());
                // The Status passed in the query string goes to the lookup together with the
                // request id.
                ds_Empdetails = objEmployee.InsertUpdateMyProfileDetails(htUpdateLeaveApplicationStatus);
            }




            if (ds_Empdetails != null)
            {
                if (ds_Empdetails.Tables.Count > 0)
                {
                    if (ds_Empdetails.Tables[0].Rows.Count > 0)
                    {
                        // Each field is filled only when its column is neither null nor empty, so
                        // an empty value leaves the textbox as it was.
                        if (ds_Empdetails.Tables[0].Rows[0]["SwipeCardNo"] != DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["SwipeCardNo"]) != "")
                        {
                            txt_EmpID.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["SwipeCardNo"]);
                        }

                        if (ds_Empdetails.Tables[0].Rows[0]["Employee_FirstName"] != DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Employee_FirstName"]) != "")
                        {
                            txt_EmpFirstName.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Employee_FirstName"]);
                        }

                        if (ds_Empdetails.Tables[0].Rows[0]["Employee_MiddleName"] != DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Employee_MiddleName"]) != "")
                        {
                            txt_MiddleName.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Employee_MiddleName"]);
                        }

                        if (ds_Empdetails.Tables[0].Rows[0]["Employee_LastName"] != DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Employee_LastName"]) != "")
                        {
                            txt_LastName.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Employee_LastName"]);
                        }

                        // The date of birth is converted with the current culture and then
                        // formatted with the session's MDateFormat pattern; a value that does not
                        // parse throws and is rethrown.
                        DateTime dt = default(DateTime);
                        if (ds_Empdetails.Tables[0].Rows[0]["DateofBirth_Record"] != DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["DateofBirth_Record"]) != "")
                        {
                            dt = Convert.ToDateTime(ds_Empdetails.Tables[0].Rows[0]["DateofBirth_Record"]);
                            txt_dobrecord.Text = dt.ToString(Convert.ToString(Session["MDateFormat"]));
                        }

                        if (ds_Empdetails.Tables[0].Rows[0]["Blood_Group"] != DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Blood_Group"]) != "")
                        {
                            txt_BloodGroup.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Blood_Group"]);
                        }

                        if (ds_Empdetails.Tables[0].Rows[0]["Contact_Address"] != DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Contact_Address"]) != "")
                        {
                            txt_ContactAddress.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Contact_Address"]);
                        }

                        if (ds_Empdetails.Tables[0].Rows[0]["Permanent_Address"] != DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Permanent_Address"]) != "")
                        {
                            txt_PermanentAddress.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Permanent_Address"]);
                        }

                        if (ds_Empdetails.Tables[0].Rows[0]["Phone_Number"] != DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Phone_Number"]) != "")
                        {
                            txt_PhoneNo.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Phone_Number"]);
                        }

                        if (ds_Empdetails.Tables[0].Rows[0]["Mobile_Number"] != DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Mobile_Number"]) != "")
                        {
                            txt_MobileNo.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Mobile_Number"]);
                        }

                        string Marital_Status = "";
                        if (ds_Empdetails.Tables[0].Rows[0]["Marital_status"] != DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Marital_status"]) != "")
                        {
                            Marital_Status = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Marital_status"]);

                            // Only the exact strings "Single" and "Married" check a radio; any
                            // other value leaves both unchecked.
                            if (Marital_Status == "Single" && Marital_Status != null)
                            {
                                rbtn_Single.Checked = true;
                            }
                            else if (Marital_Status == "Married" && Marital_Status != null)
                            {
                                rbtn_Married.Checked = true;
                            }

                        }
                        // The swipe card number goes to both the employee-id box above and the
                        // card box here.
                        if (ds_Empdetails.Tables[0].Rows[0]["SwipeCardNo"] != DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["SwipeCardNo"]) != string.Empty)
                        {
                            txt_SwipeCardNo.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["SwipeCardNo"]);
                        }
                        if (ds_Empdetails.Tables[0].Rows[0]["Remarks"] != DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Remarks"]) != string.Empty)
                        {
                            txt_Remark.Text = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["Remarks"]);
                        }
                        // The request id is taken again from whichever dataset is now loaded, so
                        // after the E lookup it reflects the row that was actually shown.
                        if (ds_Empdetails.Tables[0].Rows[0]["myprofileID"] != DBNull.Value && Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["myprofileID"]) != string.Empty)
                        {
                            hdnMyProfileID.Value = Convert.ToString(ds_Empdetails.Tables[0].Rows[0]["myprofileID"]);
                        }
                        else
                        {
                            hdnMyProfileID.Value = "0";
                        }

                    }

                    // Table 2 holds the attachment path, which is stored in session for the
                    // download button.
                    if (ds_Empdetails.Tables[2].Rows[0]["isPath"] != DBNull.Value)
                    {
                        Session["Path"] = ds_Empdetails.Tables[2].Rows[0]["isPath"].ToString();

                    }
                }
                // Table 1 carries one flag per field; a value of "1" gives the matching box a red
                // border, and any other non-null value restores the normal grey border.
                if (ds_Empdetails.Tables.Count > 1)
                {
                    if (ds_Empdetails.Tables[1].Rows.Count > 0)
                    {

                        //Check for mandatory fields
                        if (ds_Empdetails.Tables[1].Rows[0]["Employee_FirstName"] != DBNull.Value)
                        {
                            // For example, Employee_FirstName = "1" colors txt_EmpFirstName red
                            // and "0" colors it grey; a null flag leaves the style unchanged.
                            if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["Employee_FirstName"]) == "1")
                            {
                                txt_EmpFirstName.Style.Add("border-color", "#FF0000");
                            }
                            else
                            {
                                txt_EmpFirstName.Style.Add("border-color", "#d2d6de");
                            }
                        }

                        if (ds_Empdetails.Tables[1].Rows[0]["Employee_MiddleName"] != DBNull.Value)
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

                        if (ds_Empdetails.Tables[1].Rows[0]["Employee_LastName"] != DBNull.Value)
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

                        if (ds_Empdetails.Tables[1].Rows[0]["DateofBirth_Record"] != DBNull.Value)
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

                        if (ds_Empdetails.Tables[1].Rows[0]["Blood_Group"] != DBNull.Value)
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

                        if (ds_Empdetails.Tables[1].Rows[0]["Contact_Address"] != DBNull.Value)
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

                        if (ds_Empdetails.Tables[1].Rows[0]["Permanent_Address"] != DBNull.Value)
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

                        if (ds_Empdetails.Tables[1].Rows[0]["Phone_Number"] != DBNull.Value)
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

                        if (ds_Empdetails.Tables[1].Rows[0]["Mobile_Number"] != DBNull.Value)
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


                        // Marital status has two radios, but only the Married one gets the border.
                        if (ds_Empdetails.Tables[1].Rows[0]["Marital_status"] != DBNull.Value)
                        {
                            if (Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["Marital_status"]) == "1")
                            {
                                rbtn_Married.Style.Add("border-color", "#FF0000");
                            }
                            else
                            {
                                rbtn_Married.Style.Add("border-color", "#d2d6de");
                            }
                        }

                        if (ds_Empdetails.Tables[1].Rows[0]["SwipeCardNo"] != DBNull.Value)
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

                        if (ds_Empdetails.Tables[1].Rows[0]["Status"] != DBNull.Value)
                        {
                            // This sets the shared Status field that Page_Load checks right after
                            // this method returns.
                            Status = Convert.ToString(ds_Empdetails.Tables[1].Rows[0]["Status"]);

                            if (Status == "Approved")
                            {
                                rbApproved.Checked = true;
                            }
                            else if (Status == "Rejected")
                            {
                                rbRejected.Checked = true;
                            }
                            // Approve is enabled whenever a status is present; Page_Load may
                            // disable it again afterwards.
                            rbApproved.Enabled = true;

                        }
                    }

                }
            }

        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }

    #endregion

    #region Reject

    /// <summary>
    /// Keeps the two decision radios exclusive when their checked state is changed on the server.
    /// </summary>
    protected void rbRejected_OnCheckedChanged(object sender, EventArgs e)
    {

        rbApproved.Checked = false;
        rbRejected.Checked = true;
    }

    #endregion
    #region Pending
    /// <summary>
    /// A pending choice clears both decisions, so Save then asks the user to choose an option.
    /// </summary>
    protected void rbPending_OnCheckedChanged(object sender, EventArgs e)
    {

        rbApproved.Checked = false;
        rbRejected.Checked = false;

    }
    #endregion

    #region Approved

    /// <summary>
    /// Checking Approve always clears Reject.
    /// </summary>
    protected void rbApproved_OnCheckedChanged(object sender, EventArgs e)
    {

        rbApproved.Checked = true;
        rbRejected.Checked = false;

    }

    #endregion



    #region Download Medical Certificate
    /// <summary>
    /// Added for Download the Medical Certificate if the Leave is of sick
    /// this is a event used for Click on the download certificate Button
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnDowload_Proof_Click(object sender, EventArgs e)
    {

        // The path comes from the session value set when the page first loaded; a value never set
        // becomes an empty string.
        String path = Convert.ToString(Session["Path"]);
        Download_MedicalCertificate(path);


    }

    /// <summary>
    /// Sends the stored attachment as a download, or alerts when the file is not on disk.
    /// </summary>
    private Boolean Download_MedicalCertificate(String GetPath)
    {

        Boolean fileDownload = false;

        // Only the final file name is kept, so the file is always looked up in the
        // LeaveApplicationUploadFiles folder whatever directory the stored path names.
        string FileName = Path.GetFileName(GetPath);

        string filePath = Server.MapPath("~/Transactions/LeaveApplicationUploadFiles/" + FileName);
        /*check if it exists*/

        FileInfo file = new FileInfo(filePath);
        // Only an existing file is streamed; otherwise the user gets a localized alert instead.
        if (file.Exists)
        {
            //Set the Response content.
            Response.Clear();
            // Marks the response as an attachment with the file's name and byte length, so the
            // browser saves the file instead of showing it.
            Response.AddHeader("Content-Disposition", "attachment; filename=" + file.Name);
            Response.AddHeader("Content-Length", file.Length.ToString());
            Response.ContentType = "application/octet-stream";
            Response.Flush();
            // TransmitFile writes the file to the response without loading it into memory, and
            // Response.End then stops any further page processing.
            Response.TransmitFile(file.FullName);
            Response.End();
            fileDownload = true;
        }
        else
        {
            // The alert is registered through ClientScript, not ScriptManager, and runs when the
            // page renders again.
            ClientScript.RegisterStartupScript(GetType(), "alert", "alert('" + rm.GetString("Alert_MedicalCertificateNotAvailable", ci) + "');", true);
            fileDownload = false;
        }

        return fileDownload;

    }
    #endregion





}
