// Stand-in for DevExpress.Web.ASPxGridView (DevExpress ASP.NET WebForms grid, not served by any registry).
// A data-bound control that renders its bound rows as a plain HTML table with paging and sorting.
// Like the real grid it keeps the bound rows in its view state, so that row events, templates,
// GetRowValues and the exporter work on postbacks without a new DataBind.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;

namespace DevExpress.Web
{
    [ParseChildren(true), PersistChildren(false)]
    public partial class ASPxGridView : DataBoundControl, INamingContainer, IPostBackEventHandler
    {
        static readonly object EventHtmlRowCreated = new object(), EventHtmlRowPrepared = new object(),
            EventHtmlDataCellPrepared = new object(), EventCustomCallback = new object(),
            EventRowCommand = new object(), EventCustomColumnSort = new object();

        readonly GridViewColumnCollection columns = new GridViewColumnCollection();
        readonly ASPxGridViewPagerSettings settingsPager = new ASPxGridViewPagerSettings();
        readonly ASPxGridViewTextSettings settingsText = new ASPxGridViewTextSettings();
        readonly ASPxGridViewBehaviorSettings settingsBehavior = new ASPxGridViewBehaviorSettings();
        readonly GridViewStyles styles = new GridViewStyles();
        readonly GridViewSelection selection = new GridViewSelection();

        DataTable table;                 // the bound rows
        List<int> visible;               // indexes into table of the rows left by filter and sort, in order
        readonly Dictionary<int, TableRow> builtRows = new Dictionary<int, TableRow>();
        Table htmlTable;
        string builtColumns;             // visible columns when the rows were built
        bool rowsStale, building;

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridViewColumnCollection Columns => columns;

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ASPxGridViewPagerSettings SettingsPager => settingsPager;

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ASPxGridViewTextSettings SettingsText => settingsText;

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ASPxGridViewBehaviorSettings SettingsBehavior => settingsBehavior;

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridViewStyles Styles => styles;

        [Browsable(false)]
        public GridViewSelection Selection => selection;

        /// <summary>Whether a bind with no columns makes one for each field, in the fields' order (the default, as the real
        /// grid does); the columns made stay in Columns and are kept in view state.</summary>
        public bool AutoGenerateColumns { get => (bool?)ViewState["AutoGenerateColumns"] ?? true; set => ViewState["AutoGenerateColumns"] = value; }

        /// <summary>The field whose value identifies a row.</summary>
        public string KeyFieldName { get => (string)ViewState["KeyFieldName"] ?? ""; set => ViewState["KeyFieldName"] = value; }

        public int PageIndex
        {
            get => (int?)ViewState["PageIndex"] ?? 0;
            set { ViewState["PageIndex"] = value; rowsStale = true; }
        }

        /// <summary>A row filter in DataView syntax, e.g. "[Status] = 'Approved'".</summary>
        public string FilterExpression
        {
            get => (string)ViewState["FilterExpression"] ?? "";
            set { ViewState["FilterExpression"] = value; visible = null; rowsStale = true; }
        }

        /// <summary>Rows left after the filter, over all pages.</summary>
        public int VisibleRowCount => ShownRows.Count;

        public event ASPxGridViewTableRowEventHandler HtmlRowCreated { add => Events.AddHandler(EventHtmlRowCreated, value); remove => Events.RemoveHandler(EventHtmlRowCreated, value); }
        public event ASPxGridViewTableRowEventHandler HtmlRowPrepared { add => Events.AddHandler(EventHtmlRowPrepared, value); remove => Events.RemoveHandler(EventHtmlRowPrepared, value); }
        public event ASPxGridViewTableDataCellEventHandler HtmlDataCellPrepared { add => Events.AddHandler(EventHtmlDataCellPrepared, value); remove => Events.RemoveHandler(EventHtmlDataCellPrepared, value); }
        public event ASPxGridViewCustomCallbackEventHandler CustomCallback { add => Events.AddHandler(EventCustomCallback, value); remove => Events.RemoveHandler(EventCustomCallback, value); }
        public event ASPxGridViewRowCommandEventHandler RowCommand { add => Events.AddHandler(EventRowCommand, value); remove => Events.RemoveHandler(EventRowCommand, value); }
        public event CustomColumnSortEventHandler CustomColumnSort { add => Events.AddHandler(EventCustomColumnSort, value); remove => Events.RemoveHandler(EventCustomColumnSort, value); }

        protected override HtmlTextWriterTag TagKey => HtmlTextWriterTag.Div;

