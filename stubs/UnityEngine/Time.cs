// Stand-in for UnityEngine.Time (Unity engine): the frame's scaled delta time and the time scale.
namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Engine.FrameTime times timeScale for the frame (Engine.FrameTime inside FixedUpdate).</summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}
}
