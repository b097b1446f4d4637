using System;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.Data;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// Summary description for Masters_TA_UI_Master_ConveyanceAllowanceAdd
/// </summary>
public class Masters_TA_UI_Master_ConveyanceAllowanceAdd : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Helpers and data-access objects are created with each page instance, so every request gets
    /// new ones; the binding, rights and save methods below share them.
    /// </summary>
    cls_Common objCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    PayrollConfigurationEventData objPayrollEventData = new PayrollConfigurationEventData();
    ShiftEvenData objShift = new ShiftEvenData();
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    /// <summary>
    /// Filled from Session in Page_Load only after UserRights, and CompanyBinding reads it, so it
    /// must be set before CompanyBinding runs.
    /// </summary>
    string gstrUserGroupName = string.Empty;
    protected Label lbl_HeaderConveyance;
    protected SiteMapPath site;
    protected Label lbl_IndicatesMandatoryFields;
    protected Label lblCompany;
    protected DropDownList ddlCompany;
    protected Label lbl_PolicyName;
    protected TextBox txt_PolicyName;
    protected Label lblEmpCategory;
    protected DropDownList ddlEmpCatagory;
    protected Label lblEmpType;
    protected DropDownList ddlEmpType;
    protected Label lblGender;
    protected DropDownList ddlGender;
    protected Label Label4;
    protected TextBox txt_MaximumAmount;
    protected Label Label2;
    protected TextBox txt_ConAmount;
    protected HiddenField hdnTxtconAmount;
    protected Label lblLoading;
    protected Panel pnlLoading;
    protected Panel pnlProgress;
    protected HiddenField hdnProgress;
    protected AjaxControlToolkit.ModalPopupExtender popupProgress;
    protected UpdatePanel upLeave;
    protected LinkButton btn_save;
    protected LinkButton btn_cancel;
    protected HiddenField hdfValidation;
    protected HiddenField hdnLeaveCount;
    protected HiddenField hdfOTHourType;
    protected HiddenField hdfOTDayType;
    protected HiddenField hdfFilter;
    /// <summary>
    /// Typed accessor that casts the request context's profile object.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    /// <summary>
    /// Typed accessor that casts the request's application instance to the site's global
    /// application class.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
    public Masters_TA_UI_Master_ConveyanceAllowanceAdd()
    {
    }
    /// <summary>
    /// Both are set at the start of Page_Load and are then used by LoadStrings and the
    /// duplicate-name alert, so anything using them must run after Page_Load has begun.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        //Read the Default Language
        string strDefLan = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        //Create a resource manager
        rm = new ResourceManager(strDefLan, System.Reflection.Assembly.Load("App_GlobalResources"));
        //set the culture info object
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = System.Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        // Response.Redirect ends the response, so a group without the add right for menu 319 never
        // reaches the Session copies or the binding below.
        UserRights();
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);

        // Runs on postbacks too, where the lists already hold the posted selections. Page_Load
        // runs before the save click handler, so these Session values are the ones
        // InsertPFESIPolicy saves. Convert.ToInt16 throws when a selected value is not a whole
        // number in the Int16 range.
        Session["ddlEmployeeCompany"] = Convert.ToInt16(ddlCompany.SelectedValue);
        Session["ddlEmployeeCategory"] = Convert.ToInt16(ddlEmpCatagory.SelectedValue);
        Session["ddlEmployeeType"] = Convert.ToInt16(ddlEmpType.SelectedValue);
        Session["ddlGender"] = Convert.ToInt16(ddlGender.SelectedValue);


        // Binding happens only on the first request; on postbacks the lists keep the user's
        // choices, which the copies above read.
        if (!IsPostBack)
        {
            Session["ddlEmployeeCategory"] = Convert.ToInt16(ddlEmpCatagory.SelectedValue);
            Session["ddlEmployeeType"] = Convert.ToInt16(ddlEmpType.SelectedValue);
            Session["ddlGender"] = Convert.ToInt16(ddlGender.SelectedValue);
            BindingEmployeeCategoryandType();
            objCommon.menu("PayrollMaster",  "319");
            CompanyBinding();

        }
    }
    #region "Load Strings"

    /// <summary>
    /// Label and button captions come from the resource set named by the session language, looked
    /// up for the current thread culture; both buttons get two non-breaking spaces before their
    /// text.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_HeaderConveyance.Text = rm.GetString("Conveyance_policy", ci);
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        lbl_PolicyName.Text = rm.GetString("ConveyanceAllowance_Name", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);

        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
    }

    #endregion

    private void UserRights()
    {
        // An empty first table means the group has no add right for this menu.
        ds_Checkuser = objCheckUser.checkRights(319, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    protected void ddlEmpCatagory_DataBound(object sender, EventArgs e)
    {
        DropDownList ddl = sender as DropDownList;
        DropdownTooltip(ddl);
    }
    protected void ddlEmpType_DataBound(object sender, EventArgs e)
    {
        DropDownList ddl = sender as DropDownList;
        DropdownTooltip(ddl);
    }
    /// <summary>
    /// Each item's text becomes its title attribute, so the browser shows the full text as a
    /// tooltip. When the sender is not a DropDownList, the as-cast gives null and nothing happens.
    /// </summary>
    private void DropdownTooltip(DropDownList ddl)
    {
        if (ddl != null)
        {
            foreach (ListItem li in ddl.Items)
            {
                li.Attributes["title"] = li.Text;
            }
        }
    }

    #region "Binding Drop Downs"


    /// <summary>
    /// Each list is bound only when its first table has rows; otherwise it keeps the items it
    /// already had. A null data set skips both binding and tooltips for that list.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet dsEmployeeCategory = new DataSet();
        dsEmployeeCategory = objEmployeeEventData.SelectCategoryDetailsEmployee("");
        if (dsEmployeeCategory != null)
        {
            if (dsEmployeeCategory.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = dsEmployeeCategory.Tables[0];
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }

            // DataBind has already copied the rows into list items, so disposing the data set here
            // does not empty the list.
            dsEmployeeCategory.Dispose();
            foreach (ListItem li in ddlEmpCatagory.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }




        DataSet dsEmployeeType = new DataSet();
        dsEmployeeType = objEmployeeEventData.SelectTypeDetailsEmployee("");
        if (dsEmployeeType != null)
        {
            if (dsEmployeeType.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dsEmployeeType.Tables[0];
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            dsEmployeeType.Dispose();
            foreach (ListItem li in ddlEmpType.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }

    }

    private void CompanyBinding()
    {
        DataSet dsBranch = new DataSet();
        // The user group name and the session's level rights go to the company query; the tooltip
        // loop below runs even when nothing was bound.
        dsBranch = objShift.SelectCompany(gstrUserGroupName, System.Convert.ToString(Session["LevelRights"]), 0);
        if (dsBranch != null && dsBranch.Tables[0].Rows.Count > 0)
        {
            ddlCompany.DataSource = dsBranch;
            ddlCompany.DataTextField = "CompanyName";
            ddlCompany.DataValueField = "CompanyId";
            ddlCompany.DataBind();
        }

        //Added for tool tip for dropdownmaxlength
        foreach (ListItem li in ddlCompany.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

    #endregion

    protected void btn_save_Click(object sender, EventArgs e)
    {
        InsertPFESIPolicy();
    }

    #region "Insert ESIPFPolicy"

    /// <summary>
    /// The name lookup runs first, and the insert runs only when it returns no rows. Company comes
    /// from the list, while category, type and gender come from the Session values set in
    /// Page_Load.
    /// </summary>
    private void InsertPFESIPolicy()
    {
        Hashtable hashCheckPFPolicy = new Hashtable();
        hashCheckPFPolicy.Add("@tag", "PolicyName");
        hashCheckPFPolicy.Add("@CAPolicyName", txt_PolicyName.Text);
        DataSet dsPolicyCheck = objPayrollEventData.InsertandupdateConveyancePolicyDetails(hashCheckPFPolicy);
        // Parsed before the try block from the hidden field, for example "1500" gives 1500.
        long conveyamount = Convert.ToInt64(hdnTxtconAmount.Value);
        if (dsPolicyCheck.Tables[0].Rows.Count == 0)
        {
            try
            {
                Hashtable hashPFPolicy = new Hashtable();
                hashPFPolicy.Add("@CAPolicyName", txt_PolicyName.Text);
                hashPFPolicy.Add("@companyID", Convert.ToInt32(ddlCompany.SelectedItem.Value));
                hashPFPolicy.Add("@EmployeeCategory", Convert.ToInt16(Session["ddlEmployeeCategory"]));
                hashPFPolicy.Add("@EmployeeType", Convert.ToInt16(Session["ddlEmployeeType"]));
                // Gender is sent as text, for example a stored Int16 of 2 is sent as "2".
                hashPFPolicy.Add("@Gender", Convert.ToString(Session["ddlGender"]));
                hashPFPolicy.Add("@CAAmount", Convert.ToInt64(conveyamount));
                // The percentage is always 0; this page saves only the two amount fields.
                hashPFPolicy.Add("@CAPercentage", Convert.ToDouble("0"));
                // Throws if the maximum amount is empty or not an integer. The catch below
                // then shows an alert, and nothing is saved.
                hashPFPolicy.Add("@CAFixAmount", Convert.ToInt32(txt_MaximumAmount.Text));
                hashPFPolicy.Add("@tag", "I");
                objPayrollEventData.InsertandupdateConveyancePolicyDetails(hashPFPolicy);
                MessageWithRedirect("Conveyance Allowance saved successfully "+ "", "../Masters/TA_UI_Master_ConveyanceAllowanceList.aspx");
            }
            catch (Exception ex)
            {
                // Any exception from building the parameters or from the insert ends here. The
                // user sees a fixed English alert and stays on the form.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Conveyance Allowance not saved');", true);
            }
        }
        else
        {
            // The localized message is placed inside single quotes in the alert script.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_PolicyNameAlreadyExists", ci) + "');", true);
        }
        
    }

    #endregion

    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        // Leaves without saving anything entered on the form.
        Response.Redirect("../Masters/TA_UI_Master_ConveyanceAllowanceList.aspx");
    }

}
