/*
 * Runs a local human player's turn through the game-flow states. Each Enter/Exit override attaches
 * or detaches click listeners on the shared InputManager, shows or hides board helpers, and moves
 * the camera. For tile placement, selection squares appear at the connections the board reports as
 * available. A click picks a connection and a starting rotation, and clicks on the rotation marker
 * then cycle through that connection's allowed rotations. The meeple, dragon and ginger states use
 * click handlers that call the base PlaceMeeple or TakeBackMeeple. Confirming the turn runs a
 * coroutine that plays the meeple animations in order, then confirms the tile and reports the step
 * done.
 */
using Allalor.Carcassonne;
using allalor.carcassonne.input;
using Allalor.Igloo;
using LorvaTor.TutorialModule;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HumanAgent : CarcAgent
{
    /// <summary>
    /// Set when an Abbot is placed through OnMeepleClick, reset when any other type is placed, and
    /// cleared again when the confirm state exits.
    /// </summary>
    bool m_AbbotPlaced = false;
    /// <summary>
    /// Earliest Time.time at which OnSelectionClick or OnMoveDragonSelectionClick accepts a tap;
    /// every tap that gets past the time check moves it 0.2 seconds ahead.
    /// </summary>
    float m_NextAvailableClickTime = Time.time;
    /// <summary>
    /// Earliest time a rotation tap is accepted; OnSelectionClick sets it 0.3 seconds (STEPWAITTIME
    /// * 0.1) after placing a tile, so rotation taps within that window are ignored.
    /// </summary>
    float m_NextAvailableRotationTime = Time.time;

    /// <summary>
    /// Index into m_TileConnectionPlayed.m_Rotation, not an edge value; OnRotateClick wraps it
    /// modulo the number of allowed rotations.
    /// </summary>
    int m_CurRotation = 0;
    /// <summary>
    /// Filled only by ShowSelectionObj(true); GetTileConnection searches just this list, so squares
    /// must have been shown before a selection tap is resolved.
    /// </summary>
    List<TileConnection> m_TileConnection = null;
    /// <summary>
    /// Position whose selection square is hidden because the current tile sits there;
    /// RemoveSelectionObj puts the square back when the player picks a different position.
    /// </summary>
    BoardPosition m_CurTilePos = null;

    /// <summary>
    /// Gate for meeple and take-back taps; true only after EnterPlaceMeeple enables placement, and
    /// reset by a new tile selection or when placement is skipped.
    /// </summary>
    protected bool m_CanPlaceMeeple = false;

    /// <summary>
    /// Lets ShowSelectionObj skip repeated calls, so squares are not added twice or returned to the
    /// pool twice.
    /// </summary>
    protected bool m_SelectionObjShown = false;

    /// <summary>
    /// Base wait in seconds; only a tenth of it is used, for the rotation delay.
    /// </summary>
    const float STEPWAITTIME = 3;

    public HumanAgent() : base(EPlayerType.Human) { }

    /// <summary>
    /// Tile the camera moves to when the next tile placement starts; refreshed on entering
    /// rotation, on RemoveEndTileListener and on turn confirmation.
    /// </summary>
    [HideInInspector]
    public Tile m_LastTilePlaceOnBoard = null;

    #region tile
    public override void EnterPlaceTile()
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log("DEBUG HumanAgent::EnterPlaceTile");

        // Detaching before attaching keeps a single OnSelectionClick registration when this state
        // is entered again before anything else removed it.
        MonoSingleton<InputManager>.Instance.DetachListener(EInputSelectionOrder.TilePlacement, ESelectionTriggerType.OnUp, OnSelectionClick);
        MonoSingleton<InputManager>.Instance.AttachListener(EInputSelectionOrder.TilePlacement, ESelectionTriggerType.OnUp, OnSelectionClick);

        // With no hidden position, ShowSelectionObj hides no square, because RemoveSelectionObj
        // returns early on null.
        m_CurTilePos = null;

        MonoSingleton<SoundManager>.Instance.PlaySound(ESFXs.PlayerTurn);

        base.EnterPlaceTile();

        // Puts a selection square on every position the board offers for the next tile; does
        // nothing if the squares are already shown.
        ShowSelectionObj(true);

        if (LHTutorialManager.Instance != null)
        {
            // On the tutorial's first step, or on a scripted (non free-play) step while the player
            // has a double turn, the step's own connection highlights are hidden.
            if (LHTutorialManager.Instance.CurrentTutorial.CurrentStepIndex == 0 ||
                (!LHTutorialManager.Instance.CurrentTutorial.CurrentStep.IsFreePlay && ((CarcPlayer)m_Player).HasDoubleTurn))
            {
                LHTutorialManager.Instance.CurrentTutorial.CurrentStep.HideAllAvailableTileConnection();
            }
        }

        // A tutorial step that asks for a tile at a set position sends the camera to that square;
        // otherwise the camera goes to the last placed tile, or stays put if there is none yet.
        if (LHTutorialManager.Instance != null && LHTutorialManager.Instance.CurrentTutorial.CurrentStep.PlaceATile)
        {
            BoardPosition pos = new BoardPosition(LHTutorialManager.Instance.CurrentTutorial.CurrentStep.TilePosition.x,
                                                  LHTutorialManager.Instance.CurrentTutorial.CurrentStep.TilePosition.y);
            GameObject go = GameManager.Instance.Game.Board.GetSelectionObj(pos);
            if (go != null)
            {
                GameManager.Instance.CamTarget.StartAutoMoveFast(go.transform.position);
            }
        }
        else
        {
            if(m_LastTilePlaceOnBoard != null)
            {
                GameManager.Instance.CamTarget.StartAutoMoveFast(m_LastTilePlaceOnBoard.transform.position);
            }
        }
    }

    /// <summary>
    /// Handles a tap on a selection square: it places the current tile there at a starting
    /// rotation, hides that square and enables confirmation.
    /// </summary>
    void OnSelectionClick(TouchInfo aTouch)
    {
        //disables click spam
        if (Time.time < m_NextAvailableClickTime)
            return;
        // The timestamp is advanced before the remaining checks, so a tap rejected below, for
        // example over the GUI or as a drag, still blocks taps for 0.2 seconds.
        m_NextAvailableClickTime = Time.time + 0.2f;

        if (aTouch.m_IsOverGUI)
            return;

        if(aTouch.ClickDetectorObjects.Count == 0 || aTouch.ClickDetectorObjects[0].TargetObject == null)
            return;

        // Taps are ignored while the current tile is still dropping onto the board.
        if(GameManager.Instance.Game.Board.CurrentTile != null && GameManager.Instance.Game.Board.CurrentTile.m_IsDropingToGround)
            return;

        // A touch that traveled more than 50 screen units counts as a camera drag rather than a
        // click.
        if(MovedCam(aTouch))
            return;

        SelectionSquare selectionSquare = aTouch.ClickDetectorObjects[0].TargetObject.GetComponent<SelectionSquare>();
        if (selectionSquare == null)
            return;

        // In online games a tap is ignored while there is no connected player or the connection is
        // down.
        if (GameManager.Instance.GameInfo.IsOnline && (MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.ConnectedPlayer == null || !ConnectionManager.Instance.Connected))
            return;

        if (ApplicationManager.useDebugLog)
            Debug.Log("DEBUG HumanAgent::EnterPlaceTile");

        GameManager.Instance.Game.HUD.ShowConfirm(true);

        //clear current meeple
        GameManager.Instance.Game.Board.SetActiveMeepleSlotObj(false, (CarcPlayer)Player);
        RemoveCurrentMeeple();

        // Resolves the tapped square's position against the connections cached by
        // ShowSelectionObj.
        m_TileConnectionPlayed = GetTileConnection(selectionSquare.Position);

        m_NextAvailableRotationTime = Time.time + STEPWAITTIME * 0.1f;

        ////if the first connection has more then one rotation se the first rotation to the correct form
        m_CurRotation = 0;

        if (LHTutorialManager.Instance != null && LHTutorialManager.Instance.CurrentTutorial.TutorialIsOngoing && !LHTutorialManager.Instance.CurrentTutorial.CurrentStep.IsFreePlay && LHTutorialManager.Instance.CurrentTutorial.CurrentStep.TileRotation != -1)
        {
            // In a scripted tutorial step the starting rotation is forced to the step's rotation.
            // FindIndex returns -1 when that rotation is not among the allowed ones, and the first
            // allowed rotation is then used instead.
            m_CurRotation = m_TileConnectionPlayed.m_Rotation.FindIndex(r => r == (ETileEdge)LHTutorialManager.Instance.CurrentTutorial.CurrentStep.TileRotation);
            if (m_CurRotation < 0)
                m_CurRotation = 0;
        }

        // The tile is placed first, then its square is hidden; moving the tile from square A to
        // square B makes RemoveSelectionObj show A again and hide B.
        GameManager.Instance.Game.Board.TryToPlaceTile(m_TileConnectionPlayed.m_Pos, m_TileConnectionPlayed.m_Rotation[m_CurRotation]);
        RemoveSelectionObj(m_TileConnectionPlayed.m_Pos);
        GameManager.Instance.Game.GameFlow.TileClicked();

        m_CanPlaceMeeple = false;

        GameManager.Instance.Game.HUD.ActivateCheckmarkButton();

        // The dead-tile check runs only when no saved game is being replayed, or when the replay
        // has reached its last event.
        if (GameManager.Instance.GameInfo.GameState.IsLoading == false || GameManager.Instance.GameInfo.GameState.IsLastEvent())
        {
            if (GameManager.Instance.GameInfo.IsOptionEnabled(EGameOption.DeadTile))
            {
                GameManager.Instance.Game.Board.CheckTemporaryDeadTile();
            }
        }

        //play sound
        if (SoundManager.IsInstantiated)
            SoundManager.Instance.PlaySound(ESFXs.Click);

    }

    /// <summary>
    /// Reports that the PLACETILE step is done, re-shows selection squares (a no-op if they are
    /// still shown), clears any meeple and listens for rotation taps.
    /// </summary>
    public override void EnterRotateTile()
    {
        base.EnterRotateTile();

        MonoSingleton<GenericEventManager>.Instance.Dispatch(EGlobalEvent.GameFlowStepDone, GAMEFLOW_STATE.PLACETILE);

        GameManager.Instance.Game.HUD.ShowTile();

        ShowSelectionObj(true);

        //clear current meeple
        RemoveCurrentMeeple();

        // Remembered so the next placement state can point the camera at this tile.
        m_LastTilePlaceOnBoard = GameManager.Instance.Game.Board.CurrentTile;

        if (m_TileConnectionPlayed != null)
        {
            // The rotation marker is shown only when the chosen connection allows more than one
            // rotation.
            if (m_TileConnectionPlayed.m_Rotation.Count > 1)
                GameManager.Instance.Game.Board.ShowRotationObj(true);
        }

        //attach listeners
        MonoSingleton<InputManager>.Instance.AttachListener(EInputSelectionOrder.TileRotation, ESelectionTriggerType.OnUp, OnRotateClick);
    }


    //Just a hide rotation mark
    public override void ExitRotateTile()
    {
        base.ExitRotateTile();

        if (MonoSingleton<InputManager>.IsInstantiated)
        {
            //remove listeners
            MonoSingleton<InputManager>.Instance.DetachListener(EInputSelectionOrder.TileRotation, ESelectionTriggerType.OnUp, OnRotateClick);
        }

        GameManager.Instance.Game.Board.ShowRotationObj(false);
    }

    /// <summary>
    /// Only the tile placement listener is detached here; the other listeners are removed by their
    /// own Exit methods.
    /// </summary>
    public override void Clean()
    {
        MonoSingleton<InputManager>.Instance.DetachListener(EInputSelectionOrder.TilePlacement, ESelectionTriggerType.OnUp, OnSelectionClick);
    }

    /// <summary>
    /// Advances the tile to the next allowed rotation when the touch hit an object in the
    /// TileRotation order. No 0.2-second throttle applies here, only the delay set after placement.
    /// </summary>
    void OnRotateClick(TouchInfo aTouch)
    {
        if (Time.time < m_NextAvailableRotationTime)
            return;

        if (aTouch.m_IsOverGUI)
            return;

        if (MovedCam(aTouch))
            return;

        if (aTouch.ClickDetectorObjects.Count == 0)
            return;

        bool bClickedInSelectionObj = false;
        // Every detector under the touch is checked, not only the first, since the rotation marker
        // may not be the topmost hit.
        foreach (ClickDetector cd in aTouch.ClickDetectorObjects)
        {
            if (cd.SelectionOrder == EInputSelectionOrder.TileRotation)
            {
                bClickedInSelectionObj = true;
                break;
            }
        }

        if (!bClickedInSelectionObj)
            return;

        // Example: with three allowed rotations the index goes 0, 1, 2, then back to 0.
        m_CurRotation = (m_CurRotation + 1) % m_TileConnectionPlayed.m_Rotation.Count;
        GameManager.Instance.Game.Board.CurrentTile.SetRotation(m_TileConnectionPlayed.m_Rotation[m_CurRotation], true);

        // The same replay condition as in OnSelectionClick gates the dead-tile recheck for the new
        // rotation.
        if (GameManager.Instance.GameInfo.GameState.IsLoading == false || GameManager.Instance.GameInfo.GameState.IsLastEvent())
        {
            if (GameManager.Instance.GameInfo.IsOptionEnabled(EGameOption.DeadTile))
            {
                GameManager.Instance.Game.Board.CheckTemporaryDeadTile();
            }
        }

        //play sound
        if (SoundManager.IsInstantiated)
            SoundManager.Instance.PlaySound(ESFXs.Click);
    }
    #endregion

    #region meeple
    /// <summary>
    /// Works out whether the player has anything to do in this state: place a meeple on the current
    /// tile, take back an abbot or a princess target, or place the fairy. If nothing applies, or
    /// the tutorial step skips meeple placement, the state is confirmed at once with
    /// m_CanPlaceMeeple false.
    /// </summary>
    public override void EnterPlaceMeeple()
    {
        base.EnterPlaceMeeple();

        if (ApplicationManager.useDebugLog)
            Debug.Log("DEBUG HumanAgent::EnterPlaceMeeple");

        MonoSingleton<GenericEventManager>.Instance.Dispatch(EGlobalEvent.GameFlowStepDone, GAMEFLOW_STATE.ROTATETILE);

        if (GameManager.Instance.GameInfo.IsMyPlayerTurn())
        {
            if (ApplicationManager.useDebugLog && GameManager.Instance.Game.Board.CurrentTile)
                Debug.Log("HumanAgent::EnterPlaceMeeple GameManager.Instance.Game.Board.CurrentTile == null");

            // The tile is lowered onto the board only on the local player's turn.
            GameManager.Instance.Game.Board.CurrentTile.HoverToGround();
        }

        // Selection squares are hidden now that the tile position is settled.
        ShowSelectionObj(false);

        bool takebackprincess = GameManager.Instance.Game.Board.CanPrincessTakeBack();        
        bool canplacefairy = GameManager.Instance.Game.Board.CanPlaceFairy((CarcPlayer)Player);
        bool takebackabbot = CanTakeBackAbbot();

        if (GameManager.Instance.Game.Board.CanPlaceMeepleOnCurrentTile((CarcPlayer)Player) || takebackabbot || takebackprincess || canplacefairy)
        {
            if (LHTutorialManager.Instance == null || !LHTutorialManager.Instance.CurrentTutorial.CurrentStep.SkipMeeplePlacement)
            {
                GameManager.Instance.Game.HUD.ShowMeeple();

                m_CanPlaceMeeple = true;
                GameManager.Instance.Game.Board.SetActiveMeepleSlotObj(true, (CarcPlayer)Player);

                //attach listeners
                MonoSingleton<InputManager>.Instance.AttachListener(EInputSelectionOrder.PlaceMeeple, ESelectionTriggerType.OnUp, OnMeepleClick);

                // Take-back targets get their own listener in the TakeBackMeeple order, next to
                // the placement listener.
                if (takebackabbot || takebackprincess)
                {
                    if (takebackabbot)
                    {
                        GameManager.Instance.Game.Board.SetActiveAbbotTakeBack(true, this);
                    }

                    if (takebackprincess)
                    {
                        GameManager.Instance.Game.Board.SetActivePrincessMeepleTakeBack(true, this);
                    }

                    MonoSingleton<InputManager>.Instance.AttachListener(EInputSelectionOrder.TakeBackMeeple, ESelectionTriggerType.OnUp, OnTakeBackMeepleClick);
                }

                // With full in-game animation on, camera input is locked during the zoom and
                // unlocked by the callback passed to StartAutoZoomMove.
                if (IglooSaveGameManager.Instance.DataSettings.m_FullInGameAnim)
                {
                    GameManager.Instance.CamTarget.CancelAutoZoomMove(true);
                    {
                        GameManager.Instance.CamTarget.LockCameraInput(true);
                        Tile meepleSlotTile = null;

                        // When the tutorial's next step forces meeple placement on a named tile,
                        // the camera zooms to that tile instead of the current one.
                        if (LHTutorialManager.Instance != null &&
                            LHTutorialManager.Instance.CurrentTutorial.NextStep != null &&
                            LHTutorialManager.Instance.CurrentTutorial.NextStep.ForceMeeplePlacement &&
                            !string.IsNullOrEmpty(LHTutorialManager.Instance.CurrentTutorial.NextStep.MeepleSlotTileName))
                        {
                            meepleSlotTile = GameManager.Instance.Game.Board.GetTileByName(LHTutorialManager.Instance.CurrentTutorial.NextStep.MeepleSlotTileName);
                        }
                        else
                        {
                            meepleSlotTile = GameManager.Instance.Game.Board.CurrentTile;
                        }

                        GameManager.Instance.CamTarget.StartAutoZoomMove(meepleSlotTile.transform.position, () => { GameManager.Instance.CamTarget.LockCameraInput(false); }, true);
                    }
                }
            }
            else
            {
                m_CanPlaceMeeple = false;
                GameManager.Instance.Game.GameFlow.ConfirmPlacement();
            }
        }
        else
        {
            m_CanPlaceMeeple = false;
            GameManager.Instance.Game.GameFlow.ConfirmPlacement();
        }
    }

    /// <summary>
    /// Removes both meeple listeners and hides all three kinds of indicator, whichever of them were
    /// actually shown.
    /// </summary>
    public override void ExitPlaceMeeple()
    {
        base.ExitPlaceMeeple();

        if (ApplicationManager.useDebugLog)
            Debug.Log("DEBUG HumanAgent::ExitPlaceMeeple");

        if (MonoSingleton<InputManager>.IsInstantiated)
        {
            MonoSingleton<InputManager>.Instance.DetachListener(EInputSelectionOrder.PlaceMeeple, ESelectionTriggerType.OnUp, OnMeepleClick);
            MonoSingleton<InputManager>.Instance.DetachListener(EInputSelectionOrder.TakeBackMeeple, ESelectionTriggerType.OnUp, OnTakeBackMeepleClick);
        }

        GameManager.Instance.Game.Board.SetActiveMeepleSlotObj(false, (CarcPlayer)Player);
        GameManager.Instance.Game.Board.SetActivePrincessMeepleTakeBack(false, this);
        GameManager.Instance.Game.Board.SetActiveAbbotTakeBack(false, this);
    }

    /// <summary>
    /// Places a meeple of the HUD's selected type on the tapped slot. The slot must accept that
    /// type, and the player must either have one of that type available or already have a meeple
    /// object placed this turn.
    /// </summary>
    void OnMeepleClick(TouchInfo aTouch)
    {
        if (aTouch.m_IsOverGUI)
            return;

        if (MovedCam(aTouch))
            return;

        if (aTouch.ClickDetectorObjects.Count == 0 || m_CanPlaceMeeple == false)
            return;

        // In the STEP_PLACEMEEPLE tutorial step, further taps are ignored once a meeple has been
        // placed.
        if(TutorialManager.Instance != null)
            if (TutorialManager.Instance.TutorialStep == TutorialManager.ETutorialStep.STEP_PLACEMEEPLE && m_CurMeeple != null)
                return;

        if (ApplicationManager.useDebugLog)
            Debug.Log("HumanAgent::OnMeepleClick");

        ClickDetector cd = aTouch.ClickDetectorObjects[0];
        if (cd != null && cd.SelectionOrder == EInputSelectionOrder.PlaceMeeple)
        {
            // The MeepleSlot component sits on the parent of the clicked detector's target object.
            MeepleSlot meepleSlot = cd.TargetObject.transform.parent.GetComponent<MeepleSlot>();
            if (meepleSlot != null)
            {
                if (meepleSlot.AcceptMeepleType(GameManager.Instance.Game.HUD.SelectedType))
                {
                    if (((CarcPlayer)m_Player).HasMeepleTypeAvailable(GameManager.Instance.Game.HUD.SelectedType) == true || (m_CurMeeple != null && m_CurMeeple.MeepleObject != null))
                    {
                        if (ApplicationManager.useDebugLog)
                            Debug.Log("HumanAgent::OnMeepleClick touh meeple slot");

                        PlaceMeeple(meepleSlot, GameManager.Instance.Game.HUD.SelectedType);
                        GameManager.Instance.Game.Board.UpdateMeepleSlotObj((CarcPlayer)m_Player, GameManager.Instance.Game.HUD.SelectedType);

                        // Reset on every placement so the flag matches the last type placed.
                        m_AbbotPlaced = false;
                        if (GameManager.Instance.Game.HUD.SelectedType == EMeepleType.Abbot)
                        {
                            m_AbbotPlaced = true;
                        }

                        if (GameManager.Instance.GameInfo.IsTutorial() && TutorialManager.Instance != null)
                        {
                            if (TutorialManager.Instance.TutorialStep == TutorialManager.ETutorialStep.STEP_PLACEMEEPLE)
                            {
                                TutorialManager.Instance.ConfirmPlaceMeeple();
                            }

                            if (TutorialManager.Instance.TutorialStep == TutorialManager.ETutorialStep.STEP_PLACEMEEPLE2)
                            {
                                TutorialManager.Instance.OnMeeplePlaced2(m_CurMeeple != null);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns any meeple placed this turn, takes back the meeple on the tapped slot, forgets the
    /// remembered abbot slot and confirms placement right away, so a take-back ends the meeple
    /// step.
    /// </summary>
    void OnTakeBackMeepleClick(TouchInfo aTouch)
    {
        if (aTouch.m_IsOverGUI)
            return;

        if (MovedCam(aTouch))
            return;

        if (aTouch.ClickDetectorObjects.Count == 0 || m_CanPlaceMeeple == false)
            return;

        if (ApplicationManager.useDebugLog)
            Debug.Log("HumanAgent::OnTakeBackMeepleClick");

        ClickDetector cd = aTouch.ClickDetectorObjects[0];
        if (cd != null && cd.SelectionOrder == EInputSelectionOrder.TakeBackMeeple)
        {
            MeepleSlot meepleSlot = cd.TargetObject.transform.parent.GetComponent<MeepleSlot>();
            if (meepleSlot != null)
            {
                if (m_CurMeeple != null)
                {
                    if (m_CurMeeple != null && m_CurMeeple.MeepleObject != null)
                    {
                        ReturnCurrentMeeple();
                    }
                }

                // The type to take back comes from the slot's own meeple data, not from the HUD
                // selection.
                TakeBackMeeple(GameManager.Instance.Game.Board, meepleSlot.MeepleData.MeepleType, meepleSlot);
                GameManager.Instance.Game.Board.UpdateMeepleSlotObj((CarcPlayer)m_Player, GameManager.Instance.Game.HUD.SelectedType);

                m_MeepleSlotWithAbbot = null;

                GameManager.Instance.Game.GameFlow.ConfirmPlacement();
            }
        }
    }

    #endregion meeple

    #region dragon
    /// <summary>
    /// Dragon moves reuse the PlaceMeeple selection order, so meeple slots act as the dragon's
    /// targets; the camera moves to the tile the dragon occupies.
    /// </summary>
    public override void EnterMoveDragon()
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log("DEBUG HumanAgent::EnterMoveDragon");

        MonoSingleton<InputManager>.Instance.AttachListener(EInputSelectionOrder.PlaceMeeple, ESelectionTriggerType.OnUp, OnMoveDragonSelectionClick);             

        m_CurTilePos = null;

        MonoSingleton<SoundManager>.Instance.PlaySound(ESFXs.PlayerTurn);

        base.EnterMoveDragon();

        GameManager.Instance.Game.Board.SetActiveDragonMovementIndicators(true);
        GameManager.Instance.CamTarget.StartAutoMoveFast(GameManager.Instance.Game.Board.m_Dragon.MeepleSlot.TileRef.transform.position);
    }

    public override void ExitMoveDragon()
    {
        base.ExitMoveDragon();

        MonoSingleton<InputManager>.Instance.DetachListener(EInputSelectionOrder.PlaceMeeple, ESelectionTriggerType.OnUp, OnMoveDragonSelectionClick);

        GameManager.Instance.Game.Board.SetActiveDragonMovementIndicators(false);
    }

    /// <summary>
    /// Moves the dragon to the tapped slot, with the same 0.2-second throttle, drag filter and
    /// online check as tile selection.
    /// </summary>
    void OnMoveDragonSelectionClick(TouchInfo aTouch)
    {
        //disables click spam
        if (Time.time < m_NextAvailableClickTime)
            return;
        m_NextAvailableClickTime = Time.time + 0.2f;

        if (aTouch.m_IsOverGUI)
            return;

        if (aTouch.ClickDetectorObjects.Count == 0 || aTouch.ClickDetectorObjects[0].TargetObject == null)
            return;

        if (MovedCam(aTouch))
            return;

        ClickDetector cd = aTouch.ClickDetectorObjects[0];
        if (cd == null || cd.SelectionOrder != EInputSelectionOrder.PlaceMeeple)
            return;

        if (GameManager.Instance.GameInfo.IsOnline && (MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.ConnectedPlayer == null || !ConnectionManager.Instance.Connected))
            return;

        if (ApplicationManager.useDebugLog)
            Debug.Log("DEBUG HumanAgent::EnterMoveDragon");

        MeepleSlot aNewSlot = cd.TargetObject.transform.parent.GetComponent<MeepleSlot>();
        // A tap on the slot that already holds the meeple placed this turn changes nothing.
        if (m_CurMeeple != null && m_CurMeeple.MeepleObject != null && aNewSlot.transform == m_CurMeeple.MeepleObject.transform.parent)
            return;

        PlaceMeeple(aNewSlot, EMeepleType.Dragon);

        // Movement indicators are refreshed after the dragon lands on its new slot.
        GameManager.Instance.Game.Board.UpdateDragonMovementIndicators();

        GameManager.Instance.Game.HUD.ShowConfirm(true);
        GameManager.Instance.Game.HUD.ActivateCheckmarkButton();

        //play sound
        if (SoundManager.IsInstantiated)
            SoundManager.Instance.PlaySound(ESFXs.Click);
    }
    #endregion dragon

    #region ginger
    /// <summary>
    /// If the board allows a ginger placement, shows ginger slots, listens for taps and zooms to
    /// the ginger's current tile, or to the current tile when no ginger is on the board. Otherwise
    /// the state is confirmed at once.
    /// </summary>
    public override void EnterGingerPlacement()
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log("DEBUG HumanAgent::EntergingerPlacement");

        m_CurTilePos = null;

        base.EnterGingerPlacement();
 
        bool canPlaceGinger = GameManager.Instance.Game.Board.CanPlaceGingerMeeple();

        if (canPlaceGinger)
        {
            GameManager.Instance.Game.Board.SetActiveGingerMeepleSlotObj(true);

            //attach listeners
            MonoSingleton<InputManager>.Instance.AttachListener(EInputSelectionOrder.PlaceMeeple, ESelectionTriggerType.OnUp, OnGingerPlacementSelectionClick);

            Vector3 camPos = GameManager.Instance.Game.Board.CurrentTile.transform.position;
            if (GameManager.Instance.Game.Board.m_Ginger != null)
                camPos = GameManager.Instance.Game.Board.m_Ginger.MeepleSlot.TileRef.transform.position;
            GameManager.Instance.CamTarget.StartAutoZoomMove(camPos);
        }
        else
            GameManager.Instance.Game.GameFlow.ConfirmPlacement();
    }

    public override void ExitGingerPlacement()
    {
        base.ExitGingerPlacement();

        if (ApplicationManager.useDebugLog)
            Debug.Log("DEBUG HumanAgent::ExitPlaceMeeple");

        if (MonoSingleton<InputManager>.IsInstantiated)
        {
            MonoSingleton<InputManager>.Instance.DetachListener(EInputSelectionOrder.PlaceMeeple, ESelectionTriggerType.OnUp, OnGingerPlacementSelectionClick);
        }

        GameManager.Instance.Game.Board.SetActiveGingerMeepleSlotObj(false);
    }

    /// <summary>
    /// Places the ginger on a tapped slot that accepts the Ginger type, then enables confirmation.
    /// </summary>
    void OnGingerPlacementSelectionClick(TouchInfo aTouch)
    {
        if (aTouch.m_IsOverGUI)
            return;

        if (aTouch.ClickDetectorObjects.Count == 0 || aTouch.ClickDetectorObjects[0].TargetObject == null)
            return;

        if (MovedCam(aTouch))
            return;

        ClickDetector cd = aTouch.ClickDetectorObjects[0];
        if (cd != null && cd.SelectionOrder == EInputSelectionOrder.PlaceMeeple)
        {
            MeepleSlot aNewSlot = cd.TargetObject.transform.parent.GetComponent<MeepleSlot>();

            if (aNewSlot != null && aNewSlot.AcceptMeepleType(EMeepleType.Ginger))
            {
                if (ApplicationManager.useDebugLog)
                    Debug.Log("HumanAgent::OnMeepleClick touh meeple slot");

                PlaceMeeple(aNewSlot, EMeepleType.Ginger);
                GameManager.Instance.Game.Board.UpdateMeepleSlotObj((CarcPlayer)m_Player, EMeepleType.Ginger);
                GameManager.Instance.Game.HUD.ShowConfirm(true);
                GameManager.Instance.Game.HUD.ActivateCheckmarkButton();
            }
        }
    }
    #endregion ginger

    /// <summary>
    /// An abbot take-back is offered whenever the base class remembers an abbot slot;
    /// OnTakeBackMeepleClick clears it.
    /// </summary>
    private bool CanTakeBackAbbot()
    {
        return m_MeepleSlotWithAbbot != null;
    }

    #region confirmturn
    public override void EnterConfirmTurn()
    {
        base.EnterConfirmTurn();

       
        MonoSingleton<GenericEventManager>.Instance.Dispatch(EGlobalEvent.GameFlowStepDone, GAMEFLOW_STATE.PLACEMEEPLE);
        if(ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + "HumanAgent::EnterConfirmTurn");

        // The confirm sequence runs as a coroutine hosted by GameManager; the remaining steps
        // finish in OnConfirmTurnStateCameraMoveComplete.
        GameManager.Instance.StartCoroutine(ConfirmTurnState());
    }

    /// <summary>
    /// Stops tile selection taps and records the current tile as the next camera target.
    /// </summary>
    public void RemoveEndTileListener()
    {
        if(MonoSingleton<InputManager>.IsInstantiated)
        {
            MonoSingleton<InputManager>.Instance.DetachListener(EInputSelectionOrder.TilePlacement, ESelectionTriggerType.OnUp, OnSelectionClick);
        }

        m_LastTilePlaceOnBoard = GameManager.Instance.Game.Board.CurrentTile;        
    }

    public override void ExitConfirmTurn()
    {
        if (m_AbbotPlaced)
            m_AbbotPlaced = false;
 
        base.ExitConfirmTurn();
    }

    #endregion squareselection

    #region SelectionObj
    /// <summary>
    /// Showing refreshes the cached connections, adds a square at each connection position, then
    /// hides the square under m_CurTilePos, if any. Hiding returns every square to the pool. The
    /// cache is refreshed only when showing.
    /// </summary>
    void ShowSelectionObj(bool aShow)
    {
        if (m_SelectionObjShown == aShow)
            return;

        if (aShow)
        {
            m_TileConnection = GameManager.Instance.Game.Board.GetNextTileAvailableConnections();

            for (int i = 0; i < m_TileConnection.Count; ++i)
            {
                GameManager.Instance.Game.Board.AddSelectionObj(m_TileConnection[i].m_Pos);
            }

            RemoveSelectionObj(m_CurTilePos);
        }
        else
        {
            GameManager.Instance.Game.Board.ReturnAllSelectionObjsToPool();
        }

        m_SelectionObjShown = aShow;
    }

    /// <summary>
    /// A null position returns without changing m_CurTilePos. Otherwise the previously hidden
    /// square is restored when it differs from the new one, and the new one is hidden.
    /// </summary>
    void RemoveSelectionObj(BoardPosition aPos)
    {
        if (aPos == null)
            return;

        //return last pos and hide selection obj
        if (m_CurTilePos != null && m_CurTilePos != aPos)
        {
            GameManager.Instance.Game.Board.AddSelectionObj(m_CurTilePos);
        }
        m_CurTilePos = aPos;

        // The square object goes back to the pool and is unregistered from the board.
        GameObject selObj = GameManager.Instance.Game.Board.GetSelectionObj(aPos);
        GameManager.Instance.PoolCreatorGame.ReturnObject(selObj);
        GameManager.Instance.Game.Board.RemoveSelectionObj(selObj);

    }
    #endregion SelectionObj

    /// <summary>
    /// Linear search of the cached connections by x and y; returns the first match, or logs an
    /// error and returns null when none matches.
    /// </summary>
    TileConnection GetTileConnection(BoardPosition aPos)
    {
        //find correct board slot
        if (ApplicationManager.useDebugLog && GameManager.Instance.Game.IsMainThread)
        {
            Debug.Log("DEBUG TILE_CONNECTION_BUG HumanAgent::GetTileConnection x:" + aPos.x + " y:" + aPos.y + "  for player: " + m_Player.LocalPlayerID);
        }

        for (int i = 0; i < m_TileConnection.Count; ++i)
        {
            TileConnection p = m_TileConnection[i];
            if (ApplicationManager.useDebugLog && GameManager.Instance.Game.IsMainThread)
            {
                Debug.Log("DEBUG TILE_CONNECTION_BUG HumanAgent::GetTileConnection i:" + i + " x:" + p.m_Pos.x + " y:" + p.m_Pos.y);
            }

            if (p.m_Pos.x != aPos.x || p.m_Pos.y != aPos.y)
                continue;
            return p;
        }

        Debug.LogError("TileConnection Not Found!");
        return null;
    }

    #region private

    void RemoveCurrentMeeple()
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log("DEBUG HumanAgent::RemoveCurrentMeeple");

        if (m_CurMeeple == null)
            return;

        // Hands the slot holding this turn's meeple to the one-argument PlaceMeeple overload of
        // the base class.
        PlaceMeeple(m_CurMeeple.MeepleObject.transform.parent.GetComponent<MeepleSlot>());
    }

    bool MovedCam(TouchInfo aTouch)
    {
        // The distance is in whatever screen units TouchInfo records; 50 separates a tap from a
        // drag.
        return aTouch.m_ScreenDistanceTraveled > 50.0f;
    }
    #endregion private

    /// <summary>
    /// Locks the camera, detaches the tile and dragon listeners and waits one frame. It then runs
    /// the move, return and place meeple animations, each awaited before the next. The camera zooms
    /// to the placed tile only with full animation on and no dragon phase active; either way the
    /// turn completes in OnConfirmTurnStateCameraMoveComplete.
    /// </summary>
    IEnumerator ConfirmTurnState()
    {
        if (ApplicationManager.useDebugLog)
            Debug.Log(Time.frameCount + GameManager.Instance.GetGameID() + "TILE_MISPLACED_BUG HumanAgent::ConfirmTurnState");
        
        MonoSingleton<GenericEventManager>.Instance.Dispatch(EGlobalEvent.GameFlowStepDone, GAMEFLOW_STATE.CONFIRMTURN);

        GameManager.Instance.CamTarget.LockCameraInput(true);

        if (MonoSingleton<InputManager>.IsInstantiated)
        {
            MonoSingleton<InputManager>.Instance.DetachListener(EInputSelectionOrder.TilePlacement, ESelectionTriggerType.OnUp, OnSelectionClick);
            MonoSingleton<InputManager>.Instance.DetachListener(EInputSelectionOrder.PlaceMeeple, ESelectionTriggerType.OnUp, OnMoveDragonSelectionClick);
        }

        m_LastTilePlaceOnBoard = GameManager.Instance.Game.Board.CurrentTile;

        yield return null;

        yield return GameManager.Instance.Game.StartAnimMoveMeeples();

        yield return GameManager.Instance.Game.StartAnimReturnMeeples();

        yield return GameManager.Instance.Game.StartAnimPlaceMeeples();

        if (IglooSaveGameManager.Instance.DataSettings.m_FullInGameAnim && !GameManager.Instance.Game.DragonPhaseSystem.IsPhaseActive)
        {
            GameManager.Instance.CamTarget.StartAutoZoomMove(MonoSingleton<TileManager>.Instance.GetTileInstance(GameManager.Instance.Game.Board.CurrentTile.m_TileData.m_Key).transform.position, OnConfirmTurnStateCameraMoveComplete);
        }
        else
            OnConfirmTurnStateCameraMoveComplete();
    }

    /// <summary>
    /// Confirms the tile, marks confirmation done and ends the step, in that order; camera input is
    /// unlocked last.
    /// </summary>
    void OnConfirmTurnStateCameraMoveComplete()
    {
        ConfirmTilePlacement();
        ConfirmTilePlacementDone();
        StepDone();

        GameManager.Instance.CamTarget.LockCameraInput(false);
    }
}
