/*
 * Code-behind helpers for the employee modify page. They fill drop-down lists from DataSets
 * returned by the page's data objects and add a tooltip to each list item. They also copy stored
 * flags into check boxes and radio buttons, and read those controls back as strings, 0/1 integers
 * or Booleans. The rest saves the spouse, children and leave policy rows that arrive in hidden
 * fields as '*'-separated rows of ','-separated values. These methods share page fields such as
 * objEmployee, EmployeeID, intEmpid, intLevelID and dt_EmpPolicy. LeavePolicyData reports a failed
 * date check by setting checkLeavePolicy to false.
 */
using DayWiseLogic;
using EmployeeLogic;
using EventAttributes;
using EventAttributes.DayWiseLogic;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


public partial class Masters_TA_UI_Master_EmployeeModify: Base.BasePage
{
    #region  METHODS

    /// <summary>
    /// Binds the reporting-to list and the leave sanction authority list to the same result for the
    /// designation, so both offer the same people. The lists are rebound only when the first table
    /// has rows; otherwise each keeps the items it already had.
    /// </summary>
    private void fillReportingddl(int designationID)
    {
        DataSet ds = new DataSet();
        ds = objEmployee.SelectReportingPerson(designationID);
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_ReportingTo.DataSource = ds;
                ddl_ReportingTo.DataTextField = "Employee_FirstName";
                ddl_ReportingTo.DataValueField = "Employee_Id";
                ddl_ReportingTo.DataBind();
                ddl_LeaveSancAuthority.DataSource = ds;
                ddl_LeaveSancAuthority.DataTextField = "Employee_FirstName";
                ddl_LeaveSancAuthority.DataValueField = "Employee_Id";
                ddl_LeaveSancAuthority.DataBind();
            }
            // DataBind has already built the list items from the DataSet, so disposing it here
            // does not empty either list.
            ds.Dispose();
        }
        // This runs even when the query returned null, so whatever items the lists already hold
        // still get a title attribute, which browsers show as a tooltip with the full text.
        foreach (ListItem item in ddl_ReportingTo.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
        foreach (ListItem item in ddl_LeaveSancAuthority.Items)
        {
            item.Attributes.Add("title", item.Text);
        }

    }

    /// <summary>
    /// Loads designations for one level into ddl_Designation. fillDesignation fills the same
    /// control with the common designations, so whichever of the two runs last decides what the
    /// list shows.
    /// </summary>
    private void fillDesignationddl(int levelID)
    {

        DataSet ds = new DataSet();
        ds = objEmployee.select_Designationdetails(levelID);
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_Designation.DataSource = ds;
                ddl_Designation.DataTextField = "TitleName";
                ddl_Designation.DataValueField = "TitleId";
                ddl_Designation.DataBind();
            }
            ds.Dispose();
        }
        foreach (ListItem item in ddl_Designation.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }

    /// <summary>
    /// Same binding as fillDesignationddl, but with no level filter, using
    /// select_CommonDesignation.
    /// </summary>
    private void fillDesignation()
    {

        DataSet ds = new DataSet();
        ds = objEmployee.select_CommonDesignation();
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_Designation.DataSource = ds;
                ddl_Designation.DataTextField = "TitleName";
                ddl_Designation.DataValueField = "TitleId";
                ddl_Designation.DataBind();
            }
            ds.Dispose();
        }
        foreach (ListItem item in ddl_Designation.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }

    /// <summary>
    /// First step of the country, state and city cascade: the country id selects the states. An
    /// empty result does not clear ddl_State, so the earlier states stay listed.
    /// </summary>
    private void fillStateddl(int country)
    {

        DataSet ds = new DataSet();
        ds = objEmployee.SelectStates(country);
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_State.DataSource = ds;
                ddl_State.DataTextField = "Title";
                ddl_State.DataValueField = "ID";
                ddl_State.DataBind();
            }
            ds.Dispose();
        }
        foreach (ListItem item in ddl_State.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }

    /// <summary>
    /// Fills ddl_City for the given state id, following the same rule as fillStateddl. An empty
    /// result leaves the earlier cities in place.
    /// </summary>
    private void fillCityddl(int state)
    {

        DataSet ds = new DataSet();
        ds = objEmployee.SelectCities(state);
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_City.DataSource = ds;
                ddl_City.DataTextField = "Title";
                ddl_City.DataValueField = "ID";
                ddl_City.DataBind();
            }
            ds.Dispose();
        }
        foreach (ListItem item in ddl_City.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }



    /// <summary>
    /// Sets the check box to exactly the stored flag, so a true value followed by a false one
    /// always ends unchecked. checkPFelig, checkExclReport and the other check box setters below
    /// work the same way.
    /// </summary>
    private void checkESIelig(bool blESIelig)
    {

        if (blESIelig == true)
        {
            chk_EligibleESI.Checked = true;

        }
        else
        {
            chk_EligibleESI.Checked = false;
        }


    }


    private void checkPFelig(bool blPFelig)
    {

        if (blPFelig == true)
        {
            chk_EligiblePF.Checked = true;

        }
        else
        {
            chk_EligiblePF.Checked = false;
        }


    }
    private void checkExclReport(bool blExReport)
    {

        if (blExReport == true)
        {
            chk_ReportsExcl.Checked = true;

        }
        else
        {
            chk_ReportsExcl.Checked = false;
        }


    }
    /// <summary>
    /// Only the exact strings "Male" and "Female" check a button. Any other value, including a
    /// different case, leaves both buttons as they were, and this method never unchecks the other
    /// button.
    /// </summary>
    private void checkGender(string strGender)
    {
        if (strGender == "Male")
        {
            rbtn_Male.Checked = true;
        }
        if (strGender == "Female")
        {
            rbtn_Female.Checked = true;
        }
    }
    /// <summary>
    /// Matches "Single" and "Married" exactly, as checkGender does. Other values change nothing.
    /// </summary>
    private void checkMstatus(string mstatus)
    {
        if (mstatus == "Single")
        {
            rbtn_Single.Checked = true;
        }
        if (mstatus == "Married")
        {
            rbtn_Married.Checked = true;
        }

    }
    private void checkoutdoor(Boolean outdoor)
    {
        if (outdoor == true)
        {
            chk_OutdoorEmployee.Checked = true;
        }
        else
        {
            chk_OutdoorEmployee.Checked = false;
        }

    }

    /// <summary>
    /// Also recomputes chk_CompOffAndOT from the comp-off and OT check boxes. checkCoffeligible
    /// must therefore run before this method, or the combined box uses the earlier comp-off state.
    /// </summary>
    private void checkOTeligible(Boolean OTeligibility)
    {
        if (OTeligibility == true)
        {
            chk_OTEligible.Checked = true;
        }
        else
        {
            chk_OTEligible.Checked = false;
        }
        chk_CompOffAndOT.Checked = (chk_CompOffEligible.Checked == true && chk_OTEligible.Checked == true) ? true : false;
    }
    private void checkCoffeligible(Boolean Coffeligibility)
    {
        if (Coffeligibility == true)
        {
            chk_CompOffEligible.Checked = true;
        }
        else
        {
            chk_CompOffEligible.Checked = false;
        }
    }

    /// <summary>
    /// Only the matching button is set to checked. The other button is not cleared here.
    /// </summary>
    private void checkstatus(Boolean status)
    {
        if (status == true)
        {
            rbtn_Active.Checked = true;
        }
        else
        {
            rbtn_Inactive.Checked = true;
        }

    }
    /// <summary>
    /// Besides the radio buttons, writes the flag's text ("True" or "False") into lblhostel.
    /// </summary>
    private void checkHostelWorker(Boolean HostelWorker)
    {
        if (HostelWorker == true)
        {
            rbtn_HostelYes.Checked = true;
        }
        else
        {
            rbtn_HostelNo.Checked = true;
        }
        lblhostel.Text = HostelWorker.ToString();

    }

    private void checkVisaReminder(Boolean visaReminder)
    {
        if (visaReminder == true)
        {
            chk_IsVisaRemindReq.Checked = true;
        }
        else
        {
            chk_IsVisaRemindReq.Checked = false;
        }
    }

    private void checkPassportReminder(Boolean passportReminder)
    {
        if (passportReminder == true)
        {
            chk_IspassportRemindReq.Checked = true;
        }
        else
        {
            chk_IspassportRemindReq.Checked = false;
        }
    }

    /// <summary>
    /// Reverse of checkMstatus. When both buttons are checked, the second one wins and gives
    /// "Married". When neither is checked, the result is the empty string.
    /// </summary>
    private string CheckMstatus(RadioButton r1, RadioButton r2)
    {
        string value = "";
        if (r1.Checked == true)
        {
            value = "Single";
        }
        if (r2.Checked == true)
        {
            value = "Married";
        }
        return value;
    }
    /// <summary>
    /// Returns "Male" for r1 and "Female" for r2, with r2 winning if both are checked. It returns
    /// "" when neither is checked.
    /// </summary>
    private string CheckGender(RadioButton r1, RadioButton r2)
    {
        string selectedgender = "";
        if (r1.Checked == true)
        {
            selectedgender = "Male";
        }
        if (r2.Checked == true)
        {
            selectedgender = "Female";
        }
        return selectedgender;
    }
    /// <summary>
    /// Defaults to 1, so the result is 0 only when r2 is checked, even if r1 is checked too.
    /// </summary>
    private int CheckActiveness(RadioButton r1, RadioButton r2)
    {
        int Isactive = 1;
        if (r1.Checked == true)
        {
            Isactive = 1;
        }
        if (r2.Checked == true)
        {
            Isactive = 0;
        }
        return Isactive;
    }
    /// <summary>
    /// Defaults to true. Only a checked r2 yields false.
    /// </summary>
    private Boolean CheckHostelWorker(RadioButton r1, RadioButton r2)
    {
        Boolean Ishostelworker = true;
        if (r1.Checked == true)
        {
            Ishostelworker = true;
        }
        if (r2.Checked == true)
        {
            Ishostelworker = false;
        }
        return Ishostelworker;
    }
    //Whether the employee is an outdoor employee?
    private int CheckOutDoor(CheckBox chkout)
    {
        // Returns 1 when checked and 0 when not. The starting value is always overwritten by one
        // of the two tests.
        int outdoor = 1;
        if (chkout.Checked == true)
        {
            outdoor = 1;
        }
        if (chkout.Checked == false)
        {
            outdoor = 0;
        }
        return outdoor;
    }

    //Checks Whether OT Is Eligible.
    private int WhetherOTEligible(CheckBox OTEligible)
    {
        // Turns the check box into 1 or 0 for storage. WhetherCOffEligible, WhetherESIEligible,
        // WhetherPFEligible and WhetherReportExclude below follow the same pattern.
        int OTEligibility = 0;
        if (OTEligible.Checked == true)
        {
            OTEligibility = 1;
        }
        return OTEligibility;
    }

    //Checks Whether CompOff Is Eligible.
    private int WhetherCOffEligible(CheckBox CoffEligible)
    {
        int COffEligibility = 0;
        if (CoffEligible.Checked == true)
        {
            COffEligibility = 1;
        }
        return COffEligibility;
    }

    //Checks Whether ESI Is Eligible.
    private int WhetherESIEligible(CheckBox ESIEligible)
    {
        int ESIEligibility = 0;
        if (ESIEligible.Checked == true)
        {
            ESIEligibility = 1;
        }
        return ESIEligibility;
    }

    //Checks Whether PF Is Eligible.
    private int WhetherPFEligible(CheckBox PFEligible)
    {
        int PFEligibility = 0;
        if (PFEligible.Checked == true)
        {
            PFEligibility = 1;
        }
        return PFEligibility;
    }

    //Checks Whether Report Exclude .
    private int WhetherReportExclude(CheckBox ReportExcl)
    {
        int ReportExclude = 0;
        if (ReportExcl.Checked == true)
        {
            ReportExclude = 1;
        }
        return ReportExclude;
    }



    /// <summary>
    /// Reads the whole file into one byte array. FileMode.Open requires the file to exist already.
    /// The stream length is cast to int before the read.
    /// </summary>
    private byte[] GetbinaryData(string file)
    {
        byte[] buff;

        FileStream fs = new FileStream(file, FileMode.Open);
        int intFileLength = (int)fs.Length;
        BinaryReader br = new BinaryReader(fs);
        buff = br.ReadBytes(intFileLength);
        fs.Close();
        return buff;
    }


    /// <summary>
    /// Binds user groups by groupName and groupId, with the same empty-result and tooltip rules as
    /// the other list fillers.
    /// </summary>
    private void GetUserGroupDetails()
    {
        DataSet ds = new DataSet();
        ds = objEmployee.select_Usergroupdetails();
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_UserGroup.DataSource = ds;
                ddl_UserGroup.DataTextField = "groupName";
                ddl_UserGroup.DataValueField = "groupId";
                ddl_UserGroup.DataBind();
            }
            ds.Dispose();
        }
        foreach (ListItem item in ddl_UserGroup.Items)
        {
            item.Attributes.Add("title", item.Text);
        }

    }


    /// <summary>
    /// Caches the policy DataSet in ViewState under "PF_ESI_Policy". Only the first load queries
    /// the database; later postbacks rebind from the cached copy.
    /// </summary>
    private void GetPFESIPolicy()
    {
        DataSet ds = new DataSet();
        if (ViewState["PF_ESI_Policy"] != null)
        {
            ds = (DataSet)ViewState["PF_ESI_Policy"];
        }
        else
        {
            // The query is run with tag "S" and the level id from Session["parentLevelId"].
            // Convert.ToInt32 turns a missing session value into 0.
            Hashtable htbl = new Hashtable();
            htbl.Add("@tag", "S");
            htbl.Add("@levelID", Convert.ToInt32(Session["parentLevelId"]));
            ds = objPayrollData.InsertPFESIPolicyDetails(htbl);
            ViewState["PF_ESI_Policy"] = ds;
        }
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_PFESI.DataSource = ds;
                ddl_PFESI.DataTextField = "PFESI_PolicyName";
                ddl_PFESI.DataValueField = "PFESI_Id";
                ddl_PFESI.DataBind();
            }
            ds.Dispose();
        }
        foreach (ListItem item in ddl_PFESI.Items)
        {
            item.Attributes.Add("title", item.Text);
        }

    }



    //Retrieve the bus route details.
    private void GetRouteDetails()
    {
        // Passes an empty search string to SelectTransportationRouteDetails and binds Route_Name
        // and Id into ddl_BusRouteNo.
        DataSet ds = new DataSet();
        string strSearch = string.Empty;
        ds = objRoute.SelectTransportationRouteDetails(strSearch);
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_BusRouteNo.DataSource = ds;
                ddl_BusRouteNo.DataTextField = "Route_Name";
                ddl_BusRouteNo.DataValueField = "Id";
                ddl_BusRouteNo.DataBind();
            }
            ds.Dispose();
        }
        foreach (ListItem item in ddl_BusRouteNo.Items)
        {
            item.Attributes.Add("title", item.Text);
        }

    }

    //Retrieve the country details.
    private void fillLookupddl()
    {

        // Starts the country, state and city cascade. The selected country id is what fillStateddl
        // expects.
        DataSet ds = new DataSet();
        ds = objEmployee.SelectCountries();
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_Country.DataSource = ds;
                ddl_Country.DataTextField = "Title";
                ddl_Country.DataValueField = "ID";
                ddl_Country.DataBind();
            }
            ds.Dispose();
        }
        foreach (ListItem item in ddl_Country.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }

    /*
    Retrieve the leave policy details
    */
    private void fillLeavePolicyddl()
    {

        DataSet ds = new DataSet();
        // Filters leave policies by the selected category, type and religion values, plus the
        // strGender field. Each of those lists needs a selected item whose value parses as an
        // integer, or the conversion throws.
        ds = objLeaveEventData.SelectLeavePolicyDetailsBasedOnFilter(Convert.ToInt32(ddlEmpCatagory.SelectedItem.Value), Convert.ToInt32(ddlEmpType.SelectedItem.Value), strGender, Convert.ToInt32(ddlReligion.SelectedItem.Value));
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_LeavePolicy.DataSource = ds;
                ddl_LeavePolicy.DataTextField = "PolicyName";
                ddl_LeavePolicy.DataValueField = "Policy_Id";
                ddl_LeavePolicy.DataBind();
            }
            ds.Dispose();
        }
        foreach (ListItem item in ddl_LeavePolicy.Items)
        {
            item.Attributes.Add("title", item.Text);
        }

    }


    /*
    This method insert the spouse details provided by user.
    */
    private void SpouseData(int MaxID)
    {

        // hid_Spouse holds rows split by '*', each with two ',' fields: a value passed as is, and
        // a date converted with gstrDateFormat. For example, "x,d1*y,d2" gives two
        // InsertSpouseDetails calls for MaxID. An empty field inserts nothing.
        string strSpouseDetails = hid_Spouse.Value;
        if (strSpouseDetails != "")
        {
            char[] delimiters = new char[] { ',' };
            char[] delimitersCol = new char[] { '*' };
            string[] strArrOne = new string[] { };
            foreach (string strRowvalue in strSpouseDetails.Split(delimitersCol))
            {
                // Each row must have at least two fields, or reading strArrOne[1] fails.
                strArrOne = strRowvalue.Split(delimiters);
                objEmployee.InsertSpouseDetails(MaxID, strArrOne[0], objCommon.DateConvertion(gstrDateFormat, strArrOne[1]), EmployeeID);
            }

        }
    }

    /*
    This method insert the childern details provided by user.
    */
    private void ChildrenData(int MaxID)
    {

        // Uses the same '*'-and-',' row format as SpouseData, read from hid_Children, with one
        // InsertChildrenDetails call per row.
        string strChildrenDetails = hid_Children.Value;
        if (strChildrenDetails != "")
        {
            char[] delimiters = new char[] { ',' };
            char[] delimitersCol = new char[] { '*' };
            string[] strArrOne = new string[] { };
            foreach (string strRowvalue in strChildrenDetails.Split(delimitersCol))
            {
                strArrOne = strRowvalue.Split(delimiters);
                objEmployee.InsertChildrenDetails(MaxID, strArrOne[0], objCommon.DateConvertion(gstrDateFormat, strArrOne[1]), EmployeeID);
            }

        }
    }

    /*
    Method LeavePolicyData is used to insert,update,delete(all data for the specific employee) 
    the leave policies of the employee and their year closure details
    */
    private void LeavePolicyData(int MaxID)
    {
        // Records whether the last year closure step inserted values. When it ends false, the year
        // closure entries for the employee's leave types are deleted at the end.
        bool yearClosure = false;
        // Each '*'-separated row of hdf_Policy holds a start date, an end date and a policy id,
        // separated by ','. Row order matters: position 1, 2 and so on also picks the matching
        // rows from dt_EmpPolicy.
        string strLeavePolicyTable = hdf_Policy.Value;
        if (strLeavePolicyTable != "" & strLeavePolicyTable != "undefined")
        {
            char[] delimiters = new char[] { ',' };
            char[] delimitersCol = new char[] { '*' };

            string[] strArrOne = new string[] { };

            // Both arrays get one slot per row. A row with an empty start or end leaves its slots
            // null.
            string[] strArrStart = new string[strLeavePolicyTable.Split(delimitersCol).Length];
            string[] strArrEnd = new string[strLeavePolicyTable.Split(delimitersCol).Length];
            string[] strArrOneDate = new string[] { };
            for (int a = 0; a < strLeavePolicyTable.Split(delimitersCol).Length; a++)
            {
                strArrOneDate = strLeavePolicyTable.Split(delimitersCol)[a].Split(delimiters);
                if (strArrOneDate[0] != "" && strArrOneDate[1] != "")
                {
                    strArrStart[a] = strArrOneDate[0];
                    strArrEnd[a] = strArrOneDate[1];
                }
            }
            /* To validate that all the leave policy dates must not overlap */
            for (int i = 0; i < strLeavePolicyTable.Split(delimitersCol).Length; i++)
            {
                string strRowvalue = strLeavePolicyTable.Split(delimitersCol)[i];
                strArrOne = strRowvalue.Split(delimiters);

                // Each row is compared only with the row before it. Its start and end must both be
                // strictly later than the previous row's start and end, so rows must be in
                // ascending order with no shared day. For example, days 1 to 10 followed by 11 to
                // 20 passes, but 1 to 10 followed by 10 to 20 fails.
                if (i > 0)
                {
                    DateTime tempStartDateBefore = System.Convert.ToDateTime(objCommon.DateConvertion(Convert.ToString(Session["MDateFormat"]), strArrStart[i - 1]));
                    DateTime tempEndDateBefore = System.Convert.ToDateTime(objCommon.DateConvertion(Convert.ToString(Session["MDateFormat"]), strArrEnd[i - 1]));
                    DateTime tempStartDateAfter = System.Convert.ToDateTime(objCommon.DateConvertion(Convert.ToString(Session["MDateFormat"]), strArrStart[i]));
                    DateTime tempEndDateAfter = System.Convert.ToDateTime(objCommon.DateConvertion(Convert.ToString(Session["MDateFormat"]), strArrEnd[i]));
                    if (!(tempStartDateAfter > tempStartDateBefore && tempStartDateAfter > tempEndDateBefore && tempEndDateAfter > tempStartDateBefore && tempEndDateAfter > tempEndDateBefore))
                    {
                        // Returns before anything is deleted or inserted, so a failed check leaves
                        // the stored policies unchanged. The caller learns of the failure through
                        // checkLeavePolicy.
                        checkLeavePolicy = false;
                        return;
                    }
                }
            }
            /* To validate that all the leave policy dates must not overlap */

            DataSet ds_empLP = objEmployee.select_EmpLP(intEmpid);
            // Removes the employee's existing leave policies before the new ones are inserted. The
            // delete call is reached only when select_EmpLP returns at least one row.
            foreach (DataRow dr in ds_empLP.Tables[0].Rows)
            {
                DataRow dr_trg_EmpLP = dr;
                for (int i = 0; i < strLeavePolicyTable.Split(delimitersCol).Length; i++)
                {
                    string strRowvalue = strLeavePolicyTable.Split(delimitersCol)[i];
                    strArrOne = strRowvalue.Split(delimiters);

                    objEmployee.delete_EmployeeLeavePolicy(intEmpid);
                }
            }

            int policyTyp;
            for (int i = 0; i < strLeavePolicyTable.Split(delimitersCol).Length; i++)
            {
                // A 1-based position. The first row selects dt_EmpPolicy rows whose
                // LeavePolicyValue is 1, the second row those with 2.
                policyTyp = i + 1;
                string strRowvalue = strLeavePolicyTable.Split(delimitersCol)[i];
                strArrOne = strRowvalue.Split(delimiters);
                string strLeavePolicyTable_Start = objCommon.DateConvertion(Convert.ToString(Session["MDateFormat"]), strArrOne[0]);
                string strLeavePolicyTable_End = objCommon.DateConvertion(Convert.ToString(Session["MDateFormat"]), strArrOne[1]);

                objEmployee.InsertLeavePolicy(MaxID, Convert.ToInt32(strArrOne[2]), strLeavePolicyTable_Start, strLeavePolicyTable_End, EmployeeID);

                // Looks up the id of the policy row just inserted by its converted start date, end
                // date and MaxID. The detail rows are linked to that id, and they are written only
                // when it is above 0.
                int ID_row = Convert.ToInt32(objEmployee.select_MaxEmpLeavepolicyIDUpdated(strLeavePolicyTable_Start, strLeavePolicyTable_End, MaxID));

                if (dt_EmpPolicy != null)
                {
                    DataRow[] drEmpPolicy = dt_EmpPolicy.Select("LeavePolicyValue=" + Convert.ToInt32(policyTyp));

                    // With exactly one submitted policy, leave details and year closure are
                    // written here. With several policies, only the details are written in this
                    // loop, and year closure is handled after it.
                    if (strLeavePolicyTable.Split(delimitersCol).Length == 1)
                    {
                        if (dt_EmpPolicy.Rows.Count > 0)
                        {
                            if (ID_row > 0)
                            {
                                for (int a = 0; a < drEmpPolicy.Length; a++)
                                {
                                    int intPolicyId = Convert.ToInt32(drEmpPolicy[a]["PolicyId"]);
                                    int intLeaveTypeId = Convert.ToInt32(drEmpPolicy[a]["LeaveTypeId"]);
                                    decimal dcMaxDays = Convert.ToDecimal(drEmpPolicy[a]["MaxDays"]);
                                    decimal dcMaxDaysMonth = Convert.ToDecimal(drEmpPolicy[a]["MaxDays_month"]);
                                    objEmployee.InsertEmpLeavePolicyDetails(MaxID, ID_row, intPolicyId, intLeaveTypeId, dcMaxDays, EmployeeID, dcMaxDaysMonth);
                                    // Year closure is inserted only when Session["Demo"] is set
                                    // and is not "Express". A GetMaxDays value above -1 takes
                                    // precedence over the policy's MaxDays.
                                    if (Session["Demo"] != null && Convert.ToString(Session["Demo"]) != "Express")
                                    {
                                        if (Convert.ToDecimal(GetMaxDays(intLeaveTypeId)) > -1)
                                        {
                                            objEmployee.InsertYearclosure(intLevelID, MaxID, intLeaveTypeId, Convert.ToDecimal(GetMaxDays(intLeaveTypeId)), EmployeeID);
                                        }
                                        else
                                        {
                                            objEmployee.InsertYearclosure(intLevelID, MaxID, intLeaveTypeId, dcMaxDays, EmployeeID);
                                        }
                                    }
                                    // When GetMaxDays gives -1 or less, the policy's MaxDays goes
                                    // through InsertYearclosure_Modify whatever the Demo setting
                                    // is.
                                    if (Convert.ToDecimal(GetMaxDays(intLeaveTypeId)) <= -1)
                                    {
                                        objEmployee.InsertYearclosure_Modify(intLevelID, MaxID, intLeaveTypeId, dcMaxDays, EmployeeID);
                                        yearClosure = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            /*** This part of the code deals with the data regarding year closure when the 
                                 leave policy is not selected which will then determine whether authorization check
                                 should be done while applying leaves***/
                            /***Start***/
                            DataTable dtYearClose = GetMaxDaysWithoutLeavePolicy();
                            // Reached when dt_EmpPolicy exists but has no rows. Each leave type's
                            // MaxVal from GetMaxDaysWithoutLeavePolicy is inserted, and
                            // yearClosure becomes true if there was at least one.
                            if (dtYearClose.Rows.Count > 0)
                            {
                                for (int j = 0; j < dtYearClose.Rows.Count; j++)
                                {
                                    int intLvTypeId = Convert.ToInt32(dtYearClose.Rows[j]["LeaveTypeId"]);
                                    decimal dcMaxValue = Convert.ToDecimal(dtYearClose.Rows[j]["MaxVal"]);
                                    objEmployee.InsertYearclosure(intLevelID, MaxID, intLvTypeId, dcMaxValue, EmployeeID);
                                    yearClosure = true;
                                }
                            }
                            /***End***/
                        }
                    }
                    else
                    {
                        if (dt_EmpPolicy.Rows.Count > 0)
                        {
                            if (ID_row > 0)
                            {
                                for (int a = 0; a < drEmpPolicy.Length; a++)
                                {
                                    int intPolicyId = Convert.ToInt32(drEmpPolicy[a]["PolicyId"]);
                                    int intLeaveTypeId = Convert.ToInt32(drEmpPolicy[a]["LeaveTypeId"]);
                                    decimal dcMaxDays = Convert.ToDecimal(drEmpPolicy[a]["MaxDays"]);
                                    decimal dcMaxDaysMonth = Convert.ToDecimal(drEmpPolicy[a]["MaxDays_month"]);
                                    objEmployee.InsertEmpLeavePolicyDetails(MaxID, ID_row, intPolicyId, intLeaveTypeId, dcMaxDays, EmployeeID, dcMaxDaysMonth);
                                }
                            }
                        }
                    }
                }
            }

            /* **Start ** To add the employee's leave policy types to the Year Closure table 
             * ******************************************************************************************************************************/
            DataSet ds_LeaveType = new DataSet();
            DataTable dt_LeaveType = new DataTable();
            // Reads back the leave types now attached to MaxID. This table is used both for the
            // multi-policy year closure below and for the final delete list.
            ds_LeaveType = objEmployee.select_EmpLeavepolicyDetailsForUpdateYearClosure(MaxID);
            dt_LeaveType = ds_LeaveType.Tables[0];
            // For several policies, a GetMaxDays value above -1 wins. Otherwise No_Of_Days from
            // the stored details is used. yearClosure ends with the value set for the last leave
            // type.
            if (strLeavePolicyTable.Split(delimitersCol).Length != 1)
            {
                if (dt_LeaveType != null)
                {
                    if (dt_LeaveType.Rows.Count != 0)
                    {
                        foreach (DataRow dr in dt_LeaveType.Rows)
                        {
                            if (Convert.ToDecimal(GetMaxDays(Convert.ToInt32(dr["LeaveType_Id"]))) > -1)
                            {
                                objEmployee.InsertYearclosure_Modify(intLevelID, MaxID, Convert.ToInt32(dr["LeaveType_Id"]), Convert.ToDecimal(GetMaxDays(Convert.ToInt32(dr["LeaveType_Id"]))), EmployeeID);
                                yearClosure = true;
                            }
                            else
                            {
                                objEmployee.InsertYearclosure_Modify(intLevelID, MaxID, Convert.ToInt32(dr["LeaveType_Id"]), Convert.ToDecimal(dr["No_Of_Days"]), EmployeeID);
                                yearClosure = false;
                            }
                        }
                    }
                }
            }
            /* ***End*******/


            if (yearClosure == false)
            {
                string strLeaveTypeId = string.Empty;
                // Joins the leave type ids with commas; for example, rows 3, 5 and 8 give "3,5,8".
                // If there are no rows, an empty string is passed.
                foreach (DataRow dr in dt_LeaveType.Rows)
                {
                    if (strLeaveTypeId == string.Empty)
                    {
                        strLeaveTypeId = Convert.ToString(dr["LeaveType_Id"]);
                    }
                    else
                    {
                        strLeaveTypeId = strLeaveTypeId + "," + Convert.ToString(dr["LeaveType_Id"]);
                    }
                }
                objEmployee.DeleteYearClosureLeaveTypedetails(MaxID, strLeaveTypeId, intYearSettingsId, EmployeeID);
            }
        }
        else
        {
            // An empty or "undefined" hidden field means no policies were submitted, so all leave
            // policies stored for intEmpid are deleted.
            objEmployee.delete_EmployeeLeavePolicy(intEmpid);
        }
    }
    #endregion

}
