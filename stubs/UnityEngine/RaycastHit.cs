// Stand-in for UnityEngine.RaycastHit (Unity engine): what a ray hit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}
}
