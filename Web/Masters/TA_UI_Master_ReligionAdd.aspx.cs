/*
 * Adds a religion with a name and description and returns to the religion list. Every request
 * reads the employee id, loads captions, checks add rights for screen 229, and sets the focus and
 * the save confirmation script. Only the first load registers the MaxLengthh script and sets the
 * menu. Saving relies on InsertReligionDetails to detect a duplicate name, which it reports as the
 * string "-1".
 */
using System;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Threading;

public partial class Masters_TA_UI_Master_ReligionAdd : Base.BasePage
{
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    ResourceManager objResourceManager ;
    CultureInfo objCultureInfo ;
    ReligionMaster objReligion = new ReligionMaster();
    private cls_Common objCommon = new cls_Common();
    int intCount;
    int intEmployeeID;

    string strSetAlert;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string strSelectedLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Session["EmpAutoID"].ToString() throws when the session has no employee id, so the page
        // needs that value set before anything else runs.
        intEmployeeID = Convert.ToInt32(Session["EmpAutoID"].ToString());
        objResourceManager = new ResourceManager(strSelectedLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        objCultureInfo = Thread.CurrentThread.CurrentCulture;
        LoadStrings(objCultureInfo);
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        UserRights();
        txt_ReligionName.Focus();
        // This is set on every request, so the confirm text follows the current language even
        // after a postback. Client validation must pass before the confirm is shown.
        btn_save.OnClientClick = "if(Page_ClientValidate()) return confirm('" + objResourceManager.GetString("Alert_ConfirmSave", objCultureInfo) + "');return false;";
        if (!IsPostBack)
        {
            strSetAlert += "<script language='javascript'>";
            strSetAlert = strSetAlert + "MaxLengthh('" + objResourceManager.GetString("Alert_MaximumLengthis", objCultureInfo) + "');";
            strSetAlert += "</script>";
            this.RegisterStartupScript("MaxLengthh", strSetAlert);

            objCommon.menu("EmployeeMaster", "229");
        }
    }

    protected void btn_save_Click(object sender, EventArgs e)
    {
        string strResult = string.Empty;
        // Apostrophes are doubled for SQL string literals before both values are sent; any result
        // other than "-1" counts as success.
        strResult = objReligion.InsertReligionDetails(txt_ReligionName.Text.Trim().Replace("'", "''"), txt_ReligionDescription.Text.Trim().Replace("'", "''"));
        if (strResult == "-1")
        {
            Message(objResourceManager.GetString("Alert_ReligionAlreadyExists", objCultureInfo));
            return;
        }
        else
        {
            // On success, the localized saved message and the list page address go to
            // MessageWithRedirect.
            MessageWithRedirect(objResourceManager.GetString("Alert_Religionsavedsuccessfully", objCultureInfo), "TA_UI_Master_ReligionList.aspx");
        }
    }

    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_ReligionList.aspx");
    }
    private void LoadStrings(CultureInfo objCultureInfo)
    {
        lbl_Header.Text = objResourceManager.GetString("EmployeeMaster_Religion", objCultureInfo);
        lbl_ReligionName.Text = objResourceManager.GetString("Caption_Religion", objCultureInfo);
        lbl_ReligionDescription.Text = objResourceManager.GetString("Caption_ReligionName", objCultureInfo);
        lbl_Man.Text = objResourceManager.GetString("IndicatesMandatoryFields", objCultureInfo);

        Req_Religion.ErrorMessage = objResourceManager.GetString("EmployeeMaster_EnterReligion", objCultureInfo);
        Req_Description.ErrorMessage = objResourceManager.GetString("EmployeeMaster_EnterReligionDescription", objCultureInfo);

        btn_save.Text = "&nbsp;&nbsp;" + objResourceManager.GetString("btn_Save", objCultureInfo);
        btn_cancel.Text = "&nbsp;&nbsp;" + objResourceManager.GetString("btn_Back", objCultureInfo);
    }

    private void UserRights()
    {
        // checkRights is asked for screen 229 with "addPrv". An empty first table sends the user
        // to MasterLandingPage.aspx, and the redirect ends the request.
        ds_Checkuser = objCheckUser.checkRights(229, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
}
