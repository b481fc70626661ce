using UnityEngine;

/// <summary>
/// Visual for a piece slot; tints its meshes and picks a material per piece type.
/// </summary>
public class MeepleSlotObj : MonoBehaviour
{
    #region Variables
    /// <summary>the mesh.</summary>
    public MeshRenderer[] m_Mesh;
    /// <summary>Materials usable by the mesh.</summary>
    [SerializeField]
    private Material[] m_Materials;
    /// <summary>Static instance of the materials required for this mesh.</summary>
    private static Material[] s_Materials = null;
    /// <summary>Mask containing the meeple types that are usable.</summary>
    public MaskFlag mMeepleMask;
    public bool mIsAMeepleTakeBack;
    #endregion

    #region Methods
    /// <summary>
    /// Gets the Materials usable by the mesh.
    /// </summary>
    public Material[] Materials
    {
        get
        {
            // Built once from the first instance and then shared by every instance through the
            // static array.
            if (s_Materials == null)
            {
                s_Materials = new Material[m_Materials.Length];
                for (int i = 0; i < m_Materials.Length; i++)
                {
                    if (m_Materials[i] != null)
                    {
                        s_Materials[i] = new Material(m_Materials[i]);
                    }
                }
            }
            return s_Materials;
        }
    }

    /// <summary>
    /// On awake, replaces each static material with a copy of itself.
    /// </summary>
    private void Awake()
    {
        // Each instance replaces the shared array's entries with fresh copies, so the copies are
        // shared by all instances too.
        for (int j = 0; j < Materials.Length; j++)
        {
            if (Materials[j] != null)
            {
                Materials[j] = new Material(Materials[j]);
            }
        }
    }

    /// <summary>
    /// Set the tint color of the materials and meshes.
    /// </summary>
    /// <param name="aColor">the color aimed.</param>
    public void SetColor(Color aColor)
    {
        for (int i = 0; i < Materials.Length; ++ i )
        {
            if (Materials[i] != null)
            {
                Materials[i].SetColor("_TintColor", aColor);
            }
        }

        for (int i = 0; i < m_Mesh.Length; ++i)
        {
            m_Mesh[i].material.SetColor("_TintColor", aColor);
        }
    }

    /// <summary>
    /// Set the material to use (based on the element array we have).
    /// </summary>
    /// <param name="aIndex">the index of the material to set.</param>
    private void SetMaterial(int aIndex)
    {
        // Only the first mesh gets the material, indexed by the piece type's integer value, so
        // m_Materials must be ordered by EMeepleType.
        m_Mesh[0].material = Materials[aIndex];
        m_Mesh[0].material.renderQueue = -2;
    }

    /// <summary>
    /// Set the information of the material according to the Meeple type instanciated.
    /// </summary>
    /// <param name="aMeepleType">the type by which we gotta color our material.</param>
    public void SetMeepleType(EMeepleType aMeepleType)
    {
        SetMaterial((int)aMeepleType);
    }

    public void HideMesh()
    {
        for(int i = 0; i < m_Mesh.Length; ++i )
        {
            m_Mesh[i].enabled = false;
        }
    }

    public void ShowMesh()
    {
        for(int i = 0; i < m_Mesh.Length; ++i )
        {
            m_Mesh[i].enabled = true;
        }

        // Makes the billboard child reorient next frame, since it may have been pointing elsewhere
        // while hidden.
        OrientTowardsCam comp = GetComponentInChildren<OrientTowardsCam>();
        if(comp != null)
        {
            comp.ForceUpdateNextFrame();
        }
    }

    public MaskFlag MeepleMask
    {
        get { return mMeepleMask; }
        set { mMeepleMask = value; }
    }

    #endregion // Methods
}
