/*
 * Lets a user add a city under a chosen state. Page_Load picks the resource file from the
 * employee's language setting, falling back to the session language, and relabels the controls
 * through LoadStrings on every request. On the first load only, it checks add rights, registers
 * the confirm and alert scripts and fills the country list. The save handler reads the state id
 * from the hdf_state hidden field and rejects a name already declared for that state. Otherwise it
 * inserts the city and sends the browser back to the city list. The shared rm and ci fields are
 * set in Page_Load before any handler uses them.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web;
using System.Data;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Reflection;

public partial class Masters_TA_UI_Master_CityAdd : Base.BasePage
{
    GenericEventdata objGeneric = new GenericEventdata();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    MultiLingualEventData objMultiLingualEventData = new MultiLingualEventData();
    DataSet ds_Checkuser = new DataSet();
    DataSet dsEmployeeLingual = new DataSet();
    ResourceManager rm;
    CultureInfo ci;
    string strSetAlert;
    private int EmpID;
    private cls_Common objcommon = new cls_Common();
    string source_Language;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        EmpID =Convert.ToInt32(Session["EmpAutoID"].ToString());

        dsEmployeeLingual = objMultiLingualEventData.GetEmployeeLingual(EmpID);
        if (dsEmployeeLingual.Tables[0].Rows.Count > 0)
        {
            // The employee's own Resource_File_Name, prefixed with "Resources.", becomes the
            // resource base name. When the employee has no row, the session language is used
            // instead.
            source_Language = "Resources." + dsEmployeeLingual.Tables[0].Rows[0]["Resource_File_Name"].ToString();
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            // LoadStrings runs on postbacks too, so captions and validator messages are set in the
            // active language on every request.
            LoadStrings(ci);
        }
        else
        {
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            LoadStrings(ci);
        }

        

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        if (!Page.IsPostBack)
        {
            objcommon.menu("EmployeeMaster", "227");

            // The client click runs the page validators first. It posts back only when they pass
            // and the user confirms; otherwise it returns false and nothing is sent.
            btn_add.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave")  + "');return false;";
            strSetAlert = "<script language='javascript'>";
            strSetAlert = strSetAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert = strSetAlert + "Alert_LookUp('" + rm.GetString("Alert_Errorretrievingdatafromlookup", ci) + "');";
            strSetAlert = strSetAlert + "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);

            // Add rights are checked only on the first load. A user with no "addPrv" row for menu
            // 227 is redirected, and Response.Redirect ends the request, so the country list is
            // never filled.
            UserRights();
            fillcountry();
            ddl_Country.Focus();
        }

    }

    protected void btn_add_Click(object sender, EventArgs e)
    {
        // The state id comes from a hidden field rather than from ddl_State.SelectedValue. An
        // empty value throws FormatException.
        int intstate = Convert.ToInt32(hdf_state.Value);
        // Single quotes are doubled, so L'Aquila is both checked and stored as L''Aquila.
        string City = txt_CityName.Text.Trim().Replace("'", "''");

        // A result above 0 means the name already exists for this state. Both dropdowns are reset
        // to their first item before the message is shown, and nothing is inserted.
        int intCheckCountry = objGeneric.CheckStateCityInsertUpdate("I", 0, City, intstate, 3);

        if (intCheckCountry > 0)
        {
            ddl_Country.SelectedIndex = 0;
            ddl_State.SelectedIndex = 0;
            Message(rm.GetString("Masters_Generic_City_Already_Declared", ci));
            return;
        }

       objGeneric.Insertcity(City, intstate, EmpID);

        // location.replace swaps out the current history entry, so the back button does not return
        // to the filled-in add form.
        String str = "alert('" + rm.GetString("Alert_Citysavedsuccessfully",ci) + "');location.replace('TA_UI_Master_CityList.aspx');";
        Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", str, true);
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_CityList.aspx");
    }


    private void LoadStrings(CultureInfo ci)
    {
        this.lbl_CountryName.Text = rm.GetString("Country_Name", ci);
        this.lbl_StateName.Text = rm.GetString("State_Name",ci);
        this.lbl_CityName.Text = rm.GetString("City_Name", ci);
        this.lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        this.RequiredFieldValidator1.ErrorMessage = rm.GetString("Validator_State_CountryName", ci);
        this.RequiredFieldValidator2.ErrorMessage = rm.GetString("Validator_City_State", ci);
        this.RequiredFieldValidator3.ErrorMessage = rm.GetString("Validator_City_City", ci);
        this.lbl_HeaderCity.Text = rm.GetString("Masters_Generic_City", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        // Both dropdowns must already have a declared first item, which receives the localized
        // "Select" text.
        ddl_Country.Items[0].Text = rm.GetString("Select", ci);
        ddl_State.Items[0].Text = rm.GetString("Select", ci);
    }



    #region UserRight

    private void UserRights()
    {
        // Start :Rights

        ds_Checkuser = objCheckUser.checkRights(227, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }

    }

    #endregion
    private void fillcountry()
    {
        DataSet ds=new DataSet(); 
        string strDisplayString = string.Empty;
        ds = objGeneric.Getcountries(strDisplayString);
        // An empty result skips the bind and leaves only the declared first item.
        if (ds.Tables[0].Rows.Count > 0)
        {

            ddl_Country.DataSource = ds;
            ddl_Country.DataTextField = "country";
            ddl_Country.DataValueField = "ID";
            ddl_Country.DataBind();
        }
        ds.Dispose();
        foreach (ListItem item in ddl_Country.Items)
        {
            // Each option gets a title attribute equal to its text, so long names show in full as
            // a tooltip.
            item.Attributes.Add("title", item.Text);
        }
    }
    /// <summary>
    /// Runs after every data bind on the country list and reapplies the tooltips. ListItem
    /// attributes are not kept in view state, so they must be set again whenever the list is bound.
    /// </summary>
    protected void ddl_Country_DataBound(object sender, EventArgs e)
    {
        DropDownList ctrl = sender as DropDownList;
        if (ctrl != null)
        {
            foreach (ListItem item in ctrl.Items)
            {
                item.Attributes["title"] = item.Text;
            }
        }
    }
    protected void ddl_State_DataBound(object sender, EventArgs e)
    {
        DropDownList ctrl = sender as DropDownList;
        if (ctrl != null)
        {
            foreach (ListItem item in ctrl.Items)
            {
                item.Attributes["title"] = item.Text;
            }
        }
    }
}
