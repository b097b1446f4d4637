// Namespaces that the calendar pages import and never use.
namespace CrystalDecisions.Web { }
namespace DuoVia.FuzzyStrings { }
namespace TorvevelPHP { }
