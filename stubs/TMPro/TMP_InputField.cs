// Stand-in for TextMeshPro's TMP_InputField: a text entry control (the host types nothing into it).
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable
    {
        public string text { get; set; } = string.Empty;

        public void ActivateInputField()
        {
        }
    }
}
