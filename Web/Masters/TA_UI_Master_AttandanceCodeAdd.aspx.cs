/*
 * Adds an attendance code for a chosen company. Page_Load builds the ResourceManager from the
 * session language, checks add rights and, on first load only, fills the company list and wires
 * the save confirmation. The save handler asks AttandanceCodeEventData whether the code already
 * exists. It then either shows an exists alert, or inserts the code and returns to the attendance
 * code list. Every other method uses the rm and ci fields, so Page_Load must set them before
 * LoadStrings or any handler runs.
 */
using System;
using System.Data;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;
using System.Resources;
using System.Reflection;


public partial class Masters_TA_UI_Master_AttandanceCodeAdd : Base.BasePage
{
    private ResourceManager rm;
    private CultureInfo ci;
    private string strSetAlert;
    cls_Common objcommon = new cls_Common ();

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language value is used as the resource base name looked up in the
        // App_GlobalResources assembly.
        rm = new ResourceManager(lang, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        // UserRights runs on every request, postbacks included, and redirects away when
        // checkRights returns no row for addPrv.
        UserRights();

        ddlCompany.Focus();

        if (!IsPostBack)
        {
            CompanyBinding();
            // The button posts back only if client validation passes and the user confirms, and
            // otherwise the click returns false.
            btn_add.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave") + "');return false;";
            // Each request builds a new page instance, so strSetAlert holds only this one
            // MaxLengthh call with the localized maximum-length message.
            strSetAlert += "<script language='javascript'>";
            strSetAlert += "MaxLengthh(\'" + rm.GetString("Alert_MaximumLengthis", ci) + "\');";
            strSetAlert += "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);
            objcommon.menu("Others", "99");
        }
    }
    #region "Events"
    protected void btn_add_Click(object sender, EventArgs e)
    {
        int intID = 0;
        string AttandanceCode;
        string Attandance;
        string strMode;
        int CompanyID;

        // Single quotes are doubled before the code goes to both CheckAttandance and
        // InsertAttandance.
        AttandanceCode = txt_AttandanceCode.Text.Trim().Replace("'", "''");
        Attandance = Convert.ToString(ddlAttandance.SelectedValue).Trim();
        CompanyID = Convert.ToInt32(ddlCompany.SelectedValue);
        strMode = "I";
        string popupscript = "";

        DataSet dscntRec = new DataSet();
        AttandanceCodeEventData objAttandanceCode = new AttandanceCodeEventData();

        dscntRec = objAttandanceCode.CheckAttandance(intID, AttandanceCode, Attandance, CompanyID,strMode);

        // Each guard keeps a missing DataSet, table, row or null RecCount away from
        // Convert.ToInt16, and any of those falls through to the insert. Example: RecCount 1 shows
        // the exists alert, and RecCount 0 inserts.
        if (dscntRec != null && dscntRec.Tables.Count > 0 && dscntRec.Tables[0].Rows.Count > 0 && dscntRec.Tables[0].Rows[0]["RecCount"] != DBNull.Value && Convert.ToInt16(dscntRec.Tables[0].Rows[0]["RecCount"]) > 0)
        {
            popupscript = "alert('" + rm.GetString("Alert_AttandanceCodealreadyexists", ci) + "');";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", popupscript, true);
        }
        else
        {
            // Requires EmpAutoID in session, because ToString is called on the entry directly.
            int EmpAutoID = Convert.ToInt32(Session["EmpAutoID"].ToString());
            objAttandanceCode.InsertAttandance(AttandanceCode, Attandance, CompanyID, EmpAutoID);
            // After the success alert, location.replace sends the browser to the list page without
            // keeping this page in history.
            popupscript = "alert('" + rm.GetString("Alert_AttandanceCodesavedsuccessfully", ci) + "');location.replace('TA_UI_Master_AttandanceCode.aspx');";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", popupscript, true);
        }
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_AttandanceCode.aspx");
    }
    #endregion
    /// <summary>
    /// Needs ddlAttandance to have at least four markup items, in the order Select prompt, Absent,
    /// Present, Leave, and ddlCompany to have at least one, since this runs before CompanyBinding.
    /// Only item text changes, so item values from markup stay as they are.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Attandance.Text = (rm.GetString("Attandance", ci));
        lbl_AttandanceCode.Text = (rm.GetString("AttandanceCode", ci));
        lbl_IndicatesMandatoryFields.Text = (rm.GetString("IndicatesMandatoryFields", ci));
        lbl_Header.Text = (rm.GetString("AttandanceCode", ci));
        btn_add.Text = "&nbsp;&nbsp;" + (rm.GetString("btn_Save", ci));
        btn_Cancel.Text = "&nbsp;&nbsp;" + (rm.GetString("btn_Back", ci));
        lblCompany.Text = (rm.GetString("EntranceMaster_Company", ci));


        ddlAttandance.Items[0].Text = rm.GetString("Select", ci);
        ddlAttandance.Items[1].Text = rm.GetString("Dash_Absent", ci);
        ddlAttandance.Items[2].Text = rm.GetString("AttendanceCode_Present", ci);
        ddlAttandance.Items[3].Text = rm.GetString("LeaveApplication_Leave", ci);

        RequiredFieldValidator2.ErrorMessage = rm.GetString("Alert_Select_Company", ci);
        RequiredFieldValidator1.ErrorMessage = (rm.GetString("Alert_SelectAttandance", ci));
        RequiredFieldValidator3.ErrorMessage = (rm.GetString("Alert_EnterAttandanceCode", ci));

        ddlCompany.Items[0].Text = rm.GetString("Select", ci);

    }
    /// <summary>
    /// An empty first table from checkRights for the user group's add privilege redirects to
    /// MasterLandingPage.
    /// </summary>
    private void UserRights()
    {
        Cls_CheckUser objCheckUser = new Cls_CheckUser();
        DataSet ds_CheckUser = new DataSet();
        ds_CheckUser = objCheckUser.checkRights(99, Convert.ToInt32(Session["userGroup_Id"]),"addPrv");
        if (ds_CheckUser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    /// <summary>
    /// Loads the companies for the session's user group and level rights. When none come back, the
    /// list keeps only its markup items. Every item then gets a title equal to its text, which
    /// shows as a tooltip.
    /// </summary>
    private void CompanyBinding()
    {
        ShiftEvenData objShift = new ShiftEvenData();
        string userName = string.Empty;
        DataSet dsCompany = new DataSet();
        userName = Convert.ToString(Session["UserGroupName"]);
        dsCompany = objShift.SelectCompany(userName, Convert.ToString(Session["LevelRights"]), 0);
        if (dsCompany != null && dsCompany.Tables[0].Rows.Count > 0)
        {
            ddlCompany.DataSource = dsCompany;
            ddlCompany.DataTextField = "CompanyName";
            ddlCompany.DataValueField = "CompanyId";
            ddlCompany.DataBind();
        }
        foreach (ListItem item in ddlCompany.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }

}
