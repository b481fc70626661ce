using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes the tiles of a game from the tile definitions of its versions: one scene tile per tile key,
/// the HUD preview tiles, and the counts of the tiles left by kind.
/// </summary>
public class TileManager : MonoSingleton<TileManager>
{
    // One text file per game version in Resources, named after the version.
    public const string TILES_PATH = "Tiles/";

    Dictionary<int, Tile> m_Tiles = new Dictionary<int, Tile>();
    Dictionary<int, Tile> m_UITiles = new Dictionary<int, Tile>();
    List<TileData> m_TileDatas = new List<TileData>();

    // Every tile of the current game.
    public List<TileData> GameTiles
    {
        get { return m_TileDatas; }
    }

    /// <summary>
    /// Makes every tile of the versions in aVersions, keys numbered in file order; the scene tiles
    /// stay hidden until they are drawn.
    /// </summary>
    public List<TileData> CreateGameTiles(MaskFlag aVersions)
    {
        foreach (Tile tTile in m_Tiles.Values)
        {
            Destroy(tTile.gameObject);
        }
        // The UI tiles of an earlier game show its tile data and may have gone with its scene.
        foreach (Tile tTile in m_UITiles.Values)
        {
            if (tTile != null)
            {
                Destroy(tTile.gameObject);
            }
        }
        m_UITiles.Clear();
        m_Tiles.Clear();
        m_TileDatas.Clear();
        // Aliases share a value (Base and Classic): each version's file loads once.
        foreach (EGameVersion tVersion in new HashSet<EGameVersion>((EGameVersion[])Enum.GetValues(typeof(EGameVersion))))
        {
            TextAsset tFile = aVersions.HasFlag(tVersion) ? Resources.Load<TextAsset>(TILES_PATH + tVersion) : null;
            if (tFile == null)
            {
                continue;
            }
            foreach (string tLine in tFile.text.Split('\n'))
            {
                string[] tFields = tLine.Trim().Split(' ');
                if (tFields.Length < 14 || tFields[0].StartsWith("#"))
                {
                    continue;
                }
                int tCount = int.Parse(tFields[1]);
                for (int i = 0; i < tCount; i++)
                {
                    TileData tData = CreateTileData(tFields, m_TileDatas.Count);
                    tData.IsStartingTile = i == 0 && tFields.Length > 14 && tFields[14] == "S";
                    // The river's spring starts the game in place of the base game's start tile.
                    if (tData.IsStartingTile && m_TileDatas.Exists(t => t.IsStartingTile))
                    {
                        m_TileDatas.Find(t => t.IsStartingTile).IsStartingTile = false;
                    }
                    m_TileDatas.Add(tData);
                    m_Tiles.Add(tData.m_Key, CreateTile(tData, tFields[6]));
                }
            }
        }
        return new List<TileData>(m_TileDatas);
    }

    /// <summary>
    /// The tile maps of the versions that have a tile file: one hidden tile per kind, keys numbered
    /// in file order, as the cheat tile viewers list them.
    /// </summary>
    public List<TileMap> CreateTileMaps()
    {
        List<TileMap> tMaps = new List<TileMap>();
        foreach (EGameVersion tVersion in new HashSet<EGameVersion>((EGameVersion[])Enum.GetValues(typeof(EGameVersion))))
        {
            TextAsset tFile = Resources.Load<TextAsset>(TILES_PATH + tVersion);
            if (tFile == null)
            {
                continue;
            }
            TileMap tMap = ScriptableObject.CreateInstance<TileMap>();
            tMap._SelectionGameVersion = tVersion;
            tMap._Tiles = new List<Tile>();
            foreach (string tLine in tFile.text.Split('\n'))
            {
                string[] tFields = tLine.Trim().Split(' ');
                if (tFields.Length >= 14 && !tFields[0].StartsWith("#"))
                {
                    tMap._Tiles.Add(CreateTile(CreateTileData(tFields, tMap._Tiles.Count), tFields[6]));
                }
            }
            tMaps.Add(tMap);
        }
        return tMaps;
    }

