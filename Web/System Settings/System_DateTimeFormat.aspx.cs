/*
 * Lets a user pick one of several date formats and time formats and save them as their display
 * preference. On the first request the radio buttons are preset by comparing session format
 * strings with each button's text, so a button's Text is the stored format value. Saving copies
 * the checked buttons' texts into session and the database, and also resolves display formats
 * through appSettings keyed by those texts. If a cached login timestamp exists for the employee,
 * the logout is recorded, the cache entry dropped and the session cleared. A script alert then
 * sends the browser to the index page.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;

public partial class System_Settings_System_DateTimeFormat : Base.BasePage
{

    DataSet ds = new DataSet();
    ShiftExchange objshift = new ShiftExchange();
    cls_Common objCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    EmployeeEventData ObjEmployeeEventData = new EmployeeEventData();
    ResourceManager rm; string strDate; string strTime;

    protected  override void  Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string lan = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Rebuilt every request, since both LoadStrings and InsertOrUpdate read it.
        rm = new ResourceManager(lan,Assembly.Load("App_GlobalResources"));
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        if (!Page.IsPostBack)
        {
            objCommon.menu("Configuration", "67");
            DateandTimeFormatWhilePageLoading();
            // This GetString call passes no culture, so the text follows the thread's UI culture,
            // not ci.
            btn_Add.OnClientClick = "return confirm('" + rm.GetString("Alert_ConfirmSave") + "');return false;";
        }
        // Runs after the handlers are set up, on every request. A redirect here ends the request
        // before a postback's click handler runs.
        UserRights();
    }

    private void LoadStrings(CultureInfo ci)
    {
        lbl_DateFormat.Text = rm.GetString("DateandTimeFormat_DateFormat", ci);
        lbl_TimeFormat.Text = rm.GetString("DateandTimeFormat_TimeFormat", ci);
        lbl_HeaderDateandTimeFormat.Text = rm.GetString("Menu_SystemSettings_DateandTimeFormat", ci);
        btn_Add.Text = "&nbsp;&nbsp" + rm.GetString("btn_Save", ci);
    }

    /// <summary>
    /// A rights row must exist for page 67 with viewPrv equal to 1, or the user is redirected. The
    /// save button shows only when modifyPrv is also 1. For example, viewPrv 1 and modifyPrv 0
    /// shows the page with the button hidden. A null in either column counts as not granted.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(67, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                Response.Redirect("SystemLandingPage.aspx");
            }
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                btn_Add.Visible = true;
            }
            else
            {
                btn_Add.Visible = false;
            }
        }
        else
        {
            Response.Redirect("SystemLandingPage.aspx");
        }
    }

    private void DateandTimeFormatWhilePageLoading()
    {
        // Convert.ToString turns a missing session value into an empty string, so the Equals calls
        // below never see null. With no stored format, no button is checked.
        strDate = Convert.ToString(Session["MDateFormat"]);
        strTime = Convert.ToString(Session["MTimeFormat"]);

        // Compared exactly and case-sensitively with each button's text. Only a text identical to
        // the stored value checks that button.
        if (strDate.Equals(rbtnddmmyyyy.Text))
        {
            rbtnddmmyyyy.Checked = true;
        }
        if (strDate.Equals(rbtnmdyy.Text))
        {
            rbtnmdyy.Checked = true;
        }
        if (strDate.Equals(rbtnmmddyy.Text))
        {
            rbtnmmddyy.Checked = true;
        }
        if (strDate.Equals(rbtnmmddyyyy.Text))
        {
            rbtnmmddyyyy.Checked = true;
        }
        if (strDate.Equals(rbtnyymmdd.Text))
        {
            rbtnyymmdd.Checked = true;
        }
        if (strDate.Equals(rbtnyyyymmdd.Text))
        {
            rbtnyyyymmdd.Checked = true;
        }
        if (strDate.Equals(rbtnddmmmyy.Text))
        {
            rbtnddmmmyy.Checked = true;
        }
        if (strTime.Equals(rbtnhmmsstt.Text))
        {
            rbtnhmmsstt.Checked = true;
        }
        if (strTime.Equals(rbtnhhmmsstt.Text))
        {
            rbtnhhmmsstt.Checked = true;
        }
        if (strTime.Equals(rbtnHmmss.Text))
        {
            rbtnHmmss.Checked = true;
        }
        if (strTime.Equals(rbtnHHmmss.Text))
        {
            rbtnHHmmss.Checked = true;
        }
    }

    private void InsertOrUpdate(string strDate, string strTime)
    {
        // The chosen format text is used as an appSettings key. The value found there becomes the
        // I-prefixed session format, while the M-prefixed entries keep the text itself.
        Session["IDateFormat"] = Convert.ToString(ConfigurationManager.AppSettings[strDate]);
        Session["ITimeFormat"] = Convert.ToString(ConfigurationManager.AppSettings[strTime]);
        Session["MDateFormat"] = strDate;
        Session["MTimeFormat"] = strTime;
        int EmployeeId = Convert.ToInt32(Session["EmpAutoID"]);
        // The zero and the three empty strings are passed as given.
        objshift.InsertorUpdate_DateandTimeFormat(strDate, strTime, EmployeeId, 0, "", "", "");
        if (Session["EmployeeId"] != null)
        {
            string employeeId = Convert.ToString(Session["EmployeeId"]);
            // The cache is keyed by the upper-cased employee id. An empty or absent entry skips
            // the logout block, and the session keeps the new formats.
            string employeetimestamp = Convert.ToString(Cache[Session["EmployeeId"].ToString().ToUpper()]);
            if (employeetimestamp != null && employeetimestamp != string.Empty)
            {
                ObjEmployeeEventData.InsertUpdateLastLogout(employeeId);
                Context.Cache.Remove(Convert.ToString(Session["EmployeeId"]).ToUpper());
                // Clearing the session also discards the format values written above. The database
                // write has already happened by this point.
                Session.Clear();
            }
        }
        String cstext1 = string.Empty;
        cstext1 += "<script language='javascript'>";
        // The alert is followed by location.replace, which sends the browser to the index page
        // without leaving this page in its history.
        cstext1 += "alert('" + rm.GetString("Alert_DateTimeFormat") + "');location.replace('../Index.aspx');";
        cstext1 += "</script>";
        Page.RegisterStartupScript("AlertLogOut", cstext1);
    }

    protected void btn_Add_Click(object sender, EventArgs e)
    {
        // A radio group allows one checked button, so at most one assignment per group takes
        // effect. If none is checked, strDate or strTime is never assigned in this request.
        if (rbtnddmmyyyy.Checked) { strDate = rbtnddmmyyyy.Text; }
        if (rbtnmdyy.Checked) { strDate = rbtnmdyy.Text; }
        if (rbtnmmddyy.Checked) { strDate = rbtnmmddyy.Text; }
        if (rbtnmmddyyyy.Checked) { strDate = rbtnmmddyyyy.Text; }
        if (rbtnyymmdd.Checked) { strDate = rbtnyymmdd.Text; }
        if (rbtnyyyymmdd.Checked) { strDate = rbtnyyyymmdd.Text; }
        if (rbtnddmmmyy.Checked) { strDate = rbtnddmmmyy.Text; }
        if (rbtnhmmsstt.Checked) { strTime = rbtnhmmsstt.Text; }
        if (rbtnhhmmsstt.Checked) { strTime = rbtnhhmmsstt.Text; }
        if (rbtnHmmss.Checked) { strTime = rbtnHmmss.Text; }
        if (rbtnHHmmss.Checked) { strTime = rbtnHHmmss.Text; }
        InsertOrUpdate(strDate, strTime);
    }
}
