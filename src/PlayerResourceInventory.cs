/*
 * Shows a player's count of each trade resource, with one element per resource type holding an
 * object and a quantity text. Counts can be set in bulk from a dictionary or one type at a time,
 * and a single element can be made to play its shine animation.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ResourceInventoryElement
{
    public ETradersResources m_Type;
    public GameObject m_ResourceObj;
    public TextMeshProUGUI m_QuantityText;
    public RectTransform m_ResourcesScoreFXContent;
}

public class PlayerResourceInventory : MonoBehaviour {

    public List<ResourceInventoryElement> m_ResourceElements;

    public void SetInventory(Dictionary<ETradersResources, int> aNumberOfEachResource)
    {
        for (int index = 0; index < m_ResourceElements.Count; index++)
        {
            // Elements whose type is missing from the dictionary keep their current text.
            if (aNumberOfEachResource.ContainsKey(m_ResourceElements[index].m_Type))
            {
                m_ResourceElements[index].m_QuantityText.text = aNumberOfEachResource[m_ResourceElements[index].m_Type].ToString();
            }
        }
    }

    public void SetInventory(ETradersResources aResourceType, int aNumberOfResources)
    {
        // Uses the first element of the type; a type with no element is ignored.
        ResourceInventoryElement currentElement = this.m_ResourceElements.Find(e => e.m_Type == aResourceType);
        if (currentElement != null)
        {
            currentElement.m_QuantityText.text = aNumberOfResources.ToString();
        }
    }

    public void ShineInventory(ETradersResources aResourceType)
    {
        ResourceInventoryElement currentElement = this.m_ResourceElements.Find(e => e.m_Type == aResourceType);
        if (currentElement != null)
        {
            var currentAnimator = currentElement.m_ResourceObj.GetComponent<Animator>();
            // Only elements whose object has an Animator can shine.
            if (currentAnimator != null)
            {
                currentAnimator.SetTrigger("ShineTrigger");
            }
        }
    }

    public ResourceInventoryElement GetInventoryElement(ETradersResources aResourceType)
    {
        // Returns null when no element has this type.
        return this.m_ResourceElements.Find(e => e.m_Type == aResourceType);
    }
}
