/*
 * Edits one conveyance allowance policy, identified by the C_Id query value. Every request
 * localizes the labels, copies the four dropdown selections into Session and sends users without
 * modify rights on menu 319 away. On the first request the category, type and company lists are
 * bound before the stored policy row is loaded into the controls, because setting SelectedValue to
 * a value missing from a populated list throws. Saving sends the Session selections, the company,
 * the hidden amount and the maximum amount to the update call with tag U, then reports success or
 * a generic failure.
 */
using System;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;

public class Masters_TA_UI_Master_ConveyanceAllowanceEdit : Base.BasePage
{
    private ResourceManager rm;
    private CultureInfo ci;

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

    cls_Common objCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private DataSet ds_Checkuser = new DataSet();
    private DataSet dsCAModify = new DataSet();
    PayrollConfigurationEventData objPayrollEventData = new PayrollConfigurationEventData();
    private ShiftEvenData objShift = new ShiftEvenData();
    private EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    string gstrUserGroupName = string.Empty;
    int getCAId;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string ActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);

        this.rm = new ResourceManager(ActiveLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        //Site Mater Title
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);
        //To save the DropDown Value for Post Back.
        Session["ddlEmployeeCompany"] = Convert.ToInt16(ddlCompany.SelectedValue);
        // Page_Load runs before btn_save_Click, so on a save postback these values hold the posted
        // selections, and InsertPFESIPolicy reads category, type and gender from here rather than
        // from the controls. Convert.ToInt16 requires each SelectedValue to be numeric.
        Session["ddlEmployeeCategory"] = Convert.ToInt16(ddlEmpCatagory.SelectedValue);
        Session["ddlEmployeeType"] = Convert.ToInt16(ddlEmpType.SelectedValue);
        Session["ddlGender"] = Convert.ToInt16(ddlGender.SelectedValue);

        UserRights();
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // A missing C_Id gives null, which Convert.ToInt32 turns into 0. The same id is used both
        // for loading the record and for the update.
        getCAId = Convert.ToInt32(Request.QueryString["C_Id"]);
        if (!IsPostBack)
        {
            // These repeat the assignments above, before the lists are bound. On any postback the
            // copies made at the top of Page_Load replace them.
            Session["ddlEmployeeCategory"] = Convert.ToInt16(ddlEmpCatagory.SelectedValue);
            Session["ddlEmployeeType"] = Convert.ToInt16(ddlEmpType.SelectedValue);
            Session["ddlGender"] = Convert.ToInt16(ddlGender.SelectedValue);
            // Binding must come before LoadDataConveyanceAllowance, because setting SelectedValue
            // on a populated list to a value it does not contain throws
            // ArgumentOutOfRangeException.
            BindingEmployeeCategoryandType();
            objCommon.menu("PayrollMaster", "319");
            this.CompanyBinding();
            LoadDataConveyanceAllowance();
        }
    }
    private void LoadDataConveyanceAllowance()
    {
        // The policy is fetched with @Type P for this id and user group. Only the first row is
        // read, and each of its fields is copied into the matching dropdown or text box, the
        // amounts as their plain string form.
        Hashtable htConveyancePolicy = new Hashtable();

        htConveyancePolicy.Add("@Policy_Id", getCAId);
        htConveyancePolicy.Add("@Type", "P");
        htConveyancePolicy.Add("@UserGroupName", gstrUserGroupName);
        dsCAModify = objPayrollEventData.SelectConveyancePolicyDetails(htConveyancePolicy);
        if (dsCAModify.Tables[0].Rows.Count > 0 && dsCAModify != null)
        {
            if (dsCAModify.Tables[0].Rows.Count > 0)
            {
                if (Convert.ToString(dsCAModify.Tables[0].Rows[0]["companyID"]) != null)
                {
                    ddlCompany.SelectedValue = Convert.ToString(dsCAModify.Tables[0].Rows[0]["companyID"]);
                }
                if (Convert.ToString(dsCAModify.Tables[0].Rows[0]["ConPolicyName"]) != null)
                {
                    txt_PolicyName.Text = Convert.ToString(dsCAModify.Tables[0].Rows[0]["ConPolicyName"]);
                }
                if (Convert.ToString(dsCAModify.Tables[0].Rows[0]["Gender"]) != null)
                {
                    ddlGender.SelectedValue = Convert.ToString(dsCAModify.Tables[0].Rows[0]["Gender"]);
                }
                if (Convert.ToString(dsCAModify.Tables[0].Rows[0]["EmployeeType"]) != null)
                {
                    ddlEmpType.SelectedValue = Convert.ToString(dsCAModify.Tables[0].Rows[0]["EmployeeType"]);
                }
                if (Convert.ToString(dsCAModify.Tables[0].Rows[0]["EmployeeCategory"]) != null)
                {
                    ddlEmpCatagory.SelectedValue = Convert.ToString(dsCAModify.Tables[0].Rows[0]["EmployeeCategory"]);
                }
                if (Convert.ToString(dsCAModify.Tables[0].Rows[0]["LimitAmount"]) != null)
                {
                    txt_MaximumAmount.Text = Convert.ToString(dsCAModify.Tables[0].Rows[0]["LimitAmount"]);
                }
                if (Convert.ToString(dsCAModify.Tables[0].Rows[0]["conAmount"]) != null)
                {
                    txt_ConAmount.Text = Convert.ToString(dsCAModify.Tables[0].Rows[0]["conAmount"]);
                }
            }
        }
    }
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
    /// <summary>
    /// Looks up modify rights on menu 319 for the session's user group. An empty first table means
    /// the user lacks the right, and Response.Redirect then ends the response, so the rest of
    /// Page_Load does not run.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(319, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
            Response.Redirect("MasterLandingPage.aspx");
    }
    protected void ddlEmpCatagory_DataBound(object sender, EventArgs e)
    {
        DropdownTooltip(sender as DropDownList);
    }

    protected void ddlEmpType_DataBound(object sender, EventArgs e)
    {
        DropdownTooltip(sender as DropDownList);
    }

    /// <summary>
    /// Sets each item's title attribute to its text so the browser shows it as a hover tooltip. A
    /// sender that is not a DropDownList becomes null through the as cast and is ignored.
    /// </summary>
    private void DropdownTooltip(DropDownList ddl)
    {
        if (ddl != null)
        {
            foreach (ListItem li in ddl.Items)
                li.Attributes["title"] = li.Text;
        }
    }

    /// <summary>
    /// Both lists are filled the same way. An empty first table leaves the list unchanged, the
    /// DataSet is disposed after binding, and each item then gets a title equal to its text. A null
    /// DataSet skips both the binding and the titles.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet ds = new DataSet();
        ds = objEmployeeEventData.SelectCategoryDetailsEmployee("");
        if(ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ds;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            ds.Dispose();

            foreach (ListItem li in ddlEmpCatagory.Items)
                li.Attributes.Add("title", li.Text);
        }

        DataSet ds1 = new DataSet();
        ds1 = objEmployeeEventData.SelectTypeDetailsEmployee("");
        if (ds1 != null)
        {
            if (ds1.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = ds1;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            ds1.Dispose();

            foreach (ListItem li in ddlEmpType.Items)
                li.Attributes.Add("title", li.Text);
        }

    }
    /// <summary>
    /// The company list is filtered by the user group name and the session's LevelRights. A null or
    /// empty result leaves the list unchanged, but titles are still set on whatever items it holds.
    /// </summary>
    private void CompanyBinding()
    {
        DataSet ds = new DataSet();
        ds = objShift.SelectCompany(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), 0);

        if (ds != null && ds.Tables[0].Rows.Count > 0)
        {
            ddlCompany.DataSource = ds;
            ddlCompany.DataTextField = "CompanyName";
            ddlCompany.DataValueField = "CompanyId";
            ddlCompany.DataBind();
        }

        foreach (ListItem li in ddlCompany.Items)
            li.Attributes.Add("title", li.Text);
    }
    protected void btn_save_Click(object sender, EventArgs e)
    {
        InsertPFESIPolicy();
    }
    /// <summary>
    /// This function is used to update the conveyance policy values entered by the user into the table
    /// </summary>
    private void InsertPFESIPolicy()
    {
        // The amount is read from the hidden field, not from txt_ConAmount, so client script must
        // have put a whole number there. It is parsed before the try, so a parse failure here does
        // not reach the alert below.
        Int64 ConAmount = Convert.ToInt64(hdnTxtconAmount.Value);
        try
        {
            Hashtable htInsertConveyancePolicy = new Hashtable();

            htInsertConveyancePolicy.Add("@CAPolicyName", txt_PolicyName.Text);
            htInsertConveyancePolicy.Add("@companyID", Convert.ToInt32(ddlCompany.SelectedItem.Value));
            // Category, type and gender come from the Session copies made in Page_Load on this
            // same postback. Gender is sent as the string form of the stored Int16.
            htInsertConveyancePolicy.Add("@EmployeeCategory", Convert.ToInt16(Session["ddlEmployeeCategory"]));
            htInsertConveyancePolicy.Add("@EmployeeType", Convert.ToInt16(Session["ddlEmployeeType"]));
            htInsertConveyancePolicy.Add("@Gender", Convert.ToString(Session["ddlGender"]));
            htInsertConveyancePolicy.Add("@CAPolicyid", getCAId);
            htInsertConveyancePolicy.Add("@CAAmount", ConAmount);
            // The percentage is always sent as 0, and the maximum amount text is parsed as Int32
            // for @CAFixAmount. Tag U and the C_Id value are passed along with them.
            htInsertConveyancePolicy.Add("@CAPercentage", 0);
            htInsertConveyancePolicy.Add("@CAFixAmount", Convert.ToInt32(txt_MaximumAmount.Text));
            htInsertConveyancePolicy.Add("@tag", "U");
            objPayrollEventData.InsertandupdateConveyancePolicyDetails(htInsertConveyancePolicy);
            MessageWithRedirect("Conveyance Allowance modified successfully", "../Masters/TA_UI_Master_ConveyanceAllowanceList.aspx");
        }
        catch (Exception)
        {
            // Any exception from building the parameters, from the update or from
            // MessageWithRedirect ends here with one fixed alert, and the exception itself is
            // discarded.
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Policy Cannot Update ');", true);
        }
    }
    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Masters/TA_UI_Master_ConveyanceAllowanceList.aspx");
    }
}
