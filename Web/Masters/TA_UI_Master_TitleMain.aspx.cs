/*
 * A page with no behaviour of its own: Page_Load does nothing. The class only re-exposes the
 * request's profile and application instance as their typed classes, and those casts throw on
 * access if the runtime types differ.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DataAccessLayer.General;
using DataAccessLayer.Masters;
using BusinessAccessLayer.Masters;
using BusinessAccessLayer.General;
using System.Resources;
using System.Web.Profile;
using ASP;

public partial class Master_TA_UI_Master_TitleMain : System.Web.UI.Page
{
    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)base.Context.Profile; }
    }
    protected new global_asax ApplicationInstance
    {
        get { return (global_asax)base.Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
            
    }
}
