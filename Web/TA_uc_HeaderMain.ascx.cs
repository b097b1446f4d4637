/*
 * Builds the site header. On the first load it shows a dealer logo taken from configuration and a
 * customer logo stored as image bytes in the database. On every load, postbacks included, it fills
 * two scrolling news panels from getNewsBanner. GetImagePath decodes the stored bytes through
 * GetImage into a file under the application root, then points IMG1 at that file. The static lock
 * is shared by every instance of the control in the application domain.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

public partial class TA_uc_HeaderMain : System.Web.UI.UserControl
{
    /// <summary>
    /// SelectCusLogo on this object supplies the row whose Cus_Image column holds the customer logo
    /// bytes.
    /// </summary>
    BrandingEventdata obj_Branding = new BrandingEventdata();
    DataSet ds_Logo = new DataSet();
    string strDelarLogo;
    /// <summary>
    /// Because it is static, the delete-and-move is done one request at a time across the whole
    /// application domain, not only within one control instance.
    /// </summary>
    private static readonly object logoFileLock = new object();
    protected void Page_Load(object sender, EventArgs e)
    {
        cls_Common objCom = new cls_Common();

        // Logo setup is skipped on postbacks, but both news panels below are rebuilt on every
        // request.
        if (!Page.IsPostBack)
        {
            GetImagePath();
        }


        DataSet ds_LeftNews = new DataSet();
        ds_LeftNews = objCom.getNewsBanner("LeftNewsEvent");
        this.litLeftNews.Text = "";
        // Rows are appended inside the marquee, which is closed after them, so both panels
        // scroll their entries upward, pausing while hovered.
        string strNewsInHtml4 = "<marquee direction='up' onmouseover='this.stop();' onmouseout='this.start();' scrollamount='1' height='72'>";
        // A row missing either a title or a description is skipped. For example, three rows where
        // the second has no description produce two entries.
        for (int i = 0; i <= ds_LeftNews.Tables[0].Rows.Count - 1; i++)
        {
            if (ds_LeftNews.Tables[0].Rows[i]["NewsEventTitle"] != DBNull.Value && ds_LeftNews.Tables[0].Rows[i]["NewsEventDescription"] != DBNull.Value)
            {
                strNewsInHtml4 = strNewsInHtml4 + "<b>" + HttpUtility.HtmlEncode(ds_LeftNews.Tables[0].Rows[i]["NewsEventTitle"].ToString()) + "</b><br><br>" + HttpUtility.HtmlEncode(ds_LeftNews.Tables[0].Rows[i]["NewsEventDescription"].ToString()) + "<br><br>";
            }
        }
        strNewsInHtml4 = strNewsInHtml4 + "</marquee>";
        this.litLeftNews.Text = strNewsInHtml4;

        // The same DataSet variable and HTML string are reused for the right panel, so only the
        // second result set is cleared and disposed at the end.
        ds_LeftNews = objCom.getNewsBanner("RightNewsEvent");
        this.litRightNews.Text = "";
        strNewsInHtml4 = "<marquee direction='up' onmouseover='this.stop();' onmouseout='this.start();' scrollamount='1' height='72'>";
        for (int i = 0; i <= ds_LeftNews.Tables[0].Rows.Count - 1; i++)
        {
            if (ds_LeftNews.Tables[0].Rows[i]["NewsEventTitle"] != DBNull.Value && ds_LeftNews.Tables[0].Rows[i]["NewsEventDescription"] != DBNull.Value)
            {
                strNewsInHtml4 = strNewsInHtml4 + "<b>" + HttpUtility.HtmlEncode(ds_LeftNews.Tables[0].Rows[i]["NewsEventTitle"].ToString()) + "</b><br><br>" + HttpUtility.HtmlEncode(ds_LeftNews.Tables[0].Rows[i]["NewsEventDescription"].ToString()) + "<br><br>";
            }
        }
        strNewsInHtml4 = strNewsInHtml4 + "</marquee>";
        this.litRightNews.Text = strNewsInHtml4;
        ds_LeftNews.Clear();
        ds_LeftNews.Dispose();
    }
    protected void GetImagePath()
    {
        try
        {
            // An empty DelarLogo value hides IMG2 rather than leaving an empty image source.
            if (ConfigurationManager.AppSettings["DelarLogo"].ToString() != "")
            {
                strDelarLogo = ConfigurationManager.AppSettings["DelarLogo"].ToString();
                IMG2.Visible = true;
                IMG2.Src = strDelarLogo;
            }
            else
            {
                IMG2.Visible = false;
            }
            ds_Logo = obj_Branding.SelectCusLogo();
            if (ds_Logo != null && ds_Logo.Tables.Count > 0)
            {
                if (ds_Logo.Tables[0].Rows.Count > 0)
                {
                    if (ds_Logo.Tables[0].Rows[0]["Cus_Image"] != DBNull.Value)
                    {
                        // Only the first row's image is used, and any further rows are ignored.
                        byte[] Logo = (byte[])ds_Logo.Tables[0].Rows[0]["Cus_Image"];
                        GetImage(Logo);
                        HttpContext.Current.Response.Cache.SetCacheability(HttpCacheability.NoCache);
                        Random random = new Random();
                        // The random query value makes the URL differ on each load, for example
                        // Customer_Logo.jpg?Rnd=0.37, so the browser fetches the newly written
                        // file. The ~ resolves to the same application root that GetImage writes
                        // to.
                        IMG1.Src = "~/Customer_Logo.jpg?Rnd=" + random.NextDouble();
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
            ds_Logo.Dispose();
        }
        catch (Exception Ex)
        {
            // Any failure, including a missing DelarLogo setting, is logged instead of stopping
            // the page.
            System.Diagnostics.Trace.TraceError(Ex.ToString());
        }
    }

    public void GetImage(byte[] Logo)
    {
        // One shared file in the application root; every request writes the same database row
        // to its own temporary file, then moves it into place one request at a time, so the
        // shared file is never seen half written.
        string pathOnly = AppDomain.CurrentDomain.BaseDirectory + "Customer_Logo.jpg";
        // The 32-digit GUID makes the temporary name unique for each call, so concurrent requests
        // never write to the same temporary file.
        string tempPath = pathOnly + "." + Guid.NewGuid().ToString("N") + ".tmp";
        using (MemoryStream ms = new MemoryStream(Logo)) /// accessing saved image form database table
        using (System.Drawing.Image img = System.Drawing.Image.FromStream(ms)) /// converting into image
        {
            // Bytes that are not a valid image make FromStream throw here, before the shared file
            // is touched. The exception then reaches the catch in GetImagePath.
            img.Save(tempPath); /// saving image to specified path
        }
        lock (logoFileLock)
        {
            // File.Move throws if the destination already exists, so the old logo is deleted
            // first, inside the same lock.
            if (System.IO.File.Exists(pathOnly))
            {
                System.IO.File.Delete(pathOnly);
            }
            System.IO.File.Move(tempPath, pathOnly);
        }
    }
}
