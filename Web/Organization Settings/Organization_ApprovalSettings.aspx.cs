/*
 * Two Web Forms pages for organization configuration. The first shows a company's approval flags
 * as Yes/No radio pairs when a company is picked, and writes every flag back in one call on save;
 * rows for features the license lacks are hidden on the first load. The second creates a CC mail
 * group. It loads companies and user groups once and rebinds designations whenever the company
 * changes. On save it inserts the group row, then fills one child table per check list, keyed by
 * the id that insert returns. Both pages rebuild the resource manager on every request and end
 * Page_Load with a rights check that can redirect to the landing page or hide the save button.
 */
using System;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Caching;
using System.Web.Compilation;
using System.Web.Configuration;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// Page for viewing and saving per-company approval flags. Its private fields are rebuilt on each
/// request, so the chosen company and radio states survive postbacks only through the controls
/// themselves.
/// </summary>
public class Organization_Settings_Organization_ApprovalSettings : Base.BasePage, IRequiresSessionState {
    
    /// <summary>
    /// Built in Page_Load on every request from the session's active language. LoadStrings and all
    /// message text read through it, so it must be set before either runs.
    /// </summary>
    private ResourceManager rm;
    
    /// <summary>
    /// Culture of the current thread, captured in Page_Load and passed to every GetString call.
    /// </summary>
    private CultureInfo ci;
    
    /// <summary>
    /// This field and the seven after it hold CheckPageExistsInLicense results, fetched on each
    /// request. A value of 0 hides the matching table row on the first load.
    /// </summary>
    private int shiftPatternExists;
    
    private int shiftRosterExists;
    
    private int otApprovalExists;
    
    private int leaveSanctionExists;
    
    private int permissionSanctionExists;
    
    private int manualEntryExists;
    
    private int OnDutyEntryExists;
    
    private int ApprovalExists;
    
    /// <summary>
    /// Data access object used for the company list and for reading and saving approval settings.
    /// </summary>
    private ShiftEvenData objShift = new ShiftEvenData();
    
    private cls_Common objClassCommon = new cls_Common();
    
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    
    /// <summary>
    /// Rights rows for the current user group, filled by UserRights; only row 0 of table 0 is read.
    /// </summary>
    private DataSet ds_Checkuser = new DataSet();
    
    /// <summary>
    /// Session UserGroupName, used to filter the company list in CompanyBinding.
    /// </summary>
    private string gstrUserGroupName = string.Empty;
    
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    
    protected global::System.Web.UI.WebControls.Label lblCompany;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlCompany;
    
    protected global::System.Web.UI.WebControls.Label lbl_Pattern;
    
    protected global::System.Web.UI.WebControls.RadioButton rbtnYesPattern;
    
    protected global::System.Web.UI.WebControls.RadioButton rbtnNoPattern;
    
    /// <summary>
    /// Rows like this one get an inline display:none when the license check for their feature
    /// returns 0. The radios inside are still created on the server.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trPattern;
    
    protected global::System.Web.UI.WebControls.Label lbl_Roster;
    
    protected global::System.Web.UI.WebControls.RadioButton rbtnYesRoster;
    
    protected global::System.Web.UI.WebControls.RadioButton rbtnNoRoster;
    
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trRoster;
    
    protected global::System.Web.UI.WebControls.Label lbl_ManualEntry;
    
    protected global::System.Web.UI.WebControls.RadioButton rbtnYesManualEntry;
    
    protected global::System.Web.UI.WebControls.RadioButton rbtnNoManualEntry;
    
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trManualEntry;
    
    protected global::System.Web.UI.WebControls.Label lblApproval;
    
    protected global::System.Web.UI.WebControls.RadioButton rbtnYesApproval;
    
    protected global::System.Web.UI.WebControls.RadioButton rbtnNoApproval;
    
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trApproval;
    
    protected global::System.Web.UI.WebControls.Label lbl_LeaveSanction;
    
    protected global::System.Web.UI.WebControls.RadioButton rbtnYesLeaveSanction;
    
    protected global::System.Web.UI.WebControls.RadioButton rbtnNoLeaveSanction;
    
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trLeaveSanction;
    
    protected global::System.Web.UI.WebControls.Label lbl_OnDutyEntry;
    
    protected global::System.Web.UI.WebControls.RadioButton rbtnYesOnDutyEntry;
    
    protected global::System.Web.UI.WebControls.RadioButton rbtnNoOnDutyEntry;
    
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trOnDutyEntry;
    
    protected global::System.Web.UI.WebControls.Label lbl_PermissionSanction;
    
