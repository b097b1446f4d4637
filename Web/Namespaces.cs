// Namespaces that code-behind files import with "using" but that hold no type the pages use yet.
// An empty declaration makes them exist, so those files compile.
namespace BusinessAccessLayer { }
namespace Attendance { }
namespace TimeWatchBusinessLayer { }
namespace EL { }
namespace BAL { }
namespace BusinessEntity { }
namespace DataAccessLayer.General { }
namespace DataAccessLayer.Masters { }
namespace BusinessAccessLayer.Masters { }
namespace BusinessAccessLayer.General { }
namespace BusinessAccessLayer.Transactions { }
namespace CrystalDecisions.CrystalReports.Engine { }
namespace CrystalDecisions.Shared { }
