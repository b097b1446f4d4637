/*
 * Lets a user encash leave days. Page_Load first builds the ResourceManager, localizes the labels
 * and sends the alert texts to client script. On the first load it shows either an admin panel or
 * the logged-in employee's own name, code and leave types. Choosing a leave type loads the
 * remaining balance into a textbox and a hidden field. btn_Save_Click checks the requested days
 * against that hidden value and then against a fresh server balance from GetRemainingDays. Only
 * then does it update the year closure, insert the encashment record and redirect back to the list
 * page. The Session values EmpAutoId, UserGroupName and HasSpecialRights decide whose balance is
 * used.
 */
using System;
using System.Data;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BusinessAccessLayer;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Data.SqlClient;

public partial class Transactions_TA_UI_Transaction_Enchasement : Base.BasePage
{
    DataSet ds_LeaveType = new DataSet();
    DataSet ds_RemainigNoLeaves = new DataSet();
    DataSet ds_EmployeeGroupName = new DataSet();
    DataSet ds_EmployeeDetails = new DataSet();
    LeaveApplicationEventData obj = new LeaveApplicationEventData();
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    EncashmentEventData ObjEncashmentEventData = new EncashmentEventData();
    cls_Common  objClassCommon = new cls_Common();
    private ResourceManager rm;
    /// <summary>
    /// Shared scratch value. FillLeaveType and each handler recompute it before use, so its value
    /// does not carry over between requests.
    /// </summary>
    private string EmpId;
    private CultureInfo ci;
    /// <summary>
    /// Set only in Page_Load on the first load, before FillLeaveType runs. On a postback it stays
    /// 0.
    /// </summary>
    private int employeeId;
    private int LeaveTypeId;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string resourceVariable = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name comes from the active-language Session value, and the resources
        // are loaded from the App_GlobalResources assembly.
        rm = new ResourceManager(resourceVariable, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        //************** To Load SiteMap ************
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);


        // Runs after rm and ci are set, because LoadStrings reads both.
        LoadStrings(ci);
        string script;
        script = "";
        // The SetAlertMessages arguments are positional. Reordering these lines changes which
        // localized message the script gets for each check.
        script += "<script language='javascript'>";
        script +="MaxLengthh('"+ rm.GetString("Alert_MaximumLengthis", ci) + "');";
        script += "SetAlertMessages('" + rm.GetString("Alert_LeaveType", ci) + "','";
        script += rm.GetString("Alert_RemainingNoOfdaysShouldNotBeEmptyZero", ci) + "','";
        script += rm.GetString("Alert_DayEmpty", ci) + "','";
        script += rm.GetString("Alert_ReasonShouldNotbeEmpty", ci) + "','";
        script += rm.GetString("Alert_NumberOfDaysAppliedShouldbegreaterthanRemainingnumberofDays", ci) + "','";
        script += rm.GetString("Alert_Are_you_sure_to_Save", ci) + "','";
        script += rm.GetString("Alert_NumberOfDaysAppliedShouldbefractionof5", ci) + "','";
        script += rm.GetString("Alert_Norecordsfound", ci) + "','";
        script += rm.GetString("Alert_Errorinretrivingdetails", ci) + "','";
        script += rm.GetString("lblSelectEmployee", ci) + "','";
        script += rm.GetString("Select", ci) + "');";
        script += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", script);

