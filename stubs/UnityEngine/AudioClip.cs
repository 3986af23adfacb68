// Stand-in for UnityEngine.AudioClip (Unity engine): a silent clip with a length in seconds.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}
}
