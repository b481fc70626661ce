// Stand-in for the Unity engine's Material: a blank placeholder that keeps its render queue (a copy takes it over).
namespace UnityEngine
{
    public class Material : Object
    {
        internal Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            renderQueue = source.renderQueue;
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
