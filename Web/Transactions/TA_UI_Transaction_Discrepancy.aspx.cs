/*
 * Shows a popup that lists discrepancy records for one employee and date, both taken from the
 * query string. Every request checks that a session language exists, loads captions, text
 * direction and stylesheets for that language, picks a client time format and enforces the view
 * right. Only the first request clears the hidden fields, binds the grid and registers the
 * localized alert texts used by client-side date and time checks. The close button only closes the
 * window. Page_Load must assign rm and ci before LoadStrings and BindGrid run, because both read
 * them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Globalization;
using System.Threading;

public partial class Transactions_TA_UI_Transaction_Discrepancy : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    #region Declaration

    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();

    HeaderInformation hdrTable = new HeaderInformation();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();

    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();

    /// <summary>
    /// Rebuilt on every request from the session language, so it never carries over between
    /// postbacks.
    /// </summary>
    private System.Resources.ResourceManager rm;
    private string strFromdate;
    private string gstrDateFormat;
    private string strTodate;
    private CultureInfo ci;
    /// <summary>
    /// Assigned at the end of Page_Load, so BindGrid has already run by the time it holds a value.
    /// </summary>
    private int intIndividualUser;
    #endregion

    #region PageEvents
    protected override void Page_Load(object sender, EventArgs e)
    {

        // A missing language is treated as an expired session. The return comes before rm is
        // built, so nothing below could run without a resource manager.
        if (Session["Session_ActiveLanguage"] == null)
        {
            String sScript = "<script language='javascript' type='text/javascript'>";
            sScript += "alert('Session Expired...');self.close();";
            sScript += " </script>";
            Page.RegisterStartupScript("closeScript1", sScript);
            return;
        }

        String sessionstrLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session value is used directly as the resource set name, e.g.
        // "Resources.Resource_AR", the value loadcss tests for.
        rm = new System.Resources.ResourceManager(sessionstrLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        LoadStrings(ci);
        loadcss();

        string strTimeFormat = string.Empty;

        // Only the exact session value "%H:%M" selects 24-hour time with seconds. Any other value,
        // including a missing one that converts to an empty string, selects 12-hour time with
        // AM/PM.
        strTimeFormat = Convert.ToString(Session["ITimeFormat"]);
        if (strTimeFormat == "%H:%M")
        {
            hiddenTime.Value = "%H:%M:%S";
        }
        else
        {
            hiddenTime.Value = "%I:%M:%S %p";
        }


        // Runs on postbacks too and before any binding. When the right is missing,
        // Response.Redirect ends the request here.
        UserRights();

        if (!Page.IsPostBack)
        {
            btnSave.Focus();

            // The hidden fields are cleared only on the first load, so values the client sets
            // survive postbacks.
            hid1.Value = "";
            hid2.Value = "";
            hid3.Value = "";
            hid4.Value = "";
            hid5.Value = "";
            hid6.Value = "";
            hid7.Value = "";
            hid8.Value = "";
            hid9.Value = "";
            hid10.Value = "";
            hidTime1.Value = "";
            hidTime2.Value = "";
            hidTime3.Value = "";
            hidTime4.Value = "";
            hidTime5.Value = "";
            hidTime6.Value = "";
            hidTime7.Value = "";
            hidTime8.Value = "";
            hidTime9.Value = "";
            hidTime10.Value = "";
            BindGrid();
            string strScripts = "";

            strScripts += "<script language='javascript'>";
            // The last two lookups pass no culture, so ResourceManager resolves them with the
            // thread's UI culture rather than ci.
            strScripts += "SetAlertMessages_DeleteRestore('" + rm.GetString("Alert_ConfirmDelete", ci) + "','" + rm.GetString("Alert_SelectItemsToDelete", ci) + "','" + rm.GetString("Alert_ConfirmDeletePermanent", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "','" + rm.GetString("Alert_SelectItemsToRestore", ci) + "','" + rm.GetString("Alert_SelectItemToForwarded") + "','" + rm.GetString("Alert_SelectItemToApproved") + "');";
            strScripts += "SetAlertCheckDate('" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
            strScripts += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strScripts);

            string strAlert;
            strAlert = "<script language='javascript'>";
            strAlert = strAlert + "SetAlertMessages('" + rm.GetString("Alert_EntervalidTime", ci) + "');";
            strAlert += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strAlert);

        }
        // Reads the group name from the session on every request, after the rights check has
        // already let the request through.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
    }

    private void loadcss()
    {
        String sessionstrLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(sessionstrLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;

        // The page's text direction comes from the "Direction" resource of the active language.
        htmlDiscrepancyPop.Attributes.Add("dir", rm.GetString("Direction", ci));

        // Only the Arabic resource set switches to the right-to-left stylesheets. The fonts file
        // is the same in both branches.
        if (sessionstrLanguage == "Resources.Resource_AR")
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
    #endregion

    #region Methods
    protected void BindGrid()
    {
        string strEmpId = "";
        string strDate = "";
        // A missing parameter stays an empty string and is still passed to SelectDiscrepancyData.
        if (Request.QueryString["clkDate"] != null)
        {
            strDate = Convert.ToString(Request.QueryString["clkDate"]);
        }
        if (Request.QueryString["clkEmpId"] != null)
        {
            strEmpId = Convert.ToString(Request.QueryString["clkEmpId"]);
        }


        DiscrepancyEventData objDiscrepancyEventData = new DiscrepancyEventData();
        DataSet objDs = new DataSet();
        objDs = objDiscrepancyEventData.SelectDiscrepancyData(strEmpId, strDate);

        Session["parentLevelId"] = null;

        // A missing table and an empty table are handled alike. The user sees an alert, the window
        // closes, the button is hidden, and binding an empty string clears the grid.
        if (objDs.Tables["Table"] == null || objDs.Tables["Table"].Rows.Count == 0)
        {
            String strAlert = "<script language='javascript'>";
            strAlert = strAlert + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');window.close();";
            strAlert += "</script>";
            Page.RegisterStartupScript("Display Message", strAlert);

            btnSave.Visible = false;
            grd.DataSource = "";
            grd.DataBind();
            return;
        }

        grd.DataSource = objDs;
        grd.DataBind();

        // Set again on each successful bind, so the button reappears after an empty result.
        btnSave.Visible = true;
    }

    protected void btn_View_Click(object sender, EventArgs e)
    {
    }

    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lblDiscrepancyReport.Text = rm.GetString("Discrepancy_Entry", ci);

        // The caption is "Close" because this button only closes the window.
        btnSave.Text = rm.GetString("Caption_Close", ci);

        // Indexes 0 to 8 must match the order of the grid's columns in the markup. Changing that
        // order requires changing these lines.
        grd.Columns[0].HeaderText = rm.GetString("email_EmployeeId", ci);
        grd.Columns[1].HeaderText = rm.GetString("email_EmployeeName", ci);
        grd.Columns[2].HeaderText = rm.GetString("Permission_PermissionDate", ci);
        grd.Columns[3].HeaderText = rm.GetString("Shift_Time", ci);
        grd.Columns[4].HeaderText = rm.GetString("ManualTimeEntry_InDate", ci);
        grd.Columns[5].HeaderText = rm.GetString("ManualTimeEntry_In_Time", ci);
        grd.Columns[6].HeaderText = rm.GetString("ManualTimeEntry_OutDate", ci);
        grd.Columns[7].HeaderText = rm.GetString("ManualTimeEntry_Out_Time", ci);
        grd.Columns[8].HeaderText = rm.GetString("email_Reason", ci);

    }

    private void UserRights()
    {
        // Asks for the "viewPrv" flag of the session's user group. A missing group id converts to
        // 0.
        ds_Checkuser = objCheckUser.checkRights(222, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // Only a non-null value of exactly 1 grants access. DBNull, 0 or any other number
            // redirects, as does an empty result in the else branch.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
            }
            else
            {
                Response.Redirect("TransactionLandingPage.aspx");
            }
        }
        else
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    #endregion

    protected void grd_RowDataBound(object sender, GridViewRowEventArgs e)
    {
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        string strScript = @"window.close();";
        // The true argument makes ClientScript wrap the text in script tags itself.
        ClientScript.RegisterClientScriptBlock(GetType(), "alert", strScript, true);
    }
    /// <summary>
    /// Returns "Approved" when the licence check does not return 1. Otherwise it reads the
    /// company's approval settings: "NotDefined" when the first table has no rows, "Approved" when
    /// its ManualEntry flag is false, and "Pending" in every other case, including a null dataset
    /// or one with no tables. Example: licence check 1 and a settings row with ManualEntry true
    /// gives "Pending".
    /// </summary>
    private string GetManualEntryStatus(int EmployeeAutoId)
    {
        string ManualEntryStatus = "Pending";
        int Chk = 0;
        Chk = objCommon.CheckPageExistsInLicense(98);
        if (Chk == 1)
        {
            int iCompanyId = GetCompanyId(EmployeeAutoId);

            DataSet dsApprovalSetting = new DataSet();
            ShiftEvenData ObjShift = new ShiftEvenData();
            dsApprovalSetting = ObjShift.SelectApprovalSettings(iCompanyId);

            if (dsApprovalSetting != null && dsApprovalSetting.Tables.Count > 0)
            {
                if (dsApprovalSetting.Tables[0].Rows.Count > 0)
                {
                    // Convert.ToBoolean on a DBNull value throws, so the settings row must hold a
                    // value here.
                    if (Convert.ToBoolean(dsApprovalSetting.Tables[0].Rows[0]["ManualEntry"]) == false)
                    {
                        ManualEntryStatus = "Approved";
                    }
                }
                else
                {
                    return "NotDefined";
                }

            }

        }
        else
        {
            ManualEntryStatus = "Approved";
        }
        return ManualEntryStatus;
    }
}