        // Panel choice and data binding happen only on the first load. On postbacks the control
        // state carries them forward.
        if (!Page.IsPostBack)
        {
            objClassCommon.menu("LeaveTransaction", "76");
            ds_EmployeeGroupName = new DataSet();
            ds_EmployeeGroupName = obj.GetEmployeeGroupName(Convert.ToInt32(Session["EmpAutoId"]));
            employeeId = Convert.ToInt32(Session["EmpAutoId"]);
            if (ds_EmployeeGroupName.Tables[0].Rows.Count > 0)
            {
                // The SuperAdmin group, or a HasSpecialRights value of the text "True", gets the
                // admin panel, and no leave types are bound here. This check reads GroupName from
                // the dataset, while the handlers below read Session UserGroupName.
                if (ds_EmployeeGroupName.Tables[0].Rows[0]["GroupName"].ToString() == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
                {

                    divEmployees.Visible = false;
                    divAdmin.Visible = true;
                    PlaceHolder1.Visible = true;
                }
                else
                {
                    divEmployees.Visible = true;
                    PlaceHolder1.Controls.Clear();
                    divAdmin.Visible = false;
                    // Name, code and leave types are filled only when a detail row exists for the
                    // logged-in employee.
                    ds_EmployeeDetails = objEmployeeEventData.Select_EmployeeDetailsNewbyId(Convert.ToInt32(Session["EmpAutoId"]));
                    if (ds_EmployeeDetails.Tables[0].Rows.Count > 0)
                    {
                        lbl_EmpName.Text = ds_EmployeeDetails.Tables[0].Rows[0]["Employee_FirstName"].ToString();
                        lbl_EmpCode.Text = ds_EmployeeDetails.Tables[0].Rows[0]["Employee_code_Id"].ToString();
                        FillLeaveType();
                        // In this branch the hidden employee id is set only when a detail row was
                        // found.
                        hdnEmployeeId.Value = Session["EmpAutoId"].ToString();
                    }
                }
            }
            else
            {
                // With no group row at all, the user is treated like a regular employee.
                divEmployees.Visible = true;
                PlaceHolder1.Controls.Clear();
                divAdmin.Visible = false;
                ds_EmployeeDetails = objEmployeeEventData.Select_EmployeeDetailsNewbyId(Convert.ToInt32(Session["EmpAutoId"]));
                if (ds_EmployeeDetails.Tables[0].Rows.Count > 0)
                {
                    lbl_EmpName.Text = ds_EmployeeDetails.Tables[0].Rows[0]["Employee_FirstName"].ToString();
                    lbl_EmpCode.Text = ds_EmployeeDetails.Tables[0].Rows[0]["Employee_code_Id"].ToString();
                    FillLeaveType();

                }

                // Here the hidden employee id is set even when no detail row was found.
                hdnEmployeeId.Value = Session["EmpAutoId"].ToString();
            }
        }
    }
    private void FillLeaveType()
    {
        try
        {

            // Uses employeeId, so it reflects Session EmpAutoId only when called from Page_Load on
            // the first load.
            EmpId = Convert.ToString(employeeId);
            ds_LeaveType = obj.SelectLeavetypeByEncashment(EmpId);
            ddl_Leavetype.DataTextField = "LeaveType";
            // Each item's value is the LeaveType_Id, which the save handler later converts with
            // Convert.ToInt16.
            ddl_Leavetype.DataValueField = "LeaveType_Id";
            ddl_Leavetype.DataSource = ds_LeaveType;
            ddl_Leavetype.DataBind();

            foreach (ListItem item in ddl_Leavetype.Items)
            {
                // The title attribute repeats the item text as a tooltip, so long leave-type names
                // stay readable.
                item.Attributes.Add("title", item.Text);
            }

        }
        catch
        {
        }
    }
    protected void ddl_Leavetype_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // Admins use the employee picked into hdnEmployeeId. Everyone else uses their own
            // EmpAutoId.
            EmpId = Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True" ? hdnEmployeeId.Value : Convert.ToString(Session["EmpAutoId"]);
        
