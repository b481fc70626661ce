// Stand-in for TextMeshPro's TextMeshProUGUI: a UI text component.
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
