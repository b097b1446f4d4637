/*
 * Lets a user set, per company, the export names and field types of OT, attendance, leave or "All"
 * data, with the date, time and XML tag formats used when that data is exported. The "Option" and
 * "DailyOrSummarizedData" query values choose the data set. On first load and on each company
 * change, the saved formats and custom field names are read, with built-in defaults when none are
 * saved. The grid is then bound and each row's type dropdown filled. Saving checks that the chosen
 * names are unique, replaces the stored rows for that option, data type and company, then
 * refreshes the opener window and closes the popup.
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
using System.Threading;
using System.Globalization;
using System.Reflection;

public partial class System_Settings_ExportData_FieldNameForORCL : System.Web.UI.Page
{
    #region Object

    /// <summary>
    /// Only the data-access objects are created per request; dsFieldNames and the other values
    /// below are rebuilt on every request, so nothing here survives a postback.
    /// </summary>
    MonthClosureEventData objMonthClosureEventData = new MonthClosureEventData();
    ExportData objExportEventData = new ExportData();
    DataSet dsFieldNames = new DataSet();
    /// <summary>
    /// Holds the "Option" query value; Page_Load and ddlCompany_SelectedIndexChanged use it to
    /// choose which FillFieldNames method runs, and btnSave_Click stores it as each row's
    /// OptionType.
    /// </summary>
    string Optiontype = string.Empty;
    string DailyOrSummarizedData = string.Empty;
    /// <summary>
    /// The four choices offered in every row's field-type dropdown; it is rebuilt on each request
    /// because FillFieldType can also run on a company-change postback.
    /// </summary>
    DataSet dsFieldOption = new DataSet();

    private ResourceManager rm;
    private CultureInfo ci;
    #endregion

    #region Page Load
    protected void Page_Load(object sender, EventArgs e)
    {
        // With no active language there is no resource set, so the popup tells its opener to
        // reload with "?fl=1" and closes itself; Response.End stops the rest of the page from
        // running.
        if (Session["Session_ActiveLanguage"] == null)
        {
            string strscript;
            strscript = "<script language=\"javascript\">";
            strscript += "opener.focus();";
            strscript = strscript + "opener.location.href = opener.location + '?fl=1';";
            strscript += "window.close();";
            strscript += "</script>";
            Response.Write(strscript);
            Response.End();
        }
        string strCulture = string.Empty;

        strCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strCulture, Assembly.Load("App_GlobalResources"));

        //Culture
        ci = Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);
        btnCancel.OnClientClick = "if(confirm('" + rm.GetString("Alert_SureToExit") + "')) window.close();";

        // Both query values are read on postbacks too, because the save and company-change
        // handlers need them and they are not kept in view state; a missing value throws here.
        Optiontype = Request.QueryString["Option"].ToString();
        DailyOrSummarizedData = Request.QueryString["DailyOrSummarizedData"].ToString();

        dsFieldOption.Tables.Add();
        dsFieldOption.Tables[0].Columns.Add("Fieldtype");
        dsFieldOption.Tables[0].Rows.Add("Normal");
        dsFieldOption.Tables[0].Rows.Add("Date");
        dsFieldOption.Tables[0].Rows.Add("Time");
        dsFieldOption.Tables[0].Rows.Add("Date&Time");

        if (IsPostBack == false)
        {
            // Companies are bound first because every fill method below reads
            // ddlCompany.SelectedValue.
            CompanyBinding();

            // An Option value other than these four binds nothing, leaving the grid empty.
            if (Optiontype == "All")
            {
                FillFieldNames_All();
            }
            else if (Optiontype == "OT")
            {
                FillFieldNames_OT();
            }
            else if (Optiontype == "Attendance")
            {
                FillFieldNames_Attendance();
            }
            else if (Optiontype == "Leave")
            {
                FillFieldNames_Leave();
            }
        }
    }

    #endregion

    #region Load String
    private void LoadStrings(CultureInfo ci)
    {
        //Captions
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        lbl_Header.Text = rm.GetString("Caption_ExportDataCustomFields", ci);
        lblDateFormat.Text = rm.GetString("DateandTimeFormat_DateFormat", ci);
        lblTimeFormat.Text = rm.GetString("DateandTimeFormat_TimeFormat", ci);
        lblDateTimeFormat.Text = rm.GetString("Menu_SystemSettings_DateandTimeFormat", ci);
        lblXMLTag.Text = rm.GetString("Caption_XMLTag", ci);
        lblRootName.Text = rm.GetString("Caption_RootName", ci);
        lblFirstChildName.Text = rm.GetString("Caption_FirstChildName", ci);
        //Header
        gvFieldData.Columns[0].HeaderText = rm.GetString("Caption_FieldName", ci);
        gvFieldData.Columns[1].HeaderText = rm.GetString("Caption_UserDefinedFieldName", ci);
        // Column positions 0, 1 and 3 must match the grid markup; column 2 gets no caption here.
        gvFieldData.Columns[3].HeaderText = rm.GetString("Caption_FieldType", ci);

        //Button
        btnSave.Text = rm.GetString("btn_Save", ci);
        btnCancel.Text = rm.GetString("btn_Cancel", ci);
    }
    #endregion

    #region CompanyBinding
    private void CompanyBinding()
    {
        ShiftEvenData objShiftEventData = new ShiftEvenData();
        string strUserGroupName = string.Empty;
        DataSet dsCompany = new DataSet();
        #region Session Values

        strUserGroupName = Convert.ToString(Session["UserGroupName"]);

        #endregion
        // The company list is limited by the session's user group and level rights.
        dsCompany = objShiftEventData.SelectCompany(strUserGroupName, Convert.ToString(Session["LevelRights"]), 0);
        if (dsCompany != null)
        {
            if (dsCompany.Tables[0].Rows.Count > 0)
            {
                ddlCompany.DataSource = dsCompany;
                ddlCompany.DataTextField = "CompanyName";
                ddlCompany.DataValueField = "CompanyId";
                ddlCompany.DataBind();
            }
            foreach (ListItem l in ddlCompany.Items)
            {
                // The title attribute shows each company's full name as a tooltip when the
                // dropdown is too narrow.
                l.Attributes.Add("title", l.Text);
            }
        }
    }
    #endregion

    #region FillFieldNames
    private void FillFieldNames_All()
    {
        // Formats are loaded before field names so the format controls and the grid show the same
        // option and company.
        FillCustomFields("All");
        dsFieldNames = objExportEventData.GetCustomFieldNamesForExportData("All", DailyOrSummarizedData, Convert.ToInt16(ddlCompany.SelectedValue));
        if (dsFieldNames.Tables[0].Rows.Count == 0)
        {
            // With no custom names saved for "All", the grid falls back to the payroll field names
            // for the same data type and company.
            dsFieldNames = objMonthClosureEventData.GetPayrollFieldNames(DailyOrSummarizedData, Convert.ToInt16(ddlCompany.SelectedValue));
        }
        if (dsFieldNames != null)
        {
            if (dsFieldNames.Tables[0].Rows.Count > 0)
            {
                gvFieldData.DataSource = dsFieldNames.Tables[0];
                gvFieldData.DataBind();
            }
        }
        FillFieldType();
    }
    #endregion

    #region FillFieldNames
    private void FillFieldNames_OT()
    {
        FillCustomFields("OT");
        dsFieldNames = objExportEventData.GetCustomFieldNamesForExportData("OT", DailyOrSummarizedData, Convert.ToInt16(ddlCompany.SelectedValue));
        // When nothing is saved, the empty table is swapped for one with the three grid columns
        // and the default OT fields; only FieldName is filled, so each row starts with no
        // user-defined name and no type.
        if (dsFieldNames.Tables[0].Rows.Count == 0 || dsFieldNames.Tables.Count == 0)
        {
            if (dsFieldNames.Tables.Count != 0)
            {
                dsFieldNames.Tables.RemoveAt(0);
            }
            dsFieldNames.Tables.Add();
            dsFieldNames.Tables[0].Columns.Add("FieldName");
            dsFieldNames.Tables[0].Columns.Add("UserDefinedFieldName");
            dsFieldNames.Tables[0].Columns.Add("FieldType");
            dsFieldNames.Tables[0].Rows.Add("employee_code");
            dsFieldNames.Tables[0].Rows.Add("pay_year");
            dsFieldNames.Tables[0].Rows.Add("pay_month");
            dsFieldNames.Tables[0].Rows.Add("ot_type");
            dsFieldNames.Tables[0].Rows.Add("ot_hours");
        }
        if (dsFieldNames != null)
        {
            if (dsFieldNames.Tables[0].Rows.Count > 0)
            {
                gvFieldData.DataSource = dsFieldNames.Tables[0];
                gvFieldData.DataBind();
            }
        }
        FillFieldType();
    }
    #endregion

    #region FillFieldNames
    private void FillFieldNames_Attendance()
    {
        FillCustomFields("Attendance");
        dsFieldNames = objExportEventData.GetCustomFieldNamesForExportData("Attendance", DailyOrSummarizedData, Convert.ToInt16(ddlCompany.SelectedValue));
        // Same fallback as OT, with the default attendance fields.
        if (dsFieldNames.Tables[0].Rows.Count == 0 || dsFieldNames.Tables.Count == 0)
        {
            dsFieldNames.Tables.RemoveAt(0);
            dsFieldNames.Tables.Add();
            dsFieldNames.Tables[0].Columns.Add("FieldName");
            dsFieldNames.Tables[0].Columns.Add("UserDefinedFieldName");
            dsFieldNames.Tables[0].Columns.Add("FieldType");
            dsFieldNames.Tables[0].Rows.Add("employee_code");
            dsFieldNames.Tables[0].Rows.Add("pay_month");
            dsFieldNames.Tables[0].Rows.Add("pay_year");
            dsFieldNames.Tables[0].Rows.Add("attn_code");
            dsFieldNames.Tables[0].Rows.Add("no_of_days");
        }
        if (dsFieldNames != null)
        {
            if (dsFieldNames.Tables[0].Rows.Count > 0)
            {
                gvFieldData.DataSource = dsFieldNames.Tables[0];
                gvFieldData.DataBind();
            }
        }
        FillFieldType();
    }
    #endregion

    #region FillFieldNames
    private void FillFieldNames_Leave()
    {
        FillCustomFields("Leave");
        dsFieldNames = objExportEventData.GetCustomFieldNamesForExportData("Leave", DailyOrSummarizedData, Convert.ToInt16(ddlCompany.SelectedValue));
        if (dsFieldNames.Tables[0].Rows.Count == 0 || dsFieldNames.Tables.Count == 0)
        {
            dsFieldNames.Tables.RemoveAt(0);
            dsFieldNames.Tables.Add();
            dsFieldNames.Tables[0].Columns.Add("FieldName");
            dsFieldNames.Tables[0].Columns.Add("UserDefinedFieldName");
            dsFieldNames.Tables[0].Columns.Add("FieldType");
            // "DailyData" gets six per-transaction leave fields; any other data type gets only the
            // employee and day-count fields, e.g. a summarized export with no saved names shows
            // two rows.
            if (DailyOrSummarizedData == "DailyData")
            {
                dsFieldNames.Tables[0].Rows.Add("Employee_Code_Id");
                dsFieldNames.Tables[0].Rows.Add("Leave_FromDate");
                dsFieldNames.Tables[0].Rows.Add("Leave_Todate");
                dsFieldNames.Tables[0].Rows.Add("LeaveType");
                dsFieldNames.Tables[0].Rows.Add("NoOfDays");
                dsFieldNames.Tables[0].Rows.Add("TransactionType");
            }
            else
            {
                dsFieldNames.Tables[0].Rows.Add("Employee_Code_Id");
                dsFieldNames.Tables[0].Rows.Add("NoOfDays");
            }
        }
        if (dsFieldNames != null)
        {
            if (dsFieldNames.Tables[0].Rows.Count > 0)
            {
                gvFieldData.DataSource = dsFieldNames.Tables[0];
                gvFieldData.DataBind();
            }
        }
        FillFieldType();
    }
    #endregion

    #region FillFieldType
    /// <summary>
    /// Runs after every grid bind, because rebinding the grid recreates each row's dropdown empty.
    /// </summary>
    private void FillFieldType()
    {
        foreach (GridViewRow row in gvFieldData.Rows)
        {
            DropDownList ddlFieldType = (DropDownList)gvFieldData.Rows[row.RowIndex].FindControl("ddlFieldType");
            ddlFieldType.Items.Clear();
            ddlFieldType.DataSource = dsFieldOption.Tables[0];
            ddlFieldType.DataTextField = "FieldType";
            ddlFieldType.DataValueField = "FieldType";
            ddlFieldType.DataBind();
            foreach (ListItem l in ddlFieldType.Items)
            {
                l.Attributes.Add("title", l.Text);
            }
            Label lblFieldType = (Label)gvFieldData.Rows[row.RowIndex].FindControl("lblFieldType");
            // The hidden label carries the saved field type, whose text must be one of the four
            // option values; rows with no saved type start as "Normal".
            if (lblFieldType.Text != string.Empty)
            {
                ddlFieldType.SelectedValue = lblFieldType.Text;
            }
            else
            {
                ddlFieldType.SelectedValue = "Normal";
            }
        }
    }
    #endregion

    #region Fill CustomFields
    /// <summary>
    /// Fills the date, time and date-time formats and the XML root and first-child tag names from
    /// the first saved row; when none is saved the controls keep their current values. Needs
    /// ddlCompany to hold a numeric selected value.
    /// </summary>
    private void FillCustomFields(string Option)
    {
        DataSet dsCustFmts = new DataSet();
        dsCustFmts = objExportEventData.GetCustomFormatsForExportData(Option, DailyOrSummarizedData, Convert.ToInt16(ddlCompany.SelectedValue));

        if (dsCustFmts.Tables.Count > 0)
        {
            if (dsCustFmts.Tables[0].Rows.Count > 0)
            {
                ddlDateFormat.SelectedValue = dsCustFmts.Tables[0].Rows[0]["DateFormat"].ToString();
                ddlTimeFormat.SelectedValue = dsCustFmts.Tables[0].Rows[0]["TimeFormat"].ToString();
                ddlDateTimeFormat.SelectedValue = dsCustFmts.Tables[0].Rows[0]["DateTimeFormat"].ToString();
                txtRootName.Text = dsCustFmts.Tables[0].Rows[0]["XML_RootTag"].ToString();
                txtFirstChildName.Text = dsCustFmts.Tables[0].Rows[0]["XML_FirstChildTag"].ToString();
            }
        }
    }
    #endregion

    #region Save
    protected void btnSave_Click(object sender, EventArgs e)
    {
        // One row per grid row is built into this table; it is what gets stored, with blank
        // user-defined names left blank.
        DataTable dtFieldData = new DataTable();
        dtFieldData.Columns.Add("OptionType");
        dtFieldData.Columns.Add("FieldName");
        dtFieldData.Columns.Add("UserDefinedFieldName");
        dtFieldData.Columns.Add("FieldType");
        dtFieldData.Columns.Add("DataType");
        dtFieldData.Columns.Add("CompanyID");

        DataRow dr;

        foreach (GridViewRow row in gvFieldData.Rows)
        {
            dr = dtFieldData.NewRow();
            dr["OptionType"] = Optiontype;
            Label lblFieldName = (Label)row.FindControl("lblFieldName");
            dr["FieldName"] = lblFieldName.Text;
            TextBox txtUserDEfinedField = (TextBox)row.FindControl("txtUserDEfinedField");
            dr["UserDefinedFieldName"] = txtUserDEfinedField.Text;
            DropDownList ddlFieldType = (DropDownList)row.FindControl("ddlFieldType");
            dr["FieldType"] = ddlFieldType.SelectedValue;
            dr["DataType"] = DailyOrSummarizedData;
            dr["CompanyID"] = Convert.ToInt16(ddlCompany.SelectedValue);
            dtFieldData.Rows.Add(dr);
        }

        string strMsg = string.Empty;

        bool duplicateFound = false; string strduplicateFields = string.Empty;

        DataTable result = new DataTable();
        // The duplicate check runs on a copy in which a blank user-defined name counts as its
        // field name, so a copy change never reaches the stored data.
        result = dtFieldData.Copy();
        foreach (DataRow d in result.Rows)
        {
            if (d["UserDefinedFieldName"].ToString() == string.Empty)
            {
                // Example: "employee_code" left blank and another row named "employee_code" give
                // two rows with that name, which counts as a duplicate.
                d["UserDefinedFieldName"] = d["FieldName"].ToString();
            }
        }
        foreach (DataRow row in result.Rows)
        {
            // Single quotes are doubled so a name like O'Hara stays a valid RowFilter string
            // literal.
            result.DefaultView.RowFilter = "UserDefinedFieldName = '" + row["UserDefinedFieldName"].ToString().Replace("'", "''") + "'";
            if (result.DefaultView.ToTable().Rows.Count > 1)
            {
                duplicateFound = true;
                strduplicateFields = row["UserDefinedFieldName"].ToString();
                // Only the first duplicate name found is reported.
                break;
            }
        }

        if (duplicateFound == true)
        {

            strMsg += "<script language='javascript'>";
            strMsg = strMsg + "alert('" + rm.GetString("Alert_DuplicateFieldNameExistsFor", ci) + HttpUtility.JavaScriptStringEncode(strduplicateFields) + "');";
            strMsg += "</script>";
            this.Page.RegisterStartupScript("Alert", strMsg);
            // Nothing is written when a duplicate exists, so stored formats and fields stay as
            // they were.
            return;
        }

        // Formats are saved first, then every stored field row for this option, data type and
        // company is deleted and the grid rows inserted, so the saved set always matches the grid.
        objExportEventData.InsertUpdateCustomFormatForExportData(Optiontype, ddlDateFormat.SelectedValue,
            ddlTimeFormat.SelectedValue, ddlDateTimeFormat.SelectedValue, txtRootName.Text,
            txtFirstChildName.Text, DailyOrSummarizedData, Convert.ToInt16(ddlCompany.SelectedValue));

        objExportEventData.DeleteCustomDataBasedOnOptionType(Optiontype, DailyOrSummarizedData, Convert.ToInt16(ddlCompany.SelectedValue));
        objExportEventData.Insert_CustomFieldData(dtFieldData);

        // strMsg is still empty here because the duplicate path returns, so only the success
        // script is registered.
        strMsg += "<script language='javascript'>";
        // After the alert the opener reloads with "?fl=1" and the popup closes.
        strMsg = strMsg + "alert('" + rm.GetString("Alert_SavedSuccessfully", ci) + "');" + "opener.focus();opener.location.href = opener.location + '?fl=1';window.close();";
        strMsg += "</script>";
        this.Page.RegisterStartupScript("Alert", strMsg);
    }
    #endregion

    #region Clear
    protected void btnClear_Click(object sender, EventArgs e)
    {

    }
    #endregion

    #region Company Index-Change
    /// <summary>
    /// Reloads formats and field names for the newly chosen company, using the same Option dispatch
    /// as the first load.
    /// </summary>
    protected void ddlCompany_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (Optiontype == "All")
        {
            FillFieldNames_All();
        }
        else if (Optiontype == "OT")
        {
            FillFieldNames_OT();
        }
        else if (Optiontype == "Attendance")
        {
            FillFieldNames_Attendance();
        }
        else if (Optiontype == "Leave")
        {
            FillFieldNames_Leave();
        }
    }

    #endregion
}
