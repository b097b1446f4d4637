/*
 * Code-behind for the page that records one employee's transfer to a new organisation level and
 * designation. On first load it sets up localised labels and client alert messages, and checks
 * that a year setting exists. Looking up an employee code, by text change or the search button,
 * fills the read-only details, stores the employee's ids in Session and binds the designation list
 * for the employee's parent level. Save reads those Session values together with hidden fields
 * filled on the client, and writes the transfer through InsertUpdateShiftRequisition. It then
 * sends the browser back to the transfer list.
 */
#region Using Directives

using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Mail;
using System.Text;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Reflection;
#endregion

public partial class Transactions_TA_UI_Transaction_TransferAdd : Base.BasePage
{
    /// <summary>
    /// Separate GetReports instances back the lookups: employee fetch, designation list, branch and
    /// department, and the save call in btn_Save_Click uses its own local instance.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    GetReports ObjEmpFilter = new GetReports();
    GetReports ObjTraInsert = new GetReports();
    GetReports ObjDesg = new GetReports();
    GetReports ObjInsert = new GetReports();
    GetReports OnjBranch = new GetReports();


    DataSet ds_Checkuser = new DataSet();

    #region "Variable Decalaration"
    /// <summary>
    /// rm and ci are rebuilt on every request in Page_Load, so every handler can read localised
    /// strings through them.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    EmployeeEventData objEmployee = new EmployeeEventData();
    LeaveApplicationEventData objLeaveHolidays = new LeaveApplicationEventData();
    cls_Common objClassCommon = new cls_Common();
    DataSet dsLeaveHolidays = new DataSet();
    DataSet ds_Year = new DataSet();
    cls_Common objCommon = new cls_Common();
    int StartYear;
    int EndYear;
    string source_Language;
    int iLeaveApplication_Id;
    int iEmployeeID;
    int YearSettingID;
    string strEmailIdReportingTo;
    string gstrDateFormat;
    string gstrTimeFormat;
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    PermissionEventData objPermissionEventData = new PermissionEventData();
    DataSet dsEmailIdOfSanctionAuthority = new DataSet();
    DataSet ds_EmailIdOfReportingTo = new DataSet();
    private string strlevelName;
    private string strStatusType;
    private string strReason = string.Empty;
    DataSet ds_EmployeeDetails = new DataSet();
    bool blnCheckEmail;
    string TimeFormat = string.Empty;
    DataSet dsEmployeeGroup = new DataSet();
    int payrollConfig;
    /// <summary>
    /// Holds the looked-up employee's parent level id for the current request only; btn_Save_Click
    /// reads the copy kept in Session["PearentID"] instead.
    /// </summary>
    string PearentID = "";
    #endregion

    #region "Page Load"

