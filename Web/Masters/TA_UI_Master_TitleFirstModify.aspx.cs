#pragma warning disable 1591

using System;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Web.UI.WebControls;

/// <summary>
/// Master_TA_UI_Master_TitleFirstModify class.
/// </summary>
public class Master_TA_UI_Master_TitleFirstModify : global::Base.BasePage, global::System.Web.SessionState.IRequiresSessionState {

    private ResourceManager rm;
    private string strSetAlert;
    private CultureInfo ci;
    private int TitleId;
    private int Count;
    private int EmpID;
    private int gradeMasterExists;

    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private cls_Master_Title objTitle = new cls_Master_Title();
    private LeaveEventData objLeavePolicy = new LeaveEventData();
    private cls_Common objClassCommon = new cls_Common();
    private DataSet ds_Title = new DataSet();
    private DataSet ds_Checkuser = new DataSet();
    private ShiftEvenData objShift = new ShiftEvenData();
    private string gstrUserGroupName = string.Empty;

    /// <summary>
    /// lbl_HeaderDesignation control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lbl_HeaderDesignation;
    
    /// <summary>
    /// site control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    
    /// <summary>
    /// lbl_IndicatesMandatoryFieds control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFieds;
    
    /// <summary>
    /// lblCompany control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lblCompany;

    /// <summary>
    /// ddlCompany control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddlCompany;
    
    /// <summary>
    /// lbl_DesignationName control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lbl_DesignationName;
    
    /// <summary>
    /// txt_TitleName control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txt_TitleName;
    
    /// <summary>
    /// ReqValTitleName control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator ReqValTitleName;
    
    /// <summary>
    /// lbl_DesignationDescription control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lbl_DesignationDescription;
    
    /// <summary>
    /// txt_TitleDesc control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txt_TitleDesc;
    
    /// <summary>
    /// lbl_GradeName control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lbl_GradeName;
    
    /// <summary>
    /// ddl_Grade control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddl_Grade;
    
    /// <summary>
    /// RequiredFieldValidator3 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
    
    /// <summary>
    /// trStatus control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trStatus;
    
    /// <summary>
    /// lbl_LeavePolicy control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lbl_LeavePolicy;
    
    /// <summary>
    /// ddl_Policy control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddl_Policy;
    
    /// <summary>
    /// ValSumRoute control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.ValidationSummary ValSumRoute;
    
    /// <summary>
    /// btn_Modify control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.LinkButton btn_Modify;
    
    /// <summary>
    /// btn_cancel control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.LinkButton btn_cancel;

