// Namespaces that code-behind files import with "using" but that hold no type the pages use yet.
// An empty declaration makes them exist, so those files compile.
namespace BusinessAccessLayer { }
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
namespace UMS_NocWebApp { }
namespace Administrator { }
namespace BusinessAccessLayer.Common { }
namespace TA.Generic_EventArgs { }
namespace TA.Generic_Data_Access_Layer { }
namespace BusinessAccessLayer.FrameWork { }
namespace DataAccessLayer.App_Code { }
namespace Rensator.Tools { }
namespace DataAccessLayer.General { }
namespace DataAccessLayer.Masters { }
namespace BusinessAccessLayer.Masters { }
namespace BusinessAccessLayer.General { }
