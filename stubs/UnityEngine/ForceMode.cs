// Stand-in for UnityEngine.ForceMode (Unity engine): how a force is applied.
namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }
}
