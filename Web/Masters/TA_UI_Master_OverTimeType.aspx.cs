/*
 * Lists overtime types in a grid and runs bulk soft delete, restore and permanent delete on the
 * IDs the browser puts in hdnSelectRow. Each action reports its result through a startup alert
 * that then reloads this page. Page_Load runs on every request and must come first: it builds rm
 * and ci from the session language and sets auEmpId, which the click handlers read. It also shows
 * or hides buttons and grid columns from the rights row for page 100. Row creation translates the
 * deleted-flag and category cells and gathers deleted IDs into hdnDeletedData for the client
 * script.
 */
#region NameSpaces
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Threading;
using DevExpress.Web;
using DevExpress.Export;
using DevExpress.XtraPrinting;
using DevExpress.XtraPivotGrid;
using System.Text;
#endregion
public partial class Masters_TA_UI_Master_OverTimeType : Base.BasePage
{
    #region Declarations

    GenericEventdata objGeneric = new GenericEventdata();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    string gstrUserGroupName = String.Empty;

    /// <summary>
    /// Object for OverTimeCodeEventData Class
    /// </summary>
    OverTimeCodeEventData objClass = new OverTimeCodeEventData();

    /// <summary>
    /// Only its commaStringToArray is used here, to split the selected ID list.
    /// </summary>
    LeaveEventData objLeave = new LeaveEventData();
    string strScript = string.Empty;
    cls_Common objCommon = new cls_Common();

    /// <summary>
    /// rm and ci are instance fields, so they are rebuilt on every request in Page_Load and again
    /// in gv_HtmlRowCreated rather than kept across postbacks.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Employee id from the session, passed to every delete and restore call as the acting user.
    /// </summary>
    int auEmpId;
    string source_Language;
    #endregion

