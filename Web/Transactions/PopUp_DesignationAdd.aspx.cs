/*
 * Adds a designation to a selected company, with a grade and an optional leave policy, from a
 * pop-up form. Page_Load localises the labels and sends users without add rights on page 17 to the
 * landing page. It then reads the login employee and user group from the session and checks
 * licence page 228, whose absence hides the grade row and switches the grade list to standard
 * grades. On first load it fills the policy, grade and company lists and wires a confirm prompt to
 * the save button; loadcss then picks right-to-left or left-to-right style sheets on every
 * request. btn_add_Click saves only when a company is chosen and no designation of that name
 * exists in it.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Threading;
using System.Resources;
using System.Globalization;
using System.IO;

public partial class Transactions_PopUp_DesignationAdd : Page
{
    #region Class Declaration
    /// <summary>
    /// Built in Page_Load and rebuilt in loadcss from the same session language.
    /// </summary>
    private ResourceManager rm;
    CultureInfo ci;
    cls_Master_Title objTitle = new cls_Master_Title();
    LeaveEventData objLeavePolicy = new LeaveEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    cls_Common objClassCommon = new cls_Common();
    ShiftEvenData objShift = new ShiftEvenData();
    private int Count;
    private int EmpID;
    private string strSetAlert;
    /// <summary>
    /// Set in Page_Load from the licence check before fillGradeddl reads it; 0 means page 228 is
    /// not licensed.
    /// </summary>
    int gradeMasterExists;
    string gstrUserGroupName = string.Empty;

    #endregion

    #region "External Stylesheet Loading"
    protected void Page_Load(object sender, EventArgs e)
    {
        //Resource File Coding Multilingual
        string _strActiveLanguage;
        _strActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(_strActiveLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        // LoadStrings sets the text of Items[0] in the grade and policy lists, so both lists need
        // at least one item at this point.
        LoadStrings(ci);
        // Rights are checked before the session values are read; a redirect from UserRights ends
        // the request here.
        UserRights();
        try
        {
            // A missing EmpAutoID throws here, and the catch sends the user to the index page; the
            // redirect ends the request.
            EmpID = Convert.ToInt32((Session["EmpAutoID"].ToString()));

            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        }
        catch (Exception ex)
        {
            Response.Redirect("../Index.aspx");
            Response.Write(ex.ToString());
        }
        gradeMasterExists = objClassCommon.CheckPageExistsInLicense(228);
        if (gradeMasterExists == 0)
        {
            // Without the licence the grade row is hidden and its required-field validator is
            // marked valid.
            trStatus.Style.Add("display", "none");
            RequiredFieldValidator3.IsValid = true;
        }
        if (IsPostBack == false)
        {
            this.fillPolicyddl();
            this.fillGradeddl();
            // Focus is set on txt_TitleName and then on ddlCompany; the later call wins.
            txt_TitleName.Focus();
            ddlCompany.Focus();
            CompanyBinding();
            // Client validation runs first. Only a valid page shows the confirm prompt, and a
            // false return from either step cancels the postback.
            btn_add.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";
            strSetAlert += "<script language='javascript'>";
            strSetAlert = strSetAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            this.Page.RegisterStartupScript("MaxLengthh", strSetAlert);
            objClassCommon.menu("EmployeeMaster", "17");
        }
        //Style Sheet based on user settings
        loadcss();
    }


    private void loadcss()
    {
        string _strActiveLanguage;
        _strActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(_strActiveLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        htmlShiftAllocation.Attributes.Add("dir", rm.GetString("Direction", ci));

        // Only the exact Arabic resource name selects the right-to-left files.
        if (_strActiveLanguage == "Resources.Resource_AR")
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styleselect2.Href = "../plugins/select2/select2.min-rtl.css";
            styleAutocomp.Href = "../bootstrap/css/autoCompleteNew-rtl.css";
        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            styleselect2.Href = "../plugins/select2/select2.min.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styleAutocomp.Href = "../bootstrap/css/autoCompleteNew.css";
        }
    }

    #endregion

    #region Company

    private void CompanyBinding()
    {
        DataSet ds = new DataSet();
        // Companies are filtered by the user group and the session's level rights; the last
        // argument is passed as 0.
        ds = objShift.SelectCompany(Convert.ToString(gstrUserGroupName), Convert.ToString(Session["LevelRights"]), 0);
        // A null result or an empty table leaves the list as it was; each item then gets its own
        // text as a tooltip.
        if (ds != null && ds.Tables[0].Rows.Count > 0)
        {
            ddlCompany.DataSource = ds;
            ddlCompany.DataTextField = "CompanyName";
            ddlCompany.DataValueField = "CompanyId";
            ddlCompany.DataBind();
        }

        foreach (ListItem li in ddlCompany.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

    #endregion
    #region "Fill Drop Down Lists"
    private void fillPolicyddl()
    {
        DataSet ds = new DataSet();
        // An empty condition is passed, and the result is expected to have at least one table.
        ds = objLeavePolicy.SelectAllLeavePolicy(String.Empty);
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
        string strCond = string.Empty;

        DataSet ds = new DataSet();
        // Without the licence, CheckGradeNamesStandard runs before the standard grades are read;
        // with it, the grade master list is used.
        if (gradeMasterExists == 0)
        {
            objTitle.CheckGradeNamesStandard();
            ds = objTitle.SelectGradesStandard(strCond);
        }
        else
        {
            ds = objTitle.SelectGrades(strCond);
        }

        if (ds.Tables[0].Rows.Count > 0)
        {
            ddl_Grade.DataSource = ds;
            ddl_Grade.DataTextField = "Grade_Name";
            ddl_Grade.DataValueField = "Grade_Id";
            ddl_Grade.DataBind();
            if (gradeMasterExists == 0)
            {
                // Without the licence the item at index 1 is preselected after binding.
                ddl_Grade.SelectedIndex = 1;
            }
        }
        ds.Dispose();
        foreach (ListItem li in ddl_Grade.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
    #endregion
    #region "Load Strings"
    private void LoadStrings(CultureInfo ci)
    {
        // This label uses fixed English text, while the others come from resources.
        lbl_DesignationName.Text = "Designation Name";
        lbl_DesignationDescription.Text = rm.GetString("Designation_DesignationDesc", ci);
        lbl_GradeName.Text = rm.GetString("Grade_GradeName", ci);
        lbl_LeavePolicy.Text = rm.GetString("Employee_LeavePolicy", ci);
        lbl_IndicatesMandatoryFieds.Text = rm.GetString("IndicatesMandatoryFields", ci);
        ReqValTitleName.ErrorMessage = rm.GetString("Validator_Designation_DesignationName", ci);
        RequiredFieldValidator3.ErrorMessage = rm.GetString("Validator_Designation_Grade", ci);
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        ddl_Grade.Items[0].Text = rm.GetString("Select", ci);
        ddl_Policy.Items[0].Text = rm.GetString("Select", ci);
    }
    #endregion

    private void UserRights()
    {
        // Asks for the addPrv right on 17 for the session's user group; an empty result means no
        // right.
        ds_Checkuser = objCheckUser.checkRights(17, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    #region "Save button click"
    protected void btn_add_Click(object sender, EventArgs e)
    {
        // Name and description are trimmed and HTML-encoded before they are inserted.
        string strName = Server.HtmlEncode(txt_TitleName.Text.Trim());
        string strDesc = Server.HtmlEncode(txt_TitleDesc.Text.Trim());
        int CompId = 0;
        // "0" stands for no company selected and leaves CompId at 0.
        if (ddlCompany.SelectedValue != "0")
        {
            CompId = Convert.ToInt32(ddlCompany.SelectedValue);
        }
        if (CompId != 0)
        {
            // The duplicate check is limited to the chosen company. It gets the trimmed name with
            // each apostrophe doubled, so "O'Neil" becomes "O''Neil".
            Count = objTitle.CheckTilteName_Insert(txt_TitleName.Text.Trim().Replace("'", "''"), CompId);
            // The grade value must be numeric here, or Convert throws.
            int grade = Convert.ToInt32(ddl_Grade.SelectedValue);
            int plcy = 0;
            // The policy is optional: the "-Select-" value leaves plcy at 0.
            if (ddl_Policy.SelectedValue != "-Select-")
            {
                plcy = Convert.ToInt32(ddl_Policy.SelectedValue);
            }
            if (Count == 0)
            {
                // The login employee ID read in Page_Load is stored with the new designation.
                objTitle.InsertTitleFirstDetails(strName, strDesc, CompId, plcy, grade, EmpID);

                string strMessage = "alert('" + rm.GetString("Alert_Designationsavedsuccessfully", ci) + "');";
                Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strMessage, true);
            }
            else
            {
                string strMessage = "alert('" + rm.GetString("Alert_DesingationNameAlreadyExits", ci) + "');";
                Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strMessage, true);
            }
        }
        else
        {
            ddlCompany.Focus();
            string strMessage = "alert('" + rm.GetString("Alert_Select_Company", ci) + "');";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strMessage, true);
        }
    }
    #endregion

    /// <summary>
    /// Gives every grade item its text as a tooltip whenever the list is data-bound.
    /// </summary>
    protected void ddl_Grade_DataBound(object sender, EventArgs e)
    {
        DropDownList ddlGrade = sender as DropDownList;
        if (ddlGrade != null)
        {
            foreach (ListItem item in ddlGrade.Items)
            {
                item.Attributes["title"] = item.Text; 
            }
        }
    }

}
