/*
 * Lists transportation vehicles and acts on the ones selected. Each load builds localized captions
 * and restore alert strings from a resource set named by the session language, then sets button
 * and grid column visibility from a rights lookup. Delete, permanent delete and restore act on the
 * comma-separated vehicle ids in hdnSelectRow, then redirect back to this list. Permanent delete
 * and restore first check whether a vehicle is still in use. While rows are created, the deleted
 * flag is translated and deleted vehicle ids are gathered into hdnDeletedData. Row link buttons
 * carry the vehicle id in CommandName for editing and single-row permanent delete.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Linq;
using DevExpress.Web;


public partial class Master_TA_UI_MasterTransportationVehicleList : Base.BasePage
{
    /// <summary>
    /// rm and ci are set in Page_Load, which runs before postback event handlers, so every handler
    /// that reads messages can rely on them.
    /// </summary>
    System.Resources.ResourceManager rm;
    CultureInfo ci;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    cls_Common objCommon = new cls_Common();
    cls_Master_Transportation objTransport = new cls_Master_Transportation();
    /// <summary>
    /// Taken from session on each load and passed with every Delete_Vehicles call.
    /// </summary>
    int auEmpId;
    string source_Language;

    string gstrUserGroupName = string.Empty;
    LeaveEventData objLeave = new LeaveEventData();
    string strScript = string.Empty;


    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        GridView1.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);


        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name is the session language value itself, looked up in the
        // App_GlobalResources assembly.
        rm = new System.Resources.ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci =Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);
        string csname1 = "RestoreAlert";
        string strScript1 = "";
        strScript1 += "<script language='javascript'>";
        // Five localized messages are passed to RestoreAlert in this fixed order, and the client
        // function receives them in this order.
        strScript1 = strScript1 + "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "','" +
            rm.GetString("Alert_Selecteddataisnotindeletedstatus",ci) + "','" + rm.GetString("Alert_Selectdatatorestore",ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable",ci) + "');";

        strScript1 += "</script>";
        Page.RegisterStartupScript(csname1, strScript1);

        // A missing EmpAutoID session value makes ToString throw NullReferenceException here.
        auEmpId = Convert.ToInt32(Session["EmpAutoID"].ToString());
        // UserRights hides all three delete and restore buttons. The group check below must run
        // after it, or the SuperAdmin permanent delete button would stay hidden.
        UserRights();
        btn_add.Focus();

        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        if (gstrUserGroupName == "SuperAdmin")
        {
            // Restore is hidden for every group; only permanent delete depends on being
            // SuperAdmin.
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = true;
        }
        else
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }


        if (!IsPostBack)
        {
            // Page check 230 and the Transportation menu run only on the first load, not on
            // postbacks.
            CheckPages(230);
            objCommon.menu("Transportation", "230");
        }
    }
    protected void btn_add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterTransportationVehicleAdd.aspx");
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterTransportationMappingMain.aspx");
    }
   
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            // The selected id string is passed unchanged in TemporaryDelete mode; the redirect
            // reloads the list so the grid shows the new status.
            objTransport.Delete_Vehicles("TemporaryDelete",hdnSelectRow.Value, auEmpId);
            MessageWithRedirect(rm.GetString("Alert_Vehicledeletedsuccessfully", ci), "TA_UI_MasterTransportationVehicleList.aspx");
        }
        else
        {
            // With nothing selected, an alert is registered under the key DelAlert1. The restore
            // and permanent delete handlers use the same key.
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }

    }

    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            // Check before delete used inside VEHICLE Detail
            int num = objTransport.CheckVehicleNoBYVehicleID(hdnSelectRow.Value);
            if (num > 0)
            {           
                Message(rm.GetString("Master_Vehicle_Cannot_Delete", ci));
                hdnSelectRow.Value = "";
            }
            else
            {
                objTransport.Delete_Vehicles("PermanentDelete", hdnSelectRow.Value, auEmpId);
                MessageWithRedirect("Vehicle deleted successfully", "TA_UI_MasterTransportationVehicleList.aspx");
            }

        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }
    
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            // Each id is checked separately, and the first one in use aborts the whole restore.
            // For example, with selection 4,7,9 and vehicle 7 returning 1, no vehicle is restored,
            // the grid rebinds and the selection clears. A non-numeric id throws FormatException.
            string[] ID = objLeave.commaStringToArray(hdnSelectRow.Value);

            for (int i = 0; i < ID.Length; i++)
            {
                int num = objTransport.CheckVehicleNO_Update(Convert.ToInt32(ID[i]));
                if (num > 0)
                {
                    Message(rm.GetString("Message_Cannot_Restore", ci));
                    GridView1.DataBind();
                    hdnSelectRow.Value = "";
                    return;
                }
            }

            // The original comma-separated string is passed, not the split array.
            objTransport.Delete_Vehicles("Restore", hdnSelectRow.Value, auEmpId);
            MessageWithRedirect(rm.GetString("Alert_Vehiclerestoredsuccessfully", ci), "TA_UI_MasterTransportationVehicleList.aspx");
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }

    }
    /// <summary>
    /// The caption column indexes 2, 3 and 4 depend on the column order in the grid markup.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        
        lbl_TransportationVehicle.Text = rm.GetString("Masters_Transportation_Vehicle_Master", ci);
        // Each button label gets two non-breaking spaces in front of its localized text.
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);



        GridView1.Columns[2].Caption = rm.GetString("Vehicle_Master_Vehicle_No", ci);
        GridView1.Columns[3].Caption = rm.GetString("Vehicle_Master_Vehicle_Desc", ci);
        GridView1.Columns[4].Caption = rm.GetString("DeleteStatus", ci);
        lblDataView.Text = rm.GetString("lblDataView", ci);
    }
    private void UserRights()
    {
        // Rights set 12 is looked up for the session's user group, and only the first returned row
        // is used. If no row comes back, the user is sent to the landing page.
        ds_Checkuser = objCheckUser.checkRights(12, Convert.ToInt32(Session["userGroup_Id"]), "");

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A DBNull value is treated the same as no right.
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_add.Visible = true;
            }
            else
            {
                btn_add.Visible = false;
            }

            // Both branches hide the three delete and restore buttons; deletePrv only toggles grid
            // columns 0 and 7.
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
                GridView1.Columns[0].Visible = true;
                GridView1.Columns[7].Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
                GridView1.Columns[0].Visible = false;
                GridView1.Columns[7].Visible = false;
            }

            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                // Column 6 follows modifyPrv and column 5 follows viewPrv.
                GridView1.Columns[6].Visible = true;
            }
            else
            {
                GridView1.Columns[6].Visible = false;
            }

            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                GridView1.Columns[5].Visible = true;
            }
            else
            {
                GridView1.Columns[5].Visible = false;
            }
        }
        else
        {
            // Response.Redirect with one argument ends the current response, so Page_Load does not
            // continue past UserRights.
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    protected void GridView1_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        base.Page_Load(sender, e);
        if (e.RowType == GridViewRowType.Data)
        {
            // The resource manager and culture are rebuilt for every data row from the same
            // session values Page_Load uses.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new System.Resources.ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

         
             Label lblIsDeleted = (Label)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");

            HtmlInputCheckBox ck = (HtmlInputCheckBox)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");

            //#Disable the delete option 
            LinkButton ldelete = (LinkButton)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete");


            //based on the tickmark check
            if (ck != null)
            {

                // A row's delete link is usable only when its checkbox is enabled. Disabling also
                // clears OnClientClick so no client script runs on click.
                if (!ck.Disabled)
                {
                    ldelete.Enabled = true;
                }
                else
                {
                    ldelete.Enabled = false;
                    ldelete.OnClientClick = null;

                }
            }

            if (lblIsDeleted != null)
            {
                // The bound flag text is compared as True or False, then replaced with localized
                // text.
                if (lblIsDeleted.Text == "True")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_True", ci);

                    // Deleted ids are appended without duplicates, and both sides are wrapped in
                    // commas so partial ids don't match. For example, with value 12 and id 1,
                    // ",12," does not contain ",1,", so the value becomes 12,1.
                    if (hdnDeletedData.Value == string.Empty)
                    {
                        hdnDeletedData.Value = e.GetValue("VehicleId").ToString();
                    }
                    else if (!("," + hdnDeletedData.Value + ",").Contains("," + e.GetValue("VehicleId").ToString() + ","))
                    {
                        hdnDeletedData.Value = hdnDeletedData.Value + "," + e.GetValue("VehicleId").ToString();
                    }                   
                }
                else if (lblIsDeleted.Text == "False")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_False", ci);
                }
            }

        }
    }

    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        LinkButton link = sender as LinkButton;
        // CommandName holds the vehicle id; a non-numeric value throws FormatException.
        Int32 recordID = Convert.ToInt32(link.CommandName);
        Response.Redirect("TA_UI_MasterTransportationVehicleModify.aspx?VehicleId="+ recordID);
    }

    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        cls_Master_Transportation objEmp = new cls_Master_Transportation();

        LinkButton link = sender as LinkButton;
        Int32 recordID = Convert.ToInt32(link.CommandName);



        // The vehicle must have a usage count of 0. It is then deleted permanently, without going
        // through TemporaryDelete.
        int number = objEmp.CheckVehicleNoBYVehicleID(Convert.ToString(recordID));
       

        if (number == 0)
        {
            objEmp.Delete_Vehicles("PermanentDelete", Convert.ToString(recordID), auEmpId);
            MessageWithRedirect(rm.GetString("Alert_Vehicledeletedsuccessfully", ci), "TA_UI_MasterTransportationVehicleList.aspx");
        }
        else
        {    // Check before delete used inside VEHICLE Detail        

            // When the vehicle is still in use, only the message is shown and nothing is deleted.
            Message(rm.GetString("Master_Vehicle_Cannot_Delete", ci));
        }
    }



}
