// Stand-in for UnityEngine.WaitForEndOfFrame (Unity engine): a coroutine wait until the end of the frame.
namespace UnityEngine
{
	public class WaitForEndOfFrame
	{
	}
}
