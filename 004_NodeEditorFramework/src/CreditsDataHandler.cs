using UnityEngine;
using System.Collections.Generic;

public class CreditsDataHandler : MonoBehaviour
{
    /// <summary>
    /// Hidden from the Inspector but still serialized as a public field.
    /// </summary>
    [HideInInspector]
    public List<CreditsData> m_CreditsData;
}
