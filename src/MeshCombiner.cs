/*
 * Merges the meshes of the listed filters into this object's mesh on Start, hides the source
 * renderers and gives the result this material. Each source vertex gets a lightmap UV built from
 * its uv2, or from uv when uv2 is empty, scaled and offset by its renderer's lightmapScaleOffset.
 * These UVs are written to the combined mesh's uv2 in source order, which relies on the combined
 * vertices following the same order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// Combine all tiles (meshrenderer) children into one mesh object.
/// </summary>
[RequireComponent(typeof (MeshFilter))]
[RequireComponent(typeof (MeshRenderer))]
public class MeshCombiner : MonoBehaviour 
{
	Vector2[] uvs;
	List<Vector2> allVertUvs = new List<Vector2>();
	public MeshFilter[] meshFilters;
	public Material material;

	void Start () 
	{
		gameObject.GetComponent<MeshRenderer>().lightmapIndex = 0;
		CombineInstance[] combine = new CombineInstance[meshFilters.Length];
		for(int i = 0; i < meshFilters.Length; i++)
		{
			for (int k = 0; k < meshFilters[i].mesh.vertices.Length; k++)
			{
				if(meshFilters[i].mesh.uv2.Length == 0)
				{
					uvs = meshFilters[i].mesh.uv;
				}
				else
				{
					uvs = meshFilters[i].mesh.uv2;
				}
				
				Vector4 scaleAndOffset = meshFilters[i].gameObject.GetComponent<MeshRenderer>().lightmapScaleOffset;
				Vector2 scale = new Vector2(scaleAndOffset.x, scaleAndOffset.y);
				Vector2 offset = new Vector2(scaleAndOffset.z, scaleAndOffset.w);
				// Example: scale (0.5, 0.5), offset (0.25, 0) and UV (1, 1) give (0.75, 0.5),
				// which places the vertex inside that renderer's area of the lightmap.
				Vector2 autoCalculatedUV = offset + new Vector2(scale.x * uvs[k].x, scale.y * uvs[k].y);

				allVertUvs.Add(autoCalculatedUV);
			}
			meshFilters[i].GetComponent<MeshRenderer>().enabled = false;
			combine[i].mesh = meshFilters[i].sharedMesh;
			combine[i].transform = meshFilters[i].transform.localToWorldMatrix;
		}
		transform.GetComponent<MeshFilter>().mesh = new Mesh();
		transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
		transform.GetComponent<MeshRenderer>().material = material;        
		transform.gameObject.SetActive(true);
		transform.GetComponent<MeshRenderer>().enabled = true;

		Mesh tempMesh = gameObject.GetComponent<MeshFilter>().mesh;
		Vector2[] tempUvs = new Vector2[tempMesh.vertexCount];
		for (int k = 0; k < tempUvs.Length; k++)
		{
			tempUvs[k] = allVertUvs[k];
		}
		tempMesh.uv2 = tempUvs;
	}
}
