/*
 * Adds a designation for a chosen company, together with a grade and a leave policy. Page_Load
 * checks the add right for page 17, reads the employee id and user group from session, and asks
 * whether page 228 exists in the license. On the first request it fills the policy, grade and
 * company lists. When page 228 is absent, the grade row is hidden and fillGradeddl loads the
 * standard grade set with its second entry preselected. btn_add_Click rejects a missing company,
 * checks the name for duplicates within that company, inserts only when none is found, and reports
 * each outcome through a startup alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;

public class Master_TA_UI_Master_TitleFirstAdd : Base.BasePage
{
    protected Label lbl_HeaderDesignation;
    protected SiteMapPath site;
    protected Label lbl_IndicatesMandatoryFieds;
    protected Label lblCompany;
    protected DropDownList ddlCompany;
    protected Label lbl_DesignationName;
    protected TextBox txt_TitleName;
    protected RequiredFieldValidator ReqValTitleName;
    protected Label lbl_DesignationDescription;
    protected TextBox txt_TitleDesc;
    protected Label lbl_GradeName;
    protected DropDownList ddl_Grade;
    protected RequiredFieldValidator RequiredFieldValidator3;
    protected HtmlGenericControl trStatus;
    protected Label lbl_LeavePolicy;
    protected DropDownList ddl_Policy;
    protected ValidationSummary ValSumRoute;
    protected LinkButton btn_add;
    protected LinkButton btn_cancel;

    ResourceManager rm;
    CultureInfo ci;
    cls_Master_Title objTitle = new cls_Master_Title();
    LeaveEventData objLeavePolicy = new LeaveEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    cls_Common objClassCommon = new cls_Common();
    ShiftEvenData objShift = new ShiftEvenData();
    /// <summary>
    /// Result of the duplicate-name check; zero means the name is free for the company.
    /// </summary>
    int Count;
    string gstrUserGroupName = string.Empty;
    int EmpID;
    string strSetAlert = string.Empty;

    /// <summary>
    /// Zero means page 228 is not in the license; it is set before the dropdowns are filled because
    /// fillGradeddl reads it.
    /// </summary>
    int gradeMasterExists;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string sSessionLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(sSessionLanguage, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // LoadStrings relabels the first item of ddl_Grade and ddl_Policy, so both lists must
        // already hold an item from the page markup, or Items[0] throws.
        LoadStrings(ci);
        // Redirects to the landing page when the group has no addPrv row for page 17; this runs
        // before the session employee id is read.
        UserRights();

        try
        {
            EmpID = Convert.ToInt32(Session["EmpAutoID"].ToString());
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        }
        catch (Exception Ex)
        {
            // The redirect ends the request, so a missing or non-numeric EmpAutoID in session
            // sends the user to "../Index.aspx".
            Response.Redirect("../Index.aspx");
            Response.Write(Ex.ToString());
        }

        //-----------------Standard Changes------------------   
        gradeMasterExists = objClassCommon.CheckPageExistsInLicense(228);

        if (gradeMasterExists == 0)
        {
            // The grade row is hidden and its required validator is marked valid, since the user
            // cannot pick a grade there; fillGradeddl preselects one instead.
            trStatus.Style.Add("display", "none");
            this.RequiredFieldValidator3.IsValid = true;
        }

        if (!IsPostBack)
        {
            fillPolicyddl();
            fillGradeddl();
            txt_TitleName.Focus();
            // Focus is called twice and the later call wins, so the company list gets the initial
            // focus.
            ddlCompany.Focus();
            CompanyBinding();
            // The confirm appears only when client validation passes; the final "return false"
            // stops the postback when validation fails or the user cancels.
            btn_add.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";
            // Registers a startup call to the client function MaxLengthh with the localized
            // maximum-length message.
            strSetAlert = strSetAlert + "<script language='javascript'>";
            strSetAlert = strSetAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert = strSetAlert + "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);
            objClassCommon.menu("EmployeeMaster", "17");
        }

    }

    private void CompanyBinding()
    {
        DataSet ds_Company = new DataSet();
        // The company list depends on the user group and the session "LevelRights"; a null DataSet
        // or empty first table leaves the dropdown with its markup items.
        ds_Company = objShift.SelectCompany(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), 0);
        if (ds_Company != null && ds_Company.Tables[0].Rows.Count > 0)
        {
            ddlCompany.DataSource = ds_Company;
            ddlCompany.DataTextField = "CompanyName";
            ddlCompany.DataValueField = "CompanyId";
            ddlCompany.DataBind();
        }
        // Each item gets its own text as a title attribute, which browsers show as a tooltip.
        foreach (ListItem li in ddlCompany.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

    private void fillPolicyddl()
    {
        DataSet ds = new DataSet();
        // An empty filter is passed; when no rows come back, the dropdown keeps only its markup
        // items.
        ds = objLeavePolicy.SelectAllLeavePolicy(string.Empty);
        if (ds.Tables[0].Rows.Count > 0)
        {
            ddl_Policy.DataSource = ds;
            ddl_Policy.DataTextField = "PolicyName";
            ddl_Policy.DataValueField = "Policy_Id";
            ddl_Policy.DataBind();
        }
        ds.Dispose();
        foreach (ListItem li in ddl_Policy.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

    private void fillGradeddl()
    {
        string strFilter = string.Empty;
        DataSet ds = new DataSet();
        //------Standard Changes-----------
        if (gradeMasterExists == 0)
        {
            // Without the licensed grade master, CheckGradeNamesStandard runs before the standard
            // grade set is read.
            objTitle.CheckGradeNamesStandard();
            ds = objTitle.SelectGradesStandard(strFilter);
        }
        else
        {
            ds = objTitle.SelectGrades(strFilter);
        }
        if (ds.Tables[0].Rows.Count > 0)
        {
            ddl_Grade.DataSource = ds;
            ddl_Grade.DataTextField = "Grade_Name";
            ddl_Grade.DataValueField = "Grade_Id";
            ddl_Grade.DataBind();
            //---Standard Changes---
            if (gradeMasterExists == 0)
            {
                // Preselects index 1 so the hidden grade still carries a value; this needs at
                // least two items in the list after binding.
                ddl_Grade.SelectedIndex = 1;
            }
        }
        ds.Dispose();
        foreach (ListItem li in ddl_Grade.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
    private void LoadStrings(CultureInfo ci)
    {
        lbl_DesignationName.Text = rm.GetString("Designation_DesignationName", ci);
        lbl_DesignationDescription.Text = rm.GetString("Designation_DesignationDesc", ci);
        lbl_GradeName.Text = rm.GetString("Grade_GradeName", ci);
        lbl_LeavePolicy.Text = rm.GetString("Employee_LeavePolicy", ci);

        lbl_IndicatesMandatoryFieds.Text = rm.GetString("IndicatesMandatoryFields", ci);

        ReqValTitleName.ErrorMessage = rm.GetString("Validator_Designation_DesignationName", ci);
        RequiredFieldValidator3.ErrorMessage = rm.GetString("Validator_Designation_Grade", ci);

        lbl_HeaderDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
     
        // Only the first item's text changes; its value stays as set in markup.
        ddl_Grade.Items[0].Text = rm.GetString("Select", ci);
        ddl_Policy.Items[0].Text = rm.GetString("Select", ci);
    }
    private void UserRights()
    {
        // Only the presence of a row for "addPrv" is checked; no column value is read.
        ds_Checkuser = objCheckUser.checkRights(17, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    /// <summary>
    /// The text is HTML-encoded before storage. The duplicate check is given the name with quotes
    /// doubled but not encoded.
    /// </summary>
    protected void btn_add_Click(object sender, EventArgs e)
    {
        string strTitleName = Server.HtmlEncode(txt_TitleName.Text.Trim());
        string strTitleDesc = Server.HtmlEncode(txt_TitleDesc.Text.Trim());
        int CompanyID = 0;
        // A selected value of "0" leaves CompanyID at zero, which takes the select-company branch
        // below.
        if (ddlCompany.SelectedValue != "0")
        {
            CompanyID = Convert.ToInt32(ddlCompany.SelectedValue);
        }
        if (CompanyID != 0)
        {
            Count = objTitle.CheckTilteName_Insert(txt_TitleName.Text.Trim().Replace("'", "''"),CompanyID);

            // The grade value must parse as an integer, or Convert.ToInt32 throws FormatException.
            int intGrade = Convert.ToInt32(ddl_Grade.SelectedValue);
            int IsActive = 0;
            // IsActive holds the selected policy id and stays 0 when the value is "-Select-".
            if (ddl_Policy.SelectedValue != "-Select-")
            {
                IsActive = Convert.ToInt32(ddl_Policy.SelectedValue);
            }
            if (Count == 0)
            {
                objTitle.InsertTitleFirstDetails(strTitleName, strTitleDesc, CompanyID , IsActive , intGrade, EmpID);
                // location.replace swaps the current history entry for the list page, so Back does
                // not return to the filled form.
                string sScript = "alert('" + rm.GetString("Alert_Designationsavedsuccessfully", ci) + "');location.replace('TA_UI_Master_TitleFirstList.aspx');";
                Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", sScript, true);
            }
            else
            {
                // On a duplicate name nothing is saved and the form keeps what was entered.
                string sScript = "alert('" + rm.GetString("Alert_DesingationNameAlreadyExits", ci) + "');";
                Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", sScript, true);
            }
        }
        else
        {
            ddlCompany.Focus();
            string sScript = "alert('" + rm.GetString("Alert_Select_Company", ci) + "');";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", sScript, true);
        }
    }
    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_TitleFirstList.aspx");
    }
    protected void ddl_Grade_DataBound(object sender, EventArgs e)
    {
        // A sender that is not a DropDownList is ignored; otherwise each item gets its text as
        // title, as CompanyBinding and the fill methods do.
        DropDownList ddl = sender as DropDownList;
        if (ddl != null)
        {
            foreach (ListItem DropList in ddl.Items)
            {
                DropList.Attributes["title"] = DropList.Text;
            }
        }
    }
}