        public override ControlCollection Controls { get { EnsureChildControls(); return base.Controls; } }

        /// <summary>The values of the given fields of a row: one value for one field, else an array.</summary>
        public object GetRowValues(int visibleIndex, params string[] fieldNames)
        {
            if (visibleIndex < 0 || visibleIndex >= ShownRows.Count) return null;
            return Values(table.Rows[ShownRows[visibleIndex]], fieldNames);
        }

        /// <summary>The values of the given fields of the row whose KeyFieldName value is keyValue.</summary>
        public object GetRowValuesByKeyValue(object keyValue, params string[] fieldNames)
        {
            if (table == null || KeyFieldName.Length == 0 || keyValue == null) return null;
            string key = Convert.ToString(keyValue);
            foreach (DataRow row in table.Rows)
                if (Convert.ToString(row[KeyFieldName]) == key) return Values(row, fieldNames);
            return null;
        }

        /// <summary>A control of the template by its ID, looked for inside the template only (Mono's FindControl
        /// otherwise goes on to the page's controls, and matches IDs without regard to case).</summary>
        static Control FindInside(Control root, string id)
        {
            foreach (Control c in root.Controls)
            {
                if (c.ID == id) return c;
                Control found = FindInside(c, id);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>The control with the given ID in a data cell template of the row (of one column, or of any).</summary>
        public Control FindRowCellTemplateControl(int visibleIndex, GridViewDataColumn column, string id)
        {
            if (!building) EnsureChildControls();
            if (!builtRows.TryGetValue(visibleIndex, out TableRow row)) return null;
            foreach (TableCell cell in row.Cells)
                foreach (Control c in cell.Controls)
                    if (c is GridViewDataItemTemplateContainer t && (column == null || t.Column == column))
                    {
                        Control found = FindInside(t, id);
                        if (found != null) return found;
                    }
            return null;
        }

        static object Values(DataRow row, string[] fieldNames)
        {
            if (fieldNames.Length == 1) return row[fieldNames[0]];
            object[] values = new object[fieldNames.Length];
            for (int i = 0; i < values.Length; i++) values[i] = row[fieldNames[i]];
            return values;
        }

        object KeyOf(DataRow row) => KeyFieldName.Length > 0 && row.Table.Columns.Contains(KeyFieldName) ? row[KeyFieldName] : null;

        /// <summary>The visible data columns and the rows to export, in display order.</summary>
        internal List<GridViewDataColumn> ExportColumns()
        {
            var list = new List<GridViewDataColumn>();
            foreach (GridViewColumn c in columns)
                if (c.Visible && c is GridViewDataColumn d && d.FieldName.Length > 0 && table != null && table.Columns.Contains(d.FieldName)) list.Add(d);
            return list;
        }

        internal IEnumerable<DataRow> ExportRows(GridViewExportedRowType rowType)
        {
            foreach (int i in ShownRows)
                if (rowType == GridViewExportedRowType.All || selection.Keys.Contains(KeyOf(table.Rows[i]))) yield return table.Rows[i];
        }

        List<int> ShownRows
        {
            get
            {
                if (visible != null) return visible;
                visible = new List<int>();
                if (table == null) return visible;
                var index = new Dictionary<DataRow, int>();
                for (int i = 0; i < table.Rows.Count; i++) index[table.Rows[i]] = i;
                // This stub applies the filter with DataView RowFilter syntax. The real grid
                // parses FilterExpression as DevExpress criteria language, so criteria functions
                // such as Contains or StartsWith, which it accepts, throw here.
                DataView view = new DataView(table) { RowFilter = FilterExpression };
                foreach (DataRowView v in view) visible.Add(index[v.Row]);
                SortRows();
                return visible;
            }
        }

        void SortRows()
        {
            int sortColumn = (int?)ViewState["SortColumn"] ?? -1;
            ColumnSortOrder order = (ColumnSortOrder?)ViewState["SortOrder"] ?? ColumnSortOrder.None;
            if (sortColumn < 0 || sortColumn >= columns.Count || order == ColumnSortOrder.None) return;
            GridViewDataColumn column = columns[sortColumn] as GridViewDataColumn;
            if (column == null || !table.Columns.Contains(column.FieldName)) return;
            var handler = (CustomColumnSortEventHandler)Events[EventCustomColumnSort];
            Comparison<int> compare = (a, b) =>
            {
                object v1 = table.Rows[a][column.FieldName], v2 = table.Rows[b][column.FieldName];
                int result;
                var e = new CustomColumnSortEventArgs(column, v1, v2, order);
                handler?.Invoke(this, e);
                if (e.Handled) result = e.Result;
                else if (v1 == DBNull.Value || v2 == DBNull.Value) result = (v1 == DBNull.Value ? 0 : 1) - (v2 == DBNull.Value ? 0 : 1);
                else result = Comparer.Default.Compare(v1, v2);
                if (result == 0) result = a.CompareTo(b);
                return order == ColumnSortOrder.Descending ? -result : result;
            };
            visible.Sort(compare);
        }

        protected override void ValidateDataSource(object dataSource)
        {
            if (dataSource != null) base.ValidateDataSource(dataSource);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (DataSourceID.Length > 0) RequiresDataBinding = true;   // the real grid reads its data source on each request
        }

        protected override void PerformDataBinding(IEnumerable data)
        {
            base.PerformDataBinding(data);
            table = ToTable(data);
            if (columns.Count == 0 && AutoGenerateColumns && table.Columns.Count > 0)
            {
                var fields = new string[table.Columns.Count];
                for (int i = 0; i < fields.Length; i++) fields[i] = table.Columns[i].ColumnName;
                ViewState["AutoColumns"] = fields;
                AddColumns(fields);
            }
            visible = null;
            ClearChildViewState();
            ChildControlsCreated = true;
            BuildRows();
        }

        void AddColumns(string[] fields)
        {
            foreach (string field in fields)
            {
                var column = new GridViewDataTextColumn(field);
                if (IsTrackingViewState) ((IStateManager)column).TrackViewState();
                columns.Add(column);
            }
        }

        static DataTable ToTable(IEnumerable data)
        {
            if (data is DataView view) return view.ToTable();   // DataSet, DataTable and DataView sources, schema kept
            var t = new DataTable();
            if (data == null) return t;
            PropertyDescriptorCollection props = null;
            foreach (object item in data)
            {
                if (props == null)
                {
                    props = TypeDescriptor.GetProperties(item);
                    foreach (PropertyDescriptor p in props)
                        t.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
                }
                object[] values = new object[props.Count];
                for (int i = 0; i < values.Length; i++) values[i] = props[i].GetValue(item) ?? DBNull.Value;
                t.Rows.Add(values);
            }
            return t;
        }

        protected override void CreateChildControls()
        {
            BuildRows();
        }

        /// <summary>Builds the HTML table for the current page and raises the row events.</summary>
        void BuildRows()
        {
            building = true;
            try { BuildRowsCore(); }
            finally { building = false; }
        }

        void BuildRowsCore()
        {
            rowsStale = false;
            base.Controls.Clear();
            builtRows.Clear();
            var cols = new List<GridViewColumn>();
            foreach (GridViewColumn c in columns) if (c.Visible) cols.Add(c);
            builtColumns = VisibleColumnsKey();

            htmlTable = new Table { ID = "DXMainTable" };
            base.Controls.Add(htmlTable);
            var header = new TableHeaderRow { TableSection = TableRowSection.TableHeader };
            htmlTable.Rows.Add(header);
            foreach (GridViewColumn c in cols) header.Cells.Add(new TableHeaderCell());

            int count = ShownRows.Count;
            if (count == 0)
            {
                var empty = new TableRow { ID = "DXEmptyRow" };
                htmlTable.Rows.Add(empty);
                empty.Cells.Add(new TableCell { ColumnSpan = Math.Max(cols.Count, 1), Text = HttpUtility.HtmlEncode(settingsText.EmptyDataRow) });
                RaiseRow(EventHtmlRowCreated, GridViewRowType.EmptyDataRow, empty, -1, null);
                return;
            }

            int first = 0, last = count;
            if (settingsPager.Mode == GridViewPagerMode.ShowPager && settingsPager.PageSize > 0)
            {
                int pages = (count + settingsPager.PageSize - 1) / settingsPager.PageSize;
                int page = Math.Max(0, Math.Min(PageIndex, pages - 1));
                ViewState["PageIndex"] = page;
                first = page * settingsPager.PageSize;
                last = Math.Min(count, first + settingsPager.PageSize);
            }
            for (int vi = first; vi < last; vi++)
            {
                DataRow dataRow = table.Rows[ShownRows[vi]];
                object key = KeyOf(dataRow);
                var row = new DataRowControl { ID = "DXDataRow" + vi };
                htmlTable.Rows.Add(row);
                builtRows[vi] = row;
                var prepared = new List<KeyValuePair<GridViewDataColumn, TableCell>>();   // cells are prepared once the whole row is built
                for (int ci = 0; ci < cols.Count; ci++)
                {
                    var cell = new TableCell();
                    row.Cells.Add(cell);
                    if (!(cols[ci] is GridViewDataColumn column)) continue;
                    if (column.DataItemTemplate != null)
                    {
                        var container = new GridViewDataItemTemplateContainer(this, column, table.DefaultView[ShownRows[vi]], vi, key) { ID = "cell" + vi + "_" + ci, ClientIDMode = ClientIDMode.AutoID };
                        column.DataItemTemplate.InstantiateIn(container);
                        cell.Controls.Add(container);
                        container.DataBind();
                    }
                    else if (column.FieldName.Length > 0 && table.Columns.Contains(column.FieldName))
                        cell.Text = HttpUtility.HtmlEncode(Convert.ToString(dataRow[column.FieldName]));
                    prepared.Add(new KeyValuePair<GridViewDataColumn, TableCell>(column, cell));
                }
                var handler = (ASPxGridViewTableDataCellEventHandler)Events[EventHtmlDataCellPrepared];
                foreach (var p in prepared) handler?.Invoke(this, new ASPxGridViewTableDataCellEventArgs(this, p.Key, p.Value, vi, key));
                RaiseRow(EventHtmlRowPrepared, GridViewRowType.Data, row, vi, key);
                RaiseRow(EventHtmlRowCreated, GridViewRowType.Data, row, vi, key);
            }
        }

        /// <summary>A data row is a naming container of its own: controls that a page moves from a row's templates
        /// into its cells (and finds there by ID) stay apart from the other rows' controls of the same ID.</summary>
        sealed class DataRowControl : TableRow, INamingContainer { }

        void RaiseRow(object eventKey, GridViewRowType type, TableRow row, int vi, object key)
        {
            var handler = (ASPxGridViewTableRowEventHandler)Events[eventKey];
            handler?.Invoke(this, new ASPxGridViewTableRowEventArgs(this, type, row, vi, key));
        }

        string VisibleColumnsKey()
        {
            var s = new System.Text.StringBuilder();
            foreach (GridViewColumn c in columns) s.Append(c.Visible ? '1' : '0');
            return s.ToString();
        }

        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            if (args is ASPxGridViewRowCommandEventArgs e)
            {
                ((ASPxGridViewRowCommandEventHandler)Events[EventRowCommand])?.Invoke(this, e);
                return true;
            }
            return false;
        }

        /// <summary>Pager, sort and callback requests posted back by the grid's links.</summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            string[] parts = (eventArgument ?? "").Split(new[] { '|' }, 2);
            if (parts.Length < 2) return;
            switch (parts[0])
            {
                case "PAGE":
                    PageIndex = int.Parse(parts[1]);
                    break;
                case "SORT":
                    int column = int.Parse(parts[1]);
                    ColumnSortOrder order = (ColumnSortOrder?)ViewState["SortOrder"] ?? ColumnSortOrder.None;
                    ViewState["SortOrder"] = (int?)ViewState["SortColumn"] == column && order == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
                    ViewState["SortColumn"] = column;
                    visible = null;
                    rowsStale = true;
                    break;
                // In this stub a custom callback arrives as an ordinary postback argument "CB|…",
                // so the whole page goes through its lifecycle and renders again. The real grid
                // raises CustomCallback from a client-side callback that updates only the grid.
                case "CB":
                    ((ASPxGridViewCustomCallbackEventHandler)Events[EventCustomCallback])?.Invoke(this, new ASPxGridViewCustomCallbackEventArgs(parts[1]));
                    break;
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            EnsureChildControls();
            if (rowsStale || builtColumns != VisibleColumnsKey()) BuildRows();
            if (Page != null) Page.ClientScript.GetPostBackEventReference(this, "");
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (styles.CssFilePath.Length > 0)
                writer.Write("<link rel=\"stylesheet\" type=\"text/css\" href=\"" + HttpUtility.HtmlAttributeEncode(ResolveUrl(styles.CssFilePath)) + "\" />");
            htmlTable.Caption = settingsText.Title;
            var shown = new List<GridViewColumn>();
            foreach (GridViewColumn c in columns) if (c.Visible) shown.Add(c);
            foreach (TableRow row in builtRows.Values)
                for (int i = 0; i < row.Cells.Count && i < shown.Count; i++) row.Cells[i].MergeStyle(shown[i].CellStyle);
            var header = htmlTable.Rows[0];
            int ci = 0, hi = 0;
            foreach (GridViewColumn c in columns)
            {
                if (c.Visible && hi < header.Cells.Count)
                {
                    TableCell cell = header.Cells[hi++];
                    cell.ToolTip = c.ToolTip;
                    string text = HttpUtility.HtmlEncode(c.HeaderText);
                    cell.Text = settingsBehavior.AllowSort && c is GridViewDataColumn d && d.FieldName.Length > 0
                        ? "<a href=\"" + HttpUtility.HtmlAttributeEncode(PostBackLink("SORT|" + ci)) + "\">" + text + "</a>" : text;
                }
                ci++;
            }
            htmlTable.RenderControl(writer);
            RenderPager(writer);
        }

        void RenderPager(HtmlTextWriter writer)
        {
            int size = settingsPager.PageSize, count = ShownRows.Count;
            if (settingsPager.Mode != GridViewPagerMode.ShowPager || size <= 0 || count <= size) return;
            int pages = (count + size - 1) / size, page = PageIndex;
            writer.Write("<div class=\"dxgvPager\">Page " + (page + 1) + " of " + pages + " (" + count + " items) ");
            if (page > 0) writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(PostBackLink("PAGE|" + (page - 1))) + "\">&lt;</a> ");
            for (int p = 0; p < pages; p++)
                writer.Write(p == page ? "<b>" + (p + 1) + "</b> " : "<a href=\"" + HttpUtility.HtmlAttributeEncode(PostBackLink("PAGE|" + p)) + "\">" + (p + 1) + "</a> ");
            if (page < pages - 1) writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(PostBackLink("PAGE|" + (page + 1))) + "\">&gt;</a>");
            writer.Write("</div>");
        }

