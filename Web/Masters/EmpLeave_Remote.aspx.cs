/*
 * Checks leave date ranges sent in the query string and answers with a short status token or an
 * HTML fragment, which the calling script reads as plain text. The Details parameter holds
 * segments split by '*', each in the form "from,to,policyId", and validationDate holds
 * "start*end". Page_Load validates every segment, then calls GetLeaveDetails and GenerateControls
 * for it. Those two methods share the days, rows and array fields and add rows to dt_policy, which
 * is stored in Session["Emp_Policy"]. When Qo=1, GenerateCurrentQuota reads that session table
 * back and adds the employee's taken leave to build a balance table.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using Base;
using BusinessAccessLayer;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Globalization;

public partial class Masters_EmpLeave_Remote : BasePage
{
    EmployeeEventData objEmployee = new EmployeeEventData();
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// LeaveType, MaxDays and LeaveType_Id are parallel arrays indexed by the row number of one
    /// policy. GetLeaveDetails overwrites them for each policy, and GenerateControls reads only the
    /// first rows entries.
    /// </summary>
    private string[] LeaveType = new string[50];
    private string[] MaxDays = new string[50];
    private int[] LeaveType_Id = new int[50];
    private string PolName = "";
    string gstrDateFormat = "";
    string strDOJDate = "";
    /// <summary>
    /// Numbers each policy written to dt_policy as LeavePolicyValue, starting at 1. It only
    /// advances when a policy returns rows.
    /// </summary>
    int nextId = 1;
    StringBuilder sb = new StringBuilder();
    StringBuilder sb_Emp = new StringBuilder();

    int rows;
    int PolicyId;
    /// <summary>
    /// Day span of the segment being processed. GetLeaveDetails reads it for prorating, so it must
    /// be set before that call.
    /// </summary>
    int days;
    int EmployeeID;

    ResourceManager rm;
    CultureInfo ci;

    DataTable dt_policy;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // The active language in session names the resource set for localized headings.
        // CurrentCulture selects the culture used for the lookups.
        var source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        //Code to identify the current user/employee
        try
        {
            // Without a numeric EmpAutoID in session, the request is redirected to the index page.
            EmployeeID = Convert.ToInt32(Session["EmpAutoID"].ToString());
        }
        catch (Exception ex)
        {
            Response.Redirect("../index.aspx");
            Response.Write(ex.ToString());
        }
        //Code to identify the current user/employee

        string Stack = "";
        string strValidation = "";
        // Details and validationDate are both required, and the request ends with an empty
        // response if either is missing. DOJDate is read in the same branch.
        if (Request.QueryString["Details"] != null && Request.QueryString["Details"] != ""
            && Request.QueryString["validationDate"] != null && Request.QueryString["validationDate"] != "")
        {
            Stack = Request.QueryString["Details"].ToString();
            strValidation = Request.QueryString["validationDate"].ToString();
            strDOJDate = Request.QueryString["DOJDate"].ToString();
        }
        else
        {
            Response.Clear();
            Response.End();
        }

        // The literal "undefined" from the caller gets EmptyFail, and the MappedPolicy sentinel is
        // echoed back unchanged. Response.End stops the page at either point.
        if (Convert.ToString(Stack) == "undefined")
        {
            Response.Clear();
            Response.Write("EmptyFail");
            Response.End();
        }
        else if (Convert.ToString(Stack) == "MappedPolicy@~%")
        {
            Response.Clear();
            Response.Write("MappedPolicy@~%");
            Response.End();
        }

        // The table is created fresh on each request, so Session["Emp_Policy"] only ever holds the
        // policies from this request's segments.
        dt_policy = null;
        dt_policy = new DataTable();
        this.Datatable_creation();

        //Checking date Convertion
        char[] splitchar = { '*' };
        char[] splitchar_bundle = { ',' };

        string[] fromdate_todate_bundle = Stack.Split(splitchar);
        string[] multi_bundle_fromdt = new string[10];
        string[] multi_bundle_todt = new string[10];

        // First pass keeps the raw from and to strings of each segment for the overlap check
        // further down. Any segment with an empty date ends the request with EmptyFail.
        for (int f = 0; f < fromdate_todate_bundle.Length; f++)
        {
            string[] Outerbundle = fromdate_todate_bundle[f].Split(splitchar_bundle);

            if (Outerbundle[0] != "" && Outerbundle[1] != "")
            {
                multi_bundle_fromdt[f] = Outerbundle[0];
                multi_bundle_todt[f] = Outerbundle[1];
            }
            else
            {
                Response.Clear();
                Response.Write("EmptyFail");
                Response.End();
            }
        }

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        if (strDOJDate != "")
            strDOJDate = objCommon.DateConvertion(gstrDateFormat, strDOJDate);

        // With no joining date given, DateTime.MinValue makes the joining-date test below never
        // fire.
        DateTime DOJ = strDOJDate != "" ? DateTime.Parse(strDOJDate) : DateTime.MinValue;

        for (int i = 0; i < fromdate_todate_bundle.Length; i++)
        {
            string[] Outerbundle = fromdate_todate_bundle[i].Split(splitchar_bundle);
            PolicyId = Convert.ToInt32(Outerbundle[2]);

            if (Outerbundle[0] != "" && Outerbundle[1] != "")
            {
                string fromdate = Outerbundle[0];
                string todate = Outerbundle[1];

                fromdate = objCommon.DateConvertion(gstrDateFormat, Outerbundle[0]);
                todate = objCommon.DateConvertion(gstrDateFormat, Outerbundle[1]);

                DateTime FromdateAfterConvertion = Convert.ToDateTime(fromdate);
                DateTime TodateAfterConvertion = Convert.ToDateTime(todate);

                // The span is the plain difference, not inclusive. For example, 1 Jan to 31 Mar in
                // a non-leap year gives 89.
                days = this.DateDiff(FromdateAfterConvertion, TodateAfterConvertion);

                // validationDate is the allowed window. Every segment is measured against its
                // start and end.
                string[] Validation_bundle = strValidation.Split("*".ToCharArray());
                string fromDatee = Validation_bundle[0];
                string toDatee = Validation_bundle[1];

                DateTime FromdateForValidation = Convert.ToDateTime(fromDatee);
                DateTime TodateForValidation = Convert.ToDateTime(toDatee);

                TimeSpan count;
                TimeSpan count4;
                count = FromdateAfterConvertion.Subtract(FromdateForValidation);
                count4 = TodateForValidation.Subtract(FromdateAfterConvertion);

                int intFromFlag1 = count.Days;
                int intToFlag1 = count4.Days;

                // blnFromFlag1 becomes false when the segment starts before the window or after
                // its end. blnFromFlag2 becomes false when the segment ends outside the window or
                // ends before it starts. For example, with a window of 1 Apr to 31 Mar and a
                // segment of 10 Mar to 5 Mar, count7 is -5, so the answer is Fail.
                bool blnFromFlag1 = true;
                bool blnFromFlag2 = true;

                if (intFromFlag1 < 0)
                    blnFromFlag1 = false;

                if (intToFlag1 < 0)
                    blnFromFlag1 = false;

                TimeSpan count5 = TodateAfterConvertion.Subtract(FromdateForValidation);
                int intFromFlag2 = count5.Days;

                TimeSpan count6 = TodateForValidation.Subtract(TodateAfterConvertion);
                int intToFlag2 = count6.Days;

                if (intFromFlag2 < 0)
                    blnFromFlag2 = false;

                if (intToFlag2 < 0)
                    blnFromFlag2 = false;

                TimeSpan count7 = TodateAfterConvertion.Subtract(FromdateAfterConvertion);
                int intFromFlag3 = count7.Days;
                if (intFromFlag3 < 0)
                    blnFromFlag2 = false;

                // A leave start before the joining date is answered with DOJFail. This test runs
                // before the window test, so DOJFail wins when both would fail.
                if (strDOJDate != "" && DOJ > FromdateAfterConvertion)
                {
                    Response.Clear();
                    Response.Write("DOJFail");
                    Response.End();
                }

                if (blnFromFlag1 == false || blnFromFlag2 == false)
                {
                    Response.Clear();
                    Response.Write("Fail");
                    Response.End();
                }

                // GetLeaveDetails fills the shared arrays and rows using days. GenerateControls
                // must run after it to render this segment's policy block into sb_Emp.
                GetLeaveDetails(PolicyId);
                this.GenerateControls();
            }
            else
            {
                Response.Clear();
                Response.Write("Failure");
                Response.End();
            }
        }

        // Each segment must lie strictly after the one before it. Both of its dates must be later
        // than both earlier dates, so 1–10 Jun followed by 10–15 Jun gives Interven because 10 Jun
        // is not after 10 Jun.
        for (int j = 0; j < fromdate_todate_bundle.Length; j++)
        {
            if (j > 0)
            {
                string formdt = multi_bundle_fromdt[j - 1];
                string todt = multi_bundle_todt[j - 1];
                string formdt1 = multi_bundle_fromdt[j];
                string todt1 = multi_bundle_todt[j];

                DateTime aDOB = DateTime.Parse(objCommon.DateConvertion(gstrDateFormat, formdt));
                DateTime bDOB = DateTime.Parse(objCommon.DateConvertion(gstrDateFormat, todt));
                DateTime cDOB = DateTime.Parse(objCommon.DateConvertion(gstrDateFormat, formdt1));
                DateTime dDOB = DateTime.Parse(objCommon.DateConvertion(gstrDateFormat, todt1));

                if (cDOB > aDOB && cDOB > bDOB && dDOB > aDOB && dDOB > bDOB)
                {

                }
                else
                {
                    Response.Clear();
                    Response.Write("Interven");
                    Response.End();
                }
            }
        }

        // Qo=1 returns the quota table instead of the policy blocks. Without it, the accumulated
        // sb_Emp HTML is the response.
        if (Request.QueryString["Qo"] != null && Convert.ToString(Request.QueryString["Qo"]) == "1")
        {
            GenerateCurrentQuota();
            Response.Clear();
            Response.Write(sb);
            Response.End();
        }

        Response.Clear();
        Response.Write(sb_Emp);
        Response.End();

    }

    /// <summary>
    /// Builds one row per distinct leave type found in Session["Emp_Policy"]. Each row shows the
    /// summed policy allowance minus the leave already taken by the employee in
    /// Session["ModifiyEmployeeID"].
    /// </summary>
    private void GenerateCurrentQuota()
    {
        sb.Append("<table class='table das-table1 TableWidth1'>");
        sb.Append("<tr>");
        sb.Append("<th class='empheader pull-left-button' colspan=2>");
        sb.Append("<b>" + rm.GetString("btn_Leave_Quota", ci) + "</b>");
        sb.Append("</th></tr>");

        DataTable dt_Policy = new DataTable();
        dt_Policy = (System.Data.DataTable)Session["Emp_Policy"];
        DataTable dt_temp = new DataTable();
        DataView dv = dt_Policy.DefaultView;
        // ToTable with distinct set to true yields each LeaveTypeId once, even when several
        // policies share it.
        dt_temp = dv.ToTable(true, new[] { "LeaveTypeId" });
        DataTable dt_temp1 = new DataTable();
        for (int i = 0; i < dt_temp.Rows.Count; i++)
        {
            int LeaveType_ID = Convert.ToInt16(dt_temp.Rows[i][0]);

            // The filter is set on the session table's own DefaultView, so it stays in place on
            // that table after this method returns.
            dt_Policy.DefaultView.RowFilter = " LeaveTypeId=" + dt_temp.Rows[i][0];
            dt_temp1 = dt_Policy.DefaultView.ToTable();

            Double PolicyLeaveQuota = 0;
            // Adds MaxDays across every policy row of this leave type. For example, policies
            // giving 6 and 12 days produce a quota of 18.
            PolicyLeaveQuota = Convert.ToDouble(dt_temp1.Compute("Sum(MaxDays)", "1=1"));

            DataSet ds = new DataSet();
            ds = objEmployee.GetCurrentLeaveQuota(Convert.ToInt32(Session["ModifiyEmployeeID"]), LeaveType_ID);

            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        if (ds.Tables[0].Rows[0]["LeaveType"] != DBNull.Value)
                        {
                            sb.Append("<tr><td>" + ds.Tables[0].Rows[0]["LeaveType"].ToString() + "</td>");

                            if (ds.Tables[0].Rows[0]["Leave_Taken"] != DBNull.Value)
                            {
                                Double BalanceQuota = 0;
                                // With 18 allowed and 4 taken, the row shows 14. When Leave_Taken
                                // is null, the full 18 is shown.
                                BalanceQuota = PolicyLeaveQuota - Convert.ToDouble(ds.Tables[0].Rows[0]["Leave_Taken"]);
                                sb.Append("<td>" + Convert.ToString(BalanceQuota) + "</td></tr>");
                            }
                            else
                            {
                                sb.Append("<td>" + PolicyLeaveQuota + "</td></tr>");
                            }

                        }

                    }
                }
            }

        }
        sb.Append("</table>");



    }

    /// <summary>
    /// Loads the rows of the policy held in the PolicyId field. For each leave type, it records the
    /// name, the id and the allowed days, then appends one dt_policy row.
    /// </summary>
    private void GetLeaveDetails(int policyID)
    {
        DataSet ds = new DataSet();
        ds = objEmployee.select_EmpLeavePolicyDetails(PolicyId);
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                PolName = ds.Tables[0].Rows[0]["PolicyName"].ToString();
                rows = ds.Tables[0].Rows.Count;
                for (int m = 0; m < rows; m++)
                {
                    LeaveType[m] = ds.Tables[0].Rows[m]["LeaveType"].ToString();
                    LeaveType_Id[m] = Convert.ToInt32(ds.Tables[0].Rows[m]["LeaveType_Id"].ToString());

                    int MaxDaysApp = Convert.ToInt32(ds.Tables[0].Rows[m]["MaxDays_applicable"]);
                    decimal Temp_MaxDaysPerYr = 0;
                    // Prorated types scale the yearly maximum by the segment span. For example, 24
                    // days a year over 91 days gives 24/365*91 ≈ 5.98, which Math.Round (to even
                    // on .5) turns into 6. Other types get the full maximum.
                    if (Convert.ToString(ds.Tables[0].Rows[m]["IsProrataRequired"]) == "True")
                    {

                        Temp_MaxDaysPerYr = (decimal)MaxDaysApp / 365;
                        MaxDays[m] = (Convert.ToString(Math.Round(((decimal)days * Temp_MaxDaysPerYr), 0)));

                    }
                    else
                    {

                        Temp_MaxDaysPerYr = (decimal)MaxDaysApp;
                        MaxDays[m] = (Convert.ToString(Math.Round(((decimal)1 * Temp_MaxDaysPerYr), 0)));
                    }


                    DataRow dr = dt_policy.NewRow();
                    dr["PolicyId"] = PolicyId;
                    dr["LeaveTypeId"] = LeaveType_Id[m];
                    dr["MaxDays"] = MaxDays[m];
                    dr["EmployeeID"] = EmployeeID;
                    dr["LeavePolicyValue"] = nextId;
                    // A non-positive monthly maximum is stored as 0.
                    if (Convert.ToDecimal(ds.Tables[0].Rows[m]["MaxDays_Month"]) > 0)
                    {
                        dr["MaxDays_month"] = Convert.ToDecimal(ds.Tables[0].Rows[m]["MaxDays_Month"]);
                    }
                    else
                    {
                        dr["MaxDays_month"] = 0;
                    }
                    dt_policy.Rows.Add(dr);
                }
                nextId++;
                // The whole table is saved after each policy, so the session always holds every
                // row added so far.
                Session["Emp_Policy"] = dt_policy;

            }
            ds.Dispose();

        }


    }
    #region GenerateControls
    /// <summary>
    /// Appends one table per policy. The header cell spans rows columns, and below it each leave
    /// type gets a cell with its name and allowed days.
    /// </summary>
    private void GenerateControls()
    {
        #region PageControls

        sb_Emp.Append("<table id=\"tbl_emp\" class='table das-table1 TableWidth1' >");
        sb_Emp.Append("<tr>");
        sb_Emp.Append("<th class='empheader pull-left-button' colspan=" + rows + ">");
        sb_Emp.Append("<label>" + rm.GetString("LeavePermissionPolicy_PolicyName", ci) + "</label> : <b>" + System.Web.HttpUtility.HtmlEncode(PolName) + "</b>");
        sb_Emp.Append("</th>");
        sb_Emp.Append("</tr>");
        sb_Emp.Append("<tr>");

        for (int i = 0; i < rows; i++)
        {
            sb_Emp.Append("<td>");
            sb_Emp.Append("<b>" + LeaveType[i] + "</b><br><br>");
            sb_Emp.Append(MaxDays[i]);
            sb_Emp.Append("</td>");
        }
        #endregion PageControls

        sb_Emp.Append("</tr>");
        sb_Emp.Append("</table><br/>");
    }
    #endregion GenerateControls

    #region DateDiff
    /// <summary>
    /// Subtracts ticks, and Convert.ToInt32 rounds TotalDays to the nearest whole number. A 36-hour
    /// gap gives 2 (1.5 rounds to even), and an end before the start gives a negative count.
    /// </summary>
    private int DateDiff(DateTime startDate, DateTime endDate)
    {

        var duration = new TimeSpan(endDate.Ticks - startDate.Ticks);
        int days = Convert.ToInt32(duration.TotalDays);

        return days;
    }
    #endregion DateDiff

    /// <summary>
    /// Column names here must match those written in GetLeaveDetails and those read by
    /// GenerateCurrentQuota: LeaveTypeId and MaxDays.
    /// </summary>
    private void Datatable_creation()
    {
        dt_policy.Columns.Add("PolicyId", typeof(int));
        dt_policy.Columns.Add("LeaveTypeId", typeof(int));
        dt_policy.Columns.Add("MaxDays", typeof(decimal));
        dt_policy.Columns.Add("EmployeeID", typeof(int));
        dt_policy.Columns.Add("LeavePolicyValue", typeof(int));
        dt_policy.Columns.Add("MaxDays_month", typeof(decimal));
    }

}
