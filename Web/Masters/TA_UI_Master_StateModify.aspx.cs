/*
 * Edits one state record. The page loads the state named by the ID query value, shows its country
 * in a drop-down and its name in a text box, and saves changes after a duplicate check. Page_Load
 * sets the captions and enforces modify rights for menu code 226 on every request. It fills the
 * form only on the first request, so values posted back are kept. btn_save_Click checks the name,
 * updates the record with the logged-in employee ID and sends the browser to the state list.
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

public partial class Masters_TA_UI_Master_StateModify : Base.BasePage
{
    #region DECLARATIONS
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    GenericEventdata objgeneric = new GenericEventdata();
    cls_Common objCommon = new cls_Common();
    System.Resources.ResourceManager rm;
    System.Globalization.CultureInfo ci;
    int SID;
    int EmpID;
    string strSetAlert;
    #endregion
    
    protected override void Page_Load(object sender, EventArgs e)
    {
        #region Control Rights
        string source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // LoadStrings sets ddl_Country.Items[0], so the drop-down must already hold at least one
        // item when it runs.
        LoadStrings(ci);
        UserRights();
        #endregion
        #region Page Information
        // A missing ID query value converts to 0.
        SID = Convert.ToInt32(Request.QueryString["ID"]);
        ddl_Country.Focus();
        EmpID = Convert.ToInt32(Session["EmpAutoID"]);//getting login user id
        #endregion
        if (!IsPostBack)
        {
            DataSet objDS = new DataSet();
            string UserGroupName = string.Empty;
            UserGroupName = Convert.ToString(Session["UserGroupName"]);
            objDS = objgeneric.Getstate(SID, UserGroupName);
            // The country list is bound before SelectedValue is set, so that the stored countryID
            // can match an item.
            fillcountry();
            // Only the first row is read, so Getstate must return a row for SID.
            ddl_Country.SelectedValue = Convert.ToString(objDS.Tables[0].Rows[0]["countryID"]);
            txt_StateName.Text = Convert.ToString(objDS.Tables[0].Rows[0]["state"]);
            objDS.Dispose();
            //To Generate Confrim message on click of save button.
            btn_save.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";
            //To register the maximum length alert message
            strSetAlert += "<script language='javascript'>";
            strSetAlert = strSetAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);
            //Highlighting current user menu name
            objCommon.menu("EmployeeMaster", "226");
        }
        
        
    }
    protected void btn_save_Click(object sender, EventArgs e)
    {
        int country = Convert.ToInt32(ddl_Country.SelectedValue); //getting the Id of country
        // Single quotes are doubled before the name is used in the check and in the update.
        string State = txt_StateName.Text.Trim().Replace("'","''");
        //Function call to chk whethe State is already Assigned or Not
        int value = objgeneric.CheckStateCityInsertUpdate("M", SID, State, country, 2);
        if (value > 0)
        {
            Message(rm.GetString("Masters_Generic_State_Already_Declared", ci));
            return;

        }
         //To update the data in the database
        objgeneric.Updatestate(SID, State,country,EmpID);
        
        // The alert runs first, and then location.replace moves the browser to the state list.
        string script = "alert('" + rm.GetString("Alert_Statemodifiedsuccessfully", ci) + "');location.replace('TA_UI_Master_StateList.aspx');";
        Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", script, true);
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        //back button is clicked it will redirect to TA_UI_Master_StateList.aspx
        Response.Redirect("TA_UI_Master_StateList.aspx");
    }

    //use for filling the dropdown list with the data
    private void fillcountry()
    {
        DataSet objDS = new DataSet();

        string strCondition = string.Empty;
        // An empty condition string is passed, and the list is bound only when at least one row is
        // returned.
        objDS = objgeneric.Getcountries(strCondition);
        if (objDS.Tables[0].Rows.Count > 0)
        {
            ddl_Country.DataSource = objDS;
            ddl_Country.DataTextField = "country";
            ddl_Country.DataValueField = "ID";
            ddl_Country.DataBind();
        }
        objDS.Dispose();
        //set title for dropdownlist
        foreach (ListItem list in ddl_Country.Items)
        {
            // Each item's title repeats its text, so it shows as a tooltip.
            list.Attributes.Add("title", list.Text);

        }
        
    }
    #region LoadStrings
    //This function is used for loading the Language Strings based on current culture
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_CountryName.Text = rm.GetString("Country_Name", ci);
        lbl_StateName.Text = rm.GetString("State_Name", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Validator_State_CountryName", ci);
        RequiredFieldValidator3.ErrorMessage = rm.GetString("Validator_State_StateName", ci);
        lbl_HeaderState.Text = rm.GetString("Masters_Generic_State", ci);
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci );
        ddl_Country.Items[0].Text = rm.GetString("Select", ci);



    }
    #endregion
    private void UserRights()
    {
        //to get the details of the user rights
        ds_Checkuser = objCheckUser.checkRights(226, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        // Without modify rights for code 226 the user is sent to MasterLandingPage.aspx before any
        // data loads.
        if ((ds_Checkuser.Tables[0].Rows.Count == 0))
        {
            Response.Redirect("MasterLandingPage.aspx");
        }

    }
}
