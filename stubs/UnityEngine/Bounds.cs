// Stand-in for UnityEngine.Bounds (Unity engine): an axis-aligned box.
namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center;
		public Vector3 extents;

		public bool Contains(Vector3 p)
		{
			Vector3 d = p - center;
			return Mathf.Abs(d.x) < extents.x && Mathf.Abs(d.y) < extents.y && Mathf.Abs(d.z) < extents.z;
		}
	}
}
