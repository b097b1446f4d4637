namespace ASP {
    #line 1 "C:/inetpub/wwwroot/Setup/TA/UI/Master_PunchTypes_Add.aspx.cs"
    using AjaxControlToolkit;
    
    #line default
    #line hidden
    using BusinessAccessLayer;
    
    #line default
    #line hidden
    using DevExpress.Web;
    
    #line default
    #line hidden
    using System;
    
    #line default
    #line hidden
    
    #line default
    #line hidden
    
    #line default
    #line hidden
    
    #line default
    #line hidden
    using System.Data;
    
    #line default
    #line hidden
    
    #line default
    #line hidden
    using System.Globalization;
    
    #line default
    #line hidden
    
    #line default
    #line hidden
    using System.Reflection;
    
    #line default
    #line hidden
    using System.Resources;
    
    #line default
    #line hidden
    using System.Web;
    
    #line default
    #line hidden
    using System.Web.Security;
    
    #line default
    #line hidden
    using System.Web.SessionState;
    
    #line default
    #line hidden
    using System.Web.UI;
    
    #line default
    #line hidden
    using System.Web.UI.HtmlControls;
    
    #line default
    #line hidden
    using System.Web.UI.WebControls;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Compilation.PageCodeDomTreeGenerator", "2.0.0.0")]
    public class Master_TA_UI_Master_PunchTypes_Add : Base.BasePage, System.Web.SessionState.IRequiresSessionState {
        
        #line 8 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.Label lbl_Header;
        
        #line default
        #line hidden
        
        #line 11 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.SiteMapPath site;
        
        #line default
        #line hidden
        
        #line 14 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.Label lblLoading;
        
        #line default
        #line hidden
        
        #line 15 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.Panel pnlLoading;
        
        #line default
        #line hidden
        
        #line 16 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.Panel pnlProgress;
        
        #line default
        #line hidden
        
        #line 17 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.HiddenField hdnProgress;
        
        #line default
        #line hidden
        
        #line 18 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::AjaxControlToolkit.ModalPopupExtender popupProgress;
        
        #line default
        #line hidden
        
        #line 19 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.UpdatePanel upLeave;
        
        #line default
        #line hidden
        
        #line 23 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.Label lbl_man;
        
        #line default
        #line hidden
        
        #line 24 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.Label lbl_TerminalId;
        
        #line default
        #line hidden
        
        #line 25 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.DropDownList ddl_TerminalId;
        
        #line default
        #line hidden
        
        #line 26 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        
        #line default
        #line hidden
        
        #line 30 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.Label lbl_PunchTypes;
        
        #line default
        #line hidden
        
        #line 31 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.DropDownList ddl_PunchTypes;
        
        #line default
        #line hidden
        
        #line 32 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        
        #line default
        #line hidden
        
        #line 36 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.Label lbl_Value;
        
        #line default
        #line hidden
        
        #line 37 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.TextBox txt_Value;
        
        #line default
        #line hidden
        
        #line 38 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        
        #line default
        #line hidden
        
        #line 44 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
        
        #line default
        #line hidden
        
        #line 48 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.ValidationSummary Val_Leave;
        
        #line default
        #line hidden
        
        #line 49 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.LinkButton btn_add;
        
        #line default
        #line hidden
        
        #line 50 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.LinkButton btn_Cancel;
        
        #line default
        #line hidden
        
        #line 51 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.Label lblImportNote;
        
        #line default
        #line hidden
        
        #line 52 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.Label lblnotes1;
        
        #line default
        #line hidden
        
        #line 53 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.Label lblnotes2;
        
        #line default
        #line hidden
        
        #line 54 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.Label Label1;
        
        #line default
        #line hidden
        
        #line 55 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.Label Label3;
        
        #line default
        #line hidden
        
        #line 56 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.Label Label2;
        
        #line default
        #line hidden
        
        #line 57 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.Label Label4;
        
        #line default
        #line hidden
        
        #line 58 "C:\inetpub\wwwroot\Setup\TA\UI\Master_PunchTypes_Add.aspx"
        protected global::System.Web.UI.WebControls.Label lblnotes3;
        
        #line default
        #line hidden
        
        private string strSetAlert;
        
        private System.Resources.ResourceManager rm;
        
        private global::System.Globalization.CultureInfo ci;
        
        private int EmployeeID;
        
        protected new global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        protected override void Page_Load(object sender, System.EventArgs e) {
            base.Page_Load(sender, e);
            string strFi = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new System.Resources.ResourceManager(strFi, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
            if ((Page.IsPostBack == false)) {
                UserRights();
                LoadStrings(ci);
                ddl_TerminalId.Focus();
                FillTerminalsDropdown();
                btn_add.OnClientClick = (("if(Page_ClientValidate()) return confirm(\'" 
                            + (rm.GetString("Alert_ConfirmSave", ci) + "\');return false;")));
                strSetAlert += "<script language=\'javascript\'>";
                strSetAlert = (strSetAlert + ("MaxLengthh(\'" 
                                + (rm.GetString("Alert_MaximumLengthis", ci) + "\');")));
                strSetAlert += "</script>";
                Page.RegisterStartupScript("MaxLengthh", strSetAlert);
                objCommon.menu("Device", "68");
            }
            EmployeeID = Convert.ToInt32(Session["EmpAutoID"]);
            System.GC.Collect();
            btn_add.Focus();
        }
        
        protected void btn_add_Click(object sender, System.EventArgs e) {
            popupProgress.Show();
            int value = objPunchTypesEventData.Update_PunchTypeDetails('I', System.Convert.ToInt32(0), int.Parse(ddl_TerminalId.SelectedValue), ddl_PunchTypes.SelectedValue, txt_Value.Text.Trim().Replace("'", "''"), EmployeeID);
            if ((value == 0))
            {
                string scriptstring = "";
                scriptstring += "<script language=\'javascript\'>";
                scriptstring = (scriptstring + ("alert(\'" 
                                + (rm.GetString("Alert_PunchTypesavedsuccessfully", ci) + "\');")));
                scriptstring += "location.replace(\'TA_UI_Master_PunchTypes_List.aspx\');";
                scriptstring += "</script>";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", scriptstring, false);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("PunchTypes_Duplicates", ci) + "');", true);
            }
            popupProgress.Hide();
        }
        
        protected void btn_Cancel_Click(object sender, System.EventArgs e) {
            Response.Redirect("TA_UI_Master_PunchTypes_List.aspx");
        }
        
        private void LoadStrings(System.Globalization.CultureInfo ci) {
            lbl_man.Text = rm.GetString("IndicatesMandatoryFields", ci);
            lbl_Header.Text = rm.GetString("PunchTypes_PunchTypesHeader", ci);
            lbl_TerminalId.Text = rm.GetString("TerminalMaster_Terminal_Id", ci);
            lbl_PunchTypes.Text = rm.GetString("PunchTypes_PunchTypes", ci);
            lbl_Value.Text = rm.GetString("PunchTypes_Value", ci);
            btn_add.Text = ("&nbsp;&nbsp;" + rm.GetString("btn_Save", ci));
            btn_Cancel.Text = ("&nbsp;&nbsp;" + rm.GetString("btn_Back", ci));
            RequiredFieldValidator3.ErrorMessage = rm.GetString("Validator_Terminal_Punch", ci);
            RequiredFieldValidator1.ErrorMessage = rm.GetString("ReqField_PunchType", ci);
            RequiredFieldValidator2.ErrorMessage = rm.GetString("ReqField_PunchTypeValue", ci);
            ddl_PunchTypes.Items[0].Text = rm.GetString("Select", ci);
            ddl_PunchTypes.Items[1].Text = rm.GetString("PunchType_In", ci);
            ddl_PunchTypes.Items[2].Text = rm.GetString("PunchType_Out", ci);
            ddl_PunchTypes.Items[3].Text = rm.GetString("PunchType_ShiftIn", ci);
            ddl_PunchTypes.Items[4].Text = rm.GetString("PunchType_ShiftOut", ci);
            ddl_PunchTypes.Items[5].Text = rm.GetString("PunchType_BreakIn", ci);
            ddl_PunchTypes.Items[6].Text = rm.GetString("PunchType_BreakOut", ci);
            ddl_PunchTypes.Items[7].Text = rm.GetString("PunchType_LunchIn", ci);
            ddl_PunchTypes.Items[8].Text = rm.GetString("PunchType_LunchOut", ci);
            ddl_PunchTypes.Items[9].Text = rm.GetString("PunchType_InDuty", ci);
            ddl_PunchTypes.Items[10].Text = rm.GetString("PunchType_OutDuty", ci);
            ddl_PunchTypes.Items[11].Text = rm.GetString("PunchType_OfficialIn", ci);
            ddl_PunchTypes.Items[12].Text = rm.GetString("PunchType_OfficialOut", ci);
            ddl_TerminalId.Items[0].Text = rm.GetString("Select", ci);
            lblImportNote.Text = rm.GetString("Field_ImportantNote", ci);
        }
        
        private PunchTypesEventdata objPunchTypesEventData = new PunchTypesEventdata();
        
        private TerminalEventData objTerminal = new TerminalEventData();
        
        private cls_Common objCommon = new cls_Common();
        
        private Cls_CheckUser objCheckUser = new Cls_CheckUser();
        
        private System.Data.DataSet ds_Checkuser = new System.Data.DataSet();
        
        private void UserRights() {
            ds_Checkuser = objCheckUser.checkRights(68, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
            if ((ds_Checkuser.Tables[0].Rows.Count == 0)) {
                Response.Redirect("MasterLandingPage.aspx");
            }
        }
        
        public void FillTerminalsDropdown() {
            DataSet dsTerminalValue = new DataSet();
            dsTerminalValue = objTerminal.SelectTerminalDetails(string.Empty);
            if ((dsTerminalValue.Tables[0].Rows.Count > 0)) {
                ddl_TerminalId.DataSource = dsTerminalValue;
                ddl_TerminalId.DataTextField = "Terminal_ReaderID";
                ddl_TerminalId.DataValueField = "Terminal_Id";
                ddl_TerminalId.DataBind();
            }
            dsTerminalValue.Dispose();
            foreach (ListItem li in ddl_TerminalId.Items) {
                li.Attributes.Add("title", li.Text);
            }
        }
    }
}


#pragma warning restore 1591
