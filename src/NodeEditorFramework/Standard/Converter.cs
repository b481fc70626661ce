/*
 * Maps the game's meeple slot types to the region types the AI nodes work with, through one
 * stateless static method.
 */
namespace NodeEditorFramework.Standard
{
    /// <summary>
    /// Conversions between the game's enums for the AI nodes.
    /// </summary>
    public static class Converter
    {
        public static ERegion ConvertMeepleSlotTypeToRegionType(EMeepleSlotType aMeepleSlotType)
        {
            switch (aMeepleSlotType)
            {
                case EMeepleSlotType.Castle:
                    return ERegion.Castle;
                case EMeepleSlotType.Road:
                    return ERegion.Road;
                case EMeepleSlotType.Field:
                    return ERegion.Field;
                case EMeepleSlotType.Abbey:
                    return ERegion.Abbey;
                case EMeepleSlotType.Garden:
                    return ERegion.Garden;
                // Any slot type other than the five listed gives ERegion.None rather than an
                // error, so callers get None for those.
                default:
                    return ERegion.None;
            }
        }
    }
}
