/*
 * Handles a page for adding a terminal record. On first load, Page_Load checks the user group's
 * add right, builds the menu, fills labels from a resource set chosen by the session language,
 * fills the raw-data-format list and sets a confirm prompt on save. On save, btn_save_Click
 * requires a format, trims the fields, runs a duplicate check and then
 * CheckNoOfTerminalForLicense, and inserts only when both pass. Messages reach the browser as
 * startup scripts registered under the key "Alert".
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
using System.IO;


public partial class Masters_TA_UI_Master_TerminalAdd : Base.BasePage
{  
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    cls_Common objCommon = new cls_Common();
    DataSet ds_Checkuser = new DataSet();
    ResourceManager rm;
    CultureInfo ci;
    TerminalEventData objTerminalEventData = new TerminalEventData();
    string strSetAlert;
    int EmployeeID;
    int intRawDataFormat;
    string strTerminalDescription = "";
    string strTerminalName = "";
    string strTerminalID = "";
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        txt_TerId.Focus();
        string lngCode = Convert.ToString(Session["Session_ActiveLanguage"]);
        // rm and ci are rebuilt on every request, postbacks included, because btn_save_Click and
        // CheckNoOfTerminalForLicense read them for alert text.
        rm = new ResourceManager(lngCode, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        if (!IsPostBack)
        {
            // UserRights may redirect away before the rest of the setup runs.
            UserRights();
            objCommon.menu("Terminal", "224");
            LoadStrings(ci);
            BindDataFormat();
            // The confirm dialog appears only when client validation passes; returning false
            // otherwise stops the postback.
            btn_save.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";
            strSetAlert += "<script language='javascript'>";
            strSetAlert += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);
        }
        // EmployeeID is read on every request so the insert in btn_save_Click records the
        // session's employee; a missing session value converts to 0.
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"]);
    }

    /// <summary>
    /// Function to Bind the Raw Data Format
    /// </summary>
    private void BindDataFormat()
    {
        DataSet ds = new DataSet();
        ds = objTerminalEventData.SelectRawDataFormats();
        // When rows exist, the list is bound with TerminalDatatype_ID as the value, and a
        // localized placeholder whose value is "-Select-" is inserted at index 0; btn_save_Click
        // compares against that string.
        if (ds.Tables[0].Rows.Count > 0)
        {
            ddl_DataFormat.Items.Clear();
            ddl_DataFormat.DataSource = ds;
            ddl_DataFormat.DataTextField = "Raw_Data_Format";
            ddl_DataFormat.DataValueField = "TerminalDatatype_ID";
            ddl_DataFormat.DataBind();
            //Adds a  Default item to ListBox ddl_DataFormat 
            ListItem defItem = new ListItem();
            defItem.Value = "-Select-";
            defItem.Text = rm.GetString("Select", ci);
            ddl_DataFormat.Items.Insert(0, defItem);

            foreach (ListItem item in ddl_DataFormat.Items)
            {
                // Each option's title attribute repeats its text so the browser shows it as a
                // tooltip.
                item.Attributes.Add("title", item.Text);
            }
        }
        else
        {
            // With no formats, the list holds only a "-Select-" item whose text and value are both
            // "-Select-", so save stops at the selection check.
            ddl_DataFormat.Items.Clear();
            ddl_DataFormat.Items.Insert(0, "-Select-");
        }
    }


  
    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_Terminal.aspx");
    }
  
    protected void btn_save_Click(object sender, EventArgs e)
    {

        // DropDownList.Text returns the selected value, so this matches the placeholder from
        // BindDataFormat; returning here also keeps Convert.ToInt32 from failing on "-Select-".
        if (ddl_DataFormat.Text == "-Select-")
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_PleaseselectRawDataFormat", ci) + "');", true);
            return;
        }
        // Each field is trimmed and has its single quotes doubled before the duplicate check and
        // the insert.
        strTerminalID = txt_TerId.Text.Trim().Replace("'", "''");
        strTerminalName = txt_TerminalName.Text.Trim().Replace("'", "''");
        strTerminalDescription = txt_TerminalDescription.Text.Trim().Replace("'", "''");
        intRawDataFormat = Convert.ToInt32(ddl_DataFormat.SelectedValue);
        int Records = objTerminalEventData.Check_duplicateTerminal(strTerminalID, strTerminalName);
        // Zero records from the duplicate check lets the save go on; any other count shows the
        // already-exists alert.
        if (Records == 0)
        {
            bool result = CheckNoOfTerminalForLicense();
            // A false result means CheckNoOfTerminalForLicense has already registered its own
            // alert, so nothing more is written here.
            if (result == true)
            {
                objTerminalEventData.InsertTerminalDetails(strTerminalID, strTerminalName, strTerminalDescription, intRawDataFormat, EmployeeID);
                string str_script = "";
                str_script = "<script language='javascript'>";
                str_script = str_script + "alert('" + rm.GetString("Alert_Terminalsavedsuccessfully", ci) + "');";
                // location.replace returns to the terminal list after the alert and does not leave
                // this page in the browser history.
                str_script = str_script + "location.replace('TA_UI_Master_Terminal.aspx');";
                str_script = str_script + "</script>";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", str_script, false);
            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_TerminalIDNameAlreadyExists", ci) + "');", true);
        }
    }

    /// <summary>
    /// Reads the last .lic file in the LicenseFile folder, decrypts it and asks DemoVersion whether
    /// another terminal may be created. It returns true when the folder has no .lic file, and on a
    /// failed decryption it sends the user to ../Index.aspx and returns false.
    /// </summary>
    private Boolean  CheckNoOfTerminalForLicense()
    {
        DemoVersion objDemoVersion = new DemoVersion();
        bool Flag = false;
        string[] F1 = Directory.GetFiles(Server.MapPath("../LicenseFile"), "*.lic");
        int k = F1.Length;
        if (k > 0)
        {

            // The last entry from Directory.GetFiles is used, so which file is read depends on the
            // order the file system returns.
            string lstImag = Convert.ToString(F1[k - 1]);
            FileStream F2 = new FileStream(lstImag, FileMode.Open);
            StreamReader F3 = new StreamReader(F2);
            string Code1 = F3.ReadToEnd();
            F3.Close();
            F2.Close();
            string Code = string.Empty;
            try
            { Code = Encryption.Decrypt(Code1, ""); }
            catch
            {
                string Str_script1 = "<script language='javascript' type='text/javascript'>";
                Str_script1 = Str_script1 + "alert('" + rm.GetString("Alert_Licenseinformationarenotcorrect", ci) + "');";
                Str_script1 = Str_script1 + "location.href='../Index.aspx';";
                Str_script1 = Str_script1 + " </script>";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", Str_script1, false);
                return false;
            }
            // The decrypted text is split on '#', its first segment on ',', and the ninth field
            // (index 8) is parsed as an integer; fewer than nine fields throws
            // IndexOutOfRangeException, and a non-numeric field throws FormatException.
            string[] F4 = Code.Split(new string[] { "#" }, StringSplitOptions.None);
            string F5 = Convert.ToString(F4[0]);
            string[] F6 = F5.Split(new string[] { "," }, StringSplitOptions.None);
            int LI = Convert.ToInt32(F6[8]);
            // DVCheckTerminalCreation decides from "License" and that number; false shows the
            // not-allowed alert without a redirect.
            Flag = objDemoVersion.DVCheckTerminalCreation("License", LI); 

            if (Flag == true)
            {
                return true;
            }
            else
            {
                string Str_script1 = "<script language='javascript' type='text/javascript'>";
                Str_script1 = Str_script1 + "alert('" + rm.GetString("Alert_LicensenotallowtoAddmoreTerminal", ci) + "');";
                Str_script1 = Str_script1 + " </script>";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", Str_script1, false);
                return false;
            }
        }
        return true;
    }


    /// <summary>
    /// Function to load the labels
    /// </summary>
    /// <param name="ci">language</param>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_TerminalId.Text = rm.GetString("TerminalMaster_Terminal_Id", ci);
        lbl_TerminalName.Text = rm.GetString("TerminalMaster_Terminal_Name", ci);
        lbl_TerminalDescription.Text = rm.GetString("TerminalMaster_Terminal_Desc", ci);
        lbl_RawDataFormat.Text = rm.GetString("TerminalDataType_RawDataFormat", ci);
        lbl_IndicatesMandatoryFields.Text  = rm.GetString("IndicatesMandatoryFields", ci);
        RequiredFieldValidator2.ErrorMessage = rm.GetString("Validator_Terminal_TerminalId", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Validator_Terminal_TerminalName", ci);
        RequiredFieldValidator3.ErrorMessage = rm.GetString("Validator_Terminal_RawDataFormat", ci);
        lbl_TerminalMaster.Text = rm.GetString("Masters_Terminal_TerminalMaster", ci);

        // The leading non-breaking spaces pad each button caption.
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
    }

    private void UserRights()
    {
        // checkRights is called with 10 and "addPrv" for the session's user group; no rows means
        // no add right, and Response.Redirect ends the request.
        ds_Checkuser = objCheckUser.checkRights(10, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
}