    /// <summary>
    /// Order matters: the ResourceManager and culture must exist before LoadStrings, and UserRights
    /// redirects before any data is loaded when the user group has no modify right on page 17.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e) {
        base.Page_Load(sender, e);
        string activeLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(activeLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        UserRights();
        if (Session["UserGroupName"] != null) {
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        }
        // TitleId comes from the query string on every request, including postbacks, so
        // btn_Modify_Click updates the title named in the URL; a missing or non-numeric value
        // throws here.
        TitleId = Convert.ToInt32(Request.QueryString["TitleId"].ToString());
        try {
            // A missing employee session sends the user to the index page; Response.Redirect ends
            // the request, so the following Write is not reached.
            EmpID = Convert.ToInt32(Session["EmpAutoID"].ToString());
        } catch (Exception ex) {
            Response.Redirect("../Index.aspx");
            Response.Write(ex.ToString());
        }
        // Licence check for page 228: a result of 0 hides the trStatus row on every request.
        gradeMasterExists = objClassCommon.CheckPageExistsInLicense(228);
        if (gradeMasterExists == 0) {
            trStatus.Style.Add("display", "none");
        }
        // The lists are filled only on the first request; on postback they and the user's
        // selections come back from view state.
        if (!IsPostBack) {
            // Policy and grade lists are filled before LoadTitle so that setting SelectedValue on
            // them can find the stored value.
            fillPolicyddl();
            fillGradeddl();
            ddlCompany.Focus();
            // The company list is bound before LoadTitle for the same reason; LoadTitle then
            // selects the title's company.
            CompanyBinding();
            LoadTitle(TitleId);
            txt_TitleName.Focus();
            // Save asks for confirmation only after client-side validation passes; returning false
            // otherwise stops the postback.
            btn_Modify.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";
            strSetAlert += "<script language='javascript'>";
            strSetAlert = strSetAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);
            objClassCommon.menu("EmployeeMaster", "17");
        }
    }

    private void CompanyBinding() {
        DataSet dsCompany = new DataSet();
        // Companies are limited by the session's user group and level rights; with no rows the
        // list keeps only its markup items.
        dsCompany = objShift.SelectCompany(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), 0);
        if (dsCompany != null && dsCompany.Tables[0].Rows.Count > 0) {
            ddlCompany.DataSource = dsCompany;
            ddlCompany.DataTextField = "CompanyName";
            ddlCompany.DataValueField = "CompanyId";
            ddlCompany.DataBind();
        }
        // Each option gets a tooltip equal to its text so long names can be read in a narrow list.
        foreach (ListItem item in ddlCompany.Items) {
            item.Attributes.Add("title", item.Text);
        }
    }

    /// <summary>
    /// Loads one title by id; if no row is found the fields keep their defaults. Stored name and
    /// description are HTML-encoded, so they are decoded for editing.
    /// </summary>
    private void LoadTitle(int id) {
        ds_Title = objTitle.SelectTitleFirstDetailsById(id, gstrUserGroupName);
        if (ds_Title.Tables[0].Rows.Count > 0) {
            txt_TitleName.Text = Server.HtmlDecode(ds_Title.Tables[0].Rows[0]["TitleName"].ToString());
            txt_TitleDesc.Text = Server.HtmlDecode(ds_Title.Tables[0].Rows[0]["TitleDescription"].ToString());
            ddl_Grade.SelectedValue = ds_Title.Tables[0].Rows[0]["GradeID"].ToString();
            ddl_Policy.SelectedValue = ds_Title.Tables[0].Rows[0]["LeavePolicyId"].ToString();
            // LevelID holds the company id and is matched against the CompanyId values bound in
            // CompanyBinding.
            ddlCompany.SelectedValue = Convert.ToString(ds_Title.Tables[0].Rows[0]["LevelID"]);
        }
        ds_Title.Dispose();
    }

    /// <summary>
    /// An empty string asks for all leave policies. Bound items are appended after the markup's
    /// first item, which LoadStrings relabels.
    /// </summary>
    private void fillPolicyddl() {
        DataSet dsPolicy = new DataSet();
        dsPolicy = objLeavePolicy.SelectAllLeavePolicy(string.Empty);
        if (dsPolicy.Tables[0].Rows.Count > 0) {
            ddl_Policy.DataSource = dsPolicy;
            ddl_Policy.DataTextField = "PolicyName";
            ddl_Policy.DataValueField = "Policy_Id";
            ddl_Policy.DataBind();
        }
        dsPolicy.Dispose();
        foreach (ListItem item in ddl_Policy.Items) {
            item.Attributes.Add("title", item.Text);
        }
    }

    /// <summary>
    /// An empty filter asks for all grades.
    /// </summary>
    private void fillGradeddl() {
        string filter = string.Empty;
        DataSet dsGrade = new DataSet();
        dsGrade = objTitle.SelectGrades(filter);
        if (dsGrade.Tables[0].Rows.Count > 0) {
            ddl_Grade.DataSource = dsGrade;
            ddl_Grade.DataTextField = "Grade_Name";
            ddl_Grade.DataValueField = "Grade_Id";
            ddl_Grade.DataBind();
        }
        dsGrade.Dispose();
        foreach (ListItem item in ddl_Grade.Items) {
            item.Attributes.Add("title", item.Text);
        }
    }

    /// <summary>
    /// Items[0] of the grade and policy lists must exist in markup; this runs before the lists are
    /// bound, so it relabels the placeholder entry.
    /// </summary>
    private void LoadStrings(CultureInfo ci) {
        lbl_DesignationName.Text = rm.GetString("Designation_DesignationName", ci);
        lbl_DesignationDescription.Text = rm.GetString("Designation_DesignationDesc", ci);
        lbl_GradeName.Text = rm.GetString("Grade_GradeName", ci);
        lbl_LeavePolicy.Text = rm.GetString("Employee_LeavePolicy", ci);
        lbl_IndicatesMandatoryFieds.Text = rm.GetString("IndicatesMandatoryFields", ci);
        ReqValTitleName.ErrorMessage = rm.GetString("Validator_Designation_DesignationName", ci);
        RequiredFieldValidator3.ErrorMessage = rm.GetString("Validator_Designation_Grade", ci);
        lbl_HeaderDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        btn_Modify.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        ddl_Grade.Items[0].Text = rm.GetString("Select", ci);
        ddl_Policy.Items[0].Text = rm.GetString("Select", ci);
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
    }

    /// <summary>
    /// The query uses page id 17 and the "modifyPrv" right; no rows means no permission.
    /// </summary>
    private void UserRights() {
        ds_Checkuser = objCheckUser.checkRights(17, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0) {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    /// <summary>
    /// Sets tooltips again after a data bind that is wired in markup; the loops in the fill methods
    /// do the same after their own binds.
    /// </summary>
    protected void ddl_Grade_DataBound(object sender, EventArgs e) {
        DropDownList list = sender as DropDownList;
        if (list != null) {
            foreach (ListItem item in list.Items) {
                item.Attributes["title"] = item.Text;
            }
        }
    }

    protected void btn_Modify_Click(object sender, EventArgs e) {
        // Values are HTML-encoded, so a name like O'Neil & Co is saved as O&#39;Neil
        // &amp; Co.
        string titleName = Server.HtmlEncode(txt_TitleName.Text.Trim());
        string titleDesc = Server.HtmlEncode(txt_TitleDesc.Text.Trim());
        int companyId = 0;
        // "0" is treated as "no company chosen" and leads to the select-company alert below.
        if (ddlCompany.SelectedValue != "0") {
            companyId = Convert.ToInt32(ddlCompany.SelectedValue);
        }
        if (companyId != 0) {
            // The duplicate check gets the trimmed, quote-doubled name without HTML encoding,
            // while the update stores the encoded form. It excludes the current TitleId so keeping
            // the same name is allowed, and it only compares within companyId.
            Count = objTitle.CheckTilteName_Updates(txt_TitleName.Text.Trim().Replace("'", "''"), TitleId, companyId);
            // The required-field validator on the grade list is relied on to give a numeric value
            // here.
            int gradeId = Convert.ToInt32(ddl_Grade.SelectedValue);
            int policyId = 0;
            // The placeholder is recognised by the value "-Select-"; any other value must be
            // numeric.
            if (ddl_Policy.SelectedValue != "-Select-") {
                policyId = Convert.ToInt32(ddl_Policy.SelectedValue);
            }
            // A non-zero count means the name is already in use in this company, so nothing is
            // saved.
            if (Count == 0) {
                objTitle.UpdateTitleFirstDetails(titleName, titleDesc, companyId, policyId, gradeId, EmpID, TitleId);
                // On success the alert shows and the browser returns to the list. location.replace
                // keeps this edit page out of the history.
                string script = "alert('" + rm.GetString("Alert_Designationmodifiedsuccessfully", ci) + "');location.replace('TA_UI_Master_TitleFirstList.aspx');";
                Page.ClientScript.RegisterStartupScript(base.GetType(), "alertBox", script, true);
                return;
            }
            base.Message(rm.GetString("Alert_DesingationNameAlreadyExits", ci));
            return;
        }
        ddlCompany.Focus();
        string alertScript = "alert('" + rm.GetString("Alert_Select_Company", ci) + "');";
        Page.ClientScript.RegisterStartupScript(base.GetType(), "alertBox", alertScript, true);
    }

    protected void btn_cancel_Click(object sender, EventArgs e) {
        Response.Redirect("TA_UI_Master_TitleFirstList.aspx");
    }

    public Master_TA_UI_Master_TitleFirstModify() {
    }
}

#pragma warning restore 1591
