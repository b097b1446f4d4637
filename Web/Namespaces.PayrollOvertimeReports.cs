// Namespaces that the payroll and overtime muster report pages import with "using" but whose types they do not use.
namespace ESS { }
namespace BusinessLogicLayer.UI.Reports.TA { }
namespace DevExpress.Pdf { }
