/*
 * Runs a dragon phase, which is a run of turns that starts when the last placed tile is a dragon
 * tile and ends at MAX_DRAGON_PHASE_TURNS turns or when the board has no dragon moves left.
 * Callers check CanStartDragonPhase, then call StartDragonPhase, call IncrementPhaseTurnCount each
 * turn, and call EndDragonPhase once CanEndDragonPhase holds. Each active-state change goes
 * through SetDragonPhaseActive, so DragonPhaseActiveEvent listeners see every toggle. The HUD
 * steps are chained through callbacks, and aOnComplete runs at the end of the chain, or at once
 * when animations are skipped.
 */
using System;
using LorvaTor.Localization;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class DragonPhaseSystem
{
    #region Public Properties

    public Action<bool> DragonPhaseActiveEvent;

    public int MAX_DRAGON_PHASE_TURNS = 6;
    public DragonPhaseSystem()
    {
        IsOriginalPlayersTurnComplete = true;
        // -1 means no phase turns yet, so the first increment brings the count to 0.
        // EndDragonPhase restores this value.
        PhaseTurnCount = -1;
    }

    public bool IsPhaseActive { get; private set; }

    public int PhaseTurnCount { get; private set; }

    public int PhaseStartingPlayerLocalId { get; private set; }

    public bool IsOriginalPlayersTurnComplete { get; private set; }

    #endregion

    #region Public Methods
    public void IncrementPhaseTurnCount(bool aShowAnimations = true, Action aOnComplete = null)
    {
        PhaseTurnCount++;

        // The dragon-turn animation is skipped on the increment that makes the phase endable. For
        // example, with the limit at 6, the increment from 5 to 6 calls aOnComplete directly.
        if (aShowAnimations && !CanEndDragonPhase())
        {
            MonoSingleton<GameManager>.Instance.Game.HUD.OnDragonTurn((CarcPlayer) MonoSingleton<GameManager>.Instance.GameInfo.CurrentPlayer, aOnComplete);
        }
        else
        {
            aOnComplete.SafeInvoke();
        }
    }

    public bool CanStartDragonPhase(Board aBoard)
    {
        return !IsPhaseActive && aBoard.LastTilePlaced.SpecialTileType == ETileSpecialType.Dragon;
    }

    public bool CanEndDragonPhase()
    {
        // This is always false while the phase is inactive. Otherwise it is true once the turn
        // limit is reached or GetAvailableDragonMoves returns an empty list.
        return IsPhaseActive && (
                (PhaseTurnCount >= MAX_DRAGON_PHASE_TURNS) || //we have done too many turns in one hit
                (!(MonoSingleton<GameManager>.Instance.Game.Board.GetAvailableDragonMoves(null, null).Count > 0)) //there are no more available moves for the dragon to make
            );
    }

    public void StartDragonPhase(bool aShowAnimations = true, Action aOnComplete = null)
    {
        SetDragonPhaseActive(true);
        // Recording the starting player lets IsCurrentPlayerOriginalPlayer spot when play returns
        // to them.
        PhaseStartingPlayerLocalId = MonoSingleton<GameManager>.Instance.GameInfo.CurrentPlayer.LocalPlayerID;
        IsOriginalPlayersTurnComplete = false;

        if (aShowAnimations)
        {
            // The progress panel opens only after the start notification has been shown, and the
            // panel then passes on aOnComplete.
            Action notificationShown = () => { MonoSingleton<GameManager>.Instance.Game.HUD.DragonProgressPanel.ShowDragonMovementProgress(true,aOnComplete); };
            Color notificationColor = Color.white;
            string notificationTitle = LocalizationInterface.GetLocalizedText("UI_HUD/CARC_DRAGON_DRAGON_MOVE_TITLE");
            string notificationMessage = LocalizationInterface.GetLocalizedText("UI_HUD/CARC_DRAGON_DRAGON_MOVE_START");
            MonoSingleton<GameManager>.Instance.Game.HUD.NotificationPanel.ShowNotification(
                notificationTitle + "\n" + notificationMessage,
                notificationColor,
                notificationShown);
        }
        else
        {
            aOnComplete.SafeInvoke();
        }
    }

    public void EndDragonPhase(bool aShowNotification = true, Action aOnComplete = null)
    {
        // This must be read before the count is reset to -1 below. Below the limit, the end came
        // from no available moves, so the HUD first shows that the dragon cannot move.
        bool originalDragonPhaseEndedAfterOwnTurn = PhaseTurnCount >= MAX_DRAGON_PHASE_TURNS;

        SetDragonPhaseActive(false);
        PhaseTurnCount = -1;
        
        if (aShowNotification)
        {
            Color systemColor = Color.white;
            // The chain order is: cannot-move display (only below the limit), then hide progress,
            // then reset the panel, then the end notification, then aOnComplete.
            Action resetMovementProgress = () =>
            {
                MonoSingleton<GameManager>.Instance.Game.HUD.DragonProgressPanel.Reset();
                string notificationTitle = LocalizationInterface.GetLocalizedText("UI_HUD/CARC_DRAGON_DRAGON_MOVE_TITLE");
                string notificationMessage = LocalizationInterface.GetLocalizedText("UI_HUD/CARC_DRAGON_DRAGON_MOVE_END");
                MonoSingleton<GameManager>.Instance.Game.HUD.NotificationPanel.ShowNotification(
                    notificationTitle + "\n" + notificationMessage,
                    systemColor,
                    aOnComplete);
            };
            
            Action notificationShown = () =>
            {
                MonoSingleton<GameManager>.Instance.Game.HUD.DragonProgressPanel.ShowDragonMovementProgress(false,resetMovementProgress);
            };
            if (originalDragonPhaseEndedAfterOwnTurn)
            {
                notificationShown.Invoke();
            }
            else
            {
                MonoSingleton<GameManager>.Instance.Game.HUD.DragonProgressPanel.TriggerDragonCannotMove(notificationShown);
            }
        }
        else
        {
            aOnComplete.SafeInvoke();
        }
    }

    private void SetDragonPhaseActive(bool aActive)
    {
        IsPhaseActive = aActive;
        // Listeners are notified on every call, even when the value does not change.
        DragonPhaseActiveEvent.SafeInvoke(aActive);
    }
    public void CompletedOriginalPlayersTurn()
    {
        IsOriginalPlayersTurnComplete = true;
    }
    
    public bool IsCurrentPlayerOriginalPlayer()
    {
        // This returns false when there is no current player.
        return MonoSingleton<GameManager>.Instance.GameInfo.CurrentPlayer != null && MonoSingleton<GameManager>.Instance.GameInfo.CurrentPlayer.LocalPlayerID == PhaseStartingPlayerLocalId;
    }
    #endregion
}
