/*
 * Two pages live here. The first shows one tax policy read-only: it checks view rights on menu
 * 315, loads the policy by the TaxPolicy_Id query value, fills the header labels and appends one
 * table row per TDS slab and per professional slab, using RTL style sheets for Arabic. The second
 * edits which organisation levels a user group may use: it builds a checkbox tree of levels from
 * parent ids and pre-checks the group's saved levels. On save it checks every ancestor of a
 * checked node, replaces the group's saved rows, refreshes the org levels held in session and
 * returns to the group list.
 */
namespace ASP {
    
    
    public class Masters_TA_UI_Master_TaxPolicyView : global::Base.BasePage, System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.HtmlControls.HtmlLink stylebootstrap;
        
        protected global::System.Web.UI.HtmlControls.HtmlLink stylefontawesome;
        
        protected global::System.Web.UI.HtmlControls.HtmlLink styleAdminLTE;
        
        protected global::System.Web.UI.HtmlControls.HtmlLink stylecustom;
        
        protected global::System.Web.UI.HtmlControls.HtmlLink stylefonts;
        
        protected global::System.Web.UI.HtmlControls.HtmlLink stylebuild;
        
        protected global::System.Web.UI.WebControls.Label Label1;
        
        protected global::System.Web.UI.WebControls.Label lblCompany;
        
        protected global::System.Web.UI.WebControls.Label lblSelectedCompany;
        
        protected global::System.Web.UI.WebControls.Label lbl_PolicyName;
        
        protected global::System.Web.UI.WebControls.Label lblPolicyName;
        
        protected global::System.Web.UI.WebControls.Label lblEmpCategory;
        
        protected global::System.Web.UI.WebControls.Label lblEmployeeCategory;
        
        protected global::System.Web.UI.WebControls.Label lblEmpType;
        
        protected global::System.Web.UI.WebControls.Label lblEmployeeType;
        
        protected global::System.Web.UI.WebControls.Label lblGender;
        
        protected global::System.Web.UI.WebControls.Label lbl_Gender;
        
        protected global::System.Web.UI.WebControls.Label lbl_LeaveConfi;
        
        protected global::System.Web.UI.WebControls.Label lblTaxSlabName;
        
        protected global::System.Web.UI.WebControls.Label lblRangeFrom;
        
        protected global::System.Web.UI.WebControls.Label lblRangeTo;
        
        protected global::System.Web.UI.WebControls.TableHeaderCell hdrMaxDaysPerMon;
        
        protected global::System.Web.UI.WebControls.Label lblTdsPercentage;
        
        protected global::System.Web.UI.WebControls.Label lblCess;
        
        protected global::System.Web.UI.WebControls.Table tbl_TaxPolicy;
        
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PH_DynmCtrlDiv;
        
        protected global::System.Web.UI.WebControls.Label lblPermissionHeading;
        
        protected global::System.Web.UI.WebControls.Label lblProfSlabName;
        
        protected global::System.Web.UI.WebControls.Label lbl_ProfRangeFrom;
        
        protected global::System.Web.UI.WebControls.Label lbl_ProfRangeTo;
        
        protected global::System.Web.UI.WebControls.TableHeaderCell TableHeaderCell1;
        
        protected global::System.Web.UI.WebControls.Label lbl_ProfPercentage;
        
        protected global::System.Web.UI.WebControls.Table tbl_ProfPolicy;
        
        protected global::System.Web.UI.WebControls.Label lbl_RecordStatus;
        
        protected global::System.Web.UI.WebControls.Label lbl_DeleteStatus;
        
        protected global::System.Web.UI.WebControls.Label lbl_HeaderLeavePolicy;
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl htmlTaxPolicy;
        
        private global::System.Resources.ResourceManager rm;
        
        private global::System.Globalization.CultureInfo ci;
        
        private global::cls_Common objCommon = new global::cls_Common();
        
        private global::Cls_CheckUser objCheckUser = new global::Cls_CheckUser();
        
        private global::System.Data.DataSet ds_Checkuser = new global::System.Data.DataSet();
        
        private global::PayrollConfigurationEventData objPayrollEventData = new global::PayrollConfigurationEventData();
        
        private global::ShiftEvenData objShift = new global::ShiftEvenData();
        
        private global::EmployeeEventData objEmployeeEventData = new global::EmployeeEventData();
        
        private int counter;
        
        private string source_Language;
        
        private int intPolicyID;
        
        private int EmployeeID;
        
        private string gstrUserGroupName = string.Empty;
        
        private global::System.Web.UI.WebControls.Table tbl_TdsSlab = new global::System.Web.UI.WebControls.Table();
        
        private global::System.Web.UI.WebControls.Table tbl_ProfessSlab = new global::System.Web.UI.WebControls.Table();
        
        private string strScript = string.Empty;
        
