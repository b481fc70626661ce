/*
 * Drives one player's part of a tile-and-meeple board game turn, as the base that concrete agents
 * build on. The game states call its Enter/Exit hooks in turn order. The agent keeps the meeple
 * being placed this turn and its slot. PlaceMeeple takes a pooled meeple object, parents it to a
 * slot and writes it into the board model. Fairy and dragon are the exception: they are committed
 * only in EnterConfirmTurn, through MoveFairyMeeple and MoveDragonMeeple. ConfirmTilePlacement
 * commits the tile and steps the player's dragon, ginger and double-turn flags, so calling it out
 * of order leaves those flags in the wrong stage.
 */
using UnityEngine;
using FullSerializer;
using LorvaTor.TutorialModule;

/// <summary>
/// Shared per-turn meeple state lives here; derived agents supply Clean and override whichever
/// state hooks they react to.
/// </summary>
public abstract class CarcAgent : Agent {

	#region Members

	//get and set
	public MeepleData m_CurMeeple { get; private set; }

    //Other
    protected MeepleSlot m_MeepleSlotWithAbbot;

    /// <summary>
    /// Slot holding the current meeple, set together with m_CurMeeple by PlaceMeeple.
    /// MoveFairyMeeple and MoveDragonMeeple use it as the destination, so it must still be set when
    /// the turn is confirmed.
    /// </summary>
    protected MeepleSlot m_CurMeepleSlot;

    /// <summary>
    /// Only cleared in this class, by EnterPlaceTile and ConfirmTilePlacementDone; being protected,
    /// derived agents are the ones that can assign it and so make HasPlacedTile true.
    /// </summary>
    protected TileConnection m_TileConnectionPlayed;

    /// <summary>
    /// Every method below that uses the player casts it to CarcPlayer, so whatever is assigned here
    /// must be a CarcPlayer or those casts throw.
    /// </summary>
    protected AsmodeePlayer m_Player;

	#endregion

	#region Accessor

	#region Get / Set

    /// <summary>
    /// TakeBackMeeple sets this back to null when an abbot is taken back; the setter logs only
    /// non-null assignments, so that reset is silent.
    /// </summary>
    public MeepleSlot MeepleSlotWithAbbot
    {
        get
        {
            return m_MeepleSlotWithAbbot;
        }
        set
        {
            if ( ApplicationManager.useDebugLog && value != null )
            {
                Debug.Log ( "Set TileWithAbbot to " + value.TileDataRef.m_Name );
            }
            m_MeepleSlotWithAbbot = value;
        }
    }

    public AsmodeePlayer Player
    {
        get
        {
            return m_Player;
        }
        set
        {
            m_Player = value;
        }
    }

    /// <summary>
    /// True from the moment a derived agent records a tile connection until EnterPlaceTile or
    /// ConfirmTilePlacementDone clears it.
    /// </summary>
    public bool HasPlacedTile
    {
        get
        {
            return ( m_TileConnectionPlayed != null );
        }
    }

	#endregion

	#endregion

	#region Public Methods

    /// <summary>
    /// Each concrete agent defines its own teardown; nothing in this class calls it.
    /// </summary>
    public abstract void Clean ();

    public virtual void EnterGiveFairyPoint () { }
    public virtual void ExitGiveFairyPoint () { }

    //called from carcstateplaceTile
    public virtual void EnterPlaceTile()
    {
        if (ApplicationManager.useDebugLog)
        {
            Debug.Log(Time.frameCount + MonoSingleton<GameManager>.Instance.GetGameID() + " DEBUG BUG_DESYNC_MEEPLE CarcAgent::EnterPlaceTile curMeeple is now null for player: " + m_Player.LocalPlayerID);
        }
        
        // Starting a tile placement wipes the previous turn's tile connection and current meeple,
        // so HasPlacedTile reads false until a new tile is played. The current slot is left as it
        // was.
        m_TileConnectionPlayed = null;
        m_CurMeeple = null;
    }

    //called from carcstateplacetile
    public virtual void ExitPlaceTile ()
    {
        // Listeners receive the player as the only element of the argument array.
        MonoSingleton<GenericEventManager>.Instance.Dispatch ( EGlobalEvent.OnExitPlaceTile, new object[] { m_Player } );
    }

	//called from carcstaterotatetile
    public virtual void EnterRotateTile() { }
    public virtual void ExitRotateTile() { }

