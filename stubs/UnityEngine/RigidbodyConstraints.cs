// Stand-in for UnityEngine.RigidbodyConstraints (Unity engine): the one value the game sets.
namespace UnityEngine
{
	public enum RigidbodyConstraints { None }
}
