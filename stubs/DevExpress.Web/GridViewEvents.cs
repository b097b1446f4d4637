// Stand-in for the DevExpress ASP.NET WebForms grid's event data and handler types (DevExpress.Web,
// not served by any registry).
using System;
using System.Web.UI.WebControls;
using DevExpress.Data;

namespace DevExpress.Web
{
    public delegate void ASPxGridViewTableRowEventHandler(object sender, ASPxGridViewTableRowEventArgs e);
    public delegate void ASPxGridViewTableDataCellEventHandler(object sender, ASPxGridViewTableDataCellEventArgs e);
    public delegate void ASPxGridViewCustomCallbackEventHandler(object sender, ASPxGridViewCustomCallbackEventArgs e);
    public delegate void ASPxGridViewRowCommandEventHandler(object sender, ASPxGridViewRowCommandEventArgs e);
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    /// <summary>Event data that names a grid row by its visible index (over all pages).</summary>
    public class ASPxGridViewRowEventArgs : EventArgs
    {
        public ASPxGridViewRowEventArgs(int visibleIndex, object keyValue) { VisibleIndex = visibleIndex; KeyValue = keyValue; }
        public int VisibleIndex { get; }
        public object KeyValue { get; }
    }

    /// <summary>Event data for a rendered table row: its kind, its HTML row and its field values.</summary>
    public class ASPxGridViewTableRowEventArgs : ASPxGridViewRowEventArgs
    {
        readonly ASPxGridView grid;

        internal ASPxGridViewTableRowEventArgs(ASPxGridView grid, GridViewRowType rowType, TableRow row, int visibleIndex, object keyValue)
            : base(visibleIndex, keyValue)
        {
            this.grid = grid; RowType = rowType; Row = row;
        }

        public GridViewRowType RowType { get; }
        public TableRow Row { get; }
        public object GetValue(string fieldName) { return grid.GetRowValues(VisibleIndex, fieldName); }
    }

    /// <summary>Event data for a rendered data cell.</summary>
    public class ASPxGridViewTableDataCellEventArgs : ASPxGridViewRowEventArgs
    {
        readonly ASPxGridView grid;

        internal ASPxGridViewTableDataCellEventArgs(ASPxGridView grid, GridViewDataColumn column, TableCell cell, int visibleIndex, object keyValue)
            : base(visibleIndex, keyValue)
        {
            this.grid = grid; DataColumn = column; Cell = cell;
        }

        public GridViewDataColumn DataColumn { get; }
        public TableCell Cell { get; }
        public object CellValue => DataColumn.FieldName.Length > 0 ? GetValue(DataColumn.FieldName) : null;
        public object GetValue(string fieldName) { return grid.GetRowValues(VisibleIndex, fieldName); }
    }

    /// <summary>Event data for a server round trip the page started with a parameter string.</summary>
    public class ASPxGridViewCustomCallbackEventArgs : EventArgs
    {
        public ASPxGridViewCustomCallbackEventArgs(string parameters) { Parameters = parameters; }
        public string Parameters { get; }
    }

    /// <summary>Event data for a command raised by a control in a data row's template.</summary>
    public class ASPxGridViewRowCommandEventArgs : ASPxGridViewRowEventArgs
    {
        public ASPxGridViewRowCommandEventArgs(int visibleIndex, object keyValue, CommandEventArgs commandArgs, object commandSource)
            : base(visibleIndex, keyValue)
        {
            CommandArgs = commandArgs; CommandSource = commandSource;
        }

        public CommandEventArgs CommandArgs { get; }
        public object CommandSource { get; }
    }

    /// <summary>Event data for comparing two values while the grid sorts a column.</summary>
    public class CustomColumnSortEventArgs : EventArgs
    {
        internal CustomColumnSortEventArgs(GridViewDataColumn column, object value1, object value2, ColumnSortOrder sortOrder)
        {
            Column = column; Value1 = value1; Value2 = value2; SortOrder = sortOrder;
        }

        public GridViewDataColumn Column { get; }
        public object Value1 { get; }
        public object Value2 { get; }
        public ColumnSortOrder SortOrder { get; }
        /// <summary>The comparison result when Handled is set.</summary>
        public int Result { get; set; }
        public bool Handled { get; set; }
    }
}