        /// <summary>
        /// Typed view of the request's profile; the cast assumes the site uses the default profile
        /// type.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Typed access to the application object defined by this site's Global.asax.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Language, captions and style sheets are set on every request, but the rights check and
        /// all policy loading happen only on the first load.
        /// </summary>
        protected override void Page_Load(object sender, System.EventArgs e) {
            base.Page_Load(sender, e);
            string lngct = global::System.Convert.ToString(this.Session["Session_ActiveLanguage"]);
            // The session holds the base name of the resource set for the user's language; loadcss
            // compares the same name to choose the style sheets.
            this.rm = new global::System.Resources.ResourceManager(lngct, global::System.Reflection.Assembly.Load("App_GlobalResources"));
            this.ci = global::System.Threading.Thread.CurrentThread.CurrentCulture;
            this.LoadStrings(this.ci);
            this.loadcss();
            this.EmployeeID = global::System.Convert.ToInt32(this.Session["EmpAutoID"]);
            if ((this.IsPostBack == false)) {
                this.UserRights();
                this.gstrUserGroupName = global::System.Convert.ToString(this.Session["UserGroupName"]);
                // A missing TaxPolicy_Id yields 0, since Convert.ToInt32 of a null string returns
                // 0.
                this.intPolicyID = global::System.Convert.ToInt32(this.Request.QueryString["TaxPolicy_Id"]);
                global::System.Data.DataSet dsHeader = new global::System.Data.DataSet();
                global::System.Collections.Hashtable htTaxPolicy = new global::System.Collections.Hashtable();
                global::System.Data.DataSet dsTaxPolicy = new global::System.Data.DataSet();
                htTaxPolicy.Add("@tag", "P");
                htTaxPolicy.Add("@TaxPolicyID", this.intPolicyID);
                // Called with tag P and the policy id; the result is read as three tables: the
                // policy header in the first, TDS slabs in the second and professional slabs in
                // the third.
                dsTaxPolicy = this.objPayrollEventData.InsertTaxPolicy(htTaxPolicy);
                // When no header row comes back, the labels keep their markup text and no slab
                // rows are added, because the slab tables are only read inside this branch.
                if ((dsTaxPolicy.Tables[0].Rows.Count > 0)) {
                    if ((global::System.Convert.ToString(dsTaxPolicy.Tables[0].Rows[0]["CompanyName"]) != null)) {
                        this.lblSelectedCompany.Text = global::System.Convert.ToString(dsTaxPolicy.Tables[0].Rows[0]["CompanyName"]);
                    }
                    this.lblPolicyName.Text = global::System.Convert.ToString(dsTaxPolicy.Tables[0].Rows[0]["TaxPolicyName"]);
                    // An empty category list is shown as All; employee type and gender follow the
                    // same pattern, showing All and Both respectively.
                    if ((global::System.Convert.ToString(dsTaxPolicy.Tables[0].Rows[0]["EmployeeCategorys"]) != "")) {
                        this.lblEmployeeCategory.Text = global::System.Convert.ToString(dsTaxPolicy.Tables[0].Rows[0]["EmployeeCategorys"]);
                    }
                    else {
                        this.lblEmployeeCategory.Text = "All";
                    }
                    if ((global::System.Convert.ToString(dsTaxPolicy.Tables[0].Rows[0]["EmployeeTypes"]) != "")) {
                        this.lblEmployeeType.Text = global::System.Convert.ToString(dsTaxPolicy.Tables[0].Rows[0]["EmployeeTypes"]);
                    }
                    else {
                        this.lblEmployeeType.Text = "All";
                    }
                    if ((global::System.Convert.ToString(dsTaxPolicy.Tables[0].Rows[0]["Gender"]) != "")) {
                        this.lbl_Gender.Text = global::System.Convert.ToString(dsTaxPolicy.Tables[0].Rows[0]["Gender"]);
                    }
                    else {
                        this.lbl_Gender.Text = "Both";
                    }
                    if ((dsTaxPolicy.Tables[1].Rows.Count > 0)) {
                        int counter = 1;
                        // Each TDS slab becomes a row of five cells in this order: slab number,
                        // range from, range to, TDS percentage and cess percentage. The rows are
                        // appended after the header row declared in the markup. Rows added this
                        // way are not kept in view state, so they exist only in the response built
                        // on the first load.
                        foreach (global::System.Data.DataRow dr in dsTaxPolicy.Tables[1].Rows) {
                            global::System.Web.UI.WebControls.TableRow footerrow = new global::System.Web.UI.WebControls.TableRow();
                            footerrow.CssClass = "lve-text lve-potablebg";
                            global::System.Web.UI.WebControls.TableCell footercell1 = new global::System.Web.UI.WebControls.TableCell();
                            footercell1.Text = global::System.Convert.ToString(dr["Tds_SlabNo"]);
                            footerrow.Cells.Add(footercell1);
                            global::System.Web.UI.WebControls.TableCell footercell2 = new global::System.Web.UI.WebControls.TableCell();
                            footercell2.Text = global::System.Convert.ToString(dr["Tds_RangeFrom"]);
                            footerrow.Cells.Add(footercell2);
                            global::System.Web.UI.WebControls.TableCell footercell3 = new global::System.Web.UI.WebControls.TableCell();
                            footercell3.Text = global::System.Convert.ToString(dr["Tds_RangeTo"]);
                            footerrow.Cells.Add(footercell3);
                            global::System.Web.UI.WebControls.TableCell footercell4 = new global::System.Web.UI.WebControls.TableCell();
                            footercell4.Text = global::System.Convert.ToString(dr["Tds_Percentage"]);
                            footerrow.Cells.Add(footercell4);
                            global::System.Web.UI.WebControls.TableCell footercell5 = new global::System.Web.UI.WebControls.TableCell();
                            footercell5.Text = global::System.Convert.ToString(dr["Tds_CessPercentage"]);
                            footerrow.Cells.Add(footercell5);
                            this.tbl_TaxPolicy.Rows.Add(footerrow);
                            counter = (counter + 1);
                        }
                    }
                    if ((dsTaxPolicy.Tables[2].Rows.Count > 0)) {
                        int counter = 1;
                        // Professional slabs get four cells (slab name, range from, range to and
                        // amount), matching the header cells of tbl_ProfPolicy.
                        foreach (global::System.Data.DataRow dr in dsTaxPolicy.Tables[2].Rows) {
                            global::System.Web.UI.WebControls.TableRow footerrow = new global::System.Web.UI.WebControls.TableRow();
                            footerrow.CssClass = "lve-text lve-potablebg";
                            global::System.Web.UI.WebControls.TableCell footercell1 = new global::System.Web.UI.WebControls.TableCell();
                            footercell1.Text = global::System.Convert.ToString(dr["Prof_SlabName"]);
                            footerrow.Cells.Add(footercell1);
                            global::System.Web.UI.WebControls.TableCell footercell2 = new global::System.Web.UI.WebControls.TableCell();
                            footercell2.Text = global::System.Convert.ToString(dr["Prof_RangeFrom"]);
                            footerrow.Cells.Add(footercell2);
                            global::System.Web.UI.WebControls.TableCell footercell3 = new global::System.Web.UI.WebControls.TableCell();
                            footercell3.Text = global::System.Convert.ToString(dr["Prof_RangeTO"]);
                            footerrow.Cells.Add(footercell3);
                            global::System.Web.UI.WebControls.TableCell footercell4 = new global::System.Web.UI.WebControls.TableCell();
                            footercell4.Text = global::System.Convert.ToString(dr["Prof_Amount"]);
                            footerrow.Cells.Add(footercell4);
                            this.tbl_ProfPolicy.Rows.Add(footerrow);
                            counter = (counter + 1);
                        }
                    }
                }
                // Passes the same menu id 315 that the rights check uses.
                this.objCommon.menu("PayrollMaster", "315");
            }
        }
        
