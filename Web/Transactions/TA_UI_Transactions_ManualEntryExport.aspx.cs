/*
 * Exports manual time entries to an XLS or CSV file. The filter covers the date range, employee
 * name, employee id and entry status. On the first load, Page_Load checks page 221 and builds the
 * menu. On every request it localizes labels and registers client alert texts, and any exception
 * is shown through Message. The export button runs ExportManualEntry. That method converts the
 * dates, maps the status choice and fetches the group leader node ids. It then queries the
 * entries, numbers the rows in a new Si_No column and binds them to gvManualEntryExport. Finally
 * it sets a cookie and writes the exporter's file into the response.
 */
using System;
using System.Data;
using System.Web;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile; 
using System.Reflection.Emit;
using System.Text;
 
 

using DevExpress;
using DevExpress.Data;
using DevExpress.Export;
using DevExpress.Web;
using DevExpress.Xpo;
using DevExpress.Web.Styles;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.Data.Linq.Helpers;


public partial class Transactions_TA_UI_Transactions_ManualEntryExport : Base.BasePage
{
    private ResourceManager rm;
    private ShiftEvenData getShift = new ShiftEvenData();
    private GetReports rptEmp = new GetReports();
    private cls_Common objCommon = new cls_Common();
    private DataSet dsEmp = new DataSet();
    Rpt_Common rptcommon = new Rpt_Common();

    /// <summary>
    /// These fields are set only when their text box is filled. The query uses the locals
    /// strFromDate and strToDate, which stay "" for an empty box.
    /// </summary>
    private string strFromdate;
    private string gstrDateFormat;
    private string strTodate;
    System.Globalization.CultureInfo ci = null;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();