    public virtual void EnterPlaceMeeple() { }
    public virtual void ExitPlaceMeeple() { }

    //called from carcstateautoplacedragon
    public virtual void EnterAutoPlaceDragon ()
    {
        // Finds the dragon-type slot on the tile just placed and sends it through the normal
        // placement path. Because dragons are deferred, the board model is only updated at
        // EnterConfirmTurn.
        MeepleSlot lMeepleSlot = MonoSingleton<GameManager>.Instance.Game.Board.LastTilePlaced.m_MeepleSlot.Find ( ( MeepleSlot m ) => { return m.MeepleSlotType == EMeepleSlotType.Dragon; } );

        PlaceMeeple ( lMeepleSlot, EMeepleType.Dragon );
    }
    public virtual void ExitAutoPlaceDragon () { }

	//called from carcstatemovedragon
    public virtual void EnterMoveDragon() { }
    public virtual void ExitMoveDragon() { }

    //called from carcstategingerplacement
    public virtual void EnterGingerPlacement() { }
    public virtual void ExitGingerPlacement() { }

    public virtual void EnterGiveGingerPoint() { }
    public virtual void ExitGiveGingerPoint() { }

    //called from carcstatepushgame
    public virtual void EnterConfirmTurn()
    {
        // Only fairy and dragon need work here, because PlaceMeeple skips the board-model write
        // for those two types. Every other type is already on the board, and a turn without a
        // meeple does nothing.
        if ( m_CurMeeple != null )
        {
            switch ( m_CurMeeple.MeepleType )
            {
                case EMeepleType.Fairy :
                    MoveFairyMeeple();
                    break;

                case EMeepleType.Dragon :
                    MoveDragonMeeple();
                    break;
            }
        }
    }
    public virtual void UpdateConfirmTurn(){}

	//confirm if meeple & tile are in good position
    public virtual void ConfirmTilePlacement()
    {
        if ( ApplicationManager.useDebugLog)
        {
            Debug.Log(Time.frameCount + MonoSingleton<GameManager>.Instance.GetGameID() + "TILE_MISPLACED_BUG CarcAgent::ConfirmTilePlacement");
        }
        Board lBoard = MonoSingleton<GameManager>.Instance.Game.Board;
        CarcPlayer lPlayer = ( CarcPlayer )m_Player;
        // Commits the current tile with the current slot and meeple, passing Tile.OnRegionClose as
        // the callback for regions this placement closes.
        Tile.ConfirmTilePlacement ( lBoard.CurrentTile.m_TileData, lBoard, m_CurMeepleSlot, m_CurMeeple, Tile.OnRegionClose );

		//achievements check
        MonoSingleton<AchievementManager>.Instance.PlaceMeeple ( m_CurMeepleSlot, m_CurMeeple, lBoard );

        // Volcano handling takes two confirms: a volcano tile sets the flag, and the next confirm
        // (the automatic dragon placement) clears it instead of testing the tile again. Example:
        // confirm volcano, flag true; confirm dragon, flag false.
        if ( lPlayer.IsAutoPlacingDragon ) //if we re doing automatic dragon placement
        {
            lPlayer.IsAutoPlacingDragon = false;
        }
        else
        {
            if ( lBoard.LastTilePlaced.SpecialTileType == ETileSpecialType.Volcano ) //if it's a volcano tile
            {
                lPlayer.IsAutoPlacingDragon = true;
            }
        }

        // Ginger placement runs in three stages across confirms: HasGingerPlacement, then
        // IsInGingerPlacement, then cleared. This clear must run before the block below so that
        // the flag set there survives this call. Example: ginger tile with a legal spot gives
        // Has=true; next confirm gives In=true and Has=false; the confirm after that gives
        // In=false.
        if ( lPlayer.IsInGingerPlacement ) //if we re using the ginger animal
        {
            lPlayer.IsInGingerPlacement = false;
        }

        if ( lPlayer.HasGingerPlacement ) //if we just put the ginger animal
        {
            lPlayer.IsInGingerPlacement = true;
            lPlayer.HasGingerPlacement = false;
        }
        else
        {
            if ( lBoard.LastTilePlaced.SpecialTileType == ETileSpecialType.Ginger ) //if we put a ginger tile
            {
                // With no legal ginger spot the placement is skipped at once. The game fires the
                // ginger event for the current player, drops the last ginger region if no ginger
                // piece is on the board, and confirms the placement immediately.
                if ( !lBoard.CanPlaceGingerMeeple () ) //if we cannot place a ginger meeple
                {
                    MonoSingleton<GameManager>.Instance.GameInfo.OnGingerMeeplePlacement.Invoke ( MonoSingleton<GameManager>.Instance.GameInfo.CurrentPlayer );
                    if ( lBoard.m_Ginger == null )
                    {
                        lBoard.m_LastGingerRegion = null;
                    }
                    MonoSingleton<GameManager>.Instance.Game.GameFlow.ConfirmPlacement();
                }
                else
                {
                    lPlayer.HasGingerPlacement = true;
                }
            }
        }

        // A builder placed this turn rules out a double turn, so the flag is forced off in the
        // else branch.
        if ( m_CurMeeple == null || m_CurMeeple.MeepleType != EMeepleType.Builder )
        {
            // Double turns are checked only outside automatic dragon placement and an active
            // dragon phase. They also require either that no dragon phase can start on this board,
            // or that the original player has not yet finished while it is still their turn.
            bool lPerformDoubleTurnCheck = !lPlayer.IsAutoPlacingDragon
                && !MonoSingleton<GameManager>.Instance.Game.DragonPhaseSystem.IsPhaseActive
                && ( !MonoSingleton<GameManager>.Instance.Game.DragonPhaseSystem.CanStartDragonPhase ( lBoard )
                    || ( !MonoSingleton<GameManager>.Instance.Game.DragonPhaseSystem.IsOriginalPlayersTurnComplete && MonoSingleton<GameManager>.Instance.Game.DragonPhaseSystem.IsCurrentPlayerOriginalPlayer () ) );

            if ( lPerformDoubleTurnCheck )
            {
                bool lHasDoubleTurn = Tile.HasMeepleInAnyAdjacentRegions ( lBoard.CurrentTileData, lBoard, ( MeepleData m ) => { return m.Owner == m_Player && m.MeepleType == EMeepleType.Builder; } );

                // The "and not already" term makes the bonus alternate, so it cannot chain.
                // Example: a tile next to your own builder gives true; the extra tile, also
                // adjacent, gives false, which ends the sequence.
                lPlayer.HasDoubleTurn = lHasDoubleTurn && !lPlayer.HasDoubleTurn;

                MonoSingleton<AchievementManager>.Instance.ValidateDoubleTurn ( lPlayer.HasDoubleTurn );
            }
        }
        else
        {
            lPlayer.HasDoubleTurn = false;
        }
    }

