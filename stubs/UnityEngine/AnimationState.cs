// Stand-in for UnityEngine.AnimationState (Unity engine): a clip's play time and speed.
namespace UnityEngine
{
	public class AnimationState
	{
		public float time;
		public float speed = 1;
		public float length;
		internal bool playing;
	}
}
