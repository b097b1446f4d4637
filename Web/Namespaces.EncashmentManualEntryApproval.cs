// Namespaces that the encashment, manual-entry and approval pages import with "using" but whose types they do not use.
namespace BusinessLogicLayer { }
namespace DevExpress.Data.Filtering { }
namespace Encashment { }
namespace Microsoft.VisualBasic.CompilerServices { }
namespace Microsoft.Security.Application { }
namespace UtilityLibrary { }
namespace DevExpress.Web.Styles { }
namespace DevExpress.XtraPrintingLinks { }
namespace DevExpress.Data.Linq.Helpers { }
namespace ManageApprovalSettings { }
