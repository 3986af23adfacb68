// Stand-in for UnityEngine.QualitySettings (Unity engine): the quality level, 0 to 5.
namespace UnityEngine
{
	public static class QualitySettings
	{
		internal const int DefaultLevel = 5;
		static int level = DefaultLevel;

		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = System.Math.Max(0, System.Math.Min(5, index)); }
	}
}
