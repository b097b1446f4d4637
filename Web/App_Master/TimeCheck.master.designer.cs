public partial class TimeCheck : System.Web.UI.MasterPage {
    
    protected global::System.Web.UI.HtmlControls.HtmlLink stylebootstrap;

    protected global::System.Web.UI.HtmlControls.HtmlLink stylefontawesome;

    protected global::System.Web.UI.HtmlControls.HtmlLink stylebuild;

    protected global::System.Web.UI.HtmlControls.HtmlLink stylejvectormap;

    protected global::System.Web.UI.HtmlControls.HtmlLink styleAdminLTE;

    protected global::System.Web.UI.HtmlControls.HtmlLink styleallskins;

    protected global::System.Web.UI.HtmlControls.HtmlLink stylecustom;

    protected global::System.Web.UI.HtmlControls.HtmlLink stylefonts;

    protected global::System.Web.UI.HtmlControls.HtmlLink styledatepicker3;

    protected global::System.Web.UI.HtmlControls.HtmlLink styledaterangepicker;

    protected global::System.Web.UI.HtmlControls.HtmlLink styleProgressBar;

    protected global::System.Web.UI.HtmlControls.HtmlLink styleselect2;

    protected global::System.Web.UI.HtmlControls.HtmlLink styleAutocomp;

    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

    protected global::System.Web.UI.HtmlControls.HtmlImage IMG1;

    protected global::System.Web.UI.WebControls.Label lblNoofNews;

    protected global::System.Web.UI.WebControls.Label lblNoofNewsDetails;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl NewsMenu;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl listNews;

    protected global::System.Web.UI.WebControls.Label Notcount;

    protected global::System.Web.UI.WebControls.Label NotCount2;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl NotMenu;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl notification;

    protected global::System.Web.UI.WebControls.Label Label2s;

    protected global::System.Web.UI.HtmlControls.HtmlAnchor A2;

    /// <summary>
    /// Each of these divs wraps one punch button. Code-behind hides the div once today's punch of
    /// that type exists, and shows it while the stored value is "NO".
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div1;

    protected global::System.Web.UI.HtmlControls.HtmlAnchor A4;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div3;

    protected global::System.Web.UI.HtmlControls.HtmlAnchor A6;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div5;

    protected global::System.Web.UI.HtmlControls.HtmlAnchor A7;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div6;

    /// <summary>
    /// These labels show today's recorded punch times. They are filled only when the matching punch
    /// is not "NO".
    /// </summary>
    protected global::System.Web.UI.WebControls.Label ShiftIN;

    protected global::System.Web.UI.WebControls.Label ShiftOut;

    protected global::System.Web.UI.WebControls.Label BreakOut;

    protected global::System.Web.UI.WebControls.Label BreakIn;

    /// <summary>
    /// Wrapper for the whole online punch block. It is hidden for the ADMIN login, which has no
    /// employee record to punch against.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ManualTimeEntryIndividuals;

    protected global::System.Web.UI.WebControls.Label lbl_User2;

    protected global::System.Web.UI.WebControls.Label lbl_user;

    protected global::System.Web.UI.WebControls.Label lblID;

    protected global::System.Web.UI.WebControls.Label lblEmployeeID;

    protected global::System.Web.UI.WebControls.Label lblYear;

    protected global::System.Web.UI.WebControls.Label lblYearData;

    protected global::System.Web.UI.WebControls.Label lblCountryName;

    protected global::System.Web.UI.WebControls.Label lblUTCTime;

    protected global::System.Web.UI.WebControls.Label lblUTCDatetime;

    protected global::System.Web.UI.HtmlControls.HtmlAnchor MyProfile;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMyprofile;

    protected global::System.Web.UI.HtmlControls.HtmlAnchor A1;

    protected global::System.Web.UI.HtmlControls.HtmlImage IMG2;

    /// <summary>
    /// Container for the side menu. Its InnerHtml is either rebuilt from the database or reused
    /// from the Session["TopMenu"] string.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl MainMenu;

    protected global::System.Web.UI.WebControls.Literal litLeftNews;

    protected global::System.Web.UI.WebControls.Literal litRightNews;

    protected global::System.Web.UI.WebControls.Label lbl_OT_Comp;

    protected global::System.Web.UI.WebControls.Label Label1;

    /// <summary>
    /// Mono's System.Web has no HtmlIframe, and its parser makes an HtmlGenericControl of the tag.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ifrmepassportvisa;

    protected global::System.Web.UI.ScriptManager scMaster;

    protected global::System.Web.UI.WebControls.ContentPlaceHolder BodyContentPH;

    protected global::System.Web.UI.WebControls.Label lbl_Login;

    protected global::System.Web.UI.WebControls.LinkButton lbtn_logout;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// The root html element. Its dir attribute is set on every request from the "Direction"
    /// resource, so the whole page renders left-to-right or right-to-left. Mono's System.Web has no
    /// HtmlElement, and its parser makes an HtmlGenericControl of the tag.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl MasHtml;

    protected global::TA_uc_FooterMain TA_uc_FooterMain1;

    /// <summary>
    /// Typed view of the request's profile. It casts Context.Profile to DefaultProfile, so it
    /// assumes the site runs with the default profile provider type.
    /// </summary>
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// Typed view of the running application object. The cast assumes the application instance is
    /// the site's global.asax class.
    /// </summary>
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
