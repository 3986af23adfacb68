// Stand-in for UnityEngine.Animator (Unity engine): only its playback speed.
namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public float speed = 1;
	}
}