        /// <summary>
        /// Reads the rights for menu 315 without naming a privilege and inspects viewPrv itself. No
        /// rights row sends the user to the landing page; a row whose viewPrv is null or anything
        /// other than 1 sends them to the leave policy list.
        /// </summary>
        private void UserRights() {
            this.ds_Checkuser = this.objCheckUser.checkRights(315, global::System.Convert.ToInt32(this.Session["userGroup_Id"]), "");
            if (this.ds_Checkuser.Tables[0].Rows.Count > 0) {
                if (((this.ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == global::System.DBNull.Value) 
                            || (global::System.Convert.ToInt32(this.ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1))) {
                    this.Response.Redirect("TA_UI_MasterLeavePolicyList.aspx");
                }
            }
            else {
                this.Response.Redirect("MasterLandingPage.aspx");
            }
        }

        /// <summary>
        /// Fills column headings and captions from the resource set; the policy's own values are
        /// filled in Page_Load. The slab-name heading key lbl_taxslabname is shared by both tables.
        /// </summary>
        private void LoadStrings(global::System.Globalization.CultureInfo ci) {
            this.lbl_ProfRangeFrom.Text = this.rm.GetString("lbl_RangeFrom", ci);
            this.lblCompany.Text = this.rm.GetString("EntranceMaster_Company", ci);
            this.lbl_ProfRangeTo.Text = this.rm.GetString("lbl_RangeTo", ci);
            this.lbl_ProfPercentage.Text = this.rm.GetString("lbl_ProfPercentage", ci);
            this.lbl_PolicyName.Text = this.rm.GetString("LeavePermissionPolicy_PolicyName", ci);
            this.lbl_HeaderLeavePolicy.Text = this.rm.GetString("Masters_Leave_LeavePermissionPolicy", ci);
            this.lbl_RecordStatus.Text = this.rm.GetString("DeleteStatus", ci);
            this.lblGender.Text = this.rm.GetString("EmployeeMaster_Gender", ci);
            this.lblEmpType.Text = this.rm.GetString("Master_Type", ci);
            this.lblEmpCategory.Text = this.rm.GetString("Master_Category", ci);
            this.lblTaxSlabName.Text = this.rm.GetString("lbl_taxslabname", ci);
            this.lblRangeFrom.Text = this.rm.GetString("lbl_RangeFrom", ci);
            this.lblRangeTo.Text = this.rm.GetString("lbl_RangeTo", ci);
            this.lblTdsPercentage.Text = this.rm.GetString("lbl_TdsPercentage", ci);
            this.lblCess.Text = this.rm.GetString("lbl_TdsCess", ci);
            this.lblProfSlabName.Text = this.rm.GetString("lbl_taxslabname", ci);
        }
        
        /// <summary>
        /// Sets the page's dir attribute from the Direction resource and points every style link at
        /// its RTL variant when the language is Resources.Resource_AR; fonts.css is the same in
        /// both cases.
        /// </summary>
        private void loadcss() {
            System.Globalization.CultureInfo langcult;
            string dirlan = global::System.Convert.ToString(this.Session["Session_ActiveLanguage"]);
            this.rm = new global::System.Resources.ResourceManager(dirlan, global::System.Reflection.Assembly.Load("App_GlobalResources"));
            langcult = global::System.Threading.Thread.CurrentThread.CurrentCulture;
            this.htmlTaxPolicy.Attributes.Add("dir", this.rm.GetString("Direction", langcult));
            if ((dirlan == "Resources.Resource_AR")) {
                this.stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
                this.stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
                this.styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
                this.stylecustom.Href = "../dist/css/custom-rtl.css";
                this.stylebuild.Href = "../bootstrap/font-awesome/css/build-rtl.css";
                this.stylefonts.Href = "../dist/css/fonts.css";
            }
            else {
                this.stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
                this.stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
                this.styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
                this.stylecustom.Href = "../dist/css/custom.css";
                this.stylebuild.Href = "../bootstrap/font-awesome/css/build.css";
                this.stylefonts.Href = "../dist/css/fonts.css";
            }
        }
    }
}
namespace ASP {
    
    
    public class Masters_TA_UI_Master_LevelRights : global::Base.BasePage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Read by selectparentnode and SelectParentNodes as a comma-separated list of level ids; a
        /// node whose value appears in it is left unchanged by them.
        /// </summary>
        private global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();

