/*
 * Answers an AJAX request with the employees the user can file leave for, as XML. On the first
 * request it picks a level from session, resolves level nodes, loads the employee data set and the
 * successive-days count, and writes the rows as XML. A zero level writes Fail instead.
 */
using System;
using System.Data;

public partial class Transactions_AjaxEmployeeForLeaveApplication : Base.BasePage
{
    #region Variable Declaration
    DataSet dsEmployees = new DataSet();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    int DaysForSuccessive = 0;
    #endregion 

    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!IsPostBack)
        {
            try
            {
                int iGradeLeval = 0;

                // ParentLevelID wins when set and is copied to LeaveParentLevelID, so a later call
                // without it reuses the last level; with neither set the level is 0.
                if (Session["ParentLevelID"] == null)
                    iGradeLeval = Convert.ToInt32(Session["LeaveParentLevelID"]);
                else
                {
                    iGradeLeval = Convert.ToInt32(Session["ParentLevelID"]);
                    Session["LeaveParentLevelID"] = Convert.ToInt32(Session["ParentLevelID"]);
                }

                if (iGradeLeval != 0)
                {
                    Rpt_Common objCommon = new Rpt_Common();
                    string levelNode = "";

                    if (iGradeLeval != 0)
                        levelNode = objCommon.getNodes(iGradeLeval, Convert.ToString(Session["LevelRights"]));

                    dsEmployees = objLeaveApplicationEventData.GetEmployeeForLeaveApplication(Convert.ToInt32(Session["EmpAutoId"]), levelNode, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), iGradeLeval);
                    DaysForSuccessive = objLeaveApplicationEventData.GetSuccessiveDaysCount(iGradeLeval);
                    
                    // The successive-days count reaches session only when a table comes back, and
                    // XML is written only when that table has rows.
                    if (dsEmployees.Tables.Count > 0)
                    {
                        Session["DaysForSuccessive"] = DaysForSuccessive;
                        // Naming the first table Details makes GetXml wrap each row in a Details
                        // element.
                        dsEmployees.Tables[0].TableName = "Details";
                        if (dsEmployees.Tables["Details"].Rows.Count > 0)
                        {
                            Response.Clear();
                            Response.ContentType = "text/xml";
                            Response.Write(dsEmployees.GetXml());
                            dsEmployees.Dispose();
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
                Response.Write(ex.Message);
            }
            // Ends the response so no page markup follows the XML, the Fail text or an error
            // message.
            Response.End();
        }
    }
}
