// Stand-in for UnityEngine.Collider (Unity engine): a trigger flag and world bounds.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds { center = transform.position }; } }
	}
}
