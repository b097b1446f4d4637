// Stand-in for DevExpress.Web.ASPxGridView, more members (report pages' layouts): update batching,
// clearing the sort, grouping (the stand-in shows no group rows; a grouped column orders the rows). The search panel text is in ASPxGridView.SearchPanel.cs.
namespace DevExpress.Web
{
    public partial class ASPxGridView
    {
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void ExpandAll() { }

        public void ClearSort()
        {
            ViewState["SortColumn"] = -1;
            visible = null; rowsStale = true;
        }

        /// <summary>Groups by the column: the rows come in that column's order. Returns the column's group index.</summary>
        public int GroupBy(GridViewColumn column)
        {
            int index = column == null ? -1 : columns.IndexOf(column);
            if (index < 0) return -1;
            ViewState["SortColumn"] = index;
            ViewState["SortOrder"] = DevExpress.Data.ColumnSortOrder.Ascending;
            visible = null; rowsStale = true;
            return 0;
        }
    }
}
