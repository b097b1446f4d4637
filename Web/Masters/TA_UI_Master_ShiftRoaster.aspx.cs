/*
 * Backs the shift roster list page, a DevExpress grid with add, edit, row delete, bulk delete,
 * permanent delete and restore actions. Every request, Page_Load sets the grid stylesheet, builds
 * the resource manager, localizes captions and registers the localized RestoreAlert messages.
 * UserRights then shows or hides buttons and grid columns from the group's privileges on module
 * 69. Bulk actions take the selected ids from the hdnSelectRow hidden field. After success they
 * register an alert followed by location.replace back to this page, so the grid reloads.
 * HtmlRowCreated localizes the deleted flag per row and gathers deleted ids into hdnDeletedData.
 * The edit link looks up the roster's company and redirects to the modify page.
 */
using System;
using System.Data;
using System.Reflection;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Web.UI.DataVisualization.Charting;
using System.Drawing;
using System.Data.SqlTypes;
using System.Web.Configuration;
using System.Web.Caching;
using com.ServiceObjects;
using WebChart;
using System.Security.Cryptography;
using System.Text;

public partial class Masters_TA_UI_Master_ShiftRoaster : Base.BasePage
{
    System.Resources.ResourceManager rm;
    CultureInfo ci;
    ShiftRoasterEventData obj_ShiftRoaster = new ShiftRoasterEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Set by EditLinkButton_Click just before GetshiftRoasterDeatails reads it. The value holds
    /// only for the current request.
    /// </summary>
    int ShiftRoasterId;
    DataSet ds_Roster = new DataSet();
    string strScript = string.Empty;
    string source_Language = string.Empty;
    string gstrUserGroupName = string.Empty;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Applied on every request, postbacks included, from the session value.
        grv_ShiftRoaster.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);

        if (!Page.IsPostBack)
        {
            CheckPages(0);
            objCommon.menu("ShiftMaster", "69");
        }
        string lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Built after the first-load branch but before LoadStrings and the RestoreAlert script,
        // both of which read rm.
        rm = new System.Resources.ResourceManager(lang, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        string message = "";
        message += "<script language='javascript'>";
        // Five localized messages are passed to RestoreAlert by position, so their order must
        // match the client function's parameters.
        message = message + "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "','" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','" + rm.GetString("Alert_Selectdatatorestore", ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
        message += "</script>";
        Page.RegisterStartupScript("RestoreAlert", message);
        // Runs after LoadStrings and may redirect when the group has no rights row.
        UserRights();
        btn_Add.Focus();
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // Both branches hide btn_Restore. Because this runs after UserRights, it decides the
        // button's final visibility.
        if (gstrUserGroupName == "SuperAdmin")
        {
            btn_Restore.Visible = false;
        }
        else
        {
            btn_Restore.Visible = false;

        }
    }
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_ShiftRoasterAdd.aspx");
    }
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        try
        {
            if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
            {
                // Passes the whole hdnSelectRow string as it stands, with false as the second
                // argument. btn_PermanentDelete passes true for the same kind of input.
                obj_ShiftRoaster.DeleteShiftRoaster(hdnSelectRow.Value, false);
                String csname = "alertBox";
                Type cstype = GetType();
                ClientScriptManager cs = Page.ClientScript;
                // location.replace reloads the list without adding a history entry, so the grid
                // shows the changed rows.
                string cstext = "alert('" + rm.GetString("Alert_Shiftrosterdeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_ShiftRoaster.aspx');";
                cs.RegisterStartupScript(cstype, csname, cstext, true);
            }
            else
            {
                strScript = "<script language='javascript'>";
                strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
                strScript = strScript + "</script>";
                Page.RegisterStartupScript("DelAlert1", strScript);
            }
        }
        catch (Exception exp)
        {
            strScript = "<script language='javascript'>";
            // The raw exception message is placed inside the alert string.
            strScript = strScript + "alert('" + exp.Message + "')";
            strScript = strScript + "</script>";
            Page.RegisterStartupScript("Error", strScript);
        }
    }
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        try
        {
            if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
            {
                DataSet dsRestore = obj_ShiftRoaster.RestoreShiftRoaster(hdnSelectRow.Value);
                // The failure key is the default, so an empty result or one with no rows reports
                // failure.
                string restoreStatus = "Alert_ShiftrosterRestoreFailed";
                if (dsRestore.Tables.Count > 0)
                {
                    if (dsRestore.Tables[0].Rows.Count > 0)
                    {

                        // Only the first cell of the first row is read. Text containing "Failed"
                        // wins over "Exists". For example, "Record Exists" maps to
                        // Message_Cannot_Restore, and any other text maps to the success key.
                        restoreStatus = Convert.ToString(dsRestore.Tables[0].Rows[0][0]);
                        restoreStatus = restoreStatus.Contains("Failed") ? "Alert_ShiftrosterRestoreFailed" :
                            restoreStatus.Contains("Exists") ? "Message_Cannot_Restore" : "Alert_ShiftrosterRestoresuccessfully";
                    }
                }
                String csname = "alertBox";
                Type cstype = GetType();
                ClientScriptManager cs = Page.ClientScript;
                string cstext = "alert('" + rm.GetString(restoreStatus, ci) + "');location.replace('TA_UI_Master_ShiftRoaster.aspx');";
                cs.RegisterStartupScript(cstype, csname, cstext, true);
            }
            else
            {
                strScript = "<script language='javascript'>";
                // An empty selection reuses the same prompt as the delete buttons.
                strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
                strScript = strScript + "</script>";
                Page.RegisterStartupScript("DelAlert1", strScript);
            }
        }
        catch (Exception exp)
        {
            strScript = "<script language='javascript'>";
            strScript = strScript + "alert('" + exp.Message + "')";
            strScript = strScript + "</script>";
            Page.RegisterStartupScript("Error", strScript);
        }
    }
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        try
        {
            if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
            {
                obj_ShiftRoaster.DeleteShiftRoaster(hdnSelectRow.Value, true);
                String csname = "alertBox";
                Type cstype = GetType();
                ClientScriptManager cs = Page.ClientScript;
                string cstext = "alert('" + rm.GetString("Alert_Shiftrosterdeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_ShiftRoaster.aspx');";
                cs.RegisterStartupScript(cstype, csname, cstext, true);
            }
            else
            {
                strScript = "<script language='javascript'>";
                strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
                strScript = strScript + "</script>";
                Page.RegisterStartupScript("DelAlert1", strScript);
            }
        }
        catch (Exception exp)
        {
            strScript = "<script language='javascript'>";
            strScript = strScript + "alert('" + exp.Message + "')";
            strScript = strScript + "</script>";
            Page.RegisterStartupScript("Error", strScript);
        }
    }
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lblHeader_ShiftRoster.Text = rm.GetString("Masters_ShiftRoster", ci);

        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        // The permanent delete button shows the same label as the ordinary delete button.
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);

        // Column indexes are fixed to the grid layout. Here 2, 3 and 4 get captions, and
        // UserRights toggles 0, 5, 6 and 7.
        grv_ShiftRoaster.Columns[2].Caption = rm.GetString("ShiftRoster_Name", ci);
        grv_ShiftRoaster.Columns[3].Caption = rm.GetString("ShiftRoster_NofPatterns", ci);
        grv_ShiftRoaster.Columns[4].Caption = rm.GetString("EntranceMaster_Company", ci);
        lblDataView.Text = rm.GetString("lblDataView", ci);
    }
    private void UserRights()
    {
        // Rights are read for module 69 with an empty rights name. Each privilege column counts as
        // granted only when it is non-null and equal to 1.
        ds_Checkuser = objCheckUser.checkRights(69, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {

            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_Add.Visible = true;
            }
            else
            {
                btn_Add.Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                // Both buttons are hidden whatever deletePrv says. The privilege only decides
                // whether columns 0 and 7 are shown.
                btn_Delete.Visible = false;
                btn_Restore.Visible = false;
                grv_ShiftRoaster.Columns[0].Visible = true;
                grv_ShiftRoaster.Columns[7].Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
                btn_Restore.Visible = false;
                grv_ShiftRoaster.Columns[0].Visible = false;
                grv_ShiftRoaster.Columns[7].Visible = false;
            }

            // modifyPrv controls column 6, and viewPrv below controls column 5.
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                grv_ShiftRoaster.Columns[6].Visible = true;

            }
            else
            {
                grv_ShiftRoaster.Columns[6].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                grv_ShiftRoaster.Columns[5].Visible = true;
            }
            else
            {
                grv_ShiftRoaster.Columns[5].Visible = false;

            }
        }
        else
            Response.Redirect("MasterLandingPage.aspx");
    }
    protected void grv_ShiftRoaster_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        // Only data rows carry the template controls looked up below.
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            // The resource manager is rebuilt from the session language for every data row.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new System.Resources.ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            Label img = (Label)(grv_ShiftRoaster.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted"));
            HtmlInputCheckBox chkBox = (HtmlInputCheckBox)(grv_ShiftRoaster.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect"));
            LinkButton delete = (LinkButton)(grv_ShiftRoaster.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete"));
       
            // The delete link follows the checkbox. A disabled checkbox disables the link and
            // removes its client click handler.
            if (chkBox != null)
            {
                   if (!chkBox.Disabled == true)
                   {
                       delete.Enabled = true;
                   }
                   else
                   {
                   delete.Enabled = false;
                   delete.OnClientClick = null;
                   }
            }
            if (img != null)
            {
                // Both the raw "True" and the already-localized Grid_True text are accepted, so a
                // row rendered again after localization is still recognized as deleted.
                if (img.Text == "True" || img.Text == rm.GetString("Grid_True", ci))
                {
                    img.ForeColor = System.Drawing.Color.Red;
                    img.Text = rm.GetString("Grid_True", ci);
                    if (hdnDeletedData.Value == string.Empty)
                    {
                        hdnDeletedData.Value = Convert.ToString(e.GetValue("ShiftRoaster_Id"));
                    }
                    else
                    {
                        // Builds a comma-separated list of deleted roster ids. For example, rows
                        // with ids 4 and then 9 give "4,9".
                        hdnDeletedData.Value = hdnDeletedData.Value + "," + Convert.ToString(e.GetValue("ShiftRoaster_Id"));
                    }
                }
                else if (img.Text == "False")
                {
                    img.Text = rm.GetString("Grid_False", ci);
                }
            }
        }
    }
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        LinkButton lb = sender as LinkButton;
        // The link's CommandName carries the roster id and its CommandArgument carries the number
        // of days.
        int needsID = System.Convert.ToInt32(lb.CommandName);
        int NoofDays = System.Convert.ToInt32(lb.CommandArgument);
        ShiftRoasterId = needsID;
        DataSet ds_shiftRoaster = new DataSet();
        // Reads ShiftRoasterId, which was assigned just above.
        ds_shiftRoaster = GetshiftRoasterDeatails();
        // If the lookup failed, the returned DataSet has no tables, and indexing Tables[0] throws
        // here.
        ViewState["companyId"] = System.Convert.ToString(ds_shiftRoaster.Tables[0].Rows[0]["Level_Id"]);
        // Convert.ToInt16 throws for an id or day count above 32767.
        Response.Redirect("TA_UI_Master_ShiftRoasterModify.aspx?Id=" + System.Convert.ToInt16(ShiftRoasterId) + "&Nodays=" + Convert.ToInt16(NoofDays) + "&companyId=" + ViewState["companyId"]);
    }
    protected void btn_delete_Click_1(object sender, EventArgs e)
    {

        cls_Master_Transportation objtransport = new cls_Master_Transportation();
        LinkButton lb = sender as LinkButton;
        int needsID = System.Convert.ToInt32(lb.CommandName);
        try
        {
            // The row-level delete always passes true, the same argument btn_PermanentDelete uses.
            obj_ShiftRoaster.DeleteShiftRoaster(Convert.ToString(needsID), true);
            String csname = "alertBox";
            Type cstype = GetType();
            ClientScriptManager cs = Page.ClientScript;
            string cstext = "alert('" + rm.GetString("Alert_Shiftrosterdeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_ShiftRoaster.aspx');";
            cs.RegisterStartupScript(cstype, csname, cstext, true);

        }
        catch (Exception exp)
        {
            strScript = "<script language='javascript'>";
            strScript = strScript + "alert('" + exp.Message + "')";
            strScript = strScript + "</script>";
            Page.RegisterStartupScript("Error", strScript);
        }

    }
    /// <summary>
    /// Any exception from the lookup is swallowed, and the caller receives an empty DataSet with no
    /// tables.
    /// </summary>
    public DataSet GetshiftRoasterDeatails()
    {
        DataSet ds_shiftRoaster = new DataSet();
        try
        {

            ds_shiftRoaster = obj_ShiftRoaster.GetShiftRoasterDetailsById(ShiftRoasterId);
        }
        catch
        {
        }
        return ds_shiftRoaster;
    }
}
