/*
 * Lets a user rename one country record whose ID comes from the query string. Every request first
 * loads the base page, reads the employee ID and language from session, builds a resource manager
 * for that language, localizes the labels and checks modify rights, redirecting away when they are
 * missing. Only the first request loads the stored country name into the text box. Saving checks
 * for a name clash through CheckCountryInsertUpdate, then either shows a message or updates the
 * record and sends the browser back to the country list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;

public class Masters_TA_UI_Master_CountryModify : Base.BasePage
{
    protected Label lbl_HeaderCountry;
    protected SiteMapPath site;
    protected Label lbl_IndicatesMandatoryFields;
    protected Label lbl_CountryName;
    protected TextBox txt_CountryName;
    protected RequiredFieldValidator RequiredFieldValidator3;
    protected LinkButton btn_save;
    protected LinkButton btn_Cancel;
    protected ValidationSummary ValidationSummary1;

    ResourceManager rm;
    CultureInfo ci;    
    String strSetAlert;
    int CID;
    int EmpID;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    cls_Common objcommon = new cls_Common();
    GenericEventdata objgeneric = new GenericEventdata();

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        EmpID = Convert.ToInt32(Session["EmpAutoID"].ToString());
        //Getting User Selection of Language
        String strPreferedCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language gives the resource base name, and every lookup below passes the
        // current thread culture as ci.
        rm = new ResourceManager(strPreferedCulture, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);

        // A user without modify rights is redirected here, before the query string is read or any
        // data is fetched.
        UserRights();

        // Convert.ToInt32 on a null string gives 0, so a request without ID asks Getcountry for
        // country 0.
        CID = Convert.ToInt32(Request.QueryString["ID"]);
        txt_CountryName.Focus();
        
        // The confirm dialog appears only when client validation passes; otherwise the script
        // returns false and no postback happens.
        btn_save.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');" + "return false;";

       
        // Filling the text box on postback would overwrite the user's edit before btn_save_Click
        // reads it.
        if (!IsPostBack)
        {
            DataSet ds_Country = new DataSet();
            string strUserGroupName = string.Empty;
            strUserGroupName = Convert.ToString(Session["UserGroupName"]);
            ds_Country = objgeneric.Getcountry(CID, strUserGroupName);
            // Only the first row of the first table is used.
            txt_CountryName.Text = ds_Country.Tables[0].Rows[0]["country"].ToString();
            ds_Country.Dispose();
            strSetAlert += "<script language='javascript'>";
            strSetAlert += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);
            objcommon.menu("EmployeeMaster", "225");

           
        }
    }
    protected void btn_save_Click(object sender, EventArgs e)
    {
        int count;
        // The name is trimmed and its apostrophes are doubled, so " O'Hara " becomes "O''Hara".
        string strCountryName = txt_CountryName.Text.Trim().Replace("'", "''");
        // Mode "M" with the current CID; a positive count means the name is already declared, and
        // nothing is updated.
        count = objgeneric.CheckCountryInsertUpdate("M", CID, strCountryName);

        if (count > 0)
        {
            Message(rm.GetString("Masters_Generic_Country_Already_Declared", ci));
            return;
        }
        objgeneric.Updatecountry(CID, strCountryName, EmpID);
        string strScript = "alert('" + rm.GetString("Alert_Countrymodifiedsuccessfully", ci) + "');" +
                "location.replace('TA_UI_Master_CountryList.aspx');";
        // location.replace swaps the history entry, so Back does not return to this form after the
        // alert.
        Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", strScript, true);
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_CountryList.aspx");
    }

    private void LoadStrings(CultureInfo ci)
    {
        //Form view
        lbl_CountryName.Text = rm.GetString("Country_Name", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
       
        RequiredFieldValidator3.ErrorMessage = rm.GetString("Validator_Country_Country", ci);

        lbl_HeaderCountry.Text = rm.GetString("Masters_Generic_Country", ci);
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

    }

    /// <summary>
    /// Needs a row for right 225 with modifyPrv for the session's user group; an empty table
    /// redirects to the landing page.
    /// </summary>
    private void UserRights()
    {
        //Function for getting Access Rights
        ds_Checkuser = objCheckUser.checkRights(225, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        //Check for Modify Rights
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }




}
