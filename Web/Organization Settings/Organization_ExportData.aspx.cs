/*
 * Lets a user pick a company, a closed payroll duration, a data option (all payroll fields,
 * overtime or attendance) and a set of fields, then streams the matching rows back as an
 * HTML-based spreadsheet, a CSV file or an XML file. Page_Load checks the group's rights,
 * localizes every caption and, whenever a company is chosen, rebuilds the field lists through
 * FillFieldListBox and BindFields; the option and data-type radio lists decide whether fields can
 * be moved by hand or come as a fixed set. btn_Export_Click reads the duration's month, year and
 * start month and fetches rows for the chosen option. It then rewrites date and time cells and
 * renames columns, using per-company settings kept in the dsCustomFormat, dsCustomFields and
 * dsPayrollProcess fields, and finally writes the chosen format. The chosen field names travel in
 * the hidden field hdn_SelectedFieldNames, which this page only reads or clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Resources;
using System.Globalization;
using System.Data;
using System.Threading;
using System.IO;
using System.Text;
using System.Collections;
using System.Data.Sql;
using System.Data.SqlClient;
public partial class Organization_Settings_Organization_ExportData : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Data access for payroll durations, payroll field names and the three export queries, one per
    /// data option.
    /// </summary>
    MonthClosureEventData objMonthClosureEventData = new MonthClosureEventData();
    ExportData objExportData = new ExportData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Filled by UserRights on every request; a table with rows means the user's group holds the
    /// add right for this page.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// strMonthName, strMonthValue and intYear are set by btn_Export_Click from the chosen duration
    /// row and go into both the export query and the download file name; a null column leaves the
    /// empty string or 0 in place.
    /// </summary>
    string strMonthName = string.Empty;
    string strMonthValue = string.Empty;
    /// <summary>
    /// Holds one row of format settings (DateFormat, TimeFormat, DateTimeFormat, XML_RootTag,
    /// XML_FirstChildTag) for the current option; only row 0 is ever read.
    /// </summary>
    DataSet dsCustomFormat = new DataSet();
    /// <summary>
    /// Export result rows. ChangeDateTimeFormats and the column renaming both change this table in
    /// place, so it must be loaded before either runs.
    /// </summary>
    DataSet dsPayrollProcess = new DataSet();
    /// <summary>
    /// Configured fields for the current option, with FieldName, FieldType and UserDefinedFieldName
    /// columns; it drives both date/time reformatting and column renaming.
    /// </summary>
    DataSet dsCustomFields = new DataSet();
    string strMonthDate = string.Empty;
    cls_Common objClassCommon = new cls_Common();
    /// <summary>
    /// Built at the start of every Page_Load from the session's language name, so every caption and
    /// alert lookup depends on that session value.
    /// </summary>
    private ResourceManager rm;
    private int intYear;
    private CultureInfo ci;

    #region " Events "

    /// <summary>
    /// Runs on every request, postbacks included, in a fixed order: resources and captions first,
    /// then the alert script, the rights check and, last, the list binding, which needs the company
    /// selection restored from the posted form.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string activeLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(activeLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        // Under the resource set named here the four move buttons take the images in reverse order
        // (button4 down to button1); every other language gets button1 up to button4.
        if (activeLanguage == "Resources.Resource_AR")
        {
            btn_RemoveAll.ImageUrl = "../dist/img/button4.jpg";
            btn_Remove.ImageUrl = "../dist/img/button3.jpg";
            btn_Add.ImageUrl = "../dist/img/button2.jpg";
            btn_AddAll.ImageUrl = "../dist/img/button1.jpg";
        }
        else
        {
            btn_RemoveAll.ImageUrl = "../dist/img/button1.jpg";
            btn_Remove.ImageUrl = "../dist/img/button2.jpg";
            btn_Add.ImageUrl = "../dist/img/button3.jpg";
            btn_AddAll.ImageUrl = "../dist/img/button4.jpg";
        }
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);

        // Passes four localized alert texts to the client-side SetAlertMessages function; the
        // fixed key means the script is registered once per response.
        string strScript = "";

        strScript += "<script language='javascript'>";
        strScript += "SetAlertMessages('" + rm.GetString("Alert_SelectanyoneOptiontomove") + "','" + rm.GetString("Alert_Select_Company") + "','" + rm.GetString("Alert_SelectDuration") + "','" + rm.GetString("Alert_SureToExportData") + "');";
        strScript += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strScript);

        // UserRights redirects when the group lacks the right, and Response.Redirect ends the
        // response by default, so nothing below runs for such a user, including the export click
        // handler.
        UserRights();

        // The company list is bound only on the first load; on postbacks its items come back from
        // view state, so a rebind would lose the user's choice.
        if (!IsPostBack)
        {
            objClassCommon.menu("ExportTran", "66");
            CompanyBinding();
            ddlCompany.Focus();
        }

        // Runs on postbacks too, so the available and selected lists are rebuilt on every request
        // from the current company and data type. Because BindFields clears the selected list each
        // time, the user's choice for the All option survives only in hdn_SelectedFieldNames,
        // which the export reads.
        if (ddlCompany.SelectedValue != "-Select-")
        {
            FillFieldListBox();
            BindFields();
        }

        // The hidden fields mirror the two radio lists on every request so their values stay in
        // step with the server side.
        hdnSelectedOption.Value = rbOption.SelectedValue;
        hdnSelectedDataType.Value = rblMonthDateWise.SelectedValue;

        // Event handlers are not kept across postbacks, so the tooltip handler is attached again
        // on every load.
        lst_PayrollFieldList.PreRender += new EventHandler(LB_PreRender);

        // In the Express demo the overtime and attendance options are removed after the lists were
        // bound for this request; LoadStrings skips captioning those two items in that mode.
        if (Convert.ToString(Session["Demo"]) != string.Empty && Convert.ToString(Session["Demo"]) == "Express")
        {
            rbOption.Items.Remove(rbOption.Items.FindByValue("OT"));
            rbOption.Items.Remove(rbOption.Items.FindByValue("Attendance"));
        }
    }

    /// <summary>
    /// Runs just before rendering, so every item present at that point, including items bound by
    /// change handlers later in the cycle, gets its full text as a hover tooltip.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem item in lst_PayrollFieldList.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }

    #endregion

    #region " Methods "

    /// <summary>
    /// Loads the companies visible to the session's user group and level rights; CompanyId becomes
    /// the item value that the other methods convert to an integer.
    /// </summary>
    private void CompanyBinding()
    {
        ShiftEvenData shifteven = new ShiftEvenData();
        string strType = string.Empty;
        DataSet ds = new DataSet();
        strType = Convert.ToString(Session["UserGroupName"]);
        ds = shifteven.SelectCompany(strType, Convert.ToString(Session["LevelRights"]), 0);

        // Only table 0 is checked; with no rows the dropdown keeps just its markup items.
        // LoadStrings relabels Items[0] on every load, so the markup must supply that first item.
        if (ds != null && ds.Tables[0].Rows.Count > 0)
        {
            ddlCompany.DataSource = ds;
            ddlCompany.DataTextField = "CompanyName";
            ddlCompany.DataValueField = "CompanyId";
            ddlCompany.DataBind();
        }
        foreach (ListItem item in ddlCompany.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }

    /// <summary>
    /// Binds the month-closure durations of one company: the value is MonthClosure_Id, which
    /// btn_Export_Click later converts to an integer to look up the duration's month and year.
    /// </summary>
    private void filldurationDetails(int companyId)
    {
        DataSet ds = new DataSet();
        ds = objMonthClosureEventData.SelectPayrollDurtaion(companyId);
        ddlDuration.DataSource = ds;
        ddlDuration.DataValueField = "MonthClosure_Id";
        ddlDuration.DataTextField = "Duration";
        ddlDuration.DataBind();
        // DataBind replaces the items, so the placeholder has to be inserted afterwards at index
        // 0, where LoadStrings expects it.
        ddlDuration.Items.Insert(0, "-Select-");

        foreach (ListItem item in ddlDuration.Items)
        {
            item.Attributes.Add("title", item.Text);
        }

    }

    /// <summary>
    /// Deletes every file directly inside the folder (subfolders are left alone); a folder that
    /// does not exist is a no-op. The XML export calls it so that the download folder holds only
    /// the file about to be written.
    /// </summary>
    protected void DeleteExistingFiles(string strFilePath)
    {
        if (Directory.Exists(strFilePath))
        {
            string[] filePaths = Directory.GetFiles(strFilePath);
            foreach (string filePath in filePaths)
                File.Delete(filePath);
        }
    }

    /// <summary>
    /// Builds CSV text from table 0: one header line, then one line per row, using the platform's
    /// newline. Example: columns Code and Name give the header " Code , Name " (each name padded
    /// with a space on both sides) and a row with E1 and Smith gives "E1,Smith".
    /// </summary>
    public StringBuilder Export(DataSet ds)
    {
        StringBuilder sbColumnHeadings = new StringBuilder();
        StringBuilder sbRowData = new StringBuilder();
        StringBuilder sbSingleRow = new StringBuilder();
        int intColumnCount = ds.Tables[0].Columns.Count;
        int intTemp = 0;
        foreach (DataColumn dc in ds.Tables[0].Columns)
        {
            intTemp++;
            sbColumnHeadings.Append(" ");
            sbColumnHeadings.Append(dc.ColumnName);
            sbColumnHeadings.Append(" ");
            if (intTemp != intColumnCount)
            {
                sbColumnHeadings.Append(",");
            }
        }

        // A value containing a comma is wrapped in double quotes with its inner quotes doubled, so
        // x,"y" becomes "x,""y"""; a value without a comma is written as it is, even if it holds
        // quotes. DBNull values become empty fields.
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            object[] objRow = dr.ItemArray;

            for (int i = 0; i <= objRow.Length - 1; i++)
            {
                if (objRow[i].ToString().IndexOf(",") >= 0)
                {
                    sbSingleRow.Append("\"");
                    sbSingleRow.Append(objRow[i].ToString().Replace("\"", "\"\""));
                    sbSingleRow.Append("\"");
                    sbSingleRow.Append(",");
                }
                else
                {
                    sbSingleRow.Append(objRow[i].ToString());
                    sbSingleRow.Append(",");
                }
            }
            // Each value was followed by a comma, so the last character is cut off before the
            // newline; the row builder is then emptied so it can be reused for the next row.
            sbRowData.Append(sbSingleRow.ToString().Substring(0, sbSingleRow.Length - 1) + System.Environment.NewLine);
            sbSingleRow.Remove(0, sbSingleRow.Length);
        }

        // The header goes first and the rows after it; the same header builder is returned with
        // the rows appended.
        sbColumnHeadings.Append(System.Environment.NewLine);
        return sbColumnHeadings.Append(sbRowData.ToString());
    }

    /// <summary>
    /// Rewrites date, time and date-time cells of dsPayrollProcess in place, in three passes. Each
    /// pass filters dsCustomFields by FieldType, takes the matching format string from row 0 of
    /// dsCustomFormat, and for every filtered FieldName parses each non-empty cell with
    /// DateTime.Parse (current culture) and writes it back formatted, so "HH:mm" yields two-digit
    /// hours and minutes. It returns "Success", or the name of the pass ("Date", "Time",
    /// "DateTime") where the first failure stopped all further work; cells converted before that
    /// point stay converted.
    /// </summary>
    private string ChangeDateTimeFormats()
    {
        string strMessage = "Success";

        // The filter stays set on the shared default view after this method ends; later code reads
        // Tables[0].Rows directly, which ignores the filter.
        dsCustomFields.Tables[0].DefaultView.RowFilter = "FieldType='Date'";
        if ((dsCustomFields.Tables[0].DefaultView.Table.Rows.Count > 0) &&
            (dsCustomFormat.Tables.Count > 0) && (dsCustomFormat.Tables[0].Rows.Count > 0))
        {
            if ((dsCustomFormat.Tables[0].Rows[0]["DateFormat"].ToString() != string.Empty) ||
                (dsCustomFormat.Tables[0].Rows[0]["DateFormat"] != null))
            {
                string DateFormat = dsCustomFormat.Tables[0].Rows[0]["DateFormat"].ToString();

                // ToTable copies only the rows that pass the current RowFilter, so this loop sees
                // just the fields of this pass's type.
                foreach (DataRow dr in dsCustomFields.Tables[0].DefaultView.ToTable().Rows)
                {
                    foreach (DataRow dr1 in dsPayrollProcess.Tables[0].Rows)
                    {
                        // A FieldName that is missing from the result table or a value that cannot
                        // be parsed both land in this catch, which ends the whole method at once.
                        try
                        {
                            string strColumnName = dr["FieldName"].ToString();
                            string strDate = dr1[strColumnName].ToString();
                            if (strDate != string.Empty)
                            {
                                DateTime dt = DateTime.Parse(strDate);
                                string strNewDate = dt.ToString(DateFormat);

                                dr1[strColumnName] = strNewDate;
                            }

                        }
                        catch (Exception)
                        {
                            strMessage = "Date";
                            return strMessage;
                        }
                    }
                }
            }
        }

        // Second pass, for fields typed Time, using the TimeFormat column; it runs only if the
        // date pass returned nothing.
        dsCustomFields.Tables[0].DefaultView.RowFilter = "FieldType='Time'";
        if ((dsCustomFields.Tables[0].DefaultView.Table.Rows.Count > 0) &&
            (dsCustomFormat.Tables.Count > 0) && (dsCustomFormat.Tables[0].Rows.Count > 0))

        {
            if ((dsCustomFormat.Tables[0].Rows[0]["TimeFormat"].ToString() != string.Empty) ||
                (dsCustomFormat.Tables[0].Rows[0]["TimeFormat"] != null))
            {
                string TimeFormat = dsCustomFormat.Tables[0].Rows[0]["TimeFormat"].ToString();

                foreach (DataRow dr in dsCustomFields.Tables[0].DefaultView.ToTable().Rows)
                {
                    foreach (DataRow dr1 in dsPayrollProcess.Tables[0].Rows)
                    {


                        try
                        {
                            string strColumnName = dr["FieldName"].ToString();
                            string strTime = dr1[strColumnName].ToString();

                            if (strTime != string.Empty)
                            {
                                DateTime tm = DateTime.Parse(strTime);
                                string strNewTime = tm.ToString(TimeFormat);

                                dr1[strColumnName] = strNewTime;
                            }
                        }
                        catch (Exception)
                        {
                            strMessage = "Time";
                            return strMessage;
                        }
                    }
                }
            }


        }

        // Third pass, for fields typed Date&Time, using the DateTimeFormat column; the filter
        // value must match the stored FieldType text exactly.
        dsCustomFields.Tables[0].DefaultView.RowFilter = "FieldType='Date&Time'";
        if ((dsCustomFields.Tables[0].DefaultView.Table.Rows.Count > 0) &&
            (dsCustomFormat.Tables.Count > 0) && (dsCustomFormat.Tables[0].Rows.Count > 0))
        {
            if ((dsCustomFormat.Tables[0].Rows[0]["DateTimeFormat"].ToString() != string.Empty) ||
                (dsCustomFormat.Tables[0].Rows[0]["DateTimeFormat"] != null))
            {
                string DateTimeFormat = dsCustomFormat.Tables[0].Rows[0]["DateTimeFormat"].ToString();

                foreach (DataRow dr in dsCustomFields.Tables[0].DefaultView.ToTable().Rows)
                {
                    foreach (DataRow dr1 in dsPayrollProcess.Tables[0].Rows)
                    {
                        try
                        {
                            string strColumnName = dr["FieldName"].ToString();
                            string strDateTime = dr1[strColumnName].ToString();

                            if (strDateTime != string.Empty)
                            {
                                string strNewDateTime = DateTime.Parse(strDateTime).ToString(DateTimeFormat);

                                dr1[strColumnName] = strNewDateTime;
                            }
                        }
                        catch (Exception)
                        {
                            strMessage = "DateTime";
                            return strMessage;
                        }
                    }
                }
            }


        }

        return strMessage;
    }

    /// <summary>
    /// Fills the available field list for the All option. Configured custom fields win: they show
    /// column_name as text but post FieldName as value; if none are configured, the plain payroll
    /// field names for the data type are shown, with text and value both FieldName.
    /// </summary>
    private void FillFieldListBox()
    {
        DataSet dsCustomFieldnames = new DataSet();

        // The company value is converted to a 16-bit integer here, so this path accepts company
        // ids up to 32767.
        dsCustomFieldnames = objExportData.GetCustomFieldNamesForExportData("All", rblMonthDateWise.SelectedValue, Convert.ToInt16(ddlCompany.SelectedValue));
        // A null result leaves the list as it was; an empty fallback result also leaves it
        // unbound.
        if (dsCustomFieldnames != null)
        {
            if (dsCustomFieldnames.Tables[0].Rows.Count == 0)
            {
                dsCustomFieldnames = objMonthClosureEventData.GetPayrollFieldNames(rblMonthDateWise.SelectedValue, Convert.ToInt16(ddlCompany.SelectedValue));
                if (dsCustomFieldnames.Tables[0].Rows.Count > 0)
                {
                    lst_PayrollFieldList.DataSource = dsCustomFieldnames;
                    lst_PayrollFieldList.DataTextField = "FieldName";
                    lst_PayrollFieldList.DataValueField = "FieldName";
                    lst_PayrollFieldList.DataBind();
                }
            }
            else
            {
                lst_PayrollFieldList.DataSource = dsCustomFieldnames;
                lst_PayrollFieldList.DataTextField = "column_name"; //Support User Defined Fieldnames
                lst_PayrollFieldList.DataValueField = "FieldName";
                lst_PayrollFieldList.DataBind();
            }
            foreach (ListItem item in lst_PayrollFieldList.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }

    /// <summary>
    /// Builds comma-joined text from table 0 with the given reason added as a last field on every
    /// row. Example: columns code and days, a row with E1 and 5, and reason "ok" give the header
    /// "code,days,remarks" and the line "E1,5,ok". The month and year parameters do not appear in
    /// the output.
    /// </summary>
    public string Export(DataSet ds, bool exportcolumnheadings, string month, int year, string strReason)
    {
        string columnsheadings = "";
        string data = "";
        string row = "";
        if (exportcolumnheadings)
        {
            foreach (DataColumn dc in ds.Tables[0].Columns)
            {
                columnsheadings = columnsheadings + "" + dc.ColumnName + ",";
            }
            // The extra remarks heading keeps the header the same width as the rows, which each
            // get the reason appended; the trailing comma is then cut off.
            columnsheadings = columnsheadings + "remarks,";
            columnsheadings = columnsheadings.Substring(0, columnsheadings.Length - 1);
        }



        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            object[] objRow = dr.ItemArray;

            for (int i = 0; i <= objRow.Length - 1; i++)
            {
                if (objRow[i].ToString().IndexOf(",") > 0)
                {
                    row = row + "" + objRow[i].ToString() + ",";

                }
                else
                {
                    row = row + "" + objRow[i].ToString() + ",";
                }
            }

            row = row + "" + strReason + ",";
            // The trailing comma of each row is cut off before the newline, and row is reset so
            // the next row starts empty.
            data = data + row.Substring(0, row.Length - 1) + System.Environment.NewLine;
            row = "";

        }
        // Without headings the result is only the data lines, each ending in a newline.
        if (exportcolumnheadings)
        {
            return columnsheadings + System.Environment.NewLine + data;
        }
        else
        {
            return data;
        }
    }

    #endregion

    #region " Language Format Settings "

    /// <summary>
    /// Sets every caption from the resource manager for the given culture. Items are addressed by
    /// index, so the markup must give rbOption at least three items and rblMonthDateWise two, in
    /// the order All/OT/Attendance and Summarized/Daily.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblHeader_ExportData.Text = rm.GetString("SystemSettings_Exportdata", ci);

        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lbl_FieldList.Text = rm.GetString("ExportData_FieldList", ci);
        lbl_SelectedFieldList.Text = rm.GetString("ExportData_SelectedFieldList", ci);
        btn_Export.Text = rm.GetString("btn_Export", ci);

        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        lblDuration.Text = rm.GetString("Report_Duration", ci);

        rbOption.Items[0].Text = rm.GetString("ExportData_All", ci);

        // Option captions 1 and 2 are set only when the Demo session value is present and is not
        // Express; with no Demo value they keep their markup text.
        if (Convert.ToString(Session["Demo"]) != string.Empty && Convert.ToString(Session["Demo"]) != "Express")
        {
            rbOption.Items[1].Text = rm.GetString("ExportData_OTData", ci);
            rbOption.Items[2].Text = rm.GetString("Dashboard_AttData", ci);
        }

        RequiredFieldValidator8.ErrorMessage = rm.GetString("Alert_SelectDuration", ci);
        RequiredFieldValidator2.ErrorMessage = rm.GetString("Alert_Select_Company", ci);

        // Relabels the placeholder item of both dropdowns on every request; each must already hold
        // an item at index 0.
        ddlCompany.Items[0].Text = rm.GetString("Select", ci);
        ddlDuration.Items[0].Text = rm.GetString("Select", ci);

        rbExportToXLS.Text = rm.GetString("Caption_ExportToXLS", ci);
        rbExportToCSV.Text = rm.GetString("Caption_ExportToCSV", ci);
        rbExportToXML.Text = rm.GetString("Caption_ExportToXML", ci);

        lblConfiguration.Text = rm.GetString("Caption_Configuration", ci);
        lnkCustomFields.Text = rm.GetString("Caption_CustomFields", ci);

        rblMonthDateWise.Items[0].Text = rm.GetString("Caption_SummarizedData", ci);
        rblMonthDateWise.Items[1].Text = rm.GetString("Caption_DailyData", ci);
        lblDataType.Text = rm.GetString("Caption_DataType", ci);

        lblOption.Text = rm.GetString("Option", ci);
    }
    #endregion

    /// <summary>
    /// Sets up the two field lists for the chosen option and always starts by emptying the selected
    /// list. All (index 0) enables daily data and the move buttons and fills the available list; OT
    /// (1) and Attendance (2) lock the data type to summarized, disable the move buttons and fill
    /// the selected list with a fixed field set.
    /// </summary>
    protected void BindFields()
    {
        lst_PayrollSelectedFieldList.Items.Clear();
        DataSet dsCustomFieldnames = new DataSet();
        // Same binding rules as FillFieldListBox: custom names first, the plain payroll field
        // names when none are configured.
        if (rbOption.SelectedIndex == 0)
        {
            rblMonthDateWise.Items[1].Enabled = true;
            dsCustomFieldnames = objExportData.GetCustomFieldNamesForExportData("All", rblMonthDateWise.SelectedValue, Convert.ToInt16(ddlCompany.SelectedValue));
            if (dsCustomFieldnames != null)
            {
                if (dsCustomFieldnames.Tables[0].Rows.Count == 0)
                {
                    dsCustomFieldnames = objMonthClosureEventData.GetPayrollFieldNames(rblMonthDateWise.SelectedValue, Convert.ToInt16(ddlCompany.SelectedValue));
                    if (dsCustomFieldnames.Tables[0].Rows.Count > 0)
                    {
                        lst_PayrollFieldList.DataSource = dsCustomFieldnames;
                        lst_PayrollFieldList.DataTextField = "FieldName";
                        lst_PayrollFieldList.DataValueField = "FieldName";
                        lst_PayrollFieldList.DataBind();
                    }
                }
                else
                {
                    lst_PayrollFieldList.DataSource = dsCustomFieldnames;
                    lst_PayrollFieldList.DataTextField = "column_name"; // Support User Defined Fieldnames
                    lst_PayrollFieldList.DataValueField = "FieldName";
                    lst_PayrollFieldList.DataBind();
                }
                foreach (ListItem item in lst_PayrollFieldList.Items)
                {
                    item.Attributes.Add("title", item.Text);
                }
            }
            btn_Add.Enabled = true;
            btn_AddAll.Enabled = true;
            btn_Remove.Enabled = true;
            btn_RemoveAll.Enabled = true;
        }
        else if (rbOption.SelectedIndex == 1)
        {
            // For overtime the daily item is disabled and the summarized item forced before the
            // field query, so the query always gets the summarized value.
            lst_PayrollFieldList.Items.Clear();
            rblMonthDateWise.Items[1].Enabled = false;
            rblMonthDateWise.SelectedIndex = 0;
            btn_Add.Enabled = false;
            btn_AddAll.Enabled = false;
            btn_Remove.Enabled = false;
            btn_RemoveAll.Enabled = false;
            dsCustomFieldnames = objExportData.GetCustomFieldNamesForExportData("OT", rblMonthDateWise.SelectedValue, Convert.ToInt16(ddlCompany.SelectedValue));
            if (dsCustomFieldnames != null)
            {
                // Configured overtime fields are used when present; otherwise, and also when the
                // query returns null, six fixed column names form the selection, each with text
                // and value the same.
                if (dsCustomFieldnames.Tables[0].Rows.Count > 0)
                {
                    lst_PayrollSelectedFieldList.DataSource = dsCustomFieldnames;
                    lst_PayrollSelectedFieldList.DataTextField = "column_name";
                    lst_PayrollSelectedFieldList.DataValueField = "FieldName";
                    lst_PayrollSelectedFieldList.DataBind();
                }
                else
                {
                    lst_PayrollSelectedFieldList.Items.Clear();
                    lst_PayrollSelectedFieldList.Items.Add("employee_code");
                    lst_PayrollSelectedFieldList.Items.Add("pay_year");
                    lst_PayrollSelectedFieldList.Items.Add("pay_month");
                    lst_PayrollSelectedFieldList.Items.Add("NormOTMins");
                    lst_PayrollSelectedFieldList.Items.Add("WeekOffOTMins");
                    lst_PayrollSelectedFieldList.Items.Add("HolidayOTMins");
                }
            }
            else
            {
                lst_PayrollSelectedFieldList.Items.Clear();
                lst_PayrollSelectedFieldList.Items.Add("employee_code");
                lst_PayrollSelectedFieldList.Items.Add("pay_year");
                lst_PayrollSelectedFieldList.Items.Add("pay_month");
                lst_PayrollSelectedFieldList.Items.Add("NormOTMins");
                lst_PayrollSelectedFieldList.Items.Add("WeekOffOTMins");
                lst_PayrollSelectedFieldList.Items.Add("HolidayOTMins");
            }
            foreach (ListItem item in lst_PayrollSelectedFieldList.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
        else if (rbOption.SelectedIndex == 2)
        {
            // Attendance follows the overtime rules with its own fixed set; this branch adds no
            // tooltips to the selected list.
            lst_PayrollFieldList.Items.Clear();
            rblMonthDateWise.Items[1].Enabled = false;
            rblMonthDateWise.SelectedIndex = 0;
            btn_Add.Enabled = false;
            btn_AddAll.Enabled = false;
            btn_Remove.Enabled = false;
            btn_RemoveAll.Enabled = false;

            // Both the configured fields and the fixed fallback fill only the selected list, since
            // the available list was cleared above.
            DataSet dsAC = new DataSet();
            dsAC = objExportData.GetCustomFieldNamesForExportData("Attendance", rblMonthDateWise.SelectedValue, Convert.ToInt16(ddlCompany.SelectedValue));
            if (dsAC != null)
            {
                if (dsAC.Tables[0].Rows.Count > 0)
                {
                    lst_PayrollSelectedFieldList.DataSource = dsAC;
                    lst_PayrollSelectedFieldList.DataTextField = "column_name";
                    lst_PayrollSelectedFieldList.DataValueField = "FieldName";
                    lst_PayrollSelectedFieldList.DataBind();
                }
                else
                {
                    lst_PayrollSelectedFieldList.Items.Clear();
                    lst_PayrollSelectedFieldList.Items.Add("employee_code");
                    lst_PayrollSelectedFieldList.Items.Add("pay_month");
                    lst_PayrollSelectedFieldList.Items.Add("pay_year");
                    lst_PayrollSelectedFieldList.Items.Add("PresentDays");
                    lst_PayrollSelectedFieldList.Items.Add("AbsentDays");
                    lst_PayrollSelectedFieldList.Items.Add("LeaveDays");
                }
            }
            else
            {
                lst_PayrollSelectedFieldList.Items.Clear();
                lst_PayrollSelectedFieldList.Items.Add("employee_code");
                lst_PayrollSelectedFieldList.Items.Add("pay_month");
                lst_PayrollSelectedFieldList.Items.Add("pay_year");
                lst_PayrollSelectedFieldList.Items.Add("PresentDays");
                lst_PayrollSelectedFieldList.Items.Add("AbsentDays");
                lst_PayrollSelectedFieldList.Items.Add("LeaveDays");
            }
        }
    }

    /// <summary>
    /// Produces a complete HTML document that spreadsheet software can open as a workbook: the head
    /// carries workbook XML in a conditional comment, naming the sheet after dt.TableName, then a
    /// table with one header row of column names and one row per data row.
    /// </summary>
    public string DataTable2ExcelString(DataTable dt)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<html xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\" ");
        sb.Append("xmlns=\"http://www.w3.org/TR/REC-html40\"><head><meta http-equiv=Content-Type content=\"text/html; charset=windows-1252\">");
        sb.Append("<meta name=ProgId content=Excel.Sheet><meta name=Generator content=\"Microsoft Excel 9\"><!--[if gte mso 9]>");
        sb.Append("<xml><x:ExcelWorkbook><x:ExcelWorksheets><x:ExcelWorksheet><x:Name>" + dt.TableName + "</x:Name><x:WorksheetOptions>");
        sb.Append("<x:Selected/><x:ProtectContents>False</x:ProtectContents><x:ProtectObjects>False</x:ProtectObjects>");
        sb.Append("<x:ProtectScenarios>False</x:ProtectScenarios></x:WorksheetOptions></x:ExcelWorksheet></x:ExcelWorksheets>");
        sb.Append("<x:ProtectStructure>False</x:ProtectStructure><x:ProtectWindows>False</x:ProtectWindows></x:ExcelWorkbook></xml>");
        sb.Append("<![endif]--></head><body><table>");

        string closingString = "</table></body></html>";

        StringBuilder sb11 = new StringBuilder();
        sb11.Append("<tr>");
        for (int i = 0; i < dt.Columns.Count; i++)
        {
            sb11.Append("<td>" + dt.Columns[i].ColumnName + "</td>");
        }
        sb11.Append("</tr>");

        for (int j = 0; j < dt.Rows.Count; j++)
        {
            sb11.Append("<tr>");
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                // Cell values are appended through their string form, so DBNull comes out as an
                // empty cell; the head declares the windows-1252 charset for the whole document.
                sb11.Append("<td>" + (dt.Rows[j][i]) + "</td>");
            }
            sb11.Append("</tr>");
        }

        string complateString = sb.ToString() + sb11.ToString() + closingString;
        return complateString;
    }

    /// <summary>
    /// Asks for the add right of page 66 (the same number passed to menu in Page_Load) for the
    /// session's user group; an empty table sends the user to SystemLandingPage.aspx, relative to
    /// this page's folder.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(66, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("SystemLandingPage.aspx");
        }
    }
    /// <summary>
    /// Exports the chosen duration's data in the checked format. It first reads the month-closure
    /// row, then runs the query of the selected option, applies custom date/time formats and column
    /// names, and writes the file to the response. Each format branch ends the response, so the
    /// no-data alert at the end runs only when nothing was written.
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        DataTable dtMonthCloseDetails = new DataTable();

        // The duration value must be a MonthClosure_Id; the placeholder item does not convert to
        // an integer.
        int intMonthCloseId = Convert.ToInt32(ddlDuration.SelectedValue);
        DataSet dsDurartion = objMonthClosureEventData.SelectMonthCloseDetailsByIDview(intMonthCloseId);
        dtMonthCloseDetails = dsDurartion.Tables[0];

        if (dtMonthCloseDetails.Rows.Count > 0)
        {
            if (dtMonthCloseDetails.Rows[0]["MonthClosure_Month"] != DBNull.Value)
            {
                strMonthName = dtMonthCloseDetails.Rows[0]["MonthClosure_Month"].ToString();
            }

            if (dtMonthCloseDetails.Rows[0]["MonthClosure_Year"] != DBNull.Value)
            {
                intYear = Convert.ToInt32(dtMonthCloseDetails.Rows[0]["MonthClosure_Year"].ToString());
            }

            if (dtMonthCloseDetails.Rows[0]["MonthClosure_StartDate"] != DBNull.Value)
            {
                // strMonthValue is the start date's month number as text without a leading zero,
                // for example "3"; it goes to the query, while strMonthName goes to both the query
                // and the file name.
                strMonthValue = Convert.ToDateTime(dtMonthCloseDetails.Rows[0]["MonthClosure_StartDate"]).Month.ToString();
            }
        }
        bool blnDataFound = false;

        // Shared document head for the three XLS branches: HTML with a UTF-8 meta charset, print
        // settings (header text and landscape page), line breaks kept within a cell, and workbook
        // XML naming Sheet1. It ends with an open table and an open first row, which the header
        // cells then fill.
        string strHTML = "";

        strHTML = "<HTML xmlns:x='urn:schemas-microsoft-com:office:excel'>";
        strHTML += "<HEAD><meta charset='utf-8'><style type=\"text/css\">  <!--table";
        strHTML += "  @page {mso-header-data:'&CMultiplication Table\\000ADate\\: &D\\000APage &P';mso-page-orientation:landscape;}";
        strHTML += "br{mso-data-placement:same-cell;}";
        strHTML += "--></style>";
        strHTML += "<!--[if gte mso 9]><xml><x:ExcelWorkbook><x:ExcelWorksheets><x:ExcelWorksheet>";
        strHTML += "<x:Name>Sheet1</x:Name><x:WorksheetOptions><x:Print><x:ValidPrinterInfo/>";
        strHTML += "</x:Print></x:WorksheetOptions></x:ExcelWorksheet></x:ExcelWorksheets></x:ExcelWorkbook>";
        strHTML += "</xml><![endif]--></HEAD><body><table><tr>";

        // The All option needs fields chosen by hand; with none, the user sees a message and
        // nothing is queried.
        if (rbOption.SelectedIndex == 0)
        {
            if (hdn_SelectedFieldNames.Value == "")
            {
                Message(rm.GetString("Alert_SelectFieldsfromthefieldlist", ci));
                return;
            }

            Rpt_Common rptCommon = new Rpt_Common();
            string strCompanyNodes = "";

            // getNodes builds a company node string from the company and the session's level
            // rights, which the query uses to scope its rows.
            strCompanyNodes = rptCommon.getNodes(Convert.ToInt16(ddlCompany.SelectedValue), Convert.ToString(Session["LevelRights"]));

            // Only the All query receives the summarized or daily data type; the company id is
            // passed twice, matching the call's signature.
            dsPayrollProcess = objMonthClosureEventData.Payroll(hdn_SelectedFieldNames.Value, strMonthName, intYear, Convert.ToInt16(ddlCompany.SelectedValue), strCompanyNodes, strMonthValue, Convert.ToInt32(ddlDuration.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(ddlCompany.SelectedValue),rblMonthDateWise.SelectedValue);
            if (dsPayrollProcess.Tables.Count > 0)
            {
                if (dsPayrollProcess.Tables[0].Rows.Count > 0)
                {
                    blnDataFound = true;
                    // Formats and field names are loaded for this option and data type only when
                    // rows came back; ChangeDateTimeFormats reads both from these fields.
                    dsCustomFormat = objExportData.GetCustomFormatsForExportData("All", rblMonthDateWise.SelectedValue, Convert.ToInt16(ddlCompany.SelectedValue));
                    dsCustomFields = objExportData.GetCustomFieldNamesForExportData("All", rblMonthDateWise.SelectedValue, Convert.ToInt16(ddlCompany.SelectedValue));

                    // Must run before the renaming below, because it finds columns by their
                    // FieldName and would not find them under user-defined names.
                    ChangeDateTimeFormats();
                    if (dsCustomFields.Tables.Count > 0 && dsCustomFields.Tables[0].Rows.Count > 0)
                    {
                        // Maps FieldName to UserDefinedFieldName; Hashtable.Add throws if the same
                        // FieldName appears twice in the configured fields.
                        Hashtable fields = new Hashtable();

                        foreach (DataRow dr in dsCustomFields.Tables[0].Rows)
                        {
                            fields.Add(dr["FieldName"], dr["UserDefinedFieldName"]);
                        }

                        foreach (DataColumn dc in dsPayrollProcess.Tables[0].Columns)
                        {
                            // Columns with a non-empty mapped name are renamed, so a column
                            // NormOTMins mapped to "Normal OT" is exported with the header "Normal
                            // OT"; renaming to a name another column already has throws.
                            if ((fields.Contains(dc.ColumnName)) && (fields[dc.ColumnName].ToString() != string.Empty))
                            {
                                dc.ColumnName = fields[dc.ColumnName].ToString();
                            }
                        }
                    }

                    // Writes the shared head, one header cell per column, then one row per data
                    // row, each row closed and a new one opened; Response.End stops the request
                    // after the closing tags.
                    if (rbExportToXLS.Checked == true)
                    {
                        dsPayrollProcess.Tables[0].TableName = "Sheet 1";
                        DataTable dt = dsPayrollProcess.Tables[0];
                        dt.TableName = "Sheet 1";
                        // The file name is the company's display text with spaces turned into
                        // underscores, then "_Payroll_", the month name, "_", the year and ".xls";
                        // a company "North Unit" gives a name starting "North_Unit_Payroll_".
                        string Attachment = "attachment; filename=" + Convert.ToString(ddlCompany.SelectedItem.Text).Replace(' ', '_').ToString() + "_Payroll_" + strMonthName + "_" + intYear + ".xls";

                        Response.ClearContent();
                        Response.AddHeader("content-disposition", Attachment);
                        Response.ContentType = "application/vnd.ms-excel";
                        Response.Write(strHTML);

                        foreach (DataColumn item in dt.Columns)
                        {
                            Response.Write("<td>" + item.ColumnName + "</td>");
                        }

                        Response.Write("</tr><tr>");

                        foreach (DataRow item in dt.Rows)
                        {
                            for (int i = 0; i < dt.Columns.Count; i++)
                            {
                                Response.Write("<td>" + item[i].ToString() + "</td>");
                            }
                            Response.Write("</tr><tr>");
                        }
                        Response.Write("</tr></BODY></HTML>");
                        Response.End();
                    }
                    else if (rbExportToCSV.Checked == true)
                    {
                        // CSV text from Export(DataSet) is encoded as UTF-8; GetBytes writes no
                        // byte-order mark, and the bytes go out as a binary attachment.
                        StringBuilder sbExcel = Export(dsPayrollProcess);

                        Byte[] BytBbExcel = System.Text.Encoding.UTF8.GetBytes(sbExcel.ToString());
                        string strAttachment = "attachment; filename=" + Convert.ToString(ddlCompany.SelectedItem.Text).Replace(' ', '_').ToString() + "_Payroll_" + strMonthName + "_" + intYear + ".csv";

                        Response.Clear();
                        Response.AddHeader("Content-Type", "application/Excel");
                        Response.AddHeader("Content-Disposition", strAttachment);
                        Response.BinaryWrite(BytBbExcel);
                        Response.End();
                    }
                    else if (rbExportToXML.Checked == true)
                    {
                        // DataSet.WriteXml uses DataSetName as the root element and TableName as
                        // the element of each row, so the configured root and first-child tags
                        // rename those two levels; empty settings keep the defaults.
                        if (dsCustomFormat.Tables.Count > 0)
                        {
                            if (dsCustomFormat.Tables[0].Rows.Count > 0)
                            {
                                if (dsCustomFormat.Tables[0].Rows[0]["XML_RootTag"].ToString() != string.Empty)
                                {
                                    dsPayrollProcess.DataSetName = dsCustomFormat.Tables[0].Rows[0]["XML_RootTag"].ToString();
                                }
                                if (dsCustomFormat.Tables[0].Rows[0]["XML_FirstChildTag"].ToString() != string.Empty)
                                {
                                    dsPayrollProcess.Tables[0].TableName = dsCustomFormat.Tables[0].Rows[0]["XML_FirstChildTag"].ToString();
                                }
                            }
                        }

                        // The download folder is emptied, the XML is written there under the same
                        // name scheme as the other formats, and that file is then streamed to the
                        // user; the folder must exist or WriteXml fails.
                        DeleteExistingFiles(Server.MapPath("~\\System Settings\\Download"));

                        dsPayrollProcess.WriteXml(Server.MapPath("~/System Settings/Download/" + Convert.ToString(ddlCompany.SelectedItem.Text).Replace(' ', '_').ToString() + "_Payroll_" + strMonthName + "_" + intYear + ".xml"));
                        Response.ContentType = "text/xml";

                        string strFilePath = Server.MapPath("~/System Settings/Download/" + Convert.ToString(ddlCompany.SelectedItem.Text).Replace(' ', '_').ToString() + "_Payroll_" + strMonthName + "_" + intYear + ".xml");

                        Response.AddHeader("content-disposition", "attachment; filename=" + Convert.ToString(ddlCompany.SelectedItem.Text).Replace(' ', '_').ToString() + "_Payroll_" + strMonthName + "_" + intYear + ".xml");
                        Response.WriteFile(strFilePath);
                        Response.Flush();
                        Response.End();
                    }
                }
            }
        }
        else if (rbOption.SelectedIndex == 1)
        {
            Rpt_Common rptCommon = new Rpt_Common();
            string strCompanyNodes = "";

            strCompanyNodes = rptCommon.getNodes(Convert.ToInt16(ddlCompany.SelectedValue), Convert.ToString(Session["LevelRights"]));

            dsPayrollProcess = objMonthClosureEventData.PayrollByOverTime(hdn_SelectedFieldNames.Value, strMonthName, intYear, Convert.ToInt16(ddlCompany.SelectedValue), strCompanyNodes, strMonthValue, Convert.ToInt32(ddlDuration.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(ddlCompany.SelectedValue));
            if (dsPayrollProcess.Tables.Count > 0)
            {
                if (dsPayrollProcess.Tables[0].Rows.Count > 0)
                {
                    blnDataFound = true;
                    // The data type is passed along, but for this option BindFields has already
                    // forced it to summarized.
                    dsCustomFormat = objExportData.GetCustomFormatsForExportData("OT", rblMonthDateWise.SelectedValue, Convert.ToInt16(ddlCompany.SelectedValue));
                    dsCustomFields = objExportData.GetCustomFieldNamesForExportData("OT", rblMonthDateWise.SelectedValue, Convert.ToInt16(ddlCompany.SelectedValue));

                    ChangeDateTimeFormats();
                    if (dsCustomFields.Tables.Count > 0 && dsCustomFields.Tables[0].Rows.Count > 0)
                    {
                        Hashtable fields = new Hashtable();

                        foreach (DataRow dr in dsCustomFields.Tables[0].Rows)
                        {
                            fields.Add(dr["FieldName"], dr["UserDefinedFieldName"]);
                        }

                        foreach (DataColumn dc in dsPayrollProcess.Tables[0].Columns)
                        {
                            if ((fields.Contains(dc.ColumnName)) && (fields[dc.ColumnName].ToString() != string.Empty))
                            {
                                dc.ColumnName = fields[dc.ColumnName].ToString();
                            }
                        }
                    }

                    // Same XLS writing as the All option, with the same file name scheme.
                    if (rbExportToXLS.Checked == true)
                    {
                        dsPayrollProcess.Tables[0].TableName = "Sheet 1";
                        DataTable dt = dsPayrollProcess.Tables[0];
                        dt.TableName = "Sheet 1";
                        string Attachment = "attachment; filename=" + Convert.ToString(ddlCompany.SelectedItem.Text).Replace(' ', '_').ToString() + "_Payroll_" + strMonthName + "_" + intYear + ".xls";

                        Response.ClearContent();
                        Response.AddHeader("content-disposition", Attachment);
                        Response.ContentType = "application/vnd.ms-excel";
                        Response.Write(strHTML);

                        foreach (DataColumn item in dt.Columns)
                        {
                            Response.Write("<td>" + item.ColumnName + "</td>");
                        }

                        Response.Write("</tr><tr>");

                        foreach (DataRow item in dt.Rows)
                        {
                            for (int i = 0; i < dt.Columns.Count; i++)
                            {
                                Response.Write("<td>" + item[i].ToString() + "</td>");
                            }
                            Response.Write("</tr><tr>");
                        }
                        Response.Write("</tr></BODY></HTML>");
                        Response.End();
                    }
                    else if (rbExportToCSV.Checked == true)
                    {
                        StringBuilder sbExcel = Export(dsPayrollProcess);

                        Byte[] BytBbExcel = System.Text.Encoding.UTF8.GetBytes(sbExcel.ToString());
                        string strAttachment = "attachment; filename=" + Convert.ToString(ddlCompany.SelectedItem.Text).Replace(' ', '_').ToString() + "_Payroll_" + strMonthName + "_" + intYear + ".csv";

                        Response.Clear();
                        Response.AddHeader("Content-Type", "application/Excel");
                        Response.AddHeader("Content-Disposition", strAttachment);
                        Response.BinaryWrite(BytBbExcel);
                        Response.End();
                    }
                    else if (rbExportToXML.Checked == true)
                    {
                        if (dsCustomFormat.Tables.Count > 0)
                        {
                            if (dsCustomFormat.Tables[0].Rows.Count > 0)
                            {
                                if (dsCustomFormat.Tables[0].Rows[0]["XML_RootTag"].ToString() != string.Empty)
                                {
                                    dsPayrollProcess.DataSetName = dsCustomFormat.Tables[0].Rows[0]["XML_RootTag"].ToString();
                                }
                                if (dsCustomFormat.Tables[0].Rows[0]["XML_FirstChildTag"].ToString() != string.Empty)
                                {
                                    dsPayrollProcess.Tables[0].TableName = dsCustomFormat.Tables[0].Rows[0]["XML_FirstChildTag"].ToString();
                                }
                            }
                        }

                        DeleteExistingFiles(Server.MapPath("~\\System Settings\\Download"));

                        dsPayrollProcess.WriteXml(Server.MapPath("~/System Settings/Download/" + Convert.ToString(ddlCompany.SelectedItem.Text).Replace(' ', '_').ToString() + "_Payroll_" + strMonthName + "_" + intYear + ".xml"));
                        Response.ContentType = "text/xml";

                        string strFilePath = Server.MapPath("~/System Settings/Download/" + Convert.ToString(ddlCompany.SelectedItem.Text).Replace(' ', '_').ToString() + "_Payroll_" + strMonthName + "_" + intYear + ".xml");

                        Response.AddHeader("content-disposition", "attachment; filename=" + Convert.ToString(ddlCompany.SelectedItem.Text).Replace(' ', '_').ToString() + "_Payroll_" + strMonthName + "_" + intYear + ".xml");
                        Response.WriteFile(strFilePath);
                        Response.Flush();
                        Response.End();
                    }
                }
            }
        }
        else if (rbOption.SelectedIndex == 2)
        {
            Rpt_Common rptCommon = new Rpt_Common();
            string strCompanyNodes = "";

            strCompanyNodes = rptCommon.getNodes(Convert.ToInt16(ddlCompany.SelectedValue), Convert.ToString(Session["LevelRights"]));

            dsPayrollProcess = objMonthClosureEventData.PayrollByAttandance(hdn_SelectedFieldNames.Value, strMonthName, intYear, Convert.ToInt16(ddlCompany.SelectedValue), strCompanyNodes, strMonthValue, Convert.ToInt32(ddlDuration.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(ddlCompany.SelectedValue));
            if (dsPayrollProcess.Tables.Count > 0)
            {
                if (dsPayrollProcess.Tables[0].Rows.Count > 0)
                {
                    dsCustomFormat = objExportData.GetCustomFormatsForExportData("Attendance", rblMonthDateWise.SelectedValue, Convert.ToInt16(ddlCompany.SelectedValue));
                    dsCustomFields = objExportData.GetCustomFieldNamesForExportData("Attendance", rblMonthDateWise.SelectedValue, Convert.ToInt16(ddlCompany.SelectedValue));

                    // As in the other options, reformatting must come before renaming because it
                    // finds columns by FieldName.
                    ChangeDateTimeFormats();
                    if (dsCustomFields.Tables.Count > 0 && dsCustomFields.Tables[0].Rows.Count > 0)
                    {
                        Hashtable fields = new Hashtable();

                        foreach (DataRow dr in dsCustomFields.Tables[0].Rows)
                        {
                            fields.Add(dr["FieldName"], dr["UserDefinedFieldName"]);
                        }

                        foreach (DataColumn dc in dsPayrollProcess.Tables[0].Columns)
                        {
                            if ((fields.Contains(dc.ColumnName)) && (fields[dc.ColumnName].ToString() != string.Empty))
                            {
                                dc.ColumnName = fields[dc.ColumnName].ToString();
                            }
                        }
                    }

                    if (rbExportToCSV.Checked == true)
                    {

                        StringBuilder sbExcel = Export(dsPayrollProcess);

                        Byte[] BytBbExcel = System.Text.Encoding.UTF8.GetBytes(sbExcel.ToString());
                        string strAttachment = "attachment; filename=" + Convert.ToString(ddlCompany.SelectedItem.Text).Replace(' ', '_').ToString() + "_Payroll_" + strMonthName + "_" + intYear + ".csv";

                        Response.Clear();
                        Response.AddHeader("Content-Type", "application/Excel");
                        Response.AddHeader("Content-Disposition", strAttachment);
                        Response.BinaryWrite(BytBbExcel);
                        Response.End();
                    }
                    else if (rbExportToXLS.Checked == true)
                    {
                        dsPayrollProcess.Tables[0].TableName = "Sheet 1";
                        DataTable dt = dsPayrollProcess.Tables[0];
                        dt.TableName = "Sheet 1";
                        string Attachment = "attachment; filename=" + Convert.ToString(ddlCompany.SelectedItem.Text).Replace(' ', '_').ToString() + "_Payroll_" + strMonthName + "_" + intYear + ".xls";

                        Response.ClearContent();
                        Response.AddHeader("content-disposition", Attachment);
                        Response.ContentType = "application/vnd.ms-excel";
                        Response.Write(strHTML);

                        foreach (DataColumn item in dt.Columns)
                        {
                            Response.Write("<td>" + item.ColumnName + "</td>");
                        }

                        Response.Write("</tr><tr>");

                        foreach (DataRow item in dt.Rows)
                        {
                            for (int i = 0; i < dt.Columns.Count; i++)
                            {
                                Response.Write("<td>" + item[i].ToString() + "</td>");
                            }
                            Response.Write("</tr><tr>");
                        }
                        Response.Write("</tr></BODY></HTML>");
                        Response.End();
                    }
                    else if (rbExportToXML.Checked == true)
                    {
                        if (dsCustomFormat.Tables.Count > 0)
                        {
                            if (dsCustomFormat.Tables[0].Rows.Count > 0)
                            {
                                if (dsCustomFormat.Tables[0].Rows[0]["XML_RootTag"].ToString() != string.Empty)
                                {
                                    dsPayrollProcess.DataSetName = dsCustomFormat.Tables[0].Rows[0]["XML_RootTag"].ToString();
                                }
                                if (dsCustomFormat.Tables[0].Rows[0]["XML_FirstChildTag"].ToString() != string.Empty)
                                {
                                    dsPayrollProcess.Tables[0].TableName = dsCustomFormat.Tables[0].Rows[0]["XML_FirstChildTag"].ToString();
                                }
                            }
                        }

                        DeleteExistingFiles(Server.MapPath("~\\System Settings\\Download"));

                        dsPayrollProcess.WriteXml(Server.MapPath("~/System Settings/Download/" + Convert.ToString(ddlCompany.SelectedItem.Text).Replace(' ', '_').ToString() + "_Payroll_" + strMonthName + "_" + intYear + ".xml"));
                        Response.ContentType = "text/xml";

                        string strFilePath = Server.MapPath("~/System Settings/Download/" + Convert.ToString(ddlCompany.SelectedItem.Text).Replace(' ', '_').ToString() + "_Payroll_" + strMonthName + "_" + intYear + ".xml");

                        Response.AddHeader("content-disposition", "attachment; filename=" + Convert.ToString(ddlCompany.SelectedItem.Text).Replace(' ', '_').ToString() + "_Payroll_" + strMonthName + "_" + intYear + ".xml");
                        Response.WriteFile(strFilePath);
                        Response.Flush();
                        Response.End();
                    }
                    // Set only after the format branches; each of them ends the response, so this
                    // line runs only when no format button is checked.
                    blnDataFound = true;
                }
            }
        }

        // Reached when the query gave no rows or no table; the localized text is placed inside a
        // single-quoted JavaScript alert.
        if (blnDataFound == false)
        {
            string strScript = "alert('" + rm.GetString("Alert_NoProcessrecordfoundforthisduration", ci) + "')";
            ClientScript.RegisterStartupScript(this.GetType(), "Alert", strScript, true);
        }

    }
    /// <summary>
    /// Page_Load already rebound the lists with the new option when a company is chosen; this
    /// handler updates the hidden field and binds once more for the new selection.
    /// </summary>
    protected void rbOption_SelectedIndexChanged(object sender, EventArgs e)
    {
        hdnSelectedOption.Value = rbOption.SelectedValue;
        BindFields();
    }
    /// <summary>
    /// The available fields depend on the data type, so the hand-chosen field names are cleared to
    /// keep names from the other data type out of the export.
    /// </summary>
    protected void rblMonthDateWise_SelectedIndexChanged(object sender, EventArgs e)
    {
        hdnSelectedDataType.Value = rblMonthDateWise.SelectedValue;
        hdn_SelectedFieldNames.Value = string.Empty;
    }
    /// <summary>
    /// A company change clears the chosen field names, then either loads that company's durations
    /// or resets the duration list and both field lists.
    /// </summary>
    protected void ddlCompany_SelectedIndexChanged(object sender, EventArgs e)
    {
        hdn_SelectedFieldNames.Value = string.Empty;
        if (ddlCompany.SelectedValue != "-Select-")
        {
            int companyId = Convert.ToInt32(ddlCompany.SelectedValue);
            filldurationDetails(companyId);
        }
        else
        {
            // Binding an empty string leaves no items, so the duration list ends up with only the
            // placeholder that LoadStrings expects at index 0.
            ddlDuration.DataSource = "";
            ddlDuration.DataBind();
            ddlDuration.Items.Insert(0, "-Select-");
            lst_PayrollFieldList.Items.Clear();
            lst_PayrollSelectedFieldList.Items.Clear();
        }
    }
}
