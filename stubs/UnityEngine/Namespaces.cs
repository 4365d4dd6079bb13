// Stand-in for the engine: the video and navigation namespaces the scripts import; nothing in them is called.
namespace UnityEngine.Video
{
    public sealed class VideoPlayer : Behaviour { }
}

namespace UnityEngine.AI
{
    public sealed class NavMeshAgent : Behaviour { }
}
