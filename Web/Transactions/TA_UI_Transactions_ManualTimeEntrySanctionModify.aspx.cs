/*
 * Shows one manual time entry, picked by the ManualTimeEntry_Id query value, and lets the user set
 * its sanction status and remarks. Page_Load fills the localized labels on every request. On first
 * load it chooses which statuses rblStatus offers from the logged-in employee's reporting-to and
 * sanction counts. ManualEntrySanctionViewDetails then fills the details and locks or unlocks the
 * controls from the stored status, with the SuperAdmin group overriding both. btn_Save_Click
 * re-reads the entry, requires a chosen status, updates it, and registers a script that alerts and
 * returns to the sanction list.
 */
using System;
using System.Web;
using System.Text;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DevExpress.Web;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Reflection;

public class Transactions_TA_UI_Transactions_ManualTimeEntrySanctionModify : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    #region Controls
    protected System.Web.UI.WebControls.Label lbl_Header;
    protected System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected System.Web.UI.WebControls.Label lbl_EmpName;
    protected System.Web.UI.WebControls.Label lbl_EmployeeName;
    protected System.Web.UI.WebControls.Label lbl_ManualTimeEntryDate;
    protected System.Web.UI.WebControls.Label lblManualTimeEntry_Date;
    protected System.Web.UI.WebControls.Label lbl_InEntry;
    protected System.Web.UI.WebControls.Label lblInDateTime;
    protected System.Web.UI.WebControls.Label lbl_OutEntry;
    protected System.Web.UI.WebControls.Label lblOutDateTime;
    protected System.Web.UI.WebControls.Label lbl_Reason;
    protected System.Web.UI.WebControls.Label lblReason;
    protected System.Web.UI.WebControls.Label lbl_Remarks;
    protected System.Web.UI.WebControls.TextBox txtRemarks;
    protected System.Web.UI.WebControls.RadioButtonList rblStatus;
    protected System.Web.UI.WebControls.Label lbl_Error;
    protected System.Web.UI.WebControls.Button btn_Save;
    protected System.Web.UI.WebControls.Button btn_Cancel;
    #endregion Controls

    #region Variables
    ManualEntryEventData objManualEntryEventData = new ManualEntryEventData();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    /// <summary>
    /// Filled in Page_Load with the sanction record count and read again by
    /// ManualEntrySanctionViewDetails for Forwarded entries in the same request; page fields do not
    /// survive postbacks, so it only holds data on first load.
    /// </summary>
    DataSet dsRecordsCount = new DataSet();
    DataSet dsManualTimeEntrySanctionView = new DataSet();
    DataTable dtManualEntrySanctionView = new DataTable();
    /// <summary>
    /// The entry's stored status as loaded; btn_Save_Click compares it with the chosen status to
    /// decide whether to call the update.
    /// </summary>
    string gstrStatus = string.Empty;
    /// <summary>
    /// Set at the start of every Page_Load, before LoadStrings and the save handler use them,
    /// because page fields are rebuilt on each request.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    string strEmployeeName = string.Empty;
    string strEmployeeCodeId = string.Empty;
    string strManualTimeEntryDate = string.Empty;
    string strInEntry = string.Empty;
    string strOutEntry = string.Empty;
    string strSetAlert = string.Empty;
    int gintManualTimeEntry_Id = 0;
    int gintEmployee_Id = 0;
    string strStatus = string.Empty;
    #endregion Variables

    #region Properties
    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
    #endregion Properties

    #region Handling Events
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);
        string strLanguage = Convert.ToString(this.Session["Session_ActiveLanguage"]);
        // The resource set is named after the session's active language and loaded from the
        // App_GlobalResources assembly; every label text and alert on the page comes from it.
        rm = new ResourceManager(strLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        this.LoadStrings(ci);
        // Passes the localized maximum-length alert to the client-side MaxLengthh function;
        // startup scripts are not kept between requests, so it is registered on every load,
        // postbacks included.
        strSetAlert += "<script language='javascript'>";
        strSetAlert += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strSetAlert += "</script>";
        Page.RegisterStartupScript("MaxLengthh", strSetAlert);
        if (!(IsPostBack))
        {
            // Read only on first load; btn_Save_Click reads the same query value again for itself.
            gintManualTimeEntry_Id = Convert.ToInt32(Request.QueryString["ManualTimeEntry_Id"]);
            DataSet dsReportingToCount = new DataSet();
            dsReportingToCount = objLeaveApplicationEventData.GetRecordsCountLeaveReportingTo(Convert.ToInt32(this.Session["EmpAutoId"]));
            // A positive reporting-to count for the logged-in employee replaces the list with
            // Forwarded, Pending and Rejected.
            if (Convert.ToInt32(dsReportingToCount.Tables[0].Rows[0]["RecordsCount"]) > 0)
            {
                rblStatus.Items.Clear();
                rblStatus.Items.Insert(0, "Forwarded");
                rblStatus.Items.Insert(1, "Pending");
                rblStatus.Items.Insert(2, "Rejected");
            }
            dsRecordsCount = objLeaveApplicationEventData.GetRecordsCountLeaveSanction(Convert.ToInt32(this.Session["EmpAutoId"]));
            // Checked second, so when both counts are positive this Approved/Rejected list is the
            // one that remains.
            if (Convert.ToInt32(dsRecordsCount.Tables[0].Rows[0]["RecordsCount"]) > 0)
            {
                rblStatus.Items.Clear();
                rblStatus.Items.Insert(0, "Approved");
                rblStatus.Items.Insert(1, "Rejected");
            }
            // Runs after the lists are settled because it selects values in rblStatus and may
            // replace the list again for SuperAdmin.
            ManualEntrySanctionViewDetails();
        }
    }
    #endregion Handling Events

    #region User Defined Functions

    /// <summary>
    /// Manual Entry Sanction detals
    /// </summary>
    private void ManualEntrySanctionViewDetails()
    {

        DataSet dsEmployeeGroups = new DataSet();
        dsEmployeeGroups = objLeaveApplicationEventData.GetEmployeeGroupName(Convert.ToInt32(this.Session["EmpAutoId"]));
        if (dsEmployeeGroups.Tables[0].Rows.Count > 0)
        {
            // SuperAdmin gets all four statuses and editable controls, replacing whatever
            // Page_Load chose.
            if (dsEmployeeGroups.Tables[0].Rows[0]["GroupName"].ToString() == "SuperAdmin")
            {
                rblStatus.Items.Clear();
                rblStatus.Items.Insert(0, "Approved");
                rblStatus.Items.Insert(1, "Forwarded");
                rblStatus.Items.Insert(2, "Pending");
                rblStatus.Items.Insert(3, "Rejected");
                rblStatus.Enabled = true;
                txtRemarks.ReadOnly = false;
            }
        }
            // Rows[0] is read without a count check, so the query id is expected to match an
            // existing entry.
            dsManualTimeEntrySanctionView = objManualEntryEventData.SelectManualEntryById(gintManualTimeEntry_Id);
            dtManualEntrySanctionView = dsManualTimeEntrySanctionView.Tables[0];

            // Kept in view state so the employee code is still available on postbacks.
            this.ViewState["Employee_code_Id"] = dtManualEntrySanctionView.Rows[0]["Employee_Code_Id"].ToString();
            lbl_EmployeeName.Text = dtManualEntrySanctionView.Rows[0]["Employee_Name"].ToString();
            lblManualTimeEntry_Date.Text = dtManualEntrySanctionView.Rows[0]["MDate"].ToString();

            // The in date is shown only when the column is neither DBNull nor empty; it is
            // reparsed and shown as a short date in the current culture, followed by the stored
            // in-time text unchanged.
            if (dtManualEntrySanctionView.Rows[0]["InDate"] != System.DBNull.Value && dtManualEntrySanctionView.Rows[0]["InDate"].ToString() != string.Empty)
            {
                lblInDateTime.Text = DateTime.Parse(dtManualEntrySanctionView.Rows[0]["InDate"].ToString()).ToShortDateString() + " " + dtManualEntrySanctionView.Rows[0]["ManualTimeEntry_InTime"].ToString();
            }
            if (dtManualEntrySanctionView.Rows[0]["OutDate"] != System.DBNull.Value && dtManualEntrySanctionView.Rows[0]["OutDate"].ToString() != string.Empty)
            {
                lblOutDateTime.Text = DateTime.Parse(dtManualEntrySanctionView.Rows[0]["OutDate"].ToString()).ToShortDateString() + " " + dtManualEntrySanctionView.Rows[0]["ManualTimeEntry_OutTime"].ToString();
            }

            gstrStatus = dtManualEntrySanctionView.Rows[0]["ManualTimeEntry_Status"].ToString();
            lblReason.Text = dtManualEntrySanctionView.Rows[0]["ManualTimeEntry_Reason"].ToString();
            txtRemarks.Text = dtManualEntrySanctionView.Rows[0]["ManualTimeEntry_Remarks"].ToString();

            // The status as loaded is kept in view state so it is still known across postbacks.
            this.ViewState["StatusOnLoad"] = dtManualEntrySanctionView.Rows[0]["ManualTimeEntry_Status"].ToString();
            if (dtManualEntrySanctionView.Rows[0]["ManualTimeEntry_Status"].ToString() == "Pending")
            {
                // Pending is selected only when the current list contains it; the
                // Approved/Rejected list built for sanctioning users has no Pending item.
                if (rblStatus.Items.FindByValue("Pending") != null)
                {
                    rblStatus.SelectedValue = "Pending";
                }
            }
            else if (dtManualEntrySanctionView.Rows[0]["ManualTimeEntry_Status"].ToString() == "Forwarded")
            {
                // A Forwarded entry is locked only for users whose sanction count is not positive;
                // users with sanction records keep the controls open to act on it.
                if (Convert.ToInt32(dsRecordsCount.Tables[0].Rows[0]["RecordsCount"]) <= 0)
                {
                    rblStatus.SelectedValue = "Forwarded";
                    rblStatus.Enabled = false;
                    txtRemarks.ReadOnly = true;
                }
            }
            else if (dtManualEntrySanctionView.Rows[0]["ManualTimeEntry_Status"].ToString() == "Rejected")
            {
                // Rejected and Approved entries are shown locked with their status selected.
                rblStatus.SelectedValue = "Rejected";
                rblStatus.Enabled = false;
                txtRemarks.ReadOnly = true;
            }
            else if (dtManualEntrySanctionView.Rows[0]["ManualTimeEntry_Status"].ToString() == "Approved")
            {
                rblStatus.SelectedValue = "Approved";
                rblStatus.Enabled = false;
                txtRemarks.ReadOnly = true;
            }
            if (dsEmployeeGroups.Tables[0].Rows.Count > 0)
            {
                // Checked again at the end so SuperAdmin can still edit entries that the status
                // branches above just locked.
                if (dsEmployeeGroups.Tables[0].Rows[0]["GroupName"].ToString() == "SuperAdmin")
                {
                    rblStatus.Enabled = true;
                    txtRemarks.ReadOnly = false;
                }
            }


    }

    /// <summary>
    /// Loading the strings
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(CultureInfo ci)
    {
        // Needs rm set in Page_Load first; the texts follow the culture passed in.
        lbl_Header.Text = rm.GetString("UserGroups_ManualTimeEntrySanction", ci);
        lbl_EmpName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_ManualTimeEntryDate.Text = rm.GetString("ManualTimeEntry_ManualTimeEntryDate", ci);
        lbl_InEntry.Text = rm.GetString("ManualTimeEntrySanction_InEntry", ci);
        lbl_OutEntry.Text = rm.GetString("ManualTimeEntrySanction_OutEntry", ci);
        lbl_Reason.Text = rm.GetString("email_Reason", ci);
        lbl_Remarks.Text = rm.GetString("email_Remarks", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        btn_Save.Text = rm.GetString("btn_Save", ci);
        // Two non-breaking spaces pad the localized Back text on the button.
        btn_Cancel.Text = ("&nbsp;&nbsp;" + rm.GetString("btn_Back", ci));

    }
    #endregion User Defined Functions

    #region Handling Button Events
    /// <summary>
    /// Save button click event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Save_Click(object sender, System.EventArgs e)
    {
        try
        {
            // The entry is reloaded on save because nothing loaded on first view is kept in page
            // fields; its stored status decides the update path below.
            gintManualTimeEntry_Id = Convert.ToInt32(Request.QueryString["ManualTimeEntry_Id"]);
            dsManualTimeEntrySanctionView = objManualEntryEventData.SelectManualEntryById(gintManualTimeEntry_Id);
            dtManualEntrySanctionView = dsManualTimeEntrySanctionView.Tables[0];

            strEmployeeName = dtManualEntrySanctionView.Rows[0]["Employee_Name"].ToString();
            strManualTimeEntryDate = dtManualEntrySanctionView.Rows[0]["MDate"].ToString();
            gstrStatus = dtManualEntrySanctionView.Rows[0]["ManualTimeEntry_Status"].ToString();

            // An empty choice shows the localized choose-option message and stops before any
            // update.
            if (rblStatus.SelectedValue != string.Empty)
            {
                strStatus = rblStatus.SelectedValue;
            }
            else
            {
                strStatus = string.Empty;
            }

            if (strStatus == string.Empty)
            {
                lbl_Error.Text = rm.GetString("Msg_ChooseOption", ci);
                return;
            }

            int iCheckUpdation = 0;
            // An Approved entry changed to another status is updated; a positive return from the
            // update shows the localized lbl_Error text and skips the success alert.
            if (gstrStatus == "Approved" && strStatus != "Approved")
            {
                iCheckUpdation = objManualEntryEventData.UpdateManualTimeEntrySanction(gintManualTimeEntry_Id, strStatus, txtRemarks.Text, Convert.ToInt32(this.Session["EmpAutoId"]));
                if (iCheckUpdation > 0)
                {
                    lbl_Error.Text = rm.GetString("lbl_Error", ci);
                    return;
                }
            }
            else if (gstrStatus != "Approved")
            {
                // Entries not yet Approved are always updated; an Approved entry left as Approved
                // gets no update call but still reaches the success alert below.
                iCheckUpdation = objManualEntryEventData.UpdateManualTimeEntrySanction(gintManualTimeEntry_Id, strStatus, txtRemarks.Text, Convert.ToInt32(this.Session["EmpAutoId"]));
            }


            // The script alerts the localized saved message and uses location.replace to go back
            // to the sanction list, so this form does not stay in the browser history.
            string strConfirmSaveMsg = string.Empty;
            strConfirmSaveMsg += "<script language='javascript'>";
            strConfirmSaveMsg += "alert('" + rm.GetString("Alert_ManualTimeEntrySanctionApplicationSaved", ci) + "');";
            strConfirmSaveMsg += "location.replace('TA_UI_Transactions_ManualTimeEntrySanction.aspx');";
            strConfirmSaveMsg += "</script>";
            Page.RegisterStartupScript("AlertMTAdd9975466", strConfirmSaveMsg);

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Cancel button click event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Cancel_Click(object sender, System.EventArgs e)
    {
        // Goes back to the list page without saving anything.
        Response.Redirect("../Transactions/TA_UI_Transactions_ManualTimeEntrySanction.aspx");
    }
    #endregion
}
