/*
 * Shows one shift pattern, picked by the PatternId query-string value, read-only, with buttons to
 * modify, delete, restore or permanently delete it. On every request Page_Load loads the language
 * resources, applies the user's rights and the stylesheets, then builds one labelled slot per
 * pattern day in Table1 and fills each slot with that day's shift short name. The day labels are
 * rebuilt on every load, postbacks included, so that FillValues can find them with FindControl and
 * the button handlers run against a populated page. The PatternId field is set in Page_Load and
 * shared by the data getters and all handlers. GenerateHtmlTable must run before FillValues
 * because it fills ds_Nodays, which Page_Load then reads. Delete, permanent delete and modify are
 * refused while any roster row names the pattern in one of its Pattern1 to Pattern10 columns.
 */
using System;
using System.Data;
using System.IO;
using System.Resources;
using System.Threading;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web;
using System.Configuration;
using System.Net.Mail;

using Microsoft.Practices.EnterpriseLibrary.Data;
using DataAccessLayer;
using BusinessAccessLayer;
using System.Globalization;

public partial class Masters_TA_UI_Master_ShiftPatternView : Base.BasePage
{
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    string gstrUserGroupName = string.Empty;
    /// <summary>
    /// Empty until GenerateHtmlTable assigns it, so any read before that call finds no tables.
    /// </summary>
    DataSet ds_Nodays = new DataSet();
    /// <summary>
    /// Assigned by GetPatternName; FillValues declares a local of the same name that receives this
    /// same DataSet.
    /// </summary>
    DataSet ds_PatternName = new DataSet();
    Database db_con = DatabaseFactory.CreateDatabase("DBConnection");
    ShiftPatternEventData obj = new ShiftPatternEventData();
    ShiftRoasterEventData obj_ShiftRoaster = new ShiftRoasterEventData();
    cls_Common objCommon = new cls_Common();
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Taken from the query string on every load; a missing value gives 0, and a value outside the
    /// Int16 range makes the conversion throw.
    /// </summary>
    int PatternId;

