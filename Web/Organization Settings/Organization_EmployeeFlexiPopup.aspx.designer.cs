#pragma warning disable 1591

    /// <summary>
    ///Organization_Settings_Organization_EmployeeFlexiPopup 的 class
    ///</summary>
    /// <remarks>
    ///由 Web 站台工具自動產生了此 aspx 頁面的每一個控制項的宣告。
    /// </remarks>
    public partial class Organization_Settings_Organization_EmployeeFlexiPopup {
        
        /// <summary>
        /// stylebootstrap 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位宣告。
        /// 如果要修改，請將宣告移到設計工具產生的檔案中。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlLink stylebootstrap;
        
        /// <summary>
        /// stylefontawesome 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位宣告。
        /// 如果要修改，請將宣告移到設計工具產生的檔案中。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlLink stylefontawesome;
        
        /// <summary>
        /// styleAdminLTE 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位宣告。
        /// 如果要修改，請將宣告移到設計工具產生的檔案中。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlLink styleAdminLTE;
        
        /// <summary>
        /// stylecustom 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位宣告。
        /// 如果要修改，請將宣告移到設計工具產生的檔案中。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlLink stylecustom;
        
        /// <summary>
        /// stylefonts 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位宣告。
        /// 如果要修改，請將宣告移到設計工具產生的檔案中。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlLink stylefonts;
        
        /// <summary>
        /// Head1 控制項
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位宣告。
        /// 如果要修改，請將宣告移到設計工具產生的檔案中。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        
        /// <summary>
        /// lblFlexibleHoursApplicability 控制項
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位宣告。
        /// 如果要修改，請將宣告移到設計工具產生的檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblFlexibleHoursApplicability;
        
        /// <summary>
        /// divModuleHeading 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位宣告。
        /// 如果要修改，請將宣告移到設計工具產生的檔案中。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divModuleHeading;
        
        /// <summary>
        /// lblErr 控制項
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位宣告。
        /// 如果要修改，請將宣告移到設計工具產生的檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblErr;
        
        /// <summary>
        /// lblSelect 控制項
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位宣告。
        /// 如果要修改，請將宣告移到設計工具產生的檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblSelect;
        
        /// <summary>
        /// ddlChoice 控制項
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位宣告。
        /// 如果要修改，請將宣告移到設計工具產生的檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList ddlChoice;
        
        /// <summary>
        /// btnSearch 控制項
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位宣告。
        /// 如果要修改，請將宣告移到設計工具產生的檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnSearch;
        
        /// <summary>
        /// grd 控制項
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位宣告。
        /// 如果要修改，請將宣告移到設計工具產生的檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.GridView grd;
        
        /// <summary>
        /// btnFlexi 控制項
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位宣告。
        /// 如果要修改，請將宣告移到設計工具產生的檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.LinkButton btnFlexi;
        
        /// <summary>
        /// btnNonFlexi 控制項
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位宣告。
        /// 如果要修改，請將宣告移到設計工具產生的檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.LinkButton btnNonFlexi;
        
        /// <summary>
        /// divFlexiPopup 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位宣告。
        /// 如果要修改，請將宣告移到設計工具產生的檔案中。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFlexiPopup;
        
        /// <summary>
        /// aspnetForm 控制項
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位宣告。
        /// 如果要修改，請將宣告移到設計工具產生的檔案中。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm aspnetForm;
        
        /// <summary>
        /// htmlFlexi 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位宣告。
        /// 如果要修改，請將宣告移到設計工具產生的檔案中。
        /// </remarks>
        // Mono's System.Web has no HtmlElement; its parser makes an HtmlGenericControl of the <html> tag.
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl htmlFlexi;
        
        /// <summary>
        /// Profile 屬性。
        /// </summary>
        /// <remarks>
        /// 自動產生的屬性。
        /// </remarks>
        protected new global::System.Web.Profile.DefaultProfile Profile {
            // Casts the request's profile to the default profile type, so custom profile
            // properties are not reachable through this typed accessor.
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// ApplicationInstance 屬性。
        /// </summary>
        /// <remarks>
        /// 自動產生的屬性。
        /// </remarks>
        protected new global::ASP.global_asax ApplicationInstance {
            // Casts to the application class generated from Global.asax; the cast only holds when
            // the page runs inside that application.
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }

#pragma warning restore 1591
