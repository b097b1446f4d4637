/*
 * Lists employee types in a DevExpress grid and handles delete, permanent delete, restore and edit
 * for them. Page_Load builds the localized resources and registers the client RestoreAlert
 * messages. It then applies the page-95 rights from UserRights, and after that applies a
 * SuperAdmin-only rule that hides the restore, permanent delete and flexible-timings controls. The
 * bulk actions read a comma-separated list of type IDs from hdnSelectRow. grv_Type_HtmlRowCreated
 * localizes each row's deleted flag and gathers the IDs of deleted rows into hdnDeletedData.
 */
#region NameSpaces
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Data;
using System.Windows;
using System.Security.Principal;
using Administrator;
using ReportDocument = CrystalDecisions.CrystalReports.Engine.ReportDocument;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.Globalization;
using DevExpress.Web;
using Base;
using cache = System.Web.Caching.Cache;
#endregion
public partial class Masters_TA_UI_Master_EmployeeTypeList : BasePage
{
    #region Declarations
    /// <summary>
    /// Used only for its commaStringToArray helper when splitting the selected IDs during restore.
    /// </summary>
    LeaveEventData objLeave = new LeaveEventData();
    cls_Common objcommon = new cls_Common();
    /// <summary>
    /// Shared by the three bulk handlers for the "nothing selected" alert script.
    /// </summary>
    string strScript = string.Empty;
    private ResourceManager rm;
    private CultureInfo ci;
    private string source_Language;
    #region Method

    #region PROFILE PROPERTY

    /// <summary>
    /// To get user profile from base
    /// </summary>
    protected DefaultProfile Profile
    {
        get { return Context.Profile as DefaultProfile; }
    }

