namespace ASP {
    #line 1 "C:/inetpub/wwwroot/Setup/Masters/UI/Master_CategoryConfiguration.aspx.cs"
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
    using System.Configuration;
    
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
    public class Masters_TA_UI_Master_PenaltyConfiguration : Base.BasePage, System.Web.SessionState.IRequiresSessionState {
        
        #line 118 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lbl_Header;
        
        #line default
        #line hidden
        
        #line 120 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.SiteMapPath site;
        
        #line default
        #line hidden
        
        #line 123 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lblCompany;
        
        #line default
        #line hidden
        
        #line 125 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.HiddenField hdfCompanyId;
        
        #line default
        #line hidden
        
        #line 127 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.DropDownList ddlCompany;
        
        #line default
        #line hidden
        
        #line 130 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lblLateConfig;
        
        #line default
        #line hidden
        
        #line 131 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lblStartTime;
        
        #line default
        #line hidden
        
        #line 132 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lblEndTime;
        
        #line default
        #line hidden
        
        #line 133 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lblfirstlate;
        
        #line default
        #line hidden
        
        #line 134 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lblsecondlate;
        
        #line default
        #line hidden
        
        #line 135 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lblThirdlate;
        
        #line default
        #line hidden
        
        #line 136 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lblFourthlate;
        
        #line default
        #line hidden
        
        #line 137 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox txtfirstLateStart;
        
        #line default
        #line hidden
        
        #line 138 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox txtfirstLateEnd;
        
        #line default
        #line hidden
        
        #line 139 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtLateInValue11;
        
        #line default
        #line hidden
        
        #line 140 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtLateInValue12;
        
        #line default
        #line hidden
        
        #line 141 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtLateInValue13;
        
        #line default
        #line hidden
        
        #line 142 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtLateInValue14;
        
        #line default
        #line hidden
        
        #line 144 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox txtsecondLateStart;
        
        #line default
        #line hidden
        
        #line 145 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox txtsecondLateEnd;
        
        #line default
        #line hidden
        
        #line 146 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtLateInValue21;
        
        #line default
        #line hidden
        
        #line 147 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtLateInValue22;
        
        #line default
        #line hidden
        
        #line 148 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtLateInValue23;
        
        #line default
        #line hidden
        
        #line 149 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtLateInValue24;
        
        #line default
        #line hidden
        
        #line 151 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox txtThirdLateStart;
        
        #line default
        #line hidden
        
        #line 152 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox txtThirdLateEnd;
        
        #line default
        #line hidden
        
        #line 153 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtLateInValue31;
        
        #line default
        #line hidden
        
        #line 154 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtLateInValue32;
        
        #line default
        #line hidden
        
        #line 155 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtLateInValue33;
        
        #line default
        #line hidden
        
        #line 156 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtLateInValue34;
        
        #line default
        #line hidden
        
        #line 159 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lblHeader2;
        
        #line default
        #line hidden
        
        #line 161 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lblNonStartTime;
        
        #line default
        #line hidden
        
        #line 162 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lblNonEndTime;
        
        #line default
        #line hidden
        
        #line 163 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lblfirstNonlate;
        
        #line default
        #line hidden
        
        #line 164 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lblSecondNonlate;
        
        #line default
        #line hidden
        
        #line 165 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lblThirdNonlate;
        
        #line default
        #line hidden
        
        #line 166 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lblfourthNonlate;
        
        #line default
        #line hidden
        
        #line 167 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox txtnonfirstLateStart;
        
        #line default
        #line hidden
        
        #line 168 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox txtnonfirstLateEnd;
        
        #line default
        #line hidden
        
        #line 169 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtnonLateInValue11;
        
        #line default
        #line hidden
        
        #line 170 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtnonLateInValue12;
        
        #line default
        #line hidden
        
        #line 171 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtnonLateInValue13;
        
        #line default
        #line hidden
        
        #line 172 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtnonLateInValue14;
        
        #line default
        #line hidden
        
        #line 173 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox txtnonsecondLateStart;
        
        #line default
        #line hidden
        
        #line 174 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox txtnonsecondLateEnd;
        
        #line default
        #line hidden
        
        #line 175 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtnonLateInValue21;
        
        #line default
        #line hidden
        
        #line 176 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtnonLateInValue22;
        
        #line default
        #line hidden
        
        #line 177 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtnonLateInValue23;
        
        #line default
        #line hidden
        
        #line 178 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtnonLateInValue24;
        
        #line default
        #line hidden
        
        #line 180 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox txtnonthirdLateStart;
        
        #line default
        #line hidden
        
        #line 181 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox txtnonthirdLateEnd;
        
        #line default
        #line hidden
        
        #line 182 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtnonLateInValue31;
        
        #line default
        #line hidden
        
        #line 183 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtnonLateInValue32;
        
