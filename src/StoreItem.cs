using UnityEngine;

/// <summary>
/// One item of the store: the expansion it holds, its texts and art, and whether it is offered.
/// </summary>
[System.Serializable]
public class StoreItem
{
    public EStoreItem Item;
    public EGameVersion GameVersion;
    public string TitleKey;
    public string DescKey;
    public Sprite Img;
    public bool CanBePurchased;
    public bool VisibleOnStore;
}
