// Namespaces that the calendar pages import and never use.
namespace DuoVia.FuzzyStrings { }
namespace TorvevelPHP { }
