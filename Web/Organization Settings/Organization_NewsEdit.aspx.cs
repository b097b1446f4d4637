/*
 * Edits an existing news item or banner whose id comes from the nId query string. On every request
 * it localizes labels, passes localized alert texts to the page's script functions, and checks
 * modify rights. On first load it fills the form from getNews and picks the news or banner layout
 * depending on whether the title is empty. divId, set during that fill, is passed to the client
 * function ShowMe at the end of Page_Load; on postbacks it keeps its default of 0. ViewState
 * carries the item id and the old banner path between requests. After the custom date validators
 * pass, btn_save_Click uses both to update the record, replace the banner file and return to the
 * news list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using DataAccessLayer ;

public partial class Organization_Settings_Organization_NewsEdit : Base.BasePage
{
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();

    NewsEventData news=new NewsEventData();
    cls_Common objCommon = new cls_Common();
    System.Resources.ResourceManager rm;
    System.Globalization.CultureInfo ci;
    /// <summary>
    /// Scratch strings that the three date validators overwrite on each call.
    /// </summary>
    string strFromdate, gstrDateFormat, strTodate;
    /// <summary>
    /// Full disk path of the current banner image; built on first load and kept in ViewState for
    /// the save.
    /// </summary>
    string strLocation = "";
    /// <summary>
    /// 1 selects the news layout and 2 the banner layout; it stays 0 when nothing was loaded in
    /// this request.
    /// </summary>
    int divId;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string culture = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(culture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
   
        string scriptstr = "";
        scriptstr += "<script language='javascript'>";
        // Hands localized message texts to the page's script functions so that client-side checks
        // alert in the user's language.
        scriptstr = scriptstr + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis",ci) + "');";                
        scriptstr = scriptstr + "SetAlertMessages('" + rm.GetString("Alert_EnterDate",ci) + "','" + rm.GetString("Alert_EnterToDate",ci) + "','" + rm.GetString("Alert_EntertheTitle",ci) + "','" + rm.GetString("Alert_EntertheDescription",ci) + "','" + rm.GetString("Alert_Are_you_sure_to_Save",ci) + "','" + rm.GetString("Alert_SelectanImageFile",ci) + "');";
        scriptstr = scriptstr + "SetAlertCheckDate('" + rm.GetString("Alert_Validdatemonthfourdigit",ci) + "','" + rm.GetString("Alert_Invalidyearentry",ci) + "','" + rm.GetString("Alert_Invalidmonthentry",ci) + "','" + rm.GetString("Alert_Invaliddateentry",ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY",ci) + "','" + rm.GetString("Alert_Entertime",ci) + "','" + rm.GetString("Alert_Invalidvalueforhours",ci) + "','" + rm.GetString("Alert_Invalidvalueforminites",ci) + "','" + rm.GetString("Alert_Invalidtimeformat1",ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime",ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM",ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT",ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime",ci) + "','" + rm.GetString("Alert_Invalidvalueforhours",ci) + "','" + rm.GetString("Alert_Invalidvalueforminites",ci) + "');";
        scriptstr = scriptstr + "</script>";                

        // Registered on every request, postbacks included, so the script functions get their texts
        // after a save attempt as well.
        this.Page.RegisterStartupScript("SetAlertMessages", scriptstr);

        // Called before the first-load branch, so a user without modify rights is redirected
        // before any record is read.
        UserRights();

        if (Page.IsPostBack == false)
        {
            objCommon.menu("Others", "53");

            //to retain the date format
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            txtDate.Focus();

            if (Request.QueryString["nId"] != "" && Request.QueryString["nId"] != null)
            {

                // The id is kept both in Session and in ViewState; the save reads the ViewState
                // copy and clears the Session copy.
                int i = Convert.ToInt16(Request.QueryString["nId"]);
                Session["nId"] = i;
                ViewState["nId"] = i;
               
                DataSet ds = new DataSet();
                ds = news.getNews(i);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows[0]["NewsEventFromDate"] != System.DBNull.Value)
                    {
                        // The stored date is reformatted with MDateFormat, the same format
                        // DateConvertion is given when the form is validated and saved.
                        txtDate.Text = DateTime.Parse(ds.Tables[0].Rows[0]["NewsEventFromDate"].ToString()).ToString(Session["MDateFormat"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["NewsEventToDate"] != System.DBNull.Value)
                    {
                        txtToDate.Text = DateTime.Parse(ds.Tables[0].Rows[0]["NewsEventToDate"].ToString()).ToString(Session["MDateFormat"].ToString());
                    }

                    string Title = ds.Tables[0].Rows[0]["NewsEventTitle"].ToString();

                    // An empty title marks a banner record; the title and description boxes then
                    // stay empty.
                    if (Title.Length == 0)
                    {
                        rbtnBanner.Checked = true;
                        divId = 2;

                        if (Convert.ToInt16(ds.Tables[0].Rows[0]["NewsEventActive"]) == 1)
                        {
                            cbActive.Checked = true;
                        }
                        else
                        {
                            cbActive.Checked = false;
                        }

                        if (Convert.ToInt16(ds.Tables[0].Rows[0]["LeftNewsEvent"]) == 1)
                        {
                            rbleftNews.Checked = true;
                        }
                        else
                        {
                            rbleftNews.Checked = false;
                        }

                        if (Convert.ToInt16(ds.Tables[0].Rows[0]["RightNewsEvent"]) == 1)
                        {
                            rbRightNews.Checked = true;
                        }
                        else
                        {
                            rbRightNews.Checked = false;
                        }

                        // The path is saved to ViewState even when no file exists at it, so the
                        // save can remove a replaced banner; the preview image is set only when
                        // the file is present.
                        if (ds.Tables[0].Rows[0]["NewsEventImage"] != System.DBNull.Value)
                        {
                            ViewState["strLocation"] = "";
                            String ImageName = ds.Tables[0].Rows[0]["NewsEventImage"].ToString();

                            strLocation = AppDomain.CurrentDomain.BaseDirectory + "Banners\\";
                            strLocation += ImageName;

                            ViewState["strLocation"] = strLocation;

                            if (System.IO.File.Exists(strLocation) == true)
                            {
                                imgBanner.ImageUrl = "~/Banners/" + ImageName;
                            }

                        }

                    }
                    else
                    {

                        rbtnNews.Checked = true;

                        // HtmlDecode reverses the HtmlEncode that btn_save_Click applies to the
                        // title and description.
                        txtTitle.Text = Server.HtmlDecode(Title);
                        txtDescription.Text = Server.HtmlDecode(Convert.ToString(ds.Tables[0].Rows[0]["NewsEventDescription"]));
                        divId = 1;

                        if (Convert.ToInt16(ds.Tables[0].Rows[0]["NewsEventActive"]) == 1)
                        {
                            cbActive.Checked = true;
                        }
                        else
                        {
                            cbActive.Checked = false;
                        }

                        if (Convert.ToInt16(ds.Tables[0].Rows[0]["LeftNewsEvent"]) == 1)
                        {
                            rbleftNews.Checked = true;
                        }
                        else
                        {
                            rbleftNews.Checked = false;
                        }

                        if (Convert.ToInt16(ds.Tables[0].Rows[0]["RightNewsEvent"]) == 1)
                        {
                            rbRightNews.Checked = true;
                        }
                        else
                        {
                            rbRightNews.Checked = false;
                        }

                    }
                }
            }

        }

        // Runs on every request. After a postback divId is 0, because the field is not kept
        // between requests.
        string styleStr = "<script language='javascript' type='text/javascript'>";
        styleStr += " ShowMe('" + divId + "')";
        styleStr += " </script>";
        this.RegisterStartupScript("setDivId", styleStr);

    }
    /// <summary>
    /// Fills labels, radio and button texts and validator messages from the resources for the given
    /// culture.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)    
    {
        lbl_Header.Text = rm.GetString("UserGroups_NewsEvents",ci);
        
        lbl_NewsBanner.Text = rm.GetString("NewsEvents_NewsBanner",ci);
        lbl_Active.Text = rm.GetString("rbtn_EmployeeMaster_Active",ci);
        lbl_Date.Text = rm.GetString("OnDuty_InDate",ci);
        lbl_Des.Text = rm.GetString("Designation_DesignationDesc",ci);
        lbl_Position.Text = rm.GetString("NewsEvents_Position",ci);
        lbl_Title.Text = rm.GetString("NewsEvents_Title",ci);
        RequiredFieldValidator2.ErrorMessage = rm.GetString("Reqfiled_Title",ci);
        RequiredFieldValidator3.ErrorMessage = rm.GetString("rfv_EnterDescription",ci);
        
        rbleftNews.Text = rm.GetString("RblLeftNewsEvents",ci);
        rbRightNews.Text = rm.GetString("RblRightNewsEvents",ci);
        rbtnNews.Text = rm.GetString("NewsEvents_News",ci);
        rbtnBanner.Text = rm.GetString("rbtn_Banner",ci);
        btn_save.Text =  "&nbsp;&nbsp;" + rm.GetString("btn_Save",ci);
        btn_Cancel.Text=  "&nbsp;&nbsp;" + rm.GetString("btn_Back",ci);

        lblToDate.Text = rm.GetString("OnDuty_OutDate", ci);
        CustomValidator1.ErrorMessage = rm.GetString("Validator_Holidays_FromDate",ci);
        cus_ComDate.ErrorMessage = rm.GetString("Msg_GrearterThanFrmDate",ci);
        CustomValidator2.ErrorMessage = rm.GetString("Validator_Holidays_ToDate2",ci);

        lblImage.Text = rm.GetString("NewsEvents_Image",ci);
        lblDivNews.Text = rm.GetString("NewsEvents_News",ci);
        lblDivBanner.Text = rm.GetString("rbtn_Banner",ci);

        RequiredFieldValidator2.ErrorMessage = rm.GetString("Reqfiled_Title",ci);
        RequiredFieldValidator3.ErrorMessage = rm.GetString("rfv_EnterDescription",ci);
    }

    /// <summary>
    /// Converts both text dates with DateConvertion using MDateFormat and compares them in whole
    /// days. A from date of the 10th and a to date of the 12th gives 2 and is valid; the same day
    /// gives 0 and is also valid. A negative difference fails and registers an alert.
    /// </summary>
    public void CompareDate(Object s, ServerValidateEventArgs e)
    {

        try
        {
            strFromdate = txtDate.Text;
            strTodate = txtToDate.Text;

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime resultDate = DateTime.Parse(strTodate);
            DateTime InitialDate = DateTime.Parse(strFromdate);
            // TimeSpan.Days truncates toward zero, so a gap shorter than a full day counts as 0.
            TimeSpan Days = resultDate.Subtract(InitialDate);
            int days = Days.Days;


            if (days >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;

                string msg = rm.GetString("Alert_FromDateShouldLesser");
                this.Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", "alert('" + msg + "');", true);
            }

        }
        catch
        {

        }
    }

    /// <summary>
    /// The from date minus today in whole days must be 0 or more, so today itself is accepted.
    /// </summary>
    public void CompareCurrentdate(Object s, ServerValidateEventArgs e)
    {

        try
        {
            strFromdate = txtDate.Text;

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime resultDate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime InitialDate = DateTime.Parse(strFromdate);
            TimeSpan Days = InitialDate.Subtract(resultDate) ;
            int days = Days.Days;


            if (days >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;

                string msg = rm.GetString("Alert_From_Date_Should_not_be_lesser_than_current_date",ci);
                this.Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", "alert('" + msg + "');", true);
            }

        }
        catch
        {

        }
    }
    /// <summary>
    /// Same rule as CompareCurrentdate, applied to the to date.
    /// </summary>
    public void CompareTodate(Object s, ServerValidateEventArgs e)
    {

        try
        {
            strTodate = txtToDate.Text;

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

            DateTime resultDate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime InitialDate = DateTime.Parse(strTodate);
            TimeSpan Days = InitialDate.Subtract(resultDate) ;

            int days = Days.Days;


            if (days >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;

                string msg = rm.GetString("Alert_To_Date_Should_not_be_lesser_than_current_date",ci);
                this.Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", "alert('" + msg + "');", true);
            }

        }
        catch
        {

        }
    }
   
    /// <summary>
    /// Asks checkRights for page 53 with the "modifyPrv" argument. Any returned row counts as
    /// permission; none sends the user back to the news list.
    /// </summary>
    private void UserRights()
    {
       
        Cls_CheckUser objcheck = new  Cls_CheckUser();

        DataSet ds;
        ds = objcheck.checkRights(53, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        if (ds.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("Organization_NewsView.aspx");
        }

        
    }
    /// <summary>
    /// Runs only when every validator passed. Check boxes become 1/0 flags, and an uploaded file
    /// must have an image extension. The to date may not lie before today. The record is then
    /// updated, and only afterwards is the banner file on disk replaced.
    /// </summary>
    protected void btn_save_Click(object sender, EventArgs e)
    {
        if (!Page.IsValid)
        {
            return;
        }
        int Active = 0, LeftNews = 0, RightNews = 0;
        string filename = "";

        if (cbActive.Checked == true)
        {
            Active = 1;
        }

        if (rbleftNews.Checked == true)
        {
            LeftNews = 1;
        }

        if (rbRightNews.Checked == true)
        {
            RightNews = 1;
        }



        if (fp_Banner.FileName != "")
        {
            if (!IsImageFileName(fp_Banner.FileName))
            {
                lblError.Text = rm.GetString("Alert_SelectanImageFile", ci);
                return;
            }
            // The stored file name is the item id plus the upload's extension: id 15 and
            // "photo.PNG" give "15.PNG". Without an upload, filename stays empty.
            filename = Convert.ToString(ViewState["nId"]) + System.IO.Path.GetExtension(fp_Banner.FileName);
        }

        string dateString = Convert.ToString(Session["MDateFormat"]);

        string strdate = objCommon.DateConvertion(dateString, txtDate.Text);

        string strtoDate = objCommon.DateConvertion(dateString, txtToDate.Text);

        DateTime CheckDate = DateTime.Now.Date;

        // Convert.ToDateTime parses the converted text with the thread's current culture.
        DateTime startTime1 = Convert.ToDateTime(strtoDate);

        if (startTime1 < CheckDate)
        {
            lblError.Text = rm.GetString("TemporaryWeekDaySetting_PastDate", ci);
            return;
        }
        // Updates the record using the mode string "U" and the id from ViewState, with the title
        // and description HTML-encoded.
        news.insertNews(strdate, strtoDate, Server.HtmlEncode(txtTitle.Text), Server.HtmlEncode( txtDescription.Text)  , Active, filename, LeftNews, RightNews, 0, 0, Convert.ToString(Session["EmpAutoID"]), "U", Convert.ToInt16(ViewState["nId"]));


        if (fp_Banner.FileName != "")
        {
            // The old banner is deleted before the new one is written. This removes an old
            // "15.jpg" when "15.png" is uploaded, and clears the way when the name is unchanged.
            strLocation = Convert.ToString(ViewState["strLocation"]);
            if (System.IO.File.Exists(strLocation) == true)
            {
                System.IO.File.Delete(strLocation);
            }
            string DestinationFile = AppDomain.CurrentDomain.BaseDirectory + "Banners\\" + filename;

            fp_Banner.PostedFile.SaveAs(DestinationFile);
        }

        // Clears the Session copy of the id now that the edit is finished.
        Session["nId"] = null;

        string message = "alert('" + rm.GetString("Alert_NewsEvents_Saved_Successfully",ci) + ".');location.replace('Organization_NewsView.aspx');";
        this.Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", message, true);


        
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("Organization_NewsView.aspx");
    }

    /// <summary>
    /// Accepts a file name when its extension matches a pattern of one of the installed image
    /// decoders. A pattern list such as "*.JPG;*.JPEG" is split on ';', trimmed and stripped of the
    /// leading '*', so ".JPG" matches ".jpg" because case is ignored. A name with no extension is
    /// rejected.
    /// </summary>
    private static bool IsImageFileName(string fileName)
    {
        string extension = System.IO.Path.GetExtension(fileName);
        if (string.IsNullOrEmpty(extension))
        {
            return false;
        }
        foreach (System.Drawing.Imaging.ImageCodecInfo codec in System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders())
        {
            foreach (string pattern in codec.FilenameExtension.Split(';'))
            {
                if (string.Equals(pattern.Trim().TrimStart('*'), extension, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
        }
        return false;
    }
    
}
