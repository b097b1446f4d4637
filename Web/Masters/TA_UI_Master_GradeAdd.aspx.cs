/*
 * Adds a grade. Every request loads localized captions from the active language's resource set and
 * runs the rights check, so a user without the add right for menu 228 is sent to the landing page
 * even on a postback. The confirm prompt and the max-length alert script are wired only on the
 * first load. On save, a name already in use stops the insert; otherwise the grade is inserted
 * with the chosen level and the logged-in employee id, and the user is redirected to the grade
 * list.
 */
using System;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Globalization;
using BusinessAccessLayer.FrameWork;
using Base;

public partial class Masters_TA_UI_Master_GradeAdd : BasePage
{
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    cls_Common objcommon = new cls_Common();
    GenericEventdata objGeneric = new GenericEventdata();
    ResourceManager rm;
    CultureInfo ci;
    string strSetAlert;
    int EmpId;

    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);
        // Throws if the session has no EmpAutoID, so a logged-in session must exist before
        // anything else on the page runs.
        EmpId = Convert.ToInt32(Session["EmpAutoID"].ToString());
        string strAssemblyName = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strAssemblyName, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        UserRights();

        txt_GradeName.Focus();

        if (!IsPostBack)
        {
            // The confirm only appears when client validation passes; otherwise return false stops
            // the postback, so btn_add_Click only sees validated input.
            btn_add.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";
            strSetAlert += "<script language='javascript'>";
            strSetAlert = strSetAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);
            objcommon.menu("EmployeeMaster", "228");
        }
    }

    protected void btn_add_Click(object sender, EventArgs e)
    {
        // Single quotes are doubled for SQL text, so Men's becomes Men''s; the same escaped value
        // goes to both the duplicate check and the insert.
        String Grade = txt_GradeName.Text.Trim().Replace("'", "''");

        int GradeLevel = Convert.ToInt16(ddl_Grade.SelectedValue);

        // Grade id 0 excludes no grade: every live grade of the name counts.
        if (objGeneric.CheckGradeName_Updates(0, Grade) > 0)
        {
            Message(rm.GetString("Masters_Generic_Grade_Already_Declared", ci));
            return;
        }
        objGeneric.InsertGrade(Grade, GradeLevel, EmpId);

        MessageWithRedirect(rm.GetString("Alert_Gradesavedsuccessfully", ci), "TA_UI_Master_GradeList.aspx");
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_GradeList.aspx");
    }

    private void LoadStrings(CultureInfo ci)
    {
        lbl_GradeName.Text = rm.GetString("Grade_GradeName", ci);
        lbl_GradeLevel.Text = rm.GetString("Grade_GradeLevel", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        RequiredFieldValidator2.ErrorMessage = rm.GetString("Validator_Grade_GradeName", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Validator_Grade_GradeLevel", ci);
        lbl_HeaderGrade.Text = rm.GetString("Masters_Generic_Grade", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        // Assumes the drop-down's first item is the placeholder entry defined in the markup.
        ddl_Grade.Items[0].Text = rm.GetString("Select", ci);
    }

    #region User Rights Checking
    private void UserRights()
    {
        // Asks for the add privilege on menu 228; an empty first table means no right, and
        // Response.Redirect ends the request there.
        this.ds_Checkuser = this.objCheckUser.checkRights(228, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (this.ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    #endregion
}
