// Stand-in for the smaller DevExpress namespaces (DevExpress Data/Utils/Export/Printing/Xpo/PivotGrid
// assemblies, not served by any registry). Pages import these namespaces; each holds the one small
// type that a page or the grid uses, or that makes the imported namespace exist.

namespace DevExpress.Data
{
    /// <summary>Sort direction of a grid column.</summary>
    public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.Utils
{
    /// <summary>A three-state boolean option.</summary>
    public enum DefaultBoolean { True, False, Default }
}

namespace DevExpress.Web.Data
{
    /// <summary>Event data after a grid row has been updated.</summary>
    public class ASPxDataUpdatedEventArgs : System.EventArgs
    {
        public ASPxDataUpdatedEventArgs(int affectedRecords) { AffectedRecords = affectedRecords; }
        public int AffectedRecords { get; }
    }
}

namespace DevExpress.Web.ASPxEditors
{
    /// <summary>Whether a combo box lets the user type a value.</summary>
    public enum DropDownStyle { DropDownList, DropDown }
}

namespace DevExpress.Web.Rendering
{
    /// <summary>Where a grid table row sits.</summary>
    public enum GridViewTableRowSection { Header, Data, Footer }
}

namespace DevExpress.Export
{
    /// <summary>How a grid is exported.</summary>
    public enum ExportType { Default, DataAware, WYSIWYG }
}

namespace DevExpress.XtraPrinting
{
    /// <summary>Whether cells are exported as values or as display text.</summary>
    public enum TextExportMode { Value, Text }
}

namespace DevExpress.XtraPivotGrid
{
    /// <summary>Area of a pivot grid field.</summary>
    public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }
}

namespace DevExpress.Xpo
{
    /// <summary>How a persistent object is loaded.</summary>
    public enum FetchOnlyMode { All, Loaded }
}

namespace DevExpress.Xpo.DB
{
    /// <summary>What the data layer may create in the database.</summary>
    public enum AutoCreateOption { None, DatabaseAndSchema, SchemaOnly, SchemaAlreadyExists }
}
