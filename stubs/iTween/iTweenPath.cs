// Replacement of iTweenPath (outside tween library): a named path of nodes placed in the scene.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	/// <summary>The nodes of the active path with that name, or null.</summary>
	public static Vector3[] GetPath(string requestedName)
	{
		foreach (iTweenPath p in Engine.All<iTweenPath>())
			if (p.enabled && p.pathName == requestedName) return p.nodes.ToArray();
		return null;
	}
}
