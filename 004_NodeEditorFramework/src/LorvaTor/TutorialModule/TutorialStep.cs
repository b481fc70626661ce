using System;

namespace LorvaTor.TutorialModule
{
    /// <summary>
    /// One step of a scripted tutorial: what the player is made to do (tile, rotation, meeple) and
    /// how the HUD is limited meanwhile.
    /// </summary>
    [Serializable]
    public class TutorialStep
    {
        public bool IsFreePlay;
        public bool PlaceATile;
        public BoardPosition TilePosition;
        // -1 leaves the rotation free.
        public int TileRotation = -1;
        public bool SkipMeeplePlacement;
        public bool ForceMeeplePlacement;
        public string MeepleSlotTileName;
        public EMeepleType MeepleType;
        public bool CurrentTileVisualisationMode;

        public event Action AiTurnComplete;

        public void EnableConfirmButton(bool aEnable)
        {
            throw new System.NotImplementedException();
        }

        public void DisableMeepleSelectionTray(bool aDisable)
        {
            throw new System.NotImplementedException();
        }

        public void HideAllAvailableTileConnection()
        {
            throw new System.NotImplementedException();
        }
    }
}
