/*
 * Code-behind for a page that adds an entrance: a name, a description, an organization level and
 * lists of chosen in and out terminals. On every request Page_Load loads the localized strings,
 * registers the client alert texts, checks the add right and rebuilds two grids of terminal
 * dropdowns, each sized by its own count dropdown. btn_save_Click then finds those rebuilt
 * dropdowns by ID, joins the chosen terminal IDs with commas, checks the name for a duplicate at
 * the organization level and inserts through EntranceEventData. Language, employee, user group and
 * organization level are read from Session; the save clears the organization level once it has
 * read it.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Globalization;
using System.Data;

public partial class Masters_TA_UI_Master_EntranceAdd : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    TerminalEventData objTerminal = new TerminalEventData();
    cls_Common objcommon = new cls_Common();
    EntranceEventData objentrance = new EntranceEventData();
    /// <summary>
    /// Built in Page_Load from the session language and read by every localized lookup, so nothing
    /// may call GetString before Page_Load assigns it.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Read from Session["parentLevelId"] on postback; btn_save_Click reads the session value again
    /// itself rather than relying on this copy.
    /// </summary>
    int gintOrgLevel;
    /// <summary>
    /// Sent as the last argument of InsertEntranceDetails.
    /// </summary>
    int gintEmployeeID;
    /// <summary>
    /// These two hold the entered name and description with each single quote doubled, e.g. Gate's
    /// becomes Gate''s.
    /// </summary>
    string strEntranceName = string.Empty;
    string strEntranceDesc = string.Empty;

    #region Page_Events
    /// <summary>
    /// Runs on every request, before any button click handler, so the dynamic terminal dropdowns
    /// already exist when btn_save_Click looks for them.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        GC.Collect();
        base.Page_Load(sender, e);
        string strLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        gintEmployeeID = Convert.ToInt32(Session["EmpAutoID"]);
        // The base name comes from the session language, so the active language decides which
        // resource set from App_GlobalResources is used.
        rm = new ResourceManager(strLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        // Must follow the creation of rm, because LoadStrings reads it.
        LoadStrings(ci);
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        string strAlert = "";
        strAlert += "<script language='javascript'>";
        strAlert = strAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        // The three strings are passed into a client function. This call has no culture argument,
        // so ResourceManager uses the current UI culture, not ci.
        strAlert = strAlert + "SetAlertMessages('" + rm.GetString("Alert_SelectInTerminal") + "','" + rm.GetString("Alert_SelectOutTerminal") + "','" + rm.GetString("Alert_ConfirmSave") + "');";
        strAlert += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strAlert);
        if (!Page.IsPostBack)
        {
            txt_EntranceName.Focus();
            objcommon.menu("Device", "15");
        }
        // Runs on postbacks too, so a user who lacks the add right is redirected even when posting
        // back.
        UserRights();
        if (Page.IsPostBack)
        {
            gintOrgLevel = Convert.ToInt32(Session["parentLevelId"]);
        }

        // Dynamically created controls must be recreated on each request with the same IDs.
        // Otherwise ASP.NET cannot restore their posted selections and the save could not find
        // them.
        GenerateHtmlTableForInTerminals();
        GenerateHtmlTableForOutTerminals();

    }
    #endregion

    #region FillDropdownLists
    /// <summary>
    /// Each call runs a fresh terminal query, one for every dropdown built. Any exception is
    /// swallowed and an empty DataSet is returned.
    /// </summary>
    private DataSet FillTerminalsDropdown()
    {
        DataSet ds_TerminalDet = new DataSet();

        try
        {
            ds_TerminalDet = objTerminal.SelectTerminalDetailsForEntrance("I", 0);
        }
        catch
        {
        }
        return ds_TerminalDet;

    }
    #endregion

    /// <summary>
    /// Builds one dropdown per in-terminal into Table1, three per row, with IDs ddl_InTerminal1,
    /// ddl_InTerminal2 and so on.
    /// </summary>
    private void GenerateHtmlTableForInTerminals()
    {
        try
        {

            int intRows = 0;
            int intCols = 1;
            int intNoofInTerminals = 1;
            int intNoofCol;
            int i;

            // A value that does not parse as a number throws here, and the catch writes the
            // message straight into the response.
            intRows = Convert.ToInt16(ddl_NoOfINTerminals.SelectedValue);
            intNoofCol = 4;
            // intRows ends equal to the selected count when it is at least 1, and 1 otherwise.
            if (intRows >= 1)
            {
                if ((intRows % 1) == 0)
                {
                    intRows = intRows / 1;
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

            // With a count of 5, intRows is 5 and columns 1 to 3 are tried in each row. Row 1 gets
            // terminals 1 to 3, row 2 gets 4 and 5, and rows 3 to 5 are added with no cells
            // because the counter check fails.
            for (i = 1; i <= intRows; i++)
            {

                TableRow tr = new TableRow();
                for (intCols = 1; intCols < intNoofCol; intCols++)
                {
                    if (intNoofInTerminals <= Convert.ToInt16(ddl_NoOfINTerminals.SelectedValue))
                    {

                        TableCell tc = new TableCell();
                        DropDownList ddl_InTerminals = new DropDownList();
                        ddl_InTerminals.CssClass = "form-control select2";

                        // The save reconstructs exactly this ID pattern through FindControl, so
                        // the two must stay in step.
                        ddl_InTerminals.ID = "ddl_InTerminal" + intNoofInTerminals;
                        ddl_InTerminals.DataSource = FillTerminalsDropdown();
                        ddl_InTerminals.DataTextField = "Terminal_ReaderID";
                        ddl_InTerminals.DataValueField = "Terminal_Id";
                        ddl_InTerminals.DataBind();
                        ListItem Li = new ListItem();
                        // The save skips any dropdown whose value is this placeholder, so a
                        // terminal slot left unselected is simply omitted.
                        Li.Value = "-Select-";
                        Li.Text = rm.GetString("Select", ci);
                        ddl_InTerminals.Items.Insert(0, Li);

                        // Gives each option a tooltip equal to its text.
                        foreach (ListItem item in ddl_InTerminals.Items)
                        {
                            item.Attributes.Add("title", item.Text);
                        }
                        if (intNoofInTerminals < 10)
                        {
                            tc.Controls.Add(new LiteralControl("<lable>" + rm.GetString("EntranceMaster_In_Terminal", ci) + " " + intNoofInTerminals + "</lable>"));
                        }
                        else
                        {
                            tc.Controls.Add(new LiteralControl("<lable>" + rm.GetString("EntranceMaster_In_Terminal", ci) + " " + intNoofInTerminals + "</lable>"));
                        }

                        tc.Controls.Add(ddl_InTerminals);
                        tc.CssClass = "col-md-4";
                        tr.Cells.Add(tc);
                        tr.CssClass = "row";
                        intNoofInTerminals = intNoofInTerminals + 1;
                    }
                }
                Table1.Rows.Add(tr);
            }
        }
        catch (Exception ex)
        {
            Response.Write(Convert.ToString(ex.Message));
        }
    }
    /// <summary>
    /// Mirrors the in-terminal builder for Table2, using ddl_OutTerminal IDs and the out-terminal
    /// label. A failure here goes to base.Message instead of the response.
    /// </summary>
    private void GenerateHtmlTableForOutTerminals()
    {
        try
        {

            int intRows = 0;
            int intCols = 1;
            int intNoofOutTerminals = 1;
            int intNoofCol;
            int i;

            intRows = Convert.ToInt16(ddl_NoOfOUTTerminals.SelectedValue);
            intNoofCol = 4;
            if (intRows >= 1)
            {
                if ((intRows % 1) == 0)
                {
                    intRows = intRows / 1;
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

            for (i = 1; i <= intRows; i++)
            {

                TableRow tr = new TableRow();
                for (intCols = 1; intCols < intNoofCol; intCols++)
                {
                    if (intNoofOutTerminals <= Convert.ToInt16(ddl_NoOfOUTTerminals.SelectedValue))
                    {

                        TableCell tc = new TableCell();
                        DropDownList ddl_InTerminals = new DropDownList();
                        ddl_InTerminals.CssClass = "form-control select2";

                        ddl_InTerminals.ID = "ddl_OutTerminal" + intNoofOutTerminals;
                        ddl_InTerminals.DataSource = FillTerminalsDropdown();
                        ddl_InTerminals.DataTextField = "Terminal_ReaderID";
                        ddl_InTerminals.DataValueField = "Terminal_Id";
                        ddl_InTerminals.DataBind();
                        ListItem Li = new ListItem();
                        Li.Value = "-Select-";
                        Li.Text = rm.GetString("Select", ci);
                        ddl_InTerminals.Items.Insert(0, Li);

                        foreach (ListItem item in ddl_InTerminals.Items)
                        {
                            item.Attributes.Add("title", item.Text);
                        }

                        if (intNoofOutTerminals < 10)
                        {
                            tc.Controls.Add(new LiteralControl("<lable>" + rm.GetString("EntranceMaster_Out_Terminal", ci) + " " + intNoofOutTerminals + "</lable>"));
                        }
                        else
                        {
                            tc.Controls.Add(new LiteralControl("<lable>" + rm.GetString("EntranceMaster_Out_Terminal", ci) + " " + intNoofOutTerminals + "</lable>"));
                        }

                        tc.Controls.Add(ddl_InTerminals);
                        tc.CssClass = "col-md-4";
                        tr.Cells.Add(tc);
                        tr.CssClass = "row";
                        intNoofOutTerminals = intNoofOutTerminals + 1;
                    }
                }
                Table2.Rows.Add(tr);
            }
        }
        catch (Exception ex)
        {
            base.Message(ex.ToString());
        }
    }
    #region LoadStrings
    /// <summary>
    /// Sets every static label, validator message and button caption from rm. Entry 0 of each count
    /// dropdown is relabeled as the localized Select text.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_EntranceName.Text = rm.GetString("EntranceMaster_Entrance_Name", ci);
        lbl_EntranceDescription.Text = rm.GetString("EntranceMaster_Entrance_Desc", ci);
        lbl_NoOfINTerminals.Text = rm.GetString("EntranceMaster_NoOfINTerminals", ci);
        lbl_NoOfOUTTerminals.Text = rm.GetString("EntranceMaster_NoOfOUTTerminals", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Validator_Entrance_EntranceName", ci);
        rfvNoOfINTerminals.ErrorMessage = rm.GetString("Validator_Entrance_NoOfINTerminals", ci);
        rfvNoOfOUTTerminals.ErrorMessage = rm.GetString("Validator_Entrance_NoOfOUTTerminals", ci);
        lbl_EntranceMaster.Text = rm.GetString("Masters_Entrance_EntranceMaster", ci);
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        ddl_NoOfINTerminals.Items[0].Text = rm.GetString("Select", ci);
        ddl_NoOfOUTTerminals.Items[0].Text = rm.GetString("Select", ci);
        lblImportNote.Text = rm.GetString("Field_ImportantNote", ci);
    }
    #endregion

    #region UserRights
    private void UserRights()
    {
        // Asks for the add privilege of right 15 for the session user group. Zero rows means no
        // right, and Response.Redirect ends the request there.
        ds_Checkuser = objCheckUser.checkRights(15, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");

        if (ds_Checkuser.Tables[0].Rows.Count == 0)
            Response.Redirect("MasterLandingPage.aspx");
    }
    #endregion

    #region Events
    /// <summary>
    /// Requires a nonzero organization level in session. Otherwise it only shows the
    /// organization-level alert.
    /// </summary>
    protected void btn_save_Click(object sender, EventArgs e)
    {
        if (Convert.ToInt32(Session["parentLevelId"]) != 0)
        {
            gintOrgLevel = Convert.ToInt32(Session["parentLevelId"]);
            // Cleared before the duplicate check. A second click in the same session state
            // therefore finds zero and gets the organization-level alert, unless the value is set
            // again.
            Session["parentLevelId"] = null;

            strEntranceName = txt_EntranceName.Text.Replace("'", "''");
            strEntranceDesc = txt_EntranceDescription.Text.Replace("'", "''");

            // A count above zero means the name already exists at this level. The duplicate alert
            // is then shown and nothing is inserted.
            int cntEntranceCount = objentrance.CheckEntrance_Insert(strEntranceName, gintOrgLevel);

            if (cntEntranceCount > 0)
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("EntranceMaster_Entrance_Name_Duplicate", ci) + "');", true);
            }
            else
            {
                int i;
                string strInTerminalIDs = string.Empty;
                string strOutTerminalIDs = string.Empty;

                try
                {
                    // These counts are the values chosen in the count dropdowns, not the number of
                    // terminals actually picked. Both are sent to the insert as they stand.
                    int numOfInterminals = Convert.ToInt16(ddl_NoOfINTerminals.SelectedValue);
                    int numOfOutterminals = Convert.ToInt16(ddl_NoOfOUTTerminals.SelectedValue);

                    // Example: In Terminal 1 picks ID 7, In Terminal 2 is left at Select and In
                    // Terminal 3 picks ID 9, giving "7,9". With nothing picked the string stays
                    // empty.
                    for (i = 1; i <= numOfInterminals; i++)
                     {
                        DropDownList ddl_InTerminals = new DropDownList();
                        // Relies on Page_Load having rebuilt Table1 with the same count, so that
                        // ddl_InTerminal1 up to the count all exist.
                        ddl_InTerminals = (DropDownList)Table1.FindControl("ddl_InTerminal" + i);
                        if (ddl_InTerminals.SelectedValue != "-Select-")
                        {
                            if (strInTerminalIDs == string.Empty)
                            {
                                strInTerminalIDs = ddl_InTerminals.SelectedValue;
                            }
                            else
                            {
                                strInTerminalIDs = strInTerminalIDs + "," + ddl_InTerminals.SelectedValue;
                            }
                        }

                    }

                    for (i = 1; i <= numOfOutterminals; i++)
                    {
                        DropDownList ddl_OutTerminals = new DropDownList();
                        ddl_OutTerminals = (DropDownList)Table2.FindControl("ddl_OutTerminal" + i);
                        if (ddl_OutTerminals.SelectedValue != "-Select-")
                        {
                            if (strOutTerminalIDs == string.Empty)
                            {
                                strOutTerminalIDs = ddl_OutTerminals.SelectedValue;
                            }
                            else
                            {
                                strOutTerminalIDs = strOutTerminalIDs + "," + ddl_OutTerminals.SelectedValue;
                            }
                        }
                    }

                    objentrance.InsertEntranceDetails('I', 0, strEntranceName, strEntranceDesc, gintOrgLevel, numOfInterminals, numOfOutterminals, strInTerminalIDs, strOutTerminalIDs, gintEmployeeID);
                    string strAlert = "";
                    strAlert += "<script language='javascript'>";
                    strAlert = strAlert + "alert('" + rm.GetString("Alert_Entrancesavedsuccessfully", ci) + "');";
                    strAlert = strAlert + "location.replace('TA_UI_Master_Entrance.aspx');";
                    strAlert += "</script>";
                    // The last argument is false because strAlert already carries its own script
                    // tags. The client shows the success alert and then replaces the location with
                    // the entrance list page.
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, false);
                }

                catch (Exception ex)
                {
                    // Any exception while collecting IDs or inserting, including an unparsable
                    // count, is reported through base.Message. No navigation script is registered
                    // in that case.
                    base.Message(ex.Message);
                }
            }
            
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Selectallorganizationlevels", ci) + "');", true);
        }

    }
    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        // Returns to the entrance list page without saving anything.
        Response.Redirect("TA_UI_Master_Entrance.aspx");
    }

    #endregion





}
