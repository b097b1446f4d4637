/*
 * Builds a report filter control with one cascading dropdown per organisation level, employee
 * criteria lists and a date range. On every load it reads the levels the session's user group may
 * see into dsLevels. It then draws one auto-postback dropdown per level into pnlLevel, two per
 * table row, and fills only the first with top-level entries. Choosing an entry fills the next
 * level with that entry's children from the same dsLevels, clears deeper levels and stores the
 * chosen id in Session["parentLevelId"]. On first load it also binds the category, type and
 * designation lists and sets default dates. Three server validators re-read both date boxes,
 * convert them with the session's MDateFormat, and reject a future date or a To date before From
 * with a localized alert.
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
using System.Reflection;
using System.Globalization;
using System.Threading;

public partial class UserControls_TA_uc_ReportFilter : System.Web.UI.UserControl
{
    /// <summary>
    /// Report filter with organisation levels, employee criteria and a date range that must not lie
    /// in the future and must run forwards.
    /// </summary>
    private cls_Common objCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private ResourceManager rm;
    private CultureInfo ci;
    cls_master_levels objMasterLevels = new cls_master_levels();
    /// <summary>
    /// Filled on every load from the session's level rights and user group; stays a DataSet with no
    /// tables when Session["UserGroupName"] is missing. Every level dropdown filters its first
    /// table by ParentId.
    /// </summary>
    DataSet dsLevels = new DataSet();
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// Number of level dropdowns, taken from the row count of the parent chain. It stays 0 when
    /// that chain is empty, and then no dropdowns are drawn.
    /// </summary>
    private int TotalLevelCount;

    /// <summary>
    /// Converted date strings. Page_Load sets them, and each validator overwrites them with what it
    /// reads from the text boxes at validation time.
    /// </summary>
    string strFromdate;
    string gstrDateFormat;
    string strTodate;

    /// <summary>
    /// Set only on first load; any value of 1 or more hides the employee criteria rows.
    /// </summary>
    int intIndividualUser = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The session's active language is used as the ResourceManager base name in
        // App_GlobalResources. Each language is therefore its own resource set, looked up with the
        // thread culture below.
        string sLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(sLanguage, Assembly.Load("App_GlobalResources"));
        // Must be set before LoadStrings and CreateDropDownList run, since both pass ci to every
        // rm.GetString call.
        ci = Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);

        if (Session["UserGroupName"] != null)
        {
            dsLevels = objMasterLevels.getOrgLevelUpdated(0, Convert.ToString(Session["LevelRights"]),
            0, Convert.ToString(Session["UserGroupName"]));
        }

        int MaxLevel = 0;
        // The dropdown count is the row count of the parent chain of the level id from
        // getMaxLevel; e.g. a chain of 4 rows gives dropdowns "1" to "4".
        // GetParentLevels_FromLevelID is called first and the rows are then read through
        // GetParentLevels on the same objCommon.
        MaxLevel = objMasterLevels.getMaxLevel();
        DataSet dsNewParentlevels = new DataSet();
        objCommon.GetParentLevels_FromLevelID(MaxLevel);
        dsNewParentlevels = objCommon.GetParentLevels();
        if (dsNewParentlevels.Tables[0].Rows.Count > 0)
        {
            TotalLevelCount = dsNewParentlevels.Tables[0].Rows.Count;
        }
        // The level lists are rebuilt on every load so their view state and change events still
        // work on postback.
        pnlLevel.Controls.Clear();
        // Dropdown IDs are the level numbers as strings. LoadDropDown finds the next level by ID +
        // 1, so the IDs must stay consecutive from 1.
        for (int iCtrlcnt = 1; iCtrlcnt <= TotalLevelCount; iCtrlcnt++)
        {
            //HTML TD start
            Literal lit = new Literal();
            // Two levels per table row: an odd level opens the <tr>, an even level closes it.
            if (iCtrlcnt % 2 == 1)
            {
                lit.Text = "<tr>";
            }
            else
            {
                lit.Text = "";
            }
            pnlLevel.Controls.Add(lit);

            //Label Control Creating
            Label lbl = new Label();
            // Row iCtrlcnt - 1 of the parent chain labels level iCtrlcnt, so the chain rows are
            // taken to be in level order.
            lbl.Text = "<td class='td'>" + dsNewParentlevels.Tables[0].Rows[iCtrlcnt - 1]["LevelName"] + " : </td><td class='td'>";
            lbl.Width = 129;
            pnlLevel.Controls.Add(lbl);

            CreateDropDownList(Convert.ToString(iCtrlcnt), iCtrlcnt);

            if (iCtrlcnt % 2 == 0)
            {
                Literal tr = new Literal();
                tr.Text = "</td></tr>";
                pnlLevel.Controls.Add(tr);
            }
            else
            {
                Literal tr = new Literal();
                tr.Text = "</td>";
                pnlLevel.Controls.Add(tr);
            }
        }
        // With an odd number of levels the last row is padded with two empty cells and closed;
        // e.g. 3 levels give a second row of one level plus padding.
        if (TotalLevelCount % 2 == 1)
        {
            Literal tr = new Literal();
            tr.Text = "<td class='td'></td><td class='td'></td></tr>";
            pnlLevel.Controls.Add(tr);
        }

        if (!IsPostBack)
        {

            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
            // Only the rows are hidden; the category, type and designation lists below are still
            // bound for individual users.
            if (intIndividualUser >= 1)
            {
                trEmployeeCategoryType.Visible = false;
                trEmployeeDesGender.Visible = false;
                trEmployeenameId.Visible = false;
            }
            BindingEmployeeCategoryandType();
            FillDesignation();
            // Titles are added again just before rendering, since the tooltips set at bind time
            // are not kept through postbacks.
            this.ddlDesignation.PreRender += new EventHandler(LB_PreRender);

            // Carries the session's IDateFormat into the rendered page.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]); 

            // Defaults the range to the start of the current month through today, shown in the
            // session's MDateFormat.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Session["MDateFormat"].ToString());
            // Today's short date string is parsed back and reformatted in MDateFormat, which drops
            // the time part.
            txtToDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
        }

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        // The entered dates are converted from the display format on every load, so later code
        // reads parseable strings.
        strFromdate = txtFromDate.Text; 
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
    } 
    /// <summary>
    /// Runs on every load, postbacks included, and depends on Page_Load having created rm and read
    /// ci first.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
        reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        // These assume each list already holds a static first item in markup; an empty list throws
        // here.
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci); 
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci); 
    }

    /// <summary>
    /// Binds the category and type lists, each only when its query returns rows; with no rows the
    /// list keeps just its markup items. Every item, including a static first item, gets its own
    /// text as a title tooltip.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet dschecks = new DataSet();
        // A null DataSet skips both binding and tooltips. A non-null one is expected to have at
        // least one table.
        dschecks = objEmployee.SelectCategoryDetailsEmployee("");

        if (dschecks != null)
        {
            if (dschecks.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = dschecks;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            // Disposing after DataBind is fine, since DataBind has already copied the rows into
            // list items.
            dschecks.Dispose();
            foreach (ListItem item in ddlEmpCatagory.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
        DataSet dschecksEmpType = new DataSet();
        dschecksEmpType = objEmployee.SelectTypeDetailsEmployee("");
        if (dschecksEmpType != null)
        {
            if (dschecksEmpType.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dschecksEmpType;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            dschecksEmpType.Dispose();
            foreach (ListItem item in ddlEmpType.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }

    /// <summary>
    /// Binds designations by TitleName and TitleId in the same way as the category list, and titles
    /// each item with its text.
    /// </summary>
    private void FillDesignation()
    {
        DataSet dschecks = new DataSet();
        dschecks = objEmployee.select_CommonDesignation();

        if (dschecks != null)
        {
            if (dschecks.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = dschecks;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();
            }
            dschecks.Dispose();
            foreach (ListItem item in ddlDesignation.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }

    /// <summary>
    /// Attached to ddlDesignation.PreRender in Page_Load; rewrites every item's title from its
    /// current text.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem item in ddlDesignation.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }

    /// <summary>
    /// Server validator for the From box. It converts the text with the session's MDateFormat,
    /// parses it with DateTime.Parse under the thread culture and compares it with today. A failure
    /// to convert or parse lands in the catch and marks the date invalid without an alert.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime dtToday = Convert.ToDateTime(DateTime.Today.Date);
            DateTime dtSelectedFromDate = DateTime.Parse(strFromdate);
            // TimeSpan.Days truncates toward zero, so a time of day never pushes a date into the
            // next day; e.g. today at 23:00 gives Days = 0 and passes.
            TimeSpan diff1 = dtSelectedFromDate.Subtract(dtToday); 
            int daysDiff1 = diff1.Days;

            // Today or any earlier day passes; e.g. tomorrow gives Days = 1 and fails.
            if (daysDiff1 <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                // Registered with the type and key "Alert", like the other two validators. When
                // several of them fail on one postback, only the first registered alert is
                // emitted.
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_EnterValidFromDate", ci) + "');", true);
                e.IsValid = false;
            }
        }
        catch { e.IsValid = false; }
    }

    /// <summary>
    /// Same check as ValidateFromDate, applied to the To box with its own alert text; today or any
    /// earlier day passes.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);


            DateTime dtToday = Convert.ToDateTime(DateTime.Today.Date);
            DateTime dtSelectedToDate = DateTime.Parse(strTodate);
            TimeSpan diff = dtSelectedToDate.Subtract(dtToday); 

            int daysDiff = diff.Days; 
            if (daysDiff <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_EnterValidToDate", ci) + "');", true);  
                e.IsValid = false;
            }
        }
        catch { e.IsValid = false; }
    }


    /// <summary>
    /// Checks only the order of the two dates. Both are converted and parsed again here, so it does
    /// not depend on the other validators having run. If either date fails to parse, the catch
    /// fails this validator too, with no alert.
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;

            strTodate = txtToDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime dtTodate = DateTime.Parse(strTodate);
            DateTime dtFromdate = DateTime.Parse(strFromdate);
            // Days is To minus From; e.g. From the 10th and To the 12th gives 2.
            TimeSpan diff = dtTodate.Subtract(dtFromdate);
            int daysDiff = diff.Days;

            // Equal dates pass (0 days); a To date one day before From gives -1 and fails.
            if (daysDiff >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_SelectvaliddatecomparewithFromdate", ci) + "');", true);  
                e.IsValid = false;
            }
        }
        catch { e.IsValid = false; }
    }

    /// <summary>
    /// Adds one auto-postback dropdown, whose ID is the level number, plus a spacer to pnlLevel.
    /// Only level 1 gets data: rows whose ParentId is 0. Deeper levels start with just the Select
    /// entry until LoadDropDown fills them.
    /// </summary>
    private void CreateDropDownList(string ID, int Count)
    {
        DropDownList ddlLevelInOrder = new DropDownList();
        ddlLevelInOrder.ID = ID;
        if (Count == 1)
        {
            DataTable dtLevel1 = new DataTable();
            // RowFilter is set on the shared DefaultView, and LoadDropDown changes it later.
            // ToTable copies the filtered rows so this list does not depend on the view
            // afterwards.
            dsLevels.Tables[0].DefaultView.RowFilter = "ParentId = 0";
            dtLevel1 = dsLevels.Tables[0].DefaultView.ToTable();
            ddlLevelInOrder.DataSource = dtLevel1;
            ddlLevelInOrder.DataValueField = "id";
            ddlLevelInOrder.DataTextField = "name";
            ddlLevelInOrder.DataBind();
        }
        // The localized "Select" entry is always at index 0, and the change handler reads index 0
        // as no selection.
        ddlLevelInOrder.Items.Insert(0, rm.GetString("Select", ci));
        ddlLevelInOrder.CssClass = "dlist";
        ddlLevelInOrder.Width = Unit.Pixel(185);
        ddlLevelInOrder.AutoPostBack = true;
        // The handler is attached again on every load because the dropdowns are recreated each
        // time.
        ddlLevelInOrder.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
        pnlLevel.Controls.Add(ddlLevelInOrder);

        Literal lt = new Literal();
        lt.Text = "&nbsp;&nbsp;";
        pnlLevel.Controls.Add(lt);

        foreach (ListItem item in ddlLevelInOrder.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    } 
    /// <summary>
    /// The sender's ID is its level number. Picking a real entry stores its id as parentLevelId and
    /// fills the next level; e.g. choosing id 12 in dropdown "2" fills "3" with rows whose ParentId
    /// is 12 and resets "4" onward. Index 0 passes -1 and is never converted to an int.
    /// </summary>
    protected void OnSelectedIndexChanged(object sender, EventArgs e)
    {
        string ddlType;

        DropDownList ddlLevelInOrder = (DropDownList)sender;
        ddlType = ddlLevelInOrder.ID;
        if (ddlLevelInOrder.SelectedIndex != 0)
        {
            int SelectedLevel = Convert.ToInt32(ddlLevelInOrder.SelectedValue);
            Session["parentLevelId"] = SelectedLevel;

            LoadDropDown(Convert.ToInt32(ddlType), SelectedLevel);
            return;
        }

        LoadDropDown(Convert.ToInt32(ddlType), -1);
    }

    /// <summary>
    /// Same cascade as in the mandatory control: a value fills the next level and clears deeper
    /// ones, and -1 clears everything below and sets parentLevelId from the level above, or 0.
    /// </summary>
    private void LoadDropDown(int DropDownId, int SelectedLevel)
    {
        if (SelectedLevel != -1)
        {
            // Null past the last level, e.g. when choosing in the last dropdown. Then nothing is
            // filled and the loop below does not run either.
            DropDownList ddlLevel = (DropDownList)this.pnlLevel.FindControl(Convert.ToString(DropDownId + 1));
            if (ddlLevel != null)
            {
                ddlLevel.Items.Clear();
                DataTable dtlevelWise = new DataTable();
                // SelectedLevel is an int, so the filter is always a plain numeric comparison.
                dsLevels.Tables[0].DefaultView.RowFilter = "ParentId = " + SelectedLevel;
                dtlevelWise = dsLevels.Tables[0].DefaultView.ToTable();
                ddlLevel.DataSource = dtlevelWise;
                ddlLevel.DataTextField = "name";
                ddlLevel.DataValueField = "id";
                ddlLevel.DataBind();
                ddlLevel.Items.Insert(0, rm.GetString("Select", ci));

                foreach (ListItem item in ddlLevel.Items)
                {
                    item.Attributes.Add("title", item.Text);
                }
            }

            // Levels two or more below the changed one are reset to only Select, since the parent
            // of their parent has changed.
            for (int i = DropDownId + 2; i <= TotalLevelCount; i++)
            {
                DropDownList ddlLevelTemp = (DropDownList)this.pnlLevel.FindControl(Convert.ToString(i));

                if (ddlLevelTemp != null)
                {
                    ddlLevelTemp.Items.Clear();
                    ddlLevelTemp.Items.Insert(0, rm.GetString("Select", ci));
                }
            }
        }
        else
        {
            // Clears every level below the reset one; e.g. resetting level 2 of 4 leaves levels 3
            // and 4 with only Select.
            for (int i = DropDownId + 1; i <= TotalLevelCount; i++)
            {
                DropDownList ddlLevel = (DropDownList)this.pnlLevel.FindControl(Convert.ToString(i));

                if (ddlLevel != null)
                {
                    ddlLevel.Items.Clear();
                    ddlLevel.Items.Insert(0, rm.GetString("Select", ci));
                }
            }
            // For level 1 no control "0" exists, so parentLevelId becomes 0. For deeper levels it
            // takes the level above's SelectedValue, which is the Select entry's text when that
            // level shows Select.
            DropDownList ddlParentLevel = (DropDownList)this.pnlLevel.FindControl(Convert.ToString(DropDownId - 1));

            if (ddlParentLevel != null)
            {
                Session["parentLevelId"] = ddlParentLevel.SelectedValue;
                return;
            }
            Session["parentLevelId"] = 0;
        }
    }

}