    protected override void Page_Load(Object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The session time format picks between the 24-hour and 12-hour patterns wherever the
        // entry date is written.
        TimeFormat = Convert.ToString(Session["ITimeFormat"]);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The active language name is the resource base name, looked up in the App_GlobalResources
        // assembly.
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        this.site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Hands the session date format to client script through a hidden field, on every request.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
        if (!Page.IsPostBack)
        {
            // First-load setup only; postbacks keep these control values through view state.
            CheckPages(0);
            objClassCommon.menu("ManualTransaction", "313");//To select the left menu item
            UserRights();
            LoadStrings(ci);
            BindReportingToApprovalAuthority();
            #region "Script Setting alert For MaxLength"
            // Builds one script block that passes the localised alert texts to the client
            // validation functions MaxLengthh, SetAlertMessages and SetAlertCheckDate, in the
            // order those functions take them.
            string strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strScript += "SetAlertMessages('" + rm.GetString("Alert_FillDetails", ci) + "','" + rm.GetString("Alert_FillFromToDate", ci) + "');";
            strScript += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
            strScript += "</script>";

            Page.RegisterStartupScript("SetAlertMessages", strScript);

            #endregion

            #region "Shift Settings Year"

            // Reads the organisation year setting; only the first row is used.
            ds_Year = objClassCommon.GetYearsetting();

            string pID = Convert.ToString(hdnComany.Value); //Organization_Id

            // With no year setting the page shows an alert and replaces the location with the
            // year-setting page, so the transfer cannot be entered.
            if (ds_Year.Tables[0].Rows.Count <= 0)
            {
                String strScript4 = String.Empty;
                strScript4 = "";
                strScript4 += "<script language='javascript'>";
                strScript4 += "alert('" + rm.GetString("Msg_DefineYearSettinginOrganizationSettings", ci) + "');location.replace('../Organization Settings/Organization_YearSetting.aspx')";
                strScript4 += "</script>";
                Page.RegisterStartupScript("AlertLeavePolicyYear", strScript4);
            }
            else
            {
                StartYear = Convert.ToInt32(ds_Year.Tables[0].Rows[0]["StartYear"]);
                EndYear = Convert.ToInt32(ds_Year.Tables[0].Rows[0]["EndYear"]);
                // Keeps the year-setting id across postbacks in view state; StartYear and EndYear
                // are instance fields and are lost after this request.
                this.ViewState["YearSettings_Id"] = Convert.ToString(ds_Year.Tables[0].Rows[0]["YearSettings_Id"]);
                ds_Year.Dispose();                
            }
            #endregion
        }

        if (!IsPostBack)
        {
            // Prefills the entry date with server-local now, e.g. MDateFormat "dd/MM/yyyy" with
            // "HH:mm" gives "05/03/2024 14:30".
            if (Convert.ToString(TimeFormat) == "HH:mm")
                txtEntryDate.Text = System.DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm");
            else
                txtEntryDate.Text = System.DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"]) + " hh:mm tt");

        }

        // Set on every request so client script can tell which screen it is serving.
        HdnEmployeeMaster.Value = "EmployeeTransfer";

    }

    #endregion

