/*
 * Records a web clock-in/out or break punch for the signed-in employee, together with the latitude
 * and longitude held in hidden fields, and shows the employee's punches in a grid. On the first
 * request Page_Load checks rights and loads the map script. It fills hidden fields from the
 * session, draws the allocated geofences, and binds the grid. BindGridData caches the grid's
 * DataSet in Session["AttednaceGrid"], and both btnEdit_Click and page_init read that cache, so
 * the grid must be bound before either runs. Saving a punch decides an approval status from
 * company settings and the reporting chain, then inserts a manual time entry and rebinds the grid.
 */
using Base;
using BusinessAccessLayer;
using DevExpress.Web;
using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class Masters_TA_UI_Master_GeoAttendance : BasePage
{
    #region "Class Level Declaration"

    EmployeeEventData objEmployee = new EmployeeEventData();
    cls_Common objcommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DemoVersion objDemoVersion = new DemoVersion();
    DataSet ds_Checkuser = new DataSet();
    LeaveEventData objLeave = new LeaveEventData();
    Licensing objLicense = new Licensing();
    string strScript = string.Empty;
    ResetPwd obj_ResetPwd = new ResetPwd();
    ShiftExchangeEventData objShiftExchange = new ShiftExchangeEventData();
    Geofencing objgeo = new Geofencing();
    string gstrUserGroupName = string.Empty;
    ShiftEvenData objShift = new ShiftEvenData();
    ManualEntryEventData objManualEntry = new ManualEntryEventData();
    /// <summary>
    /// Captured when the page object is built, which is once per request.
    /// </summary>
    DateTime dTShiftDate = DateTime.Now;
    DataSet dsGridView = new DataSet();
    cls_Common objClassCommon = new cls_Common();
    /// <summary>
    /// Set from the clicked link's CommandName and used both to choose the insert layout and in the
    /// confirmation alert.
    /// </summary>
    string punchType = string.Empty;

    ResourceManager rm;
    CultureInfo ci;
    int EmployeeID;
    string source_Language;
    int isTriggered;
    int intIndividualUser;
    long geoLandMarkID;
    int intShiftId;
    string spunchType;

    #endregion

    #region "PAGE EVENTS"

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // Everything here runs only on the first request. Postbacks depend on the hidden fields
        // and the session cache set up now.
        if (!IsPostBack)
        {
            CheckPages(326);
            objClassCommon.menu("Geofencing", "326");
            Userrights();

            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            this.LoadStrings(ci);
            StringBuilder strbldrNullCheckScript = new StringBuilder();
            StringBuilder strbldrGoogleMap = new StringBuilder();

            // The googleMapKey app setting is used as the whole script src URL. A missing setting
            // makes ToString throw.
            strbldrGoogleMap.Append("<script type='text/javascript' src='" + ConfigurationManager.AppSettings["googleMapKey"].ToString() + "'></script>");
            Page.ClientScript.RegisterStartupScript(this.GetType(), "scriptsKey", strbldrGoogleMap.ToString());

            string strfocus = "";
            strfocus += "<script language='javascript'>";
            strfocus += "loadMapControl();";
            strfocus += "</script>";
            // loadMapControl is started as a startup script, so it runs after the map script tag
            // registered above.
            Page.RegisterStartupScript("MaxLengthh", strfocus);

            hdnEmployeeId.Value = Convert.ToString(Session["EmployeeCodeId"]);
            hdnEmployeeAutoId.Value = Convert.ToString(Session["EmpAutoID"]);
            // For employee code 18000000 all four punch buttons are hidden.
            DisableBtnControls(hdnEmployeeId.Value);
            DateTime objcurrentdatetime = DateTime.Now;
            string strShiftDate = objcurrentdatetime.ToString("yyyy-MM-dd");
            // The shift date is passed as yyyy-MM-dd, the same format btnEdit_Click builds from a
            // grid row.
            EmployeeAlocatedFecningLocation(hdnEmployeeAutoId.Value, strShiftDate);
            hdnDateFormat.Value = "dd/MM/yyyy";
            hdnTimeFormat.Value = Convert.ToString(Session["ITimeFormat"]);
            BindGridData();
        }
    }


    private void EmployeeAlocatedFecningLocation(string hdnEmpId, string strShiftDate)
    {
        DataSet ds = new DataSet();
        ds = objgeo.GetEmployeeAllocatedFencingDetails(Convert.ToInt32(hdnEmpId), strShiftDate, "EF");

        // Each latitude and longitude is appended with a trailing comma after a leading space. For
        // example, two fences give " 12.5,13.1," for the latitudes.
        hdnSelectedLat.Value = " ";
        hdnSelectedLong.Value = " ";
        // Holds the number of allocated fences as text, or an empty string when there are none.
        hdnFencingId.Value = Convert.ToString((ds.Tables[0].Rows.Count > 0) ? Convert.ToString(ds.Tables[0].Rows.Count) : "");
        if (ds.Tables[0].Rows.Count > 0)
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                hdnSelectedLat.Value += dr["latitude"] + ",";
                hdnSelectedLong.Value += dr["longitude"] + ",";
            }

            string strScript = string.Empty;
            strScript = "<script>";
            // On the first load the hidden coordinates are normally empty, so the last branch
            // draws with (1,1). After btnEdit_Click fills them, the middle branch centres on that
            // punch's coordinates.
            if (hdnEmpId == "1" && hdnLatitude.Value != "" && hdnLongitude.Value != "")
            {
                strScript += "ScrollUp();";

                strScript += " FencingPolygon(1,1);";

            }
            else if (hdnEmpId != "1" && hdnLatitude.Value != "" && hdnLongitude.Value != "")
            {
                strScript += "ScrollUp();";

                // Both coordinates go through ToScriptNumber, so only a numeric literal or NaN
                // reaches the generated JavaScript.
                strScript += " FencingPolygon(" + ToScriptNumber(hdnLatitude.Value) + "," + ToScriptNumber(hdnLongitude.Value) + "); ";
            }
            else
            {
                strScript += "ScrollUp();";
                strScript += "FencingPolygon(1,1);";
            }

            strScript += "</script>";
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "viewLandmark", strScript, false);

        }
        else
        {
            // With no fences, every employee code except 18000000 gets a plain alert.
            if (Convert.ToString(hdnEmployeeId.Value) != "18000000")
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Geofencing is not Allocated');", true);
            }
        }
    }


    /// <summary>
    /// Parses with the invariant culture and formats with "R", so the value round-trips and always
    /// uses a dot. For example, "12.5" gives 12.5, and "12,5" or "abc" gives NaN.
    /// </summary>
    private static string ToScriptNumber(string value)
    {
        double number;
        if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
        {
            return number.ToString("R", CultureInfo.InvariantCulture);
        }
        return "NaN";
    }

    private void LoadStrings(CultureInfo ci)
    {
        this.lbl_Header.Text = rm.GetString("WebClockInOut_PageHeader", ci);

        //Punch Types
        this.lnkbtnBreakIn.Text = rm.GetString("PunchType_BreakIn", ci);
        this.lnkbtnBreakOut.Text = rm.GetString("PunchType_BreakOut", ci);
        this.lnkbtnClockIn.Text = rm.GetString("WebClockInOut_ClockIn", ci);
        this.lnkbtnClockOut.Text = rm.GetString("WebClockInOut_ClockOut", ci);

    }

    private void DisableBtnControls(string EmployeeCodeID)
    {

        if (EmployeeCodeID == "18000000")
        {
            this.lnkbtnClockOut.Visible = false;
            this.lnkbtnClockIn.Visible = false;
            this.lnkbtnBreakIn.Visible = false;
            this.lnkbtnBreakOut.Visible = false;
        }



    }

    private void Userrights()
    {

        string Str_Condition = string.Empty;
        // 326 is this page's rights key, the same one used by CheckPages and the menu call.
        ds_Checkuser = objCheckUser.checkRights(326, Convert.ToInt32(Session["userGroup_Id"]), Str_Condition);

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // viewPrv controls only the visibility of grid column 3. A group with no rights row is
            // redirected to the transaction landing page.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                grvAttendance.Columns[3].Visible = true;
            }
            else
            {
                grvAttendance.Columns[3].Visible = false;
            }
        }
        else
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }

    protected void lnkbtnSave_Click(object sender, EventArgs e)
    {
        string strCurrentDate;
        strCurrentDate = dTShiftDate.ToString("dd/MM/yyyy");
        strCurrentDate = dTShiftDate.ToString(hdnTimeFormat.Value);

        string currentYear = string.Empty;
        currentYear = objgeo.GetCurrentYear();

        // Every punch link shares this handler. The punch type is the link's CommandName, not its
        // localized text.
        LinkButton sLink = (LinkButton)(sender);
        string approvalStatus = string.Empty;
        punchType = sLink.CommandName;
        // A punch is saved only when an employee code is present and hdnisValidepunch holds
        // exactly "true". Anything else shows "Invalid location".
        if (Convert.ToString(hdnEmployeeId.Value) != "" && Convert.ToString(hdnisValidepunch.Value) == "true")
        {
            Int32 intCompanyID = GetCompanyId(Convert.ToInt32(Session["EmpAutoId"]));
            DataSet dsEmplInfo = new DataSet();
            ShiftEvenData objEmplObjs = new ShiftEvenData();
            dsEmplInfo = objEmplObjs.SelectApprovalSettings(intCompanyID);
            // Status rules: a null settings set gives "Approved". webClockInOut set to false gives
            // "Approved". webClockInOut true or no settings row uses the reporting chain. A set
            // with no tables leaves the status empty.
            if (dsEmplInfo != null)
            {
                if (dsEmplInfo.Tables.Count > 0)
                {
                    if (dsEmplInfo.Tables[0].Rows.Count > 0)
                    {
                        if (Convert.ToBoolean(dsEmplInfo.Tables[0].Rows[0]["webClockInOut"]) == false)
                            approvalStatus = "Approved";
                        else
                            approvalStatus = GetManualTimeEntryStatus(Convert.ToString(hdnEmployeeId.Value));
                    }
                    else
                    {
                        approvalStatus = this.GetManualTimeEntryStatus(Convert.ToString(hdnEmployeeId.Value));
                    }
                }
            }
            else
            {
                approvalStatus = "Approved";
            }

            string strRandomNumber, strCurrentDate1, strCurrentTime;
            DateTime MyDateTime;
            MyDateTime = DateTime.Now;
            // The current date and time in the server's default format is used as the entry's
            // random-number value.
            strRandomNumber = MyDateTime.ToString();
            DateTime strCurrentdate = DateTime.Now;
            strCurrentDate1 = strCurrentdate.ToString("yyyy/MM/dd");
            System.DateTime MyDateTime1 = System.DateTime.Now;
            strCurrentTime = MyDateTime1.ToString("HH:mm");

            // These three punch types fill the first date, time and type slots with 787. All other
            // types leave those empty and fill the second slots with 788.
            if (punchType == "Clock In" || punchType == "Lunch In" || punchType == "Break In")
            {
                objManualEntry.InsertGeoAttendanceManualEntry(Convert.ToString(hdnEmployeeId.Value), DateTime.Parse(DateTime.Now.ToString("yyyy/MM/dd")), strCurrentDate1, strCurrentTime, punchType, "", "", "", 787, 0, "Web " + punchType, 0, approvalStatus, strRandomNumber, Convert.ToInt32(Session["EmpAutoID"]), currentYear, 0, 3, hdnLatitude.Value, hdnLongitude.Value, " ");
                BindGridData();
            }
            else
            {
                objManualEntry.InsertGeoAttendanceManualEntry(Convert.ToString(hdnEmployeeId.Value), DateTime.Parse(DateTime.Now.ToString("yyyy/MM/dd")), "", "", "", strCurrentDate1, strCurrentTime, punchType, 0, 788, "Web " + punchType, 0, approvalStatus, strRandomNumber, Convert.ToInt32(Session["EmpAutoID"]), currentYear, 0, 3, hdnLatitude.Value, hdnLongitude.Value, " ");
                BindGridData();
            }
            string stralert = null;
            // The alert text uses the raw punch type, which is the link's CommandName.
            stralert = "alert('" + punchType + " Attendance will be Marked');";
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "Alert", stralert, true);
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Invalid location');", true);
        }
    }

    private void BindGridData()
    {
        string strFromDate = string.Empty;
        string strEmployeeCodeId = string.Empty;
        string strToDate = "01/01/1900";
        string strShift_Date = "01/01/1900";
        string strAbsentStatus = string.Empty;
        string strUserGroupName = Convert.ToString(Session["UserGroupName"]);
        string strLevelRights = Convert.ToString(Session["LevelRights"]);
        string strGrade = Convert.ToString(Session["GradeLevel"]);
        int intLevelId = Convert.ToInt32(Session["parentLevelId"]);
        string strAlpha = string.Empty;
        int intSearchType = 3;
        // For employee code 18000000 the code filter is left empty. Every other user gets only
        // their own entries.
        if (Convert.ToString(hdnEmployeeId.Value) == "18000000")
        {
            strEmployeeCodeId = string.Empty;
        }
        else
        {
            strEmployeeCodeId = Convert.ToString(hdnEmployeeId.Value);
        }
        dsGridView = objgeo.GetEmployeeLiveAttendance(strFromDate, strEmployeeCodeId, strShift_Date, strToDate, strAbsentStatus, strUserGroupName, strLevelRights, strGrade, intLevelId, strAlpha, intSearchType, Convert.ToInt32(hdnEmployeeAutoId.Value));
        grvAttendance.DataSource = dsGridView.Tables[0];
        grvAttendance.DataBind();
        // This cached copy is what btnEdit_Click filters and page_init rebinds from, so it has to
        // be refreshed on every bind.
        Session["AttednaceGrid"] = dsGridView;
        // The grid sits in UpdGrid, so an explicit Update is needed for the new rows to appear on
        // a partial postback.
        UpdGrid.Update();
    }

    public string GetManualTimeEntryStatus(string inEmployeeCodeId)
    {
        DataSet reportingInfo = new DataSet();
        string strApprovalStatus = string.Empty;
        long reportingToID = 0;
        long leaveSanctionAuthorityId = 0;
        reportingInfo = objEmployee.GetReportingToSanctionAuthorityByCodeID(inEmployeeCodeId);
        if (reportingInfo.Tables.Count > 0)
        {
            if (reportingInfo.Tables[0].Rows.Count > 0)
            {
                if (reportingInfo.Tables[0].Rows[0]["Reporting_To"] != DBNull.Value && reportingInfo.Tables[0].Rows[0]["Reporting_To"].ToString() != string.Empty)
                {
                    reportingToID = long.Parse(reportingInfo.Tables[0].Rows[0]["Reporting_To"].ToString());
                }
                if (reportingInfo.Tables[0].Rows[0]["Leave_Sanc_Authority"] != DBNull.Value && reportingInfo.Tables[0].Rows[0]["Leave_Sanc_Authority"].ToString() != string.Empty)
                {
                    leaveSanctionAuthorityId = long.Parse(reportingInfo.Tables[0].Rows[0]["Leave_Sanc_Authority"].ToString());
                }
            }
        }

        // The status is "Pending" only when both IDs are set and differ. For example, 5 and 7 give
        // Pending, while 5 and 5, or a missing either one, give Forwarded.
        if ((reportingToID != 0 && leaveSanctionAuthorityId != 0) && (reportingToID != leaveSanctionAuthorityId))
        {
            strApprovalStatus = "Pending";
        }
        else
        {
            strApprovalStatus = "Forwarded";
        }

        return strApprovalStatus;
    }


    protected void btnEdit_Click(object sender, EventArgs e)
    {
        LinkButton lnkbtn = (LinkButton)sender;
        String AutoID = lnkbtn.CommandArgument.ToString();
        // Reads the session copy from the last bind, not the database. The row filter must match a
        // ManualTimeEntry_Id, because dv[0] is read without a check.
        DataSet DS = (DataSet)Session["AttednaceGrid"];
        DS.Tables[0].DefaultView.RowFilter = "ManualTimeEntry_Id=" + AutoID;
        DataView dv = DS.Tables[0].DefaultView;
        string DispTime = dv[0]["ManualTimeEntry_Date"].ToString();
        DateTime dtSelected = DateTime.Parse(DispTime);
        string formattedDate = dtSelected.ToString("yyyy-MM-dd");
        string strEmployeeID = Convert.ToString(dv[0]["Emp_Id"]);
        string _lat = dv[0]["Latitude_value"].ToString();
        string _long = dv[0]["Longitude_value"].ToString();
        // The coordinates are written to the hidden fields before the call, so
        // EmployeeAlocatedFecningLocation takes its branch that centres on this punch.
        hdnLatitude.Value = _lat;
        hdnLongitude.Value = _long;
        EmployeeAlocatedFecningLocation(strEmployeeID, formattedDate);

    }

    /// <summary>
    /// Rebinds the grid from the session copy when one exists. The grid's data is not fetched again
    /// here.
    /// </summary>
    public void page_init()
    {
        DataSet dsAttGrid = new DataSet();

        if (Session["AttednaceGrid"] != null)
        {
            dsAttGrid = (DataSet)Session["AttednaceGrid"];
            grvAttendance.DataSource = dsAttGrid;
            grvAttendance.DataBind();

        }
    }
    #endregion



}
