/*
 * Lets a user edit one existing transportation route, identified by the RouteId query value. Every
 * request first builds a resource manager from the session language and fills labels and validator
 * messages. It then checks the user's modify rights, redirecting users who lack them, and reads
 * the employee and route ids. On the first load it binds the vehicle list before loading the
 * route, so the stored vehicle can be selected, and registers the client scripts. Saving rejects a
 * route name already used by another route and requires a nonzero parent level id in session. Only
 * then does it update the route and redirect to the list.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Reflection;
using DataAccessLayer;
using Componend;
using BusinessAccessLayer;

public partial class Master_TA_UI_MasterTransportationRouteModify : Base.BasePage
{
    #region "Class & Variables Declarations"

    /// <summary>
    /// Rebuilt on every request from the session's active language name, so postback handlers see
    /// the same localized strings.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    string strSetAlert;
    cls_Master_Transportation objTransportationRoute = new cls_Master_Transportation();
    cls_Master_Title objddlDetails = new cls_Master_Title();
    cls_Common objCommon = new cls_Common();
    DataSet ds_TransRoute = new DataSet();
    /// <summary>
    /// Read from the query string on every request, including postbacks, so the save handler
    /// updates the same route that was loaded.
    /// </summary>
    int Route_Id;
    /// <summary>
    /// Number of other routes already using the entered name; zero means the name is free.
    /// </summary>
    int Count;
    int EmployeeID = 0;

    #endregion "Class & Variables Declarations"




    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string strActive = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strActive, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // Runs before fillVehicleddl on the first load, so ddl_VehicleNo must already contain an
        // item at index 0 when this sets its text.
        LoadStrings(ci);

        // Runs before the route is read, so a user without the modify right is redirected before
        // any route data is loaded.
        UserRights();
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"].ToString());
        // Requires RouteId to be present and to hold an integer string.
        Route_Id = Convert.ToInt32(Request.QueryString["RouteId"].ToString());
        if (!IsPostBack)
        {
            // Binding must come first: loadTransPortationRouteDetails sets SelectedValue, which
            // must match an item that is already bound.
            fillVehicleddl();
            loadTransPortationRouteDetails(Route_Id);
            // The confirm box appears only when client validators pass; returning false otherwise
            // stops the postback.
            btn_Modify.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";
            strSetAlert = strSetAlert + "<script language='javascript'>";
            strSetAlert = strSetAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert = strSetAlert + "</script>";
            this.Page.RegisterStartupScript("MaxLengthh", strSetAlert);
            objCommon.menu("Transportation", "231");


        }

    }

    /// <summary>
    /// To load the Transportation Route details
    /// </summary>
    private void loadTransPortationRouteDetails(int id)
    {
        // Only the first row is used; with no rows the fields keep their defaults.
        ds_TransRoute = objTransportationRoute.SelectTransportationRouteDetailsById(id);
        if (ds_TransRoute.Tables[0].Rows.Count > 0)
        {
            // The route's Level_ID is kept in session under parentLevelId_modify.
            Session["parentLevelId_modify"] = ds_TransRoute.Tables[0].Rows[0]["Level_ID"].ToString();
            ddl_VehicleNo.SelectedValue = ds_TransRoute.Tables[0].Rows[0]["VehicleID"].ToString();
            txt_RouteName.Text = ds_TransRoute.Tables[0].Rows[0]["Route_Name"].ToString();
            txtRouteDesc.Text = ds_TransRoute.Tables[0].Rows[0]["Route_Description"].ToString();
        }
        ds_TransRoute.Dispose();
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterTransportationRouteList.aspx");
    }

    protected void btn_Modify_Click(object sender, EventArgs e)
    {
        // The route's own id is passed so that its current name does not count as a duplicate.
        Count = objTransportationRoute.CheckRouteName_Update(txt_RouteName.Text.Trim().Replace("'", "''"), Route_Id);

        // A missing session value converts to 0, which shows the select-all-levels message instead
        // of saving.
        if (Convert.ToInt32(Session["parentLevelId"]) != 0)
        {
            int parentLvelId = Convert.ToInt32(Session["parentLevelId"]);
            // Cleared before the name check, so after a duplicate-name rejection the next save
            // fails this check unless the value is set again.
            Session["parentLevelId"] = null;
            if (Count == 0)
            {
                objTransportationRoute.UpdateTransportationRouteDetails(parentLvelId, Convert.ToInt32(ddl_VehicleNo.SelectedValue),
                    txt_RouteName.Text.Trim().Replace("'", "''"), txtRouteDesc.Text.Trim().Replace("'", "''"), EmployeeID, Route_Id);
                string redirectPage = "TA_UI_MasterTransportationRouteList.aspx";
                MessageWithRedirect(rm.GetString("Alert_Routemodifiedsuccessfully", ci), redirectPage);
            }
            else
            {
                Message(rm.GetString("Validator_Route_RouteName_Already_Exists", ci));
            }
        }
        else
        {
            Message(rm.GetString("Alert_Selectallorganizationlevels", ci));
        }
    }



    /// <summary>
    /// To get list of vehicles in dropdown list
    /// </summary>
    private void fillVehicleddl()
    {
        DataSet vehciled_ds = new DataSet();
        string searchText = string.Empty;
        vehciled_ds = objTransportationRoute.SelectTransportationVehicleDetails(searchText);
        if (vehciled_ds.Tables[0].Rows.Count > 0)
        {
            ddl_VehicleNo.DataSource = vehciled_ds;
            ddl_VehicleNo.DataTextField = "VehicleNo";
            ddl_VehicleNo.DataValueField = "VehicleId";
            ddl_VehicleNo.DataBind();
        }
        vehciled_ds.Dispose();

        // Each item's tooltip shows its full text, including the placeholder item.
        foreach (ListItem li in ddl_VehicleNo.Items)
        {
            li.Attributes.Add("title", li.Text);
        }


    }

    #region Methods

    private void LoadStrings(CultureInfo ci)
    {
        lbl_VehicleNo.Text = rm.GetString("Vehicle_Master_Vehicle_No", ci);
        lbl_RouteName.Text = rm.GetString("Transportation_Route_RouteName",ci);
        lbl_RouteDescription.Text = rm.GetString("Transportation_Route_RouteDesc", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);

        RequiredFieldValidator1.ErrorMessage = rm.GetString("Validator_Route_VehicleNo", ci);
        RequiredFieldValidator3.ErrorMessage = rm.GetString("Validator_Route_RouteName", ci);

        lbl_HeaderTransportationRoute.Text = rm.GetString("Masters_Transportation_Route_Master", ci);
        btn_Modify.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        ddl_VehicleNo.Items[0].Text = rm.GetString("Select", ci);

    }

    /// <summary>
    /// To check User Rights in the privilege
    /// </summary>
    private void UserRights()
    {
        // Page level user rights
        ds_Checkuser = objCheckUser.checkRights(12, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        // No returned rows means the user's group lacks the modify privilege checked for id 12.
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    #endregion
}