    protected global::System.Web.UI.WebControls.RadioButton rbtnYesPermissionSanction;
    
    protected global::System.Web.UI.WebControls.RadioButton rbtnNoPermissionSanction;
    
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trPermissionSanction;
    
    protected global::System.Web.UI.WebControls.Label lbl_OTApproval;
    
    protected global::System.Web.UI.WebControls.RadioButton rbtnYesOTApproval;
    
    protected global::System.Web.UI.WebControls.RadioButton rbtnNoOTApproval;
    
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trOTApproval;

    protected global::System.Web.UI.WebControls.Label Label1;
    
    protected global::System.Web.UI.WebControls.RadioButton rbtnYesShiftApproval;
    
    protected global::System.Web.UI.WebControls.RadioButton rbtnNoShiftApproval;
    
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trShiftApproval;

    protected global::System.Web.UI.WebControls.Label lblError;
    
    protected global::System.Web.UI.WebControls.LinkButton btn_Add;
    
    protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    
    /// <summary>
    /// Order matters here. rm and ci are set before LoadStrings and before the confirm text is
    /// built. UserRights runs last on every request, postbacks included, so a redirect or a hidden
    /// button applies after all other setup.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e) {
        base.Page_Load(sender, e);
        if (!Page.IsPostBack) {
            // Page id 110 is checked only on the first request, not on postbacks.
            CheckPages(110);
        }
        string languageResource = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name comes from the session, so each user sees labels in their own
        // language; Convert.ToString turns a missing key into an empty string instead of throwing.
        rm = new ResourceManager(languageResource, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // These license lookups run on every request, but their results are only read inside the
        // first-load block below.
        shiftPatternExists = objClassCommon.CheckPageExistsInLicense(20);
        shiftRosterExists = objClassCommon.CheckPageExistsInLicense(69);
        otApprovalExists = objClassCommon.CheckPageExistsInLicense(97);
        leaveSanctionExists = objClassCommon.CheckPageExistsInLicense(260);
        permissionSanctionExists = objClassCommon.CheckPageExistsInLicense(261);
        manualEntryExists = objClassCommon.CheckPageExistsInLicense(98);
        OnDutyEntryExists = objClassCommon.CheckPageExistsInLicense(174);
        ApprovalExists = objClassCommon.CheckPageExistsInLicense(248);
        if (!IsPostBack) {
            objClassCommon.menu("Configuration", "110");
            ddlCompany.Focus();
            CompanyBinding();
            if (shiftPatternExists == 0) {
                trPattern.Style.Add("display", "none");
            }
            if (shiftRosterExists == 0) {
                trRoster.Style.Add("display", "none");
            }
            if (otApprovalExists == 0) {
                trOTApproval.Style.Add("display", "none");
            }
            if (leaveSanctionExists == 0) {
                trLeaveSanction.Style.Add("display", "none");
            }
            if (permissionSanctionExists == 0) {
                trPermissionSanction.Style.Add("display", "none");
            }
            if (manualEntryExists == 0) {
                trManualEntry.Style.Add("display", "none");
            }
            if (OnDutyEntryExists == 0) {
                trOnDutyEntry.Style.Add("display", "none");
            }
            if (ApprovalExists == 0) {
                trApproval.Style.Add("display", "none");
            }
            // A client-side confirm that returns false cancels the postback, so btn_Add_Click runs
            // only when the user accepts the prompt.
            btn_Add.OnClientClick = "return confirm('" + rm.GetString("Alert_AreyousuretosaveApprovalSettings", ci) + "');";
        }
        // Runs on every request, so a user whose view right is removed is redirected even on a
        // postback.
        UserRights();
    }
    