    /// <summary>
    /// Typed accessors that cast the context's profile and application instance to the site's
    /// generated types.
    /// </summary>
    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }


    #region " Events "

    /// <summary>
    /// Occurs when the page loads 
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        //get the current resource file name from the session
        string Current_ResourceFile = Convert.ToString(Session["Session_ActiveLanguage"]);

        // set the Resource File Name  with objects and language  to the Resource Manager
        rm = new ResourceManager(Current_ResourceFile, System.Reflection.Assembly.Load("App_GlobalResources"));

        // Get Current CurrentCulture for Date Time Format
        ci = Thread.CurrentThread.CurrentCulture;

        //Initialize the form.
        LoadStrings(ci);

        //Confirmation messages from the resource file
        btn_Delete.OnClientClick = "javascript:return confirm('" + rm.GetString("Alert_ConfirmDelete", ci) + "')";
        // A false result from the browser confirm cancels the postback, so the server handler
        // never runs.
        btn_Restore.OnClientClick = "return confirm('" + rm.GetString("Alert_Areyousuretorestore", ci) + "')";
        btn_PermanentDelete.OnClientClick = "return confirm('" + rm.GetString("Alert_AreyouwantDeleteRecordPermanently", ci) + "')";

        // Kept in a field because the roster lookups in the button handlers also pass it.
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // UserRights may redirect away, which ends the request before the rest of this method
        // runs.
        UserRights();
        loadcss();

        // This runs after UserRights, so a SuperAdmin always sees Restore and PermanentDelete even
        // without delete rights, and other users never see them.
        if (gstrUserGroupName == "SuperAdmin")
        {
            btn_Restore.Visible = true;
            btn_PermanentDelete.Visible = true;
        }
        else
        {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
            lblDeleted.Visible = false;
            lblDeletedData.Visible = false;
        }
        PatternId = Convert.ToInt16(Request.QueryString["PatternId"]);
        // The order matters: GenerateHtmlTable loads ds_Nodays and creates the lbl controls, and
        // only then can FillValues read the day count and find the labels. If the pattern lookup
        // returns no rows, Rows[0] throws here, outside any try block.
        GenerateHtmlTable();
        FillValues(Convert.ToInt16(ds_Nodays.Tables[0].Rows[0]["Shift_days"]));

        if (!IsPostBack)
        {
            // Menu setup runs only on the first load and not on postbacks.
            objCommon.menu("ShiftMaster", "20");
        }
    }

    #endregion

    #region " Procedures/functions "

    /// <summary>
    /// Rows starts as Shift_days and Columns is fixed at 1, so each day gets exactly one slot. Rows
    /// % 1 is always 0, so Rows stays equal to the day count, and a count below 1 becomes 1, but
    /// the k &lt;= days guard then adds nothing. For example, 7 days gives seven passes that create
    /// lbl1 to lbl7 showing "1" to "7" until FillValues replaces their text. The divs go straight
    /// into Table1's controls.
    /// </summary>
    private void GenerateHtmlTable()
    {
        try
        {
            int Rows;
            int Columns;
            int j;

            int k = 1;
            ds_Nodays = GetNumberOfdays();
            Rows = Convert.ToInt16(ds_Nodays.Tables[0].Rows[0]["Shift_days"]);
            int days = Convert.ToInt16(ds_Nodays.Tables[0].Rows[0]["Shift_days"]);
            Columns = 1;
            // Patterns of 5 or more days get a fixed height and a border around the table.
            if (Rows >= 5)
            {
                Table1.Style.Add("height", "230px");
                Table1.Style.Add("border", "1px solid #c5dffc;");
            }
            if (Rows >= 1)
            {
                if (Rows % 1 == 0)
                {
                    Rows = Rows / 1;
                }
                else
                {
                    Rows++;
                }
            }
            else
            {
                Rows = 1;
            }

            for (j = 1; j <= Rows; j++)
            {
                TableRow rw = new TableRow();
                for (int i = 1; i <= Columns; i++)
                {
                    if (k <= days)
                    {
                        TableCell A1 = new TableCell();
                        HtmlGenericControl div1 = new HtmlGenericControl("div");
                        div1.Attributes.Add("class", "col-md-2");
                        div1.Style.Add("padding-top", "10px");
                        if (k < 10)
                        {
                            div1.Controls.Add(new LiteralControl(rm.GetString("ShiftPattern_Day", ci) + " " + k));
                        }
                        else
                        {
                            div1.Controls.Add(new LiteralControl(rm.GetString("ShiftPattern_Day", ci) + " " + k));
                        }
                        Table1.Controls.Add(div1);

                        HtmlGenericControl div2 = new HtmlGenericControl("div");
                        div2.Attributes.Add("class", "col-md-3");
                        div2.Style.Add("padding-top", "10px");
                        div2.Style.Add("padding-left", "14px");
                        div2.Style.Add("padding-right", "14px");
                        Label dynLabel = new Label();
                        // FillValues finds each label by the ID "lbl" plus the day number, so both
                        // places must use the same pattern.
                        dynLabel.ID = "lbl" + k;
                        dynLabel.Text = Convert.ToString(k);
                        dynLabel.CssClass = "form-control";
                        A1.CssClass = "col-md-12";
                        div2.Controls.Add(dynLabel);

                        Table1.Controls.Add(div2);

                        // The day caption, the value and this spacer span 2 + 3 + 1 = 6 of
                        // Bootstrap's 12 grid columns, so two day slots share one grid line.
                        Table1.Controls.Add(new LiteralControl("<div class='col-md-1'></div>"));
                        k = k + 1;
                    }
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Fills the header labels and replaces each day label's text with the shift assigned to that
    /// day in the pattern row.
    /// </summary>
    private void FillValues(int NoDays)
    {
        try
        {
            DataSet ds_shift = new DataSet();
            ds_shift = GetShiftName();

            DataSet ds_PatternName = new DataSet();
            ds_PatternName = GetPatternName();

            lblNoDays.Text = Convert.ToString(NoDays);
            // Stored in ViewState so that btn_Modify_Click can pass it on in the redirect to the
            // modify page.
            ViewState["companyId"] = Convert.ToString(ds_PatternName.Tables[0].Rows[0]["Level_Id"]);
            lbl_OrgLevel.Text = HttpUtility.HtmlEncode(Convert.ToString(ds_PatternName.Tables[0].Rows[0]["Name"]));
            lblPattern_Name.Text = HttpUtility.HtmlEncode(Convert.ToString(ds_PatternName.Tables[0].Rows[0]["Pattern_Name"]));

            // Isdeleted is compared against both the raw "True"/"False" text and the localized
            // Grid_True/Grid_False text. A deleted pattern hides Delete and a live one hides
            // Restore. After that, raw values are swapped for their localized display text.
            if (Convert.ToString(ds_PatternName.Tables[0].Rows[0]["Isdeleted"]) != "")
            {
                lblDeletedData.Text = Convert.ToString(ds_PatternName.Tables[0].Rows[0]["Isdeleted"]);
                if (lblDeletedData.Text == "True" || lblDeletedData.Text == rm.GetString("Grid_True", ci))
                {
                    btn_Delete.Visible = false;
                }
                else if (lblDeletedData.Text == "False" || lblDeletedData.Text == rm.GetString("Grid_False", ci))
                {
                    btn_Restore.Visible = false;
                }
                if (lblDeletedData.Text == "True")
                {
                    lblDeletedData.Text = rm.GetString("Grid_True", ci);
                }
                else if (lblDeletedData.Text == "False")
                {
                    lblDeletedData.Text = rm.GetString("Grid_False", ci);
                }
            }

            int i = 0;
            int count = 0;
            // For day i the pattern row's column "Day{i+1}_Shift" holds a shift id, and every
            // shift row is scanned for a matching Shift_Id. For example, if Day3_Shift is 12 and
            // the shift with Shift_Id 12 has short name "M", lbl3 shows "M".
            for (i = 0; i < NoDays; i++)
            {
                for (count = 0; count < ds_shift.Tables[0].Rows.Count; count++)
                {
                    string testColumn = "Day" + (i + 1) + "_Shift";

                    if (Convert.ToString(ds_shift.Tables[0].Rows[count]["Shift_Id"]) == Convert.ToString(ds_PatternName.Tables[0].Rows[0][testColumn]))
                    {
                        Label ssm = new Label();
                        string test = "lbl" + (i + 1);
                        ssm = (Label)this.Table1.FindControl(test);
                        ssm.Text = HttpUtility.HtmlEncode(Convert.ToString(ds_shift.Tables[0].Rows[count]["Shift_ShortName"]));
                    }
                    // A stored -1 marks the day as a week off. Because this test sits inside the
                    // shift loop, it repeats for every shift row, and it is never reached when the
                    // shift table is empty.
                    if (Convert.ToString(ds_PatternName.Tables[0].Rows[0][testColumn]) == "-1")
                    {
                        Label ssm = new Label();
                        string test = "lbl" + (i + 1);
                        ssm = (Label)this.Table1.FindControl(test);
                        // The resource key itself comes from the WeekOffShortName app setting. The
                        // text is not HTML-encoded, so the bold tags render as markup inside the
                        // label.
                        ssm.Text = "<b>" + rm.GetString((Convert.ToString(ConfigurationManager.AppSettings["WeekOffShortName"])), ci) + "</b>";
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // The full exception text is written into the page output.
            Response.Write(ex.ToString());
        }
    }

    #region "DataSets"
    /// <summary>
    /// Returns the pattern details, including the number of days
    /// </summary>
    private DataSet GetNumberOfdays()
    {
        DataSet dsnod = new DataSet();
        try
        {
            // On an exception this returns an empty DataSet, so the caller's Tables[0] access
            // throws.
            dsnod = obj.SelectPatternDetails(PatternId);
        }
        catch (Exception ex)
        {
            Response.Write(ex.Message.ToString());
        }
        return dsnod;
    }

    /// <summary>
    /// Returns the shift names
    /// </summary>
    private DataSet GetShiftName()
    {
        DataSet dsshf = new DataSet();
        try
        {
            // Returns every shift row used to map each day's Shift_Id to a short name; an
            // exception yields an empty DataSet.
            dsshf = obj.ShiftName(0);
        }
        catch
        {

        }
        return dsshf;
    }

    /// <summary>
    ///  Get the pattern details, including the Pattern Name and Organization Unit Name
    /// </summary>
    private DataSet GetPatternName()
    {
        try
        {
            // Makes the same SelectPatternDetails call as GetNumberOfdays, so a single pattern row
            // supplies the day count, names, deleted flag and per-day shift ids.
            ds_PatternName = obj.SelectPatternDetails(PatternId);
        }
        catch
        {

        }
        return ds_PatternName;
    }

    /// <summary>
    /// Check Shift Pattern is Mapped 
    /// </summary>
    public bool CheckShiftPatternMapping()
    {
        // Returns false and shows a message on the first roster row whose Pattern1 to Pattern10
        // column equals PatternId. Any exception, such as a blank Pattern cell failing the Int16
        // parse, ends the scan and returns true.
        bool flag = true;
        DataSet ds_SearchRoaster = new DataSet();
        try
        {
            ds_SearchRoaster = obj_ShiftRoaster.SelectShiftRoaster(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), Convert.ToInt16(Session["parentLevelId"]));
            for (int i = 0; i < ds_SearchRoaster.Tables[0].Rows.Count; i++)
            {
                for (int patternmonth = 1; patternmonth <= 10; patternmonth++)
                {
                    string rosterMonth = "Pattern" + patternmonth;
                    if (PatternId == Convert.ToInt16((Convert.ToString(ds_SearchRoaster.Tables[0].Rows[i][rosterMonth])).Trim()))
                    {
                        flag = false;
                        Message(rm.GetString("Masters_ShiftPattern_Cannot_Modified", ci));
                        return false;
                    }
                }
            }

        }
        catch (Exception)
        {
        }
        return flag;
    }

    private bool checkshiftdelete()
    {
        bool flag = false;
        int shiftid;
        int count = 0;
        DataSet ds = new DataSet();
        // Reads columns by position: ordinals 3 to 33 (31 columns) of the first pattern row are
        // taken as shift ids, so the column order of the SelectPatternDetails result matters.
        ds = obj.SelectPatternDetails(PatternId);
        if (ds.Tables[0].Rows.Count > 0)
        {
            for (int i = 3; i < 34; i++)
            {
                shiftid = Convert.ToInt32(ds.Tables[0].Rows[0][i]);
                // Ids of -1 (week off) and 0 are skipped; the first shift id that
                // CheckShiftPattern_Delete counts above 0 makes the result true.
                if (shiftid != -1 && shiftid != 0)
                {
                    count = obj.CheckShiftPattern_Delete(shiftid);
                }
                if (count > 0)
                {
                    flag = true;
                    break;
                }
            }
        }
        return flag;
    }
    #endregion

    /// <summary>
    /// Sets the static captions in the current culture; every button except Modify gets two leading
    /// non-breaking spaces.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_OrganizationLevel.Text = rm.GetString("EntranceMaster_Company", ci);
        lbl_PatternName.Text = rm.GetString("ShiftPattern_PatternName", ci);
        lbl_NumberOfDays.Text = rm.GetString("ShiftPattern_NumberOfDays", ci);
        lbl_HeaderShiftPattern.Text = rm.GetString("Masters_ShiftPattern", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        btn_Modify.Text = rm.GetString("btn_Modify", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lblDeleted.Text = rm.GetString("DeleteStatus", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_PermanentDelete", ci);
    }
    /// <summary>
    /// To Set the User Rights
    /// </summary>
    private void UserRights()
    {

        // Fetches rights for the same screen number 20 that Page_Load passes to the menu. With no
        // rights row the user is sent to the landing page; without view rights, back to the
        // pattern list.
        ds_Checkuser = objCheckUser.checkRights(20, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                Response.Redirect("TA_UI_Master_ShiftPattern.aspx");
            }
            // A DBNull or any value other than 1 hides Modify.
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                btn_Modify.Visible = true;
            }
            else
            {
                btn_Modify.Visible = false;
            }
            // Delete rights control Delete, PermanentDelete and Restore together; Page_Load then
            // overrides the last two by user group.
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = true;
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    private void loadcss()
    {

        string Active_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Rebuilds rm and ci the same way Page_Load does, from the active-language session value.
        rm = new ResourceManager(Active_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        // The Direction resource gives the page's text direction for the active language.
        htmlShiftPattern.Attributes.Add("dir", rm.GetString("Direction", ci));

        // The Arabic resource set switches every stylesheet to its right-to-left variant;
        // fonts.css is the same in both branches.
        if (Active_Language == "Resources.Resource_AR")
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
  

    #endregion




    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        DataSet ds_SearchRoaster = new DataSet();
        // Unlike CheckShiftPatternMapping, this scan has no try block, so a blank or non-numeric
        // Pattern cell throws out of the handler.
        ds_SearchRoaster = obj_ShiftRoaster.SelectShiftRoaster(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), Convert.ToInt16(Session["parentLevelId"]));
        if (ds_SearchRoaster.Tables[0].Rows.Count > 0)
        {
            for (int i = 0; i < ds_SearchRoaster.Tables[0].Rows.Count; i++)
            {
                for (int patternmonth = 1; patternmonth <= 10; patternmonth++)
                {
                    string rosterMonth = "Pattern" + patternmonth;
                    if (PatternId == Convert.ToInt16((Convert.ToString(ds_SearchRoaster.Tables[0].Rows[i][rosterMonth])).Trim()))
                    {
                        Message(rm.GetString("Masters_ShiftPattern_Cannot_Delete", ci));
                        return;
                    }
                }
            }
        }
        // Reached only when no roster row lists the pattern in any of its ten Pattern columns.
        obj.DeleteShiftPattern(PatternId);
        MessageWithRedirect(rm.GetString("Alert_ShiftPatterndeletedsuccessfully", ci), "TA_UI_Master_ShiftPattern.aspx");
    }

    protected void btn_Modify_Click(object sender, EventArgs e)
    {
        bool flag = true;
        flag = CheckShiftPatternMapping();
        if (!flag)
        {
            Message(rm.GetString("Masters_ShiftPattern_Cannot_Modified", ci));
        }
        else
        {
            {
                // PatternId is read again from the query string, and companyId comes from the
                // ViewState value set by FillValues during this same load.
                Response.Redirect("TA_UI_Master_ShiftPatternModify.aspx?PatternId=" + Convert.ToInt16(Request.QueryString["PatternId"]) + "&companyId=" + ViewState["companyId"]);
            }
        }
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_ShiftPattern.aspx");
    }

    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        int count = 0;
        // A count above 0 from CheckShiftPattern_Restore blocks the restore and shows a message
        // instead.
        count = obj.CheckShiftPattern_Restore(PatternId);
        if (count > 0)
        {
            Message(rm.GetString("Message_Cannot_Restore", ci));
        }
        else
        {
            // RestoreShiftPattern takes the id as a string, unlike the other calls, which pass the
            // int.
            obj.RestoreShiftPattern(Convert.ToString(PatternId));
            MessageWithRedirect(rm.GetString("Alert_ShiftPatternrestoredsuccessfully", ci), "TA_UI_Master_ShiftPattern.aspx");
        }
    }

    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        bool flag = true;
        DataSet ds_SearchRoaster = new DataSet();
        try
        {
            // Same roster scan as btn_Delete_Click; a match shows the message and returns at once.
            ds_SearchRoaster = obj_ShiftRoaster.SelectShiftRoaster(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), Convert.ToInt16(Session["parentLevelId"]));
            for (int i = 0; i < ds_SearchRoaster.Tables[0].Rows.Count; i++)
            {
                for (int patternmonth = 1; patternmonth <= 10; patternmonth++)
                {
                    string rosterMonth = "Pattern" + patternmonth;
                    if (PatternId == Convert.ToInt16((Convert.ToString(ds_SearchRoaster.Tables[0].Rows[i][rosterMonth])).Trim()))
                    {
                        flag = false;
                        Message(rm.GetString("Masters_ShiftPattern_Cannot_Delete", ci));
                        return;
                    }
                }
            }

            if (!flag)
            {
                Message(rm.GetString("Masters_ShiftPattern_Cannot_Delete", ci));
            }
            else
            {
                obj.PermanentDeleteShiftPattern(PatternId);
                MessageWithRedirect(rm.GetString("Alert_ShiftPatterndeletedsuccessfully", ci), "TA_UI_Master_ShiftPattern.aspx");
            }
        }
        catch
        {
        }
    }
}