    /// <summary>
    /// One tile from a line of the tile file: name, copies, version, special type, edges, region
    /// types, slot cells, then the seven grid rows of default region ids.
    /// </summary>
    static TileData CreateTileData(string[] aFields, int aKey)
    {
        TileData tData = new TileData();
        tData.m_Key = aKey;
        tData.m_Name = aFields[0];
        tData.m_RefCount = int.Parse(aFields[1]);
        tData.GameVersion = (EGameVersion)int.Parse(aFields[2]);
        tData.SpecialTileType = (ETileSpecialType)int.Parse(aFields[3]);
        tData.m_EdgeConnections = new ETileSectionType[4];
        for (int i = 0; i < 4; i++)
        {
            tData.m_EdgeConnections[i] = GetSectionType(aFields[4][i]);
        }
        string tRegionTypes = aFields[5];
        for (int r = 0; r < TileData.GRIDLENGTH; r++)
        {
            tData.m_TileGrid[r] = new TileLine();
            for (int c = 0; c < TileData.GRIDLENGTH; c++)
            {
                TileSection tSection = new TileSection();
                char tCell = aFields[7 + r][c];
                tSection.DefaultRegionId = tCell == 'W' ? 0 : tCell - '0';
                tSection.Owner = aKey;
                if (tCell == 'W')
                {
                    tSection.m_TileSectionType = 1 << (int)ETileSectionType.River;
                }
                else if (tSection.DefaultRegionId > 0)
                {
                    char tType = tRegionTypes[tSection.DefaultRegionId - 1];
                    tSection.m_TileSectionType = 1 << (int)GetSectionType(tType);
                    ETileSectionType tExtra = GetExtraSectionType(tType);
                    if (tExtra != ETileSectionType.None)
                    {
                        tSection.m_TileSectionType |= 1 << (int)tExtra;
                    }
                }
                tData.m_TileGrid[r].m_TileLine[c] = tSection;
            }
        }
        tData.m_MeepleSlot = new List<MeepleSlot>();
        return tData;
    }

    static ETileSectionType GetSectionType(char aType)
    {
        switch (aType)
        {
            case 'R':
            case 'I':
                return ETileSectionType.Road;
            case 'C':
            case 'P':
            case 'K':
            case 'w':
            case 'g':
            case 'c':
                return ETileSectionType.Castle;
            case 'A':
                return ETileSectionType.Abbey;
            case 'G':
                return ETileSectionType.Garden;
            case 'W':
                return ETileSectionType.River;
            default:
                return ETileSectionType.Field;
        }
    }

    /// <summary>
    /// What a region type letter adds to its kind: a pennant, an inn, a cathedral or trade goods.
    /// </summary>
    static ETileSectionType GetExtraSectionType(char aType)
    {
        switch (aType)
        {
            case 'P':
                return ETileSectionType.CastleWithPennantAndShield;
            case 'I':
                return ETileSectionType.Inn;
            case 'K':
                return ETileSectionType.Cathedral;
            case 'w':
                return ETileSectionType.CastleWine;
            case 'g':
                return ETileSectionType.CastleGrain;
            case 'c':
                return ETileSectionType.CastleCloth;
            default:
                return ETileSectionType.None;
        }
    }

