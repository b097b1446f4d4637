// Namespaces that code-behind files import with "using" but that hold no type the pages use yet.
// An empty declaration makes them exist, so those files compile.
namespace BusinessAccessLayer { }
namespace BusinessEntity { }
namespace Attendance { }
namespace TimeWatchBusinessLayer { }
namespace TA { }
namespace Payroll { }
namespace Base.Page { }
namespace CDL { }
namespace Securitys { }
namespace DataAccessLayer.DataAccessLayerTableAdapters { }
namespace Microsoft.ApplicationBlocks.Data { }
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Hosting.Web { }
