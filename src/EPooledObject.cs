/// <summary>
/// The kinds of objects PoolCreator keeps ready to reuse.
/// </summary>
public enum EPooledObject
{
    EChatEntry,
    EMeepleAbbot,
    EMeepleBigFollower,
    EMeepleBuilder,
    EMeepleDragon,
    EMeepleFairy,
    EMeepleFollower,
    EMeepleGinger,
    EMeeplePig,
    EMeepleSlot,
    ERegionScore,
    ETileGlow,
    ETileLeftHud,
}
