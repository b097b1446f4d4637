/*
 * Backs the form that adds a transportation vehicle. Each request, Page_Load builds the resource
 * manager, localizes labels, and checks the add right for module 12, redirecting users who lack
 * it. It also reads the employee id from session and sets a confirm prompt on Save. On the first
 * request only, Page_Load registers the max-length alert script and the menu. Save inserts the
 * vehicle only when CheckVehicleNO_Insert reports no existing vehicle with that number, then
 * redirects to the list page. Otherwise it shows a duplicate message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;
using System.Web.Caching;
using System.Security.Cryptography;
using System.Text;
using System.Net.Mail;

public partial class Master_TA_UI_MasterTransportationVehicleAdd : Base.BasePage
{
    System.Resources.ResourceManager rm;
    System.Globalization.CultureInfo ci;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    cls_Common objCommon = new cls_Common();
    string strSetAlert;
    int Count;
    DataSet ds_Checkuser = new DataSet();
    cls_Master_Transportation objTransportationVehicle = new cls_Master_Transportation();
    int EmployeeID;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        // rm must be set before LoadStrings and the scripts below, because they all read it.
        rm = new System.Resources.ResourceManager(lang, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);

        // May redirect away before any control state is touched.
        UserRights();
        txtVehicleNo.Focus();
        // Throws if Session["EmpAutoID"] is missing. The id is passed to the insert in
        // btn_save_Click.
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"].ToString());
        // The confirm appears only after client validators pass. Returning false stops the
        // postback when validation fails or the user cancels.
        btn_save.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";


        if (!Page.IsPostBack)
        {
            strSetAlert += "<script language='javascript'>";
            strSetAlert = strSetAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);
            objCommon.menu("Transportation", "230");
        }
    }
    protected void btn_save_Click(object sender, EventArgs e)
    {
        // The vehicle number is trimmed and single quotes are doubled. The same transformed text
        // is used for the duplicate check and the insert, so the check compares against what gets
        // stored.
        Count = objTransportationVehicle.CheckVehicleNO_Insert(txtVehicleNo.Text.Trim().Replace("'", "''")); ;
        // Zero means no existing vehicle has this number. Any other count is treated as a
        // duplicate.
        if (Count == 0)
        {
            objTransportationVehicle.InsertTransportationVehicleDetails(txtVehicleNo.Text.Trim().Replace("'", "''"), txtVehicleDesc.Text.Trim().Replace("'", "''"), EmployeeID);
            MessageWithRedirect(rm.GetString("Vehicle_savedsuccessfully", ci), "TA_UI_MasterTransportationVehicleList.aspx");
        }
        else
        {
            Message(rm.GetString("Vehicle_Master_Vehicle_No_Already_Exits", ci));
        }
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterTransportationVehicleList.aspx");
    }
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_VehicleNo.Text = rm.GetString("Vehicle_Master_Vehicle_No", ci);
        lbl_VehicleDescription.Text = rm.GetString("Vehicle_Master_Vehicle_Desc", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        ReqVehNo.ErrorMessage = rm.GetString("Validator_Vehicle_VehicleNo", ci);
        lbl_TransportationVehicle.Text = rm.GetString("Masters_Transportation_Vehicle_Master", ci);

        // The non-breaking spaces put a gap before the localized button text.
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
    }
    private void UserRights()
    {
        // Rights are looked up for module 12 and the user's group with the "addPrv" name. Any
        // returned row counts as permission, and no rows sends the user to the landing page.
        ds_Checkuser = objCheckUser.checkRights(12, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
        }
        else
            Response.Redirect("MasterLandingPage.aspx");
    }
}
