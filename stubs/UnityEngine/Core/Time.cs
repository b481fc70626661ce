// Stand-in for the Unity engine's Time: the host's frame clock. Each frame advances time by a fixed
// step (Host.FrameTime) times timeScale.
namespace UnityEngine
{
    public static class Time
    {
        private static float s_TimeScale = 1f;

        public static float time { get; internal set; }

        public static int frameCount { get; internal set; }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value; }
        }

        public static float deltaTime
        {
            get { return Host.FrameTime * s_TimeScale; }
        }

        public static float unscaledDeltaTime
        {
            get { return Host.FrameTime; }
        }
    }
}
