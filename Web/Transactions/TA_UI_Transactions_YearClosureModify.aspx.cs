/*
 * Lets a user search year-closure leave records by name, id, card number, category and type, edit
 * the carried-over leave of one row, and export the results. The View button copies the filters
 * into ViewState. Every later rebind (paging, edit, cancel, update) and the export call the same
 * select with those stored values, so edits to the filter boxes take effect only after View is
 * clicked again. Updating recomputes the available balance from the row and refuses it when
 * encashment exceeds that balance. The first load also keeps the financial year dates in ViewState
 * for the export link.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessAccessLayer;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;
public partial class Transactions_TA_UI_Transactions_YearClosureModify : Base.BasePage
{
    /// <summary>
    /// Page_Load sets the resource set and culture on every request, and every handler below uses
    /// them for localized texts, so handlers rely on Page_Load having run first.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;

    EmployeeEventData objEmployee = new EmployeeEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    YearClosureEventdata objYearClosureEventdata = new YearClosureEventdata();
    Rpt_Common rptcommon = new Rpt_Common();
    DataSet dsYearClosure = new DataSet();
    cls_Common objcls_Common = new cls_Common();
    DataSet dsYear = new DataSet();

    /// <summary>
    /// These fields live for one request only; the year dates reach later postbacks through
    /// ViewState, and the export reads them back from there.
    /// </summary>
    string strFinancialYrFromDate = string.Empty, strFinancialYrToDate = "";
    int intIndividualUser, myCount;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string strLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        // Passes localized alert texts to the client-side functions MaxLengthh and
        // SetAlertMessages, so the page's script shows its validation messages in the active
        // language; it is registered on every load, postbacks included.
        string strScript = "";
        strScript = "<script language='javascript'>";
        strScript = strScript + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strScript = strScript + "SetAlertMessages('" 
            + rm.GetString("Alert_MaximumValueis365", ci) + "','" + rm.GetString("Alert_Invalidentry", ci) + "','" 
            + rm.GetString("Alert_Availableleavesshouldnotbeempty", ci) + "');";

        strScript += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strScript);

        if (!IsPostBack)
        {
            btnExportExcel.Enabled = false;
            objcls_Common.menu("ExportTran", "62");
            ViewState["parentLevelId"] = 0;
           
            // With DataSourceID cleared, every handler below binds the grid by hand from a
            // DataSet.
            grv_YearClosure.DataSourceID = "";
            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
            // A result of 1 or more hides the employee filter area and empties the placeholder;
            // otherwise the category and type lists are filled for filtering.
            if (intIndividualUser >= 1)
            {

                PlaceHolderYearClosure.Controls.Clear();
                divEmployeeDetails.Visible = false;
            }
            else
            {

                BindingEmployeeCategoryandType();

            }

            dsYear = objcls_Common.GetYearsetting();
            // Without a year setting row the user gets a message and is sent to the organization
            // year setting page, and the return skips caching the dates.
            if (dsYear.Tables[0].Rows.Count <= 0)
            {
                MessageWithReplace(rm.GetString("Alert_DefineYearSettinginOrganizationSettings", ci), "../Organization Settings/Organization_YearSetting.aspx");
                return;
            }
            else
            {
                // Dates are formatted with the session's date format string, so the export query
                // string carries them in the user's format.
                strFinancialYrFromDate = Convert.ToDateTime(dsYear.Tables[0].Rows[0]["FromDate"]).ToString(Convert.ToString(Session["MDateFormat"]));
                strFinancialYrToDate = Convert.ToDateTime(dsYear.Tables[0].Rows[0]["ToDate"]).ToString(Convert.ToString(Session["MDateFormat"]));
                ViewState["vsstrFinancialYrFromDate"] = strFinancialYrFromDate;
                ViewState["vsstrFinancialYrToDate"] = strFinancialYrToDate;
                dsYear.Dispose();
            }

        }
        
    }
    /// <summary>
    /// Runs on every load so the texts follow the active language; column indexes 1 to 9 must match
    /// the grid's column order, and column 0 holds the command links that RowDataBound relabels.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {

        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        btn_Back.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btnExportExcel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);
        lbl_Header.Text = rm.GetString("UserGroups_YearClosure", ci);

        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci); ;
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);

        grv_YearClosure.Columns[1].HeaderText = rm.GetString("email_EmployeeId", ci);
        grv_YearClosure.Columns[2].HeaderText = rm.GetString("email_EmployeeName", ci);
        grv_YearClosure.Columns[3].HeaderText = rm.GetString("lbl_leavetype", ci);
        grv_YearClosure.Columns[4].HeaderText = rm.GetString("YearClosure_CarryPrevYear", ci);
        grv_YearClosure.Columns[5].HeaderText = rm.GetString("YearClosure_CurrentQuota", ci);
        grv_YearClosure.Columns[6].HeaderText = rm.GetString("YearClosure_BorrowNextYear", ci);
        grv_YearClosure.Columns[7].HeaderText = rm.GetString("BonusLeaveAllocation_LeaveTaken", ci);
        grv_YearClosure.Columns[8].HeaderText = rm.GetString("LeaveApplication_RemainingNumberOfLeave", ci);
        grv_YearClosure.Columns[9].HeaderText = rm.GetString("Transaction_Encashment", ci);


        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        // Item 0 is the placeholder entry and must already exist here, because LoadStrings runs
        // before the lists are bound; its text is replaced by the localized Select.
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);


    }
    
   

    #region Function for Binding DropDownList

    /// <summary>
    /// Binds each list only when its query returns rows, so an empty table leaves just the
    /// placeholder. Each item gets a title attribute equal to its text, so the full name shows as a
    /// tooltip.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet dtCategory = new DataSet();
        dtCategory = objEmployee.SelectCategoryDetailsEmployee("");
        if (dtCategory != null)
        {
            if (dtCategory.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = dtCategory;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            dtCategory.Dispose();
            foreach (ListItem li in ddlEmpCatagory.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }
        DataSet dtType = new DataSet();
        dtType = objEmployee.SelectTypeDetailsEmployee("");
        if (dtType != null)
        {
            if (dtType.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dtType;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            dtType.Dispose();
            foreach (ListItem li in ddlEmpType.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }
    }
    #endregion

    #region Button Events

    protected void btn_View_Click(object sender, EventArgs e)
    {
        string employeeName = string.Empty;
        string employeeCodeId = string.Empty;
        string employeeCategory = string.Empty;
        string employeeType = string.Empty;
        string employeeLevel = string.Empty;

        employeeName = txtEmployeeName.Text;
        employeeCodeId = txtEmployeeId.Text;
        employeeCategory = ddlEmpCatagory.SelectedValue;
        employeeType = ddlEmpType.SelectedValue;
        // The level filter is built by getNodes from the session's parent level id and level
        // rights, and it is passed on as a string.
        employeeLevel = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
        string strSwipe = "";
        // Trims the card number and doubles each single quote before storing it, e.g. O'1 becomes
        // O''1.
        strSwipe = txtSwipeCard.Text.ToString().Trim().Replace("'", "''");
        ViewState["vsSwipeCard"] = strSwipe;
        ViewState["vsEmployeeName"] = employeeName;
        ViewState["employeeCodeId"] = employeeCodeId;
        ViewState["employeeCategory"] = employeeCategory;
        ViewState["employeeType"] = employeeType;
        ViewState["employeeLevel"] = employeeLevel;
        // Copying the parent level id makes later rebinds use the value in force when View was
        // clicked.
        ViewState["parentLevelId"] = Session["parentLevelId"] ;
        bindGridYearClosure();

    }
    #endregion

    #region Gridview Events


    protected void grv_YearClosure_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        Label lblYearClosureId = (Label)grv_YearClosure.Rows[e.RowIndex].FindControl("lblYearClosureId");
        Label lblEmployee_code_Id = (Label)grv_YearClosure.Rows[e.RowIndex].FindControl("lblEmployee_code_Id");
        TextBox txt_Carry_PrevYear = (TextBox)grv_YearClosure.Rows[e.RowIndex].FindControl("txt_Carry_PrevYear");
        HiddenField hdnCarryPrevYear = (HiddenField)grv_YearClosure.Rows[e.RowIndex].FindControl("hdnCarryPrevYear");
        Label lblCurrent_Quota = (Label)grv_YearClosure.Rows[e.RowIndex].FindControl("lblCurrent_Quota");
        Label lblBorrow_NextYear = (Label)grv_YearClosure.Rows[e.RowIndex].FindControl("lblBorrow_NextYear");
        Label lblLeave_Taken = (Label)grv_YearClosure.Rows[e.RowIndex].FindControl("lblLeave_Taken");
        Label lblAvailable_Leaves = (Label)grv_YearClosure.Rows[e.RowIndex].FindControl("lblAvailable_Leaves");
        Label lblEncashment = (Label)grv_YearClosure.Rows[e.RowIndex].FindControl("lblEncashment");

        // Only the carry-over comes from an editable textbox; the other amounts are labels in the
        // edit row. Non-numeric text in any of them makes Convert.ToSingle throw.
        float fEncashment = Convert.ToSingle(lblEncashment.Text);
        float fLeaveBal = Convert.ToSingle(txt_Carry_PrevYear.Text) + Convert.ToSingle(lblCurrent_Quota.Text) + Convert.ToSingle(lblBorrow_NextYear.Text) - Convert.ToSingle(lblLeave_Taken.Text);
        // Example: carry-over 5 + quota 20 + borrowed 2 - taken 10 gives 17. Encashment of 4
        // passes and 13 is stored as the balance; encashment of 18 shows the error quoting 17 and
        // nothing is saved. An encashment equal to the balance is allowed.
        if (fEncashment > fLeaveBal)
        {
            lblError.Text = "Encashment days should not be greater than calculated available leaves (" + fLeaveBal.ToString() + ")";
            return;
        }
        else
            lblError.Text = "";
        // The stored balance is the leave left after encashment; the other amounts are sent back
        // as they stand in the row.
        fLeaveBal -= fEncashment;

        objYearClosureEventdata.updateYearClosureModify( Convert.ToInt32(lblYearClosureId.Text),
            Convert.ToSingle(txt_Carry_PrevYear.Text), Convert.ToSingle(lblCurrent_Quota.Text), Convert.ToSingle(lblBorrow_NextYear.Text),
            Convert.ToSingle(lblLeave_Taken.Text), Convert.ToSingle(fLeaveBal), Convert.ToSingle(lblEncashment.Text)
            );
        // Leaving edit mode before rebinding makes the grid show the saved values as plain rows.
        grv_YearClosure.EditIndex = -1;
        bindGridYearClosure();

    }

    protected void grv_YearClosure_RowEditing(object sender, GridViewEditEventArgs e)
    {
        // The grid does not keep rows between postbacks once its data source is set by hand, so
        // each edit, cancel or page change rebinds from the stored filters.
        grv_YearClosure.EditIndex = e.NewEditIndex;
        lblError.Text = "";
        bindGridYearClosure();
    }

    #endregion

    #region Function for Binding the YearClosure Gridview
    /// <summary>
    /// Reads every filter from ViewState. Before View is clicked they are empty strings and the
    /// parent level id is 0, so the select runs with no filters applied.
    /// </summary>
    private void bindGridYearClosure()
    {

        dsYearClosure = objYearClosureEventdata.selectYearclosureDetailsForModify(Convert.ToString(ViewState["vsEmployeeName"]), Convert.ToString(ViewState["employeeCodeId"]),
            Convert.ToString(ViewState["employeeLevel"]), Convert.ToString(ViewState["employeeCategory"]), Convert.ToString(ViewState["employeeType"]),
            Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), Convert.ToString(ViewState["vsSwipeCard"]), (int)Convert.ToInt16(ViewState["parentLevelId"]));

        // Handles both an empty result set and an empty first table; export is enabled only while
        // rows are shown, which keeps the button tied to visible data.
        if (dsYearClosure.Tables.Count > 0 && dsYearClosure.Tables[0].Rows.Count > 0)
        {
            grv_YearClosure.DataSource = dsYearClosure;
            grv_YearClosure.DataBind();
            btnExportExcel.Enabled = true;
        }
        else
        {
            grv_YearClosure.DataSource = null;
            grv_YearClosure.DataBind();
            btnExportExcel.Enabled = false;
            Message(rm.GetString("Alert_Thereisnorecord", ci));
        }
    }

    protected void grv_YearClosure_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        grv_YearClosure.EditIndex = -1;
        lblError.Text = "";
        bindGridYearClosure();

    }

    protected void grv_YearClosure_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grv_YearClosure.PageIndex = e.NewPageIndex;
        lblError.Text = "";
        bindGridYearClosure();

    }
    #endregion



    protected void btn_Back_Click(object sender, EventArgs e)
    {
        // Returns to the year closure add page without keeping any filter.
        Response.Redirect("TA_UI_Transactions_YearClosureAdd.aspx");
    }
    protected void grv_YearClosure_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        // The border on the first cell is applied to every row type, headers included.
        e.Row.Cells[0].BorderColor = System.Drawing.Color.White;
        e.Row.Cells[0].BorderWidth = Unit.Pixel(1);
        e.Row.Cells[0].BorderStyle = BorderStyle.Solid;
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            LinkButton lb = new LinkButton();
            lb = (LinkButton)e.Row.Cells[0].Controls[0];
            // Default command texts are swapped for localized ones; in a non-edit row only the
            // Edit link exists, so the method returns there.
            if (lb.Text == "Edit")
            {
                lb.Text = rm.GetString("Grid_Edit", ci);
                return;
            }
            if (lb.Text == "Update")
            {
                lb.Text = rm.GetString("Grid_Update", ci);
                LinkButton lb1 = new LinkButton();
                // In the edit row, Controls[2] is taken to be the Cancel link that follows Update.
                lb1 = (LinkButton)e.Row.Cells[0].Controls[2];
                if (lb1.Text == "Cancel")
                {
                    lb1.Text = rm.GetString("btn_Cancel", ci);
                }
            }
        }

    }
    protected void btnExportExcel_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet dsExportExcel = new DataSet();
            if (Page.IsValid)
            {
                // Runs the same select as the grid, with the stored filters, so the export holds
                // every matching row and not just the current grid page.
                dsExportExcel = objYearClosureEventdata.selectYearclosureDetailsForModify(Convert.ToString(ViewState["vsEmployeeName"]), Convert.ToString(ViewState["employeeCodeId"]),
            Convert.ToString(ViewState["employeeLevel"]), Convert.ToString(ViewState["employeeCategory"]), Convert.ToString(ViewState["employeeType"]),
            Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), Convert.ToString(ViewState["vsSwipeCard"]), (int)Convert.ToInt16(ViewState["parentLevelId"]));
                
                // Looks up the table by the name "Table", while the code below uses Tables[0].
                if ((dsExportExcel.Tables["Table"] == null) || (dsExportExcel.Tables["Table"].Rows.Count == 0))
                {
                    Message(rm.GetString("Alert_Thereisnorecord", ci));
                    return;
                }

                // The renames and removals below act on the same DataSet object placed in Session,
                // so the export page sees the readable headers and none of the id or gender
                // columns.
                Session.Add("Export_ExcelData", dsExportExcel);

                if (dsExportExcel.Tables[0].Columns.Contains("Carry_PrevYear"))
                {
                    dsExportExcel.Tables[0].Columns["Carry_PrevYear"].ColumnName = "Carry Prev Year";
                }
                if (dsExportExcel.Tables[0].Columns.Contains("LeaveType"))
                {
                    dsExportExcel.Tables[0].Columns["LeaveType"].ColumnName = "Leave Type";
                }
                if (dsExportExcel.Tables[0].Columns.Contains("Current_Quota"))
                {
                    dsExportExcel.Tables[0].Columns["Current_Quota"].ColumnName = "Current Quota";
                }
                if (dsExportExcel.Tables[0].Columns.Contains("Borrow_NextYear"))
                {
                    dsExportExcel.Tables[0].Columns["Borrow_NextYear"].ColumnName = "Borrow Next Year";
                }
                if (dsExportExcel.Tables[0].Columns.Contains("Leave_Taken"))
                {
                    dsExportExcel.Tables[0].Columns["Leave_Taken"].ColumnName = "Leave Taken";
                }
                if (dsExportExcel.Tables[0].Columns.Contains("Available_Leaves"))
                {
                    dsExportExcel.Tables[0].Columns["Available_Leaves"].ColumnName = "Available Leaves";
                }
                if (dsExportExcel.Tables[0].Columns.Contains("YearClosureId"))
                {
                    dsExportExcel.Tables[0].Columns.Remove("YearClosureId");
                }

                if (dsExportExcel.Tables[0].Columns.Contains("LeaveTypeID"))
                {
                    dsExportExcel.Tables[0].Columns.Remove("LeaveTypeID");
                }
                if (dsExportExcel.Tables[0].Columns.Contains("EmployeeAutoId"))
                {
                    dsExportExcel.Tables[0].Columns.Remove("EmployeeAutoId");
                }
                if (dsExportExcel.Tables[0].Columns.Contains("Gender"))
                {
                    dsExportExcel.Tables[0].Columns.Remove("Gender");
                }

                // The dates come from the first load's year setting; without them the fields stay
                // empty and the query string carries blank dates.
                if (ViewState["vsstrFinancialYrFromDate"] != null)
                    strFinancialYrFromDate = Convert.ToString(ViewState["vsstrFinancialYrFromDate"]);
                if (ViewState["vsstrFinancialYrToDate"] != null)
                    strFinancialYrToDate = Convert.ToString(ViewState["vsstrFinancialYrToDate"]);
                // The report name and the financial year range travel to the export page in the
                // query string, and the rows travel through the session entry.
                Response.Redirect("../Reports/Excel_Export.aspx?ReportName=" + "Year Closure" + "&FrmDate=" + strFinancialYrFromDate + "&ToDate=" + strFinancialYrToDate);

            }

        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }            
                
           
    }       
    
}
