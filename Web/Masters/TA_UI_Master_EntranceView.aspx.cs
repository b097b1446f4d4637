/// <summary>
/// Shows one entrance record read-only and lets the user edit, soft-delete, restore or permanently
/// delete it, with each action keyed by the Entrance_Id query-string value. Page_Load runs on every
/// request. It loads localized captions, applies the group's rights and the stylesheets for the
/// language direction, then rebuilds the detail labels and the two terminal tables from the data
/// layer. Because the tables are rebuilt each time, the dynamic labels exist again on postback
/// before the click handlers run. The delete and restore handlers repeat the server-side checks the
/// page used to disable buttons, show a localized message, and send the user back to the entrance
/// list.
/// </summary>
public class Masters_TA_UI_Master_EntranceView : Base.BasePage, System.Web.SessionState.IRequiresSessionState {
    protected System.Web.UI.HtmlControls.HtmlLink stylebootstrap;
    protected System.Web.UI.HtmlControls.HtmlLink stylefontawesome;
    protected System.Web.UI.HtmlControls.HtmlLink styleAdminLTE;
    protected System.Web.UI.HtmlControls.HtmlLink stylecustom;
    protected System.Web.UI.HtmlControls.HtmlLink stylefonts;
    protected System.Web.UI.HtmlControls.HtmlLink stylebuild;
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.WebControls.Label lbl_OrganizationLevel;
    protected System.Web.UI.WebControls.Label lbl_OrgLevel;
    protected System.Web.UI.WebControls.Label lbl_EntranceName1;
    protected System.Web.UI.WebControls.Label lbl_EntranceName;
    protected System.Web.UI.WebControls.Label lbl_EntranceDescription1;
    protected System.Web.UI.WebControls.Label lbl_EntranceDescription;
    protected System.Web.UI.WebControls.Label lbl_NoOfINTerminals1;
    protected System.Web.UI.WebControls.Label lbl_NoOfINTerminals;
    protected System.Web.UI.WebControls.Table Table1;
    protected System.Web.UI.WebControls.Label lbl_NoOfOUTTerminals1;
    protected System.Web.UI.WebControls.Label lbl_NoOfOUTTerminals;
    protected System.Web.UI.WebControls.Table Table2;
    protected System.Web.UI.WebControls.Button btn_modify;
    protected System.Web.UI.WebControls.Button btn_delete;
    protected System.Web.UI.WebControls.Button btn_Restore;
    protected System.Web.UI.WebControls.Button btn_PermanentDelete;
    protected System.Web.UI.WebControls.Button btn_cancel;
    protected System.Web.UI.WebControls.Label lbl_EntranceMaster;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    // Mono's System.Web has no HtmlElement; its parser makes an HtmlGenericControl of the <html> tag.
    protected System.Web.UI.HtmlControls.HtmlGenericControl htmlEntrance;
    /// <summary>
    /// Built from the resource base name held in Session_ActiveLanguage. It is created in Page_Load
    /// and created again in loadcss, and every caption, confirm text and message on the page reads
    /// from it.
    /// </summary>
    private System.Resources.ResourceManager rm;
    private System.Globalization.CultureInfo ci;
    /// <summary>
    /// Read from the query string on every request, so the click handlers see the same entrance the
    /// page displayed. A missing Entrance_Id converts to 0.
    /// </summary>
    private int intEntranceID;
    private int EmployeeID;
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private EntranceEventData objEntrance = new EntranceEventData();
    private cls_Common objcommon = new cls_Common();
    private System.Data.DataSet ds_Checkuser = new System.Data.DataSet();
    private string gstrUserGroupName = string.Empty;
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    protected override void Page_Load(object sender, System.EventArgs e) {
        base.Page_Load(sender, e);
        // The session value is used as the resource base name itself, and loadcss compares it
        // against "Resources.Resource_AR" to pick right-to-left styles.
        string lstrLanguage = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(lstrLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);
        EmployeeID = System.Convert.ToInt32(Session["EmpAutoID"]);
        // UserRights may redirect away, which ends the request, so nothing after it runs for a
        // user without view rights.
        UserRights();
        loadcss();
        // This check runs after UserRights, so for any group other than SuperAdmin it hides
        // Restore and PermanentDelete even when deletePrv granted them.
        if ((Session["UserGroupName"] != null)) {
            gstrUserGroupName = System.Convert.ToString(Session["UserGroupName"]);
        }
        if ((gstrUserGroupName != "SuperAdmin")) {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }
        intEntranceID = System.Convert.ToInt32(Request.QueryString["Entrance_Id"]);
        // Runs on postbacks too, because controls created in code are not kept between requests
        // and the label IDs must exist again.
        FillEntranceDetails();
        btn_modify.Focus();
        // OnClientClick and Attributes are kept in view state, so the confirm prompts only need to
        // be set on the first request.
        if ((IsPostBack == false)) {
            btn_Restore.OnClientClick = ("return confirm(\'" 
                        + (rm.GetString("Alert_Areyousuretorestore", ci) + "\')"));
            btn_delete.Attributes.Add("onclick", ("return confirm(\'" 
                            + (rm.GetString("Alert_ConfirmDelete", ci) + "\')")));
            btn_PermanentDelete.OnClientClick = ("return confirm(\'" 
                        + (rm.GetString("Alert_AreyouwantDeleteRecordPermanently", ci) + "\')"));
            objcommon.menu("Device", "15");
        }
        // A positive count blocks deletion. Both delete buttons are disabled here, and the click
        // handlers check again in case the count changed after the page was shown.
        int IsEntranceAllow = objEntrance.CheckEntrance_Delete(intEntranceID);
        if ((IsEntranceAllow > 0)) {
            btn_delete.Enabled = false;
            btn_PermanentDelete.Enabled = false;
        }
    }

