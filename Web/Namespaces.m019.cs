// Namespaces that the employee pages import with "using" but that hold no type those pages use;
// declared empty so the using lines resolve.
namespace DayWiseLogic { }
namespace EmployeeLogic { }
namespace EventAttributes.DayWiseLogic { }
namespace WebControlValidations { }
namespace WebControlManipulations { }
namespace Utility { }
namespace TA.Default { }
namespace BusinessAccessLayer.TA { }
namespace Microsoft.Reporting.WebForms { }
namespace System.Web.UI.DataVisualization.Charting { }
namespace System.Web.UI.Design { }
