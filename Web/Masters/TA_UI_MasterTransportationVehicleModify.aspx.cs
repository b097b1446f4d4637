/*
 * Serves the page for editing one transportation vehicle, chosen by the VehicleId query string. On
 * every request it localizes the labels, checks that the user group holds the modify right, and
 * reads the vehicle id and the session employee id. Only the first request fills the number and
 * description boxes from the stored record and attaches the confirm prompt. Save passes the
 * entered number and the vehicle id to the duplicate check and updates the record only when the
 * check returns zero.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Text;

public partial class Master_TA_UI_MasterTransportationVehicleModify : Base.BasePage
{
    #region All Class Declaration

    string strSetAlert;


    cls_Common objCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    ResourceManager rm;
    CultureInfo ci;
    cls_Master_Transportation objTransportationVehicle = new cls_Master_Transportation();
    DataSet ds_TransVehicle = new DataSet();
    /// <summary>
    /// Read from the query string on every request, including postbacks, so that Save knows which
    /// record to check and update.
    /// </summary>
    int VehId;
    int Count;
    int EmployeeID;
    #endregion

    #region Page load

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Unlike the first-load setup below, labels and the rights check are applied on every
        // request.
        LoadStrings(ci);

        // Redirects to the landing page without the modify right; Response.Redirect ends the
        // response there.
        UserRights();

        txtVehicleNo.Focus();


        // The page requires a numeric VehicleId in the query string; a missing key or a
        // non-numeric value throws before anything is loaded.
        VehId = Convert.ToInt32(Request.QueryString["VehicleId"].ToString());

        // ToString on the session entry requires EmpAutoID to be present in the session.
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"].ToString());
        if (!Page.IsPostBack)
        {
            // Stored values are loaded only on the first request, so a postback does not overwrite
            // what the user typed with the saved record.
            loadTransPortationVehicleDetails(VehId);
            btn_save.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";
          

            strSetAlert += "<script language='javascript'>";
            strSetAlert += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";

            this.Page.RegisterStartupScript("MaxLengthh", strSetAlert);

            objCommon.menu("Transportation", "230");
           
        }
       
    }
    #endregion

    #region Load Transportation Vehicle
    /// <summary>
    /// This method is used to load Transportation vehicle datas
    /// </summary>
    /// <param name="id"></param>
    private void loadTransPortationVehicleDetails(int id)
    {
        ds_TransVehicle = objTransportationVehicle.SelectTransportationVehicleDetailsById(id);

        // When no row matches the id, both boxes stay empty.
        if (ds_TransVehicle.Tables[0].Rows.Count > 0)
        {
            txtVehicleNo.Text = ds_TransVehicle.Tables[0].Rows[0]["VehicleNo"].ToString();
            txtVehicleDesc.Text = ds_TransVehicle.Tables[0].Rows[0]["VehicleDescription"].ToString();

        }
    }
    #endregion

    #region Save Button Click
    /// <summary>
    /// This method is used to update functionality of Vehicle master
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_save_Click(object sender, EventArgs e)
    {

            // The number is trimmed and its apostrophes doubled, the same escaping used for the
            // values sent to the update.
            Count = objTransportationVehicle.CheckVehicleNO_Update(txtVehicleNo.Text.Trim().Replace("'", "''"), VehId);
            if (Count == 0)
            {
                ///To update Vehicle  
                objTransportationVehicle.UpdateTransportationVehicleDetails(txtVehicleNo.Text.Trim().Replace("'", "''"), txtVehicleDesc.Text.Trim().Replace("'", "''"), VehId, EmployeeID);
                string _url = "TA_UI_MasterTransportationVehicleList.aspx";

                // The localized success text and the list URL are handed to MessageWithRedirect
                // once the update call returns.
                MessageWithRedirect(rm.GetString("Alert_Vehiclemodifiedsuccessfully", ci), _url);
            }
            else
            {
                // A non-zero count leaves the record unchanged and only shows the localized
                // duplicate-number message.
                Message(rm.GetString("Vehicle_Master_Vehicle_No_Already_Exits", ci));
            }
        }
    #endregion

    #region Back Button Click
    /// <summary>
    /// This method is used to go back to the vehicle list
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterTransportationVehicleList.aspx");
    }
    #endregion

    #region All UserDefined Function
    /// <summary>
    /// This method is used load text on page
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_VehicleNo.Text = rm.GetString("Vehicle_Master_Vehicle_No", ci);
        lbl_VehicleDescription.Text = rm.GetString("Vehicle_Master_Vehicle_Desc", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        ReqVehNo.ErrorMessage = rm.GetString("Validator_Vehicle_VehicleNo", ci);
        lbl_TransportationVehicle.Text = rm.GetString("Masters_Transportation_Vehicle_Master", ci);

        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);


    }

    private void UserRights()
    {
        // Requests the modify privilege for the session's user group; no returned row means no
        // access.
        ds_Checkuser = objCheckUser.checkRights(12, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    #endregion
}
