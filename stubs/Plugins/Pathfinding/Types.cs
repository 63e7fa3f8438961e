// Stand-ins for the A* Pathfinding Project types named by the included Assets/Pathfinding
// fragments (interfaces and enums declared there are not repeated here). Empty shells.
namespace Pathfinding
{
    public class Path { }
    public class PathHandler { }
    public class GraphNode { }
    public class GraphUpdateObject { }
    public struct GraphHitInfo { }
    public struct Int3 { }
    public struct Progress { }
    public enum PathState { Created, PathQueue, Processing, ReturnQueue, Returned }
}

namespace Pathfinding.Util
{
    public class GraphTransform { }

    public struct Guid
    {
        readonly System.Guid value;
        Guid(System.Guid value) { this.value = value; }
        public static Guid NewGuid() => new Guid(System.Guid.NewGuid());
        public override string ToString() => value.ToString("N");
    }
}

namespace Pathfinding.Serialization
{
    public class GraphSerializationContext { }
}