        string PostBackLink(string argument) => Page.ClientScript.GetPostBackClientHyperlink(this, argument);

        protected override void TrackViewState()
        {
            base.TrackViewState();
            columns.TrackViewState();
            foreach (IStateManager s in new IStateManager[] { settingsPager, settingsText, settingsBehavior, styles }) s.TrackViewState();
        }

        protected override object SaveViewState()
        {
            return new object[]
            {
                base.SaveViewState(), columns.SaveViewState(),
                ((IStateManager)settingsPager).SaveViewState(), ((IStateManager)settingsText).SaveViewState(),
                ((IStateManager)settingsBehavior).SaveViewState(), ((IStateManager)styles).SaveViewState(),
                SaveTable(), selection.Keys.Count > 0 ? selection.Keys.ToArray() : null,
            };
        }

        protected override void LoadViewState(object savedState)
        {
            if (!(savedState is object[] s)) { base.LoadViewState(savedState); return; }
            base.LoadViewState(s[0]);
            if (columns.Count == 0 && ViewState["AutoColumns"] is string[] fields) AddColumns(fields);
            columns.LoadViewState(s[1]);
            ((IStateManager)settingsPager).LoadViewState(s[2]);
            ((IStateManager)settingsText).LoadViewState(s[3]);
            ((IStateManager)settingsBehavior).LoadViewState(s[4]);
            ((IStateManager)styles).LoadViewState(s[5]);
            table = LoadTable(s[6]);
            visible = null;
            if (s[7] is object[] keys) selection.Keys.AddRange(keys);
            if (ChildControlsCreated) BuildRows();
        }

