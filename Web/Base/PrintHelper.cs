using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

/// <summary>
/// Prints a control kept from another page: renders it alone in a fresh page's form and asks
/// the browser to print it.
/// </summary>
public static class PrintHelper
{
    public static void PrintWebControl(Control ctrl)
    {
        StringWriter stringWrite = new StringWriter();
        HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
        Page pg = new Page();
        pg.EnableEventValidation = false;
        HtmlForm frm = new HtmlForm();
        pg.Controls.Add(frm);
        frm.Controls.Add(ctrl);
        pg.DesignerInitialize();
        pg.RenderControl(htmlWrite);
        HttpContext.Current.Response.Clear();
        HttpContext.Current.Response.Write(stringWrite.ToString());
        HttpContext.Current.Response.Write("<script>window.print();</script>");
        HttpContext.Current.Response.End();
    }
}