            // "-Select-" is the placeholder value. Choosing it resets the balance to 0 instead of
            // querying.
            if (ddl_Leavetype.SelectedValue != "-Select-")
            {
                ds_RemainigNoLeaves = obj.GetRemainingNumberOfLeave(EmpId, Convert.ToInt16(ddl_Leavetype.SelectedValue));
                if (ds_RemainigNoLeaves.Tables[0].Rows.Count > 0)
                {
                    // The first cell of the first row is the remaining balance. The hidden copy is
                    // the value btn_Save_Click reads.
                    txt_RemainingNoOfDays.Text = ds_RemainigNoLeaves.Tables[0].Rows[0][0].ToString();
                    hdnRemainingNoOfDays.Value = ds_RemainigNoLeaves.Tables[0].Rows[0][0].ToString();  
                }
            }
            else
            {
                txt_RemainingNoOfDays.Text = "0";
                hdnRemainingNoOfDays.Value = "0";
            }
        }
        catch
        {
        }
    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        try
        {
            // An empty or non-numeric value throws here, and the outer catch ends the handler with
            // no message.
            double DaysAvailable = Convert.ToDouble(hdnRemainingNoOfDays.Value);
            double DaysApplied = Convert.ToDouble(txt_Numberofdays.Text);

           
            // Checks against the page-held balance first. Example: 5 available and 6 applied shows
            // the alert and stops.
            if (DaysApplied > DaysAvailable)
            {
              
                System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_NumberofDaysappliedshouldlesserthanremainingleaves", ci) + "');", true);
               
                return;
            }
            // Zero or negative day counts are rejected after the upper-bound check.
            if (DaysApplied <= 0)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_NumberofDaysappliedshouldbegreaterthanzero", ci) + "');", true);
                return;
            }
           
            // Only SuperAdmin and special rights pick the employee (divAdmin); others encash their own leave.
            EmpId = Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True" ? hdnEmployeeId.Value : Convert.ToString(Session["EmpAutoId"]);

            // The leave type comes from hdnLeaveTypeId, not from the dropdown. An empty value
            // shows the leave-type alert.
            if(hdnLeaveTypeId.Value == "")
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_LeaveType", ci) + "');", true);
                return;
            }
            LeaveTypeId = Convert.ToInt16(hdnLeaveTypeId.Value);
            // Re-reads the balance from the server. GetRemainingDays returns 0 when no row exists,
            // so any positive request then fails this check.
            if (DaysApplied > GetRemainingDays(EmpId, LeaveTypeId))
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_NumberofDaysappliedshouldlesserthanremainingleaves", ci) + "');", true);
                return;
            }
            try
            {


                // The year-closure update runs before the encashment insert. Both re-parse
                // txt_Numberofdays.
                obj.updateYearclosureEncashment(EmpId, Convert.ToDouble(txt_Numberofdays.Text), LeaveTypeId);
                ObjEncashmentEventData.InsertEncashmentDetails(Convert.ToInt32(EmpId), LeaveTypeId, Convert.ToDouble(txt_Numberofdays.Text),txtReason.Text);


            }
            catch (Exception ex)
            {
                // If either call throws, the exception text is written to the response, and the
                // clearing and success alert below still run.
                Response.Write(ex.ToString());
            }

            //++++++++++++++++To Clear previous Entries+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
            lbl_EmpCode.Text = "";
            lbl_EmpName.Text = "";
            txt_RemainingNoOfDays.Text = "";
            hdnRemainingNoOfDays.Value = "";
            txt_Numberofdays.Text = "";
            //+++++To Redirect Page after Msg+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
            string r_script = "";
            r_script += "<script language='javascript'>";
            r_script += "alert('" + rm.GetString("Msg_Encashmentsavedsuccessfully", ci) + "');";
            // location.replace loads the encashment list without adding a history entry, after the
            // success alert is dismissed.
            r_script += "location.replace('TA_UI_Transaction_Encashment.aspx');";
            r_script += "</script>";
            // addScriptTags is false because r_script already wraps itself in script tags. It
            // shares the "Alert" key with the error alerts above.
            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", r_script, false);

    }
        catch 
        {
        }
    }
    private double GetRemainingDays(string empId, int leaveTypeId)
    {
        DataSet dsRemaining = obj.GetRemainingNumberOfLeave(empId, Convert.ToInt16(leaveTypeId));
        // A null result, no table or no rows all count as a zero balance.
        if (dsRemaining != null && dsRemaining.Tables.Count > 0 && dsRemaining.Tables[0].Rows.Count > 0)
        {
            // Takes the first cell of the first row, the same cell the leave-type handler shows.
            return Convert.ToDouble(dsRemaining.Tables[0].Rows[0][0]);
        }
        return 0;
    }
    protected void btn_Back_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Transaction_Encashment.aspx");
    }
    #region LoadStrings
    void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("UserGroups_Encashment", ci);
        
        lbl_Code.Text = rm.GetString("Ecashmnent_Empcode", ci);
        lbl_LeaveType.Text = rm.GetString("lbl_leavetype", ci);
        lbl_Name.Text = rm.GetString("email_EmployeeName", ci);
        lbl_Nodays.Text = rm.GetString("Encashment_Remainingdays", ci);
        lbl_Numberofdaysapp.Text = rm.GetString("Encashment_Nodaysapplied", ci);
        
        lbl_EmployeeNames.Text =rm.GetString("email_EmployeeName", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Encashment_Nodaysapplied", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lbl_Reason.Text = rm.GetString("email_Reason", ci);
        // The leading non-breaking space pads the caption inside the button.
        btn_Save.Text = "&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Back.Text = "&nbsp;" + rm.GetString("btn_Back", ci);
        btnSearch.Text = "&nbsp;" + rm.GetString("btn_Search", ci);

        RangeValidator1.ErrorMessage = rm.GetString("Alert_NumberofDaysshouldbetween1and365", ci);
        // Relies on ddlEmployeeNames already holding at least one item, whose text becomes the
        // localized "Select".
        ddlEmployeeNames.Items[0].Text = rm.GetString("Select", ci);
        lblLoading.Text = rm.GetString("ProgressBarText", ci);
    }
    #endregion LoadStrings
}