        #line default
        #line hidden
        
        #line 184 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtnonLateInValue33;
        
        #line default
        #line hidden
        
        #line 185 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtnonLateInValue34;
        
        #line default
        #line hidden
        
        #line 188 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lblHeader3;
        
        #line default
        #line hidden
        
        #line 190 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lblStartEarlyExit;
        
        #line default
        #line hidden
        
        #line 191 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lblEndEarlyExit;
        
        #line default
        #line hidden
        
        #line 192 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lblFirstEarly;
        
        #line default
        #line hidden
        
        #line 193 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lblSecondEarly;
        
        #line default
        #line hidden
        
        #line 194 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lblThirdEarly;
        
        #line default
        #line hidden
        
        #line 195 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.Label lblFourthEarly;
        
        #line default
        #line hidden
        
        #line 196 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtearlyStart;
        
        #line default
        #line hidden
        
        #line 197 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox TxtearlyEnd;
        
        #line default
        #line hidden
        
        #line 198 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox Txtearly11;
        
        #line default
        #line hidden
        
        #line 199 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox Txtearly12;
        
        #line default
        #line hidden
        
        #line 200 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox Txtearly13;
        
        #line default
        #line hidden
        
        #line 201 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.TextBox Txtearly14;
        
        #line default
        #line hidden
        
        #line 203 "C:\inetpub\wwwroot\Setup\Masters\UI\Master_CategoryConfiguration.aspx"
        protected global::System.Web.UI.WebControls.LinkButton btn_Save;
        
        #line default
        #line hidden
        
        private System.Resources.ResourceManager rm;
        
