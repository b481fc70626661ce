// Stand-in for the Unity engine's Renderer: draws nothing; keeps its material and property block.
namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material m_Material;
        private MaterialPropertyBlock m_Block;

        public bool enabled { get; set; } = true;

        public Material material
        {
            get { return m_Material ?? (m_Material = new Material()); }
            set { m_Material = value; }
        }

        public int lightmapIndex { get; set; } = -1;

        public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1f, 1f, 0f, 0f);

        public void GetPropertyBlock(MaterialPropertyBlock properties)
        {
            if (m_Block != null)
            {
                properties.CopyFrom(m_Block);
            }
        }

        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
            m_Block = new MaterialPropertyBlock();
            // A null block throws here, as CopyFrom reads it; Unity clears the renderer's block
            // instead.
            m_Block.CopyFrom(properties);
        }
    }
}
