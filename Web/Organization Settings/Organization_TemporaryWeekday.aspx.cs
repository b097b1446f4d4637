/*
 * Lets a user set up a temporary weekday: a date range, a closing time, a reason, organization
 * levels chosen in a tree, and the shifts that cover the closing time. Page_Load registers
 * localized client alert texts. On the first request it builds the level tree through getNodes and
 * the recursive getChildNodes, which also fill the date, time and reason boxes from the stored
 * record for TempWeekId. LoadShift lists shifts for the checked levels whose start and end bound
 * the closing time, and getShiftByWeekDayId ticks the stored ones. btn_Save_Click checks the
 * active year, holidays and overlaps, then saves through obj and returns to the list page.
 */
using System;
using System.Data;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using DataAccessLayer;
using BusinessAccessLayer.BLL;



public partial class Organization_Settings_Organization_TemporaryWeekday : Base.BasePage
{
    userRightsEventData objClass = new userRightsEventData();
    /// <summary>
    /// Data object behind every temporary weekday query on this page: levels, shifts, holiday and
    /// overlap checks, and the insert/update.
    /// </summary>
    TempWeekdayEvendata obj = new TempWeekdayEvendata();
    cls_Common objcls_Common = new cls_Common();
    /// <summary>
    /// Holds the result table returned by InsertWeekday in btn_Save_Click; getNodes declares its
    /// own local ds rather than using this one.
    /// </summary>
    DataSet ds = new DataSet();
    /// <summary>
    /// rm and ci are assigned at the start of Page_Load, before LoadStrings and every click handler
    /// read them.
    /// </summary>
    ResourceManager rm;
    System.Globalization.CultureInfo ci;
    string gstrDateFormat;
    int gintHolidayCount;
    /// <summary>
    /// strFromdate and strTodate are used only by CompareDate; LoadShift declares its own local
    /// strFromdate.
    /// </summary>
    String strFromdate;
    String strTodate;

    /// <summary>
    /// Read from the TempWeekDayId query value only on the first, non-postback request. ASP.NET
    /// builds a new page instance for each request, so during postbacks such as the Save or Load
    /// Shift clicks this field holds 0.
    /// </summary>
    int TempWeekId = 0;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string StrLang = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language value is used as the resource base name, for example
        // "Resources.Resource_AR", so every later GetString call resolves against that language.
        rm = new System.Resources.ResourceManager(StrLang, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // The Arabic resource set gets right-to-left tree line images.
        if (StrLang == "Resources.Resource_AR")
        {
            tvLevel.LineImagesFolder = "../dist/img/TreeLineImage_RTL";
        }

        // Must follow the assignment of rm and ci, because LoadStrings reads both.
        LoadStrings(ci);

        // Passes localized alert texts to client functions as positional arguments, so the order
        // of the GetString calls must match the parameter order of MaxLengthh, SetAlertMessages
        // and SetAlertCheckDate. Each text is wrapped in single quotes.
        string strScriptHygiene = "";
        strScriptHygiene += "<script language='javascript'>";
        strScriptHygiene += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";

        strScriptHygiene += "SetAlertMessages('" + rm.GetString("Alert_FillWeekdayFromDate", ci) + "','" + rm.GetString("Alert_FillWeekdayToDate", ci) +
            "','" + rm.GetString("Alert_FillClosingTime", ci) + "','" + rm.GetString("Alert_FillReasons", ci) + "','" + rm.GetString("Alert_Are_you_sure_to_Save", ci) +
           "','" + rm.GetString("Alert_SelectShift_TempWeekDay", ci) + "','" + rm.GetString("Alert_NotValidShiftForLevels_TempWeekDay", ci) + "','" + rm.GetString("Alert_ClickLoadShift", ci) + "');";

        strScriptHygiene += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) +
        "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) +
        "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) +
        "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) +
        "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) +
        "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";

        strScriptHygiene += "</script>";
        // This runs on every request, postbacks included, so the client always has the alert
        // texts.
        Page.RegisterStartupScript("SetAlertMessages", strScriptHygiene);

