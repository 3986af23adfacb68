// Stand-in for UnityEngine.Random (Unity engine): integer ranges.
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random rng = new System.Random();

		/// <summary>Integer range: max is excluded, as in Unity.</summary>
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
	}
}
