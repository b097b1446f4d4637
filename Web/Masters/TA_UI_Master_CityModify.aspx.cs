/*
 * Edit page for one city record: it loads the city named by the query-string ID, fills the country
 * and state drop-downs, and saves the edited name after a duplicate check. Page_Load runs on every
 * request and sets rm, ci, CID and EmpID before anything else, so btn_add_Click relies on that
 * setup. The chosen state reaches the save handler through the hidden field hdf_state rather than
 * the state drop-down.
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
using System.Globalization;
using TA.Generic_EventArgs;
using TA.Generic_Data_Access_Layer;

public partial class Masters_TA_UI_Master_CityModify : Base.BasePage
{
    #region Declarations

    GenericEventdata objgeneric = new GenericEventdata();
    EmployeeEventData objEmployee = new EmployeeEventData();
    MultiLingualEventData objMultiLingualEventData = new MultiLingualEventData();
    DataSet dsEmployeeLingual = new DataSet();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    cls_Common objcommon = new cls_Common();

    ResourceManager rm;
    CultureInfo ci;

    int CID;
    int EmpID;

    string source_Language;

    string strSetAlert;

    #endregion Declarations

    #region Methods

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Requires a logged-in session: a missing EmpAutoID key fails here before the page is
        // built.
        EmpID = Convert.ToInt32(this.Session["EmpAutoID"].ToString());
        dsEmployeeLingual = objMultiLingualEventData.GetEmployeeLingual(EmpID);

        // A language row for the employee wins, giving a resource base name of "Resources." plus
        // Resource_File_Name. Otherwise the session's active language is used as the base name as
        // it is, with no prefix added.
        if (dsEmployeeLingual.Tables[0].Rows.Count > 0)
        {
            source_Language = "Resources." + dsEmployeeLingual.Tables[0].Rows[0]["Resource_File_Name"].ToString();
            rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            // LoadStrings needs rm set first, and it rewrites Items[0] of both drop-downs, so each
            // list must already hold at least one item.
            LoadStrings(ci);
        }
        else
        {
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            LoadStrings(ci);
        }

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Runs before any data is loaded, so a user without modify rights is redirected before the
        // city is read.
        UserRights();
        // Convert.ToInt32 turns a missing ID into 0.
        CID = Convert.ToInt32(Request.QueryString["ID"]);
        ddl_Country.Focus();
        if (!Page.IsPostBack)
        {
            DataSet ds = new DataSet();

            string strUserGroup = string.Empty;
            strUserGroup = Convert.ToString(Session["UserGroupName"]);

            ds = objgeneric.Getcity(CID, strUserGroup);

            //Filling Dropdown
            fillcountry();
            // The country must be selected before fillstate, because the state list is loaded for
            // that country, and the state can only be selected once that list exists.
            ddl_Country.SelectedValue = ds.Tables[0].Rows[0]["countryID"].ToString();
            fillstate(Convert.ToInt32(ddl_Country.SelectedValue));
            ddl_State.SelectedValue = ds.Tables[0].Rows[0]["stateID"].ToString();
            // The save handler reads the state ID from this field, so any client-side change to
            // the state list must also update it.
            hdf_state.Value = ds.Tables[0].Rows[0]["stateID"].ToString();
            txt_CityName.Text = ds.Tables[0].Rows[0]["city"].ToString();
            ds.Dispose();

            //Confirmation
            btn_add.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave") + "');return false;";

            // The field starts as null, and concatenating onto null yields just the new text.
            strSetAlert += "<script language='javascript'>";
            strSetAlert += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "Alert_LookUp('" + rm.GetString("Alert_Errorretrievingdatafromlookup", ci) + "');";
            strSetAlert += "</script>";
            // Hands the localized messages to the client functions MaxLengthh and Alert_LookUp
            // once the page loads.
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);

            objcommon.menu("EmployeeMaster", "227");

        }
    }

    protected void btn_add_Click(object sender, EventArgs e)
    {
        // The hidden field must hold an integer, because an empty value makes the conversion fail.
        int StateID = Convert.ToInt32(hdf_state.Value);
        // Single quotes are doubled, so "O'Neil" becomes "O''Neil". The same escaped value is used
        // for both the check and the update.
        string City = txt_CityName.Text.Trim().Replace("'", "''");
        // Any positive result is treated as a duplicate and blocks the update.
        int exists = objgeneric.CheckStateCityInsertUpdate("M", CID, City, StateID, 3);
        if (exists > 0)
        {
            base.Message(rm.GetString("Masters_Generic_City_Already_Declared", ci));
        }
        else
        {
            objgeneric.Updatecity(CID, City, StateID, this.EmpID);
            // location.replace swaps the current history entry, so Back does not return to this
            // form after a save.
            string strConfirm = "alert('" + rm.GetString("Alert_Citymodifiedsuccessfully", ci) + "');location.replace('TA_UI_Master_CityList.aspx');";
            Page.ClientScript.RegisterStartupScript(base.GetType(), "alertBox", strConfirm, true);
        }
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_CityList.aspx");
    }

    private void fillcountry()
    {

        DataSet ds = new DataSet();
        string strUserGroup = string.Empty;
        // Passes an empty user group here, while Getcity receives the session's group.
        ds = objgeneric.Getcountries(strUserGroup);
        // With no rows the bind is skipped and the list keeps the items it already had.
        if (ds.Tables[0].Rows.Count > 0)
        {

            ddl_Country.DataSource = ds;
            ddl_Country.DataTextField = "country";
            ddl_Country.DataValueField = "ID";
            ddl_Country.DataBind();


        }
        ds.Dispose();

        foreach (ListItem li in ddl_Country.Items)
        {

            // The title attribute shows the full name as a tooltip when the list is too narrow to
            // show it.
            li.Attributes.Add("title", li.Text);

        }
    }

    private void fillstate(int country)
    {
        DataSet ds = new DataSet();
        ds = objEmployee.SelectStates(country);
        if (ds.Tables[0].Rows.Count > 0)
        {

            ddl_State.DataSource = ds;
            ddl_State.DataTextField = "Title";
            ddl_State.DataValueField = "ID";
            ddl_State.DataBind();

        }

        ds.Dispose();

        foreach (ListItem li in ddl_State.Items)
        {

            li.Attributes.Add("title", li.Text);

        }
    }

    private void LoadStrings(CultureInfo ci)
    {
        #region RESOURCE
        lbl_CountryName.Text = rm.GetString("Country_Name", ci);
        lbl_StateName.Text = rm.GetString("State_Name", ci);
        lbl_CityName.Text = rm.GetString("City_Name", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);

        //Validators
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Validator_State_CountryName", ci);
        RequiredFieldValidator2.ErrorMessage = rm.GetString("Validator_City_State", ci);
        RequiredFieldValidator3.ErrorMessage = rm.GetString("Validator_City_City", ci);

        //Header
        lbl_HeaderCity.Text = rm.GetString("Masters_Generic_City", ci);

        //Button
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        // The &nbsp; prefix renders as two spaces before the localized caption.
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        //Dropdown
        ddl_Country.Items[0].Text = rm.GetString("Select", ci);
        ddl_State.Items[0].Text = rm.GetString("Select", ci);
        #endregion
    }

    private void UserRights()
    {

        // Uses the same 227 that Page_Load passes to objcommon.menu. An empty result means this
        // user group lacks modifyPrv.
        ds_Checkuser = objCheckUser.checkRights(227, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");

        }
    }



    #endregion Methods
}
