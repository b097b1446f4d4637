/*
 * Shows one transportation vehicle read-only, chosen by the VehicleId query string, and offers
 * modify, back, soft delete, restore and permanent delete. Page_Load runs on every request,
 * including postbacks, so the id, the user's rights and the button states are rebuilt before any
 * click handler runs. Button visibility is set in layers: UserRights sets it from group
 * privileges, then the SuperAdmin check, then LoadTransportationVehicle from the record's deleted
 * flag, and the last assignment wins. The handlers pass a mode string to Delete_Vehicles, show a
 * localized message and return to the vehicle list.
 */
using System;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Reflection;

public partial class Master_TA_UI_MasterTransportationVehicleView : Base.BasePage
{
    #region FORMVARIABLES
    /// <summary>
    /// Resource set named by the session's active language; loadcss builds it again from the same
    /// session value.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    private cls_Master_Transportation objTransportationVehicle = new cls_Master_Transportation();
    /// <summary>
    /// VehId and auEmpId are filled in Page_Load, and Count holds the latest reference count for
    /// the vehicle.
    /// </summary>
    int VehId, Count, auEmpId;
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private DataSet ds_Checkuser = new DataSet();
    private cls_Common objCommon = new cls_Common();
    string gstrUserGroupName = string.Empty;
    #endregion

    #region FORMEVENTS
    /// <summary>
    /// Page_Load event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The resource manager and culture must exist before LoadStrings and the confirm texts
        // below, because all of them read from rm and ci.
        string str = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(str, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);

        auEmpId = Convert.ToInt32(Session["EmpAutoID"].ToString());
        UserRights();
        loadcss();
        btn_Modify.Focus();
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // For SuperAdmin this turns Restore and Permanent Delete back on even when UserRights hid
        // them for lack of a delete right. For everyone else it hides them along with the
        // deleted-status label and value.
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

        // Read again on every postback, so the click handlers see the same id.
        VehId = Convert.ToInt32(Request.QueryString["VehicleId"].ToString());

