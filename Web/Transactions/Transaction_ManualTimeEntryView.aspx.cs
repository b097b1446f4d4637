/*
 * Shows one manual time entry read-only, picked by the MID query value, with Modify, Delete and
 * Back actions. On every request Page_Load loads the session language's resources and reads the
 * entry id and user id. It then sends the user back to the list unless the entry appears in the
 * list query for the user's group. On the first request only, UserRights, LoadStrings and
 * GetManualEntryDetails run in that order. The click handlers run after Page_Load, so they rely on
 * gintManualTimeEntryId and gintUserId being set there.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Resources;
using System.Globalization;
using System.Configuration;
using System.Data.SqlClient;
using System.Text;
using System.Web.UI.WebControls.Expressions;
using System.Web.UI.HtmlControls;
using Base;
using UtilityLibrary;
using Common;


public partial class Transactions_Transaction_ManualTimeEntryView : BasePage
{
    ManualEntryEventData objManualTimeEntry = new ManualEntryEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    ResourceManager rm;
    CultureInfo ci;
    
    /// <summary>
    /// Set again on each request from the query string; a missing MID converts to 0.
    /// </summary>
    long gintManualTimeEntryId;
    long gintUserId;

    DataSet ds_Checkuser = new DataSet();
    DataSet dsManualTimeEntry;

    string NewTimeFormat = string.Empty;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);


        String strActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strActiveLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        gintManualTimeEntryId = Convert.ToInt64(Request.QueryString["MID"]);
        // Needs EmpAutoID in the session; a missing value throws before any check runs.
        gintUserId = int.Parse(Session["EmpAutoID"].ToString());
        // Only an entry the list shows the user: a group of individual users sees its own entries only.
        if (objManualTimeEntry.SelectManualTimeEntry("", "", "", 0, "", "", Convert.ToString(Session["UserGroupName"]), (int)gintUserId).Tables[0].Select("ManualTimeEntry_Id = " + gintManualTimeEntryId).Length == 0)
            Response.Redirect("TA_UI_Transactions_ManualTimeEntry.aspx");

        btn_Modify.Focus();

        loadcss();


        // "%H:%M" maps to the 24-hour .NET pattern; any other session value, including another
        // 24-hour spelling, gives the 12-hour pattern with AM/PM.
        if (Session["ITimeFormat"].ToString() == "%H:%M")
        {
            NewTimeFormat = "HH:mm:ss";
        }
        else
        {
            NewTimeFormat = "hh:mm:ss tt";
        }


        // On postbacks the labels keep their text through view state, so lbl_Status still holds
        // the status read on the first load.
        if (!Page.IsPostBack)
        {
             UserRights();
             LoadStrings(ci);
             GetManualEntryDetails();
        }

        // Runs on every request after UserRights, so a button made visible there is still disabled
        // here for a count of one or more; a hidden one stays hidden.
        int usergroup_count = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));

        if (usergroup_count >= 1)
        {
            btn_Modify.Enabled = false;
            btn_Delete.Enabled = false;
        }


    }

    /// <summary>
    /// Only row 0 is used. A column that is null or empty leaves its label as it was, and with no
    /// rows every label keeps its markup text.
    /// </summary>
    private void GetManualEntryDetails()
    {
        dsManualTimeEntry = new DataSet();

        DataTable dtManualEntry = new DataTable();

        dsManualTimeEntry = objManualTimeEntry.SelectManualEntryById(gintManualTimeEntryId);
        dtManualEntry = dsManualTimeEntry.Tables[0];



        if (dtManualEntry.Rows.Count > 0)
        {

            if (dtManualEntry.Rows[0]["Employee_Code_Id"] != DBNull.Value && dtManualEntry.Rows[0]["Employee_Code_Id"].ToString() != string.Empty)
                lbl_EmpId.Text = Convert.ToString(dtManualEntry.Rows[0]["Employee_Code_Id"]);

            if (dtManualEntry.Rows[0]["Employee_Name"] != DBNull.Value && dtManualEntry.Rows[0]["Employee_Name"].ToString() != string.Empty)
                lbl_EmpName.Text = Convert.ToString(dtManualEntry.Rows[0]["Employee_Name"]);

            if (dtManualEntry.Rows[0]["Mdate"] != DBNull.Value && dtManualEntry.Rows[0]["Mdate"].ToString() != string.Empty)
                lbl_EntryDate.Text =Convert.ToString(dtManualEntry.Rows[0]["Mdate"]);

            if (dtManualEntry.Rows[0]["InDate"] != DBNull.Value && dtManualEntry.Rows[0]["InDate"].ToString() != string.Empty)
                lbl_InDate.Text = Convert.ToString(dtManualEntry.Rows[0]["InDate"]);

            if (dtManualEntry.Rows[0]["ManualTimeEntry_InTime"] != DBNull.Value && dtManualEntry.Rows[0]["ManualTimeEntry_InTime"].ToString() != string.Empty)
                lbl_InTime.Text = Convert.ToString(dtManualEntry.Rows[0]["ManualTimeEntry_InTime"]);

            if (dtManualEntry.Rows[0]["ManualTimeEntry_InPunchType"] != DBNull.Value && dtManualEntry.Rows[0]["ManualTimeEntry_InPunchType"].ToString() != string.Empty)
                lbl_InPunchType.Text = Convert.ToString(dtManualEntry.Rows[0]["ManualTimeEntry_InPunchType"]);

            if (dtManualEntry.Rows[0]["OutDate"] != DBNull.Value && dtManualEntry.Rows[0]["OutDate"].ToString() != string.Empty)
                lbl_OutDate.Text = Convert.ToString(dtManualEntry.Rows[0]["OutDate"]);

            if (dtManualEntry.Rows[0]["ManualTimeEntry_OutTime"] != DBNull.Value && dtManualEntry.Rows[0]["ManualTimeEntry_OutTime"].ToString() != string.Empty)
                lbl_OutTime.Text = Convert.ToString(dtManualEntry.Rows[0]["ManualTimeEntry_OutTime"]);

            if (dtManualEntry.Rows[0]["ManualTimeEntry_OutPunchType"] != DBNull.Value && dtManualEntry.Rows[0]["ManualTimeEntry_OutPunchType"].ToString() != string.Empty)
                lbl_OutPunchType.Text = Convert.ToString(dtManualEntry.Rows[0]["ManualTimeEntry_OutPunchType"]);

            if (dtManualEntry.Rows[0]["ManualTimeEntry_Reason"] != DBNull.Value && dtManualEntry.Rows[0]["ManualTimeEntry_Reason"].ToString() != string.Empty)
            {
                lbl_Reason.Text = Convert.ToString(dtManualEntry.Rows[0]["ManualTimeEntry_Reason"]);
                lbl_Reason.ToolTip = Convert.ToString(dtManualEntry.Rows[0]["ManualTimeEntry_Reason"]);
            }

            if (dtManualEntry.Rows[0]["Entrance_Name"] != DBNull.Value && dtManualEntry.Rows[0]["Entrance_Name"].ToString() != string.Empty)
                lbl_EntranceName.Text = Convert.ToString(dtManualEntry.Rows[0]["Entrance_Name"]);

            if (dtManualEntry.Rows[0]["ManualTimeEntry_Status"] != DBNull.Value && dtManualEntry.Rows[0]["ManualTimeEntry_Status"].ToString() != string.Empty)
                lbl_Status.Text = Convert.ToString(dtManualEntry.Rows[0]["ManualTimeEntry_Status"]);


            // A null IsOnDuty stringifies to "", so it is shown as a manual entry. A bit column
            // gives "True" or "False".
            if (dtManualEntry.Rows[0]["IsOnDuty"].ToString() == "True")
                lbl_EntryType.Text = "On Duty";
            else
                lbl_EntryType.Text = "Manual Entry";

        }

    }



    /// <summary>
    /// The status tested is the view-state label text, compared literally with "Approved", so a
    /// change stored since the page was loaded is not seen here.
    /// </summary>
    protected void btn_Modify_Click(object sender, EventArgs e)
    {

        if (lbl_Status.Text == "Approved")
        {

            base.Message(rm.GetString("Msg_ApprovedManualTimeEntryCannotbemodified", ci));
            return;
        }

        // The same MID is passed on, and the modify page reads it from the query string.
        Response.Redirect("../Transactions/TA_UI_Transactions_ManualTimeEntryModify.aspx?MID=" + gintManualTimeEntryId);

    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Transactions/TA_UI_Transactions_ManualTimeEntry.aspx");
    }

    /// <summary>
    /// The ci parameter shadows the field of the same name; Page_Load passes the thread's current
    /// culture.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("UserGroups_ManualTimeEntry", ci);

        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EntranceName1.Text = rm.GetString("EntranceMaster_Entrance_Name", ci);
        lbl_InDate1.Text = rm.GetString("ManualTimeEntry_InDate", ci);
        lbl_InTime1.Text = rm.GetString("ManualTimeEntry_InTime", ci);
        lbl_InPunchType1.Text = rm.GetString("ManualTimeEntry_InPunchType", ci);
        lbl_ManualTimeEntryDate.Text = rm.GetString("ManualTimeEntry_ManualTimeEntryDate", ci);
        lbl_OutDate1.Text = rm.GetString("ManualTimeEntry_OutDate", ci);
        lbl_OutTime1.Text = rm.GetString("ManualTimeEntry_OutTime", ci);
        lbl_OutPunchType1.Text = rm.GetString("ManualTimeEntry_OutPunchType", ci);
        lbl_Reason1.Text = rm.GetString("email_Reason", ci);
        lbl_Status1.Text = rm.GetString("email_Status", ci);
        lblEntryType.Text = rm.GetString("ManualTimeEntryType", ci);

        btn_Modify.Text = rm.GetString("btn_Modify", ci);
        // Two non-breaking spaces are prefixed to space the button text from its neighbour.
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
    }

    /// <summary>
    /// Reads the rights row for the user's group. With no row the user goes to the landing page. A
    /// view flag that is null or not 1 sends the user to the list. Modify and Delete are shown only
    /// when their flag is exactly 1.
    /// </summary>
    private void UserRights()   // For Assgin Permission 
    {
        ds_Checkuser = objCheckUser.checkRights(26, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {


            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                // Response.Redirect with a URL only ends the response, so the button settings
                // below are skipped for a user without view rights.
                Response.Redirect("TA_UI_Transactions_ManualTimeEntry.aspx");
            }


            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
                btn_Modify.Visible = true;
            else
                btn_Modify.Visible = false;

            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
                btn_Delete.Visible = true;
            else
                btn_Delete.Visible = false;

        }
        else
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }



    /// <summary>
    /// Deletion passes both the entry id and the acting user id. The success script alerts and then
    /// uses location.replace, so the deleted entry's view page is replaced in the browser history.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        String strScript = string.Empty;
        // The entry is read again, so the status tested is the stored one of the entry deleted.
        GetManualEntryDetails();
        // The label now holds the freshly read status; an empty status column would leave the old
        // text in place.
        if (lbl_Status.Text == "Approved")
        {
            base.Message(rm.GetString("Alert_ApprovedManualTimeEntryCannotbedeleted", ci));
            return;
        }


        objManualTimeEntry.DeleteManualTimeEntry(gintManualTimeEntryId, gintUserId);

        strScript += "<script language='javascript'>";
        strScript = strScript + "alert('" + rm.GetString("Alert_ManualTimeEntryhasbeendeletedsucessfully", ci) + "');";
        strScript += "location.replace('TA_UI_Transactions_ManualTimeEntry.aspx')";
        strScript += "</script>";
        // The script runs when the postback response loads; it is registered under the "Alert"
        // key.
        Page.RegisterStartupScript("Alert", strScript);
    }

    /// <summary>
    /// Builds a second ResourceManager for the same language and assigns it to rm, with a local ci
    /// that shadows the field. The "Direction" resource sets the page's dir attribute.
    /// </summary>
    private void loadcss()
    {
        CultureInfo ci;
        String strActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strActiveLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        htmlmanualView.Attributes.Add("dir", rm.GetString("Direction", ci));

        // Only the exact resource name "Resources.Resource_AR" selects the right-to-left
        // stylesheets; every other language gets the left-to-right set. The fonts file is the same
        // in both branches.
        if (strActiveLanguage == "Resources.Resource_AR")
        {

            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
            
        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";
            
        }

    }

   

}
