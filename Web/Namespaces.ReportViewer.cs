// Namespaces that the report viewer's code-behind imports with "using" but that hold no type it uses.
// An empty declaration makes them exist, so those files compile.
namespace ClsBLLReports { }
namespace DorlaVan.UTILITIES { }
namespace Recruitment { }
namespace TalveliaAlertsEventsLog { }
namespace EmailUtilities { }
namespace BusinessAccessLayer.Masters.Transactions { }
namespace BusinessAccessLayer.Masters.Settings { }
namespace BusinessAccessLayer.Masters.Reports { }
namespace BusinessAccessLayer.Masters.Transactions_Employee { }
namespace BusinessAccessLayer.MultiLingual { }
namespace BusinessEntity.GateApp { }
namespace BusinessEntity.Masters { }
namespace BusinessEntity.Reports { }
namespace BusinessEntity.Payroll { }
namespace TA_UI_Report.DataAccess { }
namespace BusinessLogicLayer { }
