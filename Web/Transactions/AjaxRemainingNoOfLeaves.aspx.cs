/*
 * Answers an asynchronous request for an employee's leave position by writing either a plain token
 * ("Fail", "BorrowExist", "BorrowNotExist") or a DataSet's XML, then ending the response. It reads
 * the employee, leave type, from and to dates, and an optional application year from the query
 * string. It converts the dates with the session's date format and asks the leave data layer for
 * the required period. A flag in that result decides whether the remaining-leave balance is
 * fetched. A zero balance leads to a borrow check instead of returning the balance.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Base;

public partial class Transactions_AjaxRemainingNoOfLeaves : BasePage
{
   
    /// <summary>
    /// Shared data-access object used for the period, balance and borrow queries below.
    /// </summary>
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    DataSet dsRemainingNoOfleaves = new DataSet();

    /// <summary>
    /// Remains 0 unless the query string supplies ApplicationYear, so a 0 year id reaches the
    /// balance query when it is absent.
    /// </summary>
    int intYearSettingsId;
    DataSet dsRequiredPeriod = new DataSet();
    cls_Common objclsCommon = new cls_Common();
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // An empty employee or leave type, or the dropdown placeholder "-Select-", short-circuits
        // to "Fail" before any parsing or database call.
        if(Request.QueryString["EmpId"].ToString() == "" || Request.QueryString["leaveTypeId"].ToString() == "" || Request.QueryString["leaveTypeId"].ToString() == "-Select-")
        {
            Response.Write("Fail");        
        }
        else
        {
            dsRemainingNoOfleaves = new DataSet();
            int intEmpId = Convert.ToInt32(Request.QueryString["EmpId"]);
            int intLeaveTypeID = Convert.ToInt32(Request.QueryString["leaveTypeId"]);
            string from = Request.QueryString["LeaveFromDate"].ToString();
            string to = Request.QueryString["LeaveToDate"].ToString();
            
            from = objclsCommon.DateConvertion(Session["MDateFormat"].ToString(), from);
            to = objclsCommon.DateConvertion(Session["MDateFormat"].ToString(), to); 
            
            
            try
            {
                // Dates are re-emitted as short date strings in the server culture before being
                // passed on.
                dsRequiredPeriod = objLeaveApplicationEventData.GetEmployeeRequiredPeriod(intEmpId, intLeaveTypeID, Convert.ToDateTime(from).ToShortDateString().ToString(), Convert.ToDateTime(to).ToShortDateString().ToString());
                if (dsRequiredPeriod.Tables.Count > 0)
                {
                    dsRequiredPeriod.Tables[0].TableName = "Details";
                    // Only "N" or "Y" in the first row of the second table selects the balance
                    // path. Any other value returns the required-period table itself.
                    if (dsRequiredPeriod.Tables[1].Rows[0]["RemainingNoOfLeaves"].ToString() == "N" || dsRequiredPeriod.Tables[1].Rows[0]["RemainingNoOfLeaves"].ToString() == "Y")
                    {
                        if (Request.QueryString["ApplicationYear"] != string.Empty && Request.QueryString["ApplicationYear"] != null)
                        {
                            intYearSettingsId = Convert.ToInt32(Request.QueryString["ApplicationYear"].ToString());
                        }
                        dsRemainingNoOfleaves = objLeaveApplicationEventData.GetRemainingNumberOfLeavesForLeaveApplication(intEmpId, intLeaveTypeID, intYearSettingsId);
                        if (dsRemainingNoOfleaves.Tables.Count > 0)
                        {
                            if (dsRemainingNoOfleaves.Tables[0].Rows.Count > 0)
                            {
                                dsRemainingNoOfleaves.Tables[0].TableName = "Details";
                                if (dsRemainingNoOfleaves.Tables["Details"].Rows.Count > 0)
                                {
                                    // Zero is detected by string comparison. A value such as "0"
                                    // or "0.000" would not match and would be returned as XML
                                    // instead of triggering the borrow check.
                                    if (dsRemainingNoOfleaves.Tables["Details"].Rows[0]["RemainingNoOfLeaves"].ToString() == "0.00" || dsRemainingNoOfleaves.Tables["Details"].Rows[0]["RemainingNoOfLeaves"].ToString() == "0.0")
                                    {
                                        DataSet dsBorrowExist = new DataSet();
                                        dsBorrowExist = objLeaveApplicationEventData.CheckBorrowExists(intEmpId, intLeaveTypeID);
                                        // Only the exact text "True" in the Borrow column counts
                                        // as borrowing being available. Anything else yields
                                        // "BorrowNotExist".
                                        if (dsBorrowExist.Tables[0].Rows[0]["Borrow"].ToString() == "True")
                                        {
                                            // Clear discards anything already buffered so the
                                            // client receives only the token.
                                            Response.Clear();
                                            Response.ContentType = "text/xml";
                                            Response.Write("BorrowExist");
                                            dsBorrowExist.Dispose();
                                        }
                                        else
                                        {
                                            Response.Clear();
                                            Response.ContentType = "text/xml";
                                            Response.Write("BorrowNotExist");
                                            dsBorrowExist.Dispose();
                                        }
                                        
                                    }
                                    else
                                    {
                                        Response.Clear();
                                        Response.ContentType = "text/xml";
                                        // A non-zero balance goes back as the whole DataSet
                                        // serialised to XML, with the balance under a Details
                                        // element.
                                        Response.Write(dsRemainingNoOfleaves.GetXml());
                                        dsRemainingNoOfleaves.Dispose();
                                    }
                                }
                            }
                        }
                        else
                        {
                            Response.Clear();
                            Response.ContentType = "text/xml";
                            Response.Write("Fail");
                        }
                    }
                    else
                    {
                        // When the flag is neither N nor Y, an empty Details table yields "Fail"
                        // instead of an empty XML document.
                        if(dsRequiredPeriod.Tables["Details"].Rows.Count > 0)
                        {
                            Response.Clear();
                            Response.ContentType = "text/xml";
                            Response.Write(dsRequiredPeriod.GetXml());
                            dsRequiredPeriod.Dispose();
                        }
                        else
                        {
                            Response.Clear();
                            Response.ContentType = "text/xml";
                            Response.Write("Fail");                          
                        }
                    }
                }
                else
                {
                    Response.Clear();
                    Response.ContentType = "text/xml";
                    Response.Write("Fail");                
                }
            }
            catch (Exception ex)
            {
                
                // The exception message becomes the response body without clearing earlier output
                // or setting a content type.
                Response.Write(ex.Message);
            }
        }
        Response.End();
    }
}
