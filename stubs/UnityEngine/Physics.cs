// Stand-in for UnityEngine.Physics (Unity engine): raycasts against active colliders' world boxes; ignored pairs are recorded.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		internal static readonly List<object> ignored = new List<object>();

		public static void IgnoreCollision(Collider a, Collider b) { ignored.Add(new[] { a, b }); }
		public static void IgnoreLayerCollision(int a, int b, bool ignore) { ignored.Add(new[] { a, b }); }

		/// <summary>The nearest box the ray enters within the distance; a box the ray starts inside is skipped.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			Vector3 d = direction.normalized;
			foreach (Collider c in Engine.All<Collider>())
			{
				Bounds b = c.bounds;
				if (b.Contains(origin)) continue;
				float near = 0, far = distance;
				float[] o = { origin.x - b.center.x, origin.y - b.center.y, origin.z - b.center.z }, dir = { d.x, d.y, d.z }, e = { b.extents.x, b.extents.y, b.extents.z };
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Mathf.Abs(dir[i]) < 1e-7f)
					{
						if (Mathf.Abs(o[i]) > e[i]) far = -1;
						continue;
					}
					float t1 = (-e[i] - o[i]) / dir[i], t2 = (e[i] - o[i]) / dir[i];
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (near <= far && near < hit.distance) hit = new RaycastHit { collider = c, distance = near };
			}
			return hit.collider != null;
		}
	}
}
