/*
 * Adds a state under a chosen country. Each request reads the employee id, loads captions, checks
 * add rights and focuses the country list. The first load also fills the countries, wires the save
 * confirmation and the MaxLengthh script, and sets the menu. Saving asks
 * CheckStateCityInsertUpdate whether the name already exists for that country. If it does not,
 * Insertstate adds it and a script sends the browser back to the state list.
 */
using System;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Masters_TA_UI_Master_StateAdd : Base.BasePage
{
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    private ResourceManager rm;
    private CultureInfo ci;
    GenericEventdata objGeneric = new GenericEventdata();
    private cls_Common objCommon = new cls_Common();
    string strSetAlert;
    int EmpID;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // This throws if the session holds no employee id; the id is passed with each new state to
        // Insertstate.
        EmpID = Convert.ToInt32(Session["EmpAutoID"].ToString());
        string strSelectedLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strSelectedLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);        
        // LoadStrings renames Items[0] of the country list before fillcountry binds, so the markup
        // must supply that first item.
        LoadStrings(ci);
        UserRights();        
        ddl_Country.Focus();
        if (!IsPostBack)
        {            
            fillcountry();
            btn_add.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";
            strSetAlert += "<script language='javascript'>";
            strSetAlert = strSetAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            this.RegisterStartupScript("MaxLengthh", strSetAlert);
            objCommon.menu("EmployeeMaster", "226");
        }
    }
    protected void btn_add_Click(object sender, EventArgs e)
    {
        // SelectedValue is parsed as the country id, so the chosen item's value must be numeric.
        int Ccode = Convert.ToInt32(ddl_Country.SelectedValue);
        string cname = txt_StateName.Text.Trim().Replace("'", "''");
        // A count above 0 means the name is already taken for this country, and nothing is
        // inserted.
        int count = objGeneric.CheckStateCityInsertUpdate("I", 0, cname, Ccode, 2);
        if (count > 0)
        {
            Message(rm.GetString("Masters_Generic_State_Already_Declared", ci));
        }
        else
        {
            objGeneric.Insertstate(cname, Ccode, EmpID);

            // location.replace swaps the current history entry for the list page, so the browser's
            // Back button does not return to the filled form.
            string strMsg = "alert('" + rm.GetString("Alert_Statesavedsuccessfully", ci) + "');location.replace('TA_UI_Master_StateList.aspx');";
            ClientScript.RegisterStartupScript(GetType(), "alertBox", strMsg, true);
        }
        
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_StateList.aspx");
    }
    private void fillcountry()
    {
        DataSet dscountry = new DataSet();
        string StrValue = string.Empty;
        dscountry = objGeneric.Getcountries(StrValue);
        // When no countries come back, the list keeps only its markup items.
        if (dscountry.Tables[0].Rows.Count > 0)
        {
            ddl_Country.DataSource = dscountry;
            ddl_Country.DataTextField = "country";
            ddl_Country.DataValueField = "ID";
            ddl_Country.DataBind();

        }
        dscountry.Dispose();
        foreach (ListItem li in ddl_Country.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
    private void LoadStrings(CultureInfo ci)
    {
        lbl_CountryName.Text = rm.GetString("Country_Name", ci);
        lbl_StateName.Text = rm.GetString("State_Name", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Validator_State_CountryName", ci);
        RequiredFieldValidator3.ErrorMessage = rm.GetString("Validator_State_StateName", ci);        
        lbl_HeaderState.Text = rm.GetString("Masters_Generic_State",ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        ddl_Country.Items[0].Text = rm.GetString("Select", ci);
    }

    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(226, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    /// <summary>
    /// This runs after every DataBind of the country list and sets each item's title to its text
    /// for a tooltip; fillcountry sets the same attribute again afterwards.
    /// </summary>
    protected void ddl_Country_DataBound(object sender, EventArgs e)
    {
        DropDownList ddl = sender as DropDownList;
        if (ddl != null)
        {
            foreach (ListItem li in ddl.Items)
            {
                li.Attributes["title"] = li.Text;
            }
        }
    }
}
