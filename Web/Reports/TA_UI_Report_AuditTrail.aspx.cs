/*
 * Runs the audit trail report filter page, where the user picks a table description, an operation
 * and a date range, and then opens the report viewer in a new window. Page_Load guards the page on
 * the first request, sends localized alert texts to client-side date checks, checks view rights on
 * every request and fills default dates and the table list once. On each request it also converts
 * both date boxes from the session display format into strFromdate and strTodate. The validators
 * recompute those values, and btn_View_Click reads them after validation to build the viewer URL,
 * encoding each value with QueryValue.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.XPath;
using System.Text;
using System.Globalization;
using System.Resources;
using System.Web.Security;
using System.Net.Mail;
using AjaxControlToolkit;

public partial class Reports_TA_UI_Report_AuditTrail : Base.BasePage
{
  /// <summary>
  /// Used by UserRights, which replaces ds_Checkuser with the rights rows for this page and user
  /// group on each request.
  /// </summary>
  Cls_CheckUser objCheckUser = new Cls_CheckUser();
  DataSet ds_Checkuser = new DataSet();
  HeaderInformation hdrTable = new HeaderInformation();
  GetReports rptEmp = new GetReports();

  Rpt_Common rptcommon = new Rpt_Common();
  cls_Common objCommon = new cls_Common();

  /// <summary>
  /// Supplies the audit table names that fillTable binds into ddlTableName.
  /// </summary>
  AuditTrailEventData auditEvent = new AuditTrailEventData();

  ResourceManager rm;
  CultureInfo ci;
  /// <summary>
  /// Holds the From date after conversion by DateConvertion. Page_Load sets it on every request and
  /// the validators reassign it, so btn_View_Click always parses the current text box value.
  /// </summary>
  string strFromdate;
  string gstrDateFormat;
  string strTodate;
  protected new System.Web.Profile.DefaultProfile Profile
  {
    get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
  }
  protected new ASP.global_asax ApplicationInstance
  {
    get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
  }
  protected override void Page_Load(object sender, EventArgs e)
  {
    base.Page_Load(sender, e);
    #region Protect Page

    // Page protection and menu selection run only on the first request, not on postbacks.
    if (!Page.IsPostBack)
    {
      CheckPages(0);
      objCommon.menu("Shift", "79");
    }
    #endregion

    #region Languages

    // The session language value is passed as the ResourceManager base name in
    // App_GlobalResources, so it must name a resource set there, while ci stays the thread's
    // current culture.
    string culture = Convert.ToString(Session["Session_ActiveLanguage"]);
    rm = new ResourceManager(culture, System.Reflection.Assembly.Load("App_GlobalResources"));
    ci = System.Threading.Thread.CurrentThread.CurrentCulture;
    site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
    this.LoadStrings(ci);

    // Passes localized texts as single-quoted arguments to SetAlertMessages and SetAlertCheckDate,
    // so the argument order must match those functions' parameters; a few keys are passed twice.
    string script = "";
    script += "<script language='javascript'>";
    script += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";
    script += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
    script += "</script>";
    Page.RegisterStartupScript("SetAlertMessages", script);
    #endregion

    #region UserRights
   // Runs on postbacks too, so btn_View visibility is reset on every request and a user with no
   // rights row is redirected even mid-session.
   UserRights();
    #endregion
    #region LoadStrings
    if (!Page.IsPostBack)
    {

      // Gives client script the session's input date format.
      Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
      Page.SetFocus("ctl00_BodyContentPH_ddlTableName");
      // Defaults the range to the first day of the current month through today, both formatted
      // with the session MDateFormat.
      txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Convert.ToString(Session["MDateFormat"]));
      txtToDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
      this.fillTable();
      // Clears any parentLevelId left in session by another page, so it does not carry over into
      // this report.
      if ((Session["parentLevelId"] != null) || (Convert.ToInt16(Session["parentLevelId"]) != 0))
      {
        Session["parentLevelId"] = null;
      }

    }


    // Conversion happens on every request because click handlers run after Page_Load and depend on
    // these converted strings.
    gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
    strFromdate = txtFromDate.Text;
    strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
    strTodate = txtToDate.Text;
    strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

    #endregion
  }
/// <summary>
/// Binds TableDescription as both text and value, so the selected value passed to the report is the
/// description itself. An empty or missing result leaves the dropdown's existing items in place.
/// Each item gets a title attribute so long names show as a tooltip.
/// </summary>
protected void fillTable()
  {
    DataSet ds = new DataSet();
    ds = auditEvent.SelectAllAuditTableNames();

    if (ds != null)
    {
      if (ds.Tables.Count > 0)
      {
        if (ds.Tables[0].Rows.Count > 0)
        {
          ddlTableName.DataSource = ds;
          ddlTableName.DataMember = ds.Tables[0].ToString();
          ddlTableName.DataTextField = "TableDescription";
          ddlTableName.DataValueField = "TableDescription";
          ddlTableName.DataBind();
        }

        // Binding has already copied the rows into list items, so the DataSet contents are no
        // longer needed.
        ds.Clear();
        foreach (ListItem li in ddlTableName.Items)
        {
          li.Attributes.Add("title", li.Text);
        }
      }
    }
  }
  /// <summary>
  /// Accepts a From date of today or earlier. TimeSpan.Days counts whole days between the converted
  /// date and today's midnight; for a From date of tomorrow diff is 1 and validation fails with a
  /// message. A date that cannot be converted or parsed fails without a message.
  /// </summary>
  public void ValidateFromDate(Object s, ServerValidateEventArgs e)
        {
            try
            {
                strFromdate = txtFromDate.Text;
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
                DateTime dtToday = Convert.ToDateTime(DateTime.Today.Date);
                DateTime dtAdd = System.DateTime.Parse(strFromdate);
                TimeSpan ts = dtAdd.Subtract(dtToday);
                int diff = ts.Days;
                if (diff <= 0)
                {
                    e.IsValid = true;
                }
                else
                {

                    Message(rm.GetString("Alert_EnterValidFromDate", ci));
                    e.IsValid = false;
                }

            }
            catch (Exception ex)
            {
                e.IsValid = false;
            }
        }

        /// <summary>
        /// Same rule as ValidateFromDate for the To box: today or earlier passes, a future date
        /// fails with its own message and a parse error fails silently.
        /// </summary>
        public void ValidateToDate(Object s, ServerValidateEventArgs e)
        {
            try
            {

                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                strTodate = txtToDate.Text;
                strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
                DateTime dtToday = Convert.ToDateTime(DateTime.Today.Date);
                DateTime dtAdd = System.DateTime.Parse(strTodate);
                TimeSpan ts = dtAdd.Subtract(dtToday);
                int diff = ts.Days;
                if (diff <= 0)
                {
                    e.IsValid = true;
                }
                else
                {
                    Message(rm.GetString("Alert_SelectvalidToDate", ci));
                    e.IsValid = false;
                }
            }
            catch (Exception ex)
            {
                e.IsValid = false;
            }
        }

  /// <summary>
  /// Passes when To is on or after From; equal dates give diffdyn 0 and pass. For example, From on
  /// the 10th and To on the 9th gives -1 and shows the comparison message.
  /// </summary>
  public void CompareDate(Object s, ServerValidateEventArgs e)
  {
    try
    {
      strFromdate = txtFromDate.Text;
      strTodate = txtToDate.Text;
      gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
      strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
      strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
      DateTime dtTodate = System.DateTime.Parse(strTodate);
      DateTime dtFromdate = System.DateTime.Parse(strFromdate);
      TimeSpan tsdyn = dtTodate.Subtract(dtFromdate);
      int diffdyn = tsdyn.Days;
      if (diffdyn >= 0)
      {
        e.IsValid = true;
      }
      else
      {

        Message(rm.GetString("Msg_SelectvaliddatecomparewithFromdate", ci));
        e.IsValid = false;
      }
    }
    catch (Exception ex)
    {

    }
  }
  #region Functions
  /// <summary>
  /// Assumes ddlTableName already holds at least one item and ddlOperation at least four from
  /// markup, because fixed indexes are relabeled; fewer items would throw.
  /// </summary>
  private void LoadStrings(CultureInfo ci)
  {

    lblFilter.Text = rm.GetString("lblFilter", ci);
    btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
    lblAuditTrailReport.Text = rm.GetString("Report_Audit_Trail", ci);
    lblPageName.Text = rm.GetString("Report_PageName", ci);
    lblOperation.Text = rm.GetString("Report_Operation", ci);
    lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
    lblFrom.Text = rm.GetString("email_FromDate", ci);
    lblTo.Text = rm.GetString("email_ToDate", ci);
    reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
    reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);
    ddlTableName.Items[0].Text = rm.GetString("ExportData_All", ci);
    ddlOperation.Items[0].Text = rm.GetString("ExportData_All", ci);
    ddlOperation.Items[1].Text = rm.GetString("Alert_Insert", ci);
    ddlOperation.Items[2].Text = rm.GetString("Grid_Update", ci);
    ddlOperation.Items[3].Text = rm.GetString("btn_Delete", ci);
    lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);
    rbCustom.Text = rm.GetString("rb_Custom", ci);
    rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
    rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
    rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
    rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);

  }
  /// <summary>
  /// Checks view rights for page 79 for the session user group. A null or 1 viewPrv shows btn_View,
  /// and any other value hides it. With no rights row at all, the user is sent to the reports
  /// landing page.
  /// </summary>
  void UserRights()
  {
    ds_Checkuser = objCheckUser.checkRights(79, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");

    if (ds_Checkuser.Tables[0].Rows.Count > 0)
    {
      if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
      {
        btn_View.Visible = true;
      }
      else
      {
        btn_View.Visible = false;
      }
    }
    else
    {
      Response.Redirect("ReportsLandingPage.aspx");
    }
  }

  /// <summary>
  /// URL-encodes first so the value fits in the query string, then JavaScript-encodes it so it fits
  /// inside the single-quoted window.open literal. A null value becomes an empty string, and
  /// "A&amp;B" becomes "A%26B".
  /// </summary>
  private static string QueryValue(object value)
  {
    return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Convert.ToString(value)));
  }




  #endregion 

  #region Control Events
  #endregion

  protected void btn_View_Click(object sender, EventArgs e)
  {
    try
    {
      if (this.Page.IsValid)
      {
        DataTable dt = new DataTable();
        dt = hdrTable.CreateHeader();
        dt.TableName = "Header";
        DataRow dr;
        dr = dt.NewRow();
        dr["Link"] = 1;
        dr["Hdr1"] = " ";
        dr["Hdr2"] = " ";
        dr["Address1"] = " ";
        dr["Address2"] = " ";
        dr["ReportName"] = "Audit Trail Report";
        if (txtFromDate.Text != "")
        {
          DateTime dtfromdate = System.DateTime.Parse(strFromdate);
          dr["FromDate"] = dtfromdate.ToString("dd-MMM-yyyy");
        }
        else
        {
          dr["FromDate"] = "";
        }
        if (txtToDate.Text != "")
        {
          DateTime dtTodate = System.DateTime.Parse(strTodate);
          dr["ToDate"] = dtTodate.ToString("dd-MMM-yyyy");
        }
        else
        {
          dr["ToDate"] = "";
        }
        dt.Rows.Add(dr);

        // An empty date box sends an empty parameter, and otherwise the converted date string is
        // sent.
        string strfdate = "";
        string strtdate = "";

        if (txtFromDate.Text != "")
        {
          strfdate = strFromdate;
        }
        if (txtToDate.Text != "")
        {
          strtdate = strTodate;
        }

        string tablename = ddlTableName.SelectedValue;
        string operation = ddlOperation.SelectedValue;

        string script = "";
        script += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
        script += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
        script += "<script language='javascript'>";
        // Employee filters are fixed to zero or blank for this report; only dates, session user
        // group, grade level, table description and operation vary.
        script += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=AuditTrail&dtFrom=" + QueryValue(strfdate) + "&dtTo=" + QueryValue(strtdate) + "&empid=0&shft=0&EmpName= &Level= &EmpCategory=0&EmpType=0&ParentLevelId=0&UserGroupName=" + QueryValue(Session["UserGroupName"]) + "&GradeLevel=" + QueryValue(Session["GradeLevel"]) + "&TableDescription=" + QueryValue(tablename) + "&Operation=" + QueryValue(operation) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
        script += "</script>";
        // Response.Write puts the doctype, meta tag and script ahead of the page's own markup, so
        // the popup opens as the response loads.
        Response.Write(script);
      }
    }
    catch (Exception ex)
    {
      // Any failure is traced and the user sees a fixed message instead of an error page.
      System.Diagnostics.Trace.TraceError(ex.ToString());
      Message("Unable to open the report.");
    }

  }
}