    protected void btn_Save_Click(object sender, EventArgs e)
    {


        GetReports ObjHistory = new GetReports();

        // The hidden fields are filled on the client after getOrg runs. The company, branch and
        // department names are joined as "Company/Branch/Department" to form the new organisation
        // path.
        string Comanyid = hdnComany.Value;
        string Branch = hdnBranch.Value;
        string BranchName = HdnBranName.Value;
        string MSd = hdndepart.Value;
        string DeparName = HdnDepartName.Value;

        #region Organization
        //COMPANY_NAME / BRANCH / DEPARTMENT
        string VOrg = HdnComapnyName.Value + "/" + BranchName + "/" + DeparName;
        #endregion

        // Employee_ID, PearentID and LevelId come from Session, so an employee lookup must run
        // first in this session. Only txt_EmployeeId_TextChanged sets LevelId.
        string E_id = Session["Employee_ID"].ToString();

        int Emp_Autono = Convert.ToInt32(Session["EmpAutoID"]);
        int Flag = 0;
        DataSet ds = new DataSet();
        // Re-fetches the employee by code; an unknown code shows a localised message and saves
        // nothing.
        ds = ObjEmpFilter.EmployeeDetailFetch(txt_EmployeeId.Text, " ", " ", " ", "2");
        if (ds.Tables[0].Rows.Count == 0)
        {
            Message(rm.GetString("Alert_EmployeeIdnotfound", ci));
            return;
        }
        // The designation currently on record becomes the old designation id for the history
        // entry.
        int DesgID = Convert.ToInt32(ds.Tables[0].Rows[0]["DesignationID"].ToString());
        string OldDesg = ddl_Designation.DataTextField;

        string DPId = Session["PearentID"].ToString();
        DataSet dsfilter = new DataSet();


        // Parameter names and values passed to the stored-procedure call. Flag and IsDelete are
        // always 0 here.
        Hashtable HData = new Hashtable();

        HData.Add("@Employeeid", E_id);
        HData.Add("@Employee_Code", txt_EmployeeId.Text);
        HData.Add("@Employee_Name", txt_Name.Text);
        HData.Add("@Trnsfr_From", txtEntryDate.Text);
        HData.Add("@OrganizationLevels", Txt_Company.Text);
        // Entry time is today's server date as a culture-formatted string, while the transfer-from
        // value is the editable entry date text.
        HData.Add("@Trnsfr_EtyDteTme ", Convert.ToString(System.DateTime.Today));
        HData.Add("@Trnsfr_Emp_ID ", Emp_Autono.ToString());
        HData.Add("@NwOrganizationLevels ", VOrg);
        HData.Add("@NwDsgton ", ddl_Designation.SelectedItem != null ? ddl_Designation.SelectedItem.Text : "");
        // Convert.ToInt32 throws on an empty SelectedValue, so a designation must be bound and
        // selected before saving.
        HData.Add("@NwDsgtonID ", Convert.ToInt32(ddl_Designation.SelectedValue));  
        HData.Add("@OldLevelID ", Convert.ToInt32(Session["LevelId"].ToString()));
        // The new level id is the department hidden value, which must hold an integer string.
        HData.Add("@NwLevelID ", Convert.ToInt32(MSd));
        HData.Add("@Flag ", Convert.ToInt32(Flag));
        HData.Add("@EmployeeTrans_fr_Date ", Convert.ToString(TextBox9.Text));
        HData.Add("@EmployeeTrans_To_Date ", Convert.ToString(TextBox1.Text));
        HData.Add("@OldDsgtonID ", Convert.ToInt32(DesgID));
        HData.Add("@IsDelete ", 0);

        ObjHistory.InsertUpdateShiftRequisition(HData);


        // The script string carries its own tags, so it is registered with addScriptTags false. It
        // alerts, then navigates to the transfer list.
        string cmdScript;
        cmdScript = "<script language='javascript'>";
        cmdScript += "alert('Transferred Saved successfully');";
        cmdScript += "window.location.href = '/Transactions/TA_UI_Transaction_Transfer.aspx';";
        cmdScript += "</script>";
        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", cmdScript, false);


    }

    /// <summary>
    /// Leaves without saving; any unsaved input is discarded.
    /// </summary>
    protected void btn_Back_Click(object sender, EventArgs e)
    {
        Response.Redirect("/Transactions/TA_UI_Transaction_Transfer.aspx");
    }

    #region "Methods"

    /// <summary>
    /// Loads the rights rows for the current user group into ds_Checkuser, for module id 22.
    /// </summary>
    private void UserRights()
    { 
        ds_Checkuser = objCheckUser.checkRights(22, Convert.ToInt32(Session["userGroup_Id"]), "");
        int check = ds_Checkuser.Tables[0].Rows.Count;
    }


    /// <summary>
    /// The header text and search-button caption are fixed strings, while the other captions come
    /// from the resource set for the active language.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        

