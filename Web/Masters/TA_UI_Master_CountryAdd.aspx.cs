/*
 * Adds a country to the generic masters. On every request, Page_Load builds the resource manager
 * from the session language, relabels the controls and checks add rights. The confirm script, the
 * maximum-length alert and the menu are registered only on the first load. The save handler
 * rejects a name that already exists and otherwise inserts it with the employee id taken from the
 * session. It then sends the browser to the country list.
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

public partial class Masters_TA_UI_Master_CountryAdd : Base.BasePage
{
   GenericEventdata objGeneric = new GenericEventdata();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    ResourceManager rm;
    CultureInfo ci;
    string strSetAlert;
    private int EmpID;
    private cls_Common objcommon = new cls_Common();
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // Session EmpAutoID must be set; a missing value throws NullReferenceException at ToString
        // before anything else runs.
        EmpID = Convert.ToInt32(Session["EmpAutoID"].ToString());


        txt_CountryName.Focus();

        ////- Set String Language
        string strActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strActiveLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);
        // Rights are checked on every request, before the first-load setup. A user without an
        // "addPrv" row for menu 225 is redirected, and the redirect ends the request.
        UserRights();

        if (!Page.IsPostBack)
        {
            // Validators run first; the postback happens only when they pass and the user confirms
            // the localized prompt.
            btn_add.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave") + "');return false;";
            strSetAlert = "<script language='javascript'>";
            strSetAlert = strSetAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert = strSetAlert + "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);
            objcommon.menu("EmployeeMaster", "225");
        }

    }

    protected void btn_add_Click(object sender, EventArgs e)
    {
        // Single quotes are doubled, so Côte d'Ivoire is both checked and stored as Côte
        // d''Ivoire.
        string COuntryName = txt_CountryName.Text.Trim().Replace("'", "''");

        // A result above 0 means the name is already declared; the handler shows the message and
        // returns without inserting.
        int intCheckCountry = objGeneric.CheckCountryInsertUpdate("I", 0, COuntryName);

        if (intCheckCountry > 0)
        {
            Message(rm.GetString("Masters_Generic_Country_Already_Declared", ci));
            return;
        }

        objGeneric.Insertcountry(COuntryName, EmpID);

        // The alert runs first, and location.replace then loads the list without leaving the add
        // form in the browser history.
        string str = "alert('" + rm.GetString("Alert_Countrysavedsuccessfully",ci) + "');location.replace('TA_UI_Master_CountryList.aspx');";
        Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", str, true);
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_CountryList.aspx");
    }


    private void LoadStrings(CultureInfo ci)
    {
        this.lbl_CountryName.Text = rm.GetString("Country_Name", ci);
        this.lbl_IndicatesMandatoryFields.Text =rm.GetString("IndicatesMandatoryFields",ci);
        this.RequiredFieldValidator3.ErrorMessage = rm.GetString("Validator_Country_Country", ci);
        this.lbl_HeaderCountry.Text = rm.GetString("Masters_Generic_Country", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        this.RequiredFieldValidator3.ErrorMessage = rm.GetString("Validator_Country_Country", ci);
    }

    #region UserRight

    private void UserRights()
    {
        // Start :Rights

        ds_Checkuser = objCheckUser.checkRights(225, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }

    }

    #endregion
}
