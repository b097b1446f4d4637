/*
 * Shows a pop-up list of employees who may take compensation off under the organisation level
 * chosen in the session, with the first row preselected. butGo_Click copies
 * Session["parentLevelId"] into Session["currentSession"] and then calls shiftDataBind.
 * shiftDataBind queries the employees for that level, keeps the rows whose CompOff_Eligible is
 * true and binds them to grv_Shift. It reports back through the checkLevel and
 * gcheckParentLevelExist fields, which the click handler reads right after the call to choose its
 * alert. Page_Load must find Session_ActiveLanguage to build the resource manager the other
 * handlers use; without it the window reloads its opener and closes.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.SessionState;
    
    
    public class Transactions_PopUp_CompensationEntry : Base.BasePage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Data access object whose SelectEmployee call supplies the rows for shiftDataBind.
        /// </summary>
        private ShiftAllocationEvendata obj = new ShiftAllocationEvendata();

        /// <summary>
        /// Holds the last query result; only its first table is read.
        /// </summary>
        private System.Data.DataSet ds = new System.Data.DataSet();

        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected UserControls_TA_uc_OrganizationLevels ucOrganizationLevel;

        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderAbsentees;

        protected global::System.Web.UI.WebControls.Label lbl_Error;

        protected global::System.Web.UI.WebControls.Button butGo;

        protected global::System.Web.UI.WebControls.GridView grv_Shift;

        protected global::System.Web.UI.WebControls.Button btn_done1;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnEmployeeCodeId;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnTxtField;

        protected global::System.Web.UI.HtmlControls.HtmlForm aspnetForm;

        /// <summary>
        /// Created only in Page_Load when a language is in the session; every later use of rm
        /// relies on that.
        /// </summary>
        private System.Resources.ResourceManager rm;

        private System.Globalization.CultureInfo ci;

        /// <summary>
        /// Read from Session["currentSession"] in shiftDataBind. 0 means no level was selected, and
        /// a missing session value also converts to 0.
        /// </summary>
        private int LevelID;

        /// <summary>
        /// Set true by shiftDataBind when no level is selected, so butGo_Click stops without a
        /// second alert. Each request gets a new page instance, so the field starts false.
        /// </summary>
        private bool checkLevel;

        /// <summary>
        /// True only when the filtered employee table has at least one row.
        /// </summary>
        private bool gcheckParentLevelExist;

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
            if ((this.IsPostBack == false)) {
                this.btn_done1.Visible = false;
                // The Txt query value is kept in a hidden field so it survives postbacks; a
                // request without Txt throws on ToString.
                this.hdnTxtField.Value = this.Request.QueryString["Txt"].ToString();
            }
            string script;
            // A missing language is treated as an expired session. The script returns focus to the
            // opener, reloads it and closes this window.
            if ((this.Session["Session_ActiveLanguage"] == null)) {
                script = "<script language=\"javascript\">";
                script = (script + "opener.focus();");
                script = (script + "opener.location.href = opener.location;");
                script = (script + "self.close();");
                script = (script + "</script>");
                this.Response.Write(script);
            }
            else {
                string strCultureInfo = System.Convert.ToString(this.Session["Session_ActiveLanguage"]);
                // The session value is the resource base name, looked up in the
                // App_GlobalResources assembly.
                this.rm = new System.Resources.ResourceManager(strCultureInfo, System.Reflection.Assembly.Load("App_GlobalResources"));
                this.ci = System.Threading.Thread.CurrentThread.CurrentCulture;
                this.aspnetForm.Attributes.CssStyle.Add("Direction", this.rm.GetString("Direction", ci));
                this.LoadStrings(ci);
                string scriptkey = "";
                scriptkey = (scriptkey + "<script language=\'javascript\'>");
                // Passes seven alert texts, in this order, to the client function
                // SetAlertMessages_DeleteRestore. The last two are looked up without ci, so they
                // follow the thread's current UI culture.
                scriptkey = (scriptkey 
                            + ("SetAlertMessages_DeleteRestore(\'" 
                            + (this.rm.GetString("Alert_ConfirmDelete", ci) 
                            + ("\',\'" 
                            + (this.rm.GetString("Alert_SelectItemsToDelete", ci) 
                            + ("\',\'" 
                            + (this.rm.GetString("Alert_ConfirmDeletePermanent", ci) 
                            + ("\',\'" 
                            + (this.rm.GetString("Alert_Areyousuretorestore", ci) 
                            + ("\',\'" 
                            + (this.rm.GetString("Alert_SelectItemsToRestore", ci) 
                            + ("\',\'" 
                            + (this.rm.GetString("Alert_SelectItemToForwarded") 
                            + ("\',\'" 
                            + (this.rm.GetString("Alert_SelectItemToApproved") + "\');")))))))))))))));
                scriptkey = (scriptkey + "</script>");
                this.RegisterStartupScript("SetAlertMessages", scriptkey);
            }
        }
        
        public void shiftDataBind() {
            this.LevelID = System.Convert.ToInt32(this.Session["currentSession"]);
            string strpagename;
            // No level selected: the grid is emptied, an alert asks for all organisation levels,
            // and the done button is hidden.
            if ((this.LevelID == 0)) {
                // No data source is set in this request, so binding with an empty DataSourceID
                // renders an empty grid.
                this.grv_Shift.DataSourceID = "";
                this.grv_Shift.DataBind();
                strpagename = "<script language=\'javascript\'>";
                strpagename = (strpagename + ("alert(\'" 
                                + (this.rm.GetString("Alert_Selectallorganizationlevels", ci) + "\');")));
                strpagename = (strpagename + "</script>");
                this.RegisterStartupScript("Display Message", strpagename);
                this.checkLevel = true;
                this.btn_done1.Visible = false;
            }
            else {
                Rpt_Common objReportCommon = new Rpt_Common();
                string nodes = "";
                // getNodes turns the level ID and the session's level rights into the node string
                // that the employee query filters on.
                nodes = objReportCommon.getNodes(this.LevelID, System.Convert.ToString(this.Session["LevelRights"]));
                this.ds = this.obj.SelectEmployee(System.Convert.ToInt32(this.Session["EmpAutoID"]), nodes, System.Convert.ToString(this.Session["UserGroupName"]), System.Convert.ToString(this.Session["GradeLevel"]), System.Convert.ToInt32(this.Session["currentSession"]));
                System.Data.DataTable dt = new System.Data.DataTable();
                // The filter works on the default view, and ToTable copies only the matching rows;
                // for example, 12 employees with 4 eligible give a 4-row table.
                this.ds.Tables[0].DefaultView.RowFilter = "CompOff_Eligible=True";
                dt = this.ds.Tables[0].DefaultView.ToTable();
                if ((dt.Rows.Count > 0)) {
                    this.grv_Shift.DataSource = dt;
                    this.grv_Shift.DataBind();
                    this.grv_Shift.Visible = true;
                    this.gcheckParentLevelExist = true;
                    this.btn_done1.Visible = true;
                }
                else {
                    // With no eligible rows the grid is not rebound here; butGo_Click hides it.
                    this.gcheckParentLevelExist = false;
                }
                this.lbl_Error.Text = "";
            }
        }
        
        /// <summary>
        /// Ticks each row whose lbl_EmpId text appears in the comma-separated
        /// Session["EmployeeIds"] and removes it from that list. Replace removes the text but not
        /// its comma, so "3,7,9" with 7 matched becomes "3,,9". The list is split once before the
        /// loop, so later rows still compare against the original entries. A null session value
        /// throws on Split.
        /// </summary>
        public void CheckEmployeeId_CheckBox() {
            string UserID = "";
            UserID = ((string)(this.Session["EmployeeIds"]));
            char[] delimiterChars = {
                    ','};
            string[] EmpCodeId = UserID.Split(delimiterChars);
            foreach (System.Web.UI.WebControls.GridViewRow i in this.grv_Shift.Rows) {
                string EmpCode = ((System.Web.UI.WebControls.Label)(i.FindControl("lbl_EmpId"))).Text.ToString();
                foreach (string EmCode in EmpCodeId) {
                    if ((EmCode == EmpCode)) {
                        // Only rows holding an HtmlInputCheckBox named deletethis are ticked;
                        // other rows are left as they are.
                        System.Web.UI.HtmlControls.HtmlInputCheckBox chk = ((System.Web.UI.HtmlControls.HtmlInputCheckBox)(i.FindControl("deletethis")));
                        if ((chk != null)) {
                            chk.Checked = true;
                            UserID = UserID.Replace(EmpCode, "");
                            this.Session["EmployeeIds"] = UserID;
                        }
                    }
                }
            }
        }
        
        protected void butGo_Click(object sender, System.EventArgs e) {
            // Clearing the selection list and copying parentLevelId into currentSession must come
            // before shiftDataBind, which reads currentSession.
            this.Session["EmployeeIds"] = "";
            this.Session["currentSession"] = this.Session["parentLevelId"];
            this.shiftDataBind();
            // shiftDataBind has already shown its own alert for a missing level.
            if ((this.checkLevel == true)) {
                return;
            }
            if ((this.gcheckParentLevelExist == true)) {
                this.grv_Shift.Visible = true;
                this.btn_done1.Visible = true;
            }
            else {
                this.btn_done1.Visible = false;
                // No eligible employees: the grid and done button are hidden and an alert says
                // there is no record.
                string strpagename = "<script language=\'javascript\'>";
                strpagename = (strpagename + ("alert(\'" 
                                + (this.rm.GetString("Alert_Thereisnorecord", ci) + "\');")));
                strpagename = (strpagename + "</script>");
                this.RegisterStartupScript("Display Message", strpagename);
                this.grv_Shift.Visible = false;
            }
        }
        
        protected void grv_Shift_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e) {
            // Only the first data row of each bound page matches, since the header row's index is
            // -1. Its radio button is checked and its value stored in hdnEmployeeCodeId, so paging
            // overwrites the hidden value with the first row of the new page.
            if ((e.Row.RowIndex == 0)) {
                System.Web.UI.HtmlControls.HtmlInputRadioButton rd = new System.Web.UI.HtmlControls.HtmlInputRadioButton();
                // The row must contain rdbID; the new instance created above is replaced at once.
                rd = ((System.Web.UI.HtmlControls.HtmlInputRadioButton)(e.Row.FindControl("rdbID")));
                rd.Checked = true;
                this.hdnEmployeeCodeId.Value = rd.Value;
            }
        }
        
        protected void grv_Shift_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e) {
            this.grv_Shift.PageIndex = e.NewPageIndex;
            // Paging runs the query again instead of reusing a cached table.
            this.shiftDataBind();
        }
        
        private void LoadStrings(System.Globalization.CultureInfo ci) {
            this.butGo.Text = this.rm.GetString("btn_Go", ci);
            this.btn_done1.Text = this.rm.GetString("btn_Ok", ci);
            // Columns 1 and 2 are addressed by position, so the grid markup must keep the ID and
            // name columns in those places.
            this.grv_Shift.Columns[1].HeaderText = this.rm.GetString("email_EmployeeId", ci);
            this.grv_Shift.Columns[2].HeaderText = this.rm.GetString("email_EmployeeName", ci);
        }
    }
}