    /// <summary>
    /// Drops only the reference; the pooled object and the board model are left untouched.
    /// </summary>
    public void ResetCurrentMeeple()
    {
        m_CurMeeple = null;
    }

    public void ResetCurrentMeepleSlot()
    {
        m_CurMeepleSlot = null;
    }

    /// <summary>
    /// Clears the tile connection and current meeple after confirmation but keeps m_CurMeepleSlot.
    /// </summary>
    public void ConfirmTilePlacementDone()
    {
        if (ApplicationManager.useDebugLog)
        {
            Debug.Log(Time.frameCount + MonoSingleton<GameManager>.Instance.GetGameID() + " CarcGameState::ConfirmTilePlacementDone");
        }
        m_TileConnectionPlayed = null;
        if (ApplicationManager.useDebugLog)
        {
            Debug.Log(Time.frameCount + MonoSingleton<GameManager>.Instance.GetGameID() + " DEBUG BUG_DESYNC_MEEPLE CarcAgent::ConfirmTilePlacementDone curMeeple is now null for player: " + m_Player.LocalPlayerID);
        }
            
        m_CurMeeple = null;
    }

    //called from carcstateconfirmturn
    public virtual void ExitConfirmTurn(){}

	#region Common

    /// <summary>
    /// Unlike the other logs in this class, this one is written whatever the debug setting.
    /// </summary>
    protected void StepDone()
    {
        Debug.Log(Time.frameCount + MonoSingleton<GameManager>.Instance.GetGameID() + " CarcAgent::StepDone calls StepDone");
        MonoSingleton<GameManager>.Instance.Game.GameFlow.StepDone();
    }

