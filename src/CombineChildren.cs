using UnityEngine;
using System.Collections;

[AddComponentMenu("Mesh/Combine Children")]
public class CombineChildren : MonoBehaviour {
	/// This script combines child meshes into a single mesh upon Start().
	/// The result is a performance optimization in cases where many
	/// meshes with a shared material are present. The renderers of all
	/// combined children are disabled. If only one material is used, the
	/// combined mesh is put on this GameObject, adding a MeshRenderer and
	/// MeshFilter if needed; otherwise one child GameObject is created per
	/// material. The script only works properly with static
	/// GameObjects, and of course only where it makes sense to do so
	/// (Example: meshes with differing materials should *not* be combined)
	
	public bool generateTriangleStrips = true;

	void  Start () {
		// This includes this object's own MeshFilter, so its mesh is merged too before being
		// replaced.
		Component[] filters = GetComponentsInChildren(typeof(MeshFilter));
		// World-to-local times each child's local-to-world expresses vertices in this object's
		// space. The combined mesh therefore appears in place, either here or under a child at
		// identity.
		Matrix4x4 myTransform= transform.worldToLocalMatrix;
		Hashtable materialToMesh=new Hashtable();
	
		for (int i=0; i<filters.Length; i++) {
			MeshFilter filter=(MeshFilter)filters[i];
			Renderer curRenderer=filters[i].renderer;
			MeshCombineUtility.MeshInstance instance=new MeshCombineUtility.MeshInstance();
			instance.mesh=filter.sharedMesh;
			// Children with disabled renderers or no mesh are skipped and stay as they are.
			if (curRenderer!=null && curRenderer.enabled && instance.mesh!=null) {	
				instance.transform=myTransform*filter.transform.localToWorldMatrix;
				Material[] materials=curRenderer.sharedMaterials;
				for (int m=0;m<materials.Length;m++) {
					// When a renderer has more materials than submeshes, the extra materials reuse
					// the last submesh.
					instance.subMeshIndex=System.Math.Min(m, instance.mesh.subMeshCount - 1);
					
					// Grouping is by material reference, so only children sharing the same
					// Material asset end up combined.
					ArrayList objects = (ArrayList)materialToMesh[materials[m]];
					if (objects != null) {
						objects.Add(instance);
					}
					else {
						objects = new ArrayList ();
						objects.Add(instance);
						materialToMesh.Add(materials[m], objects);
					}
				}
	
				curRenderer.enabled = false;
			}
		}
		
		foreach(DictionaryEntry de in materialToMesh)
		{
			ArrayList elements=(ArrayList)de.Value;
			MeshCombineUtility.MeshInstance[] instances=(MeshCombineUtility.MeshInstance[])elements.ToArray(typeof(MeshCombineUtility.MeshInstance));
			
			// With a single material, the loop runs once and the result replaces this object's own
			// mesh.
			if(materialToMesh.Count==1) {
				if (GetComponent(typeof(MeshFilter))==null)
					gameObject.AddComponent(typeof(MeshFilter));
				if (!GetComponent("MeshRenderer"))
					gameObject.AddComponent("MeshRenderer");
				MeshFilter filter=(MeshFilter)GetComponent(typeof(MeshFilter));
				filter.mesh=MeshCombineUtility.Combine(instances, generateTriangleStrips);
				renderer.material=(Material)de.Key;
				renderer.enabled = true;
			} else {
				GameObject go=new GameObject("Combined mesh");
				go.transform.parent = transform;
				go.transform.localScale = Vector3.one;
				go.transform.localRotation = Quaternion.identity;
				go.transform.localPosition = Vector3.zero;
				go.AddComponent(typeof(MeshFilter));
				go.AddComponent("MeshRenderer");
				go.renderer.material = (Material)de.Key;
				MeshFilter filter=(MeshFilter)go.GetComponent(typeof(MeshFilter));
				filter.mesh=MeshCombineUtility.Combine(instances, generateTriangleStrips);				
			}
		}	
	}
}
