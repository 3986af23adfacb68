// Stand-in for UnityEngine.Mathf (Unity engine): the float helpers the game calls.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public static float Clamp(float v, float min, float max) { return v < min ? min : (v > max ? max : v); }
		public static float Clamp01(float v) { return Clamp(v, 0, 1); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Abs(float v) { return Math.Abs(v); }

		/// <summary>
		/// A difference of exactly -180 turns negatively here, whereas Unity turns positively.
		/// </summary>
		public static float LerpAngle(float a, float b, float t)
		{
			float d = (b - a) % 360f;
			if (d > 180f) d -= 360f;
			if (d < -180f) d += 360f;
			return a + d * Clamp01(t);
		}
	}
}
