// Namespaces that the SMS template page imports and that hold nothing it uses.
namespace TA
{
}

namespace Payroll
{
}
