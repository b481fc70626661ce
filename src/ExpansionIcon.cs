/*
 * Shows an expansion's icon by taking its sprite from the game manager's expansion data map; the
 * second class just carries one expansion value.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExpansionIcon : MonoBehaviour
{
    public Image m_ExpansionImage;

    public void SetExpansion(EGameVersion aExpansion)
    {
        Sprite sprite = MonoSingleton<GameManager>.Instance.ExpansionDataMap.GetExpansionIcon(aExpansion);
        m_ExpansionImage.sprite = sprite;
    }
}

public class ExpansionInfoPopupInfos
{
    public EGameVersion Expansion;
}
