// Stand-in for Unity.Transforms' LocalToWorld: where an entity stands in the world.
using Unity.Mathematics;

namespace Unity.Transforms
{
    public struct LocalToWorld
    {
        public float3 Position { get; set; }
    }
}