    /// <summary>
    /// Fills the company drop-down from SelectCompany, filtered by user group and the session
    /// LevelRights value. When the lookup returns no rows, the list keeps the items it already has.
    /// </summary>
    private void CompanyBinding() {
        DataSet dsCompany = new DataSet();
        dsCompany = objShift.SelectCompany(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), 0);
        if (dsCompany != null && dsCompany.Tables[0].Rows.Count > 0) {
            ddlCompany.DataSource = dsCompany;
            ddlCompany.DataTextField = "CompanyName";
            ddlCompany.DataValueField = "CompanyId";
            ddlCompany.DataBind();
        }
        // Each option gets a title equal to its text, so long company names show in full as a
        // browser tooltip.
        foreach (ListItem item in ddlCompany.Items) {
            item.Attributes.Add("title", item.Text);
        }
    }
    
    /// <summary>
    /// Sets every label and radio caption from the resource manager. It runs on every request, so a
    /// language change in the session takes effect on the next postback.
    /// </summary>
    private void LoadStrings(CultureInfo ci) {
        lbl_Header.Text = rm.GetString("OrganisationSettings_ApprovalSettings", ci);
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        lbl_Pattern.Text = rm.GetString("OrganisationSettings_ApprovalSettings_Pattern", ci);
        lbl_Roster.Text = rm.GetString("OrganisationSettings_ApprovalSettings_Roster", ci);
        lbl_OTApproval.Text = rm.GetString("lblOVerTimeApproval", ci);
        lbl_LeaveSanction.Text = rm.GetString("OrganisationSettings_ApprovalSettings_LeaveSanction", ci);
        lbl_PermissionSanction.Text = rm.GetString("OrganisationSettings_ApprovalSettings_PermissionSanction", ci);
        lbl_ManualEntry.Text = rm.GetString("OrganisationSettings_ApprovalSettings_ManualEntry", ci);
        lbl_OnDutyEntry.Text = rm.GetString("OnDutyApproval_Header", ci);
        rbtnNoLeaveSanction.Text = rm.GetString("ShiftSetting_No", ci);
        rbtnNoManualEntry.Text = rm.GetString("ShiftSetting_No", ci);
        rbtnNoOnDutyEntry.Text = rm.GetString("ShiftSetting_No", ci);
        rbtnNoOTApproval.Text = rm.GetString("ShiftSetting_No", ci);
        rbtnNoPattern.Text = rm.GetString("ShiftSetting_No", ci);
        rbtnNoRoster.Text = rm.GetString("ShiftSetting_No", ci);
        rbtnNoPermissionSanction.Text = rm.GetString("ShiftSetting_No", ci);
        rbtnYesLeaveSanction.Text = rm.GetString("ShiftSetting_Yes", ci);
        rbtnYesManualEntry.Text = rm.GetString("ShiftSetting_Yes", ci);
        rbtnYesOnDutyEntry.Text = rm.GetString("ShiftSetting_Yes", ci);
        rbtnYesOTApproval.Text = rm.GetString("ShiftSetting_Yes", ci);
        rbtnYesPattern.Text = rm.GetString("ShiftSetting_Yes", ci);
        rbtnYesRoster.Text = rm.GetString("ShiftSetting_Yes", ci);
        rbtnYesPermissionSanction.Text = rm.GetString("ShiftSetting_Yes", ci);
        // Index 0 is the placeholder that both event handlers treat as no company. The list must
        // hold at least one item at this point, or the indexer throws ArgumentOutOfRangeException.
        ddlCompany.Items[0].Text = rm.GetString("Select", ci);
    }
    
    /// <summary>
    /// Sets the seven loaded pairs back to No. Both buttons of each pair are set because setting
    /// Checked on one server-side RadioButton does not clear the other button in its group.
    /// </summary>
    public void resetOptions() {
        rbtnNoPattern.Checked = true;
        rbtnNoRoster.Checked = true;
        rbtnNoOTApproval.Checked = true;
        rbtnNoLeaveSanction.Checked = true;
        rbtnNoPermissionSanction.Checked = true;
        rbtnNoManualEntry.Checked = true;
        rbtnNoOnDutyEntry.Checked = true;
        rbtnYesPattern.Checked = false;
        rbtnYesRoster.Checked = false;
        rbtnYesOTApproval.Checked = false;
        rbtnYesLeaveSanction.Checked = false;
        rbtnYesPermissionSanction.Checked = false;
        rbtnYesManualEntry.Checked = false;
        rbtnYesOnDutyEntry.Checked = false;
    }
    
    /// <summary>
    /// Looks up rights for page id 110 and the session's user group. No row, or viewPrv equal to 0,
    /// redirects to the landing page; a null viewPrv does not redirect. The save button shows only
    /// when addPrv is exactly 1, so a null or 0 hides it.
    /// </summary>
    public void UserRights() {
        try {
            ds_Checkuser = objCheckUser.checkRights(110, Convert.ToInt32(Session["userGroup_Id"]), "");
            if (ds_Checkuser.Tables[0].Rows.Count > 0) {
                if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 0) {
                    Response.Redirect("OrganizationLandingPage.aspx");
                }
                if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1) {
                    btn_Add.Visible = true;
                } else {
                    btn_Add.Visible = false;
                }
            } else {
                Response.Redirect("OrganizationLandingPage.aspx");
            }
        } catch {
        }
    }
    
    /// <summary>
    /// Runs when the company selection changes. The placeholder resets the radios and shows a
    /// prompt. Otherwise row 0 of SelectApprovalSettings sets each pair. A result with a table but
    /// no rows resets the radios and shows a message; a null result or one with no tables leaves
    /// the radios unchanged.
    /// </summary>
    protected void ddlCompany_SelectedIndexChanged(object sender, EventArgs e) {
        if (ddlCompany.SelectedIndex == 0) {
            resetOptions();
            Message(rm.GetString("Alert_Select_a_Company_to_view_Approval_Settings", ci));
            return;
        }
        int companyId = 0;
        // SelectedValue is the CompanyId bound in CompanyBinding.
        companyId = Convert.ToInt32(ddlCompany.SelectedValue);
        DataSet dsSettings = new DataSet();
        dsSettings = objShift.SelectApprovalSettings(companyId);
        if (dsSettings != null && dsSettings.Tables.Count > 0) {
            if (dsSettings.Tables[0].Rows.Count > 0) {
                // Only the first row is used. Each flag column must be non-null, since
                // Convert.ToBoolean throws on DBNull; for numeric values, any non-zero value
                // counts as Yes.
                DataRow settings = dsSettings.Tables[0].Rows[0];
                if (Convert.ToBoolean(settings["Pattern"])) {
                    rbtnYesPattern.Checked = true;
                    rbtnNoPattern.Checked = false;
                } else {
                    rbtnNoPattern.Checked = true;
                    rbtnYesPattern.Checked = false;
                }
                if (Convert.ToBoolean(settings["Roster"])) {
                    rbtnYesRoster.Checked = true;
                    rbtnNoRoster.Checked = false;
                } else {
                    rbtnNoRoster.Checked = true;
                    rbtnYesRoster.Checked = false;
                }
                if (Convert.ToBoolean(settings["OTApproval"])) {
                    rbtnYesOTApproval.Checked = true;
                    rbtnNoOTApproval.Checked = false;
                } else {
                    rbtnNoOTApproval.Checked = true;
                    rbtnYesOTApproval.Checked = false;
                }
                if (Convert.ToBoolean(settings["LeaveSanction"])) {
                    rbtnYesLeaveSanction.Checked = true;
                    rbtnNoLeaveSanction.Checked = false;
                } else {
                    rbtnNoLeaveSanction.Checked = true;
                    rbtnYesLeaveSanction.Checked = false;
                }
                if (Convert.ToBoolean(settings["PermissionSanction"])) {
                    rbtnYesPermissionSanction.Checked = true;
                    rbtnNoPermissionSanction.Checked = false;
                } else {
                    rbtnNoPermissionSanction.Checked = true;
                    rbtnYesPermissionSanction.Checked = false;
                }
                if (Convert.ToBoolean(settings["ManualEntry"])) {
                    rbtnYesManualEntry.Checked = true;
                    rbtnNoManualEntry.Checked = false;
                } else {
                    rbtnNoManualEntry.Checked = true;
                    rbtnYesManualEntry.Checked = false;
                }
                // The on-duty pair reads the ODEntry column.
                if (Convert.ToBoolean(settings["ODEntry"])) {
                    rbtnYesOnDutyEntry.Checked = true;
                    rbtnNoOnDutyEntry.Checked = false;
                } else {
                    rbtnNoOnDutyEntry.Checked = true;
                    rbtnYesOnDutyEntry.Checked = false;
                }
                // Returning here skips the reset and message below, which apply only to an empty
                // result table.
                return;
            }
            resetOptions();
            Message(rm.GetString("Msg_ApprovalSettings", ci));
        }
    }
    
    /// <summary>
    /// Saves every flag for the selected company in one InsertUpdateApprovalSettings call, then
    /// shows a message with a redirect back to this page.
    /// </summary>
    protected void btn_Add_Click(object sender, EventArgs e) {
        int companyId = 0;
        int pattern = 0;
        int roster = 0;
        int otApproval = 0;
        int leaveSanction = 0;
        int permissionSanction = 0;
        int manualEntry = 0;
        int onDutyEntry = 0;
        int approval = 0;
        int shiftApproval = 0;
        // Index 0 is the placeholder, so nothing is saved until a real company is picked.
        if (ddlCompany.SelectedIndex == 0) {
            Message(rm.GetString("Alert_Select_a_Company_to_Save_Approval_Settings", ci));
            return;
        }
        companyId = Convert.ToInt32(ddlCompany.SelectedValue);
        // Each flag stays 0 unless its Yes button is checked, so a pair with neither button
        // checked saves the same as No. Example: Yes on Pattern and OT only gives pattern=1,
        // otApproval=1 and 0 for the rest.
        if (rbtnYesPattern.Checked) {
            pattern = 1;
        }
        if (rbtnYesRoster.Checked) {
            roster = 1;
        }
        if (rbtnYesOTApproval.Checked) {
            otApproval = 1;
        }
        if (rbtnYesLeaveSanction.Checked) {
            leaveSanction = 1;
        }
        if (rbtnYesPermissionSanction.Checked) {
            permissionSanction = 1;
        }
        if (rbtnYesManualEntry.Checked) {
            manualEntry = 1;
        }
        if (rbtnYesOnDutyEntry.Checked) {
            onDutyEntry = 1;
        }
        if (rbtnYesApproval.Checked) {
            approval = 1;
        }
        if (rbtnYesShiftApproval.Checked) {
            shiftApproval = 1;
        }
        // Convert.ToInt32 turns a missing EmpAutoID session entry into 0.
        int empAutoId = Convert.ToInt32(Session["EmpAutoID"]);
        // All arguments are positional, and the literal true and shiftApproval come after
        // empAutoId, so this order must match the method's parameter list exactly.
        objShift.InsertUpdateApprovalSettings(companyId, pattern, roster, otApproval, leaveSanction, permissionSanction, manualEntry, onDutyEntry, approval, empAutoId, true, shiftApproval);
        MessageWithRedirect(rm.GetString("Alert_Approval_Settings_Saved_Successfully", ci), "Organization_ApprovalSettings.aspx");
    }
    
    /// <summary>
    /// Typed access to the request's profile; the cast throws if the configured profile is of
    /// another type.
    /// </summary>
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// Typed access to the application instance, through the same kind of cast.
    /// </summary>
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}