    protected override void Page_Load(object sender, System.EventArgs e)
    {
        // Any exception during setup is shown through Message instead of reaching the error page.
        try
        {
            base.Page_Load(sender, e);
             
            if (!Page.IsPostBack)
            {
                // Page number 221 is the same number that UserRights uses in its rights check.
                this.CheckPages(221);
                this.objCommon.menu("ManualTransaction", "221");
            }

            string strLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(strLanguage, Assembly.Load("App_GlobalResources"));

            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
            LoadStrings(ci);
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            
            string strScript = "";
            strScript += "<script language='javascript'>";
            // MaxLengthh receives a single localized text. SetAlertCheckDate then receives sixteen
            // texts in a fixed order that it reads by position.
            strScript += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strScript = strScript + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" +
                            rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" +
                            rm.GetString("Alert_Invalidyearentry", ci) + "','" +
                            rm.GetString("Alert_Invalidmonthentry", ci) + "','" +
                            rm.GetString("Alert_Invaliddateentry", ci) + "','" +
                            rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" +
                            rm.GetString("Alert_Entertime", ci) + "','" +
                   rm.GetString("Alert_Invalidvalueforhours", ci) + "','" +
                   rm.GetString("Alert_Invalidvalueforminites", ci) + "','" +
                   rm.GetString("Alert_Invalidtimeformat1", ci) + "','" +
                   rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" +
                   rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" +
                            rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" +
                   rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" +
                   rm.GetString("Alert_Invalidvalueforhours", ci) + "','" +
                   rm.GetString("Alert_Invalidvalueforminites", ci) +
                            "');";

            strScript = strScript + "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strScript);
        }
        catch (Exception Ex)
        {
            Message(Ex.Message);
        }
    }

    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("Transaction_ManualTimeEntryExport", ci);
        lblStatus.Text = rm.GetString("email_Status", ci);
        btnExport.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Export", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lblTimePeriod.Text = rm.GetString("ShiftExchange_DateRange", ci);
        lblStartDate.Text = rm.GetString("email_FromDate", ci);
        lblEndDate.Text = rm.GetString("email_ToDate", ci);
        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        lblMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lbl_ExportMode.Text = rm.GetString("lbl_ExportMode", ci);
    }

    public void ExportManualEntry()
    {
        string EmpId = string.Empty;
        string EmpName = string.Empty;
        string strEmpId = string.Empty;

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        string strFromDate = "";
        string strToDate = "";
        // DateConvertion is called only for a filled box, so an empty box sends "" for that bound.
        if (txtStartDate.Text != "")
        {
            strFromdate = txtStartDate.Text;
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            strFromDate = strFromdate;
        }
        if (txtEndDate.Text != "")
        {
            strTodate = txtEndDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strToDate = strTodate;

        }

        // Only the five listed values pass through unchanged. Any other selection, including an
        // empty one, becomes "All". For example, "Pending" stays "Pending" and "" becomes "All".
        string strManualEntryStatus = "All";
        if (ddlManualEntryStatus.SelectedValue == "Approved")
        {
            strManualEntryStatus = "Approved";
        }
        else if (ddlManualEntryStatus.SelectedValue == "Forwarded")
        {
            strManualEntryStatus = "Forwarded";
        }
        else if (ddlManualEntryStatus.SelectedValue == "Pending")
        {
            strManualEntryStatus = "Pending";
        }

        else if (ddlManualEntryStatus.SelectedValue == "Rejected")
        {
            strManualEntryStatus = "Rejected";
        }
        else if (ddlManualEntryStatus.SelectedValue == "Deleted")
        {
            strManualEntryStatus = "Deleted";
        }
        else
        {
            strManualEntryStatus = "All";
        }

        strEmpId = txtEmployeeId.Text.Trim().ToString();
        // Single quotes in the name are doubled, so a'b becomes a''b. The employee id is only
        // trimmed.
        EmpName = txt_EmpName.Text.Replace("'", "''");

        string strGroupLeaderEmpIds = "";
        // parentLevelId is converted to Int16 here and in the query below, so a value above 32767
        // throws OverflowException.
        strGroupLeaderEmpIds = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
        DataTable MySqlDt = new DataTable();
        // Besides the filter values, every call passes the same fixed values 0, 0, "0", "", 0 and
        // "Both" in their positions.
        dsEmp = rptEmp.SelectManualTimeEntryExport(
          Convert.ToInt32(Session["EmpAutoID"]),
                        EmpName,
                        strEmpId,
                        strFromDate,
                         strToDate,
          strGroupLeaderEmpIds,
                       0,
                       0,
                        Convert.ToString(Session["UserGroupName"]),
                        "0",
                        strManualEntryStatus,
                        "",
                        Convert.ToInt16(Session["parentLevelId"]),
                        Convert.ToInt32(0),
                         "Both");

        // The table named "Table" checked here must be the same table as Tables[0], which is used
        // below. When it has no rows, an alert script is registered and the method returns before
        // binding, setting the cookie or exporting.
        if (dsEmp.Tables["Table"].Rows.Count == 0)
        {

            string strScript1 = "<script language='javascript'>";
            strScript1 = strScript1 + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
            strScript1 += "</script>";
            Page.RegisterStartupScript("Display Message", strScript1);

            return;
        }
        // The new column takes the default string type and is added last. The loop writes to index
        // 15, which is Si_No only when the query returns exactly 15 columns. Three rows get "1",
        // "2" and "3".
        dsEmp.Tables["Table"].Columns.Add("Si_No");

        int i = 0;
        foreach (DataRow Drow in dsEmp.Tables[0].Rows)
        {
          

            dsEmp.Tables[0].Rows[i][15] = i + 1;
            i++;
        }

        this.gvManualEntryExport.DataSource = dsEmp.Tables[0];
        this.gvManualEntryExport.DataBind();

        // The cookie is set from the employee id and "ManualEntryExport" before the file is
        // written to the response.
        string CookieValue = "ManualEntryExport";
        Export_SetCookie objManualEnrtyCookie;
        objManualEnrtyCookie = new Export_SetCookie();
        objManualEnrtyCookie.SetCookie(Convert.ToString(Session["EmpAutoID"]), CookieValue);

        // VisibleRowCount counts the rows the grid shows after binding. A file is written only
        // when it is positive.
        if (gvManualEntryExport.VisibleRowCount > 0)
        {
            // The export settings are landscape, 30-unit left and right margins, all rows exported
            // and a maximum column width of 200.
            expShiftExport.Landscape = true;
            expShiftExport.LeftMargin = 30;
            expShiftExport.RightMargin = 30;
           
            expShiftExport.ExportedRowType = GridViewExportedRowType.All;
            expShiftExport.MaxColumnWidth = 200;
            // Only "xls" and "csv" produce a file, both named ManualEntryExport. Any other value
            // writes nothing and shows no message.
            switch (this.ddlExport.SelectedValue.ToString())
            {
                case "xls":
                    this.expShiftExport.WriteXlsToResponse("ManualEntryExport");
                    break;
                case "csv":
                    expShiftExport.WriteCsvToResponse("ManualEntryExport");
                    break;     
            } 
        }
        else
        {
            this.Message("No data to be exported.");
        }
        

    }

    

    /// <summary>
    /// Checks page 221 with the "addPrv" right for the session user group, and redirects to the
    /// transaction landing page when no row comes back.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(221,
        Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {

        }
        else
        {
            Response.Redirect("TransactionLandingPage.aspx");

        }

    }
    /// <summary>
    /// Returns to the manual time entry list page.
    /// </summary>
    protected void btn_Cancel_Click(object sender, System.EventArgs e)
    {
        try
        {
            Response.Redirect("TA_UI_Transactions_ManualTimeEntryList.aspx");
        }
        catch (Exception Ex)
        {
            Message(Ex.Message);
        }
    }

    /// <summary>
    /// Any exception raised while exporting is shown to the user through Message.
    /// </summary>
    protected void btnExport_Click(object sender, System.EventArgs e)
    {
        try
        {
            ExportManualEntry();
        }
        catch (Exception Ex) { Message(Ex.Message); }
    }
}