        LoadTransportationVehicle(VehId);
        // The confirm dialogs run in the browser, and a false return cancels the postback, so the
        // server handler is not reached.
        btn_Delete.OnClientClick = "return confirm('" + rm.GetString("Alert_ConfirmDelete", ci) + "')";
        btn_Restore.OnClientClick = "return confirm('" + rm.GetString("Alert_Areyousuretorestore", ci) + "')";
        btn_PermanentDelete.OnClientClick = "return confirm('" + rm.GetString("Alert_AreyouwantDeleteRecordPermanently",ci)+"')";
        // A count above zero means the vehicle is referenced elsewhere, so both delete buttons
        // stay visible but disabled; Restore is left as it is.
        Count = objTransportationVehicle.CheckVehicleNoBYVehicleID(Convert.ToString(VehId));
        if (Count > 0)//check if vehicleNo is referenced to any transaction
        {
            btn_Delete.Enabled = false;
            btn_PermanentDelete.Enabled = false;
        }
        if (!IsPostBack)
        {
            objCommon.menu("Transportation", "230");
        }
      
    }
    
    /// <summary>
    /// LoadTransportationVehicle method
    /// </summary>
    /// <param name="id"></param>
    private void LoadTransportationVehicle(int id)
    {
        DataSet dsVeh = objTransportationVehicle.SelectTransportationVehicleDetailsById(id);

        // Only the first row is read; with no rows the labels and buttons are left unchanged.
        if (dsVeh.Tables[0].Rows.Count > 0)
        {
            lblVehNo.Text = dsVeh.Tables[0].Rows[0]["VehicleNo"].ToString();
            lblVehDesc.Text = dsVeh.Tables[0].Rows[0]["VehicleDescription"].ToString();
            lblDeletedData.Text = dsVeh.Tables[0].Rows[0]["Isdeleted"].ToString();

            // Isdeleted may arrive as "True"/"False" or already as the localized grid text, so
            // both forms are matched. A deleted record hides Delete and a live one hides Restore;
            // for example, "True" hides Delete and the label then shows the Grid_True text.
            if (lblDeletedData.Text == "True" || lblDeletedData.Text == rm.GetString("Grid_True", ci))
            {
                btn_Delete.Visible = false;
                
            }
            else if (lblDeletedData.Text == "False" || lblDeletedData.Text == rm.GetString("Grid_False", ci))
            {
                btn_Restore.Visible = false;
                
            }

            if (lblDeletedData.Text == "True")
            {
                lblDeletedData.Text = rm.GetString("Grid_True", ci);
            }
            else if (lblDeletedData.Text == "False")
            {
                lblDeletedData.Text = rm.GetString("Grid_False", ci);
            }


        }
    }
    
    #endregion

    #region FUNCTIONS
    /// <summary>
    /// LoadStrings method
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_VehicleNo.Text = rm.GetString("Vehicle_Master_Vehicle_No", ci);
        lbl_VehicleDescription.Text = rm.GetString("Vehicle_Master_Vehicle_Desc", ci);
        lbl_TransportationVehicle.Text = rm.GetString("Masters_Transportation_Vehicle_Master", ci);

        btn_Modify.Text = rm.GetString("btn_Modify", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lblDeleted.Text = rm.GetString("DeleteStatus", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_PermanentDelete", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
    }
    /// <summary>
    /// UserRights method
    /// </summary>
    private void UserRights()
    {
        // Reads the first row of the rights result. No row sends the user to the landing page, and
        // Response.Redirect ends the request there, so nothing after it in Page_Load runs.
        ds_Checkuser = objCheckUser.checkRights(12, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A null or any value other than 1 counts as no view right and returns the user to the
            // vehicle list.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                Response.Redirect("TA_UI_MasterTransportationVehicleList.aspx");
            }
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                btn_Modify.Visible = true;
            }
            else
            {
                btn_Modify.Visible = false;
            }
            // The single delete right controls all three delete-related buttons; Page_Load may
            // still change them afterwards.
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = true;
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    /// <summary>
    /// loadcss method
    /// </summary>
    private void loadcss()
    {
        string str = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Replaces the rm field with a new manager for the same language; the local ci only
        // shadows the field.
        rm = new ResourceManager(str, Assembly.Load("App_GlobalResources"));
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        htmlTransVehicle.Attributes.Add("dir", rm.GetString("Direction", ci));
        // Only the Arabic resource set switches to right-to-left stylesheets. Every other language
        // uses the left-to-right files, and the fonts file is shared.
        if (str == "Resources.Resource_AR")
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
    #endregion

    #region FORMCONTROLEVENTS

    /// <summary>
    /// btn_Modify_Click event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Modify_Click(object sender, EventArgs e)
    {
        // VehId here comes from the query string that Page_Load re-read on this postback.
        Response.Redirect("TA_UI_MasterTransportationVehicleModify.aspx?VehicleId=" + VehId);
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterTransportationVehicleList.aspx");
    }

    /// <summary>
    /// btn_Delete_Click event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        // Counted again at click time because references may have been added since the page was
        // drawn; only a vehicle with a count of zero is deleted.
        Count = objTransportationVehicle.CheckVehicleNoBYVehicleID(Convert.ToString(VehId));
        if (Count == 0)
        {
            objTransportationVehicle.Delete_Vehicles("TemporaryDelete", VehId.ToString(), auEmpId);
              MessageWithRedirect(rm.GetString("Alert_Vehicledeletedsuccessfully", ci), "TA_UI_MasterTransportationVehicleList.aspx");
        }
        else//if vehicle No is references to any of the transaction will not be deleted.
        {
            Message(rm.GetString("Master_Vehicle_Cannot_Delete", ci));
        }

    }
    /// <summary>
    /// btn_PermanentDelete_Click event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        Count = objTransportationVehicle.CheckVehicleNoBYVehicleID(Convert.ToString(VehId));
        if (Count == 0)
        {
            // The mode string chooses the action inside Delete_Vehicles. This handler, the soft
            // delete and the restore differ only in that string and in their pre-check.
            objTransportationVehicle.Delete_Vehicles("PermanentDelete", VehId.ToString(), auEmpId);
            MessageWithRedirect(rm.GetString("Alert_Vehicledeletedsuccessfully", ci), "TA_UI_MasterTransportationVehicleList.aspx");
        }
        else
        {
            Message(rm.GetString("Master_Vehicle_Cannot_Delete", ci));
        }
        
    }
     /// <summary>
    /// btn_Restore_Click event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        // A positive result blocks the restore with a message; only zero lets the "Restore" mode
        // go through.
        int restorecount = objTransportationVehicle.CheckVehicleNO_Update(VehId);
        if (restorecount > 0)
        {
            Message(rm.GetString("Message_Cannot_Restore", ci));
        }
        else
        {
            objTransportationVehicle.Delete_Vehicles("Restore", VehId.ToString(), auEmpId);

            MessageWithRedirect(rm.GetString("Alert_Vehiclerestoredsuccessfully", ci), "TA_UI_MasterTransportationVehicleList.aspx");
        }

    }
    #endregion
}