    //replaces take back meeple. The good meeple will come out when using take back buton.
    public void ReturnCurrentMeeple()
    {
        if (ApplicationManager.useDebugLog)
        {
            Debug.Log(Time.frameCount + MonoSingleton<GameManager>.Instance.GetGameID() + " DEBUG CarcAgent::ReturnCurrentMeeple");
        }
            
        // Acts only when a visual meeple exists. The meeple is returned to the player's supply,
        // its object goes back to the pool, both current references are cleared, and the last
        // meeple is removed from the board model. The object must be read before the references
        // are nulled, which is why the pool return comes first.
        if ( m_CurMeeple != null && m_CurMeeple.MeepleObject != null )
        {
            if (ApplicationManager.useDebugLog)
            {
                Debug.Log(Time.frameCount + MonoSingleton<GameManager>.Instance.GetGameID() + " DEBUG BUG_DESYNC_MEEPLE CarcAgent::ReturnCurrentMeeple curMeeple is now null for player: " + m_Player.LocalPlayerID);
            }
            
            ( ( CarcPlayer )m_Player ).ReturnMeepleToPlayer ( m_CurMeeple.MeepleObject );
            MonoSingleton<GameManager>.Instance.PoolCreatorGame.ReturnObject ( m_CurMeeple.MeepleObject.gameObject );

            m_CurMeepleSlot = null;
            m_CurMeeple = null;

            Tile.RemoveLastMeeple ( MonoSingleton<GameManager>.Instance.Game.Board );

            MonoSingleton<GameManager>.Instance.Game.HUD.OnRemoveMeeple ();
            // The tutorial hears the removal only when its manager exists and something is
            // subscribed to the placement callback, the same notification PlaceMeeple sends.
            if ( MonoSingleton<GameManager>.Instance.GameInfo.IsTutorial () )
            {
                if ( LHTutorialManager.Instance != null )
                {
                    if ( MonoSingleton<GameManager>.Instance.Game.GameFlow.OnMeeplePlacement != null )
                    {
                        MonoSingleton<GameManager>.Instance.Game.GameFlow.OnMeeplePlacement.Invoke ();

                    }
                }
            }
        }
    }

    /// <summary>
    /// Falls back to the type selected in the HUD and logs a warning every time it is used.
    /// </summary>
    public void PlaceMeeple ( MeepleSlot aParent )
    {
        Debug.LogWarning(Time.frameCount + MonoSingleton<GameManager>.Instance.GetGameID()+
                         " CarcAgent::PlaceMeeple why call this methodes !!!!!\n" +
                         " You need to choose meeple to place and use " +
                         "\"PlaceMeeple(MeepleSlot aParent, EMeepleType aMeepleType) methode\" " );
        PlaceMeeple(aParent, MonoSingleton<GameManager>.Instance.Game.HUD.SelectedType);
    }
        
