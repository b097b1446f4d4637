/*
 * Lists employees' monthly attendance for the chosen year and month and lets a user correct the
 * present-day and different-day counts of one row. On the first request the page fills the year
 * list, localizes labels and binds the category, type and designation filters. The View button
 * calls AttendanceEntry.GetAttendanceReport in "Select" mode, binds the grid and caches the result
 * table in ViewState under "AttendenceData". Paging and sorting rebind from that cached table,
 * while edit, cancel and a successful update query the database again. An update is sent in
 * "Update" mode only after the row's day counts add up to the number of days in the selected
 * month.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Reflection;
using BusinessAccessLayer;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Web.Services;


public partial class Transactions_TA_UI_Transactions_AttendanceEntry : Base.BasePage
{
    #region AttendanceEntry
    /// <summary>
    /// Page fields are recreated on every request, so nothing stored here survives a postback;
    /// LoadGrid replaces dsAttendanceData each time it runs.
    /// </summary>
    DataSet dsAttendanceData = new DataSet();
    DataTable dtAttendanceData = new DataTable();
    /// <summary>
    /// Both the grid listing and the row update go through this object's GetAttendanceReport; the
    /// last argument picks the mode.
    /// </summary>
    AttendanceEntry ar = new AttendanceEntry();
    string id = string.Empty;
    Rpt_Common rptcommon = new Rpt_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();

    /// <summary>
    /// rm and ci are set in Page_Load only when Session_ActiveLanguage is present; LoadStrings and
    /// the update alerts read them.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Render Controls and Text from Resource File
    /// </summary>
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);

        //SessionKey:Session_ActiveLanguage Holds Current Language.
        if (Session["Session_ActiveLanguage"] != null)
        {
            // The session value is used as the base name of a resource set in the
            // App_GlobalResources assembly.
            string resourceVariable = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(resourceVariable, Assembly.Load("App_GlobalResources"));
            // The culture comes from the current thread, not from the session language.
            ci = Thread.CurrentThread.CurrentCulture;

        }
        // Runs only on the first request; on postbacks the dropdown items come back through view
        // state, so they are not added twice.
        if (!Page.IsPostBack)
        {
            int minYear, maxYear, currentYear;
            ListItem li, emp;

            DateTime dt = DateTime.Now;
            currentYear = Convert.ToInt32(dt.Year);
            // If the current year is Y, the loop adds Y down to Y-20, which is 21 items with the
            // newest first.
            minYear = Convert.ToInt32(DateTime.Now.Year) - 20;
            maxYear = currentYear;
            for (int year = maxYear; year >= minYear; year--)
            {
                li = new ListItem();
                li.Value = Convert.ToString(year);
                li.Text = Convert.ToString(year);
                ddlYear.Items.Add(li);


            }
            emp = new System.Web.UI.WebControls.ListItem();
            // This non-numeric value becomes the default first item; LoadGrid and RowUpdating
            // convert ddlYear.SelectedValue to int, and btn_View_Click loads the grid only when
            // Page.IsValid.
            emp.Value = "Select";

            // Without a resource manager Text stays unset, and ListItem then shows its Value
            // "Select".
            if (rm != null)
            {
                emp.Text = rm.GetString("Select", ci);
            }

            ddlYear.Items.Insert(0, emp);
            // LoadStrings indexes ddlDesignation.Items[0], so that list must already hold at least
            // one item from markup before FillDesignation binds data.
            LoadStrings(ci);

            BindingEmployeeCategoryandType();
            FillDesignation();
        }
    }
    /// <summary>
    /// Sets captions, the first designation item's text and the year and month validator messages
    /// from the resource keys; every line dereferences rm.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblEmpSwipeCard.Text = rm.GetString("TerminalDataType_Card_No", ci);
        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("lblEmpCategory", ci);
        lblEmpType.Text = rm.GetString("lblEmpType", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        btn_View.Text = rm.GetString("btn_View", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);
        RequiredFieldValidator3.ErrorMessage=rm.GetString("Alert_SelectYear",ci);
        RequiredFieldValidator2.ErrorMessage = rm.GetString("Alert_SelectMonth", ci);
    }

    /// <summary>
    /// Both lists are loaded from the employee data layer with an empty argument, using name
    /// columns for text and id columns for values. Binding is skipped when the first table has no
    /// rows, so any markup items stay as they are.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        
        EmployeeEventData obj = new EmployeeEventData();
        DataSet ds = new DataSet();
        ds = obj.SelectCategoryDetailsEmployee("");
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ds;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            ds.Dispose();
            // The title attribute gives every item, bound or not, a tooltip showing its full text.
            foreach (ListItem item in ddlEmpCatagory.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
        ds = new DataSet();
        ds = obj.SelectTypeDetailsEmployee("");
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = ds;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            ds.Dispose();
            foreach (ListItem item in ddlEmpType.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }
    /// <summary>
    /// Same pattern as the category and type lists: TitleName is shown and TitleId becomes the
    /// value that LoadGrid converts to int.
    /// </summary>
    private void FillDesignation()
    {
        DataSet ds = new DataSet();
        ds = objEmployee.select_CommonDesignation();
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = ds;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();
            }
            ds.Dispose();
            foreach (ListItem item in ddlDesignation.Items)
            {
                item.Attributes.Add("title", item.Text);
            }

        }
    }

    #region LoadGridview
    /// <summary>
    /// Passes the text filters, the selected ids, the month and year, and the session's group,
    /// grade and parent level. The trailing key, day values and "Select" mode are fixed here;
    /// RowUpdating sends real values with "Update". The table is cached so that paging and sorting
    /// need no second query.
    /// </summary>
    public void LoadGrid() 
    {
        dsAttendanceData = ar.GetAttendanceReport(txtSwipeCard.Text.Trim().ToString(), txtEmployeeName.Text.Trim().ToString(), txtEmployeeId.Text.Trim().ToString(), Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue.ToString(), Convert.ToInt32(ddlMonth.SelectedValue), Convert.ToInt32(ddlYear.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), Convert.ToInt16(Session["parentLevelId"]), "0", 0,0, "Select");
        grv_AttendenceEntry.DataSource = dsAttendanceData.Tables[0];
        // StateBag.Add overwrites an existing entry, so the cache always holds the latest query
        // result.
        ViewState.Add("AttendenceData", dsAttendanceData.Tables[0]);

        grv_AttendenceEntry.DataBind();
    }

    #endregion LoadGridview

    /// <summary>
    /// For data rows, the present-days text box is filled from the hidden field bound in the same
    /// row.
    /// </summary>
    protected void grv_AttendenceEntry_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lblEmpId = (Label)e.Row.Cells[5].FindControl("lblEmpId");
            TextBox txtPresentDays = (TextBox)e.Row.FindControl("txtPresentDays");
            HiddenField htnPresentDays = (HiddenField)e.Row.FindControl("htnPresentday");
            if (txtPresentDays != null && htnPresentDays != null)
            {
                txtPresentDays.Text = htnPresentDays.Value;
            }
        }
    }

    /// <summary>
    ///  Event Raised When Edit Button is Clicked.
    /// </summary>
    /// <param name="sender">System.Object Class Instance</param>
    /// <param name="e">GridViewEditEventArgs Class Instance</param>
    protected void grv_AttendenceEntry_RowEditing(Object sender, GridViewEditEventArgs e)
    {
        // Setting EditIndex alone does not redraw the grid, so the data is queried again and
        // rebound with the row in edit mode.
        grv_AttendenceEntry.EditIndex = e.NewEditIndex;
        LoadGrid();
    }

    /// <summary>
    /// Raises GridView PageIndexChanging Event 
    /// </summary>
    /// <param name="sender">System.Object type</param>
    /// <param name="e">GridViewPageEventArgs type</param>
    protected void grv_AttendenceEntry_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Rebinds from the cached table, which holds the sorted order whenever sortgridview ran
        // last.
        dtAttendanceData = (DataTable)this.ViewState["AttendenceData"];
                grv_AttendenceEntry.DataSource = dtAttendanceData;
                grv_AttendenceEntry.PageIndex = e.NewPageIndex;
                grv_AttendenceEntry.DataBind();
    }
    /// <summary>
    /// Checks, in order, that present days and different days are filled in and that all day counts
    /// total the month's length, then saves the row and leaves edit mode.
    /// </summary>
    protected void grv_AttendenceEntry_RowUpdating(Object sender, GridViewUpdateEventArgs e)
    {

        DataSet ds = new DataSet();
       
        try
        {

            decimal result;
            // For example, month 2 of a leap year gives 29, and month 4 gives 30.
            decimal MonthDays = DateTime.DaysInMonth(Convert.ToInt32(ddlYear.SelectedValue), Convert.ToInt32(ddlMonth.SelectedValue));

            // The DataKeys value of the edited row is sent to the data layer as the key of the
            // record to update.
            String key = grv_AttendenceEntry.DataKeys[e.RowIndex].Value.ToString();
           
            TextBox txtPresentDays = (TextBox)grv_AttendenceEntry.Rows[e.RowIndex].FindControl("txtPresentDays");
           

            Label lblOD = (Label)grv_AttendenceEntry.Rows[e.RowIndex].FindControl("lblOD");
            Label lblEL = (Label)grv_AttendenceEntry.Rows[e.RowIndex].FindControl("lblEL");
            Label lblCL = (Label)grv_AttendenceEntry.Rows[e.RowIndex].FindControl("lblCL");
            Label lblSL = (Label)grv_AttendenceEntry.Rows[e.RowIndex].FindControl("lblSL");
            Label lblLOP = (Label)grv_AttendenceEntry.Rows[e.RowIndex].FindControl("lblLOP");
          
            TextBox txtDifferentdays = (TextBox)grv_AttendenceEntry.Rows[e.RowIndex].FindControl("txtDifferentdays");
          

            if (txtPresentDays.Text.Length != 0)
            {
               
                if (txtDifferentdays.Text.Length != 0)
                {
                    // Adds the two typed values to the five leave labels. Example: 20 present + 1
                    // OD + 2 EL + 1 CL + 1 SL + 0 LOP + 5 different = 30, which passes for a
                    // 30-day month. Text that cannot be parsed as a decimal throws and lands in
                    // the catch block.
                    result = Convert.ToDecimal(txtPresentDays.Text) + Convert.ToDecimal(lblOD.Text) + Convert.ToDecimal(lblEL.Text) + Convert.ToDecimal(lblCL.Text) + Convert.ToDecimal(lblSL.Text) + Convert.ToDecimal(lblLOP.Text) + Convert.ToDecimal(txtDifferentdays.Text);
                    if (result == MonthDays)
                    {
                        ds = ar.GetAttendanceReport(txtSwipeCard.Text.Trim().ToString(), txtEmployeeName.Text.Trim().ToString(), txtEmployeeId.Text.Trim().ToString(), Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue.ToString(), Convert.ToInt32(ddlMonth.SelectedValue), Convert.ToInt32(ddlYear.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), Convert.ToInt16(Session["parentLevelId"]), key, Convert.ToDecimal(txtPresentDays.Text), Convert.ToDecimal(txtDifferentdays.Text), "Update");

                        // A "0" in the first cell of the first row counts as success; any other
                        // value keeps the row in edit mode and shows no message.
                        if (ds.Tables[0].Rows[0][0].ToString() == "0")
                        {
                            string script = "<script language='javascript'>";
                            script += "alert('" + rm.GetString("Alert_UpdateAttendance", ci) + "');";
                            script += "</script>";
                            Page.RegisterStartupScript("Display Message", script);

                            grv_AttendenceEntry.EditIndex = -1;
                            LoadGrid();
                           
                        }
                    }
                    else
                    {

                        // When the total does not match, the row leaves edit mode and the grid is
                        // reloaded, so the typed values are discarded.
                        string script = "<script language='javascript'>";
                        script += "alert('" + rm.GetString("Alert_Totaldays", ci) + "');";
                        script += "</script>";
                        Page.RegisterStartupScript("Display Message", script); 
                        grv_AttendenceEntry.EditIndex = -1;
                        LoadGrid();
                        return;
                    }
                }
                else
                {
                    // The row stays in edit mode and focus moves to the empty field so the user
                    // can complete it.
                    string script = "<script language='javascript'>";
                    script += "alert('" + rm.GetString("Alert_Differentdays", ci) + "');";
                    script += "</script>";
                    Page.RegisterStartupScript("Display Message", script);
                    txtDifferentdays.Focus();
                    return;
                }
            }
            else
            {
                string script = "<script language='javascript'>";
                script += "alert('" + rm.GetString("Alert_PresentDays", ci) + "');";
                script += "</script>";
                Page.RegisterStartupScript("Display Message", script);
                return;
            }


        }
        catch
        {
            // Any exception in the steps above, such as unparsable input, ends here with a generic
            // alert and leaves EditIndex unchanged.
            string script = "<script language='javascript'>";
            script += "alert('Unable to update attendance. Please check the entered values.');";
            script += "</script>";
            Page.RegisterStartupScript("Display Message", script);
        }
    }

    /// <summary>
    /// Cancels the Roweditiing
    /// </summary>
    protected void grv_AttendenceEntry_RowCancelingEdit(Object sender, GridViewCancelEditEventArgs e)
    {
        // Leaving edit mode needs a rebind; the data is queried again rather than taken from the
        // cache.
        grv_AttendenceEntry.EditIndex = -1;

        LoadGrid();
    }
    #region Sorting
    /// <summary>
    /// The direction is kept in ViewState so it survives postbacks. It defaults to Ascending on
    /// first read, so the first sort click sorts descending. One value serves every column, so
    /// switching columns still flips the direction.
    /// </summary>
    public SortDirection gridviewsortdirection
    {
        get
        {
            if (ViewState["sortdirection"] == null)
                ViewState["sortdirection"] = SortDirection.Ascending;


            return (SortDirection)ViewState["sortdirection"];


        }
        set
        {
            ViewState["sortdirection"] = value;
        }
    }
    protected void grv_AttendenceEntry_Sorting(object sender, GridViewSortEventArgs e)
    {
        try
        {

            // Sorting does nothing until View has cached a result table.
            if (ViewState["AttendenceData"] != null)
            {
                string gridviewsortexp = e.SortExpression;

                if (gridviewsortdirection == System.Web.UI.WebControls.SortDirection.Ascending)
                {
                    gridviewsortdirection = SortDirection.Descending;
                    sortgridview(gridviewsortexp, "DESC");
                }
                else
                {
                    gridviewsortdirection = SortDirection.Ascending;
                    this.sortgridview(gridviewsortexp, "ASC");
                }
            }
        }
        catch (Exception)
        {
        }

    }
    #endregion Sorting

    #region sortgridview
    /// <summary>
    /// sort Grid view in desc or asc order
    /// </summary>
    /// <param name="sortexpression"> sortexpression for passing sort exp</param>
    /// <param name="direction"> direction for passing sortdierction</param>
    public void sortgridview(string sortexpression, string direction)
    {
        // The sort string is the column expression plus ASC or DESC, for example "EmpName DESC".
        DataTable dt = new DataTable();
        dt = ViewState["AttendenceData"] as DataTable;
        DataView dv = new DataView(dt);
        dv.Sort = sortexpression + " " + direction;
        grv_AttendenceEntry.DataSource = dv;
        grv_AttendenceEntry.DataBind();
        // The sorted copy replaces the cache, so later paging and the next sort start from this
        // order.
        ViewState["AttendenceData"] = dv.ToTable();


    }
    #endregion sortgridview
    protected void btn_View_Click(object sender, EventArgs e)
    {
        // The grid loads only when the page validators, including the year and month ones, pass.
        if (Page.IsValid)
        {
            LoadGrid();
        }
    }
    #endregion
}
