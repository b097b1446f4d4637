// Namespaces that the on-duty sanction and payroll reprocess pages import with "using" but whose
// types they do not use; an empty declaration makes them exist, so those files compile.
namespace TimeAttendanceLogEventData { }
namespace DataControlEventData.App_Code { }
namespace ESS.Utilities { }
namespace ESS.Data { }
namespace ESS.Data.Module { }
namespace ESS.Data.Module.Transaction { }
namespace DalveLor.BusinessLogic { }

namespace DataControlEventData
{
    /// <summary>
    /// The on-duty sanction page names the common business class by this namespace
    /// (DataControlEventData.cls_Common, for the year setting); it is the same class.
    /// </summary>
    public class cls_Common : global::cls_Common { }
}