    public void PlaceMeeple ( MeepleSlot aParent, EMeepleType aMeepleType )
    {
        if (ApplicationManager.useDebugLog)
        {
            Debug.Log(Time.frameCount + MonoSingleton<GameManager>.Instance.GetGameID() + " DEBUG BUG_DESYNC_MEEPLE CarcAgent::PlaceMeeple X:" + aParent.m_AssociatedRegion.x + " Y:" + aParent.m_AssociatedRegion.y + " for player: " + m_Player.LocalPlayerID);
                        
            Debug.Log("DEBUG BUG_DESYNC_MEEPLE CarcAgent::PlaceMeeple type:" + aMeepleType.ToString());

            if(m_CurMeepleSlot == null)
            {
                Debug.Log("DEBUG BUG_DESYNC_MEEPLE CarcAgent::PlaceMeeple BEFORE m_CurMeepleSlot is null");
            }
            if(m_CurMeeple == null)
            {
                Debug.Log("DEBUG BUG_DESYNC_MEEPLE CarcAgent::PlaceMeeple BEFORE m_CurMeeple is null");
            }
            if(m_CurMeeple != null && m_CurMeeple.MeepleObject == null)
            {
                Debug.Log("DEBUG BUG_DESYNC_MEEPLE CarcAgent::PlaceMeeple BEFORE m_CurMeeple.MeepleObject is null");
            }
        }
            
        // Three cases apply. Same slot: a non-ginger meeple is taken off, acting as a toggle, and
        // a ginger one stays. Another slot with another type: the old meeple is returned and a new
        // one is built below. Another slot with the same type: the existing object is reused and
        // only reparented. Example: follower on slot A, then a click on A removes it; follower on
        // A, then abbot chosen on B returns the follower and creates an abbot.
        if ( m_CurMeeple != null && m_CurMeeple.MeepleObject != null )
        {
            //if the meeple is already on this slot
            if ( m_CurMeeple.MeepleObject.transform.parent == aParent.transform )
            {
                if ( m_CurMeeple.MeepleType != EMeepleType.Ginger )
                {
                    ReturnCurrentMeeple ();
                }
                return;
            }
            else
            {
                //else, if we change the type of the meeple
                if ( m_CurMeeple.MeepleType != aMeepleType )
                {
                    if (ApplicationManager.useDebugLog)
                    {
                        Debug.Log("DEBUG BUG_DESYNC_MEEPLE CarcAgent::PlaceMeeple curMeeple is now null for player: " + m_Player.LocalPlayerID);
                    }
                    
                    //get back the meeple to the player, change the type and don't place it here
                    ( ( CarcPlayer )m_Player ).ReturnMeepleToPlayer ( m_CurMeeple.MeepleObject );
                    MonoSingleton<GameManager>.Instance.PoolCreatorGame.ReturnObject ( m_CurMeeple.MeepleObject.gameObject );
                    // fairy and dragon are only put in the board model once the turn is confirmed
                    if ( m_CurMeeple.MeepleType != EMeepleType.Fairy && m_CurMeeple.MeepleType != EMeepleType.Dragon )
                    {
                        Tile.RemoveLastMeeple ( MonoSingleton<GameManager>.Instance.Game.Board );
                    }
                    m_CurMeeple = null;
                    m_CurMeepleSlot = null;
                }
            }
        }

        // A new meeple is built when there is none, or when data exists without its object; the
        // error log flags that second state.
        if ( m_CurMeeple == null || m_CurMeeple.MeepleObject == null )
        {
            //patch added to debug TEST client and ios
            if (m_CurMeeple != null)
            {
                if (ApplicationManager.useDebugLog)
                {
                    Debug.LogError(Time.frameCount + MonoSingleton<GameManager>.Instance.GetGameID() + " BUG_DESYNC_MEEPLE PATCH SAM CONTACT HIM IF YOU GET A MEEPLE DESYNC for player: " + m_Player.LocalPlayerID);
                }
            }
            
            //select a new meeple from the pool
            GameObject lMeeplePlayer = MonoSingleton<GameManager>.Instance.PoolCreatorGame.GetObject ( GetMeeplePoolObject ( aMeepleType ) );

            //create a meeple data
            m_CurMeeple = new MeepleData ( ( CarcPlayer )m_Player, aMeepleType, lMeeplePlayer.GetComponent<Meeple> () );

            //and associated object
            m_CurMeeple.MeepleObject.Initialize ( ( CarcPlayer )m_Player, true );

            //inform the player he doesn't have this meeple anymore
            ( ( CarcPlayer )m_Player ).TakeMeeple ( m_CurMeeple );
        }
		//set parent of the object to the meeple slot
        m_CurMeepleSlot = aParent;
        // Reparenting and then zeroing the local position and rotation puts the meeple exactly on
        // the slot's transform.
        m_CurMeeple.MeepleObject.transform.SetParent( m_CurMeepleSlot.transform );

		// reset possition to identity
        m_CurMeeple.MeepleObject.transform.localPosition = Vector3.zero;
        m_CurMeeple.MeepleObject.transform.localRotation = Quaternion.identity;

		// fairy and dragon are placed on the tile once the turn is confirmed
        if ( aMeepleType != EMeepleType.Fairy && aMeepleType != EMeepleType.Dragon )
        {
            // Other types enter the board model now, so confirming the turn needs no further write
            // for them.
            Tile.PlaceMeeple ( aParent, m_CurMeeple, MonoSingleton<GameManager>.Instance.Game.Board );
        }

        // The pooled prefab must carry OrientMeepleTowardsCam; its slot is assigned before Init
        // runs.
        OrientMeepleTowardsCam lOrientMeeple = m_CurMeeple.MeepleObject.GetComponent<OrientMeepleTowardsCam> ();
        lOrientMeeple.Slot = m_CurMeepleSlot;
        lOrientMeeple.Init ();

        MonoSingleton<GameManager>.Instance.Game.HUD.OnPlaceMeeple ();
        if ( MonoSingleton<GameManager>.Instance.GameInfo.IsTutorial () )
        {
            if ( LHTutorialManager.Instance != null )
            {
                if ( MonoSingleton<GameManager>.Instance.Game.GameFlow.OnMeeplePlacement != null )
                {
                    MonoSingleton<GameManager>.Instance.Game.GameFlow.OnMeeplePlacement.Invoke ();
                }
            }
        }
    }

