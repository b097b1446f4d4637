using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Globalization;
using System.Threading;


/******************************************
**File Name          : BrandingPreview.aspx.cs
**Description        : This page is used to manage preview for user created css.
* **/
public partial class System_Settings_BrandingPreview : System.Web.UI.Page
{
    ResourceManager rm;
    int loginEmployeeId;
    CultureInfo ci;
    string strSetAlert = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        //************************************************
        //Random for forceful load
        Random Random = new Random();

        //System NoCache Header forceful reload
        HtmlLink m = new HtmlLink();
        // The random query string forces the preview stylesheet to reload, so edited branding
        // shows at once.
        m.Href = "../css/PreviewStyleSheet.css?rnd=" + Random.NextDouble();
        m.Attributes.Add("Type", "text/css");
        m.Attributes.Add("Rel", "StyleSheet");        
        Head1.Controls.Add(m);        
        //************************************************

        if (Session["Session_ActiveLanguage"] == null )
        {
            // With no session language the session is treated as gone: the opener page is reloaded
            // with fl=1, and this popup closes.
            string strScript1 = "<script language=" + "\"" + "javascript" + "\"" + ">";
            strScript1 = strScript1 + "opener.focus();";
            strScript1 = strScript1 + "opener.location.href = opener.location + '?fl=1';";
            strScript1 = strScript1 + "self.close();";                 
            strScript1 = strScript1 + "</script>";
            Response.Write(strScript1);
        }
        else
        {
            // Requires user and EmpAutoID in session whenever a language is set; a missing value
            // throws.
            lblUser.Text = Session["user"].ToString();
            loginEmployeeId = int.Parse(Session["EmpAutoID"].ToString());
            
            string strActiveLanguage = Session["Session_ActiveLanguage"].ToString();
            rm = new ResourceManager(strActiveLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));      
            ci = Thread.CurrentThread.CurrentCulture;

            LoadStrings(ci);
        }

        // The rm check skips the alert script when the expired-session branch has already run.
        if (!IsPostBack && rm != null)
        {
             strSetAlert += "<script language='javascript'>";

            //This function sets an alert defined in Resource Files.
            strSetAlert += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";

            strSetAlert += "</script>";

            this.Page.RegisterStartupScript("MaxLengthh", strSetAlert);
        }
    }

    private void LoadStrings(CultureInfo ci)
    {
    }
}