    protected void btn_modify_Click(object sender, System.EventArgs e) {
        Response.Redirect(("TA_UI_Master_EntranceModify.aspx?Entrance_Id=" + intEntranceID));
    }

    protected void btn_cancel_Click(object sender, System.EventArgs e) {
        Response.Redirect("TA_UI_Master_Entrance.aspx");
    }

    protected void btn_delete_Click(object sender, System.EventArgs e) {
        // Repeats the Page_Load check at click time. Any count above zero shows the localized
        // refusal and leaves the record untouched.
        int IsEntranceAllow = objEntrance.CheckEntrance_Delete(intEntranceID);
        if ((IsEntranceAllow > 0)) {
            base.Message(rm.GetString("Masters_Entrance_Cannot_Delete", ci));
            return;
        }
        // "TemporaryDelete" is the soft-delete mode. The entrance ID is passed as a string, and
        // the current employee is recorded as the actor.
        objEntrance.deleteEntrances("TemporaryDelete", System.Convert.ToString(intEntranceID), EmployeeID);
        base.MessageWithRedirect(rm.GetString("Alert_Entrancedeletedsuccessfully", ci), "TA_UI_Master_Entrance.aspx");
    }

    protected void btn_Restore_Click(object sender, System.EventArgs e) {
        // Restore is refused whenever this returns a positive count. Otherwise the same
        // deleteEntrances call runs in "Restore" mode.
        int lblEntrancevoilation = objEntrance.CheckRestoreEntrance(intEntranceID);
        if ((lblEntrancevoilation > 0)) {
            base.Message(rm.GetString("Message_Cannot_Restore", ci));
            return;
        }
        objEntrance.deleteEntrances("Restore", System.Convert.ToString(intEntranceID), EmployeeID);
        base.MessageWithRedirect(rm.GetString("Alert_Entrancerestoredsuccessfully", ci), "TA_UI_Master_Entrance.aspx");
    }

    protected void btn_PermanentDelete_Click(object sender, System.EventArgs e) {
        // Uses the same guard as the soft delete before the "PermanentDelete" mode is sent.
        int IsEntranceAllow = objEntrance.CheckEntrance_Delete(intEntranceID);
        if ((IsEntranceAllow > 0)) {
            base.Message(rm.GetString("Masters_Entrance_Cannot_Delete", ci));
            return;
        }
        objEntrance.deleteEntrances("PermanentDelete", System.Convert.ToString(intEntranceID), EmployeeID);
        base.MessageWithRedirect(rm.GetString("Alert_Entrancedeletedsuccessfully", ci), "TA_UI_Master_Entrance.aspx");
    }

    #region "User Defined Functions"

