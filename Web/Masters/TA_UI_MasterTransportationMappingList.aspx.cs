/*
 * A navigation-only list page. On the first request it calls the shared menu helper with the
 * "OrgSettings" and "Transportation " keys, and on every request it moves focus to the add button.
 * Its two buttons leave the page: one goes to the add page and the other to the main page.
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
using BusinessAccessLayer.Transactions;
using Resources;
using System.Resources;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web.Configuration;
using System.Xml.Serialization;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using DevExpress.Web;
using System.Web.Profile;
using ASP;

public partial class Master_TA_UI_MasterTransportationMappingList : System.Web.UI.Page
{
    cls_Common objCommon = new cls_Common();

    /// <summary>
    /// Profile and ApplicationInstance return the request's profile and application objects as
    /// their typed classes. The cast runs on each access and throws if the runtime object is of
    /// another type.
    /// </summary>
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
        if (!IsPostBack)
        {
            objCommon.menu("OrgSettings", "Transportation ");
        }
        // This line sits outside the postback check, so focus goes back to the add button after
        // every round trip, not just on the first visit.
        btn_add.Focus();
    }
    protected void btn_add_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterTransportationMappingAdd.aspx");
    }
    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_MasterTransportationMappingMain.aspx");
    }
}
