// Stand-in for the DevExpress ASP.NET WebForms grid's columns, settings and template container
// (DevExpress.Web, not served by any registry). Plain objects whose changes made in code are kept
// in the grid's view state, as the real ones are.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web
{
    /// <summary>Row kinds the grid reports in its row events.</summary>
    public enum GridViewRowType { Data, EmptyDataRow }

    /// <summary>Which rows the exporter writes.</summary>
    public enum GridViewExportedRowType { All, Selected }

    /// <summary>Whether the grid pages its rows.</summary>
    public enum GridViewPagerMode { ShowPager, ShowAllRecords }

    /// <summary>An object whose settings live in a StateBag that the grid saves with its own view state.</summary>
    public abstract class GridStateObject : IStateManager
    {
        protected readonly StateBag State = new StateBag();

        protected T Get<T>(string key, T fallback) { object o = State[key]; return o == null ? fallback : (T)o; }
        protected void Set(string key, object value) { State[key] = value; }

        bool IStateManager.IsTrackingViewState => ((IStateManager)State).IsTrackingViewState;
        void IStateManager.TrackViewState() { TrackViewState(); }
        object IStateManager.SaveViewState() { return SaveViewState(); }
        void IStateManager.LoadViewState(object state) { LoadViewState(state); }

        protected virtual void TrackViewState() { ((IStateManager)State).TrackViewState(); }
        protected virtual object SaveViewState() { return ((IStateManager)State).SaveViewState(); }
        protected virtual void LoadViewState(object state) { if (state != null) ((IStateManager)State).LoadViewState(state); }
    }

    /// <summary>A grid column: caption, visibility and tool tip.</summary>
    [ParseChildren(true), PersistChildren(false)]
    public class GridViewColumn : GridStateObject
    {
        readonly TableItemStyle cellStyle = new TableItemStyle();

        public string Caption { get => Get("Caption", ""); set => Set("Caption", value); }
        public bool Visible { get => Get("Visible", true); set => Set("Visible", value); }
        public int VisibleIndex { get => Get("VisibleIndex", -1); set => Set("VisibleIndex", value); }
        public string ToolTip { get => Get("ToolTip", ""); set => Set("ToolTip", value); }
        public string Name { get => Get("Name", ""); set => Set("Name", value); }

        /// <summary>Style applied to the column's data cells.</summary>
        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TableItemStyle CellStyle => cellStyle;

        internal virtual string HeaderText => Caption;

        protected override void TrackViewState() { base.TrackViewState(); ((IStateManager)cellStyle).TrackViewState(); }
        protected override object SaveViewState()
        {
            object a = base.SaveViewState(), b = ((IStateManager)cellStyle).SaveViewState();
            return a == null && b == null ? null : new Pair(a, b);
        }
        protected override void LoadViewState(object state)
        {
            if (!(state is Pair p)) return;
            base.LoadViewState(p.First);
            if (p.Second != null) ((IStateManager)cellStyle).LoadViewState(p.Second);
        }
    }

    /// <summary>A column bound to a data field, optionally shown through a DataItemTemplate.</summary>
    public class GridViewDataColumn : GridViewColumn
    {
        public GridViewDataColumn() { }
        public GridViewDataColumn(string fieldName) { FieldName = fieldName; }
        public GridViewDataColumn(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }

        public string FieldName { get => Get("FieldName", ""); set => Set("FieldName", value); }

        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridViewDataItemTemplateContainer)), Browsable(false)]
        public ITemplate DataItemTemplate { get; set; }

        internal override string HeaderText => Caption.Length > 0 ? Caption : FieldName;
    }

    /// <summary>A column that shows its field as text.</summary>
    public class GridViewDataTextColumn : GridViewDataColumn
    {
        public GridViewDataTextColumn() { }
        public GridViewDataTextColumn(string fieldName) : base(fieldName) { }
        public GridViewDataTextColumn(string fieldName, string caption) : base(fieldName, caption) { }
    }

    /// <summary>The grid's columns, by position or by name, field name or caption.</summary>
    public class GridViewColumnCollection : Collection<GridViewColumn>
    {
        public GridViewColumn this[string name]
        {
            get
            {
                foreach (GridViewColumn c in this) if (c.Name == name) return c;
                foreach (GridViewColumn c in this) if (c is GridViewDataColumn d && d.FieldName == name) return c;
                foreach (GridViewColumn c in this) if (c.Caption == name) return c;
                return null;
            }
        }

        internal void TrackViewState() { foreach (IStateManager c in this) c.TrackViewState(); }

        internal object SaveViewState()
        {
            object[] states = new object[Count];
            bool any = false;
            for (int i = 0; i < Count; i++) { states[i] = ((IStateManager)this[i]).SaveViewState(); any |= states[i] != null; }
            return any ? states : null;
        }

        internal void LoadViewState(object state)
        {
            if (!(state is object[] states)) return;
            for (int i = 0; i < states.Length && i < Count; i++) ((IStateManager)this[i]).LoadViewState(states[i]);
        }
    }

    /// <summary>The naming container a DataItemTemplate is instantiated in, one per data cell.</summary>
    public class GridViewDataItemTemplateContainer : Control, INamingContainer, IDataItemContainer
    {
        internal GridViewDataItemTemplateContainer(ASPxGridView grid, GridViewDataColumn column, object dataItem, int visibleIndex, object keyValue)
        {
            Grid = grid; Column = column; DataItem = dataItem; VisibleIndex = visibleIndex; KeyValue = keyValue;
        }

        public ASPxGridView Grid { get; }
        public GridViewDataColumn Column { get; }
        public object DataItem { get; }
        public int VisibleIndex { get; }
        public object KeyValue { get; }
        /// <summary>
        /// Text here is the raw field value passed through Convert.ToString, with no display format
        /// applied, whereas the real container gives the cell's formatted display text.
        /// </summary>
        public string Text => Column.FieldName.Length > 0 ? Convert.ToString(Grid.GetRowValues(VisibleIndex, Column.FieldName)) : "";
        int IDataItemContainer.DataItemIndex => VisibleIndex;
        int IDataItemContainer.DisplayIndex => VisibleIndex;

        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            if (args is CommandEventArgs ce)
            {
                RaiseBubbleEvent(this, new ASPxGridViewRowCommandEventArgs(VisibleIndex, KeyValue, ce, source));
                return true;
            }
            return false;
        }
    }

    /// <summary>Paging settings.</summary>
    public class ASPxGridViewPagerSettings : GridStateObject
    {
        public int PageSize { get => Get("PageSize", 10); set => Set("PageSize", value); }
        public GridViewPagerMode Mode { get => Get("Mode", GridViewPagerMode.ShowPager); set => Set("Mode", value); }
    }

    /// <summary>Texts the grid shows.</summary>
    public class ASPxGridViewTextSettings : GridStateObject
    {
        public string Title { get => Get("Title", ""); set => Set("Title", value); }
        public string EmptyDataRow { get => Get("EmptyDataRow", "No data to display"); set => Set("EmptyDataRow", value); }
    }

    /// <summary>Behaviour settings.</summary>
    public class ASPxGridViewBehaviorSettings : GridStateObject
    {
        public bool AllowSort { get => Get("AllowSort", true); set => Set("AllowSort", value); }
        public bool AutoExpandAllGroups { get => Get("AutoExpandAllGroups", false); set => Set("AutoExpandAllGroups", value); }
    }

    /// <summary>Style settings: the grid's style sheet.</summary>
    public class GridViewStyles : GridStateObject
    {
        public string CssFilePath { get => Get("CssFilePath", ""); set => Set("CssFilePath", value); }
    }

    /// <summary>The keys of the selected rows.</summary>
    public class GridViewSelection
    {
        internal readonly List<object> Keys = new List<object>();

        public int Count => Keys.Count;
        public void SelectRowByKey(object keyValue) { if (!Keys.Contains(keyValue)) Keys.Add(keyValue); }
        public void UnselectAll() { Keys.Clear(); }
    }
}
