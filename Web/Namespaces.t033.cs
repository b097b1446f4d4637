// Namespaces that the manual-entry and swipe pages import with "using" and that hold no type they use.
namespace DataAccessLayer.PayAdmin { }
namespace EvolutionWebEmp { }
