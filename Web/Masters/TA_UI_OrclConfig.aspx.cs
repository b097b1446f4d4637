/*
 * Maintains the single stored Oracle connection record. On first load it checks the configuration
 * rights and fills host, port, service name and user name from GetOracleDbDetails, never the
 * password. Save validates the four fields, resolves a password (typed, or else the stored one)
 * and writes the record through InsertOracleDatabaseDetails, then reloads the form. Test runs the
 * same checks, reuses a stored password only when the form still matches the stored record, and
 * opens and closes a connection to report the result. The last loaded record is kept in ViewState
 * between postbacks.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Text;
using System.Drawing.Printing;
using System.Net.Mail;
using DevExpress.Web;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess.Types;
public partial class Masters_TA_UI_OrclConfig : Base.BasePage
{
    #region Variable Declarations
    /// <summary>
    /// Source of both the stored connection record and its save; GetOracleDbDetails returns the
    /// record in the first row of the first table.
    /// </summary>
    SMSNotification objSMS = new SMSNotification();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    cls_Common objcommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();

    ResourceManager rm;
    CultureInfo ci;
    int empAutoID;
    #endregion
    #region ReportControlsEvents
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string strAppPath = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strAppPath, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        // Menu, rights, labels and form contents are set only on first load, so later postbacks
        // keep what the user typed.
        if (IsPostBack == false)
        {
            objcommon.menu("Configuration", "310");
            UserRights();
            LoadStrings(ci);
            BindOracleDatabaseDetails();
        }

        // Runs on every request, after the first-load block.
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        empAutoID = Convert.ToInt32(Convert.ToString(Session["EmpAutoID"]));
    }
    #endregion
    #region Methods
    private void LoadStrings(CultureInfo ci)
    {
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        // The header is a fixed string, not a resource, so it does not change with the session
        // language.
        lbl_Header.Text = "Oracle Database Configuration";
        lbl_Man.Text = rm.GetString("IndicatesMandatoryFields", ci);
    }
    /// <summary>
    /// Rights come back as a row whose addPrv column must equal 1 to show Save; a null or any other
    /// value hides Save but keeps the page viewable, while no row at all redirects to the landing
    /// page.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(310, Convert.ToInt32(Session["userGroup_Id"]), string.Empty);
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_save.Visible = true;
            }
            else
            {
                btn_save.Visible = false;
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    private void BindOracleDatabaseDetails()
    {
        DataSet dsOracleDBDetails = new DataSet();
        // An empty ViewState entry, or the empty string set after a save, means the record must be
        // read again; otherwise the cached DataSet is reused without a database call.
        if(Convert.ToString(ViewState["OracleDBDetails"]) == "")
        {
            dsOracleDBDetails = objSMS.GetOracleDbDetails();
            if (dsOracleDBDetails.Tables.Count > 0 && dsOracleDBDetails.Tables[0].Columns.Contains("Pwd"))
            {
                // Pwd is dropped before caching because ViewState is serialized into the rendered
                // page; the password is read from the database again only when a caller needs it.
                dsOracleDBDetails.Tables[0].Columns.Remove("Pwd");
            }
            ViewState["OracleDBDetails"] = dsOracleDBDetails;
        } else
        {
            dsOracleDBDetails = (DataSet)ViewState["OracleDBDetails"];
        }

        if (dsOracleDBDetails.Tables.Count > 0 && dsOracleDBDetails.Tables[0].Rows.Count > 0)
        {
            // Each box is overwritten only when the stored value is non-empty, so an empty column
            // leaves whatever the box already shows.
            if(Convert.ToString(dsOracleDBDetails.Tables[0].Rows[0]["HostName"]) != "")
            {
                txthostName.Text = Convert.ToString(dsOracleDBDetails.Tables[0].Rows[0]["HostName"]);
            }
            if (Convert.ToString(dsOracleDBDetails.Tables[0].Rows[0]["Port"]) != "")
            {
                txtPort.Text = Convert.ToString(dsOracleDBDetails.Tables[0].Rows[0]["Port"]);
            }
            if (Convert.ToString(dsOracleDBDetails.Tables[0].Rows[0]["ServiceName"]) != "")
            {
                txtServiceName.Text = Convert.ToString(dsOracleDBDetails.Tables[0].Rows[0]["ServiceName"]);
            }
            if (Convert.ToString(dsOracleDBDetails.Tables[0].Rows[0]["UserName"]) != "")
            {
                txtUserName.Text = Convert.ToString(dsOracleDBDetails.Tables[0].Rows[0]["UserName"]);
            }
        }
    }

    /// <summary>
    /// Resolves the password for Save and Test: typed text wins; with the box empty it rereads the
    /// stored record and returns its Pwd, and with no stored row it returns an empty string, which
    /// both callers treat as a missing password.
    /// </summary>
    private string GetEnteredOrStoredPassword()
    {
        string password = Convert.ToString(txtPwd.Text);
        if (password != "")
        {
            return password;
        }
        DataSet dsStored = objSMS.GetOracleDbDetails();
        if (dsStored.Tables.Count > 0 && dsStored.Tables[0].Rows.Count > 0)
        {
            return Convert.ToString(dsStored.Tables[0].Rows[0]["Pwd"]);
        }
        return string.Empty;
    }

    /// <summary>
    /// True only when a stored row exists and its host, port, service name and user name equal the
    /// form values exactly; the comparison is case-sensitive and counts whitespace, so "ORCL" and
    /// "orcl" differ.
    /// </summary>
    private bool MatchesStoredConnection()
    {
        DataSet dsStored = objSMS.GetOracleDbDetails();
        if (dsStored.Tables.Count == 0 || dsStored.Tables[0].Rows.Count == 0)
        {
            return false;
        }
        DataRow row = dsStored.Tables[0].Rows[0];
        return Convert.ToString(row["HostName"]) == Convert.ToString(txthostName.Text)
            && Convert.ToString(row["Port"]) == Convert.ToString(txtPort.Text)
            && Convert.ToString(row["ServiceName"]) == Convert.ToString(txtServiceName.Text)
            && Convert.ToString(row["UserName"]) == Convert.ToString(txtUserName.Text);
    }
    #endregion
    #region Events
    protected void btn_save_Click(object sender, EventArgs e)
    {
        string script = string.Empty;
        // Fields are checked in form order and only the first missing one is reported, each with
        // its own alert.
        if (Convert.ToString(txthostName.Text) == "")
        {
            script += "<script language='javascript'>";
            script += "alert('Enter Hostname');";
            script += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", script, false);
            return;
        }

        if (Convert.ToString(txtPort.Text) == "")
        {
            script += "<script language='javascript'>";
            script += "alert('Enter Port value');";
            script += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", script, false);
            return;
        }

        if (Convert.ToString(txtServiceName.Text) == "")
        {
            script += "<script language='javascript'>";
            script += "alert('Enter Service name');";
            script += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", script, false);
            return;
        }

        if (Convert.ToString(txtUserName.Text) == "")
        {
            script += "<script language='javascript'>";
            script += "alert('Enter Username');";
            script += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", script, false);
            return;
        }

        // With the box empty this falls back to the stored password, so an existing record can be
        // saved again without retyping it.
        string password = GetEnteredOrStoredPassword();
        if (password == "")
        {
            script += "<script language='javascript'>";
            script += "alert('Enter Password');";
            script += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", script, false);
            return;
        }

        try
        {
            // Any error from the write is shown in full through Message, and the form is not
            // reloaded.
            objSMS.InsertOracleDatabaseDetails(Convert.ToString(txthostName.Text), Convert.ToString(txtPort.Text), Convert.ToString(txtServiceName.Text), Convert.ToString(txtUserName.Text), password);

            // Clearing the cache forces BindOracleDatabaseDetails to reread the record just saved
            // instead of showing the older cached copy.
            ViewState["OracleDBDetails"] = "";
            BindOracleDatabaseDetails();

            script += "<script language='javascript'>";
            script += "alert('Oracle Database Configuration is saved successfully');";
            script += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", script, false);
        }
        catch (Exception ex)
        {
            Message(ex.ToString());                
        }        
    }

    /// <summary>
    /// Same field checks as Save, followed by a live connection attempt with the resolved values;
    /// nothing is stored.
    /// </summary>
    protected void btnTest_Click(object sender, EventArgs e)
    {
        string script = string.Empty;
        if (Convert.ToString(txthostName.Text) == "")
        {
            script += "<script language='javascript'>";
            script += "alert('Enter Hostname');";
            script += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", script, false);
            return;
        }

        if (Convert.ToString(txtPort.Text) == "")
        {
            script += "<script language='javascript'>";
            script += "alert('Enter Port value');";
            script += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", script, false);
            return;
        }

        if (Convert.ToString(txtServiceName.Text) == "")
        {
            script += "<script language='javascript'>";
            script += "alert('Enter Service name');";
            script += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", script, false);
            return;
        }

        if (Convert.ToString(txtUserName.Text) == "")
        {
            script += "<script language='javascript'>";
            script += "alert('Enter Username');";
            script += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", script, false);
            return;
        }

        string password = GetEnteredOrStoredPassword();
        if (password == "")
        {
            script += "<script language='javascript'>";
            script += "alert('Enter Password');";
            script += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", script, false);
            return;
        }

        // A stored password is reused only to test the stored connection itself: with no typed
        // password and any of the four fields changed, for example only the port, the user gets
        // the "Enter Password" alert.
        if (Convert.ToString(txtPwd.Text) == "" && !MatchesStoredConnection())
        {
            script += "<script language='javascript'>";
            script += "alert('Enter Password');";
            script += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", script, false);
            return;
        }

        try
        {
            OracleConnectionStringBuilder connectionString = new OracleConnectionStringBuilder();
            // The data source is a full connect descriptor over TCP to a dedicated server process
            // for the given service name, so no tnsnames entry is needed.
            connectionString.DataSource = "(DESCRIPTION =(ADDRESS = (PROTOCOL = TCP)(HOST = " + Convert.ToString(txthostName.Text) + ")(PORT = " + Convert.ToString(txtPort.Text) + "))(CONNECT_DATA =(SERVER = DEDICATED)(SERVICE_NAME = " + Convert.ToString(txtServiceName.Text) + ")))";
            connectionString.UserID = Convert.ToString(txtUserName.Text);
            connectionString.Password = password;

            OracleConnection objConn = new OracleConnection(connectionString.ConnectionString);
            // Opening the connection is the test itself; a failure throws, and the catch shows the
            // full exception text instead of the success alert.
            objConn.Open();            
            objConn.Close();
            objConn.Dispose();
            script += "<script language='javascript'>";                      
            script += "alert('Connected Successfully');";
            script += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", script, false);
        }
        catch (Exception ex)
        {                        
            Message(ex.ToString());   
        }
    }
    #endregion
}
