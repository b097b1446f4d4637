/*
 * Edits the number of days and reason on an existing leave encashment record. Every request reads
 * the employee, leave type, day count and encashment id from the query string, then sets the
 * editable ceiling to the remaining leave balance plus this record's own days. The first load
 * fills the form from those values. Saving checks the new day count against that ceiling and zero,
 * and adjusts the year-closure leave balance by the difference from the stored days. It then
 * updates the encashment record and returns to the encashment list page.
 */
using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Reflection;
using Microsoft.Security.Application;
using System.Resources;
using System.Threading;
using System.Globalization;
using Encashment;

public partial class Transactions_TA_UI_Transaction_EncashmentModify : Base.BasePage
{
    /// <summary>
    /// Page fields are rebuilt on every request, so btn_Save_Click relies on Page_Load having
    /// filled them first in the same postback.
    /// </summary>
    private double dNumberOfDays;
    private double dRemainingLeaves;
    private int intEmpId;
    private int intEncashmentId;
    private int intLeaveTypeId;
    private int MonthType;
    private string strEmployeeCodeId;
    private string strEmployeeName;
    private string strLeaveTypeName;


    private ResourceManager rm;
    private DataSet ds_RemainigNoLeaves = new DataSet();
    private LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    private EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    private EncashmentEventData ObjEncashmentEventData = new EncashmentEventData();
    private CultureInfo ci;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string strLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language value is used as the resource base name, looked up in the
        // App_GlobalResources assembly.
        rm = new ResourceManager(strLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);
        string alert = "";
        alert += "<script language='javascript'>";
        // Passes localized messages to the client-side functions MaxLengthh and SetAlertMessages
        // as quoted string arguments, in the order those functions take them.
        alert = alert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        alert += "SetAlertMessages('" + rm.GetString("Alert_DayEmpty", ci) + "'," +
                              "'" + rm.GetString("Alert_ReasonShouldNotbeEmpty", ci) + "'," +
                              "'" + rm.GetString("Alert_NumberOfDaysAppliedShouldbelesserthanRemainingnumberofDays", ci) + "'," +
                              "'" + rm.GetString("Alert_Are_you_sure_to_Save", ci) + "'," +
                              "'" + rm.GetString("Alert_NumberOfDaysenteredisnotvalid", ci) + "');";
        alert += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", alert);

        // With no employee or leave type, the method returns early and dRemainingLeaves stays 0,
        // so any positive entry is later rejected as too large.
        if (Request.QueryString["EmployeeId"].ToString() == "" || Request.QueryString["LeaveTypeId"].ToString() == "" || Request.QueryString["LeaveTypeId"].ToString() == "-Select-")
        {
            lbl_Error.Text = "";
            return;
        }
        intEmpId = Convert.ToInt32(Request.QueryString["EmployeeId"]);
        intLeaveTypeId = Convert.ToInt32(Request.QueryString["LeaveTypeId"]);
        strLeaveTypeName = Request.QueryString["LeaveTypeName"];
        strEmployeeCodeId = Request.QueryString["EmployeeCodeId"];
        strEmployeeName = Request.QueryString["EmployeeName"];
        dNumberOfDays = Convert.ToDouble(Request.QueryString["NoOfDays"]);
        intEncashmentId = Convert.ToInt32(Request.QueryString["EncashmentId"]);

        dRemainingLeaves = 0;
        ds_RemainigNoLeaves = objLeaveApplicationEventData.GetRemainingNumberOfLeave(Convert.ToString(intEmpId), intLeaveTypeId);
        if (ds_RemainigNoLeaves.Tables[0].Rows.Count > 0)
        {
            // The record's current days are added back because they were already deducted from the
            // balance, e.g. remaining 4 plus record 3 gives a ceiling of 7.
            dRemainingLeaves = Convert.ToDouble(ds_RemainigNoLeaves.Tables[0].Rows[0]["RemainingNoOfLeaves"]) + dNumberOfDays;
        }

