/*
 * Lets a user edit an existing entrance: its name, its description and the terminals assigned to
 * it as IN and OUT readers. Page_Load checks the language and rights, then loads the entrance on
 * the first request. On postbacks it rebuilds the IN and OUT terminal dropdown tables from the two
 * count dropdowns. The IN and OUT tables are built in the same way. GenerateHtmlTable* creates one
 * dropdown per terminal slot, and Fill*TerminalValues preselects the reader saved for each slot.
 * btn_save_Click reads those dynamic dropdowns back by ID, joins the chosen terminal IDs into
 * comma-separated lists and writes them through EntranceEventData in update mode.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Base;
using System.Resources;
using System.Globalization;
using System.Threading;

public partial class Masters_TA_UI_Master_EntranceModify : BasePage
{
    /// <summary>
    /// Rights lookup helper. The DataSet below holds its result, and UserRights checks whether that
    /// result has any rows.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();

    /// <summary>
    /// Data-access objects for entrances and terminals, and the shared helper used to set up the
    /// context menu.
    /// </summary>
    EntranceEventData objEntrance = new EntranceEventData();
    TerminalEventData objTerminal = new TerminalEventData();
    cls_Common objCommon = new cls_Common();

    #region user defined
    string strEntranceName = string.Empty;
    string strEntranceDesc = string.Empty;
    #endregion

    
    //variable that stores the resource values
    private ResourceManager rm;

    //variable that store the culture info
    private CultureInfo ci;

    //variable that stores the entranceId of the selected Entrance from link..
    int intEntranceID;
    /// <summary>
    /// Passed to SelectEntranceDetailsByID when the entrance is loaded. It stays empty if the
    /// session has no group name.
    /// </summary>
    string gstrUserGroupName = string.Empty;
    int intOrgLevelID;
    /// <summary>
    /// Taken from Session["EmpAutoID"] on every load and sent as the last argument of the update
    /// call.
    /// </summary>
    int gintEmployeeID = 0;

    protected override void Page_Load(object sender, EventArgs e)
    {
        // The resource manager's base name comes from the session's active language, so every
        // rm.GetString call on this page resolves against that language's resource set in
        // App_GlobalResources.
        GC.Collect();
        base.Page_Load(sender, e);
        string strLang = System.Convert.ToString(Session["Session_ActiveLanguage"]); 
        rm = new ResourceManager(strLang, System.Reflection.Assembly.Load("App_GlobalResources")); ;
        ci = Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);


        site.SiteMapProvider = System.Convert.ToString(Session["SiteMapProvider"]);
        gintEmployeeID = Convert.ToInt32(Session["EmpAutoID"]);

        // Passes the localized alert texts to the client-side functions MaxLengthh and
        // SetAlertMessages, which the dropdown onchange handlers and save confirmation use.
        string strScript = "";
        strScript = "<script language='javascript'>";
        strScript = strScript + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strScript = strScript + "SetAlertMessages('" + rm.GetString("Alert_SelectInTerminal") + "','" + rm.GetString("Alert_SelectOutTerminal") + "','" + rm.GetString("Alert_ConfirmSave") + "');";
        strScript = strScript + "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strScript);

        //To check user rights....
        UserRights();

        // The rights check can redirect away before this point is reached. LoadStrings and the
        // script registration above still run for users without rights.
        if (Session["UserGroupName"] != null)
        {
            gstrUserGroupName = System.Convert.ToString(Session["UserGroupName"]);
        }

        // Get the EntranceID from the calling page....
        intEntranceID = Convert.ToInt32(Request.QueryString["Entrance_Id"]);

        // Convert.ToInt32 of a missing query-string value gives 0, and a non-numeric value throws.
        // The ID is read on every request because the fill and save methods use the field.
        if (!Page.IsPostBack)
        {
            FillEntranceDetails(intEntranceID);

            //Call Menu procedure from class to manipulate context menu
            objCommon.menu("Device", "15");

        }
        else
        {
            // Dynamic controls are not kept between requests, so both terminal tables are rebuilt
            // here on every postback. This happens before control events run, so btn_save_Click
            // can find ddl_InTerminalN and ddl_OutTerminalN by ID. The counts come from the count
            // dropdowns' current selected values.
            GenerateHtmlTableForInTerminals(Convert.ToInt16(ddl_NoOfINTerminals.SelectedValue));
            FillInTerminalValues(Convert.ToInt16(ddl_NoOfINTerminals.SelectedValue));
            GenerateHtmlTableForOutTerminals(Convert.ToInt16(ddl_NoOfOUTTerminals.SelectedValue));
            FillOutTerminalValues(Convert.ToInt16(ddl_NoOfOUTTerminals.SelectedValue));
        }
    }


    protected void btn_save_Click(object sender, EventArgs e)
    {
        try
        {


            // Save needs a non-zero organization level from Session["parentLevelId"]. A missing or
            // zero value shows the select-all-levels alert instead.
            if (Convert.ToInt32(Session["parentLevelId"]) != 0)
            {
                intOrgLevelID = Convert.ToInt32(Session["parentLevelId"]);
                // The level is cleared once it has been read, so a second save has the session
                // value set again before it gets past this check.
                Session["parentLevelId"] = null;

                // Single quotes are doubled in the name and description before they are passed to
                // the data layer.
                strEntranceName = txt_EntranceName.Text.Replace("'", "''");
                strEntranceDesc = txt_EntranceDescription.Text.Replace("'", "''");


                // A positive result means another entrance under the same organization level
                // already uses this name. The ID of the entrance being edited is passed along with
                // the name.
                int chkEntrance = objEntrance.CheckEntrance_Update(intEntranceID, strEntranceName, intOrgLevelID);

                if (chkEntrance > 0)
                {
                    Message(rm.GetString("EntranceMaster_Entrance_Name_Duplicate", ci));
                    return;
                }
                else
                {

                    // Builds comma-separated ID lists from the selected dropdowns, skipping any
                    // left at "-Select-". For example, IN dropdowns set to 5, -Select-, 9 give
                    // inTerminalId "5,9", while inNoOfINTerminals is still 3.
                    String inTerminalId = string.Empty;
                    String outTerminalId = string.Empty;
                    int inNoOfINTerminals = Convert.ToInt16(ddl_NoOfINTerminals.SelectedValue);
                    int outNoOfINTerminals = Convert.ToInt16(ddl_NoOfOUTTerminals.SelectedValue);
                    for (int i = 1; i <= inNoOfINTerminals; i++)
                    {

                        DropDownList ddl_INTerminal = new DropDownList();
                        ddl_INTerminal = (DropDownList)Table1.FindControl("ddl_InTerminal" + i);

                        // "-Select-" is the value of the placeholder item inserted at index 0 of
                        // each terminal dropdown.
                        if (ddl_INTerminal.SelectedValue != "-Select-")
                        {
                            if (inTerminalId == string.Empty)
                            {
                                inTerminalId = ddl_INTerminal.SelectedValue;
                            }
                            else
                            {
                                inTerminalId = inTerminalId + "," + ddl_INTerminal.SelectedValue;
                            }
                        }
                    }
                    for (int i = 1; i <= outNoOfINTerminals; i++)
                    {
                        DropDownList ddl_OUTTerminal = new DropDownList();
                        ddl_OUTTerminal = (DropDownList)Table2.FindControl("ddl_OutTerminal" + i);

                        if (ddl_OUTTerminal.SelectedValue != "-Select-")
                        {
                            if (outTerminalId == string.Empty)
                            {
                                outTerminalId = ddl_OUTTerminal.SelectedValue;
                            }
                            else
                            {
                                outTerminalId = outTerminalId + "," + ddl_OUTTerminal.SelectedValue;
                            }
                        }
                    }

                    // 'U' selects update mode. The slot counts come from the count dropdowns, and
                    // the ID lists may hold fewer entries than those counts.
                    objEntrance.InsertEntranceDetails('U', intEntranceID, strEntranceName, strEntranceDesc, intOrgLevelID, inNoOfINTerminals, outNoOfINTerminals, inTerminalId, outTerminalId, gintEmployeeID);
                }
    

            }
            else
            {
                Message(rm.GetString("Alert_Selectallorganizationlevels", ci));
                return;
            }
        }
        catch (Exception ex)
        {
            System.Diagnostics.Trace.TraceError(ex.ToString());
            Message(ex.Message);
            return;
        }
        // Reached only when no branch above returned, which means the update call finished without
        // throwing.
        string redirect_Page = "TA_UI_Master_Entrance.aspx";

        MessageWithRedirect(rm.GetString("Alert_Entrancemodifiedsuccessfully", ci), redirect_Page);

    }

    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_Entrance.aspx");
    }

    /// <summary>
    /// Fills the text boxes and count dropdowns from the first row of the entrance lookup. It then
    /// builds and preselects both terminal tables. On the first request this takes the place of the
    /// postback rebuild in Page_Load. If the lookup returns no rows, the controls keep their
    /// defaults.
    /// </summary>
    private void FillEntranceDetails(int EntranceID)
    {
        DataSet dsEntrance = new DataSet();
        dsEntrance = objEntrance.SelectEntranceDetailsByID(EntranceID, gstrUserGroupName);

        if (dsEntrance.Tables[0].Rows.Count > 0)
        {            

            // The row's ID column is stored under "parentLevelId_modify", which is a different key
            // from the "parentLevelId" that btn_save_Click reads.
            Session["parentLevelId_modify"] = Convert.ToString(dsEntrance.Tables[0].Rows[0]["ID"]);
            txt_EntranceName.Text = Convert.ToString(dsEntrance.Tables[0].Rows[0]["Entrance_Name"]);
            txt_EntranceDescription.Text = Convert.ToString(dsEntrance.Tables[0].Rows[0]["Entrance_Description"]);
            // Each count dropdown is set before its table is generated, because the generate and
            // fill calls read the count back from SelectedValue.
            ddl_NoOfINTerminals.SelectedValue = Convert.ToString(dsEntrance.Tables[0].Rows[0]["NoOfInTerminals"]);
            GenerateHtmlTableForInTerminals(Convert.ToInt16(ddl_NoOfINTerminals.SelectedValue));
            FillInTerminalValues(Convert.ToInt16(ddl_NoOfINTerminals.SelectedValue));
            ddl_NoOfOUTTerminals.SelectedValue = Convert.ToString(dsEntrance.Tables[0].Rows[0]["NoOfOutTerminals"]);
            GenerateHtmlTableForOutTerminals(Convert.ToInt16(ddl_NoOfOUTTerminals.SelectedValue));
            FillOutTerminalValues(Convert.ToInt16(ddl_NoOfOUTTerminals.SelectedValue));
         
        }
            dsEntrance.Dispose();
    }

    /// <summary>
    /// Returns the terminals available to this entrance in update mode. Any exception is swallowed
    /// and an empty DataSet is returned instead. It is called once for every dropdown created, so
    /// each dropdown runs its own query.
    /// </summary>
    private DataSet FillTerminalsDropdown()
    {
        DataSet dsInTerminal = new DataSet();

        try
        {
            dsInTerminal = objTerminal.SelectTerminalDetailsForEntrance("U", intEntranceID);


        }
        catch
        {
        }

        return dsInTerminal;
    }

    private void GenerateHtmlTableForInTerminals(int inNoOfINTerminals)
    {
        // In the below code the +1 is used since the below code will return the int value with decimals
        // If the value is not assigned then the rows that are displayed are wrong
        // And the we need only the quotient part from the division.... so the remider part is discarded..
        try
        {
            // Lays out one dropdown per terminal slot, three cells per row. For example, with 4
            // terminals the k loop runs 4 times: row 1 gets slots 1 to 3, row 2 gets slot 4, and
            // rows 3 and 4 get no cells because iRCounter is already past NoOfRecords.
            int NoOfRows, j, iRCounter = 1;
            NoOfRows = inNoOfINTerminals;
            int NoOfRecords = inNoOfINTerminals;
            int columnCount = 3;
            if (NoOfRows >= 1)
            {
                // Any integer divided by 1 leaves no remainder, so a count of 1 or more keeps
                // NoOfRows equal to the count. A count below 1 gives one row.
                if (NoOfRows % 1 == 0)
                {
                    NoOfRows = (NoOfRows / 1);
                }
                else
                {
                    NoOfRows = NoOfRows + 1;
                }
            }
            else
            {
                NoOfRows = 1;
            }
            for (int k = 1; k <= NoOfRows; k++)
            {
                TableRow tr_New = new TableRow();

                for (j = 1; j <= columnCount; j++)
                {
                    // iRCounter numbers the slots 1..NoOfRecords across all rows. The number
                    // becomes the suffix of the dropdown ID, which btn_save_Click and
                    // FillInTerminalValues rebuild to find the control.
                    if (iRCounter <= NoOfRecords)
                    {
                        TableCell tc = new TableCell();


                        DropDownList ddl_INTerminal = new DropDownList();
                        ddl_INTerminal.ID = "ddl_InTerminal" + iRCounter;
                        ddl_INTerminal.CssClass = "form-control select2";
                        // Value field Terminal_Id is what save collects. FillInTerminalValues
                        // matches the saved Reader_Id values against it.
                        ddl_INTerminal.DataSource = FillTerminalsDropdown();
                        ddl_INTerminal.DataTextField = "Terminal_ReaderID";
                        ddl_INTerminal.DataValueField = "Terminal_Id";
                        ddl_INTerminal.DataBind();

                        #region Add title to all terminal list items

                        // The placeholder is added after DataBind so it stays at index 0. Every
                        // item, placeholder included, gets a title tooltip equal to its text.
                        System.Web.UI.WebControls.ListItem defaultItem = new System.Web.UI.WebControls.ListItem();
                        defaultItem.Value = "-Select-";
                        defaultItem.Text = rm.GetString("Select", ci);
                        ddl_INTerminal.Items.Insert(0, defaultItem);
                        foreach (ListItem item in ddl_INTerminal.Items)
                        {
                            item.Attributes.Add("title", item.Text);
                        }
                        #endregion

                              
                        if (iRCounter < 10)
                            tc.Controls.Add(new LiteralControl("<lable>" + rm.GetString("EntranceMaster_In_Terminal", ci) + " " + iRCounter + "</lable>"));
                        else
                            tc.Controls.Add(new LiteralControl("<lable>" + rm.GetString("EntranceMaster_In_Terminal", ci) + " " + iRCounter + "</lable>"));

                        tc.Controls.Add(ddl_INTerminal);

                        tc.CssClass = "col-md-4";
                        tr_New.Cells.Add(tc);
                        tr_New.CssClass = "row";
                        //Function added for Validation
                        ddl_INTerminal.Attributes.Add("onchange", "changeEntranceIN(" + iRCounter.ToString() + ", this.id )");
                        iRCounter = iRCounter + 1;



                        
                    }
                    // Adds the current row to Table1 inside the column loop. Any exception in this
                    // method is swallowed, so a failed data load leaves the table only partly
                    // built.
                    Table1.Rows.Add(tr_New);
                }
            }
        }

        catch
        {
        }
    }


    /// <summary>
    /// Preselects each IN dropdown with the reader saved for that slot. Only rowCount == dynamicCnt
    /// matches, so dataset row i fills dropdown i+1 for i below both the slot count and the row
    /// count. For example, 3 slots and 2 saved readers preselect dropdowns 1 and 2 and leave 3 on
    /// the placeholder.
    /// </summary>
    private void FillInTerminalValues(int inNoOfINTerminals)
    {
        try
        {
            DataSet dsInTerminal = new DataSet();

            // The saved assignments are queried only on the first request. Postbacks reuse the
            // copy cached in Session["ds_InTerminals"], so a rebuild after the slot count changes
            // keeps the originally saved readers.
            if (!Page.IsPostBack)
            {
                dsInTerminal = objEntrance.SelectEntranceINOUTDetailsByIDview(intEntranceID, "In");
            }
            else
            {
                dsInTerminal = (DataSet)Session["ds_InTerminals"];
            }

            // If the session entry is missing on a postback, the null DataSet is stored again. The
            // loop below then throws, and the exception text is written to the response.
            Session["ds_InTerminals"] = dsInTerminal;



            int rowCount = 0;
            int dynamicCnt = 0;
            for (rowCount = 0; rowCount < inNoOfINTerminals; rowCount++)
            {
                for (dynamicCnt = 0; dynamicCnt < dsInTerminal.Tables[0].Rows.Count; dynamicCnt++)
                {
                    if (rowCount == dynamicCnt)
                    {
                        DropDownList ddl_INTerminal = new DropDownList();
                        string ddl_IDValue = "ddl_InTerminal" + (rowCount + 1);
                        ddl_INTerminal = (DropDownList)Table1.FindControl(ddl_IDValue);
                        ddl_INTerminal.SelectedValue = Convert.ToString(dsInTerminal.Tables[0].Rows[dynamicCnt]["Reader_Id"]);
                        // Replaces the onchange handler set during generation with one that passes
                        // the control's ClientID as a literal instead of this.id.
                        ddl_INTerminal.Attributes.Add("onchange", "changeEntranceIN(" + (rowCount + 1) + ", '" + Convert.ToString(ddl_INTerminal.ClientID) + "' )");
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Response.Write(ex.ToString());
        }
    }

    /// <summary>
    /// Same layout as the IN table, but it builds ddl_OutTerminalN controls in Table2 and wires
    /// them to changeEntranceOUT.
    /// </summary>
    private void GenerateHtmlTableForOutTerminals(int inNoOfOUTTerminals)
    {
        // In the below code the +1 is used since the below code will return the int value with decimals
        // If the value is not assigned then the rows that are displayed are wrong
        // And the we need only the quotient part from the division.... so the remider part is discarded..
        try
        {
            // Slot numbering starts at 1 here as well, matching the ddl_OutTerminal1..N IDs that
            // btn_save_Click looks up.
            int NoOfRows, j, iRCounter = 1;

            NoOfRows = inNoOfOUTTerminals;
            int NoOfRecords = inNoOfOUTTerminals;
            int columnCount = 3;
            if (NoOfRows >= 1)
            {
                if (NoOfRows % 1 == 0)
                {
                    NoOfRows = (NoOfRows / 1);
                }
                else
                {
                    NoOfRows = NoOfRows + 1;
                }
            }
            else
            {
                NoOfRows = 1;
            }
            // One row per slot count, three cells each. Rows after the last slot has been placed
            // stay empty, exactly as in the IN table.
            for (int k = 1; k <= NoOfRows; k++)
            {
                TableRow tr_New = new TableRow();

                for (j = 1; j <= columnCount; j++)
                {
                    if (iRCounter <= NoOfRecords)
                    {
                        TableCell tc = new TableCell();
                        
                        DropDownList ddl_OUTTerminal = new DropDownList();
                        ddl_OUTTerminal.ID = "ddl_OutTerminal" + iRCounter;
                        ddl_OUTTerminal.CssClass = "form-control select2";
                        ddl_OUTTerminal.DataSource = FillTerminalsDropdown();
                        ddl_OUTTerminal.DataTextField = "Terminal_ReaderID";
                        ddl_OUTTerminal.DataValueField = "Terminal_Id";
                        ddl_OUTTerminal.DataBind();

                        #region Add title to all terminal list items

                        System.Web.UI.WebControls.ListItem defaultItem = new System.Web.UI.WebControls.ListItem();
                        defaultItem.Value = "-Select-";
                        defaultItem.Text = rm.GetString("Select", ci);
                        ddl_OUTTerminal.Items.Insert(0, defaultItem);
                        foreach (ListItem item in ddl_OUTTerminal.Items)
                        {
                            item.Attributes.Add("title", item.Text);
                        }
                        #endregion

                      

                        if (iRCounter < 10)
                            tc.Controls.Add(new LiteralControl("<label>" + rm.GetString("EntranceMaster_Out_Terminal", ci) + " " + iRCounter + "</lable>"));
                        else
                            tc.Controls.Add(new LiteralControl("<label>" + rm.GetString("EntranceMaster_Out_Terminal", ci) + " " + iRCounter + "</lable>"));

                        tc.Controls.Add(ddl_OUTTerminal);
                        tc.CssClass = "col-md-4";
                        tr_New.Cells.Add(tc);
                        tr_New.CssClass = "row";
                        //Function added for Validation
                        ddl_OUTTerminal.Attributes.Add("onchange", "changeEntranceOUT(" + iRCounter.ToString() + ", this.id )");
                        iRCounter = iRCounter + 1;



                       
                    }
                    Table2.Rows.Add(tr_New);
                }
            }
        }

        catch
        {
        }
    }

    /// <summary>
    /// OUT counterpart of FillInTerminalValues. It queries with "Out" on the first request, caches
    /// the result in Session["ds_OutTerminals"] and preselects ddl_OutTerminalN from Reader_Id by
    /// matching position.
    /// </summary>
    private void FillOutTerminalValues(int inNoOfOUTTerminals)
    {
        try
        {
            DataSet dsInTerminal = new DataSet();

            // Postbacks read the session copy, so the OUT assignments are queried from the
            // database only once per page visit.
            if (!Page.IsPostBack)
            {
                dsInTerminal = objEntrance.SelectEntranceINOUTDetailsByIDview(intEntranceID, "Out");
            }
            else
            {
                dsInTerminal = (DataSet)Session["ds_OutTerminals"];
            }

            Session["ds_OutTerminals"] = dsInTerminal;



            int rowCount = 0;
            int dynamicCnt = 0;
            // Only positions that exist in both the slot count and the saved rows are preselected.
            // Any other dropdown keeps the placeholder.
            for (rowCount = 0; rowCount < inNoOfOUTTerminals; rowCount++)
            {
                for (dynamicCnt = 0; dynamicCnt < dsInTerminal.Tables[0].Rows.Count; dynamicCnt++)
                {
                    if (rowCount == dynamicCnt)
                    {
                        DropDownList ddl_INTerminal = new DropDownList();
                        string ddl_IDValue = "ddl_OutTerminal" + (rowCount + 1);
                        ddl_INTerminal = (DropDownList)Table2.FindControl(ddl_IDValue);
                        ddl_INTerminal.SelectedValue = Convert.ToString(dsInTerminal.Tables[0].Rows[dynamicCnt]["Reader_Id"]);
                        ddl_INTerminal.Attributes.Add("onchange", "changeEntranceOUT(" + (rowCount + 1) + ", '" + Convert.ToString(ddl_INTerminal.ClientID) + "' )");
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Response.Write(ex.ToString());
        }
    }

    /// <summary>
    /// Sets every static label, validator message and button caption from the resource set chosen
    /// in Page_Load. It needs rm to be assigned before it is called.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_EntranceName.Text = rm.GetString("EntranceMaster_Entrance_Name", ci);
        lbl_EntranceDescription.Text = rm.GetString("EntranceMaster_Entrance_Desc", ci);
        lbl_NoOfINTerminals.Text = rm.GetString("EntranceMaster_NoOfINTerminals", ci);
        lbl_NoOfOUTTerminals.Text = rm.GetString("EntranceMaster_NoOfOUTTerminals", ci);
        
        lbl_IndicatesMandatoryFields.Text =  rm.GetString("IndicatesMandatoryFields",ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Validator_Entrance_EntranceName", ci);
        rfvNoOfINTerminals.ErrorMessage = rm.GetString("Validator_Entrance_NoOfINTerminals", ci);
        rfvNoOfOUTTerminals.ErrorMessage = rm.GetString("Validator_Entrance_NoOfOUTTerminals", ci);

        lbl_EntranceMaster.Text = rm.GetString("Masters_Entrance_EntranceMaster", ci);

        // The button captions are prefixed with two non-breaking spaces.
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        //To Set the Selection Drop Down to Default value '---- Select----'
        ddl_NoOfINTerminals.Items[0].Text = rm.GetString("Select", ci);
        // Items[0] assumes each count dropdown already has a static first item, which is relabeled
        // as the localized placeholder.
        ddl_NoOfOUTTerminals.Items[0].Text = rm.GetString("Select", ci);

        lblImportNote.Text = rm.GetString("Field_ImportantNote", ci); 
    }

    /// <summary>
    /// Redirects to MasterLandingPage.aspx when the user's group has no row granting "modifyPrv"
    /// for module 15. The group comes from Session["userGroup_Id"], which gives 0 when it is
    /// missing.
    /// </summary>
    private void UserRights()
    {
        #region " CHECK USER RIGHTS :  'procedure to check the user rights for Modify Action  "

        // The result is kept in the ds_Checkuser field. Only its row count decides access.
        ds_Checkuser = objCheckUser.checkRights(15, (Convert.ToInt32(Session["userGroup_Id"])), "modifyPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
        #endregion
    }
}