        if (!Page.IsPostBack)
        {
            if (Request.QueryString["TempWeekDayId"] != null)
            {
                TempWeekId = Convert.ToInt32(Request.QueryString["TempWeekDayId"].ToString());
                // In edit mode this first builds the tree, loads shifts and ticks the stored ones.
                // getNodes on the next line then clears the tree and builds it again, re-checking
                // the stored levels.
                getShiftByWeekDayId(TempWeekId);
            }
            getNodes();
            // Hidden fields pass the session date and time formats to the client-side date checks.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            Hidden2.Value = Convert.ToString(Session["ITimeFormat"]);

            if (TempWeekId != 0)
            {
                // An existing record opened for edit is shown without its Save button.
                btn_Save.Visible = false;
            }
        }
    }

    public void getShiftByWeekDayId(Int32 Id)
    {
        // The order matters: getNodes checks the stored levels and fills txt_closingtime, and
        // LoadShift reads both of these to pick which shifts to list.
        getNodes();
        LoadShift();
        System.Data.DataSet objDS = obj.GetShiftByWeekDayId(Id);
        if (objDS != null)
        {
            if (objDS.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < objDS.Tables[0].Rows.Count; i++)
                {
                    // Stored ShiftId values are matched against the list item values. A stored
                    // shift that LoadShift did not list is skipped without notice.
                    ListItem lstValue = cklstShift.Items.FindByValue(Convert.ToString(objDS.Tables[0].Rows[i]["ShiftId"]));
                    if (lstValue != null)
                    {
                        lstValue.Selected = true;
                    }
                }

                // Compares counts only. For example, 3 stored rows and 3 listed shifts tick the
                // All box, whether or not every row found a matching item.
                if (objDS.Tables[0].Rows.Count == cklstShift.Items.Count)
                {
                    cbAll.Checked = true;
                }
            }
        }
    }

    private void LoadStrings(CultureInfo ci)
    {
        lblMandatory.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lbl_Header.Text = rm.GetString("OrganizationSettings_TemporaryWeekDay_TemporaryWeekDaySetting", ci);
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
        lbl_TempWeekFromDate.Text = rm.GetString("Reports_Date", ci);
        lbl_TempWeekToDate.Text = rm.GetString("OnDuty_OutDate", ci);
        lbl_Reason.Text = rm.GetString("email_Reason", ci);
        lbl_ClosingTime.Text = rm.GetString("TemporaryWeekDaySetting_ClosingTime", ci);
        // The two non-breaking spaces put a gap before the localized button text.
        btn_Save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        cus_ComDate.ErrorMessage = rm.GetString("Msg_GrearterThanFrmDate", ci);
        lblLoading.Text = rm.GetString("ProgressBarText", ci);
        btnLoadShift.Text = "&nbsp;&nbsp;" + rm.GetString("lbl_LoadShift", ci);
    }

    public void LoadShift()
    {
        string strAlert = "";

        // Set to "1" at the start of every call, including the paths that end with an alert.
        hdfLoadShift.Value = "1";
        cklstShift.DataSource = null;
        // Any earlier "All" tick is cleared because the list is about to be rebuilt.
        cbAll.Checked = false;

        string strLevelId = "";
        // Checked level values are joined into a comma list, for example "4,7,12", which
        // LoadShiftByLevels takes as its filter.
        TreeNodeCollection checkedNodes = tvLevel.CheckedNodes;
        if (checkedNodes.Count > 0)
        {
            TreeNode[] targetArray = new TreeNode[checkedNodes.Count];
            checkedNodes.CopyTo(targetArray, 0);
            foreach (TreeNode node in targetArray)
            {
                if (strLevelId == string.Empty)
                {
                    strLevelId = node.Value;
                }
                else
                {
                    strLevelId += "," + node.Value;
                }
            }

            DataSet dsLoadShift = new DataSet();
            dsLoadShift = obj.LoadShiftByLevels(strLevelId);
            // Only the first table of the result is read.
            if (dsLoadShift.Tables[0].Rows.Count > 0)
            {
                DataView dv;
                String strFromdate = "1900-01-01";
                // Combines the closing time with a fixed base date, for example "1900-01-01 06:30
                // PM". An empty or unparsable closing time makes DateTime.Parse throw, and this
                // method does not catch it.
                DateTime dt = DateTime.Parse(strFromdate + " " + txt_closingtime.Text.Trim());
                int hours = dt.Hour % 12;

                // A closing time containing "AM" is moved to the next base day, so "02:00 AM"
                // becomes 1900-01-02 02:00 and is compared against shift bounds on that day.
                if (txt_closingtime.Text.Trim().Contains("AM"))
                {
                    strFromdate = "1900-01-02";
                    dt = dt.AddDays(1);
                }

                dv = new DataView();
                dv = dsLoadShift.Tables[0].DefaultView;
                // Keeps the shifts where Shift_StartTime <= closing time <= Shift_EndTime. dt is
                // inserted as text through its default ToString under the current culture.
                dv.RowFilter = "Shift_StartTime<= '" + dt + "' and Shift_EndTime>='" + dt + "'";
                DataTable dtAv = dv.ToTable();

                if (dtAv.Rows.Count > 0)
                {
                    // Matching shifts are bound by Shift_Id and Shift_ShortName, which
                    // getShiftByWeekDayId and getSelectedShift rely on, and the shift row is made
                    // visible.
                    cklstShift.DataSource = dtAv;
                    cklstShift.DataValueField = "Shift_Id";
                    cklstShift.DataTextField = "Shift_ShortName";
                    cklstShift.DataBind();
                    trShiftLoad.Attributes.Add("style", "display:''");
                }
                else
                {
                    // No shift covers the closing time: the list is emptied, the row is hidden, an
                    // alert is shown, and focus returns to the closing time box.
                    cklstShift.Items.Clear();
                    cklstShift.DataSource = null;
                    cklstShift.DataBind();
                    trShiftLoad.Attributes.Add("style", "display:none");
                    strAlert = rm.GetString("Alert_NoShiftForThsClosingTime_TempWeekday", ci);
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strAlert + "');", true);
                    txt_closingtime.Focus();
                    return;
                }
            }
            else
            {
                // The checked levels have no shifts at all, so the list is emptied and the row is
                // hidden.
                cklstShift.Items.Clear();
                cklstShift.DataSource = null;
                cklstShift.DataBind();
                trShiftLoad.Attributes.Add("style", "display:none");
                strAlert = rm.GetString("Alert_NotValidShiftForLevels_TempWeekDay", ci);
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strAlert + "');", true);
            }
        }
        else
        {
            // With no level checked, no query is made; the user is sent back to the tree.
            cklstShift.Items.Clear();
            cklstShift.DataSource = null;
            cklstShift.DataBind();
            trShiftLoad.Attributes.Add("style", "display:none");

            strAlert = rm.GetString("Alert_SelectLevels_TempWeekday", ci);
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + strAlert + "');", true);
            tvLevel.Focus();
        }
    }

    public void getNodes()
    {
        try
        {
            DataSet dsTempLevels = new DataSet();
            // Clears the tree first so that calling this method again rebuilds it instead of
            // adding duplicate roots.
            tvLevel.Nodes.Clear();
            dsTempLevels = obj.GetTemporaryWeekdayLevels(TempWeekId);

            string strLevelId = "";

            if (dsTempLevels != null)
            {
                if (dsTempLevels.Tables.Count > 0)
                {
                    if (dsTempLevels.Tables[0].Rows.Count > 0)
                    {
                        // The columns of row 0 are read by position: from date, to date, closing
                        // time, reason, then the level id, which may be null.
                        txtWeekFromDate.Text = dsTempLevels.Tables[0].Rows[0][0].ToString();
                        txtWeekToDate.Text = dsTempLevels.Tables[0].Rows[0][1].ToString();
                        txt_closingtime.Text = dsTempLevels.Tables[0].Rows[0][2].ToString();
                        txt_Reason.Text = dsTempLevels.Tables[0].Rows[0][3].ToString();

                        if (dsTempLevels.Tables[0].Rows[0][4] != DBNull.Value)
                        {
                            strLevelId = Convert.ToString(dsTempLevels.Tables[0].Rows[0][4]);
                        }
                    }
                }
            }

            string[] strGetLevelID = strLevelId.Split(',');


            GetReports objreports = new GetReports();
            DataSet ds = new DataSet();
            // Only rows with parentid 0 become roots here. getChildNodes attaches each root's
            // descendants.
            ds = objreports.SelectLevelDetails();
            for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
            {
                TreeNode node = new TreeNode();

                if (Convert.ToInt16(ds.Tables[0].Rows[i]["parentid"]) == 0)
                {
                    DropDownList ddLevels = new DropDownList();
                    ddLevels.DataTextField = Convert.ToString(ds.Tables[0].Rows[i]["Name"]);
                    ddLevels.DataBind();
                    node.Text = Convert.ToString(ds.Tables[0].Rows[i]["Name"]);
                    node.Value = Convert.ToString(ds.Tables[0].Rows[i]["id"]);
                    node.Expanded = true;
                    node.SelectAction = TreeNodeSelectAction.SelectExpand;
                    // Convert.ToInt16 throws OverflowException for any id above 32767.
                    getChildNodes(node, Convert.ToInt16(ds.Tables[0].Rows[i]["id"]), strLevelId);

                    if (TempWeekId != 0)
                    {
                        // Every row of the stored result is checked, so a record whose levels are
                        // spread over several rows ticks each matching node.
                        foreach (DataRow dr in dsTempLevels.Tables[0].Rows)
                        {
                            if (dr["LevelId"].ToString() == node.Value)
                            {
                                node.Checked = true;
                            }
                        }
                    }

                    node.Target = "FrameCon";
                    tvLevel.Nodes.Add(node);
                }
            }
            ds.Dispose();
        }
        catch (Exception ex)
        {
            // Exceptions are rethrown with their original stack.
            throw;
        }
    }

    /// <summary>
    /// Adds every level whose parentId equals menuNo under parent, then recurses into each child.
    /// The recursion stops at a level that has no children. Each call queries the stored levels and
    /// the full level list again, so there are two queries for each node visited.
    /// </summary>
    public void getChildNodes(System.Web.UI.WebControls.TreeNode parent, Int16 menuNo, string strLevelID)
    {
        DataSet dsTempLevels = new DataSet();
        dsTempLevels = obj.GetTemporaryWeekdayLevels(TempWeekId);
        string strLevelId = string.Empty;

        if (dsTempLevels != null)
        {
            if (dsTempLevels.Tables.Count > 0)
            {
                if (dsTempLevels.Tables[0].Rows.Count > 0)
                {
                    if (dsTempLevels.Tables[0].Rows[0]["LevelId"] != DBNull.Value)
                    {
                        strLevelId = Convert.ToString(dsTempLevels.Tables[0].Rows[0]["LevelId"]);
                    }
                }
            }
        }

        string[] strGetLevelID = strLevelId.Split(',');

        GetReports objreports = new GetReports();
        DataSet ds = new DataSet();
        ds = objreports.SelectLevelDetails();
        TreeNode childNode;
        int recordChild = 0;
        // The first pass only counts the children, and nodes are built only when the count is
        // non-zero. The second pass, which uses the same filter, does the building.
        for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
        {
            if (Convert.ToInt16(ds.Tables[0].Rows[i]["parentId"]) == menuNo)
            {
                recordChild = recordChild + 1;
            }
        }

        if (recordChild != 0)
        {
            for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
            {
                if (Convert.ToInt16(ds.Tables[0].Rows[i]["parentId"]) == menuNo)
                {
                    childNode = new TreeNode();
                    childNode.Text = Convert.ToString(ds.Tables[0].Rows[i]["Name"]);
                    childNode.Value = Convert.ToString(ds.Tables[0].Rows[i]["Id"]);
                    childNode.Expanded = true;
                    childNode.SelectAction = TreeNodeSelectAction.SelectExpand;

                    if (TempWeekId != 0)
                    {
                        // Uses the same rule as the roots: a child is checked when any stored
                        // row's LevelId equals its value.
                        foreach (DataRow dr in dsTempLevels.Tables[0].Rows)
                        {
                            if (dr["LevelId"].ToString() == childNode.Value)
                            {
                                childNode.Checked = true;
                            }
                        }
                    }

                    childNode.Target = "FrameCon";
                    parent.ChildNodes.Add(childNode);
                    getChildNodes(childNode, Convert.ToInt16(ds.Tables[0].Rows[i]["id"]), strLevelID);
                }
            }
        }
        ds.Dispose();
    }

    /// <summary>
    /// Server check for the date range. Both texts are converted from the session MDateFormat and
    /// parsed. The range is valid when the whole-day difference is zero or more: equal dates give 0
    /// and pass, while a to date one day before the from date gives -1 and fails.
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtWeekFromDate.Text;
            strTodate = txtWeekToDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objcls_Common.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objcls_Common.DateConvertion(gstrDateFormat, strFromdate);
            DateTime dtTo = DateTime.Parse(strTodate);
            DateTime dtFrom = DateTime.Parse(strFromdate);
            TimeSpan ts = dtTo.Subtract(dtFrom);
            int day = ts.Days;
            if (day >= 0)
                e.IsValid = true;
            else
                e.IsValid = false;
        }
        catch
        { }
    }

    /// <summary>
    /// Returns the selected shift values comma-joined in list order, for example "3,8", or an empty
    /// string when none is selected.
    /// </summary>
    public string getSelectedShift()
    {
        string strSelectedShift = "";

        if (cklstShift != null)
        {
            if (cklstShift.Items.Count > 0)
            {
                for (int i = 0; i < cklstShift.Items.Count; i++)
                {
                    if (cklstShift.Items[i].Selected)
                    {
                        if (strSelectedShift == string.Empty)
                        {
                            strSelectedShift = cklstShift.Items[i].Value;
                        }
                        else
                        {
                            strSelectedShift = strSelectedShift + "," + cklstShift.Items[i].Value;
                        }
                    }
                }
            }
        }
        return strSelectedShift;
    }


    protected void btn_Save_Click(object sender, EventArgs e)
    {
        string strSelectedShift = "";
        string strLevelId = string.Empty;
        string strNodeValue = string.Empty;
        StringWriter writer = new StringWriter();

        // Page.IsValid covers the page's validators, including the CompareDate check on the date
        // range.
        if (Page.IsValid)
        {
            try
            {

                TreeNodeCollection checkedNodes = tvLevel.CheckedNodes;
                if (checkedNodes.Count > 0)
                {
                    TreeNode[] targetArray = new TreeNode[checkedNodes.Count];
                    checkedNodes.CopyTo(targetArray, 0);

                    // Checked levels go two ways: as an XML-serialized table with an Int32 LevelId
                    // column for the overlap check and the save, and as a comma list for the
                    // holiday check. A non-numeric node value makes the row assignment throw.
                    DataTable dt = new DataTable("Ta_Tbl_Temporary_WeeklyOff_Levels");
                    DataColumn levelColumns = new DataColumn("LevelId", System.Type.GetType("System.Int32"));
                    dt.Columns.Add(levelColumns);

                    foreach (TreeNode node in targetArray)
                    {
                        DataRow drv = dt.NewRow();
                        drv.BeginEdit();
                        drv["LevelId"] = node.Value;
                        drv.EndEdit();
                        dt.Rows.Add(drv);

                        if (strLevelId == string.Empty)
                        {
                            strLevelId = node.Value;
                        }
                        else
                        {
                            strLevelId += "," + node.Value;
                        }
                    }

                    if (dt.Rows.Count > 0)
                    {
                        // The table is written only when it has rows; otherwise writer stays
                        // empty.
                        dt.WriteXml(writer);
                    }
                }
                else
                {
                    // At least one level must be checked before anything is saved.
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Organizationdetailscannotbeempty", ci) + "');", true);
                    return;
                }

                strSelectedShift = getSelectedShift();

                int Emp_Id = Convert.ToInt32(Session["EmpAutoID"]);
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                String gFromDate = "";
                gFromDate = objcls_Common.DateConvertion(gstrDateFormat, txtWeekFromDate.Text);
                String gToDate = "";
                gToDate = objcls_Common.DateConvertion(gstrDateFormat, txtWeekToDate.Text);
                DataSet ObjDTEventyear = new DataSet();
                DateTime ObjComFDate;
                ObjComFDate = new DateTime();
                DateTime ObjComTDate;
                ObjComTDate = new DateTime();
                // Year bounds that are missing or null stay at DateTime.MinValue, the value of new
                // DateTime().
                ObjDTEventyear = objcls_Common.GetYearsetting();
                if (ObjDTEventyear != null)
                {
                    if (ObjDTEventyear.Tables[0].Rows.Count > 0)
                    {
                        if (ObjDTEventyear.Tables[0].Rows[0]["FromDate"] != DBNull.Value)
                        {
                            ObjComFDate = DateTime.Parse(ObjDTEventyear.Tables[0].Rows[0]["FromDate"].ToString());
                        }
                        if (ObjDTEventyear.Tables[0].Rows[0]["ToDate"] != DBNull.Value)
                        {
                            ObjComTDate = DateTime.Parse(ObjDTEventyear.Tables[0].Rows[0]["ToDate"].ToString());
                        }
                    }
                }

                DateTime GdtDate = DateTime.Now.Date;
                DateTime ObjComEntDate = Convert.ToDateTime(gFromDate);
                DateTime ObjComEntTDate = Convert.ToDateTime(gToDate);


                // Both entered dates must lie inside the active year, bounds included. A from date
                // inside the year with a to date past its end is rejected. If the year row has no
                // ToDate, its bound stays at MinValue, so every entry fails this check.
                if (!(((ObjComFDate <= ObjComEntDate) && (ObjComEntDate <= ObjComTDate))) || !((ObjComFDate <= ObjComEntTDate) && (ObjComEntTDate <= ObjComTDate)))
                {
                    String strRObj = rm.GetString("TemporaryWeekDaySetting_ActiveYear", ci);
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("TemporaryWeekDaySetting_ActiveYear", ci) + "');", true);
                    txtWeekFromDate.Focus();
                    return;
                }

                // Id 0 and mode "I" ask how many holidays fall in the range for these levels. Any
                // positive count stops the save.
                gintHolidayCount = obj.CheckTempWeekDayHoliday_Insert(0, gFromDate, gToDate, "I", strLevelId);
                if (gintHolidayCount > 0)
                {
                    string strRObj = rm.GetString("TemporaryWeekDaySetting_HolidayExists", ci);
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("TemporaryWeekDaySetting_HolidayExists", ci) + "');", true);
                    return;
                }

                // A result of 0 means no existing temporary weekday clashes with these dates,
                // levels, closing time and shifts. Any other value is reported as already
                // existing.
                int gintDept = obj.CheckTempWeekDay_Insert(gFromDate, gToDate, writer.ToString(), txt_closingtime.Text.Trim(), strSelectedShift);

                if (gintDept == 0)
                {
                    if (TempWeekId != 0)
                    {
                        // The closing time is normalized to "hh:mm tt", so "6:30 PM" becomes
                        // "06:30 PM". Single quotes in the reason are doubled, so "it's" is passed
                        // as "it''s". A non-zero TempWeekId selects the update path.
                        ds = obj.InsertWeekday(gFromDate, gToDate, Convert.ToDateTime(txt_closingtime.Text).ToString("hh:mm tt"), txt_Reason.Text.Replace("'", "''"), Emp_Id, writer.ToString(), TempWeekId, strSelectedShift);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The update path reports success with the text "updated". After the
                            // alert, the browser is sent back to the list page.
                            if (ds.Tables[0].Rows[0][0].ToString() == "updated")
                            {
                                string strAlert = "alert('" + rm.GetString("Alert_SelectedTemporaryWeekDaymodifiedSuccessfully", ci) + "');location.replace('Organization_Tempweekdaylist.aspx?');";
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, true);
                            }
                            else
                            {
                                // An empty result table shows no message here. Any other first
                                // value reports that the record cannot be modified.
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_TemporaryWeekDaycannotbeModified", ci) + "');", true);
                                return;
                            }
                        }
                    }
                    else
                    {
                        // An id of 0 asks InsertWeekday to create a new record, which reports
                        // success with "1".
                        ds = obj.InsertWeekday(gFromDate, gToDate, Convert.ToDateTime(txt_closingtime.Text).ToString("hh:mm tt"), txt_Reason.Text.Replace("'", "''"), Emp_Id, writer.ToString(), 0, strSelectedShift);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            if (ds.Tables[0].Rows[0][0].ToString() == "1")
                            {
                                string strAlert = "alert('" + rm.GetString("Alert_TemporaryWeekdaySavedSuccessfully", ci) + "');location.replace('Organization_Tempweekdaylist.aspx?');";
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, true);
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_TemporaryWeekDaycannotbeadded", ci) + "');", true);
                                return;
                            }
                        }
                    }
                }
                else
                {
                    String strAlert = rm.GetString("TemporaryWeekDaySetting_Already_Exists", ci);
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("TemporaryWeekDaySetting_Already_Exists", ci) + "');", true);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception in the save steps is written into the response instead of being
                // shown as an alert.
                Response.Write(ex);
            }
        }
        else
        {
            // Reached when a validator failed, for example when the to date is before the from
            // date.
            String strAlert = rm.GetString("Msg_GrearterThanFrmDate", ci);
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_GrearterThanFrmDate", ci) + "');", true);
            txtWeekFromDate.Focus();
            return;
        }
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        // Returns to the list page without saving.
        Response.Redirect("Organization_Tempweekdaylist.aspx");
    }

    protected void btnLoadShift_Click(object sender, EventArgs e)
    {
        // Rebuilds the shift list from the currently checked levels and closing time. Because the
        // list is rebound and the All box is reset, earlier selections are dropped.
        LoadShift();
    }
}
