// Namespaces that the non-processed data page imports and that the DevExpress stand-in lacks.
namespace DevExpress.Data.Filtering { }
namespace DevExpress.Data.Linq { }
namespace DevExpress.Data.Linq.Helpers { }
// Namespaces that the discrepancy list imports.
namespace ES.PunchTypesMaster { }
namespace ShiftDetails { }
