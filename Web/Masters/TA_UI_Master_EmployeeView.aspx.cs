/*
 * Shows a read-only view of one employee record, chosen by the Emp_Id query string, split into tab
 * panels that each carry their own Modify, Delete, Restore and Permanent Delete buttons. Page_Load
 * runs on every request and first rebuilds the request-scoped state: the resource manager, the
 * culture, the target employee id and the acting user's id. On the first request only, it
 * localizes captions, applies stylesheets, checks rights (which may redirect), fills the policy
 * lists, copies the employee's data into labels, registers client scripts, and then hides or
 * disables buttons by usage count, user group and license. The click handlers run on postback and
 * depend on the fields Page_Load has just set again, because page fields do not survive between
 * requests. Policy datasets and the rights dataset are cached in ViewState so that repeated calls
 * within one page's lifetime reuse them.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Threading;
using System.Globalization;

 

public partial class Masters_TA_UI_Master_EmployeeView : Base.BasePage
{
    /// <summary>
    /// Data-access object for employee records, shared by the detail load, the usage count, the
    /// leave-type lookup and the delete, restore and duplicate-code calls.
    /// </summary>
    EmployeeEventData objEmployee = new EmployeeEventData();
    PayrollConfigurationEventData objPayrollData = new PayrollConfigurationEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Holds the rights row for the current user group; UserRights fills it from the database once
    /// and afterwards takes it from ViewState["vw_ds_Checkuser"].
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    cls_Common objClassCommon = new cls_Common();
    /// <summary>
    /// Server-side table that LoadLeaveTypes builds and places in phLeaveTypes; it is created fresh
    /// for each page instance.
    /// </summary>
    Table tbLeaveType = new Table();
    /// <summary>
    /// Result of FillLeaveTypesforEmployee; its first table is also stored in
    /// ViewState["LeaveTypes"].
    /// </summary>
    DataSet dsLoadLeavetypes = new DataSet();
    AttandanceCodeEventData objAttCode = new AttandanceCodeEventData();
    string strGender = "", strMstatus = "";

    /// <summary>
    /// Filled from Session["UserGroupName"] on the first request; only the exact, case-sensitive
    /// value "SuperAdmin" keeps the restore and permanent-delete buttons visible.
    /// </summary>
    string gstrUserGroupName = string.Empty;
    /// <summary>
    /// Drop-down lists built in code rather than declared in markup; GetPFESIPolicy, fillTaxPolicy
    /// and fillConveyanceAllowvance bind them on the first request.
    /// </summary>
    DropDownList ddPFESI = new DropDownList();
    DropDownList ddTaxPOlicy = new DropDownList();
    DropDownList ddCA = new DropDownList();

    /// <summary>
    /// Set at the start of every Page_Load from the session language so postback handlers can
    /// localize their messages; loadcss assigns it again with the same base name.
    /// </summary>
    ResourceManager rm;
    /// <summary>
    /// The culture passed to every rm.GetString call; it is the current thread's culture, so
    /// resource lookups follow whatever culture the request runs under.
    /// </summary>
    CultureInfo ci;
    /// <summary>
    /// Result of the license check with id 185; 0 hides the entrance-type label and value.
    /// </summary>
    int payrollConfig;
    /// <summary>
    /// Employee being viewed, from the Emp_Id query string; a missing parameter converts to 0, and
    /// a non-numeric one makes Convert.ToInt32 throw a FormatException before any control is
    /// touched.
    /// </summary>
    int intEmpid;
    /// <summary>
    /// Id of the logged-in user, from Session["EmpAutoID"]; it is passed to delete_Employees as the
    /// acting user, not the record being deleted.
    /// </summary>
    int EmployeeID;
    /// <summary>
    /// Date pattern from Session["MDateFormat"]; only the inactive date uses this field, while the
    /// other dates read the same session value directly.
    /// </summary>
    string gstrDateFormat;
    /// <summary>
    /// Set from OT_Eligible and CompOff_Eligible; both default to false, so a null column counts as
    /// not eligible when the combined Comp Off and OT label is worked out at the end of
    /// GetEmpDetailsbyID.
    /// </summary>
    bool blOTeligible;
    bool blOutdoorEmployee;
    bool blPF;
    bool blCOffeligible;
    bool blActiveness;
    bool blHostelWorker;
    bool blESI;
    bool blExRep;

    #region Method:Overrides
    /// <summary>
    /// Runs on every request; the setup above the IsPostBack test must stay there so rm, ci,
    /// intEmpid and EmployeeID are ready for the click handlers that run after it on postback.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {       
        // Set on every request; the delete, restore and permanent-delete handlers clear it to null
        // before they redirect away.
        Session["ModeToDisplay"] = "1";
        base.Page_Load(sender, e);
        // The session value is a resource base name such as "Resources.Resource_AR" (loadcss
        // compares against that exact string) and is looked up in the App_GlobalResources
        // assembly.
        string pagename = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(pagename, System.Reflection.Assembly.Load("App_GlobalResources"));// to load the resource in code behind
        ci = Thread.CurrentThread.CurrentCulture;// to load the resource in code behind
        // Convert.ToInt32 turns a missing session entry into 0, so without a logged-in employee id
        // the delete calls would record 0 as the acting user.
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"]);
        intEmpid = Convert.ToInt32(Request.QueryString["Emp_Id"]);
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        // Results of three license checks; all three must return 0 before the status row is
        // hidden.
        int packagechk1 = 0;
        int packagechk2 = 0;
        int packagechk3 = 0;
        // Everything below runs only on the first request; on postback the labels keep their
        // values from view state and only the clicked button's handler adds work.
        if (!Page.IsPostBack)
        {
            btn_Official_blur.Focus();//default focus
            btn_Official_blur.Style.Add("outline", "none");//to remove blur

            // Each delete button asks for browser confirmation before posting back; the localized
            // text is placed between single quotes in the script, so a translation must not
            // contain an unescaped apostrophe.
            btn_Delete.Attributes.Add("onclick", "return confirm('" + rm.GetString("Alert_ConfirmDelete", ci) + "')");
            btn_Delete1.Attributes.Add("onclick", "return confirm('" + rm.GetString("Alert_ConfirmDelete", ci) + "')");
            btn_Delete2.Attributes.Add("onclick", "return confirm('" + rm.GetString("Alert_ConfirmDelete", ci) + "')");
            btn_Delete3.Attributes.Add("onclick", "return confirm('" + rm.GetString("Alert_ConfirmDelete", ci) + "')");

            // The order matters: captions are set first, then custom captions, then stylesheets,
            // then rights; UserRights may redirect, and Response.Redirect ends the response, so
            // nothing after it runs for a user without view rights.
            LoadStrings(ci);
            BindCustomizableFieldName();
            loadcss();//this function is called to load cascading style sheets(CSS) for all controls
            UserRights();//to check user rights and load privileges

            // These three calls bind the payroll policy lists before the details load; the PF/ESI
            // and conveyance results are cached in ViewState, the tax list is fetched each time.
            GetPFESIPolicy();
            fillConveyanceAllowvance();
            fillTaxPolicy();


            objClassCommon.menu("EmployeeMaster", "18");//to set the menu selection
            // Runs after UserRights, so its Isdeleted check has the last word on button
            // visibility: a soft-deleted record hides every Delete button even for a user with
            // delete rights, and a live record hides the Restore buttons.
            GetEmpDetailsbyID(intEmpid);//load the employee details
            // Startup scripts call client functions by name with the employee id written in as a
            // number, for example ajaxfunctionView(42) for Emp_Id=42; the same key registered
            // twice is emitted once.
            Page.RegisterStartupScript("divshow", "<script>div_show();</script>");
            Page.RegisterStartupScript("upload", "<script>ajaxfunctionView(" + intEmpid + ");</script>");
            Page.RegisterStartupScript("spouse", "<script>ajaxfunctionView_spouse(" + intEmpid + ");</script>");
            //to display no data found and error in employee leave policy
            Page.RegisterStartupScript("Employee_LeavePolicy", "<script>ajaxLeavePolicyView(" + intEmpid + ",'" + rm.GetString("Alert_NoDetailsfoundinEmpLeavePolicyView", ci) + "','" + rm.GetString("Alert_Errorinretrivingdetails", ci) + "');</script>");
            btn_RestoreP.OnClientClick = "return confirm('" + rm.GetString("Alert_Areyousuretorestore", ci) + "')";
            // The chained assignment gives all four permanent-delete buttons one confirmation
            // script; the next line does the same for three restore buttons, and btn_RestoreP gets
            // its own copy above.
            btn_PermanentDelete.OnClientClick = btn_PermanentDeleteLP.OnClientClick = btn_PermanentDeleteOf.OnClientClick = btn_PermanentDeleteP.OnClientClick = "return confirm('" + rm.GetString("Alert_AreyouwantDeleteRecordPermanently", ci) + "')";
            btn_Restore.OnClientClick = btn_RestoreLP.OnClientClick = btn_RestoreOf.OnClientClick = "return confirm('" + rm.GetString("Alert_Areyousuretorestore", ci) + "')";

            //check whether the employee is being used
            int count = objEmployee.CountEmployee(intEmpid);
            // A positive count means the employee is referenced elsewhere, so every delete and
            // restore button stays rendered but disabled; the handlers check the count again on
            // click because this only affects the rendered state.
            if (count > 0)
            {
                btn_RestoreP.Enabled = false;
                btn_RestoreOf.Enabled = false;
                btn_RestoreLP.Enabled = false;
                btn_Restore.Enabled = false;
                btn_PermanentDeleteP.Enabled = false;
                btn_PermanentDeleteOf.Enabled = false;
                btn_PermanentDeleteLP.Enabled = false;
                btn_PermanentDelete.Enabled = false;
                btn_Delete.Enabled = false;
                btn_Delete1.Enabled = false;
                btn_Delete2.Enabled = false;
                btn_Delete3.Enabled = false;
            }
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
            // Visibility is separate from the Enabled flags above: a non-SuperAdmin never sees
            // restore or permanent delete, while a SuperAdmin sees them disabled when the count is
            // positive.
            if (gstrUserGroupName != "SuperAdmin")
            {

                btn_RestoreP.Visible = false;
                btn_RestoreOf.Visible = false;
                btn_RestoreLP.Visible = false;
                btn_Restore.Visible = false;
                btn_PermanentDeleteP.Visible = false;
                btn_PermanentDeleteOf.Visible = false;
                btn_PermanentDeleteLP.Visible = false;
                btn_PermanentDelete.Visible = false;

            }

                // Leave types are built only when Session["Demo"] is set and is neither "Express"
                // nor "Standard"; a null Demo value skips the table entirely.
                if (Session["Demo"] !=null && Convert.ToString(Session["Demo"]) != "Express" && Convert.ToString(Session["Demo"]) != "Standard")
                {
                    LoadLeaveTypes();
                }
            packagechk1 = objClassCommon.CheckPageExistsInLicense(97);
            packagechk2 = objClassCommon.CheckPageExistsInLicense(248);
            packagechk3 = objClassCommon.CheckPageExistsInLicense(98);
            

            // The status row is hidden only when none of the three licensed pages is present; any
            // one of them returning a non-zero value keeps it.
            if (packagechk1 == 0 && packagechk2 == 0 && packagechk3 == 0)
             {
                 trStatus.Style.Add("display", "none");
             }
             //entrance type is displayed only for the payroll package
             payrollConfig = objClassCommon.CheckPageExistsInLicense(185);
             if (payrollConfig == 0)
             {
                 divlblEntrance.Style.Add("display", "none");
                 divddlEntrance.Style.Add("display", "none");
             }
        }
    }
    #endregion
    /// <summary>
    /// Loads the tax policy list by calling InsertTaxPolicy with tag "SL" and binds TaxPolicy_Id as
    /// value and TaxPolicyName as text; unlike the other two policy lists it is not cached in
    /// ViewState.
    /// </summary>
    private void fillTaxPolicy()
    {
        DataSet dsTaxPOlicy = new DataSet();

        Hashtable htTaxPolicy = new Hashtable();
        htTaxPolicy.Add("@tag", "SL");
        dsTaxPOlicy = objPayrollData.InsertTaxPolicy(htTaxPolicy);
        // A null result leaves the list empty; a non-null result is assumed to hold at least one
        // table, and zero rows also leave the list empty.
        if (dsTaxPOlicy != null)
        {
            if (dsTaxPOlicy.Tables[0].Rows.Count > 0)
            {
                ddTaxPOlicy.DataSource = dsTaxPOlicy;
                ddTaxPOlicy.DataValueField = "TaxPolicy_Id";
                ddTaxPOlicy.DataTextField = "TaxPolicyName";
                ddTaxPOlicy.DataBind();
            }
            // DataBind has already turned the rows into list items, so disposing the dataset here
            // does not empty the list.
            dsTaxPOlicy.Dispose();
        }
    }
    /// <summary>
    /// Binds the conveyance allowance policies (value C_Id, text ConPolicyName); the first call
    /// asks InsertandupdateConveyancePolicyDetails with tag "S" and caches the dataset in
    /// ViewState["CA_Policy"], later calls read the cache.
    /// </summary>
    private void fillConveyanceAllowvance()
    {
        DataSet dsCApolicy = new DataSet();
        if (ViewState["CA_Policy"] != null)
        {
            dsCApolicy = (DataSet)ViewState["CA_Policy"];
        }
        else
        {
            Hashtable htConveyancePolicydetails = new Hashtable();
            htConveyancePolicydetails.Add("@tag", "S");
            dsCApolicy = objPayrollData.InsertandupdateConveyancePolicyDetails(htConveyancePolicydetails);
            // A null result is cached as null, which the test above treats as not cached, so the
            // next call queries again.
            ViewState["CA_Policy"] = dsCApolicy;
        }
        if (dsCApolicy != null)
        {
            if (dsCApolicy.Tables[0].Rows.Count > 0)
            {
                ddCA.DataSource = dsCApolicy;
                ddCA.DataTextField = "ConPolicyName";

                ddCA.DataValueField = "C_Id";
                ddCA.DataBind();
            }
            dsCApolicy.Dispose();
        }
        // Gives every option a title attribute equal to its text, so the browser shows the full
        // policy name as a tooltip even when the list is too narrow to show it.
        foreach (ListItem litem in ddCA.Items)
        {
            litem.Attributes.Add("title", litem.Text);
        }
    }
    /// <summary>
    /// Same cache-then-bind pattern as the conveyance list, using ViewState["PF_ESI_Policy"], tag
    /// "S", value PFESI_Id and text PFESI_PolicyName.
    /// </summary>
    private void GetPFESIPolicy()
    {
        DataSet dsPFesiPolicy = new DataSet();
        if (ViewState["PF_ESI_Policy"] != null)
        {
            dsPFesiPolicy = (DataSet)ViewState["PF_ESI_Policy"];
        }
        else
        {
            Hashtable htPFESIpolicy = new Hashtable();
            htPFESIpolicy.Add("@tag", "S");
            dsPFesiPolicy = objPayrollData.InsertPFESIPolicyDetails(htPFESIpolicy);
            ViewState["PF_ESI_Policy"] = dsPFesiPolicy;
        }
        if (dsPFesiPolicy != null)
        {
            if (dsPFesiPolicy.Tables[0].Rows.Count > 0)
            {
                ddPFESI.DataSource = dsPFesiPolicy;
                ddPFESI.DataTextField = "PFESI_PolicyName";

                ddPFESI.DataValueField = "PFESI_Id";
                ddPFESI.DataBind();
            }
            dsPFesiPolicy.Dispose();
        }
        foreach (ListItem litem in ddPFESI.Items)
        {
            litem.Attributes.Add("title", litem.Text);
        }
    }
    /// <summary>
    /// Sets the captions of the five custom-field labels from the attendance code table, so each
    /// caption shows the name configured for that slot and GetEmpDetailsbyID later fills the
    /// matching value labels.
    /// </summary>
    private void BindCustomizableFieldName()
    {

        DataSet dsCustomField = new DataSet();
        // Fetches every attendance code row for the current user group; a null dataset is not
        // guarded here, only an empty one.
        dsCustomField = objAttCode.SelectAllAttandance(0, "All", Convert.ToString(Session["UserGroupName"]), "", 0);
        if (dsCustomField.Tables.Count > 0 && dsCustomField.Tables[0].Rows.Count > 0)
        {
            // The DataView row filter keeps only the five customizable-field rows, and ToTable
            // copies them into a new table so the loop below sees just those.
            dsCustomField.Tables[0].DefaultView.RowFilter = "AttandanceValue in('Customizable Field1','Customizable Field2','Customizable Field3','Customizable Field4','Customizable Field5')";
            DataTable dtCustomField = dsCustomField.Tables[0].DefaultView.ToTable();

            if (dtCustomField.Rows.Count > 0)
            {
                string arrcustomizablefiled = "";
                for (int f = 0; f < dtCustomField.Rows.Count; f++)
                {
                    // Each row's AttandanceValue chooses the slot and its AttandanceCode becomes
                    // the caption; for example a row ("Customizable Field3", "Shift Group") sets
                    // lblCustomField3 to "Shift Group". If two rows name the same slot, the later
                    // one wins, and a slot with no row keeps its markup text.
                    arrcustomizablefiled = Convert.ToString(dtCustomField.Rows[f]["AttandanceValue"]);

                    switch (arrcustomizablefiled)
                    {
                        case "Customizable Field1":
                            lblCustomField1.Text = Convert.ToString(dtCustomField.Rows[f]["AttandanceCode"]);
                            break;
                        case "Customizable Field2":
                            lblCustomField2.Text = Convert.ToString(dtCustomField.Rows[f]["AttandanceCode"]);
                            break;
                        case "Customizable Field3":
                            lblCustomField3.Text = Convert.ToString(dtCustomField.Rows[f]["AttandanceCode"]);
                            break;
                        case "Customizable Field4":
                            lblCustomField4.Text = Convert.ToString(dtCustomField.Rows[f]["AttandanceCode"]);
                            break;
                        case "Customizable Field5":
                            lblCustomField5.Text = Convert.ToString(dtCustomField.Rows[f]["AttandanceCode"]);
                            break;

                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds a three-column table of the employee's leave types (name, previous-year balance,
    /// leave taken) from FillLeaveTypesforEmployee for the current year setting, and adds it to
    /// phLeaveTypes.
    /// </summary>
    private void LoadLeaveTypes()
    {
        try
        {
            string Header_leaveType, Header_prevbal, Header_NoofAvailed, Header_NoofAvailed_Tooltip;
            Header_leaveType = rm.GetString("lbl_leavetype", ci);
            Header_prevbal = rm.GetString("Master_Employee_PreviousYearBalance", ci);
            Header_NoofAvailed = rm.GetString("Master_Employee_NoOffLeaveTaken", ci);
            Header_NoofAvailed_Tooltip = rm.GetString("Master_Employee_NoOffLeaveTaken_ToolTip", ci);
            // A missing Session["YearSettingsId"] is passed as 0 instead of failing the
            // conversion.
            int YearsettingsId = 0;
            if (Session["YearSettingsId"] != null)
            {
                YearsettingsId = Convert.ToInt32(Session["YearSettingsId"]);
            }

            dsLoadLeavetypes = objEmployee.FillLeaveTypesforEmployee(intEmpid, YearsettingsId);
            ViewState["LeaveTypes"] = dsLoadLeavetypes.Tables[0];

            int sno = 1;

            if (dsLoadLeavetypes.Tables[0].Rows.Count > 0)
            {
                // The table is drawn only when the first row's Emp_LeaveType_Id is positive; a
                // first row with id 0 is treated as no assigned leave types, and nothing is added
                // to the page.
                if (Convert.ToInt32(dsLoadLeavetypes.Tables[0].Rows[0]["Emp_LeaveType_Id"]) > 0)
                {
                    tbLeaveType.CssClass = "table das-table1 TableWidth";

                    TableHeaderRow hr = new TableHeaderRow();
                    hr.CssClass = "row";

                    TableHeaderCell hc1 = new TableHeaderCell();
                    hc1.CssClass = "col-md-4 empheader";
                    hc1.Wrap = true;
                    hc1.Text = Header_leaveType;
                    hr.Cells.Add(hc1);

                    TableHeaderCell hc2 = new TableHeaderCell();
                    hc2.HorizontalAlign = HorizontalAlign.Center;
                    hc2.CssClass = "col-md-4 empheader";
                    hc2.Wrap = true;
                    hc2.Text = Header_prevbal;
                    hr.Cells.Add(hc2);

                    TableHeaderCell hc3 = new TableHeaderCell();
                    hc3.CssClass = "col-md-4 empheader";
                    hc3.HorizontalAlign = HorizontalAlign.Center;
                    hc3.Wrap = true;
                    hc3.Text = Header_NoofAvailed;
                    hr.Cells.Add(hc3);

                    tbLeaveType.Rows.Add(hr);
                    // The table is added to the placeholder before its data rows exist; the rows
                    // added in the loop still render because the placeholder holds the same Table
                    // object.
                    if (Session["Demo"] != null && Convert.ToString(Session["Demo"]) != "Express")
                    {
                        phLeaveTypes.Controls.Add(tbLeaveType);
                    }
                    foreach (DataRow row in dsLoadLeavetypes.Tables[0].Rows)
                    {
                        TableRow tr = new TableRow();
                        tr.CssClass = "row form-group";//for leave text box alignment in view page 

                        TableCell tc1 = new TableCell();
                        tc1.CssClass = "col-md-4";

                        Label lblLeaveType = new Label();
                        // The name label's ID is the bare leave-type id, for example "12", and the
                        // other two cells use "txtPreviousYearBalance12" and
                        // "txtNoOffLeaveAvailed12"; two rows with the same Emp_LeaveType_Id would
                        // therefore give duplicate control IDs in one naming container.
                        lblLeaveType.ID = Convert.ToString(row["Emp_LeaveType_Id"]);
                        lblLeaveType.Text = Convert.ToString(row["LeaveType"]);
                        lblLeaveType.CssClass = "form-control";//for leave type text box alignment
                        tc1.Controls.Add(lblLeaveType);
                        tr.Cells.Add(tc1);
                        //Controlid must be unique
                        TableCell tc2 = new TableCell();
                        tc2.CssClass = "col-md-4";
                        tc2.HorizontalAlign = HorizontalAlign.Center;
                        Label lblPreviousYearBalance = new Label();
                        lblPreviousYearBalance.ID = "txtPreviousYearBalance" + Convert.ToInt32(row["Emp_LeaveType_Id"]);
                        lblPreviousYearBalance.Text = Convert.ToString(row["PreviousYearBalance"]);
                        // Labels render as read-only text here, so the number_dot key filter from
                        // the edit page has no input to act on in this view.
                        lblPreviousYearBalance.Attributes.Add("onkeypress", "return number_dot(event,this);");
                        lblPreviousYearBalance.CssClass = "form-control";
                        tc2.Controls.Add(lblPreviousYearBalance);
                        tr.Cells.Add(tc2);

                        TableCell tc3 = new TableCell();
                        tc3.CssClass = "col-md-12";
                        tc3.HorizontalAlign = HorizontalAlign.Center;
                        Label lblNoOffLeaveAvailed = new Label();
                        lblNoOffLeaveAvailed.ID = "txtNoOffLeaveAvailed" + Convert.ToInt32(row["Emp_LeaveType_Id"]);
                        lblNoOffLeaveAvailed.Text = Convert.ToString(row["NoOffLeaveAvailed"]);
                        lblNoOffLeaveAvailed.Attributes.Add("onkeypress", "return number_dot(event,this);");
                        lblNoOffLeaveAvailed.CssClass = "form-control";
                        // Only the leave-taken cell gets a tooltip, taken from its own resource
                        // string.
                        lblNoOffLeaveAvailed.ToolTip = (Header_NoofAvailed_Tooltip);
                        tc3.Controls.Add(lblNoOffLeaveAvailed);
                        tr.Cells.Add(tc3);
                        tbLeaveType.Rows.Add(tr);
                        sno = sno + 1;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure while building the table, such as a missing column or a missing
            // Tables[0], is shown as a message and the rest of the page still renders without the
            // leave table.
            base.Message(ex.Message);
        }
    }


    //Fill Employee Details to the respective Controls
    private void GetEmpDetailsbyID(int Empid)
    {
        // Reads only the first row of the employee query and copies each column into its label;
        // every column is tested for both DBNull and empty text, so a blank value leaves the label
        // with its markup default. A null dataset or zero rows skip all of this, but the Comp Off
        // and OT label at the end is still set.
        DataSet dsLoadEmployee = new DataSet();
        dsLoadEmployee = objEmployee.Select_EmployeeDetailsbyId(Empid);
        if (dsLoadEmployee != null)
        {
            if (dsLoadEmployee.Tables[0].Rows.Count > 0)
            {
                // The penalty section starts hidden and is shown only when Session["packageID"] is
                // exactly "157"; the penalty bit then chooses between "Disruptive" and
                // "Non-Disruptive".
                divPenalty.Style.Add("display", "none");
                if (Convert.ToString(Session["packageID"]) != "")
                {
                    if (Convert.ToString(Session["packageID"]) == "157")
                    {
                        divPenalty.Style.Add("display", "");
                        if (dsLoadEmployee.Tables[0].Rows[0]["penalty"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["penalty"]) != "")
                        {
                            if (Convert.ToBoolean(dsLoadEmployee.Tables[0].Rows[0]["penalty"]))
                            {
                                lblPenaltyCatvalue.Text = "Disruptive";
                            }
                            else
                            {
                                lblPenaltyCatvalue.Text = "Non-Disruptive";
                            }
                        }
                    }
                    // The package id is compared as a number, so "150" hides the mobile and SMS
                    // section while "157" or higher keeps it; a non-numeric non-empty package id
                    // would make Convert.ToInt32 throw.
                    if (Convert.ToInt32(Session["packageID"]) < 157)
                    {
                        DivMobileSMS.Style.Add("display", "none");
                    }
                }
                // Only 1 and 0 are translated to the localized Yes and No; any other number leaves
                // the label text as it is. The SMS field below reuses the same Yes and No resource
                // keys.
                if (dsLoadEmployee.Tables[0].Rows[0]["MobileClockInOUt"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["MobileClockInOUt"]) != "")
                {
                    if (Convert.ToInt32(dsLoadEmployee.Tables[0].Rows[0]["MobileClockInOUt"]) == 1)
                    {
                        txtMobileClockYesNo.Text = rm.GetString("rbtnMobileClockYes", ci);
                    }
                    else if (Convert.ToInt32(dsLoadEmployee.Tables[0].Rows[0]["MobileClockInOUt"]) == 0)
                    {
                        txtMobileClockYesNo.Text = rm.GetString("rbtnMobileClockNo", ci);
                    }
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["SMSEnabled"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["SMSEnabled"]) != "")
                {
                    if (Convert.ToInt32(dsLoadEmployee.Tables[0].Rows[0]["SMSEnabled"]) == 1)
                    {
                        txtSMSEnableDisbale.Text = rm.GetString("rbtnMobileClockYes", ci);
                    }
                    else if (Convert.ToInt32(dsLoadEmployee.Tables[0].Rows[0]["SMSEnabled"]) == 0)
                    {
                        txtSMSEnableDisbale.Text = rm.GetString("rbtnMobileClockNo", ci);
                    }
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Employee_FirstName"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Employee_FirstName"]) != "")
                {
                    lbl_EmpFirstName.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Employee_FirstName"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Employee_MiddleName"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Employee_MiddleName"]) != "")
                {
                    lbl_EmpMiddleName.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Employee_MiddleName"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Employee_LastName"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Employee_LastName"]) != "")
                {
                    lbl_EmpLastName.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Employee_LastName"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Father_name"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Father_name"]) != "")
                {
                    lbl_FatherName.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Father_name"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Mother_name"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Mother_name"]) != "")
                {
                    lbl_Mothername.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Mother_name"]);
                }

                //dates are displayed in the format from db
                DateTime dt_Emp_dob = new DateTime(), dt_Emp_dob_Record = new DateTime(), dt_dob_Passport = new DateTime(), dt_dob_Visa = new DateTime(), dt_Emp_Anniversary = new DateTime(), dt_raisesalary = new DateTime();
                // Each date converts to DateTime and is then formatted with the session pattern,
                // for example 1990-03-05 with "dd/MM/yyyy" shows "05/03/1990"; an empty pattern
                // gives the culture's general date and time format.
                if (dsLoadEmployee.Tables[0].Rows[0]["DateofBirth"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["DateofBirth"]) != "")
                {
                    dt_Emp_dob = Convert.ToDateTime(dsLoadEmployee.Tables[0].Rows[0]["DateofBirth"]);
                    lbl_dob.Text = dt_Emp_dob.ToString(Convert.ToString(Session["MDateFormat"]));
                }

                if (dsLoadEmployee.Tables[0].Rows[0]["DateofBirth_Record"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["DateofBirth_Record"]) != "")
                {
                    dt_Emp_dob_Record = Convert.ToDateTime(dsLoadEmployee.Tables[0].Rows[0]["DateofBirth_Record"]);
                    lbl_dobRecord.Text = dt_Emp_dob_Record.ToString(Convert.ToString(Session["MDateFormat"]));
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Blood_Group"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Blood_Group"]) != "")
                {
                    lbl_BloodGroup.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Blood_Group"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["EmailId"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["EmailId"]) != "")
                {
                    lbl_EmailID.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["EmailId"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Contact_Address"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Contact_Address"]) != "")
                {
                    lbl_CAddress.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Contact_Address"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Permanent_Address"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Permanent_Address"]) != "")
                {
                    lbl_PAddress.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Permanent_Address"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Phone_Number"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Phone_Number"]) != "")
                {
                    lbl_PhoneNo.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Phone_Number"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Mobile_Number"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Mobile_Number"]) != "")
                {
                    lbl_MobileNo.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Mobile_Number"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Gender"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Gender"]) != "")
                {
                    // Only the exact stored value "Male" gives the male caption; every other
                    // non-empty value, whatever its text, is shown as female.
                    if (Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Gender"]) == "Male")
                    {
                        lbl_Gender.Text = rm.GetString("rbtn_EmployeeMaster_Male", ci); //Male
                    }
                    else
                    {
                        lbl_Gender.Text = rm.GetString("rbtn_EmployeeMaster_Female", ci); //Female
                    }
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Marital_status"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Marital_status"]) != "")
                {
                    // Only "Single" maps to the single caption; any other non-empty status is
                    // shown as married.
                    if (Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Marital_status"]) == "Single")
                    {
                        lbl_MStatus.Text = rm.GetString("rbtn_EmployeeMaster_Single", ci); //Single
                    }
                    else
                    {
                        lbl_MStatus.Text = rm.GetString("rbtn_EmployeeMaster_Married", ci); //Married
                    }
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Nationality"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Nationality"]) != "")
                {
                    lbl_Nationality.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Nationality"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Religion"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Religion"]) != "")
                {
                    lbl_Religion.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Religion"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["District"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["District"]) != "")
                {
                    lbl_District.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["District"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["CountryName"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["CountryName"]) != "")
                {
                    lbl_Country.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["CountryName"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["StateName"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["StateName"]) != "")
                {
                    lbl_State.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["StateName"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["City"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["City"]) != "")
                {
                    lbl_NativePlace.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["City"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["LevelName"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["LevelName"]) != "")
                {
                    lbl_OrgLevel.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["LevelName"]);//org level mapping
                }
                // The level id defaults to 0 when the employee has no organisation level; it is
                // used below to find the top parent level.
                int Level_id = 0; if (dsLoadEmployee.Tables[0].Rows[0]["LevelID"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["LevelID"]) != "")
                {
                    Level_id = Convert.ToInt32(dsLoadEmployee.Tables[0].Rows[0]["LevelID"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["IsFlexible"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["IsFlexible"]) != "")
                {
                    // IsFlexible 0 shows "No" and 1 shows "Yes"; other values leave the label
                    // unchanged. Whether the section is visible at all is decided separately
                    // below.
                    if (Convert.ToInt32(dsLoadEmployee.Tables[0].Rows[0]["IsFlexible"]) == 0)
                    {
                        lblFlexibleTimingsData.Text = "No";
                    }
                    else if (Convert.ToInt32(dsLoadEmployee.Tables[0].Rows[0]["IsFlexible"]) == 1)
                    {
                        lblFlexibleTimingsData.Text = "Yes";
                    }
                }
                int Emp_OrgLevel_Id = 0;
                org_levelsEventData objOrglevels = new org_levelsEventData();
                // The parent-level lookup takes two calls on the same object, first with the level
                // id and then to get the dataset; the first row's LevelID becomes the level
                // checked for flexible-timing settings.
                objOrglevels.GetOrgParentLevels_FromID(Level_id);
                DataSet dsOrgLevels = new DataSet();
                dsOrgLevels = objOrglevels.GetOrgParentLevels();
                if (dsOrgLevels != null && dsOrgLevels.Tables[0].Rows.Count > 0)
                {
                    Emp_OrgLevel_Id = Convert.ToInt32(dsOrgLevels.Tables[0].Rows[0]["LevelID"]);
                }

                int count = 0;
                // A positive count of flexible-timing entries for that level shows the
                // flexible-timings section, otherwise it is hidden, whatever the employee's own
                // IsFlexible value is.
                count = objEmployee.SelectFlexibleEmployeeDetails(Emp_OrgLevel_Id);
                if (count > 0)
                {
                    divFlexibleTimings.Visible = true;
                }
                else
                {
                    divFlexibleTimings.Visible = false;
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Photo"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Photo"]) != "")
                {
                    try
                    {
                        // Every .bmp file directly in the application's Masters folder is deleted
                        // first, including photos written for other employees, so this folder only
                        // ever keeps the most recently viewed photo.
                        DirectoryInfo objDirectoryInfo = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "Masters");
                        //delete old profile pictures
                        FileInfo[] filename = objDirectoryInfo.GetFiles("*.bmp");
                        string filenames;
                        foreach (FileInfo files in filename)
                        {
                            filenames = AppDomain.CurrentDomain.BaseDirectory + "Masters\\";
                            File.Delete(filenames + Convert.ToString(files));
                        }
                        Random random = new Random();
                        // The photo bytes are decoded into an image and saved as
                        // Employee_Photo_<id>.bmp next to this page; for Emp_Id 42 that is
                        // Employee_Photo_42.bmp.
                        string strPhotoname = "Employee_Photo_" + intEmpid + ".bmp";
                        byte[] blob = (byte[])(dsLoadEmployee.Tables[0].Rows[0]["Photo"]);
                        System.IO.MemoryStream stream = new MemoryStream(blob);
                        System.Drawing.Image objImage = System.Drawing.Image.FromStream(stream);
                        objImage.Save(Server.MapPath(strPhotoname));
                        objImage.Dispose();
                        // The random query value, for example "?rnd=0.7134", makes each view
                        // request a new URL so the browser does not show a cached older photo
                        // saved under the same file name.
                        img_Photo.ImageUrl = strPhotoname + "?rnd=" + random.NextDouble();
                        li_nophoto.Visible = true;
                    }
                    catch (Exception a)
                    {
                        // Any failure while deleting, decoding or saving, such as bytes that are
                        // not an image or a locked file, is shown as the full exception text and
                        // the photo stays as it is in the markup.
                        Message(a.ToString());
                    }
                }
                else
                {
                    // With no stored photo, the image and the li_nophoto item are hidden and the
                    // localized "photo not available" text is shown instead.
                    img_Photo.Visible = false;
                    li_nophoto.Visible = false;
                    lbl_Nophoto.Text = rm.GetString("Label_PhotoNotavailable", ci);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Personal_mailid"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Personal_mailid"]) != "")
                {
                    lbl_PEmailID.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Personal_mailid"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Passport_No"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Passport_No"]) != "")
                {
                    lbl_PassportNo.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Passport_No"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Passport_expirydate"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Passport_expirydate"]) != "")
                {
                    dt_dob_Passport = Convert.ToDateTime(dsLoadEmployee.Tables[0].Rows[0]["Passport_expirydate"]);
                    lbl_PExpiry.Text = dt_dob_Passport.ToString(Convert.ToString(Session["MDateFormat"]));
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Visa_No"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Visa_No"]) != "")
                {
                    lbl_VisaNo.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Visa_No"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Visa_expirydate"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Visa_expirydate"]) != "")
                {
                    dt_dob_Visa = Convert.ToDateTime(dsLoadEmployee.Tables[0].Rows[0]["Visa_expirydate"]);
                    lbl_VExpiry.Text = dt_dob_Visa.ToString(Convert.ToString(Session["MDateFormat"]));
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Vehicle_Type"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Vehicle_Type"]) != "")
                {
                    // The placeholder "-Select-" is shown as blank; the two known English values
                    // are replaced by their localized captions, and any other stored text is shown
                    // as it is.
                    if (Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Vehicle_Type"]) == "-Select-")
                    {
                        lbl_VehicleType.Text = "";
                    }
                    else
                    {
                        lbl_VehicleType.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Vehicle_Type"]);
                        //Localisation
                        if (lbl_VehicleType.Text == "Two Wheeler")
                        {
                            lbl_VehicleType.Text = rm.GetString("VehicleType_TwoWheeler", ci);
                        }
                        else if (lbl_VehicleType.Text == "Four Wheeler")
                        {
                            lbl_VehicleType.Text = rm.GetString("VehicleType_FourWheeler", ci);
                        }
                    }

                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Vehicle_No"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Vehicle_No"]) != "")
                {
                    lbl_VehicleNo.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Vehicle_No"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Anniversary_Date"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Anniversary_Date"]) != "")
                {
                    dt_Emp_Anniversary = Convert.ToDateTime(dsLoadEmployee.Tables[0].Rows[0]["Anniversary_Date"]);
                    lbl_AnnivDate.Text = dt_Emp_Anniversary.ToString(Convert.ToString(Session["MDateFormat"]));
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Entrance_Name"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Entrance_Name"]) != "")
                {
                    lbl_EntranceName_Value.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Entrance_Name"]);
                }
                //0 is not displayed in view page
                string SpouseValue = "0";
                if (dsLoadEmployee.Tables[0].Rows[0]["Spouse_No"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Spouse_No"]) != "")
                {
                    SpouseValue = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Spouse_No"]);
                }
                if (SpouseValue == "0")
                {
                    lbl_SpouseNo.Text = "";
                }
                else
                {
                    lbl_SpouseNo.Text = SpouseValue;
                }
                // Same rule as the spouse count: an absent value or the text "0" shows nothing.
                string ChildrenValue = "0";
                if (dsLoadEmployee.Tables[0].Rows[0]["Children_No"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Children_No"]) != "")
                {
                    ChildrenValue = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Children_No"]);
                }
                if (ChildrenValue == "0")
                {
                    lbl_Children.Text = "";
                }
                else
                {
                    lbl_Children.Text = ChildrenValue;
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Employee_Code_Id"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Employee_Code_Id"]) != "")
                {
                    lbl_EmpCodeID.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Employee_Code_Id"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["groupName"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["groupName"]) != "")
                {
                    lbl_UserGroup.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["groupName"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["TitleName"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["TitleName"]) != "")
                {
                    lbl_Designation.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["TitleName"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["EDesigEffectDate"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["EDesigEffectDate"]) != "")
                {
                    DateTime dt = Convert.ToDateTime(dsLoadEmployee.Tables[0].Rows[0]["EDesigEffectDate"]);
                    lblDesigEffectiveDateData.Text = dt.ToString(Convert.ToString(Session["MDateFormat"]));
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["DateOfJoining"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["DateOfJoining"]) != "")
                {
                    // The joining date reuses the date-of-birth variable; the value is only
                    // formatted into lbl_doj, so the earlier birth date label is not affected.
                    dt_Emp_dob = Convert.ToDateTime(dsLoadEmployee.Tables[0].Rows[0]["DateOfJoining"]);
                    lbl_doj.Text = dt_Emp_dob.ToString(Convert.ToString(Session["MDateFormat"]));
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Reporting"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Reporting"]) != "")
                {
                    lbl_ReportingTo.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Reporting"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["SancAuth"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["SancAuth"]) != "")
                {
                    lbl_LeavSancAuthority.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["SancAuth"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Bus"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Bus"]) != "")
                {
                    lbl_BusNo.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Bus"]);
                }
                // The experience is compared as text to "0.00", so an absent value or exactly
                // "0.00" shows blank, while a value that reads "0" or "0.0" is shown.
                string Experienceamt = "0.00";
                if (dsLoadEmployee.Tables[0].Rows[0]["Prev_Experience"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Prev_Experience"]) != "")
                {
                    Experienceamt = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Prev_Experience"]);
                }
                if (Experienceamt == "0.00")
                {
                    lbl_PrevExp.Text = "";
                }
                else
                {
                    lbl_PrevExp.Text = Experienceamt;
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["CategoryName"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["CategoryName"]) != string.Empty)
                {
                    lblEmpCategoryData.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["CategoryName"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["CategoryEffDate"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["CategoryEffDate"]) != "")
                {
                    DateTime dt = Convert.ToDateTime(dsLoadEmployee.Tables[0].Rows[0]["CategoryEffDate"]);
                    lblEmpCategoryEffDateData.Text = dt.ToString(Convert.ToString(Session["MDateFormat"]));
                }

                if (dsLoadEmployee.Tables[0].Rows[0]["TypeName"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["TypeName"]) != string.Empty)
                {
                    lblEmpTypeData.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["TypeName"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["TypeEffDate"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["TypeEffDate"]) != "")
                {
                    DateTime dt = Convert.ToDateTime(dsLoadEmployee.Tables[0].Rows[0]["TypeEffDate"]);
                    lblEmpTypeEffDateData.Text = dt.ToString(Convert.ToString(Session["MDateFormat"]));
                }
                // The salary uses the text "0" as its empty marker, so "0.00" would be shown while
                // "0" shows blank.
                string SalaryValue = "0";
                if (dsLoadEmployee.Tables[0].Rows[0]["Basic_Salary"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Basic_Salary"]) != "")
                {
                    SalaryValue = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Basic_Salary"]);
                }
                if (SalaryValue == "0")
                {
                    lbl_BasicSalary.Text = "";
                }
                else
                {
                    lbl_BasicSalary.Text = SalaryValue;
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["EPayEffectDate"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["EPayEffectDate"]) != string.Empty)
                {
                    DateTime dt = Convert.ToDateTime(dsLoadEmployee.Tables[0].Rows[0]["EPayEffectDate"]);
                    lblBasicSalEffectiveDateData.Text = dt.ToString(Convert.ToString(Session["MDateFormat"]));
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["UserName"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["UserName"]) != string.Empty)
                {
                    lbl_Username.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["UserName"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Qual_JoiningTime"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Qual_JoiningTime"]) != string.Empty)
                {
                    lbl_QualJoin.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Qual_JoiningTime"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Qual_Employment"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Qual_Employment"]) != string.Empty)
                {
                    lbl_QualEmployment.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Qual_Employment"]);
                }

                if (dsLoadEmployee.Tables[0].Rows[0]["OutDoorJob"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["OutDoorJob"]) != string.Empty)
                {
                    // Each bit flag becomes the localized Yes or No; the OT and comp-off flags are
                    // also kept in fields for the combined label at the end.
                    lbl_OutdoorEmp.Text = Convert.ToBoolean(dsLoadEmployee.Tables[0].Rows[0]["OutDoorJob"]) ? rm.GetString("ShiftSetting_Yes", ci) : rm.GetString("ShiftSetting_No", ci);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["OT_Eligible"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["OT_Eligible"]) != string.Empty)
                {
                    blOTeligible = Convert.ToBoolean(dsLoadEmployee.Tables[0].Rows[0]["OT_Eligible"]);
                    lbl_OTEligible.Text = blOTeligible ? rm.GetString("ShiftSetting_Yes", ci) : rm.GetString("ShiftSetting_No", ci);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["CompOff_Eligible"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["CompOff_Eligible"]) != string.Empty)
                {
                    blCOffeligible = Convert.ToBoolean(dsLoadEmployee.Tables[0].Rows[0]["CompOff_Eligible"]);
                    lbl_COffEligible.Text = blCOffeligible ? rm.GetString("ShiftSetting_Yes", ci) : rm.GetString("ShiftSetting_No", ci);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["ESI_Eligible"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["ESI_Eligible"]) != string.Empty)
                {
                    lbl_ESIeligible.Text = Convert.ToBoolean(dsLoadEmployee.Tables[0].Rows[0]["ESI_Eligible"]) ? rm.GetString("ShiftSetting_Yes", ci) : rm.GetString("ShiftSetting_No", ci);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["PF_Eligible"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["PF_Eligible"]) != string.Empty)
                {
                    lbl_PFeligibleData.Text = Convert.ToBoolean(dsLoadEmployee.Tables[0].Rows[0]["PF_Eligible"]) ? rm.GetString("ShiftSetting_Yes", ci) : rm.GetString("ShiftSetting_No", ci);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Report_Exclude"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Report_Exclude"]) != string.Empty)
                {
                    lbl_ExclReport.Text = Convert.ToBoolean(dsLoadEmployee.Tables[0].Rows[0]["Report_Exclude"]) ? rm.GetString("ShiftSetting_Yes", ci) : rm.GetString("ShiftSetting_No", ci);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["Employee_Status"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Employee_Status"]) != string.Empty)
                {
                    // The status flag chooses the Active or InActive caption, and an inactive
                    // employee with an InActiveDate also gets that date shown in the date format
                    // field.
                    blActiveness = Convert.ToBoolean(dsLoadEmployee.Tables[0].Rows[0]["Employee_Status"]);
                    lbl_EmpStatus.Text = blActiveness ? rm.GetString("rbtn_EmployeeMaster_Active", ci) : rm.GetString("rbtn_EmployeeMaster_InActive", ci);
                    if (!blActiveness && (dsLoadEmployee.Tables[0].Rows[0]["InActiveDate"]) != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["InActiveDate"]) != string.Empty)
                    {
                        lbl_EmpInActiveDate.Visible = true;
                        lbl_EmpInActiveDate.Text = Convert.ToDateTime(dsLoadEmployee.Tables[0].Rows[0]["InActiveDate"]).ToString(Convert.ToString(gstrDateFormat));
                    }
                }

                if (dsLoadEmployee.Tables[0].Rows[0]["Hostel"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Hostel"]) != string.Empty)
                {
                    lblHostelWorkerData.Text = Convert.ToBoolean(dsLoadEmployee.Tables[0].Rows[0]["Hostel"]) ? rm.GetString("ShiftSetting_Yes", ci) : rm.GetString("ShiftSetting_No", ci);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["SwipeCardNo"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["SwipeCardNo"]) != string.Empty)
                {
                    lbl_SwipecardNo.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["SwipeCardNo"]);
                }
                // Convert.ToString of a bit value gives "True" or "False", and DBNull gives an
                // empty string, so a null Isdeleted leaves all buttons as UserRights set them.
                if (Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Isdeleted"]) != "")
                {
                    // A soft-deleted record hides the Delete buttons; a live record hides the
                    // Restore buttons; the permanent-delete buttons are not touched here.
                    if (Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Isdeleted"]) == "True")
                    {
                        EnableDeleteControls(false);
                    }
                    else if (Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Isdeleted"]) == "False")
                    {
                        EnableRestoreControls(false);
                    }
                }

                // The five custom values are paired by position with the captions that
                // BindCustomizableFieldName set, so CustomField1 appears next to lblCustomField1.
                if (dsLoadEmployee.Tables[0].Rows[0]["CustomField1"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["CustomField1"]) != string.Empty)
                {
                    lblCustomField1Value.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["CustomField1"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["CustomField2"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["CustomField2"])!= string.Empty)
                {
                    lblCustomField2Value.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["CustomField2"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["CustomField3"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["CustomField3"]) != string.Empty)
                {
                    lblCustomField3Value.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["CustomField3"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["CustomField4"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["CustomField4"]) != string.Empty) 
                {
                    lblCustomField4Value.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["CustomField4"]);
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["CustomField5"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["CustomField5"]) != string.Empty)
                {
                    lblCustomField5Value.Text = Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["CustomField5"]);
                }
               
                //payroll details
                int Tax_Policy = 0;

                // A non-zero tax policy id is looked up with tag "P" and that id, and the name is
                // read from the first row, so the lookup is expected to return at least one row; 0
                // hides both the value and its caption, and a null column leaves both with their
                // default text.
                if (dsLoadEmployee.Tables[0].Rows[0]["Tax_Policy"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["Tax_Policy"]) != string.Empty)
                {
                    Tax_Policy = Convert.ToInt32(dsLoadEmployee.Tables[0].Rows[0]["Tax_Policy"]);
                    if (Tax_Policy != 0)
                    {
                        DataSet dsSelectTax = new DataSet();
                        Hashtable htpolicyid = new Hashtable();
                        htpolicyid.Add("@tag", "P");
                        htpolicyid.Add("@TaxPolicyID", Tax_Policy);
                        dsSelectTax = objPayrollData.InsertTaxPolicy(htpolicyid);
                        lbl_TxtTaxPolicy.Text = Convert.ToString(dsSelectTax.Tables[0].Rows[0]["TaxPolicyName"]);
                    }
                    else
                    {
                        lbl_TxtTaxPolicy.Visible = false;
                        lbl_TaxPolicy.Visible = false;
                    }
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["PF_Policy"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["PF_Policy"]) != string.Empty)
                {
                    int PFESI = 0;
                    PFESI = Convert.ToInt32(dsLoadEmployee.Tables[0].Rows[0]["PF_Policy"]);
                    if (PFESI != 0)
                    {
                        DataSet dsSelectPFESI = new DataSet();
                        Hashtable hsPFESIid = new Hashtable();
                        hsPFESIid.Add("@tag", "S");
                        hsPFESIid.Add("@PFPolicyid", PFESI);
                        // The PF/ESI lookup uses the same "S" tag as the list load in
                        // GetPFESIPolicy, plus "@PFPolicyid", and the name comes from the first
                        // row of the result.
                        dsSelectPFESI = objPayrollData.InsertPFESIPolicyDetails(hsPFESIid);
                        lbl_TxtPFESI.Text = Convert.ToString(dsSelectPFESI.Tables[0].Rows[0]["PFESI_PolicyName"]);
                    }
                    else
                    {
                        lbl_TxtPFESI.Visible = false;
                        lbl_PFESI.Visible = false;
                    }
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["CA"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["CA"]) != string.Empty)
                {
                    int CAPolicyID = 0;
                    CAPolicyID = Convert.ToInt32(dsLoadEmployee.Tables[0].Rows[0]["CA"]);
                    if (CAPolicyID != 0)
                    {
                        DataSet dsselectCA = new DataSet();
                        Hashtable htcaid = new Hashtable();
                        htcaid.Add("@tag", "S");
                        htcaid.Add("@CAPolicyid", CAPolicyID);
                        dsselectCA = objPayrollData.InsertandupdateConveyancePolicyDetails(htcaid);
                        // The column is asked for as "conPolicyName" while the list load uses
                        // "ConPolicyName"; DataRow lookup by name ignores case when there is no
                        // exact match, so both find the same column.
                        lbl_TxtCA.Text = Convert.ToString(dsselectCA.Tables[0].Rows[0]["conPolicyName"]);
                    }
                    else
                    {
                        lbl_TxtCA.Visible = false;
                        lbl_CA.Visible = false;
                    }
                }

                if (dsLoadEmployee.Tables[0].Rows[0]["HRA"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["HRA"]) != string.Empty)
                {
                    int hra = 0;
                    hra = Convert.ToInt32(dsLoadEmployee.Tables[0].Rows[0]["HRA"]);
                    // HRA 0 hides the row, 1 shows "HRA Metro", and any other value, for example
                    // 2, shows "HRA Non-Metro".
                    if (hra == 0)
                    {
                        lbl_hra.Visible = false;
                        lbl_TxtHra.Visible = false;
                    }
                    else if (hra == 1)
                    {
                        lbl_TxtHra.Text = "HRA Metro";
                    }
                    else
                    {
                        lbl_TxtHra.Text = "HRA Non-Metro";
                    }
                }
                if (dsLoadEmployee.Tables[0].Rows[0]["MedicalAlllowance"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["MedicalAlllowance"]) != string.Empty)
                {
                    int Med;
                    // The medical flag is read as a 16-bit integer, so any non-zero value shows
                    // "Yes"; the education allowance below follows the same rule but writes "NO"
                    // for zero.
                    Med = Convert.ToInt16(dsLoadEmployee.Tables[0].Rows[0]["MedicalAlllowance"]);
                    if (Med == 0)
                    {
                        lbl_TxtMedical.Text = "No";
                    }
                    else
                    {
                        lbl_TxtMedical.Text = "Yes";
                    }

                }
                if (dsLoadEmployee.Tables[0].Rows[0]["CEDAllowance"] != DBNull.Value && Convert.ToString(dsLoadEmployee.Tables[0].Rows[0]["CEDAllowance"]) != string.Empty)
                {
                    int Cea = 0;
                    Cea = Convert.ToInt16(dsLoadEmployee.Tables[0].Rows[0]["CEDAllowance"]);
                    if (Cea == 0)
                    {
                        lbl_TxtCEA.Text = "NO";
                    }
                    else
                    {
                        lbl_TxtCEA.Text = "Yes";
                    }

                }
            }
        }
        // Runs even when no employee row was found; both flags must be true, so for example OT
        // eligible but not comp-off eligible shows No.
        lbl_CompOffOT.Text = blCOffeligible && blOTeligible ? rm.GetString("ShiftSetting_Yes", ci) : rm.GetString("ShiftSetting_No", ci); //to view COffOT eligible
    }
    /// <summary>
    /// Sets the caption of every static label, tab button and action button from the resource file
    /// for the given culture; the ci parameter hides the field of the same name, so calls within
    /// use whatever culture the caller passes.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {

        lbl_EntranceName.Text = rm.GetString("lbl_Entrance", ci);
        // These captions are fixed English text and do not change with the session language,
        // unlike the resource-backed captions around them.
        lblHostelWorker.Text = "Blocking is required";
        lbl_AnniversaryDate.Text = rm.GetString("EmployeeMaster_AnniversaryDate", ci);
        lbl_BasicSalary1.Text = rm.GetString("EmployeeMaster_BasicSalary", ci);
        lbl_BloodGroup1.Text = rm.GetString("EmployeeMaster_BloodGroup", ci);
        lbl_CardNo.Text = rm.GetString("TerminalDataType_Card_No", ci);
        lbl_City.Text = rm.GetString("Masters_Generic_City", ci);
        lbl_ContactAddress.Text = rm.GetString("EmployeeMaster_ContactAddress", ci);
        lbl_Country1.Text = rm.GetString("Masters_Generic_Country", ci);
        lbl_DateofBirth.Text = rm.GetString("EmployeeMaster_DateOfBirth", ci);
        lbl_DateofBirthAsPerRec.Text = rm.GetString("EmployeeMaster_DateOfBirthAsPerRecord", ci);
        lbl_DateofJoining.Text = rm.GetString("EmployeeMaster_DateOfJoining", ci);
        lbl_Designation1.Text = rm.GetString("EmployeeMaster_Designation", ci);
        // The designation effective-date caption and the basic-salary effective-date caption use
        // one resource key, so both always show the same text.
        lblDesigEffectiveDate.Text = rm.GetString("EmployeeMaster_BasicSal_EffectiveDate", ci);
        lblBasicSalEffectiveDate.Text = rm.GetString("EmployeeMaster_BasicSal_EffectiveDate", ci);
        lbl_District1.Text = rm.GetString("EmployeeMaster_District", ci);
        lbl_EmailID1.Text = rm.GetString("EmployeeMaster_EmailId", ci);
        lbl_EmployeeFirstName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EmployeeID.Text = rm.GetString("email_EmployeeId", ci);
        lbl_EmployeeStatus.Text = rm.GetString("EmployeeMaster_EmployeeStatus", ci);
        lbl_FathersName.Text = rm.GetString("EmployeeMaster_FathersName", ci);
        lbl_Gender1.Text = rm.GetString("EmployeeMaster_Gender", ci);
        lbl_LastName.Text = rm.GetString("EmployeeMaster_LastName", ci);
        lbl_LeaveSanctioninguthority.Text = rm.GetString("EmployeeMaster_LeaveSanctioningAuthority", ci);
        lbl_Maritalstatus.Text = rm.GetString("EmployeeMaster_MaritalStatus", ci);
        lbl_MiddleName.Text = rm.GetString("EmployeeMaster_MiddleName", ci);
        lbl_MobileNumber.Text = rm.GetString("EmployeeMaster_MobileNumber", ci);
        lbl_MothersName.Text = rm.GetString("EmployeeMaster_MothersName", ci);
        lbl_Nationality1.Text = rm.GetString("EmployeeMaster_Nationality", ci);
        lbl_NoofChildren.Text = rm.GetString("EmployeeMaster_NoOfChildren", ci);
        lbl_NoofSpouse.Text = rm.GetString("EmployeeMaster_NoOfSpouse", ci);
        lbl_PassportexpiryDate.Text = rm.GetString("EmployeeMaster_PassportExpiryDate", ci);
        lbl_PassportNo1.Text = rm.GetString("EmployeeMaster_PassportNo", ci);
        lbl_PermanentAddress.Text = rm.GetString("EmployeeMaster_PermanentAddress", ci);
        lbl_PersonalMailID.Text = rm.GetString("EmployeeMaster_PersionalMailId", ci);
        lbl_PhoneNumber.Text = rm.GetString("EmployeeMaster_PhoneNumber", ci);
        lbl_PreviousExperience.Text = rm.GetString("EmployeeMaster_PreviousExperience", ci);
        lbl_QualifactionattheTimeofJoining.Text = rm.GetString("EmployeeMaster_QualifactionAtTheTimeOfJoining", ci);
        lbl_QualificationduringEmployment.Text = rm.GetString("EmployeeMaster_QualificationDuringEmployment", ci);

        lbl_Religion1.Text = rm.GetString("EmployeeMaster_Religion", ci);
        lbl_ReportingTo1.Text = rm.GetString("EmployeeMaster_ReportingTo", ci);
        lbl_State1.Text = rm.GetString("Masters_Generic_State", ci);
        lbl_Transportation.Text = rm.GetString("EmployeeMaster_Transportation", ci);
        lbl_UserGroup1.Text = rm.GetString("EmployeeMaster_UserGroup", ci);
        lbl_UserName1.Text = rm.GetString("EmployeeMaster_UserName_AD", ci);

        lbl_VehicleNumber.Text = rm.GetString("EmployeeMaster_VehicleNumber", ci);
        lbl_VehicleType1.Text = rm.GetString("EmployeeMaster_VehicleType", ci);
        lbl_VisaExpiryDate.Text = rm.GetString("EmployeeMaster_VisaExpiryDate", ci);
        lbl_VisaNO1.Text = rm.GetString("EmployeeMaster_VisaNo", ci);

        lbl_OrganizationLevel.Text = rm.GetString("UserGroups_OrganizationLevel", ci);
        lbl_OTEligible1.Text = rm.GetString("EmployeeMaster_OTEligible", ci);
        lbl_OTEligible.Text = rm.GetString("EmployeeMaster_OTEligible", ci);
        lbl_CompOffAndOT.Text = rm.GetString("lblOTCompOffApproval", ci);
        lbl_OutDoorEmployee.Text = rm.GetString("EmployeeMaster_OutDoorEmployee", ci);
        lbl_EligiblefoESI.Text = rm.GetString("chk_EmployeeMaster_EligibleForESI", ci);
        lbl_PFeligible.Text = rm.GetString("chk_EmployeeMaster_EligibleForPF", ci);
        lbl_CompensationOffEligible.Text = rm.GetString("chk_EmployeeMaster_CompensationOffEligible", ci);
        lbl_ExcludefromReports.Text = rm.GetString("chk_EmployeeMaster_ExcludeFromReports", ci);

        lbl_HeaderEmployeeMaster.Text = rm.GetString("Masters_Employee_EmployeeMaster", ci);
        lblEmployeeMaster.Text = rm.GetString("Masters_Employee_EmployeeMaster", ci);
        lblEmployeeMaster1.Text = rm.GetString("Masters_Employee_EmployeeMaster", ci);
        lblEmployeeMaster2.Text = rm.GetString("Masters_Employee_EmployeeMaster", ci);
        lblFlexibleTimings.Text = rm.GetString("FlexibleTimings", ci);

        btn_Cancel.Text = rm.GetString("btn_Cancel", ci);
        btn_Modify.Text = rm.GetString("btn_Modify", ci);
        // Each panel has its own Cancel, Modify and Delete buttons; the Delete and the later
        // restore and permanent-delete captions start with two &nbsp; entities so the words sit
        // away from whatever comes before them.
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);

        btn_Cancel1.Text = rm.GetString("btn_Cancel", ci);
        btn_Modify1.Text = rm.GetString("btn_Modify", ci);
        btn_Delete1.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);

        btn_Cancel2.Text = rm.GetString("btn_Cancel", ci);
        btn_Modify2.Text = rm.GetString("btn_Modify", ci);
        btn_Delete2.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);

        btn_Cancel3.Text = rm.GetString("btn_Cancel", ci);
        btn_Modify3.Text = rm.GetString("btn_Modify", ci);
        btn_Delete3.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);

        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_PermanentDelete", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);

        btn_PermanentDeleteLP.Text = "&nbsp;&nbsp;" + rm.GetString("btn_PermanentDelete", ci);
        btn_RestoreLP.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);

        btn_PermanentDeleteOf.Text = "&nbsp;&nbsp;" + rm.GetString("btn_PermanentDelete", ci);
        btn_RestoreOf.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);

        btn_PermanentDeleteP.Text = "&nbsp;&nbsp;" + rm.GetString("btn_PermanentDelete", ci);
        btn_RestoreP.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);

        lblEmpCategory.Text = rm.GetString("lblEmpCategory", ci);
        lblEmpType.Text = rm.GetString("lblEmpType", ci);
        lblEmpCategoryEffDate.Text = rm.GetString("EmployeeMaster_BasicSal_EffectiveDate", ci);
        lblEmpTypeEffDate.Text = rm.GetString("EmployeeMaster_BasicSal_EffectiveDate", ci);
        // The tab strip is repeated once per panel: in each group one button ends in "_main" for
        // the panel being shown and the others end in "_blur", and all four groups share the same
        // four captions.
        btn_Personal_main.Text = rm.GetString("Employee_personal", ci);
        btn_Official_blur.Text = rm.GetString("Employee_official", ci);
        btn_LeavePolicy_blur.Text = rm.GetString("Employee_LeavePolicy", ci);
        btn_Others_blur.Text = rm.GetString("Employee_Others", ci);

        btn_Personal_blur.Text = rm.GetString("Employee_personal", ci);
        btn_Official_main.Text = rm.GetString("Employee_official", ci);
        btn_LeavePolicy_blur1.Text = rm.GetString("Employee_LeavePolicy", ci);
        btn_Others_blur1.Text = rm.GetString("Employee_Others", ci);

        btn_Personal_blur1.Text = rm.GetString("Employee_personal", ci);
        btn_Official_blur1.Text = rm.GetString("Employee_official", ci);
        btn_LeavePolicy_main.Text = rm.GetString("Employee_LeavePolicy", ci);
        btn_Others_blur2.Text = rm.GetString("Employee_Others", ci);

        btn_Personal_blur2.Text = rm.GetString("Employee_personal", ci);
        btn_Official_blur2.Text = rm.GetString("Employee_official", ci);
        btn_LeavePolicy_blur2.Text = rm.GetString("Employee_LeavePolicy", ci);
        btn_Others_main.Text = rm.GetString("Employee_Others", ci);
        lbl_Personal.Text = rm.GetString("Employee_personal", ci);
        lbl_Others.Text = rm.GetString("Employee_Others", ci);
        lbl_Official.Text = rm.GetString("Employee_official", ci);
        lbl_LeavePolicy.Text = rm.GetString("Employee_LeavePolicy", ci);

        lblIsActiveDate.Text = rm.GetString("lbl_InActiveDate", ci);
        lblMobileClock.Text = rm.GetString("lblMobileClock", ci);
        lblSMSEnableDisable.Text = rm.GetString("lblSMSEnableDisable", ci);

        // Payroll captions are fixed English strings, matching the fixed English values ("HRA
        // Metro", "Yes", "No") that GetEmpDetailsbyID writes into these rows.
        lbl_hra.Text = "HRA Allowance";
        lbl_CA.Text = "Conveyance Allowance";
        lbl_PFESI.Text = "PFESI Policy";
        lbl_TaxPolicy.Text = "Tax Policy";
        lbl_Medical.Text = "Medical Allowance";
        lbl_CEA.Text = "Children Education Allowance";
    }

    #region Method LoadCss
    /// <summary>
    /// Chooses left-to-right or right-to-left stylesheets from the session language; it replaces
    /// the rm field with a new manager for the same base name, and its own ci hides the field.
    /// </summary>
    private void loadcss()
    {
        //code to  apply css for masters from language resource
        string pagename = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(pagename, System.Reflection.Assembly.Load("App_GlobalResources"));
        CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        // The page's dir attribute comes from the "Direction" resource, so each language file
        // decides the text direction of the whole page.
        htmlEmployee.Attributes.Add("dir", rm.GetString("Direction", ci));
        // Only the exact base name "Resources.Resource_AR" selects the -rtl stylesheet variants;
        // every other language gets the standard files, and fonts.css is the same in both
        // branches.
        if (pagename == "Resources.Resource_AR")
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            stylebuild.Href = "../bootstrap/font-awesome/css/build-rtl.css";
            stylejvectormap.Href = "../plugins/jvectormap/jquery-jvectormap-1.2.2-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            styleallskins.Href = "../dist/css/_all-skins.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styledatepicker3.Href = "../plugins/datepicker/datepicker3-rtl.css";
            styledaterangepicker.Href = "../plugins/daterangepicker/daterangepicker-bs3-rtl.css";
            styleProgressBar.Href = "../css/ProgressBar-rtl.css";
        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            stylebuild.Href = "../bootstrap/font-awesome/css/build.css";
            stylejvectormap.Href = "../plugins/jvectormap/jquery-jvectormap-1.2.2.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            styleallskins.Href = "../dist/css/_all-skins.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styledatepicker3.Href = "../plugins/datepicker/datepicker3.css";
            styledaterangepicker.Href = "../plugins/daterangepicker/daterangepicker-bs3.css";
            styleProgressBar.Href = "../css/ProgressBar.css";
        }
    }
    #endregion
    //---------------------User Rights----------------------
    private void UserRights()
    {
        // this funtion read the data from database and assign to a view state data set
        if (ViewState["vw_ds_Checkuser"] == null)
        {
            // Rights are read once per page lifetime for menu id 18 and the session's user group,
            // then kept in ViewState; a missing userGroup_Id converts to 0.
            ds_Checkuser = objCheckUser.checkRights(18, Convert.ToInt32(Session["userGroup_Id"]), "");
            ViewState["vw_ds_Checkuser"] = ds_Checkuser;
        }
        else
        {
            ds_Checkuser = (DataSet)ViewState["vw_ds_Checkuser"];
        }

        // No rights row at all sends the user to MasterLandingPage.aspx; Response.Redirect ends
        // the response, so the rest of Page_Load does not run.
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // The view privilege must be exactly 1; a null or any other value sends the user back
            // to the employee list before any employee data is loaded.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                Response.Redirect("TA_UI_Master_Employee.aspx");
            }
            // Modify and delete privileges only control button visibility; a null value counts as
            // no privilege.
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                EnableModifyControls(true);
            }
            else
            {
                EnableModifyControls(false);
            }
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                EnableDeleteControls(true);
            }
            else
            {
                EnableDeleteControls(false);
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    //This function is to disable or enable delete button
    private void EnableDeleteControls(bool isEnable)
    {
        // Controls only the four ordinary Delete buttons; permanent delete has separate visibility
        // rules in Page_Load.
        btn_Delete.Visible = btn_Delete1.Visible = btn_Delete2.Visible = btn_Delete3.Visible = isEnable;
    }
    //This function is to disable or enable modify button
    private void EnableModifyControls(bool isEnable)
    {
        btn_Modify.Visible = btn_Modify1.Visible = btn_Modify2.Visible = btn_Modify3.Visible = isEnable;
    }
    /// <summary>
    /// Shows or hides the four Restore buttons; GetEmpDetailsbyID hides them for live records, and
    /// Page_Load hides them for every group except SuperAdmin.
    /// </summary>
    private void EnableRestoreControls(bool isEnable)
    {
        btn_Restore.Visible = btn_RestoreLP.Visible = btn_RestoreOf.Visible = btn_RestoreP.Visible = isEnable;
    }
    //--------------------Event Handlers----------------
    //modify
    protected void btn_Modify_Click(object sender, EventArgs e)
    {
        // The random Rn value makes each modify URL different; the employee id and the hidden
        // hidPage value are passed on in the query string.
        Random r = new Random();
        Response.Redirect("TA_UI_Master_EmployeeModify.aspx?Rn=" + r.NextDouble() + "&Emp_Id=" + intEmpid + "&curPage=" + Convert.ToString(hidPage.Value));
    }
    //delete
    protected void btn_Delete_Click(object sender,EventArgs e)
    {
        // The usage count is checked again at click time, because Page_Load only disabled the
        // buttons on the first request and the data may have changed since.
        int count = objEmployee.CountEmployee(intEmpid);
        if (count == 0)
        {
            // A count of 0 marks the record with "TemporaryDelete", recording EmployeeID as the
            // acting user; a missing ApplnMode session value converts to false.
            objEmployee.delete_Employees(Convert.ToString(intEmpid), "TemporaryDelete", EmployeeID, Convert.ToBoolean(Session["ApplnMode"]));
            Session["ModeToDisplay"] = null;
            
            // The success message is shown and the browser is sent to the employee list;
            // ModeToDisplay is cleared first so the list page does not get the view page's mode.
            base.MessageWithRedirect(rm.GetString("Alert_Employeedeletedsuccessfully", ci), "TA_UI_Master_Employee.aspx");
        }
        else
        {
            base.Message(rm.GetString("Master_Employee_Cannot_Delete", ci));
            // On refusal the detail panel is shown again through div_show so the user stays on the
            // same tab after the postback.
            Page.RegisterStartupScript("divshow", "<script>div_show();</script>");
        }
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        // Clears the cached employee data in the session before returning to the list.
        Session["EmployeeData"] = null;
        Response.Redirect("TA_UI_Master_Employee.aspx");
    }

    
    protected void btn_Restore_Click(object sender, EventArgs e)
    {

        // The employee code is read from the label filled when the page first loaded, and it
        // travels through view state on postback.
        string Emp_Code = lbl_EmpCodeID.Text;
        int EmpCodeIdCheckUpdate = 0;
        // A positive result means another employee already uses this code, so restoring would
        // create a duplicate; the refusal reuses the "cannot delete" message.
        EmpCodeIdCheckUpdate = objEmployee.CheckDuplicateEmployeeCodeupdate(Emp_Code, intEmpid, Convert.ToBoolean(Session["ApplnMode"]));
        if (EmpCodeIdCheckUpdate > 0)
        {
            base.Message(rm.GetString("Master_Employee_Cannot_Delete", ci));
        }
        else
        {
            // Restore uses the same delete_Employees call with mode "Restore", then clears
            // ModeToDisplay and redirects to the list with a success message.
            objEmployee.delete_Employees(Convert.ToString(intEmpid), "Restore", EmployeeID, Convert.ToBoolean(Session["ApplnMode"]));
            Session["ModeToDisplay"] = null;
            base.MessageWithRedirect(rm.GetString("Alert_Employeerestoredsuccessfully", ci), "TA_UI_Master_Employee.aspx");
        }
        
    }
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        // Permanent delete is refused while the employee is still referenced; a count of 0 calls
        // delete_Employees with mode "PermanentDelete".
        int count = objEmployee.CountEmployee(intEmpid);
        if (count > 0)
        {
           base.Message(rm.GetString("Master_Employee_Cannot_Delete", ci));
        }
        else
        {
            objEmployee.delete_Employees(Convert.ToString(intEmpid), "PermanentDelete", EmployeeID, Convert.ToBoolean(Session["ApplnMode"]));

            Session["ModeToDisplay"] = null;
            base.MessageWithRedirect(rm.GetString("Alert_Employeedeletedsuccessfully", ci), "TA_UI_Master_Employee.aspx");
        }
    }

}
