/*
 * Shows a player's remaining meeples per type, with one inventory entry per type holding an
 * object, a count text and an image. On Start it reveals the Follower entry and the entries for
 * the expansions active in the game. SetInventory and UpdateInventory write counts into matching
 * entries, and SetColor tints the flag and every entry's image with the player color.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MeepleInventoryStructure
{
    [HideInInspector]
    public string m_Name;
    public EMeepleType m_Type;
    public GameObject m_MeepleObj;
    public TextMeshProUGUI m_Text;
    public Image m_Image;
}

public class PlayerMeepleInventory : MonoBehaviour
{

    public List<MeepleInventoryStructure> m_List;
    public Image FlagImage;

    void Start()
    {
        SetMeepleInventory();
    }

    void SetMeepleInventory()
    {
        // Without game info, nothing is revealed.
        if(GameManager.Instance.GameInfo == null)
        {
            return;
        }
        // Every entry revealed here must exist in m_List, since FindInventory's result is used
        // without a null check.
        this.FindInventory(EMeepleType.Follower).m_MeepleObj.SetActive(true);
        MaskFlag currentGameVersions= GameManager.Instance.GameInfo.GameVersions;
        if (currentGameVersions.HasFlag(EGameVersion.Abbot))
        {
            FindInventory(EMeepleType.Abbot).m_MeepleObj.SetActive(true);
        }
        if (currentGameVersions.HasFlag(EGameVersion.Inns_And_Cathedrals))
        {
            FindInventory(EMeepleType.BigFollower).m_MeepleObj.SetActive(true);
        }
        if (currentGameVersions.HasFlag(EGameVersion.Traders_And_Builders))
        {
            FindInventory(EMeepleType.Builder).m_MeepleObj.SetActive(true);
            // Pigs need Traders and Builders and also the Fields option.
            if(GameManager.Instance.GameInfo.IsOptionEnabled(EGameOption.Fields))
            {
                FindInventory(EMeepleType.Pig).m_MeepleObj.SetActive(true);
            }
        }
    }

    public void SetColor(Color aColor)
    {
        this.FlagImage.color = aColor;
        for (int i = 0; i < m_List.Count; i++)
        {
            this.m_List[i].m_Image.color = aColor;
        }

    }

    public void SetInventory(Dictionary<EMeepleType, MeepleQuantity> m_MeepleLeft)
    {
        foreach (KeyValuePair<EMeepleType, MeepleQuantity> currentMeeple in m_MeepleLeft)
        {
            // Types with no matching entry are skipped by UpdateInventory.
            this.UpdateInventory(currentMeeple.Key, (int)currentMeeple.Value);
        }
    }

    public void UpdateInventory(EMeepleType aMeepleType, int aNumbMeeples)
    {
        var inventory = this.FindInventory(aMeepleType);

        if (inventory != null)
        {
            inventory.m_Text.text = aNumbMeeples.ToString();
        }
    }

    private MeepleInventoryStructure FindInventory(EMeepleType aMeepleType)
    {
        // Linear search that returns the first entry of the type, or null.
        for (int i = 0; i < this.m_List.Count; i++)
        {
            if (this.m_List[i].m_Type == aMeepleType)
            {
                return this.m_List[i];
            }
        }
        return null;
    }

}
