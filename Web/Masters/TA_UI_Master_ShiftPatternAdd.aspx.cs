/*
 * Builds a page for adding a shift pattern: after checking the user group's add rights and
 * localizing labels and client alert texts, it lets the user pick a company and a number of days,
 * then renders one shift dropdown per day. Page_Load runs the rights check before binding, binds
 * companies only on the first request, and rebuilds the day grid on every request from the current
 * company and day-count selections. GenerateHtmlTable lays out the grid and calls FillDropDown
 * once per day to load that company's shifts, with "No Shift" relabelled. LoadStrings, the grid
 * and the shift lists all read the rm and ci fields set at the start of Page_Load, so that order
 * must hold.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Globalization;
using System.Resources;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Web.UI.HtmlControls;
using System.Threading;
using DataAccessLayer;
using System.Web.Script.Serialization;

public partial class Masters_TA_UI_Master_ShiftPatternAdd : Base.BasePage
{
    #region Variables
    /// <summary>
    /// Resource manager for the session's active language, recreated in Page_Load on every request
    /// before any string lookup.
    /// </summary>
    ResourceManager rm = default(ResourceManager);
    /// <summary>
    /// Culture taken from the current thread and passed to most GetString calls on this page.
    /// </summary>
    CultureInfo ci = default(CultureInfo);

    int Count;
    int intCompanyId;
    #endregion Variables

    #region Page Load

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language value is used as the resource base name inside the
        // App_GlobalResources assembly.
        rm = new ResourceManager(lang, System.Reflection.Assembly.Load("App_GlobalResources"));

        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);

        //For Alert Messages
        string strScript = "";
        // Hands localized alert texts to client functions; JavaScriptStringEncode escapes each
        // text so quotes in a translation cannot break the single-quoted literals. GetString calls
        // without ci use the thread's current UI culture.
        strScript = strScript + "<script language='javascript'>";
        strScript = strScript + "MaxLengthh('" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_MaximumLengthis", ci)) + "');";
        strScript = strScript + "SetAlertMessages('" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_ClickGobuttontoGenerateDays")) + "','" + HttpUtility.JavaScriptStringEncode(rm.GetString("ReqField_SelectDay")) + "','" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_ConfirmSave")) + "','" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_Select_Company")) + "','" + HttpUtility.JavaScriptStringEncode(rm.GetString("PatternName_Enter")) + "');";
        strScript = strScript + "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strScript);
        // Runs before any binding; when the group lacks add rights, Response.Redirect ends the
        // request, so nothing below it runs.
        UserRights();
        if (!IsPostBack)
        {
            ddlCompany.Focus();
            // Bound only on the first request; postbacks do not rebind the list.
            CompanyBinding();


            objCommon.menu("ShiftMaster", "20");
        }

        // Runs on postbacks too, because the day dropdowns are created in code and must exist
        // again with the same IDs for their posted selections to be read; it uses whatever company
        // and day count are selected at that moment.
        GenerateHtmlTable();

    }
    #endregion Page Load

    #region Built in Functions

    /// <summary>
    /// LoadStrings Method to Load Language Information
    /// </summary>
    /// <param name="ci">Culture used to read the resource strings</param>
    private void LoadStrings(CultureInfo ci)
    {
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);

        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lbl_PatternName.Text = rm.GetString("ShiftPattern_PatternName", ci);
        lbl_NumberOfDays.Text = rm.GetString("ShiftPattern_NumberOfDays", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("PatternName_Enter", ci);
        RequiredFieldValidator3.ErrorMessage = rm.GetString("Alert_Select_Company", ci);
        RequiredFieldValidator2.ErrorMessage = rm.GetString("Validator_SelectNumberOfDays", ci);
        lbl_HeaderShiftPattern.Text = rm.GetString("Masters_ShiftPattern", ci);

        butSelect.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Go", ci);
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        // Only the first, placeholder item of each list is relabelled here.
        ddl_NoDays.Items[0].Text = rm.GetString("Select", ci);
        ddlCompany.Items[0].Text = rm.GetString("Select", ci);

    }
    #endregion Built in Functions

    #region User Defined Functions

    private void UserRights()
    {
        // Asks for the add privilege on screen 20 for the session's user group; any row in the
        // first table counts as permission.
        ds_Checkuser = objCheckUser.checkRights(20, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        /*  Checks if the user group has add rights, if not then redirect to the landing page*/
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }

    }
    /// <summary>
    /// CompanyBinding Method to Bind company data to the control
    /// </summary>
    private void CompanyBinding()
    {
        DataSet ds = new DataSet();
        // Companies are filtered by user group name and level rights; a null or empty result
        // leaves the list unbound.
        ds = objShift.SelectCompanyWithApprovalSettings(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), 0, "P");
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlCompany.DataSource = ds;
                ddlCompany.DataTextField = "CompanyName";
                ddlCompany.DataValueField = "CompanyId";
                ddlCompany.DataBind();
            }
        }
        // A title attribute gives each company a tooltip with its full name.
        foreach (ListItem items in ddlCompany.Items)
        {
            items.Attributes.Add("title", items.Text);
        }
    }

    /// <summary>
    /// GenerateHtmlTable Method to Create Dynamic controls And control Template
    /// </summary>
    private void GenerateHtmlTable()
    {

        try
        {
            int intRows;
            int intColumns;
            int ctrl_id;

            int intTableRows;

            ctrl_id = 1;

            // A non-numeric selection makes Convert.ToInt16 throw; the catch below writes the
            // message into the response and no day controls are built.
            intRows = Convert.ToInt16(ddl_NoDays.SelectedValue);
            if (intRows != 0)
            {
                Table1.Style.Add("border", "1px solid #c5dffc;");
            }

            // Height steps in pairs of days: 0 hides the table with no border, 1–2 days give 80px,
            // 3–4 give 120px, up to 9–10 at 210px; above 10 the height stays at 207px.
            if (intRows == 0)
            {
                Table1.Style.Add("height", "0px");
                Table1.Style.Add("border", "none");
            }
            else if (intRows == 1 || intRows == 2)
            {
                Table1.Style.Add("height", "80px");
            }
            else if (intRows == 3 || intRows == 4)
            {
                Table1.Style.Add("height", "120px");
            }
            else if (intRows == 5 || intRows == 6)
            {
                Table1.Style.Add("height", "160px");
            }
            else if (intRows == 7 || intRows == 8)
            {
                Table1.Style.Add("height", "200px");
            }
            else if (intRows == 9 || intRows == 10)
            {
                Table1.Style.Add("height", "210px");
            }
            else
            {
                Table1.Style.Add("height", "207px");
                Table1.Style.Add("border", "1px solid #c5dffc;");
            }

            // Despite its name, this is the number of day slots tried per grid row.
            intTableRows = 4;

            // The row count only has to give at least as many slots as days, since surplus slots
            // are skipped by the ctrl_id check. For example 6 days gives 6/3 = 2 rows × 4 = 8
            // slots; 7 days gives 8 rows, 32 slots, 25 unused; 2 days gives 1 row of 4. So every
            // day from 1 to n gets a control.
            if (intRows >= 3)
            {

                if (intRows % 3 == 0)
                {
                    intRows = intRows / 3;
                }
                else
                {
                    intRows = intRows + 1;
                }

            }
            else
            {
                intRows = 1;
            }



            for (int row = 1; row <= intRows; row++)
            {
                for (int col = 1; col <= intTableRows; col++)
                {

                    // ctrl_id is the next day number to build; once it exceeds the selected count
                    // the remaining slots add nothing.
                    if (ctrl_id <= Convert.ToInt16(ddl_NoDays.SelectedValue))
                    {

                        HtmlGenericControl divRow8 = new HtmlGenericControl("div");
                        divRow8.Attributes.Add("class", "col-md-2");
                        divRow8.Style.Add("padding-top", "10px");

                        if (ctrl_id < 10)
                        {
                            // Each day is labelled with the localized day word followed by its
                            // number, such as "Day 3".
                            divRow8.Controls.Add(new LiteralControl(rm.GetString("ShiftPattern_Day", ci) + " " + ctrl_id));
                        }
                        else
                        {
                            divRow8.Controls.Add(new LiteralControl(rm.GetString("ShiftPattern_Day", ci) + " " + ctrl_id));
                        }

                        Table1.Controls.Add(divRow8);

                        HtmlGenericControl divRow1 = new HtmlGenericControl("div");
                        divRow1.Attributes.Add("class", "col-md-3");
                        divRow1.Style.Add("padding-top", "10px");
                        divRow1.Style.Add("padding-left", "14px");
                        divRow1.Style.Add("padding-right", "14px");
                        DropDownList ddl_sub1 = new DropDownList();
                        // IDs ddl_Pattern1 to ddl_PatternN are the same on every request, which
                        // lets posted values map back to the rebuilt dropdowns.
                        ddl_sub1.ID = "ddl_Pattern" + ctrl_id.ToString();
                        ddl_sub1.CssClass = "form-control select2";
                        // The client handler receives the dropdown, its day number and the total
                        // number of days.
                        ddl_sub1.Attributes.Add("onchange", "CheckShift(this," + ctrl_id.ToString() + "," + Convert.ToInt16(ddl_NoDays.SelectedValue) + ");");

                        // Shifts are queried again for each day, always for the company currently
                        // selected.
                        ddl_sub1.DataSource = FillDropDown();

                        ddl_sub1.DataTextField = "Shift_ShortName";
                        ddl_sub1.DataValueField = "Shift_Id";
                        ddl_sub1.DataBind();

                        ListItem Select_item = new ListItem();
                        Select_item.Text = rm.GetString("Select", ci);
                        Select_item.Value = "-Select-";

                        // The placeholder goes first with value "-Select-", and "Off" is appended
                        // after all data-bound shifts.
                        ddl_sub1.Items.Insert(0, Select_item);

                        ListItem NoShift_Item = new ListItem();
                        NoShift_Item.Text = rm.GetString("lbl_Off", ci);
                        NoShift_Item.Value = "Off";

                        ddl_sub1.Items.Insert(ddl_sub1.Items.Count, NoShift_Item);

                        foreach (ListItem items in ddl_sub1.Items)
                        {
                            items.Attributes.Add("title", items.Text);
                        }

                        divRow1.Controls.Add(ddl_sub1);
                        Table1.Controls.Add(divRow1);
                        Table1.Controls.Add(new LiteralControl("<div class='col-md-1'></div>"));

                        ctrl_id = ctrl_id + 1;

                        // Set once the list is complete: the last item, Off, now carries value
                        // "-1", so choosing Off posts -1 rather than "Off".
                        ddl_sub1.Items[ddl_sub1.Items.Count - 1].Value = "-1";

                    }
                }
            }

        }
        catch (Exception ex)
        {
            // Any error while building the grid is written as plain text into the page output.
            Response.Write(Convert.ToString(ex.Message));
        }


    }

    private DataSet FillDropDown()
    {
        try
        {
            // A non-numeric company value makes Convert.ToInt32 throw; the empty catch swallows it
            // and ds_Shift is returned as it was before the call.
            ds_Shift = objShiftpattern.SelectShiftForShiftPattern(Convert.ToInt32(ddlCompany.SelectedValue));
            foreach (DataRow r in ds_Shift.Tables[0].Rows)
            {
               
                string ShiftName = Convert.ToString(r["Shift_ShortName"]);
                string text = ShiftName;
                // Only a short name exactly equal to "No Shift" is replaced with its localized
                // caption, changing the in-memory rows before they are bound.
                switch (text)
                {
                    case "No Shift":
                        r["Shift_ShortName"] = rm.GetString("Caption_NoShift", ci);
                        break;
                }


            }
        }
        catch
        {
        }
        return ds_Shift;
    }

    #endregion User Defined Functions

}
