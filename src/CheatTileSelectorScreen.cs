/*
 * Debug cheat screen that fills a scroll list with a copy of each tile prefab from the first tile
 * map, moved onto the GameObjectUI layer that its cameras render; Done and Cancel both just remove
 * it.
 */
using System;
using System.Collections.Generic;
using allalor.screenmanager;
using Allalor.Igloo.CheatManager;
using UnityEngine;
using Object = UnityEngine.Object;

public class CheatTileSelectorScreen : BaseScreen
{
	public List<TileMap> m_TileMaps = null;
	public GameObject m_ScrollContentTile = null;

	public GameObject m_TileSelectorScrollContent = null;
	public GameObject m_TileOrderScrollContent = null;

	[Cheat("Debug", "Tile Selector")]
	public static void ShowTileSelector()
	{
		MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.CheatTileSelector);
	}

	private void Start()
	{
		// Only m_TileMaps[0] is read, so other maps in the list are ignored, and an empty list
		// throws here.
		for (int vFor = 0; vFor < m_TileMaps[0]._Tiles.Count; vFor++)
		{
			GameObject vParent = Object.Instantiate(m_ScrollContentTile, m_TileSelectorScrollContent.transform);
			vParent.transform.localPosition = Vector3.zero;
			vParent.transform.localScale = Vector3.one;

			var vTile = Object.Instantiate(m_TileMaps[0]._Tiles[vFor]);
			// The tile goes under the slot's first child, so the slot prefab must have at least
			// one child.
			vTile.transform.SetParent(vParent.transform.GetChild(0));
			vTile.transform.localPosition = Vector3.zero;
			vTile.transform.localRotation = Quaternion.Euler(0, 0, 0);
			vTile.transform.localScale = Vector3.one;
			
			var vMyTile = vTile.GetComponent<Tile>();
			vMyTile.OptimizeVisual(false);
		
			vTile.gameObject.SetActive(true);

			// Applied recursively because a Unity layer set on a parent does not carry over to its
			// children.
			SetObjectLayerRec(vTile.transform, LayerMask.NameToLayer("GameObjectUI"));
		}
	}


	private void SetObjectLayerRec(Transform aObjTransform, int aLayer)
	{
		aObjTransform.gameObject.layer = aLayer;

		foreach (var vChild in aObjTransform) 
		{
			SetObjectLayerRec((Transform) vChild, aLayer);
		}
	}

	public void OnDone()
	{
		MonoSingleton<ScreenManager>.Instance.RemoveScreen(this);
	}

	public void OnCancel()
	{
		MonoSingleton<ScreenManager>.Instance.RemoveScreen(this);
	}

	protected override void SetCameraLayers()
	{
		foreach (var vCurCam in ScreenCameras)
		{
			vCurCam.SetScreenCameraLayerMask("HUD", "UI", "GameObjectUI");
			vCurCam.SetScreenLayer(m_Layer);
		}
	}
}
