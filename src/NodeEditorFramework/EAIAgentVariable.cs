/*
 * Lists nine AI agent variables as an enum, valued 0 to 8 in declaration order, so reordering
 * changes their numbers.
 */
namespace NodeEditorFramework
{
    public enum EAIAgentVariable
    {
        Farness,
        EndOneSide,
        CloseShared,
        CityInOwnField,
        FeatureDistance,
        CloseOwnFeature,
        AddToOwnFeature,
        JoinAndSplitFeature,
        OpenTileToGrabControl
    }
}
