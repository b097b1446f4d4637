/*
 * Lets a user with add rights create either a news item or a banner image, with a date range, an
 * active flag and a left or right position. Page_Load localizes the labels, passes localized alert
 * texts to client-side functions through a startup script, and redirects users lacking add rights.
 * On save, btn_save_Click converts both dates from the session's date format, rejects past,
 * reversed or year-setting-refused ranges, then inserts the record. For a banner, it also stores
 * the uploaded file in the Banners folder under the name the database recorded. The three Compare
 * methods are server-side validators over the same two date fields.
 */
using System;
using System.Data;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Reflection;
using DataAccessLayer;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.IO;
using System.Web;

using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public class Organization_Settings_Organization_News : Base.BasePage
{
    protected Label lbl_Header;
    protected HiddenField Hidden1;
    protected SiteMapPath site;
    protected Label lblError;
    protected Label lbl_NewsBanner;
    protected RadioButton rbtnNews;
    protected RadioButton rbtnBanner;
    protected Label lbl_Position;
    protected RadioButton rbleftNews;
    protected RadioButton rbRightNews;
    protected Label lbl_Date;
    protected TextBox txtDate;
    protected CustomValidator CustomValidator1;
    protected ValidationSummary ValidationSummary1;
    protected Label lblToDate;
    protected TextBox txtToDate;
    protected CustomValidator cus_ComDate;
    protected CustomValidator CustomValidator2;
    protected Label lbl_Active;
    protected CheckBox cbActive;
    protected Label lblDivNews;
    protected Label lbl_Title;
    protected TextBox txtTitle;
    protected Label lbl_Des;
    protected TextBox txtDescription;
    protected Label lblDivBanner;
    protected Label lblImage;
    protected FileUpload fp_Banner;
    protected LinkButton btn_save;
    protected LinkButton btn_Cancel;
    
    /// <summary>
    /// Supplies DateConvertion, used wherever a typed date is turned into a parseable one, and the
    /// menu setup called on first load.
    /// </summary>
    cls_Common objCommon = new cls_Common();

    ResourceManager rm;
    CultureInfo ci;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);
        string str = "";
        str += "<script language='javascript'>";
        // These calls pass localized message texts to client-side functions by position, so their
        // order must match the parameters those functions expect.
        str += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');" ;
        str += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "','"
            + rm.GetString("Alert_EntertheTitle", ci) + "','" + rm.GetString("Alert_EntertheDescription", ci) + "','" + rm.GetString("Alert_Are_you_sure_to_Save", ci) + "','" + rm.GetString("Alert_SelectanImageFile", ci) + "');";
        str +="SetAlertCheckDate('" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        str += "</script>";
        // Registering under a fixed key adds the script only once per page render.
        Page.RegisterStartupScript("SetAlertMessages", str);
       

        // Runs on every request, postbacks included. A user without add rights is redirected even
        // when posting a save, and the redirect ends the request before the click handler runs.
        UserRights();
        if (!IsPostBack)
        {
           
            // The client date format is only set on first load. After that, the hidden field keeps
            // it across postbacks through its posted value.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            
            objCommon.menu("Others", "53");
            
        }
    }
    protected void btn_save_Click(object sender, EventArgs e)
    {
        // Proceeds only when every validator passed, including the three server-side date checks
        // below.
        if (Page.IsValid)
        {
            NewsEventData obj = new NewsEventData();
            int Active = 0;
            int Left = 0;
            int Right = 0;
            string fname = "";

            string banTitle = "";
            string banDes = "";

            DataSet ds = new DataSet();

            string mdf = Convert.ToString(Session["MDateFormat"]);
            // Both dates go through DateConvertion with the session's MDateFormat, so
            // Convert.ToDateTime below can parse them. Text it cannot parse throws there.
            string ins_date = objCommon.DateConvertion(mdf, txtDate.Text);
            string ins_Todate = objCommon.DateConvertion(mdf, txtToDate.Text);


            DateTime dt_CurrentdDate = System.DateTime.Now.Date;
            DateTime dt_Todate = Convert.ToDateTime(ins_Todate);
            DateTime dt_Fromdate = Convert.ToDateTime(ins_date);


            // The checks run in order: a To date before today, then a From date after the To date.
            // Each writes a message and stops without saving. Example: From two days ahead with To
            // one day ahead passes the first check and fails the second.
            if (dt_Todate < dt_CurrentdDate)
            {
                lblError.Text = rm.GetString("TemporaryWeekDaySetting_PastDate", ci);
                return;
            }
            if (dt_Fromdate > dt_Todate)
            {
                lblError.Text = rm.GetString("TemporaryWeekDaySetting_FromDateToDate", ci);
                return;
            }
            //Check the FromDate and Todate
            ds = obj.CheckthedateYearSettings(dt_Fromdate, dt_Todate);

            // A RESULT of "0" from CheckthedateYearSettings rejects the range. The first row is
            // read without a count check, so the call must return at least one row.
            if (ds.Tables[0].Rows[0]["RESULT"].ToString() == "0")
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert(' Invalid Fromdate or Todate');", true);
                return;
            }
            // News branch: title and description are trimmed, their single quotes doubled, and
            // then HTML-encoded. No image name is sent.
            if (rbtnNews.Checked)
            {
                // Each checked box or radio becomes 1, otherwise 0. The two position radios are
                // read separately and passed as separate values.
                if (cbActive.Checked)
                {
                    Active = 1;
                }
                if (rbleftNews.Checked)
                {
                    Left = 1;
                }
                if (rbRightNews.Checked)
                {
                    Right = 1;
                }
                obj.insertNews(ins_date, ins_Todate, Server.HtmlEncode(txtTitle.Text.Trim().Replace("'", "''")), Server.HtmlEncode(txtDescription.Text.Trim().Replace("'", "''")), 
                Active, fname, Left, Right, 0, 0, Convert.ToString(Session["EmpAutoID"]), "I", 0);

            }
            else
            {
                if (cbActive.Checked)
                {
                    Active = 1;
                }
                if (rbleftNews.Checked)
                {
                    Left = 1;
                }
                if (rbRightNews.Checked)
                {
                    Right = 1;
                }
                // Banner branch: title and description stay empty. Only the file's own name is
                // kept, and a non-image extension stops the save before any insert.
                if (fp_Banner.FileName != "")
                {
                    fname = Path.GetFileName(fp_Banner.FileName);
                    if (!IsImageFile(fname))
                    {
                        lblError.Text = rm.GetString("Alert_SelectanImageFile", ci);
                        return;
                    }
                }
                // The row is inserted before the file is written. With no file chosen, the row
                // carries an empty image name and nothing is saved to disk.
                obj.insertNews(ins_date, ins_Todate, banTitle, banDes, Active, fname, Left, Right, 0, 0, Convert.ToString(Session["EmpAutoID"]), "I", 0);

                DataSet ds1 = new DataSet();
                // The stored image name is read back from the last row of selectAllNews, and that
                // name, not the upload's, decides the file name on disk.
                ds1 = obj.selectAllNews();
                int m = ds1.Tables[0].Rows.Count - 1;
                string s = ds1.Tables[0].Rows[m]["NewsEventImage"].ToString();
                if (fp_Banner.FileName != "")
                {
                    // Path.GetFullPath normalizes the folder, so the prefix test below compares
                    // like with like.
                    string bannerDir = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory + "Banners\\");
                    string path = Path.GetFullPath(Path.Combine(bannerDir, Path.GetFileName(s)));
                    // The file is written only when the resolved path lies inside Banners, names a
                    // file rather than the folder itself, and has an image extension. Example: a
                    // stored name of "..\x.png" is cut to "x.png" by GetFileName and saved as
                    // Banners\x.png. An empty name resolves to the folder itself and is skipped.
                    if (path.StartsWith(bannerDir, StringComparison.OrdinalIgnoreCase) && path.Length > bannerDir.Length && IsImageFile(path))
                    {
                        fp_Banner.PostedFile.SaveAs(path);
                    }
                }
            }


            // On success, the alert is followed by location.replace, which moves to the list page
            // without leaving this form in the browser history.
            String cstext2 = "alert('"+rm.GetString("Alert_NewsEvents_Saved_Successfully", ci)+"');location.replace('Organization_NewsView.aspx');";

            Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", cstext2, true);
        }
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("Organization_NewsView.aspx");
    }
    /// <summary>
    /// Sets the text of every label, radio, button and validator message from the resource manager
    /// for the given culture. It is called on each load, including postbacks.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("UserGroups_NewsEvents", ci);
        lbl_NewsBanner.Text = rm.GetString("NewsEvents_NewsBanner", ci);
        lbl_Active.Text = rm.GetString("rbtn_EmployeeMaster_Active", ci);
        lbl_Date.Text = rm.GetString("OnDuty_InDate", ci);
        lbl_Des.Text = rm.GetString("Designation_DesignationDesc", ci);
        lbl_Position.Text = rm.GetString("NewsEvents_Position", ci);
        lbl_Title.Text = rm.GetString("NewsEvents_Title", ci);
        lblImage.Text = rm.GetString("NewsEvents_Image", ci);
        lblDivNews.Text = rm.GetString("NewsEvents_News", ci);
        lblDivBanner.Text = rm.GetString("rbtn_Banner", ci);
        rbleftNews.Text = rm.GetString("RblLeftNewsEvents", ci);
        rbRightNews.Text = rm.GetString("RblRightNewsEvents", ci);
        rbtnNews.Text = rm.GetString("NewsEvents_News", ci);
        rbtnBanner.Text = rm.GetString("rbtn_Banner", ci);
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        lblToDate.Text = rm.GetString("OnDuty_OutDate", ci);
        CustomValidator1.ErrorMessage = rm.GetString("Validator_Holidays_FromDate", ci);
        cus_ComDate.ErrorMessage = rm.GetString("Msg_GrearterThanFrmDate", ci);
        CustomValidator2.ErrorMessage = rm.GetString("Validator_Holidays_ToDate2", ci);
    }

    /// <summary>
    /// Scratch fields shared by the three validators. Each call overwrites them, so nothing carries
    /// over between calls.
    /// </summary>
    string strFromdate;
    string strTodate;
    string gstrDateFormat;
    /// <summary>
    /// Validates that To is on or after From, using TimeSpan.Days of the difference. Example: From
    /// on the 10th and To on the 9th gives -1, which fails and queues an alert. Any parse or
    /// conversion exception is swallowed, leaving e.IsValid as it was passed in.
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtDate.Text;
            strTodate = txtToDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime dtTimeOut = DateTime.Parse(strTodate);
            DateTime dtTimeIn = DateTime.Parse(strFromdate);

            TimeSpan difTimeSpan = dtTimeOut.Subtract(dtTimeIn);
            int days = difTimeSpan.Days;

            if (days >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
                // This lookup passes no culture, so it uses the thread's current UI culture rather
                // than ci.
                String cstext2 = rm.GetString("Alert_FromDateShouldLesser");
                Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", "alert('" + cstext2 + "');", true);
            }
        }
        catch
        {
        }
    }




    /// <summary>
    /// Fails when the From date lies before today; a From date one day in the past gives -1 days.
    /// Exceptions are handled as in CompareDate.
    /// </summary>
    public void CompareCurrentdate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);


            DateTime dtTimeOut = Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime dtTimeIn = DateTime.Parse(strFromdate);

            TimeSpan difTimeSpan = dtTimeIn.Subtract(dtTimeOut);
            int days = difTimeSpan.Days;

            if (days >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
               
                string cstext2 = rm.GetString("Alert_From_Date_Should_not_be_lesser_than_current_date", ci);
                Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", "alert('" + cstext2 + "');", true);
            }
        }
        catch
        {
        }
    }
    /// <summary>
    /// Same rule as CompareCurrentdate, applied to the To date.
    /// </summary>
    public void CompareTodate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strTodate = txtToDate.Text;

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);


            DateTime dtTimeOut = Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime dtTimeIn = DateTime.Parse(strTodate);

            TimeSpan difTimeSpan = dtTimeIn.Subtract(dtTimeOut);
            int days = difTimeSpan.Days;

            if (days >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
                string cstext2 = rm.GetString("Alert_To_Date_Should_not_be_lesser_than_current_date", ci);
                Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", "alert('" + cstext2 + "');", true);
            }
        }
        catch
        {
        }
    }
    /// <summary>
    /// Looks up the "addPrv" right for id 53, the same id passed to objCommon.menu, and the
    /// session's user group. No row means no access, and Response.Redirect ends the request.
    /// </summary>
    void UserRights()
    {
        Cls_CheckUser obj = new Cls_CheckUser();
        DataSet ds = obj.checkRights(53, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");


        if (ds.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("OrganizationLandingPage.aspx");
        }
    }

    /// <summary>
    /// Checks the final extension, case-insensitively, against a fixed list. "Photo.JPG" passes,
    /// while "a.jpg.exe" and a name without an extension fail.
    /// </summary>
    private static bool IsImageFile(string name)
    {
        string ext = Path.GetExtension(name);
        if (string.IsNullOrEmpty(ext))
        {
            return false;
        }
        string[] allowed = { ".jpg", ".jpeg", ".png", ".gif", ".bmp" };
        return Array.IndexOf(allowed, ext.ToLowerInvariant()) >= 0;
    }

   
}