        private global::userRightsEventData objClass = new global::userRightsEventData();

        private global::cls_Common objCommon = new global::cls_Common();

        /// <summary>
        /// Group id taken from the gid query value. It is only set on the first load, so it is 0 on
        /// postbacks, and the save code reads the copy kept in ViewState instead.
        /// </summary>
        private int gid;

        private global::System.Resources.ResourceManager rm;

        private global::System.Globalization.CultureInfo ci;

        protected global::System.Web.UI.WebControls.Label lblHeading;
        
        protected global::System.Web.UI.WebControls.SiteMapPath site;
        
        protected global::System.Web.UI.WebControls.Label lblLevelRight;
        
        protected global::System.Web.UI.WebControls.Label lbl_UserGroup;
        
        protected global::System.Web.UI.WebControls.Label lblGroupName;
        
        protected global::System.Web.UI.WebControls.TreeView tvLevel;
        
        protected global::System.Web.UI.WebControls.Label lblLoading;
        
        protected global::System.Web.UI.WebControls.Panel pnlLoading;
        
        protected global::System.Web.UI.WebControls.Panel pnlProgress;
        
        protected global::System.Web.UI.WebControls.HiddenField hdnProgress;
        
        protected global::AjaxControlToolkit.ModalPopupExtender popupProgress;
        
        protected global::System.Web.UI.UpdatePanel upLeave;
        
        protected global::System.Web.UI.WebControls.LinkButton btn_save;
        
        protected global::System.Web.UI.WebControls.LinkButton btn_cancel;

