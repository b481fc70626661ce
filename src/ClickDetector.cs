using allalor.carcassonne.input;
using UnityEngine;

/// <summary>
/// Makes an object selectable by a touch; the input manager reports it to the listeners of its
/// selection order.
/// </summary>
public class ClickDetector : MonoBehaviour
{
    public EInputSelectionOrder SelectionOrder;
    public GameObject TargetObject;
}
