/*
 * Shows one punch-type mapping and lets the user modify it, soft-delete it, restore it or delete
 * it permanently. Page_Load runs on every request, postbacks included, and rebuilds the shared
 * state: the resource manager, the culture, the mapping id and the employee id. The click handlers
 * rely on that state, and ASP.NET runs Load before postback events, so it is set by the time they
 * fire. Button visibility is narrowed in three passes: screen rights in UserRights, then the
 * SuperAdmin check, then the record's delete status in LoadDetails. Each action handler runs a
 * usage or restore check against the data layer before it calls DeletePunchTypes with a mode
 * string, then sends the user back to the list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using CDL;
using System.Globalization;
using System.Threading;
using System.Resources;

/// <summary>
/// Detail page for one terminal punch-type mapping, read from the PunchType_Id query value, with
/// the same action set as the title page, gated by screen 68 rights.
/// </summary>
public class Master_TA_UI_Master_PunchTypes_View : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Built in Page_Load from the session language and built again in loadcss from the same
    /// session value, so both builds use the same resource base name.
    /// </summary>
    ResourceManager rm;
    /// <summary>
    /// The thread's current culture, read once per request; loadcss and LoadStrings use their own
    /// ci of the same value instead of this field.
    /// </summary>
    CultureInfo ci;

    /// <summary>
    /// Data-layer object that every lookup, check and delete call on this page goes through.
    /// </summary>
    PunchTypesEventdata objPunchTypesEventData = new PunchTypesEventdata();

    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Holds the rights rows for screen 68 that UserRights loads.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();

    /// <summary>
    /// Set from the PunchType_Id query value on every request; the click handlers and LoadDetails
    /// all use this value.
    /// </summary>
    int gintPunchTypeID = 0;
    /// <summary>
    /// Passed as the third argument of each DeletePunchTypes call.
    /// </summary>
    int EmployeeID = 0;

    /// <summary>
    /// Stays empty unless the session holds a group name; compared with "SuperAdmin" and passed to
    /// the detail query.
    /// </summary>
    String gstrUserGroupName = string.Empty;

    /// <summary>
    /// Stylesheet links whose Href loadcss sets to the RTL or LTR files.
    /// </summary>
    protected HtmlLink stylebootstrap;
    protected HtmlLink stylefontawesome;
    protected HtmlLink styleAdminLTE;
    protected HtmlLink stylecustom;
    protected HtmlLink stylefonts;
    protected HtmlHead Head1;
    protected Label lbl_TerminalId_Main;
    protected Label lbl_TerminalId;
    protected Label lbl_PunchType_Main;
    protected Label lbl_PunchType;
    protected Label lbl_Value_Main;
    protected Label lbl_Value;
    protected ObjectDataSource ObjectDataSource1;
    protected Label lbl_DeleteStatus_Main;
    protected Label lbl_DeleteStatus;
    protected ValidationSummary Val_Leave;
    protected LinkButton btn_Modify;
    protected LinkButton btn_delete;
    protected LinkButton btn_Restore;
    protected LinkButton btn_PermanentDelete;
    protected LinkButton btn_cancel;
    protected Label lbl_Header;
    protected HtmlForm form1;
    // Mono's System.Web has no HtmlElement; its parser makes an HtmlGenericControl of the <html> tag.
    protected HtmlGenericControl htmlPunchType;

    /// <summary>
    /// Steps: strings, rights, styles, confirm scripts, the SuperAdmin narrowing, details, the
    /// usage check and, on the first request only, the menu.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // Forces a full garbage collection on every request, including postbacks.
        GC.Collect();
        // Runs the base page's load logic before anything on this page reads the session.
        base.Page_Load(sender, e);
        // Convert.ToString turns a missing session value into an empty string, which is then used
        // as the resource base name.
        string sss = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Looks up resources by the session base name, for example "Resources.Resource_AR", in the
        // App_GlobalResources assembly.
        rm = new ResourceManager(sss, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        // Needs rm from the line above; moving this call earlier would make GetString run on a
        // null manager.
        LoadStrings(ci);

        // Convert.ToInt32 on a null session value gives 0 instead of throwing, so a missing
        // EmpAutoID reaches the delete calls as 0.
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"]);

        // UserRights runs before loadcss here; a redirect in UserRights ends the request before
        // the stylesheets are set.
        UserRights();
        // Rebuilds rm and points the stylesheet links at the RTL or LTR files; it does not change
        // any button state.
        loadcss();
        // Without this value the group name stays empty, so the SuperAdmin block below hides the
        // status and the restore controls.
        if (Session["UserGroupName"] != null)
        {
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        }
        // A missing PunchType_Id gives 0 instead of throwing.
        gintPunchTypeID = Convert.ToInt32(Request.QueryString["PunchType_Id"]);
        // The delete control gets its confirm through a raw OnClick attribute, while the others
        // use OnClientClick.
        btn_delete.Attributes.Add("OnClick", "javascript:return confirm('" + rm.GetString("Alert_ConfirmDelete", ci) + "')");

        // When the confirm is cancelled, the false return stops the postback, so the server
        // handler does not run.
        btn_Restore.OnClientClick = "return confirm('" + rm.GetString("Alert_Areyousuretorestore", ci) + "')";
        btn_PermanentDelete.OnClientClick = "return confirm('" + rm.GetString("Alert_AreyouwantDeleteRecordPermanently", ci) + "')";
        // The SuperAdmin restriction runs after UserRights and before LoadDetails, so rights, then
        // group, then record state each only hide buttons.
        if (gstrUserGroupName != "SuperAdmin")
        {
            // Hides both the status caption and its value, so a non-SuperAdmin never sees the
            // deleted flag.
            lbl_DeleteStatus_Main.Visible = false;
            lbl_DeleteStatus.Visible = false;
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }
        // Runs after the visibility passes above; it can only hide Delete or Restore, and it never
        // makes a hidden button visible.
        LoadDetails();
        // A positive result marks the mapping as in use and disables modify as well as both
        // deletes; each handler checks again at click time.
        int check = objPunchTypesEventData.CheckPunchTypes_Delete(gintPunchTypeID);
        // A disabled button posts nothing back, but the handlers still run their own checks at
        // click time.
        if (check > 0)
        {
            btn_Modify.Enabled = false;
            btn_delete.Enabled = false;
            btn_PermanentDelete.Enabled = false;
        }

        // The menu is set up only on the first request; postbacks skip it.
        if (!IsPostBack)
        {
            objCommon.menu("Device", "68");
        }
    }

    /// <summary>
    /// Blocks the move to the modify page when the usage check is positive and shows a message
    /// instead.
    /// </summary>
    protected void btn_Modify_Click(object sender, EventArgs e)
    {
        int check = objPunchTypesEventData.CheckPunchTypes_Delete(gintPunchTypeID);
        if (check > 0)
        {
            Message(rm.GetString("Masters_PunchType_Cannot_Modified", ci));
        }
        else
        {
            // Response.Redirect ends the request, so nothing after it runs on this page.
            Response.Redirect("TA_UI_Master_PunchTypes_Modify.aspx?PunchType_Id=" + gintPunchTypeID);
        }
    }

    /// <summary>
    /// A soft delete that passes "TemporaryDelete" as the mode; restore and permanent delete use
    /// the same call with other modes.
    /// </summary>
    protected void btn_delete_Click(object sender, EventArgs e)
    {
        // Re-runs the same usage check as Page_Load, because the mapping may have come into use
        // since the page was rendered.
        int check = objPunchTypesEventData.CheckPunchTypes_Delete(gintPunchTypeID);
        if (check > 0)
        {
            Message(rm.GetString("Masters_PunchType_Cannot_Delete", ci));
        }
        else
        {
            // The id is passed as a string; the mode string tells the shared delete call what to
            // do.
            objPunchTypesEventData.DeletePunchTypes("TemporaryDelete", Convert.ToString(gintPunchTypeID), EmployeeID);
            MessageWithRedirect(rm.GetString("Alert_PunchTypedeletedsuccessfully", ci), "TA_UI_Master_PunchTypes_List.aspx");
        }
    }

    /// <summary>
    /// Uses CheckRestorePunchTypes, not the usage check, so an in-use mapping can still be restored
    /// when this check returns 0.
    /// </summary>
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        // A positive result means the mapping cannot be restored, and the data is left unchanged.
        int check = objPunchTypesEventData.CheckRestorePunchTypes(gintPunchTypeID);
        if (check > 0)
        {
            Message(rm.GetString("Message_Cannot_Restore", ci));
        }
        else
        {
            objPunchTypesEventData.DeletePunchTypes("Restore", Convert.ToString(gintPunchTypeID), EmployeeID);
            MessageWithRedirect(rm.GetString("Alert_PunchTyperestoredsuccessfully", ci), "TA_UI_Master_PunchTypes_List.aspx");
        }
    }

    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        // Reuses the soft-delete usage check, so a permanent delete is blocked in the same cases
        // as a soft delete.
        int check = objPunchTypesEventData.CheckPunchTypes_Delete(gintPunchTypeID);
        if (check > 0)
        {
            Message(rm.GetString("Masters_PunchType_Cannot_Delete", ci));
        }
        else
        {
            objPunchTypesEventData.DeletePunchTypes("PermanentDelete", Convert.ToString(gintPunchTypeID), EmployeeID);
            MessageWithRedirect(rm.GetString("Alert_PunchTypedeletedsuccessfully", ci), "TA_UI_Master_PunchTypes_List.aspx");
        }
    }

    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        // Leaves without changing data.
        Response.Redirect("TA_UI_Master_PunchTypes_List.aspx");
    }

    /// <summary>
    /// The raw punch type is kept in ViewState, and the label shows the localized name only for the
    /// twelve known values; any other value leaves the label at its markup default.
    /// </summary>
    private void LoadDetails()
    {
        // The empty DataSet made here is replaced at once by the query result.
        DataSet ds_PunchTypeDetails = new DataSet();
        ds_PunchTypeDetails = objPunchTypesEventData.Select_PunchTypeDetailsById(gintPunchTypeID, gstrUserGroupName);
        // A null result leaves every label and button as the earlier steps left them.
        if (ds_PunchTypeDetails != null)
        {
            // Assumes the result has at least one table; only the first row is read.
            if (ds_PunchTypeDetails.Tables[0].Rows.Count > 0)
            {
                // DBNull and an empty string are both skipped, so the label keeps its markup text.
                if (ds_PunchTypeDetails.Tables[0].Rows[0]["Terminal_ReaderID"] != System.DBNull.Value && Convert.ToString(ds_PunchTypeDetails.Tables[0].Rows[0]["Terminal_ReaderID"]) != string.Empty)
                {
                    lbl_TerminalId.Text = Convert.ToString(ds_PunchTypeDetails.Tables[0].Rows[0]["Terminal_ReaderID"]);
                }
                if (ds_PunchTypeDetails.Tables[0].Rows[0]["PunchType"] != System.DBNull.Value && Convert.ToString(ds_PunchTypeDetails.Tables[0].Rows[0]["PunchType"]) != string.Empty)
                {
                    // The raw English value is stored before it is translated, so later code sees
                    // the stored form, not the localized label.
                    this.ViewState["PunchType"] = Convert.ToString(ds_PunchTypeDetails.Tables[0].Rows[0]["PunchType"]);
                    // The comparisons are exact and case-sensitive: "Break In" maps to
                    // PunchType_BreakIn, but "break in" or "Break In " matches no branch and the
                    // label stays unchanged.
                    if (Convert.ToString(ds_PunchTypeDetails.Tables[0].Rows[0]["PunchType"]) == "In")
                    {
                        lbl_PunchType.Text = rm.GetString("PunchType_In", ci);
                    }
                    else if (Convert.ToString(ds_PunchTypeDetails.Tables[0].Rows[0]["PunchType"]) == "Out")
                    {
                        lbl_PunchType.Text = rm.GetString("PunchType_Out", ci);
                    }
                    else if (Convert.ToString(ds_PunchTypeDetails.Tables[0].Rows[0]["PunchType"]) == "Shift In")
                    {
                        lbl_PunchType.Text = rm.GetString("PunchType_ShiftIn", ci);
                    }
                    else if (Convert.ToString(ds_PunchTypeDetails.Tables[0].Rows[0]["PunchType"]) == "Shift Out")
                    {
                        lbl_PunchType.Text = rm.GetString("PunchType_ShiftOut", ci);
                    }
                    else if (Convert.ToString(ds_PunchTypeDetails.Tables[0].Rows[0]["PunchType"]) == "Break In")
                    {
                        lbl_PunchType.Text = rm.GetString("PunchType_BreakIn", ci);
                    }
                    else if (Convert.ToString(ds_PunchTypeDetails.Tables[0].Rows[0]["PunchType"]) == "Break Out")
                    {
                        lbl_PunchType.Text = rm.GetString("PunchType_BreakOut", ci);
                    }
                    else if (Convert.ToString(ds_PunchTypeDetails.Tables[0].Rows[0]["PunchType"]) == "Lunch In")
                    {
                        lbl_PunchType.Text = rm.GetString("PunchType_LunchIn", ci);
                    }
                    else if (Convert.ToString(ds_PunchTypeDetails.Tables[0].Rows[0]["PunchType"]) == "Lunch Out")
                    {
                        lbl_PunchType.Text = rm.GetString("PunchType_LunchOut", ci);
                    }
                    else if (Convert.ToString(ds_PunchTypeDetails.Tables[0].Rows[0]["PunchType"]) == "In Duty")
                    {
                        lbl_PunchType.Text = rm.GetString("PunchType_InDuty", ci);
                    }
                    else if (Convert.ToString(ds_PunchTypeDetails.Tables[0].Rows[0]["PunchType"]) == "Out Duty")
                    {
                        lbl_PunchType.Text = rm.GetString("PunchType_OutDuty", ci);
                    }
                    else if (Convert.ToString(ds_PunchTypeDetails.Tables[0].Rows[0]["PunchType"]) == "Official In")
                    {
                        lbl_PunchType.Text = rm.GetString("PunchType_OfficialIn", ci);
                    }
                    else if (Convert.ToString(ds_PunchTypeDetails.Tables[0].Rows[0]["PunchType"]) == "Official Out")
                    {
                        lbl_PunchType.Text = rm.GetString("PunchType_OfficialOut", ci);
                    }
                }
                // Shown as stored, with no translation.
                if (ds_PunchTypeDetails.Tables[0].Rows[0]["Value"] != System.DBNull.Value && Convert.ToString(ds_PunchTypeDetails.Tables[0].Rows[0]["Value"]) != string.Empty)
                {
                    lbl_Value.Text = Convert.ToString(ds_PunchTypeDetails.Tables[0].Rows[0]["Value"]);
                }
                // A null or empty IsDeleted leaves both Delete and Restore as earlier steps left
                // them.
                if (ds_PunchTypeDetails.Tables[0].Rows[0]["IsDeleted"] != System.DBNull.Value && Convert.ToString(ds_PunchTypeDetails.Tables[0].Rows[0]["IsDeleted"]) != string.Empty)
                {
                    // Holds the raw flag text, usually "True" or "False", until the block below
                    // replaces it with the localized text.
                    lbl_DeleteStatus.Text = Convert.ToString(ds_PunchTypeDetails.Tables[0].Rows[0]["IsDeleted"]);
                    // Compares against both the raw and the localized values before the raw value
                    // is replaced below, which keeps the button logic independent of the order.
                    if (lbl_DeleteStatus.Text == "True" || lbl_DeleteStatus.Text == rm.GetString("Grid_True", ci))
                    {
                        btn_delete.Visible = false;
                    }
                    else if (lbl_DeleteStatus.Text == "False" || lbl_DeleteStatus.Text == rm.GetString("Grid_False", ci))
                    {
                        btn_Restore.Visible = false;
                    }
                    // Translated only after the button checks above, which read the raw text.
                    if (lbl_DeleteStatus.Text == "True")
                    {
                        lbl_DeleteStatus.Text = rm.GetString("Grid_True", ci);
                    }
                    else if (lbl_DeleteStatus.Text == "False")
                    {
                        lbl_DeleteStatus.Text = rm.GetString("Grid_False", ci);
                    }
                }
            }
            // Disposed only when the result is non-null.
            ds_PunchTypeDetails.Dispose();
        }
    }


    /// <summary>
    /// The ci parameter hides the field of the same name; Page_Load passes the field, so both hold
    /// the same culture.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("PunchTypes_PunchTypesHeader", ci);
        lbl_TerminalId_Main.Text = rm.GetString("TerminalMaster_Terminal_Id", ci);
        lbl_PunchType_Main.Text = rm.GetString("PunchTypes_PunchTypes", ci);
        lbl_Value_Main.Text = rm.GetString("PunchTypes_Value", ci);
        lbl_DeleteStatus_Main.Text = rm.GetString("DeleteStatus", ci);

        // The leading space separates the button text from what comes before it.
        btn_Modify.Text = " " + rm.GetString("btn_Modify", ci);
        btn_delete.Text = " " + rm.GetString("btn_Delete", ci);
        btn_cancel.Text = " " + rm.GetString("btn_Back", ci);
        btn_Restore.Text = " " + rm.GetString("btn_Restore", ci);
        btn_PermanentDelete.Text = " " + rm.GetString("btn_PermanentDelete", ci);
    }


    /// <summary>
    /// Screen 68 rights: no rights row redirects to the landing page, no view right redirects to
    /// the list, and a DBNull privilege counts as not granted.
    /// </summary>
    private void UserRights()
    {
        // A missing userGroup_Id converts to 0, which is then passed as the group id.
        ds_Checkuser = objCheckUser.checkRights(68, Convert.ToInt32(Session["userGroup_Id"]), "");
        // No rights row for this group means no access to the screen at all.
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // DBNull or any value other than 1 counts as no view right and sends the user to the
            // list.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                Response.Redirect("TA_UI_Master_PunchTypes_List.aspx");
            }
            else
            {
                // Only the value 1 shows Modify; DBNull or any other value hides it.
                if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
                {
                    btn_Modify.Visible = true;
                }
                else
                {
                    btn_Modify.Visible = false;
                }
                // One delete right controls all three destructive buttons together.
                if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
                {
                    btn_delete.Visible = true;
                    btn_PermanentDelete.Visible = true;
                    btn_Restore.Visible = true;
                }
                else
                {
                    btn_delete.Visible = false;
                    btn_PermanentDelete.Visible = false;
                    btn_Restore.Visible = false;

                }
            }
        }
        else
        {
            // Response.Redirect ends the request here, so the rest of Page_Load does not run.
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    /// <summary>
    /// Must run on every request, because the link Href values and the dir attribute are set only
    /// in code.
    /// </summary>
    private void loadcss()
    {

        string sss = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(sss, System.Reflection.Assembly.Load("App_GlobalResources"));
        CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        // The dir attribute comes from the Direction resource of the active language, so RTL text
        // and RTL stylesheets are set separately.
        htmlPunchType.Attributes.Add("dir", rm.GetString("Direction", ci));

        //--------Style sheet Direction Depended ------------------------------
        if (sss == "Resources.Resource_AR")
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            // The fonts stylesheet is the same file in both branches.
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
    /// Casts the context profile to DefaultProfile for typed access.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    /// <summary>
    /// Casts the running application object to the type compiled from Global.asax.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
}
