/*
 * Answers a request by writing one comma-separated line of text and ending the response, so the
 * page works as a lookup endpoint rather than rendering markup. Page_Load reads EmpId, LevelId,
 * EmpDate and Type from the query string and resolves a level string from LevelId and the
 * session's LevelRights. With Type "empid" it returns the employee's name, id and level. Any other
 * Type converts the date to the session format and returns that day's shift, overtime and
 * compensation fields. Values pass between methods through instance fields set during the one
 * request.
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
using ASP;

public partial class Transactions_EmployeeNameForCompensationEntry : Base.BasePage 
{
    /// <summary>
    /// Serves both the employee lookup and the shift-date lookup.
    /// </summary>
    ManualEntryEventData obj = new ManualEntryEventData();
    cls_Common objClassCommon = new cls_Common();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();

    string EmpCode;
    string EmpName;
    string LevelId;
    string level;
    int employeeId;
    string EmployeeLevel;
    string ShiftDate;
    string InTime;
    string OutTime;
    string OTHrs;
    string OTType;
    string gstrDateFormat;

    string FromDate;
    
    string Process_Rec_ID;
    string Employee_Id;
    string LevelName;
    string OverTimeStatus;
    string TopLevelID;
    string ExtraMinsHrs;
    string ComStatus;
    string LeavePolicyStatus;       
    /// <summary>
    /// rm and ci are set only in GetEmployeeShiftDateDetails and are used to fetch the localized
    /// alert text.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;

    /// <summary>
    /// Any value other than "empid", including empty, takes the shift-date branch.
    /// </summary>
    private string Type = "";

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(base.Profile)); }
    }
    protected global_asax ApplicationInstance
    {
        get { return ((global_asax)(base.ApplicationInstance)); }
    }

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Without EmpId the response is cleared and ended with no body, so the caller receives an
        // empty result.
        if (Request.QueryString["EmpId"] != null && Request.QueryString["EmpId"] != "")
        {
            EmpCode = Convert.ToString(Request.QueryString["EmpId"]);
            LevelId = Convert.ToString(Request.QueryString["LevelId"]);
            ShiftDate = Convert.ToString(Request.QueryString["EmpDate"]); 
            Type = Convert.ToString(Request.QueryString["Type"]);

            Rpt_Common RC = new Rpt_Common();
            // This string is the level argument of every SelectEmpName call. A missing LevelId
            // converts to 0, while a non-numeric one throws.
            level = RC.getNodes(Convert.ToInt32(LevelId), Convert.ToString(Session["LevelRights"]));

            if (Type == "empid")
            {
                GetEmployeeName(EmpCode, level);
            }
            else
            { 
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                // ShiftDate is rewritten from the session's MDateFormat before it is used in the
                // shift lookup.
                ShiftDate = objClassCommon.DateConvertion(gstrDateFormat, ShiftDate);
                DataSet dsLevel = obj.SelectEmpName(Convert.ToInt32(Session["EmpAutoID"]), EmpCode, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), level, 0, "");
                // EmpName has not been set yet on this path, so the text is just "Invalid Date,".
                // Because Response.End stops the request, GetEmployeeShiftDateDetails runs only
                // when the employee code matched a row. Unlike the "empid" branch, this check does
                // not filter on CompOff_Eligible.
                if (dsLevel == null || dsLevel.Tables.Count == 0 || dsLevel.Tables[0].Rows.Count == 0)
                {
                    Response.Clear();
                    Response.Write("Invalid Date," + EmpName);
                    Response.End();
                }
                GetEmployeeShiftDateDetails(ShiftDate, EmpCode);
            }
        }
        else
        {
            Response.Clear();           
            Response.End();
        }
    }

    /// <summary>
    /// Writes "name,id,level" for the first matching employee whose CompOff_Eligible is true, for
    /// example "A B,42,3".
    /// </summary>
    private void GetEmployeeName(string EmpCode, string level)
    {
        //get employee name

        DataSet ds = new DataSet();
        ds = obj.SelectEmpName(Convert.ToInt32(Session["EmpAutoID"]), EmpCode, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), level, 0, "");
        // ToTable below copies only the rows this filter lets through. An employee who exists but
        // is not eligible therefore yields "Invalid EmployeeCode".
        ds.Tables[0].DefaultView.RowFilter = "CompOff_Eligible=True";
        DataTable filterdt = new DataTable();

        if (ds != null )
        {
            // When no row matches at all, nothing is written and Response.End is not called here.
            if (ds.Tables[0].Rows.Count > 0)
            {
                filterdt = ds.Tables[0].DefaultView.ToTable();
                if (filterdt.Rows.Count > 0)
                {
                    EmpName = Convert.ToString(filterdt.Rows[0]["Employee Name"]);
                    employeeId = Convert.ToInt32(filterdt.Rows[0]["Employee_Id"]);


                    DataSet dsemployee = new DataSet();
                    dsemployee = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(employeeId));
                    // If GetEmployeeDetails returns no row, nothing is written either.
                    if (dsemployee.Tables.Count > 0)
                    {
                        if (dsemployee.Tables[0].Rows.Count > 0)
                        {
                            EmployeeLevel = Convert.ToString(dsemployee.Tables[0].Rows[0]["LevelId"]);
                            Response.Clear();
                            Response.Write(EmpName + "," + employeeId + ","+ EmployeeLevel);
                            Response.End();
                        }
                    }
                }
                else
                {
                    Response.Clear();
                    Response.Write("Invalid EmployeeCode");
                    Response.End();
                }
                ds.Dispose();
            }
        }
    }

    /// <summary>
    /// Writes the shift, overtime and compensation fields of the first row for the employee and
    /// date, or "Invalid Date," when there is no row.
    /// </summary>
    private void GetEmployeeShiftDateDetails(string ShiftDate, string EmpCode)
    {

        //Get employee name
        string IsClosed = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name is taken from Session_ActiveLanguage, and the text is read with
        // the thread's current culture.
        rm = new ResourceManager(IsClosed, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
       
        DataTable dt = new DataTable();
       
        dt = obj.SelectEmployeeShiftDateDetails(EmpCode,ShiftDate);

        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                EmpName = Convert.ToString(dt.Rows[0]["Employee Name"]);

                string gstrTimeDisplayFormat = string.Empty;
                string ITimeFormat = Convert.ToString(Session["ITimeFormat"]);
                // Any setting other than exactly "HH:mm" gives the 12-hour form, so 14:05 is shown
                // as "02:05 PM".
                if (ITimeFormat == "HH:mm")
                {
                    gstrTimeDisplayFormat = "HH:mm";
                }
                else
                {
                    gstrTimeDisplayFormat = "hh:mm tt";
                }

                InTime = Convert.ToString(dt.Rows[0]["InTime"]);
                // Empty and "00:00" values are passed through unchanged. Other values are parsed
                // by Convert.ToDateTime under the current culture and then reformatted.
                if (InTime != "" && InTime != null && InTime != "00:00")
                    InTime = Convert.ToDateTime(InTime).ToString(gstrTimeDisplayFormat);

                OutTime = Convert.ToString(dt.Rows[0]["OutTime"]);
                if (OutTime != "" && OutTime != null && OutTime != "00:00")
                    OutTime = Convert.ToDateTime(OutTime).ToString(gstrTimeDisplayFormat);                 

                OTType = Convert.ToString(dt.Rows[0]["WeekofftypeNormOt"]);

                // The day type picks the overtime column: "Week Day" uses NormOt, "Weekly Off"
                // uses OffOt, and anything else, even empty, uses HolOt.
                if (OTType == "Week Day")
                {
                    OTHrs = Convert.ToString(dt.Rows[0]["NormOt"]);
                }
                else if (OTType == "Weekly Off")
                {
                    OTHrs = Convert.ToString(dt.Rows[0]["OffOt"]);
                }
                else
                {
                    OTHrs = Convert.ToString(dt.Rows[0]["HolOt"]);
                }

                Process_Rec_ID = Convert.ToString(dt.Rows[0]["Process_Rec_ID"]);
                Employee_Id = Convert.ToString(dt.Rows[0]["Employee_Id"]);
                LevelName = Convert.ToString(dt.Rows[0]["LevelName"]);
                OverTimeStatus = Convert.ToString(dt.Rows[0]["OverTimeStatus"]);
                TopLevelID = Convert.ToString(dt.Rows[0]["TopLevelID"]);
                ExtraMinsHrs = Convert.ToString(dt.Rows[0]["ExtraMins"]);
                ComStatus = Convert.ToString(dt.Rows[0]["ComStatus"]);
                LeavePolicyStatus = Convert.ToString(dt.Rows[0]["LeavePolicyStatus"]);
              
                Response.Clear();
                // Fourteen values in fixed order, starting with OTType. The localized alert text
                // is the thirteenth and LeavePolicyStatus is last. Reordering shifts every later
                // position.
                Response.Write(OTType + "," + InTime + "," + OutTime + "," + OTHrs + "," + EmpName + "," + Process_Rec_ID + "," + Employee_Id + "," + LevelName + "," + OverTimeStatus + "," + TopLevelID + "," + ExtraMinsHrs + "," + ComStatus + "," + rm.GetString("Alert_Definedhalfdaycompoffhoursnotreached", ci) + "," + LeavePolicyStatus);
                Response.End();
            }
            else
            {              
                Response.Clear();
                // EmpName is still unset on this path, so the output is "Invalid Date," with
                // nothing after the comma.
                Response.Write("Invalid Date," + EmpName );
                Response.End();
            }

            dt.Dispose();
        }
    }
    
}
