// Replacement for the Node Editor Framework's FPSCounter: frames per second, measured over half
// a second of Time.deltaTime.
using UnityEngine;

namespace NodeEditorFramework.Standard
{
    public static class FPSCounter
    {
        public static float currentFPS;

        private static int s_Frames;
        private static float s_Elapsed;

        public static void Create()
        {
            currentFPS = 0f;
            s_Frames = 0;
            s_Elapsed = 0f;
        }

        public static void Update()
        {
            s_Frames++;
            s_Elapsed += Time.deltaTime;
            if (s_Elapsed >= 0.5f)
            {
                currentFPS = s_Frames / s_Elapsed;
                s_Frames = 0;
                s_Elapsed = 0f;
            }
        }
    }
}
