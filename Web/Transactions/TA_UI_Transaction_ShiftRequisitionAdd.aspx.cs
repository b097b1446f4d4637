/*
 * Lets a user raise monthly shift requisitions for a set of employees. The same page also imports
 * shift allocations from a CSV file and holds helpers that check overlaps and allocate shift
 * patterns. On first load the user's temporary employee list is either kept or cleared, bound to
 * grv_Employees, and the month list is filled. Choosing a month swaps in grv_Employeess, whose row
 * binder turns each day's label code into a shift dropdown. Save then turns those 31 choices into
 * one requisition per row, with a status taken from the company's approval settings. Session
 * carries the company (currentSession), the user (EmpAutoID) and checkbox selection ids between
 * requests, while fields such as ds, dtEmpDetails and strOverLappedEmployeeIds live only for one
 * request.
 */
using System;
using System.Data;
using System.Collections;
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.IO;
using System.Text;
using System.Drawing;
using System.Web.UI.WebControls;


using BusinessObjects;
using Captain.GeneralEmails;
using Captain.Utility;
using DevExpress.Web;
using DevExpress.Export;


public partial class Transactions_TA_UI_Transaction_ShiftRequisitionAdd : System.Web.UI.Page
{

    /// <summary>
    /// Page-level state is rebuilt on every request. Only Session, ViewState and the database carry
    /// data between postbacks.
    /// </summary>
    ShiftEvenData objShift = new ShiftEvenData();
    ShiftAllocationEvendata obj = new ShiftAllocationEvendata();
    ShiftRoasterEventData objShiftRoaster = new ShiftRoasterEventData();
    /// <summary>
    /// The data-layer object that most handlers share. It reads, inserts and deletes rows of the
    /// user's temporary employee list, imports CSV content, writes month allocations and runs the
    /// reprocess calls after an allocation.
    /// </summary>
    ShiftAllocationEvendata objShiftAllocation = new ShiftAllocationEvendata();
    cls_Common objcls_Common = new cls_Common();
    /// <summary>
    /// Used only by ConstructPermanentShiftAllocation, which asks it whether two shift ids overlap
    /// and reads a ShiftOverLapping value from the first row it returns.
    /// </summary>
    ShiftPatternEventData objShiftPatternOverLap = new ShiftPatternEventData();
    /// <summary>
    /// dsOverLapping is reused for both overlap checks in ConstructPermanentShiftAllocation and has
    /// its tables cleared between them.
    /// </summary>
    DataSet dsOverLapping = new DataSet();
    DataSet ds_Empdetails = new DataSet();
    /// <summary>
    /// fillStartDayddl fills this set and OverLappedValidationShiftPattern reads its first table.
    /// The pattern days must therefore be loaded earlier in the same request, because page fields
    /// start empty on every request.
    /// </summary>
    DataSet ds_ShiftAllocdetails = new DataSet();
    /// <summary>
    /// Shared by several methods. fillEmployee assigns the temporary employee list to it,
    /// GetEmployeeIdsInOtherPagesOfGrid may replace it with the ViewState copy, and
    /// OverLappedValidationShiftPattern walks its rows. Which set it holds depends on which of
    /// these ran last in the request.
    /// </summary>
    DataSet ds = new DataSet();
    DataSet ds_ShiftPattern = new DataSet();
    /// <summary>
    /// The validators add the OverLapped column to this table, and ShiftAllocation filters on that
    /// column before it serializes the remaining rows to XML.
    /// </summary>
    DataTable dtEmpDetails = new DataTable();
    /// <summary>
    /// Starts with no columns. ShiftAllocation adds Month and Year, and
    /// FillMonthYearForShiftAllocation then appends one row per month in the range.
    /// </summary>
    DataTable dtMonthYear = new DataTable();
    /// <summary>
    /// strOverLappedEmployeeIds collects a comma-separated list of employee ids whose allocation
    /// overlaps, for example "12,15". The permanent-table update uses it to exclude those ids.
    /// </summary>
    StringBuilder strOverLappedEmployeeIds = new StringBuilder();
    string gstrIsValid = "T";
    /// <summary>
    /// Page_Load sets this from Session. The value IndividualUsers makes fillEmployee seed the list
    /// with the user's own record and hide the controls for choosing other employees.
    /// </summary>
    string gstrUserGroupName = String.Empty;
    /// <summary>
    /// Page_Load creates this before LoadStrings runs. Any method that calls rm.GetString therefore
    /// relies on Page_Load having run first in the same request.
    /// </summary>
    private System.Resources.ResourceManager rm;
    private System.Globalization.CultureInfo ci;
    private int LevelID;
    string strToDate = String.Empty;
    string strStartDate = String.Empty;
    int loginEmployeeId;
    string strAlert = String.Empty;
    cls_Common objClassCommon = new cls_Common();
    DataSet dsYear = new DataSet();
    
    int gintCompanyId;
     /// <summary>
     /// Page_Load fills these from the first year-settings row, formatted with Session MDateFormat.
     /// They stay empty when that table has no rows.
     /// </summary>
     string strYearStartDate = string.Empty;
    string strYearEndDate = string.Empty;
    /// <summary>
    /// aFile is a field so the upload handler's catch and finally blocks can dispose the stream
    /// that ImportShiftData opened.
    /// </summary>
    System.IO.FileStream aFile;
    /// <summary>
    /// The logged-in user's id, read from Session EmpAutoID. It keys the temporary employee list in
    /// the calls that read, seed and delete it, and it goes into the permanent-table UPDATE as
    /// LoginEmployeeId.
    /// </summary>
    int gintUserId;
    string gstrDateFormat;
    /// <summary>
    /// Reset at the start of each ConstructPermanentShiftAllocation call. It is set when any of the
    /// four neighbouring permanent or temporary shift ids is present; while it stays false, both
    /// overlap checks are skipped and the method returns 0.
    /// </summary>
    bool chkShiftAllocationExists;
    /// <summary>
    /// IsUnOverlappedEmployeeExists gates the direct update of TA_Tbl_PermanentShiftAllocation in
    /// ShiftAllocation. Nothing on this page sets it to true.
    /// </summary>
    bool IsUnOverlappedEmployeeExists;
    /// <summary>
    /// ShiftAllocation takes a parameter with the same name, and that parameter hides this field
    /// inside that method.
    /// </summary>
    int PatternDaysCount;

