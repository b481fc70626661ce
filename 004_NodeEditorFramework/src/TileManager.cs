using System.Collections.Generic;

/// <summary>
/// Makes the tiles of a game from the tile definitions of its versions: one scene tile per tile key,
/// the HUD preview tiles, and the counts of the tiles left by kind.
/// </summary>
public class TileManager : MonoSingleton<TileManager>
{
    public Tile GetTileInstance(int aTileKey)
    {
        throw new System.NotImplementedException();
    }

    public Tile GetUITileInstance(int aTileKey)
    {
        throw new System.NotImplementedException();
    }

    public void ReturnUiTile(Tile aTile)
    {
        throw new System.NotImplementedException();
    }

    public void ReturnAllUiTile()
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// Tiles not yet drawn, counted by tile name.
    /// </summary>
    public Dictionary<string, int> GetRemaingTileLeftInGame()
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// How many tiles of that name the game holds.
    /// </summary>
    public int GetAmountOfTiles(string aTileName)
    {
        throw new System.NotImplementedException();
    }
}
