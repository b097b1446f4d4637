/*
 * Answers an AJAX request with an employee's remaining borrow-leave details for one leave type, as
 * XML, or with the plain text "Fail". EmpId and leaveTypeId come from the query string. Empty
 * values or a "-Select-" leave type fail before any data call. Otherwise the data layer's first
 * result table is serialized and written out. Every branch ends at Response.End, so the caller
 * only ever gets the written text.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessAccessLayer;
using DevExpress.Web.Data;

public class Transactions_AjaxRemainingNoOfBorrowLeaves : Base.BasePage
{
    protected HtmlForm form1;

    #region BLL SATRT
    /// <summary>
    /// Created per page instance and used once per request to fetch the leave data.
    /// </summary>
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    #endregion BLL END

    protected override void Page_Load(object sender, EventArgs e)
    {
        //Setting properties to base attributes
        base.Page_Load(sender, e);


        //Check for the querystring and bring the details and save it in dataset

        if ((Request.QueryString["EmpId"].ToString() == "") || (Request.QueryString["leaveTypeId"].ToString() == ""))
        {
            Response.Write("Fail");
        }
        else
        {
            // A "-Select-" leave type is treated the same as an empty one.
            if (Request.QueryString["leaveTypeId"].ToString() == "-Select-")
            {
                Response.Write("Fail");
            }
            else
            {

                //Get Employee Id from the querystring
                int empid = Convert.ToInt32(Request.QueryString["EmpId"]);

                //Get LeaveTypeId from the querystring
                int leaveTypeId = Convert.ToInt32(Request.QueryString["leaveTypeId"]);

                // This empty DataSet is replaced by the one the data call returns.
                DataSet ds = new DataSet();

                //Get the borrow leave info of employee
                ds = objLeaveApplicationEventData.GetRemainingNumberOfBorrowLeaves(empid, leaveTypeId);


                //Set Table name
                ds.Tables[0].TableName = "Details";

                //Check whether any details are there
                if (ds.Tables["Details"].Rows.Count > 0)
                {

                    //Clear all the data being written in previous process
                    Response.Clear();

                    //Set the ContentType of XML format
                    Response.ContentType = "text/xml";

                    //Write the XML data
                    Response.Write(ds.GetXml());

                    ds.Dispose();
                }
                else
                {
                    //Clear all the data being written in previous process
                    Response.Clear();

                    //Set the ContentType of XML format
                    Response.ContentType = "text/xml";

                    // Both outcomes are sent as text/xml, so the caller tells them apart by the
                    // "Fail" body.
                    Response.Write("Fail");
                }
            }
        }

        // Ends the request here, so no page markup follows the written result.
        Response.End();
    }
    protected new System.Web.Profile.DefaultProfile Profile { get { return ((System.Web.Profile.DefaultProfile)(base.Profile)); } }
    protected new ASP.global_asax ApplicationInstance { get { return ((ASP.global_asax)(base.ApplicationInstance)); } }
}
