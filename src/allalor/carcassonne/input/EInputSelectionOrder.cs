namespace allalor.carcassonne.input
{
    /// <summary>
    /// What a selectable object on the board is selected for.
    /// </summary>
    public enum EInputSelectionOrder
    {
        TilePlacement,
        TileRotation,
        PlaceMeeple,
        TakeBackMeeple
    }
}
