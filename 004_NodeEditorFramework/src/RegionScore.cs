using UnityEngine;

/// <summary>
/// Floating score text shown over a region that scores.
/// </summary>
public class RegionScore : MonoBehaviour
{
    public void SetTextAmount(string aText)
    {
        throw new System.NotImplementedException();
    }

    public void SetResourcesType(ETradersResources aResourceType)
    {
        throw new System.NotImplementedException();
    }

    public void SetTextColor(Color aColor)
    {
        throw new System.NotImplementedException();
    }
}
