/*
 * Lists transportation routes in a DevExpress grid and handles add, edit, soft delete, restore and
 * permanent delete. Page_Load sets grid styling and captions, registers the client RestoreAlert
 * call with its localized messages, and applies the user's rights to buttons and columns. It then
 * sets bulk-button visibility by user group. Bulk actions read the selected route ids from
 * hdnSelectRow as a comma-separated string; row actions take the id from the clicked link's
 * CommandName. Each successful change redirects back to this list so the grid reloads.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessAccessLayer;
using System.Data.SqlClient;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.Web;
using System.Web.SessionState;
using System.Web.Services;
using System.Web.Configuration;
using System.Text;

using System.Data.OleDb;
using System.Drawing.Imaging;

public partial class Master_TA_UI_MasterTransportationRouteList : Base.BasePage
{
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    cls_Master_Transportation objRoute = new cls_Master_Transportation();
    cls_Common objCommon = new cls_Common();

    System.Resources.ResourceManager rm;
    System.Globalization.CultureInfo ci;

    /// <summary>
    /// Used to choose which bulk buttons a SuperAdmin sees.
    /// </summary>
    private string gstrUserGroupName = string.Empty;

    /// <summary>
    /// Employee id recorded with every delete and restore call.
    /// </summary>
    int auEmpId;
    string source_Language;
    /// <summary>
    /// Used here only for commaStringToArray, to split the selected ids.
    /// </summary>
    LeaveEventData objLeave = new LeaveEventData();

    string strScript = string.Empty;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // The grid stylesheet path comes from the session, so it can differ per user.
        GridView1.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);

        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);

        // Passes five localized messages to the client RestoreAlert function. They are placed
        // inside single-quoted script arguments, so the resource text must not break those quotes.
        string strScriptSetMaximum = "";
        strScriptSetMaximum = "<script language='javascript'>";
        strScriptSetMaximum = strScriptSetMaximum + "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "','" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','" + rm.GetString("Alert_Selectdatatorestore", ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
        strScriptSetMaximum = strScriptSetMaximum + "</script>";
        Page.RegisterStartupScript("RestoreAlert", strScriptSetMaximum);

        // Throws when the EmpAutoID session key is missing.
        auEmpId = Convert.ToInt32(Session["EmpAutoID"].ToString());

        // UserRights may redirect to the landing page, which ends the request before the rest of
        // Page_Load runs.
        UserRights();

        btn_add.Focus();

        // Runs after UserRights, so it sets the final visibility of the two buttons. Restore stays
        // hidden for everyone, and permanent delete appears for SuperAdmin even when UserRights
        // hid it.
        if (Session["UserGroupName"] != null)
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        //SuperAdmin
        if (gstrUserGroupName == "SuperAdmin")
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = true;
        }
        //Others
        else
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }

        // The page check for 231 and the menu setup happen only on the first request.
        if (!IsPostBack)
        {
            CheckPages(231);
            objCommon.menu("Transportation", "231");
        }

    }
    protected void btn_add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterTransportationRouteAdd.aspx");
    }

    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterTransportationMappingMain.aspx");
    }

    /// <summary>
    /// Soft-deletes every selected route in one call by passing the whole comma list, then alerts
    /// and reloads the list. With nothing selected it only registers an alert under the key
    /// "DelAlert1", which the restore and permanent delete handlers also use.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            objRoute.DeleteRouteDetails("TemporaryDelete", hdnSelectRow.Value, auEmpId);
            MessageWithRedirect(rm.GetString("Alert_Routedeletedsuccessfully", ci), "TA_UI_MasterTransportationRouteList.aspx");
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
    /// All or nothing: every selected id is checked before anything is restored. For example, with
    /// selection "4,9", if the check for 9 returns more than 0, a message is shown, the grid is
    /// rebound and the selection is cleared, and route 4 is not restored either.
    /// </summary>
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            string[] strTypeVariID = objLeave.commaStringToArray(hdnSelectRow.Value);
            for (int i = 0; i < strTypeVariID.Length; i++)
            {
                int iChecktype = objRoute.CheckRouteName_Update(Convert.ToInt32(strTypeVariID[i]));
                if (iChecktype > 0)
                {
                    Message(rm.GetString("Message_Cannot_Restore", ci));
                    GridView1.DataBind();
                    hdnSelectRow.Value = "";
                    return;
                }
            }
            objRoute.DeleteRouteDetails("Restore", hdnSelectRow.Value, auEmpId);
            MessageWithRedirect(rm.GetString("Alert_Routerestoredsuccessfully", ci), "TA_UI_MasterTransportationRouteList.aspx");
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
    /// A route still assigned to employees blocks the whole batch, and nothing is deleted. Unlike
    /// restore, this path keeps the selection as it is.
    /// </summary>
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            string[] strTypeVariID = objLeave.commaStringToArray(hdnSelectRow.Value);
            for (int i = 0; i < strTypeVariID.Length; i++)
            {
                int iChecktype = objRoute.GetRouteCountFromEmployee(Convert.ToInt32(strTypeVariID[i]));
                if (iChecktype > 0)
                {
                    Message(rm.GetString("Master_Transport_Route_Cannot_Delete", ci));
                    return;
                }
            }

            objRoute.DeleteRouteDetails("PermanentDelete", hdnSelectRow.Value, auEmpId);
            MessageWithRedirect(rm.GetString("Alert_Routedeletedsuccessfully", ci), "TA_UI_MasterTransportationRouteList.aspx");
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
    /// The column indices 2 to 5 must match the grid's column order; reordering the grid without
    /// updating them would put captions on the wrong columns.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_HeaderTransportationRoute.Text = rm.GetString("Masters_Transportation_Route_Master", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);        
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);        
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        GridView1.Columns[2].Caption = rm.GetString("Transportation_Route_RouteName", ci);
        GridView1.Columns[3].Caption = rm.GetString("Transportation_Route_RouteDesc", ci);
        GridView1.Columns[4].Caption = rm.GetString("Vehicle_Master_Vehicle_No", ci);
        GridView1.Columns[5].Caption = rm.GetString("DeleteStatus", ci);
        lblDataView.Text = rm.GetString("lblDataView", ci);
    }

    /// <summary>
    /// Reads rights for 12 and the session user group. The add button follows addPrv. Columns 0 and
    /// 8 follow deletePrv, column 7 follows modifyPrv and column 6 follows viewPrv; each right
    /// counts only when it is exactly 1. With no row the user goes to the landing page. All three
    /// bulk buttons are hidden in both deletePrv branches, and Page_Load decides their final state
    /// afterwards.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(12, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
                btn_add.Visible = true;
            else
                btn_add.Visible = false;

            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
                GridView1.Columns[0].Visible = true;
                GridView1.Columns[8].Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
                GridView1.Columns[0].Visible = false;
                GridView1.Columns[8].Visible = false;
            }

            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
                GridView1.Columns[7].Visible = true;
            else
                GridView1.Columns[7].Visible = false;

            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
                GridView1.Columns[6].Visible = true;
            else
                GridView1.Columns[6].Visible = false;
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    /// <summary>
    /// Runs for each rendered row. For data rows it syncs the row delete link with the selection
    /// checkbox, replaces the deleted flag with localized text, and collects deleted row ids into
    /// hdnDeletedData.
    /// </summary>
    protected void GridView1_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        base.Page_Load(sender, e);
        if (e.RowType == GridViewRowType.Data)
        {
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new System.Resources.ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;

            Label lblIsdel = (Label)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");

            HtmlInputCheckBox chkSelect = (HtmlInputCheckBox)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");
            LinkButton lnkBtn = (LinkButton)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete");
            if (chkSelect != null)
            {
                // A disabled checkbox disables the row's delete link and removes its client click
                // script, so the row cannot be deleted from here.
                if (!chkSelect.Disabled)
                {
                    lnkBtn.Enabled = true;
                }
                else
                {
                    lnkBtn.Enabled = false;
                    lnkBtn.OnClientClick = null;
                }
            }

            if (lblIsdel != null)
            {
                if (lblIsdel.Text == "True")
                {
                    lblIsdel.Text = rm.GetString("Grid_True", ci);

                    // hdnDeletedData is a comma-separated list of ids without repeats; commas are
                    // added around both sides of the test so that partial matches are ruled out.
                    // For example, with "3,12" and Id 1, ",3,12," does not contain ",1,", so the
                    // list becomes "3,12,1"; Id 12 would be skipped.
                    if (hdnDeletedData.Value == string.Empty)
                        hdnDeletedData.Value = Convert.ToString(e.GetValue("Id"));
                    else
                    {
                        if (!("," + hdnDeletedData.Value + ",").Contains("," + Convert.ToString(e.GetValue("Id")) + ","))
                            hdnDeletedData.Value = hdnDeletedData.Value + "," + Convert.ToString(e.GetValue("Id"));
                    }

                }
                else if (lblIsdel.Text == "False")
                {
                    lblIsdel.Text = rm.GetString("Grid_False", ci);
                }
            }
        }
    }
    /// <summary>
    /// The link's CommandName holds the route id; a non-numeric value throws FormatException before
    /// the redirect.
    /// </summary>
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        LinkButton lnkBtn = sender as LinkButton;
        int RouteId = Convert.ToInt32(lnkBtn.CommandName);
        Response.Redirect("TA_UI_MasterTransportationRouteModify.aspx?RouteId="+ RouteId);
    }

    /// <summary>
    /// Permanently deletes one route from its row link. A route still counted against employees is
    /// refused with a message. Any exception from the delete shows the same message and skips the
    /// success redirect, which runs only when the delete returns normally.
    /// </summary>
    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        cls_Master_Transportation objTrans = new cls_Master_Transportation();
        LinkButton lnk = sender as LinkButton;
        int iTrainingID = Convert.ToInt32(lnk.CommandName);
        int iTypeID = iTrainingID;
        int iChecktrainingcnt = objTrans.GetRouteCountFromEmployee(iTypeID);
        if (iChecktrainingcnt > 0)
        {
            Message(rm.GetString("Master_Transport_Route_Cannot_Delete", ci));
            return;
        }
        else
        {
            try
            {
                objTrans.DeleteRouteDetails("PermanentDelete", iTypeID.ToString(), auEmpId);

            }
            catch (Exception)
            {
                Message(rm.GetString("Master_Transport_Route_Cannot_Delete", ci));
                return;
            }
            MessageWithRedirect(rm.GetString("Alert_Routedeletedsuccessfully", ci), "TA_UI_MasterTransportationRouteList.aspx");
        }
    }
}
