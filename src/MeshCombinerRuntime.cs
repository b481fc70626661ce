/*
 * Merges the tile objects passed to Combine into generated mesh objects parented under this
 * component, and destroys each source object once its meshes are merged. Each Combine call
 * rebuilds the current generated mesh into a fresh pooled Mesh from its previous content plus the
 * new children, then clears the old Mesh and returns it to the pool. When the current mesh already
 * holds 32000 vertices or more, a new generated object is started before merging. Clear returns
 * all meshes, destroys the generated objects and resets state, so the next Combine starts over.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Combines multiple tiles (meshrenderer) into one mesh.
/// </summary>
public class MeshCombinerRuntime : MonoBehaviour
{
	/// <summary>
	/// Material for generated objects; m_WinterMaterial replaces it when the game versions include
	/// Winter.
	/// </summary>
	public Material m_Material;
	public Material m_WinterMaterial;

	/// <summary>
	/// Null means the next Combine treats the current mesh as empty and leaves it out of the merge.
	/// </summary>
	private CombineInstance[] m_CombineInstance;

	private GameObject m_CurrentMeshObject;

	private List<Mesh> m_MeshPool;

	private List<GameObject> m_Meshes = new List<GameObject>();

	private void Start()
	{
		if (m_MeshPool == null)
		{
			m_MeshPool = new List<Mesh>();
		}
		m_MeshPool.Add(new Mesh());
		m_MeshPool.Add(new Mesh());
	}

	private void OnDestroy()
	{
		Clear();
	}

	public void Clear()
	{
		m_CurrentMeshObject = null;
		m_CombineInstance = null;
		if (m_Meshes != null)
		{
			for (int i = 0; i < m_Meshes.Count; i++)
			{
				MeshFilter meshFilter = m_Meshes[i].GetComponent<MeshFilter>();
				Mesh mesh = meshFilter.mesh;
				meshFilter.mesh = null;
				ReturnMesh(mesh);
				UnityEngine.Object.Destroy(m_Meshes[i]);
				m_Meshes[i] = null;
			}
			m_Meshes.Clear();
			m_Meshes = null;
		}
		Resources.UnloadUnusedAssets();
	}

	private Mesh GetMeshFromPool()
	{
		if (m_MeshPool == null)
		{
			m_MeshPool = new List<Mesh>();
		}
		if (m_MeshPool.Count == 0)
		{
			return new Mesh();
		}
		Mesh result = m_MeshPool[0];
		m_MeshPool.RemoveAt(0);
		return result;
	}

	private void ReturnMesh(Mesh aMesh)
	{
		if (m_MeshPool == null)
		{
			m_MeshPool = new List<Mesh>();
		}
		aMesh.Clear(false);
		m_MeshPool.Add(aMesh);
	}

	private GameObject CreateMesh()
	{
		GameObject gameObject = new GameObject();
		gameObject.transform.SetParent(base.transform);
		gameObject.transform.position = Vector3.zero;
		gameObject.name = "GeneratedMesh";
		gameObject.AddComponent<MeshFilter>();
		gameObject.AddComponent<MeshRenderer>();
		gameObject.GetComponent<MeshFilter>().mesh = GetMeshFromPool();
		gameObject.GetComponent<MeshRenderer>().material = m_Material;
		if (MonoSingleton<GameManager>.Instance.GameInfo.GameVersions.HasFlag(EGameVersion.Winter))
		{
			gameObject.GetComponent<MeshRenderer>().material = m_WinterMaterial;
		}
		if (m_Meshes == null)
		{
			m_Meshes = new List<GameObject>();
		}
		m_Meshes.Add(gameObject);
		m_CurrentMeshObject = gameObject;
		return gameObject;
	}

	public void Combine(GameObject aToCombine)
	{
		if (m_CurrentMeshObject == null)
		{
			CreateMesh();
		}
		bool isNewMesh = m_CombineInstance == null;
		MeshFilter[] childFilters = aToCombine.GetComponentsInChildren<MeshFilter>();
		MeshFilter meshFilter = m_CurrentMeshObject.GetComponent<MeshFilter>();
		Mesh mesh = meshFilter.mesh;
		if (mesh.vertexCount >= 32000)
		{
			CreateMesh();
			meshFilter = m_CurrentMeshObject.GetComponent<MeshFilter>();
			mesh = meshFilter.mesh;
			isNewMesh = true;			
		}
		int index = 0;

		// Example: a second call on the same object with 3 child filters builds 4 instances, with
		// the existing mesh first; a first call, or one right after a new object is started, uses
		// just the 3.
		int aNewSize = (!isNewMesh) ? (childFilters.Length + 1) : childFilters.Length;
		m_CombineInstance = new CombineInstance[aNewSize];
		if (!isNewMesh)
		{
			m_CombineInstance[index].mesh = meshFilter.mesh;
			m_CombineInstance[index].transform = meshFilter.transform.localToWorldMatrix;
			index++;
		}
		for (int i = 0; i < childFilters.Length; i++)
		{
			childFilters[i].GetComponent<MeshRenderer>().enabled = false;
			m_CombineInstance[index].mesh = childFilters[i].mesh;
			m_CombineInstance[index].transform = childFilters[i].transform.localToWorldMatrix;
			index++;
		}
		Mesh meshFromPool = GetMeshFromPool();
		meshFromPool.name = "GeneratedMesh";
		meshFilter.mesh = (meshFromPool);
		meshFromPool.CombineMeshes(m_CombineInstance);
		// The old Mesh is returned only after CombineMeshes has read it through the instance
		// array.
		ReturnMesh(mesh);
		mesh = null;
		UnityEngine.Object.Destroy(aToCombine);
	}
}
