/*
 * Drives a settings page that chooses, for each table and each of its fields, which inserts,
 * updates and deletes are audited. On a first load the page checks the user's rights and then
 * shows one of two grids. GrvAudiTrail is bound to a saved configuration when one exists;
 * grvAuditTrail is built from the table and column lists when none does. Session["AuditFlag"]
 * records which grid is live. Both grids flatten a table-to-field tree into runs of rows: a table
 * row followed by its field rows, where cell 1 renders as "&nbsp;". The expand, checkbox and save
 * handlers all walk these runs, and saving writes the flags through AuditTrailEventData and then
 * reloads the page.
 */
#region NameSpaces
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Base;
using System.Resources;
using System.Globalization;
using System.Web.Configuration;
using System.Threading;
#endregion
/// <summary>
/// Declaration of Class name, nameveriable and Methods,
/// </summary>
#region CodeBehind
public partial class System_Settings_System_AuditTrail : BasePage
{
    # region Object|Veriable Declaration

    /// <summary>
    /// Data access object for the audit configuration; every read and write on this page except the
    /// saved-grid load goes through it, including the first-load check for an existing
    /// configuration.
    /// </summary>
    AuditTrailEventData objAuditEvent = new AuditTrailEventData();
    /// <summary>
    /// Separate instance used only by GridLoad to fetch the rows of the saved-configuration grid.
    /// </summary>
    AuditTrailEventData ObjGridLoad = new AuditTrailEventData();
    /// <summary>
    /// Rights lookup used by UserRights; its result is stored in ds_Checkuser.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Holds the rights rows from the last checkRights call; only the first row's viewPrv and
    /// modifyPrv are read.
    /// </summary>
    System.Data.DataSet ds_Checkuser = new System.Data.DataSet();
    /// <summary>
    /// Used once, on the first load, to set up the menu with the same screen number 78 that
    /// UserRights checks rights for.
    /// </summary>
    cls_Common objcommon = new cls_Common();
    #endregion
    /// <summary>
    /// Resource lookup for the session's active language, rebuilt in every Page_Load. Control
    /// events such as btnSave_Click run after Page_Load, so it is already set when they read alert
    /// text.
    /// </summary>
    System.Resources.ResourceManager rm;
    /// <summary>
    /// Culture taken from the current thread in Page_Load and passed to every GetString call on
    /// this page.
    /// </summary>
    System.Globalization.CultureInfo ci;
    #region Events

