/*
 * Sets up which data fields go into an export, per company, for the option and data kind given in
 * the query string. The grid pairs each field name with a user-defined name and a field type, and
 * the dropdowns and text boxes hold date, time and date-time formats and XML tag names. Page_Load
 * rebuilds the field-type choices on every request, then on first load binds companies and the
 * field list for the option. A company change reloads both the formats and the fields. Saving
 * stops if display names are duplicated; otherwise it stores the formats, deletes the company's
 * existing field rows for the option and inserts the grid's rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessAccessLayer;

    public class System_Settings_ExportData_FieldName : System.Web.UI.Page
    {
        protected HtmlLink stylebootstrap;
        protected HtmlLink stylefontawesome;
        protected HtmlLink styleAdminLTE;
        protected HtmlLink stylecustom;
        protected HtmlLink stylefonts;
        protected HtmlLink styleselect2;
        protected Label lbl_Header;
        protected Label lblCompany;
        protected DropDownList ddlCompany;
        protected Label lblDateFormat;
        protected DropDownList ddlDateFormat;
        protected Label lblTimeFormat;
        protected DropDownList ddlTimeFormat;
        protected Label lblDateTimeFormat;
        protected DropDownList ddlDateTimeFormat;
        protected Label lblXMLTag;
        protected Label lblRootName;
        protected TextBox txtRootName;
        protected Label lblFirstChildName;
        protected TextBox txtFirstChildName;
        protected GridView gvFieldData;
        protected LinkButton btnSave;
        protected Button btnClear;
        protected LinkButton btnCancel;
        protected HtmlForm aspnetForm;
        // Mono's System.Web has no HtmlElement; its parser makes an HtmlGenericControl of the <html> tag.
        protected HtmlGenericControl htmlExportField;

        MonthClosureEventData objMonthClosureEventData = new MonthClosureEventData();
        ExportData objExportEventData = new ExportData();
        DataSet dsFieldNames = new DataSet();
        /// <summary>
        /// Read from the query string on every request, postbacks included, so the save and
        /// company-change handlers see the same option as the first load.
        /// </summary>
        string Optiontype = string.Empty;
        /// <summary>
        /// Passed to every data call and stored as DataType on each saved row.
        /// </summary>
        string DailyOrSummarizedData = string.Empty;
        /// <summary>
        /// A fresh empty DataSet per request, so the single Tables.Add in Page_Load always makes
        /// table 0, the source for each row's type list.
        /// </summary>
        DataSet dsFieldOption = new DataSet();

        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Application", "16.0.0.0")]
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        ResourceManager rm;
        CultureInfo ci;
        protected void Page_Load(object sender, EventArgs e)
        {
            string strLocation = string.Empty;
            // Without an active language, the script reloads the top window with fl=1 and hides
            // the parent modal. Response.End then stops the page, so the rest of Page_Load never
            // runs with no language.
            if (Session["Session_ActiveLanguage"] == null)
            {
                strLocation = "<script language=\"javascript\">";
                strLocation = strLocation + "top.location.href = top.location + '?fl=1';";
                strLocation += "parent.$('#myModal').modal('hide');";
                strLocation += "</script>";
                Response.Write(strLocation);
                Response.End();
            }
            string Sourcelanguage = string.Empty;
            Sourcelanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
            // The session value names the resource set, and the same name selects the stylesheets
            // in loadcss.
            rm = new ResourceManager(Sourcelanguage, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            LoadStrings(ci);
            // The exit prompt is localized and hides the parent modal only when the user confirms.
            btnCancel.OnClientClick = "if(confirm('" + rm.GetString("Alert_SureToExit") + "')) parent.$('#myModal').modal('hide');";
            // Only "All", "OT" and "Attendance" load a field list; any other value leaves the grid
            // empty.
            Optiontype = Request.QueryString["Option"].ToString();
            DailyOrSummarizedData = Request.QueryString["DailyOrSummarizedData"].ToString();
            // The four field types are built in code on every request, because FillFieldType
            // rebinds each row's list from this table on first load and on company change.
            dsFieldOption.Tables.Add();
            dsFieldOption.Tables[0].Columns.Add("Fieldtype");
            dsFieldOption.Tables[0].Rows.Add("Normal");
            dsFieldOption.Tables[0].Rows.Add("Date");
            dsFieldOption.Tables[0].Rows.Add("Time");
            dsFieldOption.Tables[0].Rows.Add("Date&Time");
            // Runs on postbacks too, so direction and stylesheets follow the session language on
            // each request.
            loadcss();
            if (!IsPostBack)
            {
                // Companies are bound before the fields, because every fill method reads
                // ddlCompany.SelectedValue.
                CompanyBinding();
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
            }
        }

        private void LoadStrings(CultureInfo ci)
        {
            
            lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
            lbl_Header.Text = rm.GetString("Caption_ExportDataCustomFields", ci);
            lblDateFormat.Text = rm.GetString("DateandTimeFormat_DateFormat", ci);
            lblTimeFormat.Text = rm.GetString("DateandTimeFormat_TimeFormat", ci);
            lblDateTimeFormat.Text = rm.GetString("Menu_SystemSettings_DateandTimeFormat", ci);
            lblXMLTag.Text = rm.GetString("Caption_XMLTag", ci);
            lblRootName.Text = rm.GetString("Caption_RootName", ci);
            lblFirstChildName.Text = rm.GetString("Caption_FirstChildName", ci);
            
            // Headers are set by index, so the grid's column order in markup must stay FieldName,
            // UserDefinedFieldName, an unlabelled column, then FieldType.
            gvFieldData.Columns[0].HeaderText = rm.GetString("Caption_FieldName", ci);
            gvFieldData.Columns[1].HeaderText = rm.GetString("Caption_UserDefinedFieldName", ci);
            gvFieldData.Columns[3].HeaderText = rm.GetString("Caption_FieldType", ci);
            btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
            btnCancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);
        }

        /*Added on 15-01-2014 to change direction ( RTL and LTR ) for each fields*/
        private void loadcss()
        {

            string Sourcelanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(Sourcelanguage, Assembly.Load("App_GlobalResources"));
            CultureInfo ci = Thread.CurrentThread.CurrentCulture;
            // The text direction comes from the "Direction" resource of the active language.
            htmlExportField.Attributes.Add("dir", rm.GetString("Direction", ci));
            // Only the Arabic resource set switches to the RTL stylesheets; the fonts sheet is the
            // same in both branches.
            if (Sourcelanguage == "Resources.Resource_AR")
            {
                stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
                stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
                styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
                stylecustom.Href = "../dist/css/custom-rtl.css";
                stylefonts.Href = "../dist/css/fonts.css";
                styleselect2.Href = "../plugins/select2/select2.min-rtl.css";
            }
            else
            {
                stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
                stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
                styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
                stylecustom.Href = "../dist/css/custom.css";
                stylefonts.Href = "../dist/css/fonts.css";
                styleselect2.Href = "../plugins/select2/select2.min.css";
            }
        }

        private void CompanyBinding()
        {
            ShiftEvenData objdata = new ShiftEvenData();
            string UserGroup = string.Empty;
            DataSet dsCompany = new DataSet();
            UserGroup = Convert.ToString(Session["UserGroupName"]);
            // The company list is limited by the session's user group and level rights.
            dsCompany = objdata.SelectCompany(UserGroup, Convert.ToString(Session["LevelRights"]), 0);
            if (dsCompany != null)
            {
                if (dsCompany.Tables[0].Rows.Count > 0)
                {
                    ddlCompany.DataSource = dsCompany;
                    ddlCompany.DataTextField = "CompanyName";
                    ddlCompany.DataValueField = "CompanyId";
                    ddlCompany.DataBind();
                }
                // Each item gets a tooltip with its full text, whether or not the list was
                // rebound.
                foreach(ListItem item in ddlCompany.Items)
                {
                    item.Attributes.Add("title", item.Text);
                }
            }
        }

        private void FillFieldNames_All()
        {
            // Saved formats are loaded first, so the format controls match the company before the
            // field grid is filled.
            FillCustomFields("All");
            // Saved custom field names are used when the company has any; when none come back, the
            // payroll field names serve as the default list.
            dsFieldNames = objExportEventData.GetCustomFieldNamesForExportData("All",DailyOrSummarizedData, Convert .ToInt16 (ddlCompany .SelectedValue));
            if (dsFieldNames.Tables[0].Rows.Count == 0)
            {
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
            // Runs after DataBind because the type dropdowns exist only once grid rows are
            // created.
            FillFieldType();
        }

        private void FillFieldNames_OT()
        {
            FillCustomFields("OT");
            dsFieldNames = objExportEventData.GetCustomFieldNamesForExportData("OT",DailyOrSummarizedData, Convert.ToInt16(ddlCompany.SelectedValue));
            // With no saved fields, a default table of six OT fields replaces the result. Rows.Add
            // with one value fills only FieldName, so the user name and type start blank and the
            // type shows as "Normal".
            if ((dsFieldNames.Tables[0].Rows.Count == 0) || (dsFieldNames.Tables.Count == 0))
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
                dsFieldNames.Tables[0].Rows.Add("NormOTMins");
                dsFieldNames.Tables[0].Rows.Add("WeekOffOTMins");
                dsFieldNames.Tables[0].Rows.Add("HolidayOTMins");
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

        private void FillFieldNames_Attendance()
        {
            FillCustomFields("Attendance");
            dsFieldNames = objExportEventData.GetCustomFieldNamesForExportData("Attendance",DailyOrSummarizedData, Convert .ToInt16 ( ddlCompany .SelectedValue ));
            // Same fallback as for OT, with six attendance fields in pay_month, pay_year order.
            if ((dsFieldNames.Tables[0].Rows.Count == 0) || (dsFieldNames.Tables.Count == 0))
            {
                dsFieldNames.Tables.RemoveAt(0);
                dsFieldNames.Tables.Add();
                dsFieldNames.Tables[0].Columns.Add("FieldName");
                dsFieldNames.Tables[0].Columns.Add("UserDefinedFieldName");
                dsFieldNames.Tables[0].Columns.Add("FieldType");

                dsFieldNames.Tables[0].Rows.Add("employee_code");
                dsFieldNames.Tables[0].Rows.Add("pay_month");
                dsFieldNames.Tables[0].Rows.Add("pay_year");
                dsFieldNames.Tables[0].Rows.Add("PresentDays");
                dsFieldNames.Tables[0].Rows.Add("AbsentDays");
                dsFieldNames.Tables[0].Rows.Add("LeaveDays");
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


        private void FillFieldType()
        {
            foreach (GridViewRow row in gvFieldData.Rows)
            {
                // Each row's type list is cleared and rebound, so repeated fills on company change
                // never stack items.
                DropDownList ddlFieldType = ((DropDownList)gvFieldData.Rows[row.RowIndex].FindControl("ddlFieldType"));
                ddlFieldType.Items.Clear();
                ddlFieldType.DataSource = dsFieldOption.Tables[0];
                ddlFieldType.DataTextField = "FieldType";
                ddlFieldType.DataValueField = "FieldType";
                ddlFieldType.DataBind();
                foreach (ListItem item in ddlFieldType.Items)
                {
                    item.Attributes.Add("title", item.Text);
                }
                Label lblFieldType = ((Label)gvFieldData.Rows[row.RowIndex].FindControl("lblFieldType"));
                // The hidden label holds the saved type; a blank one selects "Normal".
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

        private void FillCustomFields(string Option)
        {
            DataSet ds = new DataSet();
            
            ds = objExportEventData.GetCustomFormatsForExportData(Option, DailyOrSummarizedData, Convert.ToInt16(ddlCompany.SelectedValue)); 
            
            // Format controls change only when a saved row exists; otherwise they keep the values
            // they already show.
            if (ds .Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ddlDateFormat.SelectedValue = ds.Tables[0].Rows[0]["DateFormat"].ToString();
                    ddlTimeFormat.SelectedValue = ds.Tables[0].Rows[0]["TimeFormat"].ToString();
                    ddlDateTimeFormat.SelectedValue = ds.Tables[0].Rows[0]["DateTimeFormat"].ToString();
                    txtRootName.Text = ds.Tables[0].Rows[0]["XML_RootTag"].ToString();
                    txtFirstChildName.Text = ds.Tables[0].Rows[0]["XML_FirstChildTag"].ToString();
                }
            }
        }    

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // One row per grid row, with columns in the layout Insert_CustomFieldData receives.
            DataTable dtFieldData = new DataTable();
            dtFieldData.Columns.Add("OptionType");
            dtFieldData.Columns.Add("FieldName");
            dtFieldData.Columns.Add("UserDefinedFieldName");
            dtFieldData.Columns.Add("FieldType");
            dtFieldData.Columns.Add("DataType");
            dtFieldData.Columns.Add("CompanyID");
            
            foreach (GridViewRow gvr in gvFieldData.Rows)
            {
                DataRow dRow = dtFieldData.NewRow();
                dRow["OptionType"] = Optiontype;
                Label lblFieldname = ((Label)gvr.FindControl("lblFieldName"));
                dRow["FieldName"] = lblFieldname.Text;
                TextBox txtUserDefindField = ((TextBox)gvr.FindControl("txtUserDEfinedField"));
                dRow["UserDefinedFieldName"] = txtUserDefindField.Text;
                DropDownList ddlFieldType = ((DropDownList)gvr.FindControl("ddlFieldType"));
                dRow["FieldType"] = ddlFieldType.SelectedValue;
                dRow["DataType"] = DailyOrSummarizedData;
                // Every row takes the company selected at save time, not the one the grid was
                // loaded with.
                dRow["CompanyID"] = Convert.ToInt16(ddlCompany.SelectedValue);
                dtFieldData.Rows.Add(dRow);
            }

            string strAlertMessage = string.Empty;
            
            //Created on 13-10-2014 to check duplicate name entry between user defined field names only
            bool IsDupicateName = false;
            string DuplilcateName = string.Empty;
            DataTable dtTemp = new DataTable();
            // The check works on a copy, so filling blank names with field names never changes
            // what is saved; blank names are stored blank.
            dtTemp = dtFieldData.Copy();
            foreach (DataRow drIndex in dtTemp.Rows)
            {
                // A blank user name counts as its field name. For example, a blank name on
                // pay_year clashes with another row whose user name is pay_year.
                if (drIndex["UserDefinedFieldName"].ToString() == string.Empty)
                {
                    drIndex["UserDefinedFieldName"] = drIndex["FieldName"].ToString();
                }
            }
            foreach (DataRow dr in dtTemp.Rows)
            {
                // Quotes are doubled so the name can sit in the filter literal. The count includes
                // the row itself, so more than one means another match. RowFilter compares without
                // case by default, so "Emp" and "emp" clash. The loop stops at the first duplicate
                // found.
                dtTemp.DefaultView.RowFilter = "UserDefinedFieldName = '" + dr["UserDefinedFieldName"].ToString().Replace("'", "''") + "'";
                if(dtTemp.DefaultView.ToTable().Rows.Count>1)
                {
                IsDupicateName=true;
                DuplilcateName = dr["UserDefinedFieldName"].ToString();
                    break;
                }
                
            }
            
                if (IsDupicateName)
                {
                    strAlertMessage += "<script language='javascript'>";

                    // The duplicate name is JavaScript-encoded before it is placed inside the
                    // alert string.
                    strAlertMessage += "alert('" + rm.GetString("Alert_DuplicateFieldNameExistsFor", ci) + HttpUtility.JavaScriptStringEncode(DuplilcateName)  + "');";
                    strAlertMessage += "</script>";
                    this.Page.RegisterStartupScript("Alert", strAlertMessage);
                    // Returning here leaves the stored formats and fields untouched.
                    return;
                }
            //ends here

            objExportEventData.InsertUpdateCustomFormatForExportData(Optiontype, ddlDateFormat.SelectedValue, ddlTimeFormat.SelectedValue, ddlDateTimeFormat.SelectedValue, txtRootName.Text, txtFirstChildName.Text, DailyOrSummarizedData, Convert.ToInt16(ddlCompany .SelectedValue ));
            // Existing rows for this option, data kind and company are deleted before the insert,
            // so a save replaces the field list instead of adding to it.
            objExportEventData.DeleteCustomDataBasedOnOptionType(Optiontype, DailyOrSummarizedData, Convert.ToInt16(ddlCompany.SelectedValue));
            objExportEventData.Insert_CustomFieldData(dtFieldData);
            strAlertMessage += "<script language='javascript'>";
            // After saving, the top window reloads with fl=1 and the parent modal closes.
            strAlertMessage += "alert('" + rm.GetString("Alert_SavedSuccessfully", ci) + "');" + "top.location.href = top.location + '?fl=1';" + "parent.$('#myModal').modal('hide');";
            strAlertMessage += "</script>";
            this.Page.RegisterStartupScript("Alert", strAlertMessage);
        }

        protected void btnClear_Click(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// By the time this handler runs, Page_Load has already rebuilt the type table and read the
        /// option, so the fill methods reload formats and fields for the new company.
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
        }
    }
