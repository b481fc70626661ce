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
    /// One entry per expansion of the store, named and shown as its store item.
    /// </summary>
    private void Awake()
    {
        m_ExpansionData = MonoSingleton<CarcaStoreDataManager>.Instance.m_StoreItems.ConvertAll(t => new ExpansionData() { GameVersion = t.GameVersion, ExpansionNameKey = ELocalizationSection.UI_HUD + "/" + t.TitleKey, Icon = t.Img });
    }

    /// <summary>
    /// Returns the first entry for the version, or null when none exists.
    /// </summary>
    public ExpansionData GetExpansionData(EGameVersion aExpansion)
    {
        return this.m_ExpansionData.Find(g => g.GameVersion == aExpansion);
    }

    public Sprite GetExpansionIcon(EGameVersion aExpansion)
    {
        ExpansionData data = this.GetExpansionData(aExpansion);

        return data != null ? data.Icon : null;
    }

    /// <summary>
    /// When no entry exists, a null key is passed on to the localization lookup.
    /// </summary>
    public string GetExpansionName(EGameVersion aExpansion)
    {
        ExpansionData data = this.GetExpansionData(aExpansion);
        string text = data != null ? data.ExpansionNameKey : null;

        return LocalizationInterface.GetLocalizedText(text);
    }

}
