/*
 * Deactivates the listed objects once at startup according to quality level. Level 0 or any mobile
 * platform uses the low list, level 1 uses the medium list, and other levels use none; the
 * component then removes itself.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class DeactivateByQualityLevel : MonoBehaviour {
    public List<GameObject> m_DeactivateOnLow;
    public List<GameObject> m_DeactivateOnMedium;

    private void Start() {
        DetectQuality();
    }

    private void DetectQuality() {
        int level = QualitySettings.GetQualityLevel();
        List<GameObject> list = null;

        // Mobile takes the low list whatever the quality level is.
        if (level == 0 || Application.isMobilePlatform) {
            list = m_DeactivateOnLow;
        }
        else if (level == 1) {
            list = m_DeactivateOnMedium;
        }

        DisableComponents(list);
        // Removes only this component after its single pass; the deactivated objects stay
        // inactive.
        Destroy(this);
    }

    private void DisableComponents(List<GameObject> aList) {
        if (aList == null) {
            return;
        }

        for (int i = 0; i < aList.Count; i++) {
            aList[i].SetActive(false);
        }
    }
}