        /// <summary>
        /// Session EmpAutoID must be present and numeric, or int.Parse fails before any of the page
        /// is set up.
        /// </summary>
        protected override void Page_Load(object sender, System.EventArgs e) {
            base.Page_Load(sender, e);
            string lngct = global::System.Convert.ToString(this.Session["Session_ActiveLanguage"]);
            int LogedemployeeId = int.Parse(this.Session["EmpAutoID"].ToString());
            this.rm = new global::System.Resources.ResourceManager(lngct, global::System.Reflection.Assembly.Load("App_GlobalResources"));
            this.ci = global::System.Threading.Thread.CurrentThread.CurrentCulture;
            // The site map provider comes from the session, so the breadcrumb follows the map
            // configured for this user.
            this.site.SiteMapProvider = global::System.Convert.ToString(this.Session["SiteMapProvider"]);
            // Arabic uses mirrored tree line images so the connector lines match the right-to-left
            // layout.
            if ((lngct == "Resources.Resource_AR")) {
                this.tvLevel.LineImagesFolder = "../dist/img/TreeLineImage_RTL";
            }
            // Captions, the confirm script, the group name and the tree are built once; on
            // postbacks the tree and its checked states come back from view state and the posted
            // check boxes.
            if ((this.Page.IsPostBack == false)) {
                this.LoadStrings(this.ci);
                string str;
                str = "<script language=\'javascript\'>";
                // Hands the localized save prompt to the client function SetAlertMessages.
                str = (str + ("SetAlertMessages(\'" 
                            + (this.rm.GetString("Alert_Are_you_sure_to_Save", this.ci) + "\');")));
                str = (str + "</script>");
                this.Page.RegisterStartupScript("SetAlertMessages", str);
                // Without gid, the group name stays blank and gid stays 0, so the tree is built
                // against the rights of group 0.
                if ((this.Request.QueryString["gid"] != null)) {
                    this.gid = global::System.Convert.ToInt32(this.Request.QueryString["gid"]);
                    global::System.Data.DataSet ds = new global::System.Data.DataSet();
                    ds = this.objClass.getUserGroupNameById(this.gid);
                    // The group name is shown only when the lookup returns a row; otherwise the
                    // label keeps its markup text.
                    if (((ds != null) 
                                && ((ds.Tables.Count > 0) 
                                && (ds.Tables[0].Rows.Count > 0)))) {
                        this.lblGroupName.Text = global::System.Convert.ToString(ds.Tables[0].Rows[0]["groupName"]);
                    }
                    // Kept in ViewState because the gid field does not survive to the postback;
                    // InsertLevels reads ViewState to know which group to write.
                    this.Session["gid"] = this.gid;
                    this.ViewState["gid"] = this.gid;
                }
                this.getNodes();
                // Passes menu id 21, and only on the first load.
                this.objCommon.menu("Previlege", "21");
            }
        }

        private void LoadStrings(global::System.Globalization.CultureInfo ci) {
            this.lblHeading.Text = this.rm.GetString("Menu_Masters_UserGroups", ci);
            this.btn_save.Text = ("&nbsp;&nbsp;" + this.rm.GetString("btn_Save", ci));
            this.btn_cancel.Text = ("&nbsp;&nbsp;" + this.rm.GetString("btn_Back", ci));
            this.lbl_UserGroup.Text = (this.rm.GetString("UserGroups_UserGroupName", ci) + " :");
            this.lblLevelRight.Text = this.rm.GetString("LevelWiseRights", ci);
        }

        /// <summary>
        /// Builds the tree top-down: every row with parentid 0 becomes a root, getChildNodes
        /// attaches its descendants, and a node is checked when any saved rights row for the group
        /// has that LevelId. Example: level rows 1 (parent 0), 2 (parent 1) and 3 (parent 2), with
        /// saved LevelId rows 2 and 3, give a single root 1 with child 2 and grandchild 3, where 2
        /// and 3 start checked.
        /// </summary>
        public void getNodes() {
            try {
                global::userRightsEventData UserRightsEventData = new global::userRightsEventData();
                global::System.Data.DataSet dsLevelId = new global::System.Data.DataSet();
                // Rights rows for the current gid; each row's LevelId marks one level the group
                // may use.
                dsLevelId = UserRightsEventData.SelectLevelRights(this.gid);
                string levelIDS = "";
                // levelIDS is the first rights row's LevelId, or empty when there are no rows or
                // that value is null; here it is only passed on to getChildNodes.
                if (((dsLevelId != null) 
                            && ((dsLevelId.Tables.Count > 0) 
                            && ((dsLevelId.Tables[0].Rows.Count > 0) 
                            && (dsLevelId.Tables[0].Rows[0]["LevelId"] != global::System.DBNull.Value))))) {
                    levelIDS = global::System.Convert.ToString(dsLevelId.Tables[0].Rows[0]["LevelId"]);
                }
                string strLevelID = levelIDS;
                char[] sSeparator = new char[] {
                        ','};
                strLevelID.Split(sSeparator);
                global::GetReports objreport;
                objreport = new global::GetReports();
                global::System.Data.DataSet objds;
                objds = new global::System.Data.DataSet();
                // Every level comes back in one flat table with id, parentid and Name columns; the
                // tree shape is derived purely from parentid.
                objds = objreport.SelectLevelDetails();
                for (int i = 0; (i 
                            <= (objds.Tables[0].Rows.Count - 1)); i = (i + 1)) {
                    this.tvLevel.Style.Add("Padding-top", "0px");
                    global::System.Web.UI.WebControls.TreeNode parentNode = new global::System.Web.UI.WebControls.TreeNode();
                    // Rows with a non-zero parentid are skipped here and reached only through
                    // getChildNodes from their parent, so a level whose parent id matches no row
                    // never appears.
                    if ((global::System.Convert.ToInt32(objds.Tables[0].Rows[i]["parentid"]) == 0)) {
                        global::System.Web.UI.WebControls.DropDownList ddl = new global::System.Web.UI.WebControls.DropDownList();
                        ddl.DataTextField = global::System.Convert.ToString(objds.Tables[0].Rows[i]["Name"]);
                        ddl.DataBind();
                        // Text gets a leading non-breaking space, while Value keeps the bare id
                        // that the rights matching and InsertLevels rely on.
                        parentNode.Text = ("&nbsp;" + global::System.Convert.ToString(objds.Tables[0].Rows[i]["Name"]));
                        parentNode.Value = global::System.Convert.ToString(objds.Tables[0].Rows[i]["id"]);
                        this.getChildNodes(parentNode, global::System.Convert.ToInt32(objds.Tables[0].Rows[i]["id"]), levelIDS);
                        // Saved rights are matched by comparing strings, so the LevelId text must
                        // equal the id text exactly: 12 matches 12, but 012 does not.
                        foreach (global::System.Data.DataRow dr in dsLevelId.Tables[0].Rows) {
                            if ((dr["LevelId"].ToString() == parentNode.Value)) {
                                parentNode.Checked = true;
                            }
                        }
                        // Roots are added in the order SelectLevelDetails returns them.
                        this.tvLevel.Nodes.Add(parentNode);
                    }
                }
                objds.Dispose();
            }
            catch (global::System.Exception ex) {
                throw;
            }
        }

