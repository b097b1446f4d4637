/*
 * Lists news events in a DevExpress grid and runs add, soft delete, restore and permanent delete
 * on the ids that the client writes into hdnSelectRow. Every load re-localizes the page, hands
 * five restore messages to the client function RestoreAlert, and then sets visibility twice:
 * UserRights works from the add and delete rights, and afterwards every group other than
 * SuperAdmin loses the delete-status column, Restore and Permanent Delete. So those controls
 * appear only for a SuperAdmin with the delete right. As rows are created, the row handler colors
 * deleted rows, localizes the True and False values and gathers the ids of deleted rows into
 * hdnDeletedData for the client script.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;       //basic libraries are included
using System.Web.UI.WebControls;
using System.Net.NetworkInformation;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Drawing;
using DevExpress.Web;
public partial class Organization_Settings_Organization_NewsView : Base.BasePage
{
    NewsEventData objNews = new NewsEventData();
    private ResourceManager rm;
    private CultureInfo ci;
    private string source_Language, gstrUserGroupName = string.Empty;
    cls_Common objcommon = new cls_Common();

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender,e);
        // The grid stylesheet path comes from the session on every request.
        GridView1.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        if (!Page.IsPostBack)
        {
            CheckPages(0);
            objcommon.menu("Others", "53");
        }
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        String sKeyScript = "";
        sKeyScript += ("<script language='javascript'>");
        sKeyScript += "RestoreAlert(" + "'" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci)
                        + "','" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','" + rm.GetString("Alert_Selectdatatorestore", ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
        sKeyScript += ("</script>");
        Page.RegisterStartupScript("RestoreAlert", sKeyScript);
        // Must run before the group check below, or UserRights could show Restore and Permanent
        // Delete again to groups other than SuperAdmin.
        UserRights();

        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        if (gstrUserGroupName != "SuperAdmin")
        {
            // Column 5 is the delete-status column, as its caption in LoadStrings shows.
            GridView1.Columns[5].Visible = false;
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }
        
        btn_add.Focus();
    }

    protected void btn_add_Click(object sender, EventArgs e)
    {
        Response.Redirect("Organization_News.aspx");
    }
    
    /// <summary>
    /// Soft-deletes the selected ids in the name of the current employee. The success alert and the
    /// reload of the list run whether or not anything was selected.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty)
        {
            objNews.temporaryDeleteNews(hdnSelectRow.Value, Convert.ToString(Session["EmpAutoID"]));

        }
        string Alert = "alert('" + rm.GetString("Alert_NewsEvents_Deleted_Successfully", ci) + ".');location.replace('Organization_NewsView.aspx');";
        Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", Alert, true);
        
    }


    /// <summary>
    /// Restores the selected ids and reloads the list without a message.
    /// </summary>
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty)
        {
            objNews.restoreNews(hdnSelectRow.Value, Convert.ToString(Session["EmpAutoID"]));
        }
        Response.Redirect("Organization_NewsView.aspx");
    }

    /// <summary>
    /// Removes the selected ids for good, then alerts and reloads the list.
    /// </summary>
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty)
        {
            objNews.permanentDeleteNews(hdnSelectRow.Value, Convert.ToString(Session["EmpAutoID"]));
        }

        string Alert = "alert('News Events deleted successfully');location.replace('Organization_NewsView.aspx');";
        Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", Alert, true);
    }

    private void LoadStrings(System.Globalization.CultureInfo ci)
    {

        lbl_Header.Text = rm.GetString("UserGroups_NewsEvents", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        // Captions are set by column index, so the grid's column order in the markup must match.
        GridView1.Columns[5].Caption = rm.GetString("DeleteStatus", ci);
        GridView1.Columns[4].Caption = rm.GetString("Designation_DesignationDesc", ci);
        GridView1.Columns[3].Caption = rm.GetString("NewsEvents_Title", ci);
        GridView1.Columns[2].Caption = rm.GetString("OnDuty_OutDate", ci);
        GridView1.Columns[1].Caption = rm.GetString("OnDuty_InDate", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_PermanentDelete", ci);
    }

    /// <summary>
    /// Reads the rights row for 53 and the user's group. addPrv controls Add, deletePrv controls
    /// the delete buttons and selection column 0, and a missing row sends the user to the landing
    /// page.
    /// </summary>
    private void UserRights()
    {
        Cls_CheckUser objCheckUser = new Cls_CheckUser();
        DataSet ds_Userrights = new DataSet();
        ds_Userrights = objCheckUser.checkRights(53, Convert.ToInt32(Session["userGroup_Id"]), " ");

        if (ds_Userrights.Tables[0].Rows.Count > 0)
        {
            if (ds_Userrights.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Userrights.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_add.Visible = true;
            }
            else
            {
                btn_add.Visible = false;
            }
            if (ds_Userrights.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Userrights.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = true;
                GridView1.Columns[0].Visible = true;
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
                GridView1.Columns[0].Visible = false;
            }
        }
        else
        {
            Response.Redirect("OrganizationLandingPage.aspx");
        }
    }
    /// <summary>
    /// Runs for each grid row and rebuilds the resource manager itself, so it does not depend on
    /// Page_Load having set rm first.
    /// </summary>
    protected void GridView1_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {

        base.Page_Load(sender, e);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        if (e.RowType == GridViewRowType.Data)
        {
            Label lbl = (Label)GridView1.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");
            if (lbl != null)
            {
                // A row counts as deleted when its label holds either the raw value True or the
                // localized text for it.
                if (lbl.Text == "True" || lbl.Text == rm.GetString("Grid_True", ci))
                {
                    lbl.ForeColor = System.Drawing.Color.Red;
                }

            }
            if (lbl != null)
            {
                if (lbl.Text == "True")
                {
                    lbl.Text = rm.GetString("Grid_True", ci);
                    // Builds a comma-separated list of deleted ids without duplicates.
                    if (hdnDeletedData.Value == string.Empty)
                    {
                        hdnDeletedData.Value = e.GetValue("NewsEvent_Id").ToString();
                    }
                    else
                    {
                        // Wrapping both sides in commas avoids partial matches, e.g. ",12,5," does
                        // not contain ",2,", so id 2 is still added.
                        if (!("," + hdnDeletedData.Value + ",").Contains("," + e.GetValue("NewsEvent_Id").ToString() + ","))
                        {
                            hdnDeletedData.Value = hdnDeletedData.Value + ',' + e.GetValue("NewsEvent_Id").ToString();
                        }
                    }
                }
                else if (lbl.Text == "False" )
                {
                    lbl.Text = rm.GetString("Grid_False", ci);
                }
            }
        }
    }
}
