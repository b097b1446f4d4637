/*
 * Shows one compensation record read-only, looked up by the CoffId query-string value. Every
 * request rebuilds the resource manager from the session language, picks left-to-right or
 * right-to-left stylesheets and writes localized captions. Only the first request checks view
 * rights, fetches the record and copies its first row into labels. Cancel returns to the manual
 * compensation entry page.
 */
#region Using --------------

using System;
using System.Data;
using System.Web.Security;

#endregion

public partial class Transactions_TA_UI_Transactions_ManualCompensationEntry_View : Base.BasePage
{
    #region Defintion -----

    /// <summary>
    /// Holds the raw CoffId query-string text, which is converted to an int when the record is
    /// fetched.
    /// </summary>
    string strCompoffID = string.Empty;
    string strComDate = string.Empty;
    string CompensationDate = string.Empty;
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();

    LeaveApplicationEventData objEmployeeEventData = new LeaveApplicationEventData();
    private DataSet dsCompensation = new DataSet();
    private int intIndividualUser = 0;
    private string strFromDateTime;
    private int CompOffID = 0;
    string gstrDateFormat = string.Empty;

    private cls_Common objClassCommon = new cls_Common();
    private bool isValid = true;
    DataSet ds_Checkuser = new DataSet();

    /// <summary>
    /// Created from the session language name in both loadcss and Page_Load, so LoadStrings always
    /// reads from the active language's resources.
    /// </summary>
    private System.Resources.ResourceManager rm;
    private System.Globalization.CultureInfo ci;
    DateTime gdtmBackDate;

    #endregion

    #region Events-------------
    /// <summary>
    /// Page Load.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        ShiftSettingsEventData objLeave = new ShiftSettingsEventData();
        DataSet ds = new DataSet();

        // The session value is used as the resource base name inside the App_GlobalResources
        // assembly, for example Resources.Resource_AR.
        string sPath = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(sPath, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        // Must run before the captions are loaded, since it sets the page direction and stylesheet
        // links for the same language.
        loadcss();
        if (Request.QueryString["CoffId"] != null)
        {
            strCompoffID = Request.QueryString["CoffId"].ToString();
        }
        // Captions are rewritten on every request, including postbacks, before the record data is
        // applied.
        LoadStrings(ci);
        if (!IsPostBack)
        {
            // Runs before the lookup; a user without the view right is redirected and the record
            // is never read.
            UserRights();
            dsCompensation = objEmployeeEventData.SelectCompensationDatabyid(Convert.ToInt32(strCompoffID));
            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));

            ds = new DataSet();
            ds = objEmployeeEventData.GetEmployeeGroupName(Convert.ToInt32(Session["EmpAutoId"]));
            // Only the first returned row is displayed; with no rows the labels keep their markup
            // values.
            if (dsCompensation.Tables[0].Rows.Count > 0)
            {

                lbl_EmployeeID.Text = dsCompensation.Tables[0].Rows[0]["Employee_Id"].ToString();

                lbl_EmployeeName.Text = dsCompensation.Tables[0].Rows[0]["Employee_FirstName"].ToString();

                lbl_LeaveApplicationDate.Text = dsCompensation.Tables[0].Rows[0]["ApplicationDate"].ToString();
                lblFromDate.Text = dsCompensation.Tables[0].Rows[0]["FromDate"].ToString();
                lblType.Text = dsCompensation.Tables[0].Rows[0]["DayWorked"].ToString();
                lblIntime.Text = dsCompensation.Tables[0].Rows[0]["InTime"].ToString();
                lblOuttime.Text = dsCompensation.Tables[0].Rows[0]["OutTime"].ToString();
                lblWorkedHrs.Text = dsCompensation.Tables[0].Rows[0]["WorkedHours"].ToString();
                lblStatus.Text = dsCompensation.Tables[0].Rows[0]["Comp_Status"].ToString();
                lbl_CompOffID.Text = dsCompensation.Tables[0].Rows[0]["Compensation_Id"].ToString();
                lblReason.Text = dsCompensation.Tables[0].Rows[0]["Reason"].ToString();

            }
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        }
    }

    private void UserRights()
    {


        // An empty first table from the rights query is treated as no view right.
        ds_Checkuser = objCheckUser.checkRights(254, Convert.ToInt32(Session["userGroup_Id"]),("viewPrv"));
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            // Response.Redirect with one argument ends the response, so Page_Load stops here for
            // unauthorised users.
            Response.Redirect("TransactionLandingPage.aspx");

        }


    }
    /// <summary>
    /// Event for cancel Button.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Transactions/TA_UI_Transactions_ManualCompensationEntry.aspx");
    }

    /// <summary>
    /// Event for delete Button.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Load Strings
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        // Each caption is looked up for culture ci; ResourceManager falls back to the neutral
        // resources when the culture has no entry.
        lblEmployeeIDLabel.Text = rm.GetString("email_EmployeeId", ci);
        lblEmployeeNameLabel.Text = rm.GetString("email_EmployeeName", ci);
        lblLeaveApplicationDate.Text = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        lblFromDateLabel.Text = rm.GetString("lbl_DutyDate", ci);
        lbl_InTime.Text = rm.GetString("ManualTimeEntry_In_Time", ci);
        lbl_outTime.Text = rm.GetString("ManualTimeEntry_Out_Time", ci);
        lbl_DayWorked.Text = rm.GetString("lbl_Dayworked", ci);
        lbl_WorkedHrs.Text = rm.GetString("lbl_ExtraWorkedHrs", ci);
        // lblReason is also the label Page_Load fills with the record's Reason, so on the first
        // request the record text replaces this caption.
        lblReason.Text = rm.GetString("email_Reason", ci);
    }

    /// <summary>
    /// Edit button  event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnEdit_Click(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Resolves the language independently of Page_Load, reading the same session key, so it can be
    /// called on its own.
    /// </summary>
    private void loadcss()
    {
        string sPath = Convert.ToString(Session["Session_ActiveLanguage"]);

        rm = new System.Resources.ResourceManager(sPath, System.Reflection.Assembly.Load("App_GlobalResources"));

        System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        // The resource string Direction supplies the dir attribute of the page's root element,
        // flipping layout for right-to-left languages.
        htmlLeaveView.Attributes.Add("dir", rm.GetString("Direction", ci));
        // Only the exact resource name Resources.Resource_AR selects the rtl stylesheet variants;
        // every other language gets the standard files.
        if ((sPath == "Resources.Resource_AR"))
        {
            this.stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            this.stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";

            this.styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";

            this.stylecustom.Href = "../dist/css/custom-rtl.css";

            this.stylefonts.Href = "../dist/css/fonts.css";
        }

        else
        {

            this.stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            this.stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";

            this.styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";

            this.stylecustom.Href = "../dist/css/custom.css";


            // The fonts stylesheet is identical in both branches.
            this.stylefonts.Href = "../dist/css/fonts.css";
        }
    }
    #endregion

    /// <summary>
    /// Exposes the request's profile typed as DefaultProfile; the cast throws if the configured
    /// profile is another type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }
    /// <summary>
    /// Returns the running application object typed as the site's global_asax class.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
