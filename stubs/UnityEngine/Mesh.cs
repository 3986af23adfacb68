// Stand-in for UnityEngine.Mesh (Unity engine): vertices and triangles per submesh.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		readonly List<int[]> submeshes = new List<int[]> { new int[0] };

		public int subMeshCount { get { return submeshes.Count; } }
		public int[] triangles { get { return submeshes[0]; } set { submeshes[0] = value; } }
		public int[] GetTriangles(int submesh) { return submeshes[submesh]; }
	}
}
