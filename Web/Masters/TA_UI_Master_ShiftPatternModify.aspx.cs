/*
 * Lets a user with modify rights change the shift assigned to each day of an existing shift
 * pattern, which is chosen by the PatternId query-string value. On first load the stored pattern
 * row is read and one dropdown per day is built into Table1. Each dropdown is preselected from the
 * row's DayN_Shift columns, and the row is cached in Session["ds_Pattern"]. The dropdowns are
 * created in code, so every postback handler that needs them (Go, a day-count change, a failed
 * save) rebuilds them with GenerateHtmlTable and then FillValues, in that order. Saving writes the
 * cached row back through a SqlDataAdapter, and deleting removes the pattern; both then send the
 * browser back to the pattern list.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Resources;
using System.Globalization;
using System.Reflection;
using System.Threading;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Base;
/// <summary>
/// Screen Name         :   Modify Shift Pattern
/// Description         :   This screen is used for modifying the shifts of an existing shift pattern.
///                          Only users with modify rights can open it.
/// </summary>


public partial class Masters_TA_UI_Master_ShiftPatternModify : BasePage
{

  
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Holds the pattern details; the first row's Shift_days column gives the stored number of
    /// days.
    /// </summary>
    DataSet ds_Nodays = new DataSet();
    Database db_con = DatabaseFactory.CreateDatabase("DBConnection");



    //------------------ Event Data Interaction layer Declaration-----------------------
    ShiftPatternEventData obj = new ShiftPatternEventData();
    ShiftEvenData objShift = new ShiftEvenData();
    /// <summary>
    /// Overwritten by every FillDropDown call, so it always holds the last shift list loaded.
    /// </summary>
    DataSet ds_Shift = new DataSet();
   
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Filled from the session in Page_Load before CompanyBinding uses it as a filter.
    /// </summary>
    string gstrUserGroupName = string.Empty;
    //------------resource manager etc Declaration--------------------------------------------------

    ResourceManager rm;
    CultureInfo ci;

    /// <summary>
    /// PatternId and companyId are read again from the query string on every request, because page
    /// fields do not survive a postback.
    /// </summary>
    int PatternId;
    int companyId;

    protected override void Page_Load(object sender, EventArgs e)
    {
        // Order matters here: rm and ci must be set before LoadStrings and every later GetString
        // call, and the rights check runs before any pattern data is read.
        base.Page_Load(sender, e);

        // Create the ResourceManager.
        string lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name is the language stored in the session, looked up in the
        // App_GlobalResources assembly.
        rm = new ResourceManager(lang, Assembly.Load("App_GlobalResources"));
        //Reading the values from recources file for the corresponding language.
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);

      
       
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // Response.Redirect ends the response, so a user without rights never reaches the code
        // below.
        UserRights(); // To verify user access rights

        
        // A missing PatternId converts to 0; the raw text is also copied to the hidden field for
        // client script.
        PatternId = Convert.ToInt16(Request.QueryString["PatternId"]);
        hdf_ShiftPatternId.Value = Convert.ToString(Request.QueryString["PatternId"]);

        // Without a companyId the value is 0, which then filters both the company name lookup and
        // the shift list.
        if (Request.QueryString["companyId"] == null)
        {
            companyId = 0;
        }
        else
        {
            companyId = Convert.ToInt16(Request.QueryString["companyId"]);
        }

        // The dynamic dropdowns are built here only on first load; postback handlers rebuild them
        // themselves.
        if (!Page.IsPostBack)
        {
            lblPattern_Name.Focus();
            CompanyBinding();
            ds_Nodays = GetNumberOfdays();
            // Both the row count and the cell count are the stored Shift_days, so there is exactly
            // one dropdown per stored day.
            int NoDays = Convert.ToInt16(ds_Nodays.Tables[0].Rows[0]["Shift_days"]);
            int cellcount;
            cellcount = Convert.ToInt16(ds_Nodays.Tables[0].Rows[0]["Shift_days"]);
            GenerateHtmlTable(NoDays, cellcount);
            FillValues(Convert.ToInt16(ds_Nodays.Tables[0].Rows[0]["Shift_days"]));

            // Alert messages are passed to the client script.

            string strJavaScript;
            // The localized texts are passed to the client functions MaxLengthh, SetPatternName
            // and SetAlertMessages, so client-side prompts appear in the user's language.
            strJavaScript = "";
            strJavaScript += "<script language='javascript'>";
            strJavaScript += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strJavaScript += "SetPatternName('" + rm.GetString("Alert_PatternNameAlreadyExists", ci) + "');";
            strJavaScript += "SetAlertMessages('" + rm.GetString("Alert_ClickGobuttontoGenerateDays") + "','" + rm.GetString("ReqField_SelectDay") + "','" + rm.GetString("Alert_ConfirmSave") + "');";
            strJavaScript += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strJavaScript);
            objCommon.menu("ShiftMaster", "20");
        }
    }


    private void CompanyBinding()
    {
        DataSet ds_Company;
        ds_Company = new DataSet();
        // Loads the companies available to the user group and level rights; an empty result or no
        // matching company leaves lblCompanyName unchanged.
        ds_Company = objShift.SelectCompany(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), 0);
        if (ds_Company != null)
        {
            if (ds_Company.Tables[0].Rows.Count > 0)
            {

                // The filter compares against quoted text; for example, companyId 3 gives
                // "CompanyId = '3'".
                ds_Company.Tables[0].DefaultView.RowFilter = "CompanyId = '" + companyId + "'";

                   

                    if (ds_Company.Tables[0].DefaultView.Count > 0)
                    {
                        lblCompanyName.Text = Convert.ToString(ds_Company.Tables[0].DefaultView[0]["CompanyName"]);
                    }

               
            }
        }
    }
   // Creating the controls for the shift pattern days
    private void GenerateHtmlTable(int numrows, int cellcount)
    {
        // For each day j from 1 to cellcount, adds three elements straight into Table1: a caption
        // div, a div holding dropdown ddl_PatternJ, and an empty spacer div. An exception ends the
        // build, and the controls already added stay in place.
        try
        {




            int col;
            int row;
            int i;
            int j = 1;

            col = 1;

            // Height follows the day count: for example, 7 days gives 200px, 11 or more gives
            // 207px with a border, and 0 gives zero height with no border.
            if (numrows != 0)
            {
                Table1.Style.Add("border", "1px solid #c5dffc;");
            }


            if (numrows == 0)
            {
                Table1.Style.Add("height", "0px");
                Table1.Style.Add("border", "none");

            }

            else if (numrows == 1 || numrows == 2)
            {
                Table1.Style.Add("height", "80px");

            }
            else if (numrows == 3 || numrows == 4)
            {
                Table1.Style.Add("height", "120px");

            }
            else if (numrows == 5 || numrows == 6)
            {
                Table1.Style.Add("height", "160px");

            }
            else if (numrows == 7 || numrows == 8)
            {
                Table1.Style.Add("height", "200px");

            }
            else if (numrows == 9 || numrows == 10)
            {
                Table1.Style.Add("height", "210px");

            }

            else
            {
                Table1.Style.Add("height", "207px");
                Table1.Style.Add("border", "1px solid #c5dffc;");
            }
            // Positive counts pass through unchanged, and zero or negative counts become 1, so the
            // outer loop always runs at least once.
            if (numrows >= 1)
            {
                if (numrows % 1 == 0)
                {
                    numrows = numrows / 1;
                }
                else
                {
                    numrows = numrows + 1;
                }
            }

            else
            {
                numrows = 1;
            }


            // col is 1, so the inner loop runs once per outer pass, and j advances only when a
            // dropdown is made. With 3 days, this yields ddl_Pattern1, ddl_Pattern2 and
            // ddl_Pattern3.
            for (i = 1; i <= numrows; i++)
            {
                new TableRow();

                for (row = 1; row <= col; row++)
                {

                    // When cellcount is 0 this test never passes, and no day controls are added.
                    if (j <= cellcount)
                    {
                        new TableCell();

                        // Day caption
                        HtmlGenericControl fDay = new HtmlGenericControl("div");
                        fDay.Attributes.Add("class", "col-md-2");
                        fDay.Style.Add("padding-top", "10px");

                        if (j < 10)
                        {

                            fDay.Controls.Add(new LiteralControl(rm.GetString("ShiftPattern_Day", ci) + " " + j));
                        }
                        else
                        {
                           
                            fDay.Controls.Add(new LiteralControl(rm.GetString("ShiftPattern_Day", ci) + " " + j));
                        }
                        Table1.Controls.Add(fDay);

                        //ddl
                        HtmlGenericControl gDdl = new HtmlGenericControl("div");
                        gDdl.Attributes.Add("class", "col-md-3");
                        gDdl.Style.Add("padding-top", "10px");
                        gDdl.Style.Add("padding-left", "14px");
                        gDdl.Style.Add("padding-right", "14px");
                      

                            DropDownList ddl = new DropDownList();

                            // FillValues finds each dropdown by this ID, so the "ddl_Pattern" +
                            // day-number pattern must stay in step with it.
                            ddl.ID = "ddl_Pattern" + j;
                            ddl.CssClass = "form-control select2";
                            // FillDropDown queries the shift list on each call, which means one
                            // query per day.
                            ddl.DataSource = FillDropDown();
                            ddl.DataTextField = "Shift_ShortName";
                            ddl.DataValueField = "Shift_Id";
                            ddl.DataBind();

                            // The placeholder sits at index 0 with value "0", the same value
                            // btn_Modify_Click treats as an unselected day.
                            ListItem item = new ListItem();
                            item.Text = rm.GetString("Select", ci);
                            item.Value = "-Select-";
                            ddl.Items.Insert(0, item);
                            ddl.Items[0].Value = "0";

                            // The week-off entry is appended last. Its text comes from the
                            // resource whose key is the WeekOffShortName app setting, and its
                            // value is "-1", which FillValues matches against stored week-off
                            // days.
                            ddl.Items.Insert(ddl.Items.Count, rm.GetString(Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["WeekOffShortName"]), ci));
                            ddl.Items[ddl.Items.Count - 1].Value = "-1";
                            foreach (ListItem list in ddl.Items)
                            {

                                // Each option carries its own text as a tooltip.
                                list.Attributes.Add("title", list.Text);

                            }
                            // Passes the day number and the day count currently selected in
                            // ddl_NoDays to the client functions.
                            ddl.Attributes.Add("onchange", "CheckShift(this," + j + "," + Convert.ToInt16(ddl_NoDays.SelectedValue) + ");changeShiftPattern(" + j + ", this.id )");

                            gDdl.Controls.Add(ddl);
                            Table1.Controls.Add(gDdl);

                            Table1.Controls.Add(new LiteralControl("<div class='col-md-1'></div>"));

                            j = j + 1;
                        
                    }


                }
            }



        }


        catch
        {
        }
    }

    private void FillValues(int NoDays)
    {

        // Preselects the first NoDays dropdowns from the pattern row, so GenerateHtmlTable must
        // already have created them. On first load the row is read from the database and
        // ddl_NoDays is set to the stored count. On postbacks the session copy is reused, so
        // changes held there are kept rather than re-read.
        try
        {
            DataSet ds_shiftname = GetShiftName();
            DataSet ds_PattrnName;

            lblNoDays.Text = Convert.ToString(NoDays);



            if (!IsPostBack)
            {
                ds_PattrnName = GetPatternName();
                ddl_NoDays.SelectedValue = lblNoDays.Text;
            }
            else
            {
                ds_PattrnName = (DataSet)Session["ds_Pattern"];
            }

            // Written back every time, so the row btn_Modify_Click reads is the one shown.
            Session["ds_Pattern"] = ds_PattrnName;

            lblPattern_Name.Text = Convert.ToString(ds_PattrnName.Tables[0].Rows[0]["Pattern_Name"]);


            int i = 0;
            int k = 0;

            // For example, with NoDays 2, Day1_Shift 4 and Day2_Shift -1, day 1 selects the shift
            // whose Shift_Id is 4 and day 2 selects week off.
            for (i = 0; i < NoDays; i++)
            {

                for (k = 0; k < ds_shiftname.Tables[0].Rows.Count; k++)
                {
                    string colname_shift = "Day" + (i + 1) + "_Shift";

                    // Ids are compared as strings, so the database type of the two columns does
                    // not matter.
                    if (Convert.ToString(ds_shiftname.Tables[0].Rows[k]["Shift_Id"]) == Convert.ToString(ds_PattrnName.Tables[0].Rows[0][colname_shift]))
                    {
                        DropDownList ddl = new DropDownList();
                        string ddl_name = "ddl_Pattern" + (i + 1);
                        ddl = (DropDownList)Table1.FindControl(ddl_name);
                        ddl.SelectedValue = Convert.ToString(ds_PattrnName.Tables[0].Rows[0][colname_shift]);
                        // The handler is replaced with one that hands changeShiftPattern the
                        // server-assigned ClientID in place of this.id.
                        ddl.Attributes.Add("onchange", "CheckShift(this," + i + "," + Convert.ToInt16(ddl_NoDays.SelectedValue) + ");" + "changeShiftPattern(" + (i + 1) + ", '" + Convert.ToString(ddl.ClientID) + "' )");
                    }


                    // Week off (-1) has no row in the shift list, so it is matched here
                    // separately. Because the check sits inside the shift loop, it repeats once
                    // per shift row and runs only if at least one shift row exists.
                    if (Convert.ToString(ds_PattrnName.Tables[0].Rows[0][colname_shift]) == "-1")
                    {
                        DropDownList ddl = new DropDownList();
                        string ddl_name = "ddl_Pattern" + (i + 1);
                        ddl = (DropDownList)Table1.FindControl(ddl_name);
                        ddl.SelectedValue = "-1";
                        ddl.Attributes.Add("onchange", "CheckShift(this," + i + "," + Convert.ToInt16(ddl_NoDays.SelectedValue) + ");" + "changeShiftPattern(" + (i + 1) + ", '" + Convert.ToString(ddl.ClientID) + "' )");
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

    private DataSet GetNumberOfdays()
    {
        DataSet ds = new DataSet();

        // GetNumberOfdays and GetPatternName make the same SelectPatternDetails call. On failure
        // they return an empty DataSet, so callers that read Tables[0] raise an error.
        try
        {
            ds = obj.SelectPatternDetails(PatternId);

        }
        catch
        {

        }

        return ds;

    }

    private DataSet GetShiftName()
    {

        DataSet ds = new DataSet();

        try
        {
            int Shift_Id = 0;
            // Passes Shift_Id 0 unchanged; the Shift_Id column of the result is matched against
            // the pattern's day columns in FillValues.
            ds = obj.ShiftName(Shift_Id);

        }
        catch
        {

        }

        return ds;


    }

    private DataSet GetPatternName()
    {
        DataSet ds = new DataSet();

        try
        {

            ds = obj.SelectPatternDetails(PatternId);

        }

        catch
        {

        }

        return ds;

    }

    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        try
        {
            PatternId = Convert.ToInt16(Request.QueryString["PatternId"]);
            obj.DeleteShiftPattern(PatternId);

            // Alert Messages
            string strJavaScript;
            strJavaScript = "";
            strJavaScript += "<script language='javascript'>";
            strJavaScript += "alert('" + rm.GetString("Alert_ShiftPatterndeletedsuccessfully", ci) + "');";
            // location.replace swaps the current history entry, so Back does not return to the
            // deleted pattern.
            strJavaScript += "location.replace('TA_UI_Master_ShiftPattern.aspx');";
            strJavaScript += "</script>";
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", strJavaScript, false);

        }
        catch (Exception ex)
        {
            Response.Write(ex.Message.ToString());

        }
    }

    /// <summary>
    /// Event handler for the modify button
    /// </summary>


    protected void btn_Modify_Click(object sender, EventArgs e)
    {

        try
        {
            // The day count the user chose on this postback, which can differ from the stored
            // Shift_days.
            int NoDays = Convert.ToInt32(ddl_NoDays.SelectedValue);



            PatternId = Convert.ToInt16(Request.QueryString["PatternId"]);

            DataSet ds_Pattern = new DataSet();
            // Uses the copy cached by FillValues; if the session has lost it, the indexing below
            // throws and the message is written out.
            ds_Pattern = (DataSet)Session["ds_Pattern"];

            int i = 0;
            // Clears the columns beyond the chosen count: for example, NoDays 5 sets Day6_Shift
            // through Day31_Shift to 0. i = 0 never exceeds a non-negative count, so no Day0
            // column is touched. The row must have Day columns up to Day31.
            for (i = 0; i <= 31; i++)
            {
                if (i > NoDays)
                {
                    string colname_shift = "Day" + (i) + "_Shift";
                    ds_Pattern.Tables[0].Rows[0][colname_shift] = 0;

                }
            }

            i = 1;

            // If any day from 1 to NoDays is still 0 in the cached row, an alert is shown. LoadNew
            // then rebuilds the dropdowns, which are otherwise absent on this postback, and the
            // method returns without saving.
            for (i = 1; i <= NoDays; i++)
            {
                string colname_shift = "Day" + (i) + "_Shift";

                if (Convert.ToInt32(ds_Pattern.Tables[0].Rows[0][colname_shift]) == 0)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_Selectallthevaluesforallthedates", ci) + "');", true);

                    LoadNew();
                    return;
                }
            }

            ds_Pattern.Tables[0].Rows[0]["Pattern_Name"] = lblPattern_Name.Text.Trim();
            ds_Pattern.Tables[0].Rows[0]["Shift_days"] = Convert.ToInt32(ddl_NoDays.SelectedValue);

            // The command builder derives an UPDATE from this select's table and key. Update
            // writes only rows marked as changed, and the assignments above mark the cached row
            // that way.
            SqlDataAdapter da = new SqlDataAdapter("select * from TA_Tbl_ShiftPattern where ShiftPattern_Id = " + PatternId, obj.opebDB());
            SqlCommandBuilder cb = new SqlCommandBuilder(da);
            da.Update(ds_Pattern.Tables[0]);

            // Alert Messages
            string strJavaScript;
            strJavaScript = "";
            strJavaScript += "<script language='javascript'>";
            strJavaScript += "alert('" + rm.GetString("Alert_ShiftPatternsavedsuccessfully", ci) + "');";
            strJavaScript += "location.replace('TA_UI_Master_ShiftPattern.aspx');";
            strJavaScript += "</script>";
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", strJavaScript, false);
        }


        catch (Exception ex)
        {
            Response.Write(ex.Message.ToString());


        }
        finally
        {
            // Runs on every path, including the early return, so the connection obtained through
            // obj is closed.
            obj.closeDB();
        }

    }

    #region Dropdown Binding

    private DataSet FillDropDown()
    {
        try
        {
            string result = string.Empty;

            // Loads the shifts for companyId into the field. If this throws, the previous contents
            // of ds_Shift are returned.
            ds_Shift = obj.SelectShiftForShiftPattern(companyId);

            foreach (DataRow dr in ds_Shift.Tables[0].Rows)
            {
                switch (Convert.ToString(dr["Shift_ShortName"]))
                {
                    // Only the literal short name "No Shift" is replaced with its localized
                    // caption; other names are shown as stored.
                    case "No Shift":

                        dr["Shift_ShortName"] = rm.GetString("Caption_NoShift", ci);
                        break;
                }

            }
        }
        catch
        {

        }

        return ds_Shift;
    }

    #endregion

    protected void ddl_NoDays_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A new day count needs the dynamic dropdowns rebuilt for that count.
        LoadNew();
    }



    public void LoadNew()
    {
        // With 5 stored days and 7 selected, 7 dropdowns are built, days 1–5 are filled, and days
        // 6–7 stay at Select. With 3 selected, 3 dropdowns are built and filled from days 1–3.
        ds_Nodays = GetNumberOfdays();
        int NoDays = Convert.ToInt16(ds_Nodays.Tables[0].Rows[0]["Shift_days"]);
        int ddlDays = Convert.ToInt32(ddl_NoDays.SelectedValue);
        int cellcount;
        cellcount = Convert.ToInt32(ddl_NoDays.SelectedValue);
        GenerateHtmlTable(Convert.ToInt32(ddl_NoDays.SelectedValue), Convert.ToInt32(ddl_NoDays.SelectedValue));

        if (ddlDays > NoDays)
        {
            FillValues(NoDays);
        }
        else
        {
            FillValues(ddlDays);
        }
    }

    /// <summary>
    /// Calls on Cancel Button is Clicked
    /// </summary>

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        PatternId = Convert.ToInt16(Request.QueryString["PatternId"]);
        Response.Redirect("TA_UI_Master_ShiftPattern.aspx");

    }


    private void LoadStrings(CultureInfo ci)
    {
        // Every label, validator message and button text is taken from the resources in the
        // current culture.
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lbl_PatternName.Text = rm.GetString("ShiftPattern_PatternName", ci);
        lbl_NumberOfDays.Text = rm.GetString("ShiftPattern_NumberOfDays", ci);
        lbl_HeaderShiftPattern.Text = rm.GetString("Masters_ShiftPattern", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("PatternName_Enter", ci);
        RequiredFieldValidator2.ErrorMessage = rm.GetString("Validator_SelectNumberOfDays", ci);
        // Each button caption is prefixed with two non-breaking spaces.
        butSelect.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Go", ci);
        btn_Modify.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        // Relabels the first day-count item, so ddl_NoDays must contain at least one item at this
        // point.
        ddl_NoDays.Items[0].Text = rm.GetString("Select", ci);

    }
    private void UserRights()
    {
        // If user does not have the Modify rights
        ds_Checkuser = objCheckUser.checkRights(20, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }



    protected void butSelect_Click(object sender, EventArgs e)
    {
        // Behaves the same as LoadNew: it builds as many dropdowns as the selected count and fills
        // no more days than are stored.
        ds_Nodays = GetNumberOfdays();
        int NoDays = Convert.ToInt16(ds_Nodays.Tables[0].Rows[0]["Shift_days"]);
        int ddlDays = Convert.ToInt32(ddl_NoDays.SelectedValue);



        int cellcount;
        cellcount = Convert.ToInt32(ddl_NoDays.SelectedValue);
        GenerateHtmlTable(Convert.ToInt32(ddl_NoDays.SelectedValue), Convert.ToInt32(ddl_NoDays.SelectedValue));

        if (ddlDays > NoDays)
        {
            FillValues(NoDays);
        }
        else
        {
            FillValues(ddlDays);
        }



    }
}
