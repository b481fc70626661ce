/*
 * Holds one tutorial step's data and drives the board and HUD while that step runs. Begin shows
 * the step's popup text through LHTutorialManager.Instance, narrows the board's selection squares,
 * then begins every dependency. IsComplete is true once each dependency verifies, and End releases
 * them and turns the meeple tray back on. LHTutorialManager passes the AI's confirmed end of turn
 * to CompleteAiTurn, which raises AiTurnComplete. These methods reach LHTutorialManager.Instance
 * or GameManager's running game, so they need the tutorial scene's game in place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    /// <summary>
    /// One step of a scripted tutorial: its text, what the player is made to do (tile, rotation,
    /// meeple), how the HUD is limited meanwhile, and the dependencies it waits for.
    /// </summary>
    [Serializable]
    public class TutorialStep
    {
        public string TextKey;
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
        public List<TutorialDependency> Dependencies = new List<TutorialDependency>();

        public event Action AiTurnComplete;

        /// <summary>
        /// Shows the step's text, leaves the selection squares it allows, and sets up its
        /// dependencies.
        /// </summary>
        public void Begin()
        {
            LHTutorialManager.Instance.m_Popup.Show(TextKey);
            // In a scripted step every selection square is hidden first, so only the square that
            // PlaceATile reopens below can be picked; free play shows them all.
            if (!IsFreePlay)
            {
                HideAllAvailableTileConnection();
            }
            else
            {
                ShowTileConnections(null);
            }
            // In free play this adds nothing, because every square is already active.
            if (PlaceATile)
            {
                ShowTileConnections(TilePosition);
            }
            foreach (TutorialDependency tDependency in Dependencies)
            {
                tDependency.Begin();
            }
        }

        public bool IsComplete()
        {
            // TrueForAll is true for an empty list, so a step with no dependencies is complete on
            // its first check.
            return Dependencies.TrueForAll(d => d.Verify());
        }

        public void End()
        {
            foreach (TutorialDependency tDependency in Dependencies)
            {
                tDependency.Cease();
            }
            // Turns the meeple buttons back on, undoing any DisableMeepleSelectionTray(true) made
            // during the step.
            DisableMeepleSelectionTray(false);
        }

        public void CompleteAiTurn()
        {
            // Reached through LHTutorialManager when an AI player confirms its end of turn.
            AiTurnComplete.SafeInvoke();
        }

        public void EnableConfirmButton(bool aEnable)
        {
            if (aEnable)
            {
                GameManager.Instance.Game.HUD.ActivateCheckmarkButton();
            }
            else
            {
                GameManager.Instance.Game.HUD.DeactivateCheckmarkButton();
            }
        }

        public void DisableMeepleSelectionTray(bool aDisable)
        {
            foreach (MeepleDispensorImage tImage in GameManager.Instance.Game.HUD.MeepleDispensorImages)
            {
                if (aDisable)
                {
                    tImage.MeepleButtonAnimator.Disable();
                }
                else
                {
                    tImage.MeepleButtonAnimator.Enable();
                }
            }
        }

        public void HideAllAvailableTileConnection()
        {
            foreach (TileConnection tConnection in GameManager.Instance.Game.Board.GetNextTileAvailableConnections())
            {
                GameObject tSquare = GameManager.Instance.Game.Board.GetSelectionObj(tConnection.m_Pos);
                // Connections with no selection square are skipped.
                if (tSquare != null)
                {
                    tSquare.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Shows the selection square at aPosition, or every square for null.
        /// </summary>
        void ShowTileConnections(BoardPosition aPosition)
        {
            foreach (TileConnection tConnection in GameManager.Instance.Game.Board.GetNextTileAvailableConnections())
            {
                GameObject tSquare = GameManager.Instance.Game.Board.GetSelectionObj(tConnection.m_Pos);
                // A null aPosition matches every connection; otherwise positions are compared with
                // Equals, not by reference.
                if (tSquare != null && (aPosition == null || tConnection.m_Pos.Equals(aPosition)))
                {
                    tSquare.SetActive(true);
                }
            }
        }
    }
}
