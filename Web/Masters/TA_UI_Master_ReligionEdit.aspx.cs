/*
 * Edits one religion record chosen by the Id query value. On the first request it fills the name
 * and description boxes from the stored record; on save it writes the trimmed values back and
 * returns to the religion list. Page_Load rebuilds the resource manager, the labels and the rights
 * check on every request before any click handler runs. The textboxes are filled only on the first
 * request, so on postback the user's edits reach btn_save_Click intact.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;
using System.Resources;
using System.Threading;

public partial class Masters_TA_UI_Master_ReligionEdit : Base.BasePage
{
    #region "Members, Properties"

    /// <summary>
    /// Resource set named by the session's active language, read from App_GlobalResources.
    /// </summary>
    private ResourceManager objResourceManager;
    private CultureInfo objCultureInfo;
    /// <summary>
    /// Record key from the Id query value; it is parsed again on each request so the save handler
    /// can use it.
    /// </summary>
    private int intReligion;
    private int intCount;
    private int intEmployeeID;
    private string strSetAlert;
    private ReligionMaster objReligion = new ReligionMaster();
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private DataSet ds_Checkuser = new DataSet();
    private DataSet ds_Religion = new DataSet();
    private cls_Common objCommon = new cls_Common();
    string gstrUserGroupName = string.Empty;
    #endregion
    #region "Page Load"
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string _strActiveLanguage;
        _strActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Requires EmpAutoID in the session; without it this line throws.
        intEmployeeID = Convert.ToInt32((Session["EmpAutoID"].ToString()));
        this.objResourceManager = new ResourceManager(_strActiveLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        this.objCultureInfo = Thread.CurrentThread.CurrentCulture;
        LoadStrings(objCultureInfo);
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        UserRights();
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        txt_religion.Focus();
        // Id must be present and an integer, or parsing throws.
        intReligion = Convert.ToInt32(Request.QueryString["Id"].ToString());
        if (this.Page.IsPostBack == false)
        {
            // If this ran on postback, it would overwrite the typed edits with the stored values
            // before the save handler reads them.
            LoadLeaveType(intReligion);
            // The client validators run first and the confirm appears only when they pass; a false
            // result from either step cancels the postback.
            this.btn_save.OnClientClick = "if(Page_ClientValidate()) return confirm('" + this.objResourceManager.GetString("Alert_ConfirmSave", objCultureInfo) + "');return false;";
            // Builds a startup script that passes the localized maximum-length message to the
            // page's MaxLengthh function.
            strSetAlert += "<script language='javascript'>";
            strSetAlert += "MaxLengthh('" + this.objResourceManager.GetString("Alert_MaximumLengthis", objCultureInfo) + "');";
            strSetAlert += "</script>";
            this.Page.RegisterStartupScript("MaxLengthh", strSetAlert);
            objCommon.menu("EmployeeMaster", "229");

        }

    }
    #endregion
    private void LoadLeaveType(int intid)
    {

        // The lookup also receives the user group name; when no row comes back the boxes stay
        // empty.
        ds_Religion = objReligion.SelectReligionDetailsById(intid, gstrUserGroupName);
        if (ds_Religion.Tables[0].Rows.Count > 0)
        {
            txt_religion.Text = ds_Religion.Tables[0].Rows[0]["Name"].ToString();
            txt_ReliguionDesc.Text = ds_Religion.Tables[0].Rows[0]["Description"].ToString();
        }
    }


    private void LoadStrings(CultureInfo objCultureInfo)
    {
        lbl_HeaderReligion.Text = objResourceManager.GetString("EmployeeMaster_Religion", objCultureInfo);
        lbl_Religion.Text = objResourceManager.GetString("EmployeeMaster_Religion", objCultureInfo);
        lbl_Des.Text = objResourceManager.GetString("Caption_ReligionName", objCultureInfo);

        lbl_Man.Text = objResourceManager.GetString("IndicatesMandatoryFields", objCultureInfo);
        Req_Religion.ErrorMessage = objResourceManager.GetString("EmployeeMaster_EnterReligion", objCultureInfo);
        Req_Desc.ErrorMessage = objResourceManager.GetString("EmployeeMaster_EnterReligionDescription", objCultureInfo);
        btn_save.Text = "&nbsp;&nbsp;" + objResourceManager.GetString("btn_Save", objCultureInfo);
        btn_cancel.Text = "&nbsp;&nbsp;" + objResourceManager.GetString("btn_Back", objCultureInfo);
    }
    private void UserRights()
    {
        // Rights are checked for record 229 with the modifyPrv column; any returned row is enough,
        // and no row sends the user to the landing page.
        ds_Checkuser = objCheckUser.checkRights(229, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    protected void btn_save_Click(object sender, EventArgs e)
    {

        string _strResult = string.Empty;
        // Both values are trimmed and have single quotes doubled before the update; a result of -1
        // shows the ReligionAlreadyExists alert and keeps the user on the page with the edits.
        _strResult = objReligion.UpdateReligionDetails(txt_religion.Text.Trim().Replace("'", "''"), txt_ReliguionDesc.Text.Trim().Replace("'", "''"), intReligion);
        if (_strResult == "-1")
        {
            Message(objResourceManager.GetString("Alert_ReligionAlreadyExists", objCultureInfo));
            return;
        }
        string strOtherwisePath = "TA_UI_Master_ReligionList.aspx";
        // Any result other than -1 counts as success and redirects to the list.
        MessageWithRedirect(objResourceManager.GetString("Alert_Religionmodifiedsuccessfully", objCultureInfo), strOtherwisePath);
    }
    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_ReligionList.aspx");

    }
}