    /// <summary>
    /// Runs on every request, postbacks included. The labels, location list, year settings and
    /// alert scripts are rebuilt each time, and first-load work sits inside the !IsPostBack block.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
       {
        // Calling the Language Function
        string strCurrentLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
            // The session language name is used as the resource base name inside
            // App_GlobalResources. Every rm.GetString call on this page depends on it.
            rm = new System.Resources.ResourceManager(strCurrentLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
            // The request thread's culture is passed to every GetString call. The session language
            // picks the resource base name, and this culture picks the localized variant within
            // it.
            ci = Thread.CurrentThread.CurrentCulture;
            //Site Mapsite
            site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
            // LoadStrings needs both rm and ci, so it must stay after the two assignments above.
            LoadStrings(ci);
        // The location list is rebound on every request, postbacks included, before any event
        // handler reads ddlLocation.
        fillLocation();
        // Must be set before fillEmployee and DeleteEmpShiftDetails further down, because both key
        // their calls on this user id.
        gintUserId = Convert.ToInt32(Session["EmpAutoID"]);
        // The session's date format is copied into a hidden field so that client-side script can
        // read it.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);



        // Year settings are read on every request, and only the first row of the first table is
        // used.
        dsYear = objClassCommon.GetYearsetting();

        // The import grid takes its stylesheet path from Session GridCSS on every request.
        grvImportDetails.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        if (dsYear.Tables[0].Rows.Count > 0)
        {
            // The financial-year bounds are reformatted with the session's MDateFormat. Both the
            // format and the first row of the year settings must exist, or this throws.
            strYearStartDate = Convert.ToDateTime(dsYear.Tables[0].Rows[0]["FromDate"].ToString()).ToString(Session["MDateFormat"].ToString());
            strYearEndDate = Convert.ToDateTime(dsYear.Tables[0].Rows[0]["ToDate"].ToString()).ToString(Session["MDateFormat"].ToString());
            dsYear.Dispose();
        }

           // The single/multiple choice is passed in through Session once and then cleared, so it
           // applies only to the next load. Later loads keep the radio buttons' posted state.
           if (Convert.ToString(Session["ISSingleorMultiple"]) == "IsMultiple")
           {
               rbtnMultiple.Checked = true;
               rbtnSingle.Checked = false;
               Session["ISSingleorMultiple"] = "";

           }
           else if (Convert.ToString(Session["ISSingleorMultiple"]) == "IsSingle")
           {
               rbtnSingle.Checked = true;
               rbtnMultiple.Checked = false;
               Session["ISSingleorMultiple"] = "";
           }
           // The radio state, either just set from Session or posted back, decides which selection
           // panel is visible. lblcount follows the mode: multiple shows (1 No.) and single shows
           // (2 No.).
           if (rbtnMultiple.Checked)
           {
               divMultiple.Style.Add("display", "block");
               divSingle.Style.Add("display", "none");
               lblcount.Text = "(1 No.)";
           }
           else
           {
               divMultiple.Style.Add("display", "none");
               divSingle.Style.Add("display", "block");
               lblcount.Text = "(2 No.)";
           }


        // When UserGroupName is missing, gstrUserGroupName stays empty, and fillEmployee treats
        // that like any group other than IndividualUsers.
        if (Session["UserGroupName"] != null)
        {
            gstrUserGroupName=Convert.ToString(Session["UserGroupName"]);
        }
        
        //Checking Page Access
        if (!Page.IsPostBack)
        {

            objcls_Common.menu("ShiftTransaction", "28");

            // CheckRecordsAddInPopUP marks a return from the add popup. In that case the user's
            // temporary employee list is kept; otherwise it is deleted so a fresh visit starts
            // empty.
            if (Session["CheckRecordsAddInPopUP"] != null)
            {
                Session["CheckRecordsAddInPopUP"] = null;
            }
            else
            {
                // This deletes the temporary shift details of the logged-in user only, keyed by
                // gintUserId.
                objShiftAllocation.DeleteEmpShiftDetails(gintUserId);
                Session["EmpDetails"] = null;
                Session["currentSession"] = null;
            }
          

            // Runs after the temporary list may have been deleted above. On a fresh visit it binds
            // an empty list, or, for an individual user, a list seeded with that user's own
            // record.
            fillEmployee();
            // The month list is bound only on first load. Later postbacks keep the posted
            // selection, which ddl_NoDays_SelectedIndexChanged and the save handler read.
            ShiftMonthLoad();
           
            // Starting state: the employee list is visible, while the per-day grid and Save stay
            // hidden until ddl_NoDays_SelectedIndexChanged runs for a chosen month.
            grv_Employees.Visible = true;
            // Setting DataSource to null without calling DataBind leaves the rows that
            // fillEmployee already bound; it only detaches the source object.
            grv_Employees.DataSource = null;
            grv_Employeess.Visible = false;
            btn_Save.Visible = false;
            btn_Cancel.Visible = false;

        }

        //Set Progress Bar
        string Errmsg = "";
        Errmsg = "";
        Errmsg += "<script language='javascript'>";

        // The nine messages are positional arguments, so their order must match the parameter
        // order of the client-side SetAlertMessages function. Adding or removing one shifts every
        // message after it.
        Errmsg += "SetAlertMessages('";
        // The resource strings are placed inside single-quoted JavaScript literals without
        // escaping. A translation that contains an apostrophe breaks the script.
        Errmsg += rm.GetString("Alert_SelectShiftPattern", ci);  //1
        Errmsg += "','";
        Errmsg += rm.GetString("Alert_SelectStartday", ci);   //2
        Errmsg += "','";
        Errmsg += rm.GetString("Alert_SelectShiftRoaster", ci);     //3
        Errmsg += "','";
        Errmsg += rm.GetString("Alert_SelectShift", ci);  //4 
        Errmsg += "','";
       
        Errmsg += rm.GetString("Alert_SelectSheduleFrom", ci);
        Errmsg += "','";
        Errmsg += rm.GetString("Alert_SelectSheduleTo", ci);
        Errmsg += "','";
        Errmsg += rm.GetString("Alert_Are_you_sure_to_Save", ci);

        Errmsg += "','";
        Errmsg += rm.GetString("Alert_ClickAddButton", ci);
        Errmsg += "','";
        Errmsg += rm.GetString("Alert_EntertheEmployeeID", ci);

        Errmsg += "');";        

        ////for checking date
        Errmsg += "SetAlertCheckDate('";
        Errmsg += rm.GetString("Alert_Validmonthdatefourdigit", ci);  //1
        Errmsg += "','";
        Errmsg += rm.GetString("Alert_Validdatemonthfourdigit", ci);//2
        Errmsg += "','";
        Errmsg += rm.GetString("Alert_Invalidyearentry",ci);//3
        Errmsg += "','";
        Errmsg += rm.GetString("Alert_Invalidmonthentry", ci);//4
        Errmsg += "','";
        Errmsg += rm.GetString("Alert_Invaliddateentry", ci);// 5
        Errmsg += "','";
        Errmsg += rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci);
        Errmsg += "','";
        Errmsg += rm.GetString("Alert_Entertime", ci);
        Errmsg += "','";
        Errmsg += rm.GetString("Alert_Invalidvalueforhours", ci);
        Errmsg += "','";
        Errmsg += rm.GetString("Alert_Invalidvalueforminites", ci);
        Errmsg += "','";
        Errmsg += rm.GetString("Alert_Invalidtimeformat1", ci);

        //for Datetime

        Errmsg += "','";
        Errmsg += rm.GetString("Alert_PleaseentervalidDateandTime", ci);
        Errmsg += "','";
        Errmsg += rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci);
        Errmsg += "','";
        Errmsg += rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci);
        Errmsg += "','";
        Errmsg += rm.GetString("Alert_PleaseentervalidDateandTime", ci);
        Errmsg += "','";
        Errmsg += rm.GetString("Alert_Invalidvalueforhours", ci);
        Errmsg += "','";
        Errmsg += rm.GetString("Alert_Invalidvalueforminites", ci);




        Errmsg += "');";
        Errmsg += "</script>";


        // The script is registered under the key SetAlertMessages. When btn_Save_Click calls
        // Page_Load a second time in the same request, the second registration with the same key
        // and type is ignored, so only one copy reaches the browser.
        Page.RegisterStartupScript("SetAlertMessages", Errmsg);
        // Cleared on every load so that a message set on an earlier postback does not stay on
        // screen through ViewState.
        lbl_Info.Text = string.Empty;

        // Each call overwrites isPageExists, so only the result for 228 decides the check below.
        int isPageExists = 0;

        isPageExists = objcls_Common.CheckPageExistsInLicense(20);
        isPageExists = objcls_Common.CheckPageExistsInLicense(69);
        isPageExists = objcls_Common.CheckPageExistsInLicense(228);

        if (isPageExists == 1)
        {

            ShiftEvenData objShiftdata = new ShiftEvenData();
            DataSet dsShiftdata = new DataSet();
            // gintCompanyId is never assigned on this page, so it stays 0 and this approval check
            // does not run.
            if (gintCompanyId > 0)
            {
                dsShiftdata = objShiftdata.SelectApprovalSettings(gintCompanyId);
                if (dsShiftdata != null && dsShiftdata.Tables.Count > 0 && dsShiftdata.Tables[0].Rows.Count <= 0)
                {
                    string errMsg = "<script language='javascript' type='text/javascript'>";
                    errMsg += "showPattern();";
                    errMsg += " </script>";
                    
                    RegisterStartupScript("StatusTypeLoad", errMsg);
                    return;
                }
            }
        }

        ////=======Scheduled Shift allocation===================
        string strSystemStatusErrmsg = "<script language='javascript' type='text/javascript'>";
        strSystemStatusErrmsg += "showPattern();";
        strSystemStatusErrmsg += " </script>";

        RegisterStartupScript("StatusTypeLoad", strSystemStatusErrmsg);
        ////======================================
       


        if (Convert.ToString(Session["packageID"]) != "")
        {
            // Location selection is shown only for package ids of 158 or above. The same threshold
            // gates the location update in ShiftAllocation.
            if (Convert.ToInt32(Session["packageID"]) >= 158)
            {
                // Style.Add replaces an existing key, so the second call decides the display
                // value.
                divShiftLocation.Style.Add("display", "");
                divShiftLocation.Style.Add("display", "block");
            }
            else
            {
                divShiftLocation.Style.Add("display", "");
                divShiftLocation.Style.Add("display", "none");
            }
        }

        // GRidLoad runs on every request, so the requisition list always reflects the company and
        // user currently in Session.
        GRidLoad();

        // Individual users get the employee id box cleared on every load; fillEmployee also hides
        // it for them.
        if (gstrUserGroupName == "IndividualUsers")
        {
            txt_EmployeeId.Text = "";



        }

        


   }
    /// <summary>
    /// Reads the last .lic file that Directory.GetFiles returns. A decryption failure sends the
    /// browser back to Index.aspx. With no license file, the demo shift-allocation date check runs
    /// instead.
    /// </summary>
    private void CheckLicense()
    {
        // This local obj hides the page field of the same name for the rest of the method.
        DemoVersion obj = new DemoVersion();
        // The license folder is resolved relative to this page's folder. Directory.GetFiles throws
        // if that folder does not exist.
        string[] filepaths = Directory.GetFiles(Server.MapPath("../LicenseFile"), "*.lic");
        int filepath = filepaths.Length;
        if (filepath > 0)
        {
            string filepath1 = Convert.ToString(filepaths[filepath - 1]);
            // The file is read fully and closed before decrypting, so a decryption exception does
            // not leave the handle open.
            FileStream aFile = new FileStream(filepath1, FileMode.Open);
            StreamReader srFileReader = new StreamReader(aFile);
            string strFileText = srFileReader.ReadToEnd();
            srFileReader.Close();
            aFile.Close();
            try
            {
                string MingleData = Encryption.Decrypt(strFileText, String.Empty);
            }
            catch
            {
                // On a decryption failure, the alert and a redirect to ../Index.aspx go out as one
                // startup script, so the message is shown before the browser leaves.
                string Errmsg1 = "<script language='javascript' type='text/javascript'>";
                Errmsg1 = Errmsg1 + "alert('" + rm.GetString("Alert_Licenseinformationarenotcorrect", ci) + "');";
                Errmsg1 += "location.href='../Index.aspx';";
                Errmsg1 += " </script>";
                // The registration key is itself a resource string, so it varies with the active
                // language.
                RegisterStartupScript(rm.GetString("Alert_AlertLicInfoNotCorrect", ci), Errmsg1);

            }
        }
        else
        {
            bool blnDVCheck = false;
            blnDVCheck = obj.CheckDVShiftAllocation(strStartDate, strToDate);
        }
    }
    
    /// <summary>
    /// Binds the logged-in user's temporary employee list. When that list is empty and the user is
    /// an individual user, the user's own record is inserted first, and the selection controls are
    /// hidden because the list can only ever hold that one employee.
    /// </summary>
    private void fillEmployee()
    {
        // The current company session value is copied to previousCompanyId before loading, so
        // other code can compare company selections across loads.
        Session["previousCompanyId"] = Session["currentSession"];
        // The list is requested by gintUserId, the same key that DeleteEmpShiftDetails uses when
        // the list is cleared on a fresh visit, on save and on cancel.
        ds = objShiftAllocation.SelectEmployeeDetails(gintUserId);

        // Checking Tables[0] assumes the data layer always returns at least one table. A null data
        // set skips this branch, and the else branch then binds null.
        if (ds != null && ds.Tables[0].Rows.Count > 0)
        {
            // Binding a DataSet with no DataMember uses its first table.
            grv_Employees.DataSource = ds;
            grv_Employees.DataBind();
            
        }
        else
        {
            if (gstrUserGroupName == "IndividualUsers")
            {
               
           
                    // The individual user's own id comes from Session EmpAutoID, the same value
                    // that gintUserId holds.
                    int employee1 = Convert.ToInt32(Session["EmpAutoID"]);
                    ShiftAllocationEvendata obj = new ShiftAllocationEvendata();
                    obj.InsertShiftAllocationindi(employee1);
                    // The list is read again after the insert so the grid shows the row that was
                    // just added.
                    ds = objShiftAllocation.SelectEmployeeDetails(gintUserId);
                    grv_Employees.DataSource = ds;
                    grv_Employees.DataBind();
                    // With the list fixed to the user's own record, the mode radios, the add
                    // button and the id box are hidden, so nothing else is offered for adding.
                    lblAllocationType.Visible = false;
                    rbtnMultiple.Visible = false;
                    rbtnSingle.Visible = false;
                    lbl_SelectedEmployees.Visible = false;
                    btn_Add.Visible = false;
                    txt_EmployeeId.Visible = false;
                
            }
            else
            {
                grv_Employees.DataSource = ds;
                grv_Employees.DataBind();
            }

        }

    
    
    }



    private void fillPatternddl(int companyId)
    {
    }
    private void fillShiftddl(int companyId)
    {
        ShiftEvenData objShiftdata = new ShiftEvenData();
        DataSet dsShiftdata = new DataSet();
        dsShiftdata = objShiftdata.SelectShiftByCompany(companyId);
    }

    /// <summary>
    /// Fills the location list. Each item gets a title equal to its text, so long location names
    /// show in full as a tooltip.
    /// </summary>
    private void fillLocation()
    {
        // This local obj hides the page field of the same name.
        ShiftEvenData obj = new ShiftEvenData();
        DataSet ds1 = new DataSet();
        ds1 = obj.SelectLocation();
        // When there are no location rows, the list keeps whatever items it already had.
        if (ds1.Tables[0].Rows.Count > 0)
        {
            ddlLocation.DataSource = ds1;
            ddlLocation.DataTextField = "LocationName";
            ddlLocation.DataValueField = "LocationId";
            ddlLocation.DataBind();
                       
        }
        ddlLocation.Dispose();
        // The title attribute is rendered on each option. Every item, bound or not, gets a tooltip
        // equal to its text.
        foreach (ListItem lst in ddlLocation.Items)
        {
            lst.Attributes.Add("title", lst.Text);
        }

    }
    /// <summary>
    /// Loads a pattern's days into ds_ShiftAllocdetails, replacing the name "Off" with the
    /// localized label. OverLappedValidationShiftPattern later reads this same table.
    /// </summary>
    private void fillStartDayddl(int PatternID)
    {
        // The first table needs name and id columns: name is relabelled below, and id is read
        // later by OverLappedValidationShiftPattern.
        ds_ShiftAllocdetails = objShiftAllocation.SelectShiftPattern_ShiftAllocDetails(PatternID);

        foreach (DataRow dr1 in ds_ShiftAllocdetails.Tables[0].Rows)
        {
            string value = Convert.ToString(dr1["name"]);
            switch (value)
            {
                case "Off":
                    // Only the exact text Off is replaced; every other name passes through
                    // unchanged.
                    dr1["name"] = rm.GetString("lbl_Off", ci);
                    break;
            }

        }

        int CountNumOfDays = ds_ShiftAllocdetails.Tables[0].Rows.Count;
        ListItem liddlDates;
        liddlDates = new ListItem();
        liddlDates.Value = "-Select-";
        liddlDates.Text = rm.GetString("Select", ci);

        for (int i = 1; i <= CountNumOfDays; i++)
        {
        }

        string Dates = string.Empty;
        DataTable dt1 = new DataTable();

        dt1 = ds_ShiftAllocdetails.Tables[0];

        foreach (DataRow dr2 in dt1.Rows)
        {
            Dates = Dates + " " + Convert.ToString(dr2["name"]);
        }
    }

    /// <summary>
    /// Returns a 31-slot array with every slot left at 0.
    /// </summary>
    private int[] ShiftPatternSequence()
    {
        int[] sequence = new int[31];
        var size = 7;
        for (int i = 0; i < size; i++)
        {
        }
        return sequence;
    }

    public void CheckToDate(Object s, System.Web.UI.WebControls.ServerValidateEventArgs e)
    {
    }
    /// <summary>
    /// Reads an uploaded CSV in which the header must have exactly 36 columns: code, name, company,
    /// year, month and Day1 to Day31. Every later line becomes a row, and the whole set is sent as
    /// XML to the import call along with the weekend days and the skip flag. Returns null when the
    /// header count does not match.
    /// </summary>
    private DataSet ImportShiftData(System.IO.FileInfo fileInfo)
    {
        string str;
       
        string s = string.Empty;
        string[] splitter;
        char[] spliter = { ',' };
        // Column order matters. Adding a string array as a row fills columns by position, so CSV
        // field 1 lands in Employee_Code_Id, field 4 in Year, field 5 in Mon and field 6 in Day1.
        string[] ColumnNames = {"Employee_Code_Id","Employee_Name",
                               "Company_Name",
                               "Year","Mon","Day1","Day2","Day3","Day4","Day5","Day6","Day7","Day8","Day9","Day10",
                               "Day11","Day12","Day13","Day14","Day15","Day16","Day17","Day18","Day19","Day20",
                               "Day21","Day22","Day23","Day24","Day25","Day26","Day27","Day28","Day29","Day30","Day31"};

        DataSet dstData = new DataSet("Dst_ShiftAlloc");
        DataTable tblData = dstData.Tables.Add("Tbl_ShiftAlloc");
        
        foreach (string Colname in ColumnNames)
        {
            // Every column is untyped text, so values reach the XML exactly as they appear in the
            // CSV, including any surrounding spaces.
            tblData.Columns.Add(Colname);
        }

        // The stream is stored in the field aFile so the caller can dispose it even when this
        // method returns null or throws.
        aFile = new System.IO.FileStream(fileInfo.FullName.ToString(), System.IO.FileMode.Open);
   
        // StreamReader detects the encoding from a byte-order mark and otherwise reads the file as
        // UTF-8.
        StreamReader srData = new StreamReader(aFile);
        
        {
        // The first line is treated as the header. Its names are not compared with ColumnNames;
        // only the field count matters. An empty file leaves str null, so the Split call below
        // throws, and the upload handler's catch reports that exception.
        str = srData.ReadLine();
        // Fields are split on a plain comma with no quote handling, so a value containing a comma
        // shifts every following column.
        splitter = str.Split(spliter);

        // Only the header width is checked. A data row with more than 36 fields makes Rows.Add
        // throw; a row with fewer leaves the remaining columns empty.
        if (splitter.Length != tblData.Columns.Count)
        {
            s ="<script language='javascript'>";
            s += "ModeOfAllocation();";
            s = s + "alert('" + rm.GetString("Alert_ErrorinShiftImporting", ci) + "');";
            s += "</script>";
            Page.RegisterStartupScript("Alert", s);
            return null;
        }
        else
        {
            // This second read moves past the header, so the header is never added as a data row.
            str = srData.ReadLine();
            splitter = null;
            // ReadLine returns null at the end of the file, which ends the loop. A blank line in
            // the middle of the file becomes a row whose first field is empty.
            while (str != null)
            {
                splitter = str.Split(spliter);                
                // A row with fewer fields leaves its trailing Day columns null, and WriteXml
                // leaves those elements out of that row's XML.
                tblData.Rows.Add(splitter);
                str = srData.ReadLine();

            }
            
            // Weekend days use the numbering Sunday = 1 through Saturday = 7. Every day but Sunday
            // adds a trailing comma, so checking Saturday and Sunday gives "7,1" and checking only
            // Monday gives "2,".
            string WeekendDays = string.Empty;               
            if (ChbMonday.Checked == true)
            {
                WeekendDays += "2,";
            }
            if (ChbTuesday.Checked == true)
            {
                WeekendDays += "3,";
            }
            if (ChbWednesday.Checked == true)
            {
                WeekendDays += "4,";
            }
            if (ChbThuday.Checked == true)
            {
                WeekendDays += "5,";
            }
            if (ChbFriday.Checked == true)
            {
                WeekendDays += "6,";
            }
            if (ChbSaturday.Checked == true)
            {
                WeekendDays += "7,";
            }
            if (ChbSunday.Checked == true)
            {
                WeekendDays += "1";
           }



            // The table is serialized as DataSet XML with root Dst_ShiftAlloc and row elements
            // Tbl_ShiftAlloc. The import call receives it as one string parameter.
            System.IO.StringWriter sw = new System.IO.StringWriter();
            // WriteXml is called without a schema, so every value travels as text inside its
            // column element.
            dstData.WriteXml(sw);
            //To get the complete stream as a string(to send as a parameter)
            string st = System.Convert.ToString(sw);                

            // The stream is disposed before the import call, so the uploaded file is no longer
            // held open while the data layer works. The upload handler's later Dispose calls on
            // aFile then have no further effect.
            aFile.Dispose();

            // chkSkip and the weekday boxes are read at this moment, so their posted state at
            // upload time is what the import receives.
            return objShiftAllocation.EmployeeShiftAllcationImport(st,WeekendDays ,chkSkip.Checked);
           
        }
        }
    }

    /// <summary>
    /// Writes the non-overlapped employees into each month of the range and then applies the
    /// pattern day by day. It reprocesses attendance data for the range, optionally sets the
    /// location, and finally clears the user's temporary list. Each step catches its own errors, so
    /// a failure in one does not stop the rest.
    /// </summary>
    private void ShiftAllocation(int[] pattern, DateTime dtmStartDate, DateTime dtmToDate, int intStartDay ,int PatternDaysCount)
    {

        #region Print Cycle Freeze
        
        try
        {                     
            // A single XML snapshot of the filtered employees is built here and reused for every
            // month inserted below.
            System.IO.StringWriter sw = new System.IO.StringWriter();
            // The row filter keeps only employees marked as not overlapped by the validation
            // methods. Those methods must have added and set the OverLapped column first.
            dtEmpDetails.DefaultView.RowFilter = "OverLapped=false";
            dtEmpDetails.DefaultView.ToTable().WriteXml(sw);
            //To get the complete stream as a string(to send as a parameter)

            dtMonthYear.TableName = "Table";
            // The columns are added here to a field table, so a second call on the same request
            // would throw on the duplicate column names.
            dtMonthYear.Columns.Add("Month", typeof(Int32));
            dtMonthYear.Columns.Add("Year", typeof(Int32));


           // The month list covers the range inclusively. For example, Nov 2023 to Feb 2024 gives
           // 11/2023, 12/2023, 1/2024 and 2/2024, and years in between contribute all 12 months.
           if (dtmStartDate.Year == dtmToDate.Year)
           {
               // When both dates fall in the same year, one call covers the whole range; for
               // example, March to June 2024 adds months 3, 4, 5 and 6.
               FillMonthYearForShiftAllocation(dtmStartDate.Month, dtmToDate.Month, dtmStartDate.Year);
           }
           else
           {
               // Across several years, the first year runs from its start month to 12, the last
               // year runs from 1 to its end month, and each year in between gets all twelve
               // months.
               int intSYr = dtmStartDate.Year;
               int intEYr = dtmToDate.Year;
               int i = 0;
               for (i = intSYr; i <= intEYr; i++)
               {
                   if (i == intSYr)
                   {
                       FillMonthYearForShiftAllocation(dtmStartDate.Month, 12, i);
                   }
                   else if (i == intEYr)
                   {
                       FillMonthYearForShiftAllocation(1, dtmToDate.Month, i);
                   }
                   else
                   {
                       FillMonthYearForShiftAllocation(1, 12, i);
                   }
               }
           }
            // One InsertShiftAllocation call is made per month row, each with the same employee
            // XML, so a range spanning four months makes four calls.
            foreach (DataRow dr in dtMonthYear.Rows)
            {
                // The date string is in month/1/year form, for example "3/1/2024", and marks the
                // first day of each month row.
                string strToEdate = Convert.ToInt32(dr["Month"]) + "/1/" + Convert.ToInt32(dr["Year"]);

                // The timestamp is formatted with both HH and tt, for example "03/05/2024 14:30:00
                // PM".
                objShiftAllocation.InsertShiftAllocation(Convert.ToInt32(dr["Year"]), Convert.ToInt32(dr["Month"]), gintUserId, DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss tt"), strToEdate, sw.ToString());

            }
        }
        catch (Exception ex)
        { }
        #endregion



        #region Non Overlapped alternative table update
        try
        {
        if (IsUnOverlappedEmployeeExists == true)
        {
            DataTable dt_EmpDetails = new DataTable();
            // Month and Year start at 0 as a marker. The first date sets them without flushing
            // anything, because no statement has been built yet.
            int Month =0,Year =0;int k =0;
            string str="UPDATE TA_Tbl_PermanentShiftAllocation SET ";
            // Builds one UPDATE per month. The Day{n}Shift columns are appended day by day, and
            // the statement is flushed when the month changes or on the last day of the range.
            for (DateTime date = dtmStartDate; date <= dtmToDate; date = date.AddDays(1))
            {
                // Worked example for 30 Jan to 2 Feb. Jan 30 and 31 add Day30Shift and Day31Shift.
                // Feb 1 changes the month, so the January statement gets its WHERE clause and
                // runs, and Feb 1 starts a fresh statement. Feb 2 appends Day2Shift and the final
                // WHERE clause, and the update after the loop runs it.
                if (Month != date.Month || Year != date.Year)
                {
                    if (Month != 0 || Year != 0)
                    {
                        // Overlapped ids are wrapped in a single quoted literal, so the list
                        // "12,15" becomes '12,15' and is compared as one value.
                        str = str + " WHERE EmployeeId in (select EmpID from TA_Tbl_TempShiftAllocation where EmployeeId not in ('" + strOverLappedEmployeeIds.ToString().Replace("'", "''") + "') and LoginEmployeeId=" + gintUserId + ") AND Year = " + Year + " AND Month = " + Month;
                        // Each month's statement is sent as soon as the next month starts, so a
                        // range over three months issues two updates here and one after the loop.
                        objShiftAllocation.UpdateShiftAllocation(str);
                        str = "UPDATE TA_Tbl_PermanentShiftAllocation SET ";            
                    }
                }

                Month = date.Month;
                Year = date.Year;

                // The first column after SET takes no leading comma; every later column does.
                if (str == "UPDATE TA_Tbl_PermanentShiftAllocation SET ")
                {
                    str = str + "Day" + date.Day + "Shift = " + pattern[k];
                }
                else
                {
                    str = str + ",Day" + date.Day + "Shift = " + pattern[k] + "";
                }

                // On the last date the WHERE clause is appended here, because no month change
                // follows to close the statement.
                if (date == dtmToDate)
                {
                    str = str + " WHERE EmployeeId in (select EmpID from TA_Tbl_TempShiftAllocation where EmployeeId not in ('" + strOverLappedEmployeeIds.ToString().Replace("'", "''") + "') and LoginEmployeeId=" + gintUserId + ") AND Year = " + Year + " AND Month = " + Month;
                }

                // k walks the pattern cyclically. With PatternDaysCount 3 the days take
                // pattern[0], [1], [2], [0], and so on. The walk always starts at index 0,
                // whatever start day was chosen.
                if (k < PatternDaysCount - 1)
                {
                    k++;
                }
                else if (k >= PatternDaysCount - 1)
                {
                    k = 0;
                }
            }

            // Runs the statement that was closed on the final date of the range.
            objShiftAllocation.UpdateShiftAllocation(str);

            // Attendance data for the range is reprocessed after the shifts change, using the
            // session user id, in the order processed, clock, manual and raw.
            objShiftAllocation.ShiftAllocationReprocess_ProcessedData(dtmStartDate, dtmToDate, Convert.ToString(Session["EmpAutoID"]));
            objShiftAllocation.ShiftAllocationReprocess_ClockDetails(dtmStartDate, dtmToDate, Convert.ToString(Session["EmpAutoID"]));
            objShiftAllocation.ShiftAllocationReprocess_ManualEntry(dtmStartDate, dtmToDate, Convert.ToString(Session["EmpAutoID"]));
            objShiftAllocation.ShiftAllocationReprocess_RawData(dtmStartDate, dtmToDate, Convert.ToString(Session["EmpAutoID"]));

        }
        }
        catch (Exception ex)
        { }

        #endregion


        // The location step uses the same package threshold as Page_Load, so a location is only
        // applied when the location panel was shown.
        if (Convert.ToString(Session["packageID"]) != "")
        {
            if (Convert.ToInt32(Session["packageID"]) >= 158)
            {

                try
                {
                    // "-Select-" is the placeholder value; any other value must be a numeric
                    // location id.
                    if (ddlLocation.SelectedValue != "-Select-")
                    {
                        int intLoc = 0;
                        // Convert.ToInt32 throws on a value that is not numeric. The surrounding
                        // catch swallows that exception, and the location step is skipped.
                        intLoc = Convert.ToInt32(ddlLocation.SelectedValue);



                        // One UpdateShiftAddLocation call is made per day, with both ends of the
                        // range included, so a 10-day range makes ten calls.
                        for (DateTime date = dtmStartDate; date <= dtmToDate; date = date.AddDays(1))
                        {
                            // Each call receives the location id, the date and the user id, which
                            // ties the update to this user's temporary list.
                            objShiftAllocation.UpdateShiftAddLocation(intLoc, date, gintUserId);
                        }
                    }


                }
                catch (Exception ex)
                { }



            }
        }
    
        // Cleared last so the temporary list stays available to every step above it.
        objShiftAllocation.DeleteEmpShiftDetails(gintUserId);
        // Clearing the session copy keeps it in step with the temporary rows deleted on the line
        // above.
        Session["EmpDetails"] = null;
        
    }

    /// <summary>
    /// Adds one Month/Year row for each month from StartMonth to EndMonth inclusive. At least one
    /// row is always added, even when StartMonth is already greater than EndMonth.
    /// </summary>
    private void FillMonthYearForShiftAllocation(int StartMonth, int EndMonth, int Year)
    {
        // Condition serves as a loop flag. For example, (11, 12, 2023) adds 11/2023 and then
        // 12/2023, and stops once StartMonth reaches 13.
        int Condition = 1;

        while (Condition == 1)
        {
            DataRow dr1 = dtMonthYear.NewRow();
            dr1["Month"] = StartMonth;
            dr1["Year"] = Year;
            dtMonthYear.Rows.Add(dr1);
            StartMonth = StartMonth + 1;
            if (StartMonth > EndMonth)
            {
                Condition = 0;
            }
        }
    }
    private void fillShiftRoasterddl(int companyId)
    {
    }
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        // Called on every request from Page_Load, so control texts follow the session language
        // even when it changes between requests.
        lblImportNote.Text=rm.GetString("Field_ImportantNote", ci);
        lbl_Header.Text = rm.GetString("Menu_Transactions_ShiftRequisition", ci);
        lblEmployeeCode.Text = rm.GetString("email_EmployeeId", ci);
        lbl_ScheduleFrom.Text = rm.GetString("ShiftAllocation_ScheduleFrom", ci);
        lbl_SelectedEmployees.Text = rm.GetString("ShiftAllocation_SelectedEmployees", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        
        btn_Save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save",ci);
        
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci );
        // Columns 2 and 3 are captioned by index, so they must match the column order declared for
        // grv_Employees. Moving a column changes which header receives each text.
        grv_Employees.Columns[2].HeaderText = rm.GetString("email_EmployeeId", ci);
        grv_Employees.Columns[3].HeaderText = rm.GetString("email_EmployeeName", ci);
        lblLoading.Text = rm.GetString("ProgressBarText", ci);
        lblDataView.Text = rm.GetString("lblDataView", ci);
        lbl_Mandatory.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lblSelectEmployee.Text = rm.GetString("Shift_SelectEmployee", ci);
        btn_Upload.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Upload", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Template.Text = "&nbsp;&nbsp;" + rm.GetString("strDownloadTemplate", ci);
       lblImportFilePath.Text = rm.GetString("SelectFileImport", ci);

       ChbMonday.Text = rm.GetString("Monday", ci);
       ChbTuesday.Text = rm.GetString("Tuesday", ci);
       ChbWednesday.Text = rm.GetString("Wednesday", ci);
       ChbThuday.Text = rm.GetString("Thursday", ci);
       ChbFriday.Text = rm.GetString("Friday", ci);
       ChbSaturday.Text = rm.GetString("Saturday", ci);
       ChbSunday.Text = rm.GetString("Sunday", ci);
       lblUnProcess.Text = rm.GetString("lbl_UnProcessedRecord", ci);
      
       // The import grid's columns are also captioned by position: employee id, year, month, then
       // raw data format.
       grvImportDetails.Columns[0].Caption= rm.GetString("email_EmployeeId", ci);
       grvImportDetails.Columns[1].Caption= rm.GetString("PayrollProcess_Year", ci);
       grvImportDetails.Columns[2].Caption = rm.GetString("PayrollProcess_Month", ci);
        grvImportDetails.Columns[3].Caption= rm.GetString("TerminalDataType_RawDataFormat", ci);
        lblAllocationType.Text = rm.GetString("lbl_EmpSelectMode", ci);
        rbtnSingle.Text = rm.GetString("rbtn_EmployeeMaster_Single", ci);
        rbtnMultiple.Text = rm.GetString("rpt_Multiple", ci);
        lblEmployeeCode.Text = rm.GetString("email_EmployeeId", ci);
    }

    /// <summary>
    /// Returns the overlap code of the first clash between the existing allocation and the new
    /// range, or 0 when there is none. The neighbouring allocations are read from one day before to
    /// one day after the range.
    /// </summary>
    public int ConstructPermanentShiftAllocation(Int32 EmployeeId, DateTime dtmStartDate, DateTime dtmToDate, Int32 StartDateShiftId, Int32 EndDateShiftId)
    {
        // Reset on entry, because each validator calls this method once per employee, and the
        // field would otherwise keep the previous employee's result.
        chkShiftAllocationExists = false;







        // Both stay 0 when no neighbouring shift is found. They are compared only when
        // chkShiftAllocationExists has been set.
        int P_ShiftID = 0;
        int T_ShiftID = 0;
        // The range is widened by one day on each side so the shifts on the adjacent days are
        // fetched for comparison.
        dtmStartDate = dtmStartDate.AddDays(-1);
        dtmToDate = dtmToDate.AddDays(1);       


        DataSet dsShiftAllocationPermanentTemp = new DataSet();
        // The employee id is passed as a string. The first row of the result is read for permanent
        // and temporary from and to shift ids.
        dsShiftAllocationPermanentTemp = objShiftAllocation.SelectPermanentTemporaryShiftDates(dtmStartDate, dtmToDate, Convert.ToString(EmployeeId));


        // Only the first row is read; any further rows are ignored.
        if (dsShiftAllocationPermanentTemp.Tables[0].Rows.Count > 0)
        {


            // Temporary allocation ids are read after the permanent ones, so when both exist the
            // temporary shift wins for that side.
            if (dsShiftAllocationPermanentTemp.Tables[0].Rows[0]["P_FromShiftId"] != null && Convert.ToString(dsShiftAllocationPermanentTemp.Tables[0].Rows[0]["P_FromShiftId"]) != string.Empty)
            {
                // Any one of the four columns holding a value is enough to run the overlap checks
                // below.
                chkShiftAllocationExists = true;
                P_ShiftID = Convert.ToInt32(dsShiftAllocationPermanentTemp.Tables[0].Rows[0]["P_FromShiftId"]);
            }
            if (dsShiftAllocationPermanentTemp.Tables[0].Rows[0]["P_ToShiftId"] != null && Convert.ToString(dsShiftAllocationPermanentTemp.Tables[0].Rows[0]["P_ToShiftId"]) != string.Empty)
            {
                chkShiftAllocationExists = true;
                T_ShiftID = Convert.ToInt32(dsShiftAllocationPermanentTemp.Tables[0].Rows[0]["P_ToShiftId"]);
            }
            if (dsShiftAllocationPermanentTemp.Tables[0].Rows[0]["T_FromShiftId"] != null && Convert.ToString(dsShiftAllocationPermanentTemp.Tables[0].Rows[0]["T_FromShiftId"]) != string.Empty)
            {
                chkShiftAllocationExists = true;
                P_ShiftID = Convert.ToInt32(dsShiftAllocationPermanentTemp.Tables[0].Rows[0]["T_FromShiftId"]);
            }
            if (dsShiftAllocationPermanentTemp.Tables[0].Rows[0]["T_ToShiftId"] != null && Convert.ToString(dsShiftAllocationPermanentTemp.Tables[0].Rows[0]["T_ToShiftId"]) != string.Empty)
            {
                chkShiftAllocationExists = true;
                T_ShiftID = Convert.ToInt32(dsShiftAllocationPermanentTemp.Tables[0].Rows[0]["T_ToShiftId"]);
            }
     

        }






        // Two checks follow: the previous day's shift against the new start-day shift, then the
        // new end-day shift against the following day's shift. A positive ShiftOverLapping stops
        // at the first clash.
        if (chkShiftAllocationExists == true)
        {

            int OverLapping = 0;
            // First check: the previous day's shift P_ShiftID against the new start-day shift. For
            // example, with P_ShiftID 4 and StartDateShiftId 7, CheckShiftOverLapping(4, 7) is
            // called, and a ShiftOverLapping of 2 is returned at once.
            int FromShiftId = P_ShiftID;
            int ToShiftId = StartDateShiftId;
            dsOverLapping = objShiftPatternOverLap.CheckShiftOverLapping(FromShiftId, ToShiftId);
            if (dsOverLapping.Tables.Count > 0 && dsOverLapping.Tables[0].Rows.Count > 0)
            {

                // Only the first row's ShiftOverLapping value is read, and any value above 0
                // counts as a clash.
                OverLapping = Convert.ToInt32(dsOverLapping.Tables[0].Rows[0]["ShiftOverLapping"]);
            }

            if (OverLapping > 0)
            {
                return OverLapping;
            }

            // The tables are cleared so a missing result from the second check cannot reuse rows
            // from the first.
            dsOverLapping.Tables.Clear();


            // Second check: the new end-day shift against the following day's shift T_ShiftID, in
            // the reverse order of the first check.
            FromShiftId = EndDateShiftId;
            ToShiftId = T_ShiftID;
            dsOverLapping = objShiftPatternOverLap.CheckShiftOverLapping(FromShiftId, ToShiftId);
            if (dsOverLapping.Tables.Count > 0 && dsOverLapping.Tables[0].Rows.Count > 0)
            {

                OverLapping = Convert.ToInt32(dsOverLapping.Tables[0].Rows[0]["ShiftOverLapping"]);
            }

            if (OverLapping > 0)
            {
                return OverLapping;
            }

        }


        // A return of 0 means no clash. It also covers an employee with no neighbouring allocation
        // at all.
        return 0;

    }



    /// <summary>
    /// Saves one requisition per grid row for the selected month. The status comes from the
    /// company's approval settings, and in approved mode the requisitions are then confirmed.
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {
     
        DataSet dsApproval = new DataSet();
        // Read as an int, so a missing session value also gives 0, which triggers the
        // parent-company fallback below.
        int intApproval = Convert.ToInt32(Session["currentSession"]);

        int intLocResultData = 0;
        string approvalMode = "";

        DataSet dsCompany = new DataSet();        
        ShiftAllocationEvendata objLocContext = new ShiftAllocationEvendata();

        dsCompany = objLocContext.SelectShiftRequisitionParentID(gintUserId);
        // Reading Rows[0] assumes the logged-in user always has a requisition parent row. An empty
        // result throws here, before any save is attempted.
        int ULM_CompanyID = Convert.ToInt32(dsCompany.Tables[0].Rows[0]["CompanyID"].ToString());


        // When the current company session value is 0, the company comes from the requisition
        // parent of the logged-in user. Otherwise the session value itself is used as the company
        // id for the approval settings.
        if (intApproval == 0)
        {
            dsApproval = objShift.SelectApprovalSettings(ULM_CompanyID);
        }
        else
        {
            dsApproval = objShift.SelectApprovalSettings(intApproval);
        
        }




        // A null settings data set, or an empty employee grid, skips saving entirely. The
        // empty-grid case only emits a script whose content is plain text.
        if (dsApproval != null)
        {
            // The gate counts rows in grv_Employees, while the rows saved below are read from
            // grv_Employeess, the per-day grid bound when a month was chosen.
            if (grv_Employees.Rows.Count != 0)
            {
                // This compares the object reference with "", not its string value, so a stored
                // empty string still reaches Convert.ToBoolean.
                if (dsApproval.Tables[0].Rows[0]["ShiftRequisition"] != "")
                {

                    // The ShiftRequisition approval flag decides the mode. True saves every row as
                    // "Pending". False saves every row as "Approved", and the rows are then
                    // confirmed through ShiftDerectApprovaltoUpdate.
                    if (System.Convert.ToBoolean(dsApproval.Tables[0].Rows[0]["ShiftRequisition"]) == true)
                    {
                        intLocResultData = 1;
                        // approvalMode is sent as @Status for every row saved in this branch.
                        approvalMode = "Pending";

                    }
                    else
                    {
                        intLocResultData = 0;
                        approvalMode = "Approved";                   
                    }

                    // intLocResultData mirrors the approval flag, 1 for pending and 0 for
                    // approved. It only selects which of the two save loops runs.
                    if (intLocResultData == 1)
                    {

                       

                        // One data-layer object serves every row in the loop.
                        ShiftEvenData objSft = new ShiftEvenData();
                        //Modified on 13-05-2011
                        for (int i = 0; i < grv_Employeess.Rows.Count; i++)
                        {
                            // The labels come from the per-day grid's row template. Emp_AutoId is
                            // the value sent as @EmployeeID.
                            string Emp_AutoId = ((Label)grv_Employeess.Rows[i].FindControl("lbl_EmpAutoId")).Text;
                            string strLoginEmpAutoId = ((Label)grv_Employeess.Rows[i].FindControl("lbl_LoginEmployeeId")).Text;
                            string EmpId = ((Label)grv_Employeess.Rows[i].FindControl("lbl_EmpId")).Text;
                            string EmpName = ((Label)grv_Employeess.Rows[i].FindControl("lbl_EmpName")).Text;

                            // Day 1's dropdown id has no number suffix, while days 2 to 31 end in
                            // their day number. The row binder looks up the same ids.
                            string Day1 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName")).SelectedValue.ToString();
                            string Day2 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName2")).SelectedValue.ToString();
                            string Day3 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName3")).SelectedValue.ToString();
                            string Day4 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName4")).SelectedValue.ToString();
                            string Day5 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName5")).SelectedValue.ToString();
                            string Day6 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName6")).SelectedValue.ToString();
                            string Day7 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName7")).SelectedValue.ToString();
                            string Day8 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName8")).SelectedValue.ToString();
                            string Day9 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName9")).SelectedValue.ToString();
                            string Day10 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName10")).SelectedValue.ToString();
                            string Day11 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName11")).SelectedValue.ToString();
                            string Day12 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName12")).SelectedValue.ToString();
                            string Day13 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName13")).SelectedValue.ToString();
                            string Day14 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName14")).SelectedValue.ToString();
                            string Day15 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName15")).SelectedValue.ToString();
                            string Day16 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName16")).SelectedValue.ToString();
                            string Day17 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName17")).SelectedValue.ToString();
                            string Day18 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName18")).SelectedValue.ToString();
                            string Day19 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName19")).SelectedValue.ToString();
                            string Day20 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName20")).SelectedValue.ToString();
                            string Day21 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName21")).SelectedValue.ToString();
                            string Day22 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName22")).SelectedValue.ToString();
                            string Day23 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName23")).SelectedValue.ToString();
                            string Day24 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName24")).SelectedValue.ToString();
                            string Day25 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName25")).SelectedValue.ToString();
                            string Day26 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName26")).SelectedValue.ToString();
                            string Day27 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName27")).SelectedValue.ToString();
                            string Day28 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName28")).SelectedValue.ToString();
                            string Day29 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName29")).SelectedValue.ToString();
                            string Day30 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName30")).SelectedValue.ToString();
                            string Day31 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName31")).SelectedValue.ToString();

                            // A value of "1" and the "-Select-" placeholder both become a single
                            // space before saving. The row binder uses "1" on a day label to mean
                            // "show -Select-", so an unchosen day reaches the requisition as blank
                            // rather than as shift id 1.
                            if (Day1 == "1"|| Day1 == "-Select-")
                            {
                               Day1 = " ";
                           }


                            if (Day2 == "1" || Day2 == "-Select-")
                            {
                                Day2 = " ";
                            }
                            if (Day3 == "1" || Day3 == "-Select-")
                            {
                                Day3 = " ";
                            }
                            if (Day4 == "1" || Day4 == "-Select-")
                            {
                                Day4 = " ";
                            }
                            if (Day5 == "1" || Day5 == "-Select-")
                            {
                                Day5 = " ";
                            }
                            if (Day6 == "1" || Day6 == "-Select-")
                            {
                                Day6 = " ";
                            }
                            if (Day7 == "1" || Day7 == "-Select-")
                            {
                                Day7 = " ";
                            }
                            if (Day8 == "1" || Day8 == "-Select-")
                            {
                                Day8 = " ";
                            }
                            if (Day9 == "1" || Day9 == "-Select-")
                            {
                                Day9 = " ";
                            }
                            if (Day10 == "1" || Day10 == "-Select-")
                            {
                                Day10 = " ";
                            }
                            if (Day11 == "1" || Day11 == "-Select-")
                            {
                                Day11 = " ";
                            }
                            if (Day12 == "1" || Day12 == "-Select-")
                            {
                                Day12 = " ";
                            }
                            if (Day13 == "1" || Day13 == "-Select-")
                            {
                                Day13 = " ";
                            }
                            if (Day14 == "1" || Day14 == "-Select-")
                            {
                                Day14 = " ";
                            }
                            if (Day15 == "1" || Day15 == "-Select-")
                            {
                                Day15 = " ";
                            }
                            if (Day16 == "1" || Day16 == "-Select-")
                            {
                                Day16 = " ";
                            }
                            if (Day17 == "1" || Day17 == "-Select-")
                            {
                                Day17 = " ";
                            }
                            if (Day18 == "1" || Day18 == "-Select-")
                            {
                                Day18 = " ";
                            }
                            if (Day19 == "1" || Day19 == "-Select-")
                            {
                                Day19 = " ";
                            }
                            if (Day20 == "1" || Day20 == "-Select-")
                            {
                                Day20 = " ";
                            }
                            if (Day21 == "1" || Day21 == "-Select-")
                            {
                                Day21 = " ";
                            }
                            if (Day22 == "1" || Day22 == "-Select-")
                            {
                                Day22 = " ";
                            }
                            if (Day23 == "1" || Day23 == "-Select-")
                            {
                                Day23 = " ";
                            }
                            if (Day24 == "1" || Day24 == "-Select-")
                            {
                                Day24 = " ";
                            }
                            if (Day25 == "1" || Day25 == "-Select-")
                            {
                                Day25 = " ";
                            }
                            if (Day26 == "1" || Day26 == "-Select-")
                            {
                                Day26 = " ";
                            }
                            if (Day27 == "1" || Day27 == "-Select-")
                            {
                                Day27 = " ";
                            }
                            if (Day28 == "1" || Day28 == "-Select-")
                            {
                                Day28 = " ";
                            }
                            if (Day29 == "1" || Day29 == "-Select-")
                            {
                                Day29 = " ";
                            }
                            if (Day30 == "1" || Day30 == "-Select-")
                            {
                                Day30 = " ";
                            }
                            if (Day31 == "1" || Day31 == "-Select-")
                            {
                                Day31 = " ";
                            }

                            // The requisition date is built as "1-" plus the month text shown in
                            // the dropdown, for example "1-" + "Jan-2024" gives "1-Jan-2024". It
                            // relies on the MonYear text parsing as a date on the database side.
                            string Month = "1-" + ddl_Month.SelectedItem.ToString();
                             // Each requisition is stamped with the session user's id as @EMP_ID.
                             string ID = Session["EmpAutoId"].ToString();
                            // Unlike the approval lookup, this has no parent-company fallback, so
                            // a session value of 0 is sent as @CompanyID 0.
                            int CompanyId = Convert.ToInt32(Session["currentSession"]);


                            // A failed insert for one employee is swallowed, the loop moves on,
                            // and the success alert below is still shown.
                            try
                            {
                                Hashtable hstInput = new System.Collections.Hashtable();
                                // The keys for days 1 to 9 carry a trailing space ("@DAY1 "),
                                // while days 10 to 31 do not. The data layer receives these keys
                                // exactly as written, so keep them in step with whatever it
                                // expects.
                                hstInput.Add("@EmployeeID", Emp_AutoId);
                                hstInput.Add("@RequisitionDate", Month);
                                hstInput.Add("@Status", approvalMode);
                                hstInput.Add("@EMP_ID", ID);
                                // DateTime.Today carries only the date, with the time set to
                                // midnight.
                                hstInput.Add("@Timestamp", System.DateTime.Today);
                                hstInput.Add("@DAY1 ", Day1);
                                hstInput.Add("@DAY2 ", Day2);
                                hstInput.Add("@DAY3 ", Day3);
                                hstInput.Add("@DAY4 ", Day4);
                                hstInput.Add("@DAY5 ", Day5);
                                hstInput.Add("@DAY6 ", Day6);
                                hstInput.Add("@DAY7 ", Day7);
                                hstInput.Add("@DAY8 ", Day8);
                                hstInput.Add("@DAY9 ", Day9);
                                hstInput.Add("@DAY10", Day10);
                                hstInput.Add("@DAY11", Day11);
                                hstInput.Add("@DAY12", Day12);
                                hstInput.Add("@DAY13", Day13);
                                hstInput.Add("@DAY14", Day14);
                                hstInput.Add("@DAY15", Day15);
                                hstInput.Add("@DAY16", Day16);
                                hstInput.Add("@DAY17", Day17);
                                hstInput.Add("@DAY18", Day18);
                                hstInput.Add("@DAY19", Day19);
                                hstInput.Add("@DAY20", Day20);
                                hstInput.Add("@DAY21", Day21);
                                hstInput.Add("@DAY22", Day22);
                                hstInput.Add("@DAY23", Day23);
                                hstInput.Add("@DAY24", Day24);
                                hstInput.Add("@DAY25", Day25);
                                hstInput.Add("@DAY26", Day26);
                                hstInput.Add("@DAY27", Day27);
                                hstInput.Add("@DAY28", Day28);
                                hstInput.Add("@DAY29", Day29);
                                hstInput.Add("@DAY30", Day30);
                                hstInput.Add("@DAY31", Day31);                             
                                // @Tag 1 together with @ShiftRequisitionID 0 are passed on every
                                // save from this page. Each grid row is therefore sent as a new
                                // requisition, never as an edit of an existing one.
                                hstInput.Add("@Tag", 1);
                                hstInput.Add("@ShiftRequisitionID", 0);
                                hstInput.Add("@CompanyID", CompanyId);				
                                

                                DataSet ds = new System.Data.DataSet();

                                objSft.InsertUpdateShiftRequisition(hstInput);

                            }
                            catch (Exception ex)
                            {

                            }


                        }


                        string Errmsg = "<script language='javascript'>";
                        Errmsg = Errmsg + "alert('" + rm.GetString("Alert_Shift_Requisition_Save", ci) + "');";
                        Errmsg = Errmsg + "</script>";
                        Page.RegisterStartupScript("Alert", Errmsg);


                        // The employee list is emptied and both grids and Save are hidden. The
                        // Page_Load call below runs with IsPostBack true, so its first-load block
                        // does not bind them again.
                        grv_Employees.DataSource = null;
                        grv_Employees.DataBind();
                        grv_Employees.Visible = false;        
                        grv_Employeess.Visible = false;

                        // Save stays hidden until another month change shows the per-day grid
                        // again.
                        btn_Save.Visible = false;
                        // Page_Load is re-run by hand after saving so the menu, alerts and grids
                        // are rebuilt with the saved state, and the requisition list is then
                        // reloaded.
                        Page_Load(sender, e);
                        GRidLoad();



                    }
                    else
                    {
                        ShiftEvenData objSft = new ShiftEvenData();
                        // Count holds the number of rows saved in this pass and is handed to the
                        // direct-approval step, which compares it against the grid reload.
                        int Count=0;
                        //Modified on 13-05-2011
                        for (int i = 0; i < grv_Employeess.Rows.Count; i++)
                        {
                            // Count goes up before the row's save is attempted, so a row whose
                            // insert fails is still counted.
                            Count =Count+1;
                            string Emp_AutoId = ((Label)grv_Employeess.Rows[i].FindControl("lbl_EmpAutoId")).Text;
                            string strLoginEmpAutoId = ((Label)grv_Employeess.Rows[i].FindControl("lbl_LoginEmployeeId")).Text;
                            string EmpId = ((Label)grv_Employeess.Rows[i].FindControl("lbl_EmpId")).Text;
                            string EmpName = ((Label)grv_Employeess.Rows[i].FindControl("lbl_EmpName")).Text;

                            string Day1 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName")).SelectedValue.ToString();
                            string Day2 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName2")).SelectedValue.ToString();
                            string Day3 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName3")).SelectedValue.ToString();
                            string Day4 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName4")).SelectedValue.ToString();
                            string Day5 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName5")).SelectedValue.ToString();
                            string Day6 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName6")).SelectedValue.ToString();
                            string Day7 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName7")).SelectedValue.ToString();
                            string Day8 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName8")).SelectedValue.ToString();
                            string Day9 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName9")).SelectedValue.ToString();
                            string Day10 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName10")).SelectedValue.ToString();
                            string Day11 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName11")).SelectedValue.ToString();
                            string Day12 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName12")).SelectedValue.ToString();
                            string Day13 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName13")).SelectedValue.ToString();
                            string Day14 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName14")).SelectedValue.ToString();
                            string Day15 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName15")).SelectedValue.ToString();
                            string Day16 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName16")).SelectedValue.ToString();
                            string Day17 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName17")).SelectedValue.ToString();
                            string Day18 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName18")).SelectedValue.ToString();
                            string Day19 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName19")).SelectedValue.ToString();
                            string Day20 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName20")).SelectedValue.ToString();
                            string Day21 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName21")).SelectedValue.ToString();
                            string Day22 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName22")).SelectedValue.ToString();
                            string Day23 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName23")).SelectedValue.ToString();
                            string Day24 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName24")).SelectedValue.ToString();
                            string Day25 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName25")).SelectedValue.ToString();
                            string Day26 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName26")).SelectedValue.ToString();
                            string Day27 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName27")).SelectedValue.ToString();
                            string Day28 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName28")).SelectedValue.ToString();
                            string Day29 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName29")).SelectedValue.ToString();
                            string Day30 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName30")).SelectedValue.ToString();
                            string Day31 = ((DropDownList)grv_Employeess.Rows[i].FindControl("ddlShiftShortName31")).SelectedValue.ToString();

                            if (Day1 == "1"|| Day1 == "-Select-")
                            {
                               Day1 = " ";
                           }


                            // As in the pending branch, a "1" or the "-Select-" placeholder on a
                            // day becomes a blank.
                            if (Day2 == "1" || Day2 == "-Select-")
                            {
                                Day2 = " ";
                            }
                            if (Day3 == "1" || Day3 == "-Select-")
                            {
                                Day3 = " ";
                            }
                            if (Day4 == "1" || Day4 == "-Select-")
                            {
                                Day4 = " ";
                            }
                            if (Day5 == "1" || Day5 == "-Select-")
                            {
                                Day5 = " ";
                            }
                            if (Day6 == "1" || Day6 == "-Select-")
                            {
                                Day6 = " ";
                            }
                            if (Day7 == "1" || Day7 == "-Select-")
                            {
                                Day7 = " ";
                            }
                            if (Day8 == "1" || Day8 == "-Select-")
                            {
                                Day8 = " ";
                            }
                            if (Day9 == "1" || Day9 == "-Select-")
                            {
                                Day9 = " ";
                            }
                            if (Day10 == "1" || Day10 == "-Select-")
                            {
                                Day10 = " ";
                            }
                            if (Day11 == "1" || Day11 == "-Select-")
                            {
                                Day11 = " ";
                            }
                            if (Day12 == "1" || Day12 == "-Select-")
                            {
                                Day12 = " ";
                            }
                            if (Day13 == "1" || Day13 == "-Select-")
                            {
                                Day13 = " ";
                            }
                            if (Day14 == "1" || Day14 == "-Select-")
                            {
                                Day14 = " ";
                            }
                            if (Day15 == "1" || Day15 == "-Select-")
                            {
                                Day15 = " ";
                            }
                            if (Day16 == "1" || Day16 == "-Select-")
                            {
                                Day16 = " ";
                            }
                            if (Day17 == "1" || Day17 == "-Select-")
                            {
                                Day17 = " ";
                            }
                            if (Day18 == "1" || Day18 == "-Select-")
                            {
                                Day18 = " ";
                            }
                            if (Day19 == "1" || Day19 == "-Select-")
                            {
                                Day19 = " ";
                            }
                            if (Day20 == "1" || Day20 == "-Select-")
                            {
                                Day20 = " ";
                            }
                            if (Day21 == "1" || Day21 == "-Select-")
                            {
                                Day21 = " ";
                            }
                            if (Day22 == "1" || Day22 == "-Select-")
                            {
                                Day22 = " ";
                            }
                            if (Day23 == "1" || Day23 == "-Select-")
                            {
                                Day23 = " ";
                            }
                            if (Day24 == "1" || Day24 == "-Select-")
                            {
                                Day24 = " ";
                            }
                            if (Day25 == "1" || Day25 == "-Select-")
                            {
                                Day25 = " ";
                            }
                            if (Day26 == "1" || Day26 == "-Select-")
                            {
                                Day26 = " ";
                            }
                            if (Day27 == "1" || Day27 == "-Select-")
                            {
                                Day27 = " ";
                            }
                            if (Day28 == "1" || Day28 == "-Select-")
                            {
                                Day28 = " ";
                            }
                            if (Day29 == "1" || Day29 == "-Select-")
                            {
                                Day29 = " ";
                            }
                            if (Day30 == "1" || Day30 == "-Select-")
                            {
                                Day30 = " ";
                            }
                            if (Day31 == "1" || Day31 == "-Select-")
                            {
                                Day31 = " ";
                            }

                            string Month = "1-" + ddl_Month.SelectedItem.ToString();
                            string ID = Session["EmpAutoId"].ToString();
                            int CompanyId = Convert.ToInt32(Session["currentSession"]);


                            try
                            {
                                Hashtable hstInput = new System.Collections.Hashtable();
                                hstInput.Add("@EmployeeID", Emp_AutoId);
                                hstInput.Add("@RequisitionDate", Month);
                                hstInput.Add("@Status", approvalMode);
                                hstInput.Add("@EMP_ID", ID);
                                hstInput.Add("@Timestamp", System.DateTime.Today);
                                hstInput.Add("@DAY1 ", Day1);
                                hstInput.Add("@DAY2 ", Day2);
                                hstInput.Add("@DAY3 ", Day3);
                                hstInput.Add("@DAY4 ", Day4);
                                hstInput.Add("@DAY5 ", Day5);
                                hstInput.Add("@DAY6 ", Day6);
                                hstInput.Add("@DAY7 ", Day7);
                                hstInput.Add("@DAY8 ", Day8);
                                hstInput.Add("@DAY9 ", Day9);
                                hstInput.Add("@DAY10", Day10);
                                hstInput.Add("@DAY11", Day11);
                                hstInput.Add("@DAY12", Day12);
                                hstInput.Add("@DAY13", Day13);
                                hstInput.Add("@DAY14", Day14);
                                hstInput.Add("@DAY15", Day15);
                                hstInput.Add("@DAY16", Day16);
                                hstInput.Add("@DAY17", Day17);
                                hstInput.Add("@DAY18", Day18);
                                hstInput.Add("@DAY19", Day19);
                                hstInput.Add("@DAY20", Day20);
                                hstInput.Add("@DAY21", Day21);
                                hstInput.Add("@DAY22", Day22);
                                hstInput.Add("@DAY23", Day23);
                                hstInput.Add("@DAY24", Day24);
                                hstInput.Add("@DAY25", Day25);
                                hstInput.Add("@DAY26", Day26);
                                hstInput.Add("@DAY27", Day27);
                                hstInput.Add("@DAY28", Day28);
                                hstInput.Add("@DAY29", Day29);
                                hstInput.Add("@DAY30", Day30);
                                hstInput.Add("@DAY31", Day31);                             
                                hstInput.Add("@Tag", 1);
                                hstInput.Add("@ShiftRequisitionID", 0);
                                hstInput.Add("@CompanyID", CompanyId);				
                                

                                DataSet ds = new System.Data.DataSet();

                                objSft.InsertUpdateShiftRequisition(hstInput);

                            }
                            catch (Exception ex)
                            {

                            }


                        }


                        string Errmsg = "<script language='javascript'>";
                        Errmsg = Errmsg + "alert('" + rm.GetString("Alert_Shift_Requisition_Save", ci) + "');";
                        Errmsg = Errmsg + "</script>";
                        Page.RegisterStartupScript("Alert", Errmsg);


                        grv_Employees.DataSource = null;
                        grv_Employees.DataBind();
                        grv_Employees.Visible = false;        
                        grv_Employeess.Visible = false;

                        btn_Save.Visible = false;
                        Page_Load(sender, e);
                        GRidLoad();


                        // Called only in approved mode, after every row's insert has been
                        // attempted, so its listing includes whatever rows this loop wrote.
                        ShiftDerectApprovaltoUpdate(Count);         



                    }

                }
            }

            else
            {
                string Errmsg = "<script language='javascript'>";
                Errmsg = Errmsg + "Select Employee";
                Errmsg = Errmsg + "</script>";
                Page.RegisterStartupScript("Alert", Errmsg);
            }

        }
}

      /// <summary>
      /// Marks the user's listed requisitions as Approved once the listing agrees with the number
      /// just saved.
      /// </summary>
      private void ShiftDerectApprovaltoUpdate (int Count)
      {


          #region shift requisition approval

          // The approval update goes through ManualEntryEventData, while the listing comes from
          // ShiftAllocationEvendata.
          ManualEntryEventData objShiftreq = new ManualEntryEventData();
          ShiftAllocationEvendata obj = new ShiftAllocationEvendata();
          DataSet dsgrid = new DataSet();

          // Count is reduced by one before it is compared with the number of requisitions listed
          // for this company and user. Approval only runs when the numbers match, for example 5
          // saved rows against 4 listed rows.
          Count =  Count - 1;

          // The company and user come from Session exactly as in GRidLoad, so the rows compared
          // are the same ones that GridView3 lists.
          int compId = Convert.ToInt32(Session["currentSession"]);
          string Ids = Convert.ToString(Session["EmpAutoID"]);

          dsgrid = obj.SelectShiftRequisitionGridLoad(compId, Ids);
          // When the counts differ, nothing is approved and no message is shown.
          if(Count == dsgrid.Tables[0].Rows.Count)
          {
              int reqid;
              // rowcount walks every listed row from 0, and each update uses that row's own id and
              // date.
              int rowcount = 0;
              string datevalue;

              // Every listed requisition is set to "Approved" with its own date, not only the rows
              // saved in this request.
              while(rowcount < dsgrid.Tables[0].Rows.Count)
              {


                  // ShiftRequisitionID is parsed from its text, so a value that is not an integer
                  // throws out of this method.
                  reqid = System.Convert.ToInt32(dsgrid.Tables[0].Rows[rowcount]["ShiftRequisitionID"].ToString());
                  // The date is passed back as whatever text ToString gives for the stored value.
                  datevalue = dsgrid.Tables[0].Rows[rowcount]["RequisitionDate"].ToString();
                  objShiftreq.UpdateShiftRequisitionApprovalgrid(reqid, "Approved", datevalue, 1);
                  rowcount = rowcount + 1;
              }



          }





          #endregion






         
      }

      /// <summary>
      /// Returns the comma-joined Employee_Code_Id values from the ViewState employee set that are
      /// not on the current grid page. These are the employees checked on other pages.
      /// </summary>
      protected string GetEmployeeIdsInOtherPagesOfGrid()
      {
          // The level comes from the same session value that is used elsewhere on this page as the
          // company id.
          LevelID = Convert.ToInt32(Session["currentSession"]);

          Rpt_Common objSelectNodes = new Rpt_Common();
          // getNodes runs only for a non-zero level, using the session's level rights.
          if (LevelID != 0)
          {
              objSelectNodes.getNodes(this.LevelID, Convert.ToString(Session["LevelRights"]));
          }
          // Get the Row Index and the Employee ID
          if (Session["PopShiftEmpId"] != null)
          {
              Session["PopShiftEmpId"].ToString();
               }
          // If no employees were kept in ViewState, ds keeps whatever this request already loaded.
          if (ViewState["Employees"] != null)
          {
              ds = (DataSet)ViewState["Employees"];
          }
          string employeeId = string.Empty;
          string EmployeeIds = string.Empty;
          // Each ViewState employee is compared with every row on the current grid page. Example:
          // if ViewState holds codes 101 to 105 and the page shows 101 and 102, the result is
          // 103,104,105.
          foreach (DataRow dr in ds.Tables[0].Rows)
          {
              bool isInGrid = false;
              foreach (GridViewRow row in grv_Employees.Rows)
              {
                  // The grid's lbl_EmpId text is compared with Employee_Code_Id as exact strings,
                  // so leading zeros or spaces count as differences.
                  employeeId = ((Label)row.FindControl("lbl_EmpId")).Text.ToString();
                  if (employeeId == dr["Employee_Code_Id"].ToString())
                  {
                      isInGrid = true;
                      break;
                  }
              }
              if (isInGrid)
              {
                  continue;
              }
              if (EmployeeIds == "")
              {
                  // The first id gets no leading comma and later ids are joined with commas, the
                  // format the checkbox handlers split on.
                  EmployeeIds = dr["Employee_Code_Id"].ToString();
              }
              else
              {
                  EmployeeIds = EmployeeIds + ',' + dr["Employee_Code_Id"].ToString();
              }
          }
          return EmployeeIds;
      }

      // Modified Shift Allocation on 08-02-2010
      protected void grv_Check_CheckedChanged(object sender, System.EventArgs e)
      {
          // Keeps the header checkbox in step with the row checkboxes across grid pages. Session
          // TotalEmployees gives the overall count, and Session EmployeeIds holds the ids checked
          // on other pages.
          string EmployeeIds = string.Empty;
          int cntCheck = 0;
          // PageSize and PageCount drive the full-page and last-page checks below.
          int pageSize = grv_Employees.PageSize;
          int pageCount = grv_Employees.PageCount;
          bool arrayMatch = false;

          CheckBox chktest = new CheckBox();
          CheckBox chkheader = new CheckBox();
          // The header box is found by the id checkall in the first header cell, and the row boxes
          // by the id deletethis.
          chkheader = (CheckBox)grv_Employees.HeaderRow.Cells[0].FindControl("checkall");

          // Unchecking any row clears the header box. Checking a row sets the header only when
          // every employee on every page counts as selected.
          if (((CheckBox)sender).Checked == false)
          {
              // Unchecking a row only clears the header box; Session EmployeeIds is left
              // unchanged.
              chkheader.Checked = false;
          }
          else
          {
              // If the CheckBox is Checkbcked
              foreach (GridViewRow row in grv_Employees.Rows)
              {
                  chktest = (CheckBox)row.Cells[0].FindControl("deletethis");
                  if (chktest.Checked == true)
                  {
                      // Only checked rows on the current page are counted.
                      cntCheck++;
                  }
                 

              }
              // If checked Count is Equal to Employees Count
              if (Convert.ToInt32(Session["TotalEmployees"].ToString()) == cntCheck)
              {
                  // When every employee fits on this page and all of them are checked, the header
                  // is set without looking at other pages.
                  chkheader.Checked = true;
              }
              else
              {
                  // if Checked count is > 0
                  if (cntCheck > 0)
                  {
                      // If there are no other Pages Check and Total Employees are > Page Size
                      if (Convert.ToInt32(Session["TotalEmployees"].ToString()) > cntCheck && Convert.ToInt32(Session["TotalEmployees"].ToString()) > pageSize)
                      {
                          // If page Size is equal to checked Row Count
                          if (cntCheck == pageSize)
                          {
                              // The ids checked elsewhere must already be in Session EmployeeIds;
                              // an empty value leaves the header unchanged.
                              if (Session["EmployeeIds"] != null && Session["EmployeeIds"].ToString() != string.Empty)
                              {
                                  // Get EmployeeIds in Other pages

                                  EmployeeIds = GetEmployeeIdsInOtherPagesOfGrid();
                                  char[] ch = { ',' };
                                  // Both lists are sorted before they are compared, so order does
                                  // not matter; for example, 3,1,2 and 1,2,3 line up as equal.
                                  String[] StrArr = Session["EmployeeIds"].ToString().Split(ch);
                                  String[] StrArr1 = EmployeeIds.Split(ch);
                                  Array.Sort(StrArr);
                                  Array.Sort(StrArr1);

                                  // The sorted id lists must match exactly. Note that arrayMatch
                                  // ends up true after the loop whenever the lengths are equal.
                                  if (StrArr.Length == StrArr1.Length)
                                  {
                                      for (int i = 0; i < StrArr1.Length; i++)
                                      {
                                          if (StrArr[i] != StrArr1[i])
                                          {
                                              arrayMatch = false;
                                              break;
                                          }
                                      }
                                      arrayMatch = true;
                                  }
                                  if (arrayMatch == true)
                                  {
                                      chkheader.Checked = true;
                                  }
                              }
                          }
                              // If Grid is Pointing to the Last Page
                          else if (grv_Employees.PageIndex == pageCount - 1)
                          {

                              // This is the row count of the last page. For example, 23 employees
                              // with a page size of 10 gives 3 pages, and 23 - 10 * 2 = 3.
                              int remainingRows = Convert.ToInt32(Session["TotalEmployees"].ToString()) - (pageSize * (pageCount - 1));
                              if (cntCheck == remainingRows)
                              {
                                  if (Session["EmployeeIds"] != null && Session["EmployeeIds"].ToString() != string.Empty)
                                  {
                                      // Get EmployeeIds in Other pages
                                      EmployeeIds = GetEmployeeIdsInOtherPagesOfGrid();
                                      char[] ch = { ',' };
                                      String[] StrArr = Session["EmployeeIds"].ToString().Split(ch);
                                      String[] StrArr1 = EmployeeIds.Split(ch);
                                      Array.Sort(StrArr);
                                      Array.Sort(StrArr1);

                                      if (StrArr.Length == StrArr1.Length)
                                      {
                                          for (int i = 0; i < StrArr1.Length; i++)
                                          {
                                              if (StrArr[i] != StrArr1[i])
                                              {
                                                  arrayMatch = false;
                                                  break;
                                              }
                                          }
                                          arrayMatch = true;

                                      }
                                      if (arrayMatch == true)
                                      {
                                          chkheader.Checked = true;
                                      }
                                  }
                              }
                          }
                      }
                  }

              }
          }
      }


      // Modified on 16-02-2010

      protected void grv_CheckAll_CheckedChanged(object sender, System.EventArgs e)
      {
          CheckBox chkheader = new CheckBox();
          chkheader = (CheckBox)grv_Employees.HeaderRow.Cells[0].FindControl("checkall");
          string EmpIds = string.Empty;

          // Checking the header adds the ids from the other pages to Session["EmployeeIds"], which
          // must already hold a string. Unchecking clears the list. Every row on the current page
          // then follows the header state.
          if (chkheader.Checked)
          {             
              // The ids gathered here are the ViewState employees that are not on the current
              // page. They are appended after any ids already stored.
              EmpIds = GetEmployeeIdsInOtherPagesOfGrid();
              if (Session["EmployeeIds"].ToString() == "")
              {
                  Session["EmployeeIds"] = EmpIds;
              }
              else
              {
                  if (EmpIds != "")
                  {
                      // Appending can repeat ids that are already in the list, because nothing
                      // removes duplicates before the string is stored.
                      Session["EmployeeIds"] = Session["EmployeeIds"] + "," + EmpIds;
                  }
              }
          }
          else
          {
              Session["EmployeeIds"] = string.Empty;
          }



          // The chkheader variable is reused for each row's deletethis box, and every row then
          // takes the sender's checked state.
          foreach (GridViewRow grdrow in grv_Employees.Rows)
          {
              chkheader = (CheckBox)grdrow.Cells[0].FindControl("deletethis");
              chkheader.Checked = ((CheckBox)sender).Checked;
          }
      }
      protected void btn_Add_Click(object sender, EventArgs e)
      {
      }

      /// <summary>
      /// Sends the CSV import template as a download. Response.End raises a thread abort, which the
      /// empty catch absorbs. If the template file is missing, nothing is sent.
      /// </summary>
      protected void btnTemplate_Click(object sender, EventArgs e)
      {
          try
          {
              // The template is looked up in a Templates folder beside this page.
              string serverPath = Server.MapPath("Templates/Shift_Allocation_Import_Template.csv");

              if (System.IO.File.Exists(serverPath))
              {

                  // The whole template is read into memory and written to the response as one
                  // block.
                  byte[] fileBytes = System.IO.File.ReadAllBytes(serverPath);
                  Response.Clear();
                  // The response goes out with an Excel content type and a .csv file name, and the
                  // attachment disposition makes the browser offer it as a download.
                  Response.AddHeader("Content-Type", "application/Excel");
                  // The download is named Shift_Allocation_Import.csv, not after the template file
                  // on the server.
                  Response.AddHeader("Content-Disposition", "attachment;filename=Shift_Allocation_Import.csv");
                  Response.BinaryWrite(fileBytes);
                  Response.End();
              }
              else
              {
                  return ;
              }
          }
          catch (Exception ex)
          {
          }
      }

      /// <summary>
      /// Saves the uploaded CSV under Uploads, imports it, and shows the result. The saved copy is
      /// always deleted in finally. Every path re-shows the import panel through ModeOfAllocation.
      /// </summary>
      protected void btn_btn_Upload(object sender, System.EventArgs e)
      {
          string Upload1;
          try
          {
              if (fup_ShiftImport.HasFile)
              {
                  // Only the part after the last backslash is kept, because some browsers send the
                  // full client path as the file name.
                  string FileName = System.IO.Path.GetFileName(fup_ShiftImport.FileName.Substring(fup_ShiftImport.FileName.LastIndexOf(@"\") + 1));
                  // Despite its name, path holds only the extension, for example .csv.
                  string path = System.IO.Path.GetExtension(FileName);
                  // The extension check is case-sensitive, so ".CSV" is rejected.
                  if (path == ".csv")
                  {
                      // Uploads is resolved beside this page. The file keeps its client name, so
                      // an earlier upload with the same name is overwritten.
                      string FilePath = Server.MapPath("Uploads");

                      // FileInfo reads the file's size on the first Length access, which comes
                      // after SaveAs, so the comparison below sees the saved size.
                      System.IO.FileInfo File = new System.IO.FileInfo(FilePath + "\\" + FileName);

                      fup_ShiftImport.SaveAs(FilePath + "\\" + FileName);

                      // Comparing the posted length with the saved length confirms that the file
                      // was written completely before it is parsed.
                      if (fup_ShiftImport.PostedFile.ContentLength == File.Length)
                      {
                          DataSet dsImportContent = ImportShiftData(File);

                          // ImportShiftData returns null on a header mismatch, and reading .Tables
                          // on null throws. The catch below then shows that exception's message.
                          if (dsImportContent.Tables.Count > 0)
                          {
                              // An Employee_Id column in the result means the import returned
                              // unprocessed rows, which are listed in the grid and kept in
                              // Session. Any other shape carries a Message, where text containing
                              // "Msg:" counts as success.
                              if (dsImportContent.Tables[0].Columns.Contains("Employee_Id") == true)
                              {
                                  // On every outcome the import panel is shown and the manual
                                  // panel hidden, so the user stays on the import view.
                                  divImport.Style.Add("display", "block");
                                  divManual.Style.Add("display", "none");

                                  // The unprocessed rows are also kept in Session under
                                  // ShiftAllocaData.
                                  Session["ShiftAllocaData"] = dsImportContent;
                                  grvImportDetails.DataSource = dsImportContent;
                                  // The grid shows the unprocessed rows under the captions that
                                  // LoadStrings set by column position.
                                  grvImportDetails.DataBind();

                                  Upload1 = "<script language='javascript'>";
                                  Upload1 += "ModeOfAllocation();";
                                  Upload1 = Upload1 + "alert('" + rm.GetString("Alert_ImportNotSuccessed", ci) + "');";
                                  Upload1 += "</script>";
                                  Page.RegisterStartupScript("Alert", Upload1);

                              }
                              else
                              {
                                  divImport.Style.Add("display", "block");
                                  divManual.Style.Add("display", "none");

                                  grvImportDetails.DataSource = null;
                                  grvImportDetails.DataBind();
                                  // Only the first row's Message is read. An empty result table
                                  // throws here, and the catch below reports that exception.
                                  string strMessage = Convert.ToString(dsImportContent.Tables[0].Rows[0]["Message"]);

                                      Upload1 = "<script language='javascript'>";
                                      Upload1 += "ModeOfAllocation();";
                                      Upload1 = Upload1 + "alert('" + rm.GetString(strMessage.Contains("Msg:") ? "Alert_ImportSuccessed" : "Alert_ImportNotSuccessed", ci) + "');";
                                      Upload1 += "</script>";
                                      Page.RegisterStartupScript("Alert", Upload1);
                              }
                          }


                      }
                      else
                      {
                          // A size mismatch is reported as an import error, and the file is not
                          // parsed.
                          divImport.Style.Add("display", "block");
                          divManual.Style.Add("display", "none");

                          Upload1 = "<script language='javascript'>";
                          Upload1 += "ModeOfAllocation();";


                          Upload1 = Upload1 + "alert('" + rm.GetString("Alert_ErrorinShiftImporting", ci) + "');";
                          Upload1 += "</script>";
                          Page.RegisterStartupScript("Alert", Upload1);
                      }
                  }
                  else
                  {
                      // A rejected file was never saved, so the delete in finally targets a
                      // missing path, and File.Delete does not throw for a file that does not
                      // exist.
                      divImport.Style.Add("display", "block");
                      divManual.Style.Add("display", "none");

                      Upload1 = "<script language='javascript'>";
                      Upload1 += "ModeOfAllocation();";

                      Upload1 = Upload1 + "alert('" + rm.GetString("Alert_TheUploadedfileisnotCsvfile", ci) + "');";
                      Upload1 += "</script>";
                      Page.RegisterStartupScript("Alert", Upload1);
                  }
              }
              else
              {
                  divImport.Style.Add("display", "block");
                  divManual.Style.Add("display", "none");

                  Upload1 = "<script language='javascript'>";
                  Upload1 += "ModeOfAllocation();";

                  Upload1 = Upload1 + "alert('" + rm.GetString("Alert_Youhavenotspecifiedafile", ci) + "');";
                  Upload1 += "</script>";
                  Page.RegisterStartupScript("Alert", Upload1);
              }
          }
          catch (Exception ex)
          {
              divImport.Style.Add("display", "block");
              divManual.Style.Add("display", "none");

              string strErr = Convert.ToString(ex.Message);

            Upload1 = "<script language='javascript' type='text/javascript'>";
              Upload1 += "ModeOfAllocation();";
              // Line breaks are removed so the exception text fits inside one JavaScript string
              // literal.
              Upload1 = Upload1 + "alert('" + strErr.Replace("\r", "").Replace("\n", "") + "');";
              Upload1 += "</script>";
              Page.RegisterStartupScript("Alert", Upload1);
              // The stream can still be open if ImportShiftData threw before its own Dispose.
              // Calling FileStream.Dispose again in finally has no further effect.
              if (aFile != null)
              {
                  aFile.Dispose();
              }
          }
          finally
          {
              try
              {
                  if (fup_ShiftImport.HasFile)
                  {
                      // The path is rebuilt exactly as in the save step so that the same file is
                      // deleted. The inner catch keeps a failed delete from replacing the alert
                      // already registered.
                      string FilePath1 = Convert.ToString(Server.MapPath("Uploads")) + "\\" + System.IO.Path.GetFileName(fup_ShiftImport.FileName.Substring(fup_ShiftImport.FileName.LastIndexOf(@"\") + 1)); ;
                      System.IO.File.Delete(FilePath1);
                  }
              }
              catch (Exception ex)
              {
              }
              if (aFile != null)
              {
                  aFile.Dispose();
              }

          }
      }
      /// <summary>
      /// Discards the user's temporary employee list before leaving, so the allocation page starts
      /// clean.
      /// </summary>
      protected void btn_Cancel_Click(object sender, EventArgs e)
      {
          objShiftAllocation.DeleteEmpShiftDetails(gintUserId);
          Session["EmpDetails"] = null;
          // Redirect ends the response here, so the cleanup above must come before it.
          Response.Redirect("TA_UI_Transaction_ShiftAllocation.aspx");
      }
      protected void grv_Employees_PageIndexChanging(object sender, GridViewPageEventArgs e)
      {
          // Paging changes only the index, and fillEmployee then rebinds the list so the new page
          // is rendered.
          grv_Employees.PageIndex = e.NewPageIndex;
          fillEmployee();
      }
      /// <summary>
      /// Paging the day grid changes the index of grv_Employees and rebinds that grid.
      /// </summary>
      protected void grv_Employeess_PageIndexChanging(object sender, GridViewPageEventArgs e)
      {
          grv_Employees.PageIndex = e.NewPageIndex;
          fillEmployee();
      }
      /// <summary>
      /// Removes one employee from the temporary list by its auto id and its login id, then rebinds
      /// the list.
      /// </summary>
      protected void grv_Employees_RowDeleting(Object sender, GridViewDeleteEventArgs e)
      {


          // The row is found by the clicked row's index on the current page. Both labels must hold
          // whole numbers, or the conversion below throws.
          Label lblEmpAutoId = (Label)grv_Employees.Rows[e.RowIndex].FindControl("lbl_EmpAutoId");
          Label lblLoginEmpId = (Label)grv_Employees.Rows[e.RowIndex].FindControl("lbl_LoginEmployeeId");

          // Both ids are passed to the delete, and the list is then rebound. For an individual
          // user whose list is now empty, fillEmployee inserts the user's own record again.
          objShiftAllocation.DeleteEmpDetails(Convert.ToInt32(lblEmpAutoId.Text), Convert.ToInt32(lblLoginEmpId.Text));
          fillEmployee();

      }

      protected void grv_Employees_RowDataBound(object sender, GridViewRowEventArgs e)
      {
          if (e.Row.RowType == DataControlRowType.DataRow)
          {
              LinkButton lb = new LinkButton();
              // The first control in cell 0 is expected to be the delete LinkButton. Its English
              // "Delete" text is replaced with the localized label.
              lb = (LinkButton)e.Row.Cells[0].Controls[0];
              // The first cell's border is drawn white in data rows and header rows alike.
              e.Row.Cells[0].BorderColor = Color.White;
              // Only the exact English text Delete is replaced, so a button that is already
              // localized stays as it is.
              if (lb.Text == "Delete")
              {
                  lb.Text = rm.GetString("btn_Delete", ci);
               }
          }
          if (e.Row.RowType == DataControlRowType.Header)
          {
              e.Row.Cells[0].BorderColor = Color.White;
          }
      }

      /// <summary>
      /// Builds the 31 day dropdowns of each employee row from that day's lblShift label code. The
      /// shift list is fetched from the data layer once per row.
      /// </summary>
      protected void grv_Employeess_RowDataBound(object sender, GridViewRowEventArgs e)
      {
          if (e.Row.RowType == DataControlRowType.Header)
          {
              e.Row.Cells[0].BorderColor = Color.White;
          }
          if (e.Row.RowType == DataControlRowType.DataRow)
          {

              // FindControl with as returns null for a missing id, and the first use below would
              // then throw. Every ddlShiftShortNameN and lblShiftN must exist in each row.
              DropDownList ddlShift1 = e.Row.FindControl("ddlShiftShortName") as DropDownList;
              DropDownList ddlShift2 = e.Row.FindControl("ddlShiftShortName2") as DropDownList;
              DropDownList ddlShift3 = e.Row.FindControl("ddlShiftShortName3") as DropDownList;
              DropDownList ddlShift4 = e.Row.FindControl("ddlShiftShortName4") as DropDownList;
              DropDownList ddlShift5 = e.Row.FindControl("ddlShiftShortName5") as DropDownList;
              DropDownList ddlShift6 = e.Row.FindControl("ddlShiftShortName6") as DropDownList;
              DropDownList ddlShift7 = e.Row.FindControl("ddlShiftShortName7") as DropDownList;
              DropDownList ddlShift8 = e.Row.FindControl("ddlShiftShortName8") as DropDownList;
              DropDownList ddlShift9 = e.Row.FindControl("ddlShiftShortName9") as DropDownList;
              DropDownList ddlShift10 = e.Row.FindControl("ddlShiftShortName10") as DropDownList;
              DropDownList ddlShift11 = e.Row.FindControl("ddlShiftShortName11") as DropDownList;
              DropDownList ddlShift12 = e.Row.FindControl("ddlShiftShortName12") as DropDownList;
              DropDownList ddlShift13 = e.Row.FindControl("ddlShiftShortName13") as DropDownList;
              DropDownList ddlShift14 = e.Row.FindControl("ddlShiftShortName14") as DropDownList;
              DropDownList ddlShift15 = e.Row.FindControl("ddlShiftShortName15") as DropDownList;
              DropDownList ddlShift16 = e.Row.FindControl("ddlShiftShortName16") as DropDownList;
              DropDownList ddlShift17 = e.Row.FindControl("ddlShiftShortName17") as DropDownList;
              DropDownList ddlShift18 = e.Row.FindControl("ddlShiftShortName18") as DropDownList;
              DropDownList ddlShift19 = e.Row.FindControl("ddlShiftShortName19") as DropDownList;
              DropDownList ddlShift20 = e.Row.FindControl("ddlShiftShortName20") as DropDownList;
              DropDownList ddlShift21 = e.Row.FindControl("ddlShiftShortName21") as DropDownList;
              DropDownList ddlShift22 = e.Row.FindControl("ddlShiftShortName22") as DropDownList;
              DropDownList ddlShift23 = e.Row.FindControl("ddlShiftShortName23") as DropDownList;
              DropDownList ddlShift24 = e.Row.FindControl("ddlShiftShortName24") as DropDownList;
              DropDownList ddlShift25 = e.Row.FindControl("ddlShiftShortName25") as DropDownList;
              DropDownList ddlShift26 = e.Row.FindControl("ddlShiftShortName26") as DropDownList;
              DropDownList ddlShift27 = e.Row.FindControl("ddlShiftShortName27") as DropDownList;
              DropDownList ddlShift28 = e.Row.FindControl("ddlShiftShortName28") as DropDownList;
              DropDownList ddlShift29 = e.Row.FindControl("ddlShiftShortName29") as DropDownList;
              DropDownList ddlShift30 = e.Row.FindControl("ddlShiftShortName30") as DropDownList;
              DropDownList ddlShift31 = e.Row.FindControl("ddlShiftShortName31") as DropDownList;

              int compId = Convert.ToInt32(Session["currentSession"]);

              ShiftAllocationEvendata obj = new ShiftAllocationEvendata();
              DataSet dsedit = new DataSet();
              DataSet dscompany = new DataSet();

              ShiftAllocationEvendata objLocContext = new ShiftAllocationEvendata();


              // A company session value of 0 falls back to the user's requisition parent company,
              // the same rule the save handler uses. The shift list is fetched once per data row.
              if (compId == 0)
              {
                  dscompany = objLocContext.SelectShiftRequisitionParentID(gintUserId);
                  int ULM_CompanyID = Convert.ToInt32(dscompany.Tables[0].Rows[0]["CompanyID"].ToString());
                  dsedit = obj.SelectShiftRequisitionGridViewDll(ULM_CompanyID);
              
              }
              else
              {

                  dsedit = obj.SelectShiftRequisitionGridViewDll(compId);
              }

              string strValue;
              // lblShift holds the day-1 code bound from the row's data, and each later day reads
              // its own lblShiftN label.
              strValue = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift"))).Text;

              // Label codes used by the binder: "-1" gives a fixed "Off" item, "0" gives a
              // disabled "NA" item, "1" lists the shifts and selects "-Select-", and any other
              // value lists the shifts with no preset choice.
              if (strValue != "-1")
              {
                  if (strValue != "0")
                  {
                      // Example: a code of 7 binds the company's shifts with Shift_ShortName as
                      // the text and Shift_Id as the value, and renders with the first shift
                      // selected.
                      ddlShift1.DataSource = dsedit;
                      ddlShift1.DataTextField = "Shift_ShortName";
                      ddlShift1.DataValueField = "Shift_Id";
                      ddlShift1.DataBind();
                      if (strValue == "1")
                      {
                          // "-Select-" is appended after DataBind so it sits last in the list. The
                          // label is overwritten too, so later reads of lblShift see "-Select-"
                          // instead of "1".
                          ddlShift1.Items.Add("-Select-");
                          ddlShift1.SelectedItem.Text = "-Select-";
                          ddlShift1.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift"))).Text = "-Select-";

                      }
                  }
                  else
                  {
                      ddlShift1.DataSource = null;
                      // "NA" is inserted as a text-only item, so its value is also "NA". The list
                      // is disabled, so that value is what gets posted back for this day.
                      ddlShift1.Items.Insert(0, new ListItem("NA"));
                      ddlShift1.Text = "NA";
                      ddlShift1.Enabled = false;
                  }
              }
              else
              {
                  ddlShift1.DataSource = null;
                  // "Off" is inserted with value "Off". This is the text the save handler receives
                  // for an off day; it is not blanked the way "1" is.
                  ddlShift1.Items.Insert(0, new ListItem("Off"));
                  ddlShift1.SelectedValue = "Off";
              }
              string strValue2;
              // Day 2 repeats the day-1 rules with lblShift2 and ddlShift2, and the save handler
              // reads ddlShiftShortName2 as Day2.
              strValue2 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift2"))).Text;
              if (strValue2 != "-1")
              {
                  if (strValue2 != "0")
                  {
                      ddlShift2.DataSource = dsedit;
                      ddlShift2.DataTextField = "Shift_ShortName";
                      ddlShift2.DataValueField = "Shift_Id";
                      ddlShift2.DataBind();
                      if (strValue2 == "1")
                      {
                          ddlShift2.Items.Add("-Select-");
                          ddlShift2.SelectedItem.Text = "-Select-";
                          ddlShift2.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift2"))).Text = "-Select-";
                      }

                  }
                  else
                  {
                      ddlShift2.DataSource = null;
                      ddlShift2.Items.Insert(0, new ListItem("NA"));
                      ddlShift2.Text = "NA";
                      ddlShift2.Enabled = false;
                  }
              }
              else
              {
                  ddlShift2.DataSource = null;
                  ddlShift2.Items.Insert(0, new ListItem("Off"));
                  ddlShift2.SelectedValue = "Off";
              }

              string strValue3;
              strValue3 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift3"))).Text;
              if (strValue3 != "-1")
              {
                  if (strValue3 != "0")
                  {
                      ddlShift3.DataSource = dsedit;
                      ddlShift3.DataTextField = "Shift_ShortName";
                      ddlShift3.DataValueField = "Shift_Id";
                      ddlShift3.DataBind();
                      if (strValue3 == "1")
                      {
                          ddlShift3.Items.Add("-Select-");
                          ddlShift3.SelectedItem.Text = "-Select-";
                          ddlShift3.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift3"))).Text = "-Select-";
                      }
                  }
                  else
                  {
                      ddlShift3.DataSource = null;
                      ddlShift3.Items.Insert(0, new ListItem("NA"));
                      ddlShift3.Text = "NA";
                      ddlShift3.Enabled = false;
                  }
              }
              else
              {
                  ddlShift3.DataSource = null;
                  ddlShift3.Items.Insert(0, new ListItem("Off"));
                  ddlShift3.SelectedValue = "Off";
              }

              string strValue4;
              strValue4 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift4"))).Text;
              if (strValue4 != "-1")
              {
                  if (strValue4 != "0")
                  {
                      ddlShift4.DataSource = dsedit;
                      ddlShift4.DataTextField = "Shift_ShortName";
                      ddlShift4.DataValueField = "Shift_Id";
                      ddlShift4.DataBind();
                      if (strValue4 == "1")
                      {
                          ddlShift4.Items.Add("-Select-");
                          ddlShift4.SelectedItem.Text = "-Select-";
                          ddlShift4.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift4"))).Text = "-Select-";
                      }
                  }
                  else
                  {
                      ddlShift4.DataSource = null;
                      ddlShift4.Items.Insert(0, new ListItem("NA"));
                      ddlShift4.Text = "NA";
                      ddlShift4.Enabled = false;
                  }
              }
              else
              {
                  ddlShift4.DataSource = null;
                  ddlShift4.Items.Insert(0, new ListItem("Off"));
                  ddlShift4.SelectedValue = "Off";
              }

              string strValue5;
             
              strValue5 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift5"))).Text;
              if (strValue5 != "-1")
              {
                  if (strValue5 != "0")
                  {
                      ddlShift5.DataSource = dsedit;
                      ddlShift5.DataTextField = "Shift_ShortName";
                      ddlShift5.DataValueField = "Shift_Id";
                      ddlShift5.DataBind();
                      if (strValue5 == "1")
                      {
                          ddlShift5.Items.Add("-Select-");
                          ddlShift5.SelectedItem.Text = "-Select-";
                          ddlShift5.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift5"))).Text = "-Select-";
                      }

                  }
                  else
                  {
                      ddlShift5.DataSource = null;
                      ddlShift5.Items.Insert(0, new ListItem("NA"));
                      ddlShift5.Text = "NA";
                      ddlShift5.Enabled = false;
                  }
              }
              else
              {
                  ddlShift5.DataSource = null;
                  ddlShift5.Items.Insert(0, new ListItem("Off"));
                  // From day 5 on, the off case sets Text instead of SelectedValue.
                  // ListControl.Text selects the item whose value matches, so the Off item is
                  // selected just as for days 1 to 4.
                  ddlShift5.Text = "Off";
              }

              string strValue6;
              strValue6 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift6"))).Text;
              if (strValue6 != "-1")
              {
                  if (strValue6 != "0")
                  {
                      ddlShift6.DataSource = dsedit;
                      ddlShift6.DataTextField = "Shift_ShortName";
                      ddlShift6.DataValueField = "Shift_Id";
                      ddlShift6.DataBind();
                      if (strValue6 == "1")
                      {
                          ddlShift6.Items.Add("-Select-");
                          ddlShift6.SelectedItem.Text = "-Select-";
                          ddlShift6.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift6"))).Text = "-Select-";
                      }

                  }
                  else
                  {
                      ddlShift6.DataSource = null;
                      ddlShift6.Items.Insert(0, new ListItem("NA"));
                      ddlShift6.Text = "NA";
                      ddlShift6.Enabled = false;
                  }
              }
              else
              {
                  ddlShift6.DataSource = null;
                  ddlShift6.Items.Insert(0, new ListItem("Off"));
                  ddlShift6.Text = "Off";
              }

              string strValue7;
              strValue7 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift7"))).Text;
              if (strValue7 != "-1")
              {
                  if (strValue7 != "0")
                  {
                      ddlShift7.DataSource = dsedit;
                      ddlShift7.DataTextField = "Shift_ShortName";
                      ddlShift7.DataValueField = "Shift_Id";
                      ddlShift7.DataBind();
                      if (strValue7 == "1")
                      {
                          ddlShift7.Items.Add("-Select-");
                          ddlShift7.SelectedItem.Text = "-Select-";
                          ddlShift7.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift7"))).Text = "-Select-";
                      }

                  }
                  else
                  {
                      ddlShift7.DataSource = null;
                      ddlShift7.Items.Insert(0, new ListItem("NA"));
                      ddlShift7.Text = "NA";
                      ddlShift7.Enabled = false;
                  }
              }
              else
              {
                  ddlShift7.DataSource = null;
                  ddlShift7.Items.Insert(0, new ListItem("Off"));
                  ddlShift7.Text = "Off";
              }


              string strValue8;
              strValue8 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift8"))).Text;
              if (strValue8 != "-1")
              {
                  if (strValue8 != "0")
                  {
                      ddlShift8.DataSource = dsedit;
                      ddlShift8.DataTextField = "Shift_ShortName";
                      ddlShift8.DataValueField = "Shift_Id";
                      ddlShift8.DataBind();
                      if (strValue8 == "1")
                      {
                          ddlShift8.Items.Add("-Select-");
                          ddlShift8.SelectedItem.Text = "-Select-";
                          ddlShift8.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift8"))).Text = "-Select-";
                      }
                  }
                  else
                  {
                      ddlShift8.DataSource = null;
                      ddlShift8.Items.Insert(0, new ListItem("NA"));
                      ddlShift8.Text = "NA";
                      ddlShift8.Enabled = false;
                  }
              }
              else
              {
                  ddlShift8.DataSource = null;
                  ddlShift8.Items.Insert(0, new ListItem("Off"));
                  ddlShift8.Text = "Off";
              }

              string strValue9;
              strValue9 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift9"))).Text;
              if (strValue9 != "-1")
              {
                  if (strValue9 != "0")
                  {
                      ddlShift9.DataSource = dsedit;
                      ddlShift9.DataTextField = "Shift_ShortName";
                      ddlShift9.DataValueField = "Shift_Id";
                      ddlShift9.DataBind();
                      if (strValue9 == "1")
                      {
                          ddlShift9.Items.Add("-Select-");
                          ddlShift9.SelectedItem.Text = "-Select-";
                          ddlShift9.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift9"))).Text = "-Select-";
                      }

                  }
                  else
                  {
                      ddlShift9.DataSource = null;
                      ddlShift9.Items.Insert(0, new ListItem("NA"));
                      ddlShift9.Text = "NA";
                      ddlShift9.Enabled = false;
                  }
              }
              else
              {
                  ddlShift9.DataSource = null;
                  ddlShift9.Items.Insert(0, new ListItem("Off"));
                  ddlShift9.Text = "Off";
              }

              // Days 10 to 31 follow the same three codes, and only the label and dropdown number
              // change. A row whose lblShift10 is 1 saves as a blank Day10 unless the user picks a
              // shift.
              string strValue10;
              strValue10 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift10"))).Text;
              if (strValue10 != "-1")
              {
                  if (strValue10 != "0")
                  {
                      ddlShift10.DataSource = dsedit;
                      ddlShift10.DataTextField = "Shift_ShortName";
                      ddlShift10.DataValueField = "Shift_Id";
                      ddlShift10.DataBind();
                      if (strValue10 == "1")
                      {
                          ddlShift10.Items.Add("-Select-");
                          ddlShift10.SelectedItem.Text = "-Select-";
                          ddlShift10.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift10"))).Text = "-Select-";
                      }

                  }
                  else
                  {
                      ddlShift10.DataSource = null;
                      ddlShift10.Items.Insert(0, new ListItem("NA"));
                      ddlShift10.Text = "NA";
                      ddlShift10.Enabled = false;
                  }
              }
              else
              {
                  ddlShift10.DataSource = null;
                  ddlShift10.Items.Insert(0, new ListItem("Off"));
                  ddlShift10.Text = "Off";
              }

              string strValue11;
              strValue11 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift11"))).Text;
              if (strValue11 != "-1")
              {
                  if (strValue11 != "0")
                  {
                      ddlShift11.DataSource = dsedit;
                      ddlShift11.DataTextField = "Shift_ShortName";
                      ddlShift11.DataValueField = "Shift_Id";
                      ddlShift11.DataBind();
                      if (strValue11 == "1")
                      {
                          ddlShift11.Items.Add("-Select-");
                          ddlShift11.SelectedItem.Text = "-Select-";
                          ddlShift11.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift11"))).Text = "-Select-";
                      }

                  }
                  else
                  {
                      ddlShift11.DataSource = null;
                      ddlShift11.Items.Insert(0, new ListItem("NA"));
                      ddlShift11.Text = "NA";
                      ddlShift11.Enabled = false;
                  }
              }
              else
              {
                  ddlShift11.DataSource = null;
                  ddlShift11.Items.Insert(0, new ListItem("Off"));
                  ddlShift11.Text = "Off";
              }

              string strValue12;
              strValue12 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift12"))).Text;
              if (strValue12 != "-1")
              {
                  if (strValue12 != "0")
                  {
                      ddlShift12.DataSource = dsedit;
                      ddlShift12.DataTextField = "Shift_ShortName";
                      ddlShift12.DataValueField = "Shift_Id";
                      ddlShift12.DataBind();
                      if (strValue12 == "1")
                      {
                          ddlShift12.Items.Add("-Select-");
                          ddlShift12.SelectedItem.Text = "-Select-";
                          ddlShift12.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift12"))).Text = "-Select-";
                      }

                  }
                  else
                  {
                      ddlShift12.DataSource = null;
                      ddlShift12.Items.Insert(0, new ListItem("NA"));
                      ddlShift12.Text = "NA";
                      ddlShift12.Enabled = false;
                  }
              }
              else
              {
                  ddlShift12.DataSource = null;
                  ddlShift12.Items.Insert(0, new ListItem("Off"));
                  ddlShift12.Text = "Off";
              }

              string strValue13;
              strValue13 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift13"))).Text;
              if (strValue13 != "-1")
              {
                  if (strValue13 != "0")
                  {
                      ddlShift13.DataSource = dsedit;
                      ddlShift13.DataTextField = "Shift_ShortName";
                      ddlShift13.DataValueField = "Shift_Id";
                      ddlShift13.DataBind();
                      if (strValue13 == "1")
                      {
                          ddlShift13.Items.Add("-Select-");
                          ddlShift13.SelectedItem.Text = "-Select-";
                          ddlShift13.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift13"))).Text = "-Select-";
                      }
                  }
                  else
                  {
                      ddlShift13.DataSource = null;
                      ddlShift13.Items.Insert(0, new ListItem("NA"));
                      ddlShift13.Text = "NA";
                      ddlShift13.Enabled = false;
                  }
              }
              else
              {
                  ddlShift13.DataSource = null;
                  ddlShift13.Items.Insert(0, new ListItem("Off"));
                  ddlShift13.Text = "Off";
              }

              string strValue14;
              strValue14 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift14"))).Text;
              if (strValue14 != "-1")
              {
                  if (strValue14 != "0")
                  {
                      ddlShift14.DataSource = dsedit;
                      ddlShift14.DataTextField = "Shift_ShortName";
                      ddlShift14.DataValueField = "Shift_Id";
                      ddlShift14.DataBind();
                      if (strValue14 == "1")
                      {
                          ddlShift14.Items.Add("-Select-");
                          ddlShift14.SelectedItem.Text = "-Select-";
                          ddlShift14.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift14"))).Text = "-Select-";
                      }

                  }
                  else
                  {
                      ddlShift14.DataSource = null;
                      ddlShift14.Items.Insert(0, new ListItem("NA"));
                      ddlShift14.Text = "NA";
                      ddlShift14.Enabled = false;
                  }
              }
              else
              {
                  ddlShift14.DataSource = null;
                  ddlShift14.Items.Insert(0, new ListItem("Off"));
                  ddlShift14.Text = "Off";
              }

              string strValue15;
              strValue15 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift15"))).Text;
              if (strValue15 != "-1")
              {
                  if (strValue15 != "0")
                  {
                      ddlShift15.DataSource = dsedit;
                      ddlShift15.DataTextField = "Shift_ShortName";
                      ddlShift15.DataValueField = "Shift_Id";
                      ddlShift15.DataBind();
                      if (strValue15 == "1")
                      {
                          ddlShift15.Items.Add("-Select-");
                          ddlShift15.SelectedItem.Text = "-Select-";
                          ddlShift15.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift15"))).Text = "-Select-";
                      }

                  }
                  else
                  {
                      ddlShift15.DataSource = null;
                      ddlShift15.Items.Insert(0, new ListItem("NA"));
                      ddlShift15.Text = "NA";
                      ddlShift15.Enabled = false;
                  }
              }
              else
              {
                  ddlShift15.DataSource = null;
                  ddlShift15.Items.Insert(0, new ListItem("Off"));
                  ddlShift15.Text = "Off";
              }

              string strValue16;
              strValue16 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift16"))).Text;
              if (strValue16 != "-1")
              {
                  if (strValue16 != "0")
                  {
                      ddlShift16.DataSource = dsedit;
                      ddlShift16.DataTextField = "Shift_ShortName";
                      ddlShift16.DataValueField = "Shift_Id";
                      ddlShift16.DataBind();

                      if (strValue16 == "1")
                      {
                          ddlShift16.Items.Add("-Select-");
                          ddlShift16.SelectedItem.Text = "-Select-";
                          ddlShift16.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift16"))).Text = "-Select-";
                      }
                  }
                  else
                  {
                      ddlShift16.DataSource = null;
                      ddlShift16.Items.Insert(0, new ListItem("NA"));
                      ddlShift16.Text = "NS";
                      ddlShift16.Enabled = false;
                  }
              }
              else
              {
                  ddlShift16.DataSource = null;
                  ddlShift16.Items.Insert(0, new ListItem("Off"));
                  ddlShift16.Text = "Off";
              }

              string strValue17;
              strValue17 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift17"))).Text;
              if (strValue17 != "-1")
              {
                  if (strValue17 != "0")
                  {
                      ddlShift17.DataSource = dsedit;
                      ddlShift17.DataTextField = "Shift_ShortName";
                      ddlShift17.DataValueField = "Shift_Id";
                      ddlShift17.DataBind();
                      if (strValue17 == "1")
                      {
                          ddlShift17.Items.Add("-Select-");
                          ddlShift17.SelectedItem.Text = "-Select-";
                          ddlShift17.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift17"))).Text = "-Select-";
                      }

                  }
                  else
                  {
                      ddlShift17.DataSource = null;
                      ddlShift17.Items.Insert(0, new ListItem("NA"));
                      ddlShift17.Text = "NA";
                      ddlShift17.Enabled = false;
                  }
              }
              else
              {
                  ddlShift17.DataSource = null;
                  ddlShift17.Items.Insert(0, new ListItem("Off"));
                  ddlShift17.Text = "Off";
              }

              string strValue18;
              strValue18 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift18"))).Text;
              if (strValue18 != "-1")
              {
                  if (strValue18 != "0")
                  {
                      ddlShift18.DataSource = dsedit;
                      ddlShift18.DataTextField = "Shift_ShortName";
                      ddlShift18.DataValueField = "Shift_Id";
                      ddlShift18.DataBind();
                      if (strValue18 == "1")
                      {
                          ddlShift18.Items.Add("-Select-");
                          ddlShift18.SelectedItem.Text = "-Select-";
                          ddlShift18.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift18"))).Text = "-Select-";
                      }

                  }
                  else
                  {
                      ddlShift18.DataSource = null;
                      ddlShift18.Items.Insert(0, new ListItem("NA"));
                      ddlShift18.Text = "NA";
                      ddlShift18.Enabled = false;
                  }
              }
              else
              {
                  ddlShift18.DataSource = null;
                  ddlShift18.Items.Insert(0, new ListItem("Off"));
                  ddlShift18.Text = "Off";
              }

              string strValue19;
              strValue19 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift19"))).Text;
              if (strValue19 != "-1")
              {
                  if (strValue19 != "0")
                  {
                      ddlShift19.DataSource = dsedit;
                      ddlShift19.DataTextField = "Shift_ShortName";
                      ddlShift19.DataValueField = "Shift_Id";
                      ddlShift19.DataBind();
                      if (strValue19 == "1")
                      {
                          ddlShift19.Items.Add("-Select-");
                          ddlShift19.SelectedItem.Text = "-Select-";
                          ddlShift19.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift19"))).Text = "-Select-";
                      }

                  }
                  else
                  {
                      ddlShift19.DataSource = null;
                      ddlShift19.Items.Insert(0, new ListItem("NA"));
                      ddlShift19.Text = "NA";
                      ddlShift19.Enabled = false;
                  }
              }
              else
              {
                  ddlShift19.DataSource = null;
                  ddlShift19.Items.Insert(0, new ListItem("Off"));
                  ddlShift19.Text = "Off";
              }

              string strValue20;
              strValue20 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift20"))).Text;
              if (strValue20 != "-1")
              {
                  if (strValue20 != "0")
                  {
                      ddlShift20.DataSource = dsedit;
                      ddlShift20.DataTextField = "Shift_ShortName";
                      ddlShift20.DataValueField = "Shift_Id";
                      ddlShift20.DataBind();
                      if (strValue20 == "1")
                      {
                          ddlShift20.Items.Add("-Select-");
                          ddlShift20.SelectedItem.Text = "-Select-";
                          ddlShift20.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift20"))).Text = "-Select-";
                      }
                  }
                  else
                  {
                      ddlShift20.DataSource = null;
                      ddlShift20.Items.Insert(0, new ListItem("NA"));
                      ddlShift20.Text = "NA";
                      ddlShift20.Enabled = false;
                  }
              }
              else
              {
                  ddlShift20.DataSource = null;
                  ddlShift20.Items.Insert(0, new ListItem("Off"));
                  ddlShift20.Text = "Off";
              }

              string strValue21;
              strValue21 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift21"))).Text;
              if (strValue21 != "-1")
              {
                  if (strValue21 != "0")
                  {
                      ddlShift21.DataSource = dsedit;
                      ddlShift21.DataTextField = "Shift_ShortName";
                      ddlShift21.DataValueField = "Shift_Id";
                      ddlShift21.DataBind();
                      if (strValue21 == "1")
                      {
                          ddlShift21.Items.Add("-Select-");
                          ddlShift21.SelectedItem.Text = "-Select-";
                          ddlShift21.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift21"))).Text = "-Select-";
                      }
                  }
                  else
                  {
                      ddlShift21.DataSource = null;
                      ddlShift21.Items.Insert(0, new ListItem("NA"));
                      ddlShift21.Text = "NA";
                      ddlShift21.Enabled = false;
                  }
              }
              else
              {
                  ddlShift21.DataSource = null;
                  ddlShift21.Items.Insert(0, new ListItem("Off"));
                  ddlShift21.Text = "Off";
              }

              string strValue22;
              strValue22 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift22"))).Text;
              if (strValue22 != "-1")
              {
                  if (strValue22 != "0")
                  {
                      ddlShift22.DataSource = dsedit;
                      ddlShift22.DataTextField = "Shift_ShortName";
                      ddlShift22.DataValueField = "Shift_Id";
                      ddlShift22.DataBind();
                      if (strValue22 == "1")
                      {
                          ddlShift22.Items.Add("-Select-");
                          ddlShift22.SelectedItem.Text = "-Select-";
                          ddlShift22.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift22"))).Text = "-Select-";
                      }

                  }
                  else
                  {
                      ddlShift22.DataSource = null;
                      ddlShift22.Items.Insert(0, new ListItem("NA"));
                      ddlShift22.Text = "NA";
                      ddlShift22.Enabled = false;
                  }
              }
              else
              {
                  ddlShift22.DataSource = null;
                  ddlShift22.Items.Insert(0, new ListItem("Off"));
                  ddlShift22.Text = "Off";
              }

              string strValue23;
              strValue23 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift23"))).Text;
              if (strValue23 != "-1")
              {
                  if (strValue23 != "0")
                  {
                      ddlShift23.DataSource = dsedit;
                      ddlShift23.DataTextField = "Shift_ShortName";
                      ddlShift23.DataValueField = "Shift_Id";
                      ddlShift23.DataBind();
                      if (strValue23 == "1")
                      {
                          ddlShift23.Items.Add("-Select-");
                          ddlShift23.SelectedItem.Text = "-Select-";
                          ddlShift23.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift23"))).Text = "-Select-";
                      }

                  }
                  else
                  {
                      ddlShift23.DataSource = null;
                      ddlShift23.Items.Insert(0, new ListItem("NA"));
                      ddlShift23.Text = "NA";
                      ddlShift23.Enabled = false;
                  }
              }
              else
              {
                  ddlShift23.DataSource = null;
                  ddlShift23.Items.Insert(0, new ListItem("Off"));
                  ddlShift23.Text = "Off";
              }

              string strValue24;
              strValue24 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift24"))).Text;
              if (strValue24 != "-1")
              {
                  if (strValue24 != "0")
                  {
                      ddlShift24.DataSource = dsedit;
                      ddlShift24.DataTextField = "Shift_ShortName";
                      ddlShift24.DataValueField = "Shift_Id";
                      ddlShift24.DataBind();
                      if (strValue24 == "1")
                      {
                          ddlShift24.Items.Add("-Select-");
                          ddlShift24.SelectedItem.Text = "-Select-";
                          ddlShift24.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift24"))).Text = "-Select-";
                      }
                  }
                  else
                  {
                      ddlShift24.DataSource = null;
                      ddlShift24.Items.Insert(0, new ListItem("NA"));
                      ddlShift24.Text = "NA";
                      ddlShift24.Enabled = false;
                  }
              }
              else
              {
                  ddlShift24.DataSource = null;
                  ddlShift24.Items.Insert(0, new ListItem("Off"));
                  ddlShift24.Text = "Off";
              }

              string strValue25;
              strValue25 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift25"))).Text;
              if (strValue25 != "-1")
              {
                  if (strValue25 != "0")
                  {
                      ddlShift25.DataSource = dsedit;
                      ddlShift25.DataTextField = "Shift_ShortName";
                      ddlShift25.DataValueField = "Shift_Id";
                      ddlShift25.DataBind();
                      if (strValue25 == "1")
                      {
                          ddlShift25.Items.Add("-Select-");
                          ddlShift25.SelectedItem.Text = "-Select-";
                          ddlShift25.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift25"))).Text = "-Select-";
                      }

                  }
                  else
                  {
                      ddlShift25.DataSource = null;
                      ddlShift25.Items.Insert(0, new ListItem("NA"));
                      ddlShift25.Text = "NA";
                      ddlShift25.Enabled = false;
                  }
              }
              else
              {
                  ddlShift25.DataSource = null;
                  ddlShift25.Items.Insert(0, new ListItem("Off"));
                  ddlShift25.Text = "Off";
              }

              string strValue26;
              strValue26 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift26"))).Text;
              if (strValue26 != "-1")
              {
                  if (strValue26 != "0")
                  {
                      ddlShift26.DataSource = dsedit;
                      ddlShift26.DataTextField = "Shift_ShortName";
                      ddlShift26.DataValueField = "Shift_Id";
                      ddlShift26.DataBind();
                      if (strValue26 == "1")
                      {
                          ddlShift26.Items.Add("-Select-");
                          ddlShift26.SelectedItem.Text = "-Select-";
                          ddlShift26.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift26"))).Text = "-Select-";
                      }

                  }
                  else
                  {
                      ddlShift26.DataSource = null;
                      ddlShift26.Items.Insert(0, new ListItem("NA"));
                      ddlShift26.Text = "NA";
                      ddlShift26.Enabled = false;
                  }
              }
              else
              {
                  ddlShift26.DataSource = null;
                  ddlShift26.Items.Insert(0, new ListItem("Off"));
                  ddlShift26.Text = "Off";
              }

              string strValue27;
              strValue27 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift27"))).Text;
              if (strValue27 != "-1")
              {
                  if (strValue27 != "0")
                  {
                      ddlShift27.DataSource = dsedit;
                      ddlShift27.DataTextField = "Shift_ShortName";
                      ddlShift27.DataValueField = "Shift_Id";
                      ddlShift27.DataBind();
                      if (strValue27 == "1")
                      {
                          ddlShift27.Items.Add("-Select-");
                          ddlShift27.SelectedItem.Text = "-Select-";
                          ddlShift27.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift27"))).Text = "-Select-";
                      }

                  }
                  else
                  {
                      ddlShift27.DataSource = null;
                      ddlShift27.Items.Insert(0, new ListItem("NA"));
                      ddlShift27.Text = "NA";
                      ddlShift27.Enabled = false;
                  }
              }
              else
              {
                  ddlShift27.DataSource = null;
                  ddlShift27.Items.Insert(0, new ListItem("Off"));
                  ddlShift27.Text = "Off";
              }

              string strValue28;
              strValue28 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift28"))).Text;
              if (strValue28 != "-1")
              {
                  if (strValue28 != "0")
                  {
                      ddlShift28.DataSource = dsedit;
                      ddlShift28.DataTextField = "Shift_ShortName";
                      ddlShift28.DataValueField = "Shift_Id";
                      ddlShift28.DataBind();
                      if (strValue28 == "1")
                      {
                          ddlShift28.Items.Add("-Select-");
                          ddlShift28.SelectedItem.Text = "-Select-";
                          ddlShift28.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift28"))).Text = "-Select-";
                      }

                  }
                  else
                  {
                      ddlShift28.DataSource = null;
                      ddlShift28.Items.Insert(0, new ListItem("NA"));
                      ddlShift28.Text = "NA";
                      ddlShift28.Enabled = false;
                  }
              }
              else
              {
                  ddlShift28.DataSource = null;
                  ddlShift28.Items.Insert(0, new ListItem("Off"));
                  ddlShift28.Text = "Off";
              }

              string strValue29;
              strValue29 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift29"))).Text;
              if (strValue29 != "-1")
              {
                  if (strValue29 != "0")
                  {
                      ddlShift29.DataSource = dsedit;
                      ddlShift29.DataTextField = "Shift_ShortName";
                      ddlShift29.DataValueField = "Shift_Id";
                      ddlShift29.DataBind();
                      if (strValue29 == "1")
                      {
                          ddlShift29.Items.Add("-Select-");
                          ddlShift29.SelectedItem.Text = "-Select-";
                          ddlShift29.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift29"))).Text = "-Select-";
                      }

                  }
                  else
                  {
                      ddlShift29.DataSource = null;
                      ddlShift29.Items.Insert(0, new ListItem("NA"));
                      ddlShift29.Text = "NA";
                      ddlShift29.Enabled = false;
                  }
              }
              else
              {
                  ddlShift29.DataSource = null;
                  ddlShift29.Items.Insert(0, new ListItem("Off"));
                  ddlShift29.Text = "Off";
              }

              string strValue30;
              strValue30 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift30"))).Text;
              if (strValue30 != "-1")
              {
                  if (strValue30 != "0")
                  {
                      ddlShift30.DataSource = dsedit;
                      ddlShift30.DataTextField = "Shift_ShortName";
                      ddlShift30.DataValueField = "Shift_Id";
                      ddlShift30.DataBind();
                      if (strValue30 == "1")
                      {
                          ddlShift30.Items.Add("-Select-");
                          ddlShift30.SelectedItem.Text = "-Select-";
                          ddlShift30.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift30"))).Text = "-Select-";
                      }

                  }
                  else
                  {
                      ddlShift30.DataSource = null;
                      ddlShift30.Items.Insert(0, new ListItem("NA"));
                      ddlShift30.Text = "NA";
                      ddlShift30.Enabled = false;
                  }
              }
              else
              {
                  ddlShift30.DataSource = null;
                  ddlShift30.Items.Insert(0, new ListItem("Off"));
                  ddlShift30.Text = "Off";
              }


              // Day 31 is bound like the rest, and its selection reaches the save handler as Day31
              // under the @DAY31 key.
              string strValue31;
              strValue31 = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift31"))).Text;
              if (strValue31 != "-1")
              {
                  if (strValue31 != "0")
                  {
                      ddlShift31.DataSource = dsedit;
                      ddlShift31.DataTextField = "Shift_ShortName";
                      ddlShift31.DataValueField = "Shift_Id";
                      ddlShift31.DataBind();
                      if (strValue31 == "1")
                      {
                          ddlShift31.Items.Add("-Select-");
                          ddlShift31.SelectedItem.Text = "-Select-";
                          ddlShift31.SelectedValue = "-Select-";
                          ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblShift31"))).Text = "-Select-";
                      }

                  }
                  else
                  {
                      ddlShift31.DataSource = null;
                      ddlShift31.Items.Insert(0, new ListItem("NA"));
                      ddlShift31.Text = "NA";
                      ddlShift31.Enabled = false;
                  }
              }
              else
              {
                  ddlShift31.DataSource = null;
                  ddlShift31.Items.Insert(0, new ListItem("Off"));
                  ddlShift31.Text = "Off";
              }

          }
      }

      private void ShiftpatternAllocation()
      {
          if (Page.IsValid)
          {
          }
      }

      private void SimpleShiftAllocation()
      {
          if (Page.IsValid)
          {
          }
      }

      private void ShiftroasterAllocation()
      {
          // Fills ds_Empdetails with the user's temporary list, the set that
          // OverLappedValidationRoster walks.
          ds_Empdetails = objShiftAllocation.SelectEmployeeDetails(gintUserId);
          AllocateRoster(ds_Empdetails);
      }
      /// <summary>
      /// Finds the pattern shifts on the first and last day of the range, then flags each employee
      /// whose adjacent existing shifts overlap those shifts. Flagged employees are also appended
      /// to strOverLappedEmployeeIds.
      /// </summary>
      public void OverLappedValidationShiftPattern(DateTime dtmStartDate, DateTime dtmToDate, Int32 intStartDay)
      {
          int intResultData = 0;
          int T_ShiftID = 0;
          int Shift = 0;


          // The OverLapped column is added here, and ShiftAllocation filters on it, so this
          // validation must run before ShiftAllocation on the same request.
          DataColumn dc = new DataColumn("OverLapped", System.Type.GetType("System.Boolean"));
          // Adding a second column with the same name throws, so only one of the two validators
          // can add OverLapped to dtEmpDetails in a request.
          dtEmpDetails.Columns.Add(dc);

          DataTable dt = new DataTable();
          int[] PatternSequence = new int[31];
          int Days=7;
          // The cycle length comes from the rows that fillStartDayddl loaded; for example, 3 rows
          // give a 3-day cycle.
          dt = ds_ShiftAllocdetails.Tables[0];
          Days = dt.Rows.Count;
          for (int i = 0; i < Days; i++)
          {
              PatternSequence[i] = Int32.Parse(Convert.ToString(dt.Rows[i]["id"]));
          }

          // The ids read above are replaced by ShiftPatternSequence, which returns all zeros, so
          // both boundary shifts passed on are 0.
          PatternSequence = ShiftPatternSequence();
          // intStartDay is 1-based. A start day of 1 begins at index 0, and the index wraps after
          // the last pattern day.
          int k = intStartDay - 1;
          // Every date is walked only to find the pattern index on the first and last date.
          // Example: Days 3, start day 2 and a 5-day range give indexes 1, 2, 0, 1, 2, so the
          // start uses index 1 and the end uses index 2.
          for (DateTime Date = dtmStartDate; Date <= dtmToDate; Date = Date.AddDays(1))
          {
              if (Date == dtmStartDate)
              {                  
                  // The shift for the first date is passed on as StartDateShiftId.
                  T_ShiftID = PatternSequence[k];
              }

              if (Date == dtmToDate)
              {
                  // The shift for the last date is passed on as EndDateShiftId.
                  Shift = PatternSequence[k];
              }

              if (k < Days - 1)
              {
                  k++;
              }
              else if (k >= Days - 1)
              {
                  k = 0;
              }
          }

        
          // ds must hold rows with EmpID and EmployeeId columns plus the OverLapped column, or
          // these reads and writes throw.
          foreach (DataRow dr in ds.Tables[0].Rows)
          {
              // Each row is checked by its EmpID, while the overlapped list collects its
              // EmployeeId, and the permanent update excludes ids from that list.
              intResultData = ConstructPermanentShiftAllocation(System.Convert.ToInt32(dr["EmpID"]), dtmStartDate, dtmToDate, T_ShiftID, Shift);
              if (intResultData > 0)
              {
                  // The text True or False is converted to the column's type when it is stored.
                  dr["OverLapped"] = "True";
                  if (System.Convert.ToString(strOverLappedEmployeeIds) == String.Empty)
                  {
                      // The first id is appended on its own and each later one with a leading
                      // comma, so the list grows as 12, then 12,15.
                      strOverLappedEmployeeIds.Append(Convert.ToString(dr["EmployeeId"]));
                  }
                  else
                  {
                      strOverLappedEmployeeIds.Append("," + Convert.ToString(dr["EmployeeId"]));
                  }

              }
              else
              {

                  dr["OverLapped"] = "False";
              }


          }
      }

      private void AllocateRoster(DataSet dsEmployee)
      {
      }

      /// <summary>
      /// Same flagging as the pattern check, but the cycle is built by chaining every pattern of
      /// each roster row into one sequence. The sequence holds at most 310 days.
      /// </summary>
      public void OverLappedValidationRoster(DateTime dtmStartDate, DateTime dtmToDate)
      {
          int intResultData = 0;
          int[] ShiftPatternSequence = new int[310];

          int q = 0;
          int ShiftDays = 0;
          int TotalDays = 0;

          DataColumn dc = new DataColumn("OverLapped", System.Type.GetType("System.Boolean"));
          dtEmpDetails.Columns.Add(dc);

          




          DataSet dsRoster = new DataSet();
          // dsRoster is created empty with no tables, so Tables[0] throws here as written.
          foreach (DataRow dr in dsRoster.Tables[0].Rows)
          {
              // Each roster row states how many pattern columns it uses, and the columns Pattern1
              // to PatternN hold the pattern ids.
              int NumberOfPatterns = int.Parse(Convert.ToString(dr["NumberOfPatterns"]));
              string PatternName = string.Empty;
              for (int i = 1; i <= NumberOfPatterns; i++)
              {

                  PatternName = "Pattern" + i;
                  ds_ShiftPattern = objShiftAllocation.Shiftpattern(Convert.ToInt32(dr[PatternName]));
                  foreach (DataRow dr1 in ds_ShiftPattern.Tables[0].Rows)
                  {
                      // Shift_days gives the number of DayN_Shift columns to read from the pattern
                      // row, and TotalDays keeps the running length of the cycle.
                      ShiftDays = int.Parse(Convert.ToString(dr1["Shift_days"]));
                      string ShiftDay = string.Empty;
                      TotalDays += ShiftDays;
                      for (int j = 1; j <= ShiftDays; j++)
                      {
                          ShiftDay = "Day" + j + "_Shift";
                          ShiftPatternSequence[q] = Convert.ToInt32(dr1[ShiftDay]);
                          // q stops advancing on the last day of the running total, and the outer
                          // q++ then moves it past that day. Consecutive patterns therefore sit
                          // back to back.
                          if (q + 1 != TotalDays)
                          { q++; }
                      }
                  }
                  // Example: a 3-day pattern followed by a 2-day one. The first fills slots 0 to 2
                  // and leaves q at 2, and this increment moves q to 3. The second fills slots 3
                  // and 4 and leaves q at 4, this increment moves it to 5, and TotalDays ends at
                  // 5.
                  q++;
              }
          }

          // The boundary walk matches the pattern validator's, but it always starts at slot 0 and
          // wraps after TotalDays.
          int k = 0;
          int P_Date = 0;
          int T_Date = 0;
          for (DateTime Date = dtmStartDate; Date <= dtmToDate; Date = Date.AddDays(1))
          {
              if (Date == dtmStartDate)
              {
                  // The shift on the first date is passed as StartDateShiftId.
                  P_Date = ShiftPatternSequence[k];
              }

              if (Date == dtmToDate)
              {
                  // The shift on the last date is passed as EndDateShiftId.
                  T_Date = ShiftPatternSequence[k];
              }

              if (k < TotalDays - 1)
              {
                  k++;
              }
              else if (k >= TotalDays - 1)
              {
                  k = 0;
              }
          }


          // ds_Empdetails must already be loaded, for example by ShiftroasterAllocation, before
          // this loop runs.
          foreach (DataRow dr in ds_Empdetails.Tables[0].Rows)
          {
              intResultData = ConstructPermanentShiftAllocation(System.Convert.ToInt32(dr["EmpID"]), dtmStartDate, dtmToDate, P_Date, T_Date);
              if (intResultData > 0)
              {
                  dr["OverLapped"] = "True";
                  if (System.Convert.ToString(strOverLappedEmployeeIds) == String.Empty)
                  {
                      strOverLappedEmployeeIds.Append(Convert.ToString(dr["EmployeeId"]));
                  }
                  else
                  {
                      strOverLappedEmployeeIds.Append("," + Convert.ToString(dr["EmployeeId"]));
                  }

              }
              else
              {


                  dr["OverLapped"] = "False";
              }


          }
      }
      protected void grv_Employees_CheckAll_CheckedChanged(object sender, System.EventArgs e)
      {
          // Mirrors grv_CheckAll_CheckedChanged step for step, so a change to one belongs in the
          // other as well.
          CheckBox chkheader = new CheckBox();
          chkheader = (CheckBox)grv_Employees.HeaderRow.Cells[0].FindControl("checkall");
          string EmpIds = string.Empty;

          if (chkheader.Checked)
          {
              EmpIds = GetEmployeeIdsInOtherPagesOfGrid();
              if (Session["EmployeeIds"].ToString() == "")
              {
                  Session["EmployeeIds"] = EmpIds;
              }
              else
              {
                  if (EmpIds != "")
                  {
                      Session["EmployeeIds"] = Session["EmployeeIds"] + "," + EmpIds;
                  }
              }
          }
          else
          {
              Session["EmployeeIds"] = string.Empty;
          }



          foreach (GridViewRow grdrow in grv_Employees.Rows)
          {
              chkheader = (CheckBox)grdrow.Cells[0].FindControl("deletethis");
              chkheader.Checked = ((CheckBox)sender).Checked;
          }
      }

      protected void grv_Employees_Check_CheckedChanged(object sender, System.EventArgs e)
      {
          // Mirrors grv_Check_CheckedChanged, including the full-page and last-page checks against
          // Session EmployeeIds.
          string EmployeeIds = string.Empty;
          int cntCheck = 0;
          int pageSize = grv_Employees.PageSize;
          int pageCount = grv_Employees.PageCount;
          bool arrayMatch = false;

          CheckBox chktest = new CheckBox();
          CheckBox chkheader = new CheckBox();
          chkheader = (CheckBox)grv_Employees.HeaderRow.Cells[0].FindControl("checkall");

          if (((CheckBox)sender).Checked == false)
          {
              chkheader.Checked = false;
          }
          else
          {
              // If the CheckBox is Checkbcked
              foreach (GridViewRow row in grv_Employees.Rows)
              {
                  chktest = (CheckBox)row.Cells[0].FindControl("deletethis");
                  if (chktest.Checked == true)
                  {
                      cntCheck++;
                  }


              }
              // If checked Count is Equal to Employees Count
              if (Convert.ToInt32(Session["TotalEmployees"].ToString()) == cntCheck)
              {
                  chkheader.Checked = true;
              }
              else
              {
                  // if Checked count is > 0
                  if (cntCheck > 0)
                  {
                      // If there are no other Pages Check and Total Employees are > Page Size
                      if (Convert.ToInt32(Session["TotalEmployees"].ToString()) > cntCheck && Convert.ToInt32(Session["TotalEmployees"].ToString()) > pageSize)
                      {
                          // If page Size is equal to checked Row Count
                          if (cntCheck == pageSize)
                          {
                              if (Session["EmployeeIds"] != null && Session["EmployeeIds"].ToString() != string.Empty)
                              {
                                  // Get EmployeeIds in Other pages

                                  EmployeeIds = GetEmployeeIdsInOtherPagesOfGrid();
                                  char[] ch = { ',' };
                                  String[] StrArr = Session["EmployeeIds"].ToString().Split(ch);
                                  String[] StrArr1 = EmployeeIds.Split(ch);
                                  Array.Sort(StrArr);
                                  Array.Sort(StrArr1);

                                  if (StrArr.Length == StrArr1.Length)
                                  {
                                      for (int i = 0; i < StrArr1.Length; i++)
                                      {
                                          if (StrArr[i] != StrArr1[i])
                                          {
                                              arrayMatch = false;
                                              break;
                                          }
                                      }
                                      arrayMatch = true;
                                  }
                                  if (arrayMatch == true)
                                  {
                                      chkheader.Checked = true;
                                  }
                              }
                          }
                              // If Grid is Pointing to the Last Page
                          else if (grv_Employees.PageIndex == pageCount - 1)
                          {

                              int remainingRows = Convert.ToInt32(Session["TotalEmployees"].ToString()) - (pageSize * (pageCount - 1));
                              if (cntCheck == remainingRows)
                              {
                                  if (Session["EmployeeIds"] != null && Session["EmployeeIds"].ToString() != string.Empty)
                                  {
                                      // Get EmployeeIds in Other pages
                                      EmployeeIds = GetEmployeeIdsInOtherPagesOfGrid();
                                      char[] ch = { ',' };
                                      String[] StrArr = Session["EmployeeIds"].ToString().Split(ch);
                                      String[] StrArr1 = EmployeeIds.Split(ch);
                                      Array.Sort(StrArr);
                                      Array.Sort(StrArr1);

                                      if (StrArr.Length == StrArr1.Length)
                                      {
                                          for (int i = 0; i < StrArr1.Length; i++)
                                          {
                                              if (StrArr[i] != StrArr1[i])
                                              {
                                                  arrayMatch = false;
                                                  break;
                                              }
                                          }
                                          arrayMatch = true;

                                      }
                                      if (arrayMatch == true)
                                      {
                                          chkheader.Checked = true;
                                      }
                                  }
                              }
                          }
                      }
                  }

              }
          }
      }

      /// <summary>
      /// Switching month shows the per-day grid in place of the employee list and enables Save.
      /// </summary>
      protected void ddl_NoDays_SelectedIndexChanged(object sender, EventArgs e)
      {
          // The per-day grid replaces the employee list while a month is being edited, and
          // btn_Save_Click hides both grids again after saving.
          grv_Employeess.Visible = true;
          grv_Employees.Visible = false;
          ShiftAllocationEvendata objSftRequ = new ShiftAllocationEvendata();
          int compId = Convert.ToInt32(Session["currentSession"]);
          // The month is sent as its display text, the same MonYear text that the save handler
          // prefixes with 1- to form the requisition date.
          string MOnth = ddl_Month.SelectedItem.Text;

          // The day grid is rebound from the month text and company. Each row's lblShiftN labels
          // then drive how grv_Employeess_RowDataBound builds the 31 dropdowns.
          grv_Employeess.DataSource = objSftRequ.SelectShiftRequisitionGridView(MOnth,compId);
          grv_Employeess.DataBind();
          btn_Save.Visible = true;
      }
      protected void ddl_shiftShortNames(object sender, EventArgs e)
      {
      }
      /// <summary>
      /// Lists the requisitions for the current company and session user in GridView3. The save
      /// handler reloads it after each save.
      /// </summary>
      private void GRidLoad()
      {
          ShiftAllocationEvendata obj = new ShiftAllocationEvendata();
          DataSet dsgrid = new DataSet();
          int compId = Convert.ToInt32(Session["currentSession"]);
          string Ids = Convert.ToString(Session["EmpAutoID"]);

          // Company and user come from Session. A company of 0 is passed as it stands, with no
          // parent-company fallback.
          dsgrid =  obj.SelectShiftRequisitionGridLoad(compId, Ids);




          // Rebound on every call, so GridView3 always shows the latest rows for the session
          // company and user.
          GridView3.DataSource = dsgrid;
          GridView3.DataBind();
      }

      /// <summary>
      /// Fills the month list with MonYear text and ROWID values. The save handler builds the
      /// requisition date from the selected text, not from the value.
      /// </summary>
      private void ShiftMonthLoad()
      {
          ShiftAllocationEvendata obj = new ShiftAllocationEvendata();
          DataSet dsMont = new DataSet();

          dsMont = obj.SelectShiftRequisitionMonth();

          ddl_Month.DataSource = dsMont;
          ddl_Month.DataTextField = "MonYear";
          ddl_Month.DataValueField = "ROWID";
          ddl_Month.DataBind();

          // "-Select-" is added after binding and selected, so the month list opens with no real
          // month chosen. It is the last item, not the first.
          ddl_Month.Items.Add("-Select-");
          ddl_Month.SelectedValue = "-Select-";

      }
     
}
