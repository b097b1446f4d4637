/*
 * Serves leave-policy rows as XML for client-side requests. On first load it reads four filter
 * values from the query string and asks LeaveEventData for matching policies. It renames the first
 * table to "Details" and writes the DataSet's XML as text/xml. On an exception, the exception's
 * message is written instead, and Response.End stops the page so no markup follows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

    public partial class Masters_AjaxLeavePolicy : Base.BasePage
    {
        DataSet dsleavePolicy = new DataSet();
        LeaveEventData objLeaveEventData = new LeaveEventData();

        int EmployeeCategory ;
        int EmployeeType ;
        String Gender ;
        int Religion ;
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }


        protected override void Page_Load(object sender, System.EventArgs e)
        {
            base.Page_Load(sender, e);

            if (!Page.IsPostBack)
            {
                try
                {
                    // Convert.ToInt32 turns a missing key (null) into 0. Non-numeric text throws,
                    // and the catch below writes its message as the response.
                    EmployeeCategory = Convert.ToInt32(Request.QueryString["EmployeeCategory"]);
                    EmployeeType = Convert.ToInt32(Request.QueryString["EmployeeType"]);
                    Gender = Convert.ToString(Request.QueryString["Gender"]);
                    Religion = Convert.ToInt32(Request.QueryString["Religion"]);

                    dsleavePolicy = objLeaveEventData.SelectLeavePolicyDetailsBasedOnFilter(EmployeeCategory, EmployeeType, Gender, Religion);
                    // The table name becomes the element name for each row in the GetXml output,
                    // so clients read "Details" elements.
                    dsleavePolicy.Tables[0].TableName = "Details";
                //Send the policy details as XML when any rows are found
                if (dsleavePolicy.Tables["Details"].Rows.Count > 0)
                {
                    Response.Clear();
                    Response.ContentType = "text/xml";
                    Response.Write(dsleavePolicy.GetXml());
                    dsleavePolicy.Dispose();
                }
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                }
                // Ends the response whatever happened above. When no rows match, the body is
                // empty.
                Response.End();
            }
        }

    }
