using System;
using System.Data;
using System.Resources;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Threading;

public partial class System_Settings_System_ResetPassword : Base.BasePage

{
    /// <summary>
    /// Holds the helper for the employee-code lookup, the temp-table cleanup and the password reset
    /// itself.
    /// </summary>
    ResetPwd obj_ResetPwd = new ResetPwd();
    ManualEntryEventData objManualEntryEventData = new ManualEntryEventData();
    Email_Triggering objEmail = new Email_Triggering();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    string EmployeeCode = "";
    string strSetAlert = "";
    ResourceManager rm;
    cls_Common objcommon = new cls_Common(); 
    CultureInfo ci;
    int Count;
    int isTriggered;

    /// <summary>
    /// Runs the base page load first, then builds language strings and the reset confirmation on
    /// every request, since these are not kept across postbacks.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!Page.IsPostBack)
        {
            CheckPages(0);//This Function calls for checking Page Authentication

            txt_EmployeeId.Focus();

            objcommon.menu("Previlege", "55");//Common function for setting the title menu
        }

        string strActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language value is used as the resource base name, so the resource set
        // follows whatever language the user picked at login.
        rm = new ResourceManager(strActiveLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        //Common function for sitemap 
           site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

           //Load strings in different language based on the selected language
        LoadStrings(ci);

        // The confirm prompt appears only when client validation passes; returning false in every
        // other case keeps an empty or invalid employee id from posting back.
        btn_Reset1.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_AreyousuretoReset", ci) + "');return false;";

        // Runs on every request, postbacks included, so a user without modify rights on page 55 is
        // redirected even when posting the reset.
        UserRights();//checking user rights

        if (!Page.IsPostBack)
        {
            //Calling function for getting EmployeeID
            EmployeeCode = obj_ResetPwd.GetEmployeeCode();

            txt_EmployeeId.Text = EmployeeCode;

            // Keeps the code that was first shown in view state so it survives postbacks.
            this.ViewState["EmployeeCode"] = EmployeeCode;

            //Delete the temp employee details of that login session from the temp table
            obj_ResetPwd.Delete_EmployeeDetails(); 

            strSetAlert += "<script language='javascript'>";

            //This function sets an alert defined in Resource Files.
            strSetAlert += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";

            strSetAlert += "</script>";

            Page.RegisterStartupScript("MaxLengthh", strSetAlert);
        }
    }

    /// <summary>
    //Method Name       :   btn_Reset1_Click
    //Description       :  Resetting the password when user clicks on reset.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Reset1_Click(object sender, EventArgs e)
    {

        string strEmployeeCode;
        strEmployeeCode = txt_EmployeeId.Text;
        string strErrMsg = "";

        //Check if the EmployeeID exists in the system or not
        DataSet ds = new DataSet();
        // An empty result means the code is not visible to the logged-in user's group, grade and
        // level, so the reset stops here before anything is changed.
        ds = objManualEntryEventData.SelectEmpName(Convert.ToInt32(Session["EmpAutoId"]), strEmployeeCode, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "", Convert.ToInt32(Session["parentLevelId"]), "");

        if (ds != null)
        {
            // Assumes the first table always exists whenever a data set comes back.
            if (ds.Tables[0].Rows.Count == 0)
            {
                strErrMsg += "<script language='javascript'>";
                strErrMsg = strErrMsg + "alert('" + rm.GetString("Alert_InvalidEmployeeCode", ci) + "')";
                strErrMsg += "</script>";

                Page.RegisterStartupScript("Alert", strErrMsg);
                txt_EmployeeId.Text = "";
                txt_EmployeeId.Focus();
                return;
            }
            ds.Dispose();
        }

        //Calling the functions for resetting the password which returns the count
        Count = obj_ResetPwd.ResetPassword(strEmployeeCode, "<ENCRYPTED_DEFAULT_PASSWORD>");

        // The same alert key is used on both paths, but the earlier return means only one script
        // is ever registered per click.
        strErrMsg += "<script language='javascript'>";

        if (Count == 0)
        {
            strErrMsg = strErrMsg + "alert('" + rm.GetString("Alert_EmployeeIdnotfound", ci) + "')";
        }
        else
        {
            //Send triggers to Employee and Tier 2 Manager when password is changed for Employee
            isTriggered = objEmail.PassingEmpDetailsAndModuleForEmailTriggering("ResetPassword", strEmployeeCode);
           
                // Each trigger result picks its own message: 0 or -1 give the plain confirmation,
                // 1 and 2 give the employee or mail-server variants. Any other value leaves an
                // empty script with no alert.
                if (isTriggered == 0 || isTriggered == -1)
                strErrMsg = strErrMsg + "alert('" + rm.GetString("ReqField_PwdChanged", ci) + "')";
                else if (isTriggered == 1)
                    strErrMsg = strErrMsg + "alert('" + rm.GetString("ReqField_PwdChanged_Employee", ci) + "')";
            else if (isTriggered == 2)
                strErrMsg = strErrMsg + "alert('" + rm.GetString("ReqField_PwdChanged_MailServer", ci) + "')";
        }

        strErrMsg += "</script>";
        txt_EmployeeId.Text = "";
        txt_EmployeeId.Focus();

        Page.RegisterStartupScript("Alert", strErrMsg);
    }

    /// <summary>
    //Method Name       :   LoadStrings
    //Description       :   This method is used to load the language strings dyanamically
    //Parameters        :   string as ci
    //Return Value      :   None
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_EmpId.Text = rm.GetString("email_EmployeeId", ci);
        lbl_Header.Text = rm.GetString("SystemSettings_ResetPassword_ResetPassword", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("ReqField_EmpIds", ci);
        btn_Search.Text = "";
        btn_Reset1.Text = "&nbsp;&nbsp;"+rm.GetString("btn_Reset", ci);
        lblMandatory.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lblResetPassword.Text = rm.GetString("SystemSettings_ResetPassword_ResetPassword", ci);
    }

    /// <summary>
    /// //Check for user rights
    /// Method Name       :   UserRights
    /// </summary>

    private void UserRights()
    {
        // Module 55 is checked against the session user group for the modify privilege.
        ds_Checkuser = objCheckUser.checkRights(Convert.ToInt32(55),
                                  Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");

        //// User does not have the rights to access the page
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("SystemLandingPage.aspx");
        }
    }

}