    /// <summary>
    /// Clears the current meeple and slot first, then updates achievements and the board. An abbot
    /// goes through the abbot-specific take-back on the game board, not on aBoard, and also clears
    /// MeepleSlotWithAbbot.
    /// </summary>
    public void TakeBackMeeple ( Board aBoard, EMeepleType aMeepleType, MeepleSlot aMeepleSlot )
    {
        if (ApplicationManager.useDebugLog)
        {
            Debug.Log(Time.frameCount + MonoSingleton<GameManager>.Instance.GetGameID() + " DEBUG BUG_DESYNC_MEEPLE CarcAgent::TakeBackMeeple curMeeple is now null for player: " + m_Player.LocalPlayerID);
        }
            
        m_CurMeeple = null;
        m_CurMeepleSlot = null;

        //Achievement TakeBackMeeple
        MonoSingleton<AchievementManager>.Instance.TakeBackMeeple ( aMeepleSlot, aMeepleType, aBoard );

        if ( aMeepleType == EMeepleType.Abbot )
        {
            Tile.TakeBackAbbot ( MonoSingleton<GameManager>.Instance.Game.Board, aMeepleSlot );
            MeepleSlotWithAbbot = null;
        }
        else
        {
            Tile.TakeBackMeeple ( aBoard, aMeepleSlot, aMeepleType );
        }

        if ( MonoSingleton<GameManager>.Instance.GameInfo.IsTutorial () )
        {
            if ( LHTutorialManager.Instance != null )
            {
                // Uses SafeInvoke here, whereas placement checks for subscribers explicitly.
                MonoSingleton<GameManager>.Instance.Game.GameFlow.OnMeepleTakeBack.SafeInvoke ();
            }
        }
    }

    /// <summary>
    /// Builds fresh fairy data with no visual object at the current slot. The fairy is moved if it
    /// is already on the board, or placed for the first time otherwise. The temporary pooled object
    /// then leaves the bounce animation lists and returns to the pool, and the new data becomes
    /// both the board's fairy and the current meeple. m_CurMeeple and its object must be set on
    /// entry.
    /// </summary>
    public void MoveFairyMeeple ()
    {
        //achievement test 
        MonoSingleton<AchievementManager>.Instance.MoveFairyMeeple ( MonoSingleton<GameManager>.Instance.Game.Board ); 

        MeepleData lFairyMeeple = new MeepleData ( ( CarcPlayer )m_Player, EMeepleType.Fairy, null );

        lFairyMeeple.MeepleSlot = m_CurMeepleSlot;
        lFairyMeeple.Owner = ( CarcPlayer )m_Player;

        if ( MonoSingleton<GameManager>.Instance.Game.Board.m_Fairy != null )
        {
            Tile.MoveMeeple ( MonoSingleton<GameManager>.Instance.Game.Board, MonoSingleton<GameManager>.Instance.Game.Board.m_Fairy, lFairyMeeple );
        }
        else
        {
            Tile.PlaceMeepleAfterConfirmTurn ( MonoSingleton<GameManager>.Instance.Game.Board, lFairyMeeple );
        }

        #region Remove animation for fairy
        MeepleBounce lMeepleBounce = m_CurMeeple.MeepleObject.gameObject.GetComponent<MeepleBounce>();
        if(lMeepleBounce !=null)
        {
            MonoSingleton < GameManager>.Instance.Game.GetComponent<MeepleAnimManager>().RemoveMeepleOnBoard(lMeepleBounce);
            MonoSingleton<GameManager>.Instance.Game.GetComponent<MeepleAnimManager>().RemoveMeepleToBounceList(lMeepleBounce);
        }
        #endregion

        MonoSingleton<GameManager>.Instance.PoolCreatorGame.ReturnObject ( m_CurMeeple.MeepleObject.gameObject );

        MonoSingleton<GameManager>.Instance.Game.Board.m_Fairy = lFairyMeeple;
        m_CurMeeple = lFairyMeeple;
    }

