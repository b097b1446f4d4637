/*
 * Read-only view of one conveyance allowance policy, chosen by the C_Id query value. Every request
 * sets up the language resources, the text direction, the stylesheets and the caption strings. On
 * first load, UserRights redirects users without view rights before GetLoanEntryDetails fills the
 * value labels from the policy row. The rm and ci fields are set at the start of Page_Load, and
 * LoadStrings and loadcss depend on them.
 */
using System;
using System.Collections;
using System.Text;
using System.Reflection;
using System.Data;
using System.Resources;
using System.Globalization;
using Base;

public partial class Masters_TA_UI_Master_ConveyanceAllowanceView : BasePage
{
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    string gstrUserGroupName = string.Empty;
    PayrollConfigurationEventData objLoanEntry = new PayrollConfigurationEventData();
    System.Resources.ResourceManager rm;
    
    System.Globalization.CultureInfo ci;
    DataSet dsPFESIPOlicy;
    long getPFESIID;
    long EmpID;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender,e);

        string strCurrentCultur = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strCurrentCultur, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        // Requires Session["EmpAutoID"] to hold an integer; a missing or non-numeric value throws
        // before anything renders.
        EmpID = int.Parse(Session["EmpAutoID"].ToString());

        loadcss();
        LoadStrings(ci);

    
        // A missing C_Id converts to 0.
        getPFESIID = Convert.ToInt64(Request.QueryString["C_Id"]);
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        if (!(Page.IsPostBack))

        {
            UserRights();
            LoadStrings(ci);            
            GetLoanEntryDetails();            
        }

        objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
    }
    /// <summary>
    /// Queries the policy with the fixed type "P", the policy id and the user group name. Only the
    /// first row of the first table is read; an empty table leaves every value label at its markup
    /// default.
    /// </summary>
    void GetLoanEntryDetails()
    {
        dsPFESIPOlicy = new DataSet();
        Hashtable HstTable = new Hashtable();
        HstTable.Add("@Type", "P");
        HstTable.Add("@Policy_Id", getPFESIID);
        HstTable.Add("@UserGroupName", gstrUserGroupName);

        dsPFESIPOlicy = objLoanEntry.SelectConveyancePolicyDetails(HstTable);
        if (dsPFESIPOlicy != null && dsPFESIPOlicy.Tables[0].Rows.Count > 0)
        {
            if (Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["CompanyName"]) != null)
            {
                lblSelectedCompany.Text = Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["CompanyName"]);
            }

            lblPolicyName.Text = Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["ConPolicyName"]);

            // An empty category or type list is shown as "All".
            if (Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["EmployeeCategorys"]) != "")
            {
                lblEmployeeCategory.Text = Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["EmployeeCategorys"]);
            }
            else
            {
                lblEmployeeCategory.Text = "All";
            }
            if (Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["EmployeeTypes"]) != "")
            {
                lblEmployeeType.Text = Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["EmployeeTypes"]);
            }
            else
            {
                lblEmployeeType.Text = "All";
            }

            // Gender 1 shows Male, 2 shows Female, and anything else shows Both; the single-space
            // check keeps Convert.ToInt32 from parsing a blank value, which then falls through to
            // Both.
            if (Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["Gender"]) != " " && Convert.ToInt32(dsPFESIPOlicy.Tables[0].Rows[0]["Gender"]) == 1)
            {
                lbl_Gender.Text = "Male";
            }
            else if (Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["Gender"]) != " " && Convert.ToInt32(dsPFESIPOlicy.Tables[0].Rows[0]["Gender"]) == 2)
            {
                lbl_Gender.Text = "Female";
            }
            else
            {
                lbl_Gender.Text = "Both";
            }
            if (Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["LimitAmount"]) != " ")
            {
                txt_MaximumAmount.Text = Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["LimitAmount"]);
            }
            else
            {
                txt_MaximumAmount.Text = " ";
            }
            // Con_type decides which column holds the allowance: "Percentage" shows conPercentage,
            // and any other value shows conAmount.
            string lstrtype = Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["Con_type"]);
            if (lstrtype == "Percentage")
            {
                txt_ConveyanceAllowance.Text = Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["conPercentage"]);
            }
            else
            {
                txt_ConveyanceAllowance.Text = Convert.ToString(dsPFESIPOlicy.Tables[0].Rows[0]["conAmount"]);
            }

        }
    }
    /// <summary>
    /// Looks up the rights row for the user group. No row sends the user to MasterLandingPage.aspx,
    /// and a null or non-1 viewPrv sends them to TA_UI_Master_LoanAddDetails.aspx; each Redirect
    /// ends the request, so GetLoanEntryDetails does not run.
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
            else
            {
                if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value)
                {
                    Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]);
                }
                if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value)
                {
                    Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]);
                }
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_HeaderLeavePolicy.Text = rm.GetString("ConveyanceAllowanceHeader", ci);
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        lbl_PolicyName.Text = rm.GetString("LeavePermissionPolicy_PolicyName", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
    }
    /// <summary>
    /// Sets the page's dir attribute from the Direction resource and switches to the RTL
    /// stylesheets when the active resource set is Resources.Resource_AR; fonts.css is the same in
    /// both cases.
    /// </summary>
    private void loadcss()
    {
        string strCurrentCultur = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strCurrentCultur, Assembly.Load("App_GlobalResources"));
        System.Globalization.CultureInfo ci;
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        htmlLeavePolicy.Attributes.Add("dir", rm.GetString("Direction", ci));
        if (strCurrentCultur == "Resources.Resource_AR")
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
