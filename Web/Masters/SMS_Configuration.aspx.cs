/*
 * Lets a user view and save the SMS gateway settings: service URL, destination key, message key
 * and phone number. Page_Load checks the session language, sends localized alert texts to the
 * client through SetAlertMessages, applies rights and labels, and fills the form once through
 * BindGatewayDetails. BindGatewayDetails caches the gateway row in Session["GatewayDetails"].
 * btn_save_Click checks all four fields, saves them through SMSNotification, clears that cache and
 * rebinds so the form reflects the stored values.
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
using System.Resources;
using System.Globalization;
using System.Threading;
using BusinessAccessLayer;


public partial class Masters_SMS_Configuration : Base.BasePage
{
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Read from Session["EmpAutoID"] on every request so the save handler can pass it along with
    /// the gateway values.
    /// </summary>
    private int EmployeeID;
    cls_Common objcommon=new cls_Common();
    SMSNotification objSMS = new SMSNotification();
   

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        //To Set Language
        string appPath = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(appPath, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        // When the session has no active language, the page shows an alert, closes its window and
        // stops loading. Nothing after this check runs.
        if (Session["Session_ActiveLanguage"] == null)
        {
            String csname2 = "closeScript1";
            String cstext2 = "<script language='javascript' type='text/javascript'>";
            cstext2 = cstext2 + "alert('" + "Session expired." + "');self.close();";
            cstext2 += " </script>";
            Page.RegisterStartupScript(csname2, cstext2);
            return;
        }

        String cs;
        cs = "";
        cs += "<script language='javascript'>";

        // Passes five localized strings, in a fixed order, to the page's SetAlertMessages client
        // function. The order must match that function's parameters.
        cs += "SetAlertMessages('" + rm.GetString("Alert_EnterServiceURLName", ci) + "','" + rm.GetString("Alert_EnterDestinationKey", ci) + "','" + rm.GetString("Alert_EnterMessageKey", ci) +
         "','" + rm.GetString("Alert_EnterPhoneNumber", ci) + "','" + rm.GetString("Alert_Are_you_sure_to_Save", ci) +"');";
        cs += "</script>";

        Page.RegisterStartupScript("SetAlertMessages", cs);

        // Without braces this check governs only the menu call. UserRights, the site map provider
        // and LoadStrings run on every request, postbacks included.
        if (!Page.IsPostBack)

        objcommon.menu("Configuration", "243");
        UserRights();

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        this.LoadStrings(ci);

      

        EmployeeID = Convert.ToInt32(Convert.ToString(Session["EmpAutoID"]));

        // Binding only on the first request keeps user edits in the text boxes until the save
        // handler reads them.
        if (!Page.IsPostBack)
        {

            this.BindGatewayDetails();
        }

    }
    /// <summary>
    /// To Assing Messages to controls
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_Url.Text = rm.GetString("ServiceURL", ci);
        lbl_Des.Text = rm.GetString("DestinationKey", ci);
        lblmsgKey.Text = rm.GetString("MessageKey", ci);
        lblphNO.Text = rm.GetString("EmployeeMaster_PhoneNumber", ci);
        lbl_Header.Text = rm.GetString("GatewayHeader", ci);
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
    }
    /// <summary>
    /// To clip or remove the options based on Privileges
    /// </summary>
    private void UserRights()
    {
        //To Set Rights
        ds_Checkuser = objCheckUser.checkRights(243, Convert.ToInt32(Session["userGroup_Id"]), "");
        // With no rights row for menu 243 the user is redirected, and Response.Redirect ends the
        // request there. The Save button is shown only when addPrv is non-null and equal to 1.
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            //add rights
            if ((ds_Checkuser.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value) && (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1))
                btn_save.Visible = true;
            else
                btn_save.Visible = false;
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }

    }

    /// <summary>
    /// To update and save the ServiceURL,DestinationKey,MessageKey,PhoneNo to Database
    /// </summary>
	protected void btn_save_Click(object sender, EventArgs e)
    {

        string cs1;
        cs1 = "";
        // Fields are checked in form order and only the first empty one is reported before
        // returning. Whitespace-only input passes these checks.
        if (txt_Gateway.Text == "")
        {

            cs1 = cs1 + "<script language='javascript'>";
            cs1 = cs1 + "alert('" + rm.GetString("Alert_EnterServiceURLName", ci) + "');";
            cs1 += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", cs1, false);
            return;
        }
        else if (txtDesignation.Text == "") 
        {
            cs1 = cs1 + "<script language='javascript'>";
            cs1 = cs1 + "alert('" + rm.GetString("Alert_EntertheDestinationKey", ci) + "');";
            cs1 += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", cs1, false);
            return;


        }
        else if (txtMsgkey.Text == "")
        {
            cs1 = cs1 + "<script language='javascript'>";
            cs1 = cs1 + "alert('" + rm.GetString("Alert_EntertheMessageKey", ci) + "');";
            cs1 += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", cs1, false);
            return;
        }
        else if (txtphNo.Text == "")
        {
            cs1 = cs1 + "<script language='javascript'>";
            cs1 = cs1 + "alert('" + rm.GetString("Alert_EnterthePhoneNumber", ci) + "');";
            cs1 += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", cs1, false);
            return;
        }

        // Convert.ToInt16 throws OverflowException for an employee ID above 32767. No catch
        // surrounds this call, so such an ID stops the save with an unhandled error.
        objSMS.UpdatingGatewayDetails(Convert.ToString(txt_Gateway.Text), Convert.ToString(txtDesignation.Text), Convert.ToString(txtMsgkey.Text), Convert.ToString(txtphNo.Text), Convert.ToInt16(EmployeeID));
        // Setting the cache to "" makes the following BindGatewayDetails reload from
        // SelectGatewayDetails instead of reusing the old DataSet.
        Session["GatewayDetails"] = "";
        this.BindGatewayDetails();
       
     
        cs1 = cs1 + "<script language='javascript'>";
        cs1 = cs1 + "alert('" + rm.GetString("Alert_SMSGatewayConfigurationSavedSuccessfully", ci) + "');";
        cs1 += "</script>";
        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", cs1, false);


    }

    private void BindGatewayDetails()
    {
        DataSet _objgateway = new DataSet();
        // A stored DataSet converts to its type name, which is not "", so any cached set is reused
        // and only an empty or cleared entry causes a new read.
        if (Convert.ToString(Session["GatewayDetails"]) == "")
        {
            _objgateway = objSMS.SelectGatewayDetails();
        }
        else
        {
            _objgateway = (DataSet)Session["GatewayDetails"];
        }
        if (_objgateway.Tables.Count > 0)
        {
            if (_objgateway.Tables[0].Rows.Count > 0)
            {
                this.txt_Gateway.Text = Convert.ToString(_objgateway.Tables[0].Rows[0]["ServiceUrl"]);
                this.txtDesignation.Text = Convert.ToString(_objgateway.Tables[0].Rows[0]["DestinationKey"]);
                this.txtMsgkey.Text = Convert.ToString(_objgateway.Tables[0].Rows[0]["MessageKey"]);
                this.txtphNo.Text = Convert.ToString(_objgateway.Tables[0].Rows[0]["PhNo"]);
            }
        }
        // Whatever set was used, fresh or cached, is written back, so the cache is filled after
        // every bind, including one that found no rows.
        Session["GatewayDetails"] = _objgateway;
    }
}
