/*
 * Lets a user pick a company and edit its leave settings: the approval mode, first- and
 * second-level intimation flags, an approval CC list and the daily-report To and CC addresses.
 * Page_Load runs on every request and sets localized text from the session language. Only on the
 * first request does it fill the company list. Choosing a company clears the form and reloads that
 * company's stored settings, turning stored "True"/"False" values into radio-button choices.
 * Saving turns the checked buttons back into 0/1, writes them with the three text fields in one
 * call, and then reloads the page through a client-side alert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using System.Web.Profile;
using System.Globalization;
using System.Threading; 
using System.Resources;
using System.Reflection;
using System.Data.SqlClient;
using DevExpress.Web;
using System.Data.Sql;


public class Organization_Settings_Organization_LeaveSettingsCompany : Base.BasePage, IRequiresSessionState
{
    protected Label lbl_Header;
    protected SiteMapPath site;
    protected Label lblSelectEmployee;
    // Mono's System.Web has no HtmlIframe; its parser makes an HtmlGenericControl of the tag.
    protected HtmlGenericControl iframePopup;
    protected Label lbl_IndicatesMandatoryFields;
    protected Label lbl_Error;
    protected Label lblCompany;
    protected DropDownList ddlCompany;
    protected RequiredFieldValidator rfvCompany;
    protected Label lbl_LeaveApproval;
    protected RadioButton rbtBoth;
    protected RadioButton rbtEitherOne;
    protected Label lbl_FirstLevelIntimation;
    protected RadioButton rbtFirstLevelYes;
    protected RadioButton rbtFirstLevelNo;
    protected Label lbl_SecondLevelIntimation;
    protected RadioButton rbtSecondLevelYes;
    protected RadioButton rbtSecondLevelNo;
    protected Label lblApprovalCC;
    protected TextBox txtApprovalCC;
    protected System.Web.UI.WebControls.Button btnApprovalCC;
    protected Label lblDailyReportTO;
    protected TextBox txtDailyReportTO;
    protected Label lblDailyReportCC;
    protected TextBox txtDailyReportCC;
    protected LinkButton butAdd;
    protected LinkButton btn_Cancel;

    /// <summary>
    /// Built anew on every request in Page_Load from the session language name, and it must be set
    /// before LoadStrings runs.
    /// </summary>
    private ResourceManager rm;

    /// <summary>
    /// Reads settings by company id and saves them; a new instance is made for each page object, so
    /// nothing carries over between requests.
    /// </summary>
    LeaveSettingsEventData_Angler objLeaveSettingsEventData = new LeaveSettingsEventData_Angler(); 
    ShiftEvenData objShift = new ShiftEvenData();

    cls_Common objClassCommon = new cls_Common();
    
    /// <summary>
    /// Set from the session in Page_Load before BindCompany passes it to SelectCompany.
    /// </summary>
    string gstrUserGroupName = string.Empty;

    protected DefaultProfile Profile
    {
        get { return Context.Profile as DefaultProfile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return this.Context.ApplicationInstance as ASP.global_asax; }
    }

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        CultureInfo ci;
        
        // ToString is called on the session value directly, so a missing language entry throws
        // here before anything else on the page is set up.
        string sessionActiveLanguage = Session["Session_ActiveLanguage"].ToString();
        rm = new System.Resources.ResourceManager(sessionActiveLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
       
        LoadStrings(ci);


        // This must run before BindCompany below, which filters companies by this group name.
        this.gstrUserGroupName = Session["UserGroupName"].ToString();
        // Loads the popup page into the iframe by its rendered client id, which has to match the
        // id the page actually emits; returning false stops the click from posting back.
        btnApprovalCC.Attributes.Add("onclick", "document.getElementById('ctl00_BodyContentPH_iframePopup').src='GetEmailIdsPopup.aspx';return false;");
        // On postbacks the dropdown keeps its items and selection through view state, so rebinding
        // here would reset the user's choice.
        if (!IsPostBack)
        {
            ddlCompany.Focus();
            BindCompany();
            objClassCommon.menu("LeaveSettings", "Company ");
        }
    }
    /// <summary>
    /// Binds CompanyName as the shown text and CompanyId as the value, passing the user group, the
    /// session's level rights and 0 to SelectCompany. If the data set is null or its first table is
    /// empty, the dropdown keeps only the items declared in markup. The other handlers treat the
    /// value "0" as no company chosen.
    /// </summary>
    private void BindCompany()
    {
        DataSet dsCompany = new DataSet(); 
        dsCompany = objShift.SelectCompany(this.gstrUserGroupName, Convert.ToString(Session["LevelRights"]), 0);
        if (dsCompany != null)
        {
            if (dsCompany.Tables[0].Rows.Count > 0)
            {
                ddlCompany.DataSource = dsCompany;
                ddlCompany.DataTextField = "CompanyName";
                ddlCompany.DataValueField = "CompanyId";
                ddlCompany.DataBind();
            }
        }
    }

    /// <summary>
    /// Clearing first makes sure no values from the previously chosen company stay on screen when
    /// the new one has no row or has null columns; choosing "0" leaves the form blank.
    /// </summary>
    protected void ddlCompany_SelectedIndexChanged(object sender, EventArgs e)
    {
        ClearValues();
        if (ddlCompany.SelectedValue != "0")
        {
            getValue(int.Parse(ddlCompany.SelectedValue));
        }
    }
    /// <summary>
    /// Uses only the first row of the first table and fills each control only when its column is
    /// non-null and non-empty, so it depends on ClearValues having run first. In each radio pair,
    /// "False" checks the first button and "True" the second; any other text leaves both unchecked.
    /// For example, Approval "True" with FirstLevelIntimation "False" checks rbtEitherOne and
    /// rbtFirstLevelYes.
    /// </summary>
    protected void getValue(int CompanyId)
    {
        DataSet dsLeaveSettings = new DataSet();
        dsLeaveSettings = objLeaveSettingsEventData.GetLeaveSettingsByComId(CompanyId);

        if (dsLeaveSettings.Tables[0].Rows.Count > 0)
        {
            // A boolean column turns into the text "True" or "False" through ToString, which is
            // why the checks below compare strings.
            if (dsLeaveSettings.Tables[0].Rows[0]["Approval"] != System.DBNull.Value && dsLeaveSettings.Tables[0].Rows[0]["Approval"].ToString() != string.Empty)
            {
                if (dsLeaveSettings.Tables[0].Rows[0]["Approval"].ToString() == "False")
                {
                    rbtBoth.Checked = true;
                }
                else if (dsLeaveSettings.Tables[0].Rows[0]["Approval"].ToString() == "True")
                {
                    rbtEitherOne.Checked = true;
                }
            }
            if (dsLeaveSettings.Tables[0].Rows[0]["FirstLevelIntimation"] != System.DBNull.Value && dsLeaveSettings.Tables[0].Rows[0]["FirstLevelIntimation"].ToString() != string.Empty)
            {
                if (dsLeaveSettings.Tables[0].Rows[0]["FirstLevelIntimation"].ToString() == "False")
                {
                    rbtFirstLevelYes.Checked = true;
                }
                else if (dsLeaveSettings.Tables[0].Rows[0]["FirstLevelIntimation"].ToString() == "True")
                {
                    rbtFirstLevelNo.Checked = true;
                }
            }
            if (dsLeaveSettings.Tables[0].Rows[0]["SecondLevelIntimation"] != System.DBNull.Value && dsLeaveSettings.Tables[0].Rows[0]["SecondLevelIntimation"].ToString() != string.Empty)
            {
                if (dsLeaveSettings.Tables[0].Rows[0]["SecondLevelIntimation"].ToString() == "False")
                {
                    rbtSecondLevelYes.Checked = true;
                }
                else if (dsLeaveSettings.Tables[0].Rows[0]["SecondLevelIntimation"].ToString() == "True")
                {
                    rbtSecondLevelNo.Checked = true;
                }
            }
            if (dsLeaveSettings.Tables[0].Rows[0]["ApprovalCC"] != System.DBNull.Value && dsLeaveSettings.Tables[0].Rows[0]["ApprovalCC"].ToString() != string.Empty)
            {
                txtApprovalCC.Text = dsLeaveSettings.Tables[0].Rows[0]["ApprovalCC"].ToString();
            }
            if (dsLeaveSettings.Tables[0].Rows[0]["ToMail_DailyReport"] != System.DBNull.Value && dsLeaveSettings.Tables[0].Rows[0]["ToMail_DailyReport"].ToString() != string.Empty)
            {
                txtDailyReportTO.Text = dsLeaveSettings.Tables[0].Rows[0]["ToMail_DailyReport"].ToString();
            }
            if (dsLeaveSettings.Tables[0].Rows[0]["CCMail_DailyReport"] != System.DBNull.Value && dsLeaveSettings.Tables[0].Rows[0]["CCMail_DailyReport"].ToString() != string.Empty)
            {
                txtDailyReportCC.Text = dsLeaveSettings.Tables[0].Rows[0]["CCMail_DailyReport"].ToString();
            }
        }
        // The controls already hold their own copies of the strings, so the data set can be
        // cleared and disposed.
        dsLeaveSettings.Clear();
        dsLeaveSettings.Dispose();
    }
    /// <summary>
    /// Resets the six radio buttons and three text boxes but leaves the company selection
    /// untouched.
    /// </summary>
    protected void ClearValues()
    {
        rbtBoth.Checked = false;
        rbtEitherOne.Checked = false;
        rbtFirstLevelYes.Checked = false;
        rbtFirstLevelNo.Checked = false;
        rbtSecondLevelYes.Checked = false;
        rbtSecondLevelNo.Checked = false;
        txtApprovalCC.Text =string.Empty;
        txtDailyReportCC.Text = string.Empty;
        txtDailyReportTO.Text = string.Empty;

    }
    protected void btnApprovalCC_Click(object sender, EventArgs e)
    {
        btnApprovalCC.Attributes.Add("onclick", "window.open('GetEmailIdsPopup.aspx','Test','height=500,top=200,left=250,width=600');return false;");
    }
    /// <summary>
    /// In each radio pair the first button (the one getValue checks for "False") saves as 0 and the
    /// second as 1. If neither button is checked, the value stays at its default of 0, so an
    /// unanswered pair is saved the same as the first option. For example, checking rbtEitherOne
    /// and rbtFirstLevelNo and leaving the second pair blank gives Approval 1, FirstLevel 1 and
    /// SecondLevel 0.
    /// </summary>
    protected void butAdd_Click(object sender, EventArgs e)
    {
        try
        {
            int CompanyId = 0;
            int Approval = 0;
            int FirstLevel = 0;
            int SecondLevel = 0;
            // "0" means no company was chosen: the error label is set and nothing is saved. Any
            // other value must be numeric, or Convert.ToInt32 throws.
            if(ddlCompany.SelectedValue != "0")
            {
                CompanyId = Convert.ToInt32(ddlCompany.SelectedValue);
            }
            else
            {
                lbl_Error.Text = "Select Company";
                return;
            }
            if (rbtBoth.Checked == true)
            {
                Approval = 0;
            }
            else if (rbtEitherOne.Checked == true)
            {
                Approval = 1;
            }
            if (rbtFirstLevelYes.Checked == true)
            {
                FirstLevel = 0;
            }
            else if (rbtFirstLevelNo.Checked == true)
            {
                FirstLevel = 1;
            }
            if (rbtSecondLevelYes.Checked == true)
            {
                SecondLevel =0;
            }
            else if (rbtSecondLevelNo.Checked == true)
            {
                SecondLevel =1;
            }

            // The three address fields are passed exactly as typed, with no trimming or checking.
            objLeaveSettingsEventData.InsertUpdateLeaveSettings(CompanyId, Approval, FirstLevel, SecondLevel, txtApprovalCC.Text,
                txtDailyReportTO.Text, txtDailyReportCC.Text);
            // location.replace reloads the page as a fresh request, so the form comes back with no
            // company chosen, and the post does not stay in the browser history.
            string alertText = "alert('Leave Settings saved successfully');" +
            "location.replace('Organization_LeaveSettingsCompany.aspx')";
            Page.ClientScript.RegisterStartupScript(GetType(), "AlertBox", alertText, true);
        }

        catch (Exception ex)
        {
            throw ex;
        }

    }
    /// <summary>
    /// Only these four controls get resource text; the other labels keep their markup text. Button
    /// captions are prefixed with two non-breaking spaces.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        butAdd.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
    }
    /// <summary>
    /// Leaves without saving anything typed on the form.
    /// </summary>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("Organization_LeaveSettings.aspx");
    }

}