/// <summary>
/// Page that creates one CC mail group for a company and designation pair, with four user-group
/// lists and two supervisor flags.
/// </summary>
public class Organization_Settings_Organization_CCMailGroupAdd : Base.BasePage, IRequiresSessionState {
    
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    
    protected global::System.Web.UI.WebControls.Label lblOrganization;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlOrganization;
    
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvOrganization;
    
    protected global::System.Web.UI.WebControls.Label lblDesignation;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlDesination;
    
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDesignation;
    
    protected global::System.Web.UI.WebControls.Label lblCcMailHeader1;
    
    protected global::System.Web.UI.WebControls.Label lblPlanned;
    
    protected global::System.Web.UI.WebControls.CheckBoxList cblPlanned;
    
    protected global::System.Web.UI.WebControls.Label lblUnPlanned;
    
    protected global::System.Web.UI.WebControls.CheckBoxList cblUnPlanned;
    
    protected global::System.Web.UI.WebControls.Label lblOthers;
    
    protected global::System.Web.UI.WebControls.CheckBoxList cblOthers;
    
    protected global::System.Web.UI.WebControls.Label lblODApproval;
    
    protected global::System.Web.UI.WebControls.CheckBoxList cblODApproval;

    protected global::System.Web.UI.WebControls.Label lblCCMailHeader2;
    