    /// <summary>
    /// To Get global.asax from base
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get { return Context.ApplicationInstance as ASP.global_asax; }
    }
    #endregion


    /// <summary>
    /// Method to load each event on Page Load
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The grid takes its stylesheet path from the session on every request.
        grv_Type.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        if (!Page.IsPostBack)
        {
            objcommon.menu("EmployeeMaster", "95");
        }

        #region Initialisation of Local Language To Resource Files
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        #endregion
        #region SiteMapProvider
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        #endregion


        LoadStrings(ci);

        // Message box - Start

        string script = "";
        script += "<script language='javascript'>";
        // Five localized messages are handed to the client RestoreAlert function in a fixed order:
        // no records, confirm restore, not deleted, select data, and no deleted records. The
        // client side depends on that order.
        script = script + "RestoreAlert('"
                + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "','" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','" +
                rm.GetString("Alert_Selectdatatorestore", ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
        script += "</script>";
        Page.RegisterStartupScript("RestoreAlert", script);

        // Message box - End


        btn_add.Focus();

        // This must run before the group check below. UserRights can make btn_PermanentDelete
        // visible, and the SuperAdmin rule then has to be able to hide it again.
        UserRights();
        string group = string.Empty ;
        if (Session["UserGroupName"] != null)
        {
            group = Convert.ToString(Session["UserGroupName"]);

        }
        // When UserGroupName is missing from the session, group stays empty and is treated as not
        // SuperAdmin. In that case the flexible-timings column, the restore button and the
        // permanent delete button are hidden.
        if (group != "SuperAdmin")
        {
            grv_Type.Columns[3].Visible = false;
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;

        }
    }
    /// <summary>
    /// To Redirect To Add Page
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_EmployeeTypeAdd.aspx");
    }
    /// <summary>
    /// To Delete Employee Type
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        TypeEventData dsTypeDelete = new TypeEventData();
        // hdnSelectRow carries the selected type IDs. Delete is only called when it is non-empty,
        // and otherwise the DeletionRecordAlert message is shown.
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            // The whole comma-separated selection is passed as one string, together with the
            // acting employee's ID taken from the session.
            dsTypeDelete.DeleteType(hdnSelectRow.Value, Convert.ToInt32(Session["EmpAutoID"]));
            string strMessage = "alert('" + rm.GetString("Alert_EmployeeTypedeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_EmployeeTypelist.aspx');";
            // addScriptTags is true here, so this message has no script tags of its own. The else
            // branch builds its own tags instead.
            Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strMessage, true);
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
    /// To Permenantly Delete Employee Type
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        TypeEventData dsTypeDelete = new TypeEventData();
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            // Same flow as btn_Delete_Click, but it calls DeletePermanentType. It reuses the same
            // success text and then reloads the list page.
            dsTypeDelete.DeletePermanentType(hdnSelectRow.Value, Convert.ToInt32(Session["EmpAutoID"]));
            string strMessage = "alert('" + rm.GetString("Alert_EmployeeTypedeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_EmployeeTypelist.aspx');";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strMessage, true);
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
    /// To Restore the Deleted Employee Type
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        TypeEventData dsTypeDelete = new TypeEventData();
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            // Every selected ID is checked for a name clash before anything is restored. A single
            // clash aborts the whole restore, so the outcome is all-or-nothing. Convert.ToInt32
            // throws if an element is not numeric.
            string[] commaArray = objLeave.commaStringToArray(hdnSelectRow.Value);
            for (int index = 0; index < commaArray.Length; index++)
            {
                DataSet ds = new DataSet();
                ds = dsTypeDelete.CheckDuplicate("U", Convert.ToInt32(commaArray[index]));
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        Message(rm.GetString("Alert_EmployeeTypealreadyexists", ci));
                        // The grid is rebound and the selection cleared, so the client does not
                        // post the same set again.
                        grv_Type.DataBind();
                        hdnSelectRow.Value = "";
                        return;
                    }
                }

            }
            // Only reached when no selected ID produced a duplicate row; the restore itself
            // receives the full comma-separated string.
            dsTypeDelete.RestoreType(hdnSelectRow.Value, Convert.ToInt32(Session["EmpAutoID"]));
            string strMessage1 = "alert('" + rm.GetString("Alert_EmployeeTypeRestoredsuccessfully", ci) + "');location.replace('TA_UI_Master_EmployeeTypelist.aspx');";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strMessage1, true);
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
    /// To Load Grid With Values
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void grv_Type_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        // Only data rows are processed, while header, footer and other row types are skipped.
        if (e.RowType == GridViewRowType.Data)
        {
            #region Initialisation of Local Language To Resource Files
            // rm and ci are rebuilt here the same way as in Page_Load, so this handler does not
            // rely on Page_Load having set them already.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            #endregion
            Label lblDeleteStatus = ((Label)grv_Type.FindRowCellTemplateControl(e.VisibleIndex, null, "lblIsDeleted"));
            HtmlInputCheckBox chkSelect = ((HtmlInputCheckBox)grv_Type.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect"));
            LinkButton btnDelete = ((LinkButton)grv_Type.FindRowCellTemplateControl(e.VisibleIndex, null, "btnDelete"));
            if (chkSelect != null)
            {
                // When a row's checkbox is disabled, its delete link is disabled too and its
                // client click is cleared, so that row can't be deleted from the grid. The code
                // assumes btnDelete exists whenever chkSelect is found.
                if (!chkSelect.Disabled)
                    btnDelete.Enabled = true;
                else
                {
                    btnDelete.Enabled = false;
                    btnDelete.OnClientClick = null;
                }
            }
            if (lblDeleteStatus != null)
            {
                // The bound flag arrives as the text "True" or "False", and each is replaced with
                // its localized grid label.
                if (lblDeleteStatus.Text == "True")
                {
                    lblDeleteStatus.Text = rm.GetString("Grid_True", ci);
                    if (hdnDeletedData.Value == string.Empty)
                        hdnDeletedData.Value = e.GetValue("TypeId").ToString();
                    else
                    {
                        // Both sides are wrapped in commas so that only whole IDs match. For
                        // example, with "12,3" stored and TypeId 2, ",12,3," does not contain
                        // ",2,", so 2 is appended to give "12,3,2". Each ID is added at most once
                        // even if rows are created several times.
                        if (!("," + hdnDeletedData.Value + ",").Contains("," + e.GetValue("TypeId").ToString() + ","))
                            //if not exists concat
                            hdnDeletedData.Value = hdnDeletedData.Value + "," + e.GetValue("TypeId").ToString();
                    }

                }
                else
                {
                    if (lblDeleteStatus.Text == "False")
                        lblDeleteStatus.Text = rm.GetString("Grid_False", ci);


                }
            }


        }
    }
    /// <summary>
    /// To Use Of Local Language To Controls
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_EmployeeType.Text = rm.GetString("Master_Type", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Delete.Text = rm.GetString("btn_Delete", ci);
        btn_Restore.Text = rm.GetString("btn_Restore", ci);
        // The permanent delete button uses the same "Delete" caption as the soft delete button.
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        grv_Type.Columns[2].Caption = rm.GetString("Emp_TypeName", ci);

        // Column 3 holds the flexible-timings flag, which Page_Load hides for non-SuperAdmin
        // users.
        grv_Type.Columns[3].Caption = rm.GetString("IsFlexibleTimings", ci);

    }
    /// <summary>
    /// To Check User Rights
    /// </summary>
    private void UserRights()
    {
        Cls_CheckUser objUser = new Cls_CheckUser();
        // The blank privilege argument returns the group's rights row for page 95 with addPrv,
        // deletePrv and modifyPrv. A value of 1 grants a right, and any other value or DBNull
        // denies it. When no row comes back, the user is redirected.
        DataSet dsRights = objUser.checkRights(95, Convert.ToInt32(Session["userGroup_Id"]), " ");
        if (dsRights.Tables[0].Rows.Count > 0)
        {
            if (dsRights.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(dsRights.Tables[0].Rows[0]["addPrv"]) == 1)
                btn_add.Visible = true;
            else
                btn_add.Visible = false;

            if (dsRights.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(dsRights.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                // The soft delete and restore buttons are hidden in both branches. A delete right
                // only shows permanent delete and grid columns 0 and 5.
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = false;
                grv_Type.Columns[0].Visible = true;
                grv_Type.Columns[5].Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
                grv_Type.Columns[0].Visible = false;
                grv_Type.Columns[5].Visible = false;
            }

            // Column 4, the edit column, is shown only with the modify right.
            if (dsRights.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(dsRights.Tables[0].Rows[0]["modifyPrv"]) == 1)

                grv_Type.Columns[4].Visible = true;
            else
                grv_Type.Columns[4].Visible = false;
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        LinkButton _edit = sender as LinkButton;

        // The row's type ID travels in the link's CommandName and becomes the TypeID query value
        // on the modify page.
        int _id = Convert.ToInt32(_edit.CommandName);

        Response.Redirect("TA_UI_Master_EmployeeTypeModify.aspx?TypeID=" + _id + "");


    }
    /// <summary>
    /// Deletes one row permanently, using the ID in the clicked link's CommandName. It does not
    /// look at the hdnSelectRow selection or show a confirmation step.
    /// </summary>
    protected void btn_delete_Click_1(object sender, EventArgs e)
    {
        LinkButton _delete = sender as LinkButton;
        int _id = Convert.ToInt32(_delete.CommandName);

        TypeEventData dsTypeDelete = new TypeEventData();

        dsTypeDelete.DeletePermanentType(Convert.ToString(_id), Convert.ToInt32(Session["EmpAutoID"]));
        string strMessage = "alert('" + rm.GetString("Alert_EmployeeTypedeletedsuccessfully", ci) + "');location.replace('TA_UI_Master_EmployeeTypelist.aspx');";
        Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strMessage, true);
    }
    #endregion

    #endregion
}
