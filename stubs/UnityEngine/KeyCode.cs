// Stand-in for UnityEngine.KeyCode (Unity engine): the keys the game reads.
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape, UpArrow, DownArrow, LeftArrow, RightArrow, LeftShift, C, X, Z
	}
}
