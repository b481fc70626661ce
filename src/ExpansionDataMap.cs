/*
 * Looks up per-expansion display data, a localization key and an icon, by game version. Awake
 * replaces the list with entries parsed from a JSON text resource. The getters search that list
 * linearly and use the first entry whose version matches.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LorvaTor.Localization;

[Serializable]
public class ExpansionData
{
    public EGameVersion GameVersion;
    public string ExpansionNameKey;
    public Sprite Icon;
}

public class ExpansionDataMap : ScriptableObject
{
    [SerializeField]
    private List<ExpansionData> m_ExpansionData;

    /// <summary>
    /// The asset's entries come from its data file (the icons are left blank).
    /// </summary>
    private void Awake()
    {
        m_ExpansionData = Snowstorm.Serialization.Json.Json.FromJson<List<ExpansionData>>(Resources.Load<TextAsset>("ExpansionDataMap").text);
    }

    public ExpansionData GetExpansionData(EGameVersion aExpansion)
    {
        // Returns null when no entry has this version; both getters below handle that case.
        return this.m_ExpansionData.Find(g => g.GameVersion == aExpansion);
    }

    public Sprite GetExpansionIcon(EGameVersion aExpansion)
    {
        ExpansionData data = this.GetExpansionData(aExpansion);

        return data != null ? data.Icon : null;
    }

    public string GetExpansionName(EGameVersion aExpansion)
    {
        ExpansionData data = this.GetExpansionData(aExpansion);
        // With no entry, the localization lookup receives a null key.
        string text = data != null ? data.ExpansionNameKey : null;

        return LocalizationInterface.GetLocalizedText(text);
    }

}