    #region Control Events
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);
        // The grid stylesheet path comes from the session and is applied on every request,
        // postbacks included.
        gv.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        if (!Page.IsPostBack)
        {

            // Runs only on the first request, not on postbacks.
            CheckPages(0);
            objCommon.menu("Others", "100");

        }
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name is the session's active-language value, resolved against the
        // App_GlobalResources assembly.
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);
        string strJScript = "";
        strJScript += "<script language='javascript'>";
        // Passes five localized messages to the client-side RestoreAlert function; the fixed key
        // "RestoreAlert" keeps it to one registration per response.
        strJScript += "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "','" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','" + rm.GetString("Alert_Selectdatatorestore", ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
        strJScript += "</script>";
        Page.RegisterStartupScript("RestoreAlert", strJScript);

        auEmpId = Convert.ToInt32(Session["EmpAutoID"].ToString());

        UserRights();

        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // UserRights has already run, so this overrides it. For the group "SuperAdmin",
        // PermanentDelete is shown even when deletePrv is 0. For every other group it is hidden
        // even when deletePrv is 1. Restore ends up hidden for all groups.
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
    }
    protected void btn_add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_OverTimeTypeAdd.aspx");
    }

    /// <summary>
    /// Button Delete click
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        // hdnSelectRow holds the OtTypeIDs checked on the client as one comma-separated value. An
        // empty value takes the else branch and only shows DeletionRecordAlert, without calling
        // the data layer.
        if (hdnSelectRow.Value != String.Empty && hdnSelectRow.Value != null)
        {
            int intCurVal, intRetVal = 0;

            string[] strVal = objLeave.commaStringToArray(hdnSelectRow.Value);
            for (intCurVal = 0; intCurVal < strVal.Length; intCurVal++)
            {

                // Each entry goes through Convert.ToInt32, so a non-numeric entry throws and stops
                // the loop after earlier IDs were already processed.
                intRetVal = objClass.DeleteOtType(Convert.ToInt32(strVal[intCurVal]), auEmpId);
            }
            // location.replace reloads the list without adding a history entry, so the grid and
            // hdnDeletedData are rebuilt from current data.
            string strMessage = "alert('" + rm.GetString("Alert_OverTimetypedeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_OverTimeType.aspx');";
            Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", strMessage, true);
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";

            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }

    /// <summary>
    /// Button Restore click
    /// </summary>
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        // Uses its own OverTimeCodeEventData instance rather than objClass. It follows the same
        // selection rule and ID loop as delete, but calls RestoreOtType.
        OverTimeCodeEventData restrnganig = new OverTimeCodeEventData();
        if (hdnSelectRow.Value != String.Empty && hdnSelectRow.Value != null)
        {
            int intCurVal, intRetVal = 0;
            string[] strVal = objLeave.commaStringToArray(hdnSelectRow.Value);
            for (intCurVal = 0; intCurVal < strVal.Length; intCurVal++)
            {
                intRetVal = restrnganig.RestoreOtType(Convert.ToInt32(strVal[intCurVal]), auEmpId);
            }

            string strMessage = "alert('" + rm.GetString("Alert_OverTimetyperestoredsuccessfully", ci) + "');location.replace('TA_UI_Master_OverTimeType.aspx');";
            Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", strMessage, true);
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";

            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }

    /// <summary>
    /// PermanentDelete click
    /// </summary>
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        OverTimeCodeEventData objover = new OverTimeCodeEventData();
        if (hdnSelectRow.Value != String.Empty && hdnSelectRow.Value != null)
        {
            int intCurVal, intRetVal = 0;
            string[] strVal = objLeave.commaStringToArray(hdnSelectRow.Value);
            for (intCurVal = 0; intCurVal < strVal.Length; intCurVal++)
            {

                // Same selection rule as btn_Delete_Click, but each ID goes to
                // PremanentDeleteOtType. The success text reuses the soft-delete message key.
                intRetVal = objover.PremanentDeleteOtType(Convert.ToInt32(strVal[intCurVal]), auEmpId);
            }
            string strMessage = "alert('" + rm.GetString("Alert_OverTimetypedeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_OverTimeType.aspx');";
            Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", strMessage, true);
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";

            Page.RegisterStartupScript("DelAlert1", strScript);
        }
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {

    }
    #endregion

    #region Methods

    /// <summary>
    /// English,Arabic translations for all captions,
    /// errro messages,Alert Messages.
    /// </summary>
    /// <param name="ci">Culture Information</param>
    private void LoadStrings(CultureInfo ci)
    {
        // Grid captions are set by column position, so columns 2, 3 and 4 in the markup must stay
        // the type, category and company columns.
        lbl_Header.Text = rm.GetString("OverTimeType", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        gv.Columns[2].Caption = rm.GetString("Master_OverTimeType", ci);
        gv.Columns[3].Caption = rm.GetString("OverTimeCategory", ci);
        gv.Columns[4].Caption = rm.GetString("EntranceMaster_Company", ci);
    }

    /// <summary>
    /// Check whether user has permission for corresponding pages.
    /// </summary>
    private void UserRights()
    {
        // Rights for page 100 are looked up by the session's user group, and only the first row of
        // the first table is read. With no rows, Response.Redirect(string) ends the response, so
        // nothing after UserRights in Page_Load runs.
        ds_Checkuser = objCheckUser.checkRights(100, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A privilege counts only when its column is non-null and equals 1; null or any other
            // number hides the control.
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_add.Visible = true;
            }
            else
            {
                btn_add.Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_PermanentDelete.Visible = true;
                // deletePrv governs columns 0 and 6 along with PermanentDelete. modifyPrv governs
                // column 5 and viewPrv governs column 4, all by index.
                this.gv.Columns[0].Visible = true;
                this.gv.Columns[6].Visible = true;
            }
            else
            {
                btn_PermanentDelete.Visible = false;
                this.gv.Columns[0].Visible = false;
                this.gv.Columns[6].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                gv.Columns[5].Visible = true;
            }
            else
            {
                gv.Columns[5].Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                gv.Columns[4].Visible = true;
            }
            else
            {
                gv.Columns[4].Visible = false;
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    protected void gv_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {

        if (e.RowType == GridViewRowType.Data)
        {

            // Rebuilds rm and ci here so translation does not depend on Page_Load having set them
            // first.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            Label lblIsDeleted = (Label)gv.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted");
            if (lblIsDeleted != null)
            {
                // The label holds the raw text "True" or "False" before translation; any other
                // text is left unchanged.
                if (lblIsDeleted.Text == "True")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_True", ci);
                    // Each ID is stored once. Both the list and the candidate are wrapped in
                    // commas so only whole IDs match. With "12,5", ID 2 tests ",2," against
                    // ",12,5,", finds no match, and the value becomes "12,5,2".
                    if (hdnDeletedData.Value == string.Empty)
                    {
                        hdnDeletedData.Value = e.GetValue("OtTypeID").ToString();
                    }
                    else
                        if (!("," + hdnDeletedData.Value + ",").Contains("," + e.GetValue("OtTypeID").ToString() + ","))
                        {
                            hdnDeletedData.Value = hdnDeletedData.Value + "," + e.GetValue("OtTypeID").ToString();
                        }

                }
                else if (lblIsDeleted.Text == "False")
                {
                    lblIsDeleted.Text = rm.GetString("Grid_False", ci);
                }
            }
            Label lblOtCat = (Label)gv.FindRowCellTemplateControl(e.VisibleIndex, null, "lblOtCat");
            {
                // The stored values WorkingDay, WeeklyOff and Holiday map to resource keys; any
                // other value is shown as stored.
                if (lblOtCat.Text.Trim() == "WorkingDay")
                {
                    lblOtCat.Text = rm.GetString("OverTimeType_WorkingDay", ci);
                }
                else if (lblOtCat.Text.Trim() == "WeeklyOff")
                {
                    lblOtCat.Text = rm.GetString("ShiftSetting_WeeklyOff", ci);
                }
                else if (lblOtCat.Text.Trim() == "Holiday")
                {
                    lblOtCat.Text = rm.GetString("Masters_Holidays_Holidays", ci);
                }
            }
        }
    }
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {

        //get the sender as link button
        LinkButton lnk = sender as LinkButton;
        // CommandName carries the row's OtTypeID, which goes to the modify page as the Id query
        // parameter.
        int id = Convert.ToInt32(lnk.CommandName);
        Response.Redirect("TA_UI_Master_OverTimeTypeModify.aspx?Id=" + id);

    }
    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        LinkButton lnk = sender as LinkButton;
        int id = Convert.ToInt32(lnk.CommandName);
        // The per-row link deletes permanently through PremanentDeleteOtType, not the soft delete
        // used by btn_Delete_Click. It relies on rm, ci and auEmpId set by Page_Load on this
        // postback.
        int intRetVal = objClass.PremanentDeleteOtType(Convert.ToInt32(id), auEmpId);
        string strMessage = "alert('" + rm.GetString("Alert_OverTimetypedeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_OverTimeType.aspx');";
        Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", strMessage, true);

    }
    #endregion
}
