// Namespaces that the manual time entry pages import with "using" and that hold no type they use.
namespace DataAccessLayer.PayAdmin { }
