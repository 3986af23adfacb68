// Stand-in for Unity's Halo component (Unity engine): a light glow, switched through its enabled flag.
namespace UnityEngine
{
	public class Halo : Behaviour
	{
	}
}
