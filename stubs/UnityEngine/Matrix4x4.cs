// Stand-in for UnityEngine.Matrix4x4 (Unity engine): affine transforms for local-to-world and mesh combining.
namespace UnityEngine
{
	public struct Matrix4x4
	{
		/// <summary>
		/// A default Matrix4x4 has no array, so using it throws here, whereas Unity's default
		/// matrix is all zeros.
		/// </summary>
		float[] m; // row-major 4x4

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			Vector3 c0 = q * Vector3.right * s.x, c1 = q * Vector3.up * s.y, c2 = q * Vector3.forward * s.z;
			return new Matrix4x4 { m = new float[] { c0.x, c1.x, c2.x, pos.x, c0.y, c1.y, c2.y, pos.y, c0.z, c1.z, c2.z, pos.z, 0, 0, 0, 1 } };
		}

		/// <summary>Inverse of TRS(pos, q, s): scale back, rotate back, move back.</summary>
		public static Matrix4x4 InverseTRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			Quaternion iq = Quaternion.Inverse(q);
			Vector3 c0 = iq * Vector3.right, c1 = iq * Vector3.up, c2 = iq * Vector3.forward;
			Matrix4x4 r = new Matrix4x4 { m = new float[] { c0.x / s.x, c1.x / s.x, c2.x / s.x, 0, c0.y / s.y, c1.y / s.y, c2.y / s.y, 0, c0.z / s.z, c1.z / s.z, c2.z / s.z, 0, 0, 0, 0, 1 } };
			Vector3 t = r.MultiplyPoint3x4(pos);
			r.m[3] = -t.x; r.m[7] = -t.y; r.m[11] = -t.z;
			return r;
		}

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			float[] r = new float[16];
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					for (int k = 0; k < 4; k++)
						r[i * 4 + j] += a.m[i * 4 + k] * b.m[k * 4 + j];
			return new Matrix4x4 { m = r };
		}

		public Vector3 MultiplyPoint3x4(Vector3 p)
		{
			return new Vector3(m[0] * p.x + m[1] * p.y + m[2] * p.z + m[3], m[4] * p.x + m[5] * p.y + m[6] * p.z + m[7], m[8] * p.x + m[9] * p.y + m[10] * p.z + m[11]);
		}
	}
}