    private void FillEntranceDetails() {
        System.Data.DataSet dsEntrance = new System.Data.DataSet();
        // The user group name is passed along with the ID, so the query can scope which record is
        // returned. Only the first row is read.
        dsEntrance = objEntrance.SelectEntranceDetailsByIDview(intEntranceID, gstrUserGroupName);
        if ((dsEntrance.Tables[0].Rows.Count > 0)) {
            lbl_OrgLevel.Text = System.Convert.ToString(dsEntrance.Tables[0].Rows[0]["Name"]);
            lbl_EntranceName.Text = System.Convert.ToString(dsEntrance.Tables[0].Rows[0]["Entrance_Name"]);
            lbl_EntranceDescription.Text = System.Convert.ToString(dsEntrance.Tables[0].Rows[0]["Entrance_Description"]);
            lbl_NoOfINTerminals.Text = System.Convert.ToString(dsEntrance.Tables[0].Rows[0]["NoOfInTerminals"]);
            // build html table
            GenerateHtmlTableForInTerminals(System.Convert.ToInt16(lbl_NoOfINTerminals.Text));
            FillInTerminalValues(System.Convert.ToInt16(lbl_NoOfINTerminals.Text));
            lbl_NoOfOUTTerminals.Text = System.Convert.ToString(dsEntrance.Tables[0].Rows[0]["NoOfOutTerminals"]);
            GenerateHtmlTableForOutTerminals(System.Convert.ToInt16(lbl_NoOfOUTTerminals.Text));
            FillOutTerminalValues(System.Convert.ToInt16(lbl_NoOfOUTTerminals.Text));
        }
        dsEntrance.Dispose();
    }

