/*
 * Answers an AJAX call with leave options, not with a rendered page. On the first load it reads
 * the employee id, the dates and a leaveSource selector from the query string. It fetches the
 * matching rows through LeaveApplicationEventData and writes them back as raw XML, or as the bare
 * text "Fail" or "CrossLeavePolicy". A successful result is also kept in
 * Session["sessionLeaveTypes"] for later requests. For the Leave source under package 169,
 * RemoveParticularLeaveType first drops leave types by marital status, and Response.End then stops
 * the page after this one reply.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Base;
using BusinessAccessLayer;
using System.Data;

public partial class Transactions_AjaxLeaveOptions : BasePage
{
    private DataSet dsLeaveTypes = new DataSet();
    private DataSet dsHolidays = new DataSet();
    private DataSet dsLeaveTypesLOPDays = new DataSet();
    private string LeaveFromDate = string.Empty;
    private string LeaveToDate = string.Empty;
    private LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    cls_Common objclsCommon = new cls_Common();
    /// <summary>
    /// Only used by the Restricted Holiday branch, which passes it to GetRestrictedHoliday.
    /// </summary>
    private int ApplicationYearsetting;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // Postbacks skip all of this and fall through to normal page processing.
        if (!IsPostBack)
        {
            // Cleared first so that a branch ending in "Fail" leaves no earlier result in the
            // session.
            Session["sessionLeaveTypes"] = null;
            string LeaveSource = Request.QueryString["leaveSource"];
            // Convert.ToInt32 returns 0 when the parameter is absent and throws when it is not
            // numeric.
            int EmpId = Convert.ToInt32(Request.QueryString["EmpId"]);
           
            ApplicationYearsetting = Convert.ToInt32(Request.QueryString["ApplicationYearsetting"]);
            DataSet dsEmployee = new DataSet();
            dsEmployee = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(EmpId));
            // Needs at least one employee row; the level id is only used later by the Restricted
            // Holiday lookup.
            Int32 LevelId = Convert.ToInt32(dsEmployee.Tables[0].Rows[0]["LevelId"]);

            if (LeaveSource == "Leave")
            {
                this.LeaveFromDate = Request.QueryString["LeaveFromDate"].ToString();
                this.LeaveToDate = Request.QueryString["LeaveToDate"].ToString();
                // Both dates are rewritten using the date format held in Session["MDateFormat"],
                // which must be set or ToString throws.
                this.LeaveFromDate = objclsCommon.DateConvertion(Session["MDateFormat"].ToString(), this.LeaveFromDate);
                this.LeaveToDate = objclsCommon.DateConvertion(Session["MDateFormat"].ToString(), this.LeaveToDate);

                dsLeaveTypes = objLeaveApplicationEventData.GetLeaveTypesOfEmployees(EmpId, this.LeaveFromDate, this.LeaveToDate);
                // Renaming the first table makes GetXml emit its rows as "Details" elements, the
                // shape the client reads; the LOP, holiday and encashment branches do the same.
                dsLeaveTypes.Tables[0].TableName = "Details";
                if (dsLeaveTypes.Tables["Details"].Rows.Count > 0)
                {  // Restricts invalid leave type selection (e.g. ML leave overlapping WL leave)
                    // A first cell of "0" is the lookup's signal that the dates break cross-leave
                    // rules, so only that marker text is returned.
                    if (dsLeaveTypes.Tables[0].Rows[0][0].ToString() == "0")
                    { 
                        Response.Clear();
                        Response.ContentType = "text/xml";
                        Response.Write("CrossLeavePolicy");
                    }
                    else
                    {
                        // Convert.ToString turns a missing session value into "", so the empty
                        // check keeps Convert.ToInt32 from seeing an empty string.
                        if (Convert.ToString(Session["packageID"]) != "" && Convert.ToInt32(Session["packageID"]) == 169)
                        {
                            DataSet objService = new DataSet();
                            EmployeeEventData objGeneral = new EmployeeEventData();
                            objService = objGeneral.Select_EmployeeDetailsbyId(EmpId);
                            if (objService.Tables.Count > 0 && objService.Tables[0].Rows.Count > 0 && objService.Tables[0].Rows[0]["Marital_status"] != System.DBNull.Value && Convert.ToString(objService.Tables[0].Rows[0]["Marital_status"]) != "")
                            {
                                // "Single" removes PL and ML, "Married" removes WL, and any other
                                // status leaves the list unchanged.
                                if (Convert.ToString(objService.Tables[0].Rows[0]["Marital_status"]) == "Single")
                                {
                                    RemoveParticularLeaveType(dsLeaveTypes, "PL", "ML");

                                }
                                else if (Convert.ToString(objService.Tables[0].Rows[0]["Marital_status"]) == "Married")
                                {
                                    RemoveParticularLeaveType(dsLeaveTypes, "WL");
                                }
                            }
                        }

                        Response.Clear();
                        Response.ContentType = "text/xml";
                        Response.Write(dsLeaveTypes.GetXml());
                        Session["sessionLeaveTypes"] = dsLeaveTypes;
                        dsLeaveTypes.Dispose();
                        
                    }
                }
                else
                {
                    Response.Clear();
                    Response.ContentType = "text/xml";
                    Response.Write("Fail");
                }
            }
          
            // This is a separate if, not an else-if, so after the Leave branch the rest of this
            // chain is still checked; none of its values match "Leave", so nothing more is
            // written.
            if (LeaveSource == "LOP")
            {
                this.LeaveFromDate = Request.QueryString["LeaveFromDate"].ToString();
                this.LeaveToDate = Request.QueryString["LeaveToDate"].ToString();
                this.LeaveFromDate = objclsCommon.DateConvertion(Session["MDateFormat"].ToString(), this.LeaveFromDate);
                this.LeaveToDate = objclsCommon.DateConvertion(Session["MDateFormat"].ToString(), this.LeaveToDate);

                // The converted dates are parsed with Convert.ToDateTime under the current culture
                // and sent on as short date strings.
                dsLeaveTypesLOPDays = objLeaveApplicationEventData.GetLOPLeaveTypeDetails(EmpId, Convert.ToDateTime(this.LeaveFromDate).ToShortDateString().ToString(), Convert.ToDateTime(this.LeaveToDate).ToShortDateString().ToString());
                dsLeaveTypesLOPDays.Tables[0].TableName = "Details";
                if (dsLeaveTypesLOPDays.Tables["Details"].Rows.Count > 0)
                {
                    Response.Clear();
                    Response.ContentType = "text/xml";
                    Response.Write(dsLeaveTypesLOPDays.GetXml());
                    Session["sessionLeaveTypes"] = dsLeaveTypesLOPDays;
                    dsLeaveTypesLOPDays.Dispose();
                    
                }
                else
                {
                    Response.Clear();
                    Response.ContentType = "text/xml";
                    Response.Write("Fail");
                }
            }
            else if (Request.QueryString["leaveSource"] == "Restricted Holiday")
            {
                // The status and year are fixed values here; the user group and parent level come
                // from the session.
                string holidayStatus = "Y";
                int yearName = -1;
                string usergroup = string.Empty;
                usergroup = Convert.ToString(Session["UserGroupName"]);
                dsHolidays = objLeaveApplicationEventData.GetRestrictedHoliday(holidayStatus, yearName, usergroup, LevelId, ApplicationYearsetting, Convert.ToInt32(Session["parentLevelId"]), EmpId);
                dsHolidays.Tables[0].TableName = "Details";
                if (dsHolidays.Tables["Details"].Rows.Count > 0)
                {
                    Response.Clear();
                    Response.ContentType = "text/xml";
                    Response.Write(dsHolidays.GetXml());
                    Session["sessionLeaveTypes"] = dsHolidays;
                    dsHolidays.Dispose();
                    
                }
                else
                {
                    Response.Clear();
                    Response.ContentType = "text/xml";
                    Response.Write("Fail");
                }
            }
           else if (Request.QueryString["leaveSource"] == "Encashment")
            {
                // Unlike the other lookups, this one takes the employee id as a string and no
                // dates.
                dsLeaveTypes = objLeaveApplicationEventData.SelectLeavetypeByEncashment((Convert.ToString(EmpId)));
                dsLeaveTypes.Tables[0].TableName = "Details";
                if (dsLeaveTypes.Tables["Details"].Rows.Count > 0)
                {
                    Response.Clear();
                    Response.ContentType = "text/xml";
                    Response.Write(dsLeaveTypes.GetXml());
                    Session["sessionLeaveTypes"] = dsLeaveTypes;
                    dsLeaveTypes.Dispose();
                    
                }
                else
                {
                    Response.Clear();
                    Response.ContentType = "text/xml";
                    Response.Write("Fail");
                }

            }

            // Ends the request right after the reply. If leaveSource matches no branch, the body
            // is empty.
            Response.End();
        }
    }

    /// <summary>
    /// Walks the first table from the last row to the first, so removing a row never shifts rows
    /// not yet checked. For example, with rows CL, PL, ML and types PL, ML, index 2 (ML) and index
    /// 1 (PL) are removed and CL stays.
    /// </summary>
    private static void RemoveParticularLeaveType(DataSet dsRemainingNoOfLeaves, params string[] leavetype)
    {
        // Restricts invalid leave type selection (e.g. ML leave overlapping WL leave)
        for (int i = dsRemainingNoOfLeaves.Tables[0].Rows.Count - 1; i >= 0; i--)
        {
            var row = dsRemainingNoOfLeaves.Tables[0].Rows[i];
            for (int j = 0; j < leavetype.Length; j++)
            {
                // An exact, case-sensitive match on the LeaveType column.
                if (Convert.ToString(row["LeaveType"]) == leavetype[j])
                {
                    row.Delete();
                    // Delete only marks an unchanged row; AcceptChanges takes it out of the
                    // collection, but it also commits any other pending edits in the whole data
                    // set.
                    dsRemainingNoOfLeaves.AcceptChanges();
                    // A row is deleted at most once, even if a type is listed twice.
                    break;
                }
            }
        }
       
    }
}
