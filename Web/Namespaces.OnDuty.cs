// Namespaces the on-duty page's pieces import with "using" but that hold no type they use.
namespace DatabaseHelperFunction { }
namespace TA_BusinessLogicLayer.Configuration { }

namespace TA_BusinessLogicLayer.Configuration
{
    /// <summary>The organisation levels under the name the on-duty page's save path uses.</summary>
    public class org_levelsEventData : global::org_levelsEventData { }
}
namespace ATS_Reports { }
