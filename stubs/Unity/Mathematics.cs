// Stand-in for Unity.Mathematics' float3, with the implicit conversion from Vector3 that the code uses.
namespace Unity.Mathematics
{
    public struct float3
    {
        public float x, y, z;
        public float3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static implicit operator float3(UnityEngine.Vector3 v) => new(v.x, v.y, v.z);
    }
}
