// Replacement of MeshCombineUtility (outside mesh script): merges mesh instances into one new mesh, each instance's vertices
// through its transform and its submesh's triangles.
using System.Collections.Generic;
using UnityEngine;

public class MeshCombineUtility
{
	public struct MeshInstance
	{
		public Mesh mesh;
		public int subMeshIndex;
		public Matrix4x4 transform;
	}

	public static Mesh Combine(MeshInstance[] combines, bool generateStrips)
	{
		List<Vector3> vertices = new List<Vector3>();
		List<int> triangles = new List<int>();
		foreach (MeshInstance instance in combines)
		{
			int offset = vertices.Count;
			foreach (Vector3 v in instance.mesh.vertices) vertices.Add(instance.transform.MultiplyPoint3x4(v));
			foreach (int index in instance.mesh.GetTriangles(instance.subMeshIndex)) triangles.Add(index + offset);
		}
		Mesh combined = new Mesh();
		combined.vertices = vertices.ToArray();
		combined.triangles = triangles.ToArray();
		return combined;
	}
}
