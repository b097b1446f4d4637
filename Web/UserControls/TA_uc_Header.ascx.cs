/*
 * Renders the page header: two scrolling news panels built from the left and right news banner
 * rows, an optional dealer logo named in app settings, and a customer logo stored as bytes in the
 * database. Page_Load builds both panels and then calls GetImagePath, which passes the logo bytes
 * to GetImage. GetImage writes them to one Customer_Logo.jpg under the application base directory,
 * a file that all requests share, and IMG1 is then pointed at that file.
 */
using System;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Text;
using System.IO;
using System.Drawing;


public partial class UserControls_TA_uc_Header : System.Web.UI.UserControl
{
    private cls_Common getnew = new cls_Common();
    private BrandingEventdata obj_Branding = new BrandingEventdata();
    DataSet ds_Logo = new DataSet();
    string strDelarLogo;
    /// <summary>
    /// Static, so one lock guards the shared logo file for every instance of this control in the
    /// application domain.
    /// </summary>
    private static readonly object logoFileLock = new object();
    protected void Page_Load(object sender, EventArgs e)
    {
        DataSet ds_News = new DataSet();
        ds_News = getnew.getNewsBanner("LeftNewsEvent");
        if (ds_News.Tables[0].Rows.Count > 0)
        {
            // Title and description are HTML-encoded, so characters such as < or & in stored text
            // show literally inside the marquee instead of being parsed as markup.
            litLeftNews.Text = "<marquee direction='up' onmouseover='this.stop();' onmouseout='this.start();' scrollamount='1' height='72'><b>" + HttpUtility.HtmlEncode(Convert.ToString(ds_News.Tables[0].Rows[0]["NewsEventTitle"])) + "</b><br><br>" + HttpUtility.HtmlEncode(Convert.ToString(ds_News.Tables[0].Rows[0]["NewsEventDescription"])) + "</marquee>";
        }
        ds_News = getnew.getNewsBanner("RightNewsEvent");
        if (ds_News.Tables[0].Rows.Count > 0)
        {
            litRightNews.Text = "<marquee direction='up' onmouseover='this.stop();' onmouseout='this.start();' scrollamount='1' height='72'><b>" + HttpUtility.HtmlEncode(Convert.ToString(ds_News.Tables[0].Rows[0]["NewsEventTitle"])) + "</b><br><br>" + HttpUtility.HtmlEncode(Convert.ToString(ds_News.Tables[0].Rows[0]["NewsEventDescription"])) + "</marquee>";
        }
        ds_News.Clear();
        ds_News.Dispose();

        ds_News = getnew.getNewsBanner("LeftNewsEvent");
        // The literal is cleared and rebuilt from every row, and this is the text that renders.
        // Rows with a null title or description are skipped, and with no rows the marquee is
        // empty. The right panel below is built the same way.
        litLeftNews.Text = "";
        string strContent = "<marquee direction='up' onmouseover='this.stop();' onmouseout='this.start();' scrollamount='1' height='72'>";
        for (int i = 0; i <= ds_News.Tables[0].Rows.Count - 1; i++)
        {
            if (ds_News.Tables[0].Rows[i]["NewsEventTitle"] != DBNull.Value && ds_News.Tables[0].Rows[i]["NewsEventDescription"] != DBNull.Value)
            {
                strContent = strContent + "<b>" + HttpUtility.HtmlEncode(Convert.ToString(ds_News.Tables[0].Rows[i]["NewsEventTitle"])) + "</b><br><br>" + HttpUtility.HtmlEncode(Convert.ToString(ds_News.Tables[0].Rows[i]["NewsEventDescription"])) + "<br><br>";
            }
        }
        strContent = strContent + "</marquee>";
        litLeftNews.Text = strContent;

        ds_News = getnew.getNewsBanner("RightNewsEvent");
        litRightNews.Text = "";
        strContent = "<marquee direction='up' onmouseover='this.stop();' onmouseout='this.start();' scrollamount='1' height='72'>";
        for (int i = 0; i <= ds_News.Tables[0].Rows.Count - 1; i++)
        {
            if (ds_News.Tables[0].Rows[i]["NewsEventTitle"] != DBNull.Value && ds_News.Tables[0].Rows[i]["NewsEventDescription"] != DBNull.Value)
            {
                strContent = strContent + "<b>" + HttpUtility.HtmlEncode(Convert.ToString(ds_News.Tables[0].Rows[i]["NewsEventTitle"])) + "</b><br><br>" + HttpUtility.HtmlEncode(Convert.ToString(ds_News.Tables[0].Rows[i]["NewsEventDescription"])) + "<br><br>";
            }
        }
        strContent = strContent + "</marquee>";
        litRightNews.Text = strContent;

        ds_News.Clear();
        ds_News.Dispose();

        GetImagePath();

    }
    private void Rendercontents()
    {
        StringBuilder strbuild = new StringBuilder();
        strbuild.Append("<object classid=clsid:D27CDB6E-AE6D-11cf-96B8-444553540000");
        strbuild.Append("codebase=http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=5,0,2,0 ");
        strbuild.Append("<param name=movie value=c:\\intro[1].swf> ");
        strbuild.Append("<param name=quality value=high> ");
        strbuild.Append("<param name=BGCOLOR value=#000000>");
        strbuild.Append("<param name=SCALE value=showall>");
        strbuild.Append("<embed src=c:\\intro[1].swf");
        strbuild.Append("pluginspage=http://www.macromedia.com/go/getflashplayer type=application/x-shockwave-flash ");
        strbuild.Append("bgcolor=#000000 ");
        strbuild.Append("scale= showall></embed></object>");
    }

