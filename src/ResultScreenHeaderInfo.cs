using UnityEngine;

/// <summary>
/// One step of the result screen: the region type it scores (or the traders' resources), its
/// title key and its icons.
/// </summary>
[System.Serializable]
public class ResultScreenHeaderInfo
{
    public ERegion RegionType;
    public bool IsResources;
    public string HeaderTextKey;
    public Sprite ClassicIcon;
    public Sprite WinterIcon;
}