        object SaveTable()
        {
            if (table == null) return null;
            int n = table.Columns.Count;
            string[] names = new string[n], types = new string[n];
            for (int i = 0; i < n; i++)
            {
                Type t = table.Columns[i].DataType;
                names[i] = table.Columns[i].ColumnName;
                types[i] = t.Assembly == typeof(object).Assembly ? t.FullName : t.AssemblyQualifiedName;
            }
            object[] rows = new object[table.Rows.Count];
            for (int r = 0; r < rows.Length; r++)
            {
                object[] values = table.Rows[r].ItemArray;
                for (int i = 0; i < n; i++) if (values[i] == DBNull.Value) values[i] = null;
                rows[r] = values;
            }
            return new object[] { names, types, rows };
        }

        static DataTable LoadTable(object state)
        {
            if (!(state is object[] s)) return null;
            string[] names = (string[])s[0], types = (string[])s[1];
            var t = new DataTable();
            for (int i = 0; i < names.Length; i++) t.Columns.Add(names[i], Type.GetType(types[i]) ?? typeof(object));
            foreach (object[] values in (object[])s[2])
            {
                for (int i = 0; i < values.Length; i++) if (values[i] == null) values[i] = DBNull.Value;
                t.Rows.Add(values);
            }
            return t;
        }
    }
}
