/*
 * Lets a user with the add privilege record up to four server folder paths (employee master,
 * approved attendance, approved absence and attendance data) and shows the stored ones. On first
 * load, Page_Load checks rights, which either sets whether the Save button is visible or sends the
 * user away. It then sets the menu and fills the text boxes from GetFolderPathDetails. Saving
 * checks that at least one path is given and that every given path exists as a directory on the
 * web server. It then stores all four through InsertFolderPath and reloads the boxes from the
 * database.
 */
using System;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Threading;

public partial class Masters_FolderConfiguration : Base.BasePage
{
    DataSet ds_Checkuser = new DataSet();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    cls_Common objcommon = new cls_Common();
    private ResourceManager rm;
    private CultureInfo ci;
    EmployeeEventData objEmployee = new EmployeeEventData();
    string source_Language;
   
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string strSelectedLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strSelectedLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        
        if (!IsPostBack)
        {
            UserRights();
            LoadStrings(ci);
            objcommon.menu("Configuration", "276");
            bindFolderData();
        }
       

    }
    private void LoadStrings(CultureInfo ci)
    {
    }
    private void UserRights()
    {
        // The rights DataSet is queried once and stored in ViewState, so later calls for the same
        // page reuse it rather than calling checkRights again.
        if (this.ViewState["vs_ds_Checkuser"] == null)
        {
            ds_Checkuser = objCheckUser.checkRights(243, Convert.ToInt32(Session["userGroup_Id"]), "");
            this.ViewState["vs_ds_Checkuser"] = ds_Checkuser;
        }
        else
        {
            ds_Checkuser = (DataSet)this.ViewState["vs_ds_Checkuser"];
        }

        // No rights row means no access to this page at all. A row whose addPrv is null or not 1
        // keeps the page readable but hides Save.
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                btn_Save.Visible = true;
            }
            else
            {
                btn_Save.Visible = false;
            }
        }
        else
        {

            Response.Redirect("MasterLandingPage.aspx");
        }
    }


  

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            string strMsgBox = "";
            // At least one of the four paths must be filled; the other boxes may stay blank.
            if ((Convert.ToString(txtempMaster.Text) == "") && (Convert.ToString(txtApprovedAttendance.Text) == "") && (Convert.ToString(txtApprovedAbsence.Text) == "") && (Convert.ToString(txtAttendancedata.Text) == ""))
            {
                strMsgBox = "alert('Please mention any one folder path for saving');";
                ClientScript.RegisterStartupScript(GetType(), "alertBox", strMsgBox, true);
                return;

            }
            // Directory.Exists looks at the web server's file system, not the user's machine. The
            // checks run in field order and stop at the first missing folder, so only one alert
            // appears per click.
            if ((Convert.ToString(txtempMaster.Text) != "") && (!System.IO.Directory.Exists(Convert.ToString(txtempMaster.Text))))
            {
                strMsgBox = "alert('The specified folder in employee master field is not available, please ensure the specified folder path is correct.');";
                ClientScript.RegisterStartupScript(GetType(), "alertBox", strMsgBox, true);
                return;
            }
            if ((Convert.ToString(txtApprovedAttendance.Text) != "") && (!System.IO.Directory.Exists(Convert.ToString(txtApprovedAttendance.Text))))
            {
                strMsgBox = "alert('The specified folder in approved attendance field is not available, please ensure the specified folder path is correct.');";
                ClientScript.RegisterStartupScript(GetType(), "alertBox", strMsgBox, true);
                return;
            }
            if ((Convert.ToString(txtApprovedAbsence.Text) != "") && (!System.IO.Directory.Exists(Convert.ToString(txtApprovedAbsence.Text))))
            {
                strMsgBox = "alert('The specified folder in approved absence is not available, please ensure the specified folder path is correct.');";
                ClientScript.RegisterStartupScript(GetType(), "alertBox", strMsgBox, true);
                return;
            }
            if ((Convert.ToString(txtAttendancedata.Text) != "") && (!System.IO.Directory.Exists(Convert.ToString(txtAttendancedata.Text))))
            {
                strMsgBox = "alert('The specified folder in Timecheck - Attendance Data is not available, please ensure the specified folder path is correct.');";
                ClientScript.RegisterStartupScript(GetType(), "alertBox", strMsgBox, true);
                return;
            }
            if ((Convert.ToString(txtempMaster.Text) != "") || (Convert.ToString(txtApprovedAttendance.Text) != "") || (Convert.ToString(txtApprovedAbsence.Text) != "") || (Convert.ToString(txtAttendancedata.Text) != ""))
            {
                // All four values are passed together, blank ones included, with the current
                // employee's id from the session. The boxes are then reloaded from the database so
                // they show what was stored.
                objEmployee.InsertFolderPath(Convert.ToString(txtempMaster.Text), Convert.ToString(txtApprovedAttendance.Text),
                Convert.ToString(txtApprovedAbsence.Text), Convert.ToString(txtAttendancedata.Text), Convert.ToInt32(Session["EmpAutoID"]));
                bindFolderData();
                strMsgBox = "alert('Folder details are saved successfully.');";
                ClientScript.RegisterStartupScript(GetType(), "alertBox", strMsgBox, true);
            }

        }
    }
    private void bindFolderData()
    {
        DataSet ds = new DataSet();
        ds = objEmployee.GetFolderPathDetails();
        // Convert.ToString turns a DBNull column into an empty string, so null and empty paths
        // both leave the text box as it was; only the first row is used.
        if (ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (Convert.ToString(ds.Tables[0].Rows[0]["EmployeeFolderPath"]) != "")
                {
                    txtempMaster.Text = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeFolderPath"]);
                }
                // Note the column mapping: LeaveFolderPath fills the approved absence box, and
                // OndutyFolderPath fills the approved attendance box.
                if (Convert.ToString(ds.Tables[0].Rows[0]["LeaveFolderPath"]) != "")
                {
                    txtApprovedAbsence.Text = Convert.ToString(ds.Tables[0].Rows[0]["LeaveFolderPath"]);
                }
                if (Convert.ToString(ds.Tables[0].Rows[0]["OndutyFolderPath"]) != "")
                {
                    txtApprovedAttendance.Text = Convert.ToString(ds.Tables[0].Rows[0]["OndutyFolderPath"]);
                }

                if (Convert.ToString(ds.Tables[0].Rows[0]["AttendanceData"]) != "")
                {
                    txtAttendancedata.Text = Convert.ToString(ds.Tables[0].Rows[0]["AttendanceData"]);
                }
               
            }
        }

    }
}
