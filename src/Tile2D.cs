/*
 * Shows or hides groups of scene objects for one board tile: each Toggle call sets the active
 * state of every object in one list and skips a null list. ToggleCity is the one coupled switch,
 * showing walls and houses while hiding the construction objects, and the reverse.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tile2D : MonoBehaviour {
    public List<GameObject> m_Wall;
    public List<GameObject> m_House;
    public List<GameObject> m_FXs;
    public List<GameObject> m_Construction;
    public List<GameObject> m_Road;
    public List<GameObject> m_Plains;

    void Start() {
    }

    public void ToggleCity(bool aActive) {
        Toggle(m_Construction, !aActive);
        Toggle(m_Wall,  aActive);
        Toggle(m_House, aActive);
    }

    public void ToggleRoad(bool aActive) {
        Toggle(m_Road, aActive);
    }

    public void TogglePlains(bool aActive) {
        Toggle(m_Plains, aActive);
    }


    void Toggle(List<GameObject> aList, bool aActive) {
        if(aList == null) {
            return;
        }
        for(int i = 0; i < aList.Count; ++i) {
            aList[i].SetActive(aActive);
        }
    }
}
