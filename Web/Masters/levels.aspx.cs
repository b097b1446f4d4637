/*
 * On the first request, emits the total number of levels from cls_master_levels.getNoLevel as a
 * client-side global.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
public partial class Masters_levels : Base.BasePage
{

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!IsPostBack)
        {
            getTotLevel();
        }
    }
    protected void getTotLevel()
    {
        cls_master_levels objlevel = new cls_master_levels();
        int TotLevel = objlevel.getNoLevel();
        // Response.Write sends this ahead of the page markup, so totLevels is defined before any
        // later page script reads it.
        Response.Write("<script> var totLevels =" + TotLevel + ";</Script>");
    }
}