    /// <summary>
    /// This is an event used where the page load initially, which is used to <see cref="BindingGridView"/>.
    /// <example>This sample is used for while loading the page the Grid will be bind in <see cref="BindingGridView"/>.
    /// <code> 
    ///  BindingGridView();
    ///  </code> 
    ///  </example>
    /// </summary>
    /// <param name="sender">An Object value is used to sent when the page load <see cref="Page_Load"/>.</param>
    /// <param name="e">An Event of <see cref="EventsArgs"/> used to while the page load <see cref="Page_Load"/>.</param>
    #region Page Load
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);

        // CheckPages and the menu call run only on the first request, not on postbacks raised by
        // the grids or the save button.
        if (!Page.IsPostBack)
        {
            CheckPages(0);
            objcommon.menu("Others", "78");
        }
        string strScriptCultureName;
        // The session's active language name is used as the resource base name, so lookups follow
        // the language chosen for the session; a missing session value converts to an empty
        // string.
        strScriptCultureName = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource set is read from the App_GlobalResources assembly, which is loaded by name
        // on each request.
        rm = new ResourceManager(strScriptCultureName, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Runs on every request and only after rm and ci exist, because LoadStrings reads both.
        LoadStrings(ci);
        // Runs on postbacks too, so a user without view rights is redirected even from a grid or
        // save postback; it also decides whether the save button is visible.
        UserRights();
            if (!Page.IsPostBack)
            {
                // The browser asks for confirmation before saving; when the user cancels, the
                // confirm returns false and the postback is not sent. The prompt text comes from
                // the localized resources.
                btnSave.OnClientClick = "return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');";
                // An existing configuration shows the saved-configuration grid and sets the flag
                // to "1". btnSave_Click reads this flag to decide which grid to save.
                if (objAuditEvent.IsAuditTrailBeforeSaved().Equals(true))
                {
                    GridLoad();
                    Session["AuditFlag"] = "1";
                    GrvAudiTrail.Visible = true;
                    grvAuditTrail.Visible = false;
                }
                else
                {
                    // First-time setup: the grid is built from the table and column lists, and
                    // then every row is numbered by its table group so the checkbox handlers can
                    // find a table's rows.
                    BindingGridView();
                    AssignHiddenValue();
                    grvAuditTrail.Visible = true;
                    GrvAudiTrail.Visible = false;
                    Session["AuditFlag"] = "0";

                }

            }
    }

    /// <summary>
    /// Binds the saved-configuration grid to the DataTable from SelectAllAuditLoadgrid; it is
    /// called on the first load and again at the end of a save.
    /// </summary>
    private void GridLoad()
    {
        DataTable objDataTable = new DataTable();
        objDataTable = ObjGridLoad.SelectAllAuditLoadgrid();
        GrvAudiTrail.DataSource = objDataTable;

        GrvAudiTrail.DataBind();


    }


    /// <summary>
    /// Applies a stored audit configuration to the checkboxes of grvAuditTrail. The stored table
    /// list and each table's stored fields are copied into one DataSet joined on TableID. Each grid
    /// table row whose stored Status is true then gets its field boxes set from the stored insert,
    /// update and delete bits, and the table box is checked when any field has a bit set.
    /// </summary>
    private void GetAuditTrailInformation()
    {
        DataSet ds_getall_tableNames = new DataSet();
        DataSet ds_getall_ColumnNames = new DataSet();

        ds_getall_tableNames = objAuditEvent.SelectAllAuditTableNames();

        DataSet LoadDataSet = new DataSet();

        // Stored tables, keyed by TableID below; TableID is also the parent side of the relation
        // to the stored fields.
        DataTable objAuditTrace_Tables = new DataTable("Tables");
        objAuditTrace_Tables.Columns.Add(new DataColumn("TableID", System.Type.GetType("System.Decimal")));
        objAuditTrace_Tables.Columns.Add(new DataColumn("TableName", System.Type.GetType("System.String")));
        objAuditTrace_Tables.Columns.Add(new DataColumn("Status", System.Type.GetType("System.Boolean")));

        DataRow drNew;
        foreach (DataRow row in ds_getall_tableNames.Tables[0].Rows)
        {
            drNew = objAuditTrace_Tables.NewRow();
            drNew.BeginEdit();
            drNew["TableID"] = row["TableID"];
            drNew["TableName"] = row["TableName"];
            drNew["Status"] = row["Status"];
            drNew.EndEdit();
            objAuditTrace_Tables.Rows.Add(drNew);
        }
        LoadDataSet.Tables.Add(objAuditTrace_Tables);

        DataColumn[] dtAuditTrace_TablesPK = new DataColumn[1];
        dtAuditTrace_TablesPK[0] = objAuditTrace_Tables.Columns["TableID"];
        objAuditTrace_Tables.PrimaryKey = dtAuditTrace_TablesPK;

        // Stored fields from every stored table, gathered into one table and keyed by FieldID.
        DataTable objAuditTrace_Fields = new DataTable("Columns");
        objAuditTrace_Fields.Columns.Add(new DataColumn("FieldID", System.Type.GetType("System.Decimal")));
        objAuditTrace_Fields.Columns.Add(new DataColumn("TableID", System.Type.GetType("System.Decimal")));
        objAuditTrace_Fields.Columns.Add(new DataColumn("FieldName", System.Type.GetType("System.String")));
        objAuditTrace_Fields.Columns.Add(new DataColumn("InsertBit", System.Type.GetType("System.Boolean")));
        objAuditTrace_Fields.Columns.Add(new DataColumn("UpdateBit", System.Type.GetType("System.Boolean")));
        objAuditTrace_Fields.Columns.Add(new DataColumn("DeleteBit", System.Type.GetType("System.Boolean")));
        objAuditTrace_Fields.Columns.Add(new DataColumn("Status", System.Type.GetType("System.Boolean")));

        foreach (DataRow dr_tableNames in ds_getall_tableNames.Tables[0].Rows)
        {
            // One SelectAllAuditColumnNames call per stored table, so N tables cost N calls; every
            // call's rows are appended to the same Columns table.
            ds_getall_ColumnNames = objAuditEvent.SelectAllAuditColumnNames(Convert.ToDecimal(dr_tableNames["TableID"]));


            foreach (DataRow row in ds_getall_ColumnNames.Tables[0].Rows)
            {
                drNew = objAuditTrace_Fields.NewRow();
                drNew.BeginEdit();
                drNew["FieldID"] = row["FieldID"];
                drNew["TableID"] = row["TableID"];
                drNew["FieldName"] = row["FieldName"];
                drNew["InsertBit"] = row["InsertBit"];
                drNew["UpdateBit"] = row["UpdateBit"];
                drNew["DeleteBit"] = row["DeleteBit"];
                drNew["Status"] = row["Status"];
                drNew.EndEdit();
                objAuditTrace_Fields.Rows.Add(drNew);
            }
        }
        // Setting FieldID as the primary key throws if two stored fields share a FieldID.
        DataColumn[] dtAuditTrace_FieldsPK = new DataColumn[1];
        dtAuditTrace_FieldsPK[0] = objAuditTrace_Fields.Columns["FieldID"];
        objAuditTrace_Fields.PrimaryKey = dtAuditTrace_FieldsPK;
        LoadDataSet.Tables.Add(objAuditTrace_Fields);

        DataColumn[] dtcolChild = new DataColumn[1];
        dtcolChild[0] = objAuditTrace_Fields.Columns["TableID"];

        // Adding this nested relation also adds a foreign-key constraint, so Add throws for a
        // field whose TableID is not among the stored tables.
        DataRelation relation = new DataRelation("ParentChild", dtAuditTrace_TablesPK, dtcolChild);
        relation.Nested = true;
        LoadDataSet.Relations.Add(relation);
        // Grid rows come in runs: a table row whose cell 1 holds the table name, followed by its
        // field rows, in which cell 1 renders as "&nbsp;" because the bound value is empty.
        foreach (GridViewRow dr_AuditTrace in grvAuditTrail.Rows)
        {
            // To get Gridview Row count
            int G_recordCount = grvAuditTrail.Rows.Count;

            bool b_istableChecked = false;
            #region To check tables and fields
            // Only table rows enter this block; their field rows are visited by the inner loop
            // that starts right after them.
            if (grvAuditTrail.Rows[dr_AuditTrace.RowIndex].Cells[1].Text != "&nbsp;")
            {
                // To check database and tables
                string strTablename;
                strTablename = grvAuditTrail.Rows[dr_AuditTrace.RowIndex].Cells[1].Text;

                // The grid row carries the table's name, not its TableID, so the stored table is
                // found by filtering on the displayed name.
                LoadDataSet.Tables["Tables"].DefaultView.RowFilter = "TableName = '" + strTablename + "'";
                string strstatus = string.Empty;
                if (LoadDataSet.Tables["Tables"].DefaultView.Count > 0)
                {
                    strstatus = LoadDataSet.Tables["Tables"].DefaultView[0]["Status"].ToString();
                    // Status is compared as text: a Boolean prints as "True" or "False", so
                    // Contains("True") means a stored true. DBNull prints as an empty string and
                    // counts as false.
                    if (strstatus.Contains("True"))
                    {
                        int rowIndex = 0;
                        // The run of field rows starts right after the table row and ends at the
                        // next row whose cell 1 holds text, or at the end of the grid. Example:
                        // rows A, x, y, B with A at index 0 visit indexes 1 and 2 and stop at B.
                        rowIndex = dr_AuditTrace.RowIndex + 1;
                        for (; rowIndex < G_recordCount && grvAuditTrail.Rows[rowIndex].Cells[1].Text == "&nbsp;"; rowIndex++)
                        {
                            string strValFielName;

                            strValFielName = grvAuditTrail.Rows[rowIndex].Cells[3].Text;

                            // The filter uses the field name alone, across all stored tables, and
                            // the first matching row in the view supplies the bits. A field with
                            // no stored match keeps its boxes as they were.
                            LoadDataSet.Tables["Columns"].DefaultView.RowFilter = "FieldName = '" + strValFielName + "'";
                            if (LoadDataSet.Tables["Columns"].DefaultView.Count > 0)
                            {
                                string strIstrueInserted = string.Empty;
                                string strIstrueUpdated = string.Empty;
                                string strIstrueDeleted = string.Empty;

                                string strinsertdBit = LoadDataSet.Tables["Columns"].DefaultView[0]["InsertBit"].ToString();
                                string strUpdateBit = LoadDataSet.Tables["Columns"].DefaultView[0]["UpdateBit"].ToString();
                                string strdeleteBit = LoadDataSet.Tables["Columns"].DefaultView[0]["DeleteBit"].ToString();

                                // Each stored bit sets or clears its own box, so a field can end
                                // up with any mix of the three operations.
                                if (strinsertdBit.Contains("True"))
                                {
                                    strIstrueInserted = "t";
                                    CheckBox ck_ListInsertField = (CheckBox)grvAuditTrail.Rows[rowIndex].FindControl("chkListInsertField");
                                    ck_ListInsertField.Checked = true;
                                }
                                else
                                {
                                    CheckBox ck_ListInsertField = (CheckBox)grvAuditTrail.Rows[rowIndex].FindControl("chkListInsertField");
                                    ck_ListInsertField.Checked = false;
                                }

                                if (strUpdateBit.Contains("True"))
                                {
                                    strIstrueUpdated = "t";
                                    CheckBox ck_ListUpdateField = (CheckBox)grvAuditTrail.Rows[rowIndex].FindControl("chkListUpdateField");
                                    ck_ListUpdateField.Checked = true;
                                }
                                else
                                {
                                    CheckBox ck_ListUpdateField = (CheckBox)grvAuditTrail.Rows[rowIndex].FindControl("chkListUpdateField");
                                    ck_ListUpdateField.Checked = false;
                                }

                                if (strdeleteBit.Contains("True"))
                                {
                                    strIstrueDeleted = "t";
                                    CheckBox ck_ListDeleteField = (CheckBox)grvAuditTrail.Rows[rowIndex].FindControl("chkListDeleteField");
                                    ck_ListDeleteField.Checked = true;
                                }
                                else
                                {
                                    CheckBox ck_ListDeleteField = (CheckBox)grvAuditTrail.Rows[rowIndex].FindControl("chkListDeleteField");
                                    ck_ListDeleteField.Checked = false;
                                }

                                // One set bit on any field of the run is enough to mark the table
                                // as checked.
                                if (strIstrueInserted == "t" || strIstrueUpdated == "t" || strIstrueDeleted == "t")
                                {
                                    b_istableChecked = true;
                                }

                            }
                            // The field-name filter is replaced before the next field row sets its
                            // own.
                            LoadDataSet.Tables["Columns"].DefaultView.RowFilter = " ";
                        }
                    }
                    // A table whose stored Status is not true skips the field loop, so
                    // b_istableChecked stays false and its box is cleared. A table name with no
                    // stored match skips this block, and its box is left untouched.
                    if (b_istableChecked)
                    {
                        CheckBox ck_Table = (CheckBox)grvAuditTrail.Rows[dr_AuditTrace.RowIndex].FindControl("chkListTable");
                        ck_Table.Checked = true;
                    }
                    else
                    {
                        CheckBox ck_Table = (CheckBox)grvAuditTrail.Rows[dr_AuditTrace.RowIndex].FindControl("chkListTable");
                        ck_Table.Checked = false;
                    }
                }
                // The table-name filter is replaced before the next table row is looked up.
                LoadDataSet.Tables["Tables"].DefaultView.RowFilter = " ";
            }
            #endregion To check tables and fields
        }
    }

    /// <summary>
    /// Builds the first-time setup grid. All table names are read, then each table's columns, and
    /// the two are related by id and flattened into one DataTable. In it, a table row carrying the
    /// table name and page name is followed by one row per column carrying field name and label
    /// name. With no table rows a not-defined notice is shown and saving is disabled; a null result
    /// or one with no tables binds nothing.
    /// </summary>
    private void BindingGridView()
    {


        DataSet ds_getallTableName = new DataSet();
        DataSet ds_getallColumnName = new DataSet();
        Hashtable ht_notChanged = new Hashtable();

        ds_getallTableName = objAuditEvent.SelectAllTableNames();
        // Both a null DataSet and a DataSet with no tables fall through without binding and
        // without showing the notice.
        if (ds_getallTableName != null && ds_getallTableName.Tables.Count > 0)
        {
            if (ds_getallTableName.Tables[0].Rows.Count > 0)
            {
                DataSet ds_Grid = new DataSet();

                DataTable objAuditTrace_Screens = new DataTable("AllTableName");
                objAuditTrace_Screens.Columns.Add(new DataColumn("id", System.Type.GetType("System.Decimal")));
                objAuditTrace_Screens.Columns.Add(new DataColumn("TableName", System.Type.GetType("System.String")));
                objAuditTrace_Screens.Columns.Add(new DataColumn("Description", System.Type.GetType("System.String")));

                DataRow dr;
                foreach (DataRow row in ds_getallTableName.Tables[0].Rows)
                {
                    dr = objAuditTrace_Screens.NewRow();
                    dr.BeginEdit();
                    dr["id"] = row["id"];
                    dr["TableName"] = row["TableName"];
                    dr["Description"] = row["Description"];
                    dr.EndEdit();
                    objAuditTrace_Screens.Rows.Add(dr);
                }
                ds_Grid.Tables.Add(objAuditTrace_Screens);

                // Table ids become the primary key and the parent side of the relation below;
                // duplicate ids make setting the key throw.
                DataColumn[] dtAuditTrace_ScreensPK = new DataColumn[1];
                dtAuditTrace_ScreensPK[0] = objAuditTrace_Screens.Columns["id"];
                objAuditTrace_Screens.PrimaryKey = dtAuditTrace_ScreensPK;

                DataTable objAuditTrace_Fields = new DataTable("AllColumnName");
                // Running number used as the column key, because a column row's id is its table's
                // id and repeats for every column of that table. Example: table 1 with two columns
                // and table 2 with one column get columnid 1, 2 and 3.
                int ColumnCount = 1;
                objAuditTrace_Fields.Columns.Add(new DataColumn("columnid", System.Type.GetType("System.Int32")));
                objAuditTrace_Fields.Columns.Add(new DataColumn("id", System.Type.GetType("System.Decimal")));
                objAuditTrace_Fields.Columns.Add(new DataColumn("ColumnName", System.Type.GetType("System.String")));
                objAuditTrace_Fields.Columns.Add(new DataColumn("Description", System.Type.GetType("System.String")));

                foreach (DataRow dr_tableNames in ds_getallTableName.Tables[0].Rows)
                {
                    // One SelectAllColumnNames call per table; all returned columns land in the
                    // same AllColumnName table.
                    ds_getallColumnName = objAuditEvent.SelectAllColumnNames(Convert.ToDecimal(dr_tableNames["id"]));

                    foreach (DataRow row in ds_getallColumnName.Tables[0].Rows)
                    {
                        dr = objAuditTrace_Fields.NewRow();
                        dr.BeginEdit();
                        dr["columnid"] = ColumnCount;
                        dr["id"] = row["id"];
                        dr["ColumnName"] = row["ColumnName"];
                        dr["Description"] = row["Description"];
                        dr.EndEdit();
                        objAuditTrace_Fields.Rows.Add(dr);
                        ColumnCount = ColumnCount + 1;
                    }
                }
                DataColumn[] dtAuditTrace_FieldsPK = new DataColumn[1];
                dtAuditTrace_FieldsPK[0] = objAuditTrace_Fields.Columns["columnid"];
                objAuditTrace_Fields.PrimaryKey = dtAuditTrace_FieldsPK;
                ds_Grid.Tables.Add(objAuditTrace_Fields);

                DataColumn[] dtcolChild = new DataColumn[1];
                dtcolChild[0] = objAuditTrace_Fields.Columns["id"];

                // Relates each table's id to the id carried by its columns; GetChildRows below
                // uses it to fetch one table's columns.
                DataRelation relation = new DataRelation("ParentChild", dtAuditTrace_ScreensPK, dtcolChild);
                relation.Nested = true;
                ds_Grid.Relations.Add(relation);

                // Flat table bound to the grid. Table rows fill only the first two columns and
                // field rows only the last two, so the empty cells mark the row kind.
                DataTable objDataTable = new DataTable();
                objDataTable.Columns.Add("Table Name", typeof(string));
                objDataTable.Columns.Add("Page Name", typeof(string));
                objDataTable.Columns.Add("Field Name", typeof(string));
                objDataTable.Columns.Add("Label Name", typeof(string));


                // Example: table A with columns x and y, then table B with column z, gives five
                // rows A, x, y, B, z, where only A and B carry a Table Name.
                foreach (DataRow row in ds_Grid.Tables["AllTableName"].Rows)
                {


                    // Field columns stay empty on a table row and table columns stay empty on a
                    // field row; the empty cells render as "&nbsp;", which is how table rows and
                    // field rows are told apart.
                    DataRow drNew = objDataTable.NewRow();
                    drNew.BeginEdit();
                    drNew["Table Name"] = row["TableName"];
                    drNew["Page Name"] = row["Description"];
                    drNew.EndEdit();
                    objDataTable.Rows.Add(drNew);
                    foreach (DataRow childrow in row.GetChildRows(relation))
                    {
                        drNew = objDataTable.NewRow();
                        drNew.BeginEdit();
                        drNew["Field Name"] = childrow["ColumnName"];
                        drNew["Label Name"] = childrow["Description"];
                        drNew.EndEdit();
                        objDataTable.Rows.Add(drNew);
                    }
                }
                // DataBind must come before HideFieldLinkButton, which works on the header and
                // rows that binding creates.
                grvAuditTrail.DataSource = objDataTable;
                grvAuditTrail.DataBind();
                HideFieldLinkButton();

            }
            else
            {
                // Nothing to configure: a notice is shown and the save button is disabled.
                lblAuditTrailNotDefined.Visible = true;
                btnSave.Enabled = false;
            }
        }

    }

    /// <summary>
    /// Puts the freshly bound setup grid into its collapsed state. The insert, update and delete
    /// header labels are hidden, and cells 1 and 3 are hidden from display in the header and every
    /// row. Field rows are hidden along with their expand link, and table rows lose their three
    /// field checkboxes. The hidden cells' Text is still what the rest of the page reads to tell
    /// table rows from field rows.
    /// </summary>
    private void HideFieldLinkButton()
    {
        Label lblInsert = (Label)grvAuditTrail.HeaderRow.FindControl("lblInsert");
        lblInsert.Visible = false;
        Label lblUpdate = (Label)grvAuditTrail.HeaderRow.FindControl("lblUpdate");
        lblUpdate.Visible = false;
        Label lblDelete = (Label)grvAuditTrail.HeaderRow.FindControl("lblDelete");
        lblDelete.Visible = false;

        grvAuditTrail.HeaderRow.Cells[1].Visible = false;
        grvAuditTrail.HeaderRow.Cells[3].Visible = false;

        foreach (GridViewRow dr in grvAuditTrail.Rows)
        {
            dr.Cells[1].Visible = false;
            dr.Cells[3].Visible = false;
            // Field row: it has no expand link and stays hidden until grv_AuditTrail_RowCommand
            // expands its table.
            if (dr.Cells[1].Text.ToString() == "&nbsp;")
            {
                LinkButton link = (LinkButton)grvAuditTrail.Rows[dr.RowIndex].FindControl("btnLink");
                link.Visible = false;
                grvAuditTrail.Rows[dr.RowIndex].Visible = false;
            }
            else
            {
                // Table row: only the table checkbox and the expand link stay visible, since the
                // per-operation boxes belong to field rows.
                CheckBox ck_ListInsertField = (CheckBox)grvAuditTrail.Rows[dr.RowIndex].FindControl("chkListInsertField");
                ck_ListInsertField.Visible = false;
                CheckBox ck_ListUpdateField = (CheckBox)grvAuditTrail.Rows[dr.RowIndex].FindControl("chkListUpdateField");
                ck_ListUpdateField.Visible = false;
                CheckBox ck_ListDeleteField = (CheckBox)grvAuditTrail.Rows[dr.RowIndex].FindControl("chkListDeleteField");
                ck_ListDeleteField.Visible = false;
            }
        }
    }
    /// <summary>
    /// RowIndex here is the group number from hdnRowIndex, not a grid index. A table row in that
    /// group is checked. The table box is cleared only when every field row in the group has all
    /// three boxes cleared.
    /// </summary>
    public void SelectUnSelectcheckbox(int RowIndex)
    {
        // Grid index of the group's table row. It stays 0 if the group has no table row, and the
        // final step then works on grid row 0.
        int i = 0;
        bool b_anyFieldChecked = false;
        foreach (GridViewRow gr in grvAuditTrail.Rows)
        {
            // Group numbers come from AssignHiddenValue and are shared by a table row and its
            // field rows.
            HiddenField hdnRowIndex = (HiddenField)grvAuditTrail.Rows[gr.RowIndex].FindControl("hdnRowIndex");
            if (Convert.ToInt32(hdnRowIndex.Value) == RowIndex)
            {
                if (grvAuditTrail.Rows[gr.RowIndex].Cells[1].Text != "&nbsp;")
                {
                    i = gr.RowIndex;
                    CheckBox cbx_ListTable = (CheckBox)grvAuditTrail.Rows[i].FindControl("chkListTable");
                    // The table box is checked first and cleared below if no field box in the
                    // group is checked. The end state is that the table box is checked exactly
                    // when some field box of the group is checked.
                    cbx_ListTable.Checked = true;
                }

                if (grvAuditTrail.Rows[gr.RowIndex].Cells[1].Text == "&nbsp;")
                {
                    CheckBox cbx_ListInsertField = (CheckBox)grvAuditTrail.Rows[gr.RowIndex].FindControl("chkListInsertField");
                    CheckBox cbx_ListUpdateField = (CheckBox)grvAuditTrail.Rows[gr.RowIndex].FindControl("chkListUpdateField");
                    CheckBox cbx_ListDeleteField = (CheckBox)grvAuditTrail.Rows[gr.RowIndex].FindControl("chkListDeleteField");
                    if (cbx_ListInsertField.Checked || cbx_ListUpdateField.Checked || cbx_ListDeleteField.Checked)
                    {
                        b_anyFieldChecked = true;
                    }
                }
            }
        }
        if (!b_anyFieldChecked)
        {
            CheckBox cbx_ListTable = (CheckBox)grvAuditTrail.Rows[i].FindControl("chkListTable");
            cbx_ListTable.Checked = false;
        }
    }
    #endregion
    #endregion
    #region Methods
    /// <summary>
    /// Sets the page header and the save button caption from the active-language resources; rm and
    /// ci must be set before it runs.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_HeaderAuditTrail.Text = rm.GetString("Report_Audit_Trail", ci);
        // Two non-breaking spaces pad the caption in front of the localized text.
        btnSave.Text =  "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);

    }
    /// <summary>
    /// Access check for screen 78 against the session's user group. Having no rights row, a null
    /// viewPrv or any viewPrv other than 1 sends the user to SystemLandingPage.aspx. Otherwise the
    /// save button is visible only when modifyPrv is exactly 1, and a null modifyPrv hides it.
    /// </summary>
    private void UserRights()
    {
        // A missing userGroup_Id session value converts to 0 before the lookup.
        ds_Checkuser = objCheckUser.checkRights(78, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != System.DBNull.Value)
            {
                if (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
                {
                    // Response.Redirect with only a URL ends the response, so nothing after it
                    // runs for this request.
                    Response.Redirect("SystemLandingPage.aspx");
                }
            }
            else
            {
                Response.Redirect("SystemLandingPage.aspx");
            }
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != System.DBNull.Value)
            {
                if (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
                {
                    btnSave.Visible = true;
                }
                else
                {
                    btnSave.Visible = false;
                }
            }
            else
            {
                btnSave.Visible = false;
            }
        }
        else
        {
            Response.Redirect("SystemLandingPage.aspx");
        }

    }
    /// <summary>
    /// Writes a group number into each row's hdnRowIndex: each table row starts the next number and
    /// the field rows after it share that number. Example: rows A, x, y, B, z get 1, 1, 1, 2, 2,
    /// and any rows before the first table row would get 0. It runs only after the first bind;
    /// SelectUnSelectcheckbox matches on these values on later postbacks.
    /// </summary>
    public void AssignHiddenValue()
    {
        int TableCount = 0;
        foreach (GridViewRow gr in grvAuditTrail.Rows)
        {
            if (grvAuditTrail.Rows[gr.RowIndex].Cells[1].Text != "&nbsp;")
            {
                TableCount = TableCount + 1;

            }
            HiddenField hdnRowIndex = (HiddenField)grvAuditTrail.Rows[gr.RowIndex].FindControl("hdnRowIndex");
            hdnRowIndex.Value = Convert.ToString(TableCount);
        }
    }
    #endregion
    #region To select and unselect check

    /// <summary>
    /// A field box change in grvAuditTrail finds its row through the checkbox's naming container,
    /// reads the row's group number and has SelectUnSelectcheckbox recompute the table box. The
    /// update and delete handlers below do the same.
    /// </summary>
    protected void chkListInsertField_CheckedChanged(object sender, EventArgs e)
    {

        int rowindex = 0;
        CheckBox cbx = (CheckBox)sender;
        GridViewRow grv = (GridViewRow)cbx.NamingContainer;
        // A null naming container leaves rowindex at 0, so row 0's group number is used.
        if (grv != null)
        { rowindex = grv.RowIndex; }

        // The group number is read back from the hidden field and parsed; an empty value makes
        // Convert.ToInt32 throw.
        HiddenField hdnRowIndex = (HiddenField)grvAuditTrail.Rows[rowindex].FindControl("hdnRowIndex");
        SelectUnSelectcheckbox(Convert.ToInt32(hdnRowIndex.Value));
    }

    /// <summary>
    /// Same steps as the insert handler, raised by the update box.
    /// </summary>
    protected void chkListUpdateField_CheckedChanged(object sender, EventArgs e)
    {
        int rowindex = 0;
        CheckBox cbx = (CheckBox)sender;
        GridViewRow grv = (GridViewRow)cbx.NamingContainer;
        if (grv != null)
        { rowindex = grv.RowIndex; }

        HiddenField hdnRowIndex = (HiddenField)grvAuditTrail.Rows[rowindex].FindControl("hdnRowIndex");
        SelectUnSelectcheckbox(Convert.ToInt32(hdnRowIndex.Value));
    }

    /// <summary>
    /// Same steps as the insert handler, raised by the delete box.
    /// </summary>
    protected void chkListDeleteField_CheckedChanged(object sender, EventArgs e)
    {
        int rowindex = 0;
        CheckBox cbx = (CheckBox)sender;
        GridViewRow grv = (GridViewRow)cbx.NamingContainer;
        if (grv != null)
        { rowindex = grv.RowIndex; }

        HiddenField hdnRowIndex = (HiddenField)grvAuditTrail.Rows[rowindex].FindControl("hdnRowIndex");
        SelectUnSelectcheckbox(Convert.ToInt32(hdnRowIndex.Value));
    }

    /// <summary>
    /// Copies the table box's new state to all three boxes of every field row in the run after it,
    /// which ends at the next table row or at the grid's end.
    /// </summary>
    protected void chkListTable_CheckedChanged(object sender, EventArgs e)
    {
        int RowIndex = 0;
        CheckBox cbx = (CheckBox)sender;
        GridViewRow grv = (GridViewRow)cbx.NamingContainer;
        if (grv != null)
        { RowIndex = grv.RowIndex; }
        // Row count bounds the run walk so the last table's run stops at the grid end.
        int G_recordCount = grvAuditTrail.Rows.Count;

        CheckBox ck_Table = (CheckBox)grvAuditTrail.Rows[RowIndex].FindControl("chkListTable");
        // Checked sets every box in the run, unchecked clears every box in the run; the two
        // branches differ only in the value written.
        if (ck_Table.Checked)
        {
            RowIndex = RowIndex + 1;
            for (; RowIndex < G_recordCount && grvAuditTrail.Rows[RowIndex].Cells[1].Text == "&nbsp;"; RowIndex++)
            {
                CheckBox ck_ListInsertField = (CheckBox)grvAuditTrail.Rows[RowIndex].FindControl("chkListInsertField");
                CheckBox ck_ListUpdateField = (CheckBox)grvAuditTrail.Rows[RowIndex].FindControl("chkListUpdateField");
                CheckBox ck_ListDeleteField = (CheckBox)grvAuditTrail.Rows[RowIndex].FindControl("chkListDeleteField");

                ck_ListInsertField.Checked = true;
                ck_ListUpdateField.Checked = true;
                ck_ListDeleteField.Checked = true;
            }
        }
        else
        {
            RowIndex = RowIndex + 1;
            for (; RowIndex < G_recordCount && grvAuditTrail.Rows[RowIndex].Cells[1].Text == "&nbsp;"; RowIndex++)
            {
                CheckBox ck_ListInsertField = (CheckBox)grvAuditTrail.Rows[RowIndex].FindControl("chkListInsertField");
                CheckBox ck_ListUpdateField = (CheckBox)grvAuditTrail.Rows[RowIndex].FindControl("chkListUpdateField");
                CheckBox ck_ListDeleteField = (CheckBox)grvAuditTrail.Rows[RowIndex].FindControl("chkListDeleteField");

                ck_ListInsertField.Checked = false;
                ck_ListUpdateField.Checked = false;
                ck_ListDeleteField.Checked = false;
            }
        }
    }

    #endregion

    #region To Expand and collapse grid rows

    /// <summary>
    /// Expand and collapse for grvAuditTrail. Every command first shows the insert, update and
    /// delete header labels that HideFieldLinkButton hid at binding, and they stay shown after a
    /// collapse. The row is found by climbing from the link's parent until a GridViewRow is
    /// reached. Expand turns the link into a minus icon with the command Collapse and shows the run
    /// of field rows with their table box hidden. Any other command name turns the link back to
    /// plus and hides the run.
    /// </summary>
    protected void grv_AuditTrail_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        Label lblInsert = (Label)grvAuditTrail.HeaderRow.FindControl("lblInsert");
        lblInsert.Visible = true;
        Label lblUpdate = (Label)grvAuditTrail.HeaderRow.FindControl("lblUpdate");
        lblUpdate.Visible = true;
        Label lblDelete = (Label)grvAuditTrail.HeaderRow.FindControl("lblDelete");
        lblDelete.Visible = true;


        // The row count bounds the walk over the run of field rows.
        int G_recordCount = grvAuditTrail.Rows.Count;
        if (e.CommandName == "Expand")
        {
            GridViewRow gr;
            //Retrieve the LinkButton control that raised the event.
            Control c = (e.CommandSource as WebControl).Parent as WebControl;
            //Iterate up the control hierarchy until the GridViewRow control is found.
            for (; !(c is GridViewRow); c = (c as WebControl).Parent as WebControl)
            {
            }
            //Retrieve the GridViewRow from the Control object.
            gr = c as GridViewRow;
            // Index of the table row whose link was clicked; its run starts at the next index.
            int RowIndex = gr.RowIndex;

            LinkButton lbl_Expand = (LinkButton)grvAuditTrail.Rows[RowIndex].FindControl("btnLink");
            // The link now carries the Collapse command, so the next click on it takes the other
            // branch.
            lbl_Expand.Text = "-";
            lbl_Expand.CssClass = "fa fa-minus-circle";
            lbl_Expand.CommandName = "Collapse";

            RowIndex = RowIndex + 1;
            for (; RowIndex < G_recordCount && grvAuditTrail.Rows[RowIndex].Cells[1].Text == "&nbsp;"; RowIndex++)
            {
                CheckBox cbx_Table = (CheckBox)grvAuditTrail.Rows[RowIndex].FindControl("chkListTable");
                cbx_Table.Visible = false;
                // Hiding the table box on field rows leaves only the three operation boxes there.
                grvAuditTrail.Rows[RowIndex].Visible = true;
            }
        }
        else
        {
            GridViewRow gr;
            //Retrieve the LinkButton control that raised the event.
            Control c = (e.CommandSource as WebControl).Parent as WebControl;
            //Iterate up the control hierarchy until the GridViewRow control is found.
            for (; !(c is GridViewRow); c = (c as WebControl).Parent as WebControl)
            {
            }
            //Retrieve the GridViewRow from the Control object.
            gr = c as GridViewRow;
            int RowIndex = gr.RowIndex;

            LinkButton lbl_Expand = (LinkButton)grvAuditTrail.Rows[RowIndex].FindControl("btnLink");
            lbl_Expand.Text = "+";
            lbl_Expand.CssClass = "fa fa-plus-circle";
            // The link goes back to the Expand command for the next click.
            lbl_Expand.CommandName = "Expand";

            RowIndex = RowIndex + 1;
            // Collapsing hides the field rows but keeps their checkbox states.
            for (; RowIndex < G_recordCount && grvAuditTrail.Rows[RowIndex].Cells[1].Text == "&nbsp;"; RowIndex++)
            {
                grvAuditTrail.Rows[RowIndex].Visible = false;
            }
        }
    }
    #endregion

    /// <summary>
    /// Saves the configuration from whichever grid Page_Load showed, chosen by
    /// Session["AuditFlag"]. It then registers a startup script that shows a localized alert and
    /// reloads the page with location.replace, so the next request is a fresh first load that reads
    /// the stored configuration again.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {

        // Saved-configuration grid: every row is written back, whether or not any of its boxes is
        // checked.
        if (Session["AuditFlag"] == "1")
        {
            int GridViewCount = GrvAudiTrail.Rows.Count;
            for (int i = 0; i <= GridViewCount - 1; i++)
            {
                bool Flaginsert = false, FlagUpdate = false, FlagDelete = false, Flagtrigger = false, BooleanTable = false;
                // Each row of this grid holds its own table box, three operation boxes and FieldID
                // and TableID labels.
                CheckBox chkTable = (CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse");
                CheckBox chkListInsert = (CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListInsertFields");
                CheckBox chkListUpdate = (CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListUpdateFields");
                CheckBox chkListDelete = (CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListDeleteFields");
                // FieldID and TableID are parsed from label text; empty or non-numeric text makes
                // Convert.ToInt32 throw, after the rows before it have already been written.
                int intField = Convert.ToInt32(((Label)(GrvAudiTrail.Rows[i].FindControl("FieldID"))).Text.ToString());
                int intTable = Convert.ToInt32(((Label)(GrvAudiTrail.Rows[i].FindControl("TableID"))).Text.ToString());

                if (chkListInsert.Checked == true)
                {
                    Flaginsert = true;
                }
                else
                {
                    Flaginsert = false;

                }
                if (chkListUpdate.Checked == true)
                {
                    FlagUpdate = true;
                }
                else
                {
                    FlagUpdate = false;
                }
                if (chkListDelete.Checked == true)
                {
                    FlagDelete = true;
                }
                else
                {
                    FlagDelete = false;
                }
                // The table box supplies both the BooleanTable and Flagtrigger arguments, always
                // with the same value.
                if (chkTable.Checked == true)
                {
                    Flagtrigger= true;
                    BooleanTable = true;
                }
                else
                {
                    Flagtrigger = false;
                    BooleanTable = false;
                }

                // Either way the row is written with the same two calls: AuditTrailUpdate with the
                // ids, the three flags and the table flag twice, then AuditTrail with the flags
                // and table id. AuditTrail therefore runs once per grid row, not once per table.
                if (Flaginsert == true || FlagUpdate == true || FlagDelete == true)
                {

                    objAuditEvent.AuditTrailUpdate(intField, intTable, Flaginsert, FlagUpdate, FlagDelete, BooleanTable, Flagtrigger);
                    objAuditEvent.AuditTrail(Flaginsert,FlagUpdate,FlagDelete,intTable);

                     // Clearing the boxes changes only this request's controls; GridLoad rebinds
                     // the grid and the startup script reloads the page.
                     chkTable.Checked = false;
                     chkListDelete.Checked = false;
                     chkListUpdate.Checked = false;
                     chkListInsert.Checked = false;
                     Flagtrigger = false;
                     BooleanTable = false;


                }
                else
                {
                    objAuditEvent.AuditTrailUpdate(intField, intTable, Flaginsert, FlagUpdate, FlagDelete, BooleanTable, Flagtrigger);
                    objAuditEvent.AuditTrail(Flaginsert, FlagUpdate, FlagDelete, intTable);

                    chkTable.Checked = false;
                     chkListDelete.Checked = false;
                     chkListUpdate.Checked = false;
                     chkListInsert.Checked = false;
                     Flagtrigger = false;
                     BooleanTable = false;
                }
            }
            // Rebinds the saved-configuration grid, and the flag is blanked so it no longer reads
            // "1".
            GridLoad();
            Session["AuditFlag"] = " ";

            // The startup script shows the saved alert and then replaces the current history entry
            // with a fresh request for this page.
            string script = "<script language='javascript' type='text/javascript'>";
            script += "alert('" + rm.GetString("Alert_AuditTrailhasbeenconfigureds", ci) + "');";
            script += "location.replace('System_AuditTrail.aspx')";
            script += " </script>";
            Page.RegisterStartupScript("setScript", script);
        }

        else
        {
        // First-time setup grid. Each table row and its field run are saved as one audit table
        // plus one audit field per field row, and TriggerCreation is called once for each table
        // row.
        int G_recordCount = grvAuditTrail.Rows.Count;
        string strTables = string.Empty;

        foreach (GridViewRow dr_AuditTrace in grvAuditTrail.Rows)
        {
            CheckBox cbx_Table = (CheckBox)grvAuditTrail.Rows[dr_AuditTrace.RowIndex].FindControl("chkListTable");
            // Cell 1 holds the table name and cell 2 is passed on to InsertAuditTable; on a field
            // row cell 1 holds "&nbsp;".
            string strtable = grvAuditTrail.Rows[dr_AuditTrace.RowIndex].Cells[1].Text;
            string strtableid = grvAuditTrail.Rows[dr_AuditTrace.RowIndex].Cells[2].Text;
            bool isVaribletoF = false;
            // Checked table: each field's flags are saved while per-operation field lists are
            // built for TriggerCreation.
            if (cbx_Table.Checked)
            {

                string strInsert = string.Empty,
                    strUpdate = string.Empty,
                    strDelete = string.Empty;
                int Insert = 0,
                    update = 0,
                    delete = 0;
                // The run of field rows starts right after the table row and ends at the next
                // table row or the grid's end.
                int a = dr_AuditTrace.RowIndex;
                a = a + 1;
                decimal auditTrailId = 0;
                for (; a < G_recordCount && grvAuditTrail.Rows[a].Cells[1].Text == "&nbsp;"; a++)
                {
                    bool FlagstatusI = false, FlagstatusU = false, FlagstatusD = false, FlagFieldDelete = false;
                    CheckBox ck_ListInsertField = (CheckBox)grvAuditTrail.Rows[a].FindControl("chkListInsertField");
                    CheckBox ck_ListUpdateField = (CheckBox)grvAuditTrail.Rows[a].FindControl("chkListUpdateField");
                    CheckBox ck_ListDeleteField = (CheckBox)grvAuditTrail.Rows[a].FindControl("chkListDeleteField");
                    // Cell 3 is the field name and cell 4 the label text, both taken as rendered.
                    string txtFieldName = grvAuditTrail.Rows[a].Cells[3].Text;
                    string txtLabelName = grvAuditTrail.Rows[a].Cells[4].Text;

                    if (ck_ListInsertField.Checked)
                    {
                        FlagstatusI = true;
                        // Builds a comma-separated list of field names. Example: x checked for
                        // insert and update and y for update only gives strInsert "x", strUpdate
                        // "x,y" and strDelete empty.
                        if (strInsert == string.Empty)
                        { strInsert = txtFieldName; }
                        else
                        { strInsert = strInsert + "," + txtFieldName; }
                        Insert++;
                    }
                    if (ck_ListUpdateField.Checked)
                    {
                        FlagstatusU = true;
                        if (strUpdate == string.Empty)
                        { strUpdate = txtFieldName; }
                        else
                        { strUpdate = strUpdate + "," + txtFieldName; }
                        update++;
                    }
                    if (ck_ListDeleteField.Checked)
                    {
                        FlagstatusD = true;
                        if (strDelete == string.Empty)
                        {
                            strDelete = txtFieldName;
                        }
                        else
                        {
                            strDelete = strDelete + "," + txtFieldName;
                        }
                        delete++;
                    }
                    // FlagFieldDelete is true exactly when the field has at least one operation
                    // checked, and it goes to InsertAuditField as the last argument.
                    if (FlagstatusI == true || FlagstatusU == true || FlagstatusD == true)
                    {
                        isVaribletoF = true;
                        FlagFieldDelete = true;

                        // The audit table is inserted once, on the first field row; clearing
                        // strtable stops later field rows from inserting it again. The id from the
                        // first cell of the returned first row is reused for every field of this
                        // table.
                        if (strtable != string.Empty)
                        {
                            DataSet ds = objAuditEvent.InsertAuditTable(strtable, strtableid, isVaribletoF);
                            strtable = string.Empty;
                            auditTrailId = Convert.ToDecimal(ds.Tables[0].Rows[0][0]);
                        }
                        objAuditEvent.InsertAuditField(auditTrailId, txtFieldName, txtLabelName, FlagstatusI, FlagstatusU,FlagstatusD,FlagFieldDelete);
                    }
                    else
                    {
                        // A field with no operation checked is still saved, with all three flags
                        // false, under the same audit table id.
                        isVaribletoF = true;
                        FlagFieldDelete = false;
                        if (strtable != string.Empty)
                        {
                            DataSet ds = objAuditEvent.InsertAuditTable(strtable, strtableid, isVaribletoF);
                            strtable = string.Empty;
                            auditTrailId = Convert.ToDecimal(ds.Tables[0].Rows[0][0]);                            }
                        objAuditEvent.InsertAuditField(auditTrailId, txtFieldName, txtLabelName, FlagstatusI, FlagstatusU, FlagstatusD, FlagFieldDelete);
                    }
                }
                // TriggerCreation gets the table name and the three lists; a list is empty when no
                // field has that operation checked. It runs even when the table has no field rows.
                string TriggerName=grvAuditTrail.Rows[dr_AuditTrace.RowIndex].Cells[1].Text;
                    objAuditEvent.TriggerCreation(TriggerName, strInsert, strUpdate, strDelete);
            }
            else
            {
                // Unchecked table rows are still saved: the table is inserted with isVaribletoF
                // false, each field with all flags false, and TriggerCreation gets three empty
                // lists. Unchecked field rows skip this block.
                if (grvAuditTrail.Rows[dr_AuditTrace.RowIndex].Cells[1].Text != "&nbsp;")
                {
                    int a = dr_AuditTrace.RowIndex;
                    a = a + 1;
                    decimal auditTrailId = 0;
                    for (; a < G_recordCount && grvAuditTrail.Rows[a].Cells[1].Text == "&nbsp;"; a++)
                    {


                        bool FlagstatusI = false, FlagstatusU = false, FlagstatusD = false, FlagFieldDelete = false;

                        string txtFieldName = grvAuditTrail.Rows[a].Cells[3].Text;
                        string txtLabelName = grvAuditTrail.Rows[a].Cells[4].Text;
                        // A table row without field rows never reaches InsertAuditTable, so only
                        // TriggerCreation runs for it.
                        if (strtable != string.Empty)
                        {
                            DataSet ds = objAuditEvent.InsertAuditTable(strtable, strtableid, isVaribletoF);
                            strtable = string.Empty;
                            auditTrailId = Convert.ToDecimal(ds.Tables[0].Rows[0][0]);
                        }
                        objAuditEvent.InsertAuditField(auditTrailId, txtFieldName, txtLabelName, FlagstatusI, FlagstatusU, FlagstatusD, FlagFieldDelete);
                    }
                    string TriggerName = grvAuditTrail.Rows[dr_AuditTrace.RowIndex].Cells[1].Text;
                    objAuditEvent.TriggerCreation(TriggerName, "", "", "");
                }
            }

        }

        // Same alert-and-reload step as the other branch, with its own resource key for the
        // message.
        string script = "<script language='javascript' type='text/javascript'>";
        script += "alert('" + rm.GetString("Alert_AuditTrailhasbeenconfigured", ci) + "');";
        script += "location.replace('System_AuditTrail.aspx')";
        script += " </script>";
        Page.RegisterStartupScript("setScript", script);
    }

    }

    /// <summary>
    /// Same expand and collapse steps as grv_AuditTrail_RowCommand, applied to the
    /// saved-configuration grid with its own header label, link and table box ids.
    /// </summary>
    protected void GrvAudiTrail_RowCommand(object sender, GridViewCommandEventArgs e)
    {

        Label lblInsert = (Label)GrvAudiTrail.HeaderRow.FindControl("lblInserts");
        lblInsert.Visible = true;
        Label lblUpdate = (Label)GrvAudiTrail.HeaderRow.FindControl("lblUpdates");
        lblUpdate.Visible = true;
        Label lblDelete = (Label)GrvAudiTrail.HeaderRow.FindControl("lblDeletes");
        lblDelete.Visible = true;


        // The row count bounds the run walk in this grid as well.
        int G_recordCount = GrvAudiTrail.Rows.Count;
        if (e.CommandName == "Expand")
        {
            GridViewRow gr;
            //Retrieve the LinkButton control that raised the event.
            Control c = (e.CommandSource as WebControl).Parent as WebControl;
            //Iterate up the control hierarchy until the GridViewRow control is found.
            for (; !(c is GridViewRow); c = (c as WebControl).Parent as WebControl)
            {
            }
            //Retrieve the GridViewRow from the Control object.
            gr = c as GridViewRow;
            int RowIndex = gr.RowIndex;

            LinkButton lbl_Expand = (LinkButton)GrvAudiTrail.Rows[RowIndex].FindControl("btnLinks");
            lbl_Expand.Text = "-";
            lbl_Expand.CssClass = "fa fa-minus-circle";
            lbl_Expand.CommandName = "Collapse";

            RowIndex = RowIndex + 1;
            // Expanding shows the field rows and hides their table box, leaving only the operation
            // boxes visible.
            for (; RowIndex < G_recordCount && GrvAudiTrail.Rows[RowIndex].Cells[1].Text == "&nbsp;"; RowIndex++)
            {
                CheckBox cbx_Table = (CheckBox)GrvAudiTrail.Rows[RowIndex].FindControl("ChkTabletruefalse");
                cbx_Table.Visible = false;
                GrvAudiTrail.Rows[RowIndex].Visible = true;
            }
        }
        else
        {
            GridViewRow gr;
            //Retrieve the LinkButton control that raised the event.
            Control c = (e.CommandSource as WebControl).Parent as WebControl;
            //Iterate up the control hierarchy until the GridViewRow control is found.
            for (; !(c is GridViewRow); c = (c as WebControl).Parent as WebControl)
            {
            }
            //Retrieve the GridViewRow from the Control object.
            gr = c as GridViewRow;
            int RowIndex = gr.RowIndex;

            // The link goes back to plus with the Expand command for the next click.
            LinkButton lbl_Expand = (LinkButton)GrvAudiTrail.Rows[RowIndex].FindControl("btnLinks");
            lbl_Expand.Text = "+";
            lbl_Expand.CssClass = "fa fa-plus-circle";
            lbl_Expand.CommandName = "Expand";

            RowIndex = RowIndex + 1;
            // Collapsing hides the field rows but keeps their checkbox states.
            for (; RowIndex < G_recordCount && GrvAudiTrail.Rows[RowIndex].Cells[1].Text == "&nbsp;"; RowIndex++)
            {
                GrvAudiTrail.Rows[RowIndex].Visible = false;
            }
        }
    }

    /// <summary>
    /// FindControl on the sender searches its naming container, the row, so it finds that row's
    /// FieldID label. Every row whose FieldID text matches is then updated: an unchecked table box
    /// clears that row's three operation boxes, and a checked one leaves them as they are.
    /// </summary>
    protected void ChkTabletruefalse_CheckedChanged(object sender, EventArgs e)
    {
        string gridid ="";
     // The label object only carries the sender's FieldID text for the comparison below.
     Label lblLookupID = new Label();
      lblLookupID.Text = ((Label)((sender as CheckBox).FindControl("FieldID"))).Text.ToString();
      int recordcount = Convert.ToInt32(GrvAudiTrail.Rows.Count.ToString());
      for (int i = 0; i < recordcount; i++)
      {
          // Rows are matched on the displayed FieldID text, so every row showing the same id
          // changes together.
          gridid = ((Label)GrvAudiTrail.Rows[i].FindControl("FieldID")).Text;
          if (lblLookupID.Text == gridid)
          {
              // Setting a checked box to true again leaves the row unchanged; only the unchecked
              // case has an effect.
              if (((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked)
              {
                  ((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked = true;
              }
              else if (!((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked)
              {
                  ((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked = false;
                  ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListInsertFields")).Checked = false;
                  ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListUpdateFields")).Checked = false;
                  ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListDeleteFields")).Checked = false;

              }
          }
         }


    }

    /// <summary>
    /// Keeps the table box of the saved-configuration grid in step with the operation boxes, on
    /// every row sharing the sender's FieldID. If any of the four boxes on the row is checked, the
    /// table box ends up checked, and the first checked operation box is set to true again. If none
    /// is checked, all four end cleared. The update and delete handlers below run the same body.
    /// </summary>
    protected void chkListInsertFields_CheckedChanged(object sender, EventArgs e)
    {
        string gridid = "";
        Label lblLookupID = new Label();
        // The sender's own row supplies the FieldID that picks which rows are updated.
        lblLookupID.Text = ((Label)((sender as CheckBox).FindControl("FieldID"))).Text.ToString();
        int recordcount = Convert.ToInt32(GrvAudiTrail.Rows.Count.ToString());
        for (int i = 0; i < recordcount; i++)
        {
            gridid = ((Label)GrvAudiTrail.Rows[i].FindControl("FieldID")).Text;
            if (lblLookupID.Text == gridid)
            {
                // When only the table box is checked, the last inner branch keeps it checked, so
                // clearing the last operation box does not clear the table box.
                if (((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked || ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListInsertFields")).Checked || ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListDeleteFields")).Checked || ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListUpdateFields")).Checked)
                {
                    if (((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListInsertFields")).Checked)
                    {
                        ((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked = true;
                        ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListInsertFields")).Checked = true;
                    }
                    else if (((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListUpdateFields")).Checked)
                    {
                        ((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked = true;
                        ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListUpdateFields")).Checked = true;
                    }
                    else if (((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListDeleteFields")).Checked)
                    {
                        ((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked = true;
                        ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListDeleteFields")).Checked = true;
                    }
                    else
                    {
                        ((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked = true; 
                    }
                }
                else if (!((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked)
                {
                    ((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked = false;
                    ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListInsertFields")).Checked = false;
                    ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListUpdateFields")).Checked = false;
                    ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListDeleteFields")).Checked = false;

                }

                else if(!((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListInsertFields")).Checked)
                {
                    ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListInsertFields")).Checked = false;
                }

            }
        }


    }

    /// <summary>
    /// Same body as chkListInsertFields_CheckedChanged, raised by the update box: the table box is
    /// checked whenever any box on a matching row is checked.
    /// </summary>
    protected void chkListUpdateFields_CheckedChanged(object sender, EventArgs e)
    {
        string gridid = "";
        Label lblLookupID = new Label();
        lblLookupID.Text = ((Label)((sender as CheckBox).FindControl("FieldID"))).Text.ToString();
        int recordcount = Convert.ToInt32(GrvAudiTrail.Rows.Count.ToString());
        for (int i = 0; i < recordcount; i++)
        {
            gridid = ((Label)GrvAudiTrail.Rows[i].FindControl("FieldID")).Text;
            // Rows are matched on the displayed FieldID text, as in the insert handler.
            if (lblLookupID.Text == gridid)
            {
                if (((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked || ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListInsertFields")).Checked || ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListDeleteFields")).Checked || ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListUpdateFields")).Checked)
                {
                    if (((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListInsertFields")).Checked)
                    {
                        ((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked = true;
                        ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListInsertFields")).Checked = true;
                    }
                    else if (((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListUpdateFields")).Checked)
                    {
                        ((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked = true;
                        ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListUpdateFields")).Checked = true;
                    }
                    else if (((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListDeleteFields")).Checked)
                    {
                        ((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked = true;
                        ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListDeleteFields")).Checked = true;
                    }
                    else
                    {
                        ((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked = true; 
                    }
                }
                else if (!((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked)
                {
                    ((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked = false;
                    ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListInsertFields")).Checked = false;
                    ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListUpdateFields")).Checked = false;
                    ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListDeleteFields")).Checked = false;

                }
                else if (!((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListInsertFields")).Checked)
                {
                    ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListInsertFields")).Checked = false;
                }

            }
        }


    }

    /// <summary>
    /// Same body as chkListInsertFields_CheckedChanged, raised by the delete box: the table box is
    /// checked whenever any box on a matching row is checked.
    /// </summary>
    protected void chkListDeleteFields_CheckedChanged(object sender, EventArgs e)
    {
        string gridid = "";
        Label lblLookupID = new Label();
        lblLookupID.Text = ((Label)((sender as CheckBox).FindControl("FieldID"))).Text.ToString();
        int recordcount = Convert.ToInt32(GrvAudiTrail.Rows.Count.ToString());
        for (int i = 0; i < recordcount; i++)
        {
            gridid = ((Label)GrvAudiTrail.Rows[i].FindControl("FieldID")).Text;
            // Rows are matched on the displayed FieldID text, as in the insert handler.
            if (lblLookupID.Text == gridid)
            {
                if (((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked || ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListInsertFields")).Checked || ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListDeleteFields")).Checked || ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListUpdateFields")).Checked)
                {
                    if (((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListInsertFields")).Checked)
                    {
                        ((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked = true;
                        ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListInsertFields")).Checked = true;
                    }
                    else if (((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListUpdateFields")).Checked)
                    {
                        ((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked = true;
                        ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListUpdateFields")).Checked = true;
                    }
                    else if (((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListDeleteFields")).Checked)
                    {
                        ((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked = true;
                        ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListDeleteFields")).Checked = true;
                    }
                    else
                    {
                        ((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked = true; 
                    }
                }
                else if (!((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked)
                {
                    ((CheckBox)GrvAudiTrail.Rows[i].FindControl("ChkTabletruefalse")).Checked = false;
                    ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListInsertFields")).Checked = false;
                    ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListUpdateFields")).Checked = false;
                    ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListDeleteFields")).Checked = false;

                }
                else if (!((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListInsertFields")).Checked)
                {
                    ((CheckBox)GrvAudiTrail.Rows[i].FindControl("chkListInsertFields")).Checked = false;
                }

            }
        }
    }
}
#endregion
