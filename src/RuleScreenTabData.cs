/// <summary>
/// A serializable record pairing a game version, a rules type and a string key.
/// </summary>
[System.Serializable]
public class RuleScreenTabData
{
    public EGameVersion m_GameExpansion;

    public ERulesType m_Expansion;

    public string m_Key;
}