    /// <summary>
    /// The scene object of a tile: a slot per region of its grid (on the cell the file gives) and the
    /// dragon's slot; the board makes the marks a touch selects them by (Board.GetSlotObj).
    /// </summary>
    Tile CreateTile(TileData aData, string aSlots)
    {
        GameObject tObj = new GameObject("Tile");
        Tile tTile = tObj.AddComponent<Tile>();
        tTile.SetTileData(aData);
        for (int i = 0; i + 1 < aSlots.Length; i += 2)
        {
            GameObject tSlotObj = new GameObject("MeepleSlot");
            tSlotObj.transform.SetParent(tObj.transform, false);
            MeepleSlot tSlot = tSlotObj.AddComponent<MeepleSlot>();
            MoveSlotPartsToTile(tSlot, tObj);
            tSlot.m_AssociatedRegion = new Vector2(aSlots[i] - '0', aSlots[i + 1] - '0');
            tSlot.TileRef = tTile;
            tSlot.transform.localPosition = new Vector3((tSlot.m_AssociatedRegion.x - TileData.GRIDMIDDLE) / TileData.GRIDLENGTH, 0f, (TileData.GRIDMIDDLE - tSlot.m_AssociatedRegion.y) / TileData.GRIDLENGTH);
            TileSection tSection = Tile.GetSection(aData, tSlot.m_AssociatedRegion);
            tSlot.MeepleType = new MaskFlag();
            tSlot.MeepleType.AddFlag((int)EMeepleType.Follower);
            tSlot.MeepleType.AddFlag((int)EMeepleType.BigFollower);
            tSlot.MeepleType.AddFlag((int)EMeepleType.Fairy);
            if (tSection.HasType(ETileSectionType.Castle))
            {
                tSlot.MeepleSlotType = EMeepleSlotType.Castle;
                tSlot.MeepleType.AddFlag((int)EMeepleType.Builder);
                tSlot.MeepleType.AddFlag((int)EMeepleType.Ginger);
            }
            else if (tSection.HasType(ETileSectionType.Road))
            {
                tSlot.MeepleSlotType = EMeepleSlotType.Road;
                tSlot.MeepleType.AddFlag((int)EMeepleType.Builder);
            }
            else if (tSection.HasType(ETileSectionType.Abbey))
            {
                tSlot.MeepleSlotType = EMeepleSlotType.Abbey;
                tSlot.MeepleType.AddFlag((int)EMeepleType.Abbot);
            }
            else if (tSection.HasType(ETileSectionType.Garden))
            {
                // Only the abbot tends a garden.
                tSlot.MeepleSlotType = EMeepleSlotType.Garden;
                tSlot.MeepleType.ClearAllFlags();
                tSlot.MeepleType.AddFlag((int)EMeepleType.Abbot);
            }
            else
            {
                tSlot.MeepleSlotType = EMeepleSlotType.Field;
                tSlot.MeepleType.AddFlag((int)EMeepleType.Pig);
            }
            aData.m_MeepleSlot.Add(tSlot);
        }
        // Every tile has a dragon slot in its middle, last in the list.
        MeepleSlot tDragonSlot = new GameObject("DragonSlot").AddComponent<MeepleSlot>();
        MoveSlotPartsToTile(tDragonSlot, tObj);
        tDragonSlot.transform.SetParent(tObj.transform, false);
        tDragonSlot.m_AssociatedRegion = new Vector2(TileData.GRIDMIDDLE, TileData.GRIDMIDDLE);
        tDragonSlot.TileRef = tTile;
        tDragonSlot.MeepleSlotType = EMeepleSlotType.Dragon;
        tDragonSlot.MeepleType = new MaskFlag();
        tDragonSlot.MeepleType.AddFlag((int)EMeepleType.Dragon);
        aData.m_MeepleSlot.Add(tDragonSlot);
        tObj.SetActive(false);
        return tTile;
    }

    /// <summary>
    /// A slot's parts (region viewer, feature transforms) belong to the tile; the children of a slot
    /// are the pieces standing on it (TileData.GetMeepleSlotsUsed).
    /// </summary>
    static void MoveSlotPartsToTile(MeepleSlot aSlot, GameObject aTile)
    {
        while (aSlot.transform.childCount > 0)
        {
            aSlot.transform.GetChild(0).SetParent(aTile.transform, false);
        }
    }

    public Tile GetTileInstance(int aTileKey)
    {
        Tile tTile;
        m_Tiles.TryGetValue(aTileKey, out tTile);
        return tTile;
    }

    /// <summary>
    /// The preview of a tile shown by the HUD (its own object, sharing the tile's data).
    /// </summary>
    public Tile GetUITileInstance(int aTileKey)
    {
        Tile tTile;
        if (!m_UITiles.TryGetValue(aTileKey, out tTile))
        {
            TileData tData = m_TileDatas.Find(t => t.m_Key == aTileKey);
            if (tData == null)
            {
                return null;
            }
            tTile = new GameObject("UITile").AddComponent<Tile>();
            tTile.SetTileData(tData);
            m_UITiles.Add(aTileKey, tTile);
        }
        tTile.gameObject.SetActive(true);
        return tTile;
    }

    public void ReturnUiTile(Tile aTile)
    {
        if (aTile != null)
        {
            aTile.gameObject.SetActive(false);
        }
    }

    public void ReturnAllUiTile()
    {
        foreach (Tile tTile in m_UITiles.Values)
        {
            ReturnUiTile(tTile);
        }
    }

    /// <summary>
    /// Tiles not yet drawn, counted by tile name.
    /// </summary>
    public Dictionary<string, int> GetRemaingTileLeftInGame()
    {
        Dictionary<string, int> tLeft = new Dictionary<string, int>();
        foreach (TileData tTile in MonoSingleton<GameManager>.Instance.Game.Board.GetAllRemainingTiles(false))
        {
            int tCount;
            tLeft.TryGetValue(tTile.m_Name, out tCount);
            tLeft[tTile.m_Name] = tCount + 1;
        }
        return tLeft;
    }

    /// <summary>
    /// How many tiles of that name the game holds.
    /// </summary>
    public int GetAmountOfTiles(string aTileName)
    {
        return m_TileDatas.FindAll(t => t.m_Name == aTileName).Count;
    }
}
