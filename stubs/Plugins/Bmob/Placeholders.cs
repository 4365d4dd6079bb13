// Replacement for the cloud back end's namespaces Bmob, Bmob.Events and Bmob.Response: the scripts import them
// (保存个人战绩) and use none of their types; these types only make the namespaces exist.
namespace Bmob
{
    internal static class BmobNamespace
    {
    }
}

namespace Bmob.Events
{
    internal static class BmobEventsNamespace
    {
    }
}

namespace Bmob.Response
{
    internal static class BmobResponseNamespace
    {
    }
}
