using System;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    /// <summary>
    /// The text popup of a scripted tutorial; a click on it is reported to the listeners.
    /// </summary>
    public class TutorialPopup : MonoBehaviour
    {
        public Action OnTooltipClicked;
    }
}
