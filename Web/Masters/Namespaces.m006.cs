// Namespaces that the masters' code-behind files import with "using" but that hold no type those
// pages use. An empty declaration makes them exist, so those files compile.
namespace Base.Page { }
namespace CDL { }
namespace Securitys { }
namespace DataAccessLayer.DataAccessLayerTableAdapters { }
namespace Microsoft.ApplicationBlocks.Data { }
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Hosting.Web { }
namespace Newtonsoft.Json { }
