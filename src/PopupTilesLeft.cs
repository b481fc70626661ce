/*
 * Lists the tile types still left to play, each in a row taken from a pool, below two header
 * labels set by SetTotalTile. ActiveList(true) moves the scrollbar and starts CreateList.
 * CreateList waits one frame, returns any previous rows to the pool, then fetches the remaining
 * count for each tile type and adds one row per type, spreading the work over several frames.
 * ActiveList(false) returns the rows to the pool and deactivates the popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RentaBex.Common.Plugin.Utils.Extensions;
using TMPro;

///
/// Display list of tile left in the game
///
public class PopupTilesLeft : MonoBehaviour
{
    #region serialized fields
    ///
    /// Total tiles on the map
    ///
    [SerializeField]
    private TextMeshProUGUI m_TextTotalTile;
    ///
    /// Total tiles left to play
    ///
    [SerializeField]
    private TextMeshProUGUI m_TextTotalTileLeft;
    ///
    /// ScrollView container
    ///
    [SerializeField]
    private Transform m_Scoll;
    [SerializeField]
    private Scrollbar m_Scrollbar;
    #endregion
    #region privates
    ///
    /// List of tiles on the list
    ///
    List<GameObject> m_Tiles;
    #endregion
    /// <summary>
    /// Show or hide the whole object
    /// </summary>
    /// <param name="aActive"></param>
    public void ActiveList(bool aActive)
    {
        if (aActive)
        {
            m_Scrollbar.value = 1.0f;
           StartCoroutine(CreateList());
        }
        else
        {
            StopCoroutine(CreateList());
            DestroyList();
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Set the number of tiles to display
    /// </summary>
    /// <param name="aTotal"></param>
    public void SetTotalTile(string aTotal, string aAmountLeft)
    {
        m_TextTotalTile.text = aTotal;
        m_TextTotalTileLeft.text = aAmountLeft;
    }

    private IEnumerator CreateList()
    {
        // Building starts one frame after activation.
        yield return null;

        // Old rows are returned to the pool first, so building the list again does not leave
        // duplicate rows.
        if (m_Tiles != null && m_Tiles.Count > 0)
        {
            DestroyList();
        }

        m_Tiles = new List<GameObject>();
        var tilesLeft = MonoSingleton<TileManager>.Instance.GetRemaingTileLeftInGame();
        var typeLeft = tilesLeft.Keys.ToList();

        Debug.LogError("Number ofDifferentTiles " +typeLeft.Count);
        for (int i = 0; i < typeLeft.Count; i++)
        {
            var gObject = MonoSingleton<GameManager>.Instance.PoolCreatorMenu.GetObject(EPooledObject.ETileLeftHud);
            gObject.transform.SetParent(m_Scoll);
            // The row's world x and y are written as its local position, and its z is set to 0.
            gObject.transform.localPosition = new Vector3(gObject.transform.position.x, gObject.transform.position.y, 0);
            gObject.transform.localScale = Vector3.one;
            // Each row gets the tile type, how many of that type remain, and the total amount of
            // that type.
            gObject.GetComponent<TileRemaining>().SetTile(typeLeft[i], tilesLeft[typeLeft[i]], MonoSingleton<TileManager>.Instance.GetAmountOfTiles(typeLeft[i])); ;
            m_Tiles.Add(gObject);
            // The coroutine yields after even-indexed rows, so 5 types are built over frames that
            // pause after rows 0, 2 and 4.
            if (i % 2 == 0)
            {
                yield return null;
            }
        }
    }

    private void DestroyList()
    {
        if (m_Tiles != null)
        {
            while (m_Tiles.Count>0)
            {
                // Each row is reset before it goes back to the pool, so a reused row does not show
                // old data.
                m_Tiles[0].gameObject.GetComponent<TileRemaining>().Reset();
                MonoSingleton<GameManager>.Instance.PoolCreatorMenu.ReturnObject(m_Tiles[0].gameObject);
                // Rows are removed from the front until none are left; m_Tiles stays an empty list
                // rather than null.
                m_Tiles.RemoveAt(0);
            }
        }
        else
        {
            Debug.LogWarning("PopupTilesLeft::DestroyList Tile list is null");
        }
    }
}
