/*
 * Add form for an employee category. Access is limited to groups that have the add right on menu
 * 94. The handler checks the cumulative weekly hours (greater than 0, at most 168) and the daily
 * hours (exactly HH:MM, at most 24). It then rejects a name that already exists, and otherwise
 * inserts the category. On success the browser shows an alert and replaces the page with the
 * category list.
 */
using System;
using System.Data;
using System.Web;


using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Data.SqlClient;
using Resources;
using System.Text;
using Base;

public partial class Masters_TA_UI_Master_EmployeeCategoryAdd : Base.BasePage
{
    ResourceManager rm;
    CultureInfo ci;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    string strSetAlert;
    cls_Common objcommon = new cls_Common(); 
    protected override void Page_Load(object sender, EventArgs e)
    {
        base .Page_Load(sender, e);
        string source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci =Thread.CurrentThread.CurrentCulture;
        // The breadcrumb control uses the site map provider named in the session.
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        
        LoadStrings(ci);
        // Checked on every request, postbacks included. A user without a rights row is redirected
        // before any save can run.
        UserRights();
        txtCategory.Focus();
        if (!IsPostBack)
        {
            // The confirm prompt appears only after the client validators pass; returning false
            // otherwise blocks the postback.
            btn_save.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";
            strSetAlert += "<script language='javascript'>";
            strSetAlert += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);
            objcommon.menu("EmployeeMaster", "94");
        }
    }

    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(94, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");

        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    protected  void btn_save_Click(object sender, EventArgs e)
    {        
        
        int CAT_ID = 0;
        // A missing CatID converts to 0.
        CAT_ID = Convert.ToInt32(Request.QueryString["CatID"]);
        // Single quotes are doubled before the duplicate check and the insert.
        string category = Convert.ToString(txtCategory.Text.Trim().Replace("'", "''"));
        DataSet ds = new DataSet();
        CategoryEventData objCategoryEventData = new CategoryEventData();
        // The duplicate check runs before the hour checks, but its result is used only after all
        // of them pass.
        ds = objCategoryEventData.CheckDuplicate("I", category, CAT_ID);

        bool strFlexible = false;
        string MonToSatWorkHrs = Convert.ToString(txt_MonToSatWorkHrs.Text.Trim());
        string WeekdayWorkHrs = Convert.ToString(txt_WeekdayWorkHrs.Text.Trim());
        string[] TimeFieldValidationCheck;

        decimal manHrs;
        decimal workHrs;

        // The colon becomes a decimal point, so "40:30" parses as 40.30 and the minutes are
        // compared as hundredths.
        if (!decimal.TryParse(MonToSatWorkHrs.Replace(':', '.'), out manHrs))
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_MinimumMandatoryCumulativeWorkHrs", ci) + "');", true);
            return;
        }
        if (!decimal.TryParse(WeekdayWorkHrs.Replace(':', '.'), out workHrs))
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_EntervalidDailyMinimumWorkingHrs", ci) + "');", true);
            return;
        }

        if (manHrs <= 0)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_MinimumMandatoryCumulativeWorkHrs", ci) + "');", true);
            return;
        }
        // Example: "168:00" becomes 168.00 and passes; "168:30" becomes 168.30 and is rejected.
        if (manHrs > 168)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_MinimumMandatoryCumulativeWorkHrs168", ci) + "');", true);
            return;
        }

        string strbox = Convert.ToString(txt_WeekdayWorkHrs.Text.Trim());
        string scriptValidTime;
        string scriptValidTime1;
        string scriptInvalidTime;

        // Only the daily field is format-checked. It must split into exactly two parts of two
        // characters each: "08:30" passes, while "8:30" or "0830" is rejected.
        TimeFieldValidationCheck = strbox.Split(':');
        if (TimeFieldValidationCheck.Length == 2)
        {
            if (TimeFieldValidationCheck[0].Length != 2)
            {
                scriptValidTime = "<script language=\"javascript\">";
                scriptValidTime = scriptValidTime + "alert('" + rm.GetString("Alert_EntervalidDailyMinimumWorkingHrs", ci) + "');";
                scriptValidTime += "</script>";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", scriptValidTime, false);
                return;
            }
            if (TimeFieldValidationCheck[1].Length != 2)
            {
                scriptValidTime1 = "<script language=\"javascript\">";
                scriptValidTime1 = scriptValidTime1 + "alert('" + rm.GetString("Alert_EntervalidDailyMinimumWorkingHrs", ci) + "');";
                scriptValidTime1 += "</script>";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", scriptValidTime1, false);
                return;
            }
        }
        else
        {
            scriptInvalidTime = "<script language=\"javascript\">";
            scriptInvalidTime = scriptInvalidTime + "alert('" + rm.GetString("Alert_EntervalidDailyMinimumWorkingHrs", ci) + "');";
            scriptInvalidTime += "</script>";
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", scriptInvalidTime, false);
            return;
        }

        // Example: "24:00" becomes 24.00 and passes; "24:30" becomes 24.30 and is rejected.
        if (workHrs > 24)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_DailyMinimumWorkingHrsshouldbelesserthan24Hrs", ci) + "');", true);
            return;
        }

        if (rbtnFlexibleYes.Checked)
        {
            strFlexible = true;
        }
       
        // The insert happens only when the duplicate query returns a table with no rows. If it
        // returns no tables, nothing is saved and no message is shown.
        if (ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_EmployeeCategoryalreadyexists", ci) + "');", true);
                return;
            }
            else
            {
                // The hour values are stored as the trimmed text typed, colons included, with the
                // session's EmpAutoID as the acting user.
                objCategoryEventData.InsertUpdate("I", txtCategory.Text.Trim().Replace("'", "''"), Convert.ToString(Session["EmpAutoID"]), CAT_ID, strFlexible, MonToSatWorkHrs, WeekdayWorkHrs);

                string strScrip = "";
                strScrip += "<script language='javascript'>";
                strScrip += "alert('" + rm.GetString("Alert_EmployeeCategorysavedsuccessfully", ci) + "');";
                // location.replace swaps the page out of browser history, so Back does not return
                // to the submitted form.
                strScrip += "location.replace('TA_UI_Master_EmployeeCategorylist.aspx');";
                strScrip += "</script>";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", strScrip, false);
            }
        }
      
    }
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Category.Text = rm.GetString("Master_Category", ci);
        lbl_Header.Text = rm.GetString("Master_Category", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lbl_MonToSatWorkHrs.Text = rm.GetString("Master_Category_MondayToSaturday", ci);
        lbl_WeekdayWorkHrs.Text = rm.GetString("Master_Category_WeekDay", ci);
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        RequiredFieldValidator3.ErrorMessage = rm.GetString("Validator_EnterCategory", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Alert_EnterMinimumMandatoryCumulative", ci);
        RequiredFieldValidator4.ErrorMessage = rm.GetString("Alert_EnterDailyMinimumWorkingHrs", ci);
        lblFlexibleTimings.Text = rm.GetString("FlexibleTimings", ci);
        rbtnFlexibleYes.Text = rm.GetString("Yes", ci);
        rbtnFlexibleNo.Text = rm.GetString("Grid_False", ci);
    }
    /// <summary>
    /// Leaves without saving; the server-side redirect discards anything entered.
    /// </summary>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_EmployeeCategorylist.aspx");
    }
}