        /// <summary>
        /// Adds every level whose parentId equals menuNo under parent, checks each one found in the
        /// group's saved rights, and recurses into it. Both the rights and the full level list are
        /// fetched again on each call, so building a tree of n levels runs about 2n queries. Parent
        /// ids must form a tree; a chain that leads back to itself would recurse without end.
        /// </summary>
        public void getChildNodes(global::System.Web.UI.WebControls.TreeNode parent, int menuNo, string strLevelID) {
            global::System.Data.DataSet dsLevelId = new global::System.Data.DataSet();
            dsLevelId = this.objClass.SelectLevelRights(this.gid);
            string strLevelIDTemp = strLevelID;
            char[] sSeparator = new char[] {
                    ','};
            strLevelIDTemp.Split(sSeparator);
            global::GetReports objreport;
            objreport = new global::GetReports();
            global::System.Data.DataSet objds;
            objds = new global::System.Data.DataSet();
            objds = objreport.SelectLevelDetails();
            int j;
            j = 0;
            {
                int i;
                i = 0;
                // The first pass only tests whether menuNo has any child: j becomes 1 at the first
                // match and the loop stops, so a leaf skips the second pass.
                for (; (i 
                            <= (objds.Tables[0].Rows.Count - 1)); i = (i + 1)) {
                    if ((global::System.Convert.ToInt32(objds.Tables[0].Rows[i]["parentId"]) == menuNo)) {
                        j = (j + 1);
                        break;
                    }
                }
            }
            if ((j != 0)) {
                {
                    int i;
                    i = 0;
                    // Children are added in the order of the level rows, and each child is
                    // finished with its whole subtree before the next sibling is added.
                    for (; (i 
                                <= (objds.Tables[0].Rows.Count - 1)); i = (i + 1)) {
                        if ((global::System.Convert.ToInt32(objds.Tables[0].Rows[i]["parentId"]) == menuNo)) {
                            global::System.Web.UI.WebControls.TreeNode child = new global::System.Web.UI.WebControls.TreeNode();
                            child.Text = ("&nbsp;" + global::System.Convert.ToString(objds.Tables[0].Rows[i]["Name"]));
                            // Value holds the level id as text; matching compares it with the
                            // LevelId text, and saving parses it back to a number.
                            child.Value = global::System.Convert.ToString(objds.Tables[0].Rows[i]["Id"]);
                            foreach (global::System.Data.DataRow dr in dsLevelId.Tables[0].Rows) {
                                if ((dr["LevelId"].ToString() == child.Value)) {
                                    child.Checked = true;
                                }
                            }
                            parent.ChildNodes.Add(child);
                            this.getChildNodes(child, global::System.Convert.ToInt32(objds.Tables[0].Rows[i]["id"]), strLevelID);
                        }
                    }
                }
            }
            objds.Dispose();
        }

        /// <summary>
        /// Replaces Session OrgLevels with the result of getOrgLevelUpdated for the session's
        /// LevelRights and UserGroupName values; when the session has no group name, an empty
        /// DataSet is stored instead.
        /// </summary>
        private void LoadOrgnaisationLevel() {
            global::cls_master_levels clslevels = new global::cls_master_levels();
            global::System.Data.DataSet orglevels = new global::System.Data.DataSet();
            if ((this.Session["UserGroupName"] != null)) {
                orglevels = clslevels.getOrgLevelUpdated(0, global::System.Convert.ToString(this.Session["LevelRights"]), 0, global::System.Convert.ToString(this.Session["UserGroupName"]));
            }
            this.Session["OrgLevels"] = orglevels;
        }

