// Stand-in for UnityEngine.Coroutine (Unity engine): one running coroutine and what it waits for.
using System.Collections;

namespace UnityEngine
{
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal int yieldFrame;
		internal float resumeAt;
	}
}
