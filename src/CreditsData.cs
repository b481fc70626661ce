/*
 * A serializable credits entry pairing an entry type with a text string.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CreditsData
{
    public ECreditType m_TextEntryType;

    public string m_TextLoc;
}