    /// <summary>
    /// Lays the IN terminals out three to a row. Labels are named lbl_InTerminal1 through
    /// lbl_InTerminalN and initially show their own number. For example, with 4 terminals the first
    /// row holds 1 to 3 and the next holds 4.
    /// </summary>
    private void GenerateHtmlTableForInTerminals(int inNoOfINTerminals) {
        try {
            int m;
            int i;
            int r;
            int iRow = 1;
            m = inNoOfINTerminals;
            int n = inNoOfINTerminals;
            // number columns
            i = 3;
            // Create rows and add to table
            if ((m >= 1)) {
                if (((m % 1) 
                            == 0)) {
                    m = m / 1;
                }
                else {
                    m++;
                }
            }
            else {
                m = 1;
            }
            for (r = 1; (r <= m); r++) {
                System.Web.UI.WebControls.TableRow objTblRow = new System.Web.UI.WebControls.TableRow();
                for (int c = 1; (c <= i); c++) {
                    // iRow is shared across rows, so cells stop being added once all n terminals
                    // are placed, whatever row the loop is on.
                    if ((iRow <= n)) {
                        System.Web.UI.WebControls.TableCell objCell = new System.Web.UI.WebControls.TableCell();
                        System.Web.UI.WebControls.Label objLabel = new System.Web.UI.WebControls.Label();
                        objLabel.ID = ("lbl_InTerminal" 
                                    + iRow);
                        objLabel.Text = System.Convert.ToString(iRow);
                        objLabel.CssClass = "form-control";
                        objCell.CssClass = "col-md-4";
                        // One-digit numbers get five non-breaking spaces and longer ones get
                        // three, so the caption widths come out closer.
                        if ((iRow < 10)) {
                            objCell.Controls.Add(new System.Web.UI.LiteralControl((
                                        rm.GetString("EntranceMaster_In_Terminal", ci)
                                        + (" " 
                                        + (iRow + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;")))));
                        }
                        else {
                            objCell.Controls.Add(new System.Web.UI.LiteralControl((
                                        rm.GetString("EntranceMaster_In_Terminal", ci)
                                        + (" " 
                                        + (iRow + "&nbsp;&nbsp;&nbsp;")))));
                        }
                        objCell.Controls.Add(objLabel);
                        objTblRow.Cells.Add(objCell);
                        objTblRow.CssClass = "row";
                        iRow = (iRow + 1);
                    }
                    Table1.Rows.Add(objTblRow);
                }
            }
        }
        catch {
        }
    }

    private void FillInTerminalValues(int inNoOfINTerminals) {
        try {
            System.Data.DataSet dsTerminals = new System.Data.DataSet();
            // Fetches the "In" terminals for this entrance. Row i is matched to label
            // lbl_InTerminal(i+1), so the rows must be in the same order as the numbering.
            dsTerminals = objEntrance.SelectEntranceINOUTDetailsByIDview(intEntranceID, "In");
            int i = 0;
            for (i = 0; (i < inNoOfINTerminals); i++) {
                // The checks only test that some row exists. If fewer rows than the count come
                // back, Rows[i] throws, and the catch below writes the exception text into the
                // response.
                if (((dsTerminals.Tables.Count > 0) 
                            && (dsTerminals.Tables[0].Rows.Count > 0))) {
                    System.Web.UI.WebControls.Label objDynLabel = new System.Web.UI.WebControls.Label();
                    string strLabelName = ("lbl_InTerminal" 
                                + ((i + 1) + ""));
                    objDynLabel = ((System.Web.UI.WebControls.Label)(Table1.FindControl(strLabelName)));
                    if ((objDynLabel != null)) {
                        // Replaces the placeholder number with the reader ID in bold. Label
                        // renders its Text as markup, so the tags take effect.
                        objDynLabel.Text = ("<b>" 
                                    + (System.Convert.ToString(dsTerminals.Tables[0].Rows[i]["Terminal_ReaderID"]) + "</b>"));
                    }
                }
            }
        }
        catch (System.Exception ex) {
            Response.Write(ex.ToString());
        }
    }

    /// <summary>
    /// Same layout as the IN table, but with lbl_OutTerminal IDs, the Out caption, and rows added
    /// to Table2.
    /// </summary>
    private void GenerateHtmlTableForOutTerminals(int inNoOfOUTTerminals) {
        try {
            int m;
            int i;
            int r;
            int iRow = 1;
            m = inNoOfOUTTerminals;
            int n = inNoOfOUTTerminals;
            // number columns
            i = 3;
            // Create rows and add to table
            if ((m >= 1)) {
                if (((m % 1) 
                            == 0)) {
                    m = m / 1;
                }
                else {
                    m++;
                }
            }
            else {
                m = 1;
            }
            for (r = 1; (r <= m); r++) {
                System.Web.UI.WebControls.TableRow objTblRow = new System.Web.UI.WebControls.TableRow();
                for (int c = 1; (c <= i); c++) {
                    if ((iRow <= n)) {
                        System.Web.UI.WebControls.TableCell objCell = new System.Web.UI.WebControls.TableCell();
                        System.Web.UI.WebControls.Label objLabel = new System.Web.UI.WebControls.Label();
                        objLabel.ID = ("lbl_OutTerminal" 
                                    + iRow);
                        objLabel.Text = System.Convert.ToString(iRow);
                        objLabel.CssClass = "form-control";
                        objCell.CssClass = "col-md-4";
                        if ((iRow < 10)) {
                            objCell.Controls.Add(new System.Web.UI.LiteralControl((
                                        rm.GetString("EntranceMaster_Out_Terminal", ci)
                                        + (" " 
                                        + (iRow + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;")))));
                        }
                        else {
                            objCell.Controls.Add(new System.Web.UI.LiteralControl((
                                        rm.GetString("EntranceMaster_Out_Terminal", ci)
                                        + (" " 
                                        + (iRow + "&nbsp;&nbsp;&nbsp;")))));
                        }
                        objCell.Controls.Add(objLabel);
                        objTblRow.Cells.Add(objCell);
                        objTblRow.CssClass = "row";
                        iRow = (iRow + 1);
                    }
                    Table2.Rows.Add(objTblRow);
                }
            }
        }
        catch {
        }
    }

    private void FillOutTerminalValues(int inNoOfOUTTerminals) {
        try {
            System.Data.DataSet dsTerminals = new System.Data.DataSet();
            // Fetches the "Out" terminals. Row i is paired with label lbl_OutTerminal(i+1), and
            // each label is looked up with FindControl on Table1.
            dsTerminals = objEntrance.SelectEntranceINOUTDetailsByIDview(intEntranceID, "Out");
            int i = 0;
            for (i = 0; (i < inNoOfOUTTerminals); i++) {
                if (((dsTerminals.Tables.Count > 0) 
                            && (dsTerminals.Tables[0].Rows.Count > 0))) {
                    System.Web.UI.WebControls.Label objDynLabel = new System.Web.UI.WebControls.Label();
                    string strLabelName = ("lbl_OutTerminal" 
                                + ((i + 1) + ""));
                    objDynLabel = ((System.Web.UI.WebControls.Label)(Table1.FindControl(strLabelName)));
                    if ((objDynLabel != null)) {
                        objDynLabel.Text = ("<b>" 
                                    + (System.Convert.ToString(dsTerminals.Tables[0].Rows[i]["Terminal_ReaderID"]) + "</b>"));
                    }
                }
            }
        }
        catch (System.Exception ex) {
            Response.Write(ex.ToString());
        }
    }

    /// <summary>
    /// The ci parameter shadows the field of the same name. Delete, Back, Restore and
    /// PermanentDelete captions get two leading non-breaking spaces.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci) {
        lbl_EntranceName1.Text = rm.GetString("EntranceMaster_Entrance_Name", ci);
        lbl_EntranceDescription1.Text = rm.GetString("EntranceMaster_Entrance_Desc", ci);
        lbl_NoOfINTerminals1.Text = rm.GetString("EntranceMaster_NoOfINTerminals", ci);
        lbl_NoOfOUTTerminals1.Text = rm.GetString("EntranceMaster_NoOfOUTTerminals", ci);
        lbl_OrganizationLevel.Text = rm.GetString("UserGroups_OrganizationLevel", ci);
        lbl_EntranceMaster.Text = rm.GetString("Masters_Entrance_EntranceMaster", ci);
        btn_modify.Text = rm.GetString("btn_Modify", ci);
        btn_delete.Text = ("&nbsp;&nbsp;" 
                    + rm.GetString("btn_Delete", ci));
        btn_cancel.Text = ("&nbsp;&nbsp;" 
                    + rm.GetString("btn_Back", ci));
        btn_Restore.Text = ("&nbsp;&nbsp;" 
                    + rm.GetString("btn_Restore", ci));
        btn_PermanentDelete.Text = ("&nbsp;&nbsp;" 
                    + rm.GetString("btn_PermanentDelete", ci));
    }

    private void UserRights() {
        // 15 is the rights key for this page, matching the menu call in Page_Load. Rights are read
        // for the session's user group.
        this.ds_Checkuser = this.objCheckUser.checkRights(15, System.Convert.ToInt32(Session["userGroup_Id"]), "");
        if ((this.ds_Checkuser.Tables[0].Rows.Count > 0)) {
            // Viewing needs viewPrv to be exactly 1. Null or any other value sends the user back
            // to the entrance list.
            if (((this.ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value) 
                        || (System.Convert.ToInt32(this.ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1))) {
                Response.Redirect("TA_UI_Master_Entrance.aspx");
            }
            if (((this.ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != System.DBNull.Value) 
                        && (System.Convert.ToInt32(this.ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1))) {
                btn_modify.Visible = true;
            }
            else {
                btn_modify.Visible = false;
            }
            // The single deletePrv flag controls all three destructive buttons together.
            if (((this.ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value) 
                        && (System.Convert.ToInt32(this.ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1))) {
                this.btn_delete.Visible = true;
                this.btn_PermanentDelete.Visible = true;
                this.btn_Restore.Visible = true;
            }
            else {
                this.btn_delete.Visible = false;
                this.btn_PermanentDelete.Visible = false;
                this.btn_Restore.Visible = false;
            }
        }
        else {
            // With no rights row for the group, the user goes to the masters landing page instead.
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    private void loadcss() {
        string lstrLanguage = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(lstrLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        // The text direction comes from the "Direction" resource string and is set on the page's
        // root element.
        htmlEntrance.Attributes.Add("dir", rm.GetString("Direction", ci));
        // Only the Arabic resource set selects the right-to-left variants. fonts.css is the same
        // in both branches.
        if ((lstrLanguage == "Resources.Resource_AR")) {
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
            stylebuild.Href = "../bootstrap/font-awesome/css/build-rtl.css";
        }
        else {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";
            stylebuild.Href = "../bootstrap/font-awesome/css/build.css";
        }
    }

    #endregion
}
