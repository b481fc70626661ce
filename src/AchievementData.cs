using UnityEngine;

/// <summary>
/// An achievement as set up for the achievement manager: its goal, texts, icon, the expansion it
/// belongs to, and its state (done, and the online award once unlocked).
/// </summary>
[System.Serializable]
public class AchievementData
{
    public AchievementList m_Type;
    public int m_Goal;
    public string m_Name;
    public string m_NameId;
    public Sprite m_Icon;
    public bool m_ShowNotification = true;
    public EStoreItem m_ExpansionOwner;

    public bool IsDone { get; set; }
    public RentaBex.Common.Plugin.Network.AwardStructure Award { get; set; }
}
