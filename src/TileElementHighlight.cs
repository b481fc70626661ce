/*
 * Only holds a list of GameObjects assigned in the inspector and has no behavior of its own.
 */
using System.Collections.Generic;
using UnityEngine;

public class TileElementHighlight : MonoBehaviour
{
    public List<GameObject> ElementHighlightList;
}
