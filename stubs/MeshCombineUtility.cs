// A small replacement, written for this project, for the engine's standard-assets utility MeshCombineUtility, with only what the game calls.
using UnityEngine;

public static class MeshCombineUtility
{
	public struct MeshInstance
	{
		public Mesh mesh;
		public int subMeshIndex;
		public Matrix4x4 transform;
	}

	// The result is always a triangle list: generateStrips only asks the renderer for strips.
	public static Mesh Combine(MeshInstance[] combines, bool generateStrips)
	{
		int vertexCount = 0;
		int indexCount = 0;
		for (int i = 0; i < combines.Length; i++)
		{
			vertexCount += combines[i].mesh.vertices.Length;
			indexCount += combines[i].mesh.GetTriangles(combines[i].subMeshIndex).Length;
		}
		Vector3[] vertices = new Vector3[vertexCount];
		int[] triangles = new int[indexCount];
		int v = 0;
		int t = 0;
		for (int i = 0; i < combines.Length; i++)
		{
			int offset = v;
			Vector3[] src = combines[i].mesh.vertices;
			for (int j = 0; j < src.Length; j++)
				vertices[v++] = combines[i].transform.MultiplyPoint(src[j]);
			int[] tris = combines[i].mesh.GetTriangles(combines[i].subMeshIndex);
			for (int j = 0; j < tris.Length; j++)
				triangles[t++] = tris[j] + offset;
		}
		Mesh mesh = new Mesh();
		mesh.vertices = vertices;
		mesh.triangles = triangles;
		return mesh;
	}
}
