// Stand-in for the Unity engine's Material: a blank placeholder that keeps its render queue.
namespace UnityEngine
{
    public class Material : Object
    {
        internal Material()
        {
        }

        public int renderQueue { get; set; }

        public void SetColor(string name, Color value)
        {
        }

        public void SetFloat(string name, float value)
        {
        }
    }
}
