/*
 * Lists SMS templates in a DevExpress grid and lets users with modify rights enable or disable the
 * selected ones. Every request builds a ResourceManager from the session language, applies the
 * rights for menu id 244, localizes captions and binds the grid from a DataSet cached in
 * ViewState. The enable and disable handlers send the comma-separated ids in hdnSelectRow to
 * SMSNotification, clear the cache and reload the page through a client script. While rows render,
 * the grid events color disabled statuses red and gather enabled and disabled template ids into
 * hidden fields that go to the browser.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Reflection;
using Base;
using DevExpress.Web;
using DevExpress.Web.Data;

public class Masters_SMS_TemplateList : BasePage
{
    protected Label lbl_Header;
    protected SiteMapPath site;
    protected HiddenField hdnSelectRow;
    protected HiddenField hdnGetAllid;
    protected ASPxGridView grdSmstemplate;
    protected HiddenField hdnDisabledData;
    protected HiddenField hdnEnabledData;
    protected LinkButton btn_Enable;
    protected LinkButton btn_Disable;

    cls_Common objCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    SMSNotification objsms = new SMSNotification();
    private DataSet ds_Checkuser = new DataSet();
    private DataSet ds_Templates = new DataSet();
    string gstrUserGroupName = string.Empty;
    string strScript = string.Empty;
    #region Declaration
    /// <summary>
    /// Set in Page_Load before any handler reads them; ResourceManager.GetString returns null for a
    /// missing key, and a null concatenates as empty text.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Read from Session EmpAutoID on every load and passed as the acting employee to the status
    /// updates.
    /// </summary>
    int EmployeeID;
    string source_Language;
    #endregion Declartion

    #region Application Instance
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(Context.ApplicationInstance));
        }
    }
    #endregion Application Instance

    /// <summary>
    /// Runs on every request, postbacks included, so rights, captions and the grid binding are
    /// redone before any button handler runs.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language string is the resource base name inside the App_GlobalResources
        // assembly, and the current thread culture picks the localized strings.
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        if (!Page.IsPostBack)
        {
            // The menu for this page is set only on the first request.
            objCommon.menu("Configuration", "244");
        }
        
        
        // UserRights may redirect away when the group has no rights row; LoadStrings needs the
        // ResourceManager built above.
        this.UserRights();
        this.LoadStrings(ci);
        EmployeeID = Convert.ToInt32(Convert.ToString(Session["EmpAutoID"]));
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // This runs after UserRights, so for any group other than SuperAdmin it hides both buttons
        // even when modify rights were granted.
        if (gstrUserGroupName != "SuperAdmin")
        {
            btn_Enable.Visible = false;
            btn_Disable.Visible = false;
        }
       // Binding on every load keeps the grid filled before the click handlers run.
       BindTemplates();
    }
    /// <summary>
    /// Binds the template data to grid
    /// </summary>
    private void BindTemplates()
    {
        
        // A cached DataSet converts to its type name, so only a missing or cleared entry reaches
        // the query; the enable and disable handlers clear it by storing an empty string.
        if (Convert.ToString(ViewState["SMSTemplate"]) == "")
        {
            ds_Templates = objsms.SelectTemplateDetails(0);
        }
        else
        {
            ds_Templates = (DataSet)ViewState["SMSTemplate"];
        }
        // With no table or no rows the grid is not bound, but the empty DataSet is still cached
        // below, so later postbacks reuse it without querying again.
        if ((ds_Templates.Tables.Count > 0) && (ds_Templates.Tables[0].Rows.Count > 0))
        {
            grdSmstemplate.DataSource = ds_Templates;
           grdSmstemplate.DataBind();
         
        }
        ViewState["SMSTemplate"] = ds_Templates;
    }

    
    #region /* LoadStrings - To load the label text from the resource files*/
    /// <summary>
    /// Content Loading from resource Files
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(CultureInfo ci)
    {
        // The leading non-breaking spaces pad the link text.
        btn_Enable.Text = "&nbsp;&nbsp;" + rm.GetString("SMSTemplateList_btnEnable", ci);
        btn_Disable.Text = "&nbsp;&nbsp;" + rm.GetString("SMSTemplateList_btnDisable", ci);

        // Column indexes follow the grid's column order in the markup, so reordering columns there
        // changes which caption lands on which column.
        grdSmstemplate.Columns[2].Caption = rm.GetString("SMSTemplateList_TemplateName", ci);
        grdSmstemplate.Columns[3].Caption = rm.GetString("SMSTemplateList_Message", ci);
        grdSmstemplate.Columns[4].Caption = rm.GetString("email_Status", ci);
        grdSmstemplate.Columns[5].Caption = rm.GetString("SMSTemplateList_LastModified", ci);
        lbl_Header.Text = rm.GetString("SMSTemplateList_Header", ci);
        
    }
    #endregion

    // This function execute when page lands to check User Rights For this page
    #region /*User Rights*/
    /// <summary>
    /// Different grants are given for different usergroups are handling in this function
    /// </summary>
    private void UserRights()
    {
        // Looks up rights for page id 244 and the session user group; an empty result sends the
        // user to the landing page.
        ds_Checkuser = objCheckUser.checkRights(244, Convert.ToInt32(Session["userGroup_Id"]),"");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
          
            // A null modifyPrv, or any value other than 1, hides both status buttons.
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                btn_Disable.Visible = true;
                btn_Enable.Visible = true;
            }
            else
            {
                btn_Disable.Visible = false;
                btn_Enable.Visible = false;
            }
        }
        else
        {
            // Response.Redirect ends the response here, so the rest of Page_Load does not run.
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    #endregion
    #region /*Action Button Click Functions of Buttons like New,Delete etc...*/
    /// <summary>
    /// Event to occur when click on Enable Button. Template will be Enabled.
    /// </summary>
    protected void btn_Enable_Click(object sender, EventArgs e)
    {
        // hdnSelectRow carries the selected ids, passed unchanged to UpdatingSMSTemplateStaus with
        // the Enable action and the acting employee.
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            objsms.UpdatingSMSTemplateStaus(Convert.ToString(hdnSelectRow.Value), "Enable", EmployeeID);
            // Clearing the cache entry makes BindTemplates query again; the script then reloads
            // the page with location.replace, so the grid shows the new status without adding a
            // history entry.
            ViewState["SMSTemplate"] = "";
            string strAlert = "alert('" + rm.GetString("Alert_SMSTemplateenabledsuccessfully", ci) + "');location.replace('SMS_TemplateList.aspx');";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strAlert, true);
        }
        else
        {
            // This overload takes raw markup, so the script tags are written by hand here, while
            // the call above passes true to have them added.
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("Alert_Norecordstoenable", ci) + "')";
            strScript += "</script>";

            Page.RegisterStartupScript("DelAlert1", strScript);

        }
    }
    /// <summary>
    /// Action to occur when Disable button is clicked. Template will be Disabled.
    /// </summary>
    protected void btn_Disable_Click(object sender, EventArgs e)
    {
        // Mirrors the enable handler with the Disable action and its own alert text.
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            objsms.UpdatingSMSTemplateStaus(Convert.ToString(hdnSelectRow.Value), "Disable", EmployeeID);
            ViewState["SMSTemplate"] = "";
           
            string strAlert = "alert('" + rm.GetString("Alert_SMSTemplatedisabledsuccessfully", ci) + "');location.replace('SMS_TemplateList.aspx');";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strAlert, true);
        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("Alert_Norecordstodisable", ci) + "')";
            strScript += "</script>";

            Page.RegisterStartupScript("DelAlert1", strScript);

        }
    }
    #endregion
    #region /*--------Grid View Events for editing and deleting the records----------------*/
    /// <summary>
    /// Edit Button for edit corresponding row and passing values through queruystring to Modification page
    /// </summary>
    /// <param name="sender"></param>
    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        // The row's template id travels in the link's CommandName; a non-numeric value makes
        // Convert.ToInt32 throw before the redirect.
        LinkButton ddl = sender as LinkButton;
        int TemplateId = Convert.ToInt32(ddl.CommandName);
        Response.Redirect("SMS_TemplateModify.aspx?TemplateId=" + TemplateId);
    }
    #endregion

 
    /// <summary>
    /// To Change properties based what to show for enable or disable status
    /// </summary>
    protected void grdSmstemplate_HtmlDataCellPrepared(object sender, ASPxGridViewTableDataCellEventArgs e)
    {
        // Finds the status label in the row's template cells; only the exact text Disabled is
        // colored red.
        Label lblstatus = (Label)grdSmstemplate.FindRowCellTemplateControl(e.VisibleIndex, null, "lblStatus");

        if (Convert.ToString(lblstatus.Text) == "Disabled")
        {
            lblstatus.ForeColor = System.Drawing.Color.Red;
        }

    }
   

    protected void Page_UnLoad(object sender, EventArgs e)
    {
     
    }
    /// <summary>
    /// Grid View Row Prepared
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void grdSmstemplate_HtmlRowPrepared(object sender, ASPxGridViewTableRowEventArgs e)
    {
        // Only data rows carry a template id, so header, footer and other row types are ignored.
        if (e.RowType == GridViewRowType.Data)
        {
            // The resource manager and culture are rebuilt the same way Page_Load builds them, so
            // this handler does not depend on those fields already being set.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;

            Label lbltext = (Label)grdSmstemplate.FindRowCellTemplateControl(e.VisibleIndex, null, "lblStatus");

            if (lbltext != null)
            {
                if (lbltext.Text == "Enabled")
                {
                    lbltext.Text  = "Enabled";
                    // Ids are appended to a comma-separated list without repeats; for example,
                    // with hdnEnabledData at 3,7, a row with id 7 is found at index 1 and skipped,
                    // while id 9 makes it 3,7,9.
                    if (hdnEnabledData.Value == string.Empty)
                    {
                        hdnEnabledData.Value = e.GetValue("Templateid").ToString();
                    }
                    else if (Array.IndexOf(hdnEnabledData.Value.Split(','), e.GetValue("Templateid").ToString()) < 0)
                    {
                        hdnEnabledData.Value = hdnEnabledData.Value + "," + e.GetValue("Templateid").ToString();
                    }
                }
                else if (lbltext.Text == "Disabled")
                {
                    // Disabled rows go to hdnDisabledData by the same rule; a label with any other
                    // text adds to neither list.
                    if (hdnDisabledData.Value == string.Empty)
                    {
                        hdnDisabledData.Value = e.GetValue("Templateid").ToString();
                    }
                    else if (Array.IndexOf(hdnDisabledData.Value.Split(','), e.GetValue("Templateid").ToString()) < 0)
                    {
                        hdnDisabledData.Value = hdnDisabledData.Value + "," + e.GetValue("Templateid").ToString();
                    }
                }
            }
        }
    }

    public Masters_SMS_TemplateList()
    {
    }
}
