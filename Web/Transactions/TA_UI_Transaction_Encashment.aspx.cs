/*
 * Serves a page that lists encashment applications in a DevExpress grid, with filters for employee
 * name, employee ID, swipe card number and a date range. Page_Load localizes labels, grid captions
 * and client alert messages from a resource set chosen by the session language. On first load it
 * binds the grid to ObjectDataSource2 for SuperAdmin group members or users with special rights,
 * and records that choice in ViewState. Search and Clear read that ViewState marker to pick the
 * data source they rebind to, and Add redirects to a separate add page.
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
using System.Threading;
using System.Globalization;
using BusinessLogicLayer;
using DevExpress.Data.Filtering;
using DevExpress.Web;

public partial class Transactions_TA_UI_Transaction_Encashment : Base.BasePage
{
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    cls_Common objClassCommon = new cls_Common();
    DataSet dsEmployeeGroup = new DataSet();

    ResourceManager rm;
    CultureInfo ci;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        grv_EncashmentApplication.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        if (!Page.IsPostBack)
        {
           base.CheckPages(0);
            objClassCommon.menu("LeaveTransaction", "76");
        }

        string PageCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name is the session's active language string, so the localized text
        // shown for the rest of the request depends on that session value.
        rm = new ResourceManager(PageCulture, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);

        string strScript = "";
        strScript = "<script language='javascript'>";
        // The arguments to SetAlertCheckDate are positional, so their order must match the client
        // function's parameters; the valid date-and-time, hours and minutes messages are each
        // passed twice to fill two slots.
        strScript = strScript + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strScript = strScript + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strScript = strScript + "</script>";
        // Registration is keyed by "SetAlertMessages", so a second registration under that key in
        // the same request is ignored.
        Page.RegisterStartupScript("SetAlertMessages", strScript);

        // Passes the session's IDateFormat to client script; the server-side search parses dates
        // with MDateFormat instead.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
        if (!Page.IsPostBack)
        {
            // Runs only on the first load, because the outcome is kept in ViewState and reused on
            // postbacks.
            dsEmployeeGroup = objLeaveApplicationEventData.GetEmployeeGroupName(Convert.ToInt32(Session["EmpAutoId"]));
            if (dsEmployeeGroup.Tables[0].Rows.Count > 0)
            {
                // Comparing with "True" accepts either a boolean true or the string "True" in the
                // session, since Convert.ToString(true) yields "True".
                if (dsEmployeeGroup.Tables[0].Rows[0]["GroupName"].ToString() == "SuperAdmin" || Convert.ToString( Session["HasSpecialRights"])=="True")
                {
                    grv_EncashmentApplication.DataSourceID = "";
                    grv_EncashmentApplication.DataSourceID = this.ObjectDataSource2.ID;
                    // The marker is "SuperAdmin" for special-rights users too, so every later
                    // rebind treats both kinds of user alike.
                    this.ViewState["GroupName"] = "SuperAdmin";
                }
            }
        }
    }
        
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("UserGroups_Encashment", ci);
        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblTimePeriod.Text = rm.GetString("ShiftExchange_DateRange", ci);
        lblEncashmentStartDate.Text = rm.GetString("email_FromDate", ci);
        lblEncashmentEndDate.Text = rm.GetString("email_ToDate", ci);
        btn_Search.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Search", ci);
        btn_Clear.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Clear", ci);
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        
        // Captions are set by fixed column index from 1 to 7 and column 0 keeps its markup
        // caption, so reordering the grid columns would mislabel them.
        grv_EncashmentApplication.Columns[1].Caption = rm.GetString("email_EmployeeId", ci);
        grv_EncashmentApplication.Columns[2].Caption = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        grv_EncashmentApplication.Columns[3].Caption = rm.GetString("email_EmployeeName", ci);
        grv_EncashmentApplication.Columns[4].Caption = rm.GetString("LevelDetails_LevelName", ci);
        grv_EncashmentApplication.Columns[5].Caption = rm.GetString("lbl_leavetype", ci);
        grv_EncashmentApplication.Columns[6].Caption = rm.GetString("LeaveSanction_NumberOfDays", ci);
        grv_EncashmentApplication.Columns[7].Caption = rm.GetString("email_Reason", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
    }

  
    protected void btn_Add_Click(object sender, EventArgs e)
    {
            Response.Redirect("TA_UI_Transaction_EncashmentAdd.aspx");
       
    }

    protected void btn_Clear_Click(object sender, EventArgs e)
    {
        grid_RestoreDefault();
        lbl_Error.Text = string.Empty;
    }
    private void grid_RestoreDefault()
    {
        txt_EmpName.Text = string.Empty;
        txtEmployeeId.Text = string.Empty;

        // Clearing the filters before the rebind below means the grid is no longer limited by old
        // criteria.
        txtEncashmentStartDate.Text = txtEncashmentEndDate.Text = string.Empty;
        txtSwipeCard.Text = string.Empty;
        // Resets to the first page so a stale page index from a longer result is not kept.
        grv_EncashmentApplication.PageIndex = 0;
        grv_EncashmentApplication.DataSourceID = Convert.ToString(ViewState["GroupName"]) == "SuperAdmin" ? ObjectDataSource2.ID : ObjectDataSource1.ID;
    }

    protected void btn_Search_Click(object sender, EventArgs e)
    {
        FillGrid_Search();
    }
    private void FillGrid_Search()
    {
        string empname = txt_EmpName.Text.Trim();
        // Writes the trimmed value back so the textbox shows exactly what was searched.
        txt_EmpName.Text = empname;
        string EmployeeID = txtEmployeeId.Text.Trim();
        txtEmployeeId.Text = EmployeeID;
        string fromDate = txtEncashmentStartDate.Text;
        string toDate = txtEncashmentEndDate.Text;

        bool fillFlag1 = true;
        
        string strDateFormat = Convert.ToString(Session["MDateFormat"]);
        // The emptiness and order checks below test these converted strings, not the raw textbox
        // text.
        fromDate = objClassCommon.DateConvertion(strDateFormat, fromDate);
        toDate = objClassCommon.DateConvertion(strDateFormat, toDate);
        string strSwipeCardNo = "";
        // Doubles each single quote, so a'b becomes a''b.
        strSwipeCardNo = txtSwipeCard.Text.ToString().Trim().Replace("'", "''");

        // With no criterion at all, the data source ID is cleared and the grid shows no rows until
        // a valid search or Clear rebinds it.
        if (empname == string.Empty && EmployeeID == string.Empty && fromDate == string.Empty && toDate == string.Empty && strSwipeCardNo == string.Empty)
        {
            Message(rm.GetString("Alert_FillDetails", ci));
            grv_EncashmentApplication.DataSourceID = "";
            txt_EmpName.Focus();
            fillFlag1 = true;
            return;
        }
       
        if (fromDate == string.Empty && toDate == string.Empty)
        {
            fillFlag1 = false;
        }
        else if (fromDate != string.Empty && toDate != string.Empty)
        {
            // Both dates present: for example, a from date of the 10th and a to date of the 5th
            // fails this check, shows the message and leaves the grid unbound; equal dates pass
            // because only the Date parts are compared.
            DateTime dttodate = Convert.ToDateTime(toDate);

            if (dttodate.Date < Convert.ToDateTime(fromDate).Date)
            {
                Message(rm.GetString("Alert_FromDateLessThanToDate", ci));
                grv_EncashmentApplication.DataSourceID = "";
                return;
            }
            else
            {
                fillFlag1 = false;
            }
        }
        else
        {
            // Reached when exactly one of the two dates is given, which is rejected.
            Message(rm.GetString("Alert_FillFromToDate", ci));
            grv_EncashmentApplication.DataSourceID = "";

            return;
        }

        if (fillFlag1)
        {
            grid_RestoreDefault();
            return;
        }
        // After a valid search, the SuperAdmin-marked view is pointed back at ObjectDataSource2,
        // other users' at ObjectDataSource1, as an empty or invalid search cleared it.
        if (Convert.ToString(ViewState["GroupName"]) == "SuperAdmin")
        {
            lbl_Error.Text = string.Empty;
            // Starting at page 0 keeps the new result from opening on a page beyond its last row.
            grv_EncashmentApplication.PageIndex = 0;
            grv_EncashmentApplication.DataSourceID = this.ObjectDataSource2.ID;
        }
        else
        {
            grv_EncashmentApplication.DataSourceID = this.ObjectDataSource1.ID;
        }
    }
    public void GetEmptyText(object sender, EventArgs e)
    {
        // The sender is cast directly, so this handler must be attached to a Label control.
        Label objLbl = (Label)sender;
        objLbl.Text = rm.GetString("Alert_Norecordsfound", ci);
    }

    protected void grv_EncashmentApplication_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        
    }
}