        /// <summary>
        /// Writes the tree's checked nodes as the group's complete level list: one row per checked
        /// node, holding the group id from ViewState, the node value as LevelId and the logged-in
        /// employee id.
        /// </summary>
        private void InsertLevels() {
            global::System.Web.UI.WebControls.TreeNodeCollection checkednodes = this.tvLevel.CheckedNodes;
            global::System.Web.UI.WebControls.TreeNode[] orderedtrc;
            orderedtrc = new global::System.Web.UI.WebControls.TreeNode[checkednodes.Count];
            // Copied to an array so the rows are built from a fixed snapshot of the checked nodes.
            checkednodes.CopyTo(orderedtrc, 0);
            global::System.Data.DataTable _dt = new global::System.Data.DataTable("Ta_Tbl_LevelRights");
            global::System.Data.DataColumn test1 = new global::System.Data.DataColumn("GroupId", global::System.Type.GetType("System.Int32"));
            global::System.Data.DataColumn test2 = new global::System.Data.DataColumn("LevelId", global::System.Type.GetType("System.String"));
            global::System.Data.DataColumn test3 = new global::System.Data.DataColumn("emp_id", global::System.Type.GetType("System.String"));
            _dt.Columns.Add(test1);
            _dt.Columns.Add(test2);
            _dt.Columns.Add(test3);
            for (int lLoop = 0; (lLoop 
                        <= (orderedtrc.Length - 1)); lLoop = (lLoop + 1)) {
                // BeginEdit and EndEdit wrap the three assignments; the row joins the table only
                // after EndEdit.
                global::System.Data.DataRow _row = _dt.NewRow();
                _row.BeginEdit();
                _row["GroupId"] = global::System.Convert.ToInt32(this.ViewState["gid"]);
                // The node value is parsed as an integer, so every tree value must be a numeric
                // level id; the column itself is typed as string and holds the converted text.
                _row["LevelId"] = global::System.Convert.ToInt32(orderedtrc[lLoop].Value);
                _row["emp_id"] = global::System.Convert.ToString(this.Session["EmpAutoID"]);
                _row.EndEdit();
                _dt.Rows.Add(_row);
            }
            // Existing rows for the group are deleted before the insert, so saving replaces the
            // set rather than adding to it; with nothing checked, the group ends up with no
            // levels.
            this.objClass.DeleteLevelWiseRights(global::System.Convert.ToInt32(this.ViewState["gid"]));
            this.objClass.InsertInto_TATblLevelRights(_dt);
        }

        /// <summary>
        /// Walks from tnode up to the root, checking each node on the way unless its value appears
        /// in sb. Example: in the tree 1 &gt; 2 &gt; 3, calling it with node 2 checks 2 and then 1.
        /// </summary>
        private void selectparentnode(global::System.Web.UI.WebControls.TreeNode tnode) {
            if ((tnode != null)) {
                string getendrecords = this.sb.ToString();
                char[] sSeparator = new char[] {
                        ','};
                // A node counts as listed only on an exact text match with one of the
                // comma-separated entries.
                string[] FoundMatches = getendrecords.Split(sSeparator);
                int getcount = 0;
                foreach (string s in FoundMatches) {
                    if ((s == tnode.Value)) {
                        getcount = 1;
                    }
                }
                if ((getcount == 0)) {
                    tnode.Checked = true;
                }
                if ((tnode.Parent != null)) {
                    this.selectparentnode(tnode.Parent);
                }
            }
        }

        /// <summary>
        /// Makes every ancestor of a checked node checked too, so a saved child always comes with
        /// its parents. The checked set is copied first so that nodes checked during the loop are
        /// not walked again. Example: with only node 3 checked in 1 &gt; 2 &gt; 3, nodes 1, 2 and 3
        /// end up checked.
        /// </summary>
        private void SelectParentNodes() {
            global::System.Web.UI.WebControls.TreeNodeCollection checkednodes = this.tvLevel.CheckedNodes;
            global::System.Web.UI.WebControls.TreeNode[] orderedtrc = new global::System.Web.UI.WebControls.TreeNode[checkednodes.Count];
            checkednodes.CopyTo(orderedtrc, 0);
            foreach (global::System.Web.UI.WebControls.TreeNode trnode in orderedtrc) {
                string getrecords = this.sb.ToString();
                char[] sSeparator = new char[] {
                        ','};
                string[] FoundMatches = getrecords.Split(sSeparator);
                int getcount = 0;
                foreach (string s in FoundMatches) {
                    if ((s == trnode.Value)) {
                        getcount = 1;
                    }
                }
                if ((getcount == 0)) {
                    trnode.Checked = true;
                }
                // Starts from the parent; selectparentnode returns at once for a root, whose
                // parent is null.
                if ((trnode != null)) {
                    this.selectparentnode(trnode.Parent);
                }
            }
        }