        // Controls are filled only on first load so a postback keeps the user's edits; the hidden
        // fields carry the ceiling and original days to client script.
        if (!IsPostBack)
        {
            lbl_EmpCode.Text = HttpUtility.HtmlEncode(strEmployeeCodeId);
            lbl_EmpName.Text = HttpUtility.HtmlEncode(strEmployeeName);
            lblLeaveTypeData.Text = HttpUtility.HtmlEncode(strLeaveTypeName);
            lblRemainingNoOfDaysData.Text = dRemainingLeaves.ToString();
            hdnRemainingNoOfDays.Value = dRemainingLeaves.ToString();
            txt_Numberofdays.Text = dNumberOfDays.ToString();
            hdnNumberOfDays.Value = dNumberOfDays.ToString();
            txtReason.Text = Request.QueryString["Reason"];
        }
    }

    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("UserGroups_Encashment", ci);

        lbl_Code.Text = rm.GetString("Ecashmnent_Empcode", ci);
        lbl_LeaveType.Text = rm.GetString("lbl_leavetype", ci);
        lbl_Name.Text = rm.GetString("email_EmployeeName", ci);
        lbl_Nodays.Text = rm.GetString("Encashment_Remainingdays", ci);
        lbl_Numberofdaysapp.Text = rm.GetString("Encashment_Nodaysapplied", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Encashment_Nodaysapplied", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lbl_Reason.Text = rm.GetString("email_Reason", ci);

        // The non-breaking spaces pad the button caption.
        btn_Save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Back.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
    }



    protected void btn_Save_Click(object sender, EventArgs e)
    {
        try
        {
            double re = dRemainingLeaves;
            double ne = Convert.ToDouble(txt_Numberofdays.Text);
            if (ne > re)
            {
                Message(rm.GetString("Alert_NumberofDaysappliedshouldlesserthanremainingleaves", ci));
                return;
            }
            else if (ne <= 0)
            {
                Message(rm.GetString("Msg_NumberofDaysappliedshouldbegreaterthanzero", ci));
                return;
            }

            double num = 0;
            // Reads the stored day count from the first row of the record; the balance is then
            // moved only by the change, e.g. stored 3, new 5 gives 2, and new 2 gives -1.
            double prev = Convert.ToDouble(ObjEncashmentEventData.SelectEncashmentDays(intEncashmentId).Tables[0].Rows[0]["NumberOfDays"]);
            // Both unequal branches compute ne - prev, and equal values give 0, so num is always
            // the signed difference.
            if (prev > ne || prev < ne)
            {
            num = ne - prev;
            }
            else if (prev == ne)
            {
                num = 0;
            }

            try
            {
                // The leave balance is adjusted before the encashment record is rewritten; if
                // either call throws, the HTML-encoded error is shown and no success script runs.
                objLeaveApplicationEventData.updateYearclosureEncashment(intEmpId.ToString(), num, intLeaveTypeId);
                ObjEncashmentEventData.UpdateEncashmentDetails(intEncashmentId, ne, txtReason.Text);
            }
            catch (Exception ex)
            {
                lbl_Error.Text = HttpUtility.HtmlEncode(ex.Message);
                return;
            }


            // Clears the visible fields before the success script navigates away.
            lbl_EmpCode.Text = "";
            lbl_EmpName.Text = "";
            hdnRemainingNoOfDays.Value = "";
            txt_Numberofdays.Text = "";
            string fin = "";
            fin += "<script language='javascript'>";
            fin = fin + "alert('" + rm.GetString("Alert_EncashmentApplicationUpdatedSuccessfully", ci) + "');";
            // location.replace swaps the current history entry, so the browser's back button does
            // not return to this edit page.
            fin += "location.replace('TA_UI_Transaction_Encashment.aspx');";
            fin += "</script>";
            Page.RegisterStartupScript("AlertEncashMod99623866", fin);
        }
        catch
        {
        }
   
    }

    protected void btn_Back_Click(object sender, EventArgs e)
    {
        // Leaves without saving; no validation or update runs.
        Response.Redirect("TA_UI_Transaction_Encashment.aspx");
    }

    private void Message(string messageContent)
    {
        string script = "<script language='javascript' type='text/javascript'>";
        script = script + "alert('" + messageContent + "');";
        script += " </script>";
        // The fixed key "setScript" means only one such message script is registered per request.
        RegisterStartupScript("setScript", script);
    }
}
