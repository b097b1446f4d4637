/*
 * Answers a background request with a single word saying whether flexible-timing employee details
 * exist for an organisation level. Page_Load reads the ID query value, takes the LevelID of the
 * first parent-level row, and stores the ID in Session["parentLevelId"] if none is set. It then
 * asks getFlexibleData to write "True" or "False". A missing, empty or "Select" ID yields
 * "Select", and every path ends the response, so no page markup is sent.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Base;

public partial class Masters_EmployeeFlexibleTimings : BasePage
{
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)HttpContext.Current.Profile); }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)HttpContext.Current.ApplicationInstance); }
    }
    EmployeeEventData objEmployee = new EmployeeEventData();
    protected HtmlForm form1;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Only the first request produces output; postbacks do nothing here.
        if (!IsPostBack)
        {
            if (Request.QueryString["ID"] != null && Request.QueryString["ID"].ToString() != "Select" && Request.QueryString["ID"].ToString() != "")
            {
                // A non-numeric ID throws a FormatException here.
                int _OrgLevel = Convert.ToInt32(Request.QueryString["ID"].ToString());
                // Stays 0 when no parent-level row comes back, and that 0 is still passed to
                // getFlexibleData.
                int OrgLevelId = 0;
                org_levelsEventData to = new org_levelsEventData();
                to.GetOrgParentLevels_FromID(_OrgLevel);
                DataSet ds_OrgLevels = new DataSet();
                ds_OrgLevels = to.GetOrgParentLevels();
                if (ds_OrgLevels != null && ds_OrgLevels.Tables[0].Rows.Count > 0)
                {
                    OrgLevelId = Convert.ToInt32(ds_OrgLevels.Tables[0].Rows[0]["LevelID"].ToString());
                }
                // A missing session value converts to 0, so the first ID seen is kept and later
                // IDs don't replace it.
                if (Convert.ToInt32(Session["parentLevelId"])==0)
                {
                    Session["parentLevelId"] = _OrgLevel;
                }
                getFlexibleData(OrgLevelId);
            }
            else
            {
                Response.Clear();
                Response.ContentType = "text/xml";
                Response.Write("Select");
                Response.End();

            }
        }
        
    }
    public void getFlexibleData(int OrgLevelId)
    {
        int flag = 0;
        flag = objEmployee.SelectFlexibleEmployeeDetails(OrgLevelId);
        // Any positive count gives "True"; zero or a negative result gives "False".
        if (flag > 0)
        {
            Response.Clear();
            Response.ContentType = "text/xml";
            Response.Write("True");
            Response.End();
        }
        else
        {
            Response.Clear();
            Response.ContentType = "text/xml";
            Response.Write("False");
            Response.End();
        }
    }

}
