/*
 * A spot on a tile where a meeple may stand, holding the meeple types it accepts, its tile and its
 * current meeple. It also shows or hides a region viewer mesh tinted with the owners' colours. The
 * property blocks for this are cached on the game object, one per single owner and one per
 * combination of owner colours, so slots showing the same owners share one block.
 */
using System.Collections.Generic;
using UnityEngine;

public class MeepleSlot : MonoBehaviour
{
    /// <summary>
    /// Shader colour slots, filled one per owner in owner-list order by the multi-owner branch of
    /// ActivateRegionViewer.
    /// </summary>
    private static string[] m_ShaderColor = { "_T1Color", "_T2Color", "_T3Color", "_T4Color", "_T5Color", "_T6Color" };

    public Vector2 m_AssociatedRegion;

    public MeshRenderer m_RegionViewerRenderer;
    
    public List<GameObject> CastleFlags = new List<GameObject>();

    /// <summary>
    /// Passes the enum value, cast to int, to the HasFlag check of the slot's MeepleType mask.
    /// </summary>
    public bool AcceptMeepleType(EMeepleType aMeepleType)
    {
        return MeepleType.HasFlag((int)aMeepleType);
    }

    /// <summary>
    /// Starts at -1 and gets a fresh IntGuid value in Start, so it stays -1 until the component has
    /// started.
    /// </summary>
    public int GUID = -1;
    public TileData TileDataRef
    {
        get
        {
            return TileRef.m_TileData;
        }
    }

    public Transform AssociatedCityTransform;
    public Transform AssociatedRoadTransform;
    public Transform AssociatedBridgeTransform;

    public EMeepleSlotType MeepleSlotType;

    [HideInInspector]
    public MaskFlag MeepleType;

    public MeepleData MeepleData
    {
        get;
        set;
    }

    [HideInInspector]
    public Tile TileRef;

    void Start () 
    {
        GUID = IntGuid.GetNew();
    }

    public void ActivateRegionViewer(List<CarcPlayer> aOwner , bool aForceRefresh = false )
    {
        // Nothing happens without a renderer or with an empty owner list.
        if(m_RegionViewerRenderer == null || aOwner.Count == 0)
        {
            return;
        }

        // The viewer changes only on the main thread unless forced, and only while the mesh is
        // inactive. An already shown viewer therefore keeps its old colours even if the owners
        // differ.
        if(aForceRefresh || GameManager.Instance.Game.IsMainThread)
            if (!m_RegionViewerRenderer.gameObject.activeSelf)
            {
                m_RegionViewerRenderer.gameObject.SetActive(true);

                if(aOwner.Count == 1)
                {
                    // Single-owner blocks are cached per LocalPlayerID modulo MAX_PLAYERS (6), so IDs 0
                    // and 6 share one cached block and colour.
                    MaterialPropertyBlock clone = GameManager.Instance.Game.m_RegionViewerSingleMaterialPropertyBlocks[aOwner[0].LocalPlayerID % GameManager.MAX_PLAYERS];

                    if(clone == null)
                    {
                        clone = new MaterialPropertyBlock();
                        // The new block is seeded from the renderer's current properties. Then the
                        // owner colour, the one-owner alpha texture, the first region image and
                        // the one-owner tiling are set on it.
                        m_RegionViewerRenderer.GetPropertyBlock(clone);

                        clone.SetColor("_T1Color", aOwner[0].PlayerColor);

                        clone.SetTexture("_TATexture", GameManager.Instance.Game.Board.m_RegionViewerAlphaImageOneOwner);
                        clone.SetTexture("_T1Texture", GameManager.Instance.Game.Board.m_RegionViewerImage[0]);

                        clone.SetFloat("_Tiling", GameManager.Instance.Game.Board.m_RegionViewerTiling[aOwner.Count - 1]);

                        GameManager.Instance.Game.m_RegionViewerSingleMaterialPropertyBlocks[aOwner[0].LocalPlayerID % GameManager.MAX_PLAYERS] = clone;
                    }

                    m_RegionViewerRenderer.SetPropertyBlock(clone);
                }
                else
                {
                    // The cache key is the colour strings joined in list order, so the same owners
                    // in another order form a separate entry.
                    string key = string.Empty;
                    
                    for(int i = 0; i < aOwner.Count; ++i)
                    {
                        key += aOwner[i].PlayerColor.ToString();
                    }

                    if(!GameManager.Instance.Game.m_RegionViewerMultiMaterialPropertyBlocks.ContainsKey(key))
                    {
                        MaterialPropertyBlock clone = new MaterialPropertyBlock();
                        m_RegionViewerRenderer.GetPropertyBlock(clone);

                        clone.SetTexture("_TATexture", GameManager.Instance.Game.Board.m_RegionViewerAlphaImageMultipleOwner);

                        for(int o = 0; o < aOwner.Count; ++o)
                        {
                            clone.SetColor(m_ShaderColor[o], aOwner[o].PlayerColor);
                        }
                        
                        // Image and tiling are both indexed by owner count minus one; three
                        // owners, for example, use entry 2 of each table.
                        clone.SetTexture("_T1Texture", GameManager.Instance.Game.Board.m_RegionViewerImage[aOwner.Count - 1]);

                        clone.SetFloat("_Tiling", GameManager.Instance.Game.Board.m_RegionViewerTiling[aOwner.Count - 1]);

                        GameManager.Instance.Game.m_RegionViewerMultiMaterialPropertyBlocks[key] = clone;
                    }

                    MaterialPropertyBlock block = GameManager.Instance.Game.m_RegionViewerMultiMaterialPropertyBlocks[key];
                    m_RegionViewerRenderer.SetPropertyBlock(block);
                }
            }
    }

    public void DeactivateRegionViewer(bool aForceRefresh = false)
    {
        if(m_RegionViewerRenderer == null)
        {
            return;
        }

        if(aForceRefresh || GameManager.Instance.Game.IsMainThread)
            if (m_RegionViewerRenderer.gameObject.activeSelf)
            {
                m_RegionViewerRenderer.gameObject.SetActive(false);
            }
    }
}
