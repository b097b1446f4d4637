/*
 * Adds a transportation route for a chosen vehicle under an organization level. Every request
 * loads the localized captions, checks add rights (redirecting on failure) and reads the employee
 * id from the session. The first load also fills the vehicle list, wires the save confirmation and
 * registers the MaxLengthh script. Saving needs a level id in Session["parentLevelId"] and rejects
 * a route name already used for that vehicle. It then inserts the route and returns to the route
 * list.
 */
using DataAccessLayer;
using System;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Threading;

public partial class Master_TA_UI_MasterTransportationRouteAdd : Base.BasePage
{
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    cls_Common objCommon = new cls_Common();
    DataSet ds_Checkuser = new DataSet();
    private ResourceManager rm;
    private CultureInfo ci;
  
    String strSetAlert;
    cls_Master_Transportation objTransportationRoute = new cls_Master_Transportation();
    int Count;
    int EmployeeID;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);        

        string strSelectedLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strSelectedLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
       
        // LoadStrings runs before fillVehicleddl, so the Items[0] it renames is the list's first
        // item from the page markup; the list must have one or this throws.
        LoadStrings(ci);
        UserRights();
        try
        {
            // A missing EmpAutoID makes ToString throw, and the catch sends the user to
            // ../Index.aspx.
            EmployeeID = Convert.ToInt32(Session["EmpAutoID"].ToString());
        }
        catch (Exception ex)
        {
            Response.Redirect("../Index.aspx");
            Response.Write(ex.ToString());
        }
        if (!IsPostBack)
        {
            fillVehicleddl();
            // The client click runs the page validators first and asks for confirmation only when
            // they pass; returning false otherwise stops the postback. The resource text sits
            // inside single quotes in the script.
            btn_save.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";
            strSetAlert += "<script language='javascript'>";
            strSetAlert = strSetAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            this.RegisterStartupScript("MaxLengthh", strSetAlert);
            objCommon.menu("Transportation", "231");
        }
    }
    protected void btn_save_Click(object sender, EventArgs e)
    {
        int levelId = 0;
        int VehicleId = 0;
        string RouteName = "";
        string RouteDesc = "";
        // Convert.ToInt32 of a missing session value gives 0, so having no selected level shows
        // the select-all-levels message.
        if (Convert.ToInt32(Session["parentLevelId"]) != 0)
        {
            levelId = Convert.ToInt32(Session["parentLevelId"]);
            // The level id is cleared as soon as it is read, before the duplicate check. After a
            // duplicate-name message, another save therefore needs the level chosen again.
            Session["parentLevelId"] = null;
            VehicleId = Convert.ToInt32(ddl_VehicleNo.SelectedValue);
            // Single quotes are doubled so the text stays valid inside an SQL string literal.
            RouteName = txtRouteName.Text.Trim().Replace("'", "''");
            
            RouteDesc = txtRouteDesc.Text.Trim().Replace("'", "''");
            // Count is the number of routes with this name for this vehicle; only 0 allows the
            // insert.
            Count = objTransportationRoute.CheckRouteName_Insert(VehicleId, RouteName);
            if (Count == 0)
            {
               
                objTransportationRoute.InsertTransportationRouteDetails(levelId, VehicleId, RouteName, RouteDesc, EmployeeID);
                MessageWithRedirect(rm.GetString("Transportation_Routesavedsuccessfully", ci), "TA_UI_MasterTransportationRouteList.aspx");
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
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterTransportationRouteList.aspx");
    }
    private void fillVehicleddl()
    {
        DataSet dsVehicleNo = new DataSet();       
        string StrValue = string.Empty;
        dsVehicleNo = objTransportationRoute.SelectTransportationVehicleDetails(StrValue);
        if (dsVehicleNo.Tables[0].Rows.Count > 0)
        {
            ddl_VehicleNo.DataSource = dsVehicleNo;
            ddl_VehicleNo.DataTextField = "VehicleNo";
            ddl_VehicleNo.DataValueField = "VehicleId";
            ddl_VehicleNo.DataBind();
            
        }
        dsVehicleNo.Dispose();
        // Each item gets a title attribute so browsers show the full vehicle number as a tooltip
        // when the text is cut off.
        foreach (System.Web.UI.WebControls.ListItem li in ddl_VehicleNo.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
    private void LoadStrings(CultureInfo ci)
    {
        lbl_VehicleNo.Text = rm.GetString("Vehicle_Master_Vehicle_No", ci);
        lbl_RouteName.Text = rm.GetString("Transportation_Route_RouteName", ci);
        lbl_RouteDescription.Text = rm.GetString("Transportation_Route_RouteDesc", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Validator_Route_VehicleNo", ci);
        RequiredFieldValidator3.ErrorMessage = rm.GetString("Validator_Route_RouteName", ci);
        lbl_HeaderTransportationRoute.Text = rm.GetString("Masters_Transportation_Route_Master",ci);
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        ddl_VehicleNo.Items[0].Text = rm.GetString("Select", ci);
    }

    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(12, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
}