        private void getSelectedChildNodes(global::System.Web.UI.WebControls.TreeNode[] orderedtrc, int vLoop, global::System.Web.UI.WebControls.TreeNode trnode) {
            foreach (global::System.Web.UI.WebControls.TreeNode node in trnode.ChildNodes) {
                if (node.Checked) {
                    orderedtrc[vLoop] = node;
                    vLoop = (vLoop + 1);
                    this.getSelectedChildNodes(orderedtrc, vLoop, node);
                }
            }
        }
        
        /// <summary>
        /// Checks each root node whose value appears in the comma-separated LevelId of the group's
        /// first rights row; for LevelId 1,4, roots 1 and 4 are checked and deeper nodes are left
        /// as they are.
        /// </summary>
        private void CheckBoxParent() {
            global::userRightsEventData UserRightsEventData = new global::userRightsEventData();
            global::System.Data.DataSet dsLevelId = new global::System.Data.DataSet();
            dsLevelId = UserRightsEventData.SelectLevelRights(this.gid);
            if (((dsLevelId != null) 
                        && ((dsLevelId.Tables.Count > 0) 
                        && ((dsLevelId.Tables[0].Rows.Count > 0) 
                        && (dsLevelId.Tables[0].Rows[0]["LevelId"] != global::System.DBNull.Value))))) {
                string levelIDS = global::System.Convert.ToString(dsLevelId.Tables[0].Rows[0]["LevelId"]);
                global::System.Web.UI.WebControls.TreeNodeCollection allnodes = this.tvLevel.Nodes;
                global::System.Web.UI.WebControls.TreeNode[] orderedtrc;
                orderedtrc = new global::System.Web.UI.WebControls.TreeNode[allnodes.Count];
                allnodes.CopyTo(orderedtrc, 0);
                foreach (global::System.Web.UI.WebControls.TreeNode trnode in orderedtrc) {
                    string getrecords = levelIDS;
                    char[] sSeparator = new char[] {
                            ','};
                    // Splitting 1,4 gives the entries 1 and 4; each is compared as text with the
                    // node value.
                    string[] FoundMatches = getrecords.Split(sSeparator);
                    foreach (string s in FoundMatches) {
                        if ((s == trnode.Value)) {
                            trnode.Checked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks tnode when its value is one of the comma-separated ids in LevelIDs; a null node
        /// is ignored and its parent is not changed.
        /// </summary>
        private void CheckBoxNodes(global::System.Web.UI.WebControls.TreeNode tnode, string LevelIDs) {
            if ((tnode != null)) {
                string getendrecords = LevelIDs;
                char[] sSeparator = new char[] {
                        ','};
                string[] FoundMatches = getendrecords.Split(sSeparator);
                foreach (string s in FoundMatches) {
                    if ((s == tnode.Value)) {
                        tnode.Checked = true;
                    }
                }
                global::System.Web.UI.WebControls.TreeNode parent = tnode.Parent;
            }
        }

        protected void TreeView1_TreeNodeCheckChanged(object sender, global::System.Web.UI.WebControls.TreeNodeEventArgs e) {
            this.Response.Write("test");
        }
        
        /// <summary>
        /// Order matters: ancestors are checked first so that InsertLevels saves them, and the
        /// session levels are refreshed only after the new rows are written.
        /// </summary>
        protected void but_Click(object sender, System.EventArgs e) {
            this.SelectParentNodes();
            this.InsertLevels();
            this.LoadOrgnaisationLevel();
            string str;
            str = "<script language=\'javascript\'>";
            // The alert text goes inside a single-quoted script string; location.replace then
            // opens the group list, so the back button does not return to this form.
            str = (str + ("alert(\'" + (this.rm.GetString("Alert_LevelwiseRightssavedsuccessfully", this.ci) + "\');")));
            str = (str + "location.replace(\'TA_UI_Master_groupView.aspx\');");
            str = (str + "</script>");
            // Registered through ScriptManager so the script also runs when the click arrives as a
            // partial postback from the update panel.
            global::System.Web.UI.ScriptManager.RegisterStartupScript(this, base.GetType(), "Alert", str, false);
        }
        
        /// <summary>
        /// Leaves without saving, so any check changes in the tree are discarded.
        /// </summary>
        protected void btn_cancel_Click(object sender, System.EventArgs e) {
            this.Response.Redirect("TA_UI_Master_groupView.aspx");
        }
        
        /// <summary>
        /// Typed view of the request's profile; the cast assumes the default profile type.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Typed access to the application object defined by this site's Global.asax.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
}