        lbl_Header.Text = "Transfer - Add";
        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);      
        btn_Search.Text = "&nbsp;&nbsp;";
        btn_Back.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
    }

    private void BindReportingToApprovalAuthority()
    {
    }


    /// <summary>
    /// Adds a title attribute to each item, so browsers show the full designation text on hover.
    /// </summary>
    private void BindTooltip(DropDownList ddl)
    {
        foreach (ListItem item in ddl.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }

    #endregion

    /// <summary>
    /// Looks up the employee code typed in the text box. It fills the name, designation and
    /// organisation details, and stores the ids that btn_Save_Click later reads from Session.
    /// </summary>
    protected void txt_EmployeeId_TextChanged(object sender, EventArgs e)
    {
        string Py = "";
            
            DataSet ds = new DataSet();
            ds = ObjEmpFilter.EmployeeDetailFetch(txt_EmployeeId.Text, " ", " ", " ", "2");

            // Everything up to the closing brace of this block runs only when the code matches an
            // employee.
            if (ds.Tables[0].Rows.Count > 0)
            {
                char[] delimiterChars = { ',', '.', ':', '/' };
                string sCombination = ds.Tables[0].Rows[0]["ORGDetails"].ToString();

                Console.WriteLine(sCombination);
                // ORGDetails is split on comma, period, colon or slash. For example "A/B/C" gives
                // ["A","B","C"], so Py becomes "A".
                string[] OrganizationL = sCombination.Split(delimiterChars);

                // With fewer than two parts, Py stays empty.
                if (OrganizationL.Length >= 2)
                {
                    Py = OrganizationL[0].ToString();
                    string BranchName = OrganizationL[1].ToString();

                    if (OrganizationL.Length >= 3)
                    {
                        string DeptName = OrganizationL[2].ToString();
                    }
                }

                    // Session keeps these ids across postbacks for the save handler; the PearentID
                    // field alone would be lost.
                    PearentID = ds.Tables[0].Rows[0]["PerantID"].ToString();
                    Session["PearentID"] = ds.Tables[0].Rows[0]["PerantID"].ToString();
                    Session["Employee_ID"] = ds.Tables[0].Rows[0]["Employee_id"].ToString();
                    Session["LevelId"] = ds.Tables[0].Rows[0]["LevelId"].ToString();
                    string empId = Session["Employee_ID"].ToString();

                    txt_Name.Text = ds.Tables[0].Rows[0]["Employee_Name"].ToString();
                    string OrgDet = ds.Tables[0].Rows[0]["ORGDetails"].ToString();
                    // Txt_Company is overwritten further down with the whole ORGDetails string, so
                    // the box finally shows the full path.
                    Txt_Company.Text = Py.ToString();
                    hdnComany.Value = PearentID;
                    string strScript1;
                    strScript1 = "";
                    strScript1 += "<script language='javascript'>";
                    strScript1 += "getOrg();";
                    strScript1 += "</script>";

                    Page.RegisterStartupScript("SetAlertMessages", strScript1);


                    // Passes the first segment, trimmed, to client script as the company name.
                    HdnGetCompanyName.Value  = Py.Trim().ToString();

                    Txt_Design.Text = ds.Tables[0].Rows[0]["Design"].ToString();
                    Txt_Company.Text = ds.Tables[0].Rows[0]["ORGDetails"].ToString();


                    DataSet dsbran = new DataSet();
                    dsbran = OnjBranch.TransferBranchandDepartment(PearentID);
                    int branChk = dsbran.Tables[0].Rows.Count;

            }
                    // This binding runs whether or not the employee was found; when not found,
                    // PearentID still holds its empty initial value.
                    DataSet dsDes = new DataSet();
                    dsDes = ObjDesg.TransferDesignation(PearentID);
                    if ((dsDes != null))
                    {
                        // An empty result leaves the previous designation items in place.
                        if (dsDes.Tables[0].Rows.Count > 0)
                        {
                            ddl_Designation.DataSource = dsDes;
                            ddl_Designation.DataTextField = "TitleName";
                            ddl_Designation.DataValueField = "TitleId";
                            ddl_Designation.DataBind();
                        }
                        dsDes.Dispose();
                    }

                foreach (ListItem item in ddl_Designation.Items)
                {
                    item.Attributes.Add("title", item.Text);
                }
                BindTooltip(ddl_Designation);

                #region "Get Time"
                // The time-zone lookup takes the typed employee code rather than the stored
                // Employee_ID.
                string empid = Convert.ToString(txt_EmployeeId.Text);

                org_levelsEventData objEmp = new org_levelsEventData();
                DataSet dsEmpUTC = new DataSet();
                dsEmpUTC = objEmp.GetUTCTimeZoneEmployeeCheck(empid);
                int cnt = dsEmpUTC.Tables[0].Rows.Count;

                // When a row exists, its hour and minute values are passed to TimezoneGetDateTime,
                // and the result is also stored in ViewState.
                if (cnt != 0)
                {
                    DateTime TimeGetDateTime = new DateTime();
                    int HoursToBeAdded = Convert.ToInt32(dsEmpUTC.Tables[0].Rows[0]["HoursToBeAdded"]);
                    int MinsToBeAdded = Convert.ToInt32(dsEmpUTC.Tables[0].Rows[0]["MinToBeAdded"]);
                    TimeGetDateTime = objCommon.TimezoneGetDateTime(HoursToBeAdded, MinsToBeAdded);
                    ViewState["CountryGetDateTime"] = TimeGetDateTime;


                    if (Convert.ToString(TimeFormat) == "HH:mm")
                        txtEntryDate.Text = TimeGetDateTime.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm");
                    else
                        txtEntryDate.Text = TimeGetDateTime.ToString(Convert.ToString(Session["MDateFormat"]) + " hh:mm tt");
                }
                else
                {
                  // Without a time-zone row, server-local now is used.
                  txtEntryDate.Text = System.DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm tt");
                }

                #endregion
        
    }

    protected void ddl_BranchTo_TextChanged(object sender, EventArgs e)
    {
        DataSet dsDept = new DataSet();
        int branChk = dsDept.Tables.Count > 0 ? dsDept.Tables[0].Rows.Count : 0;

    }

    /// <summary>
    /// Same lookup as the text-change handler, but it sets only Session["PearentID"]; Employee_ID
    /// and LevelId keep whatever an earlier lookup stored.
    /// </summary>
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        string Py = "";

            DataSet ds = new DataSet();
            ds = ObjEmpFilter.EmployeeDetailFetch(txt_EmployeeId.Text, " ", " ", " ", "2");

            int check = ds.Tables[0].Rows.Count;
            // An unknown code returns silently, leaving the fields unchanged.
            if (check == 0)
                return;
            char[] delimiterChars = { ',', '.', ':', '/' };
            string sCombination = ds.Tables[0].Rows[0]["ORGDetails"].ToString();



            Console.WriteLine(sCombination);

            string[] OrganizationL = sCombination.Split(delimiterChars);
            // Here all three segments are required before Py is taken. For example "A/B" leaves Py
            // empty.
            if (OrganizationL.Length >= 3)
            {
                Py = OrganizationL[0];
                string BranchName = OrganizationL[1];
                string DeptName = OrganizationL[2];


            }

            // Stored in Session so btn_Save_Click reads the parent id of this lookup.
            PearentID = ds.Tables[0].Rows[0]["PerantID"].ToString();
            Session["PearentID"] = ds.Tables[0].Rows[0]["PerantID"].ToString();

            txt_Name.Text = ds.Tables[0].Rows[0]["Employee_Name"].ToString();
            string OrgDet = ds.Tables[0].Rows[0]["ORGDetails"].ToString();
            Txt_Company.Text = Py.ToString();



            Txt_Design.Text = ds.Tables[0].Rows[0]["Design"].ToString();
            Txt_Company.Text = ds.Tables[0].Rows[0]["ORGDetails"].ToString();





            // Branch and department rows are fetched for the same parent level.
            DataSet dsbran = new DataSet();
            dsbran = OnjBranch.TransferBranchandDepartment(PearentID);
            int branChk = dsbran.Tables[0].Rows.Count;
            DataSet dsDes = new DataSet();
            dsDes = ObjDesg.TransferDesignation(PearentID);
            // Designations are bound only when rows come back; an empty result keeps the current
            // list.
            if ((dsDes != null))
            {
                if (dsDes.Tables[0].Rows.Count > 0)
                {
                    ddl_Designation.DataSource = dsDes;
                    ddl_Designation.DataTextField = "TitleName";
                    ddl_Designation.DataValueField = "TitleId";
                    ddl_Designation.DataBind();
                }
                dsDes.Dispose();
            }

            // The title attributes are added again after binding, because new items carry none.
            foreach (ListItem item in ddl_Designation.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
            BindTooltip(ddl_Designation);
        
    }
}
