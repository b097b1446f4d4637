/*
 * Edits one PF/ESI policy, chosen by the Policy_Id query string. On the first request it fills the
 * company, category and type lists, then selects the stored values and fills the rate boxes. On
 * every request it copies the current category, type and gender selections into the session. The
 * save handler reads those session values, together with the company list and the text boxes, and
 * sends an update with tag "U". When the update succeeds, an alert is shown and the browser is
 * sent back to the policy list.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Reflection;

public partial class Masters_TA_UI_Master_PF_ESIEntryEdit : Base.BasePage
{
    #region Variables

    DataSet dsPFESIModify = new DataSet();
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Convert.ToInt32 turns a missing Policy_Id into 0.
    /// </summary>
    int getPFESIEntryId;
    cls_Common objCommon = new cls_Common();

    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    PayrollConfigurationEventData objPayrollEventData = new PayrollConfigurationEventData();
    ShiftEvenData objShift = new ShiftEvenData();
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    #endregion
    string gstrUserGroupName = string.Empty;
    #region Events
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string strCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strCulture, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // Runs on every request, before any data is loaded, so a group without the modify right is
        // redirected before anything is bound.
        UserRights();
        getPFESIEntryId = Convert.ToInt32(Request.QueryString["Policy_Id"]);
        // Page_Load runs before the click event, so on a save postback these session entries hold
        // the user's posted choices. InsertPFESIPolicy reads category, type and gender from here,
        // not from the lists.
        Session["ddlEmployeeCompany"] = Convert.ToInt16(ddlCompany.SelectedValue);
        Session["ddlEmployeeCategory"] = Convert.ToInt16(ddlEmpCatagory.SelectedValue);
        Session["ddlEmployeeType"] = Convert.ToInt16(ddlEmpType.SelectedValue);
        Session["ddlGender"] = Convert.ToInt16(ddlGender.SelectedValue);
        if (!IsPostBack)
        {
            // On the first request these hold the markup's default selections, taken before the
            // lists are bound and filled from the stored policy.
            Session["ddlEmployeeCategory"] = Convert.ToInt16(ddlEmpCatagory.SelectedValue);
            Session["ddlEmployeeType"] = Convert.ToInt16(ddlEmpType.SelectedValue);
            Session["ddlGender"] = Convert.ToInt16(ddlGender.SelectedValue);
            // The lists must be bound before LoadDataPFESIEntry, so that the stored ids can be
            // matched to list items when it sets SelectedValue.
            BindingEmployeeCategoryandType();
            objCommon.menu("PayrollMaster", "318");
            CompanyBinding();
            LoadDataPFESIEntry();
        }
        // Page_ClientValidate runs the validators first; the confirm text comes from the resource
        // file. Returning false from either step stops the postback, so the save handler only runs
        // after a confirmed, valid form.
        btn_save.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";
    }

    /// <summary>
    /// Asks for the policy with type "P", scoped by the user group. Only the first row is used.
    /// Company, gender, type and category are set by value, and the four PF/ESI rates are copied
    /// into their text boxes as text.
    /// </summary>
    private void LoadDataPFESIEntry()
    {
        Hashtable htPFESIEntry = new Hashtable();
        htPFESIEntry.Add("@Policy_Id", getPFESIEntryId);
        htPFESIEntry.Add("@type", "P");
        htPFESIEntry.Add("@UserGroupName", gstrUserGroupName);
        dsPFESIModify = objPayrollEventData.SelectPFESIPolicyDetails(htPFESIEntry);
        if (dsPFESIModify.Tables[0].Rows.Count > 0 && dsPFESIModify != null)
        {
            if (dsPFESIModify.Tables[0].Rows.Count > 0)
            {
                if (Convert.ToString(dsPFESIModify.Tables[0].Rows[0]["companyID"]) != null)
                {
                    ddlCompany.SelectedValue = Convert.ToString(dsPFESIModify.Tables[0].Rows[0]["companyID"]);
                }

                if (Convert.ToString(dsPFESIModify.Tables[0].Rows[0]["PFESI_PolicyName"]) != null)
                {
                    txt_PolicyName.Text = Convert.ToString(dsPFESIModify.Tables[0].Rows[0]["PFESI_PolicyName"]);
                }

                if (Convert.ToString(dsPFESIModify.Tables[0].Rows[0]["Gender"]) != null)
                {
                    ddlGender.SelectedValue=Convert.ToString(dsPFESIModify.Tables[0].Rows[0]["Gender"]);
                }

                if (Convert.ToString(dsPFESIModify.Tables[0].Rows[0]["EmployeeType"]) != null)
                {
                    ddlEmpType.SelectedValue = Convert.ToString(dsPFESIModify.Tables[0].Rows[0]["EmployeeType"]);
                }

                if (Convert.ToString(dsPFESIModify.Tables[0].Rows[0]["EmployeeCategory"]) != null)
                {
                    ddlEmpCatagory.SelectedValue = Convert.ToString(dsPFESIModify.Tables[0].Rows[0]["EmployeeCategory"]);
                }

                if (Convert.ToString(dsPFESIModify.Tables[0].Rows[0]["PF_Employee"]) != null)
                {
                    txt_PFEmployee.Text = Convert.ToString(dsPFESIModify.Tables[0].Rows[0]["PF_Employee"]);
                }

                if (Convert.ToString(dsPFESIModify.Tables[0].Rows[0]["PF_Employer"]) != null)
                {
                    txt_PFEmployer.Text = Convert.ToString(dsPFESIModify.Tables[0].Rows[0]["PF_Employer"]);
                }
                if (Convert.ToString(dsPFESIModify.Tables[0].Rows[0]["ESI_Employee"]) != null)
                {
                    txt_ESIEmployee.Text = Convert.ToString(dsPFESIModify.Tables[0].Rows[0]["ESI_Employee"]);
                }
                if (Convert.ToString(dsPFESIModify.Tables[0].Rows[0]["ESI_Employer"]) != null)
                {
                    txt_ESIEmployer.Text = Convert.ToString(dsPFESIModify.Tables[0].Rows[0]["ESI_Employer"]);
                }
            }
        }
    }

    private void LoadStrings(CultureInfo ci)
    {
        lbl_HeaderPF_ESIPolicy.Text = rm.GetString("HeaderPF_ESIPolicy", ci);
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        lbl_PolicyName.Text = rm.GetString("PFESI_PolicyName", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        chkPF_ESIPolicy.Text = rm.GetString("PF_ESIPolicyConfig", ci);

        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
    }
    /// <summary>
    /// Only checks that a modifyPrv row exists for form 318; an empty result sends the user to the
    /// landing page.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(318, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");

        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    protected void ddlEmpCatagory_DataBound(object sender, EventArgs e)
    {
        // The "as" cast gives null for a sender that is not a DropDownList, and DropdownTooltip
        // skips null.
        DropDownList ddl = sender as DropDownList;
        DropdownTooltip(ddl);
    }

    protected void ddlEmpType_DataBound(object sender, EventArgs e)
    {
        DropDownList ddl = sender as DropDownList;
        DropdownTooltip(ddl);
    }

    /// <summary>
    /// Sets each item's title to its own text, so the browser shows the full entry on hover when
    /// the list is too narrow for it.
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

    /// <summary>
    /// Both lookups pass an empty filter. A list is bound only when its table has rows; otherwise
    /// it keeps its markup items, which still get tooltips.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet dsCategory = new DataSet();
        dsCategory = objEmployeeEventData.SelectCategoryDetailsEmployee("");
        if (dsCategory != null)
        {
            if (dsCategory.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = dsCategory;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            // Disposing after DataBind leaves the list unchanged, because binding has already
            // copied the rows into list items.
            dsCategory.Dispose();
            foreach (ListItem li in ddlEmpCatagory.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }

        DataSet dsType = new DataSet();
        dsType = objEmployeeEventData.SelectTypeDetailsEmployee("");
        if (dsType != null)
        {
            if (dsType.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dsType;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            dsType.Dispose();
            foreach (ListItem li in ddlEmpType.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }
    }
    private void CompanyBinding()
    {
        DataSet dsTemp = new DataSet();
        // Companies are limited by the user group name and the session's LevelRights value.
        dsTemp = objShift.SelectCompany(gstrUserGroupName, Convert.ToString(Session["LevelRights"]),0);
        if (dsTemp != null)
        {
            if (dsTemp.Tables[0].Rows.Count > 0)
            {
                ddlCompany.DataSource = dsTemp;
                ddlCompany.DataTextField = "CompanyName";
                ddlCompany.DataValueField = "CompanyId";
                ddlCompany.DataBind();
            }
        }
        foreach (ListItem li in ddlCompany.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
    #endregion

    #region Methods
    protected void btn_save_Click(object sender, EventArgs e)
    {
        InsertPFESIPolicy();
    }

    /// <summary>
    /// The policy id from the query string is the row to update. Any failure in parsing or in the
    /// update goes to the catch, and the form stays as it is.
    /// </summary>
    private void InsertPFESIPolicy()
    {
        try
        {
            Hashtable htInsertPFESI = new Hashtable();
            htInsertPFESI.Add("@PFESIPolicyName", txt_PolicyName.Text);
            htInsertPFESI.Add("@PFPolicyid", getPFESIEntryId);
            // Company is read straight from the posted list, while category, type and gender come
            // from the session copies taken in Page_Load.
            htInsertPFESI.Add("@companyID", Convert.ToInt32(ddlCompany.SelectedItem.Value));
            htInsertPFESI.Add("@EmployeeCategory", Convert.ToInt16(Session["ddlEmployeeCategory"]));
            htInsertPFESI.Add("@EmployeeType", Convert.ToInt16(Session["ddlEmployeeType"]));
            htInsertPFESI.Add("@Gender", Convert.ToString(Session["ddlGender"]));
            htInsertPFESI.Add("@PFEmployer", Convert.ToDouble(txt_PFEmployer.Text));
            htInsertPFESI.Add("@PFEmployee", Convert.ToDouble(txt_PFEmployee.Text));
            htInsertPFESI.Add("@ESIEmployer", Convert.ToDouble(txt_ESIEmployer.Text));
            htInsertPFESI.Add("@ESIEmployee", Convert.ToDouble(txt_ESIEmployee.Text));
            htInsertPFESI.Add("@tag", "U");
            objPayrollEventData.InsertPFESIPolicyDetails(htInsertPFESI);
            string strRedirectPageBack = "TA_UI_Master_PF_ESIEntryList.aspx";
            string strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("Alert_PFESIPolicymodifiedsuccessfully", ci) + "');";
            // location.replace swaps the edit page out of the browser history, so Back does not
            // return to the saved form.
            strScript += "location.replace('" + strRedirectPageBack + "');";
            strScript += "</script>";
            // addScriptTags is false because strScript already carries its own script tags.
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
        }
        catch (Exception)
        {
            // The same "Alert" key is used as on success, and no redirect follows, so the user
            // stays on the filled form.
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert(' ');", true);
        }

    }

    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        // Leaves without saving; fields edited on the form are discarded.
        Response.Redirect("../Masters/TA_UI_Master_PF_ESIEntryList.aspx");
    }
    #endregion
}
