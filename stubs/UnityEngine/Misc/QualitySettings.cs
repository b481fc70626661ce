// Stand-in for the Unity engine's QualitySettings: keeps the chosen quality level (2 at first).
namespace UnityEngine
{
    public sealed class QualitySettings : Object
    {
        private static int s_Level = 2;

        public static int GetQualityLevel()
        {
            return s_Level;
        }

        public static void SetQualityLevel(int index)
        {
            s_Level = index;
        }
    }
}