    public void MoveDragonMeeple ()
    {
        //achievement test 
        MonoSingleton<AchievementManager>.Instance.MoveDragonMeeple ( m_CurMeepleSlot );  

        // During a dragon phase the dragon's position before the move gets a history effect. The
        // effect is picked by using the player's chosen colour as an index into
        // m_DragonHistoryFXData, and the destination is appended to m_DragonPath. This reads the
        // board dragon, so one must already exist while the phase is active.
        if ( MonoSingleton<GameManager>.Instance.Game.DragonPhaseSystem.IsPhaseActive )
        {
            BoardPosition lDragonPosition = MonoSingleton<GameManager>.Instance.Game.Board.m_Dragon.MeepleSlot.TileDataRef.Position;

            int lPlayerPickedColor = MonoSingleton<GameManager>.Instance.GameInfo.CarcGameState.GetPickedColor ( Player.LocalPlayerID );

            TileDragonHistoryFXData lDragonHistoryFXData = MonoSingleton<GameManager>.Instance.m_DragonHistoryFXData[ lPlayerPickedColor ];

            MonoSingleton<GameManager>.Instance.Game.Board.AddDragonHistoryFXObj ( lDragonPosition, lDragonHistoryFXData );

            MonoSingleton<GameManager>.Instance.Game.Board.m_DragonPath.Add ( m_CurMeepleSlot.TileDataRef.Position );
        }

        // An existing dragon is moved slot to slot; the first dragon is created with this player
        // as owner and placed through the after-confirm path.
        if ( MonoSingleton<GameManager>.Instance.Game.Board.m_Dragon != null )
        {
            Tile.MoveMeeple ( MonoSingleton<GameManager>.Instance.Game.Board, MonoSingleton<GameManager>.Instance.Game.Board.m_Dragon.MeepleSlot, m_CurMeepleSlot );
        }
        else
        {
            MonoSingleton<GameManager>.Instance.Game.Board.m_Dragon = new MeepleData ( ( CarcPlayer )m_Player, EMeepleType.Dragon, null );
            MonoSingleton<GameManager>.Instance.Game.Board.m_Dragon.MeepleSlot = m_CurMeepleSlot;
            MonoSingleton<GameManager>.Instance.Game.Board.m_Dragon.Owner = ( CarcPlayer )m_Player;
            Tile.PlaceMeepleAfterConfirmTurn ( MonoSingleton<GameManager>.Instance.Game.Board, MonoSingleton<GameManager>.Instance.Game.Board.m_Dragon );
        }

        MonoSingleton<GameManager>.Instance.PoolCreatorGame.ReturnObject ( m_CurMeeple.MeepleObject.gameObject );
        // From here on the current meeple is the board's dragon data rather than the pooled object
        // just returned.
        m_CurMeeple = MonoSingleton<GameManager>.Instance.Game.Board.m_Dragon;

        //take back meeples that were previously on the slot of the tile dragon is going to be on
        foreach ( MeepleSlot lMeepleSlot in m_CurMeepleSlot.TileDataRef.GetMeepleSlotsUsed ( EMeepleType.None ) )
        {
            // The type check keeps the dragon from taking itself back; every other meeple on the
            // destination tile goes back to its owner.
            if ( lMeepleSlot.MeepleData.MeepleType != EMeepleType.Dragon )
            {
                Tile.TakeBackMeeple( MonoSingleton<GameManager>.Instance.Game.Board, lMeepleSlot, lMeepleSlot.MeepleData.MeepleType);
            }
        }
    }

    /// <summary>
    /// Maps each meeple type to its pool entry; None and any type not listed fall back to the
    /// follower object.
    /// </summary>
    public static EPooledObject GetMeeplePoolObject ( EMeepleType aMeepleType )
    {
        switch ( aMeepleType )
        {
            case EMeepleType.Follower:
                return EPooledObject.EMeepleFollower;

            case EMeepleType.Abbot:
                return EPooledObject.EMeepleAbbot;

            case EMeepleType.BigFollower:
                return EPooledObject.EMeepleBigFollower;

            case EMeepleType.Pig:
                return EPooledObject.EMeeplePig;

            case EMeepleType.Builder:
                return EPooledObject.EMeepleBuilder;

            case EMeepleType.Fairy:
                return EPooledObject.EMeepleFairy;

            case EMeepleType.Dragon:
                return EPooledObject.EMeepleDragon;

            case EMeepleType.Ginger:
                return EPooledObject.EMeepleGinger;

            default:
                return EPooledObject.EMeepleFollower;
        }
    }


	#endregion
	#endregion

	/// <summary>
	/// Passes the player type to the base Agent.
	/// </summary>
	public CarcAgent ( EPlayerType aPlayerType ) : base ( aPlayerType )
    {

    }
}
