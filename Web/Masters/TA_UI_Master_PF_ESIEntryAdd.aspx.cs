/*
 * Adds a PF/ESI policy for a chosen company, employee category, employee type and gender. On each
 * load it fills localized labels and stores the current category, type and gender choices in
 * session. On the first load it also checks the add right, which can redirect, and then fills the
 * category, type and company lists. Saving first asks the payroll data layer whether the policy
 * name already exists. Only when that lookup returns no rows does it insert the policy and send
 * the browser to the list page; otherwise it shows an alert.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;
using System.Resources;


public partial class Masters_TA_UI_Master_PF_ESIEntryAdd : Base.BasePage
{
    #region Defined Classes
    /// <summary>
    /// Used once, to build the payroll master menu on the first load.
    /// </summary>
    cls_Common objCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    PayrollConfigurationEventData objPayrollEventData = new PayrollConfigurationEventData();
    ShiftEvenData objShift = new ShiftEvenData();
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    string gstrUserGroupName = string.Empty;
    #endregion
    private ResourceManager rm;
    private CultureInfo ci;
    #region Page Load
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string p1 = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(p1, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        // The site map provider name comes from session and is set before anything else on the
        // page reads it.
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Labels are reloaded on every request, including postbacks, using the culture of the
        // current thread.
        this.LoadStrings(ci);        
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // Posted values are already loaded when Page_Load runs, so on a save postback these
        // session entries hold the user's current choices; the save reads category, type and
        // gender from here.
        Session["ddlEmployeeCompany"] = Convert.ToInt16(ddlCompany.SelectedValue);

        Session["ddlEmployeeCategory"] = Convert.ToInt16(ddlEmpCatagory.SelectedValue);
        Session["ddlEmployeeType"] = Convert.ToInt16(ddlEmpType.SelectedValue);
        Session["ddlGender"] = Convert.ToInt16(ddlGender.SelectedValue);
        // Rights, list binding and menu setup run only on the first request.
        if (!Page.IsPostBack)
        {
            UserRights();
            #region DL 
            Session["ddlEmployeeCategory"] = Convert.ToInt16(ddlEmpCatagory.SelectedValue);
            Session["ddlEmployeeType"] = Convert.ToInt16(ddlEmpType.SelectedValue);
            Session["ddlGender"] = Convert.ToInt16(ddlGender.SelectedValue);

            #endregion           
            
            BindingEmployeeCategoryandType();
            // Menu setup uses the same number, 318, that UserRights checks.
            objCommon.menu("PayrollMaster", "318");
            CompanyBinding();
        }
    }
    #endregion

    /// <summary>
    /// Reads each label text from the resource set chosen in Page_Load, so rm must be set before
    /// this is called.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        this.lbl_HeaderPF_ESIPolicy.Text = rm.GetString("HeaderPF_ESIPolicy", ci);
        this.lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        this.lbl_PolicyName.Text = rm.GetString("LeavePermissionPolicy_PolicyName", ci);
        this.lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        
        this.lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        this.lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        this.lblEmpType.Text = rm.GetString("Master_Type", ci);
        this.chkPF_ESIPolicy.Text = rm.GetString("PF_ESIPolicyConfig", ci);
        // The two leading non-breaking spaces put a gap before the button text when it is
        // rendered.
        this.btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        this.btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
    }

    #region Rights
    private void UserRights()
    {
        // Checks the add privilege on right 318 for the session's group and sends users without it
        // to the landing page.
        ds_Checkuser = objCheckUser.checkRights(318, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");

        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    #endregion
    #region DropdownList Tooltip
    protected void ddlEmpCatagory_DataBound(object sender, EventArgs e)
    {
        // The cast with "as" gives null for a sender that is not a DropDownList, and
        // DropdownTooltip then does nothing.
        DropDownList ddl = sender as DropDownList;
        DropdownTooltip(ddl);
    }
    protected void ddlEmpType_DataBound(object sender, EventArgs e)
    {
        DropDownList ddl = sender as DropDownList;
        DropdownTooltip(ddl);
    }
    #endregion
    /// <summary>
    /// To add Title Attribute
    /// </summary>
    /// <param name="ddl"></param>    
    private void DropdownTooltip(DropDownList ddl)
    {
        // Sets each item's title to its own text, so long names show in full on hover.
        if (ddl != null)
        {
            foreach (ListItem item in ddl.Items)
            {
                item.Attributes["title"] = item.Text;
            }
        }
    }
    #region Function Binding
    private void BindingEmployeeCategoryandType()
    {
        DataSet ds_CategoryList = new DataSet();
        ds_CategoryList = objEmployeeEventData.SelectCategoryDetailsEmployee("");
        // The list is bound only when the first table has rows; the tooltip loop below still runs
        // over whatever items are already in the list.
        if (ds_CategoryList != null)
        {
            if (ds_CategoryList.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ds_CategoryList;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            // DataBind has already copied the rows into list items, so disposing the DataSet here
            // does not empty the list.
            ds_CategoryList.Dispose();
            foreach (ListItem item in ddlEmpCatagory.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
        DataSet ds_TypeList = new DataSet();
        ds_TypeList = objEmployeeEventData.SelectTypeDetailsEmployee("");
        if (ds_TypeList != null)
        {
            if (ds_TypeList.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = ds_TypeList;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            ds_TypeList.Dispose();
            foreach (ListItem item in ddlEmpType.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }

    private void CompanyBinding()
    {
        DataSet ds_Company = new DataSet();
        // The company list depends on the user group name and the session's level rights, with 0
        // as the third argument.
        ds_Company = objShift.SelectCompany(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), 0);
        // Because && short-circuits, a null DataSet never has its tables read.
        if (ds_Company != null && ds_Company.Tables[0].Rows.Count > 0)
        {
            ddlCompany.DataSource = ds_Company;
            ddlCompany.DataTextField = "CompanyName";
            ddlCompany.DataValueField = "CompanyId";
            ddlCompany.DataBind();
        }
        foreach (ListItem item in ddlCompany.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }

    #endregion
    #region Save/Cancel
    protected void btn_save_Click(object sender, EventArgs e)
    {
        InsertPFESIPolicy();       
    }

    private void InsertPFESIPolicy()
    {
        // Blank employer fields default to 0, but these conversions run outside the try block, so
        // non-numeric text here throws out of the method.
        double pfer = 0, esier = 0;      
        pfer = Convert.ToString(txt_PFEmployer.Text) == "" ? 0 : Convert.ToDouble(txt_PFEmployer.Text);
        esier = Convert.ToString(txt_ESIEmployer.Text) == "" ? 0 : Convert.ToDouble(txt_ESIEmployer.Text);
         
        Hashtable htIN = new Hashtable();
        htIN.Add("@tag", "policyName");
        htIN.Add("@PFESIPolicyName", txt_PolicyName.Text);

        // A call tagged "policyName" is used as a lookup; any row returned means the name is
        // taken.
        DataSet ds = objPayrollEventData.InsertPFESIPolicyDetails(htIN);

        // Zero rows means the name is free and the insert can go ahead.
        if (ds.Tables[0].Rows.Count == 0)
        {
            try
            {
                Hashtable htIn = new Hashtable();
                htIn.Add("@PFESIPolicyName", txt_PolicyName.Text);
                htIn.Add("@companyID", Convert.ToInt32(ddlCompany.SelectedItem.Value));
                // Category, type and gender come from session values set in Page_Load, while the
                // company is read directly from the list.
                htIn.Add("@EmployeeCategory", Convert.ToInt16(Session["ddlEmployeeCategory"]));
                htIn.Add("@EmployeeType", Convert.ToInt16(Session["ddlEmployeeType"]));
                // Gender is sent as the text of the Int16 that was stored in session.
                htIn.Add("@Gender", Convert.ToString(Session["ddlGender"]));                
                htIn.Add("@PFEmployer", pfer);
                // The employee fields have no blank default, so an empty box throws here and ends
                // in the catch alert.
                htIn.Add("@PFEmployee", Convert.ToDouble(txt_PFEmployee.Text));
                htIn.Add("@ESIEmployer", esier);
                htIn.Add("@ESIEmployee", Convert.ToDouble(txt_ESIEmployee.Text));
                htIn.Add("@tag", "I");
                objPayrollEventData.InsertPFESIPolicyDetails(htIn);

                string targetPage = "TA_UI_Master_PF_ESIEntryList.aspx";

                string strScript = "";
                strScript += "<script language='javascript'>";
                // The localized message goes inside single quotes in the script, then the page is
                // replaced by the list page.
                strScript += "alert('" + rm.GetString("Alert_PFESIPolicysavedsuccessfully", ci) + "');";
                strScript += "location.replace('" + targetPage + "');";
                strScript += "</script>";
                // Script tags are not added here because the text already has them; the other
                // alerts pass true for that.
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
            }
            catch (Exception)
            {
                // Any failure while building or running the insert shows this one fixed message
                // and leaves the user on the page.
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Policy Cannot Added ');", true);
                return;
            }
        }
        else
        {
            // The same "Alert" key is used here as on the success path.
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_PolicyNameAlreadyExists", ci) + "');", true);
        }
    }

    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        // Goes back to the list page without saving anything.
        Response.Redirect("../Masters/TA_UI_Master_PF_ESIEntryList.aspx");
    }
    #endregion
}
