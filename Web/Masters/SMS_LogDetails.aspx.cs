/*
 * Shows the SMS send log in a DevExpress grid, filtered by template name, receivers, date range
 * and status, and exports it as PDF or XLSX. The last result DataSet is cached in
 * Session["LogDetails"] and rebound on every request, so postbacks reuse it without querying
 * again. Only a successful Search replaces that cache. Access requires view rights on menu 245.
 */
#region "----Namespaces----"
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Resources;
using System.Reflection;
using DevExpress.Web;
#endregion
#region "----LogDetails----"
public partial class Masters_SMS_LogDetails : Base.BasePage
{

    string source_Language;
    cls_Common objCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    SMSNotification objsms = new SMSNotification();
    DataSet ds_Checkuser = new DataSet();
    DataSet ds_Templates = new DataSet();
    string gstrUserGroupName = string.Empty;
    private ResourceManager rm;
    private CultureInfo ci;
    string strScript = string.Empty;
    int EmployeeID;
    string strFromdate;
    string gstrDateFormat;
    string strTodate;

    #region "-----Form Load-----"

    /// <summary>
    /// Order matters. Rights are checked before anything is bound, and on first load the cache is
    /// cleared before BindGridview, which forces a query with the default filters.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        if (!IsPostBack)
        {
            objCommon.menu("Configuration", "245");
        }
        UserRights();
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);
        EmployeeID = Convert.ToInt32(Convert.ToString(Session["EmpAutoID"]));
        // Gives the client the session's input date format through the hidden field.
        hdnDateTime.Value = Convert.ToString(Session["IDateFormat"]);
        if (!IsPostBack)
        {
            // Defaults the range from the start of the current month to today, both written in the
            // session's MDateFormat.
            txtFromdate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Convert.ToString(Session["MDateFormat"]));
            txtTodate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
            BindTemplates();
            Session["LogDetails"] = "";
        }
        BindGridview();
    }

    #endregion
    #region "-----Load Strings-----"

    private void LoadStrings(CultureInfo ci)
    {
        // to set the strings on initial language selection
        lbl_Header.Text = rm.GetString("SMSLogDetails", ci);
        lblTemplate.Text = rm.GetString("SMSTemplateList_TemplateName", ci);
        lblReceivers.Text = rm.GetString("Receivers", ci);
        lblFromDate.Text = rm.GetString("OnDuty_InDate", ci);
        lblToDate.Text = rm.GetString("OnDuty_OutDate", ci);
        lblStatus.Text = rm.GetString("email_Status", ci);
        btn_Search.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Search", ci);
        btn_Clear.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Clear", ci);
        lnkbtnPdf.Text = "&nbsp;&nbsp;" + rm.GetString("PDF", ci);
        lnkbtnCSV.Text = "&nbsp;&nbsp;" + rm.GetString("CSV", ci);
        lnkbtnExcel.Text = "&nbsp;&nbsp;" + rm.GetString("Excel", ci);
        // Column 0 gets no caption. It is the column hidden when exporting.
        this.grdSmslog.Columns[1].Caption = rm.GetString("SMS_Grid_TemplateName", ci);
        this.grdSmslog.Columns[2].Caption = rm.GetString("SMS_Grid_Receiver", ci);
        this.grdSmslog.Columns[3].Caption = rm.GetString("SMS_Grid_Message", ci);
        this.grdSmslog.Columns[4].Caption = rm.GetString("SMS_Grid_TriggeredTimings", ci);
        this.grdSmslog.Columns[5].Caption = rm.GetString("SMS_Grid_Status", ci);
    }


    #endregion
    #region "-----User Right-----"

    private void UserRights()
    {
        // to check the user rights before enabling or disabling the control                
        ds_Checkuser = objCheckUser.checkRights(245, Convert.ToInt32(Session["userGroup_Id"]), "ViewPrv");
        // No rights row for ViewPrv sends the user to MasterLandingPage.aspx. The single-argument
        // Redirect also ends the response.
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            // Show alert message to user as they don't have Rights to this page.
            Response.Redirect("MasterLandingPage.aspx");
        }

    }
    #endregion
    #region "Methods"

    private void BindTemplates()
    {
        DataSet ds = new DataSet();
        // The dropdown shows TemplateName, and the search passes the selected text, not the
        // TemplateId value. With no templates the dropdown keeps only its markup items.
        ds = objsms.SelectTemplateDetails(0);
        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            ddlTemplate.DataSource = ds;
            ddlTemplate.DataTextField = "TemplateName";
            ddlTemplate.DataValueField = "TemplateId";
            ddlTemplate.DataBind();
        }
    }

    /// <summary>
    /// Both dates are converted from MDateFormat into the format the query expects. Any non-empty
    /// session value counts as cached, and a stored DataSet converts to a non-empty string, so a
    /// cached result is rebound without querying again.
    /// </summary>
    private void BindGridview()
    {
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        //Convert inward from date into database format.
        strFromdate = txtFromdate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

        //Convert inward to date into database format.
        strTodate = txtTodate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

        DataSet ds = new DataSet();
        if (Convert.ToString(Session["LogDetails"]) != "")
        {
            ds = (DataSet)Session["LogDetails"];
        }
        else
        {
            ds = objsms.SelectLogDetails(Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(ddlTemplate.SelectedItem.Text), Convert.ToString(txtReceivers.Text), strFromdate, strTodate, (int)Convert.ToInt16(ddlStatus.SelectedItem.Value), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]));
        }

        // An empty result neither rebinds the grid nor fills the cache, so the next request
        // queries again.
        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            grdSmslog.DataSource = ds;
            grdSmslog.DataBind();
            Session["LogDetails"] = ds;
        }
    }
    #region "-----Button Search click-----"

    protected void btn_Search_Click(object sender, EventArgs e)
    {
        DataSet ds = new DataSet();
        try
        {
            if (Page.IsValid) // Server side Validation Check
            {
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                //Convert inward from date into database format.
                strFromdate = txtFromdate.Text;
                strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

                //Convert inward to date into database format.
                strTodate = txtTodate.Text;
                strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

                ds = objsms.SelectLogDetails(Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(ddlTemplate.SelectedItem.Text), Convert.ToString(txtReceivers.Text), strFromdate, strTodate, (int)Convert.ToInt16(ddlStatus.SelectedItem.Value), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]));

                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        grdSmslog.DataSource = ds;
                        grdSmslog.DataBind();
                        Session["LogDetails"] = ds;
                    }
                    else
                    {
                        // An empty search binds an empty source to clear the grid and resets the
                        // cache. BindGridview then queries again on the next postback instead of
                        // showing stale rows.
                        grdSmslog.DataSource = "";
                        grdSmslog.DataBind();
                        Session["LogDetails"] = "";
                    }
                }
            }
        }
        catch (Exception)
        {
            // A bare throw rethrows the same exception with its original stack trace.
            throw;
        }
    }
    #endregion
    #region "Export Button"
    protected void btnExport_Click(object sender, EventArgs e)
    {
        LinkButton lnkExportSpecificPages = (LinkButton)sender;
        // Column 0 is hidden before exporting so it is left out of the file. This method does not
        // show it again.
        grdSmslog.Columns[0].Visible = false;
        ASPxGridViewExporter1.FileName = "List of SMS Logs";
        ASPxGridViewExporter1.Landscape = true;
        ASPxGridViewExporter1.LeftMargin = 30;
        ASPxGridViewExporter1.RightMargin = 30;
        ASPxGridViewExporter1.MaxColumnWidth = 200;
        // The CommandName of the clicked LinkButton selects the format. Any name other than "pdf"
        // or "excel" writes nothing.
        switch (lnkExportSpecificPages.CommandName)
        {
            case "pdf":
                // Export PDF...            
                ASPxGridViewExporter1.WritePdfToResponse();
                break;
            case "excel":
                // Export EXCEL...          
                ASPxGridViewExporter1.WriteXlsxToResponse();
                break;
        }
    }
    #endregion
    #endregion
}
#endregion
