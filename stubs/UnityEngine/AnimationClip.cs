// Stand-in for UnityEngine.AnimationClip (Unity engine): a named clip with a length in seconds; no curves.
namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public float length;
	}
}
