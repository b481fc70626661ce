/*
 * Asset holding a list of tiles with a game version and asset bundle name.
 */
using UnityEngine;
using System.Collections.Generic;

public class TileMap : ScriptableObject
{
    public EGameVersion _SelectionGameVersion;
    public string AssetBundleName;

    public List<Tile> _Tiles;
}
