/*
 * Shows one PF/ESI policy as a read-only page. On every request it reads the session language,
 * employee and user group, links stylesheets for the text direction and sets localized captions.
 * On first load it checks rights and then fills the labels from the policy row. The policy id
 * comes from the PFESI_Id query string and is sent, with the user group, to
 * SelectPFESIPolicyDetails; only the first row of the first table is used. UserRights runs before
 * the data load, so a redirect for a missing view right ends the request before any policy data is
 * bound.
 */
using System;
using System.Collections;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Data;

public partial class Masters_TA_UI_MasterPFESIPolicyView : Base.BasePage
{
    #region Declarations

    protected HtmlLink stylebootstrap;
    protected HtmlLink stylefontawesome;
    protected HtmlLink styleAdminLTE;
    protected HtmlLink stylecustom;
    protected HtmlLink stylefonts;
    protected HtmlLink stylebuild;
    protected Label lblCompany;
    protected Label lblSelectedCompany;
    protected Label lbl_PolicyName;
    protected Label lblPolicyName;
    protected Label lblEmpCategory;
    protected Label lblEmployeeCategory;
    protected Label lblEmpType;
    protected Label lblEmployeeType;
    protected Label lblGender;
    protected Label lbl_Gender;
    protected Label chkPF_ESIPolicy;
    protected Label Label1;
    protected Label Label2;
    protected Label Label4;
    protected Label txt_ESIEmployee;
    protected Label txt_ESIEmployer;
    protected Label Label5;
    protected Label txt_PFEmployee;
    protected Label txt_PFEmployer;
    protected HtmlGenericControl @dynamic;
    protected Label lbl_RecordStatus;
    protected Label lbl_DeleteStatus;
    protected Label lbl_HeaderLeavePolicy;
    protected HtmlForm form1;
    protected HtmlGenericControl htmlLeavePolicy;

    /// <summary>
    /// Resource set for the session language; it is built in Page_Load and again in loadcss, and
    /// LoadStrings needs it before it runs.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    PayrollConfigurationEventData objLoanEntry = new PayrollConfigurationEventData();
    /// <summary>
    /// Policy id from the PFESI_Id query string; it is 0 when the key is absent.
    /// </summary>
    long getPFESIID;
    long EmpID;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    string gstrUserGroupName = string.Empty;
    /// <summary>
    /// Result of the policy lookup; only Tables[0].Rows[0] is read.
    /// </summary>
    DataSet dsPFESIPOlicy;

    #endregion

    #region Page Events

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The session language value is the resource base name, for example the one loadcss
        // compares against for right-to-left layout.
        string strCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strCulture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        // Throws NullReferenceException when the EmpAutoID session key is missing, so this page
        // needs an established session.
        EmpID = int.Parse(Session["EmpAutoID"].ToString());

        // loadcss sets the page direction and stylesheet links; LoadStrings then fills the field
        // captions from the same resource set.
        loadcss();
        LoadStrings(ci);

