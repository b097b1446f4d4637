/*
 * Edits one stored SMS notification template, picked by the TemplateId query value. Every request
 * checks the user group's modify right and redirects away if it is missing, sends localized alert
 * texts to client script, and relabels controls from the resource set named by the session
 * language. The first load only fills the form from the template row and shows the panels and tag
 * list that match the template's name. Saving checks the required fields for that name, writes the
 * form through SMSNotification, clears five session keys and returns the browser to the list. The
 * filter link opens a report page in filter mode for the same template id.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TA;
using Payroll;
using System.Data;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Reflection;

public partial class Masters_SMS_TemplateModify : Base.BasePage
{
    /// <summary>
    /// ASP.NET builds a new page object for each request, so these helpers and every field below
    /// start fresh on each postback and keep nothing between requests.
    /// </summary>
    cls_Common objCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    SMSNotification objsms = new SMSNotification();

    /// <summary>
    /// Filled by UserRights; only the row count of its first table is read.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    string gstrUserGroupName = string.Empty;
    DataSet ds_Templates = new DataSet();
    /// <summary>
    /// Used by btn_save_Click to build its one script block; Page_Load declares a local of the same
    /// name, which hides this field there.
    /// </summary>
    string strScript = string.Empty;
    /// <summary>
    /// rm and ci are set at the start of Page_Load, before UserRights, LoadStrings and any event
    /// handler read them, so that order must stay.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Read from the session on every load and passed to the update as the modifying employee for
    /// the audit trail.
    /// </summary>
    int EmployeeID;
    string source_Language;
    string Status = "";
    /// <summary>
    /// Assigned only on the first load; the postback handlers read the TemplateId query value again
    /// instead.
    /// </summary>
    int TemplateID;
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session's active language string is used as the base name of a resource set in the
        // App_GlobalResources assembly, so each language has its own set.
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        // The culture is the thread's current one and is not derived from source_Language; the
        // language choice reaches the text only through the resource base name.
        ci = Thread.CurrentThread.CurrentCulture;
         site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);


         string strScript = "";
         strScript = strScript + "<script language='javascript'>";
         // The twelve localized texts are positional arguments to the client function
         // SetAlertMessages, so adding, removing or reordering one shifts every later message.
         strScript = strScript + "SetAlertMessages('" + rm.GetString("Alert_ChooseSMSReceiver", ci) + "','" + rm.GetString("Alert_SelectNotificationtriggeraftervalue", ci)
       + "','" + rm.GetString("Alert_EntervalidNotificationtriggeraftervalue", ci) + "','"
       + rm.GetString("Alert_EntervalidNotificationtriggereveryvalue", ci) + "','" + rm.GetString("Alert_EntervalidLessHoursLimitation", ci) + "','" + rm.GetString("Alert_SelectLessHoursLimitation", ci) + "','" + rm.GetString("Alert_EnterNumberofdaysfieldvalue", ci)
       + "','" + rm.GetString("Alert_EntervalidNumberinNumberofdays", ci) + "','" + rm.GetString("Alert_EnterMessage", ci) + "','" + rm.GetString("Alert_SelectTags", ci) + "','" + rm.GetString("Alert_Are_you_sure_to_Save", ci) + "','" + rm.GetString("Alert_SelectNotificationtriggereveryvalue", ci) + "');";
         strScript = strScript + "</script>";
        
         // Registered on first loads and postbacks alike under one fixed key, so the block is
         // written once per response.
         Page.RegisterStartupScript("SetAlertMessages", strScript);

        if (!IsPostBack)
         {

             // Menu id 244 is the same id UserRights checks the modify privilege against.
             this.objCommon.menu("Configuration", "244");

         }
        // Runs on every request before any control is filled; Response.Redirect with only a URL
        // ends the request, so nothing after it runs for a group without the right.
        UserRights();
        LoadStrings(ci);
        // Expects EmpAutoID in the session as an integer string; an empty value makes
        // Convert.ToInt32 throw a FormatException.
        EmployeeID = Convert.ToInt32(Convert.ToString(Session["EmpAutoID"])); //For Audit Trail
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        if (!IsPostBack)
        {
            // A missing query value converts to 0 and a non-numeric one throws; the form is filled
            // only if the lookup returns a row for that id.
            TemplateID = Convert.ToInt32(Request.QueryString["TemplateId"]);
            bindTemplateDetails(TemplateID);
        }

        // Rebuilt on each request with the same query id embedded, so the receivers page opens for
        // the template being edited.
        btn_AddReceivers.OnClientClick = "return navi('SMSReceivers.aspx?TemplateID=" + Convert.ToInt32(Request.QueryString["TemplateId"]) + "')";
    }

    #region User Defined Functions

    //LoadStrings
    private void LoadStrings(CultureInfo ci)
    {
        // Called on every request, not just the first load, so labels follow the active language
        // after postbacks too.
        lblTemplatename.Text = rm.GetString("lblTemplatename", ci);
        // The two non-breaking spaces set a gap before the link and button texts.
        lnkbtnChooseFilter.Text = "&nbsp;&nbsp;" + rm.GetString("lnkbtnChooseFilter", ci);
        lblReceivers.Text = rm.GetString("lblReceivers", ci);
        btn_AddReceivers.Text = "&nbsp;&nbsp;" + rm.GetString("btn_AddReceivers", ci);
        lbllateNotifcation.Text = rm.GetString("lbllateNotifcation", ci);
        // The header is fixed English text and does not come from the resource set.
        lbl_Header.Text = "SMS Template Modify";
        lblContinuousabsent.Text = rm.GetString("lblContinuousabsent", ci);
        lblDays.Text = rm.GetString("lblDays", ci);
        lblContinuousLateEntry.Text = rm.GetString("lblContinuousLateEntry", ci);
        lblContinuousLateEntry1.Text = rm.GetString("lblContinuousLateEntry1", ci);
        lbllessHoursLimit.Text = rm.GetString("lbllessHoursLimit", ci);
        lblEmployeeNotification.Text = rm.GetString("lblEmployeeNotification", ci);
        lblTags.Text = rm.GetString("lblTags", ci);
        smsbtn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        smsbtnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lblMessage.Text = rm.GetString("lblMessage", ci);
        lblreceivershdr.Text = rm.GetString("AddReceivers", ci);
    }

    //UserRights
    private void UserRights()
    {
        // Asks for the modify privilege on menu 244 for the session's user group; the result must
        // contain at least one table, or Tables[0] throws.
        ds_Checkuser = objCheckUser.checkRights(244, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    /// <summary>
    /// Reads only the first row of the first table and lets the exact template name decide which
    /// optional panels, labels and tag list appear.
    /// </summary>
    private void bindTemplateDetails(int TempID)
    {
        DataSet ds = new DataSet();
        ds = objsms.SelectTemplateDetails(TempID);
          // With no table or no row the form stays blank, no panel is shown and the notification
          // radio list is left unset.
          if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
          {
              txtTemplateName.Text = Convert.ToString(ds.Tables[0].Rows[0]["TemplateName"]);
              txtReceivers.Text = Convert.ToString(ds.Tables[0].Rows[0]["Receivers"]);
              txtMessage.Text = Convert.ToString(ds.Tables[0].Rows[0]["Message"]);
              hdnFilters.Value = Convert.ToString(ds.Tables[0].Rows[0]["Filters"]);
              hdnReportType.Value = Convert.ToString(ds.Tables[0].Rows[0]["ReportType"]);
              txtTags.Text = Convert.ToString(ds.Tables[0].Rows[0]["Tags"]);

              // Each branch shows its panels by adding display:block; panels a branch does not
              // name keep the style the markup gives them. A name that matches no branch binds no
              // tag list.
              if (txtTemplateName.Text == "Late Entry")
              {
                  lateEntry.Style.Add("display", "block");
                  lbllateNotification1.Style.Add("display", "block");
                  Continuous_lateEntry.Style.Add("display", "block");
                  // Late Entry and both Absent templates use the lbllateNotification1 text, while
                  // Early Exit and Less Hours Worked use EarlyNotification.
                  lbllateNotification1.Text = rm.GetString("lbllateNotification1", ci);
                  // First_TriggeringTime fills the trigger-after box and Second_TriggeringTime the
                  // trigger-every box, the two values btn_save_Click requires for Late Entry.
                  txtlateNotification.Text = Convert.ToString(ds.Tables[0].Rows[0]["First_TriggeringTime"]);
                  txtContinuousLateEntry.Text = Convert.ToString(ds.Tables[0].Rows[0]["Second_TriggeringTime"]);
                  BindTags("LateEntry");
              }
              else if (txtTemplateName.Text == "Early Exit")
              {
                  lateEntry.Style.Add("display", "block");
                  lbllateNotification1.Style.Add("display", "block");
                  lbllateNotification1.Text = rm.GetString("EarlyNotification", ci);
                  txtlateNotification.Text = Convert.ToString(ds.Tables[0].Rows[0]["First_TriggeringTime"]);
                  BindTags("EarlyExit");
              }
              else if (txtTemplateName.Text == "Less Hours Worked")
              {
                  LessHours.Style.Add("display", "block");
                  lateEntry.Style.Add("display", "block");
                  lbllateNotification1.Style.Add("display", "block");
                  lbllateNotification1.Text = rm.GetString("EarlyNotification", ci);
                  txtlateNotification.Text = Convert.ToString(ds.Tables[0].Rows[0]["First_TriggeringTime"]);
                  txtlessHoursLimit.Text = Convert.ToString(ds.Tables[0].Rows[0]["LessHrsLimitation"]);
                  BindTags("LessHours");
              }

              else if (txtTemplateName.Text == "Absent - Single Day")
              {
                  lateEntry.Style.Add("display", "block");
                  lbllateNotification1.Style.Add("display", "block");
                  lbllateNotification1.Text = rm.GetString("lbllateNotification1", ci);
                  txtlateNotification.Text = Convert.ToString(ds.Tables[0].Rows[0]["First_TriggeringTime"]);
                  BindTags("AbsentSingleDay");
              }
              else if (txtTemplateName.Text == "Continuous Absent")
              {
                  ContinuousAbsent.Style.Add("display", "block");
                  lateEntry.Style.Add("display", "block");
                  lbllateNotification1.Style.Add("display", "block");
                  lbllateNotification1.Text = rm.GetString("lbllateNotification1", ci);
                  txtlateNotification.Text = Convert.ToString(ds.Tables[0].Rows[0]["First_TriggeringTime"]);
                  txtContinuousabsent.Text = Convert.ToString(ds.Tables[0].Rows[0]["Continue_AbsentDays"]);
                  BindTags("AbsentContinuousDay");

              }
              else if (txtTemplateName.Text == "Leave Application - Apply" || txtTemplateName.Text == "Leave Application - Forward" || txtTemplateName.Text == "Leave Application - Approved" || txtTemplateName.Text == "Leave Application - Rejected")
              {
                  // For the application templates the trigger box and the filter link are
                  // disabled, so neither can be changed from this page.
                  EmployeeNotification.Style.Add("display", "block");
                  lateEntry.Style.Add("display", "block");
                  lnkbtnChooseFilter.Enabled = false;
                  txtlateNotification.Enabled = false;
                  lbllateNotification1.Text = rm.GetString("lbllateNotification1", ci);
                  BindTags("LeaveApplication");
              }
              else if (txtTemplateName.Text == "Permission Application - Apply" || txtTemplateName.Text == "Permission Application - Forward" || txtTemplateName.Text == "Permission Application - Approved" || txtTemplateName.Text == "Permission Application - Rejected")
              {
                  EmployeeNotification.Style.Add("display", "block");
                  lateEntry.Style.Add("display", "block");
                  lbllateNotification1.Style.Add("display", "block");
                  txtlateNotification.Enabled = false;
                  lbllateNotification1.Text = rm.GetString("lbllateNotification1", ci);
                  lnkbtnChooseFilter.Enabled = false;
                  BindTags("PermissionApplication");
              }
              else if (txtTemplateName.Text == "OnDuty - Apply" || txtTemplateName.Text == "OnDuty - Forward" || txtTemplateName.Text == "OnDuty - Approved" || txtTemplateName.Text == "OnDuty - Rejected")
              {
                  EmployeeNotification.Style.Add("display", "block");
                  lateEntry.Style.Add("display", "block");
                  lbllateNotification1.Style.Add("display", "block");
                  txtlateNotification.Enabled = false;
                  lbllateNotification1.Text = rm.GetString("lbllateNotification1", ci);
                  lnkbtnChooseFilter.Enabled = false;
                  BindTags("OnDuty");
              }
              
              // The column is compared with the text "True", which is what Convert.ToString gives
              // for a boolean true; any other value, including a database null that converts to an
              // empty string, selects "0".
              if (Convert.ToString(ds.Tables[0].Rows[0]["ToEmployee"])=="True")
              { rbtnEmployeeNotification.SelectedValue = "1"; }
              else { rbtnEmployeeNotification.SelectedValue = "0"; }
          }
    }


    /// <summary>
    /// Clears the list, binds the Tags column as both value and text, then adds the placeholder.
    /// </summary>
    private void BindTags(string TemplateName)
    {
        
        ddlTags.Items.Clear();
        DataSet ds = new DataSet();
        ds = objsms.SelectTagDetailsUsingTemplate(TemplateName);
        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            ddlTags.DataSource = ds;
            ddlTags.DataValueField = "Tags";
            ddlTags.DataTextField = "Tags";
            ddlTags.DataBind();
        }
        // The placeholder "Insert Tags" with value "0" is inserted after DataBind so binding
        // cannot remove it; it is at index 0 even when no tags are found.
        ListItem li = new ListItem();
        li.Value = "0";
        li.Text = "Insert Tags";
        ddlTags.Items.Insert(0, li);
    }


    #endregion

    /// <summary>
    /// Picks the report page from the template name and opens it in filter mode for the same
    /// template id; for any other name the script block holds no call and nothing opens.
    /// </summary>
    protected void btnChooseFilters_Click(object sender, EventArgs e)
    {

        String strScript = "";
        strScript = "<script language='javascript'>";

        if (txtTemplateName.Text == "Late Entry" || txtTemplateName.Text == "Early Exit")
        {
            // Late Entry and Early Exit share one report page and differ only in the TemplateName
            // parameter, for example Early Exit sends EarlyExit.
            string reportType = txtTemplateName.Text == "Late Entry" ? "LateEntry" : "EarlyExit";
            strScript = strScript + "openURL('../Reports/TA_UI_Report_LateInstance.aspx?Source=SMSTemplate&TemplateName=" + reportType + "&TemplateId=" + Convert.ToInt32(Request.QueryString["TemplateId"]) + "');";
        }
        else if (txtTemplateName.Text == "Less Hours Worked")
        {
            strScript = strScript + "openURL('../Reports/TA_UI_Report_LessHoursWorked.aspx?Source=SMSTemplate&TemplateName=LessHours&TemplateId=" + Convert.ToInt32(Request.QueryString["TemplateId"]) + "');";
        }
        else if (txtTemplateName.Text == "Absent - Single Day" || txtTemplateName.Text == "Continuous Absent")
        {
            // Both absent templates send AbsentSingle to the same page.
            strScript = strScript + "openURL('../Reports/TA_UI_Report_Absentes.aspx?Source=SMSTemplate&TemplateName=AbsentSingle&TemplateId=" + Convert.ToInt32(Request.QueryString["TemplateId"]) + "');";
        }

        strScript = strScript + "</script>";
        Page.RegisterStartupScript("open report window", strScript);
    }

    protected void btnBack_Click(object sender, EventArgs e)
    {

        // Clears the same five session keys that a successful save clears before leaving for the
        // list.
        Session["hdnfldUsergroup"] = string.Empty;
        Session["strUsergrpName"] = string.Empty; //Clearing Session  strUsergrpName
        Session["ExistingTemplate"] = string.Empty;
        Session["EMailParentId"] = string.Empty;
        Session["hdnSMSFilters"] = string.Empty;
        Response.Redirect("SMS_TemplateList.aspx");

    }
    /// <summary>
    /// Each failed check registers one alert and returns, so only the first missing field is
    /// reported and nothing is saved.
    /// </summary>
    protected void btn_save_Click(object sender, EventArgs e)
    {
        strScript = "";
        if (txtTemplateName.Text == "")
        {
            strScript = strScript + "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("Alert_Templatenameshouldnotbeempty", ci) + "');";
            strScript = strScript + "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
            return;
        }

        if (txtReceivers.Text == "")
        {
            strScript = strScript + "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("Alert_Enterthereceivers", ci) + "');";
            strScript = strScript + "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
            return;
        }
        // The trigger-after value is required for the five timed templates only.
        if (txtTemplateName.Text == "Late Entry" || txtTemplateName.Text == "Early Exit" || txtTemplateName.Text == "Less Hours Worked" || txtTemplateName.Text == "Continuous Absent" || txtTemplateName.Text == "Absent - Single Day")
        {

            if (txtlateNotification.Text == "")
            {
                strScript = strScript + "<script language='javascript'>";
                strScript = strScript + "alert('" + rm.GetString("Alert_EntertheNotificationtriggeraftervalue", ci) + "');";
                strScript = strScript + "</script>";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
                return;
            }
        }
        // The message and tag checks sit in the last else branch, so they apply only to names
        // other than the five timed templates. For example, Late Entry with an empty message
        // passes once its two trigger boxes are filled.
        if (txtTemplateName.Text == "Late Entry")
        {
            if (txtContinuousLateEntry.Text == "")
            {
                strScript = strScript + "<script language='javascript'>";
                strScript = strScript + "alert('" + rm.GetString("Alert_EntertheNotificationtriggereveryvalue", ci) + "');";
                strScript = strScript + "</script>";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
                return;
            }
        }
        else if (txtTemplateName.Text == "Less Hours Worked")
        {
            if (txtlessHoursLimit.Text == "")
            {
                strScript = strScript + "<script language='javascript'>";
                strScript = strScript + "alert('" + rm.GetString("Alert_EntertheLessHoursLimitation", ci) + "');";
                strScript = strScript + "</script>";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
                return;
            }
        }
        else if (txtTemplateName.Text == "Continuous Absent")
        {
            if (txtContinuousabsent.Text == "")
            {
                strScript = strScript + "<script language='javascript'>";
                strScript = strScript + "alert('" + rm.GetString("Alert_Enterthecontinuousabsentfieldvalue", ci) + "');";
                strScript = strScript + "</script>";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
                return;
            }
        }
        else if (txtTemplateName.Text != "Early Exit" && txtTemplateName.Text != "Absent - Single Day")
        {
            if (txtMessage.Text == "")
            {
                strScript = strScript + "<script language='javascript'>";
                strScript = strScript + "alert('" + rm.GetString("Alert_EntertheMessage", ci) + "');";
                strScript = strScript + "</script>";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
                return;
            }
            if (txtTags.Text == "")
            {
                strScript = strScript + "<script language='javascript'>";
                strScript = strScript + "alert('" + rm.GetString("Alert_SelectTags", ci) + "');";
                strScript = strScript + "</script>";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
                return;
            }
        }

        // 1 when the first radio item is selected, otherwise 0.
        int EmployeeNotification = (rbtnEmployeeNotification.Items[0].Selected) ? 1 : 0;

        // The template id is read from the query string again because TemplateID is not kept
        // across postbacks. An empty continuous-absent box is sent as 0, while a non-number or a
        // value outside -32768 to 32767 throws before the update runs.
        objsms.UpdatingSMSTemplateDetails(Convert.ToInt32(Request.QueryString["TemplateId"]), Convert.ToString(txtReceivers.Text),
            Convert.ToString(txtlateNotification.Text), Convert.ToString(txtContinuousLateEntry.Text), Convert.ToString(txtMessage.Text), Convert.ToString(EmployeeID),
            EmployeeNotification, Convert.ToString(txtlessHoursLimit.Text), string.IsNullOrEmpty(txtContinuousabsent.Text) ? Convert.ToInt16(0) : Convert.ToInt16(txtContinuousabsent.Text)
            , Convert.ToString(hdnFilters.Value), Convert.ToString(hdnReportType.Value), Convert.ToString(txtTags.Text));


        // Same five keys as the back button clears, done only after the update call returns.
        Session["hdnfldUsergroup"] = string.Empty;
        Session["strUsergrpName"] = string.Empty; //Clearing Session  strUsergrpName
        Session["ExistingTemplate"] = string.Empty;
        Session["EMailParentId"] = string.Empty;
        Session["hdnSMSFilters"] = string.Empty;
        // The alert shows first, then location.replace swaps this page for the list in the browser
        // history, so Back does not return to the submitted form.
        strScript += "<script language='javascript'>";
        strScript = strScript + "alert('" + rm.GetString("Alert_SMSTemplateModifiedSuccessfully", ci) + "');";
        strScript += "location.replace('SMS_TemplateList.aspx');";
        strScript += "</script>";
        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
    }
}
