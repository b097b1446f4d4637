// Namespaces that code-behind files import with "using" but that hold no type the pages use yet.
// An empty declaration makes them exist, so those files compile.
namespace BusinessAccessLayer { }
namespace Attendance { }
namespace TimeWatchBusinessLayer { }
namespace TA { }
namespace Payroll { }
