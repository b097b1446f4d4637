// Namespaces that pages import with "using" though no class of theirs is in them (GetWindows_Login
// imports both); declared here so those using lines resolve.
namespace BusinessAccessLayer
{
}

namespace TimeWatchBusinessLayer
{
}
