/*
 * Lets a user pick a date and a shift, lists the employees returned for that day and shift, and
 * passes the chosen ones back to the window that opened this popup. Page_Load loads the localized
 * resources, clears the selection session keys and fills the shift list on first load, then
 * rebinds the employee grid from the posted date and shift on every request. butGo_Click refuses
 * future dates before binding. btn_done1_Click stores the selected employees and the date in
 * session and reloads the opener. Sorting keeps the column in ViewState and the order in Session,
 * and SortGrid re-sorts the table cached by EmployeeBind.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Reflection;
using System.Data;
using DevExpress.Web;
using System.Data.SqlClient;
using System.Data.Common;


public partial class Transactions_PopUp_ManualGroupEntry : Base.BasePage
{
    ManualEntryEventData objManual = new ManualEntryEventData();
    DataSet ds = new DataSet();
    ShiftAllocationEvendata obj = new ShiftAllocationEvendata();

    /// <summary>
    /// Read from session on each load; CheckDate lets the "SuperAdmin" group skip its date rule.
    /// </summary>
    String gstrUserGroupName = string.Empty;

    cls_Common objClassCommon = new cls_Common();
    string strAlert = string.Empty;

    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Parsed on every load; a missing session value throws inside the try and is reported through
    /// Message.
    /// </summary>
    private int loginEmployeeId;
    private bool checkRecordExists;
    private bool checkLevel;
    /// <summary>
    /// Set by CheckDate from Session["MDateFormat"] just before the entered date is converted.
    /// </summary>
    private string gstrDateFormat;

    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
   
    protected override void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // The resource manager and culture must be ready before LoadStrings, fillShift (which
            // translates "No Shift") and the startup script below, since all of them read rm and
            // ci.
            base.Page_Load(sender, e);
            if (Session["UserGroupName"] != null)
            {
                gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
            }
            checkRecordExists = true;
            loginEmployeeId = int.Parse(Session["EmpAutoID"].ToString());
            //Current Culture Implementation
            string strRootPath = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(strRootPath, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

            LoadStrings(ci);

            // Clears the keys that btn_done1_Click fills, so values from an earlier use of the
            // popup are not carried over; Hidden1 passes the date format to client script.
            if (!Page.IsPostBack)
            {
                Session["GroupEntryDate"] = null;
                Session["GroupEmployees"] = null;
                Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
                btn_done1.Visible = false;

                fillShift();
                Session["EmployeeIds"] = string.Empty;

            }
            // Runs on postbacks too, so the grid is rebuilt from the posted date and shift before
            // click, sort or paging handlers run; with an empty date it leaves the grid untouched.
            EmployeeBind();
            checkRecordExists = true;
            // The messages are passed by position to the client functions, so reordering these
            // calls changes which message each check shows.
            string strvald = "";
            strvald = strvald + "<script language='javascript'>";
            strvald = strvald + "SetAlertCheckDate('";
            strvald = strvald + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','";
            strvald = strvald + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','";
            strvald = strvald + rm.GetString("Alert_Invalidyearentry", ci) + "','";
            strvald = strvald + rm.GetString("Alert_Invalidmonthentry", ci) + "','";
            strvald = strvald + rm.GetString("Alert_Invaliddateentry", ci) + "','";
            strvald = strvald + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','";
            strvald = strvald + rm.GetString("Alert_Entertime", ci) + "','";
            strvald = strvald + rm.GetString("Alert_Invalidvalueforhours", ci) + "','";
            strvald = strvald + rm.GetString("Alert_Invalidvalueforminites", ci) + "','";
            strvald = strvald + rm.GetString("Alert_Invalidtimeformat1", ci) + "','";
            strvald = strvald + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','";
            strvald = strvald + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','";
            strvald = strvald + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTTT", ci) + "','";
            strvald = strvald + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','";
            strvald = strvald + rm.GetString("Alert_Invalidvalueforhours", ci) + "','";
            strvald = strvald + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
            strvald = strvald + "SetAlertMessages('" + rm.GetString("Alert_EnterValidFromDate", ci) + "');";
            strvald = strvald + "MaxLen('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strvald = strvald + "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strvald);
        }
        catch (Exception ex)
        {
            // Any failure during load, including a missing EmpAutoID, is shown to the user and the
            // page still renders.
            Message(ex.Message);
        }
    }

    private void LoadStrings(CultureInfo ci)
    {
        //Localize Control Text
        butGo.Text = rm.GetString("btn_Go", ci);
        btn_done1.Text = rm.GetString("btn_Ok", ci);
        // Columns are addressed by index, so moving grid columns in the markup requires these
        // indexes to move with them.
        grv_Shift.Columns[1].Caption = rm.GetString("email_EmployeeId", ci);
        grv_Shift.Columns[2].Caption = rm.GetString("email_EmployeeName", ci);
        lblShift.Text = rm.GetString("ShiftTiming_ShiftName", ci);
        lblDate.Text = rm.GetString("Permission_PermissionDate", ci);
    }

    /// <summary>
    /// To fill Shift dropdown
    /// </summary>
    public void fillShift()
    {
        ShiftEvenData objShift = new ShiftEvenData();
        DataSet ds = new DataSet();

        // Shifts are filtered by the user's group and level rights from session.
        ds = objShift.SelectShift(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);
        //Localization
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            switch (dr["Shift_Name"].ToString())
            {
                case "No Shift":
                    dr["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
                    break;
                default:
                    break;
            }
        }
        // Check Whether DataSet has Records 
        if (ds.Tables[0].Rows.Count > 0)
        {
            // Assign DataSource to DropDownList
            ddlShift.DataSource = ds;
            ddlShift.DataTextField = "Shift_Name";
            ddlShift.DataValueField = "Shift_Id";
            // Binding all data to List
            ddlShift.DataBind();
        }
        // To set ToolTip to each Item in DropDownlist
        foreach (ListItem li in ddlShift.Items)
        {
            // The title attribute shows each shift's full text on hover.
            li.Attributes.Add("title", li.Text);
        }
    }



    /// <summary>
    /// Server-side date check: privileged users always pass, as do empty dates and texts shorter
    /// than 10 characters. Otherwise the whole days between now and the selected date decide: at
    /// 10:00 on the 5th, the 4th gives 1 day 10 hours, so Days is 1 and the date is rejected, while
    /// the 5th gives 10 hours, Days 0, and passes; today and later dates are accepted.
    /// </summary>
    public void CheckDate(object s, ServerValidateEventArgs e)
    {
        if (gstrUserGroupName == "SuperAdmin"  || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            e.IsValid = true;
            return;
        }

        if (txt_Date.Text != string.Empty)
        {
            if (txt_Date.Text.Length >= 10)
            {
                string strFromDate = string.Empty;
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                strFromDate = objClassCommon.DateConvertion(gstrDateFormat, txt_Date.Text);

                DateTime serverDate = DateTime.Now;
                DateTime selectedDate = DateTime.Parse(strFromDate);

                TimeSpan diffFromDate = serverDate.Subtract(selectedDate);

                int intDays = diffFromDate.Days;
                if (intDays > 0)
                {
                    strAlert = string.Empty;
                    strAlert = "alert('" + rm.GetString("Validator_ShiftAllocation_ScheduleFrom", ci) + "')";
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, true);
                    e.IsValid = false;
                }
                else
                {
                    e.IsValid = true;
                }
            }
            else
            {
                e.IsValid = true;
            }
        }
        else
        {
            e.IsValid = true;
        }
    }



    /// <summary>
    /// Splits the converted date into year, month and day strings and sends them with the shift id.
    /// When rows come back it binds the grid, shows the OK button, records the row count in session
    /// and caches the table in ViewState for sorting; an empty result clears the grid, hides the
    /// button and drops the cache. An empty date returns an empty DataSet.
    /// </summary>
    public DataSet EmployeeBind()
    {
        DataSet ds = new DataSet();

        if (txt_Date.Text.Trim() != string.Empty)
        {
            string FromDate = objClassCommon.DateConvertion(Convert.ToString(Session["MDateFormat"]), txt_Date.Text.Trim());
            DateTime PunchDate = DateTime.Parse(FromDate);
            ds = objManual.SelectEmployeeForGroupManual(Convert.ToString(PunchDate.Year), Convert.ToString(PunchDate.Month), Convert.ToString(PunchDate.Day), Convert.ToInt32(ddlShift.SelectedValue));
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                grv_Shift.DataSource = ds.Tables[0];

                grv_Shift.DataBind();
                btn_done1.Visible = true;
                Session["TotalEmployees"] = ds.Tables[0].Rows.Count;
                ViewState["DataEmployee"] = ds.Tables[0];
            }
            else
            {             
                grv_Shift.DataSource = null;
                grv_Shift.DataBind();
                btn_done1.Visible = false;
                ViewState["DataEmployee"] = null;
            }
        }
        return ds;
    }

    /// <summary>
    /// Sorts the cached table through a DataView, for example column Name with order Desc gives
    /// Sort "Name Desc". The sorted view is bound but not stored back, so every call starts from
    /// the order EmployeeBind cached.
    /// </summary>
    public void SortGrid(string SortColumn, string SortOrder)
    {
        DataTable dt = new DataTable();
        DataView dataView = new DataView();
        dt = (DataTable)ViewState["DataEmployee"];
        dataView.Table = dt;
        dataView.Sort = SortColumn + " " + SortOrder;
        grv_Shift.DataSource = dataView;
        grv_Shift.DataBind();
    }

    protected void butGo_Click(object sender, EventArgs e)
    {
        try
        {
            // Resets the selection state before a new search.
            Session["SelectAllStatus"] = "False";
            Session["EmployeeIds"] = "";
            Session["currentSession"] = Session["parentLevelId"];

            if (txt_Date.Text.Trim() != string.Empty)
            {
                string FromDate = objClassCommon.DateConvertion(Convert.ToString(Session["MDateFormat"]), txt_Date.Text.Trim());

                // Rebuilding now from its short date and time strings drops the seconds; a
                // converted date carrying no time of day is compared as midnight. At 14:30 on the
                // 5th, the 6th gives 6th 00:00, which is later, so it is refused, while the 5th is
                // accepted.
                DateTime currentDate = DateTime.Parse(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
                DateTime PunchDate = DateTime.Parse(FromDate);

                if(PunchDate>currentDate)
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_ShiftDategreater", ci) + "');", true);
                    txt_Date.Focus();
                    grv_Shift.DataSource = null;
                    grv_Shift.DataBind();
                    btn_done1.Visible = false;
                    return;
                }

                EmployeeBind();                                        
            }
            else
            {            
                grv_Shift.DataSource = null;
                grv_Shift.DataBind();
                btn_done1.Visible = false;
            }

        }
        catch (Exception ex)
        {
            Message(ex.Message);
        }

    }
    /// <summary>
    /// hdnId carries the ids picked on the client. The added LoginEmployeeId column is written by
    /// index 3, which holds only when SelectEmployeesByIds returns exactly three columns.
    /// AcceptChanges marks the edited rows as unchanged before the DataSet goes into session.
    /// </summary>
    protected void btn_done1_Click(object sender, EventArgs e)
    {
        try
        {
            {
                string strDone = hdnId.Value;
                DataSet ds = objManual.SelectEmployeesByIds(strDone);
                ds.Tables[0].Columns.Add("LoginEmployeeId");
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    ds.Tables[0].Rows[i][3] = Convert.ToString(Session["EmpAutoID"]);
                }
                ds.Tables[0].AcceptChanges();
                Session["GroupEmployees"] = ds;
                Session["GroupEntryDate"] = txt_Date.Text.Trim();



                // Focuses the opener, reloads it with fl=1 appended to its address, then closes
                // the popup, so the opener's new request can read the session values set above.
                string strscript = "<script language=\"javascript\">";
                strscript = strscript + "opener.focus();";
                strscript = strscript + "opener.location.href = opener.location + '?fl=1';";
                strscript = strscript + "self.close();";
                strscript = strscript + "</script>";
                Response.Write(strscript);
            }
        }
        catch (Exception ex)
        {
            Message(ex.Message);
        }
    }
    /// <summary>
    /// Because Page_Load rebinds the grid unsorted on each postback, the last sort is reapplied
    /// after paging, using the column from ViewState and the order from Session.
    /// </summary>
    protected void grv_Shift_PageIndexChanged(object sender, EventArgs e)
    {
        try
        {

            if (ViewState["SortExpression"] != null)
            {
                string strSortExpression = Convert.ToString(ViewState["SortExpression"]);
                string strSortOrder = Convert.ToString(Session["SortOrderEmployee"]);
                SortGrid(strSortExpression, strSortOrder);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }
    /// <summary>
    /// Cycles the order: empty becomes Asc, Asc becomes Desc, anything else becomes Asc. The order
    /// is shared across columns, so sorting Name (Asc) and then clicking another column sorts that
    /// column Desc.
    /// </summary>
    protected void grv_Shift_Sorting(object sender, GridViewSortEventArgs e)
    {
        ViewState["SortExpression"] = e.SortExpression;

        if (Convert.ToString(Session["SortOrderEmployee"]) == string.Empty)
        {
            Session["SortOrderEmployee"] = "Asc";
        }
        else if (Convert.ToString(Session["SortOrderEmployee"]) == "Asc")
        {
            Session["SortOrderEmployee"] = "Desc";
        }
        else
        {
            Session["SortOrderEmployee"] = "Asc";
        }
        SortGrid(e.SortExpression, Convert.ToString(Session["SortOrderEmployee"]));
    }
}
