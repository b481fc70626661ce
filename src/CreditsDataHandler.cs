using UnityEngine;
using System.Collections.Generic;

public class CreditsDataHandler : MonoBehaviour
{
    /// <summary>
    /// Hidden from the Inspector but still serialized as a public field.
    /// </summary>
    [HideInInspector]
    public List<CreditsData> m_CreditsData;

    /// <summary>
    /// The credits come from their data file.
    /// </summary>
    private void Awake()
    {
        m_CreditsData = Snowstorm.Serialization.Json.Json.FromJson<List<CreditsData>>(Resources.Load<TextAsset>("Credits").text);
    }
}
