// Stand-in for UnityEngine.Collision (Unity engine): the other side of a contact, as the host reports it.
namespace UnityEngine
{
	public class Collision
	{
		public Collider collider;
		public Collision(Collider other) { collider = other; }
	}
}