    protected global::System.Web.UI.WebControls.Label lblPlanned_Supervisor;
    
    protected global::System.Web.UI.WebControls.RadioButton rbYes_Planned;
    
    protected global::System.Web.UI.WebControls.RadioButton rbNo_Planned;
    
    protected global::System.Web.UI.WebControls.Label lblUnPlanned_Supervisor;
    
    protected global::System.Web.UI.WebControls.RadioButton rbYes_UnPlanned;
    
    protected global::System.Web.UI.WebControls.RadioButton rbNo_UnPlanned;
    
    protected global::System.Web.UI.WebControls.ValidationSummary vsCCGroup;
    
    protected global::System.Web.UI.WebControls.LinkButton btnSave;
    
    protected global::System.Web.UI.WebControls.LinkButton btnCancel;
    
    /// <summary>
    /// Created in Page_Load on every request from the session language.
    /// </summary>
    private ResourceManager rm;
    
    private ShiftEvenData objShift = new ShiftEvenData();
    
    private cls_Common objClassCommon = new cls_Common();
    
    /// <summary>
    /// Data access for CC groups: company and user-group lookups, designations, the existence check
    /// and all inserts.
    /// </summary>
    private CCGroupEventData_Angler objCCGroup = new CCGroupEventData_Angler();
    
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    
    private DataSet ds_Checkuser = new DataSet();
    
    /// <summary>
    /// Filled only on the first request: table 0 holds companies for ddlOrganization and table 1
    /// holds user groups for the four check lists. On postbacks it stays an empty DataSet.
    /// </summary>
    private DataSet dsCCGroupDetails = new DataSet();
    
