// Stand-in for TextMeshPro's TMP_Text: the base of text components, keeping the text.
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        public virtual string text { get; set; } = string.Empty;
    }
}
