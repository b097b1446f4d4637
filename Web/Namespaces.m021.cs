// Namespaces that the user-group pages import with "using" though no type of theirs is used;
// declared here so those using lines resolve.
namespace Componend { }
namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration { }
namespace BusinessAccessLayer.Masters { }
namespace BusinessAccessLayer.General { }
namespace Utility { }
namespace DataAccessLayer.General { }
namespace TA.Generic_EventArgs { }
namespace TA.Generic_Data_Access_Layer { }
namespace CDL { }
namespace DesignUtility { }
namespace System.Web.UI.DataVisualization.Charting { }
namespace com.ServiceObjects { }
namespace WebChart { }
namespace Base.Master { }
