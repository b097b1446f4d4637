/*
 * Edits an existing terminal's reader ID, name, description and raw data format. Every request
 * localizes the labels, reads the employee ID and group name from session, and checks modify
 * rights. The first request fills the raw data format list with a "-Select-" entry at index 0 and
 * locks the reader ID when the terminal has mappings. It then loads the stored values into the
 * fields. Saving rejects the placeholder format, runs a duplicate check on reader ID and name, and
 * then updates the terminal and returns to the terminal list, or shows an alert.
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

public class Masters_TA_UI_Master_TerminalModify : Base.BasePage
{
    protected Label lbl_TerminalMaster;
    protected SiteMapPath site;
    protected Label lbl_IndicatesMandatoryFields;
    protected Label lbl_TerminalId;
    protected TextBox txt_TerId;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected Label lbl_TerminalName;
    protected TextBox txt_TerminalName;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected Label lbl_TerminalDescription;
    protected TextBox txt_TerminalDescription;
    protected Label lbl_RawDataFormat;
    protected RequiredFieldValidator RequiredFieldValidator3;
    protected DropDownList ddl_DataFormat;
    protected ValidationSummary ValidationSummary1;
    protected LinkButton btn_modify;
    protected LinkButton btn_cancel;

    TerminalEventData objTerminalEventData = new TerminalEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    ResourceManager rm;
    CultureInfo ci;
    String strSetAlert;
    cls_Common objCommon = new cls_Common();
    int intTerminal_ID;
    int EmployeeID;
    string gstrUserGroupName = string.Empty;

    protected override void Page_Load(object sender, EventArgs e)
    {


        // The base page load runs before any session value is read here.
        base.Page_Load(sender, e);

        //Getting User Selection of Language
        String strPreferedCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strPreferedCulture, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        
        LoadStrings(ci);
        
        //Get User id for Authentication
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"]);
        //checking user rights and visibility
        UserRights();
       
        // When the session has no group name, an empty string is passed to
        // SelectTerminalDetailsBYId.
        if (Session["UserGroupName"] != null)
        {
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        }

        //Get the Terminal ID to be modified
        intTerminal_ID = Convert.ToInt32(Request.QueryString["Terminal_Id"]);
        txt_TerId.Focus();

        // Binding and filling run only on the first request; repeating them on postback would
        // reset the selected format and the edited text before btn_modify_Click reads them.
        if (!IsPostBack)
        {
            // A terminal with one or more mappings keeps its reader ID: the text box is disabled,
            // so the browser cannot change it.
            int TerminalMappingCount = objTerminalEventData.GetTerminalMappingCount(intTerminal_ID );
            if (TerminalMappingCount > 0)
            {
                txt_TerId.Enabled = false;
            }

            // RAWDataFormat DropDown list
            DataSet dsTerminalType = new DataSet();
            dsTerminalType = objTerminalEventData.SelectRawDataFormats();
            if (dsTerminalType.Tables[0].Rows.Count > 0)
            {

                // The format text is shown, and TerminalDatatype_ID becomes the item value that is
                // later converted to int on save.
                ddl_DataFormat.DataSource = dsTerminalType;
                ddl_DataFormat.DataTextField = "Raw_Data_Format";
                ddl_DataFormat.DataValueField = "TerminalDatatype_ID";

                ddl_DataFormat.DataBind();
                // The placeholder is inserted after DataBind because DataBind replaces the item
                // list; inserted before, it would be lost.
                ddl_DataFormat.Items.Insert(0, "-Select-");
            }
            else
            {
                // With no formats, only the placeholder is left, so saving always stops at the
                // placeholder check.
                ddl_DataFormat.Items.Clear();
                ddl_DataFormat.Items.Insert(0, "-Select-");
            }

            foreach (ListItem li in ddl_DataFormat.Items)
            {
                // Each option's title repeats its text, so a long format name can be read as a
                // tooltip.
                li.Attributes.Add("title", li.Text);
            }
            //Get Terminal Details - Terminal Name , Description
            GetTerminalDetails();
            btn_modify.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');" + 
                "return false;";
            strSetAlert += "<script language='javascript'>";
            strSetAlert += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);
            objCommon.menu("Terminal", "224"); //Select the Left menu depending on Active menu

        }
    }


    
    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_Terminal.aspx");
               
    }

    protected void btn_modify_Click(object sender, EventArgs e)
    {
        // Text returns the selected value, and the placeholder was inserted with value equal to
        // its text "-Select-", so this catches an unchosen format.
        if (ddl_DataFormat.Text == "-Select-")
        {
            Message(rm.GetString("Alert_PleaseselectRawDataFormat", ci));
            return;
        }
        //Modify Terminal Details if not existing in the system
        int count = objTerminalEventData.Check_duplicateTerminalupdate(intTerminal_ID, txt_TerId.Text.Trim().Replace("'", "''"), txt_TerminalName.Text.Trim().Replace("'", "''"));
        // Zero from the duplicate check for this terminal's ID, reader ID and name is the only
        // case that updates.
        if (count == 0)
        {
            // Every text value is trimmed and has apostrophes doubled; SelectedValue is numeric
            // here because the placeholder was rejected above.
            objTerminalEventData.UpdateTerminalDetails(intTerminal_ID, txt_TerId.Text.Trim().Replace("'", "''"),
                                  txt_TerminalName.Text.Trim().Replace("'", "''"), txt_TerminalDescription.Text.Trim().Replace("'", "''"), Convert.ToInt32(ddl_DataFormat.SelectedValue),
                                  EmployeeID );
                          
            string strPageName = "TA_UI_Master_Terminal.aspx";
            string strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("Alert_Terminalmodifiedsuccessfully", ci) + "');";
            strScript += "location.replace('" + strPageName + "');";

            strScript += "</script>";
            // addScriptTags is false because the script tags are already part of strScript.
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);

        }

        //If Terminal Reader ID Exists
        else
        {
            // The same "Alert" key as the success script, but here the tags are added by the call.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_TerminalIDAlreadyExists", ci) + "');", true);
        }

    }

    //Get Terminal Details based on terminal id
    private void GetTerminalDetails()
    {
        DataSet ds = new DataSet();
        ds = objTerminalEventData.SelectTerminalDetailsBYId(intTerminal_ID, gstrUserGroupName);

        //If Terminal ID exists
        if (ds.Tables.Count > 0)
        {

            // With no table or no row, the fields stay empty and the format list stays on the
            // placeholder.
            if (ds.Tables[0].Rows.Count > 0)
            {
                txt_TerId.Text = Convert.ToString(ds.Tables[0].Rows[0]["Terminal_ReaderID"]).Trim();
                txt_TerminalName.Text = Convert.ToString(ds.Tables[0].Rows[0]["Terminal_Name"]).Trim();
                txt_TerminalDescription.Text = Convert.ToString(ds.Tables[0].Rows[0]["Terminal_Description"]).Trim();
                // The value must match a bound item, which is why this runs only after the
                // dropdown has been bound.
                ddl_DataFormat.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["TerminalDatatype_ID"]);


            }


        }

    }

    /// <summary>
    /// Runs on every request, so postbacks keep the localized labels, validator messages and button
    /// captions.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        //Form view
        lbl_TerminalId.Text = rm.GetString("TerminalMaster_Terminal_Id", ci);
        lbl_TerminalName.Text = rm.GetString("TerminalMaster_Terminal_Name", ci);
        lbl_TerminalDescription.Text = rm.GetString("TerminalMaster_Terminal_Desc", ci);
        lbl_RawDataFormat.Text = rm.GetString("TerminalDataType_RawDataFormat", ci);

        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        
        RequiredFieldValidator2.ErrorMessage = rm.GetString("Validator_Terminal_TerminalId", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Validator_Terminal_TerminalName", ci);
        RequiredFieldValidator3.ErrorMessage = rm.GetString("Validator_Terminal_RawDataFormat", ci);

        lbl_TerminalMaster.Text = rm.GetString("Masters_Terminal_TerminalMaster", ci);

        btn_modify.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

      }

    /// <summary>
    /// Needs a row for right 10 with modifyPrv for the session's user group; an empty table
    /// redirects to the landing page.
    /// </summary>
    private void UserRights()
    {
        //Function for getting Access Rights
        ds_Checkuser = objCheckUser.checkRights(10, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        //Check for Modify Rights
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

}