    protected void GetImagePath()
    {
        try
        {
            // If the DelarLogo key is missing, ToString throws. The catch traces it, and the
            // customer logo step is skipped as well. An empty value only hides IMG2.
            if (ConfigurationManager.AppSettings["DelarLogo"].ToString() != "")
            {
                strDelarLogo = ConfigurationManager.AppSettings["DelarLogo"].ToString();
                IMG2.Visible = true;
                IMG2.Src = "../" + strDelarLogo;
            }
            else
            {
                IMG2.Visible = false;
            }


            ds_Logo = obj_Branding.SelectCusLogo();
            if (ds_Logo != null)
            {
                if (ds_Logo.Tables.Count > 0)
                {
                    if (ds_Logo.Tables[0].Rows.Count > 0)
                    {
                        // Only the first row is read, and only when its Cus_Image column holds
                        // bytes; a null value hides IMG1.
                        if (ds_Logo.Tables[0].Rows[0]["Cus_Image"] != System.DBNull.Value)
                        {
                            Byte[] byt_logo = (System.Byte[])(ds_Logo.Tables[0].Rows[0]["Cus_Image"]);
                            GetImage(byt_logo);
                            // No-cache on the response plus a random query string, for example
                            // ~/Customer_Logo.jpg?Rnd=0.7315, makes the browser fetch the file
                            // again rather than reuse a copy saved before GetImage rewrote it.
                            HttpContext.Current.Response.Cache.SetCacheability(HttpCacheability.NoCache);
                            Random m = new Random();


                            IMG1.Src = @"~/Customer_Logo.jpg" + "?Rnd=" + m.NextDouble();

                        }
                        else
                        {
                            IMG1.Visible = false;
                        }
                    }
                    else
                    {
                        IMG1.Visible = false;
                    }
                }
            }
            ds_Logo.Dispose();
        }
        catch (Exception ex)
        {
            // Failures, including a decode error from GetImage, are only traced; the header
            // renders with the image settings made before the failure.
            System.Diagnostics.Trace.TraceError(ex.ToString());
        }
    }
    public void GetImage(byte[] Logo)
    {
        String strImague = AppDomain.CurrentDomain.BaseDirectory + "Customer_Logo.jpg";
        // The bytes are decoded and saved to a temp file beside the target with a GUID suffix (N
        // format: 32 hex digits, no hyphens). The decode and save therefore run outside the lock,
        // and concurrent requests never share a temp file. FromStream throws if the bytes are not
        // an image, and then no temp file is created.
        String strTemp = strImague + "." + Guid.NewGuid().ToString("N") + ".tmp";

        using (MemoryStream stream = new MemoryStream(Logo))
        using (System.Drawing.Image img = System.Drawing.Image.FromStream(stream))
        {
            img.Save(strTemp);
        }

        // Delete then Move run as one step under the lock, since File.Move fails when the
        // destination exists; without the lock, two requests could both delete and one Move would
        // then fail.
        lock (logoFileLock)
        {
            if (File.Exists(strImague))
            {
                File.Delete(strImague);
            }
            File.Move(strTemp, strImague);
        }
    }
}