        private global::System.Globalization.CultureInfo ci;
        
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
                LoadStrings(ci);
                UserRights();
                objClassCommon.menu("Configuration", "266");
                CompanyBinding();
            }
        }
        
        private void LoadStrings(System.Globalization.CultureInfo ci) {
            lbl_Header.Text = "Penalty Percentage Configuration";
            lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
            lblLateConfig.Text = "Disruptive - Late Fine Percentage";
            lblHeader2.Text = "Non-Disruptive - Late Fine Percentage";
            lblHeader3.Text = "Disruptive & Non-Disruptive Early Exit Fine Percentage";
            lblNonStartTime.Text = lblStartEarlyExit.Text = lblStartTime.Text = "Start Time (HH:mm)";
            lblNonEndTime.Text = lblEndEarlyExit.Text = lblEndTime.Text = "End Time (HH:mm)";
            lblfirstNonlate.Text = lblFirstEarly.Text = lblfirstlate.Text = "First Time (%)";
            lblSecondNonlate.Text = lblSecondEarly.Text = lblsecondlate.Text = "Second Time (%)";
            lblThirdNonlate.Text = lblThirdEarly.Text = lblThirdlate.Text = "Third Time (%)";
            lblfourthNonlate.Text = lblFourthEarly.Text = lblFourthlate.Text = "Fourth Time (%)";
            btn_Save.Text = ("&nbsp;&nbsp;" + rm.GetString("btn_Save", ci));
        }
        
        private PayrollConfiguration_Angler objpayroll = new PayrollConfiguration_Angler();
        
        private cls_Common objClassCommon = new cls_Common();
        
        private Cls_CheckUser objCheckUser = new Cls_CheckUser();
        
        private System.Data.DataSet ds_Checkuser = new System.Data.DataSet();
        
        private ShiftEvenData objShift = new ShiftEvenData();
        
        private void CompanyBinding() {
            DataSet dsCompany = new DataSet();
            dsCompany = objShift.SelectCompany(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);
            if ((dsCompany != null)) {
                if ((dsCompany.Tables[0].Rows.Count > 0)) {
                    ddlCompany.DataSource = dsCompany;
                    ddlCompany.DataTextField = "CompanyName";
                    ddlCompany.DataValueField = "CompanyId";
                    ddlCompany.DataBind();
                }
            }
            foreach (ListItem li in ddlCompany.Items) {
                li.Attributes.Add("title", li.Text);
            }
        }
        
        private CategoryEventData objcat = new CategoryEventData();
        
        protected void btn_Save_Click(object sender, System.EventArgs e) {
            if (Page.IsValid) {
                try {
                    int CompanyId = 0;
                    if (ddlCompany.SelectedValue != "0") {
                        CompanyId = Convert.ToInt32(ddlCompany.SelectedValue);
                    }
                    else {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Select_Company", ci) + "');", true);
                        return;
                    }

                    if ((Convert.ToString(txtfirstLateStart.Text) == string.Empty) ||
                            (Convert.ToString(txtfirstLateEnd.Text) == string.Empty) ||
                            (Convert.ToString(txtsecondLateStart.Text) == string.Empty) ||
                            (Convert.ToString(txtsecondLateEnd.Text) == string.Empty) ||
                            (Convert.ToString(txtThirdLateStart.Text) == string.Empty) ||
                            (Convert.ToString(txtThirdLateEnd.Text) == string.Empty) ||
                            (Convert.ToString(TxtLateInValue11.Text) == string.Empty) ||
                            (Convert.ToString(TxtLateInValue12.Text) == string.Empty) ||
                            (Convert.ToString(TxtLateInValue13.Text) == string.Empty) ||
                            (Convert.ToString(TxtLateInValue14.Text) == string.Empty) ||
                            (Convert.ToString(TxtLateInValue21.Text) == string.Empty) ||
                            (Convert.ToString(TxtLateInValue22.Text) == string.Empty) ||
                            (Convert.ToString(TxtLateInValue23.Text) == string.Empty) ||
                            (Convert.ToString(TxtLateInValue24.Text) == string.Empty) ||
                            (Convert.ToString(TxtLateInValue31.Text) == string.Empty) ||
                            (Convert.ToString(TxtLateInValue32.Text) == string.Empty) ||
                            (Convert.ToString(TxtLateInValue33.Text) == string.Empty) ||
                            (Convert.ToString(TxtLateInValue34.Text) == string.Empty)) {                            
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Fill all field value of disruptive late fine percentage');", true);
                        return;
                    }

                    if ((Convert.ToString(txtnonfirstLateStart.Text) == string.Empty) ||
                            (Convert.ToString(txtnonfirstLateEnd.Text) == string.Empty) ||
                            (Convert.ToString(txtnonsecondLateStart.Text) == string.Empty) ||
                            (Convert.ToString(txtnonsecondLateEnd.Text) == string.Empty) ||
                            (Convert.ToString(txtnonthirdLateStart.Text) == string.Empty) ||
                            (Convert.ToString(txtnonthirdLateEnd.Text) == string.Empty) ||
                            (Convert.ToString(TxtnonLateInValue11.Text) == string.Empty) ||
                            (Convert.ToString(TxtnonLateInValue12.Text) == string.Empty) ||
                            (Convert.ToString(TxtnonLateInValue13.Text) == string.Empty) ||
                            (Convert.ToString(TxtnonLateInValue14.Text) == string.Empty) ||
                            (Convert.ToString(TxtnonLateInValue21.Text) == string.Empty) ||
                            (Convert.ToString(TxtnonLateInValue22.Text) == string.Empty) ||
                            (Convert.ToString(TxtnonLateInValue23.Text) == string.Empty) ||
                            (Convert.ToString(TxtnonLateInValue24.Text) == string.Empty) ||
                            (Convert.ToString(TxtnonLateInValue31.Text) == string.Empty) ||
                            (Convert.ToString(TxtnonLateInValue32.Text) == string.Empty) ||
                            (Convert.ToString(TxtnonLateInValue33.Text) == string.Empty) ||
                            (Convert.ToString(TxtnonLateInValue34.Text) == string.Empty)) {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Fill all field values of Non-disruptive late fine percentage');", true);
                        return;
                    }

                    if ((Convert.ToString(TxtearlyStart.Text) == string.Empty) ||
                            (Convert.ToString(TxtearlyEnd.Text) == string.Empty) ||                                                        
                            (Convert.ToString(Txtearly11.Text) == string.Empty) ||
                            (Convert.ToString(Txtearly12.Text) == string.Empty) ||
                            (Convert.ToString(Txtearly12.Text) == string.Empty) ||
                            (Convert.ToString(Txtearly13.Text) == string.Empty) ||
                            (Convert.ToString(Txtearly14.Text) == string.Empty)) {
                        
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Fill all field values of Disruptive and Non-disruptive early exit fine percentage');", true);
                        return;
                    }

                    objcat.InsertUpdatePenalty(CompanyId, 1, Convert.ToString(txtfirstLateStart.Text), Convert.ToString(txtfirstLateEnd.Text), Convert.ToString(txtsecondLateStart.Text), Convert.ToString(txtsecondLateEnd.Text), Convert.ToString(txtThirdLateStart.Text), Convert.ToString(txtThirdLateEnd.Text), Convert.ToDecimal(TxtLateInValue11.Text), Convert.ToDecimal(TxtLateInValue12.Text), Convert.ToDecimal(TxtLateInValue13.Text), Convert.ToDecimal(TxtLateInValue14.Text), Convert.ToDecimal(TxtLateInValue21.Text), Convert.ToDecimal(TxtLateInValue22.Text), Convert.ToDecimal(TxtLateInValue23.Text), Convert.ToDecimal(TxtLateInValue24.Text), Convert.ToDecimal(TxtLateInValue31.Text), Convert.ToDecimal(TxtLateInValue32.Text), Convert.ToDecimal(TxtLateInValue33.Text), Convert.ToDecimal(TxtLateInValue34.Text));
                    objcat.InsertUpdatePenalty(CompanyId, 2, Convert.ToString(txtnonfirstLateStart.Text), Convert.ToString(txtnonfirstLateEnd.Text), Convert.ToString(txtnonsecondLateStart.Text), Convert.ToString(txtnonsecondLateEnd.Text), Convert.ToString(txtnonthirdLateStart.Text), Convert.ToString(txtnonthirdLateEnd.Text), Convert.ToDecimal(TxtnonLateInValue11.Text), Convert.ToDecimal(TxtnonLateInValue12.Text), Convert.ToDecimal(TxtnonLateInValue13.Text), Convert.ToDecimal(TxtnonLateInValue14.Text), Convert.ToDecimal(TxtnonLateInValue21.Text), Convert.ToDecimal(TxtnonLateInValue22.Text), Convert.ToDecimal(TxtnonLateInValue23.Text), Convert.ToDecimal(TxtnonLateInValue24.Text), Convert.ToDecimal(TxtnonLateInValue31.Text), Convert.ToDecimal(TxtnonLateInValue32.Text), Convert.ToDecimal(TxtnonLateInValue33.Text), Convert.ToDecimal(TxtnonLateInValue34.Text));
                    objcat.InsertUpdatePenalty(CompanyId, 3, Convert.ToString(TxtearlyStart.Text), Convert.ToString(TxtearlyEnd.Text), Convert.ToString(""), Convert.ToString(""), Convert.ToString(""), Convert.ToString(""), Convert.ToDecimal(Txtearly11.Text), Convert.ToDecimal(Txtearly12.Text), Convert.ToDecimal(Txtearly13.Text), Convert.ToDecimal(Txtearly14.Text), Convert.ToDecimal(0), Convert.ToDecimal(0), Convert.ToDecimal(0), Convert.ToDecimal(0), Convert.ToDecimal(0), Convert.ToDecimal(0), Convert.ToDecimal(0), Convert.ToDecimal(0));
                    clearControls();
                    string username = "alert('Penalty Percentage configuration saved successfully.');";                    
                    Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", username, true);
                }
                catch (System.Exception ex) {
                    Message(ex.ToString());
                }
            }
        }
        
        private void UserRights() {
            if ((this.ViewState["vw_ds_Checkuser"] == null)) {
                ds_Checkuser = objCheckUser.checkRights(267, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
                this.ViewState["vw_ds_Checkuser"] = ds_Checkuser;
            }
            else {
                ds_Checkuser = ((System.Data.DataSet)(this.ViewState["vw_ds_Checkuser"]));
            }
            if ((ds_Checkuser.Tables[0].Rows.Count == 0)) {
                Response.Redirect("MasterLandingPage.aspx");
            }
        }
        
        private void clearControls() {
            ddlCompany.SelectedIndex =- 1;
            txtfirstLateStart.Text = "";
            txtfirstLateEnd.Text = "";
            txtsecondLateEnd.Text = "";
            txtsecondLateStart.Text = "";
            txtThirdLateEnd.Text = "";
            txtThirdLateStart.Text = "";
            TxtLateInValue11.Text = "";
            TxtLateInValue12.Text = "";
            TxtLateInValue13.Text = "";
            TxtLateInValue14.Text = "";
            TxtLateInValue21.Text = "";
            TxtLateInValue22.Text = "";
            TxtLateInValue23.Text = "";
            TxtLateInValue24.Text = "";
            TxtLateInValue31.Text = "";
            TxtLateInValue32.Text = "";
            TxtLateInValue33.Text = "";
            TxtLateInValue34.Text = "";

            txtnonfirstLateEnd.Text = "";
            txtnonfirstLateStart.Text = "";
            txtnonsecondLateEnd.Text = "";
            txtnonsecondLateStart.Text = "";
            txtnonthirdLateEnd.Text = "";
            txtnonthirdLateStart.Text = "";
            txtThirdLateEnd.Text = "";
            txtThirdLateStart.Text = "";
            TxtnonLateInValue11.Text = "";
            TxtnonLateInValue12.Text = "";
            TxtnonLateInValue13.Text = "";
            TxtnonLateInValue14.Text = "";
            TxtnonLateInValue21.Text = "";
            TxtnonLateInValue22.Text = "";
            TxtnonLateInValue23.Text = "";
            TxtnonLateInValue24.Text = "";
            TxtnonLateInValue31.Text = "";
            TxtnonLateInValue32.Text = "";
            TxtnonLateInValue33.Text = "";
            TxtnonLateInValue34.Text = "";

            Txtearly11.Text = "";
            Txtearly12.Text = "";
            Txtearly13.Text = "";
            Txtearly14.Text = "";
            TxtearlyStart.Text = "";
            TxtearlyEnd.Text = "";
        }
    }
}


#pragma warning restore 1591
