// Namespaces that the masters pages of m020 import with "using" but that hold no type they use.
// An empty declaration makes them exist, so those files compile.
namespace UMS_NocWebApp { }
namespace Administrator { }
namespace BusinessAccessLayer.Common { }
namespace TA.Generic_EventArgs { }
namespace TA.Generic_Data_Access_Layer { }
namespace BusinessAccessLayer.FrameWork { }
namespace DataAccessLayer.App_Code { }
namespace Rensator.Tools { }
namespace CDL { }
namespace DataAccessLayer.General { }
namespace DataAccessLayer.Masters { }
namespace BusinessAccessLayer.Masters { }
namespace BusinessAccessLayer.General { }
