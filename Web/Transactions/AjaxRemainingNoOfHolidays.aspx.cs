/*
 * Answers an asynchronous request for the restricted holidays an employee still has for one leave
 * type and year. The reply is plain text "remaining,from,to", or "Fail", or the holiday settings
 * as XML, or an exception message. Page_Load reads EmpId, leaveTypeId and ApplicationYear from the
 * query string. It gets the yearly maximum from GetMaximumNoOfHolidays, adds up HolidaysTaken from
 * GetNumberOfHolidaysTaken and subtracts the sum from the maximum. It then ends the response so
 * that no page markup follows the reply.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.SessionState;
    
    
    public class Transactions_AjaxRemainingNoOfHolidays : Base.BasePage, System.Web.SessionState.IRequiresSessionState {
        
        private System.Data.DataSet dsRemainingNoOfHolidays = new System.Data.DataSet();

        private LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();

        private System.Data.DataSet dsMaximumHolidays = new System.Data.DataSet();

        /// <summary>
        /// Set from the last row of the holidays-taken table whose holiday_Id equals leaveTypeId,
        /// and null if no row matches.
        /// </summary>
        private string FromDate;

        private string ToDate;

        /// <summary>
        /// Stays 0 when ApplicationYear is missing or empty, and that 0 is then passed to both data
        /// calls.
        /// </summary>
        private int intYearSettingsId;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected override void Page_Load(object sender, System.EventArgs e) {
            base.Page_Load(sender, e);
            // Only the first request does the work; a postback skips it and renders the page
            // normally.
            if ((this.IsPostBack == false)) {
                // An empty EmpId or leaveTypeId gives the reply "Fail" without calling the data
                // layer.
                if (((this.Request.QueryString["EmpId"].ToString() == "") 
                            || (this.Request.QueryString["leaveTypeId"].ToString() == ""))) {
                    this.Response.Write("Fail");
                }
                else {
                    int empId = System.Convert.ToInt32(this.Request.QueryString["EmpId"]);
                    int leaveTypeId = System.Convert.ToInt32(this.Request.QueryString["leaveTypeId"]);
                    if (((this.Request.QueryString["ApplicationYear"] != string.Empty) 
                                && (this.Request.QueryString["ApplicationYear"] != null))) {
                        this.intYearSettingsId = System.Convert.ToInt32(this.Request.QueryString["ApplicationYear"].ToString());
                    }
                    try {
                        this.dsMaximumHolidays = this.objLeaveApplicationEventData.GetMaximumNoOfHolidays(this.intYearSettingsId);
                        // Renaming the first table lets the XML branch below look it up as
                        // "Details", and gives GetXml that element name for each row.
                        this.dsMaximumHolidays.Tables[0].TableName = "Details";
                        if (((this.dsMaximumHolidays.Tables[0].Rows.Count > 0) 
                                    && (this.dsMaximumHolidays.Tables[0].Rows[0]["RetrictedHolidays"] != System.DBNull.Value))) {
                            decimal remainingNoOfHolidays;
                            decimal remainingNoOfHolidaysTaken = new decimal(0);
                            this.dsRemainingNoOfHolidays = this.objLeaveApplicationEventData.GetNumberOfHolidaysTaken(empId, leaveTypeId, this.intYearSettingsId);
                            if ((this.dsRemainingNoOfHolidays.Tables[0].Rows.Count > 0)) {
                                foreach (System.Data.DataRow row in this.dsRemainingNoOfHolidays.Tables[0].Rows) {
                                    remainingNoOfHolidaysTaken = (remainingNoOfHolidaysTaken + System.Convert.ToDecimal(row["HolidaysTaken"]));
                                    if ((System.Convert.ToInt32(row["holiday_Id"]) == leaveTypeId)) {
                                        this.FromDate = row["Holiday_FromDate"].ToString();
                                        this.ToDate = row["Holiday_ToDate"].ToString();
                                    }
                                }
                                // Example: RetrictedHolidays 5 and two rows with HolidaysTaken 1
                                // and 2 give 5 - 3 = 2. The reply then starts with "2," followed
                                // by both dates in the session's MDateFormat. A negative result is
                                // written as it is.
                                remainingNoOfHolidays = (System.Convert.ToInt32(this.dsMaximumHolidays.Tables[0].Rows[0]["RetrictedHolidays"]) - remainingNoOfHolidaysTaken);
                                this.Response.Clear();
                                this.Response.ContentType = "text/xml";
                                // If no row matched leaveTypeId, FromDate is still null, so
                                // DateTime.Parse throws and the catch writes the exception message
                                // instead.
                                this.Response.Write((System.Convert.ToString(remainingNoOfHolidays) 
                                                + (","
                                                + (System.DateTime.Parse(this.FromDate).ToString(this.Session["MDateFormat"].ToString()) + ("," + System.DateTime.Parse(this.ToDate).ToString(this.Session["MDateFormat"].ToString()))))));
                            }
                            else {
                                this.Response.Clear();
                                this.Response.ContentType = "text/xml";
                                this.Response.Write("Fail");
                            }
                        }
                        else if ((this.dsMaximumHolidays.Tables["Details"].Rows.Count > 0)) {
                            this.Response.Clear();
                            this.Response.ContentType = "text/xml";
                            this.Response.Write(this.dsMaximumHolidays.GetXml());
                            this.dsMaximumHolidays.Dispose();
                        }
                        else {
                            this.Response.Clear();
                            this.Response.ContentType = "text/xml";
                            this.Response.Write("Fail");
                        }
                    }
                    catch (System.Exception ex) {
                        // A failure in the data calls, conversions or date parsing becomes the
                        // reply text, written without first clearing the response.
                        this.Response.Write(ex.Message);
                    }
                }
                // Ends the response after every reply, including "Fail", so that no page markup is
                // added after it.
                this.Response.End();
            }
        }
        
        /// <summary>
        /// Typed access to the profile of the current request.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
}
