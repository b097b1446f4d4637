/*
 * A popup page where the user picks an organization level with a filter control and then sees the
 * employees under that level in a paged grid of radio buttons, with the first row preselected.
 * Every request, Page_Load loads the resource strings for the session language and applies text
 * direction and matching right-to-left or left-to-right stylesheets. butGo_Click copies the chosen
 * level from Session "parentLevelId" into "currentSession", and shiftDataBind reads that value to
 * query employees. shiftDataBind sets checkLevel and gcheckParentLevelExist, and butGo_Click reads
 * them afterwards, so the bind must run first. Paging rebinds from the same session level.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.Sql;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Data.SqlClient;
using System.Data;
using System.Web.Security;


public class System_Settings_Resetpassword_Popup : Base.BasePage
{
    protected HtmlLink stylebootstrap;
    protected HtmlLink stylefontawesome;
    protected HtmlLink styleAdminLTE;
    protected HtmlLink stylecustom;
    protected HtmlLink stylefonts;
    protected HtmlLink styleselect2;
    protected Label lblFilter;
    protected UserControls_TA_uc_OrgLevelFilter_Updated TA_uc_OrgLevel_Filter1;
    protected Label lbl_Error;
    protected LinkButton butGo;
    protected GridView grv_Shift;
    protected LinkButton btn_done1;
    protected HtmlInputHidden hdnEmployeeCodeId;
    protected HtmlInputHidden hdnTxtField;
    protected HtmlGenericControl divShift;
    protected HtmlForm aspnetForm;
    protected HtmlGenericControl htmlResetPass; // Mono's System.Web has no HtmlElement; its parser makes an HtmlGenericControl of the html tag

    DataSet ds = new DataSet();
    ShiftAllocationEvendata obj = new ShiftAllocationEvendata();
    ResourceManager rm;
    System.Globalization.CultureInfo ci;
    /// <summary>
    /// These flags are instance fields, so each request starts them at false; only shiftDataBind
    /// sets them.
    /// </summary>
    int LevelID;
    bool checkLevel;
    bool gcheckParentLevelExist;

    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);
        string Lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session value is the resource base name, so a missing language gives an empty name
        // here.
        rm = new System.Resources.ResourceManager(Lang, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        // The same Direction string is also set as the dir attribute on the html element in
        // loadcss.
        aspnetForm.Attributes.CssStyle.Add("Direction", rm.GetString("Direction", ci));
        LoadStrings(ci);
        loadcss();

        if (!(IsPostBack))
        {

            btn_done1.Visible = false;
            // The query value is saved only on the first load, into a hidden field that keeps it
            // across postbacks.
            hdnTxtField.Value = Request.QueryString["Txt"].ToString();
           
            string script = "";
            script += "<script language='javascript'>";
            // The seven localized strings are passed in this order, each wrapped in single quotes
            // inside the script.
            script += "SetAlertMessages_DeleteRestore('" + rm.GetString("Alert_ConfirmDelete") + "','" + rm.GetString("Alert_SelectItemsToDelete") + "','" + rm.GetString("Alert_ConfirmDeletePermanent") + "','" + rm.GetString("Alert_Areyousuretorestore") + "','" + rm.GetString("Alert_SelectItemsToRestore") + "','" + rm.GetString("Alert_SelectItemToForwarded") + "','" + rm.GetString("Alert_SelectItemToApproved") + "');";
            script += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", script);
          
        }


    }
    protected void grv_Shift_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
    {
        grv_Shift.PageIndex = e.NewPageIndex;
        // A DataSource set in code is not kept between postbacks, so the grid must be requeried
        // and rebound after the page index changes.
        shiftDataBind();
    }
    protected void grv_Shift_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
    {

        // Header rows have RowIndex -1, so only the first data row of the current page is checked.
        // Its value is copied to the hidden field, so a selection exists even if the user never
        // clicks.
        if (e.Row.RowIndex == 0)
        {
            HtmlInputRadioButton rdButton = new HtmlInputRadioButton();

            rdButton = (HtmlInputRadioButton)e.Row.FindControl("rdbID");
            rdButton.Checked = true;
            hdnEmployeeCodeId.Value = rdButton.Value;
        }
    }

    protected void butGo_Click(object sender, EventArgs e)
    {
        // parentLevelId is cleared after the copy. If it is not set again before the next click,
        // currentSession becomes null, LevelID becomes 0, and the user sees the "select all
        // levels" message.
        Session["currentSession"] = Session["parentLevelId"];
        Session["parentLevelId"] = null;
        shiftDataBind();
        // shiftDataBind has already shown its own error, so the no-records alert is skipped.
        if (checkLevel == true)
            return;
        if (gcheckParentLevelExist == true)
        {
            btn_done1.Visible = true;
            return;
        }
        else
        {
            // This path covers both an empty first table and a result with no tables. Hiding
            // divShift also hides any rows left from an earlier bind.
            btn_done1.Visible = false;
            string script = "<script language='javascript'>";
            script += "alert('" + rm.GetString("Alert_Norecordsfound", ci) + "');";
            script += "</script>";
            Page.RegisterStartupScript("Display Message ShiftAllocationAdd", script);
            divShift.Visible = false;
            return;
        }

    }
 
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        // This assumes the grid has at least three columns; indexes 1 and 2 get the id and name
        // headers.
        grv_Shift.Columns[1].HeaderText = rm.GetString("email_EmployeeId", ci);
        grv_Shift.Columns[2].HeaderText = rm.GetString("email_EmployeeName", ci);
        butGo.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Go", ci);
        btn_done1.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Ok", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
    }

    private void loadcss()
    {
        System.Globalization.CultureInfo ci;
        string Lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(Lang, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        htmlResetPass.Attributes.Add("dir", rm.GetString("Direction", ci));
        // Only this exact language name switches to the RTL stylesheets; any other value,
        // including an empty one, gets the LTR set. fonts.css is the same for both.
        if (Lang == "Resources.Resource_AR")
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styleselect2.Href = "../plugins/select2/select2.min-rtl.css";
        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styleselect2.Href = "../plugins/select2/select2.min.css";
        }
    }
    public void shiftDataBind()
    {

        Rpt_Common rptcmn = new Rpt_Common();
        string nodes;

        LevelID = 0;

        if (Session["currentSession"] != null)
        {
            LevelID = Convert.ToInt32(Session["currentSession"]);
        }

        // A missing session value and an explicit level 0 both land here. Binding with an empty
        // DataSourceID clears the grid.
        if (LevelID == 0)
        {
            grv_Shift.DataSourceID = "";
            grv_Shift.DataBind();
            lbl_Error.Text = rm.GetString("Alert_Selectallorganizationlevels", ci);
            checkLevel = true;
            btn_done1.Visible = false;
            return;
        }

        // The nodes string is built from the chosen level and the user's LevelRights, then passed
        // to SelectEmployee with the user's group and grade.
        nodes = rptcmn.getNodes(LevelID, Convert.ToString(Session["LevelRights"]));


        lbl_Error.Text = "";

      

       ds = obj.SelectEmployee(Convert.ToInt32(Session["EmpAutoID"]), nodes, Convert.ToString(Session["UserGroupName"]),Convert.ToString(Session["GradeLevel"]),Convert.ToInt32(LevelID));

        if (ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                grv_Shift.DataSource = ds.Tables[0];
                grv_Shift.DataBind();
                divShift.Visible = true;
                lbl_Error.Text = "";
                gcheckParentLevelExist = true;
            }
            else
            {
                // The grid is not rebound here, so earlier rows stay bound until butGo_Click hides
                // divShift.
                btn_done1.Visible = false;
                gcheckParentLevelExist = false;
                return;
            }
        }
        else
            gcheckParentLevelExist = false;


     
    }
}