        // Convert.ToInt64 returns 0 for a missing key and throws FormatException for non-numeric
        // text.
        getPFESIID = Convert.ToInt64(Request.QueryString["PFESI_Id"]);
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);

        // Only the first request checks rights and loads the policy; postbacks skip both.
        if (!Page.IsPostBack)
        {
            UserRights();
            LoadStrings(ci);
            GetLoanEntryDetails();
        }



        // Runs on every request, postbacks included, after the page is set up.
        objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
    }
    #endregion

    #region Methods

    /// <summary>
    /// Loads the policy by passing Type "P", the policy id and the user group in a Hashtable keyed
    /// by parameter names. When the result is null or has no rows, every label keeps its markup
    /// text.
    /// </summary>
    private void GetLoanEntryDetails()
    {

        dsPFESIPOlicy = new DataSet();
        Hashtable hshIn = new Hashtable();
        hshIn.Add("@Type", "P");
        hshIn.Add("@Policy_Id", getPFESIID);
        hshIn.Add("@UserGroupName", gstrUserGroupName);
        dsPFESIPOlicy = objLoanEntry.SelectPFESIPolicyDetails(hshIn);

        if (dsPFESIPOlicy != null && dsPFESIPOlicy.Tables[0].Rows.Count > 0)
        {

            if (Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["CompanyName"]) != null)
            {
                lblSelectedCompany.Text = Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["CompanyName"]);
            }
            lblPolicyName.Text = Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["PFESI_PolicyName"]);

            // A DBNull or empty category list becomes "" through Convert.ToString, and the page
            // shows "All" in its place.
            if (Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["EmployeeCategorys"]) != "")
            {
                lblEmployeeCategory.Text = Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["EmployeeCategorys"]);
            }
            else
            {
                lblEmployeeCategory.Text ="All";
            }

            if (Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["EmployeeTypes"]) != "")
            {
                lblEmployeeType.Text = Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["EmployeeTypes"]);
            }
            else
            {
                lblEmployeeType.Text = "All";
            }


            // Gender maps "1" to Male, "2" to Female, and blank, DBNull or any other number to
            // Both. The blank test comes first so that Convert.ToInt32 never receives an empty
            // string, which would throw.
            if (Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["Gender"]).Trim() != "" && Convert.ToInt32(dsPFESIPOlicy.Tables[0].Rows[0]["Gender"]) == 1)
            {
                lbl_Gender.Text = "Male";
            }
            else if (Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["Gender"]).Trim() != "" && Convert.ToInt32(dsPFESIPOlicy.Tables[0].Rows[0]["Gender"]) == 2)
            {
                lbl_Gender.Text = "Female";
            }
            else
            {
                lbl_Gender.Text = "Both";
            }

           
                // Each of the four contribution columns is shown as its string form; a DBNull
                // column gives an empty label.
                if (Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["PF_Employee"]) != " ")
                {
                    txt_PFEmployee.Text = Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["PF_Employee"]);
                }
                else
                {
                    txt_PFEmployee.Text = " ";
                }
           
            
                 if (Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["PF_Employer"]) != " ")
                {
                    txt_PFEmployer.Text = Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["PF_Employer"]);
                }
                else
                {
                    txt_PFEmployer.Text = " ";
                }
          
            
                 if (Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["ESI_Employee"]) != " ")
                {
                    txt_ESIEmployee.Text = Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["ESI_Employee"]);
                }
                else
                {
                    txt_ESIEmployee.Text = " ";
                }
            
                 if (Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["ESI_Employer"]) != " ")
                {
                    txt_ESIEmployer.Text = Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["ESI_Employer"]);
                }
                else
                {
                    txt_ESIEmployer.Text = " ";
                

            }

        }
    }

    /// <summary>
    /// Reads rights for 26 and the session user group. With no row the user goes to the landing
    /// page; a view right that is DBNull or not exactly 1 sends them to the loan add page.
    /// Response.Redirect ends the response, so GetLoanEntryDetails does not run after either
    /// redirect.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(26, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {

            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                Response.Redirect("TA_UI_Master_LoanAddDetails.aspx");
            }
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value)
            {
                int modifyPrv = Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]);
            }
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value)
            {
                if (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
                {

                }
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    /// <summary>
    /// Sets the field captions from rm for the given culture; a missing resource key returns null,
    /// which leaves the label empty.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        lbl_PolicyName.Text = rm.GetString("LeavePermissionPolicy_PolicyName", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        chkPF_ESIPolicy.Text = rm.GetString("PF_ESIPolicyConfig", ci);
    }
    /// <summary>
    /// Sets the dir attribute of the page root from the "Direction" resource. The right-to-left
    /// stylesheet variants are linked only when the session language equals
    /// "Resources.Resource_AR"; otherwise the left-to-right files are used. fonts.css is the same
    /// in both branches. The local ci hides the field of the same name.
    /// </summary>
    private void loadcss()
    {
        CultureInfo ci;
        string strCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strCulture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        htmlLeavePolicy.Attributes.Add("dir", rm.GetString("Direction", ci));
        if (strCulture == "Resources.Resource_AR")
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

}
