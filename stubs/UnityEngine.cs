// Stand-in for UnityEngine, the game's engine: the structs CameraExt reads, laid out as it stores them.
namespace UnityEngine
{
    public struct Vector3(float x, float y, float z)
    {
        public float x = x, y = y, z = z;
    }

    public struct Plane(Vector3 normal, float distance)
    {
        public Vector3 normal = normal;
        public float distance = distance;
    }
}
