using System;

/// <summary>
/// Look of the dragon's trail on the board for one player colour.
/// </summary>
[Serializable]
public class TileDragonHistoryFXData
{
}
