using UnityEngine;
using System.Collections;

// Use this script to combine meshes of children.
// Add this component to a parent object that has many children pieces.
// Then this script will combine the child renderers at startup.
//
// Combining is a fairly fast operation and using this script might be an alternative
// to rendering many small static objects; combining will essentially reduce the number of
// draw calls per frame.
// One case when it might be a good idea to use this script is when you
// are using  a forward rendering path.

[AddComponentMenu("Mesh/Combine Children")]
public class CombineChildren : MonoBehaviour {


	//   This option has a far longer preprocessing time at startup but leads to better runtime performance.
	//   When this is true, combined child meshes are generated as triangle strips.  
	//   When false, normal triangle lists are generated.
	//   It's a good idea to test performance in your scene with this switch on or off.

	public bool generateTriangleStrips = true;


// Combine all children meshes

void Start ()
{
	// Includes this object's own MeshFilter as well as every child's.
	Component[] filters =  GetComponentsInChildren(typeof(MeshFilter));
	// Parent world-to-local times child local-to-world puts each child mesh in this object's local
	// space, so the combined mesh lines up when drawn under this transform.
	Matrix4x4 myTransform = transform.worldToLocalMatrix;
	Hashtable materialToMesh = new Hashtable(); 
	
	for (int i=0;i<filters.Length;i++)
	{
		MeshFilter filter = (MeshFilter)filters[i];
		Renderer curRenderer = filters[i].renderer;
		MeshCombineUtility.MeshInstance instance = new MeshCombineUtility.MeshInstance ();
		instance.mesh = filter.sharedMesh;
		// Disabled renderers and filters without a mesh are left as they are.
		if (curRenderer != null && curRenderer.enabled && instance.mesh != null)
		{
			instance.transform = myTransform * filter.transform.localToWorldMatrix;
			
			Material[] materials = curRenderer.sharedMaterials;
			for (int m=0;m<materials.Length;m++)
			{
				// When a renderer has more materials than its mesh has submeshes, the extra
				// materials reuse the last submesh, e.g. three materials on a two-submesh mesh map
				// to 0, 1, 1.
				instance.subMeshIndex = System.Math.Min(m, instance.mesh.subMeshCount - 1);
			 
				// Keyed by material reference, so children sharing one material end up in one
				// combined mesh.
				ArrayList objects = (ArrayList)materialToMesh[materials[m]];
				if (objects != null)
				{
					objects.Add(instance);
				}
				else
				{
					objects = new ArrayList ();
					objects.Add(instance);
					materialToMesh.Add(materials[m], objects);
				}
			}
			
			// The source renderer is turned off so the geometry is not drawn twice.
			curRenderer.enabled = false;
		}
	}
	
	foreach (DictionaryEntry de in materialToMesh)
	{
		ArrayList elements = (ArrayList)de.Value;
		MeshCombineUtility.MeshInstance[] instances = (MeshCombineUtility.MeshInstance[])elements.ToArray(typeof(MeshCombineUtility.MeshInstance));
		
		// We have a maximum of one material, so just attach the mesh to our own game object
		if (materialToMesh.Count == 1)
		{
			// Make sure we have a mesh filter & renderer
			if (GetComponent(typeof(MeshFilter)) == null)
				gameObject.AddComponent(typeof(MeshFilter));
			if (!GetComponent("MeshRenderer"))
				gameObject.AddComponent("MeshRenderer");
			
			MeshFilter filter = (MeshFilter)GetComponent(typeof(MeshFilter));
			filter.mesh = MeshCombineUtility.Combine(instances, generateTriangleStrips);
			renderer.material = (Material)de.Key;
			renderer.enabled = true;
		}
		// We have multiple materials to take care of, build one mesh / gameobject for each material
		// and parent it to this object
		else
		{
			// Identity local transform keeps the child in the same space the instances were
			// transformed into.
			GameObject go = new GameObject("Combined mesh");
			go.transform.parent = transform;
			go.transform.localScale = Vector3.one;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localPosition = Vector3.zero;
			go.AddComponent(typeof(MeshFilter));
			go.AddComponent("MeshRenderer");
			go.renderer.material = (Material)de.Key;
			MeshFilter filter = (MeshFilter)go.GetComponent(typeof(MeshFilter));
			filter.mesh = MeshCombineUtility.Combine(instances, generateTriangleStrips);
		}

	}

	
}
}
