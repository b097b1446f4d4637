// Namespaces that the licence pages import with "using" but that hold no type the pages use yet.
// An empty declaration makes them exist, so those files compile.
namespace TimeCheckLicenssing { }
namespace BsnsTimeCheckAngular { }
namespace BusinessAccessLayer.NodeLock { }
