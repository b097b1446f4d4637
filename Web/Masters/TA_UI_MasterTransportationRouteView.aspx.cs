/*
 * Shows one transportation route read-only, chosen by the RouteId query value, and lets the user
 * open the modify page, soft-delete, permanently delete or restore it. Page_Load loads resource
 * strings and stylesheets, then applies the privilege checks in UserRights, then overrides Restore
 * and Permanent Delete visibility by user group. Only on the first request does it read the route
 * and adjust the buttons to the route's deleted state. The delete and restore handlers share one
 * pattern: a guard query, a call to DeleteRouteDetails with a mode string, then a localized
 * message and a redirect to the route list.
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

public partial class Master_TA_UI_MasterTransportationRouteView : Base.BasePage
{
    /// <summary>
    /// Resource set named by the session's active language; it is built here in Page_Load and built
    /// again in loadcss.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Route key taken from the RouteId query value; it is parsed again on every request so the
    /// click handlers can use it.
    /// </summary>
    private int Id;
    /// <summary>
    /// Acting employee id from the session, passed to DeleteRouteDetails on each delete or restore.
    /// </summary>
    private int auEmpId;
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private DataSet ds_Checkuser = new DataSet();
    private cls_Master_Transportation objTransportationRoute = new cls_Master_Transportation();
    private cls_Common objCommon = new cls_Common();
    private DataSet ds_TransRoute = new DataSet();
    string gstrUserGroupName = string.Empty;
    #region "Page load"

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string _strActiveLanguage;
        _strActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session value is used as the resource base name, so it must name a resource set
        // compiled into App_GlobalResources.
        rm = new ResourceManager(_strActiveLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);
        // Requires EmpAutoID in the session; without it this line throws before any control is set
        // up.
        auEmpId = Convert.ToInt32((Session["EmpAutoID"].ToString()));
        // Runs before the group check below, so that check overrides the Restore and Permanent
        // Delete visibility set here from the delete privilege; a failed privilege check redirects
        // and ends the request.
        UserRights();
        loadcss();
        // RouteId must be present and an integer, or parsing throws.
        Id = Convert.ToInt32(Request.QueryString["RouteId"].ToString());
        btn_Modify.Focus();
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // Only the exact group name SuperAdmin sees Restore, Permanent Delete and the
        // deleted-state labels; every other group has them hidden whatever its privileges.
        if (gstrUserGroupName == "SuperAdmin")
        {
            btn_Restore.Visible = true;
            btn_PermanentDelete.Visible = true;
        }
        else
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
            lblDeleted.Visible = false;
            lblDeletedData.Visible = false;
        }
        // Route data and confirmation scripts are set only on the first request; on postback the
        // labels keep their text through view state, and the restore handler reads the route name
        // from one of them.
        if (this.Page.IsPostBack == false)
        {
            LoadTransportationRoute();
            // The client confirm returns false on Cancel, which stops the postback so the server
            // handler never runs.
            btn_Delete.OnClientClick = "return confirm('" + rm.GetString("Alert_ConfirmDelete", ci) + "')";
            btn_Restore.OnClientClick = "return confirm('" + rm.GetString("Alert_Areyousuretorestore", ci) + "')";
            btn_PermanentDelete.OnClientClick = "return confirm('" + rm.GetString("Alert_AreyouwantDeleteRecordPermanently", ci) + "')";
            objCommon.menu("Transportation", "231");
        }
    }
    #endregion
    /// <summary>
    /// Reads the route by Id and fills the labels from the first row; with no row the labels stay
    /// empty and the buttons keep the visibility Page_Load gave them.
    /// </summary>
    private void LoadTransportationRoute()
    {
        ds_TransRoute = objTransportationRoute.SelectTransportationRouteMasterDetailsById(Id);
        if (ds_TransRoute.Tables[0].Rows.Count > 0)
        {
            lbl_OrgLevel.Text = ds_TransRoute.Tables[0].Rows[0]["Name"].ToString();
            lbl_VehicleNo.Text = ds_TransRoute.Tables[0].Rows[0]["VehicleNo"].ToString();
            lblRouteName.Text = ds_TransRoute.Tables[0].Rows[0]["Route_Name"].ToString();
            lblRouteDesc.Text = ds_TransRoute.Tables[0].Rows[0]["Route_Description"].ToString();

            lblDeletedData.Text = ds_TransRoute.Tables[0].Rows[0]["Isdeleted"].ToString();
            // Both the raw flag text and its localized form are accepted, so the test holds either
            // way; a deleted route loses Delete, an active one loses Restore.
            if (lblDeletedData.Text == "True" || lblDeletedData.Text == rm.GetString("Grid_True", ci))
            {
                btn_Delete.Visible = false;
            }
            else if (lblDeletedData.Text == "False" || lblDeletedData.Text == rm.GetString("Grid_False", ci))
            {
                btn_Restore.Visible = false;
            }

            // Replaces the raw flag with its localized word, so True becomes the Grid_True
            // resource text; this runs after the visibility test above has read the raw value.
            if (lblDeletedData.Text == "True")
            {
                lblDeletedData.Text = rm.GetString("Grid_True", ci);
            }
            else if (lblDeletedData.Text == "False")
            {
                lblDeletedData.Text = rm.GetString("Grid_False", ci);
            }
        }
        ds_TransRoute.Dispose();
    }
    protected void btn_Modify_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterTransportationRouteModify.aspx?RouteId=" + Id);
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterTransportationRouteList.aspx");
    }
    /// <summary>
    /// Soft-deletes the route, and refuses while GetRouteCountFromEmployee reports any employee
    /// still using it.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        int routeid = Id;
        int CheckIFExistsinEmployee = objTransportationRoute.GetRouteCountFromEmployee(routeid);
        if (CheckIFExistsinEmployee > 0)
        {
            Message(rm.GetString("Master_Transport_Route_Cannot_Delete", ci));
            return;
        }
        else
        {
            bool deleted = false;
            // When DeleteRouteDetails throws, deleted stays false, so the success message and
            // redirect are skipped; the exception text is HTML-encoded into the response and the
            // page stays.
            try
            {
                objTransportationRoute.DeleteRouteDetails("TemporaryDelete", routeid.ToString(), auEmpId);
                deleted = true;
            }
            catch (Exception ex)
            {
                Response.Write(HttpUtility.HtmlEncode(ex.Message.ToString()));
            }
            if (deleted)
            {
                MessageWithRedirect(rm.GetString("Alert_Routedeletedsuccessfully", ci), "TA_UI_MasterTransportationRouteList.aspx");
            }

        }
    }



    private void LoadStrings(CultureInfo ci)
    {
        lbl_OrganizationLevel.Text = rm.GetString("UserGroups_OrganizationLevel", ci);
        lbl_VehicleNo1.Text = rm.GetString("Vehicle_Master_Vehicle_No", ci);
        lbl_RouteName.Text = rm.GetString("Transportation_Route_RouteName", ci);
        lbl_RouteDescription.Text = rm.GetString("Transportation_Route_RouteDesc", ci);
        lbl_HeaderTransportationRoute.Text = rm.GetString("Masters_Transportation_Route_Master", ci);
        btn_Modify.Text = rm.GetString("btn_Modify", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lblDeleted.Text = rm.GetString("DeleteStatus", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_PermanentDelete", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
    }
    /// <summary>
    /// Checks privilege record 12 for the session's user group; viewPrv, modifyPrv and deletePrv in
    /// the first row must equal 1 to grant, and DBNull counts as not granted.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(12, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // Without view privilege the user is sent back to the route list.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                Response.Redirect("TA_UI_MasterTransportationRouteList.aspx");
            }
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                btn_Modify.Visible = true;
            }
            else
            {
                btn_Modify.Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = true;
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = true;
            }
            else { btn_Delete.Visible = false; btn_PermanentDelete.Visible = false; btn_Restore.Visible = false; }
        }
        else
        {
            // No rights row at all sends the user to the landing page.
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    /// <summary>
    /// Sets the page's dir attribute from the Direction resource and picks right-to-left
    /// stylesheets only when the active language is Resources.Resource_AR; fonts.css is the same in
    /// both cases.
    /// </summary>
    private void loadcss()
    {
        string _strActiveLanguage;
        _strActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(_strActiveLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        // This local ci shadows the field of the same name.
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        htmlTransRouter.Attributes.Add("dir", rm.GetString("Direction", ci));

        if (_strActiveLanguage == "Resources.Resource_AR")
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";
        }
    }
    /// <summary>
    /// Same guard and error handling as the soft delete, but passes PermanentDelete as the mode.
    /// </summary>
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        int routeid = Id;
        int CheckIFExistsinEmployee = objTransportationRoute.GetRouteCountFromEmployee(routeid);
        if (CheckIFExistsinEmployee > 0)
        {
            Message(rm.GetString("Master_Transport_Route_Cannot_Delete", ci));
            return;
        }
        else
        {
            bool deleted = false;
            try
            {
                objTransportationRoute.DeleteRouteDetails("PermanentDelete", routeid.ToString(), auEmpId);
                deleted = true;
            }
            catch (Exception ex)
            {
                Response.Write(HttpUtility.HtmlEncode(ex.Message.ToString()));
            }
            if (deleted)
            {
                MessageWithRedirect(rm.GetString("Alert_Routedeletedsuccessfully", ci), "TA_UI_MasterTransportationRouteList.aspx");
            }

        }
    }

    /// <summary>
    /// Restore is refused when CheckRouteName_Update returns a positive count for this name and
    /// route id.
    /// </summary>
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        int routeid = Id;
        // The name comes from the label filled on the first request; it is trimmed and each single
        // quote is doubled before the lookup.
        string routename = lblRouteName.Text.Trim().Replace("'", "''");
        int isroutename = objTransportationRoute.CheckRouteName_Update(routename, routeid);
        if (isroutename > 0)
        {
            Message(rm.GetString("Message_Cannot_Restore", ci));
            return;
        }
        else
        {
            // This call has no try block, so an exception here leaves the handler without the
            // message or redirect.
            objTransportationRoute.DeleteRouteDetails("Restore", routeid.ToString(), auEmpId);

            MessageWithRedirect(rm.GetString("Alert_Routerestoredsuccessfully", ci), "TA_UI_MasterTransportationRouteList.aspx");
        }
    }
}
