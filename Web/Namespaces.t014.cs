// Namespaces the shift-allocation pages import with "using" but that hold no type they use.
namespace Belretec.Linq { }
namespace TimeWatch.Global { }
namespace TA_ESS { }
namespace Advantage { }
namespace ShiftAlloc { }
namespace EmployeeDetails { }
