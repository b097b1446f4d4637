/*
 * Adds an overtime type for a company and an overtime category. On every request it checks the add
 * right for page id 100 and loads the localised labels; on the first request it also binds the
 * company list and attaches a confirm step to the save button. Save asks CheckOtType whether the
 * name already exists and shows an alert if it does; otherwise it calls InsertOtType and sends the
 * browser back to the overtime type list.
 */
using System;
using System.Data;
using System.Resources;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Threading;
using System.Reflection;

public class Masters_TA_UI_Master_OverTimeTypeAdd : Base.BasePage
{
    ResourceManager rm;
    System.Globalization.CultureInfo ci;
    string strSetAlert;
    cls_Common objCommon = new cls_Common();

    protected Label lbl_Header;
    protected SiteMapPath site;
    protected Label lbl_IndicatesMandatoryFields;
    protected Label lblCompany;
    protected DropDownList ddlCompany;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected Label lbl_OtCat;
    protected DropDownList ddlOt;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected Label lbl_OverTimeType;
    protected TextBox txt_OverTimeType;
    protected RequiredFieldValidator RequiredFieldValidator3;
    protected LinkButton btn_add;
    protected LinkButton btn_Cancel;
    protected ValidationSummary ValidationSummary1;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string selectedLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(selectedLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        // These steps run on postbacks as well as on the first load, so the labels are set and the
        // rights checked on every request.
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // LoadStrings runs before CompanyBinding and expects ddlCompany to already hold at least
        // one item and ddlOt at least four; with fewer, the Items indexer throws.
        LoadStrings(ci);

        UserRights();
        ddlCompany.Focus();

        if (!IsPostBack)
        {
            CompanyBinding();

            // The page validators run first on the client. Only if they pass is the confirm dialog
            // shown; its answer decides the postback, and a failed validation returns false so
            // nothing is posted.
            btn_add.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";
            strSetAlert += "<script language='javascript'>";
            strSetAlert = strSetAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);

            objCommon.menu("Others", "100"); //select menu
        }
    }

    /// <summary>
    /// CompanyBinding
    /// </summary>
    private void CompanyBinding()
    {
        ShiftEvenData shiftsObj = new ShiftEvenData();
        string strEmpType = string.Empty;
        DataSet dscompany = new DataSet();
        strEmpType = Convert.ToString(Session["UserGroupName"]);
        // Companies are filtered by the session's user group name and level rights. The list is
        // bound only when the first table has rows; otherwise it keeps the items it already has.
        dscompany = shiftsObj.SelectCompany(strEmpType, Convert.ToString(Session["LevelRights"]), 0);
        if (dscompany != null && dscompany.Tables[0].Rows.Count > 0)
        {
            ddlCompany.DataSource = dscompany;
            ddlCompany.DataTextField = "CompanyName";
            ddlCompany.DataValueField = "CompanyId";
            ddlCompany.DataBind();
        }
        foreach (ListItem item in ddlCompany.Items)
        {
            // Each option gets a title attribute equal to its text, so the browser shows the full
            // company name on hover.
            item.Attributes.Add("title", item.Text);
        }
    }

    /// <summary>
    /// Load Culture Specific language
    /// <param name="ci"></param>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_OtCat.Text = rm.GetString("OverTimeCategory", ci);
        lbl_OverTimeType.Text = rm.GetString("OverTimeType", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lbl_Header.Text = rm.GetString("OverTimeType", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);

        ddlCompany.Items[0].Text = rm.GetString("Select", ci);
        ddlOt.Items[0].Text = rm.GetString("Select", ci);
        ddlOt.Items[1].Text = rm.GetString("OverTimeType_WorkingDay", ci);
        ddlOt.Items[2].Text = rm.GetString("ShiftSetting_WeeklyOff", ci);
        ddlOt.Items[3].Text = rm.GetString("Masters_Holidays_Holidays", ci);
        RequiredFieldValidator2.ErrorMessage = rm.GetString("Alert_Select_Company", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Alert_SelectOverTimeCategory", ci);
        // Validator 3 belongs to the overtime type text box; its message comes from the
        // OverTime_Type resource.
        RequiredFieldValidator3.ErrorMessage = rm.GetString("OverTime_Type", ci);
    }

    /// <summary>
    /// User rights permission for Save Action
    /// </summary>
    private void UserRights()
    {
        Cls_CheckUser ObjCheckUser = new Cls_CheckUser();
        DataSet ds_Checkuser = new DataSet();
        // No row for the "addPrv" right on page id 100 redirects to the landing page, which ends
        // the request.
        ds_Checkuser = ObjCheckUser.checkRights(100, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    /// <summary>
    ///  btn_add_Click - Save Button Click event for Insert OvertimeType
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_add_Click(object sender, EventArgs e)
    {
        int IndexNo = 0;

        string StrOTCode = "";
        string StrOTCat = string.Empty;
        string Oldvalue = string.Empty;
        int iCompanyId = 0;
        // The name is trimmed and has single quotes doubled, and that same text is used for both
        // the duplicate check and the insert.
        StrOTCat = txt_OverTimeType.Text.Trim().Replace("'", "''");
        StrOTCode = Convert.ToString(ddlOt.SelectedValue).Trim();
        iCompanyId = Convert.ToInt32(ddlCompany.SelectedValue);
        // For the check, IndexNo 0 and Oldvalue "I" mark a new record rather than an edit.
        Oldvalue = "I";

        string alertStr = string.Empty;
        DataSet CheckRecordCount = new DataSet();
        OverTimeCodeEventData OvertimeType = new OverTimeCodeEventData();
        CheckRecordCount = OvertimeType.CheckOtType(StrOTCat, StrOTCode, iCompanyId, IndexNo, Oldvalue);
        if (CheckRecordCount != null && CheckRecordCount.Tables.Count > 0 && CheckRecordCount.Tables[0].Rows.Count > 0)
        {
            // Any RecCount above 0 shows the "already exists" alert and returns without inserting.
            // A DBNull count or an empty result lets the insert go ahead.
            if (CheckRecordCount.Tables[0].Rows[0]["RecCount"] != System.DBNull.Value && Convert.ToInt16(CheckRecordCount.Tables[0].Rows[0]["RecCount"]) > 0)
            {
                alertStr = "alert('" + rm.GetString("Alert_OverTimetypealreadyexists", ci) + "');";
                Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", alertStr, true);
                return;
            }
        }

        // The logged-in user's id from session is stored with the new overtime type.
        int LogInID = Convert.ToInt32(Session["EmpAutoID"].ToString());
        OvertimeType.InsertOtType(StrOTCat, StrOTCode, iCompanyId, LogInID);
        // The success alert is followed by location.replace, so the list page takes this page's
        // place in the browser history.
        alertStr = "alert('" + rm.GetString("Alert_OverTimetypesavedsuccessfully", ci) + "');location.replace('TA_UI_Master_OverTimeType.aspx');";
        Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", alertStr, true);

    }

    /// <summary>
    /// Redirect to Landing Page
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        // Goes back to the overtime type list without saving.
        Response.Redirect("TA_UI_Master_OverTimeType.aspx");
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
