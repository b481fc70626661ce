/// <summary>
/// A region that joins others of its kind: the joined region gets the root as its parent, and the
/// root stands for the whole feature.
/// </summary>
public abstract class MergeableRegion : Region
{
    public MergeableRegion ParentRegion;

    public override Region GetRootRegion()
    {
        MergeableRegion tRoot = this;
        while (tRoot.ParentRegion != null)
        {
            tRoot = tRoot.ParentRegion;
        }
        return tRoot;
    }
}
