/*
 * Shows a popup page that lets the user filter employees under a chosen organisation level by ID,
 * name, category and type, and lists them in a paged grid with a radio button on each row.
 * Page_Load reads the query string. On first load it fills the category and type dropdowns. If no
 * active language is in session it closes the popup; otherwise it loads resources, localised
 * labels and stylesheets, and registers the client alert texts. butGo_Click moves parentLevelId
 * into currentSession and calls shiftDataBind, which reads several session values to fetch the
 * rows. shiftDataBind reports its outcome back through the checkLevel and gcheckParentLevelExist
 * fields within the same request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Resources;
using System.Globalization;
using System.Configuration;
using System.Data.SqlClient;
using System.Text;
using System.Web.UI.WebControls.Expressions;
using System.Web.UI.HtmlControls;
using Base;
using UtilityLibrary;
using Common;


public partial class Transactions_PopUp_ShiftExchange : BasePage
{
    /// <summary>
    /// Page_Load sets rm and ci only when a language is in session, and later code in the request
    /// depends on that having run.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// shiftDataBind replaces this with the query result each time it runs.
    /// </summary>
    private DataSet ds = new DataSet();
    ShiftAllocationEvendata obj = new ShiftAllocationEvendata();
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// Read from Session currentSession; Convert.ToInt32 turns a missing value into 0, which
    /// shiftDataBind treats as no level chosen.
    /// </summary>
    int LevelID ;
    /// <summary>
    /// shiftDataBind sets this to true only on the zero-level path, so butGo_Click returns without
    /// raising a second alert.
    /// </summary>
    bool checkLevel;


    /// <summary>
    /// True when the query returned at least one row; butGo_Click uses it to choose between
    /// scrolling to the grid and a no-record alert.
    /// </summary>
    bool gcheckParentLevelExist;

    /// <summary>
    /// Passed unchanged to SelectEmployeeforpopup; it stays empty when the query string has no
    /// isFrom.
    /// </summary>
    string isFrom = "";

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

    

        // Read on every request, postbacks included, so paging and Go rebinds pass the same
        // isFrom.
        if (Request.QueryString["isFrom"] != null)
        {
            isFrom = Request.QueryString["isFrom"].ToString();
        }

        if (!IsPostBack)
        {
            btn_done1.Visible = false;

            // Kept in a hidden field so the value posts back with the form.
            hdnTxtField.Value = Request.QueryString["Txt"].ToString();

            if (Request.QueryString["isFrom"] != null)
            {
                isFrom = Request.QueryString["isFrom"].ToString();
            }

            
            // Bound only on first load; on postbacks the lists and their selected values come back
            // from view state and are read by shiftDataBind.
            BindingEmployeeCategoryandType();
            acEmployeeId.TargetControlID = "txtEmployeeId";
        }


        // Without a language the script reloads the opener and closes this popup, and the return
        // skips everything below that needs rm.
        if (Session["Session_ActiveLanguage"] == null)
        {
            String s = "";
            s += "<script language=\"javascript\">";
            s += "opener.focus();";
            s += "opener.location.href = opener.location;";
            s += "self.close();";
            s += "</script>";
            Response.Write(s);
            return;

        }
        else
        {
            String strActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(strActiveLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;

            aspnetForm.Attributes.CssStyle.Add("Direction", rm.GetString("Direction", ci));


            LoadStrings(ci);

            loadcss();
           
        }


        String scriptString = "";
        scriptString = "<script language='javascript'>";
        // The last two GetString calls pass no culture, so they resolve with the thread's UI
        // culture rather than ci.
        scriptString += "SetAlertMessages_DeleteRestore('" + rm.GetString("Alert_ConfirmDelete", ci) + "','"
                        + rm.GetString("Alert_SelectItemsToDelete", ci) + "','"
                        + rm.GetString("Alert_ConfirmDeletePermanent", ci) + "','"
                        + rm.GetString("Alert_Areyousuretorestore", ci) + "','"
                        + rm.GetString("Alert_SelectItemsToRestore", ci) + "','"
                        + rm.GetString("Alert_SelectItemToForwarded") + "','"
                        + rm.GetString("Alert_SelectItemToApproved") + "');";
        scriptString += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", scriptString);
    }


    public void shiftDataBind()
    {
       
        //--To get Current selected record id--

        LevelID = Convert.ToInt32(Session["currentSession"]);
        // Clearing DataSourceID and rebinding with no source empties the grid before the
        // select-level alert is shown.
        if (LevelID == 0)
        { 
             
            grv_Shift.DataSourceID = "";
            grv_Shift.DataBind();
           
            string scriptString = "<script language='javascript'>";
            scriptString = scriptString + "alert('" + rm.GetString("Alert_Selectallorganizationlevels", ci) + "');";
            scriptString += "</script>";
            Page.RegisterStartupScript("Display Message", scriptString);
            checkLevel = true;
            btn_done1.Visible = false;
            return;
        }


        //--To find out all the finferent type of nodes--
        Rpt_Common rptObj = new Rpt_Common();
        string childNodes = "";
        // getNodes builds the node list under LevelID, limited by the session LevelRights, and it
        // is passed to the query as a filter.
        childNodes = rptObj.getNodes(LevelID, Convert.ToString(Session["LevelRights"]));
        // The dropdown SelectedValue strings are converted with Convert.ToInt32, so they must hold
        // numeric ids.
        ds = obj.SelectEmployeeforpopup(Convert.ToInt32(Session["EmpAutoId"]), childNodes, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), Convert.ToInt32(Session["currentSession"]), txtEmployeeId.Text, txtEmployeeName.Text, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), isFrom);

        // With no rows the grid is not rebound; only the flag is cleared, and butGo_Click hides
        // the grid area.
        if (ds.Tables[0].Rows.Count > 0)
        {
            grv_Shift.DataSource = ds.Tables[0];
            grv_Shift.DataBind();
            divShift.Visible = true;
            gcheckParentLevelExist = true;
            btn_done1.Visible = true;
            

            
        }
        else
        {
            gcheckParentLevelExist = false;

        }

        lbl_Error.Text = "";

    }

    /// <summary>
    /// Each list is bound only when its query returns rows, and each item gets a title attribute so
    /// long names show as a tooltip.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet ds = new DataSet();

        ds = objEmployee.SelectCategoryDetailsEmployee("");
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ds;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();

                
            }
            // The DataSet is disposed after DataBind has already copied the items into the
            // dropdown.
            ds.Dispose();

            foreach (ListItem li in ddlEmpCatagory.Items)
                li.Attributes.Add("title", li.Text);

        }

        {
            // The type list is loaded on its own, whatever the category query returned.
            DataSet dsTypename = new DataSet();
            dsTypename = objEmployee.SelectTypeDetailsEmployee("");

            if (dsTypename != null)
            {
                if (dsTypename.Tables[0].Rows.Count > 0)
                {
                    ddlEmpType.DataSource = dsTypename;
                    ddlEmpType.DataTextField = "TypeName";
                    ddlEmpType.DataValueField = "TypeId";
                    ddlEmpType.DataBind();

                   
                }
                dsTypename.Dispose();
                foreach (ListItem li in ddlEmpType.Items)
                    li.Attributes.Add("title", li.Text);
            }
        }
    }

    /// <summary>
    /// Ticks the deletethis checkbox in each grid row whose lbl_EmpId appears in the
    /// comma-separated Session EmployeeIds, then blanks that id in the session list.
    /// </summary>
    public void CheckEmployeeId_CheckBox()
    {
        String empId = "";
        empId = (string)Session["EmployeeIds"];

        char[] splitter = { ',' };

        String[] lstrEmpId = empId.Split(splitter);

        foreach (GridViewRow ln in grv_Shift.Rows)
        {
            String strval = ((Label)ln.FindControl("lbl_EmpId")).Text.ToString();

            foreach (String strVal1 in lstrEmpId)
            {
                if (strVal1 == strval)
                {
                    HtmlInputCheckBox lstractivity = (HtmlInputCheckBox)ln.FindControl("deletethis");
                    if (lstractivity != null)
                    {
                        lstractivity.Checked = true;
                        // The matched id is replaced by an empty entry, not removed: "5,7,9" with
                        // 7 matched becomes "5,,9".
                        empId = String.Join(",", Array.ConvertAll(empId.Split(splitter), id => id == strval ? "" : id));
                        Session["EmployeeIds"] = empId;

                    }

                }
            }

        }

    }

    /// <summary>
    /// parentLevelId is null after this click, so a later click made before it is set again leaves
    /// currentSession null and shiftDataBind shows the level alert.
    /// </summary>
    protected void butGo_Click(Object sender, EventArgs e)
    {
        Session["EmployeeIds"] = "";

        Session["currentSession"] = Session["parentLevelId"];
        Session["parentLevelId"] = null;
        shiftDataBind();
        if (checkLevel)
        {
            return;
        }
        if (gcheckParentLevelExist)
        {
            divShift.Visible = true;
            btn_done1.Visible = true;
            string strpaging = "<script language='javascript'>";
            // Scrolls the page down to the grid once results exist.
            strpaging += "$('html, body').animate({scrollTop: 800}, 'slow');";
            strpaging += "</script>";
            Page.RegisterStartupScript("Display Message ShiftAllocationAdd", strpaging);

        }
        else
        {
            btn_done1.Visible = false;
            string scriptString = "<script language='javascript'>";
            scriptString = scriptString + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
            scriptString += "</script>";
            Page.RegisterStartupScript("Display Message", scriptString);
            divShift.Visible = false;
        }
    }


    protected void grv_Shift_RowDataBound(Object sender, GridViewRowEventArgs e)           
    {
        // Header rows have RowIndex -1, so only the first data row on each bound page gets its
        // radio checked and its value copied into hdnEmployeeCodeId.
        if (e.Row.RowIndex == 0)
        {
            HtmlInputRadioButton rdbvalues;
            rdbvalues = new HtmlInputRadioButton();

            rdbvalues = (HtmlInputRadioButton)e.Row.FindControl("rdbID");
            rdbvalues.Checked = true;

            hdnEmployeeCodeId.Value = rdbvalues.Value;

          
            
        }
    }

    protected void grv_Shift_PageIndexChanging(object sender, GridViewPageEventArgs e)             
    {
        // The page index must be set before shiftDataBind re-queries and binds the full table, so
        // the grid shows the requested page.
        grv_Shift.PageIndex = e.NewPageIndex;
        shiftDataBind();
        
    }

    private void LoadStrings(CultureInfo ci)  
    {
        butGo.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Go", ci);
        btn_done1.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Ok", ci);

        // Indices 1 and 2 must match the grid's column order in the markup.
        grv_Shift.Columns[1].HeaderText = rm.GetString("email_EmployeeId", ci);
        grv_Shift.Columns[2].HeaderText = rm.GetString("email_EmployeeName", ci);
            
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
 
        lblFilter.Text = rm.GetString("lblFilter", ci);

        lbl_Man.Text = rm.GetString("IndicatesMandatoryFields", ci);

        lblEmpCategory.Text = rm.GetString("lblEmpCategory", ci);
        lblEmpType.Text = rm.GetString("lblEmpType", ci);


    }

    private void loadcss()
    {
        // This local ci hides the field, and rm is rebuilt from the same session language
        // Page_Load used.
        CultureInfo ci;
        String strActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strActiveLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        htmlSelectEmpPop.Attributes.Add("dir", rm.GetString("Direction", ci));

        // Only this resource name switches to the -rtl stylesheets; fonts.css is the same in both
        // branches.
        if (strActiveLanguage == "Resources.Resource_AR")
        {

            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styleselect2.Href = "../plugins/select2/select2.min-rtl.css";
            styleProgressBar.Href = "../css/ProgressBar-rtl.css";
            styleAutocomp.Href = "../bootstrap/css/autoCompleteNew-rtl.css";
            
        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styleselect2.Href = "../plugins/select2/select2.min.css";
            styleProgressBar.Href = "../css/ProgressBar.css";
            styleAutocomp.Href = "../bootstrap/css/autoCompleteNew.css";
        }

    }


}