    private string gstrUserGroupName = string.Empty;
    
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    /// This page reads Session_ActiveLanguage and UserGroupName with ToString, so both session keys
    /// must be present or a NullReferenceException is thrown.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e) {
        base.Page_Load(sender, e);
        string languageResource = Session["Session_ActiveLanguage"].ToString();
        rm = new ResourceManager(languageResource, Assembly.Load("App_GlobalResources"));
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // LoadStrings has an empty body, so labels keep the text they have in the page markup.
        LoadStrings(culture);
        gstrUserGroupName = Session["UserGroupName"].ToString();
        if (!IsPostBack) {
            // A single call returns both companies and user groups; OrganizationBinding and
            // UserGroupBinding each read one of its two tables.
            dsCCGroupDetails = objCCGroup.GetCCGroupDetails(gstrUserGroupName, Convert.ToString(Session["LevelRights"]));
            ddlOrganization.Focus();
            OrganizationBinding();
            UserGroupBinding();
            // The title handler is attached to five controls, so it runs once for each control's
            // PreRender. Each run rewrites the same title attributes, which
            // AttributeCollection.Add overwrites rather than duplicates. These handlers are
            // attached only on the first request.
            ddlOrganization.PreRender += new EventHandler(LB_PreRender);
            cblPlanned.PreRender += new EventHandler(LB_PreRender);
            cblUnPlanned.PreRender += new EventHandler(LB_PreRender);
            cblOthers.PreRender += new EventHandler(LB_PreRender);
            cblODApproval.PreRender += new EventHandler(LB_PreRender);
        }
        if (ddlOrganization.SelectedValue != "0" && ddlDesination.SelectedValue != "0") {
            ddlDesination.Focus();
        }
        // Rights for page id 115 are checked on every request, postbacks included.
        UserRights();
    }
    
    /// <summary>
    /// Binds companies from table 0; Tables[0] must exist whenever the DataSet is non-null.
    /// </summary>
    private void OrganizationBinding() {
        if (dsCCGroupDetails != null && dsCCGroupDetails.Tables[0].Rows.Count > 0) {
            ddlOrganization.DataSource = dsCCGroupDetails.Tables[0];
            ddlOrganization.DataTextField = "CompanyName";
            ddlOrganization.DataValueField = "CompanyId";
            ddlOrganization.DataBind();
        }
    }
    
    /// <summary>
    /// Rebuilds the designation list for a company id. The list is cleared, given a -Select-
    /// placeholder whose value is set to 0, then bound to GetCCGroupDesignation. If the lookup has
    /// no rows, the placeholder is the only item, so a save would send designation 0.
    /// </summary>
    private void DesignationBinding(int LevelId) {
        ddlDesination.Items.Clear();
        // Items.Insert with a string creates an item whose value equals its text, which is why the
        // next line finds it by text and sets its value to 0.
        ddlDesination.Items.Insert(0, "-Select-");
        ddlDesination.Items.FindByText("-Select-").Value = "0";
        DataSet dsDesignation = new DataSet();
        dsDesignation = objCCGroup.GetCCGroupDesignation(LevelId);
        if (dsDesignation != null && dsDesignation.Tables[0].Rows.Count > 0) {
            ddlDesination.DataSource = dsDesignation.Tables[0];
            ddlDesination.DataTextField = "DesignationName";
            ddlDesination.DataValueField = "DesignationId";
            ddlDesination.DataBind();
        }
        // The title handler is attached to this list as well, because designations are rebound on
        // postbacks.
        ddlDesination.PreRender += new EventHandler(LB_PreRender);
    }
    
    /// <summary>
    /// All four check lists bind to the same user-group table, so each offers the same choices,
    /// with UserGroupId as the value that the insert methods store.
    /// </summary>
    private void UserGroupBinding() {
        if (dsCCGroupDetails != null && dsCCGroupDetails.Tables[1].Rows.Count > 0) {
            cblPlanned.DataSource = dsCCGroupDetails.Tables[1];
            cblUnPlanned.DataSource = dsCCGroupDetails.Tables[1];
            cblOthers.DataSource = dsCCGroupDetails.Tables[1];
            cblODApproval.DataSource = dsCCGroupDetails.Tables[1];
            cblPlanned.DataTextField = "UserGroupName";
            cblPlanned.DataValueField = "UserGroupId";
            cblUnPlanned.DataTextField = "UserGroupName";
            cblUnPlanned.DataValueField = "UserGroupId";
            cblOthers.DataTextField = "UserGroupName";
            cblOthers.DataValueField = "UserGroupId";
            cblODApproval.DataTextField = "UserGroupName";
            cblODApproval.DataValueField = "UserGroupId";
            cblPlanned.DataBind();
            cblUnPlanned.DataBind();
            cblOthers.DataBind();
            cblODApproval.DataBind();
        }
    }
    
    private void LoadStrings(CultureInfo ci) {
    }
    
    /// <summary>
    /// Same rule as the approval page, but for page id 115: no rights row, or viewPrv equal to 0,
    /// redirects, and btnSave shows only when addPrv is 1.
    /// </summary>
    public void UserRights() {
        try {
            ds_Checkuser = objCheckUser.checkRights(115, Convert.ToInt32(Session["userGroup_Id"]), "");
            if (ds_Checkuser.Tables[0].Rows.Count > 0) {
                if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 0) {
                    Response.Redirect("OrganizationLandingPage.aspx");
                }
                if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1) {
                    btnSave.Visible = true;
                } else {
                    btnSave.Visible = false;
                }
            } else {
                Response.Redirect("OrganizationLandingPage.aspx");
            }
        } catch {
        }
    }
    
    /// <summary>
    /// Builds a two-column Int32 table holding the group id and the user group id for each checked
    /// planned item, then passes it to one insert call. With nothing checked, the table is empty
    /// but the call still happens.
    /// </summary>
    public void InsertPlannedCC(int intCcGroupId) {
        DataTable dtPlanned = new DataTable("TA_Tbl_CCGroup_Planned");
        DataColumn colGroupId = new DataColumn("CCGroupID", Type.GetType("System.Int32"));
        DataColumn colPlanned = new DataColumn("CC_Planned", Type.GetType("System.Int32"));
        dtPlanned.Columns.Add(colGroupId);
        dtPlanned.Columns.Add(colPlanned);
        DataRow row;
        foreach (ListItem item in cblPlanned.Items) {
            if (item.Selected) {
                row = dtPlanned.NewRow();
                row.BeginEdit();
                row["CCGroupID"] = intCcGroupId;
                // The string item value is converted by the Int32 column type, so it must parse as
                // an integer.
                row["CC_Planned"] = item.Value;
                row.EndEdit();
                dtPlanned.Rows.Add(row);
            }
        }
        objCCGroup.InsertInto_TA_Tbl_CCGroup_Planned(dtPlanned);
    }
    
    /// <summary>
    /// Same shape as InsertPlannedCC, reading cblUnPlanned into the CC_UnPlanned column.
    /// </summary>
    public void InsertUnPlannedCC(int intCcGroupId) {
        DataTable dtUnPlanned = new DataTable("TA_Tbl_CCGroup_UnPlanned");
        DataColumn colGroupId = new DataColumn("CCGroupID", Type.GetType("System.Int32"));
        DataColumn colUnPlanned = new DataColumn("CC_UnPlanned", Type.GetType("System.Int32"));
        dtUnPlanned.Columns.Add(colGroupId);
        dtUnPlanned.Columns.Add(colUnPlanned);
        DataRow row;
        foreach (ListItem item in cblUnPlanned.Items) {
            if (item.Selected) {
                row = dtUnPlanned.NewRow();
                row.BeginEdit();
                row["CCGroupID"] = intCcGroupId;
                row["CC_UnPlanned"] = item.Value;
                row.EndEdit();
                dtUnPlanned.Rows.Add(row);
            }
        }
        objCCGroup.InsertInto_TA_Tbl_CCGroup_UnPlanned(dtUnPlanned);
    }
    
    public void InsertOthersCC(int intCcGroupId) {
        DataTable dtOthers = new DataTable("TA_Tbl_CCGroup_Others");
        // The column is named CCGroupId while the rows write CCGroupID; DataColumnCollection falls
        // back to a case-insensitive name match, so both refer to this column.
        DataColumn colGroupId = new DataColumn("CCGroupId", Type.GetType("System.Int32"));
        DataColumn colOthers = new DataColumn("CC_Others", Type.GetType("System.Int32"));
        dtOthers.Columns.Add(colGroupId);
        dtOthers.Columns.Add(colOthers);
        DataRow row;
        foreach (ListItem item in cblOthers.Items) {
            if (item.Selected) {
                row = dtOthers.NewRow();
                row.BeginEdit();
                row["CCGroupID"] = intCcGroupId;
                row["CC_Others"] = item.Value;
                row.EndEdit();
                dtOthers.Rows.Add(row);
            }
        }
        objCCGroup.InsertInto_TA_Tbl_CCGroup_Others(dtOthers);
    }
    
    /// <summary>
    /// Same pattern for the OD approval list, relying on the same case-insensitive CCGroupId
    /// lookup.
    /// </summary>
    public void InsertODApprovalCC(int intCcGroupId) {
        DataTable dtODApproval = new DataTable("TA_Tbl_CCGroup_ODApproval");
        DataColumn colGroupId = new DataColumn("CCGroupId", Type.GetType("System.Int32"));
        DataColumn colODApproval = new DataColumn("CC_ODApproval", Type.GetType("System.Int32"));
        dtODApproval.Columns.Add(colGroupId);
        dtODApproval.Columns.Add(colODApproval);
        DataRow row;
        foreach (ListItem item in cblODApproval.Items) {
            if (item.Selected) {
                row = dtODApproval.NewRow();
                row.BeginEdit();
                row["CCGroupID"] = intCcGroupId;
                row["CC_ODApproval"] = item.Value;
                row.EndEdit();
                dtODApproval.Rows.Add(row);
            }
        }
        objCCGroup.InsertInto_TA_Tbl_CCGroup_ODApproval(dtODApproval);
    }
    
    /// <summary>
    /// Rebinds designations for the chosen company. Picking the placeholder (value 0) binds
    /// whatever designations id 0 returns and keeps focus on the organization list.
    /// </summary>
    protected void ddlOrganization_SelectedIndexChanged(object sender, EventArgs e) {
        DesignationBinding(Convert.ToInt16(ddlOrganization.SelectedValue));
        if (ddlOrganization.SelectedValue != "0") {
            ddlDesination.Focus();
            return;
        }
        ddlOrganization.Focus();
    }
    
    /// <summary>
    /// Sets a title equal to the item text on every item of all six lists, so hovering shows full
    /// names.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e) {
        foreach (ListItem item in ddlOrganization.Items) {
            item.Attributes.Add("title", item.Text);
        }
        foreach (ListItem item in ddlDesination.Items) {
            item.Attributes.Add("title", item.Text);
        }
        foreach (ListItem item in cblPlanned.Items) {
            item.Attributes.Add("title", item.Text);
        }
        foreach (ListItem item in cblUnPlanned.Items) {
            item.Attributes.Add("title", item.Text);
        }
        foreach (ListItem item in cblOthers.Items) {
            item.Attributes.Add("title", item.Text);
        }
        foreach (ListItem item in cblODApproval.Items) {
            item.Attributes.Add("title", item.Text);
        }
    }
    
    /// <summary>
    /// Leaves without saving by redirecting to the CC group list page.
    /// </summary>
    protected void btnCancel_Click(object sender, EventArgs e) {
        Response.Redirect("Organization_CCMailGroup.aspx");
    }
    
    protected void btnSave_Click(object sender, EventArgs e) {
        int existing = objCCGroup.CheckCcGroupExists(Convert.ToInt32(ddlOrganization.SelectedValue), Convert.ToInt32(ddlDesination.SelectedValue));
        // Any non-zero result counts as an existing group.
        if (existing != 0) {
            Message("CC group already exists");
            return;
        }
        int ccGroupId = 0;
        int plannedSupervisor = 0;
        int unPlannedSupervisor = 0;
        // Each flag defaults to 0, so an unanswered Yes/No pair saves as No; the else branches
        // restate that default.
        if (rbYes_Planned.Checked) {
            plannedSupervisor = 1;
        } else if (rbNo_Planned.Checked) {
            plannedSupervisor = 0;
        }
        if (rbYes_UnPlanned.Checked) {
            unPlannedSupervisor = 1;
        } else if (rbNo_UnPlanned.Checked) {
            unPlannedSupervisor = 0;
        }
        // Example: company 3, designation 7 and Yes on planned only call the insert with 3, 7, 1,
        // 0 and I, and the returned id keys every child row.
        ccGroupId = objCCGroup.InsertUpdateDelete_CCGroup(Convert.ToInt32(ddlOrganization.SelectedValue), Convert.ToInt32(ddlDesination.SelectedValue), plannedSupervisor, unPlannedSupervisor, "I");
        InsertPlannedCC(ccGroupId);
        InsertUnPlannedCC(ccGroupId);
        InsertOthersCC(ccGroupId);
        InsertODApprovalCC(ccGroupId);
        // The success message and redirect to the list page come only after all four child
        // inserts.
        MessageWithRedirect("CC group saved succesfully", "Organization_CCMailGroup.aspx");
    }
}
