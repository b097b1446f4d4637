using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;

    public partial class TA_uc_FooterForgotPwd : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing key makes the AppSettings indexer return null, and ToString then throws, so
        // the setting must exist.
        Label1.Text = System.Configuration.ConfigurationManager.AppSettings["Footer_CopyRightInfo"].ToString();
    }
}
