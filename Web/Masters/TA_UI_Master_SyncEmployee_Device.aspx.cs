/*
 * Pulls enrolled users from a selected device through the UMX client, stages them in the database,
 * and lets the operator copy checked staged rows, with a chosen designation and company, into the
 * employee master. Page_Load checks rights for page 275 and loads localized text on every request,
 * and on first load fills the device list and both grids. The sync button sets m_selectedDevice,
 * connects with one forced retry, reads each user's subject, sends the rows as one XML string to
 * InsertCMITechEmployeeInfo and rebinds. The add button gathers checked rows into a DataSet for
 * InsertCMITechtoEmployeeMaster, while the row-created handlers fill each row's dropdowns.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DevExpress.Web;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Collections.Generic;
using CMITech.UMXClient;
using System.Data.SqlClient;

public partial class Masters_TA_UI_Master_SyncEmployee_Device : Base.BasePage
{
    /// <summary>
    /// ASP.NET builds a new page instance for each request, so these helpers and all state below,
    /// device connections included, start fresh on every postback and nothing carries over between
    /// clicks.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    cls_Common objcommon = new cls_Common();
    TerminalEventData objTerminal = new TerminalEventData();
    string gstrUserGroupName = string.Empty;
    string strScript = string.Empty;
    /// <summary>
    /// Resource lookup for the session's active language; it is rebuilt in Page_Load, and ci is the
    /// current thread culture passed to every lookup.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Connected clients keyed by the device string from the terminal dropdown; connectUmx adds the
    /// entry and btnsync_Click reads it within the same request.
    /// </summary>
    Dictionary<string, Client> m_clients = new Dictionary<string, Client>();
    /// <summary>
    /// Device address for the current operation; btnsync_Click must set it before calling
    /// connectUmx, because initClient builds the client from it.
    /// </summary>
    string m_selectedDevice = "";
    private int EmployeeID;
    string source_Language;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        gv_CMITechEmployee.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        gv_CMITechExistEmployee.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Loads the resource set named by the session language from the App_GlobalResources
        // assembly; it must exist before LoadStrings and the script below, which take all their
        // text from it.
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);

        EmployeeID = Convert.ToInt32(Session["EmpAutoID"]);
        // Passes five localized messages to the client-side RestoreAlert function; this runs on
        // postbacks as well as the first load.
        string strScript = "";
        strScript += "<script language='javascript'>";
        strScript += "RestoreAlert('" + rm.GetString("Alert_Norecordsfound", ci) + "','" + rm.GetString("Alert_Areyousuretorestore", ci) + "','" + rm.GetString("Alert_Selecteddataisnotindeletedstatus", ci) + "','" + rm.GetString("Alert_Selectdatatorestore", ci) + "','" + rm.GetString("Alert_Nodeletedrecordsavailable", ci) + "');";
        strScript += "</script>";
        Page.RegisterStartupScript("RestoreAlert", strScript);

        // Rights are checked on every request, not only the first, so a group without view rights
        // is redirected even on a postback; Response.Redirect ends the response, so nothing after
        // it runs.
        UserRights();
        if (Session["UserGroupName"] != null)
        {
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        }
        if (!IsPostBack)
        {
            // First load only: the session's date and time formats go into hidden fields,
            // CheckPages and the menu run for page 275, then the device list and both grids are
            // filled.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            Hidden2.Value = Convert.ToString(Session["ITimeFormat"]);
            CheckPages(275);
            objcommon.menu("Terminal", "275");
            FillTerminalsDropdown();
            BindGridView();
        }
        DataSet dsSelectNull = new DataSet();
        btn_add.Focus();
    }
    #region UMX - ConnectUMX Methods

    /// <summary>
    /// Connects to m_selectedDevice and registers the client in m_clients on success. A normal
    /// Connect is tried first; a device-not-found or invalid-serial exception is swallowed and
    /// counts as a failed attempt. On failure the method calls itself once with forceConnect set,
    /// which uses StealConnect instead; if that also fails it returns without adding anything, so
    /// callers detect failure by a missing or disconnected entry. Recursion stops after two calls.
    /// </summary>
    private void connectUmx(Boolean forceConnect = false)
    {

        Client client = null;

        initClient(ref client);

        Boolean isConnected = false;

        try
        {
            if (forceConnect)
            {
                isConnected = client.StealConnect();
            }
            else
            {
                isConnected = client.Connect(true, true, false);
            }

        }
        catch (DeviceNotFoundException)
        {

        }
        catch (InvalidSerialNumberException)
        {

        }

        if (isConnected)
        {
            // Add throws on a duplicate key; within one request only one connect runs per click,
            // and m_clients starts empty each request.
            m_clients.Add(m_selectedDevice, client);
        }
        else
        {
            if (forceConnect)
            {
                return;
            }

            connectUmx(true);
        }

    }

    #endregion
    /// <summary>
    /// Creates a client for m_selectedDevice with an empty UUID and non-admin access, handing it
    /// back through the ref parameter; the returned string is that same empty UUID.
    /// </summary>
    private string initClient(ref Client client)
    {
        string m_deviceUrl = m_selectedDevice;
        string m_uuid = "";
        Boolean m_asAdmin = false;

        client = new Client(m_deviceUrl, m_uuid, m_asAdmin);

        return m_uuid;
    }
    protected void btnsync_Click(object sender, EventArgs e)
    {
        // The dropdown value is the terminal name, which is used directly as the device address.
        m_selectedDevice = ddl_TerminalId.SelectedValue;

        if (string.IsNullOrEmpty(m_selectedDevice))
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "alert", "alert('Please select the Device to be controlled.');", true);
            return;
        }

        string str_device = m_selectedDevice;

        // The device value needs at least three dot-separated parts to be contacted. For example,
        // "a.b.c" splits into three parts and proceeds, while "Lobby" splits into one, so the
        // click ends with no message and no rebind.
        string[] SplittedArray = str_device.Split('.');
        if (SplittedArray.Length >= 3)
        {
            connectUmx();

            // Rows gathered from the device: the full name, and the subject UID stored under
            // EmployeeId.
            DataTable dt = new DataTable();
            dt.TableName = "MyDt";

            dt.Columns.Add("EmployeeName", typeof(string));
            dt.Columns.Add("EmployeeId", typeof(string));

            if (!string.IsNullOrEmpty(m_selectedDevice))
            {

                // Proceeds only if connectUmx left a connected client for this device; otherwise
                // the connection-failure message is shown.
                if (m_clients.ContainsKey(m_selectedDevice) && m_clients[m_selectedDevice] != null && m_clients[m_selectedDevice].IsConnected())
                {
                    try
                    {

                        String UUID = "";
                        // Lists every enrolled user, then fetches each user's subject by UUID;
                        // users whose subject comes back null are skipped. A null user list is
                        // reported with the second connection-failure message.
                        List<CMITech.UMXClient.Entities.UserInfo> mUserInfolist1 = m_clients[m_selectedDevice].GetAllUserInfo();
                        if (mUserInfolist1 != null)
                        {
                            foreach (CMITech.UMXClient.Entities.UserInfo minfo in mUserInfolist1)
                            {
                                UUID = string.Empty;
                                UUID = minfo.UUID;
                                CMITech.UMXClient.Entities.Subject obj_res = m_clients[m_selectedDevice].GetSubject(UUID);
                                if (obj_res != null)
                                {
                                    String FirstName = obj_res.FirstName;
                                    String LastName = obj_res.LastName;
                                    String Email = obj_res.SubjectUID;

                                    DataRow drTest = dt.NewRow();
                                    // The name is first and last name joined by one space, e.g.
                                    // "Ana" and "Lee" give "Ana Lee"; an empty last name leaves a
                                    // trailing space.
                                    drTest[0] = FirstName + " " + LastName;
                                    drTest[1] = Email;


                                    dt.Rows.Add(drTest);
                                }
                            }

                            // The table is serialized to one XML string in which each row element
                            // is named after the table, so changing TableName changes what the
                            // staging call receives; all device users are staged in a single
                            // InsertCMITechEmployeeInfo call.
                            System.IO.StringWriter sw = new System.IO.StringWriter();
                            dt.WriteXml(sw);
                            String result = sw.ToString();
                            String Empnames = Convert.ToString(result);
                            objTerminal.InsertCMITechEmployeeInfo(Empnames);

                        }
                        else
                        {
                            String Script = "<script language='javascript' type='text/javascript'>";
                            Script += "alert('" + rm.GetString("SyncEmployeeAlert_Connectionfail2", ci) + "');";
                            Script += " </script>";
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", Script, false);
                        }
                    }
                    catch (DeviceNotFoundException DNFE)
                    {
                        String Script = "<script language='javascript' type='text/javascript'>";
                        Script += "alert('" + DNFE.Message + "');";
                        Script += " </script>";
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", Script, false);
                    }

                }
                else
                {
                    string Script = "<script language='javascript' type='text/javascript'>";
                    Script += "alert('" + rm.GetString("SyncEmployeeAlert_Connectionfail1", ci) + "');";
                    Script += " </script>";
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", Script, false);
                }
            }

            // Rebinds from the database after every sync attempt that passed the address check,
            // whether or not the device was reached.
            BindCMITechEmployeeInfoInGrid();
        }
    }

    /// <summary>
    /// Converts a list to a DataTable by reflection, with one column per public instance property
    /// named after it and one row per item holding the property values in the same order. A
    /// Nullable&lt;T&gt; property gets column type T, because DataTable columns cannot be Nullable
    /// types. An empty list yields a table that has columns but no rows.
    /// </summary>
    public static DataTable ToDataTable<T>(List<T> items)
    {
        DataTable dataTable = new DataTable(typeof(T).Name);
        //Get all the properties
        PropertyInfo[] Props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
        foreach (PropertyInfo prop in Props)
        {
            //Defining type of data column gives proper data table 
            var type = (prop.PropertyType.IsGenericType && prop.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>) ? Nullable.GetUnderlyingType(prop.PropertyType) : prop.PropertyType);
            //Setting column names as Property names
            dataTable.Columns.Add(prop.Name, type);
        }
        foreach (T item in items)
        {
            var values = new object[Props.Length];
            for (int i = 0; i < Props.Length; i++)
            {
                //inserting property values to datatable rows
                values[i] = Props[i].GetValue(item, null);
            }
            dataTable.Rows.Add(values);
        }
        return dataTable;
    }
    protected void btn_add_Click(object sender, EventArgs e)
    {
        // Builds the rows to copy into the employee master, one per checked grid row, holding
        // code, name, joining date, designation and company as strings in that column order.
        DataSet dsCMITechEmployeeInfo = new DataSet();
        DataTable dt_Insert = dsCMITechEmployeeInfo.Tables.Add("TheData");
        dt_Insert.Columns.Add("EmployeeCodeId", typeof(string));
        dt_Insert.Columns.Add("EmployeeName", typeof(string));
        dt_Insert.Columns.Add("DOJ", typeof(string));
        dt_Insert.Columns.Add("Designation", typeof(string));
        dt_Insert.Columns.Add("CompanyName", typeof(string));

        String EmployeeCodeId = string.Empty;
        String EmployeeName = string.Empty;
        String DOJ = string.Empty;
        String Designation = string.Empty;
        String CompanyName = string.Empty;

        // Rows are read only when the hidden selection field holds something; otherwise the table
        // stays empty.
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null && hdnSelectRow.Value != "")
        {

            // Each row's checkbox and labels are template controls found by visible index and
            // column; a row whose checkbox is missing or unchecked adds nothing.
            for (int i = 0; i < gv_CMITechEmployee.VisibleRowCount; i++)
            {

                HtmlInputCheckBox chkSelect = (HtmlInputCheckBox)gv_CMITechEmployee.FindRowCellTemplateControl(i, (GridViewDataColumn)gv_CMITechEmployee.Columns["EmployeeId"], "chkSelect");


                if (chkSelect != null && chkSelect.Checked == true)
                {
                    Label lblEmployeeId = (Label)gv_CMITechEmployee.FindRowCellTemplateControl(i, (GridViewDataColumn)gv_CMITechEmployee.Columns["EmployeeId"], "lblEmployeeId");
                    if (lblEmployeeId != null)
                    {
                        EmployeeCodeId = lblEmployeeId.Text;
                    }

                    Label lblEmployeeName = (Label)gv_CMITechEmployee.FindRowCellTemplateControl(i, (GridViewDataColumn)gv_CMITechEmployee.Columns["EmployeeName"], "lblEmployeeName");
                    if (lblEmployeeName != null)
                    {
                        EmployeeName = lblEmployeeName.Text;
                    }

                    Label lblDOJ = (Label)gv_CMITechEmployee.FindRowCellTemplateControl(i, (GridViewDataColumn)gv_CMITechEmployee.Columns["DOJ"], "TxtDOJ");
                    if (lblDOJ != null)
                    {
                        DOJ = lblDOJ.Text;
                    }
                    
                    // Designation and company come from the selected dropdown values. The
                    // row-created handlers bind these lists with text and value both set to the
                    // name, so the stored value is the name itself.
                    DropDownList ddlDesignation = (DropDownList)gv_CMITechEmployee.FindRowCellTemplateControl(i, null, "ddlDesignation");
                    if (ddlDesignation != null)
                    {
                        Designation = ddlDesignation.SelectedItem.Value;
                    }

                    DropDownList ddlCompany = (DropDownList)gv_CMITechEmployee.FindRowCellTemplateControl(i, null, "ddlCompany");
                    if (ddlDesignation != null)
                    {
                        CompanyName = ddlCompany.SelectedItem.Value;
                    }

                    DataRow dr = dt_Insert.NewRow();
                    dr[0] = EmployeeCodeId;
                    dr[1] = EmployeeName;
                    dr[2] = DOJ;
                    dr[3] = Designation;
                    dr[4] = CompanyName;
                    dt_Insert.Rows.Add(dr);
                }
               
            }

        }

        // With no checked rows, the not-selected alert is registered. Execution continues to the
        // insert, but the later alerts reuse the key "Alert" on the same type, and a second
        // registration with the same key and type is ignored, so the not-selected message is the
        // one shown.
        if (dsCMITechEmployeeInfo.Tables[0].Rows.Count == 0)
        {
            String Script = "<script language='javascript' type='text/javascript'>";
            Script += "alert('" + rm.GetString("SyncEmployeeAlert_Checkboxnotselected", ci) + "');";
            Script += " </script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", Script, false);
        }

        try
        {
            // Copies the collected rows into the employee master and then rebinds both grids; any
            // exception is reported to the user with its message rather than rethrown.
            objTerminal.InsertCMITechtoEmployeeMaster(dsCMITechEmployeeInfo);
            String Script = "<script language='javascript' type='text/javascript'>";
            Script += "alert('" + rm.GetString("SyncEmployeeAlert_SaveSuccess", ci) + "');";
            Script += " </script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", Script, false);
            BindGridView();
        }
        catch (Exception ex)
        {
            String Script = "<script language='javascript' type='text/javascript'>";
            Script += "alert('" + rm.GetString("SyncEmployeeAlert_ErrorInSync", ci) + " " + ex.Message + "');";
            Script += " </script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", Script, false);
        }
    }

    /// <summary>
    /// Only shows a fixed alert; no data is read or written.
    /// </summary>
    protected void btn_Update_Click(object sender, EventArgs e)
    {
        String Script = "<script language='javascript' type='text/javascript'>";
        Script += "alert('Already exist Records 1');";
        Script += " </script>";
        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", Script, false);
    }

    /// <summary>
    /// Reloads both grids from ShowCMITechEmployeeInGrid, which must return at least two tables.
    /// Table 0 feeds the staged-employee grid and table 1 the existing-employee grid; for the
    /// existing grid the last binding is the one that takes effect.
    /// </summary>
    public void BindGridView()
    {
        DataSet dataSet = new DataSet();
        dataSet = objTerminal.ShowCMITechEmployeeInGrid();
        gv_CMITechEmployee.DataSource = dataSet.Tables[0];
        gv_CMITechEmployee.DataBind();

        gv_CMITechExistEmployee.DataSource = dataSet.Tables[0];
        gv_CMITechExistEmployee.DataBind();

        gv_CMITechExistEmployee.DataSource = dataSet.Tables[1];
        gv_CMITechExistEmployee.DataBind();

        gv_CMITechExistEmployee.DataSource = dataSet.Tables[1];
        gv_CMITechExistEmployee.DataBind();

        string GetAllid = string.Empty;

        // Joins the first column of every staged row into a comma list for hdnGetAllid. For
        // example, rows 101 and 102 give "101,102," and cutting the trailing comma leaves
        // "101,102". With no rows the hidden field keeps whatever value it had.
        for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
        {
            GetAllid = GetAllid + Convert.ToString(dataSet.Tables[0].Rows[i][0]) + ",";
        }

        if (GetAllid != string.Empty && GetAllid != null)
        {
            GetAllid = GetAllid.Substring(0, GetAllid.Length - 1);
            hdnGetAllid.Value = Convert.ToString(GetAllid);
        }
    }


    /// <summary>
    /// Captions are set by column position, so the grid column order in markup must match these
    /// indexes: 2 to 6 on the staged grid and 1 to 4 on the old-employee grid.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_TerminalId.Text = rm.GetString("lbl_Device", ci);
        lbl_TerminalMaster.Text = rm.GetString("Menu_SyncEmployee_Title", ci);
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Update.Text = "&nbsp;&nbsp;" + rm.GetString("Grid_Update", ci);
        gv_CMITechEmployee.Columns[2].Caption = rm.GetString("email_EmployeeId", ci);
        gv_CMITechEmployee.Columns[3].Caption = rm.GetString("email_EmployeeName", ci);
        gv_CMITechEmployee.Columns[4].Caption = rm.GetString("EmployeeMaster_DateOfJoining", ci);
        gv_CMITechEmployee.Columns[5].Caption = rm.GetString("EmployeeMaster_Designation", ci);
        gv_CMITechEmployee.Columns[6].Caption = rm.GetString("EntranceMaster_Company", ci);
        lbl_man.Text = rm.GetString("IndicatesMandatoryFields", ci);
        btnsync.Text = "&nbsp;&nbsp;" + rm.GetString("lbl_DeviceDataSync", ci);

        gv_CMITecholdEmployee.Columns[1].HeaderText = rm.GetString("email_EmployeeName", ci);
        gv_CMITecholdEmployee.Columns[2].HeaderText = rm.GetString("EmployeeMaster_DateOfJoining", ci);
        gv_CMITecholdEmployee.Columns[3].HeaderText = rm.GetString("EmployeeMaster_Designation", ci);
        gv_CMITecholdEmployee.Columns[4].HeaderText = rm.GetString("EntranceMaster_Company", ci);
    }
    /// <summary>
    /// Reads the group's rights for page 275 from the first returned row. An addPrv of 1 shows the
    /// add button, and a null or any other value hides it. A null or non-1 viewPrv, or no rights
    /// row at all, redirects to the landing page.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(275, Convert.ToInt32(Session["userGroup_Id"]), "");

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_add.Visible = true;               
            }
            else
            {
                btn_add.Visible = false;
            }

            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {

            }
            else
            {
                Response.Redirect("MasterLandingPage.aspx");
            }
        }

        else
        {
            Response.Redirect("MasterLandingPage.aspx");           
        }
    }
    /// <summary>
    /// Runs for each rendered data row and fills that row's designation and company dropdowns from
    /// the database, so n rows make 2n lookups; for example, 20 rows give 40 calls. A list is bound
    /// only when its lookup returns at least one row; otherwise the dropdown is left unbound.
    /// </summary>
    protected void gv_CMITechEmployee_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            TextBox txtddlsplit = (TextBox)e.Row.FindControl("TxtDOJ");

            DataSet dsdesignation = new DataSet();
            DropDownList ddldesignation = (DropDownList)gv_CMITechEmployee.FindRowCellTemplateControl(e.VisibleIndex, null, "ddlDesignation");
            if (ddldesignation != null)
            {
                dsdesignation = objTerminal.SelectDesignationDetails_CMITech();
                if (dsdesignation != null && dsdesignation.Tables.Count > 0 && dsdesignation.Tables[0].Rows.Count > 0)
                {
                    ddldesignation.DataSource = dsdesignation;
                    ddldesignation.DataTextField = "TitleName";
                    ddldesignation.DataValueField = "TitleName";
                    ddldesignation.DataBind();

                }
            }

            DataSet dscompany = new DataSet();
            DropDownList ddlcompany = (DropDownList)gv_CMITechEmployee.FindRowCellTemplateControl(e.VisibleIndex, null, "ddlCompany");
            if (ddldesignation != null)
            {
                dscompany = objTerminal.SelectCompanyDetails_CMITech();
                if (dscompany != null && dscompany.Tables.Count > 0 && dscompany.Tables[0].Rows.Count > 0)
                {
                    ddlcompany.DataSource = dscompany;
                    ddlcompany.DataTextField = "name";
                    ddlcompany.DataValueField = "name";
                    ddlcompany.DataBind();

                }
            }


        }
    }
    /// <summary>
    /// Applies the same per-row filling as the staged grid, this time to the existing-employee
    /// grid.
    /// </summary>
    protected void gv_CMITechExistEmployee_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            DataSet dsdesignation = new DataSet();
            DropDownList ddldesignation = (DropDownList)gv_CMITechExistEmployee.FindRowCellTemplateControl(e.VisibleIndex, null, "ddlDesignation");
            if (ddldesignation != null)
            {
                dsdesignation = objTerminal.SelectDesignationDetails_CMITech();
                if (dsdesignation != null && dsdesignation.Tables.Count > 0 && dsdesignation.Tables[0].Rows.Count > 0)
                {
                    ddldesignation.DataSource = dsdesignation;
                    ddldesignation.DataTextField = "TitleName";
                    ddldesignation.DataValueField = "TitleName";
                    ddldesignation.DataBind();

                }
            }

            DataSet dscompany = new DataSet();
            DropDownList ddlcompany = (DropDownList)gv_CMITechExistEmployee.FindRowCellTemplateControl(e.VisibleIndex, null, "ddlCompany");
            if (ddldesignation != null)
            {
                dscompany = objTerminal.SelectCompanyDetails_CMITech();
                if (dscompany != null && dscompany.Tables.Count > 0 && dscompany.Tables[0].Rows.Count > 0)
                {
                    ddlcompany.DataSource = dscompany;
                    ddlcompany.DataTextField = "name";
                    ddlcompany.DataValueField = "name";
                    ddlcompany.DataBind();

                }
            }
        }
    }
    /// <summary>
    /// Both paging handlers only set the new page index on the grid named in the handler.
    /// </summary>
    protected void gv_CMITecholdEmployee_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gv_CMITecholdEmployee.PageIndex = e.NewPageIndex;
    }
    protected void gv_CMITechNewEmployee_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gv_CMITechNewEmployee.PageIndex = e.NewPageIndex;

    }
    /// <summary>
    /// Binds device names as both text and value, so the selected value is the name that
    /// btnsync_Click treats as the device address. With no rows the list is not bound. Each item
    /// gets a title attribute holding its text, so long names show as a tooltip.
    /// </summary>
    public void FillTerminalsDropdown()
    {
        DataSet dsTerminal = new DataSet();
        dsTerminal = objTerminal.SelectTerminalDetails_CMITech();
        if (dsTerminal.Tables[0].Rows.Count > 0)
        {
            ddl_TerminalId.DataSource = dsTerminal;
            ddl_TerminalId.DataTextField = "Terminal_Name";
            ddl_TerminalId.DataValueField = "Terminal_Name";
            ddl_TerminalId.DataBind();
        }
        dsTerminal.Dispose();
        foreach (ListItem item in ddl_TerminalId.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }

    /// <summary>
    /// Reloads staged data after a sync. If table 0 is empty, the staged grid is cleared and
    /// hidden, an alert is shown along with a window.close call, and the method returns before the
    /// existing grid or view state is touched. If the dataset has no tables, nothing changes.
    /// </summary>
    public void BindCMITechEmployeeInfoInGrid()
    {
        DataSet dsCMITechEmployeeInfo = new DataSet();
        dsCMITechEmployeeInfo = objTerminal.ShowCMITechEmployeeInGrid();
        if (dsCMITechEmployeeInfo.Tables.Count > 0)
        {
            if (dsCMITechEmployeeInfo.Tables[0].Rows.Count == 0)
            {
                gv_CMITechEmployee.DataSource = "";
                gv_CMITechEmployee.DataBind();
                gv_CMITechEmployee.Visible = false;
                gv_CMITechEmployee.Style.Add("display", "none");
                string strScript = "<script language='javascript'>";
                strScript += "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');window.close();";
                strScript += "</script>";
                Page.RegisterStartupScript("Display", strScript);
                return;
            }

            gv_CMITechEmployee.Style.Add("display", "block");
            gv_CMITechEmployee.Visible = true;
            gv_CMITechEmployee.DataSource = dsCMITechEmployeeInfo;
            gv_CMITechEmployee.DataBind();

            gv_CMITechExistEmployee.Style.Add("display", "block");
            gv_CMITechExistEmployee.Visible = true;
            gv_CMITechExistEmployee.DataSource = dsCMITechEmployeeInfo.Tables[1];
            gv_CMITechExistEmployee.DataBind();

            // The whole dataset is kept in view state under Dataset_AutoShift, which adds it to
            // the page's round-trip payload.
            ViewState["Dataset_AutoShift"] = dsCMITechEmployeeInfo;
        }
    }
}
