/// <summary>
/// Renders a help page whose collapsible sections are built from the rows returned by
/// objcommon.GetHelpContent. Page_Load runs the base page logic and sets the help menu only on the
/// first request. It then creates a resource manager named after the session's active language and
/// points the breadcrumb at the session's site map provider. Finally it calls
/// LoadHelpContentDynamically, which turns each row into one accordion panel: a numbered heading
/// link that toggles a body showing the row's second column as HTML.
/// </summary>
public class Help_Help : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.Label lbl_Header;
    protected System.Web.UI.WebControls.SiteMapPath site;
    protected System.Web.UI.HtmlControls.HtmlGenericControl accordion;

    private System.Resources.ResourceManager rm;
    private System.Globalization.CultureInfo ci;
    private string strSetAlert;
    private int auEmpId;
    private string source_Language;
    private int intPreviewShown;

    private EmailConfiguration objEmailConfiguration = new EmailConfiguration();
    private GetReports objGetReports = new GetReports();
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private cls_Common objcommon = new cls_Common();
    private System.Data.DataSet ds_Checkuser = new System.Data.DataSet();
    private string strScript = string.Empty;
    private string strFileNameandPath = string.Empty;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// The panels are created in code, so they exist only for the request that builds them; that is
    /// why LoadHelpContentDynamically runs on postbacks as well, not just inside the first-request
    /// branch.
    /// </summary>
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            // Menu setup happens only on the initial GET, so postbacks keep whatever state the
            // menu already has.
            objcommon.menu("Menu_help", "249");
        }
        source_Language = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name is whatever language string the session holds, loaded from the
        // App_GlobalResources assembly.
        rm = new System.Resources.ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        // The breadcrumb's provider is chosen per session, so the path shown depends on a value
        // set elsewhere before this page is reached.
        site.SiteMapProvider = System.Convert.ToString(Session["SiteMapProvider"]);
        LoadHelpContentDynamically();
    }

    public void LoadHelpContentDynamically() 
    {
        System.Data.DataSet ds = new System.Data.DataSet();
                    ds = objcommon.GetHelpContent();
                    // Only the first table is read, and one panel is made per row in row order; an
                    // empty table leaves the accordion with no panels.
                    for (int dg = 0; dg < ds.Tables[0].Rows.Count; dg++)
                    {
                        // Div new Four panel default
                        System.Web.UI.HtmlControls.HtmlGenericControl divPanel = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
                        divPanel.Attributes.Add("class", "panel panel-default");
                        // Every element of a panel uses the 1-based row position as its id, so the
                        // row at index 2 gets id "3" on the panel, heading, title, link, body and
                        // paragraph.
                        divPanel.Attributes.Add("id", (dg + 1).ToString());

                        // Div new for panel head
                        System.Web.UI.HtmlControls.HtmlGenericControl divPanelHead = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
                        divPanelHead.Attributes.Add("class", "panel-heading1");
                        divPanelHead.Attributes.Add("id", (dg + 1).ToString());

                        // Div new for panel title
                        System.Web.UI.HtmlControls.HtmlGenericControl divPanelTtile = new System.Web.UI.HtmlControls.HtmlGenericControl("h4");
                        divPanelTtile.Attributes.Add("class", "panel-title");
                        divPanelTtile.Attributes.Add("id", (dg + 1).ToString());
                        divPanelTtile.Style.Add("text-align", "left !important");
                        divPanelTtile.Style.Add("padding-left", "10px !important");
                        
                        divPanelHead.Controls.Add(divPanelTtile);

                        //Hyper link anchor
                        System.Web.UI.HtmlControls.HtmlGenericControl aPanelTtile = new System.Web.UI.HtmlControls.HtmlGenericControl("a");
                        aPanelTtile.Attributes.Add("data-toggle", "collapse");
                        // data-parent refers to the element with id accordion, which groups the
                        // links so the collapse script treats the panels as one accordion.
                        aPanelTtile.Attributes.Add("data-parent", "#accordion");
                        aPanelTtile.Attributes.Add("id", (dg + 1).ToString());
                        // This href must match the id given to the collapse div below; for dg = 0
                        // both are built as "Data1" (the href with a leading #), and changing one
                        // without the other stops the link from toggling its body.
                        aPanelTtile.Attributes.Add("href", "#Data" + (dg + 1).ToString());

                        divPanelTtile.Controls.Add(aPanelTtile);

                        // Label
                        System.Web.UI.WebControls.Label lbl = new System.Web.UI.WebControls.Label();
                        // The heading reads number, dot, title with no space, e.g. "2.Login" for
                        // the second row.
                        lbl.Text = (dg + 1).ToString() + "."+ ds.Tables[0].Rows[dg][0].ToString();

                        aPanelTtile.Controls.Add(lbl);

                       

                        divPanel.Controls.Add(divPanelHead);

                        //Div new for collpase toggle
                        System.Web.UI.HtmlControls.HtmlGenericControl divPanelTollgle = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
                        // No class here marks the section as shown, so every body starts hidden
                        // until its heading link is clicked.
                        divPanelTollgle.Attributes.Add("class", "panel-collapse collapse");
                        
                        divPanelTollgle.Attributes.Add("id", "Data"+ (dg + 1).ToString());

                        // Div new for panel body
                        System.Web.UI.HtmlControls.HtmlGenericControl divPanelBody = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
                        divPanelBody.Attributes.Add("class", "panel-body");
                        divPanelBody.Attributes.Add("id", (dg + 1).ToString());

                        // Div new for panel body
                        System.Web.UI.HtmlControls.HtmlGenericControl divPanelBodyPara = new System.Web.UI.HtmlControls.HtmlGenericControl("p");
                        divPanelBodyPara.Attributes.Add("id", (dg + 1).ToString());
                        divPanelBodyPara.Style.Add("text-align", "left !important");
                        divPanelBodyPara.Style.Add("padding", "0px 10px !important");

                        // Column 1 is assigned to InnerHtml, so its content is rendered as markup
                        // rather than encoded text.
                        divPanelBodyPara.InnerHtml = ds.Tables[0].Rows[dg][1].ToString();

                        divPanelBody.Controls.Add(divPanelBodyPara);
                        divPanelTollgle.Controls.Add(divPanelBody);

                        // The heading goes in before the collapsible body, so the title renders
                        // above the text it opens.
                        divPanel.Controls.Add(divPanelTollgle);

                        // Add Panel to Accordion
                        accordion.Controls.Add(divPanel);
                    }
        
    }

    public Help_Help()
    {
    }
}
