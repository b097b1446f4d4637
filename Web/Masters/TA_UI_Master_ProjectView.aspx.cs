/*
 * Shows a single project read-only, with all setup done only on the first request so that
 * postbacks keep the values held in view state. That first load sets the localized captions, picks
 * LTR or RTL stylesheets from the session language and checks view rights, redirecting if they are
 * missing. It then loads the project named by the Project_Id query value together with the session
 * employee id. The first result table fills the detail labels and the second table fills the task
 * grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;
using DevExpress.Web;
using System.Threading;
using System.Globalization;
using System.Reflection;

public partial class Masters_TA_UI_Master_ProjectView : Base.BasePage
{
    #region "Declaration "
    ProjectEventData objProjectEventData = new ProjectEventData();
    cls_Common objCommon = new cls_Common();
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Stays "0" unless the query string has a non-empty Project_Id, and with "0" no details are
    /// loaded.
    /// </summary>
    private string Project_Id = "0";
    string gstrUserGroupName = string.Empty;
    #endregion "Declaration "
    ResourceManager rm;
    CultureInfo ci;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        if (Session["UserGroupName"] != null)
        {
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        }                
        // Labels and the grid keep their values through view state, so none of this is repeated on
        // postback.
        if (!IsPostBack)
        {
            LoadStrings(ci);
            loadcss();
            // Rights are checked before loading, so a user without view rights is redirected
            // before any project query runs.
            UserRights();
            // For example, ?Project_Id=15 loads project 15, while a non-numeric value makes
            // Convert.ToInt32 in LoadProjectDetails throw.
            if (Request.QueryString["Project_Id"] != null && Convert.ToString(Request.QueryString["Project_Id"]) != "")
            {
                Project_Id = Convert.ToString(Request.QueryString["Project_Id"]);
                LoadProjectDetails(Project_Id);
            }
        }
    }
    #region "User Defined"
    public void LoadProjectDetails(string ProjectId)
    {
        DataSet ds = new DataSet();
        // Both ids are converted here. A null result or an empty table set leaves every label
        // blank.
        ds = objProjectEventData.ViewProjectbyProjectId(Convert.ToInt32(ProjectId), Convert.ToInt32(Session["EmpAutoID"]));
        if (ds != null)
        {
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Values are shown with plain ToString, so dates appear in the default format
                    // of the current culture.
                    lbl_ProjectCode1.Text = ds.Tables[0].Rows[0]["Project_Code"].ToString();
                    lbl_ProjectName1.Text = ds.Tables[0].Rows[0]["Project_Name"].ToString();
                    lbl_ClientName1.Text = ds.Tables[0].Rows[0]["Client_Name"].ToString();
                    lbl_ProjectDescription1.Text = ds.Tables[0].Rows[0]["Project_Description"].ToString();
                    lbl_Status1.Text = ds.Tables[0].Rows[0]["Project_Status"].ToString();
                    lbl_ProjectStartdate1.Text = ds.Tables[0].Rows[0]["Project_StartTime"].ToString();
                    lbl_ProjectEndDate1.Text = ds.Tables[0].Rows[0]["Project_EndTime"].ToString();
                    
                    lblMandays.Text = ds.Tables[0].Rows[0]["Mandays"].ToString();
                    lblManHours.Text = ds.Tables[0].Rows[0]["ManHours"].ToString();
                    lblLevel.Text = ds.Tables[0].Rows[0]["LevelName"].ToString();


                }
                // The task grid is bound only when the second table has rows; otherwise it stays
                // unbound.
                if (ds.Tables[1].Rows.Count > 0)
	            {
                    gvTask.DataSource = ds.Tables[1];
                    gvTask.DataBind();
	            }
                
            }

        }
    }

    private void LoadStrings(CultureInfo ci)
    {
        lbl_ProjectIdCode.Text = rm.GetString("Project_ProjectCode", ci);
        lbl_ProjectName.Text = rm.GetString("Project_Name", ci);
        lbl_ClientName.Text = rm.GetString("Project_ClientName", ci);
        lbl_ProjectDescription.Text = rm.GetString("Project_Description", ci);
        lbl_Status.Text = rm.GetString("Project_Status", ci);
        lbl_ProjectStartdate.Text = rm.GetString("Project_Startdate", ci);
        lbl_ProjectEndDate.Text = rm.GetString("Project_Enddate", ci);

    }
    #region User rights

    private void UserRights()
        {
            ds_Checkuser = objCheckUser.checkRights(283, Convert.ToInt32(Session["userGroup_Id"]), "");
            if (ds_Checkuser.Tables[0].Rows.Count > 0)
            {
                // Without a valid view flag equal to 1, the user goes back to the project list;
                // with no rights row at all, the user goes to the landing page.
                if (!(ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1))
                {
                    Response.Redirect("TA_UI_Master_ProjectList.aspx");
                }
            }
            else
            {
                Response.Redirect("MasterLandingPage.aspx");
            }
        }

        #endregion

    #endregion "User Defined"
        #region "Control events"

        /// <summary>
        /// Sets the page's dir attribute from the "Direction" resource. It switches to the -rtl
        /// stylesheet variants when the session language equals "Resources.Resource_AR", and
        /// fonts.css is the same in both cases.
        /// </summary>
        private void loadcss()
        {
            string source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            // This local ci hides the field of the same name but holds the same thread culture.
            CultureInfo ci = Thread.CurrentThread.CurrentCulture;
            htmProject.Attributes.Add("dir", rm.GetString("Direction", ci));

            if (source_Language == "Resources.Resource_AR")
            {
                stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
                stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
                styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
                stylecustom.Href = "../dist/css/custom-rtl.css";
                stylefonts.Href = "../dist/css/fonts.css";

            }
            else
            {
                stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
                stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
                styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
                stylecustom.Href = "../dist/css/custom.css";
                stylefonts.Href = "../dist/css/fonts.css";

            }
        }
        #endregion "Control events"

   
}
