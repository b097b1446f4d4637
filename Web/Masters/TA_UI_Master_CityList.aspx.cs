/*
 * Shows a grid of cities for the active language and lets users add, soft-delete, restore or
 * permanently delete them, with the controls they see set by their group's rights. Each load
 * rebuilds the resource manager from the session language, localizes the labels, registers the
 * restore alert texts for the client and then applies rights. The bulk buttons read a
 * comma-separated ID list from hdnSelectRow, call the lookup-data methods and reload the page. The
 * grid's row event localizes the deleted flag and collects deleted row IDs into hdnDeletedData,
 * while per-row links go to modify or delete a single city.
 */
using DataAccessLayer;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;
using System.Reflection;
using BusinessAccessLayer;
using DevExpress.Web;
using System.Web.UI.WebControls.Expressions;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using Base;

public partial class Masters_TA_UI_Master_CityList : BasePage
{
    GenericEventdata objGeneric = new GenericEventdata();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    string gstrUserGroupName = string.Empty;
    LeaveEventData objLeave = new LeaveEventData();
    cls_Common objcommon = new cls_Common();
    /// <summary>
    /// Shared by the empty-selection branches of the button handlers; Page_Load declares its own
    /// local of the same name, which hides this field there.
    /// </summary>
    string strScript = string.Empty;
    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Set from Session["EmpAutoID"] on every load and passed as the acting employee to the delete
    /// and restore calls.
    /// </summary>
    private int auEmpId;
    private string source_Language;
    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)base.Context.Profile;
        }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)base.Context.ApplicationInstance;
        }
    }
    protected override void Page_Load(object sender, EventArgs e)
    {
        // Runs the base page load first, before any of this page's session reads.
        base.Page_Load(sender, e);
        grv_city.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The active language from the session is the resource base name, and the resources are
        // looked up in the App_GlobalResources assembly.
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        string strScript = "<script language='javascript'>";
        // Passes five localized messages to the client-side RestoreAlert function as positional
        // arguments, so their order must match that function's parameters.
        strScript += "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" +
                                         rm.GetString("Alert_Areyousuretorestore", ci) + "','" +
                                         rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','" +
                                         rm.GetString("Alert_Selectdatatorestore", ci) + "','" +
                                         rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
        strScript += "</script>";
        Page.RegisterStartupScript("RestoreAlert", strScript);

        // Requires EmpAutoID in the session, because calling ToString on a missing value throws
        // before rights are checked.
        auEmpId = Convert.ToInt32(Session["EmpAutoID"].ToString());

        // May redirect to the landing page when the group has no rights row for this screen.
        UserRights();

        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // Runs after UserRights and overrides the buttons it set: Restore is always hidden, and
        // PermanentDelete shows only for SuperAdmin, whatever deletePrv says.
        if (gstrUserGroupName == "SuperAdmin")
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = true;
        }
        else
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }
        btn_add.Focus();

        if (!IsPostBack)
        {
            // The menu call is made only on the first request, not on postbacks.
            objcommon.menu("EmployeeMaster", "227");
        }
    }
    protected void btn_add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_CityAdd.aspx");
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Masters_Generic_List.aspx");
    }
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {

            // The whole comma-separated selection is soft-deleted in one call, and
            // location.replace then reloads the list so the grid shows the new state without
            // adding a history entry.
            objGeneric.TemporaryDelete_lookupdata(hdnSelectRow.Value, auEmpId);
            string myScript = "alert('" + rm.GetString("Alert_Citydeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_CityList.aspx');";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", myScript, true);
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
            return;
        }
    }
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            // Splits the selection into single IDs so each city can be checked before anything is
            // restored.
            string[] strList = objLeave.commaStringToArray(hdnSelectRow.Value);
            for (int i = 0; i < strList.Length; i++)
            {
                // Reads only the first row of the first table, so the lookup must return the city
                // for this ID.
                DataSet ds = objGeneric.GetCityDetails(Convert.ToInt32(strList[i]), "C");
                string strCForRes = ds.Tables[0].Rows[0]["city"].ToString();
                int countrylevel = Convert.ToInt32(ds.Tables[0].Rows[0]["stateID"]);
                // A positive result for any one selected city stops the whole restore: the grid is
                // rebound, the selection is cleared and nothing is restored.
                int rescountryChk = objGeneric.CheckStateCityInsertUpdate("M", Convert.ToInt32(strList[i]), strCForRes, countrylevel, 3);
                if (rescountryChk > 0)
                {
                    Message(rm.GetString("Message_Cannot_Restore", ci));
                    GridBind();
                    hdnSelectRow.Value = "";
                    return;
                }
            }
            // Reached only after every selected city has passed the check, so the restore is all
            // or nothing.
            objGeneric.Restore_lookupdata(hdnSelectRow.Value, auEmpId);
            MessageWithRedirect(rm.GetString("Alert_Cityrestoredsuccessfully", ci), "TA_UI_Master_CityList.aspx");
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
            return;
        }
    }
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            // Unlike the per-row delete, this bulk path does not call CountLookup before deleting
            // permanently.
            objGeneric.PermanentDelete_lookupdata(hdnSelectRow.Value, auEmpId);
            string myScript = "alert('" + rm.GetString("Alert_Citydeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_CityList.aspx');";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", myScript, true);
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
            return;
        }
    }

    /// <summary>
    /// Prefixes every button caption with two non-breaking spaces. The column indexes 2 to 5 must
    /// match the order of the grid's columns.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_HeaderCity.Text = rm.GetString("Masters_Generic_City", ci);

        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);

        grv_city.Columns[2].Caption = rm.GetString("City_Name", ci);
        grv_city.Columns[3].Caption = rm.GetString("State_Name", ci);
        grv_city.Columns[4].Caption = rm.GetString("Country_Name", ci);
        grv_city.Columns[5].Caption = rm.GetString("DeleteStatus", ci);

        lblDataView.Text = rm.GetString("lblDataView", ci);
    }
    /// <summary>
    /// Fetches rights for screen 227 and the session's user group. Each privilege counts only when
    /// its value is not null and equals 1; any other value hides the linked control.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(227, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_add.Visible = true;
            }
            else
            {
                btn_add.Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                // With delete rights, columns 0 and 8 and the permanent-delete button are shown,
                // while btn_Delete and Restore stay hidden in both branches.
                btn_Delete.Visible = false;     // Delete User rights //
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = false;
                grv_city.Columns[0].Visible = true;
                grv_city.Columns[8].Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
                grv_city.Columns[0].Visible = false;
                grv_city.Columns[8].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                // Column 7 follows modifyPrv and column 6 follows viewPrv.
                grv_city.Columns[7].Visible = true;
            }
            else
            {
                grv_city.Columns[7].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                grv_city.Columns[6].Visible = true;
            }
            else
            {
                grv_city.Columns[6].Visible = false;
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    /// <summary>
    /// Rebinds the grid so it picks up changes after a blocked restore.
    /// </summary>
    protected void GridBind()
    {
        grv_city.DataBind();
    }
    protected void grv_city_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        // Works only on data rows, because header and footer rows have none of these template
        // controls.
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            // Rebuilds rm and ci the same way Page_Load does before translating the deleted flag.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

            Label lbl = (Label)grv_city.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");
            HtmlInputCheckBox chk = (HtmlInputCheckBox)grv_city.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");
            LinkButton lb = (LinkButton)grv_city.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete");
            // The row's delete link follows its checkbox: when the checkbox is disabled, the link
            // is disabled and its client click script is cleared. The link is assumed to exist
            // whenever the checkbox does.
            if (chk != null)
            {
                if (chk.Disabled == false)
                {
                    lb.Enabled = true;
                }
                else
                {
                    lb.Enabled = false;
                    lb.OnClientClick = null;
                }
            }
            if (lbl != null)
            {
                // The raw flag text "True" or "False" is replaced by its localized text; any other
                // value is left as it is.
                if (lbl.Text == "True")
                {
                    lbl.Text = rm.GetString("Grid_True", ci);
                    #region
                    // Collects deleted row IDs without duplicates by wrapping both sides in
                    // commas. For example, with "4,12" stored, ID 2 gives ",4,12," which does not
                    // contain ",2,", so the value becomes "4,12,2", while ID 12 is already present
                    // and is skipped.
                    if (hdnDeletedData.Value == string.Empty)
                    {
                        hdnDeletedData.Value = e.GetValue("ID").ToString();
                    }
                    else if (!("," + hdnDeletedData.Value + ",").Contains("," + e.GetValue("ID").ToString() + ","))
                    {
                        hdnDeletedData.Value = hdnDeletedData.Value + "," + e.GetValue("ID").ToString();
                    }
                    #endregion
                }
                else if (lbl.Text == "False")
                {
                    lbl.Text = rm.GetString("Grid_False", ci);
                }
            }
        }
    }
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        // The link's CommandName holds the city ID, which is passed to the modify page in the
        // query string.
        LinkButton lb = sender as LinkButton;
        int Id = Convert.ToInt32(lb.CommandName);
        Response.Redirect("TA_UI_Master_CityModify.aspx?ID=" + Id);
    }
    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        LinkButton lb = sender as LinkButton;
        int Id = Convert.ToInt32(lb.CommandName);
        // A positive CountLookup result blocks the delete with a message, and the grid is left as
        // it is.
        int countres = objGeneric.CountLookup(Convert.ToInt32(Id));
        if (countres > 0)
        {
            Message(rm.GetString("Master_City_Cannot_Delete", ci));
            return;
        }
        // Passes the single ID as a string, because the delete method takes the same
        // comma-separated form as the bulk buttons.
        objGeneric.PermanentDelete_lookupdata(Id.ToString(), auEmpId);
        MessageWithRedirect(rm.GetString("Alert_Citydeletedsuccessfully", ci), "TA_UI_Master_CityList.aspx");
    }
}
