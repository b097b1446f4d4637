// Namespaces that the detail attendance summary report imports with "using" but that hold no type it uses
// (typed data-set table adapters). An empty declaration makes them exist, so the file compiles.
namespace DsEmployeeTableAdapters { }
namespace DsReportsTableAdapters { }
